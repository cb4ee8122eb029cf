/*
 * A Trend that scrolls its X axis as a fixed time window ending either at the current time or at
 * the newest sample among all tags. TimeWindow converts minutes into the window span and also sets
 * the linked update timer's interval, so LinkToUpdateTimer must be called first or TimeWindow
 * assignments are ignored.
 */
using System;
using System.Xml.Serialization;
using Gigasoft.ProEssentials.Enums; 

namespace JalsaLia
{
	public class RealTimeTrend: Trend
	{
		//used to draw in realtime
		System.Windows.Forms.Timer myUpdateTimer= null;

		TimeSpan tWindow;
		bool nochop = true;
		double updateMult = 1.0;

		DateTime lastUpdate = DateTime.Now;

		public RealTimeTrend() 
		{
			showStatus = false;
			PePlot.Option.NullDataGaps = true;
		}

		public void LinkToUpdateTimer(System.Windows.Forms.Timer UpdateTimer) 
		{
			myUpdateTimer = UpdateTimer;
			TimeWindow = 5; //default is 5 mins
		}

		/// <summary>
		/// When true, Draw ends the window at DateTime.Now; when false, it ends the window at the
		/// latest timestamp of any tag.
		/// </summary>
		public bool ChopReductionEnabled 
		{
			get
			{
				return nochop;
			}
			set
			{
				nochop = value;
			}
		}

		public void Draw() 
		{
			// While the grid is zoomed, the X range is left untouched, but the base drawing still
			// runs.
			if (!PeGrid.Zoom.Mode) 
			{
				DateTime temp = DateTime.FromOADate(0);

				if (nochop) 
				{
					temp = DateTime.Now;
				} 
				else 
				{
					for(int j = 0; j < YAxes.Count; j++) 
					{
						for(int i = 0; i < YAxes[j].Tags.Count; i++) 
						{
							DataTag t_i = 
								(DataTag)YAxes[j].Tags[i];

							if(t_i.nPoints > 0) 
							{
								// Only the last stored timestamp of each tag is compared, so the
								// newest point is found across all axes.
								DateTime t_x = t_i.TimeStamp[t_i.nPoints-1];

								if(t_x > temp) 
								{
									temp = t_x;
								}
							}
						}
					}
				}

				DateTime tstart = temp.Subtract(tWindow);

				double maxTime = temp.ToOADate();
				double minTime = tstart.ToOADate();

				PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
				PeGrid.Configure.ManualMinX = minTime;
				PeGrid.Configure.ManualMaxX = maxTime;
			}
			lastUpdate = DateTime.Now;
			base.Draw();
		}

		public double UpdatePeriodMultiplier 
		{
			set
			{
				// Values below 1 are ignored. Re-assigning TimeWindow recomputes the timer
				// interval with the new multiplier.
				if (value >= 1.0) 
				{
					updateMult = value;
					TimeWindow = tWindow.TotalMinutes;
				}
			}

			get 
			{
				return updateMult;
			}
		}


		public double TimeWindow 
		{
			get 
			{
				return tWindow.TotalMinutes;
			}
			set 
			{
				if (value > 0 & myUpdateTimer!=null) 
				{
					tWindow = DateTime.FromOADate(value/24/60) - 
						DateTime.FromOADate(0) ; //poor form??

					// The interval grows linearly from 200 ms for a 5-minute window to 30000 ms
					// for a 2880-minute window. Windows under 5 minutes give less than 200 ms and
					// are raised to 200.
					double TInterval = 1000*((value-5)/2875*29.8+0.2);

					if (TInterval < 200)	TInterval = 200;
					myUpdateTimer.Interval = (int)(TInterval*updateMult);
				}
			}
		}

		public DateTime LastUpdateTime { get { return lastUpdate; } }
	}
}
