using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Ribbon;
using JalsaLia.ControllerSpecification;
using LP_Tuner;
using TunerCommBase;
using TunerCommBase.Coordination;
using Xunit;

namespace Tests.LPTuner
{
    public class LoopImplementTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();
        readonly string placedSignatures = ShellFixture.PlaceSignatures();

        public void Dispose()
        {
            ShellFixture.CloseAll();
            if (placedSignatures != null) Directory.Delete(placedSignatures, true);
        }

        /// <summary>
        /// Unlike the collect tests' Find, this one also matches c itself. It searches by Name,
        /// depth-first, and returns null when no control has that name.
        /// </summary>
        static Control Find(Control c, string name)
        {
            if (c.Name == name) return c;
            foreach (Control k in c.Controls) { Control f = Find(k, name); if (f != null) return f; }
            return null;
        }

        [Fact]
        public void Implement_WritesTheRecommendedTuningsToTheControllerAndTheLog()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            // Set before the window is created, so the session starts with tuning writes allowed.
            config.CanChangeTunings = true;
            RibbonForm1 w = RibbonForm1.CreateTopLevelForm(config, mfg, new ReadOnlyCollection<string>(new[] { "/L:[PLC1]TIC100" }));
            ShellFixture.Pump(1);
            CommCoordinator coord = ShellFixture.Field<CommCoordinator>(w, "CommCoord");
            StaticData stat = ShellFixture.Field<StaticData>(w, "Static");

            // the tune step's recommendation
            pid.StdParams rec = new pid.StdParams();
            rec.PTerm = 3.25f; rec.ITerm = 0.75f; rec.DTerm = 0f;
            // The recommendation is put straight onto the current controller, so the tune step
            // itself is not run.
            stat.myPID.CurrentController.RecommendedTuningInfo = rec;

            // the implement step shows the plug-in's tuning plate
            C1Ribbon ribbon = ShellFixture.Field<C1Ribbon>(w, "c1Ribbon1");
            // Tab index 7 is the implement step; half a second of pumping lets the page show
            // before its panel is inspected.
            ribbon.SelectedTabIndex = 7;
            ShellFixture.Pump(0.5);
            Control imp = ShellFixture.Field<Control>(w, "pnlImp");
            Assert.True(imp.Visible);
            Control plate = ShellFixture.Field<Panel>(imp, "panel1").Controls.OfType<TuningPlateBase>().Single();
            // Assert.Same checks that the plate shown is the same instance the current connection
            // holds, not just a plate of the same type.
            Assert.Same(coord.CurrentComm.TuningPlate, plate);

            using (DialogAnswerer answer = new DialogAnswerer("Write Tunings"))
            {
                // Picks the second entry of the confirm box. If a dialog has no cmbConfirm, Find
                // returns null and nothing is set.
                answer.Prepare = f => { ComboBox confirm = (ComboBox)Find(f, "cmbConfirm"); if (confirm != null) confirm.SelectedIndex = 1; };
                ((Button)Find(plate, "btnImplementSuggested")).PerformClick();
                Assert.Contains(answer.Captions, c => c.StartsWith("Confirm Tuning Change"));
            }
            // Two seconds of pumping let the written tunings reach the live data before they are
            // read.
            ShellFixture.Pump(2);

            // Compared to 3 decimal places, since the terms are written from float values.
            Assert.Equal(3.25, coord.CurrentComm.LiveData.PTerm, 3);
            Assert.Equal(0.75, coord.CurrentComm.LiveData.ITerm, 3);
            XmlDocument log = new XmlDocument();
            log.Load(Path.Combine(dir, "TuningLog.xml"));
            // Only the last TuningEvent is checked, so earlier entries already in the log do not
            // affect the result.
            XmlNode entry = log.SelectNodes("//TuningEvent").Cast<XmlNode>().Last();
            Assert.Equal("[PLC1]TIC100", entry["loopid"].InnerText);
            Assert.Contains("3.25", entry["tunings"].InnerText);
        }
    }
}
