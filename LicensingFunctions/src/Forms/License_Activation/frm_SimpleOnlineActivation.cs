/*
 * A Windows Forms dialog that collects a product code, license ID and password, activates a
 * ClientLicense either online or through a manual-activation dialog, and writes the license file
 * to disk. The constructor stores the allowed product IDs, allowed license categories, storage
 * folder and file name, and these drive the product-code check behind the tick/warning icon and
 * the compact or enlarged layout. Clicking Activate collects every validation problem into one
 * message. When none remain, it builds and activates the license, saves it to the chosen share
 * (Site and LeaseFloating types) or to a per-product folder under the common application data
 * directory, and closes. The results are exposed through SuccessfulActivation, LicenseType,
 * LicensePath and rawLicense, and derived classes hook in through the two virtual methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using LicensingFunctions.ClientLicensing;

namespace LicensingFunctions.Forms.License_Activation
{
    public class frm_SimpleOnlineActivation : Form
    {
        /// <summary>
        /// Stays null until Activate passes validation, so rawLicense is null after a cancel or a
        /// failed validation.
        /// </summary>
        ClientLicense m_license = null;

        /// <summary>
        /// Return the License Path of the LICData file
        /// </summary>
        public string LicensePath
        {
            get { return _licensePath; }
        }

        /// <summary>
        /// Assigned only in the Site/LeaseFloating branch of the Activate handler, so LicensePath
        /// stays null for locally stored licenses.
        /// </summary>
        private string _licensePath = null;
        /// <summary>
        /// Remains Invalid unless activation succeeds; it is then set from the product code's entry
        /// in LicenseTypeByProductCode.
        /// </summary>
        private LicenseTypes _licenseType = LicenseTypes.Invalid;
        /// <summary>
        /// Set to true only after the license file has been saved; Cancel and a failed activation
        /// set it back to false.
        /// </summary>
        private bool _success = false;

        /// <summary>
        /// the license type generated during the activation
        /// </summary>
        public LicenseTypes LicenseType
        {
            get { return _licenseType; }
        }

        /// <summary>
        /// Exposes the license object built by the last Activate attempt, whether or not that
        /// attempt succeeded.
        /// </summary>
        public ClientLicense rawLicense
        {
            get { return m_license; }
        }
        /// <summary>
        /// returns true or false if the LIC is successfully activation/written to disk
        /// </summary>
        public bool SuccessfulActivation 
        {
            get { return _success; }
        }

        /// <summary>
        /// the default naming convention RadForm applications use
        /// </summary>
        protected virtual string getInstallationName()
        {
            // The installation name box is read-only and disabled, so this value is what ends up
            // in ClientLicense.InstallationName unless a derived class overrides it.
            return Environment.MachineName;
        }


        /// <summary>
        /// THe file name that the license will be saved too
        /// </summary>
        private string DefaultLicenseFileName;
        /// <summary>
        /// Decides whether enterprise-master codes, standard codes, or both pass
        /// CheckForAllowedProductCode.
        /// </summary>
        private AllowedLicenseType AllowedActivationsTypes;
        /// <summary>
        /// Folder name placed under the common application data directory for non-shared license
        /// files.
        /// </summary>
        private string ProductStorageDirectoryName;
        /// <summary>
        /// Product IDs that a typed product code must map to before the tick icon is shown.
        /// </summary>
        private List<int> AllowableProductIds;

        private IContainer components = null;
        private Telerik.WinControls.UI.RadGroupBox grp_NetworkShare;
        private Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadButton btn_SetShareLocation;
        private Telerik.WinControls.UI.RadTextBox txt_ShareLocation;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        protected Telerik.WinControls.UI.RadTextBox txt_InstallationName;
        protected Telerik.WinControls.UI.RadLabel radLabel4;
        private PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadTextBox txt_LicensePassword;
        private Telerik.WinControls.UI.RadTextBox txt_LicenseID;
        private Telerik.WinControls.UI.RadTextBox txt_ProductCode;
        private Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadGroupBox gb_ActivationType;
        private Telerik.WinControls.UI.RadRadioButton rb_Manual;
        private Telerik.WinControls.UI.RadRadioButton rb_Automatic;
        private Telerik.WinControls.UI.RadButton btn_Cancel;
        private Telerik.WinControls.UI.RadButton btn_Activate;
        private ImageList imgList_GoodBad;

         /// <summary>
         /// Override the ctor to add additional parameters to the frm
         /// </summary>
        internal frm_SimpleOnlineActivation(string _defaultLicenseFileName, string prodDir, List<int> _allowableProductIds, AllowedLicenseType _allowedLicenseTypes)
        {
            // Must run first, because the handler called below reads pictureBox1, imgList_GoodBad
            // and the layout controls it creates.
            InitializeComponent();
            //Initialize variables
            AllowableProductIds = _allowableProductIds;
            ProductStorageDirectoryName = prodDir;
            AllowedActivationsTypes = _allowedLicenseTypes;
            DefaultLicenseFileName = _defaultLicenseFileName;

            //Update the forms as needed
            txt_ProductCode_TextChanged(null, null);
            // The fields are assigned before the manual TextChanged call so the check sees the
            // real allowed IDs and types. That call then shrinks the designer's enlarged layout to
            // the one that fits the initial product code.
            txt_InstallationName.Text = getInstallationName();
        }

        /// <summary>
        /// Returns true only if the code is in both productInfo dictionaries, its mapped ID is in
        /// AllowableProductIds, and its license category is permitted. For example, an
        /// EnterpriseMasterExpiring code with AllowedActivationsTypes set to ClientOnly returns
        /// false. Any exception also yields false.
        /// </summary>
        private bool CheckForAllowedProductCode(string ProductCode)
        {
            try
            {
                //Do we have PC in the dictionary
                if (!productInfo.ProductCodes.ContainsKey(ProductCode) || !productInfo.LicenseTypeByProductCode.ContainsKey(ProductCode))
                {
                    // Checking both dictionaries here lets the later lookups index them directly.
                    return false;
                }

                //Is the product code product ID found in AllowableProductIds
                if (!AllowableProductIds.Contains(productInfo.ProductCodes[ProductCode]))
                {
                    // The integer the code maps to is what gets compared, not the code text
                    // itself.
                    return false;
                }

                //If EntEnterprise only
                if (productInfo.LicenseTypeByProductCode[ProductCode] == LicenseTypes.EnterpriseMaster || productInfo.LicenseTypeByProductCode[ProductCode] == LicenseTypes.EnterpriseMasterExpiring)
                {
                    //only allow all or entep onlt
                    if (AllowedActivationsTypes == AllowedLicenseType.Both || AllowedActivationsTypes == AllowedLicenseType.EnterpriseOnly)
                        return true;

                    return false;
                }
                //only allow standard license types
                else
                {
                    //only allow all or client only
                    if (AllowedActivationsTypes == AllowedLicenseType.Both || AllowedActivationsTypes == AllowedLicenseType.ClientOnly)
                        return true;

                    return false;
                }

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Called on every keystroke and once by the constructor with null arguments, which the
        /// body never reads.
        /// </summary>
        private void txt_ProductCode_TextChanged(object sender, EventArgs e)
        {
            //is a valid product code?
            if (CheckForAllowedProductCode(txt_ProductCode.Text))
            {
                //set product code okay
                pictureBox1.Image = imgList_GoodBad.Images[1];

                //If the product code is of an enterprise type set the options below
                if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site
                    || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                {
                    // Site and LeaseFloating codes get the tall layout: the Activate button is 165
                    // high, Cancel and the activation-type group move down to 190, and the form is
                    // 315 high, which makes room for the share group at y=133.
                    btn_Activate.Height = 165;
                    btn_Cancel.Top = 190;
                    this.Height = 315;
                    gb_ActivationType.Top = 190;

                    grp_NetworkShare.Visible = true;
                }
                //Else set the fomr to...the little one
                else
                {
                    // Every other valid code, and every invalid one, gets the compact layout: the
                    // activation-type group moves up to 133 and takes the hidden share group's
                    // place, and the form shrinks to 260.
                    gb_ActivationType.Top = 133;
                    grp_NetworkShare.Visible = false;

                    btn_Activate.Height = 108;
                    btn_Cancel.Top = 133;
                    this.Height = 260;
                }
            }
            //Else bad
            else
            {
                //bad product code
                pictureBox1.Image = imgList_GoodBad.Images[0];

                //Set the form 
                gb_ActivationType.Top = 133;
                grp_NetworkShare.Visible = false;

                btn_Activate.Height = 108;
                btn_Cancel.Top = 133;
                this.Height = 260;

            }
        }

        /// <summary>
        /// Derived classes can override this method to perform additional tests on required fields before the attempted activation 
        /// </summary>
        /// <param name="pass">returns true or false</param>
        protected virtual void preActivationTest(out bool pass, out string missingInfo)
        {
            // The base hook passes with an empty message. An override can set pass to false and
            // seed missingInfo, and the base checks below then append their own lines after it.
            pass = true;
            missingInfo = "";

        }

        private void btn_ActivateLicense(object sender, EventArgs e)
        {
            // Every check below only appends to missingInfo and clears pass, so the user sees all
            // problems in one message instead of one at a time.
            bool pass;
            string missingInfo;

            //Hook with pre-activation test
            preActivationTest(out pass, out missingInfo); //<-blank return value in base-class

             //If no product code
            if (!productInfo.ProductCodes.ContainsKey(txt_ProductCode.Text))
            {
                // Only membership in ProductCodes is required at this point.
                missingInfo += "    -invalid Product Code" + Environment.NewLine;
                pass = false;
            }
            else
            {
                //If shared
                if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site
                    || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                {
                    //If no share
                    if (txt_ShareLocation.Text == "")
                    {
                        missingInfo += "    -missing Network Share Location" + Environment.NewLine;
                        pass = false;
                    }
                    //we have text
                    else
                    {
                        try
                        {
                            // An existing directory is not enough. The code also writes and
                            // deletes a test file there, because the license file will later be
                            // written into this folder.
                            DirectoryInfo shareLoc = new DirectoryInfo(txt_ShareLocation.Text);
                            //If it has a valid location
                            if (!shareLoc.Exists)
                            {
                                missingInfo += "     -invalid Network Share Location" + Environment.NewLine;
                                pass = false;
                            }
                            //else test R/W
                            else
                            {
                                string[] text = { "Validate Date Read/Write Access", "This File Should Automatically Be Deleted","If you see this, then TUNER cannot remove files from the share" };
                                string FileLocation = Path.Combine(txt_ShareLocation.Text, "testWrite.txt");

                                try
                                {
                                    // A failure in either the write or the delete is reported the
                                    // same way.
                                    File.WriteAllLines(FileLocation, text);
                                    File.Delete(FileLocation);
                                }
                                catch
                                {
                                    missingInfo += "     -Config Tool Requires FULL (R/W) Access to Network Share Directory" + Environment.NewLine;
                                    pass = false;
                                }
                            }
                        }//try
                        catch { }
                    }//else
                }
            }

            //If no license ID
            if (txt_LicenseID.Text == "")
            {
                missingInfo += "    -missing LicenseID" + Environment.NewLine;
                pass = false;
            }

            //If no license password
            if (txt_LicensePassword.Text == "")
            {
                // This is the last possible item, so it is not followed by a newline.
                missingInfo += "    -missing License Password";
                pass = false;
            }


            if (!pass)
            {
                string message = "The following item(s) must be corrected before license activation can continue:" + Environment.NewLine + Environment.NewLine + missingInfo;
                MessageBox.Show(message, "Error Processing License Information");
                return;
            }
            else
            {

                if (productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.Site
                    || productInfo.LicenseTypeByProductCode[txt_ProductCode.Text] == LicenseTypes.LeaseFloating)
                {
                    // The trailing backslash makes GetDirectoryName return the folder itself. For
                    // example, "\\SRV\LIC\" gives "\\SRV\LIC", whereas "\\SRV\LIC" without it
                    // would give "\\SRV".
                    if (!txt_ShareLocation.Text.EndsWith("\\"))
                        txt_ShareLocation.Text += "\\";
                    _licensePath = Path.GetDirectoryName(txt_ShareLocation.Text);

                    // Shared types pass the share folder to ClientLicense; other types use the
                    // constructor that takes only the product ID.
                    m_license = new ClientLicense(productInfo.ProductCodes[txt_ProductCode.Text], _licensePath);
                }
                else
                {
                    m_license = new ClientLicense(productInfo.ProductCodes[txt_ProductCode.Text]);
                }
                
                m_license.InstallationName = txt_InstallationName.Text;

                bool success = false;
                // Both branches parse the LicenseID with Convert.ToInt32. The key filter allows up
                // to 10 digits, so a value such as 9999999999 overflows Int32, shows the error box
                // and aborts.
                if (rb_Automatic.IsChecked)
                {
                    int tmp = 0;
                    try
                    {
                        tmp = Convert.ToInt32(txt_LicenseID.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Error Processing LicenseID, please check your LicenseID.  If the problem persists, contact Contoso Automation Support");
                        return;
                    }
                    success = m_license.ActivateOnline(tmp, txt_LicensePassword.Text);
                }
                else
                {
                    int tmp = 0;
                    try
                    {
                        tmp = Convert.ToInt32(txt_LicenseID.Text);
                    }
                    catch
                    {
                        MessageBox.Show("Error Processing LicenseID, please check your LicenseID.  If the problem persists, contact Contoso Automation Support");
                        return;
                    }
                    

                    // The dialog is shown modally, and its Success property is read only after it
                    // closes.
                    frm_SimpleManualActivation f = new frm_SimpleManualActivation(m_license, tmp, txt_LicensePassword.Text, "LOOP-PRO TUNER");
                    f.ShowDialog();
                    success = f.Success;
                }
                if (success)
                {
                    // The path is looked up by the activated license's option ID rather than by
                    // the typed code. getLicensePath returns an empty string when that lookup
                    // throws.
                    m_license.SaveLicenseFile(getLicensePath(m_license.ProductOption.ProdOptionID));

                    string msg = "You have successfully activated: " + m_license.Product.ProductName + " " + m_license.ProductOption.OptionName;

                    _success = true;
                    _licenseType = productInfo.LicenseTypeByProductCode[txt_ProductCode.Text];
                    BasicLicenseInfo li = new BasicLicenseInfo(m_license, getLicensePath(m_license.ProductOption.ProdOptionID), _licenseType);

                    this.Close();
                }
                else
                {
                    string msg = "License Activation Failed.  Reason: " + m_license.LastError.ErrorString;
                    // An extended error number that appears in licErrorCodes.CodeToMessage
                    // replaces the generic failure text with its mapped message.
                    if (licErrorCodes.CodeToMessage.ContainsKey(m_license.LastError.ExtendedErrorNumber))
                        msg = licErrorCodes.CodeToMessage[m_license.LastError.ExtendedErrorNumber];
                    MessageBox.Show(msg, "License Activation Failed");
                    _success = false;
                }
            }
        }

        /// <summary>
        /// Site and LeaseFloating options resolve to the share text plus the file name. Other
        /// options resolve to CommonApplicationData, a fixed vendor folder,
        /// ProductStorageDirectoryName and the file name, with the folders created first.
        /// </summary>
        private string getLicensePath(int OptionCode)
        {
            try
            {
                // An option ID missing from LicenseTypeByOptionID throws here, and the catch below
                // turns that into an empty string.
                if (productInfo.LicenseTypeByOptionID[OptionCode] == LicenseTypes.Site
                    || productInfo.LicenseTypeByOptionID[OptionCode] == LicenseTypes.LeaseFloating)
                {
                    return Path.Combine(txt_ShareLocation.Text, DefaultLicenseFileName);
                }
                else
                {
                    // Runs before the path is built, so the folder exists by the time
                    // SaveLicenseFile writes into it.
                    CheckAndCreateCommonDirectory();
                
                return Path.Combine(new string[]{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                    "CalroDor",
                                    ProductStorageDirectoryName,
                                    DefaultLicenseFileName});
                }
                    
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Validate that the common license directory exists under ProgramData
        /// </summary>
        private void CheckAndCreateCommonDirectory()
        {
            // An existing product folder is left as it is. Otherwise the vendor folder and then
            // the product folder are created with MakeDirectoryPublic, parent first.
            string progData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string[] strArray = new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CalroDor", ProductStorageDirectoryName };

            //Chk if folder exists
            if (Directory.Exists(Path.Combine(strArray)))
            {
                //do nothing
                //but we haven't guaranteed ACL'ng
            }
            else
            {
                //If we do not have the same license folder
                if (Directory.Exists(Path.Combine(progData, "CalroDor")))
                {
                    // The vendor folder already exists here, so only the product subfolder is
                    // created.
                    MakeDirectoryPublic(Path.Combine(progData, "CalroDor", ProductStorageDirectoryName));
                }
                else
                {
                    MakeDirectoryPublic(Path.Combine(progData, "CalroDor"));
                    MakeDirectoryPublic(Path.Combine(progData, "CalroDor", ProductStorageDirectoryName));
                }
            }
        }

        /// <summary>
        /// Creates the directory if needed and adds an Allow FullControl rule for the account name
        /// "Everyone". The method reports true even when the ACL step throws, provided the
        /// directory exists.
        /// </summary>
        private bool MakeDirectoryPublic(string _path)
        {
            //// Create the subdirectory if it does not exist.
            try
            {
                // CreateDirectory does nothing for an existing path, so the ACL step also runs on
                // folders that already exist.
                Directory.CreateDirectory(_path);
                DirectoryInfo dInfo = new DirectoryInfo(_path);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                dSecurity.AddAccessRule(new FileSystemAccessRule("Everyone",
                                                                FileSystemRights.FullControl,
                                                                AccessControlType.Allow));
                dInfo.SetAccessControl(dSecurity);

                return true;
            }
            catch
            {
                // For example, when setting the ACL is denied but the folder was created, the
                // method still returns true.
                if (Directory.Exists(_path))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Appends a backslash when the picked path lacks one, so the share text matches the form
        /// the Activate handler expects.
        /// </summary>
        private void btn_SetShareLocation_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();

            if (f.ShowDialog() == DialogResult.OK)
            {
                if (f.SelectedPath.EndsWith("\\"))
                    txt_ShareLocation.Text = f.SelectedPath;
                else
                    txt_ShareLocation.Text = f.SelectedPath + "\\";
            }
        }

        /// <summary>
        /// Also reached by pressing Escape, because btn_Cancel is the form's CancelButton.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            _success = false;
            this.Close();
        }

        private void txt_LicenseID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace always pass. Any other character that is not a
            // digit is swallowed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) 
            {
                e.Handled = true;
            }
            // The length is checked before the new character is added, so a tenth digit is
            // accepted and an eleventh is rejected.
            if (!char.IsControl(e.KeyChar) && txt_LicenseID.Text.Length > 9)
                e.Handled = true;
        }

        private void grp_NetworkShare_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// components owns the ImageList, so disposing it releases those images along with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer values set the tall layout, with Activate 165 high and Cancel at 190, and
        /// Automatic activation checked. AcceptButton makes Enter trigger Activate. Image index 0
        /// is the warning icon and index 1 the green check, which the product-code handler relies
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_SimpleOnlineActivation));
            this.grp_NetworkShare = new Telerik.WinControls.UI.RadGroupBox();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.btn_SetShareLocation = new Telerik.WinControls.UI.RadButton();
            this.txt_ShareLocation = new Telerik.WinControls.UI.RadTextBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.txt_InstallationName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.pictureBox1 = new PictureBox();
            this.txt_LicensePassword = new Telerik.WinControls.UI.RadTextBox();
            this.txt_LicenseID = new Telerik.WinControls.UI.RadTextBox();
            this.txt_ProductCode = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.gb_ActivationType = new Telerik.WinControls.UI.RadGroupBox();
            this.rb_Manual = new Telerik.WinControls.UI.RadRadioButton();
            this.rb_Automatic = new Telerik.WinControls.UI.RadRadioButton();
            this.btn_Cancel = new Telerik.WinControls.UI.RadButton();
            this.btn_Activate = new Telerik.WinControls.UI.RadButton();
            this.imgList_GoodBad = new ImageList(this.components);
            ((ISupportInitialize)(this.grp_NetworkShare)).BeginInit();
            ((ISupportInitialize)(this.radLabel5)).BeginInit();
            ((ISupportInitialize)(this.btn_SetShareLocation)).BeginInit();
            ((ISupportInitialize)(this.txt_ShareLocation)).BeginInit();
            ((ISupportInitialize)(this.radGroupBox1)).BeginInit();
            ((ISupportInitialize)(this.txt_InstallationName)).BeginInit();
            ((ISupportInitialize)(this.radLabel4)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.txt_LicensePassword)).BeginInit();
            ((ISupportInitialize)(this.txt_LicenseID)).BeginInit();
            ((ISupportInitialize)(this.txt_ProductCode)).BeginInit();
            ((ISupportInitialize)(this.radLabel3)).BeginInit();
            ((ISupportInitialize)(this.radLabel2)).BeginInit();
            ((ISupportInitialize)(this.radLabel1)).BeginInit();
            ((ISupportInitialize)(this.gb_ActivationType)).BeginInit();
            ((ISupportInitialize)(this.rb_Manual)).BeginInit();
            ((ISupportInitialize)(this.rb_Automatic)).BeginInit();
            ((ISupportInitialize)(this.btn_Cancel)).BeginInit();
            ((ISupportInitialize)(this.btn_Activate)).BeginInit();
            this.SuspendLayout();
            // 
            // grp_NetworkShare
            // 
            this.grp_NetworkShare.AccessibleRole = AccessibleRole.Grouping;
            this.grp_NetworkShare.BackColor = SystemColors.ControlLightLight;
            this.grp_NetworkShare.Controls.Add(this.radLabel5);
            this.grp_NetworkShare.Controls.Add(this.btn_SetShareLocation);
            this.grp_NetworkShare.Controls.Add(this.txt_ShareLocation);
            this.grp_NetworkShare.HeaderText = "Set Network Share Location";
            this.grp_NetworkShare.Location = new Point(12, 133);
            this.grp_NetworkShare.Name = "grp_NetworkShare";
            this.grp_NetworkShare.RootElement.AccessibleDescription = null;
            this.grp_NetworkShare.RootElement.AccessibleName = null;
            this.grp_NetworkShare.RootElement.ControlBounds = new Rectangle(0, 0, 200, 100);
            this.grp_NetworkShare.Size = new Size(450, 51);
            this.grp_NetworkShare.TabIndex = 4;
            this.grp_NetworkShare.Text = "Set Network Share Location";
            this.grp_NetworkShare.Click += new EventHandler(this.grp_NetworkShare_Click);
            // 
            // radLabel5
            // 
            this.radLabel5.BackColor = SystemColors.ControlLightLight;
            this.radLabel5.Location = new Point(5, 23);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.RootElement.AccessibleDescription = null;
            this.radLabel5.RootElement.AccessibleName = null;
            this.radLabel5.RootElement.ControlBounds = new Rectangle(0, 0, 100, 18);
            this.radLabel5.Size = new Size(80, 18);
            this.radLabel5.TabIndex = 8;
            this.radLabel5.Text = "Share Location";
            // 
            // btn_SetShareLocation
            // 
            this.btn_SetShareLocation.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_SetShareLocation.BackColor = SystemColors.ControlLightLight;
            this.btn_SetShareLocation.Location = new Point(411, 17);
            this.btn_SetShareLocation.Name = "btn_SetShareLocation";
            this.btn_SetShareLocation.RootElement.AccessibleDescription = null;
            this.btn_SetShareLocation.RootElement.AccessibleName = null;
            this.btn_SetShareLocation.RootElement.ControlBounds = new Rectangle(0, 0, 110, 24);
            this.btn_SetShareLocation.Size = new Size(34, 29);
            this.btn_SetShareLocation.TabIndex = 1;
            this.btn_SetShareLocation.Text = "...";
            this.btn_SetShareLocation.Click += new EventHandler(this.btn_SetShareLocation_Click);
            // 
            // txt_ShareLocation
            // 
            this.txt_ShareLocation.BackColor = SystemColors.ControlLightLight;
            this.txt_ShareLocation.CharacterCasing = CharacterCasing.Upper;
            this.txt_ShareLocation.Location = new Point(108, 21);
            this.txt_ShareLocation.Name = "txt_ShareLocation";
            this.txt_ShareLocation.NullText = "<Network Share with Read/Write Access Required>";
            this.txt_ShareLocation.RootElement.AccessibleDescription = null;
            this.txt_ShareLocation.RootElement.AccessibleName = null;
            this.txt_ShareLocation.RootElement.ControlBounds = new Rectangle(0, 0, 100, 20);
            this.txt_ShareLocation.RootElement.StretchVertically = true;
            this.txt_ShareLocation.Size = new Size(297, 20);
            this.txt_ShareLocation.TabIndex = 10;
            this.txt_ShareLocation.TabStop = false;
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = AccessibleRole.Grouping;
            this.radGroupBox1.BackColor = SystemColors.ControlLightLight;
            this.radGroupBox1.Controls.Add(this.txt_InstallationName);
            this.radGroupBox1.Controls.Add(this.radLabel4);
            this.radGroupBox1.Controls.Add(this.pictureBox1);
            this.radGroupBox1.Controls.Add(this.txt_LicensePassword);
            this.radGroupBox1.Controls.Add(this.txt_LicenseID);
            this.radGroupBox1.Controls.Add(this.txt_ProductCode);
            this.radGroupBox1.Controls.Add(this.radLabel3);
            this.radGroupBox1.Controls.Add(this.radLabel2);
            this.radGroupBox1.Controls.Add(this.radLabel1);
            this.radGroupBox1.HeaderText = "Provide License Information";
            this.radGroupBox1.Location = new Point(12, 12);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.RootElement.AccessibleDescription = null;
            this.radGroupBox1.RootElement.AccessibleName = null;
            this.radGroupBox1.RootElement.ControlBounds = new Rectangle(0, 0, 200, 100);
            this.radGroupBox1.Size = new Size(450, 115);
            this.radGroupBox1.TabIndex = 1;
            this.radGroupBox1.Text = "Provide License Information";
            // 
            // txt_InstallationName
            // 
            this.txt_InstallationName.BackColor = SystemColors.ControlLightLight;
            this.txt_InstallationName.CharacterCasing = CharacterCasing.Upper;
            this.txt_InstallationName.Enabled = false;
            this.txt_InstallationName.Location = new Point(108, 17);
            this.txt_InstallationName.Name = "txt_InstallationName";
            this.txt_InstallationName.NullText = "<Installation ID Optional>";
            this.txt_InstallationName.ReadOnly = true;
            this.txt_InstallationName.RootElement.AccessibleDescription = null;
            this.txt_InstallationName.RootElement.AccessibleName = null;
            this.txt_InstallationName.RootElement.ControlBounds = new Rectangle(0, 0, 100, 20);
            this.txt_InstallationName.RootElement.Enabled = false;
            this.txt_InstallationName.RootElement.StretchVertically = true;
            this.txt_InstallationName.Size = new Size(146, 20);
            this.txt_InstallationName.TabIndex = 0;
            this.txt_InstallationName.TabStop = false;
            // 
            // radLabel4
            // 
            this.radLabel4.BackColor = SystemColors.ControlLightLight;
            this.radLabel4.Location = new Point(5, 19);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.RootElement.AccessibleDescription = null;
            this.radLabel4.RootElement.AccessibleName = null;
            this.radLabel4.RootElement.ControlBounds = new Rectangle(0, 0, 100, 18);
            this.radLabel4.Size = new Size(75, 18);
            this.radLabel4.TabIndex = 8;
            this.radLabel4.Text = "Installation ID";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(260, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(27, 20);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // txt_LicensePassword
            // 
            this.txt_LicensePassword.BackColor = SystemColors.ControlLightLight;
            this.txt_LicensePassword.Location = new Point(108, 87);
            this.txt_LicensePassword.Name = "txt_LicensePassword";
            this.txt_LicensePassword.NullText = "<Password Required>";
            this.txt_LicensePassword.PasswordChar = '*';
            this.txt_LicensePassword.RootElement.AccessibleDescription = null;
            this.txt_LicensePassword.RootElement.AccessibleName = null;
            this.txt_LicensePassword.RootElement.ControlBounds = new Rectangle(0, 0, 100, 20);
            this.txt_LicensePassword.RootElement.StretchVertically = true;
            this.txt_LicensePassword.Size = new Size(146, 20);
            this.txt_LicensePassword.TabIndex = 3;
            // 
            // txt_LicenseID
            // 
            this.txt_LicenseID.BackColor = SystemColors.ControlLightLight;
            this.txt_LicenseID.Location = new Point(108, 63);
            this.txt_LicenseID.Name = "txt_LicenseID";
            this.txt_LicenseID.NullText = "<LicenseID Required>";
            this.txt_LicenseID.RootElement.AccessibleDescription = null;
            this.txt_LicenseID.RootElement.AccessibleName = null;
            this.txt_LicenseID.RootElement.ControlBounds = new Rectangle(0, 0, 100, 20);
            this.txt_LicenseID.RootElement.StretchVertically = true;
            this.txt_LicenseID.Size = new Size(146, 20);
            this.txt_LicenseID.TabIndex = 2;
            this.txt_LicenseID.KeyPress += new KeyPressEventHandler(this.txt_LicenseID_KeyPress);
            // 
            // txt_ProductCode
            // 
            this.txt_ProductCode.BackColor = SystemColors.ControlLightLight;
            this.txt_ProductCode.CharacterCasing = CharacterCasing.Upper;
            this.txt_ProductCode.Location = new Point(108, 39);
            this.txt_ProductCode.Name = "txt_ProductCode";
            this.txt_ProductCode.NullText = "<Product Code Required>";
            this.txt_ProductCode.RootElement.AccessibleDescription = null;
            this.txt_ProductCode.RootElement.AccessibleName = null;
            this.txt_ProductCode.RootElement.ControlBounds = new Rectangle(0, 0, 100, 20);
            this.txt_ProductCode.RootElement.StretchVertically = true;
            this.txt_ProductCode.Size = new Size(146, 20);
            this.txt_ProductCode.TabIndex = 1;
            this.txt_ProductCode.TextChanged += new EventHandler(this.txt_ProductCode_TextChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.BackColor = SystemColors.ControlLightLight;
            this.radLabel3.Location = new Point(5, 87);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.RootElement.AccessibleDescription = null;
            this.radLabel3.RootElement.AccessibleName = null;
            this.radLabel3.RootElement.ControlBounds = new Rectangle(0, 0, 100, 18);
            this.radLabel3.Size = new Size(93, 18);
            this.radLabel3.TabIndex = 4;
            this.radLabel3.Text = "License Password";
            // 
            // radLabel2
            // 
            this.radLabel2.BackColor = SystemColors.ControlLightLight;
            this.radLabel2.Location = new Point(5, 65);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.RootElement.AccessibleDescription = null;
            this.radLabel2.RootElement.AccessibleName = null;
            this.radLabel2.RootElement.ControlBounds = new Rectangle(0, 0, 100, 18);
            this.radLabel2.Size = new Size(54, 18);
            this.radLabel2.TabIndex = 3;
            this.radLabel2.Text = "LicenseID";
            // 
            // radLabel1
            // 
            this.radLabel1.BackColor = SystemColors.ControlLightLight;
            this.radLabel1.Location = new Point(5, 41);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.AccessibleDescription = null;
            this.radLabel1.RootElement.AccessibleName = null;
            this.radLabel1.RootElement.ControlBounds = new Rectangle(0, 0, 100, 18);
            this.radLabel1.Size = new Size(75, 18);
            this.radLabel1.TabIndex = 2;
            this.radLabel1.Text = "Product Code";
            // 
            // gb_ActivationType
            // 
            this.gb_ActivationType.AccessibleRole = AccessibleRole.Grouping;
            this.gb_ActivationType.BackColor = SystemColors.ControlLightLight;
            this.gb_ActivationType.Controls.Add(this.rb_Manual);
            this.gb_ActivationType.Controls.Add(this.rb_Automatic);
            this.gb_ActivationType.HeaderText = "Activation Type";
            this.gb_ActivationType.Location = new Point(12, 190);
            this.gb_ActivationType.Name = "gb_ActivationType";
            this.gb_ActivationType.RootElement.AccessibleDescription = null;
            this.gb_ActivationType.RootElement.AccessibleName = null;
            this.gb_ActivationType.RootElement.ControlBounds = new Rectangle(0, 0, 200, 100);
            this.gb_ActivationType.Size = new Size(450, 79);
            this.gb_ActivationType.TabIndex = 2;
            this.gb_ActivationType.Text = "Activation Type";
            // 
            // rb_Manual
            // 
            this.rb_Manual.BackColor = SystemColors.ControlLightLight;
            this.rb_Manual.Location = new Point(74, 45);
            this.rb_Manual.Name = "rb_Manual";
            this.rb_Manual.RootElement.AccessibleDescription = null;
            this.rb_Manual.RootElement.AccessibleName = null;
            this.rb_Manual.RootElement.ControlBounds = new Rectangle(0, 0, 110, 18);
            this.rb_Manual.RootElement.StretchHorizontally = true;
            this.rb_Manual.RootElement.StretchVertically = true;
            this.rb_Manual.Size = new Size(293, 18);
            this.rb_Manual.TabIndex = 6;
            this.rb_Manual.Text = "Manual (Use Another Computer's Internet Connection)";
            // 
            // rb_Automatic
            // 
            this.rb_Automatic.BackColor = SystemColors.ControlLightLight;
            this.rb_Automatic.CheckState = CheckState.Checked;
            this.rb_Automatic.Location = new Point(74, 21);
            this.rb_Automatic.Name = "rb_Automatic";
            this.rb_Automatic.RootElement.AccessibleDescription = null;
            this.rb_Automatic.RootElement.AccessibleName = null;
            this.rb_Automatic.RootElement.ControlBounds = new Rectangle(0, 0, 110, 18);
            this.rb_Automatic.RootElement.StretchHorizontally = true;
            this.rb_Automatic.RootElement.StretchVertically = true;
            this.rb_Automatic.Size = new Size(280, 18);
            this.rb_Automatic.TabIndex = 5;
            this.rb_Automatic.Text = "Automatic (This Computer Requires Internet Access)";
            this.rb_Automatic.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = SystemColors.ControlLightLight;
            this.btn_Cancel.DialogResult = DialogResult.Cancel;
            this.btn_Cancel.Image = ((Image)(resources.GetObject("btn_Cancel.Image")));
            this.btn_Cancel.Location = new Point(470, 190);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.RootElement.AccessibleDescription = null;
            this.btn_Cancel.RootElement.AccessibleName = null;
            this.btn_Cancel.RootElement.ControlBounds = new Rectangle(0, 0, 110, 24);
            this.btn_Cancel.Size = new Size(152, 79);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Activate
            // 
            this.btn_Activate.BackColor = SystemColors.ControlLightLight;
            this.btn_Activate.Image = ((Image)(resources.GetObject("btn_Activate.Image")));
            this.btn_Activate.Location = new Point(470, 19);
            this.btn_Activate.Name = "btn_Activate";
            this.btn_Activate.RootElement.AccessibleDescription = null;
            this.btn_Activate.RootElement.AccessibleName = null;
            this.btn_Activate.RootElement.ControlBounds = new Rectangle(0, 0, 110, 24);
            this.btn_Activate.Size = new Size(152, 165);
            this.btn_Activate.TabIndex = 7;
            this.btn_Activate.Text = "Activate";
            this.btn_Activate.Click += new EventHandler(this.btn_ActivateLicense);
            // 
            // imgList_GoodBad
            // 
            this.imgList_GoodBad.ImageStream = ((ImageListStreamer)(resources.GetObject("imgList_GoodBad.ImageStream")));
            this.imgList_GoodBad.TransparentColor = Color.Transparent;
            this.imgList_GoodBad.Images.SetKeyName(0, "WarningHS.png");
            this.imgList_GoodBad.Images.SetKeyName(1, "GreenCheck.png");
            // 
            // frm_SimpleOnlineActivation
            // 
            this.AcceptButton = this.btn_Activate;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new Size(634, 277);
            this.Controls.Add(this.btn_Activate);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.grp_NetworkShare);
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.gb_ActivationType);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_SimpleOnlineActivation";
            this.Text = "License Activation";
            ((ISupportInitialize)(this.grp_NetworkShare)).EndInit();
            ((ISupportInitialize)(this.radLabel5)).EndInit();
            ((ISupportInitialize)(this.btn_SetShareLocation)).EndInit();
            ((ISupportInitialize)(this.txt_ShareLocation)).EndInit();
            ((ISupportInitialize)(this.radGroupBox1)).EndInit();
            ((ISupportInitialize)(this.txt_InstallationName)).EndInit();
            ((ISupportInitialize)(this.radLabel4)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.txt_LicensePassword)).EndInit();
            ((ISupportInitialize)(this.txt_LicenseID)).EndInit();
            ((ISupportInitialize)(this.txt_ProductCode)).EndInit();
            ((ISupportInitialize)(this.radLabel3)).EndInit();
            ((ISupportInitialize)(this.radLabel2)).EndInit();
            ((ISupportInitialize)(this.radLabel1)).EndInit();
            ((ISupportInitialize)(this.gb_ActivationType)).EndInit();
            ((ISupportInitialize)(this.rb_Manual)).EndInit();
            ((ISupportInitialize)(this.rb_Automatic)).EndInit();
            ((ISupportInitialize)(this.btn_Cancel)).EndInit();
            ((ISupportInitialize)(this.btn_Activate)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
