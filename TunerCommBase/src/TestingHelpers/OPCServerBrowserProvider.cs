/*
 * Supplies IOpcServerBrowser instances for a host through OpcServerBrowserWrapper. The wrapper
 * extends OpcServerBrowser and maps the interface's GetServerList onto the inherited method
 * through an explicit implementation.
 */
using OPC;
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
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
        /// Hands the interface's out parameter on to the base out parameter.
        /// </summary>
        void IOpcServerBrowser.GetServerList(out string[] println)
        {
            base.GetServerList(out println);
        }
    }
}
