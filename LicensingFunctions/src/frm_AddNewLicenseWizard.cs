/*
 * Runs a Telerik wizard that activates a product license in one of two ways: online in one step,
 * or offline through a request file and an activation code. It then writes the license file either
 * to a network share or under the common application data folder. The Next handler checks the
 * welcome page and then either activates at once or moves to the request page. Entering that page
 * builds the ClientLicense that the save button and offline activation reuse. Each jump sets the
 * page by index and cancels the wizard's own move. Finish publishes the type and path only after
 * success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using System.IO;
using System.Security.AccessControl;


namespace LicensingFunctions
{
    /// <summary>
    /// Add a new License to installed database.
    /// </summary>
    public class frm_AddNewLicenseWizard : RadForm
    {
        /// <summary>
        /// Set either by the online branch of radWizard1_Next or on entering wizardPage1. Every
        /// later step works on that same instance.
        /// </summary>
        private ClientLicense m_license;
        /// <summary>
        /// Stays null until radWizard1_Finish runs after a successful activation.
        /// </summary>
        private string _licensePath;
        private string DefaultLicenseFileName;
        private string ProductStorageDirectoryName;

        /// <summary>
        /// Full name of created license filename.  If &quot;null&quot;
        /// user cancelled process.
        /// </summary>
        public string LicensePath
        {
            get { return _licensePath; }
        }
        /// <summary>
        /// Remains Invalid unless an online activation or Finish records the product code's type.
        /// </summary>
        private LicenseTypes _licenseType = LicenseTypes.Invalid;
        /// <summary>
        /// Type of license requested.
        /// </summary>
        public LicenseTypes LicenseType
        {
            get { return _licenseType; }
        }
        public ClientLicense rawLicense
        {
            get { return m_license; }
        }
        /// <summary>
        /// Gates radWizard1_Finish. Nothing is published or closed while this is false.
        /// </summary>
        private bool _success = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// If &quot;true&quot; license activation was successful.
        /// </summary>
        public bool SuccessfulActivation
        {
            get { return _success; }
        }
        
        /// <summary>
        /// Site and LeaseFloating options write to the share folder. For example, "X:\Share\" with
        /// "a.lic" gives "X:\Share\a.lic". Other options write under
        /// CommonApplicationData\CalroDor\&lt;product folder&gt;, which is created first. Any
        /// exception, such as an unknown option ID, yields an empty string.
        /// </summary>
        private string getLicensePath(int OptionCode)
        {
            try
            {
                if (productInfo.LicenseTypeByOptionID[OptionCode] == LicenseTypes.Site || productInfo.LicenseTypeByOptionID[OptionCode] == LicenseTypes.LeaseFloating)
                {
                    return Path.Combine(txt_ShareLocation.Text, DefaultLicenseFileName);
                }
                else
                {
                    CheckAndCreateCommonDirectory();

                    string[] _dirs = { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                     "CalroDor",
                                     ProductStorageDirectoryName,
                                     DefaultLicenseFileName };
                    return Path.Combine(_dirs);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="_defaultLicenseFileName"></param>
        /// <param name="prodDir"></param>
        public frm_AddNewLicenseWizard(string _defaultLicenseFileName, string prodDir)
        {
            // The initial TextChanged call runs with null arguments, which the handler ignores. It
            // sets the icon and share-group layout for the designer's default code before any
            // typing.
            InitializeComponent();
            ProductStorageDirectoryName = prodDir;
            DefaultLicenseFileName = _defaultLicenseFileName;
            txt_InstallationName.Text = Environment.MachineName;
            txt_ProductCode_TextChanged(null, null);
        }

        /// <summary>
        /// Activation process information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radWizard1_Next(object sender, WizardCancelEventArgs e)
        {
            bool success;
            BasicLicenseInfo lic;
            // Page indices follow the designer's order: 0 welcome, 1 request, 2 code entry, 3
            // failure, 4 results.
            if (radWizard1.SelectedPage == radWizard1.Pages[0])
            {
                if (!ValidateWelcomePageInfo())
                {
                    MessageBox.Show("Missing License Information");
                    e.Cancel = true;
                }
                else
                {
                    if (rb_Automatic.IsChecked)
                    {
                        // Shared license types need the share location passed to the ClientLicense
                        // constructor. Other types use the single-argument form.
                        if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site
                             || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                        {
                            m_license = new ClientLicense(productInfo.ProductCodes[txt_ProductCode.Text], txt_ShareLocation.Text);
                        }
                        else
                        {
                            m_license = new ClientLicense(productInfo.ProductCodes[txt_ProductCode.Text]);
                        }
                        m_license.InstallationName = txt_InstallationName.Text;
                        // The KeyPress filter keeps this field digit-only, and validation requires
                        // it to be non-empty. A value above 2147483647 still makes Convert.ToInt32
                        // throw.
                        success = m_license.ActivateOnline(Convert.ToInt32(txt_LicenseID.Text), txt_LicensePassword.Text);
                        if (success)
                        {
                            m_license.SaveLicenseFile(getLicensePath(m_license.ProductOption.ProdOptionID));
                            radWizard1.BackButton.Enabled = false;
                            lbl_Success.Text = "You have successfully activated: ";
                            _success = true;
                            _licenseType = productInfo.LicenseTypeByProductCode[txt_ProductCode.Text];
                            lic = new BasicLicenseInfo(this.m_license, getLicensePath(m_license.ProductOption.ProdOptionID), _licenseType);
                            pgrd_LicenseInfo.SelectedObject = lic;
                            // The cast walks the property grid's internal element tree to widen
                            // its columns. If that tree has a different shape, the exception is
                            // swallowed so the results still show.
                            try
                            {
                                ((PropertyGridTableElement)pgrd_LicenseInfo.GetChildAt(0).GetChildAt(1).GetChildAt(0)).MinimumColumnWidth = 300;
                            }
                            catch
                            {
                                ;
                            }
                            radWizard1.SelectedPage = radWizard1.Pages[4];
                            // Cancelling after setting SelectedPage stops the wizard from also
                            // advancing one page past the jump.
                            e.Cancel = true;
                        }
                        else
                        {
                            lbl_Success.Text = "License Activation Failed.  Reason: " + m_license.LastError.ErrorString;
                            _success = false;
                            radWizard1.SelectedPage = radWizard1.Pages[4];
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Entering page 1 fires radWizard1_SelectedPageChanged, which creates
                        // m_license and fills in the request text. Pressing Next there has no
                        // handler branch, so the wizard moves to page 2 by default.
                        radWizard1.SelectedPage = radWizard1.Pages[1];
                        e.Cancel = true;
                    }
                }
            }
            else if (radWizard1.SelectedPage == radWizard1.Pages[2])
            {
                success = false;
                // m_license here is the instance built on entering page 1. The activation code is
                // the text read from file or typed into txtActivationCode.
                success = m_license.ActivateOffline(this.txtActivationCode.Text);
                if (success)
                {
                    m_license.SaveLicenseFile(getLicensePath(m_license.ProductOption.ProdOptionID));
                    radWizard1.BackButton.Enabled = false;
                    lbl_Success.Text = "Success!!" + Environment.NewLine
                                        + "You have activated " + m_license.Product.ProductName + " " + m_license.ProductOption.OptionName;
                    _success = true;
                }
                else
                {
                    lbl_Success.Text = "Activation Failed.  Reason: " + m_license.LastError.ErrorString;
                    _success = false;
                }
                // Both outcomes land on page 4; lbl_Success tells them apart.
                radWizard1.SelectedPage = radWizard1.Pages[4];
                e.Cancel = true;
            }
        }

        private void radWizard1_Previous(object sender, WizardCancelEventArgs e)
        {
            if (radWizard1.SelectedPage == radWizard1.Pages[4] || radWizard1.SelectedPage == radWizard1.Pages[3]) //Success or Failure on activation
            {
                // Online activation never passes through pages 1 or 2, so Back returns to the
                // welcome page. The manual path returns to code entry instead.
                if (rb_Automatic.IsChecked)
                {
                    radWizard1.SelectedPage = radWizard1.Pages[0];
                    e.Cancel = true;
                }
                else
                {
                    radWizard1.SelectedPage = radWizard1.Pages[2];
                    e.Cancel = true;
                }
            }
        }
        private void txt_ProductCode_TextChanged(object sender, EventArgs e)
        {

            // Images[1] is keyed "Sucess.png" and marks a known product code; images[0] marks an
            // unknown one.
            if (productInfo.ProductCodes.ContainsKey(txt_ProductCode.Text))
            {
                pictureBox1.Image = imgList_GoodBad.Images[1];
                if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                {
                    // The network share group sits at Top 194 with height 43, so it ends at 237.
                    // Moving the activation group to 249 leaves a 12 pixel gap; 192 puts it back
                    // over the hidden group.
                    gb_ActivationType.Top = 249;
                    grp_NetworkShare.Visible = true;
                }
                else
                {
                    gb_ActivationType.Top = 192;
                    grp_NetworkShare.Visible = false;
                }
            }
            else
            {
                pictureBox1.Image = imgList_GoodBad.Images[0];
                gb_ActivationType.Top = 192;
                grp_NetworkShare.Visible = false;
            }
        }

        private void txt_LicenseID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace get through; every other key is marked handled and
            // dropped.
            e.Handled = !Char.IsDigit(e.KeyChar) && (e.KeyChar != (char)Keys.Back);
        }

        /// <summary>
        /// Returns true only if the product code is known and the ID and password are non-empty.
        /// For Site and LeaseFloating it also needs a non-empty share path that exists as a
        /// directory. Only the missing-directory case shows its own message. Any exception counts
        /// as invalid.
        /// </summary>
        private bool ValidateWelcomePageInfo()
        {
            try
            {
                if (productInfo.ProductCodes.ContainsKey(txt_ProductCode.Text)
                     && txt_LicenseID.Text != "" && txt_LicensePassword.Text != "")
                {
                    if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                    {
                        if (txt_ShareLocation.Text != "")
                        {
                            if (Directory.Exists(txt_ShareLocation.Text))
                                return true;
                            else
                            {
                                MessageBox.Show("Share Location Directory Does Not Exist!");
                                return false;
                            }
                        }
                        else
                            return false;
                    }
                    else
                        return true;
                }
                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        private void radWizard1_Finish(object sender, EventArgs e)
        {
            if (_success)
            {
                string _dir;
                if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                {
                    // For shared types the published path is the share folder, not the file. For
                    // example, "X:\Share" becomes "X:\Share\". Other types publish the full file
                    // path.
                    if (txt_ShareLocation.Text.EndsWith("\\"))                    
                        _dir = txt_ShareLocation.Text;                    
                    else                    
                        _dir = txt_ShareLocation.Text + "\\";                    
                }
                else
                {
                    string[] _dirs = { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                     "CalroDor",
                                     ProductStorageDirectoryName,
                                     DefaultLicenseFileName };

                    _dir = Path.Combine(_dirs);
                }
                _licenseType = productInfo.LicenseTypeByProductCode[txt_ProductCode.Text];
                _licensePath = _dir;
                this.Close();
            }
        }

        private void radWizard1_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
        {
            switch (radWizard1.SelectedPage.Name)
            {
                case "wizardCompletionPage1":
                    break;
                case "wizardCompletionPage2":
                    break;
                case "wizardPage1":
                    // Get installation request
                    string rin;
                    // A new ClientLicense is built every time this page is entered, so going back
                    // and changing the welcome fields refreshes the request. This replaces any
                    // instance from an earlier pass.
                    if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site ||
                        productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                    {
                        m_license = new ClientLicense(productInfo.ProductCodes[txt_ProductCode.Text], txt_ShareLocation.Text);
                    }
                    else
                    {
                        m_license = new ClientLicense(productInfo.ProductCodes[txt_ProductCode.Text]);
                    }
                    m_license.InstallationName = txt_InstallationName.Text;
                    rin = m_license.GetActivationInstallationLicenseFileRequest(Convert.ToInt32(txt_LicenseID.Text), txt_LicensePassword.Text);

                    txtActivationRequest.Text = rin;
                    break;

                case "wizardPage2":
                    break;
                case "wizardWelcomePage1":

                    break;
                default:
                    break;
            }
        }

        private void btn_SaveRequestActivation_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            sfd.Title = "Save Activation Request File";

            // Cancelling the dialog leaves FileName empty, which skips the write below. The
            // request is generated again here rather than taken from txtActivationRequest.
            sfd.CheckFileExists = false;
            sfd.CheckPathExists = true;

            sfd.DefaultExt = "xml";
            sfd.Filter = "Activation Request (*.xml)|*.xml|All files (*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            sfd.ShowDialog();

            if (sfd.FileName != "")
            {
                string xml_doc;
                xml_doc = m_license.GetActivationInstallationLicenseFileRequest(Convert.ToInt32(txt_LicenseID.Text), txt_LicensePassword.Text); 
                if(!m_license.getManualHTML(xml_doc, sfd.FileName))
                    MessageBox.Show("Error Creating HTML Request File", "Error", MessageBoxButtons.OK);
            }

        }

        private void btn_OpenActivationCode_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            ofd.Title = "Open Activation Code File";

            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            ofd.DefaultExt = "xml";
            ofd.Filter = "Activation Request (*.xml)|*.xml|All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            ofd.ShowDialog();

            if (ofd.FileName != "")
            {
                string token = "";
                using (StreamReader sr = new StreamReader(ofd.FileName))
                {
                    string line;
                    // Lines are joined with no separator, so line breaks in the file do not reach
                    // the activation code.
                    while ((line = sr.ReadLine()) != null)
                        token += line;
                }
                txtActivationCode.Text = token;
            }
        }
        /// <summary>
        /// Creates CalroDor first if it is missing, then the product folder under it.
        /// </summary>
        private void CheckAndCreateCommonDirectory()
        {
            string commonpath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string[] _dirs_calrodor = { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                     "CalroDor",
                                                     ProductStorageDirectoryName};

            // Nothing is created when the product folder already exists. Each missing level goes
            // through MakeDirectoryPublic.
            if (!Directory.Exists(Path.Combine(_dirs_calrodor)))
            {
                if (Directory.Exists(Path.Combine(commonpath, "CalroDor")))
                {
                    MakeDirectoryPublic(Path.Combine(_dirs_calrodor));
                }
                else
                {
                    MakeDirectoryPublic(Path.Combine(commonpath, "CalroDor"));
                    MakeDirectoryPublic(Path.Combine(_dirs_calrodor));
                }
            }
        }

        /// <summary>
        /// Returns true whenever the directory exists afterwards. A failure after CreateDirectory,
        /// such as in the access-control calls, still counts as success.
        /// </summary>
        private bool MakeDirectoryPublic(string _path)
        {
            try
            {
                Directory.CreateDirectory(_path);
                DirectoryInfo dInfo = new DirectoryInfo(_path);

                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                dSecurity.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow));
                return true;
            }
            catch
            {
                if (Directory.Exists(_path))
                    return true;
                else
                    return false;
            }
        }

        private void btn_SetShareLocation_Click(object sender, EventArgs e)
        {
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Adds a trailing backslash so the text matches what radWizard1_Finish publishes
                // for shared license types.
                if (folderDialog.SelectedPath.EndsWith("\\"))
                    txt_ShareLocation.Text = folderDialog.SelectedPath;
                else
                    txt_ShareLocation.Text = folderDialog.SelectedPath + "\\";
            }
        }

        /// <summary>
        /// Disposes components, which owns the image list and tooltip, before the base form
        /// releases its controls.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_AddNewLicenseWizard));
            this.radWizard1 = new Telerik.WinControls.UI.RadWizard();
            this.wizardCompletionPage1 = new Telerik.WinControls.UI.WizardCompletionPage();
            this.pnl_TrueSucess = new System.Windows.Forms.Panel();
            this.pnl_Welcome = new System.Windows.Forms.Panel();
            this.pnl_ManualActivation_1 = new System.Windows.Forms.Panel();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txt_LicenseShortName = new Telerik.WinControls.UI.RadTextBox();
            this.txt_LicenseDescription = new Telerik.WinControls.UI.RadTextBox();
            this.txt_UserLicensePassword = new Telerik.WinControls.UI.RadTextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.txt_LicensePassword = new Telerik.WinControls.UI.RadTextBox();
            this.txt_LicenseID = new Telerik.WinControls.UI.RadTextBox();
            this.txt_ProductCode = new Telerik.WinControls.UI.RadTextBox();
            this.txt_InstallationName = new Telerik.WinControls.UI.RadTextBox();
            this.wizardWelcomePage1 = new Telerik.WinControls.UI.WizardWelcomePage();
            this.wizardPage1 = new Telerik.WinControls.UI.WizardPage();
            this.rb_Automatic = new Telerik.WinControls.UI.RadRadioButton();
            this.rb_Manual = new Telerik.WinControls.UI.RadRadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.grp_NetworkShare = new Telerik.WinControls.UI.RadGroupBox();
            this.btn_SetShareLocation = new Telerik.WinControls.UI.RadButton();
            this.txt_ShareLocation = new Telerik.WinControls.UI.RadTextBox();
            this.pnl_ManualActivation_2 = new System.Windows.Forms.Panel();
            this.txtActivationCode = new System.Windows.Forms.TextBox();
            this.txtActivationRequest = new System.Windows.Forms.TextBox();
            this.btn_OpenActivationCode = new Telerik.WinControls.UI.RadButton();
            this.lbl_ManualInstructions_Step1 = new System.Windows.Forms.Label();
            this.btn_SaveRequestActivation = new Telerik.WinControls.UI.RadButton();
            this.label2 = new System.Windows.Forms.Label();
            this.gb_ActivationType = new Telerik.WinControls.UI.RadGroupBox();
            this.wizardPage2 = new Telerik.WinControls.UI.WizardPage();
            this.pnl_Failure = new System.Windows.Forms.Panel();
            this.wizardCompletionPage2 = new Telerik.WinControls.UI.WizardCompletionPage();
            this.imgList_GoodBad = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.lbl_Success = new Telerik.WinControls.UI.RadLabel();
            this.pgrd_LicenseInfo = new Telerik.WinControls.UI.RadPropertyGrid();
            ((System.ComponentModel.ISupportInitialize)(this.radWizard1)).BeginInit();
            this.radWizard1.SuspendLayout();
            this.pnl_TrueSucess.SuspendLayout();
            this.pnl_Welcome.SuspendLayout();
            this.pnl_ManualActivation_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseShortName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_UserLicensePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicensePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ProductCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_InstallationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_NetworkShare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ShareLocation)).BeginInit();
            this.pnl_ManualActivation_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_OpenActivationCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_SaveRequestActivation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_ActivationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_Success)).BeginInit();
            this.SuspendLayout();
            // 
            // radWizard1
            // 
            this.radWizard1.CompletionPage = this.wizardCompletionPage1;
            this.radWizard1.Controls.Add(this.pnl_Welcome);
            this.radWizard1.Controls.Add(this.pnl_ManualActivation_1);
            this.radWizard1.Controls.Add(this.pnl_ManualActivation_2);
            this.radWizard1.Controls.Add(this.pnl_Failure);
            this.radWizard1.Controls.Add(this.pnl_TrueSucess);
            this.radWizard1.Location = new System.Drawing.Point(0, 0);
            this.radWizard1.Name = "radWizard1";
            this.radWizard1.Pages.Add(this.wizardWelcomePage1);
            this.radWizard1.Pages.Add(this.wizardPage1);
            this.radWizard1.Pages.Add(this.wizardPage2);
            this.radWizard1.Pages.Add(this.wizardCompletionPage2);
            this.radWizard1.Pages.Add(this.wizardCompletionPage1);
            this.radWizard1.Size = new System.Drawing.Size(562, 447);
            this.radWizard1.TabIndex = 0;
            this.radWizard1.WelcomePage = this.wizardWelcomePage1;
            this.toolTip1.SetToolTip(this.radWizard1, "Add New License");
            this.radWizard1.Next += new Telerik.WinControls.UI.WizardCancelEventHandler(this.radWizard1_Next);
            this.radWizard1.Previous += new Telerik.WinControls.UI.WizardCancelEventHandler(this.radWizard1_Previous);
            this.radWizard1.Finish += new System.EventHandler(this.radWizard1_Finish);
            this.radWizard1.SelectedPageChanged += new Telerik.WinControls.UI.SelectedPageChangedEventHandler(this.radWizard1_SelectedPageChanged);
            // 
            // wizardCompletionPage1
            // 
            this.wizardCompletionPage1.ContentArea = this.pnl_TrueSucess;
            this.wizardCompletionPage1.Name = "wizardCompletionPage1";
            this.wizardCompletionPage1.Title = "Activation Results";
            // 
            // pnl_TrueSucess
            // 
            this.pnl_TrueSucess.Controls.Add(this.pgrd_LicenseInfo);
            this.pnl_TrueSucess.Controls.Add(this.lbl_Success);
            this.pnl_TrueSucess.Location = new System.Drawing.Point(0, 0);
            this.pnl_TrueSucess.Name = "pnl_TrueSucess";
            this.pnl_TrueSucess.Size = new System.Drawing.Size(540, 271);
            this.pnl_TrueSucess.TabIndex = 0;
            // 
            // pnl_Welcome
            // 
            this.pnl_Welcome.Controls.Add(this.radGroupBox1);
            this.pnl_Welcome.Controls.Add(this.label1);
            this.pnl_Welcome.Controls.Add(this.grp_NetworkShare);
            this.pnl_Welcome.Controls.Add(this.gb_ActivationType);
            this.pnl_Welcome.Location = new System.Drawing.Point(0, 0);
            this.pnl_Welcome.Name = "pnl_Welcome";
            this.pnl_Welcome.Size = new System.Drawing.Size(500, 320);
            this.pnl_Welcome.TabIndex = 1;
            // 
            // pnl_ManualActivation_1
            // 
            this.pnl_ManualActivation_1.Controls.Add(this.lbl_ManualInstructions_Step1);
            this.pnl_ManualActivation_1.Controls.Add(this.btn_SaveRequestActivation);
            this.pnl_ManualActivation_1.Controls.Add(this.label2);
            this.pnl_ManualActivation_1.Controls.Add(this.radLabel11);
            this.pnl_ManualActivation_1.Controls.Add(this.txtActivationRequest);
            this.pnl_ManualActivation_1.Location = new System.Drawing.Point(0, 0);
            this.pnl_ManualActivation_1.Name = "pnl_ManualActivation_1";
            this.pnl_ManualActivation_1.Size = new System.Drawing.Size(540, 298);
            this.pnl_ManualActivation_1.TabIndex = 1;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.radLabel1);
            this.radGroupBox1.Controls.Add(this.txt_LicenseShortName);
            this.radGroupBox1.Controls.Add(this.txt_LicenseDescription);
            this.radGroupBox1.Controls.Add(this.txt_UserLicensePassword);
            this.radGroupBox1.Controls.Add(this.pictureBox1);
            this.radGroupBox1.Controls.Add(this.radLabel2);
            this.radGroupBox1.Controls.Add(this.radLabel3);
            this.radGroupBox1.Controls.Add(this.radLabel4);
            this.radGroupBox1.Controls.Add(this.txt_LicensePassword);
            this.radGroupBox1.Controls.Add(this.txt_LicenseID);
            this.radGroupBox1.Controls.Add(this.txt_ProductCode);
            this.radGroupBox1.Controls.Add(this.txt_InstallationName);
            this.radGroupBox1.HeaderPosition = Telerik.WinControls.UI.HeaderPosition.Top;
            this.radGroupBox1.HeaderText = "";
            this.radGroupBox1.Location = new System.Drawing.Point(2, 8);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(494, 180);
            this.radGroupBox1.TabIndex = 6;
            this.radGroupBox1.TabStop = false;
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = System.Drawing.Color.Transparent;
            this.radLabel1.Location = new System.Drawing.Point(28, 123);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radLabel1.Size = new System.Drawing.Size(51, 18);
            this.radLabel1.TabIndex = 113;
            this.radLabel1.Text = "License&Type";
            // 
            // txt_LicenseShortName
            // 
            this.txt_LicenseShortName.BackColor = System.Drawing.Color.LightGray;
            this.txt_LicenseShortName.CausesValidation = false;
            this.txt_LicenseShortName.Location = new System.Drawing.Point(94, 120);
            this.txt_LicenseShortName.Name = "txt_LicenseShortName";
            this.txt_LicenseShortName.ReadOnly = true;
            // 
            // 
            // 
            this.txt_LicenseShortName.RootElement.BackColor = System.Drawing.Color.LightGray;
            this.txt_LicenseShortName.Size = new System.Drawing.Size(92, 24);
            this.txt_LicenseShortName.TabIndex = 112;
            // 
            // txt_LicenseDescription
            // 
            this.txt_LicenseDescription.BackColor = System.Drawing.Color.LightGray;
            this.txt_LicenseDescription.CausesValidation = false;
            this.txt_LicenseDescription.Location = new System.Drawing.Point(194, 94);
            this.txt_LicenseDescription.Name = "txt_LicenseDescription";
            this.txt_LicenseDescription.ReadOnly = true;
            // 
            // 
            // 
            this.txt_LicenseDescription.RootElement.BackColor = System.Drawing.Color.LightGray;
            this.txt_LicenseDescription.Size = new System.Drawing.Size(296, 24);
            this.txt_LicenseDescription.TabIndex = 111;
            // 
            // txt_UserLicensePassword
            // 
            this.txt_UserLicensePassword.BackColor = System.Drawing.Color.LightGray;
            this.txt_UserLicensePassword.CausesValidation = false;
            this.txt_UserLicensePassword.Location = new System.Drawing.Point(310, 69);
            this.txt_UserLicensePassword.Name = "txt_UserLicensePassword";
            this.txt_UserLicensePassword.ReadOnly = true;
            this.txt_UserLicensePassword.UseSystemPasswordChar = true;
            // 
            // 
            // 
            this.txt_UserLicensePassword.RootElement.BackColor = System.Drawing.Color.LightGray;
            this.txt_UserLicensePassword.Size = new System.Drawing.Size(174, 24);
            this.txt_UserLicensePassword.TabIndex = 110;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(160, 48);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 109;
            this.pictureBox1.TabStop = false;
            // 
            // radLabel2
            // 
            this.radLabel2.BackColor = System.Drawing.Color.Transparent;
            this.radLabel2.Location = new System.Drawing.Point(93, 69);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radLabel2.Size = new System.Drawing.Size(86, 18);
            this.radLabel2.TabIndex = 108;
            this.radLabel2.Text = "License Password:";
            // 
            // radLabel3
            // 
            this.radLabel3.BackColor = System.Drawing.Color.Transparent;
            this.radLabel3.Location = new System.Drawing.Point(318, 17);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radLabel3.Size = new System.Drawing.Size(71, 18);
            this.radLabel3.TabIndex = 107;
            this.radLabel3.Text = "License ID:";
            // 
            // radLabel4
            // 
            this.radLabel4.BackColor = System.Drawing.Color.Transparent;
            this.radLabel4.Location = new System.Drawing.Point(71, 17);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radLabel4.Size = new System.Drawing.Size(108, 18);
            this.radLabel4.TabIndex = 106;
            this.radLabel4.Text = "Installation Name: ";
            // 
            // txt_LicensePassword
            // 
            this.txt_LicensePassword.CausesValidation = false;
            this.txt_LicensePassword.Location = new System.Drawing.Point(181, 69);
            this.txt_LicensePassword.Name = "txt_LicensePassword";
            this.txt_LicensePassword.Size = new System.Drawing.Size(124, 24);
            this.txt_LicensePassword.TabIndex = 104;
            // 
            // txt_LicenseID
            // 
            this.txt_LicenseID.Location = new System.Drawing.Point(391, 14);
            this.txt_LicenseID.Name = "txt_LicenseID";
            this.txt_LicenseID.Size = new System.Drawing.Size(92, 24);
            this.txt_LicenseID.TabIndex = 103;
            this.txt_LicenseID.Text = "1";
            this.txt_LicenseID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_LicenseID_KeyPress);
            // 
            // txt_ProductCode
            // 
            this.txt_ProductCode.Location = new System.Drawing.Point(181, 44);
            this.txt_ProductCode.Name = "txt_ProductCode";
            this.txt_ProductCode.Size = new System.Drawing.Size(286, 24);
            this.txt_ProductCode.TabIndex = 102;
            this.txt_ProductCode.Text = "1";
            this.txt_ProductCode.TextChanged += new System.EventHandler(this.txt_ProductCode_TextChanged);
            // 
            // txt_InstallationName
            // 
            this.txt_InstallationName.Location = new System.Drawing.Point(181, 14);
            this.txt_InstallationName.Name = "txt_InstallationName";
            this.txt_InstallationName.Size = new System.Drawing.Size(116, 24);
            this.txt_InstallationName.TabIndex = 101;
            this.txt_InstallationName.Text = "1";
            // 
            // wizardWelcomePage1
            // 
            this.wizardWelcomePage1.ContentArea = this.pnl_Welcome;
            this.wizardWelcomePage1.Name = "wizardWelcomePage1";
            this.wizardWelcomePage1.Title = "Activate Product";
            // 
            // wizardPage1
            // 
            this.wizardPage1.ContentArea = this.pnl_ManualActivation_1;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Title = "Internet Activation";
            // 
            // rb_Automatic
            // 
            this.rb_Automatic.Location = new System.Drawing.Point(173, 7);
            this.rb_Automatic.Name = "rb_Automatic";
            this.rb_Automatic.Size = new System.Drawing.Size(194, 18);
            this.rb_Automatic.TabIndex = 0;
            this.rb_Automatic.TabStop = false;
            this.rb_Automatic.Text = "Yes, I am connected to the Internet";
            // 
            // rb_Manual
            // 
            this.rb_Manual.Location = new System.Drawing.Point(173, 32);
            this.rb_Manual.Name = "rb_Manual";
            this.rb_Manual.Size = new System.Drawing.Size(292, 18);
            this.rb_Manual.TabIndex = 1;
            this.rb_Manual.TabStop = false;
            this.rb_Manual.Text = "No, I am not connected.  I need to use the web assistant.";
            this.rb_Manual.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(130, 192);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 13);
            this.label1.TabIndex = 105;
            this.label1.Text = "Need more space between label and box";
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(11, 11);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(125, 18);
            this.radLabel5.TabIndex = 1;
            this.radLabel5.Text = "Network Share Location";
            // 
            // folderDialog
            // 
            this.folderDialog.Description = "Share Location";
            this.folderDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // grp_NetworkShare
            // 
            this.grp_NetworkShare.Controls.Add(this.btn_SetShareLocation);
            this.grp_NetworkShare.Controls.Add(this.txt_ShareLocation);
            this.grp_NetworkShare.Controls.Add(this.radLabel5);
            this.grp_NetworkShare.HeaderText = "";
            this.grp_NetworkShare.Location = new System.Drawing.Point(2, 194);
            this.grp_NetworkShare.Name = "grp_NetworkShare";
            this.grp_NetworkShare.Size = new System.Drawing.Size(495, 43);
            this.grp_NetworkShare.TabIndex = 3;
            this.grp_NetworkShare.TabStop = false;
            this.grp_NetworkShare.Visible = false;
            // 
            // btn_SetShareLocation
            // 
            this.btn_SetShareLocation.Location = new System.Drawing.Point(461, 8);
            this.btn_SetShareLocation.Name = "btn_SetShareLocation";
            this.btn_SetShareLocation.Size = new System.Drawing.Size(29, 24);
            this.btn_SetShareLocation.TabIndex = 2;
            this.btn_SetShareLocation.Text = "...";
            this.btn_SetShareLocation.Click += new System.EventHandler(this.btn_SetShareLocation_Click);
            // 
            // txt_ShareLocation
            // 
            this.txt_ShareLocation.Location = new System.Drawing.Point(136, 8);
            this.txt_ShareLocation.Name = "txt_ShareLocation";
            this.txt_ShareLocation.Size = new System.Drawing.Size(319, 24);
            this.txt_ShareLocation.TabIndex = 1;
            // 
            // pnl_ManualActivation_2
            // 
            this.pnl_ManualActivation_2.Controls.Add(this.txtActivationCode);
            this.pnl_ManualActivation_2.Controls.Add(this.btn_OpenActivationCode);
            this.pnl_ManualActivation_2.Location = new System.Drawing.Point(0, 0);
            this.pnl_ManualActivation_2.Name = "pnl_ManualActivation_2";
            this.pnl_ManualActivation_2.Size = new System.Drawing.Size(540, 271);
            this.pnl_ManualActivation_2.TabIndex = 2;
            // 
            // txtActivationCode
            // 
            this.txtActivationCode.BackColor = System.Drawing.SystemColors.Control;
            this.txtActivationCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtActivationCode.Location = new System.Drawing.Point(101, 13);
            this.txtActivationCode.Multiline = true;
            this.txtActivationCode.Name = "txtActivationCode";
            this.txtActivationCode.Size = new System.Drawing.Size(411, 101);
            this.txtActivationCode.TabIndex = 3;
            this.txtActivationCode.TabStop = false;
            // 
            // txtActivationRequest
            // 
            this.txtActivationRequest.BackColor = System.Drawing.SystemColors.Control;
            this.txtActivationRequest.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtActivationRequest.Location = new System.Drawing.Point(49, 168);
            this.txtActivationRequest.Multiline = true;
            this.txtActivationRequest.Name = "txtActivationRequest";
            this.txtActivationRequest.Size = new System.Drawing.Size(460, 90);
            this.txtActivationRequest.TabIndex = 3;
            this.txtActivationRequest.TabStop = false;
            // 
            // btn_OpenActivationCode
            // 
            this.btn_OpenActivationCode.Location = new System.Drawing.Point(52, 13);
            this.btn_OpenActivationCode.Name = "btn_OpenActivationCode";
            this.btn_OpenActivationCode.Size = new System.Drawing.Size(42, 92);
            this.btn_OpenActivationCode.TabIndex = 2;
            this.btn_OpenActivationCode.Text = "...";
            this.btn_OpenActivationCode.Click += new System.EventHandler(this.btn_OpenActivationCode_Click);
            // 
            // lbl_ManualInstructions_Step1
            // 
            this.lbl_ManualInstructions_Step1.Location = new System.Drawing.Point(49, 13);
            this.lbl_ManualInstructions_Step1.Name = "lbl_ManualInstructions_Step1";
            this.lbl_ManualInstructions_Step1.Size = new System.Drawing.Size(460, 46);
            this.lbl_ManualInstructions_Step1.TabIndex = 0;
            this.lbl_ManualInstructions_Step1.Text = "1)  Click \"Save Request File\" to write your activation request to a file.  You ma" +
                "y write this file to your local hard disk or a network share location.     ( e" +
                ".g.  C:\\Temp\\ActivationRequest.xml )";
            // 
            // btn_SaveRequestActivation
            // 
            this.btn_SaveRequestActivation.Location = new System.Drawing.Point(49, 62);
            this.btn_SaveRequestActivation.Name = "btn_SaveRequestActivation";
            this.btn_SaveRequestActivation.Size = new System.Drawing.Size(104, 26);
            this.btn_SaveRequestActivation.TabIndex = 2;
            this.btn_SaveRequestActivation.Text = "Save Request File";
            this.btn_SaveRequestActivation.Click += new System.EventHandler(this.btn_SaveRequestActivation_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(49, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(460, 45);
            this.label2.TabIndex = 1;
            this.label2.Text = "2) Visit http://www.products.example/ActivationAssistor or your local activation as" +
                "sistant web site to generate your activation code with your request file.";
            // 
            // gb_ActivationType
            // 
            this.gb_ActivationType.Controls.Add(this.rb_Automatic);
            this.gb_ActivationType.Controls.Add(this.rb_Manual);
            this.gb_ActivationType.HeaderText = "";
            this.gb_ActivationType.Location = new System.Drawing.Point(2, 192);
            this.gb_ActivationType.Name = "gb_ActivationType";
            this.gb_ActivationType.Size = new System.Drawing.Size(495, 67);
            this.gb_ActivationType.TabIndex = 2;
            this.gb_ActivationType.TabStop = false;
            // 
            // wizardPage2
            // 
            this.wizardPage2.ContentArea = this.pnl_ManualActivation_2;
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Title = "Manual Activation";
            // 
            // pnl_Failure
            // 
            this.pnl_Failure.Location = new System.Drawing.Point(0, 0);
            this.pnl_Failure.Name = "pnl_Failure";
            this.pnl_Failure.Size = new System.Drawing.Size(540, 271);
            this.pnl_Failure.TabIndex = 2;
            // 
            // wizardCompletionPage2
            // 
            this.wizardCompletionPage2.ContentArea = this.pnl_Failure;
            this.wizardCompletionPage2.Name = "wizardCompletionPage2";
            this.wizardCompletionPage2.Title = "Activation Results Failure";
            // 
            // imgList_GoodBad
            // 
            this.imgList_GoodBad.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList_GoodBad.ImageStream")));
            this.imgList_GoodBad.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList_GoodBad.Images.SetKeyName(0, "Previous Activation Error.png");
            this.imgList_GoodBad.Images.SetKeyName(1, "Sucess.png");
            this.imgList_GoodBad.Images.SetKeyName(2, "Error.png");
            // 
            // radLabel11
            // 
            this.radLabel11.BackColor = System.Drawing.Color.Transparent;
            this.radLabel11.Location = new System.Drawing.Point(49, 144);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(458, 18);
            this.radLabel11.TabIndex = 4;
            this.radLabel11.Text = "Copy Activation Request to the site your local assitor at http://203.0.113.10/C" +
                "onfigTesting/AcvtationRequestServlet or http://activation.example";
            // 
            // lbl_Success
            // 
            this.lbl_Success.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Success.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Success.Location = new System.Drawing.Point(9, 12);
            this.lbl_Success.Name = "lbl_Success";
            this.lbl_Success.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_Success.Size = new System.Drawing.Size(518, 25);
            this.lbl_Success.TabIndex = 3;
            this.lbl_Success.Text = "You have successfully activated: Texture Analyzer v";
            // 
            // pgrd_LicenseInfo
            // 
            this.pgrd_LicenseInfo.Location = new System.Drawing.Point(9, 84);
            this.pgrd_LicenseInfo.Name = "pgrd_LicenseInfo";
            this.pgrd_LicenseInfo.Size = new System.Drawing.Size(518, 181);
            this.pgrd_LicenseInfo.TabIndex = 4;
            this.pgrd_LicenseInfo.Text = "radPropertyGrid1";
            this.pgrd_LicenseInfo.ToolbarVisible = false;
            // 
            // frm_AddNewLicenseWizard
            // 
            this.ClientSize = new System.Drawing.Size(562, 447);
            this.Controls.Add(this.radWizard1);
            this.Name = "frm_AddNewLicenseWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New License";
            ((System.ComponentModel.ISupportInitialize)(this.radWizard1)).EndInit();
            this.radWizard1.ResumeLayout(false);
            this.pnl_TrueSucess.ResumeLayout(false);
            this.pnl_TrueSucess.PerformLayout();
            this.pnl_Welcome.ResumeLayout(false);
            this.pnl_Welcome.PerformLayout();
            this.pnl_ManualActivation_1.ResumeLayout(false);
            this.pnl_ManualActivation_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseShortName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_UserLicensePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicensePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_LicenseID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ProductCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_InstallationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grp_NetworkShare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_ShareLocation)).EndInit();
            this.pnl_ManualActivation_2.ResumeLayout(false);
            this.pnl_ManualActivation_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_OpenActivationCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_SaveRequestActivation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gb_ActivationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbl_Success)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// radWizard1_Next, radWizard1_Previous, radWizard1_Finish and
        /// radWizard1_SelectedPageChanged all read the page order set on this wizard. Reordering
        /// its Pages collection changes which page each index selects.
        /// </summary>
        private RadWizard radWizard1;
        private WizardCompletionPage wizardCompletionPage1;
        private Panel pnl_TrueSucess;
        private Panel pnl_Welcome;
        private Panel pnl_ManualActivation_1;
        private WizardWelcomePage wizardWelcomePage1;
        private WizardPage wizardPage1;
        private RadGroupBox radGroupBox1;
        private PictureBox pictureBox1;
        private RadTextBox txt_LicensePassword;
        private RadTextBox txt_LicenseID;
        private RadTextBox txt_ProductCode;
        private RadLabel radLabel3;
        private RadLabel radLabel2;
        private RadLabel radLabel1;
        private RadGroupBox gb_ActivationType;
        private RadRadioButton rb_Manual;
        private RadRadioButton rb_Automatic;
        private Label label1;
        private Panel pnl_ManualActivation_2;
        private WizardPage wizardPage2;
        private Panel pnl_Failure;
        private WizardCompletionPage wizardCompletionPage2;
        /// <summary>
        /// Only indices 0 and 1 are shown, by txt_ProductCode_TextChanged.
        /// </summary>
        private ImageList imgList_GoodBad;
        private RadTextBox txt_InstallationName;
        private ToolTip toolTip1;
        private RadLabel radLabel4;
        private RadLabel radLabel11;
        private RadLabel lbl_Success;
        private TextBox txtActivationRequest;
        private Label lbl_ManualInstructions_Step1;
        private RadButton btn_SaveRequestActivation;
        private RadButton btn_OpenActivationCode;
        private TextBox txtActivationCode;
        private Label label2;
        private RadTextBox txt_LicenseShortName;
        private RadTextBox txt_LicenseDescription;
        private RadTextBox txt_UserLicensePassword;
        private RadGroupBox grp_NetworkShare;
        private RadTextBox txt_ShareLocation;
        private RadLabel radLabel5;
        private RadButton btn_SetShareLocation;
        private FolderBrowserDialog folderDialog;
        /// <summary>
        /// Shows the BasicLicenseInfo built after a successful online activation. It is not filled
        /// on the offline path.
        /// </summary>
        private RadPropertyGrid pgrd_LicenseInfo;
    }
}
