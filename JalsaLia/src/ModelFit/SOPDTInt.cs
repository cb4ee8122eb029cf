/*
 * Fits a model where Taup·y'' + y' = Kp·(u − COss), with u delayed by Thetap samples, to
 * normalized PV and CO data, and converts its four parameters between normalized and raw units.
 * FitModel seeds the parameters from an FOPDTintCO fit and hands them to FitTools.MRQRefine with
 * the SOPDTintCO type. The six-argument Model returns chi-square and finite-difference
 * derivatives, Penalty enforces parameter ranges, and Converged tests the change between
 * iterations. The four-argument Model simulates the response, and PlotData reruns it on the fitted
 * parameters to fill a DataTag. Every parameter array follows the index order of paramNames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JalsaLia.Enums.Modeling;

namespace JalsaLia.ModelFit
{
    class SOPDTInt : IBModel
    {
        /// <summary>
        /// Carries optional per-delay weights; the six-argument Model interpolates them at the
        /// fractional delay and scales chi-square by the result.
        /// </summary>
        class FitFlags
        {
            public double[] dtWeight;
            public FitFlags(double[] dtWeight)
            {
                this.dtWeight = dtWeight;
            }
        }

        /// <summary>
        /// Index order used by every parameter array here: 0 gain, 1 time constant, 2 CO steady
        /// state, 3 delay in samples.
        /// </summary>
        private static string[] paramNames = new string[] { "Kp", "Taup", "COss", "Thetap" };

        /// <summary>
        /// Keyed first by time unit, then by size, where 1 holds the small images and 2 the large
        /// ones, each array in paramNames order.
        /// </summary>
        static private Dictionary<TimeUnits, Dictionary<int, Bitmap[]>> pictures;

        #region IBModel Members

        public string[] ParamNames
        {
            get { return paramNames; }
        }

        static private Bitmap[] paramPics;

        /// <summary>
        /// Builds the image table once per type; only milliseconds, seconds, minutes and hours are
        /// filled, and the gain and COss images are the same for every unit.
        /// </summary>
        static SOPDTInt()
        {
            //Define our images.
            pictures = new Dictionary<TimeUnits, Dictionary<int, Bitmap[]>>();
            pictures.Add(TimeUnits.Miliseconds, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Miliseconds].Add(1, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Small), FitTools.mTrans(ModelImages.Tau_ms_Small), FitTools.mTrans(ModelImages.COss_Small), FitTools.mTrans(ModelImages.DT_ms_Small) });
            pictures[TimeUnits.Miliseconds].Add(2, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Large), FitTools.mTrans(ModelImages.Tau_ms_Large), FitTools.mTrans(ModelImages.COss_Large), FitTools.mTrans(ModelImages.DT_ms_Large) });
            pictures.Add(TimeUnits.Seconds, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Seconds].Add(1, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Small), FitTools.mTrans(ModelImages.Tau_sec_Small), FitTools.mTrans(ModelImages.COss_Small), FitTools.mTrans(ModelImages.DT_sec_Small) });
            pictures[TimeUnits.Seconds].Add(2, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Large), FitTools.mTrans(ModelImages.Tau_sec_Large), FitTools.mTrans(ModelImages.COss_Large), FitTools.mTrans(ModelImages.DT_sec_Large) });
            pictures.Add(TimeUnits.Minutes, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Minutes].Add(1, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Small), FitTools.mTrans(ModelImages.Tau_min_Small), FitTools.mTrans(ModelImages.COss_Small), FitTools.mTrans(ModelImages.DT_min_Small) });
            pictures[TimeUnits.Minutes].Add(2, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Large), FitTools.mTrans(ModelImages.Tau_min_Large), FitTools.mTrans(ModelImages.COss_Large), FitTools.mTrans(ModelImages.DT_min_Large) });
            pictures.Add(TimeUnits.Hours, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Hours].Add(1, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Small), FitTools.mTrans(ModelImages.Tau_hr_Small), FitTools.mTrans(ModelImages.COss_Small), FitTools.mTrans(ModelImages.DT_hr_Small) });
            pictures[TimeUnits.Hours].Add(2, new Bitmap[] { FitTools.mTrans(ModelImages.IntGain_Large), FitTools.mTrans(ModelImages.Tau_hr_Large), FitTools.mTrans(ModelImages.COss_Large), FitTools.mTrans(ModelImages.DT_hr_Large) });
        }

        /// <summary>
        /// Looks up the prebuilt array; a unit or size not added in the static constructor, such as
        /// size 3, raises KeyNotFoundException.
        /// </summary>
        public Bitmap[] ParamPictures(TimeUnits Units, int Size)
        {
            return pictures[Units][Size];
        }

        /// <summary>
        /// Normalized time spans the window length nPoints·TINCAV, so Taup is scaled by it and the
        /// integrating gain is divided by it along with the PV-over-CO span ratio; Thetap is in
        /// samples and only takes TINCAV. Example: PV span 10, CO span 50 and 100 points at 0.5
        /// give a window of 50, so normalized gain 2 becomes 2·0.2/50 = 0.008.
        /// </summary>
        public void UnNormalizeParams(StandardData NormalizedData, StandardData RawData, double[] NormalizedParams, out double[] UnNormalizedParams, double TimeMultiplier)
        {
            UnNormalizedParams = new double[4];
            UnNormalizedParams[0] = NormalizedParams[0] * (RawData.YMax - RawData.YMin) / (RawData.UMax - RawData.UMin) / (RawData.nPoints * RawData.TINCAV);
            UnNormalizedParams[1] = NormalizedParams[1] * (RawData.nPoints * RawData.TINCAV);
            // COss maps back from the 0..1 CO range: 0.4 with UMin 20 and span 50 gives 40.
            UnNormalizedParams[2] = NormalizedParams[2] * (RawData.UMax - RawData.UMin) + RawData.UMin;
            UnNormalizedParams[3] = NormalizedParams[3] * RawData.TINCAV;

            // Gain has time in its denominator, so the display-unit multiplier divides it while
            // the two time parameters are multiplied by it.
            UnNormalizedParams[0] /= TimeMultiplier;
            UnNormalizedParams[1] *= TimeMultiplier;
            UnNormalizedParams[3] *= TimeMultiplier;
        }

        /// <summary>
        /// Inverse of UnNormalizeParams, undoing the time multiplier in each formula, so a round
        /// trip returns the original values up to rounding.
        /// </summary>
        public void ReNormalizeParams(StandardData NormalizedData, StandardData RawData, double[] UnNormalizedParams, out double[] NormalizedParams, double TimeMultiplier)
        {
            NormalizedParams = new double[4];
            NormalizedParams[0] = UnNormalizedParams[0] * TimeMultiplier / ((RawData.YMax - RawData.YMin) / (RawData.UMax - RawData.UMin) / (RawData.nPoints * RawData.TINCAV));
            NormalizedParams[1] = UnNormalizedParams[1] / (RawData.nPoints * RawData.TINCAV) / TimeMultiplier;
            NormalizedParams[2] = (UnNormalizedParams[2] - RawData.UMin) / (RawData.UMax - RawData.UMin);
            NormalizedParams[3] = UnNormalizedParams[3] / RawData.TINCAV / TimeMultiplier;
        }

        public void FitModel(StandardData Data, object Flags, out double[] OutputParams)
        {
            // Allocated up front so a caller still receives four zeros if the fit is aborted
            // before refinement finishes.
            OutputParams = new double[4];
            try
            {
                double[] FOPDTParams;
                double[] SOPDTIntParams;
                double[] SCorPairs = FitTools.CCor(Data.U, Data.Y, -1);

                // The FOPDTintCO fit supplies starting gain, COss and delay at its indices 0..2;
                // the time constant starts at one sample, TINCAV.
                FitTools.FitModel(ModelTypes.FOPDTintCO, Data, Flags, out FOPDTParams);
                SOPDTIntParams = new double[] { FOPDTParams[0], Data.TINCAV, FOPDTParams[1], FOPDTParams[2] };

                // The mask frees gain, time constant and delay while COss stays at the FOPDT
                // value; SOPDTIntParams is refined in place, then copied out.
                FitTools.MRQRefine(Data, SOPDTIntParams, new bool[] { true, true, false, true }, ModelTypes.SOPDTintCO, null, 1e-4);
                OutputParams = (double[])SOPDTIntParams.Clone();
            }
            catch (System.Threading.ThreadAbortException)
            {
                //Ignore this exception as it happens only when there's Fail Safe event and the main thread aborts this calculation
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Compares relative to current unless either value is zero; both zero counts as within
        /// tolerance, and a single zero falls back to the absolute difference. Example: current 2,
        /// old 2.0001 gives 5e-5, below a 1e-4 tolerance.
        /// </summary>
        private bool belowTolerance(double tolerance, double current, double old)
        {
            if (current * old == 0)
            {
                if (current + old == 0)
                    return true;
                else
                    return Math.Abs(current - old) <= tolerance;
            }
            else
            {
                return Math.Abs(current - old) / Math.Abs(current) <= tolerance;
            }

        }

        /// <summary>
        /// Chi-square must pass first, then each parameter in turn, stopping at the first failure;
        /// oldParams is overwritten with curParams on every call whatever the result, so the
        /// caller's previous values advance each iteration.
        /// </summary>
        public bool Converged(double Tolerance, double CHISQ, double OCHISHQ, double[] curParams, double[] oldParams)
        {
            bool retVal = false;
            retVal = belowTolerance(Tolerance, CHISQ, OCHISHQ);
            for (int i = 0; i < curParams.Length && retVal; ++i)
            {
                retVal = belowTolerance(Tolerance, curParams[i], oldParams[i]);
            }
            for (int i = 0; i < curParams.Length; ++i)
                oldParams[i] = curParams[i];
            return retVal;
        }

        /// <summary>
        /// Limits index 1 to 0.1·aveTInc..3.0 and index 3 to 0..0.9·nPoints. A trial outside them
        /// gets CHISQ set to ten times OCHISQ and returns 0 so the step looks worse; 1 means the
        /// trial stands.
        /// </summary>
        public int Penalty(double[] Params, double[] ATRY, double aveTInc, int nPoints, ref double CHISQ, double OCHISQ)
        {
            double oTheta = Params[1];
            double theta = ATRY[1];
            // When the old value sits exactly on a bound and the trial crosses it, the trial is
            // pulled back to the bound, but theta keeps the crossed value, so the penalty below
            // still applies. Example: aveTInc 0.01, old 0.001, trial 0.0005 resets ATRY[1] to
            // 0.001 and still returns 0.
            if (oTheta == 0.1 * aveTInc && theta < 0.1 * aveTInc)
                ATRY[1] = oTheta;
            if (oTheta == 3.0 && theta > 3)
                ATRY[1] = oTheta;

            double oTD = Params[3];
            double td = ATRY[3];
            // Negative delay is clamped to zero in both the trial array and the local copy rather
            // than penalized.
            if (td < 0)
            {
                td = 0;
                ATRY[3] = 0;
            }

            if (oTD == 0.9 * nPoints && td > 0.9 * nPoints)
                ATRY[3] = Params[3];

            if (theta < 0.1 * aveTInc)
            {
                CHISQ = 10.0 * OCHISQ;
                return 0;
            }
            else if (theta > 3.0)
            {
                CHISQ = 10.0 * OCHISQ;
                return 0;
            }
            else if (td < 0)
            {
                CHISQ = 10.0 * OCHISQ;
                return 0;
            }
            else if (td > 0.9 * nPoints)
            {
                CHISQ = 10.0 * OCHISQ;
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Simulates the response on the sample grid starting from Y[0] with zero slope, then
        /// shifts the whole curve by the mean residual after the delay. YMOD's length sets how many
        /// points are produced, and U and Y must be at least that long.
        /// </summary>
        public void Model(StandardData Data, double[] Params, object Flags, double[] YMOD)
        {
            double GAIN = Params[0];
            double TAUC = Params[1];
            double UBARAV = Params[2];
            double DT = Params[3];
            int iDT = (int)DT;
            // Delay split into whole samples and a fraction used to interpolate between
            // neighbouring inputs.
            double DT2 = DT - iDT;
            double[] U = Data.U;    //This is our input data
            double[] Y = Data.Y;
            double H = Data.TINCAV / 2.0;

            double YZERO = Y[0];

            YMOD[0] = YZERO;

            double YME = YZERO;
            double UMD = U[0];

            for (int M = 1; M < YMOD.Length; M++)
            {
                double UX;
                //Section CCC
                if (M > DT)
                {
                    double U1 = U[M - iDT];
                    double U2 = U[M - iDT - 1];

                    UX = U1 * (1 - DT2) + U2 * (DT2);
                }
                else
                    UX = UMD;

                //Section 500
                //First step is to use the trapezoid rule to interpolate between the values given in U()
                double UMDI = (UX - UMD) / 2.0;
                // Each sample is covered by two half steps of H, with the input ramping by UMDI
                // per half step from the previous delayed input to the new one.
                double UMDT = UMD;
                double YMD = YMOD[M - 1];
                double YMEI = 0;

                // Each half step estimates y'' from the backward slope, takes a trial step y_next
                // = 2y − y_prev + H²·y'', re-evaluates y'' at the trial point with the later
                // input, and repeats the step with the average of the two.
                for (int i = 0; i < 2; i++)
                {
                    double YPE = (GAIN * (UMDT - UBARAV) - (YMD - YME) / H) / TAUC;

                    YMEI = 2 * YMD - YME + H * H * YPE;

                    double YMDI = (GAIN * ((UMDT + UMDI) - UBARAV) - (YMEI - YMD) / H) / TAUC;

                    YPE = (YPE + YMDI) / 2.0;

                    YMEI = 2 * YMD - YME + H * H * YPE;

                    UMDT += UMDI;
                    YME = YMD;
                    YMD = YMEI;
                }

                // After the second half step YMEI holds the value at the full sample.
                YMOD[M] = YMEI;

                UMD = UX;
            }

            //Now Offset each value so that the first value is 0
            double[] TS = new double[YMOD.Length];
            double SW = 0;

            // TS marks only samples after the delay, so the offset averages the residual where the
            // input can have acted; SW counts them.
            for (int i = 0; i < YMOD.Length; i++)
            {
                if (i > DT)
                {
                    TS[i] = 1.0;
                }
                else
                    TS[i] = 0;

                SW += TS[i];
            }

            double YOFST = 0;
            for (int i = 0; i < YMOD.Length; i++)
            {
                YOFST += (Y[i] - YMOD[i]) * TS[i];
            }

            YOFST /= SW;

            for (int i = 0; i < YMOD.Length; i++)
            {
                YMOD[i] = YMOD[i] + YOFST;
            }
        }

        public void Model(StandardData Data, double[] Params, object Flags, double[] YMOD, double[,] DYDA, out double CHISQ)
        {
            // Flags of any other non-null type throws InvalidCastException here; null skips the
            // delay weighting below.
            FitFlags fFlags = (FitFlags)Flags;

            Model(Data, Params, Flags, YMOD);

            //In the FORTRAN code, sections COD and 700 are where the derivatives are calculated
            double[] TINY = new double[Params.Length];
            // Step size per parameter is 1e-6 of its magnitude with a floor of 1e-10: a value of
            // 2.0 steps by 2e-6, and 0 by 1e-10.
            for (int i = 0; i < Params.Length; i++)
            {
                TINY[i] = 1E-06 * Math.Abs(Params[i]);
                if (TINY[i] < 1E-10)
                    TINY[i] = 1E-10;
            }

            double[] PT = new double[Params.Length];
            double[] YMODT = new double[YMOD.Length];
            // Forward difference: one extra simulation per parameter, each perturbing only that
            // parameter, filling DYDA[parameter, point].
            for (int i = 0; i < Params.Length; i++)
            {
                PT = (double[])Params.Clone();
                PT[i] += TINY[i];

                Model(Data, PT, Flags, YMODT);
                // on a trial and error basis it was determined that a one sided derivative works
                for (int j = 0; j < YMODT.Length; ++j)
                {
                    DYDA[i, j] = (YMODT[j] - YMOD[j]) / TINY[i];
                }
            }

            //YMOD now contains T(K)
            //Y contains DATT(K) - the measured data
            //DYDA contains DERV(K)

            CHISQ = 0.0;
            for (int i = 0; i < Data.nPoints; i++)
            {
                CHISQ = CHISQ + Math.Pow((YMOD[i] - Data.Y[i]), 2);
            }

            // Degrees of freedom shrink by the delay in samples. Example: 100 points and delay
            // 4.25 divide by 95.75.
            CHISQ = CHISQ / (Data.nPoints - Params[3]);

            // Example: delay 4.25 gives ndt 4 and weightT 0.25, so chi-square is scaled by
            // 0.75·dtWeight[4] + 0.25·dtWeight[5]; a whole delay above nPoints − 2 instead
            // multiplies it by 100000.
            if (fFlags != null && fFlags.dtWeight != null)
            {
                int ndt = (int)Params[3];
                double weightT = Params[3] - ndt;
                if (ndt > Data.nPoints - 2)
                    CHISQ = CHISQ * 100000;
                else
                    CHISQ = CHISQ * ((1 - weightT) * fFlags.dtWeight[ndt] + weightT * fFlags.dtWeight[ndt + 1]);

            }
        }

        public void GoodNess(double[] PV, double[] YMOD, double[] Params, object Flags)
        {
            //Source code for this function is basically empty in the FORTRAN
        }

        /// <summary>
        /// Runs the model on normalized data, scores R2 against normalized Y, then refills FitPV
        /// with the curve rescaled to PV units by YMax − YMin and YMin.
        /// </summary>
        public void PlotData(StandardData RawData, StandardData NormalizedData, double[] NormalizedParams, object Flags, DataTag FitPV, out double R2)
        {
            double[] YMOD = new double[RawData.nPoints];
            Model(NormalizedData, NormalizedParams, Flags, YMOD);

            R2 = FitTools.R2(YMOD, NormalizedData.Y);

            FitPV.ClearData();
            // Timestamps start at DataStartTime and advance TINCAV minutes per sample, including
            // samples that get no point.
            TimeSpan tIncrement = TimeSpan.FromMinutes(RawData.TINCAV);
            DateTime current = RawData.DataStartTime;

            double gain = RawData.YMin;
            double span = RawData.YMax - RawData.YMin;

            for (int i = 0; i < RawData.nPoints; ++i)
            {
                if (i > NormalizedParams[2])
                {
                    FitPV.AddPoint((YMOD[i] * span + gain), current);
                }
                current = current.Add(tIncrement);
            }
        }

        #endregion
    }
}
