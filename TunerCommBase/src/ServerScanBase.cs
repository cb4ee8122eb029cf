/*
 * Abstract contract for browsing a server. Initialize takes a ServerInfoBase, Connect and
 * Disconnect manage the link, and Reset clears state. A WinForms tree is expanded through
 * NavigateToNode, AddNode and GetBranchesAndLeaves, which also returns a matched loop through an
 * out parameter.
 */
namespace TunerCommBase {
    using System.Collections.Generic;
    using System.Windows.Forms;
    using TunerCommBase.Coordination;

    public abstract class ServerScanBase {
        public abstract void Initialize(ServerInfoBase Info);
        public abstract ServerInfoBase ServerInfo { get; }
        /// <summary>
        /// Erases everything regarding the current state if the GUI wants to start fresh
        /// </summary>
        public abstract void Reset();

        public abstract bool Connect();
        public abstract void NavigateToNode(TreeNode RootNode, TreeNode thisNode);
        public abstract List<TreeNode> GetBranchesAndLeaves(TreeNode toThisNode, out LoopIdentificationBase MatchedLoop);
        public abstract bool Initialized { get; }
        public abstract void Disconnect();
        public abstract void AddNode(TreeNode ThisNode, TreeNode toThisNode);
        public abstract IServer InitializedServer { get; }
    }
}
