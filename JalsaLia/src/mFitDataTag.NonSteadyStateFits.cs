using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
namespace JalsaLia
{
    public partial class mFitDataTag : System.IDisposable
    {
        /// <summary>
        /// selected fit index
        /// </summary>
        public static int SelectedFit = -1;
        /// <summary>
        /// one more than the highest index key
        /// </summary>
        private static int totalCount = -1;
        /// <summary>
        /// holds references to all fits
        /// </summary>
        public static Dictionary<int, mFitDataTag> Fits = new Dictionary<int, mFitDataTag>();
        #region MRQ_HELPER_METHODS
        /// <summary>
        /// A call with m.I == 1 sweeps every row through the integrator chosen by KMOD, shifts all
        /// trajectories by a common offset and returns row 1. A call with a larger m.I only reads
        /// row m.I from the stored arrays and writes slopes into DYDA at indices 1 to 5, so DYDA
        /// needs at least 6 elements.
        /// </summary>
        private void newMODELOUT(ref double YMOD, double[] DYDA, ModelOutParams m) 
        {
            int j;
            int IINT, I1, I2, I3, I4;
            double temp = 0; double YYP;
            double DTP2;
            // The integrators run inside the sweep below, and pvSS is put back to this value at
            // the end, so a full sweep leaves pvSS as it found it.
            double savedPvSS = m.pvSS;

            if (m.I == 1)  // I == 1 only on first entry of a fit
            {
                double DEADTIMEP;

                // KMOD 1 and 13 have no dead time. Every other model reads it from row 5
                // (ParamIndices.ALPHA) of its own parameter column, measured in rows.
                if (m.KMOD == 1 || m.KMOD == 13) DEADTIMEP = 0;
                else DEADTIMEP = m.p.PARAM[ParamIndices.ALPHA, m.KMOD] ;
                //Dead time edge effects

                I1 = (int)Math.Floor(DEADTIMEP);  // The steady state # of ROWS of the integrator array that cause dead time
                // Example: a dead time of 2.3 gives I1 = 2 and DTP2 = 0.3. Outside KMOD 13, I2 is
                // then 3, so rows 1 to 3 are answered from measured data.
                DTP2 = DEADTIMEP - I1;           // the proportion of them that are fractional (i.e. only part of a row)
                // For KMOD 13 the dead time is 0, so I2 = 0 and no row is pinned to measured data.
                // For KMOD 1 the dead time is also 0, but I2 = 1, so row 1 returns YR[1].
                if (m.KMOD == 13) {
                    I2 = I1;
                    IINT = m.I;
                }
                else
                    I2 = I1 + 1;
                // DeadArraySize records how many leading rows return measured output instead of
                // model output.
                m.DeadArraySize = I2;
                //Main Loop

                m.I = 1;

                // perma sums model-minus-measured over the rows past I2. After the loop it becomes
                // the mean bias that is removed from every trajectory.
                double perma = 0; 
                for (; m.I <= m.NUMROW; m.I++) 
                {
                    if (m.I == 1)
                    {
                        // All five trajectories start from the first measured output, so the
                        // perturbed runs and the nominal run share one starting point.
                        m.YN[1] = YR[1];
                        m.YNKP[1] = YR[1];
                        m.YNTP1[1] = YR[1];
                        m.YNTP2[1] = YR[1];
                        m.YNTL[1] = YR[1];
                    }
                    // Checked once per row so another thread can stop a long sweep by setting
                    // killFit.
                    if (m.killFit)
                        throw new Exception("Fit Killed");
                    // IINT is the row delayed by the whole-row part of the dead time, capped at
                    // NUMROW so the read below stays inside the simulated rows.
                    IINT = m.I - I1;
                    if (IINT > m.NUMROW)
                        IINT = m.NUMROW;
                    // Integration continues only while the value stays below 9.90e+50 in size.
                    // Otherwise this row and the next are pinned at that magnitude with their
                    // sign, so every later row also takes this branch.
                    if (Math.Abs(m.YN[m.I]) < 9.90e+50)
                    {
                        m.coNow = U[m.I];
                        // coNext reads U[m.I + 1], so U needs entries up to NUMROW + 1 in this
                        // 1-based indexing.
                        m.coNext = U[m.I + 1];
                        // KMOD 13 and 14 share one integrator, 15 uses another, and 1 and 2 a
                        // third. Any other KMOD throws, so callers must set KMOD before the first
                        // call.
                        if (m.KMOD == 13 || m.KMOD == 14)
                        {
                            FOint_withAdjustableCOSS(m);
                        }
                        else if (m.KMOD == 15)
                        {
                            SOint_withAdjustableCOSS(m);
                            
                        }
                        else if (m.KMOD == 1 || m.KMOD == 2)
                        {
                            FO_forNonSS(m);
                        }
                        else
                        {
                            throw new Exception("Wrong KMOD for newModelOut");
                        }
                    }
                    else
                    {
                        if (m.YN[m.I] > 0)
                        {
                            m.YN[m.I] = 9.90e+50;
                            m.YN[m.I + 1] = 9.90e+50;
                        }
                        else
                        {
                            m.YN[m.I] = -9.90e+50;
                            m.YN[m.I + 1] = -9.90e+50;
                        }
                    }
                    // Inside the dead time the measured value is returned. Past it, YN is read
                    // between IINT - 1 and IINT. Example with dead time 2.3 at row 5: IINT = 3 and
                    // YMOD = 0.7*YN[3] + 0.3*YN[2], the value 2.3 rows back.
                    if (m.I <= I2)
                        YMOD = YR[m.I];
                    else
                    {
                        YMOD = (1 - DTP2) * (m.YN[IINT] - m.YN[IINT - 1]) + m.YN[IINT - 1];
                        perma += YMOD - YR[m.I];
                    }
                }
                // The bias is averaged over the NUMROW - I2 rows that contributed. Example: with
                // 100 rows, I2 = 3 and a summed bias of 4.85, the offset is 0.05.
                perma /= m.NUMROW - I2;

                // With bobIntIG set, the averaged offset is replaced by one that makes the shifted
                // YN[1] equal YR[I2].
                if (m.bobIntIG)
                {
                    perma = m.YN[1] - YR[I2];  
                }


                // The same offset is taken from all five trajectories. Their differences, which
                // become the slopes below, are therefore unchanged.
                for (int i = 1; i <= m.NUMROW; i++)
                {
                    m.YN[i] -= perma;
                    m.YNKP[i] -= perma;
                    m.YNTP1[i] -= perma;
                    m.YNTP2[i] -= perma;
                    m.YNTL[i] -= perma;
                }

                // The full-sweep call returns row 1 with all slopes zero and leaves m.I at 1.
                YMOD = m.YN[1];

                for (int i = 1; i <= 5; i++) 
                    DYDA[i] = 0;

                m.I = 1;
                m.pvSS = savedPvSS;
            } 
            else 
            {
                //calculate dead time
                if (m.KMOD == 1 || m.KMOD == 13) 
                    temp = 0;
                else 
                  temp = m.p.PARAM[ParamIndices.ALPHA, m.KMOD];
                // The dead time is re-read on every call, but the YN arrays change only on the
                // next m.I == 1 call. A new dead time between sweeps is therefore applied to old
                // trajectories.
                I1 = (int)Math.Floor(temp);

                DTP2 = temp - I1;
                if (m.KMOD == 13)
                {
                    I2 = I1;
                    IINT = m.I;
                }
                else
                {
                    I2 = I1 + 1;
                    IINT = m.I - I1;
                }
                
                
                // Rows inside the dead time come from measured data, which no parameter affects,
                // so their slopes are zero.
                if (m.I <= I2)
                {
                    YMOD = YR[m.I];
                    for (j = 1; j <= 5; j++) 
                          DYDA[j] = 0;
                }
                else
                {
                    
                    // Same interpolation as in the sweep, using the dead time as it stands now.
                    YMOD = (1 - DTP2) * (m.YN[IINT] - m.YN[IINT - 1]) + m.YN[IINT - 1];
                    
                    
                    // With doSlopes false, DYDA is left as passed in. Workers use this while they
                    // search for a starting point, where only the output is needed.
                    if (m.doSlopes)
                    {
                        // Each perturbed trajectory is read at the same delayed position as the
                        // nominal one, so each difference isolates one parameter's effect.
                        double YMODKP = (1 - DTP2) * (m.YNKP[IINT] - m.YNKP[IINT - 1]) + m.YNKP[IINT - 1];
                        double YMODTP1 = (1 - DTP2) * (m.YNTP1[IINT] - m.YNTP1[IINT - 1]) + m.YNTP1[IINT - 1];
                        double YMODTP2 = (1 - DTP2) * (m.YNTP2[IINT] - m.YNTP2[IINT - 1]) + m.YNTP2[IINT - 1];
                        double YMODTL = (1 - DTP2) * (m.YNTL[IINT] - m.YNTL[IINT - 1]) + m.YNTL[IINT - 1];

                        double EPS2 = 0;
                        double CHNEW; double TEMPP1;

                        // For models with dead time, the dead-time slope comes from re-reading YN
                        // at a slightly longer delay. Example: a dead time of 4.0 gives a step of
                        // 4e-5, CHNEW = 4.00004, I1 = 4 and TEMPP1 = 0.00004. This local EPS2 is
                        // separate from m.EPS2, which is the step for TAU.
                        if (m.KMOD == 2 || m.KMOD == 14 || m.KMOD == 15)
                        {
                            EPS2 = 1E-05 * Math.Abs(temp);
                            if (EPS2 < 1E-10) EPS2 = 1E-10;
                            CHNEW = temp + EPS2;
                            I1 = (int)Math.Floor(CHNEW);
                            TEMPP1 = CHNEW - I1;
                            I3 = I1 + 1;
                            I4 = m.I - I1;
                            // The shifted read keeps the same rule as YMOD: rows inside the
                            // shifted dead time use measured output.
                            if (m.I <= I3)
                            {
                                YYP = YR[m.I];
                            }
                            else
                            {
                                YYP = (1 - TEMPP1) * (m.YN[I4] - m.YN[I4 - 1]) + m.YN[I4 - 1];
                            }
                        }
                        else
                        {
                            // Cases 13 and 1 below never read YYP, so the 0 has no effect.
                            YYP = 0;
                        }

                        // Forward differences: each perturbed value minus the nominal one, divided
                        // by its step. KMOD 14 and 15 scale some columns by 10 or 100. No case
                        // reads YMODTL, and any other KMOD leaves DYDA unchanged.
                        switch (m.KMOD)
                        {
                            case 13:
                                DYDA[ParamIndices.KP] = (YMODKP - YMOD) / m.EPS1;
                                DYDA[ParamIndices.TAU] = (YMODTP1 - YMOD) / m.EPS2;
                                break;
                            case 14:
                                DYDA[ParamIndices.KP] = (YMODKP - YMOD) / m.EPS1;
                                DYDA[ParamIndices.TAU] = 10 * (YMODTP1 - YMOD) / m.EPS2;
                                DYDA[ParamIndices.ALPHA] = 100 * (YYP - YMOD) / EPS2;
                                break;
                            case 15:
                                DYDA[ParamIndices.KP] = 10 * (YMODKP - YMOD) / m.EPS1;
                                DYDA[ParamIndices.TAU] = 10 * (YMODTP1 - YMOD) / m.EPS2;
                                DYDA[ParamIndices.GAIN] = (YMODTP2 - YMOD) / m.EPS3;
                                DYDA[ParamIndices.ALPHA] = 100 * (YYP - YMOD) / EPS2;
                                break;
                            case 1:
                                DYDA[ParamIndices.KP] = (YMODKP - YMOD) / m.EPS1;
                                DYDA[ParamIndices.TAU] = (YMODTP1 - YMOD) / m.EPS2;
                                break;
                            case 2:
                                DYDA[ParamIndices.KP] = (YMODKP - YMOD) / m.EPS1;
                                DYDA[ParamIndices.TAU] = (YMODTP1 - YMOD) / m.EPS2;
                                DYDA[ParamIndices.ALPHA] = (YYP - YMOD) / EPS2;
                                break;
                        }
                    }
                }
            }
        }
        #endregion
        #region MRQ_FIT_TYPES
        /// <summary>
        /// First index of Params.PARAM and DYDA: 1 gain, 2 TP1, 3 TP2, 4 TL, 5 delay.
        /// </summary>
        private static class ParamIndices
        {
            /// <summary>
            /// Row 4 of the parameter array has no constant here and is written as the literal 4 in
            /// the seeding code below.
            /// </summary>
            public const int KP = 1;
            public const int TAU = 2;
            public const int GAIN = 3;
            public const int ALPHA = 5;
        }
        /// <summary>
        /// Pairs a worker thread with the parameter object it works on. Every worker polls killFit
        /// on that object and throws "Fit Killed" when it is set.
        /// </summary>
        private class ThreadKill
        {
            public Thread thread;
            public ModelOutParams m;
        }
        private partial class ModelOutParams
        {
            public double EPS;
            public double EPS1;
            public double EPS2;
            public double EPS3;
            public double EPSL;
            public double coNext;
            public double coNow;
            public double coLast;
            public double coSS;
            public double pvSS;
            public double TINTEG;
            public double YPRV2;
            public double YKPRV2;
            public double YP1PRV2;
            public double YP2PRV2;
            public double YTLPRV2;
            public double TMAX;
            public double TMIN;
            public double AX;
            public double BX;
            public double CX;
            public double SSE;
            public double R2;
            public double[] YN;
            public double[] YNKP;
            public double[] YNTP1;
            public double[] YNTP2;
            public double[] YNTL;
            public double[] YNDT;
            public double[] dtWeight;
            public double OCHISQ;
            public double CHISQ;
            public Params p;
            public int NUMLOOP;
            public int NUMPAR;
            public int KMOD;
            /// <summary>
            /// Row cursor for newMODELOUT. The value 1 starts a full sweep, and the sweep leaves it
            /// at 1.
            /// </summary>
            public int I;
            public int MODNUM;
            public int NUMROW;
            public int MA;
            public int NSING;
            public double OLDSSE;
            public double OLDKP;
            public double OLDTP1;
            public double OLDTP2;
            public double OLDTL;
            public double OLDDT;
            /// <summary>
            /// Set by a worker's catch block just before the thread aborts itself. After Join, this
            /// is where the caller sees that a candidate failed.
            /// </summary>
            public Exception myException = null;
            public bool oldFit = false;
            public bool newIG = false;
            public bool bobIntIG = false;
            public bool userIG = false;
            public bool killFit = false;
            public string debugStatusString = "";
            public int KMOLD = 0;
            public int MDOLD = 0;
            public int NUMPOLD = 0;
            public int MAOLD = 0;
            public int KMOLD1 = 0;
            /// <summary>
            /// Written by each full sweep of newMODELOUT: the number of leading rows answered from
            /// measured data.
            /// </summary>
            public int DeadArraySize = 0;
            /// <summary>
            /// Controls whether newMODELOUT fills DYDA on calls with m.I above 1.
            /// </summary>
            public bool doSlopes = true;

