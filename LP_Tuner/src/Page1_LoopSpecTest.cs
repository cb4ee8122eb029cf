/*
 * A wizard step that lets the user choose a control loop from either a favorites list or a scan
 * list, both hosted in one content panel. The constructor overlays both panels, detaches its own
 * ribbon tab for the host to show, and maps each ribbon toggle button to a position in the panel
 * array. LinkWithCoordinator has to run before the page is shown or the connection event fires,
 * because it sets Config, CommCoord and owner, which those handlers use. Connection changes from
 * the coordinator update the status label and the owner's title, and they lock browsing while a
 * loop is connected. Whether the user may move to the next step is kept in nextOk and announced
 * through the NextOk_Changed subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using System.Collections;
using C1.Win.C1Ribbon;
using TunerCommBase;
using TunerCommBase.Signature;
using TunerCommBase.Coordination;
using LP_Tuner.Forms.Panels;
using LP_Tuner.TestingHelpers;
using System.Collections.ObjectModel;


namespace LP_Tuner
{
    public partial class Page1_LoopSpecTest : TunerPanelBase, ItunerPanel, IXMLSaveRestore, IFavoritesOwner, ISigProvider
    {

        [DllImport("user32.dll")]
        private static extern bool LockWindowUpdate(IntPtr hWndLock);

        public const int padding = 3;
        /// <summary>
        /// Builds a new instance with its own controls, so no state is shared with this one.
        /// </summary>
        public override TunerPanelBase FreshCopy()
        {
            return new Page1_LoopSpecTest();
        }
        #region Properties

        /// <summary>
        /// Holds the NextOk_Changed subscribers; SetNextOk and the Visible setter invoke it
        /// directly.
        /// </summary>
        private EventHandler ac;
        public override event EventHandler NextOk_Changed
        {
            add { ac += value; }
            remove { ac -= value; }
        }
        public RibbonForm1 owner { get; private set; }

        public LP_Tuner.Forms.Panels.scanPanel scanPanel;
        public LP_Tuner.Forms.Panels.favoritesPanel favoritesPanel;
        private UserControl[] controls;

        private StaticData Static;
        private CommCoordinator CommCoord;

        /// <summary>
        /// Allows the next step and runs the connection handler directly, so the status label,
        /// title and enabled states match the current connection.
        /// </summary>
        public override void CommandLineStart()
        {
            nextOk = true;
            Comm_ConnectionStatusChanged(null, null);
        }
        #region Ribbon
        RibbonTab myRTab;
        #endregion

        /// <summary>
        /// One-shot 500 ms timer that puts the plain Favorites image back after FlashFavorite. It
        /// fires on a thread-pool thread, so its handler marshals to the UI thread.
        /// </summary>
        System.Timers.Timer favFlashTimer;
        /// <summary>
        /// The toggle button pressed last; showWarning uses it as a getindex key, so a button must
        /// have been pressed first.
        /// </summary>
        C1.Win.C1Ribbon.RibbonToggleButton selectedButton;
        /// <summary>
        /// Maps ribbonToggleButton1 to 0 (favoritesPanel) and ribbonToggleButton11 to 1
        /// (scanPanel), matching the order of controls.
        /// </summary>
        Dictionary<C1.Win.C1Ribbon.RibbonToggleButton, int> getindex;

        #endregion

        #region save restore to xml

        public override void AddSaveData(XmlNode ToThisNode)
        {
        }

        public override void RestoreFromXml(XmlNode fromThisNode)
        {
        }

        public override string MyRestoreNodeName // used by restore
        {
            get
            {
                return "ModelFit";
            }
        }


        public Size frmSize
        {
            get { return this.Size; }
            set { this.Size = value; }
        }

        #endregion

        #region fields
        public ConfigData Config { get; set; }

        ArrayList infoArray = new ArrayList();
        bool nextOk = false;

        /// <summary>
        /// Stays true until the page first becomes visible and Reset runs; the host can re-arm it
        /// through FirstTimeInStep.
        /// </summary>
        bool firstTime = true;
        /// <summary>
        /// Blocks re-entry into the PressedChanged handler, which sets Pressed on every toggle and
        /// would otherwise trigger itself.
        /// </summary>
        bool presslock = false;

        /// <summary>
        /// Left null until the Visible setter falls back to scanPanel.
        /// </summary>
        LP_Tuner.Forms.Panels.IPage1 currentlyVisiblePanel = null;
        #endregion
        

        #region startup and initialization

        public Page1_LoopSpecTest()
        {
            InitializeComponent();

            scanPanel = new Forms.Panels.scanPanel(this);
            favoritesPanel = new Forms.Panels.favoritesPanel(this);
            //go ahead and put them all over each other
            controls = new UserControl[] { favoritesPanel, scanPanel };
            foreach (UserControl uc in controls)
            {
                uc.Dock = DockStyle.Fill;
            }

            // rtLoopSpec is taken off the ribbon before the ribbon is disposed. myRTab keeps it so
            // the RibbonTab property can hand it to the host.
            myRTab = rtLoopSpec;
            foreach (Control c in this.Controls)
            {
                if (c.Name != "C1Ribbon1")
                    c.Top -= c1Ribbon1.Height;
            }

            c1Ribbon1.Tabs.Clear();
            c1Ribbon1.Dispose();
            
            this.DoubleBuffered = true;
            getindex = new Dictionary<C1.Win.C1Ribbon.RibbonToggleButton, int>(3);
            getindex.Add(ribbonToggleButton1, 0);
            getindex.Add(ribbonToggleButton11, 1);
            getindex.Add(ribbonToggleButton12, 2);

            // Both panels fill contentPanel and overlap, so visibility alone decides which one is
            // seen.
            contentPanel.Controls.AddRange(controls);

            // With AutoReset false the timer fires once per Start.
            favFlashTimer = new System.Timers.Timer()
            {
                Interval = 500,
                Enabled = false,
                AutoReset = false
            };
            favFlashTimer.Elapsed += new System.Timers.ElapsedEventHandler(favFlashTimer_Elapsed);
        }

        /// <summary>
        /// The first switch from hidden to shown runs Reset, and that presses a toggle. Each show
        /// re-applies the connection lock and raises NextOk_Changed even when nextOk is unchanged.
        /// Panel visibility is set after base.Visible, so this.Visible already holds the new value;
        /// hiding the page hides both panels.
        /// </summary>
        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (((!Visible && value)) && firstTime)
                {
                    Reset();

                    firstTime = false;
                }

                if (value)
                {
                    // True when no loop is connected. For example, with btnDisconnect disabled, b
                    // is true and browsing and the toggles are enabled.
                    bool b = btnDisconnect.Enabled == false;
                    contentPanel.Enabled = b;
                    ribbonToggleButton1.Enabled = b;
                    ribbonToggleButton11.Enabled = b;
                    ribbonToggleButton12.Enabled = b;
                    SetNextOk(nextOk);
                    ac(null, new EventArgs());
                }

                base.Visible = value;


                if (currentlyVisiblePanel == null)
                    currentlyVisiblePanel = scanPanel;
                foreach (IPage1 p in controls)
                {
                    p.Visible = (p == currentlyVisiblePanel)
                        && this.Visible;

                }
            }
        }

        public bool AmIVisible(IPage1 page)
        {
            // True only when page is the first child of contentPanel and this page is visible.
            return contentPanel.Controls.Count>0 && contentPanel.Controls[0] == (UserControl)page && Visible;
        }

        

        public override bool OkToGoToNextStep { get { return nextOk; } }

        /// <summary>
        /// Raises NextOk_Changed only on a real change. Calling it with true twice after false
        /// raises the event once.
        /// </summary>
        public void SetNextOk(bool value)
        {
            if (value != nextOk)
            {
                nextOk = value;
                ac(this, new EventArgs());
            }

        }

        public override bool FirstTimeInStep
        {
            get { return firstTime; }
            set { firstTime = value; }
        }

        /// <summary>
        /// Flags must be the owning RibbonForm1, otherwise the cast throws. The disconnect button
        /// shows but stays disabled until a connection is reported.
        /// </summary>
        public override void LinkWithCoordinator(StaticData Static, ConfigData Config, CommCoordinator Comm, MFGInfo MFG, object Flags)
        {
            this.Config = Config;
            this.CommCoord = Comm;
            this.Static = Static;

            Comm.ConnectionStatusChanged += Comm_ConnectionStatusChanged;
            btnDisconnect.Visible = true;
            btnDisconnect.Enabled = false;
            ribbonSeparator2.Visible = false;
            owner = (RibbonForm1)Flags;

            scanPanel.LinkWithCoordinator(Static, Config, Comm, MFG, Flags);
            favoritesPanel.LinkWithCoordinator(Static, Config, Comm, MFG, Flags);

            // Sizes both panels to contentPanel's client area, so they start out matching the area
            // they fill.
            scanPanel.Size = contentPanel.ClientSize;
            favoritesPanel.Size = contentPanel.ClientSize;
        }

        void Comm_ConnectionStatusChanged(object sender, EventArgs e)
        {
            // Requeues itself on the UI thread without a sender or args; this is harmless because
            // the handler reads its state from CommCoord.
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(Comm_ConnectionStatusChanged));
            else
            {
                // Counts as connected only when a current comm exists and its status is Connected.
                bool isConnected = CommCoord.CurrentComm != null && CommCoord.CurrentComm.Status == ConnectionStatus.Connected;
                try
                {
                    btnDisconnect.Enabled =
                        ribbonSeparator2.Visible = isConnected;

                    if (isConnected)
                    {
                        lbl_LoopStatus.Text = "Connected";

                        // Uses the loop description for the title, and falls back to LoopID when
                        // the description is an empty string.
                        if (Config.LoopDescription != "")
                        {
                            owner.Text = Config.LoopDescription + " - " + Config.myMFGInfo.ProductName;
                        }
                        else
                            owner.Text = Config.LoopID +" - "+ Config.myMFGInfo.ProductName;
                    }
                    else
                    {
                        lbl_LoopStatus.Text = "Not Connected";
                        owner.Text = "Not Connected - " + Config.myMFGInfo.ProductName;
                    }
                    bool b = btnDisconnect.Enabled == false;
                    contentPanel.Enabled = b;
                    ribbonToggleButton1.Enabled = b;
                    ribbonToggleButton11.Enabled = b;
                    ribbonToggleButton12.Enabled = b;
                }
                catch { }
            }
        }

        public override void Restore()
        {

            scanPanel.Restore();
            // Assigns the field directly, so no NextOk_Changed event is raised here.
            nextOk = false;
        }

        public bool pnlBrowseEnabled
        {
            get { return pnlBrowse.Enabled; }
            set { pnlBrowse.Enabled = value; }
        }

        public void Reset()
        {
            favoritesPanel.Reset();
            scanPanel.Reset();

            // Pressing a toggle fires PressedChanged, which shows the matching panel: Favorites
            // when it has loops, otherwise Scan.
            if (favoritesPanel.hasLoops())
                ribbonToggleButton1.Pressed = true;
            else
                ribbonToggleButton11.Pressed = true;
        }
        
        
        private void pnlBrowse_Paint(object sender, PaintEventArgs e)
        {

        }

        
        #endregion

        #region signatures interface

        public LoopSignature[] Sigs { get; set; }

        /// <summary>
        /// Linear search that returns the first signature whose DisplayName matches exactly, and
        /// throws SignatureNotFoundException if none does. Sigs must be set.
        /// </summary>
        public LoopSignature FindSig(string displayname)
        {
            foreach (LoopSignature sig in Sigs)
                if (sig.DisplayName == displayname)
                {
                    return sig;
                }

            throw new SignatureNotFoundException();
        }

        #endregion

        #region ribbon interface

        public override C1.Win.C1Ribbon.RibbonTab RibbonTab
        {
            get { return myRTab; }
        }
        #endregion

        private void Page1_ABLoopSpec_Resize(object sender, EventArgs e)
        {

        }

        public void showWarning()
        {
            // Warns only while disconnected and when the panel of the selected toggle has more
            // than one row selected.
            if ((controls[getindex[selectedButton]] as IPage1).selectedRowCount > 1 && !btnDisconnect.Enabled)
            {
                MessageBox.Show("You have more than one row selected, connecting to " + (controls[getindex[selectedButton]] as IPage1).selectedRow + " ...");
            }
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            // Resets the owner's tabs and both panels, then re-enables the browse area.
            owner.ResetTabs(true);
            scanPanel.Reset();
            favoritesPanel.Reset();
            pnlBrowse.Enabled = true;
        }

        public void FlashFavorite()
        {
            // Highlights the Favorites button; the one-shot timer puts the plain image back.
            ribbonToggleButton1.SmallImage = (Image)FavoriteList.Images[2];
            // Stopping before starting restarts the 500 ms countdown, so repeated flashes extend
            // the highlight.
            favFlashTimer.Stop();
            favFlashTimer.Start();
        }
        void favFlashTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Invoke blocks the timer thread until the image has been restored on the UI thread.
            if (this.InvokeRequired)
                this.Invoke(new System.Timers.ElapsedEventHandler(favFlashTimer_Elapsed), new object[] { sender, e });
            else
                ribbonToggleButton1.SmallImage = (Image) FavoriteList.Images[0];
        }

        /// <summary>
        /// Shared by all three toggles, so they act like radio buttons. Clicking the toggle that is
        /// already pressed raises this with that button as sender, and the loop presses it again.
        /// The new page adopts the shown panel's nextOk. A lookup that throws leaves that button
        /// unpressed.
        /// </summary>
        private void ribbonToggleButton12_PressedChanged(object sender, EventArgs e)
        {
            if (presslock)
                return;

            C1.Win.C1Ribbon.RibbonToggleButton pressed = ((C1.Win.C1Ribbon.RibbonToggleButton)sender);
            Dictionary<C1.Win.C1Ribbon.RibbonToggleButton, object> buttons
                = new Dictionary<C1.Win.C1Ribbon.RibbonToggleButton, object>()
                {
                    { ribbonToggleButton1, FavoriteButton},
                    { ribbonToggleButton11, ScanButton},
                    { ribbonToggleButton12, AddButton}
                };
            

            presslock = true;
            selectedButton = pressed;

            foreach (C1.Win.C1Ribbon.RibbonToggleButton rb in buttons.Keys)
            {

                try
                {
                    rb.Pressed = rb == pressed;
                    if (rb == pressed)
                    {
                        SetNextOk((controls[getindex[rb]] as IPage1).nextOk);
                        currentlyVisiblePanel = controls[getindex[rb]] as LP_Tuner.Forms.Panels.IPage1;
                    }
                    

                    (controls[getindex[rb]] as IPage1).Visible = rb == pressed;

                }
                catch { rb.Pressed = false; }
            }
            presslock = false;
            // Redraws the content area after the panels have been swapped.
            contentPanel.Refresh();
        }


        public void ClickNext()
        {
            // Lets the child panels advance the wizard as though Next had been clicked.
            owner.btn_Next_Click(null, null);
        }


        public ReadOnlyCollection<LoopSignature> Signatures
        {
            get
            {
                // Wraps Sigs in a read-only view; Sigs must be non-null.
                return new ReadOnlyCollection<LoopSignature>(Sigs);
            }
        }

        /// <summary>
        /// Thrown by FindSig when no signature has the requested display name.
        /// </summary>
        public class SignatureNotFoundException : Exception
        {
            public SignatureNotFoundException() : base() { }
        }
    }
}
