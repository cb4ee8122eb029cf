/*
 * Checks loops named on the command line and loops kept as favourites. StartWithLoop creates the
 * top-level form with an "/L:" argument and pumps for half a second. A matched loop connects and
 * lands on the collect step. An unmatched loop brings a "Controller Not Found" dialog, where Yes
 * opens a window with no connection, while the online-only configuration gets no window at all.
 * FillFavorite answers the Add/Edit Favorite dialogs from a timer while the action runs; the
 * favourites test adds, edits and opens a loop, then finds it listed in a second window that uses
 * the same directory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Ribbon;
using LP_Tuner;
using LP_Tuner.Forms;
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

        /// <summary>
        /// The loop id is passed as "/L:" plus the loop name, and CreateTopLevelForm may return
        /// null. Half a second of pumping lets the connection start.
        /// </summary>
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

            // Three more seconds of pumping, so that more than one PV and CO sample is collected.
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
                // Checked inside the using block, where the Yes answer has just been given to that
                // dialog.
                Assert.Contains("Controller Not Found", answer.Captions);
            }
            Assert.NotNull(w);   // Yes: the window opens without a connection
            Assert.False(config.thisIsALiveSession);
            // With no connection, the loop id is left as the empty string.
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
                // Inside the using block the OK answer has closed the message, and no RibbonForm1
                // remains open.
                Assert.Empty(Application.OpenForms.OfType<RibbonForm1>());
            }
            // For this configuration CreateTopLevelForm returns null instead of a window.
            Assert.Null(w);
        }

        /// <summary>
        /// The user fills Add/Edit Favorite each time it shows: the server's first signature, the
        /// next of the typed ids (while any are left), the description, then Add (or OK); a message
        /// box is read and closed. Returns the messages.
        /// </summary>
        static List<string> FillFavorite(Action open, string description, params string[] ids)
        {
            List<string> messages = new List<string>();
            // Counts the ids used so far. The tick handler captures it, so each showing of the
            // dialog takes the next id, and once all are used the id box is left as it is.
            int typed = 0;
            using (Timer user = new Timer { Interval = 200 })
            {
                user.Tick += (s, e) =>
                {
                    // The last visible modal form is taken, so a message box opened over the
                    // favourite dialog is answered before the dialog itself.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                    if (f is AddEditFavorite)
                    {
                        ComboBox sigs = ShellFixture.Field<ComboBox>(f, "sigBox");
                        // The first signature is chosen only when none is selected, so a dialog
                        // shown again keeps its choice.
                        if (sigs.SelectedIndex < 0) sigs.SelectedIndex = 0;
                        TextBox id = ShellFixture.Field<Panel>(f, "controlsPanel").Controls.OfType<TextBox>().FirstOrDefault(b => (string)b.Tag == "Loop ID:");
                        // With ids "" and "[PLC1]TIC100", the first showing types "" and Add is
                        // refused with a message. The second showing types the id and is accepted.
                        // An Edit call with no ids leaves the loaded id untouched.
                        if (id != null && typed < ids.Length) id.Text = ids[typed++];
                        ShellFixture.Field<TextBox>(f, "txtDesc").Text = description;
                        // clicked after this tick, so that the next tick answers a message it opens
                        f.BeginInvoke(new Action(ShellFixture.Field<Button>(f, "button1").PerformClick));
                    }
                    else if (f != null)
                    {
                        // The text is read from the message form's non-public msgbox_text field,
                        // and the form is then closed.
                        messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
                };
                user.Start();
                // open() runs the dialog modally on this thread, so the timer ticks inside its
                // message loop. When open() returns, the dialog is closed and the using block
                // disposes the timer.
                open();
            }
            return messages;
        }

        [Fact]
        public void Favorites_ALoopAddedByItsTypedIdIsEditedOpenedAndListedInANewWindow()
        {
            MFGInfo mfg = ShellFixture.Mfg();
            ConfigData config = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w = ShellFixture.Window(config, mfg);
            // live data, the favourites list
            ShellFixture.Click(ShellFixture.Field<RibbonButton>(ShellFixture.Field<TunerPanelBase>(w, "pnlWelcome"), "ribbonButton1"));
            Page1_LoopSpecTest page = ShellFixture.Field<Page1_LoopSpecTest>(w, "pnlLoopSpec");
            // Pressing this toggle shows the favourites list instead of the scan.
            ShellFixture.Field<RibbonToggleButton>(page, "ribbonToggleButton1").Pressed = true;
            favoritesPanel favorites = page.favoritesPanel;
            Assert.False(favorites.hasLoops());

            // Add with the loop id left empty is refused, and the dialog stays open for it
            Assert.Equal(new[] { "All Fields must be specified" }, FillFavorite(ShellFixture.Field<Button>(favorites, "btnAddFavorite").PerformClick, "tank", "", "[PLC1]TIC100"));
            // Edit (of the added row, selected) keeps the id
            Assert.Empty(FillFavorite(ShellFixture.Field<Button>(favorites, "btnEditFavorite").PerformClick, "tank temperature"));

            // Next opens it: connected, at the collect step
            using (DialogAnswerer answer = new DialogAnswerer("OK"))
            {
                ShellFixture.Field<Button>(w, "btn_Next").PerformClick();
                ShellFixture.Pump(2);
            }
            Assert.Equal("[PLC1]TIC100", config.LoopID);
            Assert.Equal(ConnectionStatus.Connected, ShellFixture.Field<CommCoordinator>(w, "CommCoord").CurrentComm.Status);
            Assert.Equal(4, ShellFixture.Field<C1Ribbon>(w, "c1Ribbon1").SelectedTabIndex);

            // A new config over the same directory, so the second window's list can only come from
            // what the first session stored.
            ConfigData second = ShellFixture.Config(mfg, dir, true, true, true, true);
            RibbonForm1 w2 = ShellFixture.Window(second, mfg);
            DataGridView view = ShellFixture.Field<DataGridView>(ShellFixture.Field<Page1_LoopSpecTest>(w2, "pnlLoopSpec").favoritesPanel, "loopView");
            // Assert.Single returns the one row, which fails if the favourite was stored twice or
            // not at all.
            DataGridViewRow row = Assert.Single(view.Rows.Cast<DataGridViewRow>());
            Assert.Equal("[PLC1]TIC100", row.Cells[0].Value);
            Assert.Equal("tank temperature", row.Cells[2].Value);
        }
    }
}
