/*
 * Fits a first-order model with deadtime (gain, time constant, deadtime in samples) to a record of
 * input U and output Y, and converts the fitted parameters between normalized and raw units.
 * FitModel runs two searches on the same data. Old_School_Fit refines three starting guesses on
 * the calling thread. NSS_Fit starts six worker threads that first estimate deadtime from
 * cross-correlations and then refine with a deadtime-weighted chi-square. Both add FitReturn
 * records to FitThreadParams.FitOutputs, and FitModel picks one by scoring R2 against deadtime.
 * Model simulates the response, and its six-argument overload adds a finite-difference Jacobian
 * and a chi-square for the refinement.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using JalsaLia.Enums.Modeling;
using System.Threading;
using System.Drawing;

#endregion

namespace JalsaLia.ModelFit
{
    class FOPDT : IBModel
    {
        /// <summary>
        /// Keyed by time unit and then by size: key 1 holds the _Small images and key 2 the _Large
        /// ones, each as three bitmaps in parameter order (gain, time constant, deadtime). Any
        /// other size, or a unit outside the four added here, makes ParamPictures throw
        /// KeyNotFoundException.
        /// </summary>
        static Dictionary<TimeUnits, Dictionary<int, Bitmap[]>> pictures;
        /// <summary>
        /// The order matches the Params indices that Model reads: 0 is gain, 1 is time constant, 2
        /// is deadtime.
        /// </summary>
        static string[] paramNames;

        /// <summary>
        /// Runs once before the first use of the class, so every instance shares these tables. The
        /// gain image is the same for every unit, while the time constant and deadtime images
        /// change with the unit.
        /// </summary>
        static FOPDT()
        {
            paramNames = new string[]{"Kp", "Taup", "Thetap"};

            pictures = new Dictionary<TimeUnits, Dictionary<int, Bitmap[]>>();

            pictures.Add(TimeUnits.Miliseconds, new Dictionary<int,Bitmap[]>());
            pictures[TimeUnits.Miliseconds].Add(1, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_ms_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_ms_Small)});
            pictures[TimeUnits.Miliseconds].Add(2, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_ms_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_ms_Large)});

            pictures.Add(TimeUnits.Seconds, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Seconds].Add(1, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_sec_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_sec_Small)});
            pictures[TimeUnits.Seconds].Add(2, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_sec_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_sec_Large)});

            pictures.Add(TimeUnits.Minutes, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Minutes].Add(1, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_min_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_min_Small)});
            pictures[TimeUnits.Minutes].Add(2, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_min_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_min_Large)});

            pictures.Add(TimeUnits.Hours, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Hours].Add(1, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_hr_Small),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_hr_Small)});
            pictures[TimeUnits.Hours].Add(2, new Bitmap[]{FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Gain_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.Tau_hr_Large),
                                                                 FitTools.mTrans(JalsaLia.ModelFit.ModelImages.DT_hr_Large)});
        }

        /// <summary>
        /// Returns the shared static array rather than a copy, so a caller that edits it changes it
        /// for every instance.
        /// </summary>
        public string[] ParamNames { get { return paramNames; } }
        public Bitmap[] ParamPictures(TimeUnits Units, int Size) { return pictures[Units][Size]; }

        //Normalized to RAWdata
        public void UnNormalizeParams(StandardData NormalizedData, StandardData RawData, double[] NormalizedParams, out double[] UnNormalizedParams, double TimeMultiplier) 
        {
            // Normalized gain is scaled by output range over input range, the normalized time
            // constant is a fraction of the record length nPoints*TINCAV, and normalized deadtime
            // is a count of samples. Example: nPoints 100, TINCAV 0.5, TimeMultiplier 60, Y range
            // 10, U range 5 and params {2, 0.2, 4} give gain 4, time constant 0.2*50*60 = 600 and
            // deadtime 4*0.5*60 = 120.
            UnNormalizedParams = new double[3];
            UnNormalizedParams[0] = NormalizedParams[0] * (RawData.YMax - RawData.YMin) / (RawData.UMax - RawData.UMin);
            UnNormalizedParams[1] = NormalizedParams[1] * (RawData.nPoints * RawData.TINCAV);
            UnNormalizedParams[1] *= TimeMultiplier;
            UnNormalizedParams[2] = NormalizedParams[2] * RawData.TINCAV;
            UnNormalizedParams[2] *= TimeMultiplier;
        }

        /// <summary>
        /// Divides by the same factors that UnNormalizeParams multiplies by, so a round trip with
        /// the same RawData and TimeMultiplier returns the starting values.
        /// </summary>
        public void ReNormalizeParams(StandardData NormalizedData, StandardData RawData, double[] UnNormalizedParams, out double[] NormalizedParams, double TimeMultiplier)
        {
            NormalizedParams = new double[3];
            NormalizedParams[0] = UnNormalizedParams[0] / ((RawData.YMax - RawData.YMin) / (RawData.UMax - RawData.UMin));
            NormalizedParams[1] = UnNormalizedParams[1] / (RawData.nPoints * RawData.TINCAV) / TimeMultiplier;
            NormalizedParams[2] = UnNormalizedParams[2] / RawData.TINCAV / TimeMultiplier;
        }

        public void FitModel(StandardData Data, System.Object Flags, out double[] OutputParams)
        {
            Thread OSThread = null;
            Thread NSSThread = null;
            // Stays null if the abort handler below runs.
            OutputParams = null;

            try
            {
                //Old school fit.
                FitThreadParams OldSchoolParams = new FitThreadParams();
                OldSchoolParams.Data = Data;

                OSThread = new Thread(Old_School_Fit);

                // Runs on this thread and records any error in OldSchoolParams.myException instead
                // of throwing.
                Old_School_Fit(OldSchoolParams);

                //newFOPDTIG fit
                FitThreadParams NSSParams = new FitThreadParams();
                NSSParams.Data = Data;

                // Also runs on this thread, and blocks until all six of its workers have finished.
                NSS_Fit(NSSParams);

                // The throw requires both searches to have recorded an exception. Otherwise the
                // fits that were produced are compared.
                if (NSSParams.myException != null && OldSchoolParams.myException != null)
                    throw NSSParams.myException;

                //Get the best fit

                double HalfTime = Data.nPoints / 2d;
                // Starting at double.MinValue makes the first candidate pass its first comparison.
                double bestR2 = double.MinValue;
                int bestR2Index = 0;
                int bestAlphaIndex = -1;
                double bestAlphaValue = Data.nPoints;
                double bestAlphaR2 = double.MinValue;
                double bestAlphaR2Value = 0;
                double Alpha;
                double highestAlpha = 0;

                List<FitReturn> AllFitOutputs = new List<FitReturn>();
                // NSS fits come first in the list. Because the comparisons below are strict, an
                // NSS fit keeps the win when a later fit only ties its score.
                AllFitOutputs.AddRange(NSSParams.FitOutputs);

                for (int i = 0; i < OldSchoolParams.FitOutputs.Count; i++)
                    AllFitOutputs.Add(OldSchoolParams.FitOutputs[i]);

                for (int i = 0; i < AllFitOutputs.Count; i++)
                {
                    // Alpha falls as deadtime (samples) grows: 0 samples gives 1, and half the
                    // record gives 0.5.
                    Alpha = 1 - AllFitOutputs[i].Params[2] / Data.nPoints;
                    // Rearranged, the test is R2 + Alpha > bestR2 + highestAlpha, so this keeps
                    // the fit with the largest R2 plus Alpha. Example with nPoints 100: R2 0.90
                    // and deadtime 10 scores 1.80, which beats R2 0.95 and deadtime 20 at 1.75.
                    if (AllFitOutputs[i].R2 - bestR2 > highestAlpha - Alpha)
                    {
                        bestR2 = AllFitOutputs[i].R2;
                        highestAlpha = Alpha;
                        bestR2Index = i;
                    }

                    // Uses the same score, but only for fits whose normalized time constant is
                    // below 1 and whose deadtime is under half the record.
                    if (AllFitOutputs[i].R2 - bestAlphaR2 > bestAlphaR2Value - Alpha &&
                        AllFitOutputs[i].Params[1] < 1 &&
                        AllFitOutputs[i].Params[2] < HalfTime)
                    {
                        bestAlphaR2 = AllFitOutputs[i].R2;
                        bestAlphaR2Value = Alpha;
                        bestAlphaIndex = i;
                    }
                }

                // No fit met both limits, so the fit with the best unrestricted score is used.
                if (bestAlphaIndex == -1)
                {
                    bestAlphaIndex = bestR2Index;
                    bestAlphaR2Value = highestAlpha;
                }

                // The clone keeps the returned array separate from the list entry. If neither
                // search produced a fit, the list is empty and index 0 throws.
                OutputParams = (double[])AllFitOutputs[bestAlphaIndex].Params.Clone();
            }
            catch (ThreadAbortException)
            {
                // Stops any helper threads still running. The runtime raises the
                // ThreadAbortException again when this catch block ends.
                if (OSThread != null && OSThread.IsAlive)
                    OSThread.Abort();
                if (NSSThread != null && NSSThread.IsAlive)
                    NSSThread.Abort();
            }
        }

        /// <summary>
        /// Refines three starting guesses with fixed deadtime, drops the worst one, then refines
        /// the other two again with deadtime free and records each with its R2.
        /// </summary>
        void Old_School_Fit(System.Object Params)
        {
            FitThreadParams myParams = (FitThreadParams)Params;
            try
            {
                // The three guesses differ only in time constant: 0.5, ten samples and one sample.
                // Gain starts at 1 and deadtime at 0.
                double[][] Guess =  { new double[]{1, 0.5, 0}, 
                                      new double[]{1, 10 * myParams.Data.TINCAV, 0},
                                      new double[]{1, myParams.Data.TINCAV, 0}
                                    };
                double[] allSSE = new double[3];

                double greatest = double.MinValue;

                double[] y = new double[myParams.Data.Y.Length];

                // UseNSS false makes Model skip its offset alignment, and the null dtWeight leaves
                // chi-square unweighted.
                ModelFlags newFlag = new ModelFlags(false, null);

                //Determine greatest SSE
                for (int i = 0; i < 3; i++)
                {
                    // Golden works on index 0 within -1500 to 1500. The MRQRefine mask is false
                    // only for the deadtime entry.
                    FitTools.Golden(ModelTypes.FOPDT, myParams.Data, newFlag, Guess[i], 0, -1500, 1500);
                    FitTools.MRQRefine(myParams.Data, Guess[i], new bool[] { true, true, false }, ModelTypes.FOPDT, newFlag, 0.001);
                    // y serves as the model output buffer and is reused for each guess.
                    allSSE[i] = FitTools.StriaghtSSE(ModelTypes.FOPDT, myParams.Data, Guess[i], newFlag, ref y);

                    if (allSSE[i] > greatest)
                        greatest = allSSE[i];
                }


                for (int i = 0; i < 3; i++)
                {
                    // Guesses whose SSE equals the largest are dropped. If all three SSEs are
                    // equal, none are kept and this search adds nothing.
                    if (allSSE[i] != greatest)
                    {
                        // Restarts deadtime at one sample before refining all three parameters
                        // with the tighter tolerance.
                        Guess[i][2] = 1;

                        FitTools.MRQRefine(myParams.Data, Guess[i], ModelTypes.FOPDT, newFlag, 0.00001);
                        // Recomputes y from the refined guess so the recorded R2 matches the
                        // stored parameters.
                        Model(myParams.Data, Guess[i], newFlag, y);
                        myParams.FitOutputs.Add(new FitReturn((double[])Guess[i].Clone(), FitTools.R2(myParams.Data.Y, y), newFlag));
                    }
                }
            }
            catch (Exception ex)
            {
                // Fits added before the failure stay in FitOutputs.
                myParams.myException = ex;
                return;
            }
        }

        /// <summary>
        /// Starts six workers from every pair of gain sign and time constant, waits for each in
        /// turn, and records its refined parameters with R2.
        /// </summary>
        void NSS_Fit(System.Object Params)
        {
            Thread[] threads = new Thread[6];
            try
            {
                FitThreadParams myParams = (FitThreadParams)Params;

                // The cross-correlation of the measured input and output is computed once. All
                // workers share it and only read it.
                double[] BaseCov = FitTools.CCor(myParams.Data.U, myParams.Data.Y, -1);

                NSSthreadParams[] NSSparams = new NSSthreadParams[6];

                // The time constant magnitudes match the old-school guesses, and Dir supplies the
                // sign of the starting gain.
                double[] Mags = { 0.5, 10 * myParams.Data.TINCAV, myParams.Data.TINCAV };
                double[] Dir = { -1, 1 };

                for (int sign = 0; sign < 2; sign++)
                {
                    for (int mag = 0; mag < 3; mag++)
                    {
                        // Example: sign 1 and mag 2 give index 5, with gain +1 and time constant
                        // TINCAV.
                        int index = sign * 3 + mag;

                        NSSparams[index] = new NSSthreadParams();

                        NSSparams[index].Params = new double[] { Dir[sign],     //K
                                                                 Mags[mag],     //Tau
                                                                 0 };           //Deadtime

                        // All workers read the same Data object at the same time, but each owns
                        // its own Params array, which the worker changes in place.
                        NSSparams[index].Data = myParams.Data;
                        NSSparams[index].estimateDeadTime = true;
                        NSSparams[index].BaseCCor = BaseCov;
                    }
                }

                for (int i = 0; i < 6; i++)
                {
                    threads[i] = new Thread(newFOPDTIG_ThreadWorker);
                    threads[i].Start(NSSparams[i]);
                }

                for (int i = 0; i < threads.Length; i++)
                {
                    // After Join, Params holds the worker's final values. A worker that fails
                    // aborts itself, so Join still returns and its partly refined Params are
                    // scored too.
                    threads[i].Join();

                    double[] YMOD = new double[myParams.Data.nPoints];

                    // Null flags make Model apply its offset alignment before R2 is taken.
                    Model(myParams.Data, NSSparams[i].Params, null, YMOD);

                    myParams.FitOutputs.Add(new FitReturn((double[])NSSparams[i].Params.Clone(), FitTools.R2(myParams.Data.Y, YMOD), null));
                }
            }
            catch (ThreadAbortException)
            {
                // Aborts workers still running when this thread is aborted.
                for (int i = 0; i < threads.Length; i++)
                {
                    if (threads[i] != null && threads[i].ThreadState == ThreadState.Running)
                    {
                        threads[i].Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Carries Data into a search and carries its fits, or an error, back out.
        /// </summary>
        class FitThreadParams
        {
            public StandardData Data;
            public Exception myException;
            /// <summary>
            /// Created with the object so the search methods can add fits without a null check.
            /// </summary>
            public List<FitReturn> FitOutputs = new List<FitReturn>();
        }

        /// <summary>
        /// Params is the worker's starting point on entry and its result on exit.
        /// </summary>
        class NSSthreadParams
        {
            public StandardData Data;
            public double[] Params;
            public double[] BaseCCor;
            public bool estimateDeadTime;
            public Exception myException;
        }

        /// <summary>
        /// Estimates deadtime by sliding the model's step-response correlation against BaseCCor. It
        /// turns the resulting error curve into a per-sample weight, then refines all parameters
        /// with that weight applied to chi-square.
        /// </summary>
        void newFOPDTIG_ThreadWorker(object threadParams)
        {
            NSSthreadParams localParams = (NSSthreadParams)threadParams;
            double[] BaseCCor = localParams.BaseCCor;

            try
            {
                // Has one entry per sample so the six-argument Model can index it by integer
                // deadtime.
                double[] DeadtimeFilter = new double[localParams.Data.Y.Length];
                int numPoints = DeadtimeFilter.Length;
                double[] YMOD = new double[numPoints];

                //Find the deadtime wieghting
                if (localParams.estimateDeadTime)
                {
                    double initialDeadtime = 0;
                    double[] PV = new double[6];

                    //Get the step response 
                    Model(localParams.Data, localParams.Params, null, YMOD);

                    //Calc Step Response corr.
                    double[] StepCorr = FitTools.CCor(localParams.Data.U, YMOD, -1);

                    double SSE=double.MaxValue;
                    double maxDTSSE = double.MinValue;
                    bool minValFound = false;
                    int minValKnot = 0;
                    int maxValKnot = -1;
                    // Holds one error value per candidate shift i, from 0 to numPoints/2 - 1.
                    double[] SSEs = new double[(int)numPoints/2];

                    for (int i = 0; i < numPoints / 2; i++)
                    {
                        double sumSquares = 0;
                        // Compares the second half of BaseCCor with StepCorr shifted by i, and the
                        // range shrinks as i grows. With numPoints 100, i 0 sums j 50..94 and i 40
                        // sums j 50..54. From i 45 on, nothing is summed and the SSE is 0.
                        for (int j = numPoints/2; j < numPoints - i - 5; j++)
                        {
                            sumSquares += Math.Pow((StepCorr[j + i] - BaseCCor[j]), 2);
                        }

                        // Divides by numPoints/2 - i, not by the number of terms summed.
                        SSEs[i] = sumSquares / (numPoints / 2 - i);

                        if (minValFound == false)
                        {
                            // A shift counts as the first local minimum when its SSE is below
                            // those of the two shifts on each side. Because of the neighbours this
                            // needs, the candidate lags i by two.
                            if (i > 3)
                            {
                                if (SSEs[i - 2] < SSEs[i - 3] && SSEs[i - 2] < SSEs[i - 4] &&
                                    SSEs[i - 2] < SSEs[i - 1] && SSEs[i - 2] < SSEs[i])
                                {
                                    SSE = SSEs[i - 2];
                                    minValKnot = i - 2;
                                    minValFound = true;
                                }
                            }
                            else if (i > 1)
                            {
                                // Early on, only the neighbours to the right can be checked. A
                                // minimum found at i 2 or 3 sets the knot to 0.
                                if (SSEs[i - 2] < SSEs[i - 1] && SSEs[i - 2] < SSEs[i])
                                {
                                    SSE = SSEs[i - 2];
                                    minValKnot = 0;
                                    minValFound = true;
                                }
                            }
                        }
                        else
                        {
                            // Once the minimum is found, keeps the largest SSE at later shifts.
                            if (SSEs[i - 2] > maxDTSSE)
                            {
                                maxDTSSE = SSEs[i - 2];
                                maxValKnot = i-2;
                            }
                        }
                    }

                    // The estimated deadtime, in samples, replaces the starting value of 0.
                    localParams.Params[2] = minValKnot;

                    // With no later maximum (for example, a minimum found at the last shift), the
                    // weight is held flat past the minimum: slope becomes 0.
                    if (maxValKnot == -1)
                    {
                        maxValKnot = minValKnot + 1;
                        maxDTSSE = SSE;
                    }

                    double slope = (maxDTSSE - SSE) / (maxValKnot - minValKnot);


                    // Up to maxValKnot the weight is SSE divided by the minimum SSE, and past it
                    // the line is extended with the same slope. Example: minimum 2 at knot 5 and
                    // maximum 8 at knot 20 give slope 0.4, so the weight is 1 at 5, 4 at 20 and
                    // (5*0.4+8)/2 = 5 at 25.
                    for (int i = 0; i < numPoints; i++)
                    {
                        if (i <= maxValKnot)
                            DeadtimeFilter[i] = SSEs[i] / SSE;
                        else
                            DeadtimeFilter[i] = ((i - maxValKnot) * slope + maxDTSSE) / SSE;
                    }
                }
                else
                    DeadtimeFilter = null;

                //Do a old school fit to the data to find the initial parameters
                double Tolerance = .00001;
                // The six-argument Model multiplies chi-square by this filter at the trial
                // deadtime, so deadtimes far from the correlation minimum cost more.
                ModelFlags flags = new ModelFlags(true, DeadtimeFilter);
                double LowBound = -150;
                double HighBound = 150;
                // Golden adjusts index 0 within -150 to 150 with null flags. MRQRefine then uses
                // the weighted flags.
                FitTools.Golden(ModelTypes.FOPDT, localParams.Data, null, localParams.Params, 0, LowBound, HighBound);
                FitTools.MRQRefine(localParams.Data, localParams.Params, ModelTypes.FOPDT, flags, Tolerance);
            }
            catch (Exception ex)
            {
                // Records the error, then ends this worker by aborting its own thread, which lets
                // NSS_Fit's Join return.
                localParams.myException = ex;
                Thread.CurrentThread.Abort();
            }
        }

        bool belowTolerance(double tolerance, double current, double old)
        {
            // A zero product means at least one value is zero, so a relative test is not used.
            // Both zero counts as converged. Otherwise the absolute difference is used: current 0,
            // old 1e-6, tolerance 1e-5 gives true.
            if (current * old == 0)
            {
                if (current + old == 0)
                    return true;
                else
                    return Math.Abs(current - old) <= tolerance;
            }
            else
            {
                // The change is taken relative to current: current 2, old 2.00001 and tolerance
                // 1e-5 give 5e-6, which passes.
                return (Math.Abs(current - old) / Math.Abs(current) <= tolerance);
            }
        }

        /// <summary>
        /// Checks chi-square first, then each parameter, and stops at the first one that fails.
        /// oldParams is overwritten with curParams every time, so it becomes the baseline for the
        /// next call, and it must be at least as long as curParams.
        /// </summary>
        public bool Converged(double Tolerance, double CHISQ, double OCHISHQ, double[] curParams, double[] oldParams)
        {
            bool Converged = false;
            Converged = belowTolerance(Tolerance, CHISQ, OCHISHQ);

            for (int i = 0; i < curParams.Length && Converged; i++)
                Converged = belowTolerance(Tolerance, curParams[i], oldParams[i]);

            for (int i = 0; i < curParams.Length; i++)
                oldParams[i] = curParams[i];

            return Converged;
        }

        public int Penalty(double[] Params, double[] ATRY, double aveTInc, int nPoints, ref double CHISQ, double OCHISQ)
        {
            double startTau = Params[1];
            double stopTau = ATRY[1];

            // These equality tests only fire when the starting time constant already sits exactly
            // on a bound (0.1*aveTInc or 3). The trial is then pulled back to that bound.
            if (startTau == .1 * aveTInc && stopTau < .1 * aveTInc)
                ATRY[1] = startTau;

            if (startTau == 3 && stopTau > 3)
                ATRY[1] = startTau;

            double startDeadTime = Params[2];
            double stopDeadTime = ATRY[2];

            // A negative trial deadtime is clamped to 0 in both the local copy and ATRY.
            if (stopDeadTime < 0)
            {
                stopDeadTime = 0;
                ATRY[2] = 0;
            }

            if (startDeadTime == .9 * nPoints && stopDeadTime > .9 * nPoints)
                ATRY[2] = Params[2];

            // stopTau still holds the trial value, so resetting ATRY does not prevent the penalty.
            // Setting CHISQ to ten times OCHISQ and returning 0 makes the trial look worse than
            // the old point, and 1 leaves CHISQ as it is. Example: aveTInc 0.01, start 0.001 and
            // trial 0.0005 set ATRY[1] to 0.001 and return 0.
            if (stopTau < .1 * aveTInc)
            {
                CHISQ = 10 * OCHISQ;
                return 0;
            }
            else if (stopTau > 3)
            {
                CHISQ = 10 * OCHISQ;
                return 0;
            }
            else if (stopDeadTime < 0)
            {
                CHISQ = 10 * OCHISQ;
                return 0;
            }
            else if (stopDeadTime > .9 * nPoints)
            {
                CHISQ = 10 * OCHISQ;
                return 0;
            }
            else
                return 1;

        }

        /// <summary>
        /// Simulates dy/dt = (Gain*(u-u0) - (y-y0))/Time on the delayed input, sample by sample,
        /// and, unless flags turn it off, shifts the result so its mean residual past the deadtime
        /// is zero.
        /// </summary>
        public void Model(StandardData Data, double[] Params, System.Object Flags, double[] YMOD)
        {
            ModelFlags localFlags = (ModelFlags)Flags;

            double[] P = Params;

            double Gain = P[0];
            double Time = P[1];
            // Raw data gives deadtime in time units, which are divided by TINCAV to get samples.
            // Otherwise it is already in samples. Example: 2.3 samples gives iDeadtime 2 and
            // FDeadtime 0.3.
            double NormalizedDeadtime = Data.RawData ? P[2] / Data.TINCAV : P[2];
            int iDeadtime = (int)NormalizedDeadtime;
            double FDeadtime = NormalizedDeadtime - iDeadtime;

            double[] inputs = Data.U;
            double[] outputs = Data.Y;

            // Each sample interval is integrated in two half-steps, so the step used is half the
            // interval.
            double TINCAV = Data.TINCAV/2.0;
            // The response is in deviation terms: output starts at Y[0] and reacts only to changes
            // of U from U[0].
            double initVal = outputs[0];

            YMOD[0] = initVal;                                                              //initial value for calculated.
            double PreviousInput = inputs[0];                                                 //intial value of previousInput.
            double initInput = inputs[0];                                                     //initial value of input.
            int localYMODLength = YMOD.Length;
            for (int i = 1; i < localYMODLength; i++)
            {
                double CurInput;
                // Requiring i > deadtime keeps i - iDeadtime - 1 at 0 or more. With deadtime 2.3
                // at i 5, the input is 0.7*U[3] + 0.3*U[2]. Before the deadtime has passed, the
                // first input is held.
                if (i > NormalizedDeadtime)
                {
                    double LeftInput = inputs[i - iDeadtime];
                    double RightInput = inputs[i - iDeadtime - 1];
                    CurInput = LeftInput * (1 - FDeadtime) + RightInput * (FDeadtime);              //PreviousInput equals Inputs[i-1].
                }
                else
                    CurInput = PreviousInput;

                // The input ramps linearly between the previous and current delayed values, moving
                // half the change in each half-step.
                double deltaInput = (CurInput - PreviousInput) / 2d;

                double tmpCurRawInput = PreviousInput;        //current adjusted raw input.
                double tmpPreOutput = YMOD[i - 1];      //Previous adjust output.
                double tmpCurOutput = 0;

                // Each half-step takes an Euler prediction, then averages the slopes at its start
                // and at the predicted end.
                for (int j = 0; j < 2; j++)          //run 3 point simpson on the current interval.
                {
                    //simpson of Deriv at Current, Midpoint, and Next.
                    double dCur = (Gain * (tmpCurRawInput - initInput) - (tmpPreOutput - initVal)) / Time;                    //Deriv at Current.
                    tmpCurOutput = tmpPreOutput + TINCAV * dCur;
                    double dNext = (Gain * (tmpCurRawInput + deltaInput - initInput) - (tmpCurOutput - initVal)) / Time;        //Deriv at Next (Midpoint).
                    double dMid = (dCur + dNext) / 2;                                                               //Deriv midpoint 
                    tmpCurOutput = tmpPreOutput + TINCAV * dMid;                                                        //Continue the Euler approx.

                    tmpCurRawInput = tmpCurRawInput + deltaInput;
                    tmpPreOutput = tmpCurOutput;
                }

                YMOD[i] = tmpCurOutput;
                PreviousInput = CurInput;
            }

            // Null flags or UseNSS true turn on the alignment. Only samples past the deadtime are
            // weighted, so the model's level matches the measured data there. If deadtime covers
            // every sample, the weight sum is 0 and the offset becomes NaN.
            if (localFlags == null || localFlags.UseNSS)
            {
                double[] dtWeight = new double[localYMODLength];
                double dtWeightSum = 0;
                double HalfTInc = Time / TINCAV;
                for (int i = 0; i < localYMODLength; i++)
                {
                    if (i > NormalizedDeadtime)
                        dtWeight[i] = 1;
                    else
                        dtWeight[i] = 0;
                    dtWeightSum += dtWeight[i];
                }

                double offset = 0;

                for (int i = 0; i < localYMODLength; i++)
                {
                    offset += (outputs[i] - YMOD[i]) * dtWeight[i];
                }

                offset /= dtWeightSum;

                for (int i = 0; i < localYMODLength; i++)
                {
                    YMOD[i] = YMOD[i] + offset;
                }
            }

        }

        /// <summary>
        /// UseNSS switches Model's offset alignment on or off. dtWeight is the per-sample
        /// chi-square multiplier used by the six-argument Model, and null disables it.
        /// </summary>
        public class ModelFlags
        {
            public bool UseNSS = true;
            public double[] dtWeight;

            public ModelFlags(bool UseNSS, double[] dtWeight)
            {
                this.UseNSS = UseNSS;
                this.dtWeight = dtWeight;
            }
        }

        /// <summary>
        /// Fills YMOD, a forward-difference Jacobian DYDA[parameter, sample] and a chi-square per
        /// sample past the deadtime, optionally scaled by the deadtime weight. DYDA must be at
        /// least Params.Length by YMOD.Length.
        /// </summary>
        public void Model(StandardData Data, double[] Params, System.Object Flags, double[] YMOD, double[,] DYDA, out double CHISQ)
        {
            ModelFlags localFlags = (ModelFlags)Flags;
            double[] Param_Delta = new double[Params.Length];

            //calculate YMOD
            Model(Data, Params, Flags, YMOD);

            //calulate delta paramaters for deriv calculation
            for (int i = 0; i < Params.Length; i++)
            {
                // The step is relative with a floor: a parameter of 0.2 gets 2e-7, and 0 gets
                // 1e-10.
                Param_Delta[i] = 1e-6 * Math.Abs(Params[i]);
                if (Param_Delta[i] < 1e-10) Param_Delta[i] = 1e-10;
            }

            double[] tmpParams = new double[Params.Length];
            double[] YMODDELTA = new double[YMOD.Length];

            //loop through paramaters and calculate dyda[NPT,MA]
            for (int i = 0; i < Params.Length; i++)
            {
                // A fresh clone each pass ensures only one parameter is perturbed and Params
                // itself is left unchanged.
                tmpParams = (double[])Params.Clone();
                tmpParams[i] += Param_Delta[i];
                Model(Data, tmpParams, Flags, YMODDELTA);
                for (int j = 0; j < YMOD.Length; j++)
                {
                    DYDA[i, j] = (YMODDELTA[j] - YMOD[j]) / Param_Delta[i];
                }
            }

            CHISQ = 0;

            //calculated chi^2
            for (int i = 0; i < Data.nPoints; i++)
            {
                CHISQ += Math.Pow(YMOD[i] - Data.Y[i], 2);
            }

            // Example: 100 points and deadtime 4 divide by 96.
            CHISQ /= Data.nPoints - Params[2];

            // Flags must not be null here, because localFlags is dereferenced without a check.
            if (localFlags.dtWeight != null)
            {
                // Interpolates the weight at a fractional deadtime: 4.25 gives 0.75*w[4] +
                // 0.25*w[5].
                int greaterDT = (int)Params[2];
                double lessDTGain = Params[2] - greaterDT;

                // Past nPoints-2 there are not two weights to interpolate, so a large fixed factor
                // is used instead.
                if (greaterDT > Data.nPoints - 2)
                    CHISQ *= 100000;
                else
                {
                    CHISQ *= (1 - lessDTGain) * localFlags.dtWeight[greaterDT] +
                     lessDTGain * localFlags.dtWeight[greaterDT + 1];
                }
            }
        }


        public void GoodNess(double[] PV, double[] YMOD, double[] Params, System.Object Flags)
        {
        }

        /// <summary>
        /// Simulates on normalized data, reports R2 there, and refills FitPV with the model scaled
        /// back to raw output units and stamped with times.
        /// </summary>
        public void PlotData(StandardData RawData, StandardData NormalizedData, double[] NormalizedParams, System.Object Flags, DataTag FitPV, out double R2)
        {
            // Despite its name, this array receives the model output in normalized units. It is
            // sized from RawData, so the raw and normalized point counts must match.
            double[] dtWeight = new double[RawData.nPoints];
            Model(NormalizedData, NormalizedParams, Flags, dtWeight);

            R2 = FitTools.R2(dtWeight, NormalizedData.Y);

            FitPV.ClearData();

            // TINCAV is read as minutes when building timestamps.
            TimeSpan timeInterval = TimeSpan.FromMinutes(RawData.TINCAV);
            DateTime lcv = RawData.DataStartTime;

            // Undoes normalization as value*range + YMin: 0.5 with YMin 10 and range 20 gives 20.
            double dataOffset = RawData.YMin;
            double dataNorm = RawData.YMax-RawData.YMin;

            for (int i = 0; i < RawData.nPoints; i++)
            {
                // Only points after the deadtime (in samples) are added. The timestamp still
                // advances for the points skipped.
                if (i > NormalizedParams[2])
                {
                    FitPV.AddPoint(dtWeight[i] * dataNorm + dataOffset, lcv);
                }

                lcv = lcv.Add(timeInterval);
            }
        }
    }
}