            /// <summary>
            /// The arrays get ten spare slots past nRows to cover 1-based indexing and writes at
            /// m.I + 1. Weights start at 1.0, so they have no effect until a worker overwrites
            /// them.
            /// </summary>
            public ModelOutParams(int nRows)
            {
                YN = new double[nRows + 10];
                YNKP = new double[nRows + 10];
                YNTP1 = new double[nRows + 10];
                YNTP2 = new double[nRows + 10];
                YNTL = new double[nRows + 10];
                YNDT = new double[nRows + 10];
                dtWeight = new double[nRows + 10];
                for (int i = 0; i < nRows + 10; i++)
                    dtWeight[i] = 1.0;
                p = new Params();
                NUMROW = nRows;
            }
        }
        #region FITS
        /// <summary>
        /// Runs eight KMOD 2 candidates at once. Clones 0 to 5 form a grid of gain and TAU guesses,
        /// and clones 6 and 7 take starting values from INITGUE. All eight refined clones are
        /// returned once every worker has finished.
        /// </summary>
        private ModelOutParams[] Fit_NssFOPDT(ModelOutParams m, MRQParams mrq) 
        {
            int i;
            int j;
            double[] iv_Tp;
            double[] iv_gain;
            ModelOutParams[] input_args;

            double[] bobTemp = new double[m.NUMROW - 1];
            double[] bobTemp2 = new double[m.NUMROW - 1];
            for (i = 1; i < m.NUMROW; i++)
            {
                if (m.killFit)
                    throw new Exception("Fit Killed");
                bobTemp[i - 1] = U[i + 1] - U[i];
                bobTemp2[i - 1] = YR[i + 1] - YR[i];
            }
            // Cross-correlation of measured input and output at all lags, computed once and handed
            // to every worker as the reference for dead-time estimation.
            double[] CCPreRun = CCor(U, YR, -1, m);

            input_args = new ModelOutParams[8];
            for (i = 0; i < 8; i++)
            {
                input_args[i] = m.Clone();
            }

            // TAU guesses are 0.5, 10*TINCAV and TINCAV; with TINCAV = 2 they are 0.5, 20 and 2.
            // Gain guesses are -1 and 1.
            double[] temp_upperLimit = new double[3]; temp_upperLimit[0] = (double)1 / 2; temp_upperLimit[1] = 10 * TINCAV; temp_upperLimit[2] = (double)TINCAV;
            iv_Tp = temp_upperLimit;
            double[] tempar = new double[2]; tempar[0] = -1; tempar[1] = 1.0;
            iv_gain = tempar;
            // Clone i*3 + j gets gain i and TAU j. For example, clone 4 gets gain 1 and TAU
            // 10*TINCAV. The other parameters of column 2 start at 0.
            for (i = 0; i < 2; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    input_args[i * 3 + j].p.PARAM[ParamIndices.KP, 2] = iv_gain[i];
                    input_args[i * 3 + j].p.PARAM[ParamIndices.TAU, 2] = iv_Tp[j];
                    input_args[i * 3 + j].p.PARAM[ParamIndices.GAIN, 2] = 0;
                    input_args[i * 3 + j].p.PARAM[4, 2] = 0;
                    input_args[i * 3 + j].p.PARAM[ParamIndices.ALPHA, 2] = 0;
                }
            }
            // IG is read by INITGUE and set to 1 and then 2 for clones 6 and 7. Both calls happen
            // before any worker starts, and IG is set back to 1 afterwards.
            IG = 1;
            double[,] outputParams = new double[2, 16];
            double[] vectorE = new double[8];

