using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using TunerCommBase;

namespace LP_Tuner
{
    /// <summary>The program's entry: the product's manufacturer information, then pseudoMain's start.</summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // no default online code: only the licence grants the manufacturers whose servers are offered
            MFGInfo mfg = new MFGInfo(null)
            {
                ProductName = "TUNER",
                ProductStorageLocation = "TUNER",
                LicenseFileName = "TUNER.lic",
                SingleProductId = 123808,
                // the communication plug-ins, beside the program
                CommDlls = new[] { "ABComm.dll", "DVComm.dll", "NorteVik.dll" },
                // the header every report page draws at its top (a blank placeholder beside the program)
                ReportHeader = new System.Drawing.Bitmap(System.IO.Path.Combine(Application.StartupPath, "Resources", "ReportHeader.png"))
            };

            new pseudoMain().LaunchMain(mfg, new ReadOnlyCollection<string>(args));

            // The last tuner window ends the message loop when it closes.
            if (Application.OpenForms.Count > 0) Application.Run();
        }
    }
}
