/*
 * Collects a user name and password, either for a new user or for a new password of a fixed user,
 * and returns them through ref parameters. The caller prepares it with SetPassword or
 * ResetPassword, shows it, then calls GetPassword, which relies on bCanceled being set while the
 * form closes.
 */
using System.Windows.Forms;

namespace PCMConfigurationTool
{
    /// <summary>
    /// Asks for a user name and password for the users panel. GetPassword gives the password
    /// already encoded as the panel stores it (two hex digits a character), or null for both when
    /// the dialog was cancelled.
    /// </summary>
    public class frm_UserNamePassword : Form
    {
        /// <summary>
        /// Starts true, so GetPassword returns nulls if called before the dialog has closed with
        /// OK.
        /// </summary>
        public bool bCanceled = true;

        private Label lblUser;
        private Label lblPassword;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public frm_UserNamePassword()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the dialog for a new user, starting from the given name and password.
        /// </summary>
        public void SetPassword(ref string UserName, ref string Password)
        {
            txtUserName.ReadOnly = false;
            txtUserName.Text = UserName;
            txtPassword.Text = Password;
        }

        /// <summary>
        /// Prepares the dialog for a new password of the given user, whose name stays as it is.
        /// </summary>
        public void ResetPassword(ref string UserName)
        {
            txtUserName.ReadOnly = true;
            txtUserName.Text = UserName;
            txtPassword.Text = "";
        }

        public void GetPassword(ref string UserName, ref string Password)
        {
            if (bCanceled)
            {
                UserName = null;
                Password = null;
                return;
            }
            UserName = txtUserName.Text;
            Password = Encrypt(txtPassword.Text);
        }

        /// <summary>
        /// Turns each character into the hex of its Asc code, one at a time from the front; for
        /// example "ab" gives 97 and 98, so "6162".
        /// </summary>
        private string Encrypt(string Data)
        {
            string ReturnStr = "";
            while (Data.Length > 0)
            {
                ReturnStr += Microsoft.VisualBasic.Conversion.Hex(Microsoft.VisualBasic.Strings.Asc(Data.Substring(0, 1)));
                Data = Data.Substring(1);
            }
            return ReturnStr;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any close other than the OK button, including Esc or the window's close box, counts
            // as cancelled.
            bCanceled = DialogResult != DialogResult.OK;
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(12, 15);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "User Name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 43);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "Password";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(90, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 20);
            this.txtUserName.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(90, 40);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(180, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(114, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(195, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            // 
            // frm_UserNamePassword
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_UserNamePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Name and Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
