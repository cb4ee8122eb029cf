// Stand-in for the SoftwareKey PLUSManaged License base class (com.softwarekey.Client.Licensing),
// written from its callers. It builds activation and deactivation requests for real from the
// installation data, and sends them to the licensing server stand-in, which refuses them. It
// cannot verify any licence file or server response (it has no author key), so every Load and
// every response is refused with LastError set. LastError is never null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using com.softwarekey.Client.WebService.XmlActivationService;
using com.softwarekey.Client.WebService.XmlLicenseFileService;

namespace com.softwarekey.Client.Licensing
{
    public class LicenseProduct
    {
        public int ProductID { get; set; }
        public string ProductName { get; set; } = "";
        public string CustomData { get; set; } = "";
    }

    public class LicenseProductOption
    {
        public int ProdOptionID { get; set; }
        public string OptionName { get; set; } = "";
        public string CustomData { get; set; } = "";
    }

    public class LicenseCustomer
    {
        public string CompanyName { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
    }

    public class License
    {
        private readonly AuthorEncryptionKey encryptionKey;
        private readonly List<SystemIdentifierAlgorithm> identifierAlgorithms;
        private readonly List<SystemIdentifier> licenseIdentifiers = new List<SystemIdentifier>();
        private LicenseError lastError = new LicenseError(LicenseError.ERROR_NONE);

        protected License(AuthorEncryptionKey encryptionKey, bool verifySignature, bool encrypted, int productId,
            string productVersion, List<SystemIdentifierAlgorithm> identifierAlgorithms)
        {
            this.encryptionKey = encryptionKey;
            this.identifierAlgorithms = identifierAlgorithms ?? new List<SystemIdentifierAlgorithm>();
            ProductVersion = productVersion ?? "";
            Product.ProductID = productId;
        }

        public string ProductVersion { get; set; }
        public DateTime SignatureDate { get; private set; } = DateTime.MinValue;

        public LicenseError LastError
        {
            get { return lastError; }
            set { lastError = value ?? new LicenseError(LicenseError.ERROR_NONE); }
        }

        public int LicenseID { get; private set; }
        public string InstallationID { get; private set; } = "";
        public string InstallationName { get; set; } = "";
        public LicenseProduct Product { get; } = new LicenseProduct();
        public LicenseProductOption ProductOption { get; } = new LicenseProductOption();
        public LicenseCustomer Customer { get; } = new LicenseCustomer();
        public string LicenseeName { get; private set; } = "";
        public string LicenseCustomData { get; private set; } = "";
        public int QuantityOrdered { get; private set; }
        public DateTime EffectiveEndDate { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// How many of this computer's identifiers the loaded licence holds.
        /// </summary>
        public int NumberOfMatchingIdentifiers
        {
            get
            {
                // licenseIdentifiers is never filled in this stub because Load never succeeds, so
                // this count is always 0; in the library it counts matches against the identifiers
                // stored in the loaded licence file.
                int matches = 0;
                foreach (SystemIdentifier current in CurrentIdentifiers())
                    foreach (SystemIdentifier stored in licenseIdentifiers)
                        if (stored.IdentifierType == current.IdentifierType && stored.Value == current.Value)
                        {
                            matches++;
                            break;
                        }
                return matches;
            }
        }

        private List<SystemIdentifier> CurrentIdentifiers()
        {
            List<SystemIdentifier> ids = new List<SystemIdentifier>();
            foreach (SystemIdentifierAlgorithm algorithm in identifierAlgorithms)
                ids.AddRange(algorithm.GetIdentifiers());
            return ids;
        }

        /// <summary>
        /// Loads licence content. The signature of the content must be verified with the author's
        /// key, which this stand-in does not have, so no content is accepted.
        /// </summary>
        public bool Load(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_INVALID);
                return false;
            }
            try
            {
                new XmlDocument().LoadXml(content);
            }
            catch (XmlException ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_INVALID, ex);
                return false;
            }
            LastError = new LicenseError(LicenseError.ERROR_LICENSE_SIGNATURE_INVALID);
            return false;
        }

