using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using TunerCommBase;
using TunerCommBase.Coordination;
using static TunerCommBase.BaseOPCComm;
using OPCDA.NET;
using CalroDor_Logging;

namespace TunerCommBase.Signature
{
    /// <summary>
    /// OPC workers. The public entry points are sealed and accept only servers that implement
    /// IOpcServer.
    /// </summary>
    public abstract class OPCSignatureWorker : SignatureWorkerBase
    {
        private static readonly ILogger log = new Logger(typeof(OPCSignatureWorker));

        protected abstract bool MatchSignature(TunerCommBase.TestingHelpers.IOpcServer server, string possibleLoopName, List<string> subTags, out LoopIdentificationBase MatchedLoop);

        public sealed override bool MatchSignature(IServer server, string possibleLoopName, List<string> subTags, out LoopIdentificationBase MatchedLoop)
        {
            var svr = server as TunerCommBase.TestingHelpers.IOpcServer;
            // Also thrown for a non-null server of the wrong type.
            if (svr == null) throw new ArgumentNullException();
            return MatchSignature(svr, possibleLoopName, subTags, out MatchedLoop);
        }


        public sealed override bool TestSignatureConnect(IServer srv, string LoopId, LoopSignature Sig, ref List<string> TagsConfirmedPresent, ref List<string> TagsConfirmedAbsent)
        {
            //check if the opc server can give us the proper tags.

            var svr = srv as TunerCommBase.TestingHelpers.IOpcServer;
            if (svr == null) throw new ArgumentNullException();
            return TestSignatureConnect(svr, svr.GetGroup(), LoopId, Sig, ref TagsConfirmedPresent, ref TagsConfirmedAbsent);
        }

        /// <summary>
        /// TagsConfirmedPresent and TagsConfirmedAbsent act as caches across calls. Known-absent
        /// tags fail at once and known-present tags are not validated again. Any exception gives
        /// false.
        /// </summary>
        protected virtual bool TestSignatureConnect(TunerCommBase.TestingHelpers.IOpcServer srv, OpcGroup group, string LoopId, LoopSignature Sig, ref List<string> TagsConfirmedPresent, ref List<string> TagsConfirmedAbsent)
        {
            try
            {
                OPCItemResult[] results = null;

                var TagsToCheck = Sig.Tags.Select(t => LoopId + t).ToList();

                //check properties on the given tag.
                if (Sig.hasProperties)
                {
                    // Properties are read on the loop id itself. A returned property ID missing
                    // from Sig.Properties, or a null value, throws and so yields false.
                    var TagProperties = srv.GetProperties(new string[] { LoopId }, true, Sig.Properties.Keys.ToArray());

                    foreach (var prop in TagProperties.First().Properties)
                    {
                        if (Sig.Properties[prop.ID] != prop.Value.ToString())
                        {
                            return false;
                        }
                    }
                }

                var alreadyConfirmed = TagsToCheck.Intersect(TagsConfirmedAbsent).ToArray();
                //Remove all tags that we have already confirmed are not present.
                for (int i = 0; i < TagsToCheck.Count; i++)
                {
                    log.LogDebugMessage("to check: " + TagsToCheck[i]);
                }
                // Except returns distinct items, so its count is compared with Distinct().
                // Duplicate tags in the signature therefore do not cause a false failure.
                if (TagsToCheck.Except(TagsConfirmedAbsent).Count() != TagsToCheck.Distinct().Count())
                {
                    return false;
                }


                //validate the tags
                OPCItemDef[] defs = TagsToCheck.Except(TagsConfirmedPresent).Select(t => new OPCItemDef() { ItemID = t }).ToArray();

                // Results line up by index with defs.
                group.ValidateItems(defs, ref results);

                bool TagsAreValid = true;
                var validTags = new List<string>();
                // gather the tags that are good.
                for (int i = 0; i < results.Length; i++)
                {
                    var res = results[i];
                    log.LogDebugMessage("checked: " + defs[i].ItemID + ", error number: " + res.Error);
                    if (OPC.HRESULTS.Failed(res.Error))
                    {
                        TagsAreValid = false;
                        //this is the correct place.
                        TagsConfirmedAbsent.Add(defs[i].ItemID);
                    }
                    else
                        validTags.Add(defs[i].ItemID);
                }

                //if we already failed, no need to validate them
                if (validTags.Count > 0)
                {

                    //test for quality bounds instead of validity
                    //I.E. There are 2 things. The tag in the signature, and the tag on the controller.
                    //The controller is almost 3 parts. The tag name, the SOURCE (may not be set, and probably won't ever matter), and the data. 
                    //We need to check the quality of the data. 
                    //We can use the OPC quality bounds to narrow down the data.

                    OPCItemDef[] defs2 = validTags.Select(t => new OPCItemDef() { ItemID = t }).ToArray();
                    // Only tags that validated are added and read. A tag that failed validation
                    // never reaches this step.
                    group.AddItems(defs2, out results);

                    var serverHandles = results.Select(r => r.HandleServer).ToArray();

                    OPCItemState[] qualities;
                    // Reads from the device rather than the cache, so the quality reflects the
                    // controller now.
                    group.Read(OPCDA.OPCDATASOURCE.OPC_DS_DEVICE, serverHandles, out qualities);

                    for (int i = 0; i < qualities.Length; i++)
                    {
                        log.LogDebugMessage(defs2[i].ItemID + " quality: " + qualities[i].Quality);
                        // In OPC DA, quality below 64 (0x40) is bad. Uncertain and good both count
                        // as present.
                        if (qualities[i].Quality < 64)
                        {
                            TagsAreValid = false;
                            TagsConfirmedAbsent.Add(defs2[i].ItemID);
                            //overall quality not good, go to this tag.
                        }
                        else
                        {
                            TagsConfirmedPresent.Add(defs2[i].ItemID);
                            //overall quality good, skip this tag.
                        }
                    }
                }

                return TagsAreValid;
            }
            catch
            {
                return false;
            }
        }




