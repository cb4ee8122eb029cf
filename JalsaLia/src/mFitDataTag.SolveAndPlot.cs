/*
 * Fits process models to logged input/output data and turns the fit into a plotted response.
 * DECOMP, PIVOT and SOLVE form a Crout LU solver with scaled partial pivoting. They work on
 * 1-based arrays and track row order in the permutation O instead of moving rows. CHKCONV and
 * CHKMIN judge convergence and choose between two candidate parameter sets in row 1 of VECTPAR:
 * columns 5–9 and 11–15, with the choice flagged in columns 2 and 3. FINADEFI rescales the chosen
 * results to data units. newPLOTDATA and PLOTDATA reload data into the shared T, U and YR arrays
 * and run COMPRESP to simulate the response into YA, then restore the saved counts and ranges.
 */
using System;

namespace JalsaLia
{
    public partial class mFitDataTag : IDisposable
    {
        #region private methods
        #region utils
        /// <summary>
        /// Picks, among logical rows J..N, the row whose column-J entry divided by its row scale S
        /// is largest in magnitude, and swaps that row index into O[J]; A itself is never
        /// reordered. Because the comparison is strict, ties keep the earliest row. Example: with O
        /// = {_,1,2,3}, J = 1 and |A[3,1]/S[3]| largest, O becomes {_,3,2,1}.
        /// </summary>
        private void PIVOT(double[,] A, double[] S, int[] O, int N, int J)
        {
            double CM;
            int KP, L, IP;
            KP = J;
            CM = Math.Abs(A[O[J], J] / S[O[J]]);
            for (L = J + 1; L <= N; L++)
            {
                double CT = Math.Abs(A[O[L], J] / S[O[L]]);
                if (CT > CM)
                {
                    CM = CT;
                    KP = L;
                }
            }
            // Only the permutation entries are exchanged, so every later access goes through
            // O[...] to reach the physical row.
            IP = O[KP];
            O[KP] = O[J];
            O[J] = IP;
        }

        /// <summary>
        /// Solves with the factors DECOMP left in A, reading rows through O. L, diagonal included,
        /// sits on and below the diagonal, and U, with an implied unit diagonal, sits above it. The
        /// right-hand side C is read as C[O[J]] so it is permuted the same way as the rows. Index 0
        /// of every array is unused.
        /// </summary>
        private void SOLVE(double[,] A, double[] C, double[] X, int[] O, int N, ModelOutParams m)
        {
            X[1] = C[O[1]] / A[O[1], 1];
            for (int J = 2; J <= N; J++)
            {
                double CM = 0;
                for (int L = 1; L < J; L++)
                    CM += A[O[J], L] * X[L];
                // A zero L diagonal stops the forward pass with m.NSING = 1 and leaves X partly
                // filled; CHKMIN reads NSING and then forces the first parameter set.
                if (A[O[J], J] == 0)
                {
                    m.NSING = 1;
                    return;
                }
                X[J] = (C[O[J]] - CM) / A[O[J], J];
            }
            // U has a unit diagonal, so back substitution only subtracts the already solved later
            // terms and never divides.
            for (int J = (N - 1); J >= 1; J--)
            {
                double CM = 0;
                for (int L = J + 1; L <= N; L++)
                    CM += A[O[J], L] * X[L];
                X[J] = X[J] - CM;
            }
        }

        /// <summary>
        /// Crout factorization in place. Column J of L is finished first, and pivoting then happens
        /// on those updated values. Row J of U is then scaled by the pivot. Example with N = 2:
        /// pivot column 1, set A[O[1],2] /= A[O[1],1], skip the while loop, then L22 = A[O[2],2] −
        /// A[O[2],1]·A[O[1],2].
        /// </summary>
        private void DECOMP(double[,] A, int[] O, double[] S, int N)
        {
            int J = 1;
            // The first column needs no update before pivoting, so the pivot is chosen from the
            // raw scaled values.
            PIVOT(A, S, O, N, J);
            J = 2;
            for (; J <= N; J++)
                A[O[1], J] = A[O[1], J] / A[O[1], 1];
            J = 2;
            while (J < N)
            {
                // Updates the column-J entries of L for every remaining row before PIVOT. This
                // lets the pivot search compare the values that will actually be divided by.
                for (int I = J; I <= N; I++)
                {
                    double CM = 0;
                    for (int K = 1; K < J; K++)
                        CM += A[O[I], K] * A[O[K], J];
                    A[O[I], J] = A[O[I], J] - CM;
                }
                PIVOT(A, S, O, N, J);
                // Builds row J of U to the right of the diagonal, dividing by the pivot chosen
                // just above.
                for (int K = J + 1; K <= N; K++)
                {
                    double CM = 0;
                    for (int I = 1; I < J; I++)
                        CM += A[O[J], I] * A[O[I], K];
                    if (A[O[J], J] == 0)
                        A[O[J], J] = .000000000001;
                    A[O[J], K] = (A[O[J], K] - CM) / A[O[J], J];
                }
                J++;
            }
            // The last L diagonal is reduced after the loop with no zero substitute, so a zero
            // here reaches SOLVE's check.
            double CM1 = 0;
            for (int K = 1; K < N; K++)
                CM1 += A[O[N], K] * A[O[K], N];
            A[O[N], N] = A[O[N], N] - CM1;
        }
        #endregion

