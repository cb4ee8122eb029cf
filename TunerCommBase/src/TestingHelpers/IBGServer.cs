using OPCDA.NET;
using OPC.Common;

namespace TunerCommBase.TestingHelpers
{
    /// <summary>
    /// These wrappers pass back the interface types and a BGException, so callbacks never expose
    /// concrete server classes.
    /// </summary>
    public delegate void OnBGSrvAddDataBindWrapper(BGException ex, IBGDataBind dbind, object tag);
    public delegate void OnBGSrvAddGroupWrapper(BGException ex, IBGGroup group, object tag);

    /// <summary>
    /// Background server contract. Operations return nothing, and results arrive later through the
    /// completion delegate along with the tag the caller passed in.
    /// </summary>
    public interface IBGServer
    {
        // Declaration
        bool DeclareV2 { get; set; }

        bool IsConnected { get; }
        string Name { get; }
        int ServerCheckInterval { get; set; }
        int ServerResponseLimit { get; set; }

        // Methods
        void AddDataBind(string name, int requestedUpdateRate, object tag, OnBGSrvAddDataBindWrapper onCompleted);

        void AddGroup(string groupName, bool active, int requestedUpdateRate,
                        int clientHandle, DataChangeEventHandler DataChangedHandler, object tag,
                        OnBGSrvAddGroupWrapper onCompleted);

        /// <summary>
        /// Connect (async) to the server and once connected fire up a heart beat monitor thread etc
        /// </summary>
        /// <param name="progID"></param>
        /// <param name="tag"></param>
        /// <param name="onCompleted"></param>
        void Connect(string progID, object tag, OnBGSrvConnected onCompleted);

        /// <summary>
        /// Connect with host - occurrs in the background
        /// </summary>
        /// <param name="host"></param>
        /// <param name="progID"></param>
        /// <param name="tag"></param>
        /// <param name="onCompleted"></param>
        void Connect(OPC.Common.Host host, string progID, object tag, OnBGSrvConnected onCompleted);

        void Disconnect(object tag, OnBGSrvDisconnected onCompleted);

        /// <summary>
        /// Declared directly, not through IDisposable, so a using statement on this interface does
        /// not compile. Call Dispose explicitly.
        /// </summary>
        void Dispose();

        void GetProperties(string[] items, bool returnValues, int[] propertyIDs, object tag,
                            OnBGSrvGetProperties onCompleted);
    }
}
