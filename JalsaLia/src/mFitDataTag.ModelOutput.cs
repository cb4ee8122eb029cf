using System;

namespace JalsaLia {
	public partial class mFitDataTag : IDisposable {

		void MODELOUT(ref double YMOD, double[] DYDA, ModelOutParams m) {
			double KPA, KP, TP1, TP2, TL;
			double COAA = 0.0;
			int KDELTA, ILA, ILB, ILAM;

			// Stays 0 for odd KMOD, where no case divides by it.
			double EPS5NOW = 0.0;
			//***********************************************************************
			//  COMPUTES THE OUTPUT IN ANY SECOND ORDER MODEL.  
			//  USED BY ALL FITTING ROUTINES.    
			//***********************************************************************
			m.YN[1] = m.pvSS;
			m.YNKP[1] = m.pvSS;
			m.YNTP1[1] = m.pvSS;
			m.YNTP2[1] = m.pvSS;
			m.YNTL[1] = m.pvSS;
			// Tested on every call, so a cancelled fit stops at the next sample by throwing.
			if (m.killFit)
				throw new Exception("Fit Killed");
			// *****************************************************
			if (m.I == 1) {
				// COMPUTE  MODEL OUTPUTS NUMERICALLY AS YMOD, DYDA(J).
				YMOD = m.pvSS;
				m.YN[2] = m.pvSS;
				m.YNKP[2] = m.pvSS;
				m.YNTP1[2] = m.pvSS;
				m.YNTP2[2] = m.pvSS;
				m.YNTL[2] = m.pvSS;
				// The first sample has no model response, so all five sensitivities are zero.
				for (int J = 1; J <= 5; J++)
					DYDA[J] = 0.0;
			}
			else {
				//    COMPUTE YMOD   (I=J+1)          
				if (Math.Abs(m.YN[m.I]) < 9.9E+50) {
					// ***********************************************
					m.coNow = U[m.I];
					m.coNext = U[m.I + 1];
					m.coLast = U[m.I - 1];
					// Only the nominal output and the nudged arrays are advanced here. The delay
					// is applied afterwards, when the stored trajectory is read back.
					if (m.MODNUM == 1)
						FOMODELS(m);
					else {
						if (m.KMOD == 5 || m.KMOD == 6)
							SOMODEL(m);
						else if (m.KMOD == 7 || m.KMOD == 8)
							SOTLMODL(m);
						else
							UDSOMODL(m);
					}
					// ***********************************************
				}
				else {
					// A magnitude at or above 9.9E+50 skips the model call and pins this sample
					// and the next at plus or minus 9.9E+50 by sign, so the run stays finite. A
					// NaN fails both tests and is set to the negative bound.
					if (m.YN[m.I] > 0.0) {
						m.YN[m.I] = 9.9E+50;
						m.YN[m.I + 1] = 9.9E+50;
					}
					else {
						m.YN[m.I] = -9.9E+50;
						m.YN[m.I + 1] = -9.9E+50;
					}
				}
				// RESTORE AFTER DELAY COMPUTATION.
				//     MODELS WITHOUT DELAY HAVE KPA=0.
				if (m.KMOD == 1 || m.KMOD == 3 || m.KMOD == 5 || m.KMOD == 7 || m.KMOD == 9 || m.KMOD == 11)
					KPA = 0.0;
				else
					KPA = m.p.PARAM[5, m.KMOD];
				// The delay is split into whole samples and a fraction. For example, KPA 2.3 gives
				// KDELTA 2 and ERA 0.3.
				KDELTA = (int)Math.Floor(KPA);
				double ERA = KPA - KDELTA;
				// For delayed models one extra leading sample is held at steady state, because the
				// interpolation reaches back one sample further.
				if (m.KMOD == 1 || m.KMOD == 3 || m.KMOD == 5 || m.KMOD == 7 || m.KMOD == 9 || m.KMOD == 11)
					ILA = KDELTA;
				else
					ILA = KDELTA + 1;
				// ILB is the stored sample that lies KDELTA samples before I.
				ILB = m.I - KDELTA;
				//          COMPUTE DERIVATIVES.
				if (m.I <= ILA) {
					YMOD = m.pvSS;
					for (int J = 1; J <= 5; J++)
						DYDA[J] = 0.0;
				} else {
					// This equals (1-ERA)*YN[ILB] + ERA*YN[ILB-1], a linear blend between the two
					// samples that bracket the delayed time. With KPA 2.3 and I 6 it gives
					// 0.7*YN[4] + 0.3*YN[3]. The same blend is applied to each nudged trajectory.
					YMOD = (1 - ERA) * (m.YN[ILB] - m.YN[ILB - 1]) + m.YN[ILB - 1];
					KP = (1 - ERA) * (m.YNKP[ILB] - m.YNKP[ILB - 1]) + m.YNKP[ILB - 1];
					TP1 = (1 - ERA) * (m.YNTP1[ILB] - m.YNTP1[ILB - 1]) + m.YNTP1[ILB - 1];
					TP2 = (1 - ERA) * (m.YNTP2[ILB] - m.YNTP2[ILB - 1]) + m.YNTP2[ILB - 1];
					TL = (1 - ERA) * (m.YNTL[ILB] - m.YNTL[ILB - 1]) + m.YNTL[ILB - 1];
					if (m.KMOD == 2 || m.KMOD == 4 || m.KMOD == 6 || m.KMOD == 8 || m.KMOD == 10 || m.KMOD == 12) {
						// ****    NUMERICAL COMPUTATION FOR KPA (DELAY)  *****
						EPS5NOW = 0.00001 * Math.Abs(KPA);
						if (EPS5NOW < 0.0000000001) EPS5NOW = 0.0000000001;
						double kpaPEPS = KPA + EPS5NOW;
						ILAM = (int)Math.Floor(kpaPEPS);
						ERA = kpaPEPS - ILAM;
						// Only even KMOD reaches this block, so the extra leading steady-state
						// sample always applies. The nudge can carry ILAM to the next whole
						// number, which shifts ILA and ILB by one.
						ILA = ILAM + 1;
						ILB = m.I - ILAM;
						if (m.I <= ILA)
							COAA = m.pvSS;
						else
							COAA = (1 - ERA) * (m.YN[ILB] - m.YN[ILB - 1]) + m.YN[ILB - 1];
					}
					// ***********************************************
					switch (m.KMOD) {
						// Each case divides a nudged output minus YMOD by the nudge size set for
						// that parameter. Cases 1, 3 and 11 write entries 1 and 2. Cases 5 and 9
						// also write entry 3, case 7 writes entries 3 and 4, and each even case
						// adds entry 5 to its odd partner. Entries a case does not write keep
						// whatever the caller left in DYDA.
						case 1:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							break;
						case 2:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[5] = (COAA - YMOD) / EPS5NOW;
							break;
						case 3:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							break;
						case 4:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[5] = (COAA - YMOD) / EPS5NOW;
							break;
						case 5:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[3] = (TP2 - YMOD) / m.EPS3;
							break;
						case 6:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[3] = (TP2 - YMOD) / m.EPS3;
							DYDA[5] = (COAA - YMOD) / EPS5NOW;
							break;
						case 7:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[3] = (TP2 - YMOD) / m.EPS3;
							DYDA[4] = (TL - YMOD) / m.EPSL;
							break;
						case 8:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[3] = (TP2 - YMOD) / m.EPS3;
							DYDA[4] = (TL - YMOD) / m.EPSL;
							DYDA[5] = (COAA - YMOD) / EPS5NOW;
							break;
						case 9:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[3] = (TP2 - YMOD) / m.EPS3;
							break;
						case 10:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[3] = (TP2 - YMOD) / m.EPS3;
							DYDA[5] = (COAA - YMOD) / EPS5NOW;
							break;
						case 11:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							break;
						case 12:
							DYDA[1] = (KP - YMOD) / m.EPS1;
							DYDA[2] = (TP1 - YMOD) / m.EPS2;
							DYDA[5] = (COAA - YMOD) / EPS5NOW;
							break;
					}
					// ***********************************************
				}
			}
		}

