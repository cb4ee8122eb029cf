namespace LP_Tuner
{
    partial class RibbonForm1
    {

        private class CurrentlyOpenWindowItem : C1.Win.C1Ribbon.RibbonListItem
        {

            public delegate void ActivateFormDelegate(RibbonForm1 _myForm);    

            private readonly C1.Win.C1Ribbon.RibbonLabel label;

            public CurrentlyOpenWindowItem(RibbonForm1 _form, ActivateFormDelegate activateForm)
            {

                string FormText = _form.Text;
                this.ToolTip = _form.Text;
                this.AllowSelection = true;
                label = new C1.Win.C1Ribbon.RibbonLabel(FormText);
                this.Items.Add(label);

                this.Click += delegate
                {
                    activateForm(_form);
                };
            }
        }

        //A document item in the recent documents list
        private class RecentDocumentItem : C1.Win.C1Ribbon.RibbonListItem
        {
            /// <summary>
            /// Define a delegate type to be called when loading
            /// a document.
            /// </summary>
            public delegate void LoadDocumentDelegate(string filename, TunerCommBase.SaveRestore.SessionOpenMode Mode, System.Xml.XmlDocument orXMLData);    

            private readonly C1.Win.C1Ribbon.RibbonLabel label;
            private readonly string fullFileName;

            /// <summary>
            /// Create a new document item. The xml is generated
            /// in the form of the saveIndex xml document.
            /// </summary>
            /// <param name="SaveLocation">The folder holding the saved sessions.</param>
            /// <param name="node">The xml element for the document.</param>
            /// <param name="pinned">true if the document is pinned.</param>
            /// <param name="loadDocument">The delegate called when
            /// the actual document needs to be loaded.</param>
            public RecentDocumentItem(string SaveLocation, System.Xml.XmlNode node, bool pinned, LoadDocumentDelegate loadDocument)
            {
                string fileName = node.SelectSingleNode("name").InnerText;
                fullFileName = SaveLocation + "\\Data\\" + fileName;

                this.ToolTip = "<b>Tuning Session for " + node.SelectSingleNode("loopid").InnerText + "</b>" + System.Environment.NewLine
                     + "<br><b>Username: </b>" + node.SelectSingleNode("user").InnerText + "<br><b>Date/Time:  </b>" + node.SelectSingleNode("time").InnerText + "<br><b>Tuning Values: </b>" + node.SelectSingleNode("tunings").InnerText;

                label = new C1.Win.C1Ribbon.RibbonLabel(fileName);
                this.Items.Add(label);

                this.Click += (delegate
                    {
                        loadDocument(FullFileName, TunerCommBase.SaveRestore.SessionOpenMode.Default, null);
                    });
            }

            /// <summary>
            /// Gets the full filename to the saved file.
            /// </summary>
            /// <value>The full filename.</value>
            public string FullFileName
            {
                get
                {
                    return fullFileName;
                }
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonForm1));
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.rBtn_Help = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_About = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_ExitTuner = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtn_NewSession = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_SaveSession = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_OpenSession = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.ribbonTab1 = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlDImport = new LP_Tuner.Forms.Page1_DataImport();
            this.pnlOPC = new LP_Tuner.Page2_6();
            this.pnlImp = new LP_Tuner.Page2_6();
            this.pnlStats = new LP_Tuner.Forms.Page2_Statistics();
            this.pnlTune = new LP_Tuner.Page4_TuneTest();
            this.pnlmFit = new LP_Tuner.Page3_mFit();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_Next = new System.Windows.Forms.Button();
            this.btn_Prev = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.sStrip = new System.Windows.Forms.StatusStrip();
            this.sBar_ServerName = new System.Windows.Forms.ToolStripStatusLabel();
            this.sBar_ProdVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.sStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.AllowMinimize = false;
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.ribbonTab1);
            this.c1Ribbon1.SelectedTabChanged += new System.EventHandler(this.c1Ribbon1_SelectedTabChanged);
            // 
            // ribbonApplicationMenu1
            // 
            this.ribbonApplicationMenu1.BottomPaneItems.Add(this.rBtn_Help);
            this.ribbonApplicationMenu1.BottomPaneItems.Add(this.rBtn_About);
            this.ribbonApplicationMenu1.BottomPaneItems.Add(this.rBtn_ExitTuner);
            this.ribbonApplicationMenu1.DropDownWidth = 750;
            this.ribbonApplicationMenu1.ID = "ribbonApplicationMenu1";
            this.ribbonApplicationMenu1.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonApplicationMenu1.LargeImage")));
            this.ribbonApplicationMenu1.LeftPaneItems.Add(this.rbtn_NewSession);
            this.ribbonApplicationMenu1.LeftPaneItems.Add(this.rBtn_SaveSession);
            this.ribbonApplicationMenu1.LeftPaneItems.Add(this.rBtn_OpenSession);
            this.ribbonApplicationMenu1.DropDown += new System.EventHandler(this.ribbonApplicationMenu1_DropDown);
            // 
            // rBtn_Help
            // 
            this.rBtn_Help.ID = "rBtn_Help";
            this.rBtn_Help.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_Help.SmallImage")));
            this.rBtn_Help.Text = "Help";
            this.rBtn_Help.Click += new System.EventHandler(this.rBtn_Help_ClickEvent);
            // 
            // rBtn_About
            // 
            this.rBtn_About.Description = "Display\'s the Program and License Information";
            this.rBtn_About.ID = "rBtn_About";
            this.rBtn_About.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_About.SmallImage")));
            this.rBtn_About.Text = "About";
            this.rBtn_About.ToolTip = "About TUNER";
            this.rBtn_About.Click += new System.EventHandler(this.rBtn_About_Click);
            // 
            // rBtn_ExitTuner
            // 
            this.rBtn_ExitTuner.Description = "Fully Exits the Program";
            this.rBtn_ExitTuner.ID = "rBtn_ExitTuner";
            this.rBtn_ExitTuner.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_ExitTuner.SmallImage")));
            this.rBtn_ExitTuner.Text = "Exit TUNER";
            this.rBtn_ExitTuner.ToolTip = "Exit TUNER";
            this.rBtn_ExitTuner.Click += new System.EventHandler(this.rBtn_ExitTuner_Click);
            // 
            // rbtn_NewSession
            // 
            this.rbtn_NewSession.ID = "rbtn_NewSession";
            this.rbtn_NewSession.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbtn_NewSession.LargeImage")));
            this.rbtn_NewSession.Text = "New Tuning Session";
            this.rbtn_NewSession.Click += new System.EventHandler(this.rbtn_NewSession_Click);
            // 
            // rBtn_SaveSession
            // 
            this.rBtn_SaveSession.Description = "Save the Current Loop Tuning Session";
            this.rBtn_SaveSession.ID = "rBtn_SaveSession";
            this.rBtn_SaveSession.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SaveSession.LargeImage")));
            this.rBtn_SaveSession.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SaveSession.SmallImage")));
            this.rBtn_SaveSession.Text = "Save Tuning Session";
            this.rBtn_SaveSession.ToolTip = "Save the Current Loop Tuning Session";
            this.rBtn_SaveSession.Click += new System.EventHandler(this.rBtn_SaveSession_Click);
            // 
            // rBtn_OpenSession
            // 
            this.rBtn_OpenSession.Description = "Open a Save Loop Tuning Session File";
            this.rBtn_OpenSession.ID = "rBtn_OpenSession";
            this.rBtn_OpenSession.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBtn_OpenSession.LargeImage")));
            this.rBtn_OpenSession.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_OpenSession.SmallImage")));
            this.rBtn_OpenSession.Text = "Open Session";
            this.rBtn_OpenSession.ToolTip = "Open a Save Loop Tuning Session File";
            this.rBtn_OpenSession.Click += new System.EventHandler(this.rBtn_OpenSession_Click);
            // 
            // ribbonConfigToolBar1
            // 
            this.ribbonConfigToolBar1.ID = "ribbonConfigToolBar1";
            this.ribbonConfigToolBar1.Visible = false;
            // 
            // ribbonQat1
            // 
            this.ribbonQat1.ID = "ribbonQat1";
            this.ribbonQat1.ItemLinks.Add(this.rBtn_SaveSession);
            this.ribbonQat1.ItemLinks.Add(this.rBtn_About);
            this.ribbonQat1.ItemLinks.Add(this.rBtn_Help);
            this.ribbonQat1.PositionChanged += new System.EventHandler(this.ribbonQat1_PositionChanged);
            // 
            // ribbonTab1
            // 
            this.ribbonTab1.Groups.Add(this.ribbonGroup1);
            this.ribbonTab1.ID = "ribbonTab1";
            this.ribbonTab1.Text = "Tab";
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.ID = "ribbonGroup1";
            this.ribbonGroup1.Text = "Group";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.button2, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button2.Location = new System.Drawing.Point(112, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(85, 30);
            this.button2.TabIndex = 3;
            this.button2.Text = "Next";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 30);
            this.button1.TabIndex = 2;
            this.button1.Text = "Previous";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.pnlDImport);
            this.panel1.Controls.Add(this.pnlOPC);
            this.panel1.Controls.Add(this.pnlImp);
            this.panel1.Controls.Add(this.pnlStats);
            this.panel1.Controls.Add(this.pnlTune);
            this.panel1.Controls.Add(this.pnlmFit);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 140);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(892, 490);
            this.panel1.TabIndex = 16;
            // 
            // pnlDImport
            // 
            this.pnlDImport.FirstTimeInStep = true;
            this.pnlDImport.Location = new System.Drawing.Point(61, 71);
            this.pnlDImport.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.pnlDImport.Name = "pnlDImport";
            this.pnlDImport.Size = new System.Drawing.Size(35, 38);
            this.pnlDImport.TabIndex = 18;
            // 
            // pnlOPC
            // 
            this.pnlOPC.FirstTimeInStep = true;
            this.pnlOPC.frmSize = new System.Drawing.Size(332, 254);
            this.pnlOPC.Location = new System.Drawing.Point(197, 190);
            this.pnlOPC.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.pnlOPC.Name = "pnlOPC";
            this.pnlOPC.Scalable = false;
            this.pnlOPC.Size = new System.Drawing.Size(332, 254);
            this.pnlOPC.TabIndex = 11;
            // 
            // pnlImp
            // 
            this.pnlImp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlImp.FirstTimeInStep = true;
            this.pnlImp.frmSize = new System.Drawing.Size(172, 193);
            this.pnlImp.Location = new System.Drawing.Point(0, 257);
            this.pnlImp.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.pnlImp.Name = "pnlImp";
            this.pnlImp.Scalable = false;
            this.pnlImp.Size = new System.Drawing.Size(172, 193);
            this.pnlImp.TabIndex = 16;
            // 
            // pnlStats
            // 
            this.pnlStats.BackColor = System.Drawing.SystemColors.Control;
            this.pnlStats.FirstTimeInStep = true;
            this.pnlStats.frmSize = new System.Drawing.Size(191, 316);
            this.pnlStats.Location = new System.Drawing.Point(0, 134);
            this.pnlStats.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.pnlStats.Name = "pnlStats";
            this.pnlStats.Size = new System.Drawing.Size(191, 316);
            this.pnlStats.TabIndex = 11;
            // 
            // pnlTune
            // 
            this.pnlTune.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTune.FirstTimeInStep = true;
            this.pnlTune.frmSize = new System.Drawing.Size(423, 379);
            this.pnlTune.Location = new System.Drawing.Point(0, 71);
            this.pnlTune.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.pnlTune.Name = "pnlTune";
            this.pnlTune.Size = new System.Drawing.Size(423, 379);
            this.pnlTune.TabIndex = 13;
            // 
            // pnlmFit
            // 
            this.pnlmFit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlmFit.FirstTimeInStep = true;
            this.pnlmFit.frmSize = new System.Drawing.Size(460, 303);
            this.pnlmFit.Location = new System.Drawing.Point(0, 147);
            this.pnlmFit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.pnlmFit.Name = "pnlmFit";
            this.pnlmFit.Size = new System.Drawing.Size(460, 303);
            this.pnlmFit.TabIndex = 12;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel2.BackgroundImage")));
            this.tableLayoutPanel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.12782F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.87218F));
            this.tableLayoutPanel2.Controls.Add(this.btn_Next, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_Prev, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(756, 70);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(124, 61);
            this.tableLayoutPanel2.TabIndex = 8;
            // 
            // btn_Next
            // 
            this.btn_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Next.BackColor = System.Drawing.Color.Transparent;
            this.btn_Next.Image = ((System.Drawing.Image)(resources.GetObject("btn_Next.Image")));
            this.btn_Next.Location = new System.Drawing.Point(67, 3);
            this.btn_Next.Name = "btn_Next";
            this.btn_Next.Size = new System.Drawing.Size(54, 55);
            this.btn_Next.TabIndex = 3;
            this.btn_Next.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_Next.UseVisualStyleBackColor = false;
            this.btn_Next.Click += new System.EventHandler(this.btn_Next_Click);
            // 
            // btn_Prev
            // 
            this.btn_Prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Prev.BackColor = System.Drawing.Color.Transparent;
            this.btn_Prev.Image = ((System.Drawing.Image)(resources.GetObject("btn_Prev.Image")));
            this.btn_Prev.Location = new System.Drawing.Point(3, 3);
            this.btn_Prev.Name = "btn_Prev";
            this.btn_Prev.Size = new System.Drawing.Size(57, 55);
            this.btn_Prev.TabIndex = 2;
            this.btn_Prev.UseVisualStyleBackColor = false;
            this.btn_Prev.Click += new System.EventHandler(this.btn_Prev_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // sStrip
            // 
            this.sStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sBar_ServerName,
            this.sBar_ProdVersion});
            this.sStrip.Location = new System.Drawing.Point(0, 630);
            this.sStrip.Name = "sStrip";
            this.sStrip.Size = new System.Drawing.Size(892, 22);
            this.sStrip.TabIndex = 18;
            this.sStrip.Text = "statusStrip1";
            // 
            // sBar_ServerName
            // 
            this.sBar_ServerName.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.sBar_ServerName.Name = "sBar_ServerName";
            this.sBar_ServerName.Size = new System.Drawing.Size(786, 17);
            this.sBar_ServerName.Spring = true;
            this.sBar_ServerName.Text = "Connected To:  \\\\ComputerName\\PROGID";
            this.sBar_ServerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sBar_ProdVersion
            // 
            this.sBar_ProdVersion.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.sBar_ProdVersion.Name = "sBar_ProdVersion";
            this.sBar_ProdVersion.Size = new System.Drawing.Size(91, 17);
            this.sBar_ProdVersion.Text = "Product Version";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RightArrow.png");
            this.imageList1.Images.SetKeyName(1, "SaveFinish.png");
            // 
            // RibbonForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(174)))), ((int)(((byte)(181)))));
            this.ClientSize = new System.Drawing.Size(892, 652);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.sStrip);
            this.Controls.Add(this.c1Ribbon1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(900, 660);
            this.Name = "RibbonForm1";
            this.Text = "TUNER";
            this.VisualStyleHolder = C1.Win.C1Ribbon.VisualStyle.Office2007Black;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RibbonForm1_FormClosing);
            this.Load += new System.EventHandler(this.RibbonForm1_Load);
            this.VisibleChanged += new System.EventHandler(this.RibbonForm1_VisibleChanged);
            this.Resize += new System.EventHandler(this.RibbonForm1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.sStrip.ResumeLayout(false);
            this.sStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btn_Next;
        private System.Windows.Forms.Button btn_Prev;
        private TunerCommBase.TunerPanelBase pnlLoopSpec;
        private LP_Tuner.Page4_TuneTest pnlTune;
        private LP_Tuner.Page3_mFit pnlmFit;
        private LP_Tuner.Page2_6 pnlOPC;
        public LP_Tuner.Forms.Page2_Statistics pnlStats;
        private C1.Win.C1Ribbon.RibbonButton rBtn_ExitTuner;
        private C1.Win.C1Ribbon.RibbonButton rBtn_SaveSession;
        private C1.Win.C1Ribbon.RibbonButton rBtn_OpenSession;
        private C1.Win.C1Ribbon.RibbonTab ribbonTab1;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
        private TunerCommBase.TunerPanelBase pnlReport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private LP_Tuner.Page2_6 pnlImp;
        private System.Windows.Forms.StatusStrip sStrip;
        private System.Windows.Forms.ToolStripStatusLabel sBar_ServerName;
        private System.Windows.Forms.ToolStripStatusLabel sBar_ProdVersion;
        private System.Windows.Forms.ImageList imageList1;
        private C1.Win.C1Ribbon.RibbonButton rBtn_About;
        private C1.Win.C1Ribbon.RibbonButton rBtn_Help;
        public LP_Tuner.Forms.Page1_DataImport pnlDImport;
        private TunerCommBase.TunerPanelBase pnlWelcome;
        private C1.Win.C1Ribbon.RibbonButton rbtn_NewSession;
    }
}
