using System.Collections.Generic;

namespace TunerCommBase
{
    /// <summary>
    /// One plant state. The dictionaries are keyed by mode name and filled by InitializeStates.
    /// </summary>
    public class State
    {
        public string Name;
        public string EnabledTag;
        public string EnabledValue;
        public string CurrentValue;
        public StateType DisplayType = StateType.NONE;
        public bool Enabled = false;
        public Dictionary<string, string> RequestTags;
        public Dictionary<string, string> RequestValues;
        public Dictionary<string, string> CancelValues;

        public Dictionary<string, string> WriteToTag;

    }

	public class StateModeManager
	{
		public StateModeManager()
		{
		}
	}
}

namespace TunerCommBase
{
    /// <summary>
    /// One controller mode. Enabled when the value read from EnabledTag (CurrentEnabledValue)
    /// equals EnabledValue; requested by writing RequestValue to RequestTag, and cancelled by
    /// writing CancelValue.
    /// </summary>
    public class Mode
    {
        public string Name;
        public string EnabledTag;
        public string EnabledValue;
        public string CurrentEnabledValue;
        public string RequestTag;
        public string RequestValue;
        public string CancelValue;
        public bool Enabled = false;
    }
}
