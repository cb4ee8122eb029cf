/*
 * Shows statistics for a control loop's PV, CO and SP tags and keeps the report's images and table
 * in Static.StatisticsConfiguration current. When the tab becomes visible with tags loaded, and
 * the role tags' GUIDs differ from those last gathered or a reload is forced, every tag is named
 * and flagged. LoadStatistics then gathers the role tags, derives error and moving-window series,
 * resets the layout and draws each chart. When the tab is hidden, the charts and linearity
 * settings are captured again for the report. Ribbon drop-downs toggle per-tag display flags and
 * redraw one view, and named splitter layouts are kept in an XML file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using C1.Win.C1Ribbon;
using LP_Tuner.Forms.StatisticsPanels;
using TunerCommBase;
using JalsaLia;
using Histogram = JalsaLia.Histogram;
using PowerSpectrum = JalsaLia.PowerSpectrum;
using Correlation = JalsaLia.Correlation;

namespace LP_Tuner.Forms
{
    using FontSize = Gigasoft.ProEssentials.Enums.FontSize;
    /// <summary>
    /// This class is the 'Statistics' tab of the application.
    /// It displays several different types of statistics related to the control loop of interrest.
    /// </summary>
    public class Page2_Statistics : TunerPanelBase, ItunerPanel, IXMLSaveRestore
    {
        #region RibbonAndFormRegion
        /// <summary>
        /// Set from the Flags argument of LinkWithCoordinator by a cast to RibbonForm1.
        /// </summary>
        private RibbonForm1 owner;
        /// <summary>
        /// Config, Static and MFG are only assigned in LinkWithCoordinator. The visibility handler
        /// dereferences Static on every show or hide, so linking has to happen before the tab is
        /// first shown. Otherwise the resulting exception is swallowed by that handler's catch.
        /// </summary>
        private ConfigData Config;
        private StaticData Static;
        /// <summary>
        /// Supplies the PV, CO and SP short and long names used for tag names, axis labels, button
        /// text and the stiction warning.
        /// </summary>
        private MFGInfo MFG;
        /// <summary>
        /// The ribbon tab taken from the designer ribbon in the constructor. It is assigned once
        /// there and never replaced, so the host always gets the same tab object.
        /// </summary>
        C1.Win.C1Ribbon.RibbonTab myRTab;

        /// <summary>
        /// Passes straight through to the base control's Size in both directions, with no scaling
        /// or checks.
        /// </summary>
        public Size frmSize
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        /// Returns the tab kept by the constructor rather than one from the disposed designer
        /// ribbon.
        /// </summary>
        public override RibbonTab RibbonTab
        {
            get
            {
                return myRTab;
            }
        }
        #endregion

        #region Class Constructor(s)
        /// <summary>
        /// Constructor for the Page2_Statistics class.
        /// </summary>
        public Page2_Statistics()
        {
            // This must come first, because the loop below, the rtStats assignment and the ribbon
            // disposal all read controls that it creates.
            InitializeComponent();
            // This handler does the loading on show and the report snapshot on hide. The designer
            // also attaches an empty VisibleChanged handler, so both run on each change.
            this.VisibleChanged += new EventHandler(Page2_Statistics_VisibleChanged);
            // The ribbon is disposed below and its tab is hosted elsewhere, so every control is
            // moved up by its height. Otherwise the space it took would be left empty.
            foreach (Control aCntrol in this.Controls)
            {
                if (aCntrol.Name != "C1Ribbon1")
                    aCntrol.Top -= this.c1Ribbon1.Height;
            }
            // The tab is kept so the host can show it through RibbonTab.
            this.myRTab = rtStats;

            // The tab is detached before the ribbon is disposed, so it is no longer one of that
            // ribbon's tabs when the ribbon goes.
            this.c1Ribbon1.Tabs.Clear();
            this.c1Ribbon1.Dispose();
        }
        #endregion

        /// <summary>
        /// Defaults the moving window to 25% of the PV span and the shift to 5%. For example, 400
        /// minutes gives 100 and 20. _pvTag must be set.
        /// </summary>
        private void SetDefaultWindowSizeAndShift()
        {
            // Holds the span of the PV's time stamps. Both scale factors below are applied to it.
            double dTimePeriod;
            // With float time, the span is the difference of the two OADate values. Otherwise it
            // is the minutes between the first and the indexed stamp.
            if (Static.FloatTime)
                dTimePeriod = _pvTag.TimeStamp[_pvTag.nPoints].ToOADate() - _pvTag.TimeStamp[0].ToOADate();
            else
                dTimePeriod = _pvTag.TimeStamp[_pvTag.nPoints].Subtract(_pvTag.TimeStamp[0]).TotalMinutes;

            WindowSizeInMinutes = 0.25 * dTimePeriod;
            WindowShiftInMinutes = 0.05 * dTimePeriod;
        }

        private void Reset()
        {

        }


        #region INTERNAL STATE
        /// <summary>
        /// The IDs of the PV, CO and SP tags last gathered. The visibility handler compares them to
        /// notice a change of columns.
        /// </summary>
        Guid pvGUID;
        /// <summary>
        /// Like pvGUID, this field starts as Guid.Empty and is only set by GatherTags when that
        /// role has a column.
        /// </summary>
        Guid coGUID;
        Guid spGUID;
        /// <summary>
        /// Holds "ms", "sec", "min", "hr" or "DateTime" once the visibility handler has run. It is
        /// passed to the correlation and power spectrum controls and picks the per-hour factor in
        /// the statistics table, so it has to be set before LoadStatistics.
        /// </summary>
        private string strTimeUnits;
        /// <summary>
        /// These values stay in use until SetDefaultWindowSizeAndShift or the Adjust Window dialog
        /// replaces them.
        /// </summary>
        double WindowSizeInMinutes = 5;
        /// <summary>
        /// These starting values of 5 are overwritten by the 25% and 5% defaults as soon as a PV is
        /// gathered. Without a PV they are never used, because the derived statistics need PV and
        /// SP.
        /// </summary>
        double WindowShiftInMinutes = 5;
        /// <summary>
        /// Starts true, so the next step is allowed until SetNextOk says otherwise. It is the only
        /// state written by AddSaveData.
        /// </summary>
        private bool nextOk = true;
        /// <summary>
        /// When true, the next show of the tab runs the full reload. Restore, a change of PV, CO or
        /// SP column, or the FirstTimeInStep setter set it; only a completed load clears it.
        /// </summary>
        private bool firstTime = true;

        /// <summary>
        /// Atch to NextOK_changed
        /// </summary>
        public override event EventHandler NextOk_Changed;
        /// <summary>
        /// Reports nextOk as it stands. RestoreFromXml sets the field directly, so a restore
        /// changes this value without raising NextOk_Changed.
        /// </summary>
        public override bool OkToGoToNextStep
        {
            get { return nextOk; }
        }
        /// <summary>
        /// The event is raised only on a real change. It has no null check, so a handler must be
        /// attached before the value first changes.
        /// </summary>
        public override void SetNextOk(bool value)
        {
            if (value != nextOk)
            {
                // The field is updated before the event is raised, so a handler that reads
                // OkToGoToNextStep sees the new value.
                this.nextOk = value;

                this.NextOk_Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gives the host read and write access to firstTime. Setting it true forces the next show
        /// to reload everything, even when the tag columns are the same.
        /// </summary>
        public override bool FirstTimeInStep
        {
            get { return firstTime; }
            set { firstTime = value; }
        }

        /// <summary>
        /// Only the NextOK flag is written. Window sizes, tag display choices and chart settings
        /// are not saved here, so after a restore they come from a fresh load.
        /// </summary>
        public override void AddSaveData(System.Xml.XmlNode ToThisNode)
        {
            System.Xml.XmlDocument doc = ToThisNode.OwnerDocument;
            // The element is named by MyRestoreNodeName, so the node handed back to RestoreFromXml
            // is expected to be this "Statistics" element holding the NextOK attribute.
            System.Xml.XmlNode myNode = ToThisNode.AppendChild(doc.CreateNode(System.Xml.XmlNodeType.Element, MyRestoreNodeName, ""));
            // bool.ToString writes "True" or "False", the form bool.Parse reads back.
            myNode.Attributes.Append(doc.CreateAttribute("NextOK", "")).Value = nextOk.ToString();
        }

        public override void RestoreFromXml(System.Xml.XmlNode fromThisNode)
        {
            // The attribute must be present. bool.Parse accepts the "True"/"False" text that
            // AddSaveData writes.
            nextOk = bool.Parse(fromThisNode.Attributes["NextOK"].Value);
        }

        /// <summary>
        /// Shared by saving and restoring. Changing it would stop earlier saved files from
        /// matching.
        /// </summary>
        public override string MyRestoreNodeName
        {
            get { return "Statistics"; }
        }

        /// <summary>
        /// Keeps the shared data objects every later step reads and fills MFG-dependent labels.
        /// Nothing is drawn here; drawing waits for the tab to be shown.
        /// </summary>
        public override void LinkWithCoordinator(StaticData Static, ConfigData Config, TunerCommBase.Coordination.CommCoordinator Comm, MFGInfo MFG, object Flags)
        {
            this.Config = Config;
            this.Static = Static;
            this.MFG = MFG;
            // Flags must be the RibbonForm1, or the cast throws.
            this.owner = (RibbonForm1)Flags;

            // Without MFG, the button and warning keep their designer text.
            if (MFG != null)
            {
                // The label follows the short names, so with short names "PV" and "CO" it reads
                // "Linearity Plot (PV vs CO)".
                this.rbtn_Show_LinearityPlot.Text = "Linearity Plot (" + MFG.PVShortName + " vs " + MFG.COShortName + ")";
                this.pnl_StictionCalculation.StictionWarningText = "The Stiction calculation method requires the " +
                    MFG.COLongName + " (" + MFG.COShortName + "), " +
                    MFG.PVLongName + " (" + MFG.PVShortName + ") and " +
                    MFG.SPLongName + " (" + MFG.SPShortName + ") to be specified.  Please label the appropriate columns on the Import Data Form.";
            }
        }

        public override void Restore()
        {
            // Forces a full reload the next time the tab is shown.
            firstTime = true;
        }

        public override void CommandLineStart()
        {
        }
        #endregion

        #region Panel Event Handlers

        /// <summary>
        /// Everytime this tab is opened the Trend and Table need to be reredrawn.
        /// </summary>
        private void Page2_Statistics_VisibleChanged(object sender, EventArgs e)
        {
            // Every exception below ends in the empty catch at the end. A failed load leaves the
            // earlier charts and report images in place, and firstTime stays set.
            try
            {

                // This also runs when the tab is hidden. Only a visible tab with loaded tags
                // recomputes; every other case falls to the report snapshot below.
                if (this.Visible && Static.AllTags != null)
                {
                    // The three true starting values are always replaced by one of the branches
                    // below before they are read.
                    bool pvchanged = true;
                    bool cochanged = true;
                    bool spchanged = true;



                    // A role with no column is compared against Guid.Empty. It counts as changed
                    // when a tag was held for that role before.
                    if (Static.pvCol != -1)
                        pvchanged = Static.AllTags[Static.pvCol].UniqueGUID != pvGUID;
                    else
                        pvchanged = Guid.Empty != pvGUID;

                    if (Static.coCol != -1)
                        cochanged = Static.AllTags[Static.coCol].UniqueGUID != coGUID;
                    else
                        cochanged = Guid.Empty != coGUID;

                    if (Static.spCol != -1)
                        spchanged = Static.AllTags[Static.spCol].UniqueGUID != spGUID;
                    else
                        spchanged = Guid.Empty != spGUID;

                    // A different PV, CO or SP tag forces a full reload even after the first
                    // visit.
                    if (pvchanged || cochanged || spchanged)
                        firstTime = true;

                    // Otherwise the last results and the user's tag choices are kept as they are.
                    if (!firstTime) return;


                    //Mark All Tags as true for statistical operations.
                    for (int t = 0; t < Static.AllTags.Length; t++)
                    {
                        Static.AllTags[t].DisplayInStatTable = true;
                        Static.AllTags[t].DisplayInStatTrend = true;
                        Static.AllTags[t].DisplayInStatHistogram = true;
                        // Power spectrum selection is set by CalculatePowerSpectrum once the tags
                        // are named.
                        Static.AllTags[t].DisplayInPowerSpectrum = false;

                        // The role tags take the MFG long names. CalculatePowerSpectrum later
                        // selects its tag by comparing names with Config.myMFGInfo.PVLongName, so
                        // the names must be set before it runs.
                        if (t == Static.pvCol)
                        {
                            Static.AllTags[t].tagName = MFG.PVLongName;
                        }
                        else if (t == Static.coCol)
                        {
                            Static.AllTags[t].tagName = MFG.COLongName;
                        }
                        else if (t == Static.spCol)
                        {
                            Static.AllTags[t].tagName = MFG.SPLongName;
                        }
                        else
                        {
                            // Names are one-based, so column index 3 becomes "Tag 4". These tags
                            // start hidden in the table, trend and histogram until the user turns
                            // them on.
                            Static.AllTags[t].tagName = "Tag " + (t + 1).ToString();
                            Static.AllTags[t].DisplayInStatTable = false;
                            Static.AllTags[t].DisplayInStatTrend = false;
                            Static.AllTags[t].DisplayInStatHistogram = false;// This will override the 'Available Tags' check box, and unselect this statistic.
                            Static.AllTags[t].DisplayInPowerSpectrum = false;
                        }
                    }//End For

                    if (Static.FloatTime)
                    {
                        switch (Static.DataTimeUnits)
                        {
                            // 0 → ms, 2 → min, 3 → hr. Any other value, 1 included, shows as
                            // seconds. Real date-time stamps pass "DateTime" instead.
                            case 0:
                                {
                                    strTimeUnits = "ms";
                                    break;
                                }
                            case 2:
                                {
                                    strTimeUnits = "min";
                                    break;
                                }
                            case 3:
                                {
                                    strTimeUnits = "hr";
                                    break;
                                }
                            default:
                                {
                                    strTimeUnits = "sec";
                                    break;
                                }
                        }
                    }
                    else
                    {
                        strTimeUnits = "DateTime";
                    }

                    // firstTime is cleared only after a load completes. If loading throws, the
                    // catch below swallows it, firstTime stays true, and the next show tries
                    // again.
                    this.LoadStatistics();

                    firstTime = false;
                }
                else
                {
                    // The charts may have been changed since they loaded (zoom, pairs, trendline),
                    // so the report images and linearity settings are refreshed on every hide.
                    powerSpectrum1.PeFont.FontSize = FontSize.Large;
                    // The large font is applied before each capture, so the report images use the
                    // same font size as the loaded charts.
                    correlation1.PeFont.FontSize = FontSize.Large;
                    plot_LinearityPVCO.PeFont.FontSize = FontSize.Large;

                    // Reguardless of visibility, we need to keep these up to date for the report.
                    Static.StatisticsConfiguration.BMP_PowerSpectrum =
                        resizeImage(this.powerSpectrum1.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));

                    Static.StatisticsConfiguration.BMP_Correlation =
                        resizeImage(this.correlation1.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));

                    Static.StatisticsConfiguration.BMP_LinearityPlot =
                        resizeImage(this.plot_LinearityPVCO.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));
                   
                    // The equation and both ranges are read back from the plot as they stand when
                    // the tab is hidden, so the report follows the user's last trendline and
                    // display choices.
                    Static.StatisticsConfiguration.lp_LineEquation =
                        this.plot_LinearityPVCO.TrendEquation;

                    Static.StatisticsConfiguration.lp_CORange =
                        this.plot_LinearityPVCO.CORange;

                    Static.StatisticsConfiguration.lp_PVRange =
                        this.plot_LinearityPVCO.PVRange;

                    // Any plotting method other than best-fit line or curve is reported as "None".
                    switch(this.plot_LinearityPVCO.TrendLine)
                    {
                        case SGraphPlottingMethod.PointsPlusBestFitLine:
                            {
                                Static.StatisticsConfiguration.lp_LineType = "Linear";
                                break;
                            }
                        case SGraphPlottingMethod.PointsPlusBestFitCurve:
                            {
                                Static.StatisticsConfiguration.lp_LineType = "Polynomial";
                                break;
                            }
                        default:
                            {
                                Static.StatisticsConfiguration.lp_LineType = "None";
                                break;
                            }
                    }

                    // Any display mode other than Average or Most Frequent is reported as "Raw
                    // Data".
                    switch (this.plot_LinearityPVCO.DisplayPVas)
                    {
                        case LinearityPlot.DisplayAs.AveragePVData:
                            {
                                Static.StatisticsConfiguration.lp_DisplayType = "Average Data";
                                break;
                            }
                        case LinearityPlot.DisplayAs.ModePVData:
                            {
                                Static.StatisticsConfiguration.lp_DisplayType = "Most Frequent Data";
                                break;
                            }
                        default:
                            {
                                Static.StatisticsConfiguration.lp_DisplayType = "Raw Data";
                                break;
                            }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills _pvTag, _coTag, _spTag and _otherDataTags from Static's column indices, records
        /// the role GUIDs for change detection, then sets the window defaults and derives the
        /// statistics tags. Static.AllTags must not be null; the visibility handler checks this
        /// before calling.
        /// </summary>
        private void GatherTags()
        {
            // The role tags and lists are reset first, so a role with no column is left null
            // rather than holding an earlier tag.
            _pvTag = null;
            _coTag = null;
            _spTag = null;
            // Both lists are emptied even when there are no tags, so no old tag survives a reload
            // with an empty tag array.
            _otherDataTags.Clear();
            _otherStatTags.Clear();

            // With no tags, nothing is gathered and the window and statistics are not
            // recalculated.
            if (Static.AllTags.Length != 0)
            {
                // A column index of -1 means that role has not been assigned to any column.
                if (Static.pvCol != -1)
                {
                    _pvTag = Static.AllTags[Static.pvCol];
                    // Recording the GUID here lets the next show compare it against the tag now in
                    // this column.
                    pvGUID = _pvTag.UniqueGUID;
                }

                if (Static.spCol != -1)
                {
                    _spTag = Static.AllTags[Static.spCol];
                    // SP starts without a histogram, overriding the flag just set on load.
                    _spTag.DisplayInStatHistogram = false;
                    spGUID = _spTag.UniqueGUID;
                }
                
                if (Static.coCol != -1)
                {
                    _coTag = Static.AllTags[Static.coCol];
                    // The GUIDs are only written for roles that have a column. A role whose column
                    // is removed keeps its old GUID here.
                    coGUID = _coTag.UniqueGUID;
                }

                // "Other" tags are every column not assigned to PV, CO or SP.
                for (int i = 0; i < Static.AllTags.Length; i++)
                {
                    if (i != Static.pvCol && i != Static.coCol && i != Static.spCol)
                        _otherDataTags.Add(Static.AllTags[i]);
                }

                // The window sizes must be set before the statistics, which read them. They are
                // taken from the PV's span; without a PV the derived statistics are not built and
                // the sizes keep their values.
                if (_pvTag != null) SetDefaultWindowSizeAndShift();
                // This runs even without a PV. CalculateAllStatistics then leaves _otherStatTags
                // empty, because its derived tags need both PV and SP.
                CalculateAllStatistics();
            }
        }

        /// <summary>
        /// Once the data tags are identified for statistical analysis, the Statistical Analysis calculations are ran. And prompts the tables
        /// trends and histograms to be drawn.
        /// </summary>
        private void LoadStatistics()
        {
            // Every step below reads _pvTag, _coTag, _spTag and the tag lists, so gathering must
            // come first.
            GatherTags();

            // Setting Pressed also runs SetupView through PressedChanged. The explicit call
            // applies the layout even when no state changed.
            this.rbtn_Show_Histogram.Pressed = false;
            this.rbtn_Show_LinearityPlot.Pressed = false;
            // The default layout shows only the data trend and the statistics table. The other
            // views stay collapsed until the user turns them on.
            this.rBtn_Show_DataTrend.Pressed = true;
            this.rbtn_Show_Correlation.Pressed = false;
            this.rbtn_Show_PowerSpectrum.Pressed = false;
            this.rbtn_Show_StatsTable.Pressed = true;
            this.rbtn_Show_Stiction.Pressed = false;
            SetupView(null, null);

            // Each step also stores its chart image for the report.
            DrawProcessTrend();
            // CalculatePowerSpectrum sets its selection from tag names, so it has to run after the
            // visibility handler has named the tags.
            CalculatePowerSpectrum();
            CalculateCorrelationAnalysis();
            PopulateStatisticsTable();
            CreateHistograms();
            CreateLinearityPlot();
            CalculateStiction();
        }

        /// <summary>
        /// Reconfigures the correlation chart for the current tags, clears all pairings and
        /// computes it again. It then stores a 700×380 copy for the report.
        /// </summary>
        public void CalculateCorrelationAnalysis()
        {
            this.correlation1.PeString.MainTitle = "";
            this.correlation1.PeString.SubTitle = "Correlation Analysis";
            // myTimeUnits carries the data's unit label, while TimeUnit below fixes the axis unit.
            // The two are set separately.
            this.correlation1.myTimeUnits = strTimeUnits;
            // The axis unit stays Minutes; the data's own unit label goes to Compute.
            this.correlation1.TimeUnit = Correlation.TimeUnits.Minutes;
            this.correlation1.myTags = Static.AllTags;
            // Subset 0 is removed until none are left, so earlier pairings are dropped before
            // Compute. Pairs added by the user are lost on every reload.
            while (correlation1.Subsets.Count > 0) { correlation1.Subsets.Remove(0); }

            correlation1.PeFont.FontSize = FontSize.Large;
            // Compute runs only after the tags, titles and font are set, so the chart and the
            // captured image reflect them.
            correlation1.Compute(this.strTimeUnits);
            this.correlation1.Refresh();

            Static.StatisticsConfiguration.BMP_Correlation =
                resizeImage(this.correlation1.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));
        }

        /// <summary>
        /// Prepares the power spectrum for the current tags, selects the PV by name and stores a
        /// 700×380 image for the report.
        /// </summary>
        public void CalculatePowerSpectrum()
        {
            powerSpectrum1.strDateTime = strTimeUnits;
            // Each load starts in Time mode, overriding the designer's Frequency default and any
            // earlier user choice.
            powerSpectrum1.DisplayMode = PowerSpectrum.DisplayModes.Time;

            this.powerSpectrum1.PeString.MainTitle = "";
            this.powerSpectrum1.PeString.SubTitle = "Power Spectrum";

            powerSpectrum1.PeFont.FontSize = FontSize.Large;

            // Selection is by name, so only tags whose name equals the PV long name are selected,
            // and a tag sharing that name is selected too.
            for (int i = 0; i < Static.AllTags.Length; i++)
                Static.AllTags[i].DisplayInPowerSpectrum = Static.AllTags[i].tagName == Config.myMFGInfo.PVLongName;

            // The Select Tags drop-down for the power spectrum builds its entries from
            // AllDataTags, so this assignment sets what that menu lists.
            powerSpectrum1.AllDataTags = Static.AllTags;
            powerSpectrum1.PeFont.FontSize = FontSize.Large;

            Static.StatisticsConfiguration.BMP_PowerSpectrum =
                resizeImage(this.powerSpectrum1.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));
        }

        public void CalculateStiction()
        {
            // Stiction needs CO, PV and SP. Without all three, the warning text set in
            // LinkWithCoordinator is shown instead.
            if (_pvTag != null && _coTag != null && _spTag != null)
            {
                // The order is CO, PV, SP, unlike the PV, CO, SP order used elsewhere in this
                // class.
                pnl_StictionCalculation.setDataTags(_coTag, _pvTag, _spTag);
                pnl_StictionCalculation.ShowWarningLabel = false;
            }
            else
            {
                pnl_StictionCalculation.ShowWarningLabel = true;
            }
            // The gauge image is stored either way, so the report gets the warning state too.
            Static.StatisticsConfiguration.BMP_Stiction = pnl_StictionCalculation.ReturnGaugeGraphic(700, 100);
        }

        private void CreateLinearityPlot()
        {
            // Without both PV and CO, the plot and its report image keep what they held before.
            if (_pvTag != null && _coTag != null)
            {
                this.plot_LinearityPVCO.PeFont.FontSize = FontSize.Large;
                // CO is passed first. PV goes on the Y axis and CO on the X axis.
                plot_LinearityPVCO.SetPVCOTags(_coTag, _pvTag);
                // With short names "PV" and "CO" the subtitle reads "Linearity Plot ( PV vs CO )",
                // with spaces inside the parentheses.
                plot_LinearityPVCO.PeString.SubTitle = "Linearity Plot ( " + Config.myMFGInfo.PVShortName + " vs " + Config.myMFGInfo.COShortName + " )";
                plot_LinearityPVCO.PeString.MainTitle = "";
                plot_LinearityPVCO.PeString.YAxisLabel = Config.myMFGInfo.PVLongName;
                plot_LinearityPVCO.PeString.XAxisLabel = Config.myMFGInfo.COLongName;
                // ComputePlot runs last, after tags, font and labels are set, so the captured
                // image includes them.
                plot_LinearityPVCO.ComputePlot();

                Static.StatisticsConfiguration.BMP_LinearityPlot =
                    resizeImage(this.plot_LinearityPVCO.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));
            }

        }

        /// <summary>
        /// Rebuilds _otherStatTags from the current PV and SP and the current window settings. The
        /// derived tags are only added at the end, so any exception part-way leaves the list empty;
        /// the empty catch then hides it.
        /// </summary>
        private void CalculateAllStatistics()
        {
            try
            {
                // GatherTags also clears this list, but the Adjust Window handler calls this
                // method on its own, so the derived tags must be dropped here too. Otherwise they
                // would be added a second time.
                _otherStatTags.Clear();

                // Find Error for histograms only.
                DataTag ErrorTag = BuildErrorDataTag();
                // Return null if insufficient data.

                // Find Variance for Stat Table only.
                DataTag StdDevTag = null;
                DataTag AveErr = null;


                DataTag StdDevTag_plot = null;
                DataTag AveErr_plot = null;
                double StandVar = 0;
                double aveError = 0;

                // The derived tags need both PV and SP. Without either one, _otherStatTags stays
                // empty and no derived rows, histograms or axes appear.
                if (_pvTag != null && _spTag != null)
                {
                    // These working tags collect the window results at double precision. They are
                    // not shown anywhere.
                    StdDevTag = new DataTag(0, "Standard Variation", 0, _pvTag.MaxPoints);
                    AveErr = new DataTag(0, "Average Absolute Error", 0, _pvTag.MaxPoints);

                    // Only these copies go into _otherStatTags, so they are what the table, trend,
                    // histograms and Select Tags menus see.
                    StdDevTag_plot = new DataTag(0, "Standard Variation", 0, _pvTag.MaxPoints);
                    AveErr_plot = new DataTag(0, "Average Absolute Error", 0, _pvTag.MaxPoints);
                    // The copies that get shown start hidden in every view. The user turns them on
                    // from the Select Tags drop-downs, and ErrorTag keeps its own histogram flag.
                    StdDevTag_plot.DisplayInPowerSpectrum = false;
                    StdDevTag_plot.DisplayInStatHistogram = false;
                    StdDevTag_plot.DisplayInStatTable = false;
                    StdDevTag_plot.DisplayInStatTrend = false;
                    AveErr_plot.DisplayInPowerSpectrum = false;
                    AveErr_plot.DisplayInStatHistogram = false;
                    AveErr_plot.DisplayInStatTable = false;
                    AveErr_plot.DisplayInStatTrend = false;

                    // The span is computed the same way as in SetDefaultWindowSizeAndShift, so the
                    // minute-based window settings are scaled against the same time period.
                    double timeperiodInMinutes;
                    if (Static.FloatTime)
                        timeperiodInMinutes = _pvTag.TimeStamp[_pvTag.nPoints].ToOADate() - _pvTag.TimeStamp[0].ToOADate();
                    else
                        timeperiodInMinutes = _pvTag.TimeStamp[_pvTag.nPoints].Subtract(_pvTag.TimeStamp[0]).TotalMinutes;
                    
                    // The window and shift are turned from minutes into sample counts on the
                    // assumption that samples are evenly spaced over the span. For example, a
                    // 400-minute span with 2000 points, a 100-minute window and a 20-minute shift
                    // give 500 and 100 samples. The int casts truncate.
                    double DataSpacingDayFrac = WindowSizeInMinutes / timeperiodInMinutes * _pvTag.nPoints;
                    double DataShiftDayFrac = WindowShiftInMinutes / timeperiodInMinutes * _pvTag.nPoints;
                    int DataSpacing = (int)DataSpacingDayFrac;
                    int DataShift = (int)DataShiftDayFrac;
                    // A shift below one sample would stop i from advancing, so it is held at 1.
                    if (DataShift < 1) DataShift = 1;

                    // Each window covers samples i to i+DataSpacing-1 and is stamped with the time
                    // of the first sample after it. The loop stops before that index reaches
                    // nPoints. With 2000 points, a 500-sample window and a 100-sample shift, the
                    // windows start at 0, 100, … 1400, giving 15 points.
                    for (int i = 0; i < _pvTag.nPoints - DataSpacing; i += DataShift)
                    {
                        // Both sums are reset at the start of every window, so each output point
                        // depends only on its own DataSpacing samples.
                        float meanPV = 0;
                        float sum = 0;

                        for (int j = i; j < i + DataSpacing; j++)
                        {
                            meanPV += (float)_pvTag.data[j];
                            // SP is read at the same index as PV, so SP needs at least as many
                            // samples as the window reaches.
                            sum += Math.Abs((float)_pvTag.data[j] - (float)_spTag.data[j]);
                        }
                        // StandVar is the summed absolute PV−SP gap divided by (n−1), then divided
                        // by the window's mean PV. aveError is the same sum divided by n. For
                        // example, with four samples of PV 10 and SP 11, the sum is 4, StandVar =
                        // (4/3)/10 ≈ 0.133 and aveError = 1.
                        StandVar = (float)((sum / (DataSpacing - 1)) / (meanPV / DataSpacing));
                        aveError = (float)(sum / DataSpacing);

                        StdDevTag.AddPoint(StandVar, _pvTag.TimeStamp[i + DataSpacing]);
                        AveErr.AddPoint(aveError, _pvTag.TimeStamp[i + DataSpacing]);
                    }

                    // Only the _plot copies are listed. The values are narrowed to float on the
                    // way.
                    for (int i = 0; i < StdDevTag.nPoints; i++)
                    {
                        StdDevTag_plot.AddPoint((float)StdDevTag.data[i], StdDevTag.TimeStamp[i]);
                        AveErr_plot.AddPoint((float)AveErr.data[i], AveErr.TimeStamp[i]);
                    }

                    // This order (error, standard variation, average error) sets the order of the
                    // derived rows, axes, histograms and menu entries. The three names differ, and
                    // the Adjust Window handler relies on that to match tags by name.
                    _otherStatTags.Add(ErrorTag);
                    _otherStatTags.Add(StdDevTag_plot);
                    _otherStatTags.Add(AveErr_plot);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds the controller-error series used for the histogram only. It returns null when PV
        /// or SP is missing or when building fails.
        /// </summary>
        private DataTag BuildErrorDataTag()
        {
            try
            {
                DataTag _errorTag = null;

                if (_pvTag != null && _spTag != null)
                {
                    // The error tag takes PV's GroupID, while the derived moving-window tags pass
                    // 0.
                    _errorTag = new DataTag(0, "Controller Error", _pvTag.GroupID, _pvTag.MaxPoints);
                    _errorTag.DisplayInPowerSpectrum = false;
                    // The error tag starts with only its histogram turned on. The other views show
                    // it once the user selects it.
                    _errorTag.DisplayInStatHistogram = true;
                    _errorTag.DisplayInStatTable = false;
                    _errorTag.DisplayInStatTrend = false;
                    _errorTag.tagName = "Controller Error";
                    for (int i = 0; i < _pvTag.nPoints; i++)
                    {
                        // The error is SP minus PV, so it is positive when PV is below SP. For
                        // example, SP 50 and PV 48 give 2. SP is indexed with PV's point count, so
                        // it needs at least as many samples.
                        _errorTag.AddPoint((float)_spTag.data[i] - (float)_pvTag.data[i], _pvTag.TimeStamp[i]);
                    }
                }
                // Returns null when PV or SP is missing, without adding any points.
                return _errorTag;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a centred 19-sample moving version of the same ratio. The output has the same
        /// length as the input: 9 leading pads, plus nPoints−19 computed values, plus 10 trailing
        /// pads equals nPoints.
        /// </summary>
        private DataTag BuildVarianceTag()
        {
            try
            {
                DataTag VarianceTag = null;
                double variance = 0;
                if (_pvTag != null && _spTag != null)
                {
                    VarianceTag = new DataTag(0, "Standard Variance", 0, _pvTag.MaxPoints);
                    int windowSize = 19;
                    int halfWindow = windowSize / 2;
                    float meanPV = 0;
                    float sum = 0;

                    for (int i = 0; i < halfWindow; i++)
                    {
                        VarianceTag.AddPoint(variance, _pvTag.TimeStamp[i]);
                    }

                    for (int i = 0; i < _pvTag.nPoints - windowSize; i++)
                    {
                        meanPV = 0;
                        sum = 0;

                        for (int j = i; j < i + windowSize; j++)
                        {
                            meanPV += (float)_pvTag.data[j];
                            sum += Math.Abs((float)_pvTag.data[j] - (float)_spTag.data[j]);
                        }
                        variance = (float)((sum / (windowSize - 1)) / (meanPV / windowSize));
                        // The stamp is sample i+9, the middle of the 19 samples from i to i+18.
                        VarianceTag.AddPoint(variance, _pvTag.TimeStamp[i + halfWindow]);
                    }

                    // The trailing pad repeats the last computed value across the final 10 time
                    // stamps.
                    for (int i = _pvTag.nPoints - halfWindow - 1; i < _pvTag.nPoints; i++)
                    {
                        VarianceTag.AddPoint(variance, _pvTag.TimeStamp[i]);
                    }

                    // The leading pads were added as zero and are replaced here with the first
                    // computed value, at index halfWindow.
                    for (int i = 0; i < halfWindow; i++)
                    {
                        VarianceTag.data[i] = VarianceTag.data[halfWindow];
                    }
                }
                return VarianceTag;
            }
            catch
            {
                return null;
            }
        }
        #region STATISTIC TAB VARIABLES

        /// <summary>
        /// Set by GatherTags on each load and null when that role has no column. Every drawing and
        /// menu method checks for null before using it.
        /// </summary>
        private DataTag _pvTag = null;
        private DataTag _spTag = null;
        private DataTag _coTag = null;
        /// <summary>
        /// Holds the data columns not assigned to PV, CO or SP, in column order. GatherTags refills
        /// it on each load.
        /// </summary>
        private ArrayList _otherDataTags = new ArrayList(); // List of DataTags as empty 'User' tags.
        /// <summary>
        /// Holds the derived tags (controller error, standard variation, average error) in that
        /// order. CalculateAllStatistics rebuilds it, and it stays empty without both PV and SP.
        /// </summary>
        private ArrayList _otherStatTags = new ArrayList();
        #endregion

        #region Draw Function

        /// <summary>
        /// Builds the process data chart from scratch. The axes come in this order: PV with SP,
        /// then CO, then one per derived statistic, then one shared by the other data tags. It
        /// finishes by storing a 700×300 report image.
        /// </summary>
        public void DrawProcessTrend()
        {
            // Axes are removed from the end so the remaining indices stay valid.
            for (int i = ProcDataTrend.YAxes.Count - 1; i >= 0; i--)
                ProcDataTrend.YAxes.Remove(i);
            // The chart is rebuilt on every draw. Disposing takes the old control off gb_ProcData,
            // so only the new one remains, set up as the designer did.
            ProcDataTrend.Dispose();
            // The new chart starts from library defaults, so every setting the designer gave the
            // old one is set again below.
            ProcDataTrend = new Trend();
            this.gb_ProcData.Controls.Add(ProcDataTrend);
            this.ProcDataTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcDataTrend.Location = new System.Drawing.Point(3, 16);
            this.ProcDataTrend.Name = "ProcDataTrend";
            this.ProcDataTrend.Size = new System.Drawing.Size(831, 181);
            this.ProcDataTrend.TabIndex = 0;
            // TimeUnit is fixed to Minutes whatever the data's own unit, unlike the correlation
            // chart, which also gets strTimeUnits.
            this.ProcDataTrend.TimeUnit = Trend.TimeUnits.Minutes;

            // Disable certain menus
            this.ProcDataTrend.PeUserInterface.Allow.Popup = true;
            this.ProcDataTrend.PeUserInterface.Allow.Customization = true;
            this.ProcDataTrend.PeUserInterface.Menu.DataPrecision = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.Help = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.Maximize = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.MultiAxisStyle = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.ViewingStyle = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.PlotMethod = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.ShowTableAnnotations = MenuControl.Hide;
            // Of the menu entries set here, only grid lines and the customize dialog stay visible.
            this.ProcDataTrend.PeUserInterface.Menu.GridLine = MenuControl.Show;
            this.ProcDataTrend.PeUserInterface.Menu.MarkDataPoints = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Menu.CustomizeDialog = MenuControl.Show;
            this.ProcDataTrend.PeUserInterface.Menu.IncludeDataLabels = MenuControl.Hide;
            this.ProcDataTrend.PeUserInterface.Dialog.Subsets = false;
            this.ProcDataTrend.PeUserInterface.Dialog.Axis = false;
            this.ProcDataTrend.PeUserInterface.Dialog.PlotCustomization = false;
            this.ProcDataTrend.PeUserInterface.Dialog.ScrollingSubsets = false;
            this.ProcDataTrend.PeUserInterface.Dialog.PlotCustomization = false;
            // The background and foreground colours come from the shared display settings, so the
            // chart matches the rest of the application.
            this.ProcDataTrend.PeColor.GraphBackground = Config.DisplaySettings.opcBack;
            this.ProcDataTrend.PeColor.GraphForeground = Config.DisplaySettings.opcFore;

            this.ProcDataTrend.PeString.MainTitle = "";
            this.ProcDataTrend.PeString.SubTitle = "Process Data";
            this.ProcDataTrend.PeString.XAxisLabel = "Time";

            // CountAxis counts the axes added so far, so YAxes[CountAxis - 1] is always the most
            // recently added axis.
            int CountAxis = 0;

            // PV gets axis 0. SP shares that axis when PV is shown and gets its own otherwise. The
            // label becomes "PV / SP".
            if (_pvTag != null && this._pvTag.DisplayInStatTrend)
            {

                this.ProcDataTrend.YAxes.Add(_pvTag, Config.DisplaySettings.opcPV, Config.DisplaySettings.opcPVLine);
                // The label starts as the PV short name. The SP block below may append " / " and
                // the SP short name to it.
                this.ProcDataTrend.YAxes[0].Label = Config.myMFGInfo.PVShortName;

            }
            if (_spTag != null && this._spTag.DisplayInStatTrend)
            {
                if (_pvTag == null || (_pvTag != null && !this._pvTag.DisplayInStatTrend))
                    this.ProcDataTrend.YAxes.Add(_spTag, Config.DisplaySettings.opcSP, Config.DisplaySettings.opcSPLine);
                else
                    this.ProcDataTrend.YAxes[0].Tags.Add(_spTag, Config.DisplaySettings.opcSP, Config.DisplaySettings.opcSPLine);

                // CountAxis is still 0 here, so this is the PV/SP axis.
                if (_pvTag != null && this._pvTag.DisplayInStatTrend)
                    this.ProcDataTrend.YAxes[CountAxis].Label += " / ";

                this.ProcDataTrend.YAxes[CountAxis].Label += Config.myMFGInfo.SPShortName;

            }
            // PV and SP together take one axis. For example, PV, SP and CO shown gives axis 0 "PV
            // / SP", axis 1 "CO", and CountAxis 2.
            if ((_pvTag != null && this._pvTag.DisplayInStatTrend) || (_spTag != null && this._spTag.DisplayInStatTrend))
                CountAxis++;

            if (_coTag != null && this._coTag.DisplayInStatTrend)
            {
                // CO always gets its own axis, after the PV/SP axis if that one exists.
                this.ProcDataTrend.YAxes.Add(_coTag, Config.DisplaySettings.opcCO, Config.DisplaySettings.opcCOLine);
                CountAxis++;
                this.ProcDataTrend.YAxes[CountAxis - 1].Label = Config.myMFGInfo.COShortName;
            }

            // Each derived statistic gets its own axis in PV colours.
            foreach (DataTag A in _otherStatTags)
            {
                if (A.DisplayInStatTrend)
                {
                    this.ProcDataTrend.YAxes.Add(A, Config.DisplaySettings.opcPV, Config.DisplaySettings.opcPVLine);
                    CountAxis++;
                    this.ProcDataTrend.YAxes[CountAxis - 1].Label = A.tagName;
                }
            }

            // All other data tags share one axis, labelled by joining names, such as "Tag 4 / Tag
            // 5".
            bool firstAdded = false;
            foreach (DataTag A in this._otherDataTags)
            {
                if (A.DisplayInStatTrend)
                {
                    if (!firstAdded)
                    {
                        // The first visible other tag creates the shared axis. Every later one is
                        // added to that same axis instead of a new one.
                        this.ProcDataTrend.YAxes.Add(A);
                        firstAdded = true;
                        CountAxis++;
                        this.ProcDataTrend.YAxes[CountAxis - 1].Label = A.tagName;
                    }
                    else
                    {
                        this.ProcDataTrend.YAxes[CountAxis - 1].Tags.Add(A);
                        this.ProcDataTrend.YAxes[CountAxis - 1].Label += " / " + A.tagName;
                    }
                }
            }

            // The X axis uses the fixed range set below instead of scaling to the data.
            ProcDataTrend.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            // The X range comes from the first tag's first and last stamps, as OADate values. The
            // other tags are expected to cover the same span.
            if (Static.AllTags.Length > 0)
            {
                ProcDataTrend.PeGrid.Configure.ManualMinX = Static.AllTags[0].TimeStamp[0].ToOADate();
                ProcDataTrend.PeGrid.Configure.ManualMaxX = Static.AllTags[0].TimeStamp[Static.AllTags[0].TimeStamp.Count - 1].ToOADate();
            }

            // The axis shows dates only when the stamps are real times rather than float offsets.
            ProcDataTrend.PeData.DateTimeMode = !Static.FloatTime;
            // A failure while drawing or capturing is swallowed. BMP_generalTrend then keeps its
            // earlier image.
            try
            {
                ProcDataTrend.PeFont.FontSize = FontSize.Large;
                ProcDataTrend.Draw();

                ProcDataTrend.PeData.DateTimeMode = !Static.FloatTime;
                this.ProcDataTrend.Refresh();

                // The trend image is 700×300, shorter than the 700×380 used for the other report
                // charts.
                Static.StatisticsConfiguration.BMP_generalTrend =
                    resizeImage(this.ProcDataTrend.PeFunction.Image.BitmapToImage(700, 300), new Size(700, 300));
            }
            catch (Exception ex) { }

        }

        /// <summary>
        /// Returns a new bitmap scaled to size. The caller owns both images.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return (Image)(new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Rebuilds the statistics grid from the tags whose table flag is on. The same DataTable is
        /// stored for the report, so both always show the same rows.
        /// </summary>
        public void PopulateStatisticsTable()
        {


            this.dvg_Stats.RowHeadersVisible = false;
            // The rows follow the order tags are added here, not column order.
            ArrayList DataTags = new ArrayList();
            // Row order: PV, CO, SP, other data tags, then derived statistics.
            if (_pvTag != null && _pvTag.DisplayInStatTable) DataTags.Add(this._pvTag);
            if (_coTag != null && _coTag.DisplayInStatTable) DataTags.Add(this._coTag);
            if (_spTag != null && _spTag.DisplayInStatTable) DataTags.Add(this._spTag);

            foreach (DataTag A in _otherDataTags)
            {
                if (A.DisplayInStatTable)
                    DataTags.Add(A);
            }
            foreach (DataTag A in _otherStatTags)
            {
                if (A.DisplayInStatTable)
                    DataTags.Add(A);
            }

            // Every column is a string, so each value is formatted before it is stored and the
            // grid sorts it as text.
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Tag Name", typeof(string));
            dt.Columns.Add("Minimum", typeof(string));
            dt.Columns.Add("Maximum", typeof(string));
            dt.Columns.Add("Mean", typeof(string));
            dt.Columns.Add("Variance", typeof(string));
            dt.Columns.Add("Std. Dev", typeof(string));
            dt.Columns.Add("Travel/Hr", typeof(string));
            dt.Columns.Add("Reversals/Hr", typeof(string));
            dt.Columns.Add("Num. of Pts.", typeof(string));
            // DataTag's rates take the stamps as days; float times count the file's own unit, so
            // the rates are scaled from per 24 of that unit to per hour.
            float perHour = strTimeUnits == "ms" ? 86400000f : strTimeUnits == "sec" ? 86400f : strTimeUnits == "min" ? 1440f : strTimeUnits == "hr" ? 24f : 1f;

            foreach (DataTag A in DataTags)
            {
                System.Data.DataRow SRow = dt.NewRow();
                // The table uses tagName, so a role's row shows the MFG long name set on load.
                SRow["Tag Name"] = A.tagName;
                // "G4" keeps four significant digits: 1234.567 shows as "1235". A count of 20000
                // shows as "2E+04".
                SRow["Mean"] = A.Average.ToString("G4");
                SRow["Variance"] = A.Variance.ToString("G4");
                SRow["Std. Dev"] = A.StandardDeviation.ToString("G4");
                SRow["Minimum"] = A.Min.ToString("G4");
                SRow["Maximum"] = A.Max.ToString("G4");
                // For "min" a Travel of 0.01 becomes 0.01 × 1440 = 14.4; for "DateTime" the factor
                // is 1 and the value is unchanged.
                SRow["Travel/Hr"] = (A.Travel * perHour).ToString("G4");
                SRow["Reversals/Hr"] = (A.Reversals * perHour).ToString("G4");
                SRow["Num. of Pts."] = A.nPoints.ToString("G4");

                dt.Rows.Add(SRow);
            }

            // The same table feeds both the report and the grid.
            Static.StatisticsConfiguration.generalStatValues = dt;
            // Turning off user-added rows keeps the grid from showing a blank new-row line under
            // the data.
            this.dvg_Stats.AllowUserToAddRows = false;
            this.dvg_Stats.DataSource = dt;
        }

        /// <summary>
        /// Disposes the old histograms and builds one per tag whose histogram flag is on. They are
        /// laid out side by side across pnl_Histograms, and a 300×385 image of each is stored for
        /// the report.
        /// </summary>
        public void CreateHistograms()
        {
            try
            {
                // The old histograms are disposed before a new set is built.
                foreach (Histogram A in myHistograms)
                    A.Dispose();
                // The list is emptied after disposal, so it only ever holds the histograms that
                // are currently in the panel.
                myHistograms.Clear();

                foreach (Histogram A in pnl_Histograms.Controls)
                    A.Dispose();
                pnl_Histograms.Controls.Clear();

                ArrayList DataTags = new ArrayList();
                // Histogram order is CO, PV, SP, which differs from the table's order.
                if (_coTag!=null && _coTag.DisplayInStatHistogram)
                {
                    DataTags.Add(_coTag);
                }
                if (_pvTag != null && _pvTag.DisplayInStatHistogram)
                {
                    DataTags.Add(_pvTag);
                }
                if (_spTag != null && _spTag.DisplayInStatHistogram)
                {
                    DataTags.Add(_spTag);
                }
                
                foreach (DataTag A in _otherDataTags)
                {
                    if (A.DisplayInStatHistogram)
                        DataTags.Add(A);
                }

                foreach (DataTag A in _otherStatTags)
                {
                    if (A.DisplayInStatHistogram)
                        DataTags.Add(A);
                }

                foreach (DataTag A in DataTags)
                {
                    Histogram AHistogram = new Histogram();
                    // Each histogram holds one tag, with the tag name as its subtitle.
                    AHistogram.Subsets.Add(A);
                    AHistogram.PeString.XAxisLabel = "";
                    AHistogram.PeString.YAxisLabel = "Time (%)";
                    AHistogram.PeString.MainTitle = "";
                    AHistogram.PeString.SubTitle = A.tagName;
                    AHistogram.PeFont.FontSize = FontSize.Medium;
                    // Every histogram uses 20 bins.
                    AHistogram.BinCount = 20;
                    myHistograms.Add(AHistogram);
                }//End for each

                int cnt = 0;
                // Zero histograms give width 0 instead of dividing by zero. Otherwise the panel is
                // split evenly; 929 px for 3 histograms gives 309 each, with 2 px unused.
                int histoWidth = myHistograms.Count > 0 ? pnl_Histograms.Width / myHistograms.Count : 0;
                int histoHeight = pnl_Histograms.Height;

                // The array index matches the left-to-right order in the panel.
                Static.StatisticsConfiguration.BMP_Histograms = new Image[myHistograms.Count];

                foreach (Histogram AHisto in myHistograms)
                {
                    AHisto.PeFont.FontSize = FontSize.Large;
                    pnl_Histograms.Controls.Add(AHisto);
                    AHisto.Left = histoWidth * cnt;
                    AHisto.Top = 0;
                    AHisto.Height = histoHeight;
                    AHisto.Width = histoWidth;
                    // Compute runs after the histogram is in the panel and sized, so it is drawn
                    // at its final width.
                    AHisto.Compute(true);
                    AHisto.Visible = true;

                    Static.StatisticsConfiguration.BMP_Histograms[cnt] =
                        resizeImage(AHisto.PeFunction.Image.BitmapToImage(300, 385), new Size(300, 385));                    

                    cnt++;
                }

                // One refresh of the panel after all histograms are placed.
                pnl_Histograms.Refresh();
            }
            catch (Exception e)
            {
                // Failures are shown to the user and do not propagate.
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Re-spreads the histograms evenly across the new panel width.
        /// </summary>
        private void pnl_Histograms_Resize(object sender, EventArgs e)
        {
            // Runs whenever the panel size changes, including when the splitters collapse or move.
            // Errors are shown in a message box.
            try
            {
                int cnt = 0;
                // The first pass only counts the controls. Each one is cast to Histogram, so any
                // other control in the panel would throw here and go to the message box.
                foreach (Histogram AHisto in pnl_Histograms.Controls)
                    cnt++;
                int histoWidth = cnt > 0 ? pnl_Histograms.Width / cnt : 0;
                int histoHeight = pnl_Histograms.Height;
                cnt = 0;
                foreach (Histogram AHisto in pnl_Histograms.Controls)
                {
                    AHisto.Left = histoWidth * cnt;
                    AHisto.Top = 0;
                    AHisto.Height = histoHeight;
                    AHisto.Width = histoWidth;
                    // Refresh redraws at the new size without calling Compute, so the bins stay as
                    // they were.
                    AHisto.Refresh();
                    AHisto.Visible = true;
                    cnt++;
                }
            }
            catch (Exception ew)
            {
                MessageBox.Show(ew.Message);
            }
        }

        #endregion

        /// <summary>
        /// Runs from every Show toggle's PressedChanged and directly from LoadStatistics. It turns
        /// the pressed states into ribbon group visibility and splitter collapse states.
        /// </summary>
        private void SetupView(object sender, EventArgs e)
        {
            // The View Statistic drop-down syncs the toggle buttons to the current layout. Each
            // Pressed assignment raises PressedChanged. This flag stops those events from
            // re-running the layout halfway through.
            if (dropDownInProgress)
                return;

            // All seven states are read before anything changes, so the layout below works from
            // one consistent snapshot.
            bool _table = this.rbtn_Show_StatsTable.Pressed;
            bool _Correlation = this.rbtn_Show_Correlation.Pressed;
            bool _Histo = this.rbtn_Show_Histogram.Pressed;
            bool _LinePlot = this.rbtn_Show_LinearityPlot.Pressed;
            bool _pSpec = this.rbtn_Show_PowerSpectrum.Pressed;
            bool _trend = this.rBtn_Show_DataTrend.Pressed;
            bool _stiction = this.rbtn_Show_Stiction.Pressed;

            // Stiction has no ribbon group of its own, so it is missing from this list.
            this.rGrp_Correlation.Visible = _Correlation;
            this.rGrp_DataTrend.Visible = _trend;
            this.rGrp_Histogram.Visible = _Histo;
            this.rGrp_LinearityPlot.Visible = _LinePlot;
            this.rGrp_pSpec.Visible = _pSpec;
            this.rGrp_StatTable.Visible = _table;

            // The splitters are nested: table over the rest; charts over histograms; trend beside
            // the other charts; linearity and stiction beside spectrum and correlation. A side
            // collapses when nothing under it is selected. A SplitContainer cannot collapse both
            // panels at once, so when both conditions hold, the later assignment wins.
            this.split_TopBottom.Panel1Collapsed = !_table;
            // The lower half collapses only when no chart below the table is selected.
            this.split_TopBottom.Panel2Collapsed = !_Correlation &&
                                                    !_Histo &&
                                                    !_LinePlot &&
                                                    !_pSpec &&
                                                    !_trend &&
                                                    !_stiction;
            this.split_TopTrendToHistograms.Panel1Collapsed = !_Correlation && !_LinePlot && !_pSpec && !_trend && !_stiction;
            this.split_TopTrendToHistograms.Panel2Collapsed = !_Histo;

            this.split_ProcDataToOtherTrends.Panel1Collapsed = !_trend;
            this.split_ProcDataToOtherTrends.Panel2Collapsed = !_Correlation && !_LinePlot && !_pSpec && !_stiction;

            this.split_LinearityTo_pSpecAndCorrelation.Panel1Collapsed = !_LinePlot && !_stiction;
            this.split_LinearityTo_pSpecAndCorrelation.Panel2Collapsed = !_Correlation && !_pSpec;

            this.split_LinearityToStiction.Panel1Collapsed = !_LinePlot;
            this.split_LinearityToStiction.Panel2Collapsed = !_stiction;

            this.split_pSpecToCorrelation.Panel1Collapsed = !_pSpec;
            this.split_pSpecToCorrelation.Panel2Collapsed = !_Correlation;
        }


        /// <summary>
        /// Depth-first, with each control listed before its children. The whole tree is covered.
        /// </summary>
        public static System.Collections.Generic.List<Control> GetAllControls(System.Collections.IList ctrls)
        {
            // Collects controls in the order they are visited, for CreateView and RestoreView to
            // search for SplitContainers.
            System.Collections.Generic.List<Control> controls = new System.Collections.Generic.List<Control>();

            foreach (Control ctrl in ctrls)
            {
                controls.Add(ctrl);
                // Recursion reaches controls nested at any depth, including those inside
                // SplitContainer panels.
                System.Collections.Generic.List<Control> subCtrls = GetAllControls(ctrl.Controls);
                controls.AddRange(subCtrls);
            }

            return controls;
        }

        #region Section For Saving and recalling settings for statistics Views
        /// <summary>
        /// Holds one splitter's saved state, keyed by the SplitContainer's Name inside a view. The
        /// public fields are written to and read from the view XML file.
        /// </summary>
        public class SplitContainerConfiguration
        {
            public string myName = "";
            public bool Panel1Collapsed = false;
            /// <summary>
            /// Without arguments these defaults would collapse panel 2 with the splitter in the
            /// middle. Every construction in this class passes all four values.
            /// </summary>
            public bool Panel2Collapsed = true;
            /// <summary>
            /// A fraction from 0 to 1 of the container's height or width, not pixels.
            /// </summary>
            public float PercentSplitValue = 0.5f;

            /// <summary>
            /// The second and third arguments are stored as the collapsed flags, whatever their
            /// names say.
            /// </summary>
            public SplitContainerConfiguration(string _myName, bool _panel1Visible, bool _panel2Visible, float _percentsplitValue)
            {
                myName = _myName;
                Panel1Collapsed = _panel1Visible;
                Panel2Collapsed = _panel2Visible;
                PercentSplitValue = _percentsplitValue;
            }
        }

        /// <summary>
        /// Holds one derived tag's visibility choices, matched by name, so they can be put back
        /// after the tags are rebuilt.
        /// </summary>
        private class TagOptions
        {
            /// <summary>
            /// The name is the only key used when the options are put back, so it must match the
            /// rebuilt tag's tagName exactly.
            /// </summary>
            public string TagName = "";
            public bool ShowInTrend = false;
            public bool ShowInTable = false;
            public bool ShowInHistogram = false;

            public TagOptions()
            {
            }
        }

        /// <summary>
        /// Takes a snapshot of every SplitContainer's collapse flags and splitter position and
        /// stores it under ViewName. Positions are saved as fractions, so the view can be restored
        /// at a different size.
        /// </summary>
        private void CreateView(string ViewName)
        {
            Dictionary<string, SplitContainerConfiguration> CurrentView = new Dictionary<string, SplitContainerConfiguration>();

            // The whole control tree is searched, so nested splitters are captured as well as
            // top-level ones.
            List<Control> ctrls = GetAllControls(this.Controls);

            // based on panel
            foreach (Control ctrl in ctrls)
            {
                if (ctrl is SplitContainer)
                {
                    SplitContainer split = (SplitContainer)ctrl;

                    // 0.5 is only a starting value; both branches replace it.
                    float percentSplit = 0.5f;
                    if (split.Orientation == Orientation.Horizontal)
                    {
                        // The split is stored as a fraction of the container's size: height for a
                        // horizontal splitter (top/bottom), width otherwise. For example, 94 out
                        // of 400 gives 0.235.
                        percentSplit = (float)split.SplitterDistance / (float)split.Height;
                    }
                    else
                    {
                        // A vertical splitter divides left from right, so its distance is measured
                        // against the width. For example, 310 of 935 gives about 0.33.
                        percentSplit = (float)split.SplitterDistance / (float)split.Width;
                    }

                    SplitContainerConfiguration MySplit = new SplitContainerConfiguration(split.Name,
                        split.Panel1Collapsed, split.Panel2Collapsed, percentSplit);

                    // Views are keyed by SplitContainer name. Two containers with the same name
                    // would make Add throw.
                    CurrentView.Add(MySplit.myName, MySplit);
                }
            }

            // Add throws on a name that already exists, so the caller removes an existing view of
            // that name first.
            myListOfViews.Add(ViewName, CurrentView);
        }

        /// <summary>
        /// An unknown view name does nothing. Splitters the view does not list keep their current
        /// state.
        /// </summary>
        private void RestoreView(string ViewName)
        {
            Dictionary<string, SplitContainerConfiguration> CurrentView;
            if (myListOfViews.TryGetValue(ViewName, out CurrentView))
            {
                // The tree is searched again on every restore, so splitters are matched by their
                // current Name.
                List<Control> ctrls = GetAllControls(this.Controls);

                // based on panel
                foreach (Control ctrl in ctrls)
                {
                    if (ctrl is SplitContainer)
                    {
                        SplitContainer split = (SplitContainer)ctrl;

                        SplitContainerConfiguration MySplit;
                        if (CurrentView.TryGetValue(split.Name, out MySplit))
                        {
                            // Do restore:
                            split.Panel1Collapsed = MySplit.Panel1Collapsed;
                            split.Panel2Collapsed = MySplit.Panel2Collapsed;

                            if (split.Orientation == Orientation.Horizontal)
	                        {
                                // Collapse state is applied first, then the fraction is scaled to
                                // the current size and truncated. For example, 0.235 × 500 = 117.
                                split.SplitterDistance = (int)(MySplit.PercentSplitValue * split.Height);
                            }
                            else
                            {
                                // For a vertical splitter, 0.33 × 621 = 204.93, which truncates to
                                // 204.
                                split.SplitterDistance = (int)(MySplit.PercentSplitValue * split.Width);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Event Handlers
        private void r_Click(object sender, System.EventArgs e)
        {
            foreach (C1.Win.C1Ribbon.RibbonToggleButton rb in this.rGrp_SelectStatistics.Items)
                rb.Pressed = rb == ((C1.Win.C1Ribbon.RibbonToggleButton)sender);

            panel1.Controls.Clear();
            Control ctrl = ((IStatsPanel)(((C1.Win.C1Ribbon.RibbonToggleButton)sender).Tag)).ControlReference;
            ctrl.Visible = true;
            ctrl.Width = panel1.Width;
            ctrl.Height = panel1.Height;

            panel1.SuspendLayout();
            panel1.Controls.Add(ctrl);
            panel1.ResumeLayout(false);
        }

        private void rbtn_Stiction_Click(object sender, EventArgs e)
        {
        }

        private void rbtn_StatTable_SelectTags_DropDown(object sender, System.EventArgs e)
        {
            // Rebuilt on every open so the entries match the current tags and flags. Each button's
            // Tag holds the tag's GUID.
            this.rbtn_StatTable_SelectTags.Items.Clear();
            // The entries come in CO, PV, SP order, then other data tags, then derived tags. Each
            // is created with the tag's current table flag.
            if (_coTag!=null) this.rbtn_StatTable_SelectTags.Items.Add(CreateToggleButton(_coTag.tagName, _coTag.UniqueGUID, _coTag.DisplayInStatTable, new System.EventHandler(StatTableVisibleChanged)));
            if (_pvTag!=null) this.rbtn_StatTable_SelectTags.Items.Add(CreateToggleButton(_pvTag.tagName, _pvTag.UniqueGUID, _pvTag.DisplayInStatTable, new System.EventHandler(StatTableVisibleChanged)));
            if (_spTag != null) this.rbtn_StatTable_SelectTags.Items.Add(CreateToggleButton(_spTag.tagName, _spTag.UniqueGUID, _spTag.DisplayInStatTable, new System.EventHandler(StatTableVisibleChanged)));
            
            foreach (DataTag A in _otherDataTags)
            {
                this.rbtn_StatTable_SelectTags.Items.Add(CreateToggleButton(A.tagName, A.UniqueGUID, A.DisplayInStatTable, new System.EventHandler(StatTableVisibleChanged)));
            }
            foreach (DataTag A in _otherStatTags)
            {
                this.rbtn_StatTable_SelectTags.Items.Add(CreateToggleButton(A.tagName, A.UniqueGUID, A.DisplayInStatTable, new System.EventHandler(StatTableVisibleChanged)));
            }
        }

        /// <summary>
        /// Builds one drop-down entry whose Tag is the data tag's GUID. Pressed is set before the
        /// handler is attached, so building the menu does not fire the handler or redraw.
        /// </summary>
        private C1.Win.C1Ribbon.RibbonToggleButton CreateToggleButton(string TextTitle, Guid UniqueID, bool PressedState, System.EventHandler ButtonEvent)
        {
            C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
            aRibbonToggleButton.Text = TextTitle;
            aRibbonToggleButton.Pressed = PressedState;
            aRibbonToggleButton.Tag = UniqueID;
            // From here on each change of Pressed runs ButtonEvent, which looks the tag up by the
            // GUID in Tag.
            aRibbonToggleButton.PressedChanged += new System.EventHandler(ButtonEvent);

            return aRibbonToggleButton;
        }

        private void StatTableVisibleChanged(object sender, EventArgs e)
        {
            // The cast requires a RibbonToggleButton whose Tag is a Guid, as CreateToggleButton
            // makes.
            C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = (C1.Win.C1Ribbon.RibbonToggleButton)sender;

            // The role checks do not stop at a match. The list loops stop at the first match.
            if (_coTag!=null && _coTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _coTag.DisplayInStatTable = aRibbonToggleButton.Pressed;
            }
            if (_pvTag!=null && _pvTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _pvTag.DisplayInStatTable = aRibbonToggleButton.Pressed;
            }
            if (_spTag != null && _spTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _spTag.DisplayInStatTable = aRibbonToggleButton.Pressed;
            }
            foreach (DataTag A in _otherDataTags)
            {
                if (A != null && A.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
                {
                    A.DisplayInStatTable = aRibbonToggleButton.Pressed;
                    break;
                }
            }
            foreach (DataTag A in _otherStatTags)
            {
                if (A != null && A.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
                {
                    A.DisplayInStatTable = aRibbonToggleButton.Pressed;
                    break;
                }
            }

            // The table is rebuilt at once so the change shows.
            PopulateStatisticsTable();
        }

        /// <summary>
        /// Rebuilt on every open in CO, PV, SP, other, derived order, showing each tag's current
        /// trend flag.
        /// </summary>
        private void rbtn_pTrend_SelectTags_DropDown(object sender, EventArgs e)
        {
            this.rbtn_pTrend_SelectTags.Items.Clear();
            if (_coTag!=null) this.rbtn_pTrend_SelectTags.Items.Add(CreateToggleButton(_coTag.tagName, _coTag.UniqueGUID, _coTag.DisplayInStatTrend, new System.EventHandler(TrendValueVisibleChanged)));
            if (_pvTag != null) this.rbtn_pTrend_SelectTags.Items.Add(CreateToggleButton(_pvTag.tagName, _pvTag.UniqueGUID, _pvTag.DisplayInStatTrend, new System.EventHandler(TrendValueVisibleChanged)));
            if (_spTag != null) this.rbtn_pTrend_SelectTags.Items.Add(CreateToggleButton(_spTag.tagName, _spTag.UniqueGUID, _spTag.DisplayInStatTrend, new System.EventHandler(TrendValueVisibleChanged)));
            
            foreach (DataTag A in _otherDataTags)
            {
                this.rbtn_pTrend_SelectTags.Items.Add(CreateToggleButton(A.tagName, A.UniqueGUID, A.DisplayInStatTrend, new System.EventHandler(TrendValueVisibleChanged)));
            }
            foreach (DataTag A in _otherStatTags)
            {
                this.rbtn_pTrend_SelectTags.Items.Add(CreateToggleButton(A.tagName, A.UniqueGUID, A.DisplayInStatTrend, new System.EventHandler(TrendValueVisibleChanged)));
            }
        }

        /// <summary>
        /// Finds the tag by the GUID in the button's Tag, sets its trend flag, then rebuilds the
        /// whole trend chart.
        /// </summary>
        private void TrendValueVisibleChanged(object sender, EventArgs e)
        {
            C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = (C1.Win.C1Ribbon.RibbonToggleButton)sender;

            if (_coTag!=null && _coTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _coTag.DisplayInStatTrend = aRibbonToggleButton.Pressed;
            }
            if (_pvTag != null && _pvTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _pvTag.DisplayInStatTrend = aRibbonToggleButton.Pressed;
            }
            if (_spTag != null && _spTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _spTag.DisplayInStatTrend = aRibbonToggleButton.Pressed;
            }
            foreach (DataTag A in _otherDataTags)
            {
                if (A != null && A.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
                {
                    A.DisplayInStatTrend = aRibbonToggleButton.Pressed;
                    break;
                }
            }
            foreach (DataTag A in _otherStatTags)
            {
                if (A != null && A.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
                {
                    A.DisplayInStatTrend = aRibbonToggleButton.Pressed;
                    break;
                }
            }
            // The trend is redrawn at once so the change shows.
            DrawProcessTrend();
        }

        /// <summary>
        /// Holds the histograms currently shown, in panel order. Only CreateHistograms fills and
        /// clears it.
        /// </summary>
        ArrayList myHistograms = new ArrayList();


        /// <summary>
        /// Rebuilt on every open, like the other Select Tags menus, showing each tag's current
        /// histogram flag.
        /// </summary>
        private void rbtn_SelectHistograms_DropDown(object sender, EventArgs e)
        {
            this.rbtn_SelectHistograms.Items.Clear();
            if (_coTag!=null) this.rbtn_SelectHistograms.Items.Add(CreateToggleButton(_coTag.tagName, _coTag.UniqueGUID, _coTag.DisplayInStatHistogram, new System.EventHandler(HistValueVisibleChanged)));
            if (_pvTag != null) this.rbtn_SelectHistograms.Items.Add(CreateToggleButton(_pvTag.tagName, _pvTag.UniqueGUID, _pvTag.DisplayInStatHistogram, new System.EventHandler(HistValueVisibleChanged)));
            if (_spTag != null) this.rbtn_SelectHistograms.Items.Add(CreateToggleButton(_spTag.tagName, _spTag.UniqueGUID, _spTag.DisplayInStatHistogram, new System.EventHandler(HistValueVisibleChanged)));
            
            foreach (DataTag A in _otherDataTags)
            {
                this.rbtn_SelectHistograms.Items.Add(CreateToggleButton(A.tagName, A.UniqueGUID, A.DisplayInStatHistogram, new System.EventHandler(HistValueVisibleChanged)));
            }
            foreach (DataTag A in _otherStatTags)
            {
                this.rbtn_SelectHistograms.Items.Add(CreateToggleButton(A.tagName, A.UniqueGUID, A.DisplayInStatHistogram, new System.EventHandler(HistValueVisibleChanged)));
            }
        }

        /// <summary>
        /// Same lookup as the table and trend handlers, but it changes the histogram flag and
        /// rebuilds all histograms.
        /// </summary>
        private void HistValueVisibleChanged(object sender, EventArgs e)
        {
            C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = (C1.Win.C1Ribbon.RibbonToggleButton)sender;

            if (_coTag!=null && _coTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _coTag.DisplayInStatHistogram = aRibbonToggleButton.Pressed;
            }
            if (_pvTag != null && _pvTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _pvTag.DisplayInStatHistogram = aRibbonToggleButton.Pressed;
            }
            if (_spTag != null && _spTag.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
            {
                _spTag.DisplayInStatHistogram = aRibbonToggleButton.Pressed;
            }
            foreach (DataTag A in _otherDataTags)
            {
                if (A != null && A.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
                {
                    A.DisplayInStatHistogram = aRibbonToggleButton.Pressed;
                    break;
                }
            }
            foreach (DataTag A in _otherStatTags)
            {
                if (A != null && A.UniqueGUID == (Guid)(aRibbonToggleButton.Tag))
                {
                    A.DisplayInStatHistogram = aRibbonToggleButton.Pressed;
                    break;
                }
            }
            // The histograms are rebuilt at once so the change shows.
            CreateHistograms();
        }

        private void rbtn_DisplayAs_DropDown(object sender, System.EventArgs e)
        {
            // Marks the current mode's button. Its PressedChanged sets the same mode again.
            switch (this.plot_LinearityPVCO.DisplayPVas)
            {
                case LinearityPlot.DisplayAs.AveragePVData: { this.rbtn_Linearity_DisplayAsAvg.Pressed = true; break; }
                case LinearityPlot.DisplayAs.ModePVData: { this.rbtn_Linearity_DisplayAsMostFreq.Pressed = true; break; }
                case LinearityPlot.DisplayAs.RawPVData: { this.rbtn_Linearity_DisplayAsRaw.Pressed = true; break; }
            }
        }

        /// <summary>
        /// Only the plot's mode is set here. The report's display type is read from the plot the
        /// next time the tab is hidden.
        /// </summary>
        private void rbtn_Linearity_DisplayAsAvg_PressedChanged(object sender, System.EventArgs e)
        {
            this.plot_LinearityPVCO.DisplayPVas = LinearityPlot.DisplayAs.AveragePVData;
        }

        private void rbtn_Linearity_DisplayAsMostFreq_PressedChanged(object sender, System.EventArgs e)
        {
            this.plot_LinearityPVCO.DisplayPVas = LinearityPlot.DisplayAs.ModePVData;
        }

        private void rbtn_Linearity_DisplayAsRaw_PressedChanged(object sender, System.EventArgs e)
        {
            this.plot_LinearityPVCO.DisplayPVas = LinearityPlot.DisplayAs.RawPVData;
        }

        /// <summary>
        /// Best-fit line. When the tab is hidden this is reported as "Linear".
        /// </summary>
        private void rbtn_LinearityTrendline_Linear_PressedChanged(object sender, System.EventArgs e)
        {
            this.plot_LinearityPVCO.TrendLine = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.PointsPlusBestFitLine;
        }

        private void rbtn_LinearityTrendline_None_PressedChanged(object sender, System.EventArgs e)
        {
            // "None" is plain points with no fitted line.
            this.plot_LinearityPVCO.TrendLine = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Point;
        }

        private void rbtn_LinearityTrendline_Polynomial_PressedChanged(object sender, System.EventArgs e)
        {
            // Best-fit curve. When the tab is hidden this is reported as "Polynomial".
            this.plot_LinearityPVCO.TrendLine = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.PointsPlusBestFitCurve;
        }

        /// <summary>
        /// Marks the button of the current trendline method when the menu opens, as the Display As
        /// drop-down does for the display mode.
        /// </summary>
        private void rbtn_TrendLine_DropDown(object sender, EventArgs e)
        {
            switch (plot_LinearityPVCO.TrendLine)
            {
                case Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.PointsPlusBestFitLine: { this.rbtn_LinearityTrendline_Linear.Pressed = true; break; }
                case Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Point: { this.rbtn_LinearityTrendline_None.Pressed = true; break; }
                case Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.PointsPlusBestFitCurve: { this.rbtn_LinearityTrendline_Polynomial.Pressed = true; break; }
            }
        }

        /// <summary>
        /// Undoes the user's zoom on the power spectrum. The report image is not recaptured here.
        /// </summary>
        private void rbtn_pSpec_ResetZoom_Click(object sender, EventArgs e)
        {
            this.powerSpectrum1.PeFunction.UndoZoom();
        }

        /// <summary>
        /// The trackbar follows the button's state, so pressing shows it and releasing hides it.
        /// </summary>
        private void rbtn_pSpec_DisplayTrackBar_PressedChanged(object sender, EventArgs e)
        {
            this.powerSpectrum1.ShowTrackbar(rbtn_pSpec_DisplayTrackBar.Pressed);
        }

        /// <summary>
        /// Marks Frequency or Time to match the chart's current mode when the menu opens.
        /// </summary>
        private void rbtnSplit_pSpec_XAxis_DropDown(object sender, EventArgs e)
        {
            switch (this.powerSpectrum1.DisplayMode)
            {
                case PowerSpectrum.DisplayModes.Frequency: { this.rbtn_pSpec_DisplayAs_Freq.Pressed = true; break; }
                case PowerSpectrum.DisplayModes.Time: { this.rbtn_pSpec_DisplayAs_Time.Pressed = true; break; }
            }
        }

        private void rbtn_pSpec_DisplayAs_Freq_PressedChanged(object sender, EventArgs e)
        {
            // Switches the X axis to frequency, then recomputes and recaptures through
            // UpdatePowerSpectrum.
            this.powerSpectrum1.DisplayMode = PowerSpectrum.DisplayModes.Frequency;
            UpdatePowerSpectrum();
        }

        private void rbtn_pSpec_DisplayAs_Time_PressedChanged(object sender, EventArgs e)
        {
            // Switches back to time period and recomputes in the same way.
            this.powerSpectrum1.DisplayMode = PowerSpectrum.DisplayModes.Time;
            UpdatePowerSpectrum();
        }

        private void rbtn_pSpec_ChangeResolution(object sender, EventArgs e)
        {
            // The Tag strings "0" to "5" are the same resolution indices the drop-down maps back
            // to buttons.
            this.powerSpectrum1.Resolution = Convert.ToInt16(((C1.Win.C1Ribbon.RibbonToggleButton)sender).Tag);
            UpdatePowerSpectrum();
        }

        /// <summary>
        /// Recomputes and redraws, then refreshes the report image.
        /// </summary>
        private void UpdatePowerSpectrum()
        {
            this.powerSpectrum1.PeFont.FontSize = FontSize.Large;
            powerSpectrum1.Compute(true);
            this.powerSpectrum1.Refresh();

          
            Static.StatisticsConfiguration.BMP_PowerSpectrum =
                resizeImage(this.powerSpectrum1.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));
                
        }

        /// <summary>
        /// Maps the chart's resolution index 0 to 5 back to its button, the reverse of the Tag
        /// strings read in rbtn_pSpec_ChangeResolution.
        /// </summary>
        private void rbtn_pSpec_AdjustResolution_DropDown(object sender, EventArgs e)
        {
            switch (this.powerSpectrum1.Resolution)
            {
                case 0: { this.rbtn_pSpec_Resolution_VeryLow.Pressed = true; break; }
                case 1: { this.rbtn_pSpec_Resolution_Low.Pressed = true; break; }
                case 2: { this.rbtn_pSpec_Resolution_Medium.Pressed = true; break; }
                case 3: { this.rbtn_pSpec_Resolution_High.Pressed = true; break; }
                case 4: { this.rbtn_pSpec_Resolution_VeryHigh.Pressed = true; break; }
                case 5: { this.rbtn_pSpec_Resolution_UltraHigh.Pressed = true; break; }
            }
        }

        /// <summary>
        /// Lists every tag in the power spectrum's array, not just the role tags, each with its
        /// current power-spectrum flag.
        /// </summary>
        private void rbtn_pSpec_SelectTags_DropDown(object sender, EventArgs e)
        {
            this.rbtn_pSpec_SelectTags.Items.Clear();
            for (int i = 0; i < powerSpectrum1.AllDataTags.Length; i++)
            {
                C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
                aRibbonToggleButton.Text = powerSpectrum1.AllDataTags[i].tagName;
                aRibbonToggleButton.Pressed = powerSpectrum1.AllDataTags[i].DisplayInPowerSpectrum;
                // Tag holds the position in AllDataTags, not a GUID, so that array must not change
                // between opening the menu and clicking.
                aRibbonToggleButton.Tag = i;
                aRibbonToggleButton.PressedChanged += new System.EventHandler(Select_pSpectData);
                this.rbtn_pSpec_SelectTags.Items.Add(aRibbonToggleButton);
            }
        }

        /// <summary>
        /// Changes one tag's selection and recomputes from the selected tags. The report image is
        /// not recaptured here; it is refreshed when the tab is hidden.
        /// </summary>
        private void Select_pSpectData(Object sender, EventArgs e)
        {
            C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = (C1.Win.C1Ribbon.RibbonToggleButton)sender;

            powerSpectrum1.AllDataTags[Convert.ToInt16(aRibbonToggleButton.Tag)].DisplayInPowerSpectrum = aRibbonToggleButton.Pressed;
            powerSpectrum1.ComputeBasedOnSelectedTags();
        }

        /// <summary>
        /// Hands control to the correlation chart to add pairs. No report image is captured here.
        /// </summary>
        private void rbtn_Correlation_AddPairs_Click(object sender, EventArgs e)
        {
            this.correlation1.AddPairs();
        }

        /// <summary>
        /// Rebuilt on every open from the chart's current pairings, one button per pairing.
        /// </summary>
        private void rbtn_Correlation_RemovePair_DropDown(object sender, EventArgs e)
        {
            this.rbtn_Correlation_RemovePair.Items.Clear();
            for (int i = 0; i < correlation1.Subsets.getExistingPairing().Length; i++)
            {
                // Each pairing is "a|b" with indices into myTags. Entries that do not split into
                // exactly two parts are left out.
                string[] pair = correlation1.Subsets.getExistingPairing()[i].Split('|');
                if (pair.Length == 2)
                {
                    C1.Win.C1Ribbon.RibbonButton aRibbonButton = new C1.Win.C1Ribbon.RibbonButton();
                    // For a pairing "0|2" the text is the name of myTags[0], a slash, then the
                    // name of myTags[2].
                    aRibbonButton.Text = correlation1.myTags[Convert.ToInt16(pair[0])].tagName + "/" + correlation1.myTags[Convert.ToInt16(pair[1])].tagName;
                    // The raw pairing string is kept so RemovePair gets the exact key.
                    aRibbonButton.Tag = correlation1.Subsets.getExistingPairing()[i];
                    aRibbonButton.Click += new System.EventHandler(Remove_CorrelationPair);
                    this.rbtn_Correlation_RemovePair.Items.Add(aRibbonButton);
                }
            }
        }

        private void Remove_CorrelationPair(object sender, EventArgs e)
        {
            C1.Win.C1Ribbon.RibbonButton aRibbonButton = (C1.Win.C1Ribbon.RibbonButton)sender;

            // After removal, the chart is recomputed and its report image refreshed.
            correlation1.Subsets.RemovePair((string)(aRibbonButton.Tag));
            correlation1.PeFont.FontSize = FontSize.Large;
            correlation1.Compute(this.strTimeUnits);
            this.correlation1.Refresh();

            Static.StatisticsConfiguration.BMP_Correlation =
                resizeImage(this.correlation1.PeFunction.Image.BitmapToImage(700, 380), new Size(700, 380));
        }

        private void Page2_Statistics_Resize(object sender, EventArgs e)
        {
            // Leaves a 12 px margin on the width and 5 px on the height.
            this.split_TopBottom.Width = this.ClientSize.Width - 12;
            this.split_TopBottom.Height = this.ClientSize.Height - 5;
        }

        private void rbtn_Correlation_ResetZoom_Click(object sender, EventArgs e)
        {
            this.correlation1.PeFunction.UndoZoom();
        }

        private void cmnu_CopyTable_Click(object sender, System.EventArgs e)
        {
            // Copies a picture of the grid as shown, not its cell text.
            Bitmap bitmap = new Bitmap(dvg_Stats.Width, dvg_Stats.Height);
            dvg_Stats.DrawToBitmap(bitmap, new Rectangle(0, 0, dvg_Stats.Width, dvg_Stats.Height));
            Clipboard.SetImage(bitmap);
            bitmap.Dispose();
        }

        // <<<------------------------------------------------------------------
        //    View Restoration Items:
        private void rbtn_CreateNewView_Click(object sender, EventArgs e)
        {
            // The dialog gets the existing view names so it can tell the user when a name is
            // already taken.
            frm_SaveStatViewDialog aNewDialog = new frm_SaveStatViewDialog(new List<string>(myListOfViews.Keys));

            Point _position = this.PointToScreen(this.Location);
            aNewDialog.StartPosition = FormStartPosition.Manual;
            aNewDialog.Left = _position.X;
            aNewDialog.Top = _position.Y;
            // ShowDialog blocks until the dialog closes, so b_Saved and NewViewName are final when
            // read below.
            aNewDialog.ShowDialog();

            if (aNewDialog.b_Saved)
            {
                // ensure unique.
                if (myListOfViews.ContainsKey(aNewDialog.NewViewName))
                    myListOfViews.Remove(aNewDialog.NewViewName);

                // The snapshot is taken only after the dialog closes, from the layout as it is
                // then.
                CreateView(aNewDialog.NewViewName);
                // Writing the whole list right away keeps the file in step with memory, since the
                // View Manager drop-down reloads from the file.
                SaveViewToXML();
            }
        }

        private void rbtn_Restore_Click(object sender, EventArgs e)
        {
            // This handler is attached to PressedChanged, so it runs on both press and release.
            // The button's Text is the view name.
            RestoreView(((C1.Win.C1Ribbon.RibbonToggleButton)sender).Text);

            // A restored view only sets the splitters. Each ribbon group is then shown only if
            // every container on the path down to its chart shows that side.
            this.rGrp_StatTable.Visible = !this.split_TopBottom.Panel1Collapsed;

            this.rGrp_DataTrend.Visible = !this.split_TopBottom.Panel2Collapsed &&
                                          !this.split_TopTrendToHistograms.Panel1Collapsed &&
                                          !this.split_ProcDataToOtherTrends.Panel1Collapsed;
            this.rGrp_Histogram.Visible = !this.split_TopBottom.Panel2Collapsed &&
                                          !this.split_TopTrendToHistograms.Panel2Collapsed;
            this.rGrp_LinearityPlot.Visible = !this.split_TopBottom.Panel2Collapsed &&
                                              !this.split_TopTrendToHistograms.Panel1Collapsed &&
                                              !this.split_LinearityToStiction.Panel1Collapsed &&
                                              !this.split_LinearityTo_pSpecAndCorrelation.Panel1Collapsed &&
                                              !this.split_ProcDataToOtherTrends.Panel2Collapsed;
            this.rGrp_pSpec.Visible = !this.split_TopBottom.Panel2Collapsed &&
                                      !this.split_TopTrendToHistograms.Panel1Collapsed &&
                                      !this.split_LinearityTo_pSpecAndCorrelation.Panel2Collapsed &&
                                      !this.split_pSpecToCorrelation.Panel1Collapsed &&
                                      !this.split_ProcDataToOtherTrends.Panel2Collapsed;
            this.rGrp_Correlation.Visible = !this.split_TopBottom.Panel2Collapsed &&
                                            !this.split_TopTrendToHistograms.Panel1Collapsed &&
                                            !this.split_LinearityTo_pSpecAndCorrelation.Panel2Collapsed &&
                                            !this.split_pSpecToCorrelation.Panel2Collapsed &&
                                            !this.split_ProcDataToOtherTrends.Panel2Collapsed;
        }



        private void ribbonSplitButton1_DropDown(object sender, EventArgs e)
        {
            // Views are reloaded from the file every time the menu opens. Every add or remove
            // writes the file first, so in-memory and stored views stay the same.
            RestoreViewToXML();
            this.rBtn_RestoreViewList.Items.Clear();
            foreach (KeyValuePair<string, Dictionary<string, SplitContainerConfiguration>> KVP in myListOfViews)
            {
                C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
                aRibbonToggleButton.Text = KVP.Key;
                aRibbonToggleButton.Pressed = false;
                aRibbonToggleButton.Tag = KVP.Key;
                aRibbonToggleButton.PressedChanged += new System.EventHandler(rbtn_Restore_Click);
                this.rBtn_RestoreViewList.Items.Add(aRibbonToggleButton);
            }
        }
        /// <summary>
        /// Maps a view name to that view's splitter states, keyed by SplitContainer name. The file
        /// is read into it and written from it.
        /// </summary>
        Dictionary<string, Dictionary<string, SplitContainerConfiguration>> myListOfViews = new Dictionary<string, Dictionary<string, SplitContainerConfiguration>>();


        /// <summary>
        /// True only while ribbonSplitButton2_DropDown is syncing the Show buttons, so SetupView
        /// ignores the PressedChanged events it causes.
        /// </summary>
        private bool dropDownInProgress = false;
        /// <summary>
        /// The button states are read back from the current layout. A restored view can change the
        /// layout without touching the buttons.
        /// </summary>
        private void ribbonSplitButton2_DropDown(object sender, EventArgs e)
        {
            // Set before any Pressed change below, so none of the resulting PressedChanged events
            // re-runs SetupView.
            dropDownInProgress = true;

            this.rbtn_Show_StatsTable.Pressed = this.rGrp_StatTable.Visible;
            this.rBtn_Show_DataTrend.Pressed = this.rGrp_DataTrend.Visible;
            this.rbtn_Show_Histogram.Pressed = this.rGrp_Histogram.Visible;
            this.rbtn_Show_LinearityPlot.Pressed = this.rGrp_LinearityPlot.Visible;
            // Stiction has no ribbon group to read, so its state comes from every splitter on the
            // path to its panel.
            this.rbtn_Show_Stiction.Pressed = !this.split_TopBottom.Panel2Collapsed &&
                                              !this.split_TopTrendToHistograms.Panel1Collapsed &&
                                              !this.split_LinearityToStiction.Panel2Collapsed &&
                                              !this.split_LinearityTo_pSpecAndCorrelation.Panel1Collapsed &&
                                              !this.split_ProcDataToOtherTrends.Panel2Collapsed;
            this.rbtn_Show_PowerSpectrum.Pressed = this.rGrp_pSpec.Visible;
            this.rbtn_Show_Correlation.Pressed = this.rGrp_Correlation.Visible;

            // Cleared at the end, so later clicks on the Show buttons rebuild the layout again.
            dropDownInProgress = false;
        }

        /// <summary>
        /// Rewrites the session folder's StatViewManager.xml from myListOfViews, replacing any
        /// earlier content. Failures show a message instead of throwing.
        /// </summary>
        private void SaveViewToXML()
        {
            string AppConfigSavePath = "";
            AppConfigSavePath = Config.SessionSaveLocation;
            // The file sits directly in the session folder as StatViewManager.xml.
            string strPath = AppConfigSavePath + "\\StatViewManager.xml";

            // With no session folder, nothing is written and views last only until the list is
            // reloaded.
            if (AppConfigSavePath == "")
            {
                return;
            }
            else
            {
                try
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    // Layout: Saved_Views, then View with a View_Name attribute, then one
                    // SplitPanelConfig per splitter with name, both collapsed flags and the split
                    // fraction.
                    System.Xml.XmlElement node = doc.CreateElement("Saved_Views");
                    doc.AppendChild(node);  //Parent 'Node'.

                    System.Xml.XmlElement _viewName;
                    System.Xml.XmlElement _splitName;
                    System.Xml.XmlElement _splitPanelName;
                    System.Xml.XmlElement _panel1Visible;
                    System.Xml.XmlElement _panel2Visible;
                    System.Xml.XmlElement _PercentSplit;


                    // Views are written in the dictionary's enumeration order.
                    foreach (KeyValuePair<string, Dictionary<string, SplitContainerConfiguration>> KVPviews in myListOfViews)
                    {
                        _viewName = doc.CreateElement("View");
                        _viewName.SetAttribute("View_Name", KVPviews.Key);

                        foreach (KeyValuePair<string, SplitContainerConfiguration> KVP in KVPviews.Value)
                        {
                            _splitName = doc.CreateElement("SplitPanelConfig");
                            // The splitter name is written twice, as an attribute and as the
                            // SplitPanelName child. Only the child is read back when the file
                            // loads.
                            _splitName.SetAttribute("SplitPanelConfig_Name", KVP.Value.myName);
                            _splitPanelName = doc.CreateElement("SplitPanelName");
                            _splitPanelName.InnerText = KVP.Value.myName;
                            _panel1Visible = doc.CreateElement("Panel1Collapsed");
                            _panel1Visible.InnerText = KVP.Value.Panel1Collapsed.ToString();
                            _panel2Visible = doc.CreateElement("Panel2Collapsed");
                            _panel2Visible.InnerText = KVP.Value.Panel2Collapsed.ToString();
                            _PercentSplit = doc.CreateElement("PercentSplitValue");
                            // The fraction is written with current-culture formatting and read
                            // back with Convert.ToSingle in the current culture. A file written
                            // and read under different decimal separators will not round-trip.
                            _PercentSplit.InnerText = KVP.Value.PercentSplitValue.ToString();

                            _splitName.AppendChild(_splitPanelName);
                            _splitName.AppendChild(_panel1Visible);
                            _splitName.AppendChild(_panel2Visible);
                            _splitName.AppendChild(_PercentSplit);

                            _viewName.AppendChild(_splitName);
                            // This runs inside the splitter loop. Appending a node that is already
                            // a child moves it to the end, so each view appears once. A view with
                            // no splitters is never appended.
                            node.AppendChild(_viewName);
                        }
                    }
                    // Save overwrites any existing file at that path.
                    doc.Save(strPath);
                }
                catch (Exception ex)
                {
                    // The message shows the folder path. The exception itself is not shown.
                    MessageBox.Show("Could not create View Manager in directory " + AppConfigSavePath + Environment.NewLine + "Please ensure this application and user has Read and Write permission.");
                }
            }
        }

        /// <summary>
        /// Rebuilds myListOfViews from the session's StatViewManager.xml, creating the file from
        /// the bundled default when it is missing. Without a session folder it does nothing.
        /// </summary>
        private void RestoreViewToXML()
        {
            string AppConfigSavePath = "";
            AppConfigSavePath = Config.SessionSaveLocation;

            string strPath = AppConfigSavePath + "\\StatViewManager.xml";

            if (AppConfigSavePath == "")
                return;

            // On first use, a default file is copied from the Resources folder under the startup
            // path. If the copy fails, the message is shown and loading is still attempted.
            if (!System.IO.File.Exists(strPath))
            {
                try
                {
                    // File.Copy throws if the target now exists, so this only copies when the file
                    // is missing.
                    System.IO.File.Copy(Application.StartupPath + "\\Resources\\StatViewManager.xml", strPath);
                }
                catch (Exception ew)
                {
                    MessageBox.Show(ew.Message);
                }
            }

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Without a resolver, the document cannot pull in external DTDs or entities while
                // it loads.
                doc.XmlResolver = null;
                doc.Load(strPath);

                // GetElementsByTagName finds View elements at any depth, not only under
                // Saved_Views.
                System.Xml.XmlNodeList nl = doc.GetElementsByTagName("View");
                // The list is cleared only after the file has loaded. A missing or unreadable file
                // leaves the current views in place.
                myListOfViews.Clear();

                string ViewName;
                Dictionary<string, SplitContainerConfiguration> ViewSplits;
                string SplitName;
                bool SplitPanel1Visible;
                bool SplitPanel2Visible;
                float SplitDistance;
                foreach (System.Xml.XmlNode nlViews in nl)
                {
                    // A View element without a View_Name attribute throws here, and the catch
                    // keeps the views read so far.
                    ViewName = nlViews.Attributes["View_Name"].Value;
                    ViewSplits = new Dictionary<string, SplitContainerConfiguration>();
                    foreach (System.Xml.XmlNode nlSplits in nlViews.ChildNodes)
                    {
                        SplitName = "";
                        // These variables hold the collapsed flags. A split that lacks an element
                        // defaults to collapsed, with the split in the middle.
                        SplitPanel1Visible = true;
                        SplitPanel2Visible = true;
                        SplitDistance = 0.5f;

                        foreach (System.Xml.XmlNode cn in nlSplits.ChildNodes)
                        {
                            switch (cn.Name)
                            {
                                case "SplitPanelName": { SplitName = cn.InnerText; break; }
                                // Convert.ToBoolean accepts "True" or "False" in any letter case.
                                // Any other text throws and ends the load.
                                case "Panel1Collapsed": { SplitPanel1Visible = Convert.ToBoolean(cn.InnerText); break; }
                                case "Panel2Collapsed": { SplitPanel2Visible = Convert.ToBoolean(cn.InnerText); break; }
                                case "PercentSplitValue": { SplitDistance = Convert.ToSingle(cn.InnerText); break; }
                            }
                        }

                        // Entries without a SplitPanelName are dropped.
                        if (SplitName != "")
                            ViewSplits.Add(SplitName, new SplitContainerConfiguration(SplitName, SplitPanel1Visible, SplitPanel2Visible, SplitDistance));
                    }
                    // A duplicate View_Name makes Add throw. The catch below then keeps only the
                    // views read before it.
                    myListOfViews.Add(ViewName, ViewSplits);
                }
            }
            catch (Exception ex) { }
        }

        private void rbtn_RemoveViews_DropDown(object sender, EventArgs e)
        {
            // The old entries are disposed as well as removed, because new buttons are built on
            // every open.
            rbtn_RemoveViews.Items.ClearAndDisposeItems();

            foreach (KeyValuePair<string, Dictionary<string, SplitContainerConfiguration>> KVP in myListOfViews)
            {
                C1.Win.C1Ribbon.RibbonToggleButton aRibbonToggleButton = new C1.Win.C1Ribbon.RibbonToggleButton();
                aRibbonToggleButton.Text = KVP.Key;
                aRibbonToggleButton.Pressed = false;
                aRibbonToggleButton.Tag = KVP.Key;
                aRibbonToggleButton.PressedChanged += new System.EventHandler(rbtn_RemoveView_Click);
                this.rbtn_RemoveViews.Items.Add(aRibbonToggleButton);
            }
        }

        private void rbtn_RemoveView_Click(object sender, EventArgs e)
        {
            // Removing by the button's Text, then rewriting the whole file, keeps the stored list
            // in step.
            myListOfViews.Remove(((C1.Win.C1Ribbon.RibbonToggleButton)sender).Text);
            // A second PressedChanged from the same button, when it is released, finds no entry.
            // Remove then returns false and the file is written again unchanged.
            SaveViewToXML();
        }


        #endregion

        private void Page2_Statistics_VisibleChanged_1(object sender, EventArgs e)
        {           
        }

        /// <summary>
        /// Handles the Adjust Window button. It asks for a new window size and shift, rebuilds the
        /// derived tags with them and keeps the user's display choices for those tags.
        /// </summary>
        private void ribbonButton1_Click(object sender, EventArgs e)
        {
            double dWindowSize;
            double dWindowShift;
            double dStart;
            double dEnd;
            double dTimePeriod;

            // The window applies to the statistics derived from the PV, so there is nothing to
            // adjust without one.
            if (_pvTag == null) return;
            // Computes the same span as SetDefaultWindowSizeAndShift, so the dialog's values scale
            // with the data.
            if (Static.FloatTime)
                dTimePeriod = _pvTag.TimeStamp[_pvTag.nPoints].ToOADate() - _pvTag.TimeStamp[0].ToOADate();
            else
                dTimePeriod = _pvTag.TimeStamp[_pvTag.nPoints].Subtract(_pvTag.TimeStamp[0]).TotalMinutes;
            // These are handed to the dialog along with the current settings. For example, a
            // 400-minute span with 2000 points gives 200, 20, 200 and 0.4.
            dWindowSize = 0.5 * dTimePeriod;
            dWindowShift = 0.05 * dTimePeriod;
            dStart = 0.5 * dTimePeriod;
            dEnd = (dTimePeriod / _pvTag.nPoints) * 2;

            LP_Tuner.UIElements.frm_StatisticsWindowSizeAdjustment W = 
                new LP_Tuner.UIElements.frm_StatisticsWindowSizeAdjustment(
            WindowSizeInMinutes, WindowShiftInMinutes, dWindowSize, dWindowShift, dStart, dEnd);
            // Blocks until the dialog closes, so Cancelled, WindowShift and WindowSize are final
            // when read.
            W.ShowDialog();

            if (!W.Cancelled)
            {
                // The new values are stored before recalculating, because CalculateAllStatistics
                // reads these fields.
                WindowShiftInMinutes = W.WindowShift;
                WindowSizeInMinutes = W.WindowSize;
                // Recalculating creates new derived tags with default flags. The user's choices
                // are saved by name and put back afterwards.
                List<TagOptions> _statTagsOptions = new List<TagOptions>();

                foreach (DataTag _stat in _otherStatTags)
                {
                    _statTagsOptions.Add(new TagOptions()
                    {
                        TagName = _stat.tagName,
                        ShowInHistogram = _stat.DisplayInStatHistogram,
                        ShowInTable = _stat.DisplayInStatTable,
                        ShowInTrend = _stat.DisplayInStatTrend
                    });
                }
                
                CalculateAllStatistics();

                // Each saved choice is applied to every rebuilt tag with the same name. The three
                // derived names differ, so each choice lands on one tag.
                foreach (TagOptions _stat in _statTagsOptions)
                {
                    foreach (DataTag _dataTag in _otherStatTags)
                    {
                        if (_dataTag.tagName == _stat.TagName)
                        {
                            _dataTag.DisplayInStatHistogram = _stat.ShowInHistogram;
                            _dataTag.DisplayInStatTable = _stat.ShowInTable;
                            _dataTag.DisplayInStatTrend = _stat.ShowInTrend;
                        }
                    }                        
                }
                
                // Only the views that show derived tags are redrawn.
                PopulateStatisticsTable();
                CreateHistograms();
                DrawProcessTrend();
            }
        }

        private void DisplayTrend()
        {

            
        }

        private void ProcDataTrend_VisibleChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The designer's container. Dispose frees it, which covers the context menu created with
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Used only to host rtStats at design time. The constructor takes the tab and disposes the
        /// ribbon, so this field holds a disposed control afterwards.
        /// </summary>
        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        /// <summary>
        /// The tab moved out to myRTab. The host shows it in its own ribbon.
        /// </summary>
        private C1.Win.C1Ribbon.RibbonTab rtStats;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_SelectStatistics;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The outermost splitter: the statistics table on top, all charts below.
        /// Page2_Statistics_Resize sets its size.
        /// </summary>
        private System.Windows.Forms.SplitContainer split_TopBottom;
        private System.Windows.Forms.GroupBox gb_StatTable;
        /// <summary>
        /// The statistics grid. PopulateStatisticsTable sets its DataSource, and the context menu
        /// copies an image of it.
        /// </summary>
        private System.Windows.Forms.DataGridView dvg_Stats;
        private System.Windows.Forms.SplitContainer split_TopTrendToHistograms;
        private System.Windows.Forms.SplitContainer split_ProcDataToOtherTrends;
        private System.Windows.Forms.GroupBox gb_ProcData;
        private System.Windows.Forms.SplitContainer split_LinearityTo_pSpecAndCorrelation;
        private System.Windows.Forms.SplitContainer split_LinearityToStiction;
        private System.Windows.Forms.GroupBox gb_PVvsCOPlot;
        private JalsaLia.LinearityPlot plot_LinearityPVCO;
        private System.Windows.Forms.GroupBox gb_Stiction;
        private JalsaLia.Stiction_Panel pnl_StictionCalculation;
        private System.Windows.Forms.SplitContainer split_pSpecToCorrelation;
        private System.Windows.Forms.GroupBox gb_pSpec;
        private JalsaLia.PowerSpectrum powerSpectrum1;
        private System.Windows.Forms.GroupBox gb_Correlation;
        private JalsaLia.Correlation correlation1;
        private System.Windows.Forms.GroupBox gb_Histogram;
        /// <summary>
        /// The histograms are placed here side by side by CreateHistograms and re-spread by its
        /// Resize handler.
        /// </summary>
        private System.Windows.Forms.Panel pnl_Histograms;
        private C1.Win.C1Ribbon.RibbonSplitButton ribbonSplitButton1;
        private C1.Win.C1Ribbon.RibbonButton rbtn_CreateNewView;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator2;
        private C1.Win.C1Ribbon.RibbonSplitButton ribbonSplitButton2;
        private C1.Win.C1Ribbon.RibbonToggleButton rBtn_Show_DataTrend;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Show_Histogram;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Show_Correlation;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Show_LinearityPlot;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Show_PowerSpectrum;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Show_Stiction;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Show_StatsTable;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_StatTable;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_StatTable_SelectTags;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_DataTrend;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_Histogram;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_LinearityPlot;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_pSpec;
        private C1.Win.C1Ribbon.RibbonGroup rGrp_Correlation;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_pTrend_SelectTags;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_SelectHistograms;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_DisplayAs;
        private C1.Win.C1Ribbon.RibbonToggleGroup rGroup;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Linearity_DisplayAsRaw;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Linearity_DisplayAsAvg;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_Linearity_DisplayAsMostFreq;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_TrendLine;
        private C1.Win.C1Ribbon.RibbonToggleGroup rbtnGroup_LinearityPlot_AddTrendLine;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_LinearityTrendline_None;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_LinearityTrendline_Linear;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_LinearityTrendline_Polynomial;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_pSpec_SelectTags;
        private C1.Win.C1Ribbon.RibbonButton rbtn_pSpec_ResetZoom;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_pSpec_AdjustResolution;
        private C1.Win.C1Ribbon.RibbonToggleGroup rbtnGroup_pSpec_Resolution;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_Resolution_VeryLow;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_Resolution_Low;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_Resolution_Medium;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_Resolution_High;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_Resolution_VeryHigh;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_Resolution_UltraHigh;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtnSplit_pSpec_XAxis;
        private C1.Win.C1Ribbon.RibbonToggleGroup rbtn_pSpec_DisplayXAxis;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_DisplayAs_Time;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_DisplayAs_Freq;
        private C1.Win.C1Ribbon.RibbonToggleButton rbtn_pSpec_DisplayTrackBar;
        private C1.Win.C1Ribbon.RibbonButton rbtn_Correlation_AddPairs;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_Correlation_RemovePair;
        private C1.Win.C1Ribbon.RibbonToggleGroup rbtn_CorrelationRemovePairsGroup;
        private C1.Win.C1Ribbon.RibbonButton rbtn_Correlation_ResetZoom;
        private System.Windows.Forms.ContextMenuStrip cMnu_StatisticsTableMenu;
        private System.Windows.Forms.ToolStripMenuItem cmnu_CopyTable;
        private C1.Win.C1Ribbon.RibbonToggleGroup rBtn_RestoreViewList;
        private C1.Win.C1Ribbon.RibbonSplitButton rbtn_RemoveViews;
        private C1.Win.C1Ribbon.RibbonButton rb_AdjustWindow;
        /// <summary>
        /// DrawProcessTrend disposes this chart and assigns a new one on every draw, so the field
        /// always holds the latest instance.
        /// </summary>
        private JalsaLia.Trend ProcDataTrend;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer ribbon built here only supplies rtStats. The constructor moves it out and
        /// disposes the ribbon.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page2_Statistics));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtStats = new C1.Win.C1Ribbon.RibbonTab();
            this.rGrp_SelectStatistics = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonSplitButton2 = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rBtn_Show_DataTrend = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Show_Histogram = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Show_Correlation = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Show_LinearityPlot = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Show_PowerSpectrum = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Show_Stiction = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Show_StatsTable = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.ribbonSplitButton1 = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbtn_CreateNewView = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtn_RemoveViews = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.ribbonSeparator2 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.rBtn_RestoreViewList = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.rGrp_StatTable = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbtn_StatTable_SelectTags = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rGrp_DataTrend = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbtn_pTrend_SelectTags = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rb_AdjustWindow = new C1.Win.C1Ribbon.RibbonButton();
            this.rGrp_Histogram = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbtn_SelectHistograms = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rGrp_LinearityPlot = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbtn_DisplayAs = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.rbtn_Linearity_DisplayAsRaw = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Linearity_DisplayAsAvg = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_Linearity_DisplayAsMostFreq = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_TrendLine = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbtnGroup_LinearityPlot_AddTrendLine = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.rbtn_LinearityTrendline_None = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_LinearityTrendline_Linear = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_LinearityTrendline_Polynomial = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rGrp_pSpec = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbtn_pSpec_SelectTags = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbtn_pSpec_ResetZoom = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtn_pSpec_AdjustResolution = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbtnGroup_pSpec_Resolution = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.rbtn_pSpec_Resolution_VeryLow = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_Resolution_Low = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_Resolution_Medium = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_Resolution_High = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_Resolution_VeryHigh = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_Resolution_UltraHigh = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtnSplit_pSpec_XAxis = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbtn_pSpec_DisplayXAxis = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.rbtn_pSpec_DisplayAs_Time = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_DisplayAs_Freq = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rbtn_pSpec_DisplayTrackBar = new C1.Win.C1Ribbon.RibbonToggleButton();
            this.rGrp_Correlation = new C1.Win.C1Ribbon.RibbonGroup();
            this.rbtn_Correlation_AddPairs = new C1.Win.C1Ribbon.RibbonButton();
            this.rbtn_Correlation_RemovePair = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.rbtn_CorrelationRemovePairsGroup = new C1.Win.C1Ribbon.RibbonToggleGroup();
            this.rbtn_Correlation_ResetZoom = new C1.Win.C1Ribbon.RibbonButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.split_TopBottom = new System.Windows.Forms.SplitContainer();
            this.gb_StatTable = new System.Windows.Forms.GroupBox();
            this.dvg_Stats = new System.Windows.Forms.DataGridView();
            this.cMnu_StatisticsTableMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnu_CopyTable = new System.Windows.Forms.ToolStripMenuItem();
            this.split_TopTrendToHistograms = new System.Windows.Forms.SplitContainer();
            this.split_ProcDataToOtherTrends = new System.Windows.Forms.SplitContainer();
            this.gb_ProcData = new System.Windows.Forms.GroupBox();
            this.split_LinearityTo_pSpecAndCorrelation = new System.Windows.Forms.SplitContainer();
            this.split_LinearityToStiction = new System.Windows.Forms.SplitContainer();
            this.gb_PVvsCOPlot = new System.Windows.Forms.GroupBox();
            this.plot_LinearityPVCO = new JalsaLia.LinearityPlot();
            this.gb_Stiction = new System.Windows.Forms.GroupBox();
            this.pnl_StictionCalculation = new JalsaLia.Stiction_Panel();
            this.split_pSpecToCorrelation = new System.Windows.Forms.SplitContainer();
            this.gb_pSpec = new System.Windows.Forms.GroupBox();
            this.powerSpectrum1 = new JalsaLia.PowerSpectrum();
            this.gb_Correlation = new System.Windows.Forms.GroupBox();
            this.correlation1 = new JalsaLia.Correlation();
            this.gb_Histogram = new System.Windows.Forms.GroupBox();
            this.pnl_Histograms = new System.Windows.Forms.Panel();
            this.ProcDataTrend = new JalsaLia.Trend();
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_TopBottom)).BeginInit();
            this.split_TopBottom.Panel1.SuspendLayout();
            this.split_TopBottom.Panel2.SuspendLayout();
            this.split_TopBottom.SuspendLayout();
            this.gb_StatTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvg_Stats)).BeginInit();
            this.cMnu_StatisticsTableMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_TopTrendToHistograms)).BeginInit();
            this.split_TopTrendToHistograms.Panel1.SuspendLayout();
            this.split_TopTrendToHistograms.Panel2.SuspendLayout();
            this.split_TopTrendToHistograms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_ProcDataToOtherTrends)).BeginInit();
            this.split_ProcDataToOtherTrends.Panel1.SuspendLayout();
            this.split_ProcDataToOtherTrends.Panel2.SuspendLayout();
            this.split_ProcDataToOtherTrends.SuspendLayout();
            this.gb_ProcData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_LinearityTo_pSpecAndCorrelation)).BeginInit();
            this.split_LinearityTo_pSpecAndCorrelation.Panel1.SuspendLayout();
            this.split_LinearityTo_pSpecAndCorrelation.Panel2.SuspendLayout();
            this.split_LinearityTo_pSpecAndCorrelation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_LinearityToStiction)).BeginInit();
            this.split_LinearityToStiction.Panel1.SuspendLayout();
            this.split_LinearityToStiction.Panel2.SuspendLayout();
            this.split_LinearityToStiction.SuspendLayout();
            this.gb_PVvsCOPlot.SuspendLayout();
            this.gb_Stiction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split_pSpecToCorrelation)).BeginInit();
            this.split_pSpecToCorrelation.Panel1.SuspendLayout();
            this.split_pSpecToCorrelation.Panel2.SuspendLayout();
            this.split_pSpecToCorrelation.SuspendLayout();
            this.gb_pSpec.SuspendLayout();
            this.gb_Correlation.SuspendLayout();
            this.gb_Histogram.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.AllowMinimize = false;
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtStats);
            this.c1Ribbon1.VisualStyle = C1.Win.C1Ribbon.VisualStyle.Office2007Black;
            // 
            // ribbonApplicationMenu1
            // 
            this.ribbonApplicationMenu1.ID = "ribbonApplicationMenu1";
            // 
            // ribbonConfigToolBar1
            // 
            this.ribbonConfigToolBar1.ID = "ribbonConfigToolBar1";
            // 
            // ribbonQat1
            // 
            this.ribbonQat1.ID = "ribbonQat1";
            // 
            // rtStats
            // 
            this.rtStats.Groups.Add(this.rGrp_SelectStatistics);
            this.rtStats.Groups.Add(this.rGrp_StatTable);
            this.rtStats.Groups.Add(this.rGrp_DataTrend);
            this.rtStats.Groups.Add(this.rGrp_Histogram);
            this.rtStats.Groups.Add(this.rGrp_LinearityPlot);
            this.rtStats.Groups.Add(this.rGrp_pSpec);
            this.rtStats.Groups.Add(this.rGrp_Correlation);
            this.rtStats.ID = "rtStats";
            this.rtStats.Text = "Analyze Data";
            // 
            // rGrp_SelectStatistics
            // 
            this.rGrp_SelectStatistics.ID = "rGrp_SelectStatistics";
            this.rGrp_SelectStatistics.Image = ((System.Drawing.Image)(resources.GetObject("rGrp_SelectStatistics.Image")));
            this.rGrp_SelectStatistics.Items.Add(this.ribbonSplitButton2);
            this.rGrp_SelectStatistics.Items.Add(this.ribbonSplitButton1);
            this.rGrp_SelectStatistics.Text = "Select Statistics";
            // 
            // ribbonSplitButton2
            // 
            this.ribbonSplitButton2.ID = "ribbonSplitButton2";
            this.ribbonSplitButton2.Items.Add(this.rBtn_Show_DataTrend);
            this.ribbonSplitButton2.Items.Add(this.rbtn_Show_Histogram);
            this.ribbonSplitButton2.Items.Add(this.rbtn_Show_Correlation);
            this.ribbonSplitButton2.Items.Add(this.rbtn_Show_LinearityPlot);
            this.ribbonSplitButton2.Items.Add(this.rbtn_Show_PowerSpectrum);
            this.ribbonSplitButton2.Items.Add(this.rbtn_Show_Stiction);
            this.ribbonSplitButton2.Items.Add(this.rbtn_Show_StatsTable);
            this.ribbonSplitButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonSplitButton2.SmallImage")));
            this.ribbonSplitButton2.Text = "View Statistic";
            this.ribbonSplitButton2.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonSplitButton2.DropDown += new System.EventHandler(this.ribbonSplitButton2_DropDown);
            // 
            // rBtn_Show_DataTrend
            // 
            this.rBtn_Show_DataTrend.ID = "rBtn_Show_DataTrend";
            this.rBtn_Show_DataTrend.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBtn_Show_DataTrend.SmallImage")));
            this.rBtn_Show_DataTrend.Text = "Data Trend";
            this.rBtn_Show_DataTrend.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // rbtn_Show_Histogram
            // 
            this.rbtn_Show_Histogram.ID = "rbtn_Show_Histogram";
            this.rbtn_Show_Histogram.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Show_Histogram.SmallImage")));
            this.rbtn_Show_Histogram.Text = "Histogram";
            this.rbtn_Show_Histogram.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // rbtn_Show_Correlation
            // 
            this.rbtn_Show_Correlation.ID = "rbtn_Show_Correlation";
            this.rbtn_Show_Correlation.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Show_Correlation.SmallImage")));
            this.rbtn_Show_Correlation.Text = "Correlation Analysis";
            this.rbtn_Show_Correlation.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // rbtn_Show_LinearityPlot
            // 
            this.rbtn_Show_LinearityPlot.ID = "rbtn_Show_LinearityPlot";
            this.rbtn_Show_LinearityPlot.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Show_LinearityPlot.SmallImage")));
            this.rbtn_Show_LinearityPlot.Text = "Linearity Plot (PV vs CO)";
            this.rbtn_Show_LinearityPlot.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // rbtn_Show_PowerSpectrum
            // 
            this.rbtn_Show_PowerSpectrum.ID = "rbtn_Show_PowerSpectrum";
            this.rbtn_Show_PowerSpectrum.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Show_PowerSpectrum.SmallImage")));
            this.rbtn_Show_PowerSpectrum.Text = "Power Spectrum";
            this.rbtn_Show_PowerSpectrum.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // rbtn_Show_Stiction
            // 
            this.rbtn_Show_Stiction.ID = "rbtn_Show_Stiction";
            this.rbtn_Show_Stiction.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Show_Stiction.SmallImage")));
            this.rbtn_Show_Stiction.Text = "Stiction Probability";
            this.rbtn_Show_Stiction.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // rbtn_Show_StatsTable
            // 
            this.rbtn_Show_StatsTable.ID = "rbtn_Show_StatsTable";
            this.rbtn_Show_StatsTable.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Show_StatsTable.SmallImage")));
            this.rbtn_Show_StatsTable.Text = "General Statistics Table";
            this.rbtn_Show_StatsTable.PressedChanged += new System.EventHandler(this.SetupView);
            // 
            // ribbonSplitButton1
            // 
            this.ribbonSplitButton1.ID = "ribbonSplitButton1";
            this.ribbonSplitButton1.Items.Add(this.rbtn_CreateNewView);
            this.ribbonSplitButton1.Items.Add(this.rbtn_RemoveViews);
            this.ribbonSplitButton1.Items.Add(this.ribbonSeparator2);
            this.ribbonSplitButton1.Items.Add(this.rBtn_RestoreViewList);
            this.ribbonSplitButton1.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonSplitButton1.LargeImage")));
            this.ribbonSplitButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonSplitButton1.SmallImage")));
            this.ribbonSplitButton1.Text = "View Manager";
            this.ribbonSplitButton1.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.ribbonSplitButton1.DropDown += new System.EventHandler(this.ribbonSplitButton1_DropDown);
            // 
            // rbtn_CreateNewView
            // 
            this.rbtn_CreateNewView.ID = "rbtn_CreateNewView";
            this.rbtn_CreateNewView.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_CreateNewView.SmallImage")));
            this.rbtn_CreateNewView.Text = "Add New View";
            this.rbtn_CreateNewView.Click += new System.EventHandler(this.rbtn_CreateNewView_Click);
            // 
            // rbtn_RemoveViews
            // 
            this.rbtn_RemoveViews.ID = "rbtn_RemoveViews";
            this.rbtn_RemoveViews.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_RemoveViews.SmallImage")));
            this.rbtn_RemoveViews.Text = "Remove View";
            this.rbtn_RemoveViews.DropDown += new System.EventHandler(this.rbtn_RemoveViews_DropDown);
            // 
            // ribbonSeparator2
            // 
            this.ribbonSeparator2.ID = "ribbonSeparator2";
            // 
            // rBtn_RestoreViewList
            // 
            this.rBtn_RestoreViewList.ID = "rBtn_RestoreViewList";
            // 
            // rGrp_StatTable
            // 
            this.rGrp_StatTable.ID = "rGrp_StatTable";
            this.rGrp_StatTable.Items.Add(this.rbtn_StatTable_SelectTags);
            this.rGrp_StatTable.Text = "Statistics";
            // 
            // rbtn_StatTable_SelectTags
            // 
            this.rbtn_StatTable_SelectTags.ID = "rbtn_StatTable_SelectTags";
            this.rbtn_StatTable_SelectTags.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_StatTable_SelectTags.SmallImage")));
            this.rbtn_StatTable_SelectTags.Text = "Select Tags";
            this.rbtn_StatTable_SelectTags.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtn_StatTable_SelectTags.DropDown += new System.EventHandler(this.rbtn_StatTable_SelectTags_DropDown);
            // 
            // rGrp_DataTrend
            // 
            this.rGrp_DataTrend.ID = "rGrp_DataTrend";
            this.rGrp_DataTrend.Items.Add(this.rbtn_pTrend_SelectTags);
            this.rGrp_DataTrend.Items.Add(this.rb_AdjustWindow);
            this.rGrp_DataTrend.Text = "Data Trend";
            // 
            // rbtn_pTrend_SelectTags
            // 
            this.rbtn_pTrend_SelectTags.ID = "rbtn_pTrend_SelectTags";
            this.rbtn_pTrend_SelectTags.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_pTrend_SelectTags.SmallImage")));
            this.rbtn_pTrend_SelectTags.Text = "Select Tags";
            this.rbtn_pTrend_SelectTags.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtn_pTrend_SelectTags.DropDown += new System.EventHandler(this.rbtn_pTrend_SelectTags_DropDown);
            // 
            // rb_AdjustWindow
            // 
            this.rb_AdjustWindow.ID = "rb_AdjustWindow";
            this.rb_AdjustWindow.SmallImage = ((System.Drawing.Image)(resources.GetObject("rb_AdjustWindow.SmallImage")));
            this.rb_AdjustWindow.Text = "Adjust Window";
            this.rb_AdjustWindow.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rb_AdjustWindow.ToolTip = "Adjust Moving Calculation Window Size and Shift";
            this.rb_AdjustWindow.Click += new System.EventHandler(this.ribbonButton1_Click);
            // 
            // rGrp_Histogram
            // 
            this.rGrp_Histogram.ID = "rGrp_Histogram";
            this.rGrp_Histogram.Items.Add(this.rbtn_SelectHistograms);
            this.rGrp_Histogram.Text = "Histograms";
            // 
            // rbtn_SelectHistograms
            // 
            this.rbtn_SelectHistograms.ID = "rbtn_SelectHistograms";
            this.rbtn_SelectHistograms.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_SelectHistograms.SmallImage")));
            this.rbtn_SelectHistograms.Text = "Select Tags";
            this.rbtn_SelectHistograms.TextImageRelation = C1.Win.C1Ribbon.TextImageRelation.ImageAboveText;
            this.rbtn_SelectHistograms.DropDown += new System.EventHandler(this.rbtn_SelectHistograms_DropDown);
            // 
            // rGrp_LinearityPlot
            // 
            this.rGrp_LinearityPlot.ID = "rGrp_LinearityPlot";
            this.rGrp_LinearityPlot.Items.Add(this.rbtn_DisplayAs);
            this.rGrp_LinearityPlot.Items.Add(this.rbtn_TrendLine);
            this.rGrp_LinearityPlot.Text = "Linearity Plot";
            // 
            // rbtn_DisplayAs
            // 
            this.rbtn_DisplayAs.ID = "rbtn_DisplayAs";
            this.rbtn_DisplayAs.Items.Add(this.rGroup);
            this.rbtn_DisplayAs.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_DisplayAs.SmallImage")));
            this.rbtn_DisplayAs.Text = "Display As";
            this.rbtn_DisplayAs.DropDown += new System.EventHandler(this.rbtn_DisplayAs_DropDown);
            // 
            // rGroup
            // 
            this.rGroup.AllowAllButtonsUp = false;
            this.rGroup.ID = "rGroup";
            this.rGroup.Items.Add(this.rbtn_Linearity_DisplayAsRaw);
            this.rGroup.Items.Add(this.rbtn_Linearity_DisplayAsAvg);
            this.rGroup.Items.Add(this.rbtn_Linearity_DisplayAsMostFreq);
            // 
            // rbtn_Linearity_DisplayAsRaw
            // 
            this.rbtn_Linearity_DisplayAsRaw.ID = "rbtn_Linearity_DisplayAsRaw";
            this.rbtn_Linearity_DisplayAsRaw.Text = "Raw Data";
            this.rbtn_Linearity_DisplayAsRaw.PressedChanged += new System.EventHandler(this.rbtn_Linearity_DisplayAsRaw_PressedChanged);
            // 
            // rbtn_Linearity_DisplayAsAvg
            // 
            this.rbtn_Linearity_DisplayAsAvg.ID = "rbtn_Linearity_DisplayAsAvg";
            this.rbtn_Linearity_DisplayAsAvg.Text = "Average Data";
            this.rbtn_Linearity_DisplayAsAvg.PressedChanged += new System.EventHandler(this.rbtn_Linearity_DisplayAsAvg_PressedChanged);
            // 
            // rbtn_Linearity_DisplayAsMostFreq
            // 
            this.rbtn_Linearity_DisplayAsMostFreq.ID = "rbtn_Linearity_DisplayAsMostFreq";
            this.rbtn_Linearity_DisplayAsMostFreq.Text = "Most Frequent";
            this.rbtn_Linearity_DisplayAsMostFreq.PressedChanged += new System.EventHandler(this.rbtn_Linearity_DisplayAsMostFreq_PressedChanged);
            // 
            // rbtn_TrendLine
            // 
            this.rbtn_TrendLine.ID = "rbtn_TrendLine";
            this.rbtn_TrendLine.Items.Add(this.rbtnGroup_LinearityPlot_AddTrendLine);
            this.rbtn_TrendLine.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_TrendLine.SmallImage")));
            this.rbtn_TrendLine.Text = "Add Trendline";
            this.rbtn_TrendLine.DropDown += new System.EventHandler(this.rbtn_TrendLine_DropDown);
            // 
            // rbtnGroup_LinearityPlot_AddTrendLine
            // 
            this.rbtnGroup_LinearityPlot_AddTrendLine.AllowAllButtonsUp = false;
            this.rbtnGroup_LinearityPlot_AddTrendLine.ID = "rbtnGroup_LinearityPlot_AddTrendLine";
            this.rbtnGroup_LinearityPlot_AddTrendLine.Items.Add(this.rbtn_LinearityTrendline_None);
            this.rbtnGroup_LinearityPlot_AddTrendLine.Items.Add(this.rbtn_LinearityTrendline_Linear);
            this.rbtnGroup_LinearityPlot_AddTrendLine.Items.Add(this.rbtn_LinearityTrendline_Polynomial);
            // 
            // rbtn_LinearityTrendline_None
            // 
            this.rbtn_LinearityTrendline_None.ID = "rbtn_LinearityTrendline_None";
            this.rbtn_LinearityTrendline_None.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_LinearityTrendline_None.SmallImage")));
            this.rbtn_LinearityTrendline_None.Text = "None";
            this.rbtn_LinearityTrendline_None.PressedChanged += new System.EventHandler(this.rbtn_LinearityTrendline_None_PressedChanged);
            // 
            // rbtn_LinearityTrendline_Linear
            // 
            this.rbtn_LinearityTrendline_Linear.ID = "rbtn_LinearityTrendline_Linear";
            this.rbtn_LinearityTrendline_Linear.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_LinearityTrendline_Linear.SmallImage")));
            this.rbtn_LinearityTrendline_Linear.Text = "Linear";
            this.rbtn_LinearityTrendline_Linear.PressedChanged += new System.EventHandler(this.rbtn_LinearityTrendline_Linear_PressedChanged);
            // 
            // rbtn_LinearityTrendline_Polynomial
            // 
            this.rbtn_LinearityTrendline_Polynomial.ID = "rbtn_LinearityTrendline_Polynomial";
            this.rbtn_LinearityTrendline_Polynomial.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_LinearityTrendline_Polynomial.SmallImage")));
            this.rbtn_LinearityTrendline_Polynomial.Text = "Polynomial";
            this.rbtn_LinearityTrendline_Polynomial.PressedChanged += new System.EventHandler(this.rbtn_LinearityTrendline_Polynomial_PressedChanged);
            // 
            // rGrp_pSpec
            // 
            this.rGrp_pSpec.ID = "rGrp_pSpec";
            this.rGrp_pSpec.Items.Add(this.rbtn_pSpec_SelectTags);
            this.rGrp_pSpec.Items.Add(this.rbtn_pSpec_ResetZoom);
            this.rGrp_pSpec.Items.Add(this.rbtn_pSpec_AdjustResolution);
            this.rGrp_pSpec.Items.Add(this.rbtnSplit_pSpec_XAxis);
            this.rGrp_pSpec.Items.Add(this.rbtn_pSpec_DisplayTrackBar);
            this.rGrp_pSpec.Text = "Power Spectrum";
            // 
            // rbtn_pSpec_SelectTags
            // 
            this.rbtn_pSpec_SelectTags.ID = "rbtn_pSpec_SelectTags";
            this.rbtn_pSpec_SelectTags.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_pSpec_SelectTags.SmallImage")));
            this.rbtn_pSpec_SelectTags.Text = "Select Tags";
            this.rbtn_pSpec_SelectTags.DropDown += new System.EventHandler(this.rbtn_pSpec_SelectTags_DropDown);
            // 
            // rbtn_pSpec_ResetZoom
            // 
            this.rbtn_pSpec_ResetZoom.ID = "rbtn_pSpec_ResetZoom";
            this.rbtn_pSpec_ResetZoom.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_pSpec_ResetZoom.SmallImage")));
            this.rbtn_pSpec_ResetZoom.Text = "Reset Zoom";
            this.rbtn_pSpec_ResetZoom.Click += new System.EventHandler(this.rbtn_pSpec_ResetZoom_Click);
            // 
            // rbtn_pSpec_AdjustResolution
            // 
            this.rbtn_pSpec_AdjustResolution.ID = "rbtn_pSpec_AdjustResolution";
            this.rbtn_pSpec_AdjustResolution.Items.Add(this.rbtnGroup_pSpec_Resolution);
            this.rbtn_pSpec_AdjustResolution.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_pSpec_AdjustResolution.SmallImage")));
            this.rbtn_pSpec_AdjustResolution.Text = "Adjust Resolution";
            this.rbtn_pSpec_AdjustResolution.DropDown += new System.EventHandler(this.rbtn_pSpec_AdjustResolution_DropDown);
            // 
            // rbtnGroup_pSpec_Resolution
            // 
            this.rbtnGroup_pSpec_Resolution.AllowAllButtonsUp = false;
            this.rbtnGroup_pSpec_Resolution.ID = "rbtnGroup_pSpec_Resolution";
            this.rbtnGroup_pSpec_Resolution.Items.Add(this.rbtn_pSpec_Resolution_VeryLow);
            this.rbtnGroup_pSpec_Resolution.Items.Add(this.rbtn_pSpec_Resolution_Low);
            this.rbtnGroup_pSpec_Resolution.Items.Add(this.rbtn_pSpec_Resolution_Medium);
            this.rbtnGroup_pSpec_Resolution.Items.Add(this.rbtn_pSpec_Resolution_High);
            this.rbtnGroup_pSpec_Resolution.Items.Add(this.rbtn_pSpec_Resolution_VeryHigh);
            this.rbtnGroup_pSpec_Resolution.Items.Add(this.rbtn_pSpec_Resolution_UltraHigh);
            // 
            // rbtn_pSpec_Resolution_VeryLow
            // 
            this.rbtn_pSpec_Resolution_VeryLow.ID = "rbtn_pSpec_Resolution_VeryLow";
            this.rbtn_pSpec_Resolution_VeryLow.Tag = "0";
            this.rbtn_pSpec_Resolution_VeryLow.Text = "Very Low";
            this.rbtn_pSpec_Resolution_VeryLow.PressedChanged += new System.EventHandler(this.rbtn_pSpec_ChangeResolution);
            // 
            // rbtn_pSpec_Resolution_Low
            // 
            this.rbtn_pSpec_Resolution_Low.ID = "rbtn_pSpec_Resolution_Low";
            this.rbtn_pSpec_Resolution_Low.Tag = "1";
            this.rbtn_pSpec_Resolution_Low.Text = "Low";
            this.rbtn_pSpec_Resolution_Low.PressedChanged += new System.EventHandler(this.rbtn_pSpec_ChangeResolution);
            // 
            // rbtn_pSpec_Resolution_Medium
            // 
            this.rbtn_pSpec_Resolution_Medium.ID = "rbtn_pSpec_Resolution_Medium";
            this.rbtn_pSpec_Resolution_Medium.Tag = "2";
            this.rbtn_pSpec_Resolution_Medium.Text = "Medium (Default)";
            this.rbtn_pSpec_Resolution_Medium.PressedChanged += new System.EventHandler(this.rbtn_pSpec_ChangeResolution);
            // 
            // rbtn_pSpec_Resolution_High
            // 
            this.rbtn_pSpec_Resolution_High.ID = "rbtn_pSpec_Resolution_High";
            this.rbtn_pSpec_Resolution_High.Tag = "3";
            this.rbtn_pSpec_Resolution_High.Text = "High";
            this.rbtn_pSpec_Resolution_High.PressedChanged += new System.EventHandler(this.rbtn_pSpec_ChangeResolution);
            // 
            // rbtn_pSpec_Resolution_VeryHigh
            // 
            this.rbtn_pSpec_Resolution_VeryHigh.ID = "rbtn_pSpec_Resolution_VeryHigh";
            this.rbtn_pSpec_Resolution_VeryHigh.Tag = "4";
            this.rbtn_pSpec_Resolution_VeryHigh.Text = "Very High";
            this.rbtn_pSpec_Resolution_VeryHigh.PressedChanged += new System.EventHandler(this.rbtn_pSpec_ChangeResolution);
            // 
            // rbtn_pSpec_Resolution_UltraHigh
            // 
            this.rbtn_pSpec_Resolution_UltraHigh.ID = "rbtn_pSpec_Resolution_UltraHigh";
            this.rbtn_pSpec_Resolution_UltraHigh.Tag = "5";
            this.rbtn_pSpec_Resolution_UltraHigh.Text = "Ultra High";
            this.rbtn_pSpec_Resolution_UltraHigh.PressedChanged += new System.EventHandler(this.rbtn_pSpec_ChangeResolution);
            // 
            // rbtnSplit_pSpec_XAxis
            // 
            this.rbtnSplit_pSpec_XAxis.ID = "rbtnSplit_pSpec_XAxis";
            this.rbtnSplit_pSpec_XAxis.Items.Add(this.rbtn_pSpec_DisplayXAxis);
            this.rbtnSplit_pSpec_XAxis.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtnSplit_pSpec_XAxis.SmallImage")));
            this.rbtnSplit_pSpec_XAxis.Text = "Display X-Axis As";
            this.rbtnSplit_pSpec_XAxis.DropDown += new System.EventHandler(this.rbtnSplit_pSpec_XAxis_DropDown);
            // 
            // rbtn_pSpec_DisplayXAxis
            // 
            this.rbtn_pSpec_DisplayXAxis.AllowAllButtonsUp = false;
            this.rbtn_pSpec_DisplayXAxis.ID = "rbtn_pSpec_DisplayXAxis";
            this.rbtn_pSpec_DisplayXAxis.Items.Add(this.rbtn_pSpec_DisplayAs_Time);
            this.rbtn_pSpec_DisplayXAxis.Items.Add(this.rbtn_pSpec_DisplayAs_Freq);
            // 
            // rbtn_pSpec_DisplayAs_Time
            // 
            this.rbtn_pSpec_DisplayAs_Time.ID = "rbtn_pSpec_DisplayAs_Time";
            this.rbtn_pSpec_DisplayAs_Time.Text = "Time Period";
            this.rbtn_pSpec_DisplayAs_Time.PressedChanged += new System.EventHandler(this.rbtn_pSpec_DisplayAs_Time_PressedChanged);
            // 
            // rbtn_pSpec_DisplayAs_Freq
            // 
            this.rbtn_pSpec_DisplayAs_Freq.ID = "rbtn_pSpec_DisplayAs_Freq";
            this.rbtn_pSpec_DisplayAs_Freq.Text = "Frequency";
            this.rbtn_pSpec_DisplayAs_Freq.PressedChanged += new System.EventHandler(this.rbtn_pSpec_DisplayAs_Freq_PressedChanged);
            // 
            // rbtn_pSpec_DisplayTrackBar
            // 
            this.rbtn_pSpec_DisplayTrackBar.ID = "rbtn_pSpec_DisplayTrackBar";
            this.rbtn_pSpec_DisplayTrackBar.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_pSpec_DisplayTrackBar.SmallImage")));
            this.rbtn_pSpec_DisplayTrackBar.Text = "Display Trackbar";
            this.rbtn_pSpec_DisplayTrackBar.PressedChanged += new System.EventHandler(this.rbtn_pSpec_DisplayTrackBar_PressedChanged);
            // 
            // rGrp_Correlation
            // 
            this.rGrp_Correlation.ID = "rGrp_Correlation";
            this.rGrp_Correlation.Items.Add(this.rbtn_Correlation_AddPairs);
            this.rGrp_Correlation.Items.Add(this.rbtn_Correlation_RemovePair);
            this.rGrp_Correlation.Items.Add(this.rbtn_Correlation_ResetZoom);
            this.rGrp_Correlation.Text = "Correlation";
            // 
            // rbtn_Correlation_AddPairs
            // 
            this.rbtn_Correlation_AddPairs.ID = "rbtn_Correlation_AddPairs";
            this.rbtn_Correlation_AddPairs.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Correlation_AddPairs.SmallImage")));
            this.rbtn_Correlation_AddPairs.Text = "Add Correlation Pairs";
            this.rbtn_Correlation_AddPairs.Click += new System.EventHandler(this.rbtn_Correlation_AddPairs_Click);
            // 
            // rbtn_Correlation_RemovePair
            // 
            this.rbtn_Correlation_RemovePair.ID = "rbtn_Correlation_RemovePair";
            this.rbtn_Correlation_RemovePair.Items.Add(this.rbtn_CorrelationRemovePairsGroup);
            this.rbtn_Correlation_RemovePair.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Correlation_RemovePair.SmallImage")));
            this.rbtn_Correlation_RemovePair.Text = "Remove Pairs";
            this.rbtn_Correlation_RemovePair.DropDown += new System.EventHandler(this.rbtn_Correlation_RemovePair_DropDown);
            // 
            // rbtn_CorrelationRemovePairsGroup
            // 
            this.rbtn_CorrelationRemovePairsGroup.ID = "rbtn_CorrelationRemovePairsGroup";
            // 
            // rbtn_Correlation_ResetZoom
            // 
            this.rbtn_Correlation_ResetZoom.ID = "rbtn_Correlation_ResetZoom";
            this.rbtn_Correlation_ResetZoom.SmallImage = ((System.Drawing.Image)(resources.GetObject("rbtn_Correlation_ResetZoom.SmallImage")));
            this.rbtn_Correlation_ResetZoom.Text = "Reset Zoom";
            this.rbtn_Correlation_ResetZoom.Click += new System.EventHandler(this.rbtn_Correlation_ResetZoom_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.split_TopBottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 140);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(997, 450);
            this.panel1.TabIndex = 1;
            // 
            // split_TopBottom
            // 
            this.split_TopBottom.Location = new System.Drawing.Point(6, 0);
            this.split_TopBottom.Name = "split_TopBottom";
            this.split_TopBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.split_TopBottom.Panel1.Controls.Add(this.gb_StatTable);
            this.split_TopBottom.Panel1MinSize = 70;
            this.split_TopBottom.Panel2.Controls.Add(this.split_TopTrendToHistograms);
            this.split_TopBottom.Size = new System.Drawing.Size(935, 400);
            this.split_TopBottom.SplitterDistance = 94;
            this.split_TopBottom.TabIndex = 7;
            // 
            // gb_StatTable
            // 
            this.gb_StatTable.Controls.Add(this.dvg_Stats);
            this.gb_StatTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_StatTable.Location = new System.Drawing.Point(0, 0);
            this.gb_StatTable.Name = "gb_StatTable";
            this.gb_StatTable.Size = new System.Drawing.Size(935, 94);
            this.gb_StatTable.TabIndex = 2;
            this.gb_StatTable.TabStop = false;
            // 
            // dvg_Stats
            // 
            this.dvg_Stats.AllowUserToOrderColumns = true;
            this.dvg_Stats.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dvg_Stats.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dvg_Stats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvg_Stats.ContextMenuStrip = this.cMnu_StatisticsTableMenu;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dvg_Stats.DefaultCellStyle = dataGridViewCellStyle1;
            this.dvg_Stats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvg_Stats.Location = new System.Drawing.Point(3, 16);
            this.dvg_Stats.Name = "dvg_Stats";
            this.dvg_Stats.ReadOnly = true;
            this.dvg_Stats.RowHeadersVisible = false;
            this.dvg_Stats.Size = new System.Drawing.Size(929, 75);
            this.dvg_Stats.TabIndex = 1;
            // 
            // cMnu_StatisticsTableMenu
            // 
            this.cMnu_StatisticsTableMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnu_CopyTable});
            this.cMnu_StatisticsTableMenu.Name = "cMnu_StatisticsTableMenu";
            this.cMnu_StatisticsTableMenu.Size = new System.Drawing.Size(135, 26);
            // 
            // cmnu_CopyTable
            // 
            this.cmnu_CopyTable.Name = "cmnu_CopyTable";
            this.cmnu_CopyTable.Size = new System.Drawing.Size(134, 22);
            this.cmnu_CopyTable.Text = "Copy Table";
            this.cmnu_CopyTable.Click += new System.EventHandler(this.cmnu_CopyTable_Click);
            // 
            // split_TopTrendToHistograms
            // 
            this.split_TopTrendToHistograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_TopTrendToHistograms.Location = new System.Drawing.Point(0, 0);
            this.split_TopTrendToHistograms.Name = "split_TopTrendToHistograms";
            this.split_TopTrendToHistograms.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.split_TopTrendToHistograms.Panel1.Controls.Add(this.split_ProcDataToOtherTrends);
            this.split_TopTrendToHistograms.Panel2.Controls.Add(this.gb_Histogram);
            this.split_TopTrendToHistograms.Size = new System.Drawing.Size(935, 302);
            this.split_TopTrendToHistograms.SplitterDistance = 178;
            this.split_TopTrendToHistograms.TabIndex = 0;
            // 
            // split_ProcDataToOtherTrends
            // 
            this.split_ProcDataToOtherTrends.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_ProcDataToOtherTrends.Location = new System.Drawing.Point(0, 0);
            this.split_ProcDataToOtherTrends.Name = "split_ProcDataToOtherTrends";
            this.split_ProcDataToOtherTrends.Panel1.Controls.Add(this.gb_ProcData);
            this.split_ProcDataToOtherTrends.Panel2.Controls.Add(this.split_LinearityTo_pSpecAndCorrelation);
            this.split_ProcDataToOtherTrends.Size = new System.Drawing.Size(935, 178);
            this.split_ProcDataToOtherTrends.SplitterDistance = 310;
            this.split_ProcDataToOtherTrends.TabIndex = 0;
            // 
            // gb_ProcData
            // 
            this.gb_ProcData.Controls.Add(this.ProcDataTrend);
            this.gb_ProcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ProcData.Location = new System.Drawing.Point(0, 0);
            this.gb_ProcData.Name = "gb_ProcData";
            this.gb_ProcData.Padding = new System.Windows.Forms.Padding(5);
            this.gb_ProcData.Size = new System.Drawing.Size(310, 178);
            this.gb_ProcData.TabIndex = 5;
            this.gb_ProcData.TabStop = false;
            // 
            // split_LinearityTo_pSpecAndCorrelation
            // 
            this.split_LinearityTo_pSpecAndCorrelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_LinearityTo_pSpecAndCorrelation.Location = new System.Drawing.Point(0, 0);
            this.split_LinearityTo_pSpecAndCorrelation.Name = "split_LinearityTo_pSpecAndCorrelation";
            this.split_LinearityTo_pSpecAndCorrelation.Panel1.Controls.Add(this.split_LinearityToStiction);
            this.split_LinearityTo_pSpecAndCorrelation.Panel2.Controls.Add(this.split_pSpecToCorrelation);
            this.split_LinearityTo_pSpecAndCorrelation.Size = new System.Drawing.Size(621, 178);
            this.split_LinearityTo_pSpecAndCorrelation.SplitterDistance = 205;
            this.split_LinearityTo_pSpecAndCorrelation.TabIndex = 0;
            // 
            // split_LinearityToStiction
            // 
            this.split_LinearityToStiction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_LinearityToStiction.Location = new System.Drawing.Point(0, 0);
            this.split_LinearityToStiction.Name = "split_LinearityToStiction";
            this.split_LinearityToStiction.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.split_LinearityToStiction.Panel1.Controls.Add(this.gb_PVvsCOPlot);
            this.split_LinearityToStiction.Panel2.Controls.Add(this.gb_Stiction);
            this.split_LinearityToStiction.Panel2MinSize = 100;
            this.split_LinearityToStiction.Size = new System.Drawing.Size(205, 178);
            this.split_LinearityToStiction.SplitterDistance = 74;
            this.split_LinearityToStiction.TabIndex = 0;
            // 
            // gb_PVvsCOPlot
            // 
            this.gb_PVvsCOPlot.Controls.Add(this.plot_LinearityPVCO);
            this.gb_PVvsCOPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_PVvsCOPlot.Location = new System.Drawing.Point(0, 0);
            this.gb_PVvsCOPlot.Name = "gb_PVvsCOPlot";
            this.gb_PVvsCOPlot.Size = new System.Drawing.Size(205, 74);
            this.gb_PVvsCOPlot.TabIndex = 2;
            this.gb_PVvsCOPlot.TabStop = false;
            // 
            // plot_LinearityPVCO
            // 
            this.plot_LinearityPVCO.DisplayPVas = JalsaLia.LinearityPlot.DisplayAs.RawPVData;
            this.plot_LinearityPVCO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot_LinearityPVCO.Location = new System.Drawing.Point(3, 16);
            this.plot_LinearityPVCO.Name = "plot_LinearityPVCO";
            this.plot_LinearityPVCO.Size = new System.Drawing.Size(199, 55);
            this.plot_LinearityPVCO.TabIndex = 1;
            this.plot_LinearityPVCO.TrendLine = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Point;
            // 
            // gb_Stiction
            // 
            this.gb_Stiction.Controls.Add(this.pnl_StictionCalculation);
            this.gb_Stiction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Stiction.Location = new System.Drawing.Point(0, 0);
            this.gb_Stiction.Name = "gb_Stiction";
            this.gb_Stiction.Size = new System.Drawing.Size(205, 100);
            this.gb_Stiction.TabIndex = 5;
            this.gb_Stiction.TabStop = false;
            // 
            // pnl_StictionCalculation
            // 
            this.pnl_StictionCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_StictionCalculation.Location = new System.Drawing.Point(3, 16);
            this.pnl_StictionCalculation.Name = "pnl_StictionCalculation";
            this.pnl_StictionCalculation.Size = new System.Drawing.Size(199, 81);
            this.pnl_StictionCalculation.TabIndex = 0;
            // 
            // split_pSpecToCorrelation
            // 
            this.split_pSpecToCorrelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_pSpecToCorrelation.Location = new System.Drawing.Point(0, 0);
            this.split_pSpecToCorrelation.Name = "split_pSpecToCorrelation";
            this.split_pSpecToCorrelation.Panel1.Controls.Add(this.gb_pSpec);
            this.split_pSpecToCorrelation.Panel2.Controls.Add(this.gb_Correlation);
            this.split_pSpecToCorrelation.Size = new System.Drawing.Size(412, 178);
            this.split_pSpecToCorrelation.SplitterDistance = 136;
            this.split_pSpecToCorrelation.TabIndex = 0;
            // 
            // gb_pSpec
            // 
            this.gb_pSpec.Controls.Add(this.powerSpectrum1);
            this.gb_pSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_pSpec.Location = new System.Drawing.Point(0, 0);
            this.gb_pSpec.Name = "gb_pSpec";
            this.gb_pSpec.Size = new System.Drawing.Size(136, 178);
            this.gb_pSpec.TabIndex = 1;
            this.gb_pSpec.TabStop = false;
            // 
            // powerSpectrum1
            // 
            this.powerSpectrum1.AllDataTags = null;
            this.powerSpectrum1.DisplayMode = JalsaLia.PowerSpectrum.DisplayModes.Frequency;
            this.powerSpectrum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powerSpectrum1.Location = new System.Drawing.Point(3, 16);
            this.powerSpectrum1.Name = "powerSpectrum1";
            this.powerSpectrum1.NoneSelectedText = "Please Specify a Data Tag";
            this.powerSpectrum1.Resolution = 2;
            this.powerSpectrum1.Size = new System.Drawing.Size(130, 159);
            this.powerSpectrum1.TabIndex = 0;
            this.powerSpectrum1.Text = "powerSpectrum1";
            this.powerSpectrum1.TimeUnit = JalsaLia.PowerSpectrum.TimeUnits.Minutes;
            // 
            // gb_Correlation
            // 
            this.gb_Correlation.Controls.Add(this.correlation1);
            this.gb_Correlation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Correlation.Location = new System.Drawing.Point(0, 0);
            this.gb_Correlation.Name = "gb_Correlation";
            this.gb_Correlation.Size = new System.Drawing.Size(272, 178);
            this.gb_Correlation.TabIndex = 0;
            this.gb_Correlation.TabStop = false;
            // 
            // correlation1
            // 
            this.correlation1.DefaultTimeDelay = -1;
            this.correlation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correlation1.Location = new System.Drawing.Point(3, 16);
            this.correlation1.myTimeUnits = null;
            this.correlation1.Name = "correlation1";
            this.correlation1.Size = new System.Drawing.Size(266, 159);
            this.correlation1.TabIndex = 0;
            this.correlation1.Text = "correlation1";
            this.correlation1.TimeUnit = JalsaLia.Correlation.TimeUnits.Seconds;
            // 
            // gb_Histogram
            // 
            this.gb_Histogram.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gb_Histogram.Controls.Add(this.pnl_Histograms);
            this.gb_Histogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Histogram.Location = new System.Drawing.Point(0, 0);
            this.gb_Histogram.Name = "gb_Histogram";
            this.gb_Histogram.Size = new System.Drawing.Size(935, 120);
            this.gb_Histogram.TabIndex = 0;
            this.gb_Histogram.TabStop = false;
            // 
            // pnl_Histograms
            // 
            this.pnl_Histograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Histograms.Location = new System.Drawing.Point(3, 16);
            this.pnl_Histograms.Name = "pnl_Histograms";
            this.pnl_Histograms.Size = new System.Drawing.Size(929, 101);
            this.pnl_Histograms.TabIndex = 0;
            this.pnl_Histograms.Resize += new System.EventHandler(this.pnl_Histograms_Resize);
            // 
            // ProcDataTrend
            // 
            this.ProcDataTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcDataTrend.Location = new System.Drawing.Point(5, 18);
            this.ProcDataTrend.Name = "ProcDataTrend";
            this.ProcDataTrend.Size = new System.Drawing.Size(300, 155);
            this.ProcDataTrend.TabIndex = 0;
            this.ProcDataTrend.Text = "trend1";
            this.ProcDataTrend.TimeUnit = JalsaLia.Trend.TimeUnits.Minutes;
            // 
            // Page2_Statistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.c1Ribbon1);
            this.Name = "Page2_Statistics";
            this.Size = new System.Drawing.Size(997, 590);
            this.VisibleChanged += new System.EventHandler(this.Page2_Statistics_VisibleChanged_1);
            this.Resize += new System.EventHandler(this.Page2_Statistics_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.split_TopBottom.Panel1.ResumeLayout(false);
            this.split_TopBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_TopBottom)).EndInit();
            this.split_TopBottom.ResumeLayout(false);
            this.gb_StatTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvg_Stats)).EndInit();
            this.cMnu_StatisticsTableMenu.ResumeLayout(false);
            this.split_TopTrendToHistograms.Panel1.ResumeLayout(false);
            this.split_TopTrendToHistograms.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_TopTrendToHistograms)).EndInit();
            this.split_TopTrendToHistograms.ResumeLayout(false);
            this.split_ProcDataToOtherTrends.Panel1.ResumeLayout(false);
            this.split_ProcDataToOtherTrends.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_ProcDataToOtherTrends)).EndInit();
            this.split_ProcDataToOtherTrends.ResumeLayout(false);
            this.gb_ProcData.ResumeLayout(false);
            this.split_LinearityTo_pSpecAndCorrelation.Panel1.ResumeLayout(false);
            this.split_LinearityTo_pSpecAndCorrelation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_LinearityTo_pSpecAndCorrelation)).EndInit();
            this.split_LinearityTo_pSpecAndCorrelation.ResumeLayout(false);
            this.split_LinearityToStiction.Panel1.ResumeLayout(false);
            this.split_LinearityToStiction.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_LinearityToStiction)).EndInit();
            this.split_LinearityToStiction.ResumeLayout(false);
            this.gb_PVvsCOPlot.ResumeLayout(false);
            this.gb_Stiction.ResumeLayout(false);
            this.split_pSpecToCorrelation.Panel1.ResumeLayout(false);
            this.split_pSpecToCorrelation.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split_pSpecToCorrelation)).EndInit();
            this.split_pSpecToCorrelation.ResumeLayout(false);
            this.gb_pSpec.ResumeLayout(false);
            this.gb_Correlation.ResumeLayout(false);
            this.gb_Histogram.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
