/*
 * Exercises the tuner's statistics page with loop data written to a file, checking its spectrum
 * and correlation charts, the stiction gauge, the saved views and its unit conversions. Most tests
 * build a session through StatsStep, which generates 1200 samples, opens them as a file session in
 * a temporary folder and moves on to the statistics page. Private controls are reached by field
 * name through ShellFixture.Field, and PagesFixture.Dialogs records message texts, which the tests
 * expect to stay empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using JalsaLia;
using LP_Tuner;
using LP_Tuner.Forms;
using TunerCommBase;
using Tests.JalsaLiaTests;
using Xunit;

namespace Tests.LPTuner
{
    /// <summary>The statistics step of a statistics session from a file.</summary>
    public class StatsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder for session
        /// files.
        /// </summary>
        readonly string dir = ShellFixture.TempDir();

        /// <summary>
        /// Runs after each test and closes the windows it opened, so the next test starts with no
        /// session open.
        /// </summary>
        public void Dispose() { ShellFixture.CloseAll(); }

        /// <summary>
        /// Passing -1 as spColumn or pvColumn is how the tests below build a file without that
        /// column.
        /// </summary>
        private static Page2_Statistics StatsStep(string dir, double stickband, double loadPeriod, int spColumn = 2, int pvColumn = 1)
        {
            LoopData.Loop(stickband, loadPeriod, 1200, out double[] co, out double[] pv, out double[] sp);
            RibbonForm1 w = PagesFixture.FileSession(dir, true, co, pv, sp, 1, spColumn, null, false, pvColumn);
            PagesFixture.Next(w);
            Assert.True(w.pnlStats.Visible);
            return w.pnlStats;
        }

        [Fact]
        public void Statistics_ASineOscillationPeaksInThePowerSpectrumAtItsFrequency()
        {
            using var dialogs = new PagesFixture.Dialogs();
            // Stickband 0 with a load period of 60 is the case the peak check below expects to
            // repeat every 60 samples.
            Page2_Statistics page = StatsStep(dir, 0, 60);

            JalsaLia.PowerSpectrum ps = ShellFixture.Field<JalsaLia.PowerSpectrum>(page, "powerSpectrum1");
            Assert.True(ps.Subsets.Count > 0);
            double[] power = ps.Subsets[0].data;
            // the bin of the largest power above the lowest bins, in cycles per sample (as the chart computes it)
            int peak = Enumerable.Range(3, power.Length - 4).OrderByDescending(i => power[i]).First();
            // Bin i stands for i / (2 * (Length - 1)) cycles per sample, so its period is the
            // inverse; with 601 bins a 60-sample period peaks at bin 2 * 600 / 60 = 20.
            double period = 2.0 * (power.Length - 1) / peak;
            // Allows about one sample of error either way, since the peak can only fall on whole
            // bins.
            Assert.InRange(period, 59, 61);
            Assert.Empty(dialogs.Texts);

            // the report's copies of the charts are kept
            StaticData st = PagesFixture.Static(page.FindForm() as RibbonForm1);
            Assert.NotNull(st.StatisticsConfiguration.BMP_PowerSpectrum);
            Assert.NotNull(st.StatisticsConfiguration.BMP_Correlation);
            Assert.NotNull(st.StatisticsConfiguration.BMP_Stiction);
        }

        /// <summary>The indication the stiction gauge shows.</summary>
        private static float Stiction(Page2_Statistics page)
        {
            Stiction_Panel panel = ShellFixture.Field<Stiction_Panel>(page, "pnl_StictionCalculation");
            return ShellFixture.Field<JalsaLia.UIElements.horizontalGauge_1>(panel, "gauge").Value;
        }

        [Fact]
        public void Stiction_AStickyValveGivesAHigherIndicationThanASmoothOne()
        {
            using var dialogs = new PagesFixture.Dialogs();
            float smooth = Stiction(StatsStep(dir, 0, 60));
            // The first session is closed before the second opens, and the second gets a fresh
            // folder, so the sessions do not share windows or files.
            ShellFixture.CloseAll();
            float sticky = Stiction(StatsStep(ShellFixture.TempDir(), 2, 0));

            // The margin of 20 keeps the check clear of noise in the gauge; the message carries
            // both readings for a failure.
            Assert.True(sticky > smooth + 20, "sticky " + sticky + ", smooth " + smooth);
        }

        [Fact]
        public void Stiction_WithoutASetPointColumnTheWarningTakesTheGaugesPlace()
        {
            using var dialogs = new PagesFixture.Dialogs();
            Page2_Statistics page = StatsStep(dir, 2, 0, -1);
            // The warning is checked after the stiction view is switched on.
            ShellFixture.Field<RibbonToggleButton>(page, "rbtn_Show_Stiction").Pressed = true;
            Stiction_Panel stiction = ShellFixture.Field<Stiction_Panel>(page, "pnl_StictionCalculation");

            Assert.True(stiction.ShowWarningLabel);
            Assert.Contains("to be specified", stiction.StictionWarningText);
            // The stiction bitmap for the report is still kept when only the warning is shown.
            Assert.NotNull(PagesFixture.Static((RibbonForm1)page.FindForm()).StatisticsConfiguration.BMP_Stiction);
            Assert.Empty(dialogs.Texts);
        }

        [Fact]
        public void Statistics_WithoutAPvColumnTheOtherColumnsStillGetTheirs()
        {
            using var dialogs = new PagesFixture.Dialogs();
            Page2_Statistics page = StatsStep(dir, 0, 60, 2, -1);

            Assert.NotNull(PagesFixture.Static((RibbonForm1)page.FindForm()).StatisticsConfiguration.BMP_Histograms);
            // the window of the PV's derived statistics has nothing to adjust
            ShellFixture.Click(ShellFixture.Field<RibbonButton>(page, "rb_AdjustWindow"));
            Assert.Empty(dialogs.Texts);
        }

        [Fact]
        public void ViewManager_ASavedViewRestoresItsLayout()
        {
            using var dialogs = new PagesFixture.Dialogs { ViewName = "No table" };
            Page2_Statistics page = StatsStep(dir, 0, 60);
            SplitContainer topBottom = ShellFixture.Field<SplitContainer>(page, "split_TopBottom");
            RibbonToggleButton showTable = ShellFixture.Field<RibbonToggleButton>(page, "rbtn_Show_StatsTable");

            showTable.Pressed = false;
            // Hiding the table collapses the top panel, and the saved view records that layout.
            Assert.True(topBottom.Panel1Collapsed);
            ShellFixture.Click(ShellFixture.Field<RibbonButton>(page, "rbtn_CreateNewView"));
            Assert.Contains("No table", File.ReadAllText(Path.Combine(dir, "StatViewManager.xml")));

            showTable.Pressed = true;
            Assert.False(topBottom.Panel1Collapsed);
            // The restore list is read only after this drop-down, which is where the test finds
            // the saved view.
            PagesFixture.DropDown(ShellFixture.Field<RibbonSplitButton>(page, "ribbonSplitButton1"));
            RibbonToggleButton saved = ShellFixture.Field<RibbonToggleGroup>(page, "rBtn_RestoreViewList").Items
                .OfType<RibbonToggleButton>().Single(b => b.Text == "No table");
            saved.Pressed = true;

            Assert.True(topBottom.Panel1Collapsed);
            Assert.Empty(dialogs.Texts);
        }

        [Fact]
        public void Statistics_ANumericTimeFileInSecondsGivesLagsInMinutesAndRatesPerHour()
        {
            using var dialogs = new PagesFixture.Dialogs();
            // A fixed seed keeps the data, and so the travel total, the same on every run.
            var rnd = new Random(1);
            double[] co = Enumerable.Range(0, 1200).Select(i => rnd.NextDouble()).ToArray();
            // PV is CO delayed by 15 samples, with its first 15 values held at 0.5, so the
            // correlation peaks at a lag of 15.
            double[] pv = co.Select((c, i) => i >= 15 ? co[i - 15] : 0.5).ToArray(), sp = new double[1200];
            RibbonForm1 w = PagesFixture.FileSession(dir, true, co, pv, sp, 1, 2, null, true);
            PagesFixture.Next(w);

            // the pair the Add Correlation Pairs dialog adds for CO / PV
            JalsaLia.Correlation corr = ShellFixture.Field<JalsaLia.Correlation>(w.pnlStats, "correlation1");
            corr.Subsets.Add(corr.myTags[0], corr.myTags[1], "0|1");
            corr.Compute(corr.myTimeUnits);
            // For an odd point count, mid is the zero-lag point; the search covers 60 points
            // either side of it (121 points).
            int mid = (corr.PeData.Points - 1) / 2, peak = Enumerable.Range(mid - 60, 121).OrderByDescending(i => corr.PeData.Y[0, i]).First();
            // At 1 s per sample, 15 samples are 15 s, which is 0.25 on the minutes axis.
            Assert.Equal(0.25, corr.PeData.X[0, peak], 3);   // 15 s, in the axis' minutes

            // 1199 one-second steps span 1199 / 3600 hours; for example, a total travel of 400
            // gives about 1201 per hour.
            double travelPerHour = pv.Skip(1).Select((v, i) => Math.Abs(v - pv[i])).Sum() / (1199 / 3600.0);
            double shown = double.Parse((string)PagesFixture.Static(w).StatisticsConfiguration.generalStatValues.Rows[0]["Travel/Hr"]);
            Assert.InRange(shown, travelPerHour * 0.999, travelPerHour * 1.001);
        }
    }
}
