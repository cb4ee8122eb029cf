/*
 * Matches browsed OPC nodes against loop signatures and builds DVLoopIdentification objects,
 * either from a match or by hand from a known loop id. Both paths set the comm id to "DVOPCComm"
 * and set the loop's base name and its tag designator to the same string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OPCDA.NET;
using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.TestingHelpers;

namespace DVComm
{
    public class DVSigWorker : OPCSignatureWorker
    {
        public override string UniqueId => "DVSigWorker";

        public override LoopIdentificationBase ManuallyCreateLoop(LoopSignature Sig, ServerInfoBase Server, string LoopId,
            Dictionary<string, string> InputToResponse)
        {
            DVLoopIdentification T = new DVLoopIdentification(InputToResponse);
            T.Signature = Sig;
            T.Server = Server;
            T.realBase = LoopId;
            T.TagDesignator = LoopId;
            T.SigWorker = this;
            T.CommId = "DVOPCComm";
            return T;
        }

        /// <summary>
        /// Signatures are tried in list order, and the first one whose tags and properties all
        /// match produces the loop. Property values read from the server are cached in
        /// itemProperties for the whole call, so later signatures reuse them instead of querying
        /// again.
        /// </summary>
        protected override bool MatchSignature(IOpcServer server, string possibleLoopName, List<string> subTags, out LoopIdentificationBase MatchedLoop)
        {
            MatchedLoop = null;
            bool Matched = false;
            Dictionary<int, string> itemProperties = new Dictionary<int, string>();
            for (int _wkId = 0; _wkId < Signatures.Count; _wkId++)
            {
                // check the identifier name
                string id = Signatures[_wkId].DisplayName;
                string PossibleLoopName = possibleLoopName;

                // skip signatures that need more tags than this node has
                if (subTags.Count < Signatures[_wkId].Tags.Count) continue;

                // first make sure each tag matches
                bool MatchedTags = false;
                // Each signature tag must end some child ID as the loop name followed by the tag.
                // For example, loop "MOD/PID1" with tag "/PV" needs a child ending in
                // "MOD/PID1/PV". A signature with no tags never matches, because MatchedTags stays
                // false.
                foreach (string t in Signatures[_wkId].Tags)
                {
                    MatchedTags =false;
                    foreach (string Tag in subTags)
                    {
                        MatchedTags = Tag.EndsWith(possibleLoopName + t);
                        if (MatchedTags) break;
                    }
                    if (!MatchedTags) break;
                }

                // Starts as true, so a signature without properties matches on its tags alone.
                bool MatchedProperties = true;
                if (MatchedTags)
                {
                    if (Signatures[_wkId].hasProperties)
                    {
                        int[] PropID;
                        // if the tags match, get the properties from this node
                        foreach (int p in Signatures[_wkId].Properties.Keys)
                        {
                            string ThisValue = Signatures[_wkId].Properties[p];
                            if (itemProperties.ContainsKey(p))
                            {
                                MatchedProperties = itemProperties[p] == ThisValue;
                                if (!MatchedProperties) break;
                            }
                            else
                            {
                                PropID = new int[Signatures[_wkId].Properties.Count];
                                int i = 0;
                                foreach (int p2 in Signatures[_wkId].Properties.Keys) PropID[i++] = p;

                                // Properties are requested for the loop name itself; a null result
                                // or a null property list fails this signature.
                                var validProperties=server.GetProperties(new string[] { PossibleLoopName }, true, PropID);
                                if ( (validProperties == null) || ( (validProperties[0].Properties == null))) 
                                {
                                    MatchedProperties = false;
                                    break;
                                }

                                for (int i2 = 0; i2 < PropID.Length; i2++)
                                {
                                    // Null values are stored as empty strings so the comparisons
                                    // work on text, and ids already in the cache are not
                                    // overwritten.
                                    if (!itemProperties.ContainsKey(PropID[i2]))
                                        itemProperties.Add(PropID[i2], validProperties[0].Properties[i2].Value==null ? "" : validProperties[0].Properties[i2].Value.ToString());
                                }

                                // A requested id that is absent from the cache counts as a
                                // mismatch.
                                MatchedProperties = itemProperties.ContainsKey(p) ? itemProperties[p] == ThisValue : false;
                                if (!MatchedProperties) break;
                            }
                        }
                    }

                    if (MatchedProperties)
                    {
                        MatchedLoop = new DVLoopIdentification();
                        MatchedLoop.TagDesignator = possibleLoopName;
                        ((DVLoopIdentification)MatchedLoop).realBase = possibleLoopName;
                        MatchedLoop.Signature = Signatures[_wkId];
						MatchedLoop.CommId = "DVOPCComm";
                        MatchedLoop.SigWorker = this;
                        Matched = true;
                        break;
                    }
                    
                }
            }
            return Matched;

        }

	}
}