            // oldFit makes these two clones score their final fit with MODELOUT instead of
            // newMODELOUT.
            input_args[6].oldFit = true;
            input_args[7].oldFit = true;
            int count = 0;
            INITGUE(outputParams, ref count, vectorE, 0, mrq, input_args[6]);
            IG = 2;
            INITGUE(outputParams, ref count, vectorE, 0, mrq, input_args[7]);
            IG = 1;
            Thread[] workers = new Thread[8];
            FIT_threadParams[] temp_p2 = new FIT_threadParams[8];
            for (i = 0; i < 8; i++)
            {
                if (m.killFit)
                    throw new Exception("Fit Killed");
                temp_p2[i] = new FIT_threadParams();
                temp_p2[i].mIG = input_args[i];
                temp_p2[i].baseCCor = CCPreRun;
                // Clones 6 and 7 keep their INITGUE dead time and unit weights instead of
                // estimating a dead time from correlation.
                if (i > 5)
                    temp_p2[i].estimateDeadTime = false;
                workers[i] = new Thread(newFOPDTIG_ThreadWorker);
                // Each thread is registered with its clone before it starts, so a kill request can
                // reach the clone's killFit.
                ThreadCollection.Add(new ThreadKill { thread = workers[i], m = input_args[i] });
                workers[i].Start(temp_p2[i]);
            }
            // Waits for all eight workers. An exception inside a worker does not propagate here,
            // so the caller has to inspect myException on each returned clone.
            for (i = 0; i < workers.Length; i++)
            {
                workers[i].Join();
            }
            return input_args;
        }

