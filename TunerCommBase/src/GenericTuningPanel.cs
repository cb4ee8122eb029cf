using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TunerCommBase.Interfaces;

using static JalsaLia.ControllerSpecification.pid;
namespace TunerCommBase
{
	public partial class GenericTuningPanel : TuningPlateBase
    {
      /// <summary>
      /// Source of live tuning values and the target of SendTuningsToSystem; stays null when the
      /// parameterless constructor is used, which makes TuningReadDone return early.
      /// </summary>
      protected ITuningPanelOwner owner;
		/// <summary>
		/// Grid geometry in pixels, shared by the Paint handler and SetUpButtons so that the drawn
		/// cells and the positioned labels line up; changing one value moves both.
		/// </summary>
		private int LeftOffset = 5;
		private int TopOffset = 0;
        private float myPenWidth = 1.0F;
        private int myPenWidthShift = 1;
        private int RowOffset = 5;
        private int RowHeight = 39;
        private int HeaderRowHeight = 24;
        private int Column1_Width = 235;
        private int Column2to5Width = 80;
        private int column6Width = 0;
        /// <summary>
        /// Set on every paint from HeaderRowHeight (24) and 0, so the header cells are as tall as
        /// the header row and have no slant.
        /// </summary>
        private int TopCurveHeight;
        private int TopCurveShift;
        private double ShiftOffset = 0.0;
		private ConfigData Config;
		private StaticData Static;


		/// <summary>
		/// Snapshot of the terms taken in LinkWithCoordinators; the original-row Send button
		/// resends these, not the label text.
		/// </summary>
		private float origAction;
		private float origP;
		private float origI;
		private float origD;
		private float origF;

		bool restoreStartupOneShot = false;

        public GenericTuningPanel()
        {
            InitializeComponent();
			// Double buffering cuts flicker, since each paint moves the labels and buttons and
			// then redraws the gradient grid.
			DoubleBuffered = true;
            Refresh();
        }
        public GenericTuningPanel(ITuningPanelOwner Owner)
        {
            InitializeComponent();
            owner = Owner;
            // Unsubscribed again when the control is disposed; removing a handler that is already
            // gone does nothing, so running both this handler and Dispose is harmless.
            owner.TuningsChanged += new EventHandler(TuningReadDone);
            Disposed += delegate { if(owner != null) owner.TuningsChanged -= new EventHandler(TuningReadDone); };
        }
        /// <summary>
        /// Hides the base Dispose rather than overriding it, so the unsubscribe here runs only when
        /// called through this type; the Disposed handler covers the other paths.
        /// </summary>
        public void Dispose()
        {
            if(owner != null)
                owner.TuningsChanged -= new EventHandler(TuningReadDone);
            base.Dispose();
        }
        public override void LinkWithCoordinators(ConfigData Config, StaticData Static)
        {
            this.Config = Config;
            this.Static = Static;

            // Colours for the Flash call in TuningReadDone, with yellow as the highlight between
            // the group box's normal background.
            gb_Current.SetColors(gb_Original.BackColor, Color.Yellow, gb_Original.BackColor);

            // if the CAN buss is not capable of changing tunings, we don't need the big send buttons
            btnImplementOriginal.Enabled = false;
            btnImplementSuggested.Enabled = false;

            // The buttons follow the configuration; the false assignments just above are
            // overwritten at once.
            btnImplementOriginal.Enabled = Config.CanChangeTunings;
            btnImplementSuggested.Enabled = Config.CanChangeTunings;

            // record the original display
            origAction = Static.uActionTerm;
            origP = Static.uPTerm;
            origI = Static.uITerm;
            origD = Static.uDTerm;
            origF = Static.uFTerm;

            lblOrigAction.Text = origAction == 0.0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
            lblOrigP.Text = Math.Abs(origP).ToString(); 
            lblOrigI.Text = origI.ToString();
            lblOrigD.Text = origD.ToString();

            // Fills the current-tunings group straight away instead of waiting for the owner's
            // first TuningsChanged event.
            TuningReadDone(null, null);
        }

