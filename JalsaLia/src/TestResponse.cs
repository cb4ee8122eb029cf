/*
 * Simulates a process model's closed-loop response to a setpoint step under several PID controller
 * variants, then plots setpoint, PV and CO on the ProEssentials chart that this class inherits
 * through Trend. Draw picks a palette from DisplayStyle and builds one SetPointProcess per
 * selected style, or a single PIDF process for discrete coefficients. It queues one setpoint
 * change on each process, runs generateCurve on it, and adds the resulting tags to two y axes.
 * generateCurve picks a cf_ controller delegate and steps the model, a nonlinear first-order lag
 * or integrator behind a deadtime, in percent units. It fills the SP/PV/CO tags and, when asked, a
 * performanceStats entry in stats. The cf_ methods share loop state only through a ControllerData
 * passed by ref.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using JalsaLia;
using JalsaLia.ControllerSpecification;
using JalsaLia.Enums.Modeling;
using JalsaLia.Enums.PIDSpec;
using System.Diagnostics;
using System.Drawing;

namespace JalsaLia
{
	/// <summary>
	/// Stats from the latest Draw stay readable in stats; DisplayStyle must be set before Draw to
	/// take effect.
	/// </summary>
	public class TestResponse : Trend
	{
		public const int FFORM_STD = 0;
		public const int FFORM_PAR = 1;
		public const int PIDFORM_IDEAL = 0;
		public const int PIDFORM_INTERACTING = 1;
		public const int PIDFORM_INDEPENDENT = 2;
		public const int PIDFORM_QUAVITO = 3;

		public enum ControlStyle { CTRLS_NONE = -1, CTRLS_PONLY, CTRLS_PI, CTRLS_PID, CTRLS_PIDF, CTRLS_USER };
		public enum DisplayStyles { Standard, Report };

		/// <summary>
		/// FloatFunc and TimeFunc convert between a TimeSpan and a float count of the PID's data
		/// time units, so the simulation can do arithmetic in those units.
		/// </summary>
		private delegate float FloatFunc( TimeSpan span );
		private delegate TimeSpan TimeFunc( float span );
		
		private DisplayStyles dStyle = DisplayStyles.Standard;

		/// <summary>
		/// Encodes a span as an OLE Automation date whose numeric value is the span's total in the
		/// PID's data units; for example, 90 s with Min units gives FromOADate(1.5). Unknown units
		/// map to FromOADate(-1).
		/// </summary>
		public DateTime returnOADate( TimeSpan t, pid PID )
		{
			switch( PID.DataTimeUnits )
			{
				case Enums.Modeling.TimeUnits.Sec:
					return DateTime.FromOADate( t.TotalSeconds );
				case Enums.Modeling.TimeUnits.mSec:
					return DateTime.FromOADate( t.TotalMilliseconds );
				case Enums.Modeling.TimeUnits.Min:
					return DateTime.FromOADate( t.TotalMinutes );
				case Enums.Modeling.TimeUnits.Hr:
					return DateTime.FromOADate( t.TotalHours );
				default:
					return DateTime.FromOADate( -1 );
			}
		}

		/// <summary>
		/// The float-returning overloads back the FloatFunc delegate that generateCurve calls
		/// "seconds", although each returns the count in its own unit.
		/// </summary>
		private float time_Seconds( TimeSpan span )
		{
			return (float)span.TotalSeconds;
		}
		private float time_Milliseconds( TimeSpan span )
		{
			return (float)span.TotalMilliseconds;
		}
		private float time_Minutes( TimeSpan span )
		{
			return (float)span.TotalMinutes;
		}
		private float time_Hours( TimeSpan span )
		{
			return (float)span.TotalHours;
		}
		/// <summary>
		/// The TimeSpan-returning overloads back TimeFunc and invert the float-returning ones
		/// above.
		/// </summary>
		private TimeSpan time_Seconds( float span )
		{
			return TimeSpan.FromSeconds( (double)span );
		}
		private TimeSpan time_Milliseconds( float span )
		{
			return TimeSpan.FromMilliseconds( (double)span );
		}
		private TimeSpan time_Minutes( float span )
		{
			return TimeSpan.FromMinutes( (double)span );
		}
		private TimeSpan time_Hours( float span )
		{
			return TimeSpan.FromHours( (double)span );
		}

		/// <summary>
		/// Controller state carried across runs. Before each call generateCurve sets err, eSum,
		/// thisPV and tSample; after it clamps thisCO it updates CLastCO, CLastPV and lastErr. Each
		/// cf_ method keeps any extra history it needs in the remaining fields.
		/// </summary>
		private struct ControllerData
		{
			/// <summary>
			/// Stored after scaling into percent-of-span units by PV span / CO span; tauI is forced
			/// to 1 when the raw tuning is zero.
			/// </summary>
			public float kc;
			public float tauI;
			public float tauD;
			public float alpha;

			/// <summary>
			/// Sign of kc (+1 or -1), computed as kc/|kc|, so a zero kc gives NaN. The independent
			/// forms multiply integral and derivative terms by it, and the disturbance uses it as
			/// its direction.
			/// </summary>
			public float ControlAction;
			public float bias;
			/// <summary>
			/// Eight coefficients read by index 0 to 7 in cf_Discrete; Draw rejects arrays shorter
			/// than eight.
			/// </summary>
			public float[] dCoefs;

			public bool PonE;							// true if Prop acts on CO
			public bool DonE;							// true if Deriv acts on CO
			
			public float thisCO;						// CO
			public float CLastCO;					// last CO
			public float err;							// current error
			public float lastErr;					//	last error
			public float lastlastErr;			// last last error
			public float eSum;						// Sum of error
			public float thisPV;					// PV
			public float CLastPV;					// last PV
			public float CLastLastPV;			// 2 pv's ago
			public float tSample;					// Sample Time
			/// <summary>
			/// Holds the filtered derivative part for the parallel-filter forms, and the CO from
			/// two runs back for cf_Discrete.
			/// </summary>
			public float LastFilterCO;		// used for PIDf parallel

			/// <summary>
			/// Read and written only by cf_QuavitoVelocityForm.
			/// </summary>
			public float prevRate;
			public float prevprev_error;
			public float prev_error;
			public float lastlastPV;
		}
		private delegate void ControllerFunc( ref ControllerData cData );

		/// <summary>
		/// TimeSpan.MinValue and -1 mark values that were not reached or not computed; IAE and ITAE
		/// start at zero.
		/// </summary>
		public struct performanceStats
		{
			public TimeSpan RiseTime;
			public TimeSpan PeakTime;
			public TimeSpan SettlingTime;
			public float	DecayRatio;
			public float PercentOvershoot;
			public float ValveTravel;
			public float IAE;
			public float ITAE;
			public TimeSpan TMax;
			public float RSF;	//Reaction State Function
		}

		/// <summary>
		/// Indexed by the ControlStyle number (0 to 4) of the process; a discrete run is stored
		/// under CTRLS_PIDF.
		/// </summary>
		public performanceStats[] stats = new performanceStats[5];

		public TestResponse()
		{
		}

		/// <summary>
		/// Same as the full overload with no axis labels, so the time axis reads "Time (Seconds)".
		/// </summary>
		public void Draw( TimeSpan timeWindow, pid PID, pid.TuningMap RawTunings, bool[] Which, float noise, 
			bool calcStats, bool discrete, float[] dCoefs, float UsertSample, bool showCO )
		{
			Draw( timeWindow, PID, RawTunings, Which, noise, calcStats, discrete, dCoefs, UsertSample, showCO, null );
		}

        /// <summary>
        /// Draw reads only TimeLabel.
        /// </summary>
        public class DrawAxisLabels
        {
            public string YTopLabel = "";
            public string YBotLabel = "";
            public string TimeLabel = "";

            public DrawAxisLabels(string YTopLabel, string YBotLabel, string TimeLabel)
            {
                this.YTopLabel = YTopLabel;
                this.YBotLabel = YBotLabel;
                this.TimeLabel = TimeLabel;
            }
        }

		/// <summary>
		/// Which selects styles by ControlStyle index in the continuous path and is ignored when
		/// discrete is true. Each simulated process gets one setpoint change, which generateCurve
		/// needs, before its curve is built.
		/// </summary>
		public void Draw( TimeSpan timeWindow, pid PID, pid.TuningMap RawTunings, bool[] Which, float noise, 
			bool calcStats, bool discrete, float[] dCoefs, float UsertSample, bool showCO, DrawAxisLabels Labels )
		{
			Color[] colors;
			// colors is indexed by ControlStyle, so the fifth entry colors the user-tuning traces.
			switch( dStyle )
			{
				case DisplayStyles.Report:
				colors = new Color[] { Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.Gray };
				PeColor.Desk = Color.White;
				PeColor.GraphBackground = Color.White;
				PeColor.GraphForeground = Color.Black;
				PeColor.Text = Color.Black;
				PeColor.Shadow = Color.White;
				break;
				
				case DisplayStyles.Standard:
				colors = new Color[] { Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.LimeGreen, Color.DarkSlateGray };
				PeColor.Desk = this.BackColor;
				PeColor.GraphBackground = Color.LightGray;
				PeColor.GraphForeground = Color.Black;
				PeColor.Text = Color.Black;
				PeColor.Shadow = this.BackColor;
				break;
				
				default:
					throw new Exception( "unknown display style" );
			}

			// The discrete path draws a single controller built from dCoefs; the simulation is
			// forced to CTRLS_PIDF only so that style checks and stats indexing have a value.
			if( discrete )
			{
				if( dCoefs == null || dCoefs.Length < 8 )
					throw new Exception( "Coefficients are null" );
				else
				{
					SetPointProcess discreteProcess = new SetPointProcess( 1, ControlStyle.CTRLS_PIDF, timeWindow, PID, 1000, RawTunings, noise, calcStats, true, dCoefs, UsertSample, 1f, false );
					discreteProcess.addSetPointChange( 51, 100 );
					generateCurve( discreteProcess );
					TimeUnit = (Trend.TimeUnits)PID.DataTimeUnits;
					string[] Names = { "PID", "Existing" };
					YAxes = null;
					YAxes = new yAxisCollection( this );
					double maxTime, minTime;
					// -1 means unset, so the first timestamps of the CO tag become the x range.
					minTime = -1;
					maxTime = -1;

					minTime = minTime < discreteProcess.coResult.TimeStamp[0].ToOADate() && minTime != -1 ? minTime : discreteProcess.coResult.TimeStamp[0].ToOADate();
					maxTime = maxTime > discreteProcess.coResult.TimeStamp[discreteProcess.coResult.TimeStamp.Count - 1].ToOADate() && maxTime!= -1 ? maxTime : discreteProcess.coResult.TimeStamp[discreteProcess.coResult.TimeStamp.Count - 1].ToOADate();
					// Axis 0 receives the SP tag and then the PV tag; axis 1 receives the CO tag.
					YAxes.Add( discreteProcess.spResult, Color.Yellow, LineType.ExtraThickSolid );
					YAxes[0].Tags.Add( discreteProcess.pvResult, colors[0], LineType.ExtraThickSolid );
					YAxes.Add( discreteProcess.coResult, colors[0], LineType.ExtraThickSolid );

					PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
					PeGrid.Configure.ManualMinX = minTime;
					PeGrid.Configure.ManualMaxX = maxTime;

					this.responseTime = minTime;

					PeString.MainTitle = "";
					PeString.SubTitle = " ";

					PeUserInterface.Allow.FocalRect = false;
					PeData.AutoScaleData = false;
					PeData.NullDataValueX = -9999;
					PeData.NullDataValue = -9999;
					PePlot.PointSize = PointSize.Micro;

					PeGrid.Option.ShowXAxis = ShowAxis.All;

					PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
					PeUserInterface.Scrollbar.ScrollingVertZoom = false;
					PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
					PeGrid.LineControl = GridLineControl.None;

					PeGrid.WorkingAxis = 0;
					PePlot.Method = SGraphPlottingMethod.Line;
					PePlot.PointSize = PointSize.Micro;
					PePlot.DataShadows = DataShadows.None;
					PeGrid.WorkingAxis = 1;
					PePlot.Method = SGraphPlottingMethod.Line;
					PePlot.PointSize = PointSize.Micro;
					PePlot.DataShadows = DataShadows.None;

					PeString.XAxisLabel = Labels == null ? "Time (Seconds)" : Labels.TimeLabel;

					PeGrid.Option.CustomGridNumbersX = true;
					
					Draw();
				}
			}
			else
			{
				// Which needs exactly one flag per ControlStyle from CTRLS_PONLY to CTRLS_USER.
				if( Which == null || Which.Length != 5 )
					throw new Exception( "\"Which\" Improperly Specified" );

				int count = 0;

				SetPointProcess[] myProcesses = new SetPointProcess[5];

				for( int i = 0; i < 5; i++ )
				{
					if( Which[i] )
					{
						myProcesses[i] = new SetPointProcess( 1, (ControlStyle)i, timeWindow, PID, 1000, RawTunings, noise, calcStats, discrete, dCoefs, UsertSample, 1f, false );
						myProcesses[i].addSetPointChange( 51, 100 );
						generateCurve( myProcesses[i] );
						count++;
					}
				}

				// With no style selected nothing is simulated and the chart is left as it was.
				if( count != 0 )
				{
					TimeUnit = (Trend.TimeUnits)PID.DataTimeUnits;
					string[] Names = { "P-Only", "PI", "PID", "PID w Filter", "Existing" };
					YAxes = null;
					YAxes = new yAxisCollection( this );
					int j = 0;
					double maxTime, minTime;
					minTime = -1;
					maxTime = -1;

					for( int i = 0; i < 5; i++ )
					{
						if( Which[i] )
						{
							// The first selected process creates both axes (SP and PV on axis 0,
							// CO on axis 1); later ones only add their PV and CO tags to those
							// axes. j is only compared with zero.
							if( j == 0 )
							{
								// Keeps the earlier first timestamp and the later last timestamp
								// over all processes, treating -1 as unset. Each process starts
								// its timestamps at the moment it was simulated, so later
								// processes start slightly later.
								minTime = minTime < myProcesses[i].coResult.TimeStamp[0].ToOADate() && minTime != -1 ? minTime : myProcesses[i].coResult.TimeStamp[0].ToOADate();
								maxTime = maxTime > myProcesses[i].coResult.TimeStamp[myProcesses[i].coResult.TimeStamp.Count - 1].ToOADate() && maxTime != -1 ? maxTime : myProcesses[i].coResult.TimeStamp[myProcesses[i].coResult.TimeStamp.Count - 1].ToOADate();
								YAxes.Add( myProcesses[i].spResult, Color.Yellow, LineType.ExtraThickSolid );
								YAxes[0].Tags.Add( myProcesses[i].pvResult, colors[i], LineType.ExtraThickSolid );
								YAxes.Add( myProcesses[i].coResult, colors[i], LineType.ExtraThickSolid );
							}
							else
							{
								minTime = minTime < myProcesses[i].coResult.TimeStamp[0].ToOADate() && minTime != -1 ? minTime : myProcesses[i].coResult.TimeStamp[0].ToOADate();
								maxTime = maxTime > myProcesses[i].coResult.TimeStamp[myProcesses[i].coResult.TimeStamp.Count - 1].ToOADate() && maxTime != -1 ? maxTime : myProcesses[i].coResult.TimeStamp[myProcesses[i].coResult.TimeStamp.Count - 1].ToOADate();
								YAxes[0].Tags.Add( myProcesses[i].pvResult, colors[i], LineType.ExtraThickSolid );
								YAxes[1].Tags.Add( myProcesses[i].coResult, colors[i], LineType.ExtraThickSolid );
							}

							j += 2;
						}
					}

					PeGrid.Configure.ManualScaleControlX = ManualScaleControl.MinMax;
					PeGrid.Configure.ManualMinX = minTime;
					PeGrid.Configure.ManualMaxX = maxTime;

					this.responseTime = minTime;

					PeString.MainTitle = "";
					PeString.SubTitle = " ";

					PeUserInterface.Allow.FocalRect = false;
					PeData.AutoScaleData = false;
					PeData.NullDataValueX = -9999;
					PeData.NullDataValue = -9999;
					PePlot.PointSize = PointSize.Micro;

					// Sets scale control on working axes 0 through 5.
					for( int i = 0; i <= 5; i++ )
					{
						PeGrid.WorkingAxis = i;
						PeGrid.Configure.YAxisScaleControl = Gigasoft.ProEssentials.Enums.ScaleControl.Normal;
					}

					PeGrid.Option.ShowXAxis = ShowAxis.All;

					PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
					PeUserInterface.Scrollbar.ScrollingVertZoom = false;
					PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
					PeGrid.LineControl = GridLineControl.None;

					PeGrid.WorkingAxis = 0;
					PePlot.Method = SGraphPlottingMethod.Line;
					PePlot.PointSize = PointSize.Micro;
					PePlot.DataShadows = DataShadows.None;
					PeGrid.WorkingAxis = 1;
					PePlot.Method = SGraphPlottingMethod.Line;
					PePlot.PointSize = PointSize.Micro;
					PePlot.DataShadows = DataShadows.None;

					PeString.XAxisLabel = Labels == null ? "Time (Seconds)" : Labels.TimeLabel;
					PeGrid.Option.CustomGridNumbersX = true;
					
					Draw();
				}
			}
		}

		/// <summary>
		/// Runs one closed-loop simulation for myProcess and stores its CO, PV and SP tags back on
		/// it. The run starts at steady state with CO = PV = SP = 50 %. The process needs at least
		/// one queued setpoint change, and DataTimeUnits must be Sec, mSec, Min or Hr so that the
		/// time delegates are assigned.
		/// </summary>
		private void generateCurve( SetPointProcess myProcess )
		{
			performanceStats theseStats = new performanceStats();
			theseStats.RiseTime = TimeSpan.MinValue;
			theseStats.PeakTime = TimeSpan.MinValue;
			theseStats.SettlingTime = TimeSpan.MinValue;
			theseStats.PercentOvershoot = -1;
			theseStats.DecayRatio = -1;
			theseStats.IAE = 0;
			theseStats.ITAE = 0;
			theseStats.TMax = TimeSpan.MinValue;

			float peak = 0f;
			float decay = 0f;
			int peakState = 1;

			pid myPID = myProcess.myPID;
			ControlStyle myStyle = myProcess.Style;
			pid.TuningMap RawTunings = myProcess.RawTunings;
			float c = myProcess.NonLinearity;
			bool discrete = myProcess.Discrete;
			float UsertSample = myProcess.UsertSample;
			bool CalcStats = myProcess.CalcStats;
			float noise = myProcess.Noise;
			float[] dCoefs = myProcess.DCoefs;
			bool disturbance = myProcess.Disturbance;
			Queue<setPointChange> chgQueue = myProcess.SetPointChanges;

			// Plotted values are converted from percent to engineering units; for example, PVMin 0
			// and PVMax 200 give pGain 2, so 50 % plots as 100.
			float pGain = (float)(myPID.PVMax - myPID.PVMin) / (float)100.0;
			float cGain = (float)(myPID.COMax - myPID.COMin) / (float)100.0;
			float pOffs = (float)myPID.PVMin;
			float cOffs = (float)myPID.COMin;

			float thisCO = 50.0f;
			float thisPV = 50.0f;
			float currentThisPV = thisPV;
			
			float setPoint = 50.0f;
			float int_err = 0.0f;
			
			float lastCO = thisCO;
			setPointChange c0;
			float lastPV = thisPV;
			float valveTravel = 0.0f;

			// The first change supplies the step time index and target; guess keeps that index as
			// the reference for rise and peak times and the disturbance start.
			if( chgQueue.Count == 0 ) throw new Exception( "Process must have atleast 1 setpoint change!" );
			c0 = chgQueue.Dequeue();
			float setPointStep = c0.newSetPoint;
			int nextSet = c0.timeStep;

			c0 = null;
			int guess = nextSet;

			// Converts the model gain Params[0] into percent-PV per percent-CO; for example, gain
			// 2 with CO 0 to 100 and PV 0 to 200 gives 2 × 100 / 200 = 1.
			float inputGain = (float)(myPID.Params[0] * ( myPID.COMax - myPID.COMin ) / ( myPID.PVMax - myPID.PVMin ) );
			float outputLag = (float)myPID.Params[1];
			// Params[1] is used as the lag and Params[2] as the deadtime, both in data time units.
			float outputDeadtime = (float)myPID.Params[2];

			TimeSpan	logDeadTime			= TimeSpan.Zero;
			TimeSpan	logLag				= TimeSpan.Zero;

			float prevKc = 0f;
			float prevTauI = 0f;
			float prevTauD = 0f;
			float prevAlpha = 0f;

			DateTime stepStart;

			FloatFunc seconds = null;
			TimeFunc makeTime = null;

			switch( myPID.DataTimeUnits )
			{
				case Enums.Modeling.TimeUnits.Sec:
					seconds = new FloatFunc( time_Seconds );
					makeTime = new TimeFunc( time_Seconds);
				break;

				case Enums.Modeling.TimeUnits.mSec:
					seconds = new FloatFunc( time_Milliseconds );
					makeTime = new TimeFunc( time_Milliseconds );
				break;

				case Enums.Modeling.TimeUnits.Min:
					seconds = new FloatFunc( time_Minutes );
					makeTime = new TimeFunc( time_Minutes );
				break;

				case Enums.Modeling.TimeUnits.Hr:
					seconds = new FloatFunc( time_Hours );
					makeTime = new TimeFunc( time_Hours );
				break;

				default:
				break;
			}

			logDeadTime = makeTime( outputDeadtime );
			logLag = makeTime( outputLag );
			
			switch( myStyle )
			{
				case ControlStyle.CTRLS_PONLY:
					prevKc = (float)RawTunings.pOnlyKc;
					prevTauI = 0f;
					prevTauD = 0f;
					prevAlpha = 0f;
				break;

				case ControlStyle.CTRLS_PI:
					prevKc = (float)RawTunings.PIKc;
					prevTauI = (float)RawTunings.PITauI;
					prevTauD = 0f;
					prevAlpha = 0f;
				break;

				case ControlStyle.CTRLS_PID:
					prevKc = (float)RawTunings.PIDKc;
					prevTauI = (float)RawTunings.PIDTauI;
					prevTauD = (float)RawTunings.PIDTauD;
					prevAlpha = 0f;
				break;

				case ControlStyle.CTRLS_PIDF:
					prevKc = (float)RawTunings.PIDfKc;
					prevTauI = (float)RawTunings.PIDfTauI;
					prevTauD = (float)RawTunings.PIDfTauD;
					prevAlpha = (float)RawTunings.PIDfAlpha;
				break;

				case ControlStyle.CTRLS_USER:
					prevKc = (float)RawTunings.UserKc;
					prevTauI = (float)RawTunings.UserTauI;
					prevTauD = (float)RawTunings.UserTauD;
					prevAlpha = (float)RawTunings.UserAlpha;
				break;

				default:
					throw new Exception( "Un-Recognized control style" );
			}

			TimeSpan timePerStep = myProcess.timePerStep;
			int steps = myProcess.timeSteps;

			// Nonlinearity is clamped to [0.1, 10]; 1 gives a linear process.
			if( c < 0.1 ) c = 0.1f;
			else if( c > 10.0 ) c = 10f;

			// Splits the deadtime into whole steps plus a fraction. For deadtime 2.5 and step 1,
			// tempLongInt = 3 and alpha = (3 × 1 − 2.5) / 1 = 0.5, which blends consecutive
			// delayed CO values.
			long	tempLongInt		= Convert.ToInt64( Math.Floor( seconds( logDeadTime ) / seconds( timePerStep ) ) ) + 1;
			float	alpha						= (float)( ( Convert.ToSingle( tempLongInt ) * seconds( timePerStep ) - seconds( logDeadTime ) ) / seconds( timePerStep ) );
			float temp2;
			float location = setPoint;
			// Delay line of CO values: a value is enqueued every iteration and dequeued only once
			// the deadtime has elapsed, so the process sees CO from about one deadtime earlier.
			Queue<float> q = new Queue<float>();
			q.Enqueue( setPoint );
			
			// Fixed seed, so every style gets the same noise sequence and runs repeat exactly.
			Random r = new Random( 37 );
			// Captured before the user style is remapped below, so user tunings are still stored
			// under CTRLS_USER.
			int whichStyle = (int)myStyle;
			
			// User tunings run as the fullest style whose parameters are nonzero and finite:
			// filter plus derivative gives PIDF, derivative alone gives PID, integral alone gives
			// PI.
			if( myStyle == ControlStyle.CTRLS_USER )
			{
				if( prevAlpha != 0 && !float.IsInfinity( prevAlpha ) && prevTauD != 0 && !float.IsInfinity( prevTauD ) )
					myStyle = ControlStyle.CTRLS_PIDF;
				else if( prevTauD != 0 && !float.IsInfinity( prevTauD ) )
					myStyle = ControlStyle.CTRLS_PID;
				else if( prevTauI != 0 && !float.IsInfinity( prevTauI ) )
					myStyle = ControlStyle.CTRLS_PI;
				else
					myStyle = ControlStyle.CTRLS_PONLY;
			}

			ControllerFunc controllerCalculation;
			PidForms pidForm = myPID.CurrentController.PIDForm;
			SpecialCase specialCase = myPID.CurrentController.Special;
			FilterForms filterForm = myPID.CurrentController.FilterForm;
			// Discrete coefficients take precedence over every style and form. The Quavito
			// special case turns plain PID into the interacting form, and filtered PID into the
			// velocity form unless the form is independent or interacting.
			if( discrete )
				controllerCalculation = new ControllerFunc( cf_Discrete );
			else if( myStyle == ControlStyle.CTRLS_PONLY )
				controllerCalculation = new ControllerFunc( cf_POnly );
			else if( myStyle == ControlStyle.CTRLS_PID )
			{
				if( pidForm	== PidForms.INDEPENDENT )
					controllerCalculation = new ControllerFunc( cf_PIDIndependent );
				else if( pidForm == PidForms.INTERACTING || specialCase == SpecialCase.Quavito )
					controllerCalculation = new ControllerFunc( cf_PIDInteracting );
				else
					controllerCalculation = new ControllerFunc( cf_PIDIdeal );
			}
			else if( myStyle == ControlStyle.CTRLS_PIDF )
			{
				if( pidForm == PidForms.INDEPENDENT )
					controllerCalculation = new ControllerFunc( cf_PIDfIndependent );
				else if( pidForm == PidForms.INTERACTING )
				{
					if( filterForm == FilterForms.PARALLEL )
						controllerCalculation = new ControllerFunc( cf_PIDfParallelInteracting );
					else
						controllerCalculation = new ControllerFunc( cf_PIDfInteracting );
				}
				else if( specialCase == SpecialCase.Quavito )
				{
					controllerCalculation = new ControllerFunc( cf_QuavitoVelocityForm );
				}
				else
				{
					if( filterForm == FilterForms.PARALLEL )
						controllerCalculation = new ControllerFunc( cf_PIDfParallelIdeal );
					else
						controllerCalculation = new ControllerFunc( cf_PIDfIdeal );
				}
			}
			else
			{
				if( pidForm == PidForms.INDEPENDENT )
					controllerCalculation = new ControllerFunc( cf_PIIndependent );
				else
					controllerCalculation = new ControllerFunc( cf_PIIdeal );
			}

			float lastWPV = 50f;
			float lastLocation = 50f;
			float errLast = 0f;
			// Controller interval: 0.1 s by default or UsertSample in discrete mode, converted
			// from seconds into data units (for example, Min gives 0.1 / 60).
			float waveFilter = 0.1f;
			if( discrete ) waveFilter = UsertSample;

			if( myPID.DataTimeUnits == Enums.Modeling.TimeUnits.mSec )
				waveFilter *= 1000;
			else if ( myPID.DataTimeUnits == Enums.Modeling.TimeUnits.Min )
				waveFilter /= 60f;
			else if ( myPID.DataTimeUnits == Enums.Modeling.TimeUnits.Hr )
				waveFilter /= 3600;

			TimeSpan simTStep = makeTime( waveFilter );

			// A discrete sample shorter than the step refines the grid and keeps the same span;
			// for example, 1000 steps of 1 s with a 0.5 s sample become 2000 steps of 0.5 s.
			if( discrete && simTStep < timePerStep )
			{
				steps = Convert.ToInt32( Convert.ToSingle( steps ) * seconds( timePerStep ) / seconds( simTStep ) );
				timePerStep = simTStep;
			}

			// Sized for the initial point plus one point for each iteration with num < steps.
			DataTag outputTag			= new DataTag( 0, "CO", 0, steps + 1 );
			DataTag measuredTag	= new DataTag( 0, "PV", 0, steps + 1 );
			DataTag setPointTag	= new DataTag( 0, "SP", 0, steps + 1 );
			// Timestamps start at the current clock time; only their differences affect the
			// simulation.
			DateTime x					= DateTime.Now;

			outputTag.AddPoint( thisCO * cGain + cOffs, x );
			measuredTag.AddPoint( thisPV * pGain + pOffs, x );
			lastPV = thisPV;
			setPointTag.AddPoint( thisPV * pGain + pOffs, x );

			DateTime next = x + simTStep;

			ControllerData cData = new ControllerData();

			cData.kc = prevKc * (float)( ( myPID.PVMax - myPID.PVMin ) / ( myPID.COMax - myPID.COMin ) );

			
			// A zero integral time is replaced by 1 so that the divisions by tauI stay finite;
			// int_err is also held at zero when prevTauI is zero.
			if( prevTauI == 0 )
				cData.tauI = 1.0f;
			else
				cData.tauI = prevTauI;

			cData.tauD = prevTauD;

			// In the independent form tauI and tauD act as gains, so they get the same span
			// scaling as kc.
			if( pidForm == PidForms.INDEPENDENT )
			{
				cData.tauI = cData.tauI * (float)( ( myPID.PVMax - myPID.PVMin ) / ( myPID.COMax - myPID.COMin ) );
				cData.tauD = cData.tauD * (float)( ( myPID.PVMax - myPID.PVMin ) / ( myPID.COMax - myPID.COMin ) );
			}

			cData.alpha = prevAlpha;
			cData.ControlAction = cData.kc / Math.Abs( cData.kc );
			cData.thisCO = thisCO;
			cData.CLastPV = thisPV;
			cData.CLastCO = thisCO;
			cData.PonE = myPID.CurrentController.propOn == ON_EM.On_ERROR;
			cData.DonE = myPID.CurrentController.derivOn == ON_EM.On_ERROR;
			// Seeds the discrete history at steady state so that the first output starts from it.
			if( discrete )
			{
				cData.dCoefs = dCoefs;
				cData.LastFilterCO = thisCO;
				cData.CLastLastPV = thisPV;
			}

			// The bias makes the first CO equal 50 % at steady state. With proportional on error
			// the initial error is 0, so bias = CO. Otherwise the proportional term is −kc × PV,
			// so for kc 2 the bias is 50 + 2 × 50 = 150, and 150 − 100 gives 50.
			if( myPID.CurrentController.propOn == ON_EM.On_ERROR )
				cData.bias = thisCO;
			else if( pidForm == PidForms.INTERACTING )
			{
				// The interacting bias uses the factor (1 + tauD/tauI) that cf_PIDInteracting
				// applies to its proportional term; LastFilterCO is seeded with the matching
				// steady filtered part for the parallel form.
				cData.bias = thisCO + thisPV * cData.kc * (float)( 1f + cData.tauD / cData.tauI );
				if( filterForm == FilterForms.PARALLEL )
					cData.LastFilterCO = -thisPV * cData.kc * cData.tauD / cData.tauI;
			}
			else
				cData.bias = thisCO + thisPV * cData.kc;

			long logCount2 = 0;
			long logUpper;
			// Number of consecutive in-band samples that ends the extra statistics run: 1000 for
			// integrating models, 50 otherwise.
			if( myPID.ModelOrder == ModelTypes.FOPDTint || myPID.ModelOrder == ModelTypes.FOPDTintCO )
				logUpper = 1000;
			else
				logUpper = 50;
			stepStart = x;
			DateTime lastCalcTime = x;
			
			//	Begin loop to generate simulated response
			for( int num = 1; ( num < 50 * steps && logCount2 < logUpper && ( (int)myStyle != 0 || myPID.ModelOrder == ModelTypes.FOPDTint || myPID.ModelOrder == ModelTypes.FOPDTintCO ) && CalcStats ) || num < steps; num++ )
			{
				x += timePerStep;
				// Until the deadtime has elapsed after the start, the process input stays at the
				// initial CO.
				if( logDeadTime > ( x - stepStart ) )
					temp2 = thisCO;
				else
				{
					temp2 = location;
					location = (float)q.Dequeue();
					// Linear interpolation between consecutive delayed CO values by the fractional
					// deadtime alpha.
					temp2 = ( 1 - alpha ) * temp2 + alpha * location;

					//	Add disturbance to the MV.
					if( num >= guess && disturbance )
						temp2 += 1 * cData.ControlAction;
				}

				// thisPV never changes inside the loop and stays the starting 50, so the gain
				// scales by c raised to the PV change. For example, c = 2 with lastPV 52 gives
				// four times the gain.
				float x2;
				if( c == 1 )
					x2 = inputGain;
				else
					x2 = (float)( Math.Pow( c, ( lastPV - thisPV ) ) * inputGain );

				float pvRate;
				// Integrating models move PV in proportion to the input change. Other models relax
				// toward gain × input change with time constant lag, and PV is then advanced by
				// one Euler step.
				if( myPID.ModelOrder == ModelTypes.FOPDTint || myPID.ModelOrder == ModelTypes.FOPDTintCO )
					pvRate = x2 / seconds( logLag ) * ( temp2 - thisCO );
				else
					pvRate = ( x2 * ( temp2 - thisCO ) - ( lastPV - thisPV ) ) / seconds( logLag );
				currentThisPV = lastPV + pvRate * seconds( timePerStep );
				float noised;
				// r.Next(-100, 100) returns −100 to 99, so the noise ranges from −noise to 0.99 ×
				// noise in steps of noise/100.
				if( noise != 0.0 )
					noised = currentThisPV + noise * Convert.ToSingle( r.Next( -100, 100 ) ) / 100f;
				else
					noised = currentThisPV;

				float combination = setPoint - noised;
				cData.err = combination;
				
				// The controller runs only once simulated time passes next, every simTStep;
				// between runs CO holds. t is the actual time since the last run, and the integral
				// is a rectangle sum over it.
				if( x > next )
				{
					float t = seconds( x - lastCalcTime );
					
					if( prevTauI == 0 )
						int_err = 0;
					else
						int_err += combination * t;

					cData.eSum = int_err;
					cData.thisPV = noised;
					cData.tSample = t;
					
					//	perform controller calculations
					controllerCalculation( ref cData );

					// CO is clamped to the 0 to 100 % range before it is recorded or fed back.
					if( cData.thisCO > 100 )
						cData.thisCO = 100;
					else if( cData.thisCO < 0 )
						cData.thisCO = 0;

					valveTravel = valveTravel + Math.Abs( cData.thisCO - cData.CLastCO );
					lastCalcTime = x;
					cData.CLastCO = cData.thisCO;
					cData.CLastPV = noised;
					errLast = combination;
					cData.lastErr = errLast;
					next += simTStep;
				}
				
				// Enqueued every iteration, held values included, so the delay line advances once
				// per step.
				q.Enqueue( cData.thisCO );

				if( CalcStats )
				{
					// State 1 tracks the first peak above setpoint after the step and moves to
					// state 2 once PV stops rising. State 2 tracks the second peak (decay), and
					// state 3 stops tracking.
					if( peakState == 1 )
					{
						if( currentThisPV > lastPV && currentThisPV >= setPoint && num >= guess )
						{
							peak = currentThisPV - setPoint;
							theseStats.PeakTime = x - outputTag.TimeStamp[ guess ];
						}
						else if( peak > 0f )
							peakState = 2;
					}
					else if( peakState == 2 )
					{
						if( currentThisPV > lastPV && currentThisPV > setPoint )
							decay = currentThisPV - setPoint;
						else if( decay > 0 )
							peakState = 3;
					}

					// Rise time is measured to the first PV sample above setpoint, from the
					// timestamp at index guess.
					if( currentThisPV > setPoint && theseStats.RiseTime == TimeSpan.MinValue )
						theseStats.RiseTime = x - outputTag.TimeStamp[ guess ];

					float diff = Math.Abs( currentThisPV - setPoint );

					// The inner if owns the else. A deviation above 5 % of the step size (setpoint
					// − 50) updates SettlingTime and resets the in-band count; otherwise the count
					// grows. P-only on a non-integrating model is skipped entirely.
					if( myStyle != ControlStyle.CTRLS_PONLY || myPID.ModelOrder == ModelTypes.FOPDTint || myPID.ModelOrder == ModelTypes.FOPDTintCO )
					if( diff / ( setPoint - thisPV ) > 0.05 )
					{
						theseStats.SettlingTime = x - stepStart;
						logCount2 = 0;
					}
					else
						logCount2++;

					// IAE and ITAE are in percent × data time units, and ITAE weights each sample
					// by the time since the start.
					theseStats.IAE = theseStats.IAE + (float)( Math.Abs( setPoint - currentThisPV ) * seconds( timePerStep ) );
					theseStats.ITAE = theseStats.ITAE + (float)( Math.Abs( setPoint - currentThisPV ) * seconds( timePerStep ) * seconds( x - stepStart ) );
				}

				// Iterations past steps only refine the statistics and add no plotted points.
				if( num < steps )
				{
					outputTag.AddPoint( cData.thisCO * cGain + cOffs, x );
					measuredTag.AddPoint( noised * pGain + pOffs, x );
					setPointTag.AddPoint( setPoint * pGain + pOffs, x );
				}
				
				lastPV = currentThisPV;
				
				// Once the step index is reached the target applies, and the next queued change is
				// loaded. When the queue is empty, 50 × steps + 1 pushes the next change past any
				// iteration.
				if( num >= nextSet && !disturbance )
				{
					setPoint	= setPointStep;

					if( chgQueue.Count != 0 )
					{
						c0 = chgQueue.Dequeue();
						nextSet = c0.timeStep;
						setPointStep = c0.newSetPoint;
						c0 = null;
					}
					else nextSet = steps * 50 + 1;
				}
			}

			if( CalcStats )
			{
				if( peak != 0.0 )
				{
					// Overshoot is the first peak as a percent of the step size; decay ratio is
					// the second peak divided by the first.
					theseStats.PercentOvershoot = peak * 100.0f / ( setPoint - thisPV );

					if( decay != 0.0 )
					{
						theseStats.DecayRatio = decay / peak;
					}
				}
				
				theseStats.TMax = makeTime( seconds( timePerStep ) * (float)( 50 * steps - 1 ) );

				// Valve travel is total CO movement per time unit, converted to percent per hour:
				// ×3 600 000 for mSec, ×3600 for Sec, ×60 for Min, and unchanged for Hr.
				theseStats.ValveTravel = (float)( valveTravel / seconds( x - stepStart ) );
				if( myPID.DataTimeUnits == Enums.Modeling.TimeUnits.mSec )
					theseStats.ValveTravel *= 3600000f;
				else if ( myPID.DataTimeUnits == Enums.Modeling.TimeUnits.Sec )
					theseStats.ValveTravel *= 3600f;
				else if ( myPID.DataTimeUnits == Enums.Modeling.TimeUnits.Min )
					theseStats.ValveTravel *= 60f;

				stats[whichStyle] = theseStats;
			}

			myProcess.coResult = outputTag;
			myProcess.pvResult = measuredTag;
			myProcess.spResult = setPointTag;
		}

		#region ControlStyles

		/// <summary>
		/// Evaluates the eight-term difference equation. CLastCO, CLastPV and lastErr still hold
		/// last run's values here because the caller updates them after return. Shifting them into
		/// the "last last" fields therefore gives terms from two runs back on the next call.
		/// </summary>
		private void cf_Discrete( ref ControllerData d )
		{
			d.thisCO = d.dCoefs[0] * d.err + d.dCoefs[1] * d.thisPV + d.dCoefs[2] * d.CLastCO + d.dCoefs[3] * d.lastErr 
				+ d.dCoefs[4] * d.CLastPV + d.dCoefs[5] * d.LastFilterCO + d.dCoefs[6] * d.lastlastErr + d.dCoefs[7] * d.CLastLastPV;

			d.CLastLastPV = d.CLastPV;
			d.lastlastErr = d.lastErr;
			d.LastFilterCO = d.CLastCO;
		}

		/// <summary>
		/// PonE selects proportional on error; otherwise the proportional term acts on −PV, and
		/// bias supplies the steady offset.
		/// </summary>
		private void cf_POnly( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			d.thisCO = d.bias + d.kc * ( e );
		}
		
		/// <summary>
		/// Ideal PI: the integral gain is kc/tauI on the accumulated error.
		/// </summary>
		private void cf_PIIdeal( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			d.thisCO = d.bias + d.kc * ( e ) + d.kc / d.tauI * ( d.eSum );

		}

		/// <summary>
		/// Independent PI: tauI is used directly as the integral gain, with its sign taken from
		/// ControlAction.
		/// </summary>
		private void cf_PIIndependent( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			d.thisCO = d.bias + d.kc * ( e ) + d.ControlAction * d.tauI * ( d.eSum );
		}
		/// <summary>
		/// DonE differentiates the error; otherwise it uses the PV drop between runs, and the
		/// difference is divided by tSample to give a rate.
		/// </summary>
		private void cf_PIDIndependent( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			d.thisCO = d.bias + d.kc * ( e ) + d.ControlAction * ( d.tauI * d.eSum + d.tauD * ( de ) / d.tSample );
		}
		/// <summary>
		/// Interacting PID: the series form expands to a proportional gain of kc(1 + tauD/tauI).
		/// </summary>
		private void cf_PIDInteracting( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			d.thisCO = d.bias + d.kc * ( 1 + d.tauD / d.tauI ) * ( e ) + d.kc / d.tauI * ( d.eSum ) + d.kc * d.tauD * ( de ) / d.tSample;
		}
		/// <summary>
		/// Ideal PID: kc multiplies each of the proportional, integral and derivative terms.
		/// </summary>
		private void cf_PIDIdeal( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			d.thisCO = d.bias + d.kc * e + d.kc / d.tauI * ( d.eSum ) + d.kc * d.tauD * ( de ) / d.tSample;
		}
		/// <summary>
		/// Filters the whole output with time constant alpha, without multiplying by tauD: CO =
		/// (raw + alpha·lastCO/Ts) / (1 + alpha/Ts). With alpha = Ts that is the mean of raw and
		/// last CO.
		/// </summary>
		private void cf_PIDfIndependent( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			d.thisCO = d.bias + d.kc * ( e ) + d.ControlAction * ( d.tauI * ( d.eSum ) + d.tauD * ( de ) / d.tSample );
			d.thisCO = d.thisCO + d.alpha * d.CLastCO / d.tSample;
			d.thisCO = 1 / ( 1 + d.alpha / d.tSample ) * d.thisCO;
		}
		/// <summary>
		/// Only the derivative and the extra interacting proportional part pass the filter, with
		/// time constant alpha·tauD. LastFilterCO keeps that filtered part for the next run.
		/// </summary>
		private void cf_PIDfParallelInteracting( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			float temp = d.kc * d.tauD / d.tauI * e + d.kc * d.tauD * de / d.tSample;
			
			temp += d.alpha * d.tauD * d.LastFilterCO / d.tSample;
			temp *= 1 / ( 1 + d.alpha * d.tauD / d.tSample );
			d.LastFilterCO = temp;
			d.thisCO = temp + d.bias + d.kc * e + d.kc / d.tauI * ( d.eSum );
		}
		/// <summary>
		/// The whole interacting output is filtered toward the last CO with time constant
		/// alpha·tauD.
		/// </summary>
		private void cf_PIDfInteracting( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			float temp = d.bias + d.kc * ( 1 + d.tauD / d.tauI ) * e + d.kc / d.tauI * ( d.eSum ) + d.kc * d.tauD * ( de ) / d.tSample;
			
			temp += d.alpha * d.tauD * d.CLastCO / d.tSample ;
			d.thisCO = 1 / ( 1 + d.alpha * d.tauD / d.tSample ) * temp;
		}
		private void cf_PIDfParallelIdeal( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;
			
			float temp = d.kc * d.tauD * de / d.tSample;
			
			temp += d.alpha * d.tauD * d.LastFilterCO / d.tSample;
			temp *= 1 / ( 1 + d.alpha * d.tauD / d.tSample );
			d.LastFilterCO = temp;
			d.thisCO = temp + d.bias + d.kc * e + d.kc / d.tauI * ( d.eSum );
		}
		/// <summary>
		/// The whole ideal output is filtered toward the last CO with time constant alpha·tauD.
		/// </summary>
		private void cf_PIDfIdeal( ref ControllerData d )
		{
			float e;

			if( d.PonE )
				e = d.err;
			else
				e = -d.thisPV;

			float de;

			if( d.DonE )
				de = d.err - d.lastErr;
			else
				de = d.CLastPV - d.thisPV;

			float temp = d.bias + d.kc * e + d.kc / d.tauI * ( d.eSum ) + d.kc * d.tauD * de / d.tSample;
			
			temp += d.alpha * d.tauD * d.CLastCO / d.tSample;
			d.thisCO = 1 / ( 1 + d.alpha * d.tauD / d.tSample ) * temp;
		}

		/// <summary>
		/// Incremental form: each run adds a change to the last CO, so bias is not used. The
		/// derivative is a second difference of error passed through a first-order filter with pole
		/// a = n/(n + Ts), where n = tauD/alpha. The current and previous filtered rates are then
		/// combined as (3·rate − prevRate)/2.
		/// </summary>
		private void cf_QuavitoVelocityForm( ref ControllerData d )
		{
			float n = d.tauD / d.alpha;
			float a = n / ( n + d.tSample );
			float b = d.tauD / d.tSample * ( 1 - a );
			float rate = b * ( d.err - 2 * d.prev_error + d.prevprev_error ) + a * d.prevRate;

			d.thisCO = d.CLastCO + d.kc * ( ( 1 + d.tauD / d.tauI ) * ( d.err - d.prev_error ) 
				+ d.err * d.tSample / d.tauI +  .5f * ( 3 * rate - d.prevRate ) );

			d.prevRate = rate;
			d.prevprev_error = d.prev_error;
			d.prev_error = d.err;
			d.lastlastPV = d.CLastPV;
		}
		#endregion

		/// <summary>
		/// Chooses the palette that Draw applies on its next call.
		/// </summary>
		public DisplayStyles DisplayStyle
		{
			get { return dStyle; }
			set { dStyle = value; }
		}
	}
}
