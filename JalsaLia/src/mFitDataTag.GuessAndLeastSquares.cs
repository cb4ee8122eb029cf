/*
 * Fits process models to the U and YR series by least squares. GUESS runs three first-order fits
 * in parallel from different starting time constants and ranks them by squared error; each worker
 * first line-searches parameter 1 with a golden-section search over FNKP's error sum, then refines
 * with FITIG. FITIG repeats the Levenberg–Marquardt step MRQMIN until CHKCONV or a runaway damping
 * factor stops it, while FITTING performs one such step for an outer caller and copies results
 * into VECTPAR through SEND. MRQMIN gets its curvature matrix and gradient from MRQCOF, solves the
 * damped system with LUD, and rejects out-of-bound trial parameters by inflating CHISQ. All
 * routines share state through the ModelOutParams and MRQParams objects, whose PARAM columns are
 * selected by KMOD and whose arrays are used 1-based.
 */
using System;
using System.Threading;

namespace JalsaLia
{
	public partial class mFitDataTag : IDisposable
	{
		/// <summary>
		/// Returns in GLOW and GSECLOW the two of three starting values for parameter 2 (0.5,
		/// 10*TINCAV, TINCAV) whose first-order fits ended with the smallest and second-smallest
		/// SSE. The starting values are returned, not the fitted ones. Both stay 1.0 for KMOD 11 or
		/// 12, and also when no ordering test below matches, as with a NaN SSE.
		/// </summary>
		void GUESS(out double GLOW, out double GSECLOW, MRQParams mrq, ModelOutParams m)
		{
			// Rows 1..3 hold one start each; after the fits, columns 1..3 hold fitted parameter 1,
			// fitted parameter 2 and SSE. Index 0 is unused.
			double[,] FOP = new double[4, 4];
			
			double X1;
			double X2;
			double X3;
			int I, J, K;
			Thread[] th = new Thread[3];
			ModelOutParams[] m0 = new ModelOutParams[3];
			MRQParams[] mrq0 = new MRQParams[3];
			
			GLOW = 1.0;
			GSECLOW = 1.0;
			
			// PARAM> Intelligent Guess for the low and second low


			if (m.KMOD == 11 || m.KMOD == 12)
			{
				GLOW = 1.0;
				GSECLOW = 1.0;
			}
			else
			{
				FOP[1, 2] = (500.0 / 1000.0);
				FOP[2, 2] = 10.0 * TINCAV;
				FOP[3, 2] = TINCAV;

				for (J = 1; J <= 3; J++)
				{
					// Each thread works on its own clones, so the three fits can change PARAM,
					// KMOD and LISTA without touching m, mrq or each other.
					m0[J - 1] = m.Clone();
					mrq0[J - 1] = mrq.Clone();

					// Each thread is listed in ThreadCollection with its model clone before it is
					// started.
					th[J - 1] = new Thread(new ParameterizedThreadStart(GUESSWORKER));
					ThreadCollection.Add(
						new ThreadKill() { thread = th[J - 1], m = m0[J - 1] }
					);


					m0[J - 1].p.PARAM[2, 1] = FOP[J, 2];
					// LISTA is cleared, then parameters 1 and 2 are set below as the only fitted
					// ones of the first-order model KMOD 1.
					for (K = 1; K <= 6; K++) mrq0[J - 1].LISTA[K] = 0;
					m0[J - 1].KMOD = 1;
					m0[J - 1].MODNUM = 1;
					m0[J - 1].NUMPAR = 2;
					m0[J - 1].MA = 2;
					mrq0[J - 1].MFIT = 2;
					for (I = 1; I <= 2; I++) mrq0[J - 1].LISTA[I] = I;
					m0[J - 1].TINTEG = (TINCAV) / 2.0;
					m0[J - 1].NUMLOOP = 2;
					// AX, BX and CX bracket the golden-section search on parameter 1, scaled by
					// the input range over the output range; with equal ranges they are -1500,
					// -1100 and 1500.
					m0[J - 1].AX = -1500.0 * (UMAX - UMIN) / (YMAX - YMIN);
					m0[J - 1].BX = -1100.0 * (UMAX - UMIN) / (YMAX - YMIN);
					m0[J - 1].CX = 1500.0 * (UMAX - UMIN) / (YMAX - YMIN);

					gWorkerParams gp = new gWorkerParams();
					gp.m = m0[J - 1];
					gp.mrq = mrq0[J - 1];

					th[J - 1].Start(gp);
				}

				// All three fits must finish before any result or recorded exception is read.
				th[0].Join();
				th[1].Join();
				th[2].Join();

				// The first recorded worker failure, in worker order, is rethrown here on the
				// calling thread.
				for (int idx = 0; idx < 3; idx++)
				{
					if (m0[idx].myException != null)
					{
						throw m0[idx].myException;
					}
				}

				J = 1;
				while (J <= 3)
				{
					FOP[J, 1] = (m0[J - 1].p.PARAM[1, 1]);
					FOP[J, 2] = (m0[J - 1].p.PARAM[2, 1]);
					FOP[J, 3] = (m0[J - 1].SSE);
					J += 1;
				}

				th = null;
				m0 = null;
				mrq0 = null;

				// Ranking uses SSE only: each branch maps the smallest SSE to GLOW and the next to
				// GSECLOW, e.g. X3 <= X1 <= X2 gives TINCAV, then 0.5. Ties go to the first
				// matching branch.
				X1 = FOP[1, 3];
				X2 = FOP[2, 3];
				X3 = FOP[3, 3];

				// order 1
				if (X1 <= X2 && X3 <= X1)
				{
					GLOW = TINCAV;
					GSECLOW = 0.5;
				}
				// order 2
				else if (X2 <= X1 && X3 <= X2)
				{
					GLOW = TINCAV;
					GSECLOW = 10.0 * TINCAV;
				}
				// order 3
				else if (X2 <= X3 && X1 <= X2)
				{
					GLOW = 0.5;
					GSECLOW = 10.0 * TINCAV;
				}
				// order 4
				else if (X1 <= X3 && X3 <= X2)
				{
					GLOW = 0.5;
					GSECLOW = TINCAV;
				}
				// order 5
				else if (X1 <= X3 && X2 <= X1)
				{
					GLOW = 10.0 * TINCAV;
					GSECLOW = 0.5;
				}
				// order 6
				else if (X3 <= X1 && X2 <= X3)
				{
					GLOW = 10.0 * TINCAV;
					GSECLOW = TINCAV;
				}
			}
		}

