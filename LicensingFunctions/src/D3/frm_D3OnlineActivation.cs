/*
 * Uses CDCMSource as the installation name and renames the matching label to CDCM. It lets the
 * user edit that name. The name is cached in CDCMName, which preActivationTest reads.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LicensingFunctions.D3
{
    public class frm_D3OnlineActivation : Forms.License_Activation.frm_SimpleOnlineActivation
    {
        string CDCMName = "";
        protected override string getInstallationName()
        {
            CDCMName = CDCMSource.GetCDCM();

            if (CDCMName == "")
                CDCMName = "Not Found";
            return CDCMName;
        }
        public frm_D3OnlineActivation(string _defaultLicenseFileName, string prodDir, List<int> _allowableProductIds, AllowedLicenseType _allowedLicenseTypes) 
            : base(_defaultLicenseFileName, prodDir, _allowableProductIds, _allowedLicenseTypes)
        {
            radLabel4.Text = "CDCM";
            txt_InstallationName.Enabled = true;
            txt_InstallationName.ReadOnly = false;
        }

        /// <summary>
        /// Passes only for 1 to 6 characters. Before getInstallationName runs, the field is empty.
        /// The "Not Found" fallback is 9 characters, so it fails as too long.
        /// </summary>
        protected override void preActivationTest(out bool pass, out string missingInfo)
        {
            if (CDCMName == "")
            {
                pass = false;
                missingInfo = "Must Have CDCM Name";
            }
            else if (CDCMName.Length > 6)
            {
                pass = false;
                missingInfo = "CDCM Name Too Long";
            }
            else
            {
                missingInfo = "";
                pass = true;
            }
        }
    }
}
