/*
 * Walks an OPC DA server's browse tree for a Windows Forms TreeNode view and tries to recognise
 * loops. Initialize must run once before Connect, and it copies the server name and host from an
 * OBBEVEXServerInfo. Each tree node's tInfo.browsePath lists child indexes from the root. AddNode
 * builds that list, and NavigateToNode replays it with browse-down calls. GetBranchesAndLeaves
 * then enumerates the current position, creates child nodes and hands the collected item IDs to
 * the signature matchers. The connected server in oSrv is shared by every call, and Reset or
 * Disconnect drops it.
 */
using System;
using System.Collections.Generic;
using TunerCommBase;
using TunerCommBase.Coordination;
using System.Windows.Forms;
using OPCDA;
using System.Runtime.InteropServices.ComTypes;
using TunerCommBase.Signature;
using CalroDor_Logging;
using TunerCommBase.TestingHelpers;

namespace NorteVik
{
    public class OBBEVEXServerScan : ServerScanBase
    {
        private static readonly Logger log = new Logger(typeof(OBBEVEXServerScan));

        OBBEVEXServerInfo info;
        IOpcServerFactory OpcServerFactory; 

        IOpcServer oSrv;
        SignatureWorkerBase[] sigMatchers;

        string ServerName = "";
        OPC.Common.Host OPCHostInfo = null;

        /// <summary>
        /// Marks that Initialize has run; this is separate from the Initialized property, which
        /// reports whether a server object is held.
        /// </summary>
        bool initialized = false;

        public OBBEVEXServerScan() { }

        public override ServerInfoBase ServerInfo
        {
            get { return info; }
        }

        /// <summary>
        /// Uses the real OPC server wrapper factory; the overload below accepts another factory.
        /// </summary>
        public override void Initialize(ServerInfoBase Info)
        {
            Initialize(Info, new OpcServerWrapperFactory());
        }

        //overload for testing purposes
        public void Initialize(ServerInfoBase Info, IOpcServerFactory OpcServerFactory)
        {
            this.OpcServerFactory = OpcServerFactory;
            log.LogDebugMessage("Initialize Start");

            // This is an exact type check, so subclasses of OBBEVEXServerInfo are rejected.
            if (Info.GetType() != typeof(OBBEVEXServerInfo)) throw new Exception("Server Info of wrong type");
            info = (OBBEVEXServerInfo)Info;
            // A second Initialize call is refused, although info has already been replaced by
            // then.
            if (initialized) throw new Exception("Scan has already been initialized");
            if (Info.SigWorkers == null || Info.SigWorkers.Length == 0) throw new Exception("Must have at least one Signature Matcher");
            sigMatchers = Info.SigWorkers;

            ServerName = info.Name;
            OPCHostInfo = info.OPCHostInfo;
            initialized = true;
        }

        public override void Reset()
        {
            if (oSrv != null)
            {
                oSrv.Disconnect();
                oSrv = null;
            }
        }

        public override bool Connect()
        {
            // Each call asks the factory for a new server object and replaces oSrv.
            if (!initialized) throw new Exception("Scan has not been initialized");

            bool failed = false;
            int res;

            oSrv = OpcServerFactory.GetIOpcServer();
            try
            {
                if (OPCHostInfo == null)
                {
                    res = oSrv.Connect(ServerName);
                    failed = OPC.HRESULTS.Failed(res);
                }
                else
                {
                    res = oSrv.Connect(OPCHostInfo, ServerName);
                    failed = OPC.HRESULTS.Failed(res);
                }
            }
            catch { failed = true; }
            // A failed HRESULT and a thrown exception both come back as false.
            return !failed;
        }

        public override void NavigateToNode(TreeNode RootNode, TreeNode thisNode)
        {
            OPCDA.SERVERSTATUS status = default(OPCDA.SERVERSTATUS);
            log.LogDebugMessage("Navigate to Node: " + thisNode.Text);
            int a = 0;

            // Browses to the root first, because the stored path is absolute. An
            // InvalidCastException from the browse call is handled by reconnecting and trying
            // again.
            while (true)
            {
                try
                {
                    //must change browse position somewhere
                    int res = oSrv.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_TO, "");
                    log.LogDebugMessage("Browse to root: " + res);
                }
                catch (InvalidCastException ex)
                {
                    log.LogException(ex);
                    oSrv.Disconnect();

                    oSrv = null;
                    // Reconnects the same way Connect does: by name alone when there is no host,
                    // otherwise through the host.
                    oSrv = OpcServerFactory.GetIOpcServer();
                    bool result;
                    if (OPCHostInfo == null)
                    {
                        result = OPC.HRESULTS.Failed(oSrv.Connect(ServerName));
                    }
                    else
                    {
                        result = OPC.HRESULTS.Failed(oSrv.Connect(OPCHostInfo, ServerName));
                    }
                    if (result) throw new Exception("Could not reconnect on browse error");

                    int statusResult = oSrv.GetStatus(ref status);
                    int res = oSrv.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_TO, "");

                    // Each caught failure adds one to a. On the third failure, after the third
                    // reconnection, the method throws instead of looping again.
                    a += 1;
                    if (a >= 3) 
                    { 
                        throw new Exception();
                    }
                    continue;
                }
                break;
            }

