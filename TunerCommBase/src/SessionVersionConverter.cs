/*
 * Upgrades a saved session XML document to the 1.6 layout. ModernizeSession reads the version from
 * the first TunerVersion element and rebuilds only 1.1 sessions. v1_1_To_v1_6 builds a new
 * document instead of editing the old one: it copies the loop id, controller number, tuning terms,
 * CO and PV ranges and the PV, CO and SP data into a body element, and fills every other setting
 * with fixed defaults. CopyNode moves nodes across documents by recreating them through the new
 * document's worker.
 */
using System;
using System.Linq;
using System.Xml;

namespace TunerCommBase
{
    public class SessionVersionConverter
    {
        /// <summary>
        /// Versions at or above 1.6 come back as the same object, and any 1.1.x is converted into a
        /// new document. Other older versions, such as 1.0 or 1.5, also come back unchanged.
        /// Example: "1.1.3" has Major 1 and Minor 1, so it is converted.
        /// </summary>
        public static XmlDocument ModernizeSession(XmlDocument Session)
        {
            XmlNodeList verNodes = Session.GetElementsByTagName("TunerVersion");
            // A session with no TunerVersion element cannot be classified and is rejected.
            if (verNodes == null || verNodes.Count == 0)
            {
                throw new UnrecognizedTunerVersionException();
            }
            System.Version v;
            // TryParse leaves v null when the text is not a version, e.g. "abc", and the next line
            // turns that into the same exception.
            System.Version.TryParse(verNodes[0].InnerText, out v);
            if (v == null) throw new UnrecognizedTunerVersionException();
            if( v >= System.Version.Parse( "1.6"))
                return Session;
            if (v.Major == 1 && v.Minor == 1)
            {
                return v1_1_To_v1_6(Session);
            }
            return Session;
        }

