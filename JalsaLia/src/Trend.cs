/*
 * A chart control that plots data tags against time on one or more y-axes, each tag being one
 * subset. Draw reads the visible time window, samples each tag's points between that window's
 * indices, and packs them into flat arrays that are uploaded to the chart. It then sets per-axis
 * scaling and can widen ranges that are too narrow. Subsets follow one fixed order everywhere: for
 * each axis, its value subsets, then (when showStatus is set) one status subset per tag. Grid
 * numbers are shown as time elapsed since responseTime, in the unit chosen through TimeUnit. Both
 * zoom events call Draw again.
 */
using System;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.EventArg;
using Gigasoft.ProEssentials.Enums;

using System.Collections;
using System.Drawing;


namespace JalsaLia
{
	/// <summary>
	/// Time based trend chart that plots data tags on one or more y-axes.
	/// </summary>
	public class Trend: Gigasoft.ProEssentials.Pesgo
	{
		#region Declarations

		/// <summary>
		/// The axes in index order; this order fixes the subset numbering and the chart's
		/// working-axis index used by Draw.
		/// </summary>
		public yAxisCollection YAxes;
		/// <summary>
		/// Formats x grid numbers; the TimeUnit setter replaces it, and the constructor starts it
		/// on sTime to match the Seconds default.
		/// </summary>
		private timeFromDouble timeFunc;

		/// <summary>
		/// DateTime has no case of its own in the TimeUnit setter, so it gets the Seconds label and
		/// formatter while _timeUnit still holds DateTime.
		/// </summary>
		public enum TimeUnits{
			Miliseconds = 0,
			Seconds = 1,
			Minutes = 2,
			Hours = 3,
			DateTime = 4
		}

		protected TimeUnits _timeUnit = TimeUnits.Seconds;
		private string _timeString = "Seconds";
		/// <summary>
		/// When true, Draw adds a second subset per tag, drawn purple and extra-extra-thick, that
		/// holds only the points whose status is not Good.
		/// </summary>
		public bool showStatus = false;
		/// <summary>
		/// The OLE-date reference from which the grid labels measure elapsed time.
		/// </summary>
		protected double responseTime = 0.0;

		/// <summary>
		/// Property ids passed to Api.PEvsetW to upload the y values and the double-precision x
		/// values in one call each.
		/// </summary>
		private const int YDataPropertyId = 2140;
		private const int XDataIIPropertyId = 3013;

		#endregion

		#region Constructor

		/// <summary>
		/// The null data value of -9999 is the same value Draw writes into padding slots, so those
		/// slots plot nothing. The right y-axis uses a log scale.
		/// </summary>
		public Trend()
		{			

			// Set PEgrapsh control properties

			PeData.NullDataValue= -9999.0; 
            PeGrid.LineControl = GridLineControl.None;
            PeConfigure.CacheBmp=true;
            PeConfigure.PrepareImages=true;
            PeLegend.Show=false;
			PeUserInterface.Allow.Customization = false;
			PeUserInterface.Allow.Popup=false;
			PeGrid.Configure.RYAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Log; 
			PeUserInterface.Allow.Maximization = false;

			YAxes= new yAxisCollection(this);
			this.timeFunc = new timeFromDouble(sTime);

			// Zooming in or out changes the visible window, so both events redraw and the sampling
			// stride is recomputed for the new range.
			PeZoomIn+=new ZoomInEventHandler( Trend_PeZoomHandler  );
			PeZoomOut+=new ZoomOutEventHandler(Trend_PeZoomHandler );
			PeCustomGridNumber+=new CustomGridNumberEventHandler(Trend_PeCustomGridNumber);

			PeConfigure.RenderEngine = RenderEngine.Direct2D;
			PeConfigure.AntiAliasGraphics=false;
			PeConfigure.AntiAliasText=false;
		}
		#endregion
		#region Event Handlers
		private void Trend_PeZoomHandler(object sender, EventArgs e)
		{
			Draw();
		}

