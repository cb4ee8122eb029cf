/*
 * Reads loop-signature definitions from XML files into LoopSignature objects and tests OPC DA item
 * paths against them. ImportSignatures loads every .xml file in a folder through ImportSignature,
 * drops rejected ones, reports duplicate definitions and orders the rest by tag count.
 * ImportSignature parses tags, properties, states, modes and equations, then calls OffsetCheck,
 * which uses checkForValues and ParseOffset to attach offsets, multipliers and on/off values.
 * IsValidLoop and MatchSignature pick the first signature whose tags exist on the server. The
 * static multiplyerList is shared state: OffsetCheck refills it for each file and checkForValues
 * reads it, so multipliers resolve only against the file being imported.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Runtime.Serialization;
using static TunerCommBase.BaseOPCComm;
using OPCDA.NET;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using OPC.Common;

using CalroDor_Logging;

namespace TunerCommBase.Signature
{
    public static partial class SignatureTools
    {
        /// <summary>
        /// Logger used only for the debug trace of the ExtraInfo entries read in ImportSignature.
        /// </summary>
        static readonly ILogger log = new Logger(typeof(SignatureTools));

        private static Dictionary<string, int> offsetList = new Dictionary<string, int>(30);
        private static Dictionary<string, int> bitOffsetList = new Dictionary<string, int>(30);
        /// <summary>
        /// Maps Scaling child element names to their float factors. OffsetCheck clears and refills
        /// it for each imported file, and checkForValues resolves a Multiplyer attribute against
        /// it, so it holds only the names from the file most recently passed through OffsetCheck.
        /// </summary>
        private static Dictionary<string, float> multiplyerList = new Dictionary<string, float>(30);

        //This method creates an OPC Connection and passes it on to the appropriate 
        //static IsValidLoop method which performs the actual validation
        public static bool IsValidLoop(string LoopPath, LoopSignature[] Signatures, BaseOPCCommConnectionParams ConnParams, out LoopSignature MatchedSignature, out string realBase)
        {
            // The server object is created before the connect attempt, so Disconnect below runs on
            // it whether or not connecting succeeded.
            OPCDA.NET.OpcServer server = new OpcServer();
            MatchedSignature = null;
            // realBase is always returned as the unchanged LoopPath; this overload does no
            // base-name search.
            realBase = LoopPath;

            bool success;
            // A null OPCHostInfo selects a server on this machine, addressed by server name alone;
            // otherwise the host info is used to reach a remote machine.
            if (ConnParams.OPCHostInfo == null)
            {
                //connect to local server
                success = OPC.HRESULTS.Succeeded(server.Connect(ConnParams.ServerName));
            }
            else
            {
                //connect to remote server
                success = OPC.HRESULTS.Succeeded(server.Connect(ConnParams.OPCHostInfo, ConnParams.ServerName));
            }
            // The signature test runs only after Connect returns a successful HRESULT. On failure
            // MatchedSignature stays null and false is returned.
            if (success)
            {
                success = IsValidLoop(LoopPath, Signatures, server, out MatchedSignature);
            }
            // Disconnect is reached on both the success and the failure path, so the connection
            // does not outlive this call when no exception escapes.
            server.Disconnect();
            return success;
        }



        //This method determines if a group of tags exists on an OPC server based on what tags (and values) appear in the 
        //specified LoopSignature.  The Method is passed a LoopPath, (like Controller.TIC-100), an array of 
        //LoopSignature, and an established connection to an OPC server.  If this LoopPath has all the tags in 
        //one of the provided LoopSignatures, and if those tags match the value expressed in the Signature, then the method
        //returns true.
        public static bool IsValidLoop(string LoopPath, LoopSignature[] Signatures, OpcServer Server, out LoopSignature MatchedSignature)
        {

            MatchedSignature = null;
            // Each call adds a group to the server. The items for each signature are added to this
            // group and removed again before the next signature is tried.
            OPCDA.NET.OpcGroup grp = Server.AddGroup("Tuner Signature Test", true, 1000, 0);
            bool match = false;
            // Signatures are tried in array order and the loop stops at the first match. Callers
            // that want more specific definitions chosen first must pass the array in the order
            // ImportSignatures returns it, with more tags first.
            for (int s = 0; s < Signatures.Length && match == false; s++)
            {
                // An empty tag list matches any loop path without contacting the server. It also
                // returns at once, so no later signature is tried.
                if (Signatures[s].Tags.Count == 0)
                {
                    MatchedSignature = Signatures[s];
                    return true;//the signature has no required values..must be our signature
                }
                // Any exception while adding or removing items, such as a null results array,
                // skips just this signature. match stays false and the loop moves on to the next
                // one.
                try
                {
                    int TagCount = Signatures[s].Tags.Count;
                    OPCDA.NET.OPCItemDef[] itemDef = new OPCItemDef[TagCount];
                    OPCDA.NET.OPCItemResult[] results;

                    for (int i = 0; i < TagCount; ++i)
                    {
                        itemDef[i] = new OPCItemDef();
                        // Signature tags already carry the delimiter prefix from ImportSignature,
                        // so the item ID is a plain concatenation: LoopPath "C1.TIC-100" with tag
                        // ".PV" gives "C1.TIC-100.PV".
                        itemDef[i].ItemID = LoopPath + Signatures[s].Tags[i];
                    }
                    // The server reports a result for each item; an Error of zero means the item
                    // ID was accepted into the group.
                    grp.AddItems(itemDef, out results);

                    int i2;
                    // Scans for the first failed item. Afterwards i2 equals TagCount only if every
                    // item succeeded.
                    for (i2 = 0; i2 < TagCount; ++i2)
                    {
                        if (results[i2].Error != 0)
                        {
                            break;
                        }
                    }

                    // A signature counts as matched when every one of its item IDs was added
                    // without error.
                    if (i2 == TagCount)
                    {
                        match = true; // all the tags at this signature 
                        MatchedSignature = Signatures[s];
                    }

                    //remove the items to prevent accumulation
                    int[] serverHandles = new int[TagCount];
                    // Server handles are taken from the add results so that all items, including
                    // failed ones, are removed before the next signature reuses the group.
                    for (i2 = 0; i2 < TagCount; ++i2)
                    {
                        serverHandles[i2] = results[i2].HandleServer;
                    }
                    int[] itemErrors;

                    grp.RemoveItems(serverHandles, out itemErrors);

                }
                catch { } //some kind of error (skip)  (type mismatch comes to mind)
            }
            // Returns false when no signature matched; MatchedSignature is then null.
            return match;
        }

        /// <summary>
        /// Finds the first signature for which two tests pass: every tag is the suffix of some
        /// browsed item name, and any property values equal what the server reports for the loop
        /// base. On success realBase returns that base and sName returns the signature.
        /// </summary>
        private static bool MatchSignature(OPCDA.NET.OpcServer server, LoopSignature[] Sigs, string possibleLoopName, List<string> subTags, out LoopSignature sName,
            out string realBase)
        {
            realBase = "";
            sName = null;

            // Caches property values read from the server by property ID for the whole call. Later
            // signatures that test the same ID reuse the first read instead of querying again.
            Dictionary<int, string> PropValues = new Dictionary<int, string>();

            bool match = false;
            for (int s = 0; s < Sigs.Length; s++)
            {
                string SigName = Sigs[s].DisplayName;
                // realBase is reset for each signature and is then set from the first of its tags
                // to be found.
                realBase = "";


                // A signature with more tags than the loop has sub-items cannot match and is
                // skipped without any tests.
                if (subTags.Count >= Sigs[s].Tags.Count)
                {
                    // match is false at the start of every signature, because the loop breaks as
                    // soon as it becomes true. A signature with no tags therefore never enters
                    // this loop and never matches here.
                    foreach (string t in Sigs[s].Tags)
                    {
                        match = false;
                        foreach (string sb in subTags)
                        {
                            // Suffix test on loop name plus tag. Tag ".PV" with loop name
                            // "TIC-100" matches the item "C1.TIC-100.PV", and realBase becomes
                            // that item name with the tag cut off, "C1.TIC-100". The first
                            // matching item ends the inner search.
                            match = sb.EndsWith(possibleLoopName + t);
                            if (match)
                            {
                                // there is a common base to all tags, as a matter of fact, all tags so far
                                if (realBase == "") realBase = sb.Substring(0, sb.Length - t.Length);
                                break;
                            }
                        }
                        // A single tag with no matching item fails the whole signature.
                        if (!match)
                        {
                            break;
                        }
                    }
                    if (match)
                    {
                        //There is to be one test left -> properties (values at certain propid's)
                        if (Sigs[s].hasProperties)
                        {
                            // Every property ID must hold the expected string. The first mismatch
                            // or failed read ends this signature with match false.
                            foreach (int PropID in Sigs[s].Properties.Keys)
                            {
                                string val = Sigs[s].Properties[PropID];
                                // A cached value is compared directly, without a server call.
                                if (PropValues.ContainsKey(PropID))
                                {
                                    match = (PropValues[PropID] == val);
                                    if (!match) break;
                                }
                                else
                                {
                                    // On a cache miss, an ID array sized to the signature's
                                    // property count is filled and passed to GetProperties.
                                    int[] propids = new int[Sigs[s].Properties.Count];
                                    int i = 0;
                                    foreach (int PropertyID in Sigs[s].Properties.Keys)
                                        propids[i++] = PropID;

                                    // GetProperties is asked about the single item realBase, so
                                    // only results[0] is read.
                                    ItemProperties[] results = server.GetProperties(new string[] { realBase }, true, propids);

                                    // No result, or no property list, counts as a mismatch rather
                                    // than an error.
                                    if (results == null || results[0].Properties == null)
                                    {
                                        match = false;
                                        break;
                                    }

                                    for (int j = 0; j < propids.Length; j++)
                                    {
                                        // Returned values are stored in array order against the
                                        // IDs in propids. A null value is cached as an empty
                                        // string, and IDs already cached keep their earlier value.
                                        if (!PropValues.ContainsKey(propids[j]))
                                        {
                                            PropValues.Add(propids[j], results[0].Properties[j].Value == null ? "" : results[0].Properties[j].Value.ToString());
                                        }
                                    }
                                    // The ID may still be absent from the cache after the read;
                                    // that is treated as a mismatch.
                                    match = PropValues.ContainsKey(PropID) && PropValues[PropID] == val;
                                    if (!match) break;
                                }

                            }
                        }
                        // A signature that passed the tag and property tests is returned at once,
                        // and later signatures are not tried.
                        if (match)
                        {
                            sName = Sigs[s];
                            break;
                        }
                    }
                } //if the number of subtags in loop is greater than or equal to the number in the signature
            }//for each signature
            // When nothing matched, sName is null and realBase holds whatever the last signature
            // tried left in it.
            return match;
        }

        //this is the method that "interprets" the XML loop signature definition
        public static LoopSignature[] ImportSignatures(string path, string[] ControllerList, bool ShowWarnings)
        {
            // A single XmlDocument is reused; each Load replaces its previous content.
            // ImportSignature receives the file name for its messages and for renaming.
            XmlDocument doc = new XmlDocument();
            List<LoopSignature> SignatureList = new List<LoopSignature>();

            // Only .xml files directly in the folder are read, in the order Directory.GetFiles
            // returns them.
            string[] xmlFiles = Directory.GetFiles(path, "*.xml");

            LoopSignature sig;
            foreach (string file in xmlFiles)
            {
                doc.Load(file);
                sig = ImportSignature(doc, ControllerList, file, ShowWarnings);
                // Definitions that ImportSignature rejects come back as null and are left out. An
                // XmlException from Load itself is not caught here.
                if (sig != null) SignatureList.Add(sig);
            }
            // With no usable definitions the result is null, not an empty array.
            if (SignatureList.Count == 0)
            {
                if (ShowWarnings)
                    MessageBox.Show("No valid loop signatures were found.  When scanning the server, no loops will be recognized");
                return null;
            }
            // Duplicate detection and ordering apply only when there are two or more signatures.
            if (SignatureList.Count > 1)
            {
                Dictionary<string, string> ExistingSignatures = new Dictionary<string, string>();
                string MatchingSignatureList = "";
                for (int i = 0; i < SignatureList.Count; i++)
                {
                    // Non-scannable signatures, which have no tags, are left out of the duplicate
                    // check.
                    if (!SignatureList[i].scannable)
                        continue;

                    // The key joins each property ID with its value, followed by the sorted tags:
                    // property 5 = "PID" with tags ".OUT" and ".PV" gives "5PID.OUT.PV".
                    // Signatures with equal keys are reported in pairs as "first name = later
                    // name".
                    string signatureHash = "";
                    List<string> tagList = SignatureList[i].Tags;
                    Dictionary<int, string> properties = SignatureList[i].Properties;
                    foreach (int propID in properties.Keys)
                    {
                        signatureHash += propID.ToString() + properties[propID];
                    }
                    for (int o = 0; o < tagList.Count; o++)
                    {
                        signatureHash += tagList[o];
                    }
                    if (ExistingSignatures.ContainsKey(signatureHash))
                    {
                        MatchingSignatureList += ExistingSignatures[signatureHash] + " = " + SignatureList[i].DisplayName + "\n";
                    }
                    else
                    {
                        ExistingSignatures.Add(signatureHash, SignatureList[i].DisplayName);
                    }
                }

                //now sort all the loopsignature entries so their indexes in the list match the order that we want
                //to evaluate them.
                for (int InnerCount = 0; InnerCount < SignatureList.Count - 1; InnerCount++)
                {
                    // Bubble sort. Each inner pass walks from the end toward InnerCount and swaps
                    // neighbours that are out of order, so pass InnerCount leaves the
                    // highest-ranked remaining signature at index InnerCount.
                    for (int OuterCount = SignatureList.Count - 2; OuterCount >= InnerCount; OuterCount--)
                    {
                        // Ranking puts more tags first; with equal tag counts, the second
                        // signature is moved ahead when it has properties. Example: tag counts [1,
                        // 3, 2] become [3, 2, 1]. This places more specific signatures before less
                        // specific ones for the first-match searches.
                        if (SignatureList[OuterCount].Tags.Count < SignatureList[OuterCount + 1].Tags.Count ||
                            (SignatureList[OuterCount].Tags.Count == SignatureList[OuterCount + 1].Tags.Count // tags would be the same
                            && SignatureList[OuterCount + 1].hasProperties) //but the second signature has properties, so make it first
                            )
                        {
                            LoopSignature temp = SignatureList[OuterCount + 1];
                            SignatureList[OuterCount + 1] = SignatureList[OuterCount];
                            SignatureList[OuterCount] = temp;
                        }
                    }
                }
                // The duplicate warning is shown only after sorting, and it does not remove any
                // signature from the result.
                if (MatchingSignatureList.Length > 0)
                {
                    if (ShowWarnings)
                        MessageBox.Show("The following Loop definitions had identical signatures:\n" + MatchingSignatureList);
                }
            }
            // Copies the sorted list into a new array for the caller.
            LoopSignature[] sigs = new LoopSignature[SignatureList.Count];
            SignatureList.CopyTo(sigs);
            return sigs;
        }

        /// <summary>
        /// Loads a single definition file and delegates to the XmlDocument overload, which uses the
        /// file name for messages and for the display name. Load errors are not caught here.
        /// </summary>
        public static LoopSignature ImportSignature(string FileName, string[] ControllerList, bool ShowWarnings)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            return ImportSignature(doc, ControllerList, FileName, ShowWarnings);
        }
        //this is the method that "interprets" the XML loop signature definition
        public static LoopSignature ImportSignature(XmlDocument doc, string[] ControllerList, string fileNameForMessages, bool ShowWarnings)
        {
            // Comments are stripped first, so the ChildNodes loops below over States, Modes,
            // Equations and the other sections see only real entries.
            foreach (XmlNode child in doc.ChildNodes)
                commentKiller(child);

            bool success = false;
            // Tags and Properties start empty, so a file without a signature section still yields
            // lists that the scanners can read.
            LoopSignature NewSig = new LoopSignature();
            NewSig.Tags = new List<string>();
            NewSig.Properties = new Dictionary<int, string>();
            // LoopInfo collects the loop's tag map and is attached to NewSig only once every step
            // has succeeded.
            StdLoopTags LoopInfo = new StdLoopTags();
            // Any exception thrown below is caught at the end and turns the result into null, from
            // a missing element (a null reference) to the explicit validation errors. The
            // exception's message is shown when ShowWarnings is set.
            try
            {
                XmlElement x;
                try
                {
                    // A missing Delimiter element makes the indexer return null, so x.InnerText
                    // throws and the catch below treats the file as unreadable.
                    x = (XmlElement)doc.GetElementsByTagName("Delimiter")[0];
                    LoopInfo.Delimiter = (x.InnerText ?? "");
                }
                catch
                {
                    try
                    {
                        if (ShowWarnings)
                        {
                            MessageBox.Show("There was an error reading the signature file [" + fileNameForMessages + "].  If you have just upgraded to a new version of TUNER, " +
                                            "it is possible that your custom signature file(s) you have created are no longer valid.  If you wish to continue using the old signature file, " +
                                            "please email it to support@vendor.example, and we will update it for you ASAP.  It should be noted, that the file extension to the offending signature file " +
                                            "has been changed to .bak to prevent future errors loading TUNER.  We apologize for the inconvienence.",
                                            "Error Reading Signature File!");
                        }

                        // Renaming the file means a later scan for "*.xml" in the folder no longer
                        // finds it. A failed rename, for example when the target name already
                        // exists, falls to the inner catch. Both paths return null.
                        File.Move(fileNameForMessages, fileNameForMessages.Replace("xml", "bak"));
                        return null;
                    }
                    catch
                    {
                        if (ShowWarnings)
                            MessageBox.Show("LOOP-PRO TUNER was unable to rename the offending Signature File to .BAK, please manually change the file extension to prevent this error from occuring again");
                        return null;
                    }
                }

                NewSig.WorkerIds = new List<string>();
                // Every sigWorker element anywhere in the document contributes its id attribute;
                // ones without an id are skipped.
                XmlNodeList workers = doc.GetElementsByTagName("sigWorker");
                foreach (XmlNode worker_signature in workers)
                {
                    if (worker_signature.Attributes["id"] != null)
                    {
                        NewSig.WorkerIds.Add(worker_signature.Attributes["id"].Value);
                    }
                }

                try
                {
                    // A missing HelpFileLocation element or Topic attribute leaves an empty help
                    // topic instead of failing.
                    x = (XmlElement)doc.GetElementsByTagName("HelpFileLocation")[0];
                    LoopInfo.MainHelpTopicLocation = x.Attributes["Topic"].Value;
                }
                catch
                {
                    LoopInfo.MainHelpTopicLocation = "";
                }

                // Only the first signature element is read. Without one, the signature has no tags
                // or properties and is marked non-scannable below.
                x = (XmlElement)doc.GetElementsByTagName("signature")[0];
                if (x != null)
                {
                    for (int i = 0; i < x.ChildNodes.Count; i++)
                    {
                        // SUBTAG names are upper-cased and prefixed with the delimiter, so
                        // delimiter "." and name "pv" give ".PV", the form IsValidLoop appends to
                        // a loop path. PROPERTY entries need an integer name; others are ignored.
                        if (x.ChildNodes[i].Name.ToUpper() == "SUBTAG")
                            NewSig.Tags.Add(LoopInfo.Delimiter + x.ChildNodes[i].Attributes["name"].Value.ToUpper());
                        else if (x.ChildNodes[i].Name.ToUpper() == "PROPERTY")
                        {
                            int ID;
                            if (int.TryParse(x.ChildNodes[i].Attributes["name"].Value, out ID))
                            {
                                // A repeated property ID throws from Dictionary.Add and rejects
                                // the whole file.
                                NewSig.Properties.Add(ID, x.ChildNodes[i].Attributes["value"].Value);
                            }
                        }
                    }
                    // Sorting makes the tag order independent of the file, which the duplicate key
                    // in ImportSignatures relies on.
                    NewSig.Tags.Sort();
                    NewSig.hasProperties = (NewSig.Properties.Count > 0);
                }

                try
                {
                    //there are extra info tags that need to be read in
                    XmlElement q = (XmlElement)doc.GetElementsByTagName("ExtraInfo")[0];
                    // Each ExtraInfo child is stored under its element name. A missing ExtraInfo
                    // element or a repeated name is swallowed, keeping whatever entries were added
                    // before it.
                    foreach (XmlNode el in q.ChildNodes)
                    {
                        log.LogDebugMessage("extrachild=" + el.Name + ", value=" + el.InnerText);
                        NewSig.extraInfo.Add(el.Name, el.InnerText);
                    }
                }
                catch { }


                // TagToObject maps fixed keys to the tag objects. OffsetCheck later resolves
                // ManualSignature tag attributes and Modifier Values through these same keys, so
                // the keys must stay in step with those files.
                LoopInfo.TagToObject = new Dictionary<string, StdLoopTagInfo>();
                // Each of these elements, with its Location attribute, is required; a missing one
                // throws and rejects the file.
                LoopInfo.PV = new StdLoopTagInfo(doc.GetElementsByTagName("Input")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("Input", LoopInfo.PV);

                LoopInfo.SP = new StdLoopTagInfo(doc.GetElementsByTagName("SetPoint")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("SetPoint", LoopInfo.SP);

                LoopInfo.CO = new StdLoopTagInfo(doc.GetElementsByTagName("Output")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("Output", LoopInfo.CO);

                LoopInfo.P = new StdLoopTagInfo(doc.GetElementsByTagName("Kp")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("Kp", LoopInfo.P);

                LoopInfo.I = new StdLoopTagInfo(doc.GetElementsByTagName("Ki")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("Ki", LoopInfo.I);

                LoopInfo.D = new StdLoopTagInfo(doc.GetElementsByTagName("Kd")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("Kd", LoopInfo.D);

                // The ActionTag element supplies three entries: its Location, plus the values
                // written for direct and for reverse action.
                XmlElement node = (XmlElement)doc.GetElementsByTagName("ActionTag")[0];
                LoopInfo.Action = new StdLoopTagInfo(node.Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("ActionTag", LoopInfo.Action);
                LoopInfo.ADirectVal = new StdLoopTagInfo(node.Attributes["DirectValue"].Value);
                LoopInfo.TagToObject.Add("DirectValue", LoopInfo.ADirectVal);
                LoopInfo.AReverseVal = new StdLoopTagInfo(node.Attributes["ReverseValue"].Value);
                LoopInfo.TagToObject.Add("ReverseValue", LoopInfo.AReverseVal);

                LoopInfo.PVMin = new StdLoopTagInfo(doc.GetElementsByTagName("InputMin")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("InputMin", LoopInfo.PVMin);

                LoopInfo.PVMax = new StdLoopTagInfo(doc.GetElementsByTagName("InputMax")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("InputMax", LoopInfo.PVMax);

                LoopInfo.COMin = new StdLoopTagInfo(doc.GetElementsByTagName("OutputMin")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("OutputMin", LoopInfo.COMin);

                LoopInfo.COMax = new StdLoopTagInfo(doc.GetElementsByTagName("OutputMax")[0].Attributes["Location"].Value);
                LoopInfo.TagToObject.Add("OutputMax", LoopInfo.COMax);
                // The first SampleTime element carrying a SampleTimeTag attribute is used. If none
                // has one, x still points at the signature element or is null, so the attribute
                // read below throws and the file is rejected.
                foreach (XmlElement sampleTimeElement in doc.GetElementsByTagName("SampleTime"))
                {
                    if (sampleTimeElement.Attributes.Count > 0 && sampleTimeElement.Attributes["SampleTimeTag"] != null)
                    {
                        x = sampleTimeElement;
                        break;
                    }
                }
                LoopInfo.SampleTimeTag = new StdLoopTagInfo(x.Attributes["SampleTimeTag"].Value);
                LoopInfo.TagToObject.Add("SampleTimeTag", LoopInfo.SampleTimeTag);
                LoopInfo.SampleTimeUnits = new StdLoopTagInfo(x.Attributes["TimeUnits"].Value);
                LoopInfo.TagToObject.Add("TimeUnits", LoopInfo.SampleTimeUnits);
                // Units are case-sensitive and limited to ms, sec and min.
                switch (LoopInfo.SampleTimeUnits.Tag)
                {
                    case "ms":
                    case "sec":
                    case "min": break;
                    default: throw new Exception("Unrecognized Sample Time Units");
                }
                // DefaultValue goes through getFloat, with 0.1 as the fallback when it cannot be
                // parsed, and is stored back as text.
                LoopInfo.defaultSampleTime = new StdLoopTagInfo(getFloat(x.Attributes["DefaultValue"].Value, 0.1f).ToString());
                LoopInfo.TagToObject.Add("DefaultValue", LoopInfo.defaultSampleTime);
                // ForceDefault must be text that Boolean.Parse accepts as true or false; anything
                // else throws FormatException and rejects the file.
                LoopInfo.forceDefault = new StdLoopTagInfo(Boolean.Parse(x.Attributes["ForceDefault"].Value).ToString());
                LoopInfo.TagToObject.Add("ForceDefault", LoopInfo.forceDefault);
                // The stored text is parsed back with float.Parse, and a zero or negative sample
                // time is rejected.
                if (float.Parse(LoopInfo.defaultSampleTime.Tag) <= 0)
                    throw new Exception("Default sample time must be greater than 0");

                LoopInfo.States = new List<string>();
                LoopInfo.StateEnabledTags = new Dictionary<string, string>();
                LoopInfo.StateEnabledValues = new Dictionary<string, string>();
                LoopInfo.ModeSpecificStateRequests = new Dictionary<string, Dictionary<string, string[]>>();
                LoopInfo.InputTypes = new Dictionary<string, string>();
                LoopInfo.PIDTypes = new List<PIDInfo>();

                // Each child element of States is one state, named by its element name.
                XmlNode states = doc.GetElementsByTagName("States")[0];
                foreach (XmlNode nextState in states)
                {
                    if (LoopInfo.States.Contains(nextState.Name))
                        throw new Exception("State Names must be unique");
                    LoopInfo.States.Add(nextState.Name);
                    // Location gets the delimiter prefix like the signature tags; EnabledValue is
                    // kept as given.
                    LoopInfo.StateEnabledTags.Add(nextState.Name, LoopInfo.Delimiter + nextState.Attributes["Location"].InnerText);
                    LoopInfo.StateEnabledValues.Add(nextState.Name, nextState.Attributes["EnabledValue"].InnerText);
                    // StateType is compared upper-cased, so "auto" is accepted as AUTO.
                    string tempChk = nextState.Attributes["StateType"].InnerText.ToUpper();
                    if (tempChk != "AUTO" && tempChk != "MANUAL" && tempChk != "NONE")
                        throw new Exception(nextState.Name + " has an invalid type.  acceptable values are: AUTO MANUAL NONE");
                    LoopInfo.InputTypes.Add(nextState.Name, tempChk);
                }

                XmlNode Modes = doc.GetElementsByTagName("Modes")[0];
                LoopInfo.Modes = new List<string>();
                LoopInfo.ModeInfo = new Dictionary<string, string[]>();
                foreach (XmlNode mode in Modes)
                {
                    LoopInfo.Modes.Add(mode.Name);
                    // ModeInfo holds five entries per mode in fixed positions: 0 enabled tag, 1
                    // enabled value, 2 request tag, 3 request value, 4 cancel value. The tag
                    // entries get the delimiter prefix.
                    LoopInfo.ModeInfo.Add(mode.Name, new string[] {
								LoopInfo.Delimiter + mode.Attributes["EnabledTag"].InnerText,
								mode.Attributes["EnabledValue"].InnerText,
								LoopInfo.Delimiter + mode.Attributes["RequestTag"].InnerText,
								mode.Attributes["RequestValue"].InnerText,
								mode.Attributes["CancelValue"].InnerText});
                    // Each mode must list exactly one child per declared state: the counts must
                    // match, every child must name a known state, and no state may repeat.
                    // Example: with states Auto and Man, a mode listing Auto twice passes the
                    // count test but fails on the repeat.
                    bool childErrors = (mode.ChildNodes.Count != LoopInfo.States.Count);
                    if (!childErrors)
                    {
                        foreach (XmlNode state in mode)
                        {
                            if (!LoopInfo.States.Contains(state.Name))
                            {
                                childErrors = true;
                                break;
                            }
                            if (!LoopInfo.ModeSpecificStateRequests.ContainsKey(state.Name))
                            {
                                LoopInfo.ModeSpecificStateRequests.Add(state.Name, new Dictionary<string, string[]>());
                            }
                            if (LoopInfo.ModeSpecificStateRequests[state.Name].ContainsKey(mode.Name))
                            {
                                childErrors = true;
                                break;
                            }
                            // Entries per state and mode: 0 request tag, 1 request value, 2 cancel
                            // value, 3 write-to tag. The tag entries again get the delimiter
                            // prefix.
                            LoopInfo.ModeSpecificStateRequests[state.Name].Add(mode.Name, new
                                string[] {
										LoopInfo.Delimiter + state.Attributes["RequestTag"].InnerText,
										state.Attributes["RequestValue"].InnerText,
										state.Attributes["CancelValue"].InnerText, LoopInfo.Delimiter + state.Attributes["WriteToTag"].InnerText});
                        }
                    }//if children dont error...
                    if (childErrors)
                    {
                        throw new Exception("Mode: " + mode.Name + " is improperly specified. Each mode\n" +
                                            "must contain subtags for all states");
                    }
                }
                XmlNode Equations = doc.GetElementsByTagName("Equations")[0];
                foreach (XmlNode EquationNode in Equations.ChildNodes)
                {
                    // Each child of Equations is parsed into a PIDInfo.
                    PIDInfo ThisEquation = new PIDInfo(EquationNode);
                    bool foundController = false;
                    string equationName = "";
                    // Every lookup name of the equation must appear in ControllerList, and the
                    // first name that does not stops the search and rejects the file. A null list
                    // accepts all names; the short-circuit in the inner condition keeps
                    // ControllerList.Length from being read. An equation with no lookup names is
                    // rejected with an empty name.
                    for (int j = 0; j < ThisEquation.AvailableLookupNames.Length; j++)
                    {
                        equationName = ThisEquation.AvailableLookupNames[j];
                        foundController = (ControllerList == null); //true if there is no list...assume we found it
                        for (int i = 0; !foundController && i < ControllerList.Length; i++)
                        {
                            foundController = (equationName == ControllerList[i]);
                        }
                        if (!foundController)
                            break;

                    }
                    if (foundController)
                    {
                        LoopInfo.PIDTypes.Add(ThisEquation);

                        // IMCTest is overwritten by each accepted equation, so the last one
                        // decides its value.
                        LoopInfo.IMCTest = (ThisEquation.pidLookupName.Contains("IMC"));
                    }
                    else
                        throw new Exception("\"" + equationName + "\" was not found in controller list");

                }
                // At least one equation is required.
                if (LoopInfo.PIDTypes.Count == 0)
                    throw new Exception("No pid equations specified");

                // A signature without tags cannot be found by a server scan, so it is flagged
                // non-scannable. It is still returned, and its LoopTags remain usable.
                if (NewSig.Tags.Count < 1)
                {
                    NewSig.scannable = false;
                }
                // OffsetCheck completes LoopInfo with the manual signature, scaling, modifiers and
                // offsets. It may throw, which also rejects the file.
                OffsetCheck(doc, NewSig, NewSig.Tags, LoopInfo);
                success = true;


            }
            catch (Exception ex)
            {
                if (ShowWarnings)
                    MessageBox.Show(ex.Message, "Error Reading " + fileNameForMessages);
            }
            if (success)
            {
                // DisplayName is the next-to-last piece after splitting the path on backslashes
                // and dots, so "C:\Sigs\Flow.xml" gives "Flow". A name without any separator uses
                // piece 0.
                string[] SigSplit = fileNameForMessages.Split(new char[] { '\\', '.' });
                int loc = SigSplit.Length - 2; if (loc < 0) loc = 0;
                NewSig.DisplayName = SigSplit[loc];
                NewSig.LoopTags = LoopInfo;
                return NewSig;
            }
            return null;
        }
        /// <summary>
        /// Builds the root of a manual-entry tree, a string-typed "Loop ID:" node, and fills it
        /// from the children of n. A null node gives null.
        /// </summary>
        public static StdLoopTagInfo tryReadManualSpec(XmlNode n, StdLoopTags tags)
        {
            if (n == null)
                return null;
            StdLoopTagInfo ret = new StdLoopTagInfo("Loop ID:", null);
            ret.type = typeof(string);
            return tryReadManualSpec(n, tags, ref ret);
        }


        /// <summary>
        /// Adds one child to Parent for each child element of n, recursing into nested elements,
        /// and returns Parent. Type names that resolve as System types become leaf entries. State,
        /// Mode and Equation expand into one entry per state, mode or PID equation of tags, and
        /// each entry is filled from the element's own children.
        /// </summary>
        public static StdLoopTagInfo tryReadManualSpec(XmlNode n, StdLoopTags tags, ref StdLoopTagInfo Parent)
        {
            StdLoopTagInfo newsub = null;
            foreach (XmlNode child in n.ChildNodes)
            {
                try
                {
                    // Any exception inside this try, including the type message thrown below, is
                    // replaced by the "missing name attribute" exception in the catch.
                    newsub = new StdLoopTagInfo(child.Attributes["name"].Value, Parent);
                    // An element without Type is read as a serialized Bitmap; on success it sets
                    // tags.ExampleImage and adds no child.
                    if (child.Attributes["Type"] == null)
                    {
                        try
                        {
                            BinaryFormatter bformat = new BinaryFormatter();
                            bformat.Binder = new BitmapOnlyBinder();

                            // The text is turned back into bytes with the system default encoding
                            // before deserializing, and the binder refuses any type other than
                            // Bitmap.
                            tags.ExampleImage = (Bitmap)bformat.Deserialize(new MemoryStream(Encoding.Default.GetBytes(child.InnerText)));
                        }
                        catch
                        {
                            throw new Exception(child.Name + " missing type attribute!");
                        }
                    }
                    else
                    {
                        string typeString = child.Attributes["Type"].Value;
                        string fullType = "System." + typeString;
                        // Type names get a "System." prefix and are looked up case-insensitively,
                        // without throwing, so "double" resolves to System.Double. A name that
                        // does not resolve falls through to the switch.
                        Type oType = Type.GetType(fullType, false, true);
                        if (oType != null)
                        {
                            newsub.type = oType;

                            if (child.Attributes["Values"] != null)
                            {
                                // Values is a comma-separated list and is kept without trimming.
                                string[] s = child.Attributes["Values"].Value.Split(',');
                                newsub.Values = s;
                            }
                            if (child.Attributes["Min"] != null)
                            {
                                newsub.Min = child.Attributes["Min"].Value;
                            }
                            if (child.Attributes["Max"] != null)
                            {
                                newsub.Max = child.Attributes["Max"].Value;
                            }
                            Parent.Children.Add(newsub);
                        }
                        else
                        {
                            // For State, Mode and Equation, the newsub built from the name
                            // attribute is discarded and replaced by one entry per item. Any other
                            // unresolved type becomes a nested node with no type set, whose
                            // children come from the element's own children.
                            switch (typeString)
                            {
                                case "State":
                                    foreach (string s in tags.States)
                                    {
                                        newsub = new StdLoopTagInfo(s, Parent);
                                        newsub.type = typeof(State);
                                        tryReadManualSpec(child, tags, ref newsub);
                                        Parent.Children.Add(newsub);
                                    }
                                    break;
                                case "Mode":
                                    foreach (string s in tags.Modes)
                                    {
                                        newsub = new StdLoopTagInfo(s, Parent);
                                        newsub.type = typeof(Mode);
                                        tryReadManualSpec(child, tags, ref newsub);
                                        Parent.Children.Add(newsub);
                                    }
                                    break;
                                case "Equation":
                                    foreach (PIDInfo pid in tags.PIDTypes)
                                    {
                                        newsub = new StdLoopTagInfo(pid.pidDisplayName, Parent);
                                        newsub.type = typeof(PIDInfo);
                                        tryReadManualSpec(child, tags, ref newsub);
                                        Parent.Children.Add(newsub);
                                    }
                                    break;
                                default:
                                    tryReadManualSpec(child, tags, ref newsub);
                                    Parent.Children.Add(newsub);
                                    break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw new Exception(child.Name + " missing name attribute!");
                }
            }

            return Parent;
        }

        /// <summary>
        /// Removes comment nodes from the whole subtree. Walking the indexes from the end means
        /// each removal shifts only nodes that were already visited.
        /// </summary>
        private static void commentKiller(XmlNode parent)
        {
            for (int i = parent.ChildNodes.Count - 1; i >= 0; i--)
            {
                XmlNode child = parent.ChildNodes[i];
                if (child.HasChildNodes) commentKiller(child);
                if (child.NodeType == XmlNodeType.Comment) parent.RemoveChild(child);
            }
        }
        /// <summary>
        /// Collects every tag the loop definition refers to and throws, listing the ones that are
        /// not in the signature tag list sigs.
        /// </summary>
        private static void tagCheck(List<string> sigs, StdLoopTags param)
        {
            List<string> tl = new List<string>();
            tl.Add(param.PV.Tag);
            tl.Add(param.SP.Tag);
            tl.Add(param.CO.Tag);
            tl.Add(param.P.Tag);
            tl.Add(param.I.Tag);
            tl.Add(param.D.Tag);
            tl.Add(param.Action.Tag);
            tl.Add(param.PVMin.Tag);
            tl.Add(param.PVMax.Tag);
            tl.Add(param.COMin.Tag);
            tl.Add(param.COMax.Tag);
            tl.Add(param.SampleTimeTag.Tag);

            string s;
            foreach (string state in param.StateEnabledTags.Values)
            {
                s = state;
                tl.Add(s);
            }
            foreach (string[] mode in param.ModeInfo.Values)
            {
                string[] info = mode;
                tl.Add(info[0]); //enabled tag
                tl.Add(info[2]); //request tag
            }
            foreach (string state in param.ModeSpecificStateRequests.Keys)
            {
                foreach (string[] StateModeCombo in param.ModeSpecificStateRequests[state].Values)
                {
                    string[] info = StateModeCombo;
                    tl.Add(info[0]); //request tag
                    tl.Add(info[3]); //write to tag
                }
            }
            foreach (PIDInfo type in param.PIDTypes)
            {
                // Each equation's loop ID is set to empty, with the delimiter, before its
                // enabled-tag strings are read.
                type.SetLoopID("", param.Delimiter);
                tl.Add(type.DonE_EnabledTag);
                tl.Add(type.EnabledTag);
                tl.Add(type.PonE_EnabledTag);
            }
            tl.Sort();

            // Entries are upper-cased and given the delimiter prefix when they lack it, matching
            // the form of the signature tags. A null entry becomes the bare delimiter.
            for (int i = 0; i < tl.Count; i++)
            {
                if (tl[i] == null)
                    tl[i] = "";
                tl[i] = tl[i].ToUpper();
                if (!tl[i].StartsWith(param.Delimiter))
                    tl[i] = param.Delimiter + tl[i];
            }


            // Walking backward, an entry that equals its predecessor or is empty is removed, so
            // runs of identical adjacent entries collapse to one.
            for (int i = tl.Count - 2; i >= 0; i--)
            {
                if (tl[i + 1] == "" || tl[i + 1] == tl[i])
                    tl.RemoveAt(i + 1);
            }
            // A bare delimiter in the first position, which comes from a null or empty tag, is
            // dropped.
            if (tl[0] == param.Delimiter)
                tl.RemoveAt(0);

            string missingTags = "";
            foreach (string s2 in tl)
            {
                s = s2;
                if (!sigs.Contains(s))
                {
                    // Substring(1) drops the first character from each listed name; that is the
                    // delimiter when the delimiter is one character long.
                    missingTags += s.Substring(1) + "\n";
                }
            }
            if (missingTags != "")
            {
                missingTags.TrimEnd();
                string errMess = "All tags specified a loop-type definition must be \n" +
                                  "contained in the definition signature. the following \n" +
                                  "tags were not found:\n\n" + missingTags;
                throw (new Exception(errMess));
            }
        }

        /// <summary>
        /// Completes param after the main tags are read: the manual-signature mapping, example
        /// image, scaling factors and modifiers, and the offsets of each tag, state and PID part.
        /// Order matters: multiplyerList must be filled from Scaling before any checkForValues call
        /// resolves a Multiplyer attribute.
        /// </summary>
        private static void OffsetCheck(XmlDocument doc, LoopSignature thisSig, List<string> tagList, StdLoopTags param)
        {
            // Clearing first keeps factor names from a previously imported file from resolving in
            // this one.
            multiplyerList.Clear();

            XmlNode manSig = doc.GetElementsByTagName("ManualSignature")[0];
            param.InputTextToTag = new Dictionary<string, StdLoopTagInfo>();

            // TopicName, ControlBlock and LoopID start with empty tags and are registered so that
            // ManualSignature entries can refer to them.
            param.TopicName = new StdLoopTagInfo("");
            param.TagToObject.Add("TopicName", param.TopicName);
            param.ControlBlock = new StdLoopTagInfo("");
            param.TagToObject.Add("ControlBlock", param.ControlBlock);
            param.LoopID = new StdLoopTagInfo("");
            param.TagToObject.Add("LoopID", param.LoopID);

            if (manSig != null)
            {
                foreach (XmlNode input in manSig.ChildNodes)
                {
                    // Each ManualSignature child maps its display text (name) to an existing
                    // TagToObject entry (tag). An unknown tag key throws KeyNotFoundException and
                    // a repeated name throws from Add; both reject the file. SetpointScaling and
                    // COLimiting are registered later, so they cannot be named here.
                    param.InputTextToTag.Add(input.Attributes["name"].Value ?? "", param.TagToObject[input.Attributes["tag"].Value ?? ""]);
                }
            }

            try
            {
                // An optional SpecImage holds a serialized Bitmap. A missing element or unreadable
                // data is ignored, and ExampleImage is left as it was.
                XmlElement image = (XmlElement)doc.GetElementsByTagName("SpecImage")[0];
                BinaryFormatter bformat = new BinaryFormatter();
                bformat.Binder = new BitmapOnlyBinder();

                param.ExampleImage = (Bitmap)bformat.Deserialize(new MemoryStream(Encoding.Default.GetBytes(image.InnerText)));

            }
            catch { }
            //<Scaling SPMult="1.0" />
            XmlNode scaleConsts = doc.GetElementsByTagName("Scaling")[0];
            float defaultValue = 1.0F;
            if (scaleConsts != null)
            {
                foreach (XmlNode ConstValue in scaleConsts.ChildNodes)
                {
                    // Only children with exactly one attribute are used, and that attribute's
                    // value is the factor whatever the attribute's name: <SPMult v="2.5"/> stores
                    // SPMult = 2.5. Text that cannot be parsed gives 1.0, and a repeated element
                    // name throws.
                    if (ConstValue.Attributes.Count == 1)
                    {
                        defaultValue = getFloat(ConstValue.Attributes[0].Value, 1.0F);
                        multiplyerList.Add(ConstValue.Name, defaultValue);
                    }
                }
            }
            XmlNode mods = doc.GetElementsByTagName("Modifiers")[0];
            // Registered before Modifiers are read, so a modifier's Values list can name them.
            param.SetpointScaling = new StdLoopTagInfo("");
            param.TagToObject.Add("SetpointScaling", param.SetpointScaling);
            param.COLimiting = new StdLoopTagInfo("");
            param.TagToObject.Add("COLimiting", param.COLimiting);
            param.Multiplyers = new List<StdLoopTagInfo>();
            if (mods != null)
            {
                foreach (XmlNode mod in mods.ChildNodes)
                {
                    int missStart, missEnd;
                    // A start attribute marks numbers that cannot be connected to; its first
                    // character is skipped before parsing. Start "N10" with end "N12" adds 10, 11
                    // and 12; without a parsable end, only the start is added.
                    if (mod.Attributes["start"] != null && int.TryParse(mod.Attributes["start"].Value.Substring(1), out missStart))
                    {
                        if (param.cantConnectToThese == null)
                            param.cantConnectToThese = new List<int>(10);
                        if (mod.Attributes["end"] != null && int.TryParse(mod.Attributes["end"].Value.Substring(1), out missEnd))
                        {
                            for (int miss = missStart; miss <= missEnd; miss++)
                            {
                                param.cantConnectToThese.Add(miss);
                            }
                        }
                        else
                            param.cantConnectToThese.Add(missStart);
                    }
                    else if (mod.Attributes["EnabledValue"] != null && float.TryParse(mod.Attributes["EnabledValue"].Value, out defaultValue))
                    {
                        // Otherwise, an element with a float EnabledValue becomes a multiplier
                        // entry, and checkForValues reads its attributes.
                        StdLoopTagInfo curr = new StdLoopTagInfo(mod.Name);
                        SignatureTools.checkForValues(curr, mod);
                        //now create an array of stdLoopTagInfos of all the affected params
                        List<StdLoopTagInfo> affected = new List<StdLoopTagInfo>();
                        // Each name in the modifier's Values list must be a TagToObject key:
                        // Values="SetPoint,Output" gives Affected [SP, CO]. An unknown name throws
                        // KeyNotFoundException.
                        foreach (string s in curr.Values)
                        {
                            affected.Add(param.TagToObject[s]);
                        }
                        curr.Affected = affected;
                        //now add it to the multiplyer list
                        param.Multiplyers.Add(curr);
                    }
                }
            }
            // Each standard tag is filled from its elements of the same name, stopping at the
            // first element where checkForValues reports an offset or multiplier.
            checkForValues(param.SetpointScaling, doc.GetElementsByTagName("SetpointScaling"));
            checkForValues(param.COLimiting, doc.GetElementsByTagName("COLimiting"));
            checkForValues(param.PV, doc.GetElementsByTagName("Input"));
            checkForValues(param.SP, doc.GetElementsByTagName("SetPoint"));
            checkForValues(param.CO, doc.GetElementsByTagName("Output"));
            checkForValues(param.P, doc.GetElementsByTagName("Kp"));
            checkForValues(param.I, doc.GetElementsByTagName("Ki"));
            checkForValues(param.D, doc.GetElementsByTagName("Kd"));
            checkForValues(param.Action, doc.GetElementsByTagName("ActionTag"));
            checkForValues(param.PVMin, doc.GetElementsByTagName("InputMin"));
            checkForValues(param.PVMax, doc.GetElementsByTagName("InputMax"));
            checkForValues(param.COMin, doc.GetElementsByTagName("OutputMin"));
            checkForValues(param.COMax, doc.GetElementsByTagName("OutputMax"));
            // SampleTime is located the same way as in ImportSignature, which rejects files
            // without such an element before calling here, so x is set on that path.
            XmlElement x = null;
            foreach (XmlElement sampleTimeElement in doc.GetElementsByTagName("SampleTime"))
            {
                if (sampleTimeElement.Attributes.Count > 0 && sampleTimeElement.Attributes["SampleTimeTag"] != null)
                {
                    x = sampleTimeElement;
                    break;
                }
            }

            checkForValues(param.SampleTimeTag, x);
            // The sample time tag is parsed for an offset again, with errors reported under the
            // name SampleTimeTag.
            ParseOffset(param.SampleTimeTag, param.SampleTimeTag.Tag, "SampleTimeTag");


            param.StateInfoList = new Dictionary<string, StdLoopTagInfo>();
            XmlNode states = doc.GetElementsByTagName("States")[0];
            foreach (XmlNode currentState in states)
            {
                // Only states whose Location carries an offset ('#') are recorded in
                // StateInfoList.
                StdLoopTagInfo currenttag = new StdLoopTagInfo(currentState.Name);
                checkForValues(currenttag, currentState);
                if (currenttag.Offset != null)
                    param.StateInfoList.Add(currentState.Name, currenttag);
            }
            param.PIDInfoList = new Dictionary<string, StdLoopTagInfo>();

            XmlNode PIDS = doc.GetElementsByTagName("Equations")[0];
            foreach (XmlNode PIDEquation in PIDS.ChildNodes)
            {
                // PonE and DonE parts are keyed by their Tag: the part's Location when it has one,
                // otherwise "DisplayName:PonE" or "DisplayName:DonE". A missing DisplayName or
                // EEnabledTag attribute throws.
                string PID_Name = PIDEquation.Attributes["DisplayName"].Value + ":";
                foreach (XmlNode PIDPart in PIDEquation.ChildNodes)
                {
                    if (PIDPart.Name == "PonE" || PIDPart.Name == "DonE")
                    {
                        StdLoopTagInfo currenttag = new StdLoopTagInfo(PID_Name + PIDPart.Name);
                        checkForValues(currenttag, PIDPart);
                        // An EEnabledTag containing '#' is parsed after Location, replacing Offset
                        // and, when a second piece is present, BitOffset. Errors name the equation
                        // element.
                        if (PIDPart.Attributes["EEnabledTag"].Value.Contains("#"))
                            ParseOffset(currenttag, PIDPart.Attributes["EEnabledTag"].Value, PIDEquation.Name);
                        // Parts without an offset are not recorded.
                        if (currenttag.Offset != null)
                            param.PIDInfoList.Add(currenttag.Tag, currenttag);
                    }
                }
            }
        }

        /// <summary>
        /// Parses with the current culture first. If that fails, dots are replaced by the culture's
        /// decimal separator and parsing is retried; if that also fails, defaultValue is returned.
        /// </summary>
        private static float getFloat(string val, float defaultValue)
        {
            float ret;
            if (float.TryParse(val, out ret))
            { }
            else
            {
                string localized = val.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                if (!float.TryParse(localized, out ret))
                    ret = defaultValue;
            }
            return ret;
        }

        /// <summary>
        /// Reads an offset written after '#' in a tag text into value. It returns false and changes
        /// nothing when there is no '#'.
        /// </summary>
        public static bool ParseOffset(StdLoopTagInfo value, string text, string name)
        {
            if (!text.Contains("#")) return false;
            bool foundOffset = false;
            // Empty pieces are dropped, so a leading '#' leaves the number first. "#12" gives
            // Offset 12, "#12#4" gives Offset 12 and BitOffset 4, and "N7#3" gives a null Offset
            // (N7 is not a number) and BitOffset 3. A text of only "#" leaves no pieces, and
            // splitString[0] throws.
            string[] splitString = text.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
            int i;
            value.Offset = int.TryParse(splitString[0], out i) ? i : (int?)null;
            // The result is true whenever '#' was present, even if Offset stays null.
            foundOffset = true;
            if (splitString.Length > 1)
            {
                // A bit offset that is not an integer is an error, while an unparsable first piece
                // just leaves Offset null. Pieces after the second are ignored.
                if (!int.TryParse(splitString[1], out i))
                {
                    throw new Exception(name + ": Offset improperly specified, offset must be an integer.");
                }
                value.BitOffset = i;
            }
            return foundOffset;
        }

        /// <summary>
        /// Copies Location (with its offset), Multiplyer, Min, Max, Values and the on/off values
        /// from one element's attributes into value. Returns true when Location held a '#' or a
        /// Multiplyer was applied.
        /// </summary>
        public static bool checkForValues(StdLoopTagInfo value, XmlNode elements)
        {
            bool foundLoc = false;
            if (elements.Attributes["Location"] != null)
            {
                foundLoc = ParseOffset(value, elements.Attributes["Location"].Value, elements.Name);
                // Tag is set to the full Location text, offset markers included.
                value.Tag = elements.Attributes["Location"].Value;
            }
            XmlNode node;
            node = elements.Attributes["Multiplyer"];
            if (node != null && !String.IsNullOrEmpty(node.Value))
            {
                // Multiplyer names a Scaling entry loaded by OffsetCheck; an unknown name throws.
                if (multiplyerList.ContainsKey(node.Value))
                    value.Multiplyer = (float?)multiplyerList[node.Value];
                else
                    throw new Exception("Missing Multiplyer: " + node.Value);
                foundLoc = true;
            }
            node = elements.Attributes["Min"];
            if (node != null && !String.IsNullOrEmpty(node.Value))
            {
                value.Min = node.Value;
            }
            node = elements.Attributes["Max"];
            if (node != null && !String.IsNullOrEmpty(node.Value))
            {
                value.Max = node.Value;
            }


            node = elements.Attributes["Values"];
            if (node != null && !String.IsNullOrEmpty(node.Value))
            {
                value.Values = node.Value.Split(',');
            }
            // OnAndOff is built only when EnabledValue, DisabledValue and Type are all non-empty.
            // With both values present but no Type it throws; with either value missing, nothing
            // is set.
            node = elements.Attributes["EnabledValue"];
            string on, off;
            if (node != null && !String.IsNullOrEmpty(node.Value))
            {
                on = node.Value;
                node = elements.Attributes["DisabledValue"];
                if (node != null && !String.IsNullOrEmpty(node.Value))
                {
                    off = node.Value;
                    node = elements.Attributes["Type"];
                    if (node != null && !String.IsNullOrEmpty(node.Value))
                    {
                        // Type is resolved as System.<name>. An unknown name gives null, which
                        // makes CreateInstance throw and lands in the catch.
                        Type ty = System.Type.GetType("System." + node.Value);
                        try
                        {
                            // Index 0 holds the disabled value and index 1 the enabled one: Type
                            // "Int16" with DisabledValue "0" and EnabledValue "1" gives Int16[]
                            // {0, 1}. A value that does not convert to the type throws.
                            Array a = Array.CreateInstance(ty, 2);
                            a.SetValue(Convert.ChangeType(off, ty), 0);
                            a.SetValue(Convert.ChangeType(on, ty), 1);
                            value.OnAndOff = a;
                        }
                        catch
                        {
                            throw new Exception(elements.Name + " has incorret type, State improperly specified.");
                        }
                    }
                    else
                        throw new Exception(elements.Name + " is missing Type, State improperly specified.");
                }
            }
            return foundLoc;
        }

        /// <summary>
        /// Applies checkForValues to each element in turn until one returns true. Earlier elements
        /// that returned false may already have set Tag, Min, Max or other fields.
        /// </summary>
        public static void checkForValues(StdLoopTagInfo value, XmlNodeList elements)
        {
            foreach (XmlNode cur in elements)
            {
                if (checkForValues(value, cur))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Restricts BinaryFormatter to Bitmap: any other type name in the stream throws
        /// SerializationException, which the callers' catch blocks handle.
        /// </summary>
        private sealed class BitmapOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName)
                    return typeof(Bitmap);
                throw new SerializationException("Unexpected type in image data: " + typeName);
            }
        }
    }
}
