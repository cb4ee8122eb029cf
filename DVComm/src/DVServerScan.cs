/*
 * Walks an OPC DA server's browse tree for a TreeView and asks signature workers whether a browsed
 * node is a control loop. Initialize must run first with a DVServerInfo, and then Connect opens
 * the server through the factory. For each node, NavigateToNode moves the server's browse position
 * to it, and GetBranchesAndLeaves lists the children at that position and tries to match a loop.
 * AddNode stores in each child's tInfo the index path from the root, which NavigateToNode replays.
 * Reset and Disconnect release the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OPCDA.NET;
using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Signature;
using TunerCommBase.TestingHelpers;
using CalroDor_Logging;

namespace DVComm
{
	public class DVServerScan : ServerScanBase
	{
		private TunerCommBase.Signature.SignatureWorkerBase[] sigMatchers;
		private string ServerName = "";
		OPC.Common.Host OPCHostInfo = null;
		private bool initialized = false;
		private static readonly Logger log = new Logger(typeof(DVServerScan));
		private DVServerInfo info;
        /// <summary>
        /// Supplies the server object on connect and on reconnect; it can be replaced through the
        /// second Initialize overload.
        /// </summary>
        private IOpcServerFactory OpcServerFactory;

		/// <summary>
		/// Holds the live connection; it is null before Connect and after Reset or Disconnect.
		/// </summary>
		private IOpcServer oSrv;

		public DVServerScan(): base()
		{
		}

		public override ServerInfoBase ServerInfo
		{
			get
			{
				return info;
			}
		}



		public override void Initialize(ServerInfoBase Info)
		{
            Initialize(Info, new OpcServerWrapperFactory());
		}

        /// <summary>
        /// The info must be exactly a DVServerInfo, not a subclass, and must carry at least one
        /// signature worker. Calling this again after a successful call throws.
        /// </summary>
        public void Initialize(ServerInfoBase Info, IOpcServerFactory OpcServerFactory)
        {
            this.OpcServerFactory = OpcServerFactory;
            log.LogDebugMessage("Initialize Start");
			if (Info.GetType() != typeof(DVServerInfo)) throw new Exception("Server Info of wrong type");
			info = (DVServerInfo)Info;

			if (initialized) throw new Exception("Scan has already been initialized");
			if ( (Info.SigWorkers == null) || (Info.SigWorkers.Length == 0) ) throw new Exception("Must have at least one Signature Matcher");
			sigMatchers = Info.SigWorkers;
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

		/// <summary>Call Disconnect when done</summary>
		public override bool Connect()
		{
			// Without host info the server is connected by name alone. The method returns false on
			// a failing HRESULT and on any exception; oSrv stays assigned in both cases.
			if (!initialized) throw new Exception("Scan has not been initialized");
			bool failed = false;

			oSrv = OpcServerFactory.GetIOpcServer();
			try
			{
				if (OPCHostInfo == null)
				{
					failed = OPC.HRESULTS.Failed(oSrv.Connect(ServerName));
				}
				else
				{
					failed = OPC.HRESULTS.Failed(oSrv.Connect(OPCHostInfo, ServerName));
				}
			}
			catch
			{
				failed = true;
			}
			return !failed;
		}

        public override void NavigateToNode(TreeNode RootNode, TreeNode thisNode)
		{
            // Jumps to the root of the address space first. Each InvalidCastException from that
            // call rebuilds the connection and retries, and the third one throws.
            int attempts = 0;
			List<int> Path = ((tInfo)thisNode.Tag).browsePath;
            while (true)
            {
                try
                {
                    oSrv.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_TO, @"");
                }
                catch(InvalidCastException e)
                {
                    log.LogException(e);
                    oSrv.Disconnect();
                    oSrv = null;
                    oSrv = OpcServerFactory.GetIOpcServer();
                    bool failed;
                    if (OPCHostInfo == null)
                    {
                        failed = OPC.HRESULTS.Failed(oSrv.Connect(ServerName));
                    }
                    else
                    {
                        failed = OPC.HRESULTS.Failed(oSrv.Connect(OPCHostInfo, ServerName));
                    }
                    if (failed) throw new Exception("Could not reconnect on browse error");
                    OPCDA.SERVERSTATUS status = default(OPCDA.SERVERSTATUS);
                    oSrv.GetStatus(ref status);
                    oSrv.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_TO, @"");
                    attempts++;
                    if (attempts < 3)
                    {
                        continue;
                    }
                    throw new Exception();
                }
                break;
            }
            TreeNode activeNode = RootNode;
            // Element 0 of the path stands for RootNode itself, so the descent starts at index 1.
            // For example, the path [0,2,1] browses down to RootNode.Nodes[2] and then to that
            // node's Nodes[1], using each node's text.
            foreach (int n in Path.GetRange(1, Path.Count - 1))
			{
				activeNode = activeNode.Nodes[n];
				oSrv.ChangeBrowsePosition(OPCDA.OPCBROWSEDIRECTION.OPC_BROWSE_DOWN, activeNode.Text);
			}
		}

		/// <summary>
		/// Lists branches and then leaves at the server's current browse position, so
		/// NavigateToNode must be called for the same node first. Children already under toThisNode
		/// with the same name are counted in childBranches or childLeaves but are not returned
		/// again. The full item IDs of new children are collected for the signature match.
		/// </summary>
		public override List<TreeNode> GetBranchesAndLeaves(TreeNode toThisNode, out LoopIdentificationBase MatchedLoop)
		{
			List<TreeNode> ChildNodes = new List<TreeNode>();
			MatchedLoop = null;

			tInfo scanToThisNode = (tInfo)toThisNode.Tag;

			List<string> OtherTags = new List<string>();
			
			System.Runtime.InteropServices.ComTypes.IEnumString myIEnumString0;

			int HRESULT = oSrv.BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE.OPC_BRANCH, "", null, OPCDA.OPCACCESSRIGHTS.OPC_READABLE, out myIEnumString0);
			tInfo scanThisNode = (tInfo)toThisNode.Tag;
			scanThisNode.childLeaves = 0;
			scanThisNode.childBranches = 0;
			int alreadyAdded = 0;
			int Failed = 0;
            string[] BranchBuffer = new string[1];
            nint Ptr = new nint();
            if (OPC.HRESULTS.Succeeded(HRESULT))
			{
				while (myIEnumString0.Next(1, BranchBuffer, Ptr) == 0)
				{
					string Tag = BranchBuffer[0];
					if (!toThisNode.Nodes.ContainsKey(Tag))
					{
						try
						{
							TreeNode newNode0 = new TreeNode(Tag) { Name = Tag };
							string FullID = oSrv.GetItemID(Tag);
							if (!OtherTags.Contains(FullID)) OtherTags.Add(FullID.ToUpper());
							// Branch children get 0.0f as the second tInfo argument; leaf children
							// get 1.0f.
							newNode0.Tag = new tInfo(FullID, 0.0f, (scanToThisNode).scanner);
							ChildNodes.Add(newNode0);
							scanThisNode.childBranches++;
						}
						catch (Exception e)
						{
							log.LogException(e);
							Failed++;
						}
					}
					else scanThisNode.childBranches++;
				}
			}

			System.Runtime.InteropServices.ComTypes.IEnumString myIEnumString1;

			HRESULT = oSrv.BrowseOPCItemIDs(OPCDA.OPCBROWSETYPE.OPC_LEAF, "", typeof(void), 0, out myIEnumString1);
			if (OPC.HRESULTS.Succeeded(HRESULT))
			{
				while (myIEnumString1.Next(1, BranchBuffer, Ptr) == 0)
				{
					string Tag = BranchBuffer[0];
					if (!toThisNode.Nodes.ContainsKey(Tag))
					{
						try
						{
							TreeNode newNode0 = new TreeNode(Tag) { Name = Tag };
							string FullID = oSrv.GetItemID(Tag);
						if (!OtherTags.Contains(FullID)) OtherTags.Add(FullID.ToUpper());
							newNode0.Tag = new tInfo(FullID, 1.0f, (scanToThisNode).scanner) { childBranches = 0, childLeaves = 0 };
							ChildNodes.Add(newNode0);
							scanThisNode.childLeaves++;
						}
						catch (Exception e)
						{
							log.LogException(e);
							Failed++;
						}
					}
					else scanThisNode.childLeaves++;
				}
			}


				string fullid = ((tInfo)toThisNode.Tag).fullID.ToUpper();

				string[] tmp = fullid.Split('/');
				// The candidate loop name is the last two slash-separated parts of the upper-cased
				// full ID; for example, "AREA/MOD/PID1" gives "MOD/PID1". An ID without a slash is
				// used unchanged, in its original case.
				string possibleLoopName = (tmp.Length > 1) ? tmp[tmp.Length - 2] + '/' + tmp[tmp.Length - 1] : ((tInfo)toThisNode.Tag).fullID;

			bool Matched = false;

				// Workers are tried in order and the first match ends the loop; MatchedLoop holds
				// what the last worker tried returned.
				for (int i = 0; (i < sigMatchers.Length) && !Matched; i++)
				{
					Matched = sigMatchers[i].MatchSignature(oSrv, possibleLoopName, OtherTags, out MatchedLoop);
				}

			return ChildNodes;
		}

		public override bool Initialized
		{
			// Reports whether a connection is held, not whether Initialize has run.
			get { return oSrv != null; }
		}

		public override void Disconnect()
		{
			if (oSrv != null) oSrv.Disconnect();
			oSrv = null;
		}

        /// <summary>
        /// Copies the parent's path and appends the index the child will occupy, so the path
        /// mirrors the Nodes indices. For example, a parent with path [0,2] and three children
        /// gives the new child the path [0,2,3].
        /// </summary>
        public override void AddNode(TreeNode ThisNode, TreeNode toThisNode)
        {
            tInfo toThisTinfo = (tInfo)toThisNode.Tag;
            tInfo ThisTinfo = (tInfo)ThisNode.Tag;
            // Copying keeps the parent and the child from sharing one list.
            int[] tmp = new int[toThisTinfo.browsePath.Count];
            toThisTinfo.browsePath.CopyTo(tmp);
            ThisTinfo.browsePath = new List<int>(tmp);
            ThisTinfo.browsePath.Add(toThisNode.Nodes.Count);
            toThisNode.Nodes.Add(ThisNode);
        }

	    public override IServer InitializedServer => oSrv;
	}
}
