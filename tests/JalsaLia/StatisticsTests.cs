/*
 * xUnit tests for the JalsaLia statistics views. Each test builds one or more DataTag series
 * through LoopData.Tag with a property known in advance: an even spread, a sine of known period, a
 * delayed copy, a straight line, or a damped oscillation. It then checks that the computed
 * histogram, spectrum, correlation, fit or damping index recovers that property. Every test makes
 * its own objects, so no state is shared between tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using JalsaLia;
using Xunit;

namespace Tests.JalsaLiaTests
{
    public class StatisticsTests
    {
        /// <summary>
        /// Element i is f(i) for i from 0 to n-1; for example, Series(3, i =&gt; i * i) gives 0, 1,
        /// 4.
        /// </summary>
        private static double[] Series(int n, Func<int, double> f)
        {
            return Enumerable.Range(0, n).Select(f).ToArray();
        }

        [Fact]
        public void HistogramCountsTheShareOfPointsInEachBin()
        {
            var hist = new Histogram();
            // The values 0 to 9 each occur ten times among the 100 points, so with ten bins every
            // bin holds 10 of the 100. The expected share of 10 per bin is therefore a percentage,
            // checked to three decimals.
            hist.Subsets.Add(LoopData.Tag("PV", Series(100, i => i % 10)));
            hist.BinCount = 10;
            hist.Compute(true);

            Assert.All(hist.Subsets[0].HistData, share => Assert.Equal(10f, share, 3));

            // with no subset yet, the Gauss curve (on by default) has nothing to fit and is left out
            new Histogram().Compute(true);
        }

        [Fact]
        public void PowerSpectrumFindsTheOscillationPeriod()
        {
            var spectrum = new PowerSpectrum();
            spectrum.strDateTime = "DateTime";
            spectrum.TimeUnit = PowerSpectrum.TimeUnits.Seconds;
            // The tag spaces its samples one second apart by default, so a 60-sample sine period
            // is a 60 s period.
            spectrum.AllDataTags = new[] { LoopData.Tag("PV", Series(1200, i => 50 + 3 * Math.Sin(2 * Math.PI * i / 60.0))) };

            // a 60 s sine falls in bin 17 of 1024 (60.24 s); bin 16 would be 64 s
            Assert.InRange(spectrum.Subsets[0].PrimaryOcillationPeriod, 59, 61);
            // In the default display mode the chart's x is a frequency, so the reciprocal of the
            // peak's x is the period. Once the display mode is Time, the peak's x is the period
            // itself.
            Assert.InRange(1 / ChartPeak(spectrum), 59, 61);
            spectrum.DisplayMode = PowerSpectrum.DisplayModes.Time;
            spectrum.Compute(true);
            Assert.InRange(ChartPeak(spectrum), 59, 61);

            // a numeric-time file in minutes: a 5 min sine 0.05 min apart, its stamps counts of minutes
            var minutes = new PowerSpectrum { strDateTime = "min", TimeUnit = PowerSpectrum.TimeUnits.Minutes };
            var tag = new DataTag(0, "PV", 0, 1210);
            for (int i = 0; i < 1200; i++)
                tag.AddPoint(50 + 3 * Math.Sin(2 * Math.PI * i / 100.0), DateTime.FromOADate(i * 0.05));
            minutes.AllDataTags = new[] { tag };
            minutes.DisplayMode = PowerSpectrum.DisplayModes.Time;
            minutes.Compute(true);
            Assert.InRange(minutes.Subsets[0].PrimaryOcillationPeriod, 4.8, 5.4);
            Assert.InRange(ChartPeak(minutes), 4.8, 5.4);
        }

        /// <summary>The x of the chart's highest point: a frequency (per sample) or a period.</summary>
        private static float ChartPeak(PowerSpectrum chart)
        {
            // Orders the point indexes of subset 0 by Y, highest first, and returns the X of the
            // first one. Ties keep the lowest index because the ordering is stable.
            return chart.PeData.X[0, Enumerable.Range(0, chart.PeData.Points).OrderByDescending(i => chart.PeData.Y[0, i]).First()];
        }

        [Fact]
        public void CorrelationPeaksAtTheDelayBetweenTwoTags()
        {
            var rnd = new Random(1);
            double[] x = Series(600, i => rnd.NextDouble());
            // The second tag is the first shifted five samples later, with 0.5 filling the first
            // five samples. Seed 1 makes the random series repeat from run to run.
            DataTag first = LoopData.Tag("CO", x), second = LoopData.Tag("PV", Series(600, i => i >= 5 ? x[i - 5] : 0.5));
            var corr = new Correlation();
            corr.Subsets.Add(first, second, "CO-PV");
            corr.DefaultTimeDelay = 20;
            corr.Compute("DateTime");

            float[] r = corr.Subsets[0].data;
            int peak = Array.IndexOf(r, r.Max());
            // The expected peak is DefaultTimeDelay plus the five-sample shift. Index 20 therefore
            // stands for zero lag, so the true lag of 5 lands at index 25.
            Assert.Equal(20 + 5, peak);
            Assert.InRange(r[peak], 0.95f, 1f);
        }

        [Fact]
        public void LinearityPlotFitsPvAgainstCo()
        {
            var plot = new LinearityPlot();
            // CO runs 0 to 49 four times and PV is exactly 2·CO + 5. The fit should give slope 2
            // and intercept 5, and the CO range should read 0 - 49. The expected equation keeps
            // its double space.
            plot.SetPVCOTags(LoopData.Tag("CO", Series(200, i => i % 50)), LoopData.Tag("PV", Series(200, i => 2 * (i % 50) + 5)));
            plot.TrendLine = SGraphPlottingMethod.LinearBestFit;

            Assert.Equal("PV =  + 2·CO + 5", plot.TrendEquation);
            Assert.Equal("0 - 49", plot.CORange);

            plot.TrendLine = SGraphPlottingMethod.None;
            Assert.Equal("N/A", plot.TrendEquation);

            // a fit chosen before the data is drawn once the data comes
            var early = new LinearityPlot();
            early.TrendLine = SGraphPlottingMethod.LinearBestFit;
            early.SetPVCOTags(LoopData.Tag("CO", Series(200, i => i % 50)), LoopData.Tag("PV", Series(200, i => 2 * (i % 50) + 5)));
            early.ComputePlot();
            Assert.Equal("PV =  + 2·CO + 5", early.TrendEquation);
        }

        [Fact]
        public void LinearityPlotAveragesPvOverEveryCoBin()
        {
            var plot = new LinearityPlot();
            plot.SetPVCOTags(LoopData.Tag("CO", Series(400, i => i / 2.0)), LoopData.Tag("PV", Series(400, i => i / 2.0 * i / 2.0 / 100)));
            plot.TrendLine = SGraphPlottingMethod.LinearBestFit;
            plot.DisplayPVas = LinearityPlot.DisplayAs.AveragePVData;

            // The straight line through PV = CO²/100 over the whole CO range 0..200 has slope 2.
            Assert.InRange(plot.PePlot.Option.BestFitCoeffs[0, 1], 1.9, 2.1);
        }

        /// <summary>PV of a second-order loop driven by noise, damping ratio xi, period 40 samples.</summary>
        private static DataTag DampedPv(double xi)
        {
            var rnd = new Random(7);
            // These are the coefficients of a second-order recursion whose poles sit at radius
            // exp(-xi·wn) and angle wn·sqrt(1 - xi²). Driven by noise, the series rings near 40
            // samples a cycle with damping xi. Seed 7 fixes the noise.
            double wn = 2 * Math.PI / 40, a1 = 2 * Math.Exp(-xi * wn) * Math.Cos(wn * Math.Sqrt(1 - xi * xi)), a2 = -Math.Exp(-2 * xi * wn);
            double[] y = new double[2000];
            for (int i = 2; i < y.Length; i++)
                y[i] = a1 * y[i - 1] + a2 * y[i - 2] + rnd.NextDouble() - 0.5;
            return LoopData.Tag("PV", y.Select(v => 50 + v).ToArray());
        }

        private static double DampingIndex(DataTag pv)
        {
            var rdi = new RelativeDampingIndex();
            rdi.setDataTags(pv, "DateTime");
            // Reads the result from the text box named txt_DampingIndex, searched through all
            // nested controls, and parses it with the current culture.
            return double.Parse(((TextBox)rdi.Controls.Find("txt_DampingIndex", true)[0]).Text);
        }

        [Fact]
        public void RelativeDampingIndexMeasuresTheDamping()
        {
            // The lightly damped loop (0.1) must fall in a lower range than the heavily damped one
            // (0.5).
            double light = DampingIndex(DampedPv(0.1)), heavy = DampingIndex(DampedPv(0.5));
            Assert.InRange(light, 0.03, 0.25);
            Assert.InRange(heavy, 0.3, 0.8);
        }

        [Fact]
        public void RelativeDampingIndexRefusesDataThatDoesNotMove()
        {
            var rdi = new RelativeDampingIndex();
            // A PV held at 50 must throw exactly System.Exception, since Assert.Throws rejects
            // derived types.
            var e = Assert.Throws<Exception>(() => rdi.setDataTags(LoopData.Tag("PV", Series(100, i => 50)), "DateTime"));
            Assert.Equal("Cannot Calculate Damping Index", e.Message);
        }
    }
}
