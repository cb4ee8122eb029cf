namespace LicensingFunctions
{
    /// <summary>
    /// Whether a licence option turns a feature on. Activated is the name the settings panel
    /// tests; it is the same value as Enabled, the name the feature tables store.
    /// </summary>
    public enum FeatureStatus
    {
        Disabled = 0,
        Enabled = 1,
        Activated = Enabled
    }

    /// <summary>
    /// The kind of licence. The upper-case names are the settings file's names for the same
    /// kinds: a share-bound licence (Site; LeaseFloating is share-bound too), a checked-out
    /// network seat (EnterpriseClient) and the OEM toolkit.
    /// </summary>
    public enum LicenseTypes
    {
        Invalid = 0,
        Trial,
        Node,
        Site,
        EnterpriseMaster,
        EnterpriseMasterExpiring,
        EnterpriseClient,
        LeaseFloating,
        OEMToolkit,
        Student,
        Standard,
        NETWORK_SERVER,

        INVALID = Invalid,
        NETWORK_CLIENT = Site,
        OFFLINE = LeaseFloating,
        NETWORK_SELFSIGNED = EnterpriseClient,
        NETWORK_TOOLKIT = OEMToolkit
    }

    /// <summary>
    /// Which licences an activation form accepts. Offline means client (node) licences only.
    /// </summary>
    public enum AllowedLicenseType
    {
        Both,
        EnterpriseOnly,
        ClientOnly,
        Offline = ClientOnly
    }

    /// <summary>
    /// The tuner's edition. A licence whose option enables all offline controllers gives the
    /// Plus level, named NetworkClient by the settings panel and TUNER_PLUS by the algorithms
    /// panel.
    /// </summary>
    public enum TunerLevels
    {
        Offline = 0,
        Plus = 1,
        NetworkClient = Plus,
        TUNER_PLUS = Plus
    }

    public static class ProductCommon
    {
        /// <summary>
        /// Product IDs of the licensed products, as productInfo.ProductCodes maps their order codes.
        /// </summary>
        public enum Product
        {
            PAC = 123808,
            ABPAC = 150544,
            APC = 202480,
            DPAC = 318832
        }
    }
}

namespace LicensingFunctions.ClientLicensing
{
}
