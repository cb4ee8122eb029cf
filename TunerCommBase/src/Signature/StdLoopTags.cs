/*
 * Stores the description of a control loop's tags as plain data. StdLoopTagInfo records one tag's
 * range, allowed values, units, type, offsets and multiplier, and links tags into owner/child
 * trees. StdLoopTags gathers the named tag descriptors and string lookup tables for one loop. A
 * tag can act as a multiplier switch: updateMultiplyers copies one entry of its OnAndOff array
 * into every tag in its Affected list and remembers the chosen index, which checkMultiplyerIndex
 * returns. Nothing here fills the tables, so callers assign the fields and properties before use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TunerCommBase.Signature
{
    /// <summary>
    /// Property bag in which every setter is public except those of Owner and Children, which only
    /// the two-argument constructor sets.
    /// </summary>
    public class StdLoopTagInfo
    {
        object min;
        object max;
        string[] values;
        string displayUnits;
        Type Type;
        int? bitOffset;
        int? offset;
        string TagString;
        float? multiplyer;
        StdLoopTagInfo Parent;
        List<StdLoopTagInfo> ChildList;
        Array onAndOff;
        List<StdLoopTagInfo> Affectees;

        public object Min
        {
            get { return min; }
            set { min = value; }
        }
        public object Max
        {
            get { return max; }
            set { max = value; }
        }
        public string[] Values
        {
            get { return values; }
            set { values = value; }
        }
        public string DisplayUnits
        {
            get { return displayUnits; }
            set { displayUnits = value; }
        }
        public Type type
        {
            get { return Type; }
            set { Type = value; }
        }
        public int? BitOffset
        {
            get { return bitOffset; }
            set { bitOffset = value; }
        }
        public int? Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        public string Tag
        {
            get { return TagString; }
            set { TagString = value; }
        }
        public float? Multiplyer
        {
            get { return multiplyer; }
            set { multiplyer = value; }
        }
        /// <summary>
        /// Null when built with the one-argument constructor; the two-argument constructor sets it
        /// but does not add this tag to the owner's Children list.
        /// </summary>
        public StdLoopTagInfo Owner
        {
            get { return Parent; }
            private set { Parent = value; }
        }
        public System.Collections.Generic.List<StdLoopTagInfo> Children
        {
            get { return ChildList; }
            private set { ChildList = value; }
        }
        /// <summary>
        /// Returns the index last passed to updateMultiplyers, or 0 if it has never been called.
        /// </summary>
        public int checkMultiplyerIndex()
        {
            return multInd;
        }
        /// <summary>
        /// Requires Affected and OnAndOff to be non-null and index to lie within OnAndOff. Each
        /// element must be a boxed float, since unboxing with (float) throws InvalidCastException
        /// for any other type, such as a boxed double. For example, OnAndOff {1f, 0.1f} with index
        /// 1 sets every affected tag's Multiplyer to 0.1.
        /// </summary>
        public void updateMultiplyers(int index)
        {
            foreach (StdLoopTagInfo info in Affected)
                info.Multiplyer = (float)OnAndOff.GetValue(index);

            // Assigned only after the loop completes, so a throw keeps the old index while tags
            // updated before the failure keep their new multiplier.
            multInd = index;
        }
        public Array OnAndOff
        {
            get { return onAndOff; }
            set { onAndOff = value; }
        }
        public System.Collections.Generic.List<StdLoopTagInfo> Affected
        {
            get { return Affectees; }
            set { Affectees = value; }
        }

        private int multInd = 0;

        /// <summary>
        /// Leaves Owner and Children null, so code that walks Children must check for null.
        /// </summary>
        public StdLoopTagInfo(string Tag)
        {
            this.Tag = Tag;
        }
        public StdLoopTagInfo(string Tag, StdLoopTagInfo g)
        {
            this.Tag = Tag;
            Owner = g;
            Children = new System.Collections.Generic.List<StdLoopTagInfo>();
        }
    }
    /// <summary>
    /// Holds one loop's descriptors and tables; apart from F and the string and bool fields given
    /// initial values, every field starts null and must be assigned by the caller.
    /// </summary>
    public class StdLoopTags
    {
        public System.Drawing.Bitmap ExampleImage;
        public StdLoopTagInfo PV;
        public StdLoopTagInfo SP;
        public StdLoopTagInfo CO;
        public StdLoopTagInfo PVMin;
        public StdLoopTagInfo PVMax;
        public StdLoopTagInfo COMin;
        public StdLoopTagInfo COMax;
        public StdLoopTagInfo P;
        public StdLoopTagInfo I;
        public StdLoopTagInfo D;
        public StdLoopTagInfo Action;
        public StdLoopTagInfo SWManual;
        public StdLoopTagInfo SWOutput;
        public StdLoopTagInfo SampleTimeTag;
        public StdLoopTagInfo ADirectVal;
        public StdLoopTagInfo AReverseVal;
        public StdLoopTagInfo SampleTimeUnits;
        public StdLoopTagInfo defaultSampleTime;
        public StdLoopTagInfo forceDefault;
        /// <summary>
        /// The only descriptor created up front, with an empty tag and a null Owner and Children.
        /// </summary>
        public StdLoopTagInfo F = new StdLoopTagInfo("");

        public List<string> States;
        public Dictionary<string, string> StateEnabledTags;
        public Dictionary<string, string> StateEnabledValues;
        public Dictionary<string, string> InputTypes;
        public Dictionary<string, Dictionary<string, string[]>> ModeSpecificStateRequests;
        public List<string> Modes;
        public Dictionary<string, string[]> ModeInfo;
        public Dictionary<string, StdLoopTagInfo> InputTextToTag;
        public Dictionary<string, StdLoopTagInfo> TagToObject;

        public Dictionary<string, StdLoopTagInfo> StateInfoList;
        public Dictionary<string, StdLoopTagInfo> ModeInfoList;
        public Dictionary<string, StdLoopTagInfo> PIDInfoList;     
        public System.Collections.Generic.List<PIDInfo> PIDTypes;
        public Dictionary<string, string> InputToResponse;
        public StdLoopTagInfo ControlBlock;
        public StdLoopTagInfo TopicName;
        public StdLoopTagInfo LoopID;
        public string Description;

        public StdLoopTagInfo SetpointScaling;
        public StdLoopTagInfo COLimiting;
        /// <summary>
        /// These start as empty strings rather than null, so string calls on them work before
        /// assignment.
        /// </summary>
        public string MainHelpTopicLocation = "";
        public string Delimiter = "";
        public System.Collections.Generic.List<int> cantConnectToThese;
        public bool IMCTest = false;
        public System.Collections.Generic.List<StdLoopTagInfo> Multiplyers;
        public object CommandLineTag;
    }
}
