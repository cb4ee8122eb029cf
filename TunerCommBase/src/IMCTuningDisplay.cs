/*
 * Builds a column of six caption and value label pairs and fills the values from an IMCParams
 * object, redrawing them whenever that object raises ParamsChanged. LinkWithCoordinators switches
 * which object is followed and takes its text colour from the owning control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia.ControllerSpecification;

namespace TunerCommBase
{
    /// <summary>
    /// Shows the live IMC tuning terms of the connected controller on a faceplate, in place of the
    /// P/I/D values, and follows their changes.
    /// </summary>
    public class IMCTuningDisplay : UserControl
    {
        private pid.IMCParams imc;
        private Label[] values;
        /// <summary>
        /// The order must match the values indices written in ShowValues.
        /// </summary>
        private static readonly string[] names = { "Model Gain", "Model Time Const", "Model Dead Time", "Response TC", "Factor", "Process Type" };

        public IMCTuningDisplay()
        {
            values = new Label[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                Controls.Add(new Label() { Text = names[i] + ":", AutoSize = true, Location = new Point(4, 4 + 22 * i) });
                values[i] = new Label() { AutoSize = true, Location = new Point(130, 4 + 22 * i) };
                Controls.Add(values[i]);
            }
        }

        public void LinkWithCoordinators(Control Owner, pid.IMCParams Params)
        {
            // Detaching from the previous parameters first means relinking leaves no handler on
            // the old object and never subscribes twice to the same one.
            if (imc != null) imc.ParamsChanged -= imc_ParamsChanged;
            imc = Params;
            if (imc != null) imc.ParamsChanged += imc_ParamsChanged;
            // Owner must not be null.
            ForeColor = Owner.ForeColor;
            ShowValues();
        }

        private void imc_ParamsChanged(object sender, EventArgs e)
        {
            // The event may arrive off the UI thread; BeginInvoke queues the update on the UI
            // thread without blocking the sender.
            if (InvokeRequired) BeginInvoke(new Action(ShowValues));
            else ShowValues();
        }

        private void ShowValues()
        {
            // With no parameters linked, the labels keep whatever text they last showed.
            if (imc == null) return;
            // G4 keeps four significant digits, e.g. 12.3456 shows as 12.35.
            values[0].Text = imc.Gain.ToString("G4") + (imc.GainInPercentSpan ? " %/%" : "");
            values[1].Text = imc.TimeConst.ToString("G4");
            values[2].Text = imc.DeadTime.ToString("G4");
            values[3].Text = imc.RespTC.ToString("G4");
            values[4].Text = imc.Factor.ToString("G4");
            values[5].Text = imc.IntegratingProcess ? "Integrating" : "Self-Regulating";
        }
    }
}
