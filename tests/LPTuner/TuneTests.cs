using System;
using System.Windows.Forms;
using JalsaLia;
using LP_Tuner;
using TunerCommBase;
using Xunit;

namespace Tests.LPTuner
{
    /// <summary>The tune step after a model fit (issue 9): the simulated closed loop and its scores.</summary>
    public class TuneTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();

        public void Dispose() { ShellFixture.CloseAll(); }

        internal static RibbonForm1 TuneStep(string dir)
        {
            RibbonForm1 w = FitTests.FitStep(dir);
            FitTests.WaitForFits(w);
            PagesFixture.Next(w);
            Assert.True(ShellFixture.Field<Page4_TuneTest>(w, "pnlTune").Visible);
            return w;
        }

        [Fact]
        public void Tune_TheSimulatedResponseSettlesAndItsScoresFollowTheClosedLoopTimeConstant()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = TuneStep(dir);
            StaticData st = PagesFixture.Static(w);
            int pi = ShellFixture.Field<TuningAdjustBase>(ShellFixture.Field<Page4_TuneTest>(w, "pnlTune"), "TuningsAdjust").SelectedPID;

            Response.performaceStats moderate = st.PerformanceStats[pi];
            Console.WriteLine("TUNE tauC " + st.myPID.tauC + " settle " + moderate.SettlingTime + " iae " + moderate.IAE + " rsf " + moderate.RSF + " os " + moderate.PercentOvershoot);
            Assert.True(moderate.RSF >= 1);                                   // stable
            Assert.InRange(moderate.SettlingTime, 1, 10 * (20 + 5));          // settles within a few process times
            Assert.True(st.myPID.displaytunings.PIKc > 0);

            // a slower closed loop: the page redraws on the pid's change and its scores follow
            st.myPID.tauC = st.myPID.tauC * 3;
            Application.DoEvents();
            Response.performaceStats slow = st.PerformanceStats[pi];
            Console.WriteLine("TUNE tauC " + st.myPID.tauC + " settle " + slow.SettlingTime + " iae " + slow.IAE);
            Assert.True(slow.SettlingTime > moderate.SettlingTime);
            Assert.True(slow.IAE > moderate.IAE);
            Assert.Empty(dialogs.Texts);
        }
    }
}
