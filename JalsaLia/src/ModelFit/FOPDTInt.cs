/*
 * Fits a three-parameter model to sampled input U and output Y: gain, an input offset and a dead
 * time. The output is integrated as Gain*(U - Offset), with U shifted by the dead time. FitModel
 * starts nine worker threads on the same data. One estimates gain and offset from the two longest
 * flat stretches of U; the rest each seed a preset gain and estimate the dead time by matching
 * cross-correlations. Each worker refines its parameters through the FitTools search and
 * Levenberg-Marquardt routines, and these call back into Model and Penalty. FitModel then scores
 * every worker that did not throw and keeps one parameter set, favouring short dead times. The
 * Un/ReNormalize methods convert parameters between normalized units and raw units.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Threading;
using JalsaLia.Enums.Modeling;
namespace JalsaLia.ModelFit {
    internal class FOPDTInt : IBModel {
        /// <summary>
        /// Per-thread input and result holder: a worker reads Data and BaseCCor, writes its fitted
        /// Params and dtWeight, and stores any exception in myException instead of letting it
        /// escape the thread.
        /// </summary>
        private class NSSthreadParams {
            public StandardData Data;
            public double[] Params;
            public double[] BaseCCor;
            public bool makeDtWeight;
            public double[] dtWeight;
            public Exception myException = null;
            
            /// <summary>
            /// Params starts all zero, so a worker's dead time and offset begin at 0 unless preset;
            /// dtWeight has one slot per sample.
            /// </summary>
            public NSSthreadParams(StandardData Data, double[] BaseCCor, int nParams) {
                this.Data = Data; this.BaseCCor = BaseCCor;
                Params = new double[nParams];
                dtWeight = new double[Data.nPoints];
            }
        }
        /// <summary>
        /// Carries the dead-time weight curve into the derivative Model overload as its Flags
        /// argument.
        /// </summary>
        private class FitFlags {
            public double[] dtWeight;
            public FitFlags(double[] dtWeight) { this.dtWeight = dtWeight; }
        }
        private static string[] paramNames;
        private static Bitmap[] paramPics;
        public string[] ParamNames { get { return paramNames; } }
        /// <summary>
        /// Builds pictures keyed by time unit and then by size (1 small, 2 large); each entry holds
        /// three bitmaps in parameter order gain, offset, dead time, and only the dead-time bitmap
        /// changes with the unit.
        /// </summary>
        static FOPDTInt() {
            paramNames = new string[] { "Kp" , "Taup" , "Thetap" };
            pictures = new Dictionary<TimeUnits, Dictionary<int, Bitmap[]>>();
            pictures.Add(TimeUnits.Miliseconds, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Miliseconds].Add(1, new Bitmap[3] { 
                FitTools.mTrans(ModelImages.IntGain_Small),
                FitTools.mTrans(ModelImages.COss_Small),
                FitTools.mTrans(ModelImages.DT_ms_Small),
            });
            pictures[TimeUnits.Miliseconds].Add(2, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Large),
                FitTools.mTrans(ModelImages.COss_Large),
                FitTools.mTrans(ModelImages.DT_ms_Large),});
            pictures.Add(TimeUnits.Seconds, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Seconds].Add(1, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Small),
                FitTools.mTrans(ModelImages.COss_Small),
                FitTools.mTrans(ModelImages.DT_sec_Small),});
            pictures[TimeUnits.Seconds].Add(2, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Large),
                FitTools.mTrans(ModelImages.COss_Large),
                FitTools.mTrans(ModelImages.DT_sec_Large),});
            pictures.Add(TimeUnits.Minutes, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Minutes].Add(1, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Small),
                FitTools.mTrans(ModelImages.COss_Small),
                FitTools.mTrans(ModelImages.DT_min_Small),});
            pictures[TimeUnits.Minutes].Add(2, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Large),
                FitTools.mTrans(ModelImages.COss_Large),
                FitTools.mTrans(ModelImages.DT_min_Large),});
            pictures.Add(TimeUnits.Hours, new Dictionary<int, Bitmap[]>());
            pictures[TimeUnits.Hours].Add(1, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Small),
                FitTools.mTrans(ModelImages.COss_Small),
                FitTools.mTrans(ModelImages.DT_hr_Small),});
            pictures[TimeUnits.Hours].Add(2, new Bitmap[3] {
                FitTools.mTrans(ModelImages.IntGain_Large),
                FitTools.mTrans(ModelImages.COss_Large),
                FitTools.mTrans(ModelImages.DT_hr_Large),});
        }
        private static Dictionary<TimeUnits, Dictionary<int, Bitmap[]>> pictures;
        /// <summary>
        /// Throws KeyNotFoundException for a unit or size that the static constructor did not add.
        /// </summary>
        public Bitmap[] ParamPictures(TimeUnits Units, int Size) {
            return pictures[Units][Size];
        }
        /// <summary>
        /// Maps normalized parameters to raw units, then rescales for the display time unit: gain
        /// is divided by TimeMultiplier and dead time is multiplied by it.
        /// </summary>
        public void UnNormalizeParams(StandardData NormalizedData, StandardData RawData, double[] NormalizedParams, out double[] UnNormalizedParams, double TimeMultiplier) {
            UnNormalizedParams = new double[3];
            // Gain is scaled by the Y range over the U range and divided by the total duration
            // nPoints*TINCAV; e.g. Y range 10, U range 50, 100 points at 0.5 gives factor 10/50/50
            // = 0.004, so a normalized gain of 2 becomes 0.008.
            UnNormalizedParams[0] = NormalizedParams[0] * (RawData.YMax - RawData.YMin) / (RawData.UMax - RawData.UMin) / (RawData.nPoints * RawData.TINCAV);
            // The offset is stored as a fraction of the U range, e.g. 0.4 with UMin 20 and range
            // 50 gives 40.
            UnNormalizedParams[1] = NormalizedParams[1] * (RawData.UMax - RawData.UMin) + RawData.UMin;
            // Dead time is held in samples when normalized, so 6 samples at TINCAV 0.5 becomes 3
            // time units.
            UnNormalizedParams[2] = NormalizedParams[2] * RawData.TINCAV;
            UnNormalizedParams[0] /= TimeMultiplier;
            UnNormalizedParams[2] *= TimeMultiplier;
        }
        /// <summary>
        /// Exact inverse of UnNormalizeParams, including the TimeMultiplier step, so a round trip
        /// returns the input values.
        /// </summary>
        public void ReNormalizeParams(StandardData NormalizedData, StandardData RawData, double[] UnNormalizedParams, out double[] NormalizedParams, double TimeMultiplier) {
            NormalizedParams = new double[3];
            NormalizedParams[0] = UnNormalizedParams[0] * TimeMultiplier / ((RawData.YMax - RawData.YMin) / (RawData.UMax - RawData.UMin) / (RawData.nPoints * RawData.TINCAV));
            NormalizedParams[1] = (UnNormalizedParams[1] - RawData.UMin) / (RawData.UMax - RawData.UMin);
            NormalizedParams[2] = UnNormalizedParams[2] / RawData.TINCAV / TimeMultiplier;
        }
        /// <summary>
        /// Runs all nine workers, waits for every one, and then chooses a result. Index 0 uses the
        /// flat-stretch method. Indices 1-4 and 5-8 start from gains of -100, -10, 10 and 100, but
        /// only 1-4 build a dead-time weight curve.
        /// </summary>
        public void FitModel(StandardData Data, object Flags, out double[] OutputParams) {
            Thread[] threads = new Thread[9];
            OutputParams = new double[3];//Gain,CO Offset,Dt
            try {
                // Reference cross-correlation of the measured data; every correlation worker
                // compares its model's correlation against it.
                double[] origCCor = FitTools.CCor(Data.U, Data.Y, -1);
                NSSthreadParams[] paramBunch = new NSSthreadParams[9];
                for (int i = 0; i < 9; i++) paramBunch[i] = new NSSthreadParams(Data, origCCor, 3);
                double[] dtPresets = { -100, -10, 10, 100 };
                for (int i = 1; i < 5; i++) {
                    paramBunch[i].Params[0] = dtPresets[i - 1];
                    // The second group gets a fresh Params array, so the two workers sharing a
                    // preset gain never write to the same array.
                    paramBunch[i + 4].Params = new double[3];
                    paramBunch[i + 4].Params[0] = dtPresets[i - 1];
                }
                threads[0] = new Thread(new ParameterizedThreadStart(newFOPDTInt_BobsMethod_Threadworker));
                threads[0].Start(paramBunch[0]);
                for (int i = 1; i < 9; i++) {
                    paramBunch[i].BaseCCor = origCCor;
                    paramBunch[i].makeDtWeight = i < 5;
                    threads[i] = new Thread(new ParameterizedThreadStart(newFOPDTCOss_ThreadWorker));
                    threads[i].Start(paramBunch[i]);
                }
                // All threads must finish before Params is read, since the workers write into the
                // shared holders.
                for (int i = 0; i < threads.Length; i++) threads[i].Join();
                double[] R2 = new double[paramBunch.Length];
                double[] YHatTemp = new double[Data.nPoints];
                bool[] worked = new bool[paramBunch.Length];
                // Workers that threw are marked as not worked and take no part in the choice
                // below.
                for (int i = 0; i < R2.Length; i++) {
                    if (paramBunch[i].myException == null) {
                        worked[i] = true;
                        Model(Data, paramBunch[i].Params, null, YHatTemp);
                        R2[i] = FitTools.R2(Data.Y, YHatTemp);
                    } else worked[i] = false;
                }
                // The flat-stretch result gets a fixed bonus of 0.05 in R2, so it wins near-ties.
                R2[0] += 0.05; //Give the Slope Method the Edge
                double halfPts = Data.nPoints / 2.0;
                double largestR2 = double.MinValue;
                double largestR2L = double.MinValue;
                int r2Index = 0;
                int altIndex = -1;
                double shortestDelay = Data.nPoints;
                double tempR2l = 0;
                double tempR2;
                double alttR2l = 0.0;
                // Both tests maximise R2 + (1 - delay/nPoints), rewarding fit and a short delay
                // equally. For example, R2 0.90 with delay 10 of 100 scores 1.80 and beats R2 0.95
                // with delay 30, which scores 1.65. The first worked candidate always passes
                // because the running best starts at double.MinValue.
                for (int i = 0; i < paramBunch.Length; i++) {
                    if (worked[i]) {
                        tempR2 = 1.0 - paramBunch[i].Params[2] / Data.nPoints;
                        if (R2[i] - largestR2 > alttR2l - tempR2) {
                            largestR2 = R2[i];
                            alttR2l = tempR2;
                            r2Index = i;
                        }
                        // The second choice only considers candidates whose dead time is under
                        // half the record.
                        if (R2[i] - largestR2L > tempR2l - tempR2 && paramBunch[i].Params[2] < halfPts) {
                            largestR2L = R2[i];
                            tempR2l = tempR2;
                            altIndex = i;
                        }
                    }
                }
                // When no candidate had a short enough delay, the overall best is used instead.
                if (altIndex == -1) {
                    altIndex = r2Index;
                    tempR2l = alttR2l;
                }               
                // Cloned so the caller does not share the worker's array. If no worker succeeded,
                // this returns worker 0's Params as they were left.
                OutputParams = (double[])paramBunch[altIndex].Params.Clone();
            } catch (ThreadAbortException) {
                for (int i = 0; i < threads.Length; i++) {
                    if (threads[i] != null && (threads[i].ThreadState == System.Threading.ThreadState.Running)) threads[i].Abort();
                }
            } catch (Exception E) { throw E; }
        }
        /// <summary>
        /// Estimates gain and offset from two long runs of nearly constant U. It then searches dead
        /// time over [0, nPoints/2] and refines all three parameters.
        /// </summary>
        private void newFOPDTInt_BobsMethod_Threadworker(object threadParams) {
            NSSthreadParams thP = (NSSthreadParams)threadParams;
            StandardData Data = thP.Data;
            try {
                int lngBeg1 = 0, lngBeg2 = 0, lngEnd1 = 0, lngEnd2 = 0;
                double CO1 = double.NaN, CO2 = double.NaN;
                //First FInd Long Period of constant CO
                int i=1;
                double currCO;
                int iOld;
                // Splits U into runs whose values stay within 0.05 of the run's first value. It
                // keeps the two longest runs at different levels: lngBeg* holds a run's start
                // index, lngEnd* its length and CO* its level.
                while (i < Data.nPoints) {
                    currCO = Data.U[i];
                    iOld = i;
                    do { i++; } while (i < Data.nPoints && Math.Abs(Data.U[i] - currCO) < 0.05);
                    if (CO1 != double.NaN && Math.Abs(currCO - CO1) < 0.05) { //Found An Extension of First Long Region
                        if (i - iOld > lngEnd1) {
                            CO1 = currCO;
                            lngEnd1 = i - iOld;
                            lngBeg1 = iOld;
                        }
                    } else if (CO2 != double.NaN && Math.Abs(currCO - CO2) < 0.05) { //An Extension of the Second Long Region
                        if (i - iOld > lngEnd2) {
                            CO2 = currCO;
                            lngEnd2 = i - iOld;
                            lngBeg2 = iOld;
                        }
                    } else {//A New Different CO Value
                        // A new level longer than the current first region pushes that region down
                        // to second place.
                        if (i - iOld > lngEnd1) {//Longer Than the Currently Longest
                            lngEnd2 = lngEnd1;
                            lngBeg2 = lngBeg1;
                            CO2 = CO1;
                            lngEnd1 = i - iOld;
                            lngBeg1 = iOld; //And Previous First Becomes Second One Back
                            CO1 = currCO;
                        } else if (i - iOld > lngEnd2) {
                            lngEnd2 = i - iOld;
                            lngBeg2 = iOld;
                            CO2 = currCO;
                        }
                    }
                }
                if (lngEnd2 == double.NaN) throw new Exception("CO does not vary sufficiently");
                //This one, inefficiently, goes back and forth around compensating for dT
                for (int l = 0, k = 0; k < 1; k++) { //Make it 2 or 3 for another loop or two of compensation

                    // Samples each run at 10% and 90% of its length to skip the edges; l shifts
                    // the samples by the dead time found in an earlier pass, and it is 0 in the
                    // single pass run here.
                    int ssPt11 = lngBeg1 + (int)(0.1 * lngEnd1) + l, ssPt12 = lngBeg1 + (int)(0.9 * lngEnd1) + l;
                    int ssPt21 = lngBeg2 + (int)(0.1 * lngEnd2) + l, ssPt22 = lngBeg2 + (int)(0.9 * lngEnd2) + l;

                    double ss11 = Data.Y[ssPt11], ss12 = Data.Y[ssPt12];
                    double tss11 = ssPt11 * Data.TINCAV, tss12 = ssPt12 * Data.TINCAV;
                    double ss21 = Data.Y[ssPt21], ss22 = Data.Y[ssPt22];
                    double tss21 = ssPt21 * Data.TINCAV, tss22 = ssPt22 * Data.TINCAV;
                    // With dY/dt = slope*(U - kg), the two runs' Y slopes differ by slope*(CO1 -
                    // CO2). For example, Y slopes of 2 at CO1 = 60 and -2 at CO2 = 40 give slope
                    // 4/20 = 0.2.
                    double slope = ((ss12 - ss11) / (tss12 - tss11) - (ss22 - ss21) / (tss22 - tss21)) / (CO1 - CO2);
                    // Solving the first run's equation gives kg = CO1 - d1/slope; for the example
                    // that is (0.2*60 - 2)/0.2 = 50, the level where Y stops changing.
                    double kg = (slope * CO1 - (ss12 - ss11) / (tss12 - tss11)) / slope;
                    thP.Params[0] = slope;
                    thP.Params[1] = kg;
                    // Searches only parameter index 2 (dead time) over [0, nPoints/2], keeping
                    // gain and offset fixed.
                    FitTools.Golden(ModelTypes.FOPDTintCO, Data, null, thP.Params, 2, 0, Data.nPoints / 2.0);
                    l = (int)thP.Params[2];
                }
                //Now Get a First Set of KG and Dt
                FitTools.MRQRefine(Data, thP.Params, ModelTypes.FOPDTintCO, null, 0.001);
            } catch (Exception e) { thP.myException = e; }
        }
        /// <summary>
        /// Starts from a preset gain with dead time 0. It estimates the dead time as the
        /// model-correlation shift that best matches the measured correlation, optionally builds a
        /// weight curve over dead time, and then refines the parameters.
        /// </summary>
        private void newFOPDTCOss_ThreadWorker(object threadParams) {
            NSSthreadParams thP = (NSSthreadParams)threadParams;
            StandardData Data = thP.Data;
            try {
                double[] origCCor = thP.BaseCCor;
                // First fits the offset alone over [-10, 10] at the preset gain.
                FitTools.Golden(ModelTypes.FOPDTintCO, Data, null, thP.Params, 1, -10, 10);
                double temp = 0;
                double[] paramBump = new double[6];
                double[] YHatTemp = new double[Data.nPoints];
                Model(Data, thP.Params, null, YHatTemp);//Got A First Estimate Of The Model
                // The model has no delay yet, so any dead time in the data shows up as a shift
                // between this correlation and origCCor.
                double[] CCor = FitTools.CCor(Data.U, YHatTemp, -1);//Get The Current Model Fit
                double minSide=double.MaxValue,maxMid=double.MinValue;//Side Will Be Min DT Fit
                bool foundSide=false;//But Will Also Verify That Fit Panned Out
                int minSideLoc = 0;
                int maxLoc = -1;
                double[] cs = new double[Data.nPoints / 2];
                // For each shift i up to half the record, cs[i] is the mean squared difference
                // between the shifted model correlation and the measured correlation over the
                // second half. The sum stops 5 before the end so that j+i stays in range.
                for (int i = 0; i < Data.nPoints / 2; i++) {
                    temp = 0;//Look at The Middle Section for Amount of Fit in CCor
                    for (int j = Data.nPoints / 2; j < Data.nPoints - i-5; j++) {
                        temp += Math.Pow(CCor[j+i] - origCCor[j], 2);
                    }
                    cs[i] = temp / (Data.nPoints / 2 - i);
                    if (!foundSide) {//This Logic Says Once The Middle Score is Better Than the Side
                        if (i > 3) {
                            // The first value of cs that is lower than its two neighbours on each
                            // side counts as the minimum. At i = 2 or 3, only the two following
                            // values are compared and the location is recorded as 0.
                            if (cs[i-2] < cs[i-3] && cs[i-2] < cs[i -4] && cs[i-2] < cs[i-1] && cs[i-2] < cs[i]) {
                                minSide = cs[i-2];
                                minSideLoc = i-2;
                                foundSide = true;
                            }
                        } else if (i > 1) {
                            if (cs[i-2] < cs[i-1] && cs[i-2] < cs[i]) {
                                minSide = cs[i-2];
                                minSideLoc = 0;
                                foundSide = true;
                            }
                        }
                    } else {
                        // After the minimum is found, this tracks the largest later score and its
                        // location; these anchor the weight curve's tail.
                        if (cs[i-2] > maxMid) {
                            maxMid = cs[i - 2];//We can Still Get The Middle Max For When We
                            maxLoc = i - 2;//Need to Make Close Midle DT's Closer
                        }
                    }
                }               
                // The shift in samples becomes the dead-time estimate.
                thP.Params[2] = minSideLoc;//The Found Minimum Similar Fit for DT
                if (thP.makeDtWeight) {//We make weight to use in when the L^2 errors are created
                    // If no later maximum was recorded, the weight rises from 1 at the minimum
                    // with a slope of zero past it.
                    if (maxLoc == -1) { maxLoc = minSideLoc + 1; maxMid = minSide; }//Make Weight Linear over no man's land
                    // Beyond maxLoc the weight grows linearly with this slope, so larger dead
                    // times are penalised more.
                    double slope = (maxMid - minSide) / (maxLoc - minSideLoc);
                    for (int i = 0; i < Data.nPoints; i++) {
                        // Up to maxLoc the weight is the correlation score relative to the best
                        // one, so it equals 1 at the minimum.
                        if (i <= maxLoc) thP.dtWeight[i] = cs[i] / minSide;//Normalized Off of Best Fit
                        else thP.dtWeight[i] = ((i - maxLoc) * slope + maxMid) / minSide;//Increase the Weight as DT Increases
                    }                   
                } else {
                    // Workers 5-8 get a flat weight of 1, which leaves CHISQ unchanged.
                    for (int i = 0; i < thP.dtWeight.Length; i++) thP.dtWeight[i] = 1;//If Not Just Use a Weight of 1 Everywhere
                }                
                // With dead time and offset set, the gain is searched over [-100, 100] before the
                // joint refinement.
                FitTools.Golden(ModelTypes.FOPDTintCO, Data, null, thP.Params, 0, -100, 100);
                FitFlags weightFlags = new FitFlags(thP.dtWeight);
                // Refines all parameters; the weights reach the derivative Model overload through
                // FitFlags.
                FitTools.MRQRefine(Data, thP.Params, ModelTypes.FOPDTintCO, weightFlags, .00001);
                // A second pass with the offset entry of the flag array false, using the same
                // tight tolerance.
                FitTools.MRQRefine(Data, thP.Params, new bool[] { true, false, true }, ModelTypes.FOPDTintCO, weightFlags, .00001);
            } catch (Exception e) { thP.myException = e; }
        }
        /// <summary>
        /// Uses relative change when both values are non-zero and absolute change when exactly one
        /// is zero; two zeros count as converged.
        /// </summary>
        private bool belowTolerance(double tolerance, double current, double old) {
            if (current * old == 0) {
                if (current + old == 0) return true;
                else return Math.Abs(current - old) <= tolerance;
            } else return Math.Abs(current - old) / Math.Abs(current) <= tolerance;
        }
        /// <summary>
        /// Stops checking at the first parameter that is not within tolerance. It always copies
        /// curParams into oldParams, so each call compares against the previous call's values.
        /// </summary>
        public bool Converged(double Tolerance, double CHISQ, double OCHISHQ, double[] curParams, double[] oldParams) {
            bool convert = false;
            convert = belowTolerance(Tolerance, CHISQ, OCHISHQ);
            for (int i = 0; i < curParams.Length && convert; i++) {                
                convert = belowTolerance(Tolerance, curParams[i], oldParams[i]);
            }
            for (int i = 0; i < curParams.Length; i++) oldParams[i] = curParams[i];
            return convert;            
        }
        /// <summary>
        /// Returning 0 with CHISQ set to ten times the old value makes the step look bad. Dead time
        /// may not exceed 90% of the sample count.
        /// </summary>
        public int Penalty(double[] Params, double[] ATRY, double aveTInc, int nPoints, ref double CHISQ, double OCHISQ) {
            double DeadTime = Params[2];
            double testDeadTime = ATRY[2];
            // Negative trial dead times are clamped to 0 in ATRY itself.
            if (testDeadTime < 0) { testDeadTime = 0; ATRY[2] = 0; }
            // When the dead time already sits at the limit, a trial past it is pulled back to the
            // current value.
            if (DeadTime == 0.9 * nPoints && testDeadTime > 0.9 * nPoints) ATRY[2] = Params[2];
            if (testDeadTime < 0) { CHISQ = 10 * OCHISQ; return 0; }
            else if (testDeadTime > 0.9 * nPoints) { CHISQ = 10 * OCHISQ; return 0; }
            return 1;
        }

        /// <summary>
        /// Integrates the model with trapezoid steps, using an input delayed by a fractional dead
        /// time. It then shifts the whole curve so that, after the dead time, its mean matches Y.
        /// </summary>
        public void Model(StandardData Data, double[] Params, object Flags, double[] YMOD) {
            double Gain = Params[0]; double Offset = Params[1];
            // Raw data gives dead time in time units, so it is converted to samples; normalized
            // data already uses samples.
            double DeadTime = Data.RawData ? Params[2] / Data.TINCAV : Params[2];
            int conv = (int)DeadTime;
            double dfrtConv = DeadTime - conv;
            double[] CO = Data.U;
            double[] POut = Data.Y;
            // Each sample interval is covered in two half steps of size h, with the input rising
            // linearly from the previous input to the new one.
            double h = Data.TINCAV / 2;
            double O1 = POut[0];
            YMOD[0] = O1;
            double U2 = CO[0];
            int maxi = YMOD.Length;
            double U, ULast, f1, f2, Sum;
            for (int i = 1; i < maxi; i++) {
                // For a dead time of 2.3 samples (conv 2, fraction 0.3) at i = 5, the delayed
                // input is 0.7*CO[3] + 0.3*CO[2]. Before the dead time has passed, the input holds
                // at CO[0].
                if (i > DeadTime) {
                    ULast = CO[i - conv];
                    U = CO[i - conv - 1];
                    U = ULast * (1 - dfrtConv) + U * dfrtConv;
                } else U = U2;
                double deriveDex = (U - U2) / 2;
                double oNewdex = U2;
                double oOld = YMOD[i - 1];
                double FnV = 0;
                // Each half step takes the trapezoid average of the rate at its two ends.
                for (int j = 0; j < 2; j++) {
                    f1 = Gain * (oNewdex - Offset);
                    FnV = oOld + h * f1;//Euller Method
                    f2 = Gain * (oNewdex + deriveDex - Offset);
                    double midSlope = (f1 + f2) / 2;
                    FnV = oOld + h * midSlope;
                    oNewdex += deriveDex;
                    oOld = FnV;
                }
                YMOD[i] = FnV;
                U2 = U;
            }
            // Only samples after the dead time count toward the offset, since the model holds flat
            // before it.
            double[] WT = new double[maxi];
            double DEN = 0;
            for (int i = 0; i < maxi; i++) {
                if (i > DeadTime) WT[i] = 1;
                else WT[i] = 0;
                DEN += WT[i];
            }
            double SUM = 0;
            for (int i = 0; i < maxi; i++) {
                SUM += (POut[i] - YMOD[i]) * WT[i];
            }
            // Adding the mean residual removes any constant offset between the model and Y.
            SUM /= DEN;
            for (int i = 0; i < maxi; i++) YMOD[i] = YMOD[i] + SUM;
        }
        /// <summary>
        /// Numerical derivatives for the Levenberg-Marquardt refinement. The step is 1e-6 times
        /// |param|, with a floor of 1e-10. CHISQ is divided by the samples left after the dead time
        /// and optionally scaled by the dead-time weight.
        /// </summary>
        public void Model(StandardData Data, double[] Params, object Flags, double[] YMOD, double[,] DYDA, out double CHISQ) {
            FitFlags myFlags = (FitFlags)Flags;
            Model(Data, Params, Flags, YMOD);
            double[] dh = new double[Params.Length];
            for (int i = 0; i < Params.Length; i++) {
                dh[i] = 1E-6 * Math.Abs(Params[i]);
                if (dh[i] < 1E-10) dh[i] = 1E-10;
            }
            double[] Paramstemp = new double[Params.Length];
            double[] YMODdelta = new double[YMOD.Length];
            for (int i = 0; i < Params.Length; i++) {
                Paramstemp = (double[])Params.Clone();
                Paramstemp[i] = Params[i] + dh[i];
                Model(Data, Paramstemp, Flags, YMODdelta);
                for (int j = 0; j < YMODdelta.Length; j++) {
                    DYDA[i, j] = (YMODdelta[j] - YMOD[j]) / dh[i];
                    // Each derivative row is scaled by 10^i: gain by 1, offset by 10, dead time by
                    // 100.
                    DYDA[i, j] = DYDA[i, j] * Math.Pow(10, i);
                }
            }           
            CHISQ = 0;
            for (int i = 0; i < Data.nPoints; i++) {
                CHISQ += Math.Pow(YMOD[i] - Data.Y[i], 2) ;
            }
            // Dividing by the samples after the dead time, e.g. 100 - 20 = 80, stops longer dead
            // times from looking better just by leaving fewer points.
            CHISQ /= Data.nPoints - Params[2];
            // The weight is interpolated between neighbouring integer dead times. A dead time of
            // 12.25 uses 0.75*w[12] + 0.25*w[13].
            if (myFlags != null && myFlags.dtWeight != null) {
                int conv = (int)Params[2];
                double dfrt = Params[2] - conv;
                // Dead times too close to the end have no weight pair, so CHISQ is multiplied by
                // 1e5 instead.
                if (conv > Data.nPoints - 2) CHISQ *= 1E5;//Knock It Down 
                else CHISQ *= (1-dfrt) * myFlags.dtWeight[conv] + dfrt * myFlags.dtWeight[conv + 1];
            }
        }
        /// <summary>
        /// Does nothing; the fit quality is reported as R2 by PlotData instead.
        /// </summary>
        public void GoodNess(double[] PV, double[] YMOD, double[] Params, object Flags) {
            return;
        }
        /// <summary>
        /// Models the normalized data, reports R2, and replaces FitPV's points with the model
        /// converted back to raw Y. Points up to the dead time are skipped.
        /// </summary>
        public void PlotData(StandardData RawData, StandardData NormalizedData, double[] NormalizedParams, object Flags, DataTag FitPV, out double R2) {
            double[] yHat = new double[RawData.nPoints];
            Model(NormalizedData, NormalizedParams, Flags, yHat);
            R2 = FitTools.R2(yHat, NormalizedData.Y);

            FitPV.ClearData();
            // TINCAV is treated as minutes when building the timestamps.
            TimeSpan minsIncrement = TimeSpan.FromMinutes(RawData.TINCAV);
            DateTime LoopTime = RawData.DataStartTime;
            double RawAdd = RawData.YMin;
            double RawMult = RawData.YMax - RawData.YMin;
            for (int i = 0; i < RawData.nPoints; i++) {
                // NormalizedParams[2] is in samples, so it compares directly with the index i.
                if (i>NormalizedParams[2]) {
                    FitPV.AddPoint(yHat[i]*RawMult+RawAdd, LoopTime);
                }
                LoopTime = LoopTime.Add(minsIncrement);
            }
            return;
        }
    }
}
