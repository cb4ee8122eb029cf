/*
 * A dialog loads a controller specification from ctrlSpec.xml in the application folder, shows its
 * hierarchy as a checkable tree and saves the checked Controller entries to quickList.xml. Launch
 * builds an image table from the Image elements, fills the tree with each TreeNode's Tag holding
 * its source XmlNode, pre-checks nodes named in the caller's list and then shows the form modally.
 * Selecting a node decodes its logo and picture through the image table. Checking a node spreads
 * the state down to its children and up to its parents, and Done writes the checked controllers
 * with their images and time units resolved.
 */
namespace JalsaLia.ControllerSpecification {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;

	public class BuildQuickList : System.Windows.Forms.Form {
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnDone;
		internal System.Windows.Forms.GroupBox GroupBox3;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TreeView PIDTree;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.PictureBox pbLogo;
		internal System.Windows.Forms.PictureBox PictureBox1;

		/// <summary>
		/// Maps each Image element's id attribute to its base64 text; Hashtable.Add throws if two
		/// Image elements share an id.
		/// </summary>
		private Hashtable Images = new Hashtable();
		/// <summary>
		/// Non-null only while a user check is being propagated, so the AfterCheck events raised by
		/// cleanTreeDown and cleanTreeUp are ignored rather than recursing.
		/// </summary>
		private TreeNode user_node = null;

		public BuildQuickList() {
			InitializeComponent();
		}

