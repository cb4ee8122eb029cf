/*
 * Saves and restores tuning sessions as XML files and appends entries to tuning-history logs.
 * SaveSession writes a document built by GenerateSessionXML into a Data subfolder and records it
 * in SaveIndex.xml. RestoreSession loads a session, upgrades it through SessionVersionConverter
 * and optionally rewrites its session-type flags. It then hands each restore object the first
 * element bearing its node name. The WriteToTuningLog overloads append a TuningEvent to
 * TuningLog.xml, and either index file is created with an empty body root when absent. Save and
 * log errors are shown in a message box instead of being thrown.
 */
namespace TunerCommBase {
    using CalroDor_Logging;
    using System;
    using System.Linq;
    using System.IO;
    using System.Xml;
    using System.Windows.Forms;
    using System.Reflection;
    using JalsaLia;


    public class SaveRestore {
        /// <summary>
        /// Used by SaveSession to record an exception after its message has been shown.
        /// </summary>
        private static readonly Logger errorLog = new Logger(typeof(SaveRestore));
        /// <summary>
        /// Default restores the session flags as stored. Tune and Stats rewrite them in the Config
        /// element before any object is restored.
        /// </summary>
        public enum SessionOpenMode { Default, Tune, Stats };
        /// <summary>
        /// We definitely need bounds on this dude.
        /// </summary>
        const string FILE_LOC = @".\";

