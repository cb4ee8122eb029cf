/*
 * Turns a window of raw PV and CO samples into 1-based working arrays and then into starting
 * values for a model fit. NewSetDATA checks the window, records the PV and CO ranges, and fills T,
 * YR and U. U is interpolated from the CO series at each PV timestamp, and NINC is set when sample
 * spacing varies. INITDIG runs next: it sets MA, MFIT and LISTA from m.KMOD, and when IG is 1 it
 * may resample through INTERPOL, adds a back-up row and scales the arrays. INITGUE runs last,
 * using IG, TINCAV and the ranges left in fields, and writes guesses into m.p.PARAM before calling
 * SEND.
 */
using System;
using Gigasoft.ProEssentials;
namespace JalsaLia
{
    public partial class mFitDataTag : IDisposable
    {
        #region Load Data Sets


        /// <summary>
        /// Every array filled here is 1-based: index 0 is never written, and row i holds the sample
        /// at startIndex + i - 1. TMIN and TMAX are kept as OLE Automation dates (days), and T
        /// holds days elapsed since TMIN.
        /// </summary>
        public void NewSetDATA()
        {
            // Only the two ends are checked against rawPV. CO indices are checked later against
            // rawCO.nPoints inside the loop.
            if (startIndex < 0 || endIndex >= rawPV.data.Count) throw new Exception("Window Position not Within Data");
            // For example, startIndex 100 and endIndex 199 give NUMROW 100.
            NUMROW = endIndex - startIndex + 1;
            TMIN = rawPV.TimeStamp[startIndex].ToOADate();
            TMAX = rawPV.TimeStamp[endIndex].ToOADate();
            // The sentinels start each search at the opposite extreme, so the first sample
            // replaces both the min and the max. Double.MinValue is the most negative double, not
            // the smallest positive one.
            YMIN = Double.MaxValue; YMAX = Double.MinValue;
            UMIN = Double.MaxValue; UMAX = Double.MinValue;
            for (int i = startIndex; i <= endIndex; i++)
            {
                // Each sample is converted to float before it is compared, so the stored bounds
                // carry float precision, the same as the YR and U values stored later.
                if ((float)rawPV.data[i] < YMIN) YMIN = (float)rawPV.data[i];
                if ((float)rawPV.data[i] > YMAX) YMAX = (float)rawPV.data[i];
                // Each PV timestamp is compared with the next one, except at the window's last
                // row. Equal timestamps pass; only a decrease throws.
                if (i != endIndex) if (rawPV.TimeStamp[i] > rawPV.TimeStamp[i + 1]) throw new Exception("Time Data not Sequential (" + rawPV.TimeStamp[i].ToLongTimeString() + " > " + rawPV.TimeStamp[i + 1].ToLongTimeString());

                // The CO range is scanned by the same index i as the PV window, not by matching
                // time. So UMIN and UMAX come from CO samples whose index lies in [startIndex,
                // endIndex] and below nPoints.
                if (i < rawCO.nPoints)
                {
                    if ((float)rawCO.data[i] < UMIN) UMIN = (float)rawCO.data[i];
                    if ((float)rawCO.data[i] > UMAX) UMAX = (float)rawCO.data[i];
                    // Unlike the PV check, this order check can look at a CO sample past endIndex,
                    // and it stops only at the last CO sample.
                    if (i != rawCO.nPoints - 1) if (rawCO.TimeStamp[i] > rawCO.TimeStamp[i + 1]) throw new Exception("Time Data not Sequential (" + rawCO.TimeStamp[i].ToLongTimeString() + " > " + rawCO.TimeStamp[i + 1].ToLongTimeString());
                }
            }

            // The extra 10 slots leave room for the back-up row and the extrapolated time that
            // INITDIG adds at index NUMROW + 1.
            T = new double[NUMROW + 10];
            U = new double[NUMROW + 10];
            YR = new double[NUMROW + 10];
            double tmpDel, tmpDel2;
            // jEnd carries the CO search start from one PV row to the next. This works because PV
            // times were just checked to be non-decreasing, so each row need not scan from the
            // start.
            int jEnd = 0;
            for (int i = 1; i <= NUMROW; i++)
            {
                DateTime pv = rawPV.TimeStamp[startIndex + i - 1];
                // Time is measured from the window start, so T[1] is 0 here.
                T[i] = pv.ToOADate() - TMIN;
                YR[i] = (float)rawPV.data[startIndex + i - 1];

                // A PV time before the first CO sample takes the first CO value, and one after the
                // last takes the last CO value. No extrapolation is done.
                if (pv < rawCO.TimeStamp[0])
                {
                    U[i] = (float)rawCO.data[0];
                }
                else if (pv > rawCO.TimeStamp[rawCO.nPoints - 1])
                {
                    U[i] = (float)rawCO.data[rawCO.nPoints - 1];
                }
                else
                {
                    bool Found = false;
                    DateTime co1, co2;
                    co1 = rawCO.TimeStamp[jEnd]; co2 = rawCO.TimeStamp[jEnd];
                    // co1 and co2 slide over consecutive CO timestamps from jEnd. The for loop
                    // increments j once more after the match, so on exit j indexes co2 and j - 1
                    // indexes co1. For example, with CO times 0, 10 and 20 min and pv = 15 min,
                    // the match is at j = 1, and j ends at 2.
                    int j; for (j = jEnd; !Found && j < rawCO.nPoints - 1; j++)
                    {
                        co1 = co2; co2 = rawCO.TimeStamp[j + 1];
                        if (pv < co2 && pv >= co1) { Found = true; }
                    }
                    // The next search restarts up to five CO samples before the interval just
                    // examined, clamped at 0.
                    jEnd = j - 5; if (jEnd < 0) jEnd = 0;
                    // A pv exactly equal to the last CO timestamp ends here, because the strict pv
                    // < co2 test excludes it. It then takes the last CO value.
                    if (!Found)
                    {
                        U[i] = (float)rawCO.data[rawCO.nPoints - 1];
                    }
                    else
                    {
                        // vol is pv's fraction of the way from co1 to co2, in the range [0, 1).
                        // Continuing the example above, (15 - 10) / (20 - 10) = 0.5, so U is the
                        // midpoint of data[1] and data[2].
                        float vol = (float)((pv.ToOADate() - co1.ToOADate()) / (co2.ToOADate() - co1.ToOADate()));
                        U[i] = vol * ((float)rawCO.data[j] - (float)rawCO.data[j - 1]) + (float)rawCO.data[j - 1];
                    }
                }
                YR[i] = (float)rawPV.data[startIndex + i - 1];
            }

            // Successive intervals are compared exactly as doubles. Any difference, including
            // rounding in OADate subtraction, sets NINC to 1; otherwise it stays 0. For example,
            // samples at 0, 1, 2 and 4 minutes give NINC = 1.
            tmpDel = T[2] - T[1];
            NINC = 0;
            for (int i = 3; i <= NUMROW; i++)
            {
                tmpDel2 = T[i] - T[i - 1];
                if (tmpDel2 != tmpDel) NINC = 1;
                tmpDel = tmpDel2;
            }
        }


