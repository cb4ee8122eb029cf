namespace LP_Tuner
{
    partial class Page3_mFit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (fits != null)
            {
                foreach (JalsaLia.mFitDataTag fit in fits)
                {
                    fit.FitStatusChanged -= new JalsaLia.mFitDataTag.FitStatusChangedEventHandler(Fits_StatusChanged);
                    fit.Dispose();
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page3_mFit));
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.trend1 = new JalsaLia.Trend();
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtFit = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup3 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonSplitButton1 = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rBtn_FOPDT = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_FOPDTInt = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_SOPDT = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_SOLead = new C1.Win.C1Ribbon.RibbonButton();
            this.tglAutoFit = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup71 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonButton31 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton41 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonButton51 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.chk_ShowSetPoint = new C1.Win.C1Ribbon.RibbonCheckBox();
            this.rBtn_UpdateTrend = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_Zoom = new C1.Win.C1Ribbon.RibbonButton();
            this.gb_CompositeModel = new JalsaLia.FlashyGroupBox();
            this.lbl_Param4_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param3_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param4_Image = new System.Windows.Forms.Label();
            this.lbl_Param3_Image = new System.Windows.Forms.Label();
            this.pb_Param4_Error = new System.Windows.Forms.PictureBox();
            this.pb_Param3_Error = new System.Windows.Forms.PictureBox();
            this.lbl_Param2_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param1_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param0_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param2_Image = new System.Windows.Forms.Label();
            this.lbl_Param1_Image = new System.Windows.Forms.Label();
            this.lbl_Param0_Image = new System.Windows.Forms.Label();
            this.pb_Param2_Error = new System.Windows.Forms.PictureBox();
            this.pb_Param1_Error = new System.Windows.Forms.PictureBox();
            this.pb_Param0_Error = new System.Windows.Forms.PictureBox();
            this.FpSpread1 = new FarPoint.Win.Spread.FpSpread();
            this.sht1 = new FarPoint.Win.Spread.SheetView();
            this.tmrProgressBarUpdate = new System.Windows.Forms.Timer(this.components);
            this.tmrSpinRefresh = new System.Windows.Forms.Timer(this.components);
            this.c1ContextMenu1 = new C1.Win.C1Command.C1ContextMenu();
            this.c1CommandLink1 = new C1.Win.C1Command.C1CommandLink();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.gb_CompositeModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param4_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param3_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param2_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param1_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param0_Error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FpSpread1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sht1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.trend1);
            this.splitContainer2.Panel1.Controls.Add(this.c1Ribbon1);
            this.splitContainer2.Panel1.Controls.Add(this.gb_CompositeModel);
            this.splitContainer2.Panel2.Controls.Add(this.FpSpread1);
            this.splitContainer2.Panel2.Resize += new System.EventHandler(this.splitContainer2_Panel2_Resize);
            this.splitContainer2.Size = new System.Drawing.Size(935, 528);
            this.splitContainer2.SplitterDistance = 379;
            this.splitContainer2.TabIndex = 1;
            // 
            // trend1
            // 
            this.trend1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trend1.Location = new System.Drawing.Point(0, 210);
            this.trend1.Name = "trend1";
            this.trend1.Size = new System.Drawing.Size(935, 167);
            this.trend1.TabIndex = 2;
            this.trend1.Text = "trend1";
            this.trend1.TimeUnit = JalsaLia.Trend.TimeUnits.Seconds;
            this.trend1.PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(this.trend1_PeZoomIn);
            this.trend1.PeZoomOut += new Gigasoft.ProEssentials.Pesgo.ZoomOutEventHandler(this.trend1_PeZoomOut);
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtFit);
            this.c1Ribbon1.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Silver;
            this.c1Ribbon1.Resize += new System.EventHandler(this.c1Ribbon1_Resize);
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
            // rtFit
            // 
            this.rtFit.Groups.Add(this.ribbonGroup3);
            this.rtFit.Groups.Add(this.ribbonGroup71);
            this.rtFit.Groups.Add(this.ribbonGroup1);
            this.rtFit.ID = "rtFit";
            this.rtFit.Text = "Fit Model";
            // 
            // ribbonGroup3
            // 
            this.ribbonGroup3.ID = "ribbonGroup3";
            this.ribbonGroup3.Items.Add(this.ribbonSplitButton1);
            this.ribbonGroup3.Items.Add(this.tglAutoFit);
            this.ribbonGroup3.Items.Add(this.ribbonButton1);
            this.ribbonGroup3.Text = "Model ";
            // 
            // ribbonSplitButton1
            // 
            this.ribbonSplitButton1.ID = "ribbonSplitButton1";
            this.ribbonSplitButton1.Items.Add(this.rBtn_FOPDT);
            this.ribbonSplitButton1.Items.Add(this.rBtn_FOPDTInt);
            this.ribbonSplitButton1.Items.Add(this.rBtn_SOPDT);
            this.ribbonSplitButton1.Items.Add(this.rBtn_SOLead);
            this.ribbonSplitButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonSplitButton1.SmallImage")));
            this.ribbonSplitButton1.Text = "Non-Integrating Model";
            this.ribbonSplitButton1.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonSplitButton1.Click += new System.EventHandler(this.ribbonSplitButton1_Click);
            // 
            // rBtn_FOPDT
            // 
            this.rBtn_FOPDT.ID = "rBtn_FOPDT";
            this.rBtn_FOPDT.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBtn_FOPDT.LargeImage")));
            this.rBtn_FOPDT.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_FOPDT.SmallImage")));
            this.rBtn_FOPDT.Text = "Non-Integrating Model";
            this.rBtn_FOPDT.Click += new System.EventHandler(this.ChooseModel_Click);
            // 
            // rBtn_FOPDTInt
            // 
            this.rBtn_FOPDTInt.ID = "rBtn_FOPDTInt";
            this.rBtn_FOPDTInt.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_FOPDTInt.SmallImage")));
            this.rBtn_FOPDTInt.Text = "Integrating Model";
            this.rBtn_FOPDTInt.Click += new System.EventHandler(this.ChooseModel_Click);
            // 
            // rBtn_SOPDT
            // 
            this.rBtn_SOPDT.ID = "rBtn_SOPDT";
            this.rBtn_SOPDT.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SOPDT.SmallImage")));
            this.rBtn_SOPDT.Text = "SOPDTInt";
            this.rBtn_SOPDT.Visible = false;
            this.rBtn_SOPDT.Click += new System.EventHandler(this.ChooseModel_Click);
            // 
            // rBtn_SOLead
            // 
            this.rBtn_SOLead.ID = "rBtn_SOLead";
            this.rBtn_SOLead.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_SOLead.SmallImage")));
            this.rBtn_SOLead.Text = "SOPDT Lead";
            this.rBtn_SOLead.Visible = false;
            this.rBtn_SOLead.Click += new System.EventHandler(this.ChooseModel_Click);
            // 
            // tglAutoFit
            // 
            this.tglAutoFit.ID = "tglAutoFit";
            this.tglAutoFit.LargeImage = ((System.Drawing.Image)(resources.GetObject("tglAutoFit.LargeImage")));
            this.tglAutoFit.Pressed = true;
            this.tglAutoFit.SmallImage = ((System.Drawing.Image)(resources.GetObject("tglAutoFit.SmallImage")));
            this.tglAutoFit.Text = "Autofit";
            this.tglAutoFit.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.tglAutoFit.Click += new System.EventHandler(this.tglAutoFit_Click);
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.ID = "ribbonButton1";
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Text = "Fit Model to Window";
            this.ribbonButton1.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonButton1.Click += new System.EventHandler(this.ribbonButton1_Click_1);
            // 
            // ribbonGroup71
            // 
            this.ribbonGroup71.ID = "ribbonGroup71";
            this.ribbonGroup71.Items.Add(this.ribbonButton31);
            this.ribbonGroup71.Items.Add(this.ribbonButton41);
            this.ribbonGroup71.Items.Add(this.ribbonButton51);
            this.ribbonGroup71.Text = "Plot ";
            // 
            // ribbonButton31
            // 
            this.ribbonButton31.ID = "ribbonButton31";
            this.ribbonButton31.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton31.SmallImage")));
            this.ribbonButton31.Text = "Plot Options";
            this.ribbonButton31.Click += new System.EventHandler(this.ribbonButton31_Click);
            // 
            // ribbonButton41
            // 
            this.ribbonButton41.ID = "ribbonButton41";
            this.ribbonButton41.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton41.SmallImage")));
            this.ribbonButton41.Text = "Copy Plot";
            this.ribbonButton41.Click += new System.EventHandler(this.ribbonButton41_Click);
            // 
            // ribbonButton51
            // 
            this.ribbonButton51.ID = "ribbonButton51";
            this.ribbonButton51.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton51.SmallImage")));
            this.ribbonButton51.Text = "Print Plot";
            this.ribbonButton51.Click += new System.EventHandler(this.ribbonButton51_Click);
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.ID = "ribbonGroup1";
            this.ribbonGroup1.Items.Add(this.chk_ShowSetPoint);
            this.ribbonGroup1.Items.Add(this.rBtn_UpdateTrend);
            this.ribbonGroup1.Items.Add(this.rBtn_Zoom);
            this.ribbonGroup1.Text = "Data";
            // 
            // chk_ShowSetPoint
            // 
            this.chk_ShowSetPoint.ID = "chk_ShowSetPoint";
            this.chk_ShowSetPoint.Text = "Show Set Point";
            this.chk_ShowSetPoint.CheckedChanged += new System.EventHandler(this.chk_ShowSetPoint_CheckedChanged);
            // 
            // rBtn_UpdateTrend
            // 
            this.rBtn_UpdateTrend.ID = "rBtn_UpdateTrend";
            this.rBtn_UpdateTrend.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_UpdateTrend.SmallImage")));
            this.rBtn_UpdateTrend.Text = "Update Trend";
            this.rBtn_UpdateTrend.ToolTip = "Update Trend with New Process Data";
            this.rBtn_UpdateTrend.Click += new System.EventHandler(this.ribbonButton1_Click);
            // 
            // rBtn_Zoom
            // 
            this.rBtn_Zoom.ID = "rBtn_Zoom";
            this.rBtn_Zoom.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_Zoom.SmallImage")));
            this.rBtn_Zoom.Text = "Zoom In";
            this.rBtn_Zoom.Click += new System.EventHandler(this.rBtn_Zoom_Click);
            // 
            // gb_CompositeModel
            // 
            this.gb_CompositeModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_CompositeModel.Controls.Add(this.lbl_Param4_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param3_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param4_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param3_Image);
            this.gb_CompositeModel.Controls.Add(this.pb_Param4_Error);
            this.gb_CompositeModel.Controls.Add(this.pb_Param3_Error);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param2_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param1_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param0_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param2_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param1_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param0_Image);
            this.gb_CompositeModel.Controls.Add(this.pb_Param2_Error);
            this.gb_CompositeModel.Controls.Add(this.pb_Param1_Error);
            this.gb_CompositeModel.Controls.Add(this.pb_Param0_Error);
            this.gb_CompositeModel.Location = new System.Drawing.Point(3, 140);
            this.gb_CompositeModel.Name = "gb_CompositeModel";
            this.gb_CompositeModel.Size = new System.Drawing.Size(927, 38);
            this.gb_CompositeModel.TabIndex = 1;
            this.gb_CompositeModel.TabStop = false;
            this.gb_CompositeModel.Text = "Composite Model";
            // 
            // lbl_Param4_Value
            // 
            this.lbl_Param4_Value.BackColor = System.Drawing.Color.White;
            this.lbl_Param4_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Param4_Value.Location = new System.Drawing.Point(799, 14);
            this.lbl_Param4_Value.Name = "lbl_Param4_Value";
            this.lbl_Param4_Value.Size = new System.Drawing.Size(106, 20);
            this.lbl_Param4_Value.TabIndex = 24;
            this.lbl_Param4_Value.Text = "label1";
            this.lbl_Param4_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Param3_Value
            // 
            this.lbl_Param3_Value.BackColor = System.Drawing.Color.White;
            this.lbl_Param3_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Param3_Value.Location = new System.Drawing.Point(612, 14);
            this.lbl_Param3_Value.Name = "lbl_Param3_Value";
            this.lbl_Param3_Value.Size = new System.Drawing.Size(106, 20);
            this.lbl_Param3_Value.TabIndex = 23;
            this.lbl_Param3_Value.Text = "label1";
            this.lbl_Param3_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Param4_Image
            // 
            this.lbl_Param4_Image.Location = new System.Drawing.Point(742, 17);
            this.lbl_Param4_Image.Name = "lbl_Param4_Image";
            this.lbl_Param4_Image.Size = new System.Drawing.Size(51, 13);
            this.lbl_Param4_Image.TabIndex = 22;
            this.lbl_Param4_Image.Text = "Param5";
            // 
            // lbl_Param3_Image
            // 
            this.lbl_Param3_Image.Location = new System.Drawing.Point(555, 17);
            this.lbl_Param3_Image.Name = "lbl_Param3_Image";
            this.lbl_Param3_Image.Size = new System.Drawing.Size(51, 13);
            this.lbl_Param3_Image.TabIndex = 21;
            this.lbl_Param3_Image.Text = "Param4";
            // 
            // pb_Param4_Error
            // 
            this.pb_Param4_Error.Image = windowFitIcons.Error_Medium;
            this.pb_Param4_Error.Location = new System.Drawing.Point(904, 15);
            this.pb_Param4_Error.Name = "pb_Param4_Error";
            this.pb_Param4_Error.Size = new System.Drawing.Size(19, 19);
            this.pb_Param4_Error.TabIndex = 26;
            this.pb_Param4_Error.TabStop = false;
            // 
            // pb_Param3_Error
            // 
            this.pb_Param3_Error.Image = windowFitIcons.Error_Medium;
            this.pb_Param3_Error.Location = new System.Drawing.Point(717, 15);
            this.pb_Param3_Error.Name = "pb_Param3_Error";
            this.pb_Param3_Error.Size = new System.Drawing.Size(19, 19);
            this.pb_Param3_Error.TabIndex = 25;
            this.pb_Param3_Error.TabStop = false;
            // 
            // lbl_Param2_Value
            // 
            this.lbl_Param2_Value.BackColor = System.Drawing.Color.White;
            this.lbl_Param2_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Param2_Value.Location = new System.Drawing.Point(427, 14);
            this.lbl_Param2_Value.Name = "lbl_Param2_Value";
            this.lbl_Param2_Value.Size = new System.Drawing.Size(106, 20);
            this.lbl_Param2_Value.TabIndex = 17;
            this.lbl_Param2_Value.Text = "label1";
            this.lbl_Param2_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Param1_Value
            // 
            this.lbl_Param1_Value.BackColor = System.Drawing.Color.White;
            this.lbl_Param1_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Param1_Value.Location = new System.Drawing.Point(240, 14);
            this.lbl_Param1_Value.Name = "lbl_Param1_Value";
            this.lbl_Param1_Value.Size = new System.Drawing.Size(106, 20);
            this.lbl_Param1_Value.TabIndex = 16;
            this.lbl_Param1_Value.Text = "label1";
            this.lbl_Param1_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Param0_Value
            // 
            this.lbl_Param0_Value.BackColor = System.Drawing.Color.White;
            this.lbl_Param0_Value.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Param0_Value.Location = new System.Drawing.Point(58, 14);
            this.lbl_Param0_Value.Name = "lbl_Param0_Value";
            this.lbl_Param0_Value.Size = new System.Drawing.Size(106, 20);
            this.lbl_Param0_Value.TabIndex = 15;
            this.lbl_Param0_Value.Text = "label1";
            this.lbl_Param0_Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Param2_Image
            // 
            this.lbl_Param2_Image.Location = new System.Drawing.Point(399, 17);
            this.lbl_Param2_Image.Name = "lbl_Param2_Image";
            this.lbl_Param2_Image.Size = new System.Drawing.Size(22, 13);
            this.lbl_Param2_Image.TabIndex = 14;
            this.lbl_Param2_Image.Text = "DT";
            // 
            // lbl_Param1_Image
            // 
            this.lbl_Param1_Image.Location = new System.Drawing.Point(183, 17);
            this.lbl_Param1_Image.Name = "lbl_Param1_Image";
            this.lbl_Param1_Image.Size = new System.Drawing.Size(51, 13);
            this.lbl_Param1_Image.TabIndex = 13;
            this.lbl_Param1_Image.Text = "TP/COss";
            // 
            // lbl_Param0_Image
            // 
            this.lbl_Param0_Image.Location = new System.Drawing.Point(19, 17);
            this.lbl_Param0_Image.Name = "lbl_Param0_Image";
            this.lbl_Param0_Image.Size = new System.Drawing.Size(33, 13);
            this.lbl_Param0_Image.TabIndex = 12;
            this.lbl_Param0_Image.Text = "GAIN";
            // 
            // pb_Param2_Error
            // 
            this.pb_Param2_Error.Image = windowFitIcons.Error_Medium;
            this.pb_Param2_Error.Location = new System.Drawing.Point(532, 15);
            this.pb_Param2_Error.Name = "pb_Param2_Error";
            this.pb_Param2_Error.Size = new System.Drawing.Size(19, 19);
            this.pb_Param2_Error.TabIndex = 20;
            this.pb_Param2_Error.TabStop = false;
            this.pb_Param2_Error.MouseLeave += new System.EventHandler(this.pbDTError_MouseLeave);
            this.pb_Param2_Error.MouseHover += new System.EventHandler(this.pbDTError_MouseHover);
            // 
            // pb_Param1_Error
            // 
            this.pb_Param1_Error.Image = windowFitIcons.Error_Medium;
            this.pb_Param1_Error.Location = new System.Drawing.Point(345, 15);
            this.pb_Param1_Error.Name = "pb_Param1_Error";
            this.pb_Param1_Error.Size = new System.Drawing.Size(19, 19);
            this.pb_Param1_Error.TabIndex = 19;
            this.pb_Param1_Error.TabStop = false;
            this.pb_Param1_Error.MouseLeave += new System.EventHandler(this.pbDTError_MouseLeave);
            this.pb_Param1_Error.MouseHover += new System.EventHandler(this.pbDTError_MouseHover);
            // 
            // pb_Param0_Error
            // 
            this.pb_Param0_Error.Image = windowFitIcons.Error_Medium;
            this.pb_Param0_Error.Location = new System.Drawing.Point(163, 15);
            this.pb_Param0_Error.Name = "pb_Param0_Error";
            this.pb_Param0_Error.Size = new System.Drawing.Size(19, 19);
            this.pb_Param0_Error.TabIndex = 18;
            this.pb_Param0_Error.TabStop = false;
            this.pb_Param0_Error.MouseLeave += new System.EventHandler(this.pbDTError_MouseLeave);
            this.pb_Param0_Error.MouseHover += new System.EventHandler(this.pbDTError_MouseHover);
            // 
            // FpSpread1
            // 
            this.FpSpread1.About = "2.5.2008.2005";
            this.FpSpread1.AccessibleDescription = "FpSpread1";
            this.FpSpread1.HorizontalScrollBarHeight = 15;
            this.FpSpread1.Location = new System.Drawing.Point(0, 3);
            this.FpSpread1.Name = "FpSpread1";
            this.FpSpread1.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.sht1});
            this.FpSpread1.Size = new System.Drawing.Size(678, 140);
            this.FpSpread1.TabIndex = 3;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.FpSpread1.TextTipAppearance = tipAppearance1;
            // 
            // sht1
            // 
            this.sht1.Reset();
            this.sht1.SheetName = "Sheet1";
            this.sht1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.sht1.ColumnCount = 13;
            this.sht1.RowCount = 0;
            this.sht1.RowHeader.ColumnCount = 0;
            this.sht1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            this.FpSpread1.SetActiveViewport(1, 0);
            // 
            // tmrSpinRefresh
            // 
            this.tmrSpinRefresh.Enabled = true;
            // 
            // c1ContextMenu1
            // 
            this.c1ContextMenu1.CommandLinks.AddRange(new C1.Win.C1Command.C1CommandLink[] {
            this.c1CommandLink1});
            this.c1ContextMenu1.Name = "c1ContextMenu1";
            this.c1ContextMenu1.VisualStyle = C1.Win.C1Command.VisualStyle.Office2007Black;
            this.c1ContextMenu1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Black;
            // 
            // c1CommandLink1
            // 
            this.c1CommandLink1.Text = "New Command";
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.Commands.Add(this.c1ContextMenu1);
            this.c1CommandHolder1.Owner = this;
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.AutoPopDelay = 100000;
            this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.c1SuperTooltip1.InitialDelay = 0;
            // 
            // Page3_mFit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.Name = "Page3_mFit";
            this.Size = new System.Drawing.Size(935, 528);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.gb_CompositeModel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param4_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param3_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param2_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param1_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_Param0_Error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FpSpread1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sht1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer2;
        internal FarPoint.Win.Spread.FpSpread FpSpread1;
        private System.Windows.Forms.Timer tmrProgressBarUpdate;
        private System.Windows.Forms.Timer tmrSpinRefresh;
        private JalsaLia.FlashyGroupBox gb_CompositeModel;
        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        private C1.Win.C1Ribbon.RibbonTab rtFit;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup3;
        private C1.Win.C1Ribbon.RibbonToggleButton tglAutoFit;
        private C1.Win.C1Ribbon.RibbonSplitButton ribbonSplitButton1;
        private C1.Win.C1Ribbon.RibbonButton rBtn_FOPDT;
        private C1.Win.C1Ribbon.RibbonButton rBtn_FOPDTInt;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup71;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton31;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton41;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton51;
        private JalsaLia.Trend trend1;
        private C1.Win.C1Command.C1ContextMenu c1ContextMenu1;
        private C1.Win.C1Command.C1CommandLink c1CommandLink1;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
        private C1.Win.C1Ribbon.RibbonCheckBox chk_ShowSetPoint;
        private C1.Win.C1Ribbon.RibbonButton rBtn_UpdateTrend;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton1;
        private C1.Win.C1Ribbon.RibbonButton rBtn_Zoom;
        private System.Windows.Forms.ToolTip toolTip1;
        private JalsaLia.FlashyLabel lbl_Param2_Value;
        private JalsaLia.FlashyLabel lbl_Param1_Value;
        private JalsaLia.FlashyLabel lbl_Param0_Value;
        private System.Windows.Forms.Label lbl_Param2_Image;
        private System.Windows.Forms.Label lbl_Param1_Image;
        private System.Windows.Forms.Label lbl_Param0_Image;
        private System.Windows.Forms.PictureBox pb_Param2_Error;
        private System.Windows.Forms.PictureBox pb_Param1_Error;
        private System.Windows.Forms.PictureBox pb_Param0_Error;
        private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;
        private C1.Win.C1Ribbon.RibbonButton rBtn_SOPDT;
        private C1.Win.C1Ribbon.RibbonButton rBtn_SOLead;
        private JalsaLia.FlashyLabel lbl_Param4_Value;
        private JalsaLia.FlashyLabel lbl_Param3_Value;
        private System.Windows.Forms.Label lbl_Param4_Image;
        private System.Windows.Forms.Label lbl_Param3_Image;
        private System.Windows.Forms.PictureBox pb_Param4_Error;
        private System.Windows.Forms.PictureBox pb_Param3_Error;
        private FarPoint.Win.Spread.SheetView sht1;
    }
}