		/// <summary>
		/// Advances one sample for the models MODNUM 1 selects: a first-order lag for KMOD 1 and 2,
		/// a two-step recurrence for KMOD 3 and 4, and an integrator for the rest. Each model is
		/// run once with nominal parameters and again with PARAM 1 or PARAM 2 nudged.
		/// </summary>
		void FOMODELS(ModelOutParams m) {
			// (*********************************************************************
			//   FIRST-ORDER LAG SYSTEM SIMULATION SUBROUTINE.
			//   FN. TRANS. 1./(1.+TP1*S)
			// *********************************************************************)
			double COI, SLOPE, YYC, CO;
			double YYA = 0.0;
			double YYCIM1;
			// Each nudge is a millionth of its parameter, with a floor of 1e-10 so a zero
			// parameter still gets a usable divisor. For example, PARAM 2.5 gives EPS1 2.5e-6.
			// MODELOUT later divides by these same values.
			m.EPS1 = 0.000001 * Math.Abs(m.p.PARAM[1, m.KMOD]);
			if (m.EPS1 <= 0.0000000001) m.EPS1 = 0.0000000001;
			m.EPS2 = 0.000001 * Math.Abs(m.p.PARAM[2, m.KMOD]);
			if (m.EPS2 <= 0.0000000001) m.EPS2 = 0.0000000001;
			if (m.KMOD == 1 || m.KMOD == 2) {
				// ******    COMPUTE OUTPUT YMOD   ******
				COI = (m.coNext - m.coNow) / m.NUMLOOP;
				CO = m.coNow;
				YYC = m.YN[m.I];
				for (int loop = 1; loop <= m.NUMLOOP; loop++) {
					// This is Heun's method for T*dy/dt = K*(co-coSS) - (y-pvSS), measured from
					// the steady state. An Euler step gives a trial point, the slope is evaluated
					// again there with the next input, and the two slopes are averaged for the
					// real step.
					SLOPE = (m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.pvSS)) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^^^^
					YYA = YYC + m.TINTEG * SLOPE;
					double SLOPEB = (m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - m.pvSS)) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^      YY(I+1)
					double SLOPEA = (SLOPE + SLOPEB) / 2;
					// ===============
					YYA = YYC + m.TINTEG * SLOPEA;
					CO = CO + COI;
					YYC = YYA;
				}
				// Only the endpoint of the last substep is stored; intermediate substeps exist
				// only inside the loop.
				m.YN[m.I + 1] = YYA;
				// **********                  ***********
				// ******    COMPUTE SLOPE KP      ******
				if (m.doSlopes) {
					// The nudged runs are skipped when doSlopes is false, so YNKP and YNTP1 keep
					// their old contents, and the derivatives MODELOUT forms from them are not
					// refreshed.
					COI = (m.coNext - m.coNow) / m.NUMLOOP;
					CO = m.coNow;
					// Each nudged run continues from its own previous sample, not from YN, so it
					// is a full simulation carried across calls.
					YYCIM1 = m.YNKP[m.I];
					for (int loop = 1; loop <= m.NUMLOOP; loop++) {
						SLOPE = ((m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO - m.coSS) - (YYCIM1 - m.pvSS)) / m.p.PARAM[2, m.KMOD];
						// ^^^^^^^^^^^^^^^^^
						YYA = YYCIM1 + m.TINTEG * SLOPE;
						double SLOPEB = ((m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO + COI - m.coSS) - (YYA - m.pvSS)) / m.p.PARAM[2, m.KMOD];
						// ^^^^^^^^^^^^^^      YY(I+1)
						double SLOPEA = (SLOPE + SLOPEB) / 2;
						// ===============
						YYA = YYCIM1 + m.TINTEG * SLOPEA;
						CO = CO + COI;
						YYCIM1 = YYA;
					}
					m.YNKP[m.I + 1] = YYA;
					// **********                  ***********
					// ******    COMPUTE SLOPE TP1     ******
					COI = (m.coNext - m.coNow) / m.NUMLOOP;
					CO = m.coNow;
					// This repeats the nominal integration with the time constant nudged by EPS2
					// in both slope evaluations.
					YYC = m.YNTP1[m.I];
					for (int loop = 1; loop <= m.NUMLOOP; loop++) {
						SLOPE = (m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.pvSS)) / (m.p.PARAM[2, m.KMOD] + m.EPS2);
						// ^^^^^^^^^^^^^^^^^
						YYA = YYC + m.TINTEG * SLOPE;
						double SLOPEB = (m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - m.pvSS)) / (m.p.PARAM[2, m.KMOD] + m.EPS2);
						// ^^^^^^^^^^^^^^      YY(I+1)
						double SLOPEA = (SLOPE + SLOPEB) / 2;
						// ===============
						YYA = YYC + m.TINTEG * SLOPEA;
						CO = CO + COI;
						YYC = YYA;
					}
					m.YNTP1[m.I + 1] = YYA;
					// **********                  ***********
				}
			}
			else if (m.KMOD == 3 || m.KMOD == 4) {
				// (***************************************************************************
				//   SECOND-ORDER  SYSTEM MODELS SUBROUTINE.
				//   FUNCTION TRANS. 1./(1.+(TP1+TP2)*S+TP1*TP2*S*S)
				// ***************************************************************************)
				// *******  COMPUTE OUTPUT YMOD  *********
				COI = (m.coNext - m.coNow) / m.NUMLOOP;
				// Nothing in this branch checks doSlopes, so the nudged runs are always computed
				// here.
				CO = m.coNow;
				YYC = m.YN[m.I];
				// YPRV2 holds the value one substep back and lives in m between calls. It is reset
				// to steady state at the first integrated sample, so this recurrence depends on
				// calls arriving in order.
				if (m.I == 2) m.YPRV2 = m.pvSS;
				// Velocity is a backward difference scaled by TINTEG*(TMAX-TMIN). The acceleration
				// (K*(co-coSS) - velocity)/T drives the central-difference step y_next = 2y -
				// y_prev + (TMAX-TMIN)*TINTEG²*acceleration. This acceleration has no (y-pvSS)
				// term.
				for (int loop = 1; loop <= m.NUMLOOP; loop++) {
					// (*    COMPUTE WITH H STEPSIZE  *)
					SLOPE = (m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.YPRV2) / (m.TINTEG * (m.TMAX - m.TMIN))) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^^^^^^^^^^^^^
					YYA = 2 * YYC - m.YPRV2 + (m.TMAX - m.TMIN) * m.TINTEG * m.TINTEG * SLOPE;
					// The corrector takes its velocity from the trial point and the current value,
					// then averages the two accelerations, in the same way as the first-order
					// branch.
					double SLOPEB = (m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - YYC) / (m.TINTEG * (m.TMAX - m.TMIN))) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^^^^^^     Y(I+1)
					double SLOPEA = (SLOPE + SLOPEB) / 2;
					// ====================
					YYA = 2 * YYC - m.YPRV2 + (m.TMAX - m.TMIN) * m.TINTEG * m.TINTEG * SLOPEA;
					CO = CO + COI;
					// The history shifts one substep, so the next substep and the next call see
					// the right previous value.
					m.YPRV2 = YYC;
					YYC = YYA;
				}
				m.YN[m.I + 1] = YYA;
				// ************************    ***********
				// ********  COMPUTE  SLOPE KP   **********
				COI = (m.coNext - m.coNow) / m.NUMLOOP;
				CO = m.coNow;
				YYCIM1 = m.YNKP[m.I];
				// Each nudged run keeps its own previous-substep field, here YKPRV2, so the three
				// recurrences do not disturb one another.
				if (m.I == 2) m.YKPRV2 = m.pvSS;
				for (int loop = 1; loop <= m.NUMLOOP; loop++) {
					// (*    COMPUTE WITH H STEPSIZE  *)
					SLOPE = ((m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO - m.coSS) - (YYCIM1 - m.YKPRV2) / (m.TINTEG * (m.TMAX - m.TMIN))) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^^^^^^^^^^^^^
					YYA = 2 * YYCIM1 - m.YKPRV2 + (m.TMAX - m.TMIN) * m.TINTEG * m.TINTEG * SLOPE;
					double SLOPEB = ((m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO + COI - m.coSS) - (YYA - YYCIM1) / (m.TINTEG * (m.TMAX - m.TMIN))) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^^^^^^     Y(I+1)
					double SLOPEA = (SLOPE + SLOPEB) / 2;
					// ====================
					YYA = 2 * YYCIM1 - m.YKPRV2 + (m.TMAX - m.TMIN) * m.TINTEG * m.TINTEG * SLOPEA;
					CO = CO + COI;
					m.YKPRV2 = YYCIM1;
					YYCIM1 = YYA;
				}
				m.YNKP[m.I + 1] = YYA;
				// ************************    ***********
				// ********  COMPUTE  SLOPE TP1   **********
				COI = (m.coNext - m.coNow) / m.NUMLOOP;
				CO = m.coNow;
				YYC = m.YNTP1[m.I];
				// YP1PRV2 serves the run with PARAM 2 nudged, following the same reset and shift
				// rules as YPRV2.
				if (m.I == 2) m.YP1PRV2 = m.pvSS;
				for (int loop = 1; loop <= m.NUMLOOP; loop++) {
					// (*    COMPUTE WITH H STEPSIZE  *)
					SLOPE = (m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.YP1PRV2) / (m.TINTEG * (m.TMAX - m.TMIN))) / (m.p.PARAM[2, m.KMOD] + m.EPS2);
					// ^^^^^^^^^^^^^^^^^^^^^^^^^^
					YYA = 2 * YYC - m.YP1PRV2 + (m.TMAX - m.TMIN) * m.TINTEG * m.TINTEG * SLOPE;
					double SLOPEB = (m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - YYC) / (m.TINTEG * (m.TMAX - m.TMIN))) / (m.p.PARAM[2, m.KMOD] + m.EPS2);
					// ^^^^^^^^^^^^^^^^^^^     Y(I+1)
					double SLOPEA = (SLOPE + SLOPEB) / 2;
					// ====================
					YYA = 2 * YYC - m.YP1PRV2 + (m.TMAX - m.TMIN) * m.TINTEG * m.TINTEG * SLOPEA;
					CO = CO + COI;
					m.YP1PRV2 = YYC;
					YYC = YYA;
				}
				m.YNTP1[m.I + 1] = YYA;
				// ************************    ***********
			}
			else if (m.KMOD >= 11 || m.KMOD <= 14) {
				// (**********************************************************************
				//   LAG-LESS INTEGRATOR SYSTEM SIMULATION SUBROUTINE.
				//   FN. TRANS. KP/S 
				// *********************************************************************)
				// ******    COMPUTE OUTPUT YMOD   ******
				COI = (m.coNext - m.coNow) / m.NUMLOOP;
				// The slope depends only on the input, so the averaged Heun step amounts to
				// trapezoidal integration of K*(co-coSS)/T.
				CO = m.coNow;
				YYC = m.YN[m.I];
				for (int loop = 1; loop <= m.NUMLOOP; loop++) {
					// Because the output does not feed back, the nudged runs differ only by the
					// scale factor applied to the same integral of the input.
					SLOPE = m.p.PARAM[1, m.KMOD] * (CO - m.coSS) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^^^^
					YYA = YYC + m.TINTEG * SLOPE;
					double SLOPEB = m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) / m.p.PARAM[2, m.KMOD];
					// ^^^^^^^^^^^^^^      YY(I+1)
					double SLOPEA = (SLOPE + SLOPEB) / 2;
					// ===============
					YYA = YYC + m.TINTEG * SLOPEA;
					CO = CO + COI;
					YYC = YYA;
				}
				m.YN[m.I + 1] = YYA;
				// **********                  ***********
				// ******    COMPUTE SLOPE KP      ******
				if (m.doSlopes) {
					// As in the lag branch, the nudged runs only advance when doSlopes is true.
					COI = (m.coNext - m.coNow) / m.NUMLOOP;
					CO = m.coNow;
					YYCIM1 = m.YNKP[m.I];
					for (int loop = 1; loop <= m.NUMLOOP; loop++) {
						SLOPE = (m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO - m.coSS) / m.p.PARAM[2, m.KMOD];
						// ^^^^^^^^^^^^^^^^^
						YYA = YYCIM1 + m.TINTEG * SLOPE;
						double SLOPEB = (m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO + COI - m.coSS) / m.p.PARAM[2, m.KMOD];
						// ^^^^^^^^^^^^^^      YY(I+1)
						double SLOPEA = (SLOPE + SLOPEB) / 2;
						// ===============
						YYA = YYCIM1 + m.TINTEG * SLOPEA;
						CO = CO + COI;
						YYCIM1 = YYA;
					}
					m.YNKP[m.I + 1] = YYA;
					// **********                  ***********
					// ******    COMPUTE SLOPE TP1     ******
					COI = (m.coNext - m.coNow) / m.NUMLOOP;
					CO = m.coNow;
					YYC = m.YNTP1[m.I];
					for (int loop = 1; loop <= m.NUMLOOP; loop++) {
						SLOPE = m.p.PARAM[1, m.KMOD] * (CO - m.coSS) / (m.p.PARAM[2, m.KMOD] + m.EPS2);
						// ^^^^^^^^^^^^^^^^^
						YYA = YYC + m.TINTEG * SLOPE;
						double SLOPEB = m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) / (m.p.PARAM[2, m.KMOD] + m.EPS2);
						// ^^^^^^^^^^^^^^      YY(I+1)
						double SLOPEA = (SLOPE + SLOPEB) / 2;
						// ===============
						YYA = YYC + m.TINTEG * SLOPEA;
						CO = CO + COI;
						YYC = YYA;
					}
					m.YNTP1[m.I + 1] = YYA;
					// **********                  ***********
				}
			}
		}

		/// <summary>
		/// Advances one sample for KMOD 5 and 6: the nominal model and three nudged runs, each
		/// solving T1*T2*y'' = K*(co-coSS) - (y-pvSS) - (T1+T2)*y' with the two-step recurrence.
		/// The time constants are PARAM 2 and 3, and both must be nonzero.
		/// </summary>
		void SOMODEL(ModelOutParams m) {
			// (********************************************************************
			//   IMPROPER SECOND-ORDER MODEL SUBROUTINE FN. TRANS.
			//     1./((1.+TP1*S)*(1.+TP2*S))
			//  **********************************************************************)
			double COI, YYC, SLOPE;
			double YYA = 0.0;
			// A third nudge, for PARAM 3, is needed here because this model has two time
			// constants.
			m.EPS1 = 0.000001 * Math.Abs(m.p.PARAM[1, m.KMOD]);
			if (m.EPS1 <= 0.0000000001) m.EPS1 = 0.0000000001;
			m.EPS2 = 0.000001 * Math.Abs(m.p.PARAM[2, m.KMOD]);
			if (m.EPS2 <= 0.0000000001) m.EPS2 = 0.0000000001;
			m.EPS3 = 0.000001 * Math.Abs(m.p.PARAM[3, m.KMOD]);
			if (m.EPS3 <= 0.0000000001) m.EPS3 = 0.0000000001;
			// ***********  COMPUTE OUTPUT YMOD   *************
			COI = (m.coNext - m.coNow) / m.NUMLOOP;
			double CO = m.coNow;
			YYC = m.YN[m.I];
			// The history reset is shared with the KMOD 3 and 4 branch of FOMODELS, through the
			// same field.
			if (m.I == 2) m.YPRV2 = m.pvSS;
			for (int loop = 1; loop <= m.NUMLOOP; loop++) {
				// The predictor evaluates the acceleration with the velocity (YYC-YPRV2)/TINTEG.
				SLOPE = (1 / (m.p.PARAM[2, m.KMOD] * m.p.PARAM[3, m.KMOD])) *
					(m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + m.p.PARAM[3, m.KMOD]) * (YYC - m.YPRV2) / m.TINTEG);
				// This central-difference step uses TINTEG² alone, with none of the TMAX-TMIN
				// scaling the KMOD 3 and 4 branch applies.
				YYA = 2 * YYC - m.YPRV2 + m.TINTEG * m.TINTEG * SLOPE;
				// The corrector evaluates the acceleration at the trial point, with the next input
				// and the velocity (YYA-YYC)/TINTEG.
				double SLOPEB = (1 / (m.p.PARAM[2, m.KMOD] * m.p.PARAM[3, m.KMOD])) *
					(m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + m.p.PARAM[3, m.KMOD]) * (YYA - YYC) / m.TINTEG);
				double SLOPEA = (SLOPE + SLOPEB) / 2;
				YYA = 2 * YYC - m.YPRV2 + m.TINTEG * m.TINTEG * SLOPEA;
				CO = CO + COI;
				// Shifting the history here makes the next substep's backward difference use this
				// value.
				m.YPRV2 = YYC;
				YYC = YYA;
			}
			// The nominal result for the next sample is stored before the nudged runs reuse the
			// local variables.
			m.YN[m.I + 1] = YYA;
			// **************      ****************
			// ***********  COMPUTE OUTPUT  KP    *************
			COI = (m.coNext - m.coNow) / m.NUMLOOP;
			CO = m.coNow;
			double YYCIM1 = m.YNKP[m.I];
			// Unlike FOMODELS, nothing here checks doSlopes, so all three nudged runs are always
			// computed.
			if (m.I == 2) m.YKPRV2 = m.pvSS;
			for (int loop = 1; loop <= m.NUMLOOP; loop++) {
				SLOPE = (1 / (m.p.PARAM[2, m.KMOD] * m.p.PARAM[3, m.KMOD])) *
					((m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO - m.coSS) - (YYCIM1 - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + m.p.PARAM[3, m.KMOD]) * (YYCIM1 - m.YKPRV2) / m.TINTEG);
				YYA = 2 * YYCIM1 - m.YKPRV2 + m.TINTEG * m.TINTEG * SLOPE;
				double SLOPEB = (1 / (m.p.PARAM[2, m.KMOD] * m.p.PARAM[3, m.KMOD])) *
					((m.p.PARAM[1, m.KMOD] + m.EPS1) * (CO + COI - m.coSS) - (YYA - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + m.p.PARAM[3, m.KMOD]) * (YYA - YYCIM1) / m.TINTEG);
				double SLOPEA = (SLOPE + SLOPEB) / 2;
				YYA = 2 * YYCIM1 - m.YKPRV2 + m.TINTEG * m.TINTEG * SLOPEA;
				CO = CO + COI;
				m.YKPRV2 = YYCIM1;
				YYCIM1 = YYA;
			}
			m.YNKP[m.I + 1] = YYA;
			// **************      ****************
			// ***********  COMPUTE OUTPUT  TP1    *************
			COI = (m.coNext - m.coNow) / m.NUMLOOP;
			CO = m.coNow;
			YYC = m.YNTP1[m.I];
			if (m.I == 2) m.YP1PRV2 = m.pvSS;
			for (int loop = 1; loop <= m.NUMLOOP; loop++) {
				// Nudging T1 changes both the T1*T2 product and the T1+T2 damping sum, so EPS2
				// appears in both places.
				SLOPE = (1 / ((m.p.PARAM[2, m.KMOD] + m.EPS2) * m.p.PARAM[3, m.KMOD])) *
					(m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + m.EPS2 + m.p.PARAM[3, m.KMOD]) * (YYC - m.YP1PRV2) / m.TINTEG);
				YYA = 2 * YYC - m.YP1PRV2 + m.TINTEG * m.TINTEG * SLOPE;
				double SLOPEB = (1 / ((m.p.PARAM[2, m.KMOD] + m.EPS2) * m.p.PARAM[3, m.KMOD])) *
					(m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + m.EPS2 + m.p.PARAM[3, m.KMOD]) * (YYA - YYC) / m.TINTEG);
				double SLOPEA = (SLOPE + SLOPEB) / 2;
				YYA = 2 * YYC - m.YP1PRV2 + m.TINTEG * m.TINTEG * SLOPEA;
				CO = CO + COI;
				m.YP1PRV2 = YYC;
				YYC = YYA;
			}
			m.YNTP1[m.I + 1] = YYA;
			// **************      ****************
			// ***********  COMPUTE OUTPUT  TP2    *************
			COI = (m.coNext - m.coNow) / m.NUMLOOP;
			CO = m.coNow;
			YYC = m.YNTP2[m.I];
			if (m.I == 2) m.YP2PRV2 = m.pvSS;
			for (int loop = 1; loop <= m.NUMLOOP; loop++) {
				// The T2 run nudges PARAM 3 by EPS3 in the product and in the sum, and keeps its
				// own history in YP2PRV2.
				SLOPE = (1 / (m.p.PARAM[2, m.KMOD] * (m.p.PARAM[3, m.KMOD] + m.EPS3))) *
					(m.p.PARAM[1, m.KMOD] * (CO - m.coSS) - (YYC - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + (m.p.PARAM[3, m.KMOD] + m.EPS3)) * (YYC - m.YP2PRV2) / m.TINTEG);
				YYA = 2 * YYC - m.YP2PRV2 + m.TINTEG * m.TINTEG * SLOPE;
				double SLOPEB = (1 / (m.p.PARAM[2, m.KMOD] * (m.p.PARAM[3, m.KMOD] + m.EPS3))) *
					(m.p.PARAM[1, m.KMOD] * (CO + COI - m.coSS) - (YYA - m.pvSS) -
					(m.p.PARAM[2, m.KMOD] + (m.p.PARAM[3, m.KMOD] + m.EPS3)) * (YYA - YYC) / m.TINTEG);
				double SLOPEA = (SLOPE + SLOPEB) / 2;
				YYA = 2 * YYC - m.YP2PRV2 + m.TINTEG * m.TINTEG * SLOPEA;
				CO = CO + COI;
				m.YP2PRV2 = YYC;
				YYC = YYA;
			}
			// YNTP2 is filled only by this routine among those here, and MODELOUT reads it for
			// entry 3 of DYDA.
			m.YNTP2[m.I + 1] = YYA;
			// **************      ****************
		}
	}
}
