/*
 * Dialog that collects a group name; its OK and Cancel buttons, also bound to Enter and Esc, set
 * DialogResult.
 */
using System.Windows.Forms;

namespace AdminToolBase
{
    /// <summary>
    /// Asks for the name of a Windows group for the users panel. myResult is OK when the name
    /// was accepted.
    /// </summary>
    public class dlgGroupName : Form
    {
        public DialogResult myResult = DialogResult.Cancel;

        private Label lblGroup;
        private TextBox txtGroupName;
        private Button btnOK;
        private Button btnCancel;

        public dlgGroupName()
        {
            InitializeComponent();
        }

        public string GroupName
        {
            get { return txtGroupName.Text; }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Kept in myResult so the caller can read the outcome, which stays Cancel if the form
            // closes without OK.
            myResult = DialogResult;
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            this.lblGroup = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.Location = new System.Drawing.Point(12, 15);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Text = "Group Name";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(90, 12);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(180, 20);
            this.txtGroupName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(114, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(195, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            // 
            // dlgGroupName
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 79);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgGroupName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Group Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