		#endregion

		#region TimeMode Manipulation
		/// <summary>
		/// The setter swaps the label text and the formatter together, so TimeString and the grid
		/// numbers always name the same unit.
		/// </summary>
		public TimeUnits TimeUnit
		{
			get{return this._timeUnit;}
			set
			{
				this._timeUnit = value;
				switch(_timeUnit)
				{
					case TimeUnits.Miliseconds:
						this._timeString = "MilliSeconds";
						this.timeFunc = new timeFromDouble(msTime);
						break;
					case TimeUnits.Minutes:
						this._timeString = "Minutes";
						this.timeFunc = new timeFromDouble(mTime);
						break;
					case TimeUnits.Hours:
						this._timeString = "Hours";
						this.timeFunc = new timeFromDouble(hTime);
						break;
					default:
						this._timeString = "Seconds";
						this.timeFunc = new timeFromDouble(sTime);
						break;
				}
			}
		}
		public string TimeString
		{
			get{return this._timeString;}
		}
		private string msTime(double input)
		{
			// The time is measured from responseTime, both as OLE dates. "G6" keeps six
			// significant digits, so 90 gives "90" and 1234 gives "1234".
			return (DateTime.FromOADate(input) - DateTime.FromOADate(responseTime)).TotalMilliseconds.ToString("G6");
		}
		/// <summary>
		/// Example: an input 90 seconds after responseTime gives 1.5 minutes, printed as "1.5".
		/// </summary>
		private string mTime(double input)
		{
			return (DateTime.FromOADate(input) - DateTime.FromOADate(responseTime)).TotalMinutes.ToString("G6");
		}
		private string hTime(double input)
		{
			return (DateTime.FromOADate(input) - DateTime.FromOADate(responseTime)).TotalHours.ToString("G6");
		}
		private string sTime(double input)
		{
			return (DateTime.FromOADate(input) - DateTime.FromOADate(responseTime)).TotalSeconds.ToString("G6");
		}

		#endregion


		#region TrendEvents

		private delegate string timeFromDouble(double d);

		/// <summary>
		/// Called for each grid number. Because Draw turns on DateTimeMode, NumberValue is an OLE
		/// date, and timeFunc turns it into elapsed time.
		/// </summary>
		private void Trend_PeCustomGridNumber(object sender, CustomGridNumberEventArgs e)
		{
			e.NumberString = this.timeFunc( e.NumberValue);
		}
		#endregion

