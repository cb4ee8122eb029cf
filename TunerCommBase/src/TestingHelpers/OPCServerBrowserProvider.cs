using OPC;
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
    /// <summary>
    /// Hands out a new wrapper on every call, so tests can substitute their own provider.
    /// </summary>
    public class OPCServerBrowserProvider : IOpcServerBrowserProvider
    {
        public IOpcServerBrowser GetOpcServerBrowser(Host HostInfo)
        {
            return new OpcServerBrowserWrapper(HostInfo);
        }
    }

    public class OpcServerBrowserWrapper : OpcServerBrowser, IOpcServerBrowser
    {
        public OpcServerBrowserWrapper(Host HostInfo) : base(HostInfo)
        {
        }

        /// <summary>
        /// Adapts the interface's ref parameter to the base out parameter. Whatever array the
        /// caller passes in is replaced.
        /// </summary>
        void IOpcServerBrowser.GetServerList(out string[] println)
        {
            base.GetServerList(out println);
        }
    }
}
