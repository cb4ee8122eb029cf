/*
 * Read-only description of a server definition: provider id, display name and the MFG codes it
 * covers.
 */
using System.Collections.Generic;

namespace TunerCommBase
{
    public interface IServerDefMetadata
    {
        string ProviderId { get; }

        string DisplayName { get; }

        IEnumerable<string> MFGCodes { get; }
    }
}
