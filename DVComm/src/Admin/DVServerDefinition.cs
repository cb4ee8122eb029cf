/*
 * Describes the DeltaV OPC server: a static constructor builds the shared metadata once, every
 * instance reports it through ServerMetadata, and InitializeDefaultValues fills in the name, OPC
 * ProgID and sample-time range.
 */
using TunerCommBase;

namespace DVComm.Admin
{
    public class DVServerDefinition : OPCServerConfigurationDefinition
    {
        public static IServerDefMetadata Metadata;
        public override IServerDefMetadata ServerMetadata
        {
            get
            {
                return Metadata;               
            }            
        }

        public override void InitializeDefaultValues()
        {
            FriendlyName = "DeltaV OPC Server";
            opc_PROGID = "OPC.DeltaV.1";
            MinSampleTimeRangeMin = 100;
            MinSampleTimeRangeMax = int.MaxValue;
        }

        /// <summary>
        /// Because this static constructor is explicit, it runs before any static field is read, so
        /// Metadata is set before the admin provider's constructor reads it.
        /// </summary>
        static DVServerDefinition()
        {
            const string ModuleName = "DVComm";
            const string DisplayName = "DeltaV OPC Server";
            string[] ProviderType = { "mfgDeltaV" };
            DVServerDefinition.Metadata = new ServerDefMetaData(ModuleName, DisplayName, ProviderType);
        }
    }
}
