using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using JalsaLia;
using LP_Tuner;
using TunerCommBase;

namespace Tests.LPTuner
{
    /// <summary>
    /// A main window past the licence check with a loop's data imported from a file, as the welcome
    /// step and the import step hand it on: the welcome button starts the session, the program's
    /// parser reads the log file the test writes, and the import step's columns are chosen.
    /// </summary>
    static class PagesFixture
    {
        public static readonly DateTime Start = new DateTime(2020, 1, 1, 8, 0, 0);

        /// <summary>
        /// The program reads its run-time folders (Resources, Loop_Signatures) beside
        /// Application.StartupPath, which under the test host is the host's folder: they are copied
        /// there from the test output folder, where the build puts them beside the program.
        /// </summary>
        public static void ProgramFolders()
        {
            string host = Application.StartupPath, output = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string folder in new[] { "Resources", "Loop_Signatures" })
            {
                string from = Path.Combine(output, folder), to = Path.Combine(host, folder);
                if (!Directory.Exists(from) || Path.GetFullPath(from) == Path.GetFullPath(to)) continue;
                Directory.CreateDirectory(to);
                foreach (string f in Directory.GetFiles(from))
                    File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
            }
        }

        /// <summary>With numericTime the time column holds seconds, as the file's TIME UNITS SEC line says.</summary>
        public static RibbonForm1 FileSession(string dir, bool stats, double[] co, double[] pv, double[] sp, double sampleSeconds = 1, int spColumn = 2, string controllerXml = null, bool numericTime = false, int pvColumn = 1)
        {
            StringBuilder log = new StringBuilder((numericTime ? "TIME UNITS SEC\n" : "") + "Time,CO,PV,SP\n");
            for (int i = 0; i < pv.Length; i++)
                log.AppendLine(string.Format(CultureInfo.InvariantCulture, numericTime ? "{4},{1},{2},{3}" : "{0:yyyy-MM-dd HH:mm:ss},{1},{2},{3}",
                    Start.AddSeconds(i * sampleSeconds), co[i], pv[i], sp[i], i * sampleSeconds));
            string file = Path.Combine(dir, "loop.csv");
            File.WriteAllText(file, log.ToString());

            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, false, true, true, false);
            if (controllerXml != null)
            {
                // one more controller in the settings' quick list
                System.Xml.XmlDocument doc = ShellFixture.Settings(dir);
                System.Xml.XmlDocumentFragment more = doc.CreateDocumentFragment();
                more.InnerXml = controllerXml;
                doc.SelectSingleNode("//Controllers").AppendChild(more);
                config = new ConfigData(mfg, doc);
                config.Permissions.Offline = config.Permissions.Stats = true;
            }
            RibbonForm1 w = ShellFixture.Window(config, mfg);
            w.Width = 1200; w.Height = 900;
            Application.DoEvents();

            // the welcome step's "from file" start: its file dialog is answered with the log file
            TunerPanelBase welcome = ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome");
            ShellFixture.Field<OpenFileDialog>(welcome, "openFileDialog1").FileName = file;
            using (new Dialogs { OpenFile = true })
                ShellFixture.Click(ShellFixture.Field<RibbonButton>(welcome, stats ? "rbtnStats" : "ribbonButton2"));

            // the import step's column choice
            StaticData st = Static(w);
            st.coCol = 0; st.pvCol = pvColumn; st.spCol = spColumn;
            w.pnlDImport.SetDataColumns(0, pvColumn, spColumn);
            Application.DoEvents();
            return w;
        }

        public static T Page<T>(RibbonForm1 w, string field) { return ShellFixture.Field<T>(w, field); }

        /// <summary>Raises a ribbon split button's drop-down, as opening it on the ribbon does.</summary>
        public static void DropDown(RibbonItem item)
        {
            item.GetType().GetMethod("RaiseDropDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(item, null);
            Application.DoEvents();
        }

        public static StaticData Static(RibbonForm1 w) { return ShellFixture.Field<StaticData>(w, "Static"); }

        public static ConfigData Config(RibbonForm1 w) { return ShellFixture.Field<ConfigData>(w, "Config"); }

        /// <summary>The main window's Next button.</summary>
        public static void Next(RibbonForm1 w)
        {
            ShellFixture.Field<Button>(w, "btn_Next").PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Closes, on the UI thread, each message box (and each other dialog of the named types) that
        /// the code under test opens, keeping their texts, so no test waits for a user.
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 50 };
            public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

            /// <summary>Accept a file dialog with the file name it was given.</summary>
            public bool OpenFile;

            /// <summary>The name typed into the statistics page's save-view dialog before Save.</summary>
            public string ViewName;

            internal static T Find<T>(Control c, Func<T, bool> match) where T : Control
            {
                foreach (Control k in c.Controls)
                {
                    if (k is T t && match(t)) return t;
                    T inner = Find(k, match);
                    if (inner != null) return inner;
                }
                return null;
            }

            private static Button OpenButton(Control c)
            {
                foreach (Control k in c.Controls)
                {
                    if (k is Button b && (b.Text == "&Open" || b.Text == "Open")) return b;
                    Button inner = OpenButton(k);
                    if (inner != null) return inner;
                }
                return null;
            }

            public Dialogs(params string[] otherDialogs)
            {
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        string type = f.GetType().Name;
                        Button open = OpenFile ? OpenButton(f) : null;
                        if (open != null) { open.PerformClick(); break; }
                        if (ViewName != null && type == "frm_SaveStatViewDialog")
                        {
                            Find<ComboBox>(f, x => true).Text = ViewName;
                            Find<Button>(f, x => x.Text == "Save").PerformClick();
                            break;
                        }
                        if (!type.Contains("MessageBox") && Array.IndexOf(otherDialogs, type) < 0) continue;
                        var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        Texts.Add(type + ": " + (text == null ? f.Text : (string)text.GetValue(f)));
                        Console.WriteLine("dialog " + Texts[Texts.Count - 1]);
                        f.Close();
                        break;
                    }
                };
                timer.Start();
            }

            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Pumps the message loop until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }
    }
}
