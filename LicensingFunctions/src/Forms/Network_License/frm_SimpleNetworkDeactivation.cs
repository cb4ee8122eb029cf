/*
 * Asks before giving back a network seat. On Return, it loads the licence file at the given path,
 * asks its BasicLicenseInfo to delete it and reports the outcome in a message box. Success tells
 * the caller whether the deletion succeeded; cancelling, or closing the window any other way,
 * leaves it false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LicensingFunctions.Forms.Network_License
{
    /// <summary>
    /// Gives back a seat checked out from a network licence server: the local licence file is
    /// removed, and the server frees the seat when the check-out ends.
    /// </summary>
    public class frm_SimpleNetworkDeactivation : Form
    {
        private readonly string LicenseFilePath;
        private readonly int ProductId;
        private readonly LicenseTypes LicenseType;
        /// <summary>
        /// Starts false, so closing through the title bar reports that nothing was returned.
        /// </summary>
        private bool _success = false;

        private Label lbl_Info;
        private Button btn_Return;
        private Button btn_Cancel;

        public bool Success
        {
            get { return _success; }
        }

        public frm_SimpleNetworkDeactivation(string _licPath, int _productId, LicenseTypes _licenseType)
        {
            LicenseFilePath = _licPath;
            ProductId = _productId;
            LicenseType = _licenseType;
            InitializeComponent();
        }

        private void btn_Return_Click(object sender, EventArgs e)
        {
            // LicenseType is passed only to BasicLicenseInfo; the file itself is read as a
            // self-signed licence.
            SelfSignedLicense license = new SelfSignedLicense(LicenseFilePath, ProductId);
            license.LoadFile(LicenseFilePath);
            BasicLicenseInfo info = new BasicLicenseInfo(license, LicenseFilePath, LicenseType);
            string message;
            if (info.DeleteLicense())
            {
                _success = true;
                message = "The network license has been returned and removed from this computer.";
            }
            else
            {
                // On failure, the reason shown comes from the licence object's last error.
                message = "The network license could not be returned.  Reason: " + license.LastError.ErrorString;
            }
            MessageBox.Show(message, "Return Network License");
            // The form closes after either outcome, so each opening allows one attempt.
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            _success = false;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbl_Info = new Label();
            this.btn_Return = new Button();
            this.btn_Cancel = new Button();
            this.SuspendLayout();
            this.lbl_Info.Location = new Point(12, 12);
            this.lbl_Info.Size = new Size(360, 48);
            this.lbl_Info.Text = "Return the license checked out from the network license server?  The license file will be removed from this computer.";
            this.btn_Return.Location = new Point(196, 70);
            this.btn_Return.Size = new Size(85, 26);
            this.btn_Return.Text = "Return";
            this.btn_Return.Click += new EventHandler(this.btn_Return_Click);
            this.btn_Cancel.Location = new Point(287, 70);
            this.btn_Cancel.Size = new Size(85, 26);
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            this.ClientSize = new Size(384, 108);
            this.Controls.Add(this.lbl_Info);
            this.Controls.Add(this.btn_Return);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Return Network License";
            this.ResumeLayout(false);
        }
    }
}
