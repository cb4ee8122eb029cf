/*
 * Extends the basic licence snapshot with one extra grid property taken from the licence's
 * InstallationName. The constructors only forward to the base ones, which call PopulateInfo; both
 * overrides run the base version first and then copy the name.
 */
using com.softwarekey.Client.Licensing;

namespace LicensingFunctions.D3
{
    public class D3LicenseInfo : BasicLicenseInfo
    {
        private string cdcmName;
        [System.ComponentModel.Category("License Information")]
        [System.ComponentModel.DisplayName("CDCM Name")]
        [System.ComponentModel.Description("CDCM for which this license is valid.")]
        public string CDCMName
        {
            get { return cdcmName; }
            private set { cdcmName = value; }
        }
        
        internal D3LicenseInfo(SelfSignedLicense _license, string _licPath, LicenseTypes _lfType)
            : base(_license, _licPath, _lfType)
        {
        }
        internal D3LicenseInfo(ClientLicense _license, string _licPath, LicenseTypes _lfType)
            : base(_license, _licPath, _lfType)
        {
        }
        internal D3LicenseInfo(string LicenseXML, int _pCode, string _licPath, LicenseTypes _lfType)
            : base(LicenseXML, _pCode, _licPath, _lfType)
        {
        }
        protected override void PopulateInfo(ClientLicense m_license)
        {
            base.PopulateInfo(m_license);
            // This override runs inside the base constructor, before any D3LicenseInfo constructor
            // body, so the name is already set when construction finishes.
            cdcmName = m_license.InstallationName;
        }
        protected override void PopulateInfo(SelfSignedLicense m_license)
        {
            base.PopulateInfo(m_license);
            cdcmName = ((License)m_license).InstallationName;
        }
    }
}
