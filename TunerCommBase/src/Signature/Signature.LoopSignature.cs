using System;
using System.Collections.Generic;

namespace TunerCommBase.Signature {
    /// <summary>
    /// Serializable, so every field must stay serializable. Tags, Properties, LoopTags and
    /// WorkerIds are null until assigned, and extraInfo always starts empty.
    /// </summary>
    [Serializable]
    public class LoopSignature {

        /// <summary>
        /// The initial list of search terms used to identify this loop
        /// </summary>
        public List<string> Tags;
        /// <summary>
        /// The additional properties that may help identify this loop
        /// </summary>
        public Dictionary<int, string> Properties;
        /// <summary>
        /// The pretty display name
        /// </summary>
        public string DisplayName;
        /// <summary>
        /// Not sure where this is currently used
        /// </summary>
        public string Description;
        /// <summary>
        /// Retrieval hardcoded index of loop instance tags
        /// </summary>
        public StdLoopTags LoopTags;
        /// <summary>
        /// The string IDs of the Workers that have this loop in their Sigs property.  Relies on MultiDataServerScan.DiscoverWorkers() being
        /// run (which is automatic).
        /// </summary>
        public List<string> WorkerIds;

        /// <summary>
        /// By default a signature has no properties, reads details and is scannable.
        /// </summary>
        public bool hasProperties = false;
        public bool readDetails = true;
        public bool scannable = true; //is false for CTRLink AI, which has stats that unfortunately do not update in real time as a loop is being tuned.

        /// <summary>
        /// I defined extraInfo where we can throw whatever variables we want around for one off signatures.  We should probably define the fields
        /// if we have a consistent decent ammount of non standard info around like this, but i cant imagine we will pass around too many pieces of info.
        /// 
        /// This is essentially the only protocol specific portion of our structure. since I am clearly in no position to make judgments on a finalized architecture
        /// I am just trying to piece together something that seems in the spirit of the direction we are going and I'll let you make the judgements.  I think none of this
        /// is particularly bad as it exists now, but this possibility for dynamic variables strikes me as unnecessary though harmless.
        /// </summary>
        public Dictionary<string, string> extraInfo = new Dictionary<string, string>();

        /// <summary>
        /// Null when DisplayName was never set. ServerInfoBase matches signatures by this same
        /// name.
        /// </summary>
        public override string ToString() {
            return DisplayName;
        }


    }
}
