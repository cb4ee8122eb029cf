/*
 * Builds a dialog that adds, edits or copies a favorite loop. Choosing a server rebuilds the
 * signature list through cmbServer_SelectedIndexChanged and initMyStuff, which creates a label and
 * text box for each input tag of each signature and stores them in ManualSigs by combo index.
 * Choosing a signature moves its set into controlsPanel. Typed values are mirrored into
 * SigChangeHold by tag name, so they survive switching between signatures. The OK button runs
 * setUpLoop, which writes the values into the signature's tags and asks that signature's worker to
 * create the loop, and the caller then reads LoopIdent and cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TunerCommBase;
using LP_Tuner.Forms.Panels;
using TunerCommBase.Signature;

using System.Text.RegularExpressions;
namespace LP_Tuner.Forms
{
    public class AddEditFavorite : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keyed by input tag name only, so two signatures that share a tag name also share one
        /// held value.
        /// </summary>
        private Dictionary<string, string> SigChangeHold = new Dictionary<string, string>();
        private bool[] changedSomething;
        /// <summary>
        /// The signature currently selected in sigBox, or null when there is no selection.
        /// </summary>
        private LoopSignature mySig;
        private int lastSelectedIndex = -1;
        /// <summary>
        /// The vertical gap, in pixels, between generated text boxes.
        /// </summary>
        private int padding = 2;

        /// <summary>
        /// The key is the signature's index in sigBox. The controls are built once per server
        /// change and reused every time that signature is selected.
        /// </summary>
        private Dictionary<int, List<Control>> ManualSigs = new Dictionary<int, List<Control>>();
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        private string saveLocation = "";
        private string saveName = "";
        private string saveBase = "";
        private string saveDescription = "";

        private LoopSignature saveSig = null;

        private Dictionary<string, string> saveTags = null;
        private System.Windows.Forms.GroupBox ConfigBox;
        private System.Windows.Forms.ComboBox sigBox;
        private System.Windows.Forms.Label SigLabel;
        private System.Windows.Forms.Panel ExtraControlsPanel;
        private System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Button btn_ShowInfo;
        private System.Windows.Forms.ImageList imageList_OK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbServer;

        private System.ComponentModel.IContainer components = null;

        private static MatchEvaluator me = new MatchEvaluator(addToOffset);
        /// <summary>
        /// The amount addToOffset adds. It is static, so it is shared by every instance, and zero
        /// leaves matches unchanged.
        /// </summary>
        public static int offsetAdd = 1;

        /// <summary>
        /// Remains true unless button1_Click gets a loop and closes the dialog.
        /// </summary>
        public bool cancelled = true;

        /// <summary>
        /// Maps a display name to the worker that supplied it; setUpLoop uses this map to create
        /// the loop.
        /// </summary>
        Dictionary<string, SignatureWorkerBase> SigWorkerBySigName = new Dictionary<string, SignatureWorkerBase>();

        /// <summary>
        /// Setting SelectedIndex to 0 fires cmbServer_SelectedIndexChanged, which fills sigBox for
        /// the first server. With no servers the whole form is disabled, and with exactly one
        /// server the combo is locked.
        /// </summary>
        public AddEditFavorite(System.Collections.ObjectModel.ReadOnlyCollection<ServerInfoBase> Servers)
        {
            InitializeComponent();
            cmbServer.Items.AddRange(Servers.ToArray());
            if (cmbServer.Items.Count == 0)
            {
                // turn off the form
                this.Enabled = false;
                return;
            }
            if (cmbServer.Items.Count == 1)
                cmbServer.Enabled = false;
            cmbServer.SelectedIndex = 0;
        }
        /// <summary>
        /// Hides Form.ShowDialog and resets the dialog for adding a favorite. If index 0 is already
        /// selected, no change event fires, so the signature controls built earlier are kept.
        /// </summary>
        public void ShowDialog()
        {
            cancelled = true;
            LoopIdent = null;
            cmbServer.SelectedIndex = 0;
            this.Text = "Add New Favorite";
            button1.Text = "Add";
            // Image 0 is the add icon and image 1 is the green check, as named in
            // InitializeComponent.
            button1.Image = imageList_OK.Images[0];

            sigBox.SelectedIndex = -1;
            sigBox.Enabled = true;
            cmbServer.Enabled = true;
            txtDesc.Text = "";
            base.ShowDialog();
        }
        /// <summary>
        /// Selecting Ident.Server may rebuild the signature list. The signature is then found by
        /// display name, and its current tag values are copied into that signature's text boxes and
        /// into SigChangeHold. This happens before sigBox is selected, because the selection
        /// handler copies held values back into the boxes.
        /// </summary>
        public void ShowDialog(LoopIdentificationBase Ident, bool makecopy)
        {
            cancelled = true;
            LoopIdent = null;
            cmbServer.SelectedItem = Ident.Server;
            if (!makecopy)
                this.Text = "Edit Favorite";
            else
                this.Text = "Create a copy of the selected controller...";

            button1.Text = "OK";
            button1.Image = imageList_OK.Images[1];

            LoopSignature sig = Ident.Signature;
            int idx = -1;
            for (int i = 0; i < sigBox.Items.Count; ++i)
            {
                if (sig.DisplayName == sigBox.Items[i].ToString())
                {
                    idx = i;
                    break;
                }
            }
            if (idx == -1)
                return; // something bad

            // Only text boxes carry a tag name in Tag; labels keep a null Tag and are skipped.
            foreach (Control ctrl in ManualSigs[idx])
            {
                foreach (string key in sig.LoopTags.InputTextToTag.Keys)
                {
                    if (ctrl.Tag != null && (string)ctrl.Tag == key)
                    {
                        // This assignment raises textBox1_TextChanged, which stores the value only
                        // when a signature is selected, so the explicit write below covers the
                        // case where none is selected.
                        ctrl.Text = sig.LoopTags.InputTextToTag[key].Tag;
                        if (SigChangeHold.ContainsKey(key))
                            SigChangeHold[key] = ctrl.Text;
                        else
                            SigChangeHold.Add(key, ctrl.Text);
                        break;
                    }
                }
            }

            sigBox.SelectedIndex = idx;
            txtDesc.Text = Ident.Description;
            // The signature and server stay editable only when a copy is being made; a plain edit
            // locks both.
            sigBox.Enabled = makecopy;
            cmbServer.Enabled = makecopy;

            base.ShowDialog();
        }
        public void LinkWithCoordinator()
        {

        }
        /// <summary>
        /// Clears all per-signature controls and rebuilds them. Boxes are stacked with padding
        /// between them, and the first one sits at top 0 because padding plus -padding is 0; if
        /// that box's bottom is 20, the next top is 22. Each label sits 4 pixels below its box's
        /// top, and with the designer values 6 and 3 it lands at x 3.
        /// </summary>
        public void initMyStuff(IEnumerable<LoopSignature> Sigs)
        {
            changedSomething = new bool[Sigs.Count()];
            lastSelectedIndex = -1;
            sigBox.Items.Clear();

            ManualSigs.Clear();
            controlsPanel.Controls.Clear();
            mySig = null;
            Control curbox = null;
            Label curlabel = null;

            foreach (LoopSignature sig in Sigs)
            {
                sigBox.Items.Add(sig);

                curbox = null;
                curlabel = null;
                List<Control> newControls = new List<Control>();
                foreach (string tagname in sig.LoopTags.InputTextToTag.Keys)
                {
                    Label newlabel = new Label();
                    TextBox newbox = new TextBox();
                    newbox.TextChanged += new EventHandler(textBox1_TextChanged);


                    newlabel.Text = tagname;
                    newlabel.AutoSize = true;
                    newbox.Width = txtDesc.Width;
                    newbox.Left = txtDesc.Left;
                    newbox.Top = padding + (curbox == null ? -padding : curbox.Bottom);
                    newlabel.Left = SigLabel.Left - ExtraControlsPanel.Left;
                    newlabel.Top = newbox.Top + 4;
                    curlabel = newlabel;
                    curbox = newbox;
                    // The tag name links each box to its InputTextToTag entry and to its key in
                    // SigChangeHold.
                    newbox.Tag = newlabel.Text;

                    newControls.Add(newlabel);
                    newControls.Add(newbox);
                }
                // Count minus 1 is the index of the signature just added, which keeps ManualSigs
                // aligned with sigBox indexes.
                ManualSigs.Add(sigBox.Items.Count - 1, newControls);
            }

        }
        /// <summary>
        /// The previous set is only removed from the panel, not disposed, because ManualSigs keeps
        /// it for reuse. For each tagged box, the first visit registers an empty held value, and
        /// later visits restore the held text.
        /// </summary>
        private void sigBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sigBox.SelectedIndex == -1)
            {
                mySig = null;
                controlsPanel.Controls.Clear();
                return;
            }

            mySig = sigBox.SelectedItem as LoopSignature;
            controlsPanel.Controls.Clear();

            if (ManualSigs.ContainsKey(sigBox.SelectedIndex))
            {

                foreach (Control c in ManualSigs[sigBox.SelectedIndex])
                {
                    controlsPanel.Controls.Add(c);

                    TextBox tb = c as TextBox;
                    if (tb != null && c.Tag != null && c.Tag.ToString()!="")
                    {
                        var key = c.Tag.ToString();
                        if (!SigChangeHold.ContainsKey(key))
                            SigChangeHold.Add(key, "");
                        else
                            tb.Text = SigChangeHold[key];
                    }
                }
            }
        }

        static int getOffset(Match m)
        {
            return int.Parse(m.Groups[2].Value);
        }

        /// <summary>
        /// Rebuilds the match from group 1, group 2 plus offsetAdd, and group 3, so with groups
        /// "A", "5" and "B" and offsetAdd 1 it returns "A6B". Group 2 must parse as an int.
        /// </summary>
        static string addToOffset(Match m)
        {
            if (offsetAdd == 0)
                return m.Groups[0].Value;

            string result = m.Groups[1].Value;
            int val = int.Parse(m.Groups[2].Value);
            val += offsetAdd;

            result += val;
            result += m.Groups[3].Value;

            return result;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Changes made while no signature is selected, such as ShowDialog prefilling boxes,
            // are not stored here.
            if (sigBox.SelectedIndex == -1)
                return;
            SigChangeHold[tb.Tag.ToString()] = tb.Text;
        }
        /// <summary>
        /// Returns null when any shown text box is blank after trimming, and button1_Click reports
        /// that as missing fields. Every other exception is also caught and turned into null, which
        /// triggers the same message.
        /// </summary>
        private LoopIdentificationBase setUpLoop(LoopSignature sig)
        {
            try
            {
                // Starting from an empty map keeps a second OK press from hitting Dictionary.Add
                // on keys stored by an earlier attempt.
                if (mySig.LoopTags.InputToResponse == null)
                    mySig.LoopTags.InputToResponse = new Dictionary<string, string>();
                else
                    mySig.LoopTags.InputToResponse.Clear();

                Match match = null;

                MatchEvaluator me = new MatchEvaluator(addToOffset);

                bool error = false;
                List<StdLoopTagInfo> tags = new List<StdLoopTagInfo>();
                foreach (Control ctrl in controlsPanel.Controls)
                {
                    if (ctrl is TextBox && sig.LoopTags.InputTextToTag.ContainsKey((string)ctrl.Tag))
                    {
                        if (ctrl.Text.Trim() == "")
                            return null;
                        sig.LoopTags.InputTextToTag[(string)ctrl.Tag].Tag = ctrl.Text.Trim();
                        tags.Add(sig.LoopTags.InputTextToTag[(string)ctrl.Tag]);
                        sig.LoopTags.InputToResponse.Add((string)ctrl.Tag, ctrl.Text.Trim());
                    }

                    if (error)
                        return null;
                }

                // When the LoopID tag is empty, the name is TopicName followed by ControlBlock, so
                // "T1" and "PID3" give "T1PID3".
                string tagname = mySig.LoopTags.LoopID.Tag;
                if (tagname == "")
                    tagname = mySig.LoopTags.TopicName.Tag + mySig.LoopTags.ControlBlock.Tag;
                
                // The worker is looked up by display name. A missing entry throws and ends in the
                // catch, which returns null.
                LoopIdentificationBase thisLoop = SigWorkerBySigName[sig.DisplayName].ManuallyCreateLoop(sig, (ServerInfoBase)cmbServer.SelectedItem ,tagname, mySig.LoopTags.InputToResponse);

                thisLoop.Description = txtDesc.Text;
                return thisLoop;
            }
            catch
            {
                return null;
            }
            
         }

        public LoopIdentificationBase LoopIdent { get; private set; }
        /// <summary>
        /// A null loop leaves the dialog open with cancelled still true.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            LoopIdent = setUpLoop(mySig);
            if (LoopIdent == null)
            {
                System.Windows.Forms.MessageBox.Show("All Fields must be specified");
                return;
            }
            cancelled = false;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            cancelled = true;
            Close();
        }

        /// <summary>
        /// A main help topic is tried first, then the signature's example image, and finally the
        /// generic favorites help page.
        /// </summary>
        private void btn_ShowInfo_Click(object sender, EventArgs e)
        {
            if (mySig == null)
            {
                System.Windows.Forms.MessageBox.Show("Please select a PID Controller Type from the drop-down menu.");
                return;
            }
            if (mySig.LoopTags.MainHelpTopicLocation != "")
            {
                Help.ShowHelp(this, "TUNER_HelpFile.chm", mySig.LoopTags.MainHelpTopicLocation);
            }
            else
            {
                if (mySig.LoopTags.ExampleImage != null)
                {
                    frm_FavoriteAddHelp fah = new frm_FavoriteAddHelp(mySig.LoopTags.ExampleImage);
                    fah.ShowDialog();
                }
                else
                {
                    Help.ShowHelp(this, "TUNER_HelpFile.chm", "Favorites_Man.HTM");
                }
            }
        }

        /// <summary>
        /// When two workers offer the same display name, the first one wins, and both its signature
        /// and its worker are recorded.
        /// </summary>
        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            var server = cmbServer.SelectedItem as ServerInfoBase;
            if (server != null)
            {
                Dictionary<string, LoopSignature> sigs = new Dictionary<string, LoopSignature>();
                SigWorkerBySigName.Clear();
                //init * signatures for selected server

                foreach (var sigworker in server.SigWorkers)
                {
                    foreach (var sig in sigworker.Signatures)
                    {
                        if (!sigs.ContainsKey(sig.DisplayName))
                        {
                            sigs.Add(sig.DisplayName, sig);
                            SigWorkerBySigName.Add(sig.DisplayName, sigworker);
                        }
                    }
                }

                // initMyStuff clears sigBox, so any selected signature and typed controls from the
                // previous server are dropped.
                initMyStuff(sigs.Values);
            }
        } 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the sigBox and cmbServer handlers, so from the constructor onward, setting either
        /// combo's selection runs the code above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditFavorite));
            this.ConfigBox = new System.Windows.Forms.GroupBox();
            this.SigLabel = new System.Windows.Forms.Label();
            this.ExtraControlsPanel = new System.Windows.Forms.Panel();
            this.sigBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.btn_ShowInfo = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.imageList_OK = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.cmbServer = new System.Windows.Forms.ComboBox();
            this.ConfigBox.SuspendLayout();
            this.ExtraControlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ConfigBox
            // 
            this.ConfigBox.Controls.Add(this.ExtraControlsPanel);
            this.ConfigBox.Location = new System.Drawing.Point(12, 2);
            this.ConfigBox.MinimumSize = new System.Drawing.Size(291, 179);
            this.ConfigBox.Name = "ConfigBox";
            this.ConfigBox.Size = new System.Drawing.Size(499, 211);
            this.ConfigBox.TabIndex = 23;
            this.ConfigBox.TabStop = false;
            // 
            // SigLabel
            // 
            this.SigLabel.AutoSize = true;
            this.SigLabel.Location = new System.Drawing.Point(6, 3);
            this.SigLabel.Name = "SigLabel";
            this.SigLabel.Size = new System.Drawing.Size(41, 13);
            this.SigLabel.TabIndex = 22;
            this.SigLabel.Text = "Server:";
            // 
            // ExtraControlsPanel
            // 
            this.ExtraControlsPanel.Controls.Add(this.SigLabel);
            this.ExtraControlsPanel.Controls.Add(this.label2);
            this.ExtraControlsPanel.Controls.Add(this.cmbServer);
            this.ExtraControlsPanel.Controls.Add(this.sigBox);
            this.ExtraControlsPanel.Controls.Add(this.label1);
            this.ExtraControlsPanel.Controls.Add(this.txtDesc);
            this.ExtraControlsPanel.Controls.Add(this.controlsPanel);
            this.ExtraControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExtraControlsPanel.Location = new System.Drawing.Point(3, 16);
            this.ExtraControlsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ExtraControlsPanel.Name = "ExtraControlsPanel";
            this.ExtraControlsPanel.Size = new System.Drawing.Size(493, 192);
            this.ExtraControlsPanel.TabIndex = 23;
            // 
            // sigBox
            // 
            this.sigBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sigBox.FormattingEnabled = true;
            this.sigBox.Location = new System.Drawing.Point(105, 23);
            this.sigBox.Name = "sigBox";
            this.sigBox.Size = new System.Drawing.Size(208, 21);
            this.sigBox.TabIndex = 0;
            this.sigBox.SelectedIndexChanged += new System.EventHandler(this.sigBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Description:";
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(105, 45);
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(384, 20);
            this.txtDesc.TabIndex = 0;
            // 
            // controlsPanel
            // 
            this.controlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controlsPanel.Location = new System.Drawing.Point(0, 69);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new System.Drawing.Size(490, 120);
            this.controlsPanel.TabIndex = 0;
            // 
            // btn_ShowInfo
            // 
            this.btn_ShowInfo.Image = ((System.Drawing.Image)(resources.GetObject("btn_ShowInfo.Image")));
            this.btn_ShowInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_ShowInfo.Location = new System.Drawing.Point(427, 219);
            this.btn_ShowInfo.Name = "btn_ShowInfo";
            this.btn_ShowInfo.Size = new System.Drawing.Size(81, 23);
            this.btn_ShowInfo.TabIndex = 22;
            this.btn_ShowInfo.Text = "Help";
            this.btn_ShowInfo.UseVisualStyleBackColor = true;
            this.btn_ShowInfo.Click += new System.EventHandler(this.btn_ShowInfo_Click);
            // 
            // button2
            // 
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.Location = new System.Drawing.Point(334, 219);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(87, 23);
            this.button2.TabIndex = 21;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(241, 219);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(87, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Add";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // imageList_OK
            // 
            this.imageList_OK.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_OK.ImageStream")));
            this.imageList_OK.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_OK.Images.SetKeyName(0, "18x18_Add.png");
            this.imageList_OK.Images.SetKeyName(1, "18x18_GreenCheck.png");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Signature:";
            // 
            // cmbServer
            // 
            this.cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServer.FormattingEnabled = true;
            this.cmbServer.Location = new System.Drawing.Point(105, 0);
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Size = new System.Drawing.Size(208, 21);
            this.cmbServer.TabIndex = 25;
            this.cmbServer.SelectedIndexChanged += new System.EventHandler(this.cmbServer_SelectedIndexChanged);
            // 
            // AddEditFavorite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 251);
            this.Controls.Add(this.btn_ShowInfo);
            this.Controls.Add(this.ConfigBox);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddEditFavorite";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AddEditFavorite";
            this.ConfigBox.ResumeLayout(false);
            this.ExtraControlsPanel.ResumeLayout(false);
            this.ExtraControlsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
