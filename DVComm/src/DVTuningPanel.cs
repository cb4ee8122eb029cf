namespace DVComm
{
    /// <summary>
    /// The DeltaV tuning panel: the generic OPC tuning panel of TunerCommBase, owned by a DVOPCComm.
    /// </summary>
    public class DVTuningPanel : TunerCommBase.GenericTuningPanel
    {
        public DVTuningPanel() : base() { }

        public DVTuningPanel(TunerCommBase.BaseOPCComm Owner)
            : base(Owner) { }
    }
}
