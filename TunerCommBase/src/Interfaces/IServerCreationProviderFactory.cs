using System.Collections.Generic;
using TunerCommBase.Coordination;

namespace TunerCommBase.Interfaces
{
    /// <summary>
    /// Builds the server-definition provider over the given comm DLLs for the allowed MFG codes.
    /// </summary>
    public interface IServerCreationProviderFactory
    {
        IServerCreationProvider GetPanelProvider(ProviderReference[] ProviderRefs, IEnumerable<string> AllowedMfgs);
    }
}
