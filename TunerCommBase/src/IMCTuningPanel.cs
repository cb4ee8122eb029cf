/*
 * Shows a tuning table for one control loop. The Recommended row holds the current controller's
 * recommended model values, and the Original row holds the tunings present when the panel is
 * linked; a hidden group holds live values from the owner. The constructor that takes an owner
 * subscribes to owner.TuningsChanged. LinkWithCoordinators must then supply Config and Static
 * before the panel is shown, because the visibility and click handlers read Static directly. On
 * becoming visible the Recommended labels are filled, and SetUpButtons forces a paint so it can
 * place labels and buttons over the drawn cells, using the same layout fields as the Paint
 * handler. Each Send button asks for confirmation in ConfirmTuningChange and, if accepted, turns
 * an IMCParams object into arrays with WriteTuningsInfo and passes them to
 * owner.SendTuningsToSystem.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using JalsaLia.ControllerSpecification;
using static JalsaLia.ControllerSpecification.pid;

namespace TunerCommBase
{
	/// <summary>
	/// Two-row grid of tunings: row one is Recommended, row two is Original, and each has a Send
	/// button and six value cells. A hidden "Current" group shows live values from owner.LiveData.
	/// </summary>
	public class IMCTuningPanel : TuningPlateBase
	{
		/// <summary>
		/// Supplies LiveData, the TuningsChanged event and SendTuningsToSystem; the parameterless
		/// constructor leaves it null.
		/// </summary>
		protected BaseOPCComm owner;

		/// <summary>
		/// Null until LinkWithCoordinators runs; TuningReadDone treats that null as the signal to
		/// ignore events.
		/// </summary>
		private ConfigData Config;
		/// <summary>
		/// Holds myPID.CurrentController, whose names, pictures and tuning sets the handlers read.
		/// </summary>
		private StaticData Static;
		
		private float origP;
		private float origI;
		private float origD;
		private float origF;
		
		/// <summary>
		/// Filled by cloning Static.TuningInfo in LinkWithCoordinators; the Original row labels are
		/// formatted from it.
		/// </summary>
		private IMCParams originalTunings;
		private bool restoreStartupOneShot = false;


		/// <summary>
		/// Grid geometry shared by the Paint handler and SetUpButtons: drawn cells and label
		/// positions are both computed from these fields, so changing one value moves cells and
		/// labels together.
		/// </summary>
		private int LeftOffset = 5;
		private int TopOffset = 0;

		/// <summary>
		/// Set to HeaderRowHeight on each paint; it is the height of the header band and the y at
		/// which row one starts.
		/// </summary>
		private int TopCurveHeight;
		/// <summary>
		/// Horizontal skew of the header cells' top edge; set to 0 on each paint.
		/// </summary>
		private int TopCurveShift;

		private float myPenWidth = 1.0f;
		/// <summary>
		/// One-pixel inset that keeps labels and buttons just inside the cell borders.
		/// </summary>
		private int myPenWidthShift = 1;

		private int RowOffset = 5;
		/// <summary>
		/// With the 5 px RowOffset, this places row two 44 px below row one.
		/// </summary>
		private int RowHeight = 39;
		private int HeaderRowHeight = 24;

		private int Column1_Width = 195;
		private int Column2to5Width = 63;
		/// <summary>
		/// Zero, so it adds nothing to the total row width of 573.
		/// </summary>
		private int column6Width = 0;
		/// <summary>
		/// Set to 0.5 on each paint; it is subtracted from each column's half-step to place the
		/// header captions.
		/// </summary>
		private double ShiftOffset = 0.0;

		/// <summary>
		/// Hidden group of live values; its Visible flag gates updates in TuningReadDone, and its
		/// Flash call marks changes.
		/// </summary>
		private JalsaLia.FlashyGroupBox gb_Current;
		private Label label4;
		internal Label lblCurAction;
		/// <summary>
		/// Hidden in the designer; only its BackColor is used, as the colour passed to gb_Current.
		/// </summary>
		private GroupBox gb_Original;
		internal Label lblOrigAction;
		/// <summary>
		/// SetUpButtons moves the Orig and Rec value labels onto the painted grid, replacing their
		/// designer locations.
		/// </summary>
		internal Label lblOrigD;
		internal Label lblOrigP;
		internal Label lblOrigI;
		private GroupBox gb_LoopPro;
		internal Label lblRecAction;
		internal Label lblRecD;
		internal Label lblRecP;
		internal Label lblRecI;
		private PictureBox pbCurD;
		private PictureBox pbCurI;
		private PictureBox pbCurP;
		internal Label lblCurD;
		internal Label lblCurP;
		internal Label lblCurI;
		private Label label2;
		private PictureBox pictureBox4;
		private PictureBox pictureBox5;
		private PictureBox pictureBox6;
		private Label label1;
		private PictureBox pictureBox1;
		private PictureBox pictureBox2;
		private PictureBox pictureBox3;
		protected Button btnImplementOriginal;
		protected Button btnImplementSuggested;
		private Label label5;
		private Label label6;
		/// <summary>
		/// The Param1 labels show Factor, and the Param2 labels show whether the process is
		/// integrating.
		/// </summary>
		internal Label lblOrigParam1;
		internal Label lblRecParam1;
		internal Label lblOrigParam2;
		internal Label lblRecParam2;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Designer constructor: no owner is attached, so no live updates arrive.
		/// </summary>
		public IMCTuningPanel()
		{
			InitializeComponent();
			SetUpButtons();
		}

		/// <summary>
		/// Owner must be non-null, since its event is subscribed at once.
		/// </summary>
		public IMCTuningPanel(BaseOPCComm Owner)
		{
			InitializeComponent();
			owner = Owner;
			// The handler may be raised off the UI thread; TuningReadDone marshals itself back
			// with BeginInvoke.
			owner.TuningsChanged += new EventHandler(TuningReadDone);
			// Unsubscribing on Disposed stops the owner's event list from keeping this panel
			// reachable after disposal.
			Disposed += delegate { owner.TuningsChanged -= new EventHandler(TuningReadDone); };
		}

		/// <summary>
		/// Detaches from the owner's event and then runs the standard disposal, which raises
		/// Disposed and so runs the constructor's handler as well.
		/// </summary>
		public void Dispose()
		{
			// Removing a new delegate works because delegates compare equal by target and method.
			owner.TuningsChanged -= new EventHandler(TuningReadDone);
			base.Dispose();
		}

		/// <summary>
		/// Called by the coordinator to hand over configuration and static loop data; it sets the
		/// Send buttons, fills the Original row and pulls the first live values.
		/// </summary>
		public override void LinkWithCoordinators(ConfigData Config, StaticData Static)
		{
			this.Config = Config;
			this.Static = Static;

			// The Original group's background colour is passed as the first and third arguments,
			// with Yellow between them.
			this.gb_Current.SetColors(gb_Original.BackColor, System.Drawing.Color.Yellow, gb_Original.BackColor);
			// The net result is that both Send buttons are enabled only when
			// Config.CanChangeTunings is true.
			this.btnImplementOriginal.Enabled = false;
			this.btnImplementSuggested.Enabled = false;
			this.btnImplementOriginal.Enabled = Config.CanChangeTunings;
			this.btnImplementSuggested.Enabled = Config.CanChangeTunings;

			origP = Static.uPTerm;
			origI = Static.uITerm;
			origD = Static.uDTerm;
			origF = Static.uFTerm;

			// The Original row is filled from this object once, here, and is never refreshed
			// afterwards.
			originalTunings = (IMCParams)Static.TuningInfo.Clone();

			// The Original row uses G5 while the Recommended row uses G4, so 1.234567 shows as
			// "1.2346" here and "1.235" there.
			lblOrigAction.Text = originalTunings.Gain.ToString("G5");
			lblOrigP.Text = originalTunings.TimeConst.ToString("G5");
			lblOrigI.Text = originalTunings.DeadTime.ToString("G5");
			lblOrigD.Text = originalTunings.RespTC.ToString("G5");
			lblOrigParam1.Text = originalTunings.Factor.ToString("G5");
			// The Original type text has no trailing period, unlike the Recommended row's "Integ."
			// and "Non-Integ.".
			lblOrigParam2.Text = originalTunings.IntegratingProcess ? "Integ" : "Non-Integ";

			// Fills the live-value labels once at link time, without waiting for the first event.
			TuningReadDone(null, null);
		}

		/// <summary>
		/// Handler for owner.TuningsChanged; LinkWithCoordinators also calls it directly with null
		/// arguments.
		/// </summary>
		private void TuningReadDone(object sender, EventArgs e)
		{
			// Events that arrive before LinkWithCoordinators has set Config and Static are
			// dropped.
			if (this.Config == null || this.owner.LiveData == null || this.Static == null)
				return;

			// BeginInvoke re-enters this method on the UI thread, where InvokeRequired is false.
			if (this.InvokeRequired)
				this.BeginInvoke(new EventHandler(TuningReadDone), new object[] { sender, e });
			else
			{
				// gb_Current starts hidden, and Visible also reads false while this panel is
				// hidden, so live labels only update while it is shown.
				if(this.gb_Current.Visible)
				{
					// Holds the controller's direct or reverse name, shown as the action.
					string newA;
					// An ActionTerm of 0 means direct action; any other value means reverse.
					if(this.owner.LiveData.ActionTerm == 0)
						newA = this.Static.myPID.CurrentController.DirectName;
					else
						newA = this.Static.myPID.CurrentController.ReverseName;

					// This compares against the displayed text so the group flashes only when a
					// value really changes. P is shown as an absolute value, so a sign change
					// alone is not seen here.
					if(!(this.lblCurAction.Text == newA
						&& this.lblCurP.Text == Math.Abs(this.owner.LiveData.PTerm).ToString()
						&& this.lblCurI.Text == this.owner.LiveData.ITerm.ToString()
						&& this.lblCurD.Text == this.owner.LiveData.DTerm.ToString()))
					{
						this.lblCurAction.Text = newA;
						this.lblCurP.Text = Math.Abs(this.owner.LiveData.PTerm).ToString();
						this.lblCurI.Text = this.owner.LiveData.ITerm.ToString();
						this.lblCurD.Text = this.owner.LiveData.DTerm.ToString();
						this.gb_Current.Flash(500, 1000);
					}
				}
			}
		}

		private void btnImplementSuggested_Click(object sender, System.EventArgs e)
		{
			string newA;

			// Same action-name mapping as TuningReadDone: 0 selects DirectName, anything else
			// ReverseName.
			if(this.owner.LiveData.ActionTerm == 0)
				newA = this.Static.myPID.CurrentController.DirectName;
			else
				newA = this.Static.myPID.CurrentController.ReverseName;

			// The dialog compares live values with the text of the Recommended labels. Those
			// labels are only filled when the panel becomes visible.
			ConfirmTuningChange change = new ConfirmTuningChange(this.Static.myPID.CurrentController.KcPic,
				this.Static.myPID.CurrentController.TauIPic,
				this.Static.myPID.CurrentController.TauDPic,
				newA, Math.Abs(this.owner.LiveData.PTerm).ToString(), Math.Abs(this.owner.LiveData.ITerm).ToString(), Math.Abs(this.owner.LiveData.DTerm).ToString(),
				this.lblRecAction.Text, this.lblRecP.Text, this.lblRecI.Text, this.lblRecD.Text, this.Config.LoopID);
			// ShowDialog blocks until the dialog closes, so goAhead is read only after the user
			// has answered.
			change.ShowDialog();
			// Nothing is written unless the user confirms in the modal dialog.
			if(change.goAhead && this.Static.myPID.CurrentController.RecommendedTuningInfo != null)
			{
				string[] sarg = null;
				float[] data = null;
				string type = null;
				((IMCParams)this.Static.myPID.CurrentController.RecommendedTuningInfo).WriteTuningsInfo(out sarg, out data, out type);
				// The arguments go in the order data, names, type, which differs from the
				// out-parameter order of WriteTuningsInfo.
				owner.SendTuningsToSystem(data, sarg, type);
			}
		}

		/// <summary>
		/// Same confirmation flow as the Recommended button, using the Original row's text for the
		/// proposed values.
		/// </summary>
		private void btnImplementOriginal_Click(object sender, System.EventArgs e)
		{
			string newA;

			if(this.owner.LiveData.ActionTerm == 0)
				newA = this.Static.myPID.CurrentController.DirectName;
			else
				newA = this.Static.myPID.CurrentController.ReverseName;

			ConfirmTuningChange change = new ConfirmTuningChange(this.Static.myPID.CurrentController.KcPic,
				this.Static.myPID.CurrentController.TauIPic,
				this.Static.myPID.CurrentController.TauDPic,
				newA, Math.Abs(this.owner.LiveData.PTerm).ToString(), Math.Abs(this.owner.LiveData.ITerm).ToString(), Math.Abs(this.owner.LiveData.DTerm).ToString(),
				this.lblOrigAction.Text, this.lblOrigP.Text, this.lblOrigI.Text, this.lblOrigD.Text, this.Config.LoopID);
			change.ShowDialog();
			if(change.goAhead)
			{
				string[] sarg = null;
				float[] data = null;
				string type = null;
				((IMCParams)this.Static.myPID.CurrentController.ExistingTuningInfo).WriteTuningsInfo(out sarg, out data, out type);
				// The arrays sent here come from the controller's ExistingTuningInfo, while the
				// Original row text came from the clone in originalTunings.
				owner.SendTuningsToSystem(data, sarg, type);
			}
		}

		private void writeComplete()
		{
		}

		/// <summary>
		/// Runs when the panel is shown and when it is hidden; the Recommended row is refreshed
		/// each time the panel is shown, so a new recommendation appears on the next show.
		/// </summary>
		private void ABTuningPanel_VisibleChanged(object sender, EventArgs e)
		{
			if(this.Visible)
			{
				// The cast requires the recommendation, when present, to be an IMCParams; any
				// other type throws InvalidCastException.
				IMCParams info = (IMCParams)this.Static.myPID.CurrentController.RecommendedTuningInfo;
				// When there is no recommendation, the labels keep their earlier text and are not
				// repositioned.
				if(info == null)
					return;

				this.lblRecAction.Text = info.Gain.ToString("G4");
				this.lblRecP.Text = info.TimeConst.ToString("G4");
				this.lblRecI.Text = info.DeadTime.ToString("G4");
				this.lblRecD.Text = info.RespTC.ToString("G4");
				// Factor keeps G5 while the four model values use G4, so 0.123456 shows as
				// "0.12346".
				this.lblRecParam1.Text = info.Factor.ToString("G5");
				this.lblRecParam2.Text = info.IntegratingProcess ? "Integ." : "Non-Integ.";

				// Runs after the text is set, so the labels are placed over the grid each time the
				// panel is shown.
				SetUpButtons();
			}
		}

		/// <summary>
		/// Draws the grid behind the labels: a gradient header cell per column, the Recommended and
		/// Original row backgrounds, the borders and the captions.
		/// </summary>
		private void ABTuningPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// TopCurveHeight is set here on every paint. SetUpButtons depends on it being set
			// before it computes positions.
			this.TopCurveHeight = HeaderRowHeight;
			this.TopCurveShift = 0;
			this.ShiftOffset = 0.5;

			// One light grey-beige pen draws every border and header outline.
			Pen curvePen = new Pen(Color.FromArgb(208,208,191), myPenWidth);
			
			Color myColor1 = Color.White;
			Color myColor2 = Color.Silver;
			Color myColor3 = Color.White;
			Color myColor4 = Color.LightBlue;
			Color myColor5 = Color.White;
			Color myColor6 = Color.LightGray;
		
			// The width spans the name column plus six value columns: 195 + 6*63 + 0 = 573. Row
			// one starts at y = 24, and row two at 24 + 39 + 5 = 68.
			Rectangle col1RectFill = new Rectangle(this.LeftOffset, this.TopOffset + this.TopCurveHeight, this.Column1_Width + 6 * Column2to5Width + column6Width  , this.RowHeight );
			Rectangle row1RectFill = new Rectangle(this.LeftOffset, this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset, this.Column1_Width + 6 * Column2to5Width + column6Width , this.RowHeight );

			// The Recommended row fades from white to light blue and the Original row from white
			// to light gray, top to bottom.
			LinearGradientBrush myBrush1 = new LinearGradientBrush (col1RectFill,myColor3,myColor4, LinearGradientMode.Vertical); 
			LinearGradientBrush myBrush2 = new LinearGradientBrush (row1RectFill,myColor5,myColor6, LinearGradientMode.Vertical); 
			

			// The fills come first so the borders drawn afterwards stay visible on top of them.
			g.FillRectangle(myBrush1, col1RectFill);
			g.FillRectangle(myBrush2, row1RectFill);

			// These borders cover only the 195 px name column; the loop below outlines the value
			// cells.
			Rectangle col1RectBorder = new Rectangle(this.LeftOffset, this.TopOffset + this.TopCurveHeight, this.Column1_Width, this.RowHeight  );
			Rectangle row1RectBorder = new Rectangle(this.LeftOffset,this.TopOffset + this.RowHeight + this.TopCurveHeight + this.RowOffset, this.Column1_Width , this.RowHeight  );
		
			g.DrawRectangle(curvePen, col1RectBorder);
			g.DrawRectangle(curvePen, row1RectBorder);

			// The caption starts past the Send button, which sits at the left of column one.
			g.DrawString("Recommended\nTunings", new System.Drawing.Font("MS Sans Serif", 10), Pens.Black.Brush, col1RectBorder.Left + 5 + btnImplementSuggested.Width, col1RectBorder.Top + 0.1f * RowHeight);
			g.DrawString("Original\nTunings", new System.Drawing.Font("MS Sans Serif", 10), Pens.Black.Brush, row1RectBorder.Left + 5 + btnImplementOriginal.Width, row1RectBorder.Top  + 0.1f * RowHeight);
			
			// There are six cells per row, one for each value label: Gain, TC, DT, RespTC, Factor
			// and Type.
			for (int i = 0; i < 6; i++)
			{
				// Column i starts at x = 200 + 63*i, so i = 2 starts at 326 and i = 5 at 515.
				g.DrawRectangle(curvePen, this.LeftOffset + this.Column1_Width + (i * this.Column2to5Width), this.TopOffset + this.TopCurveHeight, this.Column2to5Width, this.RowHeight );
				g.DrawRectangle(curvePen, this.LeftOffset + this.Column1_Width + (i * this.Column2to5Width), this.TopOffset + this.RowOffset + this.RowHeight + this.TopCurveHeight, this.Column2to5Width, this.RowHeight);
				
				// With TopCurveShift at 0 the header cells are plain rectangles; a nonzero value
				// slants their top edge.
				System.Drawing.Point p1 = new Point(this.LeftOffset + this.Column1_Width + this.TopCurveShift + (i * this.Column2to5Width), this.TopOffset);
				System.Drawing.Point p2 = new Point(p1.X + this.Column2to5Width , p1.Y);
				System.Drawing.Point p3 = new Point(this.LeftOffset + this.Column1_Width + (i * this.Column2to5Width), this.TopOffset + this.TopCurveHeight);
				System.Drawing.Point p4 = new Point(p3.X + this.Column2to5Width, p3.Y);
				
				System.Drawing.Point[] curvePoints = {p1, p2, p4, p3};
				// The brush rectangle is 63 by 24 here; LinearGradientBrush throws on zero width
				// or height, so HeaderRowHeight must stay above zero.
				Rectangle myRectF = new Rectangle(new Point(this.LeftOffset + this.Column1_Width + (i * this.Column2to5Width), this.TopOffset), new Size(this.Column2to5Width + this.TopCurveShift, this.TopCurveHeight));
				LinearGradientBrush myBrush3 = new LinearGradientBrush (myRectF, myColor1, myColor2, LinearGradientMode.Vertical); 
				// The header cell is filled before its outline is drawn, so the outline is not
				// covered.
				g.FillPolygon(myBrush3, curvePoints);
				g.DrawPolygon(curvePen, curvePoints);
			}

			// With ShiftOffset 0.5 this is the left edge of the column: 5 + 195 + 0*63 = 200, plus
			// 5 gives 205. Convert.ToInt16 rounds, and it throws above 32767.
			g.DrawString("ModelGain", new System.Drawing.Font("MS Sans Serif", 8), Pens.Black.Brush, (float)Convert.ToInt16(this.LeftOffset + this.Column1_Width + (0.5 - ShiftOffset) * this.Column2to5Width) +5, (float)this.TopOffset + myPenWidthShift + 2);
			// ModelTC lands at 5 + 195 + 63 = 263, plus 7 gives 270; the Type caption lands at 515
			// + 10 = 525.
			g.DrawString("ModelTC", new System.Drawing.Font("MS Sans Serif", 8), Pens.Black.Brush, (float)Convert.ToInt16(this.LeftOffset + this.Column1_Width + (1.5 - ShiftOffset) * this.Column2to5Width) +7, (float)this.TopOffset + myPenWidthShift + 2);
			g.DrawString("ModelDT", new System.Drawing.Font("MS Sans Serif", 8), Pens.Black.Brush, (float)Convert.ToInt16(this.LeftOffset + this.Column1_Width + (2.5 - ShiftOffset) * this.Column2to5Width) +7, (float)this.TopOffset + myPenWidthShift + 2);
			g.DrawString("RespTC", new System.Drawing.Font("MS Sans Serif", 8), Pens.Black.Brush, (float)Convert.ToInt16(this.LeftOffset + this.Column1_Width + (3.5 - ShiftOffset) * this.Column2to5Width) + 10, (float)this.TopOffset + myPenWidthShift + 2);
			g.DrawString("Factor", new System.Drawing.Font("MS Sans Serif", 8), Pens.Black.Brush, (float)Convert.ToInt16(this.LeftOffset + this.Column1_Width + (4.5 - ShiftOffset) * this.Column2to5Width) + 10, (float)this.TopOffset + myPenWidthShift + 2);
			g.DrawString("Type", new System.Drawing.Font("MS Sans Serif", 8), Pens.Black.Brush, (float)Convert.ToInt16(this.LeftOffset + this.Column1_Width + (5.5 - ShiftOffset) * this.Column2to5Width) + 10, (float)this.TopOffset + myPenWidthShift + 2);
		}
		
		private Bitmap ReturnTransparent(Bitmap myImage)
		{
			// This changes the bitmap passed in and returns that same instance.
			myImage.MakeTransparent(Color.White);
			return myImage;
		}

		/// <summary>
		/// Places the twelve value labels and the two Send buttons over the painted grid; row one
		/// labels share y = 33, and each column adds 63 to x.
		/// </summary>
		private void SetUpButtons()
		{
			// Refresh paints synchronously, so Paint has set TopCurveHeight (24) before the
			// positions below read it.
			this.Refresh();

			// lblOrigP's size stands in for every cell label, so all labels must share its 60x20
			// size. Integer division gives LabelX = 31 - 30 = 1 and LabelY = 19 - 10 = 9.
			int LabelX = Convert.ToInt16(this.Column2to5Width/2 - this.lblOrigP.Width/2);
			int LabelY = Convert.ToInt16(this.RowHeight / 2 - this.lblOrigP.Height / 2);

			// The first Recommended cell is at x = 5 + 195 + 1 + 1 = 202 and y = 24 + 9 = 33.
			// Original cells sit 39 + 5 lower, at y = 77.
			this.lblRecAction.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + LabelY);

			// lblRecP lands at x = 5 + 195 + 63 + 1 + 1 = 265; lblRecParam2, five columns along,
			// lands at 517.
			this.lblRecP.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + this.Column2to5Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + LabelY);

			this.lblRecI.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 2 * this.Column2to5Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + LabelY);

			this.lblRecD.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 3 * this.Column2to5Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + LabelY);

			this.lblRecParam1.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 4 * this.Column2to5Width + this.myPenWidthShift + LabelX,
				this.TopOffset + this.TopCurveHeight + LabelY);

			this.lblRecParam2.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 5 * this.Column2to5Width + this.myPenWidthShift + LabelX,
				this.TopOffset + this.TopCurveHeight + LabelY);

			this.lblOrigAction.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + LabelY);

			this.lblOrigP.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + this.Column2to5Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + LabelY);

			this.lblOrigI.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 2 * this.Column2to5Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + LabelY);

			this.lblOrigD.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 3 * this.Column2to5Width + this.myPenWidthShift + LabelX, 
				this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + LabelY);

			this.lblOrigParam1.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 4 * this.Column2to5Width + this.myPenWidthShift + LabelX,
				this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + LabelY);

			this.lblOrigParam2.Location = new System.Drawing.Point(this.LeftOffset + this.Column1_Width + 5 * this.Column2to5Width + this.myPenWidthShift + LabelX,
				this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + LabelY);

			// The buttons sit 1 px inside their row: y = 25 for Recommended and y = 69 for
			// Original.
			this.btnImplementSuggested.Location = new System.Drawing.Point(this.LeftOffset + myPenWidthShift, this.TopOffset + this.TopCurveHeight + 1);
			this.btnImplementOriginal.Location = new System.Drawing.Point(this.LeftOffset + myPenWidthShift, this.TopOffset + this.TopCurveHeight + this.RowHeight + this.RowOffset + 1);
		}

		/// <summary>
		/// Designer-owned components are released only when disposing is true; the base call runs
		/// in both cases.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IMCTuningPanel));
			this.gb_Current = new JalsaLia.FlashyGroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lblCurAction = new System.Windows.Forms.Label();
			this.lblCurD = new System.Windows.Forms.Label();
			this.lblCurP = new System.Windows.Forms.Label();
			this.lblCurI = new System.Windows.Forms.Label();
			this.pbCurD = new System.Windows.Forms.PictureBox();
			this.pbCurI = new System.Windows.Forms.PictureBox();
			this.pbCurP = new System.Windows.Forms.PictureBox();
			this.gb_Original = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.lblOrigAction = new System.Windows.Forms.Label();
			this.lblOrigD = new System.Windows.Forms.Label();
			this.lblOrigP = new System.Windows.Forms.Label();
			this.lblOrigI = new System.Windows.Forms.Label();
			this.btnImplementOriginal = new System.Windows.Forms.Button();
			this.gb_LoopPro = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblRecAction = new System.Windows.Forms.Label();
			this.lblRecD = new System.Windows.Forms.Label();
			this.lblRecP = new System.Windows.Forms.Label();
			this.lblRecI = new System.Windows.Forms.Label();
			this.btnImplementSuggested = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblOrigParam1 = new System.Windows.Forms.Label();
			this.lblRecParam1 = new System.Windows.Forms.Label();
			this.lblOrigParam2 = new System.Windows.Forms.Label();
			this.lblRecParam2 = new System.Windows.Forms.Label();
			this.gb_Current.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCurD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurI)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurP)).BeginInit();
			this.gb_Original.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			this.gb_LoopPro.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// gb_Current
			// 
			this.gb_Current.Controls.Add(this.label4);
			this.gb_Current.Controls.Add(this.lblCurAction);
			this.gb_Current.Controls.Add(this.lblCurD);
			this.gb_Current.Controls.Add(this.lblCurP);
			this.gb_Current.Controls.Add(this.lblCurI);
			this.gb_Current.Location = new System.Drawing.Point(21, 152);
			this.gb_Current.Name = "gb_Current";
			this.gb_Current.Size = new System.Drawing.Size(196, 148);
			this.gb_Current.TabIndex = 4;
			this.gb_Current.TabStop = false;
			this.gb_Current.Text = "Current Tunings";
			this.gb_Current.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(34, 23);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(37, 13);
			this.label4.TabIndex = 125;
			this.label4.Text = "Action";
			// 
			// lblCurAction
			// 
			this.lblCurAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblCurAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurAction.Location = new System.Drawing.Point(100, 19);
			this.lblCurAction.Name = "lblCurAction";
			this.lblCurAction.Size = new System.Drawing.Size(86, 20);
			this.lblCurAction.TabIndex = 124;
			this.lblCurAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCurD
			// 
			this.lblCurD.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblCurD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurD.Location = new System.Drawing.Point(100, 97);
			this.lblCurD.Name = "lblCurD";
			this.lblCurD.Size = new System.Drawing.Size(86, 20);
			this.lblCurD.TabIndex = 119;
			this.lblCurD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCurP
			// 
			this.lblCurP.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblCurP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurP.Location = new System.Drawing.Point(100, 45);
			this.lblCurP.Name = "lblCurP";
			this.lblCurP.Size = new System.Drawing.Size(86, 20);
			this.lblCurP.TabIndex = 118;
			this.lblCurP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCurI
			// 
			this.lblCurI.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblCurI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblCurI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCurI.Location = new System.Drawing.Point(100, 71);
			this.lblCurI.Name = "lblCurI";
			this.lblCurI.Size = new System.Drawing.Size(86, 20);
			this.lblCurI.TabIndex = 117;
			this.lblCurI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pbCurD
			// 
			this.pbCurD.Location = new System.Drawing.Point(356, 306);
			this.pbCurD.Name = "pbCurD";
			this.pbCurD.Size = new System.Drawing.Size(91, 20);
			this.pbCurD.TabIndex = 123;
			this.pbCurD.TabStop = false;
			this.pbCurD.Visible = false;
			// 
			// pbCurI
			// 
			this.pbCurI.Location = new System.Drawing.Point(259, 306);
			this.pbCurI.Name = "pbCurI";
			this.pbCurI.Size = new System.Drawing.Size(91, 20);
			this.pbCurI.TabIndex = 122;
			this.pbCurI.TabStop = false;
			this.pbCurI.Visible = false;
			// 
			// pbCurP
			// 
			this.pbCurP.Location = new System.Drawing.Point(165, 306);
			this.pbCurP.Name = "pbCurP";
			this.pbCurP.Size = new System.Drawing.Size(91, 20);
			this.pbCurP.TabIndex = 121;
			this.pbCurP.TabStop = false;
			this.pbCurP.Visible = false;
			// 
			// gb_Original
			// 
			this.gb_Original.Controls.Add(this.label2);
			this.gb_Original.Controls.Add(this.pictureBox4);
			this.gb_Original.Controls.Add(this.pictureBox5);
			this.gb_Original.Controls.Add(this.pictureBox6);
			this.gb_Original.Location = new System.Drawing.Point(424, 152);
			this.gb_Original.Name = "gb_Original";
			this.gb_Original.Size = new System.Drawing.Size(185, 148);
			this.gb_Original.TabIndex = 5;
			this.gb_Original.TabStop = false;
			this.gb_Original.Text = "Original Tuning Values";
			this.gb_Original.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(35, 25);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(37, 13);
			this.label2.TabIndex = 129;
			this.label2.Text = "Action";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Location = new System.Drawing.Point(4, 99);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(91, 20);
			this.pictureBox4.TabIndex = 128;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Location = new System.Drawing.Point(4, 73);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(91, 20);
			this.pictureBox5.TabIndex = 127;
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox6
			// 
			this.pictureBox6.Location = new System.Drawing.Point(4, 47);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(91, 20);
			this.pictureBox6.TabIndex = 126;
			this.pictureBox6.TabStop = false;
			// 
			// lblOrigAction
			// 
			this.lblOrigAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblOrigAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblOrigAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigAction.Location = new System.Drawing.Point(121, 77);
			this.lblOrigAction.Name = "lblOrigAction";
			this.lblOrigAction.Size = new System.Drawing.Size(60, 20);
			this.lblOrigAction.TabIndex = 124;
			this.lblOrigAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOrigD
			// 
			this.lblOrigD.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblOrigD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblOrigD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigD.Location = new System.Drawing.Point(409, 74);
			this.lblOrigD.Name = "lblOrigD";
			this.lblOrigD.Size = new System.Drawing.Size(60, 20);
			this.lblOrigD.TabIndex = 119;
			this.lblOrigD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOrigP
			// 
			this.lblOrigP.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblOrigP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblOrigP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigP.Location = new System.Drawing.Point(215, 77);
			this.lblOrigP.Name = "lblOrigP";
			this.lblOrigP.Size = new System.Drawing.Size(60, 20);
			this.lblOrigP.TabIndex = 118;
			this.lblOrigP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOrigI
			// 
			this.lblOrigI.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblOrigI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblOrigI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigI.Location = new System.Drawing.Point(302, 74);
			this.lblOrigI.Name = "lblOrigI";
			this.lblOrigI.Size = new System.Drawing.Size(60, 20);
			this.lblOrigI.TabIndex = 117;
			this.lblOrigI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnImplementOriginal
			// 
			this.btnImplementOriginal.Image = ((System.Drawing.Image)(resources.GetObject("btnImplementOriginal.Image")));
			this.btnImplementOriginal.Location = new System.Drawing.Point(20, 77);
			this.btnImplementOriginal.Name = "btnImplementOriginal";
			this.btnImplementOriginal.Size = new System.Drawing.Size(72, 38);
			this.btnImplementOriginal.TabIndex = 2;
			this.btnImplementOriginal.Text = "Send";
			this.btnImplementOriginal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnImplementOriginal.UseVisualStyleBackColor = true;
			this.btnImplementOriginal.Click += new System.EventHandler(this.btnImplementOriginal_Click);
			// 
			// gb_LoopPro
			// 
			this.gb_LoopPro.Controls.Add(this.label1);
			this.gb_LoopPro.Controls.Add(this.pictureBox1);
			this.gb_LoopPro.Controls.Add(this.pictureBox2);
			this.gb_LoopPro.Controls.Add(this.pictureBox3);
			this.gb_LoopPro.Location = new System.Drawing.Point(223, 152);
			this.gb_LoopPro.Name = "gb_LoopPro";
			this.gb_LoopPro.Size = new System.Drawing.Size(195, 148);
			this.gb_LoopPro.TabIndex = 4;
			this.gb_LoopPro.TabStop = false;
			this.gb_LoopPro.Text = "Recommended Tuning Values";
			this.gb_LoopPro.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(39, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(37, 13);
			this.label1.TabIndex = 129;
			this.label1.Text = "Action";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(8, 99);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(91, 20);
			this.pictureBox1.TabIndex = 128;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Location = new System.Drawing.Point(8, 73);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(91, 20);
			this.pictureBox2.TabIndex = 127;
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Location = new System.Drawing.Point(8, 47);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(91, 20);
			this.pictureBox3.TabIndex = 126;
			this.pictureBox3.TabStop = false;
			// 
			// lblRecAction
			// 
			this.lblRecAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblRecAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecAction.Location = new System.Drawing.Point(121, 46);
			this.lblRecAction.Name = "lblRecAction";
			this.lblRecAction.Size = new System.Drawing.Size(60, 20);
			this.lblRecAction.TabIndex = 116;
			this.lblRecAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRecD
			// 
			this.lblRecD.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblRecD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecD.Location = new System.Drawing.Point(409, 46);
			this.lblRecD.Name = "lblRecD";
			this.lblRecD.Size = new System.Drawing.Size(60, 20);
			this.lblRecD.TabIndex = 111;
			this.lblRecD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRecP
			// 
			this.lblRecP.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblRecP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecP.Location = new System.Drawing.Point(215, 46);
			this.lblRecP.Name = "lblRecP";
			this.lblRecP.Size = new System.Drawing.Size(60, 20);
			this.lblRecP.TabIndex = 110;
			this.lblRecP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRecI
			// 
			this.lblRecI.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblRecI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecI.Location = new System.Drawing.Point(302, 46);
			this.lblRecI.Name = "lblRecI";
			this.lblRecI.Size = new System.Drawing.Size(60, 20);
			this.lblRecI.TabIndex = 109;
			this.lblRecI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnImplementSuggested
			// 
			this.btnImplementSuggested.Image = ((System.Drawing.Image)(resources.GetObject("btnImplementSuggested.Image")));
			this.btnImplementSuggested.Location = new System.Drawing.Point(20, 28);
			this.btnImplementSuggested.Name = "btnImplementSuggested";
			this.btnImplementSuggested.Size = new System.Drawing.Size(72, 38);
			this.btnImplementSuggested.TabIndex = 1;
			this.btnImplementSuggested.Text = "Send";
			this.btnImplementSuggested.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnImplementSuggested.UseVisualStyleBackColor = true;
			this.btnImplementSuggested.Click += new System.EventHandler(this.btnImplementSuggested_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(39, 313);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 13);
			this.label5.TabIndex = 134;
			this.label5.Text = "Recommended Tunings";
			this.label5.Visible = false;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(39, 344);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(83, 13);
			this.label6.TabIndex = 135;
			this.label6.Text = "Original Tunings";
			this.label6.Visible = false;
			// 
			// lblOrigParam1
			// 
			this.lblOrigParam1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblOrigParam1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblOrigParam1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigParam1.Location = new System.Drawing.Point(487, 74);
			this.lblOrigParam1.Name = "lblOrigParam1";
			this.lblOrigParam1.Size = new System.Drawing.Size(60, 20);
			this.lblOrigParam1.TabIndex = 137;
			this.lblOrigParam1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRecParam1
			// 
			this.lblRecParam1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblRecParam1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecParam1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecParam1.Location = new System.Drawing.Point(487, 46);
			this.lblRecParam1.Name = "lblRecParam1";
			this.lblRecParam1.Size = new System.Drawing.Size(60, 20);
			this.lblRecParam1.TabIndex = 136;
			this.lblRecParam1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOrigParam2
			// 
			this.lblOrigParam2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblOrigParam2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblOrigParam2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblOrigParam2.Location = new System.Drawing.Point(565, 74);
			this.lblOrigParam2.Name = "lblOrigParam2";
			this.lblOrigParam2.Size = new System.Drawing.Size(60, 20);
			this.lblOrigParam2.TabIndex = 139;
			this.lblOrigParam2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblRecParam2
			// 
			this.lblRecParam2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblRecParam2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRecParam2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRecParam2.Location = new System.Drawing.Point(565, 46);
			this.lblRecParam2.Name = "lblRecParam2";
			this.lblRecParam2.Size = new System.Drawing.Size(60, 20);
			this.lblRecParam2.TabIndex = 138;
			this.lblRecParam2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// IMCTuningPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblOrigParam2);
			this.Controls.Add(this.lblRecParam2);
			this.Controls.Add(this.lblOrigParam1);
			this.Controls.Add(this.lblRecParam1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.pbCurD);
			this.Controls.Add(this.pbCurI);
			this.Controls.Add(this.lblOrigAction);
			this.Controls.Add(this.pbCurP);
			this.Controls.Add(this.lblOrigP);
			this.Controls.Add(this.lblOrigD);
			this.Controls.Add(this.lblOrigI);
			this.Controls.Add(this.btnImplementSuggested);
			this.Controls.Add(this.lblRecD);
			this.Controls.Add(this.lblRecAction);
			this.Controls.Add(this.btnImplementOriginal);
			this.Controls.Add(this.lblRecI);
			this.Controls.Add(this.lblRecP);
			this.Controls.Add(this.gb_Current);
			this.Controls.Add(this.gb_Original);
			this.Controls.Add(this.gb_LoopPro);
			this.Name = "IMCTuningPanel";
			this.Size = new System.Drawing.Size(640, 127);
			this.VisibleChanged += new System.EventHandler(this.ABTuningPanel_VisibleChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ABTuningPanel_Paint);
			this.gb_Current.ResumeLayout(false);
			this.gb_Current.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCurD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurI)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCurP)).EndInit();
			this.gb_Original.ResumeLayout(false);
			this.gb_Original.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			this.gb_LoopPro.ResumeLayout(false);
			this.gb_LoopPro.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
