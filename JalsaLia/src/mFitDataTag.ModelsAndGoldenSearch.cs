using System;


namespace JalsaLia
{

	partial class mFitDataTag
	{
		//------------------------------
		//   SECOND ORDER + LEAD/LAG SOLMODL
		//----------------------------
		private void SOTLMODL(ModelOutParams m)
		{
			// Solves PARAM2*PARAM3*y'' + (PARAM2+PARAM3)*y' + (y - pvSS) = PARAM1*(u - coSS +
			// PARAM4*u') over one sample, once nominally and once for each parameter raised by its
			// EPS, writing YN, YNKP, YNTP1, YNTP2 and YNTL at I+1. A zero PARAM2 or PARAM3 turns
			// every slope into an infinite or NaN value.
			double SLOPE1;
			double SLOPE2;
			double SLOPE;
			double DELTCO;
			double COINT;
			double COINTn;
			double YINT;
			double YINTP2;
			double YF = 0;

			// Each EPS is one millionth of its parameter's magnitude, floored at 1e-10 so a zero
			// parameter still gets a nonzero nudge; e.g. PARAM1 = 2.5 gives EPS1 = 2.5e-6, while
			// PARAM1 = 0 gives 1e-10.
			m.EPS1 = 0.000001 * System.Math.Abs(m.p.PARAM[1,m.KMOD]);
			if(m.EPS1 <= 0.0000000001) m.EPS1 = 0.0000000001;
			m.EPS2 = 0.000001 * System.Math.Abs(m.p.PARAM[2,m.KMOD]);
			if(m.EPS2 <= 0.0000000001) m.EPS2 = 0.0000000001;
			m.EPS3 = 0.000001 * System.Math.Abs(m.p.PARAM[3,m.KMOD]);
			if(m.EPS3 <= 0.0000000001) m.EPS3 = 0.0000000001;
			m.EPSL = 0.000001 * System.Math.Abs(m.p.PARAM[4,m.KMOD]);
			if(m.EPSL <= 0.0000000001) m.EPSL = 0.0000000001;

			//------------------ True Slopes --------------------

			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			// The input rises by DELTCO each substep. COINTn is the input one substep earlier,
			// extrapolated back from coLast for the first substep, and COINT - COINTn over TINTEG
			// is the backward-difference u' used by the lead term.
			COINT = m.coNow;
			COINTn = m.coNow - (m.coNow - m.coLast) / m.NUMLOOP;
			YINT = m.YN[m.I];
			// The scheme needs two past outputs, so the older one lives in m between calls and is
			// reset to pvSS at I = 2; rows must therefore be stepped in increasing order.
			if(m.I == 2) m.YPRV2 = m.pvSS;
			// Each substep uses y_next = 2y - y_prev + h^2*y''. y'' is taken at the start (SLOPE1)
			// and again at the end from the trial YF and the next input (SLOPE2), and their
			// average gives the final YF.
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1 = ((m.p.PARAM[1,m.KMOD])*(COINT - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT - COINTn)/m.TINTEG) - (YINT - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) * (YINT-m.YPRV2) / m.TINTEG;
				YF = 2.0 * YINT - m.YPRV2 + m.TINTEG * m.TINTEG * SLOPE1;
				// At the end of the substep the lead term's backward difference is simply
				// DELTCO/TINTEG.
				SLOPE2 = ((m.p.PARAM[1,m.KMOD])*(COINT+DELTCO - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT+DELTCO-COINT)/m.TINTEG) - (YF - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) * (YF-YINT) / m.TINTEG;
				SLOPE = (SLOPE1 + SLOPE2) * 0.5;
				YF = 2.0 * YINT - m.YPRV2 + m.TINTEG * m.TINTEG * SLOPE;
				// The histories shift only after YF is final, so YPRV2 holds y at the start of the
				// substep just taken.
				COINTn = COINT;
				COINT = COINT+DELTCO;
				m.YPRV2 = YINT;
				YINT = YF;
			}
			// With NUMLOOP zero or negative no substep runs and 0 is stored, since YF starts at 0.
			m.YN[m.I+1] = YF;

			//------- KB' + delta KP True Slopes --------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			COINTn = m.coNow - (m.coNow - m.coLast) / m.NUMLOOP;
			// The same integration with PARAM1 + EPS1 keeps its own history in YNKP and YKPRV2, so
			// each perturbed trajectory evolves apart from the nominal one across calls.
			YINTP2 = m.YNKP[m.I];
			if(m.I == 2) m.YKPRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1 = ((m.p.PARAM[1,m.KMOD]+m.EPS1)*(COINT - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT - COINTn)/m.TINTEG) - (YINTP2 - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) * (YINTP2-m.YKPRV2) / m.TINTEG;
				YF = 2.0 * YINTP2 - m.YKPRV2 + m.TINTEG * m.TINTEG * SLOPE1;
				SLOPE2 = ((m.p.PARAM[1,m.KMOD]+m.EPS1)*(COINT+DELTCO - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT+DELTCO-COINT)/m.TINTEG) - (YF - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) * (YF-YINTP2) / m.TINTEG;
				SLOPE = (SLOPE1 + SLOPE2) * 0.5;
				YF = 2.0 * YINTP2 - m.YKPRV2 + m.TINTEG * m.TINTEG * SLOPE;
				COINTn = COINT;
				COINT = COINT+DELTCO;
				m.YKPRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNKP[m.I+1] = YF;