        private void TuningReadDone(object sender, EventArgs e)
        {
            // Returns early until both the owner and LinkWithCoordinators have supplied their
            // data, since every later line reads them.
            if(Config == null || owner == null || owner.LiveData == null || Static == null)
                return;

            // TuningsChanged can arrive on a non-UI thread; the call is queued onto the UI thread
            // with the same arguments and this invocation stops.
            if(InvokeRequired)
            {
                BeginInvoke(new EventHandler(TuningReadDone), new object[] { sender, e });
                return;
            }

            // update current tunings display
            if(gb_Current.Visible == true)
            {
                // Same action rule as the original row: live ActionTerm 0 gives the direct name.
                string s_action = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;

                // Compares the formatted text, not the numbers, so the group flashes only when a
                // shown value would change; an unchanged read leaves the labels alone.
                if(lblCurAction.Text != s_action
                                                                        ||
                lblCurP.Text != Math.Abs(owner.LiveData.PTerm).ToString()
                                                                        ||
                lblCurI.Text != owner.LiveData.ITerm.ToString()
                                                                        ||
                lblCurD.Text != owner.LiveData.DTerm.ToString()
                )
                {
                    lblCurAction.Text = s_action;
                    lblCurP.Text = Math.Abs(owner.LiveData.PTerm).ToString();
                    lblCurI.Text = owner.LiveData.ITerm.ToString();
                    lblCurD.Text = owner.LiveData.DTerm.ToString();
                    gb_Current.Flash(500, 1000);
                }
            }
        }

        private void btnImplementSuggested_Click(object sender, EventArgs e)
        {
            // Lists the current live values beside the recommended row's label text in the dialog
            // so the user can compare before confirming.
            string s_action = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
            ConfirmTuningChange dial = new ConfirmTuningChange(Static.myPID.CurrentController.KcPic, Static.myPID.CurrentController.TauIPic, Static.myPID.CurrentController.TauDPic
                ,  s_action, Math.Abs(owner.LiveData.PTerm).ToString(), Math.Abs(owner.LiveData.ITerm).ToString(), Math.Abs(owner.LiveData.DTerm).ToString(),
                lblRecAction.Text, lblRecP.Text, lblRecI.Text, lblRecD.Text, Config.LoopID);
            dial.ShowDialog();
            // Closing the dialog without setting goAhead sends nothing.
            if(dial.goAhead)
            {
                // Sends the values from the recommended info object itself rather than the label
                // text, as absolute values; the action term is not sent.
                StdParams s = (StdParams)Static.myPID.CurrentController.RecommendedTuningInfo;
                owner.SendTuningsToSystem(Math.Abs(s.PTerm), Math.Abs(s.ITerm), Math.Abs(s.DTerm), true);
            }

        }
        private void btnImplementOriginal_Click(object sender, EventArgs e)
        {
            // Mirrors the suggested handler, but the proposed values are the original-row labels.
            string s_action = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
            ConfirmTuningChange dial = new ConfirmTuningChange(Static.myPID.CurrentController.KcPic, Static.myPID.CurrentController.TauIPic, Static.myPID.CurrentController.TauDPic,
                s_action, Math.Abs(owner.LiveData.PTerm).ToString(), Math.Abs(owner.LiveData.ITerm).ToString(), Math.Abs(owner.LiveData.DTerm).ToString(),
                lblOrigAction.Text, lblOrigP.Text, lblOrigI.Text, lblOrigD.Text, Config.LoopID);
            dial.ShowDialog();
            if(dial.goAhead)
            {
                // Absolute values of the snapshot from LinkWithCoordinators, so these are what the
                // panel saw at link time even if the device has changed since.
                owner.SendTuningsToSystem(Math.Abs(origP), Math.Abs(origI), Math.Abs(origD), true);
            }
        }

        private void writeComplete()
        {
        }

        private void ABTuningPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Recommended values are reloaded each time the panel becomes visible, so they follow
            // the current controller's latest recommendation; this reads Static, which
            // LinkWithCoordinators stores.
            if(Visible)
            {
                StdParams std = (StdParams)Static.myPID.CurrentController.RecommendedTuningInfo;
                lblRecAction.Text = std.Action == 0.0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                lblRecP.Text = Math.Abs(std.PTerm).ToString();
                lblRecI.Text = std.ITerm.ToString();
                lblRecD.Text = std.DTerm.ToString();

                // Forces a repaint so the labels get placed and the grid drawn with the new text.
                Refresh();
            }
        }

