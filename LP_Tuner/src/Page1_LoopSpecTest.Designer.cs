using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using Microsoft.Win32;
using C1.Win.C1Ribbon;

using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.Coordination;
using LP_Tuner.Forms.Panels;
using LP_Tuner.TestingHelpers;

namespace LP_Tuner
{
    partial class Page1_LoopSpecTest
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page1_LoopSpecTest));
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtLoopSpec = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup11 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonButton2 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonToggleButton1 = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonGroup12 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonToggleButton11 = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonGroup13 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonToggleButton12 = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonGroup2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.btnDisconnect = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.lbl_LoopStatus = new C1.Win.C1Ribbon.RibbonLabel();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.pnlBrowse = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AddButton = new LP_Tuner.UIElements.IrregularButton();
            this.addList = new System.Windows.Forms.ImageList(this.components);
            this.ScanButton = new LP_Tuner.UIElements.IrregularButton();
            this.scanList = new System.Windows.Forms.ImageList(this.components);
            this.FavoriteButton = new LP_Tuner.UIElements.IrregularButton();
            this.FavoriteList = new System.Windows.Forms.ImageList(this.components);
            this.contentPanel = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.pnlBrowse.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtLoopSpec);
            this.c1Ribbon1.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Silver;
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
            // rtLoopSpec
            // 
            this.rtLoopSpec.Groups.Add(this.ribbonGroup11);
            this.rtLoopSpec.Groups.Add(this.ribbonGroup1);
            this.rtLoopSpec.Groups.Add(this.ribbonGroup12);
            this.rtLoopSpec.Groups.Add(this.ribbonGroup13);
            this.rtLoopSpec.Groups.Add(this.ribbonGroup2);
            this.rtLoopSpec.ID = "rtLoopSpec";
            this.rtLoopSpec.Text = "Choose A Loop";
            // 
            // ribbonGroup11
            // 
            this.ribbonGroup11.ID = "ribbonGroup11";
            this.ribbonGroup11.Items.Add(this.ribbonButton2);
            this.ribbonGroup11.Text = "Loop List";
            this.ribbonGroup11.Visible = false;
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.ID = "ribbonButton2";
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            this.ribbonButton2.Text = "Load New Loop List";
            this.ribbonButton2.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.ID = "ribbonGroup1";
            this.ribbonGroup1.Items.Add(this.ribbonToggleButton1);
            this.ribbonGroup1.Text = "Favorites";
            // 
            // ribbonToggleButton1
            // 
            this.ribbonToggleButton1.ID = "ribbonToggleButton1";
            this.ribbonToggleButton1.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton1.LargeImage")));
            this.ribbonToggleButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton1.SmallImage")));
            this.ribbonToggleButton1.ToolTip = "View the Control Loops Added to the Favorites List";
            this.ribbonToggleButton1.PressedChanged += new System.EventHandler(this.ribbonToggleButton12_PressedChanged);
            // 
            // ribbonGroup12
            // 
            this.ribbonGroup12.ID = "ribbonGroup12";
            this.ribbonGroup12.Items.Add(this.ribbonToggleButton11);
            this.ribbonGroup12.Text = "Loop Scan";
            // 
            // ribbonToggleButton11
            // 
            this.ribbonToggleButton11.ID = "ribbonToggleButton11";
            this.ribbonToggleButton11.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton11.LargeImage")));
            this.ribbonToggleButton11.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton11.SmallImage")));
            this.ribbonToggleButton11.ToolTip = "Automatically Scan the OPC Server for PID Controllers";
            this.ribbonToggleButton11.PressedChanged += new System.EventHandler(this.ribbonToggleButton12_PressedChanged);
            // 
            // ribbonGroup13
            // 
            this.ribbonGroup13.ID = "ribbonGroup13";
            this.ribbonGroup13.Items.Add(this.ribbonToggleButton12);
            this.ribbonGroup13.Text = "Manually Add";
            this.ribbonGroup13.Visible = false;
            // 
            // ribbonToggleButton12
            // 
            this.ribbonToggleButton12.ID = "ribbonToggleButton12";
            this.ribbonToggleButton12.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton12.LargeImage")));
            this.ribbonToggleButton12.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonToggleButton12.SmallImage")));
            this.ribbonToggleButton12.ToolTip = "Manually Connect a PID Controller and Add it to the Favorites List";
            this.ribbonToggleButton12.PressedChanged += new System.EventHandler(this.ribbonToggleButton12_PressedChanged);
            // 
            // ribbonGroup2
            // 
            this.ribbonGroup2.ID = "ribbonGroup2";
            this.ribbonGroup2.Items.Add(this.btnDisconnect);
            this.ribbonGroup2.Items.Add(this.ribbonSeparator2);
            this.ribbonGroup2.Items.Add(this.lbl_LoopStatus);
            this.ribbonGroup2.Text = "Loop Connection Status";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.ID = "btnDisconnect";
            this.btnDisconnect.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnDisconnect.LargeImage")));
            this.btnDisconnect.SmallImage = ((System.Drawing.Image)(resources.GetObject("btnDisconnect.SmallImage")));
            this.btnDisconnect.Text = "Disconnect From Loop";
            this.btnDisconnect.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // ribbonSeparator2
            // 
            this.ribbonSeparator2.ID = "ribbonSeparator2";
            // 
            // lbl_LoopStatus
            // 
            this.lbl_LoopStatus.ID = "lbl_LoopStatus";
            this.lbl_LoopStatus.Text = "Not Connected to any Control Loops";
            // 
            // pnlBrowse
            // 
            this.pnlBrowse.Controls.Add(this.groupBox1);
            this.pnlBrowse.Controls.Add(this.contentPanel);
            this.pnlBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBrowse.Location = new System.Drawing.Point(0, 140);
            this.pnlBrowse.Name = "pnlBrowse";
            this.pnlBrowse.Size = new System.Drawing.Size(857, 423);
            this.pnlBrowse.TabIndex = 21;
            this.pnlBrowse.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBrowse_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.AddButton);
            this.groupBox1.Controls.Add(this.ScanButton);
            this.groupBox1.Controls.Add(this.FavoriteButton);
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(78, 414);
            this.groupBox1.TabIndex = 30;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // AddButton
            // 
            this.AddButton.ImageIndex = 0;
            this.AddButton.ImageList = this.addList;
            this.AddButton.Location = new System.Drawing.Point(7, 222);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(62, 62);
            this.AddButton.TabIndex = 2;
            this.AddButton.UseVisualStyleBackColor = true;
            // 
            // addList
            // 
            this.addList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("addList.ImageStream")));
            this.addList.TransparentColor = System.Drawing.Color.Transparent;
            this.addList.Images.SetKeyName(0, "ManuallyAdd_Simple.png");
            this.addList.Images.SetKeyName(1, "RegisterLoop_MouseOver.png");
            this.addList.Images.SetKeyName(2, "RegisterLoop_Selected.png");
            // 
            // ScanButton
            // 
            this.ScanButton.ImageIndex = 0;
            this.ScanButton.ImageList = this.scanList;
            this.ScanButton.Location = new System.Drawing.Point(7, 122);
            this.ScanButton.Name = "ScanButton";
            this.ScanButton.Size = new System.Drawing.Size(62, 62);
            this.ScanButton.TabIndex = 1;
            this.ScanButton.UseVisualStyleBackColor = true;
            // 
            // scanList
            // 
            this.scanList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("scanList.ImageStream")));
            this.scanList.TransparentColor = System.Drawing.Color.Transparent;
            this.scanList.Images.SetKeyName(0, "Scan_Simple.png");
            this.scanList.Images.SetKeyName(1, "Scan_MouseOver.png");
            this.scanList.Images.SetKeyName(2, "Scan_Selected.png");
            // 
            // FavoriteButton
            // 
            this.FavoriteButton.ImageIndex = 0;
            this.FavoriteButton.ImageList = this.FavoriteList;
            this.FavoriteButton.Location = new System.Drawing.Point(7, 22);
            this.FavoriteButton.Name = "FavoriteButton";
            this.FavoriteButton.Size = new System.Drawing.Size(62, 62);
            this.FavoriteButton.TabIndex = 0;
            this.FavoriteButton.UseVisualStyleBackColor = true;
            // 
            // FavoriteList
            // 
            this.FavoriteList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FavoriteList.ImageStream")));
            this.FavoriteList.TransparentColor = System.Drawing.Color.Transparent;
            this.FavoriteList.Images.SetKeyName(0, "Favorites_Simple.png");
            this.FavoriteList.Images.SetKeyName(1, "Favorite_MouseOver.png");
            this.FavoriteList.Images.SetKeyName(2, "Favorites_HighLighted.png");
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.Location = new System.Drawing.Point(6, 6);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(848, 408);
            this.contentPanel.TabIndex = 29;
            // 
            // Page1_LoopSpecTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBrowse);
            this.Controls.Add(this.c1Ribbon1);
            this.Name = "Page1_LoopSpecTest";
            this.Size = new System.Drawing.Size(857, 563);
            this.Resize += new System.EventHandler(this.Page1_ABLoopSpec_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.pnlBrowse.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;


        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;

        private FolderBrowserDialog folderBrowserDialog1;
        private Panel pnlBrowse;
        private ImageList FavoriteList;
        private Panel contentPanel;
        private GroupBox groupBox1;
        private LP_Tuner.UIElements.IrregularButton AddButton;
        private LP_Tuner.UIElements.IrregularButton ScanButton;
        private LP_Tuner.UIElements.IrregularButton FavoriteButton;
        private ImageList scanList;
        private ImageList addList;

        private C1.Win.C1Ribbon.RibbonTab rtLoopSpec;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup11;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton2;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup2;
        private C1.Win.C1Ribbon.RibbonButton btnDisconnect;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator2;
        private C1.Win.C1Ribbon.RibbonLabel lbl_LoopStatus;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButton1;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup12;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButton11;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup13;
        private C1.Win.C1Ribbon.RibbonToggleButton ribbonToggleButton12;
        private System.Windows.Forms.Timer timer1;
    }
}
