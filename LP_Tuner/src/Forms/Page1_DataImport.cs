/*
 * A WinForms user control that forms the data import step. It loads a data file or restores a
 * session, shows the columns without a role in a left trend, the columns with a role in a right
 * trend, and every column in a grid. The user assigns process variable, controller output and
 * set-point roles through a shared context menu. Role choices live in the labels array: UpdateGUI
 * rebuilds pvCol, coCol and spCol from it, and the menu handler then copies them into the shared
 * StaticData object. The page also carries a ribbon tab, detached from its own designer ribbon,
 * with a controller menu built from the configuration tree and four span boxes kept in step with
 * Static.myPID. LinkWithCoordinator must run before the page is shown, because Reset, the menus
 * and the span boxes read Static, Config, mfg and owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using C1.Win.C1Ribbon;

using TunerCommBase;

using JalsaLia;

namespace LP_Tuner.Forms {
    /// <summary>
    /// Import step page. It loads data or a session, shows it in two trends and a grid, and lets
    /// the user assign PV, CO and SP columns and controller spans.
    /// </summary>
    public class Page1_DataImport : UserControl, IXMLSaveRestore, ItunerPanel {
        #region Member Varlables

        #region Variables

        /// <summary>
        /// Invoked directly at several points (Visible, RestoreFromXml, SetDataColumns and the role
        /// menu), so a handler must be attached before any of them runs.
        /// </summary>
        public event EventHandler NextOk_Changed;

        /// <summary>
        /// Backing field for OkToGoToNextStep. SetDataColumns and Restore assign it directly, so
        /// setting the field alone does not raise the event.
        /// </summary>
        bool nextOk = false;
        /// <summary>
        /// Stays true until the first show or a SetDataColumns call. Restore sets it back to true.
        /// </summary>
        bool firstTime = true;

        /// <summary>
        /// Holds the designer's tab after the constructor detaches it from the designer ribbon.
        /// </summary>
        RibbonTab myRTab = null;

        /// <summary>
        /// Shared data set by LinkWithCoordinator: the loaded columns, the role indices, the time
        /// settings and the PID controller object.
        /// </summary>
        StaticData Static = null;
        /// <summary>
        /// Session settings. This page reads the live and stats flags, the controller name tree and
        /// the product name.
        /// </summary>
        ConfigData Config = null;
        /// <summary>
        /// Supplies the short and long PV, CO and SP names used in span box labels, menu texts and
        /// grid labels.
        /// </summary>
        TunerCommBase.MFGInfo mfg = null;

        /// <summary>
        /// The main form, received as the Flags argument. It is used for TopMost around the file
        /// dialog, session restore, tab reset, the window title and the status bar.
        /// </summary>
        RibbonForm1 owner = null;

        /// <summary>
        /// Holds every leaf controller button made by CreateControllerMenu. It is searched by text
        /// when myPID reports a controller change.
        /// </summary>
        List<RibbonButton> buttonLookup = new List<RibbonButton>();

        /// <summary>
        /// One-shot delay of 50 ms. A burst of LimitsChanged events ends in a single refresh of the
        /// four span boxes.
        /// </summary>
        System.Timers.Timer limitsChangedDelay = new System.Timers.Timer(50);

        #endregion Variables

        /// <summary>
        /// Builds the designer controls, tags each role menu item with its datalabels value,
        /// detaches the ribbon tab and sets up the one-shot span timer.
        /// </summary>
        public Page1_DataImport() {
            InitializeComponent();

            ribbonGroup1.Visible = false;

            // option1ToolStripMenuItem_Click and contextMenuStrip1_Opening cast each item's Tag to
            // datalabels, so every item in contextMenuStrip1 needs one of these tags.
            mnuSetPV.Tag = datalabels.PV;
            mnuSetCO.Tag = datalabels.CO;
            mnuSetSP.Tag = datalabels.SP;
            mnuSetNothing.Tag = datalabels.Nothing;

            splitContainer1.Dock = DockStyle.Fill;

            myRTab = rtDImport;

            // The tabs are cleared before the designer's ribbon is disposed, so rtDImport is no
            // longer part of it. The owner gets the tab through RibbonTab.
            c1Ribbon1.Tabs.Clear();
            c1Ribbon1.Dispose();

            // With AutoReset off, Elapsed is raised once after each enabling, and the timer then
            // stays off until myPID_LimitsChanged enables it again.
            limitsChangedDelay.AutoReset = false;
            limitsChangedDelay.Elapsed += new System.Timers.ElapsedEventHandler(limitsChangedDelay_Elapsed);
        }

        /// <summary>
        /// The import tab, for the owner to place in its own ribbon.
        /// </summary>
        public RibbonTab RibbonTab {
            get { return myRTab; }
        }

        /// <summary>
        /// True after a file loads. After a role change, it is true only while PV and CO both have
        /// columns.
        /// </summary>
        public bool OkToGoToNextStep {
            get { return nextOk; }
            // NextOk_Changed is raised on every set, even when the value is unchanged.
            private set {
                nextOk = value;
                NextOk_Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Setting this to true makes the next hidden-to-shown change run the first-time setup in
        /// Visible again.
        /// </summary>
        public bool FirstTimeInStep {
            get { return firstTime; }
            set { firstTime = value; }
        }

        /// <summary>
        /// Appends one DataImport element under ToThisNode. The element holds the Next flag, the
        /// first-time flag and the last PV, SP and CO columns as attributes, under the names
        /// RestoreFromXml reads.
        /// </summary>
        public void AddSaveData(System.Xml.XmlNode ToThisNode) {
            System.Xml.XmlDocument doc = ToThisNode.OwnerDocument;
            System.Xml.XmlNode myNode = ToThisNode.AppendChild(doc.CreateNode(System.Xml.XmlNodeType.Element, MyRestoreNodeName, ""));

            // A live session saves the fixed columns 0, 1 and 2 for PV, SP and CO. A file session
            // saves the last confirmed columns.
            bool b = Config.thisIsALiveSession;

            // bool.ToString writes True or False, which bool.Parse reads back in RestoreFromXml.
            myNode.Attributes.Append(doc.CreateAttribute("NextOK", "")).Value = nextOk.ToString();
            myNode.Attributes.Append(doc.CreateAttribute("FirstTime", "")).Value = firstTime.ToString();
            // Example: a file session with lastPVCol 4 writes lastPVcol=4, while a live session
            // writes 0 whatever the field holds.
            myNode.Attributes.Append(doc.CreateAttribute("lastPVcol", "")).Value = ((!b) ? lastPVCol.ToString() : "0");
            myNode.Attributes.Append(doc.CreateAttribute("lastSPcol", "")).Value = ((!b) ? lastSPCol.ToString() : "1");
            myNode.Attributes.Append(doc.CreateAttribute("lastCOcol", "")).Value = ((!b) ? lastCOCol.ToString() : "2");
        }

        /// <summary>
        /// A missing attribute makes the indexer return null, so reading Value throws. A malformed
        /// value makes Parse throw.
        /// </summary>
        public void RestoreFromXml(System.Xml.XmlNode fromThisNode) {
            // This raises NextOk_Changed even when no data is loaded. Without data, only the two
            // flags are restored.
            OkToGoToNextStep = bool.Parse(fromThisNode.Attributes["NextOK"].Value);
            firstTime = bool.Parse(fromThisNode.Attributes["FirstTime"].Value);

            if (Static.AllTags == null) return;

            // Reset rebuilds the three views from Static.AllTags and gives labels a fresh array
            // sized to the loaded columns.
            Reset();

            rsbtn_ControllerType.Text = Static.myPID.CurrentControllerName;

            for (int i = 0; i < labels.Length; i++) labels[i] = datalabels.Nothing;

            // The current columns come from Static and the last columns come from the XML.
            // ColumnsAreDifferent compares these two sets.
            pvCol = Static.pvCol;
            spCol = Static.spCol;
            coCol = Static.coCol;

            // These last columns can differ from the current ones taken from Static, so
            // ColumnsAreDifferent may read true right after a restore.
            lastPVCol = int.Parse(fromThisNode.Attributes["lastPVcol"].Value);
            lastSPCol = int.Parse(fromThisNode.Attributes["lastSPcol"].Value);
            lastCOCol = int.Parse(fromThisNode.Attributes["lastCOcol"].Value);

            // Each index must be -1 or less than labels.Length. A stored column beyond the loaded
            // data throws IndexOutOfRangeException.
            if (pvCol != -1) labels[pvCol] = datalabels.PV;
            if (spCol != -1) labels[spCol] = datalabels.SP;
            if (coCol != -1) labels[coCol] = datalabels.CO;

            // UpdateGUI moves the role columns to the right trend and writes their names into the
            // grid labels.
            UpdateGUI();
        }

        /// <summary>
        /// Parameter order is CO, PV, SP. Last columns are set equal to the current ones, so
        /// ColumnsAreDifferent reads false afterwards.
        /// </summary>
        public void SetDataColumns(int _coCol, int _pvCol, int _spCol) {
            // Reset sizes labels from Static.AllTags, so the data must be loaded before this call.
            Reset();

            pvCol = _pvCol;
            coCol = _coCol;
            spCol = _spCol;
            lastPVCol = _pvCol;
            lastSPCol = _spCol;
            lastCOCol = _coCol;

            if (pvCol != -1) labels[pvCol] = datalabels.PV;
            if (spCol != -1) labels[spCol] = datalabels.SP;
            if (coCol != -1) labels[coCol] = datalabels.CO;

            // Next is enabled here even if some of the columns are -1.
            nextOk = true;

            // Raised by hand because nextOk was set through the field, not the property.
            NextOk_Changed(this, new EventArgs());
            UpdateGUI();

            // Clearing the flag stops a later first show from running Reset, which would wipe
            // labels back to all Nothing.
            firstTime = false;
        }

        /// <summary>
        /// Element name written by AddSaveData.
        /// </summary>
        public string MyRestoreNodeName {
            get { return "DataImport"; }
        }

        /// <summary>
        /// Stores the shared objects, wires the grid, trend and menu events, sets texts from mfg
        /// and builds the controller menu. Flags must be the RibbonForm1 main form, or the final
        /// cast throws InvalidCastException.
        /// </summary>
        public void LinkWithCoordinator(StaticData Static, ConfigData Config, TunerCommBase.Coordination.CommCoordinator Comm, TunerCommBase.MFGInfo MFG, object Flags) {
            this.Static = Static;
            this.Config = Config;
            this.mfg = MFG;

            // Hovering over a grid column flashes that column in both trends. A highlight in one
            // trend highlights the grid column and flashes the same column in the other trend.
            this.flashGrid1.OverColumn += new EventHandler(flashGrid1_OverColumn);

            this.flashTrend1.HighlightChanged += new EventHandler(flashTrend1_HighlightChanged);
            this.flashTrend2.HighlightChanged += new EventHandler(flashTrend2_HighlightChanged);

            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);

            rtxt_COMax.Label = mfg.COShortName + " Max";
            rtxt_COMin.Label = mfg.COShortName + " Min";
            rtxt_PVMax.Label = mfg.PVShortName + " Max";
            rtxt_PVMin.Label = mfg.PVShortName + " Min";

            mnuSetCO.Text = "Set as " + mfg.COLongName + " [" + mfg.COShortName + "]";
            mnuSetPV.Text = "Set as " + mfg.PVLongName + " [" + mfg.PVShortName + "]";
            mnuSetSP.Text = "Set as " + mfg.SPLongName + " [" + mfg.SPShortName + "]";

            // Clearing both lists drops the designer's sample button and any buttons from an
            // earlier call.
            rsbtn_ControllerType.Items.Clear();
            buttonLookup.Clear();

            // Each top-level node of the controller tree becomes one submenu of the split button.
            foreach (System.Xml.XmlNode nd in Config.QuickListControllerNameTree) {
                C1.Win.C1Ribbon.RibbonMenu rbm = new RibbonMenu();
                // A top-level node without a NodeName attribute throws here, outside the try in
                // CreateControllerMenu.
                rbm.Text = nd.Attributes["NodeName"].Value;

                CreateControllerMenu(rbm, nd);

                rsbtn_ControllerType.Items.Add(rbm);
            }

            // The UI updates these events lead to are marshalled to the UI thread, either by the
            // timer's handler or by the controller handler itself.
            Static.myPID.ControllerTypeChanged += new EventHandler(myPID_ControllerTypeChanged);
            Static.myPID.LimitsChanged += new EventHandler(myPID_LimitsChanged);

            // owner is assigned last, so the open button and the first show depend on this call
            // having completed.
            owner = (RibbonForm1)Flags;
        }

        /// <summary>
        /// Nodes that have children become submenus named by NodeName. Leaves become buttons named
        /// by pidName and are kept in buttonLookup for lookup by name.
        /// </summary>
        void CreateControllerMenu(RibbonMenu mnuItem, System.Xml.XmlNode _node) {
            // Each recursive call has its own try. An exception stops the loop only at its own
            // level, the parent level goes on with its next node, and items already added stay in
            // the menu.
            try {
                foreach (System.Xml.XmlNode nd in _node.ChildNodes) {
                    if (nd.HasChildNodes) {
                        RibbonMenu rbm = new RibbonMenu();
                        rbm.Text = nd.Attributes["NodeName"].Value;

                        mnuItem.Items.Add(rbm);

                        CreateControllerMenu(rbm, nd);
                    } else {
                        string name = nd.Attributes["pidName"].Value;

                        RibbonButton rbtn = new C1.Win.C1Ribbon.RibbonButton(name);
                        // The name is also put in Tag, but rb_Click and
                        // myPID_ControllerTypeChanged both match by Text.
                        rbtn.Tag = name;
                        rbtn.Click += new EventHandler(rb_Click);
                        mnuItem.Items.Add(rbtn);
                        buttonLookup.Add(rbtn);
                    }
                }
            } catch (Exception) {}
        }

        /// <summary>
        /// This only starts the one-shot timer, so it does little work on whatever thread raises
        /// the event.
        /// </summary>
        void myPID_LimitsChanged(object sender, EventArgs e) {
            limitsChangedDelay.Enabled = true;
        }

        void limitsChangedDelay_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
            // Elapsed is raised on a thread-pool thread because no SynchronizingObject is set, so
            // the ribbon boxes are updated on the UI thread.
            if (this.InvokeRequired) {
                this.Invoke(new System.Timers.ElapsedEventHandler(limitsChangedDelay_Elapsed), new object[] { sender, e });
                return;
            }

            rtxt_PVMax.Text = Static.myPID.PVMax.ToString();
            rtxt_PVMin.Text = Static.myPID.PVMin.ToString();
            rtxt_COMax.Text = Static.myPID.COMax.ToString();
            rtxt_COMin.Text = Static.myPID.COMin.ToString();
        }

        /// <summary>
        /// Brings the split button in line with the controller myPID now reports by replaying a
        /// click on the leaf button whose text matches.
        /// </summary>
        void myPID_ControllerTypeChanged(object sender, EventArgs e) {
            // The controller event may arrive on another thread. The menu work is marshalled to
            // the UI thread.
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(myPID_ControllerTypeChanged), new object[] { sender, e });
                return;
            }

            // Matches by button text. If no button carries the current name, nothing changes.
            foreach (RibbonButton rb in buttonLookup)
                if (rb.Text == Static.myPID.CurrentControllerName) {
                    // The replayed click also writes the name to Static.pidLookupName and to the
                    // split button text.
                    rb_Click(rb, null);
                    break;
                }
        }

        /// <summary>
        /// Called for real clicks and from code with null EventArgs. Any exception, including a
        /// sender that is not a RibbonButton, is swallowed and skips the remaining steps.
        /// </summary>
        void rb_Click(object sender, EventArgs e) {
            try {
                RibbonButton rb = (RibbonButton)sender;
                string name = rb.Text;

                // The same button text goes to myPID and to Static.pidLookupName, so the
                // controller choice is shared with the rest of the program.
                Static.myPID.SetCurrentController(name);
                Static.pidLookupName = name;

                rsbtn_ControllerType.Text = name;
            } catch {}
        }

        /// <summary>
        /// Clears the data and all column choices. firstTime is set so that the next show repeats
        /// the first-time setup.
        /// </summary>
        public void Restore() {
            firstTime = true;
            nextOk = false;

            // With AllTags null, the next Reset hides the grid and both trends, and RestoreFromXml
            // stops after the two flags.
            Static.AllTags = null;

            Static.pvCol = -1;
            Static.coCol = -1;
            Static.spCol = -1;

            // Current and last columns all become -1, so ColumnsAreDifferent reads false.
            pvCol = -1;
            spCol = -1;
            coCol = -1;
            lastPVCol = -1;
            lastSPCol = -1;
            lastCOCol = -1;

            Static.myPID.ControllerTypeChanged += new EventHandler(myPID_ControllerTypeChanged);
            Static.myPID.LimitsChanged += new EventHandler(myPID_LimitsChanged);
        }

        public void CommandLineStart() {}

        /// <summary>
        /// The context menu is opened for the column highlighted in a trend. A highlight value of
        /// -1 means that trend has none.
        /// </summary>
        void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            int cFT1 = flashTrend1.currentlyHighlighted;
            int cFT2 = flashTrend2.currentlyHighlighted;

            // A highlight on the left trend wins. The right trend's highlight is used only when
            // the left one is -1.
            int cFT = ((cFT1 == -1) ? cFT2 : cFT1);

            for (int i = 0; i < contextMenuStrip1.Items.Count; i++) {
                // Only the entry for the column's current role is disabled.
                contextMenuStrip1.Items[i].Enabled = (((datalabels)contextMenuStrip1.Items[i].Tag) != labels[cFT]);
            }
        }

        #endregion Member Varlables

        /// <summary>
        /// Re-entrancy guard. Highlighting one view makes the others flash the same tag, and their
        /// own change events must not bounce back into this handler.
        /// </summary>
        bool fFlag1 = false;

        /// <summary>
        /// sender is not the control. It carries the highlighted column index as a boxed int.
        /// </summary>
        void flashTrend2_HighlightChanged(object sender, EventArgs e) {
            if (!fFlag1) {
                fFlag1 = true;
                flashGrid1.HighLight((int)sender);
                flashTrend1.FlashThisTag((int)sender);
                fFlag1 = false;
            }
        }

        /// <summary>
        /// Besides syncing the grid and the other trend, this sets the text and position of the
        /// five axis labels from the left trend's Y range and plot rectangle.
        /// </summary>
        void flashTrend1_HighlightChanged(object sender, EventArgs e) {
            if (!fFlag1) {
                fFlag1 = true;
                flashGrid1.HighLight((int)sender);
                flashTrend2.FlashThisTag((int)sender);
                fFlag1 = false;
            }

            // The axis labels appear only after the mouse has been over the grid.
            label1.Visible =
            label2.Visible =
            label3.Visible =
            label4.Visible =
            label5.Visible = flashGrid1.hasMouseOvered;

            // label1 marks the top of the axis, label2 the middle and label3 the bottom.
            label1.Text = flashTrend1.MaxY.ToString();
            // Midpoint of the axis. For example, Min 0 and Max 100 give 50.
            label2.Text = ((flashTrend1.MaxY + flashTrend1.MinY) / 2f).ToString();
            label3.Text = flashTrend1.MinY.ToString();

            Rectangle pfRect = flashTrend1.PeFunction.GetRectGraph();

            // Height is used as the bottom edge of the plot here, so both Y and Height are shifted
            // by the trend's Top.
            pfRect.Y += flashTrend1.Top;
            pfRect.Height += flashTrend1.Top;

            // The labels are centred on the plot edges. For example, an edge at 30 with a 21-pixel
            // label gives 30 - 10 = 20.
            int top1 = pfRect.Y - label1.Height / 2;
            int top3 = pfRect.Height - label3.Height / 2;

            // label2 sits halfway between the top and bottom labels.
            label1.Top = top1;
            label2.Top = (top1 + top3) / 2;
            label3.Top = top3;

            // Quarter labels appear only when the gap exceeds ten label heights, which is 210
            // pixels with 21-pixel labels.
            if (top3 - top1 > label1.Height * 10) {
                label4.Visible = true;
                label5.Visible = true;

                // Example: top1 20 and top3 260 place label4 at 70 and label5 at 210, with label2
                // at 140.
                label4.Top = (top1 + top3) / 4;
                label5.Top = (top1 + top3) * 3 / 4;

                // With Min 0 and Max 100, this gives 75, and label5 gives 25.
                label4.Text = ((flashTrend1.MaxY - flashTrend1.MinY) * 3f / 4f + flashTrend1.MinY).ToString();
                label5.Text = ((flashTrend1.MaxY - flashTrend1.MinY) / 4f + flashTrend1.MinY).ToString();
            } else {
                label4.Visible = false;
                label5.Visible = false;
            }
        }

        void flashGrid1_OverColumn(object sender, EventArgs e) {
            if (!fFlag1) {
                // Setting hasMouseOvered on the first hover is what lets
                // flashTrend1_HighlightChanged show the axis labels.
                if (!flashGrid1.hasMouseOvered) flashGrid1.hasMouseOvered = true;

                fFlag1 = true;
                flashTrend1.FlashThisTag((int)sender);
                flashTrend2.FlashThisTag((int)sender);
                fFlag1 = false;
            }
        }

        /// <summary>
        /// True when the role columns changed since the last hide, save restore or SetDataColumns
        /// call.
        /// </summary>
        public bool ColumnsAreDifferent {
            // Example: pvCol 3 with lastPVCol 3 and coCol 5 with lastCOCol 2 give true.
            get { return ((lastPVCol != pvCol) || (lastCOCol != coCol) || (lastSPCol != spCol)); }
        }

        /// <summary>
        /// One role per column of Static.AllTags.
        /// </summary>
        datalabels[] labels;

        /// <summary>
        /// -1 means no column holds the role.
        /// </summary>
        int pvCol = -1;
        int spCol = -1;
        int coCol = -1;

        /// <summary>
        /// The columns confirmed at the last hide, restore or SetDataColumns call. AddSaveData
        /// writes them for file sessions.
        /// </summary>
        int lastPVCol = -1;
        int lastCOCol = -1;
        int lastSPCol = -1;

        /// <summary>
        /// This hides Control.Visible and does not override it. The logic runs only when the page
        /// is set through a Page1_DataImport reference.
        /// </summary>
        public bool Visible {
            get {
                return base.Visible;
            }

            set {
                // Runs only on the first hidden-to-shown change after construction or Restore. It
                // builds the views and selects the first controller entry.
                if (!base.Visible && value == true && firstTime == true) {
                    Reset();
                    // Items[0] is the first entry of the controller menu as LinkWithCoordinator
                    // built it.
                    rb_Click(rsbtn_ControllerType.Items[0], null);
                    firstTime = false;
                    NextOk_Changed(this, new EventArgs());
                } else if (base.Visible && value == false) {
                    // Hiding the page confirms the current columns as the last ones, so
                    // ColumnsAreDifferent reads false until a role changes.
                    lastSPCol = spCol;
                    lastCOCol = coCol;
                    lastPVCol = pvCol;
                    NextOk_Changed(this, new EventArgs());
                }

                // The button text is refreshed on every set, whether showing or hiding.
                rsbtn_ControllerType.Text = Static.myPID.CurrentControllerName;

                // base.Visible is written last, so the branches above still compare against the
                // old state.
                base.Visible = value;
            }
        }

        #region Drop Down Menu

        /// <summary>
        /// All four role items share this handler and differ only by Tag.
        /// </summary>
        void option1ToolStripMenuItem_Click(object sender, EventArgs e) {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            int cFT1 = flashTrend1.currentlyHighlighted;
            int cFT2 = flashTrend2.currentlyHighlighted;

            // This uses the same left-first column choice as contextMenuStrip1_Opening, so the
            // handler acts on the column the menu was opened for.
            int cFT = ((cFT1 == -1) ? cFT2 : cFT1);

            // Picking the role a column already holds clears that column. Otherwise the column
            // takes the role and the previous holder of that role is cleared, so each role sits on
            // at most one column. A column that held a different role loses it.
            switch ((datalabels)tsmi.Tag) {
                case datalabels.PV:
                    if (cFT == pvCol) {
                        labels[cFT] = datalabels.Nothing;
                    } else {
                        // Example: with pvCol 2, setting column 5 as PV makes labels[5] PV and
                        // labels[2] Nothing. UpdateGUI then finds pvCol 5.
                        labels[cFT] = datalabels.PV;
                        if (pvCol != -1) labels[pvCol] = datalabels.Nothing;
                    }
                    break;
                case datalabels.CO:
                    if (cFT == coCol) {
                        labels[cFT] = datalabels.Nothing;
                    } else {
                        labels[cFT] = datalabels.CO;
                        if (coCol != -1) labels[coCol] = datalabels.Nothing;
                    }
                    break;
                case datalabels.SP:
                    if (cFT == spCol) {
                        labels[cFT] = datalabels.Nothing;
                    } else {
                        labels[cFT] = datalabels.SP;
                        if (spCol != -1) labels[spCol] = datalabels.Nothing;
                    }
                    break;
                case datalabels.Nothing:
                    labels[cFT] = datalabels.Nothing;
                    break;
            }

            // All three indices are cleared here so that UpdateGUI can rebuild them from labels. A
            // role that no column carries any more then stays at -1.
            pvCol = coCol = spCol = -1;

            UpdateGUI();

            // Static is copied only after UpdateGUI, so it receives the rebuilt indices and not
            // the -1 values set just above.
            Static.pvCol = pvCol;
            Static.spCol = spCol;
            Static.coCol = coCol;

            // Next is allowed once PV and CO each have a column. SP is optional.
            OkToGoToNextStep = (pvCol != -1 && coCol != -1);
        }

        #endregion Drop Down Menu

        /// <summary>
        /// Scans labels in column order. A role found on several columns keeps the last one. labels
        /// and Static.AllTags must have the same length, and Reset allocates both together.
        /// </summary>
        private void UpdateGUI() {
            // vals holds one grid label per column and is empty for columns without a role.
            string[] vals = new string[labels.Length];

            for (int i = 0; i < labels.Length; i++) {
                vals[i] = "";

                if (labels[i] == datalabels.PV) {
                    pvCol = i;
                    vals[i] = mfg.PVLongName;
                } else if (labels[i] == datalabels.CO) {
                    coCol = i;
                    vals[i] = mfg.COLongName;
                } else if (labels[i] == datalabels.SP) {
                    spCol = i;
                    vals[i] = mfg.SPLongName;
                }
            }

            // The left trend gets one pane with the full column count, and null where a role
            // column was.
            DataTag[][] thisOrder3 = new[] { new DataTag[Static.AllTags.Length] };

            for (int i = 0; i < Static.AllTags.Length; i++) {
                // Columns that have a role are dropped from the left trend and drawn on the right
                // trend instead.
                thisOrder3[0][i] = ((i == pvCol || i == coCol || i == spCol) ? null : Static.AllTags[i]);
            }

            // A role at -1 leaves its slot null, so the pane shape stays two slots and one slot.
            DataTag[][] thisOrder2 = new[] { new DataTag[2], new DataTag[1] };

            // Right trend layout: PV and SP share the first pane and CO has the second.
            thisOrder2[0][0] = ((pvCol == -1) ? null : Static.AllTags[pvCol]);
            thisOrder2[0][1] = ((spCol == -1) ? null : Static.AllTags[spCol]);
            thisOrder2[1][0] = ((coCol == -1) ? null : Static.AllTags[coCol]);

            // Both trends get their new order before either one is drawn.
            flashTrend1.SetDrawOrder(thisOrder3, null);
            flashTrend2.SetDrawOrder(thisOrder2, null);
            flashGrid1.SetLabels(vals);

            flashTrend1.Draw();
            flashTrend2.Draw();

            flashTrend1.Refresh();
            flashTrend2.Refresh();
        }

        void flashGrid1_MouseClick(object sender, MouseEventArgs e) {
            contextMenuStrip1.Show((Control)sender, e.Location);
        }

        /// <summary>
        /// sender carries the flash level as a boxed int. Off the UI thread, the call is queued
        /// with BeginInvoke and the EventArgs are dropped.
        /// </summary>
        void flashTrend1_FlashLevelChanged(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new EventHandler(flashTrend1_FlashLevelChanged), new object[] { sender, null });
                return;
            }

            if ((int)sender < 1) sender = 1;

            Color bgColor = label1.BackColor;
            Color fgColor = Color.Black;

            // Level 1 gives the background colour and level 5 gives black. For example, level 3
            // gives frac 0.5, a colour halfway between. Levels below 1 are clamped to 1.
            float frac = ((int)sender - 1) / 4.0f;

            Color thisColor = Color.FromArgb(
                (int)(bgColor.R * (1 - frac) + fgColor.R * frac),
                (int)(bgColor.G * (1 - frac) + fgColor.G * frac),
                (int)(bgColor.B * (1 - frac) + fgColor.B * frac));

            label1.ForeColor =
                label2.ForeColor =
                label3.ForeColor =
                label4.ForeColor =
                label5.ForeColor = thisColor;

            label1.Refresh();
            label2.Refresh();
            label3.Refresh();
            label4.Refresh();
            label5.Refresh();
        }

        /// <summary>
        /// Picks a file and routes it by extension: DBF goes through dbfreader, XML goes through a
        /// session restore on the owner, and anything else goes through TryThis. Only the DBF and
        /// other paths replace Static.AllTags here.
        /// </summary>
        private void OpenButton_Click(object sender, EventArgs e) {
            DataTag[] data = null;
            bool floatTime;

            owner.TopMost = true;
            DialogResult _result = openFileDialog1.ShowDialog();
            owner.TopMost = false;


            if (_result == DialogResult.OK) {
                try {
                    // Upper-casing the whole name makes the extension test case-insensitive.
                    if (openFileDialog1.FileName.ToUpper().EndsWith(".DBF")) {
                        DataParser.dbfreader(openFileDialog1.FileName, out data);
                        floatTime = false;

                    } else if (openFileDialog1.FileName.ToUpper().EndsWith(".XML")) {
                        // Stats sessions and tuning sessions go to different restore calls on the
                        // owner.
                        if (Config.thisIsAStatsSession) owner.RestoreStatSession(openFileDialog1.FileName, null);
                        else owner.RestoreSession(openFileDialog1.FileName, TunerCommBase.SaveRestore.SessionOpenMode.Tune, null);

                        // Setting the property raises NextOk_Changed again with whatever nextOk
                        // holds after the restore.
                        OkToGoToNextStep = nextOk;
                        // The return skips the AllTags assignment, the flags and Reset below.
                        return;

                    } else {
                        int retVal = 0;
                        DataParser.TryThis(openFileDialog1.FileName, out data, out retVal);
                        // A retVal of -1 means no time units were found, so the data keeps index
                        // time. Any other value is stored as the time unit.
                        floatTime = (retVal != -1);
                        if (retVal != -1) Static.DataTimeUnits = retVal;
                    }

                    // When a previous data set had already enabled Next, the later steps are reset
                    // before the data is replaced.
                    if (nextOk == true) {
                        owner.ResetTabs(true);
                    }

                    // Static.AllTags must be set before Reset, because Reset builds all three
                    // views from it.
                    Static.AllTags = data;
                    Static.FloatTime = floatTime;
                    // Clearing the live flag makes AddSaveData write the real last columns from
                    // now on.
                    Config.thisIsALiveSession = false;
                    // Next is enabled right after loading, before any role is assigned.
                    this.OkToGoToNextStep = true;
                    this.owner.Text = openFileDialog1.SafeFileName + " - " + Config.myMFGInfo.ProductName;
                    this.owner.SetStatusBar(openFileDialog1.FileName);

                    Reset();
                } catch (Exception ex) {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// This rebuilds the grid and both trends and clears labels, but leaves pvCol, coCol and
        /// spCol as they were. RestoreFromXml and SetDataColumns set those afterwards and call
        /// UpdateGUI.
        /// </summary>
        void Reset() {
            // Without data, the views are hidden. The span boxes are always reloaded from myPID.
            if (Static.AllTags != null) {
                flashGrid1.Visible = flashTrend1.Visible = flashTrend2.Visible = true;
                // A fresh array, so every column starts as Nothing.
                labels = new datalabels[Static.AllTags.Length];

                // The left trend starts with every column in one pane. UpdateGUI later nulls out
                // the role columns.
                flashTrend1.SetTags(Static.AllTags, new DataTag[][] { Static.AllTags }, this.contextMenuStrip1, FlashTrend.DisplayStyles.Default, Static.FloatTime);
                // The two panes start empty. UpdateGUI fills them through SetDrawOrder.
                flashTrend2.SetTags(Static.AllTags, new DataTag[][] { new DataTag[1], new DataTag[1] }, this.contextMenuStrip1, FlashTrend.DisplayStyles.LPData, Static.FloatTime);
                // The grid shares the same context menu and also receives Static.
                flashGrid1.SetTags(Static.AllTags, this.contextMenuStrip1, Static.FloatTime, Static);
            } else {
                flashGrid1.Visible = flashTrend1.Visible = flashTrend2.Visible = false;
            }

            rtxt_COMax.Text = Static.myPID.COMax.ToString();
            rtxt_COMin.Text = Static.myPID.COMin.ToString();
            rtxt_PVMax.Text = Static.myPID.PVMax.ToString();
            rtxt_PVMin.Text = Static.myPID.PVMin.ToString();
        }

        void ribbonGroup1_DialogLauncherClick(object sender, EventArgs e) {

        }

        /// <summary>
        /// A click on the split button's main part toggles its drop-down.
        /// </summary>
        private void rsbtn_ControllerType_Click(object sender, EventArgs e) {
            rsbtn_ControllerType.DroppedDown = !rsbtn_ControllerType.DroppedDown;
        }

        /// <summary>
        /// Acts only on Enter, which rtxt_Limits_LostFocus also simulates.
        /// </summary>
        private void rtxt_Limits_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                // The sender is matched by reference below to choose which span it sets.
                RibbonEditBox re = (RibbonEditBox)sender;

                float result;
                bool failed = false;

                // Only equal Min and Max are rejected. Unparseable text changes nothing.
                if (float.TryParse(re.Text, out result)) {
                    // Example: with COMin 0, entering 0 in CO Max sets failed and keeps the old
                    // COMax, while entering 50 sets COMax to 50. A Max below Min is accepted.
                    if (re == rtxt_COMax) {
                        if (result == Static.myPID.COMin) failed = true;
                        else Static.myPID.COMax = result;
                    } else if (re == rtxt_COMin) {
                        if (result == Static.myPID.COMax) failed = true;
                        else Static.myPID.COMin = result;
                    } else if (re == rtxt_PVMax) {
                        if (result == Static.myPID.PVMin) failed = true;
                        else Static.myPID.PVMax = result;
                    } else if (re == rtxt_PVMin) {
                        if (result == Static.myPID.PVMax) failed = true;
                        else Static.myPID.PVMin = result;
                    }

                }

                // All four boxes are rewritten from myPID, so unparsed or rejected input falls
                // back to the stored value.
                rtxt_COMax.Text = Static.myPID.COMax.ToString();
                rtxt_COMin.Text = Static.myPID.COMin.ToString();
                rtxt_PVMax.Text = Static.myPID.PVMax.ToString();
                rtxt_PVMin.Text = Static.myPID.PVMin.ToString();

                // The message comes after the boxes are rewritten, so the box already shows the
                // kept value.
                if (failed) MessageBox.Show("Max and Min cannot be equal");
            }
        }

        private void rtxt_Limits_LostFocus(object sender, EventArgs e) {
            // Leaving a span box commits its value the same way Enter does.
            rtxt_Limits_KeyPress(sender, new KeyPressEventArgs('\r'));
        }

        private void Page1_DataImport_Resize(object sender, EventArgs e) {
            // The grid is sized to the lower panel by hand on every resize.
            flashGrid1.Width = splitContainer1.Panel2.Width;
            flashGrid1.Height = splitContainer1.Panel2.Height;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem mnuSetCO;
        private System.Windows.Forms.ToolStripMenuItem mnuSetSP;
        private System.Windows.Forms.ToolStripMenuItem mnuSetNothing;
        private System.Windows.Forms.ToolStripMenuItem mnuSetPV;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private FlashTrend flashTrend1;
        private FlashTrend flashTrend2;
        private FlashGrid flashGrid1;
        private C1.Win.C1Ribbon.C1Ribbon c1Ribbon1;
        private C1.Win.C1Ribbon.RibbonApplicationMenu ribbonApplicationMenu1;
        private C1.Win.C1Ribbon.RibbonConfigToolBar ribbonConfigToolBar1;
        private C1.Win.C1Ribbon.RibbonQat ribbonQat1;
        private C1.Win.C1Ribbon.RibbonTab rtDImport;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup1;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_PVMin;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_PVMax;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_COMin;
        private C1.Win.C1Ribbon.RibbonEditBox rtxt_COMax;
        private C1.Win.C1Ribbon.RibbonSplitButton rsbtn_ControllerType;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton1;
        private C1.Win.C1Ribbon.RibbonSeparator ribbonSeparator1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel1;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel2;
        private C1.Win.C1Ribbon.RibbonLabel ribbonLabel3;
        private C1.Win.C1Ribbon.RibbonGroup ribbonGroup2;
        private C1.Win.C1Ribbon.RibbonButton ribbonButton2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Disposes the designer container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: an outer horizontal split with the trends above and the grid below, and
        /// an inner split with the left trend and its axis labels beside the right trend. It also
        /// builds the four-item role menu and a ribbon tab with the Open File button and the
        /// controller group.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page1_DataImport));
            this.label4 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flashTrend1 = new FlashTrend();
            this.flashTrend2 = new FlashTrend();
            this.flashGrid1 = new FlashGrid();
            this.mnuSetCO = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetSP = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetNothing = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetPV = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.c1Ribbon1 = new C1.Win.C1Ribbon.C1Ribbon();
            this.ribbonApplicationMenu1 = new C1.Win.C1Ribbon.RibbonApplicationMenu();
            this.ribbonConfigToolBar1 = new C1.Win.C1Ribbon.RibbonConfigToolBar();
            this.ribbonQat1 = new C1.Win.C1Ribbon.RibbonQat();
            this.rtDImport = new C1.Win.C1Ribbon.RibbonTab();
            this.ribbonGroup2 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonButton2 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonGroup1 = new C1.Win.C1Ribbon.RibbonGroup();
            this.ribbonLabel2 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rsbtn_ControllerType = new C1.Win.C1Ribbon.RibbonSplitButton();
            this.ribbonButton1 = new C1.Win.C1Ribbon.RibbonButton();
            this.ribbonSeparator1 = new C1.Win.C1Ribbon.RibbonSeparator();
            this.ribbonLabel1 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rtxt_PVMin = new C1.Win.C1Ribbon.RibbonEditBox();
            this.rtxt_PVMax = new C1.Win.C1Ribbon.RibbonEditBox();
            this.ribbonLabel3 = new C1.Win.C1Ribbon.RibbonLabel();
            this.rtxt_COMin = new C1.Win.C1Ribbon.RibbonEditBox();
            this.rtxt_COMax = new C1.Win.C1Ribbon.RibbonEditBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 21);
            this.label4.TabIndex = 12;
            this.label4.Text = "label4";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label4.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.flashGrid1);
            this.splitContainer1.Size = new System.Drawing.Size(825, 590);
            this.splitContainer1.SplitterDistance = 326;
            this.splitContainer1.TabIndex = 4;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            this.splitContainer2.Panel1.Controls.Add(this.label5);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.flashTrend1);
            this.splitContainer2.Panel2.Controls.Add(this.flashTrend2);
            this.splitContainer2.Size = new System.Drawing.Size(825, 326);
            this.splitContainer2.SplitterDistance = 470;
            this.splitContainer2.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 21);
            this.label5.TabIndex = 11;
            this.label5.Text = "label5";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label5.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 21);
            this.label3.TabIndex = 9;
            this.label3.Text = "label3";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 21);
            this.label2.TabIndex = 8;
            this.label2.Text = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 21);
            this.label1.TabIndex = 7;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.Visible = false;
            // 
            // flashTrend1
            // 
            this.flashTrend1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flashTrend1.Location = new System.Drawing.Point(44, 0);
            this.flashTrend1.Name = "flashTrend1";
            this.flashTrend1.Size = new System.Drawing.Size(424, 326);
            this.flashTrend1.TabIndex = 13;
            this.flashTrend1.Text = "flashTrend1";
            this.flashTrend1.TimeUnit = FlashTrend.TimeUnits.Seconds;
            // 
            // flashTrend2
            // 
            this.flashTrend2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashTrend2.Location = new System.Drawing.Point(0, 0);
            this.flashTrend2.Name = "flashTrend2";
            this.flashTrend2.Size = new System.Drawing.Size(351, 326);
            this.flashTrend2.TabIndex = 14;
            this.flashTrend2.Text = "flashTrend2";
            this.flashTrend2.TimeUnit = FlashTrend.TimeUnits.Seconds;
            // 
            // flashGrid1
            // 
            this.flashGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flashGrid1.Location = new System.Drawing.Point(0, 0);
            this.flashGrid1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.flashGrid1.Name = "flashGrid1";
            this.flashGrid1.Size = new System.Drawing.Size(825, 260);
            this.flashGrid1.TabIndex = 0;
            // 
            // mnuSetCO
            // 
            this.mnuSetCO.Name = "mnuSetCO";
            this.mnuSetCO.Size = new System.Drawing.Size(231, 22);
            this.mnuSetCO.Text = "Set As Controller Output (CO)";
            this.mnuSetCO.Click += new System.EventHandler(this.option1ToolStripMenuItem_Click);
            // 
            // mnuSetSP
            // 
            this.mnuSetSP.Name = "mnuSetSP";
            this.mnuSetSP.Size = new System.Drawing.Size(231, 22);
            this.mnuSetSP.Text = "Set As Set-Point (SP)";
            this.mnuSetSP.Click += new System.EventHandler(this.option1ToolStripMenuItem_Click);
            // 
            // mnuSetNothing
            // 
            this.mnuSetNothing.Name = "mnuSetNothing";
            this.mnuSetNothing.Size = new System.Drawing.Size(231, 22);
            this.mnuSetNothing.Text = "Set As Nothing";
            this.mnuSetNothing.Click += new System.EventHandler(this.option1ToolStripMenuItem_Click);
            // 
            // mnuSetPV
            // 
            this.mnuSetPV.Name = "mnuSetPV";
            this.mnuSetPV.Size = new System.Drawing.Size(231, 22);
            this.mnuSetPV.Text = "Set As Process Variable (PV)";
            this.mnuSetPV.Click += new System.EventHandler(this.option1ToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetCO,
            this.mnuSetPV,
            this.mnuSetSP,
            this.mnuSetNothing});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(232, 92);
            // 
            // c1Ribbon1
            // 
            this.c1Ribbon1.ApplicationMenuHolder = this.ribbonApplicationMenu1;
            this.c1Ribbon1.ConfigToolBarHolder = this.ribbonConfigToolBar1;
            this.c1Ribbon1.Name = "c1Ribbon1";
            this.c1Ribbon1.QatHolder = this.ribbonQat1;
            this.c1Ribbon1.Tabs.Add(this.rtDImport);
            // 
            // ribbonApplicationMenu1
            // 
            this.ribbonApplicationMenu1.ID = "ribbonApplicationMenu1";
            // 
            // ribbonConfigToolBar1
            // 
            this.ribbonConfigToolBar1.ID = "ribbonConfigToolBar1";
            // 
            // ribbonQat1
            // 
            this.ribbonQat1.ID = "ribbonQat1";
            // 
            // rtDImport
            // 
            this.rtDImport.Groups.Add(this.ribbonGroup2);
            this.rtDImport.Groups.Add(this.ribbonGroup1);
            this.rtDImport.ID = "rtDImport";
            this.rtDImport.Text = "Import File Data";
            // 
            // ribbonGroup2
            // 
            this.ribbonGroup2.ID = "ribbonGroup2";
            this.ribbonGroup2.Items.Add(this.ribbonButton2);
            this.ribbonGroup2.Text = "Open File";
            // 
            // ribbonButton2
            // 
            this.ribbonButton2.ID = "ribbonButton2";
            this.ribbonButton2.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.LargeImage")));
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            this.ribbonButton2.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // ribbonGroup1
            // 
            this.ribbonGroup1.ID = "ribbonGroup1";
            this.ribbonGroup1.Items.Add(this.ribbonLabel2);
            this.ribbonGroup1.Items.Add(this.rsbtn_ControllerType);
            this.ribbonGroup1.Items.Add(this.ribbonSeparator1);
            this.ribbonGroup1.Items.Add(this.ribbonLabel1);
            this.ribbonGroup1.Items.Add(this.rtxt_PVMin);
            this.ribbonGroup1.Items.Add(this.rtxt_PVMax);
            this.ribbonGroup1.Items.Add(this.ribbonLabel3);
            this.ribbonGroup1.Items.Add(this.rtxt_COMin);
            this.ribbonGroup1.Items.Add(this.rtxt_COMax);
            this.ribbonGroup1.Text = "Set PID Controller Information";
            this.ribbonGroup1.DialogLauncherClick += new System.EventHandler(this.ribbonGroup1_DialogLauncherClick);
            // 
            // ribbonLabel2
            // 
            this.ribbonLabel2.ID = "ribbonLabel2";
            this.ribbonLabel2.Text = "Set Controller Type:";
            this.ribbonLabel2.Visible = false;
            // 
            // rsbtn_ControllerType
            // 
            this.rsbtn_ControllerType.ID = "rsbtn_ControllerType";
            this.rsbtn_ControllerType.Items.Add(this.ribbonButton1);
            this.rsbtn_ControllerType.Text = "Set The Controller Type Here .. Lots of Room_____";
            this.rsbtn_ControllerType.Visible = false;
            this.rsbtn_ControllerType.Click += new System.EventHandler(this.rsbtn_ControllerType_Click);
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.ID = "ribbonButton1";
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            this.ribbonButton1.Text = "Allen-Bradley - Control Logix PIDE -Dependent Form";
            // 
            // ribbonSeparator1
            // 
            this.ribbonSeparator1.ID = "ribbonSeparator1";
            this.ribbonSeparator1.Visible = false;
            // 
            // ribbonLabel1
            // 
            this.ribbonLabel1.ID = "ribbonLabel1";
            this.ribbonLabel1.Text = "Set Controller Spans:";
            // 
            // rtxt_PVMin
            // 
            this.rtxt_PVMin.GapBeforeTextArea = 3;
            this.rtxt_PVMin.ID = "rtxt_PVMin";
            this.rtxt_PVMin.Label = "PV Min";
            this.rtxt_PVMin.Text = "0";
            this.rtxt_PVMin.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_PVMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // rtxt_PVMax
            // 
            this.rtxt_PVMax.GapBeforeTextArea = 1;
            this.rtxt_PVMax.ID = "rtxt_PVMax";
            this.rtxt_PVMax.Label = "PV Max";
            this.rtxt_PVMax.Text = "100";
            this.rtxt_PVMax.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_PVMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // ribbonLabel3
            // 
            this.ribbonLabel3.ID = "ribbonLabel3";
            // 
            // rtxt_COMin
            // 
            this.rtxt_COMin.GapBeforeTextArea = 3;
            this.rtxt_COMin.ID = "rtxt_COMin";
            this.rtxt_COMin.Label = "CO Min";
            this.rtxt_COMin.Text = "0";
            this.rtxt_COMin.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_COMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // rtxt_COMax
            // 
            this.rtxt_COMax.GapBeforeTextArea = 1;
            this.rtxt_COMax.ID = "rtxt_COMax";
            this.rtxt_COMax.Label = "CO Max";
            this.rtxt_COMax.Text = "100";
            this.rtxt_COMax.LostFocus += new System.EventHandler(this.rtxt_Limits_LostFocus);
            this.rtxt_COMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.rtxt_Limits_KeyPress);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Tuner Data Files|*.txt;*.csv;*.dbf;*.xml|Text Files (*.txt)|*.txt|Comma Seperated Values (*.csv)|*.csv|DBF File (*.dbf)|*.dbf|Tuning Session File (*.xml)|*.xml|All File (*.*)|*.*";
            // 
            // Page1_DataImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1Ribbon1);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Page1_DataImport";
            this.Size = new System.Drawing.Size(825, 590);
            this.Resize += new System.EventHandler(this.Page1_DataImport_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1Ribbon1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code

        /// <summary>
        /// The role a data column plays. Nothing means no role.
        /// </summary>
        private enum datalabels {
            /// <summary>
            /// Zero, so a freshly allocated labels array starts with every column as Nothing.
            /// </summary>
            Nothing = 0,
            PV = 1,
            SP = 2,
            CO = 3,
        }
    }
}
