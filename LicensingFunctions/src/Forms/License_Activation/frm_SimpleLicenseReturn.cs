/*
 * Loads a license file for a product and fills in the installation name, license ID and file path,
 * then resizes the layout depending on the license type. If the load fails, it shows a message and
 * closes. Deactivate either deactivates online through the loaded license or, after the user
 * confirms, writes an HTML return file and deletes the local license file. Every path through
 * Deactivate ends with one status message and closes the form, after which callers can read
 * SuccessfulDeactivation.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LicensingFunctions;

namespace LicensingFunctions.Forms.License_Activation
{
    /// <summary>
    /// A very simple form to handle the deactivation of a license file.
    /// </summary>
    public partial class frm_SimpleLicenseReturn : Form
    {
        #region fields & properties

        /// <summary>
        /// Assigned only when LoadFile succeeds in the constructor; otherwise it stays null and
        /// rawLicense returns null.
        /// </summary>
        ClientLicense m_license;
        private string LicenseFilePath;
        private int ProductID;
        /// <summary>
        /// Returns the license object
        /// </summary>
        public ClientLicense rawLicense
        {
            get { return this.m_license; }
        }
        /// <summary>
        /// Becomes true only when DeactivateOnline returns true; the manual return path, Cancel and
        /// any exception leave it false.
        /// </summary>
        private bool _success = false;
        public bool SuccessfulDeactivation
        {
            get { return this._success; }
        }
        #endregion
        /// <summary>
        /// Constructor requires a raw license file, the parent product ID and the license type
        /// </summary>
        /// <param name="licPath"></param>
        /// <param name="_prodID"></param>
        /// <param name="_myLicenseType"></param>
        public frm_SimpleLicenseReturn(string licPath,int _prodID,LicenseTypes _myLicenseType)
        {
            InitializeComponent();
            this.LicenseFilePath = licPath;
            this.ProductID = _prodID;
            //get the license object
            ClientLicense _myClientLicense = new ClientLicense(_prodID);
            // The result of this load decides whether the form is populated and laid out or the
            // user is told the file could not be loaded.
            bool _licLoaded = _myClientLicense.LoadFile(licPath);
            //load the License file
            if (_licLoaded)
            {
                this.m_license = _myClientLicense;
                //populate the textboxes
                this.txt_InstallationName.Text = _myClientLicense.InstallationName;
                this.txt_ShareLocation.Text = this.LicenseFilePath;
                this.txt_LicenseID.Text = _myClientLicense.LicenseID.ToString();
                // Site and LeaseFloating licenses show the network share group, so Deactivate is
                // 120 tall and Cancel and the activation-type group sit at 145 with form height
                // 274. Other types hide that group and move both controls up to 88, with
                // Deactivate 63 tall and form height 212.
                if (_myLicenseType == LicenseTypes.Site || _myLicenseType == LicenseTypes.LeaseFloating)
                {
                    this.btn_Deactivate.Height = 120;
                    this.btn_Cancel.Top = 145;
                    this.grp_NetworkShare.Visible = true;
                    this.gb_ActivationType.Top = 145;
                    this.Height = 274;
                }
                else
                {
                    this.btn_Deactivate.Height = 63;
                    this.btn_Cancel.Top = 88;
                    this.grp_NetworkShare.Visible = false;
                    this.gb_ActivationType.Top = 88;
                    this.Height = 212;
                }
            }
            else //no license file, exit
            {
                MessageBox.Show("Could not load license file.");
                this.Close();
            }
        }
        /// <summary>
        /// Attempt to deactivate.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Deactivate_Click(object sender, EventArgs e)
        {
            // This default text is what the user sees when no branch replaces it, for example when
            // they answer No, cancel the save dialog, or HTML generation fails.
            string _askForEmailMessage = "Deactivation Failure";
            if (this.rb_Automatic.IsChecked)
            {
                try
                {
                    
                    if (m_license.DeactivateOnline(LicenseFilePath))
                    {
                        _askForEmailMessage = "You have deactivated " + m_license.Product.ProductName + " " + m_license.ProductOption.OptionName;
                        this._success = true;
                    }
                    else
                    {
                        _askForEmailMessage = "License Activation Failed.  Reason: " + m_license.LastError.ErrorString;
                        // When the extended error number has an entry in
                        // licErrorCodes.CodeToMessage, the mapped message replaces the generic
                        // reason text.
                        if (licErrorCodes.CodeToMessage.ContainsKey(m_license.LastError.ExtendedErrorNumber)) _askForEmailMessage = licErrorCodes.CodeToMessage[m_license.LastError.ExtendedErrorNumber];
                        this._success = false;
                    }
                }
                catch (Exception _ex)
                {
                    
                    // Any exception from the online call lands here, so _success keeps whatever
                    // value it had before the click.
                    _askForEmailMessage = "Deactivation Failed.  Reason: " + _ex.Message;
                }
            }
            else
            {
                string areYouSureMsg = "Manually deactivating this license will create an Html License Return File which must be executed on an internet enabled workstation to restore an activation to your account.  Failure to execute the Html License Return File will prevent the reactivation of the software on another workstation without involvement from the Examplesoft Software Support Team.  " + Environment.NewLine + Environment.NewLine + "Are you sure you want to continue?";
                DialogResult result = MessageBox.Show(areYouSureMsg, "Deactivate License File?", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    //SAVE THE LICENSE RETURN
                    SaveFileDialog saveFileDialog = new SaveFileDialog();

                    saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    saveFileDialog.Title = "Save Deactivation Request File";
                    saveFileDialog.CheckFileExists = false;
                    saveFileDialog.CheckPathExists = true;
                    saveFileDialog.DefaultExt = "xml";
                    saveFileDialog.Filter = "Deactivation Request (*.html)|*.html|All files (*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.RestoreDirectory = true;

                    saveFileDialog.ShowDialog();
                    // An empty FileName means the save dialog was dismissed without choosing a
                    // file, and nothing is generated.
                    if (saveFileDialog.FileName != "")
                    {
                        if (!this.m_license.getManualHTML(m_license.GetDeactivateInstallationRequest(), saveFileDialog.FileName))
                        {
                            MessageBox.Show("Error Creating HTML Deactivation Request File", "Error", MessageBoxButtons.OK);
                        }
                        else
                        {
                            _askForEmailMessage = "The Html License Return File has been generated, and is located in " + saveFileDialog.FileName + ".  Please execute this HTML file on an internet enabled workstation to return your license activation to your account.  ";
                            // The local license file is deleted only after the HTML return request
                            // has been written successfully to the chosen path.
                            System.IO.File.Delete(this.LicenseFilePath);
                        }
                    }
                }
            }
            // Runs on every path through this handler, so the user always sees one status box
            // before the form closes.
            MessageBox.Show(_askForEmailMessage, "Deactivation Status");
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel clears the flag explicitly before closing, so callers reading
            // SuccessfulDeactivation see false.
            this._success = false;
            this.Close();
        }
    }
}
