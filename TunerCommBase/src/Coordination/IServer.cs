namespace TunerCommBase.Coordination
{
    /// <summary>
    /// A connected server handed from a scan to the signature workers. Users cast it to the
    /// protocol's own server type (IOpcServer).
    /// </summary>
    public interface IServer
    {
    }
}
