/*
 * Extends Coordination.IServer with OPC DA server calls: connect by name, optionally with host
 * details, disconnect, browse and resolve item IDs, read status and item properties, get a group,
 * and fill a TreeView with a browse tree. Five of these return an int result.
 */
using OPCDA;
using System.Runtime.InteropServices.ComTypes;
using OPCDA.NET;
using OPC.Common;
using System.Windows.Forms;
using System;
namespace TunerCommBase.TestingHelpers
{
    public interface IOpcServer : Coordination.IServer
    {
        int BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE filterType, string filterCriteria, Type sTypeFilter, OPCDA.OPCACCESSRIGHTS accessRightsFilter, out IEnumString stringEnumerator);
        int ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION direction, string name);
        int Connect(string SrvName);
        int Connect(OPC.Common.Host accessInfo, string SrvName);
        void Disconnect();
        string GetItemID(string itemDataID);
        int GetStatus(ref OPCDA.SERVERSTATUS serverStatus);
        ItemProperties[] GetProperties(string[] itemIDs, bool returnValues, int[] propertyIDs);
        OpcGroup GetGroup();

        ShowBrowseTree ShowBrowseTree(TreeView tvServer);

    }
}