        /// <summary>
        /// Worker for one KMOD 2 candidate. It estimates the dead time and a weight per dead-time
        /// row, searches for a starting point, fits KP, TAU and dead time with FITIG, then stores
        /// R2 and SSE.
        /// </summary>
        void newFOPDTIG_ThreadWorker(object threadParams)
        {
            FIT_threadParams param = (FIT_threadParams)threadParams;
            ModelOutParams mOut = param.mIG;
            try
            {
                double[] CCPreRun = param.baseCCor;
                // Forces KMOD 2, so newMODELOUT uses its KMOD 1/2 integrator and parameter column
                // 2.
                mOut.KMOD = 2;
                mOut.I = 1;
                mOut.doSlopes = false; mOut.NUMLOOP = 2;
                mOut.TINTEG = TINCAV / 2;
                if (param.estimateDeadTime)
                {
                    double temp = 0;
                    double[] slopesDummy = new double[6];
                    // A full sweep with the seeded parameters fills YN, so the correlation below
                    // can be compared with the measured one.
                    newMODELOUT(ref temp, slopesDummy, mOut);

                    double[] CCPostRun = CCor(U, mOut.YN, -1, mOut);

                    double minMSE = double.MaxValue;
                    double maxMSE = double.MinValue;
                    bool hasGoneUp = false;
                    int minMSEindex = 0;
                    int maxMSEindex = -1;

                    // TrueError[kk] is the mean squared gap between the simulated correlation
                    // shifted by kk and the measured correlation, for each shift below NUMROW/2.
                    double[] TrueError = new double[mOut.NUMROW / 2];
                    for (int kk = 0; kk < mOut.NUMROW / 2; kk++)
                    {
                        if (mOut.killFit)
                            throw new Exception("Fit Killed");
                        //more temp = calculating an error quantity between using a bunch of different deadtimes
                        temp = 0;
                        // Only indices from NUMROW/2 onward are compared, and the last kk + 5 are
                        // left out, so the shifted index j2 + kk stays below NUMROW - 5.
                        for (int j2 = mOut.NUMROW / 2; j2 < mOut.NUMROW - kk - 5; j2++)
                            temp += Math.Pow(CCPostRun[j2 + kk] - CCPreRun[j2], 2);
                        TrueError[kk] = temp / (mOut.NUMROW / 2 - kk);
                        // The first kk - 2 whose error is below its two neighbours on each side is
                        // taken as the minimum. At kk of 2 or 3, only the two following values are
                        // compared, and the index recorded is 0.
                        if (!hasGoneUp)
                        {
                            if (kk > 3)
                            {
                                if (TrueError[kk - 2] < TrueError[kk - 3] && TrueError[kk - 2] < TrueError[kk - 4]
                                    && TrueError[kk - 2] < TrueError[kk - 1] && TrueError[kk - 2] < TrueError[kk])
                                {
                                    minMSE = TrueError[kk - 2];
                                    minMSEindex = kk - 2;
                                    hasGoneUp = true;
                                }
                            }
                            else if (kk > 1)
                            {
                                if (TrueError[kk - 2] < TrueError[kk - 1] && TrueError[kk - 2] < TrueError[kk])
                                {
                                    minMSE = TrueError[kk - 2];
                                    minMSEindex = 0;
                                    hasGoneUp = true;
                                }
                            }

                        }
                        else
                        {

                            // Once a minimum is found, the largest error after it is tracked as
                            // the maximum. Its index is always above minMSEindex.
                            if (TrueError[kk - 2] > maxMSE)
                            {
                                maxMSE = TrueError[kk - 2];
                                maxMSEindex = kk - 2;
                            }
                        }
                    }

                    // The dead-time guess is the shift of the minimum, a whole number of rows.
                    mOut.p.PARAM[ParamIndices.ALPHA, 2] = minMSEindex;
                    // If no maximum was seen, one step past the minimum is used with equal error.
                    // The slope is then 0, and every weight past that point equals 1.
                    if (maxMSEindex == -1)
                    {
                        maxMSEindex = minMSEindex + 1;
                        maxMSE = minMSE;
                    }
                    // Weights up to the maximum are each error divided by the minimum error;
                    // beyond it they grow along a straight line. Example: min 0.02 at 3 and max
                    // 0.10 at 7 give a slope of 0.02, so row 9 gets (2*0.02 + 0.10)/0.02 = 7.
                    double slope = (maxMSE - minMSE) / (maxMSEindex - minMSEindex);
                    for (int percent = 0; percent <= mOut.NUMROW; percent++)
                    {
                        if (percent <= maxMSEindex)
                        {
                            mOut.dtWeight[percent] = TrueError[percent] / minMSE;
                        }
                        else
                        {
                            mOut.dtWeight[percent] = ((percent - maxMSEindex) * slope + maxMSE) / minMSE;
                        }
                    }
                }
                else
                {

                    for (int percent = 0; percent < mOut.dtWeight.Length; percent++)
                    {
                        mOut.dtWeight[percent] = 1.0;
                    }
                }


                // Three values scaled by the ratio of input span to output span. With a ratio of 2
                // they are -300, -220 and 300, and they stay in that order whenever the ratio is
                // positive.
                mOut.AX = -150 * (UMAX - UMIN) / (YMAX - YMIN);
                mOut.BX = -110 * (UMAX - UMIN) / (YMAX - YMIN);
                mOut.CX = 150 * (UMAX - UMIN) / (YMAX - YMIN);


                GOLDENKP(mOut);
                MRQParams bobsparams = new MRQParams();
                mOut.doSlopes = true;
                mOut.EPS = 1.00E-05;
                mOut.NUMPAR = 3;
                mOut.MA = 5;

                bobsparams = new MRQParams();
                // Fits three of the five parameters, at indices 1, 2 and 5 (KP, TAU and dead
                // time). Indices 3 and 4 stay fixed.
                bobsparams.MFIT = mOut.NUMPAR;
                bobsparams.LISTA[1] = 1;
                bobsparams.LISTA[2] = 2;
                bobsparams.LISTA[3] = 5;
                mOut.newIG = false;
                FITIG(bobsparams, mOut);
                double sse = 0; double ydm = 0;
                // First row past the dead time, never below 1. For example, a dead time of 2.4
                // gives 3.
                int i = (int)(Math.Ceiling(mOut.p.PARAM[ParamIndices.ALPHA, 2]));
                if (i == 0)
                    i = 1;

                for (int k = i; k <= mOut.NUMROW; k++)
                    ydm += YR[k];
                ydm /= mOut.NUMROW - i + 1;

                double ssto = 0;
                double temp1 = 0;
                double[] dydadum = new double[6];

                // A full sweep with the fitted parameters rebuilds YN before any row is scored.
                if (!mOut.oldFit)
                {
                    mOut.I = 1;
                    newMODELOUT(ref temp1, dydadum, mOut);
                }

                for (int k = 1; k <= mOut.NUMROW; k++)
                {
                    if (mOut.killFit)
                        throw new Exception("Fit Killed");
                    mOut.I = k;
                    // At k = 1 newMODELOUT takes the full-sweep path again and returns YN[1].
                    // Later rows read the stored arrays.
                    if (mOut.oldFit)
                        MODELOUT(ref temp1, dydadum, mOut);
                    else
                        newMODELOUT(ref temp1, dydadum, mOut);

                    //calculate error
                    sse += Math.Pow((temp1 - YR[k]), 2);
                }

                //*Calculate SST!
                ydm = 0;
                for (int k = 1; k <= mOut.NUMROW; k++)
                    ydm += YR[k];
                ydm /= mOut.NUMROW;
                for (int k = 1; k <= mOut.NUMROW; k++)
                {
                    ssto += Math.Pow((YR[k] - ydm), 2);
                }
                // R2 compares the squared error with the spread of YR around its mean over all
                // rows.
                mOut.R2 = 1 - sse / ssto;
                // SSE is averaged over the rows past the dead time. With 100 rows and i = 3, the
                // divisor is 98.
                mOut.SSE = sse / (mOut.NUMROW - i + 1);
            }
            catch (Exception e) {
                // The failure is kept on the clone, then the thread aborts itself; Fit_NssFOPDT's
                // Join returns either way.
                mOut.myException = e;
                Thread.CurrentThread.Abort();
            }


        }
        /// <summary>
        /// Runs nine candidates. Clone 0 uses the input-level-run method, and clones 1 to 8 use the
        /// correlation worker with four gain guesses, each run once with dead-time weights and once
        /// without. All nine clones are returned after every worker finishes.
        /// </summary>
        private ModelOutParams[] newFOPDTCOss(ModelOutParams m, MRQParams mrq)
        {
            int i;
            ModelOutParams[] input_args;

            double[] bobTemp = new double[m.NUMROW - 1];
            double[] bobTemp2 = new double[m.NUMROW - 1];
            for (i = 1; i < m.NUMROW; i++)
            {
                if (m.killFit)
                    throw new Exception("Fit Killed");
                bobTemp[i - 1] = U[i + 1] - U[i];
                bobTemp2[i - 1] = YR[i + 1] - YR[i];
            }
            // Measured-data correlation shared by clones 1 to 8. Clone 0 never receives it.
            double[] CCPreRun = CCor(U, YR, -1, m);
            input_args = new ModelOutParams[9];
            for (i = 0; i < 9; i++)
                input_args[i] = m.Clone();

            // Gains -100, -10, 10 and 100 go to clones 1 to 4 and again to clones 5 to 8, with all
            // other parameters in column 14 set to 0.
            double[] iv_gain = new double[] { -100, -10, 10, 100 };
            for (i = 1; i < 5; i++)
            {
                input_args[i].p.PARAM[ParamIndices.KP, 14] = iv_gain[i - 1];
                input_args[i].p.PARAM[ParamIndices.TAU, 14] = 0;
                input_args[i].p.PARAM[ParamIndices.GAIN, 14] = 0;
                input_args[i].p.PARAM[4, 14] = 0;
                input_args[i].p.PARAM[ParamIndices.ALPHA, 14] = 0;
                input_args[i + 4].p.PARAM[ParamIndices.KP, 14] = iv_gain[i - 1];
                input_args[i + 4].p.PARAM[ParamIndices.TAU, 14] = 0;
                input_args[i + 4].p.PARAM[ParamIndices.GAIN, 14] = 0;
                input_args[i + 4].p.PARAM[4, 14] = 0;
                input_args[i + 4].p.PARAM[ParamIndices.ALPHA, 14] = 0;
            }

            Thread[] workers = new Thread[9];
            FIT_threadParams[] temp_p2 = new FIT_threadParams[9];
            temp_p2[0] = new FIT_threadParams();
            temp_p2[0].mIG = input_args[0];
            // Clone 0 keeps the parameters copied from m and runs the separate input-level-run
            // worker.
            workers[0] = new Thread(newFOPDTInt_BobsMethod_Threadworker);
            ThreadCollection.Add(new ThreadKill { thread = workers[0], m = input_args[0] });
            workers[0].Start(temp_p2[0]);
            for (i = 1; i < 9; i++)
            {
                temp_p2[i] = new FIT_threadParams();
                temp_p2[i].mIG = input_args[i];
                temp_p2[i].baseCCor = CCPreRun;
                // Clones 5 to 8 still estimate a dead time but keep unit weights.
                if (i > 4)
                    temp_p2[i].makeDtWeight = false;
                workers[i] = new Thread(newFOPDTCOss_ThreadWorker);
                ThreadCollection.Add(new ThreadKill { thread = workers[i], m = input_args[i] });
                workers[i].Start(temp_p2[i]);
            }
            for (i = 0; i < workers.Length; i++)
                workers[i].Join();
            return input_args;
        }

