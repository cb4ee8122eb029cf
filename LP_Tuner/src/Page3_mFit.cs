/*
 * Fits process models to windows of the recorded PV and CO data, one spreadsheet row per window,
 * each with an mFitDataTag that fits on its own thread, and averages finished windows into a
 * composite model. Fits report through Fits_StatusChanged, which has ModelFitStatusUpdate rewrite
 * the row and PopulatePesgo redraw the chart on the UI thread; update_aggregate then refreshes the
 * composite, Static.windowData and OkToGoToNextStep. The chart's two bars, the time cells and
 * curWindStart/curWindEnd all describe the selected row's window. Code that writes cells sets
 * SpinTypeFlag so sht1_CellChanged ignores it, and LinkWithCoordinator must run before the first
 * showing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1SuperTooltip;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using JalsaLia;
using JalsaLia.ModelFit;
using JalsaLia.Enums.Modeling;
using TunerCommBase;
using TunerCommBase.Coordination;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using System.Drawing;
using System.Xml;
using C1.Win.C1Ribbon;
using CalroDor_Logging;
using System.Threading;

namespace LP_Tuner
{
    /// <summary>
    /// Page3_mFit is the Model FIT screen of the LoopPro Tuner, it allows you to 
    /// first define the model you wish to fit
    /// </summary>
    public partial class Page3_mFit : UserControl, ItunerPanel, IXMLSaveRestore
    {

        /// <summary>
        /// One logger shared by all instances; it records exceptions from fits, restores, cell
        /// edits, live data updates and plot export or printing.
        /// </summary>
        private static readonly Logger errorLog = new Logger(typeof(Page3_mFit));

        /// <summary>
        /// One fit per data row: fits[i] belongs to sheet row i and its Tag holds i, which
        /// Add_New_Window sets and Remove_Window renumbers. The sheet ends with one extra row, the
        /// add-window row, which has no fit, so loops over rows stop at RowCount - 1.
        /// </summary>
        private List<mFitDataTag> fits = new List<mFitDataTag>();
        /// <summary>
        /// Shared session data, configuration and naming info handed over by LinkWithCoordinator;
        /// they stay null until then, and Visible, FpSpread1_Resize (which returns early on a null
        /// Static) and most handlers read them.
        /// </summary>
        private StaticData Static;
        private ConfigData Config;
        private MFGInfo mfg;
        /// <summary>
        /// Cell types created once in the constructor and shared by every row that uses them;
        /// FpSpread1_Resize swaps their pictures between small, medium and large sets as the row
        /// height changes, which updates all those rows at once.
        /// </summary>
        private myButton CellTypeZoom;
        private myButton CellTypePlus;
        private myButton CellTypeMinus;
        private myCheckBox CellTypeSelect;
        private myButton CellTypeFitComplete;
        private myButton CellTypeReadyToFit;
        private myButton CellTypeFitting;
        private myButton CellTypeError;
        private myNumberCellType CellTypeNumber;
        /// <summary>
        /// Set by Edit_SpinUp or Edit_SpinDown after one spin step; while set, further spin clicks
        /// are ignored and Fits_StatusChanged skips rewriting rows, until tmrSpinRefresh_Tick
        /// applies the change to the fit and clears it.
        /// </summary>
        private bool pSpinUpdate = false;
        /// <summary>
        /// Raised around cell writes made by the code itself, so sht1_CellChanged returns at once
        /// instead of treating the write as a user edit; each writer lowers it again afterwards.
        /// </summary>
        private bool SpinTypeFlag = false;
        /// <summary>
        /// Column layout: 0 fit status button (fitCol), 1 zoom toggle (zoomCol), 2 use-in-composite
        /// check box (baseCol - 1), 3 add/remove button (baseCol), 4 start time, 5 end time, 6
        /// status, then one column per model parameter starting at 7, and finally R2 and two
        /// deviation columns.
        /// </summary>
        private const int baseCol = 3;
        private const int zoomCol = 1;
        private const int fitCol = 0;
        /// <summary>
        /// Count of windows, kept equal to fits.Count by Add_New_Window and Remove_Window and set
        /// to zero by Reset; several loops run to nFits rather than fits.Count.
        /// </summary>
        private int nFits = 0;
        /// <summary>
        /// Time formats for the date cells; the one with the date is used once the data spans more
        /// than one calendar day.
        /// </summary>
        private string timeFormatWDate = "MMM-dd hh:mm:ss tt";
        private string timeFormat = "hh:mm:ss tt";
        private DateTimeCellType dtCellType;
        /// <summary>
        /// True while the chart is zoomed to the selected window through the zoom column or the
        /// Zoom button; it decides whether a finished bar drag re-zooms and which text the Zoom
        /// button shows.
        /// </summary>
        private bool currentlyZoomed = false;
        /// <summary>
        /// Index of the selected data row, or -1 for none. Handlers such as the trend mouse-up, the
        /// spin timer and the ribbon fit button index fits with it, so they expect at least one
        /// window to exist.
        /// </summary>
        private int SelectedRow = -1;
        /// <summary>
        /// Sample indices into Static.PV of the selected window's start and end bars.
        /// Set_Window_Index keeps them inside the data and at least 9 samples apart; Add_New_Window
        /// uses them as the range of a new window.
        /// </summary>
        private int curWindStart = -1;
        private int curWindEnd = -1;
        /// <summary>
        /// Delegate list behind the NextOk_Changed event; the add and remove accessors update it
        /// with a compare-and-swap loop.
        /// </summary>
        private EventHandler nextOkChanged;
        /// <summary>
        /// DisplayTimeUnits chooses the time unit of the parameter images in the headers and
        /// composite labels; DataTagTimeUnits follows the data's own units when time is a plain
        /// number and is Null otherwise.
        /// </summary>
        private JalsaLia.ModelFit.TimeUnits DisplayTimeUnits;
        private JalsaLia.ModelFit.TimeUnits DataTagTimeUnits;
        /// <summary>
        /// The Fit tab taken from the designer ribbon; the ribbon itself is disposed in the
        /// constructor and the tab is handed out through RibbonTab.
        /// </summary>
        private C1.Win.C1Ribbon.RibbonTab myRTab = null;
        /// <summary>
        /// mClose is 0 when the pointer is near the start bar, 1 near the end bar and -1 otherwise,
        /// as decided by trend1_MouseMove; mDragging is raised on mouse-down only when mClose is
        /// not -1 and lowered on mouse-up.
        /// </summary>
        private bool mDragging = false;
        private int mClose = -1;
        private bool startup = true;
        /// <summary>
        /// While true, new windows are not fitted automatically and SetCurrentModelType reapplies
        /// the model even if it has not changed, so saved windows can be rebuilt without refitting
        /// them.
        /// </summary>
        private bool restoring = false;
        /// <summary>
        /// Backing value of OkToGoToNextStep; Restore and RestoreFromXml set it directly, which
        /// raises no NextOk_Changed event.
        /// </summary>
        private bool nextOk = false;
        /// <summary>
        /// True until the page has been built once after a new session or restore; the next showing
        /// then runs the full initialization instead of just reapplying display settings.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// Text of the cell the user last entered, put back when a non-numeric value is typed into
        /// a parameter cell.
        /// </summary>
        private string saveCell;
        /// <summary>
        /// Created once in the constructor so fp_EditModeOn attaches the same delegate instances to
        /// each editor.
        /// </summary>
        private FarPoint.Win.SpinUpEventHandler SpinUpHandler;
        private FarPoint.Win.SpinDownEventHandler SpinDownHandler;
        private double sKp, sTaup, sThetap;
        /// <summary>
        /// Mean R2 of the windows in the composite, or 0 when none are; published as
        /// AggregateRSquared and Static.AggregateRSquared.
        /// </summary>
        private double _aRSquared = 0;
        /// <summary>
        /// Empty cell type put into the add/remove column of every unselected row, so only the
        /// selected row shows the remove button.
        /// </summary>
        private EmptyCellType c = new EmptyCellType();
        /// <summary>
        /// Thread running the current chart zoom animation; pesgoSwoop aborts a still-running one
        /// before starting the next, so only one animation moves the axes at a time.
        /// </summary>
        private Thread swoopThread = null;
        /// <summary>
        /// Warning level last shown on the composite box (0 none, 1 dead time, 2 time constant, 3
        /// gain sign); the box only restarts its flash when the level changes.
        /// </summary>
        private int currentErrorLevel = 0;
        /// <summary>
        /// Composite label, value and warning icon for parameters 0 to 4, filled in the constructor
        /// in parameter order so parameter i maps to slot i.
        /// </summary>
        private Label[] CompositeParamImages;
        private FlashyLabel[] CompositeParamValues;
        /// <summary>
        /// One progress-bar cell type shared by every row that is fitting;
        /// tmrProgressBarUpdate_Tick sets its range to 0..20.
        /// </summary>
        private ProgressCellType pbCellType = new ProgressCellType();
        private PictureBox[] CompositeParamErrors;
        /// <summary>
        /// nParams comes from the model's parameter images in SetCompositeModelLabels and nColumns
        /// is 10 + nParams, 13 for a three-parameter model; 10 is only the value before the first
        /// call.
        /// </summary>
        private int nParams = 0;
        private int nColumns = 10;
       
        /// <summary>
        /// Builds the designer controls, styles the chart, creates the shared cell types, wires
        /// spreadsheet, timer and mouse events, takes the ribbon tab out of the local ribbon and
        /// fits the chart under the composite box.
        /// </summary>
        public Page3_mFit()
        {
            InitializeComponent();

            trend1.PeGrid.LineControl = GridLineControl.None;
            trend1.PeColor.Desk = System.Drawing.Color.Black;
            trend1.PeColor.GraphBackground = System.Drawing.Color.Black;
            trend1.PeColor.GraphForeground = System.Drawing.Color.DarkGray;
            trend1.PeColor.Text = System.Drawing.Color.White;
            trend1.PeColor.Shadow = System.Drawing.Color.Black;
            trend1.PeConfigure.CacheBmp = true;
            trend1.PeString.XAxisLabel = "Time";
            trend1.PeGrid.LineControl = GridLineControl.Both;
            trend1.PeGrid.Style = GridStyle.Dot;
            FpSpread1.TextTipPolicy = TextTipPolicy.Fixed;
            FpSpread1.SetCursor(CursorType.GrayArea, System.Windows.Forms.Cursors.Arrow);
            trend1.PeAnnotation.Show = true;
            CellTypeSelect = new myCheckBox();
            CellTypeSelect.Caption = "";
            CellTypeZoom = new myButton();
            CellTypeZoom.TwoState = true;
            CellTypePlus = new myButton();
            CellTypeMinus = new myButton();
            CellTypeReadyToFit = new myButton();
            dtCellType = new DateTimeCellType();
            dtCellType.DateTimeFormat = DateTimeFormat.UserDefined;
            dtCellType.UserDefinedFormat = timeFormat;
            CellTypeReadyToFit.Picture = windowFitIcons.Yellow_Check_Small;
            CellTypeFitting = new myButton();
            CellTypeFitting.Picture = windowFitIcons.Gray_Clock_Small;
            CellTypeFitComplete = new myButton();
            CellTypeFitComplete.Picture = windowFitIcons.GreenCheck_Small;
            CellTypeError = new myButton();
            CellTypeError.Picture = windowFitIcons.Error_Small;
            FpSpread1.ScrollTipPolicy = FarPoint.Win.Spread.ScrollTipPolicy.Vertical;
            trend1.MouseDown += new MouseEventHandler(trend1_MouseDown);
            trend1.MouseMove += new MouseEventHandler(trend1_MouseMove);
            trend1.MouseUp += new MouseEventHandler(trend1_MouseUp);
            // Chart zooming starts off; trend1_MouseMove turns it on only when the pointer is away
            // from both bars, so a press on a bar starts a bar drag instead of a zoom box.
            trend1.PeUserInterface.Allow.Zooming = AllowZooming.None;
            SpinUpHandler = new FarPoint.Win.SpinUpEventHandler(Edit_SpinUp);
            SpinDownHandler = new FarPoint.Win.SpinDownEventHandler(Edit_SpinDown);
            FpSpread1.ButtonClicked += new EditorNotifyEventHandler(FpSpread1_ButtonClicked);
            FpSpread1.CellClick += new CellClickEventHandler(FpSpread1_CellClick);
            FpSpread1.EnterCell += new EnterCellEventHandler(FpSpread1_EnterCell);
            sht1.CellChanged += new SheetViewEventHandler(sht1_CellChanged);
            FpSpread1.EditModeOn += new EventHandler(fp_EditModeOn);
            tmrSpinRefresh.Tick += new EventHandler(tmrSpinRefresh_Tick);
            FpSpread1.TextTipFetch += new TextTipFetchEventHandler(FpSpread1_TextTipFetch);
            FpSpread1.MouseMove += new MouseEventHandler(FpSpread1_MouseMove);
            FpSpread1.Resize += new EventHandler(FpSpread1_Resize);
            tmrProgressBarUpdate.Tick += new EventHandler(tmrProgressBarUpdate_Tick);

            // The tab is kept in myRTab for the RibbonTab property before the local ribbon is
            // emptied and disposed.
            myRTab = rtFit;
            this.c1Ribbon1.Tabs.Clear();
            this.c1Ribbon1.Dispose();

            // With the ribbon gone the composite box moves to the top of the panel and the chart
            // takes the rest of it, 2 pixels below the box.
            this.gb_CompositeModel.Location = new System.Drawing.Point(3, 0);
            this.trend1.Height = splitContainer2.Panel1.ClientRectangle.Height - this.gb_CompositeModel.Height;
            this.trend1.Top = this.gb_CompositeModel.Height + 2;

            trend1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            // These arrays let SetCompositeModelLabels and update_aggregate address the composite
            // labels by parameter index.
            this.CompositeParamValues = new FlashyLabel[] { lbl_Param0_Value, lbl_Param1_Value, lbl_Param2_Value, lbl_Param3_Value, lbl_Param4_Value };
            this.CompositeParamImages = new Label[] { lbl_Param0_Image, lbl_Param1_Image, lbl_Param2_Image, lbl_Param3_Image, lbl_Param4_Image };
            this.CompositeParamErrors = new PictureBox[] { pb_Param0_Error, pb_Param1_Error, pb_Param2_Error, pb_Param3_Error, pb_Param4_Error };
            // Each warning icon sits against the right edge of its value label;
            // SetCompositeModelLabels repositions them again whenever the labels move.
            pb_Param1_Error.Left = lbl_Param1_Value.Right;
            pb_Param2_Error.Left = lbl_Param2_Value.Right;
            pb_Param0_Error.Left = lbl_Param0_Value.Right;
            startup = false;
        }

        public void CommandLineStart()
        {
        }

        #region ItunerPanel Members
        /// <summary>
        /// Stores the shared session objects, subscribes to controller-type changes so the
        /// integrating model form can follow the controller, and sets the composite box's flash
        /// colours. Comm and Flags are not kept.
        /// </summary>
        public void LinkWithCoordinator(StaticData Static, ConfigData Config, CommCoordinator Comm, 
            MFGInfo MFG, object Flags)
        {
            this.Static = Static;
            this.Config = Config;
            this.mfg = MFG;
            Static.myPID.ControllerTypeChanged += new EventHandler(myPID_ControllerTypeChanged);
            gb_CompositeModel.SetColors(gb_CompositeModel.BackColor, System.Drawing.Color.Orange, 
                System.Drawing.Color.Yellow);
        }

        /// <summary>
        /// An integrating model is SOPDTintCO for a controller that does not show PID and
        /// FOPDTintCO for one that does, the same rule ChooseModel_Click uses; when the controller
        /// type changes the current model is switched to match and Static.firethecludge is called.
        /// A non-integrating FOPDT model is left unchanged.
        /// </summary>
        private void myPID_ControllerTypeChanged(object sender, EventArgs e)
        {
            if (Static.myPID.CurrentController.showPID && Static.ModelOrder == ModelTypes.SOPDTintCO)
            {
                SetCurrentModelType(ModelTypes.FOPDTintCO);
                Static.firethecludge();
            }
            if (!Static.myPID.CurrentController.showPID && Static.ModelOrder == ModelTypes.FOPDTintCO)
            {
                SetCurrentModelType(ModelTypes.SOPDTintCO);
                Static.firethecludge();
            }
        }

        /// <summary>
        /// Hides Control.Visible with new, so this setter runs only when the page is used through a
        /// Page3_mFit reference; setting visibility through a Control reference skips the setup
        /// below. The work runs only when the value actually changes.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (!(base.Visible == value))
                {
                    if (value)
                    {
                        //just became visible
                        if (firstTime)
                        {
                            // The fits started here report from their own threads. The page's, sheet's
                            // and chart's handles are made first, on this thread, so those reports
                            // are marshalled to it instead of running on the fit thread while hidden.
                            Handle.ToString();
                            FpSpread1.Handle.ToString();
                            trend1.Handle.ToString();
                            // Reset clears the table and fits, SetCompositeModelLabels sets
                            // nParams and nColumns for the current model, and initializeClean,
                            // which sizes Static.Params with nParams, then creates the first
                            // window over all the data.
                            Reset();
                            this.SetCompositeModelLabels();
                            initializeClean();
                            firstTime = false;
                        }
                        else 
                        {
                            // Later showings keep the windows and only reapply the display
                            // settings.
                            this.ImplementSettings();
                        }
                        // With plain numeric time the display units follow the data's own units.
                        if(Static.FloatTime)
                        {
                            DataTagTimeUnits = (JalsaLia.ModelFit.TimeUnits) Static.DataTimeUnits;
                            DisplayTimeUnits = DataTagTimeUnits;
                        }
                        // The set point can only be shown when there is set point data; without it
                        // the box is also cleared.
                        chk_ShowSetPoint.Enabled = !(Static.SP == null);
                        if (!chk_ShowSetPoint.Enabled)
                            chk_ShowSetPoint.Checked = false;
                        // Lays out the table again for the current size.
                        FpSpread1_Resize(null, null);

                    }
                    else
                    {	//just hidden
                    }
                }

                base.Visible = value;
                // Shown, the table's panel has its laid-out size: the table takes it (the panel's
                // resize handler last ran while the page was hidden, before the layout).
                if (value) splitContainer2_Panel2_Resize(null, null);
            }
        }
        #endregion

        /// <summary>
        /// Starts the page from scratch: the window spans all samples, fits are cleared, the model
        /// goes back to FOPDT and the axes are scaled to the whole data set before the first window
        /// is added. Each Y axis gets a fifth of its data range added above and below, and the X
        /// axis a twenty-fifth of the time span on each side; for example PV from 40 to 60 gives a
        /// top axis from 36 to 64.
        /// </summary>
        private void initializeClean()
        {
            
            curWindStart = 0;
            curWindEnd = Static.PV.data.Count - 1;

            fits.Clear();
            SelectedRow = -1;
            // With the fit list just cleared, switching to FOPDT here refits nothing; it only
            // updates the model, labels, parameter count and columns when the model differs.
            SetCurrentModelType(ModelTypes.FOPDT);
            ribbonSplitButton1.Text = rBtn_FOPDT.Text;
            ribbonSplitButton1.SmallImage = rBtn_FOPDT.SmallImage;
            // Static.Params holds the composite parameters that update_aggregate writes, one per
            // model parameter.
            Static.Params = new double[nParams];

            //cacullate plot y limits
            double ytopMin = Static.PV.Min, ytopMax = Static.PV.Max, ybotMin = Static.CO.Min, ybotMax = Static.CO.Max, tmin, tmax, axisPadding;
            axisPadding = (ytopMax - ytopMin) / 5;
            tmin = ytopMin - axisPadding;
            tmax = ytopMax + axisPadding;
            axisPadding = (ybotMax - ybotMin) / 5;
            ybotMin = ybotMin - axisPadding;
            ybotMax = ybotMax + axisPadding;

            //calculate x limits
            DateTime tst = Static.PV.TimeStamp[curWindStart];
            DateTime ten = Static.PV.TimeStamp[curWindEnd];
            if (Static.FloatTime)
            {
                DataTagTimeUnits = (JalsaLia.ModelFit.TimeUnits)Static.DataTimeUnits;
                DisplayTimeUnits = DataTagTimeUnits;
            }
            else
            {
                DataTagTimeUnits = JalsaLia.ModelFit.TimeUnits.Null;
                // Timestamped data longer than 5 minutes is shown in minutes and shorter data in
                // seconds, and that choice is written back to Static.DataTimeUnits as 2 or 1. For
                // example 12 minutes of data gives minutes; 4 minutes gives seconds.
                DisplayTimeUnits = (ten - tst).TotalMinutes > 5 ? JalsaLia.ModelFit.TimeUnits.Minutes : JalsaLia.ModelFit.TimeUnits.Seconds;
                Static.DataTimeUnits = (int) DisplayTimeUnits;
                    
            }
            // The PID object gets the same units.
            Static.myPID.DataTimeUnits = (JalsaLia.Enums.Modeling.TimeUnits) Static.DataTimeUnits;
            // A date is added to the time cells when the data starts and ends on different days.
            if (ten.Date != tst.Date)
                dtCellType.UserDefinedFormat = timeFormatWDate;
            else
                dtCellType.UserDefinedFormat = timeFormat;
            //need to refresh to remove the weird empty rows.
            FpSpread1.Refresh();

            //and go!
            double xtop = tst.ToOADate(), xbot = ten.ToOADate();
            // X values are OA dates in days; for one day of data the padding is 1/25 day, about
            // 57.6 minutes, on each side.
            axisPadding = (xbot - xtop) / 25;
            setPesgoLimits(xtop - axisPadding, xbot + axisPadding, tmin, tmax, ybotMin, ybotMax);

            // The new window spans curWindStart..curWindEnd, so the whole data set; with autofit
            // on it starts fitting at once, because restoring is false here.
            Add_New_Window();
            // ImplementSettings applies the display colours and then PopulatePesgo adds the PV and
            // CO axes that Reset removed.
            ImplementSettings();
            trend1.Refresh();
            FpSpread1_Resize(new object(), new EventArgs());
            }

        /// <summary>
        /// Rebuilds the table from Static.windowData at fixed column offsets, one row per saved
        /// window, with restoring raised so no window refits. Axis limits are recomputed from the
        /// whole data set as in initializeClean.
        /// </summary>
        private void initializeFromRestore()
        {
            restoring = true;
            
            curWindStart = 0;
            curWindEnd = Static.PV.data.Count - 1;

            //cacullate plot y limits
            double ytopMin = Static.PV.Min, ytopMax = Static.PV.Max, ybotMin = Static.CO.Min, ybotMax = Static.CO.Max;
            double tmin, tmax, axisPadding;
            axisPadding = (ytopMax - ytopMin) / 5;
            tmin = ytopMin - axisPadding;
            tmax = ytopMax + axisPadding;
            axisPadding = (ybotMax - ybotMin) / 5;
            ybotMin = ybotMin - axisPadding;
            ybotMax = ybotMax + axisPadding;

            //calculate x limits
            DateTime ts = Static.PV.TimeStamp[curWindStart];
            DateTime ten = Static.PV.TimeStamp[curWindEnd];
            if (ten.Date != ts.Date)
                dtCellType.UserDefinedFormat = timeFormatWDate;
            else
                dtCellType.UserDefinedFormat = timeFormat;

            //need to refresh to remove the weird empty rows.
            FpSpread1.Refresh();
            
            //and go!
            double xtop = ts.ToOADate(), xbot = ten.ToOADate();
            axisPadding = (xbot - xtop) / 25;
            setPesgoLimits(xtop - axisPadding, xbot + axisPadding, tmin, tmax, ybotMin, ybotMax);

            if (Static.windowData.Count > 0)
            {
                //restore the model
                windowFitData[] dat = new windowFitData[Static.windowData.Count];
                // The saved entries are copied out first because each Add_New_Window call appends
                // a blank entry to Static.windowData, so the list grows while the rows are
                // rebuilt.
                for (int j = 0; j < Static.windowData.Count; j++)
                    dat[j] = (windowFitData)Static.windowData[j];
                for (int j = 0; j < dat.Length; j++)
                {
                    // Add_New_Window selects the new row, so fits[SelectedRow] below is the fit of
                    // this row.
                    Add_New_Window();
                    // The cell writes below are marked as the code's own, so sht1_CellChanged does
                    // not push them into the fit.
                    SpinTypeFlag = true;
                    sht1.Cells[j, baseCol - 1].Text = dat[j].windowParams[0];
                    sht1.Cells[j, baseCol + 1].Text = dat[j].windowParams[1];
                    sht1.Cells[j, baseCol + 2].Text = dat[j].windowParams[2];
                    sht1.Cells[j, baseCol + 4].Text = dat[j].windowParams[3];
                    sht1.Cells[j, baseCol + 5].Text = dat[j].windowParams[4];
                    sht1.Cells[j, baseCol + 6].Text = dat[j].windowParams[5];
                    sht1.Cells[j, baseCol + 7].Text = dat[j].windowParams[6];
                    sht1.Cells[j, baseCol + 8].Text = dat[j].windowParams[7];
                    sht1.Cells[j, baseCol + 9].Text = dat[j].windowParams[8];
                    // Parameter vector in the layout the fit uses: slot 3 set to 1 makes
                    // ModelFitStatusUpdate and update_aggregate read values at offset 0 (slot 2 is
                    // set to 1 as well, as the cell edits do); gain goes to slot 5, time constant
                    // to 6 and dead time to 9.
                    double[,] p = new double[2, 22];
                    p[1, 2] = 1; p[1, 3] = 1;
                    p[1, 5] = Convert.ToDouble(dat[j].windowParams[3]);
                    p[1, 6] = Convert.ToDouble(dat[j].windowParams[4]);
                    p[1, 9] = Convert.ToDouble(dat[j].windowParams[5]);
                    // Restore receives the saved status and window indices along with the
                    // parameters.
                    fits[SelectedRow].Restore(dat[j].status, p, (int) dat[j].wStart, (int) dat[j].wEnd);
                    SpinTypeFlag = false;
                }

            }
            else
            {
                // With nothing saved, restoring is lowered first so the single new window can fit
                // automatically.
                restoring = false;
                Add_New_Window();
            }
            
            ImplementSettings();
            trend1.Refresh();
            FpSpread1_Resize(new object(), new EventArgs());
            restoring = false;
            
        }

        /// <summary>
        /// Makes the next showing rebuild the page and withdraws permission to go on. nextOk is set
        /// directly, so no NextOk_Changed is raised here.
        /// </summary>
        public void Restore()
        {
            firstTime = true;
            nextOk = false;
        }

        /// <summary>
        /// The setter raises NextOk_Changed only when the value actually changes, so repeated
        /// update_aggregate calls with the same outcome do not notify subscribers again.
        /// </summary>
        public bool OkToGoToNextStep
        {
            get { return nextOk; }
            private set 
            {
                if (value != nextOk)
                {
                    nextOk = value;
                    //if OkToGo has changed
                    nextOkChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Setting it true makes the next showing rebuild the page from scratch.
        /// </summary>
        public bool FirstTimeInStep
        {
            get
            {
                return firstTime;
            }
            set
            {
                firstTime = value;
            }
        }

#region IXMLSaveRestore Members

        /// <summary>
        /// Writes this page's state under a new element named by MyRestoreNodeName: flags, the
        /// current window range, the Y limits of both axes, nParams and one window element per
        /// entry of Static.windowData. That list holds only windows update_aggregate counted in the
        /// composite, so unticked or unfinished windows are not saved. Each window gets status,
        /// indices and nParams + 6 WindowParam attributes, WindowParam0 to WindowParam8 for a
        /// three-parameter model.
        /// </summary>
        public void AddSaveData(XmlNode ToThisNode)
        {
            XmlDocument d = ToThisNode.OwnerDocument;
            XmlNode me = ToThisNode.AppendChild(d.CreateNode(XmlNodeType.Element, MyRestoreNodeName, ""));

            me.Attributes.Append(d.CreateAttribute("NextOK", "")).Value = nextOk.ToString();
            me.Attributes.Append(d.CreateAttribute("firstTime", "")).Value = firstTime.ToString();
            me.Attributes.Append(d.CreateAttribute("curWindStart", "")).Value = curWindStart.ToString();
            me.Attributes.Append(d.CreateAttribute("curWindEnd", "")).Value = curWindEnd.ToString();
            // The chart reports Y limits for the current working axis, so axis 0 (PV) is selected
            // before the top limits are read and axis 1 (CO) before the bottom ones.
            trend1.PeGrid.WorkingAxis = 0;
            me.Attributes.Append(d.CreateAttribute("ytopmax", "")).Value = trend1.PeGrid.Configure.ManualMaxY.ToString();
            me.Attributes.Append(d.CreateAttribute("ytopmin", "")).Value = trend1.PeGrid.Configure.ManualMinY.ToString();
            trend1.PeGrid.WorkingAxis = 1;
            me.Attributes.Append(d.CreateAttribute("ybotmax", "")).Value = trend1.PeGrid.Configure.ManualMaxY.ToString();
            me.Attributes.Append(d.CreateAttribute("ybotmin", "")).Value = trend1.PeGrid.Configure.ManualMinY.ToString();
            me.Attributes.Append(d.CreateAttribute("nParams", "")).Value = nParams.ToString();
            XmlNode windows = me.AppendChild(d.CreateNode(XmlNodeType.Element, "windows", ""));
            for (int i = 0; i < Static.windowData.Count; i++)
            {
                windowFitData dat = (windowFitData)Static.windowData[i];
                XmlNode win = windows.AppendChild(d.CreateNode(XmlNodeType.Element, "window", ""));
                win.Attributes.Append(d.CreateAttribute("status", "")).Value = ((int)dat.status).ToString();
                win.Attributes.Append(d.CreateAttribute("StartIndex", "")).Value = dat.wStart.ToString();
                win.Attributes.Append(d.CreateAttribute("EndIndex", "")).Value = dat.wEnd.ToString();
                for (int j = 0; j < nParams + 6; j++)
                    win.Attributes.Append(d.CreateAttribute("WindowParam" + j.ToString(), "")).Value = dat.windowParams[j];
                
            }
        }

        /// <summary>
        /// Rebuilds the page from the element written by AddSaveData. A statistics session leaves
        /// the page alone, and a save made before the page was built stops after the flags so the
        /// next showing starts fresh. Otherwise the window list is read back into
        /// Static.windowData, the chart limits are restored and the rows are rebuilt much as in
        /// initializeFromRestore.
        /// </summary>
        public void RestoreFromXml(XmlNode fromThisNode)
        {
            try
            {
                if (Config.thisIsAStatsSession) return;

                // Reset clears rows and fits before anything is rebuilt.
                Reset();
                nextOk = bool.Parse(fromThisNode.Attributes["NextOK"].Value);
                firstTime = bool.Parse(fromThisNode.Attributes["firstTime"].Value);
                if (firstTime) return;
                restoring = true;
                // Display units are taken from Static.DataTimeUnits.
                DisplayTimeUnits = (JalsaLia.ModelFit.TimeUnits) Static.DataTimeUnits;
                curWindStart = int.Parse(fromThisNode.Attributes["curWindStart"].Value);
                curWindEnd = int.Parse(fromThisNode.Attributes["curWindEnd"].Value);
                double ytopmin = float.Parse(fromThisNode.Attributes["ytopmin"].Value);
                double ytopmax = float.Parse(fromThisNode.Attributes["ytopmax"].Value);
                double ybotmin = float.Parse(fromThisNode.Attributes["ybotmin"].Value);
                double ybotmax = float.Parse(fromThisNode.Attributes["ybotmax"].Value);
                // nParams falls back to 3 for saves without the attribute. The model is then
                // reapplied with restoring raised, so its labels and columns are rebuilt even when
                // unchanged and nothing refits.
                if (fromThisNode.Attributes["nParams"] != null)
                    nParams = int.Parse(fromThisNode.Attributes["nParams"].Value);
                else
                    nParams = 3;
                //now restore the windows...
                SetCurrentModelType(Static.ModelOrder);
                // The list is rebuilt from the XML, replacing whatever the session held.
                if (Static.windowData == null) Static.windowData = new System.Collections.ArrayList();
                Static.windowData.Clear();

                // The windows element is expected as the first child, where AddSaveData puts it.
                XmlNode windows = fromThisNode.ChildNodes[0];
                foreach (XmlNode win in windows.ChildNodes)
                {
                    windowFitData dat = new windowFitData();
                    dat.status = (mFitDataTag.FitStatus)int.Parse(win.Attributes["status"].Value);
                    dat.wStart = int.Parse(win.Attributes["StartIndex"].Value);
                    dat.wEnd = int.Parse(win.Attributes["EndIndex"].Value);
                    for (int j = 0; j < nParams + 6; j++)
                    {
                        dat.windowParams[j] = win.Attributes["WindowParam" + j.ToString()].Value;
                    }
                    Static.windowData.Add(dat);
                }

                //calculate x limits
                DateTime ts = Static.PV.TimeStamp[curWindStart];
                DateTime ten = Static.PV.TimeStamp[curWindEnd];
                if (ten.Date != ts.Date)
                    dtCellType.UserDefinedFormat = timeFormatWDate;
                else
                    dtCellType.UserDefinedFormat = timeFormat;

                //need to refresh to remove the weird empty rows.
                FpSpread1.Refresh();

                //and go!
                double xtop = ts.ToOADate(), xbot = ten.ToOADate();
                double axisPadding = (xbot - xtop) / 25;
                setPesgoLimits(xtop - axisPadding, xbot + axisPadding, ytopmin, ytopmax, ybotmin, ybotmax);
                if (Static.windowData.Count > 0)
                {
                    //restore the model
                    windowFitData[] dat = new windowFitData[Static.windowData.Count];
                    for (int j = 0; j < Static.windowData.Count; j++)
                        dat[j] = (windowFitData)Static.windowData[j];
                    for (int j = 0; j < dat.Length; j++)
                    {
                        Add_New_Window();
                        SpinTypeFlag = true;
                        // Column 2 is the use check box; its saved text goes back unchanged.
                        sht1.Cells[j, 2].Text = dat[j].windowParams[0];
                            //Set the time fields if Time was saved as a DateTime         
                        if (Static.FloatTime)
                        {
                            // Start and end cells are rebuilt from the saved sample indices, not
                            // from the saved text: OA date numbers when time is numeric, DateTime
                            // values otherwise.
                            NumberCellType n = new NumberCellType();
                            DateTime date = Static.PV.TimeStamp[(int) dat[j].wStart];
                            sht1.Cells[j, 4].CellType = n;
                            sht1.Cells[j, 4].Value = date.ToOADate();
                            date = Static.PV.TimeStamp[(int) dat[j].wEnd];
                            sht1.Cells[j, 5].CellType = n;
                            sht1.Cells[j, 5].Value = date.ToOADate();
                        }
                        else
                        {
                            DateTime date = Static.PV.TimeStamp[(int) dat[j].wStart];
                            sht1.Cells[j, 4].CellType = dtCellType;
                            sht1.Cells[j, 4].Value = date;
                            date = Static.PV.TimeStamp[(int) dat[j].wEnd];
                            sht1.Cells[j, 5].CellType = dtCellType;
                            sht1.Cells[j, 5].Value = date;
                        }

                        // Parameter k was saved from column k + 4, the first after Status.
                        for (int n = 7; n < nParams + 10; n++)
                            sht1.Cells[j, n].Text = dat[j].windowParams[n-4];

                        // For three parameters the loop above copies windowParams 3 to 8 back into
                        // columns 7 to 12: the parameters, R2 and the two deviations. p then
                        // rebuilds the fit's vector with slot 3 set to 1, so readers use offset 0.
                        double[,] p = new double[2, 22];
                        p[1, 2] = 1; p[1, 3] = 1;
                        // A four-parameter row holds slot 5 in its first parameter column, slot 7
                        // in the second, slot 6 in the third and slot 9 in the fourth, as
                        // ModelFitStatusUpdate writes them for SOPDTintCO, so the saved cells map
                        // back to those slots. Three-parameter models use slots 5, 6 and 9.
                        if (nParams == 4)
                        {
                            p[1, 5] = Convert.ToDouble(dat[j].windowParams[3]);
                            p[1, 6] = Convert.ToDouble(dat[j].windowParams[5]);
                            p[1, 7] = Convert.ToDouble(dat[j].windowParams[4]);
                            p[1, 9] = Convert.ToDouble(dat[j].windowParams[6]);
                        }
                        else
                        {
                            p[1, 5] = Convert.ToDouble(dat[j].windowParams[3]);
                            p[1, 6] = Convert.ToDouble(dat[j].windowParams[4]);
                            p[1, 9] = Convert.ToDouble(dat[j].windowParams[5]);
                        }
                        // Add_New_Window selected the new row, so this restores the fit just
                        // created for it.
                        fits[SelectedRow].Restore(dat[j].status, p, (int)dat[j].wStart, (int)dat[j].wEnd);
                        SpinTypeFlag = false;
                    }

                }
                else
                {
                    restoring = false;
                    Add_New_Window();
                }

                ImplementSettings();
                trend1.Refresh();
                FpSpread1_Resize(new object(), new EventArgs());
                restoring = false;
            }
            catch (Exception e)
            {
                // Callers see only the general message below; the original exception goes to the
                // log.
                errorLog.LogException(e);
                throw new Exception("Error Loading Model Parameters from Saved Session");
            }
            
        }

        /// <summary>
        /// Element name used by AddSaveData; RestoreFromXml receives the element with this name.
        /// </summary>
        public string MyRestoreNodeName
        {
            get { return "ModelFit"; }
        }

        public Size frmSize
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        public event EventHandler NextOk_Changed
        {
            add
            {
                // Handlers are combined into nextOkChanged with CompareExchange, retrying until no other
                // thread replaced nextOkChanged between the read and the swap.
                EventHandler handler = nextOkChanged;
                EventHandler compareHandler;
                do
                {
                    compareHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(compareHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref nextOkChanged, newHandler, compareHandler);

                } while (handler != compareHandler);
                

            }
            // Delegate.Remove gives null once the last handler is removed, which leaves
            // nextOkChanged null.
            remove
            {
                EventHandler handler = nextOkChanged;
                EventHandler compareHandler;
                do
                {
                    compareHandler = handler;
                    EventHandler removeHandler = (EventHandler)Delegate.Remove(compareHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref nextOkChanged, removeHandler, compareHandler);

                } while (handler != compareHandler);


            }
            }

        #endregion

        /// <summary>
        /// Clears the table to its single add-window row, rewrites the fixed headers, locks the
        /// computed columns, removes the chart's Y axes and drops every fit. Header texts from
        /// column 4 on are later replaced by images in FpSpread1_Resize.
        /// </summary>
        public void Reset()
        {
            // The set point is unticked when the data has no set point column, except in a live
            // session.
            if (Static.spCol == -1 && !Config.thisIsALiveSession)
                chk_ShowSetPoint.Checked = false;
            SelectedRow = -1;
            // Removing every row and adding one leaves only the add-window row; data rows are
            // later inserted above it.
            sht1.Rows.Remove(0, sht1.RowCount);
            sht1.Rows.Count = 1;
            sht1.ClearRange(0, 0, 1, sht1.ColumnCount, false);
            sht1.Columns[0].Width = 20;
            sht1.Columns[1].Width = 20;
            sht1.Columns[2].Width = 20;
            sht1.Columns[3].Width = 20;
            trend1.PeString.MainTitle = "";
            trend1.PeString.SubTitle = " ";
            sht1.ColumnHeader.Cells[0, 0].Text = " ";
            sht1.ColumnHeader.Cells[0, 1].Text = " ";
            sht1.ColumnHeader.Cells[0, 2].Text = " ";
            sht1.ColumnHeader.Cells[0, 3].Text = " ";
            sht1.ColumnHeader.Cells[0, baseCol + 1].Text = "Start Time";
            sht1.ColumnHeader.Cells[0, baseCol + 2].Text = "End Time";
            sht1.ColumnHeader.Cells[0, baseCol + 3].Text = "Status";
            // When the model differs from Static.ModelOrder, or while restoring, this updates
            // nParams and nColumns, which the locking below uses.
            SetCurrentModelType(Static.ModelOrder);
            sht1.ColumnHeader.Cells[0, baseCol + 6].Text = "Deadtime";
            sht1.ColumnHeader.Cells[0, baseCol + 7].Text = "R2";

            // Status and the last three columns are read-only and columns 7 to 9 editable. With
            // nParams 3 and nColumns 13 this locks columns 6, 10, 11 and 12.
            sht1.Columns[baseCol + 3].Locked = true;
            sht1.Columns[nColumns - 1].Locked = true;
            sht1.Columns[nColumns - 2].Locked = true;
            sht1.Columns[nColumns - 3].Locked = true;
            sht1.Columns[baseCol + 4].Locked = false;
            sht1.Columns[baseCol + 5].Locked = false;
            sht1.Columns[baseCol + 6].Locked = false;

            // Removed from the end so indices stay valid; PopulatePesgo adds the PV and CO axes
            // again.
            for (int i = trend1.YAxes.Count - 1; i >= 0; i--)
                trend1.YAxes.Remove(i);
            fits.Clear();
            nFits = 0;
            // Update Trend only appears in a live session, where new data can arrive.
            rBtn_UpdateTrend.Visible = Config.thisIsALiveSession;
        }

        public RibbonTab RibbonTab
        {
            get
            {
                return myRTab;
            }
        }

        #region events handling stuff

        /// <summary>
        /// A drag only starts when the last mouse move left the pointer near a bar.
        /// </summary>
        private void trend1_MouseDown(object sender, MouseEventArgs e)
        {
            if (mClose != -1)
                mDragging = true; ;
        }

        /// <summary>
        /// After a bar drag the selected window has new bounds: a Ready fit refits when autofit is
        /// on, with the progress timer started so its status column animates, and a zoomed chart
        /// moves to the new window.
        /// </summary>
        private void trend1_MouseUp(object sender, MouseEventArgs e)
        {
            if (mDragging)
            {
                //window moved, update
                mFitDataTag aFit = fits[SelectedRow];
                if (aFit.myStatus == mFitDataTag.FitStatus.Ready) 
                {
                    if (Config.autoFitModel)
                    {
                        aFit.FitModelOnNewThread();
                        tmrProgressBarUpdate.Enabled = true;
                    }
                }
                if (currentlyZoomed)
                    pesgoSwoop(Static.PV.TimeStamp[aFit.StartIndex], Static.PV.TimeStamp[aFit.EndIndex]);
            }
            mDragging = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Away from a drag, finds whether the pointer is within 1% of the visible X range of a bar
        /// and sets the cursor and mClose; during a drag, moves that bar to the sample nearest the
        /// pointer. For a visible range of one day the catch distance is 0.01 day, about 14.4
        /// minutes. Dragging past the visible edge also shifts the X range and rescales both Y axes
        /// to the data now in view.
        /// </summary>
        private void trend1_MouseMove(object sender, MouseEventArgs e)
        {
            double x1 = 0, y1 = 0;
            int i = e.Location.X, j = e.Location.Y, v = -1;	//get the xy coordinates of this event
            // The pixel position becomes an X value in OA date days, the unit the X axis and the
            // bars use.
            trend1.PeFunction.ConvPixelToGraph(ref v, ref i, ref j, ref x1, ref y1, false, false, false);	//convert to graph coordinates
            trend1.PeGrid.WorkingAxis = 0;
            double delta;
          
            if (!mDragging)
            {
                // A zoom box drawn on the chart sets its own limits, so those are used while it is
                // active.
                if (trend1.PeGrid.Zoom.Mode)
                    delta = (trend1.PeGrid.Zoom.MaxX - trend1.PeGrid.Zoom.MinX) / 100.0;
                else
                    delta = (trend1.PeGrid.Configure.ManualMaxX - trend1.PeGrid.Configure.ManualMinX) / 100.0;
                // The start bar is tested first, so when both bars are within reach the start bar
                // is taken.
                if (Math.Abs(x1 - trend1.PeAnnotation.Line.XAxis[0]) < delta)
                {
                    mClose = 0;
                    Cursor.Current = Cursors.SizeWE;
                    trend1.PeUserInterface.Allow.Zooming = AllowZooming.None;

                }
                else if (Math.Abs(x1 - trend1.PeAnnotation.Line.XAxis[1]) < delta)
                {
                    mClose=1;
                    Cursor.Current = Cursors.SizeWE;
                    trend1.PeUserInterface.Allow.Zooming = AllowZooming.None;
                }
                else
                {
                    mClose = -1;
                    Cursor.Current = Cursors.Default;
                    trend1.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert;
                }

            }
            else if (mClose == 0 || mClose ==1)
            {
                if (Cursor.Current != Cursors.SizeWE)
                    Cursor.Current = Cursors.SizeWE;
                int IndexLoc = 0;
                // FindValue's out argument gives the index of the sample for the pointer's time;
                // its return value is not needed here.
                object tmp = Static.PV.FindValue(DateTime.FromOADate(x1), out IndexLoc);
                if (mClose == 0)
                {
                    // The window only changes when the pointer reaches a different sample, which
                    // avoids a redraw on every small move.
                    if(curWindStart != IndexLoc)
                        Set_Window_Index(IndexLoc, curWindEnd);
                }
                else 
                {
                    if(curWindEnd != IndexLoc)
                        Set_Window_Index(curWindStart, IndexLoc);
                }

                double range = trend1.PeGrid.Configure.ManualMaxX - trend1.PeGrid.Configure.ManualMinX;
                bool doSwoop = false;
                DateTime datafirst = Static.PV.TimeStamp[0], datalast = Static.PV.TimeStamp[Static.PV.TimeStamp.Count - 1];
                // The range shifts back only while its left edge has not passed the first sample.
                // The step is the overshoot divided by the range and by 5000: with a one-day range
                // and the pointer 0.1 day beyond the edge, each mouse move shifts the view by
                // 0.00002 day, about 1.7 seconds. Shifting ahead uses five times that step and
                // stops once the right edge passes the last sample.
                if (x1 < trend1.PeGrid.Configure.ManualMinX && trend1.PeGrid.Configure.ManualMinX >= datafirst.ToOADate())
                {
                    //swoop back
                    double swoopincrement = (trend1.PeGrid.Configure.ManualMinX - x1) / range / 5000;
                    trend1.PeGrid.Configure.ManualMinX = trend1.PeGrid.Configure.ManualMinX - swoopincrement;
                    trend1.PeGrid.Configure.ManualMaxX = trend1.PeGrid.Configure.ManualMaxX -swoopincrement;
                    doSwoop = true;
                }
                else if (x1 > trend1.PeGrid.Configure.ManualMaxX && trend1.PeGrid.Configure.ManualMaxX <= datalast.ToOADate())
                {
                    //swoop ahead
                    double swoopincrement = 5.0 * (x1 - trend1.PeGrid.Configure.ManualMaxX) / range / 5000;
                    trend1.PeGrid.Configure.ManualMinX = trend1.PeGrid.Configure.ManualMinX + swoopincrement;
                    trend1.PeGrid.Configure.ManualMaxX = trend1.PeGrid.Configure.ManualMaxX + swoopincrement;
                    doSwoop = true;
                }
                if (doSwoop)
                {
                    // tmpmax and CO_Max collect the smallest PV and CO values in view, and tmpmin
                    // and CO_Min the largest, since they start at float.MaxValue and
                    // float.MinValue.
                    int StartIndexMinLoc = 0, EndIndexMaxLoc = 0;
                    tmp = Static.PV.FindValue(DateTime.FromOADate(trend1.PeGrid.Configure.ManualMinX), out StartIndexMinLoc);
                    tmp = Static.PV.FindValue(DateTime.FromOADate(trend1.PeGrid.Configure.ManualMaxX), out EndIndexMaxLoc);
                    float tmpmax, tmpmin, CO_Max, CO_Min;
                    tmpmax = float.MaxValue;
                    tmpmin = float.MinValue;
                    CO_Max = float.MaxValue;
                    CO_Min = float.MinValue;
                    for (int k = StartIndexMinLoc; k <= EndIndexMaxLoc; k++)
                    {
                        if ((float)Static.PV.data[k] < tmpmax) tmpmax = (float)Static.PV.data[k];
                        if ((float)Static.PV.data[k] > tmpmin) tmpmin = (float)Static.PV.data[k];
                        if ((float)Static.CO.data[k] < CO_Max) CO_Max = (float)Static.CO.data[k];
                        if ((float)Static.CO.data[k] > CO_Min) CO_Min = (float)Static.CO.data[k];
                    }
                    trend1.PeGrid.WorkingAxis = 0;
                    double axisPadding;
                    // Each axis gets a fifth of its visible range as padding: PV from 40 to 60 in
                    // view gives limits 36 and 64.
                    axisPadding = (tmpmin - tmpmax) / 5f;
                    trend1.PeGrid.Configure.ManualMinY =  tmpmax - axisPadding;
                    trend1.PeGrid.Configure.ManualMaxY =  tmpmin + axisPadding;
                    trend1.PeGrid.WorkingAxis = 1;
                    axisPadding = (CO_Min - CO_Max) / 5f;
                    trend1.PeGrid.Configure.ManualMinY = CO_Max - axisPadding;
                    trend1.PeGrid.Configure.ManualMaxY =  CO_Min + axisPadding;

                }
                trend1.Draw();
                trend1.Refresh();
            }
        }


        /// <summary>
        /// Handles button clicks in the control columns. The zoom toggle releases every other row's
        /// toggle and zooms the chart to the selected fit, or back out to all data when released;
        /// the fit button refits a Ready or UserPlot window; the add/remove button adds a window on
        /// the last row and otherwise removes the selected one after confirmation; the use check
        /// box recomputes the composite. The Zoom button text is synced afterwards.
        /// </summary>
        private void FpSpread1_ButtonClicked(object sender, EditorNotifyEventArgs e)
        {
            if (e.Column == zoomCol) //drew click into "zoom to" column
            {
                // The last row is the add-window row and has no zoom toggle.
                for (int i = 0; i < sht1.Rows.Count - 1; i++)
                    if (i != e.Row)
                        sht1.Cells[i, zoomCol].Value = 0;
                if ((int)sht1.Cells[e.Row, e.Column].Value == 1)
                {
                    //draw just clicked and it's down, so we're zoooming
                    currentlyZoomed = true;
                    // The zoom target comes from mFitDataTag.SelectedFit.
                    mFitDataTag selectedfit = fits[mFitDataTag.SelectedFit];
                    pesgoSwoop(Static.PV.TimeStamp[selectedfit.StartIndex], Static.PV.TimeStamp[selectedfit.EndIndex]);

                }
                else
                {
                    //drew just clicked and it's up, so we're zooooming out
                    currentlyZoomed = false;
                    // The chart's own zoom box is undone before swooping out to all samples.
                    trend1.PeFunction.UndoZoom();
                    pesgoSwoop(Static.PV.TimeStamp[0], Static.PV.TimeStamp[Static.PV.TimeStamp.Count-1]);
                }
            }
            else if (e.Column == fitCol)
            {
                // Windows in any other status are left alone.
                mFitDataTag selectedfit = fits[e.Row];
                if (selectedfit.myStatus == mFitDataTag.FitStatus.Ready || selectedfit.myStatus == mFitDataTag.FitStatus.UserPlot)
                {
                    selectedfit.FitModelOnNewThread(true);
                    tmrProgressBarUpdate.Enabled = true;
                }

            }
            else if (e.Column == baseCol)
            {
                // The add-window row holds the plus button; on other rows only the selected one
                // has a button, the minus that Select_Row gives it, so the removal targets
                // SelectedRow.
                if (e.Row == sht1.Rows.Count - 1)
                {
                    Add_New_Window();
                }
                else
                {
                    DialogResult r = MessageBox.Show("Remove this window?", "Loop-Pro Tuner", MessageBoxButtons.OKCancel);
                    if (r == DialogResult.OK)
                        Remove_Window(SelectedRow);
                }
            }
            else if (e.Column == baseCol - 1)
            {
                //have to update labels if we just checked the "use" button
                update_aggregate();
            }
            rBtn_Zoom.Text = currentlyZoomed ? "Zoom Out" : "Zoom In";
            }

        /// <summary>
        /// Clicking another data row selects it, unless the click is on its use check box, which
        /// toggles without moving the selection. Selecting releases all zoom toggles and, unless
        /// the click was on the zoom column itself, swoops the chart back out to all data. Clicks
        /// on the add-window row are left to the button handler.
        /// </summary>
        private void FpSpread1_CellClick(object sender, CellClickEventArgs e)
        {
            
            if (e.Row == sht1.Rows.Count - 1)
            {
            }
            else
            {
                if(SelectedRow == e.Row)
                {
                    if (e.Column == baseCol)
                    {
                        //do nothing
                    }
                    else if (e.Column == baseCol - 1)
                    {
                        //have to update labels if we just checked the "use" button
                        update_aggregate();
                    }
                }
                else
                {
                    if (e.Column != baseCol - 1)
                    {
                        SelectedRow = e.Row;
                        Select_Row();
                        for (int i = 0; i < sht1.Rows.Count - 1; i++)
                            if (i != e.Row)
                                sht1.Cells[i, zoomCol].Value = 0;
                        if (e.Column != zoomCol)
                        {
                            currentlyZoomed = false;
                            pesgoSwoop(Static.PV.TimeStamp[0], Static.PV.TimeStamp[Static.PV.TimeStamp.Count-1]);
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Kept so a rejected non-numeric entry can be undone.
        /// </summary>
        private void FpSpread1_EnterCell(object sender, EnterCellEventArgs e)
        {
            saveCell = sht1.ActiveCell.Text;
        }

        /// <summary>
        /// Pushes a user edit of the selected row into its fit. Only changes to the active cell of
        /// the selected row count, in the time or parameter columns, not Status or column 12, nor
        /// column 11 unless the model is SOPDTintCO, and not during a bar drag. Edited times are
        /// snapped to the nearest sample and move the window; numbers are copied into the fit's
        /// output vector and its plot redrawn; anything else is rejected and the old text put back.
        /// </summary>
        private void sht1_CellChanged(object sender, SheetViewEventArgs e)
        {
            double parsedValue;
            try
            {
                if (SpinTypeFlag || fits.Count == 0 || SelectedRow == -1) return;
                mFitDataTag CurFit = fits[SelectedRow];
                if (e.Column == sht1.ActiveColumn.Index &&
                    e.Row == sht1.ActiveRow.Index &&
                    e.Column > baseCol && e.Column != baseCol + 3 &&
                    (e.Column != baseCol + 8 || CurFit.ModelType == ModelTypes.SOPDTintCO) &&
                    e.Column != baseCol + 9 && 
                    !mDragging)
                {
                    if (!sht1.Cells[e.Row, e.Column].Locked)
                    {
                        if (sht1.ActiveCell.Text != "")
                        {
                            // A typed time is converted to a DateTime, snapped to the nearest
                            // sample with FindValue, and the snapped time is written back before
                            // the bar moves.
                            if (e.Column == baseCol + 1 || e.Column == baseCol + 2)
                            {
                                DateTime d;
                                if (Static.FloatTime)
                                {
                                    d = DateTime.FromOADate((double) sht1.ActiveCell.Value);
                                }
                                else
                                {
                                    d = (DateTime) sht1.ActiveCell.Value;
                                }
                                int row = 0;
                                Object tmp = Static.PV.FindValue(d, out row);
                                DateTime ttmp = Static.PV.TimeStamp[row];
                                SpinTypeFlag = true;
                                if (Static.FloatTime)
                                {
                                    sht1.ActiveCell.Value = ttmp.ToOADate();
                                }
                                else
                                {
                                    sht1.ActiveCell.Value = ttmp;
                                }
                                SpinTypeFlag = false;
                                if (e.Column == baseCol + 1)
                                    Set_Window_Index(row, curWindEnd);
                                else
                                    Set_Window_Index(curWindStart, row);

                            }
                            else if (Double.TryParse(sht1.ActiveCell.Text, out parsedValue))
                            {
                                // Each parameter edit sets slots 2 and 3 to 1 so the vector is
                                // read at offset 0, then stores the value; gain goes to slot 5.
                                if (e.Column == baseCol + 4)
                                {
                                    //Gain cell
                                    CurFit.outputVector[1, 2] = 1.0;
                                    CurFit.outputVector[1, 3] = 1.0;
                                    CurFit.outputVector[1, 5] = Convert.ToDouble(sht1.ActiveCell.Text);
                                    CurFit.UpdatePlot();
                                }
                                else if (e.Column == baseCol + 5)
                                {
                                    // The second parameter must be positive for FOPDT and
                                    // SOPDTintCO: a value of 0 or below becomes 0.1, so typing -2
                                    // stores 0.1. SOPDTintCO keeps it in slot 7, other models in
                                    // slot 6.
                                    if ((CurFit.ModelType == ModelTypes.FOPDT || CurFit.ModelType == ModelTypes.SOPDTintCO) && (double)sht1.ActiveCell.Value <= 0)
                                        sht1.ActiveCell.Value = 0.1;
                                    CurFit.outputVector[1, 2] = 1.0;
                                    CurFit.outputVector[1, 3] = 1.0;
                                    if (CurFit.ModelType == ModelTypes.SOPDTintCO)
                                    {
                                        CurFit.outputVector[1, 7] = double.Parse(sht1.ActiveCell.Text);
                                    }
                                    else
                                    {
                                        CurFit.outputVector[1, 6] = Convert.ToDouble(sht1.ActiveCell.Text);
                                    }
                                    CurFit.UpdatePlot();
                                }
                                else if (e.Column == baseCol + 6)
                                {
                                    // Third column: other models store dead time in slot 9 and
                                    // clamp negatives to 0; SOPDTintCO stores its third parameter
                                    // in slot 6 unclamped.
                                    if (CurFit.ModelType != ModelTypes.SOPDTintCO && double.Parse(sht1.ActiveCell.Text) < 0)
                                        sht1.ActiveCell.Value = 0;
                                    CurFit.outputVector[1, 2] = 1.0;
                                    CurFit.outputVector[1, 3] = 1.0;
                                    if (CurFit.ModelType == ModelTypes.SOPDTintCO)
                                        CurFit.outputVector[1, 6] = double.Parse(sht1.ActiveCell.Text);
                                    else
                                        CurFit.outputVector[1, 9] = Convert.ToDouble(sht1.ActiveCell.Text);
                                    CurFit.UpdatePlot();
                                }
                                else if (e.Column == baseCol + 7)
                                {
                                    // Fourth column, used by SOPDTintCO: dead time in slot 9,
                                    // negatives clamped to 0.
                                    if (CurFit.ModelType == ModelTypes.SOPDTintCO && double.Parse(sht1.ActiveCell.Text) < 0)
                                        sht1.ActiveCell.Value = 0;
                                    CurFit.outputVector[1, 9] = Convert.ToDouble(sht1.ActiveCell.Text);
                                    CurFit.UpdatePlot();
                                }
                            }
                            else
                            {
                                MessageBox.Show("Please enter a numeric value");
                                SpinTypeFlag = true;
                                sht1.ActiveCell.Text = saveCell;
                                SpinTypeFlag = false;
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Errors while applying an edit are logged and the handler returns without
                // rethrowing.
                errorLog.LogException(x);
            }
        }

        /// <summary>
        /// Raised by a fit when its status changes, from any thread; both calls below marshal to
        /// the UI thread. While a spin edit is pending the row is left for tmrSpinRefresh_Tick to
        /// update, but the chart is redrawn in every case.
        /// </summary>
        private void Fits_StatusChanged(object sender, mFitDataTag.FitStatus Status)
        {
            mFitDataTag fit = (mFitDataTag)sender;
            if (!pSpinUpdate)
                ModelFitStatusUpdate(fit);
            PopulatePesgo();
        }

        /// <summary>
        /// The ribbon fit button mirrors the selected window's status; any status not listed, such
        /// as fitting, shows the clock.
        /// </summary>
        private void updateFitButton()
        {
            switch (fits[SelectedRow].myStatus)
            {
                case mFitDataTag.FitStatus.Complete:
                    ribbonButton1.Text = "Model was fit Successfully";
                    ribbonButton1.SmallImage = windowFitIcons.GreenCheck_Small;
                    ribbonButton1.LargeImage = windowFitIcons.GreenCheck_Large;
                    break;
                case mFitDataTag.FitStatus.UserPlot:
                    ribbonButton1.Text = "Re-Fit Model";
                    ribbonButton1.SmallImage = windowFitIcons.Yellow_Check_Small;
                    ribbonButton1.LargeImage = windowFitIcons.Yellow_Check_Large;
                    break; ;
                case mFitDataTag.FitStatus.Ready:
                    ribbonButton1.Text = "Fit Model to Window Data";
                    ribbonButton1.SmallImage = windowFitIcons.Yellow_Check_Small;
                    ribbonButton1.LargeImage = windowFitIcons.Yellow_Check_Large;
                    break; ;
                case mFitDataTag.FitStatus.Error:
                    ribbonButton1.Text = "Fit Terminated with an Error";
                    ribbonButton1.SmallImage = windowFitIcons.Error_Small;
                    ribbonButton1.LargeImage = windowFitIcons.Error_Large;
                    break;
                default:
                    ribbonButton1.Text = "Fitting...";
                    ribbonButton1.SmallImage = windowFitIcons.Gray_Clock_Small;
                    ribbonButton1.LargeImage = windowFitIcons.Gray_Clock_Large;
                    break;
            }
        }

        private delegate void ModelFitStatusUpdateCallback(mFitDataTag Fit);
        /// <summary>
        /// Writes a fit's status into its row: status text, fit button type, parameter values, fit
        /// button lock and spin buttons, then recomputes the composite. Called from another thread
        /// it invokes itself on the UI thread and waits. All writes happen with SpinTypeFlag raised
        /// so they are not taken as user edits.
        /// </summary>
        private void ModelFitStatusUpdate(mFitDataTag Fit)
        {
            if (FpSpread1.InvokeRequired)
            {
                ModelFitStatusUpdateCallback cb = new ModelFitStatusUpdateCallback(ModelFitStatusUpdate);
                this.Invoke(cb, new object[] { Fit });
            }
            else
            {
                //Locks for this row
                int tag = Fit.Tag;
                SpinTypeFlag = true;
                sht1.Cells[tag, baseCol + 3].Text = Fit.myStatus.ToString();
                switch (Fit.myStatus)
                {
                    case mFitDataTag.FitStatus.Complete:
                        sht1.Cells[tag, fitCol].CellType = CellTypeFitComplete;
                        break;
                    case mFitDataTag.FitStatus.Ready:
                    case mFitDataTag.FitStatus.UserPlot:
                        sht1.Cells[tag, fitCol].CellType = CellTypeReadyToFit;
                        break;
                    case mFitDataTag.FitStatus.Error:
                        sht1.Cells[tag, fitCol].CellType = CellTypeError;
                        // On error the status cell shows the exception message instead of the
                        // status name.
                        sht1.Cells[tag, baseCol + 3].Text = Fit.lastException.Message;
                        if (Fit.lastException != null) errorLog.LogException(Fit.lastException);
                        break;
                    default:
                        sht1.Cells[tag, fitCol].CellType = CellTypeFitting;
                        break;
                }
                // Only the selected row drives the ribbon fit button.
                if (tag == SelectedRow)
                    updateFitButton();
                //write model data
                if ((Fit.myStatus == mFitDataTag.FitStatus.Complete) || (Fit.myStatus == mFitDataTag.FitStatus.UserPlot))
                {
                    //yeah, I know this is opaque.  This says
                    //if the LAPLACE transfer function is returned, int i = 0, which is the first column
                    //otherwise, if already a FOPDT transfer function, i = 6, which is the 7th column
                    int i = Fit.outputVector[1, 3] == 1.0 ? 0 : 6;

                    // Columns per model: FOPDT shows slots 5, 6 and 9 then R2; SOPDTintCO shows
                    // slots 5, 7, 6 and 9, with R2 one column further; other models show 5, 6 and
                    // 9. With offset 6 the same columns read slots 11, 12 and 15 instead.
                    if (Fit.ModelType == ModelTypes.FOPDT)
                    {
                        sht1.Cells[tag, baseCol + 4].Text = Fit.outputVector[1, i + 5].ToString("G3");
                        sht1.Cells[tag, baseCol + 5].Text = Fit.outputVector[1, i + 6].ToString("G3");
                        sht1.Cells[tag, baseCol + 6].Text = Fit.outputVector[1, i + 9].ToString("G3");
                        sht1.Cells[tag, baseCol + 7].Text = Fit.RSquared.ToString("G4");
                    }
                    else if (Fit.ModelType == ModelTypes.SOPDTintCO)
                    {
                        sht1.Cells[tag, baseCol + 4].Text = Fit.outputVector[1, i + 5].ToString("G3");
                        sht1.Cells[tag, baseCol + 5].Text = Fit.outputVector[1, i + 7].ToString("G4");
                        sht1.Cells[tag, baseCol + 6].Text = Fit.outputVector[1, i + 6].ToString("G4");
                        sht1.Cells[tag, baseCol + 7].Text = Fit.outputVector[1, i + 9].ToString("G3");
                        sht1.Cells[tag, baseCol + 8].Text = Fit.RSquared.ToString("G4");
                    }
                    else
                    {
                        sht1.Cells[tag, baseCol + 4].Text = Fit.outputVector[1, i + 5].ToString("G3");
                        sht1.Cells[tag, baseCol + 5].Text = Fit.outputVector[1, i + 6].ToString("G4");
                        sht1.Cells[tag, baseCol + 6].Text = Fit.outputVector[1, i + 9].ToString("G4"); ;
                        sht1.Cells[tag, baseCol + 7].Text = Fit.RSquared.ToString("G4");
                    }
                    // A UserPlot window keeps its fit button unlocked so it can be refitted; a
                    // completed one is locked.
                    if (Fit.myStatus == mFitDataTag.FitStatus.UserPlot)
                        sht1.Cells[tag, fitCol].Locked = false;
                    else
                        sht1.Cells[tag, fitCol].Locked = true;
                }
                else
                {
                    // Without a result the first four value columns are blanked and the fit button
                    // unlocked.
                    sht1.Cells[tag, baseCol + 4].Text = "";
                    sht1.Cells[tag, baseCol + 5].Text = "";
                    sht1.Cells[tag, baseCol + 6].Text = "";
                    sht1.Cells[tag, baseCol + 7].Text = "";
                    sht1.Cells[tag, fitCol].Locked = false;
                }
                doSpinButtons(tag);
                update_aggregate();
                SpinTypeFlag = false;
            }

        }
        
        /// <summary>
        /// Mean R2 of the composite windows, three significant digits.
        /// </summary>
        public string AggregateRSquared
        {
            get { return _aRSquared.ToString("G3"); }
        }

        private delegate void PopulatePesgoCallback();
        /// <summary>
        /// Redraws the chart: PV and CO axes when missing, the set point when shown, and one curve
        /// per Complete or UserPlot window. Those windows are listed in SortOrder with SubsetNo
        /// numbered in row order, then the selected one is swapped to the end, the slot that gets
        /// the highlight colour. With windows 0, 2 and 3 finished and 2 selected, SortOrder becomes
        /// 0, 3, 2 and the labels read Window Fit 1, Window Fit 4, Window Fit 3. Off the UI thread
        /// it invokes itself there.
        /// </summary>
        private void PopulatePesgo()
        {
            if (trend1.InvokeRequired)
            {
                PopulatePesgoCallback cb = new PopulatePesgoCallback(PopulatePesgo);
                this.Invoke(cb);
            }
            else
            {
                int j = 0;
                bool SelectedFitIsLargest = true;
                int[] SortOrder = new int[nFits];
                int selectedSortedPosition = -1;
                if (fits != null)
                    for (int i = 0; i < nFits; i++)
                    {

                        if (fits[i] != null)
                            if (fits[i].myStatus == mFitDataTag.FitStatus.Complete || fits[i].myStatus == mFitDataTag.FitStatus.UserPlot)
                            {
                                mFitDataTag CurFit = fits[i];
                                if (CurFit.Selected)
                                    selectedSortedPosition = j;
                                SortOrder[j] = i;
                                CurFit.SubsetNo = j;
                                j++;
                            }
                    }
                if (selectedSortedPosition != -1)
                {
                    int swap;
                    // SelectedFitIsLargest is true here, so the selected fit goes to the last
                    // position.
                    if (SelectedFitIsLargest)
                    {
                        swap = SortOrder[j - 1];
                        SortOrder[j - 1] = SortOrder[selectedSortedPosition];
                    }
                    else
                    {
                        swap = SortOrder[0];
                        SortOrder[0] = SortOrder[selectedSortedPosition];
                    }
                    SortOrder[selectedSortedPosition] = swap;
                }

                // After Reset removed both axes, PV and CO are added again; if only the PV axis
                // exists, just CO is added.
                if (trend1.YAxes.Count < 2)
                {
                    if (trend1.YAxes.Count < 1)
                    {
                        trend1.YAxes.Add(Static.PV, Config.DisplaySettings.fitDataColor, Config.DisplaySettings.fitDataLine);
                        if (Config.DisplaySettings.fitDisplaySP)
                        {
                            trend1.YAxes[0].Label = mfg.PVLongName + " / " + mfg.SPLongName;
                        }
                        else
                        {
                            trend1.YAxes[0].Label = mfg.PVLongName;
                        }
                    }

                    trend1.YAxes.Add(Static.CO, Config.DisplaySettings.fitDataColor, Config.DisplaySettings.fitDataLine);
                    trend1.YAxes[1].Label = mfg.COLongName;
                }

                trend1.Refresh();
                // Subset labels run PV data, then the window fits in SortOrder, then CO data.
                trend1.PeString.SubsetLabels[0] = mfg.PVShortName + " Data";
                for (int i = 0; i < j; i++)
                    trend1.PeString.SubsetLabels[i + 1] = "Window Fit " + (SortOrder[i] + 1);

                trend1.PeString.SubsetLabels[j + 1] = mfg.COShortName + " Data";
                // All tags but the first, the PV data, are removed, then the set point and fits
                // are added back.
                for (int i = trend1.YAxes[0].Tags.Count - 1; i > 0; i--)
                    trend1.YAxes[0].Tags.Remove(i);

                if (Config.DisplaySettings.fitDisplaySP)
                {
                    trend1.YAxes[0].Tags.Add(Static.SP, Config.DisplaySettings.fitSPColor);
                }

                if (SortOrder != null)
                {
                    for (int i = 0; i < j; i++)
                    {
                        Color lColor;
                        LineType lLine;

                        if (selectedSortedPosition != -1 && ((SelectedFitIsLargest && i == j - 1) || (!SelectedFitIsLargest && i == 0)))
                        {
                            lColor = Config.DisplaySettings.fitHighModelColor;
                            lLine = Config.DisplaySettings.fitHighModelLine;
                        }
                        else
                        {
                            lColor = Config.DisplaySettings.fitUnSelectedModelColor;
                            lLine = Config.DisplaySettings.fitUnSelectedModelLine;
                        }
                        trend1.YAxes[0].Tags.Add(fits[SortOrder[i]].FitPV, lColor, lLine);
                    }
                }


                trend1.Draw();
                trend1.Refresh();
            }
        }

        /// <summary>
        /// Gives a row's parameter cells (columns 7 to 6 + nParams) spin buttons only when it is
        /// the selected row and its fit is Complete or UserPlot; other cells get an empty type. The
        /// increments are tiny because Edit_SpinUp and Edit_SpinDown apply their own 1% step. Each
        /// cell gets a new cell type, so the text rectangle kept by myNumberCellType belongs to
        /// that cell.
        /// </summary>
        private void doSpinButtons(int forthisrow)
        {
            SpinTypeFlag = true;
            for (int i = 0; i < nParams; i++)
            {
                mFitDataTag CurFit = fits[forthisrow];
                if (forthisrow == SelectedRow &&
                    (CurFit.myStatus == mFitDataTag.FitStatus.Complete ||
                    CurFit.myStatus == mFitDataTag.FitStatus.UserPlot))
                {

                    myNumberCellType n = new myNumberCellType();
                    n.SpinButton = true;
                    n.SpinDecimalIncrement = .00000001F;
                    n.SpinIntegerIncrement = .00000001F;
                    n.SpinWrap = false;
                    n.DecimalPlaces = 5;
                    sht1.Cells[forthisrow, 7 + i].CellType = n;
                }
                else
                {
                    sht1.Cells[forthisrow, 7 + i].CellType = new EmptyCellType();
                }
            }

            SpinTypeFlag = false;
        }

        /// <summary>
        /// Spin handlers are attached only when editing a parameter column, 7 to 6 + nParams.
        /// </summary>
        private void fp_EditModeOn(object sender, EventArgs e)
        {
            if (sht1.ActiveCell.Column.Index > 6 && sht1.ActiveCell.Column.Index <= 6 + nParams)
            {
                GeneralEditor s = (GeneralEditor)FpSpread1.EditingControl;
                s.SpinUp += SpinUpHandler;
                s.SpinDown += SpinDownHandler;
            }
        }

        /// <summary>
        /// One click scales the value by 1.01, so 2.0 becomes 2.02, and sets pSpinUpdate so further
        /// clicks wait for tmrSpinRefresh_Tick. The write is marked as the code's own, so the fit
        /// is not changed until the tick.
        /// </summary>
        private void Edit_SpinUp(object sender, FarPoint.Win.SpinUpEventArgs e)
        {
            if (!pSpinUpdate)
            {
                SpinTypeFlag = true;
                sht1.ActiveCell.Value = (double) sht1.ActiveCell.Value*1.01;
                SpinTypeFlag = false;
                pSpinUpdate = true;
            }
        }
        /// <summary>
        /// Divides by 1.01, so 2.0 becomes about 1.9802; otherwise the same as Edit_SpinUp.
        /// </summary>
        private void Edit_SpinDown(object sender, FarPoint.Win.SpinDownEventArgs e)
        {
            if (!pSpinUpdate)
            {
                SpinTypeFlag = true;
                sht1.ActiveCell.Value = (double) sht1.ActiveCell.Value/1.01;
                SpinTypeFlag = false;
                pSpinUpdate = true;
            }
        }

        /// <summary>
        /// Applies a pending spin step: sht1_CellChanged is called by hand for the active cell,
        /// since the spin write itself was ignored, which updates the fit's vector and plot. The
        /// row's R2 and status are refreshed, its fit button set to ready, the composite recomputed
        /// and the flag cleared. The timer is enabled in the designer with no interval set, so it
        /// ticks at the Windows Forms default of 100 ms.
        /// </summary>
        private void tmrSpinRefresh_Tick(object sender, EventArgs e)
        {
            if (pSpinUpdate)
            {
                sht1_CellChanged(new object(),
                    new SheetViewEventArgs(sht1.ActiveCell.Row.Index, sht1.ActiveCell.Column.Index));
                SpinTypeFlag = true;
                mFitDataTag fit = fits[SelectedRow];
                sht1.Cells[SelectedRow, nColumns - 3].Text = fit.RSquared.ToString("G4");
                sht1.Cells[SelectedRow, baseCol + 3].Text = fit.myStatus.ToString();
                sht1.Cells[SelectedRow, fitCol].CellType = CellTypeReadyToFit;
                update_aggregate();
                updateFitButton();
                SpinTypeFlag = false;
                pSpinUpdate = false;
            }
        }

        /// <summary>
        /// Tooltips: the add-window row only has one for its plus button; data rows have them for
        /// the fit button by status, the zoom toggle, the use check box and the selected row's
        /// remove button.
        /// </summary>
        private void FpSpread1_TextTipFetch(object sender, TextTipFetchEventArgs e)
        {
            bool show = true;
            string msg = "";
            if (e.Row == sht1.Rows.Count - 1)
            {
                if (e.Column == baseCol)
                    msg = "Add New Window";
                else
                    show = false;
            }
            else
            {
                if (e.Column == fitCol)
                {
                    switch (fits[e.Row].myStatus)
                    {
                        case mFitDataTag.FitStatus.Complete:
                            msg = "Model was fit Successfully";
                            break;
                        case mFitDataTag.FitStatus.UserPlot:
                            msg = "Re-Fit Model using current values as Initial Guesses";
                            break;
                        case mFitDataTag.FitStatus.Ready:
                            msg = "Fit Model to Window Data";
                            break;
                        case mFitDataTag.FitStatus.Error:
                            msg = "Fit Terminated with an Error";
                            break;
                        default:
                            msg = "Fitting...";
                            break;
                    }
                }
                else if (e.Column == zoomCol)
                    msg = "Zoom to this window";
                else if (e.Column == baseCol - 1)
                    msg = "Add/Remove this window from the Total Model";
                else if (e.Column == baseCol)
                {
                    if (e.Row == SelectedRow)
                        msg = "Remove This Window";
                    else
                        show = false;
                }
                else
                {
                    show = false;
                }
            }
            if (show)
            {
                e.TipText = "    " + msg;
                e.ShowTip = true;
            }
            else
            {
                e.ShowTip = false;
            }
        }


        #endregion

        #region Fit Stuff
        /// <summary>
        /// Adds a window over curWindStart..curWindEnd just above the add-window row, with a new
        /// fit using the current model, and selects it. It appends the fit to fits and a blank
        /// entry to Static.windowData, sets the row's cell types and times, restyles the add-window
        /// row, releases every zoom toggle and undoes any zoom, then starts fitting when autofit is
        /// on and the page is not restoring.
        /// </summary>
        private void Add_New_Window()
        {
            nFits++;
            // Inserting at the add-window row's index puts the new row there and pushes the
            // add-window row down to currow + 1.
            int currow = sht1.Rows.Count - 1;
            sht1.Rows.Add(currow, 1);
            mFitDataTag CurFit = new mFitDataTag(Static.PV, Static.CO, curWindStart, curWindEnd);
            CurFit.ModelType = Static.ModelOrder;
            if (Config.thisIsALiveSession || !Static.FloatTime)
            {
                // Time conversion for the fit follows the data's units, which Reset sets to minutes
                // (2) or seconds (1) for live or timestamped data. Plain numeric time uses hours.
                CurFit.ConvertOADate = (Static.DataTimeUnits == 2 ? mFitDataTag.OAConversions.toMin : mFitDataTag.OAConversions.toSec);
            }
            else
            {
                CurFit.ConvertOADate = mFitDataTag.OAConversions.toHr;
            }
            // The fit's Tag is its row, where ModelFitStatusUpdate writes its status.
            CurFit.Tag = currow;
            CurFit.FitStatusChanged += new mFitDataTag.FitStatusChangedEventHandler(Fits_StatusChanged);
            fits.Add(CurFit);
            windowFitData p = new windowFitData();
            Static.windowData.Add(p);

            // A failure setting the cell types is logged and the window is still created.
            try
            {
                sht1.Cells[currow, fitCol].CellType = CellTypeReadyToFit;
                sht1.Cells[currow, zoomCol].CellType = CellTypeZoom;
                sht1.Cells[currow, zoomCol].Value = false;
                sht1.Cells[currow, 2].CellType = CellTypeSelect;
                sht1.Cells[currow, 2].Value = true;
            }
            catch (Exception x)
            {
                errorLog.LogException(x);
            }
            //set default window

            DateTime d;
            if (Static.FloatTime)
            {
                NumberCellType n = new NumberCellType();
                d = Static.PV.TimeStamp[curWindStart];
                sht1.Cells[currow, baseCol + 1].CellType = n;
                sht1.Cells[currow, baseCol + 1].Value = d.ToOADate();
                d = Static.PV.TimeStamp[curWindEnd];
                sht1.Cells[currow, baseCol + 2].CellType = n;
                sht1.Cells[currow, baseCol + 2].Value = d.ToOADate();
            }
            else
            {
                d = Static.PV.TimeStamp[curWindStart];
                sht1.Cells[currow, baseCol + 1].CellType = dtCellType;
                sht1.Cells[currow, baseCol + 1].Value = d;
                d = Static.PV.TimeStamp[curWindEnd];
                sht1.Cells[currow, baseCol + 2].CellType = dtCellType;
                sht1.Cells[currow, baseCol + 2].Value = d;
            }
            // Row height is three quarters of a quarter of the spreadsheet height, clamped to
            // 20..35: a 140-pixel spreadsheet gives 140 / 4 = 35, times 0.75, so 26 pixels.
            int hei = (int)(FpSpread1.Height / 4 * 0.75);
            if (hei < 20) hei = 20;
            if (hei > 35) hei = 35;
            sht1.Rows[currow].Height = hei;

            // RowCount - 2 is the new row, just above the add-window row.
            SelectedRow = sht1.RowCount - 2;
            Select_Row();
            //need to create else if some stupid cell types will be still turned on
            sht1.Cells[currow + 1, baseCol].BackColor = Color.LightGray;
            sht1.Cells[currow + 1, baseCol].CellType = CellTypePlus;
            // The add-window row's other cells are reset to the spreadsheet colour.
            for (int i = 1; i < 10; i++)
                sht1.Cells[currow + 1, baseCol + i].BackColor = FpSpread1.BackColor;

            for (int i = 0; i < sht1.Rows.Count - 1; i++)
                sht1.Cells[i, zoomCol].Value = 0;

            // Leaving a zoom swoops back out to all data, since the toggles were all released
            // above.
            if (currentlyZoomed)
            {
                currentlyZoomed = false;
                pesgoSwoop(Static.PV.TimeStamp[0], Static.PV.TimeStamp[Static.PV.TimeStamp.Count-1]);
                
                rBtn_Zoom.Text = "Zoom In";
            }
            else if (trend1.PeGrid.Zoom.Mode)
            {
                trend1.PeFunction.UndoZoom();
                rBtn_Zoom.Text = "Zoom In";
            }

            if (Config.autoFitModel && !restoring)
            {
                CurFit.FitModelOnNewThread();
                tmrProgressBarUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Removes window Index and selects the row above it, or row 0. Nothing happens for an
        /// index outside the data rows or when only one data row is left (RowCount below 3 means
        /// one data row plus the add-window row). For data rows 0 to 3, removing 1 renumbers fits 2
        /// and 3 to Tags 1 and 2 and selects row 0.
        /// </summary>
        private void Remove_Window(int Index)
        {
            if (Index < 0 || sht1.RowCount < 3 || Index > sht1.RowCount - 2) return;
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in Add_New_Window.
            fits[Index].FitStatusChanged -= new mFitDataTag.FitStatusChangedEventHandler(Fits_StatusChanged);
            fits.RemoveAt(Index);
            nFits--;
            // The sheet still holds the removed row here, so RowCount - 2 equals the new number of
            // fits.
            for (int i = Index; i < sht1.RowCount - 2; i++)
            {
                fits[i].Tag = i;
            }
            sht1.Rows[Index].Remove();
            if (Index > 0) Index--;
            update_aggregate();
            SelectedRow = Index;
            fits[Index].Selected = true;
            Select_Row();

        }

        /// <summary>
        /// Marks SelectedRow as the selected window: every data row is painted white with an empty
        /// add/remove cell and its spin buttons updated, then the selected row turns green and gets
        /// the remove button. The bars and curWindStart/curWindEnd move to the fit's range,
        /// Selected is set on this fit alone, and the ribbon button and chart are refreshed.
        /// </summary>
        private void Select_Row()
        {
            if (SelectedRow == -1) return;
            mFitDataTag a = fits[SelectedRow];
            for (int i = 0; i < sht1.Rows.Count - 1; i++)
            {
                sht1.Rows[i].BackColor = Color.White;
                sht1.Cells[i, baseCol].CellType = c;
                sht1.Cells[i, baseCol].Text = "";
                doSpinButtons(i);
            }
            sht1.Rows[SelectedRow].BackColor = Color.FromArgb(193,242,193);
            sht1.Cells[SelectedRow, baseCol].CellType = CellTypeMinus;
            // Set_Window_Index also stores the range back into the fit and enforces the 9-sample
            // minimum.
            Set_Window_Index(a.StartIndex, a.EndIndex);
       
            for (int i = 0; i < fits.Count; i++)
                if(fits[i] != null)
                    fits[i].Selected = false;
            a.Selected = true;
            updateFitButton();
            PopulatePesgo();
        }

        private void pesgoSwoop(DateTime tmin, DateTime tmax)
        {
            pesgoSwoop(tmin.ToOADate(), tmax.ToOADate());
        }

        /// <summary>
        /// Animates the X range towards tmin..tmax on a background thread. A still-running
        /// animation is aborted first, so a new zoom replaces the old one.
        /// </summary>
        private void pesgoSwoop(double tmin, double tmax)
        {
            if (swoopThread != null)
                if (swoopThread.IsAlive)
                    swoopThread.Abort();
            swoopThread = new Thread(new ParameterizedThreadStart(pesgoSwoopThreadWorker));
            swoopArgs a = new swoopArgs();
            a.tMin = tmin;
            a.tmax = tmax;
            swoopThread.Start(a);
        }

        /// <summary>
        /// Carries the target limits to the animation thread.
        /// </summary>
        private class swoopArgs
        {
            public double tMin;
            public double tmax;
        }

        /// <summary>
        /// One saved window: fit curve, start and end sample indices, status, and the row's cell
        /// texts in windowParams: [0] use check box, [1] and [2] start and end time, [3] to [8]
        /// columns 7 to 12.
        /// </summary>
        public class windowFitData
        {
            public DataTag model;
            public long wStart;
            public long wEnd;
            public mFitDataTag.FitStatus status;
            public string[] windowParams = new string[10];
        }

        /// <summary>
        /// Moves the X limits from their current values to the target plus a 1/25 padding in 15
        /// equal steps about 33 ms apart, about half a second in all, and rescales both Y axes at
        /// each step to the data inside that step's range. An old minimum of 0 and a padded target
        /// of 1.5 moves the minimum by 0.1 per step. Nothing moves when the limits already match
        /// the target; the chart is redrawn first in any case.
        /// </summary>
        private void pesgoSwoopThreadWorker(object tLimits)
        {
            swoopArgs t = (swoopArgs)tLimits;
            double tMin = t.tMin;
            double tmax = t.tmax;
            PopulatePesgo();
            double oldtmin = trend1.PeGrid.Configure.ManualMinX;
            double oldtmax = trend1.PeGrid.Configure.ManualMaxX;
            double swoopOffsetMin, swoopOffsetMax, axisPadding;
            axisPadding = (tmax - tMin) / 25.0;
            if (tmax + axisPadding == oldtmax && tMin - axisPadding == oldtmin) return;
            swoopOffsetMin = ((tMin - axisPadding) - oldtmin) / 15;
            swoopOffsetMax = ((tmax + axisPadding) - oldtmax) / 15;
            
            trend1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
            trend1.PeGrid.WorkingAxis = 0;
            trend1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            trend1.PeGrid.WorkingAxis = 1;
            trend1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
            for (int i = 1; i <= 15; i++)
            {
                if (i != 1) Thread.Sleep(33);
                double tmpmin, tmpmax;
                tmpmin = oldtmin + (i * swoopOffsetMin);
                tmpmax = oldtmax + (i * swoopOffsetMax);
                object tmp;
                int StartIndexMin = 0, EndIndexMax = 0;
                tmp = Static.PV.FindValue(DateTime.FromOADate(tmpmin), out StartIndexMin);
                tmp = Static.PV.FindValue(DateTime.FromOADate(tmpmax), out EndIndexMax);
                // PV_Max, CO_Max and SP_max collect minimums and tmpmax_, CO_Min and SP_min
                // maximums. Indices past a series' nPoints are skipped for that series, so SP or
                // CO may be shorter than the range.
                float PV_Max, tmpmax_, CO_Max, CO_Min;
                float SP_max = float.MaxValue;
                PV_Max = float.MaxValue;
                tmpmax_ = float.MinValue;
                CO_Max = float.MaxValue;
                CO_Min = float.MinValue;
                float SP_min = float.MinValue;
                for (int j = StartIndexMin; j <= EndIndexMax; j++)
                {
                    if (Static.SP != null && j < Static.SP.nPoints)
                    {
                        if ((float)Static.SP.data[j] < SP_max) SP_max = (float)Static.SP.data[j];
                        if ((float)Static.SP.data[j] > SP_min) SP_min = (float)Static.SP.data[j];
                    }
                    if (j < Static.PV.nPoints)
                    {
                        if ((float)Static.PV.data[j] < PV_Max) PV_Max = (float)Static.PV.data[j];
                        if ((float)Static.PV.data[j] > tmpmax_) tmpmax_ = (float)Static.PV.data[j];
                    }
                    if (j < Static.CO.nPoints)
                    {
                        if ((float)Static.CO.data[j] < CO_Max) CO_Max = (float)Static.CO.data[j];
                        if ((float)Static.CO.data[j] > CO_Min) CO_Min = (float)Static.CO.data[j];
                    }
                }
                double ytopMin, ytopMax;
                // With the set point shown, the top axis covers PV and set point together.
                if (Config.DisplaySettings.fitDisplaySP)
                {
                    float PM_Max;
                    if (tmpmax_ > SP_min)
                        PM_Max = tmpmax_;
                    else
                        PM_Max = SP_min;
                    float PM_Min;
                    if (PV_Max < SP_max) PM_Min = PV_Max;
                    else
                        PM_Min = SP_max;
                    axisPadding = (PM_Max - PM_Min) / 5f;
                    ytopMin = PM_Min - axisPadding;
                    ytopMax = PM_Max + axisPadding;
                }
                else
                {
                    axisPadding = (tmpmax_ - PV_Max) / 5f;
                    ytopMin = PV_Max - axisPadding;
                    ytopMax = tmpmax_ + axisPadding;
                }
                // CO padding is one fifth of its visible range.
                double dellimits_ = (CO_Min - CO_Max) / 5f;
                double tmpmin_2 = CO_Max - dellimits_;
                double tmpmax_2 = CO_Min + dellimits_;
                setPesgoLimits(tmpmin, tmpmax, ytopMin, ytopMax, tmpmin_2, tmpmax_2);
            }
        }

        private delegate void setPesgoLimitsCallback(double tMin, double tmax, 
            double ytopMin, double ytopMax, double ybotMin, double ybotMax);
        /// <summary>
        /// Sets the X limits and both Y axes' limits, selecting each axis as the working axis
        /// before its own limits, then redraws. The animation thread calls it too, so off the UI
        /// thread it invokes itself there and waits.
        /// </summary>
        private void setPesgoLimits(double tMin, double tmax, double ytopMin, double ytopMax, double ybotMin, double ybotMax)
        {
            if (trend1.InvokeRequired)
            {
                setPesgoLimitsCallback cb = new setPesgoLimitsCallback(setPesgoLimits);
                object[] args = new object[] { tMin, tmax, ytopMin, ytopMax, ybotMin, ybotMax };
                this.Invoke(cb, args);
            }
            else
            {
                trend1.PeGrid.Configure.ManualMinX = tMin;
                trend1.PeGrid.Configure.ManualMaxX = tmax;
                trend1.PeGrid.WorkingAxis = 0;
                trend1.PeGrid.Configure.ManualMinY = ytopMin;
                trend1.PeGrid.Configure.ManualMaxY = ytopMax;
                trend1.PeGrid.WorkingAxis = 1;
                trend1.PeGrid.Configure.ManualMinY = ybotMin;
                trend1.PeGrid.Configure.ManualMaxY = ybotMax;
                trend1.Draw();
                trend1.Refresh();
            }
        }

        /// <summary>
        /// Recomputes the composite model from every row whose use box is ticked and whose fit is
        /// Complete or UserPlot: averages gain, time constant, the slot 7 value, dead time and R2,
        /// rebuilds Static.windowData for saving, shows the averages in the composite box and
        /// checks them against the sample time and window lengths. The worst warning decides the
        /// box colours and OkToGoToNextStep, then each row's gain and time-constant deviation from
        /// the average is written.
        /// </summary>
        private void update_aggregate()
        {
            double aGain = 0, aTp = 0, aDt = 0, aKStar = 0, aRSquaredSum = 0;
            TimeSpan aTime = TimeSpan.FromDays(0);
            double aTimeNumber = 0;
            int nModels = 0;
            try
            {
                // Rebuilt on every call, so the save list holds exactly the windows counted below.
                Static.windowData.Clear();
                for (int i = 0; i < sht1.RowCount - 1; i++)
                {
                    //ignore inactives!
                    mFitDataTag CurFit = fits[i];
                    if ((bool)sht1.Cells[i, baseCol - 1].Value &&
                        (CurFit.myStatus == mFitDataTag.FitStatus.Complete ||
                        CurFit.myStatus == mFitDataTag.FitStatus.UserPlot))
                    {

                        // Same offset rule as ModelFitStatusUpdate: slot 3 equal to 1 means values
                        // at 5, 6, 7 and 9, otherwise at 11, 12, 13 and 15.
                        int j = CurFit.outputVector[1, 3] == 1.0 ? 0 : 6;
                        nModels++;
                        aGain += CurFit.outputVector[1, 5 + j];
                        aTp += CurFit.outputVector[1, 6 + j];
                        aKStar += CurFit.outputVector[1, 7 + j];
                        aDt += CurFit.outputVector[1, 9 + j];
                        aRSquaredSum += CurFit.RSquared;
                        // Window lengths add up either as a TimeSpan or, for numeric time, as OA
                        // days.
                        if (!Static.FloatTime)
                            aTime = aTime.Add(Static.PV.TimeStamp[CurFit.EndIndex] - Static.PV.TimeStamp[CurFit.StartIndex]);
                        else
                            aTimeNumber += ((DateTime)Static.PV.TimeStamp[CurFit.EndIndex]).ToOADate() - ((DateTime)Static.PV.TimeStamp[CurFit.StartIndex]).ToOADate();

                        //data for save/retore
                        windowFitData DataToSave = new windowFitData();
                        DataToSave.model = CurFit.FitPV;
                        DataToSave.status = CurFit.myStatus;
                        DataToSave.wStart = CurFit.StartIndex;
                        DataToSave.wEnd = CurFit.EndIndex;
                        // Cell texts kept for saving: the use box, both times and columns 7 to 12.
                        DataToSave.windowParams[0] = sht1.Cells[i, 2].Text;
                        DataToSave.windowParams[1] = sht1.Cells[i, 4].Text;
                        DataToSave.windowParams[2] = sht1.Cells[i, 5].Text;
                        DataToSave.windowParams[3] = sht1.Cells[i, 7].Text;
                        DataToSave.windowParams[4] = sht1.Cells[i, 8].Text;
                        DataToSave.windowParams[5] = sht1.Cells[i, 9].Text;
                        DataToSave.windowParams[6] = sht1.Cells[i, 10].Text;
                        DataToSave.windowParams[7] = sht1.Cells[i, 11].Text;
                        DataToSave.windowParams[8] = sht1.Cells[i, 12].Text;
                        Static.windowData.Add(DataToSave);
                    }
                }
                double timePeriod;  //average sample time in the data's time units
                string timeUnitShort;
                // Data units: 0 milliseconds, 1 seconds, 3 hours, anything else minutes.
                // timePeriod is the average sample time and aTimeNumber the total window time in
                // those units; data sampled every 2 seconds shown in minutes gives timePeriod
                // 0.0333.
                switch (Static.DataTimeUnits)
                {
                    case 0:
                        timePeriod = Static.AverageSampleTime.TotalMilliseconds;
                        timeUnitShort = "mSecs";
                        if (!Static.FloatTime)
                            aTimeNumber = aTime.TotalMilliseconds;
                        break;
                    case 1:
                        timePeriod = Static.AverageSampleTime.TotalSeconds;
                        timeUnitShort = "Secs";
                        if (!Static.FloatTime)
                            aTimeNumber = aTime.TotalSeconds;
                        break;
                    case 3:
                        timePeriod = Static.AverageSampleTime.TotalHours;
                        timeUnitShort = "Hrs";
                        if (!Static.FloatTime)
                            aTimeNumber = aTime.TotalHours;
                        break;
                    default:
                        timePeriod = Static.AverageSampleTime.TotalMinutes;
                        timeUnitShort = "Mins";
                        if (!Static.FloatTime)
                            aTimeNumber = aTime.TotalMinutes;
                        break;
                }
                int okIsTrue = 0;
                double[] NewParams = null;
                // NewParams matches the composite label order: gain, slot 7, time constant and
                // dead time for SOPDTintCO, otherwise gain, time constant and dead time. Two
                // windows with gains 2.0 and 3.0 show 2.5.
                if (nModels > 0)
                {
                    _aRSquared = aRSquaredSum / nModels;

                    // Texts before the update, compared afterwards to decide whether to flash.
                    string[] CurrentParams = new string[nParams];
                    for (int i = 0; i < nParams; i++)
                        CurrentParams[i] = CompositeParamValues[i].Text;
                    if (Static.ModelOrder == ModelTypes.SOPDTintCO)
                    {
                        double[] np = { aGain, aKStar, aTp, aDt };
                        NewParams = np;
                    }
                    else
                    {
                        double[] np = { aGain, aTp, aDt };
                        NewParams = np;
                    }
                    for (int i = 0; i < nParams; i++)
                    {
                        CompositeParamValues[i].Text = (NewParams[i] / nModels).ToString("G4");
                        Static.Params[i] = (NewParams[i] / nModels);
                    }
                    aGain /= nModels;
                    aTp /= nModels;
                    aDt /= nModels;
                    aKStar /= nModels;
                    // FOPDTintCO: a mean dead time below the sample time is warning level 1, and
                    // in a live session a gain whose sign conflicts with the controller action
                    // (positive with uActionTerm 0, negative otherwise) is level 3.
                    if (Static.ModelOrder == ModelTypes.FOPDTintCO)
                    {
                        if (aDt < timePeriod)
                        {
                            pb_Param2_Error.Visible = true;
                            c1SuperTooltip1.SetToolTip(pb_Param2_Error,
                                "<b>Dead Time is Very Small</b>" +
                                "<br>The dead time computed from the model fit is less than the " +
                                 "<br>sample rate (" + timePeriod.ToString("F3") + " " + timeUnitShort + "). " +
                                    "<br> " +
                                    "<br>For PID Loop Tuning, dead time should not be smaller than the " +
                                    "<br> sample rate of the data (" + timePeriod.ToString("F3") + timeUnitShort + "). " +
                                    "<br> " +
                                    "<br>Thus, these two dead time values are used: " +
                                    "<br>" +
                                    "<ol>" +
                                    "<li>for the average of the models displayed: " + aDt.ToString("F3") + " " + timeUnitShort + " </li>" +
                                    "<li>in the PID Tuning Correlations that follow: " + timePeriod.ToString("F3") + " " + timeUnitShort + "</li>" +
                                    "<ol>");
                            okIsTrue = 1;
                        }
                        else
                        {
                            pb_Param2_Error.Visible = false;
                        }
                        if (Config.thisIsALiveSession &&
                            ((Static.uActionTerm == 0 && aGain > 0) || (Static.uActionTerm != 0 && aGain < 0)))
                        {
                            pb_Param0_Error.Visible = true;
                            c1SuperTooltip1.SetToolTip(pb_Param0_Error,
                                "<b>Sign of Gain does not match action of controller:</b>" +
                                "<br>The current controller action is \"" +
                                (Static.uActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName) +
                                "\".  It is very unlikely that in this " +
                                "<br>situation the Integrator Gain (" + aGain.ToString("G5") +
                                ") would be " +
                                (aGain < 0 ? "Negative." : "Positive") +
                                "<br><br><br><b>Solution: </b>" +
                                "<br>Please check the process data for a disturbance or " +
                                "<br> choose a different section of data for analysis");
                            okIsTrue = 3;
                        }
                        else
                        {
                            pb_Param0_Error.Visible = false;
                        }
                    }
                    else //NOT a SOPDT model
                    {
                        // Other models: dead time below the sample time is level 1; a time
                        // constant longer than all counted data, or shorter than the sample time,
                        // is level 2; a gain sign against the controller action in a live session
                        // is level 3. The checks run in rising order, so okIsTrue ends at the
                        // highest level that failed.
                        c1SuperTooltip1.RemoveAll();
                        if (aDt < timePeriod)
                        {
                            pb_Param2_Error.Visible = true;
                            c1SuperTooltip1.SetToolTip(pb_Param2_Error,
                                "<b>Dead Time is Very Small</b>" +
                                "<br>The dead time computed from the model fit is less than the " +
                                 "<br>sample rate (" + timePeriod.ToString("F3") + " " + timeUnitShort + "). " +
                                    "<br> " +
                                    "<br>For PID Loop Tuning, dead time should not be smaller than the " +
                                    "<br> sample rate of the data (" + timePeriod.ToString("F3") + " " + timeUnitShort + "). " +
                                    "<br> " +
                                    "<br>Thus, these two dead time values are used: " +
                                    "<br>" +
                                    "<ol>" +
                                    "<li>for the average of the models displayed: " + aDt.ToString("F3") + " " + timeUnitShort + " </li>" +
                                    "<li>in the PID Tuning Correlations that follow: " + timePeriod.ToString("F3") + " " + timeUnitShort + "</li>" +
                                    "<ol>");
                            okIsTrue = 1;
                        }
                        else
                        {
                            pb_Param2_Error.Visible = false;
                        }
                        // SOPDTintCO compares its slot 7 mean with the data length, other models
                        // their time constant; the short check uses the time constant for both.
                        double maxTp =
                            Static.ModelOrder == ModelTypes.SOPDTintCO ? aKStar : aTp;
                        double minTp = aTp;
                        // aTimeNumber sums the lengths of all counted windows: two 30-minute
                        // windows in minutes give 60, so a time constant of 75 raises the warning.
                        if (maxTp > aTimeNumber)
                        {
                            pb_Param1_Error.Visible = true;
                            c1SuperTooltip1.SetToolTip(pb_Param1_Error,
                                "<b>Time Constant is Suspiciously Large</b>" +
                                "<br>The time constant computed from the model fit is greater " +
                                 "<br>than the length of time of your data set. " +
                                    "<br>" +
                                    "<br><b>This fit may be suspect. Please consider whether:</b>" +
                                    "<br>" +
                                    "<ol>" +
                                    "<li>Data was collected long enough to allow the dynamics " +
                                    "<br>of the process to be properly captured</li>" +
                                    "<li>This data is for an integrating process (ie: Level Loop) and would<br>be best described by the “Integrating” model fit.</li>" +
                                    "<ol>");
                            okIsTrue = 2;
                        }
                        else if (minTp < timePeriod)
                        {
                            pb_Param1_Error.Visible = true;
                            c1SuperTooltip1.SetToolTip(pb_Param1_Error,
                                "<b>Time Constant is Suspiciously Small</b>" +
                                "<br>The time constant computed from the model fit is smaller than " +
                                 "<br>the sample time.  This data set has an average sample time of " +
                                timePeriod.ToString("F") + " "
                                 + timeUnitShort + ". " +
                                    "<br> " +
                                    "<br><b>This fit may be suspect.  Please consider whether:</b>" +
                                    "<br>" +
                                    "<ol>" +
                                    "<li>Data was collected long enough to allow the " +
                                    "<br>dynamics of the process to be properly captured</li>" +
                                    "<li>Make sure the step change made to the process was “sharp enough”" +
                                    "<br>to show a clear response on the controller output.</li>" +
                                    "<li>This data is for a very fast loop which may require special" +
                                    "<br>   data acquisition to properly model its dynamics.</li></ol>");
                            okIsTrue = 2;
                        }
                        else
                        {
                            pb_Param1_Error.Visible = false;
                        }
                        if (Config.thisIsALiveSession &&
                            ((Static.uActionTerm == 0 && aGain > 0) || (Static.uActionTerm != 0 && aGain < 0)))
                        {
                            pb_Param0_Error.Visible = true;
                            c1SuperTooltip1.SetToolTip(pb_Param0_Error,
                                "<b>Sign of Gain does not match action of controller:</b>" +
                                "<br>The current controller action is \"" +
                                (Static.uActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName) +
                                "\".  It is very unlikely that in this " +
                                "<br>situation the Process Gain (" + aGain.ToString("G5") +
                                ") would be " + (aGain < 0 ? "Negative." : "Positive") +
                                "<br><br><br><b>Solution: </b>" +
                                "<br>Please check the process data for a disturbance or " +
                                "<br> choose a different section of data for analysis");
                            okIsTrue = 3;
                        }
                        else
                        {
                            pb_Param0_Error.Visible = false;
                        }
                    }
                    //if all three new numbers are the same, it didn't change
                    OkToGoToNextStep = okIsTrue < 3;
                    // The composite values flash yellow only when at least one displayed value
                    // changed.
                    bool itCanChange = false;
                    for (int i = 0; i < nParams && !itCanChange; i++)
                        itCanChange = (CompositeParamValues[i].Text != CurrentParams[i]);
                    if (itCanChange)
                    {
                        for (int i = 0; i < nParams; i++)
                            CompositeParamValues[i].Flash(Color.Yellow, 250, 750);
                    }
                }
                else
                {
                    //no models
                    for (int i = 0; i < nParams; i++)
                        CompositeParamValues[i].Text = "---";
                    _aRSquared = 0;
                    OkToGoToNextStep = false;

                }
                // Box colours by level: 2 red and orange, 3 red, 1 orange and yellow; the flash
                // restarts only when the level changes. Level 0 calls GotoLow on the box and hides
                // all three icons.
                if (okIsTrue != 0)
                {
                    if (okIsTrue != currentErrorLevel)
                    {
                        switch (okIsTrue)
                        {
                            case 2:
                                gb_CompositeModel.SetColors(this.BackColor, Color.Red, Color.Orange);
                                break;
                            case 3:
                                gb_CompositeModel.SetColors(this.BackColor, Color.Red, Color.Red);
                                break;
                            default:
                                gb_CompositeModel.SetColors(this.BackColor, Color.Orange, Color.Yellow);
                                break;
                        }
                        gb_CompositeModel.Flash(500, 500);
                        currentErrorLevel = okIsTrue;
                    }
                }
                else
                {
                    gb_CompositeModel.GotoLow(500);
                    pb_Param0_Error.Visible = false;
                    pb_Param1_Error.Visible = false;
                    pb_Param2_Error.Visible = false;
                    currentErrorLevel = 0;
                }
                Static.AggregateRSquared = _aRSquared;
                //now update the relative Error %
                for (int i = 0; i < sht1.RowCount - 1; i++)
                {
                    // Deviation in percent of the window's gain and time constant from the mean: a
                    // gain of 2.0 against a mean of 2.5 shows -20%.
                    mFitDataTag CurFit = fits[i];
                    if ((bool)sht1.Cells[i, baseCol - 1].Value &&
                        (CurFit.myStatus == mFitDataTag.FitStatus.Complete ||
                        CurFit.myStatus == mFitDataTag.FitStatus.UserPlot))
                    {
                        int j = CurFit.outputVector[1, 3] == 1.0 ? 0 : 6;
                        double gainerr = 100.0 * (CurFit.outputVector[1, 5 + j] - NewParams[0] / nModels) / (NewParams[0] / nModels);
                        // NewParams[1] averages slot 7 for SOPDTintCO, slot 6 otherwise.
                        double tauperr = 100.0 * (CurFit.outputVector[1, (Static.ModelOrder == ModelTypes.SOPDTintCO ? 7 : 6) + j] - NewParams[1] / nModels) / (NewParams[1] / nModels);
                        sht1.Cells[i, nColumns - 2].Text = gainerr.ToString("G2") + "%";
                        sht1.Cells[i, nColumns - 1].Text = tauperr.ToString("G2") + "%";
                    }
                    else
                    {
                        sht1.Cells[i, nColumns - 1].Text = "---";
                        sht1.Cells[i, nColumns - 2].Text = "---";
                    }
                }
            }
            catch (Exception e)
            {
                string a = e.Message;
            }
        }

        /// <summary>
        /// Moves the selected window to the given sample range. The end is clamped to the last
        /// sample and the start to 0, and the window keeps at least 9 samples: moving the start
        /// alone to within 9 of the end pins it at end - 9, and moving the end alone below start +
        /// 9 pins it at start + 9. With the end at 100, a requested start of 95 gives 91. The times
        /// go into the selected row and the bars move, redrawn at once only when no drag is
        /// running.
        /// </summary>
        private void Set_Window_Index(int StartIndex, int EndIndex)
        {
            int i = SelectedRow;
            if (i > -1)
            {
                    if (EndIndex > Static.PV.TimeStamp.Count - 1) EndIndex = Static.PV.TimeStamp.Count - 1;
                    if (StartIndex < 0) StartIndex = 0;
                    if (StartIndex > curWindEnd - 9 && EndIndex == curWindEnd) curWindStart = curWindEnd - 9;
                    else curWindStart = StartIndex;
                    if (EndIndex < curWindStart + 9 && StartIndex == curWindStart) curWindEnd = curWindStart + 9;
                    else curWindEnd = EndIndex;
                    DateTime t = Static.PV.TimeStamp[curWindStart];
                    DateTime t1 = Static.PV.TimeStamp[curWindEnd];
                    if (!Static.FloatTime)
                    {
                        sht1.Cells[i, baseCol + 1].Value = t;
                        sht1.Cells[i, baseCol + 2].Value = t1;
                    }
                    else
                    {
                        sht1.Cells[i, baseCol + 1].Value = t.ToOADate();
                        sht1.Cells[i, baseCol + 2].Value = t1.ToOADate();
                    }
                    
                movebars(curWindStart, curWindEnd, !mDragging, !mDragging);
            }
        }

        /// <summary>
        /// Places the two bars at the timestamps of samples L and R and stores L and R in the
        /// selected fit's StartIndex and EndIndex. Nothing happens when the fit already has that
        /// range, unless Force is set.
        /// </summary>
        private void movebars(int L, int R, bool refresh, bool Force)
        {

            int StartIndex, EndIndex;
            mFitDataTag y = fits[SelectedRow];
            StartIndex = y.StartIndex;
            EndIndex = y.EndIndex;
            if (StartIndex != L || EndIndex != R || Force)
            {
                trend1.PeAnnotation.Line.XAxis[0] = Static.PV.TimeStamp[L].ToOADate();
                trend1.PeAnnotation.Line.XAxisType[0] = LineAnnotationType.MediumSolid;
                trend1.PeAnnotation.Line.XAxisColor[0] = Config.DisplaySettings.fitBarColor;
                trend1.PeAnnotation.Line.XAxis[1] = Static.PV.TimeStamp[R].ToOADate();
                trend1.PeAnnotation.Line.XAxisType[1] = LineAnnotationType.MediumSolid;
                trend1.PeAnnotation.Line.XAxisColor[1] = Config.DisplaySettings.fitBarColor;
                if (refresh) trend1.Refresh();
                StartIndex = L;
                EndIndex = R;

                if (fits != null)
                {
                    y.StartIndex = L;
                    y.EndIndex = R;
                }
            }
        }

        private void FpSpread1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X > sht1.Columns[0].Width * 4)
                if (FpSpread1.GetCursor(CursorType.Normal) != Cursors.IBeam)
                    FpSpread1.SetCursor(CursorType.Normal, Cursors.IBeam);
                else
                    if (FpSpread1.GetCursor(CursorType.Normal) == Cursors.IBeam)
                        FpSpread1.SetCursor(CursorType.Normal, Cursors.Arrow);
        }

        /// <summary>
        /// Animates the status cell of each fitting row: a row whose status reads Fitting, or
        /// already holds a counter, shows a progress bar stepping 1 to 20 and wrapping back to 1,
        /// one step per tick; other rows get a plain cell type again. The timer turns itself off
        /// once no row is fitting. With the default 100 ms interval one sweep takes 2 seconds.
        /// </summary>
        private void tmrProgressBarUpdate_Tick(object sender, EventArgs e)
        {

            pbCellType.Minimum = 0;
            pbCellType.Maximum = 20;
            pbCellType.ShowText = false;
            int n = 0;
            for (int i = 0; i < nFits; i++)
            {
                if(sht1.Cells[i, baseCol + 3].Text == "Fitting" ||
                    (sht1.Cells[i, baseCol + 3].Value != null && 
                    sht1.Cells[i, baseCol + 3].Value.GetType() == typeof(int))
                    )
                {
                    if (sht1.Cells[i, baseCol + 3].Value.GetType() == typeof(int))
                    {
                        int j = (int)sht1.Cells[i, baseCol + 3].Value + 1;
                        if (j > pbCellType.Maximum) j = pbCellType.Minimum + 1;
                        sht1.Cells[i, baseCol + 3].Value = j;
                    }
                    else
                    {
                        sht1.Cells[i, baseCol + 3].Value = 1;
                    }
                    sht1.Cells[i, baseCol + 3].CellType = pbCellType;
                    n++;
                }
                else
                {
                    sht1.Cells[i, baseCol + 3].CellType = new GeneralCellType();
                }
            }
            if (n == 0) tmrProgressBarUpdate.Enabled = false;
            FpSpread1.Refresh();
        }

        /// <summary>
        /// Lays out the table for its current size and model. It returns before LinkWithCoordinator
        /// has run or while the spreadsheet is tiny. The column count is brought to nColumns by
        /// adding or removing parameter columns at column 7; row height, font, icon size and column
        /// widths follow the size; the headers get images, and the composite labels and composite
        /// model are refreshed.
        /// </summary>
        private void FpSpread1_Resize(object sender, EventArgs e)
        {
            if (Static == null) return;

            // Skipped only when the spreadsheet is under 10 pixels in both directions.
            if (FpSpread1.Width < 10 && FpSpread1.Height < 10) return;
            // A 140-pixel-high spreadsheet gives 140 / 4 = 35 in integer division, times 0.75, so
            // 26.
            int TableRowHeight = (int)(FpSpread1.Height / 4 * 0.75);
            
            
            //keep number of columns correct
            if (sht1.ColumnCount > nColumns)
            {
                sht1.Columns.Remove(baseCol + 4, sht1.ColumnCount - nColumns);
            }
            else if (sht1.ColumnCount < nColumns)
            {
                int adder = nColumns - sht1.ColumnCount;
                sht1.Columns.Add(baseCol + 4, adder);
            }

            if (TableRowHeight < 20) TableRowHeight = 20;
            if (TableRowHeight > 35) TableRowHeight = 35;
            sht1.ColumnHeader.Rows[0].Height = TableRowHeight;
            for (int i = 0; i < sht1.RowCount; i++)
                sht1.Rows[i].Height = TableRowHeight;
            // The font is half the row height, at most width / 75 and 16, at least 1: a 26-pixel
            // row in a 678-pixel-wide spreadsheet gives 13, capped to 9.
            int newFontSize = (int)(TableRowHeight * 0.5);
            if (newFontSize > FpSpread1.Width / 75) newFontSize = FpSpread1.Width / 75;
            if (newFontSize > 16) newFontSize = 16;
            if (newFontSize < 1) newFontSize = 1;
            System.Drawing.Font newFont = new Font("MS Sans Serif", newFontSize);
            FpSpread1.Font = newFont;
            FpSpread1.TextTipAppearance.Font = newFont;
            
            // Icon size follows row height: up to 25 small, 26 to 29 medium, 30 and more large.
            if (TableRowHeight <= 25)
            {
                CellTypeFitComplete.Picture = windowFitIcons.GreenCheck_Small;
                CellTypeReadyToFit.Picture = windowFitIcons.Yellow_Check_Small;
                CellTypeFitting.Picture = windowFitIcons.Gray_Clock_Small;
                CellTypeError.Picture = windowFitIcons.Error_Small;
                CellTypeZoom.Picture = windowFitIcons.ZoomIn_Small;
                CellTypeZoom.PictureDown = windowFitIcons.ZoomOut_Small;
                CellTypePlus.Picture = windowFitIcons.Add_Small;
                CellTypeMinus.Picture = windowFitIcons.Remove_Small;

            }
            else if (TableRowHeight < 30)
            {
                CellTypeFitComplete.Picture = windowFitIcons.GreenCheck_Medium;
                CellTypeReadyToFit.Picture = windowFitIcons.Yellow_Check_Medium;
                CellTypeFitting.Picture = windowFitIcons.Gray_Clock_Medium;
                CellTypeError.Picture = windowFitIcons.Error_Medium;
                CellTypeZoom.Picture = windowFitIcons.ZoomIn_Medium;
                CellTypeZoom.PictureDown = windowFitIcons.ZoomOut_Medium;
                CellTypePlus.Picture = windowFitIcons.Add_Medium;
                CellTypeMinus.Picture = windowFitIcons.Remove_Medium;
            }
            else
            {
                CellTypeFitComplete.Picture = windowFitIcons.GreenCheck_Large;
                CellTypeReadyToFit.Picture = windowFitIcons.Yellow_Check_Large;
                CellTypeFitting.Picture = windowFitIcons.Gray_Clock_Large;
                CellTypeError.Picture = windowFitIcons.Error_Large;
                CellTypeZoom.Picture = windowFitIcons.ZoomIn_Large;
                CellTypeZoom.PictureDown = windowFitIcons.ZoomOut_Large;
                CellTypePlus.Picture = windowFitIcons.Add_Large;
                CellTypeMinus.Picture = windowFitIcons.Remove_Large;
            }

            FpSpread1.HorizontalScrollBarPolicy = ScrollBarPolicy.Never; 

            // Width left after a 20-pixel margin and the four square control columns; a third goes
            // to the parameter columns, shared equally, and the rest is split by the fractions in
            // x. With a client width of 678 and 26-pixel rows: 554 left, 184 for parameters (61
            // each for three) and 370 for the others, so a start-time column of 74.
            int lastcolWidth = FpSpread1.ClientRectangle.Width - 20 - 4 * TableRowHeight;
            if (lastcolWidth < 1) return;
            int FitColumnWidth = lastcolWidth / 3;
            int leftCWidth = lastcolWidth - FitColumnWidth;
            float[] x = new float[nColumns];
            if (dtCellType.ToString() == "M/dd hh:mm:ss tt")
            {
                // Each set of six fractions adds up to 1, so those columns fill leftCWidth
                // exactly.
                x[4] = .1875f; x[5] = .1875f; x[6] = .21875f;
                x[nColumns - 3] = .125f; x[nColumns - 2] = .140625f; x[nColumns - 1] = .140625f;
            }
            else
            {
                x[4] = .2f; x[5] = .2f; x[6] = .16667f;
                x[nColumns - 3] = .13333f; x[nColumns - 2] = .15f; x[nColumns - 1] = .15f;
            }
            for (int i = 0; i < nColumns; i++)
            {
                if(i < 4)
                    sht1.Columns[i].Width = TableRowHeight;
                else if (i > 6 && i <= 6 + nParams)
                    sht1.Columns[i].Width = FitColumnWidth / nParams;
                else
                    sht1.Columns[i].Width = leftCWidth * x[i];
            }
            for (int i = 4; i < nColumns; i++)
            {
                sht1.ColumnHeader.Cells[0, i].CellType = new ImageCellType();
                sht1.ColumnHeader.Cells[0, i].VerticalAlignment = CellVerticalAlignment.Center;
                sht1.ColumnHeader.Cells[0, i].HorizontalAlignment = CellHorizontalAlignment.Center;
            }

            // Parameter images are large once 40% of the header height exceeds 10, that is from a
            // 28-pixel header up.
            int sizer = (int)(sht1.ColumnHeader.Rows[0].Height * 0.4);
            int size = sizer > 10 ? 2 : 1;
            System.Drawing.Bitmap[] paramimages = ModelInfo.ParamImages(Static.ModelOrder, DisplayTimeUnits, size);
            sht1.ColumnHeader.Cells[0, 4].Value = DrawLabel(sht1.ColumnHeader.Cells[0, 4].Column.Width, sht1.ColumnHeader.Cells[0, 4].Row.Height, HeaderTypes.StartTime);
            sht1.ColumnHeader.Cells[0, 5].Value = DrawLabel(sht1.ColumnHeader.Cells[0, 5].Column.Width, sht1.ColumnHeader.Cells[0, 5].Row.Height, HeaderTypes.EndTime);
            sht1.ColumnHeader.Cells[0, 6].Value = DrawLabel(sht1.ColumnHeader.Cells[0, 6].Column.Width, sht1.ColumnHeader.Cells[0, 6].Row.Height, HeaderTypes.Status);
            for (int i = 0; i < nParams; i++)
                sht1.ColumnHeader.Cells[0, 7+i].Value = paramimages[i];
            sht1.ColumnHeader.Cells[0, nColumns - 3].Value = DrawLabel(sht1.ColumnHeader.Cells[0, nColumns - 3].Column.Width, sht1.ColumnHeader.Cells[0, nColumns - 3].Row.Height, HeaderTypes.R2);
            // FOPDTintCO uses different deviation header images.
            sht1.ColumnHeader.Cells[0, nColumns - 2].Value = DrawLabel(sht1.ColumnHeader.Cells[0, nColumns - 2].Column.Width, sht1.ColumnHeader.Cells[0, nColumns - 2].Row.Height,
                    (Static.ModelOrder == ModelTypes.FOPDTintCO ? HeaderTypes.KStarDev : HeaderTypes.KDev));
            sht1.ColumnHeader.Cells[0, nColumns - 1].Value = DrawLabel(sht1.ColumnHeader.Cells[0, nColumns - 1].Column.Width, sht1.ColumnHeader.Cells[0, nColumns - 1].Row.Height, 
                (Static.ModelOrder == ModelTypes.FOPDTintCO ? HeaderTypes.COssDev : HeaderTypes.TDev));
            FpSpread1.Refresh();
            SetCompositeModelLabels();
            update_aggregate();

        }

        /// <summary>
        /// Header images DrawLabel can produce; the parameter headers come from
        /// ModelInfo.ParamImages instead.
        /// </summary>
        private enum HeaderTypes
        {
            Kp,
            TauP,
            ThetaP,
            KpStar,
            COss,
            R2,
            KDev,
            TDev,
            DTDev,
            COssDev,
            KStarDev,
            StartTime,
            EndTime,
            Status,
        }

        /// <summary>
        /// Picks a header bitmap: size is 40% of the height clamped to 6..14, giving the small
        /// image up to 10 and the large one above, so a 26-pixel header is small and a 30-pixel one
        /// large. Time-unit headers also follow Static.DataTimeUnits. The colour of pixel (1, 1) is
        /// made transparent.
        /// </summary>
        private Bitmap DrawLabel(float width, float height, HeaderTypes headerType)
        {
            double sizer = height * 0.4;
            if (sizer < 0) sizer = 0;
            int size = (int)sizer;
            if (size < 6) size = 6;
            if (size > 14) size = 14;
            Bitmap bit = WindowTableHeaders.BLANK;
            switch (headerType)
            {
                case HeaderTypes.StartTime:
                    if (size <= 10)
                        bit = WindowTableHeaders.TStart_Small;
                    else
                        bit = WindowTableHeaders.TStart_Large;
                    break;
                case HeaderTypes.EndTime:
                    if (size <= 10)
                        bit = WindowTableHeaders.TEnd_Small;
                    else
                        bit = WindowTableHeaders.Tend_Large;
                    break;
                case HeaderTypes.Status:
                    if (size <= 10)
                        bit = WindowTableHeaders.Status_Small;
                    else
                        bit = WindowTableHeaders.Status_Large;
                    break;
                case HeaderTypes.KDev:
                    if (size <= 10)
                        bit = WindowTableHeaders.K_Dev_Small;
                    else
                        bit = WindowTableHeaders.K_Dev_Large;
                    break;
                case HeaderTypes.Kp:
                    if (size <= 10)
                        bit = WindowTableHeaders.Gain_Small;
                    else
                        bit = WindowTableHeaders.Gain_Large;
                    break;
                case HeaderTypes.TauP:
                    switch (Static.DataTimeUnits)
                    {
                        case 0:
                            if (size <= 10)
                                bit = WindowTableHeaders.Tau_ms_Small;
                            else
                                bit = WindowTableHeaders.Tau_ms_Large;
                            break;
                        case 2:
                            if (size <= 10)
                                bit = WindowTableHeaders.Tau_min_Small;
                            else
                                bit = WindowTableHeaders.Tau_min_Large;
                            break;
                        case 3:
                            if (size <= 10)
                                bit = WindowTableHeaders.Tau_hr_Small;
                            else
                                bit = WindowTableHeaders.Tau_hr_Large;
                            break;
                        default:
                            if (size <= 10)
                                bit = WindowTableHeaders.Tau_sec_Small;
                            else
                                bit = WindowTableHeaders.Tau_sec_Large;
                            break;
                    }
                    break;
                case HeaderTypes.TDev:
                    if (size <= 10)
                        bit = WindowTableHeaders.Tau_Dev_Small;
                    else
                        bit = WindowTableHeaders.Tau_Dev_Large;
                    break;
                case HeaderTypes.ThetaP:
                    switch (Static.DataTimeUnits)
                    {
                        case 0:
                            if (size <= 10)
                                bit = WindowTableHeaders.DT_ms_Small;
                            else
                                bit = WindowTableHeaders.DT_ms_Large;
                            break;
                        case 2:
                            if (size <= 10)
                                bit = WindowTableHeaders.DT_min_Small;
                            else
                                bit = WindowTableHeaders.DT_min_Large;
                            break;
                        case 3:
                            if (size <= 10)
                                bit = WindowTableHeaders.DT_hr_Small;
                            else
                                bit = WindowTableHeaders.DT_hr_Large;
                            break;
                        default:
                            if (size <= 10)
                                bit = WindowTableHeaders.DT_sec_Small;
                            else
                                bit = WindowTableHeaders.DT_sec_Large;
                            break;
                    }
                    break;
                case HeaderTypes.KpStar:
                    if (size <= 10)
                        bit = WindowTableHeaders.IntGain_Small;
                    else
                        bit = WindowTableHeaders.IntGain_Large;
                    break;
                case HeaderTypes.KStarDev:
                    if (size <= 10)
                        bit = WindowTableHeaders.KStar_Dev_Small;
                    else
                        bit = WindowTableHeaders.KStar_Dev_Large;
                    break;
                case HeaderTypes.COss:
                    if (size <= 10)
                        bit = WindowTableHeaders.COss_Small;
                    else
                        bit = WindowTableHeaders.COss_Large;
                    break;
                case HeaderTypes.COssDev:
                    if (size <= 10)
                        bit = WindowTableHeaders.COss_Dev_Small;
                    else
                        bit = WindowTableHeaders.COss_Dev_Large;
                    break;
                case HeaderTypes.R2:
                    if (size <= 10)
                        bit = WindowTableHeaders.R2_Small;
                    else
                        bit = WindowTableHeaders.R2_Large;
                    break;
            }
            bit.MakeTransparent(bit.GetPixel(1, 1));
            return bit;
        }

        #endregion

        /// <summary>
        /// Opens the display settings on their Fit tab, then applies them.
        /// </summary>
        private void ribbonButton31_Click(object sender, EventArgs e)
        {
            Config.EditDisplaySettings(ConfigData.EditDisplayTab.Fit);
            ImplementSettings();
        }

        /// <summary>
        /// Applies the Fit display settings to the page, the composite box, chart colours, bars,
        /// grid and the PV and CO data lines, sets the set point box from the settings and redraws.
        /// </summary>
        private void ImplementSettings()
        {
            this.BackColor = Config.DisplaySettings.fitBackColor;
            gb_CompositeModel.BackColor = this.BackColor;
            trend1.PeColor.Desk = Config.DisplaySettings.fitBackColor;
            trend1.PeColor.GraphBackground = Config.DisplaySettings.fitBackColor;
            trend1.PeColor.GraphForeground = Config.DisplaySettings.fitForeColor;
            trend1.PeColor.Shadow = Config.DisplaySettings.fitBackColor;
            trend1.PeColor.Text = Config.DisplaySettings.fitTextColor;
            trend1.PeAnnotation.Line.XAxisColor[0] = Config.DisplaySettings.fitBarColor;
            trend1.PeAnnotation.Line.XAxisColor[1] = Config.DisplaySettings.fitBarColor;
            trend1.PeGrid.Style = Config.DisplaySettings.fitGridStyle;
            trend1.PeGrid.LineControl = Config.DisplaySettings.fitGridLineControl;
            if (trend1.YAxes.Count > 0)
            {
                trend1.YAxes[0].Tags.DisplayColors[0] = Config.DisplaySettings.fitDataColor;
                trend1.YAxes[0].Tags.LineTypes[0] = Config.DisplaySettings.fitDataLine;
                if (trend1.YAxes.Count > 1)
                {
                    trend1.YAxes[1].Tags.DisplayColors[0] = Config.DisplaySettings.fitDataColor;
                    trend1.YAxes[1].Tags.LineTypes[0] = Config.DisplaySettings.fitDataLine;
                }
            }
            chk_ShowSetPoint.Checked = Config.DisplaySettings.fitDisplaySP;
            PopulatePesgo();
        }

        /// <summary>
        /// Switches every window to a model type. Runs only when the type changes or while
        /// restoring; it updates Static.ModelOrder and each fit, asks fits in non-live sessions to
        /// fit both integrating models, relabels the composite and resizes Static.Params for the
        /// new nParams, lays the table out again and, unless restoring, refits every window on its
        /// own thread.
        /// </summary>
        private void SetCurrentModelType(ModelTypes toThisModel)
        {
            if (toThisModel != Static.ModelOrder || restoring)
            {
                Static.ModelOrder = toThisModel;
                for (int i = 0; i < nFits; i++)
                {
                    if (!Config.thisIsALiveSession)
                    {
                        fits[i].FitBothIntegratingModels = true;
                    }
                    fits[i].ModelType = toThisModel;
                }
                SetCompositeModelLabels();
                Static.Params = new double[nParams];
                FpSpread1_Resize(this, null);
                if (!restoring)
                {
                    for (int i = 0; i < nFits; i++)
                    {
                        fits[i].FitModelOnNewThread();
                    }
                    tmrProgressBarUpdate.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Sets up the composite box for the current model: nParams is the count of its parameter
        /// images and nColumns is 10 + nParams. Only the first nParams of the five slots show, with
        /// all warning icons hidden. Images are centred vertically and laid out left to right, each
        /// image 25 pixels after the previous value and each value 10 pixels after its image, with
        /// the warning icon at the value's right edge.
        /// </summary>
        private void SetCompositeModelLabels()
        {

            System.Drawing.Bitmap[] paramimages = ModelInfo.ParamImages(Static.ModelOrder, DisplayTimeUnits, 1);
            nParams = paramimages.Length;
            nColumns = 10 + nParams;
            for (int i = 0; i < 5; i++)
            {
                CompositeParamImages[i].Visible = i < nParams;
                CompositeParamValues[i].Visible = i < nParams;
                CompositeParamErrors[i].Visible = false;
                if (i < nParams)
                {
                    CompositeParamImages[i].Text = "";
                    CompositeParamImages[i].Image = paramimages[i];
                    CompositeParamImages[i].Size = paramimages[i].Size;
                }
            }

            // For a 38-pixel box, a 13-pixel image label and a 20-pixel value: 19 - 6.5 = 12.5,
            // truncated to 12, plus 5 gives 17 for the images, and 6.5 - 10 = -3.5, truncated to
            // -3, gives 14 for the values.
            int paramimage0Height = (int)(0.5 *
                        this.gb_CompositeModel.Height - 0.5 * this.lbl_Param0_Image.Height) + 5;
            int paramval0Top = (int)(0.5 * this.lbl_Param0_Image.Height - 0.5 *
                   lbl_Param0_Value.Height) + paramimage0Height;
            int paramerrTop = lbl_Param0_Value.Bottom - pb_Param0_Error.Height;
            for (int i = 0; i < nParams; i++)
            {
                if (i > 0) CompositeParamImages[i].Left = CompositeParamValues[i - 1].Right + 25;
                CompositeParamValues[i].Left = CompositeParamImages[i].Right + 10;
                CompositeParamImages[i].Top = paramimage0Height;
                CompositeParamValues[i].Top = paramval0Top;
                CompositeParamErrors[i].Location = new System.Drawing.Point(CompositeParamValues[i].Right, paramerrTop);
            }
        }
        /// <summary>
        /// The split button takes the chosen item's text and image. The non-integrating item gives
        /// FOPDT; any other gives the integrating model that matches the controller, FOPDTintCO
        /// when it shows PID and SOPDTintCO otherwise.
        /// </summary>
        private void ChooseModel_Click(object sender, EventArgs e)
        {
            RibbonButton s = (RibbonButton)sender;
            ribbonSplitButton1.Text = s.Text;
            ribbonSplitButton1.SmallImage = s.SmallImage;
            ModelTypes newModel;
            if ((RibbonItem) s == rBtn_FOPDT)
                newModel = ModelTypes.FOPDT;
            else
                newModel = Static.myPID.CurrentController.showPID ? ModelTypes.FOPDTintCO : ModelTypes.SOPDTintCO;
            SetCurrentModelType(newModel);
        }

        /// <summary>
        /// Turning autofit on starts a fit for every window still Ready; turning it off leaves
        /// running fits alone.
        /// </summary>
        private void tglAutoFit_Click(object sender, EventArgs e)
        {
            Config.autoFitModel = tglAutoFit.Pressed;
            if (Config.autoFitModel)
            {
                for (int i = 0; i < nFits; i++)
                {
                    mFitDataTag a = fits[i];
                    if (a.myStatus == mFitDataTag.FitStatus.Ready)
                    {
                        a.FitModelOnNewThread();
                    }
                }
                tmrProgressBarUpdate.Enabled = true;
            }
        }

        private void ribbonSplitButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Update Trend: when new live data is available and no window is fitting, reloads the
        /// data, points every fit at the new PV and CO, redraws and swoops out to the full range.
        /// An error is reported, logged and retried once; done ends the loop after a successful
        /// pass or when no new data was available.
        /// </summary>
        private void ribbonButton1_Click(object sender, EventArgs e)
        {
            bool done = false; 
            for (int j = 0; j < 2 && !done; j++)
                try
                {
                    if (Static.NewDataAvailable())
                    {
                        int someBad = 0;
                        foreach (mFitDataTag a in fits)
                        {
                            if (a.myStatus == mFitDataTag.FitStatus.Fitting)
                                someBad += 1;
                        }
                        // The update is refused while any window is fitting.
                        if (someBad > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Cannot update while model" + (nFits == 1 ? " is" : "s are") + " being fit");
                            return;
                        }
                        // Axes go first; PopulatePesgo below adds them back for the new data.
                        for (int i = trend1.YAxes.Count - 1; i >= 0; i--)
                            trend1.YAxes.Remove(i);
                        Static.UpdateDataTagsFromLive();

                        for (int i = 0; i < nFits; i++)
                            fits[i].ChangeDataSource(Static.PV, Static.CO, true);

                        //cacullate plot y limits
                        double PV_Min = Static.PV.Min, PV_Max = Static.PV.Max, CO_Min = Static.CO.Min, CO_Max = Static.CO.Max, SP_Min = Static.SP.Min, SP_Max = Static.SP.Max, ytopMin, ytopMax, ybotMin, ybotMax, axisPadding;
                        if (Config.DisplaySettings.fitDisplaySP)
                        {
                            double PV_SP_Max;
                            if (PV_Max > SP_Max)
                                PV_SP_Max = PV_Max;
                            else
                                PV_SP_Max = SP_Max;
                            double PV_SP_Min;
                            if (PV_Min < SP_Min) PV_SP_Min = PV_Min;
                            else
                                PV_SP_Min = SP_Min;
                            axisPadding = (PV_SP_Max - PV_SP_Min) / 5.0;
                            ytopMin = PV_SP_Min - axisPadding;
                            ytopMax = PV_SP_Max + axisPadding;
                        }
                        else
                        {
                            axisPadding = (PV_Max - PV_Min) / 5.0;
                            ytopMin = PV_Min - axisPadding;
                            ytopMax = PV_Max + axisPadding;
                        }
                        axisPadding = (CO_Max - CO_Min) / 5.0;
                        ybotMin = CO_Min - axisPadding;
                        ybotMax = CO_Max + axisPadding;

                        //calculate x limits
                        DateTime ts = Static.PV.TimeStamp[0];
                        DateTime ten = Static.PV.TimeStamp[Static.PV.nPoints - 1];
                        if (ten.Date != ts.Date)
                            dtCellType.UserDefinedFormat = timeFormatWDate;
                        else
                            dtCellType.UserDefinedFormat = timeFormat;

                        //need to refresh to remove the weird empty rows.
                        FpSpread1.Refresh();

                        //and go!
                        double xtop = ts.ToOADate(), xbot = ten.ToOADate();
                        axisPadding = (xbot - xtop) / 25;

                        PopulatePesgo();
                        pesgoSwoop(Static.PV.TimeStamp[0], Static.PV.TimeStamp[Static.PV.TimeStamp.Count-1]);
                    }
                    done = true;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("Erorr Trying to Update Data, please try again...");
                    errorLog.LogException(ex);
                }
        }

        /// <summary>
        /// Stores the choice, redraws, and rescales the Y axes over the whole data set: with the
        /// set point shown the top axis spans PV and set point together. For PV 40..60 and set
        /// point 45..70 the range 40..70 gets 6 padding, giving 34..76. The X limits are kept;
        /// oldytopMin and oldytopMax hold the current X limits.
        /// </summary>
        private void chk_ShowSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            Config.DisplaySettings.fitDisplaySP = chk_ShowSetPoint.Checked;
            PopulatePesgo();
            double PV_Min = Static.PV.Min, PV_Max = Static.PV.Max, CO_Min = Static.CO.Min, CO_Max = Static.CO.Max;
            double SP_Min, SP_Max;
            if (Config.DisplaySettings.fitDisplaySP)
            {
                SP_Min = Static.SP.Min;
                SP_Max = Static.SP.Max;
            }
            else
            {
                SP_Min = Static.PV.Min;
                SP_Max = Static.PV.Max;
            }
            double oldytopMin = trend1.PeGrid.Configure.ManualMinX;
            double oldytopMax = trend1.PeGrid.Configure.ManualMaxX;
            double ytopMin, ytopMax, ybotMin, ybotMax, axisPadding;
            if (Config.DisplaySettings.fitDisplaySP)
            {
                double PV_SP_Max;	
                if (PV_Max > SP_Max)
                    PV_SP_Max = PV_Max;
                else
                    PV_SP_Max = SP_Max;
                double PV_SP_Min;	
                if (PV_Min < SP_Min) PV_SP_Min = PV_Min;
                else
                    PV_SP_Min = SP_Min;
                axisPadding = (PV_SP_Max - PV_SP_Min) / 5.0;
                ytopMin = PV_SP_Min - axisPadding;
                ytopMax = PV_SP_Max + axisPadding;
            }
            else
            {
                axisPadding = (PV_Max - PV_Min) / 5.0;
                ytopMin = PV_Min - axisPadding;
                ytopMax = PV_Max + axisPadding;
            }
            axisPadding = (CO_Max - CO_Min) / 5.0;
            ybotMin = CO_Min - axisPadding;
            ybotMax = CO_Max + axisPadding;
            if (Config.DisplaySettings.fitDisplaySP)
            {
                trend1.YAxes[0].Label = mfg.PVLongName + " / " + mfg.SPLongName;
            }
            else
            {
                trend1.YAxes[0].Label = mfg.PVLongName;
            }
            setPesgoLimits(oldytopMin, oldytopMax, ytopMin, ytopMax, ybotMin, ybotMax);
        }

        /// <summary>
        /// A chart zoom box is undone if active; otherwise the selected row's zoom toggle is
        /// flipped and handled as if clicked.
        /// </summary>
        private void rBtn_Zoom_Click(object sender, EventArgs e)
        {
            if (trend1.PeGrid.Zoom.Mode)
            {
                trend1.PeFunction.UndoZoom();
            }
            else
            {
                if(currentlyZoomed)
                    sht1.Cells[SelectedRow, zoomCol].Value = 0;
                else
                    sht1.Cells[SelectedRow, zoomCol].Value = 1;
                EditorNotifyEventArgs a = new EditorNotifyEventArgs(new SpreadView(), new Control(), SelectedRow, zoomCol);
                FpSpread1_ButtonClicked(sender, a);
            }
        }

        /// <summary>
        /// After a zoom box the button reads Zoom Out, and the next click undoes it.
        /// </summary>
        private void trend1_PeZoomIn(object sender, EventArgs e)
        {
            rBtn_Zoom.Text = "Zoom Out";
        }

        private void trend1_PeZoomOut(object sender, EventArgs e)
        {
        }

        private void lbl_GainValue_Click(object sender, EventArgs e)
        {
            gb_CompositeModel.GotoHigh(500);
        }

        private void lbl_TPCOssValue_Click(object sender, EventArgs e)
        {
            gb_CompositeModel.GotoLow(1000);
        }

        private void lbl_DTValue_Click(object sender, EventArgs e)
        {
            gb_CompositeModel.Flash(250, 500);
        }

        private void pbDTError_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides the warning tooltip as the pointer leaves the icon.
        /// </summary>
        private void pbDTError_MouseLeave(object sender, EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            c1SuperTooltip1.Hide(p);
            
        }

        /// <summary>
        /// Refits the selected window if Ready or UserPlot, passing true only for UserPlot; the
        /// fit-column button passes true in both cases.
        /// </summary>
        private void ribbonButton1_Click_1(object sender, EventArgs e)
        {
            mFitDataTag CurFit = fits[SelectedRow];
            if (CurFit.myStatus == mFitDataTag.FitStatus.UserPlot ||
                CurFit.myStatus == mFitDataTag.FitStatus.Ready)
            {
                CurFit.FitModelOnNewThread(CurFit.myStatus == mFitDataTag.FitStatus.UserPlot);
                tmrProgressBarUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the composite box 3 pixels from each side of the page.
        /// </summary>
        private void c1Ribbon1_Resize(object sender, EventArgs e)
        {
            this.gb_CompositeModel.Width = this.ClientSize.Width - 6;
        }

        /// <summary>
        /// Opens the chart's export dialog; errors are logged.
        /// </summary>
        private void ribbonButton41_Click(object sender, EventArgs e)
        {
            try
            {
                trend1.PeFunction.Dialog.Export();
            }
            catch (Exception ex)
			{
				errorLog.LogException(ex);
			}

        }

        /// <summary>
        /// Opens the chart's print dialog; errors are logged.
        /// </summary>
        private void ribbonButton51_Click(object sender, EventArgs e)
        {
            try
            {
                trend1.PeFunction.Dialog.Print(true, 0, 0);
            }
            catch (Exception ex)
			{
				errorLog.LogException(ex);
			}
        }

        /// <summary>
        /// The spreadsheet takes the page width and the lower panel's height less 5 pixels; each is
        /// left unchanged while the page is under 12 pixels wide or 7 high respectively.
        /// </summary>
        private void splitContainer2_Panel2_Resize(object sender, EventArgs e)
        {
            if (this.ClientSize.Width > 11)
                FpSpread1.Width = this.ClientSize.Width;
            if (this.ClientSize.Height > 6)
                FpSpread1.Height = splitContainer2.Panel2.Height -5;
        }

        /// <summary>
        /// Button cell that reports a reserved location only while the left mouse button is held.
        /// </summary>
        private class myButton : ButtonCellType
        {
            public override object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, FarPoint.Win.Spread.Appearance appearance, object value, float zoomFactor)
            {
                if (Control.MouseButtons == MouseButtons.Left)
                    return this;
                else return null;
            }
        }

        /// <summary>
        /// Check box cell with the same left-button rule as myButton.
        /// </summary>
        private class myCheckBox : CheckBoxCellType
        {
            public override object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, FarPoint.Win.Spread.Appearance appearance, object value, float zoomFactor)
            {
                if (Control.MouseButtons == MouseButtons.Left)
                    return this;
                else return null;
            }
        }

        /// <summary>
        /// Number cell for the parameter columns, drawn with the value right-aligned at the top and
        /// up/down arrows in a strip as wide as a vertical scroll bar. textRect, set on each paint,
        /// is what IsReservedLocation tests against; points outside it, the arrow strip, are
        /// claimed by the cell type.
        /// </summary>
        private class myNumberCellType : NumberCellType
        {

            private RectangleF textRect = new RectangleF();
            public override void PaintCell(Graphics g, Rectangle r, FarPoint.Win.Spread.Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
            {
                System.Drawing.Drawing2D.GraphicsState gs;
                // Get the width of the vertical scroll bar for the form
                int widthVert = SystemInformation.VerticalScrollBarWidth;
                // Calculate the rectangle need for the up and down buttons
                Rectangle buttonRectUp = new Rectangle(r.Right - widthVert,
                    r.Y, widthVert, r.Height / 2);
                Rectangle buttonRectDown = new Rectangle(r.Right - widthVert,
                    r.Y + r.Height / 2, widthVert, r.Height / 2);

                // Create a solid brush to paint the background
                SolidBrush bckBrush = new SolidBrush(appearance.BackColor);
                // Create a solid brush to paint the text
                SolidBrush TxtBrush = new SolidBrush(appearance.ForeColor);
                StringFormat stringFormat = new StringFormat();

                //save the graphics state
                gs = g.Save();

                // Set the clipping region so the text does not get painted over the 
                // scroll bar
                g.IntersectClip(r);

                // Define the text rectangle
                textRect = new RectangleF(r.X, r.Y, r.Width - widthVert, r.Height);
                // Draw the text background to the cell
                g.FillRectangle(bckBrush, textRect);
                // Remove the object from memory
                bckBrush.Dispose();
                // Align the text to the top right of the cell
                stringFormat.Alignment = StringAlignment.Far;
                stringFormat.LineAlignment = StringAlignment.Near;

                // Draw the text to the cell
                if (value != null)
                    g.DrawString(value.ToString(), appearance.Font, TxtBrush, textRect, stringFormat);

                // Remove the object from memory
                TxtBrush.Dispose();
                // Draw the up button
                ControlPaint.DrawScrollButton(g, buttonRectUp, ScrollButton.Up, System.Windows.Forms.ButtonState.Normal);
                // Draw the down button
                ControlPaint.DrawScrollButton(g, buttonRectDown, ScrollButton.Down, System.Windows.Forms.ButtonState.Normal);
                // Restore the graphics state
                g.Restore(gs);
            }

            public override object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, FarPoint.Win.Spread.Appearance appearance, object value, float zoomFactor)
            {
                if (textRect.Contains(x, y)) // a click on the text area is left to the default handling
                    return null;
                else
                    return this;

                
            }

        }
        }
}
