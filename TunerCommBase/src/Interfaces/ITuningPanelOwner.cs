using System;
using TunerCommBase;

namespace TunerCommBase.Interfaces
{
    /// <summary>
    /// The subset of IComm a tuning panel uses, with the same signatures.
    /// </summary>
    public interface ITuningPanelOwner
    {
        event EventHandler TuningsChanged;
        LiveData LiveData { get; }
        void SendTuningsToSystem(float PValue, float IValue, float DValue, bool recordInTuningLog);

    }

}
