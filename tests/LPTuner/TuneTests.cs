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

        internal static RibbonForm1 TuneStep(string dir, string controllerXml = null)
        {
            RibbonForm1 w = FitTests.FitStep(dir, controllerXml);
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
            Assert.InRange(moderate.SettlingTime, 0.1, 10 * (20 + 5) / 60.0);   // settles within a few process times (minutes)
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
    
        [Fact]
        public void Tune_AnImcControllerGetsItsPanelAndTheRecommendedModel()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = TuneStep(dir, "<Controller pidName=\"IMC Test\" pidForm=\"0\" filterForm=\"0\" GainOrPBand=\"0\" propOn=\"0\" resetForm=\"0\" derivOn=\"0\" TiUnits=\"1\" TdUnits=\"1\" showPIDInfo=\"0\" AdjustPanel=\"IMC\" ShowOffline=\"true\" OnlineAllowed=\"true\" />");
            StaticData st = PagesFixture.Static(w);
            Page4_TuneTest tune = ShellFixture.Field<Page4_TuneTest>(w, "pnlTune");

            // the controller chosen from the page's controller menu
            st.myPID.SetCurrentController("IMC Test");
            Application.DoEvents();

            Assert.IsType<IMCTuningAdjust>(ShellFixture.Field<TuningAdjustBase>(tune, "TuningsAdjust"));
            var imc = Assert.IsType<JalsaLia.ControllerSpecification.pid.IMCParams>(st.myPID.CurrentController.RecommendedTuningInfo);
            Console.WriteLine("IMC " + imc.Gain + " " + imc.TimeConst + " " + imc.DeadTime + " " + imc.RespTC + " tauC " + st.myPID.tauC);
            Assert.InRange(imc.Gain, 1.8, 2.2);
            Assert.InRange(imc.TimeConst, 17, 23);        // the controller's model is in seconds
            Assert.InRange(imc.DeadTime, 4, 7);
            Assert.False(imc.IntegratingProcess);
            float respTC = imc.RespTC;
            st.myPID.tauC = st.myPID.tauC * 2;
            Application.DoEvents();
            Assert.True(((JalsaLia.ControllerSpecification.pid.IMCParams)st.myPID.CurrentController.RecommendedTuningInfo).RespTC > 1.5 * respTC);
            Assert.Empty(dialogs.Texts);
        }
    }
}
