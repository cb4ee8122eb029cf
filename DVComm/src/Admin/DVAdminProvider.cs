/*
 * Registers one DeltaV server type with the admin base class and supplies its definition and OPC
 * file-locations panel.
 */
using System;
using TunerCommBase;

namespace DVComm.Admin
{
    public class DVAdminProvider : MFGAdminProviderBase
    {
        public DVAdminProvider()
            : base(new IServerDefMetadata[] { DVServerDefinition.Metadata })
        {

        }

        public override ServerConfigurationDefinitionBase GetServerDef(string ProviderId)
        {
            // ProviderId is ignored, so every call returns a new definition.
            return new DVServerDefinition();
        }

        public override FileLocationsPanelBase GetFileLocationsPanel(string ServerDisplayName)
        {
            // Any other display name throws a plain Exception instead of returning a panel.
            if (ServerDisplayName != DVServerDefinition.Metadata.DisplayName)
                throw new Exception();

            return new OPCFileLocationsPanel();
        }
    }
}
