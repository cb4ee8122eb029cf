/*
 * Static helpers for fitting process models to a PV data tag and a CO data tag. SetData resamples
 * both tags onto one evenly spaced time grid and fills a raw and a 0–1 normalized StandardData.
 * FitModel, UnNormalizeParams, ReNormalizeParams, ParamImages and PlotData pass their work to the
 * IBModel that ModelDict holds for the chosen ModelTypes. MRQRefine improves a parameter vector in
 * place with a Levenberg-Marquardt style loop (MRQMIN, MRQCOF), solving each damped system with
 * the scaled-pivot LU routines LUD, ORDER, DECOMP, SOLVE and PIVOT. Golden tunes a single
 * parameter by golden-section search on StriaghtSSE, and CCor computes lagged CO/PV
 * cross-correlation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using JalsaLia.Enums.Modeling;

namespace JalsaLia.ModelFit
{
    static class FitTools
    {
        /// <summary>
        /// One shared IBModel instance per model type, filled by the static constructor; indexing
        /// with a type that was never added (anything other than FOPDT, FOPDTintCO or SOPDTintCO)
        /// throws KeyNotFoundException in every dispatching method.
        /// </summary>
        private static Dictionary<ModelTypes, IBModel> ModelDict;

        /// <summary>
        /// Little method used in forming the parameter images. Takes the bitmap and makes the 
        /// top left corner transparent.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static Bitmap mTrans(Bitmap input)
        {
            // Cloning leaves the caller's bitmap untouched; MakeTransparent then clears every
            // pixel in the copy whose colour matches pixel (0,0), not only the corner pixel
            // itself.
            Bitmap outputimage = (Bitmap)input.Clone();
            outputimage.MakeTransparent(input.GetPixel(0,0));
            return outputimage;
        }

        /// <summary>
        /// Method for converting between units.
        /// </summary>
        /// <param name="value">Value to convert</param>
        /// <param name="From">Current Units</param>
        /// <param name="To">Time Units to convert to </param>
        /// <returns></returns>
        public static double TimeConvert(double value, TimeUnits From, TimeUnits To)
        {
            // The factor first takes From to seconds and then seconds to To; any unit other than
            // the four tested adds a factor of 1. Example: 2 Minutes to Hours gives convrt = 60 /
            // 3600, so the result is 0.0333.
            double convrt = 1;

            if (From == TimeUnits.Miliseconds) convrt /= 1000;
            if (From == TimeUnits.Minutes) convrt *= 60;
            if (From == TimeUnits.Hours) convrt *= 3600;
            if (From == TimeUnits.Days) convrt *= 3600 * 24;

            if (To == TimeUnits.Miliseconds) convrt *= 1000;
            if (To == TimeUnits.Minutes) convrt /= 60;
            if (To == TimeUnits.Hours) convrt /= 3600;
            if (To == TimeUnits.Days) convrt /= 3600 * 24;

            return value * convrt;
        }

        /// <summary>
        /// Returns the current parameter images
        /// </summary>
        /// <param name="ModelType"></param>
        /// <param name="Units"></param>
        /// <returns></returns>
        public static Bitmap[] ParamImages(ModelTypes ModelType, TimeUnits Units, int Size)
        {
            // Needs ModelType to be registered in ModelDict; Size and Units are passed to the
            // model unchanged.
            return ModelDict[ModelType].ParamPictures(Units, Size);
        }

        /// <summary>
        /// Runs once, before the first use of any FitTools member, so ModelDict is always populated
        /// before a lookup.
        /// </summary>
        static FitTools()
        {
            ModelDict = new Dictionary<ModelTypes, IBModel>();
            ModelDict.Add(ModelTypes.FOPDT, new FOPDT());
            ModelDict.Add(ModelTypes.FOPDTintCO, new FOPDTInt());
            ModelDict.Add(ModelTypes.SOPDTintCO, new SOPDTInt());
        }

        public static double R2(double[] Y, double[] YMOD)
        {
            // Only the overlapping length of the two arrays is compared; if either array is empty,
            // n is 0 and the mean becomes 0/0 (NaN).
            int n = Y.Length < YMOD.Length ? Y.Length : YMOD.Length;
            double mean = 0; int i;
            for (i = 0; i < n; i++)
            {
                mean += Y[i];
            }
            double tmp,tmp2;
            mean = mean / n;
            tmp = 0; tmp2 = 0;
            for (i = 0; i < n; i++)
            {
                tmp += Math.Pow(Y[i] - mean, 2);
                tmp2 += Math.Pow(Y[i] - YMOD[i], 2);
            }
            // One minus residual sum of squares over total sum of squares. Example: Y = {1,2,3}
            // and YMOD = {1,2,4} give mean 2, tmp = 2 and tmp2 = 1, so R2 = 0.5; a constant Y
            // makes tmp zero.
            return 1 - tmp2 / tmp;
        }

        /// <summary>
        /// Requires both tags to hold at least one sample. Fills both StandardData objects in
        /// place: the grid step comes from the smallest nonzero sample gap inside the window, Y and
        /// U are linearly interpolated onto that grid, and the normalized copy is min-max scaled.
        /// </summary>
        public static void SetData(DataTag PV, DataTag CO, DateTime WindowStart, DateTime WindowEnd, StandardData RawData, StandardData NormalizedData)
        {
            int npv = PV.nPoints;
            int nco = CO.nPoints;

            RawData.DataStartTime = WindowStart;
            NormalizedData.DataStartTime = WindowStart;

            DateTime WindowCalEnd = WindowEnd;

            // Ends up as the smallest nonzero gap, in minutes, between an in-window sample and the
            // sample before it, across both tags.
            double MinPeriod = double.MaxValue;

            // Index of the first in-window sample: 0 if the tag starts at or after WindowStart,
            // otherwise -1 until the loop below finds one. The interpolation loops only move these
            // indices forward.
            int pvloc = PV.TimeStamp[0] >= WindowStart ? 0 : -1;
            int coloc = CO.TimeStamp[0] >= WindowStart ? 0 : -1;

            int i;
            double sample;

            // Starts at 1 because each gap is measured to the previous sample, which may lie
            // before WindowStart; only in-window samples are checked for ordering.
            for (i = 1; i < npv || i < nco; i++)
            {
                if (i < npv)
                {
                    if (PV.TimeStamp[i] >= WindowStart && PV.TimeStamp[i] <= WindowEnd)
                    {
                        if (pvloc == -1) pvloc = i;
                        sample = (PV.TimeStamp[i] - PV.TimeStamp[i- 1]).TotalMinutes;
                        if (sample < 0) throw new Exception("Time Stamps are Non-Sequential");
                        // Zero gaps from repeated timestamps are skipped so that MinPeriod cannot
                        // become zero and make the point count infinite.
                        if (sample != 0 & sample < MinPeriod) MinPeriod = sample;
                    }
                }
                if (i < nco)
                {
                    if (CO.TimeStamp[i] >= WindowStart && CO.TimeStamp[i] <= WindowEnd)
                    {
                        if (coloc == -1) coloc = i;
                        sample = (CO.TimeStamp[i] - CO.TimeStamp[i - 1]).TotalMinutes;
                        if (sample < 0) throw new Exception("Time Stamps are Non-Sequential");
                        if (sample != 0 & sample < MinPeriod) MinPeriod = sample;
                    }
                }
            }

            //Calculate points required based on the time inverval.
            int lPoints = (int)Math.Ceiling((WindowCalEnd - RawData.DataStartTime).TotalMinutes / MinPeriod);
            // lPoints is the window length divided by MinPeriod, rounded up. Example: a 60-minute
            // window with MinPeriod 7 gives ceiling(8.57) = 9 points.
            RawData.nPoints = lPoints;
            NormalizedData.nPoints = lPoints;
            // Spreads the rounded-up point count evenly across the window. In the example the step
            // becomes 60/9 = 6.67 minutes, so the grid sits at 0 … 53.3 minutes and its last point
            // is one step before WindowEnd.
            MinPeriod = (WindowCalEnd - RawData.DataStartTime).TotalMinutes / lPoints;
            RawData.Y = new double[lPoints]; 
            RawData.U = new double[lPoints];
            NormalizedData.Y = new double[lPoints]; 
            NormalizedData.U = new double[lPoints];

            // TDTIME walks the grid; it only increases, so the forward-only searches on pvloc and
            // coloc stay valid.
            DateTime TDTIME = RawData.DataStartTime;
            double lt;

            for (i = 0; i < lPoints; i++)
            {
                //Calculate the process Data
                if (TDTIME <= PV.TimeStamp[0]) RawData.Y[i] = (float)PV.data[0];
                else if (TDTIME >= PV.TimeStamp[npv - 1]) RawData.Y[i] = (float)PV.data[npv - 1];
                else
                {
                    while (!(PV.TimeStamp[pvloc] <= TDTIME && PV.TimeStamp[pvloc + 1] > TDTIME)) pvloc++;
                    // Before the first sample or after the last, the end value is held; in
                    // between, lt is the fraction of the way from the bracketing sample pvloc to
                    // pvloc+1. Example: samples at 0 and 10 min with values 2 and 4, grid time 2.5
                    // min, lt = 0.25, Y = 2.5. Data is cast to float first, so values carry single
                    // precision.
                    lt = (TDTIME - PV.TimeStamp[pvloc]).TotalMinutes / (PV.TimeStamp[pvloc + 1] - PV.TimeStamp[pvloc]).TotalMinutes;
                    RawData.Y[i] = lt * (float)PV.data[pvloc + 1] + (1 - lt) * (float)PV.data[pvloc];
                }

                //Calculate the controller Data
                if (TDTIME <= CO.TimeStamp[0]) RawData.U[i] = (float)CO.data[0];
                else if (TDTIME >= CO.TimeStamp[nco - 1]) RawData.U[i] = (float)CO.data[nco - 1];
                else
                {
                    while (!(CO.TimeStamp[coloc] <= TDTIME && CO.TimeStamp[coloc + 1] > TDTIME)) coloc++;
                    // Same hold-or-interpolate rule as for PV, using coloc on the CO tag.
                    lt = (TDTIME - CO.TimeStamp[coloc]).TotalMinutes / (CO.TimeStamp[coloc + 1] - CO.TimeStamp[coloc]).TotalMinutes;
                    RawData.U[i] = lt * (float)CO.data[coloc + 1] + (1 - lt) * (float)CO.data[coloc];
                }

                // Advances by the evened-out step, not by the raw smallest gap.
                TDTIME = TDTIME.AddMinutes(MinPeriod);
            }

            //Raw Data Min and Max values 
            double YMax = PV.Max;
            // Scaling bounds come from the tags' Max and Min properties, not from the resampled
            // window values.
            double YMin = PV.Min;

            double UMax = CO.Max;
            double UMin = CO.Min;

            RawData.YMax = YMax;
            RawData.YMin = YMin;
            RawData.UMax= UMax;
            RawData.UMin = UMin;

            // The normalized set always reports a 0–1 range for both signals.
            NormalizedData.YMax = 1;
            NormalizedData.YMin = 0;
            NormalizedData.UMax = 1;
            NormalizedData.UMin = 0;

            i = 0;

            for (; i < lPoints; i++)
            {
                // Min-max scaling. Example: UMin 20, UMax 80, raw 50 gives 0.5; equal max and min
                // make the divisor zero.
                NormalizedData.U[i] = (RawData.U[i] - UMin) / (UMax - UMin);
                NormalizedData.Y[i] = (RawData.Y[i] - YMin) / (YMax - YMin);
            }

            // Normalized time runs from 0 at the first grid point to 1 at the last, so 9 points
            // give a step of 1/8. The raw step stays in minutes.
            NormalizedData.TINCAV = 1 / (double)(lPoints - 1);
            RawData.TINCAV = MinPeriod;

            // Callers and models can use this flag to tell the two data sets apart.
            NormalizedData.RawData = false;
            RawData.RawData = true;
        }

        public static void FitModel(ModelTypes OfThisType, StandardData Data, Object Flags, out double[] OutputParams)
        {
            // OutputParams is produced entirely by the selected model.
            ModelDict[OfThisType].FitModel(Data, Flags, out OutputParams);
        }

        public static void UnNormalizeParams(ModelTypes ModelType, StandardData NormalizedData, StandardData RawData, double[] NormalizedParams, out double[] UnNormalizedParams, double TimeMultiplier)
        {
            // Converts fitted parameters from the normalized scale back to raw units;
            // TimeMultiplier is passed through untouched.
            ModelDict[ModelType].UnNormalizeParams(NormalizedData, RawData, NormalizedParams, out UnNormalizedParams,TimeMultiplier);
        }

        public static void ReNormalizeParams(ModelTypes ModelType, StandardData NormalizedData, StandardData RawData, double[] UnNormalizedParams, out double[] NormalizedParams, double TimeMultiplier)
        {
            // Inverse of UnNormalizeParams through the same model; TimeMultiplier is again passed
            // through as is.
            ModelDict[ModelType].ReNormalizeParams(NormalizedData, RawData, UnNormalizedParams, out NormalizedParams, TimeMultiplier);
        }

        #region MRQ Routines
        public static void MRQRefine(StandardData Data, double[] TheseParams, ModelTypes ModelType, object Flags, double Tolerance)
        {
            // Passing null for Refine makes every parameter free.
            MRQRefine(Data, TheseParams, null, ModelType, Flags, Tolerance);
        }

        /// <summary>
        /// Overwrites TheseParams in place with the refined values. Makes at most 299 MRQMIN steps,
        /// since ITER starts at 1. Stops early on reported convergence, a singular system, or a
        /// damping factor above 1e50.
        /// </summary>
        public static void MRQRefine(StandardData Data, double[] TheseParams, bool[] Refine, ModelTypes ModelType, object Flags, double Tolerance)
        {
            IBModel curModel = ModelDict[ModelType];

            int i;
            if (Refine == null)
            {
                // With no mask given, every parameter is refined.
                Refine = new bool[TheseParams.Length];
                for (i =0;i<TheseParams.Length;i++) Refine[i] = true;
            }

            
            //This is the basic MRQ Variables
            int ITER;
            double ALAMDA, OCHISQ;

            //Before we do ANYTHING create our output variable
            ITER = 1;
            bool Converged = false;

            //This is where we do the refine
            double[] TempParams = new double[TheseParams.Length];
            // Placeholder sizes only; the first MRQMIN call reallocates ALPHA and BETA at MFIT
            // size because ALAMDA starts negative.
            double[,] ALPHA = new double[1,1];
            double[] BETA = new double[1];

            // Lists the refined parameter indices in order, with cNum as their count. Example:
            // Refine {true,false,true} gives Indexer {0,2,0} and cNum 2; entries at cNum and
            // beyond are never read.
            int[] Indexer = new int[TheseParams.Length]; 
            int cNum=0;
            //Make the Indexer matrix
            for (i = 0; i < TheseParams.Length; i++)
            {
                if (Refine[i])
                {
                    Indexer[cNum] = i;
                    cNum++;
                }
            }
            double SSE, OSSE;
            int SINGULAR = 0;

            // A negative damping factor tells MRQMIN to initialise on its first call.
            ALAMDA = -1;

            SSE = double.MaxValue;
            OSSE = double.MaxValue;

            while (!Converged && ITER < 300)
            {
                // OCHISQ briefly holds the previous damping factor. A drop in ALAMDA means MRQMIN
                // accepted the step (it divides by 10 on success), and only then is convergence
                // tested.
                OCHISQ = ALAMDA;
                MRQMIN(Data,ref ALPHA,ref BETA,ref ALAMDA,ref TheseParams,Indexer,cNum,ref SSE,ref OSSE,ref curModel,Flags,ref SINGULAR);
                if (ALAMDA < OCHISQ) Converged = curModel.Converged(Tolerance,SSE,OSSE,TheseParams,TempParams);
                // A singular system ends refinement, leaving TheseParams at the last accepted
                // values.
                if (SINGULAR == 1) return;
                // A rising ALAMDA means repeated rejected steps; starting from 1e-3, 54 straight
                // rejections pass this limit.
                if (ALAMDA > 1e50) Converged = true;
                ITER += 1;
            }
        }

        /// <summary>
        /// Performs one damped step on the refined parameters. ALPHA and BETA hold the curvature
        /// matrix and gradient at the current accepted point, and CHISQ/OCHISQ hold the trial and
        /// best error. COVAR holds the trial parameter vector. Params changes only if the trial
        /// error beats OCHISQ.
        /// </summary>
        private static void MRQMIN(StandardData Data,  ref double[,] ALPHA, ref double[] BETA, ref double ALAMDA, ref double[] Params, int[] Lista, int MFIT, ref double CHISQ, ref double OCHISQ, ref IBModel curModel, object Flags, ref int NSING)
        {
            int J;
            int L;
            int i;

            double[] COVAR = (double[])Params.Clone();
            double[] DA = new double[MFIT];

            double[,] TMPARAM = new double[MFIT, MFIT];

            int PENCHK;

            // First call only: sets the starting damping factor, sizes ALPHA and BETA, and
            // evaluates them and the error at the starting parameters, which become the baseline
            // OCHISQ.
            if (ALAMDA < 0)
            {
                ALAMDA = 1E-03;
                ALPHA = new double[MFIT,MFIT];
                BETA = new double[MFIT];
                MRQCOF(Data, ALPHA, BETA, Lista, MFIT, Params, ref CHISQ, ref curModel, Flags);
                OCHISQ = CHISQ;

                COVAR = (double[])Params.Clone();
            }
            // Copies ALPHA and multiplies its diagonal by (1 + ALAMDA). A large ALAMDA pushes the
            // step toward a short gradient step, while a small one gives a Gauss-Newton step.
            for (J = 0; J < MFIT;J++)
            {
                for (L = 0; L < MFIT; L++)
                    TMPARAM[J, L] = ALPHA[J, L];
                TMPARAM[J, J] = ALPHA[J, J] * (1 + ALAMDA);
                DA[J] = BETA[J];
            }
            // Solves TMPARAM·DA = BETA; the LU routines overwrite TMPARAM with its factors, and DA
            // receives the step.
            LUD(TMPARAM, BETA, ref DA, MFIT, ref NSING);

            // On a singular system, Params, ALPHA and BETA are left unchanged.
            if (NSING == 1) return; //return so you can try something else

            // Only the refined indices move; fixed parameters keep their values in the trial
            // vector.
            for (i = 0; i < MFIT; i++)
                COVAR[Lista[i]] = Params[Lista[i]] + DA[i];

            // Penalty may set CHISQ by reference. The full evaluation below runs only when it
            // returns 1; otherwise whatever CHISQ it left is used for the accept test.
            PENCHK = curModel.Penalty(Params,COVAR, Data.TINCAV, Data.Y.Length, ref CHISQ,OCHISQ);

            if (PENCHK == 1)
            {
                // Reuses TMPARAM and DA as outputs, replacing the LU factors and the step with the
                // curvature and gradient at the trial point; these become ALPHA and BETA if the
                // step is accepted.
                MRQCOF(Data, TMPARAM, DA, Lista, MFIT, COVAR, ref CHISQ, ref curModel, Flags);
            }

            if (CHISQ < OCHISQ)
            {
                // Accepted: damping drops tenfold and the trial point's matrix, gradient and
                // parameters become current.
                ALAMDA = 0.1 * ALAMDA;
                OCHISQ = CHISQ;

                for (J = 0; J < MFIT; J++)
                {
                    for (L = 0; L < MFIT; L++)
                        ALPHA[J, L] = TMPARAM[J, L];
                    
                    BETA[J] = DA[J];
                    Params[Lista[J]] = COVAR[Lista[J]];
                }
                
            }
            else
            {
                // Rejected: damping rises tenfold and CHISQ is reset to the best error, so the
                // next call retries from the same point with a shorter step.
                ALAMDA *= 10;
                CHISQ = OCHISQ;
            }
        }

        /// <summary>
        /// Builds ALPHA as the sum over data points of afunc products and BETA as the sum of
        /// residual times afunc, for the refined parameters only. The error itself comes back from
        /// curModel.Model through CHISQ, replacing the zero set below.
        /// </summary>
        private static void MRQCOF(StandardData Data, double[,] ALPHA, double[] BETA, int[] Lista, int MFIT, double[] Param, ref double CHISQ, ref IBModel curModel, object Flags)
        {
            int j;
            int k;
            for (j = 0; j < MFIT; j++)
            {
                for (k = 0; k < MFIT; k++)
                    ALPHA[j, k] = 0;
                BETA[j] = 0;
            }
            CHISQ = 0.0;

            double tot = 1.0 / (Data.Y.Length ); //Makes it the same as without normalized values.

            double RESID, t;

            // One row per parameter and one column per data point, filled by the model together
            // with YMOD.
            double[,] afunc = new double[Param.Length, Data.Y.Length];
            double[] YMOD = new double[Data.Y.Length];

            curModel.Model(Data, Param, Flags, YMOD, afunc, out CHISQ);

            int I;
            for (I = 0; I < YMOD.Length; I++)
            {
                RESID = Data.Y[I] - YMOD[I];

                //Quick check on RESID
                if (RESID > 1e100) RESID = 1e100;
                if (RESID < -1e100) RESID = -1e100;

                int m;
                for (m = 0; m < MFIT; m++)
                {
                    t = afunc[Lista[m], I];

                    if (t > 1e100) t = 1e100;
                    if (t < -1e100) t = -1e100;
                    // Only the lower triangle (k ≤ m) is accumulated; the loop at the end mirrors
                    // it.
                    for (k = 0; k <= m; k++)
                    {
                        //Control the Matrix
                        if (afunc[Lista[k], I] > 1e100) afunc[Lista[k], I] = 1e100;
                        else if (afunc[Lista[k], I] < -1e100) afunc[Lista[k], I] = -1e100;

                        ALPHA[m, k] = ALPHA[m, k] + t * afunc[Lista[k], I];
                               

                    }
                    BETA[m] = BETA[m] + RESID * t;
                }
            }
            // Copies the lower triangle into the upper one, since the matrix is symmetric.
            for (j = 1; j < MFIT; j++)
            {
                for (k = 0; k < j; k++)
                    ALPHA[k, j] = ALPHA[j, k];
            }
        }
        #endregion

        #region Determinant Calculations


        /// <summary>
        /// Solves A·X = C in place. ORDER sets row scales, DECOMP forms the factors, and SOLVE
        /// substitutes; O records the row permutation instead of moving rows. NSING becomes 1 for
        /// an all-zero row or a zero diagonal found while solving.
        /// </summary>
        private static void LUD(double[,] A, double[] C, ref double[] X, int N, ref int NSING)
        {
            //Variables used in the function.
            double[] S = new double[N];
            int[] O = new int[N];

            ORDER(S, A, O, N, ref NSING);
            if (NSING == 1) return;
            DECOMP(A, O, S, N);
            SOLVE(A, C, X, O, N, ref NSING);

        }

        /// <summary>
        /// Resets O to the identity and stores each row's largest absolute entry in S. A row of
        /// zeros marks the matrix singular at once.
        /// </summary>
        private static void ORDER(double[] S, double[,] A, int[] O, int N, ref int NSING)
        {
            int J, I;
            for (J = 0; J < N; J++)
            {
                O[J] = J;
                S[J] = Math.Abs(A[J, 0]);
                for (I = 1; I < N; I++)
                {
                    if (Math.Abs(A[J, I]) > S[J])
                        S[J] = Math.Abs(A[J, I]);
                }

                if (S[J] == 0)
                {
                    NSING = 1;
                    return;
                }
            }
        }

        private static void DECOMP(double[,] A, int[] O, double[] S, int N)
        {
            int J, K, I;
            double SUM;

            J = 0;

            // Pivots column 0, then divides the pivot row by its first entry, so the upper factor
            // has a unit diagonal.
            PIVOT(A, S, O, N, J);
            for (J = 1; J < N; J++)
                A[O[0], J] = A[O[0], J] / A[O[0], 0];

            // For each middle column: finish lower-factor column J, pick that column's pivot row,
            // then finish upper-factor row J, divided by the pivot.
            for (J = 1; J < (N - 1); J++)
            {
                for (I = J; I < N; I++)
                {
                    SUM = 0;
                    for (K = 0; K < J; K++)
                        SUM = SUM + A[O[I], K] * A[O[K], J];

                    A[O[I], J] = A[O[I], J] - SUM;
                }

                PIVOT(A, S, O, N, J);

                for (K = J + 1; K < N; K++)
                {
                    SUM = 0;
                    for (I = 0; I < J; I++)
                        SUM = SUM + A[O[J], I] * A[O[I], K];

                    // A zero pivot is replaced by 1e-12 so that the division stays finite.
                    if (A[O[J], J] == 0) A[O[J], J] = 0.000000000001;
                    A[O[J], K] = (A[O[J], K] - SUM) / A[O[J], J];
                }

            }
            // The last diagonal entry of the lower factor needs only the subtraction, since no
            // upper-factor row follows it.
            SUM = 0;
            for (K = 0; K < (N - 1); K++)
                SUM = SUM + A[O[N - 1], K] * A[O[K], N - 1];

            A[O[N - 1], N - 1] = A[O[N - 1], N - 1] - SUM;
        }

        private static void SOLVE(double[,] A, double[] C, double[] X, int[] O, int N, ref int NSING)
        {
            int K;
            int I;
            double SUM;

            // Forward substitution through the lower factor, whose diagonal entries are divided
            // out.
            X[0] = C[O[0]] / A[O[0], 0];

            for (K = 1; K < N; K++)
            {
                SUM = 0;
                for (I = 0; I < K; I++)
                    SUM = SUM + A[O[K], I] * X[I];

                // A zero diagonal in a later row reports the system as singular and leaves X
                // partly filled.
                if (A[O[K], K] == 0)
                {
                    NSING = 1;
                    return;
                }

                X[K] = (C[O[K]] - SUM) / A[O[K], K];
            }

            // Back substitution needs no division because the upper factor has a unit diagonal.
            for (K = (N - 2); K >= 0; K--)
            {
                SUM = 0;
                for (I = K + 1; I < N; I++)
                    SUM = SUM + A[O[K], I] * X[I];

                X[K] = X[K] - SUM;
            }
        }

        /// <summary>
        /// Among rows J…N−1, picks the one whose column-J entry is largest relative to its row
        /// scale, then swaps it into position J of O. Example: entries 2 and 3 with scales 4 and 10
        /// give ratios 0.5 and 0.3, so the first row stays.
        /// </summary>
        private static void PIVOT(double[,] A, double[] S, int[] O, int N, int J)
        {
            int K = J;
            int I;
            double piv, SN;
            piv = Math.Abs(A[O[J], J] / S[O[J]]);
            for (I = J + 1; I < N; I++)
            {
                SN = Math.Abs(A[O[I], J] / S[O[I]]);
                if (SN > piv)
                {
                    piv = SN;
                    K = I;
                }
            }
            SN = O[K];
            O[K] = O[J];
            O[J] = (int)SN;

        }
        #endregion

        /// <summary>
        /// This method incrementally increases or decreases a parameter to attempt to minimize the SSE
        /// </summary>
        /// <param name="ModelType"></param>
        /// <param name="Data"></param>
        /// <param name="flags"></param>
        /// <param name="StartParams"></param>
        /// <param name="ParamToVary"></param>
        /// <param name="windowLow"></param>
        /// <param name="windowHigh"></param>
        public static void Golden(ModelTypes ModelType, StandardData Data, object flags, double[] StartParams, int ParamToVary, double windowLow, double windowHigh)
        {

            IBModel curModel = ModelDict[ModelType];
            //Golden Search Precision
            double TauGold = 0.001;

            // Set up the predefined values
            double ax = windowLow;
            double bx = windowHigh;
            // The interior points sit 38.2% in from each end; on [0,10] these are 3.82 and 6.18.
            double cx = ax + 0.38196602 * (bx - ax);
            double dx = bx - 0.38196602 * (bx - ax);

            double fx1, fx2;

            double[] YMOD = new double[Data.Y.Length];

            // The search writes trial values into the caller's array; only entry ParamToVary
            // changes.
            StartParams[ParamToVary] = cx;
            fx1 = StriaghtSSE(ModelType, Data, StartParams, flags, ref YMOD);
            StartParams[ParamToVary] = dx;
            fx2 = StriaghtSSE(ModelType, Data, StartParams, flags, ref YMOD);

            int iterations = 0;
            // The tolerance is relative to the size of the interior points, so a minimum near zero
            // can run until the 500-iteration cap.
            while (Math.Abs(bx - ax) > TauGold * (Math.Abs(cx) + Math.Abs(dx)))
            {
                if (fx2 < fx1)
                {
                    // The lower SSE at dx shows the minimum lies in [cx, bx]. The old dx becomes
                    // cx and one new point is evaluated. Example: [0,10] becomes [3.82,10], with
                    // cx 6.18 and a new dx of 7.64.
                    ax = cx; cx = dx; dx = 0.61803399 * cx + 0.38196602 * bx;
                    fx1 = fx2;
                    StartParams[ParamToVary] = dx;
                    fx2 = StriaghtSSE(ModelType, Data, StartParams, flags, ref YMOD);
                }
                else
                {
                    // Mirror case: the minimum lies in [ax, dx], and the old cx is reused as dx.
                    bx = dx; dx = cx; cx = 0.61803399 * dx + 0.38196602 * ax;
                    fx2 = fx1;
                    StartParams[ParamToVary] = cx;
                    fx1 = StriaghtSSE(ModelType, Data, StartParams, flags, ref YMOD);
                }
                iterations++;
                if (iterations > 500)
                {
                    break;
                }
            }
            // Leaves the better of the two final interior points in StartParams.
            if (fx1 < fx2)
                StartParams[ParamToVary] = cx;
            else StartParams[ParamToVary] = dx;
        }

        /// <summary>
        /// Calculates the straight Sum-of-squared errors for the given parameters. YMOD is also returned to refresh the value.
        /// </summary>
        /// <param name="ModelType"></param>
        /// <param name="Data"></param>
        /// <param name="Params"></param>
        /// <param name="flags"></param>
        /// <param name="YMOD"></param>
        /// <returns></returns>
        public static double StriaghtSSE(ModelTypes ModelType, StandardData Data, double[] Params, object flags, ref double[] YMOD)
        {
            IBModel curModel = ModelDict[ModelType];

            // Uses the model overload without derivatives. Data.Y must be at least as long as
            // YMOD, because the sum runs over YMOD's length.
            curModel.Model(Data, Params, flags, YMOD);
            double retval = 0; 
            for (int i =0;i<YMOD.Length;i++) 
                retval += (YMOD[i] - Data.Y[i]) * (YMOD[i] - Data.Y[i]);

            return retval;
        }

        /// <summary>
        /// Calculates the Cross Correlation between Controller and PV.
        /// </summary>
        /// <param name="co">Controller</param>
        /// <param name="pv">PV</param>
        /// <param name="maxk">MaxK parameter. Highest value possibly reported in the output.</param>
        /// <returns></returns>
        public static double[] CCor(double[] co, double[] pv, int maxk)
        {
            // A negative maxk means every possible lag. pv is read using co's length, so pv must
            // be at least as long as co.
            if (maxk < 0) maxk = co.Length - 1;
            double[] Output = new double[2 * maxk + 1];

            double avgu = 0;

            int i;
            for (i = 0; i < co.Length; i++) avgu += co[i];
            avgu /= co.Length;

            double avgy = 0;
            for (i = 0; i < co.Length; i++) avgy += pv[i];
            avgy /= co.Length;

            double stdu = 0;
            for (i = 0; i < co.Length; i++) stdu += (co[i] - avgu) * (co[i] - avgu);
            // Dividing by n−1 gives sample variances; Math.Sqrt of each later gives the standard
            // deviations.
            stdu /= co.Length - 1;

            double stdy = 0;
            for (i = 0; i < co.Length; i++) stdy += (pv[i] - avgy) * (pv[i] - avgy);
            stdy /= co.Length - 1;

            double stdprod = Math.Sqrt(stdu) * Math.Sqrt(stdy);

            // Output[maxk + k] pairs co[i] with pv[i + k], where PV lags CO by k samples. Example:
            // with maxk 2, index 2 is zero lag and indices 3 and 4 are PV delays of 1 and 2.
            for (int k = 0; k <= maxk; k++)
            {
                double tmp = 0;
                for (i = 0; i < (co.Length - k); i++)
                {
                    tmp += (co[i] - avgu) * (pv[i + k] - avgy);
                }
                // Each lag is averaged over its own overlap of n−k pairs; a constant series makes
                // stdprod zero.
                Output[k + maxk] = tmp / ((co.Length - k) * stdprod);

            }

            // Lower indices hold the reverse lags, where CO trails PV; k starts at 1 because lag
            // zero is already stored.
            for (int k = 1; k <= maxk; k++)
            {
                double tmp = 0;
                for (i = 0; i < (co.Length - k); i++)
                {
                    tmp += (co[i + k] - avgu) * (pv[i] - avgy);
                }
                Output[maxk - k] = tmp / ((co.Length - k) * stdprod);
            }

            return Output;
        }

        public static void PlotData(ModelTypes ModelType, StandardData RawData, StandardData NormalizedData, object Flags, double[] Params, DataTag FitPV, out double R2)
        {
            // R2 is produced by the model; FitPV is passed along unchanged.
            ModelDict[ModelType].PlotData(RawData, NormalizedData, Params, Flags, FitPV, out R2 );
        }
    }

    /// <summary>
    /// Evenly sampled PV (Y) and CO (U) arrays with their step TINCAV, start time, scaling bounds,
    /// and a flag marking raw versus normalized, as SetData fills them.
    /// </summary>
    class StandardData
    {
        public double[] Y, U;
        public double TINCAV;
        public int nPoints;
        public DateTime DataStartTime;
        public double YMin, YMax, UMin, UMax;
        public bool RawData;
    }
    /// <summary>
    /// Holds one fit result: the parameter vector, its R2, and the model flags used.
    /// </summary>
    class FitReturn
    {
        public double[] Params;
        public double R2;
        public Object Flags;

        public FitReturn(){}

        public FitReturn(double[] Params, double R2, Object Flags)
        {
            this.Params = Params;
            this.R2 = R2;
            this.Flags = Flags;
        }

    }

}
