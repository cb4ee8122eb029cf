/*
 * A label that briefly flashes its background toward a given colour and back, driven by a 50 ms
 * WinForms timer. Each tick moves a fade fraction up to 1 and then down to 0, blending RGB between
 * the captured original colour and the target.
 */
using System;
using System.Drawing;

namespace JalsaLia
{
	public class FlashyLabel : System.Windows.Forms.Label
	{
		float upStep;
		float downStep;
		float curStep;
		Color StartColor;
		Color EndColor;

		System.Windows.Forms.Timer flashTimer = new System.Windows.Forms.Timer();

		float currentfade = 0;

		public FlashyLabel()
		{
			flashTimer.Enabled = false;
			flashTimer.Interval = 50; //20hz?
			flashTimer.Tick += new System.EventHandler(this.flashTimer_Tick);
		}

		public void Flash(Color toThisColor, int uptime, int downtime) 
		{
			// The original colour is captured only when idle, so retriggering mid-flash still
			// returns to the true base colour.
			if(currentfade == 0)
				StartColor = this.BackColor;
			EndColor = toThisColor;

			// For example, an uptime of 500 ms gives an upStep of 0.1, roughly ten ticks to reach
			// the target.
			upStep		= (float)flashTimer.Interval/uptime;
			downStep	= -(float)flashTimer.Interval/downtime;
			curStep = upStep;
			flashTimer.Enabled = true;
		}

		private void flashTimer_Tick(object sender, System.EventArgs e)
		{
			currentfade += curStep;

			// At full fade the direction reverses. Reaching zero again stops the timer with the
			// original colour restored.
			if (currentfade >= 1) 
			{
				curStep= downStep;
				currentfade = 1;
			} 
			else if (currentfade <= 0) 
			{
				flashTimer.Enabled = false;
				currentfade = 0;
			}

			int r = (int)(EndColor.R*currentfade + StartColor.R*(1-currentfade));
			int g = (int)(EndColor.G*currentfade + StartColor.G*(1-currentfade));
			int b = (int)(EndColor.B*currentfade + StartColor.B*(1-currentfade));

			Color str = Color.FromArgb(r,g,b);

			this.BackColor = str;

			this.Refresh();

		}
	}
}
