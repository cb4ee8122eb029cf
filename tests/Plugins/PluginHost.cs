using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Plugins
{
    /// <summary>
    /// The tuner loads its comm plug-ins by file name from the folder of the entry exe
    /// (CommCoordinator.AddProvider). Under the test host the test domain has no entry assembly, so
    /// this arranges one: an empty exe is written to a temp folder, the plug-in DLLs of the test
    /// output are copied beside it, and the exe is run once in this domain, which makes it the
    /// domain's entry assembly.
    /// </summary>
    static class PluginHost
    {
        public static readonly string[] PluginDlls = { "ABComm.dll", "DVComm.dll", "NorteVik.dll" };

        static string entryFolder;

        public static string EntryFolder
        {
            get
            {
                lock (PluginDlls)
                {
                    if (entryFolder == null) entryFolder = Arrange();
                    return entryFolder;
                }
            }
        }

        static string Arrange()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null) return Path.GetDirectoryName(entry.Location);

            string dir = Path.Combine(Path.GetTempPath(), "lptuner-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string dll in PluginDlls)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(dir, dll));

            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PluginTestEntry"), AssemblyBuilderAccess.Save, dir);
            ModuleBuilder mb = ab.DefineDynamicModule("PluginTestEntry", "PluginTestEntry.exe");
            TypeBuilder tb = mb.DefineType("Program", TypeAttributes.Public | TypeAttributes.Class);
            MethodBuilder main = tb.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            tb.CreateType();
            ab.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            ab.Save("PluginTestEntry.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, "PluginTestEntry.exe"));
            return dir;
        }

        /// <summary>
        /// Runs the action while answering every modal dialog it opens (message boxes) with the
        /// given result, as a user would; returns the titles of the dialogs answered.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var titles = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        titles.Add(f.Text);
                        f.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
                PumpUntil(() => false, 300);
            }
            return titles;
        }

        /// <summary>
        /// Pumps the UI messages of this thread (OPC callbacks arrive through them) until the
        /// condition holds or the time is up.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}
