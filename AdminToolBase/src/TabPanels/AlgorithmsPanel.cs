/*
 * Loads a controller specification from the executable's folder into a checkable tree of PID
 * algorithms, shows a picture and a text summary for the selected node, and writes the chosen
 * algorithms back into a shared settings document. ReadFromSettings decodes the spec's base64
 * images into Images and RawImages, builds the tree through NodeAddRecurse, and re-checks
 * controllers that the settings' EncryptMe subtree marks with ShowOffline true. WriteToSettings
 * empties the Controllers and QuickListControllerNames elements, then ConstructQuickList (through
 * findChecked) gathers the displayed controllers and fills keepNode, which buildCheckedTree then
 * reads to copy the marked branches. Check changes cascade down and up the tree through
 * PIDTree_AfterCheck. Settings, myMFGInfo and SharedInfo must be assigned before ReadFromSettings
 * runs, and a change of license level or of online manufacturer codes reloads the tree.
 */
using System.Collections.Generic;
using System.IO;
using Telerik.WinControls.UI;
using System.Runtime.InteropServices;
using PdfSharp.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System;
using TunerCommBase;
using System.Drawing.Design;

namespace AdminToolBase.TabPanels
{
	public partial class AlgorithmsPanel : System.Windows.Forms.UserControl, IXML
	{
        #region WinAPI Calls

        //constants used by the function SetCheckBoxStatus (to set treeview node attributes)
        const int TVIF_STATE = 0x8;
        /// <summary>
        /// The state image index sits in bits 12 to 15 of a tree item's state; this mask picks out
        /// only those bits, so only the checkbox image is touched.
        /// </summary>
        const int TVIS_STATEIMAGEMASK = 0xF000;
        const int TV_FIRST = 0x1100;
        /// <summary>
        /// Evaluates to 0x113F; the message asks the tree control to apply the TVITEM fields named
        /// in its mask to one item.
        /// </summary>
        const int TVM_SETITEM = TV_FIRST + 63;

        /// <summary>
        /// Sequential layout mirrors the native tree item structure, so field order and types must
        /// stay as they are for SendMessage to read the right bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        private enum checktype : int
        {
            mfg = 0,
            forcedisabled = 1,
            noforce = 2,
        }