		/// <summary>
		/// Thread body for GUESS: a golden-section search on parameter 1 with slopes off, then a
		/// Levenberg–Marquardt fit of the LISTA parameters with slopes on. Any exception, including
		/// a kill, is stored on the model clone so GUESS can rethrow it after Join.
		/// </summary>
		void GUESSWORKER(object o)
		{
			gWorkerParams gp = (gWorkerParams)o;

			try
			{
				gp.m.doSlopes = false;
				GOLDENKP(gp.m);

				gp.m.doSlopes = true;
				FITIG(gp.mrq, gp.m);
			}
			catch (Exception ex)
			{
				gp.m.myException = ex;
				Thread.CurrentThread.Abort();
			}
		}

		/// <summary>
		/// Golden-section minimisation of FNKP over parameter 1 of the current KMOD within [AX,
		/// CX], keeping two interior points X2 &lt; X0 and shrinking the bracket by R each step.
		/// FNKP reads the parameter from m, not from its argument, so PARAM is set before every
		/// call. The better interior point is left in PARAM.
		/// </summary>
		void GOLDENKP(ModelOutParams m)
		{
			double X1, X2, X3, X0, FX0, FX1, FX2, FX2M1;
			int J = 0;
			double R = 0.61803399;
			double C = 0.38196602;
			double TOL = 0.001;

			X1 = m.AX;
			X3 = m.CX;

			// The first new point goes into the larger segment: with AX=-1500, BX=-1100, CX=1500,
			// 2600 > 400, so X2=-1100 and X0=-1100+0.38196602*2600, about -106.9.
			if (System.Math.Abs(m.CX - m.BX) > System.Math.Abs(m.BX - m.AX))
			{
				X2 = m.BX;
				X0 = m.BX + C * (m.CX - m.BX);
			}
			else
			{
				X0 = m.BX;
				X2 = m.BX - C * (m.BX - m.AX);
			}

			m.p.PARAM[1, m.KMOD] = X2;
			FX2 = FNKP(X2, m);
			m.p.PARAM[1, m.KMOD] = X0;
			FX0 = FNKP(X0, m);

			J = 0;
			// Stops when the bracket is narrower than TOL times |X2|+|X0|; if both points approach
			// zero this test may never pass, so the 500-step cap ends the loop.
			while (System.Math.Abs(X3 - X1) > TOL * (System.Math.Abs(X2) + System.Math.Abs(X0)))
			{
				if (m.killFit)
				{
					throw new Exception("Fit Killed");
				}

				// A lower value at X0 means the minimum lies in [X2, X3]: X1 is dropped and a new
				// point placed on the right; otherwise X3 is dropped and a point placed on the
				// left.
				if (FX0 < FX2)
				{
					X1 = X2;
					X2 = X0;
					X0 = R * X2 + C * X3;
					FX1 = FX2;
					FX2 = FX0;
					m.p.PARAM[1, m.KMOD] = X0;
					FX0 = FNKP(X0, m);
				}
				else
				{
					X3 = X0;
					X0 = X2;
					X2 = R * X0 + C * X1;
					FX2M1 = FX0;
					FX0 = FX2;
					m.p.PARAM[1, m.KMOD] = X2;
					FX2 = FNKP(X2, m);
				}
				J += 1;
				if (J > 500)
				{
					break;
				}
			}

			if (FX2 < FX0)
			{
				m.p.PARAM[1, m.KMOD] = X2;
			}
			else
			{
				m.p.PARAM[1, m.KMOD] = X0;
			}
		}

		/// <summary>
		/// Runs Levenberg–Marquardt steps until CHKCONV sets F, ALAMDA passes 1e50, or 1999 steps
		/// are done. Each rejection multiplies ALAMDA by 10, so from 0.001 about 54 rejections in a
		/// row end the fit. Convergence is checked only after an accepted step. A singular matrix
		/// returns early and leaves m.SSE unchanged.
		/// </summary>
		void FITIG(MRQParams mrq, ModelOutParams m)
		{
			int J = 1, F = 0;
			mrq.MFIT = m.NUMPAR;
			// A negative ALAMDA makes the first MRQMIN call initialise ALPHA, BETA and the
			// parameter order in LISTA.
			mrq.ALAMDA = -1;

			while (F == 0 && J < 2000)
			{
				if (m.killFit)
				{
					throw new Exception("Fit Killed");
				}

				double OLDALAMDA = mrq.ALAMDA;
				MRQMIN(mrq, m);
				if (mrq.ALAMDA < OLDALAMDA)
					CHKCONV(ref F, m);
				if (m.NSING == 1) return;
				if (mrq.ALAMDA > 1.0E+50) F = 1;
				J += 1;
			}

			m.SSE = m.CHISQ;
		}

