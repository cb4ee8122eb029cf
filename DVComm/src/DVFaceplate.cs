/*
 * Builds a WinForms faceplate that shows one control loop's CO, PV and SP as fill bars and text,
 * its current tuning terms, and buttons for its modes and states. The Owner constructor creates
 * the mode and state button columns from the owner's lists and subscribes to the owner's
 * synchTimer. LinkWithCoordinators must then be called to supply Config and Static, which choose
 * the IMC or the standard tuning panel and decide whether anything can be edited. Each timer tick
 * reaches UIUpdater, which moves onto the UI thread, refreshes values, colors and button states,
 * and then calls populateCurrent for the tuning labels. Pressing Enter in the SP or CO box parses
 * the text and hands the number to the owner's WriteValue, and Dispose detaches from the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TunerCommBase;

namespace DVComm
{
    /// <summary>
    /// Faceplate for one loop. The owner's timer drives refreshes, and typed SP/CO values are
    /// written back through the owner.
    /// </summary>
    public class DVFacePlate : TunerCommBase.FacePlateBase
    {
        /// <summary>
        /// Source of every live value, the mode and state lists, the timer and the write path; only
        /// the Owner constructor sets it.
        /// </summary>
        public DVOPCComm owner;
        /// <summary>
        /// Config and Static stay null until LinkWithCoordinators assigns them; populateCurrent
        /// returns early while Static is null.
        /// </summary>
        TunerCommBase.ConfigData Config;
        TunerCommBase.StaticData Static;
        /// <summary>
        /// Each array is null when the owner has fewer than two entries of that kind, and each
        /// button's Tag holds the State or Mode it requests.
        /// </summary>
        Button[] stateButtons;
        Button[] modeButtons;
        private JalsaLia.FillBar fbPV;
        private JalsaLia.FillBar fbCO;
        private Label label2;
        private Label label1;
        private TunerCommBase.UIElements.touchTextBox txtCurCO;
        private TunerCommBase.UIElements.touchTextBox txtCurSP;
        private Label label3;
        private Label lblPVVal;
        private JalsaLia.FillBar fbSP;
        private Label label6;
        private Label label5;
        private Label label4;
        private PIDFaceplateBackground pidFaceplateBackground1;
        private Panel panel2;
        private IMCTuningDisplay imcTuningDisplay1;
        private Panel pnlStandard;
        internal Label lblCurF;
        private PictureBox pbCurF;
        internal Label lblCurD;
        internal Label lblCurP;
        private PictureBox pbCurP;
        internal Label lblCurAction;
        internal Label lblCurI;
        private PictureBox pbCurI;
        private Label label7;
        private PictureBox pbCurD;
        /// <summary>
        /// Set in LinkWithCoordinators from the current controller's showPID flag, and used there
        /// to pick which of the two overlaid panels is visible.
        /// </summary>
        bool IMC =false;
        /// <summary>
        /// Set after a successful Enter write, and cleared by any other key or by leaving the box.
        /// </summary>
        bool forceSPupdate = false;
        bool forceCOupdate = false;
        private IContainer components = null;

        /// <summary>
        /// Leaves owner unset, and nearly every handler dereferences owner, so the runtime path is
        /// the other constructor.
        /// </summary>
        public DVFacePlate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Owner must be non-null, because its Modes, States and synchTimer are read straight away;
        /// an empty list simply yields no buttons of that kind.
        /// </summary>
        public DVFacePlate(DVOPCComm Owner)
        {
            // Has to run first, since the background control it creates receives the counts and
            // the new buttons below.
            InitializeComponent();

            // Double buffering cuts flicker from the repaint on every timer tick.
            this.DoubleBuffered = true;

            owner = Owner ;

            // Holds the y just below the last mode button, or stays 0 when no mode buttons are
            // made.
            int newTop = 0 ;

            // The background is given the full counts, while at most four buttons of each kind are
            // created below.
            this.pidFaceplateBackground1.NumberOfCommands = owner.States.Count;
            this.pidFaceplateBackground1.NumberOfModes = owner.Modes.Count;

            // Mode buttons are capped at four and appear only when there are at least two modes.
            // With one mode, modeButtons stays null and the refresh loop skips it.
            int NumbCommands = owner.Modes.Count;
            if (NumbCommands > 4)
                NumbCommands = 4;

            if (NumbCommands > 1)
            {
                modeButtons = new Button[NumbCommands];
                for (int x = 0; x < NumbCommands; x++)
                {
                    // Only the first four modes get buttons, so any later mode cannot be requested
                    // from this faceplate.
                    TunerCommBase.Mode thisCMD = owner.Modes[x];
                    modeButtons[x] = new Button();
                    modeButtons[x].Text = thisCMD.Name;
                    // The Tag carries the Mode object itself, which ModeButton_Click and the
                    // refresh loop cast back.
                    modeButtons[x].Tag = thisCMD;
                    modeButtons[x].Size = new Size(100, 20);
                    // Each button is 20 px high with a 1 px gap, so y = 23 + 21x. Three modes give
                    // 23, 44, 65 and newTop = 86.
                    modeButtons[x].Location = new Point(165, 23 + (x * (20 + 1)));
                    modeButtons[x].Click += new EventHandler(ModeButton_Click);
                    this.pidFaceplateBackground1.Controls.Add(modeButtons[x]);
                }
                newTop = 23 + (NumbCommands * (20 + 1));
            }


            // The same cap and the same two-entry minimum apply to states, reusing NumbCommands.
            NumbCommands = owner.States.Count;
            if (NumbCommands > 4)
                NumbCommands = 4;

            if ( NumbCommands > 1)
            {
                stateButtons = new Button[NumbCommands];
                for (int x = 0; x < NumbCommands; x++)
                {
                    TunerCommBase.State thisCMD = owner.States[x];
                    stateButtons[x] = new Button();
                    stateButtons[x].Text = thisCMD.Name;
                    stateButtons[x].Tag = thisCMD;
                    stateButtons[x].Size = new Size(100, 20);
                    // State buttons start below the mode column. After three modes the first is at
                    // 86 + 23 = 109. With no mode buttons newTop is 0, so they start at 23.
                    stateButtons[x].Location = new Point(165, newTop + 23 + (x * (20 + 1)));
                    stateButtons[x].Click += new EventHandler(StateButton_Click);
                    this.pidFaceplateBackground1.Controls.Add(stateButtons[x]);
                }
            }

            // Refreshes run on the owner's timer rather than a Forms timer, so UIUpdater has to
            // marshal onto the UI thread.
            owner.synchTimer.Elapsed += new System.Timers.ElapsedEventHandler(synchTimer_Elapsed);
        }

        /// <summary>
        /// The tagged State goes to the owner's myRequestState delegate; the highlight changes only
        /// when a later tick sees that State's Enabled flag.
        /// </summary>
        void StateButton_Click(object sender, EventArgs e)
        {
            TunerCommBase.State requestedState = ((sender as Button).Tag as TunerCommBase.State);
            owner.myRequestState.Invoke(requestedState);
        }

        /// <summary>
        /// Modes are requested through RequestMode rather than a delegate, and the button colors
        /// follow on the next tick.
        /// </summary>
        void ModeButton_Click(object sender, EventArgs e)
        {
            owner.RequestMode(((sender as Button).Tag) as TunerCommBase.Mode);
        }

        /// <summary>
        /// Both arguments are passed as null because UIUpdater ignores its parameters.
        /// </summary>
        void synchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            UIUpdater(null, null);
        }

        public override void LinkWithCoordinators(TunerCommBase.ConfigData Config, TunerCommBase.StaticData Static , TunerCommBase.MFGInfo MFG)
        {
            this.Config = Config;
            this.Static = Static;

            this.pbCurP.BackgroundImage = Static.myPID.CurrentController.KcPic;
            this.pbCurI.BackgroundImage = Static.myPID.CurrentController.TauIPic;
            this.pbCurD.BackgroundImage = Static.myPID.CurrentController.TauDPic;
            // IMC controllers get the IMC display; otherwise the standard P/I/D panel is shown.
            IMC = !Static.myPID.CurrentController.showPID;

            this.pbCurF.Visible = IMC;
            this.lblCurF.Visible = IMC;

            this.pnlStandard.Visible = !IMC;

            imcTuningDisplay1.Visible = IMC;

            // Both panels fill panel2 at its origin and overlay each other; only one is visible at
            // a time.
            pnlStandard.Size = panel2.Size;
            pnlStandard.Location = new Point(0, 0);

            imcTuningDisplay1.Size = panel2.Size;
            imcTuningDisplay1.Location = new Point(0, 0);

            // Each box takes its header from the caption label beside it, so the touch entry shows
            // the same wording.
            txtCurCO.Touch = Config.Touch;
            txtCurCO.Header = label2.Text;

            txtCurSP.Touch = Config.Touch;
            txtCurSP.Header = label1.Text;

            //Show IMC Display
            if (IMC)
            {
                imcTuningDisplay1.Visible = IMC;
                imcTuningDisplay1.BringToFront();

                // The as cast yields null when TuningInfo is not an IMCParams instance.
                imcTuningDisplay1.LinkWithCoordinators(this, owner.LiveData.TuningInfo as JalsaLia.ControllerSpecification.pid.IMCParams);
            }

            this.BackColor = Config.DisplaySettings.opcBack;
            // Without tuning rights the whole faceplate, including the entry boxes and buttons, is
            // disabled.
            this.Enabled = Config.CanChangeTunings;
            // UIUpdater and the VisibleChanged handler reapply this same color set whenever the
            // background falls out of step with BackColor.
            this.pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);
        }

        /// <summary>
        /// Its parameters are unused, which lets the BeginInvoke repost call it with none.
        /// </summary>
        private void UIUpdater(object o, EventArgs e)
        {

            if (InvokeRequired)
            {
                // Timer callbacks arrive off the UI thread. BeginInvoke reposts this method
                // asynchronously, so the timer thread does not wait for the repaint.
                BeginInvoke(new EventHandler(UIUpdater));
            }
            else
            {

                // A focused box is not overwritten, so the operator's half-typed value survives
                // each tick.
                if (!this.txtCurSP.Focused)
                {
                    // SP uses the default ToString, while CO and PV below use the "F" format.
                    this.txtCurSP.Text = owner.SPValue.ToString();
                }

                if (!this.txtCurCO.Focused )
                {
                   
                        // "F" gives fixed-point output, e.g. 42.5 shows as "42.50".
                        this.txtCurCO.Text = owner.CVValue.ToString("F");
             
                }

                this.lblPVVal.Text = owner.PVValue.ToString("F");

                // Update CO Fill Bar
                if (owner.LiveData.COMin != this.fbCO.Min)
                    this.fbCO.Min = owner.LiveData.COMin;
                if (owner.LiveData.COMax != this.fbCO.Max)
                    this.fbCO.Max = owner.LiveData.COMax;
                this.fbCO.Value = owner.CVValue;

                // Update PV Fill Bar
                if (owner.LiveData.PVMin != this.fbPV.Min)
                    this.fbPV.Min = owner.LiveData.PVMin;
                if (owner.LiveData.PVMax != this.fbPV.Max)
                    this.fbPV.Max = owner.LiveData.PVMax;
                this.fbPV.Value = owner.PVValue;

                // Update SP Fill Bar
                if (owner.LiveData.PVMax != this.fbSP.Min)
                    this.fbSP.Min = owner.LiveData.PVMin;
                // The SP bar is scaled by the PV range so the SP and PV bars share one scale.
                if (owner.LiveData.PVMax != this.fbSP.Max)
                    this.fbSP.Max = owner.LiveData.PVMax;
                this.fbSP.Value = owner.SPValue;

                // Until LinkWithCoordinators supplies Config, this color sync is skipped and only
                // the check below runs.
                if ( Config  != null )
                {
                    if (this.BackColor != Config.DisplaySettings.opcBack)
                    {
                        this.BackColor = Config.DisplaySettings.opcBack;
                        this.pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);
                        this.pidFaceplateBackground1.BackColor = this.BackColor;
                        this.pidFaceplateBackground1.Invalidate();
                    }
                }

                // Repairs the background even when Config is null, using whatever BackColor the
                // faceplate currently has.
                if (pidFaceplateBackground1.BackColor != this.BackColor)
                    pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);

                // Runs on every tick after the values, so the tuning labels and their flash follow
                // the same timer.
                this.populateCurrent(null, null);

                try
                {
            

                    // The active mode or state shows green and has its button disabled, since it
                    // cannot be requested again. Without tuning rights every button is disabled.
                    if (modeButtons != null)
                        foreach (Button thisButton in modeButtons)
                        {
                            //This button is currently selected
                            if (Config.CanChangeTunings)
                                thisButton.Enabled = !(thisButton.Tag as TunerCommBase.Mode).Enabled;
                            else
                                thisButton.Enabled = false;

                            thisButton.BackColor = (thisButton.Tag as TunerCommBase.Mode).Enabled ? Color.LimeGreen : SystemColors.Control;
                        }

                    if (stateButtons != null)
                        foreach (Button thisButton in stateButtons)
                        {
                            if (Config.CanChangeTunings)
                                thisButton.Enabled = !(thisButton.Tag as TunerCommBase.State).Enabled;
                            else
                                thisButton.Enabled = false;

                            thisButton.BackColor = (thisButton.Tag as TunerCommBase.State).Enabled ? Color.LimeGreen : SystemColors.Control;
                        }
                }
                catch (Exception e1)
                {

                }


            }
        }

        /// <summary>
        /// Public and shaped like an EventHandler so it can be passed to Invoke and reused as an
        /// event handler.
        /// </summary>
        public void populateCurrent(object o, EventArgs e)
        {
            // Nothing is shown until LinkWithCoordinators has supplied Static.
            if (Static == null)
                return;

            if (this.lblCurP.InvokeRequired)
            {
                // Synchronous Invoke. From UIUpdater this branch is not taken, because that call
                // already runs on the UI thread.
                this.lblCurP.Invoke(new EventHandler(populateCurrent));

            }
            else
            {
                try
                {

                    // The current state's DisplayType picks the editable box; a type other than SP
                    // or CO leaves both boxes disabled.
                    TunerCommBase.StateType tagType = owner.CurrentState.DisplayType;

                    // Only the value the current state writes to can be edited; the other box is
                    // disabled.
                    txtCurCO.Enabled = tagType == TunerCommBase.StateType.CO;
                    txtCurSP.Enabled = tagType == TunerCommBase.StateType.SP;
                    fbSP.Enabled = tagType == TunerCommBase.StateType.SP;

                    // P is shown without its sign. Direction appears on the action label instead:
                    // ActionTerm 0 shows DirectName, anything else shows ReverseName.
                    string newLblP = Math.Abs(owner.LiveData.PTerm).ToString();
                    string newLblI = owner.LiveData.ITerm.ToString();
                    string newLblD = owner.LiveData.DTerm.ToString();
                    string newLblAction = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;

                    // Compared before the labels are assigned; after assignment the test would
                    // always be false. The labels start empty, so the first populate flashes.
                    bool changed = newLblP != this.lblCurP.Text || newLblI != this.lblCurI.Text || newLblD != this.lblCurD.Text || newLblAction != this.lblCurAction.Text;

                    this.lblCurP.Text = newLblP;
                    this.lblCurI.Text = newLblI;
                    this.lblCurD.Text = newLblD;
                    this.lblCurAction.Text = newLblAction;

                    if (changed)
                        pidFaceplateBackground1.Flash(250, 500);
                }
                catch (Exception e1)
                {

                }
            }
        }

        /// <summary>
        /// Triggers the same flash as a tuning change, regardless of whether any label differs.
        /// </summary>
        public void FlashMe()
        {
            this.pidFaceplateBackground1.Flash(250, 500);
        }

        /// <summary>
        /// Only Enter writes. float.TryParse uses the current culture, so with a period as the
        /// decimal separator "12.5" parses to 12.5 and is written to the tag for the current state
        /// and mode.
        /// </summary>
        private void txtCurSP_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter )
            {
                float curSP;
                if (float.TryParse(this.txtCurSP.Text , out curSP))
                {
                    // The target tag is looked up by the current state and the current mode's
                    // name. SP and CO use the same lookup and differ only in the tag passed to
                    // WriteValue.
                    string writeAddress = owner.CurrentState.WriteToTag[owner.CurrentMode.Name];
                    owner.WriteValue(writeAddress, curSP , "SP");
                    this.forceSPupdate = true;
                }
                else
                {
                    // Unparseable input is replaced by the live SP.
                    this.txtCurSP.Text = owner.SPValue.ToString();
                }
            }
            else
            {
                // Any other keystroke clears the flag, so it marks only the moment after an Enter
                // write.
                forceSPupdate = false;
            }

        }

        /// <summary>
        /// Leaving the box clears the flag as well.
        /// </summary>
        private void txtCurSP_Leave(object sender, EventArgs e)
        {
            this.forceSPupdate = false;
        }

        /// <summary>
        /// Follows the SP path. Because populateCurrent disables this box unless the current
        /// state's DisplayType is CO, typed values only reach this handler in a CO state.
        /// </summary>
        private void txtCurCO_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                float curCO;
                if (float.TryParse(this.txtCurCO.Text , out curCO))
                {
                    string writeAddress = owner.CurrentState.WriteToTag[owner.CurrentMode.Name];
                    owner.WriteValue(writeAddress, curCO, "CO");

                    forceCOupdate = true;
                }
                else
                {
                    // Unparseable input is replaced by the live output.
                    this.txtCurCO.Text = owner.CVValue.ToString("G4");
                }
            }
            else
            {
                // Any other keystroke clears the CO flag, as on the SP side.
                forceCOupdate = false;
            }
        }

        private void txtCurCO_Leave(object sender, EventArgs e)
        {
            this.forceCOupdate = false;
        }

        /// <summary>
        /// On becoming visible the background color is brought in line with BackColor straight away
        /// instead of waiting for the next tick.
        /// </summary>
        private void ABFacePlate_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (pidFaceplateBackground1.BackColor != this.BackColor)
                {
                    pidFaceplateBackground1.BackColor = this.BackColor;
                    this.pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);
                    this.pidFaceplateBackground1.Invalidate();
                }
            }
        }

        /// <summary>
        /// Removing the Elapsed handler stops the owner's timer from calling into a disposed
        /// control; a new delegate for the same target and method removes the one added in the
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (owner != null))
                owner.synchTimer.Elapsed -= new System.Timers.ElapsedEventHandler(synchTimer_Elapsed);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The "123456789" texts are replaced on the first tick, the 5 and 2
        /// counts on the background are overwritten by the Owner constructor, and
        /// LinkWithCoordinators resizes and moves pnlStandard and imcTuningDisplay1 to fill panel2.
        /// </summary>
        private void InitializeComponent()
        {
            this.pidFaceplateBackground1 = new PIDFaceplateBackground();
            this.label6 = new Label();
            this.fbCO = new JalsaLia.FillBar();
            this.label5 = new Label();
            this.label4 = new Label();
            this.fbSP = new JalsaLia.FillBar();
            this.fbPV = new JalsaLia.FillBar();
            this.label3 = new Label();
            this.label2 = new Label();
            this.txtCurSP = new TunerCommBase.UIElements.touchTextBox();
            this.lblPVVal = new Label();
            this.txtCurCO = new TunerCommBase.UIElements.touchTextBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.pnlStandard = new Panel();
            this.lblCurF = new Label();
            this.pbCurF = new PictureBox();
            this.lblCurD = new Label();
            this.lblCurP = new Label();
            this.pbCurP = new PictureBox();
            this.lblCurAction = new Label();
            this.lblCurI = new Label();
            this.pbCurI = new PictureBox();
            this.label7 = new Label();
            this.pbCurD = new PictureBox();
            this.imcTuningDisplay1 = new IMCTuningDisplay();
            this.pidFaceplateBackground1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlStandard.SuspendLayout();
            ((ISupportInitialize)(this.pbCurF)).BeginInit();
            ((ISupportInitialize)(this.pbCurP)).BeginInit();
            ((ISupportInitialize)(this.pbCurI)).BeginInit();
            ((ISupportInitialize)(this.pbCurD)).BeginInit();
            this.SuspendLayout();
            // 
            // pidFaceplateBackground1
            // 
            this.pidFaceplateBackground1.Controls.Add(this.panel2);
            this.pidFaceplateBackground1.Controls.Add(this.label6);
            this.pidFaceplateBackground1.Controls.Add(this.fbCO);
            this.pidFaceplateBackground1.Controls.Add(this.label5);
            this.pidFaceplateBackground1.Controls.Add(this.label4);
            this.pidFaceplateBackground1.Controls.Add(this.fbSP);
            this.pidFaceplateBackground1.Controls.Add(this.fbPV);
            this.pidFaceplateBackground1.Controls.Add(this.label3);
            this.pidFaceplateBackground1.Controls.Add(this.label2);
            this.pidFaceplateBackground1.Controls.Add(this.txtCurSP);
            this.pidFaceplateBackground1.Controls.Add(this.lblPVVal);
            this.pidFaceplateBackground1.Controls.Add(this.txtCurCO);
            this.pidFaceplateBackground1.Controls.Add(this.label1);
            this.pidFaceplateBackground1.Dock = DockStyle.Fill;
            this.pidFaceplateBackground1.Location = new Point(0, 0);
            this.pidFaceplateBackground1.Name = "pidFaceplateBackground1";
            this.pidFaceplateBackground1.NumberOfCommands = 5;
            this.pidFaceplateBackground1.NumberOfModes = 2;
            this.pidFaceplateBackground1.Size = new Size(284, 444);
            this.pidFaceplateBackground1.TabIndex = 37;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new Point(104, 35);
            this.label6.Name = "label6";
            this.label6.Size = new Size(26, 16);
            this.label6.TabIndex = 136;
            this.label6.Text = "SP";
            this.label6.SendToBack();
            // 
            // fbCO
            // 
            this.fbCO.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.fbCO.BackColorGradiant1 = Color.LightGray;
            this.fbCO.BackColorGradiant2 = Color.White;
            this.fbCO.ForeColorGradiant1 = Color.DarkBlue;
            this.fbCO.ForeColorGradiant2 = Color.LightBlue;
            this.fbCO.Location = new Point(31, 53);
            this.fbCO.MakeArrow = false;
            this.fbCO.Max = 100D;
            this.fbCO.Min = 0D;
            this.fbCO.Name = "fbCO";
            this.fbCO.Orientation = Orientation.Vertical;
            this.fbCO.Size = new Size(33, 160);
            this.fbCO.TabIndex = 19;
            this.fbCO.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.fbCO.UseGradiantBrush = true;
            this.fbCO.Value = 75D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new Point(70, 35);
            this.label5.Name = "label5";
            this.label5.Size = new Size(26, 16);
            this.label5.TabIndex = 135;
            this.label5.Text = "PV";
            this.label5.SendToBack();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(35, 35);
            this.label4.Name = "label4";
            this.label4.Size = new Size(27, 16);
            this.label4.TabIndex = 134;
            this.label4.Text = "CO";
            // 
            // fbSP
            // 
            this.fbSP.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.fbSP.BackColorGradiant1 = Color.LightGray;
            this.fbSP.BackColorGradiant2 = Color.White;
            this.fbSP.ForeColorGradiant1 = Color.DarkBlue;
            this.fbSP.ForeColorGradiant2 = Color.LightBlue;
            this.fbSP.Location = new Point(101, 53);
            this.fbSP.MakeArrow = true;
            this.fbSP.Max = 100D;
            this.fbSP.Min = 0D;
            this.fbSP.Name = "fbSP";
            this.fbSP.Orientation = Orientation.Vertical;
            this.fbSP.Size = new Size(33, 160);
            this.fbSP.TabIndex = 25;
            this.fbSP.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.fbSP.UseGradiantBrush = true;
            this.fbSP.Value = 50D;
            // 
            // fbPV
            // 
            this.fbPV.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.fbPV.BackColorGradiant1 = Color.LightGray;
            this.fbPV.BackColorGradiant2 = Color.White;
            this.fbPV.ForeColorGradiant1 = Color.DarkBlue;
            this.fbPV.ForeColorGradiant2 = Color.LightBlue;
            this.fbPV.Location = new Point(66, 53);
            this.fbPV.MakeArrow = false;
            this.fbPV.Max = 100D;
            this.fbPV.Min = 0D;
            this.fbPV.Name = "fbPV";
            this.fbPV.Orientation = Orientation.Vertical;
            this.fbPV.Size = new Size(33, 160);
            this.fbPV.TabIndex = 20;
            this.fbPV.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.fbPV.UseGradiantBrush = true;
            this.fbPV.Value = 50D;
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new Point(45, 247);
            this.label3.Name = "label3";
            this.label3.Size = new Size(109, 13);
            this.label3.TabIndex = 23;
            this.label3.Text = "Process Variable (PV)";
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new Point(44, 227);
            this.label2.Name = "label2";
            this.label2.Size = new Size(110, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Controller Output (CO)";
            // 
            // txtCurSP
            // 
            this.txtCurSP.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txtCurSP.Location = new Point(170, 267);
            this.txtCurSP.Name = "txtCurSP";
            this.txtCurSP.Size = new Size(67, 20);
            this.txtCurSP.TabIndex = 13;
            this.txtCurSP.Text = "123456789";
            this.txtCurSP.KeyPress += new KeyPressEventHandler(this.txtCurSP_KeyPress);
            this.txtCurSP.Leave += new EventHandler(this.txtCurSP_Leave);
            // 
            // lblPVVal
            // 
            this.lblPVVal.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblPVVal.BorderStyle = BorderStyle.FixedSingle;
            this.lblPVVal.Location = new Point(170, 246);
            this.lblPVVal.Name = "lblPVVal";
            this.lblPVVal.Size = new Size(67, 19);
            this.lblPVVal.TabIndex = 24;
            this.lblPVVal.Text = "123456789";
            this.lblPVVal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtCurCO
            // 
            this.txtCurCO.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.txtCurCO.Location = new Point(170, 224);
            this.txtCurCO.Name = "txtCurCO";
            this.txtCurCO.Size = new Size(67, 20);
            this.txtCurCO.TabIndex = 14;
            this.txtCurCO.Text = "123456789";
            this.txtCurCO.KeyPress += new KeyPressEventHandler(this.txtCurCO_KeyPress);
            this.txtCurCO.Leave += new EventHandler(this.txtCurCO_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new Point(81, 270);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Set Point (SP)";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.imcTuningDisplay1);
            this.panel2.Controls.Add(this.pnlStandard);
            this.panel2.Location = new Point(14, 316);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(252, 114);
            this.panel2.TabIndex = 149;
            // 
            // pnlStandard
            // 
            this.pnlStandard.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlStandard.BackColor = Color.Transparent;
            this.pnlStandard.Controls.Add(this.lblCurF);
            this.pnlStandard.Controls.Add(this.pbCurF);
            this.pnlStandard.Controls.Add(this.lblCurD);
            this.pnlStandard.Controls.Add(this.lblCurP);
            this.pnlStandard.Controls.Add(this.pbCurP);
            this.pnlStandard.Controls.Add(this.lblCurAction);
            this.pnlStandard.Controls.Add(this.lblCurI);
            this.pnlStandard.Controls.Add(this.pbCurI);
            this.pnlStandard.Controls.Add(this.label7);
            this.pnlStandard.Controls.Add(this.pbCurD);
            this.pnlStandard.Location = new Point(0, 0);
            this.pnlStandard.Name = "pnlStandard";
            this.pnlStandard.Size = new Size(20, 20);
            this.pnlStandard.TabIndex = 138;
            // 
            // lblCurF
            // 
            this.lblCurF.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblCurF.BackColor = SystemColors.Control;
            this.lblCurF.BorderStyle = BorderStyle.FixedSingle;
            this.lblCurF.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurF.Location = new Point(135, 8);
            this.lblCurF.Name = "lblCurF";
            this.lblCurF.Size = new Size(86, 20);
            this.lblCurF.TabIndex = 147;
            this.lblCurF.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbCurF
            // 
            this.pbCurF.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbCurF.Location = new Point(31, 8);
            this.pbCurF.Name = "pbCurF";
            this.pbCurF.Size = new Size(91, 20);
            this.pbCurF.TabIndex = 148;
            this.pbCurF.TabStop = false;
            // 
            // lblCurD
            // 
            this.lblCurD.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblCurD.BackColor = SystemColors.Control;
            this.lblCurD.BorderStyle = BorderStyle.FixedSingle;
            this.lblCurD.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurD.Location = new Point(135, -17);
            this.lblCurD.Name = "lblCurD";
            this.lblCurD.Size = new Size(86, 20);
            this.lblCurD.TabIndex = 141;
            this.lblCurD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCurP
            // 
            this.lblCurP.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblCurP.BackColor = SystemColors.Control;
            this.lblCurP.BorderStyle = BorderStyle.FixedSingle;
            this.lblCurP.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurP.Location = new Point(135, -67);
            this.lblCurP.Name = "lblCurP";
            this.lblCurP.Size = new Size(86, 20);
            this.lblCurP.TabIndex = 140;
            this.lblCurP.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbCurP
            // 
            this.pbCurP.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbCurP.Location = new Point(31, -69);
            this.pbCurP.Name = "pbCurP";
            this.pbCurP.Size = new Size(91, 20);
            this.pbCurP.TabIndex = 142;
            this.pbCurP.TabStop = false;
            // 
            // lblCurAction
            // 
            this.lblCurAction.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblCurAction.BackColor = SystemColors.Control;
            this.lblCurAction.BorderStyle = BorderStyle.FixedSingle;
            this.lblCurAction.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurAction.Location = new Point(135, -92);
            this.lblCurAction.Name = "lblCurAction";
            this.lblCurAction.Size = new Size(86, 20);
            this.lblCurAction.TabIndex = 145;
            this.lblCurAction.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCurI
            // 
            this.lblCurI.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblCurI.BackColor = SystemColors.Control;
            this.lblCurI.BorderStyle = BorderStyle.FixedSingle;
            this.lblCurI.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCurI.Location = new Point(135, -42);
            this.lblCurI.Name = "lblCurI";
            this.lblCurI.Size = new Size(86, 20);
            this.lblCurI.TabIndex = 139;
            this.lblCurI.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbCurI
            // 
            this.pbCurI.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbCurI.Location = new Point(31, -43);
            this.pbCurI.Name = "pbCurI";
            this.pbCurI.Size = new Size(91, 20);
            this.pbCurI.TabIndex = 143;
            this.pbCurI.TabStop = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new Point(58, -89);
            this.label7.Name = "label7";
            this.label7.Size = new Size(37, 13);
            this.label7.TabIndex = 146;
            this.label7.Text = "Action";
            // 
            // pbCurD
            // 
            this.pbCurD.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbCurD.Location = new Point(31, -17);
            this.pbCurD.Name = "pbCurD";
            this.pbCurD.Size = new Size(91, 20);
            this.pbCurD.TabIndex = 144;
            this.pbCurD.TabStop = false;
            // 
            // imcTuningDisplay1
            // 
            this.imcTuningDisplay1.BackColor = Color.Transparent;
            this.imcTuningDisplay1.Location = new Point(27, 12);
            this.imcTuningDisplay1.Name = "imcTuningDisplay1";
            this.imcTuningDisplay1.Size = new Size(271, 162);
            this.imcTuningDisplay1.TabIndex = 141;
            // 
            // DVFacePlate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pidFaceplateBackground1);
            this.Name = "ABFacePlate";
            this.Size = new Size(284, 444);
            this.VisibleChanged += new EventHandler(this.ABFacePlate_VisibleChanged);
            this.pidFaceplateBackground1.ResumeLayout(false);
            this.pidFaceplateBackground1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlStandard.ResumeLayout(false);
            this.pnlStandard.PerformLayout();
            ((ISupportInitialize)(this.pbCurF)).EndInit();
            ((ISupportInitialize)(this.pbCurP)).EndInit();
            ((ISupportInitialize)(this.pbCurI)).EndInit();
            ((ISupportInitialize)(this.pbCurD)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
