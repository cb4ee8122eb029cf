using System;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
	/// <summary>
	/// Histogram class based on the ProEssentials pe_Graph Control.
	/// Programmer can define arbitrary numeric data or "value-paired"
	/// datasets.
	/// </summary>
	public class Histogram : Pego
	{

		public readonly histSubsetCollection Subsets;

		// initial settings
		public Histogram () : base()
		{
			Subsets = new histSubsetCollection (this);

			PeGrid.LineControl = GridLineControl.None;
			PePlot.Method			= GraphPlottingMethod.Bar;

			PeUserInterface.Allow.Popup = true;
			PeUserInterface.Menu.DataPrecision				= MenuControl.Hide;
			PeUserInterface.Menu.Help								= MenuControl.Hide;
			PeUserInterface.Menu.Maximize						= MenuControl.Hide;
			PeUserInterface.Menu.MultiAxisStyle			= MenuControl.Hide;
			PeUserInterface.Menu.ViewingStyle				= MenuControl.Hide;
			PeUserInterface.Menu.PlotMethod					= MenuControl.Hide;
			PeUserInterface.Menu.ShowTableAnnotations	= MenuControl.Hide;
			PeUserInterface.Menu.ShowLegend					= MenuControl.Hide;
			PeUserInterface.Menu.GraphPlusTable				= MenuControl.Hide;
			PeUserInterface.Menu.GridLine						= MenuControl.Hide;
			PeUserInterface.Menu.MarkDataPoints				= MenuControl.Hide;
			PeUserInterface.Menu.CustomizeDialog			= MenuControl.Hide;
			PeUserInterface.Dialog.Subsets						= false;
			PeUserInterface.Dialog.Axis							= false;
			PeUserInterface.Dialog.ScrollingSubsets		= false;
			PeUserInterface.Dialog.PlotCustomization		= false;
		}


		// histogram requires the Min and Max values for the
		// histogram to be deterministic
		public void SetMinMax (float Min, float Max)
		{
			// Compares the raw arguments before clamping, so any change to the requested range
			// forces a recount.
			if (Min != _rngMin || Max != _rngMax)
				_calcNew = true;

			// An inverted or empty range collapses to Min == Max, which switches back to auto
			// range instead of using a zero-width range.
			if (Min > Max)
				Min = Max;
			else
				if (Max < Min)
				Max = Min;

			if (Min == Max)
				autoRng = true;
			else
			{
				autoRng	= false;
				_rngMin	= Min;
				_rngMax	= Max;
			}
		}


		// user controlled properties
		private bool		_showGauss		=	true;
		public bool ShowGauss
		{
			get { return _showGauss; }
			set
			{
				_showGauss = value;
				if (_showGauss)
					_calcNew =  true;
			}
		}


		private bool		_lockGauss		=	false;
		public bool LockGauss
		{
			get { return _lockGauss; }
			set { _lockGauss = value;}
		}


		// internals

		// histogram range
		private float	_rngMin	=	float.MaxValue;
		public float Min
		{
			get { return _rngMin; }
		}

		private float	_rngMax	=	float.MinValue;
		public float Max
		{
			get { return _rngMax; }
		}

		// number of bins
		private int		_nBins	=	12;
		public int BinCount
		{
			get { return _nBins; }
			// Below three bins the value is raised to 3. A new count reallocates all bin arrays
			// and empties every subset's bins, so _calcNew must be set to rebuild them in Compute.
			set { 
				// must be at least three bins!
				if (value < 3)
					value = 3;

				if (value != _nBins)
				{
					_calcNew		=	true;
					_nBins			= value;
					_bins				= new int[_nBins];
					_gauss			= new float[_nBins];
					_binLimits	= new float[_nBins + 1];

					// resize current subset bins
					for (int i = 0; i < Subsets.Count; i++)
					{
						Subsets[i]._bins = new int[_nBins];
					}
				}
			}
		}

		// bins
		private int[]			_bins		= new int[12];

		// gaussian curve
		private float[]		_gauss	= new float[12];

		// bin edges
		private float[]		_binLimits = new float[13];

		// flag to cause full recalculation
		private bool			_calcNew = true;



		// compute new image
		private bool autoRng = true;
		public void Compute(bool ForceFullCalc)
		{
			// set this to force full recalculation
			if (ForceFullCalc)
				_calcNew = true;

			// if it is new we must find the sets maximum and minimum
			if (_calcNew) // hist is new, find range
			{
				if (autoRng) // if autoRng is true find range max & min
				{ 
					float hMin  = float.MaxValue;		// initialize hist min to max value
					float hMax	= float.MinValue;			// initialize hist max to min value
        
					for(int s = 0; s < Subsets.Count; s++)			// for each subset, both single tag and two tag
					{
						if (Subsets[s].SingleTag)	
						{
							if (Subsets[s]._tag1.Min < hMin)	// if the subset data value is smaller set new min
								hMin = Subsets[s]._tag1.Min;
							if (Subsets[s]._tag1.Max > hMax)	// if the subset data value is bigger set new max
								hMax = Subsets[s]._tag1.Max;
						}
						else
						{
							int count;
							// Only paired points count, so the shorter series sets how many
							// differences exist.
							if (Subsets[s]._tag1.nPoints > Subsets[s]._tag2.nPoints)
								count = Subsets[s]._tag2.nPoints;
							else 
								count = Subsets[s]._tag1.nPoints;

							for (int i = 0; i < count; i++)
							{
								float t = (float)Subsets[s]._tag1.data[i] - (float)Subsets[s]._tag2.data[i];
								if (t < hMin)
									hMin = t;
								if (t > hMax)
									hMax = t;
							}
						}
					}

					_rngMax = hMax;						// set hist max value
					_rngMin = hMin;						// set hist min value
				} // end autoRng

				float histMin = _rngMin;			// set a local hist min to the hist min value
				float histMax = _rngMax;			// set a local hist max to the hist max value

				_binLimits[0] = histMin;			// first bin edge is the histMin
				// The last edge is set directly rather than computed, so float rounding cannot
				// leave it short of Max. Example: Min 0, Max 12, 12 bins gives width 1 and edges
				// 0, 1, ... 12.
				_binLimits[_nBins] = histMax;	// last bin edge is the histMax

				float BinWidth = (histMax - histMin) / _nBins;

				for (int i = 1; i < _nBins; i++)
				{
					_binLimits[i] = i * BinWidth + histMin;
				}
			} // END calcNew

			// create new histogram for all subsets
			float[] histosub = _showGauss ? new float[(Subsets.Count+1) * _nBins] : 
				new float[Subsets.Count * _nBins];

			for(int s = 0; s < Subsets.Count; s++)		// for each subset
			{
				Subsets[s].Calculate();
				Subsets[s].HistData.CopyTo(histosub, s * _nBins);
			}

			#region gaussian curve
			// create gaussian curve if ShowGauss is true
			if (_showGauss && Subsets.Count > 0)
			{
				float primarySetAvg = 0;			// initialize primary subset average to zero
				float varianceNum = 0;				// initialize primary vairance to zero

				// The curve is fitted to the first subset only; with no subset its slot stays
				// empty. Variance divides by n, not n - 1.
				if (Subsets[0].SingleTag)			// if the first subset is single tag
				{
					primarySetAvg = Subsets[0]._tag1.Average; // set primary set avg to primary set tag 1s avg
          
					for (int i = 0; i < Subsets[0]._tag1.nPoints; i++)
						varianceNum += (float)Math.Pow((float)Subsets[0]._tag1.data[i] - primarySetAvg,2);
					varianceNum = varianceNum/Subsets[0]._tag1.nPoints;
				}
				else // two tag
				{
					int count;
					if (Subsets[0]._tag1.nPoints > Subsets[0]._tag2.nPoints)
						count = Subsets[0]._tag2.nPoints;
					else 
						count = Subsets[0]._tag1.nPoints;

					for (int i = 0; i < count; i++)
						primarySetAvg += (float)Subsets[0]._tag1.data[i] - (float)Subsets[0]._tag2.data[i];

					primarySetAvg = primarySetAvg/count;

					for (int i = 0; i < count; i++)
					{
						float t = (float)Subsets[0]._tag1.data[i] - (float)Subsets[0]._tag2.data[i];
						varianceNum += (float)Math.Pow(t - primarySetAvg,2);
					}
					varianceNum = varianceNum/count;
				}

				float gaussSum		=	0;
				float gaussCentre	= _lockGauss ? 0 : primarySetAvg;

				for (int i = 0; i < _nBins; i++)		// for each bin
				{
					float binAverage = (_binLimits[i] + _binLimits[i+1])/2;	// make average and set to local bin avg
					// Normal density at the bin midpoint, with 2.5066282 as sqrt(2π) and the
					// centre at 0 when LockGauss is set, otherwise at the first subset's mean.
					_gauss[i] = (float)((1/(2.5066282 * 
						Math.Sqrt(varianceNum) * 
						Math.Exp(((binAverage-gaussCentre) * 
						(binAverage-gaussCentre))/(2 * varianceNum))))*100);

					gaussSum = gaussSum + _gauss[i];
				}

				// Each value becomes its share of the curve's sum, so the curve adds up to 1
				// across the bins.
				for (int i = 0; i < _nBins; i++)
				{
					_gauss[i] = _gauss[i]/gaussSum;
				}

				_gauss.CopyTo(histosub, Subsets.Count * _nBins);
			}
			#endregion

			// set number of points and subsets
			PeData.Points = _nBins;
			PeData.Subsets = _showGauss ? Subsets.Count + 1 : Subsets.Count;

			// set comparison subset if ShowGauss is true
			if (_showGauss)
			{
				// The curve is the last subset, which is drawn as the comparison series with a
				// dotted line.
				PePlot.ComparisonSubsets = 1;
				PePlot.SubsetLineTypes[Subsets.Count] = LineType.Dot;
			}

			// create x axis labels based on average of each bin
			for (int i = 0; i < _nBins; i++)
			{
				// Labels show bin midpoints, e.g. 0.5 for the edges 0 and 1.
				float avg = (_binLimits[i] + _binLimits[i+1])/2;

				// set pee's x axis labels
				PeData.PointLabels[i] = avg.ToString("G4");

				// show the point labels horizontally
				PeGrid.ForceVerticalPoints = ForceVerticalPoints.Horizontal;
			}

			// so that all data appears in 1 legend entry for each set
			for (int i = 0; i < PeData.Subsets; i++)
				PeLegend.SubsetsToLegend[i] = -1;

			// initialize object
			Api.PEvsetW(PeSpecial.HObject, PEP.faArrayYData, histosub,_nBins * PeData.Subsets);
			// re-initializing reset image
			PeFunction.ReinitializeResetImage();

			// calc new flag set back to false.. here it is always done now
			if (_calcNew)
				_calcNew = false;
		}		

		// collections class
		public class histSubsetCollection
		{
			private System.Collections.ArrayList _mySubsets = new System.Collections.ArrayList();
			private readonly Histogram _h;
			internal histSubsetCollection(Histogram hist)
			{
				_h = hist;
			}

			public histSubset this[int index]
			{
				get
				{
					if (_mySubsets.Count == 0)
						return null;
					else
						return (histSubset)_mySubsets[index];
				}
			}

			public void Add(DataTag Tag)
			{
				histSubset newSub = new histSubset(Tag, _h);
				_mySubsets.Add(newSub);
			}

			public void Add(DataTag Tag1, DataTag Tag2)
			{
				histSubset newSub = new histSubset(Tag1, Tag2, _h);
				_mySubsets.Add(newSub);
			}

			public void Remove(int Index)
			{
				((histSubset)_mySubsets[Index]).Disconnect();
				_mySubsets.RemoveAt(Index);
			}

			public int Count
			{
				get { return _mySubsets.Count;}
			}

		}

		// subset class
		public class histSubset
		{
			public DataTag _tag1 = null;
			public DataTag _tag2 = null;
			private int _nPoints;

			public bool SingleTag;
			public int[] _bins;

			public float[] HistData;

			private float storeTag1Add = float.NaN;
			private float storeTag2Add = float.NaN;
			private float storeTag1Rem = float.NaN;
			private float storeTag2Rem = float.NaN;

			private readonly Histogram _h;

			#region Constructors and Destructors

			public histSubset (DataTag PrimaryTag, Histogram Owner)
			{
				Disconnect();
				_tag1 = PrimaryTag;
				_tag1.PointAdded += new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
				SingleTag = true;
				_h = Owner;

				// instantiate bins
				_bins = new int[_h._nBins];
			}

			public histSubset(DataTag PrimaryTag, DataTag SecondaryTag, Histogram Owner)
			{
				Disconnect();
				_tag1				=	PrimaryTag;
				_tag2				= SecondaryTag;
				_tag1.PointAdded	+=	new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
				_tag2.PointAdded	+=	new DataTag.PointAddedEventHandler(Tag2PointAddedListener);
				SingleTag			=	false;
				_h				=	Owner;

				// instantiate bins
				_bins = new int[_h._nBins];
			}

			// finalizer
			~histSubset()
			{
				if(_tag1 != null)
					_tag1.PointAdded -= new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
				if(_tag2 != null)
					_tag2.PointAdded -= new DataTag.PointAddedEventHandler(Tag2PointAddedListener);
			}

			public void Disconnect()
			{
				if(_tag1 != null)
					_tag1.PointAdded -= new DataTag.PointAddedEventHandler(Tag1PointAddedListener);
				if(_tag2 != null)
					_tag2.PointAdded -= new DataTag.PointAddedEventHandler(Tag2PointAddedListener);
			}

			#endregion


			#region Add data to bins

			private void Tag1PointAddedListener(DataTag.PointAddedEventArgs e)
			{
				// While a full recount is pending, incoming points are skipped here; Calculate
				// picks them up from the tag data.
				if (!_h._calcNew) // for added points add them to the buckets.
				{
					storeTag1Add = e.PointValue;
					AddToBucket();

					if (e.PointWasRemoved)
					{
						bool flag = false;
							// Only counts the dropped value when tag 1 holds no more points than
							// tag 2, so that the dropped point had a partner.
							if (_tag2 == null) // single tag
								flag = true;
							else if (!(_tag1.nPoints > _tag2.nPoints))
								flag = true;

						if (flag)
						{
							storeTag1Rem = e.RemovedValue;
							RemoveFromBucket();
						}
					}
				}
			}

			private void Tag2PointAddedListener(DataTag.PointAddedEventArgs e)
			{
				if (!_h._calcNew) // for added points add them to the buckets.
				{
					storeTag2Add = e.PointValue;
					AddToBucket();

					if (e.PointWasRemoved)
					{
						if (!(_tag2.nPoints > _tag1.nPoints))
						{
							storeTag2Rem = e.RemovedValue;
							RemoveFromBucket();
						}
					}
				}
			}

			private void AddToBucket()
			{
				float pointValue;
				if (SingleTag)
				{
					pointValue = storeTag1Add;
				}
				else
				{
					// NaN means "no new value yet" for a tag: a paired difference is binned only
					// once both tags have delivered a value, and both slots are then cleared for
					// the next pair.
					if (float.IsNaN(storeTag1Add) || float.IsNaN(storeTag2Add))
					{
						pointValue = float.NaN;
					}
					else
					{
						pointValue = storeTag1Add - storeTag2Add;
						storeTag1Add = float.NaN;
						storeTag2Add = float.NaN;
					}
				}


				if(!float.IsNaN(pointValue))
				{
					bool flag = true;
					// The outer loop only repeats the same tests. A value outside the range is
					// dropped; with auto range it also sets _calcNew, so the next Compute widens
					// the range and recounts everything.
					for (int j = 0; j < _h._nBins && flag; j++)
					{
						if (pointValue == _h._rngMin)
						{
							_bins[0]++;
							flag = false;
						}
						else if (pointValue == _h._rngMax)
						{
							_bins[_h._nBins-1]++;
							flag = false;
						}
						else if (pointValue > _h._rngMin && pointValue < _h._rngMax)
						{
							for (int k = 0; k < _h._nBins && flag; k++)
							{
								// A value on an inner edge goes to the lower bin; exactly Min goes
								// to the first bin and exactly Max to the last.
								if (pointValue <= _h._binLimits[k+1])
								{
									_bins[k]++;
									flag = false;
								}
							}
						}
						else if (_h.autoRng)	// if the value is larger or smaller it will recalc max/min
						{ _h._calcNew = true;}
					}
					_nPoints++;
				}
			}

			private void RemoveFromBucket()
			{
				float pointValue;
				if (SingleTag)
				{
					pointValue = storeTag1Rem;
				}
				else
				{
					if (float.IsNaN(storeTag1Rem) || float.IsNaN(storeTag2Rem))
					{
						pointValue = float.NaN;
					}
					else
					{
						pointValue = storeTag1Rem - storeTag2Rem;
						storeTag1Rem = float.NaN;
						storeTag2Rem = float.NaN;
					}
				}


				if(!float.IsNaN(pointValue))
				{
					bool flag = true;
					for (int j = 0; j < _h._nBins && flag; j++)
					{
						if (pointValue == _h._rngMin)
						{
							_bins[0]--;
							flag = false;
						}
						else if (pointValue == _h._rngMax)
						{
							_bins[_h._nBins-1]--;
							flag = false;
						}
						else if (pointValue > _h._rngMin && pointValue < _h._rngMax)
						{
							for (int k = 0; k < _h._nBins && flag; k++)
							{
								if (pointValue <= _h._binLimits[k+1])
								{
									_bins[k]--;
									flag = false;
								}
							}
						}
					}
					_nPoints--;
				}
			}
		#endregion

			public void Calculate()
			{
				// number of data points is local variable, either the number
				// of points from tag 1 or tag 2 (whichever is less)
				int count;
				// For two tags, unmatched points on the longer series are ignored.
				if (SingleTag)
					count = _tag1.nPoints;
				else if (_tag1.nPoints > _tag2.nPoints)
					count = _tag2.nPoints;
				else 
					count = _tag1.nPoints;

				// if the set is new loop through every data point and add 
				// it to the appropriate bucket
				if (_h._calcNew)
				{
					float min = _h._rngMin; 	// local variable for comparisons within the loop
					float max = _h._rngMax;		// local variable for comparisons within the loop

					//reset all the bins counts to zero
					for (int i = 0; i < _h._nBins; i++)
						_bins[i] = 0;

					for (int i = 0; i < count; i++)	// loop through the set of data
					{
						bool flag = true;
						float pointValue;
						if (SingleTag)
							pointValue = (float)_tag1.data[i];
						else
							pointValue = (float)_tag1.data[i] - (float)_tag2.data[i];

						if (pointValue == min) // if the data point equals the histogram min add to first bucket
							_bins[0]++;
						else if (pointValue == max) // else if the point equals the histogram max add to last bucket
							_bins[_h._nBins-1]++;
						else if (pointValue > min && pointValue < max)	// else loop through the buckets until the current one is found and add
						{
							for (int j = 0; j < _h._nBins && flag; j++)
							{
								if (pointValue <= _h._binLimits[j+1])
								{
									_bins[j]++;
									flag = false;
								}
							}
						}
					}
				} // END calcNew

				// get set data in counts per bin	
				HistData = new float[_h._nBins];
				for (int i = 0; i <_h._nBins; i++)
				{
					// Share of points in percent, e.g. 3 of 12 points gives 25. With no points the
					// division gives NaN.
					HistData[i] = (float)_bins[i]/count*100;
				}

			}
		}
	}
}
