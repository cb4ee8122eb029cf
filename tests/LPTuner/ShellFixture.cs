using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Ribbon;
using LP_Tuner;
using TunerCommBase;

namespace Tests.LPTuner
{
    /// <summary>
    /// Builds the tuner's start state behind the licence check: the shipped settings document
    /// (sessions in a temp folder), permissions and online codes set by the test's own call, and a
    /// main window made by the program's own CreateTopLevelForm.
    /// </summary>
    public static class ShellFixture
    {
        public static MFGInfo Mfg(string storage = "TUNER_TEST")
        {
            return new MFGInfo(null)
            {
                ProductName = "TUNER",
                ProductStorageLocation = storage,
                LicenseFileName = "TUNER.lic",
                SingleProductId = 123808,
                CommDlls = new[] { "ABComm.dll", "DVComm.dll", "NorteVik.dll" }
            };
        }

        public static XmlDocument Settings(string sessionDir, string licenseType = "Node", string licenseLocation = "")
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml"));
            doc.SelectSingleNode("//FileLocations").Attributes["saveSessionLocation"].Value = sessionDir;
            XmlNode lic = doc.SelectSingleNode("//LicenseOptions");
            lic.Attributes["LicenseType"].Value = licenseType;
            lic.Attributes["NetworkLocation"].Value = licenseLocation;
            return doc;
        }

        /// <summary>The settings saved where the configuration tool writes them and the program reads them; returns that folder.</summary>
        public static string SaveSettings(MFGInfo mfg, string sessionDir)
        {
            string settingsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Loopwise Systems", mfg.ProductStorageLocation);
            Directory.CreateDirectory(settingsDir);
            Settings(sessionDir).Save(Path.Combine(settingsDir, "settings.xml"));
            return settingsDir;
        }

        public static string TempDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "lptuner_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        public static ConfigData Config(MFGInfo mfg, string sessionDir, bool online, bool offline, bool stats, bool browse)
        {
            ConfigData c = new ConfigData(mfg, Settings(sessionDir));
            c.Permissions.Online = online;
            c.Permissions.Offline = offline;
            c.Permissions.Stats = stats;
            c.Permissions.Browse = browse;
            mfg.SetOnlineCodes(new[] { "mfgAB", "mfgDeltaV", "mfgYokogawa" });
            return c;
        }

        public static RibbonForm1 Window(ConfigData config, MFGInfo mfg)
        {
            PagesFixture.ProgramFolders();
            RibbonForm1 f = RibbonForm1.CreateTopLevelForm(config, mfg, null);
            Application.DoEvents();
            return f;
        }

        public static T Field<T>(object o, string name)
        {
            Type t = o.GetType();
            while (t != null)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
                t = t.BaseType;
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>A click on a ribbon item, as its control on the ribbon gives it.</summary>
        public static void Click(RibbonItem item)
        {
            typeof(RibbonItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// The program reads the loop signatures from Loop_Signatures beside it, here the test host:
        /// places the copy of the test output there when missing; returns the folder placed or null.
        /// </summary>
        public static string PlaceSignatures()
        {
            string target = Path.Combine(Application.StartupPath, "Loop_Signatures");
            if (Directory.Exists(target)) return null;
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Loop_Signatures")))
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)));
            return target;
        }

        /// <summary>Runs the message loop for a while (timers, OPC updates).</summary>
        public static void Pump(double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>Closes every tuner window without the exit question.</summary>
        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // as the window's own closing does: its coordinator (and connection) goes first
                if (f is RibbonForm1) Field<global::TunerCommBase.Coordination.CommCoordinator>(f, "CommCoord")?.Dispose();
                f.Dispose();
            }
        }
    }
}