		#region DrawingMethods
		/// <summary>
		/// Rebuilds all chart data from YAxes for the current x window. It counts subsets and sets
		/// the legend, then samples each tag between the window's indices. Next it packs every
		/// subset into equal-length reversed slices, uploads them, and resolves the y scaling per
		/// axis. Call it after axes or tags change.
		/// </summary>
		public void Draw()
		{
			try
			{
				#region Find number of subsets to draw

				
				bool autoscale = false;
				int subsetcount = 0;
				int maxPoints = -1;

				// if showstatus (theres a boolean in the Trend class that can be set to turn of bad data shading) is true, we'll need to draw 2 subsets per tag. (bad data shaded subset and value subset)
					// if showStatus is true, double the amount of subets being drawn (1 subset to draw bad data within the value subset and a seconds subset to shade the bad data in)
				int showStatusCount=0;
				// This pass walks each axis's tags backward, so its labels come out in reverse tag
				// order. The legend pass after the upload writes them again in forward order.
				// Status subsets get -1 so they stay out of the legend.
				for(int i=0;i<YAxes.Count;i++)
				{
					for(int j=YAxes[i].Tags.Count-1;j>=0;j--)
					{
						subsetcount++;
						DataTag tag = this.YAxes[i].Tags[j];
						PeLegend.SubsetsToLegend[showStatusCount] =showStatusCount;
						PeString.SubsetLabels[showStatusCount] = tag.tagName;
						showStatusCount++;
					}
					if(showStatus)
					{
						for(int j=0;j<YAxes[i].Tags.Count;j++)
						{
							PeLegend.SubsetsToLegend[showStatusCount]=-1;
							showStatusCount++;
						}
					}
					// Widening is only attempted later if at least one autoscaled axis sets a
					// nonzero MinYSpan.
					if(YAxes[i].MinYSpan!=0&&YAxes[i].AutoScale)
						autoscale=true;
				}
				PeData.Subsets = showStatus?2*subsetcount:subsetcount;

				#endregion

				#region Zooming/Resolution and temp array creation

				bool downScale = false;
				bool ignoreAverage = true;

				ArrayList[] dataTags = new ArrayList[subsetcount];
				ArrayList[] timeStamps = new ArrayList[subsetcount];
				ArrayList[] tagStates = new ArrayList[subsetcount];
				int currsubset = 0;

				// With zoom active the window is the zoom range; otherwise it is the manual x
				// range. Both are OLE dates.
				DateTime start,end;

				// get the starting and ending timestamp based on pegrapsh3's zoom mode.
				if(PeGrid.Zoom.Mode)
				{
					start = DateTime.FromOADate(PeGrid.Zoom.MinX);
					end = DateTime.FromOADate(PeGrid.Zoom.MaxX);
				}
				else 
				{
					start = DateTime.FromOADate(PeGrid.Configure.ManualMinX);
					end = DateTime.FromOADate(PeGrid.Configure.ManualMaxX);
				}

				for(int i=0;i<YAxes.Count;i++)
				{
					for(int j=0;j<YAxes[i].Tags.Count;j++)
					{
						DataTag tag = YAxes[i].Tags[j];
						int startIndex;
						int endIndex;

						// startIndex and endIndex come from the tag's FindValue for start and end.
						// They are then used as inclusive indices into data, TimeStamp and Status.
						tag.FindValue(start,out startIndex);
						tag.FindValue(end,out endIndex);

						dataTags[currsubset]=new ArrayList();
						timeStamps[currsubset]=new ArrayList();
						tagStates[currsubset]=new ArrayList();

                        // When the window starts before the tag's first sample, the stride is
                        // scaled up by the window length over the part that holds data. Example:
                        // start is 60 minutes before the first sample and end is 30 minutes after
                        // it, so 90/30 gives 3.
                        double percentOfTime=1;
                        if (start < tag.TimeStamp[0])
                        {
                            percentOfTime = (end - start).TotalMinutes / ((end-tag.TimeStamp[0]).TotalMinutes);
                        }

						// The stride aims for at most two points per pixel. Example: 4000 indices
						// in a 500-pixel-wide control gives a limit of 1000 and a scale of 4. A
						// result of 0 becomes 1 so the loops still advance.
						int maxSamplePoints = this.ClientSize.Width * 2;

						int scale = (int)((endIndex - startIndex) * percentOfTime/ maxSamplePoints);
						
						if(scale==0)
							scale++;

						if(!ignoreAverage)
						{
							if(startIndex>0)
							{
								dataTags[currsubset].Add(tag.data[startIndex-1]);
								timeStamps[currsubset].Add((tag.TimeStamp[startIndex-1]).ToOADate());
							}
						}
						bool valueEndFound = false;
						int scaleIndex = 1;
						float avg = 0;
						// Each block of scale values is averaged and placed at the timestamp of
						// the block's last point. No status entries are added on this path.
						if(downScale)
						{
							for(int y = startIndex; y<=endIndex; y++)
							{
								avg+=(float)tag.data[y];
								if(y == endIndex)
									valueEndFound = true;
								if(scaleIndex < scale)
									scaleIndex++;
								else
								{
									dataTags[currsubset].Add(avg / scale);
									timeStamps[currsubset].Add(tag.TimeStamp[y].ToOADate());
									scaleIndex = 1;
									avg = 0;
								}
							}
						}
						else if(ignoreAverage)
						{
							// the locations of the scaled down points will edge away from the beginning of every count order until the interval reaches the scaling level. then, it restarts. The purpose is to keep one homogenous resolution and not to discard any normal TimeStamp intervals in data.
							int remainder = startIndex % scale;
							// Subtracting the remainder aligns the first sample to a multiple of
							// scale, so points fall at the same indices across redraws. Example:
							// startIndex 10 and scale 4 give remainder 2, so the first point is
							// index 8.
							if(startIndex-remainder>=0)
							{
								dataTags[currsubset].Add(tag.data[startIndex-remainder]);
								timeStamps[currsubset].Add(tag.TimeStamp[startIndex-remainder].ToOADate());
								tagStates[currsubset].Add(tag.Status[startIndex-remainder]);
							}
							else if(startIndex!=0)
							{
								dataTags[currsubset].Add(tag.data[startIndex - 1]);
								timeStamps[currsubset].Add(tag.TimeStamp[startIndex-1].ToOADate());
								tagStates[currsubset].Add(tag.Status[startIndex - 1]);
							}
							// This continues from the next multiple of scale after the aligned
							// first point. In the same example the loop starts at 12, then 16, and
							// so on. With remainder 0 it starts at startIndex + scale, because
							// startIndex was already added.
							for(int y = startIndex + (scale-remainder);y<=endIndex;y+=scale)
							{

								dataTags[currsubset].Add(tag.data[y]);
								timeStamps[currsubset].Add(tag.TimeStamp[y].ToOADate());
								if(y == endIndex)
									valueEndFound = true;
								tagStates[currsubset].Add(tag.Status[y]);
							}
						}
						else
						{
							for(int y = startIndex;y<=endIndex;y+=scale)
							{

								dataTags[currsubset].Add(tag.data[y]);
								timeStamps[currsubset].Add(tag.TimeStamp[y].ToOADate());
								if(y == endIndex)
									valueEndFound = true;
							}
						}
						// The exact end point is added if the stride skipped it. The point after
						// the window is also added, so the line runs to the right edge instead of
						// stopping short.
						if(!valueEndFound)
						{
							dataTags[currsubset].Add(tag.data[endIndex]);
							timeStamps[currsubset].Add(tag.TimeStamp[endIndex].ToOADate());
							tagStates[currsubset].Add(tag.Status[endIndex]);
						}
						if(endIndex<tag.nPoints-1)
						{
							dataTags[currsubset].Add(tag.data[endIndex+1]);
							timeStamps[currsubset].Add(tag.TimeStamp[endIndex+1].ToOADate());
							tagStates[currsubset].Add(tag.Status[endIndex+1]);
						}

						// maxPoints is the longest sampled subset; every subset is padded to this
						// length below.
						if(dataTags[currsubset].Count>maxPoints)
							maxPoints=dataTags[currsubset].Count;
						currsubset++;
					}
				}

				#endregion

				#region Populate 1D datatags array for PeVSetW
				// Padding slots use the left edge of the manual x range as their x value.
				double startOA = PeGrid.Configure.ManualMinX;

				// Points is set before the check, so an empty result still leaves the chart with
				// zero points.
				PeData.Points = maxPoints;

				// Exceptions occur if maxPoints = 0.. which happens if we try to draw something that can't be drawn.
				if(maxPoints<1)
					return;

				for(int i=0;i<YAxes.Count;i++)
				{
					// Each axis claims its tag count, doubled when showStatus is set. This matches
					// the per-axis subset order built below.
					this.PeGrid.MultiAxesSubsets[i] = showStatus?YAxes[i].Tags.Count*2:YAxes[i].Tags.Count;
				}

				double timeBase=1.0;

				if(this._timeUnit == TimeUnits.Miliseconds)
					timeBase = 1000.0;
				if(this._timeUnit == TimeUnits.Minutes)
					timeBase = (1.0/(60.0));
				if(this._timeUnit == TimeUnits.Hours)
					timeBase = (1.0/(60.0*60.0));


				// Subset s occupies slots s*maxPoints through (s+1)*maxPoints-1 of both arrays.
				double[] doubleTimeTags = showStatus? new double[2*maxPoints*subsetcount]:new double[maxPoints*subsetcount];
				float[] floatDataTags   = showStatus? new float[2*maxPoints*subsetcount]:new float[maxPoints*subsetcount];

				int iter = 0;
				int dataTaginstance = 0;
				int statusInstance = 0;
				PeData.RandomSubsetsToGraph[-1]=0;

				for(int j=0; j<YAxes.Count;j++)
				{
					// Setting the working axis makes the label and y-scale settings later in this
					// loop apply to axis j.
					this.PeGrid.WorkingAxis = j;

					for(int i=0;i<YAxes[j].Tags.Count;i++)
					{
						// Samples are copied newest first, and the tail is filled with null
						// values. Example: 3 samples with maxPoints 5 gives elements 2, 1, 0, then
						// two padding slots.
						int originalCount = dataTags[dataTaginstance].Count;
						for(int k=0;k<maxPoints;k++)
						{
							if(k<originalCount)
							{
								doubleTimeTags[iter+k] = (double)timeStamps[dataTaginstance][originalCount-k-1];
								floatDataTags[iter+k] = (float)dataTags[dataTaginstance][originalCount-k-1];
							}
							else
							{
								doubleTimeTags[iter+k] = startOA;
								floatDataTags[iter+k] = -9999.0f;
							}
						}
						// BlanchedAlmond is what the DisplayColors getter returns for an unset
						// color, so the chart keeps its own color for that subset.
						if(YAxes[j].Tags.DisplayColors[i]!=Color.BlanchedAlmond)
							PeColor.SubsetColors[dataTaginstance + statusInstance] = YAxes[j].Tags.DisplayColors[i];

						PePlot.SubsetLineTypes[dataTaginstance + statusInstance] = YAxes[j].Tags.LineTypes[i];

						// The index adds value subsets so far to status subsets from earlier axes.
						// Example: axis 0 has 2 tags with showStatus set, so its values are 0 and
						// 1 and its status subsets 2 and 3; axis 1's first value subset is then
						// 2+2=4.
						PeData.RandomSubsetsToGraph[dataTaginstance + statusInstance] = dataTaginstance+statusInstance;
						dataTaginstance++;
						iter+=maxPoints;
					}

					// this loop will prepare data for bad data shading. 
					// a seconds subset will be drawn that only shows bad data by iterating all of it's data in a for loop then checking status before setting a value of an index to the null data value which will not plot a point.
					if(showStatus)
					{
						for(int i=0;i<YAxes[j].Tags.Count;i++)
						{
							// statusInstance counts tags across all axes just as dataTaginstance
							// does, so it picks this tag's sampled lists.
							int originalCount = dataTags[statusInstance].Count;
							for(int k=0;k<maxPoints;k++)
							{
								// Points with Good status become null, leaving only the bad
								// stretches drawn over the value line.
								if(k<originalCount&&(DataTag.TagStatus)tagStates[statusInstance][originalCount-k-1]!=DataTag.TagStatus.Good)
								{
									doubleTimeTags[iter+k] = (double)timeStamps[statusInstance][originalCount-k-1];
									floatDataTags[iter+k] = (float)dataTags[statusInstance][originalCount-k-1];
								}
								else
								{
									doubleTimeTags[iter+k] = startOA;
									floatDataTags[iter+k] = -9999.0f;
								}
							}
							PeColor.SubsetColors[statusInstance + dataTaginstance] = Color.Purple; 
							PePlot.SubsetLineTypes[statusInstance + dataTaginstance] = LineType.ExtraExtraThickSolid;

							PeData.RandomSubsetsToGraph[dataTaginstance + statusInstance] = dataTaginstance+statusInstance;
							statusInstance++;
							iter+=maxPoints;
						}
					}
					this.PeString.YAxisLabel = this.YAxes[j].Label;
					// An autoscaled axis is left to the chart. A fixed axis is pinned to its Min
					// and Max.
					if(autoscale&&YAxes[j].AutoScale)
					{
						this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
					}
					else if(!YAxes[j].AutoScale)
					{
						this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
						this.PeGrid.Configure.ManualMinY=YAxes[j].Min;
						this.PeGrid.Configure.ManualMaxY=YAxes[j].Max;
					}
					else
						this.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;

					// The axis takes back whatever range the chart now holds for it.
					YAxes[j].Min = this.PeGrid.Configure.ManualMinY;
					YAxes[j].Max = this.PeGrid.Configure.ManualMaxY;
				}

				PeGrid.WorkingAxis = 0;

				#endregion

				#region gothrough y-ranges to see if we have to change any axes

				// x values come from the double array as OLE dates, which also feeds the custom
				// grid number formatting.
				PeData.UsingXDataii = true;
				PeData.UsingYDataii = false;
				this.PeData.DateTimeMode = true;
			
				// The count passed equals the length of both arrays.
				Api.PEvsetW(PeSpecial.HObject,YDataPropertyId,floatDataTags,(showStatus?2:1)*subsetcount*maxPoints);
				Api.PEvsetW(PeSpecial.HObject,XDataIIPropertyId,doubleTimeTags,(showStatus?2:1)*subsetcount*maxPoints);

				#endregion

				#region Re-Populate Legend

				// Reassign subsets to legend, using the same technique

				int displayindex = 0;

				for(int i=0;i<YAxes.Count;i++)
				{
					for(int j=0;j<YAxes[i].Tags.Count;j++)
					{
						subsetcount++;
						DataTag tag = this.YAxes[i].Tags[j];
						PeLegend.SubsetsToLegend[displayindex] = displayindex;
						PeString.SubsetLabels[displayindex] = tag.tagName;
						displayindex++;
					}
					if(showStatus)
					{
						for(int j=0;j<YAxes[i].Tags.Count;j++)
						{
							PeLegend.SubsetsToLegend[displayindex] = -1;
							displayindex++;
						}
					} 
					if(YAxes[i].MinYSpan!=0.0&&YAxes[i].AutoScale)
						autoscale = true;
				}

				#endregion

				#region AutoResize the graph if autoscaling and there's a weird minimum span condition

				// Reinitializing first lets the chart compute the autoscaled ranges that the loop
				// below reads.
				PeFunction.ReinitializeResetImage();

				if(autoscale)
				{
					bool doneAutoResize = false;

					// iterate all the yaxes and see if autoscale has messed with any cropped axes' scaling minimum/maximum ranges
					ManualScaleControl[] resetControls = new ManualScaleControl[this.YAxes.Count];

					for(int i=0;i<this.YAxes.Count;i++)
					{
						this.PeGrid.WorkingAxis = i;

						// Narrow ranges are widened evenly around their center. Example: Min 10,
						// Max 12 and MinYSpan 10 give a diff of 4, so the range becomes 6 to 16.
						double range = this.PeGrid.Configure.ManualMaxY - this.PeGrid.Configure.ManualMinY;

						// if the range is just too squished, we want to make it fit minimum range
						if(range < YAxes[i].MinYSpan)
						{
							this.PeGrid.Configure.ManualScaleControlY=ManualScaleControl.MinMax;

							double diff= (YAxes[i].MinYSpan - range) / 2.0;
							this.PeGrid.Configure.ManualMinY-=diff;
							this.PeGrid.Configure.ManualMaxY+=diff;
							doneAutoResize=true;
						}
					}

					// A second reinitialize runs only when some axis was widened.
					if(doneAutoResize)
					{
						PeFunction.ReinitializeResetImage();
					}
				}
				#endregion

			}
			catch(Exception e)
			{
				// Any exception ends Draw after its message and stack trace are written to the
				// console. Chart properties already set stay as they are.
				Console.WriteLine(e.Message + e.StackTrace);
			}

		}
		#endregion

