using System.Xml;

namespace TunerCommBase
{
    /// <summary>
    /// Engineering units and description of the connected loop, read from the server's item
    /// properties. Saved with a session as a "LoopPropertyInfo" element.
    /// </summary>
    public class LoopPropertyInfo
    {
        public string PVUnits;
        public string SPUnits;
        public string COUnits;
        public string LoopDescription;

        public object GetSaveNode(IXMLNodeWorker Worker)
        {
            XmlNode node = Worker.GetNewNode("LoopPropertyInfo");
            node.Attributes.Append(Worker.CreateAttribute("PVUnits", PVUnits ?? ""));
            node.Attributes.Append(Worker.CreateAttribute("SPUnits", SPUnits ?? ""));
            node.Attributes.Append(Worker.CreateAttribute("COUnits", COUnits ?? ""));
            node.Attributes.Append(Worker.CreateAttribute("LoopDescription", LoopDescription ?? ""));
            return node;
        }

        public void RestoreXmlNode(XmlNode Node)
        {
            PVUnits = Node.Attributes["PVUnits"]?.Value;
            SPUnits = Node.Attributes["SPUnits"]?.Value;
            COUnits = Node.Attributes["COUnits"]?.Value;
            LoopDescription = Node.Attributes["LoopDescription"]?.Value;
        }
    }
}
