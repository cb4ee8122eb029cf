using System.Collections.Generic;

namespace TunerCommBase
{
    /// <summary>
    /// Admin side of a comm plug-in: the server kinds it offers, an empty definition for each and
    /// the panel that edits it. Found by CommCoordinator among the plug-in's types (it must derive
    /// directly from this class and have a public parameterless constructor).
    /// </summary>
    public abstract class MFGAdminProviderBase
    {
        protected MFGAdminProviderBase(IServerDefMetadata[] servers)
        {
            AvailableServers = servers;
        }

        public IEnumerable<IServerDefMetadata> AvailableServers { get; private set; }

        public abstract ServerConfigurationDefinitionBase GetServerDef(string ProviderId);

        public abstract FileLocationsPanelBase GetFileLocationsPanel(string ServerDisplayName);
    }
}
