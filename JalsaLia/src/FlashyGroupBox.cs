/*
 * A group box whose background fades between colours on a 50 ms WinForms timer, with each tick
 * interpolating RGB between a start and an end colour. Flash chains two fades (low to peak, then
 * peak to high); GotoHigh and GotoLow run a single fade. To keep the area above the top border in
 * the resting colour, the control renders its own top strip, locates the border line and caption
 * end, then repaints that band in lowColor on every Paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace JalsaLia
{
	public class FlashyGroupBox : System.Windows.Forms.GroupBox
	{
		/// <summary>
		/// lowColor is the resting background; Flash fades to peakColor and then to highColor.
		/// </summary>
		Color lowColor;
		Color peakColor;
		Color highColor;
		Color flashcolor;
		
		float upStep;
		float downStep;
		float curStep;
		Color StartColor;
		Color EndColor;
		bool DoNextColor;
		Color NextColor;
		float nextStep;

		System.Windows.Forms.Timer flashTimer = new System.Windows.Forms.Timer();

		// used to cover up bits of the text until i can get around the fact
		// that they are drawn by a seperate process
		int maskstart = 0;
		/// <summary>
		/// maskhigh is the row of the top border line and maskstart is the x where the band after
		/// the caption begins. Both are zero when no border was found.
		/// </summary>
		int maskhigh = 0;

		/// <summary>
		/// The fraction, from 0 to 1, of the current fade segment that has elapsed.
		/// </summary>
		float currentfade = 0;

		public FlashyGroupBox()
		{
			lowColor = base.BackColor;

			flashTimer.Enabled = false;
			flashTimer.Interval = 50; //20hz?
			flashTimer.Tick += new System.EventHandler(flashTimer_Tick);
			
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FlashyGroupBox_Paint);
		}


		/// <summary>
		/// Covers rows above the border with lowColor in two places: the leftmost 6 pixels and from
		/// maskstart to the right edge. It then recolours single corner pixels at the top-border
		/// row and the bottom row.
		/// </summary>
		private void FlashyGroupBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{		
			e.Graphics.FillRectangle(new SolidBrush(lowColor),
				0,0, 6, maskhigh);

			e.Graphics.FillRectangle(new SolidBrush(lowColor),
				maskstart,0, ClientSize.Width - maskstart, maskhigh);

			
			//this little hack is to make this blend in with that nice round border better

			Pen cPen = new Pen(lowColor);
			int w = this.ClientSize.Width;
			int h = maskhigh;
			int h2 = this.ClientSize.Height;

			e.Graphics.DrawLine(cPen,	0,	h,		1,	h);
			e.Graphics.DrawLine(cPen,	0,	h,		0,	h+1);
	
			e.Graphics.DrawLine(cPen,	w-1,	h,		w-1, h+1);
			e.Graphics.DrawLine(cPen,	w-1,	h,		w-2, h);

			e.Graphics.DrawLine(cPen,	0,	h2-1,	0,	h2-2);
			e.Graphics.DrawLine(cPen,	0,	h2-1,	1,	h2-1);
	
			e.Graphics.DrawLine(cPen,	w-1,	h2-1,	w-1, h2-2);
			e.Graphics.DrawLine(cPen,	w-1,	h2-1,	w-2, h2-1);

		}


		public string Text 
		{
			get 
			{
				return base.Text;
			}
			set 
			{
				base.Text = value;
				// The mask is recomputed after the new caption has been drawn, because the caption
				// changes where the border line resumes.
				this.Refresh();
				calcMaskSize();
			}
		}

		public Color BackColor 
		{
			get 
			{
				// While a fade runs, this returns the resting colour rather than the blended
				// colour currently shown.
				if (flashTimer.Enabled) 
					return lowColor; 
				else 
					return base.BackColor;
			}
			set 
			{
				lowColor = value;
				if(!flashTimer.Enabled)
					base.BackColor = lowColor;
			}
		}

		private void calcMaskSize() 
		{
			try 
			{
				// Renders the top 12 rows and makes the colour of pixel (0,0) transparent. It then
				// scans the column 5 pixels from the right edge downward for the first
				// non-transparent pixel.
				Bitmap tempBmp = new Bitmap(this.ClientSize.Width, 12);

				this.DrawToBitmap(tempBmp, 
					new Rectangle(0,0, this.ClientSize.Width, 12));

				tempBmp.MakeTransparent(tempBmp.GetPixel(0,0));

				bool found = false;

				int Y = 0;

				while (Y < 12 && !found) 
				{
					if (tempBmp.GetPixel(this.ClientSize.Width-5, Y).Name != "0")
					{	// a transparent pixel has the name "0"
						found = true;
					}
					Y++;
				}

				if (!found) 
				{
					maskstart = 0;
					maskhigh = 0;
				} 
				else 
				{
					// Y has already been advanced past the found row, so this samples the row
					// below it. The leftward scan then stops at the first pixel of a different
					// colour.
					System.Drawing.Color cornerColor = 
						tempBmp.GetPixel(this.ClientSize.Width-5, Y);

					bool foundEdge = false;

					int X = this.ClientSize.Width-6;
					while (X > 0 && !foundEdge) 
					{
						if (tempBmp.GetPixel(X, Y) != cornerColor)
							foundEdge = true;
						X--;
					}

					if (foundEdge) 
					{
						// X was decremented once past the differing pixel, so X + 2 is the first
						// matching pixel to its right.
						maskhigh = Y - 1;
						maskstart = X + 2;
					} 
					else 
					{
						maskstart = 0;
						maskhigh = 0;
					}
				} 
			} 
			catch 
			{
			}
		}

		public void SetColors(Color LowColor, Color PeakColor, Color HighColor) 
		{
			lowColor = LowColor;
			flashcolor = lowColor;
			highColor = HighColor;
			peakColor = PeakColor;

			if(!flashTimer.Enabled)
				base.BackColor = lowColor;
			else 
			{
				// During a fade, this resets the segment to low→peak while curStep is positive,
				// with high queued next.
				StartColor = (curStep > 0)? lowColor:peakColor;
				EndColor = (curStep > 0)? peakColor: highColor;
				NextColor = highColor;
			}
		}

		public void GotoHigh(int time) 
		{
			StartColor = base.BackColor;
			EndColor = highColor;
			DoNextColor = false;

			// curStep is the fraction advanced per tick. For example, a time of 1000 ms at the 50
			// ms interval gives 0.05, about 20 ticks.
			curStep = (float)flashTimer.Interval/time;
			flashTimer.Enabled = true;
		}

		public void GotoLow(int time) 
		{
			StartColor = base.BackColor;
			EndColor = lowColor;
			DoNextColor = false;

			curStep = (float)flashTimer.Interval/time;
			flashTimer.Enabled = true;
		}

		public void Flash(int  uptime, int downtime) 
		{
			calcMaskSize();

			// The first segment starts from the displayed colour if a fade is already running,
			// otherwise from lowColor.
			StartColor = (flashTimer.Enabled)? base.BackColor: lowColor;
			EndColor = peakColor;
			NextColor = highColor;
			DoNextColor = true;

			curStep = (float)flashTimer.Interval/uptime;
			nextStep = (float)flashTimer.Interval/downtime;
			
			flashTimer.Enabled = true;
		}

		private void flashTimer_Tick(object sender, System.EventArgs e)
		{
			currentfade += curStep;

			// When a segment completes, its end colour becomes the next start. A queued second
			// segment then begins at its own step; otherwise the timer stops.
			if(currentfade >= 1)
			{
				currentfade = 0;

				StartColor = EndColor;

				if (DoNextColor) 
				{
					curStep = nextStep;
					EndColor = NextColor;
					DoNextColor = false;
				} 
				else 
				{
					flashTimer.Enabled = false;
					
					base.BackColor = lowColor;
				}
			}

			// Linear per-channel blend. For example, at fade 0.25, a start R of 0 and an end R of
			// 200 gives R = 50.
			int r = (int)(EndColor.R*currentfade + StartColor.R*(1-currentfade));
			int g = (int)(EndColor.G*currentfade + StartColor.G*(1-currentfade));
			int b = (int)(EndColor.B*currentfade + StartColor.B*(1-currentfade));

			Color str = Color.FromArgb(r,g,b);

			base.BackColor = str;


			this.Invalidate();

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FlashyGroupBox
			// 
			this.Name = "FlashyGroupBox";
			this.Size = new System.Drawing.Size(599, 150);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
