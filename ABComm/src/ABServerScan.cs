/*
 * Browses an AB OPC server's address space into a WinForms tree and asks signature workers whether
 * each browsed node is a loop. Initialize must run before Connect, which gets an IOpcServer from
 * the factory and connects locally or on the configured host. AddNode records in each node's tInfo
 * the chain of child indexes from the root, and NavigateToNode replays that chain as browse-down
 * steps so the server's browse position matches the node before GetBranchesAndLeaves lists its
 * children. The connection in oSrv is shared by all these calls and released by Reset or
 * Disconnect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TunerCommBase;
using OPCDA;
using OPCDA.NET;
using System.Windows.Forms;
using CalroDor_Logging;
using System.Runtime.InteropServices.ComTypes;
using TunerCommBase.Signature;
using TunerCommBase.TestingHelpers;
using TunerCommBase.Coordination;

namespace ABComm
{
    public class ABServerScan : ServerScanBase
    {
        private static readonly Logger log = new Logger(typeof(ABServerScan));
        private string ServerName = "";

        /// <summary>
        /// Signature workers taken from the server info; GetBranchesAndLeaves tries them in order
        /// and stops at the first match.
        /// </summary>
        private SignatureWorkerBase[] sigMatchers;
        private OPC.Common.Host OPCHostInfo = null;

        private ABServerInfo info;
        private IOpcServerFactory OpcServerFactory;

        public ABServerScan() 
        {
        }
        /// <summary>
        /// Set once by Initialize; it guards Connect and makes later Initialize calls return before
        /// validation.
        /// </summary>
        bool initialized = false;


        public override ServerInfoBase ServerInfo
        {
            get
            {
                return info;
            }
        }

        public override void Initialize(ServerInfoBase Info)
        {
            this.Initialize(Info, new OpcServerWrapperFactory());
        }

        public void Initialize(ServerInfoBase Info, IOpcServerFactory OpcServerFactory)
        {
            this.OpcServerFactory = OpcServerFactory;

            log.LogDebugMessage("Initialize Start");

            // Only ABServerInfo itself passes, since the exact runtime type is compared.
            if (Info.GetType() != typeof(ABServerInfo))
                throw new Exception("Server Info of wrong type");

            this.info = (ABServerInfo)Info;


            // Later calls still replace info, but ServerName, host data and matchers keep the
            // values from the first call.
            if (initialized) return;

            if (Info.SigWorkers == null || Info.SigWorkers.Length == 0)
                throw new Exception("Must have at least one Signature Matcher");

            this.sigMatchers = Info.SigWorkers;

            this.ServerName = info.Name;
            this.OPCHostInfo = info.OPCHostInfo;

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

        /// <summary>
        /// Set by Connect and replaced when NavigateToNode reconnects; null means no connection.
        /// </summary>
        private IOpcServer oSrv;

        public override bool Connect()
        {
            if (!initialized) throw new Exception("Scan has not been initialized");

            bool bFail = false;

            // The server object is stored before connecting, so Initialized reports true even when
            // the connect fails.
            oSrv = OpcServerFactory.GetIOpcServer();

            try
            {
                if (OPCHostInfo == null)
                {
                    bFail = OPC.HRESULTS.Failed(oSrv.Connect(ServerName));
                }
                else
                {
                    bFail = OPC.HRESULTS.Failed(oSrv.Connect(OPCHostInfo, ServerName));
                }
            }
            catch
            {
                // A connect that throws counts as a failure, so callers see only the returned
                // flag.
                bFail = true;
            }
            return !bFail;
        }

        public override void NavigateToNode(TreeNode RootNode, TreeNode thisNode)
        {
            log.LogDebugMessage("Navigate to Node: " + thisNode.Text);

            int hResult;
            //on slower connections the browse to root can fail,
            //so disconnect, get a new connection and try again
            int navTries = 0;
            bool cFail;
            while (true)
            {
                try
                {
                    // Browsing to an empty name returns to the root of the address space, so every
                    // navigation starts from the top.
                    hResult = oSrv.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_TO, "");
                    log.LogDebugMessage("Browse to root: " + hResult);
                }
                catch (InvalidCastException ile)
                {
                    // Each failure replaces the connection and browses to root again, then the try
                    // is repeated; the third failure throws after its reconnect, and a failed
                    // reconnect throws at once.
                    log.LogException(ile);
                    oSrv.Disconnect();
                    oSrv = null;

                    oSrv = OpcServerFactory.GetIOpcServer();

                    if (OPCHostInfo == null)
                    {
                        cFail = OPC.HRESULTS.Failed(oSrv.Connect(ServerName));
                    }
                    else
                    {
                        cFail = OPC.HRESULTS.Failed(oSrv.Connect(OPCHostInfo, ServerName));
                    }

                    if (cFail) throw new Exception("Could not reconnect on browse error");

                    SERVERSTATUS DAServerStatus = default(SERVERSTATUS);
                    hResult = oSrv.GetStatus(ref DAServerStatus);
                    hResult = oSrv.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_TO, "");
                    navTries++;
                    if (navTries < 3) continue;
                    throw new Exception();
                }
                break;
            }

            // path[0] belongs to the root node, so the walk starts at index 1, taking the child at
            // each stored index and browsing down by its text. Example: a path of [0, 2, 0]
            // browses to the root's third child, then to that node's first child.
            TreeNode prevBranch = RootNode;
            List<int> path = ((tInfo)thisNode.Tag).browsePath;
            for (int i = 1; i < path.Count; i++)
            {
                prevBranch = prevBranch.Nodes[path[i]];
                hResult = oSrv.ChangeBrowsePosition(OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, prevBranch.Text);
                log.LogDebugMessage("Browse to " + prevBranch.Text + ": " + hResult);
            }
        }

        public override List<TreeNode> GetBranchesAndLeaves(TreeNode toThisNode, out LoopIdentificationBase MatchedLoop)
        {
            List<TreeNode> newNodes = new List<TreeNode>();
            MatchedLoop = null;

            tInfo thisInfo = toThisNode.Tag as tInfo;

            List<string> subTags = new List<string>();
            IEnumString enString, enPeer;
            int hResult;

            // For each branch that is not already a child, matched by node name, a node carrying
            // its full item ID is built; existing children are only counted, so the counts cover
            // all children after a repeated browse.
            hResult = oSrv.BrowseOPCItemIDs(OPCBROWSETYPE.OPC_BRANCH, "", null, OPCACCESSRIGHTS.OPC_READABLE, out enString);
            log.LogDebugMessage(toThisNode.Text + " Branch browse: " + hResult);
            ((tInfo)(toThisNode.Tag)).childBranches = 0;
            ((tInfo)(toThisNode.Tag)).childLeaves = 0;
            // errCnt counts names whose GetItemID call threw; those names are logged and left out
            // of the tree.
            int tries = 0, errCnt = 0, nodesChecked = 0;

            string[] names = new string[1];

            IntPtr pname = new IntPtr();
            if (OPC.HRESULTS.Succeeded(hResult))
            {
                // Next returns 0 only when it delivered a name, so the loop ends when the
                // enumerator is exhausted.
                while (enString.Next(1, names, pname) == 0)
                {
                    string branch = names[0];

                    if (!toThisNode.Nodes.ContainsKey(branch))
                    {
                        try
                        {
                            TreeNode newNode = new TreeNode(branch) { Name = branch };
                            string fullBranch = oSrv.GetItemID(branch);

                            // Full IDs are gathered upper-cased; this is the subtag list the
                            // signature workers compare against.
                            if (!subTags.Contains(fullBranch))
                                subTags.Add(fullBranch.ToUpper());

                            // The second tInfo argument is 0 for branches here and 1 for leaves
                            // below.
                            newNode.Tag = new tInfo(fullBranch, 0, thisInfo.scanner);
                            newNodes.Add(newNode);
                            ((tInfo)(toThisNode.Tag)).childBranches += 1;

                        }
                        catch (Exception e)
                        {
                            log.LogException(e);
                            errCnt++;
                        }
                    }
                    else
                        ((tInfo)(toThisNode.Tag)).childBranches += 1;
                }
            }
            // Nodes named Online or Offline are browsed for branches only; their leaves are never
            // listed.
            if (toThisNode.Text != "Online" && toThisNode.Text != "Offline")
            {
                hResult = oSrv.BrowseOPCItemIDs(OPCBROWSETYPE.OPC_LEAF, "", typeof(void), default(OPCACCESSRIGHTS), out enPeer);
                log.LogDebugMessage(toThisNode.Text + " Leaf browse: " + hResult);
                if (OPC.HRESULTS.Succeeded(hResult))
                {
                    while (enPeer.Next(1, names, pname) == 0)
                    {
                        string branch = names[0];

                        if (!toThisNode.Nodes.ContainsKey(branch))
                        {
                            try
                            {
                                TreeNode newNode = new TreeNode(branch) { Name = branch };
                                string fullBranch = oSrv.GetItemID(branch);

                                if (!subTags.Contains(fullBranch))
                                    subTags.Add(fullBranch.ToUpper());

                                newNode.Tag = new tInfo(fullBranch, 1, thisInfo.scanner)
                                    {
                                        childLeaves = 0,
                                        childBranches = 0
                                    };
                                newNodes.Add(newNode);
                                ((tInfo)(toThisNode.Tag)).childLeaves += 1;
                            }
                            catch (Exception e)
                            {
                                log.LogException(e);
                                errCnt++;
                            }
                        }
                        else
                            ((tInfo)(toThisNode.Tag)).childLeaves += 1;
                    }
                }
            }

            // The candidate loop name is the last piece of the upper-cased full ID after splitting
            // on ']' and '.'; for example, [A]B.C yields C.
            string[] fullTag = ((tInfo)toThisNode.Tag).fullID.ToUpper().Split(']', '.');
            string possibleLoopName = fullTag[fullTag.Length - 1];
            bool TakeThis = false;
            // Workers are tried in order until one reports a match, and MatchedLoop keeps the out
            // value of the last worker tried.
            for (int i = 0; i < sigMatchers.Length && !TakeThis; i++)
            {
                TakeThis = sigMatchers[i].MatchSignature(
                        oSrv,
                        possibleLoopName,
                        subTags,
                        out MatchedLoop
                        );
            }
            return newNodes;
        }

        /// <summary>
        /// True whenever a server object exists, which is separate from the initialized flag set by
        /// Initialize.
        /// </summary>
        public override bool Initialized
        {
            get
            {
                return oSrv != null;
            }
        }

        public override void Disconnect()
        {
            if (oSrv != null)
                oSrv.Disconnect();
            oSrv = null;
        }


        /// <summary>
        /// The child's path is a copy of the parent's plus the index it takes in the parent's
        /// Nodes, read before the add. Example: adding to a parent with path [0] and two children
        /// gives [0, 2]. These indexes stay valid only while nodes are appended and never removed
        /// or reordered.
        /// </summary>
        public override void AddNode(TreeNode ThisNode, TreeNode toThisNode)
        {
            tInfo parent = (tInfo)toThisNode.Tag;
            tInfo child = (tInfo)ThisNode.Tag;
            int[] temp = new int[parent.browsePath.Count];
            parent.browsePath.CopyTo(temp);
            child.browsePath = new List<int>((IEnumerable<int>)temp);
            child.browsePath.Add( toThisNode.Nodes.Count);

            toThisNode.Nodes.Add(ThisNode);
        }

        public override IServer InitializedServer
        {
            get { return (IServer)oSrv; }
        }
    }
}
