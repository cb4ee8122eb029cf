/*
 * Supplies an OPC server configuration whose shared static metadata and default values target the
 * RSLinx OPC server, with a minimum sample time of 100 allowed down to 20.
 */
using TunerCommBase;

namespace ABComm.Admin
{
    public class ABServerDefinition : OPCServerConfigurationDefinition
    {
        public static IServerDefMetadata Metadata = new ServerDefMetaData("ABComm", "RSLinx and FactoryTalk OPC Servers", new []{"mfgAB"});

        public override IServerDefMetadata ServerMetadata
        {
            get { return Metadata; }
        }

        public override void InitializeDefaultValues()
        {
            opc_PROGID = "RSLinx OPC Server";
            FriendlyName = "RSLinx OPC Server";
            MinimumSampleTime = 100;
            MinSampleTimeRangeMin = 20;
            // Using int.MaxValue leaves the range with no practical upper bound.
            MinSampleTimeRangeMax = int.MaxValue;
        }
    }
}
