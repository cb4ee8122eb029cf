/*
 * Edits the application-wide settings held in the "FileLocations" element of an XML settings
 * document: the session save folder, the maximum number of sessions and the touch-screen flag.
 * Assigning Settings also caches the document's first "Settings" element, which is where a missing
 * FileLocations element gets created. ReadFromSettings copies the element's attributes into the
 * controls, and WriteToSettings rebuilds the attributes from them. Both return without doing
 * anything until Settings has been assigned.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using TunerCommBase;



namespace AdminToolBase
{
    public class GeneralApplicationSettingsPanel : System.Windows.Forms.UserControl, IXML
    {
        #region Variables

        /// <summary>
        /// The settings document, shared with whichever caller assigned Settings; WriteToSettings
        /// edits it in place.
        /// </summary>
        private XmlDocument settings;
        /// <summary>
        /// The first "Settings" element of the document, or null when no document is assigned.
        /// </summary>
        private XmlNode sBody;
        private MFGInfo _info;

        #endregion

        /// <summary>
        /// Windows Component Designer Generated Code
        /// </summary>
        #region Controls

        private Telerik.WinControls.UI.RadGroupBox gb_SessionSave;
        private System.Windows.Forms.Button btn_BrowseSessionSave;
        private System.Windows.Forms.TextBox txtSaveLoc;

        #endregion

        #region Shared Info
        public GlobalInfo SharedInfo { get; set; }
        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private ArrayList YokogawaServers = new ArrayList();
        private System.Windows.Forms.NumericUpDown nUD_NumberOfSessions;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox chkTouch;
        private System.ComponentModel.IContainer components = null;
        public GeneralApplicationSettingsPanel()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
        }
        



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
                    sBody = null;
                else
                    sBody = settings.GetElementsByTagName("Settings")[0];
            }
        }



        public MFGInfo myMFGInfo
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }


        public void WriteToSettings()
        {
            if (settings != null)
            {
                // get FileLocations node if it exists...
                XmlNode FileLocationsNode = null;
                try
                {
                    // This takes the first FileLocations element anywhere in the document, not
                    // only one under sBody.
                    FileLocationsNode = settings.GetElementsByTagName("FileLocations")[0];
                }
                catch { }

                if (FileLocationsNode == null)
                {
                    // if it doesn't, create it
                    FileLocationsNode = settings.CreateNode(XmlNodeType.Element, "FileLocations", "");
                    sBody.AppendChild(FileLocationsNode);
                }
                // Every attribute is cleared and then written again, so an attribute that is
                // skipped below is dropped rather than left stale.
                FileLocationsNode.Attributes.RemoveAll();
                // The control limits this value to 1 through 5, so it is written as a whole number
                // such as "4".
                CreateAttribute(FileLocationsNode, "MaxNumberTunerSessions", nUD_NumberOfSessions.Value.ToString());
                // If the folder is missing, the code tries to create it. If creation fails, a
                // message is shown and saveSessionLocation is left out, but the other two
                // attributes are still written.
                if (Directory.Exists(txtSaveLoc.Text))
                {
                    CreateAttribute(FileLocationsNode, "saveSessionLocation", txtSaveLoc.Text);
                }
                else
                {
                    try
                    {
                        Directory.CreateDirectory(txtSaveLoc.Text);
                        CreateAttribute(FileLocationsNode, "saveSessionLocation", txtSaveLoc.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Could not create directory : " + txtSaveLoc.Text + System.Environment.NewLine + System.Environment.NewLine + "Error: " + ex.Message);
                    }
                }
                // bool.ToString gives "True" or "False", which bool.Parse in ReadFromSettings
                // reads back.
                CreateAttribute(FileLocationsNode, "Touch", chkTouch.Checked.ToString());
            }
        }

        private void CreateAttribute(XmlNode onThisNode, string WithThisName, string AndThisValue)
        {
            // Attributes.Append returns the attribute it added, so the value is set on the
            // attribute that is now in the collection.
            onThisNode.Attributes.Append(settings.CreateAttribute(WithThisName)).Value = AndThisValue;
        }

        public void ReadFromSettings()
        {
            
            // The text box is cleared first so the fallbacks below can tell when no location was
            // read.
            txtSaveLoc.Text = "";

            if (this.settings == null)
                return;
            try
            {
                // With no FileLocations element, node is null and the loop throws. The catch below
                // then ends the read, leaving the text box empty and the other controls as they
                // were.
                XmlNode node = settings.GetElementsByTagName("FileLocations")[0];

                foreach (XmlAttribute attr in node.Attributes)
                {
                    switch (attr.Name)
                    {
                        case "MaxNumberTunerSessions":
                            // A value outside the control's range of 1 to 5 throws, and the catch
                            // then skips every attribute that comes after this one.
                            this.nUD_NumberOfSessions.Value = Convert.ToDecimal(attr.Value);
                            break;
                        case "saveSessionLocation":
                            if (attr.Value == "")
                            {
                                // An empty stored value maps to a "TUNER Files" folder under the
                                // shared Documents folder.
                                txtSaveLoc.Text = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments), "TUNER Files");
                            }
                            else
                            {
                                txtSaveLoc.Text = attr.Value;
                            }
                            break;
                        case "Touch":
                            chkTouch.Checked = bool.Parse(attr.Value);
                            break;
                    }
                }

                // This is reached only when no saveSessionLocation attribute was present, and it
                // falls back to the application's startup folder.
                if (txtSaveLoc.Text == "")
                    txtSaveLoc.Text = Application.StartupPath;
            }
            catch { }
        }


        /// <summary>
        /// Only OK copies the chosen folder, so cancelling keeps the current text.
        /// </summary>
        private void btnSessionBrowse_Click(object sender, System.EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                this.txtSaveLoc.Text = dlg.SelectedPath;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gb_SessionSave = new Telerik.WinControls.UI.RadGroupBox();
            this.chkTouch = new System.Windows.Forms.CheckBox();
            this.nUD_NumberOfSessions = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_BrowseSessionSave = new System.Windows.Forms.Button();
            this.txtSaveLoc = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gb_SessionSave)).BeginInit();
            this.gb_SessionSave.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NumberOfSessions)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_SessionSave
            // 
            this.gb_SessionSave.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_SessionSave.Controls.Add(this.chkTouch);
            this.gb_SessionSave.Controls.Add(this.nUD_NumberOfSessions);
            this.gb_SessionSave.Controls.Add(this.label6);
            this.gb_SessionSave.Controls.Add(this.label5);
            this.gb_SessionSave.Controls.Add(this.btn_BrowseSessionSave);
            this.gb_SessionSave.Controls.Add(this.txtSaveLoc);
            this.gb_SessionSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb_SessionSave.HeaderText = "Basic Application Settings";
            this.gb_SessionSave.Location = new System.Drawing.Point(9, 7);
            this.gb_SessionSave.Name = "gb_SessionSave";
            this.gb_SessionSave.Size = new System.Drawing.Size(493, 105);
            this.gb_SessionSave.TabIndex = 6;
            this.gb_SessionSave.TabStop = false;
            this.gb_SessionSave.Text = "Basic Application Settings";
            // 
            // chkTouch
            // 
            this.chkTouch.AutoSize = true;
            this.chkTouch.Location = new System.Drawing.Point(10, 78);
            this.chkTouch.Name = "chkTouch";
            this.chkTouch.Size = new System.Drawing.Size(152, 17);
            this.chkTouch.TabIndex = 18;
            this.chkTouch.Text = "Optimize for Touch Screen";
            this.chkTouch.UseVisualStyleBackColor = true;
            // 
            // nUD_NumberOfSessions
            // 
            this.nUD_NumberOfSessions.Location = new System.Drawing.Point(400, 48);
            this.nUD_NumberOfSessions.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nUD_NumberOfSessions.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUD_NumberOfSessions.Name = "nUD_NumberOfSessions";
            this.nUD_NumberOfSessions.Size = new System.Drawing.Size(74, 20);
            this.nUD_NumberOfSessions.TabIndex = 17;
            this.nUD_NumberOfSessions.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Session Save Location";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(311, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Maximum Number of Simultaneous Application Instances (Max 5)";
            // 
            // btn_BrowseSessionSave
            // 
            this.btn_BrowseSessionSave.Location = new System.Drawing.Point(400, 21);
            this.btn_BrowseSessionSave.Name = "btn_BrowseSessionSave";
            this.btn_BrowseSessionSave.Size = new System.Drawing.Size(74, 21);
            this.btn_BrowseSessionSave.TabIndex = 16;
            this.btn_BrowseSessionSave.Text = "&Browse...";
            this.btn_BrowseSessionSave.UseVisualStyleBackColor = true;
            this.btn_BrowseSessionSave.Click += new System.EventHandler(this.btnSessionBrowse_Click);
            // 
            // txtSaveLoc
            // 
            this.txtSaveLoc.Location = new System.Drawing.Point(129, 21);
            this.txtSaveLoc.Name = "txtSaveLoc";
            this.txtSaveLoc.Size = new System.Drawing.Size(265, 20);
            this.txtSaveLoc.TabIndex = 15;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "VB Script Files|*.vbs|Batch Files|*.bat|All Files|*.*";
            this.openFileDialog1.Title = "Select the Script File to Call During PID Tuning Value Changes";
            // 
            // GeneralApplicationSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_SessionSave);
            this.Name = "GeneralApplicationSettingsPanel";
            this.Size = new System.Drawing.Size(512, 415);
            ((System.ComponentModel.ISupportInitialize)(this.gb_SessionSave)).EndInit();
            this.gb_SessionSave.ResumeLayout(false);
            this.gb_SessionSave.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_NumberOfSessions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
