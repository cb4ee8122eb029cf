using System;
using System.IO;
using LicensingFunctions;
using TunerCommBase;

namespace LP_Tuner
{
    /// <summary>
    /// The tuner's licence check at start-up. It loads the licence the configuration tool set up
    /// (settings' LicenseOptions), the same way the configuration tool's licence panel loads it,
    /// and refuses to start unless it is valid for this product, not expired, its maintenance
    /// date is not before the program's build date and, for a network licence, a seat is
    /// available. The texts thrown are the ones pseudoMain reports. On success the licence, the
    /// feature permissions and the online controller codes are set.
    /// </summary>
    public static class TunerLicense
    {
        /// <summary>
        /// Where the configuration tool keeps the licence: the chosen folder for offline and
        /// network-client licences, else the product's folder under the common application data.
        /// </summary>
        public static string LicensePath(ConfigData Config, MFGInfo MFG)
        {
            if (Config.LFType == LicenseTypes.OFFLINE || Config.LFType == LicenseTypes.NETWORK_CLIENT)
                return Path.Combine(Config.LFileLocation ?? "", MFG.LicenseFileName);
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CalroDor", MFG.ProductStorageLocation, MFG.LicenseFileName);
        }

        public static void Check(ConfigData Config, MFGInfo MFG)
        {
            string path = LicensePath(Config, MFG);
            if (Config.LFType == LicenseTypes.INVALID || !File.Exists(path))
                throw new Exception("The license file does not exist: " + path);

            BasicLicenseInfo info;
            bool loadResult;
            try
            {
                if (Config.LFType == LicenseTypes.OFFLINE || Config.LFType == LicenseTypes.NETWORK_CLIENT)
                {
                    ClientLicense cLic = new ClientLicense(MFG.SingleProductId, Path.GetDirectoryName(path));
                    loadResult = cLic.LoadFile(path);
                    info = MFG.LicenseInfoProvider.GetLicenseInfo(cLic, path, Config.LFType);
                }
                else if (Config.LFType == LicenseTypes.NETWORK_SELFSIGNED)
                {
                    SelfSignedLicense cLic = new SelfSignedLicense(path, MFG.SingleProductId);
                    loadResult = cLic.LoadFile(path);
                    info = MFG.LicenseInfoProvider.GetLicenseInfo(cLic, path, Config.LFType);
                }
                else
                {
                    ClientLicense cLic = new ClientLicense(MFG.SingleProductId);
                    loadResult = cLic.LoadFile(path);
                    info = MFG.LicenseInfoProvider.GetLicenseInfo(cLic, path, Config.LFType);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(MFG.ProductName + " could not access the license file " + path + ": " + ex.Message);
            }

            if (!loadResult || info == null || !info.LicenseValid)
                throw new Exception("The license has not been activated or is not valid.");

            bool productAccepted = MFG.AcceptableProductIds != null && MFG.AcceptableProductIds.Count > 0
                ? MFG.AcceptableProductIds.Contains(info.ProductCode)
                : info.ProductCode == MFG.SingleProductId;
            if (!productAccepted)
                throw new Exception(MFG.ProductName + " could not access the license file " + path + ": it is a license for another product.");

            if (!info.PerpetualLicense && info.ExpirationDate < DateTime.Now)
                throw new Exception("The license has expired on " + info.ExpirationDate.ToShortDateString() + ".");

            if (info.MaintenanceDate < MFG.BuildDate)
                throw new Exception("The build date of this version (" + MFG.BuildDate.ToShortDateString() + ") exceeds allowed date of your maintenance agreement ("
                    + info.MaintenanceDate.ToShortDateString() + ").");

            if ((info.LicenseType == LicenseTypes.NETWORK_CLIENT || info.LicenseType == LicenseTypes.NETWORK_SELFSIGNED) && info.AvailableSeats < 1)
                throw new Exception("There are no seats currently available for this license.");

            Config.LicenseInformation = info;
            productFeatures features;
            if (!productInfo.TunerProductFeatures.TryGetValue(info.OptionCode, out features))
                throw new Exception("The license has not been activated for a known option (" + info.OptionCode + ").");
            Config.Permissions.Online = features.OnlineMode == FeatureStatus.Enabled;
            Config.Permissions.Offline = features.OfflineMode == FeatureStatus.Enabled;
            Config.Permissions.Stats = features.Statistics == FeatureStatus.Enabled;
            Config.Permissions.Browse = features.BrowseOnline == FeatureStatus.Enabled;

            string[] onlineCodeList = null;
            CustomLicenseDataParser dataParser = new CustomLicenseDataParser(info.CustomData);
            if (dataParser.Properties.ContainsKey("onlinecontrollercode"))
            {
                string code = dataParser.Properties["onlinecontrollercode"];
                if (code != null && code != "") onlineCodeList = new string[] { code };
            }
            MFG.SetOnlineCodes(onlineCodeList);
        }
    }
}