        /// <summary>
        /// Returns true on success. Any exception, including the too-few-points check, is shown to
        /// the user, logged and turned into false. A live session that was not restored first
        /// copies live data into Static, so the saved values and tunings are current.
        /// </summary>
        public static bool SaveSession(StaticData Static, ConfigData Config, IXMLSaveRestore[] restoreObjects) {
            try {
                //push the values from the graph into the data structure
                if (!Config.ThisIsARestoredSession && Config.thisIsALiveSession)
                    //Push all Library Data into the Static Data Structures
                    Static.UpdateAllFromLive();

                // A live session needs at least 10 PV points; non-live sessions skip this check.
                if (Config.thisIsALiveSession && Static.PV.nPoints < 10) throw new Exception("Cannot save a session with fewer than 10 data points");

                XmlDocument doc;
                // Creates the index with an empty body root on first use, so the Load and
                // SelectSingleNode("body") below succeed.
                if (!File.Exists(Config.SessionSaveLocation + @"\SaveIndex.xml")) {
                    doc = new XmlDocument();
                    doc.CreateNode(XmlNodeType.XmlDeclaration, "", null);
                    doc.AppendChild(doc.CreateNode(XmlNodeType.Element, "body", null));
                    doc.Save(Config.SessionSaveLocation + @"\SaveIndex.xml");
                }
                if (!Directory.Exists(Config.SessionSaveLocation + @"\Data")) {
                    Directory.CreateDirectory(Config.SessionSaveLocation + @"\Data");
                }
                //we've now done our safety checks, let's just try and save these files....
                XmlDocument index = new XmlDocument();
                index.Load(Config.SessionSaveLocation + @"\SaveIndex.xml");

                XmlDocument SaveData = GenerateSessionXML(restoreObjects);

                DateTime now = DateTime.Now;

                // The name is the loop ID plus a second-resolution timestamp in the pattern
                // LoopID_yyyy-MM-dd_HH-mm-ss.xml, then passed through FileTools.CleanFileName.
                // That cleaned name is both the file written and the name stored in the index. Two
                // saves of one loop within the same second map to the same name.
                string SaveFile = Config.LoopID + now.ToString("_yyyy-MM-dd_HH-mm-ss") + ".xml";
                SaveFile = JalsaLia.FileTools.CleanFileName(SaveFile);
                SaveData.Save(Config.SessionSaveLocation + @"\Data\" + SaveFile);

                XmlNode current = index.CreateNode(XmlNodeType.Element, "file", null);

                XmlNode name = current.AppendChild(index.CreateNode(XmlNodeType.Element, "name", null));
                name.InnerText = SaveFile;

                XmlNode loopid = current.AppendChild(index.CreateNode(XmlNodeType.Element, "loopid", null));
                loopid.InnerText = Config.LoopID;

                XmlNode user = current.AppendChild(index.CreateNode(XmlNodeType.Element, "user", null));
                user.InnerText = Config.UserName;

                // A uActionTerm of exactly 0 is labelled direct acting and any other value reverse
                // acting. Terms are written as absolute values, so a P term of -2.5 is recorded as
                // 2.5.
                string actionTerm = Static.uActionTerm == 0f ? "[Direct Acting], " : "[Reverse Acting], ";
                actionTerm += "P-Term = " + Math.Abs(Static.uPTerm) + ", ";
                actionTerm += "I-Term = " + Math.Abs(Static.uITerm) + ", ";
                actionTerm += "D-Term = " + Math.Abs(Static.uDTerm);
                XmlNode tunings = current.AppendChild(index.CreateNode(XmlNodeType.Element, "tunings", null));
                tunings.InnerText = actionTerm;

                XmlNode time = current.AppendChild(index.CreateNode(XmlNodeType.Element, "time", null));
                time.InnerText = now.ToString();

                // The entry is appended at the end of the body root, so the index lists saves in
                // the order they were made.
                index.SelectSingleNode("body").AppendChild(current);

                index.Save(Config.SessionSaveLocation + @"\SaveIndex.xml");

                // The confirmation dialog appears only after both the data file and the index are
                // saved, and it blocks until closed.
                frm_FileSavePopUp frm = new frm_FileSavePopUp(false, SaveFile, Path.Combine(Config.SessionSaveLocation,"Data"));
                frm.ShowDialog();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                errorLog.LogException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a body root holding a TunerVersion element followed by whatever each restore
        /// object appends, in array order. Nothing here writes to disk.
        /// </summary>
        public static XmlDocument GenerateSessionXML(IXMLSaveRestore[] restoreObjects) {

            XmlDocument doc = new XmlDocument();
            doc.CreateNode(XmlNodeType.XmlDeclaration, "", null);
            XmlNode body = doc.CreateNode(XmlNodeType.Element, "body", null);
            doc.AppendChild(body);


            XmlNode ver = doc.CreateNode(XmlNodeType.Element, "TunerVersion", null);
            // A host without an entry assembly (the test host) records this library's version.
            ver.InnerText = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
            body.AppendChild(ver);

            for (int i = 0; i < restoreObjects.Length; i++) {
                restoreObjects[i].AddSaveData(body);
            }
            return doc;
        }
        /// <summary>
        /// Loads the file with no XmlResolver, so external references are not fetched. It then
        /// restores without version conversion or mode forcing.
        /// </summary>
        public static void RestoreOnlyDataTagsFromSession(string SessionFile, IXMLSaveRestore[] StaticDataObject) {
            XmlDocument RestoreDoc = new XmlDocument();
            RestoreDoc.XmlResolver = null;
            RestoreDoc.Load(SessionFile);
            RestoreOnlyDataTagsFromSession(RestoreDoc, StaticDataObject);
        }
        /// <summary>
        /// Unlike RestoreSession, this does not skip objects whose node is missing. The XmlNodeList
        /// indexer yields null there, and that null is passed to RestoreFromXml.
        /// </summary>
        public static void RestoreOnlyDataTagsFromSession(XmlDocument Data, IXMLSaveRestore[] StaticDataObject) {
            for (int i = 0; i < StaticDataObject.Length; i++) {
                StaticDataObject[i].RestoreFromXml(Data.GetElementsByTagName(StaticDataObject[i].MyRestoreNodeName)[0]);
            }
        }
        /// <summary>
        /// Loads with no XmlResolver, as the data-tag restore does, and delegates to the
        /// XmlDocument overload.
        /// </summary>
        public static void RestoreSession(string SessionFile, IXMLSaveRestore[] restoreObjects, SessionOpenMode Mode = SessionOpenMode.Default) {
            XmlDocument RestoreDoc = new XmlDocument();
            RestoreDoc.XmlResolver = null;
            RestoreDoc.Load(SessionFile);
            RestoreSession(RestoreDoc, restoreObjects, Mode);
        }
        public static void RestoreSession(XmlDocument RestoreDoc, IXMLSaveRestore[] restoreObjects, SessionOpenMode Mode = SessionOpenMode.Default) {
            // Modernizing comes first, so the mode forcing and the node lookups below work on the
            // upgraded layout.
            XmlDocument ModernDoc = SessionVersionConverter.ModernizeSession(RestoreDoc);
            if (Mode == SessionOpenMode.Stats) ForceIntoStatsSession(ModernDoc);
            else if (Mode == SessionOpenMode.Tune) ForceIntoTuningSession(ModernDoc);
            // Objects whose node name is absent keep their current state. When several elements
            // share a name, only the first is used.
            for (int i = 0; i < restoreObjects.Length; i++) {
                XmlNodeList thisNodeList = ModernDoc.GetElementsByTagName(restoreObjects[i].MyRestoreNodeName);
                if (thisNodeList.Count > 0)
                    restoreObjects[i].RestoreFromXml(thisNodeList[0]);
            }
        }
        /// <summary>
        /// Changes only a session marked as statistics (text true in any case), and then both flags
        /// become False. Other sessions, including live ones, are left as they are. Throws when the
        /// Config element or either attribute is missing, and examines only the first Config
        /// element.
        /// </summary>
        private static void ForceIntoTuningSession(XmlDocument doc) {
            XmlNodeList configNodes = doc.GetElementsByTagName("Config");
            if (configNodes.Count == 0) throw new Exception("Configuration Element Not Found.");
            XmlNode config = configNodes[0];
            XmlAttribute statSess = config.Attributes["thisIsAStatsSession"];
            XmlAttribute liveSess = config.Attributes["thisIsALiveSession"];
            if (statSess == null) throw new Exception("Statistics Attribute not found");
            if (liveSess == null) throw new Exception("Live Attribute not found");
            if (statSess.Value.ToLower() == "true") {
                statSess.Value = "False";
                liveSess.Value = "False";
            }
        }
        /// <summary>
        /// Unconditionally marks the first Config element as a non-live statistics session. It
        /// applies the same missing-element checks as the tuning variant.
        /// </summary>
        private static void ForceIntoStatsSession(XmlDocument doc) {
            XmlNodeList configNodes = doc.GetElementsByTagName("Config");
            if (configNodes.Count == 0) throw new Exception("Configuration Element Not Found.");
            XmlNode config = configNodes[0];
            XmlAttribute statSess = config.Attributes["thisIsAStatsSession"];
            XmlAttribute liveSess = config.Attributes["thisIsALiveSession"];
            if (statSess == null) throw new Exception("Statistics Attribute not found");
            if (liveSess == null) throw new Exception("Live Attribute not found");
            statSess.Value = "True";
            liveSess.Value = "False";
        }


        /// <summary>
        /// Carries the folder, loop ID and user name that the tuning-log writers read.
        /// </summary>
        public class WriteToTuningLogParams {
            public string SessionSaveLocation { get; set; }
            public string LoopID { get; set; }
            public string UserName { get; set; }
        }
        /// <summary>
        /// Appends a model-based tuning event, with desc prepended with no separator. For example,
        /// desc "Auto: " yields "Auto: Model Gain = 1.5, Model Time Constant (sec) = 30, ...", with
        /// all four values made positive. The time uses the current culture's short date and time,
        /// and failures only raise a message box.
        /// </summary>
        public static void WriteToTuningLog(WriteToTuningLogParams param, string desc, float KP, float TI, float DT, float TC) {
            try {
                XmlDocument doc;
                if (!File.Exists(param.SessionSaveLocation + @"\TuningLog.xml")) {
                    doc = new XmlDocument();
                    doc.CreateNode(XmlNodeType.XmlDeclaration, "", null);
                    doc.AppendChild(doc.CreateNode(XmlNodeType.Element, "body", null));
                    doc.Save(param.SessionSaveLocation + @"\TuningLog.xml");
                }
                //we've now done our safety checks, let's just try and save these files....
                XmlDocument index = new XmlDocument();
                index.Load(param.SessionSaveLocation + @"\TuningLog.xml");

                XmlNode current = index.CreateNode(XmlNodeType.Element, "TuningEvent", null);

                XmlNode loopid = current.AppendChild(index.CreateNode(XmlNodeType.Element, "loopid", null));
                loopid.InnerText = param.LoopID;

                XmlNode user = current.AppendChild(index.CreateNode(XmlNodeType.Element, "user", null));
                user.InnerText = param.UserName;

                string actionTerm = desc;
                actionTerm += "Model Gain = " + Math.Abs(KP).ToString() + ", ";
                actionTerm += "Model Time Constant (sec) = " + Math.Abs(TI).ToString() + ", ";
                actionTerm += "Model Deadtime (sec) = " + Math.Abs(DT).ToString() + ", ";
                actionTerm += "Response Time Constant (sec) = " + Math.Abs(TC).ToString();
                XmlNode tunings = current.AppendChild(index.CreateNode(XmlNodeType.Element, "tunings", null));
                tunings.InnerText = actionTerm;

                string now = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                XmlNode time = current.AppendChild(index.CreateNode(XmlNodeType.Element, "time", null));
                time.InnerText = now;


                index.SelectSingleNode("body").AppendChild(current);

                index.Save(param.SessionSaveLocation + @"\TuningLog.xml");
            } catch (Exception ex) {
                MessageBox.Show("Error writing to tuning log: " + ex.Message);
            }
        }
        public static void WriteToTuningLog(OPCDA.NET.OPCWriteResult[] results, string format) {
            // We're leaving this in place so that the old persistant subscriptions don't break, but we don't actually write to the log
            // because: 1 We need to restructure and support both CVTr tuning methods and TR updates
            // and 2. Hardcoding a method that mandates the xml format is silly let's just handle it in the GUI
            return;
        }
        /// <summary>
        /// Passes the strings through unchanged, so unlike the float overloads no absolute value is
        /// taken. No Alpha-Term is written.
        /// </summary>
        public static void WriteToTuningLog(WriteToTuningLogParams param, string P, string I, string D) {
            WriteToTuningLog(param, P, I, D, "", false);
        }
        /// <summary>
        /// The F value of 0 is ignored because doF is false.
        /// </summary>
        public static void WriteToTuningLog(WriteToTuningLogParams param, float P, float I, float D) {
            WriteToTuningLog(param, P, I, D, 0f, false);
        }
        /// <summary>
        /// Adds an Alpha-Term holding the absolute value of F.
        /// </summary>
        public static void WriteToTuningLog(WriteToTuningLogParams param, float P, float I, float D, float F) {
            WriteToTuningLog(param, P, I, D, F, true);
        }
        /// <summary>
        /// Turns each value into its absolute value as text in the current culture before writing.
        /// </summary>
        private static void WriteToTuningLog(WriteToTuningLogParams param, float P, float I, float D, float F, bool doF) {
            WriteToTuningLog(param, Math.Abs(P).ToString(), Math.Abs(I).ToString(), Math.Abs(D).ToString(), Math.Abs(F).ToString(), doF);
        }
        private static void WriteToTuningLog(WriteToTuningLogParams param, string P, string I, string D, string F, bool doF) {
            try {
                XmlDocument doc;
                if (!File.Exists(param.SessionSaveLocation + @"\TuningLog.xml")) {
                    doc = new XmlDocument();
                    doc.CreateNode(XmlNodeType.XmlDeclaration, "", null);
                    doc.AppendChild(doc.CreateNode(XmlNodeType.Element, "body", null));
                    doc.Save(param.SessionSaveLocation + @"\TuningLog.xml");
                }
                //we've now done our safety checks, let's just try and save these files....
                XmlDocument index = new XmlDocument();
                index.Load(param.SessionSaveLocation + @"\TuningLog.xml");

                XmlNode current = index.CreateNode(XmlNodeType.Element, "TuningEvent", null);

                XmlNode loopid = current.AppendChild(index.CreateNode(XmlNodeType.Element, "loopid", null));
                loopid.InnerText = param.LoopID;

                XmlNode user = current.AppendChild(index.CreateNode(XmlNodeType.Element, "user", null));
                user.InnerText = param.UserName;

                string actionTerm = "P-Term = " + P + ", ";
                actionTerm += "I-Term = " + I + ", ";
                actionTerm += "D-Term = " + D;
                if (doF) actionTerm += ", Alpha-Term = " + F;
                XmlNode tunings = current.AppendChild(index.CreateNode(XmlNodeType.Element, "tunings", null));
                tunings.InnerText = actionTerm;

                string now = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
                XmlNode time = current.AppendChild(index.CreateNode(XmlNodeType.Element, "time", null));
                time.InnerText = now;


                index.SelectSingleNode("body").AppendChild(current);

                
                index.Save(param.SessionSaveLocation + @"\TuningLog.xml");
            } catch (Exception ex) {
                MessageBox.Show("Error writing to tuning log: " + ex.Message);
            }
        }
    }
}