        private void ABTuningPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Moved first so the labels and buttons are placed against the same geometry drawn
            // below.
            SetUpButtons();

            TopCurveHeight = HeaderRowHeight;
            TopCurveShift = 0;
            ShiftOffset = 0.5;

            Pen box = new Pen(Color.FromArgb(208, 208, 191), myPenWidth);
            Color A1 = Color.White;
            Color A2 = Color.Silver;

            Color Row1_1 = Color.White;
            Color Row1_2 = Color.LightBlue;
            Color Row2_1 = Color.White;
            Color Row2_2 = Color.LightGray;

            // # 1 row
            Rectangle row1 = new Rectangle(LeftOffset, TopOffset + TopCurveHeight, Column1_Width + 4 * Column2to5Width + column6Width, RowHeight);
            Rectangle row2 = new Rectangle(LeftOffset, TopOffset + TopCurveHeight + RowHeight + RowOffset, Column1_Width + 4 * Column2to5Width + column6Width, RowHeight);
            LinearGradientBrush myBrush1 = new LinearGradientBrush(row1, Row1_1, Row1_2, LinearGradientMode.Vertical);
            LinearGradientBrush myBrush2 = new LinearGradientBrush(row2, Row2_1, Row2_2, LinearGradientMode.Vertical);
            g.FillRectangle(myBrush1, row1);
            g.FillRectangle(myBrush2, row2);

            // Draw first column
            Rectangle firstColumn_row1 = new Rectangle(LeftOffset, TopOffset + TopCurveHeight, Column1_Width, RowHeight);
            Rectangle firstColumn_row2 = new Rectangle(LeftOffset, TopOffset + RowHeight + TopCurveHeight + RowOffset, Column1_Width, RowHeight);
            g.DrawRectangle(box, firstColumn_row1);
            g.DrawRectangle(box, firstColumn_row2);
            g.DrawString("Recommended Tunings", new System.Drawing.Font("MS Sans Serif", 10), Pens.Black.Brush,firstColumn_row1.Left + 5 + btnImplementSuggested.Width,firstColumn_row1.Top + 0.3F * RowHeight);
            g.DrawString("Original Tunings", new System.Drawing.Font("MS Sans Serif", 10), Pens.Black.Brush,firstColumn_row2.Left + 5 + btnImplementOriginal.Width,firstColumn_row2.Top + 0.3F * RowHeight);
            // 2-5 rows      //Header row
            for (int i=0; i<4;i++)
            {
                g.DrawRectangle(box, LeftOffset + Column1_Width + i * Column2to5Width, TopOffset + TopCurveHeight, Column2to5Width, RowHeight);
                g.DrawRectangle(box, LeftOffset + Column1_Width + i * Column2to5Width, TopOffset + RowOffset + RowHeight + TopCurveHeight, Column2to5Width, RowHeight);

                // The top edge can be offset right by TopCurveShift to slant the header; with the
                // shift 0 the polygon is a plain rectangle 80 wide and 24 tall.
                Point ul = new Point(LeftOffset + Column1_Width + TopCurveShift + i * Column2to5Width, TopOffset);
                Point ur = new Point(ul.X + Column2to5Width, ul.Y);
                Point lr = new Point(LeftOffset + Column1_Width + i * Column2to5Width, TopOffset + TopCurveHeight);
                Point ll = new Point(lr.X + Column2to5Width, lr.Y);
                // Order is top-left, top-right, bottom-right, bottom-left, so the outline does not
                // cross itself.
                Point[] points = { ul, ur, ll, lr };
                Rectangle layer = new Rectangle(new Point(LeftOffset + Column1_Width + i * Column2to5Width, TopOffset), new System.Drawing.Size(Column2to5Width + TopCurveShift, TopCurveHeight));
                LinearGradientBrush myBrush3 = new LinearGradientBrush(layer, A1, A2, LinearGradientMode.Vertical);
                g.FillPolygon(myBrush3, points);
                g.DrawPolygon(box, points);

            }

