namespace LP_Tuner
{
    partial class Page5_Report
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page5_Report));
            this.preview = new PdfSharp.Forms.PagePreview();
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtReport = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup5 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rBtn_PrevPage = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_NextPage = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup6 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rBtn_SaveReport = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton6 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rchk_ShowTuningLog = new C1.Win.C1Ribbon.RibbonCheckBox();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rBtn_SaveSession = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rBtn_ZoomIn = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_ZoomOut = new C1.Win.C1Ribbon.RibbonButton();
            this.rTgl_FitPage = new C1.Win.C1Ribbon.RibbonToggleButton();
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.SuspendLayout();
            // 
            // preview
            // 
            this.preview.AutoScroll = true;
            this.preview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.preview.DesktopColor = System.Drawing.SystemColors.ControlDark;
            this.preview.Location = new System.Drawing.Point(0, 146);
            this.preview.Name = "preview";
            this.preview.PageColor = System.Drawing.Color.GhostWhite;
            this.preview.Size = new System.Drawing.Size(528, 335);
            this.preview.TabIndex = 0;
            this.preview.ZoomPercent = 27;
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtReport);
            this.c1Ribbon1.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Black;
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
            // rtReport
            // 
            this.rtReport.Groups.Add(this.ribbonGroup5);
            this.rtReport.Groups.Add(this.ribbonGroup6);
            this.rtReport.Groups.Add(this.ribbonGroup1);
            this.rtReport.Groups.Add(this.ribbonGroup2);
            this.rtReport.ID = "rtReport";
            this.rtReport.Text = "Report";
            // 
            // ribbonGroup5
            // 
            this.ribbonGroup5.ID = "ribbonGroup5";
            this.ribbonGroup5.Items.Add(this.rBtn_PrevPage);
            this.ribbonGroup5.Items.Add(this.rBtn_NextPage);
            this.ribbonGroup5.Text = "Page";
            // 
            // rBtn_PrevPage
            // 
            this.rBtn_PrevPage.Enabled = false;
            this.rBtn_PrevPage.ID = "rBtn_PrevPage";
            this.rBtn_PrevPage.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_PrevPage.SmallImage")));
            this.rBtn_PrevPage.Text = "previous page";
            this.rBtn_PrevPage.Click += new System.EventHandler(this.rBtn_PrevPage_Click);
            // 
            // rBtn_NextPage
            // 
            this.rBtn_NextPage.ID = "rBtn_NextPage";
            this.rBtn_NextPage.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_NextPage.SmallImage")));
            this.rBtn_NextPage.Text = "next page";
            this.rBtn_NextPage.Click += new System.EventHandler(this.rBtn_NextPage_Click);
            // 
            // ribbonGroup6
            // 
            this.ribbonGroup6.ID = "ribbonGroup6";
            this.ribbonGroup6.Items.Add(this.rBtn_SaveReport);
            this.ribbonGroup6.Items.Add(this.ribbonButton6);
            this.ribbonGroup6.Items.Add(this.ribbonSeparator1);
            this.ribbonGroup6.Items.Add(this.rchk_ShowTuningLog);
            this.ribbonGroup6.Text = "Report";
            // 
            // rBtn_SaveReport
            // 
            this.rBtn_SaveReport.ID = "rBtn_SaveReport";
            this.rBtn_SaveReport.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SaveReport.LargeImage")));
            this.rBtn_SaveReport.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SaveReport.SmallImage")));
            this.rBtn_SaveReport.Text = "Save Report";
            this.rBtn_SaveReport.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rBtn_SaveReport.Click += new System.EventHandler(this.rBtn_SaveReport_Click);
            // 
            // ribbonButton6
            // 
            this.ribbonButton6.ID = "ribbonButton6";
            this.ribbonButton6.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.LargeImage")));
            this.ribbonButton6.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.SmallImage")));
            this.ribbonButton6.Text = "Print Report";
            this.ribbonButton6.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonButton6.Visible = false;
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.ID = "ribbonSeparator1";
            // 
            // rchk_ShowTuningLog
            // 
            this.rchk_ShowTuningLog.ID = "rchk_ShowTuningLog";
            this.rchk_ShowTuningLog.Text = "Include Tuning Log";
            this.rchk_ShowTuningLog.CheckedChanged += new System.EventHandler(this.rchk_ShowTuningLog_CheckedChanged);
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.ID = "ribbonGroup1";
            this.ribbonGroup1.Items.Add(this.rBtn_SaveSession);
            this.ribbonGroup1.Text = "Group";
            this.ribbonGroup1.Visible = false;
            // 
            // rBtn_SaveSession
            // 
            this.rBtn_SaveSession.ID = "rBtn_SaveSession";
            this.rBtn_SaveSession.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SaveSession.SmallImage")));
            this.rBtn_SaveSession.Text = "Button";
            this.rBtn_SaveSession.Click += new System.EventHandler(this.rBtn_SaveSession_Click);
            // 
            // ribbonGroup2
            // 
            this.ribbonGroup2.ID = "ribbonGroup2";
            this.ribbonGroup2.Items.Add(this.rBtn_ZoomIn);
            this.ribbonGroup2.Items.Add(this.rBtn_ZoomOut);
            this.ribbonGroup2.Items.Add(this.rTgl_FitPage);
            this.ribbonGroup2.Text = "Zoom";
            // 
            // rBtn_ZoomIn
            // 
            this.rBtn_ZoomIn.ID = "rBtn_ZoomIn";
            this.rBtn_ZoomIn.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_ZoomIn.SmallImage")));
            this.rBtn_ZoomIn.Text = "Zoom In";
            this.rBtn_ZoomIn.Click += new System.EventHandler(this.rBtn_ZoomIn_Click);
            // 
            // rBtn_ZoomOut
            // 
            this.rBtn_ZoomOut.ID = "rBtn_ZoomOut";
            this.rBtn_ZoomOut.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_ZoomOut.SmallImage")));
            this.rBtn_ZoomOut.Text = "Zoom Out";
            this.rBtn_ZoomOut.Click += new System.EventHandler(this.rBtn_ZoomOut_Click);
            // 
            // rTgl_FitPage
            // 
            this.rTgl_FitPage.ID = "rTgl_FitPage";
            this.rTgl_FitPage.Pressed = true;
            this.rTgl_FitPage.SmallImage = ((System.Drawing.Image)(resources.GetObject("rTgl_FitPage.SmallImage")));
            this.rTgl_FitPage.Text = "Fit Page";
            this.rTgl_FitPage.PressedChanged += new System.EventHandler(this.rTgl_FitPage_PressedChanged);
            this.rTgl_FitPage.Click += new System.EventHandler(this.rTgl_FitPage_Click);
            // 
            // Page5_Report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1Ribbon1);
            this.Controls.Add(this.preview);
            this.Name = "Page5_Report";
            this.Size = new System.Drawing.Size(666, 484);
            this.Resize += new System.EventHandler(this.Page5_Report_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        private C1.Win.C1Ribbon.RibbonTab rtReport;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup5;
        private C1.Win.C1Ribbon.RibbonButton rBtn_PrevPage;
        private C1.Win.C1Ribbon.RibbonButton rBtn_NextPage;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup6;
        private C1.Win.C1Ribbon.RibbonButton rBtn_SaveReport;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton6;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
        private C1.Win.C1Ribbon.RibbonButton rBtn_SaveSession;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup2;
        private C1.Win.C1Ribbon.RibbonButton rBtn_ZoomIn;
        private C1.Win.C1Ribbon.RibbonButton rBtn_ZoomOut;
        private C1.Win.C1Ribbon.RibbonToggleButton rTgl_FitPage;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator1;
        private C1.Win.C1Ribbon.RibbonCheckBox rchk_ShowTuningLog;
    }
}
