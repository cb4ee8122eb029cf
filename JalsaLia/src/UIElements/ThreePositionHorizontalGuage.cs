/*
 * Draws a horizontal red–green–red gradient bar with three labelled positions, plus a pair of
 * arrows marking the position chosen by Value (1, 2 or 3). Setting Value repaints at once by
 * calling the Paint handler directly. The handler draws through its own Graphics, so it needs no
 * event arguments.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace JalsaLia.UIElements
{
    /// <summary>
    /// A panel control that can display a three position horizontal indicator
    /// </summary>
    public class ThreePositionHorizontalGuage : Panel
    {
        #region Properties
        public string LowValueName { get; set; }
        public string MidValueName { get; set; }
        public string HighValueName { get; set; }

        private int _Value = 1;
        /// <summary>
        /// Starts at 1, the left position. Values outside 1 to 3 are drawn in black wherever the
        /// position formula puts them.
        /// </summary>
        public int Value
        {
            get { return _Value; }
            set {
                _Value = value;
                horizontalGauge_3Position_Paint(null, null);
            }
        }
        #endregion

        #region Constructor
        public ThreePositionHorizontalGuage()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// Ignores sender and e and draws through CreateGraphics, so the Value setter can call it
        /// with nulls; the whole control is cleared and redrawn each time.
        /// </summary>
        private void horizontalGauge_3Position_Paint(object sender, PaintEventArgs e)
        {
            var g = CreateGraphics();
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(BackColor);

            var barHeight = Height;
            var barWidth = Width;

            const float padding = 10;
            // The bar leaves 10 pixels on each side and is 20 pixels tall, centred vertically.
            var barDrawWidth = barWidth - 2 * padding;

            const float markerheight = 20.00f;
            var markerTop = (0.5f * barHeight) - (.5f * markerheight);

            var barDrawLeft = (0.5f * barWidth) - (.5f * barDrawWidth);

            // Colour stops: red up to 30%, blending to green by 35%, green through 65%, then
            // blending back to red by 70%, so the middle third reads as green.
            var colorPosition = new[] { 0f, 0.3f, 0.35f, 0.5f, 0.65f, 0.7f, 1f };
            var colors = new[] { Color.Red, Color.Red, Color.Green, Color.Green, Color.Green, Color.Red, Color.Red };

            var cblend = new ColorBlend {Colors = colors, Positions = colorPosition};

            var lgb = new LinearGradientBrush(new RectangleF(barDrawLeft, markerTop, barDrawWidth, markerheight), colors[0], colors[colors.Length - 1], LinearGradientMode.Horizontal)
            {
                InterpolationColors = cblend
            };

            g.FillRectangle(lgb, new RectangleF(barDrawLeft, markerTop, barDrawWidth, markerheight));

            // Centre of the Value-th third of the bar, at 1/6, 1/2 or 5/6 of its width, plus the
            // padding. Example: Width 220 gives a 200-pixel bar, and Value 2 gives x = 110.
            var indicatorLineLeftPosition = 0.1666666667f * barDrawWidth + ((Value - 1) * 0.3333333333f * barDrawWidth) + padding;
            Pen indicatorLinePen;
            switch (Value)
            {
                case 1:
                    indicatorLinePen = new Pen(Color.Red, 10);
                    break;
                case 2:
                    indicatorLinePen = new Pen(Color.Green, 10);
                    break;
                case 3:
                    indicatorLinePen = new Pen(Color.Red, 10);
                    break;
                default:
                    indicatorLinePen = new Pen(Color.Black, 10);
                    break;
            }
            indicatorLinePen.StartCap = LineCap.Flat;
            indicatorLinePen.EndCap = LineCap.ArrowAnchor;
            // Two arrows, one from the top edge down and one from the bottom edge up, each ending
            // at the bar.
            g.DrawLine(indicatorLinePen, indicatorLineLeftPosition, 0, indicatorLineLeftPosition, markerTop);

            g.DrawLine(indicatorLinePen, indicatorLineLeftPosition, Height, indicatorLineLeftPosition, markerTop + markerheight);

            indicatorLinePen.Dispose();

            var valueNameFont = new Font("Arial", 10);
            var valueNameBrush = new SolidBrush(Color.Black);

            // Each label is centred on the midpoint of its third and vertically on the control, so
            // it is drawn over the bar.
            var textSize = g.MeasureString(LowValueName, valueNameFont);
            var valueNameTop = Height * 0.5f - textSize.Height * 0.5f;
            var valueNameLeft = padding + 0.1666666667f * barDrawWidth - textSize.Width * 0.5f;
            g.DrawString(LowValueName, valueNameFont, valueNameBrush, valueNameLeft, valueNameTop);

            textSize = g.MeasureString(MidValueName, valueNameFont);
            valueNameTop = Height * 0.5f - textSize.Height * 0.5f;
            valueNameLeft = padding + 0.5f * barDrawWidth - textSize.Width * 0.5f;
            g.DrawString(MidValueName, valueNameFont, valueNameBrush, valueNameLeft, valueNameTop);

            textSize = g.MeasureString(HighValueName, valueNameFont);
            valueNameTop = Height * 0.5f - textSize.Height * 0.5f;
            valueNameLeft = padding + 0.8333333333f * barDrawWidth - textSize.Width * 0.5f;
            g.DrawString(HighValueName, valueNameFont, valueNameBrush, valueNameLeft, valueNameTop);
            g.Dispose();
        }
        #endregion

        #region Win Form Designer Generated Code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base Panel releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // horizontalGauge_3Position
            // 
            Paint += horizontalGauge_3Position_Paint;
            ResumeLayout(false);
        }
        #endregion
    }
}
