using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
	public class LinearityPlot : Gigasoft.ProEssentials.Pesgo
	{
		private DataTag _myCOTag;          // CO tag object we are working with
		private DataTag _myPVTag;          // pv tag object we are working with
		public bool _DataLoaded;

		private ContextMenuStrip cMnu_RightClick;
		public enum DisplayAs {RawPVData, AveragePVData, ModePVData};
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripMenuItem ts_DisplayAs;
		private System.Windows.Forms.ToolStripMenuItem tStripRawData;
		private ToolStripMenuItem tStripAverageData;
		public string TrendEquation;
		private ToolStripMenuItem tStripMostFreqData;
		private ToolStripMenuItem ts_Trendline;
		private ToolStripMenuItem ts_Trendline_None;
		private ToolStripMenuItem ts_Trendline_Linear;
		private ToolStripMenuItem ts_Trendline_Polynomial;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem ts_CopyTrend;

		private DisplayAs _DisplayPVas;
		private SGraphPlottingMethod _TrendLine;

		public LinearityPlot():base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			_DisplayPVas = DisplayAs.RawPVData;
			_DataLoaded = false;
			TrendEquation = "";
			_TrendLine = SGraphPlottingMethod.None;
			CalcTrendEquation();

			PeGrid.LineControl = GridLineControl.DataPoints;

			//set the plot method to none, we'll set this to what it should be later
			PePlot.Method = _TrendLine;

			//set other options
			PePlot.Option.BestFitDegree = BestFitDegree.Constant;
			PePlot.PointSize = PointSize.Pixels4;
			// This must equal the -9999 written for empty bins in ComputePlot and returned by
			// ReturnMode, so those points are drawn as gaps rather than as real values.
			PeData.NullDataValue = -9999.0F;
			PeUserInterface.Allow.Zooming = AllowZooming.None;

			PeString.YAxisLabel = "Process Variable";
			PeString.XAxisLabel = "Controller Output";

			// With the built-in popup off, the right-click menu below is the one users see.
			PeUserInterface.Allow.Popup = false;
			//Add the context menu to the graph
			ContextMenuStrip = cMnu_RightClick;
		}

		public void CalcTrendEquation()
		{
			TrendEquation = "PV = ";
			// Coefficients by power of CO: [0,2] squared, [0,1] linear, [0,0] constant.
			double Eq4 = PePlot.Option.BestFitCoeffs[0, 2];
			double Eq3 = PePlot.Option.BestFitCoeffs[0, 1];
			double Eq2 = PePlot.Option.BestFitCoeffs[0, 0];

			// No fit is drawn for these methods, so there is no equation.
			if (_TrendLine == SGraphPlottingMethod.None || _TrendLine == SGraphPlottingMethod.Point)
				TrendEquation = "N/A";
			else
			{
				// The squared term is shown only for the polynomial fit, so a leftover coefficient
				// never appears in a linear equation.
				if (Eq4 != 0 && _TrendLine == SGraphPlottingMethod.ThirdOrderBestFit)
					TrendEquation = TrendEquation + Eq4.ToString("G4") + "·CO²";
				if (Eq3 != 0)
				{
					if(Eq3 < 0)
						TrendEquation = TrendEquation + " - " + Math.Abs(Eq3).ToString("G4") + "·CO";
					else
						TrendEquation = TrendEquation + " + " + Eq3.ToString("G4") + "·CO";
				}
				if (Eq2 != 0)
				{
					if(Eq2 < 0)
						TrendEquation = TrendEquation + " - " + Math.Abs(Eq2).ToString("G4");
					else
						TrendEquation = TrendEquation + " + " + Eq2.ToString("G4");
				}
			}
		}

		public DisplayAs DisplayPVas
		{
			get{return _DisplayPVas;}
			set{
				_DisplayPVas = value;

				// ComputePlot reads both tags, so it can only run after SetPVCOTags.
				if(_DataLoaded)
					ComputePlot();

				//check the state of the display as menu
				if(value == DisplayAs.AveragePVData)
				{
					tStripAverageData.Checked = true;
					tStripRawData.Checked = false;
					tStripMostFreqData.Checked = false;
				}
				else if(value == DisplayAs.RawPVData)
				{
					tStripRawData.Checked = true;
					tStripAverageData.Checked = false;
					tStripMostFreqData.Checked = false;
				}
				else
				{
					tStripRawData.Checked = false;
					tStripAverageData.Checked = false;
					tStripMostFreqData.Checked = true;
				}
			}
		}

		public SGraphPlottingMethod TrendLine
		{
			get{return _TrendLine;}
			set{
				_TrendLine = value;
				// The method is set before ComputePlot, so the equation built there reads
				// coefficients of the newly chosen fit; set before the data, it waits for it.
				PePlot.Method = _TrendLine;	//if we put this here, then we don't need it on the form that uses this control
				if(_DataLoaded)
				{
					ComputePlot();						//which just makes it cleaner
				}
			}
		}

		public delegate void SomethingChanged();
		public event SomethingChanged SomethingChangedEvent;

		public string CORange = "X";
		public string PVRange = "X";
		/// <summary>
		/// Only stores the tags and their range text. The caller must call ComputePlot to draw
		/// them.
		/// </summary>
		public void SetPVCOTags(DataTag tagCO, DataTag tagPV)
		{
			_myCOTag = tagCO;
			_myPVTag = tagPV;
			_DataLoaded = true;

			CORange = tagCO.Min.ToString("G4") + " - " + tagCO.Max.ToString("G4");
			PVRange = tagPV.Min.ToString("G4") + " - " + tagPV.Max.ToString("G4");
		}

		public bool DataLoaded()
		{
			//Not sure that this is useful on the Control
			return _DataLoaded;
		}

		public void ComputePlot()
		{
			PeString.SubsetLabels[0] = "PV vs CO";

			float[] PVVals;
			float[] COVals;
			int NumPts;

			//compute what type of data to show
			if(_DisplayPVas == DisplayAs.RawPVData)
			{
				// Use the shorter of the two series so every index is valid in both tags.
				NumPts = _myCOTag.data.Count < _myPVTag.data.Count ? _myCOTag.data.Count : _myPVTag.data.Count;
				PVVals = new float[NumPts];
				COVals = new float[NumPts];
				//the raw values didn't need to be averaged	
				for(int i = 0; i < NumPts; i++)
				{
					PVVals[i] = Convert.ToSingle(_myPVTag.data[i]);
					COVals[i] = Convert.ToSingle(_myCOTag.data[i]);
				}
			}
			else
			{
				if (_DisplayPVas == DisplayAs.AveragePVData)
				{
					//do the computations to get the average
					NumPts = 100;
					
					//Bin the values from CO here, then take the 
					//average of all the PV values that fall in each bin
					//This gets us around having too many values with the 
					//average approach where we don't take a bin ahead of time

					int[] NumPtsFound = new int[NumPts];
					PVVals = new float[NumPts];
					COVals = new float[NumPts];

					//Create the bins for e
					float IncrementSize = (float)((_myCOTag.Max - _myCOTag.Min) / 100.0F);
					for(int i = 1; i < NumPts; i++)
					{
						COVals[i-1] = IncrementSize*(i-1)+_myCOTag.Min;
					}
					COVals[NumPts-1] = _myCOTag.Max;

					//populate our PVVals object

					//iterate over the array from _myCOTag
				
					int NumSamples = Math.Min(_myCOTag.data.Count, _myPVTag.data.Count);
					for(int i = 1; i <= NumSamples; i++)
					{
						bool DidntFind = true;
						//if our indexing is wrong CO is null long way to the right in the scatter plot
						for(int j = 1; j < NumPts && DidntFind; j++)
						{
							// A CO sample belongs to bin j-1 when it is above edge j-1 and at or
							// below edge j. The first match ends the search.
							if(COVals[j-1] < (float)_myCOTag.data[i-1] && COVals[j] >= (float)_myCOTag.data[i-1])
							{
								NumPtsFound[j-1]++;
								PVVals[j-1] = PVVals[j-1] + ((float)_myPVTag.data[i-1]);
								DidntFind = false;
							}
						}
					}
					for(int i = 0; i < NumPts; i++)
					{
						if(NumPtsFound[i] != 0)
						{
							PVVals[i] = PVVals[i] / NumPtsFound[i];
						}
						else
						{
							// Bins that no sample reached get the chart's null value.
							PVVals[i] = -9999.0F;
						}
					}
			}
				else
				{
					//Do mode of the data points in that PV bin
					NumPts = 100;
					// One list per CO bin, at the same index as COVals.
					ArrayList CollectedValues = new ArrayList();
					COVals = new float[NumPts];
					PVVals = new float[NumPts];

					float IncrementSize = (float)((_myCOTag.Max - _myCOTag.Min) / 100.0F);
					for(int i = 0; i < NumPts; i++)
					{
						//make an empty array for each bin
						CollectedValues.Add(new ArrayList());
						COVals[i] = IncrementSize * i + _myCOTag.Min;
					}
					//don't forget to get that last point
					COVals[NumPts-1] = _myCOTag.Max;

					//populate our ArrayList

					//iterate over the array from _myCOTag
				
					int NumSamples = Math.Min(_myCOTag.data.Count, _myPVTag.data.Count);
					for(int i = 1; i <= NumSamples; i++)
					{
						bool DidntFind = true;
						//if our indexing is wrong CO is null long way to the right in the scatter plot
						for(int j = 1; j < NumPts && DidntFind; j++)
						{
							if(COVals[j-1] < (float)_myCOTag.data[i-1] && COVals[j] >= (float)_myCOTag.data[i-1])
							{
								//add the pv data point to the arraylist for this CO bin
								((ArrayList)CollectedValues[j-1]).Add((float)_myPVTag.data[i-1]);
								DidntFind = false;
							}
						}
					}
					for(int i = 0; i < NumPts; i++)
					{	
						//compute the mode
						PVVals[i] = ReturnMode((ArrayList)CollectedValues[i], 10);
					}
				}
			}

			//change the # of data and subset	
			PeData.Points = NumPts;
			PeData.Subsets = 1;

			//Put out data array in	
			Api.PEvsetW(PeSpecial.HObject, PEP.faArrayYData, PVVals, NumPts);
			Api.PEvsetW(PeSpecial.HObject, PEP.faArrayXData, COVals, NumPts);

			//Set graph settings to look nice
			PeGrid.Configure.ManualScaleControlY = ManualScaleControl.None;
			PeGrid.Configure.AutoMinMaxPadding = 5;

			// The chart has to reinitialize with the new arrays before CalcTrendEquation reads
			// BestFitCoeffs. Otherwise the equation would describe the previous fit.
			PeFunction.ReinitializeResetImage();
			CalcTrendEquation();
			Refresh();
		}

		/// <summary>
		/// Returns the lower edge of the fullest bin in a histogram with _NumBins bins, or -9999
		/// (the chart's null value) for an empty list. For example, values 2, 3, 3, 3.5, 11 with 10
		/// bins give a width of 1 and edges 2..11. Both 3s land in (2,3], which is counted at index
		/// 1, so the result is 3. The minimum itself matches no bin, and on a tie the lowest bin
		/// wins.
		/// </summary>
		private float ReturnMode(ArrayList _Values, int _NumBins)
		{
			//make sure that we have values
			if(_Values.Count == 0)
				return -9999.0F;
			//if we have one value, just return that
			else if(_Values.Count == 1)
				return ((float)_Values[0]);
			//Get more interesting by choosing a mode from a histogram with _NumBins
			else
			{
				float[] xValue = new float[_NumBins];
				int[] BinNumber = new int[_NumBins];

				// The caller's list is sorted in place, so the first and last elements are the
				// minimum and maximum.
				_Values.Sort();

				float bw = ((float)_Values[_Values.Count - 1] - (float)_Values[0]) / (_NumBins - 1);
				// A zero width means every value is equal, and it would also make every bin edge
				// the same.
				if(bw == 0)	//if the bin width is 0 just return the value
					return (float)_Values[0];
				
				//compute the buckets
				for(int i = 0; i < _NumBins; i++)
				{
					xValue[i] = i * bw + (float)_Values[0];
					BinNumber[i] = 0;
				}
    
				//populate the buckets
				for(int i = 0; i < _Values.Count; i++)
				{
					bool DidntFind = true;
					//compare the value in the array to the bucket min/max
					for(int j = 1; j < _NumBins && DidntFind; j++)
					{
						if(xValue[j-1] < (float)_Values[i] && xValue[j] >= (float)_Values[i])
						{
							// The count goes at the bin's upper-edge index j, which is also the
							// value returned for it.
							BinNumber[j]++;
							DidntFind = false;
						}
					}
				}

				//get the mode bin
				int MaxBin = 0;
				int Max = 0;
				for(int i = 0; i < _NumBins; i++)
				{
					if(BinNumber[i] > Max)
					{
						MaxBin = i;
						Max = BinNumber[i];
					}
				}

				return xValue[MaxBin];
			}
		}

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cMnu_RightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ts_DisplayAs = new System.Windows.Forms.ToolStripMenuItem();
			this.tStripRawData = new System.Windows.Forms.ToolStripMenuItem();
			this.tStripAverageData = new System.Windows.Forms.ToolStripMenuItem();
			this.tStripMostFreqData = new System.Windows.Forms.ToolStripMenuItem();
			this.ts_Trendline = new System.Windows.Forms.ToolStripMenuItem();
			this.ts_Trendline_None = new System.Windows.Forms.ToolStripMenuItem();
			this.ts_Trendline_Linear = new System.Windows.Forms.ToolStripMenuItem();
			this.ts_Trendline_Polynomial = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.ts_CopyTrend = new System.Windows.Forms.ToolStripMenuItem();
			this.cMnu_RightClick.SuspendLayout();
			this.SuspendLayout();
			// 
			// cMnu_RightClick
			// 
			this.cMnu_RightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_DisplayAs,
            this.ts_Trendline,
            this.toolStripSeparator1,
            this.ts_CopyTrend});
			this.cMnu_RightClick.Name = "cMnu_RightClick";
			this.cMnu_RightClick.Size = new System.Drawing.Size(176, 76);
			// 
			// ts_DisplayAs
			// 
			this.ts_DisplayAs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tStripRawData,
            this.tStripAverageData,
            this.tStripMostFreqData});
			this.ts_DisplayAs.Name = "ts_DisplayAs";
			this.ts_DisplayAs.Size = new System.Drawing.Size(175, 22);
			this.ts_DisplayAs.Text = "Display As";
			// 
			// tStripRawData
			// 
			this.tStripRawData.Checked = true;
			this.tStripRawData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tStripRawData.Name = "tStripRawData";
			this.tStripRawData.Size = new System.Drawing.Size(199, 22);
			this.tStripRawData.Text = "Raw PV Data";
			this.tStripRawData.Click += new System.EventHandler(this.tStripRawData_Click);
			// 
			// tStripAverageData
			// 
			this.tStripAverageData.Name = "tStripAverageData";
			this.tStripAverageData.Size = new System.Drawing.Size(199, 22);
			this.tStripAverageData.Text = "Average PV Data";
			this.tStripAverageData.Click += new System.EventHandler(this.tStripAverageData_Click);
			// 
			// tStripMostFreqData
			// 
			this.tStripMostFreqData.Name = "tStripMostFreqData";
			this.tStripMostFreqData.Size = new System.Drawing.Size(199, 22);
			this.tStripMostFreqData.Text = "Most Frequent PV Value";
			this.tStripMostFreqData.Click += new System.EventHandler(this.tStripMostFreqData_Click);
			// 
			// ts_Trendline
			// 
			this.ts_Trendline.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_Trendline_None,
            this.ts_Trendline_Linear,
            this.ts_Trendline_Polynomial});
			this.ts_Trendline.Name = "ts_Trendline";
			this.ts_Trendline.Size = new System.Drawing.Size(175, 22);
			this.ts_Trendline.Text = "Trend Line Options";
			this.ts_Trendline.DropDownOpening += new System.EventHandler(this.ts_Trendline_DropDownOpening);
			// 
			// ts_Trendline_None
			// 
			this.ts_Trendline_None.CheckOnClick = true;
			this.ts_Trendline_None.Name = "ts_Trendline_None";
			this.ts_Trendline_None.Size = new System.Drawing.Size(204, 22);
			this.ts_Trendline_None.Text = "None";
			this.ts_Trendline_None.Click += new System.EventHandler(this.ts_TrendLineToggle);
			// 
			// ts_Trendline_Linear
			// 
			this.ts_Trendline_Linear.CheckOnClick = true;
			this.ts_Trendline_Linear.Name = "ts_Trendline_Linear";
			this.ts_Trendline_Linear.Size = new System.Drawing.Size(204, 22);
			this.ts_Trendline_Linear.Text = "Linear";
			this.ts_Trendline_Linear.Click += new System.EventHandler(this.ts_TrendLineToggle);
			// 
			// ts_Trendline_Polynomial
			// 
			this.ts_Trendline_Polynomial.CheckOnClick = true;
			this.ts_Trendline_Polynomial.Name = "ts_Trendline_Polynomial";
			this.ts_Trendline_Polynomial.Size = new System.Drawing.Size(204, 22);
			this.ts_Trendline_Polynomial.Text = "Second Order Polynomial";
			this.ts_Trendline_Polynomial.Click += new System.EventHandler(this.ts_TrendLineToggle);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(172, 6);
			// 
			// ts_CopyTrend
			// 
			this.ts_CopyTrend.Name = "ts_CopyTrend";
			this.ts_CopyTrend.Size = new System.Drawing.Size(175, 22);
			this.ts_CopyTrend.Text = "Export Dialog...";
			this.ts_CopyTrend.Click += new System.EventHandler(this.ts_CopyTrend_Click);
			this.cMnu_RightClick.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private void ts_TrendLineToggle(object sender, EventArgs e)
		{
			var item = (ToolStripMenuItem) sender;
			// These cases must match the menu Text strings set in InitializeComponent, or clicks
			// do nothing.
			switch (item.Text)
			{
				case "None":
					ts_Trendline_Linear.Checked = false;
					ts_Trendline_Polynomial.Checked = false;
					TrendLine = SGraphPlottingMethod.None;
					break;
				
				case "Linear":
					ts_Trendline_None.Checked = false;
					ts_Trendline_Polynomial.Checked = false;
					TrendLine = SGraphPlottingMethod.LinearBestFit;
					break;

				case "Second Order Polynomial":
					ts_Trendline_None.Checked = false;
					ts_Trendline_Linear.Checked = false;
					// The menu's "Second Order Polynomial" maps to this method, and
					// CalcTrendEquation prints its CO² term.
					TrendLine = SGraphPlottingMethod.ThirdOrderBestFit;
					break;

				default:
					break;
			}
		}

		private void tStripRawData_Click(object sender, System.EventArgs e)
		{
			//should be on right now
			if(tStripRawData.Checked == false)
			{				
				tStripRawData.Checked = true;
				tStripAverageData.Checked = false;
				tStripMostFreqData.Checked = false;
				this.DisplayPVas = DisplayAs.RawPVData;
				this.Refresh();
			}
		}

		private void tStripAverageData_Click(object sender, System.EventArgs e)
		{
			//should be on right now
			if(tStripAverageData.Checked == false)
			{				
				tStripAverageData.Checked = true;
				tStripRawData.Checked = false;
				tStripMostFreqData.Checked = false;
				this.DisplayPVas = DisplayAs.AveragePVData;
				this.Refresh();
			}
		}

		private void tStripMostFreqData_Click(object sender, System.EventArgs e)
		{
			//should be on right now
			if(tStripMostFreqData.Checked == false)
			{
				tStripMostFreqData.Checked = true;
				tStripRawData.Checked = false;
				tStripAverageData.Checked = false;
				this.DisplayPVas = DisplayAs.ModePVData;
				this.Refresh();
			}
		}

		/// <summary>
		/// CheckOnClick can clear an item clicked twice, so the checks are rebuilt from TrendLine
		/// each time the menu opens.
		/// </summary>
		private void ts_Trendline_DropDownOpening(object sender, EventArgs e)
		{
			ts_Trendline_Linear.Checked = false;
			ts_Trendline_None.Checked = false;
			ts_Trendline_Polynomial.Checked = false;
			switch (TrendLine)
			{
				case SGraphPlottingMethod.LinearBestFit:
					ts_Trendline_Linear.Checked = true;
					break;
				case SGraphPlottingMethod.None:
					ts_Trendline_None.Checked = true;
					break;
				case SGraphPlottingMethod.ThirdOrderBestFit:
					ts_Trendline_Polynomial.Checked = true;
					break;
			}
		}

		private void ts_CopyTrend_Click(object sender, EventArgs e)
		{
			PeFunction.Dialog.Export();
		}
	}
}
