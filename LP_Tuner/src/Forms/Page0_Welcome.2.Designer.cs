namespace LP_Tuner.Forms
{
	partial class Page0_Welcome
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page0_Welcome));
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtDImport = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton2 = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtnStats = new C1.Win.C1Ribbon.RibbonButton();
            this.btnLive = new System.Windows.Forms.Button();
            this.btnFile = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lbl_ToolkitWarning = new System.Windows.Forms.Label();
            this.btn_LaunchStatistics = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtDImport);
            // 
            // ribbonApplicationMenu1
            // 
            this.ribbonApplicationMenu1.ID = "ribbonApplicationMenu1";
            // 
            // ribbonConfigToolBar1
            // 
            this.ribbonConfigToolBar1.ID = "ribbonConfigToolBar1";
            // 
            // ribbonQat1
            // 
            this.ribbonQat1.ID = "ribbonQat1";
            // 
            // rtDImport
            // 
            this.rtDImport.Groups.Add(this.ribbonGroup1);
            this.rtDImport.ID = "rtDImport";
            this.rtDImport.Text = "Start";
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.ID = "ribbonGroup1";
            this.ribbonGroup1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonGroup1.Image")));
            this.ribbonGroup1.Items.Add(this.ribbonButton1);
            this.ribbonGroup1.Items.Add(this.ribbonButton2);
            this.ribbonGroup1.Items.Add(this.rbtnStats);
            this.ribbonGroup1.Text = "Select Data Source";
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.ID = "ribbonButton1";
            this.ribbonButton1.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.LargeImage")));
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Text = "Live Data";
            this.ribbonButton1.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonButton1.Click += new System.EventHandler(this.btnLive_Click);
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.ID = "ribbonButton2";
            this.ribbonButton2.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.LargeImage")));
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            this.ribbonButton2.Text = "Tune From File";
            this.ribbonButton2.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonButton2.Click += new System.EventHandler(this.button2_Click);
            // 
            // rbtnStats
            // 
            this.rbtnStats.ID = "rbtnStats";
            this.rbtnStats.LargeImage = ((System.Drawing.Image)(resources.GetObject("rbtnStats.LargeImage")));
            this.rbtnStats.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtnStats.SmallImage")));
            this.rbtnStats.Text = "Statistics From File";
            this.rbtnStats.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtnStats.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnLive
            // 
            this.btnLive.BackColor = System.Drawing.SystemColors.Control;
            this.btnLive.Image = ((System.Drawing.Image)(resources.GetObject("btnLive.Image")));
            this.btnLive.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnLive.Location = new System.Drawing.Point(16, 213);
            this.btnLive.Name = "btnLive";
            this.btnLive.Size = new System.Drawing.Size(266, 272);
            this.btnLive.TabIndex = 2;
            this.btnLive.Text = "Connect with a Live Process and Collect Data";
            this.btnLive.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLive.UseVisualStyleBackColor = false;
            this.btnLive.Click += new System.EventHandler(this.btnLive_Click);
            // 
            // btnFile
            // 
            this.btnFile.BackColor = System.Drawing.SystemColors.Control;
            this.btnFile.Image = ((System.Drawing.Image)(resources.GetObject("btnFile.Image")));
            this.btnFile.Location = new System.Drawing.Point(288, 213);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new System.Drawing.Size(266, 272);
            this.btnFile.TabIndex = 3;
            this.btnFile.Text = "Tune From a Data File";
            this.btnFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFile.UseVisualStyleBackColor = false;
            this.btnFile.Click += new System.EventHandler(this.button2_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Tuner Data Files|*.txt;*.csv;*.dbf;*.xml|Text Files (*.txt)|*.txt|Comma Seperated" +
                " Values (*.csv)|*.csv|DBF File (*.dbf)|*.dbf|Tuning Session File (*.xml)|*.xml" +
                "|All File (*.*)|*.*";
            // 
            // lbl_ToolkitWarning
            // 
            this.lbl_ToolkitWarning.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lbl_ToolkitWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ToolkitWarning.Location = new System.Drawing.Point(34, 500);
            this.lbl_ToolkitWarning.Name = "lbl_ToolkitWarning";
            this.lbl_ToolkitWarning.Size = new System.Drawing.Size(748, 76);
            this.lbl_ToolkitWarning.TabIndex = 9;
            this.lbl_ToolkitWarning.Text = "This version of LOOP-PRO TUNER is only for current Fabrikam Controls OEM Toolkit" +
                " Subscribers.  All others are prohibited from using the software.";
            this.lbl_ToolkitWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_ToolkitWarning.Visible = false;
            // 
            // btn_LaunchStatistics
            // 
            this.btn_LaunchStatistics.Image = ((System.Drawing.Image)(resources.GetObject("btn_LaunchStatistics.Image")));
            this.btn_LaunchStatistics.Location = new System.Drawing.Point(560, 213);
            this.btn_LaunchStatistics.Name = "btn_LaunchStatistics";
            this.btn_LaunchStatistics.Size = new System.Drawing.Size(255, 272);
            this.btn_LaunchStatistics.TabIndex = 11;
            this.btn_LaunchStatistics.Text = "Analyze Statistics from a Data File";
            this.btn_LaunchStatistics.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_LaunchStatistics.UseVisualStyleBackColor = true;
            this.btn_LaunchStatistics.Click += new System.EventHandler(this.button2_Click);
            // 
            // Page0_Welcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnLive);
            this.Controls.Add(this.btnFile);
            this.Controls.Add(this.lbl_ToolkitWarning);
            this.Controls.Add(this.btn_LaunchStatistics);
            this.Controls.Add(this.c1Ribbon1);
            this.Name = "Page0_Welcome";
            this.Size = new System.Drawing.Size(825, 590);
            this.Resize += new System.EventHandler(this.Page0_Welcome_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private C1.Win.C1Ribbon.RibbonTab myRTab;
        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        private C1.Win.C1Ribbon.RibbonTab rtDImport;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
		private System.Windows.Forms.Button btnLive;
		private System.Windows.Forms.Button btnFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton1;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton2;
		private System.Windows.Forms.Label lbl_ToolkitWarning;
        private System.Windows.Forms.Button btn_LaunchStatistics;
        private C1.Win.C1Ribbon.RibbonButton rbtnStats;
	}
}