        /// <summary>
        /// separated winapi declaration to allow anydatatype for the lParam parameter
        /// </summary>
        /// <param name="hwnd">Handle of the control</param>
        /// <param name="wMsg">Message ID</param>
        /// <param name="wParam">Additional message-specific information</param>
        /// <param name="lParam">Additional message-specific information</param>
        /// <remarks></remarks>
        /// 
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        /// <summary>
        /// wrapper function to hide the native checkbox on a treeview node
        /// </summary>
        /// <param name="tvw">treeview containing node</param>
        /// <param name="node">node in question</param>
        /// <remarks></remarks>
        private void HideCheckBox(System.Windows.Forms.TreeView tvw, System.Windows.Forms.TreeNode node)
        {
            //populate the TVITEM
            TVITEM tvi = new TVITEM();
            //handle of node being acted upon
            tvi.hItem = node.Handle;
            //Type of message being sent (in this case, its alterting the state image mask)
            tvi.mask = TVIF_STATE;
            // Limiting the change to the state image bits leaves the item's selection, expansion
            // and other state bits as they were.
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            //image 0 is the "null" image, so the checkbox isn't drawn at all
            tvi.state = 0;
            //fire the API call
            SendMessage(tvw.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }
        #endregion
        /// <summary>
        /// The setter moves the TunerLevelChanged subscription from the old object to the new one;
        /// assigning null only unsubscribes and leaves the previous object in sInfo, so the getter
        /// still returns it.
        /// </summary>
        public GlobalInfo SharedInfo
        {
            get
            {
                return sInfo;
            }
            set
            {
                if (sInfo != null)
                    sInfo.TunerLevelChanged -= sInfo_TunerLevelChanged;
                if (value != null)
                {
                    sInfo = value;
                    sInfo.TunerLevelChanged += sInfo_TunerLevelChanged;
                }
            }
        }

        /// <summary>
        /// The reload matters because initialNodeChecker hides every checkbox unless the level is
        /// Plus. The warning label and the picture are both docked to fill GroupBox1, so exactly
        /// one of them is shown.
        /// </summary>
        private void sInfo_TunerLevelChanged(object sender, EventArgs e)
        {
            ReadFromSettings();
            if (SharedInfo.LicenseLevel == LicensingFunctions.TunerLevels.TUNER_PLUS)
            {
                lbl_PlusOnlyWarning.Visible = false;
                PictureBox1.Visible = true;
            }
            else
            {
                lbl_PlusOnlyWarning.Visible = true;
                PictureBox1.Visible = false;
            }
        }

		/// <summary>
		/// Shared settings document; it is written by WriteToSettings and read through encrypt by
		/// ReadFromSettings.
		/// </summary>
		private XmlDocument settings;
		/// <summary>
		/// First EncryptMe element of settings, or null if there is none; new Controllers or
		/// QuickListControllerNames elements are appended to it, and ReadFromSettings reads saved
		/// check states from it.
		/// </summary>
		private XmlNode encrypt;
		private GlobalInfo sInfo = null;

        /// <summary>
        /// Image id to decoded bitmap, used by PIDTree_AfterSelect for display.
        /// </summary>
        Dictionary<string, Bitmap> Images = new Dictionary<string, Bitmap>();
        /// <summary>
        /// Image id to the original base64 text, so ConstructQuickList can write image data into
        /// settings without re-encoding the bitmaps.
        /// </summary>
        Dictionary<string, string> RawImages = new Dictionary<string, string>();
		/// <summary>
		/// Per spec node flag set by findChecked: true for displayed controllers and their tree
		/// ancestors, which buildCheckedTree then copies.
		/// </summary>
		Dictionary<XmlNode, bool> keepNode = new Dictionary<XmlNode, bool>();
		MFGInfo mfg = null;
		/// <summary>
		/// The node whose check change is being cascaded; while it is non-null, AfterCheck events
		/// raised by the cascade itself are ignored.
		/// </summary>
		TreeNode user_node = null;
		/// <summary>
		/// Set only while a LightGray node's check is being reverted, so the revert's own
		/// AfterCheck event returns at once.
		/// </summary>
		bool escape = false;

		public AlgorithmsPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Assigning the document also caches its EncryptMe element; an out-of-range XmlNodeList
		/// index gives null, so a document without EncryptMe leaves encrypt null.
		/// </summary>
		public XmlDocument Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
				if (settings == null)
				{
					encrypt = null;
				}
				else
				{
					encrypt = settings.GetElementsByTagName("EncryptMe")[0];
				}
			}
		}