            TreeNode testNode = RootNode;
            List<int> browsePath = ((tInfo)thisNode.Tag).browsePath;
            // Index 0 stands for the root and is skipped. For example, the path [0,2,1] browses
            // down into root.Nodes[2] and then into that node's Nodes[1], using each node's Text
            // as the branch name.
            for (int i = 1; i < browsePath.Count; i++)
            {
                testNode = testNode.Nodes[browsePath[i]];
                int result = oSrv.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, testNode.Text);
                log.LogDebugMessage("Browse to " + testNode.Text + ": " + result);
            }
        }

        public override List<TreeNode> GetBranchesAndLeaves(TreeNode toThisNode, out LoopIdentificationBase MatchedLoop)
        {
            List<TreeNode> children = new List<TreeNode>();
            MatchedLoop = null;
            List<string> tagsSeen = new List<string>();

            //display branches:
            IEnumString strEnum = null, strEnum1 = null;
            // Branches are enumerated with a readable-access filter. Leaves, further down, are
            // enumerated with no type or access filter.
            int res = oSrv.BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE.OPC_BRANCH, "", (Type)null, OPCDA.OPCACCESSRIGHTS.OPC_READABLE, out strEnum);
            log.LogDebugMessage(toThisNode.Text + " Branch browse: " + res);
            ((tInfo)toThisNode.Tag).childBranches = 0;
            ((tInfo)toThisNode.Tag).childLeaves = 0;

            int successfulTags = 0;
            tInfo toThisNodeTag = (tInfo)toThisNode.Tag;

            int count = 0, count1 = 0;
            string[] returned = new string[1];
            IntPtr p = new IntPtr();
            if (OPC.HRESULTS.Succeeded(res))
            {
                while (0 == strEnum.Next(1, returned, p))
                {
                    string id = returned[0];
                    // A child already in the tree is not created again, but it still counts toward
                    // childBranches, so the count covers all children the server reported.
                    if (!toThisNode.Nodes.ContainsKey(id))
                    {
                        try
                        {
                            TreeNode t = new TreeNode(id) { Name = id };
                            string data = oSrv.GetItemID(id);
                            // Every fully qualified item ID found here is collected for the
                            // signature matchers, both branches and leaves.
                            if (!tagsSeen.Contains(data)) tagsSeen.Add(data.ToUpper());

                            t.Tag = new tInfo(data, 0, toThisNodeTag.scanner);
                            children.Add(t);
                            ((tInfo)toThisNode.Tag).childBranches++;
                        }
                        catch (Exception e)
                        {
                            log.LogException(e);
                            count++;
                        }
                    }
                    else (((tInfo)toThisNode.Tag).childBranches)++;
                }
            }

            //display leaves:
            if (toThisNode.Text != "Online" && toThisNode.Text != "Offline")
            {
                // Leaves are not listed under nodes whose text is "Online" or "Offline"; those
                // nodes get only branches.
                res = oSrv.BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE.OPC_LEAF, "", typeof(void), 0, out strEnum1);
                log.LogDebugMessage(toThisNode.Text + " Leaf browse: " + res);
                if (OPC.HRESULTS.Succeeded(res))
                {
                    while (0 == strEnum1.Next(1, returned, p))
                    {
                        string id = returned[0];
                        if (!toThisNode.Nodes.ContainsKey(id))
                        {
                            try
                            {
                                TreeNode t = new TreeNode(id) { Name = id };
                                string data = oSrv.GetItemID(id);
                                if (!tagsSeen.Contains(data)) tagsSeen.Add(data.ToUpper());

                                t.Tag = new tInfo(data, 1, toThisNodeTag.scanner) { childLeaves = 0, childBranches = 0 };
                                children.Add(t);
                                ((tInfo)toThisNode.Tag).childLeaves++;

                            }
                            catch (Exception e)
                            {
                                log.LogException(e);
                                count++;
                            }
                        }
                        else (((tInfo)toThisNode.Tag).childLeaves)++;
                    }
                }
            }

            //have to do this as some servers don't have node as the signature string
            string[] dividedID = ((tInfo)toThisNode.Tag).fullID.ToUpper().Split(new char[] { ']', '.' });
            // The last segment after splitting on ']' and '.' is taken. For example, "[A]B.C1"
            // splits into "[A", "B" and "C1", so the name is "C1".
            string nodeName = dividedID[dividedID.Length - 1];


            //do loop iden matching on this node
            bool found = false;
            // Matchers are tried in order until one succeeds. MatchedLoop ends up holding whatever
            // the last matcher tried wrote.
            for (int i = 0; i < sigMatchers.Length && !found; i++)
            {
                found = sigMatchers[i].MatchSignature(oSrv, nodeName, tagsSeen, out MatchedLoop);
            }

            return children;
        }

        public override bool Initialized
        {
            // Reports only whether a server object is held, not whether Initialize has run.
            get { return oSrv != null; }
        }

        public override void Disconnect()
        {
            if (oSrv != null) oSrv.Disconnect();
            oSrv = null;
        }

        public override void AddNode(TreeNode ThisNode, TreeNode toThisNode)
        {
            tInfo toInfo = (tInfo)toThisNode.Tag;
            tInfo thisInfo = (tInfo)ThisNode.Tag;

            // The parent's path is copied, so the child gets its own list.
            int[] bPath = new int[toInfo.browsePath.Count];
            toInfo.browsePath.CopyTo(bPath);

            thisInfo.browsePath = new List<int>(bPath);
            // The child's index is the parent's child count before it is added. For example, a
            // parent with path [0,2] and three children gives the child [0,2,3], which matches
            // Nodes[3] in NavigateToNode.
            thisInfo.browsePath.Add(toThisNode.Nodes.Count);

            toThisNode.Nodes.Add(ThisNode);
        }

        #region TEST CODE
        public override IServer InitializedServer
        {
            get { return oSrv; }
        }
        #endregion
    }
}
