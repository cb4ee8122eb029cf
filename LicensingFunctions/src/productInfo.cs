/*
 * Holds read-only-by-convention lookup tables for licensing: five-flag feature sets by integer
 * option ID, license types by option ID and by product code string, a numeric product ID by
 * product code, and display text by manufacturer key. A static constructor fills the tables once,
 * before productInfo is first used, by calling builder methods that each only Add literal entries
 * to one dictionary and never read another, so their call order can change freely. Callers read
 * the public dictionaries directly. The tables do not share keys one-to-one, so a key found in one
 * may be missing from another, and the indexer then throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;

namespace LicensingFunctions
{
    /// <summary>
    /// Static class with no instance state: every table below is shared by all callers in the
    /// process for its whole lifetime.
    /// </summary>
    public static class productInfo
    {
        /// <summary>
        /// Maps an option ID to a productFeatures built from five FeatureStatus values. Every entry
        /// added here uses one of only two patterns: all five Enabled, or Enabled, Enabled,
        /// Disabled, Enabled, Disabled, so the third and fifth flags always move together.
        /// </summary>
        public static Dictionary<int, productFeatures> TunerProductFeatures = new Dictionary<int, productFeatures>();

        /// <summary>
        /// Option ID to license type. Many IDs share one type, and one type can come with different
        /// feature sets: 15650 and 15783 are both EnterpriseMaster, yet 15650 is all Enabled in
        /// TunerProductFeatures while 15783 has its third and fifth flags Disabled.
        /// </summary>
        public static Dictionary<int, LicenseTypes> LicenseTypeByOptionID = new Dictionary<int, LicenseTypes>();

        /// <summary>
        /// Product code to license type. In every code added here the letter after the last hyphen
        /// matches the type: A EnterpriseMaster, E Trial, F Site, N Node, T OEMToolkit, C
        /// EnterpriseClient, G or X EnterpriseMasterExpiring, L LeaseFloating, S Student. Keys use
        /// the default ordinal, case-sensitive string comparer, so "ab-lptp-a" finds nothing.
        /// </summary>
        public static Dictionary<string, LicenseTypes> LicenseTypeByProductCode = new Dictionary<string, LicenseTypes>();

        public static Dictionary<int, string> OptionIDToCode = new Dictionary<int, string>();

        /// <summary>
        /// Product code to a numeric product ID shared by a whole family of codes, so the value
        /// tells the family apart but not the license type. Its keys are a subset of
        /// LicenseTypeByProductCode's: NT-DLOS-C, for example, has a license type there but no
        /// entry here.
        /// </summary>
        public static Dictionary<string, int> ProductCodes = new Dictionary<string, int>();

        /// <summary>
        /// Manufacturer key, each starting with "mfg", to human-readable display text rather than
        /// another code.
        /// </summary>
        public static Dictionary<string, string> ManufactuerCodes = new Dictionary<string, string>();

        /// <summary>
        /// Runs once, before the first access to any static member. The field initializers above
        /// have already created the empty dictionaries when this body runs, so each builder can Add
        /// at once. Dictionary.Add throws ArgumentException on a repeated key, and an exception
        /// here turns into TypeInitializationException on this and every later use of productInfo,
        /// so any new entry needs a key not yet in its table.
        /// </summary>
        static productInfo()
        {
            productInfo.BuildLicenseType_Dictionary();
            productInfo.BuildProductID_Dictionary();
            productInfo.BuildProductFeatures_Dictionary();
            productInfo.BuildLicenseTypeByProductCode_Dictionary();
            productInfo.BuildManufactuerCodes_Dictionary();

        }

        /// <summary>
        /// Five entries, including the catch-all key "mfgAny"; its value is display text only and
        /// nothing here treats it as a wildcard.
        /// </summary>
        private static void BuildManufactuerCodes_Dictionary()
        {
            ManufactuerCodes.Add("mfgAny", "All Manufactures");
            ManufactuerCodes.Add("mfgYokogawa", "Yokogawa Controllers");
            ManufactuerCodes.Add("mfgAB", "Rockwell Automation Controllers");
            ManufactuerCodes.Add("mfgDeltaV", "DeltaV Controllers");
            ManufactuerCodes.Add("mfgNovatech", "Novatech D3 Controllers");
        }

        private static void BuildOptionCode_Dictionary()
        {
            OptionIDToCode.Add(20013, "TP");
            OptionIDToCode.Add(15650, "NP");

            OptionIDToCode.Add(20014, "TS");
            OptionIDToCode.Add(15783, "NS");

            OptionIDToCode.Add(15790, "NP");
            OptionIDToCode.Add(15791, "NP");

            OptionIDToCode.Add(15688, "NS");

            OptionIDToCode.Add(15789, "NS");
        }

        /// <summary>
        /// Entries are grouped by product line under the existing labels. Each group mixes fully
        /// enabled IDs with reduced ones, and the split follows blocks of IDs, not license type, so
        /// two IDs of the same type can get different features.
        /// </summary>
        private static void BuildProductFeatures_Dictionary()
        {
            //PID Features
            TunerProductFeatures.Add(15650, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            // Both 10000 and 10002 are EnterpriseClient IDs with the reduced pattern, while 10001
            // and 10003, also EnterpriseClient, get every flag Enabled.
            TunerProductFeatures.Add(10000, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(10001, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            
            // 15780 to 15782 (Trial, Site, Node) are fully enabled, while 15783 to 15785
            // (EnterpriseMaster, Trial, Site) get the reduced pattern.
            TunerProductFeatures.Add(15780, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(15781, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(15782, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(15783, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(15784, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(15785, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            
            // 15787 is added before 15786; lookups do not depend on the order of Add calls.
            TunerProductFeatures.Add(15787, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(15786, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            
            TunerProductFeatures.Add(19775, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(10002, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(10003, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));

            //Temperature Tuner
            TunerProductFeatures.Add(22586, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(22583, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(22587, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(22581, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(10006, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            // From here the temperature types recur with the reduced pattern: 22585 Trial, 22584
            // Node, 22588 EnterpriseMaster and 22582 Site, plus client 10005, against fully
            // enabled 22586, 22583, 22587, 22581 and 10006 above.
            TunerProductFeatures.Add(22585, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(22584, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(22588, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(22582, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(10005, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));

            //LeadLagTuner
            TunerProductFeatures.Add(15797, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(15798, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(15796, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(15799, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(10009, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            // Reduced counterparts of the block above with matching types: 15793 Trial, 15794
            // LeaseFloating, 15795 Node and 15792 Site, plus client 10008 against 10009.
            TunerProductFeatures.Add(15793, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(15794, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(15795, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(15792, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(10008, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));

            //StateFlow
            TunerProductFeatures.Add(24008, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled)); //SFNode
            // Three blocks of seven IDs, each holding one Node, Trial, EnterpriseMaster, Site,
            // LeaseFloating, EnterpriseMasterExpiring and EnterpriseClient ID. The first block
            // (24008, 24206 to 24210, 10010) is reduced; the blocks starting at 24211 and 24216
            // are fully enabled, so 24206 and 24211, both Trial, differ in features.
            TunerProductFeatures.Add(24206, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled)); //SFTrial
            TunerProductFeatures.Add(24207, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled)); //SFEnterprise
            TunerProductFeatures.Add(24208, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled)); //SFSite
            TunerProductFeatures.Add(24209, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled)); //SFFloatingLicense
            TunerProductFeatures.Add(24210, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));
            TunerProductFeatures.Add(10010, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Disabled, FeatureStatus.Enabled, FeatureStatus.Disabled));

            TunerProductFeatures.Add(24211, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24009, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled)); //SFNode
            TunerProductFeatures.Add(24212, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24213, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24214, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24215, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(10011, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));

            TunerProductFeatures.Add(24216, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24010, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled)); //SFNode
            TunerProductFeatures.Add(24217, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24218, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24219, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(24220, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));
            TunerProductFeatures.Add(10012, new productFeatures(FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled, FeatureStatus.Enabled));

        }

        /// <summary>
        /// Codes have the shape prefix-middle-letter, such as AB-LPTP-A. The middle varies inside a
        /// family (LPTP and LPTS; LPDD, LPDE and LPDT; CSTS and CSTP; DLOP and DLOS; LPTS, LPTP and
        /// LPTA), and the final letter picks the type as listed at the field.
        /// </summary>
        private static void BuildLicenseTypeByProductCode_Dictionary()
        {
            LicenseTypeByProductCode.Add("AB-LPTP-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("AB-LPTP-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("AB-LPTP-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("AB-LPTP-N", LicenseTypes.Node);
            
            LicenseTypeByProductCode.Add("AB-LPTS-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("AB-LPTS-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("AB-LPTS-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("AB-LPTS-N", LicenseTypes.Node);
            LicenseTypeByProductCode.Add("AB-LPTS-T", LicenseTypes.OEMToolkit);

            // Placed apart from its family block, but maps the same way as AB-LPTS-T; where an
            // entry sits in this method does not change lookups.
            LicenseTypeByProductCode.Add("AB-LPTP-T", LicenseTypes.OEMToolkit);
            LicenseTypeByProductCode.Add("AB-LPTS-C", LicenseTypes.EnterpriseClient);
            LicenseTypeByProductCode.Add("AB-LPTP-C", LicenseTypes.EnterpriseClient);

            // The AB family marks EnterpriseMasterExpiring with G, while the YA and CS-LPT codes
            // use X, so two letters lead to the same type.
            LicenseTypeByProductCode.Add("AB-LPTS-G", LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByProductCode.Add("AB-LPTP-G", LicenseTypes.EnterpriseMasterExpiring);

            LicenseTypeByProductCode.Add("CS-LPDD-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("CS-LPDD-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("CS-LPDD-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("CS-LPDD-N", LicenseTypes.Node);
            
            LicenseTypeByProductCode.Add("CS-LPDE-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("CS-LPDE-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("CS-LPDE-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("CS-LPDE-N", LicenseTypes.Node);

            // The LPDT middle has only E, L and S codes; CS-LPDT-S is the only code in this table
            // that maps to Student.
            LicenseTypeByProductCode.Add("CS-LPDT-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("CS-LPDT-L", LicenseTypes.LeaseFloating);
            LicenseTypeByProductCode.Add("CS-LPDT-S", LicenseTypes.Student);

            LicenseTypeByProductCode.Add("YA-CSTS-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("YA-CSTS-X", LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByProductCode.Add("YA-CSTS-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("YA-CSTS-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("YA-CSTS-L", LicenseTypes.LeaseFloating);
            LicenseTypeByProductCode.Add("YA-CSTS-N", LicenseTypes.Node);

            LicenseTypeByProductCode.Add("YA-CSTP-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("YA-CSTP-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("YA-CSTP-X", LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByProductCode.Add("YA-CSTP-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("YA-CSTP-L", LicenseTypes.LeaseFloating);
            LicenseTypeByProductCode.Add("YA-CSTP-N", LicenseTypes.Node);

            // These two C codes have no ProductCodes entry, so their license type resolves but a
            // product ID lookup by indexer throws KeyNotFoundException; use TryGetValue when a
            // code may be of this kind.
            LicenseTypeByProductCode.Add("YA-CSTS-C", LicenseTypes.EnterpriseClient);
            LicenseTypeByProductCode.Add("YA-CSTP-C", LicenseTypes.EnterpriseClient);


            // NT codes come in DLOP and DLOS pairs with identical types; the closing C pair, like
            // the YA C pair, is absent from ProductCodes.
            LicenseTypeByProductCode.Add("NT-DLOP-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("NT-DLOS-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("NT-DLOP-N", LicenseTypes.Node);
            LicenseTypeByProductCode.Add("NT-DLOS-N", LicenseTypes.Node);
            LicenseTypeByProductCode.Add("NT-DLOP-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("NT-DLOS-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("NT-DLOP-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("NT-DLOS-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("NT-DLOP-C", LicenseTypes.EnterpriseClient);
            LicenseTypeByProductCode.Add("NT-DLOS-C", LicenseTypes.EnterpriseClient);

            //NT StateFlow Add
            LicenseTypeByProductCode.Add("CS-LPTS-N", LicenseTypes.Node);
            // Each of the seven letters N, E, A, F, L, X and C appears for all three middles LPTS,
            // LPTP and LPTA, giving 21 codes, every one also added to ProductCodes with 123808.
            LicenseTypeByProductCode.Add("CS-LPTP-N", LicenseTypes.Node);
            LicenseTypeByProductCode.Add("CS-LPTA-N", LicenseTypes.Node);
            LicenseTypeByProductCode.Add("CS-LPTS-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("CS-LPTP-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("CS-LPTA-E", LicenseTypes.Trial);
            LicenseTypeByProductCode.Add("CS-LPTS-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("CS-LPTP-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("CS-LPTA-A", LicenseTypes.EnterpriseMaster);
            LicenseTypeByProductCode.Add("CS-LPTS-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("CS-LPTP-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("CS-LPTA-F", LicenseTypes.Site);
            LicenseTypeByProductCode.Add("CS-LPTS-L", LicenseTypes.LeaseFloating);
            LicenseTypeByProductCode.Add("CS-LPTP-L", LicenseTypes.LeaseFloating);
            LicenseTypeByProductCode.Add("CS-LPTA-L", LicenseTypes.LeaseFloating);
            LicenseTypeByProductCode.Add("CS-LPTS-X", LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByProductCode.Add("CS-LPTP-X", LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByProductCode.Add("CS-LPTA-X", LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByProductCode.Add("CS-LPTS-C", LicenseTypes.EnterpriseClient);
            LicenseTypeByProductCode.Add("CS-LPTP-C", LicenseTypes.EnterpriseClient);
            LicenseTypeByProductCode.Add("CS-LPTA-C", LicenseTypes.EnterpriseClient);
        }

        /// <summary>
        /// Option ID to license type, grouped by product line. Some IDs here have no
        /// TunerProductFeatures entry, for example 15801 (Trial), 15788 (EnterpriseMaster) and
        /// 20013, so finding a type here does not mean features can be read for the same ID.
        /// </summary>
        private static void BuildLicenseType_Dictionary()
        {
            //PID
            LicenseTypeByOptionID.Add(15650, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(15780, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(15781, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(15782, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(15783, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(15784, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(15785, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(15787, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(15786, LicenseTypes.OEMToolkit);
            // 15786 and 19775 are the only option IDs in this table mapped to OEMToolkit.
            LicenseTypeByOptionID.Add(19775, LicenseTypes.OEMToolkit);
            
            //Temperature
            LicenseTypeByOptionID.Add(15801, LicenseTypes.Trial);
            // 15801 and 15803 are both Trial, and 15800 and 15805 both Node; values may repeat
            // freely, only keys must be unique.
            LicenseTypeByOptionID.Add(15800, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(15802, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(15803, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(15804, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(15805, LicenseTypes.Node);
            
            //Lead Lag
            LicenseTypeByOptionID.Add(15806, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(15807, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(15808, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(15809, LicenseTypes.Node);
            
            //StateFlow
            LicenseTypeByOptionID.Add(15810, LicenseTypes.Trial);
            // 15812 is the only option ID mapped to Student.
            LicenseTypeByOptionID.Add(15811, LicenseTypes.LeaseFloating);
            LicenseTypeByOptionID.Add(15812, LicenseTypes.Student);
            
            //Partners 
            LicenseTypeByOptionID.Add(15788, LicenseTypes.EnterpriseMaster);
            // 15788 to 15791 alternate EnterpriseMaster and EnterpriseMasterExpiring; 15792 to
            // 15799 then cycle Site, Trial, LeaseFloating, Node twice.
            LicenseTypeByOptionID.Add(15789, LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByOptionID.Add(15790, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(15791, LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByOptionID.Add(15792, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(15793, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(15794, LicenseTypes.LeaseFloating);
            LicenseTypeByOptionID.Add(15795, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(15796, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(15797, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(15798, LicenseTypes.LeaseFloating);
            LicenseTypeByOptionID.Add(15799, LicenseTypes.Node);

            //Toolkit 
            LicenseTypeByOptionID.Add(20013, LicenseTypes.EnterpriseMasterExpiring);
            // Both of these IDs are EnterpriseMasterExpiring despite the label above, not
            // OEMToolkit.
            LicenseTypeByOptionID.Add(20014, LicenseTypes.EnterpriseMasterExpiring);

            //PIDClient 
            LicenseTypeByOptionID.Add(10000, LicenseTypes.EnterpriseClient);
            // Every 100xx ID added in this method maps to EnterpriseClient, here and in the NT
            // blocks below (10005, 10006, 10010 to 10012).
            LicenseTypeByOptionID.Add(10001, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10002, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10003, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10008, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10009, LicenseTypes.EnterpriseClient);

            //NT Temps
            LicenseTypeByOptionID.Add(22585, LicenseTypes.Trial);
            // Each type appears twice, and in each pair one ID is fully enabled in
            // TunerProductFeatures and the other reduced, e.g. Trial 22586 full and 22585 reduced.
            LicenseTypeByOptionID.Add(22586, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(22584, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(22583, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(22587, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(22588, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(22581, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(22582, LicenseTypes.Site);

            //NT Partners
            LicenseTypeByOptionID.Add(10005, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10006, LicenseTypes.EnterpriseClient);

            //NT State Flow
            LicenseTypeByOptionID.Add(24008, LicenseTypes.Node);
            // These 21 IDs are the same ones as in the StateFlow section of
            // BuildProductFeatures_Dictionary, but listed here by type rather than by block.
            LicenseTypeByOptionID.Add(24009, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(24010, LicenseTypes.Node);
            LicenseTypeByOptionID.Add(24208, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(24213, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(24218, LicenseTypes.Site);
            LicenseTypeByOptionID.Add(24206, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(24211, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(24216, LicenseTypes.Trial);
            LicenseTypeByOptionID.Add(24207, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(24212, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(24217, LicenseTypes.EnterpriseMaster);
            LicenseTypeByOptionID.Add(24209, LicenseTypes.LeaseFloating);
            LicenseTypeByOptionID.Add(24214, LicenseTypes.LeaseFloating);
            LicenseTypeByOptionID.Add(24219, LicenseTypes.LeaseFloating);
            LicenseTypeByOptionID.Add(24210, LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByOptionID.Add(24215, LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByOptionID.Add(24220, LicenseTypes.EnterpriseMasterExpiring);
            LicenseTypeByOptionID.Add(10010, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10011, LicenseTypes.EnterpriseClient);
            LicenseTypeByOptionID.Add(10012, LicenseTypes.EnterpriseClient);
        }

        /// <summary>
        /// Five families, five numbers: AB codes 150544, CS-LPD codes 71056, YA codes 202480,
        /// NT-DLO codes 318832 and CS-LPT codes 123808. A new code needs an entry in
        /// LicenseTypeByProductCode as well if its type is to be found.
        /// </summary>
        private static void BuildProductID_Dictionary()
        {
            ProductCodes.Add("AB-LPTP-A", 150544);
            ProductCodes.Add("AB-LPTP-E", 150544);
            ProductCodes.Add("AB-LPTP-F", 150544);
            ProductCodes.Add("AB-LPTP-N", 150544);

            ProductCodes.Add("AB-LPTS-A", 150544);
            ProductCodes.Add("AB-LPTS-E", 150544);
            ProductCodes.Add("AB-LPTS-F", 150544);
            ProductCodes.Add("AB-LPTS-N", 150544);
            ProductCodes.Add("AB-LPTS-T", 150544);

            ProductCodes.Add("AB-LPTP-T", 150544);

            ProductCodes.Add("AB-LPTS-C", 150544);
            ProductCodes.Add("AB-LPTP-C", 150544);

            ProductCodes.Add("AB-LPTS-G", 150544);
            ProductCodes.Add("AB-LPTP-G", 150544);

            // CS-LPD and CS-LPT codes share the CS prefix but carry different numbers (71056 and
            // 123808), so the middle segment, not the leading letters alone, decides the family.
            ProductCodes.Add("CS-LPDD-A", 71056);
            ProductCodes.Add("CS-LPDD-E", 71056);
            ProductCodes.Add("CS-LPDD-F", 71056);
            ProductCodes.Add("CS-LPDD-N", 71056);
            
            ProductCodes.Add("CS-LPDE-A", 71056);
            ProductCodes.Add("CS-LPDE-E", 71056);
            ProductCodes.Add("CS-LPDE-F", 71056);
            ProductCodes.Add("CS-LPDE-N", 71056);

            ProductCodes.Add("CS-LPDT-E", 71056);
            ProductCodes.Add("CS-LPDT-L", 71056);
            ProductCodes.Add("CS-LPDT-S", 71056);

            ProductCodes.Add("YA-CSTS-A", 202480);
            ProductCodes.Add("YA-CSTS-X", 202480);
            ProductCodes.Add("YA-CSTP-A", 202480);
            ProductCodes.Add("YA-CSTP-X", 202480);
            ProductCodes.Add("YA-CSTS-F", 202480);
            ProductCodes.Add("YA-CSTS-E", 202480);
            ProductCodes.Add("YA-CSTS-L", 202480);
            ProductCodes.Add("YA-CSTS-N", 202480);
            ProductCodes.Add("YA-CSTP-F", 202480);
            ProductCodes.Add("YA-CSTP-E", 202480);
            ProductCodes.Add("YA-CSTP-L", 202480);
            ProductCodes.Add("YA-CSTP-N", 202480);

            // Only eight NT codes appear here, the E, A, F and N pairs; the C pair registered for
            // license types has no product ID.
            ProductCodes.Add("NT-DLOS-E", 318832);
            ProductCodes.Add("NT-DLOP-E", 318832);
            ProductCodes.Add("NT-DLOS-A", 318832);
            ProductCodes.Add("NT-DLOP-A", 318832);
            ProductCodes.Add("NT-DLOS-F", 318832);
            ProductCodes.Add("NT-DLOP-F", 318832);
            ProductCodes.Add("NT-DLOS-N", 318832);
            ProductCodes.Add("NT-DLOP-N", 318832);

            //NT StateFlow
            ProductCodes.Add("CS-LPTS-N", 123808);
            // One entry for each of the 21 CS-LPT codes in LicenseTypeByProductCode, so for these
            // codes both lookups succeed.
            ProductCodes.Add("CS-LPTP-N", 123808);
            ProductCodes.Add("CS-LPTA-N", 123808);
            ProductCodes.Add("CS-LPTS-E", 123808);
            ProductCodes.Add("CS-LPTP-E", 123808);
            ProductCodes.Add("CS-LPTA-E", 123808);
            ProductCodes.Add("CS-LPTS-A", 123808);
            ProductCodes.Add("CS-LPTP-A", 123808);
            ProductCodes.Add("CS-LPTA-A", 123808);
            ProductCodes.Add("CS-LPTS-F", 123808);
            ProductCodes.Add("CS-LPTP-F", 123808);
            ProductCodes.Add("CS-LPTA-F", 123808);
            ProductCodes.Add("CS-LPTS-L", 123808);
            ProductCodes.Add("CS-LPTP-L", 123808);
            ProductCodes.Add("CS-LPTA-L", 123808);
            ProductCodes.Add("CS-LPTS-X", 123808);
            ProductCodes.Add("CS-LPTP-X", 123808);
            ProductCodes.Add("CS-LPTA-X", 123808);
            ProductCodes.Add("CS-LPTS-C", 123808);
            ProductCodes.Add("CS-LPTP-C", 123808);
            ProductCodes.Add("CS-LPTA-C", 123808);

        }
    }
}