		/// <summary>
		/// Only one Controllers and one QuickListControllerNames element may exist anywhere in the
		/// document, otherwise it throws; a missing one is created under encrypt, which then must
		/// not be null.
		/// </summary>
		public void WriteToSettings()
		{
			XmlNodeList matches = settings.GetElementsByTagName("Controllers");
			XmlNodeList quicklist = settings.GetElementsByTagName("QuickListControllerNames");
			if (matches.Count > 1)
				throw (new Exception("Malformed Settings.xml"));
			
			XmlNode matchNode;
            if (matches.Count == 1)
                matchNode = matches[0];
            else
                matchNode = encrypt.AppendChild(settings.CreateNode(XmlNodeType.Element, "Controllers", ""));
			if (quicklist.Count > 1)
				throw (new Exception("Malformed Settings.xml"));
			
			XmlNode quicklistNode;
            if (quicklist.Count == 1)
                quicklistNode = quicklist[0];
            else
                quicklistNode = encrypt.AppendChild(settings.CreateNode(XmlNodeType.Element, "QuickListControllerNames", ""));

			// RemoveAll drops both children and attributes, so every save fully replaces both
			// elements with what the current tree shows.
			matchNode.RemoveAll();
			quicklistNode.RemoveAll();
            
			// ConstructQuickList must run before buildCheckedTree. Its findChecked call resets and
			// fills keepNode, and buildCheckedTree reads that to decide which branches to
			// write.
			XmlNode[] QuickController = ConstructQuickList();
			buildCheckedTree(PIDTree.Nodes, quicklistNode);

			XmlNode newnode;
			XmlAttribute newattr;
			// The clones still belong to the spec document and cannot be appended to settings
			// directly, so each is rebuilt as a new settings element carrying copies of its
			// attributes only; child nodes are not copied.
			foreach (XmlNode Controller in QuickController)
			{
                newnode = settings.CreateNode(XmlNodeType.Element, Controller.Name, "");
				foreach (XmlAttribute ot in Controller.Attributes)
				{
					newattr = settings.CreateAttribute(ot.Name);
					newattr.Value = ot.Value;
					newnode.Attributes.Append(newattr);
				}
				matchNode.AppendChild(newnode);
			}
		}
		/// <summary>
		/// Maps each time unit name to its length in seconds, e.g. TUNITS_HOURS to 3600 and
		/// TUNITS_MILLISECS to 0.001; the values are later written with ToString, which follows the
		/// current culture.
		/// </summary>
		private XmlNode[] ConstructQuickList()
		{
			Dictionary<string, double> unitconvert = new Dictionary<string, double>{ { "TUNITS_MILLISECS", 1.0 / 1000 }, { "TUNITS_SECONDS", 1.0 }, { "TUNITS_MINUTES", 60 }, { "TUNITS_HOURS", 60 * 60 } };
            List<XmlNode> CheckedItems = new List<XmlNode>();
            findChecked(PIDTree.Nodes, CheckedItems);

            // With nothing displayed, an empty array is returned and WriteToSettings appends no
            // controllers.
            if (CheckedItems.Count <= 0)
                return new XmlNode[0];

			List<string> PIDNames = new List<string>();
            Dictionary<string, int> PIDToCheckedItemsIndex = new Dictionary<string, int>();

            for (int it = 0; it < CheckedItems.Count; it++)
            {
                //build up the mapping of key to value
                PIDNames.Add(CheckedItems[it].Attributes["pidName"].Value);
                // Every displayed controller needs a pidName attribute, and Dictionary.Add throws
                // if two of them share the same pidName.
                PIDToCheckedItemsIndex.Add(PIDNames[it], it);
            }
            //sort the key list
            PIDNames.Sort();

			//fill in the output by using the sorted key list
            XmlNode[] quicklist = new XmlNode[CheckedItems.Count];
            // Example: CheckedItems pidNames "B","A" sort to "A","B"; the map gives A->1, B->0, so
            // quicklist[0] is a clone of CheckedItems[1].
            for (int it = 0; it < CheckedItems.Count; it++)
            {
                //find the value (XML node) for each index in the sorted key list
                quicklist[it] = (XmlNode)CheckedItems[PIDToCheckedItemsIndex[PIDNames[it]]].Clone();
                foreach (XmlNode attrib in quicklist[it].Attributes)
                {
                    switch (attrib.Name)
                    {
                        // These attributes hold an image id, which is replaced by that image's
                        // base64 text; an id with no matching Image element throws
                        // KeyNotFoundException.
                        case "KcPic":
                        case "TauIPic":
                        case "TauDPic":
                        case "alphaPic":
                            attrib.Value = RawImages[attrib.Value];
                            break;
                    }
                    // This test runs on every attribute, including those just replaced, so any
                    // value equal to a unit name is turned into seconds, e.g.
                    // TiUnits="TUNITS_MINUTES" becomes "60".
                    if (unitconvert.ContainsKey(attrib.Value))
                        attrib.Value = ((double)(unitconvert[attrib.Value])).ToString();
                }
            }
            return quicklist;
		}

