/*
 * Implements a WinForms faceplate for one PID loop. It shows controller output, process variable
 * and setpoint as fill bars and text, along with the tuning terms, and offers buttons that request
 * a mode or state change from the owner. The Owner constructor builds the buttons and subscribes
 * to the owner's synchTimer. On each tick UIUpdater moves to the UI thread, refreshes values,
 * ranges, colours and button states, then calls populateCurrent for the tuning terms.
 * LinkWithCoordinators supplies Config and Static; until it runs, the config and tuning parts of a
 * tick are skipped or fail quietly. Pressing Enter in the SP or CO box parses the text and writes
 * it through owner.WriteValue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TunerCommBase.Interfaces;
using CalroDor_Logging;

namespace TunerCommBase
{
    public class GenericFacePlate : FacePlateBase
    {
        private static readonly ILogger log = new Logger(typeof(GenericFacePlate));
        /// <summary>
        /// Supplies the states, modes, live values, timer and write path used throughout. Only the
        /// Owner constructor sets it, so it is null after the parameterless constructor.
        /// </summary>
        public IFacePlateOwner owner;

        /// <summary>
        /// Set only in LinkWithCoordinators from showPID. It selects which of the two tuning panels
        /// is visible.
        /// </summary>
        bool IMC = false;
        /// <summary>
        /// Config and Static stay null until LinkWithCoordinators runs. populateCurrent tests
        /// Static and UIUpdater tests Config before using them.
        /// </summary>
        private ConfigData Config;
        private StaticData Static;

        /// <summary>
        /// Each array stays null when its owner list has one entry or none. UIUpdater checks for
        /// null before looping over it.
        /// </summary>
        private Button[] stateButtons;
        private Button[] modeButtons;

        /// <summary>
        /// The Tag holds the State object assigned in the constructor. The button's colour and
        /// enabled flag change only on a later tick, once that state's Enabled flag reflects the
        /// request.
        /// </summary>
        private void StateButton_Click(object sender, EventArgs e)
        {
            owner.myRequestState((State)((Button)sender).Tag);
        }

        /// <summary>
        /// This is the mode counterpart of StateButton_Click: the Tag holds the Mode set in the
        /// constructor, and the request goes to owner.RequestMode.
        /// </summary>
        private void ModeButton_Click(object sender, EventArgs e)
        {
            owner.RequestMode((Mode)((Button)sender).Tag);
        }

        /// <summary>
        /// Set true after a successful Enter write in the matching box, and false on any other key
        /// press or when the box loses focus.
        /// </summary>
        bool forceSPupdate = false;
        bool forceCOupdate = false;

        /// <summary>
        /// This constructor leaves owner null and builds no buttons. It also never subscribes to
        /// the timer.
        /// </summary>
        public GenericFacePlate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run first, because the buttons are added to
        /// pidFaceplateBackground1, which it creates. Double buffering reduces flicker when the
        /// bars repaint on every tick.
        /// </summary>
        public GenericFacePlate(IFacePlateOwner Owner)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            owner = Owner;
            // This is the vertical offset for the state buttons. It stays 0 when no mode buttons
            // are built.
            int extraAmt = 0;

            // The background receives the full counts, even though the buttons are capped at four.
            pidFaceplateBackground1.NumberOfCommands = owner.States.Count;
            pidFaceplateBackground1.NumberOfModes = owner.Modes.Count;

            // At most four mode buttons are built. With one mode or none, no buttons are built and
            // modeButtons stays null.
            int c = owner.Modes.Count;
            if (c > 4) c = 4;
            if (c > 1)
            {
                modeButtons = new Button[c];

                for (int i = 0; i < c; i++)
                {
                    Mode m = owner.Modes[i];
                    modeButtons[i] = new Button();
                    modeButtons[i].Text = m.Name;
                    modeButtons[i].Tag = m;
                    modeButtons[i].Size = new Size(100, 20);

                    // Each button is 20 px high on a 21 px pitch, starting at y = 23.
                    modeButtons[i].Location = new Point(165, 23 + (i * 21));
                    modeButtons[i].Click += new EventHandler(ModeButton_Click);

                    pidFaceplateBackground1.Controls.Add(modeButtons[i]);
                }
                // This is where the state buttons begin. With 3 modes, extraAmt = 23 + 63 = 86, so
                // the first state button sits at y = 109; without mode buttons it sits at 23.
                extraAmt = 23 + (c * 21);
            }

            // c is reused for the states, with the same cap of four and the same rule that a
            // single state gets no button.
            c = owner.States.Count;
            if (c > 4) c = 4;
            if (c > 1)
            {
                stateButtons = new Button[c];

                for (int i = 0; i < c; i++)
                {
                    State s = owner.States[i];
                    stateButtons[i] = new Button();
                    stateButtons[i].Text = s.Name;
                    stateButtons[i].Tag = s;
                    stateButtons[i].Size = new Size(100, 20);

                    // With no mode buttons, the second state button (i = 1) lands at y = 0 + 23 +
                    // 21 = 44.
                    stateButtons[i].Location = new Point(165, extraAmt + 23 + (i * 21));
                    stateButtons[i].Click += new EventHandler(StateButton_Click);

                    pidFaceplateBackground1.Controls.Add(stateButtons[i]);
                }
            }


            // The handler runs on the timer's thread, so UIUpdater has to marshal onto the UI
            // thread.
            owner.synchTimer.Elapsed += synchTimer_Elapsed;
        }

        /// <summary>
        /// sender and the elapsed arguments are ignored; each tick simply triggers a full refresh.
        /// </summary>
        void synchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
                UIUpdater(null, null);
        }

        /// <summary>
        /// Must be called after construction and before populateCurrent can show anything. The
        /// P/I/D images come from Static.myPID.CurrentController, while the signal label texts come
        /// from Config.myMFGInfo.
        /// </summary>
        public override void LinkWithCoordinators(ConfigData Config, StaticData Static, MFGInfo MFG)
        {
            this.Config = Config;
            this.Static = Static;

            pbCurP.BackgroundImage = Static.myPID.CurrentController.KcPic;
            pbCurI.BackgroundImage = Static.myPID.CurrentController.TauIPic;
            pbCurD.BackgroundImage = Static.myPID.CurrentController.TauDPic;


            // A long name "Flow" with short name "F1" gives "Flow [F1] ", trailing space included.
            // These texts are copied into the text box headers below, so they must be set first.
            lbl_CO.Text = Config.myMFGInfo.COLongName + " [" + Config.myMFGInfo.COShortName+"] ";
            lbl_PV.Text = Config.myMFGInfo.PVLongName + " [" + Config.myMFGInfo.PVShortName+"] ";
            lbl_SP.Text = Config.myMFGInfo.SPLongName + " [" + Config.myMFGInfo.SPShortName + "] ";


            // A controller that does not show PID values gets the IMC display and the F row in
            // place of the standard P/I/D panel.
            IMC = !Static.myPID.CurrentController.showPID;

            // With showPID false, IMC is true: the F image and label show, pnlStandard hides and
            // the IMC display shows.
            pbCurF.Visible = IMC;
            lblCurF.Visible = IMC;

            pnlStandard.Visible = !IMC;
            imcTuningDisplay1.Visible = IMC;

            // pnlStandard is 20 px high in the designer, so its bottom-anchored children sit at
            // negative Y. Growing it to panel2's 114 px moves them down by 94; for example,
            // lblCurP goes from -67 to 27.
            pnlStandard.Size = panel2.Size;
            pnlStandard.Location = new Point(0, 0);

            imcTuningDisplay1.Size = panel2.Size;
            imcTuningDisplay1.Location = new Point(0, 0);

            txtCurCO.Touch = Config.Touch;
            txtCurCO.Header = lbl_CO.Text;
            txtCurSP.Touch = Config.Touch;
            txtCurSP.Header = lbl_SP.Text;

            if (IMC)
            {
                // Visible was already set from IMC above. BringToFront keeps the IMC display above
                // pnlStandard, since both share panel2 at (0, 0).
                imcTuningDisplay1.Visible = IMC;
                imcTuningDisplay1.BringToFront();
                // When IMC is set, TuningInfo must be an IMCParams, or this cast throws.
                imcTuningDisplay1.LinkWithCoordinators(this, (JalsaLia.ControllerSpecification.pid.IMCParams)owner.LiveData.TuningInfo);
            }

            // SetColors is called after BackColor is assigned so the background picks up the new
            // colour.
            this.BackColor = Config.DisplaySettings.opcBack;
            
            // Without CanChangeTunings the whole faceplate is disabled, and UIUpdater also keeps
            // every button disabled.
            this.Enabled = Config.CanChangeTunings;
            pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);  
        }
        /// <summary>
        /// Runs on the owner's timer thread as well as the UI thread. Off the UI thread it
        /// re-queues itself with BeginInvoke, so the timer never waits for the UI.
        /// </summary>
        private void UIUpdater(object o, EventArgs e)
        {
            // On the timer thread, BeginInvoke only posts the call and returns. The UI-thread
            // branch below then does all the work on the next message-loop pass.
            if (this.InvokeRequired)
            {
                {
                    this.BeginInvoke(new EventHandler(UIUpdater));
                }
            }
            else
            {
                // A box that has focus is left alone, so a value the operator is typing is not
                // replaced on every tick.
                if (!txtCurSP.Focused)
                {
                    // SP uses default formatting, while CO and PV use the fixed-point "F" format.
                    txtCurSP.Text = owner.SPValue.ToString();
                }
                if (!txtCurCO.Focused)
                {
                    txtCurCO.Text = owner.CVValue.ToString("F");
                }
                lblPVVal.Text = owner.PVValue.ToString("F");

                // Min and Max are assigned only when the live limits differ from the bar's current
                // ones.
                if (owner.LiveData.COMin != fbCO.Min) fbCO.Min = (double)owner.LiveData.COMin;
                if (owner.LiveData.COMax != fbCO.Max) fbCO.Max = (double)owner.LiveData.COMax;
                fbCO.Value = (double)owner.CVValue;

                if (owner.LiveData.PVMin != fbPV.Min) fbPV.Min = (double)owner.LiveData.PVMin;
                if (owner.LiveData.PVMax != fbPV.Max) fbPV.Max = (double)owner.LiveData.PVMax;
                fbPV.Value = (double)owner.PVValue;

                // The SP bar uses the PV range rather than a range of its own, so the setpoint and
                // measured bars share one scale.
                if (owner.LiveData.PVMin != fbSP.Min) fbSP.Min = (double)owner.LiveData.PVMin;
                if (owner.LiveData.PVMax != fbSP.Max) fbSP.Max = (double)owner.LiveData.PVMax;
                fbSP.Value = (double)owner.SPValue;

                // Before linking, Config is null and the colour sync is skipped. The colour
                // follows later changes to opcBack, checked on every tick.
                if (Config != null)
                {
                    if (this.BackColor != Config.DisplaySettings.opcBack)
                    {
                        this.BackColor = Config.DisplaySettings.opcBack;
                        pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);
                        pidFaceplateBackground1.BackColor = this.BackColor;
                        pidFaceplateBackground1.Invalidate();
  
                    }
                }

                // This covers the case where the background's BackColor drifted while this
                // control's BackColor did not change.
                if (pidFaceplateBackground1.BackColor != this.BackColor) pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);

                
                // This call is already on the UI thread, so populateCurrent's own Invoke branch is
                // not taken from here.
                populateCurrent(null, null);

                // Any exception in the button loops is swallowed. The values and bars above have
                // already been updated for this tick.
                try
                {
                    if (modeButtons != null)
                    {
                        foreach (Button btn in modeButtons)
                        {

                            // A button is enabled only when its mode is not already active and
                            // tunings may be changed. The active one is shown green.
                            if (Config.CanChangeTunings) btn.Enabled = !((Mode)btn.Tag).Enabled;
                            else btn.Enabled = false;
                            btn.BackColor = ((Mode)btn.Tag).Enabled ? Color.LimeGreen : SystemColors.Control;
                        }
                    }

                    if (stateButtons != null)
                    {
                        foreach (Button btn in stateButtons)
                        {

                            // This follows the same rule as the mode buttons, applied to states.
                            if (Config.CanChangeTunings) btn.Enabled = !((State)btn.Tag).Enabled;
                            else btn.Enabled = false;
                            btn.BackColor = ((State)btn.Tag).Enabled ? Color.LimeGreen : SystemColors.Control;
                        }
                    }
                }
                catch { }
            }
        }
        
        /// <summary>
        /// Public, and may be called from any thread. Off the UI thread it uses synchronous Invoke,
        /// so the caller blocks until the UI thread has run it, unlike UIUpdater's BeginInvoke.
        /// </summary>
        public void populateCurrent(object o, EventArgs e)
        {
            // Returns until LinkWithCoordinators has set Static, because timer ticks can arrive
            // before the faceplate is linked.
            if (Static == null) return;

            if (lblCurP.InvokeRequired)
            {
                lblCurP.Invoke(new EventHandler(populateCurrent));
            }
            else
            {
                try
                {

                    StateType displayType = owner.CurrentState.DisplayType;
                    // CO can be edited only in MANUAL, and SP only in AUTO. Any other state type
                    // disables both boxes.
                    txtCurCO.Enabled = displayType == StateType.MANUAL;
                    txtCurSP.Enabled = displayType == StateType.AUTO;

                    fbSP.Enabled = displayType == StateType.AUTO;

                    // Only the magnitude is shown, so a change in sign alone does not alter the
                    // text or trigger a flash. The direction is shown by lblCurAction instead.
                    string sP = Math.Abs((owner.LiveData.PTerm)).ToString();
                    string sI = owner.LiveData.ITerm.ToString();
                    string sD = owner.LiveData.DTerm.ToString();
                    // An ActionTerm of 0 shows DirectName, and any other value shows ReverseName.
                    string sAct = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                    // Compares the new strings with the text still on the labels, so this must
                    // come before the labels are written. The designer gives lblCurP no text, so
                    // the first populate always flashes.
                    bool flash = ((sP != lblCurP.Text) || (sI != lblCurI.Text) || (sD != lblCurD.Text) || (sAct != lblCurAction.Text));
                    lblCurP.Text = sP;
                    lblCurI.Text = sI;
                    lblCurD.Text = sD;

                    lblCurAction.Text = sAct;

                    // Without PropertyInfo the unit labels keep their previous text, which is
                    // empty from the designer.
                    if (owner.LiveData.PropertyInfo != null)
                    {
                        lbl_SPUnits.Text = owner.LiveData.PropertyInfo.SPUnits;
                        lbl_COUnits.Text = owner.LiveData.PropertyInfo.COUnits;
                        lbl_PVUnits.Text = owner.LiveData.PropertyInfo.PVUnits;
                    }
                    if (IMC)
                    {

                    }

                    // Errors from the owner's data in this block are caught and ignored, so a
                    // failing tick leaves the labels partly updated and does not flash.
                    if (flash) pidFaceplateBackground1.Flash(250, 500);

                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Flashes unconditionally, with the same arguments populateCurrent uses when a term
        /// changes.
        /// </summary>
        public void FlashMe()
        {
            pidFaceplateBackground1.Flash(250, 500);
        }

        /// <summary>
        /// (char)13 is the carriage return sent by Enter. float.TryParse uses the current culture,
        /// so "1,5" and "1.5" may parse differently by locale.
        /// </summary>
        private void txtCurSP_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter submits the value. Any other key clears the force flag.
            if (e.KeyChar == (char)13)
            {
                float newVal;
                if (float.TryParse(txtCurSP.Text, out newVal))
                {
                    // The tag written is chosen by the current state's WriteToTag, keyed by the
                    // current mode's name.
                    string writeThis = owner.CurrentState.WriteToTag[owner.CurrentMode.Name];
                    // The "SP" argument labels the write for the owner. The CO handler passes "CO"
                    // to the same call.
                    owner.WriteValue(writeThis, (object)newVal, "SP");
                   forceSPupdate = true;
                }
                else
                {
                    // Text that does not parse is replaced with the live setpoint.
                    txtCurSP.Text = owner.SPValue.ToString();
                }
            }
            else
            {
                forceSPupdate = false;
            }
        }

        private void txtCurSP_Leave(object sender, EventArgs e)
        {
            forceSPupdate = false; ;
        }

        /// <summary>
        /// The target tag comes from the same WriteToTag lookup as the SP box. populateCurrent
        /// enables only one of the two boxes for a given state type.
        /// </summary>
        private void txtCurCO_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                float newVal;
                if (float.TryParse(txtCurCO.Text, out newVal))
                {
                    string writeThis = owner.CurrentState.WriteToTag[owner.CurrentMode.Name];
                    owner.WriteValue(writeThis, (object)newVal, "CO");
                    forceCOupdate = true;
                }
                else
                {
                    // The restore uses "G4", four significant digits, so 123.456 shows as "123.5"
                    // here but as "123.46" after the next tick's "F" format, once the box loses
                    // focus.
                    txtCurCO.Text = owner.CVValue.ToString("G4");
                }

            }
            else
            {
                forceCOupdate = false;
            }
        }

        private void txtCurCO_Leave(object sender, EventArgs e)
        {
            forceCOupdate = false;
        }

        /// <summary>
        /// Wired to VisibleChanged in InitializeComponent. Only showing the control triggers the
        /// sync, not hiding it.
        /// </summary>
        private void ABFacePlate_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // The background colour is synced again each time the faceplate is shown, in case
                // BackColor changed while it was hidden.
                if (pidFaceplateBackground1.BackColor != this.BackColor)
                {
                    pidFaceplateBackground1.BackColor = this.BackColor;
                    pidFaceplateBackground1.SetColors(this.BackColor, Color.Yellow, this.BackColor);
                    pidFaceplateBackground1.Invalidate();
                }
            }
        }


        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timer's event list holds a reference to this control. Without unsubscribing,
            // ticks would keep calling UIUpdater on a disposed faceplate. Plates built without an
            // owner never subscribed, so they skip this.
            if (disposing && (owner != null))
                owner.synchTimer.Elapsed -= synchTimer_Elapsed;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        private JalsaLia.FillBar fbPV;
        private JalsaLia.FillBar fbCO;
        private System.Windows.Forms.Label lbl_CO;
        private System.Windows.Forms.Label lbl_SP;
        private TunerCommBase.UIElements.touchTextBox txtCurCO;
        private TunerCommBase.UIElements.touchTextBox txtCurSP;
        private System.Windows.Forms.Label lbl_PV;
        private System.Windows.Forms.Label lblPVVal;
        private JalsaLia.FillBar fbSP;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private TunerCommBase.PIDFaceplateBackground pidFaceplateBackground1;
        private System.Windows.Forms.Panel panel2;
        private TunerCommBase.IMCTuningDisplay imcTuningDisplay1;
        private System.Windows.Forms.Panel pnlStandard;
        internal System.Windows.Forms.Label lblCurF;
        private System.Windows.Forms.PictureBox pbCurF;
        internal System.Windows.Forms.Label lblCurD;
        internal System.Windows.Forms.Label lblCurP;
        private System.Windows.Forms.PictureBox pbCurP;
        internal System.Windows.Forms.Label lblCurAction;
        internal System.Windows.Forms.Label lblCurI;
        private System.Windows.Forms.PictureBox pbCurI;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pbCurD;
        private System.Windows.Forms.Label lbl_SPUnits;
        private System.Windows.Forms.Label lbl_PVUnits;
        private System.Windows.Forms.Label lbl_COUnits;

        /// <summary>
        /// Designer layout. NumberOfCommands 5 and NumberOfModes 2 are overwritten by the Owner
        /// constructor, lblPVVal's placeholder text is replaced on the first tick, and
        /// pnlStandard's 20 px size is replaced in LinkWithCoordinators.
        /// </summary>
        private void InitializeComponent()
        {
            this.pidFaceplateBackground1 = new TunerCommBase.PIDFaceplateBackground();
            this.lbl_SPUnits = new System.Windows.Forms.Label();
            this.lbl_PVUnits = new System.Windows.Forms.Label();
            this.lbl_COUnits = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.imcTuningDisplay1 = new TunerCommBase.IMCTuningDisplay();
            this.pnlStandard = new System.Windows.Forms.Panel();
            this.lblCurF = new System.Windows.Forms.Label();
            this.pbCurF = new System.Windows.Forms.PictureBox();
            this.lblCurD = new System.Windows.Forms.Label();
            this.lblCurP = new System.Windows.Forms.Label();
            this.pbCurP = new System.Windows.Forms.PictureBox();
            this.lblCurAction = new System.Windows.Forms.Label();
            this.lblCurI = new System.Windows.Forms.Label();
            this.pbCurI = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pbCurD = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.fbCO = new JalsaLia.FillBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.fbSP = new JalsaLia.FillBar();
            this.fbPV = new JalsaLia.FillBar();
            this.lbl_PV = new System.Windows.Forms.Label();
            this.lbl_CO = new System.Windows.Forms.Label();
            this.txtCurSP = new TunerCommBase.UIElements.touchTextBox();
            this.lblPVVal = new System.Windows.Forms.Label();
            this.txtCurCO = new TunerCommBase.UIElements.touchTextBox();
            this.lbl_SP = new System.Windows.Forms.Label();
            this.pidFaceplateBackground1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlStandard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurD)).BeginInit();
            this.SuspendLayout();
            // 
            // pidFaceplateBackground1
            // 
            this.pidFaceplateBackground1.Controls.Add(this.lbl_SPUnits);
            this.pidFaceplateBackground1.Controls.Add(this.lbl_PVUnits);
            this.pidFaceplateBackground1.Controls.Add(this.lbl_COUnits);
            this.pidFaceplateBackground1.Controls.Add(this.panel2);
            this.pidFaceplateBackground1.Controls.Add(this.label6);
            this.pidFaceplateBackground1.Controls.Add(this.fbCO);
            this.pidFaceplateBackground1.Controls.Add(this.label5);
            this.pidFaceplateBackground1.Controls.Add(this.label4);
            this.pidFaceplateBackground1.Controls.Add(this.fbSP);
            this.pidFaceplateBackground1.Controls.Add(this.fbPV);
            this.pidFaceplateBackground1.Controls.Add(this.lbl_PV);
            this.pidFaceplateBackground1.Controls.Add(this.lbl_CO);
            this.pidFaceplateBackground1.Controls.Add(this.txtCurSP);
            this.pidFaceplateBackground1.Controls.Add(this.lblPVVal);
            this.pidFaceplateBackground1.Controls.Add(this.txtCurCO);
            this.pidFaceplateBackground1.Controls.Add(this.lbl_SP);
            this.pidFaceplateBackground1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pidFaceplateBackground1.Location = new System.Drawing.Point(0, 0);
            this.pidFaceplateBackground1.Name = "pidFaceplateBackground1";
            this.pidFaceplateBackground1.NumberOfCommands = 5;
            this.pidFaceplateBackground1.NumberOfModes = 2;
            this.pidFaceplateBackground1.Size = new System.Drawing.Size(284, 444);
            this.pidFaceplateBackground1.TabIndex = 37;
            // 
            // lbl_SPUnits
            // 
            this.lbl_SPUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_SPUnits.AutoSize = true;
            this.lbl_SPUnits.Location = new System.Drawing.Point(222, 272);
            this.lbl_SPUnits.Name = "lbl_SPUnits";
            this.lbl_SPUnits.Size = new System.Drawing.Size(0, 13);
            this.lbl_SPUnits.TabIndex = 152;
            // 
            // lbl_PVUnits
            // 
            this.lbl_PVUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_PVUnits.AutoSize = true;
            this.lbl_PVUnits.Location = new System.Drawing.Point(222, 251);
            this.lbl_PVUnits.Name = "lbl_PVUnits";
            this.lbl_PVUnits.Size = new System.Drawing.Size(0, 13);
            this.lbl_PVUnits.TabIndex = 151;
            // 
            // lbl_COUnits
            // 
            this.lbl_COUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_COUnits.AutoSize = true;
            this.lbl_COUnits.Location = new System.Drawing.Point(222, 228);
            this.lbl_COUnits.Name = "lbl_COUnits";
            this.lbl_COUnits.Size = new System.Drawing.Size(0, 13);
            this.lbl_COUnits.TabIndex = 150;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.imcTuningDisplay1);
            this.panel2.Controls.Add(this.pnlStandard);
            this.panel2.Location = new System.Drawing.Point(14, 316);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(252, 114);
            this.panel2.TabIndex = 149;
            // 
            // imcTuningDisplay1
            // 
            this.imcTuningDisplay1.BackColor = System.Drawing.Color.Transparent;
            this.imcTuningDisplay1.Location = new System.Drawing.Point(27, 12);
            this.imcTuningDisplay1.Name = "imcTuningDisplay1";
            this.imcTuningDisplay1.Size = new System.Drawing.Size(271, 162);
            this.imcTuningDisplay1.TabIndex = 141;
            // 
            // pnlStandard
            // 
            this.pnlStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStandard.BackColor = System.Drawing.Color.Transparent;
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
            this.pnlStandard.Location = new System.Drawing.Point(0, 0);
            this.pnlStandard.Name = "pnlStandard";
            this.pnlStandard.Size = new System.Drawing.Size(20, 20);
            this.pnlStandard.TabIndex = 138;
            // 
            // lblCurF
            // 
            this.lblCurF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCurF.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurF.Location = new System.Drawing.Point(135, 8);
            this.lblCurF.Name = "lblCurF";
            this.lblCurF.Size = new System.Drawing.Size(86, 20);
            this.lblCurF.TabIndex = 147;
            this.lblCurF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCurF
            // 
            this.pbCurF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbCurF.Location = new System.Drawing.Point(31, 8);
            this.pbCurF.Name = "pbCurF";
            this.pbCurF.Size = new System.Drawing.Size(91, 20);
            this.pbCurF.TabIndex = 148;
            this.pbCurF.TabStop = false;
            // 
            // lblCurD
            // 
            this.lblCurD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCurD.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurD.Location = new System.Drawing.Point(135, -17);
            this.lblCurD.Name = "lblCurD";
            this.lblCurD.Size = new System.Drawing.Size(86, 20);
            this.lblCurD.TabIndex = 141;
            this.lblCurD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurP
            // 
            this.lblCurP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCurP.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurP.Location = new System.Drawing.Point(135, -67);
            this.lblCurP.Name = "lblCurP";
            this.lblCurP.Size = new System.Drawing.Size(86, 20);
            this.lblCurP.TabIndex = 140;
            this.lblCurP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCurP
            // 
            this.pbCurP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbCurP.Location = new System.Drawing.Point(31, -69);
            this.pbCurP.Name = "pbCurP";
            this.pbCurP.Size = new System.Drawing.Size(91, 20);
            this.pbCurP.TabIndex = 142;
            this.pbCurP.TabStop = false;
            // 
            // lblCurAction
            // 
            this.lblCurAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCurAction.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurAction.Location = new System.Drawing.Point(135, -92);
            this.lblCurAction.Name = "lblCurAction";
            this.lblCurAction.Size = new System.Drawing.Size(86, 20);
            this.lblCurAction.TabIndex = 145;
            this.lblCurAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurI
            // 
            this.lblCurI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCurI.BackColor = System.Drawing.SystemColors.Control;
            this.lblCurI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurI.Location = new System.Drawing.Point(135, -42);
            this.lblCurI.Name = "lblCurI";
            this.lblCurI.Size = new System.Drawing.Size(86, 20);
            this.lblCurI.TabIndex = 139;
            this.lblCurI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCurI
            // 
            this.pbCurI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbCurI.Location = new System.Drawing.Point(31, -43);
            this.pbCurI.Name = "pbCurI";
            this.pbCurI.Size = new System.Drawing.Size(91, 20);
            this.pbCurI.TabIndex = 143;
            this.pbCurI.TabStop = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(58, -89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 146;
            this.label7.Text = "Action";
            // 
            // pbCurD
            // 
            this.pbCurD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbCurD.Location = new System.Drawing.Point(31, -17);
            this.pbCurD.Name = "pbCurD";
            this.pbCurD.Size = new System.Drawing.Size(91, 20);
            this.pbCurD.TabIndex = 144;
            this.pbCurD.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(104, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 16);
            this.label6.TabIndex = 136;
            this.label6.Text = "SP";
            // 
            // fbCO
            // 
            this.fbCO.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fbCO.BackColorGradiant1 = System.Drawing.Color.LightGray;
            this.fbCO.BackColorGradiant2 = System.Drawing.Color.White;
            this.fbCO.ForeColorGradiant1 = System.Drawing.Color.DarkBlue;
            this.fbCO.ForeColorGradiant2 = System.Drawing.Color.LightBlue;
            this.fbCO.Location = new System.Drawing.Point(31, 53);
            this.fbCO.MakeArrow = false;
            this.fbCO.Max = 100D;
            this.fbCO.Min = 0D;
            this.fbCO.Name = "fbCO";
            this.fbCO.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.fbCO.Size = new System.Drawing.Size(33, 160);
            this.fbCO.TabIndex = 19;
            this.fbCO.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.fbCO.UseGradiantBrush = true;
            this.fbCO.Value = 75D;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(70, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 16);
            this.label5.TabIndex = 135;
            this.label5.Text = "PV";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(35, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 16);
            this.label4.TabIndex = 134;
            this.label4.Text = "CO";
            // 
            // fbSP
            // 
            this.fbSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fbSP.BackColorGradiant1 = System.Drawing.Color.LightGray;
            this.fbSP.BackColorGradiant2 = System.Drawing.Color.White;
            this.fbSP.ForeColorGradiant1 = System.Drawing.Color.DarkBlue;
            this.fbSP.ForeColorGradiant2 = System.Drawing.Color.LightBlue;
            this.fbSP.Location = new System.Drawing.Point(101, 53);
            this.fbSP.MakeArrow = true;
            this.fbSP.Max = 100D;
            this.fbSP.Min = 0D;
            this.fbSP.Name = "fbSP";
            this.fbSP.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.fbSP.Size = new System.Drawing.Size(33, 160);
            this.fbSP.TabIndex = 25;
            this.fbSP.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.fbSP.UseGradiantBrush = true;
            this.fbSP.Value = 50D;
            // 
            // fbPV
            // 
            this.fbPV.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fbPV.BackColorGradiant1 = System.Drawing.Color.LightGray;
            this.fbPV.BackColorGradiant2 = System.Drawing.Color.White;
            this.fbPV.ForeColorGradiant1 = System.Drawing.Color.DarkBlue;
            this.fbPV.ForeColorGradiant2 = System.Drawing.Color.LightBlue;
            this.fbPV.Location = new System.Drawing.Point(66, 53);
            this.fbPV.MakeArrow = false;
            this.fbPV.Max = 100D;
            this.fbPV.Min = 0D;
            this.fbPV.Name = "fbPV";
            this.fbPV.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.fbPV.Size = new System.Drawing.Size(33, 160);
            this.fbPV.TabIndex = 20;
            this.fbPV.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.fbPV.UseGradiantBrush = true;
            this.fbPV.Value = 50D;
            // 
            // lbl_PV
            // 
            this.lbl_PV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_PV.Location = new System.Drawing.Point(26, 243);
            this.lbl_PV.Name = "lbl_PV";
            this.lbl_PV.Size = new System.Drawing.Size(119, 25);
            this.lbl_PV.TabIndex = 23;
            this.lbl_PV.Text = "Process Variable (PV)";
            this.lbl_PV.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_CO
            // 
            this.lbl_CO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_CO.Location = new System.Drawing.Point(26, 222);
            this.lbl_CO.Name = "lbl_CO";
            this.lbl_CO.Size = new System.Drawing.Size(119, 25);
            this.lbl_CO.TabIndex = 18;
            this.lbl_CO.Text = "Controller Output (CO)";
            this.lbl_CO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCurSP
            // 
            this.txtCurSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCurSP.Header = "";
            this.txtCurSP.Location = new System.Drawing.Point(151, 268);
            this.txtCurSP.Name = "txtCurSP";
            this.txtCurSP.ReadOnly = false;
            this.txtCurSP.Size = new System.Drawing.Size(67, 20);
            this.txtCurSP.TabIndex = 13;
            this.txtCurSP.Touch = false;
            this.txtCurSP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCurSP_KeyPress);
            this.txtCurSP.Leave += new System.EventHandler(this.txtCurSP_Leave);
            // 
            // lblPVVal
            // 
            this.lblPVVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPVVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPVVal.Location = new System.Drawing.Point(151, 246);
            this.lblPVVal.Name = "lblPVVal";
            this.lblPVVal.Size = new System.Drawing.Size(67, 19);
            this.lblPVVal.TabIndex = 24;
            this.lblPVVal.Text = "123456789";
            this.lblPVVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCurCO
            // 
            this.txtCurCO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCurCO.Header = "";
            this.txtCurCO.Location = new System.Drawing.Point(151, 224);
            this.txtCurCO.Name = "txtCurCO";
            this.txtCurCO.ReadOnly = false;
            this.txtCurCO.Size = new System.Drawing.Size(67, 20);
            this.txtCurCO.TabIndex = 14;
            this.txtCurCO.Touch = false;
            this.txtCurCO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCurCO_KeyPress);
            this.txtCurCO.Leave += new System.EventHandler(this.txtCurCO_Leave);
            // 
            // lbl_SP
            // 
            this.lbl_SP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl_SP.Location = new System.Drawing.Point(26, 264);
            this.lbl_SP.Name = "lbl_SP";
            this.lbl_SP.Size = new System.Drawing.Size(119, 25);
            this.lbl_SP.TabIndex = 17;
            this.lbl_SP.Text = "Set Point (SP)";
            this.lbl_SP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GenericFacePlate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pidFaceplateBackground1);
            this.Name = "GenericFacePlate";
            this.Size = new System.Drawing.Size(284, 444);
            this.VisibleChanged += new System.EventHandler(this.ABFacePlate_VisibleChanged);
            this.pidFaceplateBackground1.ResumeLayout(false);
            this.pidFaceplateBackground1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.pnlStandard.ResumeLayout(false);
            this.pnlStandard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurD)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
    }
}
