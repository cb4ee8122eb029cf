/*
 * Tests the tuner's shell: the licence check, the program's start, the welcome step, new windows,
 * the application menu and the About and Exit buttons. A failed licence check must leave the
 * configuration without licence information and with its permissions off. A start without a
 * licence must end at a message, with no main window. Other tests build a window with chosen
 * permissions and check which welcome buttons, ribbon tabs, menu entries and dialogs follow. Tests
 * that need settings where the program reads them use a unique storage location and delete that
 * folder in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Ribbon;
using LP_Tuner;
using TunerCommBase;
using Xunit;

namespace Tests.LPTuner
{
    public class ShellTests : IDisposable
    {
        readonly string dir = ShellFixture.TempDir();

        public void Dispose()
        {
            ShellFixture.CloseAll();
        }

        [Fact]
        public void LicenceCheck_RefusesAMissingLicenceFile()
        {
            // The storage location is new for each run, so no licence file can exist for it.
            MFGInfo mfg = ShellFixture.Mfg("TUNER_NOLICENCE_" + Guid.NewGuid().ToString("N"));
            ConfigData config = new ConfigData(mfg, ShellFixture.Settings(dir));

            // ThrowsAny accepts any exception type; the message is lower-cased so the text check
            // ignores case.
            Exception e = Assert.ThrowsAny<Exception>(() => TunerLicense.Check(config, mfg));
            Assert.Contains("license file does not exist", e.Message.ToLower());
            Assert.Null(config.LicenseInformation);
            // All four permissions must stay off after a failed check.
            Assert.False(config.Permissions.Online || config.Permissions.Offline || config.Permissions.Stats || config.Permissions.Browse);
        }

        [Fact]
        public void Start_EndsAtTheLicenceMessageWithoutALicence()
        {
            // the program's start (pseudoMain) with its settings where the configuration tool writes them
            MFGInfo mfg = ShellFixture.Mfg("TUNER_START_" + Guid.NewGuid().ToString("N"));
            // LaunchMain reads these settings, so they are saved first and removed in finally,
            // even when an assertion fails.
            string settingsDir = ShellFixture.SaveSettings(mfg, dir);
            try
            {
                using (DialogAnswerer answer = new DialogAnswerer("OK"))
                {
                    // An empty argument list, as a start with no command-line arguments.
                    new pseudoMain().LaunchMain(mfg, new System.Collections.ObjectModel.ReadOnlyCollection<string>(new string[0]));
                    Assert.Equal(new[] { "License File Missing" }, answer.Captions);
                }
                // The licence message ends the start before any main window opens.
                Assert.Empty(Application.OpenForms.OfType<RibbonForm1>());
            }
            finally { Directory.Delete(settingsDir, true); }
        }

        [Fact]
        public void LicenceCheck_RefusesALicenceItCannotVerify()
        {
            // an offline licence in a chosen folder: the file is there, but nothing signs it
            File.WriteAllText(Path.Combine(dir, "TUNER.lic"), "<License><ProductID>123808</ProductID></License>");
            MFGInfo mfg = ShellFixture.Mfg();
            // "OFFLINE" with the session folder as its location makes the check find the file
            // written above.
            ConfigData config = new ConfigData(mfg, ShellFixture.Settings(dir, "OFFLINE", dir));

            Exception e = Assert.ThrowsAny<Exception>(() => TunerLicense.Check(config, mfg));
            // Either message counts as a refusal; the actual message is shown if the assertion
            // fails.
            Assert.True(e.Message.Contains("has not been activated") || e.Message.Contains("could not access the license file"), e.Message);
            Assert.False(config.Permissions.Online || config.Permissions.Offline || config.Permissions.Stats);
        }

        [Fact]
        public void Welcome_OffersOnlyTheLicensedStarts()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            // Only the offline permission is set, so only the file start should be offered.
            RibbonForm1 w = ShellFixture.Window(ShellFixture.Config(mfg, dir, false, true, false, false), mfg);
            TunerPanelBase welcome = ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome");
            // The panel is given a size and the message loop is pumped before its buttons are
            // read.
            welcome.Width = 900; welcome.Height = 600;
            Application.DoEvents();

            Assert.False(ShellFixture.Field<RibbonButton>(welcome, "ribbonButton1").Visible);   // Live Data
            Assert.True(ShellFixture.Field<RibbonButton>(welcome, "ribbonButton2").Visible);    // Tune From File
            Assert.False(ShellFixture.Field<RibbonButton>(welcome, "rbtnStats").Visible);       // Statistics
        }

        [Fact]
        public void Welcome_LiveData_NextGoesToTheLoopChoice()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w = ShellFixture.Window(config, mfg);
            C1Ribbon ribbon = ShellFixture.Field<C1Ribbon>(w, "c1Ribbon1");
            // The window starts on tab 0, the welcome step.
            Assert.Equal(0, ribbon.SelectedTabIndex);

            TunerPanelBase welcome = ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome");
            ShellFixture.Click(ShellFixture.Field<RibbonButton>(welcome, "ribbonButton1"));

            Assert.True(config.thisIsALiveSession);
            // The live start skips ahead to tab 3, which must be both visible and enabled.
            Assert.Equal(3, ribbon.SelectedTabIndex);
            Assert.True(ribbon.Tabs[3].Visible && ribbon.Tabs[3].Enabled);
            Assert.False(ribbon.Tabs[1].Visible);   // no file import in a live session

            // Previous goes back to the welcome step
            ShellFixture.Field<Button>(w, "btn_Prev").PerformClick();
            Assert.Equal(0, ribbon.SelectedTabIndex);
        }

        [Fact]
        public void NewSession_OpensASecondWindowAtTheWelcomeStep()
        {
            // a new window reads the settings from where the configuration tool writes them
            MFGInfo mfg = ShellFixture.Mfg("TUNER_TEST_" + Guid.NewGuid().ToString("N"));
            string settingsDir = ShellFixture.SaveSettings(mfg, dir);
            RibbonForm1 w;
            try
            {
                // The window is made before the settings folder is deleted, because the
                // new-session click reads the settings from there.
                w = ShellFixture.Window(ShellFixture.Config(mfg, dir, true, true, true, true), mfg);
                ShellFixture.Click(ShellFixture.Field<RibbonButton>(w, "rbtn_NewSession"));
            }
            finally { Directory.Delete(settingsDir, true); }

            var windows = Application.OpenForms.OfType<RibbonForm1>().ToList();
            // Exactly two windows: the first and the one the click opened.
            Assert.Equal(2, windows.Count);
            RibbonForm1 second = windows.First(f => f != w);
            Assert.Equal(0, ShellFixture.Field<C1Ribbon>(second, "c1Ribbon1").SelectedTabIndex);
        }

        [Fact]
        public void ApplicationMenu_ListsRecentSessionsAndOpenWindows()
        {
            // The index lists FIC1 first and FIC2 second.
            File.WriteAllText(Path.Combine(dir, "SaveIndex.xml"),
                "<index><file><name>FIC1_a.xml</name><loopid>FIC1</loopid><user>u</user><time>t</time><tunings>k</tunings></file>" +
                "<file><name>FIC2_b.xml</name><loopid>FIC2</loopid><user>u</user><time>t</time><tunings>k</tunings></file></index>");
            MFGInfo mfg = ShellFixture.Mfg();
            RibbonForm1 w = ShellFixture.Window(ShellFixture.Config(mfg, dir, true, true, true, true), mfg);
            RibbonApplicationMenu menu = ShellFixture.Field<RibbonApplicationMenu>(w, "ribbonApplicationMenu1");

            menu.DroppedDown = true;   // the ribbon raises DropDown before it shows the menu
            Application.DoEvents();
            menu.DroppedDown = false;

            var labels = menu.RightPaneItems.OfType<RibbonListItem>().SelectMany(i => i.Items.Cast<RibbonItem>()).Select(i => i.Text).ToList();
            // FIC2_b.xml must come before FIC1_a.xml, so the later index entry is shown first; the
            // failure message joins all labels with "|".
            Assert.True(labels.IndexOf("FIC2_b.xml") >= 0 && labels.IndexOf("FIC2_b.xml") < labels.IndexOf("FIC1_a.xml"), string.Join("|", labels));
            // The open window's own title is listed too.
            Assert.Contains(w.Text, labels);
        }

        [Fact]
        public void About_ShowsTheProgramAndExit_AsksFirst()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            RibbonForm1 w = ShellFixture.Window(ShellFixture.Config(mfg, dir, true, true, true, true), mfg);

            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                ShellFixture.Click(ShellFixture.Field<RibbonButton>(w, "rBtn_About"));
                // The About caption carries the product name set by ShellFixture.Mfg.
                Assert.Equal(new[] { "About TUNER" }, answer.Captions);
            }

            // "No" to the exit question keeps the window
            using (DialogAnswerer answer = new DialogAnswerer("No"))
            {
                ShellFixture.Click(ShellFixture.Field<RibbonButton>(w, "rBtn_ExitTuner"));
                Assert.Equal(new[] { "Exit TUNER" }, answer.Captions);
            }
            // After "No" the window must be neither disposed nor removed from the open forms.
            Assert.False(w.IsDisposed);
            Assert.Contains(w, Application.OpenForms.OfType<RibbonForm1>());
        }
    }
}