		public void Launch(string[] SelectedList) {
			// Get the master list
			XmlDocument X = new XmlDocument();
			X.XmlResolver = null;
			Images.Clear();
			X.Load(Application.StartupPath + @"\" + "ctrlSpec.xml");
			XmlNodeList ImageNodes = X.GetElementsByTagName("Image");
			foreach (XmlNode ImageNode in ImageNodes)
				Images.Add(ImageNode.Attributes["id"].Value, ImageNode.InnerText);

			// Make the tree
			PIDTree.CheckBoxes = true;
			// The manu controller node holder
			this.NodeAddRecurse(X.GetElementsByTagName("Controllers")[0], PIDTree.Nodes);

			// Sort-collapse-and-select-root-node
			PIDTree.Sort();
			PIDTree.CollapseAll();
			// Requires the Controllers element to have at least one child, otherwise Nodes[0]
			// throws.
			PIDTree.SelectedNode = PIDTree.Nodes[0];

			// Based on the incoming list, check some of these bad boys!
			if (SelectedList != null)
				this.initialNodeChecker(PIDTree.Nodes, SelectedList);
			// Display the tree
			this.ShowDialog();
		}

		/// <summary>
		/// Does not descend below a Controller node; setting Checked here raises AfterCheck, which
		/// also checks the controller's ancestors.
		/// </summary>
		private void initialNodeChecker(TreeNodeCollection tParent, string[] selectedList) {
			foreach (TreeNode tpn in tParent) {
				// Determine if this node is checked! Only check valid nodes!
				XmlNode nd = (XmlNode)tpn.Tag;
				if (nd.Name == "Controller") {
					string curStr = nd.Attributes["pidName"].Value;
					for (int i = 0; i < selectedList.Length; i++) {
						if (curStr == selectedList[i])
							tpn.Checked = true;
					}
				} else {
					this.initialNodeChecker(tpn.Nodes, selectedList);
				}
			}
		}

		private void NodeAddRecurse(XmlNode xParent, TreeNodeCollection tParent) {
			foreach (XmlNode n in xParent.ChildNodes) {
				// Every node under Controllers must carry a NodeName attribute, or this line
				// throws.
				TreeNode t = tParent.Add(n.Attributes["NodeName"].Value);
				t.EnsureVisible();
				t.Tag = n;
				NodeAddRecurse(n, t.Nodes);
			}
			return;
		}

		private void ConstructQuickList() {
			Hashtable TimeHash = new Hashtable();
			// Multipliers in seconds, so an attribute value of TUNITS_MINUTES is written out as 60
			// and TUNITS_MILLISECS as 0.001.
			TimeHash.Add("TUNITS_MILLISECS", .001);
			TimeHash.Add("TUNITS_SECONDS", 1.0);
			TimeHash.Add("TUNITS_MINUTES", 60.0);
			TimeHash.Add("TUNITS_HOURS", 60.0 * 60.0);

			ArrayList checkedItems = new ArrayList();
			findChecked(PIDTree.Nodes, checkedItems);
			if (checkedItems.Count > 0) {
				XmlNode[] NewArray = new XmlNode[checkedItems.Count];
				for (int i = 0; i < checkedItems.Count; i++) {
					// Works on a clone so the loaded document keeps its image ids, and a second
					// Done click starts again from the ids.
					NewArray[i] = ((XmlNode)checkedItems[i]).Clone();
					// Now, I want to fix the picture node (it's an ID that points to the base-64 bitmap)
					foreach (XmlNode sNode in NewArray[i].Attributes) {
						switch (sNode.Name) {
							case "KcPic":
							case "TauIPic":
							case "TauDPic":
							case "alphaPic":
								// An id missing from Images yields null here.
								sNode.Value = (String)Images[sNode.Value];
								break;
						}
						// Any attribute whose value equals a unit name is replaced, whatever the
						// attribute is called.
						if (TimeHash.ContainsKey(sNode.Value))
							sNode.Value = ((double)TimeHash[sNode.Value]).ToString();
					}
				}

				// Good, now write this serviceable thing.
				XmlTextWriter OutXMldocument = new XmlTextWriter(Application.StartupPath + @"\quickList.xml", System.Text.Encoding.ASCII);
				try {
					OutXMldocument.WriteStartDocument();
					OutXMldocument.WriteStartElement("Controllers");
						for (int i = 0; i < NewArray.Length; i++) {
						// The clone's markup is inserted as is, inside a single Controllers root.
						OutXMldocument.WriteRaw(NewArray[i].OuterXml);
					}
					OutXMldocument.WriteEndElement();
					OutXMldocument.WriteEndDocument();
				} finally {
					if (OutXMldocument != null) ((IDisposable)OutXMldocument).Dispose();
				}
			}
		}

		private void findChecked(TreeNodeCollection tParent, ArrayList CheckedItems) {
			foreach (TreeNode t in tParent) {
				// The search keeps descending below Controller nodes, so nested controllers are
				// collected too.
				if (t.Checked == true && ((XmlNode)t.Tag).Name == "Controller") {
					CheckedItems.Add(t.Tag);
				}
				this.findChecked(t.Nodes, CheckedItems);
			}
			return;
		}

		private void PIDTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			// Render the chosen node
			if (e.Node.Tag != null) {
				XmlNode x = (XmlNode)e.Node.Tag;
				byte[] b = null;
				byte[] b2 = null;
				Bitmap theImage = null;
				Bitmap theImage2 = null;

				XmlNode cl = x.Attributes.GetNamedItem("CompanyLogo");
				if (cl != null) {
					b = Convert.FromBase64String((String)Images[cl.Value]);
					if (b != null && b.Length != 0) {
						Bitmap tmpBm = (Bitmap)Bitmap.FromStream(new System.IO.MemoryStream(b));
						// The colour of the top-left pixel becomes transparent.
						tmpBm.MakeTransparent(tmpBm.GetPixel(0, 0));
						theImage = tmpBm;
					}
				}

				XmlNode pp = x.Attributes.GetNamedItem("PIDpic");
				if (pp != null) {
					b2 = Convert.FromBase64String((String)Images[pp.InnerText]);
					if (b2 != null && b2.Length != 0) {
						Bitmap tmpBm = (Bitmap)Bitmap.FromStream(new System.IO.MemoryStream(b2));
						tmpBm.MakeTransparent(tmpBm.GetPixel(0, 0));
						theImage2 = tmpBm;
					}
				}

				// A node without CompanyLogo or PIDpic clears that picture box, because its image
				// stays null.
				pbLogo.BackgroundImage = theImage;
				PictureBox1.BackgroundImage = theImage2;
				pbLogo.Refresh();
				PictureBox1.Refresh();
			}
		}

