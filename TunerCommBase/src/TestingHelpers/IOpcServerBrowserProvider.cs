/*
 * Creates an IOpcServerBrowser for the given OPC host information.
 */
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
    public interface IOpcServerBrowserProvider
    {
        IOpcServerBrowser GetOpcServerBrowser(OPC.Common.Host HostInfo);
    }
}
