/*
 * Creates elements and attributes from one wrapped XmlDocument, so they belong to that document
 * and can be appended to its nodes.
 */
using System.Xml;

namespace TunerCommBase
{
    public class XmlDocWorker : IXMLNodeWorker
    {
        XmlDocument d;

        public XmlDocWorker(XmlDocument d)
        {
            this.d = d;
        }

        public XmlNode GetNewNode(string NodeName)
        {
            // Creates an element with an empty namespace URI.
            return d.CreateNode(XmlNodeType.Element, NodeName, "");
        }

        public XmlAttribute CreateAttribute(string Name, string Value)
        {
            XmlAttribute rv = d.CreateAttribute(Name);
            rv.Value = Value;
            return rv;
        }
    }
}
