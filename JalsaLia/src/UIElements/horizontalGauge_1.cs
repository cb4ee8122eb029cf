/*
 * Draws a horizontal bar gauge as a WinForms panel. The gauge is a bevelled grey track, a
 * colour-ramp wedge under it, a filled progress bar tinted green, yellow or red by the current
 * value, tick marks with numeric labels, and a centred title. The panel's Paint handler draws it
 * onto the control, scaling the ticks to the span between MinValue and MaxValue. ReturnImage draws
 * an almost identical picture into a bitmap, with a fixed 0–100 scale. Both clamp and write back
 * Value before drawing, so reading Value after a draw can return the clamped number rather than
 * what was assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace JalsaLia.UIElements
{
    /// <summary>
    /// Panel whose look comes entirely from custom drawing of the four public properties below; it
    /// has no child controls.
    /// </summary>
    public class horizontalGauge_1 : Panel
    {
        /// <summary>
        /// Backing field for Value; both drawing routines may overwrite it while clamping.
        /// </summary>
        private float currentValue;
        private float minValue;
        private float maxValue;
        private string titleText;
        /// <summary>
        /// Designer container; nothing is added to it here, so it stays null unless other code
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components =
            null;
        /// <summary>
        /// Setter only stores the number; it triggers no repaint by itself.
        /// </summary>
        public float Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
            }
        }
        public float MinValue
        {
            get
            {
                return minValue;
            }
            set
            {
                minValue = value;
            }
        }
        public float MaxValue
        {
            get
            {
                return maxValue;
            }
            set
            {
                maxValue = value;
            }
        }
        public string TitleText
        {
            get
            {
                return titleText;
            }
            set
            {
                titleText = value;
            }
        }

        /// <summary>
        /// Must run InitializeComponent, because that is where the Paint handler gets attached.
        /// </summary>
        public horizontalGauge_1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns a new bitmap that is myWidth wide and always 75 pixels tall; myHeight only sets
        /// the vertical centre line of the bar. The PictureBox exists only to hold the image that
        /// is returned.
        /// </summary>
        public System.Drawing.Image ReturnImage(float myWidth, float myHeight)
        {
            PictureBox gauge = new PictureBox();
            
            // Values at or below zero become 0.0001 and values above MaxValue become MaxValue, so
            // the progress width stays positive and never passes the track's end.
            if (Value <= 0)
                Value = 0.0001f;
            if (Value > MaxValue)
                Value = MaxValue;

            // The track has a 10-pixel margin on each side. For example, myWidth 300 gives
            // barWidth 280 starting at x 10, and Value 50 with MaxValue 100 gives progressWidth
            // 140.
            float leftOffset = 10;
            float barWidth = myWidth - 2 * leftOffset;
            float myHeight1 = 20;
            float y1 = 0.5f * myHeight - 0.5f * myHeight1;
            float x1 = 0.5f * myWidth - 0.5f * barWidth;
            float progressWidth = barWidth * (Value / MaxValue) ;
            float myHeight2 = 0.85f * myHeight1;
            float y2 = 0.5f * myHeight - 0.5f * myHeight2;
            float x2 = x1;
            float textHeight = 0.75f * myHeight1;
            float unit = 1f;
            float unitHeight = 1f * myHeight1;
            float unitWidth = 2;

            Color fcolor1 = Color.DarkGray;
            Color fcolor2 = Color.LightGray;
            Color fcolor3 = Color.LightGray;
            Color fcolor4 = Color.DarkGray;

            // Dark edges within 5% of the top and bottom, light in between, give the track a
            // bevelled look; the blend replaces the brush's two-colour constructor arguments.
            float[] gPoss = new float[] { 0.0f, 0.05f, 0.95f, 1f };
            Color[] gColors = new Color[] { fcolor1, fcolor2, fcolor3, fcolor4 };
            ColorBlend colorBlend1 = new ColorBlend();
            colorBlend1.Colors = gColors;
            colorBlend1.Positions = gPoss;

            
            gauge.Image = new Bitmap((int)myWidth, 75);
            Graphics g = Graphics.FromImage(gauge.Image);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            LinearGradientBrush brush1 = new LinearGradientBrush(new RectangleF(x1, y1, barWidth, myHeight1), gColors[0], gColors[gColors.Length - 1], LinearGradientMode.Vertical);
            brush1.InterpolationColors = colorBlend1;

            g.FillRectangle(brush1, new RectangleF(x1, y1, barWidth, myHeight1));


            // Four evenly spaced stops running green→yellow→orange→red across the full track
            // width.
            float[] gPoss2 = new float[] { 0.0f, 0.33333334f, 0.6666667f, 1f };
            Color[] gColors2 = new Color[] { Color.Green, Color.Yellow, Color.Orange, Color.Red };
            ColorBlend colorBlend2 = new ColorBlend();
            colorBlend2.Colors = gColors2;
            colorBlend2.Positions = gPoss2;

            LinearGradientBrush brush2 = new LinearGradientBrush(new RectangleF(x1, y1, barWidth, myHeight1), gColors2[0], gColors2[gColors.Length - 1], LinearGradientMode.Horizontal);
            brush2.InterpolationColors = colorBlend2;

            // Right triangle hanging below the track: zero height at the left end, 20 pixels deep
            // at the right end, so the colour ramp widens toward high values.
            PointF p1 = new PointF(x1, y1 + myHeight1);
            PointF p2 = new PointF(x1 + barWidth, y1 + myHeight1);
            PointF p3 = new PointF(x1 + barWidth, y1 + myHeight1 + 20);


            PointF[] gPoints = { p1, p2, p3 };

            g.FillPolygon(brush2, gPoints);



            // Here the thresholds are fixed at 33 and 66 regardless of MinValue or MaxValue,
            // unlike the Paint handler, which scales them.
            Color backColor = Color.Green;
            if (Value > 66)
                backColor = Color.Red;
            else if (Value > 33)
                backColor = Color.Yellow;

            // Same 5%/95% stops as the track, so the progress bar keeps grey edges with the status
            // colour in the middle.
            float[] gPoss3 = new float[] { 0.0f, 0.05f, 0.95f, 1f };
            Color[] gColors3 = new Color[] { Color.LightGray, backColor, backColor, Color.LightGray };
            ColorBlend colorBlend3 = new ColorBlend();
            colorBlend3.Colors = gColors3;
            colorBlend3.Positions = gPoss3;

            LinearGradientBrush brush3 = new LinearGradientBrush(new RectangleF(x2, y2, progressWidth, myHeight2), Color.LightGray, Color.LightGray, LinearGradientMode.Vertical);
            brush3.InterpolationColors = colorBlend3;

            g.FillRectangle(brush3, new RectangleF(x2, y2, progressWidth, myHeight2));



            //labels
            float height = 0f;
            SolidBrush solidbrush = new SolidBrush(Color.Black);
            Font font = new Font("Arial", 8);


            // Draws 26 ticks across the track. Every fifth tick is a major tick (2 px wide, full
            // bar height) labelled i*4, giving labels 0, 20, 40, 60, 80, 100. For example, with
            // barWidth 280 tick 5 sits at 5/25*280+10 = 66.
            for (int i = 0; i < 26; i++)
            {
                float x = new float();
                // The final tick is moved left by its own width so that it ends at the track's
                // right edge instead of spilling past it.
                x = i != 25 ? ((float)i)/ 25 * barWidth + leftOffset : ((float)i) / 25 * barWidth + leftOffset - unitWidth;

                if (i % 5 != 0)
                {
                    g.FillRectangle(solidbrush, new RectangleF(x, myHeight / 2 - textHeight / 2, unit, textHeight));
                }
                else
                {
                    g.FillRectangle(solidbrush, new RectangleF(x, myHeight / 2 - unitHeight / 2, unitWidth, unitHeight));

                    SizeF stringSize = g.MeasureString((i * 4).ToString(), font);
                    // Holds the label height so the title below can be placed above the row of
                    // labels.
                    height = stringSize.Height;
                    g.DrawString((i * 4).ToString(), font, solidbrush, x - 0.5f * stringSize.Width, y1 - stringSize.Height);
                }
            }

            Font titlefont = new Font("Arial", 10);
            string text = TitleText;
            SizeF titleSize = g.MeasureString(text, titlefont);
            float textWidth = titleSize.Width;
            // Centres the title horizontally and stacks it directly above the tick labels.
            float leftOffset2 = myWidth * 0.5f - textWidth * 0.5f;
            g.DrawString(text, titlefont, solidbrush, leftOffset2, y1 - height - titleSize.Height);


            brush2.Dispose();
            brush3.Dispose();
            font.Dispose();
            solidbrush.Dispose();
            brush1.Dispose();
            g.Dispose();

            return gauge.Image;
        }
        /// <summary>
        /// Redraws the whole gauge onto the panel on each Paint event, using the panel's current
        /// Width and Height.
        /// </summary>
        private void horizontalGauge_1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = this.CreateGraphics();
            
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.Clear(BackColor);

            // A non-positive MaxValue would make Value / MaxValue meaningless, so only the cleared
            // background is shown.
            if (MaxValue <= 0)
            {
                g.Dispose();
                return;
            }

            if (Value <= 0)
                Value = 0.0001f;
            if (Value > MaxValue)
                Value = MaxValue;

            float length = this.Height;
            float width = this.Width;
            float leftOffset = 10;
            float barWidth = width - 2 * leftOffset;
            float myHeight1 = 20;
            float y1 = 0.5f * length - 0.5f * myHeight1;
            float x1 = 0.5f * width - 0.5f * barWidth;
            float progressWidth = barWidth * (Value / MaxValue);
            float myHeight2 = 0.85f * myHeight1;
            float y2 = 0.5f * length - 0.5f * myHeight2;
            float x2 = x1;
            float textHeight = 0.75f * myHeight1;
            float unit = 1f;
            float unitHeight = 1f * myHeight1;
            float unitWidth = 2;

            Color fcolor1 = Color.DarkGray;
            Color fcolor2 = Color.LightGray;
            Color fcolor3 = Color.LightGray;
            Color fcolor4 = Color.DarkGray;

            float[] gPoss = new float[] { 0.0f, 0.05f, 0.95f, 1f };
            Color[] gColors = new Color[] { fcolor1, fcolor2, fcolor3, fcolor4 };
            ColorBlend colorBlend1 = new ColorBlend();
            colorBlend1.Colors = gColors;
            colorBlend1.Positions = gPoss;

            LinearGradientBrush brush1 = new LinearGradientBrush(new RectangleF(x1, y1, barWidth, myHeight1), gColors[0], gColors[gColors.Length - 1], LinearGradientMode.Vertical);
            brush1.InterpolationColors = colorBlend1;

            g.FillRectangle(brush1, new RectangleF(x1, y1, barWidth, myHeight1));

            float[] gPoss2 = new float[] { 0.0f, 0.33333334f, 0.6666667f, 1f };
            Color[] gColors2 = new Color[] {Color.Green, Color.Yellow, Color.Orange, Color.Red };
            ColorBlend colorBlend2 = new ColorBlend();
            colorBlend2.Colors = gColors2;
            colorBlend2.Positions = gPoss2;

            LinearGradientBrush brush2 = new LinearGradientBrush(new RectangleF(x1, y1, barWidth, myHeight1), gColors2[0], gColors2[gColors.Length - 1], LinearGradientMode.Horizontal);
            brush2.InterpolationColors = colorBlend2;

            PointF p1 = new PointF(x1, y1 + myHeight1);
            PointF p2 = new PointF(x1 + barWidth, y1 + myHeight1);
            PointF p3 = new PointF(x1 + barWidth, y1 + myHeight1 + 20);


            PointF[] gPoints = { p1, p2, p3 };

            g.FillPolygon(brush2, gPoints);

            Color backColor = Color.Green;
            // Thresholds are 33% and 66% of the span, compared against the raw Value. For example,
            // with MinValue 0 and MaxValue 200, Value 150 is red, 100 is yellow and 50 is green.
            if (Value > 0.66f * (MaxValue - MinValue))
                backColor = Color.Red;
            else if (Value > 0.33f * (MaxValue - MinValue))
                backColor = Color.Yellow;

            float[] gPoss3 = new float[] { 0.0f, 0.05f, 0.95f, 1f };
            Color[] gColors3 = new Color[] { Color.LightGray, backColor, backColor, Color.LightGray };
            ColorBlend colorBlend3 = new ColorBlend();
            colorBlend3.Colors = gColors3;
            colorBlend3.Positions = gPoss3;

            LinearGradientBrush brush3 = new LinearGradientBrush(new RectangleF(x2, y2, progressWidth, myHeight2), Color.LightGray, Color.LightGray, LinearGradientMode.Vertical);
            brush3.InterpolationColors = colorBlend3;

            g.FillRectangle(brush3, new RectangleF(x2, y2, progressWidth, myHeight2));


            //labels
            float height = 0f;
            SolidBrush solidbrush = new SolidBrush(Color.Black);
            Font font = new Font("Arial", 8);


            // Uses ceil(span/4) intervals, so there are that many plus one ticks, and i*4 keeps
            // labels counting up from 0 in steps of 4. A span of 100 gives 25 intervals, matching
            // ReturnImage, and a span of 200 gives 50 intervals.
            for (int i = 0; i <= Math.Ceiling(0.25 * (double)(MaxValue- MinValue)); i++)
            {
                float x;
                // The last index is the right-hand end of the track and gets shifted left by the
                // major tick width, as in ReturnImage.
                if (i != (int)Math.Ceiling(0.25 * (MaxValue - MinValue)))
                    x = ((float)i) / ((float)Math.Ceiling(0.25 * (MaxValue - MinValue))) * barWidth + leftOffset;
                else
                    x = ((float)i) / ((float)Math.Ceiling(0.25 * (MaxValue - MinValue))) * barWidth + leftOffset - unitWidth;

                // Every ceil(span/20)-th tick is major, with at least every tick. A span of 100
                // makes every 5th tick major, labelled 0, 20 … 100. A span of 200 makes every 10th
                // major, labelled 0, 40 … 200.
                if (i % Math.Max(1, (int)Math.Ceiling((double)((MaxValue - MinValue) / 20f))) != 0)

                {
                    g.FillRectangle(solidbrush, new RectangleF(x, length / 2 - textHeight / 2, unit, textHeight));
                }
                else
                {
                    g.FillRectangle(solidbrush, new RectangleF(x, length / 2 - unitHeight / 2, unitWidth, unitHeight));

                    SizeF stringSize = g.MeasureString((i * 4).ToString(), font);
                    // The last major label's height is used to lift the title above the labels.
                    height = stringSize.Height;
                    g.DrawString((i * 4).ToString(), font, solidbrush, x - 0.5f * stringSize.Width, y1 - stringSize.Height);
                }

            }


            Font titlefont = new Font("Arial", 10);
            string text = TitleText;
            SizeF titleSize = g.MeasureString(text, titlefont);
            float textWidth = titleSize.Width;
            // Centred on the control's current width rather than a passed-in width.
            float leftOffset2 = this.Width * 0.5f - textWidth * 0.5f;
            g.DrawString(text, titlefont, solidbrush, leftOffset2, y1 - height - titleSize.Height);


            brush2.Dispose();
            brush3.Dispose();
            font.Dispose();
            solidbrush.Dispose();
            brush1.Dispose();
            g.Dispose();
        }
        /// <summary>
        /// Standard designer disposal pattern: owned components are released only on explicit
        /// disposal, then the Panel base cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
 
        /// <summary>
        /// Attaches horizontalGauge_1_Paint to the Paint event; without this the panel would draw
        /// only its plain background.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Paint += new System.Windows.Forms.PaintEventHandler(this.horizontalGauge_1_Paint);
            this.ResumeLayout(false);
        }

    }

    
}
