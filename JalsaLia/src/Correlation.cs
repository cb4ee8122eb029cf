/*
 * Plots correlation coefficients against time delay for pairs of data tags on a ProEssentials
 * scientific graph control. Pairs are added through a selection dialog or removed from the
 * right-click menu, and each becomes a coSubset in the nested coSubsetCollection, identified by an
 * "i|j" string of indices into myTags. Compute has every subset Calculate its coefficients over
 * its last N samples, packs the results into flat subset-major arrays padded with the -9999 null
 * value, and pushes them to the chart. Sample spacing is held in minutes and only converted to the
 * TimeUnit display unit while plotting, so myTags and myTimeUnits must be set before pairs are
 * added.
 */
using System;//1.2.3
using System.Collections.Generic;//1.2.3
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;//1.2.3
using System.Collections;//1.2.3
using JalsaLia.Statistics; //1.2.7
using System.Diagnostics;
namespace JalsaLia
{
    public class Correlation : Pesgo
    {

        //----Variables & declarations
        #region vars
        public DataTag[] myTags;
        public readonly coSubsetCollection Subsets;
        int _dTimeDelay = -1;
        TimeUnits _timeUnit = TimeUnits.Seconds;
        string _timeString = "Seconds";
        
        #endregion


        #region ctor


        public Correlation()
        {
            // Built before InitializeComponent so the collection exists before any menu event can
            // read it.
            Subsets = new coSubsetCollection(this);
            InitializeComponent();
            this.PeGrid.LineControl = GridLineControl.None;
            this.PePlot.Method = SGraphPlottingMethod.Line;
            // Must equal the -9999 padding written in Compute so that padded points are treated as
            // missing and not drawn.
            this.PeData.NullDataValue = -9999;
            this.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
            this.PeString.YAxisLabel = "Correlation Coefficient (r)";
            this.PeUserInterface.Allow.Popup = false;
            this.ContextMenuStrip = mnuRightClick;
        }
        /// <summary>
        /// Pushes the delay, in samples, to the subsets that already exist; subsets added later
        /// keep their own default of -1.
        /// </summary>
        public int DefaultTimeDelay
        {
            get { return _dTimeDelay; }
            set
            {
                _dTimeDelay = value;
                for (int ix = 0; ix < Subsets.Count; ix++) Subsets[ix].timeDelay = _dTimeDelay;
            }
        }
        
        /// <summary>
        /// Sets the axis label text only; DateTime and Seconds both get "Seconds".
        /// </summary>
        public TimeUnits TimeUnit
        {
            get { return _timeUnit; }
            set 
            { 
                _timeUnit = value;
                if (_timeUnit == TimeUnits.Miliseconds) _timeString = "MilliSeconds";
                else if (_timeUnit == TimeUnits.Minutes) _timeString = "Minutes";
                else if (_timeUnit == TimeUnits.Hours) _timeString = "Hours";
                else _timeString = "Seconds";
                
            }
        }


        #endregion //ctor

        #region methods