		/// <summary>
		/// Fits the three-parameter model KMOD 5 twice, first with time constants FAC1*FOTP1 and
		/// FAC2*FOTP1, then with FOTP1B in place of FOTP1. FOTP1B returns the starting value whose
		/// fit had the lower SSE, FOTP1 on a tie. FOKP seeds parameter 1 both times.
		/// </summary>
		void SOGUESS(double FOKP, double FOTP1, double FAC1, double FAC2, ref double FOTP1B, MRQParams mrq, ModelOutParams m)
		{
			double HC1;
			int KMODI, MODNUMI, NUMPARI, MAI;
			int I;
			double FOTP1A;

			// PARAM> SOPDT Internally, First Guess is FOPDT Else FOPDT First Guess is SOPDT.
			m.p.PARAM[1, 5] = FOKP;
			m.p.PARAM[2, 5] = FAC1 * FOTP1;
			m.p.PARAM[3, 5] = FAC2 * FOTP1;

			// KMOD, MODNUM, NUMPAR and MA are saved because FITIG runs with them switched to the
			// KMOD 5 setup.
			KMODI = m.KMOD;
			MODNUMI = m.MODNUM;
			NUMPARI = m.NUMPAR;
			MAI = m.MA;

			for (I = 1; I <= 6; I++) mrq.LISTA[I] = 0;
			m.KMOD = 5;
			m.MODNUM = 2;
			m.NUMPAR = 3;
			m.MA = 3;
			mrq.MFIT = m.NUMPAR;
			mrq.LISTA[1] = 1;
			mrq.LISTA[2] = 2;
			mrq.LISTA[3] = 3;



			FITIG(mrq, m);
			HC1 = m.SSE;

			m.KMOD = KMODI;
			m.MODNUM = MODNUMI;
			m.NUMPAR = NUMPARI;
			m.MA = MAI;
			mrq.MFIT = m.NUMPAR;

			// LISTA for the restored model: parameters 1–2 for KMOD up to 4, otherwise 1–3, plus 5
			// for KMOD 2, 4, 6 and 10, and 4 and 5 for KMOD 7 and 8.
			if (m.KMOD <= 4)
			{
				for (I = 1; I <= 2; I++) mrq.LISTA[I] = I;
				if (m.KMOD == 2 || m.KMOD == 4) mrq.LISTA[3] = 5;
			}
			else
			{
				for (I = 1; I <= 3; I++) mrq.LISTA[I] = I;

				if (m.KMOD == 6 || m.KMOD == 10) mrq.LISTA[4] = 5;

				if (m.KMOD == 7 || m.KMOD == 8)
				{
					mrq.LISTA[4] = 4;
					mrq.LISTA[5] = 5;
				}
			}

			// FOTP1B is 2*TINCAV or 10*TINCAV when FOTP1 lies at or beyond those ends, and 0.0
			// between them, so the second fit then starts with zero time constants. E.g. TINCAV=1
			// and FOTP1=15 give 10.
			if (FOTP1 <= 2.0 * TINCAV)
			{
				FOTP1B = 2.0 * TINCAV;
			}
			else if (FOTP1 >= 10.0 * TINCAV)
			{
				FOTP1B = 10.0 * TINCAV;
			}
			else
			{
				FOTP1B = 0.0;
			}


			m.p.PARAM[1, 5] = FOKP;
			m.p.PARAM[2, 5] = FAC1 * FOTP1B;
			m.p.PARAM[3, 5] = FAC2 * FOTP1B;

			KMODI = m.KMOD;
			MODNUMI = m.MODNUM;
			NUMPARI = m.NUMPAR;
			MAI = m.MA;

			for (I = 1; I <= 6; I++) mrq.LISTA[I] = 0;
			m.KMOD = 5;
			m.MODNUM = 2;
			m.NUMPAR = 3;
			m.MA = 3;
			mrq.MFIT = m.NUMPAR;
			mrq.LISTA[1] = 1;
			mrq.LISTA[2] = 2;
			mrq.LISTA[3] = 3;
			FITIG(mrq, m);
			FOTP1A = m.SSE;

			if (HC1 <= FOTP1A) FOTP1B = FOTP1;
		}
		
