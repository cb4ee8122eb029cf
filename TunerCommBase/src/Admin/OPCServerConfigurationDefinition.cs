/*
 * Reads and writes the common OPC server settings as attributes of one CommSettings server node.
 * ReadConfig turns each missing attribute into "" or false, while WriteConfig always appends all
 * eight attributes and writes null strings as "".
 */
using System.Xml;

namespace TunerCommBase
{
    /// <summary>
    /// An OPC server definition: host, server ProgID/CLSID, login and minimum sample time. The
    /// attribute names are the ones ServerInfo.LoadFromSettings and SignatureWorkerBase.LoadConfig
    /// read; all seven string attributes are always written.
    /// </summary>
    public abstract class OPCServerConfigurationDefinition : ServerConfigurationDefinitionBase
    {
        /// <summary>
        /// These initializers run before the base constructor calls InitializeDefaultValues, so any
        /// value a subclass sets there replaces them.
        /// </summary>
        public string ComputerName { get; set; } = "";
        public string FriendlyName { get; set; } = "";
        public string opc_PROGID { get; set; } = "";
        public string opc_CLSID { get; set; } = "";
        public string OPC_User { get; set; } = "";
        public string OPC_PW { get; set; } = "";
        public bool UseAltLogin { get; set; }
        public int MinimumSampleTime { get; set; } = 100;
        public int MinSampleTimeRangeMin { get; set; }
        public int MinSampleTimeRangeMax { get; set; }

        protected override void ReadConfig(XmlNode CommNode)
        {
            ComputerName = CommNode.Attributes["computerName"]?.Value ?? "";
            FriendlyName = CommNode.Attributes["friendlyName"]?.Value ?? "";
            opc_CLSID = CommNode.Attributes["CLSID"]?.Value ?? "";
            opc_PROGID = CommNode.Attributes["ProgID"]?.Value ?? "";
            UseAltLogin = (CommNode.Attributes["UseLogin"]?.Value ?? "").ToLower() == "true";
            OPC_User = CommNode.Attributes["Username"]?.Value ?? "";
            OPC_PW = CommNode.Attributes["Password"]?.Value ?? "";
            int t;
            // TryParse fails on a missing, non-numeric or out-of-range value and leaves the
            // current value (100 or a subclass default). For example, "250" sets 250 and "fast"
            // keeps 100; the two range bounds are neither read nor written in this class.
            if (int.TryParse(CommNode.Attributes["MinimumSampleTime"]?.Value, out t)) MinimumSampleTime = t;
        }

        protected override void WriteConfig(XmlNode CommNode, IXMLNodeWorker Worker)
        {
            CommNode.Attributes.Append(Worker.CreateAttribute("computerName", ComputerName ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("friendlyName", FriendlyName ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("CLSID", opc_CLSID ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("ProgID", opc_PROGID ?? ""));
            // The lowercase "true" that is written here matches ReadConfig's comparison, so a
            // write and re-read keeps the flag.
            CommNode.Attributes.Append(Worker.CreateAttribute("UseLogin", UseAltLogin ? "true" : "false"));
            CommNode.Attributes.Append(Worker.CreateAttribute("Username", OPC_User ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("Password", OPC_PW ?? ""));
            CommNode.Attributes.Append(Worker.CreateAttribute("MinimumSampleTime", MinimumSampleTime.ToString()));
        }

        public override string ToString()
        {
            // When FriendlyName is empty, this falls back to the metadata's display name from the
            // base class.
            return string.IsNullOrEmpty(FriendlyName) ? base.ToString() : FriendlyName;
        }
    }
}
