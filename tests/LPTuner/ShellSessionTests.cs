/*
 * Tests saving and reopening sessions through the main window. The first test starts a live window
 * from a loop argument: a save with too little data is refused, and a later save is written under
 * Data, recorded in SaveIndex.xml and listed in the application menu. The second test saves a file
 * session at its fit step and reopens it in a window made by the new-session button. In that test
 * a timer types the saved path into the file dialog and PagesFixture.Dialogs clicks Open.
 */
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
        /// <summary>
        /// PlaceSignatures returns null when Loop_Signatures already existed beside the test host,
        /// so Dispose deletes only a folder this instance created.
        /// </summary>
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
            // The loop argument's text after "/L:" is what the saved index later records as the
            // loop id.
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

            // Pumps the message loop in half-second steps, for up to 30 seconds, until the live PV
            // holds 12 points; if the count is never reached, the Single() below fails.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (coord.CurrentComm.LiveData.PV.nPoints < 12 && DateTime.Now < end) ShellFixture.Pump(0.5);
            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                ShellFixture.Click(save);
            }
            // Single() throws unless exactly one session file exists, so the refused first click
            // must have written none.
            string saved = Directory.GetFiles(Path.Combine(dir, "Data"), "*.xml").Single();
            XmlDocument index = new XmlDocument();
            index.Load(Path.Combine(dir, "SaveIndex.xml"));
            Assert.Equal("[PLC1]TIC100", index.SelectSingleNode("//file/loopid").InnerText);
            Assert.Equal(Path.GetFileName(saved), index.SelectSingleNode("//file/name").InnerText);

            // the application menu lists it among the recent sessions
            RibbonApplicationMenu menu = ShellFixture.Field<RibbonApplicationMenu>(live, "ribbonApplicationMenu1");
            // Opening the menu fills its right pane; the 0.2 second pump lets that happen before
            // the menu is closed and its items are read.
            menu.DroppedDown = true;
            ShellFixture.Pump(0.2);
            menu.DroppedDown = false;
            Assert.Contains(menu.RightPaneItems.OfType<RibbonListItem>(), i => i.Items.Cast<RibbonItem>().Any(l => l.Text == Path.GetFileName(saved)));
        }
    
        [Fact]
        public void OpenSession_ASessionSavedBeforeItsTuneStepOpensInANewWindow()
        {
            using var dialogs = new PagesFixture.Dialogs("frm_FileSavePopUp");
            // the controller output held still: the fit step finds no model, so the session is saved there
            double[] co = Enumerable.Repeat(50.0, 300).ToArray();
            // PV cycles through 30 to 36 every 7 samples; for example, i = 9 gives 32.
            double[] pv = Enumerable.Range(0, 300).Select(i => 30.0 + i % 7).ToArray();
            // The same pv array is passed as both PV and SP.
            RibbonForm1 w = PagesFixture.FileSession(dir, false, co, pv, pv);
            PagesFixture.Next(w);
            // The session is saved only after every fit window reports Error, so it is saved at
            // the fit step.
            Assert.True(PagesFixture.WaitFor(() => FitTests.Windows(w).TrueForAll(f => f.myStatus == JalsaLia.mFitDataTag.FitStatus.Error)));
            w.SaveSession();
            string saved = Directory.GetFiles(Path.Combine(dir, "Data"), "*.xml").Single();

            // the window the new-session button opens, its steps never shown, opens it with its open-session button
            MFGInfo mfg = ShellFixture.Mfg("TUNER_TEST_" + Guid.NewGuid().ToString("N"));
            // The unique storage location keeps this settings folder apart from other tests; it is
            // deleted in finally once the new window has been made.
            string settingsDir = ShellFixture.SaveSettings(mfg, dir);
            RibbonForm1 first;
            try
            {
                first = ShellFixture.Window(ShellFixture.Config(mfg, dir, false, true, true, false), mfg);
                ShellFixture.Click(ShellFixture.Field<RibbonButton>(first, "rbtn_NewSession"));
            }
            finally { Directory.Delete(settingsDir, true); }
            // The window the new-session button opened is the one that is neither w nor first;
            // Single() fails if none or several were opened.
            RibbonForm1 second = System.Windows.Forms.Application.OpenForms.OfType<RibbonForm1>().Single(f => f != w && f != first);
            using (System.Windows.Forms.Timer type = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // the file name typed into the dialog's name box
                type.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                        foreach (System.Windows.Forms.ComboBox c in Controls(f).OfType<System.Windows.Forms.ComboBox>())
                            if (c.Text == "") c.Text = saved;
                };
                type.Start();
                // Both the typing timer and OpenFile are set before the click, because the file
                // dialog runs inside the click's handler.
                dialogs.OpenFile = true;
                ShellFixture.Click(ShellFixture.Field<RibbonButton>(second, "rBtn_OpenSession"));
            }

            // The only dialog collected is the notice from w.SaveSession() above, so opening the
            // session raised no message.
            Assert.Equal(new[] { "frm_FileSavePopUp: File Saved" }, dialogs.Texts);
            // The title is the session file name followed by " - TUNER", the product name given by
            // ShellFixture.Mfg.
            Assert.Equal(Path.GetFileName(saved) + " - TUNER", second.Text);
            // The tag at index 1 is compared with pv, the column FileSession writes second.
            JalsaLia.DataTag restored = PagesFixture.Static(second).AllTags[1];
            Assert.Equal(pv, Enumerable.Range(0, restored.nPoints).Select(i => Convert.ToDouble(restored.data[i])));
            Assert.True(second.pnlDImport.Visible);
        }

        /// <summary>
        /// Depth-first: each control is yielded before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control c)
        {
            foreach (System.Windows.Forms.Control k in c.Controls)
            {
                yield return k;
                foreach (System.Windows.Forms.Control i in Controls(k)) yield return i;
            }
        }
    }
}
