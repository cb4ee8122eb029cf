/*
 * Simulates how a controlled process answers a set-point step or a load disturbance, and plots the
 * results on a two-axis chart. The process is first-order, or integrating, with dead time, and it
 * can run under P, PI, PID and filtered PID controllers or under an IMC controller. Draw runs
 * generateCurve for each selected slot 0..4, or IMCResponse for the IMC slots. These store
 * percent-scaled curves in myco and mypv, statistics in stats, and replace the shared t and sp
 * arrays. compresstoXY then packs the curves into flat 1-based arrays in engineering units, and
 * Draw reorders them into chart subsets. Each controller routine takes a ControllerData by ref, so
 * its history carries from sample to sample.
 */
namespace JalsaLia {
    using Gigasoft.ProEssentials;
    using Gigasoft.ProEssentials.Enums;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Chart control that runs the simulations and draws them; DisplayStyle must be set before
    /// Draw, and the Which array passed to Draw uses the CTRLS_ slot numbers.
    /// </summary>
    public class Response : Trend {
        /// <summary>
        /// Controller output per CTRLS_ slot 0..5, in percent of the output span; filled by
        /// generateCurve or IMCResponse and read by compresstoXY, and null for slots not yet
        /// simulated.
        /// </summary>
        private float[][] myco = new float[6][];
        /// <summary>
        /// Measured variable per slot, in percent of the PV span, indexed and filled like myco.
        /// </summary>
        private float[][] mypv = new float[6][];
        /// <summary>
        /// Selected colour scheme; Draw throws for any value other than Standard or Report.
        /// </summary>
        private DisplyStyles dStyle = DisplyStyles.Standard;
        public Response() {
        }

        /// <summary>
        /// Output is a fixed linear combination of eight terms weighted by dCoefs[0..7]: error, PV,
        /// last output, last error, last PV, the output before that, the error before that and the
        /// PV before that. This method shifts only the older history; generateCurve updates
        /// CLastCO, CLastPV and lastErr after the call, so the shifts here read them before they
        /// change. dCoefs needs at least eight entries.
        /// </summary>
        private void cf_Discrete(ref ControllerData d) {
            d.thisCO = d.dCoefs[0] * d.err + d.dCoefs[1] * d.thisPV + d.dCoefs[2] * d.CLastCO + d.dCoefs[3] * d.lastErr +
                d.dCoefs[4] * d.CLastPV + d.dCoefs[5] * d.LastFilterCO +
                d.dCoefs[6] * d.lastlastErr + d.dCoefs[7] * d.CLastLastPV;
            d.CLastLastPV = d.CLastPV;
            d.lastlastErr = d.lastErr;
            d.LastFilterCO = d.CLastCO;
        }

        /// <summary>
        /// Proportional-only output; on measurement e is minus the PV, and the bias set in
        /// generateCurve cancels it at start: kc 2 gives bias 150 and output 150 - 2·50 = 50.
        /// </summary>
        private void cf_POnly(ref ControllerData d) {
            float e;          // Error vs. Measured shift
            if (d.PonE) e = d.err;
            else e = -d.thisPV; // PonM

            d.thisCO = d.bias + d.kc * e;
        }

        /// <summary>
        /// Ideal PI: the integral gain is kc / tauI applied to eSum, the running sum of error ×
        /// elapsed time; with no integral time generateCurve sets tauI to 1 and keeps eSum at 0, so
        /// this reduces to P-only.
        /// </summary>
        private void cf_PIIdeal(ref ControllerData d) {
            float e;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured

            d.thisCO = d.bias + d.kc * e + d.kc / d.tauI * d.eSum;
        }

        /// <summary>
        /// Independent PI treats tauI as an integral gain that multiplies eSum instead of dividing
        /// it; ControlAction, the sign of kc, keeps that term acting in the same direction as the
        /// proportional term.
        /// </summary>
        private void cf_PIIndependent(ref ControllerData d) {
            float e;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured

            d.thisCO = d.bias + d.kc * e + d.ControlAction * d.tauI * d.eSum;
        }

        /// <summary>
        /// Independent PID: tauI and tauD act as gains, signed by ControlAction. m is the change
        /// since the last calculation, either in error or as minus the PV change, and dividing by
        /// tSample, the real time since that calculation, turns it into a rate.
        /// </summary>
        private void cf_PIDIndependent(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            d.thisCO = d.bias + d.kc * e + d.ControlAction * (d.tauI * d.eSum + d.tauD * m / d.tSample);
        }

        /// <summary>
        /// Interacting PID written as parallel terms: the proportional gain grows by 1 + tauD/tauI,
        /// so tauI 10 and tauD 2 give 1.2·kc, while the integral and derivative keep kc/tauI and
        /// kc·tauD.
        /// </summary>
        private void cf_PIDInteracting(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            d.thisCO = d.bias + d.kc * (1 + d.tauD / d.tauI) * e + d.kc / d.tauI * d.eSum
                       + d.kc * d.tauD * m / d.tSample;
        }

        /// <summary>
        /// Ideal PID: kc multiplies the proportional, integral (1/tauI) and derivative (tauD)
        /// terms, with the derivative as a difference over tSample.
        /// </summary>
        private void cf_PIDIdeal(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            d.thisCO = d.bias + d.kc * e + d.kc / d.tauI * d.eSum + d.kc * d.tauD * m / d.tSample;
        }

        /// <summary>
        /// Independent PID with a first-order output filter of time constant alpha, discretised by
        /// backward difference. For alpha 1 and tSample 1 the result is the average of the raw
        /// output and CLastCO. The filter's only memory is CLastCO, which generateCurve updates
        /// after each call.
        /// </summary>
        private void cf_PIDfIndependent(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            d.thisCO = d.bias + d.kc * e + d.ControlAction * (d.tauI * d.eSum
                       + d.tauD * m / d.tSample);
            d.thisCO = d.thisCO + d.alpha * d.CLastCO / d.tSample;
            // Dividing by 1 + alpha/tSample completes the filter step; with alpha 0 the output is
            // the unfiltered value.
            d.thisCO = (1 / (1 + d.alpha / d.tSample)) * d.thisCO;
        }

        /// <summary>
        /// Interacting PID whose filter acts only on the derivative share, which here also includes
        /// kc·tauD/tauI·e from the interacting gain. The filtered share has time constant
        /// alpha·tauD and keeps its state in LastFilterCO. generateCurve seeds that state for
        /// proportional on measurement, so the first sample starts at steady state. The bias,
        /// proportional and integral terms are added unfiltered.
        /// </summary>
        private void cf_PIDfParallelInteracting(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            // e.g. http://www.mathworks.com/access/helpdesk_r13/help/toolbox/control/pidspecfig2.gif
            float uDFact = d.kc * d.tauD / d.tauI * e + d.kc * d.tauD * m / d.tSample;
            uDFact = uDFact + d.alpha * d.tauD * d.LastFilterCO / d.tSample;
            uDFact *= 1 / (1 + d.alpha * d.tauD / d.tSample);
            // The filtered share alone is kept for the next call; CLastCO would mix in the
            // unfiltered terms.
            d.LastFilterCO = uDFact;
            d.thisCO = uDFact + d.bias + d.kc * e + d.kc / d.tauI * d.eSum;
        }

        /// <summary>
        /// Interacting PID with the filter on the whole output, time constant alpha·tauD. For alpha
        /// 0.1, tauD 10 and tSample 1 the divisor is 2, so the output is the average of the raw
        /// output and CLastCO.
        /// </summary>
        private void cf_PIDfInteracting(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            float tempCO = d.bias + d.kc * (1 + d.tauD / d.tauI) * e + d.kc / d.tauI * d.eSum
                           + d.kc * d.tauD * m / d.tSample;
            tempCO = tempCO + d.alpha * d.tauD * d.CLastCO / d.tSample;
            d.thisCO = (1 / (1 + d.alpha * d.tauD / d.tSample)) * tempCO;
        }

        /// <summary>
        /// Ideal PID with the filter on the derivative term only; the filtered derivative persists
        /// in LastFilterCO and the bias, proportional and integral terms are added unfiltered.
        /// </summary>
        private void cf_PIDfParallelIdeal(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured
            // http://www.mathworks.com/access/helpdesk_r13/help/toolbox/control/pidspecfig1.gif

            float uDFact = d.kc * d.tauD * m / d.tSample;
            uDFact = uDFact + d.alpha * d.tauD * d.LastFilterCO / d.tSample;
            uDFact *= 1 / (1 + d.alpha * d.tauD / d.tSample);
            d.LastFilterCO = uDFact;
            d.thisCO = uDFact + d.bias + d.kc * e + d.kc / d.tauI * d.eSum;
        }

