/*
 * Communication class for AB OPC servers: it builds the face plate and a tuning panel on the UI
 * thread, creates fresh instances of itself, and accepts only the mfgAB manufacturer code.
 */
using System;
using TunerCommBase;
using System.Collections.Generic;
using OPCDA.NET;
using System.Collections;
using System.Windows.Forms;
using TunerCommBase.Interfaces;
using TunerCommBase.Coordination;

namespace ABComm
{
    public class ABOPCComm : BaseOPCComm
    {

        protected override void initializePlates(object o, EventArgs e)
        {
            // When called off the UI thread, the method re-enters itself through Invoke so the
            // plates are created on the thread that owns this control.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(initializePlates));
            }
            else
            {
                _facePlate = new GenericFacePlate(this);
                // An IMC tuning panel is used when the live data carries tuning info; otherwise
                // the AB panel is used.
                _tuningPanel = (LiveData.TuningInfo != null) ? (TuningPlateBase)new IMCTuningPanel(this) : (TuningPlateBase)new ABTuningPanel(this);
            }
        }

        public override IComm FreshCopy()
        {
            return new ABOPCComm();
        }

        public override IEnumerable<string> AllowedMfgCodes
        {
            get { return new string[] { "mfgAB" }; }
        }
    }
}
