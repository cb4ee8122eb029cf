namespace TunerCommBase.Coordination
{
    /// <summary>
    /// Names a comm plug-in DLL (relative to the program's folder) and, optionally, the UniqueID of
    /// the CommProvider to take from it ("" takes the first one found).
    /// </summary>
    public class ProviderReference
    {
        public ProviderReference(string DLLPath, string UniqueId)
        {
            this.DLLPath = DLLPath;
            this.UniqueId = UniqueId;
        }
        public string DLLPath { get; private set; }
        public string UniqueId { get; private set; }
    }
}