		#region subclasses
		/// <summary>
		/// Holds the axes in insertion order. The indexer and Remove throw Exception for
		/// out-of-range indices, and each Add overload creates one new axis holding the given tags.
		/// </summary>
		public class yAxisCollection
		{
			readonly Trend _owner;
			ArrayList yAxes = new ArrayList();
			public yAxisCollection(Trend Owner)
			{
				_owner = Owner;
			}

			public yAxis this[int Index]
			{
				get
				{
					if(Index < 0)
						throw new Exception("Index must be non-Negative");
					if(Index > yAxes.Count-1)
						throw new Exception("Invalid Index");

					return (yAxis)yAxes[Index];
				}
			}
			public int Count
			{
				get{return yAxes.Count;}
			}
			public void Add(DataTag Tag)
			{
				yAxis axis = new yAxis(Tag);
				yAxes.Add(axis);
			}
			public void Add(DataTag Tag, double MinYSpan)
			{
				yAxis axis = new yAxis(Tag,MinYSpan);
				yAxes.Add(axis);
			}
			public void Add(DataTag Tag, System.Drawing.Color DisplayColor)
			{
				yAxis axis = new yAxis(Tag, DisplayColor);
				yAxes.Add(axis);
			}

			public void Add(DataTag Tag, System.Drawing.Color DisplayColor, Gigasoft.ProEssentials.Enums.LineType LineType)
			{
				yAxis axis = new yAxis(Tag, DisplayColor, LineType);
				yAxes.Add(axis);
			}
			public void Add(DataTag[] Tags)
			{
				yAxis axis = new yAxis(Tags);
				yAxes.Add(axis);
			}
			public void Remove(int Index)
			{
				if(Index<0 || Index > yAxes.Count - 1)
					throw new Exception("Index not Found");
				yAxes.RemoveAt(Index);
			}

