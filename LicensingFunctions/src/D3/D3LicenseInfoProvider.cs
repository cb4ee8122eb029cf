/*
 * Plugs the D3 classes into the provider interface. Each GetLicenseInfo overload passes its
 * arguments unchanged to the matching D3LicenseInfo constructor, so callers receive the extended
 * snapshot typed as BasicLicenseInfo. GetSimpleOnlineActivation likewise returns the D3 activation
 * form where the base form type is expected, passing on the file name, product directory, allowed
 * product IDs and licence types.
 */
using System.Collections.Generic;
using com.softwarekey.Client.Licensing;
using LicensingFunctions.Forms.License_Activation;
using LicensingFunctions.Provider;

namespace LicensingFunctions.D3
{
    public class D3LicenseInfoProvider : ILicenseInfoProvider
    {
        public BasicLicenseInfo GetLicenseInfo(SelfSignedLicense m_license, string _licPath, LicenseTypes _lfType)
        {
            return new D3LicenseInfo(m_license, _licPath, _lfType);
        }

        public BasicLicenseInfo GetLicenseInfo(ClientLicense m_license, string _licPath, LicenseTypes _lfType)
        {
            return new D3LicenseInfo(m_license, _licPath, _lfType);
        }

        public BasicLicenseInfo GetLicenseInfo(string LicenseXML, int _pCode, string _licPath, LicenseTypes _lfType)
        {
            return new D3LicenseInfo(LicenseXML, _pCode, _licPath, _lfType);
        }

        public frm_SimpleOnlineActivation GetSimpleOnlineActivation(string _defaultLicenseFileName, string prodDir, List<int> _allowableProductIds,
                        AllowedLicenseType _allowedLicenseTypes)
        {
            return new frm_D3OnlineActivation(_defaultLicenseFileName, prodDir,  _allowableProductIds, _allowedLicenseTypes);           
        }
    }
}
