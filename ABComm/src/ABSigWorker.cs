/*
 * Recognizes AB loops among browsed OPC tags by comparing them with the configured loop
 * signatures, and builds ABLoopIdentification objects both for found loops and for loops entered
 * by hand. Hand-entered answers keyed by prompt text become the loop's tag entries before the base
 * class builds the connection parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TunerCommBase.Signature;
using OPCDA.NET;
using System.Xml;
using TunerCommBase;
using TunerCommBase.TestingHelpers;
using TunerCommBase.Coordination;
using TunerCommBase.Interfaces;

namespace ABComm
{
    public class ABSigWorker : OPCSignatureWorker
    {
        public override string UniqueId
        {
            get { return "ABSigWorker"; }
        }

        public override LoopIdentificationBase ManuallyCreateLoop(LoopSignature Sig, ServerInfoBase Server, string LoopId, Dictionary<string, string> InputToResponse)
        {
            // A manual loop uses the entered LoopId as both the tag base and the tag designator.
            return new ABLoopIdentification(InputToResponse) 
                {
                    Signature = Sig, Server = Server, realBase = LoopId, TagDesignator = LoopId, SigWorker = this, CommId = "ABOPCComm"
                };
        }

        protected override bool MatchSignature(IOpcServer server, string possibleLoopName, List<string> subTags, out LoopIdentificationBase MatchedLoop)
        {
            MatchedLoop = null;
            // Property values read from the server are cached here across signatures, so later
            // signatures compare against the cached strings.
            Dictionary<int, string> properties = new Dictionary<int, string>();
            bool allMatched = false;
            foreach (LoopSignature sig in this.Signatures)
            {
                string sigName = sig.DisplayName;
                string realTag = "";

                // A signature needs at least as many subtags as it has tags, and every signature
                // tag must end some subtag as possibleLoopName followed by the tag; a signature
                // with no tags never matches.
                if (subTags.Count >= sig.Tags.Count)
                {
                    foreach (string tag in sig.Tags)
                    {
                        allMatched = false;
                        foreach (string stag in subTags)
                        {
                            // Subtags arrive upper-cased from the scan, and this comparison is
                            // case-sensitive against that form. Example: loop name LOOP1 and tag
                            // .PV match the subtag [A]LOOP1.PV.
                            allMatched = stag.EndsWith(possibleLoopName + tag);
                            if (allMatched)
                            {
                                // realTag is taken from the first matched subtag by cutting off
                                // the tag, which gives [A]LOOP1 in that example; it names the item
                                // whose properties are read.
                                if (realTag == "")
                                    realTag = stag.Substring(0, stag.Length - tag.Length);
                                break;
                            }
                        }
                        if (!allMatched) break;
                    }
                }
                if (allMatched)
                {
                    if (sig.hasProperties)
                    {
                        foreach (int p in sig.Properties.Keys)
                        {
                            string val = sig.Properties[p];
                            if (properties.ContainsKey(p))
                            {
                                allMatched = (properties[p] == val);
                                if (!allMatched)
                                    break;
                            }
                            else
                            {
                                int[] pIds = new int[sig.Properties.Count];
                                int j = 0;
                                foreach (int i in sig.Properties.Keys)
                                {
                                    pIds[j++] = p;
                                }

                                // Properties are requested for realTag alone, so only props[0] is
                                // read; a null result fails this signature.
                                ItemProperties[] props = server.GetProperties(new string[] { realTag }, true, pIds);

                                if (props == null || props[0].Properties == null)
                                {
                                    allMatched = false;
                                    break;
                                }

                                for (int i = 0; i < pIds.Length; i++)
                                {
                                    if (!properties.ContainsKey(pIds[i]))
                                    {
                                        // Null property values are stored as empty strings, so
                                        // they equal an expected empty value.
                                        properties.Add(pIds[i], props[0].Properties[i].Value == null ? "" : props[0].Properties[i].Value.ToString());
                                    }
                                }
                                allMatched = properties.ContainsKey(p) && properties[p] == val;
                                if (!allMatched) break;
                            }
                        }
                    }

                    // The first signature that passes both checks wins and ends the search; its
                    // loop uses realTag as both designator and base.
                    if (allMatched)
                    {
                        ABLoopIdentification loop = new ABLoopIdentification();
                        loop.TagDesignator = realTag;
                        loop.realBase = realTag;
                        loop.Signature = sig;
                        loop.CommId = "ABOPCComm";
                        loop.SigWorker = this;
                        MatchedLoop = loop;
                        break;
                    }
                }
            }
            return allMatched;
        }

        protected override BaseOPCComm.BaseOPCCommConnectionParams ConnectionParamsFromSig(string LoopID, LoopSignature Sig, XmlNode CommSettings, bool CanChangeTunings, BaseOPCComm.BaseOPCCommConnectionParams p)
        {
            // Only labels present in the dictionary overwrite the matching LoopTags entry, and Sig
            // itself is changed, so the new tags stay on the signature after this call.
            if (Sig.LoopTags.InputToResponse != null)
            {
                Dictionary<string, string> d = Sig.LoopTags.InputToResponse;

                if (d.ContainsKey("Topic Name:"))
                {
                    Sig.LoopTags.TopicName = new StdLoopTagInfo(d["Topic Name:"]);
                }
                if (d.ContainsKey("Control Block:"))
                {
                    Sig.LoopTags.ControlBlock = new StdLoopTagInfo(d["Control Block:"]);
                }
                if (d.ContainsKey("Process Variable:"))
                {
                    Sig.LoopTags.PV = new StdLoopTagInfo(d["Process Variable:"]);
                }
                if (d.ContainsKey("Control Variable:"))
                {
                    Sig.LoopTags.CO = new StdLoopTagInfo(d["Control Variable:"]);
                }
            }
            return base.ConnectionParamsFromSig(LoopID, Sig, CommSettings, CanChangeTunings, p);
        }
    }
}