        #endregion




        #region Initialize and Intergal / First Order Guesses



        /// <summary>
        /// Sets up the fit bookkeeping for m.KMOD: the MA count, MFIT, and the parameter indices in
        /// mrq.LISTA. With xIG = 1 it also prepares the data: optional resampling, the back-up row,
        /// and scaling. IG is stored in a field because INITGUE branches on it later.
        /// </summary>
        private void INITDIG(int xIG, MRQParams mrq, ModelOutParams m)
        {
            IG = xIG;

            /* INITIALIZE ALL PARAMTERS = 0 */
            for (int i = 1; i < 7; i++)
            {
                // Rows 1–6 and columns 1–20 are cleared, so any guess left from an earlier call is
                // gone. Row 0 and column 0 are not touched.
                for (int j = 1; j < 21; j++) m.p.PARAM[i, j] = 0.0;
            }

            m.EPS = 0.00001;
            m.NSING = 0;

            // A KMOD outside 1–15 matches no case and leaves m.MA as it was.
            switch (m.KMOD)
            {
                case 1:
                    m.MA = 2; break;
                case 2:
                    m.MA = 5; break;
                case 3:
                    m.MA = 2; break;
                case 4:
                    m.MA = 5; break;
                case 5:
                    m.MA = 3; break;
                case 6:
                    m.MA = 5; break;
                case 7:
                    m.MA = 4; break;
                case 8:
                    m.MA = 5; break;
                case 9:
                    m.MA = 3; break;
                case 10:
                    m.MA = 5; break;
                case 11:
                    m.MA = 2; break;
                case 12:
                    m.MA = 5; break;
                case 13:
                    m.MA = 2; break;
                case 14:
                    m.MA = 5; break;
                case 15:
                    m.MA = 5; break;
            }
            // m.NUMPAR is not set in this method, so the caller must set it before this call.
            mrq.MFIT = m.NUMPAR;

            //*****************************************************************
            //*** DETERMINE WHICH PARAMETERS ARE TO BE FIT (MRQMIN ROUTINE) ***
            //*****************************************************************

            if (m.KMOD <= 4)
            {
                //*** LISTA(1): PROCESS GAIN
                //*** LISTA(2): TIME CONSTANT
                //*** LISTA(3): TIME DELAY
                //*** LISTA(4):  LOAD DISTURBANCE
                for (int i = 1; i < 3; i++) mrq.LISTA[i] = i;
                // Only the listed slots are written, and other LISTA slots keep whatever they
                // held. For example, KMOD 2 yields 1, 2, 5 in slots 1–3.
                if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;
            }
            if (m.KMOD > 4)
            {
               // KMOD 13 fits indices 1 and 2, and KMOD 14 adds 5. KMOD 15 fits 1, 2, 3 and 5.
               if (m.KMOD == 13 || m.KMOD == 14)
                {
                    mrq.LISTA[1] = 1; mrq.LISTA[2] = 2;
                    if (m.KMOD == 14) mrq.LISTA[3] = 5;
                }
               else if (m.KMOD == 15)
                {
                    mrq.LISTA[1] = 1;
                    mrq.LISTA[2] = 2;
                    mrq.LISTA[3] = 3;
                    mrq.LISTA[4] = 5;
                }
                else
                {
                    //For Second Order Model
                    for (int i = 1; i < 4; i++) mrq.LISTA[i] = i;
                    // KMOD 6 and 10 give 1, 2, 3, 5. KMOD 7 and 8 give 1, 2, 3, 4, 5. KMOD 11 and
                    // 12 also pass through here and get 1, 2, 3 first.
                    if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5;
                    if (m.KMOD == 7 || m.KMOD == 8)
                    {
                        mrq.LISTA[4] = 4; mrq.LISTA[5] = 5;
                    }
                }
            }

//*** THE FOLLOWING MODELS HAVE VARIABLE TIME DELAY
            if (m.KMOD == 11 || m.KMOD == 12)
            {
                // This overrides slots 1–2 set by the second-order branch. For KMOD 11, slot 3
                // keeps the 3 written above; for KMOD 12, slot 3 becomes 5.
                mrq.LISTA[1] = 1; mrq.LISTA[2] = 2;
            }
            if (m.KMOD == 12) mrq.LISTA[3] = 5;


            //*****************************************************************
            //*** AUTOTUNE PARAMETERS (IF NECESSARY)                          
            //*****************************************************************

            if (IG == 1)
            {
                // Resampling runs only for the listed KMOD values and only when NewSetDATA found
                // uneven spacing. INTERPOL reads its row count from the field _m rather than from
                // m.
                if ((m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12 || m.KMOD == 14 || m.KMOD == 15) && NINC == 1) INTERPOL();
                //*************************************
                //*** SHIFT DATA TO MAKE BACK-UP ROW ***
                //*************************************

                for (int i = m.NUMROW + 1; i > 1; i--)
                {
                    // The kill flag is checked on every row, so a long shift can be stopped
                    // partway through. The exception leaves U and YR partly shifted.
                    if (m.killFit) throw new Exception("Fit Killed");
                    // Rows move up one place, and row 1 stays a copy of the old row 1. For
                    // example, YR = a, b, c becomes a, a, b, c.
                    U[i] = U[i - 1];
                    YR[i] = YR[i - 1];
                }
                // T itself is not shifted. Time T[k] now pairs with the sample that was at row k -
                // 1, and one more time is extrapolated linearly at the end. For example, T = 0, 1,
                // 2 gives T[4] = 3.
                T[m.NUMROW + 1] = 2 * T[m.NUMROW] - T[m.NUMROW - 1];
                m.NUMROW = m.NUMROW + 1;
                //ALTERNATIVE TIME BASE T(1) = 0, ADD NUMPTS + 1 WHERE NUMPTS = NUMROW - 2
                //NOW SHIFT BACK TO ORIGINAL TIME BASE

                if (T[1] != 0)
                {
                    // This moves the time base so that T[1] is 0, and TMIN becomes 0 along with
                    // it.
                    double TSTART = T[1];
                    for (int i = 1; i <= m.NUMROW; i++) T[i] = T[i] - TSTART;
                    TMIN = T[1];
                }

                //*** NON-DIMENSIONALIZE ARRAYS
                double TBASE = T[1];
                for (int i = 1; i <= m.NUMROW; i++)
                {
                    if (m.killFit) throw new Exception("Fit Killed");
                    // PV and CO values map onto [0, 1] of their window ranges. For example, with
                    // YMIN 20 and YMAX 70, a YR of 45 becomes 0.5. If a window is flat, the
                    // divisor is 0, and double arithmetic gives NaN or infinity instead of
                    // throwing.
                    T[i] = (T[i] - TBASE) / (TMAX - TMIN);
                    YR[i] = (YR[i] - YMIN) / (YMAX - YMIN);
                    U[i] = (U[i] - UMIN) / (UMAX - UMIN);
                }

                //*** INITIAL CONDITIONS   ASSUME STEADY STATE INITIALLY                              
                USS = (U[1] + U[2]) / 2;
                // Rows 1 and 2 are identical after the shift, so USS and YSS equal the first
                // scaled sample.
                YSS = (YR[1] + YR[2]) / 2;

                // TINCAV is the mean spacing of the first nine intervals in scaled time. INITGUE
                // uses it for TINTEG and for the lag-time thresholds.
                TINCAV = (T[10] - T[1]) / 9;
            }
        }