        /// <summary>
        /// Worker for one column-14 candidate. It searches an initial point, estimates the dead
        /// time and, if asked, weights from correlation, then fits in two FITIG passes and stores
        /// R2 and SSE.
        /// </summary>
        void newFOPDTCOss_ThreadWorker(object threadParams)
        {
            FIT_threadParams param = (FIT_threadParams)threadParams;
            ModelOutParams mOut = param.mIG;
            try
            {
                double[] CCPreRun = param.baseCCor;

                mOut.doSlopes = false;
                // Unlike the KMOD 2 worker, KMOD is not set here, TINTEG is the full TINCAV and
                // NUMLOOP is 1. Parameter column 14 is used for the dead time throughout.
                mOut.TINTEG = TINCAV;
                mOut.NUMLOOP = 1;
                FOintCO_COss_Golden(mOut);
                // Resets the row cursor so the next newMODELOUT call makes a full sweep.
                mOut.I = 1;

                if (param.estimateDeadTime)
                {
                    double temp = 0;
                    double[] slopesDummy = new double[6];
                    // A full sweep with the searched parameters fills YN for the correlation
                    // below.
                    newMODELOUT(ref temp, slopesDummy, mOut);

                    double[] CCPostRun = CCor(U, mOut.YN, -1, mOut);

                    double minMSE = double.MaxValue;
                    double maxMSE = double.MinValue;
                    bool hasGoneUp = false;
                    int minMSEindex = 0;
                    int maxMSEindex = -1;

                    double[] TrueError = new double[mOut.NUMROW / 2];
                    for (int kk = 0; kk < mOut.NUMROW / 2; kk++)
                    {
                        if (mOut.killFit)
                            throw new Exception("Fit Killed");
                        //more temp = calculating an error quantity between using a bunch of different deadtimes
                        temp = 0;
                        // Same shifted comparison and minimum/maximum search as in the KMOD 2
                        // worker.
                        for (int j2 = mOut.NUMROW / 2; j2 < mOut.NUMROW - kk - 5; j2++)
                            temp += Math.Pow(CCPostRun[j2 + kk] - CCPreRun[j2], 2);
                        TrueError[kk] = temp / (mOut.NUMROW / 2 - kk);
                        if (!hasGoneUp)
                        {
                            if (kk > 3)
                            {
                                if (TrueError[kk - 2] < TrueError[kk - 3] && TrueError[kk - 2] < TrueError[kk - 4]
                                    && TrueError[kk - 2] < TrueError[kk - 1] && TrueError[kk - 2] < TrueError[kk])
                                {
                                    minMSE = TrueError[kk - 2];
                                    minMSEindex = kk - 2;
                                    hasGoneUp = true;
                                }
                            }
                            else if (kk > 1)
                            {
                                if (TrueError[kk - 2] < TrueError[kk - 1] && TrueError[kk - 2] < TrueError[kk])
                                {
                                    minMSE = TrueError[kk - 2];
                                    minMSEindex = 0;
                                    hasGoneUp = true;
                                }
                            }

                        }
                        else
                        {

                            if (TrueError[kk - 2] > maxMSE)
                            {
                                maxMSE = TrueError[kk - 2];
                                maxMSEindex = kk - 2;
                            }
                        }
                    }

                    // The dead-time guess is the shift at the minimum, written to column 14
                    // whether or not weights are built.
                    mOut.p.PARAM[ParamIndices.ALPHA, 14] = minMSEindex;
                    // Only clones that ask for it get the error-ratio weights. The others, and all
                    // clones without dead-time estimation, get 1.0 everywhere.
                    if (param.makeDtWeight)
                    {
                        if (maxMSEindex == -1)
                        {
                            maxMSEindex = minMSEindex + 1;
                            maxMSE = minMSE;
                        }
                        double slope = (maxMSE - minMSE) / (maxMSEindex - minMSEindex);
                        for (int percent = 0; percent <= mOut.NUMROW; percent++)
                        {
                            if (percent <= maxMSEindex)
                            {
                                mOut.dtWeight[percent] = TrueError[percent] / minMSE;
                            }
                            else
                            {
                                mOut.dtWeight[percent] = ((percent - maxMSEindex) * slope + maxMSE) / minMSE;
                            }
                        }
                    }
                    else
                    {
                        for (int percent = 0; percent < mOut.dtWeight.Length; percent++)
                        {
                            mOut.dtWeight[percent] = 1.0;
                        }
                    }
                }
                else
                {
                    for (int percent = 0; percent < mOut.dtWeight.Length; percent++)
                    {
                        mOut.dtWeight[percent] = 1.0;
                    }
                }

                KpStarGoldenSSE(mOut);
                MRQParams mrq = new MRQParams();
                mOut.doSlopes = true;
                mOut.EPS = 1.00E-05;
                mOut.NUMPAR = 3;
                mOut.MA = 5;
                mrq.MFIT = mOut.NUMPAR;
                mrq.LISTA[1] = 1;
                mrq.LISTA[2] = 2;
                mrq.LISTA[3] = 5;
                mOut.newIG = false;
                // The first pass fits KP, TAU and dead time. The second refits only KP and dead
                // time, starting from the first pass's result.
                FITIG(mrq, mOut);

                mOut.EPS = 1.00E-05;
                mOut.NUMPAR = 2;
                mOut.MA = 5;
                mrq.MFIT = mOut.NUMPAR;
                mrq.LISTA[1] = 1;
                mrq.LISTA[2] = 5;
                // Clearing the third slot leaves only the two entries that MFIT = 2 asks for.
                mrq.LISTA[3] = 0;
                mOut.newIG = false;
                FITIG(mrq, mOut);
                double sse = 0; double ydm = 0;
                // First row past the fitted dead time, never below 1. It sets the divisor for SSE.
                int i = (int)(Math.Ceiling(mOut.p.PARAM[ParamIndices.ALPHA, 14]));
                if (i == 0)
                    i = 1;

                for (int k = i; k <= mOut.NUMROW; k++)
                    ydm += YR[k];
                ydm /= mOut.NUMROW - i + 1;

                double ssto = 0;
                double temp1 = 0;
                double[] dydadum = new double[6];

                if (!mOut.oldFit)
                {
                    mOut.I = 1;
                    newMODELOUT(ref temp1, dydadum, mOut);
                }

                for (int k = 1; k <= mOut.NUMROW; k++)
                {
                    mOut.I = k;
                    if (mOut.oldFit)
                        MODELOUT(ref temp1, dydadum, mOut);
                    else
                        newMODELOUT(ref temp1, dydadum, mOut);

                    //calculate error
                    sse += Math.Pow((temp1 - YR[k]), 2);
                }

                //*Calculate SST!
                ydm = 0;
                for (int k = 1; k <= mOut.NUMROW; k++)
                    ydm += YR[k];
                ydm /= mOut.NUMROW;
                for (int k = 1; k <= mOut.NUMROW; k++)
                {
                    ssto += Math.Pow((YR[k] - ydm), 2);
                }
                // Same scoring as the KMOD 2 worker: R2 against the spread of YR over all rows,
                // SSE per row past the dead time.
                mOut.R2 = 1 - sse / ssto;
                mOut.SSE = sse / (mOut.NUMROW - i + 1);
            }
            catch (Exception e) {
                // The failure is stored on the clone, and the thread aborts itself.
                mOut.myException = e;
                Thread.CurrentThread.Abort();
            }

        }