        #region params
        /// <summary>
        /// Sets ICONV to 1 when the relative change since the previous call is below m.EPS for the
        /// SSE and for every parameter this KMOD uses. It then saves the current values into the
        /// OLD* fields, so each call compares against the one before it. Each change is |new − old|
        /// / new, with fallbacks: when exactly one of the two is zero the plain difference is used,
        /// and when both are zero the change is 0.
        /// </summary>
        private void CHKCONV(ref int ICONV, ModelOutParams m)
        {
            //ICONV=1 STOP ITS G      CHECK FOR CON
            double D = m.CHISQ;
            // Rows 1 to 5 of the PARAM column for this model hold the five parameters checked
            // below, in the order KP, TP1, TP2, TL, DT.
            double KP = m.p.PARAM[1, m.KMOD];
            double TP1 = m.p.PARAM[2, m.KMOD];
            double TP2 = m.p.PARAM[3, m.KMOD];
            double TL = m.p.PARAM[4, m.KMOD];
            double DT = m.p.PARAM[5, m.KMOD];
            double DIFSSE = 0;
            double DIFKP = 0;
            double EPSTP1;
            double EPSTP2 = 0;
            double EPSTL = 0;
            double EPSDT = 0;
            double TP1TP2;
            double TP2TP1;

            //DIFSSE
            if (D != 0 && m.OLDSSE != 0)
            {
                // Example: CHISQ 100 and OLDSSE 99 give 1/100 = 0.01, which passes only when EPS
                // exceeds 0.01.
                DIFSSE = Math.Abs(D - m.OLDSSE) / D;
            }
            else if (D == 0 && m.OLDSSE != 0 || D != 0 && m.OLDSSE == 0)
            {
                DIFSSE = Math.Abs(D - m.OLDSSE);
            }
            else if (D == 0 && m.OLDSSE == 0)
            {
                DIFSSE = 0;
            }
            //DIFKP
            if (KP != 0 && m.OLDKP != 0)
            {
                DIFKP = Math.Abs(KP - m.OLDKP) / KP;
            }
            else if (KP == 0 && m.OLDKP != 0 || KP != 0 && m.OLDKP == 0)
            {
                DIFKP = Math.Abs(KP - m.OLDKP);
            }
            else if (KP == 0 && m.OLDKP == 0)
            {
                DIFKP = 0;
            }
            //EPSTP1
            EPSTP1 = Math.Abs(TP1 - m.OLDTP1) / TP1;
            //EPSTP2
            if ((5 <= m.KMOD) && (m.KMOD <= 8))
            {
                // For KMOD 5–8 the two time parameters are tested as a pair and may also match
                // each other's previous values. Example: TP1 = 2, TP2 = 5 with OLDTP1 = 5, OLDTP2
                // = 2 makes both cross ratios 0.
                TP1TP2 = Math.Abs(TP1 - m.OLDTP1) / TP1;
                TP2TP1 = Math.Abs(TP2 - m.OLDTP2) / TP2;
                double T1TP21 = Math.Abs(TP1 - m.OLDTP2) / TP1;
                double TP12T1 = Math.Abs(TP2 - m.OLDTP1) / TP2;
                // EPSTP2 is not a measured change here: 0.1·EPS is set so this term passes and
                // 1.5·EPS so it fails. The final test still requires EPSTP1 below EPS as well.
                if (TP1TP2 < m.EPS && TP2TP1 < m.EPS || T1TP21 < m.EPS && TP12T1 < m.EPS)
                {
                    EPSTP2 = .1 * m.EPS;
                }
                else
                {
                    EPSTP2 = 1.5 * m.EPS;
                }
            }
            // KMOD 9 and 10 measure TP2 directly with the same zero fallbacks.
            if (9 <= m.KMOD && m.KMOD <= 10)
            {
                if (TP2 != 0 && m.OLDTP2 != 0)
                {
                    EPSTP2 = Math.Abs(TP2 - m.OLDTP2) / TP2;
                }
                else if (TP2 == 0 && m.OLDTP2 != 0 || TP2 != 0 && m.OLDTP2 == 0)
                {
                    EPSTP2 = Math.Abs(TP2 - m.OLDTP2);
                }
                else if (TP2 == 0 && m.OLDTP2 == 0)
                {
                    EPSTP2 = 0;
                }
            }
            //EPSTL
            if (m.KMOD == 7 || m.KMOD == 8)
            {
                // TL is measured only for KMOD 7 and 8.
                if (TL != 0 && m.OLDTL != 0)
                {
                    EPSTL = Math.Abs(TL - m.OLDTL) / TL;
                }
                else if (TL == 0 && m.OLDTL != 0 || TL != 0 && m.OLDTL == 0)
                {
                    EPSTL = Math.Abs(TL - m.OLDTL);
                }
                else if (TL == 0 && m.OLDTL == 0)
                {
                    EPSTL = 0;
                }
            }
            //EPSDT
            if (m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12)
            {
                // DT is measured only for the even KMOD values 2 to 12. For 13 and 14, EPSDT keeps
                // its initial 0.
                if (DT != 0 && m.OLDDT != 0)
                {
                    EPSDT = Math.Abs(DT - m.OLDDT) / DT;
                }
                else if (DT == 0 && m.OLDDT != 0 || DT != 0 && m.OLDDT == 0)
                {
                    EPSDT = Math.Abs(DT - m.OLDDT);
                }
                else if (DT == 0 && m.OLDDT == 0)
                {
                    EPSDT = 0;
                }
            }
            else
                if (m.KMOD == 1 || m.KMOD == 3 || m.KMOD == 5 || m.KMOD == 7 || m.KMOD == 9 || m.KMOD == 11)
                {
                    // Odd models 1 to 11 carry no dead-time term, so it cannot block convergence.
                    EPSDT = 0;
                }
            //Other checks ...
            if (m.KMOD == 1)
            {
                // These branches zero the terms a model does not use. KMOD 1–4 and 11–12 drop both
                // TP2 and TL, while 5, 6, 9 and 10 drop only TL; for KMOD 9–10 the TP2 change from
                // above stays in force.
                EPSTP2 = 0;
                EPSTL = 0;
            }
            else if (m.KMOD == 2)
            {
                EPSTP2 = 0;
                EPSTL = 0;
            }
            else
                if (m.KMOD == 3)
                {
                    EPSTP2 = 0;
                    EPSTL = 0;
                }
                else
                    if (m.KMOD == 4)
                    {
                        EPSTP2 = 0;
                        EPSTL = 0;
                    }
                    else
                        if (m.KMOD == 5 || m.KMOD == 6)
                        {
                            EPSTL = 0;
                        }
                        else
                            if (m.KMOD == 9 || m.KMOD == 10)
                            {
                                EPSTL = 0;
                            }
                            else
                                if (m.KMOD == 11 || m.KMOD == 12)
                                {
                                    EPSTP2 = 0;
                                    EPSTL = 0;
                                }
            // All six measures must be below EPS together; one failing term keeps ICONV at 0.
            if (DIFSSE < m.EPS && Math.Abs(DIFKP) < m.EPS && EPSTP1 < m.EPS && Math.Abs(EPSTP2) < m.EPS && Math.Abs(EPSTL) < m.EPS && EPSDT < m.EPS)
            {
                ICONV = 1;
            }
            else
            {
                ICONV = 0;
            }
            // Saved even when not converged, so the next call measures change from this iteration.
            m.OLDSSE = D;
            m.OLDKP = KP;
            m.OLDTP1 = TP1;
            m.OLDTP2 = TP2;
            m.OLDTL = TL;
            m.OLDDT = DT;
        }

