/*
 * Lets the user pick job specific or hardware limits for the controller output with two radio
 * buttons. Only OK reports the choice to the owning page, as a single entry keyed "Hardware
 * LimitsCO" that is true when hardware limits are picked. Cancel closes the dialog without calling
 * the owner.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.Forms
{
    /// <summary>
    /// Chooses the limits the controller output is shown in: the job specific limits or the
    /// hardware limits. The choice is handed to the collect page on OK.
    /// </summary>
    public class ChangeScalings : Form
    {
        public ChangeScalings(Page2_6 owner, bool jobSpecificLimits)
        {
            Text = "Change Scalings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(280, 110);

            // Both buttons sit directly on the form, so they form one group and checking one
            // clears the other.
            RadioButton job = new RadioButton { Text = "Job Specific Limits", AutoSize = true, Location = new Point(12, 12), Checked = jobSpecificLimits };
            RadioButton hardware = new RadioButton { Text = "Hardware Limits", AutoSize = true, Location = new Point(12, 38), Checked = !jobSpecificLimits };
            Button ok = new Button { Text = "OK", Location = new Point(110, 75) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 75) };
            // OK has no DialogResult of its own, so the owner is called before the assignment
            // below closes the dialog.
            ok.Click += (s, e) =>
            {
                owner.RequestScalingChange(new Dictionary<string, bool> { { "Hardware LimitsCO", hardware.Checked } });
                DialogResult = DialogResult.OK;
            };
            Controls.AddRange(new Control[] { job, hardware, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
