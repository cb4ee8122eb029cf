/*
 * Drives a panel that shows recommended controller tunings for a pid and lets the user enter
 * existing tunings beside them. Initialize must run after construction, since every handler reads
 * myPID and Config, which it sets. The closed-loop time constant is edited in txtTauC or through
 * the slider, and both are bound to the pid. Each binding Format calls PopulateTuningMap, which
 * fills the recommended labels from myPID.displaytunings and copies them into the controller's
 * StdParams. User entries are written into displaytunings and raise PleaseRedrawTrends. The
 * checkbox state and the first-use flag are saved to XML and restored from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia.ControllerSpecification;
using JalsaLia;
using System.Xml;
using C1.Win.C1Command;
using System.Security.Cryptography;

namespace LP_Tuner
{
	public partial class GenericTuningsAdjust : TunerCommBase.TuningAdjustBase
	{
		/// <summary>
		/// Given to Initialize. Its displaytunings hold both the recommended sets and the user's
		/// own values that this panel edits.
		/// </summary>
		pid myPID;
		/// <summary>
		/// While true, the next time chkUser is checked, chkUser_CheckedChanged builds default user
		/// tunings from the recommended PI values and then clears this flag.
		/// </summary>
		bool firstTimeUsingUser=true;
		/// <summary>
		/// Read for thisIsALiveSession, which locks the user section, and for Touch, which is
		/// copied onto the text boxes.
		/// </summary>
		TunerCommBase.ConfigData Config;

		public GenericTuningsAdjust()
		{
			InitializeComponent();
		}

		public override void Initialize(pid pid, object ConfigData)
		{

			// The image is copied and its pixel at (1,1) is taken as the background colour. If
			// that pixel is already fully transparent (A == 0), the original image is kept.
			Bitmap b = new Bitmap(this.pbTauc.Image);
			Color c = b.GetPixel(1, 1);
			if (c.A != 0)
			{
				b.MakeTransparent(c);
				pbTauc.Image = b;
			}
			this.myPID = pid;
			this.myPID.SliderPosChanged += new System.EventHandler(myPID_SliderPosChanged);
			this.myPID.LimitsChanged += new System.EventHandler(myPID_LimitsChanged);
			// This runs after myPID is assigned because it reads myPID.CurrentController for the
			// column pictures and the action names.
			SetTuningValueBoxLocations();

			this.Config = (TunerCommBase.ConfigData)ConfigData;
			// With DataSourceUpdateMode.Never, typing never writes tauC. The value is pushed only
			// by WriteValue on Enter and is reloaded by ReadValue after it, when the slider moves
			// and when the group becomes visible.
			// Each Format rebuilds the recommended values.
			Binding myB = new Binding("Text", myPID, "tauC", true, DataSourceUpdateMode.Never, "", "G4");
			// The box refreshes when the source reports a tauC change. "G4" shows four significant
			// digits, so 12.34567 appears as "12.35".
			myB.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
			// Parse only validates the text. On bad input it swaps in the current tauC, so a
			// WriteValue then stores the unchanged value.
			myB.Parse += new ConvertEventHandler(myBinding_Parse);
			myB.Format += new ConvertEventHandler(myBinding_Format);
			// Set again through the property: Mono's Binding constructor drops formattingEnabled,
			// and without it a Format handler's exception (PopulateTuningMap before the labels are
			// filled) escapes the binding instead of ending in BindingComplete.
			myB.FormattingEnabled = true;
			// Clear is needed before Add, because WinForms rejects a second binding to the same
			// Text property when Initialize runs again.
			this.txtTauC.DataBindings.Clear();
			this.txtTauC.DataBindings.Add(myB);

            // Mono keeps a cleared binding listening to the slider, so the old ones write SliderPos no more.
            foreach (Binding old in this.tbTauC.DataBindings)
                old.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            this.tbTauC.DataBindings.Clear();
            // Puts the slider back at the designer's starting value (range -20..40) before the new
            // binding reads SliderPos.
            tbTauC.Value = 10;
            // This binding is two-way, so a slider move writes SliderPos at once.
            Binding myC = this.tbTauC.DataBindings.Add("Value", myPID, "SliderPos", true, DataSourceUpdateMode.OnPropertyChanged, "", "G4");
            myC.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
            myC.FormattingEnabled = true;
			// The slider's Format also calls PopulateTuningMap, so every read of SliderPos
			// refreshes the recommended labels.
			myC.Format += new ConvertEventHandler(myBinding_Format);

			// Next, the style becomes PI (index 1) when the stored user TauD is exactly 0, and PID
			// (index 2) otherwise. A change of SelectedIndex fires
			// cmbPIDStyle_SelectedIndexChanged, which fills the labels and asks for a trend
			// redraw.
			this.tbTauC.Focus();

			//update to properly setup the pid style combobox
            if (myPID.displaytunings.UserTauD == 0.0)
                this.cmbPIDStyle.SelectedIndex = 1;
            else
                this.cmbPIDStyle.SelectedIndex = 2;

			//must initialize pretty late in the setup phase because Config gets set in this function
			chkUser.Visible = !Config.thisIsALiveSession;
			chkUser.Enabled = !Config.thisIsALiveSession;
			// In a live session the checkbox is hidden and disabled but checked, and no default
			// user tunings are built. Otherwise it starts unchecked with defaults pending. The flag
			// is set first, because changing Checked runs chkUser_CheckedChanged, which reads it.
			this.firstTimeUsingUser = !Config.thisIsALiveSession; 
			chkUser.Checked = this.Config.thisIsALiveSession; 


			// Touch is copied onto every editable box. The read-only recommended labels are plain
			// Labels and take no Touch setting.
			this.txtTauC.Touch = this.Config.Touch;
			this.txtUserKc.Touch = this.Config.Touch;
			this.txtUserTauI.Touch = this.Config.Touch;
			this.txtUserTauD.Touch = this.Config.Touch;
			this.txtUserAlpha.Touch = this.Config.Touch;


			string units;
			// mSec gives "(ms)", Min gives "(min)", Hr gives "(hrs)", and any other unit gives
			// "(sec)". This replaces the designer's placeholder text.
			if (pid.DataTimeUnits == JalsaLia.Enums.Modeling.TimeUnits.mSec)
				units = "(ms)";
			else if (pid.DataTimeUnits == JalsaLia.Enums.Modeling.TimeUnits.Min)
				units = "(min)";
			else if (pid.DataTimeUnits == JalsaLia.Enums.Modeling.TimeUnits.Hr)
				units = "(hrs)";
			else
				units = "(sec)";
			// chkUser_CheckedChanged is then called directly. The Checked assignment above raises
			// CheckedChanged only if the value changes, and in a live session it stays at the
			// designer's true.
			this.lblTauCUnits.Text = units;

			//update the status of all of the controls.
			this.chkUser_CheckedChanged(null, null);

		}

		/// <summary>
		/// The box flashes only when the pid itself raised the event, but it is re-read from tauC
		/// for every sender.
		/// </summary>
		private void myPID_SliderPosChanged(object sender, EventArgs e)
		{
			if (sender == this.myPID)
			{
				txtTauC.Flash(Color.Yellow, 200, 1000);
			}
			// The binding does not re-read tauC on its own under Mono: the box is reloaded here.
			txtTauC.DataBindings["Text"].ReadValue();
		}
		/// <summary>
		/// Both flags are stored as "True" or "False" by bool.ToString, which is the form
		/// bool.Parse reads back in RestoreFromXml.
		/// </summary>
		public override void AddSaveData(XmlNode ToThisNode)
		{
			XmlDocument xmldoc = ToThisNode.OwnerDocument;
			ToThisNode.Attributes.Append(xmldoc.CreateAttribute("chkUser_Checked", "")).Value = chkUser.Checked.ToString();
			ToThisNode.Attributes.Append(xmldoc.CreateAttribute("chkUser_First", "")).Value = firstTimeUsingUser.ToString();

		}

		/// <summary>
		/// The flag is restored before Checked, because setting Checked runs
		/// chkUser_CheckedChanged, which reads the flag. A missing or unparsable attribute is
		/// swallowed. If only the second one fails, the flag is restored but the checkbox is not.
		/// </summary>
		public override void RestoreFromXml(XmlNode FromThisNode)
		{
			try
			{
				firstTimeUsingUser = bool.Parse(FromThisNode.Attributes["chkUser_First"].Value);
				chkUser.Checked = bool.Parse(FromThisNode.Attributes["chkUser_Checked"].Value);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Raised with null arguments whenever recommended or user values change in a way the trend
		/// plots should show.
		/// </summary>
		public override event EventHandler PleaseRedrawTrends;

		/// <summary>
		/// The labels are rebuilt for the new limits first. Assigning SliderPos to itself then runs
		/// its setter again with those limits in place.
		/// </summary>
		private void myPID_LimitsChanged(object sender, EventArgs e)
		{
			this.PopulateTuningMap();
			this.myPID.SliderPos = this.myPID.SliderPos;
			if (this.PleaseRedrawTrends != null)
				this.PleaseRedrawTrends(this, null);

		}

		private void GenericTuningsPlate_VisibleChanged(object sender, EventArgs e)
		{
			//this makes the values the same as when this starts up
			//avoiding the conversions from the xml file and when OK is Pressed.
			//so any changes in here to make them equal, is consitered an unsaved configchange.
			myPID.tauC = myPID.tauC;

			// The labels are refreshed here even when the tauC assignment triggers no binding
			// Format.
			PopulateTuningMap();
		}

		/// <summary>
		/// In a live session every key passes through untouched and nothing is stored. Otherwise
		/// only single digits, '-', '.', Enter, Tab and Backspace are accepted, and any other key
		/// beeps and is swallowed.
		/// </summary>
		private void txtUser_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Config.thisIsALiveSession) return;
			int n;
			if (!int.TryParse(Convert.ToString(e.KeyChar), out n))
			{
				if (e.KeyChar != Convert.ToChar("-")
					&& e.KeyChar != Convert.ToChar("\r") && e.KeyChar != Convert.ToChar("\t")
					&& e.KeyChar != Convert.ToChar(".") && e.KeyChar != Convert.ToChar("\b"))
				{
					System.Media.SystemSounds.Beep.Play();
					e.Handled = true;
					return;
				}
			}
			//if it is our return key, do the assignment
			if (e.KeyChar == 13)
			{
				//if the user entered in a non-numeric value, gently show them
				TunerCommBase.UIElements.touchTextBox tuningBox = (TunerCommBase.UIElements.touchTextBox)sender;
				// An empty box counts as 0. For Kc that meets the zero check below. For TauI, TauD
				// or Alpha it stores 0, which drops that term from the label.
				string treatMeAsNumeric = tuningBox.Text;
				if (treatMeAsNumeric == "") treatMeAsNumeric = "0";

				float raw;
				// Kc takes its sign from UserAction. With action 0, typing 2.5 stores -2.5, and
				// with action 1 it stores 2.5. The other boxes store the value exactly as typed.
				if (float.TryParse(treatMeAsNumeric, out raw))
				{
					//assign it
					if (sender == this.txtUserKc)
					{
						if (raw == 0.0f)
						{
							System.Windows.Forms.MessageBox.Show("The Value of the Proportional Term Cannot be Zero");
							tuningBox.Text = myPID.displaytunings.UserKc.ToString();
							return;
						}
						else
							myPID.displaytunings.UserKc = (myPID.displaytunings.UserAction == 0) ? (-1.0 * raw) : (raw);
					}
					else if (sender == this.txtUserTauI)
						myPID.displaytunings.UserTauI = raw;
					else if (sender == this.txtUserTauD)
						myPID.displaytunings.UserTauD = raw;
					else if (sender == this.txtUserAlpha)
						myPID.displaytunings.UserAlpha = raw;

				}
				else
				{
					// On unparsable text the box is restored from the stored value. The return
					// skips the label rebuild and the redraw.
					if (sender == this.txtUserKc)
						tuningBox.Text = myPID.displaytunings.UserKc.ToString();
					else if (sender == this.txtUserTauI)
						tuningBox.Text = myPID.displaytunings.UserTauI.ToString();
					else if (sender == this.txtUserTauD)
						tuningBox.Text = myPID.displaytunings.UserTauD.ToString();
					else if (sender == this.txtUserAlpha)
						tuningBox.Text = myPID.displaytunings.UserAlpha.ToString();

					System.Windows.Forms.MessageBox.Show("Please enter a numeric value.");
					return;
				}
				// Examples: TauI 3 and TauD 0 give "PI". TauI 0 and TauD 0 give "P-Only". TauI 0
				// and TauD 1 give "PD". TauI 3, TauD 1 and Alpha 0.1 give "PID with Filter".
				string exText = "P";
				if (myPID.displaytunings.UserTauI != 0.0) exText += "I";
				if (myPID.displaytunings.UserTauD != 0.0)
				{
					exText += "D";
					if (myPID.displaytunings.UserAlpha != 0.0)
						exText += " with Filter";
				}
				if (exText.Length == 1) exText += "-Only";
				lblExist.Text = exText;
				this.lblLegendUser.Text = lblExist.Text;

				// Raised after every accepted Enter, even if the value did not change.
				if (this.PleaseRedrawTrends != null)
					this.PleaseRedrawTrends(this, null);
			}




		}

		/// <summary>
		/// Leaving a user box commits it just as Enter does, so bad input also shows its message
		/// box when focus moves away.
		/// </summary>
		private void txtUser_LostFocus(object sender, EventArgs e)
		{
			txtUser_KeyPress(sender, new KeyPressEventArgs((char)13));
		}

		/// <summary>
		/// e.Value is left untouched. The handler is only a hook that rebuilds the labels on each
		/// binding read.
		/// </summary>
		private void myBinding_Format(object sender, ConvertEventArgs e)
		{
			PopulateTuningMap();
		}
		/// <summary>
		/// Parameterless delegate used to re-enter the layout and label methods through Invoke.
		/// </summary>
		delegate void NullDelegate();

		/// <summary>
		/// Calls from another thread are re-run synchronously on the UI thread. For each style,
		/// gains are shown as absolute values, and the action comes from the sign: a negative gain
		/// shows DirectName, any other ReverseName. For example, PIKc -0.8 shows "0.8" with
		/// DirectName. With no style selected (index -1), no case runs and the labels keep their
		/// text.
		/// </summary>
		private void PopulateTuningMap()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new NullDelegate(PopulateTuningMap));
				return;
			}

			// When the controller hides PID values, neither the labels nor RecommendedTuningInfo
			// are touched.
			if (!myPID.CurrentController.showPID) return;
			switch (this.cmbPIDStyle.SelectedIndex)
			{
				case 0: //P-only
					this.lblKc.Visible = true;
					this.lblTauI.Visible = true;
					this.lblTauD.Visible = true;
					this.lblAlpha.Visible = false;
					this.pbF1.Visible = false;

					lblKc.Text = Math.Abs(myPID.displaytunings.pOnlyKc).ToString("G4");
					lblTauI.Text = "0";
					lblTauD.Text = "0";
					lblAction.Text = (myPID.displaytunings.pOnlyKc < 0) ? myPID.CurrentController.DirectName : myPID.CurrentController.ReverseName;
					this.lblKc.Refresh();
					break;
				case 1: //PI
					this.lblKc.Visible = true;
					this.lblTauI.Visible = true;
					this.lblTauD.Visible = true;
					this.lblAlpha.Visible = false;
					this.pbF1.Visible = false;


					lblKc.Text = Math.Abs(myPID.displaytunings.PIKc).ToString("G4");
					lblTauI.Text = Math.Abs(myPID.displaytunings.PITauI).ToString("G4");
					lblTauD.Text = "0";
					lblAction.Text = (myPID.displaytunings.PIKc < 0) ? myPID.CurrentController.DirectName : myPID.CurrentController.ReverseName;

					this.lblKc.Refresh();
					this.lblTauI.Refresh();
					break;
				case 2: //PID
					this.lblKc.Visible = true;
					this.lblTauI.Visible = true;
					this.lblTauD.Visible = true;
					this.lblAlpha.Visible = false;
					this.pbF1.Visible = false;

					lblKc.Text = Math.Abs(myPID.displaytunings.PIDKc).ToString("G4");
					lblTauI.Text = Math.Abs(myPID.displaytunings.PIDTauI).ToString("G4");
					lblTauD.Text = Math.Abs(myPID.displaytunings.PIDTauD).ToString("G4");
					lblAction.Text = (myPID.displaytunings.PIDKc < 0) ? myPID.CurrentController.DirectName : myPID.CurrentController.ReverseName;
					this.lblKc.Refresh();
					this.lblTauI.Refresh();
					this.lblTauD.Refresh();
					break;
				case 3://PID with filter
					this.lblKc.Visible = true;
					this.lblTauI.Visible = true;
					this.lblTauD.Visible = true;
					this.lblAlpha.Visible = true;
					this.pbF1.Visible = true;

					lblKc.Text = Math.Abs(myPID.displaytunings.PIDfKc).ToString("G4");
					lblTauI.Text = Math.Abs(myPID.displaytunings.PIDfTauI).ToString("G4");
					lblTauD.Text = Math.Abs(myPID.displaytunings.PIDfTauD).ToString("G4");
					lblAlpha.Text = Math.Abs(myPID.displaytunings.PIDfAlpha).ToString("G4");
					lblAction.Text = (myPID.displaytunings.PIDfKc < 0) ? myPID.CurrentController.DirectName : myPID.CurrentController.ReverseName;

					this.lblKc.Refresh();
					this.lblTauI.Refresh();
					this.lblTauD.Refresh();
					this.lblAlpha.Refresh();
					break;
			}
			lblAction.Refresh();

			// Any other type, or null, is replaced by a fresh StdParams, so the type check below
			// always holds.
			if( myPID.CurrentController.RecommendedTuningInfo == null || myPID.CurrentController.RecommendedTuningInfo.GetType() != typeof(pid.StdParams))
				myPID.CurrentController.RecommendedTuningInfo = new pid.StdParams();


			if (myPID.CurrentController.RecommendedTuningInfo.GetType() == typeof(pid.StdParams))
			{
				pid.StdParams std = (pid.StdParams)myPID.CurrentController.RecommendedTuningInfo ; 
				// Action 0 means direct and 1 reverse, matching UserAction and the cmbUserAction
				// order. The terms are parsed back from label text, so they carry the G4 rounding
				// and are never negative.
				std.Action = (float)((lblAction.Text == myPID.CurrentController.DirectName) ? 0 : 1);
				std.PTerm=float.Parse(lblKc.Text);
				std.ITerm=(lblTauI.Text=="")?0.0f : float.Parse(lblTauI.Text);
				std.DTerm = (lblTauD.Text == "") ? 0.0f : float.Parse(lblTauD.Text);
			}
		}


		/// <summary>
		/// Valid text passes through unchanged for the binding to convert. Empty text becomes "0"
		/// and fails the greater-than-zero rule. For example, "0.5" passes, while "-3" and "abc"
		/// are rejected.
		/// </summary>
		private void myBinding_Parse(object sender, ConvertEventArgs e)
		{
			try
			{
				string tauC=e.Value.ToString();
				if (tauC == "") tauC = "0";
				double n;
				if (double.TryParse(tauC, out n))
				{
					if (n <= 0.0)
						throw new Exception("The Closed Loop Time Constant must be greater than 0.");
				}
				else
					throw new Exception("The Closed Loop Time Constant must be a numeric value.");
			}
			catch (Exception x)
			{
				e.Value = myPID.tauC.ToString("G4");
                System.Windows.Forms.MessageBox.Show(x.Message);
			}
		}

		/// <summary>
		/// Only Enter acts here. Other keys are ordinary typing, which the binding never writes
		/// back.
		/// </summary>
		private void txtTauC_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
			{
				// WriteValue runs myBinding_Parse first, so invalid text has already been replaced
				// by the current tauC when it is written.
				this.txtTauC.DataBindings["Text"].WriteValue();
				// Read back, the box shows tauC formatted and Format rebuilds the recommended values.
				this.txtTauC.DataBindings["Text"].ReadValue();
				// The slider's binding is not re-read either. Under Mono that read also writes the rounded
				// position back to the pid, so updates are held back for it and tauC stays as typed.
				Binding slider = this.tbTauC.DataBindings["Value"];
				slider.DataSourceUpdateMode = DataSourceUpdateMode.Never;
				slider.ReadValue();
				slider.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
			}
		}

		private void SetTuningValueBoxLocations()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new NullDelegate(SetTuningValueBoxLocations));
				return;
			}

			bool IncludeClosedLoopTuningValues = false;
			int Bwidth=90,skip=0;
			if (!IncludeClosedLoopTuningValues)
			{
				Bwidth = 96;
				skip = 0;
			}
			else
			{
				Bwidth = 80;
				skip = 0;
				this.cmbPIDStyle.SelectedIndex = 2;
			}

			this.cmbPIDStyle.Left = 6;
			this.cmbPIDStyle.Width = Bwidth;

			this.lblAction.Left = this.cmbPIDStyle.Left + this.cmbPIDStyle.Width + 4;
			this.lblAction.Width = Bwidth;

			this.label11.Left = this.lblAction.Left;
			this.label11.Width = Bwidth;

			this.pbP1.Left = this.label11.Left + Bwidth + 2 + skip;
			this.pbP1.Width = Bwidth;
			this.lblKc.Left = this.pbP1.Left  - skip;
			this.lblKc.Width = Bwidth;

			this.pbI1.Left = this.pbP1.Left + Bwidth + 2 + skip;
			this.pbI1.Width = Bwidth;
			this.lblTauI.Left = this.pbI1.Left - skip;
			this.lblTauI.Width = Bwidth;

			this.pbD1.Left = this.pbI1.Left + Bwidth + 2 + skip;
			this.pbD1.Width = Bwidth;
			this.lblTauD.Left = this.pbD1.Left - skip;
			this.lblTauD.Width = Bwidth;

            this.cmbPIDStyle.Visible = !IncludeClosedLoopTuningValues;

			//******* user section
			this.lblLegendUser.Left = 6;
			this.lblLegendUser.Width = Bwidth;

			this.cmbUserAction.Left = this.lblLegendUser.Left + this.lblLegendUser.Width + 4;
			this.cmbUserAction.Width = Bwidth;
			
			this.txtUserAction.Left = this.cmbUserAction.Left;
			this.txtUserAction.Width = Bwidth;

			this.label12.Left = this.txtUserAction.Left;
			this.label12.Width = Bwidth;

			this.pbP2.Left = this.label12.Left + Bwidth + 2 + skip;
			this.pbP2.Width = Bwidth;
			this.txtUserKc.Left = this.pbP2.Left - skip;
			this.txtUserKc.Width = Bwidth;

			this.pbI2.Left = this.pbP2.Left + Bwidth + 2 + skip;
			this.pbI2.Width = Bwidth;
			this.txtUserTauI.Left = this.pbI2.Left - skip;
			this.txtUserTauI.Width = Bwidth;

			this.pbD2.Left = this.pbI2.Left + Bwidth + 2 + skip;
			this.pbD2.Width = Bwidth;
			this.txtUserTauD.Left = this.pbD2.Left - skip;
			this.txtUserTauD.Width = Bwidth;

			this.pbF2.Left = (IncludeClosedLoopTuningValues ? this.pbD2.Left : this.pbI2.Left) + Bwidth + 2 + skip;
			this.pbF2.Width = Bwidth;
			this.txtUserAlpha.Left = this.pbF2.Left - skip;
			this.txtUserAlpha.Width = Bwidth;

			this.pbF1.Left = (IncludeClosedLoopTuningValues ? this.pbD1.Left : this.pbI1.Left) + Bwidth + 2 + skip;
			this.pbF1.Width = Bwidth;
            pbF1.Visible = IncludeClosedLoopTuningValues;
            this.lblAlpha.Left = this.pbF1.Left - skip;
			this.lblAlpha.Width = Bwidth;
            lblAlpha.Visible = IncludeClosedLoopTuningValues;

			this.pbF2.Visible = IncludeClosedLoopTuningValues;
			this.txtUserAlpha.Visible = IncludeClosedLoopTuningValues;

			//update the background images for the controls
			//NOTE that the Error IMageS are not part of this
			this.pbP1.BackgroundImage = myPID.CurrentController.KcPic;
			this.pbI1.BackgroundImage = myPID.CurrentController.TauIPic;
			this.pbD1.BackgroundImage = myPID.CurrentController.TauDPic;
			this.pbF1.BackgroundImage = myPID.CurrentController.alphaPic;
			this.pbP2.BackgroundImage = myPID.CurrentController.KcPic;
			this.pbI2.BackgroundImage = myPID.CurrentController.TauIPic;
			this.pbD2.BackgroundImage = myPID.CurrentController.TauDPic;
			this.pbF2.BackgroundImage = myPID.CurrentController.alphaPic;
			this.gb_Existing.Invalidate();
			this.gb_RecommendedTunings.Invalidate();

			// The designer already adds two placeholder items, so this normally replaces them.
			// Index 0 is the direct name and index 1 the reverse name, matching UserAction.
			if( this.cmbUserAction.Items.Count==0)
			{
				this.cmbUserAction.Items.Add(myPID.CurrentController.DirectName);
				this.cmbUserAction.Items.Add(myPID.CurrentController.ReverseName);

			}
			else
			{
				this.cmbUserAction.Items[0]=myPID.CurrentController.DirectName;
				this.cmbUserAction.Items[1] = myPID.CurrentController.ReverseName;

			}
		}

		//******* user section.
		//this function establishes what is enabled, and what isn't
		private void chkUser_CheckedChanged(object sender, EventArgs e)
		{
			// The user boxes are editable only while the checkbox is checked outside a live
			// session.
			this.txtUserKc.Enabled = (chkUser.Checked && !Config.thisIsALiveSession);
			this.txtUserTauI.Enabled = (chkUser.Checked && !Config.thisIsALiveSession);
			this.txtUserTauD.Enabled = (chkUser.Checked && !Config.thisIsALiveSession);
			this.txtUserAlpha.Enabled = (chkUser.Checked && !Config.thisIsALiveSession);

			this.txtUserKc.ForeColor = Color.Black;
			this.txtUserTauI.ForeColor = Color.Black;
			this.txtUserTauD.ForeColor = Color.Black;
			this.txtUserAlpha.ForeColor = Color.Black;
			this.txtUserAction.ForeColor = SystemColors.ControlText;
			this.txtUserAction.BackColor = ((chkUser.Checked && !Config.thisIsALiveSession) ? SystemColors.Window : SystemColors.ControlLight);

			this.lblExist.Enabled = chkUser.Checked;
			this.cmbUserAction.Visible = (chkUser.Checked && !Config.thisIsALiveSession);

			if (chkUser.Checked)
			{
				// Defaults are 90% of the recommended PI gain, rounded to four significant digits.
				// For example, PIKc -1.2345 gives -1.11105, then "-1.111", so action 0 (direct).
				// TauI is copied and rounded. TauD and Alpha are 0, giving a PI set.
				if (firstTimeUsingUser)
				{
					//THIS SECTION IS WHERE WE BUILD OUR OWN DEFAULT
					this.myPID.displaytunings.UserKc = double.Parse((myPID.displaytunings.PIKc * 0.9).ToString("G4"));
					myPID.displaytunings.UserAction = (double)((myPID.displaytunings.UserKc < 0) ? 0 : 1);
					this.myPID.displaytunings.UserTauI = double.Parse((myPID.displaytunings.PITauI).ToString("G4"));
					this.myPID.displaytunings.UserTauD = 0; //no derivative gain in PI control
					this.myPID.displaytunings.UserAlpha = 0; //no gain for derivative filter

					txtUserAction.Text = (myPID.displaytunings.UserAction == 0) ? myPID.CurrentController.DirectName : myPID.CurrentController.ReverseName;
					// The combo handler sees that the index already equals UserAction and does
					// nothing.
					this.cmbUserAction.SelectedIndex = (int)(myPID.displaytunings.UserAction);
					this.txtUserKc.Text = Math.Abs(myPID.displaytunings.UserKc).ToString("G4");
					this.txtUserTauI.Text = Math.Abs(myPID.displaytunings.UserTauI).ToString("G4");
					this.txtUserTauD.Text = "0";
					this.txtUserAlpha.Text = "";
					this.firstTimeUsingUser = false;
				}
				else
				{
					//THIS SECTION JUST USES THE PREVIOUS VALUES FROM THE LAST TIME THEY CHECKED IT
					txtUserAction.Text = (myPID.displaytunings.UserAction == 0) ? myPID.CurrentController.DirectName : myPID.CurrentController.ReverseName;
					this.txtUserKc.Text = Math.Abs(myPID.displaytunings.UserKc).ToString("G4");
					this.txtUserTauI.Text = Math.Abs(myPID.displaytunings.UserTauI).ToString("G4");
					this.txtUserTauD.Text = Math.Abs(myPID.displaytunings.UserTauD).ToString("G4");
					this.txtUserAlpha.Text = Math.Abs(myPID.displaytunings.UserAlpha).ToString("G4");
					// Builds the same P/I/D label as the Enter path in txtUser_KeyPress.
					string exText = "P";
					if (myPID.displaytunings.UserTauI != 0.0) exText += "I";
					if (myPID.displaytunings.UserTauD != 0.0)
					{
						exText += "D";
						if (myPID.displaytunings.UserAlpha != 0.0)
							exText += " with Filter";
					}
					if (exText.Length == 1) exText += "-Only";
					this.lblExist.Text = exText;
					this.lblLegendUser.Text = lblExist.Text;

				}
			}
			else
			{
				// Unchecking only masks the boxes. The stored user values stay, so checking again
				// with the flag cleared shows them.
				txtUserAction.Text = "****"; ;
				this.txtUserKc.Text = "****";
				this.txtUserTauI.Text = "****";
				this.txtUserTauD.Text = "****";
				this.txtUserAlpha.Text = "****";

			}
			if (this.PleaseRedrawTrends != null)
				this.PleaseRedrawTrends(this, null);
		}

		private void gb_RecommendedTunings_Paint(object sender, PaintEventArgs e)
		{
			// Draws a 4-px bar 2 px below the recommended row, from the action column's left edge
			// to the D column's right edge.
			e.Graphics.DrawLine(new Pen(Color.LimeGreen, 4), lblAction.Left, lblAction.Bottom + 2, lblTauD.Right, lblTauD.Bottom + 2);
		}

		private void gb_Existing_Paint(object sender, PaintEventArgs e)
		{
			// The same bar, drawn in a darker colour under the user row.
			e.Graphics.DrawLine(new Pen(Color.DarkSlateGray, 4), txtUserAction.Left, txtUserAction.Bottom + 2, txtUserTauD.Right, txtUserTauD.Bottom + 2);

		}

		/// <summary>
		/// A style change rebuilds the recommended labels and the controller's StdParams before the
		/// trends are redrawn.
		/// </summary>
		private void cmbPIDStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			PopulateTuningMap();
			if (this.PleaseRedrawTrends != null)
				this.PleaseRedrawTrends(this, null);
		}

		private void cmbUserAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Acting only on a real change keeps code that sets SelectedIndex to the stored action
			// from looping back here. Kc is then re-submitted through the Enter path, so its sign
			// follows the new action. For example, a box showing 2.5 switched to index 0 stores
			// -2.5.
			if (cmbUserAction.SelectedIndex != myPID.displaytunings.UserAction)
            {


                myPID.displaytunings.UserAction = (double)this.cmbUserAction.SelectedIndex;
				txtUser_KeyPress(this.txtUserKc, new KeyPressEventArgs((char)13));


			}


		}

		private void gb_RecommendedTunings_VisibleChanged(object sender, EventArgs e)
		{
			// The binding is present only after Initialize. It reloads the box from tauC whenever
			// the group's visibility changes.
			if(txtTauC.DataBindings.Count>0)
				txtTauC.DataBindings[0].ReadValue();
		}

		public override int SelectedPID
		{
			// 0 is P-only, 1 is PI and 2 is PID, matching the combo's items. It is -1 while
			// nothing is selected.
			get { return this.cmbPIDStyle.SelectedIndex; }
		}

		public override bool UserSelected
		{
			// True while the user-tuning comparison is switched on.
			get { return chkUser.Checked; }
		}


	}


}
