using System.Linq;
using System.Xml;

namespace TunerCommBase
{
    /// <summary>
    /// RestoreFromXml receives the kind of node AddSaveData filled. MyRestoreNodeName names that
    /// node and must match between save and restore.
    /// </summary>
    public interface IXMLSaveRestore
    {
        /// <summary>
        /// Add my Data to the output XML tree (called during Configuration Save)
        /// </summary>
        /// <param name="ToThisNode">Where in the XML doc to 'append' into</param>
        void AddSaveData(XmlNode ToThisNode);
        

        /// <summary>
        /// Restore my data from an XmlNode (restoring a configuration)
        /// </summary>
        /// <param name="FromThisNode">Node to restore form</param>
        void RestoreFromXml(XmlNode FromThisNode);


        /// <summary>
        /// Arbitrary Node Name for my Restore Node
        /// </summary>
        string MyRestoreNodeName { get; }
    }
}
