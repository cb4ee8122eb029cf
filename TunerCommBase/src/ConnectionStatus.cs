namespace TunerCommBase
{
    /// <summary>
    /// Statuses for IComm connection status
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Declared in connection order. Disconnected, at 0, is the default value.
        /// </summary>
        Disconnected,
        Connecting,
        Connected
    }
}