        /// <summary>
        /// Ideal PID with the filter on the whole output, as in cf_PIDfInteracting but without the
        /// 1 + tauD/tauI factor on e.
        /// </summary>
        private void cf_PIDfIdeal(ref ControllerData d) {
            float e, m;
            if (d.PonE) e = d.err; else e = -d.thisPV; // Proportional on error or measured
            if (d.DonE) m = d.err - d.lastErr; else m = d.CLastPV - d.thisPV; // Derivative on error or measured

            float tempCO = d.bias + d.kc * e + d.kc / d.tauI * d.eSum
                           + d.kc * d.tauD * m / d.tSample;
            tempCO = tempCO + d.alpha * d.tauD * d.CLastCO / d.tSample;
            d.thisCO = (1 / (1 + d.alpha * d.tauD / d.tSample)) * tempCO;
        }
        /// <summary>
        /// Velocity form: the new output is the last output plus an increment, so bias and eSum are
        /// not used. The integral increment is err·tSample/tauI. The derivative is the second
        /// difference of error through a filter with time constant tauD/alpha; tauD 2, alpha 0.5
        /// and tSample 1 give tauF 4, filterCoef 0.8 and loosyCoef 0.4. The filtered rate enters as
        /// 1.5 times the new value minus 0.5 times prevRate.
        /// </summary>
        private void cf_QuavitoVelocityForm(ref ControllerData d) {
            float tauF = d.tauD / d.alpha;
            float filterCoef = tauF / (tauF + d.tSample);
            float loosyCoef = d.tauD / d.tSample * (1 - filterCoef);

            float feedBack = loosyCoef * (d.err - 2 * d.prev_error + d.prevprev_error) + filterCoef * d.prevRate;

            d.thisCO = d.CLastCO + d.kc * ((1f + d.tauD / d.tauI) * (d.err - d.prev_error) + d.err * d.tSample / d.tauI + 0.5f * (3 * feedBack - d.prevRate));

            // These history fields are used only by this form, so the shifts must follow the
            // output calculation that reads their old values.
            d.prevRate = feedBack;
            d.prevprev_error = d.prev_error;
            d.prev_error = d.err;
            d.lastlastPV = d.CLastPV;
        }

        /// <summary>
        /// Signature shared by every cf_ routine; ControllerData is a struct, so passing it by ref
        /// lets each call update the caller's state in place.
        /// </summary>
        private delegate void ControllerFunc(ref ControllerData cData);

        /// <summary>
        /// Same as the full overload with no axis labels, which selects the built-in titles.
        /// </summary>
        public void Draw(float WindowSize, ControllerSpecification.pid PID, ControllerSpecification.pid.TuningMap RawTunings, bool[] Which, float noise, bool calcStats, bool discrete, float[] dCoefs, float UsertSample, bool showCO, bool ShowDisturbancePlot, float cSampleTimeSec) {
            Draw(WindowSize, PID, RawTunings, Which, noise, calcStats, discrete, dCoefs, UsertSample, showCO, null, ShowDisturbancePlot, cSampleTimeSec);
        }

