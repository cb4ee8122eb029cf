using System;
using System.Net.NetworkInformation;
using System.Net;

namespace TunerCommBase.TestingHelpers
{
    /// <summary>
    /// Returns PReply instead of PingReply because PingReply has no public constructor, so tests
    /// could not build one. Ping exceptions propagate unchanged.
    /// </summary>
    public class PingWrapper : Ping, IPing
    {
        public PReply Send(string hostNameOrAddress, int timeout, byte[] buffer,  PingOptions options)
        {
            return new PReply(base.Send(hostNameOrAddress, timeout, buffer, options));           
        }
    }

    public class PReply
    {
        /// <summary>
        /// Default reply reads as a timeout: broadcast address, empty buffer, zero round trip.
        /// </summary>
        public PReply()
        {
            Address = new IPAddress(new byte[] {255, 255, 255, 255});
            Buffer = new byte[] { };
            Options = new PingOptions();
            RoundtripTime = 0;
            Status = IPStatus.TimedOut;
        }

        /// <summary>
        /// Address, Buffer and Options are the reply's own references, not copies.
        /// </summary>
        public PReply(PingReply reply)
        {
            Address = reply.Address;
            Buffer = reply.Buffer;
            Options = reply.Options;
            RoundtripTime = reply.RoundtripTime;
            Status = reply.Status;
        }
        /// <summary>
        /// The status of an attempt to send an Internet Control Message Protocol (ICMP) echo message and the corresponding reply.
        /// </summary>
        public IPStatus Status { get; set; }


        /// <summary>
        /// The delay in milliseconds, between sending an Internet Control Message Protocol (ICMP) echo message and receiving the corresponding ICMP echo reply message.
        /// </summary>
        public long RoundtripTime { get; set; }


        /// <summary>
        /// The IP Time-to-Live (TTL) value and fragmentation directive used for transmitting the reply.
        /// </summary>
        public PingOptions Options { get; set; }


        /// <summary>
        /// The buffer of data. data received in an Internet Control Message Protocol (ICMP) echo reply message for the echo message sent.
        /// </summary>
        public byte[] Buffer { get; set; }


        /// <summary>
        /// The IP address of the system sending the Internet Control Message Protocol (ICMP) echo reply.
        /// </summary>
        public IPAddress Address { get; set; }

    }
}
