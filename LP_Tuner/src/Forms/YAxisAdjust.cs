/*
 * A dialog that builds one row per Y axis, with a name, an Auto checkbox and Min and Max boxes,
 * then shows itself modally at a given screen point. Nothing is written unless OK is chosen. Then
 * a row with Auto unchecked and two parsable numbers, where max exceeds min, gets fixed limits,
 * and every other row is switched to automatic scaling. The table is filled inside Show rather
 * than in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;

namespace LP_Tuner.Forms
{
    /// <summary>Edits the scaling of each Y axis of a trend: automatic, or a fixed minimum and maximum.</summary>
    public class YAxisAdjust : Form
    {
        private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoSize = true };

        public YAxisAdjust()
        {
            Text = "Y-Axis Scaling";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            // A manual start position lets Show place the form at the caller's screen point.
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        /// <summary>Shows the axes at the given screen position and applies the choices on OK.</summary>
        public void Show(Trend.yAxisCollection axes, Point screenPos)
        {
            Location = screenPos;
            table.Controls.Add(new Label { Text = "Axis", AutoSize = true }, 0, 0);
            table.Controls.Add(new Label { Text = "Auto", AutoSize = true }, 1, 0);
            table.Controls.Add(new Label { Text = "Min", AutoSize = true }, 2, 0);
            table.Controls.Add(new Label { Text = "Max", AutoSize = true }, 3, 0);

            CheckBox[] auto = new CheckBox[axes.Count];
            TextBox[] min = new TextBox[axes.Count], max = new TextBox[axes.Count];
            for (int i = 0; i < axes.Count; i++)
            {
                Trend.yAxisCollection.yAxis a = axes[i];
                string name = a.Label;
                // An axis without a label falls back to the name of its first tag. With no tags
                // the name stays empty.
                if (string.IsNullOrEmpty(name) && a.Tags.Count > 0) name = a.Tags[0].tagName;
                auto[i] = new CheckBox { Checked = a.AutoScale, AutoSize = true };
                min[i] = new TextBox { Text = a.Min.ToString(), Width = 70, Enabled = !a.AutoScale };
                max[i] = new TextBox { Text = a.Max.ToString(), Width = 70, Enabled = !a.AutoScale };
                // The row's controls are copied to locals because the for loop's i is shared by
                // all closures. By the time any CheckedChanged handler runs, i would point past
                // the end.
                TextBox mi = min[i], ma = max[i];
                CheckBox au = auto[i];
                au.CheckedChanged += (s, e) => mi.Enabled = ma.Enabled = !au.Checked;
                table.Controls.Add(new Label { Text = name, AutoSize = true }, 0, i + 1);
                table.Controls.Add(au, 1, i + 1);
                table.Controls.Add(mi, 2, i + 1);
                table.Controls.Add(ma, 3, i + 1);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            // Cancel or closing the window leaves every axis as it was.
            if (ShowDialog() != DialogResult.OK) return;
            for (int i = 0; i < axes.Count; i++)
            {
                double lo, hi;
                // For example, Min 0 and Max 100 fix the axis to that range. Min 5 with Max 5, or
                // unreadable text, turns the axis to auto scaling instead of keeping its old
                // limits.
                if (!auto[i].Checked && double.TryParse(min[i].Text, out lo) && double.TryParse(max[i].Text, out hi) && hi > lo)
                {
                    axes[i].Min = lo;
                    axes[i].Max = hi;
                    axes[i].AutoScale = false;
                }
                else axes[i].AutoScale = true;
            }
        }
    }
}
