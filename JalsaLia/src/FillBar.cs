/*
 * A custom-painted level gauge that fills a proportion of its client area according to Value
 * within the Min..Max range, using solid or linear-gradient brushes. Vertical mode either fills
 * from a computed bar line down to the bottom or draws an arrow marker at that line; horizontal
 * mode fills from the left edge. The Min, Max and Value setters keep min below max and Value
 * inside that range, which the paint code relies on when dividing by max-min. Every paint also
 * draws ten-percent hatch lines and min/max labels whose font shrinks until both labels fit the
 * width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using Gigasoft.ProEssentials.Enums; 

namespace JalsaLia
{
	public class FillBar : System.Windows.Forms.UserControl
	{
		#region member data

		//	---	Local color variables ---

		Color fColor = Color.Blue;
		Color bColor = Color.White;
		Color fGrad1_Color = Color.DarkBlue;
		Color fGrad2_Color = Color.LightBlue;
		Color bGrad1_Color = Color.LightGray;
		Color bGrad2_Color = Color.White;

		//	---	Local shape variables ---

		private bool     myUseArrow = false;

		//	---	Local gradiant variables ---

		private bool     bUseGradiantBrush = false;
		private LinearGradientMode myGradientMode = LinearGradientMode.Horizontal;

		/// <summary>
		/// Min and Max start 100 apart and their setters reject any value that would make max-min
		/// zero or negative.
		/// </summary>
		private double	min = 0.0;
		private double	max = 100.0;
		private double	val = 50.0;

		Orientation		orient = Orientation.Vertical;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion

		public FillBar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region properties

		//
		//	My normal properties
		//
		public override Color ForeColor
		{
			get { return fColor; }
			set { fColor = value; }
		}
		public override Color BackColor
		{
			get { return bColor; }
			set { bColor = value; }
		}

		//
		//	new colors for gradiant brushes
		//
		public Color ForeColorGradiant1
		{
			get { return fGrad1_Color; }
			set { fGrad1_Color = value; }
		}
		public Color ForeColorGradiant2
		{
			get { return fGrad2_Color; }
			set { fGrad2_Color = value; }
		}
		public Color BackColorGradiant1
		{
			get { return bGrad1_Color; }
			set { bGrad1_Color = value; }
		}
		public Color BackColorGradiant2
		{
			get { return bGrad2_Color; }
			set { bGrad2_Color = value; }
		}

		//
		//	new property for arrows
		//
		public bool	MakeArrow
		{
			get { return myUseArrow; }
			set { myUseArrow = value; }
		}

		// Turns on or off the use of gradiant brushes
		public bool	UseGradiantBrush
		{
			get { return bUseGradiantBrush; }
			set { bUseGradiantBrush = value; }
		}

		public LinearGradientMode	TypeOfGradient
		{
			get { return myGradientMode;  }
			set { myGradientMode = value; }
		}

		/// <summary>
		/// Rejects a value not below Max, so max-min stays positive. Pulls Value up when it falls
		/// below the new minimum.
		/// </summary>
		public double	Min 
		{
			get { return min; }
			set 
			{ 
				if(value < max)
				{
					min = value;
					if (val < min) 
						val = min; 
					Invalidate();
				}
			}	
		}

		/// <summary>
		/// Rejects a value not above Min. Pulls Value down when it exceeds the new maximum.
		/// </summary>
		public double	Max 
		{
			get { return max; }
			set
			{
				if(value > min)
				{ 
					max = value;
					if (val > max) 
						val = max; 
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Clamps to [min, max]. For example, with range 0..100, setting 150 stores 100.
		/// </summary>
		public double	Value 
		{
			get { return val; }
			set
			{
				if (value != val) 
					Invalidate();

				if (value < min) 
					val = min;
				else if (value > max) 
					val = max;
				else 
					val = value;
			}
		}

		public Orientation	Orientation 
		{
			get { return orient; }
			set 
			{ 
				orient = value; 
			}
		}
		
		#endregion



		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
	
			// don't allow any draws that will create exceptions
			try 
			{
				// In gradient mode, both brushes span the whole client rectangle, so the
				// foreground shows only the part of its gradient lying under the filled area.
				if(bUseGradiantBrush) 
				{
					Rectangle Brect = new Rectangle(0,0, 
						this.ClientSize.Width, 
						this.ClientSize.Height);
 
					LinearGradientBrush bGrad = 
						new LinearGradientBrush(
						Brect, 
						bGrad1_Color, 
						bGrad2_Color, 
						myGradientMode);

					LinearGradientBrush fGrad = 
						new LinearGradientBrush(
						Brect, 
						fGrad1_Color, 
						fGrad2_Color, 
						myGradientMode);
					
					e.Graphics.FillRectangle(bGrad, 0, 0, 
						this.ClientSize.Width, 
						this.ClientSize.Height);

					if (orient == Orientation.Vertical) 
					{
						// The bar line is measured from the top. With height 100, range 0..100 and
						// val 25, ybar is (int)(100*(1-0.25)) = 75, so rows 75 to 100 are filled.
						int ybar = (int)(this.ClientSize.Height*(1.0 - (val-min)/(max-min)));

						if(MakeArrow) 
						{
							// In arrow mode, the foreground brush is rebuilt over a 5-pixel strip
							// at the bar line, so the whole gradient fits across the arrow rather
							// than the full control.
							Rectangle cutLine = new Rectangle(
								0,ybar, 
								this.ClientSize.Width, 
								5);
							
							fGrad.Dispose();
							fGrad = new LinearGradientBrush(
								cutLine, 
								fGrad1_Color, 
								fGrad2_Color, 
								myGradientMode);

							GraphicsPath myPath = 
								returnArrowPath(0,ybar, 
								5, this.ClientSize.Width);

							e.Graphics.FillPath(fGrad, myPath);
							e.Graphics.DrawPath(Pens.Black, myPath);
							myPath.Dispose();
						} 
						else 
						{

							e.Graphics.FillRectangle(fGrad, 0, ybar, 
								this.ClientSize.Width, 
								this.ClientSize.Height-ybar);
						}
					} 
					else // horizontal
					{
						// The horizontal fill width is the same fraction of ClientSize.Width. For
						// example, a width of 200 with val at 30% of the range fills 60 pixels.
						e.Graphics.FillRectangle(fGrad, 0, 0, 
							(int)(this.ClientSize.Width*((val-min)/(max-min))), 
							this.ClientSize.Height);
					} 
					bGrad.Dispose();
					fGrad.Dispose();
				}
				else 
				{
					// The using statement covers only the single FillRectangle call that follows
					// it.
					using (SolidBrush bBrush = new SolidBrush(bColor))
					e.Graphics.FillRectangle(bBrush, 0, 0, 
						this.ClientSize.Width, 
						this.ClientSize.Height);

					if (orient == Orientation.Vertical) 
					{
						int ybar = (int)(this.ClientSize.Height*(1.0 - (val-min)/(max-min)));

						if (MakeArrow) 
						{
							// The solid-mode arrow is drawn in fColor with the same geometry as
							// the gradient arrow and a black outline.
							GraphicsPath myPath = returnArrowPath(0,ybar, 5, this.ClientSize.Width);

							using (SolidBrush fBrush = new SolidBrush(fColor))
								e.Graphics.FillPath(fBrush, myPath);
							e.Graphics.DrawPath(Pens.Black, myPath);
							myPath.Dispose();
						} 
						else 
						{

							using (SolidBrush fBrush = new SolidBrush(fColor))
							e.Graphics.FillRectangle(fBrush, 0, ybar, 
								this.ClientSize.Width, this.ClientSize.Height-ybar);
						}
					} 
					else 
					{ //horizontal
						using (SolidBrush fBrush = new SolidBrush(fColor))
						e.Graphics.FillRectangle(fBrush, 0, 0, 
							(int)(this.ClientSize.Width*((val-min)/(max-min))),
							this.ClientSize.Height);
					} 
				} 					

				//hatches
				for(int i=1;i<10;i++) 
				{
					// Nine lines at 10%..90% of the height span the middle half of the width. They
					// are horizontal in both orientations.
					float ypos = Convert.ToSingle(i)/10f*this.ClientSize.Height;

					e.Graphics.DrawLine(Pens.Black, 
						(int)(this.ClientSize.Width*0.25), 
						Convert.ToInt16(ypos), 
						this.ClientSize.Width - (int)(this.ClientSize.Width*0.25), 
						Convert.ToInt16(ypos));
				}

				//labels
				float Size = 12;
				bool fits = false;

				Font myFont = new Font("Microsoft Sans Serif", Size);
			
				SizeF minSize, maxSize;

				// Shrinks the font by 0.25 point before each measurement, so the first size tried
				// is 11.75. It stops once both labels are narrower than width-2 or once the size
				// is no longer above 4.
				do 
				{
					Size -= 0.25f;
					myFont.Dispose();
					myFont = new Font("Microsoft Sans Serif", Size);
					minSize = e.Graphics.MeasureString(min.ToString(), myFont);
					maxSize = e.Graphics.MeasureString(max.ToString(), myFont);
					if (minSize.Width < this.ClientSize.Width-2 && 
						maxSize.Width < this.ClientSize.Width-2) 
						fits = true;

				} while(!fits && Size > 4);
			
				// The min label is centred horizontally at the bottom edge and the max label is
				// centred at the top edge.
				e.Graphics.DrawString(min.ToString(), myFont, Brushes.Black,
					(float)((int)(0.5*this.ClientSize.Width-0.5*minSize.Width)),
					this.ClientSize.Height-minSize.Height+1);
				e.Graphics.DrawString(max.ToString(), myFont, Brushes.Black,
					(float)((int)(0.5*this.ClientSize.Width-0.5*maxSize.Width)), 0);
				myFont.Dispose();

			} 
			catch 
			{
			}
		}

		//
		//	Function to create a graphics path for the Arrow
		//
		private GraphicsPath returnArrowPath(int myXStart, int myYStart, int myHeight, int myWidth) 
		{

			// initialize the types used in this call
			GraphicsPath myPath     = new GraphicsPath();

			int  nWidth     = myWidth - 1;
			int  nHeight    = myHeight;

			// fixed proportions of the arrow

			int x1 = (int)(0.30 * nWidth);
			int y1 = 2 * nHeight ;

			int x2 = (int)(0.70 * x1);

			Point P1 = new Point(myXStart,               myYStart);
			Point P2 = new Point(P1.X + x1,   P1.Y - ((int)(0.5* y1)));
			Point P3 = new Point(P1.X + x2,   P1.Y - ((int)(0.5* nHeight)));
			Point P4 = new Point(P1.X + nWidth, P1.Y - ((int)(0.5* nHeight)));
			Point P5 = new Point(P1.X + nWidth, P1.Y + ((int)(0.5* nHeight)));
			Point P6 = new Point(P1.X + x2,   P1.Y + ((int)(0.5* nHeight)));
			Point P7 = new Point(P1.X + x1,   P1.Y + ((int)(0.5* y1)));

			myPath.StartFigure();

			myPath.AddLine(P1, P2);
			myPath.AddLine(P2, P3);
			myPath.AddLine(P3, P4);
			myPath.AddLine(P4, P5);
			myPath.AddLine(P5, P6);
			myPath.AddLine(P6, P7);
			myPath.AddLine(P7, P1);

			myPath.CloseFigure();

			return (myPath);
		}

		#region Windows Forms Mess from here to end
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
			// FillBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FillBar";
			this.Size = new System.Drawing.Size(217, 23);
			this.ResumeLayout(false);
			this.DoubleBuffered = true;

		}
		#endregion

		#endregion

	}
}
