/*
 * Lets the user pick a network license server from a locally stored list, fetch the licenses that
 * server offers through a WCF service client, and turn an approved seat request into a locally
 * activated license file. Server entries are an address:port to display-text dictionary, saved to
 * and loaded from a small binary file under the common application data folder and bound to the
 * combo box. Connecting and requesting run on thread-pool threads started with delegate
 * BeginInvoke, so control updates go through helpers that marshal back to the UI thread with
 * BeginInvoke. The connect step fills allLicenseInfo, which the grid binds to and which the
 * selection and request handlers index by grid row, so a connect must succeed before a request can
 * be made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Channels;
using LicensingFunctions.NetworkLicenseReference;
using Telerik.WinControls.UI;

namespace LicensingFunctions.Forms.Network_License
{
    public partial class frm_RequestLicenseSimple : Form
    {
        #region LicenseInfo
        /// <summary>
        /// One grid row per license reported by the server, built from the raw service record plus
        /// the license XML it carries; its public properties become the grid columns, so
        /// PopulateTable depends on these exact property names.
        /// </summary>
        private class DetailedLicenseInfo
        {
            #region Properties

            public string Name { get; set; }
            public string RegisteredTo { get; set; }
            public string Description { get; set; }
            public DateTime MaintenanceDate { get; set; }
            public bool NeverExpires { get; set; }
            public string ProductName { get; set; }
            public string OptionName { get; set; }

            /// <summary>
            /// Seat counts: TotalSeats comes from the license XML, OccupiedSeats from the server,
            /// and OpenSeats is derived from the two in the constructor.
            /// </summary>
            public int TotalSeats { get; set; }
            public int OccupiedSeats { get; set; }
            public int OpenSeats { get; set; }

            public bool PasswordProtected { get; set; }
            /// <summary>
            /// Password the server expects for this license; it is hidden in the grid but passed to
            /// the request dialog.
            /// </summary>
            public string pw { get; set; }
            public int ID { get; set; }
            public string ProductExpirationDate { get; set; }
            /// <summary>
            /// Upper limit in days on how long a requested seat may be checked out, taken from the
            /// server's MaxCheckOutInDays.
            /// </summary>
            public int MaxAutoExpireDays { get; set; }
            public int ProductID { get; set; }
            public int OptionID { get; set; }
            public String AllowedOnlineControllers { get; set; }
            public string CustomData { get; set; }
            #endregion

            /// <summary>
            /// Parses the embedded license XML with the product code before copying fields, so a
            /// malformed XML or unknown product code throws here and PopulateAllLicenseInfo reports
            /// it.
            /// </summary>
            public DetailedLicenseInfo(myLicenseInfo _myInfo)
            {
                ClientLicense oLic = new ClientLicense(_myInfo.ProductCode);
                oLic.Load(_myInfo.LicenseXML);

                Name = _myInfo.ShortName;
                Description = _myInfo.Description;
                RegisteredTo = oLic.Customer.CompanyName;
                CustomData = oLic.ProductOption.CustomData;
                // Resolves the controller text from the option's custom data; any failure in that
                // lookup yields an empty string instead of an exception.
                AllowedOnlineControllers = GetOnlineControllerSupportInfo(oLic.ProductOption.CustomData,oLic.Product.ProductID);
                MaintenanceDate = oLic.EffectiveEndDate;
                ProductName = oLic.Product.ProductName;
                OptionName = oLic.ProductOption.OptionName;
                ProductID = oLic.Product.ProductID;
                OptionID = oLic.ProductOption.ProdOptionID;
                TotalSeats = oLic.QuantityOrdered;
                OccupiedSeats = _myInfo.OccupiedSeats;
                ID = _myInfo.ID;
                MaxAutoExpireDays = _myInfo.MaxCheckOutInDays;

                // Open seats are ordered quantity minus seats in use, for example 10 ordered and 3
                // occupied gives 7; SelectionChanged only allows a request when this is above
                // zero.
                OpenSeats = TotalSeats - OccupiedSeats;
                // A null password also compares unequal to the empty string and so counts as
                // protected.
                if (_myInfo.Password != "")
                {
                    PasswordProtected = true;
                    pw = _myInfo.Password;
                }
                else
                {
                    PasswordProtected = false;
                    pw = "";
                }

                // Option types the helper classes as trial-like, or options missing from the type
                // map, are treated as expiring; all other types never expire.
                NeverExpires = !CheckForTrialLicenseType(oLic.Product.ProductID, oLic.ProductOption.ProdOptionID);

                // Expiring licenses show the maintenance end date as year, abbreviated month name
                // and day joined by hyphens.
                if (NeverExpires)
                    ProductExpirationDate = "Never Expires";
                else
                    ProductExpirationDate = MaintenanceDate.ToString("yyyy-MMM-dd");
            }

            /// <summary>
            /// Maps the optional "onlinecontrollercode" entry of the custom data to a manufacturer
            /// text through productInfo.ManufactuerCodes, with a per-product default when the code
            /// is absent. For PAC there is no default, so a missing code makes the null array index
            /// throw and the catch returns an empty string, as it does for a code not present in
            /// the map. Unknown products return an empty string.
            /// </summary>
            private string GetOnlineControllerSupportInfo(string _customData, int _productId)
            {
                try
                {
                    String[] _controllerCodes = null;
                    var _customDataParser = new CustomLicenseDataParser(_customData);
                    if (_customDataParser.Properties.ContainsKey("onlinecontrollercode"))
                    {
                        var controllerCode = _customDataParser.Properties["onlinecontrollercode"];
                        // A key present with a null or empty value is treated the same as an
                        // absent key, leaving _controllerCodes null.
                        if (controllerCode != null && controllerCode != "")
                        {
                            _controllerCodes = new[]{controllerCode};
                        }
                    }

                    switch (_productId)
                    {
                            case (int)ProductCommon.Product.PAC:
                            return productInfo.ManufactuerCodes[_controllerCodes[0]];
                            case (int)ProductCommon.Product.DPAC:
                            if (_controllerCodes == null)
                                return productInfo.ManufactuerCodes["mfgNovatech"];
                            return  productInfo.ManufactuerCodes[_controllerCodes[0]];
                            case (int)ProductCommon.Product.APC:
                            if (_controllerCodes == null)
                                return productInfo.ManufactuerCodes["mfgYokogawa"];

                            return productInfo.ManufactuerCodes[_controllerCodes[0]];
                            case (int)ProductCommon.Product.ABPAC:
                            if (_controllerCodes == null)
                                return productInfo.ManufactuerCodes["mfgAB"];
                             return productInfo.ManufactuerCodes[_controllerCodes[0]];
                            default:
                            return "";
                    }

                }
                catch (Exception)
                {

                    return "";
                }
            }

            /// <summary>
            /// Returns true when the option's license type is one of the six listed types, and also
            /// when the option ID has no entry in the type map; only a known type outside that list
            /// returns false.
            /// </summary>
            private bool  CheckForTrialLicenseType(int prodID, int optID)
            {
                // Determine if the product / option is a floating or trial license, which have various transfer rules
                if (productInfo.LicenseTypeByOptionID.ContainsKey(optID))
                {
                    if (
                        productInfo.LicenseTypeByOptionID[optID] == LicenseTypes.Trial ||
                        productInfo.LicenseTypeByOptionID[optID] == LicenseTypes.EnterpriseMasterExpiring ||
                        productInfo.LicenseTypeByOptionID[optID] == LicenseTypes.LeaseFloating ||
                        productInfo.LicenseTypeByOptionID[optID] == LicenseTypes.OEMToolkit ||
                        productInfo.LicenseTypeByOptionID[optID] == LicenseTypes.Student ||
                        productInfo.LicenseTypeByOptionID[optID] == LicenseTypes.EnterpriseClient
                        )
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }


        }
        #endregion

        #region Privates
        /// <summary>
        /// Build date passed in by the caller; a license is only requestable when its maintenance
        /// date is later than this.
        /// </summary>
        DateTime BuildDate;
        /// <summary>
        /// Filled on the worker thread by the connect step and read by the UI handlers; null until
        /// the first successful fetch, and its order must match the grid row order because rows are
        /// looked up by index.
        /// </summary>
        DetailedLicenseInfo[] allLicenseInfo;
        List<int> AllowedProductCodes;
        /// <summary>
        /// Key is "address:port", value is "name (address:port)"; null when the storage file could
        /// not be read.
        /// </summary>
        IDictionary<string, string> ServerInformation;
        /// <summary>
        /// License file path handed to SelfSignedLicense when an approved request is written
        /// locally.
        /// </summary>
        string _licFilePath = "";
        /// <summary>
        /// Service URI built by the last connect; the request step reuses it and stores it in the
        /// generated license.
        /// </summary>
        string uriAddy;
        /// <summary>
        /// Binary file holding the saved server list, under the machine-wide common application
        /// data folder.
        /// </summary>
        string FilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\CalroDor\\Storage\\LicenseServers.dat";
        bool completed = false;
        #endregion

        #region Constructors
        public frm_RequestLicenseSimple(string _LicenseFilePath, DateTime _builddate, List<int> _allowedproductCodes)
        {
            InitializeComponent();
            BuildDate = _builddate;
            _licFilePath = _LicenseFilePath;
            // Drops the designer's placeholder item so the combo shows nothing when no servers are
            // stored.
            cb_ServerList.Items.Clear();

            AllowedProductCodes = _allowedproductCodes;
            loadServerInformation();
        }
        #endregion

        #region Data Loaders
        /// <summary>
        /// Reloads the server list from disk and rebinds the combo: key as value, display text as
        /// shown item. A missing, empty or unreadable file unbinds the combo instead of throwing.
        /// </summary>
        private void loadServerInformation()
        {
            ServerInformation = Deserialize(FilePath);
            if (ServerInformation == null || ServerInformation.Count == 0)
            {
                this.cb_ServerList.DataSource = null;
                return;
            }
            this.cb_ServerList.DataSource = new BindingSource(ServerInformation, null);
            this.cb_ServerList.DisplayMember = "Value";
            this.cb_ServerList.ValueMember = "Key";
        }
        /// <summary>
        /// Converts every raw record into a DetailedLicenseInfo; if one conversion throws, the
        /// message box shows the error and allLicenseInfo keeps the entries built before it, with
        /// null in the rest.
        /// </summary>
        private void PopulateAllLicenseInfo(myLicenseInfo[] _rawInfo)
        {
            try
            {
                allLicenseInfo = new DetailedLicenseInfo[_rawInfo.Length];
                for (int i = 0; i < _rawInfo.Length; i++)
                {
                    allLicenseInfo[i] = new DetailedLicenseInfo(_rawInfo[i]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
     
        #region File Handlers
        /// <summary>
        /// Ensures the storage folder exists before saving, creating the parent first when it is
        /// missing because each folder goes through MakeDirectoryPublic separately.
        /// </summary>
        private void CheckAndCreateDirectory()
        {
            string _path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            if (!Directory.Exists(_path + "\\CalroDor\\Storage"))
            {
                if (Directory.Exists(_path + "\\CalroDor"))
                    MakeDirectoryPublic(_path + "\\CalroDor\\Storage");
                else
                {
                    MakeDirectoryPublic(_path + "\\CalroDor");
                    MakeDirectoryPublic(_path + "\\CalroDor\\Storage");
                }
            }

 
          
        }
        /// <summary>
        /// Creates the folder and builds an access rule granting full control to the Everyone
        /// account. Returns true on success, and on an exception still returns true when the folder
        /// exists, so only a folder that could not be created yields false.
        /// </summary>
        private bool MakeDirectoryPublic(string _path)
        {
            try
            {
                Directory.CreateDirectory(_path);
                DirectoryInfo directoryInfo = new DirectoryInfo(_path);
                DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();

                directorySecurity.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl,
                                                                            AccessControlType.Allow));
                return true;
            }
            catch
            {
                if (Directory.Exists(_path))
                    return true;
                return false;
            }
        }
        

        #endregion

        #region Server Connection
        /// <summary>
        /// Save the serevr list data
        /// </summary>
        private static void Serialize(string path, IDictionary<string, string> data)
        {
            // File layout: an Int32 entry count followed by each key and value as BinaryWriter
            // length-prefixed strings; Deserialize must read in exactly this order. File.Create
            // overwrites any earlier file.
            try
            {
                using (FileStream stream = File.Create(path))
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(data.Count);
                    foreach (var kvp in data)
                    {
                        writer.Write(kvp.Key);
                        writer.Write(kvp.Value);
                    }
                }
            }
            catch
            {
                MessageBox.Show("Error Saving Server Data");

            }

        }
        /// <summary>
        /// Load data from file locaiton path
        /// </summary>
        private static IDictionary<string, string> Deserialize(string path)
        {
            // Any failure, such as a missing file, a truncated stream or a duplicate key, is
            // caught and turned into a null result, which callers treat as an empty list.
            try
            {
                using (FileStream stream = File.OpenRead(path))
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // The stored count sizes the dictionary and bounds the loop, so one count
                    // followed by that many key/value pairs is read.
                    int count = reader.ReadInt32();
                    var data = new Dictionary<string, string>(count);
                    while (count-- > 0)
                    {
                        data.Add(key: reader.ReadString(), value: reader.ReadString());
                    }
                    return data;
                }
            }
            catch
            {
                return null;
            }
            
            
            
        }
        
       
        #endregion
        #region backgroundwork
        /// <summary>
        /// Matches UpdateTextBox so the call can be re-queued on the UI thread.
        /// </summary>
        delegate void UpdateTextBox_Delegate(TextBox _txt, string _msg, bool Append);
        /// <summary>
        /// Writes status text from any thread: off the UI thread it queues itself with BeginInvoke
        /// and returns, so updates are applied later but in call order. Append adds a line;
        /// otherwise the box is replaced, and each message ends with a newline.
        /// </summary>
        private void UpdateTextBox(TextBox _txt, string _msg, bool Append)
        {

            if (_txt.InvokeRequired)
            {
                UpdateTextBox_Delegate _SetText = new UpdateTextBox_Delegate(UpdateTextBox);
                this.BeginInvoke(_SetText,
                    new object[] { _txt, _msg, Append });
                return;
            }
            if (Append)
                _txt.Text += _msg + Environment.NewLine;
            else
                _txt.Text = _msg + Environment.NewLine;
        }

        delegate void ConnectToServer_Delegate(string myURIAddress);
        /// <summary>
        /// Runs on a thread-pool thread. It pings the host first, and only on a successful ping
        /// checks the server version, fetches the licenses, fills allLicenseInfo and rebinds the
        /// grid. The progress bar is shown after the client is created and hidden on every path
        /// out, including exceptions.
        /// </summary>
        private void ConnectToLicenseServer(string myURIAddress)
        {
            
            try
            {
                //Test if the server is real
                Uri _uri = new Uri(myURIAddress);
                // A malformed address makes the Uri constructor throw, which the outer catch
                // reports as a connection error.
                UpdateTextBox(txt_status, "Attempting to Connect to " + _uri.Host + " using port " + _uri.Port + "...", false);
                // Set Endpoint setidentity
                EndpointAddress myEndpoint = new EndpointAddress(_uri, new AddressHeader[0]);             
                NetworkLicenseReference.iLicenseServiceClient remote = new LicensingFunctions.NetworkLicenseReference.iLicenseServiceClient("WSHttpBinding_iLicenseService", myEndpoint);
                ShowProgress(true); 
                
                bool _New_Server = false;
                try
                {
                    // Echo check with a 32-byte ASCII payload, no fragmentation and a 120
                    // millisecond timeout, to test reachability before any service call.
                    Ping pinger = new Ping();
                    PingOptions options = new PingOptions();
                    options.DontFragment = true;

                    string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                    byte[] buffer = Encoding.ASCII.GetBytes(data);
                    int timeout = 120;
                    PingReply reply = pinger.Send(_uri.Host, timeout, buffer, options);
                    if (reply.Status == IPStatus.Success)
                    {
                        // RoundtripTime is zero for very fast replies, which is shown as "<1"
                        // instead of "=0".
                        string _roundTripTimeString = "<1";
                        if (reply.RoundtripTime > 0)
                            _roundTripTimeString = "=" + reply.RoundtripTime;
                        UpdateTextBox(txt_status, "Pinging " + _uri.Host + " [" + reply.Address + "] with 32 bytes of data.", true);
                        UpdateTextBox(txt_status, "Reply from " + reply.Address + " recieved " + _roundTripTimeString + " seconds.", true);

                        _New_Server = true;
                    }
                    else
                    {
                        UpdateTextBox(txt_status, "Could Not Establish a Connection to Computer: " + _uri.Host, true);
                        UpdateTextBox(txt_status, "Ping Returned " + reply.Status, true);

                        UpdateTextBox(txt_status, "Please check the computer name and verify Windows Firewall allows a connection to " + _uri.Host, true);
                    }
                }
                catch
                {
                    UpdateTextBox(txt_status, "Could Not Establish a Connection to Computer: " + _uri.Host.ToUpper(), true);

                    UpdateTextBox(txt_status, "Please check the computer name and verify Windows Firewall allows a connection to " + _uri.Host.ToUpper(), true);
                }

                if (_New_Server)
                {

                    // Minimum server version is read from a resource string; a string that Version
                    // cannot parse throws into the outer catch.
                    Version minVersion = new Version(Properties.Resources.ELMMininumVersionRequired);
                    try
                    {
                        Version enterpriseLic = remote.GetServerVersion();
                        UpdateTextBox(txt_status, "Your current Version of the Enterprise License Manager is " + enterpriseLic.ToString() + ".", true);
                        //Check for network server version
                        if (minVersion.CompareTo(enterpriseLic) > 0)
                        {
                            UpdateTextBox(txt_status, "Your current Version of the (v" + enterpriseLic.ToString() + ") Enterprise License Manager does not meet the minimum version required by this product.  Please upgrade to your Enteprise License Manager to v" + minVersion.ToString() + " or higher to proceed.", false);
                            ShowProgress(false);
                            return;
                        }
                    }
                    catch
                    {
                        // If the version call itself fails, the upgrade message is written but the
                        // method carries on to fetch the license list.
                        UpdateTextBox(txt_status, "Your current Version (v1.1) of the Enterprise License Manager does not meet the minimum version required by this product.  Please upgrade to your Enteprise License Manager to v" + minVersion.ToString() + " or higher to proceed.", false);
                    }
                    myLicenseInfo[] myAvailableLicenses = remote.getAllAvailableLicenses();
                    UpdateTextBox(txt_status, "Retrieving list of available licenses...", true);

                    // PopulateAllLicenseInfo runs here on the worker thread; PopulateTable then
                    // marshals the grid binding to the UI thread.
                    PopulateAllLicenseInfo(myAvailableLicenses);
                    PopulateTable();

                    remote.Close();
                    // Replaces the earlier status lines with the count of licenses received.
                    UpdateTextBox(txt_status, "Retrieved " + myAvailableLicenses.Length + " license(s)...", false);
                }

                ShowProgress(false);

            }
            catch (Exception ex)
            {
                ShowProgress(false);
                UpdateTextBox(txt_status, "Server Connection Error, make sure you are able to connect to the server (check firewall and ports." + Environment.NewLine + "Error: " + ex.Message, true);

            }

        }

        delegate void ShowProgressDelegate(bool waiting);
        /// <summary>
        /// Shows or hides the waiting bar over the grid from any thread, marshalling through
        /// BeginInvoke when called off the UI thread.
        /// </summary>
        private void ShowProgress(bool waiting)
        {
            if (gb_SelectLicense.InvokeRequired)
            {
                ShowProgressDelegate _SetText = new ShowProgressDelegate(ShowProgress);
                this.BeginInvoke(_SetText,
                    new object[] { waiting });
                return;
            }
            if (waiting)
            {
                wb_Connecting.Visible = true;
                wb_Connecting.StartWaiting();
            }
            else
            {
                wb_Connecting.Visible = false;
                wb_Connecting.StopWaiting();
            }
        }
        delegate void ProcessLicenseRequest_Delegate(string myURIAddress, DateTime _dateRequeted, DateTime _dateExpires, string _machineName, string _userName, string _userEmail);
        /// <summary>
        /// Runs on a thread-pool thread. It sends a seat request for the selected grid row to the
        /// server at myURIAddress; an approved reply writes a local license file and locks the
        /// server and license selectors, while a refusal shows a message chosen by matching text in
        /// the reply.
        /// </summary>
        private void ProcessLicenseRequest(string myURIAddress, DateTime _dateRequested, DateTime _dateExpires, string _machineName, string _userName, string _userEmail)
        {
            try
            {
                // Both buttons are disabled before the network call so another connect or request
                // cannot start while this one is running.
                EnableObject(btn_RequestLicense, false);
                EnableObject(btnConnect, false);
                ShowProgress(true);

                Uri _uri = new Uri(myURIAddress);
                UpdateTextBox(txt_status, "Contacting Server: " + _uri.Host + " over port " + _uri.Port, false);

                // Set Endpoint setidentity
                EndpointAddress myEndpoint = new EndpointAddress(_uri, new AddressHeader[0]);
                NetworkLicenseReference.iLicenseServiceClient remote = new LicensingFunctions.NetworkLicenseReference.iLicenseServiceClient("WSHttpBinding_iLicenseService", myEndpoint);

                // The selected row index is used as the position in allLicenseInfo, which holds
                // only while the grid shows rows in array order.
                DetailedLicenseInfo selectedLicense = allLicenseInfo[grd_LicenseList.SelectedRows[0].Index];

                UpdateTextBox(txt_status, "Attempting to Request License...", true);
                //Call the service operation 
                string returnString = remote.requestLicense(selectedLicense.ID, _dateRequested, _dateExpires, _machineName, _userName, _userEmail, "", "");

                string displayString = "";
                if (returnString.Contains("Good::ID="))
                {
                    UpdateTextBox(txt_status, "License Request Approved...", true); 
                    // Drops the first nine characters, the length of "Good::ID=", so a reply of
                    // "Good::ID=42" gives "42", which is stored as the temporary network license
                    // ID.
                    string licenseResult = returnString.Remove(0, 9);
                    SelfSignedLicense tempLic = new SelfSignedLicense(_licFilePath, selectedLicense.ProductID);
                    // The option ID, product name and option name written into the local license
                    // come from GetClientLicenseInfo for the server license's option, while
                    // company and custom data come from the selected server license.
                    tempLic.CreateFreshTrial(
                        licenseExpireTime: _dateExpires,
                        licenseStartTime: _dateRequested,
                        optionID: (new GetClientLicenseInfo(selectedLicense.OptionID)).updatedOptionID,
                        buildID: "00000",
                        productName: (new GetClientLicenseInfo(selectedLicense.OptionID)).ProductName,
                        optionName: (new GetClientLicenseInfo(selectedLicense.OptionID)).OptionName,
                        enterpriseURI: uriAddy,
                        company: selectedLicense.RegisteredTo,
                        tempnetworkLicID: licenseResult,
                        customData: selectedLicense.CustomData
                        );
                    displayString = "A locally activated license file has been generated for " + selectedLicense.ProductName + " expiring on " + _dateExpires.ToShortDateString() + "."
                        + Environment.NewLine
                        + Environment.NewLine;
                    EnableObject(gb_SelectLicense, false);
                    EnableObject(gb_SelectServer, false);
                   
                    UpdateTextBox(txt_status, displayString, false);
                    // Marks that a local license has been generated by this form.
                    completed = true;
                    ShowProgress(false);

                }
                else
                {
                    // Refusals are recognised by substrings of the reply; any other reply text is
                    // shown as is after a generic failure line.
                    if (returnString.Contains("No Open Seats"))
                    {

                        displayString = "Failure!!" + Environment.NewLine + "The license file " + selectedLicense.Name + " has no available seats.  Please select another master license or try again later";
                    }
                    else if (returnString.Contains("Master License is Invalid"))
                    {
                        displayString = "Failure!!" + Environment.NewLine + "The master license file " + selectedLicense.Name + " is invalid.  Please contact your site's CalroDor License administrator";
                    }
                    else
                    {
                        displayString = "Failure!!" + Environment.NewLine + "Something went wrong." + returnString;
                    }
                    ShowProgress(false);
                    UpdateTextBox(txt_status,displayString, false);
                }

                remote.Close();
                ShowProgress(false);
            }
            catch (Exception ex)
            {
                ShowProgress(false);
                UpdateTextBox(txt_status, "Major Error:  " + ex.Message, false);
            }
        }

        #endregion
      

        #region UI Control
        delegate void EnableObject_delegate(object _object, bool _enable);

        /// <summary>
        /// Enables or disables a button from any thread, re-queuing itself on the UI thread when
        /// needed.
        /// </summary>
        private void EnableButton(Button _btn, bool _enable)
        {
            if (this.InvokeRequired)
            {
                EnableButton_delegate _enButton = new EnableButton_delegate(EnableButton);
                this.BeginInvoke(_enButton,
                    new object[] { _btn, _enable });
                return;
            }
            _btn.Enabled = _enable;
        }
        /// <summary>
        /// Enables or disables a control from any thread; only grids, combo boxes, buttons and
        /// group boxes are handled, and any other object is ignored. Off the UI thread the change
        /// is queued, so it applies after the calling code continues.
        /// </summary>
        private void EnableObject(object _obj, bool _enable)
        {
            if (this.InvokeRequired)
            {
                EnableObject_delegate _enButton = new EnableObject_delegate(EnableObject);
                this.BeginInvoke(_enButton,
                    new object[] { _obj, _enable });
                return;
            }

            if (_obj is RadGridView)
                ((RadGridView)_obj).Enabled = _enable;
            else if (_obj is ComboBox)
                ((ComboBox)_obj).Enabled = _enable;
            else if (_obj is Button)
                ((Button)_obj).Enabled = _enable;
            else if (_obj is RadGroupBox)
                ((RadGroupBox)_obj).Enabled = _enable;

        }
        
        delegate void EnableButton_delegate(Button _btn, bool _enable);
        #endregion

        #region Control Events
        #region ServerList

        /// <summary>
        /// Opens the add-server dialog and, if it succeeds, adds the entry under the key
        /// "address:port", rewrites the file and rebinds the combo. The key shape is what
        /// btnConnect and btn_Edit_Click depend on.
        /// </summary>
        private void btn_Add_Click(object sender, EventArgs e)
        {
            frm_AddServer _addServer = new frm_AddServer();
            _addServer.ShowDialog();

            if (_addServer.Success)
            {
                if (ServerInformation == null)
                    ServerInformation = new Dictionary<string, string>();
                ServerInformation.Add(_addServer.ServerAddress + ":" + _addServer.PortNumber, _addServer.ServerName + " (" + _addServer.ServerAddress + ":" + _addServer.PortNumber + ")");
                CheckAndCreateDirectory();
                Serialize(FilePath, ServerInformation);
                loadServerInformation();
            }
        }
        /// <summary>
        /// Removes the selected entry and saves the list; with nothing selected the null
        /// SelectedValue throws and the empty catch leaves everything unchanged.
        /// </summary>
        private void btn_Remove_Click(object sender, EventArgs e)
        {
            try
            {
                ServerInformation.Remove(cb_ServerList.SelectedValue.ToString());
                CheckAndCreateDirectory();
                Serialize(FilePath, ServerInformation);
                loadServerInformation();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Splits the key "address:port" at the colon for address and port, and takes the text
        /// before the first "(" of the display value as the name; for example key "host:8000" with
        /// value "Main (host:8000)" yields "host", "8000" and "Main". The old entry is removed and
        /// the edited one added, so a changed address or port gets a new key.
        /// </summary>
        private void btn_Edit_Click(object sender, EventArgs e)
        {
            try
            {
                string serverAddress = cb_ServerList.SelectedValue.ToString().Split(':')[0];
                string portNumber = cb_ServerList.SelectedValue.ToString().Split(':')[1];
                string serverName = ServerInformation[cb_ServerList.SelectedValue.ToString()].Split('(')[0].Trim();

                frm_AddServer _addServer = new frm_AddServer(serverName, serverAddress, portNumber, false);
                _addServer.ShowDialog();
                if (_addServer.Success)
                {
                    ServerInformation.Remove(cb_ServerList.SelectedValue.ToString());
                    ServerInformation.Add(_addServer.ServerAddress + ":" + _addServer.PortNumber, _addServer.ServerName + " (" + _addServer.ServerAddress + ":" + _addServer.PortNumber + ")");
                    CheckAndCreateDirectory();
                    Serialize(FilePath, ServerInformation);
                    loadServerInformation();
                }
            }
            catch
            {
            }
        }


        #endregion
        delegate void PopulateTable_delegate();
        /// <summary>
        /// Binds allLicenseInfo to the grid on the UI thread, hides the internal columns, orders
        /// the eight shown columns into positions 0 to 7 and renames their headers. Columns are
        /// found by property name, so a renamed property makes a lookup fail and the catch shows
        /// the error.
        /// </summary>
        private void PopulateTable()
        {
            try
            {
                // Called from the connect worker, so it re-queues itself on the UI thread and
                // returns.
                if (grd_LicenseList.InvokeRequired)
                {
                    PopulateTable_delegate _run = new PopulateTable_delegate(PopulateTable);
                    this.BeginInvoke(_run, new object[0]);
                    return;
                }

                grd_LicenseList.MasterTemplate.AllowAddNewRow = false;
                grd_LicenseList.MasterTemplate.AutoGenerateColumns = true;
                grd_LicenseList.ReadOnly = true;
                grd_LicenseList.MasterTemplate.AllowColumnChooser = false;
                grd_LicenseList.ShowGroupPanel = false;
                grd_LicenseList.DataSource = allLicenseInfo;

                grd_LicenseList.Columns["RegisteredTo"].IsVisible = false;
                grd_LicenseList.Columns["ProductName"].IsVisible = false;
                grd_LicenseList.Columns["MaintenanceDate"].IsVisible = false;
                grd_LicenseList.Columns["MaxAutoExpireDays"].IsVisible = false;
                grd_LicenseList.Columns["ID"].IsVisible = false;
                grd_LicenseList.Columns["NeverExpires"].IsVisible = false;
                grd_LicenseList.Columns["OccupiedSeats"].IsVisible = false;
                grd_LicenseList.Columns["pw"].IsVisible = false;
                grd_LicenseList.Columns["ProductID"].IsVisible = false;
                grd_LicenseList.Columns["MaxAutoExpireDays"].IsVisible = false;
                grd_LicenseList.Columns["OptionID"].IsVisible = false;
                grd_LicenseList.Columns["CustomData"].IsVisible = false;

                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["Name"].Index, 0);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["Description"].Index, 1);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["OpenSeats"].Index, 2);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["TotalSeats"].Index, 3);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["PasswordProtected"].Index, 4);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["OptionName"].Index, 5);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["AllowedOnlineControllers"].Index, 6);
                grd_LicenseList.Columns.Move(grd_LicenseList.Columns["ProductExpirationDate"].Index, 7);

                grd_LicenseList.Columns["Name"].HeaderText = "License Name";
                grd_LicenseList.Columns["Description"].HeaderText = "Description";
                grd_LicenseList.Columns["OpenSeats"].HeaderText = "Open Seats";
                grd_LicenseList.Columns["TotalSeats"].HeaderText = "Total Seats";
                grd_LicenseList.Columns["PasswordProtected"].HeaderText = "Requires Password";
                // The option name is what the user sees under the "Product Name" header; the real
                // product name column is hidden.
                grd_LicenseList.Columns["OptionName"].HeaderText = "Product Name";
                grd_LicenseList.Columns["AllowedOnlineControllers"].HeaderText = "Allowed Online Controllers";
                grd_LicenseList.Columns["ProductExpirationDate"].HeaderText = "Expiration";

                grd_LicenseList.BestFitColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (cb_ServerList.SelectedValue != null && cb_ServerList.SelectedValue.ToString() != "")
            {
                uriAddy = "http://" + cb_ServerList.SelectedValue.ToString() + "/Design_Time_Addresses/cs_LicenseService/Licensing/"; 
                ConnectToServer_Delegate connection = new ConnectToServer_Delegate(ConnectToLicenseServer);
                connection.BeginInvoke(uriAddy, null, null);
            }
            else
            {
                string msg = "Please Specify a valid CalroDor Network License Server.";
                MessageBox.Show(msg, "Specify License Server", MessageBoxButtons.OK);
            }

        }

        /// <summary>
        /// Decides whether the selected license may be requested: it must be for one of the allowed
        /// product codes and have an open seat. For option types other than the five listed, a
        /// maintenance date already past warns and disables the button; the button is enabled only
        /// when the maintenance date is later than BuildDate. Any exception, such as an option
        /// missing from the type map, disables the button.
        /// </summary>
        private void grd_LicenseList_SelectionChanged(object sender, EventArgs e)
        {
            if (this.allLicenseInfo != null)
            {
                try
                {
                    if (AllowedProductCodes.Contains(allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].ProductID))
                    {
                        if (allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].OpenSeats > 0)
                        {
                            // Indexing the type map throws when the option ID is not in it, which
                            // the catch below handles.
                            LicenseTypes optType = productInfo.LicenseTypeByOptionID[allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].OptionID];
                            if (optType != LicenseTypes.EnterpriseMasterExpiring &&
                                optType != LicenseTypes.LeaseFloating &&
                                optType != LicenseTypes.OEMToolkit &&
                                optType != LicenseTypes.Trial &&
                                optType != LicenseTypes.Student)
                            {
                                if (DateTime.Now > allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].MaintenanceDate)
                                {
                                    MessageBox.Show("The currently selected license has expired." + Environment.NewLine + "Please select a different license or contact sales@license-vendor.example to renew your license.");
                                    EnableObject(btn_RequestLicense, false);
                                }
                            }
                            if (allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].MaintenanceDate > BuildDate)
                                EnableObject(btn_RequestLicense, true);
                            else
                            {
                                MessageBox.Show("The currently selected license's maintenance date does not support this versions build date." + Environment.NewLine + "Please select a different license or contact sales@license-vendor.example to renew your maintenance contract.");
                                EnableObject(btn_RequestLicense, false);
                            }
                        }
                        else
                        {
                            EnableObject(btn_RequestLicense, false);
                        }
                    }
                    else
                    {
                        EnableObject(btn_RequestLicense, false);
                        MessageBox.Show("The currently selected license is for a different product.");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    EnableObject(btn_RequestLicense, false);
                }
            }
        }
        /// <summary>
        /// Computes the default checkout length and asks the user for request details before
        /// starting the request on a thread-pool thread with the URI from the last connect.
        /// </summary>
        private void btn_RequestLicense_Click(object sender, EventArgs e)
        {
            if (grd_LicenseList.Rows == null || grd_LicenseList.Rows.Count == 0)
                return;

            // the user does not pick the time but simply approves
            DetailedLicenseInfo selectedLic = allLicenseInfo[grd_LicenseList.SelectedRows[0].Index];
            int daysToAdd = 0;
            if (selectedLic.NeverExpires)
            {
                daysToAdd = selectedLic.MaxAutoExpireDays;
            }
            else
            {
                // For expiring licenses the days left until the maintenance date are rounded up
                // and capped at the maximum; for example 10.2 days left gives 11, and with a
                // maximum of 7 the result is 7.
                daysToAdd = (int)Math.Ceiling(selectedLic.MaintenanceDate.Subtract(DateTime.Now).TotalDays);
                if (daysToAdd > selectedLic.MaxAutoExpireDays)
                    daysToAdd = selectedLic.MaxAutoExpireDays;
            }

            // The request dialog receives the license's password, name and the computed day count.
            frm_RequestInfo _requestInfo = new frm_RequestInfo(allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].pw, allLicenseInfo[grd_LicenseList.SelectedRows[0].Index].Name, daysToAdd);
            _requestInfo.ShowDialog();
            if (_requestInfo.Success)
            {
                ProcessLicenseRequest_Delegate _processRequest = new ProcessLicenseRequest_Delegate(ProcessLicenseRequest);
                _processRequest.BeginInvoke(uriAddy, _requestInfo.RequestDate, _requestInfo.ExpirateDate, _requestInfo.MachineName, _requestInfo.UserName, _requestInfo.EmailAddress, null, null);
       
            }
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Subscribed by the designer; removing this method also requires removing that
        /// subscription.
        /// </summary>
        private void grd_LicenseList_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Subscribed by the designer, like the click handler above.
        /// </summary>
        private void grd_LicenseList_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {

        }
    }
}