        /// <summary>
        /// Runs the selected simulations and loads the chart. Which needs at least five entries,
        /// one per CTRLS_ slot 0..4. A true sixth entry runs the IMC path instead, filling slot 5
        /// and, when Which[4] is true, also slot 4. The percent curves are converted with the PV
        /// and CO ranges of PID and sent to the chart as one X and one Y array in subset order:
        /// PVs, set point, outputs.
        /// </summary>
        public void Draw(float WindowSize, ControllerSpecification.pid PID, ControllerSpecification.pid.TuningMap RawTunings, bool[] Which, float noise, bool calcStats, bool discrete, float[] dCoefs, float UsertSample, bool showCO, DrawAxisLabels Labels, bool ShowDisturbancePlot, float cSampleTimeSec) {
            Color[] colors;
            switch (dStyle) {
                case DisplyStyles.Report:
                    // Six colours, one per CTRLS_ slot, in the same order as loopLabels below.
                    colors = new Color[] { Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.Gray, Color.LimeGreen };
                    PeColor.Desk = Color.White;
                    PeColor.GraphBackground = Color.White;
                    PeColor.GraphForeground = Color.Black;
                    PeColor.Text = Color.Black;
                    PeColor.Shadow = Color.White;
                    break;
                case DisplyStyles.Standard:
                    colors = new Color[] { Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.DarkSlateGray, Color.LimeGreen };

                    PeColor.Desk = this.BackColor;
                    PeColor.GraphBackground = Color.LightGray;
                    PeColor.GraphForeground = Color.Black;
                    PeColor.Text = Color.Black;
                    PeColor.Shadow = this.BackColor;
                    break;
                default:
                    throw new Exception("unknown display style");
            };

            if (discrete) {

            } else { // ControlStyle 0, 1, 2 or 3
                // Slots 0..4 are read without further checks below, so a shorter array is rejected
                // here.
                if (Which == null || Which.Length < 5) throw new Exception("\"Which\" Improperly Specified");
                int count = 0;

                // Which[5] replaces the regular simulations with the IMC ones.
                if (Which.Length > 5 && Which[5] == true) {
                    TimeSpan duration;
                    TimeSpan tsTauC;
                    TimeSpan tsThetaP;
                    TimeSpan tsSample;
                    // Converts model values from the data time units into TimeSpan; tsSample, 50 ×
                    // PID.ModerateTauC, is what IMCResponse receives as the simulated duration.
                    if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Hr) {
                        duration = TimeSpan.FromHours(PID.Params[1]);
                        tsTauC = TimeSpan.FromHours(PID.tauC);
                        tsThetaP = TimeSpan.FromHours(PID.Params[2]);
                        tsSample = TimeSpan.FromHours(PID.ModerateTauC * 50);
                    } else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Min) {
                        duration = TimeSpan.FromMinutes(PID.Params[1]);
                        tsTauC = TimeSpan.FromMinutes(PID.tauC);
                        tsThetaP = TimeSpan.FromMinutes(PID.Params[2]);
                        tsSample = TimeSpan.FromMinutes(PID.ModerateTauC * 50);
                    } else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.mSec) {
                        duration = TimeSpan.FromMilliseconds(PID.Params[1]);
                        tsTauC = TimeSpan.FromMilliseconds(PID.tauC);
                        tsThetaP = TimeSpan.FromMilliseconds(PID.Params[2]);
                        tsSample = TimeSpan.FromMilliseconds(PID.ModerateTauC * 50);
                    } else {
                        duration = TimeSpan.FromSeconds(PID.Params[1]);
                        tsTauC = TimeSpan.FromSeconds(PID.tauC);
                        tsThetaP = TimeSpan.FromSeconds(PID.Params[2]);
                        tsSample = TimeSpan.FromSeconds(PID.ModerateTauC * 50);
                    }
                    // Both IMC runs use the same duration and so write identical t and sp arrays;
                    // the existing tuning runs first, the recommended one second.
                    if (Which[4]) IMCResponse(tsSample, PID, true);
                    IMCResponse(tsSample, PID, false);
                    count = Which[4] ? 2 : 1;
                } else {
                    // One regular simulation per selected slot, always with NonLinearity 1, a
                    // constant process gain; each run replaces t and sp, and since all share
                    // WindowSize the last one fits every curve.
                    for (int whichLoop = 0; whichLoop < 5; whichLoop++) {
                        if (Which[whichLoop]) {
                            generateCurve(WindowSize, PID, RawTunings, noise, calcStats, discrete, dCoefs, UsertSample, whichLoop, 1, ShowDisturbancePlot, cSampleTimeSec);
                            count++;
                        }
                    }
                }
                float[] xDat = new float[0], ydat = new float[0];
                // With no selected curve the chart is left as it was.
                if (count != 0) {
                    // After this call xDat and ydat hold 2·count + 1 blocks of t.Length values
                    // starting at index 1, already in engineering units.
                    compresstoXY(ref xDat, ref ydat, count, Which, (float)PID.PVMin, (float)PID.PVMax, (float)PID.COMin, (float)PID.COMax, showCO);
                    #region display
                    // count PV curves, one set point and count outputs; the top axis takes the PVs
                    // plus the set point, the bottom axis the outputs.
                    PeData.Subsets = 2 * count + 1;
                    PeGrid.MultiAxesSubsets[0] = count + 1;
                    PeGrid.MultiAxesSubsets[1] = count;

                    // Hides every subset from the legend.
                    for (int i = 0; i < PeData.Subsets; i++) PeLegend.SubsetsToLegend[i] = -1;

                    // Recovers the points per curve from the packed length: count 2 and 1000
                    // points give 5001 / 5 = 1000, the extra index 0 vanishing in integer
                    // division.
                    PeData.Points = xDat.Length / (2 * count + 1);
                    // Indexed by CTRLS_ slot, like colors.
                    string[] loopLabels = new string[] { "P-Only", "PI", "PID", "PID w Filter", "Existing", "IMC" };
                    float[] chartY = new float[ydat.Length];
                    // Reorders blocks from compresstoXY's layout (set point, PVs, outputs) into
                    // the chart's subset order (PVs, set point, outputs). With count 2 and 1000
                    // points, ydat holds SP at 1–1000, PV1 at 1001–2000 and PV2 at 2001–3000;
                    // chartY gets PV1 at 1–1000, PV2 at 1001–2000 and SP at 2001–3000. xDat is not
                    // reordered because every block carries the same time values.
                    for (int i = 1; i <= PeData.Points; i++) chartY[count * PeData.Points + i] = ydat[i]; // SP's below	
                    for (int i = 0; i < count; i++) {                    // PV's Up High
                        for (int j = 1; j <= PeData.Points; j++) chartY[i * PeData.Points + j] = ydat[(i + 1) * PeData.Points + j];
                    }
                    for (int i = count + 1; i < PeData.Subsets; i++) {   // Outputs		
                        for (int j = 1; j <= PeData.Points; j++) chartY[i * PeData.Points + j] = ydat[i * PeData.Points + j];
                    }

                    // #######################################################################################################################
                    // mutate xdat to xdat for .NET 

                    for (int i = 0; i < chartY.GetUpperBound(0); i++) {
                        // The packed arrays start at index 1; moving every element down one place
                        // makes index 0 the first point and leaves a duplicate in the last slot,
                        // which lies outside the Points × Subsets range sent to the chart.
                        chartY[i] = chartY[i + 1];
                        xDat[i] = xDat[i + 1];
                    }
                    // #######################################################################################################################

                    int loop = 0;

                    // Selected slots are visited in order, so the n-th selected slot gets PV
                    // subset n and output subset n + count + 1; the set point subset at index
                    // count is styled on the first match.
                    for (int whichLoop = 0; whichLoop < Which.Length; whichLoop++) {
                        if (Which[whichLoop]) {
                            PeColor.SubsetColors[loop] = colors[whichLoop];
                            PePlot.SubsetLineTypes[loop] = LineType.ExtraThickSolid;
                            PeString.SubsetLabels[loop] = loopLabels[whichLoop] + " - Measured Variable";

                            PeColor.SubsetColors[loop + count + 1] = colors[whichLoop];
                            PePlot.SubsetLineTypes[loop + count + 1] = LineType.ExtraThickSolid;
                            PeString.SubsetLabels[loop + count + 1] = loopLabels[whichLoop] + " - Output";
                            if (loop == 0) {
                                PeColor.SubsetColors[count] = Color.Yellow;
                                PePlot.SubsetLineTypes[count] = LineType.ExtraThickSolid;
                                PeString.SubsetLabels[count] = "Set Point";
                            }
                            loop++;
                        }
                    }
                    PeString.MainTitle = "";
                    PeString.SubTitle = " ";
                    PeUserInterface.Allow.FocalRect = false;
                    PeData.AutoScaleData = false;
                    // -9999 marks missing points; compresstoXY writes it into the output blocks
                    // when showCO is false, so those curves are treated as missing.
                    PeData.NullDataValueX = -9999;
                    PeData.NullDataValue = -9999;

                    #region Y Axes
                    // Puts every working axis 0..5 on normal Y scaling.
                    for (int i = 0; i <= 5; i++) {
                        PeGrid.WorkingAxis = i;
                        PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Normal;
                    }
                    PeGrid.Option.ShowXAxis = ShowAxis.All;
                    PeFunction.ReinitializeResetImage();
                    PeUserInterface.Dialog.PlotCustomization = true;
                    PeUserInterface.Allow.Popup = false;
                    PeUserInterface.Allow.Exporting = true;
                    PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                    PeUserInterface.Scrollbar.ScrollingVertZoom = false;
                    PeUserInterface.Allow.Zooming = AllowZooming.None;
                    PeGrid.LineControl = GridLineControl.None;
                    #endregion

                    // Fixes the X range from 0 to the last stored time, read after the shift
                    // above.
                    PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
                    PeGrid.Configure.ManualMinX = 0;
                    PeGrid.Configure.ManualMaxX = xDat[PeData.Points - 1];
                    PeString.XAxisLabel = (Labels == null) ? "Time (Seconds)" : Labels.TimeLabel;

                    #region TOP GRAPH // Measured Variable / Set Point
                    PeLegend.SubsetsToLegend[0] = -1;
                    PeLegend.SubsetsToLegend[1] = -1;
                    PeLegend.SubsetsToLegend[2] = -1;
                    // Settings after WorkingAxis apply to that axis; 0 is the top PV and set-point
                    // graph.
                    PeGrid.WorkingAxis = 0;
                    PePlot.Method = SGraphPlottingMethod.Line;
                    PeString.YAxisLabel = (Labels == null) ? "Measured Variable / Set Point" : Labels.YTopLabel;
                    PePlot.PointSize = PointSize.Micro;
                    PePlot.DataShadows = DataShadows.None;
                    #endregion

                    #region BOTTOM GRAPH // Output
                    // Axis 1 is the bottom graph with the controller outputs.
                    PeGrid.WorkingAxis = 1;
                    PePlot.Method = SGraphPlottingMethod.Line;
                    PeString.YAxisLabel = (Labels == null) ? "Output" : Labels.YBotLabel;
                    PePlot.PointSize = PointSize.Micro;
                    PePlot.DataShadows = DataShadows.None;
                    #endregion

                    // Passes the whole X and Y arrays in one call each; the length Points ×
                    // Subsets leaves out the duplicate final element from the shift.
                    int error = Api.PEvsetW(PeSpecial.HObject, PEP.faArrayXData, xDat, PeData.Points * PeData.Subsets);
                    error = Api.PEvsetW(PeSpecial.HObject, PEP.faArrayYData, chartY, PeData.Points * PeData.Subsets);

                    // Rebuilds the chart image so the new data and settings appear.
                    PeFunction.ReinitializeResetImage();
                    #endregion
                } else {
                }
            }
        }

        /// <summary>
        /// Packs the curves into 1-based flat arrays of 2·count·size + size + 1 values. Block 0
        /// (indices 1..size) is the set point, blocks 1..count the PVs of the selected slots in
        /// slot order, blocks count+1..2·count their outputs. Percent becomes engineering units as
        /// value × span/100 + min, so PV range 0..200 maps 51 % to 102. count must equal the number
        /// of true entries in which, and each selected slot of myco and mypv must hold at least
        /// t.Length values.
        /// </summary>
        private void compresstoXY(ref float[] xDat, ref float[] ydat, int count, bool[] which, float PVmin, float PVmax, float COmin, float COmax, bool ShowCO) {
            float pf = (PVmax - PVmin) / 100;
            float cf = (COmax - COmin) / 100;

            // size comes from the shared t array, so the last simulation sets every block length;
            // j numbers the selected slots from 1 and picks the block for the next curve.
            int size = t.Length, j = 1;

            xDat = new float[2 * count * size + size + 1];
            ydat = new float[xDat.Length];

            for (int i = 0; i < which.Length; i++) {
                if (which[i]) {
                    for (int idx = 1; idx <= size; idx++) {
                        // Time and set point are written once, while copying the first selected
                        // slot.
                        if (j == 1) {
                            xDat[idx] = numberCheck(t[(((idx - 1) % size)) % size]);
                            ydat[idx] = numberCheck(sp[(idx - 1) % size]) * pf + PVmin; // Set Point - Max Flow
                        }
                        xDat[idx + j * size] = numberCheck(t[(idx - 1) % size]);
                        ydat[idx + j * size] = numberCheck(mypv[i][(idx - 1) % size]) * pf + PVmin; // Controller Variable High
                        // Hidden outputs still occupy their block, filled with the -9999 null
                        // value Draw gives the chart.
                        if (ShowCO) {
                            xDat[idx + ((j + count) * size)] = numberCheck(t[(idx - 1) % size]);
                            ydat[idx + ((j + count) * size)] = numberCheck(myco[i][(idx - 1) % size]) * cf + COmin; // Controller Output Low
                        } else {
                            xDat[idx + ((j + count) * size)] = -9999;
                            ydat[idx + ((j + count) * size)] = -9999;
                        }
                    }
                    j++;

                }
            }
        }

        /// <summary>
        /// Keeps non-finite values out of the chart: positive infinity becomes float.MaxValue,
        /// negative infinity float.MinValue (the most negative float) and NaN 0.
        /// </summary>
        private float numberCheck(float myIn) {
            if (float.IsInfinity(myIn)) {
                if (float.IsPositiveInfinity(myIn)) return float.MaxValue;
                else return float.MinValue;
            } else if (float.IsNaN(myIn)) {
                return 0f;
            } else {
                return myIn;
            }
        }

        /// <summary>
        /// Performance figures for one simulated response; -1 in RiseTime, PeakTime, SettlingTime,
        /// DecayRatio, PercentOvershoot or TMax means not found or not computed.
        /// </summary>
        public struct performaceStats {
            public float RiseTime;
            public float PeakTime;
            public float SettlingTime;
            public float DecayRatio;
            public float PercentOvershoot;
            public float ValveTravel;
            public float MaximumDeviation;
            public float ValveIntegral;
            public float IAE;
            public float ITAE;
            public float TMax;
            public float RSF;
        }

        /// <summary>
        /// One entry per CTRLS_ slot, written by generateCurve or IMCResponse only when statistics
        /// are calculated.
        /// </summary>
        public     performaceStats[] stats = new performaceStats[6];

        /// <summary>
        /// Simulates one loop with a fixed step Ts = WindowSize / 1000, using the controller chosen
        /// from ControlStyle and the PID form settings. The set point steps up by 1 % after a tenth
        /// of the window; with disturbance true a one-unit load is added to the delayed output
        /// instead. The first nPoints samples are stored in myco, mypv, sp and t. With calcStats
        /// the run can continue up to 50·nPoints steps until the response settles, and the figures
        /// go to stats.
        /// </summary>
        private void generateCurve(float WindowSize, ControllerSpecification.pid PID, ControllerSpecification.pid.TuningMap RawTunings, float noise, bool calcStats, bool discrete, float[] dCoefs, float UsertSample, int ControlStyle, float NonLinearity, bool disturbance, float cSampleTimeSec) {
            #region DECLARATIONS
            performaceStats X;
            X = new performaceStats();
            X.RiseTime = -1;
            X.PeakTime = -1;
            X.SettlingTime = -1;
            X.PercentOvershoot = -1;
            X.DecayRatio = -1;
            X.IAE = 0;
            X.ITAE = 0;
            X.TMax = -1;
            X.MaximumDeviation = 0;
            // calcStatus drives the peak search: 1 looks for the first peak, 2 for the second
            // (decay) peak, 3 means both are done.
            int calcStatus = 1;

            float peak = 0;
            float decay = 0;
            // The simulation works in percent of span, with PV, output and set point all starting
            // at 50 %.
            float steadystate = 50f;
            float startingPoint = 50f;
            float tFilterDeriv = 0f;   // Actual amount of time between calculations
            float lastPV;                 // Process variable of the previous step
            float oldPV = startingPoint, throughPipe = startingPoint, Filt = startingPoint;
            float oldSP = startingPoint;
            float valvetravel = 0;
            float integratedCOandTime = 0;
            float newCO;
            // Counts consecutive samples inside the settling band; any sample outside resets it to
            // 0.
            long settlingTime = 0;                                          // Use a sample based
            float[] CO, PV;                                                 // Controller output and measured variable
            // Process gain converted to percent-of-span units: gain 2 with CO span 100 and PV span
            // 200 gives 1.
            float Gain = (float)(PID.Params[0] * (PID.COMax - PID.COMin) / (PID.PVMax - PID.PVMin));
            float TimeConst = (float)PID.Params[1];		                    // FOPTD - Time Constant For The process
            float DeadTime = (float)PID.Params[2];	                        // FOPTD - Dead Time of the Process
            float ErrorSum = 0;
            float lastErr = 0;
            float Kc = 0, TauI = 0, TauD = 0, Alpha = 0;
            #endregion

            // Chooses the tuning set for the slot; the IMC slot reuses the PIDf tunings.
            switch (ControlStyle) {
                case CTRLS_PONLY:
                    Kc = (float)RawTunings.pOnlyKc;
                    break;
                case CTRLS_PI:
                    Kc = (float)RawTunings.PIKc;
                    TauI = (float)RawTunings.PITauI; ;
                    break;
                case CTRLS_PID:
                    Kc = (float)RawTunings.PIDKc;
                    TauI = (float)RawTunings.PIDTauI;
                    TauD = (float)RawTunings.PIDTauD;
                    break;
                case CTRLS_PIDF:
                    Kc = (float)RawTunings.PIDfKc;
                    TauI = (float)RawTunings.PIDfTauI;
                    TauD = (float)RawTunings.PIDfTauD;
                    Alpha = (float)RawTunings.PIDfAlpha;
                    break;
                case CTRLS_USER:
                    Kc = (float)RawTunings.UserKc;
                    TauI = (float)RawTunings.UserTauI;
                    TauD = (float)RawTunings.UserTauD;
                    Alpha = (float)RawTunings.UserAlpha;
                    break;
                case CTRLS_IMC:
                    Kc = (float)RawTunings.PIDfKc;
                    TauI = (float)RawTunings.PIDfTauI;
                    TauD = (float)RawTunings.PIDfTauD;
                    Alpha = (float)RawTunings.PIDfAlpha;
                    break;
                default:
                    throw new Exception("Un-Recognized control style");
            }
            // Spreads 1000 samples over the window: WindowSize 200 gives Ts 0.2.
            float Ts = WindowSize / 1000f;
            long nPoints = 1000L;

            if (NonLinearity < .1f) NonLinearity = .1f; else if (NonLinearity > 10) NonLinearity = 10;
            // Dead time as whole steps plus a fraction: DeadTime 2.5 and Ts 1 give DTdelay 3 and
            // Factor 0.5, used below to blend two queued outputs.
            long DTdelay = Convert.ToInt64(Math.Floor(DeadTime / Ts)) + 1;
            float Factor = (Convert.ToSingle(DTdelay) * Ts - DeadTime) / Ts;

            if (nPoints < 100) nPoints = 100; else if (nPoints > 50000) nPoints = 50000;
            // The step or disturbance starts at sample nPoints/10, that is 100 for 1000 points.
            long i, disturbanceDelay = nPoints / 10;
            float time = 0;
            float LastProcessOutput = oldSP;
            float ProcessOutput = oldSP;

            // FIFO of controller outputs that forms the dead time. It starts with one steady value
            // and gets one output each step. Dequeuing starts only once time reaches DeadTime, so
            // the length built up by then fixes the delay.
            Queue Buffer = new Queue();
            Buffer.Enqueue(oldSP);   

            // Noise is seeded from the clock, so noisy runs differ between calls.
            Random r = new Random(System.DateTime.Now.Millisecond);
            // Keeps the original slot, so a user tuning is stored in slot 4 even after it is
            // mapped to a controller type below.
            int tempStat = ControlStyle;

            // A user tuning is typed by which values are nonzero and finite: alpha with tauD is
            // filtered PID, tauD alone PID, tauI alone PI, otherwise P-only.
            if (ControlStyle == CTRLS_USER) {
                if (Alpha != 0f && !float.IsInfinity(Alpha) && TauD != 0f && !float.IsInfinity(TauD))
                    ControlStyle = CTRLS_PIDF;    // PID with filter
                else if (TauD != 0f && !float.IsInfinity(TauD))
                    ControlStyle = CTRLS_PID;    // PID
                else if (TauI != 0f && !float.IsInfinity(TauI))
                    ControlStyle = CTRLS_PI;    // PI
                else
                    ControlStyle = CTRLS_PONLY;    // P-Only
            }

            ControllerFunc controllerFunc;
            Enums.PIDSpec.PidForms pidForm = PID.CurrentController.PIDForm;
            Enums.PIDSpec.SpecialCase specialCase = PID.CurrentController.Special;
            Enums.PIDSpec.FilterForms filterForm = PID.CurrentController.FilterForm;
            // Picks the controller routine. Discrete overrides everything. A PID with the Quavito
            // special case uses the interacting form, while a filtered PID uses the velocity form
            // only when its form is neither independent nor interacting. The final else serves
            // CTRLS_PI and also CTRLS_IMC.
            if (discrete) controllerFunc = new ControllerFunc(this.cf_Discrete);
            else if (ControlStyle == CTRLS_PONLY) controllerFunc = new ControllerFunc(this.cf_POnly);
            else if (ControlStyle == CTRLS_PID) {  //if PID General
                if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                    controllerFunc = new ControllerFunc(this.cf_PIDIndependent);
                else if (pidForm == Enums.PIDSpec.PidForms.INTERACTING || specialCase == Enums.PIDSpec.SpecialCase.Quavito)
                    controllerFunc = new ControllerFunc(this.cf_PIDInteracting);
                else controllerFunc = new ControllerFunc(this.cf_PIDIdeal);
            } else if (ControlStyle == CTRLS_PIDF) {    // if PIDf General
                if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                    controllerFunc = new ControllerFunc(this.cf_PIDfIndependent);
                else if (pidForm == Enums.PIDSpec.PidForms.INTERACTING) {
                    if (filterForm == Enums.PIDSpec.FilterForms.PARALLEL) controllerFunc = new ControllerFunc(this.cf_PIDfParallelInteracting);
                    else controllerFunc = new ControllerFunc(this.cf_PIDfInteracting);
                } else if (specialCase == Enums.PIDSpec.SpecialCase.Quavito) {
                    controllerFunc = new ControllerFunc(this.cf_QuavitoVelocityForm);
                } else {
                    if (filterForm == Enums.PIDSpec.FilterForms.PARALLEL) controllerFunc = new ControllerFunc(this.cf_PIDfParallelIdeal);
                    else controllerFunc = new ControllerFunc(this.cf_PIDfIdeal);
                }
            } else {    // if P or PI
                if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT) controllerFunc = new ControllerFunc(this.cf_PIIndependent);
                else controllerFunc = new ControllerFunc(this.cf_PIIdeal); // For ControlStyle 1 or 2
            }

            // Time of the previous controller calculation, so tSample is the real interval even
            // when it differs from Ts.
            float lastTSamp = 0;   // used for variable based sample times
            float LastProcessInput = oldPV;
            // Controller interval from cSampleTimeSec, or UsertSample in discrete mode, converted
            // from seconds to the data time units: 30 s with minute data becomes 0.5.
            float nextSampTime = cSampleTimeSec;
            if (discrete) nextSampTime = UsertSample; // Discrete control
            
            if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.mSec) nextSampTime *= 1000;
            else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Min) nextSampTime /= 60;
            else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Hr) nextSampTime /= 3600;
            // In discrete mode an interval shorter than Ts becomes the step and nPoints grows to
            // keep the window: Ts 0.2 and interval 0.05 give 4000 points.
            if (discrete && nextSampTime < Ts) {
                nPoints = Convert.ToInt32(Convert.ToSingle(nPoints) * Ts / (float)nextSampTime);
                Ts = (float)nextSampTime;
            }

            // The shared sp and t arrays are replaced here, so they always belong to the latest
            // simulation.
            CO = new float[nPoints]; PV = new float[nPoints];
            sp = new float[nPoints]; t = new float[nPoints];

            CO[0] = oldSP; PV[0] = oldPV;
            lastPV = startingPoint;
            sp[0] = startingPoint;
            t[0] = 0f;
            float nextCalcTime = nextSampTime;   // time of the next controller calculation

            ControllerData cData = new ControllerData();
            // Controller gain converted to percent units with the inverse of the span ratio used
            // for Gain.
            cData.kc = Kc * (float)((PID.PVMax - PID.PVMin) / (PID.COMax - PID.COMin));
            // A zero integral time becomes 1 to avoid division by zero; the integral term stays
            // zero because ErrorSum is held at 0 in that case.
            cData.tauI = TauI == 0 ? 1f : TauI;
            cData.tauD = TauD;
            // The independent form uses tauI and tauD as gains, so they get the same span scaling
            // as kc.
            if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT) {
                cData.tauI *= (float)((PID.PVMax - PID.PVMin) / (PID.COMax - PID.COMin));
                cData.tauD *= (float)((PID.PVMax - PID.PVMin) / (PID.COMax - PID.COMin));
            }
            cData.alpha = Alpha;
            // Sign of the gain, +1 or -1 for nonzero kc; it signs the independent gains and the
            // disturbance.
            cData.ControlAction = cData.kc / Math.Abs(cData.kc);
            cData.thisCO = steadystate;
            cData.CLastPV = startingPoint;
            cData.CLastCO = steadystate;
            cData.PonE = PID.CurrentController.propOn == Enums.PIDSpec.ON_EM.On_ERROR;
            cData.DonE = PID.CurrentController.derivOn == Enums.PIDSpec.ON_EM.On_ERROR;
            if (discrete) {
                cData.dCoefs = dCoefs;
                cData.LastFilterCO = steadystate;
                cData.CLastLastPV = startingPoint;
            }
            // Bias makes the first output 50 %. On error the error starts at 0. On measurement e
            // starts at -50, so the bias cancels that term in advance: kc 2 gives bias 150 and
            // output 150 - 2·50 = 50. The interacting form includes its 1 + tauD/tauI factor, and
            // its parallel filter state is seeded with the matching derivative share.
            if (PID.CurrentController.propOn == Enums.PIDSpec.ON_EM.On_ERROR) cData.bias = steadystate;
            else if (pidForm == Enums.PIDSpec.PidForms.INTERACTING) {
                cData.bias = steadystate + startingPoint * cData.kc * (1 + cData.tauD / cData.tauI);
                if (filterForm == Enums.PIDSpec.FilterForms.PARALLEL) cData.LastFilterCO = -startingPoint * cData.kc * cData.tauD / cData.tauI;
            } else cData.bias = steadystate + startingPoint * cData.kc;

            // Consecutive in-band samples needed before the run can stop early: 1000 for
            // integrating models, 50 for others.
            long settleSamples;   // samples within tolerance needed to stop early
            if (PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTint || PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTintCO) settleSamples = 1000;
            else settleSamples = 50;

            float tGain, tgs, absDiff;

            // Runs at least nPoints steps. With calcStats it goes on, up to 50·nPoints steps,
            // until settleSamples in-band samples are counted. P-only on a self-regulating model
            // keeps an offset from the set point and stops at nPoints.
            for (i = 1; (i < 50 * nPoints && settlingTime < settleSamples && calcStats
                    && !(ControlStyle == CTRLS_PONLY && PID.ModelOrder != Enums.Modeling.ModelTypes.FOPDTint && PID.ModelOrder != Enums.Modeling.ModelTypes.FOPDTintCO))
                    || i < nPoints; i++) {
                time = (float)(Ts * i);

                // Before the dead time has passed the process input stays at steady state and the
                // queue only grows.
                if (DeadTime > time) newCO = steadystate;
                else {
                    LastProcessOutput = ProcessOutput;  // shift
                    ProcessOutput = (float)Buffer.Dequeue();  // Get the one that is ready

                    // Blends the two most recent dequeued outputs by Factor to cover the
                    // fractional part of the dead time.
                    newCO = (1 - Factor) * LastProcessOutput + Factor * ProcessOutput;
                    // With disturbance, a one-unit load in the direction of ControlAction is added
                    // to the process input from disturbanceDelay on.
                    if (i >= disturbanceDelay && disturbance) newCO += 1 * cData.ControlAction;
                }

                // Using a user defined Dead Time
                if (NonLinearity == 1) tGain = Gain;
                else {
                    // Gain scaled by NonLinearity^(PV - 50), so a value of 1 gives a constant
                    // gain.
                    tGain = (float)(Math.Pow((double)NonLinearity, (double)(lastPV - startingPoint)) * Gain);
                }
                // Integrating models change PV at a rate proportional to the input deviation;
                // others lag toward Gain × deviation with time constant TimeConst.
                if (PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTint || PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTintCO)
                    tgs = tGain * (newCO - steadystate);
                else
                    tgs = (tGain * (newCO - steadystate) - (lastPV - startingPoint)) / TimeConst;

                // Explicit Euler step of size Ts.
                oldPV = lastPV + tgs * Ts;                                                               // Unknown Process

                // Uniform noise from -noise up to 0.99·noise is added only to the measured value
                // the controller sees; oldPV, the process state, stays noise-free.
                if (noise != 0) throughPipe = oldPV + (noise * Convert.ToSingle(r.Next(-100, 100)) / 100f);   // With Noise 
                else throughPipe = oldPV;                                       // No Noise

                #region PID Section

                float errorErr;
                errorErr = oldSP - throughPipe;   // Error = SP - Measured at the termination of the process dead time
                cData.err = errorErr;

                // The controller runs only at its own interval; in between thisCO is held but
                // still enqueued every step.
                if (time >= nextCalcTime) {
                    tFilterDeriv = (time - lastTSamp);  // Actual amount of time between calculations

                    // ErrorSum integrates error over the real elapsed time.
                    if (TauI == 0) ErrorSum = 0;
                    else ErrorSum = ErrorSum + errorErr * tFilterDeriv;

                    cData.eSum = ErrorSum;
                    cData.thisPV = throughPipe;
                    cData.tSample = tFilterDeriv;
                    controllerFunc(ref cData);

                    // The output is clamped to 0..100 % before it becomes history, so filters and
                    // the velocity form build on the clamped value.
                    if (cData.thisCO > 100) cData.thisCO = 100;
                    else if (cData.thisCO < 0) cData.thisCO = 0;

                    // Valve travel sums absolute output changes; integratedCOandTime adds a
                    // trapezoid of previous and new output times Ts.
                    valvetravel += Math.Abs(cData.thisCO - cData.CLastCO);
                    integratedCOandTime += (cData.thisCO + cData.CLastCO) / 2 * Ts;

                    lastTSamp = time;          // Remember last for sampletimeCO - lastSPTSample
                    cData.CLastCO = cData.thisCO;
                    cData.CLastPV = throughPipe;
                    lastErr = errorErr;        // Remember last for Differential
                    cData.lastErr = lastErr;
                    nextCalcTime += nextSampTime;
                }
                #endregion

                // Every step feeds the dead-time queue, so its length stays constant once
                // dequeuing has begun.
                Buffer.Enqueue(cData.thisCO);

                #region Performace Indices
                // Statistics use the noise-free oldPV, except MaximumDeviation, which uses the
                // measured value.
                if (calcStats) {
                    if (Math.Abs(throughPipe - oldSP) > X.MaximumDeviation) X.MaximumDeviation = Math.Abs(throughPipe - oldSP);

                    if (calcStatus == 1) {
                        // While the PV rises at or above the set point after the step, peak and
                        // PeakTime follow it; the first non-rising sample after a positive peak
                        // moves the search on.
                        if (oldPV > lastPV && oldPV >= oldSP && i >= disturbanceDelay) {
                            peak = oldPV - oldSP;
                            X.PeakTime = time - t[disturbanceDelay];
                        } else {
                            if (peak > 0) calcStatus = 2;
                        }
                    } else if (calcStatus == 2) {
                        // The second rise above the set point gives the decay height; the search
                        // ends once that rise stops.
                        if (oldPV > lastPV && oldPV > oldSP) {
                            decay = oldPV - oldSP;
                        } else {
                            if (decay > 0) calcStatus = 3;
                        }
                    }
                    // Rise time is the first time the PV exceeds the set point, measured from the
                    // stored time at the step.
                    if (oldPV > oldSP && X.RiseTime == -1) {
                        X.RiseTime = time - t[disturbanceDelay];
                    }
                    #region Settling Time (Sample Based)
                    absDiff = Math.Abs(oldPV - oldSP);
                    if (ControlStyle != CTRLS_PONLY || PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTint || PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTintCO) {
                        // Out of band means an error above 5 % of the step size for a set-point
                        // step. For a disturbance, after the first peak, it means above 0.5 % of
                        // the set point, e.g. 0.25 at 50. An out-of-band sample records the time
                        // and restarts the count.
                        if ((!disturbance && absDiff / (oldSP - startingPoint) > 0.05) || (disturbance && calcStatus > 1 && 10 * absDiff / oldSP > .05f)) {
                            X.SettlingTime = time;
                            settlingTime = 0;
                        } else {
                            settlingTime++;
                        }
                    }
                    #endregion
                    // IAE and ITAE accumulate over every step, including the extended run.
                    X.IAE += Math.Abs(oldSP - oldPV) * Ts;
                    X.ITAE += Math.Abs(oldSP - oldPV) * Ts * time;
                }
                #endregion

                // Only the first nPoints steps are kept for plotting; later steps serve the
                // statistics.
                if (i < nPoints) {
                    CO[i] = cData.thisCO;       // Store the discrete controller output and measured variable
                    PV[i] = throughPipe;
                    sp[i] = oldSP;
                    t[i] = (float)time;        // Store time for writing output to bitmap
                }
                lastPV = oldPV;

                // The new set point applies from the next step, so the controller first sees the
                // step at sample disturbanceDelay + 1.
                if (i >= disturbanceDelay && !disturbance) oldSP = steadystate + 1f;    // Step change
                else oldSP = steadystate;
            }

            #region Performace Indices
            if (calcStats) {
                if (peak != 0f) {
                    // Overshoot is relative to the step size: a peak of 0.3 over the 1-unit step
                    // gives 30 %. A disturbance moves no set point, so it keeps -1 (none).
                    if (!disturbance) X.PercentOvershoot = 100 * peak / (oldSP - startingPoint);
                    if (decay != 0) {
                        // Height of the second peak over the first.
                        X.DecayRatio = decay / peak;
                    }
                }

                #region RSF
                // Time of the last step a full 50·nPoints run would reach.
                X.TMax = Ts * (50 * nPoints - 1);
                #endregion

                // Average travel per unit of time, then multiplied by the CO span.
                X.ValveTravel = valvetravel / (time - t[0]);
                X.ValveTravel = X.ValveTravel * (float)(PID.COMax - PID.COMin);
                X.ValveIntegral = integratedCOandTime + cData.CLastCO * (X.TMax - time) / Ts;    // Assumes output value stays constant once setpoint is reached
                stats[tempStat] = X;
            }
            #endregion
            // Stored whether or not statistics are on; the arrays hold percent values.
            myco[tempStat] = CO;
            mypv[tempStat] = PV;
        }

        /// <summary>
        /// Controller state between calls: tunings, current and previous inputs and outputs, and
        /// filter history. The cf_ routines update it through ref, and generateCurve sets the
        /// shared history fields after each call.
        /// </summary>
        private struct ControllerData {
            public float kc;
            public float tauI;
            public float tauD;
            public float alpha;
            public float ControlAction;
            public float bias;
            public float[] dCoefs;
            public bool PonE, DonE;
            public float thisCO, CLastCO;
            public float err, lastErr, lastlastErr, eSum;
            public float thisPV, CLastPV, CLastLastPV;
            public float tSample, LastFilterCO;
            public float prevRate;
            public float prevprev_error;
            public float prev_error;
            public float lastlastPV;
        }

        public enum DisplyStyles { Standard, Report };
        /// <summary>
        /// Colour scheme applied by the next Draw call.
        /// </summary>
        public DisplyStyles DisplayStyle { get { return dStyle; } set { dStyle = value; } }

        #region IMC
        /// <summary>
        /// Simulates an IMC controller on the process model in normalized units, where -1..1 spans
        /// the range and 0 is mid-range, with a fixed 0.1 s step. The set point steps from 0 to 0.1
        /// after a tenth of the run, and the loop runs five times the plotted length for the
        /// statistics. Results are rescaled to percent and stored in slot 4 for the existing tuning
        /// (user true), otherwise in slot 5. t and sp are replaced with this run's time axis and
        /// set point.
        /// </summary>
        public void IMCResponse(TimeSpan Duration, ControllerSpecification.pid PID, bool user) {
            performaceStats X;
            X = new performaceStats();
            X.RiseTime = -1;
            X.PeakTime = -1;
            X.SettlingTime = -1;
            X.PercentOvershoot = -1;
            X.DecayRatio = -1;
            X.IAE = 0;
            X.ITAE = 0;
            X.TMax = -1;
            bool calcStats = true;
            double valvetravel = 0;
            float peak = 0, decay = 0;
            int calcStatus = 1;
            // Process gain in percent units, as in generateCurve.
            double gain = PID.Params[0] * (PID.COMax - PID.COMin) / (PID.PVMax - PID.PVMin);
            TimeSpan tsTimeConst, tsThetap;
            // Only the SOPDTintCO model counts as integrating; its dead time is read from
            // Params[3], others from Params[2].
            bool integrating = PID.ModelOrder == Enums.Modeling.ModelTypes.SOPDTintCO;
            double dbltaup = integrating ? PID.Params[3] : PID.Params[2];
            if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Hr) {
                tsTimeConst = TimeSpan.FromHours(PID.Params[1]);
                tsThetap = TimeSpan.FromHours(dbltaup);
                if (integrating) gain *= 1 / 3.6e6;  // Convert to 1 / hours
            } else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Min) {
                tsTimeConst = TimeSpan.FromMinutes(PID.Params[1]);
                tsThetap = TimeSpan.FromMinutes(dbltaup);
                if (integrating) gain *= 1 / 60000d;  // Convert to 1 / minutes
            } else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.mSec) {
                tsTimeConst = TimeSpan.FromMilliseconds(PID.Params[1]);
                tsThetap = TimeSpan.FromMilliseconds(dbltaup);
            } else {
                tsTimeConst = TimeSpan.FromSeconds(PID.Params[1]);
                tsThetap = TimeSpan.FromSeconds(dbltaup);
                if (integrating) gain *= 1 / 1000d;  // Convert to 1 / seconds
            }
            TimeSpan tsSample = TimeSpan.FromSeconds(.1);
            // The existing tuning when user is true, the recommended one otherwise.
            var gainTaupTheta = user ? (ControllerSpecification.pid.IMCParams)PID.CurrentController.ExistingTuningInfo : (ControllerSpecification.pid.IMCParams)PID.CurrentController.RecommendedTuningInfo;
            double cTuningGain = gainTaupTheta.Gain;
            // A gain not already in percent of span is divided by the PV/CO span ratio.
            cTuningGain /= gainTaupTheta.GainInPercentSpan ? 1 : (PID.PVMax - PID.PVMin) / (PID.COMax - PID.COMin);
            if (gainTaupTheta.IntegratingProcess) cTuningGain /= 1e3; // 1/(mSeconds) or %/(mS)

            TimeSpan cTuningTau = TimeSpan.FromSeconds(gainTaupTheta.TimeConst);
            TimeSpan cTuningTheta = TimeSpan.FromSeconds(gainTaupTheta.DeadTime);
            TimeSpan cTuningTauC = TimeSpan.FromSeconds(gainTaupTheta.RespTC);
            TimeSpan nuCTLTSample;
            if (integrating) {
                nuCTLTSample = TimeSpan.FromSeconds(Duration.TotalSeconds / 3000);
            } else {
                nuCTLTSample = TimeSpan.FromSeconds((Duration.TotalSeconds / 1000 < tsTimeConst.TotalSeconds / 5) ? Duration.TotalSeconds / 1000 : tsTimeConst.TotalSeconds / 5);    // taupApprox
            }
            if (!integrating && nuCTLTSample > tsSample) nuCTLTSample = tsSample;
            else if (integrating && tsSample < nuCTLTSample) nuCTLTSample = tsSample;

            // Model and controller both step at a fixed 0.1 s from here on.
            nuCTLTSample = TimeSpan.FromSeconds(.1);
            tsSample = nuCTLTSample;

            IMCModelInfo theoretical = new IMCModelInfo(integrating, gain, tsTimeConst, tsThetap, nuCTLTSample);
            IMCController controller = new IMCController(cTuningGain, cTuningTau, cTuningTheta, cTuningTauC, tsSample, gainTaupTheta.Factor, integrating);

            int nPoints = (int)Math.Ceiling(Duration.TotalSeconds / nuCTLTSample.TotalSeconds);   // ex. 10 / .1 = 100 points

            if (nPoints < 1000) nPoints = 1000;         // use at least 1000
            // Every nDecimation-th sample is stored so about 1000 points are plotted: 2500 points
            // give nDecimation 2 and arrays of 1250.
            int nDecimation = (int)(nPoints / 1000.0);                  // n Points
            if (nDecimation == 0) nDecimation = 1;

            TimeSpan time = TimeSpan.FromDays(0);	    // internal timer for process model	
            double processCO = 0;
            double old = 0;
            double processPV = 0;
            double lastProcessPV = 0;

            double SP = 0;      // set point
            TimeSpan[] tImc = new TimeSpan[nPoints / nDecimation];
            float[] ctCO = new float[nPoints / nDecimation];
            float[] ctPV = new float[nPoints / nDecimation];
            float[] ctSP = new float[nPoints / nDecimation];

            int arrayIndex = 0;
            // A tenth of nPoints; the set point changes after the sample at this index is stored.
            int stepIndex = nPoints / 10;   // sample at which the set point steps

            // Each step advances the model with the previous output, then the controller computes
            // a new output from the new PV.
            for (int i = 0; i < nPoints * 5; i++) {
                theoretical.ComputeModel(processCO, ref processPV);

                old = processCO;
                controller.ComputeCOOutput(time, SP, processPV, ref processCO);
                valvetravel += Math.Abs(processCO - old);

                // Samples are stored until the arrays fill, which covers the first nPoints steps;
                // the remaining steps only feed the statistics.
                if (i % nDecimation == 0 && arrayIndex < tImc.Length) {
                    tImc[arrayIndex] = time;
                    ctCO[arrayIndex] = (float)processCO;
                    ctPV[arrayIndex] = (float)processPV; // PV is in percent
                    ctSP[arrayIndex] = (float)SP;
                    arrayIndex++;
                }

                if (i < stepIndex) SP = 0;
                else SP = .1;

                time = time.Add(nuCTLTSample);

                if (calcStats) {
                    #region Performace Indices
                    if (calcStatus == 1) {
                        if (processPV > lastProcessPV && processPV >= SP && i >= stepIndex) {
                            peak = (float)(processPV - SP);
                            // Times are measured from the stored sample at the step,
                            // tImc[stepIndex / nDecimation].
                            X.PeakTime = (float)(time.TotalSeconds - tImc[stepIndex / nDecimation].TotalSeconds);
                        } else {
                            if (peak > 0) calcStatus = 2;
                        }
                    } else if (calcStatus == 2) {
                        if (processPV > lastProcessPV && processPV > SP) {
                            decay = (float)(processPV - SP);
                        } else {
                            if (decay > 0) calcStatus = 3;
                        }
                    }
                    // Settling here is the first time after the step that the PV comes within 0.05
                    // below the set point, half the 0.1 step.
                    if (processPV > SP - .05 && i > stepIndex && X.SettlingTime == -1) {
                        X.SettlingTime = (float)(time.TotalSeconds - tImc[stepIndex / nDecimation].TotalSeconds);
                    }
                    X.IAE += (float)(Math.Abs(SP - processPV) * nuCTLTSample.TotalSeconds);
                    X.ITAE += (float)(Math.Abs(SP - processPV) * nuCTLTSample.TotalSeconds * time.TotalSeconds);
                    #endregion
                }
                lastProcessPV = processPV;
            }
            float[] ctplotTime = new float[tImc.Length];
            for (int i = 0; i < tImc.Length; i++) {
                if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Hr) ctplotTime[i] = (float)tImc[i].TotalHours;
                else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.Min) ctplotTime[i] = (float)tImc[i].TotalMinutes;
                else if (PID.DataTimeUnits == Enums.Modeling.TimeUnits.mSec) ctplotTime[i] = (float)tImc[i].TotalMilliseconds;
                else ctplotTime[i] = (float)tImc[i].TotalSeconds;

                // Maps normalized -1..1 to 0..100 %, so a set point of 0.1 becomes 55.
                ctSP[i] = (float)((ctSP[i] / 2f + .5f) * 100.0);
                ctPV[i] = (float)((ctPV[i] / 2f + .5f) * 100.0);
                ctCO[i] = (float)((ctCO[i] / 2f + .5f) * 100.0);
            }
            #region Performace Indices
            if (calcStats) {
                if (peak != 0f) {
                    // 100 × peak / 0.1 step = 1000 × peak; it is 0 when the final PV, rounded to
                    // tenths, ends below the set point.
                    if (Math.Round(processPV * 10) < Math.Round(SP * 10)) X.PercentOvershoot = 0; else X.PercentOvershoot = 1000 * peak;
                    if (decay != 0) {
                        X.DecayRatio = decay / peak;
                    }
                }

                #region RSF
                // Time of the last step a 50·nPoints run would reach.
                X.TMax = (float)(nuCTLTSample.TotalSeconds * (50 * nPoints - 1));
                #endregion

                X.ValveTravel = (float)(valvetravel / (time.TotalHours - tImc[0].TotalHours));
                X.ValveTravel = X.ValveTravel * (2f * (float)(PID.COMax - PID.COMin));
                // Slot 4 for the existing tuning, 5 for the recommended one, matching myco and
                // mypv below.
                stats[user ? 4 : 5] = X;
            }
            #endregion
            t = ctplotTime;
            myco[user ? 4 : 5] = ctCO;
            mypv[user ? 4 : 5] = ctPV;
            sp = ctSP;
        }

        /// <summary>
        /// Discrete process model in normalized units for IMCResponse. Dead time is a queue of past
        /// inputs, with the fractional part blended from consecutive inputs. The self-regulating
        /// case is a first-order lag with taup in samples; the integrating case is a second-order
        /// difference on the last two PVs. PV is clamped to -1..1.
        /// </summary>
        private class IMCModelInfo {
            private bool integrating = false;

            public IMCModelInfo(bool isIntegrating, double kp, TimeSpan taup, TimeSpan thetap, TimeSpan tSample) {
                integrating = isIntegrating;
                lastCO = 0;
                lastPV = 0;
                lastlastPV = 0;
                tsample = tSample.TotalMilliseconds;
                // Dead time in whole samples, rounded up; zero is raised to one below, and with
                // fracback 0 the dequeued value is then the previous input, a one-sample delay.
                stepsback = (int)Math.Ceiling(thetap.TotalSeconds / tSample.TotalSeconds);
                fracback = tSample.TotalSeconds * stepsback - thetap.TotalSeconds;
                // An integrating model's gain is multiplied by the sample time in seconds; taup is
                // kept in samples.
                this.kp = integrating ? kp * tSample.TotalSeconds : kp;
                this.taup = taup.TotalMilliseconds / tSample.TotalMilliseconds;
                if (stepsback == 0) {
                    stepsback = 1;
                    fracback = 0;
                }
            }

            /// <summary>
            /// Call once per step with the current output; PV carries the previous value in and the
            /// new value out.
            /// </summary>
            public void ComputeModel(double CO, ref double PV) {
                CODead.Enqueue(lastCO * (1 - fracback) + CO * fracback);
                // Until the queue holds stepsback entries the current input passes straight
                // through; after that the oldest queued input is used.
                double unCO = CODead.Count >= stepsback ? CODead.Dequeue() : CO;
                if (integrating) {
                    PV = lastPV + (kp * unCO + taup * tsample * (lastPV - lastlastPV) / (tsample * tsample)) / (1 + taup * tsample / tsample) * tsample;
                } else PV = (kp * unCO - (1 - taup) * PV) / taup;
                if (PV < -1) PV = -1;
                else if (PV > 1) PV = 1;

                lastCO = CO;
                lastlastPV = lastPV;
                lastPV = PV;
            }

            private double lastCO, lastPV, lastlastPV, taup, kp, tsample;
            private int stepsback;
            private double fracback;

            private Queue<double> CODead = new Queue<double>();
        }

        /// <summary>
        /// IMC controller for IMCResponse. It compares the measured PV with its own delayed model
        /// prediction and subtracts the mismatch from the set point. It then filters the result
        /// with the closed-loop time constant tauc and inverts the model to get the output, clamped
        /// to -1..1. It computes only when currentTime reaches nextcalc and otherwise repeats the
        /// last output.
        /// </summary>
        private class IMCController {
            public IMCController(double kp, TimeSpan taup, TimeSpan thetap, TimeSpan TauC, TimeSpan CtrlTSample, double factor, bool isIntegrating) {
                integrating = isIntegrating;
                lastCO = 0;
                lastPV = 0;
                lastPVpredict = 0;
                lastlastPVpredict = 0;
                lastPostFilter = 0;
                lastlastpostfilter = 0;
                // Controller dead time in samples, rounded up and raised to 1 when zero.
                stepsback = (int)Math.Ceiling(thetap.TotalMilliseconds / CtrlTSample.TotalMilliseconds);
                fracback = CtrlTSample.TotalSeconds * stepsback - thetap.TotalSeconds;
                this.kp = kp;
                // taup and tauc are kept in samples; the TimeSpan copies feed the integrating
                // formulas.
                this.taup = taup.TotalMilliseconds / CtrlTSample.TotalMilliseconds;
                tauc = TauC.TotalMilliseconds / CtrlTSample.TotalMilliseconds;
                if (stepsback == 0) {
                    stepsback = 1;
                    fracback = 0;
                }
                nextcalc = TimeSpan.FromDays(0);
                tSample = CtrlTSample;
                tsTauC = TauC;
                tsTaup = taup;
                this.factor = factor * 1000;
            }

            public void ComputeCOOutput(TimeSpan currentTime, double SP, double PV, ref double CO) {
                if (nextcalc <= currentTime) {
                    nextcalc = nextcalc.Add(tSample);

                    // Model mismatch, PV minus the previous prediction, fed back by lowering the
                    // effective set point.
                    double PVdelta = PV - PVpredict;
                    double effSP = SP - PVdelta;

                    double filterCoef = tSample.TotalMilliseconds / (tSample.TotalMilliseconds + tsTauC.TotalMilliseconds);
                    // First-order filter with tauc in samples: tauc 9 moves it a tenth of the way
                    // to effSP per call.
                    double postFilter = (effSP + tauc * lastPostFilter) / (tauc + 1);
                    double detuningParameterSeconds = 0, tempvar = 0;
                    if (integrating) {
                        detuningParameterSeconds = tsTaup.TotalMilliseconds * factor / (tSample.TotalMilliseconds * tSample.TotalMilliseconds);
                        tempvar = (tsTaup.TotalMilliseconds + factor) / tSample.TotalMilliseconds;
                        CO = (detuningParameterSeconds * (postFilter - 2 * lastPostFilter + lastlastpostfilter) + tempvar * (postFilter - lastPostFilter) + postFilter) / (kp * factor);
                    } else CO = (postFilter * taup + lastPostFilter * (1 - taup)) / kp;
                    if (CO < -1) CO = -1;
                    else if (CO > 1) CO = 1;

                    lastlastpostfilter = lastPostFilter;
                    lastPostFilter = postFilter;
                    // Until the queue holds more than stepsback entries the prediction uses the
                    // current output; after that each call takes the output from stepsback calls
                    // earlier.
                    CODead.Enqueue(lastCO * (1 - fracback) + CO * fracback);
                    lastCO = CO;
                    double unCO = CODead.Count <= stepsback ? lastCO : CODead.Dequeue();

                    if (integrating) {
                        PVpredict = (kp * factor * unCO + detuningParameterSeconds * (2 * lastPVpredict - lastlastPVpredict) + tempvar * lastPVpredict) / (detuningParameterSeconds + tempvar + 1);    // z-form
                    } else PVpredict = (kp * unCO - lastPVpredict) / taup + lastPVpredict;

                    lastlastPVpredict = lastPVpredict;
                    lastPVpredict = PVpredict;
                } else CO = lastCO;
            }

            private bool integrating = false;
            private double factor;
            private double lastCO;           // stores the most current co
            private double fracback;
            private double kp, taup, thetap, tauc;
            private double PVpredict;
            private double lastPostFilter, lastlastpostfilter;
            private double lastPV, lastPVpredict, lastlastPVpredict;
            private int stepsback;
            private TimeSpan nextcalc;
            private TimeSpan tSample;
            private TimeSpan lastSP;
            private TimeSpan tsTauC;
            private TimeSpan tsTaup;

            private Queue<double> CODead = new Queue<double>();
        }
        #endregion
        /// <summary>
        /// Designer layout routine; it adds no controls.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // Response
            // 
            this.ResumeLayout(false);

        }

        private void tsMnu_ToggleResponseType_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// Optional axis titles for Draw; passing null there selects the built-in titles.
        /// </summary>
        public class DrawAxisLabels {
            public string YTopLabel = "";
            public string YBotLabel = "";
            public string TimeLabel = "";
            public DrawAxisLabels(string YTopLabel, string YBotLabel, string TimeLabel) {
                this.YTopLabel = YTopLabel;
                this.YBotLabel = YBotLabel;
                this.TimeLabel = TimeLabel;
            }
        }

        #region FormStandard
        public const int FFORM_STD = 0;
        public const int FFORM_PAR = 1;

        public const int PIDFORM_IDEAL = 0;
        public const int PIDFORM_INTERACTING = 1;
        public const int PIDFORM_INDEPENDENT = 2;
        public const int PIDFORM_QUAVITO = 3;

        /// <summary>
        /// Slot numbers shared by Which, myco, mypv, stats and the colour and label arrays in Draw.
        /// </summary>
        public const int CTRLS_PONLY = 0;
        public const int CTRLS_PI = 1;
        public const int CTRLS_PID = 2;
        public const int CTRLS_PIDF = 3;
        public const int CTRLS_USER = 4;
        public const int CTRLS_IMC = 5;


        /// <summary>
        /// Set point and time arrays of the most recent simulation, used for every plotted curve;
        /// generateCurve and IMCResponse replace them and compresstoXY reads them.
        /// </summary>
        private float[] sp; // set point
        private float[] t;  // array with discrete times

        private IContainer components = null;
        #endregion

    }
}