            // Text Data
            // Column Names
            g.DrawString("Action", new System.Drawing.Font("MS Sans Serif", 10), Pens.Black.Brush, Convert.ToInt16(LeftOffset + Column1_Width + (0.5 - ShiftOffset) * Column2to5Width) + 15, TopOffset + myPenWidthShift + 2);
            g.DrawImage(ReturnTransparent(Static.myPID.CurrentController.KcPic), Convert.ToInt16(LeftOffset + Column1_Width+(1.5-ShiftOffset)*Column2to5Width), TopOffset + myPenWidthShift + 2);
            g.DrawImage(ReturnTransparent(Static.myPID.CurrentController.TauIPic), Convert.ToInt16(LeftOffset + Column1_Width + (2.5-ShiftOffset)* Column2to5Width), TopOffset + myPenWidthShift + 2);
            g.DrawImage(ReturnTransparent(Static.myPID.CurrentController.TauDPic), Convert.ToInt16(LeftOffset + Column1_Width + (3.5-ShiftOffset)*Column2to5Width), TopOffset + myPenWidthShift + 2);

        }

        /// <summary>
        /// MakeTransparent changes the passed bitmap itself, so the controller's picture is altered
        /// and the same instance is returned.
        /// </summary>
        private Bitmap ReturnTransparent(Bitmap myImage)
        {
            myImage.MakeTransparent(Color.White);
            return myImage;
        }

        /// <summary>
        /// Centres each value label in its 80 × 39 cell and puts each Send button at the left of
        /// its row.
        /// </summary>
        private void SetUpButtons()
        {
            // With the designer's 72 × 20 labels, shift = 40 − 36 = 4 and, with integer division,
            // centerheight = 19 − 10 = 9.
            int shift = Convert.ToInt16(Column2to5Width/2 - lblOrigP.Width/2);
            int centerheight =  Convert.ToInt16(RowHeight/2-lblOrigP.Height/2);

            // Recommended labels land at y = 0 + 24 + 9 = 33 and x = 5 + 235 + 1 + 4 = 245 for
            // Action, then 325, 405 and 485.
            lblRecAction.Location = new Point(LeftOffset + Column1_Width + myPenWidthShift+ shift, TopOffset + TopCurveHeight + centerheight );
            lblRecP.Location = new Point(LeftOffset + Column1_Width + Column2to5Width+ myPenWidthShift + shift, TopOffset + TopCurveHeight  + centerheight);
            lblRecI.Location = new Point(LeftOffset + Column1_Width + 2 * Column2to5Width +myPenWidthShift + shift, TopOffset + TopCurveHeight  + centerheight);
            lblRecD.Location = new Point(LeftOffset + Column1_Width + 3 * Column2to5Width +myPenWidthShift + shift, TopOffset + TopCurveHeight + centerheight);

            // Original labels sit one row plus the 5-pixel gap lower: y = 24 + 39 + 5 + 9 = 77.
            lblOrigAction.Location = new Point(LeftOffset + Column1_Width + myPenWidthShift+ shift, TopOffset + TopCurveHeight + RowHeight + RowOffset + centerheight);
            lblOrigP.Location = new Point(LeftOffset + Column1_Width + Column2to5Width + myPenWidthShift+ shift, TopOffset + TopCurveHeight + RowHeight + RowOffset+ centerheight);
            lblOrigI.Location = new Point(LeftOffset + Column1_Width + 2 * Column2to5Width + myPenWidthShift+ shift, TopOffset + TopCurveHeight + RowHeight + RowOffset+ centerheight);
            lblOrigD.Location = new Point(LeftOffset + Column1_Width + 3 * Column2to5Width + myPenWidthShift+ shift, TopOffset + TopCurveHeight + RowHeight + RowOffset+ centerheight);

            // Buttons go at x = 6, just inside the first column, at y = 25 and y = 69; the row
            // captions drawn in Paint start after the button width.
            btnImplementSuggested.Location = new Point(LeftOffset + myPenWidthShift, TopOffset + TopCurveHeight + 1);
            btnImplementOriginal.Location = new Point(LeftOffset + myPenWidthShift, TopOffset + TopCurveHeight + RowHeight + RowOffset + 1);
        }
    }
}
