/*
 * Lets the user scan the configured data servers for control loops that match the loaded loop
 * signatures, and pick one to continue with. LinkWithCoordinator loads the signatures, builds one
 * ScanHelper and one root tree node per server, and subscribes to the helper's events. Selecting
 * or expanding a node queues it for browsing; the helpers raise events from other threads, and the
 * handlers marshal them to the UI thread to update progress icons, the location label and the loop
 * grid. Selecting a grid row copies that loop into the shared Config and sets nextOk, which
 * enables the continue and favorites controls and informs the owner page. LinkWithCoordinator must
 * run before the Visible setter, nextOk or the grid handlers, because they read Config, CommCoord
 * and scanners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using TunerCommBase;
using TunerCommBase.Coordination;
using CalroDor_Logging;
using TunerCommBase.Signature;
using TunerCommBase.Signature.SigManager;
using System.Collections;
using System.Runtime.InteropServices;
using System.Timers;

namespace LP_Tuner.Forms.Panels
{
    public partial class scanPanel : UserControl, IPage1
    {

        /// <summary>
        /// Autocomplete source for the filter box; addToDataGridView appends each new loop's path
        /// and display name to it.
        /// </summary>
        private AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
        private bool _nextOk = false;
        /// <summary>
        /// Margin in pixels for layout. The constructor sets it to 3 before initLocations, and
        /// scanPanel_Resize uses it too.
        /// </summary>
        private int padding = -1;
        /// <summary>
        /// Loop identifications already added to the grid. addToDataGridView checks Contains
        /// against this list so a loop reported twice is shown once.
        /// </summary>
        private List<LoopIdentificationBase> myIDs = new List<LoopIdentificationBase>();
        private ConfigData Config;
        private CommCoordinator CommCoord;
        /// <summary>
        /// Ticks every second while a browse runs. scanner_BrowseStart enables it and populateDone
        /// disables it, and its Enabled state serves as the "scan running" flag. It has no
        /// SynchronizingObject, so Elapsed fires on a thread-pool thread.
        /// </summary>
        private System.Timers.Timer scanRefreshTimer = new System.Timers.Timer(1000);
        private StaticData Static;
        private Page1_LoopSpecTest owner;
        /// <summary>
        /// Set when the user aborts a scan; populateDone then kills every scanner.
        /// </summary>
        private bool scanKill = false;
        private MFGInfo MFG;
        private ScanHelper[] scanners;
        /// <summary>
        /// True during a deep scan. It changes the browse depth used by treeView1_AfterSelect and
        /// the prefix shown by updateBrowseLocation.
        /// </summary>
        private bool fullScan = false;
        private Thread scanThread;
        private DateTime startTime;
        private LoopSignature[] sigs;
        /// <summary>
        /// Last percent string written to lblServerStatus. populateDone keeps the scan button
        /// disabled once it reads "100".
        /// </summary>
        private string lastDisplayPercent = "";
        /// <summary>
        /// Stops timer ticks from starting another animation frame while one is still waiting on
        /// the UI thread.
        /// </summary>
        private bool imageUpdating = false;
        /// <summary>
        /// Starts at -1, so the first step of 11 lands on frame 10.
        /// </summary>
        private int imageIndex = -1;
        private int counter = 0;
        /// <summary>
        /// Used to throttle location updates from background threads to at most one per 100 ms.
        /// </summary>
        private DateTime lastLocationUpdate = DateTime.Now;
        private int bandWidth = 0;
        private static readonly Logger errorLog = new Logger(typeof(scanPanel));

        public scanPanel(Page1_LoopSpecTest me)
        {
            // Controls must exist before padding, images and timers are set up below.
            InitializeComponent();
            owner = me;
            padding = 3;
            // Shows the first search frame and disables the button until btnConnectToServer_Click
            // connects a server.
            btnScan.Image = img_working.Images[0];
            btnScan.Enabled = false;
            txt_Filter.AutoCompleteCustomSource = this.acsc;

            scanRefreshTimer.AutoReset = true;
            scanRefreshTimer.Elapsed += new ElapsedEventHandler(scanRefreshTimer_Elapsed);
            // The filter timer is one-shot, so each burst of typing triggers a single filter pass.
            textChanger.AutoReset = false;
            textChanger.Elapsed += new ElapsedEventHandler(textChanger_Elapsed);

            // Must exist before Reset or the filter pass run.
            hiddenRows = new List<DataGridViewRow>(20);

            // Needs padding already set to 3.
            initLocations();
        }

        public void Reset()
        {
            // Clearing hiddenRows drops the rows the filter had hidden; they are not put back into
            // the grid.
            hiddenRows.Clear();
            iSent = true;
            loopView.ClearSelection();
            iSent = false;
            this._nextOk = false;
            lblOPCLoc.BackColor = groupBox2.BackColor;
        }

        #region Properties and Public Members

        /// <summary>
        /// Whether the page may advance. The setter forwards the value to the owner page and
        /// enables or disables both buttons and both menu items.
        /// </summary>
        public bool nextOk
        {
            get
            {
                return _nextOk;
            }
            set
            {
                // A connected current comm forces the value to true, whatever the caller passed.
                if (CommCoord.CurrentComm != null && CommCoord.CurrentComm.Status == ConnectionStatus.Connected) value = true;
                this.owner.SetNextOk(value);
                this._nextOk = value;
                this.saveAndContinueButton.Enabled = this.addButton.Enabled = this.continueStrip.Enabled = this.saveStrip.Enabled = value;
            }
        }

        /// <summary>
        /// Hides the base property, so this logic runs only when the caller's reference is typed as
        /// scanPanel.
        /// </summary>
        public new bool Visible
        {
            set
            {
                if (!value)
                {
                    // A running timer means a scan is active, so all scanners are stopped before
                    // the panel is hidden.
                    if (scanRefreshTimer.Enabled)
                    {
                        foreach (ScanHelper h in scanners)
                        {
                            h.KillScan();
                        }
                    }
                    if (Config.Touch) TunerCommBase.keyboard.killKeypad();
                }
                else dataGridView1_SelectionChanged(null, null);
                base.Visible = value;
            }
            get
            {
                return base.Visible;
            }
        }

        public int selectedRowCount
        {
            get
            {
                return this.loopView.SelectedRows.Count;
            }
        }

        public string selectedRow
        {
            get
            {
                // Reads the first cell of the last selected row. With no selection the index is -1
                // and the access throws.
                return Convert.ToString(this.loopView.SelectedRows[this.loopView.SelectedRows.Count - 1].Cells[0].Value);
            }
        }

        public void Disconnect()
        {
            foreach (ScanHelper h in scanners)
            {
                h.Disconnect();
            }
        }

        public void Restore()
        {
            loopView.ClearSelection();
        }

        public void LinkWithCoordinator(StaticData Static, ConfigData Config, CommCoordinator Comm, MFGInfo MFG, Object Flags)
        {
            this.Config = Config;
            this.CommCoord = Comm;
            this.Static = Static;
            this.MFG = MFG;

            // Must come first, because the signatures it loads are passed to GetServerScans.
            this.ScanLoopSpec();

            ServerScanBase[] s = Comm.GetServerScans(sigs);

            // A null result is treated as no configured servers.
            if (s == null) s = new ServerScanBase[0];
            scanners = new ScanHelper[s.Length];
            if (scanners.Length == 0) this.lblServerStatus.Text = "No data servers configured. Open Configuration Tool and specify a data server.";
            // Each server gets a root node, a helper that reports on that node, and a tInfo tag
            // whose browsePath starts as [0].
            for (int i = 0; i < scanners.Length; i++)
            {
                string name = s[i].ServerInfo.FriendlyName;
                TreeNode n = treeView1.Nodes.Add(name);
                scanners[i] = new ScanHelper(s[i], n, (ILogger)errorLog, this as Control);

                scanners[i].PopulateComplete += new ScanHelper.PopulateCompleteHandler(scanner_PopulateComplete);
                scanners[i].PopulateStart += new ScanHelper.PopulateCompleteHandler(scanner_PopulateStart);
                scanners[i].populateDone += new EventHandler(this.populateDone);
                scanners[i].addToDataGridView += new EventHandler(addToDataGridView);
                scanners[i].BrowseStart += new EventHandler(scanner_BrowseStart);
                tInfo info = new tInfo(name, 0, scanners[i]) { browsePath = new System.Collections.Generic.List<int>() };
                info.browsePath.Add(0);
                n.Tag = info;
            }
        }

        void scanner_BrowseStart(object sender, EventArgs e)
        {
            // Turns on the refresh timer, which marks a scan as running.
            scanRefreshTimer.Enabled = true;

        }

        void scanner_PopulateStart(ScanHelper Scanner, TreeNode thisNode)
        {
            // Remembered so the timer can recompute progress for this node if events stall.
            NodeBeingPopulated = thisNode;
        }

        /// <summary>
        /// Builds the node's path by walking up its parents. For example, "PID1" under "Area" under
        /// "Server" gives "Server &gt; Area &gt; PID1". It then shows that path and updates
        /// progress.
        /// </summary>
        void scanner_PopulateComplete(ScanHelper Scanner, TreeNode thisNode)
        {
            TreeNode current = thisNode;
            String x = current.Text;
            current = current.Parent;
            while (current != null)
            {
                x = current.Text + " > " + x;
                current = current.Parent;
            }
            updateBrowseLocation(x, null);
            percentComplete(thisNode);
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Expanding is handled like selecting, so the node is queued for browsing.
            treeView1_AfterSelect(sender, new TreeViewEventArgs(e.Node));
        }

        #endregion

        /// <summary>
        /// Refreshed on every percentComplete call. The timer treats more than 500 ms without a
        /// refresh as a stall.
        /// </summary>
        private DateTime LastPercentDisplayed = DateTime.Now;
        #region Scanning

        /// <summary>
        /// Toggles: while the timer runs it aborts the scan, otherwise it starts a deep scan of the
        /// selected node. A selected node with a tInfo tag is required.
        /// </summary>
        private void btnScan_Click(object sender, EventArgs e)
        {
            startTime = DateTime.Now;

            if (scanRefreshTimer.Enabled)
            {
                //It's scanning, so we need to abort!
                scanKill = true;
                btnScan.Enabled = false;
                // Called directly so the UI resets at once instead of waiting for the scanners to
                // report.
                this.populateDone(null, null);
            }
            else
            {
                fullScan = true;
                ScanHelper s = (treeView1.SelectedNode.Tag as tInfo).scanner;
                // Uses depth -1, the same value treeView1_AfterSelect uses while fullScan is set.
                s.AddToBrowseList(treeView1.SelectedNode, -1, false);
            }
            treeView1.Focus();
        }

        private void populateDone(object sender, EventArgs e)
        {
            // Invoke blocks the calling scanner thread until the UI thread has finished this
            // reset.
            if (this.InvokeRequired) { this.Invoke(new EventHandler(populateDone)); return; }

            if (scanKill)
            {
                foreach (ScanHelper s in scanners)
                {
                    s.KillScan();
                }
            }

            fullScan = false;

            treeView1.Enabled = true;
            lblServerStatus.Enabled = true;
            // Nodes without a tInfo tag fall back to showing their text.
            if (treeView1.SelectedNode.Tag != null)
            {
                string FQID = (treeView1.SelectedNode.Tag as tInfo).fullID;
                lblOPCLoc.Text = "Current Tag: " + FQID;
            }
            else lblOPCLoc.Text = treeView1.SelectedNode.Text;
            btnScan.Text = "Deep-Scan Selected Node";
            // Stays disabled once the whole server space reads 100%.
            btnScan.Enabled = lastDisplayPercent != "100";

            this.scanRefreshTimer.Enabled = false;
        }

        /// <summary>
        /// Computes a node's scanned fraction, sets its icon, then recurses up to the root, where
        /// the average over all servers is shown. Calls from other threads are queued with
        /// BeginInvoke.
        /// </summary>
        private void percentComplete(TreeNode currentNode)
        {
            if (this.InvokeRequired) { this.BeginInvoke(new pCompleteDelegate(percentComplete), new Object[] { currentNode }); return; }
            try
            {
                tInfo t = (tInfo)currentNode.Tag;
                LastPercentDisplayed = DateTime.Now;

                if (currentNode.Nodes.Count > 0 || ((t.childBranches) + (t.childLeaves)) > 0)
                {
                    //This device has some nodes of its own
                    float newPercent;
                    // With child nodes present, the fraction is the mean of their fractions. For
                    // example, children at 1, 0.5 and 0 give 0.5.
                    if (currentNode.Nodes.Count > 0)
                    {
                        float tempPercent = 0;
                        foreach (TreeNode tn in currentNode.Nodes)
                        {
                            tempPercent += (tn.Tag as tInfo).scanPercent;
                        }
                        newPercent = tempPercent / currentNode.Nodes.Count;
                    }
                    else
                    {
                        // Before child nodes exist, the counts recorded in the tag give leaves
                        // over leaves plus branches.
                        newPercent = t.childLeaves / (t.childLeaves + t.childBranches);
                    }
                    //Only update when the percents changes, so we can let it keep calling this every 100 ms without problems.
                    t.scanPercent = newPercent;

                    // img_alternateOPC maps index 0 to the question mark, 1–11 to progress frames,
                    // 12 to the folder check and 13 to the checked item. A fraction of exactly 1
                    // uses 12; otherwise the fraction times 10 plus 1 is truncated, so 0 gives 1
                    // and 0.45 gives 5.
                    int newIndex;
                    if (newPercent == 1f) { newIndex = 12; }
                    else { newIndex = (int)((newPercent * 10) + 1); }
                    // The icon is assigned only when it changes, avoiding needless redraws on
                    // repeated calls.
                    if (currentNode.ImageIndex != newIndex)
                    {
                        currentNode.ImageIndex = newIndex;
                        currentNode.SelectedImageIndex = newIndex;
                    }
                }
                else if (((t.childBranches) + (t.childLeaves)) == 0)
                {
                    (currentNode.Tag as tInfo).scanPercent = 1;
                    // A node with no children and zero counts is a finished leaf.
                    currentNode.ImageIndex = 13;
                    currentNode.SelectedImageIndex = 13;
                }
                else
                {
                    (currentNode.Tag as tInfo).scanPercent = 0;
                    currentNode.ImageIndex = 0;
                    currentNode.SelectedImageIndex = 0;
                }
                if (currentNode.Parent == null)
                {
                    //Put percentage in lblServerStatus
                    double dPercent = 0;
                    foreach (TreeNode tn in treeView1.Nodes)
                    {
                        dPercent += (tn.Tag as tInfo).scanPercent;
                    }
                    // Averages every root node, so each server weighs the same regardless of its
                    // size.
                    dPercent = dPercent / treeView1.Nodes.Count;
                    string sPercent = (dPercent * 100).ToString("G3");
                    // G3 rounds 0.9996 (99.96%) up to "100", so the text is held at "99.9" until
                    // the scan is truly complete.
                    if (sPercent == "100" && dPercent < 1)
                    {
                        sPercent = "99.9";
                    }
                    // The label is rewritten only when the text changes.
                    if (sPercent != lastDisplayPercent)
                    {
                        this.lblServerStatus.Text = sPercent + "% of server space has been scanned";
                        this.lastDisplayPercent = sPercent;
                    }
                }
                else
                {
                    percentComplete(currentNode.Parent);
                }
            }
            catch (Exception E)
            {
                // Any failure, such as a node without a tInfo tag, is logged and swallowed so
                // timer ticks keep running.
                if (errorLog != null) errorLog.LogException(E);
            }
        }

        delegate void pCompleteDelegate(TreeNode currentNode);

        private void scanRefreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Skips the frame while an earlier animation step is still waiting on the UI thread.
            if (!imageUpdating) updateScanImage(null, null);
            // If no progress was recorded for over 500 ms, the last populated node is
            // re-evaluated.
            if ((DateTime.Now - LastPercentDisplayed).TotalMilliseconds > 500)
            {
                //We have no activity. Maybe the browsing thread crashed. Lets make sure that the click count is right
                if (NodeBeingPopulated != null) percentComplete(NodeBeingPopulated);
            }
        }

        private void updateScanImage(object sender, EventArgs e)
        {
            // Set before marshaling, so ticks arriving while Invoke waits see the flag and skip.
            imageUpdating = true;
            if (this.InvokeRequired) { this.Invoke(new EventHandler(updateScanImage)); return; }
            if (img_working.Images.Count > 0) 
            {
                // Advances 11 frames and wraps around the 28-frame list: -1 → 10 → 21 → 4 → 15 →
                // 26 → 9, and so on.
                imageIndex += 11;
                if (!(imageIndex < img_working.Images.Count)) imageIndex -= img_working.Images.Count;
                btnScan.Image = img_working.Images[imageIndex];
                btnScan.Refresh();
            }
            imageUpdating = false;
        }
        #endregion Scanning

        #region Loop Spec Browsing
        public void ScanLoopSpec()
        {
            // Reads signature files from the Loop_Signatures folder under the application start
            // path.
            var mgr = new SignatureManager(new SignatureManagerSettings(), new SigXMLFileSource(Application.StartupPath + "\\Loop_Signatures\\", null));

            var sigs = mgr.AvailableSignatures.ToArray();
            this.sigs = sigs;
            // The owner page receives the same array.
            this.owner.Sigs = sigs;

        }
        #endregion

        #region Loop Spec Events


        TreeNode CurrentBrowseNode = null;

        /// <summary>
        /// Written by scanner events and read by the timer tick.
        /// </summary>
        TreeNode NodeBeingPopulated;

        Thread browseThread;

        Queue nodeSearch;

        TreeNode n;

        string[] svrList;

        Exception serverException;

        /// <summary>
        /// Connects the selected server's scanner from scratch: it stops any browse thread,
        /// disconnects, optionally clears the grid, then connects. DoEvents lets the
        /// "Connecting..." text paint before the blocking connect.
        /// </summary>
        public void btnConnectToServer_Click(object sender, EventArgs e)
        {
            tInfo info = (tInfo)treeView1.SelectedNode.Tag;
            lblServerStatus.Text = "Connecting...";
            lblServerStatus.Refresh();
            Application.DoEvents();
            if (browseThread != null && browseThread.IsAlive)
            {
                browseThread.Abort();
            }
            browseThread = null;
            info.scanner.Disconnect();

            // A caller can pass that exact string as sender to keep the existing grid rows.
            if (sender.ToString() != "DON'T Clear Tree and List")
            {
                iSent = true;
                loopView.Rows.Clear();
                loopView.Refresh();
                iSent = false;
            }

            bool failed = !info.scanner.ConnectToServer();

            if (failed)
            {
                MessageBox.Show("Failed to connect to " + info.scanner.scan.ServerInfo.FriendlyName);
                lblServerStatus.Text = "Server Connection Failed";
                btnScan.Enabled = false;
                treeView1.Enabled = false;
            }
            else
            {
                depth = 0;
                // Selecting the base node fires AfterSelect, which queues it for browsing.
                treeView1.SelectedNode = info.scanner.baseNode;
                btnScan.Enabled = true;
            }

        }
        /// <summary>
        /// Sends the node to the scanner stored in its own tag, so each server's nodes go to that
        /// server's helper.
        /// </summary>
        private void AddToBrowseList(TreeNode t, int depth)
        {
            ((tInfo)t.Tag).scanner.AddToBrowseList(t, depth, false);
        }


        private void updateBrowseLocation(object o, EventArgs e)
        {
            // From a background thread, the update is forwarded only if more than 100 ms have
            // passed since the last one; otherwise it is dropped.
            if (this.InvokeRequired)
            {
                double timeToWait;
                if ((timeToWait = (DateTime.Now - lastLocationUpdate).TotalMilliseconds) > 100)
                    this.Invoke(new EventHandler(updateBrowseLocation), new object[] { o, e });
                else
                    timeToWait += 5;
            }
            else
            {
                // Rebuilds the path from its last segment backward and stops once the text exceeds
                // 50 characters, unless it has reached the first segment. Then "...>" marks the
                // cut. For example, a long "Server > Area > Unit > PID1" becomes "...> Area > Unit
                // > PID1". Segments keep their spaces because the split is on '>' alone.
                string[] x = o.ToString().Split('>');
                string s = x[x.Length - 1];
                bool foundSmall = false;
                for (int i = x.Length - 2; i >= 0 && !foundSmall; i--)
                {
                    s = x[i] + ">" + s;
                    foundSmall = ((i != 0) && s.Length > 50);
                }
                if (foundSmall)
                {
                    s = "...>" + s;
                }
                s = (fullScan ? "Deep Scanning: " : "Scanning: ") + s;
                this.lblOPCLoc.Text = s;
                lastLocationUpdate = DateTime.Now;

            }
        }

        private void serversOnNewThread()
        {
        }

        private void serverBrowseDone(object o, System.EventArgs e)
        {
        }

        /// <summary>
        /// Filter debounce: 50 ms, one-shot.
        /// </summary>
        private System.Timers.Timer textChanger = new System.Timers.Timer(50);

        ArrayList m_tags = new ArrayList();

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            tInfo t = (tInfo)e.Node.Tag;
            // While a scanner is browsing, the label is left to the browse location updates.
            if (!t.scanner.Browsing) //Major browsing is not taking place
            {
                string FQID = t.fullID;
                lblOPCLoc.Text = "Current Tag: " + FQID;
            }
            // Normal selection browses depth 2; during a deep scan it uses -1.
            AddToBrowseList(e.Node, fullScan ? -1 : 2);
        }

        private int depth = 0;

        /// <summary>
        /// Rows the filter took out of the grid, kept so a later filter can put them back.
        /// </summary>
        List<DataGridViewRow> hiddenRows;

        private bool iSent = false;
        /// <summary>
        /// Receives found loops from scanner threads as an object array {TreeNode, LoopSignature,
        /// LoopIdentificationBase, tag text}. BeginInvoke lets the scanner continue without
        /// waiting.
        /// </summary>
        private void addToDataGridView(object o, EventArgs e)
        {

            if (this.InvokeRequired) { this.BeginInvoke(new EventHandler(addToDataGridView), new Object[] { o, e }); return; }

            TreeNode curNode = (TreeNode)((object[])o)[0];
            LoopSignature s = (LoopSignature)((object[])o)[1];
            LoopIdentificationBase loopID = ((object[])o)[2] as LoopIdentificationBase;
            string tags = ((object[])o)[3].ToString();
            tInfo tage = (tInfo)curNode.Tag;

            if (!myIDs.Contains(loopID))
            {
                iSent = true;
                // If nothing was selected before the add, the selection is cleared afterward, so
                // adding a row never creates one.
                bool fillBox = (loopView.SelectedRows.Count == 0);
                object[] row = new object[] {
                        loopID.TagDesignator,
                        tags,
                        s.DisplayName
                    };
                loopView.Rows.Add(row);
                if (fillBox) loopView.ClearSelection();
                // Cell tags hold the identification, the signature and its tags, which
                // dataGridView1_SelectionChanged copies into Config.
                loopView.Rows[loopView.Rows.Count - 1].Cells[0].Tag = loopID; //Assign this ID to the row
                loopView.Rows[loopView.Rows.Count - 1].Cells[1].Tag = s;
                loopView.Rows[loopView.Rows.Count - 1].Cells[2].Tag = s.Tags;
                iSent = false;
                favoritesPanel.LockWindowUpdate(txt_Filter.Handle);
                acsc.AddRange(new string[] { "", tags, s.DisplayName });
                favoritesPanel.LockWindowUpdate(IntPtr.Zero);

                favoritesPanel.LockWindowUpdate(loopView.Handle);
                // Reapplies the current filter, so a new row that doesn't match gets hidden.
                textBox1_TextChanged(null, null);
                favoritesPanel.LockWindowUpdate(IntPtr.Zero);

                loopView.Refresh();
                myIDs.Add(loopID);
            }

        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (loopView.SelectedRows.Count != 0)
            {
                // Uses the last selected row when several are selected.
                int curRow = loopView.SelectedRows[loopView.SelectedRows.Count - 1].Index;
                LoopIdentificationBase loopIdent = loopView.Rows[curRow].Cells[0].Tag as LoopIdentificationBase;
                // Rows with no identification tag are ignored.
                if (loopIdent == null) return; // we got null! Must be not selected row
                Config.LoopID = loopIdent.LoopId;
                Config.LoopIdentification = loopIdent;
                Config.LoopParamIDs = (LoopSignature)loopView.Rows[curRow].Cells[1].Tag;
                Config.ExtraLoopTags = loopView.Rows[curRow].Cells[2].Tag;
                Config.LoopDescription = "";
                // Advancing needs a non-empty loop ID and a signature; otherwise the selection is
                // cleared. The nextOk setter can still force true while connected.
                this.nextOk = Config.LoopID != "" && Config.LoopParamIDs != null;
                if (!this.nextOk) this.loopView.ClearSelection();
            }
            else
            {
                nextOk = false;
            }
        }

        bool isTextChanging = false;
        private void textChanger_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.InvokeRequired) { this.Invoke(new ElapsedEventHandler(textChanger_Elapsed), new object[] { sender, e }); return; }

            try
            {
                // Matching ignores case because both sides are uppercased.
                string filter = this.txt_Filter.Text.ToUpper();

                bool isVisible = true;
                List<DataGridViewRow> hideThese = new List<DataGridViewRow>(loopView.Rows.Count);
                for (int i = 0; i < loopView.Rows.Count; i++)
                {
                    isVisible = true;

                    // In this first pass isVisible stays true only when no cell contained the
                    // filter, and such a row is moved out of the grid.
                    for (int c = 0; c < loopView.Rows[i].Cells.Count && isVisible; c++)
                    {
                        if (loopView.Rows[i].Cells[c].Value.ToString().ToUpper().Contains(filter))
                        {
                            isVisible = false;
                        }
                    }
                    if (isVisible)
                    {
                        hideThese.Add(loopView.Rows[i]);
                        loopView.Rows.RemoveAt(i);
                        // Steps back after RemoveAt so the row that shifted into this index is
                        // still checked.
                        i--;
                    }
                }
                // Second pass: hidden rows where any cell contains the filter go back into the
                // grid.
                for (int i = 0; i < hiddenRows.Count; i++)
                {
                    isVisible = false;
                    for (int c = 0; c < hiddenRows[i].Cells.Count && !isVisible; c++)
                    {
                        if (hiddenRows[i].Cells[c].Value.ToString().ToUpper().Contains(filter))
                        {
                            isVisible = true;
                        }
                    }
                    if (isVisible)
                    {
                        loopView.Rows.Add(hiddenRows[i]);
                        hiddenRows.RemoveAt(i);
                        i--;
                    }
                }
                // Rows hidden in this pass are added only now, so the second pass doesn't recheck
                // them.
                hiddenRows.AddRange(hideThese);
            }
            catch (Exception E)
            {
                // Errors are shown to the user rather than thrown from the timer thread.
                MessageBox.Show(E.Message);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Disabling and re-enabling restarts the 50 ms countdown, so the filter runs after the
            // last keystroke.
            if(textChanger.Enabled) textChanger.Enabled = false;
            textChanger.Enabled = true;
        }

        private void dataGridView1_EnabledChanged(object sender, EventArgs e)
        {
            if (sender is DataGridView)
            {
                DataGridView dgv = (DataGridView)sender;
                // Greys text and selection while the grid is disabled.
                dgv.DefaultCellStyle.ForeColor = dgv.Enabled ? Color.Black : Color.Gray;
                dgv.ColumnHeadersDefaultCellStyle.ForeColor = dgv.Enabled ? Color.Black : Color.Gray;
                dgv.DefaultCellStyle.SelectionBackColor = dgv.Enabled ? Color.FromKnownColor(KnownColor.Highlight) : Color.LightGray;
            }
        }
        #endregion Loop Spec Events

        private void initLocations()
        {
            // Anchors are cleared during manual placement so anchor layout doesn't shift the
            // boxes, then restored.
            AnchorStyles groupBox2Anchor = groupBox2.Anchor;
            groupBox2.Anchor = AnchorStyles.None;
            AnchorStyles groupBox1Anchor = groupBox1.Anchor;
            groupBox1.Anchor = AnchorStyles.None; 
            groupBox2.Left = padding;
            groupBox1.Top = groupBox2.Top = this.headerPanel1.Bottom + padding;
            // Both boxes fill the height below the header, with padding above and below.
            groupBox1.Height = groupBox2.Height = this.ClientSize.Height - (2 * padding) - headerPanel1.Bottom;
            groupBox1.Left = (padding + groupBox2.Right);
            groupBox1.Width = this.ClientRectangle.Right - padding - groupBox1.Left;
            groupBox2.Anchor = groupBox2Anchor;
            groupBox1.Anchor = groupBox1Anchor;

        }

        private void scanPanel_Resize(object sender, EventArgs e)
        {
            // Splits the width, minus three paddings, 45/55 between the tree box and the grid box.
            // At width 703 with padding 3: 694 in total, 312 and 381, and groupBox1.Left = 703 − 3
            // − 381 = 319.
            int totalWidth = this.ClientSize.Width - 3 * padding;
            groupBox2.Width = (int)(0.45 * totalWidth);
            groupBox1.Width = (int)(0.55 * totalWidth);
            groupBox1.Left = this.ClientSize.Width - padding - groupBox1.Width;
        }

        private void continueStrip_Click(object sender, EventArgs e)
        {
            if (this.nextOk)
            {
                // Advances through the owner's owner, as the page's Next button does.
                owner.owner.btn_Next_Click(null, null);
            }
        }

        /// <summary>
        /// Saves every selected row's loop to favorites. A selected row without an identification
        /// tag throws.
        /// </summary>
        private void saveStrip_Click(object sender, EventArgs e)
        {
            if (this.nextOk)
            {
                List<LoopIdentificationBase> thisLoop = new List<LoopIdentificationBase>();
                foreach (DataGridViewRow rw in this.loopView.SelectedRows)
                {
                    LoopIdentificationBase tl = rw.Cells[0].Tag as LoopIdentificationBase;
                    if (tl == null) throw new Exception();
                    thisLoop.Add(tl);
                }
                owner.favoritesPanel.SaveLoops(thisLoop, true);
            }
        }

        /// <summary>
        /// Advances whether the user answers yes or no; saving still happens only if nextOk is
        /// true.
        /// </summary>
        private void saveAndContinueButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Would you like to add this loops to the Favorites List?", "Add to Favorites..", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(System.Windows.Forms.DialogResult.Yes))
            {
                saveStrip_Click(sender, e);
            }
            owner.owner.btn_Next_Click(sender, e);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            saveStrip_Click(sender, e);
        }

        private void addButton_EnabledChanged(object sender, EventArgs e)
        {
            Button b = (Button)sender;
        }

        private void loopView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click on an unselected row makes it the only selection, so the context menu
            // acts on that row. A row that is already selected keeps the current multi-selection.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !(this.loopView.Rows[e.RowIndex].Selected))
            {
                for (int i = 0; i < loopView.Rows.Count; i++) loopView.Rows[i].Selected = i == e.RowIndex;
            }
        }

        private void txtFilter_Enter(object sender, EventArgs e)
        {
            if (Config.Touch)
            {
                Point p = txt_Filter.PointToScreen(txt_Filter.ClientRectangle.Location);
                // Places the keypad just below the box, shifted left by 800 minus the box width.
                TunerCommBase.keyboard.showKeypad(p.X - (800 - txt_Filter.Width), p.Y + txt_Filter.Height);
            }
        }

        private void txtFilter_Leave(object sender, EventArgs e)
        {
            if (Config.Touch) TunerCommBase.keyboard.killKeypad();
        }

        private void cMnu_OpenLoopInNewWindow_Click(object sender, EventArgs e)
        {
            try
            {
                LoopIdentificationBase l = this.Config.LoopIdentification;
                // The new window gets a copy of the config with file name and loop fields cleared;
                // the current identification is passed separately.
                ConfigData newConfig = this.Config.FreshCopy();
                newConfig.OpenedFileName = "";
                newConfig.LoopID = "";
                newConfig.LoopDescription = "";
                newConfig.LoopIdentification = null;
                // With no selected row, selectedRow throws, and the catch below logs it.
                if (this.selectedRow != null)
                {
                    RibbonForm1.CreateTopLevelForm(newConfig, this.MFG.FreshCopy(), null, true, l);
                }

            }
            catch (Exception E)
            {
                if (errorLog != null) errorLog.LogException(E);
            }
        }

        private void loopView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click opens the context menu at the pointer, but only when a row is
            // selected.
            if (this.loopView.SelectedRows.Count != 0) this.contextMenuStrip1.Show(loopView, e.Location);
        }
    }
}
