namespace AdminToolBase
{
    partial class UsersPanel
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
            this.btn_AddUser = new System.Windows.Forms.Button();
            this.lv_UserList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.Password = new System.Windows.Forms.ColumnHeader();
            this.cMnu_Strip_UserPanel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMnu_AddNewUser = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_RemoveUser = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_ResetPW = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_RemoveUser = new System.Windows.Forms.Button();
            this.btn_ResetPassword = new System.Windows.Forms.Button();
            this.gb_WindowsAuth = new Telerik.WinControls.UI.RadGroupBox();
            this.groupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.button3 = new System.Windows.Forms.Button();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.rb_BasicAuth = new System.Windows.Forms.RadioButton();
            this.rb_WindowsAuth = new System.Windows.Forms.RadioButton();
            this.gb_BasicAuth = new Telerik.WinControls.UI.RadGroupBox();
            this.groupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.cMnu_Strip_UserPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_WindowsAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_BasicAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_AddUser
            // 
            this.btn_AddUser.Location = new System.Drawing.Point(87, 140);
            this.btn_AddUser.Name = "btn_AddUser";
            this.btn_AddUser.Size = new System.Drawing.Size(126, 25);
            this.btn_AddUser.TabIndex = 5;
            this.btn_AddUser.Text = "&Add User";
            this.btn_AddUser.UseVisualStyleBackColor = true;
            this.btn_AddUser.Click += new System.EventHandler(this.btn_AddUser_Click);
            // 
            // lv_UserList
            // 
            this.lv_UserList.CheckBoxes = true;
            this.lv_UserList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.Password});
            this.lv_UserList.ContextMenuStrip = this.cMnu_Strip_UserPanel;
            this.lv_UserList.FullRowSelect = true;
            this.lv_UserList.GridLines = true;
            this.lv_UserList.HoverSelection = true;
            this.lv_UserList.Location = new System.Drawing.Point(15, 19);
            this.lv_UserList.MultiSelect = false;
            this.lv_UserList.Name = "lv_UserList";
            this.lv_UserList.ShowGroups = false;
            this.lv_UserList.Size = new System.Drawing.Size(462, 115);
            this.lv_UserList.TabIndex = 3;
            this.lv_UserList.UseCompatibleStateImageBehavior = false;
            this.lv_UserList.View = System.Windows.Forms.View.Details;
            this.lv_UserList.SelectedIndexChanged += new System.EventHandler(this.lv_UserList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Allow PID Interaction";
            this.columnHeader1.Width = 117;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Username";
            this.columnHeader2.Width = 334;
            // 
            // Password
            // 
            this.Password.Text = "Password";
            this.Password.Width = 137;
            // 
            // cMnu_Strip_UserPanel
            // 
            this.cMnu_Strip_UserPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMnu_AddNewUser,
            this.cMnu_RemoveUser,
            this.cMnu_ResetPW});
            this.cMnu_Strip_UserPanel.Name = "cMnu_Strip_UserPanel";
            this.cMnu_Strip_UserPanel.Size = new System.Drawing.Size(182, 70);
            this.cMnu_Strip_UserPanel.Opening += new System.ComponentModel.CancelEventHandler(this.cMnu_Strip_UserPanel_Opening);
            // 
            // cMnu_AddNewUser
            // 
            this.cMnu_AddNewUser.Name = "cMnu_AddNewUser";
            this.cMnu_AddNewUser.Size = new System.Drawing.Size(181, 22);
            this.cMnu_AddNewUser.Text = "&Add New User";
            this.cMnu_AddNewUser.Click += new System.EventHandler(this.cMnu_AddNewUser_Click);
            // 
            // cMnu_RemoveUser
            // 
            this.cMnu_RemoveUser.Name = "cMnu_RemoveUser";
            this.cMnu_RemoveUser.Size = new System.Drawing.Size(181, 22);
            this.cMnu_RemoveUser.Text = "&Remove User";
            this.cMnu_RemoveUser.Click += new System.EventHandler(this.cMnu_RemoveUser_Click);
            // 
            // cMnu_ResetPW
            // 
            this.cMnu_ResetPW.Name = "cMnu_ResetPW";
            this.cMnu_ResetPW.Size = new System.Drawing.Size(181, 22);
            this.cMnu_ResetPW.Text = "Reset User &Password";
            this.cMnu_ResetPW.Click += new System.EventHandler(this.cMnu_ResetPW_Click);
            // 
            // btn_RemoveUser
            // 
            this.btn_RemoveUser.Location = new System.Drawing.Point(219, 140);
            this.btn_RemoveUser.Name = "btn_RemoveUser";
            this.btn_RemoveUser.Size = new System.Drawing.Size(126, 25);
            this.btn_RemoveUser.TabIndex = 6;
            this.btn_RemoveUser.Text = "&Remove User";
            this.btn_RemoveUser.UseVisualStyleBackColor = true;
            this.btn_RemoveUser.Click += new System.EventHandler(this.btn_RemoveUser_Click);
            // 
            // btn_ResetPassword
            // 
            this.btn_ResetPassword.Location = new System.Drawing.Point(351, 140);
            this.btn_ResetPassword.Name = "btn_ResetPassword";
            this.btn_ResetPassword.Size = new System.Drawing.Size(126, 25);
            this.btn_ResetPassword.TabIndex = 7;
            this.btn_ResetPassword.Text = "Reset User &Password";
            this.btn_ResetPassword.UseVisualStyleBackColor = true;
            this.btn_ResetPassword.Click += new System.EventHandler(this.btn_ResetPassword_Click);
            // 
            // gb_WindowsAuth
            // 
            this.gb_WindowsAuth.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_WindowsAuth.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gb_WindowsAuth.Controls.Add(this.groupBox3);
            this.gb_WindowsAuth.Controls.Add(this.groupBox2);
            this.gb_WindowsAuth.Enabled = false;
            this.gb_WindowsAuth.HeaderText = "Windows Authentication";
            this.gb_WindowsAuth.Location = new System.Drawing.Point(14, 243);
            this.gb_WindowsAuth.Name = "gb_WindowsAuth";
            this.gb_WindowsAuth.RootElement.AccessibleDescription = null;
            this.gb_WindowsAuth.RootElement.AccessibleName = null;
            this.gb_WindowsAuth.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.gb_WindowsAuth.RootElement.Enabled = false;
            this.gb_WindowsAuth.Size = new System.Drawing.Size(484, 191);
            this.gb_WindowsAuth.TabIndex = 8;
            this.gb_WindowsAuth.TabStop = false;
            this.gb_WindowsAuth.Text = "Windows Authentication";
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.Controls.Add(this.listBox2);
            this.groupBox3.Controls.Add(this.button4);
            this.groupBox3.HeaderText = "Set Read Only Group";
            this.groupBox3.Location = new System.Drawing.Point(250, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RootElement.AccessibleDescription = null;
            this.groupBox3.RootElement.AccessibleName = null;
            this.groupBox3.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.groupBox3.RootElement.Enabled = false;
            this.groupBox3.Size = new System.Drawing.Size(214, 165);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Set Read Only Group";
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(133, 133);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 6;
            this.button3.Text = "Delete";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // listBox2
            // 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Location = new System.Drawing.Point(4, 19);
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size(204, 108);
            this.listBox2.TabIndex = 1;
            this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(52, 133);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 5;
            this.button4.Text = "Add...";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox2.Controls.Add(this.button2);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.listBox1);
            this.groupBox2.HeaderText = "Set Full Access Group";
            this.groupBox2.Location = new System.Drawing.Point(15, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RootElement.AccessibleDescription = null;
            this.groupBox2.RootElement.AccessibleName = null;
            this.groupBox2.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.groupBox2.RootElement.Enabled = false;
            this.groupBox2.Size = new System.Drawing.Size(216, 165);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Set Full Access Group";
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(135, 133);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Delete";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(54, 133);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Add...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(6, 19);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(204, 108);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // rb_BasicAuth
            // 
            this.rb_BasicAuth.AutoSize = true;
            this.rb_BasicAuth.Location = new System.Drawing.Point(17, 16);
            this.rb_BasicAuth.Name = "rb_BasicAuth";
            this.rb_BasicAuth.Size = new System.Drawing.Size(153, 17);
            this.rb_BasicAuth.TabIndex = 9;
            this.rb_BasicAuth.TabStop = true;
            this.rb_BasicAuth.Text = "Use Basic Authentication";
            this.rb_BasicAuth.UseVisualStyleBackColor = true;
            this.rb_BasicAuth.CheckedChanged += new System.EventHandler(this.ChangeRBStatus_CheckChanged);
            // 
            // rb_WindowsAuth
            // 
            this.rb_WindowsAuth.AutoSize = true;
            this.rb_WindowsAuth.Location = new System.Drawing.Point(17, 34);
            this.rb_WindowsAuth.Name = "rb_WindowsAuth";
            this.rb_WindowsAuth.Size = new System.Drawing.Size(176, 17);
            this.rb_WindowsAuth.TabIndex = 10;
            this.rb_WindowsAuth.TabStop = true;
            this.rb_WindowsAuth.Text = "Use Windows Authentication";
            this.rb_WindowsAuth.UseVisualStyleBackColor = true;
            this.rb_WindowsAuth.CheckedChanged += new System.EventHandler(this.ChangeRBStatus_CheckChanged);
            // 
            // gb_BasicAuth
            // 
            this.gb_BasicAuth.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_BasicAuth.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.gb_BasicAuth.Controls.Add(this.btn_RemoveUser);
            this.gb_BasicAuth.Controls.Add(this.btn_AddUser);
            this.gb_BasicAuth.Controls.Add(this.lv_UserList);
            this.gb_BasicAuth.Controls.Add(this.btn_ResetPassword);
            this.gb_BasicAuth.HeaderText = "Basic Authentication";
            this.gb_BasicAuth.Location = new System.Drawing.Point(14, 66);
            this.gb_BasicAuth.Name = "gb_BasicAuth";
            this.gb_BasicAuth.RootElement.AccessibleDescription = null;
            this.gb_BasicAuth.RootElement.AccessibleName = null;
            this.gb_BasicAuth.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.gb_BasicAuth.Size = new System.Drawing.Size(483, 171);
            this.gb_BasicAuth.TabIndex = 12;
            this.gb_BasicAuth.TabStop = false;
            this.gb_BasicAuth.Text = "Basic Authentication";
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox5.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox5.Controls.Add(this.rb_BasicAuth);
            this.groupBox5.Controls.Add(this.rb_WindowsAuth);
            this.groupBox5.HeaderText = "Set Authentication Type";
            this.groupBox5.Location = new System.Drawing.Point(14, 3);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RootElement.AccessibleDescription = null;
            this.groupBox5.RootElement.AccessibleName = null;
            this.groupBox5.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 200, 100);
            this.groupBox5.Size = new System.Drawing.Size(481, 57);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Set Authentication Type";
            // 
            // UsersPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.gb_BasicAuth);
            this.Controls.Add(this.gb_WindowsAuth);
            this.Name = "UsersPanel";
            this.Size = new System.Drawing.Size(511, 453);
            this.VisibleChanged += new System.EventHandler(this.UsersPanel_VisibleChanged);
            this.cMnu_Strip_UserPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gb_WindowsAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_BasicAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btn_AddUser;
        private System.Windows.Forms.ListView lv_UserList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ContextMenuStrip cMnu_Strip_UserPanel;
        private System.Windows.Forms.ToolStripMenuItem cMnu_RemoveUser;
        private System.Windows.Forms.ToolStripMenuItem cMnu_ResetPW;
        private System.Windows.Forms.ToolStripMenuItem cMnu_AddNewUser;
        private System.Windows.Forms.Button btn_RemoveUser;
        private System.Windows.Forms.Button btn_ResetPassword;
        private Telerik.WinControls.UI.RadGroupBox gb_WindowsAuth;
        private Telerik.WinControls.UI.RadGroupBox groupBox3;
        private Telerik.WinControls.UI.RadGroupBox groupBox2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.RadioButton rb_BasicAuth;
        private System.Windows.Forms.RadioButton rb_WindowsAuth;
        private Telerik.WinControls.UI.RadGroupBox gb_BasicAuth;
        private Telerik.WinControls.UI.RadGroupBox groupBox5;
        private System.Windows.Forms.ColumnHeader Password;
    }
}
