/*
 * Declares what a faceplate reads from its owner (modes, states, the current ones, PV, SP and CV
 * values, live data, a timer) and how it asks for a state, a mode or a tag write.
 */
using System.Collections.Generic;
using TunerCommBase;
using System.Timers;

namespace TunerCommBase.Interfaces
{
    public delegate void RequestState(State ThisState);

    public interface IFacePlateOwner
    {
        List<Mode> Modes { get; }
        List<State> States { get; }
        System.Timers.Timer synchTimer { get; }

        RequestState myRequestState { get; }
        void RequestMode(Mode ThisMode);
        LiveData LiveData { get; }
        float PVValue { get; }
        float SPValue { get; }
        float CVValue { get; }
        State CurrentState { get; }
        Mode CurrentMode { get; }
        void WriteValue(string Tag, object value, string ID);
    }

}
