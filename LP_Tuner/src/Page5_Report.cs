/*
 * Builds the tuning report as page images, both for the on-screen preview and for a saved PDF,
 * with PdfSharp drawing calls on an XGraphics surface. When the panel is shown it counts the
 * selected fit windows, or the statistics histograms, to size the page count. RenderEvent then
 * draws whichever page curPage names, and ConsolodateReport draws every page in order into a new
 * PdfDocument. Each page method paints a PNG template from the Resources folder beside the
 * executable, overlays values from Static, Config and mfg at fixed page points, and ends with the
 * report header, the logo and a "Page n of m" footer. LinkWithCoordinator must run before the
 * panel is shown, because it supplies those data objects and wires the show and render handlers.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

using PdfSharp.Pdf;
using PdfSharp.Forms;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using C1.Win.C1Ribbon;
using System;
using System.Data;
using System.Drawing;
using TunerCommBase;

namespace LP_Tuner
{
    public partial class Page5_Report : TunerPanelBase, ItunerPanel, IXMLSaveRestore
    {
        #region Private Variables

        /// <summary>
        /// Data shared with the other tuner panels and set by LinkWithCoordinator. Every drawing
        /// method reads these three, so no page can be drawn before linking.
        /// </summary>
        private StaticData Static; // Persistent Data
        private ConfigData Config;
        private MFGInfo mfg;

        /// <summary>
        /// Brushes and fonts reused by the page methods. f is the body text size, and f_small is
        /// used for the table on the first statistics page.
        /// </summary>
        XBrush     br = XBrushes.Black;
        XBrush   wBr = XBrushes.White;
        XFont       f = new XFont("Veranda", 12);
        XFont f_small = new XFont("Veranda", 8);

        /// <summary>
        /// extraPages counts the pages beyond the fixed ones: histogram pages of four in a
        /// statistics session, window-fit pages of three otherwise. extraPlots counts the fit
        /// windows marked as selected and is set back to zero when exactly one is selected.
        /// </summary>
        private int extraPages = 0;
        private int extraPlots = 0;

        /// <summary>
        /// The report tab kept after the constructor disposes the designer ribbon. The RibbonTab
        /// property hands it out.
        /// </summary>
        private RibbonTab myRTab;

        /// <summary>
        /// Subscribers of NextOk_Changed. The compare-exchange loops in the event accessors update
        /// it, and it is invoked when OkToGoToNextStep changes.
        /// </summary>
        private EventHandler ap;

        /// <summary>
        /// One-based page shown in the preview. RenderEvent reads it directly, while the button
        /// handlers go through CurrentPage, which keeps it within 1.._nPages.
        /// </summary>
        private int curPage = 1;

        /// <summary>
        /// Selected fit windows, in the order they appear in Static.windowData, rebuilt on each
        /// show. DrawPageThreePlus reads it three windows per page.
        /// </summary>
        private Page3_mFit.windowFitData[] myWindowData = null;
        /// <summary>
        /// Preview control, created and placed by InitializeComponent. Its PageSize is also the
        /// size that every template image is stretched to.
        /// </summary>
        private PagePreview preview;        

        /// <summary>
        /// nextOk backs OkToGoToNextStep and starts true. firstTime makes the next show call Reset
        /// once.
        /// </summary>
        bool nextOk = true;
        bool firstTime = true;

        #endregion

        #region Output and Properties 

        public override void AddSaveData(XmlNode ToThisNode)
        {
        }

        public override void CommandLineStart()
        {
        }

        public override void RestoreFromXml(XmlNode fromThisNode)
        {
        }

        /// <summary>
        /// Node name this panel reports for saving and restoring.
        /// </summary>
        public override string MyRestoreNodeName
        {
            get { return "ModelFit"; }
        }

        /// <summary>
        /// Passes straight through to the control's Size.
        /// </summary>
        public Size frmSize
        {
            get { return Size; }

            set
            {
                Size = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, before the first instance is built, so PdfBridge.InstallFontResolver has been
        /// called before the XFont field initializers of any instance run.
        /// </summary>
        static Page5_Report()
        {
            PdfBridge.InstallFontResolver();
        }

        /// <summary>
        /// Builds the designer controls and keeps the report tab in myRTab. It then empties and
        /// disposes the designer ribbon, so the tab only appears where RibbonTab is read.
        /// </summary>
        public Page5_Report()
        {
            InitializeComponent();
            curPage = 1;

            myRTab = rtReport;
            c1Ribbon1.Tabs.Clear();
            c1Ribbon1.Dispose();
        }

        #endregion

        #region ItunerPanel Members

        /// <summary>
        /// Stores the shared data objects, then wires the show handler and the preview's render
        /// callback. The preview page is set to US Letter, and every template image is stretched to
        /// that size. Until this runs, showing the panel does not recompute the page count, and the
        /// preview has no render callback.
        /// </summary>
        public override void LinkWithCoordinator(
            StaticData Static, ConfigData Config,
            TunerCommBase.Coordination.CommCoordinator Comm, MFGInfo MFG,
            object Flags)
        {
            this.Static = Static;
            this.Config = Config;
            this.mfg = MFG;

            VisibleChanged += Page5_Report_VisibleChanged;
            preview.PageSize = PdfSharp.PageSizeConverter.ToSize(PdfSharp.PageSize.Letter);
            preview.SetRenderEvent(RenderEvent);
        }

        /// <summary>
        /// Logger for exceptions caught while drawing pages or saving the PDF.
        /// </summary>
        private static readonly CalroDor_Logging.Logger errorLog = new CalroDor_Logging.Logger(typeof(Page5_Report));

        /// <summary>
        /// Total number of report pages. It is 2 until the first show recomputes it, and it moves
        /// by one whenever the tuning-log box changes.
        /// </summary>
        private int _nPages = 2;

        /// <summary>
        /// Marks the step as new, so the next show goes back to page 1 through Reset.
        /// </summary>
        public override void Restore()
        {
            firstTime = true;
        }

        /// <summary>
        /// Returns the preview to page 1: Next is enabled, Previous is disabled, the view scrolls
        /// to the top and the page label is rewritten. curPage is set directly rather than through
        /// CurrentPage, so this does not invalidate the preview.
        /// </summary>
        public void Reset()
        {
            curPage = 1;
            rBtn_NextPage.Enabled = true;
            rBtn_PrevPage.Enabled = false;
            preview.VerticalScroll.Value = preview.VerticalScroll.Minimum;
            ribbonGroup5.Text = "Page 1 of " + _nPages;
        }

        public override RibbonTab RibbonTab
        {
            get
            {
                return myRTab;
            }
        }

        /// <summary>
        /// The private setter raises NextOk_Changed only when the value actually changes, so
        /// repeated assignments of the same value notify no one.
        /// </summary>
        public bool OkToGoToNextStep
        {
            get
            {
                return nextOk;
            }

            private set
            {
                if (value != nextOk)
                {
                    nextOk = value;
                    ap(this, new EventArgs());
                }
            }
        }

        public override bool FirstTimeInStep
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

        /// <summary>
        /// Custom accessors for the subscriber list. Each reads ap, builds the combined or reduced
        /// delegate and swaps it in with Interlocked.CompareExchange. If another thread replaced ap
        /// in between, the swap fails and the loop retries with the newer list, so no concurrent
        /// add or remove is lost.
        /// </summary>
        public override event EventHandler NextOk_Changed
        {
            add
            {
                EventHandler oldVal;
                EventHandler trackVal;
                trackVal = ap;
                do
                {
                    oldVal = trackVal;
                    EventHandler newVal = (EventHandler)System.Delegate.Combine(oldVal, value);
                    trackVal = System.Threading.Interlocked.CompareExchange(ref ap, newVal, oldVal);
                }
                while ((trackVal != oldVal));
            }

            remove
            {
                EventHandler oldVal;
                EventHandler trackVal;
                trackVal = ap;
                do
                {
                    oldVal = trackVal;
                    EventHandler newVal = (EventHandler)System.Delegate.Remove(oldVal, value);
                    trackVal = System.Threading.Interlocked.CompareExchange(ref ap, newVal, oldVal);
                }
                while ((trackVal != oldVal));
            }
        }

        /// <summary>
        /// Recomputes the page count and the selected-window list each time the panel is shown.
        /// Nothing happens when it is hidden.
        /// </summary>
        private void Page5_Report_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // The first show after construction or Restore goes to page 1.
                if (FirstTimeInStep)
                {
                    Reset();
                    FirstTimeInStep = false;
                }

                // Statistics sessions hide the tuning-log option together with its separator.
                ribbonSeparator1.Visible = !Config.thisIsAStatsSession;
                rchk_ShowTuningLog.Visible = !Config.thisIsAStatsSession;

                // A live session always includes the tuning log, and a file session that is not a
                // statistics session can never include it. Whatever the CheckedChanged handler
                // does to _nPages when Checked changes here, _nPages is recomputed from scratch
                // below, so the final count depends only on the state left here.
                if (Config.thisIsALiveSession)
                {
                    rchk_ShowTuningLog.Enabled = true;
                    rchk_ShowTuningLog.Checked = true;
                }
                else
                    if (Config.thisIsAStatsSession)
                    {
                        rchk_ShowTuningLog.Visible = false;
                    }
                    else
                    {
                        rchk_ShowTuningLog.Enabled = false;
                        rchk_ShowTuningLog.Checked = false;
                    }

                // Counts the fit windows whose first parameter is the string "True". Null entries
                // are skipped.
                extraPlots = 0;

                for (int i = 0; i < Static.windowData.Count; i++)
                {
                    if (Static.windowData[i] != null)
                    {
                        Page3_mFit.windowFitData tmp = (Page3_mFit.windowFitData)Static.windowData[i];

                        if (tmp.windowParams[0] == "True")
                            extraPlots++;
                    }
                }

                // Stays 0 in statistics sessions, so any histogram page makes the comparison below
                // call Reset.
                int oldExtraPages = 0;

                if (Config.thisIsAStatsSession)
                {
                    // Four histograms per page after three fixed pages. For example, 6 histograms
                    // give ceil(1.5) = 2 extra pages and 5 pages in all.
                    extraPages = (int)Math.Ceiling((double)Static.StatisticsConfiguration.BMP_Histograms.Length / 4);
                    _nPages = 3 + extraPages;
                }
                else
                {
                    oldExtraPages = extraPages;
                    // The array is sized before the single-window adjustment below, so it has room
                    // for every selected window even when extraPlots becomes 0.
                    myWindowData = new Page3_mFit.windowFitData[extraPlots];
                    // A single selected window gets no window-fit page, while two or more do. For
                    // example, 7 selected windows give ceil(7 / 3) = 3 extra pages and 5 pages, or
                    // 6 with the tuning log.
                    if (extraPlots == 1)
                        extraPlots = 0;
                    extraPages = (int)Math.Ceiling((double)extraPlots / (double)3);
                    _nPages = 2 + extraPages;
                }

                // The tuning log, when included, adds one page, placed second.
                if (rchk_ShowTuningLog.Checked)
                    _nPages++;

                // The view goes back to page 1 only when the number of extra pages changed.
                // Otherwise the current page is kept.
                if (extraPages != oldExtraPages)
                {
                    Reset();
                }
                ribbonGroup5.Text = "Page " + CurrentPage + " of " + _nPages;

                // This second pass fills myWindowData in the same order and with the same test as
                // the count above, so every slot of the array is filled.
                int windowIndex = 0;
                for (int i = 0; i < Static.windowData.Count; i++)
                {
                    if (Static.windowData[i] != null)
                    {
                        Page3_mFit.windowFitData tmp = (Page3_mFit.windowFitData)Static.windowData[i];

                        if (tmp.windowParams[0] == "True")
                            myWindowData[windowIndex++] = tmp;
                    }
                }
            }
        }

        #endregion

        #region Tabs and Buttons

        /// <summary>
        /// Clamps to 1.._nPages. For example, with 4 pages, setting 6 stores 4 and setting 0 stores
        /// 1. The preview is invalidated only when the stored page really changes, so it repaints.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return curPage;
            }

            set
            {
                if (value > _nPages)
                    value = _nPages;
                else
                    if (value < 1)
                        value = 1;

                if (value != curPage)
                {
                    curPage = value;
                    preview.Invalidate();
                }
            }
        }

        public int PageCount
        {
            get
            {
                return _nPages;
            }
        }

        #endregion

        #region Page Rendering

        /// <summary>
        /// Render callback given to the preview. It draws the single page named by curPage. In
        /// statistics sessions pages 1 to 3 are fixed and every higher page is a histogram page.
        /// Otherwise, with the tuning log, page 2 is the log, page 3 is the model page and page 4
        /// onward are window-fit pages. Without the log, page 2 is the model page and page 3 onward
        /// are window-fit pages.
        /// </summary>
        public void RenderEvent(XGraphics gfx)
        {
            if (Config.thisIsAStatsSession)
            {
                if (curPage == 1)
                {
                    DrawPageOne_Statistics(gfx);
                }

                else
                    if (curPage == 2)
                    {
                        DrawPageTwo_Statistics(gfx);
                    }

                else
                    if (curPage == 3)
                    {
                        DrawPageThree_Statistics(gfx);
                    }

                else
                {
                    DrawPageFourPlus_Statistics(gfx, curPage);
                }
            }

            else
                if (curPage == 1)
                {
                    DrawPageOne(gfx);
                }

                else
                    if (curPage == 2)
                    {
                        if (rchk_ShowTuningLog.Checked)
                            DrawTuningLog(gfx);
                        else
                            DrawPageTwo(gfx);
                    }

                    else
                        if (curPage == 3)
                        {
                            if (rchk_ShowTuningLog.Checked)
                                DrawPageTwo(gfx);
                            else
                                DrawPageThreePlus(gfx, curPage);
                        }

                        else
                        {
                            DrawPageThreePlus(gfx, curPage);
                        }
        }

        #region Statistics

        // This is a Generic page for this statistics; any incremental page should pass value to procedure to draw proper page
        private void DrawPageFourPlus_Statistics(XGraphics gfx, int curPage)
        {
            string resourceDir = System.Windows.Forms.Application.StartupPath;
            resourceDir += "\\Resources\\";

            Bitmap img;
            // The four-plot template is stretched over the whole page before the histograms are
            // laid on it.
            img = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources", "stat_generic_4plot.png"));
            XImage gPic = img.ToXImage();

            PdfSharp.Pdf.PdfPage p1 = new PdfPage();

            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);
            int baseNumber = curPage - 3; // Page 4 would be 1;
            int nBMPs = Static.StatisticsConfiguration.BMP_Histograms.Length;
            // Page p shows histogram indices (p - 4) * 4 through that index plus 3, cut at the
            // last histogram. For example, 6 histograms on page 5 give start 4 and end min(7, 5) =
            // 5, so two histograms fill the top two slots.
            int startBMP = (baseNumber - 1) * 4;
            int endBMP = startBMP + 3 > nBMPs - 1 ? nBMPs - 1 : startBMP + 3;

            // Slot positions of a two-by-two grid, filled left to right and then top to bottom.
            // cnt picks the slot.
            int[] x = new int[] { 50, 330, 50, 330 };
            int[] y = new int[] { 115, 115, 430, 430 };

            int cnt = 0;

            for (int i = startBMP; i < endBMP + 1; i++)
            {
                gfx.DrawImage(Static.StatisticsConfiguration.BMP_Histograms[i], x[cnt], y[cnt]);
                cnt++;
            }

            // Every page ends the same way: the report header scaled into 683 by 80 at the top,
            // the logo at the bottom when logo.png loads, and the page label.
            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            // Uses the page argument rather than a fixed number, so the label is right both in the
            // preview and in the PDF loop.
            gfx.DrawString("Page " + curPage + " of " + Convert.ToString(_nPages),
                f, br, new Point(505, 743));
        }

        /// <summary>
        /// Draws the power-spectrum and correlation images, one above the other, onto the two-plot
        /// template.
        /// </summary>
        private void DrawPageThree_Statistics(XGraphics gfx)
        {
            string resourceDir = System.Windows.Forms.Application.StartupPath;
            resourceDir += "\\Resources\\";

            Bitmap img;
            img = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources", "stat_generic_2plot.png"));
            XImage gPic = img.ToXImage();

            PdfSharp.Pdf.PdfPage p1 = new PdfPage();

            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);
            gfx.DrawImage(Static.StatisticsConfiguration.BMP_PowerSpectrum, 50, 115);
            gfx.DrawImage(Static.StatisticsConfiguration.BMP_Correlation, 50, 425);
            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            gfx.DrawString("Page 3 of " + Convert.ToString(_nPages),
                f, br, new Point(505, 743));
        }

        /// <summary>
        /// Draws the linearity plot onto the valve template, then its range, display-type and line
        /// text at fixed points below it, and the stiction image under that.
        /// </summary>
        private void DrawPageTwo_Statistics(XGraphics gfx)
        {
            string resourceDir = System.Windows.Forms.Application.StartupPath;
            resourceDir += "\\Resources\\";
            Bitmap img;
            img = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources", "stat_valve.png"));
            XImage gPic = img.ToXImage();

            PdfSharp.Pdf.PdfPage p1 = new PdfPage();

            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);
            gfx.DrawImage(Static.StatisticsConfiguration.BMP_LinearityPlot, 50, 115);
            gfx.DrawString(Static.StatisticsConfiguration.lp_CORange,
                 f, br, new Point(184, 470));
            gfx.DrawString(Static.StatisticsConfiguration.lp_PVRange,
                 f, br, new Point(184, 454));
            gfx.DrawString(Static.StatisticsConfiguration.lp_DisplayType,
             f, br, new Point(355, 454));
            gfx.DrawString(Static.StatisticsConfiguration.lp_LineType,
             f, br, new Point(168, 540));
            gfx.DrawString(Static.StatisticsConfiguration.lp_LineEquation,
             f, br, new Point(168, 555));

            gfx.DrawImage(Static.StatisticsConfiguration.BMP_Stiction, 50, 580);
            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            gfx.DrawString("Page 2 of " + Convert.ToString(_nPages),
                f, br, new Point(505, 743));
        }

        /// <summary>
        /// Draws the loop ID and the current date and time in the culture's full pattern. It then
        /// adds the general trend image and a text table copied cell by cell from
        /// generalStatValues.
        /// </summary>
        private void DrawPageOne_Statistics(XGraphics gfx)
        {
            string resourceDir = System.Windows.Forms.Application.StartupPath;
            resourceDir += "\\Resources\\";
            Bitmap img;
            img = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources", "stat_generalinfo.png"));
            XImage gPic = img.ToXImage();

            PdfSharp.Pdf.PdfPage p1 = new PdfPage();

            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);
            gfx.DrawString(Config.LoopID,
                 f, br, 175, 154);
            gfx.DrawString(DateTime.Now.ToString("F"),
                f, br, 175, 139);
            gfx.DrawImage(Static.StatisticsConfiguration.BMP_generalTrend, 50, 194);

            int nRows = Static.StatisticsConfiguration.generalStatValues.Rows.Count;
            int nCols = Static.StatisticsConfiguration.generalStatValues.Columns.Count;

            // Table layout in page points. Column 0 sits at x 53, column 1 at 53 + 88 + 2 = 143,
            // and any column c > 1 at 53 + 88 + (c - 1) * 55 + 2, so column 2 is at 198 and column
            // 3 at 253. Rows start at y 470 and step by 14.
            int leftStart = 53;
            int topStart = 470;
            int indexWidth = 88;
            int spacer = 55;
            int colSpace = 2;
            int rowSpace = 14;
            int rowNum = 0;
            int xVal;

            foreach (DataRow row in Static.StatisticsConfiguration.generalStatValues.Rows)
            {
                for (int col = 0; col < nCols; col++)
                {
                    xVal = leftStart;
                    if (col == 1)
                        xVal = leftStart + indexWidth + colSpace;
                    else
                        if (col > 1)
                            xVal = leftStart + indexWidth + ((col - 1) * spacer) + colSpace;

                    // Every cell is written through ToString, so a DBNull cell prints as empty
                    // text.
                    gfx.DrawString(row[col].ToString(),
                   f_small, br, new Point(xVal, topStart + rowNum * rowSpace));
                }

                rowNum++;
            }

            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            gfx.DrawString("Page 1 of " + Convert.ToString(_nPages),
                f, br, new Point(505, 743));
        }
        #endregion
        #endregion

        #region General button functions

        /// <summary>
        /// Steps back one page; the CurrentPage setter stops at 1. Next is re-enabled because a
        /// step back always leaves a later page, and Previous is disabled once page 1 is reached.
        /// </summary>
        private void rBtn_PrevPage_Click(object sender, EventArgs e)
        {
            CurrentPage -= 1;
            rBtn_NextPage.Enabled = true;

            if (CurrentPage == 1)
            {
                rBtn_PrevPage.Enabled = false;
            }

            ribbonGroup5.Text = "Page " + CurrentPage + " of " + _nPages;
        }

        /// <summary>
        /// Mirror of the Previous handler. The setter stops at _nPages, and Next is disabled on the
        /// last page.
        /// </summary>
        private void rBtn_NextPage_Click(object sender, EventArgs e)
        {
            CurrentPage += 1;
            rBtn_PrevPage.Enabled = true;
            if (CurrentPage == _nPages)
            {
                rBtn_NextPage.Enabled = false;
            }

            ribbonGroup5.Text = "Page " + CurrentPage + " of " + _nPages;
        }

        #endregion

        #region Draw Pages

        /// <summary>
        /// Draws every page into a new PdfDocument in the same order RenderEvent uses, giving each
        /// page its own XGraphics. On any exception it shows the message, logs it and sets output
        /// to null, so callers must expect a null document.
        /// </summary>
        public void ConsolodateReport(out PdfDocument output)
        {
            try
            {
                int ofsExtraPages = 0;
                output = new PdfDocument();

                PdfPage _page;
                XGraphics gfx;

                // Three fixed statistics pages come first, then one histogram page for each page
                // number from 4 up to _nPages.
                if (Config.thisIsAStatsSession)
                {
                    // Call Page 1
                    _page = output.Pages.Add();
                    gfx = XGraphics.FromPdfPage(_page);

                    DrawPageOne_Statistics(gfx);

                    // Call Page 2
                    _page = output.Pages.Add();
                    gfx = XGraphics.FromPdfPage(_page);

                    DrawPageTwo_Statistics(gfx);

                    // Call Page 3
                    _page = output.Pages.Add();
                    gfx = XGraphics.FromPdfPage(_page);

                    DrawPageThree_Statistics(gfx);

                    // Call Page 4 (First time scripted page
                    for (int p = 4; p <= _nPages; p++)
                    {
                        _page = output.Pages.Add();
                        gfx = XGraphics.FromPdfPage(_page);

                        DrawPageFourPlus_Statistics(gfx, p);
                    }
                }
                else
                {
                    // Call Page 1
                    _page = output.Pages.Add();
                    gfx = XGraphics.FromPdfPage(_page);

                    DrawPageOne(gfx);

                    // With the tuning log, the log becomes page 2 and the model page moves to 3.
                    // ofsExtraPages shifts the start of the window-fit loop by the same amount.
                    if (rchk_ShowTuningLog.Checked)
                    {
                        ofsExtraPages++;
                        _page = output.Pages.Add();
                        gfx = XGraphics.FromPdfPage(_page);

                        DrawTuningLog(gfx);
                    }

                    // Call Page 2
                    _page = output.Pages.Add();
                    gfx = XGraphics.FromPdfPage(_page);

                    DrawPageTwo(gfx);

                    // Call Page 3 (First time scripted page
                    for (int p = 3 + ofsExtraPages; p <= _nPages; p++)
                    {
                        // p is the report page number, and DrawPageThreePlus subtracts one itself
                        // when the log is included. For example, 3 window pages with the log give
                        // _nPages 6, so p runs from 4 to 6 and the pages are drawn as window pages
                        // 3 to 5.
                        _page = output.Pages.Add();
                        gfx = XGraphics.FromPdfPage(_page);

                        DrawPageThreePlus(gfx, p);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                errorLog.LogException(ex);
                output = null;
            }
        }

        /// <summary>
        /// Shortens a backslash-separated path to its trailing segments. Segments are added from
        /// the end until the result reaches thisLength characters. If segments remain, "..." is put
        /// in front; otherwise the leading backslash is dropped. For example,
        /// C:\data\runs\loop1.csv with 10 gives ...\loop1.csv, and a\b with 50 gives a\b.
        /// </summary>
        private string Shorten(string thisPath, int thisLength)
        {
            string[] temp = thisPath.Split('\\');
            string myOutput = "";
            int i = temp.Length - 1;

            for (i = temp.Length - 1; (i >= 0) && myOutput.Length < thisLength; i--)
            {
                myOutput = "\\" + temp[i] + myOutput;
            }

            // i below zero means every segment was used, so the result is the whole path with one
            // extra backslash at the front.
            if (i < 0)
            {
                myOutput = myOutput.Substring(1, myOutput.Length - 1);
            }
            else
            {
                myOutput = "..." + myOutput;
            }

            // An empty path ends here as empty text and is returned as given.
            if (myOutput == "")
            {
                myOutput = thisPath;
            }

            return myOutput;
        }

        /// <summary>
        /// Reads TuningLog.xml in the session folder and returns the entries for the current loop
        /// ID. It returns null when the file is missing, has no loopid elements, or fails to load
        /// or parse. An existing file with no entry for this loop gives an empty list, not null.
        /// </summary>
        private ArrayList LoadTuningLog()
        {
            ArrayList log = new ArrayList();
            string Id = Config.LoopID;

            if (!File.Exists(Config.SessionSaveLocation + "\\TuningLog.xml"))
            {
                return null;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, DTDs and other external references in the file are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(Config.SessionSaveLocation + "\\TuningLog.xml");

                XmlNodeList loops = doc.GetElementsByTagName("loopid");

                if (loops.Count != 0)
                {
                    TuningLogInfo TLInfo;
                    foreach (XmlNode Node in loops)
                    {
                        TLInfo = new TuningLogInfo();

                        // A matching loopid's sibling elements supply the entry: time is parsed as
                        // a date, user is copied, and tunings is parsed into values and also kept
                        // raw.
                        if (Node.InnerText == Id)
                        {
                            foreach (XmlNode Node2 in Node.ParentNode.ChildNodes)
                            {
                                if (Node2.Name == "time")
                                    TLInfo.TuningChangedDate = DateTime.Parse(Node2.InnerText);
                                if (Node2.Name == "user")
                                    TLInfo.Username = Node2.InnerText;
                                if (Node2.Name == "tunings")
                                {
                                    ParseTuningLogValues(Node2.InnerText, ref TLInfo);
                                    TLInfo.RawString = Node2.InnerText;
                                }
                            }
                            // Inserting at the front reverses file order. The entry last in the
                            // file comes first, so DrawTuningLog's 35-row limit keeps the last
                            // entries.
                            log.Insert(0, TLInfo);
                        }
                    }
                    return log;
                }
                return null;
            }
            catch (Exception e)
            {
                // A bad date or number in any entry lands here and discards every entry already
                // read.
                MessageBox.Show("Error:  " + e.ToString());
                return null;
            }
        }

        private void ParseTuningLogValues(string tuningLog, ref TuningLogInfo myInfo)
        {
            string[] lines = System.Text.RegularExpressions.Regex.Split(tuningLog, ", ");

            foreach (string s in lines)
            {
                if (s.Contains(" = "))
                {
                    string[] t = System.Text.RegularExpressions.Regex.Split(s, " = ");

                    switch (t[0])
                    {
                        case "P-Term":
                            myInfo.PTerm = Convert.ToDouble(t[1]);
                            break;
                        case "I-Term":
                            myInfo.ITerm = Convert.ToDouble(t[1]);
                            break;
                        case "D-Term":
                            myInfo.DTerm = Convert.ToDouble(t[1]);
                            break;
                        case "F-Term":
                        case "Alpha-Term":
                            myInfo.FTerm = Convert.ToDouble(t[1]);
                            break;
                        case "Model Gain":
                            myInfo.PTerm = Convert.ToDouble(t[1]);
                            break;
                        case "Model Time Constant (sec)":
                            myInfo.ITerm = Convert.ToDouble(t[1]);
                            break;
                        case "Model Deadtime (sec)":
                            myInfo.DTerm = Convert.ToDouble(t[1]);
                            break;
                        case "Response Time Constant (sec)":
                            myInfo.FTerm = Convert.ToDouble(t[1]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the tuning-log page: a template chosen by controller type, the loop ID or file
        /// name, and up to 35 log rows.
        /// </summary>
        private void DrawTuningLog(XGraphics gfx)
        {
            float xOffset = 145;
            string resourceDir = System.Windows.Forms.Application.StartupPath;
            resourceDir = Path.Combine(resourceDir, "Resources");
            string tType = "";

            // The controller type picks both the template file TuningLog_<type>.png and the width
            // allowed for user names. PID allows 145 points, while PIDF and IMC allow 100 because
            // their tables have an extra column.
            if (Static.myPID.CurrentController.showPID)
            {
                if (Static.myPID.CurrentController.pidOnly)
                    tType = "PID";
                else
                {
                    tType = "PIDF";
                    xOffset = 100;
                }
            }
            else
            {
                tType = "IMC";
                xOffset = 100;
            }

            resourceDir = Path.Combine(resourceDir, "TuningLog_" + tType + ".png");
            XFont myFont = new XFont("Veranda", 10);
            Bitmap img = new Bitmap(resourceDir);

            XImage gPic = img.ToXImage();
            PdfSharp.Pdf.PdfPage p = new PdfPage();

            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);

            // Live sessions show the loop ID. File sessions show the opened file's path, cut to
            // about 50 characters by Shorten.
            if (Config.thisIsALiveSession)
                gfx.DrawString(Config.LoopID,
                    f, br, new Point(145, 111));
            else
                gfx.DrawString(Shorten(Config.OpenedFileName, 50),
                    f, br, new Point(145, 111));

            // If the log is missing, LoadTuningLog returns null and the foreach throws. That
            // error, like any drawing error, ends in the empty catch, leaving the table partly or
            // wholly blank while the header, logo and footer below are still drawn.
            try
            {
                ArrayList logs = LoadTuningLog();
                int MaxCount = 35;
                int counter = 0;

                foreach (TuningLogInfo timei in logs)
                {
                    counter++;

                    if (counter > MaxCount)
                    {
                        break;
                    }

                    // Rows are 16.1 points apart starting at y 163, truncated to whole points. For
                    // example, the third row is at 163 + (int)32.2 = 195.
                    int yOffset = 163 + (int)((counter - 1) * 16.1);
                    float starting_font = 10;
                    XFont tmp = new XFont("Verdana", starting_font);

                    // Shrinks the user-name font by 5% per step until the name fits the column or
                    // the size has dropped to 5 or below. For example, the size goes 10, 9.5, 9.03
                    // and so on.
                    while ((gfx.MeasureString(timei.Username, tmp).Width > xOffset) && (starting_font > 5))
                    {
                        starting_font = ((float)0.95 * starting_font);
                        tmp = new XFont("Verdana", starting_font);
                    }

                    gfx.DrawString(timei.Username,
                             tmp, br, new Point(53, yOffset));

                    // PID rows have four value columns. PIDF and IMC rows add FTerm and shift the
                    // date and values left. Values use four significant digits.
                    if (tType == "PID")
                    {
                        gfx.DrawString(timei.TuningChangedDate.ToString("d-MMM-yyyy HH:mm:ss"),
                      myFont, br, new Point(200, yOffset));

                        gfx.DrawString(timei.PTerm.ToString("G4"),
                       myFont, br, new Point(355, yOffset));

                        gfx.DrawString(timei.ITerm.ToString("G4"),
                          myFont, br, new Point(425, yOffset));

                        gfx.DrawString(timei.DTerm.ToString("G4"),
                         myFont, br, new Point(500, yOffset));
                    }
                    else
                    {
                        gfx.DrawString(timei.TuningChangedDate.ToString("d-MMM-yyyy HH:mm:ss"),
                       myFont, br, new Point(170, yOffset));

                        gfx.DrawString(timei.PTerm.ToString("G4"),
                       myFont, br, new Point(315, yOffset));

                        gfx.DrawString(timei.ITerm.ToString("G4"),
                         myFont, br, new Point(375, yOffset));

                        gfx.DrawString(timei.DTerm.ToString("G4"),
                         myFont, br, new Point(450, yOffset));

                        gfx.DrawString(timei.FTerm.ToString("G4"),
                       myFont, br, new Point(500, yOffset));
                    }
                }
            }
            catch
            {
            }

            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            // When the log page is present it is always page 2.
            gfx.DrawString("Page 2 of " + Convert.ToString(_nPages),
                f, br, new Point(505, 743));
        }

        /// <summary>
        /// Draws the controller page: session details, recommended and original tunings, the
        /// response and robustness plots, and a performance table for every shown curve. The whole
        /// body sits inside one try, so an exception is logged and the page keeps whatever was
        /// drawn before it, without the header, logo or footer.
        /// </summary>
        private void DrawPageOne(XGraphics gfx)
        {
            try
            {
                System.Drawing.Bitmap img = new Bitmap(Path.Combine(Application.StartupPath, "Resources", "ControllerInfo.png"));
                XImage gPic = img.ToXImage();

                PdfSharp.Pdf.PdfPage p1 = new PdfPage();

                gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);

                string dataUnits = "Sec";

                // DataTimeUnits 0, 2 and 3 map to mS, Min and Hr. Any other value keeps Sec.
                switch (Static.DataTimeUnits)
                {
                    case 0:
                        dataUnits = "mS";
                        break;
                    case 2:
                        dataUnits = "Min";
                        break;
                    case 3:
                        dataUnits = "Hr";
                        break;
                }
                gfx.DrawString(Config.UserName,
                    f, br, new Point(172, 126));

                // The date line shows when the page is drawn, in the culture's long date and short
                // time forms.
                DateTime tme = DateTime.Now;
                string Mystring = tme.ToLongDateString() + ", " + tme.ToShortTimeString();

                gfx.DrawString(Mystring,
                     f, br, new Point(172, 140));

                if (Config.thisIsALiveSession)
                    gfx.DrawString(Config.LoopID,
                        f, br, new Point(172, 154));
                else
                    gfx.DrawString(Shorten(Config.OpenedFileName, 50),
                        f, br, new Point(172, 154));

                // The description comes from PropertyInfo when it has one, and from Config
                // otherwise.
                if (Static.PropertyInfo == null || Static.PropertyInfo.LoopDescription == null)
                    gfx.DrawString(Config.LoopDescription,
                         f, br, new Point(172, 174));
                else
                    gfx.DrawString(Static.PropertyInfo.LoopDescription,
                         f, br, new Point(172, 174));

                // Vertical shift applied to the whole controller block.
                int ctlYOffset = 8;

                gfx.DrawString(Static.myPID.CurrentControllerName,
                     f, br, new Point(140, 211 + ctlYOffset));

                // C holds the legend colour for each curve index, with gray for the original
                // tuning at index 4. cntr holds the x positions where the controller's four term
                // images are placed in a row.
                Color[] C = new Color[] { Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.Gray, Color.LimeGreen };
                int[] cntr = new int[] { 225, 315, 400, 480 };
                int[] tunYloc = new int[] { 155 + ctlYOffset, 171 + ctlYOffset, 187 + ctlYOffset, 203 + ctlYOffset, 219 + ctlYOffset };
                img = Static.myPID.CurrentController.KcPic;
                gfx.DrawImage(img, new Point(cntr[0], 222 + ctlYOffset));
                img = Static.myPID.CurrentController.TauIPic;
                gfx.DrawImage(img, new Point(cntr[1], 222 + ctlYOffset));
                img = Static.myPID.CurrentController.TauDPic;
                gfx.DrawImage(img, new Point(cntr[2], 222 + ctlYOffset));
                img = Static.myPID.CurrentController.alphaPic;
                gfx.DrawImage(img, new Point(cntr[3], 222 + ctlYOffset));

                string DirectMode = "";
                string controllerMode = "No PID Selected";
                string strKc = "0.0";
                string strTauI = "0.0";
                string strTauD = "0.0";
                string strAlpha = "";
                // ShowCurve is copied into a six-slot array, one flag per curve: 0 P-only, 1 PI, 2
                // PID, 3 PID with filter, 4 original tuning and 5 IMC, matching cLabel below.
                bool[] cvalues = new bool[6];

                Static.ShowCurve.CopyTo(cvalues, 0);

                // True when the controller does not show PID terms. It selects IMC naming for
                // curve 3 and the IMC source for the original values.
                bool PIDonly = !Static.myPID.CurrentController.showPID;

                // Only the first shown curve, taken in the order 0, 1, 2, 3, 5, fills the
                // recommended row. The action name is DirectName for a negative gain and
                // ReverseName otherwise, and Kc is printed as a magnitude. For example, PIKc -2.5
                // with PI shown prints DirectName and 2.5.
                if (cvalues[0])
                {
                    controllerMode = "P-Only";
                    DirectMode = Static.Tunings.pOnlyKc < 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                    strKc = Math.Abs(Static.Tunings.pOnlyKc).ToString("G4");
                }
                else
                    if (cvalues[1])
                    {
                        controllerMode = "PI";
                        DirectMode = Static.Tunings.PIKc < 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                        strKc = Math.Abs(Static.Tunings.PIKc).ToString("G4");
                        strTauI = Static.Tunings.PITauI.ToString("G4");
                    }
                    else
                        if (cvalues[2])
                        {
                            controllerMode = "PID";
                            DirectMode = Static.Tunings.PIDKc < 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                            strKc = Math.Abs(Static.Tunings.PIDKc).ToString("G4");
                            strTauI = Static.Tunings.PIDTauI.ToString("G4");
                            strTauD = Static.Tunings.PIDTauD.ToString("G4");
                        }
                        else
                            if (cvalues[3])
                            {
                                controllerMode = PIDonly ? "IMC" : "PID with Filter";
                                DirectMode = Static.Tunings.PIDfKc < 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                                strKc = Math.Abs(Static.Tunings.PIDfKc).ToString("G4");
                                strTauI = Static.Tunings.PIDfTauI.ToString("G4");
                                strTauD = Static.Tunings.PIDfTauD.ToString("G4");
                                strAlpha = Static.Tunings.PIDfAlpha.ToString("G4");
                            }
                            else
                                if (cvalues[5])
                                {
                                    controllerMode = "IMC";
                                    // IMC values come from RecommendedTuningInfo, but the action
                                    // name still follows the sign of PIDfKc.
                                    JalsaLia.ControllerSpecification.pid.IMCParams imcTuning = (JalsaLia.ControllerSpecification.pid.IMCParams)Static.myPID.CurrentController.RecommendedTuningInfo;
                                    DirectMode = Static.Tunings.PIDfKc < 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                                    strKc = imcTuning.Gain.ToString("G4");
                                    strTauI = imcTuning.TimeConst.ToString("G4");
                                    strTauD = imcTuning.DeadTime.ToString("G4");
                                    strAlpha = imcTuning.RespTC.ToString("G4");
                                }

                gfx.DrawString(DirectMode, f, br, new Point(137, 250 + ctlYOffset));
                gfx.DrawString("Recommended", new XFont("veranda", 10), br, new Point(54, 250 + ctlYOffset));
                gfx.DrawString(strKc, f, br, new Point(244, 250 + ctlYOffset));
                gfx.DrawString(strTauI, f, br, new Point(325, 250 + ctlYOffset));
                gfx.DrawString(strTauD, f, br, new Point(425, 250 + ctlYOffset));
                gfx.DrawString(strAlpha, f, br, new Point(500, 250 + ctlYOffset));

                // The original-tuning row is filled only when curve 4 is shown; otherwise every
                // cell reads ****. IMC controllers read ExistingTuningInfo, with the action taken
                // from uActionTerm, where 0 gives DirectName. PID controllers use the magnitudes
                // of the u-terms, with the action taken from the sign of uPTerm. A filter value
                // that prints as "0" is left blank.
                if (cvalues[4])
                {
                    if (PIDonly)
                    {
                        JalsaLia.ControllerSpecification.pid.IMCParams MyTuningInfo = (JalsaLia.ControllerSpecification.pid.IMCParams)Static.myPID.CurrentController.ExistingTuningInfo;

                        strKc = MyTuningInfo.Gain.ToString("G4");
                        strTauI = MyTuningInfo.TimeConst.ToString("G4");
                        strTauD = MyTuningInfo.DeadTime.ToString("G4");
                        strAlpha = MyTuningInfo.RespTC.ToString("G4");
                        DirectMode = Static.uActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;

                        if (strAlpha == "0")
                            strAlpha = "";
                    }
                    else
                    {
                        strKc = Math.Abs(Static.uPTerm).ToString("G4");
                        strTauI = Math.Abs(Static.uITerm).ToString("G4");
                        strTauD = Math.Abs(Static.uDTerm).ToString("G4");
                        strAlpha = Math.Abs(Static.uFTerm).ToString("G4");
                        DirectMode = Static.uPTerm < 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;

                        if (strAlpha == "0")
                            strAlpha = "";
                    }
                }
                else
                {
                    DirectMode = "****";
                    strKc = "****";
                    strTauI = "****";
                    strTauD = "****";
                    strAlpha = "****";
                }

                gfx.DrawString(DirectMode, f, br, new Point(137, 265 + ctlYOffset));
                gfx.DrawString(strKc, f, br, new Point(244, 265 + ctlYOffset));
                gfx.DrawString(strTauI, f, br, new Point(325, 265 + ctlYOffset));
                gfx.DrawString(strTauD, f, br, new Point(425, 265 + ctlYOffset));
                gfx.DrawString(strAlpha, f, br, new Point(500, 265 + ctlYOffset));

                // tauC is rounded to three decimals and followed by the data time unit.
                gfx.DrawString(Math.Round(Static.myPID.tauC, 3).ToString() + " " + dataUnits,
                    f, br, new Point(218, 283 + ctlYOffset));
                // SliderPos is truncated toward zero, then bands at -15, -5, 5, 15, 25 and 35,
                // each inclusive at its upper end, pick the wording. For example, -5.7 becomes -5
                // and reads Aggressive, 10 reads Moderate, and 36 reads Very Conservative.
                int set = (int)Static.myPID.SliderPos;
                string s;

                if (set <= -15)
                    s = "Very Aggressive";
                else
                    if (set <= -5)
                        s = "Aggressive";
                    else
                        if (set <= 5)
                            s = "Moderately Aggressive";
                        else
                            if (set <= 15)
                                s = "Moderate";
                            else
                                if (set <= 25)
                                    s = "Moderately Conservative";
                                else
                                    if (set <= 35)
                                        s = "Conservative";
                                    else
                                        s = "Very Conservative";

                gfx.DrawString(s + " Tunings", f, br, new Point(126, 298 + ctlYOffset));
                // Legend: each shown curve gets its label and a 3-point line in its colour,
                // stacked 12 points apart in curve-index order.
                string[] cLabel = new string[] { "Recommended P-Only", "Recommended PI", "Recommended PID", "Recommended PID w/filter", "Original Tuning Values", "Recommended IMC" };
                int strCount = 0;

                for (int i = 0; i < 6; i++)
                {
                    if (cvalues[i])
                    {
                        gfx.DrawString(cLabel[i], f, br, new Point(430, 550 + strCount * 12 + ctlYOffset));
                        gfx.DrawLine(new System.Drawing.Pen(C[i], 3), new Point(400, 546 + strCount * 12 + ctlYOffset), new Point(425, 546 + strCount * 12 + ctlYOffset));
                        strCount++;
                    }
                }

                JalsaLia.Response myResp = new JalsaLia.Response();
                JalsaLia.Robustness myRob = new JalsaLia.Robustness();
                myResp.Size = new System.Drawing.Size(390, 330);
                myRob.Size = new System.Drawing.Size(228, 223);
                myResp.DisplayStyle = JalsaLia.Response.DisplyStyles.Report;
                myRob.DisplayStyle = JalsaLia.Robustness.DisplyStyles.Report;
                float controllerSampleTime = (float).1; // Default chosen for when sample is not set due to file reading.

                if (Config.thisIsALiveSession)
                    controllerSampleTime = (float)Static.AverageSampleTime.TotalSeconds;

                float timespan;

                // Plot length is ModerateTauC times the response multiplier times a factor: 4.5
                // for FOPDTintCO and 10 otherwise. For example, ModerateTauC 2 with multiplier 1
                // gives 20 for a non-integrating model.
                if (Static.myPID.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.FOPDTintCO)
                    timespan = (float)Static.myPID.ModerateTauC * (float)4.5 * Static.pidResponse.Multiplier;
                else
                    timespan = (float)Static.myPID.ModerateTauC * (float)10 * Static.pidResponse.Multiplier;

                myResp.Draw(timespan,
                    Static.myPID, Static.RawTunings,
                    cvalues, 0, true, false, null, (float)0.01, true,
                    new JalsaLia.Response.DrawAxisLabels(mfg.PVLongName + " / " + mfg.SPLongName, mfg.COLongName, "Time (" + dataUnits + ")"), Static.pidResponse.PIDResponseStyle == PIDResponseType.DisturbanceResponse, controllerSampleTime);

                double[] dMargin = new double[5];
                myRob.Draw(Static.myPID, Static.RawTunings, cvalues, ref dMargin);

                int myResp_Width = myResp.Width;
                int myResp_Height = myResp.Height;
                int myRob_Width = myRob.Width;
                int myRob_Height = myRob.Height;

                // Both controls are drawn offscreen into bitmaps of their own size, disposed, made
                // transparent and placed at fixed points on the page.
                img = new System.Drawing.Bitmap(myResp_Width, myResp_Height);
                Rectangle r = new Rectangle(0, 0, myResp_Width, myResp_Height);
                myResp.DrawToBitmap(img, r);
                myResp.Dispose();
                img.MakeTransparent();
                gPic = img.ToXImage();
                gfx.DrawImage(gPic, new Point(45, 340));
                img = new System.Drawing.Bitmap(myRob_Width, myRob_Height);
                r = new Rectangle(0, 0, myRob_Width, myRob_Height);
                myRob.DrawToBitmap(img, r);
                myRob.Dispose();
                img.MakeTransparent();
                gPic = img.ToXImage();
                gfx.DrawImage(gPic, new Point(365, 345));

                // Labels on margin sections
                int[] rb_Label = new int[] { 150, 220, 310, 400, 495 };

                // Column headers. The middle column reads Overshoot for a set-point response and
                // Maximum Deviation otherwise.
                gfx.DrawString("(" + dataUnits + ")", f, br, new Point(242, 652));
                gfx.DrawString("Stability", f, br, new Point(142, 640));
                gfx.DrawString("Factor", f, br, new Point(144, 652));
                gfx.DrawString("Settling Time", f, br, new Point(220, 640));

                if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                    gfx.DrawString("Overshoot", f, br, new Point(308, 650));
                else
                {
                    gfx.DrawString("Maximum", f, br, new Point(317, 640));
                    gfx.DrawString("Deviation", f, br, new Point(317, 652));
                }

                gfx.DrawString("Output Travel", f, br, new Point(390, 650));
                gfx.DrawString("IAE", f, br, new Point(493, 650));

                bool recommendedRowDrawn = false;

                // Formats five figures per shown curve: stability factor ("unstable" below 1),
                // settling time, overshoot or maximum deviation ("None" when negative, one
                // decimal), output travel, and IAE ("N/A" when negative, two decimals). Formatted
                // values equal to the marker strings checked below are replaced by N/A.
                for (int i = 0; i < 6; i++)
                {
                    if (cvalues[i])
                    {
                        string[] strTmp = new string[5];
                        strTmp[0] = Static.PerformanceStats[i].RSF < 1 ? "unstable" : Static.PerformanceStats[i].RSF.ToString("G3");
                        strTmp[1] = Static.PerformanceStats[i].SettlingTime.ToString("G4");

                        if (Static.pidResponse.PIDResponseStyle == PIDResponseType.SetPointResponse)
                            strTmp[2] = Static.PerformanceStats[i].PercentOvershoot < 0 ? "None" : Math.Round(Static.PerformanceStats[i].PercentOvershoot, 1).ToString();
                        else
                            strTmp[2] = Static.PerformanceStats[i].MaximumDeviation < 0 ? "None" : Math.Round(Static.PerformanceStats[i].MaximumDeviation, 1).ToString();

                        strTmp[4] = Static.PerformanceStats[i].IAE < 0 ? "N/A" : Math.Round(Static.PerformanceStats[i].IAE, 2).ToString();
                        strTmp[3] = Static.PerformanceStats[i].ValveTravel.ToString("G4");

                        if (strTmp[1] == "-1")
                            strTmp[1] = "N/A";

                        if (strTmp[2] == "-1.0")
                            strTmp[2] = "N/A";

                        if (strTmp[3] == "-1.0")
                            strTmp[3] = "N/A";

                        // When settling time equals TMax, it is shown as N/A, and so is IAE for
                        // every curve except P-only.
                        if (Static.PerformanceStats[i].TMax == Static.PerformanceStats[i].SettlingTime)
                        {
                            strTmp[1] = "N/A";

                            if (i != 0)
                                strTmp[4] = "N/A";
                        }
                        gfx.DrawString("Recommended", new XFont("veranda", 10), br, new Point(51, 670));

                        // The first recommended curve writes its figures on the y 670 row; the
                        // original tuning uses the y 685 row.
                        if (i != 4)
                        {
                            if (!recommendedRowDrawn)
                                for (int j = 0; j < 5; j++)
                                    gfx.DrawString(strTmp[j],
                                f, br, new Point(rb_Label[j], 670));
                            recommendedRowDrawn = true;
                        }
                        else
                            for (int j = 0; j < 5; j++)
                                gfx.DrawString(strTmp[j],
                            f, br, new Point(rb_Label[j], 685));
                    }
                }

                // With the original tuning hidden, its row is filled with ****.
                if (!cvalues[4])
                {
                    for (int j = 0; j < 5; j++)
                        gfx.DrawString("****",
                    f, br, new Point(rb_Label[j], 685));
                }

                gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);
                if (ReturnLogo() != null)
                    gfx.DrawImage(ReturnLogo(), 35, 720);

                gfx.DrawString("Page 1 of " + Convert.ToString(_nPages),
                    f, br, new Point(505, 743));
            }
            catch (Exception ex)
            {
                errorLog.LogException(ex);
            }
        }

        /// <summary>
        /// Returns a copy of _image shrunk to fit the given box with its aspect ratio kept. Images
        /// already inside the box keep their size, because the scale never exceeds 1. For example,
        /// 400 by 200 into 683 by 80 gives ratios 0.4 and 1.71; the smaller is used, so the result
        /// is 160 by 80. A zero dimension, a null image or any other exception returns null.
        /// </summary>
        private Bitmap ScaleLogo(Bitmap _image, int _maxWidth, int _maxHeight)
        {
            try
            {
                Bitmap origImage = _image;
                int _width = _maxWidth;
                int _height = _maxHeight;

                // Validate real Image Height
                if (origImage.Height == 0 || origImage.Width == 0)
                    throw new Exception();

                double _height_change;
                double _width_change;

                _height_change = _height / (double)origImage.Height;
                _width_change = _width / (double)origImage.Width;

                double _resize_old;
                int _resize_height;
                int _resize_width;

                _resize_old = 1.0;

                // Scales only when a side is too big, and then by the tighter of the two ratios.
                if (_height_change < 1 || _width_change < 1)
                {
                    if (_height_change < _width_change)
                        _resize_old = _height_change;
                    else
                        _resize_old = _width_change;
                }

                // The int casts truncate, so a scaled side can fall up to one pixel short of the
                // box.
                _resize_width = (int)(origImage.Width * _resize_old);
                _resize_height = (int)(origImage.Height * _resize_old);

                return new Bitmap(origImage, _resize_width, _resize_height);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Loads logo.png from the Resources folder and scales it within 400 by 60 on every call,
        /// or returns null if it cannot. Callers call it once to test and again to draw.
        /// </summary>
        private Bitmap ReturnLogo()
        {
            try
            {
                return ScaleLogo(new Bitmap(Path.Combine(Application.StartupPath, "Resources", "logo.png")), 400, 60);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Draws the model page: an overview trend of the whole data set with every fit window,
        /// then the model parameters, data ranges, average sample interval, point count and notes.
        /// </summary>
        private void DrawPageTwo(XGraphics gfx)
        {
            string resourceDir = System.Windows.Forms.Application.StartupPath;

            if ((Static.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.FOPDT) || (Static.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.SOPDTintCO))
                resourceDir += "\\Resources\\";
            else
                resourceDir += "\\Resources\\Integrating_";

            Bitmap img;
            // Moves the parameter and range block up 40 points.
            int offset = -40;
            img = new Bitmap(Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources", "CompositeModelInfo.png"));
            XImage gPic = img.ToXImage();
            PdfSharp.Pdf.PdfPage p = new PdfPage();

            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);

            string dataUnits = "Sec";

            switch (Static.DataTimeUnits)
            {
                case 0:
                    dataUnits = "mS";
                    break;
                case 2:
                    dataUnits = "Min";
                    break;
                case 3:
                    dataUnits = "Hr";
                    break;
            }

            // The overview plot is placed at 60, 112; see drawAllWindowFits.
            drawAllWindowFits(Static.windowData, gfx, new Point(60, 112));

            // The Params order differs by model. FOPDT shows [0] as gain, [1] as time constant and
            // [2] as deadtime. SOPDTintCO shows [0], [1] and [3]. Any other model is labelled
            // FOPDT integrating and shows [0] as gain, [2] as deadtime and [1] as the output bias.
            if (Static.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.FOPDT)
            {
                gfx.DrawString("FOPDT Model Fit(s)",
                              f, br, new Point(225, 108));
                gfx.DrawString("First Order Plus Deadtime",
                 f, br, new Point(150, 396));
                gfx.DrawString("Process Gain:",
                      f, br, new Point(55, 464 + offset));
                gfx.DrawString("Time Constant:",
               f, br, new Point(55, 481 + offset));
                gfx.DrawString("Deadtime:",
               f, br, new Point(55, 499 + offset));
                gfx.DrawString(Static.Params[0].ToString("G4"),
                 f, br, new Point(162, 464 + offset));
                gfx.DrawString(Static.Params[1].ToString("G4") + " " + dataUnits,
                 f, br, new Point(162, 481 + offset));
                gfx.DrawString(Static.Params[2].ToString("G4") + " " + dataUnits,
                 f, br, new Point(162, 499 + offset));
            }
            else
                if (Static.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.SOPDTintCO)
                {
                    gfx.DrawString("SOPDT Integrating Model Fit(s)",
                     f, br, new Point(215, 108));
                    gfx.DrawString("SOPDT Integrating",
                     f, br, new Point(150, 396));
                    gfx.DrawString("Integrator Gain:",
                          f, br, new Point(55, 464 + offset));
                    gfx.DrawString("Time Constant:",
                   f, br, new Point(55, 481 + offset));
                    gfx.DrawString("Deadtime:",
                   f, br, new Point(55, 499 + offset));
                    gfx.DrawString(Static.Params[0].ToString("G4"),
                     f, br, new Point(162, 464 + offset));
                    gfx.DrawString(Static.Params[1].ToString("G4") + " " + dataUnits,
                     f, br, new Point(162, 481 + offset));
                    gfx.DrawString(Static.Params[3].ToString("G4") + " " + dataUnits,
                     f, br, new Point(162, 499 + offset));
                }
                else
                {
                    gfx.DrawString("FOPDT Integrating Model Fit(s)",
                    f, br, new Point(215, 108));
                    gfx.DrawString("FOPDT Integrating",
                    f, br, new Point(150, 396));
                    gfx.DrawString("Integrator Gain:",
                          f, br, new Point(55, 464 + offset));
                    gfx.DrawString("Deadtime:",
                   f, br, new Point(55, 481 + offset));
                    gfx.DrawString(mfg.COShortName + " Bias:",
                   f, br, new Point(55, 499 + offset));
                    gfx.DrawString(Static.Params[0].ToString("G4"),
                     f, br, new Point(162, 464 + offset));
                    gfx.DrawString(Static.Params[2].ToString("G4") + " " + dataUnits,
                     f, br, new Point(162, 481 + offset));
                    gfx.DrawString(Static.Params[1].ToString("G4"),
                     f, br, new Point(162, 499 + offset));
                }

            gfx.DrawString(Static.AggregateRSquared.ToString("G4"),
                 f, br, new Point(162, 524 + offset));
            // Labels built from the short tag names. The first block pairs with the observed data
            // minimum and maximum, and the second with the ranges held on myPID.
            gfx.DrawString(mfg.PVShortName + "-Min",
                f, br, new Point(329, 434 + offset));
            gfx.DrawString(mfg.PVShortName + "-Max",
                 f, br, new Point(329, 451 + offset));
            gfx.DrawString(mfg.COShortName + "-Min",
                f, br, new Point(434, 434 + offset));
            gfx.DrawString(mfg.COShortName + "-Max",
                 f, br, new Point(434, 451 + offset));
            gfx.DrawString(mfg.PVShortName + "-Min",
                f, br, new Point(329, 529 + offset));
            gfx.DrawString(mfg.PVShortName + "-Max",
                 f, br, new Point(329, 546 + offset));
            gfx.DrawString(mfg.COShortName + "-Min",
                f, br, new Point(434, 529 + offset));
            gfx.DrawString(mfg.COShortName + "-Max",
                 f, br, new Point(434, 546 + offset));
            gfx.DrawString(Static.PV.Min.ToString("G4"),
                 f, br, new Point(389, 434 + offset));
            gfx.DrawString(Static.PV.Max.ToString("G4"),
                 f, br, new Point(389, 451 + offset));
            gfx.DrawString(Static.CO.Min.ToString("G4"),
                 f, br, new Point(498, 434 + offset));
            gfx.DrawString(Static.CO.Max.ToString("G4"),
                 f, br, new Point(498, 451 + offset));
            gfx.DrawString(returnAverageTime(Static.PV.TimeStamp),
                 f, br, new Point(478, 466 + offset));
            gfx.DrawString(Static.PV.nPoints.ToString(),
                 f, br, new Point(498, 482 + offset));
            gfx.DrawString(Static.myPID.PVMin.ToString(),
                 f, br, new Point(389, 529 + offset));
            gfx.DrawString(Static.myPID.PVMax.ToString(),
                 f, br, new Point(389, 546 + offset));
            gfx.DrawString(Static.myPID.COMin.ToString(),
                 f, br, new Point(498, 529 + offset));
            gfx.DrawString(Static.myPID.COMax.ToString(),
                 f, br, new Point(498, 546 + offset));

            // Notes are fitted into a 525 by 121 box, and the font shrinks as needed.
            if (Static.Notes != "")
            {
                fillTextBox(Static.Notes, gfx, br, f, 65, 585 + offset, 525, 121);
            }

            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            // The page number depends on whether the log page comes before this one.
            if (rchk_ShowTuningLog.Checked)
                gfx.DrawString("Page 3 of " +
                   Convert.ToString(_nPages),
                   f, br, new Point(505, 743));
            else
                gfx.DrawString("Page 2 of " +
                   Convert.ToString(_nPages),
                   f, br, new Point(505, 743));
        }

        /// <summary>
        /// Returns the average spacing of the timestamps, computed as (last - first) / (count - 1).
        /// With clock time the unit is milliseconds under 1 s, minutes over 60 s and seconds
        /// otherwise, in fixed-point format. For example, 101 stamps over 50 s give 0.5 s, shown as
        /// 500.00 mS. With float time the OLE-date difference is divided the same way and labelled
        /// with the DataTimeUnits unit. No stamps gives N/A; a single stamp divides zero by zero
        /// and gives NaN.
        /// </summary>
        private string returnAverageTime(JalsaLia.DataTag.IndexedList listtime)
        {
            if (listtime.Count > 0)
            {
                double avetime;

                if (!Static.FloatTime)
                {
                    avetime = (listtime[listtime.Count - 1] - listtime[0]).TotalSeconds / (listtime.Count - 1);

                    if (avetime < 1)
                        return (avetime * 1000).ToString("F") + " mS";
                    if (avetime > 60)
                        return (avetime / 60).ToString("F") + " Min";

                    return avetime.ToString("F") + " Sec";
                }
                else
                {
                    double tst = listtime[0].ToOADate();
                    double ted = listtime[listtime.Count - 1].ToOADate();
                    double d = ((ted - tst) / (listtime.Count - 1));
                    return d.ToString("F") + " " + returnMyTimeUnits(Static.DataTimeUnits);
                }
            }
            else
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Maps Static.DataTimeUnits 0 to 3 to mS, Sec, Min and Hr, each with a leading space. Any
        /// other value gives empty text.
        /// </summary>
        private string returnMyTimeUnits(int myDataValue)
        {
            string sTimeUnits = "";

            switch (Static.DataTimeUnits)
            {
                case 0:
                    sTimeUnits = " mS";
                    break;
                case 1:
                    sTimeUnits = " Sec";
                    break;
                case 2:
                    sTimeUnits = " Min";
                    break;
                case 3:
                    sTimeUnits = " Hr";
                    break;
            }

            return sTimeUnits;
        }

        /// <summary>
        /// Draws one window-fit page with up to three selected windows. Each window appears as a
        /// trend of the measured PV over the window with its model curve, next to a column of the
        /// window's parameters.
        /// </summary>
        private void DrawPageThreePlus(XGraphics gfx, int PageNumber)
        {
            // Converts the report page number to window-page numbering by removing the log page,
            // then requires it to lie between 3 and extraPages + 2.
            if (rchk_ShowTuningLog.Checked)
                PageNumber--;
            if (PageNumber < 3 || PageNumber > extraPages + 2)
                throw new Exception("Invalid Page Number");

            // Index of the first window on this page; the template is chosen by how many windows
            // remain. For example, with 7 windows, page 5 starts at 6 with one window left, so it
            // uses WindowFit_1.png and one plot. Three or more remaining windows use the
            // three-plot template.
            int curWinNum = (PageNumber - 3) * 3;
            string picString;
            int curNumWin;

            if (extraPlots - curWinNum == 1)
            {
                picString = "WindowFit_1.png";
                curNumWin = 1;
            }
            else
                if (extraPlots - curWinNum == 2)
                {
                    picString = "WindowFit_2.png";
                    curNumWin = 2;
                }
                else
                {
                    picString = "WindowFit_3.png";
                    curNumWin = 3;
                }

            string resourceDir = Path.Combine(System.Windows.Forms.Application.StartupPath, "Resources");
            Bitmap img = new Bitmap(Path.Combine(resourceDir, picString));

            XImage gPic = img.ToXImage();
            gfx.DrawImage(gPic, 0, 0, preview.PageSize.Width, preview.PageSize.Height);

            for (int j = 0; j < curNumWin; j++)
            {
                // The label is the one-based window number counted across all pages.
                gfx.DrawString(Convert.ToString((PageNumber - 3) * 3 + j + 1), f, br, new Point(340, j * 206 + 111));
                System.Drawing.Point loc = new Point(50, j * 205 + 118);
                JalsaLia.Trend tempTrend = new JalsaLia.Trend();
                JalsaLia.DataTag tempPV = new JalsaLia.DataTag(0, "tempPV", 0, Convert.ToInt32((myWindowData[curWinNum + j].wEnd - myWindowData[curWinNum + j].wStart) + 10));
                tempTrend.Size = new System.Drawing.Size(365, 200);
                tempTrend.PeString.XAxisLabel = "Time";
                int k;

                // Copies the PV samples whose indices run from wStart to wEnd inclusive, both
                // truncated to int, along with their timestamps.
                for (k = (int)(myWindowData[curWinNum + j].wStart); k <= (int)(myWindowData[curWinNum + j].wEnd); k++)
                {
                    tempPV.AddPoint((float)Static.PV.data[k], Static.PV.TimeStamp[k]);
                }

                tempTrend.YAxes.Add(tempPV, System.Drawing.Color.Black);

                // The model is drawn in blue over the black PV on the same axis. The x range is
                // fixed to the copied span.
                tempTrend.YAxes[0].Tags.Add(myWindowData[curWinNum + j].model, System.Drawing.Color.Blue);
                tempTrend.PeString.SubTitle = "";
                tempTrend.PeColor.Desk = System.Drawing.Color.White;
                tempTrend.PeGrid.Configure.ManualMinX = tempPV.TimeStamp[0].ToOADate();
                tempTrend.PeGrid.Configure.ManualMaxX = tempPV.TimeStamp[tempPV.nPoints - 1].ToOADate();
                tempTrend.Draw();

                tempTrend.PeData.DateTimeMode = !Static.FloatTime;
                tempTrend.Refresh();

                System.Drawing.Bitmap result = new Bitmap(tempTrend.Width, tempTrend.Height);
                tempTrend.DrawToBitmap(result, new System.Drawing.Rectangle(0, 0, tempTrend.Width, tempTrend.Height));
                tempTrend.Dispose();
                result.MakeTransparent();
                gPic = result.ToXImage();
                gfx.DrawImage(gPic, loc);

                string m_ParamStr1, m_ParamStr2;

                // windowParams[1] and [2] are the start and end text. If either is longer than 12
                // characters, both are drawn at 8 points instead of 12.
                m_ParamStr1 = myWindowData[curWinNum + j].windowParams[1];
                m_ParamStr2 = myWindowData[curWinNum + j].windowParams[2];
                int fontSize = 12;

                if (m_ParamStr2.Length > 12 || m_ParamStr1.Length > 12)
                    fontSize = 8;

                gfx.DrawString(m_ParamStr1, new XFont("veranda", fontSize), XBrushes.Black, loc.X + 415, 15 + loc.Y);
                gfx.DrawString(m_ParamStr2, new XFont("veranda", fontSize), XBrushes.Black, loc.X + 415, 15 + loc.Y + 18);

                int paramColLocation = 335;

                // Labels go at x 335 and values at loc.X + 415, both spaced 18 points per row
                // starting 15 points below the plot top.
                if (Static.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.FOPDT)
                {
                    gfx.DrawString("Start Time", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y);
                    gfx.DrawString("End Time", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 18);
                    gfx.DrawString("Process Gain", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 36);
                    gfx.DrawString("Time Constant", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 54);
                    gfx.DrawString("Deadtime", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 72);
                    gfx.DrawString("R-Squared", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 90);
                    gfx.DrawString("Gain (%Dev)", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 108);
                    gfx.DrawString("Time Constant (%Dev)", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 126);

                    // Rows 2 to 7 show windowParams[3] to [8].
                    for (k = 2; k < 8; k++)
                    {
                        gfx.DrawString(myWindowData[curWinNum + j].windowParams[k + 1], new XFont("veranda", 12), XBrushes.Black, loc.X + 415, 15 + loc.Y + k * 18);
                    }
                }
                else
                    if (Static.ModelOrder == JalsaLia.Enums.Modeling.ModelTypes.FOPDTintCO)
                    {
                        gfx.DrawString("Start Time", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y);
                        gfx.DrawString("End Time", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 18);
                        gfx.DrawString("Integrator Gain", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 36);
                        gfx.DrawString(mfg.COShortName + "Bias", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 54);
                        gfx.DrawString("Deadtime", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 72);
                        gfx.DrawString("R-Squared", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 90);
                        gfx.DrawString("Int Gain (%Dev)", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 108);
                        gfx.DrawString(mfg.COShortName + "Bias (%Dev)", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 126);

                        for (k = 2; k < 8; k++)
                        {
                            gfx.DrawString(myWindowData[curWinNum + j].windowParams[k + 1], new XFont("veranda", 12), XBrushes.Black, loc.X + 415, 15 + loc.Y + k * 18);
                        }
                    }
                    else
                    {
                        gfx.DrawString("Start Time", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y);
                        gfx.DrawString("End Time", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 18);
                        gfx.DrawString("Integrator Gain", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 36);
                        gfx.DrawString("Time Constant", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 54);
                        gfx.DrawString("Deadtime", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 72);
                        gfx.DrawString("R-Squared", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 90);
                        gfx.DrawString("Int Gain (%Dev)", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 108);
                        gfx.DrawString("????? (%Dev)", new XFont("veranda", 12), XBrushes.Black, paramColLocation, 15 + loc.Y + 126);

                        // For other models, rows 2 and 3 show windowParams[3] and [4], then
                        // windowParams[6] to [8] move up to rows 4 to 6. windowParams[5] is not
                        // drawn.
                        for (k = 2; k < 4; k++)
                        {
                            gfx.DrawString(myWindowData[curWinNum + j].windowParams[k + 1], new XFont("veranda", 12), XBrushes.Black, loc.X + 415, 15 + loc.Y + k * 18);
                        }

                        for (k = 5; k < 8; k++)
                        {
                            gfx.DrawString(myWindowData[curWinNum + j].windowParams[k + 1], new XFont("veranda", 12), XBrushes.Black, loc.X + 415, 15 + loc.Y + (k - 1) * 18);
                        }
                    }
            }

            gfx.DrawImage(ScaleLogo(mfg.ReportHeader, 683, 80), 45, 30);

            if (ReturnLogo() != null)
                gfx.DrawImage(ReturnLogo(), 35, 720);

            // Adds the log page back, so the footer shows the report page number.
            int ExtraPage = 0;

            if (rchk_ShowTuningLog.Checked)
                ExtraPage = 1;

            gfx.DrawString("Page " + Convert.ToString(PageNumber + ExtraPage) + " of " +
                Convert.ToString(_nPages),
                f, br, new Point(505, 743));
        }

        /// <summary>
        /// Chooses a font size at which inText fits the box, then draws it with XTextFormatter.
        /// Each pass shrinks the size by 10% and counts lines by measuring words. It repeats while
        /// (lines + 1) times the size exceeds 90% of the height.
        /// </summary>
        private void fillTextBox(string inText, XGraphics gfx, XBrush br, XFont f, int x, int y, int width, int height)
        {
            XTextFormatter txt = new XTextFormatter(gfx);
            string input = inText;
            string[] splitLines = input.Split('\n');
            int nLines = splitLines.Length;
            // Starts at size / 0.9, so the first pass tests the original size.
            double FontSize = f.Size * 1 / 0.9;
            double maxLines = width * ((int)(height / FontSize));
            int realLines;

            // For example, a box height of 121 with a 12-point font allows (lines + 1) * 12 <=
            // 108.9, so up to 8 counted lines stay at 12 points; a ninth line forces another pass
            // at 10.8 points.
            do
            {
                FontSize = 0.9 * FontSize;
                realLines = 0;

                for (int j = 0; j < splitLines.Length; j++)
                {
                    string curLine = splitLines[j];
                    string[] splitWords = curLine.Split(' ');
                    string myString = "";

                    // Words are added until the line grows wider than the box. A line is then
                    // counted, the line restarts, and i-- retries the same word on the new line.
                    for (int i = 0; i < splitWords.Length; i++)
                    {
                        myString += splitWords[i] + " ";
                        double mLength = 0;

                        // A failed measurement counts as width 0.
                        try
                        {
                            mLength = gfx.MeasureString(myString, new XFont(f.FontFamily.Name, (float)FontSize)).Width;
                        }
                        catch (Exception)
                        {
                            mLength = 0;
                        }

                        if (mLength > width)
                        {
                            // A word that starts a line and is wider than the box is cut character
                            // by character. The cut keeps the character that crossed the width for
                            // the next line.
                            if (myString == splitWords[i] + " ")
                            {
                                string tmp = "";
                                int cnt = 0;
                                double ll;

                                do
                                {
                                    tmp += splitWords[i].Substring(cnt, 1);
                                    ll = gfx.MeasureString(tmp, new XFont(f.FontFamily.Name, (float)FontSize)).Width;
                                    cnt++;
                                }
                                while (cnt < splitWords[i].Length && ll < width);

                                splitWords[i] = splitWords[i].Substring(cnt - 1);
                            }

                            realLines++;
                            myString = "";
                            i--;
                        }
                    }

                    // Each paragraph ends a line, even when it is empty.
                    realLines++;
                }
            }
            while ((realLines + 1) * FontSize > height * 0.9);

            // XTextFormatter does its own wrapping inside the rectangle. Only the font size comes
            // from the estimate above.
            txt.DrawString(inText,
                    new XFont(f.FontFamily.Name, (float)FontSize), br, new XRect(x, y, width, height));
        }

        // Handles drawing all windowFit lines for an overall representation graph.
        private void drawAllWindowFits(ArrayList wInfo, XGraphics gfx, System.Drawing.Point loc)
        {
            JalsaLia.Trend tempTrend = new JalsaLia.Trend();

            tempTrend.Size = new System.Drawing.Size(680, 315);
            tempTrend.PeString.SubTitle = "";
            tempTrend.PeColor.Desk = System.Drawing.Color.White;
            tempTrend.PeString.XAxisLabel = "Time";

            // With a set-point tag, SP is the first series of axis 0 in light gray, with PV over
            // it in black. Without one, PV alone is on axis 0. CO is always on axis 1.
            if (Static.SP != null)
            {
                tempTrend.YAxes.Add(Static.SP, System.Drawing.Color.LightGray);
                tempTrend.YAxes[0].Tags.Add(Static.PV, System.Drawing.Color.Black);
                tempTrend.YAxes[0].Label = mfg.PVLongName + " / " + mfg.SPLongName;
            }
            else
            {
                tempTrend.YAxes.Add(Static.PV, System.Drawing.Color.Black);
                tempTrend.YAxes[0].Label = mfg.PVLongName;
            }

            tempTrend.YAxes.Add(Static.CO, System.Drawing.Color.Black);
            tempTrend.YAxes[1].Label = mfg.COLongName;
            // The x range spans the full PV record.
            tempTrend.PeGrid.Configure.ManualMinX = Static.PV.TimeStamp[0].ToOADate();
            tempTrend.PeGrid.Configure.ManualMaxX = Static.PV.TimeStamp[Static.PV.nPoints - 1].ToOADate();

            // Every entry of wInfo is cast, and its model is added as a blue dash-dot line on axis
            // 0, whether or not the window is selected.
            for (int j = 0; j < wInfo.Count; j++)
            {
                Page3_mFit.windowFitData x = (Page3_mFit.windowFitData)wInfo[j];

                tempTrend.YAxes[0].Tags.Add(x.model, System.Drawing.Color.Blue, LineType.DashLineDot);
            }

            tempTrend.Draw();

            tempTrend.PeData.DateTimeMode = !Static.FloatTime;
            tempTrend.Refresh();

            // The chart is rendered offscreen at its own 680 by 315 size and placed on the page
            // without scaling.
            System.Drawing.Bitmap result = new Bitmap(tempTrend.Width, tempTrend.Height);
            tempTrend.DrawToBitmap(result, new System.Drawing.Rectangle(0, 0, tempTrend.Width, tempTrend.Height));
            tempTrend.Dispose();
            result.MakeTransparent();
            XImage resizedPic = result.ToXImage();

            gfx.DrawImage(resizedPic, loc);
        }

        /// <summary>
        /// Saves the full report as a PDF in a PDF subfolder of the session folder, creating the
        /// folder if needed. The file name joins the loop ID, the session kind and the current
        /// time, then passes through CleanFileName. A null document from ConsolodateReport makes
        /// Save throw, and like any other error here it is shown and logged.
        /// </summary>
        private void rBtn_SaveReport_Click(object sender, EventArgs e)
        {
            try
            {
                string SaveLocation = Config.SessionSaveLocation + "\\PDF";

                if (!Directory.Exists(SaveLocation))
                {
                    Directory.CreateDirectory(SaveLocation);
                }

                string type = Config.thisIsAStatsSession ? "_statistics_" : "_tuning_";
                string fname = Config.LoopID + type + DateTime.Now.ToString("_yyyy-MM-dd_HH-mm-ss") + ".pdf";
                fname = JalsaLia.FileTools.CleanFileName(fname);
                PdfDocument doc;
                ConsolodateReport(out doc);
                doc.Save(SaveLocation + "\\" + fname);
                JalsaLia.frm_FileSavePopUp myPopUp = new JalsaLia.frm_FileSavePopUp(true, fname, SaveLocation);
                myPopUp.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                errorLog.LogException(ex);
            }
        }

        private void rBtn_SaveSession_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Scaling

        /// <summary>
        /// Ignores sizes under 10 pixels on either side. Otherwise the preview fills the control,
        /// and the zoom mode follows the Fit Page toggle.
        /// </summary>
        private void Page5_Report_Resize(object sender, EventArgs e)
        {
            if (ClientSize.Height < 10 || ClientSize.Width < 10)
                return;

            preview.Top = 0;
            preview.Left = 0;
            preview.Width = ClientSize.Width;
            preview.Height = ClientSize.Height;

            preview.Zoom = rTgl_FitPage.Pressed ? PdfSharp.Forms.Zoom.FullPage : PdfSharp.Forms.Zoom.OriginalSize;

            CheckZoom();
        }

        private void rTgl_FitPage_PressedChanged(object sender, EventArgs e)
        {
            preview.Zoom = rTgl_FitPage.Pressed ? PdfSharp.Forms.Zoom.FullPage : PdfSharp.Forms.Zoom.OriginalSize;

            CheckZoom();
        }

        /// <summary>
        /// Clears Fit Page, steps the zoom up by one percent, and updates which zoom buttons are
        /// enabled.
        /// </summary>
        private void rBtn_ZoomIn_Click(object sender, EventArgs e)
        {
            rTgl_FitPage.Pressed = false;
            preview.ZoomPercent += 1;
            CheckZoom();
        }

        private void rBtn_ZoomOut_Click(object sender, EventArgs e)
        {
            rTgl_FitPage.Pressed = false;
            preview.ZoomPercent -= 1;
            CheckZoom();
        }

        /// <summary>
        /// Zoom In stays enabled up to 798 percent, and Zoom Out down to 12 percent.
        /// </summary>
        private void CheckZoom()
        {
            if (preview.ZoomPercent > 798)
            {
                rBtn_ZoomIn.Enabled = false;
            }
            else
                rBtn_ZoomIn.Enabled = true;

            if (preview.ZoomPercent < 12)
            {
                rBtn_ZoomOut.Enabled = false;
            }
            else
                rBtn_ZoomOut.Enabled = true;
        }

        private void rTgl_FitPage_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the page count in step with the log page and returns to page 1, because every
        /// later page moves by one.
        /// </summary>
        private void rchk_ShowTuningLog_CheckedChanged(object sender, EventArgs e)
        {
            if (rchk_ShowTuningLog.Checked)
                _nPages++;
            else
                _nPages--;

            Reset();
            preview.Refresh();
        }

        #endregion
    }
}