        /// <summary>
        /// Resamples onto an even time grid. It walks a uniform grid TI from T[1] to T[NUMROW],
        /// holds U at the last original sample at or before each grid point, and linearly
        /// interpolates YR. Afterwards T holds the uniform grid, and the field TI holds the
        /// original times shifted to start at 0.
        /// </summary>
        private void INTERPOL()
        {
            // The step splits the span into NUMROW - 1 equal intervals. For example, T = 0, 1, 3
            // gives TINC = 1.5.
            double TINC = (T[_m.NUMROW] - T[1]) / (_m.NUMROW - 1);
            int K = 1;
            TI = new double[T.GetUpperBound(0)];
            var UI = new double[U.GetUpperBound(0)];
            YRI = new double[YR.GetUpperBound(0)];
            TI[1] = T[1];
            UI[1] = U[1];
            YRI[1] = YR[1];

            for (int i = 2; i <= _m.NUMROW; i++)
            {
                if (_m.killFit) throw new Exception("Fit Killed");
                TI[i] = TI[i - 1] + TINC;
                int j = 0;
                // K only moves forward, because the grid ascends. It stops at the first original
                // sample strictly later than TI[i]. In the example above, TI[2] = 1.5 stops at K =
                // 3, where T[3] = 3.
                while (j == 0 && K <= _m.NUMROW)
                {
                    if (TI[i] < T[K]) j = 1;
                    if (j == 0) K++;
                }
                // A grid point at or past the last sample runs K beyond NUMROW. Clamping K keeps
                // interpolation on the last interval; for example, TI[3] = 3 gives K = 3 and YRI =
                // YR[3].
                if (K > _m.NUMROW) K = _m.NUMROW;
                // U is held at its previous value rather than interpolated, so step changes stay
                // as steps.
                UI[i] = U[K - 1];

                double X1, X2, Y1, Y2;

                X1 = T[K - 1]; X2 = T[K];
                Y1 = YR[K - 1]; Y2 = YR[K];
                double S = (X2 - X1);
                // Equal neighbouring timestamps give S = 0. The slope is then forced to 0, so YRI
                // equals Y1 instead of dividing by zero.
                double C = S == 0 ? 0 : (Y2 - Y1) / S;
                YRI[i] = Y1 + C * (TI[i] - X1);
            }

            for (int i = 1; i <= _m.NUMROW; i++)
            {
                // A swap rather than a copy, so the original times are kept in TI after T takes
                // the uniform grid.
                double TMP = T[i]; T[i] = TI[i]; TI[i] = TMP;
                U[i] = UI[i];
                YR[i] = YRI[i];
            }
            // TI gets the same one-step linear extrapolation that INITDIG applies to T at index
            // NUMROW + 1.
            TI[_m.NUMROW + 1] = 2 * TI[_m.NUMROW] - TI[_m.NUMROW - 1];
            //		'ALTERNATIVE TIME BASE TI(1) = 0, ADD NUMPTS + 1 WHERE NUMPTS = NUMROW - 2
            if (TI[1] != 0) //'NOW SHIFT BACK TO ORIGINAL TIME BASE
            {
                double TSTART = TI[1];
                for (int i = 1; i <= _m.NUMROW; i++) TI[i] = TI[i] - TSTART;
            }
        }