			public class yAxis
			{
			
				private DataTags _Tags;
				private string _Label="";
				/// <summary>
				/// Every constructor turns AutoScale on; Min and Max start at 0 and MinYSpan at 0
				/// unless passed in.
				/// </summary>
				public yAxis(DataTag Tag)
				{
					_Tags = new DataTags(this);
					_Tags.Add(Tag);
					this.AutoScale = true;
				}

				public yAxis(DataTag Tag, double MinYSpan)
				{
					this._minyspan = MinYSpan;
					_Tags = new DataTags(this);
					_Tags.Add(Tag);
					this.AutoScale = true;
				}

				public yAxis(DataTag Tag, System.Drawing.Color DisplayColor)
				{
					_Tags = new DataTags(this);
					_Tags.Add(Tag,DisplayColor);
					this.AutoScale = true;
				}

				public yAxis(DataTag Tag, System.Drawing.Color DisplayColor, Gigasoft.ProEssentials.Enums.LineType LineType)
				{
					_Tags = new DataTags(this);
					_Tags.Add(Tag,DisplayColor, LineType);
					this.AutoScale = true;
				}

				public yAxis(DataTag[] Tags)
				{
					_Tags = new DataTags(this);
					_Tags.Add(Tags);
					this.AutoScale = true;
				}
				public DataTags Tags
				{
					get{return _Tags;}
				}

