/*
 * Tuning panel that, once linked to its data, disables both implement buttons unless its owner's
 * OPMark is held by this tuner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace NorteVik
{
    class OBBEVEXTuningPanel : TunerCommBase.GenericTuningPanel
    {
        public OBBEVEXTuningPanel() : base() { }

        public OBBEVEXTuningPanel(TunerCommBase.BaseOPCComm Owner)
            : base(Owner) { }

        public override void LinkWithCoordinators(TunerCommBase.ConfigData Config, TunerCommBase.StaticData Static)
        {
            base.LinkWithCoordinators(Config, Static);

            // This cast assumes the owning comm object is a YCAOPCComm.
            if (!((YCAOPCComm)owner).OPMarkOK)
            {
                btnImplementOriginal.Enabled = false;
                btnImplementSuggested.Enabled = false;
            }
        }
    }
}
