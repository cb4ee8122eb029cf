namespace LicensingFunctions.Forms.License_Activation
{
    partial class frm_SimpleLicenseReturn
    {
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SimpleLicenseReturn));
            this.btn_Deactivate = new Telerik.WinControls.UI.RadButton();
            this.btn_Cancel = new Telerik.WinControls.UI.RadButton();
            this.grp_NetworkShare = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.txt_ShareLocation = new Telerik.WinControls.UI.RadTextBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.txt_InstallationName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.txt_LicenseID = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.gb_ActivationType = new Telerik.WinControls.UI.RadGroupBox();
            this.rb_Manual = new Telerik.WinControls.UI.RadRadioButton();
            this.rb_Automatic = new Telerik.WinControls.UI.RadRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Deactivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Cancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_NetworkShare)).BeginInit();
            this.grp_NetworkShare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ShareLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_InstallationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_ActivationType)).BeginInit();
            this.gb_ActivationType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb_Manual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_Automatic)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_Deactivate
            // 
            this.btn_Deactivate.Image = ((System.Drawing.Image)(resources.GetObject("btn_Deactivate.Image")));
            this.btn_Deactivate.Location = new System.Drawing.Point(470, 19);
            this.btn_Deactivate.Name = "btn_Deactivate";
            this.btn_Deactivate.Size = new System.Drawing.Size(158, 120);
            this.btn_Deactivate.TabIndex = 0;
            this.btn_Deactivate.Text = "Deactivate";
            this.btn_Deactivate.Click += new System.EventHandler(this.btn_Deactivate_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("btn_Cancel.Image")));
            this.btn_Cancel.Location = new System.Drawing.Point(470, 145);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(158, 79);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // grp_NetworkShare
            // 
            this.grp_NetworkShare.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grp_NetworkShare.Controls.Add(this.radLabel5);
            this.grp_NetworkShare.Controls.Add(this.txt_ShareLocation);
            this.grp_NetworkShare.HeaderText = "Set Network Share Location";
            this.grp_NetworkShare.Location = new System.Drawing.Point(12, 88);
            this.grp_NetworkShare.Name = "grp_NetworkShare";
            this.grp_NetworkShare.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.grp_NetworkShare.Size = new System.Drawing.Size(450, 51);
            this.grp_NetworkShare.TabIndex = 18;
            this.grp_NetworkShare.Text = "Set Network Share Location";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(5, 23);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(80, 18);
            this.radLabel5.TabIndex = 8;
            this.radLabel5.Text = "Share Location";
            // 
            // txt_ShareLocation
            // 
            this.txt_ShareLocation.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_ShareLocation.Enabled = false;
            this.txt_ShareLocation.Location = new System.Drawing.Point(108, 21);
            this.txt_ShareLocation.Name = "txt_ShareLocation";
            this.txt_ShareLocation.NullText = "<Network Share with Read/Write Access Required>";
            this.txt_ShareLocation.Size = new System.Drawing.Size(337, 20);
            this.txt_ShareLocation.TabIndex = 0;
            this.txt_ShareLocation.TabStop = false;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.txt_InstallationName);
            this.radGroupBox1.Controls.Add(this.radLabel4);
            this.radGroupBox1.Controls.Add(this.txt_LicenseID);
            this.radGroupBox1.Controls.Add(this.radLabel2);
            this.radGroupBox1.HeaderText = "Provide License Information";
            this.radGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox1.Size = new System.Drawing.Size(450, 70);
            this.radGroupBox1.TabIndex = 17;
            this.radGroupBox1.Text = "Provide License Information";
            // 
            // txt_InstallationName
            // 
            this.txt_InstallationName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt_InstallationName.Enabled = false;
            this.txt_InstallationName.Location = new System.Drawing.Point(108, 17);
            this.txt_InstallationName.Name = "txt_InstallationName";
            this.txt_InstallationName.NullText = "<Installation ID Optional>";
            this.txt_InstallationName.ReadOnly = true;
            this.txt_InstallationName.Size = new System.Drawing.Size(146, 20);
            this.txt_InstallationName.TabIndex = 0;
            this.txt_InstallationName.TabStop = false;
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(5, 19);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(75, 18);
            this.radLabel4.TabIndex = 8;
            this.radLabel4.Text = "Installation ID";
            // 
            // txt_LicenseID
            // 
            this.txt_LicenseID.Enabled = false;
            this.txt_LicenseID.Location = new System.Drawing.Point(108, 43);
            this.txt_LicenseID.Name = "txt_LicenseID";
            this.txt_LicenseID.NullText = "<LicenseID Required>";
            this.txt_LicenseID.Size = new System.Drawing.Size(146, 20);
            this.txt_LicenseID.TabIndex = 1;
            this.txt_LicenseID.TabStop = false;
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(5, 45);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(54, 18);
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "LicenseID";
            // 
            // gb_ActivationType
            // 
            this.gb_ActivationType.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_ActivationType.Controls.Add(this.rb_Manual);
            this.gb_ActivationType.Controls.Add(this.rb_Automatic);
            this.gb_ActivationType.HeaderText = "Activation Type";
            this.gb_ActivationType.Location = new System.Drawing.Point(12, 145);
            this.gb_ActivationType.Name = "gb_ActivationType";
            this.gb_ActivationType.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.gb_ActivationType.Size = new System.Drawing.Size(450, 79);
            this.gb_ActivationType.TabIndex = 16;
            this.gb_ActivationType.Text = "Activation Type";
            // 
            // rb_Manual
            // 
            this.rb_Manual.Location = new System.Drawing.Point(74, 45);
            this.rb_Manual.Name = "rb_Manual";
            this.rb_Manual.Size = new System.Drawing.Size(293, 18);
            this.rb_Manual.TabIndex = 1;
            this.rb_Manual.Text = "Manual (Use Another Computer\'s Internet Connection)";
            // 
            // rb_Automatic
            // 
            this.rb_Automatic.Location = new System.Drawing.Point(74, 21);
            this.rb_Automatic.Name = "rb_Automatic";
            this.rb_Automatic.Size = new System.Drawing.Size(280, 18);
            this.rb_Automatic.TabIndex = 0;
            this.rb_Automatic.TabStop = true;
            this.rb_Automatic.Text = "Automatic (This Computer Requires Internet Access)";
            this.rb_Automatic.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // frm_SimpleLicenseReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 236);
            this.Controls.Add(this.btn_Deactivate);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.grp_NetworkShare);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.gb_ActivationType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_SimpleLicenseReturn";
            this.Text = "Deactivate License";
            ((System.ComponentModel.ISupportInitialize)(this.btn_Deactivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_Cancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_NetworkShare)).EndInit();
            this.grp_NetworkShare.ResumeLayout(false);
            this.grp_NetworkShare.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ShareLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_InstallationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_ActivationType)).EndInit();
            this.gb_ActivationType.ResumeLayout(false);
            this.gb_ActivationType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rb_Manual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_Automatic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btn_Deactivate;
        private Telerik.WinControls.UI.RadButton btn_Cancel;
        private Telerik.WinControls.UI.RadGroupBox grp_NetworkShare;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadTextBox txt_ShareLocation;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadTextBox txt_InstallationName;
        private Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadTextBox txt_LicenseID;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadGroupBox gb_ActivationType;
        private Telerik.WinControls.UI.RadRadioButton rb_Manual;
        private Telerik.WinControls.UI.RadRadioButton rb_Automatic;
    }
}
