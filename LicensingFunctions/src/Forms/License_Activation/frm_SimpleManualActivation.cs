using System;
using System.Windows.Forms;
using System.IO;

namespace LicensingFunctions.Forms.License_Activation
{
    /// <summary>
    /// A very simple form for manually activating a license file or server.
    /// </summary>
    public partial class frm_SimpleManualActivation : Form
    {
        #region fields & properties

        ClientLicense m_license;
        

        int LicenseId;
        string LicensePassword;
        string LicenseResponse;
        /// <summary>
        /// Returns True/False depending on activation status.  Does not tell you what's wrong, only if it is successful.
        /// </summary>
        public bool Success
        {
            // True only when ActivateOffline accepted a response file. It stays false if the form
            // is closed without processing one.
            get { return this._success; }
        }
        /// <summary>
        /// Returns the error message from the license
        /// </summary>
        public string ErrMessage
        {
            get { return this._errorMsg; }
        }
        private bool _success = false;
        private string _errorMsg = "";

        #endregion
        /// <summary>
        /// Constructor requires a license object, the license ID and password, and the product name
        /// </summary>
        /// <param name="_license"></param>
        /// <param name="_licenseId"></param>
        /// <param name="_licPass"></param>
        /// <param name="_name"></param>
        public frm_SimpleManualActivation(ClientLicense _license,int _licenseId,string _licPass,string _name)
        {
            InitializeComponent();
            this.m_license = _license;
            this.LicenseId = _licenseId;
            this.LicensePassword = _licPass;
            // Step 2 stays disabled until a request file is written, so a response cannot be
            // processed before a request exists.
            this.btn_OpenResponseFile.Enabled = false;
            // The help text from the resources holds a PRODUCTNAME placeholder, replaced here with
            // the given name.
            this.lbl_Help.Text = this.lbl_Help.Text.Replace("PRODUCTNAME", _name);
        }
        /// <summary>
        /// Create the first web request document.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SaveWebRequest_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.Title = "Save Activation Request File";
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DefaultExt = "xml";
            saveFileDialog.Filter = "Activation Request (*.html)|*.html|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            saveFileDialog.ShowDialog();
            // A cancelled dialog leaves FileName empty, so no request is written and Step 2 stays
            // disabled.
            if (saveFileDialog.FileName != "")
            {
                // The request is built from the license ID and password passed to the constructor.
                string request = m_license.GetActivationInstallationLicenseFileRequest(LicenseId,LicensePassword);
                if (!m_license.getManualHTML(request, saveFileDialog.FileName)) MessageBox.Show("Error Creating HTML Request File", "Error", MessageBoxButtons.OK);
                else this.btn_OpenResponseFile.Enabled = true;
            }
        }
        /// <summary>
        /// Read the response xml file and activate with it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void btn_OpenResponseFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openFileDialog.Title = "Open Activation Code File";
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "xml";
            openFileDialog.Filter = "Activation Request (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            openFileDialog.ShowDialog();
            if (openFileDialog.FileName != "")
            {

                String xmlResponse = "";
                using (StreamReader sr = new StreamReader(openFileDialog.FileName))
                {
                    String currLine;
                    // ReadLine drops line breaks, so the file's lines are joined with no separator
                    // into one string.
                    while ((currLine = sr.ReadLine()) != null)
                    {
                        xmlResponse += currLine;
                    }//end while
                }
                this._success = m_license.ActivateOffline(xmlResponse);
                // The error text is built on success too, so ErrMessage only means something when
                // Success is false.
                this._errorMsg = m_license.LastError.ErrorString + "(Code: " + m_license.LastError.ErrorNumber.ToString() + ")";
                // One attempt per dialog: the form closes whether or not activation succeeded.
                this.Close();
            }//end if
        }//end btn_OpenResponseFile


  
    }
}
