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
        NONE, AUTO, MANUAL
    };
}
