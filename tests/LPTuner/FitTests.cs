using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using JalsaLia;
using LP_Tuner;
using TunerCommBase;
using Tests.JalsaLiaTests;
using Xunit;

namespace Tests.LPTuner
{
    /// <summary>The model-fit step of a tuning session from a file.</summary>
    public class FitTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();

        /// <summary>One more controller for the settings' quick list: an IMC controller that shows no PID values.</summary>
        internal const string ImcController = "<Controller pidName=\"IMC Test\" pidForm=\"0\" filterForm=\"0\" GainOrPBand=\"0\" propOn=\"0\" resetForm=\"0\" derivOn=\"0\" TiUnits=\"1\" TdUnits=\"1\" showPIDInfo=\"0\" AdjustPanel=\"IMC\" ShowOffline=\"true\" OnlineAllowed=\"true\" />";

        public void Dispose() { ShellFixture.CloseAll(); }

        /// <summary>Step data of a known FOPDT process (gain 2, time constant 20 s, dead time 5 s), at the fit step.</summary>
        internal static RibbonForm1 FitStep(string dir, string controllerXml = null)
        {
            LoopData.Fopdt(2, 20, 5, 600, out double[] co, out double[] pv);
            RibbonForm1 w = PagesFixture.FileSession(dir, false, co, pv, pv, 1, 2, controllerXml);
            PagesFixture.Next(w);
            Assert.True(Fit(w).Visible);
            return w;
        }

        internal static Page3_mFit Fit(RibbonForm1 w) { return ShellFixture.Field<Page3_mFit>(w, "pnlmFit"); }

        internal static List<mFitDataTag> Windows(RibbonForm1 w) { return ShellFixture.Field<List<mFitDataTag>>(Fit(w), "fits"); }

        internal static void WaitForFits(RibbonForm1 w)
        {
            Assert.True(PagesFixture.WaitFor(() => Windows(w).TrueForAll(f =>
                f.myStatus == mFitDataTag.FitStatus.Complete || f.myStatus == mFitDataTag.FitStatus.Error), 120));
            // the page takes each result on its own thread, then updates the composite model
            PagesFixture.WaitFor(() => Fit(w).OkToGoToNextStep, 20);
        }

        [Fact]
        public void Fit_FindsTheModelTheStepDataWasMadeFrom()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = FitStep(dir);
            WaitForFits(w);

            Assert.Single(Windows(w));
            Assert.Equal(mFitDataTag.FitStatus.Complete, Windows(w)[0].myStatus);
            double[] p = PagesFixture.Static(w).Params;
            Console.WriteLine("FIT " + string.Join(" ", p));
            // a ten-minute record is shown, and fitted, in minutes
            Assert.Equal(2, PagesFixture.Static(w).DataTimeUnits);
            Assert.InRange(p[0], 1.8, 2.2);
            Assert.InRange(p[1] * 60, 17, 23);
            Assert.InRange(p[2] * 60, 4, 7);
            // the composite model lets the session go on to the tune step
            Assert.True(Fit(w).OkToGoToNextStep);
            SheetView sheet = ShellFixture.Field<SheetView>(Fit(w), "sht1");
            Assert.Equal("Complete", sheet.Cells[0, 6].Text);
            // the table has room for its header and its row on the step's first show
            Assert.True(ShellFixture.Field<FpSpread>(Fit(w), "FpSpread1").Height > sheet.ColumnHeader.Rows[0].Height + sheet.Rows[0].Height);
        }
    
        /// <summary>A mouse press on a cell of the fit-window table, as a user's click gives it.</summary>
        private static void ClickCell(FpSpread grid, SheetView sheet, int row, int column, int clicks = 1)
        {
            float x = 0, y = sheet.ColumnHeader.Rows[0].Height;
            for (int c = 0; c < column; c++) x += sheet.Columns[c].Width;
            for (int r = 0; r < row; r++) y += sheet.Rows[r].Height;
            var e = new MouseEventArgs(MouseButtons.Left, clicks, (int)(x + sheet.Columns[column].Width / 2), (int)(y + sheet.Rows[row].Height / 2), 0);
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { e });
            Application.DoEvents();
        }

        [Fact]
        public void Fit_TheIntegratingModelOfAnImcControllerShowsEachWindowsDeviationFromTheComposite()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = FitStep(dir, ImcController);
            PagesFixture.Static(w).myPID.SetCurrentController("IMC Test");
            WaitForFits(w);
            ShellFixture.Click(ShellFixture.Field<C1.Win.C1Ribbon.RibbonButton>(Fit(w), "rBtn_FOPDTInt"));
            Assert.Equal(JalsaLia.Enums.Modeling.ModelTypes.SOPDTintCO, PagesFixture.Static(w).ModelOrder);
            WaitForFits(w);
            SheetView sheet = ShellFixture.Field<SheetView>(Fit(w), "sht1");
            // one window: its second parameter is the composite's, no deviation
            Assert.Equal("0%", sheet.Cells[0, sheet.ColumnCount - 1].Text);
        }

        [Fact]
        public void FitWindow_AStartTypedAfterTheDataEndsIsKeptInsideTheData()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = FitStep(dir);
            WaitForFits(w);
            Page3_mFit fit = Fit(w);
            FpSpread grid = ShellFixture.Field<FpSpread>(fit, "FpSpread1");
            SheetView sheet = ShellFixture.Field<SheetView>(fit, "sht1");
            int last = PagesFixture.Static(w).PV.nPoints - 1;

            // the window's start time, edited in the table to an hour after the last sample
            ClickCell(grid, sheet, 0, 4, 2);
            TextBox editor = (TextBox)grid.EditingControl;
            editor.Text = PagesFixture.Start.AddHours(1).ToString("hh:mm:ss tt", System.Globalization.CultureInfo.CurrentCulture);
            grid.EndEdit();
            Application.DoEvents();

            mFitDataTag window = Windows(w)[0];
            Assert.Equal(last, window.EndIndex);
            Assert.Equal(last - 9, window.StartIndex);   // the window keeps its 9 samples
            Assert.Equal(PagesFixture.Start.AddSeconds(last - 9), (DateTime)sheet.Cells[0, 4].Value);
            Assert.Empty(dialogs.Texts);
        }

        [Fact]
        public void FitWindow_WithNoWindowInUseThereIsNoModelToTuneWith()
        {
            using var dialogs = new PagesFixture.Dialogs();
            RibbonForm1 w = FitStep(dir);
            WaitForFits(w);
            Page3_mFit fit = Fit(w);
            Assert.True(fit.OkToGoToNextStep);

            // the window's "use" box is cleared
            ClickCell(ShellFixture.Field<FpSpread>(fit, "FpSpread1"), ShellFixture.Field<SheetView>(fit, "sht1"), 0, 2);

            Assert.False((bool)ShellFixture.Field<SheetView>(fit, "sht1").Cells[0, 2].Value);
            Assert.False(fit.OkToGoToNextStep);
            Assert.Empty(PagesFixture.Static(w).windowData);
            Assert.Empty(dialogs.Texts);
        }
    }
}