        /// <summary>
        /// Mirrors the tree into the given settings element, descending only into nodes keepNode
        /// marks true; a Controller becomes a QuickListControllerName holding just its pidName,
        /// other nodes are copied with all attributes. Because findChecked also marks ancestors,
        /// the output holds exactly the branches that lead to displayed controllers.
        /// </summary>
        private void buildCheckedTree(TreeNodeCollection tParent, XmlNode TreeNode)
        {
            XmlNode itemInTreeNode, newNode;
            foreach (TreeNode item in tParent)
            {
                itemInTreeNode = ((XmlNode)(item.Tag));
                if (keepNode.ContainsKey(itemInTreeNode) && keepNode[itemInTreeNode])
                {
                    if (itemInTreeNode.Name == "Controller")
                    {
                        newNode = settings.CreateNode(XmlNodeType.Element, "QuickListControllerName", "");
                        newNode.Attributes.Append(settings.CreateAttribute("pidName"));
                        newNode.Attributes["pidName"].Value = itemInTreeNode.Attributes["pidName"].Value;
                    }
                    else
                    {
                        newNode = settings.CreateNode(XmlNodeType.Element, itemInTreeNode.Name, "");
                        foreach (XmlAttribute attrib in itemInTreeNode.Attributes)
                        {
                            newNode.Attributes.Append(settings.CreateAttribute(attrib.Name));
                            newNode.Attributes[attrib.Name].Value = itemInTreeNode.Attributes[attrib.Name].Value;
                        }
                    }
                    TreeNode.AppendChild(newNode);
                    buildCheckedTree(item.Nodes, newNode);
                }
            }
        }

		//this function is called with a the leafs of a given branch of the tree lying on the strings from PIDTree node to vendors
		private void findChecked(TreeNodeCollection tParent, List<XmlNode> CheckedItems)
		{
			// Visits the tree in pre-order and first resets each node's keepNode flag, so a
			// parent's reset happens before its children can mark it true again. A Controller
			// counts as online (isClass3) when the online codes include "mfgAny" or its
			// CompanyLogo, which then must exist; shouldDisplay already includes isClass3, so the
			// test below passes exactly when shouldDisplay is true. The ShowOffline and
			// OnlineAllowed attributes are written onto the spec node itself, e.g. a checked
			// controller that is not online gets ShowOffline="True", OnlineAllowed="False", while
			// an unchecked one that is not online gets neither attribute written and is not
			// collected.
			XmlNode itemInTreeNode;
            bool isClass3;
            bool shouldDisplay; //(isClass3 Or item.Checked)
            XmlNode ancestor;
			foreach (TreeNode item in tParent)
			{
                itemInTreeNode = ((XmlNode)(item.Tag));
                if (!keepNode.ContainsKey(itemInTreeNode))
                    keepNode.Add(itemInTreeNode, false);
                else
                    keepNode[itemInTreeNode] = false;

				if (itemInTreeNode.Name == "Controller")
				{
                    isClass3 = myMFGInfo.OnlineMFGCodes.Contains("mfgAny") || myMFGInfo.OnlineMFGCodes.Contains(itemInTreeNode.Attributes["CompanyLogo"].Value);
                    shouldDisplay = (item.Checked || isClass3);
                    if ((isClass3 || shouldDisplay))
                    {//isClass3OnlineOnly is a class3 PID that is always online

                        //which bits does this control care about?
                        //sets whole bit-mask... don't necessarily want it to, maybe it should
                        if (itemInTreeNode.Attributes["ShowOffline"] == null)
                            itemInTreeNode.Attributes.Append(itemInTreeNode.OwnerDocument.CreateAttribute("ShowOffline"));
                        itemInTreeNode.Attributes["ShowOffline"].Value = shouldDisplay.ToString();
                        if (itemInTreeNode.Attributes["OnlineAllowed"] == null)
                            itemInTreeNode.Attributes.Append(itemInTreeNode.OwnerDocument.CreateAttribute("OnlineAllowed"));
                        itemInTreeNode.Attributes["OnlineAllowed"].Value = isClass3.ToString();
						if (shouldDisplay)
						{
                            keepNode[itemInTreeNode] = true;
                            // The upward walk stops at the first XML ancestor not seen as a tree
                            // node, such as the spec's Controllers element, which has no tree
                            // node.
                            ancestor = itemInTreeNode.ParentNode;
                            while (ancestor != null && keepNode.ContainsKey(ancestor))
                            {
                                keepNode[ancestor] = true;
                                ancestor = ancestor.ParentNode;
                            }
						}
                        CheckedItems.Add(itemInTreeNode);
					}
				}
				// Recursion covers the children of every node, Controllers included.
				findChecked(item.Nodes, CheckedItems);
			}
		}
		/// <summary>
		/// Moves the OnlineMFGCodesChanged subscription to the new object; unlike SharedInfo, a
		/// null value is stored.
		/// </summary>
		public MFGInfo myMFGInfo
		{
			get
			{
				return mfg;
			}
			set
			{
				if (mfg != null)
					mfg.OnlineMFGCodesChanged -= mfg_OnlineMFGCodesChanged;
                mfg = value;
				if (mfg != null)
					mfg.OnlineMFGCodesChanged += mfg_OnlineMFGCodesChanged;
			}
		}

