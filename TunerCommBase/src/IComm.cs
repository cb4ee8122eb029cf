using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using TunerCommBase.Coordination;


namespace TunerCommBase
{
    /// <summary>
    /// Contract for one controller comm module. Call LinkWithCoordinators first, then Connect from
    /// the GUI thread. Connect completes asynchronously, and Status changes are reported through
    /// ConnectionStatusChanged. Disconnect is also GUI-thread only. TuningPlate can be null, so
    /// check it before use.
    /// </summary>
    public interface IComm: IDisposable
    {
        /// <summary>
        /// For COMMCOORDINATOR to tell the comm layer what MFG record it applies to
        /// Called AFTER Constructor, but before anything else
        /// </summary>
        /// <param name="mfg"></param>
        void LinkWithCoordinators(MFGInfo mfg);

        /// <summary>
        /// This is what connects with the server, will call back (async) when connected or disconnected
        /// should be called from GUI thread, not ok to call on separate thread (comm layer may use ISynchronizedInvoke to send commands and so ok to call
        /// from GUI thread)
        /// </summary>
        /// <param name="ShowStartupForm"></param>
        /// <param name="param">Open Param</param>
        void Connect(bool ShowStartupForm, object param, SaveRestore.WriteToTuningLogParams LogParams);

        /// <summary>
        /// This sends the action command to write new tuning values, maybe to a log if so configured
        /// </summary>
        /// <param name="PValue"></param>
        /// <param name="IValue"></param>
        /// <param name="DValue"></param>
        /// <param name="recordInTuningLog"></param>
        void SendTuningsToSystem(float PValue, float IValue, float DValue, bool recordInTuningLog);

        /// <summary>
        /// Call this from GUI thread only
        /// </summary>
        void Disconnect();

        // Read-only properties
        string friendlyName { get; }
        /// <summary>
        /// The allowed MFG codes that this interface will support
        /// </summary>
        IEnumerable<string> AllowedMfgCodes { get; }

        /// <summary>
        /// Access to the live data representation
        /// </summary>
        LiveData LiveData { get; }

        /// <summary>
        /// Readonly: Where we are in the connection process
        /// </summary>
        ConnectionStatus Status { get; }

        /// <summary>
        /// Faceplate, provided by the comm process
        /// </summary>
        FacePlateBase FacePlate { get; }
        
        /// <summary>
        /// TuningsPlate provided by the comm process (will be NULL if disallow TuningEdit is true in MFGRecord
        /// </summary>
        TuningPlateBase TuningPlate { get; }

        /// <summary>
        /// Event that any of the above properties has changed
        /// </summary>
        event EventHandler ConnectionStatusChanged;
        /// <summary>
        /// Tuning updates come through this event, separate from ConnectionStatusChanged.
        /// </summary>
        event EventHandler TuningsChanged;

        /// <summary>
        /// Make a copy of this comm module
        /// </summary>
        /// <returns></returns>
        IComm FreshCopy();

        bool hasScalings { get; }
    }
}
