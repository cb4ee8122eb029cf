/*
 * Supplies the shared fixtures for the TunerCommBase tests: paths into the test output folder,
 * fresh manufacturer info, unique scratch folders, hex-encoded user entries and a complete
 * settings document built as one XML string. Tests call Settings with a scratch folder from
 * NewTempDir as the session location, then pass the result and NewMFG to the ConfigData
 * constructor. The optional parameters let a test swap out or drop single elements.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using TunerCommBase;

namespace Tests.TunerCommBase
{
    /// <summary>
    /// What the TunerCommBase tests share: the test output folder (Loop_Signatures and the stand-in OPC
    /// servers sit there), a settings document like the configuration tool writes and a scratch
    /// folder. Modal dialogs are answered with Tests.Plugins.PluginHost.Answering.
    /// </summary>
    static class CommBaseSetup
    {
        /// <summary>
        /// The application domain's base directory, which for a test run is the folder the test
        /// assembly runs from.
        /// </summary>
        public static string OutDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public static string SignatureDir { get { return Path.Combine(OutDir, "Loop_Signatures"); } }

        public static MFGInfo NewMFG()
        {
            return new MFGInfo("mfgAB") { ProductStorageLocation = "LPTunerTests", CommDlls = new[] { "ABComm.dll" } };
        }

        public static string NewTempDir()
        {
            // The GUID in "N" format is 32 hex digits without hyphens, so every call gets a new,
            // empty folder and no two tests share session files.
            string dir = Path.Combine(Path.GetTempPath(), "commbase_tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Users are stored as the hex codes of "CanChangeTunings:name:password".
        /// </summary>
        public static string UserEntry(bool canChange, string name, string password)
        {
            string s = (canChange ? "True" : "False") + ":" + name + ":" + password;
            // Each character becomes its code as at least two uppercase hex digits, so an entry
            // starting with "True" begins with "54" for the "T".
            return string.Concat(s.Select(c => ((int)c).ToString("X2")));
        }

        /// <summary>
        /// Parameters are pasted in as raw XML. users is attribute text for the Users element, such
        /// as User0="…". An empty licenseOptions or login leaves that element out entirely. groups
        /// is inserted just before the login element.
        /// </summary>
        public static XmlDocument Settings(string sessionDir, string users = "", string licenseOptions = "<LicenseOptions LicenseType=\"Standard\" NetworkLocation=\"\" />", string login = "<AuthenticationType Type=\"Basic\" />", string groups = "")
        {
            var doc = new XmlDocument();
            doc.LoadXml(
                "<Settings>" +
                "<FileLocations MaxNumberTunerSessions=\"3\" saveSessionLocation=\"" + sessionDir + "\" Touch=\"false\" />" +
                "<Controller pidName=\"Allen-Bradley : ControlLogix : PIDE\" ShowOffline=\"true\" OnlineAllowed=\"true\" />" +
                "<Controller pidName=\"Generic : Ideal PID\" ShowOffline=\"true\" OnlineAllowed=\"false\" />" +
                "<TunerLevel>Plus</TunerLevel>" +
                licenseOptions +
                "<Users " + users + " />" +
                groups + login +
                "<TrendOptions OPCTrendUpdateMultiplier=\"2\" opcPVColor=\"-16711936\" opcSPColor=\"-65536\" opcCOColor=\"-256\" opcForeColor=\"-8355712\" opcBackColor=\"-16777216\" opcTextColor=\"-1\" opcPVLine=\"1\" opcSPLine=\"1\" opcCOLine=\"1\" opcGrid=\"0\" opcGridStyle=\"1\" opcDispLegend=\"true\" />" +
                "<CommSettings>" +
                "<Server providerId=\"ABComm\" computerName=\"\" friendlyName=\"Stand-in RSLinx\" CLSID=\"\" ProgID=\"RSLinx OPC Server\" UseLogin=\"false\" Username=\"\" Password=\"\" MinimumSampleTime=\"100\" />" +
                "</CommSettings>" +
                "</Settings>");
            return doc;
        }
    }
}
