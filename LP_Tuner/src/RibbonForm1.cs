/*
 * Runs the main tuning window: a ribbon whose tabs each host one step page, with Previous and Next
 * buttons that walk the steps in an order chosen by the kind of session. The constructor can
 * resolve a loop from command-line arguments or a passed identification and connect to it through
 * a CommCoordinator. SetInitialLayout then builds the nine step panels, links each one to the
 * shared StaticData, ConfigData and coordinator, and adds their tabs in the same order, so a tab
 * index is also an index into StepPanels. After Load picks the first page,
 * c1Ribbon1_SelectedTabChanged does the setup for each step, such as pulling data or connecting,
 * and StepEnabledManager recomputes which tabs are visible and enabled whenever a panel's NextOk
 * changes. Sessions are saved and restored as XML through SaveRestore using restoreObjects; the
 * restoring flag holds back tab updates until a restore is done, and closing the last window ends
 * the message loop.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using C1.Win.C1Ribbon;
using CalroDor_Logging;

using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Signature;
using TunerCommBase.Signature.SigManager;

using LP_Tuner.Forms;

using LP_Tuner.CommandLine;

namespace LP_Tuner
{
    /// <summary>
    /// The main tuning window
    /// </summary>
    public partial class RibbonForm1 : C1.Win.C1Ribbon.C1RibbonForm
    {

        /// <summary>
        /// Shared data model handed to every step panel in SetInitialLayout; it is replaced in
        /// place on reset, not per panel.
        /// </summary>
        private StaticData Static;
        /// <summary>
        /// Session settings and flags (live, stats, restored, command-line start) that
        /// StepEnabledManager and the navigation handlers read to decide which steps apply.
        /// </summary>
        private ConfigData Config;
        /// <summary>
        /// Owns the current communication object; its ConnectionStatusChanged event drives the
        /// status bar, and it is disposed when the window closes or the user exits after the final
        /// save.
        /// </summary>
        private CommCoordinator CommCoord;

        private MFGInfo mfg;

        /// <summary>
        /// Cached ribbon tabs of the step panels, filled from each panel's RibbonTab after the
        /// panels are created in SetInitialLayout.
        /// </summary>
        private RibbonTab rtWelcome;
        private RibbonTab rtDImport;
        private RibbonTab rtLoopSpec;
        private RibbonTab rtOPC;
        private RibbonTab rtFit;
        private RibbonTab rtTune;
        private RibbonTab rtReport;
        private RibbonTab rtImp;

        /// <summary>
        /// The nine step pages, in tab order: welcome, import, statistics, loop spec, OPC, mFit,
        /// tune, implementation, report. Null until SetInitialLayout has run, which
        /// RibbonForm1_Resize checks for.
        /// </summary>
        private ItunerPanel[] StepPanels;
        /// <summary>
        /// Objects written to and read from a session file, set in RibbonForm1_Load; SaveSession
        /// and RestoreSession pass it to SaveRestore.
        /// </summary>
        private IXMLSaveRestore[] restoreObjects;

        #region CL

        /// <summary>
        /// Replaceable factory for the object that turns command-line arguments into a loop
        /// identification; the constructor and CreateTopLevelForm both get a fresh processor from
        /// it on each use.
        /// </summary>
        public static LP_Tuner.CommandLine.ICLAProcessorFactory CommandLineProcessorFactory
        { get { return ar; } set { ar = value; } }

        /// <summary>
        /// Backing store for CommandLineProcessorFactory.
        /// </summary>
        static ICLAProcessorFactory ar;

        /// <summary>
        /// Sets the default factory once per type, before any window is built, so the property is
        /// never null unless a caller sets it to null.
        /// </summary>
        static RibbonForm1()
        {
            CommandLineProcessorFactory = new CLAProcessorFactory();
        }

        #endregion

        /// <summary>
        /// One logger for all windows, used for debug messages in CreateTopLevelForm and
        /// ThisICommIsAllowed and for caught exceptions.
        /// </summary>
        private static readonly CalroDor_Logging.Logger errorLog = new CalroDor_Logging.Logger(typeof(RibbonForm1));

        /// <summary>
        /// Builds a coordinator with one ProviderReference per comm DLL listed by the manufacturer
        /// info, the manufacturer's online codes, the configured comm settings, and a signature
        /// manager that reads loop signature XML files from the Loop_Signatures folder under the
        /// startup path.
        /// </summary>
        private static CommCoordinator newCommCoordinator(MFGInfo _MFG, ConfigData Config)
        {

            // The array has the same length as CommDlls, so an empty list yields a coordinator
            // with no providers.
            ProviderReference[] ProviderReferences = new ProviderReference[_MFG.CommDlls.Length];
            for (int i = 0; i < _MFG.CommDlls.Length; i++) ProviderReferences[i] = new ProviderReference(_MFG.CommDlls[i], "");

            // Built from the application startup path, so the signatures are looked up wherever
            // the program is installed, not in the working directory.
            String SignatureDirectory = System.Windows.Forms.Application.StartupPath + "\\Loop_Signatures\\";

            return new CommCoordinator(
                ProviderReferences,
                _MFG.OnlineMFGCodes,
                Config.CommSettings,
                (ISignatureInfoProvider)new SignatureManager(null, new SigXMLFileSource
                    (    // load all signature info from the application install dir
                        SignatureDirectory
                    , null),
                    
                    Config.OnlineControllerNames)
                );
        }



        /// <summary>
        /// While true, c1Ribbon1_SelectedTabChanged returns at once; Load clears it once the first
        /// page is chosen, and the tab handler sets it briefly when it moves the selection back
        /// itself, so that move does not run the step setup again.
        /// </summary>
        private bool startup = true;

        //Step order...
        /* 0: welcome
         * 1: import
         * 2: statistics
         * 3: identification
         * 4: 2_6
         * 5: 3_mFit
         * 6: 4_TuneTest
         * 7: 2_6 - Implementation
         * 8: report
         */

        private int[] StepOrderFile = { 0, 1, 5, 6, 8 };
        /// <summary>
        /// Each array lists tab indexes in the order Previous and Next walk them, using the
        /// numbering in the comment above. Live runs through identification, collection, fit, tune,
        /// implementation and report; the only-live order drops the welcome page; a restored live
        /// session jumps from welcome to fit; statistics goes welcome, import, statistics, report.
        /// </summary>
        private int[] StepOrderLive = { 0, 3, 4, 5, 6, 7, 8 };
        private int[] StepOrderOnlyLive = { 3, 4, 5, 6, 7, 8 };
        private int[] StepOrderRestoredLive = { 0, 5, 6, 8 };
        private int[] StepOrderStats = { 0, 1, 2, 8 };
        
        
        /// <summary>
        /// Set only at the end of a successful constructor run; CreateTopLevelForm disposes the
        /// window and returns null when it is still false.
        /// </summary>
        public bool createdSuccessfully = false;
        /// <summary>
        /// True while a restore or reset changes many panels; NextOk_Changed skips
        /// StepEnabledManager meanwhile, and the restoring method calls it once at the end.
        /// </summary>
        private bool restoring = false;

        /// <summary>
        /// Creates the main form, connecting to the loop named on the command line or passed in when allowed.
        /// </summary>
        public RibbonForm1(ConfigData _Config, MFGInfo _MFG, System.Collections.ObjectModel.ReadOnlyCollection<string> args, XmlDocument restoreStatXML = null, bool CalledFromWithinTuner = false, TunerCommBase.LoopIdentificationBase fullPassedIdent = null) 
        {

            // Any failure here shows its message and leaves createdSuccessfully false, but the
            // resize after the try still runs.
            try
            {
                //Support For High DPI and Non High DPI Screens...
                InitializeComponent();

                // stuff referenced everywhere
                mfg = _MFG;
                // Both are stored before anything else because SetInitialLayout, the coordinator
                // and every handler read them.
                Config = _Config;

                // The exit button shows the manufacturer's product name in place of the designer's
                // default text.
                rBtn_ExitTuner.Text = "Exit " + mfg.ProductName;
                rBtn_ExitTuner.ToolTip = "Exit " + mfg.ProductName;

                if (mfg.ApplicationIcon != null) this.Icon = mfg.ApplicationIcon;

                // The coordinator is created before StaticData, which takes it in its constructor.
                CommCoord = newCommCoordinator(_MFG, _Config);

                // Subscribed before any connect attempt, so status changes during the connect
                // below reach the status bar.
                CommCoord.ConnectionStatusChanged += this.Comm_ConnectionStatusChanged;

                Static = new StaticData(CommCoord, _Config.QuickListControllers);

               
                //Allow Launching of Tuner with no parameters
                if (Config.Permissions.Online && ((args != null && args.Count > 0) || fullPassedIdent != null))
                {
                   
                    // Kept only for the error message: taken from the first argument when args is
                    // given, otherwise from the passed identification; it is overwritten with the
                    // resolved id once the identification is known.
                    string loopid = args == null ? fullPassedIdent.LoopId : args[0];

                    // A failed lookup, licence check or connection lands in the catch below, which
                    // may still let the window open offline.
                    try
                    {

                        TunerCommBase.LoopIdentificationBase loopIdent;
                        // Without a passed identification the command-line processor resolves the
                        // loop, using this window's coordinator.
                        if (fullPassedIdent == null)
                        {
                            ICommandLineArgsProcessor clap = CommandLineProcessorFactory.GetCLAProcessor();
                            clap.Process(args, CommCoord);
                            loopIdent = clap.LoopIdent;
                        } else
                        {
                            // A passed identification is used as is, and the config's loop tags
                            // take a copy of its input-to-response map so later edits to either
                            // dictionary do not affect the other.
                            loopIdent = fullPassedIdent;
                            // These parameters need to be set
                            Config.LoopIdentification = loopIdent;
                            StdLoopTags portTag = Config.LoopParamIDs.LoopTags;
                            portTag.InputToResponse = new Dictionary<string, string>(Config.LoopIdentification.InputToResponse);
                     
                        }
                        loopid = loopIdent.LoopId;
                        // Creates the comm object for the identified protocol before the licence
                        // check, which needs CurrentComm.
                        CommCoord.CreateIComm(_MFG, loopIdent.CommId);
                        // The licence check compares the comm's allowed manufacturer codes with
                        // the manufacturer's online codes; see ThisICommIsAllowed.
                        if (!ThisICommIsAllowed(CommCoord.CurrentComm, mfg)) throw new Exception("This Communication Protocol is not licensed");


                        // The loop id, user and save folder are passed to Connect with the
                        // connection parameters.
                        SaveRestore.WriteToTuningLogParams writeToTuningLogParams = new SaveRestore.WriteToTuningLogParams()
                            {
                                LoopID = loopIdent.LoopId,
                                UserName = Config.UserName,
                                SessionSaveLocation = Config.SessionSaveLocation
                            };
                        // Load later builds the window title from Config.LoopID, so it must match
                        // the connected loop.
                        Config.LoopID = loopIdent.LoopId;

                        // The signature worker turns the loop's tag designator, signature and
                        // server comm settings into connection parameters; the CanChangeTunings
                        // setting is passed along.
                        IConnectionParams connParams = loopIdent.SigWorker.ConnectionParamsFromSig(loopIdent.TagDesignator, loopIdent.Signature, 
                            loopIdent.Server.XmlCommSettings, Config.CanChangeTunings);
                        connParams.UserName = Config.UserName;

                        // After a successful connect the session counts as live; Load then sees a
                        // connected comm and starts at the OPC step.
                        CommCoord.CurrentComm.Connect(true, connParams, writeToTuningLogParams);
                        Config.thisIsALiveSession = true;

                        // Only a start from outside the program counts as a command-line start; it
                        // changes which back tabs StepEnabledManager shows and how far Previous
                        // may go.
                        Config.ThisWasACommandLineStart = !CalledFromWithinTuner;

                    }
                    catch (Exception ex)
                    {
                        // The session falls back to offline with no loop id, so the title reads
                        // "Not Connected" in Load.
                        Config.thisIsALiveSession = false;
                        Config.LoopID = "";
                        // A user allowed only online work cannot continue without a loop, so the
                        // constructor returns with createdSuccessfully still false and the window
                        // is disposed by CreateTopLevelForm.
                        if (!(Config.Permissions.Offline || Config.Permissions.Stats || Config.Permissions.Browse))
                        {
                            MessageBox.Show("LoopID Must be Specified");
                            return;
                        }

                        string simpleError = "The LoopId (" + loopid + ") specified does not appear to be a valid PID Controller or was not found. ";
                        string detailError = simpleError + Environment.NewLine + Environment.NewLine + "Would you like to start " + this.mfg.ProductName + " at the main screen and try to connect manually?";
                        // Answering No also returns before createdSuccessfully is set, so no
                        // window is shown; Yes falls through to the normal layout.
                        if (DialogResult.No == MessageBox.Show (detailError, "Controller Not Found", MessageBoxButtons.YesNo))
                        {
                            return;
                        }
                        
                        // continue initialization without an object
                        
                    }
                }
                else
                {
                    // No loop was given: an online-only user is stopped here, while any user with
                    // offline, statistics or browse permission gets the welcome page.
                    if (Config.Permissions.Online && !(Config.Permissions.Offline || Config.Permissions.Stats || Config.Permissions.Browse) && (args == null || args.Count == 0))
                    {
                        MessageBox.Show("LoopID Must be Specified");
                        return;
                    }
                }

                // Any session that did not end up live drops the connection, including the case
                // where the connect above failed.
                if (!Config.thisIsALiveSession) CommCoord.Disconnect();
                // SetInitialLayout must run before a statistics restore, which reads pnlDImport
                // and, through the flags it sets, the panels.
                SetInitialLayout();

                // A statistics document passed in is restored as an unnamed session, so the title
                // and status bar show the loop id.
                if (restoreStatXML != null)
                {
                    RestoreStatSession("", restoreStatXML);
                }

                createdSuccessfully = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even after a failure. Only Dock and the page sizes are changed, and only when StepPanels exists.
            RibbonForm1_Resize(null, null);
        }

        /// <summary>
        /// Creates the main form around existing configuration, static data and communication.
        /// </summary>
        public RibbonForm1(ConfigData Config, StaticData Static, CommCoordinator CommCoord, MFGInfo MFG)
        {

            //Support For High DPI and Non High DPI Screens...
            InitializeComponent();

            // This form shares the caller's config, static data and coordinator rather than
            // creating its own, so changes made here are visible to the caller.
            this.Static = Static;
            this.Config = Config;
            this.CommCoord = CommCoord;
            mfg = MFG;

            // Each form sharing the coordinator subscribes, so a status change updates every such
            // form's status bar.
            this.CommCoord.ConnectionStatusChanged += Comm_ConnectionStatusChanged;

            // No command-line parsing or connecting happens on this path; the layout is built
            // around the current state of the shared objects.
            SetInitialLayout();
            RibbonForm1_Resize(null, null);
            
        }

        /// <summary>
        /// Matches a window whose title starts with the loop id followed by " - " and returns the
        /// first such form. For example, "FIC1" does not match a window titled "FIC10 - ...".
        /// </summary>
        static RibbonForm1 ActivateIfAlreadyRunning(string LoopId)
        {
            // Passing null excludes no form, so the calling window itself can be returned.
            return ActivateIfAlreadyRunning(LoopId, null);
        }

        /// <summary>
        /// As above, but never returns the given form.
        /// </summary>
        private static RibbonForm1 ActivateIfAlreadyRunning(string LoopId, RibbonForm1 except)
        {

            // Forms are checked in Application.OpenForms order, so with two matches the earlier
            // one is activated.
            foreach (var form in Application.OpenForms)
            {
                if (form is RibbonForm1 && form != except)
                {
                    // The window title has the form "<loop id> - <product>", as set in Load and
                    // RestoreSession.
                    if (((RibbonForm1)form).Text.StartsWith(LoopId + " - "))
                    {
                        ((RibbonForm1)form).Activate();
                        return ((RibbonForm1)form);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Opens a new main window, or, when arguments or an identification name a loop already
        /// shown in an open window, activates that window and returns it. Returns null when the
        /// constructor did not finish or an exception is raised.
        /// </summary>
        public static RibbonForm1 CreateTopLevelForm(ConfigData Config, MFGInfo MFG, System.Collections.ObjectModel.ReadOnlyCollection<string> args, bool CalledFromWithinTuner = false, TunerCommBase.LoopIdentificationBase FullLoopIdent = null)
        {
            RibbonForm1 activeChild = null;

            try
            {

                // The open forms are only used to see whether any main window exists yet; with
                // none there is nothing to match and a new window is created at once.
                FormCollection formCollection = Application.OpenForms;

                errorLog.LogDebugMessage("CreateTopLevelForm");

                // With neither arguments nor an identification there is no loop to match, so a new
                // blank window is created.
                if ((args != null && args.Count > 0) || FullLoopIdent != null )
                {

                    if (args != null)
                    {
                        errorLog.LogDebugMessage("args count: " + args.Count);
                        foreach (string s in args)
                        {
                            errorLog.LogDebugMessage(s);
                        }
                    }                    

                    string loopid;
                    // The loop body runs at most once: it resolves the loop id on the first main
                    // window found and then breaks, since ActivateIfAlreadyRunning does its own
                    // scan of all windows.
                    foreach (var form in formCollection)
                    {
                        if (form is RibbonForm1)
                        {
                            if (FullLoopIdent != null) loopid = FullLoopIdent.LoopId;
                            else
                            {
                                ICommandLineArgsProcessor clap = CommandLineProcessorFactory.GetCLAProcessor();   
                                // A throwaway coordinator is built only so the arguments can be
                                // resolved to a loop id before any window exists for them.
                                clap.Process(args, newCommCoordinator(MFG, Config));
                                loopid = clap.LoopIdent.LoopId;
                            }
                             
                            // Skipped for an empty id.
                            if (loopid != "")
                            {
                                RibbonForm1 existingForm = ActivateIfAlreadyRunning(loopid);
                                if (existingForm != null) return existingForm;
                            }
                            break;
                        }
                    }
                }

                RibbonForm1 frm;
                // The new window does its own argument processing and connecting in its
                // constructor.
                frm = new RibbonForm1(Config, MFG, args, null, CalledFromWithinTuner, FullLoopIdent);

                // The constructor catches its own errors, so this flag is the only sign that it
                // failed or was declined by the user.
                if (!frm.createdSuccessfully)
                {
                    frm.Dispose();
                    return null;
                }

                frm.Show();
                frm.Activate();
                activeChild = frm;
            }
            catch (Exception ex)
            {
                MessageBox.Show("CreateTopLevelForm: "+ ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return activeChild;
        }



        /// <summary>
        /// Initializes the tabs.
        /// </summary>
        private void SetInitialLayout()
        {
            try
            {
                // A manufacturer icon replaces the designer image on the application menu button.
                if (mfg.RibbonIcon != null)  this.ribbonApplicationMenu1.LargeImage = mfg.RibbonIcon;

                // Layout is held while three panels are added, then resumed without an immediate
                // layout pass; RibbonForm1_Resize sizes them later.
                panel1.SuspendLayout();

                // The loop spec, welcome and report pages can each be supplied by the manufacturer
                // info; otherwise the built-in page is used. These three are created here because
                // they vary by manufacturer, while the rest come from InitializeComponent.
                if (mfg.LoopSpecPanel != null) pnlLoopSpec = mfg.LoopSpecPanel;
                else pnlLoopSpec = new Page1_LoopSpecTest();

                // FirstTimeInStep starts true on every page, as in the designer code for the other
                // six.
                pnlLoopSpec.FirstTimeInStep = true;
                // 
                // pnlLoopSpec
                // 
                this.pnlLoopSpec.Location = new System.Drawing.Point(77, 23);
                this.pnlLoopSpec.Name = "pnlLoopSpec";
                this.pnlLoopSpec.Size = new System.Drawing.Size(283, 147);
                this.pnlLoopSpec.TabIndex = 14;
                panel1.Controls.Add(this.pnlLoopSpec);

                if (mfg.WelcomePanel != null) pnlWelcome = mfg.WelcomePanel;
                else pnlWelcome = new LP_Tuner.Forms.Page0_Welcome();


                pnlWelcome.FirstTimeInStep = true;
                // 
                // pnlWelcome
                // 
                this.pnlWelcome.Location = new System.Drawing.Point(3, 122);
                this.pnlWelcome.Name = "pnlWelcome";
                this.pnlWelcome.Size = new System.Drawing.Size(68, 68);
                this.pnlWelcome.TabIndex = 17;
                panel1.Controls.Add(this.pnlWelcome);


                // Only the built-in report page gets a start page and size; a manufacturer page
                // keeps its own settings.
                if (mfg.ReportPanel != null) pnlReport = mfg.ReportPanel;
                else
                {
                    pnlReport = new Page5_Report();
                    ((Page5_Report)pnlReport).CurrentPage = 1;
                    ((Page5_Report)pnlReport).frmSize = new System.Drawing.Size(380, 111);
                }
                pnlReport.FirstTimeInStep = true;

                // 
                // pnlReport
                // 
                this.pnlReport.Location = new System.Drawing.Point(176, 379);
                this.pnlReport.Name = "pnlReport";
                this.pnlReport.Size = new System.Drawing.Size(380, 111);
                this.pnlReport.TabIndex = 15;
                panel1.Controls.Add(this.pnlReport);

                panel1.ResumeLayout(false);



                // The status bar shows the version of this program's assembly.
                this.sBar_ProdVersion.Text = "v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();       

                //Now Add All Tabs Of Relevant Panels...
                this.c1Ribbon1.Tabs.Clear();

                // This order defines the tab indexes used by the step order arrays, the help
                // lookup and every StepPanels[c1Ribbon1.SelectedTabIndex] lookup, so panels and
                // step orders must change together.
                StepPanels = new ItunerPanel[] 
                    { 
                        pnlWelcome, pnlDImport, pnlStats, pnlLoopSpec, pnlOPC, pnlmFit,  pnlTune, pnlImp, pnlReport
                    };

                // One link argument per panel, by position: the first four pages get this form,
                // the OPC page false, the implementation page true, and the others null.
                object[] panelParams = new object[] 
                    {
                        this, this, this, this, false, 
                        null, null, true, 
                        null
                    };

                // Each page is undocked, linked to the shared objects, has its tab added in order,
                // is hidden with its tab disabled, and reports NextOk changes to this form. Tabs
                // were cleared first, so tab i belongs to StepPanels[i].
                for (int i = 0; i < StepPanels.Length; i++)
                {

                    ItunerPanel p = StepPanels[i];

                    p.Dock = System.Windows.Forms.DockStyle.None;
                    p.LinkWithCoordinator(Static, Config, CommCoord, mfg, panelParams[i]);

                    c1Ribbon1.Tabs.Add(p.RibbonTab);
                    p.Visible = false;
                    p.RibbonTab.Enabled = false;

                    p.NextOk_Changed += this.NextOk_Changed;
                }



                rtWelcome = pnlWelcome.RibbonTab;
                rtLoopSpec = pnlLoopSpec.RibbonTab;
                rtDImport = pnlDImport.RibbonTab;
                rtOPC = pnlOPC.RibbonTab;
                rtFit = pnlmFit.RibbonTab;
                rtTune = pnlTune.RibbonTab;
                rtReport = pnlReport.RibbonTab;
                rtImp = pnlImp.RibbonTab;

                // Only the welcome tab starts enabled; StepEnabledManager enables the others as
                // pages report they are ready.
                rtWelcome.Enabled = true;

                // A manufacturer step order for file sessions skips the welcome page: welcome is
                // marked done and the import tab is selected.
                if (mfg.StepOrderFile != null)
                {
                    StepOrderFile = mfg.StepOrderFile;
                    rtWelcome.Enabled = false;
                    pnlWelcome.SetNextOk(true);
                    rtDImport.Enabled = true;
                    c1Ribbon1.SelectedTabIndex = 1;
                }

                RibbonForm1_Resize(null, null);

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Replaces the connection text in the status bar, as RestoreSession does with the file
        /// name.
        /// </summary>
        public void SetStatusBar(string myText)
        {
            sBar_ServerName.Text = myText;
        }

        /// <summary>
        /// Writes Connected, Connecting or Disconnected, with the comm's friendly name and the
        /// user, to the status bar; it is called by the coordinator and directly from Load with
        /// null arguments.
        /// </summary>
        public void Comm_ConnectionStatusChanged(object sender, EventArgs e)
        {

            // may arrive on a background thread

            System.Action act = null;
            // When raised off the UI thread, the call is sent to the UI thread with Invoke and
            // handled there by the same method, blocking the caller until the status bar is
            // updated.
            if (this.InvokeRequired)
            {
                if (act == null) act = () => this.Comm_ConnectionStatusChanged(null, null);
                this.Invoke(act);
            }
            else
            {
                // A failure reading the status is logged, and the status bar keeps its last text.
                try
                {
                    if ((CommCoord.CurrentComm != null) && (CommCoord.CurrentComm.Status == ConnectionStatus.Connected))
                    {
                        this.sBar_ServerName.Text = "Connection Status: Connected to " + CommCoord.CurrentComm.friendlyName + " as " + Config.UserName;
                    }
                    else if ((CommCoord.CurrentComm != null) && (CommCoord.CurrentComm.Status == ConnectionStatus.Connecting))
                    {
                        this.sBar_ServerName.Text = "Connection Status: Connecting to " + CommCoord.CurrentComm.friendlyName + " as " + Config.UserName;
                    }
                    else
                    {
                        this.sBar_ServerName.Text = "Connection Status: Disconnected";
                    }
                }
                catch (Exception ex)
                {
                    errorLog.LogException(ex);
                }
            }

        }

        /// <summary>
        /// Raised by every step page when its ready-for-next-step state changes.
        /// </summary>
        private void NextOk_Changed(object sender, System.EventArgs e)
        {
            // Restores change many panels at once. They call StepEnabledManager once when done
            // instead of once for each change.
            // Under Mono a page's grid reports its selection again while the closing window is
            // disposed, after the window's image lists are gone.
            if (!restoring && !Disposing)
            {
                StepEnabledManager();   //update the Next and Back buttons on the form
            }
        }

        /// <summary>
        /// Recomputes tab visibility, tab enabling, the Previous and Next buttons and the Next
        /// image from the session flags and each page's OkToGoToNextStep. It reads the selected tab
        /// index, so it must run after SetInitialLayout has filled StepPanels.
        /// </summary>
        private void StepEnabledManager()
        {

            // Until the welcome page is done, every other tab and the navigation buttons are
            // hidden, unless the config marks the session as live-only.
            if (!pnlWelcome.OkToGoToNextStep && !Config.onlyLive)
            {
                pnlLoopSpec.RibbonTab.Visible = false;
                pnlOPC.RibbonTab.Visible = false;
                pnlDImport.RibbonTab.Visible = false;
                pnlStats.RibbonTab.Visible = false;
                pnlmFit.RibbonTab.Visible = false;
                pnlTune.RibbonTab.Visible = false;
                pnlImp.RibbonTab.Visible = false;
                pnlReport.RibbonTab.Visible = false;
                this.tableLayoutPanel2.Visible = false;
            }
            else
            {
                // Tabs are shown by session kind: loop spec, OPC and implementation only when
                // live, import only when not live, fit and tune unless it is a statistics session,
                // statistics only in a statistics session, and the report always. Welcome and loop
                // spec are hidden on a command-line start unless back tabs are allowed.
                this.tableLayoutPanel2.Visible = true;
                pnlWelcome.RibbonTab.Visible = !Config.onlyLive && (!Config.ThisWasACommandLineStart || Config.ShowBackTabsOnCommandLineStart); ;
                pnlLoopSpec.RibbonTab.Visible = Config.thisIsALiveSession && (!Config.ThisWasACommandLineStart || Config.ShowBackTabsOnCommandLineStart);
                pnlOPC.RibbonTab.Visible = Config.thisIsALiveSession;
                pnlDImport.RibbonTab.Visible = !Config.thisIsALiveSession;
                pnlmFit.RibbonTab.Visible = !Config.thisIsAStatsSession;
                pnlTune.RibbonTab.Visible = !Config.thisIsAStatsSession;
                pnlImp.RibbonTab.Visible = Config.thisIsALiveSession;
                pnlReport.RibbonTab.Visible = true;
                pnlStats.RibbonTab.Visible = Config.thisIsAStatsSession;

                int index = this.c1Ribbon1.SelectedTabIndex;

                // In a live session each tab opens only once the step before it is done; in a
                // restored live session loop spec, OPC and implementation stay disabled and fit
                // opens directly.
                if (Config.thisIsALiveSession)
                {
                    pnlLoopSpec.RibbonTab.Enabled = !Config.ThisIsARestoredSession;
                    pnlOPC.RibbonTab.Enabled = !Config.ThisIsARestoredSession && pnlLoopSpec.OkToGoToNextStep;
                    pnlmFit.RibbonTab.Enabled = pnlOPC.OkToGoToNextStep || Config.ThisIsARestoredSession;
                    pnlTune.RibbonTab.Enabled = pnlmFit.RibbonTab.Enabled && pnlmFit.OkToGoToNextStep;
                    pnlImp.RibbonTab.Enabled = !Config.ThisIsARestoredSession && pnlTune.RibbonTab.Enabled && pnlTune.OkToGoToNextStep;
                    pnlReport.RibbonTab.Enabled = pnlTune.RibbonTab.Enabled && pnlTune.OkToGoToNextStep;

                    // Previous is disabled at or before the first step the user may go back to:
                    // tab 2 for restored sessions, tab 4 (OPC) for a command-line start without
                    // back tabs, else tab 0. For example, on a command-line start without back
                    // tabs, index 4 disables it and index 5 enables it.
                    btn_Prev.Enabled = index > (Config.ThisIsARestoredSession ? 2 : Config.ThisWasACommandLineStart ? (Config.ShowBackTabsOnCommandLineStart ? 0 : 4) : 0);
                    
                    // Next follows the readiness of the page on the selected tab.
                    btn_Next.Enabled = StepPanels[index].OkToGoToNextStep;
                }
                else
                {
                    
                    // A statistics session needs only imported data for the statistics tab; the
                    // report also needs the columns to be unchanged since import.
                    if (Config.thisIsAStatsSession)
                    {
                        pnlDImport.RibbonTab.Enabled = true;
                        pnlStats.RibbonTab.Enabled = pnlDImport.OkToGoToNextStep;
                        pnlReport.RibbonTab.Enabled = pnlDImport.OkToGoToNextStep && !pnlDImport.ColumnsAreDifferent;
                        btn_Prev.Enabled = index > 0;
                        btn_Next.Enabled = StepPanels[index].OkToGoToNextStep;
                    }
                    else
                    {

                        // An offline file session chains import, fit, tune and report, and tune
                        // and report stay closed while the imported columns differ from the
                        // current ones.
                        pnlDImport.RibbonTab.Enabled = true;
                        pnlStats.RibbonTab.Enabled = pnlDImport.OkToGoToNextStep;
                        pnlmFit.RibbonTab.Enabled = pnlDImport.OkToGoToNextStep;
                        pnlTune.RibbonTab.Enabled = pnlmFit.RibbonTab.Enabled && pnlmFit.OkToGoToNextStep && !pnlDImport.ColumnsAreDifferent;
                        pnlReport.RibbonTab.Enabled = pnlTune.RibbonTab.Enabled && pnlTune.OkToGoToNextStep && !pnlDImport.ColumnsAreDifferent;
                        btn_Prev.Enabled = index > 0;
                        btn_Next.Enabled = StepPanels[index].OkToGoToNextStep;
                    }
                }
                // Show the save image on the last step page
                btn_Next.Image = (StepPanels[index] == pnlReport) ? imageList1.Images[1] : imageList1.Images[0];

            }
        }

        /// <summary>
        /// Saves through SaveRestore with the objects set in Load, except on the welcome page,
        /// where no session exists yet and the user is told so.
        /// </summary>
        public void SaveSession()
        {
            if (StepPanels[c1Ribbon1.SelectedTabIndex] != pnlWelcome)
            {
                SaveRestore.SaveSession(Static, Config, restoreObjects);
            }
            else
            {
                MessageBox.Show("Please create a session first.");
            }
        }


        private void rBtn_SaveSession_Click(object sender, EventArgs e)
        {

            SaveSession();
        }



        /// <summary>
        /// Resets the live data, static data and panels, then updates the tabs.
        /// </summary>
        public void ResetTabs(bool forceDisconnect = true)
        {


            // The flag keeps the NextOk changes raised by each Restore below from recomputing the
            // tabs one at a time.
            restoring = true;
            // With forceDisconnect false nothing is reset, and only the tab state is recomputed.
            if (forceDisconnect) // dont force for Offline sessions
            {
                CommCoord.Disconnect();
                // Live data is cleared with the manufacturer's long names for PV, CO and SP, and a
                // new controller specification replaces the old one in the shared static data.
                CommCoord.ResetLiveData(this.mfg.PVLongName, this.mfg.COLongName, this.mfg.SPLongName);
                Static.myPID = new JalsaLia.ControllerSpecification.pid(Config.QuickListControllers);
                pnlLoopSpec.Restore();
                pnlDImport.Restore();
                pnlOPC.Restore();
                pnlImp.Restore();
                pnlmFit.Restore();
                pnlTune.Restore();
                // The report page is not restored; it is only marked to redo its first-time setup.
                pnlReport.FirstTimeInStep = true;
            }


            restoring = false;
            StepEnabledManager();


        }

        private void rBtn_OpenSession_Click(object sender, EventArgs e)
        {
            // The name is cleared first so an empty name after ShowDialog means the user
            // cancelled.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "TUNER Session Files (*.xml) |*.xml";
            openFileDialog1.InitialDirectory = Config.SessionSaveLocation + "\\Data";
            openFileDialog1.ShowDialog();

            if (openFileDialog1.FileName != "")
            {
                RestoreSession(openFileDialog1.FileName);
            }
            // Cleared here as well, so the flag is off after this handler whether or not a file
            // was chosen.
            restoring = false;
        }

        /// <summary>
        /// Called from the open-windows list in the application menu; the menu is closed before the
        /// chosen window is activated, and this form's pages are then re-sized.
        /// </summary>
        public void ActivateWindow(RibbonForm1 _form)
        {
            ribbonApplicationMenu1.DroppedDown = false;
            _form.Activate();
            RibbonForm1_Resize(null, null);
        }

        /// <summary>
        /// Restores only the data tags of a saved session into the static data, either from an XML
        /// document or from a file, and marks the session as restored statistics. Tab state is not
        /// recomputed here; callers on other paths do it.
        /// </summary>
        public void RestoreStatSession(string filename = null, XmlDocument savedata = null)
        {
            try
            {
                restoring = true;
                Config.ThisIsARestoredSession = true;
                Config.thisIsAStatsSession = true;

                // This local list, holding only the static data, hides the restoreObjects field,
                // so no page state is restored here.
                IXMLSaveRestore[] restoreObjects = new IXMLSaveRestore[] { Static };
                if (savedata != null)
                    SaveRestore.RestoreOnlyDataTagsFromSession(savedata, restoreObjects);
                else
                    SaveRestore.RestoreOnlyDataTagsFromSession(filename, restoreObjects);


                // Build the tag list from CO, PV and SP when none was restored

                if (Static.AllTags == null)
                {
                    // When the saved session had CO, PV and SP tags but no tag list, a
                    // three-column list is built with CO in column 0, PV in 1 and SP in 2, and the
                    // import page is told those columns.
                    if (Static.CO != null && Static.PV != null && Static.SP != null)
                    {
                        Static.AllTags = new JalsaLia.DataTag[] { Static.CO, Static.PV, Static.SP };
                        Static.coCol = 0;
                        Static.pvCol = 1;
                        Static.spCol = 2;
                        pnlDImport.SetDataColumns(Static.coCol, Static.pvCol, Static.spCol);
                    }
                }


                restoring = false;

                // A named file gives a title of its file name; an in-memory document gives
                // "[Statistics]" with the loop id.
                if (!string.IsNullOrEmpty(filename))
                {
                    FileInfo fi = new FileInfo(filename);

                    this.Text = fi.Name + " - " + Config.myMFGInfo.ProductName;
                    SetStatusBar(filename);
                }
                else
                {
                    this.Text = "[Statistics]" + Config.LoopID + " - " + Config.myMFGInfo.ProductName;
                    SetStatusBar("Analyzing " + Config.LoopID);
                }
            }
            catch (Exception)
            {
            }
        }



  
        /// <summary>
        /// Restores a full session from an XML document, or from the named file when the document
        /// is null, into every object in restoreObjects, then resets live data, recomputes the tabs
        /// and moves to the step that fits the session kind. Errors are shown and logged, and
        /// restoring is cleared at the end in any case.
        /// </summary>
        public void RestoreSession(string fileName, SaveRestore.SessionOpenMode Mode = SaveRestore.SessionOpenMode.Default, XmlDocument orSessionData = null)
        {

            try
            {

                restoring = true;
                Config.ThisIsARestoredSession = true;

                // The mode is passed through to SaveRestore along with the objects.
                if (orSessionData != null) SaveRestore.RestoreSession(orSessionData, restoreObjects, Mode);
                else SaveRestore.RestoreSession(fileName, restoreObjects, Mode);

                //If this was from statistics file - restore data

                if (Mode == SaveRestore.SessionOpenMode.Stats)
                {
                    // Same fallback tag list as in RestoreStatSession, used only when opening in
                    // statistics mode.
                    if (Static.AllTags == null)
                    {
                        if (Static.CO != null && Static.PV != null && Static.SP != null)
                        {
                            Static.AllTags = new JalsaLia.DataTag[] { Static.CO, Static.PV, Static.SP };
                            Static.coCol = 0;
                            Static.pvCol = 1;
                            Static.spCol = 2;
                            pnlDImport.SetDataColumns(Static.coCol, Static.pvCol, Static.spCol);
                        }
                    }
                }



                // Live data is cleared after the restore, so a restored session works from saved
                // data until a new connection is made.
                CommCoord.ResetLiveData(this.mfg.PVLongName, this.mfg.COLongName, this.mfg.SPLongName);

                // The flag is set again after the restore, since restoring the config object can
                // overwrite it.
                Config.ThisIsARestoredSession = true;
                StepEnabledManager();

                // A restored live session goes to the fit step. If that tab is already selected,
                // the page is hidden and shown again and the tabs recomputed, since selecting the
                // same tab does not raise SelectedTabChanged; otherwise selecting the tab runs the
                // normal tab-change handling.
                if (Config.thisIsALiveSession)
                {

                    if (StepPanels[c1Ribbon1.SelectedTabIndex] == pnlmFit)
                    {
                        pnlmFit.Visible = false;
                        pnlmFit.Visible = true;
                        StepEnabledManager();
                    }
                    else
                    {
                        // Tabs and StepPanels have the same count and order after
                        // SetInitialLayout, so a tab index can index StepPanels.
                        for (int i = 0; i < c1Ribbon1.Tabs.Count; i++)
                        {
                            if (StepPanels[i] == pnlmFit)
                            {
                                c1Ribbon1.SelectedTabIndex = i;
                                break;
                            }
                        }
                    }
                    this.Text = Config.LoopID + " - " + Config.myMFGInfo.ProductName;
                    SetStatusBar(fileName);
                }
                else
                {
                    // An offline restore is titled by file name; without a file the title prefix
                    // follows the mode, and both Default and Stats give "[Statistics]".
                    if (fileName != null)
                    {
                        FileInfo fi = new FileInfo(fileName);

                        this.Text = fi.Name + " - " + Config.myMFGInfo.ProductName;
                        SetStatusBar(fileName);
                    }
                    else
                    {
                        if (Mode == SaveRestore.SessionOpenMode.Stats) this.Text = "[Statistics]" + Config.LoopID + " - " + Config.myMFGInfo.ProductName;
                        if (Mode == SaveRestore.SessionOpenMode.Tune) this.Text = "[Offline]" + Config.LoopID + " - " + Config.myMFGInfo.ProductName;
                        if (Mode == SaveRestore.SessionOpenMode.Default) this.Text = "[Statistics]" + Config.LoopID + " - " + Config.myMFGInfo.ProductName;

                        SetStatusBar(Config.LoopID);
                    }

                    // Goes to the statistics page when a statistics session already has usable
                    // imported data, otherwise to the import page.
                    HighlightPanel(Config.thisIsAStatsSession && pnlDImport.OkToGoToNextStep ? (ItunerPanel)pnlStats : (ItunerPanel)pnlDImport);
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                errorLog.LogException(ex);
            }
            restoring = false;
        }

        /// <summary>
        /// Makes the given page the current step: the same hide-and-show refresh as RestoreSession
        /// when it is already selected, otherwise a tab selection that raises SelectedTabChanged. A
        /// page not in StepPanels leaves the selection unchanged.
        /// </summary>
        public void HighlightPanel(ItunerPanel highlightPanel)
        {
            if (StepPanels[c1Ribbon1.SelectedTabIndex] == highlightPanel)
            {
                highlightPanel.Visible = false;
                highlightPanel.Visible = true;
                StepEnabledManager();
            }
            else
            {
                for (int i = 0; i < c1Ribbon1.Tabs.Count; i++)
                {
                    if (StepPanels[i] == highlightPanel)
                    {
                        c1Ribbon1.SelectedTabIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Moves one step back in the order for the current session kind, by finding the selected
        /// tab in that order and selecting the entry before it. A tab not in the order shows "page
        /// not allowed".
        /// </summary>
        private void btn_Prev_Click(object sender, EventArgs e)
        {
            try
            {
                int[] OrderedPanels;
                // A live session that is not restored uses the full live order only when the user
                // has online, browse and offline permission; otherwise the order without the
                // welcome page is used.
                if (Config.thisIsALiveSession)
                {
                    if (Config.ThisIsARestoredSession) OrderedPanels = StepOrderRestoredLive;
                    else if (this.Config.Permissions.Online && this.Config.Permissions.Browse && this.Config.Permissions.Offline) OrderedPanels = StepOrderLive;
                    else OrderedPanels = StepOrderOnlyLive;
                }
                else if (Config.thisIsAStatsSession) OrderedPanels = StepOrderStats;
                else OrderedPanels = StepOrderFile;


                int currentStep = -1;
                // The loop stops at the first match.
                for (int i = 0; i < OrderedPanels.Length && currentStep < 0; i++)
                {
                    if (c1Ribbon1.SelectedTabIndex == OrderedPanels[i]) currentStep = i;
                }
                if (currentStep == -1) throw new Exception("page not allowed");

                // At the first step the index is bumped so the selection stays on the first entry.
                // For example, with the file order {0, 1, 5, 6, 8} and tab 5 selected, the step is
                // 2 and tab 1 is selected; with tab 0 selected, tab 0 stays.
                if (currentStep == 0) currentStep = 1;
                c1Ribbon1.SelectedTabIndex = OrderedPanels[currentStep - 1];

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Moves one step forward in the order for the current session kind; on the last step it
        /// saves the session and offers to exit. A live session that is not restored always uses
        /// the full live order here.
        /// </summary>
        public void btn_Next_Click(object sender, EventArgs e)
        {

            int[] OrderedPanels;
            if (Config.thisIsALiveSession)
            {
                if (Config.ThisIsARestoredSession) OrderedPanels = StepOrderRestoredLive;
                else OrderedPanels = StepOrderLive;
            }
            else if (Config.thisIsAStatsSession) OrderedPanels = StepOrderStats;
            else OrderedPanels = StepOrderFile;


            int currentStep = -1;
            for (int i = 0; i < OrderedPanels.Length && currentStep < 0; i++)
            {
                if (c1Ribbon1.SelectedTabIndex == OrderedPanels[i]) currentStep = i;
            }

            // Thrown outside any try, so it reaches the button's caller.
            if (currentStep == -1) throw new Exception("page not allowed");

            if (currentStep + 1 < OrderedPanels.Length)
            {
                // Entering the OPC step first shows the loop spec page's warning. For example, in
                // the live order {0, 3, 4, 5, 6, 7, 8} with tab 3 selected the step is 1, the next
                // tab is 4, which is the OPC page, so the warning is shown before tab 4 is
                // selected.
                if (StepPanels[OrderedPanels[currentStep + 1]] == pnlOPC)
                {
                    ((Page1_LoopSpecTest)this.pnlLoopSpec).showWarning();
                }
                c1Ribbon1.SelectedTabIndex = OrderedPanels[currentStep + 1];
            }
            else
            {


                // The final step's Next saves with the same objects as the Save button, without
                // the welcome-page check.
                SaveRestore.SaveSession(Static, Config, restoreObjects);
                DialogResult result;


                result = MessageBox.Show("Tuning session was sucessfully saved, do you wish to exit " + Config.myMFGInfo.ProductName + "?", "Session Saved", MessageBoxButtons.YesNo);

                // Yes ends the whole application, closing every tuning window, after disposing
                // only this window's coordinator.
                if (result == DialogResult.Yes)
                {
                    CommCoord.Dispose();
                    Application.Exit();
                }

            }


        }

        /// <summary>
        /// Runs the setup for the newly selected step, then shows only its page and recomputes the
        /// tab state. Before Load clears startup, and while the handler moves the selection itself,
        /// it returns at once.
        /// </summary>
        private void c1Ribbon1_SelectedTabChanged(object sender, EventArgs e)
        {
            // tab changed - do setup and cleanup stuff

            if (startup) return; // called before startup

            // The tab index doubles as the StepPanels index; it is changed below when the handler
            // sends the user back to loop spec.
            int currentStep = c1Ribbon1.SelectedTabIndex;

            // On first entry to the fit step the static data is filled: from live data for a live
            // session that is not restored, from the imported file for an offline session; a
            // restored live session keeps its restored data.
            if (StepPanels[currentStep] == pnlmFit && pnlmFit.FirstTimeInStep)
            {
                if (Config.thisIsALiveSession)
                {
                    if (!Config.ThisIsARestoredSession) Static.UpdateAllFromLive();
                }
                else Static.UpdateDataTagsFromFile();
            }

            // Accept new columns if columns were different
            else if (StepPanels[currentStep] == pnlmFit && !Config.thisIsALiveSession && pnlDImport.ColumnsAreDifferent)
            {
                // On a later entry to the fit step, changed import columns make the static data
                // reload from the file and the fit page redo its first-time setup.
                Static.UpdateDataTagsFromFile();
                pnlmFit.FirstTimeInStep = true;
            }


            // First entry to the OPC step in a session that is not restored is where the
            // connection to the identified loop is made.
            if (StepPanels[currentStep] == pnlOPC && pnlOPC.FirstTimeInStep)
            {
                if (!Config.ThisIsARestoredSession)
                {
                    
                    try
                    {

                        // If another window already shows this loop it is activated, and this
                        // window goes back to the loop spec tab (index 3) with OPC still marked
                        // first-time. Setting startup around the selection keeps this handler from
                        // running again for that change.
                        if (ActivateIfAlreadyRunning(Config.LoopID, this) != null)
                        {                            
                            pnlOPC.FirstTimeInStep = true;
                            startup = true;
                            currentStep = 3;
                            c1Ribbon1.SelectedTabIndex = 3;
                            startup = false;
                        } else
                        {
                            

                            // The config's loop tags get a copy of the identification's
                            // input-to-response map, as in the constructor.
                            StdLoopTags portTag = Config.LoopParamIDs.LoopTags;
                            portTag.InputToResponse = new Dictionary<string, string>(Config.LoopIdentification.InputToResponse);



                            SaveRestore.WriteToTuningLogParams writeToTuningLogParams = new SaveRestore.WriteToTuningLogParams()
                            {
                                LoopID = Config.LoopIdentification.LoopId,
                                UserName = Config.UserName,
                                SessionSaveLocation = Config.SessionSaveLocation
                            };
                            this.CommCoord.CreateIComm(this.mfg, Config.LoopIdentification.CommId);
                            if (!ThisICommIsAllowed(CommCoord.CurrentComm, mfg)) throw new Exception("This Communication Protocol is not licensed");

                            // Unlike the constructor, the connection parameters are built from the
                            // config's loop id and loop parameter ids.
                            IConnectionParams connParams = Config.LoopIdentification.SigWorker.ConnectionParamsFromSig(Config.LoopID, Config.LoopParamIDs,
                                Config.LoopIdentification.Server.XmlCommSettings, Config.CanChangeTunings);
                            connParams.UserName = Config.UserName;
                            CommCoord.CurrentComm.Connect(true, connParams, writeToTuningLogParams);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure is shown and logged, and the user is sent back to the loop
                        // spec tab the same way as for a duplicate window.
                        MessageBox.Show(ex.Message);
                        errorLog.LogException(ex);
                        pnlOPC.FirstTimeInStep = true;
                        startup = true;
                        currentStep = 3;
                        c1Ribbon1.SelectedTabIndex = 3;
                        startup = false;
                    }
                }
            }

            // On first entry to the implementation step of a restored session, the existing comm
            // connects again with no new parameters, after the same licence check.
            if (StepPanels[currentStep] == pnlImp && pnlImp.FirstTimeInStep)
            {
                if (Config.ThisIsARestoredSession)
                {
                    SaveRestore.WriteToTuningLogParams writeToTuningLogParams = new SaveRestore.WriteToTuningLogParams()
                    {
                        LoopID = Config.LoopIdentification.LoopId,
                        UserName = Config.UserName,
                        SessionSaveLocation = Config.SessionSaveLocation
                    };

                    if (!ThisICommIsAllowed(CommCoord.CurrentComm, mfg)) throw new Exception("This Communication Protocol is not licensed");
                    CommCoord.CurrentComm.Connect(false, null, writeToTuningLogParams);
                }
            }
            // Changed import columns make the statistics page restore before it is shown.
            if (StepPanels[currentStep] == pnlStats && pnlDImport.ColumnsAreDifferent)
            {
                pnlStats.Restore();
            }



            // The new page is shown before the others are hidden, and StepEnabledManager runs last
            // so the buttons reflect the page now in view.
            StepPanels[currentStep].Visible = true;
            for (int i = 0; i < StepPanels.Length; i++)
            {
                if (i != currentStep) StepPanels[i].Visible = false;
            }
            StepEnabledManager();



        }

        /// <summary>
        /// Logs both code lists, then allows the comm when either list contains "mfgAny" or the two
        /// share at least one code. For example, comm codes {A, B} with manufacturer codes {B}
        /// share B and are allowed; {A} with {C} are not.
        /// </summary>
        private bool ThisICommIsAllowed(IComm comm, MFGInfoBase mfg)
        {
            string str = "commallowed: ";
            foreach (string s in comm.AllowedMfgCodes)
            {
                    str = str + s + ", ";
            }

            errorLog.LogDebugMessage(str);

            str = "mfgAllowed: ";
            foreach (string s in mfg.OnlineMFGCodes)
            {
                str = str + s + ", ";
            }

            errorLog.LogDebugMessage(str);

            return (comm.AllowedMfgCodes.Contains("mfgAny") || mfg.OnlineMFGCodes.Contains("mfgAny") 
                || (comm.AllowedMfgCodes.Intersect(mfg.OnlineMFGCodes).Count()) > 0);
        }



        /// <summary>
        /// Runs once the form is loaded, after the constructor has connected or not: sets the save
        /// objects and title, picks the first page, and clears startup so tab changes start doing
        /// step setup.
        /// </summary>
        private void RibbonForm1_Load(object sender, EventArgs e)
        {

            //Set Up Restore Objects For Save Session
            restoreObjects = new IXMLSaveRestore[] { Config, Static, pnlWelcome, pnlDImport, pnlLoopSpec, pnlOPC, pnlmFit, pnlTune, pnlImp, pnlReport };



            // An empty loop id means no loop was connected or it was cleared for a new session.
            if (Config.LoopID == "") this.Text = "Not Connected - " + Config.myMFGInfo.ProductName;
            else this.Text = Config.LoopID + " - " + Config.myMFGInfo.ProductName;

            // A window that is already connected at load time tells every page about the
            // command-line start and opens at the OPC step.
            if (CommCoord.CurrentComm != null && CommCoord.CurrentComm.Status == ConnectionStatus.Connected)
            {

                for (int ept = 0; ept < StepPanels.Length; ept++)
                {
                    StepPanels[ept].CommandLineStart();
                }
                // The OPC tab is found by matching its text; startup is still true here, so the
                // tab-change handler does nothing and the page is made visible by the loop below.
                foreach (RibbonTab ribbonTab in c1Ribbon1.Tabs)
                {
                    if (ribbonTab.Text == pnlOPC.RibbonTab.Text)
                    {
                        c1Ribbon1.SelectedTab = ribbonTab;
                        break;
                    }
                }

                foreach (ItunerPanel c in StepPanels)
                {
                    if (c.RibbonTab.Text == pnlOPC.RibbonTab.Text)
                    {
                        c.Visible = true; //init
                        break;
                    }
                }

                // Cleared only after the first page is shown, so later tab changes run the full
                // setup.
                startup = false;
                StepEnabledManager();

            }
            else
            {
                // Without a connection the handler is run directly to show the page for the
                // selected tab, normally the welcome page or import when the manufacturer supplies
                // a file order.
                startup = false;

                c1Ribbon1_SelectedTabChanged(new object(), new EventArgs());
            }


            // The status bar is set once here, since no connection event may have fired yet.
            Comm_ConnectionStatusChanged(null, null);
            RibbonForm1_Resize(null, null);
        }



        /// <summary>
        /// Closing goes through RibbonForm1_FormClosing, which asks for confirmation.
        /// </summary>
        private void rBtn_ExitTuner_Click(object sender, EventArgs e)
        {
            this.Close();
            
        }

        /// <summary>
        /// The about box is shown modally with the manufacturer info and the licence information
        /// from the config.
        /// </summary>
        private void rBtn_About_Click(object sender, EventArgs e)
        {
            frm_AboutBox f = new frm_AboutBox(mfg, Config.LicenseInformation);
            f.ShowDialog();
        }

        private void RibbonForm1_Resize(object sender, EventArgs e)
        {
            // Returns when SetInitialLayout has not run, as during InitializeComponent or when the
            // constructor stopped early.
            if (StepPanels == null) return;

                foreach (ItunerPanel p in StepPanels)
                {
                    p.Dock = System.Windows.Forms.DockStyle.Fill;
                    // a hidden page takes no part in the panel's layout: it is sized here, so a step restored before it is shown has room
                    ((Control)p).Bounds = panel1.ClientRectangle;
                }
        }

        /// <summary>
        /// Opens the help file at the topic for the page on the selected tab, or at the start of
        /// the file for any other page; a failure to open it shows a message box.
        /// </summary>
        private void rBtn_Help_ClickEvent(object sender, EventArgs e)
        {
            try
            {
                int step = this.c1Ribbon1.SelectedTabIndex;

                if (StepPanels[step] == pnlmFit) Help.ShowHelp(this, "TUNER_HelpFile.chm", "FitModel_Main.htm");
                else if (StepPanels[step] == pnlWelcome) Help.ShowHelp(this, "TUNER_HelpFile.chm", "SelectOnlineOffline.htm");
                else if (StepPanels[step] == pnlDImport) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Import_Main.htm");
                else if (StepPanels[step] == pnlLoopSpec) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Specify_Main.htm");
                else if (StepPanels[step] == pnlOPC) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Collect_Main.htm");
                else if (StepPanels[step] == pnlTune) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Tune_Main.htm");
                else if (StepPanels[step] == pnlReport) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Report_Main.htm");
                else if (StepPanels[step] == pnlImp) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Implement_Main.htm");
                else if (StepPanels[step] == pnlStats) Help.ShowHelp(this, "TUNER_HelpFile.chm", "Analyze_Main.htm");
                else Help.ShowHelp(this, "TUNER_HelpFile.chm");
            
            }
            catch { MessageBox.Show("Error Attempting to Display the User Manual, Please Contact support@vendor.example", "Error Displaying User Manual", MessageBoxButtons.OK); }
        }

        /// <summary>
        /// Moving the quick access toolbar below the ribbon is undone at once, so it always stays
        /// above.
        /// </summary>
        private void ribbonQat1_PositionChanged(object sender, EventArgs e)
        {
            ribbonQat1.BelowRibbon = false;
        }

        /// <summary>
        /// Rebuilds the application menu's right pane each time it opens: up to five recent
        /// sessions from the save index, newest first, then one entry for each open main window,
        /// including this one.
        /// </summary>
        private void ribbonApplicationMenu1_DropDown(object sender, EventArgs e)
        {

            this.ribbonApplicationMenu1.RightPaneItems.Clear();

            #region Add Recent Session
            // With no save index the recent list is left out and only the window list is built.
            if (File.Exists(Config.SessionSaveLocation + "\\SaveIndex.xml"))
            {

                XmlDocument doc = new XmlDocument();
                // A null resolver stops the XML document from loading external resources the index
                // file refers to.
                doc.XmlResolver = null;
                doc.Load(Config.SessionSaveLocation + "\\SaveIndex.xml");


                try
                {
                    // get the last five
                    XmlNodeList nodes = doc.SelectNodes("//file[position()>last()-5]");

                    // The XPath takes file elements whose position is within the last five; for
                    // example, with eight files it selects positions 4 to 8.
                    this.ribbonApplicationMenu1.RightPaneItems.Clear();

                    RibbonListItem r = new RibbonListItem(new RibbonLabel("Recent Tuning Sessions"));
                    r.AllowSelection = false;

                    this.ribbonApplicationMenu1.RightPaneItems.Add(r);

                    this.ribbonApplicationMenu1.RightPaneItems.Add(new RibbonListItem(new C1.Win.C1Ribbon.RibbonSeparator()));

                    // process the nodes in the reverse order (recent first)
                    for (int i = nodes.Count - 1; i > -1; i--)
                    {
                        // Each entry opens its file from the Data folder under the save location
                        // through RestoreSession in default mode.
                        var node = nodes[i];
                        this.ribbonApplicationMenu1.RightPaneItems.Add(
                            new RecentDocumentItem(Config.SessionSaveLocation, node, false, this.RestoreSession));
                    }
                }
                catch { }
            }

            #endregion
            
            #region Add Current Window List

            try
            {

                // Errors while building the window list are ignored, and whatever entries were
                // added stay in the menu.
                this.ribbonApplicationMenu1.RightPaneItems.Add(new RibbonListItem(new C1.Win.C1Ribbon.RibbonSeparator()));

                RibbonListItem r = new RibbonListItem(new RibbonLabel("Currently Open Tuning Windows"));
                r.AllowSelection = false;

                this.ribbonApplicationMenu1.RightPaneItems.Add(r);

                this.ribbonApplicationMenu1.RightPaneItems.Add(new RibbonListItem(new C1.Win.C1Ribbon.RibbonSeparator()));

                FormCollection formCollection = Application.OpenForms;
                foreach (var form in formCollection)
                {
                    if (form is RibbonForm1)
                    {
                        this.ribbonApplicationMenu1.RightPaneItems.Add(
                            new CurrentlyOpenWindowItem((RibbonForm1)form, this.ActivateWindow)
                            );
                    }
                }
            }
            catch
            {
            }

            #endregion
        }



        /// <summary>
        /// Asks before closing any window; No cancels the close. Yes disposes this window's
        /// coordinator and ends the UI thread's message loop when this is the last main window.
        /// </summary>
        private void RibbonForm1_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you wish to exit " + Config.myMFGInfo.ProductName + "?", "Exit " + Config.myMFGInfo.ProductName, MessageBoxButtons.YesNo);

            if (result != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            else
            {
                CommCoord.Dispose();

                // The closing window is still in Application.OpenForms, so a count below 2 means
                // no other main window remains. For example, with two windows open, closing one
                // counts 2 and the application keeps running.
                int noOfTunerWindows = 0;
                FormCollection formCollection = Application.OpenForms;
                foreach (var form in formCollection)
                {
                    if (form is RibbonForm1) noOfTunerWindows++;
                }

                if (noOfTunerWindows < 2) Application.ExitThread();
            }
        }

        /// <summary>
        /// Opens a new window with copies of the config and manufacturer info, cleared of file
        /// name, loop id and description, and no arguments, so no loop matching or connecting is
        /// done.
        /// </summary>
        private void rbtn_NewSession_Click(object sender, EventArgs e)
        {
            ConfigData newConfig = Config.FreshCopy();
            newConfig.OpenedFileName = "";
            newConfig.LoopID = "";
            newConfig.LoopDescription = "";
            CreateTopLevelForm(newConfig, mfg.FreshCopy(), null);
        }

        /// <summary>
        /// Re-sizes the step pages when the form is shown or hidden.
        /// </summary>
        private void RibbonForm1_VisibleChanged(object sender, EventArgs e)
        {
            RibbonForm1_Resize(null, null);
        }

        private void rBtn_TunerWindows_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the application menu's right pane as when the menu drops down.
        /// </summary>
        private void rBtn_RecentSavedSessions_MouseEnter(object sender, EventArgs e)
        {
            ribbonApplicationMenu1_DropDown(null, null);
        }

        private void RibbonButton_Click(object sender, EventArgs e)
        {

        }
    }
}
