/*
 * Checks the pid class's IMC tunings for one FOPDT process against hand-worked numbers, how those
 * tunings are written in each quick-list controller's form, which models, names and gains are
 * refused, and the closed-loop responses that Response draws from the raw tunings. Each test
 * starts from a fresh pid built by Controller, which loads the XML quick list, selects "Ideal
 * PID", then sets the model, time units, the three model parameters and tauC.
 */
using System;
using System.Xml;
using JalsaLia;
using JalsaLia.ControllerSpecification;
using JalsaLia.Enums.Modeling;
using Xunit;

namespace Tests.JalsaLiaTests
{
    public class TuningTests
    {
        /// <summary>
        /// The three controllers differ in form, gain-or-band, reset form and time units; tests
        /// select them by pidName.
        /// </summary>
        private const string QuickList =
            "<QuickList>" +
            "<Controller pidName=\"Ideal PID\" pidForm=\"0\" filterForm=\"0\" GainOrPBand=\"0\" propOn=\"0\" resetForm=\"0\" derivOn=\"1\" TiUnits=\"1\" TdUnits=\"1\" />" +
            "<Controller pidName=\"Band Independent\" pidForm=\"2\" GainOrPBand=\"1\" TiUnits=\"1\" TdUnits=\"1\" />" +
            "<Controller pidName=\"Rate in minutes\" pidForm=\"0\" resetForm=\"1\" TiUnits=\"60\" TdUnits=\"60\" />" +
            "</QuickList>";

        /// <summary>A pid as the tuning page sets it up: FOPDT Kp 2, tau 30 s, dead time 10 s.</summary>
        internal static pid Controller(double tauC)
        {
            var doc = new XmlDocument();
            doc.LoadXml(QuickList);
            var p = new pid(doc.GetElementsByTagName("Controller"));
            p.SetCurrentController("Ideal PID");
            p.ModelOrder = ModelTypes.FOPDT;
            p.DataTimeUnits = TimeUnits.Sec;
            p.Params[0] = 2;
            p.Params[1] = 30;
            p.Params[2] = 10;
            p.tauC = tauC;
            return p;
        }

        [Fact]
        public void TuningsFollowTheImcRulesForTheModel()
        {
            pid p = Controller(20);
            // PI: Kc = tau / (Kp (theta + tauC)), TauI = tau; PID: Kc = (tau + theta/2) / (Kp (tauC + theta/2)).
            Assert.Equal(0.5, p.displaytunings.PIKc, 6);
            Assert.Equal(30, p.displaytunings.PITauI, 6);
            // Worked: PID Kc = (30 + 5) / (2 × (20 + 5)) = 35/50 = 0.7, and PID TauI = 30 + 10/2 =
            // 35.
            Assert.Equal(0.7, p.displaytunings.PIDKc, 6);
            Assert.Equal(35, p.displaytunings.PIDTauI, 6);
            // 300/70 equals tau × theta / (2 tau + theta) = 30 × 10 / (60 + 10).
            Assert.Equal(300.0 / 70, p.displaytunings.PIDTauD, 6);
            // The slider bounds: aggressive max(0.3 tau, 2.4 theta) = 24, moderate 24 * sqrt(100/9).
            Assert.Equal(80, p.ModerateTauC, 6);
        }

        [Theory]
        [InlineData(ModelTypes.FOPDTint, 0)]     // below 10 on the integrating scale
        [InlineData(ModelTypes.SOPDTintCO, 20)]  // the same scale for the second-order integrating model
        public void AnIntegratingModelsSliderReadsBackWhereItWasSet(ModelTypes model, int pos)
        {
            pid p = Controller(20);
            p.ModelOrder = model;
            // On these integrating models, setting the slider and reading it back gives the same
            // position.
            p.SliderPos = pos;
            Assert.Equal(pos, p.SliderPos);
        }

        [Fact]
        public void TuningsAreWrittenInTheControllersOwnForm()
        {
            pid p = Controller(20);
            // The controller is selected again after the span change, before the display tunings
            // are read.
            p.PVMax = 200;   // PV span 200 over CO span 100 doubles every gain
            p.SetCurrentController("Ideal PID");
            Assert.Equal(1.0, p.displaytunings.PIKc, 6);
            // The raw tunings stay in process units, so they keep the unscaled 0.5.
            Assert.Equal(0.5, p.dRawtunings.PIKc, 6);

            p.PVMax = 100;
            p.SetCurrentController("Band Independent");
            // A band controller shows 100 / Kc = 200 in place of the gain.
            Assert.Equal(100 / 0.5, p.displaytunings.PIKc, 6);        // proportional band
            Assert.Equal(0.5 / 30, p.displaytunings.PITauI, 6);       // integral gain Kc / TauI

            p.SetCurrentController("Rate in minutes");
            // With TiUnits 60 and resetForm 1, a 30 s TauI reads as 60/30 = 2 repeats per minute.
            Assert.Equal(60.0 / 30, p.displaytunings.PITauI, 6);      // repeats per minute
        }

        [Fact]
        public void ModelsWithoutTuningRulesAreRefused()
        {
            pid p = Controller(20);
            var e = Assert.Throws<Exception>(() => p.ModelOrder = ModelTypes.SOPDT);
            Assert.Equal("Tunings can not be Obtained for this model type", e.Message);
            Assert.Throws<Exception>(() => p.SetCurrentController("No such controller"));
            p.Params[0] = 0;
            // With a process gain of 0, assigning tauC throws.
            Assert.Throws<Exception>(() => p.tauC = 20);
        }

        [Fact]
        public void ResponseSimulatesTheClosedLoopSetPointStep()
        {
            // Only index 1 is set, and the assertions read stats[1].
            bool[] pi = { false, true, false, false, false };
            var moderate = new Response();
            // A tauC of 80 matches the moderate slider bound; a tauC of 10 is below the aggressive
            // bound of 24.
            pid p = Controller(80);
            moderate.Draw(600, p, p.dRawtunings, pi, 0, true, false, null, 0, true, false, 1);
            var aggressive = new Response();
            pid q = Controller(10);
            aggressive.Draw(600, q, q.dRawtunings, pi, 0, true, false, null, 0, true, false, 1);

            Response.performaceStats m = moderate.stats[1], a = aggressive.stats[1];
            Assert.True(m.SettlingTime > 0, "the moderate PI loop settles");
            Assert.True(m.PercentOvershoot < 5, "moderate tuning barely overshoots: " + m.PercentOvershoot);
            Assert.True(a.PercentOvershoot > m.PercentOvershoot + 5, "aggressive tuning overshoots more: " + a.PercentOvershoot);
            Assert.True(a.IAE < m.IAE, "aggressive tuning closes the error sooner");

            // a load disturbance moves no set point: it has no percent overshoot
            aggressive.Draw(600, q, q.dRawtunings, pi, 0, true, false, null, 0, true, true, 1);
            // -1 is the overshoot value recorded when there is no set-point step.
            Assert.Equal(-1, aggressive.stats[1].PercentOvershoot);
        }
    }
}