		/// <summary>
		/// Copies the current model's parameters into row 1 of VECTPAR: columns 5–9 when IG is 1,
		/// otherwise 11–15, beside the SSE that FITTING keeps in column 4 or 10. Parameter 3 is
		/// written only for KMOD above 4, parameter 4 only for KMOD 7 and 8, and parameter 5 only
		/// for even KMOD 2–14; other slots get 0.0.
		/// </summary>
		void SEND(double[,] VECTPAR, ModelOutParams m)
		{
			if (IG == 1)
			{
				VECTPAR[1, 5] = (m.p.PARAM[1, m.KMOD]);
				VECTPAR[1, 6] = (m.p.PARAM[2, m.KMOD]);
				if (m.KMOD <= 4)
				{
					VECTPAR[1, 7] = (0.0);
				}
				else
				{
					VECTPAR[1, 7] = (m.p.PARAM[3, m.KMOD]);
				}
				if (m.KMOD == 7 || m.KMOD == 8)
				{
					VECTPAR[1, 8] = (m.p.PARAM[4, m.KMOD]);
				}
				else
				{
					VECTPAR[1, 8] = (0.0);
				}
				if (m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12 || m.KMOD == 14)
				{
					VECTPAR[1, 9] = (m.p.PARAM[5, m.KMOD]);
				}
				else
				{
					VECTPAR[1, 9] = (0.0);
				}
			}
			else
			{
				VECTPAR[1, 11] = m.p.PARAM[1, m.KMOD];
				VECTPAR[1, 12] = m.p.PARAM[2, m.KMOD];
				if (m.KMOD <= 4)
				{
					VECTPAR[1, 13] = 0.0;
				}
				else
				{
					VECTPAR[1, 13] = m.p.PARAM[3, m.KMOD];
				}
				if (m.KMOD == 7 || m.KMOD == 8)
				{
					VECTPAR[1, 14] = m.p.PARAM[4, m.KMOD];
				}
				else
				{
					VECTPAR[1, 14] = 0.0;
				}
				if (m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12 || m.KMOD == 14)
				{
					VECTPAR[1, 15] = m.p.PARAM[5, m.KMOD];
				}
				else
				{
					VECTPAR[1, 15] = 0.0;
				}
			}
		}

		/// <summary>
		/// Seeds the current model from a first-order gain and time constant. Two fits start with
		/// parameter 4 at +5 and -5 times FOPDTTP, and parameters 1–4 of the fit with lower SSE are
		/// kept, the first on a tie. When IG is not 1, parameter 2 starts 100 times larger.
		/// Parameter 5 is reset to 0 for KMOD 7 and to 1 otherwise, rather than taken from the kept
		/// fit.
		/// </summary>
		void SOLTGUES(double FOPDTKP, double FOPDTTP, double KMOLD,
		                     MRQParams mrq, ModelOutParams m)
		{
			double FAC = 0;
			int I;
			double TDPP1=0, TDPP2=0, TDPP1B=0;
			double TWOTAU=0, NB=0;
			double HC1 = 0;

			if (IG == 1)
			{
				for (I = 1; I <= 2; I++)
				{
					m.p.PARAM[1, m.KMOD] = FOPDTKP;
					m.p.PARAM[2, m.KMOD] = FOPDTTP;
					m.p.PARAM[3, m.KMOD] = FOPDTTP;

					if (I == 1) FAC = 1.0;
					if (I == 2) FAC = -1.0;

					m.p.PARAM[4, m.KMOD] = FAC * (5.0 * FOPDTTP);

					if (m.KMOD == 7)
						m.p.PARAM[5, m.KMOD] = 0.0;
					else
						m.p.PARAM[5, m.KMOD] = 1.0;

					FITIG(mrq, m);

					if (I == 1)
					{
						TDPP1 = m.p.PARAM[1, m.KMOD];
						TDPP2 = m.p.PARAM[2, m.KMOD];
						TDPP1B = m.p.PARAM[3, m.KMOD];
						TWOTAU = m.p.PARAM[4, m.KMOD];
						NB = m.p.PARAM[5, m.KMOD];
						HC1 = m.SSE;
					}
					if (I == 2 && m.SSE < HC1)
					{
						TDPP1 = m.p.PARAM[1, m.KMOD];
						TDPP2 = m.p.PARAM[2, m.KMOD];
						TDPP1B = m.p.PARAM[3, m.KMOD];
						TWOTAU = m.p.PARAM[4, m.KMOD];
						NB = m.p.PARAM[5, m.KMOD];
					}
				}

				m.p.PARAM[1, m.KMOD] = TDPP1;
				m.p.PARAM[2, m.KMOD] = TDPP2;
				m.p.PARAM[3, m.KMOD] = TDPP1B;
				m.p.PARAM[4, m.KMOD] = TWOTAU;
				if (m.KMOD == 7)
					m.p.PARAM[5, m.KMOD] = 0.0;
				else
					m.p.PARAM[5, m.KMOD] = 1.0;
			}
			else
			{
				for (I = 1; I <= 2; I++)
				{
					m.p.PARAM[1, m.KMOD] = FOPDTKP;
					m.p.PARAM[2, m.KMOD] = 100.0 * FOPDTTP;
					m.p.PARAM[3, m.KMOD] = FOPDTTP;

					if (I == 1) FAC = 1.0;
					if (I == 2) FAC = -1.0;
					m.p.PARAM[4, m.KMOD] = FAC * (5.0 * FOPDTTP);

					if (m.KMOD == 7)
						m.p.PARAM[5, m.KMOD] = 0.0;
					else
						m.p.PARAM[5, m.KMOD] = 1.0;

					FITIG(mrq, m);

					if (I == 1)
					{
						TDPP1 = m.p.PARAM[1, m.KMOD];
						TDPP2 = m.p.PARAM[2, m.KMOD];
						TDPP1B = m.p.PARAM[3, m.KMOD];
						TWOTAU = m.p.PARAM[4, m.KMOD];
						NB = m.p.PARAM[5, m.KMOD];
						HC1 = m.SSE;
					}
					if (I == 2 && m.SSE < HC1)
					{
						TDPP1 = m.p.PARAM[1, m.KMOD];
						TDPP2 = m.p.PARAM[2, m.KMOD];
						TDPP1B = m.p.PARAM[3, m.KMOD];
						TWOTAU = m.p.PARAM[4, m.KMOD];
						NB = m.p.PARAM[5, m.KMOD];
					}
				}

				m.p.PARAM[1, m.KMOD] = TDPP1;
				m.p.PARAM[2, m.KMOD] = TDPP2;
				m.p.PARAM[3, m.KMOD] = TDPP1B;
				m.p.PARAM[4, m.KMOD] = TWOTAU;
				if (m.KMOD == 7)
					m.p.PARAM[5, m.KMOD] = 0.0;
				else
					m.p.PARAM[5, m.KMOD] = 1.0;
			}
		}
		
