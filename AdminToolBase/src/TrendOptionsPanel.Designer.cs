namespace AdminToolBase
{
    partial class TrendOptionsPanel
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
            this.groupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.btnFitOModels = new System.Windows.Forms.Button();
            this.btnFitHModel = new System.Windows.Forms.Button();
            this.btnOPCCOColor = new System.Windows.Forms.Button();
            this.btnOPCSPColor = new System.Windows.Forms.Button();
            this.btnOPCPVColor = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbOPCGridStyle = new System.Windows.Forms.ComboBox();
            this.btnOPCTextColor = new System.Windows.Forms.Button();
            this.btnOPCBackColor = new System.Windows.Forms.Button();
            this.btnOPCForeColor = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.chkOPCDisplayLegend = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.pesgo_Collect = new Gigasoft.ProEssentials.Pesgo();
            this.gb_Speed = new Telerik.WinControls.UI.RadGroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn_WindowBarColors = new System.Windows.Forms.Button();
            this.lbl_WindowBarColor = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.btnFitTextColor = new System.Windows.Forms.Button();
            this.btnFitBackColor = new System.Windows.Forms.Button();
            this.btnFitForeColor = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cmbFitGridStyle = new System.Windows.Forms.ComboBox();
            this.chkFitDisplayLegend = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.pesgo_ModelFit = new Gigasoft.ProEssentials.Pesgo();
            this.cmbOPCGridLineType = new AdminToolBase.Objects.pesgoGridLineStyleDropDown();
            this.cmbFitGridLineType = new AdminToolBase.Objects.pesgoGridLineStyleDropDown();
            this.cmbOPCPVLineType = new AdminToolBase.Objects.pesgoLineStyleDropDown();
            this.cmbFitOModelsLineType = new AdminToolBase.Objects.pesgoLineStyleDropDown();
            this.cmbFitHModelLineType = new AdminToolBase.Objects.pesgoLineStyleDropDown();
            this.cmbOPCCOLineType = new AdminToolBase.Objects.pesgoLineStyleDropDown();
            this.cmbOPCSPLineType = new AdminToolBase.Objects.pesgoLineStyleDropDown();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_Speed)).BeginInit();
            this.gb_Speed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmbOPCPVLineType);
            this.groupBox1.Controls.Add(this.cmbFitOModelsLineType);
            this.groupBox1.Controls.Add(this.btnFitOModels);
            this.groupBox1.Controls.Add(this.cmbFitHModelLineType);
            this.groupBox1.Controls.Add(this.btnFitHModel);
            this.groupBox1.Controls.Add(this.cmbOPCCOLineType);
            this.groupBox1.Controls.Add(this.btnOPCCOColor);
            this.groupBox1.Controls.Add(this.cmbOPCSPLineType);
            this.groupBox1.Controls.Add(this.btnOPCSPColor);
            this.groupBox1.Controls.Add(this.btnOPCPVColor);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.HeaderText = "Pen Options";
            this.groupBox1.Location = new System.Drawing.Point(14, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(558, 110);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pen Options";
            // 
            // btnFitOModels
            // 
            this.btnFitOModels.Location = new System.Drawing.Point(399, 46);
            this.btnFitOModels.Name = "btnFitOModels";
            this.btnFitOModels.Size = new System.Drawing.Size(50, 23);
            this.btnFitOModels.TabIndex = 11;
            this.btnFitOModels.UseVisualStyleBackColor = true;
            this.btnFitOModels.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnFitHModel
            // 
            this.btnFitHModel.Location = new System.Drawing.Point(399, 20);
            this.btnFitHModel.Name = "btnFitHModel";
            this.btnFitHModel.Size = new System.Drawing.Size(50, 23);
            this.btnFitHModel.TabIndex = 9;
            this.btnFitHModel.UseVisualStyleBackColor = true;
            this.btnFitHModel.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnOPCCOColor
            // 
            this.btnOPCCOColor.Location = new System.Drawing.Point(118, 72);
            this.btnOPCCOColor.Name = "btnOPCCOColor";
            this.btnOPCCOColor.Size = new System.Drawing.Size(50, 23);
            this.btnOPCCOColor.TabIndex = 4;
            this.btnOPCCOColor.UseVisualStyleBackColor = true;
            this.btnOPCCOColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnOPCSPColor
            // 
            this.btnOPCSPColor.Location = new System.Drawing.Point(118, 46);
            this.btnOPCSPColor.Name = "btnOPCSPColor";
            this.btnOPCSPColor.Size = new System.Drawing.Size(50, 23);
            this.btnOPCSPColor.TabIndex = 2;
            this.btnOPCSPColor.UseVisualStyleBackColor = true;
            this.btnOPCSPColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnOPCPVColor
            // 
            this.btnOPCPVColor.Location = new System.Drawing.Point(118, 20);
            this.btnOPCPVColor.Name = "btnOPCPVColor";
            this.btnOPCPVColor.Size = new System.Drawing.Size(50, 23);
            this.btnOPCPVColor.TabIndex = 0;
            this.btnOPCPVColor.UseVisualStyleBackColor = true;
            this.btnOPCPVColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(286, 51);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(78, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Other Models";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(286, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Highlighted Model";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Controller Output";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 7;
            this.label6.Text = "Set Point";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Process Variable";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(14, 120);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(562, 393);
            this.tabControl1.TabIndex = 21;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.cmbOPCGridStyle);
            this.tabPage1.Controls.Add(this.btnOPCTextColor);
            this.tabPage1.Controls.Add(this.btnOPCBackColor);
            this.tabPage1.Controls.Add(this.btnOPCForeColor);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.cmbOPCGridLineType);
            this.tabPage1.Controls.Add(this.chkOPCDisplayLegend);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.gb_Speed);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(554, 367);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Live Data Trend Options";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(276, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 32;
            this.label8.Text = "Grid Style";
            // 
            // cmbOPCGridStyle
            // 
            this.cmbOPCGridStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPCGridStyle.FormattingEnabled = true;
            this.cmbOPCGridStyle.Location = new System.Drawing.Point(383, 34);
            this.cmbOPCGridStyle.Name = "cmbOPCGridStyle";
            this.cmbOPCGridStyle.Size = new System.Drawing.Size(100, 21);
            this.cmbOPCGridStyle.TabIndex = 31;
            this.cmbOPCGridStyle.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // btnOPCTextColor
            // 
            this.btnOPCTextColor.Location = new System.Drawing.Point(114, 60);
            this.btnOPCTextColor.Name = "btnOPCTextColor";
            this.btnOPCTextColor.Size = new System.Drawing.Size(50, 23);
            this.btnOPCTextColor.TabIndex = 30;
            this.btnOPCTextColor.UseVisualStyleBackColor = true;
            this.btnOPCTextColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnOPCBackColor
            // 
            this.btnOPCBackColor.Location = new System.Drawing.Point(114, 34);
            this.btnOPCBackColor.Name = "btnOPCBackColor";
            this.btnOPCBackColor.Size = new System.Drawing.Size(50, 23);
            this.btnOPCBackColor.TabIndex = 29;
            this.btnOPCBackColor.UseVisualStyleBackColor = true;
            this.btnOPCBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnOPCForeColor
            // 
            this.btnOPCForeColor.Location = new System.Drawing.Point(114, 8);
            this.btnOPCForeColor.Name = "btnOPCForeColor";
            this.btnOPCForeColor.Size = new System.Drawing.Size(50, 23);
            this.btnOPCForeColor.TabIndex = 28;
            this.btnOPCForeColor.UseVisualStyleBackColor = true;
            this.btnOPCForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(55, 13);
            this.label11.TabIndex = 27;
            this.label11.Text = "Text Color";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 39);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(92, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "Background Color";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 13);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(88, 13);
            this.label13.TabIndex = 25;
            this.label13.Text = "Foreground Color";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(276, 13);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 13);
            this.label14.TabIndex = 24;
            this.label14.Text = "Grid Line Type";
            // 
            // chkOPCDisplayLegend
            // 
            this.chkOPCDisplayLegend.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkOPCDisplayLegend.Location = new System.Drawing.Point(275, 60);
            this.chkOPCDisplayLegend.Name = "chkOPCDisplayLegend";
            this.chkOPCDisplayLegend.Size = new System.Drawing.Size(121, 20);
            this.chkOPCDisplayLegend.TabIndex = 22;
            this.chkOPCDisplayLegend.Text = "Display Legend";
            this.chkOPCDisplayLegend.UseVisualStyleBackColor = true;
            this.chkOPCDisplayLegend.CheckedChanged += new System.EventHandler(this.chkOPCDisplayLegend_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox4.Controls.Add(this.pesgo_Collect);
            this.groupBox4.HeaderText = "Example";
            this.groupBox4.Location = new System.Drawing.Point(9, 88);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox4.Size = new System.Drawing.Size(541, 191);
            this.groupBox4.TabIndex = 17;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Example";
            // 
            // pesgo_Collect
            // 
            this.pesgo_Collect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pesgo_Collect.Location = new System.Drawing.Point(2, 18);
            this.pesgo_Collect.Name = "pesgo_Collect";
            this.pesgo_Collect.Size = new System.Drawing.Size(537, 171);
            this.pesgo_Collect.TabIndex = 0;
            this.pesgo_Collect.Text = "pesgo1";
            // 
            // gb_Speed
            // 
            this.gb_Speed.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_Speed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_Speed.Controls.Add(this.label20);
            this.gb_Speed.Controls.Add(this.label23);
            this.gb_Speed.Controls.Add(this.label22);
            this.gb_Speed.Controls.Add(this.label21);
            this.gb_Speed.Controls.Add(this.trackBar1);
            this.gb_Speed.HeaderText = "Set Fastest Trend Update Speed";
            this.gb_Speed.Location = new System.Drawing.Point(9, 285);
            this.gb_Speed.Name = "gb_Speed";
            this.gb_Speed.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.gb_Speed.Size = new System.Drawing.Size(537, 73);
            this.gb_Speed.TabIndex = 21;
            this.gb_Speed.TabStop = false;
            this.gb_Speed.Text = "Set Fastest Trend Update Speed";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(39, 43);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(42, 13);
            this.label20.TabIndex = 25;
            this.label20.Text = "200 ms";
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(443, 55);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(88, 13);
            this.label23.TabIndex = 28;
            this.label23.Text = "Slower Updates";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 55);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(106, 13);
            this.label22.TabIndex = 27;
            this.label22.Text = "Smoother Trending";
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(464, 43);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(38, 13);
            this.label21.TabIndex = 26;
            this.label21.Text = "10 sec";
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar1.BackColor = System.Drawing.SystemColors.Control;
            this.trackBar1.Location = new System.Drawing.Point(42, 15);
            this.trackBar1.Maximum = 50;
            this.trackBar1.Minimum = 1;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(461, 45);
            this.trackBar1.TabIndex = 23;
            this.trackBar1.TickFrequency = 5;
            this.trackBar1.Value = 1;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.btn_WindowBarColors);
            this.tabPage2.Controls.Add(this.lbl_WindowBarColor);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.btnFitTextColor);
            this.tabPage2.Controls.Add(this.btnFitBackColor);
            this.tabPage2.Controls.Add(this.btnFitForeColor);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.cmbFitGridStyle);
            this.tabPage2.Controls.Add(this.chkFitDisplayLegend);
            this.tabPage2.Controls.Add(this.groupBox5);
            this.tabPage2.Controls.Add(this.cmbFitGridLineType);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(554, 367);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Model Fit Trend Options";
            // 
            // btn_WindowBarColors
            // 
            this.btn_WindowBarColors.Location = new System.Drawing.Point(114, 86);
            this.btn_WindowBarColors.Name = "btn_WindowBarColors";
            this.btn_WindowBarColors.Size = new System.Drawing.Size(50, 23);
            this.btn_WindowBarColors.TabIndex = 33;
            this.btn_WindowBarColors.UseVisualStyleBackColor = true;
            this.btn_WindowBarColors.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // lbl_WindowBarColor
            // 
            this.lbl_WindowBarColor.AutoSize = true;
            this.lbl_WindowBarColor.Location = new System.Drawing.Point(6, 91);
            this.lbl_WindowBarColor.Name = "lbl_WindowBarColor";
            this.lbl_WindowBarColor.Size = new System.Drawing.Size(92, 13);
            this.lbl_WindowBarColor.TabIndex = 32;
            this.lbl_WindowBarColor.Text = "Window Bar Color";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(276, 37);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Grid Style";
            // 
            // btnFitTextColor
            // 
            this.btnFitTextColor.Location = new System.Drawing.Point(114, 60);
            this.btnFitTextColor.Name = "btnFitTextColor";
            this.btnFitTextColor.Size = new System.Drawing.Size(50, 23);
            this.btnFitTextColor.TabIndex = 29;
            this.btnFitTextColor.UseVisualStyleBackColor = true;
            this.btnFitTextColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnFitBackColor
            // 
            this.btnFitBackColor.Location = new System.Drawing.Point(114, 34);
            this.btnFitBackColor.Name = "btnFitBackColor";
            this.btnFitBackColor.Size = new System.Drawing.Size(50, 23);
            this.btnFitBackColor.TabIndex = 28;
            this.btnFitBackColor.UseVisualStyleBackColor = true;
            this.btnFitBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnFitForeColor
            // 
            this.btnFitForeColor.Location = new System.Drawing.Point(114, 8);
            this.btnFitForeColor.Name = "btnFitForeColor";
            this.btnFitForeColor.Size = new System.Drawing.Size(50, 23);
            this.btnFitForeColor.TabIndex = 27;
            this.btnFitForeColor.UseVisualStyleBackColor = true;
            this.btnFitForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 65);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(55, 13);
            this.label16.TabIndex = 26;
            this.label16.Text = "Text Color";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 39);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(92, 13);
            this.label17.TabIndex = 25;
            this.label17.Text = "Background Color";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(6, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(88, 13);
            this.label18.TabIndex = 24;
            this.label18.Text = "Foreground Color";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(276, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(76, 13);
            this.label19.TabIndex = 23;
            this.label19.Text = "Grid Line Type";
            // 
            // cmbFitGridStyle
            // 
            this.cmbFitGridStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFitGridStyle.FormattingEnabled = true;
            this.cmbFitGridStyle.Location = new System.Drawing.Point(383, 34);
            this.cmbFitGridStyle.Name = "cmbFitGridStyle";
            this.cmbFitGridStyle.Size = new System.Drawing.Size(100, 21);
            this.cmbFitGridStyle.TabIndex = 22;
            this.cmbFitGridStyle.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // chkFitDisplayLegend
            // 
            this.chkFitDisplayLegend.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkFitDisplayLegend.Location = new System.Drawing.Point(275, 60);
            this.chkFitDisplayLegend.Name = "chkFitDisplayLegend";
            this.chkFitDisplayLegend.Size = new System.Drawing.Size(121, 20);
            this.chkFitDisplayLegend.TabIndex = 21;
            this.chkFitDisplayLegend.Text = "Display Legend";
            this.chkFitDisplayLegend.UseVisualStyleBackColor = true;
            this.chkFitDisplayLegend.CheckedChanged += new System.EventHandler(this.chkFitDisplayLegend_CheckedChanged_1);
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox5.Controls.Add(this.pesgo_ModelFit);
            this.groupBox5.HeaderText = "Example";
            this.groupBox5.Location = new System.Drawing.Point(7, 118);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox5.Size = new System.Drawing.Size(543, 246);
            this.groupBox5.TabIndex = 18;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Example";
            // 
            // pesgo_ModelFit
            // 
            this.pesgo_ModelFit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pesgo_ModelFit.Location = new System.Drawing.Point(2, 18);
            this.pesgo_ModelFit.Name = "pesgo_ModelFit";
            this.pesgo_ModelFit.Size = new System.Drawing.Size(539, 226);
            this.pesgo_ModelFit.TabIndex = 0;
            this.pesgo_ModelFit.Text = "pesgo1";
            // 
            // cmbOPCGridLineType
            // 
            this.cmbOPCGridLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbOPCGridLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPCGridLineType.FormattingEnabled = true;
            this.cmbOPCGridLineType.Location = new System.Drawing.Point(383, 10);
            this.cmbOPCGridLineType.Name = "cmbOPCGridLineType";
            this.cmbOPCGridLineType.Size = new System.Drawing.Size(100, 21);
            this.cmbOPCGridLineType.TabIndex = 23;
            this.cmbOPCGridLineType.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cmbFitGridLineType
            // 
            this.cmbFitGridLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbFitGridLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFitGridLineType.FormattingEnabled = true;
            this.cmbFitGridLineType.Location = new System.Drawing.Point(383, 10);
            this.cmbFitGridLineType.Name = "cmbFitGridLineType";
            this.cmbFitGridLineType.Size = new System.Drawing.Size(100, 21);
            this.cmbFitGridLineType.TabIndex = 30;
            this.cmbFitGridLineType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cmbOPCPVLineType
            // 
            this.cmbOPCPVLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbOPCPVLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPCPVLineType.FormattingEnabled = true;
            this.cmbOPCPVLineType.Location = new System.Drawing.Point(174, 22);
            this.cmbOPCPVLineType.Name = "cmbOPCPVLineType";
            this.cmbOPCPVLineType.Size = new System.Drawing.Size(99, 23);
            this.cmbOPCPVLineType.TabIndex = 15;
            this.cmbOPCPVLineType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cmbFitOModelsLineType
            // 
            this.cmbFitOModelsLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbFitOModelsLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFitOModelsLineType.FormattingEnabled = true;
            this.cmbFitOModelsLineType.Location = new System.Drawing.Point(454, 48);
            this.cmbFitOModelsLineType.Name = "cmbFitOModelsLineType";
            this.cmbFitOModelsLineType.Size = new System.Drawing.Size(100, 23);
            this.cmbFitOModelsLineType.TabIndex = 12;
            this.cmbFitOModelsLineType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cmbFitHModelLineType
            // 
            this.cmbFitHModelLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbFitHModelLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFitHModelLineType.FormattingEnabled = true;
            this.cmbFitHModelLineType.Location = new System.Drawing.Point(454, 22);
            this.cmbFitHModelLineType.Name = "cmbFitHModelLineType";
            this.cmbFitHModelLineType.Size = new System.Drawing.Size(100, 23);
            this.cmbFitHModelLineType.TabIndex = 10;
            this.cmbFitHModelLineType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cmbOPCCOLineType
            // 
            this.cmbOPCCOLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbOPCCOLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPCCOLineType.FormattingEnabled = true;
            this.cmbOPCCOLineType.Location = new System.Drawing.Point(173, 74);
            this.cmbOPCCOLineType.Name = "cmbOPCCOLineType";
            this.cmbOPCCOLineType.Size = new System.Drawing.Size(100, 23);
            this.cmbOPCCOLineType.TabIndex = 5;
            this.cmbOPCCOLineType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // cmbOPCSPLineType
            // 
            this.cmbOPCSPLineType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbOPCSPLineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOPCSPLineType.FormattingEnabled = true;
            this.cmbOPCSPLineType.Location = new System.Drawing.Point(173, 48);
            this.cmbOPCSPLineType.Name = "cmbOPCSPLineType";
            this.cmbOPCSPLineType.Size = new System.Drawing.Size(100, 23);
            this.cmbOPCSPLineType.TabIndex = 3;
            this.cmbOPCSPLineType.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // TrendOptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Name = "TrendOptionsPanel";
            this.Size = new System.Drawing.Size(576, 516);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TrendOptionsPanel_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gb_Speed)).EndInit();
            this.gb_Speed.ResumeLayout(false);
            this.gb_Speed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox groupBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private AdminToolBase.Objects.pesgoLineStyleDropDown cmbFitOModelsLineType;
        private System.Windows.Forms.Button btnFitOModels;
        private AdminToolBase.Objects.pesgoLineStyleDropDown cmbFitHModelLineType;
        private System.Windows.Forms.Button btnFitHModel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private AdminToolBase.Objects.pesgoLineStyleDropDown cmbOPCCOLineType;
        private System.Windows.Forms.Button btnOPCCOColor;
        private AdminToolBase.Objects.pesgoLineStyleDropDown cmbOPCSPLineType;
        private System.Windows.Forms.Button btnOPCSPColor;
        private System.Windows.Forms.Button btnOPCPVColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbOPCGridStyle;
        private System.Windows.Forms.Button btnOPCTextColor;
        private System.Windows.Forms.Button btnOPCBackColor;
        private System.Windows.Forms.Button btnOPCForeColor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private AdminToolBase.Objects.pesgoGridLineStyleDropDown cmbOPCGridLineType;
        private System.Windows.Forms.CheckBox chkOPCDisplayLegend;
        private Telerik.WinControls.UI.RadGroupBox groupBox4;
        private Gigasoft.ProEssentials.Pesgo pesgo_Collect;
        private Telerik.WinControls.UI.RadGroupBox gb_Speed;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btn_WindowBarColors;
        private System.Windows.Forms.Label lbl_WindowBarColor;
        private System.Windows.Forms.Label label15;
        private AdminToolBase.Objects.pesgoGridLineStyleDropDown cmbFitGridLineType;
        private System.Windows.Forms.Button btnFitTextColor;
        private System.Windows.Forms.Button btnFitBackColor;
        private System.Windows.Forms.Button btnFitForeColor;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cmbFitGridStyle;
        private System.Windows.Forms.CheckBox chkFitDisplayLegend;
        private Telerik.WinControls.UI.RadGroupBox groupBox5;
        private Gigasoft.ProEssentials.Pesgo pesgo_ModelFit;
        private AdminToolBase.Objects.pesgoLineStyleDropDown cmbOPCPVLineType;
    }
}
