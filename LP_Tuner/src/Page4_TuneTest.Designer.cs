using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using JalsaLia;
using TunerCommBase;
using TimeUnits = JalsaLia.Enums.Modeling.TimeUnits;
using PIDResponseType = TunerCommBase.PIDResponseType;

namespace LP_Tuner
{
    public class Page4_TuneTest : System.Windows.Forms.UserControl, TunerCommBase.ItunerPanel, TunerCommBase.IXMLSaveRestore
    {
        // UserControl overrides dispose to clean up the component list.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page4_TuneTest));
            this.pnlTauC = new System.Windows.Forms.Panel();
            this.gBox_Notes = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_Change_IAE = new System.Windows.Forms.Label();
            this.lbl_Change_COTravel = new System.Windows.Forms.Label();
            this.lbl_Change_Overshoot = new System.Windows.Forms.Label();
            this.lbl_Change_SettlingTime = new System.Windows.Forms.Label();
            this.lbl_Change_Stability = new System.Windows.Forms.Label();
            this.lblStat4 = new System.Windows.Forms.Label();
            this.lblStat0 = new System.Windows.Forms.Label();
            this.lblStat1 = new System.Windows.Forms.Label();
            this.lblStat2 = new System.Windows.Forms.Label();
            this.lblStat3 = new System.Windows.Forms.Label();
            this.lblStat14 = new System.Windows.Forms.Label();
            this.lblStat13 = new System.Windows.Forms.Label();
            this.lblStatRow0 = new System.Windows.Forms.Label();
            this.lblStat12 = new System.Windows.Forms.Label();
            this.lblStatRow4 = new System.Windows.Forms.Label();
            this.lblStat11 = new System.Windows.Forms.Label();
            this.lblStat00 = new System.Windows.Forms.Label();
            this.lblStat10 = new System.Windows.Forms.Label();
            this.lblStat01 = new System.Windows.Forms.Label();
            this.lblStat02 = new System.Windows.Forms.Label();
            this.lblStat03 = new System.Windows.Forms.Label();
            this.lblStat04 = new System.Windows.Forms.Label();
            this.gb_Resp = new System.Windows.Forms.GroupBox();
            this.response1 = new JalsaLia.Response();
            this.cMnu_Response = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMnu_ToggleResponseType = new System.Windows.Forms.ToolStripMenuItem();
            this.windowSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_ShortWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_MediumWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_LongWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.gb_StabilityPlot = new System.Windows.Forms.GroupBox();
            this.robustness1 = new JalsaLia.Robustness();
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtTune = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup4 = new C1.Win.C1Ribbon.RibbonGroup();
            this.rBtn_SelectPID = new C1.Win.C1Ribbon.RibbonButton();
            this.rBtn_TuningHistory = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtn_ChangePIDType = new C1.Win.C1Ribbon.RibbonButton();
            this.rGrpSetController = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonLabel2 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rsbtn_ControllerType = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.ribbonButton11 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.ribbonLabel1 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rtxt_PVMin = new C1.Win.C1Ribbon.RibbonEditBox();
            this.rtxt_PVMax = new C1.Win.C1Ribbon.RibbonEditBox();
            this.ribbonLabel3 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rtxt_COMin = new C1.Win.C1Ribbon.RibbonEditBox();
            this.rtxt_COMax = new C1.Win.C1Ribbon.RibbonEditBox();
            this.rGrpDisplayController = new C1.Win.C1Ribbon.RibbonGroup();
            this.lblPIDType = new C1.Win.C1Ribbon.RibbonLabel();
            this.lblErrMeas = new C1.Win.C1Ribbon.RibbonLabel();
            this.lblSpans = new C1.Win.C1Ribbon.RibbonLabel();
            this.mnuCtrlForms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.gb_CompositeModel = new JalsaLia.FlashyGroupBox();
            this.lbl_Param4_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param3_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param4_Image = new System.Windows.Forms.Label();
            this.lbl_Param3_Image = new System.Windows.Forms.Label();
            this.lbl_Param2_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param1_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param0_Value = new JalsaLia.FlashyLabel();
            this.lbl_Param2_Image = new System.Windows.Forms.Label();
            this.lbl_Param1_Image = new System.Windows.Forms.Label();
            this.lbl_Param0_Image = new System.Windows.Forms.Label();
            this.mnuChangePIDType = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.veryLongToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlTauC.SuspendLayout();
            this.gBox_Notes.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb_Resp.SuspendLayout();
            this.cMnu_Response.SuspendLayout();
            this.gb_StabilityPlot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.gb_CompositeModel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTauC
            // 
            this.pnlTauC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTauC.Controls.Add(this.gBox_Notes);
            this.pnlTauC.Controls.Add(this.groupBox1);
            this.pnlTauC.Location = new System.Drawing.Point(1, 190);
            this.pnlTauC.Name = "pnlTauC";
            this.pnlTauC.Size = new System.Drawing.Size(509, 448);
            this.pnlTauC.TabIndex = 3;
            // 
            // gBox_Notes
            // 
            this.gBox_Notes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gBox_Notes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gBox_Notes.Controls.Add(this.richTextBox1);
            this.gBox_Notes.Location = new System.Drawing.Point(4, 332);
            this.gBox_Notes.Name = "gBox_Notes";
            this.gBox_Notes.Size = new System.Drawing.Size(503, 109);
            this.gBox_Notes.TabIndex = 126;
            this.gBox_Notes.TabStop = false;
            this.gBox_Notes.Text = "Loop Tuning Notes (1000 characters max)";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 16);
            this.richTextBox1.MaxLength = 1000;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(497, 90);
            this.richTextBox1.TabIndex = 122;
            this.richTextBox1.Text = "";
            this.richTextBox1.Enter += new System.EventHandler(this.richTextBox1_Enter);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lbl_Change_IAE);
            this.groupBox1.Controls.Add(this.lbl_Change_COTravel);
            this.groupBox1.Controls.Add(this.lbl_Change_Overshoot);
            this.groupBox1.Controls.Add(this.lbl_Change_SettlingTime);
            this.groupBox1.Controls.Add(this.lbl_Change_Stability);
            this.groupBox1.Controls.Add(this.lblStat4);
            this.groupBox1.Controls.Add(this.lblStat0);
            this.groupBox1.Controls.Add(this.lblStat1);
            this.groupBox1.Controls.Add(this.lblStat2);
            this.groupBox1.Controls.Add(this.lblStat3);
            this.groupBox1.Controls.Add(this.lblStat14);
            this.groupBox1.Controls.Add(this.lblStat13);
            this.groupBox1.Controls.Add(this.lblStatRow0);
            this.groupBox1.Controls.Add(this.lblStat12);
            this.groupBox1.Controls.Add(this.lblStatRow4);
            this.groupBox1.Controls.Add(this.lblStat11);
            this.groupBox1.Controls.Add(this.lblStat00);
            this.groupBox1.Controls.Add(this.lblStat10);
            this.groupBox1.Controls.Add(this.lblStat01);
            this.groupBox1.Controls.Add(this.lblStat02);
            this.groupBox1.Controls.Add(this.lblStat03);
            this.groupBox1.Controls.Add(this.lblStat04);
            this.groupBox1.Location = new System.Drawing.Point(4, 206);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(503, 120);
            this.groupBox1.TabIndex = 125;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "PID Response Statistics";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 91);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 125;
            this.label6.Text = "Change";
            // 
            // lbl_Change_IAE
            // 
            this.lbl_Change_IAE.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Change_IAE.Location = new System.Drawing.Point(415, 89);
            this.lbl_Change_IAE.Name = "lbl_Change_COUsage";
            this.lbl_Change_IAE.Size = new System.Drawing.Size(80, 20);
            this.lbl_Change_IAE.TabIndex = 124;
            // 
            // lbl_Change_COTravel
            // 
            this.lbl_Change_COTravel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Change_COTravel.Location = new System.Drawing.Point(336, 89);
            this.lbl_Change_COTravel.Name = "lbl_Change_COTravel";
            this.lbl_Change_COTravel.Size = new System.Drawing.Size(80, 20);
            this.lbl_Change_COTravel.TabIndex = 123;
            // 
            // lbl_Change_Overshoot
            // 
            this.lbl_Change_Overshoot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Change_Overshoot.Location = new System.Drawing.Point(257, 89);
            this.lbl_Change_Overshoot.Name = "lbl_Change_Overshoot";
            this.lbl_Change_Overshoot.Size = new System.Drawing.Size(80, 20);
            this.lbl_Change_Overshoot.TabIndex = 122;
            // 
            // lbl_Change_SettlingTime
            // 
            this.lbl_Change_SettlingTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Change_SettlingTime.Location = new System.Drawing.Point(178, 89);
            this.lbl_Change_SettlingTime.Name = "lbl_Change_SettlingTime";
            this.lbl_Change_SettlingTime.Size = new System.Drawing.Size(80, 20);
            this.lbl_Change_SettlingTime.TabIndex = 121;
            // 
            // lbl_Change_Stability
            // 
            this.lbl_Change_Stability.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_Change_Stability.Location = new System.Drawing.Point(99, 89);
            this.lbl_Change_Stability.Name = "lbl_Change_Stability";
            this.lbl_Change_Stability.Size = new System.Drawing.Size(80, 20);
            this.lbl_Change_Stability.TabIndex = 120;
            // 
            // lblStat4
            // 
            this.lblStat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStat4.Location = new System.Drawing.Point(416, 15);
            this.lblStat4.Name = "lblStat4";
            this.lblStat4.Size = new System.Drawing.Size(80, 35);
            this.lblStat4.TabIndex = 102;
            this.lblStat4.Text = "Label1";
            this.lblStat4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStat0
            // 
            this.lblStat0.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStat0.Location = new System.Drawing.Point(100, 16);
            this.lblStat0.Name = "lblStat0";
            this.lblStat0.Size = new System.Drawing.Size(80, 35);
            this.lblStat0.TabIndex = 98;
            this.lblStat0.Text = "lblStat0";
            this.lblStat0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStat1
            // 
            this.lblStat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStat1.Location = new System.Drawing.Point(178, 16);
            this.lblStat1.Name = "lblStat1";
            this.lblStat1.Size = new System.Drawing.Size(80, 35);
            this.lblStat1.TabIndex = 99;
            this.lblStat1.Text = "Label1";
            this.lblStat1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStat2
            // 
            this.lblStat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStat2.Location = new System.Drawing.Point(257, 16);
            this.lblStat2.Name = "lblStat2";
            this.lblStat2.Size = new System.Drawing.Size(80, 35);
            this.lblStat2.TabIndex = 100;
            this.lblStat2.Text = "Label1";
            this.lblStat2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStat3
            // 
            this.lblStat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStat3.Location = new System.Drawing.Point(336, 16);
            this.lblStat3.Name = "lblStat3";
            this.lblStat3.Size = new System.Drawing.Size(80, 35);
            this.lblStat3.TabIndex = 101;
            this.lblStat3.Text = "Label1";
            this.lblStat3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStat14
            // 
            this.lblStat14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat14.Location = new System.Drawing.Point(415, 70);
            this.lblStat14.Name = "lblStat14";
            this.lblStat14.Size = new System.Drawing.Size(80, 20);
            this.lblStat14.TabIndex = 119;
            // 
            // lblStat13
            // 
            this.lblStat13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat13.Location = new System.Drawing.Point(336, 70);
            this.lblStat13.Name = "lblStat13";
            this.lblStat13.Size = new System.Drawing.Size(80, 20);
            this.lblStat13.TabIndex = 118;
            // 
            // lblStatRow0
            // 
            this.lblStatRow0.AutoSize = true;
            this.lblStatRow0.Location = new System.Drawing.Point(8, 53);
            this.lblStatRow0.Name = "lblStatRow0";
            this.lblStatRow0.Size = new System.Drawing.Size(79, 13);
            this.lblStatRow0.TabIndex = 105;
            this.lblStatRow0.Text = "Recommended";
            // 
            // lblStat12
            // 
            this.lblStat12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat12.Location = new System.Drawing.Point(257, 70);
            this.lblStat12.Name = "lblStat12";
            this.lblStat12.Size = new System.Drawing.Size(80, 20);
            this.lblStat12.TabIndex = 117;
            // 
            // lblStatRow4
            // 
            this.lblStatRow4.AutoSize = true;
            this.lblStatRow4.Location = new System.Drawing.Point(8, 71);
            this.lblStatRow4.Name = "lblStatRow4";
            this.lblStatRow4.Size = new System.Drawing.Size(43, 13);
            this.lblStatRow4.TabIndex = 107;
            this.lblStatRow4.Text = "Existing";
            // 
            // lblStat11
            // 
            this.lblStat11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat11.Location = new System.Drawing.Point(178, 70);
            this.lblStat11.Name = "lblStat11";
            this.lblStat11.Size = new System.Drawing.Size(80, 20);
            this.lblStat11.TabIndex = 116;
            // 
            // lblStat00
            // 
            this.lblStat00.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat00.Location = new System.Drawing.Point(99, 51);
            this.lblStat00.Name = "lblStat00";
            this.lblStat00.Size = new System.Drawing.Size(80, 20);
            this.lblStat00.TabIndex = 108;
            // 
            // lblStat10
            // 
            this.lblStat10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat10.Location = new System.Drawing.Point(99, 70);
            this.lblStat10.Name = "lblStat10";
            this.lblStat10.Size = new System.Drawing.Size(80, 20);
            this.lblStat10.TabIndex = 115;
            // 
            // lblStat01
            // 
            this.lblStat01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat01.Location = new System.Drawing.Point(178, 51);
            this.lblStat01.Name = "lblStat01";
            this.lblStat01.Size = new System.Drawing.Size(80, 20);
            this.lblStat01.TabIndex = 109;
            // 
            // lblStat02
            // 
            this.lblStat02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat02.Location = new System.Drawing.Point(257, 51);
            this.lblStat02.Name = "lblStat02";
            this.lblStat02.Size = new System.Drawing.Size(80, 20);
            this.lblStat02.TabIndex = 110;
            // 
            // lblStat03
            // 
            this.lblStat03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat03.Location = new System.Drawing.Point(336, 51);
            this.lblStat03.Name = "lblStat03";
            this.lblStat03.Size = new System.Drawing.Size(80, 20);
            this.lblStat03.TabIndex = 111;
            // 
            // lblStat04
            // 
            this.lblStat04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStat04.Location = new System.Drawing.Point(415, 51);
            this.lblStat04.Name = "lblStat04";
            this.lblStat04.Size = new System.Drawing.Size(80, 20);
            this.lblStat04.TabIndex = 112;
            // 
            // gb_Resp
            // 
            this.gb_Resp.Controls.Add(this.response1);
            this.gb_Resp.Location = new System.Drawing.Point(518, 189);
            this.gb_Resp.Name = "gb_Resp";
            this.gb_Resp.Size = new System.Drawing.Size(278, 214);
            this.gb_Resp.TabIndex = 7;
            this.gb_Resp.TabStop = false;
            this.gb_Resp.Text = "Set Point Response";
            // 
            // response1
            // 
            this.response1.ContextMenuStrip = this.cMnu_Response;
            this.response1.DisplayStyle = JalsaLia.Response.DisplyStyles.Standard;
            this.response1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.response1.Location = new System.Drawing.Point(3, 16);
            this.response1.Name = "response1";
            this.response1.Size = new System.Drawing.Size(272, 195);
            this.response1.TabIndex = 6;
            this.response1.Text = "response1";
            this.response1.TimeUnit = JalsaLia.Trend.TimeUnits.Seconds;
            // 
            // cMnu_Response
            // 
            this.cMnu_Response.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMnu_ToggleResponseType,
            this.windowSizeToolStripMenuItem});
            this.cMnu_Response.Name = "cMnu_Response";
            this.cMnu_Response.Size = new System.Drawing.Size(194, 70);
            // 
            // cMnu_ToggleResponseType
            // 
            this.cMnu_ToggleResponseType.Name = "cMnu_ToggleResponseType";
            this.cMnu_ToggleResponseType.Size = new System.Drawing.Size(193, 22);
            this.cMnu_ToggleResponseType.Text = "Show Disturbance Plot";
            this.cMnu_ToggleResponseType.Click += new System.EventHandler(this.cMnu_ToggleResponseType_Click);
            // 
            // windowSizeToolStripMenuItem
            // 
            this.windowSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMnu_ShortWindow,
            this.cMnu_MediumWindow,
            this.cMnu_LongWindow,
            this.veryLongToolStripMenuItem});
            this.windowSizeToolStripMenuItem.Name = "windowSizeToolStripMenuItem";
            this.windowSizeToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.windowSizeToolStripMenuItem.Text = "Window Size";
            // 
            // cMnu_ShortWindow
            // 
            this.cMnu_ShortWindow.Name = "cMnu_ShortWindow";
            this.cMnu_ShortWindow.Size = new System.Drawing.Size(168, 22);
            this.cMnu_ShortWindow.Text = "Short";
            this.cMnu_ShortWindow.Click += new System.EventHandler(this.cMnu_WindowSize_Click);
            // 
            // cMnu_MediumWindow
            // 
            this.cMnu_MediumWindow.Checked = true;
            this.cMnu_MediumWindow.CheckOnClick = true;
            this.cMnu_MediumWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cMnu_MediumWindow.Name = "cMnu_MediumWindow";
            this.cMnu_MediumWindow.Size = new System.Drawing.Size(168, 22);
            this.cMnu_MediumWindow.Text = "Medium (Default)";
            this.cMnu_MediumWindow.Click += new System.EventHandler(this.cMnu_WindowSize_Click);
            // 
            // cMnu_LongWindow
            // 
            this.cMnu_LongWindow.Name = "cMnu_LongWindow";
            this.cMnu_LongWindow.Size = new System.Drawing.Size(168, 22);
            this.cMnu_LongWindow.Text = "Long";
            this.cMnu_LongWindow.Click += new System.EventHandler(this.cMnu_WindowSize_Click);
            // 
            // gb_StabilityPlot
            // 
            this.gb_StabilityPlot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.gb_StabilityPlot.Controls.Add(this.robustness1);
            this.gb_StabilityPlot.Location = new System.Drawing.Point(518, 410);
            this.gb_StabilityPlot.Name = "gb_StabilityPlot";
            this.gb_StabilityPlot.Size = new System.Drawing.Size(278, 228);
            this.gb_StabilityPlot.TabIndex = 8;
            this.gb_StabilityPlot.TabStop = false;
            this.gb_StabilityPlot.Text = "Stability Plot";
            // 
            // robustness1
            // 
            this.robustness1.DisplayStyle = JalsaLia.Robustness.DisplyStyles.Standard;
            this.robustness1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.robustness1.Location = new System.Drawing.Point(3, 16);
            this.robustness1.Name = "robustness1";
            this.robustness1.Size = new System.Drawing.Size(272, 209);
            this.robustness1.TabIndex = 7;
            this.robustness1.ZoomLevel = JalsaLia.Robustness.ZoomLevels.x2;
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtTune);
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
            // rtTune
            // 
            this.rtTune.Groups.Add(this.ribbonGroup4);
            this.rtTune.Groups.Add(this.rGrpSetController);
            this.rtTune.Groups.Add(this.rGrpDisplayController);
            this.rtTune.ID = "rtTune";
            this.rtTune.Text = "Tune";
            // 
            // ribbonGroup4
            // 
            this.ribbonGroup4.ID = "ribbonGroup4";
            this.ribbonGroup4.Items.Add(this.rBtn_SelectPID);
            this.ribbonGroup4.Items.Add(this.rBtn_TuningHistory);
            this.ribbonGroup4.Items.Add(this.rbtn_ChangePIDType);
            this.ribbonGroup4.Text = "Log";
            // 
            // rBtn_SelectPID
            // 
            this.rBtn_SelectPID.ID = "rBtn_SelectPID";
            this.rBtn_SelectPID.Text = "Select PID Form";
            this.rBtn_SelectPID.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rBtn_SelectPID.Visible = false;
            // 
            // rBtn_TuningHistory
            // 
            this.rBtn_TuningHistory.ID = "rBtn_TuningHistory";
            this.rBtn_TuningHistory.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_TuningHistory.SmallImage")));
            this.rBtn_TuningHistory.Text = "View Tuning History";
            this.rBtn_TuningHistory.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rBtn_TuningHistory.Click += new System.EventHandler(this.rBtn_ShowTuningHistory);
            // 
            // rbtn_ChangePIDType
            // 
            this.rbtn_ChangePIDType.ID = "rbtn_ChangePIDType";
            this.rbtn_ChangePIDType.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_ChangePIDType.SmallImage")));
            this.rbtn_ChangePIDType.Text = "Change PID Type";
            this.rbtn_ChangePIDType.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtn_ChangePIDType.Click += new System.EventHandler(this.rbtn_ChangePIDType_Click);
            // 
            // rGrpSetController
            // 
            this.rGrpSetController.ID = "rGrpSetController";
            this.rGrpSetController.Items.Add(this.ribbonLabel2);
            this.rGrpSetController.Items.Add(this.rsbtn_ControllerType);
            this.rGrpSetController.Items.Add(this.ribbonSeparator1);
            this.rGrpSetController.Items.Add(this.ribbonLabel1);
            this.rGrpSetController.Items.Add(this.rtxt_PVMin);
            this.rGrpSetController.Items.Add(this.rtxt_PVMax);
            this.rGrpSetController.Items.Add(this.ribbonLabel3);
            this.rGrpSetController.Items.Add(this.rtxt_COMin);
            this.rGrpSetController.Items.Add(this.rtxt_COMax);
            this.rGrpSetController.Text = "Set PID Controller Information";
            // 
            // ribbonLabel2
            // 
            this.ribbonLabel2.ID = "ribbonLabel2";
            this.ribbonLabel2.Text = "Set Controller Type:";
            // 
            // rsbtn_ControllerType
            // 
            this.rsbtn_ControllerType.ID = "rsbtn_ControllerType";
            this.rsbtn_ControllerType.Items.Add(this.ribbonButton11);
            this.rsbtn_ControllerType.Text = "Set The Controller Type Here .. Lots of Room_____";
            this.rsbtn_ControllerType.Click += new System.EventHandler(this.rsbtn_ControllerType_Click);
            // 
            // ribbonButton11
            // 
            this.ribbonButton11.ID = "ribbonButton11";
            this.ribbonButton11.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton11.SmallImage")));
            this.ribbonButton11.Text = "Allen-Bradley - Control Logix PIDE -Dependent Form";
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.ID = "ribbonSeparator1";
            // 
            // ribbonLabel1
            // 
            this.ribbonLabel1.ID = "ribbonLabel1";
            this.ribbonLabel1.Text = "Set Controller Spans:";
            // 
            // rtxt_PVMin
            // 
            this.rtxt_PVMin.GapBeforeTextArea = 3;
            this.rtxt_PVMin.ID = "rtxt_PVMin";
            this.rtxt_PVMin.Label = "PV Min";
            this.rtxt_PVMin.Text = "0";
            this.rtxt_PVMin.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_PVMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // rtxt_PVMax
            // 
            this.rtxt_PVMax.GapBeforeTextArea = 1;
            this.rtxt_PVMax.ID = "rtxt_PVMax";
            this.rtxt_PVMax.Label = "PV Max";
            this.rtxt_PVMax.Text = "100";
            this.rtxt_PVMax.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_PVMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // ribbonLabel3
            // 
            this.ribbonLabel3.ID = "ribbonLabel3";
            // 
            // rtxt_COMin
            // 
            this.rtxt_COMin.GapBeforeTextArea = 3;
            this.rtxt_COMin.ID = "rtxt_COMin";
            this.rtxt_COMin.Label = "CO Min";
            this.rtxt_COMin.Text = "0";
            this.rtxt_COMin.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_COMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // rtxt_COMax
            // 
            this.rtxt_COMax.GapBeforeTextArea = 1;
            this.rtxt_COMax.ID = "rtxt_COMax";
            this.rtxt_COMax.Label = "CO Max";
            this.rtxt_COMax.Text = "100";
            this.rtxt_COMax.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_COMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // rGrpDisplayController
            // 
            this.rGrpDisplayController.ID = "rGrpDisplayController";
            this.rGrpDisplayController.Items.Add(this.lblPIDType);
            this.rGrpDisplayController.Items.Add(this.lblErrMeas);
            this.rGrpDisplayController.Items.Add(this.lblSpans);
            this.rGrpDisplayController.Text = "PID Information";
            // 
            // lblPIDType
            // 
            this.lblPIDType.ID = "lblPIDType";
            this.lblPIDType.Text = "PID Type:                                                                                " +
                "                   ";
            // 
            // lblErrMeas
            // 
            this.lblErrMeas.ID = "lblErrMeas";
            this.lblErrMeas.Text = "___________________________________________________________";
            // 
            // lblSpans
            // 
            this.lblSpans.ID = "lblSpans";
            this.lblSpans.Text = "___________________________________________________________";
            // 
            // mnuCtrlForms
            // 
            this.mnuCtrlForms.Name = "mnuCtrlForms";
            this.mnuCtrlForms.Size = new System.Drawing.Size(61, 4);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            this.imageList1.Images.SetKeyName(0, "P_Bmp.bmp");
            this.imageList1.Images.SetKeyName(1, "I_Bmp.bmp");
            this.imageList1.Images.SetKeyName(2, "D_Bmp.bmp");
            // 
            // gb_CompositeModel
            // 
            this.gb_CompositeModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_CompositeModel.Controls.Add(this.lbl_Param4_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param3_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param4_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param3_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param2_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param1_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param0_Value);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param2_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param1_Image);
            this.gb_CompositeModel.Controls.Add(this.lbl_Param0_Image);
            this.gb_CompositeModel.Location = new System.Drawing.Point(3, 145);
            this.gb_CompositeModel.Name = "gb_CompositeModel";
            this.gb_CompositeModel.Size = new System.Drawing.Size(949, 38);
            this.gb_CompositeModel.TabIndex = 11;
            this.gb_CompositeModel.TabStop = false;
            this.gb_CompositeModel.Text = "Composite Model";
            // 
            // lbl_Param4_Value
            // 
            this.lbl_Param4_Value.BackColor = System.Drawing.SystemColors.ControlLight;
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
            this.lbl_Param3_Value.BackColor = System.Drawing.SystemColors.ControlLight;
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
            // lbl_Param2_Value
            // 
            this.lbl_Param2_Value.BackColor = System.Drawing.SystemColors.ControlLight;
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
            this.lbl_Param1_Value.BackColor = System.Drawing.SystemColors.ControlLight;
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
            this.lbl_Param0_Value.BackColor = System.Drawing.SystemColors.ControlLight;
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
            // mnuChangePIDType
            // 
            this.mnuChangePIDType.Name = "mnuCtrlForms";
            this.mnuChangePIDType.Size = new System.Drawing.Size(61, 4);
            // 
            // veryLongToolStripMenuItem
            // 
            this.veryLongToolStripMenuItem.Name = "veryLongToolStripMenuItem";
            this.veryLongToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.veryLongToolStripMenuItem.Text = "Very Long";
            this.veryLongToolStripMenuItem.Click += new System.EventHandler(this.cMnu_WindowSize_Click);
            // 
            // Page4_TuneTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb_CompositeModel);
            this.Controls.Add(this.c1Ribbon1);
            this.Controls.Add(this.gb_StabilityPlot);
            this.Controls.Add(this.gb_Resp);
            this.Controls.Add(this.pnlTauC);
            this.Name = "Page4_TuneTest";
            this.Size = new System.Drawing.Size(966, 652);
            this.Resize += new System.EventHandler(this.Page4_TuneTest_Resize);
            this.pnlTauC.ResumeLayout(false);
            this.gBox_Notes.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb_Resp.ResumeLayout(false);
            this.cMnu_Response.ResumeLayout(false);
            this.gb_StabilityPlot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.gb_CompositeModel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTauC;
        internal System.Windows.Forms.Label lblStat14;
        internal System.Windows.Forms.Label lblStat13;
        internal System.Windows.Forms.Label lblStat12;
        internal System.Windows.Forms.Label lblStat11;
        internal System.Windows.Forms.Label lblStat10;
        internal System.Windows.Forms.Label lblStat04;
        internal System.Windows.Forms.Label lblStat03;
        internal System.Windows.Forms.Label lblStat02;
        internal System.Windows.Forms.Label lblStat01;
        internal System.Windows.Forms.Label lblStat00;
        internal System.Windows.Forms.Label lblStatRow4;
        internal System.Windows.Forms.Label lblStatRow0;
        internal System.Windows.Forms.Label lblStat4;
        internal System.Windows.Forms.Label lblStat3;
        internal System.Windows.Forms.Label lblStat2;
        internal System.Windows.Forms.Label lblStat1;
        internal System.Windows.Forms.Label lblStat0;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.GroupBox gBox_Notes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gb_Resp;
        private JalsaLia.Response response1;
        private System.Windows.Forms.GroupBox gb_StabilityPlot;
        private JalsaLia.Robustness robustness1;
        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        private C1.Win.C1Ribbon.RibbonTab rtTune;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup4;
        private C1.Win.C1Ribbon.RibbonButton rBtn_SelectPID;
        private System.Windows.Forms.ContextMenuStrip mnuCtrlForms;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        private C1.Win.C1Ribbon.RibbonGroup rGrpDisplayController;
        private C1.Win.C1Ribbon.RibbonLabel lblPIDType;
        private C1.Win.C1Ribbon.RibbonLabel lblErrMeas;
        private C1.Win.C1Ribbon.RibbonGroup rGrpSetController;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel2;
        private C1.Win.C1Ribbon.RibbonSplitButton rsbtn_ControllerType;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton11;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel1;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_PVMin;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_PVMax;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel3;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_COMin;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_COMax;
        private C1.Win.C1Ribbon.RibbonLabel lblSpans;
        private JalsaLia.FlashyLabel lbl_Param4_Value;
        private JalsaLia.FlashyLabel lbl_Param3_Value;
        private System.Windows.Forms.Label lbl_Param4_Image;
        private System.Windows.Forms.Label lbl_Param3_Image;
        private JalsaLia.FlashyLabel lbl_Param2_Value;
        private JalsaLia.FlashyLabel lbl_Param1_Value;
        private JalsaLia.FlashyLabel lbl_Param0_Value;
        private System.Windows.Forms.Label lbl_Param2_Image;
        private System.Windows.Forms.Label lbl_Param1_Image;
        private System.Windows.Forms.Label lbl_Param0_Image;
        private JalsaLia.FlashyGroupBox gb_CompositeModel;
        private C1.Win.C1Ribbon.RibbonButton rbtn_ChangePIDType;
        private System.Windows.Forms.ContextMenuStrip mnuChangePIDType;
        private C1.Win.C1Ribbon.RibbonButton rBtn_TuningHistory;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label lbl_Change_IAE;
        internal System.Windows.Forms.Label lbl_Change_COTravel;
        internal System.Windows.Forms.Label lbl_Change_Overshoot;
        internal System.Windows.Forms.Label lbl_Change_SettlingTime;
        internal System.Windows.Forms.Label lbl_Change_Stability;
        private System.Windows.Forms.ContextMenuStrip cMnu_Response;
        private System.Windows.Forms.ToolStripMenuItem cMnu_ToggleResponseType;
        private System.Windows.Forms.ToolStripMenuItem windowSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cMnu_ShortWindow;
        private System.Windows.Forms.ToolStripMenuItem cMnu_MediumWindow;
        private System.Windows.Forms.ToolStripMenuItem cMnu_LongWindow;
        private System.Windows.Forms.ToolStripMenuItem veryLongToolStripMenuItem;

        private TunerCommBase.TuningAdjustBase TuningsAdjust;

        private JalsaLia.ControllerSpecification.pid.TuningMap Tunings;
        private JalsaLia.ControllerSpecification.pid.TuningMap rawTunings;
        private TunerCommBase.StaticData Static;
        private TunerCommBase.ConfigData Config;
        private TunerCommBase.MFGInfo mfg;
        private float userKc;
        private float userTauI;
        private float userTauD;
        private float userAlpha;
        private System.Windows.Forms.Label[] CompositeParamImages;
        private JalsaLia.FlashyLabel[] CompositeParamValues;
        private System.Windows.Forms.PictureBox[] CompositeParamErrors;
        private int nParams;

        #region firstTime
        public void CommandLineStart()
        {
        }
        #endregion

        #region IXMLSaveRestore Members
        public void Restore()
        {

            nextOk = false;
            firstTime = true;
            InitializeUserParams();

            Static.myPID.ControllerTypeChanged += new EventHandler(myPID_ControllerTypeChanged);
            Static.myPID.LimitsChanged += new EventHandler(myPID_LimitsChanged);
            Static.myPID.DisplayTuningsChanged += new EventHandler(myPID_DisplayTuningsChanged);
        }

        void myPID_DisplayTuningsChanged(object sender, EventArgs e)
        {
            Tunings = Static.myPID.displaytunings;
            rawTunings = Static.myPID.dRawtunings;

            // THIS MEANS THIS IS THE FIRST TIME INTO THIS FUNCTION
            if ((!Config.thisIsALiveSession && !Config.thisIsAStatsSession) || rawTunings.UserKc == 0)
            {
                Static.myPID.RawTuningsFromUser(Tunings.UserKc, Tunings.UserTauI, Tunings.UserTauD, Tunings.UserAlpha,
                                                   ref rawTunings.UserKc, ref rawTunings.UserTauI, ref rawTunings.UserTauD, ref rawTunings.UserAlpha);
               

                Static.uPTerm = (float)Tunings.UserKc;
                Static.uITerm = (float)Tunings.UserTauI;
                Static.uDTerm = (float)Tunings.UserTauD;
                Static.uFTerm = (float)Tunings.UserAlpha;
            }

            populate_tuningMap();
        }
        #endregion


        #region LinkWithCoordinator
        public void LinkWithCoordinator(TunerCommBase.StaticData Static, TunerCommBase.ConfigData Config,
                                        TunerCommBase.Coordination.CommCoordinator Comm, TunerCommBase.MFGInfo MFG,
                                        object Flags)
        {
            this.Static = Static;
            this.Config = Config;
            this.mfg = MFG;


            Static.myPID.ControllerTypeChanged += new EventHandler(myPID_ControllerTypeChanged);
            Static.myPID.LimitsChanged += new EventHandler(myPID_LimitsChanged);
            Static.IMCCludgeModelChanged += new EventHandler(Static_IMCCludgeModelChanged);
            Static.myPID.DisplayTuningsChanged += new EventHandler(myPID_DisplayTuningsChanged);


            this.rsbtn_ControllerType.Items.Clear();
            buttonLookup.Clear();


            foreach (System.Xml.XmlNode node in Config.QuickListControllerNameTree)
            {
                RibbonMenu rm = new RibbonMenu();
                rm.Text = node.Attributes["NodeName"].Value;
                CreateControllerMenu(rm, node);
                this.rsbtn_ControllerType.Items.Add(rm);


            }
        }

        private void CreateControllerMenu(RibbonMenu mnuItem, System.Xml.XmlNode _node)
        {
            try
            {
                foreach (System.Xml.XmlNode node in _node.ChildNodes)
                {
                    if (node.HasChildNodes)
                    {
                        RibbonMenu newItem = new RibbonMenu();
                        newItem.Text = node.Attributes["NodeName"].Value;
                        mnuItem.Items.Add(newItem);
                        CreateControllerMenu(newItem, node);
                    }
                    else
                    {
                        string nodename = node.Attributes["pidName"].Value.ToString();
                        RibbonButton rb = new RibbonButton(nodename);
                        rb.Tag = nodename;
                        rb.Click += new EventHandler(rb_Click);

                        mnuItem.Items.Add(rb);
                        buttonLookup.Add(rb);
                    }
                }
            }
            catch (Exception)
            {
               
            }
        }

        void Static_IMCCludgeModelChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                UpdateModel();
                if (Static.Params[nParams - 1] != Static.myPID.Params[nParams - 1])
                {
                    toolTip1.UseFading = true;
                    toolTip1.Show("Dead-Time was adjusted to the mininum sample time.", CompositeParamValues[nParams - 1], 80, 10, 2500);
                }

                startup = false;
                myPID_DisplayTuningsChanged(null, null);
            }
        }

        List<C1.Win.C1Ribbon.RibbonButton> buttonLookup = new List<C1.Win.C1Ribbon.RibbonButton>();

        #endregion

        #region Page Switching

        private bool nextOk = false;
        private bool firstTime = true;
        private bool startup = false;
        private double rawUKc = 0;
        private double rawUTauI = 0;
        private double rawUTauD = 0;
        private double rawUAlpha = 0;

        private bool firstTimeUsingUser = true;

        private bool restoring = false;

        System.Timers.Timer limitsChangedDelay = new System.Timers.Timer(50);


        public Page4_TuneTest()
        {
            InitializeComponent();
            limitsChangedDelay.AutoReset = false;
            limitsChangedDelay.Elapsed += new System.Timers.ElapsedEventHandler(limitsChangedDelay_Elapsed);

            rawUKc = 0;
            rawUTauI = 0;
            rawUTauD = 0;
            rawUAlpha = 0;

            myRTab = rtTune;

            this.Height -= this.c1Ribbon1.Height;
            this.gb_CompositeModel.Location = new Point(3, 0);

            this.pnlTauC.Top = gb_CompositeModel.Top + gb_CompositeModel.Height + 4;
            this.gb_Resp.Top = this.pnlTauC.Top;
            this.gb_StabilityPlot.Top = this.gb_Resp.Top + this.gb_Resp.Height + 4;

            this.c1Ribbon1.Tabs.Clear();
            this.c1Ribbon1.Dispose();



            // CONSOLIDATE COMPOSITE PARAMETER INFORMATION INTO ONE ARRAY
            CompositeParamValues = new FlashyLabel[] { this.lbl_Param0_Value, this.lbl_Param1_Value, this.lbl_Param2_Value, this.lbl_Param3_Value, this.lbl_Param4_Value };
            CompositeParamImages = new Label[] { this.lbl_Param0_Image, this.lbl_Param1_Image, this.lbl_Param2_Image, this.lbl_Param3_Image, this.lbl_Param4_Image };
        }

        #region ItunerPanel Members

        public string MyRestoreNodeName
        {
            get { return "Tune"; }
        }

        private C1.Win.C1Ribbon.RibbonTab myRTab;
        public C1.Win.C1Ribbon.RibbonTab RibbonTab
        {
            get { return myRTab; }
        }

        #region OkToGoToNextStep
        public bool OkToGoToNextStep
        {
            get
            {
                return nextOk;
            }
            private set
            {
                if (value != nextOk)
                {
                    nextOk = value; this.NextOk_Changed(this, new EventArgs());
                }
            }
        }
        #endregion

        #region FirstTimeInStep
        public bool FirstTimeInStep
        {
            get
            {
                return firstTime;
            }
            set
            {
                firstTime = value;
                nextOk = !value;
            }
        }
        #endregion

        #region Visible
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (base.Visible != value)
                {
                    #region
                    if (value)
                    {
                        startup = true;

                        // THIS IS THE  FIRST TIME INTO THIS STEP
                        if (firstTime)
                        {
                            Reset();
                            FirstTimeInStep = false;
                        }

                        this.rtxt_COMax.Text = Static.myPID.COMax.ToString();
                        this.rtxt_COMin.Text = Static.myPID.COMin.ToString();
                        this.rtxt_PVMax.Text = Static.myPID.PVMax.ToString();
                        this.rtxt_PVMin.Text = Static.myPID.PVMin.ToString();
                       


                        this.rsbtn_ControllerType.Text = Static.myPID.CurrentControllerName;
                        UpdateModel();
                        ribbonGroup4.Visible = Config.thisIsALiveSession;
                        if (Config.thisIsALiveSession)
                        {
                            firstTimeUsingUser = false;
                            chkUser_CheckedChanged(null, null);

                        }

                        if (Static.Params[nParams - 1] != Static.myPID.Params[nParams - 1])
                        {
                            toolTip1.UseFading = true;
                            toolTip1.Show("Dead-Time was adjusted to the mininum sample time.", CompositeParamValues[nParams - 1], 80, 10, 2500);

                            CompositeParamValues[nParams - 1].MouseEnter += new EventHandler(lbl_DTValue_MouseEnter);
                            CompositeParamValues[nParams - 1].MouseLeave += new EventHandler(lbl_DTValue_MouseLeave);
                        }
                        else
                        {
                            CompositeParamValues[nParams - 1].MouseEnter -= new EventHandler(lbl_DTValue_MouseEnter);
                            CompositeParamValues[nParams - 1].MouseLeave -= new EventHandler(lbl_DTValue_MouseLeave);
                        }


                        startup = false;
                        myPID_DisplayTuningsChanged(null, null);
                    }
                    else
                    {
                        #region Hiding
                        Static.Notes = richTextBox1.Text;

                        toolTip1.UseFading = false;
                        toolTip1.Hide(CompositeParamValues[nParams - 1]);
                        #endregion
                    }
                    #endregion
                }

                base.Visible = value;
            }
        }
        #endregion

        #region frmSize
        public System.Drawing.Size frmSize
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }
        #endregion

        #region NextOk_Changed
        public event EventHandler NextOk_Changed;
        #endregion
        #endregion
        #endregion

        #region IXMLSaveRestore Members

        #region AddSaveData
        public void AddSaveData(System.Xml.XmlNode ToThisNode)
        {
            System.Xml.XmlDocument xdoc = ToThisNode.OwnerDocument;
            System.Xml.XmlNode root = ToThisNode.AppendChild(xdoc.CreateNode(System.Xml.XmlNodeType.Element, MyRestoreNodeName, ""));
            root.Attributes.Append(xdoc.CreateAttribute("userActionTerm", "")).Value = Static.uActionTerm.ToString();

            // THIS IS A HACK TO MAKE SURE THAT THE 1ST INTEGRAL TUNING AND 1ST DERIATIVE TUNING PARAMETERS ARE SET TO REASONABLE VALUES
            root.Attributes.Append(xdoc.CreateAttribute("userPTerm", "")).Value = (firstTime && !Config.thisIsALiveSession) ? "1" : Static.myPID.displaytunings.UserKc.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("userITerm", "")).Value = (firstTime && !Config.thisIsALiveSession) ? "0" : Static.myPID.displaytunings.UserTauI.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("userDTerm", "")).Value = (firstTime && !Config.thisIsALiveSession) ? "0" : Static.myPID.displaytunings.UserTauD.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("userFTerm", "")).Value = (firstTime && !Config.thisIsALiveSession) ? "0" : Static.myPID.displaytunings.UserAlpha.ToString();

            root.Attributes.Append(xdoc.CreateAttribute("TauC", "")).Value = Static.myPID.tauC.ToString();

            root.Attributes.Append(xdoc.CreateAttribute("pidDisplayName", "")).Value = Static.pidDisplayName.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("pidLookupName", "")).Value = Static.pidLookupName.ToString();



            root.Attributes.Append(xdoc.CreateAttribute("InMin", "")).Value = Static.myPID.PVMin.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("InMax", "")).Value = Static.myPID.PVMax.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("OutMin", "")).Value = Static.myPID.COMin.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("OutMax", "")).Value = Static.myPID.COMax.ToString();

            root.Attributes.Append(xdoc.CreateAttribute("DonE", "")).Value = ((int)Static.myPID.CurrentController.derivOn).ToString();
            root.Attributes.Append(xdoc.CreateAttribute("PonE", "")).Value = ((int)Static.myPID.CurrentController.propOn).ToString();

            root.Attributes.Append(xdoc.CreateAttribute("NextOK", "")).Value = nextOk.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("firstTime", "")).Value = firstTime.ToString();
            root.Attributes.Append(xdoc.CreateAttribute("firstTimeUsingUser", "")).Value = firstTimeUsingUser.ToString();

            if (!firstTime)
                TuningsAdjust.AddSaveData(root);

        }
        #endregion

        #region RestoreFromXml
        public void RestoreFromXml(System.Xml.XmlNode fromThisNode)
        {
            try
            {
                if (Config.thisIsAStatsSession)
                {
                    return;
                }
                // Saved before this step was first shown, the node holds no tunings of the page's own
                // (AddSaveData leaves them out): the step stays a first visit, set up when it is shown.
                if (bool.Parse(fromThisNode.Attributes["firstTime"].Value))
                {
                    FirstTimeInStep = true;
                    return;
                }

                restoring = true;
                

                Reset();
                nextOk = bool.Parse(fromThisNode.Attributes["NextOK"].Value);
                firstTime = bool.Parse(fromThisNode.Attributes["firstTime"].Value);
                firstTimeUsingUser = bool.Parse(fromThisNode.Attributes["firstTimeUsingUser"].Value);

                if (!Static.myPID.ControllerList.Contains(Static.pidLookupName))
                {
                    Static.pidLookupName = Static.myPID.ControllerList.First();
                }

                Static.myPID.SetCurrentController(Static.pidLookupName);


                Static.myPID.CurrentController.derivOn = (JalsaLia.Enums.PIDSpec.ON_EM)int.Parse(fromThisNode.Attributes["DonE"].Value);
                Static.myPID.CurrentController.propOn = (JalsaLia.Enums.PIDSpec.ON_EM)int.Parse(fromThisNode.Attributes["PonE"].Value);

                Static.myPID.PVMin = float.Parse(fromThisNode.Attributes["InMin"].Value);
                Static.myPID.PVMax = float.Parse(fromThisNode.Attributes["InMax"].Value);
                Static.myPID.COMax = float.Parse(fromThisNode.Attributes["OutMax"].Value);
                Static.myPID.COMin = float.Parse(fromThisNode.Attributes["OutMin"].Value);
                Static.myPID.tauC = float.Parse(fromThisNode.Attributes["TauC"].Value);


                TuningsAdjust.RestoreFromXml(fromThisNode);

                userKc = Static.uPTerm;
                userTauI = Static.uITerm;
                userTauD = Static.uDTerm;
                userAlpha = Static.uFTerm;


                Static.myPID.RawTuningsFromUser((double)userKc, (double)userTauI, (double)userTauD, (double)userAlpha,
                                                   ref rawUKc, ref rawUTauI, ref rawUTauD, ref rawUAlpha);



                Static.myPID.displaytunings.UserKc = userKc;
                Static.myPID.displaytunings.UserTauI = userTauI;
                Static.myPID.displaytunings.UserTauD = userTauD;
                Static.myPID.displaytunings.UserAlpha = userAlpha;

                rawTunings.UserKc = rawUKc;
                rawTunings.UserTauI = rawUTauI;
                rawTunings.UserTauD = rawUTauD;
                rawTunings.UserAlpha = rawUAlpha;

                Tunings.UserKc = userKc;
                Tunings.UserTauI = userTauI;
                Tunings.UserTauD = userTauD;
                Tunings.UserAlpha = userAlpha;

                Static.RawTunings = rawTunings;
                TuningsAdjust.Initialize(Static.myPID, Config);
                UpdateModel();

                restoring = false;

                firstTime = bool.Parse(fromThisNode.Attributes["firstTime"].Value);


            }
            catch
            {
                restoring = false;
                throw new Exception("Tune tab not restored correctly");
            }
        }
        #endregion

        #endregion

        #region Set up UI when going into this step
        public void Reset()
        {
            switch (Static.DataTimeUnits)
            {
                case (int)TimeUnits.mSec:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalMilliseconds;
                    break;
                case (int)TimeUnits.Min:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalMinutes;
                    break;
                case (int)TimeUnits.Hr:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalHours;
                    break;
                default:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalSeconds;
                    break;
            }
            Static.myPID.ModelOrder = Static.ModelOrder;
            for (int i = 0; i < Static.Params.Length; i++)
            {
                Static.myPID.Params[i] = Static.Params[i];
            }
            if (!Config.ThisIsARestoredSession && !restoring && Config.thisIsALiveSession)
                Static.UpdateTuningsFromLive();

            rGrpDisplayController.Visible = Config.thisIsALiveSession;
            rGrpSetController.Visible = !Config.thisIsALiveSession;

            firstTimeUsingUser = !Config.thisIsALiveSession;

            // SET PID CONTROLLER TO FIRST IN CONFIG INFO
            if (Static.pidLookupName == "")
            {
                string PIDName = Config.thisIsALiveSession ? Config.OnlineControllerNames[0] : Config.OfflineControllerNames[0];
                Static.myPID.SetCurrentController(PIDName);
            }
            else
            {
                Static.myPID.SetCurrentController(Static.pidLookupName);
                Static.myPID.CurrentController.derivOn = Static.pidDonE ? JalsaLia.Enums.PIDSpec.ON_EM.On_ERROR : JalsaLia.Enums.PIDSpec.ON_EM.On_Meas;
                Static.myPID.CurrentController.propOn = Static.pidPonE ? JalsaLia.Enums.PIDSpec.ON_EM.On_ERROR : JalsaLia.Enums.PIDSpec.ON_EM.On_Meas;
            }


            Static.myPID.SliderPos = 10;

            myPID_ControllerTypeChanged("Visible", null);

            #region LA_TUNING_ADJUST
            TuningsAdjust.Initialize(Static.myPID, Config);
            #endregion

            #region mnuRtButton
            rbtn_ChangePIDType.Visible = (Static.AvailableDisplayNames != null) && (Static.AvailableDisplayNames.Length > 1);

            if (rbtn_ChangePIDType.Visible)
            {
                this.mnuChangePIDType.Items.Clear();

                for (int i = 0; i < Static.AvailableDisplayNames.Length; i++)
                {

                    ToolStripMenuItem item = (ToolStripMenuItem)mnuChangePIDType.Items.Add(Static.AvailableDisplayNames[i]);
                    item.Tag = Static.AvailableLookupNames[i];

                    item.Checked = item.Text == Static.pidDisplayName;
                    item.Click += new EventHandler(t_Click);
                }
            }
            lblPIDType.Text = "PID Type: " + Static.pidDisplayName;

            string CPOnE = Static.pidPonE ? "Error,   " : "Measurement,   ";
            string cDOnE = Static.pidDonE ? "Error" : "Measurement";
            lblErrMeas.Text = "Proportional On: " + CPOnE + "Derivative On: " + cDOnE;
            #endregion

            lblSpans.Text = "Controller Min / Max:  Input [ " + Static.myPID.PVMin.ToString() + " , " + Static.myPID.PVMax.ToString() + " ]  Output [ " + Static.myPID.COMin.ToString() + " , " + Static.myPID.COMax.ToString() + " ]";
            lblStat0.Text = "Stability\nFactor";
            lblStat1.Text = "Settling\nTime ";
            string ts = (Static.DataTimeUnits == (int)TimeUnits.mSec) ? "(ms)" : ((Static.DataTimeUnits == (int)TimeUnits.Min) ? "(min)" : (Static.DataTimeUnits == (int)TimeUnits.Hr) ? "(hrs)" : "(sec)");
            lblStat1.Text += ts;
            if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                lblStat2.Text = "Percent\nOvershoot";
            else
                lblStat2.Text = "Maximum\nDeviation";
            lblStat3.Text = "Output\n Travel (%CO/Hr)";
            lblStat4.Text = "IAE";

            #region PlotInitialization
            response1.PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.None;
            #endregion

            SetTuningValueBoxLocations();
        }

        C1.Win.C1Ribbon.RibbonButton FindButtonInMenuTreeRecurse(C1.Win.C1Ribbon.RibbonMenu m, string text)
        {

            foreach (Object item in m.Items)
            {
                if (item is C1.Win.C1Ribbon.RibbonMenu)
                {
                    var thisitem = FindButtonInMenuTreeRecurse((C1.Win.C1Ribbon.RibbonMenu)item, text);
                    if (thisitem != null) return thisitem;
                }
                else if (item is C1.Win.C1Ribbon.RibbonButton)
                {
                    if (((C1.Win.C1Ribbon.RibbonButton)item).Text == text) return (C1.Win.C1Ribbon.RibbonButton)item;
                }
            }

            return null;
        }

        private void t_Click(object sender, EventArgs e)
        {
            C1.Win.C1Ribbon.RibbonButton rb = null;

            ToolStripItem item = (ToolStripItem)sender;


            foreach (C1.Win.C1Ribbon.RibbonMenu rbm in rsbtn_ControllerType.Items)
            {
                rb = FindButtonInMenuTreeRecurse(rbm, item.Tag.ToString());
                if (rb != null)
                {
                    break;
                }
            }


            rb_Click(rb, null);

            Static.pidDisplayName = item.Text;
            lblPIDType.Text = "PID Type: " + Static.pidDisplayName;
            string CPOnE = Static.pidPonE ? "Error,   " : "Measurement,   ";
            string cDOnE = Static.pidDonE ? "Error" : "Measurement";
            lblErrMeas.Text = "Proportional On: " + CPOnE + "Derivative On: " + cDOnE;


            foreach (ToolStripMenuItem ag in this.mnuChangePIDType.Items)
                ag.Checked = ag.Text == Static.pidDisplayName;
            this.mnuChangePIDType.Close();
        }



        #endregion

        #region EventHandlers
        #region rBtn_SelectPID_Click
        private void ribbonButton1_Click(object sender, EventArgs e)
        {
            new SessionBrowser(Config.LoopID, Config.SessionSaveLocation) { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }
        #endregion
        #region InitializeUserParams
        public void InitializeUserParams()
        {

        }
        #endregion
        #region updateTunings


        private void updateUserTunings()
        {

        }
        private void updateTunings()
        {
            Static.myPID.GetTunings(ref Tunings, ref rawTunings);
            Static.Tunings = Tunings;
            Static.RawTunings = rawTunings;

            populate_tuningMap();
        }
        #endregion
        #region populate_tuningMap
        private void populate_tuningMap()
        {
            try
            {
                drawResponse();

                int ind = TuningsAdjust.SelectedPID;

                // USER TUNING AS NOT SELECTED
                if (ind >= 0)
                {

                    lblStat00.Text = Static.PerformanceStats[ind].RSF < 1 ? "unstable" : Static.PerformanceStats[ind].RSF.ToString("G3");
                    lblStat01.Text = Static.PerformanceStats[ind].SettlingTime.ToString("G3");
                    if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                        lblStat02.Text = (Static.PerformanceStats[ind].PercentOvershoot < 0) ? "None" : Math.Round(Static.PerformanceStats[ind].PercentOvershoot, 1).ToString();
                    else
                        lblStat02.Text = (Static.PerformanceStats[ind].MaximumDeviation < 0) ? "None" : Math.Round(Static.PerformanceStats[ind].MaximumDeviation, 1).ToString();

                    lblStat03.Text = Static.PerformanceStats[ind].ValveTravel.ToString("G3");
                    lblStat04.Text = Static.PerformanceStats[ind].IAE.ToString("F");

                    if (TuningsAdjust.UserSelected)
                    {
                        lblStat10.Text = Static.PerformanceStats[4].RSF < 1 ? "unstable" : Static.PerformanceStats[4].RSF.ToString("G3");
                        lblStat11.Text = Static.PerformanceStats[4].SettlingTime.ToString("G3");
                        if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                            lblStat12.Text = (Static.PerformanceStats[4].PercentOvershoot < 0) ? "None" : Math.Round(Static.PerformanceStats[4].PercentOvershoot, 1).ToString();
                        else
                            lblStat12.Text = (Static.PerformanceStats[4].MaximumDeviation < 0) ? "None" : Math.Round(Static.PerformanceStats[4].MaximumDeviation, 1).ToString();
                        lblStat13.Text = Static.PerformanceStats[4].ValveTravel.ToString("G3");
                        lblStat14.Text = Static.PerformanceStats[4].IAE.ToString("F");

                        // CALCULATED CHANGE BETWEEN LAST SAVED TUNE AND CURRENT USER TUNE
                        lbl_Change_Stability.Text = returnChange(Static.PerformanceStats[4].RSF, Static.PerformanceStats[ind].RSF);
                        lbl_Change_SettlingTime.Text = returnChange(Static.PerformanceStats[4].SettlingTime, Static.PerformanceStats[ind].SettlingTime);
                        if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                        {
                            if (lblStat12.Text == "None" || lblStat02.Text == "None")
                                lbl_Change_Overshoot.Text = "N/A";
                            else
                                lbl_Change_Overshoot.Text = returnChange(Static.PerformanceStats[4].PercentOvershoot, Static.PerformanceStats[ind].PercentOvershoot);
                        }
                        else
                        {
                            if (lblStat12.Text == "None" || lblStat02.Text == "None")
                                lbl_Change_Overshoot.Text = "N/A";
                            else
                                lbl_Change_Overshoot.Text = returnChange(Static.PerformanceStats[4].MaximumDeviation, Static.PerformanceStats[ind].MaximumDeviation);
                        }
                        lbl_Change_COTravel.Text = returnChange(Static.PerformanceStats[4].ValveTravel, Static.PerformanceStats[ind].ValveTravel);
                        lbl_Change_IAE.Text = returnChange(Static.PerformanceStats[4].IAE, Static.PerformanceStats[ind].IAE);

                    }
                    else
                    {
                        lblStat10.Text = "****";
                        lblStat11.Text = "****";
                        lblStat12.Text = "****";
                        lblStat13.Text = "****";
                        lblStat14.Text = "****";

                        // CALCULATED CHANGE BETWEEN LAST SAVED TUNE AND CURRENT USER TUNE
                        lbl_Change_Stability.Text = "****";
                        lbl_Change_SettlingTime.Text = "****";
                        lbl_Change_Overshoot.Text = "****";

                        lbl_Change_COTravel.Text = "****";
                        lbl_Change_IAE.Text = "****";


                    }



                }

            }
            catch (Exception ex)
            {
                string f = ex.Message;


            }

        }

        private string returnChange(float _start, float _end)
        {

            if (_start == 0) return "N/A";
            return ((_end - _start) / _start).ToString("P2");
        }
        #endregion
        #region drawResponse()
        private void drawResponse()
        {
            bool[] showtuning;

            if (Static.myPID.CurrentController.showPID)
                showtuning = new bool[] { false, false, false, false, false };
            else
                showtuning = new bool[] { false, false, false, false, false, false };



            showtuning[Static.myPID.CurrentController.showPID ? TuningsAdjust.SelectedPID : 5] = true;


            if (TuningsAdjust.UserSelected)
            {
                showtuning[4] = true;
            }

            Static.ShowCurve = showtuning;


            float endtime;
            if (Static.myPID.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.FOPDTintCO)
                endtime = (float)(Static.myPID.ModerateTauC * 4.5d);
            else
                endtime = (float)Static.myPID.ModerateTauC * 10;

            endtime *= Static.pidResponse.Multiplier;

            string xaxislabel = "Time";

            switch (Static.myPID.DataTimeUnits)
            {
                case JalsaLia.Enums.Modeling.TimeUnits.mSec:
                    xaxislabel += "(mSec)";
                    break;
                case JalsaLia.Enums.Modeling.TimeUnits.Sec:
                    xaxislabel += "(Sec)";
                    break;
                case JalsaLia.Enums.Modeling.TimeUnits.Min:
                    xaxislabel += "(Min)";
                    break;
                case JalsaLia.Enums.Modeling.TimeUnits.Hr:
                    xaxislabel += "(Hr)";
                    break;
            }


            double[] rsf = new double[5];
            robustness1.Draw(Static.myPID, rawTunings, showtuning, ref rsf);
            robustness1.Refresh();
            float minSampleTime = 0.1f;

            if (Config.thisIsALiveSession)
                minSampleTime = (float)Static.AverageSampleTime.TotalSeconds;

            response1.Draw(endtime, Static.myPID, rawTunings, showtuning, 0f, true, false, null, 0.1f, true, new Response.DrawAxisLabels(mfg.PVLongName + " / " + mfg.SPLongName, mfg.COLongName, xaxislabel), Static.pidResponse.PIDResponseStyle == PIDResponseType.DisturbanceResponse, minSampleTime);

            response1.Refresh();

            for (int i = 0; i < showtuning.Length; i++)
                response1.stats[i].RSF = (float)rsf[i];

            Static.PerformanceStats = response1.stats;


        }
        #endregion
        #region UpdateModel()
        public void UpdateModel()
        {
            switch (Static.DataTimeUnits)
            {
                case (int)TimeUnits.mSec:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalMilliseconds;
                    break;
                case (int)TimeUnits.Min:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalMinutes;
                    break;
                case (int)TimeUnits.Hr:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalHours;
                    break;
                default:
                    Static.myPID.minAllowedDT = Static.AverageSampleTime.TotalSeconds;
                    break;
            }

            Static.myPID.ModelOrder = Static.ModelOrder;
            for (int i = 0; i < Static.Params.Length; i++)
            {
                Static.myPID.Params[i] = Static.Params[i];
            }
            if (Config.thisIsALiveSession && !Config.ThisIsARestoredSession)
                Static.UpdateTuningsFromLive();
           



            InitializeUserParams();

            Static.Tunings = Tunings;
            Static.RawTunings = rawTunings;


            for (int i = 0; i < 4; i++)
                CompositeParamValues[i].Text = Static.myPID.Params[i].ToString("G4");

            SetCompositeModelLabels();
        }

        private void SetCompositeModelLabels()
        {

            Bitmap[] imgs = JalsaLia.ModelFit.ModelInfo.ParamImages(Static.ModelOrder, (JalsaLia.ModelFit.TimeUnits)Static.DataTimeUnits, 1);

            nParams = imgs.Length;

            for (int i = 0; i < 5; i++)
            {
                CompositeParamImages[i].Visible = i < nParams;
                CompositeParamValues[i].Visible = i < nParams;
                if (i < nParams)
                {
                    CompositeParamImages[i].Text = "";
                    CompositeParamImages[i].Image = imgs[i];
                    CompositeParamImages[i].Size = imgs[i].Size;
                }
            }


            int imageTop = (int)(0.5d * gb_CompositeModel.Height - 0.5d * lbl_Param0_Image.Height) + 5;
            int vtop = (int)(0.5d * lbl_Param0_Image.Height - 0.5d * CompositeParamValues[0].Height) + imageTop;

            for (int i = 0; i < nParams; i++)
            {
                if (i > 0) CompositeParamImages[i].Left = CompositeParamValues[i - 1].Right + 25;
                CompositeParamValues[i].Left = CompositeParamImages[i].Right + 10;
                CompositeParamImages[i].Top = imageTop;
                CompositeParamValues[i].Top = vtop;
            }

        }

        private enum HeaderTypes
        {
            Kp,
            TauP,
            ThetaP,
            KpStar,
            COss,
            R2,
            KDev,
            TDev,
            DTDev,
            COssDev,
            KStarDev,
            StartTime,
            EndTime,
            Status
        };

        private Bitmap DrawLabel(float width, float height, HeaderTypes headerType)
        {
            double d = height * .4;
            if (d < 0) d = 0;
            int fontsize = (int)d;
            if (fontsize < 6)
                fontsize = 6;
            if (fontsize > 14)
                fontsize = 14;



            Bitmap lblImage = WindowTableHeaders.BLANK;

            switch (headerType)
            {
                case HeaderTypes.StartTime:
                    lblImage = fontsize > 10 ? WindowTableHeaders.TStart_Large : WindowTableHeaders.TStart_Small;
                    break;
                case HeaderTypes.EndTime:
                    lblImage = fontsize > 10 ? WindowTableHeaders.Tend_Large : WindowTableHeaders.TEnd_Small;
                    break;
                case HeaderTypes.Status:
                    lblImage = fontsize > 10 ? WindowTableHeaders.Status_Large : WindowTableHeaders.Status_Small;
                    break;
                case HeaderTypes.KDev:
                    lblImage = fontsize > 10 ? WindowTableHeaders.K_Dev_Large : WindowTableHeaders.K_Dev_Small;
                    break;
                case HeaderTypes.Kp:
                    lblImage = fontsize > 10 ? WindowTableHeaders.Gain_Large : WindowTableHeaders.Gain_Small;
                    break;
                case HeaderTypes.TauP:
                    switch (Static.DataTimeUnits)
                    {
                        case (int)TimeUnits.mSec:

                            lblImage = fontsize > 10 ? WindowTableHeaders.Tau_ms_Large : WindowTableHeaders.Tau_ms_Small;
                            break;
                        case (int)TimeUnits.Min:
                            lblImage = fontsize > 10 ? WindowTableHeaders.Tau_min_Large : WindowTableHeaders.Tau_min_Small;
                            break;
                        case (int)TimeUnits.Hr:
                            lblImage = fontsize > 10 ? WindowTableHeaders.Tau_hr_Large : WindowTableHeaders.Tau_hr_Small;
                            break;
                        default:
                            lblImage = fontsize > 10 ? WindowTableHeaders.Tau_sec_Large : WindowTableHeaders.Tau_sec_Small;
                            break;
                    }
                    break;
                case HeaderTypes.TDev:
                    lblImage = fontsize > 10 ? WindowTableHeaders.Tau_Dev_Large : WindowTableHeaders.Tau_Dev_Small;
                    break;
                case HeaderTypes.ThetaP:
                    switch (Static.DataTimeUnits)
                    {
                        case (int)TimeUnits.mSec:
                            lblImage = fontsize > 10 ? WindowTableHeaders.DT_ms_Large : WindowTableHeaders.DT_ms_Small;
                            break;
                        case (int)TimeUnits.Min:
                            lblImage = fontsize > 10 ? WindowTableHeaders.DT_min_Large : WindowTableHeaders.DT_min_Small;
                            break;
                        case (int)TimeUnits.Hr:
                            lblImage = fontsize > 10 ? WindowTableHeaders.DT_hr_Large : WindowTableHeaders.DT_hr_Small;
                            break;
                        default:
                            lblImage = fontsize > 10 ? WindowTableHeaders.DT_sec_Large : WindowTableHeaders.DT_sec_Small;
                            break;
                    }
                    break;
                case HeaderTypes.KpStar:
                    lblImage = fontsize > 10 ? WindowTableHeaders.IntGain_Large : WindowTableHeaders.IntGain_Small;
                    break;
                case HeaderTypes.KStarDev:
                    lblImage = fontsize > 10 ? WindowTableHeaders.KStar_Dev_Large : WindowTableHeaders.KStar_Dev_Small;
                    break;
                case HeaderTypes.COss:
                    lblImage = fontsize > 10 ? WindowTableHeaders.COss_Large : WindowTableHeaders.COss_Small;
                    break;
                case HeaderTypes.COssDev:
                    lblImage = fontsize > 10 ? WindowTableHeaders.COss_Dev_Large : WindowTableHeaders.COss_Dev_Small;
                    break;
                case HeaderTypes.R2:
                    lblImage = fontsize > 10 ? WindowTableHeaders.R2_Large : WindowTableHeaders.R2_Small;
                    break;
            }
            lblImage.MakeTransparent(lblImage.GetPixel(1, 1));

            return lblImage;
        }
        #endregion

        #region tbTauC_Scroll
        private void tbTauC_Scroll(object sender, EventArgs e)
        {
        }
        #endregion
        #region txtTauC_KeyPress
        private void txtTauC_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion
        #region cmbPIDStyle_SelectedIndexChanged
        private void cmbPIDStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!startup)
            {
                populate_tuningMap();
            }
        }
        #endregion
        #region chkUser_CheckedChanged
        private void chkUser_CheckedChanged(object sender, EventArgs e)
        {
        }
        #endregion
        #region txtUser_KeyPress
        private void txtUser_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion
        #region txtUser_LostFocus
        private void txtUser_LostFocus(object sender, EventArgs e)
        {
            txtUser_KeyPress(sender, new KeyPressEventArgs((char)13));
        }
        #endregion
        #region myPID_LimitsChanged
        private void myPID_LimitsChanged(object sender, EventArgs e)
        {
            limitsChangedDelay.Enabled = true;
        }
        #endregion
        #region limitsChangedDelay_Elapsed
        void limitsChangedDelay_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new System.Timers.ElapsedEventHandler(limitsChangedDelay_Elapsed), new object[] { sender, e });
            }
            else
            {
                if (startup == false && Visible)
                {
                    this.rtxt_PVMax.Text = Static.myPID.PVMax.ToString();
                    this.rtxt_PVMin.Text = Static.myPID.PVMin.ToString();
                    this.rtxt_COMax.Text = Static.myPID.COMax.ToString();
                    this.rtxt_COMin.Text = Static.myPID.COMin.ToString();
                    lblSpans.Text = "Controller Min / Max:  Input [ " + Static.myPID.PVMin.ToString() + " , " + Static.myPID.PVMax.ToString() + " ]  Output [ " + Static.myPID.COMin.ToString() + " , " + Static.myPID.COMax.ToString() + " ]";
                }
            }
        }
        #endregion
        #region myPID_ControllerTypeChanged
        void myPID_ControllerTypeChanged(object sender, EventArgs e)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(myPID_ControllerTypeChanged), new object[] { sender, e });
            }
            else
            {
                if (Visible || (sender != null && sender.ToString() == "Visible"))
                {
                    // SET CONTROLLER BUTTON AS SELECTED

                    foreach (C1.Win.C1Ribbon.RibbonButton b in buttonLookup)
                    {
                        if (b.Text == Static.myPID.CurrentControllerName)
                        {
                            rb_Click(b, null);
                            break;
                        }
                    }

                    #region mnuRtButton
                    lblPIDType.Text = "PID Type: " + Static.pidDisplayName;

                    string CPOnE = Static.pidPonE ? "Error,   " : "Measurement,   ";
                    string cDOnE = Static.pidDonE ? "Error" : "Measurement";

                    lblErrMeas.Text = "Proportional On: " + CPOnE + "Derivative On: " + cDOnE;
                    #endregion

                    lblSpans.Text = "Controller Min / Max:  Input [ " + Static.myPID.PVMin.ToString() + " , " + Static.myPID.PVMax.ToString() + " ]  Output [ " + Static.myPID.COMin.ToString() + " , " + Static.myPID.COMax.ToString() + " ]";



                    if ((TuningsAdjust != null) &&
                        ((Static.myPID.CurrentController.AdjustType == JalsaLia.ControllerSpecification.pid.TuningAdjustTypes.Standard && TuningsAdjust.GetType() == typeof(GenericTuningsAdjust)) ||
                          (Static.myPID.CurrentController.AdjustType == JalsaLia.ControllerSpecification.pid.TuningAdjustTypes.IMC && TuningsAdjust.GetType() == typeof(IMCTuningAdjust))))
                    {
                        TuningsAdjust.Initialize(Static.myPID, Config);
                    }
                    else
                    {
                        pnlTauC.SuspendLayout();
                        if (TuningsAdjust != null)
                        {
                            TuningsAdjust.PleaseRedrawTrends -= new EventHandler(myPID_DisplayTuningsChanged);
                            TuningsAdjust.Dispose();
                        }
                        if (Static.myPID.CurrentController.AdjustType == JalsaLia.ControllerSpecification.pid.TuningAdjustTypes.IMC)
                            TuningsAdjust = new IMCTuningAdjust();
                        else
                            TuningsAdjust = new GenericTuningsAdjust();

                        ((System.Windows.Forms.Control)TuningsAdjust).Location = new System.Drawing.Point(1, -2);
                        ((System.Windows.Forms.Control)TuningsAdjust).Size = new System.Drawing.Size(508, 220);
                        ((System.Windows.Forms.Control)TuningsAdjust).TabIndex = 11;
                        TuningsAdjust.PleaseRedrawTrends += new EventHandler(myPID_DisplayTuningsChanged);

                        TuningsAdjust.Initialize(Static.myPID, Config);

                        pnlTauC.Controls.Add((System.Windows.Forms.Control)TuningsAdjust);
                        pnlTauC.ResumeLayout(false);
                    }

                    SetTuningValueBoxLocations();
                }
            }
        }
        #endregion
        #region rb_Click

        private void rb_Click(Object sender, EventArgs e)
        {
            try
            {
                RibbonButton rb = (RibbonButton)sender;
                string CTRL = rb.Text;
                Static.myPID.SetCurrentController(CTRL);

                Static.pidLookupName = CTRL;
                this.rsbtn_ControllerType.Text = CTRL;
            }
            catch
            {
            }
        }
        #endregion

        #region rsbtn_ControllerType_Click
        private void rsbtn_ControllerType_Click(object sender, EventArgs e)
        {
            rsbtn_ControllerType.DroppedDown = !rsbtn_ControllerType.DroppedDown;
        }
        #endregion
        #region SetTuningValueBoxLocations
        private void SetTuningValueBoxLocations()
        {
        }
        #endregion
        #region Page4_TuneTest_Resize
        private void Page4_TuneTest_Resize(object sender, EventArgs e)
        {
            if (this.ClientSize.Height < 10) return;
            gb_CompositeModel.Width = this.ClientSize.Width - 6;

            this.gb_Resp.Width = gb_CompositeModel.Right - (this.pnlTauC.Width + 10);
            this.gb_Resp.Height = System.Convert.ToInt32((this.ClientSize.Height - gb_CompositeModel.Height) * .5 - 10);
            this.gb_StabilityPlot.Width = this.gb_Resp.Width;
            this.gb_StabilityPlot.Height = this.gb_Resp.Height - 4;
            this.gb_StabilityPlot.Top = this.gb_Resp.Top + this.gb_Resp.Height + 10;

            this.pnlTauC.Height = this.ClientSize.Height - this.pnlTauC.Top - 2;
            gBox_Notes.Height = pnlTauC.Height - gBox_Notes.Top - 2;
        }
        #endregion
        #region rtxt_Limits_KeyPress
        private void rtxt_Limits_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool minEqualsMax = false;
            if (e.KeyChar == '\r')
            {
                RibbonEditBox rtxt = (RibbonEditBox)sender;

                float tempfloat;
                if (float.TryParse(rtxt.Text, out tempfloat))
                {
                    if (rtxt == this.rtxt_COMax)
                    {
                        if (tempfloat == Static.myPID.COMin)
                            minEqualsMax = true;
                        else
                            Static.myPID.COMax = tempfloat;
                    }
                    else if (rtxt == this.rtxt_COMin)
                    {
                        if (tempfloat == Static.myPID.COMax)
                            minEqualsMax = true;
                        else
                            Static.myPID.COMin = tempfloat;
                    }
                    else if (rtxt == this.rtxt_PVMax)
                    {
                        if (tempfloat == Static.myPID.PVMin)
                            minEqualsMax = true;
                        else
                            Static.myPID.PVMax = tempfloat;
                    }
                    else if (rtxt == this.rtxt_PVMin)
                    {
                        if (tempfloat == Static.myPID.PVMax)
                            minEqualsMax = true;
                        else
                            Static.myPID.PVMin = tempfloat;
                    }
                }

                this.rtxt_COMax.Text = Static.myPID.COMax.ToString();
                this.rtxt_COMin.Text = Static.myPID.COMin.ToString();
                this.rtxt_PVMax.Text = Static.myPID.PVMax.ToString();
                this.rtxt_PVMin.Text = Static.myPID.PVMin.ToString();

                if (minEqualsMax) MessageBox.Show("Minimum Value Cannot Equal Maximum Value!");
            }
        }
        private void rtxt_Limits_LostFocus(object sender, EventArgs e)
        {
            rtxt_Limits_KeyPress(sender, new KeyPressEventArgs((char)13));
        }
        #endregion


        #region CompositeModelInformation

        int labelPadding = 14;

        private void lbl_DTValue_MouseLeave(object sender, EventArgs e)
        {
            toolTip1.Hide(CompositeParamValues[nParams - 1]);
        }

        private void lbl_DTValue_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.Show("Dead-Time was adjusted to the mininum sample time.", CompositeParamValues[nParams - 1], 80, 10, 2500);
        }
        #endregion





        #endregion

        private void richTextBox1_Enter(object sender, EventArgs e)
        {
            if (this.Config.Touch)
            {
                System.Drawing.Point p = richTextBox1.PointToScreen(richTextBox1.ClientRectangle.Location);
                TunerCommBase.keyboard.showKeypad(p.X, p.Y - 350);
            }

        }

        private void rbtn_ChangePIDType_Click(object sender, EventArgs e)
        {
            mnuChangePIDType.Show(Control.MousePosition);
        }

        private void rBtn_ShowTuningHistory(object sender, EventArgs e)
        {
            new SessionBrowser(Config.LoopID, Config.SessionSaveLocation) { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private void cMnu_ToggleResponseType_Click(object sender, EventArgs e)
        {
            if (cMnu_ToggleResponseType.Text == "Show Disturbance Plot")
            {
                cMnu_ToggleResponseType.Text = "Show SP Plot";
                Static.pidResponse.PIDResponseStyle = PIDResponseType.DisturbanceResponse;
            }
            else
            {
                cMnu_ToggleResponseType.Text = "Show Disturbance Plot";
                Static.pidResponse.PIDResponseStyle = PIDResponseType.SetPointResponse;
            }
            if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                lblStat2.Text = "Percent\nOvershoot";
            else
                lblStat2.Text = "Maximum\nDeviation";

            drawResponse();
            populate_tuningMap();
        }

        private void cMnu_WindowSize_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem tm = (ToolStripMenuItem)sender;
                switch (tm.Text)
                {
                    case "Short":
                        cMnu_ShortWindow.Checked = true;
                        cMnu_MediumWindow.Checked = false;
                        cMnu_LongWindow.Checked = false;
                        Static.pidResponse.Multiplier = .5f;
                        break;
                    case "Medium (Default)":
                        cMnu_ShortWindow.Checked = false;
                        cMnu_MediumWindow.Checked = true;
                        cMnu_LongWindow.Checked = false;
                        Static.pidResponse.Multiplier = 1f;
                        break;
                    case "Long":
                        cMnu_ShortWindow.Checked = false;
                        cMnu_MediumWindow.Checked = false;
                        cMnu_LongWindow.Checked = true;
                        Static.pidResponse.Multiplier = 4f;
                        break;
                    case "Very Long":
                        cMnu_ShortWindow.Checked = false;
                        cMnu_MediumWindow.Checked = false;
                        cMnu_LongWindow.Checked = true;
                        Static.pidResponse.Multiplier = 15f;
                        break;
                }
                drawResponse();
            }
            catch { }
        }


    }
}
