/*
 * Runs the JalsaLia model fit on generated loop data, starting it on its own thread as the
 * model-fit screen does. FitAndWait listens to FitStatusChanged and blocks until the fit reports
 * Complete or Error, within two minutes. It then returns the last status, so each test checks
 * either the fitted parameters or the error text.
 */
using System;
using System.Threading;
using JalsaLia;
using JalsaLia.Enums.Modeling;
using Xunit;

namespace Tests.JalsaLiaTests
{
    public class ModelFitTests
    {
        /// <summary>Starts the fit as the model-fit screen does and waits for it to end.</summary>
        private static mFitDataTag.FitStatus FitAndWait(mFitDataTag fit)
        {
            var done = new ManualResetEventSlim();
            var last = mFitDataTag.FitStatus.Ready;
            // The handler runs on the fit's thread. last keeps the most recent status, and the
            // wait is released only on a final status.
            fit.FitStatusChanged += (s, status) =>
            {
                last = status;
                if (status == mFitDataTag.FitStatus.Complete || status == mFitDataTag.FitStatus.Error)
                    done.Set();
            };
            fit.FitModelOnNewThread();
            // A fit that never reports a final status fails the test after 120 seconds instead of
            // hanging it.
            Assert.True(done.Wait(TimeSpan.FromSeconds(120)), "the fit did not finish");
            return last;
        }

        [Fact]
        public void FopdtFitRecoversGainTimeConstantAndDeadTime()
        {
            LoopData.Fopdt(2.0, 30, 10, 600, out double[] co, out double[] pv);
            var fit = new mFitDataTag(LoopData.Tag("PV", pv), LoopData.Tag("CO", co), 0, 599);
            fit.ModelType = ModelTypes.FOPDT;
            fit.ConvertOADate = mFitDataTag.OAConversions.toSec;

            Assert.Equal(mFitDataTag.FitStatus.Complete, FitAndWait(fit));
            // The fitted values are compared with the generated process: gain 2, time constant 30
            // s and dead time 10 samples.
            Assert.Equal(2.0, fit.outputVector[1, 5], 1);
            Assert.InRange(fit.outputVector[1, 6], 27, 33);
            Assert.InRange(fit.outputVector[1, 9], 8.5, 11.5);
        }

        [Fact]
        public void FitWindowOutsideTheDataIsRejected()
        {
            LoopData.Fopdt(2.0, 30, 10, 200, out double[] co, out double[] pv);
            // The window ends at 250 but the data has only 200 points.
            var fit = new mFitDataTag(LoopData.Tag("PV", pv), LoopData.Tag("CO", co), 0, 250);

            Assert.Equal(mFitDataTag.FitStatus.Error, FitAndWait(fit));
            Assert.Equal("Window Position not Within Data", fit.errorText);
        }

        [Fact]
        public void ConstantControllerOutputIsRejected()
        {
            double[] co = new double[200], pv = new double[200];
            // CO never moves, so PV's sine cannot be explained by the input, and the fit is
            // expected to stop with an error.
            for (int i = 0; i < 200; i++) { co[i] = 50; pv[i] = 20 + Math.Sin(i / 7.0); }
            var fit = new mFitDataTag(LoopData.Tag("PV", pv), LoopData.Tag("CO", co), 0, 199);

            Assert.Equal(mFitDataTag.FitStatus.Error, FitAndWait(fit));
            Assert.Equal("MV is Constant", fit.errorText);
        }
    }
}
