/*
 * Adapts OPCDA.NET.OpcServer to IOpcServer by explicit interface members that forward each call to
 * the base server. It also keeps one lazily created OpcGroup, built on the first GetGroup call
 * with fixed arguments and reused afterwards.
 */
using System.Windows.Forms;
using TunerCommBase.Coordination;
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
    public class OpcServerWrapper : OPCDA.NET.OpcServer, IOpcServer, IServer
    {
        private OPCDA.NET.OpcGroup group = null;

        public OpcServerWrapper()
        {
        }

        public OPCDA.NET.OpcGroup GetGroup()
        {
            if (group == null)
                group = AddGroup("blah", true, 10000, 1);
            return group;
        }

        int IOpcServer.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION opcbrowsedirection, string name)
        {
            return base.ChangeBrowsePosition(opcbrowsedirection, name);
        }

        int IOpcServer.Connect(string serverName)
        {
            return Connect(serverName);
        }

        int IOpcServer.Connect(Host node, string serverName)
        {
            return Connect(node, serverName);
        }

        void IOpcServer.Disconnect()
        {
            base.Disconnect();
        }

        string IOpcServer.GetItemID(string strItem)
        {
            return base.GetItemID(strItem);
        }

        /// <summary>
        /// The interface passes the status by ref, but the base method takes it as out, so any
        /// value the caller passes in is overwritten.
        /// </summary>
        int IOpcServer.GetStatus(ref OPCDA.SERVERSTATUS opcserverstatus)
        {
            return base.GetStatus(out opcserverstatus);
        }

        OPCDA.NET.ItemProperties[] IOpcServer.GetProperties(string[] pIDnames, bool returnValues, int[] errors)
        {
            return base.GetProperties(pIDnames, returnValues, errors);
        }

        OPCDA.NET.ShowBrowseTree IOpcServer.ShowBrowseTree(TreeView opcnodes)
        {
            return base.ShowBrowseTree(opcnodes);
        }
    }
}
