/*
 * Turns a licence object, or licence XML, into a read-only snapshot of fields that a property grid
 * can show. The ComponentModel attributes pick which properties the grid shows and under which
 * category and caption, and Browsable(false) hides the raw ones. Each constructor stores the file
 * path, fixes the licence type and then calls the virtual PopulateInfo. PopulateInfo fills every
 * field from a valid licence, fills a reduced set marked Invalid from one that fails IsValid, or
 * falls back to an "Invalid License" placeholder when reading throws. Derived classes override
 * PopulateInfo to capture extra fields, and DeleteLicense reopens the file later from the stored
 * path and product code.
 */
using System;
using com.softwarekey.Client.Licensing;

namespace LicensingFunctions
{
    public partial class BasicLicenseInfo
    {
        //The most basic information inside a license
        private int _productCode;
        private int _optionCode;
        /// <summary>
        /// True only after PopulateInfo saw IsValid() pass; LicenseValid returns it as is and
        /// LicenseActivated turns it into display text.
        /// </summary>
        private bool _licenseActivated;
        private string _productName;
        private string _optionName;
        private string _registeredTo;
        private string _customerName;
        private bool _perpetualLicense;
        private DateTime _expirationDate;
      
        /// <summary>
        /// Far-future date given to ExpirationDate for the perpetual types Node, Site and
        /// EnterpriseMaster; LicenseExpirationDate shows "Never Expires" for those instead of this
        /// date.
        /// </summary>
        private DateTime _neverExpireDate = DateTime.Parse("Dec 31, 2999");

        //more optional information
        private string _customData = "";
        private string _installationID = "";
        private string _optionDescription = "";
        private DateTime _maintenanceDate;
        /// <summary>
        /// Stays -1 unless a valid licence is read, and the invalid branches of PopulateInfo set it
        /// back to -1, so -1 means no valid licence ID.
        /// </summary>
        private int _licenseId = -1;
        private string _licenseXML;
        private int _availableSeats;
        /// <summary>
        /// Set by the constructors before PopulateInfo runs, because PopulateInfo branches on it
        /// for seats and expiry; the invalid and failure paths overwrite it with Invalid.
        /// </summary>
        private LicenseTypes _licenseType;
        private string _licenseFilePath;

