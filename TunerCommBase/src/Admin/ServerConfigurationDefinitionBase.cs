using System.Xml;

namespace TunerCommBase
{
    /// <summary>
    /// One server of the CommSettings, as the configuration tool edits it. A new definition
    /// carries its defaults (InitializeDefaultValues runs in the constructor). The node written
    /// by GetXMLFromConfig is what the tuner's ServerInfo and signature workers read.
    /// </summary>
    public abstract class ServerConfigurationDefinitionBase
    {
        protected ServerConfigurationDefinitionBase()
        {
            InitializeDefaultValues();
        }

        public abstract IServerDefMetadata ServerMetadata { get; }

        public virtual void InitializeDefaultValues()
        {
        }

        public void LoadConfigFromXML(XmlNode CommNode)
        {
            ReadConfig(CommNode);
        }

        public XmlNode GetXMLFromConfig(IXMLNodeWorker Worker)
        {
            XmlNode node = Worker.GetNewNode(NodeName);
            if (ServerMetadata != null)
                node.Attributes.Append(Worker.CreateAttribute("providerId", ServerMetadata.ProviderId));
            WriteConfig(node, Worker);
            return node;
        }

        /// <summary>
        /// Name of the element written; the readers go by its providerId, not by its name.
        /// </summary>
        protected virtual string NodeName { get { return "Server"; } }

        protected abstract void ReadConfig(XmlNode CommNode);

        protected abstract void WriteConfig(XmlNode CommNode, IXMLNodeWorker Worker);

        public override string ToString()
        {
            return ServerMetadata == null ? base.ToString() : ServerMetadata.DisplayName;
        }
    }

    /// <summary>
    /// Keeps a CommSettings node whose provider is not loaded, unchanged, so that saving the
    /// settings does not drop it.
    /// </summary>
    public class ConfigurationDefinitionHolder : ServerConfigurationDefinitionBase
    {
        private XmlNode stored;

        public override IServerDefMetadata ServerMetadata { get { return null; } }

        protected override void ReadConfig(XmlNode CommNode)
        {
            stored = CommNode.CloneNode(true);
        }

        protected override string NodeName { get { return stored == null ? "Server" : stored.Name; } }

        protected override void WriteConfig(XmlNode CommNode, IXMLNodeWorker Worker)
        {
            if (stored == null) return;
            foreach (XmlAttribute a in stored.Attributes)
                CommNode.Attributes.Append(Worker.CreateAttribute(a.Name, a.Value));
            CommNode.InnerXml = stored.InnerXml;
        }

        public override string ToString()
        {
            return stored == null ? "" : stored.Name;
        }
    }
}
