/*
 * Lets a user view, activate, return, browse for or request the product license, and stores the
 * chosen license type and folder in an XML settings document. The fields myLicensetype and
 * MyNetworkLicensePath are shared state for the whole panel. ReadFromSettings restores them and
 * calls LoadLicenseFile, which finds the file through getLicensePath, loads it with the licensing
 * library, fills the property grid and sets the license level on SharedInfo. Each button handler
 * first stops if the product is running. It then runs an activation, return, browse or request
 * dialog, reloads the license and asks SharedInfo to have settings saved. WriteToSettings writes
 * the type and folder back under a LicenseOptions element, and Settings, SharedInfo and myMFGInfo
 * must be set before any of this runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;

using com.softwarekey.Client.Licensing;
using LicensingFunctions;
using LicensingFunctions.Forms.Network_License;
using LicensingFunctions.Forms.License_Activation;
using TunerCommBase;

namespace AdminToolBase
{
    public partial class LicenseOptionsPanel_v2 : UserControl, IXML
    {
        /// <summary>
        /// sBody is the first Settings element of this document and is kept in step by the Settings
        /// setter; WriteToSettings appends a new LicenseOptions node under it.
        /// </summary>
        private XmlDocument settings;
        private XmlNode sBody;

        public XmlDocument Settings
        {
            get { return settings; }
            set
            {
                settings = value;
                // The XmlNodeList indexer returns null when there is no Settings element, so sBody
                // can be null even for a non-null document.
                if (settings == null) sBody = null;
                else sBody = settings.GetElementsByTagName("Settings")[0];
            }
        }

        /// <summary>
        /// Must be set before a license loads successfully or any button completes, since
        /// SetLicenseLevel and FirePleaseSaveSettings are called on it without a null check.
        /// </summary>
        private GlobalInfo sharedInfo;
        public GlobalInfo SharedInfo { get { return sharedInfo; } set { sharedInfo = value; } }

        private MFGInfo _MFGInfo;
        public MFGInfo myMFGInfo
        {
            get { return _MFGInfo; }
            set
            {
                _MFGInfo = value;
                // This decides whether the Request Network License button can be used at all.
                // Assigning null leaves the button in its current state, which starts disabled.
                if (_MFGInfo != null) radButton1.Enabled =
                    _MFGInfo.EnableEnterpriseLicense;
            }
        }

        /// <summary>
        /// INVALID means no license file was found; the type chooses the file location, the loader
        /// class, the dialogs and whether a confirmation is shown first.
        /// </summary>
        private LicenseTypes myLicensetype;
        /// <summary>
        /// Folder of the license file for NETWORK_CLIENT and OFFLINE types, filled from settings,
        /// the activation form or the browsed file.
        /// </summary>
        private string MyNetworkLicensePath;

        public LicenseOptionsPanel_v2()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Maps the current type to a full file path. INVALID gives an empty string, so File.Exists
        /// is false and callers take their no-license branch. For NETWORK_CLIENT and OFFLINE it
        /// must have a non-null MyNetworkLicensePath, because Path.Combine throws on a null
        /// element.
        /// </summary>
        private string getLicensePath()
        {
            if (myLicensetype == LicenseTypes.INVALID) return "";
            else if (myLicensetype == LicenseTypes.NETWORK_CLIENT ||
              myLicensetype == LicenseTypes.OFFLINE)
            {
                string[] licenseLocationPath = new string[] 
                {
                    MyNetworkLicensePath,
                    myMFGInfo.LicenseFileName
                };

                return Path.Combine(licenseLocationPath);
            }
            else
            {
                // Every other type uses a fixed vendor folder under the common application data
                // folder, e.g. storage location "Tuner" and file "lic.xml" end in
                // ...\Tuner\lic.xml.
                string[] licenseLocationPath = new string[] 
                {
                  Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                  "CalroDor",
                  _MFGInfo.ProductStorageLocation,
                  _MFGInfo.LicenseFileName
                };

                return Path.Combine(licenseLocationPath);
            }
        }
        /// <summary>
        /// Refreshes the panel from disk with three outcomes: no file, a file that fails to load,
        /// or a loaded license. It always ends by passing onlineCodeList to SetOnlineCodes, even
        /// when no file is found.
        /// </summary>
        private void LoadLicenseFile()
        {
            // Stays null unless a loaded license carries a non-empty onlinecontrollercode, so
            // SetOnlineCodes receives null in every other case.
            string[] onlineCodeList = null;

            if (File.Exists(getLicensePath()))
            {
                BasicLicenseInfo info;
                bool loadResult;
                if (myLicensetype == LicenseTypes.OFFLINE || myLicensetype == LicenseTypes.NETWORK_CLIENT)
                {
                    // Client and offline licenses get their folder as a second argument; the
                    // self-signed loader takes the full path, and the last branch passes only the
                    // product id.
                    ClientLicense cLic = new ClientLicense(_MFGInfo.SingleProductId,
                      System.IO.Path.GetDirectoryName(getLicensePath()));
                    loadResult = cLic.LoadFile(getLicensePath());
                    // info is built whether or not LoadFile succeeded, but it is only used when
                    // loadResult is true.
                    info = myMFGInfo.LicenseInfoProvider.GetLicenseInfo(cLic, getLicensePath(), myLicensetype);
                }
                else if (myLicensetype == LicenseTypes.NETWORK_SELFSIGNED)
                {
                    SelfSignedLicense cLic = new SelfSignedLicense(getLicensePath(),
                      _MFGInfo.SingleProductId);
                    loadResult = cLic.LoadFile(getLicensePath());
                    info = myMFGInfo.LicenseInfoProvider.GetLicenseInfo(cLic, getLicensePath(), myLicensetype);
                }
                else
                {
                    ClientLicense cLic = new ClientLicense(_MFGInfo.SingleProductId);
                    loadResult = cLic.LoadFile(getLicensePath());
                    info = myMFGInfo.LicenseInfoProvider.GetLicenseInfo(cLic, getLicensePath(), myLicensetype);
                }

                if (loadResult)
                {
                    grid_LicenseInfo.SelectedObjects = null;
                    grid_LicenseInfo.SelectedObject = info;
                    // The type is replaced by what the file reports, and later getLicensePath
                    // calls follow it. A browsed NETWORK_CLIENT file that reports another type
                    // therefore moves the lookup back to the common application data path.
                    myLicensetype = info.LicenseType;

                    // The feature status for the license's option code picks the level: Activated
                    // gives NetworkClient, and any other status gives Offline.
                    if (productInfo.TunerProductFeatures[info.OptionCode].EnableAllOfflineControllers == FeatureStatus.Activated)
                    {
                        SharedInfo.SetLicenseLevel(TunerLevels.NetworkClient);
                    }
                    else
                    {
                        SharedInfo.SetLicenseLevel(TunerLevels.Offline);
                    }

                    CustomLicenseDataParser dataParser =
                      new CustomLicenseDataParser(info.CustomData);
                    // The key lookup is exact, and an empty or null code is treated the same as a
                    // missing one.
                    if (dataParser.Properties.ContainsKey("onlinecontrollercode"))
                    {
                        string code = dataParser.Properties["onlinecontrollercode"];
                        if (code != null && code != "") onlineCodeList = new string[] { code };
                    }

                    btn_ReturnLicense.Visible = true;
                    lbl_NewLicense.Visible = false;
                    // The grid and the label sit at the same place, so only one is shown; the
                    // height is 380 when loaded, 350 when loading failed and 300 when there is no
                    // file.
                    grid_LicenseInfo.Height = 380;
                    grid_LicenseInfo.Visible = true;
                }
                else
                {
                    // A file that exists but fails to load shows an empty grid without the return
                    // button, and the type keeps its earlier value.
                    grid_LicenseInfo.SelectedObjects = null;
                    btn_ReturnLicense.Visible = false;
                    lbl_NewLicense.Visible = false;
                    grid_LicenseInfo.Height = 350;
                    grid_LicenseInfo.Visible = true;
                }
            }
            else
            {
                // Resetting to INVALID lets the activate and request buttons skip their
                // confirmation prompt next time.
                myLicensetype = LicenseTypes.INVALID;
                grid_LicenseInfo.SelectedObjects = null;
                btn_ReturnLicense.Visible = false;
                lbl_NewLicense.Visible = true;
                grid_LicenseInfo.Visible = false;
                grid_LicenseInfo.Height = 300;
            }

            _MFGInfo.SetOnlineCodes(onlineCodeList);
        }
        /// <summary>
        /// Deletes the license file and two trial alias files, but only from the common application
        /// data location, never from MyNetworkLicensePath. It does not reset myLicensetype or
        /// reload the panel, and it always asks for settings to be saved.
        /// </summary>
        public void RemoveLicenseFiles()
        {
            string[] licenseLocationPath = new string[] 
            {
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CalroDor",
                _MFGInfo.ProductStorageLocation,
                _MFGInfo.LicenseFileName
            };
            string[] licenseLocationPath2 = new string[] 
            {
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CalroDor",
                _MFGInfo.ProductStorageLocation,
                "TrialLicenseAlias1.xml"
            };
            string[] licenseLocationPath3 = new string[] 
            {
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CalroDor",
                _MFGInfo.ProductStorageLocation,
                "TrialLicenseAlias2.xml"
            };

            string licenseFilePath = Path.Combine(licenseLocationPath);
            string licenseFilePath2 = Path.Combine(licenseLocationPath2);
            string licenseFilePath3 = Path.Combine(licenseLocationPath3);

            // Any exception, such as a locked file, skips the deletes after it and is ignored.
            try
            {
                if (File.Exists(licenseFilePath)) File.Delete(licenseFilePath);
                if (File.Exists(licenseFilePath2)) File.Delete(licenseFilePath2);
                if (File.Exists(licenseFilePath3)) File.Delete(licenseFilePath3);
            }
            catch { }

            SharedInfo.FirePleaseSaveSettings();
        }
        /// <summary>
        /// Does nothing without a document. It reuses the first LicenseOptions element anywhere in
        /// the document, else appends one under sBody, then replaces all its attributes. For
        /// example, NETWORK_CLIENT with folder D:\Lic gives LicenseType="NETWORK_CLIENT"
        /// NetworkLocation="D:\Lic".
        /// </summary>
        public void WriteToSettings()
        {
            if (settings != null)
            {
                XmlNode newBody = null;
                try
                {
                    newBody = settings.GetElementsByTagName("LicenseOptions")[0];
                }
                catch { }

                if (newBody == null)
                    newBody = sBody.AppendChild(settings.CreateNode(XmlNodeType.Element, "LicenseOptions", ""));

                newBody.Attributes.RemoveAll();
                newBody.Attributes.Append(settings.CreateAttribute("LicenseType")).Value =
                  myLicensetype.ToString();
                newBody.Attributes.Append(settings.CreateAttribute("NetworkLocation")).Value =
                  MyNetworkLicensePath;
            }
        }
        /// <summary>
        /// Reads the folder before the type, ignoring case in the type name, and swallows any
        /// failure. A missing element keeps both fields, but a bad type name still updates the
        /// folder. It reloads the license whenever a document is set.
        /// </summary>
        public void ReadFromSettings()
        {
            if (settings != null)
            {
                try
                {
                    XmlNode newBody = settings.GetElementsByTagName("LicenseOptions")[0];
                    MyNetworkLicensePath = newBody.Attributes["NetworkLocation"].Value;
                    myLicensetype = (LicenseTypes)Enum.Parse(typeof(LicenseTypes),
                      newBody.Attributes["LicenseType"].Value, true);
                }
                catch { }

                LoadLicenseFile();
            }
        }
        /// <summary>
        /// Finds a process whose window title contains the base product name and whose main module
        /// path contains the EXE name, both ignoring case. It warns and returns true on the first
        /// match. Any exception, e.g. reading MainModule of a protected process, ends the whole
        /// scan with false.
        /// </summary>
        private bool CheckIfTunerIsRunning()
        {
            try
            {
                var processlist = System.Diagnostics.Process.GetProcesses();
                foreach (System.Diagnostics.Process theprocess in processlist)
                {
                    if (theprocess.MainWindowTitle.ToLower().Contains(myMFGInfo.BaseProductName.ToLower()))
                        if (theprocess.MainModule.FileName.ToLower().Contains(myMFGInfo.EXEName.ToLower()))
                        {
                            // An empty ProductName falls back to the base name in the message.
                            string productname = myMFGInfo.ProductName == "" ? myMFGInfo.BaseProductName : myMFGInfo.ProductName;
                            MessageBox.Show("The Configuration Tool has detected that " +
                              productname + " is currently running." + Environment.NewLine + Environment.NewLine + "All instances of " + productname +
                              " must be closed before making any changes to the licensing.  Please close " +
                              productname + " and try again.");
                            return true;
                        }
                }
                return false;
            }
            catch { return false; }
        }
        /// <summary>
        /// With no license it goes straight to activation; otherwise the user must answer Yes, and
        /// No leaves everything as it is.
        /// </summary>
        private void btnaddNewLicense_click(object sender, EventArgs e)
        {

            string myStr = "";

            if (CheckIfTunerIsRunning()) return;
            if (myLicensetype == LicenseTypes.INVALID)
            {
                GetNewLicense();
            }
            else
            {
                myStr = "You can only have one active license file at a time, requesting a new license file will delete the old license file. If possible, you should deactivate or return your current license before requesting a new one." +
                  Environment.NewLine + Environment.NewLine +
                  "Are you sure you want to delete the current license file?";
                if (MessageBox.Show(myStr, "Delete Existing License File?",
                  MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    GetNewLicense();
                }
            }

        }
        /// <summary>
        /// Only a successful activation takes the form's type and path and reloads the panel, but
        /// the save request is sent either way. Any exception is shown in a message box, leaving
        /// state as it was at the point of failure.
        /// </summary>
        private void GetNewLicense()
        {
            try
            {
                frm_SimpleOnlineActivation form = _MFGInfo.LicenseInfoProvider.GetSimpleOnlineActivation(
                 _MFGInfo.LicenseFileName,
                 _MFGInfo.ProductStorageLocation,
                 _MFGInfo.AcceptableProductIds,
                 AllowedLicenseType.Offline);

                form.ShowDialog();
                if (form.SuccessfulActivation)
                {
                    myLicensetype = form.LicenseType;
                    MyNetworkLicensePath = form.LicensePath;
                    LoadLicenseFile();
                }
                SharedInfo.FirePleaseSaveSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Toolkit licenses are refused and the panel is not reloaded. Self-signed and server
        /// licenses go through network deactivation, and the rest through the return form. Every
        /// other path, including a missing file, ends by reloading the panel.
        /// </summary>
        private void btn_ReturnLicense_Click(object sender, EventArgs e)
        {
            if (CheckIfTunerIsRunning()) return;
            if (File.Exists(getLicensePath()))
            {
                if (myLicensetype == LicenseTypes.NETWORK_TOOLKIT)
                {
                    string licensestr = "Loop-Pro TUNER OEM Toolkit licenses cannot be deactivated or transferred without " +
                      "authorization from CalroDor." + Environment.NewLine + Environment.NewLine + "Contact support@calrodor.example for more information.";
                    MessageBox.Show(licensestr, "Cannot Deactivate Toolkit License");
                    return;
                }
                else if (myLicensetype == LicenseTypes.NETWORK_SELFSIGNED || myLicensetype == LicenseTypes.NETWORK_SERVER)
                {
                    frm_SimpleNetworkDeactivation form2 =
                      new frm_SimpleNetworkDeactivation(getLicensePath(),
                        myMFGInfo.SingleProductId, myLicensetype);
                    form2.ShowDialog();
                    SharedInfo.FirePleaseSaveSettings();
                }
                else
                {
                    LicensingFunctions.Forms.License_Activation.frm_SimpleLicenseReturn form2 =
                    new LicensingFunctions.Forms.License_Activation.frm_SimpleLicenseReturn(
                      getLicensePath(), myMFGInfo.SingleProductId, myLicensetype);
                    form2.ShowDialog();
                    SharedInfo.FirePleaseSaveSettings();
                }
            }
            LoadLicenseFile();

        }

        private void BrowseForLicenseFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            // The text before the bar is the description and the license file name after it is the
            // only pattern shown.
            openFileDialog1.Filter = "License Files | " + _MFGInfo.LicenseFileName;

            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                if (File.Exists(openFileDialog1.FileName))
                {
                    // The browsed file's folder becomes the network path, and getLicensePath joins
                    // it with LicenseFileName. The reload can still change the type to what the
                    // file reports.
                    myLicensetype = LicenseTypes.NETWORK_CLIENT;
                    MyNetworkLicensePath = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    LoadLicenseFile();
                    SharedInfo.FirePleaseSaveSettings();
                }
            }
        }
        private void radButton2_Click(object sender, EventArgs e)
        {
            if (CheckIfTunerIsRunning()) return;

            // No license, offline and network client licenses browse at once; any other type first
            // needs a Yes to the warning.
            if (myLicensetype == LicenseTypes.INVALID || myLicensetype == LicenseTypes.OFFLINE ||
              myLicensetype == LicenseTypes.NETWORK_CLIENT) BrowseForLicenseFile();
            else
            {
                string myStr = "You currently have an active node license file, selecting a new site license file " +
                  "will delete the existing node license file. If possible, you should return your current node license before switching to an existing site license file." +
                  Environment.NewLine + Environment.NewLine +
                  "Are you sure you want to delete the current node license file?";
                if (MessageBox.Show(myStr, "Delete Existing Node License File?",
                  MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    BrowseForLicenseFile();
                }
            }
        }
        private void radButton1_Click(object sender, EventArgs e)
        {
            if (CheckIfTunerIsRunning()) return;

            // The type is set to NETWORK_SELFSIGNED before the form is built so getLicensePath
            // gives the common application data path. If no file is written, the reload resets the
            // type to INVALID.
            if (myLicensetype == LicenseTypes.INVALID)
            {
                myLicensetype = LicenseTypes.NETWORK_SELFSIGNED;
                frm_RequestLicenseSimple form1 = new frm_RequestLicenseSimple(getLicensePath(),
                  _MFGInfo.BuildDate, _MFGInfo.AcceptableProductIds);

                form1.ShowDialog();
                LoadLicenseFile();
                SharedInfo.FirePleaseSaveSettings();
            }
            else
            {
                string myStr = "You can only have one active license file at a time, requesting a new license file " +
                  "will delete the old license file. If possible, you should return your current license before requesting a new one." +
                  Environment.NewLine + Environment.NewLine +
                  "Are you sure you want to delete the current license file?";
                if (MessageBox.Show(myStr, "Delete Existing License File?",
                  MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Deletes the files from the common location before requesting. Because
                    // RemoveLicenseFiles already sends a save request, this path sends two.
                    RemoveLicenseFiles();
                    myLicensetype = LicenseTypes.NETWORK_SELFSIGNED;
                    frm_RequestLicenseSimple form1 = new frm_RequestLicenseSimple(getLicensePath(),
                      _MFGInfo.BuildDate, _MFGInfo.AcceptableProductIds);

                    form1.ShowDialog();
                    LoadLicenseFile();
                    SharedInfo.FirePleaseSaveSettings();
                }

            }
        }

        private void radGroupBox2_Click(object sender, EventArgs e)
        {

        }
    }
}
