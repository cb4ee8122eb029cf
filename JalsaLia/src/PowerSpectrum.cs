/*
 * Plots the power spectrum of selected data tags on a ProEssentials scientific graph, with the x
 * axis shown as frequency or as oscillation period. Setting AllDataTags rebuilds the resolution
 * menu, then ComputeBasedOnSelectedTags turns each tag flagged DisplayInPowerSpectrum into a
 * nested psSubset and calls Compute. Compute has each subset run Calculate, which averages FFTs of
 * overlapping Welch-windowed segments of the mean-removed samples. It then lays all spectra into
 * flat x and y arrays passed to the chart. The right-click menu changes tag selection, resolution,
 * axis mode, zoom and a cursor tooltip, and the nested classes read the owner's _resolution,
 * _timeUnit and strDateTime directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
    public class PowerSpectrum : Gigasoft.ProEssentials.Pesgo
    {
        /// <summary>
        /// Read by psSubset.getPowerSpectrum: the exact value "DateTime" sums timestamp gaps as
        /// float seconds, while any other value, including this default, sums them as a TimeSpan
        /// scaled by the ms/min/hr suffix.
        /// </summary>
        public string strDateTime = "seconds";
        /// <summary>
        /// Compute and the axis label test only for Time, so both TotalPower values plot on the
        /// frequency axis; the tooltip tests only for Frequency, so in those modes it shows a time
        /// period.
        /// </summary>
        public enum DisplayModes
        {
            Frequency = 0,
            Time = 1,
            FrequencyTotalPower = 2,
            TimeTotalPower = 3
        }

        /// <summary>
        /// Compute and psSubset.Calculate rescale seconds only for Miliseconds, Minutes and Hours;
        /// Seconds and DateTime leave values in seconds.
        /// </summary>
        public enum TimeUnits
        {
            Miliseconds = 0,
            Seconds = 1,
            Minutes = 2,
            Hours = 3,
            DateTime = 4
        }


        private string _txtNone = "Please Specify a Data Tag";
        /// <summary>
        /// Index 0–5 into the resolution menu; each subset turns it into 2^(7+r) spectrum points,
        /// so the default 2 gives 512.
        /// </summary>
        private int _resolution = 2;
        /// <summary>
        /// Fixed at 512; the Resolution setter changes the subsets' point counts, not this field.
        /// </summary>
        private int _psPoints = 512;
        private TimeUnits _timeUnit = TimeUnits.Minutes;
        /// <summary>
        /// Unit text for the period axis label and tooltip, kept in step with _timeUnit only by the
        /// TimeUnit setter.
        /// </summary>
        private string _timeString = "Minutes";
        private DisplayModes _displaymode = DisplayModes.Frequency;

        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem ts_CopyTrend;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip mnuRightClick;
        private System.Windows.Forms.ToolStripMenuItem mnuResetZoom;
        private System.Windows.Forms.ToolStripMenuItem mnuFreqTime;
        private System.Windows.Forms.ToolStripMenuItem mnuDisplayTrackbar;
        private System.Windows.Forms.Label lblNoneSelected;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuDisplayAsFrequency;
        private System.Windows.Forms.ToolStripMenuItem mnuDisplayAsTime;
        private System.Windows.Forms.ToolTip ttLocation;
        private System.Windows.Forms.ToolStripMenuItem tStrip_DataTags;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tStrip_AdjustResolution;

        /// <summary>
        /// Emptied and refilled by ComputeBasedOnSelectedTags, so each recompute works on fresh
        /// psSubset objects.
        /// </summary>
        public readonly psSubsetCollection Subsets;

        /// <summary>
        /// Configures the chart, then docks lblNoneSelected over the whole control so the prompt
        /// covers the empty chart until Compute finds a subset and hides it.
        /// </summary>
        public PowerSpectrum()
    {
            InitializeComponent();
            Subsets = new psSubsetCollection(this);
            PeGrid.LineControl = GridLineControl.None;
            PePlot.Method = SGraphPlottingMethod.Line;
            // Compute writes -9999 for missing points, so matching it here keeps those points
            // undrawn.
            PeData.NullDataValue = -9999;
            PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
            PeString.YAxisLabel = "Normalized Power";
            // With the library popup off, right-clicks open mnuRightClick instead.
            PeUserInterface.Allow.Popup = false;
            ContextMenuStrip = mnuRightClick;
            lblNoneSelected.Size = Size;
            lblNoneSelected.Location = new System.Drawing.Point(0, 0);
            lblNoneSelected.Dock = DockStyle.Fill;
            lblNoneSelected.Text = _txtNone;
            lblNoneSelected.Visible = true;
            lblNoneSelected.BringToFront();
        }

        #region initControls
        private DataTag[] _myDataTags;
        /// <summary>
        /// A null value is ignored and keeps the old tags. Setting tags resets the resolution menu
        /// checks to Medium whatever Resolution holds, then recomputes at once; the dropdown
        /// re-syncs the checks when it opens.
        /// </summary>
        public DataTag[] AllDataTags
        {
            get { return _myDataTags; }
            set
            {
                if (value == null) return;
                _myDataTags = value;
                SetupResolutionMenus();
                ComputeBasedOnSelectedTags();
            }
        }

        /// <summary>
        /// Builds six items whose Tag holds their index 0–5, the same range the Resolution setter
        /// clamps to; mnu_SelectResolution reads that Tag back.
        /// </summary>
        private void SetupResolutionMenus()
        {
            tStrip_AdjustResolution.DropDownItems.Clear();
            string[] res = {"Very Low", "Low", "Medium (Default)", "High", "Very High", "Ultra High"};
            int i = 0;
            foreach (string item in res)
            {
                var mnuResolution = new ToolStripMenuItem(item, null, mnu_SelectResolution);
                mnuResolution.Checked = item == "Medium (Default)";
                mnuResolution.Tag = i;
                tStrip_AdjustResolution.DropDownItems.Add(mnuResolution);
                i += 1;
            }
        }

        /// <summary>
        /// Applies the chosen level to every existing subset through Resolution, then recomputes
        /// normalized spectra.
        /// </summary>
        private void mnu_SelectResolution(object sender, EventArgs e)
        {
            ToolStripMenuItem myItem = (ToolStripMenuItem) sender;
            // Every item is unchecked first, so the toggle that follows always leaves only the
            // clicked item checked.
            foreach (ToolStripMenuItem resItem in tStrip_AdjustResolution.DropDownItems)
                resItem.Checked = false;
            myItem.Checked = !myItem.Checked;
            Resolution = (int) myItem.Tag;
            Compute(true);
            Refresh();
        }
        #endregion

        /// <summary>
        /// Needs AllDataTags to have been set; with a null array the loop throws. Subsets are
        /// re-added in tag order, so subset index follows the order of selected tags, not the tag
        /// index.
        /// </summary>
        public void ComputeBasedOnSelectedTags()
        {
            Subsets.ClearAll();
            for (int i = 0; i < _myDataTags.Length; i++)
            {
                if (_myDataTags[i].DisplayInPowerSpectrum)
                    Subsets.Add(_myDataTags[i]);
            }
            Compute(true);
            Refresh();
        }

        #region MenuStrip Events
        /// <summary>
        /// CheckOnClick has already flipped Checked when this runs, so the tag flag takes the new
        /// state; Tag holds the tag index set in mnuRightClick_Opening.
        /// </summary>
        private void mnu_SelectDataItems(object sender, EventArgs e)
        {
            ToolStripMenuItem theMnu = (ToolStripMenuItem) sender;
            _myDataTags[Convert.ToInt16(theMnu.Tag)].DisplayInPowerSpectrum = theMnu.Checked;
            ComputeBasedOnSelectedTags();
        }
        #endregion

        /// <summary>
        /// Updates the stored text and the visible label together.
        /// </summary>
        public string NoneSelectedText
        {
            get { return _txtNone; }
            set
            {
                _txtNone = value;
                lblNoneSelected.Text = _txtNone;
            }
        }

        #region PublicProperties
        public int Resolution
        {
            get { return _resolution; }
            // The 0–5 clamp applies to the stored value and to each existing subset; subsets
            // created later read _resolution through psSubsetCollection.Add. Nothing is recomputed
            // here, so callers run Compute afterwards.
            set
            {
                    _resolution = value;
                    if (value < 0) value = 0;
                    if (value > 5) value = 5;
                    _resolution = value;

                for (int i = 0; i < Subsets.Count; i++)
                    Subsets[i].Resolution = value;
            }
        }


        public int nPoints
        {
            get { return _psPoints; }
        }

        public TimeUnits TimeUnit
        {
            get { return _timeUnit; }
            // Seconds and DateTime both get the "Seconds" label, matching the unscaled values
            // Compute uses for them. Changing the unit does not recompute.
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
        }

        public DisplayModes DisplayMode
        {
            get { return _displaymode; }
            set { _displaymode = value; }
        }
        #endregion

        #region Main Computaion

        /// <summary>
        /// Normalized divides each subset's values by its MaxPower. Output is subset-major: subset
        /// s fills indices s*nMost through s*nMost+nMost-1 of both arrays.
        /// </summary>
        public void Compute(bool Normalized)
        {
            int nMost = 0;
            int nSubsets = Subsets.Count;
            // With no subsets the chart data, subset selection and legend are cleared and the
            // method returns before touching the label or axes.
            if (nSubsets == 0)
            {
                PeData.X.Clear();
                PeData.Y.Clear();
                PeLegend.Show = false;
                PeData.RandomSubsetsToGraph.Clear();
                return;
            }
            Show();
            PeLegend.Show = true;
            lblNoneSelected.Visible = false;
            for (int i = 0; i < nSubsets; i++)
            {
                // Calculate must run before nPoints, SampleTime, MaxPower and data are read below;
                // nMost ends as the widest subset.
                Subsets[i].Calculate();
                if (Subsets[i].nPoints > nMost)
                    nMost = Subsets[i].nPoints;
            }

            var y = new float[nSubsets*nMost];
            var x = new float[nSubsets*nMost];

            for (int s = 0; s < nSubsets; s++)
            {
                // SampleTime is in seconds; this scales it to the chosen unit, e.g. 60 s in
                // Minutes gives c = 1.
                float c = (float) Subsets[s].SampleTime;
                if (_timeUnit == TimeUnits.Miliseconds)
                    c *= 1000;
                else if (_timeUnit == TimeUnits.Minutes)
                    c /= 60f;
                else if (_timeUnit == TimeUnits.Hours)
                    c /= 3600f;

                // MaxPower is the largest of data[0] to data[nPts-1], so normalized plotted values
                // are at most 1 when that maximum is positive.
                float normaliser = (float) Subsets[s].MaxPower;
                int nPts = Subsets[s].nPoints;
                for (int i = 0; i < nPts; i++)
                {
                    float xV;
                    float yV;
                    if (_displaymode == DisplayModes.Time)
                    {
                        // The first point would have the longest period; it becomes a null point
                        // at x 0 so it is not drawn.
                        if (i == 0)
                        {
                            xV = 0;
                            yV = -9999;
                        }
                        else
                        {
                            // The period is c divided by the frequency-mode x value: with nPts 512
                            // and c 1, i = 1 gives 1*2*512/2 = 512 units per cycle.
                            xV = c*2*nPts/(i + 1);
                            // data[i + 1] holds the power at (i+1)/(2*nPts) cycles per sample; for
                            // the last i this reads data[nPts], which getPowerSpectrum sets to 0.
                            yV = (float) Subsets[s].data[i + 1];
                            if (Normalized) yV /= normaliser;
                        }
                    }
                    else
                    {
                        // Frequency in cycles per sample, from 0.5/nPts up to the Nyquist value
                        // 0.5 at i = nPts-1; nPts 512 gives about 0.000977 per step.
                        xV = (.5f*(i + 1))/nPts;
                        yV = (float) Subsets[s].data[i + 1];
                        if (Normalized) yV /= normaliser;

                    }
                    y[i + s*nMost] = yV;
                    x[i + s*nMost] = xV;
                }

                // Padding writes only y; the padded x values stay 0 and those points are skipped
                // as null.
                for (int i = nPts; i < nMost; i++)
                {
                    y[i + s*nMost] = -9999;
                }
            }

            if (nMost > 0 && nSubsets > 0)
            {

                // Gives the chart the nSubsets by nMost shape that the flat arrays below are laid
                // out in.
                PeData.Points = nMost;
                PeData.Subsets = nSubsets;

                for (int i = 0; i < nSubsets; i++)
                    PeString.SubsetLabels[i] = Subsets[i].Name;
                for (int i = 0; i < nSubsets; i++)
                    PeLegend.SubsetsToLegend[i] = i;
                if (DisplayMode == DisplayModes.Time)
                    PeString.XAxisLabel = "Period of Oscillation (" + _timeString + ")";
                else
                    PeString.XAxisLabel = "Frequency";

                // Passes each whole subset-major array in one call, with its full length as the
                // count.
                Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, Gigasoft.ProEssentials.PEP.faArrayYData, y, nSubsets*nMost); //Y
                Gigasoft.ProEssentials.Api.PEvsetW(PeSpecial.HObject, Gigasoft.ProEssentials.PEP.faArrayXData, x, nSubsets*nMost); //X 
                // Rebuilds the chart image so the new data, labels and legend show.
                PeFunction.ReinitializeResetImage();
            }
        }
        #endregion



       
        #region Trackbar code

        /// <summary>
        /// Builds the context menu; lblNoneSelected shares mnuRightClick so right-clicking the
        /// prompt opens the same menu. mnuDisplayAsTime starts checked, but
        /// mnuFreqTime_DropDownOpening resets both checks from DisplayMode before the submenu
        /// appears.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tStrip_DataTags = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tStrip_AdjustResolution = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFreqTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisplayAsFrequency = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisplayAsTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDisplayTrackbar = new System.Windows.Forms.ToolStripMenuItem();
            this.lblNoneSelected = new System.Windows.Forms.Label();
            this.ttLocation = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_CopyTrend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuRightClick
            // 
            this.mnuRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tStrip_DataTags,
            this.toolStripSeparator3,
            this.mnuResetZoom,
            this.toolStripSeparator1,
            this.tStrip_AdjustResolution,
            this.mnuFreqTime,
            this.toolStripSeparator2,
            this.mnuDisplayTrackbar,
            this.toolStripSeparator4,
            this.ts_CopyTrend});
            this.mnuRightClick.Name = "mnuRightClick";
            this.mnuRightClick.Size = new System.Drawing.Size(170, 160);
            this.mnuRightClick.Opening += new System.ComponentModel.CancelEventHandler(this.mnuRightClick_Opening);
            // 
            // tStrip_DataTags
            // 
            this.tStrip_DataTags.Name = "tStrip_DataTags";
            this.tStrip_DataTags.Size = new System.Drawing.Size(169, 22);
            this.tStrip_DataTags.Text = "Select Data Item";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(166, 6);
            // 
            // mnuResetZoom
            // 
            this.mnuResetZoom.Enabled = false;
            this.mnuResetZoom.Name = "mnuResetZoom";
            this.mnuResetZoom.Size = new System.Drawing.Size(169, 22);
            this.mnuResetZoom.Text = "Reset Zoom";
            this.mnuResetZoom.Click += new System.EventHandler(this.mnuResetZoom_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(166, 6);
            // 
            // tStrip_AdjustResolution
            // 
            this.tStrip_AdjustResolution.Name = "tStrip_AdjustResolution";
            this.tStrip_AdjustResolution.Size = new System.Drawing.Size(169, 22);
            this.tStrip_AdjustResolution.Text = "Adjust Resolution";
            this.tStrip_AdjustResolution.DropDownOpening += new System.EventHandler(this.tStrip_AdjustResolution_DropDownOpening);
            // 
            // mnuFreqTime
            // 
            this.mnuFreqTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDisplayAsFrequency,
            this.mnuDisplayAsTime});
            this.mnuFreqTime.Name = "mnuFreqTime";
            this.mnuFreqTime.Size = new System.Drawing.Size(169, 22);
            this.mnuFreqTime.Text = "Display X-Axis As";
            this.mnuFreqTime.DropDownOpening += new System.EventHandler(this.mnuFreqTime_DropDownOpening);
            // 
            // mnuDisplayAsFrequency
            // 
            this.mnuDisplayAsFrequency.Name = "mnuDisplayAsFrequency";
            this.mnuDisplayAsFrequency.Size = new System.Drawing.Size(140, 22);
            this.mnuDisplayAsFrequency.Text = "Frequency";
            this.mnuDisplayAsFrequency.Click += new System.EventHandler(this.mnuDisplayAsFrequency_Click);
            // 
            // mnuDisplayAsTime
            // 
            this.mnuDisplayAsTime.Checked = true;
            this.mnuDisplayAsTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuDisplayAsTime.Name = "mnuDisplayAsTime";
            this.mnuDisplayAsTime.Size = new System.Drawing.Size(140, 22);
            this.mnuDisplayAsTime.Text = "Time Period";
            this.mnuDisplayAsTime.Click += new System.EventHandler(this.mnuDisplayAsTime_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(166, 6);
            // 
            // mnuDisplayTrackbar
            // 
            this.mnuDisplayTrackbar.Name = "mnuDisplayTrackbar";
            this.mnuDisplayTrackbar.Size = new System.Drawing.Size(169, 22);
            this.mnuDisplayTrackbar.Text = "Display Trackbar";
            this.mnuDisplayTrackbar.Click += new System.EventHandler(this.mnuDisplayTrackbar_Click);
            // 
            // lblNoneSelected
            // 
            this.lblNoneSelected.ContextMenuStrip = this.mnuRightClick;
            this.lblNoneSelected.Location = new System.Drawing.Point(0, 0);
            this.lblNoneSelected.Name = "lblNoneSelected";
            this.lblNoneSelected.Size = new System.Drawing.Size(100, 23);
            this.lblNoneSelected.TabIndex = 0;
            this.lblNoneSelected.Text = "Right Click to Select a Data Tag...";
            this.lblNoneSelected.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ttLocation
            // 
            this.ttLocation.AutoPopDelay = 5000;
            this.ttLocation.InitialDelay = 0;
            this.ttLocation.ReshowDelay = 0;
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(166, 6);
            // 
            // ts_CopyTrend
            // 
            this.ts_CopyTrend.Name = "ts_CopyTrend";
            this.ts_CopyTrend.Size = new System.Drawing.Size(169, 22);
            this.ts_CopyTrend.Text = "Export Dialog...";
            this.ts_CopyTrend.Click += new System.EventHandler(this.ts_CopyTrend_Click);
            // 
            // PowerSpectrum
            // 
            this.PeZoomIn += new Gigasoft.ProEssentials.Pesgo.ZoomInEventHandler(this.PowerSpectrum_PeZoomIn);
            this.MouseLeave += new System.EventHandler(this.PowerSpectrum_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PowerSpectrum_MouseMove);
            this.mnuRightClick.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Hides the cursor tooltip so it does not stay up after the pointer leaves.
        /// </summary>
        private void PowerSpectrum_MouseLeave(object sender, EventArgs e)
        {
            ttLocation.Hide(this);
        }

        /// <summary>
        /// The tooltip follows the pointer only while the trackbar item is checked.
        /// </summary>
        private void PowerSpectrum_MouseMove(object sender, MouseEventArgs e)
        {
            if (mnuDisplayTrackbar.Checked)
            {
                string text;
                double xCoord = 0;
                double yCoord = 0;
                int sub = 0;
                int xPixel = e.X;
                int yPixel = e.Y;
                // Converts the pointer's pixel position to graph coordinates; only xCoord is used,
                // shown to four significant digits.
                PeFunction.ConvPixelToGraph(ref sub, ref xPixel, ref yPixel, ref xCoord, ref yCoord, false, false, false);
                if (_displaymode == DisplayModes.Frequency)
                    text = "Frequency = " + xCoord.ToString("G4");
                else
                    text = "Time Period = " + xCoord.ToString("G4") + " " + _timeString;

                // The offset keeps the tip clear of the pointer.
                ttLocation.Show(text, this, new System.Drawing.Point(e.X + 15, e.Y + 5));
            }
            else
            {
                ttLocation.Hide(this);
            }
        }

        /// <summary>
        /// Sets the same state as mnuDisplayTrackbar_Click but to a given value instead of
        /// toggling: the floating XY cursor and its mouse control go on or off together and the
        /// image is rebuilt.
        /// </summary>
        public void ShowTrackbar(bool _showTrackbar)
        {
         
            mnuDisplayTrackbar.Checked = _showTrackbar;

            if (_showTrackbar)
            {
                mnuDisplayTrackbar.Checked = true;
                PeUserInterface.Cursor.Mode = CursorMode.FloatingXY;
                PeUserInterface.Cursor.MouseCursorControl = true;
                ttLocation.Hide(this);
                PeFunction.ReinitializeResetImage();
                Refresh();
            }
            else
            {
                mnuDisplayTrackbar.Checked = false;
                PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
                PeUserInterface.Cursor.MouseCursorControl = false;
                PeFunction.ReinitializeResetImage();
                Refresh();
            }
        }

        /// <summary>
        /// Toggles the trackbar; turning it on also hides any stale tooltip before MouseMove shows
        /// a fresh one.
        /// </summary>
        private void mnuDisplayTrackbar_Click(object sender, EventArgs e)
        {
            if (mnuDisplayTrackbar.Checked)
            {
                mnuDisplayTrackbar.Checked = false;
                PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
                PeUserInterface.Cursor.MouseCursorControl = false;
                PeFunction.ReinitializeResetImage();
                Refresh();
            }
            else
            {
                mnuDisplayTrackbar.Checked = true;
                PeUserInterface.Cursor.Mode = CursorMode.FloatingXY;
                PeUserInterface.Cursor.MouseCursorControl = true;
                ttLocation.Hide(this);
                PeFunction.ReinitializeResetImage();
                Refresh();
            }
        }

        /// <summary>
        /// Does nothing if Time is already checked; unlike the frequency handler it keeps the
        /// current zoom.
        /// </summary>
        private void mnuDisplayAsTime_Click(object sender, EventArgs e)
        {
            if (!mnuDisplayAsTime.Checked)
            {
                mnuDisplayAsTime.Checked = true;
                mnuDisplayAsFrequency.Checked = false;
                _displaymode = DisplayModes.Time;
                Compute(true);
                Refresh();
            }
        }

        /// <summary>
        /// Switching to frequency undoes any zoom and disables Reset Zoom, so the new axis opens
        /// unzoomed.
        /// </summary>
        private void mnuDisplayAsFrequency_Click(object sender, EventArgs e)
        {
            if (!mnuDisplayAsFrequency.Checked)
            {
                mnuDisplayAsFrequency.Checked = true;
                mnuDisplayAsTime.Checked = false;
                _displaymode = DisplayModes.Frequency;
                PeFunction.UndoZoom();
                mnuResetZoom.Enabled = false;
                Compute(true);
                Refresh();
            }
        }

        /// <summary>
        /// Reset Zoom stays enabled only between a zoom and the next undo.
        /// </summary>
        private void PowerSpectrum_PeZoomIn(object sender, EventArgs e)
        {
            mnuResetZoom.Enabled = true;
        }

        private void mnuResetZoom_Click(object sender, EventArgs e)
        {
            PeFunction.UndoZoom();
            mnuResetZoom.Enabled = false;
        }

        /// <summary>
        /// Re-syncs the checks with Resolution on each opening, since AllDataTags resets them to
        /// Medium.
        /// </summary>
        private void tStrip_AdjustResolution_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripMenuItem res in tStrip_AdjustResolution.DropDownItems)
            {
                res.Checked = Convert.ToInt16(res.Tag) == Resolution;
            }
        }

        /// <summary>
        /// In a TotalPower mode neither item ends up checked.
        /// </summary>
        private void mnuFreqTime_DropDownOpening(object sender, EventArgs e)
        {
            mnuDisplayAsFrequency.Checked = DisplayMode == DisplayModes.Frequency;
            mnuDisplayAsTime.Checked = DisplayMode == DisplayModes.Time;
        }

        /// <summary>
        /// Rebuilds the tag list on every opening so checks match the current
        /// DisplayInPowerSpectrum flags; needs AllDataTags to be set. Each item's Tag is its tag
        /// index, read back by mnu_SelectDataItems.
        /// </summary>
        private void mnuRightClick_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tStrip_DataTags.DropDownItems.Clear();
            for (int i = 0; i < _myDataTags.Length; i++)
            {
                var mnuDataItem = new ToolStripMenuItem(_myDataTags[i].tagName, null, mnu_SelectDataItems);
                mnuDataItem.Checked = _myDataTags[i].DisplayInPowerSpectrum;
                mnuDataItem.Tag = i;
                mnuDataItem.CheckOnClick = true;
                tStrip_DataTags.DropDownItems.Add(mnuDataItem);
            }
        }

        /// <summary>
        /// Opens the charting library's export dialog.
        /// </summary>
        private void ts_CopyTrend_Click(object sender, EventArgs e)
        {
            PeFunction.Dialog.Export();
        }


    #region PowerSubset

    /// <summary>
    /// Wraps an ArrayList of psSubset; both Add overloads build subsets at the owner's current
    /// _resolution.
    /// </summary>
    public class psSubsetCollection
    {
        /// <summary>
        /// Separate from PowerSpectrum.strDateTime; psSubset reads the owner's field, not this one.
        /// </summary>
        public string strDateTime;
        readonly PowerSpectrum pSpec;
        ArrayList _mySubsets = new ArrayList();

        internal psSubsetCollection(PowerSpectrum ps )
        {
            pSpec = ps;
        }

        public PowerSpectrum.psSubset this[int index]
        {
            // Returns null only when the list is empty; any other out-of-range index throws from
            // ArrayList.
            get { return _mySubsets.Count == 0 ? null : (PowerSpectrum.psSubset)_mySubsets[index]; }
        }

        public void Add(DataTag Tag)
        {
            var trk = new PowerSpectrum.psSubset(Tag, pSpec._resolution, 100, pSpec);
            _mySubsets.Add(trk);
        }

        /// <summary>
        /// The display name overrides the tag name through psSubset.Name.
        /// </summary>
        public void Add(DataTag Tag, string DisplayName)
        {
            var trk = new PowerSpectrum.psSubset(Tag, pSpec._resolution, 100, pSpec);
            trk.Name = DisplayName;
            _mySubsets.Add(trk);
        }

        public void Remove (int Index)
        {
            _mySubsets.RemoveAt(Index);
        }

        public void ClearAll()
        {
            _mySubsets.Clear();
        }

        public int Count
        {
            get { return _mySubsets.Count; }
        }
    }

    /// <summary>
    /// Holds one tag's spectrum: Calculate fills data, MaxPower, SampleTime and the primary
    /// oscillation period, reading the owner's time unit and timestamp format.
    /// </summary>
    public class psSubset
    {
        readonly PowerSpectrum _p;
        private DataTag _tag;

        private System.Drawing.Color _color;
        private int _sampleRate;
        /// <summary>
        /// After Calculate it has nPoints+1 entries: data[j] is the power at j/(2*nPoints) cycles
        /// per sample for j below nPoints, and data[nPoints] is 0.
        /// </summary>
        public double[] data;
        private double _maxPow;
        /// <summary>
        /// Index in data of MaxPower.
        /// </summary>
        public int maxpowloc;
        private double _sTime;
        private string _sName = "";
        private LineType _linetype = LineType.ThinSolid;
        private double _primaryOscillationPeriod = 0;
        private int _resolution = 2;
        private int _psPoints = 512;


        public psSubset(DataTag Tag, int Resolution, int SampleRate, PowerSpectrum Owner)
        {
            _tag = Tag;
            // Set through the property so the clamp runs and _psPoints is derived from it.
            this.Resolution = Resolution;
            _p = Owner;
        }

        #region PublicProperties
        public string Name
        {
            // An empty display name falls back to the tag's own name.
            get { return _sName != "" ? _sName : _tag.tagName; }
            set { _sName = value; }
        }

        public System.Drawing.Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public LineType LineType
        {
            get { return _linetype; }
            set { _linetype = value; }
        }

        public double PrimaryOcillationPeriod
        {
            get { return _primaryOscillationPeriod; }
        }

        public int Resolution
        {
            get { return _resolution; }
            // Clamps to 0–5 and sets the point count to 2^(7+r): 0 gives 128, 2 gives 512, 5 gives
            // 4096.
            set
            {
                if (value < 0) value = 0;
                if (value > 5) value = 5;
                _resolution = value;
                _psPoints = (int) Math.Pow(2, (7 + _resolution));
            }
        }


        public int nPoints
        {
            get { return _psPoints; }
        }

        public int SampleRate
        {
            get { return _sampleRate; }
            // Values of zero or less are ignored, keeping the previous rate.
            set {  if (value > 0) _sampleRate = value; }
        }

         public double MaxPower
        {
            get { return _maxPow; }
        }


        #endregion
        #region Computation
        /// <summary>
        /// Finds the strongest local peak above the lowest bins and turns its frequency into a
        /// period in the owner's time unit.
        /// </summary>
        public void Calculate()
        {
            getPowerSpectrum(out data, out _maxPow, out maxpowloc);
            double pPower = double.MinValue;
            double pPowerHz = double.NaN;
            // Scans data[nPoints-2] down to data[2]; a bin counts only if it beats both neighbours
            // and the best so far, and the strict test keeps an earlier, higher-frequency peak
            // over an equal later one.
            for (int i = data.GetUpperBound(0) - 1; i > 2; i--)
            {
                // Frequency of data[i-1] in cycles per sample, since the upper bound equals
                // nPoints.
                double binHz = ((double) (i - 1))/((double) (2*data.GetUpperBound(0))); //calculate temp hz now        
                if (data[i - 1] > pPower && data[i - 1] > data[i] && data[i - 1] > data[i - 2])
                {
                    pPower = data[i - 1];
                    pPowerHz = binHz;
                }
            }

            double timeMod = 1;
            if (_p._timeUnit == PowerSpectrum.TimeUnits.Miliseconds)
                timeMod = 1000;
            else if (_p._timeUnit == PowerSpectrum.TimeUnits.Minutes)
                timeMod = (1/60.0);
            else if (_p._timeUnit == PowerSpectrum.TimeUnits.Hours)
                timeMod = (1/3600.0);
            // Example: SampleTime 60 s in Minutes gives timeMod*SampleTime = 1; a peak at data[32]
            // with nPoints 512 is 32/1024 cycles per sample, so the period is 32 minutes. With no
            // peak, pPowerHz stays NaN and so does the period.
            _primaryOscillationPeriod = (timeMod*SampleTime)/pPowerHz;
        }

        public double SampleTime
        {
            get { return _sTime; }
        }

        /// <summary>
        /// Averaged periodogram: mean-removed, zero-padded samples are cut into half-overlapping
        /// segments of 2*nPoints, each Welch-windowed, two segments at a time packed as the real
        /// and imaginary parts of one complex FFT. Arrays are 1-based until the final shift.
        /// </summary>
        private void getPowerSpectrum(out double[] p, out double maxPow, out int maxPowLoc)
        {
            int nn = _tag.nPoints;
            maxPow = float.MinValue;
            int num2 = 3, j, k, m;
            int idx;
            double[] numArray;
            double num7;
            double[] window;
            bool overlap = true;
            double[] hold;

            // p2 becomes the next power of two at or above nn, then at least 8*_psPoints: nn 1000
            // gives 1024 and nn 1200 gives 2048, and with 512 points both are raised to 4096.
            int p2 = 0;
            double lo2 = Math.Log(nn)/Math.Log(2);
            if (lo2 - Math.Round(lo2, 0) != 0)
            {
                double newP = Math.Round(lo2, 0) > lo2 ? Math.Round(lo2, 0) : (Math.Round(lo2, 0) + 1);
                p2 = (int) Math.Pow(2, newP);
            }
            else
            {
                p2 = nn;
            }
            if (p2 < 8*_psPoints)
            {
                p2 = 8*_psPoints;
            }
            numArray = new double[p2 + 1];
            double datAvg = _tag.Average;
            float totalTime = 0;
            DateTime totalDateTime = DateTime.FromOADate(0);
            var oldTime = _tag.TimeStamp[0];
            long Every = 0;
            // Indices below nn take mean-removed samples and the rest up to p2 are zero padding;
            // only strictly increasing timestamps add to the gap total and to Every.
            for (j = 1; j <= p2; j++)
            {
                if (j < nn)
                {
                    numArray[j] = ((float) _tag.data[j - 1]) - datAvg;
                    DateTime newTime = _tag.TimeStamp[j - 1];
                    if (newTime > oldTime)
                    {
                        if (_p.strDateTime == "DateTime")
                            totalTime += (float) (newTime.Subtract(oldTime)).TotalSeconds;
                        else
                            totalDateTime = totalDateTime + (newTime.Subtract(oldTime));
                        Every++;
                    }
                    oldTime = newTime;
                }
                else
                    numArray[j] = 0.0;
            }
            // SampleTime is the average positive gap between stamps, in seconds. With no positive
            // gap Every is zero, and this double division yields NaN rather than throwing. Float
            // times are counts in the file's own unit (ms, sec, min or hr), so they are turned
            // into seconds as well.
            if (_p.strDateTime == "DateTime")
                this._sTime = (double) totalTime/Every;
            else
                this._sTime = totalDateTime.ToOADate()/Every
                    *(_p.strDateTime == "ms" ? 1/1000.0 : _p.strDateTime == "min" ? 60 : _p.strDateTime == "hr" ? 3600 : 1);

            // With overlap on, m = ((p2/k)-1)/2: p2 4096 and k 512 give m 3, and the segment loop
            // below runs m-1 = 2 times.
            k = _psPoints;
            if (overlap)
            {
                m = ((p2/k) - 1)/2;
            }
            else
            {
                m = p2/(4*k);
            }
            // num6 is the segment length and FFT size in complex points, num8 the count of real
            // slots in datum, and num9 and num10 index the mirror slots for negative frequencies.
            int num6 = k*2;
            int num8 = num6*2;
            int num9 = num8 + 4;
            int num10 = num8 + 3;
            double num11 = 0;
            // Welch window constants: window[j] = 1 - ((j - (k-0.5))/(k+0.5))^2 peaks near the
            // segment centre and falls toward both ends.
            double csx = (k - 0.5);
            double csn = (1/(k + 0.5));

            p = new double[k + 1];
            double[] datum = new double[4*k + 1];
            hold = new double[k + 1];
            window = new double[num6 + 1];
            for (j = 1; j <= num6; j++)
            {
                window[j] = 1 - Math.Pow(((j - csx)*csn), 2);
            }
            double windowSS = 0;
            for (j = 1; j <= num6; j++)
            {
                windowSS += window[j]*window[j];
            }
            for (j = 1; j <= k; j++)
            {
                p[j] = 0;
            }
            num2 = 0;
            // Preloads the first k samples as the first half of the first segment.
            if (overlap)
            {
                for (j = 1; j <= k; j++)
                {
                    hold[j] = numArray[j];
                    num2++;
                }
            }
            for (j = 1; j < m; j++)
            {
                // i0 = -1 fills odd slots (real parts) and i0 = 0 even slots (imaginary parts).
                // Each pass writes the held k samples as a segment's first half and the next k as
                // its second half, then keeps those, so segments overlap by k and each j pass
                // consumes 2k new samples.
                for (int i0 = -1; i0 <= 0; i0++)
                {
                    if (overlap)
                    {
                        for (k = 1; k <= this._psPoints; k++)
                        {
                            datum[i0 + k + k] = hold[k];
                        }
                        for (k = 1; k <= this._psPoints; k++)
                        {
                            hold[k] = numArray[num2 + k];
                        }
                        num2 += this._psPoints;
                        int num12 = i0 + num6;
                        for (k = 1; k <= this._psPoints; k++)
                        {
                            datum[num12 + k + k] = hold[k];
                        }
                        continue;
                    }
                    int num13 = 0;
                    for (k = i0 + 2; k <= num8; k += 2)
                    {
                        datum[k] = numArray[k + num2];
                        num13++;
                    }
                    num2 += num13;
                }
                // Windows both the real and imaginary slot of each complex point, so both packed
                // segments get the same window.
                for (k = 1; k <= num6; k++)
                {
                    idx = k + k;
                    num7 = window[k];
                    datum[idx] *= num7;
                    datum[idx - 1] *= num7;
                }
                Fourier(ref datum, num6, 1);
              // Zero-frequency power, shared by the two packed segments.
              p[1] = p[1] + Math.Pow(datum[1], 2) + Math.Pow(datum[2], 2);
                // For two real segments packed as one complex signal, |X(f)|² + |X(-f)|² is twice
                // the sum of both segments' power at f, so each bin adds its positive slot and its
                // mirror slot.
                for (k = 2; k <= this._psPoints; k++)
                {
                    idx = k + k;
                    p[k] = (((p[k] + Math.Pow(datum[idx], 2)) + Math.Pow(datum[idx - 1], 2)) + Math.Pow(datum[num9 - idx], 2)) +
                           Math.Pow(datum[num10 - idx], 2);
                }
                // Adds one window sum of squares per pass; times num8 it becomes the divisor
                // applied below.
                num11 += windowSS;
            }
            num11 *= num8;
            maxPow = double.MinValue;
            maxPowLoc = -1;
            // Divides by the normaliser and shifts everything down one place so p[0] holds zero
            // frequency, tracking the largest value and its index.
            for (k = 0; k < _psPoints; k++)
            {
                p[k] = p[k + 1]/num11;
                if (p[k] > maxPow)
                {
                    maxPow = p[k];
                    maxPowLoc = k;
                }
            }
            // After the loop k equals _psPoints, so the last slot is zeroed; Compute reads it as
            // its final point.
            p[k] = 0;
        }

        /// <summary>
        /// In-place radix-2 complex FFT over a 1-based array of NN interleaved real/imaginary
        /// pairs; NN must be a power of two, the result is unscaled, and ISIGN sets the exponent's
        /// sign.
        /// </summary>
        private void Fourier(ref double[] data, int NN, int ISIGN)
        {
            double WTEMP, WPR, WPI, WR, WI, THETA;
            double tempr, tempi;

            var N = 2*NN;
            int i, J, m, n, MMAX;
            // Bit-reversal reorder: J tracks the bit-reversed partner of i, and each pair is
            // swapped once, when J > i.
            J = 1;
            for (i = 1; i < N; i += 2)
            {
                if (J > i)
                {
                    tempr = data[J];
                    tempi = data[J + 1];
                    data[J] = data[i];
                    data[J + 1] = data[i + 1];
                    data[i] = tempr;
                    data[i + 1] = tempi;
                }
                m = NN;
                while (m >= 2 && J > m)
                {
                    J -= m;
                    m /= 2;
                }
                J = J + m;
            }
            // Butterfly stages double the span MMAX each time until it covers all N slots.
            n = 2;
            for (; N > n; n = MMAX)
            {
                MMAX = 2*n;
                // 6.28318530717959 is 2π; the twiddle factor is stepped by recurrence with WPR =
                // -2sin²(θ/2) and WPI = sin θ rather than calling sine and cosine at every step.
                THETA = ((ISIGN)*(6.28318530717959/(n)));
                WTEMP = Math.Sin(0.5*THETA);
                WPR = -2.0*WTEMP*WTEMP;
                WPI = Math.Sin(THETA);

                WR = 1.0;
                WI = 0.0;
                for (m = 1; m < n; m += 2)
                {
                    for (i = m; i <= N; i += MMAX)
                    {
                        J = i + n;
                        tempr = WR*data[J] - WI*data[J + 1];
                        tempi = WR*data[J + 1] + WI*data[J];
                        data[J] = data[i] - tempr;
                        data[J + 1] = data[i + 1] - tempi;
                        data[i] += tempr;
                        data[i + 1] += tempi;
                    }
                    WTEMP = WR;
                    WR = WR*WPR - WI*WPI + WR;
                    WI = WI*WPR + WTEMP*WPI + WI;
                }
            }
        }
        #endregion
    }
    #endregion
    }
}