		/// <summary>
		/// Sum of squared residuals between YR and the model output over rows 1..NUMROW, using the
		/// parameters already in m; X is not read. U[I+1] is read, so U needs NUMROW+1 entries.
		/// m.I, coNow and coNext are set before each model call because the model reads them.
		/// </summary>
		double FNKP(double X, ModelOutParams m)
		{
			double FF1, FF;
			double[] DYDA = new double[6];
			FF = 0;
			FF1 = 0.0;
			
			for (int I = 1; I <= m.NUMROW; I++)
			{
				if (m.killFit)
				{
					throw new Exception("Fit Killed");
				}

				m.I = I;
				m.coNow = U[I];
				m.coNext = U[I + 1];
				if (m.oldFit)
					MODELOUT(ref FF1, DYDA, m);
				else
					newMODELOUT(ref FF1, DYDA, m);

				// Only the magnitude is tested: any output beyond 1e10 in size becomes +1e10,
				// keeping the sum finite.
				if (Math.Abs(FF1) > 1.0e+10) FF1 = 1.0e+10;
				FF = FF + Math.Pow((FF1 - YR[I]), 2.0);
			}

			return FF;
		}

		/// <summary>
		/// Performs one Levenberg–Marquardt step for a caller that runs its own loop. VECTPAR holds
		/// SSE in output units, so it is divided by (YMAX-YMIN)^2 into m.CHISQ and multiplied back
		/// afterwards: range 4 and stored 32 give CHISQ 2. KFN of 1 restarts with initialisation. A
		/// singular step only reports NSING and leaves VECTPAR unchanged.
		/// </summary>
		void FITTING(double[,] VECTPAR, ref int ICONV, ref int KFN, ref int NSING,
		                    MRQParams mrq, ModelOutParams m)
		{
			m.NSING = NSING;
			if (IG == 1)
				m.CHISQ = VECTPAR[1, 4] / Math.Pow(YMAX - YMIN, 2.0);
			else
				m.CHISQ = VECTPAR[1, 10] / Math.Pow(YMAX - YMIN, 2.0);

			if (KFN == 1) mrq.ALAMDA = -1;
			double ALAMOLD = mrq.ALAMDA;
			MRQMIN(mrq, m);
			if (mrq.ALAMDA < ALAMOLD) CHKCONV(ref ICONV, m);
			if (m.NSING == 1)
			{
				NSING = m.NSING;
			}
			else
			{
				if (mrq.ALAMDA > 1.0E+50) ICONV = 1;

				if (IG == 1)
					VECTPAR[1, 4] = m.CHISQ * Math.Pow(YMAX - YMIN, 2.0);
				else
					VECTPAR[1, 10] = m.CHISQ * Math.Pow(YMAX - YMIN, 2.0);

				SEND(VECTPAR, m);
				m.SSE = m.CHISQ;
			}

		}

