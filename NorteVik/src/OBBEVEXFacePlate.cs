/*
 * Shows one control loop's live values and tuning terms, and sends the operator's set point,
 * output, mode and state requests back to the YCAOPCComm owner. The owner constructor builds the
 * mode and state buttons and subscribes to the owner's synchTimer. Each tick runs UIUpdater, which
 * moves itself onto the UI thread, refreshes the text boxes, bars and button colours, and then
 * calls populateCurrent for the P, I, D, action and optional F terms. LinkWithCoordinators must
 * run before the tuning terms and button states can show, because Config and Static stay null
 * until then. Dispose removes the timer subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TunerCommBase;
using JalsaLia;


namespace NorteVik
{
	/// <summary>
	/// Faceplate for one loop: bars and values for PV, SP and CO, the current tuning terms, and
	/// mode and state buttons. It refreshes on the owner's sync timer.
	/// </summary>
	public class OBBEVEXFacePlate : FacePlateBase
	{
        /// <summary>
        /// Source of every displayed value, of the sync timer, and the target of every write and
        /// mode or state request.
        /// </summary>
        private YCAOPCComm owner;

        /// <summary>
        /// Config and Static are set only by LinkWithCoordinators and are null until it runs.
        /// </summary>
        private ConfigData Config;
        private StaticData Static;
        /// <summary>
        /// Each array stays null unless there are at least two choices, and holds at most four
        /// buttons.
        /// </summary>
        private Button[] stateButtons, modeButtons;

        private FillBar fbPV;
        private FillBar fbCO;
        private Label lbl_COValueLabel;
        private Label lbl_SPValueLabel;
        private TextBox txtCurCO;
        private TextBox txtCurSP;
        private Label lbl_PVValueLabel;
        private Label lblPVVal;
        private Label label7;
        internal Label lblCurAction;
        private PictureBox pbCurD;
        private PictureBox pbCurI;
        private PictureBox pbCurP;
        internal Label lblCurD;
        internal Label lblCurP;
        internal Label lblCurI;
        private FillBar fbSP;
        private Label lbl_SPBarTitle;
        private Label lbl_PVBarTitle;
        private Label lbl_COBarTitle;
        private PIDFaceplateBackground pidFaceplateBackground1;
        internal Label lblCurF;
        private PictureBox pbCurF;
        /// <summary>
        /// True when the current controller does not show PID terms; it decides whether the F row
        /// is shown, moved and compared for flashing.
        /// </summary>
        private bool IMC = false;
		
		private Label lbl_SPUnits;
		private Label lbl_PVUnits;
		private Label lbl_COUnits;

        bool forceSPupdate = false;
        bool forceCOupdate = false;

		private System.ComponentModel.IContainer components = null;

        //dummy constructor
        public OBBEVEXFacePlate()
		{
			// Builds only the designer controls, with no owner and no timer subscription, so this
			// instance never refreshes.
			InitializeComponent();
		}

        public OBBEVEXFacePlate(YCAOPCComm Owner)
        {
            InitializeComponent();
            // Double buffering reduces flicker when the bars and labels repaint on every tick.
            DoubleBuffered = true;
            this.owner = Owner;
            int buttonBump = 0;
            // The background is sized by the full State and Mode counts, even when those counts
            // exceed the four buttons built below.
            this.pidFaceplateBackground1.NumberOfCommands = owner.States.Count;
            this.pidFaceplateBackground1.NumberOfModes = owner.Modes.Count;

            int numModeButtons = owner.Modes.Count;
            // At most four buttons per column; modes beyond the fourth get none. Buttons are only
            // built when there is a real choice, so with one or zero modes modeButtons stays null,
            // which UIUpdater checks.
            if (numModeButtons > 4) numModeButtons = 4;
            
            if (numModeButtons > 1)
            {
                //add a button for each possible mode
                this.modeButtons = new Button[numModeButtons];
                for (int i = 0; i < numModeButtons; i++)
                {
                    Mode _mode = owner.Modes[i];
                    modeButtons[i] = new Button();
                    modeButtons[i].Text = _mode.Name;
                    // The Mode object travels in Tag, so the click handler can send it back
                    // without looking it up.
                    modeButtons[i].Tag = _mode;
                    modeButtons[i].Size = new Size(100, 20);
                    // Buttons are 20 high on a 21 pixel pitch, leaving a one-pixel gap.
                    modeButtons[i].Location = new Point(165, 23 + (i * 21));
                    modeButtons[i].Click += new EventHandler(this.ModeButton_Click);
                    this.pidFaceplateBackground1.Controls.Add(modeButtons[i]);

                }
                // State buttons start below the mode column, and the 23 top margin is counted
                // again. With 3 modes, mode buttons sit at 23, 44 and 65, buttonBump is 23 + 63 =
                // 86, and the first state button lands at 109. With no mode buttons, buttonBump
                // stays 0 and states start at 23.
                buttonBump = 23 + (numModeButtons * 21);
            }

            int numStateButtons = owner.States.Count;
            // States get the same cap of four, and only the first four in owner.States get
            // buttons.
            if (numStateButtons > 4) numStateButtons = 4;

            if (numStateButtons > 1)
            {
                //add a button for each possible state
                this.stateButtons = new Button[numStateButtons];
                for (int i = 0; i < numStateButtons; i++)
                {
                    State _state = owner.States[i];
                    stateButtons[i] = new Button();
                    stateButtons[i].Text = _state.Name;
                    stateButtons[i].Tag = _state;
                    stateButtons[i].Size = new Size(100, 20);
                    stateButtons[i].Location = new Point(165, buttonBump + 23 + (i * 21));
                    stateButtons[i].Click += new EventHandler(this.StateButton_Click);
                    this.pidFaceplateBackground1.Controls.Add(stateButtons[i]);

                }
            }
            
            // The subscription is made last and before LinkWithCoordinators, so early ticks must
            // cope with null Config and Static.
            owner.synchTimer.Elapsed += new System.Timers.ElapsedEventHandler(synchTimer_Elapsed);
        }

        void StateButton_Click(object sender, EventArgs e)
        {
            // Tag holds the State given in the constructor; only state buttons are wired to this
            // handler.
            owner.myRequestState((State)((Button)sender).Tag);
        }

        void ModeButton_Click(object sender, EventArgs e)
        {
            owner.RequestMode((Mode)((Button)sender).Tag);
        }

        //refresher
        void synchTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // UIUpdater ignores its arguments, so nulls are passed.
            UIUpdater(null, null);
        }

        /// <summary>
        /// Takes the coordinators the faceplate reads from and applies the parts of the layout that
        /// depend on the controller and the names.
        /// </summary>
        public override void LinkWithCoordinators(ConfigData Config, StaticData Static, MFGInfo MFG)
        {
            
            this.Config = Config;
            this.Static = Static;

            this.pbCurP.BackgroundImage = Static.myPID.CurrentController.KcPic;
            this.pbCurI.BackgroundImage = Static.myPID.CurrentController.TauIPic;
            this.pbCurD.BackgroundImage = Static.myPID.CurrentController.TauDPic;
            // A controller with showPID false switches on the fourth (F) tuning row.
            this.IMC = !Static.myPID.CurrentController.showPID;
            pbCurF.Visible = IMC;
            lblCurF.Visible = IMC;

            // The F row needs room in the same panel, so the P, I, D and F rows move up by 6, 12,
            // 18 and 24. P at 347 becomes 341 and F at 424 becomes 400, closing the pitch from
            // about 25 to about 19. The moves are relative, so this must run only once per
            // faceplate.
            if (IMC)
            {
                this.pbCurF.BackgroundImage = Static.myPID.CurrentController.alphaPic;
                this.pbCurP.Top = pbCurP.Top - 6;
                this.lblCurP.Top = lblCurP.Top - 6;

                this.pbCurI.Top = pbCurI.Top - 12;
                this.lblCurI.Top = lblCurI.Top - 12;

                this.pbCurD.Top = pbCurD.Top - 18;
                this.lblCurD.Top = lblCurD.Top - 18;

                this.pbCurF.Top = pbCurF.Top - 24;
                this.lblCurF.Top = lblCurF.Top - 24;
            }

            this.BackColor = Config.DisplaySettings.opcBack;
            this.lbl_COBarTitle.Text = MFG.COShortName;
            this.lbl_PVBarTitle.Text = MFG.PVShortName;
            this.lbl_SPBarTitle.Text = MFG.SPShortName;

            // With a long name "Set Point" and a short name "SP", this label reads "Set
            // Point(SP)", with no space before the bracket.
            this.lbl_SPValueLabel.Text = MFG.SPLongName + "(" + MFG.SPShortName +")";
            this.lbl_COValueLabel.Text = MFG.COLongName + "(" + MFG.COShortName + ")";
            this.lbl_PVValueLabel.Text = MFG.PVLongName + "(" + MFG.PVShortName + ")";

            // Disabling the control also disables every child, including the mode and state
            // buttons.
            Enabled = Config.CanChangeTunings;
            pidFaceplateBackground1.SetColors(BackColor, Color.Yellow, BackColor);

		}

        private void UIUpdater(object o, EventArgs e)
        {
            

            if (this.InvokeRequired)
            {
                // System.Timers events can arrive on a worker thread, so the update is re-posted
                // to the UI thread. BeginInvoke does not wait, so the timer thread is never held
                // up by painting.
                BeginInvoke(new EventHandler(UIUpdater));
            }
            else
            {
                //set the value to the appropriate controls

                if (!txtCurSP.Focused)
                {
                    // A box with focus is left alone, so a tick does not overwrite what the
                    // operator is typing.
                    txtCurSP.Text = owner.SPValue.ToString();
                }
                if (!txtCurCO.Focused)
                {
                    // "F" uses the culture's default decimal count, so 42.5 shows as "42.50" in a
                    // culture with two decimals. The SP box above uses plain ToString and can show
                    // more digits.
                    txtCurCO.Text = owner.CVValue.ToString("F");
                }
                
                lblPVVal.Text = owner.PVValue.ToString("F");
                
                // Each bar's limits are updated before its value, so within a tick the value is
                // drawn against that tick's limits.
                if (owner.LiveData.COMin != fbCO.Min) fbCO.Min = owner.LiveData.COMin;
                if (owner.LiveData.COMax != fbCO.Max) fbCO.Max = owner.LiveData.COMax;
                fbCO.Value = owner.CVValue;

                if (owner.LiveData.PVMin != fbPV.Min) fbPV.Min = owner.LiveData.PVMin;
                if (owner.LiveData.PVMax != fbPV.Max) fbPV.Max = owner.LiveData.PVMax;
                fbPV.Value = owner.PVValue;

                if ((owner.LiveData.PVMax != fbSP.Min)) fbSP.Min = owner.LiveData.PVMin;
                if ((owner.LiveData.PVMax != fbSP.Max)) fbSP.Max = owner.LiveData.PVMax;
                fbSP.Value = owner.SPValue;



                // Config is null until LinkWithCoordinators runs, and then this step is skipped.
                if (Config != null)
                {
                    // The background follows display settings that can change while the faceplate
                    // is open.
                    if (this.BackColor != Config.DisplaySettings.opcBack)
                    {
                        BackColor = Config.DisplaySettings.opcBack;
                        pidFaceplateBackground1.SetColors(BackColor, Color.Yellow, BackColor);
                        pidFaceplateBackground1.BackColor = BackColor;
                        pidFaceplateBackground1.Invalidate();
                    }
                }

                if (pidFaceplateBackground1.BackColor != BackColor) pidFaceplateBackground1.SetColors(BackColor, Color.Yellow, BackColor);


                // Tuning terms are refreshed on the same tick, after the bars.
                populateCurrent(null, null);

                // Before LinkWithCoordinators, reading Config.CanChangeTunings throws. The empty
                // catch then leaves the buttons as they were.
                try
                {
                    //refresh the mode and state buttons
                    if (modeButtons != null)
                    {
                        foreach (Button b in modeButtons)
                        {
                            // The active mode or state is shown green and disabled, since it
                            // cannot be requested again. Without tuning rights, every button is
                            // disabled.
                            if (Config.CanChangeTunings) b.Enabled = !((Mode)b.Tag).Enabled; else b.Enabled = false;
                            b.BackColor = ((Mode)b.Tag).Enabled ? Color.LimeGreen : SystemColors.Control;
                        }
                    }

                    if (stateButtons != null)
                    {
                        foreach (Button b in stateButtons)
                        {
                            if (Config.CanChangeTunings) b.Enabled = !((State)b.Tag).Enabled; else b.Enabled = false;
                            b.BackColor = ((State)b.Tag).Enabled ? Color.LimeGreen : SystemColors.Control;
                        }
                    }

                }
                catch { }
            }
        }

        /// <summary>
        /// Public and shaped as an EventHandler, so it can be called directly or marshalled with
        /// Invoke. It reads the owner's current state and live terms and flashes the background
        /// when any shown term text changes.
        /// </summary>
        public void populateCurrent(object o, EventArgs e)
        {
            // The timer can fire before LinkWithCoordinators has run. Until Static is set there is
            // nothing to show the terms against.
            if (Static == null) return;

            if (lblCurP.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run this. When called from
                // UIUpdater this branch is not taken, because that path is already on the UI
                // thread.
                lblCurP.Invoke(new EventHandler(populateCurrent));
            }
            else
            {
                StateType _state = owner.CurrentState.DisplayType;
                // Only the box that matches the state's display type can be edited, so the
                // operator writes either CO or SP, never both.
                txtCurCO.Enabled = _state == StateType.CV;
                // A display type that is neither CV nor SV leaves both boxes, and the SP bar,
                // disabled.
                txtCurSP.Enabled = _state == StateType.SV;
                fbSP.Enabled = _state == StateType.SV;






                // Only the magnitude of P is shown.
                string s1 = Math.Abs(owner.LiveData.PTerm).ToString();
                string s2 = owner.LiveData.ITerm.ToString();
                string s3 = owner.LiveData.DTerm.ToString();
                // An ActionTerm of 0 shows the direct name; any other value shows the reverse
                // name.
                string s4 = (owner.LiveData.ActionTerm == 0) ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;

                // Change is detected by comparing the new text with the text already shown. The
                // labels start empty, so the first fill also flashes.
                bool flash = (s1 != lblCurP.Text) || (s2 != lblCurI.Text) || (s3 != lblCurD.Text) || (s4 != lblCurAction.Text);

                lblCurP.Text = s1;
                lblCurI.Text = s2;
                lblCurD.Text = s3;
                lblCurAction.Text = s4;
				
				// Until PropertyInfo is available, the unit labels keep the designer text "units".
				if (owner.LiveData.PropertyInfo != null)
				{
					lbl_SPUnits.Text = owner.LiveData.PropertyInfo.SPUnits;
					lbl_COUnits.Text = owner.LiveData.PropertyInfo.COUnits;
					lbl_PVUnits.Text = owner.LiveData.PropertyInfo.PVUnits;
				}

                if (IMC)
                {
                    // The F term is compared and shown only when IMC is true; otherwise lblCurF
                    // stays hidden and empty.
                    string s5 = owner.LiveData.FTerm.ToString();
                    flash = flash || s5 != lblCurF.Text;
                    lblCurF.Text = s5;
                }
                




                // Because flash is set only when a label's text changes, a loop whose terms hold
                // steady does not flash.
                if (flash) pidFaceplateBackground1.Flash(250, 500);



            }

        }

        

        /// <summary>
        /// Writes the typed set point when Enter is pressed. The write target is looked up from the
        /// current state using the current mode's name.
        /// </summary>
        private void txtCurSP_KeyPress(object sender, KeyPressEventArgs e)
        {
            //is it an enter key?
            if (e.KeyChar == '\r')
            {
                //is it a valid float?
                float f;
                // Text that does not parse, in the current culture, is thrown away and the live
                // value is put back. Nothing is written.
                if (float.TryParse(txtCurSP.Text, out f))
                {
                        // The tag written to depends on both the current state and the current
                        // mode. The CO handler uses the same lookup and differs only in the
                        // "SP"/"CO" argument.
                        string tagname = owner.CurrentState.WriteToTag[owner.CurrentMode.Name];
                    // The "SP" argument tells the owner which quantity is being written; the tag
                    // itself can be the same as the one the CO handler uses.
                    owner.WriteValue(tagname, f, "SP");
                    forceSPupdate = true;
                }
                else
                {
                    // The box is reset to the live SP with the same plain ToString that UIUpdater
                    // uses.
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
            forceSPupdate = false;
        }

        /// <summary>
        /// Mirrors the SP handler for the controller output, with the same tag lookup and the "CO"
        /// argument.
        /// </summary>
        private void txtCurCO_KeyPress(object sender, KeyPressEventArgs e)
        {
            //is it an enter key?
            if (e.KeyChar == '\r')
            {
                //is it a valid float?
                float f;
                if (float.TryParse(txtCurCO.Text, out f))
                {
                        string tagname = owner.CurrentState.WriteToTag[owner.CurrentMode.Name];
                    owner.WriteValue(tagname, f, "CO");
                    forceCOupdate = true;
                }
                else
                {
                    // Restores with four significant digits, so 12.3456 shows as "12.35", unlike
                    // the "F" format used on each tick. While the box keeps focus, the tick does
                    // not replace this text.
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
        /// When the faceplate becomes visible, the background panel is brought in line with its
        /// colour, so it is right before the next tick.
        /// </summary>
        private void ABFacePlate_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                if (pidFaceplateBackground1.BackColor != BackColor)
                {
                    pidFaceplateBackground1.BackColor = BackColor;
                    pidFaceplateBackground1.SetColors(BackColor, Color.Yellow, BackColor);
                    pidFaceplateBackground1.Invalidate();
                }
            }
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( disposing && (owner != null) )
			{
				// A new delegate for the same method and instance compares equal to the one added
				// in the constructor, so this removes that subscription. Afterwards the owner's
				// timer no longer holds this control or calls UIUpdater on it after disposal.
				owner.synchTimer.Elapsed -= new System.Timers.ElapsedEventHandler(synchTimer_Elapsed);
			}
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pidFaceplateBackground1 = new PIDFaceplateBackground();
			this.lbl_SPUnits = new System.Windows.Forms.Label();
			this.lbl_PVUnits = new System.Windows.Forms.Label();
			this.lbl_COUnits = new System.Windows.Forms.Label();
			this.lblCurF = new System.Windows.Forms.Label();
			this.pbCurF = new System.Windows.Forms.PictureBox();
			this.lbl_SPBarTitle = new System.Windows.Forms.Label();
			this.fbCO = new JalsaLia.FillBar();
			this.lbl_PVBarTitle = new System.Windows.Forms.Label();
			this.lblCurD = new System.Windows.Forms.Label();
			this.lbl_COBarTitle = new System.Windows.Forms.Label();
			this.lblCurP = new System.Windows.Forms.Label();
			this.fbSP = new JalsaLia.FillBar();
			this.pbCurP = new System.Windows.Forms.PictureBox();
			this.lblCurAction = new System.Windows.Forms.Label();
			this.lblCurI = new System.Windows.Forms.Label();
			this.pbCurI = new System.Windows.Forms.PictureBox();
			this.fbPV = new JalsaLia.FillBar();
			this.lbl_PVValueLabel = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lbl_COValueLabel = new System.Windows.Forms.Label();
			this.txtCurSP = new System.Windows.Forms.TextBox();
			this.lblPVVal = new System.Windows.Forms.Label();
			this.txtCurCO = new System.Windows.Forms.TextBox();
			this.pbCurD = new System.Windows.Forms.PictureBox();
			this.lbl_SPValueLabel = new System.Windows.Forms.Label();
			this.pidFaceplateBackground1.SuspendLayout();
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
			this.pidFaceplateBackground1.Controls.Add(this.lblCurF);
			this.pidFaceplateBackground1.Controls.Add(this.pbCurF);
			this.pidFaceplateBackground1.Controls.Add(this.lbl_SPBarTitle);
			this.pidFaceplateBackground1.Controls.Add(this.fbCO);
			this.pidFaceplateBackground1.Controls.Add(this.lbl_PVBarTitle);
			this.pidFaceplateBackground1.Controls.Add(this.lblCurD);
			this.pidFaceplateBackground1.Controls.Add(this.lbl_COBarTitle);
			this.pidFaceplateBackground1.Controls.Add(this.lblCurP);
			this.pidFaceplateBackground1.Controls.Add(this.fbSP);
			this.pidFaceplateBackground1.Controls.Add(this.pbCurP);
			this.pidFaceplateBackground1.Controls.Add(this.lblCurAction);
			this.pidFaceplateBackground1.Controls.Add(this.lblCurI);
			this.pidFaceplateBackground1.Controls.Add(this.pbCurI);
			this.pidFaceplateBackground1.Controls.Add(this.fbPV);
			this.pidFaceplateBackground1.Controls.Add(this.lbl_PVValueLabel);
			this.pidFaceplateBackground1.Controls.Add(this.label7);
			this.pidFaceplateBackground1.Controls.Add(this.lbl_COValueLabel);
			this.pidFaceplateBackground1.Controls.Add(this.txtCurSP);
			this.pidFaceplateBackground1.Controls.Add(this.lblPVVal);
			this.pidFaceplateBackground1.Controls.Add(this.txtCurCO);
			this.pidFaceplateBackground1.Controls.Add(this.pbCurD);
			this.pidFaceplateBackground1.Controls.Add(this.lbl_SPValueLabel);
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
			this.lbl_SPUnits.Location = new System.Drawing.Point(219, 270);
			this.lbl_SPUnits.Name = "lbl_SPUnits";
			this.lbl_SPUnits.Size = new System.Drawing.Size(29, 13);
			this.lbl_SPUnits.TabIndex = 141;
			this.lbl_SPUnits.Text = "units";
			// 
			// lbl_PVUnits
			// 
			this.lbl_PVUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbl_PVUnits.AutoSize = true;
			this.lbl_PVUnits.Location = new System.Drawing.Point(219, 249);
			this.lbl_PVUnits.Name = "lbl_PVUnits";
			this.lbl_PVUnits.Size = new System.Drawing.Size(29, 13);
			this.lbl_PVUnits.TabIndex = 140;
			this.lbl_PVUnits.Text = "units";
			// 
			// lbl_COUnits
			// 
			this.lbl_COUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbl_COUnits.AutoSize = true;
			this.lbl_COUnits.Location = new System.Drawing.Point(219, 226);
			this.lbl_COUnits.Name = "lbl_COUnits";
			this.lbl_COUnits.Size = new System.Drawing.Size(29, 13);
			this.lbl_COUnits.TabIndex = 139;
			this.lbl_COUnits.Text = "units";
			// 
			// lblCurF
			// 
			this.lblCurF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCurF.BackColor = System.Drawing.SystemColors.Control;
			this.lblCurF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurF.Location = new System.Drawing.Point(151, 424);
			this.lblCurF.Name = "lblCurF";
			this.lblCurF.Size = new System.Drawing.Size(86, 20);
			this.lblCurF.TabIndex = 137;
			this.lblCurF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pbCurF
			// 
			this.pbCurF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbCurF.Location = new System.Drawing.Point(47, 424);
			this.pbCurF.Name = "pbCurF";
			this.pbCurF.Size = new System.Drawing.Size(91, 20);
			this.pbCurF.TabIndex = 138;
			this.pbCurF.TabStop = false;
			// 
			// lbl_SPBarTitle
			// 
			this.lbl_SPBarTitle.AutoSize = true;
			this.lbl_SPBarTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_SPBarTitle.Location = new System.Drawing.Point(104, 35);
			this.lbl_SPBarTitle.Name = "lbl_SPBarTitle";
			this.lbl_SPBarTitle.Size = new System.Drawing.Size(26, 16);
			this.lbl_SPBarTitle.TabIndex = 136;
			this.lbl_SPBarTitle.Text = "SP";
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
			this.fbCO.Max = 100;
			this.fbCO.Min = 0;
			this.fbCO.Name = "fbCO";
			this.fbCO.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.fbCO.Size = new System.Drawing.Size(33, 160);
			this.fbCO.TabIndex = 19;
			this.fbCO.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.fbCO.UseGradiantBrush = true;
			this.fbCO.Value = 75;
			// 
			// lbl_PVBarTitle
			// 
			this.lbl_PVBarTitle.AutoSize = true;
			this.lbl_PVBarTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_PVBarTitle.Location = new System.Drawing.Point(70, 35);
			this.lbl_PVBarTitle.Name = "lbl_PVBarTitle";
			this.lbl_PVBarTitle.Size = new System.Drawing.Size(26, 16);
			this.lbl_PVBarTitle.TabIndex = 135;
			this.lbl_PVBarTitle.Text = "PV";
			// 
			// lblCurD
			// 
			this.lblCurD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCurD.BackColor = System.Drawing.SystemColors.Control;
			this.lblCurD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurD.Location = new System.Drawing.Point(151, 399);
			this.lblCurD.Name = "lblCurD";
			this.lblCurD.Size = new System.Drawing.Size(86, 20);
			this.lblCurD.TabIndex = 128;
			this.lblCurD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl_COBarTitle
			// 
			this.lbl_COBarTitle.AutoSize = true;
			this.lbl_COBarTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_COBarTitle.Location = new System.Drawing.Point(35, 35);
			this.lbl_COBarTitle.Name = "lbl_COBarTitle";
			this.lbl_COBarTitle.Size = new System.Drawing.Size(27, 16);
			this.lbl_COBarTitle.TabIndex = 134;
			this.lbl_COBarTitle.Text = "CO";
			// 
			// lblCurP
			// 
			this.lblCurP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCurP.BackColor = System.Drawing.SystemColors.Control;
			this.lblCurP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurP.Location = new System.Drawing.Point(151, 349);
			this.lblCurP.Name = "lblCurP";
			this.lblCurP.Size = new System.Drawing.Size(86, 20);
			this.lblCurP.TabIndex = 127;
			this.lblCurP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.fbSP.Max = 100;
			this.fbSP.Min = 0;
			this.fbSP.Name = "fbSP";
			this.fbSP.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.fbSP.Size = new System.Drawing.Size(33, 160);
			this.fbSP.TabIndex = 25;
			this.fbSP.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.fbSP.UseGradiantBrush = true;
			this.fbSP.Value = 50;
			// 
			// pbCurP
			// 
			this.pbCurP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbCurP.Location = new System.Drawing.Point(47, 347);
			this.pbCurP.Name = "pbCurP";
			this.pbCurP.Size = new System.Drawing.Size(91, 20);
			this.pbCurP.TabIndex = 129;
			this.pbCurP.TabStop = false;
			// 
			// lblCurAction
			// 
			this.lblCurAction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCurAction.BackColor = System.Drawing.SystemColors.Control;
			this.lblCurAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurAction.Location = new System.Drawing.Point(151, 324);
			this.lblCurAction.Name = "lblCurAction";
			this.lblCurAction.Size = new System.Drawing.Size(86, 20);
			this.lblCurAction.TabIndex = 132;
			this.lblCurAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCurI
			// 
			this.lblCurI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCurI.BackColor = System.Drawing.SystemColors.Control;
			this.lblCurI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurI.Location = new System.Drawing.Point(151, 374);
			this.lblCurI.Name = "lblCurI";
			this.lblCurI.Size = new System.Drawing.Size(86, 20);
			this.lblCurI.TabIndex = 126;
			this.lblCurI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pbCurI
			// 
			this.pbCurI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbCurI.Location = new System.Drawing.Point(47, 373);
			this.pbCurI.Name = "pbCurI";
			this.pbCurI.Size = new System.Drawing.Size(91, 20);
			this.pbCurI.TabIndex = 130;
			this.pbCurI.TabStop = false;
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
			this.fbPV.Max = 100;
			this.fbPV.Min = 0;
			this.fbPV.Name = "fbPV";
			this.fbPV.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.fbPV.Size = new System.Drawing.Size(33, 160);
			this.fbPV.TabIndex = 20;
			this.fbPV.TypeOfGradient = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.fbPV.UseGradiantBrush = true;
			this.fbPV.Value = 50;
			// 
			// lbl_PVValueLabel
			// 
			this.lbl_PVValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbl_PVValueLabel.AutoSize = false;
			this.lbl_PVValueLabel.Location = new System.Drawing.Point(13, 249);
			this.lbl_PVValueLabel.Name = "lbl_PVValueLabel";
			this.lbl_PVValueLabel.Size = new System.Drawing.Size(135, 13);
			this.lbl_PVValueLabel.TabIndex = 23;
			this.lbl_PVValueLabel.Text = "Process Variable (PV)";
			this.lbl_PVValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(74, 327);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(37, 13);
			this.label7.TabIndex = 133;
			this.label7.Text = "Action";
			// 
			// lbl_COValueLabel
			// 
			this.lbl_COValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbl_COValueLabel.AutoSize = false;
			this.lbl_COValueLabel.Location = new System.Drawing.Point(13, 227);
			this.lbl_COValueLabel.Name = "lbl_COValueLabel";
			this.lbl_COValueLabel.Size = new System.Drawing.Size(135, 13);
			this.lbl_COValueLabel.TabIndex = 18;
			this.lbl_COValueLabel.Text = "Manipulated Variable (MV)";
			this.lbl_COValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCurSP
			// 
			this.txtCurSP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtCurSP.Location = new System.Drawing.Point(149, 267);
			this.txtCurSP.Name = "txtCurSP";
			this.txtCurSP.Size = new System.Drawing.Size(67, 20);
			this.txtCurSP.TabIndex = 13;
			this.txtCurSP.Text = "123456789";
			this.txtCurSP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtCurSP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCurSP_KeyPress);
			this.txtCurSP.Leave += new System.EventHandler(this.txtCurSP_Leave);
			// 
			// lblPVVal
			// 
			this.lblPVVal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPVVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblPVVal.Location = new System.Drawing.Point(149, 246);
			this.lblPVVal.Name = "lblPVVal";
			this.lblPVVal.Size = new System.Drawing.Size(67, 19);
			this.lblPVVal.TabIndex = 24;
			this.lblPVVal.Text = "123456789";
			this.lblPVVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtCurCO
			// 
			this.txtCurCO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtCurCO.Location = new System.Drawing.Point(149, 224);
			this.txtCurCO.Name = "txtCurCO";
			this.txtCurCO.Size = new System.Drawing.Size(67, 20);
			this.txtCurCO.TabIndex = 14;
			this.txtCurCO.Text = "123456789";
			this.txtCurCO.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtCurCO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCurCO_KeyPress);
			this.txtCurCO.Leave += new System.EventHandler(this.txtCurCO_Leave);
			// 
			// pbCurD
			// 
			this.pbCurD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbCurD.Location = new System.Drawing.Point(47, 399);
			this.pbCurD.Name = "pbCurD";
			this.pbCurD.Size = new System.Drawing.Size(91, 20);
			this.pbCurD.TabIndex = 131;
			this.pbCurD.TabStop = false;
			// 
			// lbl_SPValueLabel
			// 
			this.lbl_SPValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbl_SPValueLabel.AutoSize = false;
			this.lbl_SPValueLabel.Location = new System.Drawing.Point(13, 270);
			this.lbl_SPValueLabel.Name = "lbl_SPValueLabel";
			this.lbl_SPValueLabel.Size = new System.Drawing.Size(135, 13);
			this.lbl_SPValueLabel.TabIndex = 17;
			this.lbl_SPValueLabel.Text = "Set Point (SP)";
			this.lbl_SPValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// OBBEVEXFacePlate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pidFaceplateBackground1);
			this.Name = "OBBEVEXFacePlate";
			this.Size = new System.Drawing.Size(284, 444);
			this.VisibleChanged += new System.EventHandler(this.ABFacePlate_VisibleChanged);
			this.pidFaceplateBackground1.ResumeLayout(false);
			this.pidFaceplateBackground1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCurF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurD)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