		private void btnDone_Click(object sender, System.EventArgs e) {
			this.ConstructQuickList();
		}

		private void PIDTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			// Clean Up Down
			if (user_node == null) {
				user_node = e.Node;
				this.cleanTreeDown(e.Node.Nodes);
				this.cleanTreeUp(e.Node);
				user_node = null;
			}
		}

		private void cleanTreeDown(TreeNodeCollection n) {
			foreach (TreeNode c in n) {
				c.Checked = user_node.Checked;
				this.cleanTreeDown(c.Nodes);
			}
		}

		private void cleanTreeUp(TreeNode n) {
			if (n.Parent != null) {
				// Checking marks every ancestor. Unchecking clears a parent only once all of that
				// parent's children are unchecked, then repeats the test one level up; for
				// example, unchecking one of two checked siblings leaves the parent checked.
				if (user_node.Checked == true) {
					// We need to check up
					n.Parent.Checked = true;
					this.cleanTreeUp(n.Parent);
				} else {
					// Ok  alook at the parent's other nodes
					bool allUnchecked = true;
					foreach (TreeNode cn in n.Parent.Nodes) {
						if (cn.Checked == true)
							allUnchecked = false;
					}
					if (allUnchecked == true) {
						n.Parent.Checked = false;
						this.cleanTreeUp(n.Parent);
					}
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Forms Designer generated code
		private void InitializeComponent() {
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDone = new System.Windows.Forms.Button();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.PIDTree = new System.Windows.Forms.TreeView();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.pbLogo = new System.Windows.Forms.PictureBox();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.GroupBox3.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(324, 512);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(114, 33);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// 
			// btnDone
			// 
			this.btnDone.Location = new System.Drawing.Point(199, 512);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(114, 33);
			this.btnDone.TabIndex = 15;
			this.btnDone.Text = "&Done";
			this.btnDone.UseVisualStyleBackColor = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// GroupBox3
			// 
			this.GroupBox3.Controls.Add(this.Label2);
			this.GroupBox3.Location = new System.Drawing.Point(381, 6);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(250, 228);
			this.GroupBox3.TabIndex = 14;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "Algorithm Specifics";
			// 
			// Label2
			// 
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(11, 19);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(39, 13);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "Label2";
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.Label1);
			this.GroupBox2.Controls.Add(this.PIDTree);
			this.GroupBox2.Location = new System.Drawing.Point(11, 6);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(358, 229);
			this.GroupBox2.TabIndex = 13;
			this.GroupBox2.TabStop = false;
			// 
			// Label1
			// 
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(8, 0);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(209, 13);
			this.Label1.TabIndex = 6;
			this.Label1.Text = "Add/Remove Manufacturer PID Algorithms";
			// 
			// PIDTree
			// 
			this.PIDTree.Location = new System.Drawing.Point(6, 19);
			this.PIDTree.Name = "PIDTree";
			this.PIDTree.Size = new System.Drawing.Size(343, 204);
			this.PIDTree.TabIndex = 4;
			this.PIDTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.PIDTree_AfterCheck);
			this.PIDTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.PIDTree_AfterSelect);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.pbLogo);
			this.GroupBox1.Controls.Add(this.PictureBox1);
			this.GroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GroupBox1.Location = new System.Drawing.Point(11, 243);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(621, 263);
			this.GroupBox1.TabIndex = 12;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Selected PID Algorithm";
			// 
			// pbLogo
			// 
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pbLogo.Location = new System.Drawing.Point(11, 15);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(599, 103);
			this.pbLogo.TabIndex = 6;
			this.pbLogo.TabStop = false;
			// 
			// PictureBox1
			// 
			this.PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.PictureBox1.Location = new System.Drawing.Point(11, 124);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(599, 127);
			this.PictureBox1.TabIndex = 4;
			this.PictureBox1.TabStop = false;
			// 
			// BuildQuickList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(642, 551);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.GroupBox3);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.GroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuildQuickList";
			this.RightToLeftLayout = true;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "Manufacturer PID Algorithms";
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox3.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.GroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