		/// <summary>
		/// One damped step: solves ALPHA, with its diagonal scaled by 1+ALAMDA, against BETA for a
		/// parameter step and forms trial parameters. They are accepted only if within bounds and
		/// lowering CHISQ. ALAMDA is then divided by 10, or multiplied by 10 on rejection, so 0.001
		/// becomes 0.0001 or 0.01.
		/// </summary>
		void MRQMIN(MRQParams mrq, ModelOutParams m)
		{
			int J, K, JI, Z, L;
			double[,] PARM = new double[6, 20];
			double[] DYDA = new double[6];
			double[] TYPAR = new double[6];
			double[,] ATRYI = new double[7, 7];

			// Initialisation: LISTA[1..MFIT] names the fitted parameters, and every other index up
			// to MA is appended after them. A duplicated index or a total other than MA returns
			// with ALAMDA still negative.
			if (mrq.ALAMDA < 0.0)
			{
				J = mrq.MFIT + 1;
				K = 1;
				while (K <= m.MA)
				{
					JI = 0;
					Z = 1;
					while (Z <= mrq.MFIT)
					{
						if (mrq.LISTA[Z] == K) JI += 1;
						Z += 1;
					}

					if (JI == 0)
					{
						mrq.LISTA[J] = K;
						J += 1;
					}
					else if (JI > 1)
					{
						return;
					}

					K += 1;
				}

				if (!(J == m.MA + 1))
				{
					return;
				}

				mrq.ALAMDA = 0.001;
				mrq.ALPHA = new double[7, 7];
				mrq.BETA = new double[7];

				MRQCOF(mrq, m);

				m.OCHISQ = m.CHISQ;
				for (L = 1; L < 6; L++) PARM[L, m.KMOD] = m.p.PARAM[L, m.KMOD];
				for (L = 1; L <= m.MA; L++) PARM[L, m.KMOD] = m.p.PARAM[L, m.KMOD];
			}



			for (J = 1; J <= mrq.MFIT; J++)
			{
				for (K = 1; K <= mrq.MFIT; K++) ATRYI[J, K] = mrq.ALPHA[J, K];
				ATRYI[J, J] = (mrq.ALPHA[J, J] * (1.0f + mrq.ALAMDA));
				TYPAR[J] = mrq.BETA[J];
			}

			J = 1;
			while (J <= mrq.MFIT)
			{
				K = 1;
				while (K <= mrq.MFIT)
				{
					ATRYI[J, K] = (mrq.ALPHA[J, K]);
					K += 1;
				}

				ATRYI[J, J] = (mrq.ALPHA[J, J] * (1.0f + mrq.ALAMDA));
				TYPAR[J] = (mrq.BETA[J]);
				J += 1;
			}

			// LUD works on ATRYI and leaves the step in TYPAR, which the next lines add to the
			// fitted parameters.
			LUD(ATRYI, mrq.BETA, TYPAR, mrq.MFIT, m);
			if (m.NSING == 1) return;

			for (L = 1; L < 6; L++) PARM[L, m.KMOD] = m.p.PARAM[L, m.KMOD];
			for (J = 1; J <= mrq.MFIT; J++) PARM[mrq.LISTA[J], m.KMOD] = (m.p.PARAM[mrq.LISTA[J], m.KMOD] + TYPAR[J]);

			// CONSTRAIN THE DEAD TIME OR TIMECONSTANT 
			if (m.p.PARAM[2, m.KMOD] == 0.1 * TINCAV && PARM[2, m.KMOD] < 0.1 * TINCAV) PARM[2, m.KMOD] = (m.p.PARAM[2, m.KMOD]);
			// A parameter sitting exactly on a bound (0.1*TINCAV or 3.0 for parameter 2) is held
			// there when the step pushes outward, so the range checks below do not reject the
			// whole step because of it.
			if (m.p.PARAM[2, m.KMOD] == 3.0 && PARM[2, m.KMOD] > 3.0) PARM[2, m.KMOD] = (m.p.PARAM[2, m.KMOD]);

			if ((m.KMOD >= 5 && m.KMOD <= 8) || m.KMOD == 15)
			{
				if (m.p.PARAM[3, m.KMOD] == 0.1 * TINCAV && PARM[3, m.KMOD] < 0.1 * TINCAV) PARM[3, m.KMOD] = (m.p.PARAM[3, m.KMOD]);
				if (m.p.PARAM[3, m.KMOD] == 3.0 && PARM[3, m.KMOD] > 3.0) {PARM[3, m.KMOD] = (m.p.PARAM[3, m.KMOD]);}
			}

			if (m.KMOD == 9 || m.KMOD == 10)
			{
				if (m.p.PARAM[3, m.KMOD] == 0.0 && PARM[3, m.KMOD] < 0.0) PARM[3, m.KMOD] = (m.p.PARAM[3, m.KMOD]);
				if (m.p.PARAM[3, m.KMOD] == 10.0 && PARM[3, m.KMOD] > 10.0) PARM[3, m.KMOD] = (m.p.PARAM[3, m.KMOD]);
			}

			// CONSTRAIN THE TIME OF TRANSPORT DELAY 
			if (m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12 || m.KMOD == 14 || m.KMOD == 15)
			{
				if (PARM[5, m.KMOD] < 0.0) PARM[5, m.KMOD] = (0.0);
				// Parameter 5 is floored at 0, and held at 0.9*NUMROW only when it already sits
				// exactly there.
				if (m.p.PARAM[5, m.KMOD] == 0.9 * m.NUMROW && PARM[5, m.KMOD] > (0.9 * m.NUMROW)) PARM[5, m.KMOD] = (m.p.PARAM[5, m.KMOD]);
			}
			
			// doQuit true means the trial passed every bound check and will be evaluated. A failed
			// check sets CHISQ to 10*OCHISQ, so the step is rejected below without calling MRQCOF.
			bool doQuit;
			if (m.KMOD != 14 && m.KMOD != 15)
			{
				if (PARM[2, m.KMOD] < (0.1 * TINCAV))
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else if (PARM[2, m.KMOD] > 3.0)
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else
				{
					doQuit = true;
				}
			}
			else
			{
				doQuit = true;
			}			
			
			if (doQuit && (m.KMOD >= 5 && m.KMOD <= 8 || m.KMOD == 15))
			{
				if (PARM[3, m.KMOD] < 0.1 * TINCAV)
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else if (PARM[3, m.KMOD] > 3.0)
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else
				{
					doQuit = true;
				}
			}

			if (doQuit && (m.KMOD == 9 || m.KMOD == 10))
			{
				if (PARM[3, m.KMOD] < 0.0)
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else if (PARM[3, m.KMOD] > 10.0)
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else
				{
					doQuit = true;
				}
			}


			if (doQuit && (m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12 || m.KMOD == 14 || m.KMOD == 15))
			{
				if (PARM[5, m.KMOD] < 0.0)
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else if (PARM[5, m.KMOD] > (0.9 * m.NUMROW))
				{
					m.CHISQ = (10.0 * m.OCHISQ);
					doQuit = false;
				}
				else
				{
					doQuit = true;
				}
			}

			if (doQuit)
			{
				// DYDA only saves the current parameters here, so the trial can be evaluated in
				// PARAM and then undone. Parameters 1 and 5 stay unchanged for this evaluation
				// while newIG is set.
				for (J = 1; J < 6; J++) DYDA[J] = (m.p.PARAM[J, m.KMOD]);
				if (!m.newIG) m.p.PARAM[1, m.KMOD] = PARM[1, m.KMOD];
				m.p.PARAM[2, m.KMOD] = PARM[2, m.KMOD];
				m.p.PARAM[3, m.KMOD] = PARM[3, m.KMOD];
				m.p.PARAM[4, m.KMOD] = PARM[4, m.KMOD];
				if (!m.newIG) m.p.PARAM[5, m.KMOD] = PARM[5, m.KMOD];
				// ALPHA and BETA now refer to the ATRYI and TYPAR arrays, so MRQCOF writes the
				// curvature and gradient at the trial point into them.
				mrq.ALPHA = ATRYI;
				mrq.BETA = TYPAR;

				MRQCOF(mrq, m);

				for (J = 1; J < 6; J++) m.p.PARAM[J, m.KMOD] = DYDA[J];
			}

			// On acceptance only the fitted parameters named in LISTA[1..MFIT] take their trial
			// values.
			if (m.CHISQ < m.OCHISQ)
			{
				mrq.ALAMDA = 0.1 * mrq.ALAMDA;
				m.OCHISQ = m.CHISQ;
				J = 1;
				while (J <= mrq.MFIT)
				{
					K = 1;
					while (K <= mrq.MFIT)
					{
						mrq.ALPHA[J, K] = (ATRYI[J, K]);
						K += 1;
					}

					mrq.BETA[J] = (TYPAR[J]);
					m.p.PARAM[mrq.LISTA[J], m.KMOD] = (PARM[mrq.LISTA[J], m.KMOD]);
					J += 1;
				}
			}
			else
			{
				mrq.ALAMDA = 10 * mrq.ALAMDA;
				m.CHISQ = (m.OCHISQ);
			}
		}

