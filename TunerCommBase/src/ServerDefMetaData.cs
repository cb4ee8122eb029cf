/*
 * Holds a server definition's ProviderId, DisplayName and MFGCodes, set by the constructor and
 * exposed read-only through IServerDefMetadata.
 */
using System.Collections.Generic;

namespace TunerCommBase
{
  public class ServerDefMetaData : IServerDefMetadata
  {
    public ServerDefMetaData(string ProviderId, string DisplayName, IEnumerable<string> MFGCodes)
    {
      this.ProviderId = ProviderId;
      this.DisplayName = DisplayName;
      this.MFGCodes = MFGCodes;
    }
    public string ProviderId { get; private set; }
    public string DisplayName { get; private set; }
    public IEnumerable<string> MFGCodes { get; private set; }
  }
}
