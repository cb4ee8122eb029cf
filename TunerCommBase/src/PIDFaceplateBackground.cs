/*
 * Paints a backdrop of rounded frames captioned Process Values, Modes, Commands and Current Tuning
 * Values, and animates the fill color of the lower band between three configured colors. OnPaint
 * draws a fresh bitmap from CynotiaMeddleBackgroundImage on every paint, sized from ClientSize and
 * laid out from the mode and command counts. GotoHigh, GotoLow and Flash set a start color, an end
 * color and a per-tick step, then enable a 50 ms WinForms timer. Each tick blends toward the end
 * color, stores the result in myBackColor and invalidates, so the next paint shows it. SetColors
 * and the BackColor property supply the low, peak and high colors the animation reads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TunerCommBase
{
    /// <summary>
    /// The frame geometry is fixed in pixels from the top-left corner (outerLeft 10, outerTop 12,
    /// width 260), so only the heights follow the control's size.
    /// </summary>
    public class PIDFaceplateBackground : Panel
    {
        /// <summary>
        /// Fill color of the lower band in the drawn bitmap; the timer animation writes it, and
        /// GotoHigh, GotoLow and Flash start their fades from it.
        /// </summary>
        private Color myBackColor;
        /// <summary>
        /// Set through SetColors; the BackColor setter also sets lowColor, which is the color the
        /// base background returns to when a fade ends.
        /// </summary>
        private Color lowColor, peakColor, highColor, flashcolor;

        /// <summary>
        /// Drives the fades; its Interval is set to 50 ms in the constructor, and every step size
        /// is computed from that interval.
        /// </summary>
        private Timer flashTimer = new Timer();
        /// <summary>
        /// Fraction of the current fade added per tick, computed as Interval divided by the
        /// duration in ms: 400 ms gives 0.125, so eight ticks.
        /// </summary>
        private float curStep;

        /// <summary>
        /// Endpoints of the segment being faded; the tick blends between them by currentfade.
        /// </summary>
        private Color StartColor, EndColor;
        /// <summary>
        /// True while a Flash still has its second segment to run, toward NextColor at nextStep;
        /// the tick clears it when it switches to that segment.
        /// </summary>
        private bool DoNextColor;
        private Color NextColor;
        private float nextStep;

        /// <summary>
        /// Layout counts used until the properties change them; the default of two modes means the
        /// modes frame is drawn.
        /// </summary>
        private int numModes = 2;
        private int numCommands = 5;
        /// <summary>
        /// Progress through the current segment; it is reset to 0 at each segment boundary, so it
        /// stays below 1 whenever the color is computed.
        /// </summary>
        private float currentfade = 0;

        /// <summary>
        /// Designer container, created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first so that components exists. The style flags route all
        /// painting through OnPaint into an off-screen buffer, which keeps the repaints every 50 ms
        /// from flickering, and UpdateStyles applies the flags.
        /// </summary>
        public PIDFaceplateBackground()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            // Reads the BackColor property declared below; with the timer still disabled it
            // returns base.BackColor, so the band starts in the panel's own color.
            myBackColor = this.BackColor;

            // This WinForms timer raises Tick on the UI thread, so flashTimer_Tick can change the
            // control and call Invalidate directly.
            flashTimer.Enabled = false;
            flashTimer.Interval = 50;
            flashTimer.Tick += new EventHandler(flashTimer_Tick);
        }

        /// <summary>
        /// Changing either count invalidates the control so the frames are redrawn. A value of 1 or
        /// less leaves modeHeight at 0, which drops the modes frame and its caption and moves the
        /// Commands caption up to the top edge.
        /// </summary>
        public int NumberOfModes
        {
            get { return numModes; }
            set { numModes = value; this.Invalidate(); }
        }

        /// <summary>
        /// Each command adds 22 px to the right-hand column: 5 commands give 20 + 5 × 22 = 130.
        /// </summary>
        public int NumberOfCommands
        {
            get { return numCommands; }
            set { numCommands = value; this.Invalidate(); }
        }

        /// <summary>
        /// base.OnPaint fills the base background first. The bitmap drawn over it starts fully
        /// transparent, so only the frames, captions and filled band cover that background. A new
        /// bitmap is built on each paint and disposed by the using statement.
        /// </summary>
        protected override void  OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Bitmap bg = CynotiaMeddleBackgroundImage())
                e.Graphics.DrawImage(bg, 0, 0);
        }

        /// <summary>
        /// Builds the same frames, band and captions as CynotiaMeddleBackgroundImage with larger
        /// lower-left corners. The upper box uses a 100 × 50 ellipse arc, the outer box and band
        /// use a 110 px arc, and the right column uses 50 px arcs. The default outerHeight and the
        /// resize threshold are 400 instead of 420. Returns a new bitmap that the caller owns and
        /// should dispose.
        /// </summary>
        private Bitmap myBackGroundImage()
        {
            Bitmap tm = new Bitmap(ClientSize.Width, ClientSize.Height);
            Graphics g = Graphics.FromImage(tm);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int outerLeft = 10;
            int outerTop = 12;
            int modeHeight = 0;
            int commandHeight = (20 + 5 * 22);
            int commandWidth = 112;
            int outerHeight = 400;
            int outerHeightNormal = 300;
            int outerWidth = 260;
            int bracketWidth = 18;
            int bracketBaseHeight = 50;
            int valuesWidth = 110;
            int valuesWidthCut = (int)(.8 * valuesWidth);

            // From 400 px tall the frames follow the control: a height of 450 gives an outer frame
            // 426 tall, with the band boundary 300 px below outerTop.
            if (ClientSize.Height > 400 - 1)
            {
                outerHeight = ClientSize.Height - 2 * outerTop;
                outerHeightNormal = ClientSize.Height - 150;
            }

            if (numModes > 1)
                modeHeight = 20 + (numModes * 22);
            commandHeight = 20 + (numCommands * 22);
            Font ft = new Font("Microsoft Sans Serif", (float)7);


            int modeheight = System.Convert.ToInt16(bracketWidth / 2);

            Pen p = new Pen(Color.Black, 2);

            GraphicsPath pth = new GraphicsPath();
            pth.StartFigure();
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop , bracketWidth, bracketWidth, 270, 90); //Right Top Square
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeightNormal - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
            pth.AddArc(outerLeft, outerTop + outerHeightNormal - bracketBaseHeight, bracketBaseHeight * 2, bracketBaseHeight, 90, 90);  //maintain bottom height
            pth.AddArc(outerLeft, outerTop, bracketWidth, bracketWidth, 180, 90);  //end at the start
            pth.CloseFigure();

            pth.StartFigure();
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop, bracketWidth, bracketWidth, 270, 90); //Right Top Square
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeight - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
            pth.AddArc(outerLeft , outerTop  + outerHeight - valuesWidth , valuesWidth, valuesWidth, 90, 90);
            pth.AddArc(outerLeft, outerTop, bracketWidth, bracketWidth, 180, 90);  //end at the start
            pth.CloseFigure();

            pth.StartFigure();
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop, bracketWidth, bracketWidth, 270, 90); //Right Top Square
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + modeHeight + commandHeight - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
            pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop + modeHeight + commandHeight - bracketBaseHeight, bracketBaseHeight, bracketBaseHeight, 90, 90);
            pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop, bracketWidth, bracketWidth, 180, 90);
            pth.CloseFigure();
            if (modeHeight != 0)
            {
                pth.StartFigure();
                pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop, bracketWidth, bracketWidth, 270, 90); //Right Top Square
                pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + modeHeight  - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
                pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop + modeHeight  - bracketBaseHeight, bracketBaseHeight, bracketBaseHeight, 90, 90);
                pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop, bracketWidth, bracketWidth, 180, 90); 
                pth.CloseFigure();
            }
            g.DrawPath(p, pth);
            pth.Reset();
            pth.StartFigure();
            pth.AddArc(outerLeft, outerTop + outerHeight - valuesWidth, valuesWidth, valuesWidth, 180, -90);
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeight - bracketWidth, bracketWidth, bracketWidth, 90,  -90);
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeightNormal - bracketWidth, bracketWidth, bracketWidth, 0, 90);
            pth.AddArc(outerLeft, outerTop + outerHeightNormal - bracketBaseHeight, bracketBaseHeight * 2, bracketBaseHeight, 90, 90);
            pth.CloseFigure();
            g.FillPath(new Pen(myBackColor).Brush, pth);
            g.DrawPath(p, pth);
            pth.Reset();


            SizeF labelSize = g.MeasureString("Process Values", ft);
            int arcSize = (int)(.75 * labelSize.Height);
            int centerXpos = (outerLeft + (int)(.5 * (outerWidth - commandWidth)));
            pth.StartFigure();
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop, arcSize, arcSize, 0, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop, arcSize, arcSize, 90, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
            pth.CloseFigure();
            g.FillPath(new Pen(Color.White).Brush, pth);
            g.DrawPath(p, pth);
            pth.Reset();
           
            g.DrawString("Process Values",  ft,new Pen(Color.Black).Brush, 
                (float)(4 + outerLeft + (int)(.5 * (outerWidth - commandWidth)) - (int)(labelSize.Width * .5)), 
                (float)(1 + outerTop - (int)(labelSize.Height * .5)));


            if (modeHeight != 0)
            {
                labelSize = g.MeasureString("Modes", ft);
                arcSize = (int)(labelSize.Height * .75);
                centerXpos = outerLeft + (outerWidth - commandWidth) + (int)(.5 * commandWidth);
                pth.StartFigure();
                pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
                pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop, arcSize, arcSize, 0, 90);
                pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop, arcSize, arcSize, 90, 90);
                pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
                pth.CloseFigure();
                g.FillPath(new Pen(Color.White).Brush, pth);
                g.DrawPath(p, pth);
                pth.Reset();

                g.DrawString("Modes", ft, new Pen(Color.Black).Brush, 
                    (float)(4 +centerXpos - (int)(labelSize.Width * .5)),
                    (float)(1 + outerTop - (int)(labelSize.Height * .5)));
            }

            labelSize = g.MeasureString("Commands", ft);
            arcSize = (int)(labelSize.Height * .75);
            int centerYpos = outerTop + modeHeight;
            centerXpos = outerLeft + (outerWidth - commandWidth) + (int)(.5 * commandWidth);
            pth.StartFigure();
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)),  centerYpos, arcSize, arcSize, 0, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos, arcSize, arcSize, 90, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
            pth.CloseFigure();
            g.FillPath(new Pen(Color.White).Brush, pth);
            g.DrawPath(p, pth);
            pth.Reset();

            g.DrawString("Commands", ft, new Pen(Color.Black).Brush, 
                (float)(4 +centerXpos - (int)(labelSize.Width * .5)),
                (float)(1 + centerYpos - (int)(labelSize.Height * .5)));

            labelSize = g.MeasureString("Current Tuning Values", ft);
            arcSize = (int)(labelSize.Height * .75);
            centerYpos = outerTop + outerHeightNormal;
            centerXpos = outerLeft + (int)(.5 * outerWidth);
            pth.StartFigure();
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)),  centerYpos, arcSize, arcSize, 0, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos, arcSize, arcSize, 90, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
            pth.CloseFigure();
            g.FillPath(new Pen(Color.White).Brush, pth);
            g.DrawPath(p, pth);
            pth.Reset();

            g.DrawString("Current Tuning Values", ft, new Pen(Color.Black).Brush, 
                (float)(4 +centerXpos - (int)(labelSize.Width * .5)),
                (float)(1 + centerYpos - (int)(labelSize.Height * .5)));

            pth.Dispose();
            p.Dispose();
            return tm;
        }

        /// <summary>
        /// Draws onto a new bitmap of ClientSize in three passes: outline the frames, fill and
        /// outline the lower band in myBackColor, then put a white pill caption on each frame's top
        /// edge. The pen, font, path and Graphics are disposed before returning. The caller owns
        /// the bitmap, and OnPaint disposes it after drawing.
        /// </summary>
        private Bitmap CynotiaMeddleBackgroundImage()
        {
            Bitmap tm = new Bitmap(ClientSize.Width, ClientSize.Height);
            Graphics g = Graphics.FromImage(tm);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Corners are arcs in an 18 px square, so their radius is 9; with the defaults the
            // outer frame spans x 10 to 270 and y 12 to 432.
            int outerLeft = 10;
            int outerTop = 12;
            int modeHeight = 0;
            int commandHeight = (20 + 5 * 22);
            int commandWidth = 112;
            int outerHeight = 420;
            int outerHeightNormal = 300;
            int outerWidth = 260;
            int bracketWidth = 18;
            int bracketBaseHeight = 50;
            int valuesWidth = 110;
            int valuesWidthCut = (int)(.8 * bracketWidth);

            // From 420 px tall the frames follow the control: a height of 500 gives an outer frame
            // 476 tall, ending 12 px above the bottom, and a band boundary at y 362. Below 420 px
            // the defaults of 420 and 300 stand whatever the size.
            if (ClientSize.Height > 420 - 1)
            {
                outerHeight = ClientSize.Height - 2 * outerTop;
                outerHeightNormal = ClientSize.Height - 150;
            }

            // With the default of 2 modes, modeHeight is 20 + 2 × 22 = 64; one mode or none leaves
            // it at 0.
            if (numModes > 1)
                modeHeight = 20 + (numModes * 22);
            // Replaces the initial value with one computed from the actual count: 5 commands give
            // 130, so with two modes the right column ends at y 12 + 64 + 130 = 206.
            commandHeight = 20 + (numCommands * 22);
            Font ft = new Font("Microsoft Sans Serif", (float)7);


            int modeheight = System.Convert.ToInt16(bracketWidth / 2);

            Pen p = new Pen(Color.Black, 2);

            // One path collects several closed figures so that a single DrawPath outlines them
            // all: the upper box down to outerHeightNormal, the whole outer box, the right-hand
            // column, and the modes box when there is one.
            GraphicsPath pth = new GraphicsPath();
            pth.StartFigure();
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop , bracketWidth, bracketWidth, 270, 90); //Right Top Square
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeightNormal - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
            // This lower-left corner is a 36 × 18 ellipse arc, wider than the other 18 px corners.
            pth.AddArc(outerLeft, outerTop + outerHeightNormal - bracketWidth, bracketWidth * 2, bracketWidth, 90, 90);  //maintain bottom height
            pth.AddArc(outerLeft, outerTop, bracketWidth, bracketWidth, 180, 90);  //end at the start
            pth.CloseFigure();

            pth.StartFigure();
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop, bracketWidth, bracketWidth, 270, 90); //Right Top Square
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeight - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
            pth.AddArc(outerLeft, outerTop + outerHeight - bracketWidth, bracketWidth, bracketWidth, 90, 90);
            pth.AddArc(outerLeft, outerTop, bracketWidth, bracketWidth, 180, 90);  //end at the start
            pth.CloseFigure();

            // The right-hand column runs from x outerLeft + outerWidth - commandWidth, 158 by
            // default, to 270, and is tall enough for the modes and commands together.
            pth.StartFigure();
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop, bracketWidth, bracketWidth, 270, 90); //Right Top Square
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + modeHeight + commandHeight - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
            pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop + modeHeight + commandHeight - bracketWidth, bracketWidth, bracketWidth, 90, 90);
            pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop, bracketWidth, bracketWidth, 180, 90);
            pth.CloseFigure();
            // The modes box is a separate figure over the top of the column, so its lower edge
            // divides the modes from the commands.
            if (modeHeight != 0)
            {
                pth.StartFigure();
                pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop, bracketWidth, bracketWidth, 270, 90); //Right Top Square
                pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + modeHeight - bracketWidth, bracketWidth, bracketWidth, 0, 90);  //end at the start
                pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop + modeHeight - bracketWidth, bracketWidth, bracketWidth, 90, 90);
                pth.AddArc(outerLeft + outerWidth - commandWidth, outerTop, bracketWidth, bracketWidth, 180, 90);
                pth.CloseFigure();
            }
            g.DrawPath(p, pth);
            // Reset clears the figures just drawn, so the band path starts empty.
            pth.Reset();
            // The band between outerHeightNormal and outerHeight; the first two arcs sweep -90 so
            // that the outline traces the bottom edge first and then closes along the upper box's
            // lower edge.
            pth.StartFigure();
            pth.AddArc(outerLeft, outerTop + outerHeight - bracketWidth, bracketWidth , bracketWidth , 180, -90);
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeight - bracketWidth, bracketWidth, bracketWidth, 90,  -90);
            pth.AddArc(outerLeft + outerWidth - bracketWidth, outerTop + outerHeightNormal - bracketWidth, bracketWidth, bracketWidth, 0, 90);
            pth.AddArc(outerLeft, outerTop + outerHeightNormal - bracketWidth, bracketWidth * 2, bracketWidth, 90, 90);
            pth.CloseFigure();
            // myBackColor is the only color in the bitmap that flashTimer_Tick changes, so this
            // band is the part of the drawing that animates.
            using (SolidBrush middleBrush = new SolidBrush(myBackColor)) g.FillPath(middleBrush, pth);
            g.DrawPath(p, pth);
            pth.Reset();

            // Each caption is a white pill straddling a frame's top edge. The pill reaches half
            // the text height above the line and 0.75 of it below, and runs from the text's left
            // edge to arcSize past its right edge. The text is then drawn 4 px right and 1 px down
            // from the pill's top-left corner.
            SizeF labelSize = g.MeasureString("Process Values", ft);
            int arcSize = (int)(labelSize.Height * .75);
            // Centered over the part of the frame outside the command column: 10 + 148 / 2 = 84.
            int centerXpos = (outerLeft + (int)(.5 * (outerWidth - commandWidth)));
            pth.StartFigure();
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop, arcSize, arcSize, 0, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop, arcSize, arcSize, 90, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
            pth.CloseFigure();
            g.FillPath(Brushes.White, pth);
            g.DrawPath(p, pth);
            pth.Reset();

            g.DrawString("Process Values", ft, Brushes.Black,
                (float)(4 + outerLeft + (int)(.5 * (outerWidth - commandWidth)) - (int)(labelSize.Width * .5)),
                (float)(1 + outerTop - (int)(labelSize.Height * .5)));


            if (modeHeight != 0)
            {
                labelSize = g.MeasureString("Modes", ft);
                arcSize = (int)(labelSize.Height * .75);
                // Centered in the command column: 10 + 148 + 56 = 214.
                centerXpos = outerLeft + (outerWidth - commandWidth) + (int)(.5 * commandWidth);
                pth.StartFigure();
                pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
                pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), outerTop, arcSize, arcSize, 0, 90);
                pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop, arcSize, arcSize, 90, 90);
                pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), outerTop - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
                pth.CloseFigure();
                g.FillPath(Brushes.White, pth);
                g.DrawPath(p, pth);
                pth.Reset();

                g.DrawString("Modes", ft, Brushes.Black,
                    (float)(4 + centerXpos - (int)(labelSize.Width * .5)),
                    (float)(1 + outerTop - (int)(labelSize.Height * .5)));
            }

            labelSize = g.MeasureString("Commands", ft);
            arcSize = (int)(labelSize.Height * .75);
            // The Commands caption sits on the boundary below the modes box, y 12 + 64 = 76 by
            // default, or on the top edge when there is no modes box.
            int centerYpos = outerTop + modeHeight;
            centerXpos = outerLeft + (outerWidth - commandWidth) + (int)(.5 * commandWidth);
            pth.StartFigure();
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), centerYpos, arcSize, arcSize, 0, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos, arcSize, arcSize, 90, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
            pth.CloseFigure();
            g.FillPath(Brushes.White, pth);
            g.DrawPath(p, pth);
            pth.Reset();

            g.DrawString("Commands", ft, Brushes.Black,
                (float)(4 + centerXpos - (int)(labelSize.Width * .5)),
                (float)(1 + centerYpos - (int)(labelSize.Height * .5)));

            labelSize = g.MeasureString("Current Tuning Values", ft);
            arcSize = (int)(labelSize.Height * .75);
            // Sits on the band's upper edge, centered across the full frame width at x 140.
            centerYpos = outerTop + outerHeightNormal;
            centerXpos = outerLeft + (int)(.5 * outerWidth);
            pth.StartFigure();
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 270, 90);
            pth.AddArc((int)(centerXpos + (labelSize.Width * .5)), centerYpos, arcSize, arcSize, 0, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos, arcSize, arcSize, 90, 90);
            pth.AddArc((int)(centerXpos - (labelSize.Width * .5)), centerYpos - (int)(labelSize.Height * .5), arcSize, arcSize, 180, 90);
            pth.CloseFigure();
            g.FillPath(Brushes.White, pth);
            g.DrawPath(p, pth);
            pth.Reset();

            g.DrawString("Current Tuning Values", ft, Brushes.Black,
                (float)(4 + centerXpos - (int)(labelSize.Width * .5)),
                (float)(1 + centerYpos - (int)(labelSize.Height * .5)));

            pth.Dispose();
            p.Dispose();
            ft.Dispose();
            g.Dispose();
            return tm;
        }

        /// <summary>
        /// Hides Control.BackColor instead of overriding it, so this logic runs only through a
        /// PIDFaceplateBackground reference; a Control or Panel reference reaches the base
        /// property. During a fade the getter reports lowColor, the color the panel returns to. The
        /// setter only records the color then, applying it to the base background only when no fade
        /// is running. The setter never touches myBackColor, so the band keeps its color until
        /// SetColors or the next fade changes it.
        /// </summary>
        public Color BackColor
        {
            get
            {
                if (flashTimer.Enabled)
                    return lowColor;
                else return base.BackColor;
            }
            set
            {
                lowColor = value;
                if (!flashTimer.Enabled)
                    base.BackColor = lowColor;
            }
        }

        /// <summary>
        /// With no fade running, the band takes lowColor at once; this shows at the next repaint,
        /// since nothing is invalidated here. During a fade, the current segment is re-pointed to
        /// the new colors: with a positive step it runs from low to peak with high next, otherwise
        /// from peak to high. NextColor is used only if DoNextColor is still set.
        /// </summary>
        public void SetColors(Color LowColor, Color PeakColor, Color HighColor)
        {
            lowColor = LowColor;
            flashcolor = lowColor;
            highColor = HighColor;
            peakColor = PeakColor;
            if (!flashTimer.Enabled)
                myBackColor = lowColor;
            else
            {
                StartColor = (curStep > 0) ? lowColor : peakColor;
                EndColor = (curStep > 0) ? peakColor : highColor;
                NextColor = highColor;
            }
        }


        /// <summary>
        /// Fades the band from its current color to highColor in 50 ms ticks: a time of 400 gives a
        /// step of 0.125, so eight ticks. A time of 0 gives an infinite step, which ends the fade
        /// on the first tick; a negative time never reaches the end. currentfade is not reset, so a
        /// call during a running fade keeps its fraction: at 0.5 with a step of 0.25, two ticks
        /// remain. Any pending Flash segment is dropped.
        /// </summary>
        public void GotoHigh(int time)
        {
            StartColor = myBackColor;
            EndColor = highColor;
            DoNextColor = false;
            curStep = ((float)flashTimer.Interval / (float)time);
            flashTimer.Enabled = true;
        }

        /// <summary>
        /// Works like GotoHigh but fades toward lowColor; when it ends, the base background is also
        /// set to lowColor, so the band and the panel match.
        /// </summary>
        public void GotoLow(int time)
        {
            StartColor = myBackColor;
            EndColor = lowColor;
            DoNextColor = false;
            curStep = ((float)flashTimer.Interval / (float)time);
            flashTimer.Enabled = true;
        }

        /// <summary>
        /// Runs two segments: up to peakColor over uptime, then to highColor over downtime. From
        /// idle it starts at lowColor; during a fade it starts from the band's current color. An
        /// uptime of 200 and a downtime of 800 give steps of 0.25 and 0.0625, so 4 ticks up and 16
        /// down.
        /// </summary>
        public void Flash(int uptime, int downtime)
        {
            StartColor = (flashTimer.Enabled) ? myBackColor : lowColor;
            EndColor = peakColor;
            NextColor = highColor;
            DoNextColor = true;
            curStep = ((float)flashTimer.Interval / (float)uptime);          //nextstep is setup with the time then it goes ont o the nextcolor
            nextStep = ((float)flashTimer.Interval / (float)downtime);
            flashTimer.Enabled = true;
        }


        /// <summary>
        /// Advances currentfade by curStep. Once it reaches 1 the segment ends and its end color
        /// becomes the new start. Because currentfade is reset to 0 before blending, the exact end
        /// color shows on the boundary tick and any overshoot is dropped: with a step of 0.3 the
        /// fractions are 0.3, 0.6, 0.9, then 0.
        /// </summary>
        private void flashTimer_Tick(object sender, EventArgs e)
        {
            currentfade += curStep;
            if (currentfade >= 1)
            {
                currentfade = 0.0f;
                StartColor = EndColor;
                if (DoNextColor)
                {
                    curStep = nextStep;
                    EndColor = NextColor;
                    DoNextColor = false;
                }
                else
                {
                    // After the timer stops, the band keeps the final EndColor, which is highColor
                    // after Flash or GotoHigh, while the base background goes back to lowColor.
                    flashTimer.Enabled = false;
                    base.BackColor = lowColor;
                }
            }
            // Blends each channel linearly and truncates the result; with a positive step and
            // currentfade below 1, every channel stays within 0 to 255. Blending (0, 0, 0) toward
            // (200, 100, 50) at 0.25 gives (50, 25, 12), and FromArgb with three values makes the
            // color opaque.
            int red = (int)(EndColor.R * currentfade + StartColor.R * (1.0f - currentfade));
            int green = (int)(EndColor.G * currentfade + StartColor.G * (1.0f - currentfade));
            int blue = (int)(EndColor.B * currentfade + StartColor.B * (1.0f - currentfade));
            Color nextcolor = Color.FromArgb(red, green, blue);
            myBackColor = nextcolor;
            this.Invalidate();
        }
        /// <summary>
        /// Disposes the designer container only when called through Dispose rather than a
        /// finalizer, then lets Panel release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Only creates the components container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
