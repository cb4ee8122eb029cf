using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
    public class Robustness : UserControl
    {
        /// <summary>
        /// Calculates the amplitude ratio for the given PID on the FOPDT
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_fopdt(ref Data d)
        {
            double AR_fopdt;
            // Dead time changes only phase, never magnitude, so this ratio ignores thetap; the
            // sweep works by moving the crossover frequency. At omega·taup = 1 the ratio is kp/√2.
            AR_fopdt = d.kp / Math.Sqrt(1 + Math.Pow(d.omega * d.taup, 2));
            return AR_fopdt;
        }

        /// <summary>
        /// Calculates the Amplitude Ratio for the given PID on the FOPDT with Integator
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_fopdtint(ref Data d)
        {
            // Pure integrator with gain kp. taup is not used, and the ratio grows without bound as
            // omega falls to zero.
            return d.kp / d.omega;
        }

        /// <summary>
        /// Calculates the Amplitude Ratio for the given PID on the SOPDT with Integator
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_sopdtint(ref Data d)
        {
            // Integrator in series with a first-order lag.
            return d.kp / (d.omega * Math.Sqrt(1 + Math.Pow(d.omega * d.taup, 2)));
        }

        /// <summary>
        /// The IMC forms reuse kc, taui, taud and alpha for the IMC gain, time constant, dead time
        /// and response time constant. thetap is not read.
        /// </summary>
        private double AR_IMC_NonIntegrating(ref Data d)
        {
            double denom, lambda, G, H, magnitude;

            lambda = 1 - Math.Cos(d.omega);
            H = d.taud * Math.Sin(d.omega) + d.alpha * d.omega;
            denom = Math.Pow(lambda, 2) + Math.Pow(H, 2);
            G = (1 / d.kc) * (d.taui * H * d.omega + lambda) / denom;
            // G must be computed first, because this line replaces H, which G reads.
            H = (1 / d.kc) * (lambda * d.taui * d.omega - H) / denom;
            magnitude = Math.Sqrt(Math.Pow(G, 2) + Math.Pow(H, 2));
            return magnitude;
        }

        private double AR_IMC_Integrating(ref Data d)
        {
            double denom, lambda, G, H, magnitude;

            lambda = 1 - Math.Cos(d.omega);
            H = d.taud * Math.Sin(d.omega) + d.alpha * d.omega;
            denom = Math.Pow(lambda, 2) + Math.Pow(H, 2);
            G = (1 / (d.kc * d.imc_factor)) * (lambda - d.imc_factor * Math.Pow(d.omega, 2) * d.taup * lambda + d.imc_factor * d.omega * H + d.taup * d.omega * H) / denom;
            // G must be computed first, because this line replaces H, which G reads.
            H = (1 / (d.kc * d.imc_factor)) * (d.imc_factor * Math.Pow(d.omega, 2) * d.taup * H - H + d.imc_factor * d.omega * lambda + d.taup * d.omega * lambda) / denom;
            magnitude = Math.Sqrt(Math.Pow(G, 2) + Math.Pow(H, 2));
            return magnitude;
        }

        /// <summary>
        /// Amplitude Ratio for Proportional only Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pOnly(ref Data d)
        {
            return d.kc;
        }

        /// <summary>
        /// Amplitude Ratio for Type A (dependant) Proportional Integral Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_piDependent(ref Data d)
        {
            // Magnitude of kc(1 + 1/(jω·taui)). At omega·taui = 1 it is kc·√2.
            return d.kc / (d.omega * d.taui) * Math.Sqrt(1 + Math.Pow(d.omega * d.taui, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Type B (independant) Proportional Integral Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_piIndependent(ref Data d)
        {
            // taui acts as the integral gain here: this is the magnitude of kc + taui/(jω).
            return d.taui / d.omega * Math.Sqrt(1 + Math.Pow(d.omega * d.kc / d.taui, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Ideal Form Proportional Derivative Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pdIdeal(ref Data d)
        {
            // Magnitude of kc(1 + jω·taud), with no filter.
            return d.kc * Math.Sqrt(1 + Math.Pow(d.omega * d.taud, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Type B (independant) Proportional Derivative Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pdIndependent(ref Data d)
        {
            // taud acts as the derivative gain here: this is the magnitude of kc + jω·taud.
            return d.kc * Math.Sqrt(1 + Math.Pow(d.omega * d.taud / d.kc, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Ideal Form Proportional Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pdfIdeal(ref Data d)
        {
            // Series filter: the whole PD term is divided by a lag with time constant alpha·taud.
            return d.kc * Math.Sqrt((1 + Math.Pow(d.omega * d.taud, 2)) / (1 + Math.Pow(d.omega * d.alpha * d.taud, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Type B (Independant) Proportional Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pdfIndependent(ref Data d)
        {
            // In the independent form alpha is the filter time constant itself, not a multiple of
            // taud.
            return d.kc * Math.Sqrt((1 + Math.Pow(d.omega * d.taud / d.kc, 2)) / (1 + Math.Pow(d.omega * d.alpha, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Parallel Ideal Form Proportional Derivative Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pdfIdealParallel(ref Data d)
        {
            // The parallel filter acts only on the derivative term: kc(1 + τd s/(α τd s + 1))
            // combines to kc((α+1)τd s + 1)/(α τd s + 1).
            return d.kc * Math.Sqrt((1 + Math.Pow(d.omega * (d.alpha + 1) * d.taud, 2)) / (1 + Math.Pow(d.omega * d.alpha * d.taud, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Parallel Type B (Independant) Proportional Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pdfIndependentParallel(ref Data d)
        {
            return d.kc * Math.Sqrt((1 + Math.Pow(d.omega * (d.alpha + d.taud / d.kc), 2)) / (1 + Math.Pow(d.omega * d.alpha, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Ideal Form Proportional Integral Derivative Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidIdeal(ref Data d)
        {
            // Magnitude of kc(1 + 1/(jω·taui) + jω·taud), with the real and imaginary parts
            // collected over omega·taui.
            return d.kc / (d.omega * d.taui) * Math.Sqrt(Math.Pow(d.omega * d.omega * d.taui * d.taud - 1, 2) + Math.Pow(d.omega * d.taui, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Interacting Form Proportional Integral Derivative Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidInteracting(ref Data d)
        {
            // The interacting form is the PI part times the PD part, so the magnitudes multiply
            // and the phases add.
            return d.kc / (d.omega * d.taui) * Math.Sqrt(1 + Math.Pow(d.omega * d.taui, 2)) * Math.Sqrt(1 + Math.Pow(d.omega * d.taud, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Independant Form Proportional Integral Derivative Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidIndependent(ref Data d)
        {
            // taui and taud act as integral and derivative gains: this is the magnitude of kc +
            // taui/(jω) + jω·taud.
            return d.taui / d.omega * Math.Sqrt(Math.Pow(d.omega * d.omega * d.taud / d.taui - 1, 2) + Math.Pow(d.omega * d.kc / d.taui, 2));
        }

        /// <summary>
        /// Amplitude Ratio for Ideal Form Proportional Integral Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidfIdeal(ref Data d)
        {
            return d.kc / (d.omega * d.taui) * Math.Sqrt((Math.Pow(d.omega * d.omega * d.taui * d.taud - 1, 2) + Math.Pow(d.omega * d.taui, 2)) / (1 + Math.Pow(d.omega * d.alpha * d.taud, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Interacting Form Proportional Integral Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidfInteracting(ref Data d)
        {
            return d.kc * Math.Sqrt(1 + Math.Pow(d.omega * d.taui, 2)) / (d.omega * d.taui) * Math.Sqrt((1 + Math.Pow(d.omega * d.taud, 2)) / (1 + Math.Pow(d.omega * d.alpha * d.taud, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Independant Form Proportional Integral Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidfIndependent(ref Data d)
        {
            return d.taui / d.omega * Math.Sqrt((Math.Pow(d.omega * d.omega * d.taud / d.taui - 1, 2) + Math.Pow(d.omega * d.kc / d.taui, 2)) / (1 + Math.Pow(d.omega * d.alpha, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Parallel Ideal Form Proportional Integral Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidfIdealParallel(ref Data d)
        {
            return d.kc / (d.omega * d.taui) * Math.Sqrt((Math.Pow(d.omega * d.omega * (d.alpha + 1) * d.taui * d.taud - 1, 2) + Math.Pow(d.omega * (d.taui + d.alpha * d.taud), 2)) / (1 + Math.Pow(d.omega * d.alpha * d.taud, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Parallel Interacting Form Proportional Integral Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidfInteractingParallel(ref Data d)
        {
            return d.kc * Math.Sqrt(1 + Math.Pow(d.omega * d.taui, 2)) / (d.omega * d.taui) * Math.Sqrt((1 + Math.Pow(d.omega * (d.alpha + 1) * d.taud, 2)) / (1 + Math.Pow(d.omega * d.alpha * d.taud, 2)));
        }

        /// <summary>
        /// Amplitude Ratio for Parallel Independant Form Proportional Integral Derivative Filtered Control Style PID
        /// </summary>
        /// <param name="d">the data structure which holds all the input</param>
        /// <returns>the amplitude ratio</returns>
        private double AR_pidfIndependentParallel(ref Data d)
        {
            return d.taui / d.omega * Math.Sqrt((Math.Pow(d.omega * d.omega * (d.kc * d.alpha + d.taud) / d.taui - 1, 2) + Math.Pow(d.omega * (d.kc / d.taui + d.alpha), 2)) / (1 + Math.Pow(d.omega * d.alpha, 2)));
        }

        private double PA_fopdt(ref Data d)
        {
            // Lag phase plus the dead time phase -omega·thetap in radians, the only place thetap
            // enters.
            return -Math.Atan(d.omega * d.taup) - d.omega * d.thetap;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID on the FOPDT with Integrating
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_fopdtint(ref Data d)
        {
            // The integrator contributes a fixed -π/2.
            return -Math.PI / 2 - d.omega * d.thetap;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID on the SOPDT with Integrating
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_sopdtint(ref Data d)
        {
            return -Math.PI / 2 - Math.Atan(d.omega * d.taup) - d.omega * d.thetap;
        }

        private double PA_IMC_NonIntegrating(ref Data d)
        {
            double denom, lambda, G, H, angle;

            lambda = 1 - Math.Cos(d.omega);
            H = d.taud * Math.Sin(d.omega) + d.alpha * d.omega;
            denom = Math.Pow(lambda, 2) + Math.Pow(H, 2);
            G = (1 / d.kc) * (d.taui * H * d.omega + lambda) / denom;
            // G must be computed first, because this line replaces H, which G reads.
            H = (1 / d.kc) * (lambda * d.taui * d.omega - H) / denom;
            angle = Math.Atan(H / G);
            return angle;
        }

        private double PA_IMC_Integrating(ref Data d)
        {
            double denom, lambda, G, H, angle;

            lambda = 1 - Math.Cos(d.omega);
            H = d.taud * Math.Sin(d.omega) + d.alpha * d.omega;
            denom = Math.Pow(lambda, 2) + Math.Pow(H, 2);
            G = (1 / (d.kc * d.imc_factor)) * (lambda - d.imc_factor * Math.Pow(d.omega, 2) * d.taup * lambda + d.imc_factor * d.omega * H + d.taup * d.omega * H) / denom;
            // G must be computed first, because this line replaces H, which G reads.
            H = (1 / (d.kc * d.imc_factor)) * (d.imc_factor * Math.Pow(d.omega, 2) * d.taup * H - H + d.imc_factor * d.omega * lambda + d.taup * d.omega * lambda) / denom;
            angle = Math.Atan(H / G);
            return angle;
        }

        private double PA_pOnly(ref Data d)
        {
            // Proportional action adds no phase, so the crossover is set by the process alone.
            return 0;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Type A, Dependant) on a PI controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_piDependent(ref Data d)
        //omega is the only independant variable in the equation, the rest of the numbers are given.
        {
            return Math.Atan(d.omega * d.taui) - Math.PI / 2;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Type B, Independant) on a PI controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_piIndependent(ref Data d)
        {
            return Math.Atan(d.omega * d.kc / d.taui) - Math.PI / 2;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Ideal) on a PD controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pdIdeal(ref Data d)
        {
            return Math.Atan(d.omega * d.taud);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Type B, Independant) on a PD controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pdIndependent(ref Data d)
        {
            return Math.Atan(d.omega * d.taud / d.kc);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Ideal) on a Filtered PD controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pdfIdeal(ref Data d)
        {
            return Math.Atan(d.omega * d.taud) - Math.Atan(d.omega * d.alpha * d.taud);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Type B, Independant) on a Filtered PD controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pdfIndependent(ref Data d)
        {
            return Math.Atan(d.omega * d.taud / d.kc) - Math.Atan(d.omega * d.alpha);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Type A, Ideal) on a Parallel Filtered PD controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pdfIdealParallel(ref Data d)
        {
            return Math.Atan(d.omega * (d.alpha + 1) * d.taud) - Math.Atan(d.omega * d.alpha * d.taud);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Type B, Independant) on a Parallel Filtered PD controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pdfIndependentParallel(ref Data d)
        {
            return Math.Atan(d.omega * (d.alpha + d.taud / d.kc)) - Math.Atan(d.omega * d.alpha);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Ideal) on a PID controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidIdeal(ref Data d)
        {
            return Math.Atan(d.omega * d.taud - 1 / (d.omega * d.taui));
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Interacting) on a PID controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidInteracting(ref Data d)
        {
            // Sum of the PI and PD phases.
            return Math.Atan(d.omega * d.taui) + Math.Atan(d.omega * d.taud) - Math.PI / 2;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Independant) on a PID controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidIndependent(ref Data d)
        {
            return Math.Atan(1 / d.kc * (d.omega * d.taud - d.taui / d.omega));
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Ideal) on a filtered PID controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidfIdeal(ref Data d)
        {
            return Math.Atan(d.omega * d.taud - 1 / (d.omega * d.taui)) - Math.Atan(d.omega * d.alpha * d.taud);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Interacting) on a filtered PID controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidfInteracting(ref Data d)
        {
            return Math.Atan(d.omega * d.taui) + Math.Atan(d.omega * d.taud) - Math.Atan(d.omega * d.alpha * d.taud) - Math.PI / 2;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Independant) on a filtered PID controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidfIndependent(ref Data d)
        {
            return Math.Atan(1 / d.kc * (d.omega * d.taud - d.taui / d.omega)) - Math.Atan(d.omega * d.alpha);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Ideal) on a parallel filtered PID
        /// controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidfIdealParallel(ref Data d)
        {
            return Math.Atan((d.omega * d.omega * (d.alpha + 1) * d.taui * d.taud - 1) / (d.omega * (d.taui + d.alpha * d.taud))) - Math.Atan(d.omega * d.alpha * d.taud);
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Interacting) on a parallel filtered PID
        /// controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidfInteractingParallel(ref Data d)
        {
            return Math.Atan(d.omega * d.taui) + Math.Atan(d.omega * (d.alpha + 1) * d.taud) - Math.Atan(d.omega * d.alpha * d.taud) - Math.PI / 2;
        }

        /// <summary>
        /// Calculates the Phase Angle for the given PID (Independant) on a parallel filtered PID
        /// controller
        /// </summary>
        /// <param name="d">The model's params</param>
        private double PA_pidfIndependentParallel(ref Data d)
        {
            return Math.Atan((d.omega * d.omega * (d.kc * d.alpha + d.taud) - d.taui) / (d.omega * (d.kc + d.alpha * d.taui))) - Math.Atan(d.omega * d.alpha);
        }

        /// <summary>
        /// Process and controller functions share these signatures so tester and nyquist can pick
        /// one of each.
        /// </summary>
        private delegate double PhaseAngle(ref Data PAData);
        private delegate double AmpliduteRatio(ref Data ARData);

        /// <summary>
        /// Report draws on white; Standard uses the control's BackColor.
        /// </summary>
        public enum DisplyStyles
        {
            Standard,
            Report
        }

        /// <summary>
        /// Holds every input of the AR and PA functions. omega is overwritten before each
        /// evaluation.
        /// </summary>
        private class Data
        {
            public double kp = 1;
            public double taup = 1;
            public double thetap = 1;
            public double kc = 1;
            public double taui = 1;
            public double taud = 1;
            public double alpha = 1;
            /// <summary>
            /// Nothing in this class assigns imc_factor, so the integrating IMC forms always use
            /// 100.
            /// </summary>
            public double imc_factor = 100;
            public double omega = 1;
        }

        /// <summary>
        /// Returns the count of valid columns in output, where row 0 is the dead time ratio and row
        /// 1 is the gain margin. Throws for an unknown time unit, or for an unknown style index
        /// when showPID is set.
        /// </summary>
        public int tester(ControllerSpecification.pid _PID, ControllerSpecification.pid.TuningMap RawTunings, int PIDIndex, out double[,] output, out double minDist)
        //Calculate the frequency domain parameters for the amplitude ratio and phase angle for the given PID setting
        //  on the inputed open-loop model
        //  I/O:
        //    - IN -> _PID: the model and controller to use
        //         -> RawTunings: the tunings for each control style
        //         -> PIDIndex: which pid form is being analized
        //    - OUT -> output: the output, an array of x and y coordinates for the iterated frequency
        //          -> minDist: the closest point to (1,1), used to determine how far away the tuning was from critically damped
        {
            //----------------------------
            //   Local Variable Initializing
            //----------------------------
            double alpha, gain, ND, RT;
            if (!_PID.CurrentController.showPID)
            {
                // Index 4 (Existing) uses the existing IMC info; every other index uses the
                // recommended one.
                ControllerSpecification.pid.IMCParams info = (ControllerSpecification.pid.IMCParams)((PIDIndex == 4) ? _PID.CurrentController.ExistingTuningInfo : _PID.CurrentController.RecommendedTuningInfo);
                // A gain not given in percent of span is divided by the PV span over the CO span.
                // PV 0 to 200 and CO 0 to 100 give a divisor of 2, so a gain of 4 becomes 2.
                gain = info.Gain / (info.GainInPercentSpan ? 1 : ((_PID.PVMax - _PID.PVMin) / (_PID.COMax - _PID.COMin)));
                // Times are held in seconds and converted to the data time unit below; 120 s with
                // Min gives 2. TimeSpan.FromSeconds rounds to the nearest millisecond.
                var dtConst = TimeSpan.FromSeconds(info.TimeConst);
                var dtDeadTime = TimeSpan.FromSeconds(info.DeadTime);
                var dtRespTC = TimeSpan.FromSeconds(info.RespTC);

                // In this mode ND, RT and alpha carry the IMC time constant, dead time and
                // response time constant, and end up in taui, taud and alpha of Data.
                switch (_PID.DataTimeUnits)
                {
                    case Enums.Modeling.TimeUnits.Hr:
                        ND = dtConst.TotalHours;
                        RT = dtDeadTime.TotalHours;
                        alpha = dtRespTC.TotalHours;
                        break;
                    case Enums.Modeling.TimeUnits.Min:
                        ND = dtConst.TotalMinutes;
                        RT = dtDeadTime.TotalMinutes;
                        alpha = dtRespTC.TotalMinutes;
                        break;
                    case Enums.Modeling.TimeUnits.Sec:
                        ND = dtConst.TotalSeconds;
                        RT = dtDeadTime.TotalSeconds;
                        alpha = dtRespTC.TotalSeconds;
                        break;
                    case Enums.Modeling.TimeUnits.mSec:
                        ND = dtConst.TotalMilliseconds;
                        RT = dtDeadTime.TotalMilliseconds;
                        alpha = dtRespTC.TotalMilliseconds;
                        break;
                    default:
                        throw new Exception("shouldn't be here");
                }
            }
            else
            {
                switch (PIDIndex)
                {
                    case 0: //P-only
                        // Tunings are narrowed to float here, so they carry single precision into
                        // the double math.
                        gain = (float)RawTunings.pOnlyKc;
                        ND = 0;
                        RT = 0;
                        alpha = 0;
                        break;
                    case 1: //PI
                        gain = (float)RawTunings.PIKc;
                        ND = (float)RawTunings.PITauI;
                        RT = 0;
                        alpha = 0;
                        break;
                    case 2: //PID
                        gain = (float)RawTunings.PIDKc;
                        ND = (float)RawTunings.PIDTauI;
                        RT = (float)RawTunings.PIDTauD;
                        alpha = 0;
                        break;
                    case 3: //PID w filter
                        gain = (float)RawTunings.PIDfKc;
                        ND = (float)RawTunings.PIDfTauI;
                        RT = (float)RawTunings.PIDfTauD;
                        alpha = (float)RawTunings.PIDfAlpha;
                        break;
                    case 4: //Existing
                        gain = (float)RawTunings.UserKc;
                        ND = (float)RawTunings.UserTauI;
                        RT = (float)RawTunings.UserTauD;
                        alpha = (float)RawTunings.UserAlpha;
                        break;
                    case 5: //IMC
                        // IMC reads the same User tunings as Existing.
                        gain = (float)RawTunings.UserKc;
                        ND = (float)RawTunings.UserTauI;
                        RT = (float)RawTunings.UserTauD;
                        alpha = (float)RawTunings.UserAlpha;
                        break;
                    default:
                        throw new Exception("Un-Recognized control style");
                }
            }
            // Infinite inputs are zeroed here, including float casts above that overflow. NaN
            // passes through unchanged.
            if (double.IsInfinity(gain)) gain = 0;
            if (double.IsInfinity(ND)) ND = 0;
            if (double.IsInfinity(RT)) RT = 0;
            if (double.IsInfinity(alpha)) alpha = 0;
            var pidForm = _PID.CurrentController.PIDForm;
            var filterForm = _PID.CurrentController.FilterForm;
            // Params holds gain, time constant and dead time in that order. thetap is scaled by
            // the dead time ratio for each sample.
            double Kp = _PID.Params[0];
            double taup = _PID.Params[1];
            double thetap = _PID.Params[2];
            minDist = double.MaxValue;

            //----------------------------
            //  Function variable initializing
            //----------------------------
            Data d = new Data(); //holds all the data for calculating the frequency
            PhaseAngle processPA; //pointer to the model's phase angle function
            AmpliduteRatio processAR; //pointer to the model's amplitude ratio function
            PhaseAngle PA; //pointer to the appropriate phase angle function
            AmpliduteRatio AR; //pointer to the appropriate amplitude ratio function
            int i; //index for the iteration
            double c = 0; //current guess at where degrees = 180, used to end the loop
            double a = double.MaxValue;
            double b = 0.0001; //the two frequencies that bracket the phase crossing
            double valueA, valueB; //the values of the equation at the two frequencies
            int halfsections = 0; //used to track the number of times the section was halved in the numeric equation solving
            int j = 0;

            //----------------------------
            //   Initializing
            //----------------------------
            d.kc = gain;
            if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT && _PID.CurrentController.showPID)
            {
                // In the independent form taui and taud act as integral and derivative gains, as
                // the independent AR and PA formulas show, so they take the sign of kc. A kc of
                // zero makes kc / |kc| NaN, and both become NaN.
                d.taui = ND * d.kc / Math.Abs(d.kc);
                d.taud = RT * d.kc / Math.Abs(d.kc);
            }
            else
            {
                d.taui = ND;
                d.taud = RT;
            }
            d.alpha = alpha;
            d.kp = Kp;
            d.taup = taup;
            // FOPDTint and FOPDTintCO use the pure integrator, SOPDTintCO uses the integrator with
            // lag, and every other model order uses the plain FOPDT.
            if (_PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTint || _PID.ModelOrder == Enums.Modeling.ModelTypes.FOPDTintCO)
            {
                processPA = PA_fopdtint;
                processAR = AR_fopdtint;
            }
            else if (_PID.ModelOrder == Enums.Modeling.ModelTypes.SOPDTintCO)
            {
                processPA = PA_sopdtint;
                processAR = AR_sopdtint;
            }
            else
            {
                processPA = PA_fopdt;
                processAR = AR_fopdt;
            }
            // Existing tunings are mapped to a style by which terms are non-zero. Without an
            // integral term they become P-only (0), PD (12) or filtered PD (13). With an integral
            // term they become PI (1) if there is no derivative, PID (2) if there is no filter,
            // otherwise PID with filter (3). The new index also drives the P-only stop check in
            // the sweep.
            if (PIDIndex == 4 && _PID.CurrentController.showPID) //this maps system's output into the correct control style.
            {
                if (ND == 0) //can't be interacting
                {
                    if (RT != 0 && alpha != 0) //filtered
                        PIDIndex = 13;
                    else if (RT != 0) //PD
                        PIDIndex = 12;
                    else //P Only
                        PIDIndex = 0;
                }
                else if (RT == 0) PIDIndex = 1; //PI Ideal
                else if (alpha == 0) //pid
                    PIDIndex = 2;
                else //pidf
                    PIDIndex = 3;
            }
            // Without showPID the IMC formulas are used for every style index, and the integrating
            // variant only for SOPDTintCO.
            if (!_PID.CurrentController.showPID)
            {
                if (_PID.ModelOrder == Enums.Modeling.ModelTypes.SOPDTintCO)
                {
                    AR = AR_IMC_Integrating;
                    PA = PA_IMC_Integrating;
                }
                else
                {
                    AR = AR_IMC_NonIntegrating;
                    PA = PA_IMC_NonIntegrating;
                }
            }
            else if (PIDIndex == 0) //P-Only
            {
                AR = AR_pOnly;
                PA = PA_pOnly;
            }
            else if (PIDIndex == 2) //PID
            {
                if (pidForm == Enums.PIDSpec.PidForms.INTERACTING)
                {
                    AR = AR_pidInteracting;
                    PA = PA_pidInteracting;
                }
                else if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                {
                    AR = AR_pidIndependent;
                    PA = PA_pidIndependent;
                }
                else
                {
                    AR = AR_pidIdeal;
                    PA = PA_pidIdeal;
                }
            }
            else if (PIDIndex == 3) //PID - Filter
            {
                if (filterForm == Enums.PIDSpec.FilterForms.PARALLEL)
                {
                    if (pidForm == Enums.PIDSpec.PidForms.INTERACTING)
                    {
                        AR = AR_pidfInteractingParallel;
                        PA = PA_pidfInteractingParallel;
                    }
                    else if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                    {
                        AR = AR_pidfIndependentParallel;
                        PA = PA_pidfIndependentParallel;
                    }
                    else
                    {
                        AR = AR_pidfIdealParallel;
                        PA = PA_pidfIdealParallel;
                    }
                }
                else
                {
                    if (pidForm == Enums.PIDSpec.PidForms.INTERACTING)
                    {
                        AR = AR_pidfInteracting;
                        PA = PA_pidfInteracting;
                    }
                    else if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                    {
                        AR = AR_pidfIndependent;
                        PA = PA_pidfIndependent;
                    }
                    else
                    {
                        AR = AR_pidfIdeal;
                        PA = PA_pidfIdeal;
                    }
                }
            }
            else if (PIDIndex == 12) //PD
            {
                if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                {
                    AR = AR_pdIndependent;
                    PA = PA_pdIndependent;
                }
                else
                {
                    AR = AR_pdIdeal;
                    PA = PA_pdIdeal;
                }
            }
            else if (PIDIndex == 13) //PD-Filter
            {
                if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                {
                    if (filterForm == Enums.PIDSpec.FilterForms.PARALLEL)
                    {
                        AR = AR_pdfIndependentParallel;
                        PA = PA_pdfIndependentParallel;
                    }
                    else
                    {
                        AR = AR_pdfIndependent;
                        PA = PA_pdfIndependent;
                    }
                }
                else
                {
                    if (filterForm == Enums.PIDSpec.FilterForms.PARALLEL)
                    {
                        AR = AR_pdfIdealParallel;
                        PA = PA_pdfIdealParallel;
                    }
                    else
                    {
                        AR = AR_pdfIdeal;
                        PA = PA_pdfIdeal;
                    }
                }
            }
            else //PI
            {
                // Every index other than 0, 2, 3, 12 and 13 lands here, including 1 and 5.
                if (pidForm == Enums.PIDSpec.PidForms.INDEPENDENT)
                {
                    AR = AR_piIndependent;
                    PA = PA_piIndependent;
                }
                else
                {
                    AR = AR_piDependent;
                    PA = PA_piDependent;
                }
            }

            //----------------------------
            //   Calculate the equations
            //----------------------------
            output = new double[2, 500];
            // Each pass sweeps the actual/modeled dead time ratio upward from 1 in steps of
            // 1/zoom. Zoom only takes the values 10, 100 and 1000. A later pass runs only when an
            // earlier one ends early, and it overwrites output starting again from index 0.
            for (double zoom = 10; zoom < 10000; zoom *= 10)
            {
                double current_dist = double.MaxValue;
                for (int r = 0; r < 500; r++)
                {
                    // divfac is the actual/modeled dead time ratio. With zoom 10, r = 0 gives 1.0,
                    // r = 150 gives 16.0 and r = 151 gives 16.1, which trips the stop below.
                    double divfac = System.Convert.ToDouble(r) / zoom + 1;
                    d.thetap = thetap * divfac;
                    j = 0;
                    // The bracket is reset for every sample because each new dead time moves the
                    // phase crossover frequency.
                    a = 100;
                    b = 0.0001; //a wave does exist in this big of a range probabley
                    // Widen the bracket tenfold at each end until the phase sum changes sign, at
                    // most 10 times, reaching up to 1e12 and down to 1e-14. After the tenth
                    // widening the loop exits even if both ends still share a sign, and the
                    // bisection runs on that bracket anyway.
                    while (true)
                    {
                        d.omega = a;
                        // The sum is zero where the open-loop phase, process plus controller,
                        // reaches -π, which is the phase crossover.
                        valueA = processPA(ref d) + PA(ref d) + Math.PI;
                        d.omega = b;
                        valueB = processPA(ref d) + PA(ref d) + Math.PI;
                        if (!((valueA * valueB > 0) && j < 10)) break;
                        a *= 10.0;
                        b /= 10.0;
                        j++;
                    }
                    //geometric series algorithm style bisecting.  Maximum of 0.5^200 difference.  So far the slowest operation
                    //of the program, uses 95% of processing power
                    bool found = false;
                    // Bisection stops after 200 halvings or once the phase sum is within 0.01 rad
                    // of zero. Either way d.omega keeps the last midpoint, and the amplitude ratio
                    // below is evaluated there.
                    for (i = 0; i < 200 && !found; i++)
                    {
                        d.omega = (a + b) / 2;
                        c = processPA(ref d) + PA(ref d) + Math.PI;
                        halfsections++;
                        if (Math.Abs(c) < 0.01)
                        {
                            found = true; //looks like this actually speeds things up
                            d.omega = (a + b) / 2; //we don't need to do the division because we would just do it again
                        }

                        // Replace whichever endpoint has the same sign as c, so the two ends keep
                        // opposite signs. Only valueA is read to decide which side that is.
                        if (c > 0)
                        {
                            if (valueA > 0)
                            {
                                valueA = c;
                                a = d.omega; //avoid the search b actually doing another AR and PA call
                            }
                            else
                            {
                                valueB = c;
                                b = d.omega;
                            }
                        }
                        else
                        {
                            if (valueA < 0)
                            {
                                valueA = c;
                                a = d.omega;
                            }
                            else
                            {
                                valueB = c;
                                b = d.omega;
                            }
                        }
                    }

                    //now we have our frequency, and every other parameter is already loaded, so we just plot it and increment by a small increment
                    //  that increment is too small to actually be shown on screen, and its not our fault that we are running this thing so much
                    double ans = AR(ref d) * processAR(ref d);
                    // ans is the open-loop amplitude ratio at the phase crossover. x = 1/ans is
                    // the factor the process gain can grow by before the loop becomes unstable at
                    // this dead time ratio; ans = 0.25 gives x = 4.
                    double x = 1 / ans;
                    // This is the distance from the nominal point (1, 1), where both ratios equal
                    // the model. At r = 0 divfac is 1, so it reduces to |x - 1|.
                    double distance = Math.Sqrt((x - 1) * (x - 1) + (divfac - 1) * (divfac - 1));
                    // Only the r = 0 sample can be negative. There, x < 1 means the loop is
                    // already unstable with the modeled dead time. x = 0.8 gives -0.2, and since
                    // every later distance is non-negative, minDist ends at -0.2.
                    if (x < 1 && r == 0) distance = -distance; //Negitive if its far out of the unstable region
                    if (distance < minDist) minDist = distance;
                    output[0, r] = divfac;
                    output[1, r] = x; //1/Ms^2, is not sqrted in the program though, to inverse we don't need sqrt
                    // Stops once divfac passes 16, the largest zoom range, or for P-only once two
                    // consecutive gain margins are exactly equal. The sample just written at this
                    // r is not counted.
                    if ((PIDIndex == 0 && x == current_dist) || (divfac > 16))
                    { //if P only style is being used and the control style has been reached, we don't need to find any more
                        // r = 600 only ends the inner loop, so the next zoom pass repeats the
                        // sweep with a step ten times finer. Otherwise r is the number of valid
                        // samples, indices 0 to r-1, and a normal run at zoom 10 returns 151.
                        if (r < 20) r = 600;
                        //goes out of the other loops and ensures the modified zoom isn't used again
                        else return r; //ends the subroutine
                    }
                    // current_dist starts at double.MaxValue on each pass, so the equality test
                    // cannot fire at r = 0 unless x itself is MaxValue.
                    current_dist = x;
                }
            }
            //desired output is: P-Only, PI, PID, PID-F, and PI-F with corisponding points for the z plane with eta vs N (mapping where the critical damp for the given eta is)
            return 500;

        }

        /// <summary>
        /// PIDForm 1 is interacting, 2 is independent and anything else is ideal. FilterForm 1 is
        /// parallel, and SysIndex 12 is the integrating model. Fills 1000 real and imaginary points
        /// of the open-loop response.
        /// </summary>
        public void nyquist(double kp, double taup, double thetap, double kc, double taui, double taud, double alpha, int PIDIndex, int SysIndex, int PIDForm, int FilterForm, ref float[] outputX, ref float[] outputY)
        {
            int j;
            Data d = new Data();
            PhaseAngle processPA;
            AmpliduteRatio processAR;
            PhaseAngle PA;
            AmpliduteRatio AR;
            d.kc = kc;
            // Independent gains take the sign of kc, as in tester; a kc of zero gives NaN.
            if (PIDForm == 2)
            {
                d.taui = taui * d.kc / Math.Abs(d.kc);
                d.taud = taud * d.kc / Math.Abs(d.kc);
            }
            else { d.taui = taui; d.taud = taud; }
            d.alpha = alpha;
            d.kp = kp;
            d.taup = taup;
            d.thetap = thetap;
            if (SysIndex == 12)
            {
                processPA = PA_fopdtint;
                processAR = AR_fopdtint;
                // The integrating model's gain is kp divided by taup.
                d.kp /= d.taup;
            }
            else
            {
                processPA = PA_fopdt;
                processAR = AR_fopdt;
            }


            if (PIDIndex == 0) //Pure P-Control
            {
                AR = AR_pOnly;
                PA = PA_pOnly;
            }
            else if (PIDIndex == 2) //PID
            {
                if (PIDForm == 1)
                {
                    AR = AR_pidInteracting;
                    PA = PA_pidInteracting;
                } //Interacting PID
                else if (PIDForm == 2)
                {
                    AR = AR_pidIndependent;
                    PA = PA_pidIndependent;
                } //Independant PID
                else
                {
                    AR = AR_pidIdeal;
                    PA = PA_pidIdeal;
                } //Ideal PID
            }
            else if (PIDIndex == 3) //PID - Filter
            {
                if (FilterForm == 1)
                {
                    if (PIDForm == 1)
                    {
                        AR = AR_pidfInteractingParallel;
                        PA = PA_pidfInteractingParallel;
                    } //Interacting filtered PID - Parallel
                    else if (PIDForm == 2)
                    {
                        AR = AR_pidfIndependentParallel;
                        PA = PA_pidfIndependentParallel;
                    }
                    else
                    {
                        AR = AR_pidfIdealParallel;
                        PA = PA_pidfIdealParallel;
                    }
                }
                else
                {
                    if (PIDForm == 1)
                    {
                        AR = AR_pidfInteracting;
                        PA = PA_pidfInteracting;
                    }//Interacting filtered PID - Series (normal)
                    else if (PIDForm == 2)
                    {
                        AR = AR_pidfIndependent;
                        PA = PA_pidfIndependent;
                    }
                    else
                    {
                        AR = AR_pidfIdeal;
                        PA = PA_pidfIdeal;
                    } //Ideal filtered PID - Series (normal)
                }
            }
            else //PI
            {
                if (PIDForm == 2)
                {
                    AR = AR_piIndependent;
                    PA = PA_piIndependent;
                } //independant PI
                else
                {
                    AR = AR_piDependent;
                    PA = PA_piDependent;
                } //dependant Pi
            }


            outputX = new float[1000];
            outputY = new float[1000]; //float goes to +/- 3.4*10^38
            // omega runs from 0 to 0.99 in steps of 0.01 over the first 100 points, then j/10 - 9
            // from 1.0 up to 90.9, so the two ranges join at 1.0.
            for (j = 0; j < 1000; j++)
            {
                //2π --- sec or min
                if (j < 100) d.omega = (j) / 100.0; //this for loops uses the 2π unit (freq) because if we order by Period it runs out of 1000 points before nyquist's end
                else d.omega = j / 10.0 - 9; //0.01=.1π, 0.1=π, 1.0=10π where π=2π/min
                                             //  also nyquist component starts out as a point since its semi-log
                double mag = AR(ref d) * processAR(ref d);
                double phase = PA(ref d) + processPA(ref d);
                float realcomp = (float)(mag * Math.Cos(phase));
                // Infinite parts become -99999, the value Draw sets as the plot's null value. They
                // come from omega = 0 in forms that divide by it, or from a float cast of a double
                // beyond about 3.4e38. NaN is not replaced.
                if (float.IsInfinity(realcomp)) realcomp = -99999;
                outputX[j] = realcomp; //real component
                realcomp = (float)(mag * Math.Sin(phase));
                if (float.IsInfinity(realcomp)) realcomp = -99999;
                outputY[j] = realcomp; //imaginary component
            } //gets around the NaN errors
        }

        /// <summary>
        /// Axis maximum of 2, 4, 8 or 16 on both ratios.
        /// </summary>
        public enum ZoomLevels
        {
            x2, x4, x8, x16
        }
        #region "UserControl Code"

        public Robustness()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Robustness));
            plot = new Gigasoft.ProEssentials.Pesgo();
            cMnu_pgRobust = new ContextMenuStrip(components);
            ZoomFactorToolStripMenuItem = new ToolStripMenuItem();
            cMnu_2xZoom = new ToolStripMenuItem();
            cMnu_4xZoom = new ToolStripMenuItem();
            cMnu_8xZoom = new ToolStripMenuItem();
            cMnu_16xZoom = new ToolStripMenuItem();
            cMnu_pgRobust.SuspendLayout();
            SuspendLayout();
            //
            // plot
            //
            plot.ContextMenuStrip = cMnu_pgRobust;
            plot.Dock = DockStyle.Fill;
            plot.Location = new Point(0, 0);
            plot.Name = "plot";
            plot.Size = new Size(338, 222);
            plot.TabIndex = 1;
            //
            // cMnu_pgRobust
            //
            cMnu_pgRobust.Items.AddRange(new ToolStripItem[] { ZoomFactorToolStripMenuItem });
            cMnu_pgRobust.Name = "cMnu_pgRobust";
            cMnu_pgRobust.Size = new Size(131, 26);
            //
            // ZoomFactorToolStripMenuItem
            //
            ZoomFactorToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { cMnu_2xZoom, cMnu_4xZoom, cMnu_8xZoom, cMnu_16xZoom });
            ZoomFactorToolStripMenuItem.Image = (Image)resources.GetObject("ZoomFactorToolStripMenuItem.Image");
            ZoomFactorToolStripMenuItem.Name = "ZoomFactorToolStripMenuItem";
            ZoomFactorToolStripMenuItem.Size = new Size(130, 22);
            ZoomFactorToolStripMenuItem.Text = "Set Zoom";
            //
            // cMnu_2xZoom
            //
            cMnu_2xZoom.Name = "cMnu_2xZoom";
            cMnu_2xZoom.Size = new Size(173, 22);
            cMnu_2xZoom.Text = "2 by 2";
            cMnu_2xZoom.Click += new EventHandler(AdjustZoom);
            //
            // cMnu_4xZoom
            //
            cMnu_4xZoom.Name = "cMnu_4xZoom";
            cMnu_4xZoom.Size = new Size(173, 22);
            cMnu_4xZoom.Text = "4 by 4";
            cMnu_4xZoom.Click += new EventHandler(AdjustZoom);
            //
            // cMnu_8xZoom
            //
            cMnu_8xZoom.Name = "cMnu_8xZoom";
            cMnu_8xZoom.Size = new Size(173, 22);
            cMnu_8xZoom.Text = "8 by 8";
            cMnu_8xZoom.Click += new EventHandler(AdjustZoom);
            //
            // cMnu_16xZoom
            //
            cMnu_16xZoom.Checked = true;
            cMnu_16xZoom.CheckState = CheckState.Checked;
            cMnu_16xZoom.Name = "cMnu_16xZoom";
            cMnu_16xZoom.Size = new Size(173, 22);
            cMnu_16xZoom.Text = "16 by 16 (Default)";
            cMnu_16xZoom.Click += new EventHandler(AdjustZoom);
            //
            // Robustness
            //
            Controls.Add(plot);
            Name = "Robustness";
            Size = new Size(338, 222);
            cMnu_pgRobust.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region Plot Stuff
        /// <summary>
        /// Creates the plots on the plot object, draws them with the given display style.
        /// </summary>
        public void Draw(ControllerSpecification.pid _PID, ControllerSpecification.pid.TuningMap RawTunings, bool[] ShowCurve, ref double[] StabilityNumbers)
        {
            Color[] clr;
            // Report draws on white; Standard follows the control's BackColor with a light gray
            // graph. Both give Existing (index 4) a gray curve and every other style lime green.
            switch (dStyle)
            {
                case DisplyStyles.Report:
                    clr = new[] {Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.Gray, Color.LimeGreen};
                    //Desk color gets Forms background, the outer region of the control
                    //  Graph Background and Graph Forground get the plot region colors
                    plot.PeColor.Desk = System.Drawing.Color.White;
                    plot.PeColor.GraphBackground = System.Drawing.Color.White;
                    plot.PeColor.GraphForeground = System.Drawing.Color.Black;
                    plot.PeColor.Text = System.Drawing.Color.Black;
                    plot.PeColor.Shadow = System.Drawing.Color.White;
                    break;
                case DisplyStyles.Standard:
                    clr = new[] {Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.DarkSlateGray, Color.LimeGreen};

                    //Desk color gets Forms background, the outer region of the control
                    //  Graph Background and Graph Forground get the plot region colors
                    plot.PeColor.Desk = BackColor;
                    plot.PeColor.GraphBackground = System.Drawing.Color.LightGray;
                    plot.PeColor.GraphForeground = System.Drawing.Color.Black;
                    plot.PeColor.Text = System.Drawing.Color.Black;
                    plot.PeColor.Shadow = BackColor;
                    break;
                default:
                    throw new Exception("unknown display style");
            }
            var output = new double[ShowCurve.Length][,]; //the output of results
            var curdist = new double[ShowCurve.Length];
            var i = new int[ShowCurve.Length];

            //make axis labels and the bounds of the graph image
            //----------------------------------------
            //       Graph Properties common to graph all output
            //----------------------------------------
            plot.PeString.MainTitle = "";
            plot.PeString.SubTitle = " ";
            plot.PeString.XAxisLabel = "Actual / Modeled Dead Time";
            plot.PeString.YAxisLabel = "Actual / Modeled Process Gain";

            plot.PeUserInterface.Allow.FocalRect = false; //Removes the Focal Rect when clicking and dragging
            plot.PeData.AutoScaleData = false; //makes sure full graph is drawn

            // Sets a log Y scale on working axes 0 through 5.
            for (int j = 0; j < 6; j++)
            {
                plot.PeGrid.WorkingAxis = j;
                plot.PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log; //logarithmic scale on each axis
            }

            // Reset before reconfiguring; it is done again once the data are loaded.
            plot.PeFunction.ReinitializeResetImage();
            plot.PeAnnotation.Show = true;
            plot.PeUserInterface.Allow.Popup = false; //disables the right click menu from staying around
            plot.PeUserInterface.Dialog.PlotCustomization = false; //disables the plot customization ability
            plot.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            plot.PeUserInterface.Scrollbar.ScrollingVertZoom = true;
            plot.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            plot.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            plot.PeGrid.LineControl = GridLineControl.None;
            plot.PePlot.Method = SGraphPlottingMethod.PointsPlusBestFitCurve;
            plot.PeGrid.Configure.ManualXAxisTicknLine = true;
            plot.PeGrid.Configure.ManualYAxisTicknLine = true; //make the grid's linecount match the tickcount, there get labels too
            plot.PeGrid.Configure.GridLineMultiples = false;

            // Same zoom table as the ZoomLevel setter, so the two must change together. Both axes
            // span 1 to z, with grid lines and ticks every widthheight.
            double z = 16;
            double widthheight = 3;
            switch (zLevel)
            {
                case ZoomLevels.x2:
                    z = 2;
                    widthheight = 0.5;
                    break;
                case ZoomLevels.x4:
                    z = 4;
                    widthheight = 1;
                    break;
                case ZoomLevels.x8:
                    z = 8;
                    widthheight = 1;
                    break;
                case ZoomLevels.x16:
                    z = 16;
                    widthheight = 3;
                    break;
            }
            plot.PeGrid.Configure.ManualMinX = 1;
            plot.PeGrid.Configure.ManualMinY = 1;
            plot.PeGrid.Configure.ManualMaxX = z;
            plot.PeGrid.Configure.ManualMaxY = z;
            plot.PeGrid.Configure.ManualXAxisLine = widthheight;
            plot.PeGrid.Configure.ManualYAxisLine = widthheight;
            plot.PeGrid.Configure.ManualYAxisTick = widthheight;
            plot.PeGrid.Configure.ManualXAxisTick = widthheight;
            plot.PeData.Points = 1;
            int curveCount = -1; //index for how many curves there are (number of curves that are not visible [aka the range can be set to a higher value]
            // tester runs for every style, shown or not, because StabilityNumbers reports all of
            // them. clr and valnames have 6 entries, so shown styles must have indices 0 to 5.
            for (int s = 0; s < ShowCurve.Length; s++)
            {
                if (ShowCurve[s]) curveCount++;
                i[s] = tester(_PID, RawTunings, s, out output[s], out var dist);
                // Stability number = dist / √2 + 1. dist 0 gives 1, dist -0.2 gives about 0.859,
                // and dist 1 gives about 1.707.
                curdist[s] = dist / Math.Sqrt(2) + 1;
                // Points becomes the longest curve's sample count, at least 1; shorter curves are
                // padded with the null value below.
                if (plot.PeData.Points < i[s]) plot.PeData.Points = i[s]; //the numbers are the points that we wont need to render
            }


            // Sized for shown curves only, one block of Points values per subset.
            float[] op1 = new float[plot.PeData.Points * (curveCount + 1)]; //x
            float[] op2 = new float[plot.PeData.Points * (curveCount + 1)]; //y
            var realIndex = new int[ShowCurve.Length];
            var order = new double[ShowCurve.Length];

            //Sort the order of the curves by closeness to (1,1) (critical damp)
            curveCount = -1;
            for (int s = 0; s < ShowCurve.Length; s++)
            {
                if (ShowCurve[s])
                {
                    curveCount++;
                    order[curveCount] = curdist[s]; //save which distance to (1,1) the critical dampening finder came up with
                    realIndex[curveCount] = s; //save which index was used
                }
            }
            //order the distances in descending order
            for (int s = curveCount - 1; !(s < 0); s--)
            {
                // Bubble sort of the first curveCount + 1 entries, largest stability number first.
                // realIndex moves with order, so subset t maps back to style realIndex[t].
                for (int j = 0; j <= s; j++)
                {
                    if (order[j] < order[j + 1])
                    {
                        //swap the indexies and distances with each other
                        int swapIndexTmp = realIndex[j];
                        double swapDistTmp = order[j];
                        realIndex[j] = realIndex[j + 1];
                        order[j] = order[j + 1];
                        realIndex[j + 1] = swapIndexTmp;
                        order[j + 1] = swapDistTmp;
                    }
                } //now realIndex holds the order in which to graph the lines, from start -> finish
            }

            // Must match the -99999 padding below and the replacement value in nyquist.
            plot.PeData.NullDataValue = -99999; //Data values below -99999 are ignored for graphing
            plot.PeData.Subsets = curveCount + 1;
            var valnames = new[] {"P-Only", "PI", "PID", "PID w Filter", "Existing", "IMC"};
            for (int t = 0; t < plot.PeData.Subsets; t++) plot.PeLegend.SubsetsToLegend[t] = -1;
            for (int t = 0; t <= curveCount; t++)
            {
                // Colors and labels follow realIndex, not the subset position.
                plot.PeColor.SubsetColors[t] = clr[realIndex[t]]; //sorts the colors so the correct ones are used
                plot.PeString.SubsetLabels[t] = valnames[realIndex[t]]; //sorts the labels so the correct one is displayed
                for (int s = 0; s < plot.PeData.Points; s++) //take each x and y value from the plots and fill the ops with the right values
                {
                    //set each set of x's and y's for the graph, where index = x + y-offset
                    if (s < i[realIndex[t]])
                    {
                        //value is valid (less than the stopping value index) so copy it to the display array buffers
                        op1[t * plot.PeData.Points + s] = (float)output[realIndex[t]][0, s];
                        op2[t * plot.PeData.Points + s] = (float)output[realIndex[t]][1, s];
                    }
                    else
                    {
                        //The value is not a valid display point so just mask it
                        op1[t * plot.PeData.Points + s] = -99999;
                        op2[t * plot.PeData.Points + s] = -99999; //-99999 value means ignore the data value for display
                    }
                }
            }
            // Both arrays hold Points × Subsets values, subset-major, which equals their allocated
            // length.
            int var = Gigasoft.ProEssentials.Api.PEvsetW(plot.PeSpecial.HObject, Gigasoft.ProEssentials.PEP.faArrayXData, op1, plot.PeData.Points * plot.PeData.Subsets); //fill the graph with the x's
            var = Gigasoft.ProEssentials.Api.PEvsetW(plot.PeSpecial.HObject, Gigasoft.ProEssentials.PEP.faArrayYData, op2, plot.PeData.Points * plot.PeData.Subsets); //and the y's
            plot.PeFunction.ReinitializeResetImage(); //used to reinitialize and reask for the scales
            // Hands over the array itself, indexed by style, including hidden styles.
            StabilityNumbers = curdist;
        }
        #endregion
        public DisplyStyles DisplayStyle
        {
            get { return dStyle; }
            set { dStyle = value; }
        }

        internal ContextMenuStrip cMnu_pgRobust;
        private System.ComponentModel.IContainer components;
        internal ToolStripMenuItem ZoomFactorToolStripMenuItem;
        internal ToolStripMenuItem cMnu_2xZoom;
        internal ToolStripMenuItem cMnu_4xZoom;
        internal ToolStripMenuItem cMnu_8xZoom;
        internal ToolStripMenuItem cMnu_16xZoom;
        private DisplyStyles dStyle = DisplyStyles.Standard;
        private Gigasoft.ProEssentials.Pesgo plot;
        private ZoomLevels zLevel = ZoomLevels.x16;
        #endregion

        #region "Zoom"
        private void AdjustZoom(System.Object sender, EventArgs e)
        {
            ToolStripMenuItem obj = (ToolStripMenuItem)sender;
            ZoomLevels curZoom = ZoomLevels.x16;
            // Matches on the control Name; an unknown name falls back to x16.
            switch (obj.Name)
            {
                case "cMnu_2xZoom":
                    curZoom = ZoomLevels.x2;
                    break;
                case "cMnu_4xZoom":
                    curZoom = ZoomLevels.x4;
                    break;
                case "cMnu_8xZoom":
                    curZoom = ZoomLevels.x8;
                    break;
                case "cMnu_16xZoom":
                    curZoom = ZoomLevels.x16;
                    break;
            }
            ZoomLevel = curZoom;
        }

        private void btn_ZoomRobust_Click(System.Object sender, EventArgs e)
        {
            Button _btn = (Button)sender;
            cMnu_pgRobust.Show(_btn, 0, _btn.Height);
        }
        public ZoomLevels ZoomLevel
        {
            get { return zLevel; }
            set
            {
                // Unchecks every menu item, then checks the one for the new level. It redraws at
                // once, unlike Draw, which applies the same scale only during a full redraw.
                zLevel = value;
                double z = 16;
                double widthheight = 3;
                cMnu_2xZoom.Checked = false;
                cMnu_4xZoom.Checked = false;
                cMnu_8xZoom.Checked = false;
                cMnu_16xZoom.Checked = false;
                switch (zLevel)
                {
                    case ZoomLevels.x2:
                        z = 2;
                        widthheight = 0.5;
                        cMnu_2xZoom.Checked = true;
                        break;
                    case ZoomLevels.x4:
                        z = 4;
                        widthheight = 1;
                        cMnu_4xZoom.Checked = true;
                        break;
                    case ZoomLevels.x8:
                        z = 8;
                        widthheight = 1;
                        cMnu_8xZoom.Checked = true;
                        break;
                    case ZoomLevels.x16:
                        z = 16;
                        widthheight = 3;
                        cMnu_16xZoom.Checked = true;
                        break;
                }
                plot.PeGrid.Configure.ManualMinX = 1;
                plot.PeGrid.Configure.ManualMinY = 1;
                plot.PeGrid.Configure.ManualMaxX = z;
                plot.PeGrid.Configure.ManualMaxY = z;
                plot.PeGrid.Configure.ManualXAxisLine = widthheight;
                plot.PeGrid.Configure.ManualYAxisLine = widthheight;
                plot.PeGrid.Configure.ManualYAxisTick = widthheight;
                plot.PeGrid.Configure.ManualXAxisTick = widthheight;
                plot.PeFunction.ReinitializeResetImage();
                plot.Refresh(); //display the changes
            }
        }
        #endregion
    }
}