        //*****************************************************************
        //*** SUBROUTINE THAT FINDS THE PARAMETER INITIAL GUESSES       ***
        //*****************************************************************
        private void INITGUE(double[,] VECTPAR, ref int xNSING, double[] testing, double USERIG, MRQParams mrq, ModelOutParams m)
        {
            // OPTIMLP is passed by ref to SOGUESS and then split by FAC1 and FAC2.
            double OPTIMLP = 0;
            double EPSTEMP;

            double TEST;
            // USERIG is truncated toward zero, so for example 1.7 selects the user-value path and
            // 0.9 does not.
            TEST = (int)USERIG;
//*****************************************************************
//*** APPLY USER GIVEN PARAMETERS RATHER THAN AUTOTUNING       ***
//*****************************************************************
            if (TEST == 1)
            {
                for (int i = 1; i <= 5; i++)
                {
                    // Columns 5–9 of VECTPAR row 1 feed PARAM rows 1–5 of the current model
                    // column. For KMOD 6, each value is also copied into column 5.
                    m.p.PARAM[i, m.KMOD] = VECTPAR[1, 4 + i];
                    if (m.KMOD == 6) m.p.PARAM[i, 5] = m.p.PARAM[i, 6];
                }
            }

            else if (m.KMOD == 13 || m.KMOD == 14)
            { //***************************************
                //*** 2ND ORDER, INT. PLUS DEAD TIME  ***
                //***************************************
                ModelOutParams XMOD;

                // Rows 1–5 of the KMOD column of XMOD replace the current guesses. No other column
                // is copied.
                FOintCO_IG_Main(m, out XMOD);

                for (int i = 1; i <= 5; i++) m.p.PARAM[i, m.KMOD] = XMOD.p.PARAM[i, m.KMOD];

                SEND(VECTPAR, m);
            }
            else
            {
                EPSTEMP = m.EPS;
                m.EPS = .001;
                if (m.p.PARAM[1, 1] != 0 && m.KMOD > 1)
                {
                    for (int i = 1; i <= 2; i++) m.p.PARAM[4 + i, 1] = m.p.PARAM[i, 1];
                }

                // GUESS runs only when IG is 1. On later passes, XSECLOW must still hold the value
                // GUESS produced then.
                if (IG == 1) GUESS(out XLOW, out XSECLOW, mrq, m);

                if (IG == 1)
                {
                    m.p.PARAM[2, 1] = XLOW;
                }
                else
                {
                    m.p.PARAM[2, 1] = XSECLOW;
                }

                if (IG == 1)
                {
                    // FAC1 and FAC2 split OPTIMLP between PARAM rows 2 and 3 for KMOD 5 and 6. The
                    // split is 0.55/0.45 when IG is 1 and 0.95/0.05 otherwise; each pair sums to
                    // 1.
                    FAC1 = .55;
                }
                else
                {
                    FAC1 = .95;
                }

                if (IG == 1)
                {
                    FAC2 = .45;
                }
                else
                {
                    FAC2 = .05;
                }

                // When IG is 2, KMOD 5–10 skip every pre-fit branch. The later sections then reuse
                // FOKP, FOTP1, FOPDTKP, FOPDTTP and the saved KMOLD, MDOLD, NUMPOLD and MAOLD from
                // the earlier pass.
                if (IG == 2 && m.KMOD >= 5 && m.KMOD <= 10) { }


                else if (m.KMOD == 11 || m.KMOD == 12)
                { //********************************************
                    //*** TIME DELAY ESTIMATION FOR KMOD=11,12 ***
                    //*** THIS SECTION ESTIMATES P(1),P(2)     ***
                    //********************************************

                    //*******************************			
                    //** SAVE KMOD, MA, AND MODNUM **
                    //*******************************
                    m.KMOLD = m.KMOD; m.MDOLD = m.MODNUM; m.NUMPOLD = m.NUMPAR; m.MAOLD = m.MA;
                    if (m.KMOD == 12)
                    {
                        m.p.PARAM[5, 11] = m.p.PARAM[1, 11]; m.p.PARAM[6, 11] = m.p.PARAM[2, 11];
                    }

                    m.MODNUM = 1;
                    m.NUMPAR = 2;
                    m.MA = m.NUMPAR;
                    mrq.MFIT = m.NUMPAR;
                    if (m.KMOD == 12)
                    {
                        for (int i = 1; i <= 6; i++) mrq.LISTA[i] = 0;
                        mrq.LISTA[1] = 1;
                        mrq.LISTA[2] = 2;
                        m.KMOD = 11;
                    }

                    // The temporary model fits only two parameters, and it is seeded with the time
                    // guess stored in PARAM[2, 1].
                    m.TINTEG = TINCAV / 2; m.NUMLOOP = 2;
                    m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 1];

                    // The bracket values for GOLDENKP scale with the ratio of the CO range to the
                    // PV range. For example, a U range of 50 and a Y range of 25 give -300, -220
                    // and 300.
                    m.AX = -150 * (UMAX - UMIN) / (YMAX - YMIN);
                    m.BX = -110 * (UMAX - UMIN) / (YMAX - YMIN);
                    m.CX = 150 * (UMAX - UMIN) / (YMAX - YMIN);
                    GOLDENKP(m);

                    //********************************
                    //** REPLACE KMOD, MA, AND MODNUM**
                    //********************************
                    m.KMOD = m.KMOLD; m.MODNUM = m.MDOLD; m.NUMPAR = m.NUMPOLD; m.MA = m.MAOLD;
                    mrq.MFIT = m.NUMPAR;
                    if (m.KMOD == 12)
                    {
                        mrq.LISTA[1] = 1;
                        mrq.LISTA[2] = 2;
                        mrq.LISTA[3] = 5;
                    }
                    // Column 11 holds the temporary fit's result for both KMOD 11 and 12, so it is
                    // copied into the model's own column.
                    m.p.PARAM[1, m.KMOD] = m.p.PARAM[1, 11];
                    m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 11];
                    //****************************
                    //** SET TIME CONSTANT = 1 **
                    //****************************
                    if (m.KMOD == 12) m.p.PARAM[5, m.KMOD] = 1;
                    if (m.KMOD == 12) { m.p.PARAM[1, 11] = m.p.PARAM[5, 11]; m.p.PARAM[2, 11] = m.p.PARAM[6, 11]; }
                }