		/// <summary>
		/// Sums the curvature matrix ALPHA from products of model slopes DYDA, the gradient BETA
		/// from residual times slope, and the squared-residual total CHISQ over all rows at the
		/// parameters now in m. m.I is the row index because the model reads it.
		/// </summary>
		void MRQCOF(MRQParams mrq, ModelOutParams m)
		{
			int J, K;
			double YM, WT, FAC, DY;
			double[] DYDA = new double[6];
			double GYDATA = m.pvSS;

			for (J = 1; J <= mrq.MFIT; J++)
			{
				for (K = 1; K <= mrq.MFIT; K++) mrq.ALPHA[J, K] = (0.0);
				mrq.BETA[J] = (0.0);
			}

			m.CHISQ = (0.0);

			YM = (0.0);

			for (m.I = 1; m.I <= m.NUMROW; m.I++)
			{
				if (m.I == 1) YM = (T[2] - T[1]);
				if (m.I > 1) YM = (T[m.I] - T[m.I - 1]);

				// The integration step is a third of the relevant time constant, cut to YM/2 if
				// not below the sample interval, then adjusted so NUMLOOP whole steps span YM.
				// YM=1 with constant 0.9 gives 0.3, NUMLOOP 3, TINTEG 0.333. KMOD 5–8 use the
				// smaller of parameters 2 and 3; KMOD 15 keeps earlier values.
				if (1 <= m.KMOD && m.KMOD <= 4)
				{
					m.TINTEG = (Math.Abs(m.p.PARAM[2, m.KMOD]) / 3.0);
					if ((m.TINTEG) >= YM)
					{
						m.TINTEG = (YM / 2.0);
					}
					m.NUMLOOP = (int)((YM / (m.TINTEG)));
					m.TINTEG = (YM / (m.NUMLOOP));
				}
				else if (5 <= m.KMOD && m.KMOD <= 8)
				{
					if ((Math.Abs(m.p.PARAM[2, m.KMOD]) <= Math.Abs(m.p.PARAM[3, m.KMOD])))
					{
						FAC = (Math.Abs(m.p.PARAM[2, m.KMOD]));
					}
					else
					{
						FAC = (Math.Abs(m.p.PARAM[3, m.KMOD]));
					}
					m.TINTEG = (Math.Abs(FAC) / 3.0);
					if ((m.TINTEG) >= YM)
					{
						m.TINTEG = (YM / 2.0);
					}
					m.NUMLOOP = (int)((YM / (m.TINTEG)));
					m.TINTEG = (YM / (m.NUMLOOP));
				}
				else if (9 <= m.KMOD && m.KMOD <= 10)
				{
					m.TINTEG = (Math.Abs(m.p.PARAM[2, m.KMOD]) / 3.0);
					if ((m.TINTEG) >= YM)
					{
						m.TINTEG = (YM / 2.0);
					}
					m.NUMLOOP = (int)((YM / (m.TINTEG)));
					m.TINTEG = (YM / (m.NUMLOOP));
				}
				else if (11 <= m.KMOD && m.KMOD <= 12)
				{
					m.TINTEG = (Math.Abs(m.p.PARAM[2, m.KMOD]) / 3.0);
					if ((m.TINTEG) >= YM)
					{
						m.TINTEG = (YM / 2.0);
					}
					m.NUMLOOP = (int)((YM / (m.TINTEG)));
					m.TINTEG = (YM / (m.NUMLOOP));
				}
				else if (m.KMOD == 13 || m.KMOD == 14)
				{
					m.TINTEG = (YM);
					m.NUMLOOP = 1;
				}

				if (!m.oldFit && (m.KMOD == 2 || m.KMOD == 13 || m.KMOD == 14 || m.KMOD == 15))
				{
					m.doSlopes = true;
					newMODELOUT(ref GYDATA, DYDA, m);
				}
				else {	MODELOUT(ref GYDATA, DYDA, m);}

				DY = YR[m.I] - GYDATA;

				for (J = 1; J <= mrq.MFIT; J++)
				{
					WT = DYDA[mrq.LISTA[J]];
					// Only the lower triangle K <= J is summed; it is mirrored into the upper
					// triangle after the row loop.
					for (K = 1; K <= J; K++)
					{
						// Slopes and residuals are clamped to ±1e100, so each product is at most
						// 1e200 and stays within double range.
						if (Math.Abs(WT) > 1.0e+100)
						{
							if ((WT) < 0.0)
							{
								WT = (-1.0e+100);
							}
							else
							{
								WT = (1.0e+100);
							}
						}
						if (Math.Abs(DYDA[mrq.LISTA[K]]) > 1.0e+100)
						{
							if ((DYDA[mrq.LISTA[K]]) < 0.0)
							{
								DYDA[mrq.LISTA[K]] = (-1.0e+100);
							}
							else
							{
								DYDA[mrq.LISTA[K]] = (1.0e+100);
							}
						}
						mrq.ALPHA[J, K] = (mrq.ALPHA[J, K] + WT * DYDA[mrq.LISTA[K]]);
					}
					if (Math.Abs(WT) > 1.0e+100)
					{
						if ((WT) < 0.0)
						{
							WT = (-1.0e+100);
						}
						else
						{
							WT = (1.0e+100);
						}
					}
					if (Math.Abs(DY) > 1.0e+100)
					{
						if ((DY) < 0.0)
						{
							DY = (-1.0e+100);
						}
						else
						{
							DY = (1.0e+100);
						}
					}
					mrq.BETA[J] = (mrq.BETA[J] + DY * WT);
				}

				if (Math.Abs(DY) > 1.0e+100)
				{
					if ((DY) < 0.0)
					{
						DY = (-1.0e+100);
					}
					else
					{
						DY = (1.0e+100);
					}
				}
				m.CHISQ = (m.CHISQ + DY * DY);
			}
			for (J = 2; J <= mrq.MFIT; J++)
			{
				for (K = 1; K < J; K++)
				{
					mrq.ALPHA[K, J] = (mrq.ALPHA[J, K]);
				}
			}

			// CHISQ is averaged over NUMROW minus parameter 5, e.g. 100 rows with 10 divides by
			// 90.
			m.CHISQ = m.CHISQ / (m.NUMROW - m.p.PARAM[5, m.KMOD]);

			double DTW;
			if (m.KMOD == 1 || m.KMOD == 13)
				DTW = 0.0;
			else
				DTW = m.p.PARAM[5, m.KMOD];


			double IT;
			// Unless userIG is set, CHISQ is scaled by dtWeight interpolated linearly at DTW:
			// DTW=2.25 gives dtWeight[2]+0.25*(dtWeight[3]-dtWeight[2]). DTW is 0 for KMOD 1 and
			// 13.
			int I0 = (int)Math.Floor(DTW);
			IT = DTW - I0;
			if (!m.userIG)
			{
				double FDTW = (IT) * (m.dtWeight[I0 + 1] - m.dtWeight[I0]) + m.dtWeight[I0];
				m.CHISQ = m.CHISQ * FDTW;
			}
	
		}
		
