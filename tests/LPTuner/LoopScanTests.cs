/*
 * Runs a live session from the welcome step's live-data button through the loop scan. The test
 * checks the three OPC servers listed, scans the first one, waits for the single loop it finds and
 * selects it, which fills the config's loop id and identification. Next, with any message answered
 * OK, reaches the collect step with a connected comm and PV samples. Prev returns to the loop
 * choice, and Disconnect leaves no connected comm and the model-fit tab disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LP_Tuner;
using LP_Tuner.Forms.Panels;
using TunerCommBase;
using Xunit;

namespace Tests.LPTuner
{
    public class LoopScanTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();
        readonly string placedSignatures = ShellFixture.PlaceSignatures();

        public void Dispose()
        {
            ShellFixture.CloseAll();
            if (placedSignatures != null) Directory.Delete(placedSignatures, true);
        }

        [Fact]
        public void DeepScan_FindsTheLoop_NextCollectsItsData_DisconnectEndsIt()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w = ShellFixture.Window(config, mfg);
            // live data: the loop choice, which opens at the scan when there are no favourites
            ShellFixture.Click(ShellFixture.Field<C1.Win.C1Ribbon.RibbonButton>(ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome"), "ribbonButton1"));
            scanPanel scan = ShellFixture.Field<Page1_LoopSpecTest>(w, "pnlLoopSpec").scanPanel;
            TreeView servers = ShellFixture.Field<TreeView>(scan, "treeView1");
            Assert.Equal(new[] { "AB OPC Server", "DV OPC Server", "Yokogawa OPC Server" }, servers.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.True(scan.Visible);

            // The server node is selected before the scan, and a second of pumping lets the
            // selection take effect.
            servers.SelectedNode = servers.Nodes[0];
            ShellFixture.Pump(1);
            ShellFixture.Field<Button>(scan, "btnScan").PerformClick();
            DataGridView found = ShellFixture.Field<DataGridView>(scan, "loopView");
            // Waits up to 20 seconds, pumping every 0.2 s, for the scan to fill the loop grid.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (found.Rows.Count == 0 && DateTime.Now < end) ShellFixture.Pump(0.2);

            // Single fails unless the scan of this server found exactly one loop.
            DataGridViewRow loop = found.Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal("[PLC1]TIC100", loop.Cells[0].Value);

            // Selecting the row is what sets config.LoopID and LoopIdentification; DoEvents lets
            // the selection handler run.
            loop.Selected = true;
            Application.DoEvents();
            Assert.Equal("[PLC1]TIC100", config.LoopID);
            Assert.NotNull(config.LoopIdentification);

            // Next: the collect step connects to the chosen loop and trends it
            C1.Win.C1Ribbon.C1Ribbon ribbon = ShellFixture.Field<C1.Win.C1Ribbon.C1Ribbon>(w, "c1Ribbon1");
            // OK answers any message box that Next opens while it connects.
            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                ShellFixture.Field<Button>(w, "btn_Next").PerformClick();
                ShellFixture.Pump(2);
            }
            // The coordinator is read only after Next, when the connection to the chosen loop has
            // been made.
            global::TunerCommBase.Coordination.CommCoordinator coord = ShellFixture.Field<global::TunerCommBase.Coordination.CommCoordinator>(w, "CommCoord");
            Assert.Equal(4, ribbon.SelectedTabIndex);
            Assert.Equal(ConnectionStatus.Connected, coord.CurrentComm.Status);
            Assert.True(coord.CurrentComm.LiveData.PV.nPoints > 0);

            // back to the loop choice and disconnect
            ShellFixture.Field<Button>(w, "btn_Prev").PerformClick();
            Assert.Equal(3, ribbon.SelectedTabIndex);
            ShellFixture.Click(ShellFixture.Field<C1.Win.C1Ribbon.RibbonButton>(ShellFixture.Field<Page1_LoopSpecTest>(w, "pnlLoopSpec"), "btnDisconnect"));
            // Either outcome counts as disconnected: the current comm cleared or left in the
            // Disconnected state.
            Assert.True(coord.CurrentComm == null || coord.CurrentComm.Status == ConnectionStatus.Disconnected);
            Assert.False(ribbon.Tabs[5].Enabled);   // no model fit without data
        }
    }
}