                else if (m.KMOD == 3 || m.KMOD == 4)
                {
                    //*******************
                    //* LOAD TIME GUESS *
                    //*******************
                    //********************************
                    //**** SAVE KMOD, MA, AND MODNUM
                    //********************************
                    m.KMOLD = m.KMOD; m.MDOLD = m.MODNUM; m.NUMPOLD = m.NUMPAR; m.MAOLD = m.MA;
                    // All six LISTA slots are cleared before the temporary switch, so only the
                    // slots written below are nonzero.
                    for (int i = 1; i <= 6; i++) mrq.LISTA[i] = 0;
                    if (m.KMOD == 4)
                    {
                        m.p.PARAM[5, 3] = m.p.PARAM[1, 3]; m.p.PARAM[6, 3] = m.p.PARAM[2, 3];
                    }
                    m.KMOD = 3; m.MODNUM = 1; m.NUMPAR = 2; m.MA = m.NUMPAR;
                    mrq.MFIT = m.NUMPAR;
                    // KMOD was just set to 3, so the first arm always runs here and LISTA becomes
                    // 1, 2.
                    if (!(m.KMOD > 4))
                    {
                        for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                    }
                    else
                    {
                        for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                        if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                    }

                    m.TINTEG = TINCAV / 2; m.NUMLOOP = 2;
                    m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 1];
                    m.AX = -150 * (UMAX - UMIN) / (YMAX - YMIN);
                    m.BX = -110 * (UMAX - UMIN) / (YMAX - YMIN);
                    m.CX = 150 * (UMAX - UMIN) / (YMAX - YMIN);
                    GOLDENKP(m);

