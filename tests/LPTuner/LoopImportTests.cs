using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using LP_Tuner;
using TunerCommBase;
using Xunit;

namespace Tests.LPTuner
{
    public class LoopImportTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();

        public void Dispose()
        {
            ShellFixture.CloseAll();
        }

        /// <summary>The welcome step's "Tune From File" start, its file dialog answered with the file.</summary>
        RibbonForm1 TuneFromFile(string file, ConfigData config, MFGInfo mfg, PagesFixture.Dialogs dialogs)
        {
            RibbonForm1 w = ShellFixture.Window(config, mfg);
            w.Width = 1200; w.Height = 900;
            Application.DoEvents();
            // step pages are sized to the window's panel before they are first shown, as after a resize
            Control panel = ShellFixture.Field<Control>(w, "panel1");
            foreach (Control page in panel.Controls) page.Bounds = panel.ClientRectangle;
            Application.DoEvents();
            TunerPanelBase welcome = ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome");
            ShellFixture.Field<OpenFileDialog>(welcome, "openFileDialog1").FileName = file;
            ShellFixture.Click(ShellFixture.Field<RibbonButton>(welcome, "ribbonButton2"));
            return w;
        }

        [Fact]
        public void ImportFile_ShowsTheColumnsAndTakesTheirRolesFromTheGridMenu()
        {
            StringBuilder csv = new StringBuilder("Time,Valve,Temperature,Target\n");
            for (int i = 0; i < 30; i++)
                csv.AppendLine(new DateTime(2024, 1, 1, 8, 0, 0).AddSeconds(i).ToString("yyyy-MM-dd HH:mm:ss") + "," + (i < 10 ? 20 : 30) + "," + (50 + i * 0.1).ToString(System.Globalization.CultureInfo.InvariantCulture) + ",55");
            string file = Path.Combine(dir, "loop.csv");
            File.WriteAllText(file, csv.ToString());
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, false, true, false, false);

            RibbonForm1 w;
            using (PagesFixture.Dialogs dialogs = new PagesFixture.Dialogs { OpenFile = true })
                w = TuneFromFile(file, config, mfg, dialogs);
            Application.DoEvents();

            Assert.Equal(1, ShellFixture.Field<C1Ribbon>(w, "c1Ribbon1").SelectedTabIndex);   // import step
            StaticData stat = ShellFixture.Field<StaticData>(w, "Static");
            Assert.Equal(3, stat.AllTags.Length);
            FlashGrid grid = ShellFixture.Field<FlashGrid>(w.pnlDImport, "flashGrid1");
            DataGridView table = grid.Controls.OfType<DataGridView>().Single();
            Assert.Equal(4, table.ColumnCount);   // time + three tags
            Assert.Equal(30, table.RowCount);
            Assert.False(w.pnlDImport.OkToGoToNextStep);

            // the mouse over a tag's column marks it, and the grid's menu gives it its role
            MethodInfo enter = typeof(FlashGrid).GetMethod("grid_CellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance);
            enter.Invoke(grid, new object[] { table, new DataGridViewCellEventArgs(2, 3) });
            // the trend labels of the marked tag (50 to 52.9, drawn from its first sample at 0.5)
            // read its values across the axis, -0.05 to 1.05 of the drawn span
            FlashTrend trend = ShellFixture.Field<FlashTrend>(w.pnlDImport, "flashTrend1");
            Assert.InRange(trend.MinY, 46.8, 46.82);
            Assert.InRange(trend.MaxY, 53.18, 53.2);
            // a press on the axis' right edge, the last pixel out of it, is no press on a trace
            System.Drawing.Rectangle axis = ShellFixture.Field<System.Drawing.Rectangle[]>(trend, "gridRect")[0];
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(trend, new object[] { new MouseEventArgs(MouseButtons.Left, 1, axis.Right, axis.Top, 0) });
            ShellFixture.Field<ToolStripMenuItem>(w.pnlDImport, "mnuSetPV").PerformClick();
            enter.Invoke(grid, new object[] { table, new DataGridViewCellEventArgs(1, 3) });
            ShellFixture.Field<ToolStripMenuItem>(w.pnlDImport, "mnuSetCO").PerformClick();

            Assert.Equal(1, stat.pvCol);
            Assert.Equal(0, stat.coCol);
            Assert.Equal(-1, stat.spCol);
            Assert.Contains(mfg.PVLongName, table.Columns[2].HeaderText);
            Assert.Contains(mfg.COLongName, table.Columns[1].HeaderText);
            Assert.True(w.pnlDImport.OkToGoToNextStep);

            // choosing PV again for the same column takes the role back
            enter.Invoke(grid, new object[] { table, new DataGridViewCellEventArgs(3, 3) });
            enter.Invoke(grid, new object[] { table, new DataGridViewCellEventArgs(2, 3) });
            ShellFixture.Field<ToolStripMenuItem>(w.pnlDImport, "mnuSetPV").PerformClick();
            Assert.Equal(-1, stat.pvCol);
            Assert.False(w.pnlDImport.OkToGoToNextStep);
        }

        [Fact]
        public void ImportFile_AFileWithNoDataColumnsIsRefused()
        {
            string file = Path.Combine(dir, "empty.csv");
            File.WriteAllText(file, "Time\n2024-01-01 08:00:00\n2024-01-01 08:00:01\n");
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, false, true, false, false);

            RibbonForm1 w;
            using (PagesFixture.Dialogs dialogs = new PagesFixture.Dialogs { OpenFile = true })
            {
                w = TuneFromFile(file, config, mfg, dialogs);
                ShellFixture.Pump(0.5);
                Assert.Single(dialogs.Texts);   // the reader's message
            }
            Assert.Equal(0, ShellFixture.Field<C1Ribbon>(w, "c1Ribbon1").SelectedTabIndex);   // still at welcome
            Assert.False(ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome").OkToGoToNextStep);
        }
    }
}
