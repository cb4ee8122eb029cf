using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Ribbon;
using LP_Tuner;
using LP_Tuner.Forms.Panels;
using TunerCommBase;
using TunerCommBase.Coordination;
using Xunit;

namespace Tests.LPTuner
{
    public class LoopTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();
        readonly string placedSignatures = ShellFixture.PlaceSignatures();

        public void Dispose()
        {
            ShellFixture.CloseAll();
            if (placedSignatures != null) Directory.Delete(placedSignatures, true);
        }

        RibbonForm1 StartWithLoop(ConfigData config, MFGInfo mfg, string loop)
        {
            RibbonForm1 w = RibbonForm1.CreateTopLevelForm(config, mfg, new ReadOnlyCollection<string>(new[] { "/L:" + loop }));
            ShellFixture.Pump(0.5);
            return w;
        }

        [Fact]
        public void CommandLine_ConnectsToTheLoopAndTrendsItsLiveData()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w = StartWithLoop(config, mfg, "[PLC1]TIC100");

            Assert.NotNull(w);
            CommCoordinator coord = ShellFixture.Field<CommCoordinator>(w, "CommCoord");
            Assert.Equal(ConnectionStatus.Connected, coord.CurrentComm.Status);
            Assert.True(config.thisIsALiveSession);
            Assert.Equal("[PLC1]TIC100", config.LoopID);
            Assert.Equal(4, ShellFixture.Field<C1Ribbon>(w, "c1Ribbon1").SelectedTabIndex);   // Collect

            ShellFixture.Pump(3);
            Assert.True(coord.CurrentComm.LiveData.PV.nPoints > 1);
            Assert.True(coord.CurrentComm.LiveData.CO.nPoints > 1);
        }

        [Fact]
        public void CommandLine_ALoopNoSignatureMatchesIsOfferedAManualStart()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w;
            using (DialogAnswerer answer = new DialogAnswerer("Yes"))
            {
                w = StartWithLoop(config, mfg, "[PLC1]NOSUCHLOOP");
                Assert.Contains("Controller Not Found", answer.Captions);
            }
            Assert.NotNull(w);   // Yes: the window opens without a connection
            Assert.False(config.thisIsALiveSession);
            Assert.Equal("", config.LoopID);
        }

        [Fact]
        public void CommandLine_AnOnlineOnlyUserMustNameAValidLoop()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, false, false, false);
            RibbonForm1 w;
            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                w = StartWithLoop(config, mfg, "[PLC1]NOSUCHLOOP");
                Assert.Empty(Application.OpenForms.OfType<RibbonForm1>());
            }
            Assert.Null(w);
        }

        [Fact]
        public void Favorites_ASavedLoopIsListedAgainInANewWindow()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w = ShellFixture.Window(config, mfg);
            favoritesPanel favorites = ShellFixture.Field<Page1_LoopSpecTest>(w, "pnlLoopSpec").favoritesPanel;
            Assert.False(favorites.hasLoops());

            // the loop as the stand-in server and its signature identify it
            var identify = RibbonForm1.CommandLineProcessorFactory.GetCLAProcessor();
            identify.Process(new ReadOnlyCollection<string>(new[] { "/L:[PLC1]TIC100" }), ShellFixture.Field<CommCoordinator>(w, "CommCoord"));
            LoopIdentificationBase loop = identify.LoopIdent;
            loop.Description = "tank temperature";
            favorites.SaveLoops(new List<LoopIdentificationBase> { loop });
            // a second save of the same file must work too (the first one's file is closed)
            favorites.SaveLoops(new List<LoopIdentificationBase>());

            XmlDocument file = new XmlDocument();
            file.Load(Path.Combine(dir, "User PIDs", "myPIDs.xml"));
            Assert.Equal(1, file.DocumentElement.ChildNodes.Count);

            ConfigData second = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w2 = ShellFixture.Window(second, mfg);
            favoritesPanel reloaded = ShellFixture.Field<Page1_LoopSpecTest>(w2, "pnlLoopSpec").favoritesPanel;
            Assert.True(reloaded.hasLoops());
            DataGridView view = ShellFixture.Field<DataGridView>(reloaded, "loopView");
            Assert.Equal("[PLC1]TIC100", view.Rows[0].Cells[0].Value);
            Assert.Equal("tank temperature", view.Rows[0].Cells[2].Value);
        }
    }
}