		/// <summary>
		/// Solves the N-by-N system in A for X with right-hand side C through ORDER, DECOMP and
		/// SOLVE. An all-zero row found by ORDER sets NSING and stops before decomposition. The
		/// size-6 work arrays, used 1-based, allow N up to 5.
		/// </summary>
		void LUD(double[,] A, double[] C, double[] X, int N, ModelOutParams m)
		{
			double[] S = new double[6];
			int[] O = new int[6];

			ORDER(S, A, O, N, m);
			if (m.NSING == 1) return;
			
			DECOMP(A, O, S, N);			
			SOLVE(A, C, X, O, N, m);
		}
		
		/// <summary>
		/// Sets the row order O to identity and S[J] to the largest absolute entry of row J, the
		/// row scale for the later steps. It returns at the first all-zero row, leaving later rows
		/// unset.
		/// </summary>
		void ORDER(double[] S, double[,] A, int[] O, int N, ModelOutParams m)
		{
			int J;
			for (J = 1; J <= N; J++)
			{
				O[J] = (J);
				S[J] = (Math.Abs(A[J, 1]));
				int I;
				for (I = 2; I <= N; I++)
				{
					if (Math.Abs(A[J, I]) > S[J]) S[J] = (Math.Abs(A[J, I]));
				}
				if (S[J] == 0.0)
				{
					m.NSING = 1;
					return;
				}
			}
		}
	}
}
