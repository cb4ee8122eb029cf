using TunerCommBase;

namespace NorteVik
{
    /// <summary>
    /// The general OPC connection parameters plus what YCAOPCComm needs to reserve a Yokogawa block:
    /// the block's OPMark item and the number this tuner writes into it.
    /// </summary>
    public class YCAOPCCommConnectionParams : BaseOPCComm.BaseOPCCommConnectionParams
    {
        /// <summary>
        /// The OPMark item of the loop's block, e.g. "FIC100.OPMK".
        /// </summary>
        public string OpMarkTagID = "";

        /// <summary>
        /// The OPMark number that marks the block as being tuned by this tuner, from the server's
        /// OpMarkNumber setting.
        /// </summary>
        public int TunerOpMarkNumber;
    }
}
