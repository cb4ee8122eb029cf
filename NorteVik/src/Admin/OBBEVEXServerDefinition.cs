using System.Xml;
using TunerCommBase;

namespace NorteVik.Admin
{
    /// <summary>
    /// A Yokogawa OPC server of the CommSettings: the OPC connection, the OPMark number the tuner
    /// writes to reserve a block, and what to trigger when tunings are written (an OPC block that
    /// receives the loop id, or a script).
    /// </summary>
    public class OBBEVEXServerDefinition : OPCServerConfigurationDefinition
    {
        public static IServerDefMetadata Metadata = new ServerDefMetaData("NorteVik", "Yokogawa OPC Server", new[] { "mfgYokogawa" });

        /// <summary>
        /// The CommSettings attribute read back by OBBEVEXSigWorker. The write-event attributes are
        /// the ones SignatureWorkerBase.LoadConfig reads.
        /// </summary>
        public const string OpMarkNumberAttribute = "OpMarkNumber";

        /// <summary>
        /// The OPMark number of a server whose settings name none.
        /// </summary>
        public const int DefaultOpMarkNumber = 13;

        public int OpMarkNumber { get; set; }
        public string OPCWriteToBlock { get; set; }
        public string ScriptPath { get; set; }
        public string ScriptArguments { get; set; }

        public override IServerDefMetadata ServerMetadata
        {
            get { return Metadata; }
        }

        public override void InitializeDefaultValues()
        {
            base.InitializeDefaultValues();
            FriendlyName = "Yokogawa OPC Server";
            opc_PROGID = "Yokogawa.ExaopcDACS1";
            MinimumSampleTime = 100;
            MinSampleTimeRangeMin = 100;
            MinSampleTimeRangeMax = int.MaxValue;
            OpMarkNumber = DefaultOpMarkNumber;
            OPCWriteToBlock = "";
            ScriptPath = "";
            ScriptArguments = "";
        }

        protected override void ReadConfig(XmlNode CommNode)
        {
            base.ReadConfig(CommNode);
            XmlAttribute a = CommNode.Attributes[OpMarkNumberAttribute];
            if (a != null) OpMarkNumber = int.Parse(a.Value);
            a = CommNode.Attributes["WriteEventBlock"];
            OPCWriteToBlock = a == null ? "" : a.Value;
            a = CommNode.Attributes["WriteEventScriptPath"];
            ScriptPath = a == null ? "" : a.Value;
            a = CommNode.Attributes["WriteEventScriptArgs"];
            ScriptArguments = a == null ? "" : a.Value;
        }

        protected override void WriteConfig(XmlNode CommNode, IXMLNodeWorker Worker)
        {
            base.WriteConfig(CommNode, Worker);
            CommNode.Attributes.Append(Worker.CreateAttribute(OpMarkNumberAttribute, OpMarkNumber.ToString()));
            CommNode.Attributes.Append(Worker.CreateAttribute("WriteEventBlock", OPCWriteToBlock ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("WriteEventScriptPath", ScriptPath ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("WriteEventScriptArgs", ScriptArguments ?? ""));
        }
    }
}