        public sealed override IConnectionParams ConnectionParamsFromSig(string LoopID, LoopSignature Sig, XmlNode CommSettings, bool CanChangeTunings)
        {
            return ConnectionParamsFromSig(LoopID, Sig, CommSettings, CanChangeTunings, null);
        }


        /// <summary>
        /// Subclasses may pass their own params instance to be filled. LoadConfig runs last and can
        /// throw after the tag fields are already set.
        /// </summary>
        protected virtual BaseOPCCommConnectionParams ConnectionParamsFromSig(string LoopID, LoopSignature Sig, XmlNode CommSettings, bool CanChangeTunings, BaseOPCCommConnectionParams p)
        {
            if (p == null) p = new BaseOPCCommConnectionParams();

            //Allow multiple ways of creating connection parameters.

            StdLoopTags tags = Sig.LoopTags;
            p.LoopParamIDs = tags;

            // The scaling tag is set only when both Min and Max exist. With a bit offset, no
            // delimiter is inserted.
            if (tags.SetpointScaling != null && tags.SetpointScaling.Min != null && tags.SetpointScaling.Max != null)
            {
                if (tags.SetpointScaling.BitOffset != null)
                {
                    p.SPScalingTag = LoopID + tags.SetpointScaling.Tag;
                }
                else
                {
                    p.SPScalingTag = LoopID + tags.Delimiter + tags.SetpointScaling.Tag;
                }

            }

            if (tags.COLimiting != null && tags.COLimiting.Max != null && tags.COLimiting.Min != null)
            {
                //if there is a bit, then the tag is named without the delimiter, if not, then there IS a delimiter
                //COLimiting.Tag will be "" when the COLimiting tag is meant to be the same as the CO.Tag

                if (tags.COLimiting.BitOffset != null)
                {
                    p.COLimitingTag = LoopID + tags.COLimiting.Tag;
                }
                else if (tags.COLimiting.Tag != "")
                {
                    p.COLimitingTag = LoopID + tags.Delimiter + tags.COLimiting.Tag;
                }



            }

            p.sampleTimeTag = LoopID + tags.Delimiter + tags.SampleTimeTag.Tag;
            
            // PV and CO then ignore LoopID entirely, while SP and the remaining tags still use it.
            if (tags.TopicName.Tag != "") //for sigs that have a tag prefix (ControlEdge)
            {
                p.PVTag = tags.TopicName.Tag + tags.PV.Tag;
                p.COTag = tags.TopicName.Tag + tags.CO.Tag;
            }
            else
            {
                p.PVTag = LoopID + tags.Delimiter + tags.PV.Tag;
                p.COTag = LoopID + tags.Delimiter + tags.CO.Tag;
            }

            p.SPTag = LoopID + tags.Delimiter + tags.SP.Tag;
            p.PTag = LoopID + tags.Delimiter + tags.P.Tag;
            p.ITag = LoopID + tags.Delimiter + tags.I.Tag;
            p.DTag = LoopID + tags.Delimiter + tags.D.Tag;
            p.ATag = LoopID + tags.Delimiter + tags.Action.Tag;

            // These are literal values compared against the action tag, not tag paths, so they get
            // no prefix.
            p.ADirectVal = tags.ADirectVal.Tag;
            p.AReverseVal = tags.AReverseVal.Tag;

            p.PVMaxTag = LoopID + tags.Delimiter + tags.PVMax.Tag;
            p.PVMinTag = LoopID + tags.Delimiter + tags.PVMin.Tag;
            p.COMaxTag = LoopID + tags.Delimiter + tags.COMax.Tag;
            p.COMinTag = LoopID + tags.Delimiter + tags.COMin.Tag;

            p.LoopId = LoopID;

            InitializeStates(p, LoopID, tags);
            InitializeModes(p, LoopID, tags);


            //HANDLE PID TYPES
            foreach (PIDInfo Pid in tags.PIDTypes)
            {
                Pid.SetLoopID(LoopID, tags.Delimiter);
            }


            LoadConfig(CanChangeTunings, CommSettings, p);

            return p;
        }


