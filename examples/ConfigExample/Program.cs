using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using AdminToolBase;
using AdminToolBase.TabPanels;
using LicensingFunctions.Provider;
using TunerCommBase;

namespace ConfigExample
{
    /// <summary>
    /// The host part of a configuration tool: the product's MFGInfo and the six settings panels in
    /// one window. Save writes settings.xml where the tuner reads it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            // the same product as the tuner's own start (LP_Tuner/src/Program.cs): no default
            // online code, the licence grants the manufacturers
            MFGInfo mfg = new MFGInfo(null, new BasicLicenseInfoProvider())
            {
                ProductName = "TUNER",
                BaseProductName = "TUNER",
                EXEName = "LP_Tuner.exe",
                ProductStorageLocation = "TUNER",
                LicenseFileName = "TUNER.lic",
                SingleProductId = 123808,
                AcceptableProductIds = new System.Collections.Generic.List<int> { 123808 },
                CommDlls = new[] { "ABComm.dll", "DVComm.dll", "NorteVik.dll" }
            };

            // where ConfigData.LoadSettings reads it
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Loopwise Systems", mfg.ProductStorageLocation, "settings.xml");
            XmlDocument settings = new XmlDocument();
            // until the first save, the program's default settings (LP_Tuner/settings.xml, copied beside this one)
            settings.Load(File.Exists(file) ? file : Path.Combine(Application.StartupPath, "settings.xml"));
            try { Password.XMLDecrypt(settings); } catch { }
            if (settings.GetElementsByTagName("EncryptMe").Count == 0)
                settings.DocumentElement.AppendChild(settings.CreateElement("EncryptMe"));

            GlobalInfo shared = new GlobalInfo();
            // the licence panel first: it sets the level and online codes the others follow
            UserControl[] panels = { new LicenseOptionsPanel_v2(), new GeneralApplicationSettingsPanel(), new UsersPanel(),
                                     new TrendOptionsPanel(), new CommPanel(), new AlgorithmsPanel() };
            string[] titles = { "License", "General", "Users", "Trends", "Servers", "Algorithms" };

            Form window = new Form { Text = "TUNER Configuration", Width = 760, Height = 640 };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            for (int i = 0; i < panels.Length; i++)
            {
                IXML p = (IXML)panels[i];
                p.SharedInfo = shared;
                p.myMFGInfo = mfg;
                p.Settings = settings;
                TabPage page = new TabPage(titles[i]) { AutoScroll = true };
                page.Controls.Add(panels[i]);
                tabs.TabPages.Add(page);
            }
            foreach (IXML p in panels) p.ReadFromSettings();

            EventHandler save = delegate
            {
                foreach (IXML p in panels) p.WriteToSettings();
                XmlNode level = settings.GetElementsByTagName("TunerLevel")[0]
                    ?? settings.DocumentElement.AppendChild(settings.CreateElement("TunerLevel"));
                level.InnerText = shared.LicenseLevel.ToString();
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                settings.Save(file);
            };
            shared.PleaseSaveSettings += save;

            Button btnSave = new Button { Text = "&Save", Dock = DockStyle.Bottom };
            btnSave.Click += save;
            window.Controls.Add(tabs);
            window.Controls.Add(btnSave);
            Application.Run(window);
        }
    }
}