			//------- 1/TAUI True Slopes -----------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			COINTn = m.coNow - (m.coNow - m.coLast) / m.NUMLOOP;
			// Raising PARAM2 changes both the y'' coefficient and the y' coefficient.
			YINTP2 = m.YNTP1[m.I];
			if(m.I == 2) m.YP1PRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1 = ((m.p.PARAM[1,m.KMOD])*(COINT - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT - COINTn)/m.TINTEG) - (YINTP2 - m.pvSS)) / ((m.p.PARAM[2,m.KMOD]+m.EPS2)*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]+m.EPS2) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD]+m.EPS2)*(m.p.PARAM[3,m.KMOD])) * (YINTP2-m.YP1PRV2) / m.TINTEG;
				YF = 2.0 * YINTP2 - m.YP1PRV2 + m.TINTEG * m.TINTEG * SLOPE1;
				SLOPE2 = ((m.p.PARAM[1,m.KMOD])*(COINT+DELTCO - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT+DELTCO-COINT)/m.TINTEG) - (YF - m.pvSS)) / ((m.p.PARAM[2,m.KMOD]+m.EPS2)*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]+m.EPS2) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD]+m.EPS2)*(m.p.PARAM[3,m.KMOD])) * (YF-YINTP2) / m.TINTEG;
				SLOPE = (SLOPE1 + SLOPE2) * 0.5;
				YF = 2.0 * YINTP2 - m.YP1PRV2 + m.TINTEG * m.TINTEG * SLOPE;
				COINTn = COINT;
				COINT = COINT+DELTCO;
				m.YP1PRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNTP1[m.I+1] = YF;
			//--------- 1/TAUD True Slopes ------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			COINTn = m.coNow - (m.coNow - m.coLast) / m.NUMLOOP;
			YINTP2 = m.YNTP2[m.I];
			if(m.I == 2) m.YP2PRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1 = ((m.p.PARAM[1,m.KMOD])*(COINT - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT - COINTn)/m.TINTEG) - (YINTP2 - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD]+m.EPS3)) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD]+m.EPS3)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD]+m.EPS3)) * (YINTP2-m.YP2PRV2) / m.TINTEG;
				YF = 2.0 * YINTP2 - m.YP2PRV2 + m.TINTEG * m.TINTEG * SLOPE1;
				SLOPE2 = ((m.p.PARAM[1,m.KMOD])*(COINT+DELTCO - m.coSS + (m.p.PARAM[4,m.KMOD])*(COINT+DELTCO-COINT)/m.TINTEG) - (YF - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD]+m.EPS3)) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD]+m.EPS3)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD]+m.EPS3)) * (YF-YINTP2) / m.TINTEG;
				SLOPE = (SLOPE1 + SLOPE2) * 0.5;
				YF = 2.0 * YINTP2 - m.YP2PRV2 + m.TINTEG * m.TINTEG * SLOPE;
				COINTn = COINT;
				COINT = COINT+DELTCO;
				m.YP2PRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNTP2[m.I+1] = YF;
			//----------- TL True Slopes -----------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			COINTn = m.coNow - (m.coNow - m.coLast) / m.NUMLOOP;
			// Only the lead coefficient PARAM4 is raised here; the lag terms stay nominal.
			YINTP2 = m.YNTL[m.I];
			if(m.I == 2) m.YTLPRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1 = ((m.p.PARAM[1,m.KMOD])*(COINT - m.coSS + (m.p.PARAM[4,m.KMOD]+m.EPSL)*(COINT - COINTn)/m.TINTEG) - (YINTP2 - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) * (YINTP2-m.YTLPRV2) / m.TINTEG;
				YF = 2.0 * YINTP2 - m.YTLPRV2 + m.TINTEG * m.TINTEG * SLOPE1;
				SLOPE2 = ((m.p.PARAM[1,m.KMOD])*(COINT+DELTCO - m.coSS + (m.p.PARAM[4,m.KMOD]+m.EPSL)*(COINT+DELTCO-COINT)/m.TINTEG) - (YF - m.pvSS)) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) - ((m.p.PARAM[2,m.KMOD]) + (m.p.PARAM[3,m.KMOD])) / ((m.p.PARAM[2,m.KMOD])*(m.p.PARAM[3,m.KMOD])) * (YF-YINTP2) / m.TINTEG;
				SLOPE = (SLOPE1 + SLOPE2) * 0.5;
				YF = 2.0 * YINTP2 - m.YTLPRV2 + m.TINTEG * m.TINTEG * SLOPE;
				COINTn = COINT;
				COINT = COINT+DELTCO;
				m.YTLPRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNTL[m.I+1] = YF;
		}
		//----------------------------------
		//   UNDERDAMPED SECOND ORDER SOLMODL
		//-------------------------------
		private void UDSOMODL(ModelOutParams m)
		{
			// Solves PARAM2^2*y'' + 2*PARAM2*PARAM3*y' + (y - pvSS) = PARAM1*(u - coSS) nominally
			// and with PARAM1, PARAM2 and PARAM3 each raised by its EPS, writing YN, YNKP, YNTP1
			// and YNTP2 at I+1. There is no lead term, so no previous input is tracked.
			double DELTCO;
			double COINT;
			double YINT;
			double SLOPEave;
			double YINTP2;
			double SLOPE1true;
			double SLOPE2true;
			double YF = 0;

			m.EPS1 = 0.000001 * System.Math.Abs(m.p.PARAM[1,m.KMOD]);
			if(m.EPS1 <= 0.0000000001) m.EPS1 = 0.0000000001;
			m.EPS2 = 0.000001 * System.Math.Abs(m.p.PARAM[2,m.KMOD]);
			if(m.EPS2 <= 0.0000000001) m.EPS2 = 0.0000000001;
			m.EPS3 = 0.000001 * System.Math.Abs(m.p.PARAM[3,m.KMOD]);
			if(m.EPS3 <= 0.0000000001) m.EPS3 = 0.0000000001;
			//------------------ True Slopes --------------------

			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			YINT = m.YN[m.I];
			// Reset of the carried previous output at the first stepped row, as in SOTLMODL.
			if(m.I == 2) m.YPRV2 = m.pvSS;
			// Example with h = 0.1, PARAM1 = PARAM2 = 1, PARAM3 = 0.5, coSS = pvSS = 0, y = y_prev
			// = 0 and u = 1: SLOPE1 = 1, trial YF = 0.01, SLOPE2 = 1 - 0.01 - 0.1 = 0.89, average
			// 0.945, so YF = 0.00945.
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1true = 1.0 / (m.p.PARAM[2,m.KMOD] * m.p.PARAM[2,m.KMOD]) * (m.p.PARAM[1,m.KMOD] * (COINT -m.coSS) - (YINT - m.pvSS) - 2.0 * m.p.PARAM[2,m.KMOD] * m.p.PARAM[3,m.KMOD] * (YINT-m.YPRV2) / m.TINTEG);
				YF = 2.0 * YINT - m.YPRV2 + m.TINTEG * m.TINTEG * SLOPE1true;
				SLOPE2true = 1.0 / (m.p.PARAM[2,m.KMOD] * m.p.PARAM[2,m.KMOD]) * (m.p.PARAM[1,m.KMOD] * (COINT+DELTCO -m.coSS) - (YF - m.pvSS) - 2.0 * m.p.PARAM[2,m.KMOD] * m.p.PARAM[3,m.KMOD] * (YF-YINT) / m.TINTEG);
				SLOPEave = (SLOPE1true + SLOPE2true) * 0.5;
				YF = 2.0 * YINT - m.YPRV2 + m.TINTEG * m.TINTEG * SLOPEave;
				COINT = COINT+DELTCO;
				m.YPRV2 = YINT;
				YINT = YF;
			}
			m.YN[m.I+1] = YF;
			//------- KB' + delta KP True Slopes --------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			YINTP2 = m.YNKP[m.I];
			if(m.I == 2) m.YKPRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1true = 1.0 / (m.p.PARAM[2,m.KMOD] * m.p.PARAM[2,m.KMOD]) * ((m.p.PARAM[1,m.KMOD]+m.EPS1) * (COINT -m.coSS) - (YINTP2 - m.pvSS) - 2.0 * m.p.PARAM[2,m.KMOD] * m.p.PARAM[3,m.KMOD] * (YINTP2-m.YKPRV2) / m.TINTEG);
				YF = 2.0 * YINTP2 - m.YKPRV2 + m.TINTEG * m.TINTEG * SLOPE1true;
				SLOPE2true = 1.0 / (m.p.PARAM[2,m.KMOD] * m.p.PARAM[2,m.KMOD]) * ((m.p.PARAM[1,m.KMOD]+m.EPS1) * (COINT+DELTCO -m.coSS) - (YF - m.pvSS) - 2.0 * m.p.PARAM[2,m.KMOD] * m.p.PARAM[3,m.KMOD] * (YF-YINTP2) / m.TINTEG);
				SLOPEave = (SLOPE1true + SLOPE2true) * 0.5;
				YF = 2.0 * YINTP2 - m.YKPRV2 + m.TINTEG * m.TINTEG * SLOPEave;
				COINT = COINT+DELTCO;
				m.YKPRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNKP[m.I+1] = YF;
			//------- 1/TAUI True Slopes -----------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			YINTP2 = m.YNTP1[m.I];
			if(m.I == 2) m.YP1PRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				// PARAM2 + EPS2 enters squared in the leading coefficient and again in the damping
				// term.
				SLOPE1true = 1.0 / ((m.p.PARAM[2,m.KMOD]+m.EPS2) * (m.p.PARAM[2,m.KMOD]+m.EPS2)) * (m.p.PARAM[1,m.KMOD] * (COINT -m.coSS) - (YINTP2 - m.pvSS) - 2.0 * (m.p.PARAM[2,m.KMOD]+m.EPS2) * m.p.PARAM[3,m.KMOD] * (YINTP2-m.YP1PRV2) / m.TINTEG);
				YF = 2.0 * YINTP2 - m.YP1PRV2 + m.TINTEG * m.TINTEG * SLOPE1true;
				SLOPE2true = 1.0 / ((m.p.PARAM[2,m.KMOD]+m.EPS2) * (m.p.PARAM[2,m.KMOD]+m.EPS2)) * (m.p.PARAM[1,m.KMOD] * (COINT+DELTCO -m.coSS) - (YF - m.pvSS) - 2.0 * (m.p.PARAM[2,m.KMOD]+m.EPS2) * m.p.PARAM[3,m.KMOD] * (YF-YINTP2) / m.TINTEG);
				SLOPEave = (SLOPE1true + SLOPE2true) * 0.5;
				YF = 2.0 * YINTP2 - m.YP1PRV2 + m.TINTEG * m.TINTEG * SLOPEave;
				COINT = COINT+DELTCO;
				m.YP1PRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNTP1[m.I+1] = YF;
			//--------- 1/TAUD True Slopes ------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			YINTP2 = m.YNTP2[m.I];
			if(m.I == 2) m.YP2PRV2 = m.pvSS;
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1true = 1.0 / (m.p.PARAM[2,m.KMOD] * m.p.PARAM[2,m.KMOD]) * (m.p.PARAM[1,m.KMOD] * (COINT -m.coSS) - (YINTP2 - m.pvSS) - 2.0 * m.p.PARAM[2,m.KMOD] * (m.p.PARAM[3,m.KMOD]+m.EPS3) * (YINTP2-m.YP2PRV2) / m.TINTEG);
				YF = 2.0 * YINTP2 - m.YP2PRV2 + m.TINTEG * m.TINTEG * SLOPE1true;
				SLOPE2true = 1.0 / (m.p.PARAM[2,m.KMOD] * m.p.PARAM[2,m.KMOD]) * (m.p.PARAM[1,m.KMOD] * (COINT+DELTCO -m.coSS) - (YF - m.pvSS) - 2.0 * m.p.PARAM[2,m.KMOD] * (m.p.PARAM[3,m.KMOD]+m.EPS3) * (YF-YINTP2) / m.TINTEG);
				SLOPEave = (SLOPE1true + SLOPE2true) * 0.5;
				YF = 2.0 * YINTP2 - m.YP2PRV2 + m.TINTEG * m.TINTEG * SLOPEave;
				COINT = COINT+DELTCO;
				m.YP2PRV2 = YINTP2;
				YINTP2 = YF;
			}
			m.YNTP2[m.I+1] = YF;
		}
		//-----------------------------------------
		//   FIRST ORDER SOLMODL
		//------------------------------------
		private void FO_forNonSS(ModelOutParams m)
		{
			// First-order model PARAM2*y' = PARAM1*(u - coSS) - (y - pvSS), stepped by an Euler
			// predictor and an averaged-slope corrector. Only the current output is needed, so no
			// history is kept in m.
			double DELTCO;
			double COINT;
			double SLOPE1;
			double SLOPE2;
			double YINT;
			double SLOPEave;
			double YINTP2;
			double YINTP1 = 0;
			double YNEW = 0;

			// The arrays are reference types, so writes through these locals land in m's own
			// arrays.
			int NUMLOOP = m.NUMLOOP;
			double TINTEG = m.TINTEG;
			int I = m.I;
			double[] YN = m.YN;
			double[] YNKP= m.YNKP;
			double[] YNTP1= m.YNTP1;
			double pvSS = m.pvSS;
			double coSS = m.coSS;
			double coNow = m.coNow;
			double coNext= m.coNext;


			m.EPS1 = 0.000001 * System.Math.Abs(m.p.PARAM[1,m.KMOD]);
			if(m.EPS1 <= 0.0000000001) m.EPS1 = 0.0000000001;
			m.EPS2 = 0.000001 * System.Math.Abs(m.p.PARAM[2,m.KMOD]);
			if(m.EPS2 <= 0.0000000001) m.EPS2 = 0.0000000001;

			// Read after the EPS values are set; the perturbed runs add EPS1 or EPS2 to these
			// copies.
			double PARAM1 = m.p.PARAM[1, m.KMOD];
			double PARAM2 = m.p.PARAM[2, m.KMOD];

			// ------------------------- True Model --------------------------------------------
			DELTCO = (coNext - coNow) / NUMLOOP;
			COINT = coNow;
			YINT = YN[I];
			// Example with PARAM1 = 2, PARAM2 = 10, coSS = pvSS = 0, y = 0, u = 1, TINTEG = 1 and
			// one substep: SLOPE1 = 0.2, trial 0.2, SLOPE2 = 0.18, average 0.19, so YN[I+1] =
			// 0.19.
			for(int i=1; i <= NUMLOOP; i++)
			{
				SLOPE1 = (PARAM1*(COINT - coSS) - (YINT - pvSS)) / PARAM2;
				YNEW = YINT + TINTEG * SLOPE1;
				SLOPE2=(PARAM1*(COINT+DELTCO - coSS) - (YNEW - pvSS))/ PARAM2;
				SLOPEave = (SLOPE1+SLOPE2)*0.5;
				YNEW = YINT + TINTEG * SLOPEave;
				COINT = COINT+DELTCO;
				YINT = YNEW;
			}
			// If NUMLOOP is zero or negative the loop is skipped and 0 is stored.
			YN[I+1] = YNEW;

			if(m.doSlopes)
			{
				// --------------------- KpStar and delta(KpStar) ----------------------------------
				DELTCO = (coNext - coNow) / NUMLOOP;
				COINT = coNow;
				YINTP2 = YNKP[I];
				for(int i=1; i <= NUMLOOP; i++)
				{
					SLOPE1 = ((PARAM1+m.EPS1)*(COINT - coSS) - (YINTP2 - pvSS)) / PARAM2;
					YINTP1 = YINTP2 + TINTEG * SLOPE1;
					SLOPE2= ((PARAM1+m.EPS1)*(COINT+DELTCO - coSS) - (YINTP1 - pvSS))/ PARAM2;
					SLOPEave = (SLOPE1+SLOPE2)*0.5;
					YINTP1 = YINTP2 + TINTEG * SLOPEave;
					COINT = COINT+DELTCO;
					YINTP2 = YINTP1;
				}
				YNKP[I+1] = YINTP1;

				// ---------------- 1/Tau1 + delta(1/Tau1) ---------------------------
				DELTCO = (coNext - coNow) / NUMLOOP;
				COINT = coNow;
				YINTP2 = YNTP1[I];
				for(int i=1; i <= NUMLOOP; i++)
				{
					SLOPE1 = (PARAM1*(COINT - coSS) - (YINTP2 - pvSS)) / (PARAM2+m.EPS2);
					YINTP1 = YINTP2 + TINTEG * SLOPE1;
					SLOPE2= (PARAM1*(COINT+DELTCO - coSS) - (YINTP1 - pvSS))/ (PARAM2+m.EPS2);
					SLOPEave = (SLOPE1+SLOPE2)*0.5;
					YINTP1 = YINTP2 + TINTEG * SLOPEave;
					COINT = COINT+DELTCO;
					YINTP2 = YINTP1;
				}
				YNTP1[I+1] = YINTP1;
			}
		}


		//---------------------------------------------------------
		//  FIRST ORD + INTEGRATOR IN WHICH COSS CAN BE ADJUSTED
		//--------------------------------------------------------
		private void FOint_withAdjustableCOSS(ModelOutParams m)
		{
			// Integrating model y' = PARAM1*(u - PARAM2), in which PARAM2 takes the place of coSS
			// as a fitted input offset and pvSS plays no part. The slope does not depend on y, so
			// the averaged step reduces to the trapezoid rule on the ramped input.
			double DELTCO;
			double COINT;
			double SLOPE1true;
			double SLOPE2true;
			double YINT;
			double SLOPEave;
			double YINTP2;
			double YINTP1 = 0;

			// These floors differ from the other models: EPS1 drops to 1e-13 when the scaled value
			// is at or below 1e-10, and EPS2 uses a factor of 1e-8.
			m.EPS1 = 0.000001 * System.Math.Abs(m.p.PARAM[1,m.KMOD]);
			if(m.EPS1 <= 0.0000000001) m.EPS1 = 0.0000000000001;
			m.EPS2 = 0.00000001 * System.Math.Abs(m.p.PARAM[2,m.KMOD]);
			if(m.EPS2 <= 0.0000000001) m.EPS2 = 0.0000000001;
			// ------------------------- True Model --------------------------------------------
			DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
			COINT = m.coNow;
			YINT = m.YN[m.I];
			// Example with PARAM1 = 0.5, PARAM2 = 3, u ramping from 4 to 6, TINTEG = 1 and one
			// substep: slopes 0.5 and 1.5 average to 1.0, so y rises by 1.0.
			for(int i=1; i <= m.NUMLOOP; i++)
			{
				SLOPE1true = m.p.PARAM[1,m.KMOD]*(COINT - m.p.PARAM[2,m.KMOD]);
				YINTP1 = YINT + m.TINTEG * SLOPE1true;
				SLOPE2true= m.p.PARAM[1,m.KMOD]*(COINT+DELTCO - m.p.PARAM[2,m.KMOD]);
				SLOPEave = (SLOPE1true+SLOPE2true)*0.5;
				YINTP1 = YINT + m.TINTEG * SLOPEave;
				COINT = COINT+DELTCO;
				YINT = YINTP1;
			}
			m.YN[m.I+1] = YINTP1;

			if(m.doSlopes)
			{
				//--------------------- KpStar and delta(KpStar) ----------------------------------
				DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
				COINT = m.coNow;
				YINTP2 = m.YNKP[m.I];
				for(int i=1; i <= m.NUMLOOP; i++)
				{
					SLOPE1true = (m.p.PARAM[1,m.KMOD]+m.EPS1)*(COINT - m.p.PARAM[2,m.KMOD]);
					YINTP1 = YINTP2 + m.TINTEG * SLOPE1true;
					SLOPE2true= (m.p.PARAM[1,m.KMOD]+m.EPS1)*(COINT+DELTCO - m.p.PARAM[2,m.KMOD]);
					SLOPEave = (SLOPE1true+SLOPE2true)*0.5;
					YINTP1 = YINTP2 + m.TINTEG * SLOPEave;
					COINT = COINT+DELTCO;
					YINTP2 = YINTP1;
				}
				m.YNKP[m.I+1] = YINTP1;

				//---------------- 1/Tau1 + delta(1/Tau1) ---------------------------
				DELTCO = (m.coNext - m.coNow) / m.NUMLOOP;
				COINT = m.coNow;
				YINTP2 = m.YNTP1[m.I];
				if(m.I == 2) m.YP1PRV2 = m.pvSS;
				for(int i=1; i <= m.NUMLOOP; i++)
				{
					// Raising PARAM2 by EPS2 lowers each slope by PARAM1*EPS2.
					SLOPE1true = m.p.PARAM[1,m.KMOD]*(COINT - (m.p.PARAM[2,m.KMOD] + m.EPS2));
					YINTP1 = YINTP2 + m.TINTEG * SLOPE1true;
					SLOPE2true= m.p.PARAM[1,m.KMOD]*(COINT+DELTCO - (m.p.PARAM[2,m.KMOD] + m.EPS2));
					SLOPEave = (SLOPE1true+SLOPE2true)*0.5;
					YINTP1 = YINTP2 + m.TINTEG * SLOPEave;
					COINT = COINT+DELTCO;
					YINTP2 = YINTP1;
				}
				m.YNTP1[m.I+1] = YINTP1;
			}

		}

		//--------------------------------------------------------
		//  KP* GSS Optimization - use only for models
		//   with adjustable COSS
		private void FOintCO_IG_Main(ModelOutParams m, out ModelOutParams Guess1)
		{

			// Nested golden-section search for KMOD 2, 13 and 14. The outer search moves PARAM[2]
			// within [-10, 10], and for each candidate KpStarGoldenSSE searches PARAM[1] and
			// returns the resulting SSE. All changes go to Guess1, a clone of m.
			if(m.KMOD != 2 && m.KMOD != 13 && m.KMOD != 14) throw new Exception("This function is not designed for this model type");

			bool Converged = false;
			double KstarLow = -10.0;
			double KstarHigh = 10.0;
			double K1, K2;
			double SSE1, SSE2;
			// Shrinking by 1/phi keeps one interior point valid, so each iteration needs only one
			// new SSE.
			const double invphi = 0.618033988749894848;

			Guess1 = m.Clone();
			// PARAM[5] is fixed before the search: 0 when IG is 1, otherwise 0.5.
			if(this.IG == 1)
			{
				Guess1.p.PARAM[5,Guess1.KMOD] = 0.0;
			}
			else
			{
				Guess1.p.PARAM[5,Guess1.KMOD] = 0.5;
			}

			// The first interior points are 10 - 20*0.618 = -2.36 and -10 + 12.36 = 2.36.
			K1 = KstarHigh - (KstarHigh - KstarLow) * invphi;
			K2 = KstarLow + (KstarHigh - KstarLow) * invphi;

			Guess1.p.PARAM[2,Guess1.KMOD] = K1;
			SSE1 = KpStarGoldenSSE(Guess1);
			Guess1.p.PARAM[2,Guess1.KMOD] = K2;
			SSE2 = KpStarGoldenSSE(Guess1);

			for(int i = 0; i < 50 && !Converged; i++)
			{
				// The side with the lower SSE keeps the minimum; e.g. shrinking to [-10, 2.36]
				// makes the old K1, -2.36, exactly the new K2, and only K1 = -5.28 is evaluated.
				if(SSE1 < SSE2){
					KstarHigh = K2;
					K2 = K1;
					SSE2 = SSE1;
					K1 = KstarHigh - (KstarHigh - KstarLow) * invphi;
					Guess1.p.PARAM[2,Guess1.KMOD] = K1;
					SSE1 = KpStarGoldenSSE(Guess1);
				}else{
					KstarLow = K1;
					K1 = K2;
					SSE1 = SSE2;
					K2 = KstarLow + (KstarHigh - KstarLow) * invphi;
					Guess1.p.PARAM[2,Guess1.KMOD] = K2;
					SSE2 = KpStarGoldenSSE(Guess1);
				}


				// The search stops once the two interior SSEs differ by under 0.001 after the
				// eleventh pass, or after 50 passes. PARAM[2] is then left at the last evaluated
				// K, which need not be the lower-SSE one, and the search assumes a single minimum
				// in the bracket.
				if ( Math.Abs(SSE1 - SSE2) < 0.001 && i> 10) Converged = true;
			}

		}

		//--------------------------------------
		//  Optimization of KpStar for fixed COSS
		//--------------------------------------
		private double KpStarGoldenSSE(ModelOutParams m)
		{
			// Golden-section search of PARAM[1] over [-100, 100] with every other parameter fixed.
			// It returns the mean of the two final interior SSEs and leaves PARAM[1] at the last
			// evaluated value.
			double b, c, d;
			double KpLow;
			double L1, L2;
			bool Converged = false;
			const double invphi = 0.618033988749894848;

			KpLow = -100.0;
			b = 100.0;
			// The first interior points are -23.6 and 23.6.
			c = b - (b - KpLow) * invphi;
			d = KpLow + (b - KpLow) * invphi;
			m.p.PARAM[1,m.KMOD] = c;
			L1 = GetSSE(m);
			m.p.PARAM[1,m.KMOD] = d;
			L2 = GetSSE(m);

			for(int i = 0; i < 50 && !Converged; i++)
			{
				// The killFit flag is polled every iteration and aborts by throwing.
				if( m.killFit) throw new Exception("Fit Killed");

				if(L1 < L2)
				{
					b = d;
					d = c;
					L2 = L1;
					c = b - (b - KpLow) * invphi;
					m.p.PARAM[1,m.KMOD] = c;
					L1 = GetSSE(m);
				}else{
					KpLow = c;
					c = d;
					L1 = L2;
					d = KpLow + (b - KpLow) * invphi;
					m.p.PARAM[1,m.KMOD] = d;
					L2 = GetSSE(m);
				}


				// Convergence needs an SSE gap under 0.001 and i > 9, one pass fewer than the
				// outer search.
				if ( Math.Abs(L1 - L2) < 0.001 && i> 9) Converged = true;
			}

			return (L1 + L2)/2.0;
		}

		private double GetSSE(ModelOutParams withTheseParams)
		{
			if( withTheseParams.KMOD != 2 && withTheseParams.KMOD != 13
				&& withTheseParams.KMOD != 14 && withTheseParams.KMOD != 15) throw new Exception("Model Not Supported by this function");
			double SSE = 0;
			double YP = 0;
			// A single scratch array is reused on every row.
			double[] AGMON = new double[7];

			for(int J = 1; J <= withTheseParams.NUMROW; J++)
			{
				if( withTheseParams.killFit) throw new Exception("Fit Killed");
				//----Calculate Output Pts
				double dT;
				// Row 1 has no earlier time, so it borrows the second interval; T must have
				// entries at 1 and 2.
				if(J == 1)
				{
					dT = this.T[2] - this.T[1];
				}else{
					dT = this.T[J] - this.T[J-1];
				}
				if(withTheseParams.KMOD == 2)
				{
					// For KMOD 2, substeps start at |PARAM[2]|/3, are cut to dT/2 if that reaches
					// dT, and TINTEG is recomputed so NUMLOOP substeps span dT exactly. E.g. dT =
					// 1 and PARAM[2] = 0.9 give 0.3, NUMLOOP 3 and TINTEG 0.333, while PARAM[2] =
					// 6 gives 2, cut to 0.5, with NUMLOOP 2.
					withTheseParams.TINTEG = System.Math.Abs(withTheseParams.p.PARAM[2,withTheseParams.KMOD]) / 3.0;
					if(withTheseParams.TINTEG >= dT)
						withTheseParams.TINTEG = dT / 2.0;
					withTheseParams.NUMLOOP = (int)(dT/withTheseParams.TINTEG);
					withTheseParams.TINTEG = dT/withTheseParams.NUMLOOP;
				}else{
					// Other models take one step per row.
					withTheseParams.TINTEG = dT;
					withTheseParams.NUMLOOP = 1;
				}
				withTheseParams.I = J;
				// Only the nominal output is scored, so the perturbed reruns are switched off.
				withTheseParams.doSlopes = false;

				if(withTheseParams.oldFit)
					MODELOUT(ref YP, AGMON,withTheseParams);
				else
					newMODELOUT(ref YP, AGMON, withTheseParams);

				// YP is passed by reference to the model call and its value after the call is what
				// gets scored.
				SSE += Math.Pow(YP - this.YR[J], 2.0);
			}
			return SSE;
		}

		//--------------------------------------
		//  Optimization of COSS
		//--------------------------------------
		private void FOintCO_COss_Golden(ModelOutParams m)
		{
			// Golden-section search of PARAM[2] over [-10, 10] for KMOD 13, 14 and 15, scored by
			// GetSSE with PARAM[1] unchanged. It uses the same shrink and stopping rule as
			// FOintCO_IG_Main plus a killFit check, and leaves PARAM[2] at the last evaluated
			// candidate.
			if(m.KMOD != 13 && m.KMOD != 14 && m.KMOD != 15) throw new Exception("This function is not designed for this model type");


			bool Converged = false;
			double KpLow = -10.0;
			double K1, K2;
			double Lo, Hi;
			const double invphi = 0.618033988749894848;

			double KpHi = 10.0;
			K1 = KpHi - (KpHi - KpLow) * invphi;
			K2 = KpLow + (KpHi - KpLow) * invphi;

			m.p.PARAM[2,m.KMOD] = K1;
			Lo = GetSSE(m);
			m.p.PARAM[2,m.KMOD] = K2;
			Hi = GetSSE(m);

			for(int i = 0; i < 50 && !Converged; i++)
			{
				if( m.killFit) throw new Exception("Fit Killed");

				if(Lo < Hi){
					KpHi = K2;
					K2 = K1;
					Hi = Lo;
					K1 = KpHi - (KpHi - KpLow) * invphi;
					m.p.PARAM[2,m.KMOD] = K1;
					Lo = GetSSE(m);
				}else{
					KpLow = K1;
					K1 = K2;
					Lo = Hi;
					K2 = KpLow + (KpHi - KpLow) * invphi;
					m.p.PARAM[2,m.KMOD] = K2;
					Hi = GetSSE(m);
				}


				if ( Math.Abs(Lo - Hi) < 0.001 && i> 10) Converged = true;
			}
		}

		//--------------------------------------
		//  Optimization of DeadTime for fixed COSS
		//--------------------------------------
		private void FOintCO_DeadTime_Golden(ModelOutParams m)
		{
			// Golden-section search of PARAM[5] for KMOD 13 and 14. The upper bound grows with the
			// row count, and PARAM[5] is left at the last evaluated candidate.
			if(m.KMOD != 13 && m.KMOD != 14) throw new Exception("This function is not designed for this model type");


			bool Converged = false;
			double Theta1Low = 0;
			double K1, K2;
			double Lo, Hi;

			double Theta1High = m.NUMROW / 2;
			const double invphi = 0.618033988749894848;

			K1 = Theta1High - (Theta1High - Theta1Low) * invphi;
			K2 = Theta1Low + (Theta1High - Theta1Low) * invphi;

			m.p.PARAM[5,m.KMOD] = K1;
			Lo = GetSSE(m);
			m.p.PARAM[5,m.KMOD] = K2;
			Hi = GetSSE(m);

			for(int i = 0; i < 50 && !Converged; i++)
			{
				if( m.killFit) throw new Exception("Fit Killed");

				if(Lo < Hi){
					Theta1High = K2;
					K2 = K1;
					Hi = Lo;
					K1 = Theta1High - (Theta1High - Theta1Low) * invphi;
					m.p.PARAM[5,m.KMOD] = K1;
					Lo = GetSSE(m);
				}else{
					Theta1Low = K1;
					K1 = K2;
					Lo = Hi;
					K2 = Theta1Low + (Theta1High - Theta1Low) * invphi;
					m.p.PARAM[5,m.KMOD] = K2;
					Hi = GetSSE(m);
				}


				// The SSE tolerance here, 0.0001, is ten times tighter than in the other searches.
				if ( Math.Abs(Lo - Hi) < 0.0001 && i> 10) Converged = true;
			}
		}

	}
}
