namespace LP_Tuner
{
	partial class GenericTuningsAdjust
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericTuningsAdjust));
			this.gb_RecommendedTunings = new System.Windows.Forms.GroupBox();
			this.pbF1 = new System.Windows.Forms.PictureBox();
			this.pbD1 = new System.Windows.Forms.PictureBox();
			this.pbI1 = new System.Windows.Forms.PictureBox();
			this.pbP1 = new System.Windows.Forms.PictureBox();
			this.label11 = new System.Windows.Forms.Label();
			this.lblAction = new System.Windows.Forms.Label();
			this.lbl_TclText = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbPIDStyle = new System.Windows.Forms.ComboBox();
			this.lblTauCUnits = new System.Windows.Forms.Label();
			this.pbTauc = new System.Windows.Forms.PictureBox();
			this.lblAlpha = new System.Windows.Forms.Label();
			this.lblTauD = new System.Windows.Forms.Label();
			this.lblKc = new System.Windows.Forms.Label();
			this.lblTauI = new System.Windows.Forms.Label();
			this.txtTauC = new TunerCommBase.UIElements.flashyTouchTextBox();
			this.tbTauC = new System.Windows.Forms.TrackBar();
			this.chkUser = new System.Windows.Forms.CheckBox();
			this.gb_Existing = new System.Windows.Forms.GroupBox();
			this.cmbUserAction = new System.Windows.Forms.ComboBox();
			this.pbD2 = new System.Windows.Forms.PictureBox();
			this.pbI2 = new System.Windows.Forms.PictureBox();
			this.pbP2 = new System.Windows.Forms.PictureBox();
			this.pbF2 = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.lblLegendUser = new System.Windows.Forms.Label();
			this.lblExist = new System.Windows.Forms.Label();
			this.txtUserAlpha = new TunerCommBase.UIElements.touchTextBox();
			this.txtUserTauD = new TunerCommBase.UIElements.touchTextBox();
			this.txtUserTauI = new TunerCommBase.UIElements.touchTextBox();
			this.txtUserKc = new TunerCommBase.UIElements.touchTextBox();
			this.txtUserAction = new System.Windows.Forms.Label();
			this.pidBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gb_RecommendedTunings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbF1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbD1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbI1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbTauc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTauC)).BeginInit();
			this.gb_Existing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbD2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbI2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbF2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pidBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// gb_RecommendedTunings
			// 
			this.gb_RecommendedTunings.Controls.Add(this.pbF1);
			this.gb_RecommendedTunings.Controls.Add(this.pbD1);
			this.gb_RecommendedTunings.Controls.Add(this.pbI1);
			this.gb_RecommendedTunings.Controls.Add(this.pbP1);
			this.gb_RecommendedTunings.Controls.Add(this.label11);
			this.gb_RecommendedTunings.Controls.Add(this.lblAction);
			this.gb_RecommendedTunings.Controls.Add(this.lbl_TclText);
			this.gb_RecommendedTunings.Controls.Add(this.label3);
			this.gb_RecommendedTunings.Controls.Add(this.label5);
			this.gb_RecommendedTunings.Controls.Add(this.cmbPIDStyle);
			this.gb_RecommendedTunings.Controls.Add(this.lblTauCUnits);
			this.gb_RecommendedTunings.Controls.Add(this.pbTauc);
			this.gb_RecommendedTunings.Controls.Add(this.lblAlpha);
			this.gb_RecommendedTunings.Controls.Add(this.lblTauD);
			this.gb_RecommendedTunings.Controls.Add(this.lblKc);
			this.gb_RecommendedTunings.Controls.Add(this.lblTauI);
			this.gb_RecommendedTunings.Controls.Add(this.txtTauC);
			this.gb_RecommendedTunings.Controls.Add(this.tbTauC);
			this.gb_RecommendedTunings.Location = new System.Drawing.Point(2, 2);
			this.gb_RecommendedTunings.Name = "gb_RecommendedTunings";
			this.gb_RecommendedTunings.Size = new System.Drawing.Size(503, 122);
			this.gb_RecommendedTunings.TabIndex = 125;
			this.gb_RecommendedTunings.TabStop = false;
			this.gb_RecommendedTunings.Text = "Recommended Tuning Parameters";
			this.gb_RecommendedTunings.VisibleChanged += new System.EventHandler(this.gb_RecommendedTunings_VisibleChanged);
			this.gb_RecommendedTunings.Paint += new System.Windows.Forms.PaintEventHandler(this.gb_RecommendedTunings_Paint);
			// 
			// pbF1
			// 
			this.pbF1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbF1.Location = new System.Drawing.Point(383, 22);
			this.pbF1.Name = "pbF1";
			this.pbF1.Size = new System.Drawing.Size(77, 20);
			this.pbF1.TabIndex = 108;
			this.pbF1.TabStop = false;
			this.pbF1.Visible = false;
			// 
			// pbD1
			// 
			this.pbD1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbD1.Location = new System.Drawing.Point(307, 22);
			this.pbD1.Name = "pbD1";
			this.pbD1.Size = new System.Drawing.Size(77, 20);
			this.pbD1.TabIndex = 107;
			this.pbD1.TabStop = false;
			// 
			// pbI1
			// 
			this.pbI1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbI1.Location = new System.Drawing.Point(229, 22);
			this.pbI1.Name = "pbI1";
			this.pbI1.Size = new System.Drawing.Size(77, 20);
			this.pbI1.TabIndex = 106;
			this.pbI1.TabStop = false;
			// 
			// pbP1
			// 
			this.pbP1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbP1.Location = new System.Drawing.Point(153, 22);
			this.pbP1.Name = "pbP1";
			this.pbP1.Size = new System.Drawing.Size(77, 20);
			this.pbP1.TabIndex = 105;
			this.pbP1.TabStop = false;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(94, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(37, 13);
			this.label11.TabIndex = 111;
			this.label11.Text = "Action";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblAction
			// 
			this.lblAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAction.Location = new System.Drawing.Point(78, 42);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(73, 20);
			this.lblAction.TabIndex = 110;
			this.lblAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_TclText
			// 
			this.lbl_TclText.AutoSize = true;
			this.lbl_TclText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_TclText.Location = new System.Drawing.Point(6, 77);
			this.lbl_TclText.Name = "lbl_TclText";
			this.lbl_TclText.Size = new System.Drawing.Size(137, 13);
			this.lbl_TclText.TabIndex = 109;
			this.lbl_TclText.Text = "Closed Loop Time Constant";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(373, 103);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 15);
			this.label3.TabIndex = 82;
			this.label3.Text = "Conservative";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(191, 101);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(55, 15);
			this.label5.TabIndex = 81;
			this.label5.Text = "Aggressive";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cmbPIDStyle
			// 
			this.cmbPIDStyle.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.cmbPIDStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPIDStyle.FormattingEnabled = true;
			this.cmbPIDStyle.Items.AddRange(new object[] {
			"P-Only",
			"PI",
			"PID"});
			this.cmbPIDStyle.Location = new System.Drawing.Point(2, 41);
			this.cmbPIDStyle.Name = "cmbPIDStyle";
			this.cmbPIDStyle.Size = new System.Drawing.Size(68, 21);
			this.cmbPIDStyle.TabIndex = 100;
			this.cmbPIDStyle.SelectedIndexChanged += new System.EventHandler(this.cmbPIDStyle_SelectedIndexChanged);
			// 
			// lblTauCUnits
			// 
			this.lblTauCUnits.AutoSize = true;
			this.lblTauCUnits.Location = new System.Drawing.Point(107, 99);
			this.lblTauCUnits.Name = "lblTauCUnits";
			this.lblTauCUnits.Size = new System.Drawing.Size(36, 13);
			this.lblTauCUnits.TabIndex = 99;
			this.lblTauCUnits.Text = "(seca)";
			// 
			// pbTauc
			// 
			this.pbTauc.Image = ((System.Drawing.Image)(resources.GetObject("pbTauc.Image")));
			this.pbTauc.Location = new System.Drawing.Point(10, 97);
			this.pbTauc.Name = "pbTauc";
			this.pbTauc.Size = new System.Drawing.Size(33, 17);
			this.pbTauc.TabIndex = 97;
			this.pbTauc.TabStop = false;
			// 
			// lblAlpha
			// 
			this.lblAlpha.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblAlpha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAlpha.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAlpha.Location = new System.Drawing.Point(383, 42);
			this.lblAlpha.Name = "lblAlpha";
			this.lblAlpha.Size = new System.Drawing.Size(77, 20);
			this.lblAlpha.TabIndex = 96;
			this.lblAlpha.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblAlpha.Visible = false;
			// 
			// lblTauD
			// 
			this.lblTauD.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTauD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTauD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTauD.Location = new System.Drawing.Point(307, 42);
			this.lblTauD.Name = "lblTauD";
			this.lblTauD.Size = new System.Drawing.Size(77, 20);
			this.lblTauD.TabIndex = 95;
			this.lblTauD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblKc
			// 
			this.lblKc.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblKc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblKc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblKc.Location = new System.Drawing.Point(152, 42);
			this.lblKc.Name = "lblKc";
			this.lblKc.Size = new System.Drawing.Size(77, 20);
			this.lblKc.TabIndex = 94;
			this.lblKc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTauI
			// 
			this.lblTauI.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTauI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTauI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTauI.Location = new System.Drawing.Point(230, 42);
			this.lblTauI.Name = "lblTauI";
			this.lblTauI.Size = new System.Drawing.Size(77, 20);
			this.lblTauI.TabIndex = 93;
			this.lblTauI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtTauC
			// 
			this.txtTauC.Header = "";
			this.txtTauC.Location = new System.Drawing.Point(46, 96);
			this.txtTauC.Name = "txtTauC";
			this.txtTauC.ReadOnly = false;
			this.txtTauC.Size = new System.Drawing.Size(55, 20);
			this.txtTauC.TabIndex = 91;
			this.txtTauC.Touch = false;
			this.txtTauC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTauC_KeyPress);
			// 
			// tbTauC
			// 
			this.tbTauC.Location = new System.Drawing.Point(155, 74);
			this.tbTauC.Maximum = 40;
			this.tbTauC.Minimum = -20;
			this.tbTauC.Name = "tbTauC";
			this.tbTauC.Size = new System.Drawing.Size(311, 45);
			this.tbTauC.TabIndex = 92;
			this.tbTauC.TickFrequency = 10;
			this.tbTauC.Value = 10;
			// 
			// chkUser
			// 
			this.chkUser.AutoSize = true;
			this.chkUser.Checked = true;
			this.chkUser.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUser.Enabled = false;
			this.chkUser.Location = new System.Drawing.Point(3, 0);
			this.chkUser.Name = "chkUser";
			this.chkUser.Size = new System.Drawing.Size(189, 17);
			this.chkUser.TabIndex = 98;
			this.chkUser.Text = "Compare To Your Existing Tunings";
			this.chkUser.UseVisualStyleBackColor = true;
			this.chkUser.Visible = false;
			this.chkUser.CheckedChanged += new System.EventHandler(this.chkUser_CheckedChanged);
			// 
			// gb_Existing
			// 
			this.gb_Existing.Controls.Add(this.chkUser);
			this.gb_Existing.Controls.Add(this.cmbUserAction);
			this.gb_Existing.Controls.Add(this.pbD2);
			this.gb_Existing.Controls.Add(this.pbI2);
			this.gb_Existing.Controls.Add(this.pbP2);
			this.gb_Existing.Controls.Add(this.pbF2);
			this.gb_Existing.Controls.Add(this.label12);
			this.gb_Existing.Controls.Add(this.lblLegendUser);
			this.gb_Existing.Controls.Add(this.lblExist);
			this.gb_Existing.Controls.Add(this.txtUserAlpha);
			this.gb_Existing.Controls.Add(this.txtUserTauD);
			this.gb_Existing.Controls.Add(this.txtUserTauI);
			this.gb_Existing.Controls.Add(this.txtUserKc);
			this.gb_Existing.Controls.Add(this.txtUserAction);
			this.gb_Existing.Location = new System.Drawing.Point(2, 130);
			this.gb_Existing.Name = "gb_Existing";
			this.gb_Existing.Size = new System.Drawing.Size(503, 70);
			this.gb_Existing.TabIndex = 126;
			this.gb_Existing.TabStop = false;
			this.gb_Existing.Text = "Existing Tuning Parameters";
			this.gb_Existing.Paint += new System.Windows.Forms.PaintEventHandler(this.gb_Existing_Paint);
			// 
			// cmbUserAction
			// 
			this.cmbUserAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUserAction.FormattingEnabled = true;
			this.cmbUserAction.Items.AddRange(new object[] {
			"[direct name]",
			"[reverse name]"});
			this.cmbUserAction.Location = new System.Drawing.Point(99, 41);
			this.cmbUserAction.Name = "cmbUserAction";
			this.cmbUserAction.Size = new System.Drawing.Size(73, 21);
			this.cmbUserAction.TabIndex = 115;
			this.cmbUserAction.SelectedIndexChanged += new System.EventHandler(this.cmbUserAction_SelectedIndexChanged);
			// 
			// pbD2
			// 
			this.pbD2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbD2.Location = new System.Drawing.Point(316, 22);
			this.pbD2.Name = "pbD2";
			this.pbD2.Size = new System.Drawing.Size(73, 20);
			this.pbD2.TabIndex = 111;
			this.pbD2.TabStop = false;
			// 
			// pbI2
			// 
			this.pbI2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbI2.Location = new System.Drawing.Point(244, 22);
			this.pbI2.Name = "pbI2";
			this.pbI2.Size = new System.Drawing.Size(73, 20);
			this.pbI2.TabIndex = 110;
			this.pbI2.TabStop = false;
			// 
			// pbP2
			// 
			this.pbP2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbP2.Location = new System.Drawing.Point(172, 22);
			this.pbP2.Name = "pbP2";
			this.pbP2.Size = new System.Drawing.Size(73, 20);
			this.pbP2.TabIndex = 109;
			this.pbP2.TabStop = false;
			// 
			// pbF2
			// 
			this.pbF2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbF2.Location = new System.Drawing.Point(388, 22);
			this.pbF2.Name = "pbF2";
			this.pbF2.Size = new System.Drawing.Size(73, 20);
			this.pbF2.TabIndex = 112;
			this.pbF2.TabStop = false;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(97, 20);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(37, 20);
			this.label12.TabIndex = 114;
			this.label12.Text = "Action";
			this.label12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblLegendUser
			// 
			this.lblLegendUser.BackColor = System.Drawing.Color.Gray;
			this.lblLegendUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLegendUser.ForeColor = System.Drawing.Color.White;
			this.lblLegendUser.Location = new System.Drawing.Point(10, 43);
			this.lblLegendUser.Name = "lblLegendUser";
			this.lblLegendUser.Size = new System.Drawing.Size(79, 17);
			this.lblLegendUser.TabIndex = 104;
			this.lblLegendUser.Text = "PI";
			// 
			// lblExist
			// 
			this.lblExist.AutoSize = true;
			this.lblExist.Enabled = false;
			this.lblExist.Location = new System.Drawing.Point(22, 45);
			this.lblExist.Name = "lblExist";
			this.lblExist.Size = new System.Drawing.Size(17, 13);
			this.lblExist.TabIndex = 103;
			this.lblExist.Text = "PI";
			// 
			// txtUserAlpha
			// 
			this.txtUserAlpha.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtUserAlpha.Enabled = false;
			this.txtUserAlpha.Header = "";
			this.txtUserAlpha.Location = new System.Drawing.Point(381, 42);
			this.txtUserAlpha.Name = "txtUserAlpha";
			this.txtUserAlpha.ReadOnly = false;
			this.txtUserAlpha.Size = new System.Drawing.Size(77, 20);
			this.txtUserAlpha.TabIndex = 102;
			this.txtUserAlpha.Touch = false;
			this.txtUserAlpha.Visible = false;
			this.txtUserAlpha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
			this.txtUserAlpha.Leave += new System.EventHandler(this.txtUser_LostFocus);
			// 
			// txtUserTauD
			// 
			this.txtUserTauD.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtUserTauD.Enabled = false;
			this.txtUserTauD.Header = "";
			this.txtUserTauD.Location = new System.Drawing.Point(303, 42);
			this.txtUserTauD.Name = "txtUserTauD";
			this.txtUserTauD.ReadOnly = false;
			this.txtUserTauD.Size = new System.Drawing.Size(77, 20);
			this.txtUserTauD.TabIndex = 101;
			this.txtUserTauD.Touch = false;
			this.txtUserTauD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
			this.txtUserTauD.Leave += new System.EventHandler(this.txtUser_LostFocus);
			// 
			// txtUserTauI
			// 
			this.txtUserTauI.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtUserTauI.Enabled = false;
			this.txtUserTauI.Header = "";
			this.txtUserTauI.Location = new System.Drawing.Point(227, 42);
			this.txtUserTauI.Name = "txtUserTauI";
			this.txtUserTauI.ReadOnly = false;
			this.txtUserTauI.Size = new System.Drawing.Size(77, 20);
			this.txtUserTauI.TabIndex = 100;
			this.txtUserTauI.Touch = false;
			this.txtUserTauI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
			this.txtUserTauI.Leave += new System.EventHandler(this.txtUser_LostFocus);
			// 
			// txtUserKc
			// 
			this.txtUserKc.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtUserKc.Enabled = false;
			this.txtUserKc.Header = "";
			this.txtUserKc.Location = new System.Drawing.Point(150, 42);
			this.txtUserKc.Name = "txtUserKc";
			this.txtUserKc.ReadOnly = false;
			this.txtUserKc.Size = new System.Drawing.Size(77, 20);
			this.txtUserKc.TabIndex = 99;
			this.txtUserKc.Touch = false;
			this.txtUserKc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtUser_KeyPress);
			this.txtUserKc.Leave += new System.EventHandler(this.txtUser_LostFocus);
			// 
			// txtUserAction
			// 
			this.txtUserAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.txtUserAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUserAction.Location = new System.Drawing.Point(100, 42);
			this.txtUserAction.Name = "txtUserAction";
			this.txtUserAction.Size = new System.Drawing.Size(73, 20);
			this.txtUserAction.TabIndex = 113;
			this.txtUserAction.Text = "****";
			this.txtUserAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pidBindingSource
			// 
			this.pidBindingSource.DataSource = typeof(JalsaLia.ControllerSpecification.pid);
			// 
			// GenericTuningsAdjust
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gb_RecommendedTunings);
			this.Controls.Add(this.gb_Existing);
			this.Name = "GenericTuningsAdjust";
			this.Size = new System.Drawing.Size(507, 203);
			this.VisibleChanged += new System.EventHandler(this.GenericTuningsPlate_VisibleChanged);
			this.gb_RecommendedTunings.ResumeLayout(false);
			this.gb_RecommendedTunings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbF1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbD1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbI1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbP1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbTauc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTauC)).EndInit();
			this.gb_Existing.ResumeLayout(false);
			this.gb_Existing.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbD2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbI2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbP2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbF2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pidBindingSource)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.GroupBox gb_RecommendedTunings;
		private System.Windows.Forms.PictureBox pbF1;
		private System.Windows.Forms.PictureBox pbD1;
		private System.Windows.Forms.PictureBox pbI1;
		private System.Windows.Forms.PictureBox pbP1;
		private System.Windows.Forms.Label label11;
		internal System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.Label lbl_TclText;
		internal System.Windows.Forms.Label label3;
		internal System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbPIDStyle;
		internal System.Windows.Forms.Label lblTauCUnits;
		internal System.Windows.Forms.PictureBox pbTauc;
		internal System.Windows.Forms.Label lblAlpha;
		internal System.Windows.Forms.Label lblTauD;
		internal System.Windows.Forms.Label lblKc;
		internal System.Windows.Forms.Label lblTauI;
		internal TunerCommBase.UIElements.flashyTouchTextBox txtTauC;
		internal System.Windows.Forms.TrackBar tbTauC;
		internal System.Windows.Forms.CheckBox chkUser;
		private System.Windows.Forms.GroupBox gb_Existing;
		private System.Windows.Forms.ComboBox cmbUserAction;
		private System.Windows.Forms.PictureBox pbD2;
		private System.Windows.Forms.PictureBox pbI2;
		private System.Windows.Forms.PictureBox pbP2;
		private System.Windows.Forms.PictureBox pbF2;
		private System.Windows.Forms.Label label12;
		internal System.Windows.Forms.Label lblLegendUser;
		internal System.Windows.Forms.Label lblExist;
		internal TunerCommBase.UIElements.touchTextBox txtUserAlpha;
		internal TunerCommBase.UIElements.touchTextBox txtUserTauD;
		internal TunerCommBase.UIElements.touchTextBox txtUserTauI;
		internal TunerCommBase.UIElements.touchTextBox txtUserKc;
		internal System.Windows.Forms.Label txtUserAction;
		private System.Windows.Forms.BindingSource pidBindingSource;
	}
}
