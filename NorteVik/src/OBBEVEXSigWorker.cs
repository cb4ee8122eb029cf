using System.Collections.Generic;
using System.Xml;
using OPCDA.NET;
using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.TestingHelpers;

namespace NorteVik
{
    /// <summary>
    /// Matches Yokogawa blocks against the loaded signatures and builds the YCAOPCComm connection
    /// parameters, OPMark included.
    /// </summary>
    public class OBBEVEXSigWorker : OPCSignatureWorker
    {
        /// <summary>
        /// The item of a block that holds its OPMark.
        /// </summary>
        public const string OpMarkItem = "OPMK";

        public override string UniqueId
        {
            get { return "OBBEVEXSigWorker"; }
        }

        /// <summary>
        /// No browse is done, so the user-given LoopId is the block tag.
        /// </summary>
        public override LoopIdentificationBase ManuallyCreateLoop(LoopSignature Sig, ServerInfoBase Server, string LoopId, Dictionary<string, string> InputToResponse)
        {
            return new OBBEVEXLoopIdentification(LoopId, InputToResponse)
                {
                    Signature = Sig, Server = Server, TagDesignator = LoopId, SigWorker = this, CommId = "YCAOPCComm"
                };
        }

        /// <summary>
        /// Signatures are checked in order and the first full match is returned. Properties already
        /// read are cached and reused for later signatures.
        /// </summary>
        protected override bool MatchSignature(IOpcServer server, string possibleLoopName, List<string> subTags, out LoopIdentificationBase MatchedLoop)
        {
            MatchedLoop = null;
            Dictionary<int, string> properties = new Dictionary<int, string>();
            bool allMatched = false;
            foreach (LoopSignature sig in this.Signatures)
            {
                string realTag = "";
                allMatched = false;

                if (subTags.Count >= sig.Tags.Count)
                {
                    foreach (string tag in sig.Tags)
                    {
                        allMatched = false;
                        foreach (string stag in subTags)
                        {
                            // Each signature tag must end some child ID right after the block
                            // name, e.g. child "FIC100.PV", name "FIC100", tag ".PV" gives the
                            // block tag "FIC100".
                            allMatched = stag.EndsWith(possibleLoopName + tag);
                            if (allMatched)
                            {
                                if (realTag == "")
                                    realTag = stag.Substring(0, stag.Length - tag.Length);
                                break;
                            }
                        }
                        if (!allMatched) break;
                    }
                }
                if (allMatched && sig.hasProperties)
                {
                    foreach (int p in sig.Properties.Keys)
                    {
                        if (!properties.ContainsKey(p))
                        {
                            ItemProperties[] props = server.GetProperties(new string[] { realTag }, true, new int[] { p });
                            // A missing reply or property list fails this signature.
                            if (props == null || props[0].Properties == null)
                            {
                                allMatched = false;
                                break;
                            }
                            properties.Add(p, props[0].Properties[0].Value == null ? "" : props[0].Properties[0].Value.ToString());
                        }
                        allMatched = properties[p] == sig.Properties[p];
                        if (!allMatched) break;
                    }
                }

                if (allMatched)
                {
                    MatchedLoop = new OBBEVEXLoopIdentification(realTag)
                        {
                            TagDesignator = realTag, Signature = sig, CommId = "YCAOPCComm", SigWorker = this
                        };
                    break;
                }
            }
            return allMatched;
        }

        /// <summary>
        /// YCAOPCComm needs its own parameters: the general ones are filled into a
        /// YCAOPCCommConnectionParams, then the block's OPMark item and the tuner's OPMark number
        /// (the server's OpMarkNumber setting) are added.
        /// </summary>
        protected override BaseOPCComm.BaseOPCCommConnectionParams ConnectionParamsFromSig(string LoopID, LoopSignature Sig, XmlNode CommSettings, bool CanChangeTunings, BaseOPCComm.BaseOPCCommConnectionParams p)
        {
            YCAOPCCommConnectionParams yp = (YCAOPCCommConnectionParams)base.ConnectionParamsFromSig(LoopID, Sig, CommSettings, CanChangeTunings, p ?? new YCAOPCCommConnectionParams());

            yp.OpMarkTagID = LoopID + Sig.LoopTags.Delimiter + OpMarkItem;
            // Settings written before the OPMark number was set carry none; they get the
            // definition's default.
            XmlAttribute opMark = CommSettings.Attributes[Admin.OBBEVEXServerDefinition.OpMarkNumberAttribute];
            yp.TunerOpMarkNumber = opMark == null ? Admin.OBBEVEXServerDefinition.DefaultOpMarkNumber : int.Parse(opMark.Value);
            return yp;
        }
    }
}