		/// <summary>
		/// Online codes decide which checkboxes are hidden and which controllers count as online,
		/// so the tree is rebuilt.
		/// </summary>
		private void mfg_OnlineMFGCodesChanged(object sender, EventArgs e)
		{
			ReadFromSettings();
		}

		//fills the treeview with items from the xml
		public void ReadFromSettings()
		{
			XmlDocument SpecificationFile = new XmlDocument();
			// A null resolver keeps the parser from fetching any external DTD or entity the file
			// refers to.
			SpecificationFile.XmlResolver = null;
		    Images.Clear();
		    RawImages.Clear();
		    string[] source = new string[] {
				Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
				"Acme Instruments",
				myMFGInfo.ProductStorageLocation,
				"ctrlSpec.xml"
			};
		    // The specification is read from the folder of the running executable; if it is absent
		    // the method throws without touching the tree.
		    string filename = Application.StartupPath + "\\ctrlSpec.xml";

			if (File.Exists(filename))
			{
				SpecificationFile.Load(filename);
				XmlNodeList matches = SpecificationFile.GetElementsByTagName("Image");
                foreach (XmlNode item in matches)
                {
                    // Create Bitmap object from byte array
                    byte[] img = Convert.FromBase64String(item.InnerText);
                    Bitmap btm = (Bitmap)System.Drawing.Image.FromStream(new System.IO.MemoryStream(img));
                    // Every pixel matching the top-left corner's colour becomes transparent.
                    btm.MakeTransparent(btm.GetPixel(0, 0));
                    // Dictionary.Add throws if two Image elements share an id.
                    Images.Add(item.Attributes["id"].Value, btm);
					RawImages.Add(item.Attributes["id"].Value, item.InnerText);
				}
				PIDTree.Nodes.Clear();
                PIDTree.CheckBoxes = true;
                // The spec must contain a Controllers element; its children become the root nodes.
                NodeAddRecurse(SpecificationFile.GetElementsByTagName("Controllers")[0], PIDTree.Nodes);
				// With no sorter set, siblings are sorted by their text at every level.
				PIDTree.Sort();
                PIDTree.CollapseAll();
                // Setting SelectedNode raises AfterSelect, so the picture and label show the first
                // root at once; an empty tree makes this index throw.
                PIDTree.SelectedNode = PIDTree.Nodes[0];

                XmlDocument qlIndividual = new XmlDocument();
                qlIndividual.XmlResolver = null;
                // Parsing a copy of the EncryptMe subtree confines the Controller search to that
                // subtree.
                qlIndividual.LoadXml(encrypt.OuterXml);
                XmlNodeList controllerMatches = qlIndividual.GetElementsByTagName("Controller");
                List<string> selectedItems = new List<string>();
                foreach (XmlNode item in controllerMatches)
                {
                    // Entries missing either attribute are skipped; bool.Parse accepts "True" or
                    // "False" in any case, as findChecked writes them, and throws on anything
                    // else.
                    if (item.Attributes["pidName"] != null && 
                        item.Attributes["ShowOffline"] != null && 
                        (bool.Parse(item.Attributes["ShowOffline"].Value)))
                        selectedItems.Add(item.Attributes["pidName"].Value);
                }
                // Each node checked here raises AfterCheck, which also checks its descendants and
                // ancestors.
                if (selectedItems != null)
                    initialNodeChecker(PIDTree.Nodes, selectedItems.ToArray());
			}
			else
				throw new Exception(filename + " not found");
		}