        /// <summary>
        /// Browsable(false) keeps this and the other raw properties out of a PropertyGrid, which
        /// shows the formatted display properties below instead.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public  int LicenseID
        {
            get
            {
                return _licenseId;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string OptionDescription
        {
            get
            {
                return _optionDescription;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string InstallationID
        {
            get
            {
                return _installationID;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string LicenseFilePath
        {
            get
            {
                return _licenseFilePath;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public string CustomData
        {
            get
            {
                return _customData;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool LicenseValid
        {
            get
            {
                return _licenseActivated;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public bool PerpetualLicense
        {
            get
            {
                return _perpetualLicense;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public DateTime ExpirationDate
        {
            get
            {
                return _expirationDate;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public DateTime MaintenanceDate
        {
            get
            {
                return _maintenanceDate;
            }
        }

        [System.ComponentModel.Category("Product Information")]
        [System.ComponentModel.DisplayName("Product Name")]
        [System.ComponentModel.Description("The Product Name for which this license is valid.")]
        public string ProductName
        {
            get
            {
                return _productName;
            }
        }

        [System.ComponentModel.DisplayName("Option Name")]
        [System.ComponentModel.Description("The Option Name for which this license is valid.")]
        [System.ComponentModel.Category("Product Information")]
        public string OptionName
        {
            get
            {
                return _optionName;
            }
        }

        [System.ComponentModel.Description("The type of license provided.")]
        [System.ComponentModel.DisplayName("License Type")]
        [System.ComponentModel.Category("License Information")]
        public LicenseTypes LicenseType
        {
            get
            {
                return _licenseType;
            }
        }

        [System.ComponentModel.Category("License Information")]
        [System.ComponentModel.Description("Is this license currently activated and valid.")]
        [System.ComponentModel.DisplayName("License Status")]
        public string LicenseActivated
        {
            get
            {
                // Text form of the flag LicenseValid returns; anything that failed validation or
                // reading shows "Invalid".
                if (_licenseActivated)
                    return "Activated";
                else
                    return "Invalid";
            }
        }
        [System.ComponentModel.Category("Customer Registration Information")]
        [System.ComponentModel.Description("The company name in which this license is registered to.")]
        [System.ComponentModel.DisplayName("Company Name")]
        public string CompanyName
        {
            get
            {
                return _registeredTo;
            }
        }
        [System.ComponentModel.DisplayName("Customer Name")]
        [System.ComponentModel.Category("Customer Registration Information")]
        [System.ComponentModel.Description("The customer name in which this license is registered to.")]
        public string CustomerName
        {
            get
            {
                return _customerName;
            }
        }
        [System.ComponentModel.Description("The date in which this license will expire..")]
        [System.ComponentModel.Category("License Information")]
        [System.ComponentModel.DisplayName("License Expiration")]
        public string LicenseExpirationDate
        {
            get
            {
                // Perpetual licences show text rather than the far-future date; others format the
                // date part as four-digit year, abbreviated month name and two-digit day, with the
                // month name from the current culture.
                if (_perpetualLicense)
                    return "Never Expires";
                else
                    return _expirationDate.Date.ToString("yyyy-MMM-dd");
            }
        }
        [System.ComponentModel.DisplayName("Maintenance Expiration")]
        [System.ComponentModel.Description("The current activation status for this license.")]
        [System.ComponentModel.Category("License Information")]
        public string LicenseMaintenanceDate
        {
            get
            {
                // No perpetual check here: the maintenance date is always formatted, and after a
                // failed read it is the moment of that read.
                return _maintenanceDate.Date.ToString("yyyy-MMM-dd");
            }
        }
        /// <summary>
        /// For a valid ClientLicense this is QuantityOrdered; for a valid SelfSignedLicense it is
        /// QuantityOrdered only for LeaseFloating, Site and EnterpriseMaster and 1 otherwise; it is
        /// 0 after a failed read.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Total License Seats")]
        [System.ComponentModel.Description("The total number of concurrent users in which this license can support.")]
        [System.ComponentModel.Category("License Information")]
        public int AvailableSeats
        {
            get
            {
                return _availableSeats;
            }
        }
      
        [System.ComponentModel.Browsable(false)]
        public int ProductCode
        {
            get
            {
                return _productCode;
            }
        }
        [System.ComponentModel.Browsable(false)]
        public int OptionCode
        {
            get
            {
                return _optionCode;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string LicenseXML
        {
            get
            {
                return _licenseXML;
            }
        }

        /// <summary>
        /// populares the license info from an already loaded self signed license.
        /// </summary>
        /// <param name="_license"></param>
        /// <param name="_licPath"></param>
        /// <param name="_lfType"></param>
        internal BasicLicenseInfo(SelfSignedLicense _license, string _licPath, LicenseTypes _lfType)
        {
            // The caller's type is stored and then replaced by the table lookup on the licence's
            // own option ID, so PopulateInfo branches on the type that ID maps to, or on Invalid
            // for an unlisted option.
            _licenseType = _lfType;
            _licenseFilePath = _licPath;
            _licenseType = TypeOfOption(((License)_license).ProductOption.ProdOptionID);
            PopulateInfo(_license);
        }
        internal BasicLicenseInfo(ClientLicense _license, string _licPath, LicenseTypes _lfType)
        {
            _licenseType = _lfType;
            _licenseFilePath = _licPath;
            // Same order as the SelfSignedLicense constructor, because PopulateInfo reads the
            // type.
            _licenseType = TypeOfOption(_license.ProductOption.ProdOptionID);
            PopulateInfo(_license);
        }
        /// <summary>
        /// The licence type of an option ID; Invalid for an option no table lists, such as the 0
        /// of a licence that did not load.
        /// </summary>
        private static LicenseTypes TypeOfOption(int optionId)
        {
            LicenseTypes type;
            // TryGetValue keeps a missing option from throwing, whereas the XML constructor's
            // indexer lookup throws and lands in its catch.
            return productInfo.LicenseTypeByOptionID.TryGetValue(optionId, out type) ? type : LicenseTypes.Invalid;
        }
        /// <summary>
        /// populares the license get the license info from the XML provided
        /// </summary>
        /// <param name="LicenseXML"></param>
        /// <param name="_pCode"></param>
        /// <param name="_licPath"></param>
        /// <param name="_lfType"></param>
        internal BasicLicenseInfo(string LicenseXML, int _pCode, string _licPath, LicenseTypes _lfType)
        {
            try
            {
                _licenseType = _lfType;
                _licenseFilePath = _licPath;
                _productCode = _pCode;
                ClientLicense license;
                // Site and LeaseFloating get a ClientLicense built with the file path as well as
                // the product code, and every other type uses the product-code-only constructor;
                // this choice uses the caller's type, since the table lookup comes only after
                // Load.
                if (_licenseType == LicenseTypes.Site || _licenseType == LicenseTypes.LeaseFloating)
                {
                    license = new ClientLicense(_productCode, _licPath);
                }
                else
                {
                    license = new ClientLicense(_productCode);
                }
                license.Load(LicenseXML);
                // An option ID absent from the table makes this indexer throw
                // KeyNotFoundException, so the catch marks the object Invalid without PopulateInfo
                // running.
                _licenseType = productInfo.LicenseTypeByOptionID[license.ProductOption.ProdOptionID];
                PopulateInfo(license);
            }
            catch
            {
                // Reached when construction, Load or the lookup throws, so PopulateInfo has not
                // run; fields not reset here keep their initial values, such as _licenseId -1,
                // empty custom data and installation ID, and _perpetualLicense false.
                _optionCode = 0;
                _licenseActivated = false;
                _availableSeats = 0;
                _productName = "Invalid License";
                _optionName = "";
                _registeredTo = "";
                _customerName = "";
                _maintenanceDate = DateTime.Now;
                _licenseType = LicenseTypes.Invalid;
                _expirationDate = DateTime.Now;
            }
        }

        /// <summary>
        /// used to delete the license from disk
        /// </summary>
        /// <returns></returns>
        public bool DeleteLicense()
        {
            try
            {
                // Only EnterpriseClient licences can be deleted; any other type, including an
                // object that became Invalid while being read, returns false without touching the
                // disk.
                if (_licenseType == LicenseTypes.EnterpriseClient)
                {
                    // A fresh SelfSignedLicense is built from the stored path and product code,
                    // because this object keeps only extracted fields, not the licence it was read
                    // from.
                    SelfSignedLicense _license = new SelfSignedLicense(_licenseFilePath, _productCode);
                    if (((License)_license).LoadFile(_licenseFilePath))
                    {
                        //this will only actually delete the file if it 
                        //has been loaded and checks to make sure that 
                        //it can be deleted
                        return _license.DeleteTrialLicense();
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            catch
            {
                // Any exception while loading or deleting also returns false, so false covers both
                // a refusal and an error.
                return false;
            }
        }
        /// <summary>
        /// set the values depending on the specific license passed in
        /// </summary>
        /// <param name="_license"></param>
        protected virtual void PopulateInfo(SelfSignedLicense _license)
        {
            try
            {
                // A valid licence fills every field; an invalid one still yields its product,
                // customer and end date for display but is marked Invalid.
                if (_license.IsValid())
                {
                    _licenseId = _license.LicenseID;
                    _licenseXML = _license.getLicenseContent();
                    _productCode = _license.Product.ProductID;
                    _optionCode = _license.ProductOption.ProdOptionID;
                    _licenseActivated = true;
                    _productName = _license.Product.ProductName;
                    _optionName = _license.ProductOption.OptionName;
                    _registeredTo = _license.Customer.CompanyName;
                    // LicenseeName wins; only when it is empty is the name built from the
                    // customer's names, so first "First" and last "Last" give "First Last".
                    _customerName = _license.LicenseeName == "" ?
                        _license.Customer.FirstName + " " + _license.Customer.LastName : _license.LicenseeName;
                    _customData = _license.Product.CustomData;
                    _maintenanceDate = _license.EffectiveEndDate;
                    _installationID = _license.InstallationID;

                    // LeaseFloating, Site and EnterpriseMaster take QuantityOrdered, so an order
                    // of 5 gives 5 seats; any other type, such as Node, counts as one seat.
                    if (_licenseType == LicenseTypes.LeaseFloating || _licenseType == LicenseTypes.Site || _licenseType == LicenseTypes.EnterpriseMaster)
                    {
                        _availableSeats = _license.QuantityOrdered;
                    }
                    else
                    {
                        _availableSeats = 1;
                    }
                    // Site and EnterpriseMaster sit in both lists, so they are counted by quantity
                    // and never expire; Node is a perpetual single seat, and LeaseFloating expires
                    // on the effective end date already stored as the maintenance date.
                    if (_licenseType == LicenseTypes.Node || _licenseType == LicenseTypes.Site || _licenseType == LicenseTypes.EnterpriseMaster)
                    {
                        _expirationDate = _neverExpireDate;
                        _perpetualLicense = true;
                    }
                    else
                    {
                        _expirationDate = _maintenanceDate;
                        _perpetualLicense = false;
                    }
                }
                else
                {
                    // This branch leaves _licenseXML, _customData and _installationID unset, sets
                    // _licenseId back to -1, and takes QuantityOrdered seats for every type; the
                    // type becomes Invalid, so DeleteLicense later refuses this object.
                    _optionCode = _license.ProductOption.ProdOptionID;
                    _licenseActivated = false;
                    _availableSeats = _license.QuantityOrdered;
                    _productName = _license.Product.ProductName;
                    _optionName = _license.ProductOption.OptionName;
                    _licenseId = -1;
                    _registeredTo = _license.Customer.CompanyName;
                    _customerName = _license.LicenseeName == "" ?
                        _license.Customer.FirstName + " " + _license.Customer.LastName : _license.LicenseeName;
                    _maintenanceDate = _license.EffectiveEndDate;
                    _licenseType = LicenseTypes.Invalid;
                    _expirationDate = DateTime.Now;
                    _perpetualLicense = false;
                }
            }
            catch
            {
                // Reached when reading any licence member throws; it writes the placeholder with
                // product name "Invalid License", option 0 and zero seats, though fields assigned
                // before the throw, such as _licenseId or _licenseXML, keep those values.
                _optionCode = 0;
                _licenseActivated = false;
                _availableSeats = 0;
                _productName = "Invalid License";
                _optionName = "";
                _registeredTo = "";
                _customerName = "";
                _perpetualLicense = false;
                _maintenanceDate = DateTime.Now;
                _licenseType = LicenseTypes.Invalid;
                _expirationDate = DateTime.Now;
            }
        }

        /// <summary>
        /// ClientLicense version with the same three outcomes; it differs by reading custom data
        /// from the licence rather than the product and by giving every valid type QuantityOrdered
        /// seats, Node included.
        /// </summary>
        protected virtual void PopulateInfo(ClientLicense _license)
        {
            try
            {
                if (_license.IsValid())
                {
                    _licenseXML = _license.getLicenseContent();
                    _licenseId = _license.LicenseID;
                    _productCode = _license.Product.ProductID;
                    _optionCode = _license.ProductOption.ProdOptionID;
                    _customData = _license.LicenseCustomData;
                    _licenseActivated = true;
                    _availableSeats = _license.QuantityOrdered;
                    _productName = _license.Product.ProductName;
                    _optionName = _license.ProductOption.OptionName;
                    _registeredTo = _license.Customer.CompanyName;
                    _customerName = _license.LicenseeName == "" ?
                        _license.Customer.FirstName + " " + _license.Customer.LastName : _license.LicenseeName;
                    _installationID = _license.InstallationID;
                    _maintenanceDate = _license.EffectiveEndDate;
                    // Same perpetual rule as the SelfSignedLicense path, judged on the type the
                    // constructor set before this call.
                    if (_licenseType == LicenseTypes.Node || _licenseType == LicenseTypes.Site || _licenseType == LicenseTypes.EnterpriseMaster)
                    {
                        _expirationDate = _neverExpireDate;
                        _perpetualLicense = true;
                    }
                    else
                    {
                        _expirationDate = _maintenanceDate;
                        _perpetualLicense = false;
                    }
                }
                else
                {
                    _optionCode = _license.ProductOption.ProdOptionID;
                    _licenseActivated = false;
                    _availableSeats = _license.QuantityOrdered;
                    _productName = _license.Product.ProductName;
                    _optionName = _license.ProductOption.OptionName;
                    _licenseId = -1;
                    _registeredTo = _license.Customer.CompanyName;
                    _customerName = _license.LicenseeName == "" ?
                        _license.Customer.FirstName + " " + _license.Customer.LastName : _license.LicenseeName;
                    _maintenanceDate = _license.EffectiveEndDate;
                    // As in the other overload, a failed IsValid turns the type Invalid and leaves
                    // XML, custom data and installation ID unset.
                    _licenseType = LicenseTypes.Invalid;
                    _expirationDate = DateTime.Now;
                    _perpetualLicense = false;
                }
            }
            catch
            {
                // Same placeholder as the other overload's catch.
                _optionCode = 0;
                _licenseActivated = false;
                _availableSeats = 0;
                _productName = "Invalid License";
                _optionName = "";
                _registeredTo = "";
                _customerName = "";
                _perpetualLicense = false;
                _maintenanceDate = DateTime.Now;
                _licenseType = LicenseTypes.Invalid;
                _expirationDate = DateTime.Now;
            }
        }
    }
}
