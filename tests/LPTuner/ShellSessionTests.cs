using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using C1.Win.C1Ribbon;
using LP_Tuner;
using TunerCommBase;
using Xunit;

namespace Tests.LPTuner
{
    public class ShellSessionTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();
        readonly string placedSignatures = ShellFixture.PlaceSignatures();

        public void Dispose()
        {
            ShellFixture.CloseAll();
            if (placedSignatures != null) Directory.Delete(placedSignatures, true);
        }

        [Fact]
        public void SaveSession_RefusedWithTooLittleData_ThenSavedAndListed()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 live = RibbonForm1.CreateTopLevelForm(config, mfg, new ReadOnlyCollection<string>(new[] { "/L:[PLC1]TIC100" }));
            StaticData stat = ShellFixture.Field<StaticData>(live, "Static");
            global::TunerCommBase.Coordination.CommCoordinator coord = ShellFixture.Field<global::TunerCommBase.Coordination.CommCoordinator>(live, "CommCoord");
            RibbonButton save = ShellFixture.Field<RibbonButton>(live, "rBtn_SaveSession");

            // too little data yet: refused with a message, nothing written
            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                ShellFixture.Click(save);
                Assert.Single(answer.Captions);
            }
            Assert.False(File.Exists(Path.Combine(dir, "SaveIndex.xml")));

            DateTime end = DateTime.Now.AddSeconds(30);
            while (coord.CurrentComm.LiveData.PV.nPoints < 12 && DateTime.Now < end) ShellFixture.Pump(0.5);
            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                ShellFixture.Click(save);
            }
            string saved = Directory.GetFiles(Path.Combine(dir, "Data"), "*.xml").Single();
            XmlDocument index = new XmlDocument();
            index.Load(Path.Combine(dir, "SaveIndex.xml"));
            Assert.Equal("[PLC1]TIC100", index.SelectSingleNode("//file/loopid").InnerText);
            Assert.Equal(Path.GetFileName(saved), index.SelectSingleNode("//file/name").InnerText);

            // the application menu lists it among the recent sessions
            RibbonApplicationMenu menu = ShellFixture.Field<RibbonApplicationMenu>(live, "ribbonApplicationMenu1");
            menu.DroppedDown = true;
            ShellFixture.Pump(0.2);
            menu.DroppedDown = false;
            Assert.Contains(menu.RightPaneItems.OfType<RibbonListItem>(), i => i.Items.Cast<RibbonItem>().Any(l => l.Text == Path.GetFileName(saved)));
        }
    }
}
