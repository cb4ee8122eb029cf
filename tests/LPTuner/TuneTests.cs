using System;
using System.Linq;
using System.Windows.Forms;
using JalsaLia;
using LP_Tuner;
using TunerCommBase;
using Xunit;

namespace Tests.LPTuner
{
    /// <summary>The tune step after a model fit: the simulated closed loop and its scores.</summary>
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

        /// <summary>A value typed into the tuning panel's tauC box and Enter pressed, as a user types it.</summary>
        static void TypeTauC(TuningAdjustBase adjust, string text)
        {
            Control box = ShellFixture.Field<Control>(adjust, "txtTauC");
            box.Text = text;
            typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box as TextBox ?? box.Controls.OfType<TextBox>().First(), new object[] { new KeyPressEventArgs('\r') });
            Application.DoEvents();
        }

        /// <summary>The tauC box, the recommended PI gain and the statistics row show the pid's present tauC.</summary>
        static void AssertInAgreement(StaticData st, Page4_TuneTest tune, TuningAdjustBase adjust)
        {
            string kc = Math.Abs(st.myPID.displaytunings.PIKc).ToString("G4");
            Assert.Equal(st.myPID.tauC.ToString("G4"), ShellFixture.Field<Control>(adjust, "txtTauC").Text);
            Assert.Equal(st.myPID.SliderPos, ShellFixture.Field<TrackBar>(adjust, "tbTauC").Value);
            Assert.Equal(kc, ShellFixture.Field<Label>(adjust, "lblKc").Text);
            Assert.Equal(kc, ((JalsaLia.ControllerSpecification.pid.StdParams)st.myPID.CurrentController.RecommendedTuningInfo).PTerm.ToString("G4"));
            Assert.Equal(st.PerformanceStats[adjust.SelectedPID].SettlingTime.ToString("G3"), ShellFixture.Field<Label>(tune, "lblStat01").Text);
        }

        [Fact]
        public void Tune_TheSimulatedResponseSettlesAndItsScoresFollowTheClosedLoopTimeConstant()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = TuneStep(dir);
            StaticData st = PagesFixture.Static(w);
            Page4_TuneTest tune = ShellFixture.Field<Page4_TuneTest>(w, "pnlTune");
            TuningAdjustBase adjust = ShellFixture.Field<TuningAdjustBase>(tune, "TuningsAdjust");
            int pi = adjust.SelectedPID;

            Response.performaceStats moderate = st.PerformanceStats[pi];
            Console.WriteLine("TUNE tauC " + st.myPID.tauC + " settle " + moderate.SettlingTime + " iae " + moderate.IAE + " rsf " + moderate.RSF + " os " + moderate.PercentOvershoot);
            Assert.True(moderate.RSF >= 1);                                   // stable
            Assert.InRange(moderate.SettlingTime, 0.1, 10 * (20 + 5) / 60.0);   // settles within a few process times (minutes)
            Assert.True(st.myPID.displaytunings.PIKc > 0);

            // a slower closed loop typed into the tauC box: the page redraws and its scores follow
            string typed = (st.myPID.tauC * 3).ToString("G4");
            TypeTauC(adjust, typed);
            Assert.Equal(typed, st.myPID.tauC.ToString("G4"));
            Response.performaceStats slow = st.PerformanceStats[pi];
            Console.WriteLine("TUNE tauC " + st.myPID.tauC + " settle " + slow.SettlingTime + " iae " + slow.IAE);
            Assert.True(slow.SettlingTime > moderate.SettlingTime);
            Assert.True(slow.IAE > moderate.IAE);
            AssertInAgreement(st, tune, adjust);

            // the slider moved: box, gains and scores follow it too
            ShellFixture.Field<TrackBar>(adjust, "tbTauC").Value += 10;
            Application.DoEvents();
            AssertInAgreement(st, tune, adjust);

            // the step saved with the session and restored keeps its tunings when it is shown again
            var session = new System.Xml.XmlDocument();
            tune.AddSaveData(session.AppendChild(session.CreateElement("Session")));
            tune.RestoreFromXml(session.DocumentElement.FirstChild);
            string restored = st.myPID.tauC.ToString("G4");
            tune.Visible = false;
            tune.Visible = true;
            Assert.Equal(restored, st.myPID.tauC.ToString("G4"));
            Assert.Empty(dialogs.Texts);
        }
    
        [Fact]
        public void Tune_AnImcControllerGetsItsPanelAndTheRecommendedModel()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = FitTests.FitStep(dir, FitTests.ImcController);
            StaticData st = PagesFixture.Static(w);
            Page4_TuneTest tune = ShellFixture.Field<Page4_TuneTest>(w, "pnlTune");

            // the controller chosen before the tune step, as from the import step's controller menu:
            // the tune step's first show sets its panel up twice
            st.myPID.SetCurrentController("IMC Test");
            st.pidLookupName = "IMC Test";
            FitTests.WaitForFits(w);
            PagesFixture.Next(w);

            TuningAdjustBase adjust = Assert.IsType<IMCTuningAdjust>(ShellFixture.Field<TuningAdjustBase>(tune, "TuningsAdjust"));
            var imc = Assert.IsType<JalsaLia.ControllerSpecification.pid.IMCParams>(st.myPID.CurrentController.RecommendedTuningInfo);
            Console.WriteLine("IMC " + imc.Gain + " " + imc.TimeConst + " " + imc.DeadTime + " " + imc.RespTC + " tauC " + st.myPID.tauC);
            Assert.InRange(imc.Gain, 1.8, 2.2);
            Assert.InRange(imc.TimeConst, 17, 23);        // the controller's model is in seconds
            Assert.InRange(imc.DeadTime, 4, 7);
            Assert.False(imc.IntegratingProcess);
            float respTC = imc.RespTC;
            // a slower closed loop on the panel's slider: the box follows, and the statistics row shows the IMC curve's
            ShellFixture.Field<TrackBar>(adjust, "tbTauC").Value += 10;
            Application.DoEvents();
            Assert.True(((JalsaLia.ControllerSpecification.pid.IMCParams)st.myPID.CurrentController.RecommendedTuningInfo).RespTC > 1.5 * respTC);
            Assert.Equal(st.myPID.tauC.ToString("G4"), ShellFixture.Field<TextBox>(adjust, "txtTauC").Text);
            Assert.Equal(st.PerformanceStats[5].SettlingTime.ToString("G3"), ShellFixture.Field<Label>(tune, "lblStat01").Text);

            // a faster one typed into the box: the slider moves to its position and the tauC stays as typed
            TypeTauC(adjust, "0.3");
            Assert.Equal(0.3, st.myPID.tauC, 6);
            Assert.Equal(st.myPID.SliderPos, ShellFixture.Field<TrackBar>(adjust, "tbTauC").Value);
            Assert.Empty(dialogs.Texts);
        }
    }
}