        /// <summary>
        /// Each source value below is taken from the first element with its tag name. If one is
        /// missing, the indexer yields null and reading InnerText throws, so no partial document is
        /// returned.
        /// </summary>
        private static XmlDocument v1_1_To_v1_6(XmlDocument Session)
        {
            var newsession = new XmlDocument();
            // Every node and attribute is created through this worker bound to newsession; nothing
            // from the old document is appended directly.
            IXMLNodeWorker docWorker = new XmlDocWorker(newsession);
            XmlNode body = docWorker.GetNewNode("body");
            // body is the document element, and the sections are appended to it in this order:
            // TunerVersion, Config, Static, Start, DataImport, ModelFit, Tune.
            newsession.AppendChild(body);
            XmlNode ver = docWorker.GetNewNode("TunerVersion");
            ver.InnerText = "1.6"; body.AppendChild(ver);
            XmlNode config = docWorker.GetNewNode("Config"); body.AppendChild(config);
            // The converted session is marked live rather than stats, with an empty file name and
            // description; only LoopID comes from the old session.
            config.Attributes.Append(docWorker.CreateAttribute( "thisIsALiveSession", bool.TrueString));
            config.Attributes.Append(docWorker.CreateAttribute("thisIsAStatsSession", bool.FalseString));
            config.Attributes.Append(docWorker.CreateAttribute("OpenedFileName", ""));
            config.Attributes.Append(docWorker.CreateAttribute("Loop-Description", ""));
            config.Attributes.Append(docWorker.CreateAttribute("LoopID", Session.GetElementsByTagName("LoopID")[0].InnerText));
            XmlNode staticnode = docWorker.GetNewNode("Static");
            staticnode.Attributes.Append(docWorker.CreateAttribute("Notes", ""));
            staticnode.Attributes.Append(docWorker.CreateAttribute("AggregateRSquared", "0"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("Params", ""));
            staticnode.Attributes.Append(docWorker.CreateAttribute("tauC", "1"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("ModelOrder", "2"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("DataTimeUnits", "1"));
            string newkc = Session.GetElementsByTagName("uKc")[0].InnerText;
            string newI = Session.GetElementsByTagName("uTauI")[0].InnerText;
            string newD = Session.GetElementsByTagName("uTauD")[0].InnerText;
                // The action term is fixed at "1" for both Static and Tune; nothing is read from
                // the old session for it.
                string oldAction = "1";
                string newAction = oldAction;
            staticnode.Attributes.Append(docWorker.CreateAttribute("uPTerm", newkc));
            staticnode.Attributes.Append(docWorker.CreateAttribute("uITerm", newI));
            staticnode.Attributes.Append(docWorker.CreateAttribute("uDTerm", newD));
            staticnode.Attributes.Append(docWorker.CreateAttribute("uFTerm", "0"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("uActionTerm", newAction));
            staticnode.Attributes.Append(docWorker.CreateAttribute("recFTerm", "0"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("recDTerm", "0"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("recITerm", "0"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("recPTerm", "0"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("recAction", "0"));

            staticnode.Attributes.Append(docWorker.CreateAttribute("pidDonE", "False"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("pidPonE", "True"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("PIDStyle_SelectedIndex", "1"));
            staticnode.Attributes.Append(docWorker.CreateAttribute("FloatTime", "False"));
            // ControllerNo serves as both the display name and the lookup name.
            var controller = Session.GetElementsByTagName("ControllerNo")[0].InnerText;
            var lookupID = controller;
            staticnode.Attributes.Append(docWorker.CreateAttribute("pidDisplayName", controller));
            staticnode.Attributes.Append(docWorker.CreateAttribute("pidLookupName", lookupID.ToString()));
            // cCOMax and cCOMin become OutMax and OutMin, and cPVMax and cPVMin become InMax and
            // InMin, on both Static and Tune.
            var cyMax = Session.GetElementsByTagName("cCOMax")[0].InnerText;
            var cyMin = Session.GetElementsByTagName("cCOMin")[0].InnerText;
            var cxMax = Session.GetElementsByTagName("cPVMax")[0].InnerText;
            var cxMin = Session.GetElementsByTagName("cPVMin")[0].InnerText;
            staticnode.Attributes.Append(docWorker.CreateAttribute("OutMax", (cyMax)));
            staticnode.Attributes.Append(docWorker.CreateAttribute("OutMin", (cyMin)));
            staticnode.Attributes.Append(docWorker.CreateAttribute("InMax", (cxMax)));
            staticnode.Attributes.Append(docWorker.CreateAttribute("InMin", (cxMin)));
            
            // The PV, CO and SP data nodes are copied across with their text and attributes, while
            // AllData starts empty.
            staticnode.AppendChild( CopyNode( Session.GetElementsByTagName("PVData")[0], docWorker));
            staticnode.AppendChild( CopyNode( Session.GetElementsByTagName("COData")[0], docWorker));
            staticnode.AppendChild(CopyNode( Session.GetElementsByTagName("SPData")[0], docWorker));
            staticnode.AppendChild( docWorker.GetNewNode("AllData"));
            body.AppendChild(staticnode);

            XmlNode startnode = docWorker.GetNewNode("Start");
            // Start is marked ready, while DataImport, ModelFit and Tune below start with NextOK
            // False and their first-time flags set.
            startnode.Attributes.Append(docWorker.CreateAttribute("NextOK", "True"));
            body.AppendChild(startnode);

            XmlNode datanode = docWorker.GetNewNode("DataImport");
            datanode.Attributes.Append(docWorker.CreateAttribute("NextOK", "False"));
            // The column defaults put PV in column 0, SP in 1 and CO in 2.
            datanode.Attributes.Append(docWorker.CreateAttribute("lastCOcol", "2"));
            datanode.Attributes.Append(docWorker.CreateAttribute("lastSPcol", "1"));
            datanode.Attributes.Append(docWorker.CreateAttribute("lastPVcol", "0"));
            datanode.Attributes.Append(docWorker.CreateAttribute("FirstTime", "True"));
            body.AppendChild(datanode);
        
            XmlNode modelnode = docWorker.GetNewNode("ModelFit");
            modelnode.Attributes.Append(docWorker.CreateAttribute("NextOK", "False"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("nParams", "3"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("ybotmin", "0"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("ybotmax", "100"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("ytopmin", "70"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("ytopmax", "180"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("curWindEnd", "-1"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("curWindStart", "-1"));
            modelnode.Attributes.Append(docWorker.CreateAttribute("firstTime", "True"));
            modelnode.AppendChild(docWorker.GetNewNode("windows"));
            body.AppendChild(modelnode);

            XmlNode tunenode = docWorker.GetNewNode("Tune");
            tunenode.Attributes.Append(docWorker.CreateAttribute("OutMax", (cyMax)));
            tunenode.Attributes.Append(docWorker.CreateAttribute("OutMin", (cyMin)));
            tunenode.Attributes.Append(docWorker.CreateAttribute("InMax", (cxMax)));
            tunenode.Attributes.Append(docWorker.CreateAttribute("InMin", (cxMin)));
            tunenode.Attributes.Append(docWorker.CreateAttribute("pidDisplayName", controller));
            tunenode.Attributes.Append(docWorker.CreateAttribute("pidLookupName", lookupID));
            tunenode.Attributes.Append(docWorker.CreateAttribute("NextOK", "False"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("firstTime", "True"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("firstTimeUsingUser", "True"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("PonE", "0"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("DonE", "0"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("TauC", "0"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("userFTerm", "0"));
            tunenode.Attributes.Append(docWorker.CreateAttribute("userDTerm", newD));
            tunenode.Attributes.Append(docWorker.CreateAttribute("userITerm", newI));
            tunenode.Attributes.Append(docWorker.CreateAttribute("userPTerm", newkc));
            tunenode.Attributes.Append(docWorker.CreateAttribute("userActionTerm", newAction));
            body.AppendChild(tunenode); 
            return newsession;


        }

        /// <summary>
        /// Recreates SourceNode in the worker's document with the same name, text and attributes.
        /// Setting InnerText leaves a single text node, so any child elements of the source arrive
        /// only as their joined text.
        /// </summary>
        private static XmlNode CopyNode(XmlNode SourceNode, IXMLNodeWorker worker)
        {
            var node = worker.GetNewNode(SourceNode.Name);
            node.InnerText = SourceNode.InnerText;
            foreach (XmlAttribute pv in SourceNode.Attributes)
            {
                node.Attributes.Append(worker.CreateAttribute(pv.Name, pv.Value));
            }
            return node;
        }

        /// <summary>
        /// Thrown by ModernizeSession when the version element is missing or cannot be parsed.
        /// </summary>
        public class UnrecognizedTunerVersionException : Exception
        {
            public UnrecognizedTunerVersionException() : base("Unrecognized Tuner Version")
            {
            }
        }
    }
}
