/*
 * Shows a two-row table of recommended and original controller tunings (action, P, I, D, plus an F
 * column in IMC mode) and lets the user send either row to the system through the owning
 * ABOPCComm. The constructor that takes an owner subscribes TuningReadDone to the owner's
 * TuningsChanged event. LinkWithCoordinators must then be called to store Config and Static,
 * capture the original terms and choose IMC mode, since the handlers read those fields.
 * VisibleChanged refills the Recommended row, and each Paint first repositions labels and buttons
 * through SetUpButtons and then draws the grid and headers behind them. Both Send buttons show a
 * ConfirmTuningChange dialog and write only when it returns goAhead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using TunerCommBase;
using JalsaLia;
using static JalsaLia.ControllerSpecification.pid;

namespace ABComm
{
    public partial class ABTuningPanel : TuningPlateBase
    {
        /// <summary>
        /// Source of live tuning values and the target of SendTuningsToSystem; set only by the
        /// constructor that takes an owner.
        /// </summary>
        private ABOPCComm owner;
        /// <summary>
        /// Config and Static stay null until LinkWithCoordinators runs, and TuningReadDone returns
        /// early while either is null.
        /// </summary>
        private ConfigData Config;
        private StaticData Static;

        /// <summary>
        /// Tuning terms captured from Static when LinkWithCoordinators runs;
        /// btnImplementOriginal_Click sends these, so they keep their values while the live tunings
        /// change.
        /// </summary>
        private float origAction;
        private float origP;
        private float origI;
        private float origD;
        private float origF;

        /// <summary>
        /// True when the current controller has showPID false; it adds the fifth F column, the
        /// alpha picture in the confirm dialog and the four-term SendTuningsToSystem overload.
        /// </summary>
        private Boolean IMC = false;

        /// <summary>
        /// Constructor without an owner, so no TuningsChanged subscription is made; double
        /// buffering is turned on only here.
        /// </summary>
        public ABTuningPanel()
        {
            InitializeComponent();
            DoubleBuffered = true;
            this.Refresh();
        }

        /// <summary>
        /// Subscribes to the owner's TuningsChanged and removes the handler when the control is
        /// disposed; removing through a new delegate works because delegates compare equal by
        /// target and method.
        /// </summary>
        public ABTuningPanel(ABOPCComm Owner)
        {
            InitializeComponent();
            owner = Owner;
            owner.TuningsChanged += new EventHandler(TuningReadDone);
            Disposed += delegate { owner.TuningsChanged -= new EventHandler(TuningReadDone); };
        }

        /// <summary>
        /// Hides the inherited parameterless Dispose: unsubscribes from the owner, then runs the
        /// designer's Dispose(true) and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            owner.TuningsChanged -= new EventHandler(TuningReadDone);
            base.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public override void LinkWithCoordinators(ConfigData Config, StaticData Static)
        {
            this.Config = Config;
            this.Static = Static;
            gb_Current.SetColors(gb_Original.BackColor, Color.Yellow, gb_Original.BackColor);

            btnImplementOriginal.Enabled = false;
            btnImplementSuggested.Enabled = false;
            // Both Send buttons end up enabled exactly when Config.CanChangeTunings is true.
            btnImplementOriginal.Enabled = Config.CanChangeTunings;
            btnImplementSuggested.Enabled = Config.CanChangeTunings;

            origAction = Static.uActionTerm;
            origP = Static.uPTerm;
            origI = Static.uITerm;
            origD = Static.uDTerm;
            origF = Static.uFTerm;

            lblOrigAction.Text = origAction == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
            lblOrigP.Text = Math.Abs(origP).ToString();
            lblOrigI.Text = origI.ToString();
            lblOrigD.Text = origD.ToString();

            // IMC is the inverse of showPID, and the F labels are visible only in IMC mode.
            IMC = (Static.myPID.CurrentController.showPID ? false : true);
            lblOrigF.Text = origF.ToString();
            lblOrigF.Visible = IMC;
            lblRecF.Visible = IMC;
            // Fills the Current labels now instead of waiting for the first TuningsChanged event.
            TuningReadDone(null, null);
        }

        /// <summary>
        /// Pixel geometry shared by the Paint handler and SetUpButtons; TopOffset is the top edge
        /// of the header cells.
        /// </summary>
        private int LeftOffset = 5;
        private int TopOffset = 0;
        private float myPenWidth = (float)1;
        private int myPenWidthShift = 1;

        private int RowOffset = 5;
        /// <summary>
        /// Each table row is 39 px tall with 5 px between rows, and the header band above the rows
        /// is 24 px.
        /// </summary>
        private int RowHeight = 39;
        private int TopCurveHeight;
        private int TopCurveShift;
        private int HeaderRowHeight = 24;

        /// <summary>
        /// Non-IMC widths; SetUpButtons rewrites them on every paint (235/80, or 180/75 in IMC), so
        /// both layouts give rows 555 px wide (235 + 4×80 and 180 + 5×75), with column6Width adding
        /// nothing at 0.
        /// </summary>
        private int Column1_Width = 235;
        private int Column2to5Width = 80;
        private int column6Width = 0;
        /// <summary>
        /// Fraction of a column width by which header text and pictures are moved left; Paint sets
        /// it to 0.5, or 0.6 in IMC.
        /// </summary>
        double ShiftOffset = 0;



        /// <summary>
        /// Returns without effect until Config, Static and owner.LiveData all exist. When called
        /// off the UI thread it re-posts itself with BeginInvoke, which queues the call on that
        /// thread and returns without waiting.
        /// </summary>
        private void TuningReadDone(object sender, EventArgs e)
        {
            if (Config == null || owner.LiveData == null || Static == null) return;
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(TuningReadDone), sender, e);
                return;
            }

            // gb_Current starts hidden in the designer, so this block runs only after other code
            // shows it.
            if (gb_Current.Visible)
            {
                string curActionName = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                // Values are compared as formatted text so Flash runs only when a shown value
                // would change; e.g. PTerm moving from -2.5 to 2.5 gives the same text and no
                // flash.
                if (lblCurAction.Text != curActionName ||
                    lblCurP.Text != Math.Abs(owner.LiveData.PTerm).ToString() ||
                    lblCurI.Text != owner.LiveData.ITerm.ToString() ||
                    lblCurD.Text != owner.LiveData.DTerm.ToString())
                {

                    lblCurAction.Text = curActionName;
                    lblCurP.Text = Math.Abs(owner.LiveData.PTerm).ToString();
                    lblCurI.Text = owner.LiveData.ITerm.ToString();
                    lblCurD.Text = owner.LiveData.DTerm.ToString();

                    gb_Current.Flash(500, 1000);
                }
            }
        }

        /// <summary>
        /// Confirms and sends the Recommended row. The dialog compares the absolute live values
        /// with the lblRec label texts, but the values sent come from Static: the rec P, I, D and F
        /// terms in IMC mode, or the controller's RecommendedTuningInfo otherwise.
        /// </summary>
        private void btnImplementSuggested_Click(object sender, EventArgs e)
        {
            string curActionName = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
            ConfirmTuningChange ct;

            if (!IMC)
            {
                // Non-IMC dialog: three parameter pictures and no F value on either side.
                ct = new ConfirmTuningChange(Static.myPID.CurrentController.KcPic, Static.myPID.CurrentController.TauIPic,
                    Static.myPID.CurrentController.TauDPic, curActionName, Math.Abs(owner.LiveData.PTerm).ToString(),
                    Math.Abs(owner.LiveData.ITerm).ToString(), Math.Abs(owner.LiveData.DTerm).ToString(), lblRecAction.Text,
                    lblRecP.Text, lblRecI.Text, lblRecD.Text,Config.LoopID);
            }
            else
            {
                // IMC dialog adds the alpha picture and the F term on both sides.
                ct = new ConfirmTuningChange(Static.myPID.CurrentController.KcPic, Static.myPID.CurrentController.TauIPic,
                    Static.myPID.CurrentController.TauDPic, Static.myPID.CurrentController.alphaPic, curActionName, Math.Abs(owner.LiveData.PTerm).ToString(),
                    Math.Abs(owner.LiveData.ITerm).ToString(), Math.Abs(owner.LiveData.DTerm).ToString(), Math.Abs(owner.LiveData.FTerm).ToString(), lblRecAction.Text,
                    lblRecP.Text, lblRecI.Text, lblRecD.Text, lblRecF.Text, Config.LoopID);

            }
            StdParams tuningInfo;
            // ShowDialog blocks until the user closes the dialog, and goAhead then decides whether
            // anything is written.
            ct.ShowDialog();
            if (ct.goAhead)
            {
                // Every term is sent as an absolute value, so signs are dropped before writing.
                if (IMC)
                    owner.SendTuningsToSystem(Math.Abs(Static.recPTerm), Math.Abs(Static.recITerm),
                            Math.Abs(Static.recDTerm), Math.Abs(Static.recFTerm), true);
                else
                {
                    // This cast throws InvalidCastException if RecommendedTuningInfo is not a
                    // StdParams.
                    tuningInfo = (StdParams)Static.myPID.CurrentController.RecommendedTuningInfo;
                    owner.SendTuningsToSystem(Math.Abs(tuningInfo.PTerm), Math.Abs(tuningInfo.ITerm),
                                Math.Abs(tuningInfo.DTerm), true);
                }
            }
        }       

        /// <summary>
        /// Same confirm-then-send flow as the Recommended button, but the dialog's target side
        /// shows the lblOrig labels and the values sent are the origP to origF values captured by
        /// LinkWithCoordinators.
        /// </summary>
        private void btnImplementOriginal_Click(object sender, EventArgs e)
        {
            string curActionName = owner.LiveData.ActionTerm == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
            ConfirmTuningChange ct = IMC
                ? new ConfirmTuningChange(Static.myPID.CurrentController.KcPic, Static.myPID.CurrentController.TauIPic,
                    Static.myPID.CurrentController.TauDPic, Static.myPID.CurrentController.alphaPic, curActionName, Math.Abs(owner.LiveData.PTerm).ToString(),
                    Math.Abs(owner.LiveData.ITerm).ToString(), Math.Abs(owner.LiveData.DTerm).ToString(), Math.Abs(owner.LiveData.FTerm).ToString(), lblOrigAction.Text,
                    lblOrigP.Text, lblOrigI.Text, lblOrigD.Text, lblOrigF.Text, Config.LoopID)
                : new ConfirmTuningChange(Static.myPID.CurrentController.KcPic, Static.myPID.CurrentController.TauIPic,
                Static.myPID.CurrentController.TauDPic, curActionName, Math.Abs(owner.LiveData.PTerm).ToString(),
                Math.Abs(owner.LiveData.ITerm).ToString(), Math.Abs(owner.LiveData.DTerm).ToString(), lblOrigAction.Text,
                lblOrigP.Text, lblOrigI.Text, lblOrigD.Text,Config.LoopID);
            ct.ShowDialog();            
            if (ct.goAhead)
            {
                if (IMC)
                    owner.SendTuningsToSystem(Math.Abs(origP), Math.Abs(origI), Math.Abs(origD), Math.Abs(origF), true);
                else owner.SendTuningsToSystem(Math.Abs(origP), Math.Abs(origI), Math.Abs(origD), true);
            }
        }

        private void writeComplete()
        {
        }

        private void ABTuningPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                StdParams tuningInfo = (StdParams)Static.myPID.CurrentController.RecommendedTuningInfo;
                lblRecAction.Text = tuningInfo.Action == 0 ? Static.myPID.CurrentController.DirectName : Static.myPID.CurrentController.ReverseName;
                lblRecP.Text = Math.Abs(tuningInfo.PTerm).ToString();
                lblRecI.Text = (tuningInfo.ITerm).ToString();
                lblRecD.Text = (tuningInfo.DTerm).ToString();
                if (IMC) lblRecF.Text = Math.Abs(Static.recFTerm).ToString();
                this.Refresh();
            }
        }

        /// <summary>
        /// Draws the table behind the labels. Non-IMC example: the Recommended row spans y 24 to 63
        /// and the Original row y 68 to 107, each 555 px wide, with 80 px value cells starting at x
        /// 240.
        /// </summary>
        private void ABTuningPanel_Paint(object sender, PaintEventArgs e)
        {

            // Runs first so column widths and label positions follow the current IMC setting
            // before anything is drawn.
            SetUpButtons();
            Graphics g = e.Graphics;
            TopCurveHeight = HeaderRowHeight;
            TopCurveShift = 0;
            ShiftOffset = 0.5;
            Pen p = new Pen(Color.FromArgb(208, 208, 191), myPenWidth);
            Color c1 = Color.White; Color c2 = Color.Silver;
            Color c3 = Color.White; Color c4 = Color.LightBlue;
            Color c5 = Color.White; Color c6 = Color.LightGray;
            // Full-width gradient backgrounds for the two rows: light blue for Recommended, light
            // gray for Original.
            Rectangle r1 = new Rectangle(LeftOffset, TopOffset + TopCurveHeight,
                                         Column1_Width + (IMC ? 5 : 4) * Column2to5Width + column6Width,
                                         RowHeight);
            Rectangle r3 = new Rectangle(LeftOffset, TopOffset + TopCurveHeight + RowHeight + RowOffset,
                             Column1_Width + (IMC ? 5 : 4) * Column2to5Width + column6Width,
                             RowHeight);
            System.Drawing.Drawing2D.LinearGradientBrush b1 = new System.Drawing.Drawing2D.LinearGradientBrush(r1, c3, c4, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            System.Drawing.Drawing2D.LinearGradientBrush b3 = new System.Drawing.Drawing2D.LinearGradientBrush(r3, c5, c6, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            g.FillRectangle(b1, r1);
            g.FillRectangle(b3, r3);
            Rectangle r0 = new Rectangle(LeftOffset, TopOffset + TopCurveHeight,
                                         Column1_Width, RowHeight);
            Rectangle r2 = new Rectangle(LeftOffset, TopOffset + RowHeight + TopCurveHeight + RowOffset,
                                         Column1_Width, RowHeight);
            g.DrawRectangle(p, r0);
            g.DrawRectangle(p, r2);
            // Row titles are drawn to the right of the Send button that sits at the left of each
            // row.
            g.DrawString("Recommended" + (IMC ? "" : " Tunings"), new Font("MS Sans Serif", 10), Pens.Black.Brush, r0.Left + 5f + btnImplementSuggested.Width, r0.Top + 0.3f * RowHeight);
            g.DrawString("Original" + (IMC ? "" : " Tunings"), new Font("MS Sans Serif", 10), Pens.Black.Brush, r2.Left + 5f + btnImplementOriginal.Width, r2.Top + 0.3f * RowHeight);
            // One outlined cell per value column in both rows, plus a header polygon above it;
            // with TopCurveShift at 0 the polygon is a plain rectangle.
            for (int i = 0; i < (IMC ? 5 : 4); i++)
            {
                g.DrawRectangle(p, LeftOffset + Column1_Width + i * Column2to5Width,
                                TopOffset + TopCurveHeight,
                                 Column2to5Width, RowHeight);
                g.DrawRectangle(p, LeftOffset + Column1_Width + i * Column2to5Width, TopOffset + RowOffset + RowHeight + TopCurveHeight,
                                 Column2to5Width, RowHeight);
                Point pt1 = new Point(LeftOffset + Column1_Width + TopCurveShift + i * Column2to5Width, TopOffset);
                Point pt2 = new Point(pt1.X + Column2to5Width, pt1.Y);
                Point pt3 = new Point(LeftOffset + Column1_Width + i * Column2to5Width, TopOffset + TopCurveHeight);
                Point pt4 = new Point(pt3.X + Column2to5Width, pt3.Y);
                Point[] points = { pt1, pt2, pt4, pt3 };
                Rectangle r = new Rectangle(new Point(LeftOffset + Column1_Width + i * Column2to5Width, TopOffset), new Size(Column2to5Width + TopCurveShift, TopCurveHeight));
                System.Drawing.Drawing2D.LinearGradientBrush lBrush = new System.Drawing.Drawing2D.LinearGradientBrush(r, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                g.FillPolygon(lBrush, points);
                g.DrawPolygon(p, points);
            }
            // IMC narrows the columns, so headers move 0.6 of a column left instead of 0.5.
            // Non-IMC example: 'Action' at x = 5 + 235 + 0 + 15 = 255 and the Kc picture at 5 +
            // 235 + 80 = 320. Only Action and the Kc, TauI and TauD pictures are drawn, so the
            // fifth IMC header cell has no content.
            if (IMC) ShiftOffset = 0.6;
            g.DrawString("Action", new Font("MS Sans Serif", 10), Pens.Black.Brush, Convert.ToInt16(LeftOffset + Column1_Width + (0.5 - ShiftOffset) * Column2to5Width) + 15, TopOffset + myPenWidthShift + 2);
            g.DrawImage(ReturnTransparent(Static.myPID.CurrentController.KcPic), Convert.ToInt16(LeftOffset + Column1_Width + (1.5 - ShiftOffset) * Column2to5Width), TopOffset + myPenWidthShift + 2);
            g.DrawImage(ReturnTransparent(Static.myPID.CurrentController.TauIPic), Convert.ToInt16(LeftOffset + Column1_Width + (2.5 - ShiftOffset) * Column2to5Width), TopOffset + myPenWidthShift + 2);
            g.DrawImage(ReturnTransparent(Static.myPID.CurrentController.TauDPic), Convert.ToInt16(LeftOffset + Column1_Width + (3.5 - ShiftOffset) * Column2to5Width), TopOffset + myPenWidthShift + 2);
        }

        /// <summary>
        /// Changes the given bitmap itself, making white pixels transparent, and returns that same
        /// instance, so the controller's pictures are altered in place on every paint.
        /// </summary>
        private Bitmap ReturnTransparent(Bitmap myImage)
        {
            myImage.MakeTransparent(Color.White);
            return myImage;
        }


        private bool restoreStartupOneShot = false;

        /// <summary>
        /// Recomputes column widths for the IMC setting and centers every value label in its cell.
        /// Non-IMC example with integer division: ctrOffsetX = 80/2 - 72/2 = 4 and ctrOffsetY =
        /// 39/2 - 20/2 = 19 - 10 = 9, so lblRecP lands at x = 5 + 235 + 80 + 1 + 4 = 325.
        /// </summary>
        private void SetUpButtons()
        {
            Column1_Width = IMC ? 180 : 235;
            Column2to5Width = IMC ? 75 : 80;
            label5.Text = "Recommended" + (IMC ? "" : " Tunings");
            label6.Text = "Original" + (IMC ? "" : " Tunings");
            // Both offsets use lblOrigP's size for every label, so all value labels are taken to
            // share its size.
            int ctrOffsetX = Convert.ToInt16(Column2to5Width / 2 - lblOrigP.Width / 2);
            int ctrOffsetY = Convert.ToInt16(RowHeight / 2 - lblOrigP.Height / 2);
            lblRecAction.Location = new Point((int)LeftOffset + (int)Column1_Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + ctrOffsetY);
            lblRecP.Location = new Point((int)LeftOffset + (int)Column1_Width + (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + ctrOffsetY);
            lblRecI.Location = new Point((int)LeftOffset + (int)Column1_Width + 2 * (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + ctrOffsetY);
            lblRecD.Location = new Point((int)LeftOffset + (int)Column1_Width + 3 * (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + ctrOffsetY);
            // F labels are moved only in IMC mode; otherwise they stay where they are, hidden by
            // LinkWithCoordinators.
            if(IMC) lblRecF.Location = new Point((int)LeftOffset + (int)Column1_Width + 4 * (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + ctrOffsetY);

            lblOrigAction.Location = new Point((int)LeftOffset + (int)Column1_Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + RowHeight + RowOffset + ctrOffsetY);
            lblOrigP.Location = new Point((int)LeftOffset + (int)Column1_Width + (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + RowHeight + RowOffset + ctrOffsetY);
            lblOrigI.Location = new Point((int)LeftOffset + (int)Column1_Width + 2 * (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + RowHeight + RowOffset + ctrOffsetY);
            lblOrigD.Location = new Point((int)LeftOffset + (int)Column1_Width + 3 * (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + RowHeight + RowOffset + ctrOffsetY);
            if (IMC) lblOrigF.Location = new Point((int)LeftOffset + (int)Column1_Width + 4 * (int)Column2to5Width + myPenWidthShift + ctrOffsetX, (int)TopOffset + TopCurveHeight + RowHeight + RowOffset + ctrOffsetY);


            // Send buttons sit 1 px inside the left edge of their rows.
            btnImplementSuggested.Location = new Point((int)LeftOffset + myPenWidthShift, (int)TopOffset + TopCurveHeight + 1);
            btnImplementOriginal.Location = new Point((int)LeftOffset + myPenWidthShift, (int)TopOffset + TopCurveHeight + (int)RowHeight + (int)RowOffset + 1);
        }
    }
}