        /// <summary>
        /// Builds a starting guess from the two longest runs of nearly constant input, at different
        /// levels, using the output slopes measured during those runs. It then searches the dead
        /// time, fits KP, TAU and dead time, and scores the result.
        /// </summary>
        void newFOPDTInt_BobsMethod_Threadworker(object threadParams)
        {
            FIT_threadParams param = (FIT_threadParams)threadParams;
            ModelOutParams mOut = param.mIG;
            try
            {
                int a = 0;
                int aStart = 0;
                int b = 0;
                int bStart = 0;
                double aVal = double.NaN;
                double bVal = double.NaN;
                int i = 1;
                // Splits U into runs. Each run extends while a value stays within 0.05 of the
                // run's first value, and the scan continues from the first value outside it.
                while (i < mOut.NUMROW)
                {
                    if (mOut.killFit)
                        throw new Exception("Fit Killed");
                    double checking = U[i];
                    int j = i + 1;
                    while (j < mOut.NUMROW && Math.Abs(U[j] - checking) < (0.05))
                    {
                        j++;
                    }

                    // Until a level is stored, aVal and bVal are NaN, so the distance test fails
                    // and the first run goes to the new-level branch. A run at a stored level
                    // replaces that record only if it is longer.
                    if (aVal != double.NaN && Math.Abs(checking - aVal) < 0.05)
                    { //if this is the same as before
                        if (j - i > a)
                        {//if its length is greater than last time
                            aVal = checking;
                            a = j - i;
                            aStart = i;
                        }
                    }
                    else if (bVal != double.NaN && Math.Abs(checking - bVal) < 0.05)
                    {//if this is the same as before
                        if (j - i > b)
                        {//if its length is greater than last time
                            bVal = checking;
                            b = j - i;
                            bStart = i;
                        }
                    }
                    else // this is completely different value
                    {
                        // A longer run at a new level becomes the leader and moves the old leader
                        // into b. A run shorter than the leader but longer than b replaces b.
                        if (j - i > a)
                        {
                            b = a; bStart = aStart; bVal = aVal;
                            a = j - i; aStart = i; aVal = checking;
                        }
                        else if (j - i > b)
                        {
                            b = j - i; bStart = i; bVal = checking;
                        }

                    }
                    i = j;
                }//end of while
                
                // Two distinct input levels are needed to solve for two unknowns; with only one,
                // the fit stops here.
                if (double.IsNaN(bVal))
                {
                    throw new Exception("CO does not vary sufficiently");
                }

                MRQParams mrq;

                int count = 0;
                int aIncrement = 0;
                int trueA; int trueB;
                // The loop body runs once, so aIncrement is 0 for every index computed inside it.
                for (; count < 1; count++)
                {
                    // The output is sampled 10% and 90% of the way through each run, so the slope
                    // is taken away from the run's edges.
                    trueA = aStart + (int)(0.1 * a) + aIncrement;
                    trueB = aStart + (int)(0.9 * a) + aIncrement;
                    double tempUA = YR[trueA];
                    double tempUB = YR[trueB];
                    double tempTA = T[trueA];
                    double tempTB = T[trueB];

                    trueA = bStart + (int)(0.1 * b) + aIncrement;
                    trueB = bStart + (int)(0.9 * b) + aIncrement;

                    double tempUA2 = YR[trueA];
                    double tempUB2 = YR[trueB];
                    double tempTA2 = T[trueA];
                    double tempTB2 = T[trueB];

                    // With slopes s_a and s_b over the two runs, k5 = (s_a - s_b)/(aVal - bVal)
                    // and tau = aVal - s_a/k5. Example: levels 60 and 40 with slopes 0.4 and -0.2
                    // give k5 = 0.03 and tau of about 46.67. Then 0.03*(40 - 46.67) returns -0.2.
                    double k5Guess = ((tempUB - tempUA) / (tempTB - tempTA) - (tempUB2 - tempUA2) / (tempTB2 - tempTA2))
                        / (aVal - bVal);
                    double tauGuess = (k5Guess * aVal - (tempUB - tempUA) / (tempTB - tempTA)) / k5Guess;

                    // tau is the input level at which the fitted output slope is zero. It is kept
                    // as the input steady state.
                    mOut.coSS = tauGuess;

                    mOut.p.PARAM[ParamIndices.KP, mOut.KMOD] = k5Guess;
                    mOut.p.PARAM[ParamIndices.TAU, mOut.KMOD] = tauGuess;
                    // bobIntIG changes how newMODELOUT anchors its offset during the dead-time
                    // search. It is cleared again before the full fit.
                    mOut.bobIntIG = true;

                    FOintCO_DeadTime_Golden(mOut);
                    aIncrement = (int)(mOut.p.PARAM[ParamIndices.ALPHA, mOut.KMOD]);
                    

                }

                mOut.NUMPAR = 3;
                mOut.MA = 5;
                mrq = new MRQParams();
                mrq.MFIT = mOut.NUMPAR;
                mrq.LISTA[1] = 1;
                mrq.LISTA[2] = 2;
                mrq.LISTA[3] = 5;
                mOut.newIG = false;
                // Weights are reset to 1.0 so FITIG does not use weights left on the cloned
                // object.
                for (int j = 0; j < mOut.dtWeight.Length; j++) mOut.dtWeight[j] = 1.0;
                mOut.bobIntIG = false;
                mOut.userIG = true;
                mOut.doSlopes = true;
                FITIG(mrq, mOut);

                //*Calculation Part 3, Calculate info for return
                double sse = 0;
                double ssto = 0, ydm = 0;
                // First row past the fitted dead time, never below 1. It sets the SSE divisor.
                int i3 = (int)(Math.Ceiling(mOut.p.PARAM[ParamIndices.ALPHA, mOut.KMOD]));
                if (i3 == 0)
                    i3 = 1;
                for (i = i3; i <= mOut.NUMROW; i++)
                    ydm += YR[i];
                ydm /= (mOut.NUMROW - i3 + 1);

                double temp1 = 0;
                double ss = 0;
                double[] dydadum = new double[6];
                if (!mOut.oldFit)
                {
                    mOut.I = 1;
                    newMODELOUT(ref temp1, dydadum, mOut);
                }
                for (i = 1; i <= mOut.NUMROW; i++)
                {
                    mOut.I = i;
                    if (mOut.oldFit)
                        MODELOUT(ref temp1, dydadum, mOut);
                    else
                        newMODELOUT(ref temp1, dydadum, mOut);

                    //calculate sse and sst
                    sse += Math.Pow((temp1 - YR[i]), 2);
                    ss += Math.Pow(temp1, 2);
                }

                //*Calculate SST!
                ydm = 0;
                for (i = 1; i <= mOut.NUMROW; i++)
                    ydm += YR[i];
                ydm /= mOut.NUMROW;
                for (i = 1; i <= mOut.NUMROW; i++)
                {
                    ssto += Math.Pow((YR[i] - ydm), 2);
                }

                mOut.R2 = 1 - sse / ssto;
                mOut.SSE = sse / (mOut.NUMROW - i3 + 1);
                // USS is a field shared by all workers of this instance. Clone 0 writes its input
                // steady state there from its own thread.
                USS = mOut.coSS;
                // oldFit is cleared after scoring, so the returned clone is marked as a
                // newMODELOUT fit.
                mOut.oldFit = false;

            }
            catch (Exception e) {
                mOut.myException = e;
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Builds two mirrored starting guesses from the steepest rising and steepest falling
        /// output slopes over a window of d rows.
        /// </summary>
        private ModelOutParams[] FOPDTInt_IG_method1(ModelOutParams input)
        {
            // d is 10 by default, 1 for 10 rows or fewer, and NUMROW/10 for fewer than 100 rows.
            // For example, 45 rows give d = 4.
            int d = 10;
            if (input.NUMROW <= 10)
                d = 1;
            else if (input.NUMROW < 100)
                d = (int)(input.NUMROW / 10.0);

            double minG = double.MaxValue;
            double maxG = double.MinValue;
            int i = 1;

            double temp;
            // Slopes use the output change over d rows divided by the time change. Only windows
            // that end before NUMROW are included.
            for (; i < input.NUMROW - d; i++)
            {
                temp = (YR[i + d] - YR[i]) / (T[i + d] - T[i]);
                if (temp > maxG)
                    maxG = temp;
                if (temp < minG)
                    minG = temp;
            }
            ModelOutParams[] retParams = new ModelOutParams[2];
            retParams[0] = input.Clone();
            retParams[1] = input.Clone();

            // Both clones start from a zeroed parameter column for the current KMOD before the two
            // guesses are written.
            for (i = 1; i < input.p.PARAM.GetUpperBound(0); i++)
            {
                retParams[0].p.PARAM[i, input.KMOD] = 0;
                retParams[1].p.PARAM[i, input.KMOD] = 0;
            }
            // The two gains are equal in size with opposite signs, and p3 + p13 = 1 always.
            // Example: maxG = 2 and minG = -1 give k5 = 3, p3 = 2/3, k6 = -3 and p13 = 1/3.
            double k5 = (maxG - minG) / (1.0 - 0.0);
            double k6 = (minG - maxG) / (1.0 - 0.0);

            double p3 = (maxG * 1.0 - minG * 0.0) / (maxG - minG);
            double p13 = (minG * 1.0 - maxG * 0.0) / (minG - maxG);

            retParams[0].p.PARAM[ParamIndices.KP, input.KMOD] = k5;
            retParams[0].p.PARAM[ParamIndices.TAU, input.KMOD] = p3;

            retParams[1].p.PARAM[ParamIndices.KP, input.KMOD] = k6;
            retParams[1].p.PARAM[ParamIndices.TAU, input.KMOD] = p13;

            return retParams;
        }


        #endregion  
        #region CORRELATION
        /// <summary>
        /// returns a vector where:
        /// 
        /// [-K, ..., -1, 0, 1,..., K]
        /// 
        /// where 0 is the center element
        /// </summary>
        /// <param name="co"></param>
        /// <param name="pv"></param>
        /// <param name="maxk"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        double[] CCor(double[] co, double[] pv, int maxk, ModelOutParams m)
        {
            // A negative maxk asks for every lag up to co.Length - 1. pv must be at least as long
            // as co.
            if (maxk < 0)
                maxk = co.Length - 1;

            // Lag 0 sits at index maxk. For example, with 5 samples and maxk = 4 the array has 9
            // entries, and index 6 pairs co[i] with pv[i + 2].
            double[] crossCorr = new double[2 * maxk + 1];
            double mco = 0;
            int i, k;
            int W = co.Length;
            for (i = 0; i < W; i++)
                mco += co[i];
            mco /= W;

            double mpv = 0;
            for (i = 0; i < W; i++)
                mpv += pv[i];
            mpv /= W;

            double sco = 0;
            for (i = 0; i < W; i++)
                sco += (co[i] - mco) * (co[i] - mco);
            // Sample variance with W - 1 in the divisor. Both means and variances are taken over
            // the full length of co.
            sco /= (W - 1);

            double spv = 0;
            for (i = 0; i < W; i++)
                spv += (pv[i] - mpv) * (pv[i] - mpv);
            spv /= (W - 1);

            // The product of the two standard deviations normalizes each lag, so a perfect linear
            // match scores close to 1.
            double scoxspv = Math.Sqrt(sco) * Math.Sqrt(spv); double sum;
            for (k = 0; k <= maxk; k++)
            {
                if (m.killFit)
                    throw new Exception("Fit Killed");
                sum = 0;
                // For lags where pv trails co, the sum runs over the W - k overlapping pairs and
                // is averaged over that count.
                for (i = 0; i < W - k; i++)
                    sum += (co[i] - mco) * (pv[i + k] - mpv);
                crossCorr[k + maxk] = sum / ((W - k) * scoxspv);
            }
            for (k = 0; k <= maxk; k++)
            {
                if (m.killFit)
                    throw new Exception("Fit Killed");
                sum = 0;
                for (i = 0; i < W - k; i++)
                    sum += (co[i + k] - mco) * (pv[i] - mpv);
                // For lags where co trails pv, results go to the left of centre. Lag 0 is computed
                // in both loops and gets the same value.
                crossCorr[maxk - k] = sum / ((W - k) * scoxspv);
            }
            return crossCorr;
        }

        #endregion
        #endregion
    }
}
