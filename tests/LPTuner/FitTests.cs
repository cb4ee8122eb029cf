using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using JalsaLia;
using LP_Tuner;
using TunerCommBase;
using Tests.JalsaLiaTests;
using Xunit;

namespace Tests.LPTuner
{
    /// <summary>The model-fit step of a tuning session from a file (issue 9).</summary>
    public class FitTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();

        public void Dispose() { ShellFixture.CloseAll(); }

        /// <summary>Step data of a known FOPDT process (gain 2, time constant 20 s, dead time 5 s), at the fit step.</summary>
        internal static RibbonForm1 FitStep(string dir)
        {
            LoopData.Fopdt(2, 20, 5, 600, out double[] co, out double[] pv);
            RibbonForm1 w = PagesFixture.FileSession(dir, false, co, pv, pv);
            PagesFixture.Next(w);
            Assert.True(Fit(w).Visible);
            return w;
        }

        internal static Page3_mFit Fit(RibbonForm1 w) { return ShellFixture.Field<Page3_mFit>(w, "pnlmFit"); }

        internal static List<mFitDataTag> Windows(RibbonForm1 w) { return ShellFixture.Field<List<mFitDataTag>>(Fit(w), "fits"); }

        internal static void WaitForFits(RibbonForm1 w)
        {
            Assert.True(PagesFixture.WaitFor(() => Windows(w).TrueForAll(f =>
                f.myStatus == mFitDataTag.FitStatus.Complete || f.myStatus == mFitDataTag.FitStatus.Error), 120));
            PagesFixture.WaitFor(() => false, 1);
        }

        [Fact]
        public void Fit_FindsTheModelTheStepDataWasMadeFrom()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = FitStep(dir);
            WaitForFits(w);

            Assert.Single(Windows(w));
            Assert.Equal(mFitDataTag.FitStatus.Complete, Windows(w)[0].myStatus);
            double[] p = PagesFixture.Static(w).Params;
            Console.WriteLine("FIT " + string.Join(" ", p));
            Assert.InRange(p[0], 1.8, 2.2);
            Assert.InRange(p[1], 17, 23);
            Assert.InRange(p[2], 4, 6);
            // the composite model lets the session go on to the tune step
            Assert.True(Fit(w).OkToGoToNextStep);
            Assert.Equal("Complete", ShellFixture.Field<SheetView>(Fit(w), "sht1").Cells[0, 6].Text);
        }
    }
}
