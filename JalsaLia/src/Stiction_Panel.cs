using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia.UIElements;

namespace JalsaLia
{
	/// <summary>
	/// Shows how likely valve stiction is, on a 0 to 100 gauge, from a loop's CO, PV and SP.
	/// The method is the cross-correlation test: the cross-correlation r(k) of CO with the error
	/// SP - PV is taken over lags -L..L, L being half the period of the error's oscillation (the
	/// lag of the first minimum of its autocorrelation). A sticky valve gives an odd r (CO ramps
	/// while the error sits at one side), a loop that oscillates for other reasons an even one.
	/// The indication is the odd part's share of the energy of r:
	/// 100 * sum(ro^2) / (sum(ro^2) + sum(re^2)), with ro(k) = (r(k) - r(-k))/2 and re(k) = (r(k) + r(-k))/2.
	/// </summary>
	public class Stiction_Panel : System.Windows.Forms.UserControl
	{
		private horizontalGauge_1 gauge;
		private Label lbl_Warning;
		private PictureBox pic_Stiction;

		public Stiction_Panel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The text shown instead of the gauge when CO, PV or SP is missing.
		/// </summary>
		public string StictionWarningText
		{
			get { return lbl_Warning.Text; }
			set { lbl_Warning.Text = value; }
		}

		public bool ShowWarningLabel
		{
			get { return lbl_Warning.Visible; }
			set
			{
				lbl_Warning.Visible = value;
				gauge.Visible = !value;
				pic_Stiction.Visible = !value;
			}
		}

		public void setDataTags(DataTag co, DataTag pv, DataTag sp)
		{
			int n = Math.Min(co.nPoints, Math.Min(pv.nPoints, sp.nPoints));
			double[] u = new double[n];
			double[] e = new double[n];
			for (int i = 0; i < n; i++)
			{
				u[i] = Convert.ToDouble(co.data[i]);
				e[i] = Convert.ToDouble(sp.data[i]) - Convert.ToDouble(pv.data[i]);
			}
			float indication = (float)Indication(u, e);
			gauge.Value = indication;
			gauge.TitleText = "Stiction Probability: " + indication.ToString("F0") + "%";
			if (indication < 25)
				pic_Stiction.Image = Properties.Resources.NoStiction;
			else if (indication < 50)
				pic_Stiction.Image = Properties.Resources.VeryLittleStiction;
			else if (indication < 75)
				pic_Stiction.Image = Properties.Resources.StictionWarning;
			else
				pic_Stiction.Image = Properties.Resources.HighStictionProbability;
			gauge.Invalidate();
		}

		public Image ReturnGaugeGraphic(int width, int height)
		{
			if (ShowWarningLabel)
			{
				gauge.Value = 0;
				gauge.TitleText = StictionWarningText;
			}
			return gauge.ReturnImage(width, height);
		}

		/// <summary>
		/// The odd share of the CO/error cross-correlation, in percent; 0 when the data is too
		/// short or either signal is constant.
		/// </summary>
		private static double Indication(double[] u, double[] e)
		{
			int n = u.Length;
			if (n < 8)
				return 0;
			double[] ree = CrossCorrelation(e, e, n / 2);
			int half = 0;
			for (int k = 1; k < ree.Length - 1 && half == 0; k++)
				if (ree[k] < 0 && ree[k] <= ree[k - 1] && ree[k] <= ree[k + 1])
					half = k;
			if (half == 0)
				half = n / 10;
			double[] rPlus = CrossCorrelation(u, e, half);
			double[] rMinus = CrossCorrelation(e, u, half);
			double odd = 0, even = 0;
			for (int k = 0; k <= half; k++)
			{
				odd += Math.Pow((rPlus[k] - rMinus[k]) / 2, 2);
				even += Math.Pow((rPlus[k] + rMinus[k]) / 2, 2);
			}
			if (double.IsNaN(odd + even) || odd + even == 0)
				return 0;
			return 100 * odd / (odd + even);
		}

		/// <summary>
		/// r(k) = sum (a[i] - mean a)(b[i+k] - mean b) / (n sa sb), k = 0..maxLag.
		/// </summary>
		private static double[] CrossCorrelation(double[] a, double[] b, int maxLag)
		{
			int n = a.Length;
			double ma = 0, mb = 0, sa = 0, sb = 0;
			for (int i = 0; i < n; i++) { ma += a[i]; mb += b[i]; }
			ma /= n; mb /= n;
			for (int i = 0; i < n; i++) { sa += (a[i] - ma) * (a[i] - ma); sb += (b[i] - mb) * (b[i] - mb); }
			double norm = Math.Sqrt(sa * sb);
			double[] r = new double[maxLag + 1];
			for (int k = 0; k <= maxLag; k++)
			{
				double s = 0;
				for (int i = 0; i + k < n; i++)
					s += (a[i] - ma) * (b[i + k] - mb);
				r[k] = s / norm;
			}
			return r;
		}

		private void InitializeComponent()
		{
			this.gauge = new horizontalGauge_1();
			this.lbl_Warning = new Label();
			this.pic_Stiction = new PictureBox();
			this.SuspendLayout();
			// 
			// gauge
			// 
			this.gauge.Dock = DockStyle.Fill;
			this.gauge.MaxValue = 100;
			this.gauge.MinValue = 0;
			this.gauge.TitleText = "Stiction Probability";
			this.gauge.Name = "gauge";
			// 
			// pic_Stiction
			// 
			this.pic_Stiction.Dock = DockStyle.Left;
			this.pic_Stiction.Name = "pic_Stiction";
			this.pic_Stiction.Size = new Size(40, 40);
			this.pic_Stiction.SizeMode = PictureBoxSizeMode.CenterImage;
			// 
			// lbl_Warning
			// 
			this.lbl_Warning.Dock = DockStyle.Fill;
			this.lbl_Warning.ForeColor = Color.DarkRed;
			this.lbl_Warning.Name = "lbl_Warning";
			this.lbl_Warning.TextAlign = ContentAlignment.MiddleCenter;
			this.lbl_Warning.Visible = false;
			// 
			// Stiction_Panel
			// 
			this.Controls.Add(this.gauge);
			this.Controls.Add(this.pic_Stiction);
			this.Controls.Add(this.lbl_Warning);
			this.Name = "Stiction_Panel";
			this.Size = new Size(300, 100);
			this.ResumeLayout(false);
		}
	}
}
