using System;
using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.UIElements
{
    /// <summary>
    /// Sets the moving window of the derived statistics (its size and the shift between windows,
    /// in the data's time units). Each value is bounded: the size between the smallest allowed
    /// window and the largest, the shift between the smallest window and half the span.
    /// </summary>
    public class frm_StatisticsWindowSizeAdjustment : Form
    {
        private bool _cancelled = true;
        public bool Cancelled { get { return _cancelled; } }

        public double WindowSize { get { return (double)nud_Size.Value; } }
        public double WindowShift { get { return (double)nud_Shift.Value; } }

        private NumericUpDown nud_Size;
        private NumericUpDown nud_Shift;
        private Button btn_OK;
        private Button btn_Cancel;

        /// <param name="windowSize">current window size</param>
        /// <param name="windowShift">current window shift</param>
        /// <param name="maxWindowSize">largest window size</param>
        /// <param name="defaultShift">the shift the page would choose by itself</param>
        /// <param name="maxShift">largest shift</param>
        /// <param name="minSize">smallest size and shift (two samples)</param>
        public frm_StatisticsWindowSizeAdjustment(double windowSize, double windowShift, double maxWindowSize,
            double defaultShift, double maxShift, double minSize)
        {
            nud_Size = Bounded(minSize, Math.Max(maxWindowSize, windowSize), windowSize, 45);
            nud_Shift = Bounded(minSize, Math.Max(maxShift, windowShift), windowShift, 75);
            btn_OK = new Button { Text = "OK", Location = new Point(110, 110) };
            btn_Cancel = new Button { Text = "Cancel", Location = new Point(190, 110), DialogResult = DialogResult.Cancel };
            btn_OK.Click += (s, e) => { _cancelled = false; DialogResult = DialogResult.OK; Close(); };

            Controls.Add(new Label { Text = "Moving window for the derived statistics", Location = new Point(12, 12), AutoSize = true });
            Controls.Add(new Label { Text = "Window size:", Location = new Point(12, 48), AutoSize = true });
            Controls.Add(new Label { Text = "Window shift:", Location = new Point(12, 78), AutoSize = true });
            Controls.Add(new Label { Text = "(default " + defaultShift.ToString("G4") + ")", Location = new Point(250, 78), AutoSize = true });
            Controls.AddRange(new Control[] { nud_Size, nud_Shift, btn_OK, btn_Cancel });

            Text = "Adjust Window Size";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 145);
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
        }

        private static NumericUpDown Bounded(double min, double max, double value, int top)
        {
            NumericUpDown n = new NumericUpDown { Location = new Point(110, top), Width = 130, DecimalPlaces = 4 };
            n.Minimum = (decimal)min;
            n.Maximum = (decimal)max;
            n.Increment = (decimal)Math.Max(min, (max - min) / 100);
            n.Value = (decimal)Math.Min(max, Math.Max(min, value));
            return n;
        }
    }
}
