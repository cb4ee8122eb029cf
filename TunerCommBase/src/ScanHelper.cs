/*
 * Expands a server's tag tree into a WinForms tree on a background thread, working through a queue
 * of nodes that each carry a remaining depth. Callers queue nodes with AddToBrowseList, which
 * connects if needed and starts BrowsingLooper when no browse is active. The looper pops the front
 * node and has scan navigate to it; Populate then fetches its children through
 * AddBranchesAndLeaves and queues each child that has children of its own. Tree edits are
 * marshalled onto the invoker control's thread, and BrowseOrder and BrowseDepth are shared between
 * threads, with BrowseOrder locked first whenever both are taken. Matched loops are reported
 * through addToDataGridView, and populateDone fires when the queue empties, a scan fails or it is
 * stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CalroDor_Logging;
using System.Threading;
using System.Diagnostics;

namespace TunerCommBase
{
    /// <summary>
    /// Browses the tag tree on its own thread. Nodes wait in BrowseOrder, and BrowseDepth holds
    /// their remaining depth. Entries under highPriorityNode sit at the front of the queue, and
    /// nHighPriority counts them.
    /// </summary>
    public class ScanHelper
    {
        /// <summary>
        /// Queue of nodes still to expand; the first nHighPriority entries are the ones at or under
        /// highPriorityNode.
        /// </summary>
        private List<TreeNode> BrowseOrder;
        /// <summary>
        /// Remaining depth for each queued node, keyed by the same nodes as BrowseOrder; -1 means
        /// expand without limit, and 0 means raise the populate events without expanding.
        /// </summary>
        private Dictionary<TreeNode, int> BrowseDepth;

        /// <summary>
        /// Assigning a different node sets highPriorityChanged, so the looper regroups the queue
        /// before its next pop.
        /// </summary>
        private TreeNode highPriorityNode { get { return hNode; }
            set { if (value!=hNode) highPriorityChanged = true; hNode = value; } }
        public TreeNode baseNode { get; private set; }

        public ServerScanBase scan { get; private set; }
        private int depth = 0;
        private bool addingToList = false;
        private int nHighPriority = 0;
        private TreeNode hNode = null;
        private bool scanKill;
        private CalroDor_Logging.ILogger errorLog;
        private Thread browserThread;
        private Control invoker;

        public delegate void PopulateCompleteHandler(ScanHelper Scanner, TreeNode thisNode);
        private bool highPriorityChanged = false;
        private bool browseLock = false;




        /// <summary>
        /// True from the start of BrowsingLooper until pDone runs.
        /// </summary>
        public bool Browsing { get {return browseLock;} }
        /// <summary>
        /// Invoker must be a control on the thread that owns the tree, since node insertion is
        /// marshalled to it.
        /// </summary>
        public ScanHelper(ServerScanBase Scan, TreeNode BaseNode, CalroDor_Logging.ILogger errorLog, Control Invoker)
        {
            invoker = Invoker;
            scan = Scan;
            baseNode = BaseNode;
            this.errorLog = errorLog;
            BrowseOrder = new List<TreeNode>();
            BrowseDepth = new Dictionary<TreeNode, int>();
        }

        /// <summary>
        /// Aborts the browse thread if one exists and empties the queue and its depth table under
        /// both locks, so a later AddToBrowseList starts from nothing.
        /// </summary>
        public void KillScan()
        {
            if (browserThread != null)
                browserThread.Abort();
            lock (BrowseOrder)
                lock (BrowseDepth)
                {
                    BrowseOrder.Clear();
                    BrowseDepth.Clear();
                    nHighPriority = 0;
                }
            scanKill = false;
            browseLock = false;
        }

        /// <summary>
        /// Expands one popped node. A non-zero depth loads missing children and queues each child
        /// that has children of its own, at one level less or at -1 to stay unlimited. Example: a
        /// node popped at depth 2 queues its branch children at 1; those queue their children at 0,
        /// which only raise the events. PopulateStart and PopulateComplete fire on every call,
        /// including at depth 0.
        /// </summary>
        private void Populate(TreeNode thisNode, int currentDepth, int inc, float MyPercentShare)
        {
            if (PopulateStart != null) PopulateStart(this, thisNode);
            if (currentDepth != 0)
            {
                tInfo ti = (tInfo)(thisNode.Tag);

                //If the node doesn't have its children, get them
                if (ti.childBranches + ti.childLeaves != thisNode.Nodes.Count)
                {
                    AddBranchesAndLeaves(thisNode);
                }

                //for each child node, get its children too
                foreach (TreeNode N in thisNode.Nodes)
                {
                    tInfo t1 = ((tInfo)(N.Tag));
                    //if it's a branch, add it and its siblings to the browse list
                    if (t1.childBranches + t1.childLeaves != 0)
                        AddToBrowseList(N, inc == -1 ? -1 : currentDepth - inc, false);
                    //if killscan is true at any point, we can quit the browse list
                    if (scanKill) { pDone(null, null); }
                }

            }

            if (PopulateComplete != null) PopulateComplete(this, thisNode);
        }

        #region Events
        public event PopulateCompleteHandler PopulateStart;
        public event PopulateCompleteHandler PopulateComplete;
        public event EventHandler populateDone;
        public event EventHandler addToDataGridView;
        public event EventHandler BrowseStart;
        #endregion

        #region Populate Event Handlers

        /// <summary>
        /// Clears browseLock so the next AddToBrowseList can start a new thread, then raises
        /// populateDone.
        /// </summary>
        private void pDone(object o, EventArgs e)
        {
            //End the populate event loop and do whatever needs to be done at the end of a populate
            browseLock = false;
            if (populateDone != null)
                populateDone(this, null);
        }

        //Add the child leaves and branches under this node as nodes to the tree
        private void AddBranchesAndLeaves(TreeNode toThisNode)
        {
            string sig = "";
            try
            {
                //add nodes to the node we are working on
                List<TreeNode> branchesAndLeaves = scan.GetBranchesAndLeaves(toThisNode, out LoopIdentificationBase matchedLoop);
                // GetBranchesAndLeaves reports through matchedLoop whether this node is a
                // recognised loop; if it is, the loop is published before the children are added.
                var foundMatch = matchedLoop != null;
                if (foundMatch)
                {
                    if (matchedLoop.SigWorker == null)
                        throw new Exception("This should be set when matchedLoop is created");

                    var parentNode = toThisNode;
                    var whole = parentNode.Text;
                    // Builds the full path from the root down by prefixing each ancestor's text;
                    // e.g. PID1 under Line2 under Plant gives "Plant > Line2 > PID1".
                    while ((parentNode = parentNode.Parent) != null)
                    {
                        whole = parentNode.Text + " > " + whole;
                    }
                    matchedLoop.Server = scan.ServerInfo;
                    // The row data travels as the sender argument: the node, the loop signature,
                    // the loop and the path text.
                    addToDataGridView(new object[] { toThisNode, matchedLoop.Signature, matchedLoop, whole}, null);
                }
                // addnodes blocks until the UI thread has passed every child to scan.AddNode.
                if (branchesAndLeaves.Count != 0)
                    addnodes(branchesAndLeaves, toThisNode);

            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Each failure path logs the exception, hands off to OPCWeirdnessHandler and then
                // aborts the current thread, so nothing after a failed fetch runs on it.
                if (errorLog != null)
                    this.errorLog.LogException(e);
                OPCWeirdnessHandler(null, null);
                Thread.CurrentThread.Abort();
            }
            catch (System.Runtime.InteropServices.InvalidComObjectException e)
            {
                if (errorLog != null)
                    errorLog.LogException(e);
                OPCWeirdnessHandler(null, null);
                Thread.CurrentThread.Abort();
            }
            catch (System.InvalidCastException e)
            {
                if (errorLog != null)
                    errorLog.LogException(e);
                OPCWeirdnessHandler(null, null);
                Thread.CurrentThread.Abort();
            }
            catch (Exception exc)
            {
                if (errorLog != null)
                    errorLog.LogException(exc);
                OPCWeirdnessHandler(null, null);
                Thread.CurrentThread.Abort();
            }
        }

        private delegate void TreeNodeDelegate(TreeNode t1, TreeNode t2);
        private delegate void TreeNodesDelegate(List<TreeNode> t, TreeNode t2);
        /// <summary>
        /// Gives the new child a browsePath that copies the parent's path and adds the index the
        /// child will take, read before the Add; e.g. a parent at [0, 2] with three children gives
        /// [0, 2, 3].
        /// </summary>
        private void addnode(TreeNode ThisNode, TreeNode toThisNode)
        {
            if (this.invoker.InvokeRequired)
            {
                // Re-enters itself on the invoker's thread, where the tree may be changed.
                invoker.Invoke(new TreeNodeDelegate(addnode), new object[] { ThisNode, toThisNode});
            }
            else
            {
                //get the path that led to the node we are adding to
                tInfo t1 = ((tInfo)(toThisNode.Tag));
                tInfo t2 = ((tInfo)(ThisNode.Tag));
                // The child gets its own list, so later changes to its path leave the parent's
                // path untouched.
                int[] parentPath = new int[t1.browsePath.Count];
                t1.browsePath.CopyTo(parentPath);
                t2.browsePath = new List<int>(parentPath);

                //add this node and the current node to the browsepath
                t2.browsePath.Add(toThisNode.Nodes.Count);
                toThisNode.Nodes.Add(ThisNode);
            }
        }

        /// <summary>
        /// Uses the same marshalling as addnode but leaves the insertion of each node to
        /// scan.AddNode.
        /// </summary>
        private void addnodes(List<TreeNode> theseNodes, TreeNode toThisNode)
        {
            if (this.invoker.InvokeRequired)
            {
                invoker.Invoke(new TreeNodesDelegate(addnodes), new object[] {theseNodes, toThisNode });
            }
            else
            {
                foreach (TreeNode t in theseNodes)
                {
                    scan.AddNode(t, toThisNode);
                }
            }
        }
        #endregion

        #region Browse Control
        /// <summary>
        /// Empties the queue and connects through scan. On success it seeds the queue with baseNode
        /// at depth 1, so only baseNode's direct children load first. On failure it disconnects,
        /// shows a message box (a different text for one specific server name) and returns false.
        /// </summary>
        public bool ConnectToServer()
        {
            if (BrowseOrder == null)
                BrowseOrder = new List<TreeNode>();
            if (BrowseDepth == null)
                BrowseDepth = new Dictionary<TreeNode, int>();

            BrowseOrder.Clear();
            BrowseDepth.Clear();
            nHighPriority = 0;

            bool error;
            try
            {
                if (errorLog != null)
                    errorLog.LogDebugMessage( "connecting to server");
                // A false return from Connect and a thrown exception are both treated as failure.
                error = !scan.Connect();
                if( !error && errorLog != null) errorLog.LogDebugMessage( "connected to server");
            }
            catch (Exception e)
            {
                if (errorLog != null)
                    errorLog.LogException(e);
                error = true;
            }
            if (error)
            {

                string message = "Connection to Server Failed, please verify " + scan.ServerInfo.Name + " exists and is a valid data source.";
                if (scan.ServerInfo.Name == "RSLinx OPC Server")
                {
                    message = "Connection to Server Failed, please verify " + scan.ServerInfo.Name + " is OEM or Higher Version, RSLinx OPC Server Lite does not allow OPC communication.";
                }
                scan.Disconnect();
                MessageBox.Show(message);
                return false;
            }
            else
            {
                this.depth = 0;
                BrowseDepth.Add(baseNode, 1);
                BrowseOrder.Add(baseNode);
                return true;
            }
        }
        public bool Initialized { get { return scan.Initialized; } }
        /// <summary>
        /// Queues t at the given depth unless t is null or its scanPercent already equals 1, then
        /// starts a browse thread if none is active. With testing true the thread is created but
        /// not started.
        /// </summary>
        public void AddToBrowseList(TreeNode t, int depth, bool testing = false)
        {
            if (t == null || ((tInfo)t.Tag).scanPercent == 1)
                return;

            addingToList = true;
            bool highPriority = false;
            // t counts as high priority if it or any ancestor is highPriorityNode.
            for (TreeNode t2 = t; !highPriority && t2 != null; t2 = t2.Parent)
            {
                highPriority = t2 == highPriorityNode;
            }

            lock (BrowseOrder)
                lock (BrowseDepth)
                {
                    // A node already queued keeps a single entry. Its depth can be raised or set
                    // to -1, but an existing -1 is never lowered. Example: queued at 1, re-added
                    // at 3 becomes 3; re-added at 0 stays 1.
                    if (BrowseDepth.ContainsKey(t))
                    {
                        //if the node's depth is greater than what we already have, update.
                        if (BrowseDepth[t] != -1 && (depth == -1 || depth > BrowseDepth[t]))
                        {
                            BrowseDepth[t] = depth;
                        }
                    }
                    else
                    {
                        BrowseDepth.Add(t, depth);

                        if (highPriority)
                        {
                            // High-priority nodes go to the end of the front block, so they keep
                            // first-come order among themselves.
                            BrowseOrder.Insert(nHighPriority, t);
                            nHighPriority++;
                        }
                        else BrowseOrder.Add(t);
                    }
                }
            addingToList = false;

            // A new thread starts only when browseLock is clear and there is either no thread or
            // one not in the Running state.
            bool testthreadflag = browserThread == null || (browserThread.ThreadState != System.Threading.ThreadState.Running);
            if (!(browseLock || !testthreadflag))
            {
                // Connecting empties the queue and seeds baseNode; if the connection still fails,
                // no thread is created.
                if (!scan.Initialized)
                {
                    ConnectToServer();
                }
                if (!scan.Initialized)
                {
                    return;

                }
                browserThread = new Thread(new ThreadStart(BrowsingLooper));

                if (!testing)
                    browserThread.Start();
            }
        }

        /// <summary>
        /// Thread body. It sets browseLock, raises BrowseStart, then pops and populates nodes until
        /// the queue is empty, checking scanKill before and after navigation. Populate may queue
        /// more nodes, and the loop picks them up. The normal, error and scanKill exits each call
        /// pDone.
        /// </summary>
        public void BrowsingLooper()
        {
            try
            {
                browseLock = true;
                if (BrowseStart != null)
                    BrowseStart(this, null);
                while (BrowseOrder.Count != 0)
                {
                    if (scanKill) { pDone(null, null); return; }
                    TreeNode node;
                    int d;
                    lock (BrowseOrder)
                        lock (BrowseDepth)
                        {
                            // Regrouping happens under the same locks as the pop, so no
                            // AddToBrowseList insert can land between them.
                            if (highPriorityChanged)
                                ReorganizeBrowseList();
                            node = BrowseOrder[0];
                            d = BrowseDepth[node];
                            {
                                // The popped node is at index 0, so it was high priority exactly
                                // when the front block is non-empty, and the count shrinks with
                                // it.
                                if (BrowseOrder.IndexOf(node) < nHighPriority)
                                    nHighPriority--;
                                BrowseOrder.Remove(node);
                            }
                            {
                                BrowseDepth.Remove(node);
                            }
                        }
                    // scan is positioned at the node before its children are fetched.
                    scan.NavigateToNode(baseNode, node);

                    if (scanKill) { pDone(null, null); return; }
                    // An inc of -1 keeps unlimited depth going down the tree; otherwise children
                    // get d - 1.
                    Populate(node, d, d == -1 ? -1 : 1, 1);
                }

            }
            catch (KeyNotFoundException exc)
            {
                // A missing depth entry is logged together with a dump of every depth entry and
                // the queue order; the method then continues to the pDone call after the try.
                StringBuilder sb = new StringBuilder();
                if( errorLog != null)
                    errorLog.LogException(exc);

                {
                    TreeNode n;
                    lock (BrowseDepth)
                        foreach (var t in BrowseDepth.Keys)
                        {

                            n = t;
                            sb.AppendLine(n.Text + ", " + BrowseDepth[n]);
                        }
                    lock (BrowseOrder)
                        foreach (var t in BrowseOrder)
                        {

                            n = t;
                            sb.AppendLine(n.Text);
                        }
                    if (errorLog != null)
                        errorLog.LogDebugMessage(sb.ToString());
                }
            }

            catch (Exception exc)
            {
                if (errorLog != null)
                    errorLog.LogException(exc);

                pDone(null, null);
                return;
            }
            pDone(null, null);
        }
     

        /// <summary>
        /// Moves every queued node under highPriorityNode to the front, keeping their relative
        /// order, and sets nHighPriority to their count. For example, [A, B, C] with only C under
        /// it becomes [C, A, B] with a count of 1.
        /// </summary>
        private void ReorganizeBrowseList()
        {
            int j = 0;
            if( highPriorityNode is null)
                return;
            for (int i = 0; i < BrowseOrder.Count; i++)
            {
                bool highPriorityHit = false;
                TreeNode t3 = BrowseOrder[i];
                TreeNode t = highPriorityNode;
                // This loop has an empty body. It compares highPriorityNode with the node and then
                // with each ancestor, and stops at a match or past the root.
                for (; !highPriorityHit && t3 != null; highPriorityHit = t == t3, t3 = t3.Parent)
                {
                }

                if (highPriorityHit)
                {
                    TreeNode t1 = BrowseOrder[i];
                    BrowseOrder.RemoveAt(i);
                    // A matched node moves to slot j, the next free place in the front block.
                    // Entries after i keep their places, so the scan continues correctly at i + 1;
                    // e.g. [A, B, C] with C matched at i = 2 becomes [C, A, B].
                    BrowseOrder.Insert(j, t1);
                    j++;
                }
                // j is stored on every pass, so it ends as the number of moved nodes; an empty
                // queue leaves nHighPriority as it was.
                nHighPriority = j;
            }
        }

        public void Disconnect()
        {
            // Disconnects only when scan reports that it is initialized.
            if (scan.Initialized)
            {
                scan.Disconnect();
            }
        }


        #endregion

        #region Scan Kill & Util

        //When OPC complains, run this to handle it
        private delegate void OPCWeirdnessHandlerDelegate(object sender, EventArgs e);

        /// <summary>
        /// Stops a browse after a server error. It does nothing unless browserThread reports
        /// Running, and it re-enters itself on the UI thread. There, unless scanKill is set, it
        /// aborts the thread and raises populateDone.
        /// </summary>
        private void OPCWeirdnessHandler(object sender, EventArgs e)
        {
            if (browserThread == null || browserThread.ThreadState != System.Threading.ThreadState.Running)
                return;
            if (invoker.InvokeRequired)
            {
                OPCWeirdnessHandlerDelegate d = OPCWeirdnessHandler;
                invoker.Invoke(d, new object[] { sender, e });
            }
            else
            {
                if (scanKill)
                    return;
                browserThread.Abort();
                pDone(null, null);
            }
        }
        #endregion
    }
}