				private bool _autoscale;
				public bool AutoScale
				{
					get{return _autoscale;}
					set{_autoscale=value;}
				}

				private double _min;
				public double Min
				{
					get{return _min;}
					set{_min=value;}
				}

				private double _max;
				public double Max
				{
					get{return _max;}
					set{_max = value;}
				}

				public string Label
				{
					get{return this._Label;}
					set{this._Label = value;}
				}

				private double _minyspan = 0.0;

				public double MinYSpan
				{
					get{return _minyspan;}
					set{_minyspan=value;}
				}

				/// <summary>
				/// Keeps three parallel lists (tags, colors, line types) that Add and Remove keep
				/// the same length. A null entry means no value was given, which the two indexer
				/// classes turn into defaults.
				/// </summary>
				public class DataTags
				{
					public readonly yAxis _owner;
					public DisplayColor DisplayColors;
					public LineType LineTypes;
					private ArrayList _Tags = new ArrayList();
					private ArrayList _DisplayColors = new ArrayList();
					private ArrayList _LineTypes = new ArrayList();

					public DataTags(yAxis Owner)
					{
						_owner = Owner;
						DisplayColors = new DisplayColor(this);
						LineTypes = new LineType(this);
					}
					/// <summary>
					/// There is no bounds check here, so a bad index throws from ArrayList.
					/// </summary>
					public DataTag this[int Index]
					{
						get{return (DataTag)_Tags[Index];}
					}
					public void Add(DataTag Tag)
					{
						if(Tag==null)
							throw new Exception("No Tag Specified");

						_Tags.Add(Tag);
						_DisplayColors.Add(null);
						_LineTypes.Add(null);
					}

