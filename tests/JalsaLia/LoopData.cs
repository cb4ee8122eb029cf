using System;
using JalsaLia;

namespace Tests.JalsaLiaTests
{
    /// <summary>Generated loop data for the JalsaLia tests.</summary>
    internal static class LoopData
    {
        public static readonly DateTime Start = new DateTime(2020, 1, 1, 8, 0, 0);

        public static DataTag Tag(string name, double[] values, double sampleSeconds = 1)
        {
            var tag = new DataTag(0, name, 0, values.Length + 10);
            for (int i = 0; i < values.Length; i++)
                tag.AddPoint(values[i], Start.AddSeconds(i * sampleSeconds));
            return tag;
        }

        /// <summary>
        /// Open-loop FOPDT response, one sample a second: PV = pv0 + Kp·(CO - co0) through a first-order lag
        /// tau and a dead time theta, with CO stepped up and back down.
        /// </summary>
        public static void Fopdt(double kp, double tau, int theta, int n, out double[] co, out double[] pv)
        {
            co = new double[n];
            pv = new double[n];
            double y = 0;
            for (int i = 0; i < n; i++)
            {
                co[i] = i < n / 6 ? 50 : i < n / 2 ? 60 : 55;
                double u = (i - theta >= 0 ? co[i - theta] : co[0]) - 50;
                pv[i] = 20 + y;
                y += (kp * u - y) * (1 - Math.Exp(-1 / tau));
            }
        }

        /// <summary>
        /// A PI loop (Kc 0.5, Ti 10 s) on a first-order process (gain 1, time constant 10 s, one sample a
        /// second), starting at rest at PV 45 below set point 50. With stickband &gt; 0 the valve only moves once CO is that far from where it stuck,
        /// which gives the stick-slip limit cycle; otherwise a sine load disturbance of the given period
        /// keeps a smooth valve moving.
        /// </summary>
        public static void Loop(double stickband, double loadPeriod, int n, out double[] co, out double[] pv, out double[] sp)
        {
            co = new double[n];
            pv = new double[n];
            sp = new double[n];
            double y = 45, valve = 45, integral = 45, kc = 0.5, ti = 10;
            for (int i = 0; i < n; i++)
            {
                double load = loadPeriod > 0 ? 5 * Math.Sin(2 * Math.PI * i / loadPeriod) : 0;
                sp[i] = 50;
                pv[i] = y;
                double e = sp[i] - y;
                integral += kc * e / ti;
                co[i] = kc * e + integral;
                if (stickband <= 0 || Math.Abs(co[i] - valve) > stickband)
                    valve = co[i];
                y += (valve + load - y) * (1 - Math.Exp(-1 / 10.0));
            }
        }
    }
}
