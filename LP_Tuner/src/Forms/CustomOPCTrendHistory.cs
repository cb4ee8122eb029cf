/*
 * A modal dialog that loads the trend's TimeWindow into a minutes box. Only when OK is clicked
 * does it write the box's value back to the trend and clear Cancelled. Cancel or closing the
 * window leaves the trend untouched and Cancelled true.
 */
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;

namespace LP_Tuner.Forms
{
    /// <summary>Asks for the live trend's history window in minutes and sets it on the trend.</summary>
    public class CustomOPCTrendHistory : Form
    {
        private readonly RealTimeTrend trend;
        private readonly NumericUpDown minutes = new NumericUpDown { Minimum = 1, Maximum = 100000, DecimalPlaces = 1, Width = 90 };

        /// <summary>True unless OK was chosen.</summary>
        public bool Cancelled = true;

        public CustomOPCTrendHistory(RealTimeTrend trend)
        {
            this.trend = trend;
            Text = "Custom Trend History";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(280, 90);

            double current = trend.TimeWindow;
            // A window outside 1 to 100000 minutes is not loaded, because NumericUpDown rejects
            // values beyond its range. The box then stays at its minimum of 1.
            if (current >= (double)minutes.Minimum && current <= (double)minutes.Maximum) minutes.Value = (decimal)current;

            Label l = new Label { Text = "X-Axis history (minutes):", AutoSize = true, Location = new Point(10, 15) };
            minutes.Location = new Point(170, 12);
            Button ok = new Button { Text = "OK", Location = new Point(110, 52) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 52) };
            // OK has no DialogResult of its own, so the handler writes the trend's window before
            // it sets DialogResult, which closes the form.
            ok.Click += (s, e) =>
            {
                this.trend.TimeWindow = (double)minutes.Value;
                Cancelled = false;
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { l, minutes, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