		private void initialNodeChecker(TreeNodeCollection tParent, string[] selectedList)
		{
			// Needs sInfo set. Below Plus level it hides every checkbox at every depth and checks
			// nothing. At Plus level it hides the checkbox of any node whose CompanyLogo is
			// online, and checks a Controller only when it is not online and its pidName is in
			// selectedList; children of Controller nodes are not visited in this mode.
			XmlNode item;
            bool isClass3;
            bool shouldChecked;
            string comparableValue;
            bool checkerValue;
            int isSelectedIterator;
			foreach (TreeNode journey in tParent)
			{
				item = ((XmlNode)(journey.Tag));

                if (sInfo.LicenseLevel != LicensingFunctions.TunerLevels.TUNER_PLUS)
                {
                    HideCheckBox(PIDTree, journey);
                    initialNodeChecker(journey.Nodes, selectedList);
                    continue;
                }

                // Only nodes carrying a CompanyLogo can count as online.
                isClass3 = false;
                if (item.Attributes["CompanyLogo"] != null)
				{
                    isClass3 = myMFGInfo.OnlineMFGCodes.Contains("mfgAny") || 
                                myMFGInfo.OnlineMFGCodes.Contains(item.Attributes["CompanyLogo"].Value);
                    if (isClass3)
					{
                        //hide checkbox for Class3 PIDs
                        HideCheckBox(PIDTree, journey);
					}
				}
				
				if (item.Name == "Controller")
				{
                    comparableValue = item.Attributes["pidName"].Value;
					checkerValue = false;
					//check all these ones, we don't want to change the other Controllers
                    //or remove Class3 PIDs (never in QuickList)
                    if (!isClass3)
                    {
                        // Linear search that stops at the first matching pidName.
                        for (isSelectedIterator = 0; 
                             isSelectedIterator < selectedList.Length &&
                             !checkerValue; 
                             isSelectedIterator++)
                        {
                            if (comparableValue == selectedList[isSelectedIterator])
                            {
                                checkerValue = true;
                                break;
                            }
                        }
                    }
                    if (checkerValue)
                    {
                        journey.Checked = true;
                    }
				}
                else // This is a node, recurse
				{
					initialNodeChecker(journey.Nodes, selectedList);
				}
			}
		}

		private void NodeAddRecurse(XmlNode xParent, TreeNodeCollection tParent)
		{
			// Adds one tree node per XML child in document order; siblings are reordered later by
			// PIDTree.Sort.
			TreeNode newNode;
			//recursively add children to selected nodes
			foreach (XmlNode child in xParent.ChildNodes)
			{
				// Every child of the spec's Controllers element must be an element with a NodeName
				// attribute, or this throws. The spec node kept in Tag is the key used in
				// keepNode.
				newNode = tParent.Add(child.Attributes["NodeName"].Value);
				// Expands parents while nodes are added; ReadFromSettings collapses the whole tree
				// afterwards.
				newNode.EnsureVisible();
				newNode.Tag = child;
				NodeAddRecurse(child, newNode.Nodes);
			}
		}

