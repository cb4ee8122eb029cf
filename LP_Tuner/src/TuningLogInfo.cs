using System;

namespace LP_Tuner
{
    /// <summary>
    /// One entry of the tuning log (TuningLog.xml) as the report reads it: when and by whom the
    /// tunings were written, the terms, and the entry's text as logged.
    /// </summary>
    public class TuningLogInfo
    {
        public DateTime TuningChangedDate;
        public string Username;
        public double PTerm;
        public double ITerm;
        public double DTerm;
        public double FTerm;
        public string RawString;
    }
}