        /// <summary>
        /// Clears the chart when there are no pairs; otherwise recalculates every pair, lays the
        /// results out one subset after another in flat arrays, and reloads the chart's X and Y
        /// data in one step.
        /// </summary>
        public void Compute(String strTimeUnits)
        {
            int maxNpoints = 0;
            int n = Subsets.Count;
            int jx;
            if (n == 0) 
            {
                PeData.X.Clear();
                PeData.Y.Clear();
                PeLegend.Show = false;
                PeData.RandomSubsetsToGraph.Clear();
                return;
            }
            PeLegend.Show = true;
            // A subset whose Calculate throws is skipped silently and keeps its earlier data, or
            // null if it never succeeded.
            for (jx = 0; jx < n; jx++)
            {
                try
                {
                    Subsets[jx].Calculate(strTimeUnits);
                    if (Subsets[jx].data.GetLength(0) > maxNpoints) maxNpoints = Subsets[jx].data.GetLength(0);
                }
                catch (Exception)
                {
                }
            }
            // Flat layout: point px of subset jx sits at px + jx * maxNpoints, so with maxNpoints
            // 9, subset 1 point 3 lands at 12.
            float[] data = new float[n * maxNpoints];
            float[] xdata = new float[n * maxNpoints];
            jx = 0;
            for (; jx < n; jx++)
            {
                // SampleTime is in minutes; for example 0.5 minutes becomes 30 under Seconds, and
                // Minutes or DateTime leave it unchanged.
                float sampleTime = (float)Subsets[jx].SampleTime;
                if (this._timeUnit == TimeUnits.Miliseconds) sampleTime *= 60000;
                else if (this._timeUnit == TimeUnits.Seconds) sampleTime *= 60;
                else if (_timeUnit == TimeUnits.Hours) sampleTime /= 60;
                int npoints = (Subsets[jx].data == null) ? 0 : Subsets[jx].data.Length;
                int px = 0;
                for (; px < npoints; px++)
                {
                    data[px + jx * maxNpoints] = (float)Subsets[jx].data[px];
                    // Centers the x axis on the middle entry using integer division; for a
                    // cross-correlation with k = 4 there are 9 entries, the middle is 4, and x
                    // runs from -4 to +4 sample times with lag zero at 0.
                    xdata[px + jx * maxNpoints] = (px - (npoints - 1) / 2) * sampleTime;
                }
                px = npoints;
                // Subsets shorter than the longest are padded with the null value so every subset
                // has maxNpoints entries.
                for (; px < maxNpoints; px++)
                {
                    data[px + jx * maxNpoints] = -9999;
                }
            }
            // maxNpoints stays 0 when no subset produced data, and the chart is then left as it
            // was.
            if (n > 0 && maxNpoints > 0)
            {
                PeString.XAxisLabel = "Time Delay (" + _timeString + ")";
                // Points and Subsets are set before the arrays are written so the chart expects
                // exactly n * maxNpoints values.
                PeData.Points = maxNpoints;
                PeData.Subsets = n;
                for (jx = 0; jx < n; jx++) PeString.SubsetLabels[jx] = Subsets[jx].Name;
                for (jx = 0; jx < n; jx++) PeLegend.SubsetsToLegend[jx] = jx;
                Api.PEvsetW(PeSpecial.HObject, PEP.faArrayYData, data, n * maxNpoints);
                Api.PEvsetW(PeSpecial.HObject, PEP.faArrayXData, xdata, n * maxNpoints);
                this.PeFunction.ReinitializeResetImage();
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNoneSelected = new System.Windows.Forms.Label();
            this.mnuRightClick = new System.Windows.Forms.ContextMenuStrip(components);
            this.tStrip_AddPairs = new System.Windows.Forms.ToolStripMenuItem();
            this.tStrip_RemovePairs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_CopyTrend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNoneSelected
            // 
            this.lblNoneSelected.Location = new System.Drawing.Point(0, 0);
            this.lblNoneSelected.Name = "lblNoneSelected";
            this.lblNoneSelected.Size = new System.Drawing.Size(100, 23);
            this.lblNoneSelected.TabIndex = 0;
            this.lblNoneSelected.Text = "lblNoneSelected";
            this.lblNoneSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnuRightClick
            // 
            this.mnuRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tStrip_AddPairs,
            this.tStrip_RemovePairs,
            this.toolStripSeparator1,
            this.mnuResetZoom,
            this.toolStripSeparator2,
            this.ts_CopyTrend});
            this.mnuRightClick.Name = "mnuRightClick";
            this.mnuRightClick.Size = new System.Drawing.Size(199, 104);
            this.mnuRightClick.Opening += new System.ComponentModel.CancelEventHandler(this.mnuRightClick_Opening);
            // 
            // tStrip_AddPairs
            // 
            this.tStrip_AddPairs.Name = "tStrip_AddPairs";
            this.tStrip_AddPairs.Size = new System.Drawing.Size(198, 22);
            this.tStrip_AddPairs.Text = "Add Correlation Pairs...";
            this.tStrip_AddPairs.Click += new System.EventHandler(this.tStrip_AddPairs_Click);
            // 
            // tStrip_RemovePairs
            // 
            this.tStrip_RemovePairs.Name = "tStrip_RemovePairs";
            this.tStrip_RemovePairs.Size = new System.Drawing.Size(198, 22);
            this.tStrip_RemovePairs.Text = "Remove Pairs";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // mnuResetZoom
            // 
            this.mnuResetZoom.Enabled = false;
            this.mnuResetZoom.Name = "mnuResetZoom";
            this.mnuResetZoom.Size = new System.Drawing.Size(198, 22);
            this.mnuResetZoom.Text = "Reset Zoom";
            this.mnuResetZoom.Click += new System.EventHandler(this.mnuResetZoom_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(195, 6);
            // 
            // ts_CopyTrend
            // 
            this.ts_CopyTrend.Name = "ts_CopyTrend";
            this.ts_CopyTrend.Size = new System.Drawing.Size(198, 22);
            this.ts_CopyTrend.Text = "Export Dialog...";
            this.ts_CopyTrend.Click += new System.EventHandler(this.ts_CopyTrend_Click);
            // 
            // Correlation
            // 
            this.PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(this.Correlation_PeZoomIn);
            this.mnuRightClick.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblNoneSelected;
        private ContextMenuStrip mnuRightClick;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem mnuResetZoom;

        /// <summary>
        /// Enables Reset Zoom only after a zoom, and the reset handler turns it off again.
        /// </summary>
        private void Correlation_PeZoomIn(object sender, EventArgs e)
        {
            mnuResetZoom.Enabled = true;
        }

        private void mnuResetZoom_Click(object sender, EventArgs e)
        {
            this.PeFunction.UndoZoom();
            mnuResetZoom.Enabled = false;
        }

        private ToolStripMenuItem tStrip_AddPairs;
        private ToolStripMenuItem tStrip_RemovePairs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem ts_CopyTrend;

        /// <summary>
        /// Shows the pair selection dialog with the existing pair ids, adds the returned "i|j"
        /// pair, and replots using myTimeUnits.
        /// </summary>
        public void AddPairs()
        {
            using (JalsaLia.Statistics.correlation_DataSelectDialog cd = new JalsaLia.Statistics.correlation_DataSelectDialog(myTags, Subsets.getExistingPairing()))
            {
                cd.ShowDialog();
                if (cd.newCorrelationPair != "")
                {
                    string xx = cd.newCorrelationPair;
                    string[] validPairs = xx.Split('|');
                    // Anything other than exactly two indices is ignored.
                    if (validPairs.Length == 2)
                    {
                        if (validPairs[0] == validPairs[1])
                        {
                            // Identical indices still use the two-tag constructor, with the same
                            // tag passed twice, so the pair is computed along the
                            // cross-correlation path.
                            Subsets.Add(myTags[Convert.ToInt16(validPairs[0])], myTags[Convert.ToInt16(validPairs[0])], cd.newCorrelationPair);
                        }
                        else
                        {
                            Subsets.Add(myTags[Convert.ToInt16(validPairs[0])], myTags[Convert.ToInt16(validPairs[1])], cd.newCorrelationPair);
                        }
                        Compute(myTimeUnits);
                        this.Refresh();
                    }                    
                    
                }
            }
        }

        private void tStrip_AddPairs_Click(object sender, EventArgs e)
        {
            AddPairs();
        }

        /// <summary>
        /// Rebuilds the Remove Pairs submenu on each opening so it matches the current pairs. When
        /// there are none, getExistingPairing returns "-1", which splits into one part and is
        /// skipped.
        /// </summary>
        private void mnuRightClick_Opening(object sender, CancelEventArgs e)
        {            
            tStrip_RemovePairs.DropDownItems.Clear();
            for (int sx = 0; sx < Subsets.getExistingPairing().Length; sx++)
            {
                string jj = Subsets.getExistingPairing()[sx];
                string[] vv = jj.Split('|');
                if (vv.Length == 2)
                {
                    ToolStripMenuItem mm = new ToolStripMenuItem(myTags[Convert.ToInt16(vv[0])].tagName + "/" + myTags[Convert.ToInt16(vv[1])].tagName, null, mnu_RemovePairsClick);
                    // The item keeps the pair id so the click handler can find the subset to
                    // remove.
                    mm.Tag = Subsets.getExistingPairing()[sx];
                    tStrip_RemovePairs.DropDownItems.Add(mm);
                }
            }
        }

        private void mnu_RemovePairsClick(object sender, EventArgs e)
        {
            ToolStripMenuItem mm = (ToolStripMenuItem)sender;
            Subsets.RemovePair((string)mm.Tag);
            Compute(myTimeUnits);
            this.Refresh();
        }

        public string myTimeUnits { get; set; }

        private void ts_CopyTrend_Click(object sender, EventArgs e)
        {
            this.PeFunction.Dialog.Export();
        }
        #endregion

      
        public enum TimeUnits { Miliseconds, Seconds, Minutes, Hours, DateTime };

        #region subset

        
        /// <summary>
        /// Holds the chart's coSubset objects in insertion order; this order is the subset order on
        /// the chart.
        /// </summary>
        public class coSubsetCollection
        {
            readonly Correlation corr;
            ArrayList _mySubsets = new ArrayList();

            //Constructor
            internal coSubsetCollection(Correlation co) { corr = co; }

            //Properties
            public coSubset this[int index]
            {
                get
                {
                    // Returns null only when the collection is empty; an index out of range on a
                    // non-empty list is left to ArrayList to reject.
                    if (_mySubsets.Count == 0) return null;
                    else return (coSubset)_mySubsets[index];
                }
            }

            /// <summary>
            /// Returns the id of every subset in order, or a single "-1" when there are none, so
            /// callers never receive an empty array.
            /// </summary>
            public string[] getExistingPairing()
            {
                int kx = 0;
                foreach (object zz in _mySubsets)
                {
                    coSubset ss = (coSubset)zz;
                    kx++;
                }
                if (kx == 0)
                {
                    return new string[] { "-1" };
                }
                else
                {
                    string[] xx = new string[kx];
                    int kj = 0;
                    foreach (object zz in _mySubsets)
                    {
                        coSubset ss = (coSubset)zz;
                        xx[kj] =  ss.IdName;
                        kj++;
                    }
                    return xx;
                }

            }

            //Methods
            public void Add(DataTag Tag, string IdName)
            {
                coSubset _tmpSubset = new coSubset(Tag, IdName);
                _mySubsets.Add(_tmpSubset);
            }

            public void Add(DataTag Tag1, DataTag Tag2, string IdName)
            {
                coSubset _tmpSubset = new coSubset(Tag1, Tag2, IdName);
                _mySubsets.Add(_tmpSubset);
            }

            public void Remove(int Index)
            {
                _mySubsets.RemoveAt(Index);
            }

            /// <summary>
            /// Removes the first subset whose id matches; breaking out straight after the removal
            /// is required, because continuing a foreach over an ArrayList that was just changed
            /// throws.
            /// </summary>
            public void RemovePair(string PairId)
            {
                foreach (coSubset oSubset in _mySubsets)
                {
                    if(PairId == oSubset.IdName)   // remove it!
                    {
                        _mySubsets.Remove(oSubset);
                        break;
                    }
                }
            }
            
            public int Count { get { return _mySubsets.Count; } }
        }



        /// <summary>
        /// One plotted pair: either a single tag correlated with itself or two tags, plus the
        /// coefficients from its last Calculate.
        /// </summary>
        public class coSubset
        {
            string _sName = "";
            /// <summary>
            /// Coefficients indexed by delay; k + 1 entries for a single tag and 2k + 1 for two
            /// tags, with zero delay in the middle.
            /// </summary>
            public float[] data;
            bool _autoCorr;
            DataTag _tag1;
            DataTag _tag2;

            /// <summary>
            /// The "i|j" id used to list and remove the pair.
            /// </summary>
            public string IdName = "";

            int _N = -1;

            int _k = -1;

            public coSubset(DataTag Tag, string _idName)
            {
                _autoCorr = true;
                _tag1 = Tag;
                IdName = _idName;
            }

            #region Properties
            /// <summary>
            /// An explicitly set name wins; otherwise the name is built as "tag1 / tag2".
            /// </summary>
            public string Name
            {
                get
                {
                    if (_sName != "") return _sName;
                    else
                    {
                        if (_autoCorr) return _tag1.tagName + " / " + _tag1.tagName;
                        else return _tag1.tagName + " / " + _tag2.tagName;
                    }
                }
                set { _sName = value; }
            }

            //variables for the GUI
            Color _color;
            LineType _linetype = LineType.ThinSolid;
            /// <summary>
            /// Average spacing between samples in minutes, written by Calculate and read by Compute
            /// for the x axis.
            /// </summary>
            public float SampleTime = 1;

            public coSubset(DataTag Tag1, DataTag Tag2, string _idName)
            {
                _autoCorr = false;
                _tag1 = Tag1;
                _tag2 = Tag2;
                IdName = _idName;
            }

            /// <summary>
            /// User can set number of data points to use, set to -1 to use all available points
            /// </summary>
            public int NumberOfPoints
            {
                get { return _N; }
                set { _N = value; }
            }

            /// <summary>
            /// User can set time delay in samples, set to -1 to use all available window size
            /// </summary>
            public int timeDelay
            {
                get { return _k; }
                set { _k = value; }
            }

            public Color Color
            {
                get { return _color; }
                set { _color = value; }
            }

            public LineType LineType
            {
                get { return _linetype; }
                set { _linetype = value; }
            }
            #endregion //Properties
            
            /// <summary>
            /// Fixes N and the delay range k, then fills data with coefficients clamped to [-1, 1];
            /// a failure here is caught by Compute.
            /// </summary>
            public void Calculate(String strTimeUnits)
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                //Set NumberOfPoints variable (i.e. N)
                int N;
                // With no set count, two tags use the shorter series; both tags then use their
                // last N samples, which lines up their ends.
                if (_N < 0)
                {
                    if (_autoCorr) N = _tag1.nPoints;
                    else
                    {
                        if (_tag1.nPoints > _tag2.nPoints) N = _tag2.nPoints;
                        else N = _tag1.nPoints;
                    }

                }
                else N = _N;
                if (strTimeUnits == "DateTime")
                {
                    // Average spacing across tag1's whole series: for example, 61 stamps spanning
                    // 60 minutes give 1 minute.
                    SampleTime = (float)((_tag1.TimeStamp[_tag1.nPoints-1]
                        - _tag1.TimeStamp[0]).TotalMinutes ) / (_tag1.nPoints-1) ;
                }
                else
                {
                    // Float times are day counts in the file's own unit (ms, sec, min or hr), so
                    // the spacing is turned into minutes as well.
                    SampleTime = (float)((_tag1.TimeStamp[_tag1.nPoints - 1].ToOADate()
                        - _tag1.TimeStamp[0].ToOADate()) / (_tag1.nPoints - 1)
                        * (strTimeUnits == "ms" ? 1 / 60000.0 : strTimeUnits == "sec" ? 1 / 60.0 : strTimeUnits == "hr" ? 60 : 1));
                }

                
                //Set time delay, i.e. k variable
                int k;
                // A negative delay, or one of N or more, becomes N - 1, the largest delay that still overlaps a sample.
                if (_k < 0) { k = N - 1; }
                else
                {
                    if (_k >= N) k = N - 1;
                    else k = _k;
                }
               
                
                if (N < k) throw new Exception("number of points less than specified window size");
                
                //COMPUTE STANDARD DEVIATION
                //IMPLEMENTATION OF CORRELATION FORMULA
                //WITH START AT END OF DATA AND 
                //LOOK FORWARD AND BACK EQUALLY IN TIME
                float mean;
                int i, st, ed;
                float var;
                float corr;
                int j;
                int sample;
                float pos;
                float pos1;
                int kj, ki;
                float rt;
                float mean1;
                int sample1;
                int sample2;
                float _r1;
                if (_autoCorr)
                {
                // Single-tag case: mean and sample variance of the last N points, then one
                // coefficient for each delay from 0 to k.
                data = new float[k+1];
                mean = 0;
                st = (_tag1.nPoints - N);
                ed = _tag1.nPoints;
                
                    for (i = st; i < ed; i++)
                        mean += (float)_tag1.data[i];
                    mean /= N;
                    var = 0;
                
                    for (i = st; i < ed; i++)
                        var += ((float)_tag1.data[i] - mean) * ((float)_tag1.data[i] - mean);
                    var /= N - 1;

                sample = 0;
                    while (sample <= k)
                    {
                        corr = 0;

                        for (j = st; j < (ed - sample); j++)
                            corr += ((float)_tag1.data[j] - mean) * ((float)_tag1.data[j + sample] - mean);

                        // Each delay has only N - sample overlapping pairs, so the sum is divided
                        // by that count; with N = 5 and delay 2, three products are divided by 3 *
                        // var.
                        pos = corr / ((N - sample) * var);
                        if (pos > 1) data[sample] = 1;
                        else if (pos < -1) data[sample] = -1;
                        else data[sample] = pos;
                        sample++;
                    }
                }
                else if(!_autoCorr)
                {
                    // Two-tag case: mean and spread of each series over its last N points, then
                    // coefficients for each delay in both directions.
                    data = new float[2 * k + 1];
                    pos1 = 0;
                    mean1 = 0;
                    rt = 0;
                    kj = _tag1.nPoints - N;
                    ki = _tag1.nPoints;
                    for (i = kj; i < ki; i++)
                        mean1 += (float)_tag1.data[i];
                    mean1 /= N;

                    rt = 0;
                    sample1 = _tag2.nPoints - N;
                    sample2 = _tag2.nPoints;
                    for (i = sample1; i < sample2; i++)
                        rt += (float)_tag2.data[i];
                    rt /= N;

                    pos1 = 0;
                    for (i = kj; i < ki; i++)
                        pos1 += ((float)_tag1.data[i] - mean1) * ((float)_tag1.data[i] - mean1);
                    pos1 /= N - 1;
                    _r1 = 0;
                    for (i = sample1; i < sample2; i++)
                        _r1 += ((float)_tag2.data[i] - rt) * ((float)_tag2.data[i] - rt);
                    pos1 /= N - 1;

                    // The shared divisor is built from the square roots of the two spread sums
                    // pos1 and _r1.
                    var = (float)(System.Math.Sqrt(pos1) * System.Math.Sqrt(_r1));
                    sample = 0;
                    while (sample <= k)
                    {
                        corr = 0;

                        for (j = 0; j < (N - sample); j++)
                            corr += ((float)_tag1.data[kj + j] - mean1) * ((float)_tag2.data[sample1 + j + sample] - rt);

                        pos = corr / ((N - sample) * var);
                        // Index k + sample pairs tag1 with tag2 moved sample steps later; with k =
                        // 2, index 3 is tag2 one step later.
                        if (pos > 1) data[sample + k] = 1;
                        else if (pos < -1) data[sample + k] = -1;
                        else data[sample + k] = pos;

                        corr = 0;

                        for (j = 0; j < (N - sample); j++)
                            corr += ((float)_tag1.data[kj + j + sample] - mean1) * ((float)_tag2.data[sample1 + j] - rt);

                        pos = corr / ((N - sample) * var);
                        // Index k - sample pairs tag2 with tag1 moved sample steps later; at delay
                        // 0 this writes the same middle entry a second time.
                        if (pos > 1) data[k - sample] = 1;
                        else if (pos < -1) data[k - sample] = -1;
                        else data[k - sample] = pos;
                        sample++;
                    }
                }
                stopWatch.Stop();
              }

        }
        #endregion //subset
    }    
}
