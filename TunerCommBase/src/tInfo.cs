using System.Collections.Generic;

namespace TunerCommBase
{
    public class tInfo   // this is to print a tree node of data somewhat non-destructively
    {
        public tInfo(string FullID, float ScanPercent, ScanHelper scanner)
        {
            fullID = FullID;
            scanPercent = ScanPercent;
            this.scanner = scanner;
        }
        public string fullID;
        public float scanPercent;   //0-1
        public ScanHelper scanner;  //don't ask, this is because I can't easily check "IsExpanded" until the UI gets active
        /// <summary>
        /// Null until a caller assigns it.
        /// </summary>
        public List<int> browsePath;   // path to get here from local server
        /// <summary>
        /// Starts at -1 until a count is stored.
        /// </summary>
        public int childLeaves = -1;
        public int childBranches = -1;
    }
}
