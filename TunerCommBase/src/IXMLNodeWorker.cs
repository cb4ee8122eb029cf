using System;
using System.Linq;
using System.Xml;

namespace TunerCommBase
{
    /// <summary>
    /// Lets save code build XML without holding the document. Nodes and attributes come back
    /// unattached, so the caller must append them to keep them.
    /// </summary>
    public interface IXMLNodeWorker
    {
        /// <summary>
        /// Gets a node suitable for passing into an implementation of 'AddSaveData' from IXMLSaveRestore
        /// </summary>
        /// <param name="NodeName">Name of the node to create</param>
        /// <returns></returns>
        XmlNode GetNewNode(string NodeName);

        /// <summary>
        /// Creates a new attribute that can be added to any node you want it to be in
        /// </summary>
        /// <param name="Name">Name of the attribute</param>
        /// <param name="Value">Value of this attribute in the node you're about to add it to</param>
        /// <returns>An Attribute, you must add it to a node for it to do any good</returns>
        XmlAttribute CreateAttribute(string Name, string Value);
    }
}