        private void PIDTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            int i;
            XmlNode x;
            byte[] PictureBlob;
            byte[] decompLogo;
            Bitmap Logo, Decomp;
            if (e.Node.Tag != null)
            {
                i = 0;
                x = ((XmlNode)(e.Node.Tag));
                PictureBlob = null;
                decompLogo = null;
                Logo = null;
                Decomp = null;

                if (x.Attributes.GetNamedItem("CompanyLogo") != null)
                {
                    if (Images.ContainsKey(x.Attributes.GetNamedItem("CompanyLogo").Value) == true)
                    {
                        Logo = Images[x.Attributes.GetNamedItem("CompanyLogo").Value];
                    }
                }

                // A PIDpic id with no matching Image throws KeyNotFoundException; with no PIDpic
                // attribute Decomp stays null and the picture is cleared.
                if (x.Attributes.GetNamedItem("PIDpic") != null)
                {
                    Decomp = Images[x.Attributes.GetNamedItem("PIDpic").InnerText];
                }

                PictureBox1.BackgroundImage = Decomp;
                PictureBox1.Refresh();
                string info = "";
                // Non-Controller nodes leave info empty, clearing the label.
                if (x.Name == "Controller")
                {
                    bool showPidInfo = true;
                    try
                    {
                        // A missing or non-numeric showPIDInfo falls into the empty catch and
                        // keeps the default of showing the details; any other number hides them.
                        showPidInfo = int.Parse(x.Attributes["showPIDInfo"].Value) == 1;
                    }
                    catch
                    {
                    }
                    if (!showPidInfo)
                        info = "";
                    else
                    {
                        // Each attribute below is parsed inside its own try, so a missing or
                        // non-numeric value yields the default wording. Example: filterForm="1",
                        // pidForm="2" gives "General PID form = Parallel Independent".
                        info = "\nGeneral PID form = ";
                        try
                        {
                            i = int.Parse(x.Attributes["filterForm"].Value);
                            if (i == 1)
                                info += "Parallel ";
                            else
                                info += "Standard ";
                        }
                        catch
                        {
                            info += "Standard ";
                        }

                        try
                        {
                            i = int.Parse(x.Attributes["pidForm"].Value);
                            if (i == 1)
                                info += "Interacting";
                            else if (i == 2)
                                info += "Independent";
                            else
                                info += "Ideal";
                        }
                        catch
                        {
                            info += "Ideal";
                        }

                        info += "\n\nProportional Term = ";
                        try
                        {
                            i = int.Parse(x.Attributes["GainOrPBand"].Value);
                            if (i == 1)
                                info += "Proportional Band";
                            else
                                info += "Gain";
                        }
                        catch
                        {
                            info += "Gain";
                        }
                        info += "\nProportional On: ";
                        try
                        {
                            i = int.Parse(x.Attributes["propOn"].Value);
                            if (i == 1)
                                info += "Measurement";
                            else
                                info += "Error";
                        }
                        catch
                        {
                            info += "Error";
                        }

                        info += "\n\nIntegral Term = ";
                        try
                        {
                            i = int.Parse(x.Attributes["resetForm"].Value);
                            if (i == 1)
                                info += "Reset Rate";
                            else
                                info += "Reset Time";
                        }
                        catch
                        {
                            info += "Reset Time";
                        }

                        info += "\nIntegral Units = ";
                        string op;
                        try
                        {
                            op = x.Attributes["TiUnits"].Value;
                            if (op == "TUNITS_MILLISECS")
                                info += "Milliseconds";
                            else if (op == "TUNITS_MINUTES")
                                info += "Minutes";
                            else if (op == "TUNITS_HOURS")
                                info += "Hours";
                            else
                                info += "Seconds";
                        }
                        catch
                        {
                            info += "Seconds";
                        }


                        info += "\n\nDerivative On: ";
                        try
                        {
                            i = int.Parse(x.Attributes["derivOn"].Value);
                            if (i == 1)
                                info += "Measurement";
                            else
                                info += "Error";
                        }
                        catch
                        {
                            info += "Error";
                        }

                        info += "\nDerivative Units = ";
                        try
                        {
                            op = x.Attributes["TdUnits"].Value;
                            if (op == "TUNITS_MILLISECS")
                                info += "Milliseconds";
                            else if (op == "TUNITS_MINUTES")
                                info += "Minutes";
                            else if (op == "TUNITS_HOURS")
                                info += "Hours";
                            else
                                info += "Seconds";
                        }
                        catch
                        {
                            info += "Seconds";
                        }
                        info += "\n\n";
                        try
                        {
                            int KcMult = int.Parse(x.Attributes["KcIBlockMultiplier"].Value);
                            int TiMult = int.Parse(x.Attributes["TiIBlockMultiplier"].Value);
                            int TdMult = int.Parse(x.Attributes["TdIBlockMultiplier"].Value);
                            // The line is added only when all three multipliers parse and their
                            // product is not 1, e.g. P=10, I=1, D=1 gives "Block Multipliers: P=
                            // 10,  I= 1,  D= 1"; if any is missing the line is left out.
                            if ((KcMult * TiMult * TdMult) != 1)
                                info += "Block Multipliers: P= " + KcMult.ToString() + ",  I= " + TiMult.ToString() + ",  D= " + TdMult.ToString() + "\n\n";
                        }
                        catch
                        {
                        }

                        try
                        {
                            // Compared case-insensitively, so "true" and "True" both add the note.
                            if (x.Attributes["pidOnly"].Value.ToUpper() == "TRUE")
                                info += "Derivative Filter not Supported";
                        }
                        catch
                        {
                        }
                    }
                }
                Label2.Text = info;
            }
        }

        private void PIDTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Set while a greyed node's check is reverted, so the revert's own event stops here.
            if (escape)
                return;
            if (user_node == null)
            {
                TreeNode item = e.Node;

                // A node drawn in LightGray cannot be toggled while the panel is visible; its
                // Checked value is flipped straight back.
                if (item.ForeColor == Color.LightGray && this.Visible)
                {
                    escape = true;
                    item.Checked = !item.Checked;
                    escape = false;
                    return;
                }

                // Holding user_node non-null makes the AfterCheck events raised by the cascade
                // below skip the whole block.
                user_node = item;
                //reset all the children's states recursively
                cleanTreeDown(item.Nodes);
                //update the interior nodes' check states to reflect the "superposition" state of their children
                cleanTreeUp(item);
                user_node = null;
            }
        }

        /// <summary>
        /// Gives every descendant the clicked node's check state.
        /// </summary>
        private void cleanTreeDown(TreeNodeCollection n)
        {
            foreach (TreeNode item in n)
            {
                item.Checked = user_node.Checked;
                cleanTreeDown(item.Nodes);
            }
        }

        /// <summary>
        /// Checking marks every ancestor up to the root. Unchecking clears a parent only when none
        /// of its children remains checked, then repeats one level up; e.g. with siblings A checked
        /// and B, unchecking B leaves the parent checked.
        /// </summary>
        private void cleanTreeUp(TreeNode n)
        {
            if (n.Parent != null)
            {
                if (user_node.Checked)
                {//so if any of your kids are checked, check yourself, repeat
                    n.Parent.Checked = true;
                    cleanTreeUp(n.Parent);
                }
                else
                {//if none of your kids are checked, uncheck yourself, repeat
                    // True here means no child of the parent is checked.
                    bool sibling_net_checked = true;
                    foreach (TreeNode parent_item in n.Parent.Nodes)
                    {
                        if (parent_item.Checked)
                            sibling_net_checked = false;
                    }
                    if (sibling_net_checked)
                    {
                        n.Parent.Checked = false;
                        cleanTreeUp(n.Parent);
                    }
                }
            }
        }

        /// <summary>
        /// Same label and picture toggle as the level-change handler but without a reload; nothing
        /// changes until SharedInfo is set.
        /// </summary>
        private void AlgorithmsPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (SharedInfo != null)
            {
                if (SharedInfo.LicenseLevel == LicensingFunctions.TunerLevels.TUNER_PLUS)
                {
                    lbl_PlusOnlyWarning.Visible = false;
                    PictureBox1.Visible = true;
                }
                else
                {
                    lbl_PlusOnlyWarning.Visible = true;
                    PictureBox1.Visible = false;
                }
            }
        }
    }
}
