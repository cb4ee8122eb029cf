namespace LP_Tuner.Forms.Panels
{
    partial class scanPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            scanRefreshTimer.Dispose();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(scanPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.saveAndContinueButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.loopView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.continueStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cMnu_OpenLoopInNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.txt_Filter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblServerStatus = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.img_alternateOPC = new System.Windows.Forms.ImageList(this.components);
            this.lblOPCLoc = new System.Windows.Forms.TextBox();
            this.img_working = new System.Windows.Forms.ImageList(this.components);
            this.img_OPCList = new System.Windows.Forms.ImageList(this.components);
            this.btnScan = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.headerPanel1 = new HeaderPanel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loopView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.groupBox1.Controls.Add(this.saveAndContinueButton);
            this.groupBox1.Controls.Add(this.addButton);
            this.groupBox1.Controls.Add(this.loopView);
            this.groupBox1.Controls.Add(this.txt_Filter);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(347, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(350, 416);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Found Controllers (Select One to Continue)";
            // 
            // saveAndContinueButton
            // 
            this.saveAndContinueButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.saveAndContinueButton.Enabled = false;
            this.saveAndContinueButton.Image = ((System.Drawing.Image)(resources.GetObject("saveAndContinueButton.Image")));
            this.saveAndContinueButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.saveAndContinueButton.Location = new System.Drawing.Point(252, 372);
            this.saveAndContinueButton.Name = "saveAndContinueButton";
            this.saveAndContinueButton.Size = new System.Drawing.Size(92, 32);
            this.saveAndContinueButton.TabIndex = 2;
            this.saveAndContinueButton.Text = "Continue ";
            this.saveAndContinueButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.saveAndContinueButton.UseVisualStyleBackColor = true;
            this.saveAndContinueButton.Visible = false;
            this.saveAndContinueButton.EnabledChanged += new System.EventHandler(this.addButton_EnabledChanged);
            this.saveAndContinueButton.Click += new System.EventHandler(this.saveAndContinueButton_Click);
            // 
            // addButton
            // 
            this.addButton.Enabled = false;
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("addButton.Image")));
            this.addButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.addButton.Location = new System.Drawing.Point(5, 18);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(32, 32);
            this.addButton.TabIndex = 1;
            this.addButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.addButton, "Add To Favorites");
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.EnabledChanged += new System.EventHandler(this.addButton_EnabledChanged);
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // loopView
            // 
            this.loopView.AllowUserToAddRows = false;
            this.loopView.AllowUserToDeleteRows = false;
            this.loopView.AllowUserToResizeRows = false;
            this.loopView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loopView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.loopView.BackgroundColor = System.Drawing.Color.White;
            this.loopView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.loopView.ColumnHeadersHeight = 20;
            this.loopView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.loopView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3});
            this.loopView.ContextMenuStrip = this.contextMenuStrip1;
            this.loopView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.loopView.Location = new System.Drawing.Point(3, 57);
            this.loopView.Name = "loopView";
            this.loopView.ReadOnly = true;
            this.loopView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.loopView.RowHeadersVisible = false;
            this.loopView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.loopView.Size = new System.Drawing.Size(344, 353);
            this.loopView.TabIndex = 0;
            this.loopView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.loopView_CellMouseDown);
            this.loopView.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.loopView.EnabledChanged += new System.EventHandler(this.dataGridView1_EnabledChanged);
            this.loopView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.loopView_MouseDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 40F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Tag ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 86.41991F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Path";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "PID Type";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.continueStrip,
            this.toolStripSeparator1,
            this.saveStrip,
            this.toolStripSeparator2,
            this.cMnu_OpenLoopInNewWindow});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(221, 82);
            // 
            // continueStrip
            // 
            this.continueStrip.Image = ((System.Drawing.Image)(resources.GetObject("continueStrip.Image")));
            this.continueStrip.Name = "continueStrip";
            this.continueStrip.Size = new System.Drawing.Size(220, 22);
            this.continueStrip.Text = "Connect To Loop";
            this.continueStrip.Click += new System.EventHandler(this.continueStrip_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // saveStrip
            // 
            this.saveStrip.Image = ((System.Drawing.Image)(resources.GetObject("saveStrip.Image")));
            this.saveStrip.Name = "saveStrip";
            this.saveStrip.Size = new System.Drawing.Size(220, 22);
            this.saveStrip.Text = "Add To Favorites";
            this.saveStrip.Click += new System.EventHandler(this.saveStrip_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // cMnu_OpenLoopInNewWindow
            // 
            this.cMnu_OpenLoopInNewWindow.Image = ((System.Drawing.Image)(resources.GetObject("cMnu_OpenLoopInNewWindow.Image")));
            this.cMnu_OpenLoopInNewWindow.Name = "cMnu_OpenLoopInNewWindow";
            this.cMnu_OpenLoopInNewWindow.Size = new System.Drawing.Size(220, 22);
            this.cMnu_OpenLoopInNewWindow.Text = "Open Loop In New Window";
            this.cMnu_OpenLoopInNewWindow.Click += new System.EventHandler(this.cMnu_OpenLoopInNewWindow_Click);
            // 
            // txt_Filter
            // 
            this.txt_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Filter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.txt_Filter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txt_Filter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Filter.Location = new System.Drawing.Point(168, 24);
            this.txt_Filter.MaximumSize = new System.Drawing.Size(179, 17);
            this.txt_Filter.MinimumSize = new System.Drawing.Size(179, 22);
            this.txt_Filter.Name = "txt_Filter";
            this.txt_Filter.Size = new System.Drawing.Size(179, 21);
            this.txt_Filter.TabIndex = 26;
            this.txt_Filter.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txt_Filter.Enter += new System.EventHandler(this.txtFilter_Enter);
            this.txt_Filter.Leave += new System.EventHandler(this.txtFilter_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(131, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Filter:";
            // 
            // lblServerStatus
            // 
            this.lblServerStatus.Location = new System.Drawing.Point(6, 14);
            this.lblServerStatus.Name = "lblServerStatus";
            this.lblServerStatus.Size = new System.Drawing.Size(257, 18);
            this.lblServerStatus.TabIndex = 31;
            this.lblServerStatus.Text = "No Server Selected";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.img_alternateOPC;
            this.treeView1.Location = new System.Drawing.Point(4, 57);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(337, 306);
            this.treeView1.TabIndex = 28;
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // img_alternateOPC
            // 
            this.img_alternateOPC.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_alternateOPC.ImageStream")));
            this.img_alternateOPC.TransparentColor = System.Drawing.Color.Black;
            this.img_alternateOPC.Images.SetKeyName(0, "Blue_QuestionMark.bmp");
            this.img_alternateOPC.Images.SetKeyName(1, "Progress_1.bmp");
            this.img_alternateOPC.Images.SetKeyName(2, "Progress_2.bmp");
            this.img_alternateOPC.Images.SetKeyName(3, "Progress_3.bmp");
            this.img_alternateOPC.Images.SetKeyName(4, "Progress_4.bmp");
            this.img_alternateOPC.Images.SetKeyName(5, "Progress_5.bmp");
            this.img_alternateOPC.Images.SetKeyName(6, "Progress_6.bmp");
            this.img_alternateOPC.Images.SetKeyName(7, "Progress_7.bmp");
            this.img_alternateOPC.Images.SetKeyName(8, "Progress_8.bmp");
            this.img_alternateOPC.Images.SetKeyName(9, "Progress_9.bmp");
            this.img_alternateOPC.Images.SetKeyName(10, "Progress_10.bmp");
            this.img_alternateOPC.Images.SetKeyName(11, "Progress_11.bmp");
            this.img_alternateOPC.Images.SetKeyName(12, "Folder_Check.bmp");
            this.img_alternateOPC.Images.SetKeyName(13, "Item_Checked.bmp");
            // 
            // lblOPCLoc
            // 
            this.lblOPCLoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOPCLoc.BackColor = System.Drawing.SystemColors.Control;
            this.lblOPCLoc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblOPCLoc.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOPCLoc.ForeColor = System.Drawing.Color.DarkGray;
            this.lblOPCLoc.Location = new System.Drawing.Point(3, 39);
            this.lblOPCLoc.Name = "lblOPCLoc";
            this.lblOPCLoc.Size = new System.Drawing.Size(337, 10);
            this.lblOPCLoc.TabIndex = 30;
            // 
            // img_working
            // 
            this.img_working.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_working.ImageStream")));
            this.img_working.TransparentColor = System.Drawing.Color.Transparent;
            this.img_working.Images.SetKeyName(0, "Search_00.png");
            this.img_working.Images.SetKeyName(1, "Search_01.png");
            this.img_working.Images.SetKeyName(2, "Search_02.png");
            this.img_working.Images.SetKeyName(3, "Search_03.png");
            this.img_working.Images.SetKeyName(4, "Search_04.png");
            this.img_working.Images.SetKeyName(5, "Search_05.png");
            this.img_working.Images.SetKeyName(6, "Search_06.png");
            this.img_working.Images.SetKeyName(7, "Search_07.png");
            this.img_working.Images.SetKeyName(8, "Search_08.png");
            this.img_working.Images.SetKeyName(9, "Search_09.png");
            this.img_working.Images.SetKeyName(10, "Search_10.png");
            this.img_working.Images.SetKeyName(11, "Search_11.png");
            this.img_working.Images.SetKeyName(12, "Search_12.png");
            this.img_working.Images.SetKeyName(13, "Search_13.png");
            this.img_working.Images.SetKeyName(14, "Search_14.png");
            this.img_working.Images.SetKeyName(15, "Search_15.png");
            this.img_working.Images.SetKeyName(16, "Search_16.png");
            this.img_working.Images.SetKeyName(17, "Search_17.png");
            this.img_working.Images.SetKeyName(18, "Search_18.png");
            this.img_working.Images.SetKeyName(19, "Search_19.png");
            this.img_working.Images.SetKeyName(20, "Search_20.png");
            this.img_working.Images.SetKeyName(21, "Search_21.png");
            this.img_working.Images.SetKeyName(22, "Search_22.png");
            this.img_working.Images.SetKeyName(23, "Search_23.png");
            this.img_working.Images.SetKeyName(24, "Search_24.png");
            this.img_working.Images.SetKeyName(25, "Search_25.png");
            this.img_working.Images.SetKeyName(26, "Search_26.png");
            this.img_working.Images.SetKeyName(27, "Search_27.png");
            // 
            // img_OPCList
            // 
            this.img_OPCList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img_OPCList.ImageStream")));
            this.img_OPCList.TransparentColor = System.Drawing.Color.Transparent;
            this.img_OPCList.Images.SetKeyName(0, "01.ico");
            this.img_OPCList.Images.SetKeyName(1, "22.ico");
            this.img_OPCList.Images.SetKeyName(2, "23.ico");
            this.img_OPCList.Images.SetKeyName(3, "24.ico");
            this.img_OPCList.Images.SetKeyName(4, "02.ico");
            this.img_OPCList.Images.SetKeyName(5, "26.ico");
            this.img_OPCList.Images.SetKeyName(6, "27.ico");
            this.img_OPCList.Images.SetKeyName(7, "28.ico");
            // 
            // btnScan
            // 
            this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScan.Image = ((System.Drawing.Image)(resources.GetObject("btnScan.Image")));
            this.btnScan.Location = new System.Drawing.Point(3, 369);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(337, 44);
            this.btnScan.TabIndex = 29;
            this.btnScan.Text = "Scan For PID Controllers";
            this.btnScan.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.lblServerStatus);
            this.groupBox2.Controls.Add(this.lblOPCLoc);
            this.groupBox2.Controls.Add(this.btnScan);
            this.groupBox2.Controls.Add(this.treeView1);
            this.groupBox2.Location = new System.Drawing.Point(0, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(343, 416);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            // 
            // headerPanel1
            // 
            this.headerPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerPanel1.DescriptionText = "automatically scan the OPC Server for control loops.";
            this.headerPanel1.HeaderText = "Scan:";
            this.headerPanel1.Location = new System.Drawing.Point(0, 0);
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.Size = new System.Drawing.Size(703, 45);
            this.headerPanel1.TabIndex = 32;
            // 
            // scanPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.headerPanel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "scanPanel";
            this.Size = new System.Drawing.Size(703, 462);
            this.Resize += new System.EventHandler(this.scanPanel_Resize);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loopView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView loopView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Filter;
        private System.Windows.Forms.Label lblServerStatus;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.TextBox lblOPCLoc;
        private System.Windows.Forms.ImageList img_working;
        private System.Windows.Forms.ImageList img_alternateOPC;
        private System.Windows.Forms.ImageList img_OPCList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem saveStrip;
        private System.Windows.Forms.ToolStripMenuItem continueStrip;
        private HeaderPanel headerPanel1;
        private System.Windows.Forms.Button saveAndContinueButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cMnu_OpenLoopInNewWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
