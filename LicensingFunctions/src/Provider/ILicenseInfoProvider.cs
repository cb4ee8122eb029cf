/*
 * Lets a product obtain its licence information and its activation form through an interface, so
 * it can hand in its own provider in place of BasicLicenseInfoProvider. The basic implementation
 * passes every argument unchanged to the matching BasicLicenseInfo or frm_SimpleOnlineActivation
 * constructor and keeps no state of its own.
 */
using System.Collections.Generic;
using LicensingFunctions.Forms.License_Activation;

namespace LicensingFunctions.Provider
{
    /// <summary>
    /// Builds the licence information and the activation form a product shows. The D3 products
    /// hand in D3LicenseInfoProvider; every other product uses BasicLicenseInfoProvider.
    /// </summary>
    public interface ILicenseInfoProvider
    {
        BasicLicenseInfo GetLicenseInfo(SelfSignedLicense m_license, string _licPath, LicenseTypes _lfType);

        BasicLicenseInfo GetLicenseInfo(ClientLicense m_license, string _licPath, LicenseTypes _lfType);

        /// <summary>
        /// Takes licence XML text rather than a loaded licence object, so the product code has to
        /// be passed in separately.
        /// </summary>
        BasicLicenseInfo GetLicenseInfo(string LicenseXML, int _pCode, string _licPath, LicenseTypes _lfType);

        frm_SimpleOnlineActivation GetSimpleOnlineActivation(string _defaultLicenseFileName, string prodDir, List<int> _allowableProductIds,
                        AllowedLicenseType _allowedLicenseTypes);
    }

    /// <summary>
    /// The default provider: BasicLicenseInfo and the plain activation form.
    /// </summary>
    public class BasicLicenseInfoProvider : ILicenseInfoProvider
    {
        /// <summary>
        /// Each call builds a new BasicLicenseInfo, so two calls with the same licence give two
        /// separate objects.
        /// </summary>
        public BasicLicenseInfo GetLicenseInfo(SelfSignedLicense m_license, string _licPath, LicenseTypes _lfType)
        {
            return new BasicLicenseInfo(m_license, _licPath, _lfType);
        }

        public BasicLicenseInfo GetLicenseInfo(ClientLicense m_license, string _licPath, LicenseTypes _lfType)
        {
            return new BasicLicenseInfo(m_license, _licPath, _lfType);
        }

        public BasicLicenseInfo GetLicenseInfo(string LicenseXML, int _pCode, string _licPath, LicenseTypes _lfType)
        {
            return new BasicLicenseInfo(LicenseXML, _pCode, _licPath, _lfType);
        }

        public frm_SimpleOnlineActivation GetSimpleOnlineActivation(string _defaultLicenseFileName, string prodDir, List<int> _allowableProductIds,
                        AllowedLicenseType _allowedLicenseTypes)
        {
            // The form is only constructed here; showing it and disposing of it are left to the
            // caller.
            return new frm_SimpleOnlineActivation(_defaultLicenseFileName, prodDir, _allowableProductIds, _allowedLicenseTypes);
        }
    }
}
