/*
 * Computes a rolling "standard variation" percentage for one tag or for a pair of tags, and plots
 * every such series on a ProEssentials scientific graph in date-time mode. Each svSubset listens
 * to its tags' PointAdded events. Once it has been calculated, it counts the points added and
 * removed, so its next Calculate can trim old results and compute only the newest windows instead
 * of starting over. StandardVariation.Calculate runs each subset's Calculate and right-aligns
 * every series to the longest one. It pads the shorter series with the -9999 null value and hands
 * flat X and Y arrays to the chart. DefaultWindowSize is copied into each subset when the subset
 * is added and whenever the property is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
    public class StandardVariation : Gigasoft.ProEssentials.Pesgo
    {
        #region Properties/Definitions
        /// <summary>
        /// Only chooses the X axis label text in the TimeUnit setter; the plotted X values are
        /// dates whatever the unit.
        /// </summary>
        public enum TimeUnits
        {
            Miliseconds,
            Seconds,
            Minutes,
            Hours
        }

        /// <summary>
        /// One plotted series. With one tag, each point's variation is its distance from the mean
        /// of the window points before it. With two tags, it is the absolute difference between the
        /// tags at the same index.
        /// </summary>
        public class svSubset
        {
            private DataTag _tag1, _tag2;
            private bool _singletag;
            private Color _color;
            /// <summary>
            /// True until the first complete Calculate, and true again after the window size
            /// changes. While it is true, point events are ignored and the next Calculate rebuilds
            /// the whole series.
            /// </summary>
            private bool _calcfresh = true;
            /// <summary>
            /// Points added to and dropped from the tags since the last Calculate; Calculate reads
            /// both counts to update incrementally and then resets them to zero.
            /// </summary>
            private int _nAdded = 0, _nRemoved = 0;
            /// <summary>
            /// With two tags, a point counts only once both tags have reported it; these flags hold
            /// the half that has already arrived.
            /// </summary>
            private bool _storeTag1Add = false, _storeTag2Add = false;
            private bool _storeTag1Rem = false, _storeTag2Rem = false;
            private int _windowsize = 11;
            private LineType _linetype = LineType.ThinSolid;

            /// <summary>
            /// Result percentages (boxed floats) and their DateTime stamps, kept index-aligned with
            /// each other.
            /// </summary>
            public ArrayList data = new ArrayList();
            public ArrayList TimeData = new ArrayList();

            private float _oVar = 0;

            public svSubset(DataTag Tag)
            {
                _singletag = true;
                _tag1 = Tag;
                _tag1.PointAdded += new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
            }

            public svSubset(DataTag PrimaryTag, DataTag SecondaryTag)
            {
                _singletag = false;
                _tag1 = PrimaryTag;
                _tag2 = SecondaryTag;
                _tag1.PointAdded += new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
                _tag2.PointAdded += new DataTag.PointAddedEventHandler(Tag2PointAddedListener);
            }

            /// <summary>
            /// Detaches the PointAdded handlers so a removed subset no longer reacts to its tags or
            /// is kept alive by their events; the collection's Remove calls it.
            /// </summary>
            public void KillMe()
            {
                _tag1.PointAdded -= new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
                if (!_singletag)
                    _tag2.PointAdded -= new DataTag.PointAddedEventHandler(Tag2PointAddedListener);
            }

            /// <summary>
            /// A removal reported with the event is counted before the addition, so both counters
            /// advance when a tag drops its oldest point as it gains a new one.
            /// </summary>
            private void Tag1PointAddedListener(DataTag.PointAddedEventArgs e)
            {
                if (!_calcfresh)
                {
                    _storeTag1Add = true;
                    if (e.PointWasRemoved)
                    {
                        _storeTag1Rem = true;
                        RemoveOnTheFly();
                    }
                    AddOnTheFly();
                }
            }

            private void Tag2PointAddedListener(DataTag.PointAddedEventArgs e)
            {
                if (!_calcfresh)
                {
                    _storeTag2Add = true;
                    if (e.PointWasRemoved)
                    {
                        _storeTag2Rem = true;
                        RemoveOnTheFly();
                    }
                    AddOnTheFly();
                }
            }

            /// <summary>
            /// Counts one new point for a single tag, or once both tags have reported one. The
            /// check stops the count from climbing far past the tag lengths; beyond that point
            /// Calculate falls back to a full rebuild anyway.
            /// </summary>
            private void AddOnTheFly()
            {
                if (_singletag || (_storeTag1Add && _storeTag2Add))
                {
                    if (_nAdded <= _tag1.nPoints || (!_singletag && _nAdded <= _tag2.nPoints))
                        _nAdded++;
                    _storeTag1Add = false;
                    _storeTag2Add = false;
                }
            }

            /// <summary>
            /// Same pairing rule for removed points; this count decides how many of the oldest
            /// results Calculate trims.
            /// </summary>
            private void RemoveOnTheFly()
            {
                if (_singletag || (_storeTag1Rem && _storeTag2Rem))
                {
                    if (_nRemoved <= _tag1.nPoints || (!_singletag && _nRemoved <= _tag2.nPoints))
                        _nRemoved++;
                    _storeTag1Rem = false;
                    _storeTag2Rem = false;
                }
            }

            /// <summary>
            /// Rebuilds or extends data and TimeData. Each result is the sum of the window's
            /// variations divided by the sum of its values, times c100 = 100·(w−1)/w. For w = 11
            /// that factor is about 90.91.
            /// </summary>
            public void Calculate(bool ForceComplete)
            {
                int N, i, ii;
                float c100 = 100f * (_windowsize - 1) / _windowsize;

                // Only indexes present in both tags are used, so N is the shorter length.
                if (_singletag)
                    N = _tag1.nPoints;
                else
                    if (_tag1.nPoints < _tag2.nPoints)
                        N = _tag1.nPoints;
                    else
                        N = _tag2.nPoints;

                int LastN = _nAdded;
                int nR = _nRemoved;

                // With too few points for one window, the earlier results and counters are left
                // untouched.
                if (N < _windowsize)
                    //We have not closed data or it has changed sizes
                {
                    return;
                }

                // Full rebuild: LastN = N − w makes the start index i below zero, so the series
                // starts at the first point. For N = 100 and w = 11 this yields 89 results.
                if (ForceComplete || _calcfresh || (N - LastN) < _windowsize)
                {
                    data.Clear();
                    TimeData.Clear();
                    LastN = N - WindowSize;
                }
                else
                {
                    // Incremental path: drop as many of the oldest results as points were removed,
                    // or drop everything if more were removed than the tags now hold.
                    if (nR > N)
                    {
                        data.Clear();
                        TimeData.Clear();
                    }
                    else
                    {
                        data.RemoveRange(0, _nRemoved);
                        TimeData.RemoveRange(0, _nRemoved);
                    }

                    // LastN is the number of new results to compute; it is capped so no window
                    // starts before the first point.
                    if (LastN > N - _windowsize)
                        LastN = N - _windowsize;

                    // Trims the front so the kept results plus the new ones fit within N. Example:
                    // N = 100, LastN = 3 and 99 kept results, so the first 2 are removed.
                    if (LastN + data.Count > N)
                    {
                        data.RemoveRange(0, (LastN + data.Count - N));
                        TimeData.RemoveRange(0, (LastN + data.Count - N));
                    }
                }

                // WindowSize is always odd, so w/2 is the offset from a window's last point to its
                // centre; each result is stamped with that centre time.
                int cutpoint = WindowSize / 2;
                float run = 0f;
                float SV = 0f;
                // q holds the window's values and q2 its variations, so the oldest of each can be
                // subtracted as the window slides.
                Queue<float> q = new Queue<float>(_windowsize - 1);
                Queue<float> q2 = new Queue<float>(_windowsize - 1);

                // First index of the window that ends just before the first new point.
                i = N - LastN - _windowsize;
                // Seeds the window sums and emits no result. In single-tag mode, each seed point
                // is compared with the running mean that includes itself.
                for (ii = 0; ii < _windowsize; ii++)
                {
                    float tempData = (float)_tag1.data[i + ii];
                    run += tempData;
                    q.Enqueue(tempData);

                    float variation;
                    if (_singletag)
                        variation = Math.Abs((run / (ii + 1)) - (tempData));
                    else
                        variation = Math.Abs((tempData) - (float)_tag2.data[i + ii]);
                    SV += variation;
                    q2.Enqueue(variation);
                }
                // Slides the window one point at a time. After the oldest point is removed, run
                // sums the w − 1 earlier points, so the single-tag variation compares the new
                // point with their mean before it joins the window.
                for (ii = i + _windowsize; ii < N; ii++)
                {
                    float rem = q.Dequeue();
                    float rem2 = q2.Dequeue();
                    run -= rem;
                    SV -= rem2;

                    float tempData = (float)_tag1.data[ii];
                    float variation;
                    if (_singletag)
                        variation = Math.Abs((run / (_windowsize - 1)) - (tempData));
                    else
                        variation = Math.Abs((tempData) - (float)_tag2.data[ii]);
                    run += tempData;
                    SV += variation;
                    data.Add(((SV / run) * c100));

                    TimeData.Add(_tag1.TimeStamp[ii - cutpoint]);

                    q.Enqueue(tempData);
                    q2.Enqueue(variation);
                }

                // The counters have been used up; events from here on are counted toward the next
                // incremental pass.
                _nAdded = 0;
                _nRemoved = 0;

                _calcfresh = false;
            }

            /// <summary>
            /// Forces an odd size of at least 3 so each window has a centre point: 10 becomes 11
            /// and 2 becomes 3. Only a real change marks the series for a full rebuild.
            /// </summary>
            public int WindowSize
            {
                set
                {
                    if (value % 2 == 0) value++;
                    if (value < 3) value = 3;
                    if (value != _windowsize)
                    {
                        _windowsize = value;
                        _calcfresh = true;
                    }
                }
                get
                {
                    return _windowsize;
                }
            }

            public Color Color
            {
                set
                {
                    _color = value;
                }
                get
                {
                    return _color;
                }
            }

            public LineType LineType
            {
                set
                {
                    _linetype = value;
                }
                get
                {
                    return _linetype;
                }
            }

            /// <summary>
            /// Mean of the current results; with no results the division is 0/0, which gives NaN.
            /// </summary>
            public float OverallVariation
            {
                get
                {
                    float x = 0;
                    for (int i = 0; i < data.Count; i++)
                    {
                        x = x + (float)data[i];
                    }
                    _oVar = x / data.Count;
                    return _oVar;
                }
            }

            /// <summary>
            /// Returns float.MaxValue when there are no results.
            /// </summary>
            public float MinimumVariation
            {
                get
                {
                    float x = float.MaxValue;
                    for (int i = 0; i < data.Count; i++)
                    {
                        if ((float)data[i] < x)
                            x = (float)data[i];
                    }
                    return x;
                }
            }

            /// <summary>
            /// Returns float.MinValue when there are no results.
            /// </summary>
            public float MaximumVariation
            {
                get
                {
                    float x = float.MinValue;
                    for (int i = 0; i < data.Count; i++)
                    {
                        if ((float)data[i] > x)
                            x = (float)data[i];
                    }
                    return x;
                }
            }

        }

        public readonly svSubsetCollection Subsets;
        private ContextMenuStrip mnuRightClick;
        /// <summary>
        /// Stored as given; each subset rounds it to an odd size of at least 3 in its own setter.
        /// </summary>
        private int _dWindSize = 11;
        private TimeUnits _timeUnit = TimeUnits.Seconds;
        private string _timeString = "Seconds";        

        #endregion

        #region Constructor

        /// <summary>
        /// The subset collection is created first. -9999 becomes the chart's null value, which
        /// Calculate uses to pad shorter series.
        /// </summary>
        public StandardVariation()
        {
            Subsets = new svSubsetCollection(this);
            InitializeComponent();
            PeGrid.LineControl = Gigasoft.ProEssentials.Enums.GridLineControl.None;
            PePlot.Method = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Line;
            PeData.NullDataValue = -9999;
            PeString.YAxisLabel = "Standard Variation";
            PeUserInterface.Allow.Zooming = Gigasoft.ProEssentials.Enums.AllowZooming.Horizontal;
            PeUserInterface.Allow.Popup = false;
            ContextMenuStrip = mnuRightClick;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calls the two-argument overload with an empty string.
        /// </summary>
        public void Calculate(bool ForceComplete)
        {
            Calculate(ForceComplete, "");
        }

        /// <summary>
        /// Does nothing when there are no subsets, so the chart keeps its previous contents.
        /// </summary>
        public void Calculate(bool ForceComplete, string timestr)
        {
            int NSubsets = Subsets.Count;
            int CurLength = 0;

            if (NSubsets == 0)
                return;

            int i;
            for (i = 0; i < NSubsets; i++)
            {
                Subsets[i].Calculate(ForceComplete);
                int length = Subsets[i].data.Count;
                if (length > CurLength)
                    CurLength = length;
            }

            // Flat arrays in subset-major order: subset i fills indexes i·CurLength up to
            // i·CurLength + CurLength − 1.
            double[] x = new double[NSubsets * CurLength];
            float[] y = new float[NSubsets * CurLength];

            // The chart is in date-time mode, so x is each point's OLE Automation date, whatever
            // the time unit; the unit only names the axis.
            for (i = 0; i < NSubsets; i++)
            {
                // Padding points reuse the subset's first time, or DateTime.MinValue when it has
                // no results, so every X value is still a valid date.
                DateTime firstTime = Subsets[i].TimeData.Count > 0 ? (DateTime)Subsets[i].TimeData[0] : DateTime.MinValue;
                int wsCut = Subsets[i].data.Count;
                for (int ii = 0; ii < CurLength; ii++)
                {
                    // Shorter series are right-aligned so all series end at the same slot.
                    // Example: CurLength = 5 with 3 results puts -9999 in slots 0 and 1 and
                    // results 0 to 2 in slots 2 to 4.
                    if (ii < (CurLength - wsCut))
                        y[(i * CurLength) + ii] = -9999;
                    else
                        y[(i * CurLength) + ii] = (float)Subsets[i].data[ii - (CurLength - wsCut)];
                    x[(i * CurLength) + ii] = ((ii < (CurLength - wsCut) ? firstTime : (DateTime)Subsets[i].TimeData[ii - (CurLength - wsCut)]).ToOADate());
                }
            }

            // Sets the chart's shape to NSubsets by CurLength, matching the arrays copied in
            // below.
            PeData.DateTimeMode = true;
            PeData.Subsets = NSubsets;
            PeData.Points = CurLength;

            for (i = 0; i < NSubsets; i++)
            {
                // A subset with no colour takes the chart's current colour for its slot; otherwise
                // its own colour replaces the chart's.
                if (Subsets[i].Color.IsEmpty)
                    Subsets[i].Color = PeColor.SubsetColors[i];
                else
                    PeColor.SubsetColors[i] = Subsets[i].Color;
                PePlot.SubsetLineTypes[i] = Subsets[i].LineType;
            }
            PeString.XAxisLabel = "Time (" + _timeString + ")";
            // Copies the flat Y and X arrays into the chart object through its handle, with counts
            // equal to the array lengths.
            Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, PEP.faArrayYData, y, NSubsets * CurLength);
            Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, PEP.faArrayXDataII, x, NSubsets * CurLength);

            // Rebuilds the chart image so the new data and labels show.
            PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Stored as given and pushed to every existing subset, whose setter rounds it; subsets
        /// added later read it in Add. Setting 10 keeps 10 here while each subset uses 11, and a
        /// real change makes the subsets rebuild fully on the next Calculate.
        /// </summary>
        public int DefaultWindowSize
        {
            set
            {
                _dWindSize = value;
                for (int i = 0; i < Subsets.Count; i++)
                    Subsets[i].WindowSize = _dWindSize;
            }
            get
            {
                return _dWindSize;
            }
        }

        /// <summary>
        /// Only changes the X axis label, applied on the next Calculate; Seconds and any unlisted
        /// value give "Seconds".
        /// </summary>
        public TimeUnits TimeUnit
        {
            set
            {
                _timeUnit = value;
                if (_timeUnit == TimeUnits.Miliseconds)
                    _timeString = "MilliSeconds";
                else if (_timeUnit == TimeUnits.Minutes)
                    _timeString = "Minutes";
                else if (_timeUnit == TimeUnits.Hours)
                    _timeString = "Hours";
                else
                    _timeString = "Seconds";

            }
            get
            {
                return _timeUnit;
            }
        }

        /// <summary>
        /// Owns the svSubset list and gives each new subset the owner's DefaultWindowSize.
        /// </summary>
        public class svSubsetCollection
        {
            private ArrayList _mySubsets = new ArrayList(); //Uses svSubset object

            private readonly StandardVariation stdVar;

            internal svSubsetCollection(StandardVariation sv)
            {
                stdVar = sv;
            }

            /// <summary>
            /// Returns null when the list is empty; any other out-of-range index throws from the
            /// ArrayList.
            /// </summary>
            public svSubset this[int index]
            {
                get
                {
                    if (_mySubsets.Count == 0)
                        return null;
                    else
                        return (svSubset)_mySubsets[index];
                }
            }

            public void Add(DataTag Tag)
            {
                svSubset sub = new svSubset(Tag);
                sub.WindowSize = stdVar.DefaultWindowSize;
                _mySubsets.Add(sub);
            }

            public void Add(DataTag PrimaryTag, DataTag SecondaryTag)
            {
                svSubset sub = new svSubset(PrimaryTag, SecondaryTag);
                sub.WindowSize = stdVar.DefaultWindowSize;
                _mySubsets.Add(sub);
            }

            /// <summary>
            /// Detaches the subset's tag handlers before dropping it from the list.
            /// </summary>
            public void Remove(int Index)
            {
                svSubset sub = (svSubset)_mySubsets[Index];
                sub.KillMe();
                _mySubsets.RemoveAt(Index);
            }

            public int Count
            {
                get
                {
                    return _mySubsets.Count;
                }
            }

        }
        #endregion

        #region InternalStuff

        #endregion


        #region Windows Designer Stuff
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem mnuResetZoom;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuResetZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuRightClick
            // 
            this.mnuRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuResetZoom});
            this.mnuRightClick.Name = "mnuRightClick";
            this.mnuRightClick.Size = new System.Drawing.Size(138, 26);
            // 
            // mnuResetZoom
            // 
            this.mnuResetZoom.Enabled = false;
            this.mnuResetZoom.Name = "mnuResetZoom";
            this.mnuResetZoom.Size = new System.Drawing.Size(137, 22);
            this.mnuResetZoom.Text = "Reset Zoom";
            this.mnuRightClick.ResumeLayout(false);
            this.mnuResetZoom.Click += new System.EventHandler(this.mnuResetZoom_Click);
            this.PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(this.StandardVariation_PeZoomIn);
            this.ResumeLayout(false);

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Reset Zoom starts disabled and is enabled only once the user has zoomed, since before
        /// then there is nothing to undo.
        /// </summary>
        private void StandardVariation_PeZoomIn(object sender, EventArgs e)
        {
            mnuResetZoom.Enabled = true;
        }

        /// <summary>
        /// Restores the unzoomed view and disables the item until the next zoom.
        /// </summary>
        private void mnuResetZoom_Click(object sender, System.EventArgs e)
        {
            PeFunction.UndoZoom();
            mnuResetZoom.Enabled = false;
        }


        #endregion
    }
}