					public void Add(DataTag Tag, System.Drawing.Color DisplayColor)
					{
						if(Tag==null)
							throw new Exception("No Tag Specified");

						_Tags.Add(Tag);
						_DisplayColors.Add(DisplayColor);
						_LineTypes.Add(null);
					}

					public void Add(DataTag Tag, System.Drawing.Color DisplayColor, Gigasoft.ProEssentials.Enums.LineType LineType)
					{
						if(Tag==null)
							throw new Exception("No Tag Specified");

						_Tags.Add(Tag);
						_DisplayColors.Add(DisplayColor);
						_LineTypes.Add(LineType);
					}

					/// <summary>
					/// A null or empty array is rejected, but the elements themselves are not
					/// checked for null.
					/// </summary>
					public void Add(DataTag[] Tags)
					{
						if(Tags==null)
							throw new Exception("No Tag Specified");
						if(Tags.Length==0)
							throw new Exception("No Tag Specified");

						_Tags.AddRange(Tags);
						for(int i=0;i<Tags.Length;i++)
						{
							_DisplayColors.Add(null);
							_LineTypes.Add(null);
						}
					}

					public void Remove(int Index)
					{
						if(Index < 0 || Index > _Tags.Count-1)
							throw new Exception("Index not Found");

						_Tags.RemoveAt(Index);
						_DisplayColors.RemoveAt(Index);
						_LineTypes.RemoveAt(Index);
					}

