namespace TunerCommBase
{
    /// <summary>
    /// Prescribed type of state workings for our standard algorithm
    /// </summary>
    public enum StateType
    {
        /// <summary>
        /// NONE is first, so it is the default value.
        /// </summary>
        NONE, AUTO, MANUAL,
        /// <summary>
        /// Names the plug-in faceplates read: the CO (CV) is written in MANUAL, the SP (SV) in AUTO.
        /// </summary>
        CO = MANUAL, CV = MANUAL, SP = AUTO, SV = AUTO
    };
}
