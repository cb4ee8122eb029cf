/*
 * Shows a loop's process value (PV), setpoint (SP), controller output (CO) and a derived
 * SP-minus-PV error tag as a statistics grid, a process trend, histograms, a linearity plot, a
 * stiction panel, a power spectrum and a correlation chart. LoadTags is the entry point: it stores
 * the tags and configuration, builds the error tag, then runs each builder, which reads those
 * stored fields. The context-menu check items raise SetupView, which collapses split-container
 * panels to hide or show each view. Histograms are tracked both in myHistograms and in the panel's
 * controls, and the panel's resize handler lays them out again side by side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;

using TunerCommBase;
using JalsaLia;


namespace LP_Tuner.Forms.StatisticsPanels
{
	using FontSize = Gigasoft.ProEssentials.Enums.FontSize;
	public partial class BasicStatisticsWithTrend : UserControl
	{
		#region Private Declarations

		/// <summary>
		/// Set by LoadTags and read by DrawProcessTrend and CreateLinearityPlot for colours, grid
		/// settings and tag names, so it must be assigned before either runs.
		/// </summary>
		private ConfigData _Config;

		/// <summary>
		/// Passed to the power spectrum and correlation controls; nothing in this class changes it.
		/// </summary>
		private string strTimeUnits = "DateTime";

		/// <summary>
		/// Supplied by LoadTags and possibly null; DrawProcessTrend and CreateHistograms skip null
		/// tags.
		/// </summary>
		private DataTag    pvTag;
		private DataTag    coTag;
		private DataTag    spTag;
		/// <summary>
		/// Derived from PV and SP by CreateErrorDataTag; null when either is missing or building it
		/// throws.
		/// </summary>
		private DataTag    errorTag;
		
		/// <summary>
		/// Histograms made by the last CreateHistograms call, kept so the next call can dispose
		/// them before building new ones.
		/// </summary>
		ArrayList myHistograms = new ArrayList();

        #endregion

		#region Constructor/Load/Dispose
		public BasicStatisticsWithTrend()
		{
			InitializeComponent();
            

			VisibleChanged += GeneralInfo_VisibleChanged;
			
		}				

		void GeneralInfo_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
			}
		}	


		#endregion

		#region Functions
		/// <summary>
		/// Stores the tags, derives the error tag, then fills every view; calling it again rebuilds
		/// the trend and histograms from scratch.
		/// </summary>
		public void LoadTags(ConfigData Config, DataTag _pv, DataTag _sp, DataTag _co)
		{
			pvTag = _pv;
			coTag = _co;
			spTag = _sp;

			// Built before PopulateStatisticsTable runs, because the grid lists the error tag as
			// its fourth row.
			errorTag = CreateErrorDataTag(pvTag, spTag);

            // Assigned before DrawProcessTrend, which reads display settings from it at once.
            _Config         = Config;

			DrawProcessTrend();
			CalculatePowerSpectrum();
			CalculateCorrelationAnalysis();
			PopulateStatisticsTable();
			CreateHistograms();
			CreateLinearityPlot();
			CalculateStiction();

            // SetupView runs only through CheckedChanged, which fires only when a value changes;
            // the last changing assignment here sees the final set, leaving the statistics grid
            // and process trend shown and the other views hidden.
            cMnu_Show_Histogram.Checked = false;
            cMnu_Show_Linearity.Checked = false; cMnu_Show_ProcData.Checked = true; cMnu_Show_CorrelationAnalysis.Checked = false;
            cMnu_Show_PowerSpectrum.Checked = false; cMnu_Show_Statistics.Checked = true; cMnu_Show_Stiction.Checked = false;
		}

		public void CalculateCorrelationAnalysis()
		{
			correlation1.PeString.MainTitle = "";
			correlation1.PeString.SubTitle = "Correlation Analysis";
			correlation1.myTimeUnits = strTimeUnits;
			// PV comes first and CO second in the pair the correlation is computed over.
			correlation1.myTags = new DataTag [] {pvTag, coTag};
			correlation1.Compute(strTimeUnits);
			correlation1.Refresh();
		}

		public void CalculatePowerSpectrum()
		{
			powerSpectrum1.strDateTime = strTimeUnits;
			powerSpectrum1.DisplayMode = JalsaLia.PowerSpectrum.DisplayModes.Frequency;
			powerSpectrum1.PeString.MainTitle = "";
			powerSpectrum1.PeString.SubTitle = "Power Spectrum";
			// PV alone is the spectrum's input.
			powerSpectrum1.AllDataTags = new DataTag[] {pvTag};
		}

		public void CalculateStiction()
		{
			pnl_StictionCalculation.ShowWarningLabel = false;
			// Arguments go in CO, PV, SP order, not the PV, SP, CO order LoadTags takes them in.
			pnl_StictionCalculation.setDataTags(coTag, pvTag, spTag);
		}

		void CreateLinearityPlot()
		{
			// CO is passed first; the labels below put PV on the Y axis and CO on the X axis.
			plot_LinearityPVCO.SetPVCOTags(coTag, pvTag);

			plot_LinearityPVCO.PeString.SubTitle = "Linearity Plot ( " + _Config.myMFGInfo.PVShortName + " vs " + _Config.myMFGInfo.COShortName + " )";
			plot_LinearityPVCO.PeString.MainTitle = "";
            plot_LinearityPVCO.PeString.YAxisLabel = _Config.myMFGInfo.PVLongName;
            plot_LinearityPVCO.PeString.XAxisLabel = _Config.myMFGInfo.COLongName;
			plot_LinearityPVCO.ComputePlot();
		}

		/// <summary>
		/// Returns a tag whose points are SP minus PV, stamped with PV's timestamps, or null when
		/// either input is null or any step throws. Example: SP 50 and PV 48 give an error point of
		/// 2.
		/// </summary>
		DataTag CreateErrorDataTag(DataTag PVTag, DataTag SPTag)
		{
			try
			{
				DataTag _errorTag = null;

				if (PVTag != null && SPTag != null)
				{
					_errorTag = new DataTag(0, "Controller Error", PVTag.GroupID, PVTag.MaxPoints);
					_errorTag.tagName = "Controller Error";
					// The count comes from PV, so SP must hold at least as many points; if
					// indexing SP fails, the catch returns null.
					for (int i = 0; i < PVTag.nPoints; i++)
					{
						// error is setpoint minus process variable
						_errorTag.AddPoint((float)SPTag.data[i] - (float)PVTag.data[i], PVTag.TimeStamp[i]);
					}
				}

				return _errorTag;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a centred moving-window tag over 19 points: for each window it divides the summed
		/// absolute PV-minus-SP gap by 18 and then by the window's mean PV, and stamps the value at
		/// the window's middle point. Any exception returns null.
		/// </summary>
		DataTag BuildVarianceTag(DataTag PVTag, DataTag SPTag)
		{
			try
			{
				DataTag _varianceTag = null;
				double _variance		 = 0;

				if (PVTag != null && SPTag != null)
				{
					int numPoints = PVTag.nPoints;

					// initialize variance tag
					_varianceTag			= new DataTag(0, "Standard Variance", 0, PVTag.MaxPoints);
					// Half the window, 19 / 2, is 9 by integer division; that offset centres each
					// value and sizes the padding at both ends.
					int _numPointsVariance	= 19;

					int i;

					// pre-populate with the initial variance - half the moving window
					for (i = 0; i < _numPointsVariance / 2 ; i++)
					{
						_varianceTag.AddPoint(_variance, PVTag.TimeStamp[i]);
					}

					//compute variance
					for (i = 0; i < PVTag.nPoints - _numPointsVariance; i++)
					{
						float avg = 0, deviation = 0;
						for (int j = i; j < i + _numPointsVariance; j++)
						{
							avg        += (float)PVTag.data[j];
							deviation  += Math.Abs((float)PVTag.data[j] - (float)SPTag.data[j]); 
						}

						// avg holds the sum here, so avg / 19 is the window mean. The arithmetic
						// is float, so a zero mean gives an infinite or NaN value rather than an
						// exception.
						_variance 	= (float)deviation / (_numPointsVariance - 1) / (avg / _numPointsVariance);

						_varianceTag.AddPoint(
							_variance,
							PVTag.TimeStamp[i + _numPointsVariance / 2]);
					}

					// fill in remaining part of variance tag
					// dimension of the moving window
					for (i = PVTag.nPoints - _numPointsVariance/2 - 1; i < PVTag.nPoints; i++)
					{
						// Repeats the last window's value at the end. For 100 points: 9 leading,
						// 81 computed and 10 trailing give 100 points, matching PV.
						_varianceTag.AddPoint(_variance, PVTag.TimeStamp[i]);
					}

					// Replaces the leading zeros with the first computed value, which sits at
					// index 9.
					for (i = 0; i < _numPointsVariance / 2; i++)
					{
						_varianceTag.data[i] = _varianceTag.data[_numPointsVariance/2];
					}
				}

				return _varianceTag;
			}
			catch 
			{
				return null;
			}
		}

		/// <summary>
		/// Clears and rebuilds the process trend: PV and SP share the first Y axis, CO gets its
		/// own, and the X range is pinned to the first and last timestamps of the first tag
		/// present.
		/// </summary>
		public void DrawProcessTrend()
		{
			// remove any existing axes
			for (int axisIndex = ProcDataTrend.YAxes.Count - 1;	axisIndex >= 0 ;axisIndex --)
				ProcDataTrend.YAxes.Remove(axisIndex);
			// A fresh Trend replaces the old one so repeated LoadTags calls start from an empty
			// chart; the designer's settings are applied again below, and Dock Fill makes the size
			// follow the group box.
			ProcDataTrend.Dispose();
			ProcDataTrend = new Trend();
			gb_ProcData.Controls.Add(ProcDataTrend);
			ProcDataTrend.ContextMenuStrip = cMnu_ProcessDataTrend;
			ProcDataTrend.Dock = DockStyle.Fill;
			ProcDataTrend.Location = new Point(3, 16);
			ProcDataTrend.Name = "ProcDataTrend";
			ProcDataTrend.Size = new Size(831, 181);
			ProcDataTrend.TabIndex = 0;
			ProcDataTrend.TimeUnit = Trend.TimeUnits.Minutes;
			ProcDataTrend.PeColor.Desk = _Config.DisplaySettings.opcBack;
			ProcDataTrend.PeColor.GraphBackground = _Config.DisplaySettings.opcBack;
			ProcDataTrend.PeColor.GraphForeground = _Config.DisplaySettings.opcFore;
			ProcDataTrend.PeColor.Shadow = _Config.DisplaySettings.opcBack;
			ProcDataTrend.PeColor.Text = _Config.DisplaySettings.opcText;
			ProcDataTrend.PeLegend.Show = _Config.DisplaySettings.opcDispLegend;
			ProcDataTrend.PeGrid.Style = _Config.DisplaySettings.opcGridStyle;
			ProcDataTrend.PeGrid.LineControl = _Config.DisplaySettings.opcGrid;
			
			ProcDataTrend.PeString.MainTitle = "";
			ProcDataTrend.PeString.SubTitle = "Process Data";
			ProcDataTrend.PeString.XAxisLabel = "Time";

			// Counts the axes added so far so the CO label lands on the right axis.
			int lastIndex = 0;

			// add to trend
			if (pvTag != null)
			{
				ProcDataTrend.YAxes.Add(
					pvTag,
					_Config.DisplaySettings.opcPV,
					_Config.DisplaySettings.opcPVLine);
				ProcDataTrend.YAxes[0].Label = _Config.myMFGInfo.PVShortName;
			}

			if (spTag != null)
			{
				if (pvTag == null)
					ProcDataTrend.YAxes.Add(
						spTag,
						_Config.DisplaySettings.opcSP,
						_Config.DisplaySettings.opcSPLine);
				else
					ProcDataTrend.YAxes[0].Tags.Add(
						spTag,
						_Config.DisplaySettings.opcSP,
						_Config.DisplaySettings.opcSPLine);
				if (pvTag != null)
					ProcDataTrend.YAxes[lastIndex].Label += " / ";
				// With PV present the label reads PV name, " / ", SP name; without PV, SP has its
				// own axis 0 and only its name.
				ProcDataTrend.YAxes[lastIndex].Label += _Config.myMFGInfo.SPShortName;
			}

			if (pvTag != null || spTag != null)
				lastIndex ++;

			if (coTag != null)
			{
				ProcDataTrend.YAxes.Add(
					coTag,
					_Config.DisplaySettings.opcCO,
					_Config.DisplaySettings.opcCOLine);
				lastIndex ++;
				// With PV or SP present CO is axis 1; with CO alone it is axis 0.
				ProcDataTrend.YAxes[lastIndex - 1].Label = _Config.myMFGInfo.COShortName;
			}

			ProcDataTrend.PeGrid.Configure.ManualScaleControlX	= ManualScaleControl.MinMax;
			// The X range comes from PV's first and last timestamps, or from SP or CO when PV
			// is absent.
			DataTag xTag = pvTag ?? spTag ?? coTag;
			if (xTag != null)
			{
				// Assumes the chosen tag holds at least one timestamp.
				ProcDataTrend.PeGrid.Configure.ManualMinX			= xTag.TimeStamp[0].ToOADate();
				ProcDataTrend.PeGrid.Configure.ManualMaxX			= xTag.TimeStamp[xTag.TimeStamp.Count - 1].ToOADate();
			}

			ProcDataTrend.Draw();
		}

		/// <summary>
		/// Binds CO, PV, SP and error as rows; the grid makes one column per public property of the
		/// bound objects, and only the named ones stay visible.
		/// </summary>
		public void PopulateStatisticsTable()
		{
			Dictionary<string, string> _headersDictionary = new Dictionary<string, string>
														{
															{"tagName",				"Tag Name"		},
															{"Average",				"Mean"			},
															{"Variance",			"Variance"		},
															{"StandardDeviation",	"Std. Dev"		},
															{"Min",					"Minimum"		},
															{"Max",					"Maximum"		},
															{"nPoints",				"Number of Points"},
														    {"Travel",              "Travel/Hr"     },
														    {"Reversals",           "Revesrals/Hr"  }
														};

			// Display order: Tag Name, Minimum, Maximum, Mean, Variance, Std. Dev, Travel,
			// Reversals, Number of Points. Every name tested below needs a key in both
			// dictionaries, or the lookup throws.
			Dictionary<string, int> _colIndicesDictionary = new Dictionary<string, int>
															{
																{"tagName",				0	},
																{"Average",				3	},
																{"Variance",			4	},
																{"StandardDeviation",	5	},
																{"Min",					1	},
																{"Max",					2	},
																{"nPoints",				8	},
															    {"Travel",              6   },
															    {"Reversals",           7   }
															};


			dvg_Stats.RowHeadersVisible = false;

			ArrayList List = new ArrayList();
			List.Add(coTag);
			List.Add(pvTag);
			List.Add(spTag);
			List.Add(errorTag);

			dvg_Stats.DataSource = List;

			foreach (DataGridViewColumn tableCol in dvg_Stats.Columns)
			{
				if (tableCol.Name == "Average"				|| 
					tableCol.Name == "Variance"				|| 
					tableCol.Name == "StandardDeviation"	|| 
					tableCol.Name == "Min"					|| 
					tableCol.Name == "Max"					||
					tableCol.Name == "nPoints"				||
					tableCol.Name == "Travel"               ||
					tableCol.Name == "Reversals"            ||
					tableCol.Name == "tagName")
				{
					tableCol.Visible = true;
					tableCol.HeaderText = _headersDictionary[tableCol.Name];
					tableCol.DisplayIndex = _colIndicesDictionary[tableCol.Name];
					tableCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				}
				else
					tableCol.Visible = false;
			}
		}

		/// <summary>
		/// Disposes the old histograms, then builds one of 20 bins for each non-null CO, PV and SP
		/// tag and places them side by side; any exception is shown in a message box.
		/// </summary>
		public void CreateHistograms()
		{
			try
			{
				JalsaLia.Histogram myHistogram;
				foreach (JalsaLia.Histogram object_ in myHistograms)
				{
					myHistogram = object_ as JalsaLia.Histogram;
					myHistogram.Dispose();
				}
				myHistograms.Clear();
				// The cast assumes the panel holds only histograms.
				foreach (JalsaLia.Histogram object_ in pnl_Histograms.Controls)
				{
					myHistogram = object_ as JalsaLia.Histogram;
					myHistogram.Dispose();
				}
				pnl_Histograms.Controls.Clear();

				//histograms
				ArrayList List = new ArrayList();
				List.Add(coTag);
				List.Add(pvTag);
				List.Add(spTag);
				foreach (DataTag tag in List)
				{
					if (tag != null)
					{
						myHistogram = new JalsaLia.Histogram();
						myHistogram.Subsets.Add(tag);
						myHistogram.PeString.XAxisLabel = "";
						myHistogram.PeString.YAxisLabel = "Time (%)";
						myHistogram.PeString.MainTitle = "";
						myHistogram.PeString.SubTitle = tag.tagName;
						myHistogram.PeFont.FontSize = FontSize.Small;
						myHistogram.BinCount = 20;
						myHistograms.Add(myHistogram);
					}
				}

				int count = 0;
				// Each histogram gets an equal share; for a 1102-pixel panel and three tags each
				// is 367 wide, at lefts 0, 367 and 734.
				int width = myHistograms.Count > 0 ? pnl_Histograms.Width / myHistograms.Count : 0;
				int height = pnl_Histograms.Height;
				foreach (JalsaLia.Histogram object_ in myHistograms)
				{
					myHistogram = object_ as JalsaLia.Histogram;
					pnl_Histograms.Controls.Add(myHistogram);
                    myHistogram.Left = width * count;
					myHistogram.Top = 0;
					myHistogram.Height = height;
					myHistogram.Width = width;
					myHistogram.Compute(true);
					myHistogram.Visible = true;
					count++;
				}
				pnl_Histograms.Refresh();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}

		}
		#endregion

		#region GeneralInfo_Events

		/// <summary>
		/// Re-lays the histograms already in the panel using the same equal-width rule as
		/// CreateHistograms, but only refreshes them instead of recomputing.
		/// </summary>
		private void pnl_Histograms_Resize(object sender, EventArgs e)
		{
			try
			{
				int count = 0;
				foreach (JalsaLia.Histogram object_ in pnl_Histograms.Controls)
				{
					count++;
				}
				int width = count > 0 ? pnl_Histograms.Width / count : 0;
				int height = pnl_Histograms.Height;

				count = 0;
				foreach (JalsaLia.Histogram object_ in pnl_Histograms.Controls)
				{
					JalsaLia.Histogram myHistogram = object_ as JalsaLia.Histogram;
					myHistogram.Left = width * count;
					myHistogram.Top = 0;
					myHistogram.Height = height;				
					myHistogram.Width = width;
					myHistogram.Refresh();
					myHistogram.Visible = true;
					count++;
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
		}
		private void cMnu_ReCalculateVariance_Click(object sender, EventArgs e)
		{
		}
		#region Show/Hide windows
        /// <summary>
        /// Raised by each of the seven Show items. A split's panel is collapsed when none of the
        /// views inside it is checked, working from the outer split inward.
        /// </summary>
        private void SetupView(Object sender, EventArgs e)
        {

            split_TopBottom.Panel1Collapsed = cMnu_Show_Statistics.Checked ? false : true;
            // The statistics grid sits alone in Panel1; every other view lives under Panel2.
            split_TopBottom.Panel2Collapsed = (cMnu_Show_CorrelationAnalysis.Checked || cMnu_Show_Histogram.Checked || cMnu_Show_Linearity.Checked || cMnu_Show_PowerSpectrum.Checked || cMnu_Show_ProcData.Checked || cMnu_Show_Stiction.Checked || cMnu_Show_Histogram.Checked) ? false : true;

            // Panel1 holds the row with the process trend, linearity, stiction, spectrum and
            // correlation views; Panel2 holds the histograms.
            split_TopTrendToHistograms.Panel1Collapsed = (cMnu_Show_CorrelationAnalysis.Checked || cMnu_Show_Histogram.Checked || cMnu_Show_Linearity.Checked || cMnu_Show_PowerSpectrum.Checked || cMnu_Show_ProcData.Checked || cMnu_Show_Stiction.Checked) ? false : true;
            split_TopTrendToHistograms.Panel2Collapsed = cMnu_Show_Histogram.Checked ? false : true;

            split_ProcDataToOtherTrends.Panel1Collapsed = cMnu_Show_ProcData.Checked ? false : true;
            split_ProcDataToOtherTrends.Panel2Collapsed = (cMnu_Show_CorrelationAnalysis.Checked || cMnu_Show_Linearity.Checked || cMnu_Show_PowerSpectrum.Checked || cMnu_Show_Stiction.Checked) ? false : true;

            // Panel1 nests linearity over stiction; Panel2 nests the power spectrum beside the
            // correlation chart.
            split_LinearityTo_pSpecAndCorrelation.Panel1Collapsed   = (cMnu_Show_Linearity.Checked || cMnu_Show_Stiction.Checked) ? false : true;
            split_LinearityTo_pSpecAndCorrelation.Panel2Collapsed   = (cMnu_Show_CorrelationAnalysis.Checked || cMnu_Show_PowerSpectrum.Checked) ? false : true;

            split_LinearityToStiction.Panel1Collapsed               = cMnu_Show_Linearity.Checked    ? false : true;
            split_LinearityToStiction.Panel2Collapsed               = cMnu_Show_Stiction.Checked     ? false : true;
            
            split_pSpecToCorrelation.Panel1Collapsed                = cMnu_Show_PowerSpectrum.Checked ? false : true;
            split_pSpecToCorrelation.Panel2Collapsed                = cMnu_Show_CorrelationAnalysis.Checked ? false : true;         


        }
		#endregion


		#endregion

		#region Interface Handlers

		public Control ControlReference
		{
			get
			{
				// Returns the control itself.
				return this;
			}
		}

		public string ButtonName
		{
			get
			{
				// Fixed label for this panel.
				return "Basic Statistics";
			}
		}

		#endregion

	}
}
