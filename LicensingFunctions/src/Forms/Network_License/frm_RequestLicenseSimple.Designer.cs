namespace LicensingFunctions.Forms.Network_License
{
    partial class frm_RequestLicenseSimple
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_RequestLicenseSimple));
            this.gb_SelectServer = new Telerik.WinControls.UI.RadGroupBox();
            this.btn_Edit = new System.Windows.Forms.Button();
            this.btn_Remove = new System.Windows.Forms.Button();
            this.btn_Add = new System.Windows.Forms.Button();
            this.cb_ServerList = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.gb_SelectLicense = new Telerik.WinControls.UI.RadGroupBox();
            this.grd_LicenseList = new Telerik.WinControls.UI.RadGridView();
            this.wb_Connecting = new Telerik.WinControls.UI.RadWaitingBar();
            this.btn_RequestLicense = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.txt_status = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gb_SelectServer)).BeginInit();
            this.gb_SelectServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_SelectLicense)).BeginInit();
            this.gb_SelectLicense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_LicenseList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_LicenseList.MasterTemplate)).BeginInit();
            this.grd_LicenseList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wb_Connecting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_SelectServer
            // 
            this.gb_SelectServer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_SelectServer.Controls.Add(this.btn_Edit);
            this.gb_SelectServer.Controls.Add(this.btn_Remove);
            this.gb_SelectServer.Controls.Add(this.btn_Add);
            this.gb_SelectServer.Controls.Add(this.cb_ServerList);
            this.gb_SelectServer.Controls.Add(this.btnConnect);
            this.gb_SelectServer.HeaderText = "Select License Server";
            this.gb_SelectServer.Location = new System.Drawing.Point(1, 0);
            this.gb_SelectServer.Name = "gb_SelectServer";
            this.gb_SelectServer.Size = new System.Drawing.Size(667, 55);
            this.gb_SelectServer.TabIndex = 22;
            this.gb_SelectServer.Text = "Select License Server";
            this.gb_SelectServer.ThemeName = "Office2007Silver";
            // 
            // btn_Edit
            // 
            this.btn_Edit.Image = global::LicensingFunctions.Properties.Resources.Button_Edit;
            this.btn_Edit.Location = new System.Drawing.Point(47, 22);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(23, 23);
            this.btn_Edit.TabIndex = 4;
            this.btn_Edit.UseVisualStyleBackColor = true;
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // btn_Remove
            // 
            this.btn_Remove.Image = global::LicensingFunctions.Properties.Resources.Button_Remove;
            this.btn_Remove.Location = new System.Drawing.Point(25, 22);
            this.btn_Remove.Name = "btn_Remove";
            this.btn_Remove.Size = new System.Drawing.Size(23, 23);
            this.btn_Remove.TabIndex = 3;
            this.btn_Remove.UseVisualStyleBackColor = true;
            this.btn_Remove.Click += new System.EventHandler(this.btn_Remove_Click);
            // 
            // btn_Add
            // 
            this.btn_Add.Image = global::LicensingFunctions.Properties.Resources.Button_Add;
            this.btn_Add.Location = new System.Drawing.Point(3, 22);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(23, 23);
            this.btn_Add.TabIndex = 2;
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // cb_ServerList
            // 
            this.cb_ServerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_ServerList.FormattingEnabled = true;
            this.cb_ServerList.Items.AddRange(new object[] {
            "(add new license server)"});
            this.cb_ServerList.Location = new System.Drawing.Point(74, 24);
            this.cb_ServerList.Name = "cb_ServerList";
            this.cb_ServerList.Size = new System.Drawing.Size(409, 21);
            this.cb_ServerList.TabIndex = 0;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(498, 19);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(164, 30);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // gb_SelectLicense
            // 
            this.gb_SelectLicense.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_SelectLicense.Controls.Add(this.grd_LicenseList);
            this.gb_SelectLicense.HeaderText = "Select License";
            this.gb_SelectLicense.Location = new System.Drawing.Point(1, 61);
            this.gb_SelectLicense.Name = "gb_SelectLicense";
            this.gb_SelectLicense.Size = new System.Drawing.Size(667, 162);
            this.gb_SelectLicense.TabIndex = 21;
            this.gb_SelectLicense.Text = "Select License";
            this.gb_SelectLicense.ThemeName = "Office2007Silver";
            // 
            // grd_LicenseList
            // 
            this.grd_LicenseList.Controls.Add(this.wb_Connecting);
            this.grd_LicenseList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_LicenseList.Location = new System.Drawing.Point(2, 18);
            this.grd_LicenseList.Name = "grd_LicenseList";
            this.grd_LicenseList.Size = new System.Drawing.Size(663, 142);
            this.grd_LicenseList.TabIndex = 0;
            this.grd_LicenseList.Text = "grd_LicenseList";
            this.grd_LicenseList.SelectionChanged += new System.EventHandler(this.grd_LicenseList_SelectionChanged);
            this.grd_LicenseList.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.grd_LicenseList_DataBindingComplete);
            this.grd_LicenseList.Click += new System.EventHandler(this.grd_LicenseList_Click);
            // 
            // wb_Connecting
            // 
            this.wb_Connecting.Location = new System.Drawing.Point(104, 56);
            this.wb_Connecting.Name = "wb_Connecting";
            this.wb_Connecting.ShowText = true;
            this.wb_Connecting.Size = new System.Drawing.Size(455, 30);
            this.wb_Connecting.TabIndex = 3;
            this.wb_Connecting.Text = "Attempting to Connect to License Server...";
            this.wb_Connecting.Visible = false;
            this.wb_Connecting.WaitingIndicatorSize = new System.Drawing.Size(50, 30);
            // 
            // btn_RequestLicense
            // 
            this.btn_RequestLicense.Location = new System.Drawing.Point(499, 234);
            this.btn_RequestLicense.Name = "btn_RequestLicense";
            this.btn_RequestLicense.Size = new System.Drawing.Size(163, 36);
            this.btn_RequestLicense.TabIndex = 23;
            this.btn_RequestLicense.Text = "Request License";
            this.btn_RequestLicense.UseVisualStyleBackColor = true;
            this.btn_RequestLicense.Click += new System.EventHandler(this.btn_RequestLicense_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(499, 273);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(163, 36);
            this.btn_Cancel.TabIndex = 24;
            this.btn_Cancel.Text = "Close";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.txt_status);
            this.radGroupBox1.HeaderText = "Status";
            this.radGroupBox1.Location = new System.Drawing.Point(5, 227);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(488, 81);
            this.radGroupBox1.TabIndex = 25;
            this.radGroupBox1.Text = "Status";
            // 
            // txt_status
            // 
            this.txt_status.Location = new System.Drawing.Point(7, 21);
            this.txt_status.Multiline = true;
            this.txt_status.Name = "txt_status";
            this.txt_status.ReadOnly = true;
            this.txt_status.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_status.Size = new System.Drawing.Size(476, 55);
            this.txt_status.TabIndex = 0;
            // 
            // frm_RequestLicenseSimple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 316);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_RequestLicense);
            this.Controls.Add(this.gb_SelectServer);
            this.Controls.Add(this.gb_SelectLicense);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_RequestLicenseSimple";
            this.Text = "Request Network License";
            ((System.ComponentModel.ISupportInitialize)(this.gb_SelectServer)).EndInit();
            this.gb_SelectServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gb_SelectLicense)).EndInit();
            this.gb_SelectLicense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_LicenseList.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_LicenseList)).EndInit();
            this.grd_LicenseList.ResumeLayout(false);
            this.grd_LicenseList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wb_Connecting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadGroupBox gb_SelectServer;
        private System.Windows.Forms.Button btn_Edit;
        private System.Windows.Forms.Button btn_Remove;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.ComboBox cb_ServerList;
        private System.Windows.Forms.Button btnConnect;
        private Telerik.WinControls.UI.RadGroupBox gb_SelectLicense;
        private Telerik.WinControls.UI.RadGridView grd_LicenseList;
        private System.Windows.Forms.Button btn_RequestLicense;
        private System.Windows.Forms.Button btn_Cancel;
        private Telerik.WinControls.UI.RadWaitingBar wb_Connecting;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private System.Windows.Forms.TextBox txt_status;

    }
}