					public int Count
					{
						get{return _Tags.Count;}
					}

					public class DisplayColor
					{
						private DataTags _owner;
						public DisplayColor(DataTags Owner)
						{
							_owner = Owner;
						}
						/// <summary>
						/// An unset color reads as BlanchedAlmond, the value Draw treats as "no
						/// color". Storing BlanchedAlmond on purpose therefore acts the same as
						/// leaving it unset.
						/// </summary>
						public System.Drawing.Color this[int Index]
						{
							get
							{
								if(_owner._DisplayColors[Index] == null)
									return System.Drawing.Color.BlanchedAlmond;
								else
									return (System.Drawing.Color)_owner._DisplayColors[Index];
							}
							set{_owner._DisplayColors[Index]=value;}
						}
					}
					public class LineType
					{
						private DataTags _owner;
						public LineType(DataTags Owner)
						{
							_owner = Owner;
						}
						/// <summary>
						/// An unset line type reads as ExtraThickSolid.
						/// </summary>
						public Gigasoft.ProEssentials.Enums.LineType this[int Index]
						{
							get
							{
								if(_owner._LineTypes[Index]==null)
                                    return Gigasoft.ProEssentials.Enums.LineType.ExtraThickSolid;
								else
                                    return (Gigasoft.ProEssentials.Enums.LineType)_owner._LineTypes[Index];
							}
							set{_owner._LineTypes[Index]=value;}
						}
					}
				}
			}
		}
		#endregion
	}
}
