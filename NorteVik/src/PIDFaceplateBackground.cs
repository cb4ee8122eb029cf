/*
 * Draws a fixed-layout faceplate background for a PID display and animates the fill color of its
 * middle band. OnPaint calls CynotiaMeddleBackgroundImage on every paint, which builds a fresh
 * bitmap the size of the client area. The outline heights in that bitmap follow the client height
 * and the NumberOfModes and NumberOfCommands properties, whose setters invalidate the control.
 * GotoHigh, GotoLow and Flash set a start color, an end color and a per-tick step, then start a 50
 * ms timer. Each tick blends the two colors into myBackColor and invalidates, so the next paint
 * fills the band with the new shade. SetColors supplies the low, peak and high colors these
 * transitions use; until it is called those fields hold the default Color value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace NorteVik
{
  /// <summary>
  /// A panel that paints its own outlines and header labels and cross-fades the fill of one region
  /// between caller-supplied colors.
  /// </summary>
  public class PIDFaceplateBackground : Panel
  {
    // Colors for Flasher

    Color myBackColor;
    /// <summary>
    /// Resting color: transitions end on it, and it is what BackColor reports while the timer runs.
    /// </summary>
    Color lowColor;
    /// <summary>
    /// Target of the first leg of Flash.
    /// </summary>
    Color peakColor;
    /// <summary>
    /// Target of GotoHigh and of the second leg of Flash.
    /// </summary>
    Color highColor;
    /// <summary>
    /// Assigned by SetColors but not read by any code shown here.
    /// </summary>
    Color flashcolor;


    /// <summary>
    /// Drives all color transitions; while it is enabled a fade is in progress, and several members
    /// test Enabled to decide which color to use.
    /// </summary>
    Timer flashTimer = new Timer();
    /// <summary>
    /// Fraction of the fade added per tick: the timer interval divided by the transition time, e.g.
    /// 50 / 500 = 0.1, so ten ticks.
    /// </summary>
    float curStep;
    Color StartColor;
    Color EndColor;
    /// <summary>
    /// When true, the end of the current leg starts a second leg toward NextColor at nextStep
    /// instead of stopping the timer.
    /// </summary>
    bool DoNextColor = false;
    Color NextColor;
    /// <summary>
    /// Per-tick step of the second Flash leg, set from the down time.
    /// </summary>
    float nextStep;

    private System.ComponentModel.IContainer components = null;

    public PIDFaceplateBackground()
    {
      InitializeComponent();
      // Buffering and user painting route each repaint through an off-screen buffer, so the
      // 20-per-second repaints during a fade replace the image in one step.
      DoubleBuffered = true;
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      UpdateStyles();
      // Starts the middle-band fill at the initial back color; the timer is not yet enabled, so
      // this reads base.BackColor.
      myBackColor = BackColor;

      flashTimer.Enabled = false;
      // The step sizes in GotoHigh, GotoLow and Flash are computed from this interval, so changing
      // it keeps transition times but changes the number of steps.
      flashTimer.Interval = 50;	// Call flash when expires
      flashTimer.Tick += flashTimer_Tick;


    }

    /// <summary>
    /// Mode rows; at 1 or fewer no modes section or label is drawn.
    /// </summary>
    int numModes = 2;
    /// <summary>
    /// Setting the count repaints, since the modes height is 20 + 22 per mode.
    /// </summary>
    public int NumberOfModes
    {
      get
      {
        return numModes;
      }
      set
      {
        numModes = value;
        Invalidate();
      }
    }
    int numCommands = 5;
    /// <summary>
    /// Setting the count repaints, since the commands height is 20 + 22 per command.
    /// </summary>
    public int NumberOfCommands
    {
      get
      {
        return numCommands;
      }
      set
      {
        numCommands = value;
        Invalidate();
      }
    }


    /// <summary>
    /// Rebuilds the whole background on each paint, so size, count and color changes appear without
    /// any cached image to clear.
    /// </summary>
    protected override void OnPaint (PaintEventArgs e)
    {
      base.OnPaint (e);
      // The bitmap is disposed right after drawing because a new one is made next paint.
      using (Bitmap bgImage = CynotiaMeddleBackgroundImage()) e.Graphics.DrawImage(bgImage,0,0);
    }
    /// <summary>
    /// Builds the same layout as CynotiaMeddleBackgroundImage, but with larger bottom-left curves
    /// (a 100x50 ellipse for process values, a 110 circle for modes) and 50-size corners on the
    /// commands and modes boxes.
    /// </summary>
    private Bitmap myBackGroundImage()
    {
      Bitmap bm = new Bitmap(ClientSize.Width,ClientSize.Height);
      Graphics g = Graphics.FromImage(bm);
      const int pad = 10;
      const int deltay = 12;
      int modessize = 0;
      int commandssize = 20+ 100;
      int pvsize = 112;
      int misize = 420;
      int mysize = 300;
      const int mxsize = 260;
      const int round = 18;
      const int round2 = 50;
      const int modesround = 110;
      int modesround2 = (int)(0.8*modesround);
      // Above 419 pixels the tall outline stretches to the client height less top and bottom
      // margins, and the process box ends 150 pixels above the bottom; e.g. height 500 gives
      // misize 476 and mysize 350.
      if (ClientSize.Height > 419)
      {
        misize = ClientSize.Height - 2*deltay;
        mysize =ClientSize.Height - 150;
      }
      if (numModes > 1) modessize = 20+numModes*22;
      commandssize = 20+numCommands*22;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      g.SmoothingMode = SmoothingMode.AntiAlias;

      // One bubble for process values
      Font f = new Font("Microsoft Sans Serif", 7);
      int offset = System.Convert.ToInt16(round/2);

      // All shapes drawn with same pen



      Pen p = new Pen(Color.Black, 2f);
      GraphicsPath gp = new GraphicsPath();

      // Process Values outline
      gp.StartFigure();
      gp.AddArc(pad+mxsize-round, deltay, round, round, 270,90);
      gp.AddArc(pad+mxsize-round,deltay+mysize-round,round,round,0,90);
      gp.AddArc(pad,deltay+mysize-round2, round2*2, round2, 90,90);
      gp.AddArc(pad,deltay,round,round,180,90);
      gp.CloseFigure();

      //Modes outline
      gp.StartFigure();
      gp.AddArc(pad+mxsize-round, deltay, round, round, 270,90);
      gp.AddArc(pad+mxsize-round,deltay+misize-round,round,round,0,90);
      gp.AddArc(pad,deltay+misize-modesround, modesround, modesround, 90,90);
      gp.AddArc(pad,deltay,round,round,180,90);
      gp.CloseFigure();
      //Commands outline
      gp.StartFigure();
      gp.AddArc(pad+mxsize-round, deltay, round, round, 270,90);
      gp.AddArc(pad+mxsize-round,deltay+commandssize+modessize-round,round,round,0,90);
      gp.AddArc(pad+mxsize-pvsize, deltay+commandssize+modessize-round2, round2,round2, 90,90);
      gp.AddArc(pad+mxsize-pvsize,deltay,round,round,180,90);
      gp.CloseFigure();

      //Modes outline again (minus the long part)
      if (modessize != 0)
      {
        gp.StartFigure();
        gp.AddArc(pad+mxsize-round, deltay, round, round, 270,90);
        gp.AddArc(pad+mxsize-round,deltay + modessize-round,round,round,0,90);
        gp.AddArc(pad+mxsize-pvsize, deltay + modessize-round2, round2,round2, 90,90);
        gp.AddArc(pad+mxsize-pvsize,deltay,round,round,180,90);
        gp.CloseFigure();
      }

      // Paintithere.
      g.DrawPath(p, gp);


      // Middle Values outline
      gp.Reset();
      gp.StartFigure();
      gp.AddArc(pad,deltay+misize-modesround, modesround, modesround, 180, -90);
      gp.AddArc(pad+mxsize-round,deltay+misize-round,round,round,90,-90);
      gp.AddArc(pad+mxsize-round, deltay+mysize-round, round,round, 0,90);
      gp.AddArc(pad,deltay+mysize-round2, round2 * 2 , round2, 90,90);
      gp.CloseFigure();
      // Paint the middle giri.
      g.FillPath(new Pen(myBackColor).Brush,gp);
      g.DrawPath(p,gp);




      gp.Reset();

      // put labels  balls

      // Process Values
      SizeF sz = g.MeasureString("Process Values",f);
      int diam = (int)(sz.Height*0.75);
      int x = pad + (int) (0.5*(mxsize-pvsize));
      gp.StartFigure();
      gp.AddArc(x+(int)(sz.Width*0.5), deltay-(int)(sz.Height*0.5), diam,diam,270,90);
      gp.AddArc(x+(int)(sz.Width*0.5), deltay, diam,diam,0,90);
      gp.AddArc(x-(int)(sz.Width*0.5), deltay, diam,diam,90,90);
      gp.AddArc(x-(int)(sz.Width*0.5), deltay-(int)(sz.Height*0.5), diam,diam,180,90);
      gp.CloseFigure();
      g.FillPath(new Pen(Color.White).Brush,gp);
      g.DrawPath(p,gp);
      gp.Reset();
      g.DrawString("Process Values", f, new Pen(Color.Black).Brush, 4+pad + (int) (0.5*(mxsize-pvsize)) - (int)(sz.Width*0.5), 1+deltay-(int)(sz.Height*0.5));

      // Modes
      if (modessize != 0)
      {
        sz = g.MeasureString("Modes",f);
        diam = (int)(sz.Height*0.75);
        x = pad + (mxsize-pvsize) + (int) (0.5*pvsize);
        gp.StartFigure();
        gp.AddArc(x+(int)(sz.Width*0.5), deltay-(int)(sz.Height*0.5), diam,diam,270,90);
        gp.AddArc(x+(int)(sz.Width*0.5), deltay, diam,diam,0,90);
        gp.AddArc(x-(int)(sz.Width*0.5), deltay, diam,diam,90,90);
        gp.AddArc(x-(int)(sz.Width*0.5), deltay-(int)(sz.Height*0.5), diam,diam,180,90);
        gp.CloseFigure();
        g.FillPath(new Pen(Color.White).Brush,gp);
        g.DrawPath(p,gp);
        gp.Reset();

        g.DrawString("Modes", f, new Pen(Color.Black).Brush, 4+x - (int)(sz.Width*0.5), 1+deltay-(int)(sz.Height*0.5));
      }
      // Commands
      sz = g.MeasureString("Commands",f);
      diam = (int)(sz.Height*0.75);
      int y = deltay + modessize;
      x = pad + (mxsize-pvsize) + (int) (0.5*pvsize);
      gp.StartFigure();
      gp.AddArc(x+(int)(sz.Width*0.5), y-(int)(sz.Height*0.5), diam,diam,270,90);
      gp.AddArc(x+(int)(sz.Width*0.5), y, diam,diam,0,90);
      gp.AddArc(x-(int)(sz.Width*0.5), y, diam,diam,90,90);
      gp.AddArc(x-(int)(sz.Width*0.5), y-(int)(sz.Height*0.5), diam,diam,180,90);
      gp.CloseFigure();
      g.FillPath(new Pen(Color.White).Brush,gp);
      g.DrawPath(p,gp);
      gp.Reset();

      g.DrawString("Commands", f, new Pen(Color.Black).Brush, 4+x - (int)(sz.Width*0.5), 1+y-(int)(sz.Height*0.5));
      sz = g.MeasureString("Current Tuning Values",f);
      diam = (int)(sz.Height*0.75);
      y = deltay + mysize;
      x = pad + (int) (0.5*(mxsize));
      gp.StartFigure();
      gp.AddArc(x+(int)(sz.Width*0.5), y-(int)(sz.Height*0.5), diam,diam,270,90);
      gp.AddArc(x+(int)(sz.Width*0.5), y, diam,diam,0,90);
      gp.AddArc(x-(int)(sz.Width*0.5), y, diam,diam,90,90);
      gp.AddArc(x-(int)(sz.Width*0.5), y-(int)(sz.Height*0.5), diam,diam,180,90);
      gp.CloseFigure();
      g.FillPath(new Pen(Color.White).Brush,gp);
      g.DrawPath(p,gp);
      gp.Reset();
      g.DrawString("Current Tuning Values", f, new Pen(Color.Black).Brush, 4+x - (int)(sz.Width*0.5), 1+y-(int)(sz.Height*0.5));


      gp.Dispose();
      p.Dispose();

      return bm;
    }

    /// <summary>
    /// Draws the background used by OnPaint into a new bitmap the caller must dispose. Four rounded
    /// outlines share one path and one 2-pixel pen. A middle band between mysize and misize is
    /// filled with myBackColor. White rounded "balls" carrying section titles are drawn over the
    /// outline edges. Corners use 18-pixel arcs.
    /// </summary>
    private Bitmap CynotiaMeddleBackgroundImage()
    {
      Bitmap bm = new Bitmap(ClientSize.Width,ClientSize.Height);
      Graphics g = Graphics.FromImage(bm);
      const int pad = 10;
      const int deltay = 12;
      int modessize = 0;
      int commandssize = 20+ 100;
      int pvsize = 112;
      int misize = 420;
      int mysize = 300;
      const int mxsize = 260;
      const int round = 18;
      const int round2 = 50;
      const int modesround = 110;
      int modesround2 = (int)(0.8*round);

      #region Layout sizes

      // Below 420 pixels the defaults 420 and 300 are kept, so the drawing can extend past a short
      // client area and be clipped.
      if (ClientSize.Height > 419)
      {
        misize = ClientSize.Height - 2 * deltay;
        mysize = ClientSize.Height - 150;
      }
      // e.g. 2 modes give 20 + 44 = 64; the commands box starts below this height, and 5 commands
      // add 20 + 110 = 130.
      if (numModes > 1) modessize = 20 + numModes * 22;
      commandssize = 20 + numCommands * 22;
      g.SmoothingMode = SmoothingMode.AntiAlias;
      g.SmoothingMode = SmoothingMode.AntiAlias;

      // One bubble for process values
      Font f = new Font("Microsoft Sans Serif", 7);
      int offset = System.Convert.ToInt16(round / 2);

      // All shapes drawn with same pen


      #endregion

      #region Graphics paths

      Pen p = new Pen(Color.Black, 2f);
      GraphicsPath gp = new GraphicsPath();

      // Process Values outline
      gp.StartFigure();
      // Each figure is traced clockwise as top-right, bottom-right, bottom-left and top-left
      // quarter arcs; GDI+ angles are measured clockwise from the positive x axis, and CloseFigure
      // joins the gaps with straight edges.
      gp.AddArc(pad + mxsize - round, deltay, round, round, 270, 90);
      gp.AddArc(pad + mxsize - round, deltay + mysize - round, round, round, 0, 90);
      gp.AddArc(pad, deltay + mysize - round, round * 2, round, 90, 90);
      gp.AddArc(pad, deltay, round, round, 180, 90);
      gp.CloseFigure();

      //Modes outline
      gp.StartFigure();
      // Tall outline spanning the full width from the top margin down to misize.
      gp.AddArc(pad + mxsize - round, deltay, round, round, 270, 90);
      gp.AddArc(pad + mxsize - round, deltay + misize - round, round, round, 0, 90);
      gp.AddArc(pad, deltay + misize - round, round, round, 90, 90);
      gp.AddArc(pad, deltay, round, round, 180, 90);
      gp.CloseFigure();

      //Commands outline
      gp.StartFigure();
      // Narrow right-hand box of width pvsize; its height is modes plus commands, so it sits
      // directly under the modes box.
      gp.AddArc(pad + mxsize - round, deltay, round, round, 270, 90);
      gp.AddArc(pad + mxsize - round, deltay + commandssize + modessize - round, round, round, 0, 90);
      gp.AddArc(pad + mxsize - pvsize, deltay + commandssize + modessize - round, round, round, 90, 90);
      gp.AddArc(pad + mxsize - pvsize, deltay, round, round, 180, 90);
      gp.CloseFigure();

      //Modes outline again (minus the long part)
      if (modessize != 0)
      {
        // Drawn only when modes exist, this box over the top of the commands box separates modes
        // from commands.
        gp.StartFigure();
        gp.AddArc(pad + mxsize - round, deltay, round, round, 270, 90);
        gp.AddArc(pad + mxsize - round, deltay + modessize - round, round, round, 0, 90);
        gp.AddArc(pad + mxsize - pvsize, deltay + modessize - round, round, round, 90, 90);
        gp.AddArc(pad + mxsize - pvsize, deltay, round, round, 180, 90);
        gp.CloseFigure();
      }

      // Paintithere.
      g.DrawPath(p, gp);

      // Middle Values outline
      gp.Reset();
      // Reset discards the outlines already stroked so only the band between the bottom of the
      // process box (mysize) and the bottom of the tall outline (misize) is filled next; the
      // negative sweeps trace its lower corners in the opposite direction.
      gp.StartFigure();
      gp.AddArc(pad, deltay + misize - round, round, round, 180, -90);
      gp.AddArc(pad + mxsize - round, deltay + misize - round, round, round, 90, -90);
      gp.AddArc(pad + mxsize - round, deltay + mysize - round, round, round, 0, 90);
      gp.AddArc(pad, deltay + mysize - round, round * 2, round, 90, 90);
      gp.CloseFigure();
      // Paint the middle giri.
      using (SolidBrush middleBrush = new SolidBrush(myBackColor)) g.FillPath(middleBrush, gp);
      g.DrawPath(p, gp);

      gp.Reset();

      #endregion

      #region Header balls

      // Process Values
      SizeF sz = g.MeasureString("Process Values", f);
      // The ball's corner diameter is three quarters of the text height.
      int diam = (int)(sz.Height * 0.75);
      // Centers the label over the left column, i.e. the width left of the pvsize box.
      int x = pad + (int)(0.5 * (mxsize - pvsize));
      gp.StartFigure();
      // Each ball is a rounded rectangle centered on x with the text width between corner arcs and
      // straddling the y line by half the text height, so it sits on top of an outline edge.
      gp.AddArc(x + (int)(sz.Width * 0.5), deltay - (int)(sz.Height * 0.5), diam, diam, 270, 90);
      gp.AddArc(x + (int)(sz.Width * 0.5), deltay, diam, diam, 0, 90);
      gp.AddArc(x - (int)(sz.Width * 0.5), deltay, diam, diam, 90, 90);
      gp.AddArc(x - (int)(sz.Width * 0.5), deltay - (int)(sz.Height * 0.5), diam, diam, 180, 90);
      gp.CloseFigure();
      g.FillPath(Brushes.White, gp);
      g.DrawPath(p, gp);
      gp.Reset();
      // The 4 and 1 pixel offsets nudge the text inside the ball's left and top corners.
      g.DrawString("Process Values", f, Brushes.Black, 4 + pad + (int)(0.5 * (mxsize - pvsize)) - (int)(sz.Width * 0.5), 1 + deltay - (int)(sz.Height * 0.5));

      // Modes
      if (modessize != 0)
      {
        sz = g.MeasureString("Modes", f);
        diam = (int)(sz.Height * 0.75);
        x = pad + (mxsize - pvsize) + (int)(0.5 * pvsize);
        gp.StartFigure();
        gp.AddArc(x + (int)(sz.Width * 0.5), deltay - (int)(sz.Height * 0.5), diam, diam, 270, 90);
        gp.AddArc(x + (int)(sz.Width * 0.5), deltay, diam, diam, 0, 90);
        gp.AddArc(x - (int)(sz.Width * 0.5), deltay, diam, diam, 90, 90);
        gp.AddArc(x - (int)(sz.Width * 0.5), deltay - (int)(sz.Height * 0.5), diam, diam, 180, 90);
        gp.CloseFigure();
        g.FillPath(Brushes.White, gp);
        g.DrawPath(p, gp);
        gp.Reset();

        g.DrawString("Modes", f, Brushes.Black, 4 + x - (int)(sz.Width * 0.5), 1 + deltay - (int)(sz.Height * 0.5));
      }
      // Commands
      sz = g.MeasureString("Commands", f);
      diam = (int)(sz.Height * 0.75);
      // The commands title sits on the top edge of the commands box, which starts below the modes
      // section, or at the top margin with no modes.
      int y = deltay + modessize;
      x = pad + (mxsize - pvsize) + (int)(0.5 * pvsize);
      gp.StartFigure();
      gp.AddArc(x + (int)(sz.Width * 0.5), y - (int)(sz.Height * 0.5), diam, diam, 270, 90);
      gp.AddArc(x + (int)(sz.Width * 0.5), y, diam, diam, 0, 90);
      gp.AddArc(x - (int)(sz.Width * 0.5), y, diam, diam, 90, 90);
      gp.AddArc(x - (int)(sz.Width * 0.5), y - (int)(sz.Height * 0.5), diam, diam, 180, 90);
      gp.CloseFigure();
      g.FillPath(Brushes.White, gp);
      g.DrawPath(p, gp);
      gp.Reset();

      g.DrawString("Commands", f, Brushes.Black, 4 + x - (int)(sz.Width * 0.5), 1 + y - (int)(sz.Height * 0.5));
      sz = g.MeasureString("Current Tuning Values", f);
      diam = (int)(sz.Height * 0.75);
      // The tuning title straddles the top of the middle band, centered over the full width.
      y = deltay + mysize;
      x = pad + (int)(0.5 * (mxsize));
      gp.StartFigure();
      gp.AddArc(x + (int)(sz.Width * 0.5), y - (int)(sz.Height * 0.5), diam, diam, 270, 90);
      gp.AddArc(x + (int)(sz.Width * 0.5), y, diam, diam, 0, 90);
      gp.AddArc(x - (int)(sz.Width * 0.5), y, diam, diam, 90, 90);
      gp.AddArc(x - (int)(sz.Width * 0.5), y - (int)(sz.Height * 0.5), diam, diam, 180, 90);
      gp.CloseFigure();
      g.FillPath(Brushes.White, gp);
      g.DrawPath(p, gp);
      gp.Reset();
      g.DrawString("Current Tuning Values", f, Brushes.Black, 4 + x - (int)(sz.Width * 0.5), 1 + y - (int)(sz.Height * 0.5));

      #endregion

      // Pen, path, font and graphics are released here; the bitmap goes to the caller.
      gp.Dispose();
      p.Dispose();
      f.Dispose();
      g.Dispose();

      return bm;
    }



    // Flasher stuff:

    public Color BackColor
    {
      // Hides the inherited property: while a fade runs it reports the resting low color instead
      // of whatever base.BackColor holds.
      get {
        if (flashTimer.Enabled) return lowColor;
        else return base.BackColor;
      }
      set
      {
        lowColor = value;
        // During a fade only lowColor is stored; the tick that ends the fade copies it to
        // base.BackColor. myBackColor, and so the band fill, is not changed here.
        if(!flashTimer.Enabled) base.BackColor = lowColor;
      }
    }

    /// <summary>
    /// Sets the three transition colors. When idle, the band fill jumps to the low color at once;
    /// during a fade the current and following legs are retargeted in place.
    /// </summary>
    public void SetColors(Color LowColor, Color PeakColor, Color HighColor)
    {

      lowColor = LowColor;
      flashcolor = lowColor;
      highColor = HighColor;
      peakColor = PeakColor;
      if ( !flashTimer.Enabled ) myBackColor = lowColor;
      else
      {
        // With a positive step the running leg becomes low to peak followed by high; otherwise it
        // becomes peak to high. currentfade is kept, so the blend continues from its present
        // fraction.
        StartColor = (curStep > 0f) ? lowColor : peakColor;
        EndColor = (curStep > 0f) ? peakColor : highColor;
        NextColor = highColor;
      }
    }




    /// <summary>
    /// Fades from the currently shown fill color to highColor over time milliseconds, then stops. A
    /// time of 0 gives an infinite step, so the first tick completes the fade.
    /// </summary>
    public void GotoHigh(int time)
    {
      StartColor = myBackColor; // Use current color if in flash, so use corresponding value
      EndColor = highColor;
      DoNextColor = false;
      // e.g. time 1000 gives 50 / 1000 = 0.05 per tick, 20 ticks.
      curStep = (float)flashTimer.Interval / (float)time;
      flashTimer.Enabled = true;
    }

    /// <summary>
    /// Same as GotoHigh, but ends on lowColor.
    /// </summary>
    public void GotoLow(int time)
    {
      StartColor = myBackColor; // Use current color if in flash, so use corresponding value
      EndColor = lowColor;
      DoNextColor = false;
      curStep = (float)flashTimer.Interval / (float)time;
      flashTimer.Enabled = true;
    }

    /// <summary>
    /// Two-leg transition: up to peakColor over uptime milliseconds, then on to highColor over
    /// downtime milliseconds, after which the timer stops.
    /// </summary>
    public void Flash(int uptime, int downtime)
    {
      // When idle the start is the low color rather than myBackColor, which may still hold the end
      // of an earlier fade.
      StartColor = (flashTimer.Enabled) ? myBackColor : lowColor; // Use current decayed, or background color
      EndColor = peakColor;
      NextColor = highColor;
      DoNextColor = true;
      curStep = (float)flashTimer.Interval / (float)uptime;
      nextStep = (float)flashTimer.Interval / (float)downtime;
      flashTimer.Enabled = true;
    }


    /// <summary>
    /// Progress of the current leg from 0 to 1; none of the start methods reset it, so a new
    /// transition begins at whatever fraction the previous one reached.
    /// </summary>
    float currentfade = 0f;
    void flashTimer_Tick(object sender, System.EventArgs e)
    {
      currentfade += curStep;
      // Reaching 1 ends the leg: progress returns to 0 and the old end color becomes the start, so
      // this tick shows exactly that end color.
      if (currentfade >= 1f)
      {
        currentfade = 0f;
        StartColor = EndColor;
        if (DoNextColor)
        {
          // Starts the second Flash leg with its own step; clearing the flag makes the leg after
          // it the last.
          curStep = nextStep;
          EndColor = NextColor;
          DoNextColor = false;
        }
        else
        {
          // Last leg done: stop ticking and apply the resting color to the base control.
          // myBackColor keeps the final end color, e.g. highColor after GotoHigh.
          flashTimer.Enabled = false;
          base.BackColor = lowColor;
        }
      }

      // Linear blend per channel, e.g. start R 0, end R 200 at fade 0.25 gives 0.25*200 + 0.75*0 =
      // 50. Alpha is not blended, and the result is opaque.
      int r = (int)((float)EndColor.R * currentfade + (float)StartColor.R * (1f - currentfade));
      int g = (int)((float)EndColor.G * currentfade + (float)StartColor.G * (1f - currentfade));
      int b = (int)((float)EndColor.B * currentfade + (float)StartColor.B * (1f - currentfade));

      Color newBackColor = Color.FromArgb(r, g, b);
      // Storing the blend and invalidating makes the next OnPaint fill the middle band with it.
      myBackColor = newBackColor;
      Invalidate();


    }

#region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent () {
      this.components = new System.ComponentModel.Container();
    }
#endregion

    // Clean up any resources being used.
    protected override void Dispose (bool disposing)
    {
      // Only the designer container is released here; the timer, which is not added to it, is not
      // disposed by this method.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose (disposing);
    }
  }

}
