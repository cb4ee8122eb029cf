/*
 * Holds one tuner session's configuration: settings read from a settings XML document at
 * construction, plus per-session loop and display state that is written to and read back from a
 * saved session node. The constructor numbers each instance and builds the display editor. It then
 * either reads settings.xml from the common application data folder or processes a document it was
 * given. processSettings fills the licensing, user, group, login, controller-list and
 * trend-display fields, and turns most failures into one generic exception. AddSaveData and
 * RestoreFromXml are the save/restore pair for the "Config" node, and OptionalPropertySet lets
 * missing attributes keep their current values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using CalroDor_Logging;
using System.Xml;
using JalsaLia.Enums;
using JalsaLia.Enums.Security;
using LicensingFunctions;
using System.Drawing;
using System.Collections.Generic;
using TunerCommBase.Signature;

namespace TunerCommBase
{
    public class ConfigData : IXMLSaveRestore
    {
        //Variable declarations

        static int idindex = 1;

        private ILogger log = new Logger(typeof(ConfigData));

        /// <summary>
        /// Per-instance sequence number taken from idindex. FreshCopy builds through the
        /// constructor, so a copy always gets a new Index rather than its source's.
        /// </summary>
        public int Index { get; private set; }

        public BasicLicenseInfo LicenseInformation;
         
        /// <summary>
        /// Feature flags for the session. Of these, this file sets only IsTunerPlus, from the
        /// TunerLevel element.
        /// </summary>
        public class FeaturePermissions
        {
            public bool Offline { get; set; }
            public bool Online { get; set; }
            public bool Browse { get; set; }
            public bool Stats { get; set; }
            public bool IsTunerPlus { get; set; }  
        }

        /// <summary>
        /// FreshCopy assigns this object by reference, so a copy and its source share the same
        /// permissions instance.
        /// </summary>
        public FeaturePermissions Permissions = new FeaturePermissions();

        public string sigDisplayName = "";
        
        public MFGInfo myMFGInfo;
        public bool ShowBackTabsOnCommandLineStart = false;
        public bool ThisWasACommandLineStart = false;
        public string UserName = "";
        public bool CanChangeTunings = false;
        public bool ThisIsARestoredSession = false;
        public string SessionSaveLocation = "";
        public string LFileLocation = "";
        public LicenseTypes LFType = LicenseTypes.Standard;
        public string OpenedFileName = "";
        public string LoopID = "";
        public string LoopDescription = "";
        public bool autoFitModel = true;
        public bool thisIsALiveSession = false;
        public bool thisIsAStatsSession = false;
        public bool onlyLive = false;
        public LoopIdentificationBase LoopIdentification;
        /// <summary>
        /// Read from TrendOptions in processSettings. EditDisplaySettings hands it to the editor as
        /// a whole number and stores the edited value back.
        /// </summary>
        public double OPCTrendUpdateMultiplier = 1.0;
        /// <summary>
        /// Filled from the TrendOptions element in processSettings, and overwritten attribute by
        /// attribute in RestoreFromXml. FreshCopy shares this object by reference.
        /// </summary>
        public  TunerDisplaySettings DisplaySettings = new TunerDisplaySettings();
        /// <summary>
        /// Built in the constructor from DisplaySettings and the manufacturer info, before any
        /// settings have been read.
        /// </summary>
        public EditDisplaySettings EditDisplay;
        public LoginMethods LoginMethod = LoginMethods.BasicAuthentication;
        /// <summary>
        /// User names read from the attributes User0 to User(n-1) of the Users element.
        /// </summary>
        public ArrayList UserList;
        /// <summary>
        /// First CommSettings element of the settings document, kept as a raw node, or null when
        /// the document has none.
        /// </summary>
        public XmlNode CommSettings;
        /// <summary>
        /// Maps each group name to true for a full-access group or false for a read group. It is
        /// null when the settings have no Groups element.
        /// </summary>
        public Dictionary<string, bool> Groups;
        public bool flipDR = false;
        //This is the Non-Quick List Controller names.
        public string[] OfflineControllerNames { get; private set; }
        /// <summary>
        /// pidName values of controllers whose OnlineAllowed attribute is true, followed by two
        /// fixed names that processSettings appends on every load.
        /// </summary>
        public string[] OnlineControllerNames { get; private set; }
        /// <summary>
        /// First QuickListControllerNames element, or null when the document has none.
        /// </summary>
        public XmlNode QuickListControllerNameTree { get; private set; }
        public string QuickListName = "quicklist.xml";
        public float SampleRateInSec = 1.0f;
        public LoopSignature LoopParamIDs = null;
        public object ExtraLoopTags = null;
        public int MaxNumberTunerSessions;
        public bool IsFloatingLicense = false;
        public bool Touch = true;

        /// <summary>
        /// Every Controller element anywhere in the settings document, in document order, as
        /// returned by GetElementsByTagName.
        /// </summary>
        public XmlNodeList QuickListControllers;

        //constructor
        public ConfigData(MFGInfo _MFGInfo, XmlDocument Settings = null)
        {
            // Post-increment hands out the current counter value and then advances it.
            Index = idindex++;
            myMFGInfo = _MFGInfo;
            // EditDisplay is created before any settings are read, so it is built around the
            // DisplaySettings object while that still holds its defaults.
            EditDisplay = new EditDisplaySettings(DisplaySettings, myMFGInfo);

            
            // With no document, settings come from settings.xml on disk, and a missing file
            // throws. A supplied document skips disk access entirely.
            if(Settings == null)
                LoadSettings();
            else 
                processSettings(Settings);
        }

        /// <summary>
        /// Copies this instance's settings-derived fields onto the target, leaving session fields
        /// such as LoopID, OpenedFileName and the live and stats flags at the target's own values.
        /// Reference-type members such as Permissions, DisplaySettings, EditDisplay, UserList,
        /// Groups and CommSettings are assigned, not cloned, so both instances share them
        /// afterwards.
        /// </summary>
        protected void addFreshCopyInfo(ConfigData _tmpData)
        {
            _tmpData.LicenseInformation = LicenseInformation;
            _tmpData.Permissions = Permissions;
            
            _tmpData.sigDisplayName = sigDisplayName;
            
            _tmpData.UserName = UserName;
            _tmpData.CanChangeTunings = CanChangeTunings;
            _tmpData.SessionSaveLocation = SessionSaveLocation;
            _tmpData.LFileLocation = LFileLocation;
            _tmpData.LFType = LFType;
            _tmpData.DisplaySettings = DisplaySettings;
            _tmpData.EditDisplay = EditDisplay;
            _tmpData.LoginMethod = LoginMethod;
            _tmpData.UserList = UserList;
            _tmpData.CommSettings = CommSettings;
            _tmpData.Groups = Groups;
            _tmpData.MaxNumberTunerSessions = MaxNumberTunerSessions;
            _tmpData.QuickListName = QuickListName;
            _tmpData.SampleRateInSec = SampleRateInSec;
            _tmpData.LoopParamIDs = LoopParamIDs;
            _tmpData.ExtraLoopTags = ExtraLoopTags;
            _tmpData.IsFloatingLicense = IsFloatingLicense;
            _tmpData.Touch = Touch;

        }

        /// <summary>
        /// Builds a new instance with a fresh copy of the manufacturer info; its constructor loads
        /// settings.xml from disk again. The method then overlays this instance's settings through
        /// addFreshCopyInfo. Any exception, including a missing settings file, yields null instead
        /// of throwing, so callers must check the result.
        /// </summary>
        public virtual ConfigData FreshCopy()
        {
            try
            {
                ConfigData _tmpData = new ConfigData(myMFGInfo.FreshCopy());
                addFreshCopyInfo(_tmpData);
                return _tmpData;
            }
            catch (Exception) { return null; }
        }
        //This method is called by the cofiguration tool in order to set defaults.
        public void EditDisplaySettings(EditDisplayTab Tab)
        {
            //We don't read/write this to settings.xml since it defaults to 1 in constructor to preserve original behavior.
            EditDisplay.UpdateRateBackToTuner = Convert.ToInt16(OPCTrendUpdateMultiplier);

            // The int cast of the enum selects the page the editor opens on: OPC is 0, Fit is 1.
            EditDisplay.VisibleTab = (int)Tab;
            EditDisplay.ShowDialog();

            //The value in EditDisplay needs to be stored into ConfigData by the config tool, because you never know what you're going to do with this object.

            if (!EditDisplay.cancelled)
            {
                // Only reached when the editor was not cancelled. The multiplier went in through
                // Convert.ToInt16, which rounds half to even, so 2.5 enters as 2 and comes back as
                // 2.0.
                OPCTrendUpdateMultiplier = EditDisplay.UpdateRateBackToTuner;

                if (EditDisplay.SetAsDefault)
                {
                }
            }
        }
        /// <summary>
        /// Looks for settings.xml in a product-specific folder (myMFGInfo.ProductStorageLocation)
        /// under a fixed folder in the common application data directory. It throws if the file is
        /// absent, so an instance built without a document cannot be created until that file
        /// exists.
        /// </summary>
        private void LoadSettings()   //NOTE: If we want to change the configuration format, we can do in processSettings
        {
            XmlDocument xmlSettings = new XmlDocument();
            //To make it simpler as I add the customer / project folder, I am changing the input to the string array and then just using Path.Combine
            string[] fullpath = { Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Loopwise Systems", myMFGInfo.ProductStorageLocation, "settings.xml" };
            string slocation = Path.Combine(fullpath);
            if (File.Exists(slocation))
            {
                xmlSettings.Load(slocation);
            }
            else
            {
                throw new Exception("No Settings File Found!!  Please run the Configuration Tool!!");
            }

            processSettings(xmlSettings);
        }


        //virtual, since in Testing (and maybe for Exceed) we will instead load settings along with Tuner Data.
        protected virtual void processSettings(XmlDocument xmlSettings)
        {
        try
        {
            // Any exception from this decryption call is ignored, and parsing continues on the
            // document as it stands.
            Password.XMLDecrypt(xmlSettings);
        }
        catch { }

        XmlNode XmlNodeTemp;
        // Everything from here to the end of the login section is required. Any exception, such as
        // a missing FileLocations, LicenseOptions or Users element or an unparsable value, is
        // replaced by the single "Settings.xml improperly specified." exception, and the original
        // cause is not kept.
        try
        {
            string sStore;
            // XmlNodeList's indexer returns null for an index past the end, so a missing
            // CommSettings element leaves CommSettings null instead of throwing.
            CommSettings = xmlSettings.GetElementsByTagName("CommSettings")[0];

            // File Locations
            XmlNodeTemp = xmlSettings.GetElementsByTagName("FileLocations")[0];
            // Convert.ToInt16 throws for values outside -32768..32767, which then surfaces as the
            // generic settings exception.
            MaxNumberTunerSessions = Convert.ToInt16(XmlNodeTemp.Attributes["MaxNumberTunerSessions"].Value);
            SessionSaveLocation = XmlNodeTemp.Attributes["saveSessionLocation"].Value;

            //Get Controller names from settings.xml.
            QuickListControllers = xmlSettings.GetElementsByTagName("Controller");
            List<string> myOfflineControllerNames = new List<string>();
            List<string> myOnlineControllerNames = new List<string>();
            // A controller joins the offline list only when ShowOffline parses as true, and the
            // online list only when OnlineAllowed does. A missing flag just excludes it, while a
            // non-boolean flag, or a missing pidName on a flagged controller, throws.
            foreach (XmlNode currentNode in QuickListControllers)
            {
                if (currentNode.Attributes["ShowOffline"] != null)
                {
                    if (Boolean.Parse(currentNode.Attributes["ShowOffline"].Value))
                        myOfflineControllerNames.Add(currentNode.Attributes["pidName"].Value);
                }

                if (currentNode.Attributes["OnlineAllowed"] != null)
                {
                    if (Boolean.Parse(currentNode.Attributes["OnlineAllowed"].Value))
                        myOnlineControllerNames.Add(currentNode.Attributes["pidName"].Value);
                }
            }
            OfflineControllerNames = myOfflineControllerNames.ToArray();

            // These two names follow the settings-driven ones on every load, so they are present
            // even when no controller allows online use. If settings.xml also lists them, they
            // appear twice.
            myOnlineControllerNames.Add("Yokogawa : Centum CS3000 DCS : PID Control");
            myOnlineControllerNames.Add("Yokogawa : Centum CS3000 DCS : I-PD Control");
            OnlineControllerNames = myOnlineControllerNames.ToArray();
            log.LogDebugMessage("online controller names");
            foreach (string _s in myOnlineControllerNames)
                log.LogDebugMessage(_s);

            XmlNodeList tmpNodes = xmlSettings.GetElementsByTagName("QuickListControllerNames");
            if (tmpNodes.Count > 0)
                QuickListControllerNameTree = tmpNodes[0];
            else QuickListControllerNameTree = null;

            try
            {
                // Read from the FileLocations element. Touch keeps its default of true when the
                // attribute is missing or is not a boolean.
                Touch = Boolean.Parse(XmlNodeTemp.Attributes["Touch"].Value);
            }
            catch { }

            // tunerlevel (standard/pro)
            try
            {
                // A missing TunerLevel element, or text that Enum.TryParse rejects, leaves
                // IsTunerPlus false. Only the Plus level sets it true.
                XmlNodeList tunerNode = xmlSettings.GetElementsByTagName("TunerLevel");
                if (tunerNode.Count == 0)
                    Permissions.IsTunerPlus = false;
                else
                {
                    TunerLevels tl;
                    if (!Enum.TryParse<TunerLevels>(tunerNode[0].InnerText, out tl))
                    {
                        Permissions.IsTunerPlus = false;
                    }
                    else
                    {
                        Permissions.IsTunerPlus = (tl == TunerLevels.Plus);
                    }
                }
            }
            catch { }
            
            // License Location
            XmlNodeTemp = xmlSettings.GetElementsByTagName("LicenseOptions")[0];
            try
            {
                LFileLocation = XmlNodeTemp.Attributes["LicenseLocation"].Value;
                throw new Exception("You must update your license for TUNER to function!!");
            }
            catch
            { }

            try
            {
                // LicenseType is parsed ignoring case. An unknown type, or a missing LicenseType
                // or NetworkLocation attribute, throws the license message, and the outer catch
                // then replaces it with the generic settings message.
                LFType = (LicenseTypes)Enum.Parse(typeof(LicenseTypes), XmlNodeTemp.Attributes["LicenseType"].Value, true);
                LFileLocation = XmlNodeTemp.Attributes["NetworkLocation"].Value;
                // An empty NetworkLocation falls back to a Storage folder under the same fixed
                // common application data folder, with a trailing backslash.
                if (LFileLocation == "")
                {
                    string sFileLocation = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                    sStore = sFileLocation + "\\Loopwise Systems\\Storage\\";
                    LFileLocation = sStore;

                }
            }
            catch
            {
                throw new Exception("You must update your license for TUNER to function!!");
            }
        
           

            // UserList
            XmlNodeTemp = xmlSettings.GetElementsByTagName("Users")[0];
            UserList = new ArrayList();
            // The loop runs once per attribute on Users, and index i is looked up as "User"+i.
            // With three attributes they must be named exactly User0, User1 and User2; any other
            // name gives a null lookup and aborts loading.
            for (int i = 0; i < XmlNodeTemp.Attributes.Count; i++)
            {
                UserList.Add(XmlNodeTemp.Attributes["User" + i.ToString()].Value);
            }

            //for AD integration - Read in New Groups format
            XmlNodeTemp = xmlSettings.GetElementsByTagName("Groups")[0];

            // Groups stays null when there is no Groups element, and the login fallback below then
            // chooses basic authentication.
            Groups = XmlNodeTemp != null? new Dictionary<string, bool>() : null;
            if (Groups != null)
            {
                // Once a Groups element exists, both counts are required. Full groups are added as
                // true and read groups as false, and a name listed twice makes Dictionary.Add
                // throw.
                int fullGrpCnt = int.Parse(XmlNodeTemp.Attributes["FullGroupCount"].Value); 
                int readGrpCnt = int.Parse(XmlNodeTemp.Attributes["ReadGroupCount"].Value);
                for (int i = 0; i < fullGrpCnt; i++)
                    Groups.Add(XmlNodeTemp.Attributes["FullGroup" + i.ToString()].Value, true);
                for (int i = 0; i < readGrpCnt; i++)
                    Groups.Add(XmlNodeTemp.Attributes["ReadGroup" + i.ToString()].Value, false);
            }
                    
            // logintype
            try
            {
                XmlNodeTemp = xmlSettings.GetElementsByTagName("AuthenticationType")[0];
                // Only a Type of exactly "Basic" (case-sensitive) selects basic authentication;
                // any other value selects Windows authentication.
                if (XmlNodeTemp.Attributes["Type"].Value == "Basic")
                    LoginMethod = LoginMethods.BasicAuthentication;
                else LoginMethod = LoginMethods.WindowsAuthentication;
            }
            catch
            {
                // Reached when the AuthenticationType element or its Type attribute is missing. At
                // least one group implies Windows authentication; otherwise basic authentication
                // is used.
                if (Groups != null && Groups.Count > 0)
                    LoginMethod = LoginMethods.WindowsAuthentication;
                else
                    LoginMethod = LoginMethods.BasicAuthentication;
            }

        }
        catch
        {
            throw new Exception("Settings.xml improperly specified.");
        }

        // Trend display settings are optional. Reading stops silently at the first missing or
        // unparsable attribute, so the fields before that point take the file's values and the
        // rest keep what they already held.
        try
        {
            XmlNodeTemp = xmlSettings.GetElementsByTagName("TrendOptions")[0];

            //Settings to control the OPC Display
            OPCTrendUpdateMultiplier = Double.Parse(XmlNodeTemp.Attributes["OPCTrendUpdateMultiplier"].Value);

            // Each colour is stored as a signed 32-bit ARGB integer. For example, -16711936 is
            // 0xFF00FF00, which is fully opaque green.
            DisplaySettings.opcPV = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcPVColor"].Value));
            DisplaySettings.opcSP = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcSPColor"].Value));
            DisplaySettings.opcCO = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcCOColor"].Value));
            DisplaySettings.opcFore = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcForeColor"].Value));
            DisplaySettings.opcBack = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcBackColor"].Value));
            DisplaySettings.opcText = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcTextColor"].Value));

            // Line, grid and grid-style values are stored as the integer value of the charting
            // library's enum and cast back without a range check.
            DisplaySettings.opcPVLine = (Gigasoft.ProEssentials.Enums.LineType)int.Parse(XmlNodeTemp.Attributes["opcPVLine"].Value);
            DisplaySettings.opcSPLine = (Gigasoft.ProEssentials.Enums.LineType)int.Parse(XmlNodeTemp.Attributes["opcSPLine"].Value);
            DisplaySettings.opcCOLine = (Gigasoft.ProEssentials.Enums.LineType)int.Parse(XmlNodeTemp.Attributes["opcCOLine"].Value);


            DisplaySettings.opcGrid = (Gigasoft.ProEssentials.Enums.GridLineControl)int.Parse(XmlNodeTemp.Attributes["opcGrid"].Value);
            DisplaySettings.opcGridStyle = (Gigasoft.ProEssentials.Enums.GridStyle)int.Parse(XmlNodeTemp.Attributes["opcGridStyle"].Value);
            DisplaySettings.opcDispLegend = bool.Parse(XmlNodeTemp.Attributes["opcDispLegend"].Value);

            //Settings to control Fit Window graphs
            

            DisplaySettings.fitDataColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcPVColor"].Value));
            DisplaySettings.fitHighModelColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["fitHighModelColor"].Value));
            DisplaySettings.fitUnSelectedModelColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["fitUnSelectedModelColor"].Value));
            DisplaySettings.fitForeColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["fitForeColor"].Value));
            DisplaySettings.fitBackColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["fitBackColor"].Value));
            DisplaySettings.fitTextColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["fitTextColor"].Value));

            // The fit window's data line style reuses the trend PV line attribute, just as its
            // data colour reuses opcPVColor. There are no separate fit-data attributes.
            DisplaySettings.fitDataLine = (Gigasoft.ProEssentials.Enums.LineType)int.Parse(XmlNodeTemp.Attributes["opcPVLine"].Value);
            DisplaySettings.fitHighModelLine = (Gigasoft.ProEssentials.Enums.LineType)int.Parse(XmlNodeTemp.Attributes["fitHighModelLine"].Value);
            DisplaySettings.fitUnSelectedModelLine = (Gigasoft.ProEssentials.Enums.LineType)int.Parse(XmlNodeTemp.Attributes["fitUnSelectedModelLine"].Value);

            DisplaySettings.fitGridLineControl = (Gigasoft.ProEssentials.Enums.GridLineControl)int.Parse(XmlNodeTemp.Attributes["fitGrid"].Value);
            DisplaySettings.fitGridStyle = (Gigasoft.ProEssentials.Enums.GridStyle)int.Parse(XmlNodeTemp.Attributes["fitGridStyle"].Value);

            // The fit SP colour likewise comes from the trend SP colour attribute.
            DisplaySettings.fitSPColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["opcSPColor"].Value));

            DisplaySettings.fitDisplaySP = false;  //disabled as of 08/06/2013 - possibly remove the concept of SP from * fit * in this context.

            // Lime is assigned first. If every attribute above parsed but fitWindowBarColor is
            // missing or bad, the bar ends up lime instead of keeping its previous colour.
            DisplaySettings.fitBarColor = Color.Lime;
            DisplaySettings.fitBarColor = Color.FromArgb(int.Parse(XmlNodeTemp.Attributes["fitWindowBarColor"].Value));
        }
        catch { }
        }

        /// <summary>
        /// Writes the loop identity, the session flags and every display setting as attributes of a
        /// new child named by MyRestoreNodeName. RestoreFromXml reads the same attribute names
        /// back.
        /// </summary>
        public void AddSaveData(XmlNode ToThisNode)
        {
            XmlDocument doc = ToThisNode.OwnerDocument;
            XmlNode myNode = ToThisNode.AppendChild(doc.CreateNode(XmlNodeType.Element, MyRestoreNodeName, ""));
            myNode.Attributes.Append(doc.CreateAttribute("LoopID")).Value = LoopID.ToString();
            myNode.Attributes.Append(doc.CreateAttribute("Loop-Description")).Value = LoopDescription;
            myNode.Attributes.Append(doc.CreateAttribute("OpenedFileName")).Value = OpenedFileName;
            myNode.Attributes.Append(doc.CreateAttribute("thisIsAStatsSession")).Value = thisIsAStatsSession.ToString();
            myNode.Attributes.Append(doc.CreateAttribute("thisIsALiveSession")).Value = thisIsALiveSession.ToString();
            
            myNode.Attributes.Append(doc.CreateAttribute("opcPVColor")).Value = DisplaySettings.opcPV.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcSPColor")).Value = DisplaySettings.opcSP.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcCOColor")).Value = DisplaySettings.opcCO.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcForeColor")).Value = DisplaySettings.opcFore.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcBackColor")).Value = DisplaySettings.opcBack.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcTextColor")).Value = DisplaySettings.opcText.ToArgb().ToString();


            myNode.Attributes.Append(doc.CreateAttribute("opcPVLine")).Value = ((int)DisplaySettings.opcPVLine).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcSPLine")).Value = ((int)DisplaySettings.opcSPLine).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcCOLine")).Value = ((int)DisplaySettings.opcCOLine).ToString();

            myNode.Attributes.Append(doc.CreateAttribute("opcGrid")).Value = ((int)DisplaySettings.opcGrid).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcGridStyle")).Value = ((int)DisplaySettings.opcGridStyle).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("opcDispLegend")).Value = DisplaySettings.opcDispLegend.ToString();

            // The fit data colour, fit data line and fit SP colour are written under the trend
            // names opcPVColor, opcPVLine and opcSPColor. XmlAttributeCollection.Append removes an
            // existing attribute of the same name, so the saved node holds the fit values for
            // those names, and RestoreFromXml applies them to both the trend and fit fields.
            myNode.Attributes.Append(doc.CreateAttribute("opcPVColor")).Value = DisplaySettings.fitDataColor.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitHighModelColor")).Value = DisplaySettings.fitHighModelColor.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitUnSelectedModelColor")).Value = DisplaySettings.fitUnSelectedModelColor.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitForeColor")).Value = DisplaySettings.fitForeColor.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitBackColor")).Value = DisplaySettings.fitBackColor.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitTextColor")).Value = DisplaySettings.fitTextColor.ToArgb().ToString();

            myNode.Attributes.Append(doc.CreateAttribute("opcPVLine")).Value = ((int)DisplaySettings.fitDataLine).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitHighModelLine")).Value = ((int)DisplaySettings.fitHighModelLine).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitUnSelectedModelLine")).Value = ((int)DisplaySettings.fitUnSelectedModelLine).ToString();

            myNode.Attributes.Append(doc.CreateAttribute("fitGrid")).Value = ((int)DisplaySettings.fitGridLineControl).ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitGridStyle")).Value = ((int)DisplaySettings.fitGridStyle).ToString();

            myNode.Attributes.Append(doc.CreateAttribute("opcSPColor")).Value = DisplaySettings.fitSPColor.ToArgb().ToString();
            myNode.Attributes.Append(doc.CreateAttribute("fitDisplaySP")).Value = DisplaySettings.fitDisplaySP.ToString();


            myNode.Attributes.Append(doc.CreateAttribute("fitWindowBarColor")).Value = DisplaySettings.fitBarColor.ToArgb().ToString();
        }

        /// <summary>
        /// With an attribute present, converts its text through the TypeDescriptor converter for T,
        /// assigns it and returns true. With no attribute, it assigns the converted Default (or
        /// default(T) when Default is null) if SpecifyDefault is set and returns true; otherwise it
        /// leaves Property untouched and returns false. For T int and the text "-1", Property
        /// becomes -1; text the converter cannot read throws to the caller.
        /// </summary>
        private bool OptionalPropertySet<T>(ref T Property, XmlAttribute attribute, bool SpecifyDefault = false, string Default=null)
        {
            TypeConverter myTypeConvert = TypeDescriptor.GetConverter(typeof(T));

            if (attribute != null)
            {
                Property = (T)myTypeConvert.ConvertFromString(attribute.Value);
                return true;
            }
            else if (SpecifyDefault)
            {
                if (Default == null)
                    Property = default(T);
                else
                {
                    Property = (T)myTypeConvert.ConvertFromString(Default);
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// LoopID and thisIsALiveSession are required, and a missing one throws. Everything else is
        /// optional: a missing display attribute leaves the current DisplaySettings value, so
        /// restoring over a freshly loaded instance keeps the settings.xml value for it.
        /// </summary>
        public void RestoreFromXml(XmlNode fromThisNode)
        {
            XmlNode myNode = fromThisNode;

            LoopID = myNode.Attributes["LoopID"].Value;
            OptionalPropertySet(ref LoopDescription, myNode.Attributes["Loop-Description"], true, "");
            OptionalPropertySet(ref OpenedFileName, myNode.Attributes["OpenedFileName"], true, "");
            thisIsALiveSession = bool.Parse(myNode.Attributes["thisIsALiveSession"].Value);
            try
            {
                // A missing or non-boolean value reads as false.
                thisIsAStatsSession = bool.Parse(myNode.Attributes["thisIsAStatsSession"].Value);
            }
            catch
            {
                thisIsAStatsSession = false;
            }

            //Load Display Settings


            int tmp = 0;
            // tmp is reused for every integer attribute. Each assignment is guarded by the return
            // value, so a value left over from an earlier attribute is never applied to a field
            // whose attribute is missing.
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcPVColor"])) DisplaySettings.opcPV = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcSPColor"])) DisplaySettings.opcSP = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcCOColor"])) DisplaySettings.opcCO = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcForeColor"])) DisplaySettings.opcFore = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcBackColor"])) DisplaySettings.opcBack = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcTextColor"])) DisplaySettings.opcText = Color.FromArgb(tmp);

            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcPVLine"])) DisplaySettings.opcPVLine = (Gigasoft.ProEssentials.Enums.LineType)tmp;
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcSPLine"])) DisplaySettings.opcSPLine = (Gigasoft.ProEssentials.Enums.LineType)tmp;
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcCOLine"])) DisplaySettings.opcCOLine = (Gigasoft.ProEssentials.Enums.LineType)tmp;

            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcGrid"])) DisplaySettings.opcGrid = (Gigasoft.ProEssentials.Enums.GridLineControl)tmp;
            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcGridStyle"])) DisplaySettings.opcGridStyle = (Gigasoft.ProEssentials.Enums.GridStyle)tmp;
            // Passing DisplaySettings.opcDispLegend by ref works only because it is a field; a
            // property cannot be passed by ref. A missing attribute leaves it unchanged.
            OptionalPropertySet(ref DisplaySettings.opcDispLegend, myNode.Attributes["opcDispLegend"]);
            



            //Settings to control Fit Window graphs

            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcPVColor"])) DisplaySettings.fitDataColor = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitHighModelColor"])) DisplaySettings.fitHighModelColor = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitUnSelectedModelColor"])) DisplaySettings.fitUnSelectedModelColor = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitForeColor"])) DisplaySettings.fitForeColor = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitBackColor"])) DisplaySettings.fitBackColor = Color.FromArgb(tmp);
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitTextColor"])) DisplaySettings.fitTextColor = Color.FromArgb(tmp);
            // No default is given here, so a missing fitWindowBarColor keeps the current bar
            // colour.
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitWindowBarColor"])) DisplaySettings.fitBarColor = Color.FromArgb(tmp);

            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcPVLine"])) DisplaySettings.fitDataLine = (Gigasoft.ProEssentials.Enums.LineType)tmp;
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitHighModelLine"])) DisplaySettings.fitHighModelLine = (Gigasoft.ProEssentials.Enums.LineType)tmp;
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitUnSelectedModelLine"])) DisplaySettings.fitUnSelectedModelLine = (Gigasoft.ProEssentials.Enums.LineType)tmp;

            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitGrid"])) DisplaySettings.fitGridLineControl = (Gigasoft.ProEssentials.Enums.GridLineControl)tmp;
            if (OptionalPropertySet(ref tmp, myNode.Attributes["fitGridStyle"])) DisplaySettings.fitGridStyle = (Gigasoft.ProEssentials.Enums.GridStyle)tmp;

            if (OptionalPropertySet(ref tmp, myNode.Attributes["opcSPColor"])) DisplaySettings.fitSPColor = Color.FromArgb(tmp);
            // Restores the flag exactly as saved, even though processSettings always sets it to
            // false.
            OptionalPropertySet(ref DisplaySettings.fitDisplaySP, myNode.Attributes["fitDisplaySP"]);

        }

        public string MyRestoreNodeName
        {
            // Name of the element that AddSaveData creates for this object's saved state.
            get { return "Config"; }
        }

        /// <summary>
        /// Values become editor tab indexes through the int cast in EditDisplaySettings: OPC is 0
        /// and Fit is 1.
        /// </summary>
        public enum EditDisplayTab
        {
            OPC,
            Fit,
        }
    }
}