                    //********************************
                    //**** REPLACE KMOD, MA, AND MODNUM
                    //********************************
                    m.KMOD = m.KMOLD; m.MODNUM = m.MDOLD; m.NUMPAR = m.NUMPOLD; m.MA = m.MAOLD;
                    mrq.MFIT = m.NUMPAR;
                    // LISTA is rebuilt for the restored model. Slots that are not written keep the
                    // 0 from the clear at 427.
                    if (!(m.KMOD > 4)) {
                        for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                    }
                    else {
                        for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                        if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                    }

                    m.p.PARAM[1, m.KMOD] = m.p.PARAM[1, 3];
                    m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 3];
                    // For KMOD 4, the entry at row 5 starts at 1 rather than a fitted value.
                    if (m.KMOD == 4) m.p.PARAM[5, m.KMOD] = 1;

                    if (m.KMOD == 4) { m.p.PARAM[1, 3] = m.p.PARAM[5, 3]; m.p.PARAM[2, 3] = m.p.PARAM[6, 3]; }
                }

                else
                {
                    //**** SAVE KMOD, MA, AND MODNUM
                    m.KMOLD = m.KMOD; m.MDOLD = m.MODNUM; m.NUMPOLD = m.NUMPAR; m.MAOLD = m.MA;
                    for (int i = 1; i <= 6; i++) mrq.LISTA[i] = 0;
                    // Every remaining model is first fitted as KMOD 1 with two parameters. The
                    // result lands in column 1, which later sections read as their first-order
                    // starting point.
                    m.KMOD = 1; m.MODNUM = 1; m.NUMPAR = 2; m.MA = m.NUMPAR;
                    mrq.MFIT = m.NUMPAR;
                    for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                    m.TINTEG = TINCAV / 2; m.NUMLOOP = 2;
                    // This bracket is ten times wider than the one used for KMOD 3, 4, 11 and 12.
                    // For example, ranges of 50 and 25 give -3000, -2200 and 3000.
                    m.AX = -1500 * (UMAX - UMIN) / (YMAX - YMIN);
                    m.BX = -1100 * (UMAX - UMIN) / (YMAX - YMIN);
                    m.CX = 1500 * (UMAX - UMIN) / (YMAX - YMIN);
                    GOLDENKP(m);
                    // FITIG refines the GOLDENKP result for the temporary KMOD 1 model.
                    FITIG(mrq, m);

                    //********************************
                    //**** REPLACE KMOD, MA, AND MODNUM
                    //********************************
                    m.KMOD = m.KMOLD; m.MODNUM = m.MDOLD; m.NUMPAR = m.NUMPOLD; m.MA = m.MAOLD;
                    mrq.MFIT = m.NUMPAR;
                    // LISTA is rebuilt for the restored model. Slots that are not written keep the
                    // 0 from the clear at 479.
                    if (!(m.KMOD > 4)) {
                        for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                    }
                    else {
                        for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                        if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                    }
                    // Only KMOD 2 copies the first-order result into its own column. Its row 5
                    // starts at 1.
                    if (m.KMOD == 2)
                    {
                        m.p.PARAM[1, m.KMOD] = m.p.PARAM[1, 1];
                        m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 1];
                        m.p.PARAM[5, m.KMOD] = 1;
                    }
                }

                //***********************
                //*** LAG TIME GUESS  ***
                //***********************
                if (m.KMOD == 5 || m.KMOD == 6)
                {
                    // KMOLD1 is used because KMOLD already holds the save made in the branch
                    // above.
                    m.KMOLD1 = m.KMOD; m.KMOD = 5;
                    if (IG == 1)
                    {
                        FOKP = m.p.PARAM[1, 1]; FOTP1 = m.p.PARAM[2, 1];

                        // SOGUESS is called only when the first-order time guess lies at or
                        // outside 2 to 10 times TINCAV. For example, with TINCAV 0.01, FOTP1 0.05
                        // is used directly: PARAM[2] becomes 0.0275 and PARAM[3] becomes 0.0225.
                        if (FOTP1 <= 2 * TINCAV || FOTP1 >= 10 * TINCAV)
                        {
                            SOGUESS(FOKP, FOTP1, FAC1, FAC2, ref OPTIMLP, mrq, m);
                        }
                        else
                        {
                            OPTIMLP = FOTP1;
                        }

                        //****************************************
                        //*** RESTORE ORIGINAL VALUES
                        //****************************************
                        m.KMOD = m.KMOLD1; m.MODNUM = m.MDOLD; m.NUMPAR = m.NUMPOLD; m.MA = m.MAOLD;
                        mrq.MFIT = m.NUMPAR;
                        if (!(m.KMOD > 4))
                        {
                            for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                            if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                        }
                        else
                        {
                            for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                            if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                            if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                        }

                        m.p.PARAM[1, m.KMOD] = FOKP;
                        m.p.PARAM[2, m.KMOD] = FAC1 * OPTIMLP;
                        m.p.PARAM[3, m.KMOD] = FAC2 * OPTIMLP;
                    }


                    else
                    {
                        // This pass reuses FOKP and FOTP1 stored when IG was 1, and changes only
                        // the FAC1 and FAC2 split.
                        if (FOTP1 <= 2 * TINCAV || FOTP1 >= 10 * TINCAV)
                        {
                            SOGUESS(FOKP, FOTP1, FAC1, FAC2, ref OPTIMLP, mrq, m);
                        }
                        else
                        {
                            OPTIMLP = FOTP1;
                        }

                        //****************************************
                        //*** RESTORE ORIGINAL VALUES
                        //****************************************
                        m.KMOD = m.KMOLD1; m.MODNUM = m.MDOLD; m.NUMPAR = m.NUMPOLD; m.MA = m.MAOLD;
                        mrq.MFIT = m.NUMPAR;
                        if (!((m.KMOD) > 4))
                        {
                            for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                            if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                        }
                        else
                        {
                            for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                            if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                            if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                        }

                        m.p.PARAM[1, m.KMOD] = FOKP;
                        m.p.PARAM[2, m.KMOD] = FAC1 * OPTIMLP;
                        m.p.PARAM[3, m.KMOD] = FAC2 * OPTIMLP;
                    }

                    // For KMOD 6, the entry at row 5 starts at 1.
                    if (m.KMOD == 6) m.p.PARAM[5, m.KMOD] = 1;
                }


                //*** SMITH PREDICTOR TIME GUESS

                if (m.KMOD == 7 || m.KMOD == 8)
                {

                    if (IG == 1)
                    {
                        // The save happens only when IG is 1. On later passes, the switch below
                        // reads the KMOLD left by that save.
                        m.KMOLD = m.KMOD;
                        m.MDOLD = m.MODNUM;
                        m.NUMPOLD = m.NUMPAR;
                        m.MAOLD = m.MA;
                        //*** KMOD = 2'*** 1st ORDER + TIME DELAY
                        for (int i = 1; i <= 6; i++) mrq.LISTA[i] = 0;
                        m.KMOD = 2;
                        m.MODNUM = 1;
                        m.NUMPAR = 3;
                        m.MA = 5;
                        mrq.MFIT = m.NUMPAR;
                        mrq.LISTA[1] = 1;
                        mrq.LISTA[2] = 2;
                        mrq.LISTA[3] = 5;

                        // Column 2 rows 1, 2 and 5 are stashed in rows 3, 4 and 6. Column 2 is
                        // then seeded from the first-order result with row 5 set to 1, so the
                        // temporary KMOD 2 fit does not lose what column 2 held.
                        m.p.PARAM[3, m.KMOD] = m.p.PARAM[1, m.KMOD];
                        m.p.PARAM[4, m.KMOD] = m.p.PARAM[2, m.KMOD];
                        m.p.PARAM[6, m.KMOD] = m.p.PARAM[5, m.KMOD];
                        m.p.PARAM[1, m.KMOD] = m.p.PARAM[1, 1];
                        m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 1];
                        m.p.PARAM[5, m.KMOD] = 1;

                        FITIG(mrq, m);

                        // The fitted KMOD 2 values are kept in fields for SOLTGUES and for the IG
                        // 2 pass, and column 2 is then restored from the stash.
                        FOPDTKP = m.p.PARAM[1, m.KMOD];
                        FOPDTTP = m.p.PARAM[2, m.KMOD];
                        FOPDTDT = m.p.PARAM[5, m.KMOD];
                        m.p.PARAM[1, m.KMOD] = m.p.PARAM[3, m.KMOD];
                        m.p.PARAM[2, m.KMOD] = m.p.PARAM[4, m.KMOD];
                        m.p.PARAM[5, m.KMOD] = m.p.PARAM[6, m.KMOD];

                    }
                    // A KMOLD that is not 7 or 8 matches no case and leaves KMOD, NUMPAR and LISTA
                    // as they stand.
                    switch (m.KMOLD)
                    {
                        case 7:
                            m.KMOD = 7;
                            m.MODNUM = 2;
                            m.NUMPAR = 4;
                            m.MA = 4;
                            mrq.MFIT = m.NUMPAR;
                            mrq.LISTA[1] = 1;
                            mrq.LISTA[2] = 2;
                            mrq.LISTA[3] = 3;
                            mrq.LISTA[4] = 4;
                            break;
                        case 8:
                            m.KMOD = 8;
                            m.MODNUM = 2;
                            m.NUMPAR = 5;
                            m.MA = 5;
                            mrq.MFIT = m.NUMPAR;
                            mrq.LISTA[1] = 1;
                            mrq.LISTA[2] = 2;
                            mrq.LISTA[3] = 3;
                            mrq.LISTA[4] = 4;
                            mrq.LISTA[5] = 5;
                            break;
                    }
                    //*** INITIAL GUESSES

                    SOLTGUES(FOPDTKP, FOPDTTP, m.KMOLD, mrq, m);

                    //********************************
                    //**** REPLACE KMOD, MA, AND MODNUM
                    //********************************
                    m.KMOD = m.KMOLD;
                    m.MODNUM = m.MDOLD;
                    m.NUMPAR = m.NUMPOLD;
                    m.MA = m.MAOLD;
                    mrq.MFIT = m.NUMPAR;

                    if (!(m.KMOD > 4))
                    {
                        for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                    }
                    else
                    {
                        for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                        if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                        if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                    }
                }

                //****************************************
                //*** INTEGRATING TIME CONSTANT GUESS  ***
                //****************************************

                if (m.KMOD == 9 || m.KMOD == 10)
                {
                    //CHANGE TIME CONSTANT AND LOAD DISTURBANCE TERM
                    if (IG == 1)
                    {
                        m.KMOLD = m.KMOD;
                        m.MDOLD = m.MODNUM;
                        m.NUMPOLD = m.NUMPAR;
                        m.MAOLD = m.MA;
                        for (int i = 1; i <= 6; i++) mrq.LISTA[i] = 0;
                        //*** KMOD = 2'*** 1st ORDER + TIME DELAY
                        m.KMOD = 2;
                        m.MODNUM = 1;
                        m.NUMPAR = 3;
                        m.MA = 5;
                        mrq.MFIT = m.NUMPAR;
                        mrq.LISTA[1] = 1;
                        mrq.LISTA[2] = 2;
                        mrq.LISTA[3] = 5;
                        // This uses the same stash-and-fit on column 2 as the KMOD 7/8 section, so
                        // the fitted values are kept in the same fields.
                        m.p.PARAM[3, m.KMOD] = m.p.PARAM[1, m.KMOD];
                        m.p.PARAM[4, m.KMOD] = m.p.PARAM[2, m.KMOD];
                        m.p.PARAM[6, m.KMOD] = m.p.PARAM[5, m.KMOD];
                        m.p.PARAM[1, m.KMOD] = m.p.PARAM[1, 1];
                        m.p.PARAM[2, m.KMOD] = m.p.PARAM[2, 1];
                        m.p.PARAM[5, m.KMOD] = 1;
                        FITIG(mrq, m);
                        FOPDTKP = m.p.PARAM[1, m.KMOD];
                        FOPDTTP = m.p.PARAM[2, m.KMOD];
                        FOPDTDT = m.p.PARAM[5, m.KMOD];
                        m.p.PARAM[1, m.KMOD] = m.p.PARAM[3, m.KMOD];
                        m.p.PARAM[2, m.KMOD] = m.p.PARAM[4, m.KMOD];
                        m.p.PARAM[5, m.KMOD] = m.p.PARAM[6, m.KMOD];

                        //***************************
                        //***  REPLACE KMOD, MA, AND MODNUM
                        //***************************
                        m.KMOD = m.KMOLD;
                        m.MODNUM = m.MDOLD;
                        m.NUMPAR = m.NUMPOLD;
                        m.MA = m.MAOLD;
                        mrq.MFIT = m.NUMPAR;
                        if (!(m.KMOD > 4))
                        {
                            for (int i = 1; i <= 2; i++) mrq.LISTA[i] = i;
                            if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;		//*** LISTA(1): PROCESS GAIN;
                        }
                        else
                        {
                            for (int i = 1; i <= 3; i++) mrq.LISTA[i] = i;
                            if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5; //'*** LISTA(2): TIME CONSTANT;
                            if (m.KMOD == 7 || m.KMOD == 8) { mrq.LISTA[4] = 4; mrq.LISTA[5] = 5; }		//*** LISTA(4):  LOAD DISTURBANCE;
                        }
                        m.p.PARAM[1, m.KMOD] = FOPDTKP;
                        // The time guess is ten times the fitted KMOD 2 value. For example,
                        // FOPDTTP 0.02 gives 0.2.
                        m.p.PARAM[2, m.KMOD] = 10 * FOPDTTP;
                        m.p.PARAM[3, m.KMOD] = 0.01;
                    }
                    else
                    {
                        // On later passes, the fitted values from the IG 1 pass are reused, and
                        // only row 3 changes from 0.01 to 0.5.
                        m.p.PARAM[1, m.KMOD] = FOPDTKP;
                        m.p.PARAM[2, m.KMOD] = 10 * FOPDTTP;
                        m.p.PARAM[3, m.KMOD] = 0.5;
                    }

                    // Only KMOD 10 carries the fitted KMOD 2 value from row 5.
                    if (m.KMOD == 10) m.p.PARAM[5, m.KMOD] = FOPDTDT;
                }

                if (m.p.PARAM[5, 1] != 0 && m.KMOD > 1)
                {
                    for (int i = 1; i <= 2; i++) m.p.PARAM[i, 1] = m.p.PARAM[4 + i, 1];
                }
                else if (m.p.PARAM[5, 1] == 0 && m.KMOD > 1)
                {
                    for (int i = 1; i <= 2; i++) m.p.PARAM[i, 1] = 0;
                }
                m.EPS = EPSTEMP;

                // The singular-case count from the guess fits goes back to the caller before SEND
                // is called.
                xNSING = m.NSING;
                SEND(VECTPAR, m);
            }
        }

        #endregion
    }
}