        /// <summary>
        /// Decides which fitted set to keep. Column 2 of VECTPAR row 1 is the flag read as BEST and
        /// column 3 as BEST1: 1 selects columns 5–9 and 2 selects columns 11–15. In FINADEFI this
        /// runs before the columns are rescaled, so the fixed limits 3 and 2.9 apply to normalized
        /// times.
        /// </summary>
        private void CHKMIN(double[,] VECTPAR, ModelOutParams m)
        {
            //'CHKMIN... VALIDATION WHEN THE CONVERGENCE IS OBTAINED.
            double EPSPV;
            double EPSTDEAD;
            double EPSTLAG;
            double TOLD = 0;
            double[] ADOLD = new double[6];
            // YAOLD carries the simulated output from one row to the next and starts at the steady
            // value YSS; ADOLD is the state array passed to the model routines.
            double YAOLD = YSS;

            // Defaults to (2, 2), meaning the choice is still open; each test below may settle it.
            VECTPAR[1, 2] = 2;
            VECTPAR[1, 3] = 2;
            // Columns 6 and 12 hold the second parameter of each set, so this is their relative
            // gap. Example: 1.00 and 1.005 give 0.005, under the 1% limit, so both fits are
            // treated as the same minimum.
            EPSPV = Math.Abs(VECTPAR[1, 6] - VECTPAR[1, 12]) / VECTPAR[1, 6];
            if (1 <= m.KMOD && m.KMOD <= 4)
            {
                if (EPSPV <= .01)
                {
                    VECTPAR[1, 2] = 1;
                    VECTPAR[1, 3] = 1;
                }
            }
            else
                if (5 <= m.KMOD && m.KMOD <= 8)
                {
                    // The two-time models compare the sets directly and crosswise, so a fit that
                    // found the same two times in swapped order also counts as agreeing.
                    double T1PV = Math.Abs(VECTPAR[1, 6] - VECTPAR[1, 13]) / VECTPAR[1, 6];
                    double T2PV = Math.Abs(VECTPAR[1, 7] - VECTPAR[1, 12]) / VECTPAR[1, 7];
                    double T2PVU = Math.Abs(VECTPAR[1, 7] - VECTPAR[1, 13]) / VECTPAR[1, 7];
                    if (EPSPV <= .01 && T2PVU <= .01)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 1;
                    }
                    if (T1PV < .01 && T2PV < .01)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 1;
                    }
                }
                else if (9 <= m.KMOD && m.KMOD <= 10)
                {
                    double EPSPV1 = Math.Abs(VECTPAR[1, 7] - VECTPAR[1, 13]) / VECTPAR[1, 7];
                    if (EPSPV <= .01 && EPSPV1 <= .01)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 1;
                    }
                }
                else if (11 <= m.KMOD && m.KMOD <= 12)
                {
                    if (EPSPV <= .01)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 1;
                    }
                }

            // A singular solve forces the first set regardless of the tests above.
            if (m.NSING == 1)
            {
                VECTPAR[1, 2] = 1;
                VECTPAR[1, 3] = 1;
            }
            // When undecided, recomputes the SSE of the first set (columns 5–9) by stepping the
            // model over every row. It compares that with m.SSE using a factor of 2 for KMOD 1–2
            // and 5 otherwise; a clear winner sets column 2 to 1.
            double SSER = 0;
            if (VECTPAR[1, 2] == 2)
            {
                //'Inline function RESIDUO... to calculate the sse.
                for (int J = 1; J <= 5; J++)
                    m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 4];
                SSER = 0;
                for (int I = 1; I <= m.NUMROW; I++)
                {
                    // The first row has no earlier sample, so it borrows the first interval T[2] −
                    // T[1].
                    if (I == 1)
                        TOLD = T[2] - T[1];
                    if (I > 1)
                        TOLD = T[I] - T[I - 1];
                    if (1 <= m.KMOD && m.KMOD <= 4)
                    {
                        // The integration step is a third of the time parameter, capped at half
                        // the interval, then evened out so NUMLOOP whole steps span the interval.
                        // Example: interval 1, parameter 0.9 gives step 0.3, NUMLOOP 3, step
                        // 0.333; parameter 6 gives 2, capped to 0.5, NUMLOOP 2.
                        m.TINTEG = Math.Abs(m.p.PARAM[2, m.KMOD]) / 3;
                        if (m.TINTEG >= TOLD)
                            m.TINTEG = TOLD / 2;
                        m.NUMLOOP = (int)(TOLD / m.TINTEG);
                        m.TINTEG = TOLD / m.NUMLOOP;
                    }
                    else
                        if (5 <= m.KMOD && m.KMOD <= 8)
                        {
                            // Two-time models size the step from the smaller of the two times so
                            // the faster dynamics are resolved.
                            if (Math.Abs(m.p.PARAM[2, m.KMOD]) <= Math.Abs(m.p.PARAM[3, m.KMOD]))
                            {
                                m.TINTEG = Math.Abs(m.p.PARAM[2, m.KMOD]) / 3;
                                if (m.TINTEG >= TOLD)
                                    m.TINTEG = TOLD / 2;
                                m.NUMLOOP = (int)(TOLD / m.TINTEG);
                                m.TINTEG = TOLD / m.NUMLOOP;
                            }
                            else
                            {
                                m.TINTEG = Math.Abs(m.p.PARAM[3, m.KMOD]) / 3;
                                if (m.TINTEG >= TOLD)
                                    m.TINTEG = TOLD / 2;
                                m.NUMLOOP = (int)(TOLD / m.TINTEG);
                                m.TINTEG = TOLD / m.NUMLOOP;
                            }
                        }
                        else
                            if (9 <= m.KMOD && m.KMOD <= 10)
                            {
                                m.TINTEG = Math.Abs(m.p.PARAM[2, m.KMOD]) / 3;
                                if (m.TINTEG >= TOLD)
                                    m.TINTEG = TOLD / 2;
                                m.NUMLOOP = (int)(TOLD / m.TINTEG);
                                m.TINTEG = TOLD / m.NUMLOOP;
                            }
                            else
                                if (11 <= m.KMOD && m.KMOD <= 12)
                                {
                                    m.TINTEG = Math.Abs(m.p.PARAM[2, m.KMOD]) / 3;
                                    if (m.TINTEG >= TOLD)
                                        m.TINTEG = TOLD / 2;
                                    m.NUMLOOP = (int)(TOLD / m.TINTEG);
                                    m.TINTEG = TOLD / m.NUMLOOP;
                                }
                                else
                                    if (m.KMOD == 13 || m.KMOD == 14)
                                    {
                                        // KMOD 13 and 14 take one step per sample.
                                        m.TINTEG = TOLD;
                                        m.NUMLOOP = 1;
                                    }
                    // m.I tells the model routine which sample row it is advancing to.
                    m.I = I;
                    // New fit
                    m.doSlopes = false;
                    // newMODELOUT serves KMOD 2, 13 and 14 unless m.oldFit is set; all other cases
                    // use MODELOUT.
                    if(!m.oldFit && (m.KMOD == 2 || m.KMOD == 13 || m.KMOD == 14))
                        newMODELOUT(ref YAOLD, ADOLD, m);
                    else
                        MODELOUT(ref YAOLD, ADOLD, m);
                    // YR[I] is compared with the output carried in YAOLD after this step.
                    SSER = SSER + Math.Pow(((YR[I]) - YAOLD), 2);
                }

                // When both ratio tests hold, the second one runs last and its choice of set 1
                // wins.
                if (m.KMOD == 1 || m.KMOD == 2)
                {
                    if (SSER > 2 * m.SSE)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 2;
                    }
                    if (m.SSE > 2 * SSER)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 1;
                    }
                }
                else
                {
                    // Higher-order models get the looser factor of 5 before one SSE is declared
                    // clearly better.
                    if (SSER > 5 * m.SSE)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 2;
                    }
                    if (m.SSE > 5 * SSER)
                    {
                        VECTPAR[1, 2] = 1;
                        VECTPAR[1, 3] = 1;
                    }
                }
            }
            //'Inline VALKP
            if (VECTPAR[1, 2] == 2)
            {
                // Bounds check for fits still undecided. Each time value at 3 or above (2.9 for
                // the KMOD 5–8 extras), or at 0.1·TINCAV or below, counts as one error. Columns 6
                // and 7 belong to the first set, 12 and 13 to the second.
                double TIMELIM = .1 * TINCAV;
                int STERROR = 0;
                int KPERR = 0;
                int TP1ERR = 0;
                int TP2ERR = 0;
                int TLERR = 0;
                // Every model checks columns 6 and 12. Only KMOD 5–8 also check columns 7 and 13,
                // so the error count runs from 0 to 4.
                if (VECTPAR[1, 6] >= 3 || VECTPAR[1, 6] <= TIMELIM)
                {
                    TP1ERR = 1;
                    STERROR++;
                }
                if (VECTPAR[1, 12] >= 3 || VECTPAR[1, 12] <= TIMELIM)
                {
                    TP2ERR = 1;
                    STERROR++;
                }
                // TLERR and KPERR are the names used for the column 7 and column 13 checks here.
                if (m.KMOD >= 5 && m.KMOD <= 8)
                {
                    if (VECTPAR[1, 7] >= 2.9 || VECTPAR[1, 7] <= TIMELIM)
                    {
                        TLERR = 1;
                        STERROR++;
                    }
                    if (VECTPAR[1, 13] >= 2.9 || VECTPAR[1, 13] <= TIMELIM)
                    {
                        KPERR = 1;
                        STERROR++;
                    }
                }
                // With no errors the lower SSE picks the set; on an exact tie column 3 keeps its
                // previous value.
                if (STERROR == 0)
                {
                    if (SSER > m.SSE)
                    {
                        VECTPAR[1, 2] = 2;
                        VECTPAR[1, 3] = 2;
                    }
                    if (m.SSE > SSER)
                    {
                        VECTPAR[1, 2] = 2;
                        VECTPAR[1, 3] = 1;
                    }
                }
                else if (STERROR == 1)
                {
                    // A single error settles the choice on the set that did not produce it. An
                    // error in column 6 or 7 keeps set 2, and one in column 12 or 13 keeps set 1.
                    VECTPAR[1, 2] = 1;
                    if (TP1ERR == 1 || TLERR == 1)
                        VECTPAR[1, 3] = 2;
                    if (TP2ERR == 1 || KPERR == 1)
                        VECTPAR[1, 3] = 1;
                }
                else if (STERROR >= 2 && STERROR <= 4)
                {
                    // Two or more errors leave the choice open with the earlier column 3 value.
                    VECTPAR[1, 2] = 2;
                    VECTPAR[1, 3] = VECTPAR[1, 3];
                }
            }
        }
        #endregion

        /// <summary>
        /// Converts both normalized parameter sets back to data units, after CHKMIN when IG is 2.
        /// Gains scale by the output range over the input range, and for KMOD 14–15 also by the
        /// inverse time range. Times scale by the time range, and the last column of each set is
        /// also scaled by the sample interval. Example: gain 0.5 with YMAX−YMIN = 20 and UMAX−UMIN
        /// = 10 becomes 1.0.
        /// </summary>
        private void FINADEFI(double[,] VECTPAR, double[] testing, double[] TSTMP1, double[] TSTMP2, ModelOutParams m)
        {
            // CHKMIN must run before the rescaling below, because its limits are set for
            // normalized values.
            if (IG == 2)
                CHKMIN(VECTPAR, m);
            // Example for the time scaling that follows: a normalized time of 0.25 over a 40-unit
            // time range becomes 10.
            VECTPAR[1, 5] = VECTPAR[1, 5] * (YMAX - YMIN) / (UMAX - UMIN);
            // Oscillatory
            if (m.KMOD == 14 || m.KMOD == 15)
            {
                VECTPAR[1, 5] = VECTPAR[1, 5] / (TMAX - TMIN);
            }
            // For KMOD 14 and 15 the sixth column is an input level, so it is denormalized as
            // value·range + UMIN rather than scaled by time.
            if (m.KMOD == 14 || m.KMOD == 15)
                VECTPAR[1, 6] = VECTPAR[1, 6] * (UMAX - UMIN) + UMIN;
            else
                VECTPAR[1, 6] = VECTPAR[1, 6] * (TMAX - TMIN);
            if (m.KMOD <= 8 || m.KMOD == 15)
                VECTPAR[1, 7] = VECTPAR[1, 7] * (TMAX - TMIN);
            VECTPAR[1, 8] = VECTPAR[1, 8] * (TMAX - TMIN);
            // Values at or below 1e-5 are zeroed before scaling so near-zero fitted delays become
            // exactly zero.
            if (VECTPAR[1, 9] <= .000010)
                VECTPAR[1, 9] = 0;
            VECTPAR[1, 9] = VECTPAR[1, 9] * (T[2] - T[1]) * (TMAX - TMIN);
            // The raw first two times and the time bounds are copied into the caller's arrays.
            testing[1] = T[2];
            testing[2] = T[1];
            testing[3] = TMAX;
            testing[4] = TMIN;
            TSTMP1[0] = T[1];
            TSTMP2[0] = T[2];
            // The second set (columns 11–15) gets the same conversions as the first.
            VECTPAR[1, 11] = VECTPAR[1, 11] * (YMAX - YMIN) / (UMAX - UMIN);
            if (m.KMOD == 14 || m.KMOD == 15)
            { VECTPAR[1, 11] = VECTPAR[1, 11] / (TMAX - TMIN); }
            if (m.KMOD == 14 || m.KMOD == 15)
                VECTPAR[1, 12] = VECTPAR[1, 12] * (UMAX - UMIN) + UMIN;
            else
                VECTPAR[1, 12] = VECTPAR[1, 12] * (TMAX - TMIN);
            if (m.KMOD <= 8 || m.KMOD == 15) VECTPAR[1, 13] = VECTPAR[1, 13] * (TMAX - TMIN);
            VECTPAR[1, 14] = VECTPAR[1, 14] * (TMAX - TMIN);
            if (VECTPAR[1, 15] <= .000010)
                VECTPAR[1, 15] = 0;
            VECTPAR[1, 15] = VECTPAR[1, 15] * (T[2] - T[1]) * (TMAX - TMIN);

            // Both counts drop by one so later residual calculations skip the first row.
            m.NUMROW--;
            _m.NUMROW--; // Additional to make RESIDUE ignore first value
        }

        #region plot
        /// <summary>
        /// Rebuilds the fitted curve from the stored outputVector without marking the fit as
        /// plotting. The status set at the end of newPLOTDATA is then replaced with UserPlot.
        /// </summary>
        public void UpdatePlot()
        {
            newPLOTDATA(_m, false);
            // Set status to user plot
            myStatus = FitStatus.UserPlot;
        }

        private void newPLOTDATA(ModelOutParams m)
        { newPLOTDATA(m, true); }

        /// <summary>
        /// Recomputes the selected model's response over the raw data window and fills FitPV and
        /// the graph arrays. It also updates outputVector's SSE column and _r2, then reloads the
        /// raw data and restores NUMROW and the ranges it changed. changeStatus only controls the
        /// Plotting status at the start.
        /// </summary>
        private void newPLOTDATA(ModelOutParams m, bool changeStatus)
        {
            if(changeStatus)
                myStatus = FitStatus.Plotting;
            
            // A one-element array holds the original row count so COMPRESP can restore m.NUMROW
            // from it.
            int[] NMROLD = { 0 };
            const int N1 = 10;
            int N2 = m.NUMROW + N1;
            YA = new double[N2];
            double TMINOLD, TMAXOLD, UMINOLD, UMAXOLD, YMINOLD, YMAXOLD;
            int T1, J;
            TMINOLD = TMIN; TMAXOLD = TMAX; UMINOLD = UMIN; UMAXOLD = UMAX;
            YMINOLD = YMIN; YMAXOLD = YMAX;

            // Raw samples are copied into 1-based T, U and YR, with times as OLE Automation dates.
            for (int i = 1; i <= m.NUMROW; i++)
            {
                T[i] = rawPV.TimeStamp[startIndex + i - 1].ToOADate();
                U[i] = (float)rawCO.data[startIndex + i - 1];
                YR[i] = (float)rawPV.data[startIndex + i - 1];
            }

            // Resampling happens only for the dead-time models (even KMOD 2–12, plus 14 and 15)
            // when NINC is 1; COMPRESP later maps the results back with INVERPOL.
            if (((m.KMOD == 2) || (m.KMOD == 4) || (m.KMOD == 6) || (m.KMOD == 8) || (m.KMOD == 10) || (m.KMOD == 12) || m.KMOD == 14 || m.KMOD == 15) && (NINC == 1))
                INTERPOL();
            // Shifts U and YR up one slot so the first sample appears at both index 1 and index 2.
            // The model then starts from a settled first value, and NUMROW grows by one to cover
            // the extra slot.
            T1 = m.NUMROW + 1;
            while (T1 >= 2)
            {
                U[T1] = U[T1 - 1];
                YR[T1] = YR[T1 - 1];
                T1--;
            }
            // T is not shifted. Its new last entry is extrapolated linearly, for example T = 0, 1,
            // 2 gives T[4] = 3. This needs at least two rows.
            T[m.NUMROW + 1] = (2 * T[m.NUMROW]) - T[m.NUMROW - 1];
            NMROLD[0] = m.NUMROW;
            m.NUMROW = m.NUMROW + 1;
            // Times are rebased so T[1] = 0, which makes them offsets from the window start.
            if (T[1] != 0)
            {
                double TSS = T[1];
                for (J = 1; J <= m.NUMROW; J++)
                    T[J] = T[J] - TSS;
                TMIN = T[1];
            }
            // Indices 1 and 2 both hold the first sample after the shift, so these steady values
            // equal it.
            USS = ((U[1] + U[2]) / 2);
            YSS = ((YR[1] + YR[2]) / 2);

            // Set m object to filled data
            m.pvSS = YSS;
            m.coSS = USS;

            // The flags are read from outputVector, which this method never reorders. BEST1
            // chooses the first or second parameter set.
            int BEST = (int)outputVector[1, 2];
            int BEST1 = (int)outputVector[1, 3];
            // Working on a clone keeps outputVector's parameters unchanged while units are
            // converted for simulation; only its SSE columns are written back.
            double[,] VECTPAR = (double[,])outputVector.Clone();
            // Convert to percents
            if (_m.KMOD == 14)
            {
                // The columns scaled by oaMultiplier depend on the model. KMOD 14 scales only the
                // gain, KMOD 15 the gain and column 7, and all others columns 6–8 as times; column
                // 9 is always divided.
                VECTPAR[1, 5] = VECTPAR[1, 5] * oaMultiplier;
            }
            else if (m.KMOD == 15)
            {
                VECTPAR[1, 5] = VECTPAR[1, 5] * oaMultiplier;
                VECTPAR[1, 7] = VECTPAR[1, 7] / oaMultiplier;
            }
            else
            {
                VECTPAR[1, 6] = VECTPAR[1, 6] / oaMultiplier;
                VECTPAR[1, 7] = VECTPAR[1, 7] / oaMultiplier;
                VECTPAR[1, 8] = VECTPAR[1, 8] / oaMultiplier;
            }
            VECTPAR[1, 9] = VECTPAR[1, 9] / oaMultiplier;

            // A response is computed only when BEST is 1 or 2. Otherwise YA stays zeroed and the
            // plot below draws from those zeros.
            if ((BEST == 1) || (BEST == 2))
            {
                if (BEST1 == 1)
                {
                    // Parameters are reloaded before each COMPRESP call because COMPRESP divides
                    // the fifth parameter in place.
                    for (J = 1; J <= 5; J++)
                    { m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 4]; }
                    COMPRESP(NMROLD, m);
                    // Inline RESIDUO
                    m.SSE = 0;
                    // Residuals are taken against the unshifted raw PV window, not the shifted YR.
                    for (J = 1; J <= m.NUMROW; J++)
                    { m.SSE = m.SSE + Math.Pow((YA[J] - (float)rawPV.data[startIndex + J - 1]), 2); }
                    outputVector[1, 4] = m.SSE;
                    //R2
                    double signum = 0.0;
                    // R² = 1 − SSE / total squared deviation from the mean. Example: SSE 2 against
                    // a total of 10 gives 0.8. A constant PV makes the total 0, so the division
                    // yields −Infinity or NaN.
                    double y1 = 0.0;
                    for (J = 1; J <= m.NUMROW; J++)
                    { double frd = (float)rawPV.data[startIndex + J - 1]; y1 = y1 + frd; }
                    y1 = y1 / m.NUMROW;
                    for (J = 1; J <= m.NUMROW; J++)
                    {
                        double me1 = (float)rawPV.data[startIndex + J - 1];
                        signum = signum + Math.Pow((me1 - y1), 2);
                    }
                    _r2 = 1 - (m.SSE / signum);
                }
                else
                {
                    for (J = 1; J <= 5; J++)
                    { m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 10]; }
                    COMPRESP(NMROLD, m);
                    // Inline RESIDUO
                    m.SSE = 0;
                    for (J = 1; J <= m.NUMROW; J++)
                    { m.SSE = m.SSE + Math.Pow((YA[J] - (float)rawPV.data[startIndex + J - 1]), 2); }
                    outputVector[1, 10] = m.SSE;
                    //R2
                    double signum = 0.0;
                    double y1 = 0.0;
                    for (J = 1; J <= m.NUMROW; J++)
                    { double frd = (float)rawPV.data[startIndex + J - 1]; y1 = y1 + frd; }
                    y1 = y1 / m.NUMROW;
                    for (J = 1; J <= m.NUMROW; J++)
                    {
                        double me1 = (float)rawPV.data[startIndex + J - 1];
                        signum = signum + Math.Pow((me1 - y1), 2);
                    }
                    _r2 = 1 - (m.SSE / signum);
                }
            }
            // Fresh tags receive the fitted curve on each call.
            FitPV = new DataTag(0, "fitPV", 0, rawPV.data.Count);
            FitCO = new DataTag(0, "fitCO", 0, rawPV.data.Count);
            // Find the start index
            double ttuner = VECTPAR[1, 3 + (6 * BEST1)];
            // TI keeps the rebased times when no resampling is active, so each fitted point can be
            // placed at window start + offset.
            if (TI == null || NINC == 0)
            {
                TI = new double[T.Length];
                for (int i = 0; i < T.Length; i++)
                    TI[i] = T[i];
            }
            // The loop skips points at or before ttuner, which is column 9 or 15 of the chosen
            // set. Those slots get NaN, so the plotted curve starts after that time.
            TimeSpan offset = rawPV.TimeStamp[startIndex] - DateTime.FromOADate(0);
            for (int i = 0; i < graphX.Length; i++)
            {
                // Slots past the data rows are also set to NaN, so graphX and graphY may be longer
                // than the data.
                if (i < m.NUMROW && TI[i + 1] > ttuner)
                {
                    graphY[i] = (float)YA[i + 1];
                    graphX[i] = (float)(rawPV.TimeStamp[startIndex].ToOADate() + TI[i + 1]);
                    DateTime dt = DateTime.FromOADate(rawPV.TimeStamp[startIndex].ToOADate() + TI[i + 1]);
                    dt.Add(offset);
                    FitPV.AddPoint(YA[i + 1], dt);
                    
                }
                else
                {
                    graphY[i] = Single.NaN;
                    graphX[i] = Single.NaN;
                }
            }
            // Reloading raw values undoes the shift, interpolation and rebasing, leaving T, U and
            // YR as other routines expect them.
            for (int i = 1; i <= m.NUMROW; i++)
            {
                T[i] = rawPV.TimeStamp[startIndex + i - 1].ToOADate();
                U[i] = (float)rawCO.data[startIndex + i - 1];
                YR[i] = (float)rawPV.data[startIndex + i - 1];
            }
            // Restores the row count and the ranges saved at entry; COMPRESP's bound changes would
            // otherwise remain.
            m.NUMROW = NMROLD[0];
            TMIN = TMINOLD;
            TMAX = TMAXOLD;
            UMIN = UMINOLD;
            UMAX = UMAXOLD;
            YMIN = YMINOLD;
            YMAX = YMAXOLD;
            myStatus = FitStatus.Complete;
        }

        /// <summary>
        /// Does the same simulation as newPLOTDATA but takes time, input and output from rows 1–3
        /// of VBDATA. It writes the first set's response to row 4 and the second's to row 5, and
        /// the SSE to VECTPAR columns 4 and 10. When BEST is not 1, both sets are simulated.
        /// </summary>
        private void PLOTDATA(double[,] VBDATA, double[,] VECTPAR, ModelOutParams m)
        {
            int[] NMROLD = { 0 };
            const int N1 = 10;
            int N2 = m.NUMROW + N1;
            YA = new double[N2];
            double TMINOLD, TMAXOLD, UMINOLD, UMAXOLD, YMINOLD, YMAXOLD;
            int T1, J;
            // Here the time bounds are saved from m rather than from the class fields, and
            // restored into m.
            TMINOLD = m.TMIN; TMAXOLD = m.TMAX; UMINOLD = UMIN; UMAXOLD = UMAX;
            YMINOLD = YMIN; YMAXOLD = YMAX;

            for (int i = 1; i <= m.NUMROW; i++)
            {
                T[i] = VBDATA[1, i];
                U[i] = VBDATA[2, i];
                YR[i] = VBDATA[3, i];
            }
            // Only the even KMOD 2–12 resample here; 14 and 15 are not included in this path.
            if (((m.KMOD == 2) || (m.KMOD == 4) || (m.KMOD == 6) || (m.KMOD == 8) || (m.KMOD == 10) || (m.KMOD == 12)) && (NINC == 1))
                INTERPOL();
            T1 = m.NUMROW + 1;
            while (T1 >= 2)
            {
                U[T1] = U[T1 - 1];
                YR[T1] = YR[T1 - 1];
                T1--;
            }
            T[m.NUMROW+1] = 2*T[m.NUMROW]-T[m.NUMROW-1];
            NMROLD[0] = m.NUMROW;
            m.NUMROW = m.NUMROW + 1;
            if (T[1] != 0)
            {
                double TSS = T[1];
                for (J = 1; J <= m.NUMROW; J++)
                    T[J] = T[J] - TSS;
                TMIN = T[1];
            }
            USS = ((U[1] + U[2]) / 2);
            YSS = ((YR[1] + YR[2]) / 2);
            // Unlike newPLOTDATA, this reads the flags from the VECTPAR passed in and writes the
            // SSE back into it.
            int BEST = (int)VECTPAR[1, 2];
            int BEST1 = (int)VECTPAR[1, 3];
            if (BEST == 1)
            {
                if (BEST1 == 1)
                {
                    for (J = 1; J <= 5; J++)
                    { m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 4]; }
                    COMPRESP(NMROLD, m);
                    // Inline RESIDUO
                    m.SSE = 0;
                    for (J = 1; J <= m.NUMROW; J++)
                    { m.SSE = m.SSE + Math.Pow((YA[J] - VBDATA[3, J]), 2); }
                    VECTPAR[1, 4] = m.SSE;
                    for (J = 1; J <= m.NUMROW; J++)
                    { VBDATA[4, J] = YA[J]; }
                }
                else
                {
                    for (J = 1; J <= 5; J++)
                    { m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 10]; }
                    COMPRESP(NMROLD, m);
                    // Inline RESIDUO
                    m.SSE = 0;
                    for (J = 1; J <= m.NUMROW; J++)
                    { m.SSE = m.SSE + Math.Pow((YA[J] - VBDATA[3, J]), 2); }
                    VECTPAR[1, 10] = m.SSE;
                    for (J = 1; J <= m.NUMROW; J++)
                    { VBDATA[5, J] = YA[J]; }
                }
            }
            else
            {
                // Two passes, one per parameter set; each loads its own five columns before
                // simulating.
                for (T1 = 1; T1 <= 2; T1++)
                {
                    if (T1 == 1)
                    {
                        for (J = 1; J <= 5; J++)
                        { m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 4]; }
                        COMPRESP(NMROLD, m);
                        // Inline RESIDUO
                        m.SSE = 0;
                        for (J = 1; J <= m.NUMROW; J++)
                        { m.SSE = m.SSE + Math.Pow((YA[J] - VBDATA[3, J]), 2); }
                        VECTPAR[1, 4] = m.SSE;
                        for (J = 1; J <= m.NUMROW; J++)
                        { VBDATA[4, J] = YA[J]; }
                    }
                    else
                    {
                        // COMPRESP restored m.NUMROW to the original count after the first pass.
                        // The extra row is added back so the second pass covers the same shifted
                        // length.
                        m.NUMROW = m.NUMROW + 1;
                        for (J = 1; J <= 5; J++)
                        { m.p.PARAM[J, m.KMOD] = VECTPAR[1, J + 10]; }
                        COMPRESP(NMROLD, m);
                        // Inline RESIDUO
                        m.SSE = 0;
                        for (J = 1; J <= m.NUMROW; J++)
                        { m.SSE = m.SSE + Math.Pow((YA[J] - VBDATA[3, J]), 2); }
                        VECTPAR[1, 10] = m.SSE;
                        for (J = 1; J <= m.NUMROW; J++)
                        { VBDATA[5, J] = YA[J]; }
                    }
                }
            }
            // Reloads T, U and YR from VBDATA to undo the shift and rebasing. m.NUMROW is not
            // reset in this method.
            for (int i = 1; i <= m.NUMROW; i++)
            {
                T[i] = VBDATA[1, i];
                U[i] = VBDATA[2, i];
                YR[i] = VBDATA[3, i];
            }
            // The ranges changed by COMPRESP are put back to their values at entry.
            m.TMIN = TMINOLD;
            m.TMAX = TMAXOLD;
            UMIN = UMINOLD;
            UMAX = UMAXOLD;
            YMIN = YMINOLD;
            YMAX = YMAXOLD;
        }
        #endregion

        /// <summary>
        /// Steps the model over every row with the current PARAM for m.KMOD and stores each output
        /// in YA. Before that it divides the fifth parameter by the sample interval T[2] − T[1], in
        /// place. It sets m.TMAX and m.TMIN to 1 and 0 and copies the class TMAX and TMIN into the
        /// output and input bounds; callers save and restore those bounds around the call. It
        /// expects the shifted, extended arrays and restores m.NUMROW from NMROLD[0].
        /// </summary>
        private void COMPRESP(int[] NMROLD, ModelOutParams m)
        {
            int J;
            double TOLD;
            double[] ADOLD = new double[7];
            // Each output feeds the next step through YAOLD, starting from the steady value YSS.
            double YAOLD = YSS;
            // Inline DESESCALA
            m.p.PARAM[5, m.KMOD] = m.p.PARAM[5, m.KMOD] / (T[2] - T[1]);
            // Inline VALORTBASE
            TOLD = 0;
            m.TMAX = 1;
            YMAX = TMAX;
            UMAX = TMAX;
            m.TMIN = 0;
            YMIN = TMIN;
            UMIN = TMIN;
            YA[1] = YSS;

            // m.I is the loop counter itself, so the model routines see the current row through m.
            for (m.I = 1; m.I <= m.NUMROW; m.I++)
            {
                if (m.I == 1)
                    TOLD = T[2] - T[1];
                if (m.I > 1)
                    TOLD = T[m.I] - T[m.I - 1];
                // Step sizing follows the same rule as CHKMIN, a third of the time parameter
                // capped at half the interval, here using the signed parameter for the single-time
                // models.
                if (1 <= m.KMOD && m.KMOD <= 4)
                {
                    m.TINTEG = m.p.PARAM[2, m.KMOD] / 3;
                    if (m.TINTEG >= TOLD)
                        m.TINTEG = TOLD / 2;
                    m.NUMLOOP = (int)Math.Floor(TOLD / m.TINTEG);
                    m.TINTEG = TOLD / m.NUMLOOP;
                }
                else
                    if (5 <= m.KMOD && m.KMOD <= 8)
                    {
                        // moddblcheck is the smaller magnitude of the two time parameters, so the
                        // step resolves the faster one.
                        double moddblcheck;
                        if (Math.Abs(m.p.PARAM[2, m.KMOD]) <= Math.Abs(m.p.PARAM[3, m.KMOD]))
                        {
                            moddblcheck = Math.Abs(m.p.PARAM[2, m.KMOD]);
                        }
                        else
                        {
                            moddblcheck = Math.Abs(m.p.PARAM[3, m.KMOD]);
                        }
                        m.TINTEG = Math.Abs(moddblcheck) / 3;
                        if (m.TINTEG >= TOLD)
                            m.TINTEG = TOLD / 2;
                        m.NUMLOOP = (int)Math.Floor(TOLD / m.TINTEG);
                        m.TINTEG = TOLD / m.NUMLOOP;
                    }
                    else if (9 <= m.KMOD && m.KMOD <= 10)
                    {
                        m.TINTEG = m.p.PARAM[2, m.KMOD] / 3;
                        if (m.TINTEG >= TOLD)
                            m.TINTEG = TOLD / 2;
                        m.NUMLOOP = (int)Math.Floor(TOLD / m.TINTEG);
                        m.TINTEG = TOLD / m.NUMLOOP;
                    }
                    else
                        if (11 <= m.KMOD && m.KMOD <= 12)
                        {
                            m.TINTEG = m.p.PARAM[2, m.KMOD] / 3;
                            if (m.TINTEG >= TOLD)
                                m.TINTEG = TOLD / 2;
                            m.NUMLOOP = (int)Math.Floor(TOLD / m.TINTEG);
                            m.TINTEG = TOLD / m.NUMLOOP;
                        }
                        else
                            if (m.KMOD == 13 || m.KMOD == 14 || m.KMOD == 15)
                            {
                                // KMOD 13, 14 and 15 take one step per sample interval.
                                m.TINTEG = TOLD;
                                m.NUMLOOP = 1;
                            }
                // newMODELOUT is used for KMOD 2, 13, 14 and 15 unless m.oldFit is set, with slope
                // output turned off.
                if(!m.oldFit && (m.KMOD == 2 || m.KMOD == 13 || m.KMOD == 14 || m.KMOD == 15))
                {
                    m.doSlopes = false;
                    newMODELOUT(ref YAOLD, ADOLD, m);
                }
                else
                {
                    MODELOUT(ref YAOLD, ADOLD, m);
                }
                    
                // YA[m.I] holds the output after stepping to row m.I.
                YA[m.I] = YAOLD;
            }
            // Moves YA down one slot so YA[1] lines up with the first raw sample, dropping the
            // value produced for the duplicated first row.
            for (J = 1; J <= m.NUMROW; J++)
                YA[J] = YA[J + 1];
            // Restores the original count before resampling back to the raw times.
            m.NUMROW = NMROLD[0];
            // This condition matches the one in newPLOTDATA, so data resampled there is mapped
            // back here.
            if (((m.KMOD == 2) || (m.KMOD == 4) || (m.KMOD == 6) || (m.KMOD == 8) || (m.KMOD == 10) || (m.KMOD == 12) || (m.KMOD == 14) || (m.KMOD == 15)) && (NINC == 1))
                INVERPOL();
        }


        /// <summary>
        /// Maps YA from the resampled grid T back onto the times in TI by linear interpolation,
        /// then copies the result into YA. It uses the class field NUMROW rather than m.NUMROW.
        /// </summary>
        private void INVERPOL()
        {
            int I, J, STOP;
            double X1, X2, F1, F2, M;
            J = 1;
            // J is not reset between iterations, so the scan moves forward only and TI is expected
            // to be ascending.
            for (I = 1; I <= NUMROW; I++)
            {
                STOP = 0;
                // Finds the first grid time strictly greater than TI[I]; the bracketing segment is
                // then T[J−1]..T[J].
                while (STOP == 0 && J <= NUMROW)
                {
                    if (TI[I] < T[J])
                        STOP = 1;
                    if (STOP == 0)
                        J++;
                }
                // TI beyond the last grid time is clamped to the final segment, which then extends
                // that segment's line.
                if (J > NUMROW) J = NUMROW;
                X1 = T[J - 1];
                X2 = T[J];
                F1 = YA[J - 1];
                F2 = YA[J];
                // Example: T[J−1] = 2, T[J] = 4 with YA 10 and 14 gives a slope of 2, so TI = 3
                // maps to 12.
                M = (F2 - F1) / (X2 - X1);
                YRI[I] = F1 + M * (TI[I] - X1);
            }
            // All rows are interpolated first and copied afterwards, so the later rows still read
            // the original YA values.
            for (I = 1; I <= NUMROW; I++)
                YA[I] = YRI[I];
        }

        #endregion

    }
}
