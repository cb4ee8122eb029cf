using System;
using TunerCommBase;
using NorteVik.Admin.WPF;

namespace NorteVik.Admin
{
    /// <summary>
    /// This is the class that the server-specific admin.exe and admin_ui.exe look for.  Its job is to guide
    /// the other generic code through setting up this server.
    /// </summary>
    public class OBBEVEXAdminProvider : MFGAdminProviderBase
    {
        public OBBEVEXAdminProvider() 
            : base(new IServerDefMetadata[] { OBBEVEXServerDefinition.Metadata })
        {
        }

        /// <summary>
        /// ProviderId is ignored; every call returns a new, default definition.
        /// </summary>
        public override ServerConfigurationDefinitionBase GetServerDef(string ProviderId)
        {
            return new OBBEVEXServerDefinition();
        }

        /// <summary>
        /// Only this server's display name is accepted; any other throws. The connection settings
        /// panel is returned here.
        /// </summary>
        public override FileLocationsPanelBase GetFileLocationsPanel(string ServerDisplayName)
        {
            if (ServerDisplayName != OBBEVEXServerDefinition.Metadata.DisplayName)
                throw new Exception();

            return new OBBEVEXFileLocationsPanel();
        }
    }
}
