/*
 * Parses one PID description from an XML node. It reads "#|#"-separated lists of lookup and
 * display names, an enable tag with its expected value, and a PonE and a DonE child. Each child
 * carries a static flag, a static value and its own enable tag. Any tag may end in "##" plus a bit
 * number, which ExtractBit strips off into the matching bit field. The constructor keeps the bare
 * tag names privately, and the public tag fields stay null until SetLoopID builds them.
 * PIDNameIndex picks the current lookup/display name pair.
 */
namespace TunerCommBase {
    using CalroDor_Logging;
    using System;
    using System.Linq;

    [Serializable]
    public class PIDInfo {
        /// <summary>
        /// Available names for the PID form
        /// </summary>
        public string[] AvailableLookupNames { get; private set; }
        /// <summary>
        /// Available display names for the PID form
        /// </summary>
        public string[] AvailableDisplayNames { get; private set; }
        /// <summary>
        /// the tag that indicates if the PID is being executed
        /// </summary>
        public string EnabledTag;
        /// <summary>
        /// The value to check against for the EnabledTag
        /// </summary>
        public string EnabledValue;
        /// <summary>
        /// if the EnabledTag is a bit, then this will have the bit location
        /// </summary>
        public int? EnabledBit;
        /// <summary>
        /// Internal Enabled tag
        /// </summary>
        private string m_EnabledTag;


        #region PV and Mode Pens

        public bool PonEStatic;
        public bool DonEStatic;
        public string PonEStaticVal;
        public string DonEStaticVal;
        public string PonE_EnabledTag;
        public string PonE_EnabledValue;
        public string DonE_EnabledTag;
        public string DonE_EnabledValue;
        private string m_PonE_EnabledTag;
        private string m_DonE_EnabledTag;
        public int? PonE_EnabledBit;
        public int? DonE_EnabledBit;
        #endregion

        /// <summary>
        /// Rebuilds the three public tags from the stored bare names each time, so calling it again
        /// with another loop replaces the prefix rather than stacking it. For example, loop
        /// "FIC101", delimiter "." and bare tag "MODE" give "FIC101.MODE".
        /// </summary>
        public void SetLoopID(string LoopID, string Delimiter) {
            EnabledTag = LoopID + Delimiter + m_EnabledTag;
            PonE_EnabledTag = LoopID + Delimiter + m_PonE_EnabledTag;
            DonE_EnabledTag = LoopID + Delimiter + m_DonE_EnabledTag;
        }
        #region This ups stuff
        /// <summary>
        /// Both name getters index with PIDNameIndex. The constructor guarantees the two arrays
        /// have equal length, so one index is valid for both. If the attributes held no names at
        /// all, both arrays are empty and reading either getter throws.
        /// </summary>
        public string pidLookupName {
            get {
                return AvailableLookupNames[PIDNameIndex];
            }
        }

        public string pidDisplayName {
            get {
                return AvailableDisplayNames[PIDNameIndex];
            }
        }


        private int pidnameIndex = 0;
        public int PIDNameIndex {
            get { return pidnameIndex; }
            set {
                // Values outside the array range are ignored silently, leaving the previous index
                // in place.
                if (value != pidnameIndex && value >= 0 && value < AvailableLookupNames.Length) {
                    pidnameIndex = value;
                }
            }
        }

        public string CurrentEnabledValue = "";
        public string CurrentPonEValue = "";
        public string CurrentDonEValue = "";
        #endregion


        /// <summary>
        /// Every failure ends in one exception whose message names the node. That includes a
        /// missing attribute, a name-count mismatch or a missing PonE or DonE child.
        /// </summary>
        public PIDInfo(System.Xml.XmlNode specInfo) {
            try {
                string displayName = specInfo.Attributes["DisplayName"].Value;
                // RemoveEmptyEntries drops empty pieces, so "A#|##|#B" yields two names, not
                // three.
                var displayNameSplits = displayName.Split(new string[] { "#|#" },
                                               StringSplitOptions.RemoveEmptyEntries);
                AvailableDisplayNames = displayNameSplits;
                string total = specInfo.Attributes["LookupName"].Value;
                var splits = total.Split(new string[] { "#|#" },
                                                   StringSplitOptions.RemoveEmptyEntries);
                AvailableLookupNames = splits;
                if (AvailableDisplayNames.Length != AvailableLookupNames.Length) throw new Exception();
                m_EnabledTag = specInfo.Attributes["EnabledTag"].Value;
                EnabledValue = specInfo.Attributes["EnabledValue"].Value;
                int? tempBit;
                string temp;
                if (ExtractBit(m_EnabledTag, out temp, out tempBit)) {
                    m_EnabledTag = temp;
                    EnabledBit = tempBit;
                } else {
                    EnabledBit = null;
                }

                bool foundPonE = false, foundDonE = false;
                foreach (System.Xml.XmlNode s in specInfo.ChildNodes) {
                    if (s.Name == "PonE") {
                        foundPonE = true;
                        // Static is true only for the text TRUE in any letter case. If several
                        // PonE (or DonE) children exist, the last one's values are kept.
                        PonEStatic = s.Attributes["Static"].Value.ToUpper() == "TRUE";
                        PonEStaticVal = s.Attributes["StaticValue"].Value;
                        m_PonE_EnabledTag = s.Attributes["EEnabledTag"].Value;
                        PonE_EnabledValue = s.Attributes["EIndicatorValue"].Value;
                        if (ExtractBit(m_PonE_EnabledTag, out temp, out tempBit)) {
                            m_PonE_EnabledTag = temp;
                            PonE_EnabledBit = tempBit;
                        } else {
                            PonE_EnabledBit = null;
                        }
                    } else if (s.Name == "DonE") {
                        foundDonE = true;
                        DonEStatic = s.Attributes["Static"].Value.ToUpper() == "TRUE";
                        DonEStaticVal = s.Attributes["StaticValue"].Value;
                        m_DonE_EnabledTag = s.Attributes["EEnabledTag"].Value;
                        DonE_EnabledValue = s.Attributes["EIndicatorValue"].Value;
                        if (ExtractBit(m_DonE_EnabledTag, out temp, out tempBit)) {
                            m_DonE_EnabledTag = temp;
                            DonE_EnabledBit = tempBit;
                        } else {
                            DonE_EnabledBit = null;
                        }
                    }
                }
                if (!foundPonE || !foundDonE) throw new Exception();
            } catch {
                throw new Exception(specInfo.Name + " improperly specified");
            }
        }
        /// <summary>
        /// Shared static logger, used only by ExtractBit to record each bit it finds.
        /// </summary>
        private static readonly ILogger log = new Logger(typeof(PIDInfo));
        /// <summary>
        /// Splits on every "##" and tests only the last piece. "Tag##3" gives "Tag" and bit 3, and
        /// "A##B##5" gives "A##B" and bit 5. "Tag##x" returns false, leaving output as the whole
        /// input and bit null.
        /// </summary>
        private bool ExtractBit(string input, out string output, out int? bit) {
            output = input;
            bit = null;
            if (!input.Contains("##")) return false;
            string[] s = input.Split(new string[] { "##" }, StringSplitOptions.None);
            int temp;
            if (int.TryParse(s.Last(), out temp)) {
                bit = temp;
                output = input.Substring(0, input.Length - s.Last().Length - "##".Length);
                log.LogDebugMessage("bit found.  bit= " + temp + ", output= " + output);
                return true;
            } else {
                return false;
            }
        }
    }
}