        /// <summary>
        /// Case-insensitive. Dotted and plain forms map alike, and SPMAX/SPMIN resolve to
        /// PVMax/PVMin. Only ".PV" is known, so "PV" gives null, as do DERIVATIVEACTION and unknown
        /// names.
        /// </summary>
        protected override StdLoopTagInfo tagFromName(string name, StdLoopTags tags)
        {
            //this used to be a huge switch statement, but this is faster
            var dict = new Dictionary<string, int>{ {  "CO",0}, 
								  {  ".CO",1}, 
								  {  "SP",2}, 
								  {  ".SP",3},
                                  {  ".PV",4},
								  {  "SPMAX",5}, 
								  {  "PVMAX",6},
								  {  ".SPMAX",7},
								  {  ".PVMAX",8},
								  {  "SPMIN",9},
								  {  "PVMIN",10},
								  {  ".SPMIN",11},
								  {  ".PVMIN",12}, 
								  {  "COMAX",13},
								  {  ".COMAX",14},
								  {  "COMIN",15},
								  {  ".COMIN",16},
                                  {  "DERIVATIVEACTION",17},
                                  {  ".DERIVATIVEACTION",18} };
            int val;
            if (dict.TryGetValue(name.ToUpper(), out val))
                switch (val)
                {
                    case 17:
                    case 18:
                        return null;
                    case 0: case 1: return tags.CO;
                    case 2: case 3: return tags.SP;
                    case 4: return tags.PV;
                    case 5: case 6: case 7: case 8: return tags.PVMax;
                    case 9: case 10: case 11: case 12: return tags.PVMin;
                    case 13: case 14: return tags.COMax;
                    case 15: case 16: return tags.COMin;
                }

            return null;
        }
    }
}