        public bool LoadFile(string path)
        {
            string content;
            try
            {
                if (!File.Exists(path))
                {
                    LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_NOT_FOUND);
                    return false;
                }
                content = File.ReadAllText(path);
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_NOT_FOUND, ex);
                return false;
            }
            return Load(content);
        }

        /// <summary>
        /// The activation request for this installation, as the manual activation page takes it.
        /// </summary>
        public string GetActivationInstallationLicenseFileRequest(int licenseId, string password)
        {
            XmlDocument doc = NewRequest("ActivateInstallationLicenseFile");
            Add(doc, "LicenseID", licenseId.ToString());
            Add(doc, "Password", password);
            Add(doc, "ProductID", Product.ProductID.ToString());
            Add(doc, "ProductVersion", ProductVersion);
            Add(doc, "InstallationName", InstallationName);
            XmlElement ids = Add(doc, "SystemIdentifiers", null);
            foreach (SystemIdentifier id in CurrentIdentifiers())
            {
                XmlElement e = doc.CreateElement("SystemIdentifier");
                e.SetAttribute("Type", id.IdentifierType);
                e.SetAttribute("Value", id.Value);
                ids.AppendChild(e);
            }
            return doc.OuterXml;
        }

        public string GetDeactivateInstallationRequest()
        {
            XmlDocument doc = NewRequest("DeactivateInstallation");
            Add(doc, "LicenseID", LicenseID.ToString());
            Add(doc, "InstallationID", InstallationID);
            Add(doc, "ProductID", Product.ProductID.ToString());
            return doc.OuterXml;
        }

        private XmlDocument NewRequest(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement(name));
            Add(doc, "EncryptionKeyID", encryptionKey == null ? "" : encryptionKey.EncryptionKeyID);
            return doc;
        }

        private static XmlElement Add(XmlDocument doc, string name, string value)
        {
            XmlElement e = doc.CreateElement(name);
            if (value != null) e.InnerText = value;
            doc.DocumentElement.AppendChild(e);
            return e;
        }

        public bool ActivateInstallationLicenseFile(int licenseId, string password, XmlActivationService ws, ref string licenseContent)
        {
            if (ws == null)
            {
                LastError = new LicenseError(LicenseError.ERROR_INVALID_ARGUMENT);
                return false;
            }
            string response;
            try
            {
                response = ws.ActivateInstallationLicenseFile(GetActivationInstallationLicenseFileRequest(licenseId, password));
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_CALL_FAILED, ex);
                return false;
            }
            return ProcessActivateInstallationLicenseFileResponse(response, ref licenseContent);
        }

        /// <summary>
        /// Reads a server response (online, or the file a manual activation gives back). A
        /// refusal sets its return code as the extended error; an accepting response must carry a
        /// licence signed by the server, which this stand-in cannot verify.
        /// </summary>
        public bool ProcessActivateInstallationLicenseFileResponse(string response, ref string licenseContent)
        {
            // The licenseContent argument is ignored and never set in this stub, unlike the
            // SoftwareKey library, which fills it with the licence content that an accepted
            // response carries; because every response is refused here, a caller never receives
            // content to save or load.
            return ReadResponse(response);
        }

        public bool DeactivateInstallation(XmlActivationService ws)
        {
            if (ws == null)
            {
                LastError = new LicenseError(LicenseError.ERROR_INVALID_ARGUMENT);
                return false;
            }
            try
            {
                return ReadResponse(ws.DeactivateInstallation(GetDeactivateInstallationRequest()));
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_CALL_FAILED, ex);
                return false;
            }
        }

        public bool RefreshLicense(XmlLicenseFileService ws, ref string licenseContent)
        {
            if (ws == null)
            {
                LastError = new LicenseError(LicenseError.ERROR_INVALID_ARGUMENT);
                return false;
            }
            try
            {
                XmlDocument doc = NewRequest("GetLicenseFile");
                Add(doc, "LicenseID", LicenseID.ToString());
                Add(doc, "InstallationID", InstallationID);
                // As in ProcessActivateInstallationLicenseFileResponse, licenseContent is left
                // untouched here, whereas the library hands back the refreshed licence content
                // through it on success.
                return ReadResponse(ws.GetLicenseFile(doc.OuterXml));
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_CALL_FAILED, ex);
                return false;
            }
        }

        private bool ReadResponse(string response)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(response ?? "");
            }
            catch (XmlException ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_INVALID_RESPONSE, ex);
                return false;
            }
            XmlNode code = doc.SelectSingleNode("//ResultCode");
            int resultCode;
            if (code != null && int.TryParse(code.InnerText, out resultCode) && resultCode != 0)
            {
                LastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_RETURNED_FAILURE, resultCode);
                return false;
            }
            LastError = new LicenseError(LicenseError.ERROR_LICENSE_SIGNATURE_INVALID);
            return false;
        }
    }
}
