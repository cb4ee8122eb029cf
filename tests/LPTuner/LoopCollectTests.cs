/*
 * Drives the live collect step's Export Data command for a loop named on the command line. The
 * test waits until the loop's CO record holds eight samples, presses the export toggle, sets a
 * rectangle zoom over samples 2 to 6 and raises the trend's zoom event. A DialogAnswerer types the
 * target path into the save dialog and presses Save. The written file is then read back to check
 * its loop header, its row count, its first time stamp and that the toggle is released. Each test
 * gets a temp directory and placed signatures; Dispose closes the windows and deletes the
 * signatures directory when one was placed.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using LP_Tuner;
using TunerCommBase;
using TunerCommBase.Coordination;
using Xunit;

namespace Tests.LPTuner
{
    public class LoopCollectTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();
        readonly string placedSignatures = ShellFixture.PlaceSignatures();

        public void Dispose()
        {
            ShellFixture.CloseAll();
            if (placedSignatures != null) Directory.Delete(placedSignatures, true);
        }

        /// <summary>
        /// Depth-first search below c, not c itself: each child is tested, then its own subtree,
        /// before the next sibling. Returns the first match, or null when none matches.
        /// </summary>
        static Control Find(Control c, Func<Control, bool> match)
        {
            foreach (Control k in c.Controls)
            {
                if (match(k)) return k;
                Control inner = Find(k, match);
                if (inner != null) return inner;
            }
            return null;
        }

        [Fact]
        public void ExportData_WritesTheZoomedSpanToATextFile()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w = RibbonForm1.CreateTopLevelForm(config, mfg, new ReadOnlyCollection<string>(new[] { "/L:[PLC1]TIC100" }));
            CommCoordinator coord = ShellFixture.Field<CommCoordinator>(w, "CommCoord");
            // Polls for at most 30 seconds, pumping half a second at a time, so that the time
            // stamps at indexes 2 and 6 used below have been collected.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (coord.CurrentComm.LiveData.CO.nPoints < 8 && DateTime.Now < end) ShellFixture.Pump(0.5);
            JalsaLia.DataTag co = coord.CurrentComm.LiveData.CO;

            // Export Data pressed, then a rectangle zoom over samples 2..6 of the trend
            Control collect = ShellFixture.Field<Control>(w, "pnlOPC");
            RibbonToggleButton export = ShellFixture.Field<RibbonToggleButton>(collect, "rtBtn_ExportData");
            // Pressed is set directly, and the click is sent as well; the last assertion checks
            // that the export clears it again.
            export.Pressed = true;
            ShellFixture.Click(export);
            JalsaLia.RealTimeTrend trend = ShellFixture.Field<JalsaLia.RealTimeTrend>(collect, "trend1");
            // The zoom limits are the OLE Automation dates of samples 2 and 6, and setting Mode to
            // true switches the zoom on.
            trend.PeGrid.Zoom.MinX = co.TimeStamp[2].ToOADate();
            trend.PeGrid.Zoom.MaxX = co.TimeStamp[6].ToOADate();
            trend.PeGrid.Zoom.Mode = true;

            string file = Path.Combine(dir, "span.txt");
            using (DialogAnswerer answer = new DialogAnswerer("Save"))
            {
                // the save dialog's file name box is its editable combo box
                answer.Prepare = f => { Control name = Find(f, c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList); if (name != null) name.Text = file; };
                // RaiseZoom is non-public, so it is reached by reflection and called with true.
                // The save dialog it opens is answered by the DialogAnswerer while this call runs.
                MethodInfo raise = trend.GetType().GetMethod("RaiseZoom", BindingFlags.NonPublic | BindingFlags.Instance);
                raise.Invoke(trend, new object[] { true });
            }

            // The file is read only after the using block, so by then the answerer's timer has
            // been disposed and the save has finished.
            string[] lines = File.ReadAllLines(file);
            Assert.Contains(lines, l => l.StartsWith("Control Block ID= [PLC1]TIC100"));
            // Data rows are the non-blank lines after the first line that starts with "Time"; the
            // lines before it hold the header.
            string[] rows = lines.SkipWhile(l => !l.StartsWith("Time")).Skip(1).Where(l => l.Trim() != "").ToArray();
            Assert.Equal(4, rows.Length);   // samples 2..5; the right edge is not written
            Assert.StartsWith(co.TimeStamp[2].ToString("yyyy/MM/dd HH:mm:ss.fff"), rows[0]);
            Assert.False(export.Pressed);   // released after the export
        }
    }
}
