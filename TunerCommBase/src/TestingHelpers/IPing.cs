/*
 * Sends a ping with a host, timeout, payload buffer and PingOptions, returning a PReply.
 */
using System.Net.NetworkInformation;

namespace TunerCommBase.TestingHelpers
{
    public interface IPing
    {
        PReply Send(string hostNameOrAddress, int timeout, byte[] buffer, PingOptions options);
    }
}
