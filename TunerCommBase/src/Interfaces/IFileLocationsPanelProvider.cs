/*
 * Lists server metadata entries and returns a FileLocationsPanelBase for a given server name.
 */
using System.Collections.Generic;

namespace TunerCommBase.Interfaces
{
    public interface IFileLocationsPanelProvider
    {
        IEnumerable<IServerDefMetadata> ServerMetadata { get; }

        FileLocationsPanelBase GetLocationPanel(string ServerName);
    }
}
