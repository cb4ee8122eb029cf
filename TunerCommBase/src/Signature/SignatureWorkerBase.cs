/*
 * An abstract base for signature workers that match OPC loops to loop signatures and build
 * connection parameters for them. Derived classes implement matching, connection testing, manual
 * loop creation, parameter building and standard-tag lookup by name. The protected helpers do the
 * shared work. LoadConfig copies communication-settings XML attributes into a
 * BaseOPCCommConnectionParams. InitializeStates and InitializeModes turn a StdLoopTags description
 * into State and Mode lists. InitializeStates relies on the derived tagFromName and on parseOffset
 * to resolve the tag names it writes to.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TunerCommBase;
using TunerCommBase.Coordination;
using static TunerCommBase.BaseOPCComm;
using CalroDor_Logging;
namespace TunerCommBase.Signature
{
    public abstract class SignatureWorkerBase
    {
        private static readonly ILogger log = new Logger(typeof(SignatureWorkerBase));
        public abstract string UniqueId { get; }


        /// <summary>
        /// Null until InitializeSignatures runs. ReadOnlyCollection wraps the given array rather
        /// than copying it, so later changes to that array show through.
        /// </summary>
        public ReadOnlyCollection<LoopSignature> Signatures { get; private set; }
        public void InitializeSignatures(LoopSignature[] Sigs)
        {
            Signatures = new ReadOnlyCollection<LoopSignature>(Sigs);
        }


        public abstract bool MatchSignature(IServer server, string possibleLoopName, List<string> subTags, out LoopIdentificationBase MatchedLoop);

        public abstract bool TestSignatureConnect(IServer srv, string LoopId, LoopSignature Sig, ref List<String> TagsConfirmedPresent, ref List<string> TagsConfirmedAbsent);

        public abstract LoopIdentificationBase ManuallyCreateLoop(LoopSignature Sig, ServerInfoBase Server, string LoopId, Dictionary<string, string> InputToResponse);

        public abstract IConnectionParams ConnectionParamsFromSig(string LoopID, LoopSignature Sig, XmlNode CommSettings, bool CanChangeTunings);

        /// <summary>
        /// Maps a standard tag name, such as one taken from a state request, to the matching
        /// StdLoopTagInfo in the given tags. InitializeStates calls it with RequestInfo[3].
        /// </summary>
        protected abstract StdLoopTagInfo tagFromName(string name, StdLoopTags tags);


        protected SignatureWorkerBase() { }

        #region Misc Functions


        /// <summary>
        /// The MinimumSampleTime, WriteEventBlock and the two WriteEventScript attributes are
        /// optional and get defaults. Every other attribute read here is required. A missing one
        /// throws inside the outer try, and that throw is replaced by a generic exception.
        /// </summary>
        protected virtual void LoadConfig(bool CanChangeTunings, XmlNode CommSettings, BaseOPCCommConnectionParams Params)
        {
            try
            {
                try
                {
                    // A missing attribute, a non-numeric value, or a value outside the Int16 range
                    // all fall back to 100 ms.
                    Params.minOpcSamplemSec = Convert.ToInt16(CommSettings.Attributes["MinimumSampleTime"].Value);
                }
                catch
                {
                    Params.minOpcSamplemSec = 100;// default 100 msec sample
                }

                Params.computerName = CommSettings.Attributes["computerName"].Value;
                Params.friendlyName = CommSettings.Attributes["friendlyName"].Value;
                Params.opc_CLSID = CommSettings.Attributes["CLSID"].Value;
                Params.opc_PROGID = CommSettings.Attributes["ProgID"].Value;
                // The match ignores case, so "TRUE" or "True" enables the alternate login. Any
                // other text, including "yes", leaves it off.
                Params.UseAltLogin = CommSettings.Attributes["UseLogin"].Value.ToLower() == "true" ? true : false;
                Params.OPC_User = CommSettings.Attributes["Username"].Value;
                Params.OPC_PW = CommSettings.Attributes["Password"].Value;
                try
                {
                    Params.writeEventBlockID = CommSettings.Attributes["WriteEventBlock"].Value;
                }
                catch
                {
                    Params.writeEventBlockID = "";
                }

                // WriteEventScriptPath is assigned before the arguments are read. If the path is
                // present but WriteEventScriptArgs is missing, the catch resets both to "", so the
                // path is never kept without its arguments.
                try
                {
                    Params.writeEventScriptPath = CommSettings.Attributes["WriteEventScriptPath"].Value;
                    Params.writeEventScriptArguments = CommSettings.Attributes["WriteEventScriptArgs"].Value;
                }
                catch
                {
                    Params.writeEventScriptArguments = "";
                    Params.writeEventScriptPath = "";
                }

                // The CLSID is preferred. The ProgID is used only when the CLSID attribute is an
                // empty string.
                Params.ServerName = (Params.opc_CLSID == "" ? Params.opc_PROGID : Params.opc_CLSID);

                // An empty computer name leaves OPCHostInfo null. Otherwise a Host is built, and
                // the user name and password are passed only when UseAltLogin is set; if not, they
                // are blank.
                if (Params.computerName == "")
                    Params.OPCHostInfo = null;
                else
                {
                    Params.OPCHostInfo = new OPC.Common.Host();
                    Params.OPCHostInfo.HostName = Params.computerName;
                    Params.OPCHostInfo.UserName = (Params.UseAltLogin ? Params.OPC_User : "");
                    Params.OPCHostInfo.Password = (Params.UseAltLogin ? Params.OPC_PW : "");
                }

                Params.CanChangeTunings = CanChangeTunings;

            }
            catch
            {
                // The original exception and its details are dropped. Callers see only this
                // message.
                throw new Exception("Comm Settings improperly Specified");
            }
        }

        /// <summary>
        /// Builds one State per name in _tags.States. That name must be a key in StateEnabledTags,
        /// StateEnabledValues, InputTypes and ModeSpecificStateRequests, or the lookup throws
        /// KeyNotFoundException. The return value is the tag delimiter, or "]" when it is empty,
        /// and is not used while building the states.
        /// </summary>
        protected string InitializeStates(IConnectionParams p, string LoopID, StdLoopTags _tags)
        {
            p.States = new List<State>();
            string Delimiter;

            if (_tags.Delimiter == "")
                Delimiter = "]";
            else
                Delimiter = _tags.Delimiter;

            foreach (string state in _tags.States)
            {
                State tmp = new State();
                tmp.Name = state;
                tmp.EnabledTag = LoopID + _tags.StateEnabledTags[state];
                tmp.EnabledValue = _tags.StateEnabledValues[state];

                tmp.RequestTags = new Dictionary<string, string>();
                tmp.RequestValues = new Dictionary<string, string>();
                tmp.CancelValues = new Dictionary<string, string>();

                tmp.WriteToTag = new Dictionary<string, string>();

                // InputTypes is compared without regard to case. Any value other than MANUAL or
                // AUTO gives StateType.NONE.
                if (_tags.InputTypes[state].ToUpper() == "MANUAL")
                    tmp.DisplayType = StateType.MANUAL;
                else if (_tags.InputTypes[state].ToUpper() == "AUTO")
                    tmp.DisplayType = StateType.AUTO;
                else
                    tmp.DisplayType = StateType.NONE;

                foreach (string mode in _tags.ModeSpecificStateRequests[state].Keys)
                {
                    // Each request entry needs at least four items: [0] the request tag suffix,
                    // [1] the request value, [2] the cancel value, and [3] the tag to write to, or
                    // a standard tag name.
                    string[] RequestInfo = _tags.ModeSpecificStateRequests[state][mode];

                    string tagname;

                    // With an empty [0], [3] is taken as a standard tag name and is resolved to
                    // the real tag through tagFromName.
                    if (RequestInfo[0] == "") //if there is no "Enabled Tag" then we write the data to the disconnect tag.
                    {
                        //find out the type of standard tag...
                        StdLoopTagInfo disconnectTag = tagFromName(RequestInfo[3], _tags);

                        // A tag containing '#' is appended to the whole LoopID and then
                        // array-adjusted by parseOffset. Any other tag keeps only the controller
                        // prefix of LoopID. For example, LoopID "[PLC]Loop1." with tag "Output"
                        // gives "[PLC" + "]" + "Output" = "[PLC]Output".
                        string dctagname = disconnectTag.Tag;

                        //pulled out for cleaner code/troubleshooting.
                        if (dctagname.Contains("#"))
                        {
                            //we fun this once for the tag, to see if there is a prefixed bit address
                            tagname = LoopID + dctagname;
                            int? bit;
                            // Only the rewritten tag name is kept here. The parsed bit is not
                            // used.
                            parseOffset(ref tagname, out bit);
                        }
                        else
                            tagname = LoopID.Split(']')[0] + "]" + dctagname;

                        tmp.WriteToTag.Add(mode, tagname);
                    }
                    else
                    {
                        tagname = LoopID + RequestInfo[3];
                        int? bit;
                        parseOffset(ref tagname, out bit);
                        tmp.WriteToTag.Add(mode, tagname);
                    }


                    // This runs in both branches. With an empty [0], the request tag is just
                    // LoopID.
                    tagname = LoopID + RequestInfo[0];

                    //find out if the tag is accessed via specific bit
                    int? bit2;
                    parseOffset(ref tagname, out bit2);

                    tmp.RequestTags.Add(mode, tagname);
                    tmp.RequestValues.Add(mode, RequestInfo[1]);
                    tmp.CancelValues.Add(mode, RequestInfo[2]);

                }

                p.States.Add(tmp);
            }

            return Delimiter;
        }

        /// <summary>
        /// Each ModeInfo entry needs five items: enabled tag suffix, enabled value, request tag
        /// suffix, request value and cancel value. Only the two tag suffixes get LoopID prepended.
        /// </summary>
        protected void InitializeModes(IConnectionParams p, string LoopID, StdLoopTags _Tags)
        {
            p.Modes = new List<Mode>();
            foreach (string modeName in _Tags.Modes)
            {
                Mode tmp = new Mode();
                tmp.Name = modeName;

                string[] ModeParams = _Tags.ModeInfo[modeName];


                tmp.EnabledTag = LoopID + ModeParams[0];
                tmp.EnabledValue = ModeParams[1];
                tmp.RequestTag = LoopID + ModeParams[2];
                tmp.RequestValue = ModeParams[3];
                tmp.CancelValue = ModeParams[4];
                p.Modes.Add(tmp);

            }
        }


        /// <summary>
        /// Rewrites an array-style tag by adding a '#' offset to its index and reports any trailing
        /// bit number. For example, "N7:10#2#3" splits into ["N7:10","2","3"], which gives offset 2
        /// and bit 3. The name becomes "N7:" + (10 + 2) = "N7:12". With "N7:10#2", only the offset
        /// is present, and the result is again "N7:12". A name without '#' is left unchanged and
        /// bit stays null.
        /// </summary>
        public void parseOffset(ref string TagName, out int? bit)
        {
            int offset = -1;
            int ProPrefix = 0;
            bit = null;

            if (TagName.Contains("#"))
            {
                // A leading '#' lowers the expected piece count to 2. So "#5#3" gives offset 5 and
                // bit 3.
                if (TagName.StartsWith("#"))
                    ProPrefix = -1;

                string[] stage1 = TagName.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);

                if (stage1.Length == 3 + ProPrefix)//offset and bit are specified...
                {
                    bit = int.Parse(stage1[stage1.Length - 1]);
                    offset = int.Parse(stage1[stage1.Length - 2]);
                }
                else//only the offset is specified
                {
                    offset = int.Parse(stage1[stage1.Length - 1]);
                }


                //This code is NOT out of place. Even though this method does not seem standard tag related at all...
                //A lot of these tags are arrays. OPERATOR WARNING!!!
                string[] paraformat = TagName.Split(':');

                // Without a ':', the name is returned unchanged, including its '#' parts. A
                // non-numeric index or offset makes int.Parse throw FormatException.
                if (paraformat.Length > 1)
                {
                    // Everything after the last ':' is replaced by its number before the first
                    // '#', plus the offset. This also strips the '#' suffixes.
                    TagName = TagName.Substring(0, TagName.Length - paraformat[paraformat.Length - 1].Length) + (int.Parse((paraformat[paraformat.Length - 1]).Split('#')[0]) + (offset)).ToString();
                }
            }
        }

        #endregion

    }
}
