namespace NorteVik
{
    partial class frm_OPCServerList
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.RadioButton rb_RemoteHost;
        private System.Windows.Forms.RadioButton rb_LocalHost;
        private System.Windows.Forms.TextBox txt_ComputerName;
        private System.Windows.Forms.GroupBox gb_ComputerName;
        private System.Windows.Forms.GroupBox gb_OPCServerName;
        private System.Windows.Forms.Button btn_GetList;
        private System.Windows.Forms.ComboBox cBox_ServerList;
        private System.Windows.Forms.GroupBox gb_StatusBox;
        private System.Windows.Forms.TextBox txt_Status;
        private System.Windows.Forms.Button btn_Accept;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.CheckBox chk_UseLogin;
        private System.Windows.Forms.Label lbl_Password;
        private System.Windows.Forms.TextBox txt_User;
        private System.Windows.Forms.Label lbl_Username;
        private System.Windows.Forms.TextBox txt_PW;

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
            this.rb_RemoteHost = new System.Windows.Forms.RadioButton();
            this.rb_LocalHost = new System.Windows.Forms.RadioButton();
            this.txt_ComputerName = new System.Windows.Forms.TextBox();
            this.gb_ComputerName = new System.Windows.Forms.GroupBox();
            this.gb_OPCServerName = new System.Windows.Forms.GroupBox();
            this.chk_UseLogin = new System.Windows.Forms.CheckBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.txt_User = new System.Windows.Forms.TextBox();
            this.lbl_Username = new System.Windows.Forms.Label();
            this.txt_PW = new System.Windows.Forms.TextBox();
            this.btn_GetList = new System.Windows.Forms.Button();
            this.cBox_ServerList = new System.Windows.Forms.ComboBox();
            this.gb_StatusBox = new System.Windows.Forms.GroupBox();
            this.txt_Status = new System.Windows.Forms.TextBox();
            this.btn_Accept = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.gb_ComputerName.SuspendLayout();
            this.gb_OPCServerName.SuspendLayout();
            this.gb_StatusBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb_RemoteHost
            // 
            this.rb_RemoteHost.AutoSize = true;
            this.rb_RemoteHost.Location = new System.Drawing.Point(12, 38);
            this.rb_RemoteHost.Name = "rb_RemoteHost";
            this.rb_RemoteHost.Size = new System.Drawing.Size(141, 17);
            this.rb_RemoteHost.TabIndex = 1;
            this.rb_RemoteHost.TabStop = true;
            this.rb_RemoteHost.Text = "Remote Computer Name";
            this.rb_RemoteHost.UseVisualStyleBackColor = true;
            this.rb_RemoteHost.CheckedChanged += new System.EventHandler(this.rb_RemoteHost_CheckedChanged);
            // 
            // rb_LocalHost
            // 
            this.rb_LocalHost.AutoSize = true;
            this.rb_LocalHost.Checked = true;
            this.rb_LocalHost.Location = new System.Drawing.Point(12, 18);
            this.rb_LocalHost.Name = "rb_LocalHost";
            this.rb_LocalHost.Size = new System.Drawing.Size(76, 17);
            this.rb_LocalHost.TabIndex = 0;
            this.rb_LocalHost.TabStop = true;
            this.rb_LocalHost.Text = "Local Host";
            this.rb_LocalHost.UseVisualStyleBackColor = true;
            // 
            // txt_ComputerName
            // 
            this.txt_ComputerName.Enabled = false;
            this.txt_ComputerName.Location = new System.Drawing.Point(159, 38);
            this.txt_ComputerName.Name = "txt_ComputerName";
            this.txt_ComputerName.Size = new System.Drawing.Size(212, 20);
            this.txt_ComputerName.TabIndex = 2;
            // 
            // gb_ComputerName
            // 
            this.gb_ComputerName.Controls.Add(this.rb_RemoteHost);
            this.gb_ComputerName.Controls.Add(this.rb_LocalHost);
            this.gb_ComputerName.Controls.Add(this.txt_ComputerName);
            this.gb_ComputerName.Location = new System.Drawing.Point(3, 7);
            this.gb_ComputerName.Name = "gb_ComputerName";
            this.gb_ComputerName.Size = new System.Drawing.Size(378, 64);
            this.gb_ComputerName.TabIndex = 5;
            this.gb_ComputerName.TabStop = false;
            this.gb_ComputerName.Text = "Computer Name";
            // 
            // gb_OPCServerName
            // 
            this.gb_OPCServerName.Controls.Add(this.chk_UseLogin);
            this.gb_OPCServerName.Controls.Add(this.lbl_Password);
            this.gb_OPCServerName.Controls.Add(this.txt_User);
            this.gb_OPCServerName.Controls.Add(this.lbl_Username);
            this.gb_OPCServerName.Controls.Add(this.txt_PW);
            this.gb_OPCServerName.Controls.Add(this.btn_GetList);
            this.gb_OPCServerName.Controls.Add(this.cBox_ServerList);
            this.gb_OPCServerName.Location = new System.Drawing.Point(5, 81);
            this.gb_OPCServerName.Name = "gb_OPCServerName";
            this.gb_OPCServerName.Size = new System.Drawing.Size(376, 129);
            this.gb_OPCServerName.TabIndex = 6;
            this.gb_OPCServerName.TabStop = false;
            this.gb_OPCServerName.Text = "OPC Server Names";
            // 
            // chk_UseLogin
            // 
            this.chk_UseLogin.AutoSize = true;
            this.chk_UseLogin.Location = new System.Drawing.Point(10, 50);
            this.chk_UseLogin.Name = "chk_UseLogin";
            this.chk_UseLogin.Size = new System.Drawing.Size(153, 17);
            this.chk_UseLogin.TabIndex = 5;
            this.chk_UseLogin.Text = "Use Alternative Credentials";
            this.chk_UseLogin.UseVisualStyleBackColor = true;
            this.chk_UseLogin.CheckedChanged += new System.EventHandler(this.chk_UseLogin_CheckedChanged);
            // 
            // lbl_Password
            // 
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.Location = new System.Drawing.Point(7, 102);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(53, 13);
            this.lbl_Password.TabIndex = 9;
            this.lbl_Password.Text = "Password";
            // 
            // txt_User
            // 
            this.txt_User.Location = new System.Drawing.Point(66, 73);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(188, 20);
            this.txt_User.TabIndex = 6;
            // 
            // lbl_Username
            // 
            this.lbl_Username.AutoSize = true;
            this.lbl_Username.Location = new System.Drawing.Point(7, 76);
            this.lbl_Username.Name = "lbl_Username";
            this.lbl_Username.Size = new System.Drawing.Size(55, 13);
            this.lbl_Username.TabIndex = 7;
            this.lbl_Username.Text = "Username";
            // 
            // txt_PW
            // 
            this.txt_PW.Location = new System.Drawing.Point(66, 99);
            this.txt_PW.Name = "txt_PW";
            this.txt_PW.Size = new System.Drawing.Size(188, 20);
            this.txt_PW.TabIndex = 7;
            this.txt_PW.UseSystemPasswordChar = true;
            // 
            // btn_GetList
            // 
            this.btn_GetList.Location = new System.Drawing.Point(270, 21);
            this.btn_GetList.Name = "btn_GetList";
            this.btn_GetList.Size = new System.Drawing.Size(100, 25);
            this.btn_GetList.TabIndex = 4;
            this.btn_GetList.Text = "Get Server List";
            this.btn_GetList.UseVisualStyleBackColor = true;
            this.btn_GetList.Click += new System.EventHandler(this.btn_GetList_Click);
            // 
            // cBox_ServerList
            // 
            this.cBox_ServerList.FormattingEnabled = true;
            this.cBox_ServerList.Location = new System.Drawing.Point(10, 23);
            this.cBox_ServerList.Name = "cBox_ServerList";
            this.cBox_ServerList.Size = new System.Drawing.Size(255, 21);
            this.cBox_ServerList.TabIndex = 3;
            this.cBox_ServerList.SelectedIndexChanged += new System.EventHandler(this.cBox_ServerList_SelectedIndexChanged);
            // 
            // gb_StatusBox
            // 
            this.gb_StatusBox.Controls.Add(this.txt_Status);
            this.gb_StatusBox.Location = new System.Drawing.Point(3, 221);
            this.gb_StatusBox.Name = "gb_StatusBox";
            this.gb_StatusBox.Size = new System.Drawing.Size(378, 97);
            this.gb_StatusBox.TabIndex = 7;
            this.gb_StatusBox.TabStop = false;
            this.gb_StatusBox.Text = "Status";
            // 
            // txt_Status
            // 
            this.txt_Status.Location = new System.Drawing.Point(10, 14);
            this.txt_Status.Multiline = true;
            this.txt_Status.Name = "txt_Status";
            this.txt_Status.ReadOnly = true;
            this.txt_Status.Size = new System.Drawing.Size(362, 77);
            this.txt_Status.TabIndex = 0;
            // 
            // btn_Accept
            // 
            this.btn_Accept.Location = new System.Drawing.Point(197, 324);
            this.btn_Accept.Name = "btn_Accept";
            this.btn_Accept.Size = new System.Drawing.Size(85, 25);
            this.btn_Accept.TabIndex = 8;
            this.btn_Accept.Text = "&Accept";
            this.btn_Accept.UseVisualStyleBackColor = true;
            this.btn_Accept.Click += new System.EventHandler(this.btn_Accept_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(290, 324);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 25);
            this.btn_Cancel.TabIndex = 9;
            this.btn_Cancel.Text = "&Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // frm_OPCServerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(388, 356);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Accept);
            this.Controls.Add(this.gb_StatusBox);
            this.Controls.Add(this.gb_OPCServerName);
            this.Controls.Add(this.gb_ComputerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_OPCServerList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find OPC Server";
            this.gb_ComputerName.ResumeLayout(false);
            this.gb_ComputerName.PerformLayout();
            this.gb_OPCServerName.ResumeLayout(false);
            this.gb_OPCServerName.PerformLayout();
            this.gb_StatusBox.ResumeLayout(false);
            this.gb_StatusBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
