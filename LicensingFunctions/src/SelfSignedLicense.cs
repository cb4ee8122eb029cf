/*
 * Keeps a machine-bound licence as three copies of one XML text: the licence path and two alias
 * files in the same directory. CreateFreshTrial builds a flat document of product, option, server
 * and date fields, remembers it and writes it to all three paths. IsValid later checks the clock,
 * the machine identifiers and the end date, then that both aliases still equal the main file.
 * DeleteTrialLicense removes all three, and each of these methods reports failure by returning
 * false with LastError set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using com.softwarekey.Client.Licensing;

namespace LicensingFunctions
{
    /// <summary>
    /// The local licence of a seat checked out from a network licence server. It is bound to this
    /// machine and written beside two alias copies (TrialLicenseAlias1.xml, TrialLicenseAlias2.xml);
    /// it is valid only while the clock is sound, the machine matches, the seat has not expired
    /// and the aliases still agree with it.
    /// </summary>
    public class SelfSignedLicense : License
    {
        private static readonly AuthorEncryptionKey m_EncryptionKey =
          new AuthorEncryptionKey(@"ENCRYPTION_KEY_ID_PLACEHOLDER", @"ENCRYPTION_KEY_PLACEHOLDER");

        /// <summary>
        /// The names are fixed, so every licence in one directory shares the same two alias files,
        /// and writing a second licence there rewrites the first one's aliases.
        /// </summary>
        private static readonly string[] m_AliasNames = { "TrialLicenseAlias1.xml", "TrialLicenseAlias2.xml" };

        private readonly string m_licenseFilePath;
        /// <summary>
        /// Stays null until CreateFreshTrial runs on this instance; IsValid reads the file from
        /// disk and never uses this field.
        /// </summary>
        private string licenseContent;

        public SelfSignedLicense(string licenseFilePath, int productId)
            : base(m_EncryptionKey, true, true, productId, "", new List<SystemIdentifierAlgorithm>(
                new SystemIdentifierAlgorithm[]{
                    new NicIdentifierAlgorithm(),
                    new ComputerNameIdentifierAlgorithm(),
                    new HardDiskVolumeSerialIdentifierAlgorithm()}))
        {
            m_licenseFilePath = licenseFilePath;
        }

        private IEnumerable<string> AliasPaths()
        {
            // GetDirectoryName gives null for a root path; the ?? "" then makes Path.Combine
            // return the bare alias name, relative to the working directory. For example,
            // "Lic\seat.xml" gives "Lic\TrialLicenseAlias1.xml".
            string dir = Path.GetDirectoryName(m_licenseFilePath) ?? "";
            foreach (string name in m_AliasNames)
                yield return Path.Combine(dir, name);
        }

        public string getLicenseContent()
        {
            return licenseContent;
        }

        public bool IsValid()
        {
            // The checks run in this order and stop at the first failure, so LastError names only
            // that first cause.
            SystemValidation systemClockValidation = new SystemClockValidation();
            if (!systemClockValidation.Validate())
            {
                LastError = systemClockValidation.LastError;
                return false;
            }

            if (NumberOfMatchingIdentifiers < 1)
            {
                LastError = new LicenseError(LicenseError.ERROR_INVALID_SYSTEM_IDENTIFIERS);
                return false;
            }

            if (DateTime.Now > EffectiveEndDate)
            {
                LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_INVALID);
                return false;
            }

            try
            {
                // A missing or unreadable main file throws here and ends in the catch as
                // LICENSE_FILE_NOT_FOUND, whereas a missing alias is reported as
                // LICENSE_FILE_INVALID.
                string content = File.ReadAllText(m_licenseFilePath);
                foreach (string alias in AliasPaths())
                {
                    // The comparison is exact and case-sensitive, so any edit to one copy, even to
                    // whitespace, fails the licence until CreateFreshTrial rewrites all three.
                    if (!File.Exists(alias) || File.ReadAllText(alias) != content)
                    {
                        LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_INVALID);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_NOT_FOUND, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a fresh licence for the checked-out seat, with the server's address and the
        /// seat's ID for its return, to the licence path and its aliases.
        /// </summary>
        public bool CreateFreshTrial(DateTime licenseExpireTime, DateTime licenseStartTime, int optionID, string buildID,
            string productName, string optionName, string enterpriseURI, string company, string tempnetworkLicID, string customData)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("SelfSignedLicense");
            doc.AppendChild(root);
            // ProductID comes from the base licence's product rather than from a parameter; the
            // "o" format keeps the dates' kind and full precision.
            string[,] fields = {
                { "ProductID", Product.ProductID.ToString() },
                { "ProductName", productName },
                { "ProdOptionID", optionID.ToString() },
                { "OptionName", optionName },
                { "BuildID", buildID },
                { "CompanyName", company },
                { "CustomData", customData },
                { "EnterpriseURI", enterpriseURI },
                { "NetworkLicenseID", tempnetworkLicID },
                { "InstallationName", InstallationName },
                { "EffectiveStartDate", licenseStartTime.ToString("o") },
                { "EffectiveEndDate", licenseExpireTime.ToString("o") } };
            for (int i = 0; i < fields.GetLength(0); i++)
            {
                XmlElement e = doc.CreateElement(fields[i, 0]);
                e.InnerText = fields[i, 1] ?? "";
                root.AppendChild(e);
            }
            // This is set before saving, so getLicenseContent returns the new XML even when the
            // writes below fail.
            licenseContent = doc.OuterXml;
            try
            {
                // The main file is written before the aliases; if an alias write fails, the copies
                // no longer match and IsValid rejects the licence.
                Directory.CreateDirectory(Path.GetDirectoryName(m_licenseFilePath));
                File.WriteAllText(m_licenseFilePath, licenseContent);
                foreach (string alias in AliasPaths())
                    File.WriteAllText(alias, licenseContent);
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_COULD_NOT_SAVE_LICENSE, ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the licence file and its aliases.
        /// </summary>
        public bool DeleteTrialLicense()
        {
            try
            {
                // An exception on any file stops the remaining deletions, leaving later aliases in
                // place, and is reported with the not-found code whatever its cause.
                File.Delete(m_licenseFilePath);
                foreach (string alias in AliasPaths())
                    File.Delete(alias);
                return true;
            }
            catch (Exception ex)
            {
                LastError = new LicenseError(LicenseError.ERROR_LICENSE_FILE_NOT_FOUND, ex);
                return false;
            }
        }
    }
}
