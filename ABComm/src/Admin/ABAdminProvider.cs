/*
 * Admin provider exposing the single AB server definition: every provider id yields a new
 * ABServerDefinition, and a file locations panel is given only for that definition's display name,
 * while any other name throws.
 */
using System;
using TunerCommBase;

namespace ABComm.Admin
{
    public class ABAdminProvider : MFGAdminProviderBase
    {
        public ABAdminProvider() : base(new IServerDefMetadata[] { ABServerDefinition.Metadata }) { }

        public override ServerConfigurationDefinitionBase GetServerDef(string ProviderId)
        {
            return new ABServerDefinition(); 
        }

        public override FileLocationsPanelBase GetFileLocationsPanel(string ServerDisplayName)
        {
            if (ServerDisplayName != ABServerDefinition.Metadata.DisplayName)
                throw new Exception();
            return new OPCFileLocationsPanel();
        }
    }
}
