using System;

namespace JalsaLia
{
	/// <summary>
	/// Model fits used by the statistics screens.
	/// </summary>
	public class mFit_Statistics
	{
		/// <summary>
		/// Least-squares fit of a second-order free response to y[start..end]:
		/// tau²·y'' + 2·xi·tau·y' + y = 0 with y(0) = Gain and y'(0) = 0. The time of point k is the
		/// sum of dtSamples[1..k] sample steps, a step being the spacing of the first two times.
		/// TauN is returned in seconds, xi is the damping ratio.
		/// </summary>
		public void GetSecondOrderModel(double[] y, double[] dtSamples, DateTime[] times, int start, int end,
			out double Gain, out double TauN, out double xi)
		{
			double step = times.Length > 1 ? (times[1] - times[0]).TotalSeconds : 1.0;
			if (step <= 0) step = 1.0;
			end = Math.Min(end, y.Length - 1);
			double[] t = new double[y.Length];
			for (int i = 1; i < t.Length; i++)
				t[i] = t[i - 1] + dtSamples[i] * step;

			double span = Math.Max(t[end] - t[start], step);
			double bestTau = step, bestXi = 1, bestErr = double.MaxValue;
			// Coarse log grid first, then a pattern search around the best point.
			for (int a = 0; a <= 30; a++)
			{
				double tau = step * 0.1 * Math.Pow(span / (step * 0.1), a / 30.0);
				for (int b = 0; b <= 30; b++)
				{
					double z = 0.01 * Math.Pow(300, b / 30.0);
					double g, err = Error(y, t, start, end, tau, z, out g);
					if (err < bestErr) { bestErr = err; bestTau = tau; bestXi = z; }
				}
			}
			for (double f = 1.2; f > 1.0005; f = Math.Sqrt(f))
			{
				bool moved = true;
				while (moved)
				{
					moved = false;
					foreach (double[] d in new[] { new[] { f, 1.0 }, new[] { 1 / f, 1.0 }, new[] { 1.0, f }, new[] { 1.0, 1 / f } })
					{
						double g, err = Error(y, t, start, end, bestTau * d[0], bestXi * d[1], out g);
						if (err < bestErr) { bestErr = err; bestTau *= d[0]; bestXi *= d[1]; moved = true; }
					}
				}
			}
			Error(y, t, start, end, bestTau, bestXi, out Gain);
			TauN = bestTau;
			xi = bestXi;
		}

		/// <summary>Sum of squared errors for tau and xi, with the best gain for them.</summary>
		private static double Error(double[] y, double[] t, int start, int end, double tau, double xi, out double gain)
		{
			double sfy = 0, sff = 0;
			for (int k = start; k <= end; k++)
			{
				double f = Unit(t[k] - t[start], tau, xi);
				sfy += f * y[k];
				sff += f * f;
			}
			gain = sff > 0 ? sfy / sff : 0;
			double err = 0;
			for (int k = start; k <= end; k++)
			{
				double e = y[k] - gain * Unit(t[k] - t[start], tau, xi);
				err += e * e;
			}
			return err;
		}

		/// <summary>Free response from 1 at rest.</summary>
		private static double Unit(double t, double tau, double xi)
		{
			double s = t / tau;
			if (xi < 1)
			{
				double w = Math.Sqrt(1 - xi * xi);
				return Math.Exp(-xi * s) * (Math.Cos(w * s) + xi / w * Math.Sin(w * s));
			}
			if (xi == 1)
				return Math.Exp(-s) * (1 + s);
			double r = Math.Sqrt(xi * xi - 1), r1 = -xi + r, r2 = -xi - r;
			return (r2 * Math.Exp(r1 * s) - r1 * Math.Exp(r2 * s)) / (r2 - r1);
		}
	}
}
