namespace AdminToolBase
{
    partial class LicenseOptionsPanel_v2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.btn_RequestActivation = new Telerik.WinControls.UI.RadButton();
            this.btn_ReturnLicense = new Telerik.WinControls.UI.RadButton();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.lbl_NewLicense = new Telerik.WinControls.UI.RadLabel();
            this.grid_LicenseInfo = new Telerik.WinControls.UI.RadPropertyGrid();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.radGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox2.Controls.Add(this.btn_RequestActivation);
            this.radGroupBox2.Controls.Add(this.btn_ReturnLicense);
            this.radGroupBox2.Controls.Add(this.radButton2);
            this.radGroupBox2.Controls.Add(this.radButton1);
            this.radGroupBox2.Controls.Add(this.lbl_NewLicense);
            this.radGroupBox2.Controls.Add(this.grid_LicenseInfo);
            this.radGroupBox2.HeaderText = "License Options";
            this.radGroupBox2.Location = new System.Drawing.Point(3, 3);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new System.Drawing.Size(560, 450);
            this.radGroupBox2.TabIndex = 0;
            this.radGroupBox2.Text = "License Options";
            this.radGroupBox2.Click += new System.EventHandler(this.radGroupBox2_Click);
            // 
            // btn_RequestActivation
            // 
            this.btn_RequestActivation.Location = new System.Drawing.Point(10, 22);
            this.btn_RequestActivation.Name = "btn_RequestActivation";
            this.btn_RequestActivation.Size = new System.Drawing.Size(130, 28);
            this.btn_RequestActivation.TabIndex = 0;
            this.btn_RequestActivation.Text = "Activate License";
            this.btn_RequestActivation.Click += new System.EventHandler(this.btnaddNewLicense_click);
            // 
            // btn_ReturnLicense
            // 
            this.btn_ReturnLicense.Location = new System.Drawing.Point(146, 22);
            this.btn_ReturnLicense.Name = "btn_ReturnLicense";
            this.btn_ReturnLicense.Size = new System.Drawing.Size(130, 28);
            this.btn_ReturnLicense.TabIndex = 1;
            this.btn_ReturnLicense.Text = "Return License";
            this.btn_ReturnLicense.Visible = false;
            this.btn_ReturnLicense.Click += new System.EventHandler(this.btn_ReturnLicense_Click);
            // 
            // radButton2
            // 
            this.radButton2.Location = new System.Drawing.Point(282, 22);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(130, 28);
            this.radButton2.TabIndex = 2;
            this.radButton2.Text = "Browse for License File";
            this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
            // 
            // radButton1
            // 
            this.radButton1.Enabled = false;
            this.radButton1.Location = new System.Drawing.Point(418, 22);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(130, 28);
            this.radButton1.TabIndex = 3;
            this.radButton1.Text = "Request Network License";
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // lbl_NewLicense
            // 
            this.lbl_NewLicense.Location = new System.Drawing.Point(10, 60);
            this.lbl_NewLicense.Name = "lbl_NewLicense";
            this.lbl_NewLicense.Size = new System.Drawing.Size(538, 18);
            this.lbl_NewLicense.TabIndex = 4;
            this.lbl_NewLicense.Text = "No license file was found. Activate a license or browse for an existing license file.";
            // 
            // grid_LicenseInfo
            // 
            this.grid_LicenseInfo.Location = new System.Drawing.Point(10, 60);
            this.grid_LicenseInfo.Name = "grid_LicenseInfo";
            this.grid_LicenseInfo.Size = new System.Drawing.Size(538, 300);
            this.grid_LicenseInfo.TabIndex = 5;
            this.grid_LicenseInfo.ToolbarVisible = false;
            this.grid_LicenseInfo.Visible = false;
            // 
            // LicenseOptionsPanel_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radGroupBox2);
            this.Name = "LicenseOptionsPanel_v2";
            this.Size = new System.Drawing.Size(566, 456);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.radGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.UI.RadButton btn_RequestActivation;
        private Telerik.WinControls.UI.RadLabel lbl_NewLicense;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private Telerik.WinControls.UI.RadButton btn_ReturnLicense;
        private Telerik.WinControls.UI.RadPropertyGrid grid_LicenseInfo;
        private Telerik.WinControls.UI.RadButton radButton2;
        private Telerik.WinControls.UI.RadButton radButton1;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
    }
}
