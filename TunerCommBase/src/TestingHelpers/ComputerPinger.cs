/*
 * Sends one echo request through the supplied IPing and turns the reply into text in the style of
 * the Windows ping command. It returns true only on a successful reply. A failed status and any
 * exception both produce a failure report and false, so callers need only the return value and
 * Report.
 */
using System;
using System.Net.NetworkInformation;
using TunerCommBase.TestingHelpers;

namespace TunerCommBase.Classes.Devices.CommPorts
{
    /// <summary>
    /// Pings a computer through an IPing and reports the outcome as ping.exe-style text, like the
    /// plug-ins' OPC test forms.
    /// </summary>
    public class ComputerPinger
    {
        /// <summary>
        /// Any IPing can be passed in, so the network call can be replaced.
        /// </summary>
        private IPing pinger;

        public ComputerPinger(IPing Pinger)
        {
            pinger = Pinger;
        }

        public bool PingComputer(string HostName, out string Report)
        {
            PingOptions options = new PingOptions();
            options.DontFragment = true;
            // 32 bytes of data, as the report says.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes("aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            // Timeout in milliseconds for the single echo request.
            int timeout = 120;
            try
            {
                PReply reply = pinger.Send(HostName, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    // A round trip of 0 ms is shown the way ping shows it: 0 gives "time<1ms" and
                    // 15 gives "time=15ms".
                    string TimeStr = reply.RoundtripTime > 0 ? "=" + reply.RoundtripTime.ToString() : "<1";
                    // The TTL is left out when the reply carries no options.
                    Report = "Pinging " + HostName.ToUpper() + " [" + reply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine
                        + "Reply from " + reply.Address.ToString() + ": bytes=32 time" + TimeStr + "ms" + (reply.Options != null ? " TTL=" + reply.Options.Ttl : "") + Environment.NewLine;
                    return true;
                }
                // A reply that arrives with a non-success status still gets its status named in
                // the report.
                Report = "Could Not Establish a Connection to Computer: " + HostName.ToUpper() + Environment.NewLine
                    + "Ping Returned " + reply.Status + Environment.NewLine
                    + "Please check the computer name and verify Windows Firewall allows a connection to " + HostName.ToUpper() + Environment.NewLine;
                return false;
            }
            catch
            {
                // Any exception, such as a name that cannot be resolved, gives this report without
                // a status line.
                Report = "Could Not Establish a Connection to Computer: " + HostName.ToUpper() + Environment.NewLine
                    + "Please check the computer name and verify Windows Firewall allows a connection to " + HostName.ToUpper() + Environment.NewLine;
                return false;
            }
        }
    }
}
