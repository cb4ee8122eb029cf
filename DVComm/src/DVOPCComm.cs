/*
 * Communication component for servers with the "mfgDeltaV" manufacturer code; it builds its face
 * plate and tuning panel on the UI thread.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CalroDor_Logging;
using OPCDA.NET;
using TunerCommBase;
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DVComm
{
    public class DVOPCComm : BaseOPCComm
    {
        public DVOPCComm()
        {
        }

        protected override void initializePlates(object o, EventArgs e)
        {
            // Re-invokes itself on the control's thread so that the plates are created there.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { initializePlates(o, e); });
                return;
            }
            _facePlate = new DVFacePlate(this);
            // The IMC tuning panel is used whenever live data carries tuning info; otherwise the
            // DV panel is used.
            _tuningPanel = LiveData.TuningInfo != null ? (TuningPlateBase)new IMCTuningPanel(this) : new DVTuningPanel(this);
        }

        public override IComm FreshCopy()
        {
            return new DVOPCComm();
        }
        public override IEnumerable<string> AllowedMfgCodes => new[] { "mfgDeltaV" };
    }
}
