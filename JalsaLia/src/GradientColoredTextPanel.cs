/*
 * A WinForms panel that shows a number as a horizontal bar over a gradient background, with the
 * value and its units centered on top. The bar's length follows the value's position between the
 * minimum and maximum, and its end color depends on which limit the value is below. Assigning
 * SetValue clamps the value to the range and repaints at once; SetRange only changes the bounds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace JalsaLia
{
    public class GradientColoredTextPanel : Panel
    {
        private float myMinValue;
        private float myMaxValue;
        private float myValue;

        public Color myGradientStartColor { get; set; }

        /// <summary>
        /// Ignores the call when LowerRange is not below UpperRange. It leaves myValue unchanged,
        /// so the value can sit outside a new range until it is set again.
        /// </summary>
        public void SetRange(float LowerRange, float UpperRange)
        {
            if (LowerRange < UpperRange)
            {
                myMinValue = LowerRange;
                myMaxValue = UpperRange;
            }
        }
        public float GetMinValue
        {
            get
            {
                return myMinValue;
            }
        }
        public float GetMaxValue
        {
            get
            {
                return myMaxValue;
            }
        }
        /// <summary>
        /// The getter returns the stored, clamped value. The setter clamps to the current range and
        /// calls Refresh, which repaints the panel immediately.
        /// </summary>
        public float SetValue
        {
            get
            {
                return myValue;
            }
            set
            {
                myValue = value;
                if (myValue > myMaxValue)
                    myValue = myMaxValue;
                if (myValue < myMinValue)
                    myValue = myMinValue;
                this.Refresh();
            }
        }
        public string myUnits { get; set; }

        public Color myDefaultGradientColor { get; set; }
        public Color myException1_GradientColor { get; set; }
        public Color myException2_GradientColor { get; set; }
        public float myException1_ValueLimit { get; set; }
        public float myException2_ValueLimit { get; set; }
        public Font myFont { get; set; }
        public Color myFontColor { get; set; }

        /// <summary>
        /// With these defaults a new panel shows a half-width red bar labelled "50 %", since 50
        /// lies between the limits 20 and 60.
        /// </summary>
        public GradientColoredTextPanel()
            : base()
        {
            myDefaultGradientColor = Color.Blue;
            myMinValue = 0;
            myMaxValue = 100;
            myValue = 50;
            myGradientStartColor = Color.White;
            myException1_GradientColor = Color.Yellow;
            myException2_GradientColor = Color.Red;
            myException1_ValueLimit = 20;
            myException2_ValueLimit = 60;
            myUnits = "%";
            myFont = new Font("Arial", 12);
            myFontColor = Color.Black;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color curr_MyGradient;
            Rectangle mypanel_rect = new Rectangle(0, 0, this.Width, this.Height);
            // Width scales by position within the range. Width 200, value 30, min 20 and
            // max 100 give 25 px.
            Rectangle mygradient_rect = new Rectangle(0, 0, (int)(Convert.ToInt16(this.Width * ((myValue - myMinValue) / (float)(myMaxValue - myMinValue)))), this.Height);

            // The background always covers the whole panel, fading from myGradientStartColor on
            // the left to gray on the right.
            LinearGradientBrush backgroundBrush = new LinearGradientBrush(mypanel_rect, myGradientStartColor, Color.Gray, LinearGradientMode.Horizontal);
            LinearGradientBrush valueBrush;
            e.Graphics.FillRectangle(backgroundBrush, mypanel_rect);
            // No bar is drawn at or below the minimum, or when the computed width is zero.
            if (myValue > myMinValue && mygradient_rect.Width > 0)
            {
                // The limits are checked in order. With the defaults of 20 and 60, a value of 10
                // draws yellow, 40 draws red and 70 draws blue.
                if (myValue < this.myException1_ValueLimit)
                {
                    curr_MyGradient = myException1_GradientColor;
                }
                else if (myValue < myException2_ValueLimit)
                {
                    curr_MyGradient = this.myException2_GradientColor;
                }
                else
                {
                    curr_MyGradient = this.myDefaultGradientColor;
                }
                valueBrush = new LinearGradientBrush(mygradient_rect, myGradientStartColor, curr_MyGradient, LinearGradientMode.Horizontal);
                e.Graphics.FillRectangle(valueBrush, mygradient_rect);
            }

            // Centers the text by halving the space left over after its measured size. Example: a
            // panel 200 wide and text 60 wide give X = 70.
            SizeF sizef = e.Graphics.MeasureString(myValue.ToString() + " " + myUnits, myFont);
            Point tp = new Point();
            tp.X = (this.Width - (int)sizef.Width) / 2;
            tp.Y = (this.Height - (int)sizef.Height) / 2;
            Brush b2 = new SolidBrush(myFontColor);
            // G4 keeps at most four significant digits, so 33.3333 is drawn as 33.33.
            e.Graphics.DrawString(myValue.ToString("G4") + " " + myUnits, myFont, b2, tp);
        }
    }
}
