/*
 * A WinForms control that takes a process variable series, autocorrelates it and refits a
 * second-order model up to 20 times through mFit_Statistics to get a damping factor, then rates
 * that factor against a benchmark range as too slow, OK or too fast. setDataTags is the entry
 * point: it copies values and timestamps, rescales timestamps unless they are marked "DateTime",
 * reads the benchmarks from the checked radio button, then fits and rates. The damping factor, the
 * time array and the two benchmarks are fields shared by these steps. The radio buttons and the OK
 * button re-read the benchmarks and redo only the rating, reusing the last fitted factor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using JalsaLia.UIElements;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
    /// <summary>
    /// Summary description for RelativeDampingIndex.
    /// </summary>
    public class RelativeDampingIndex : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Tells BuildGoodDateTime what unit each timestamp's numeric value counts in; set from the
        /// unit string passed to setDataTags.
        /// </summary>
        public enum TimeUnits { Miliseconds, Seconds, Minutes, Hours };
        private TimeUnits _timeUnit = TimeUnits.Seconds;
		/// <summary>
		/// The fitted damping factor, read by CalculateRDI. CalculateDampingIndex resets it to 0,
		/// then each refit overwrites it, so it holds the last fit's value.
		/// </summary>
		private double xi_act;
        private double[] PVArray;
        private DataTag _myPVTag;
        private DateTime[] myTimeArray;
        /// <summary>
        /// Starts true and turns false only when setDataTags receives "DateTime".
        /// </summary>
        private bool bFloatTime = true;
        /// <summary>
        /// Upper end of the chosen range; CalculateRDI uses it as the denominator's reference, so
        /// factors above it rate as too slow.
        /// </summary>
        private double RDI_SlowBenchmark;
        /// <summary>
        /// Lower end of the chosen range; factors below it rate as too fast.
        /// </summary>
        private double RDI_FastBenchmark;
        private Label label1;
        private Label label2;
        private TextBox txt_DampingIndex;
        private GroupBox gb_Range;
        private TextBox txt_INT_Loose_UR;
        private TextBox txt_INT_Loose_LR;
        private TextBox txt_INT_Tight_UR;
        private TextBox txt_INT_Tight_LR;
        private TextBox txt_SR_Loose_UR;
        private TextBox txt_SR_Loose_LR;
        private Label label4;
        private Label label3;
        private TextBox txt_SR_Tight_UR;
        private TextBox txt_SR_Tight_LR;
        private RadioButton rb_Custom;
        private RadioButton rb_INT_Loose;
        private RadioButton rb_INT_Tight;
        private RadioButton rb_SR_Loose;
        private RadioButton rb_SR_Tight;
        private LinkLabel btn_WhatisControllerSpeedRange;
        private LinkLabel btn_WhatisPVDampingIndex;
        private GroupBox gb_RDI;
        private TextBox txt_RDI;
        private Label label5;
        private numericTextBox txt_Custom_UR;
        private numericTextBox txt_Custom_LR;
        private Label lbl_TooFast;
        private Label lbl_OK;
        private Label lbl_TooSlow;
        private Button btn_ReCalcRDI;
        private TextBox txt_TestOuput;
        private ThreePositionHorizontalGuage threePositionHorizontalGuage1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RelativeDampingIndex()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        /// <summary>
        /// Exceptions propagate to the caller: Convert throws on entries it cannot convert, and
        /// CalculateDampingIndex throws on noise-like or invalid data.
        /// </summary>
        public void setDataTags(DataTag ProcessVariable, String strTimeUnits)
        {
            // -1 marks the damping as not yet computed for this data.
            xi_act = -1;
            _myPVTag = ProcessVariable;
            PVArray = new double[ProcessVariable.data.Count];
            myTimeArray = new DateTime[ProcessVariable.data.Count];

            // TimeStamp must have at least as many entries as data.
            for (int i = 0 ; i < ProcessVariable.data.Count; i++)
            {
                PVArray[i] =  Convert.ToDouble(ProcessVariable.data[i]);
                myTimeArray[i] =  Convert.ToDateTime(ProcessVariable.TimeStamp[i]);
            }
            // The string "DateTime" keeps the stamps as recorded; any other value rescales them
            // through BuildGoodDateTime.
            if (strTimeUnits != "DateTime")
            {
                #region Set _timeunit using enumeration
                switch (strTimeUnits)
                {
                    case "ms":
                        _timeUnit = TimeUnits.Miliseconds;
                        break;
                    case "secs":
                        _timeUnit = TimeUnits.Seconds;
                        break;
                    case "mins":
                        _timeUnit = TimeUnits.Minutes;
                        break;
                    case "hrs":
                        _timeUnit = TimeUnits.Hours;
                        break;
                    // An unrecognised unit leaves the previous _timeUnit, which starts as Seconds.
                    default:
                        break;
                }
                #endregion
                // myTimeArray is passed in, and the method also writes it through
                // this.myTimeArray, so the converted times replace the copied stamps in place.
                BuildGoodDateTime(myTimeArray);
            }
            else
            {
                bFloatTime = false;
            }

            // Benchmarks must be read before the fit, because CalculateDampingIndex ends by
            // calling CalculateRDI.
            SetRDIBenchmarks();
            CalculateDampingIndex();
        }
        /// <summary>
        /// Reads each stamp's OLE automation value as a count in _timeUnit and adds that count to
        /// the current time. With Seconds, values 1 and 2 become Now + 1 s and Now + 2 s. Only the
        /// gaps matter downstream, through _deltaT.
        /// </summary>
        private void BuildGoodDateTime(DateTime[] myDataTime)
        {
            #region convert myDataTime to a doubles array
            double[] myDataTimeasDouble = new double[myDataTime.Length];
            float divideby = 1;

            // For milliseconds the divisor is 1/1000, which multiplies the day count.
            if (_timeUnit == TimeUnits.Miliseconds) divideby /= 1000;
            else if (_timeUnit == TimeUnits.Minutes) divideby *= 60;
            else if (_timeUnit == TimeUnits.Hours) divideby *= 3600;

            for (int i = 0; i < myDataTime.Length; i++)
            {
                // ToOADate gives days as a double. For minutes divideby is 60, so 120 becomes 2
                // minutes added to the current time.
                myDataTimeasDouble[i] = myDataTime[i].ToOADate() / divideby;
            }
            #endregion
            for (int i = 0; i < myDataTime.Length; i++)
            {
                // Each element reads DateTime.Now separately. The case picks the Add method for
                // the unit, so the scaled count is applied in that unit.
                switch (_timeUnit)
                {
                    case TimeUnits.Miliseconds:
                        this.myTimeArray[i] = DateTime.Now.AddMilliseconds(myDataTimeasDouble[i]);
                        break;
                    case TimeUnits.Seconds:
                        this.myTimeArray[i] = DateTime.Now.AddSeconds(myDataTimeasDouble[i]);
                        break;
                    case TimeUnits.Minutes:
                        this.myTimeArray[i] = DateTime.Now.AddMinutes(myDataTimeasDouble[i]);
                        break;
                    case TimeUnits.Hours:
                        this.myTimeArray[i] = DateTime.Now.AddHours(myDataTimeasDouble[i]);
                        break;
                }
            }
        }
		/// <summary>
		/// Uses only xi_act and the two benchmarks, so it can rerun after a range change without
		/// refitting. It writes txt_RDI, the three label colours and the gauge.
		/// </summary>
		private void CalculateRDI()
		{
			double RDI;
            // Positive only when xi_act lies strictly between the fast and slow benchmarks. With
            // 0.20 and 1.4: xi 0.5 gives 0.3 / 0.9 = 0.333 (OK), xi 0.1 gives -0.1 / 1.3 = -0.077
            // (too fast), xi 2 gives 1.8 / -0.6 = -3 (too slow).
            RDI = (xi_act - RDI_FastBenchmark) / (RDI_SlowBenchmark - xi_act);
			// The raw index is shown before RDI is reused as the gauge position.
			txt_RDI.Text = RDI.ToString("G4");
            // A NaN index fails both comparisons and falls through to the too-slow branch.
            if (RDI > 0)
            {
                RDI = 2;
                lbl_OK.BackColor = Color.Green;
                lbl_TooSlow.BackColor = Color.Gray;
                lbl_TooFast.BackColor = Color.Gray;
            }
            else if (RDI < 0 && RDI > -1)
            {
                RDI = 3;
                lbl_OK.BackColor = Color.Gray;
                lbl_TooSlow.BackColor = Color.Gray;
                lbl_TooFast.BackColor = Color.Red;
            }
            else
            {
                // Exactly 0 or -1 also lands here as too slow.
                RDI = 1;
                lbl_OK.BackColor = Color.Gray;
                lbl_TooSlow.BackColor = Color.Red;
                lbl_TooFast.BackColor = Color.Gray;
            }
            // Gauge positions are 1 = TOO SLOW, 2 = GOOD, 3 = TOO FAST, matching the label colours
            // set above.
            threePositionHorizontalGuage1.Value = (int)RDI;
        }
        private void SetRDIBenchmarks()
        {
            if (rb_SR_Tight.Checked)
            {
                RDI_FastBenchmark = Convert.ToDouble(txt_SR_Tight_LR.Text);
                RDI_SlowBenchmark = Convert.ToDouble(txt_SR_Tight_UR.Text);
            }
            else if (rb_SR_Loose.Checked)
            {
                RDI_FastBenchmark = Convert.ToDouble(txt_SR_Loose_LR.Text);
                RDI_SlowBenchmark = Convert.ToDouble(txt_SR_Loose_UR.Text);
            }
            else if (rb_INT_Tight.Checked)
            {
                RDI_FastBenchmark = Convert.ToDouble(txt_INT_Tight_LR.Text);
                RDI_SlowBenchmark = Convert.ToDouble(txt_INT_Tight_UR.Text);
            }
            else if (rb_INT_Loose.Checked)
            {
                RDI_FastBenchmark = Convert.ToDouble(txt_INT_Loose_LR.Text);
                RDI_SlowBenchmark = Convert.ToDouble(txt_INT_Loose_UR.Text);
            }
            else if (rb_Custom.Checked)
            {
                double customLR, customUR;
                // Both custom values must parse, or neither benchmark changes and the previous
                // range stays in force.
                if (double.TryParse(txt_Custom_LR.Text, out customLR) &&
                    double.TryParse(txt_Custom_UR.Text, out customUR))
                {
                    RDI_FastBenchmark = customLR;
                    RDI_SlowBenchmark = customUR;
                }
            }
        }
		/// <summary>
		/// Runs the autocorrelation, then a loop of second-order fits whose lag window comes from
		/// the previous fit's time constant. It shows the final factor and a per-fit log, then
		/// rates it.
		/// </summary>
		private void CalculateDampingIndex()
		{
            mFit_Statistics fStat = new mFit_Statistics();
			xi_act = 0;
            double Gain, TauN;

            // A window argument of 0 requests every lag, so the result has one entry per sample.
            double[] MyAutoCorrelation = AutoCorrelation(PVArray, 0);
            // LET'S MAKE SURE WE HAVE VALID AUTO-CORRELATION DATA
            if (Double.IsNaN(MyAutoCorrelation[0]))
            {
                throw new Exception("Cannot Calculate Damping Index");
            }
            // Create a time data set to go with the PV data
            double[] _TimeArray = new double[MyAutoCorrelation.Length];
            // Lag 0 gets 0 and every later entry 1. This array goes to the fit together with the
            // converted timestamps.
            _TimeArray[0] = 0;
            for (int i = 1; i < _TimeArray.Length; i++)
            {
                _TimeArray[i] = 1;
            }
            // PROGRAM IDIOT-CHECK
            if (MyAutoCorrelation[0] < 0.5) throw new Exception("PV Data Just Noise");
            // Spacing is taken from the first two timestamps only, so at least two samples are
            // required.
            double _deltaT = myTimeArray[1].Subtract(myTimeArray[0]).TotalSeconds;
            ArrayList MyList = new ArrayList();
            // The first fit uses half the lag range, e.g. 200 lags start at 99.
            int _startpos = MyAutoCorrelation.Length / 2 - 1;
            // -1 matches no real window, so the first pass always fits.
            int _lastpos = -1;
            // At most 20 refits, ending early once the window stops changing.
            for (int i = 0; i < 20; i++)
            {
                // Make sure we're not stuck in an endless loop
                if (_startpos == _lastpos) break;
                else _lastpos = _startpos;
                // Fit a 2nd order model
                fStat.GetSecondOrderModel(MyAutoCorrelation, _TimeArray,
                                            myTimeArray, 0,
                                            _startpos, out Gain,
                                            out TauN, out xi_act);
                // The next window is ten time constants in samples, e.g. TauN 3 s with 0.5 s
                // spacing gives 60. The log line records it before clamping.
                _startpos = (int)(10 * (TauN / _deltaT));
                MyList.Add("My Model Fit #" + i.ToString() +
                    " =  Gain = " + Gain + " Squiggle = " + xi_act +
                    " TauN = " + TauN + " with a window size of " + _startpos + " samples");

                // Clamped to 11 .. Length - 1 so the next fit stays inside the autocorrelation
                // array.
                if (_startpos < 11)
                    _startpos = 11;
                else if (_startpos >= MyAutoCorrelation.Length)
                    _startpos = MyAutoCorrelation.Length - 1;
            }
            // Shows the value from the last pass, whether the loop stopped early or ran all 20
            // times.
            txt_DampingIndex.Text = xi_act.ToString("G4");
            // Each call clears the log first, so it lists only the current data's fits.
            txt_TestOuput.Clear();
            foreach (string str in MyList)
            {
                txt_TestOuput.Text += str + System.Environment.NewLine;
            }

            // The benchmarks must already be set, which setDataTags does before calling this
            // method.
            CalculateRDI();
		}
        /// <summary>
        /// Returns lags 0..WindowSize, each the lag sum divided by (N - k) and the population
        /// variance, so lag 0 is 1 whenever the variance is nonzero. A MaxWindowSize below 1 means
        /// all lags, e.g. N = 100 gives 100 values. Empty input returns an empty array, and a
        /// constant signal gives NaN from 0/0.
        /// </summary>
        private static double[] AutoCorrelation(double[] inputData, long MaxWindowSize)
        {
		try
		{
            // Set the upper sample # limit of autocorrelation
            long MaximumSampleLimit = inputData.Length;
            long WindowSize;
            // Callers here pass 0, so the whole series is used. A request larger than N - 1 is
            // capped to N - 1.
            if (MaxWindowSize < 1)
            {
                WindowSize = MaximumSampleLimit - 1;
            }
            else
            {
                if (MaxWindowSize > MaximumSampleLimit - 1)
                    WindowSize = (MaximumSampleLimit - 1);
                else
                    WindowSize = MaxWindowSize;
            }
            double[] Answer = new double[(WindowSize) + 1];

            //First we need to see how far off we are from the zero mean line
            //Start by calculating the mean of the entire ydata set

            double mean = 0;
            long i;
            for (i = 0; i < MaximumSampleLimit; i++)
                mean += inputData[i];
            // The mean of the whole series is removed from both factors of every lag product.
            mean = mean / (MaximumSampleLimit);

            double VarianceHat = 0;
            for (i = 0; i < MaximumSampleLimit; i++)
                VarianceHat += Math.Pow(inputData[i] - mean, 2);
            // Divides by N, not N - 1, giving the population variance.
            VarianceHat = VarianceHat / MaximumSampleLimit;

            for (int k = 0; k <= WindowSize; k++)
            {
                double lagProductSum = 0;
                for (int nn = 0; nn < MaximumSampleLimit - k; nn++)
                    lagProductSum += (inputData[nn] - mean) * (inputData[nn + k] - mean);
                // Lag k sums only N - k products, so the highest lags rest on few samples. With N
                // = 4 and k = 3, one product divided by the variance gives the value.
                Answer[k] = (lagProductSum / ((MaximumSampleLimit - k) * VarianceHat));

            }
            return Answer;
		}
            catch (System.Exception  Exp)
		{
			// Any failure is rethrown with the original kept as InnerException.
			throw new System.Exception("AutoCorrelation Failed", Exp);
		}
             }

        /// <summary>
        /// CheckedChanged fires for the button losing its check as well, so a switch runs this
        /// twice.
        /// </summary>
        private void UpdateRDIBenchmarks(object sender, EventArgs e)
        {
            // Only the currently checked button is read, so the duplicate run from the unchecked
            // button produces the same result.
            SetRDIBenchmarks();
            CalculateRDI();
        }
        /// <summary>
        /// Typing in the custom boxes starts no recalculation; this button applies the new range
        /// without refitting.
        /// </summary>
        private void btn_ReCalcRDI_Click(object sender, EventArgs e)
        {
            SetRDIBenchmarks();
            CalculateRDI();
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);

        }

        /// <summary>
        /// The preset ranges live in the read-only boxes as text, with Self-Regulating Tight (0.20
        /// to 1.4) checked. The CheckedChanged handler is attached after Checked is set, so loading
        /// the form runs no rating.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_DampingIndex = new System.Windows.Forms.TextBox();
            this.gb_Range = new System.Windows.Forms.GroupBox();
            this.btn_ReCalcRDI = new System.Windows.Forms.Button();
            this.txt_Custom_UR = new JalsaLia.numericTextBox();
            this.txt_Custom_LR = new JalsaLia.numericTextBox();
            this.txt_INT_Loose_UR = new System.Windows.Forms.TextBox();
            this.txt_INT_Loose_LR = new System.Windows.Forms.TextBox();
            this.txt_INT_Tight_UR = new System.Windows.Forms.TextBox();
            this.txt_INT_Tight_LR = new System.Windows.Forms.TextBox();
            this.txt_SR_Loose_UR = new System.Windows.Forms.TextBox();
            this.txt_SR_Loose_LR = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_SR_Tight_UR = new System.Windows.Forms.TextBox();
            this.txt_SR_Tight_LR = new System.Windows.Forms.TextBox();
            this.rb_Custom = new System.Windows.Forms.RadioButton();
            this.rb_INT_Loose = new System.Windows.Forms.RadioButton();
            this.rb_INT_Tight = new System.Windows.Forms.RadioButton();
            this.rb_SR_Loose = new System.Windows.Forms.RadioButton();
            this.rb_SR_Tight = new System.Windows.Forms.RadioButton();
            this.btn_WhatisControllerSpeedRange = new System.Windows.Forms.LinkLabel();
            this.btn_WhatisPVDampingIndex = new System.Windows.Forms.LinkLabel();
            this.gb_RDI = new System.Windows.Forms.GroupBox();
            this.lbl_TooFast = new System.Windows.Forms.Label();
            this.lbl_OK = new System.Windows.Forms.Label();
            this.lbl_TooSlow = new System.Windows.Forms.Label();
            this.txt_RDI = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txt_TestOuput = new System.Windows.Forms.TextBox();
            this.threePositionHorizontalGuage1 = new JalsaLia.UIElements.ThreePositionHorizontalGuage();
            this.gb_Range.SuspendLayout();
            this.gb_RDI.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 166);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Process Variable Damping Index, ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.label2.Location = new System.Drawing.Point(171, 165);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "z";
            // 
            // txt_DampingIndex
            // 
            this.txt_DampingIndex.Location = new System.Drawing.Point(218, 162);
            this.txt_DampingIndex.Name = "txt_DampingIndex";
            this.txt_DampingIndex.Size = new System.Drawing.Size(67, 20);
            this.txt_DampingIndex.TabIndex = 2;
            // 
            // gb_Range
            // 
            this.gb_Range.Controls.Add(this.btn_ReCalcRDI);
            this.gb_Range.Controls.Add(this.txt_Custom_UR);
            this.gb_Range.Controls.Add(this.txt_Custom_LR);
            this.gb_Range.Controls.Add(this.txt_INT_Loose_UR);
            this.gb_Range.Controls.Add(this.txt_INT_Loose_LR);
            this.gb_Range.Controls.Add(this.txt_INT_Tight_UR);
            this.gb_Range.Controls.Add(this.txt_INT_Tight_LR);
            this.gb_Range.Controls.Add(this.txt_SR_Loose_UR);
            this.gb_Range.Controls.Add(this.txt_SR_Loose_LR);
            this.gb_Range.Controls.Add(this.label4);
            this.gb_Range.Controls.Add(this.label3);
            this.gb_Range.Controls.Add(this.txt_SR_Tight_UR);
            this.gb_Range.Controls.Add(this.txt_SR_Tight_LR);
            this.gb_Range.Controls.Add(this.rb_Custom);
            this.gb_Range.Controls.Add(this.rb_INT_Loose);
            this.gb_Range.Controls.Add(this.rb_INT_Tight);
            this.gb_Range.Controls.Add(this.rb_SR_Loose);
            this.gb_Range.Controls.Add(this.rb_SR_Tight);
            this.gb_Range.Controls.Add(this.btn_WhatisControllerSpeedRange);
            this.gb_Range.Location = new System.Drawing.Point(7, 214);
            this.gb_Range.Name = "gb_Range";
            this.gb_Range.Size = new System.Drawing.Size(414, 168);
            this.gb_Range.TabIndex = 3;
            this.gb_Range.TabStop = false;
            this.gb_Range.Text = "Set Controller Speed Range";
            // 
            // btn_ReCalcRDI
            // 
            this.btn_ReCalcRDI.Location = new System.Drawing.Point(377, 138);
            this.btn_ReCalcRDI.Name = "btn_ReCalcRDI";
            this.btn_ReCalcRDI.Size = new System.Drawing.Size(30, 24);
            this.btn_ReCalcRDI.TabIndex = 22;
            this.btn_ReCalcRDI.Text = "OK";
            this.btn_ReCalcRDI.UseVisualStyleBackColor = true;
            this.btn_ReCalcRDI.Click += new System.EventHandler(this.btn_ReCalcRDI_Click);
            // 
            // txt_Custom_UR
            // 
            this.txt_Custom_UR.AllowSpace = false;
            this.txt_Custom_UR.Location = new System.Drawing.Point(301, 140);
            this.txt_Custom_UR.Name = "txt_Custom_UR";
            this.txt_Custom_UR.Size = new System.Drawing.Size(67, 20);
            this.txt_Custom_UR.TabIndex = 21;
            // 
            // txt_Custom_LR
            // 
            this.txt_Custom_LR.AllowSpace = false;
            this.txt_Custom_LR.Location = new System.Drawing.Point(208, 140);
            this.txt_Custom_LR.Name = "txt_Custom_LR";
            this.txt_Custom_LR.Size = new System.Drawing.Size(67, 20);
            this.txt_Custom_LR.TabIndex = 20;
            // 
            // txt_INT_Loose_UR
            // 
            this.txt_INT_Loose_UR.Location = new System.Drawing.Point(301, 113);
            this.txt_INT_Loose_UR.Name = "txt_INT_Loose_UR";
            this.txt_INT_Loose_UR.ReadOnly = true;
            this.txt_INT_Loose_UR.Size = new System.Drawing.Size(67, 20);
            this.txt_INT_Loose_UR.TabIndex = 19;
            this.txt_INT_Loose_UR.Text = "0.60";
            this.txt_INT_Loose_UR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_INT_Loose_LR
            // 
            this.txt_INT_Loose_LR.Location = new System.Drawing.Point(208, 113);
            this.txt_INT_Loose_LR.Name = "txt_INT_Loose_LR";
            this.txt_INT_Loose_LR.ReadOnly = true;
            this.txt_INT_Loose_LR.Size = new System.Drawing.Size(67, 20);
            this.txt_INT_Loose_LR.TabIndex = 18;
            this.txt_INT_Loose_LR.Text = "0.25";
            this.txt_INT_Loose_LR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_INT_Tight_UR
            // 
            this.txt_INT_Tight_UR.Location = new System.Drawing.Point(301, 87);
            this.txt_INT_Tight_UR.Name = "txt_INT_Tight_UR";
            this.txt_INT_Tight_UR.ReadOnly = true;
            this.txt_INT_Tight_UR.Size = new System.Drawing.Size(67, 20);
            this.txt_INT_Tight_UR.TabIndex = 17;
            this.txt_INT_Tight_UR.Text = "0.50";
            this.txt_INT_Tight_UR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_INT_Tight_LR
            // 
            this.txt_INT_Tight_LR.Location = new System.Drawing.Point(208, 87);
            this.txt_INT_Tight_LR.Name = "txt_INT_Tight_LR";
            this.txt_INT_Tight_LR.ReadOnly = true;
            this.txt_INT_Tight_LR.Size = new System.Drawing.Size(67, 20);
            this.txt_INT_Tight_LR.TabIndex = 16;
            this.txt_INT_Tight_LR.Text = "0.30";
            this.txt_INT_Tight_LR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_SR_Loose_UR
            // 
            this.txt_SR_Loose_UR.Location = new System.Drawing.Point(301, 61);
            this.txt_SR_Loose_UR.Name = "txt_SR_Loose_UR";
            this.txt_SR_Loose_UR.ReadOnly = true;
            this.txt_SR_Loose_UR.Size = new System.Drawing.Size(67, 20);
            this.txt_SR_Loose_UR.TabIndex = 15;
            this.txt_SR_Loose_UR.Text = "1.5";
            this.txt_SR_Loose_UR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_SR_Loose_LR
            // 
            this.txt_SR_Loose_LR.Location = new System.Drawing.Point(208, 61);
            this.txt_SR_Loose_LR.Name = "txt_SR_Loose_LR";
            this.txt_SR_Loose_LR.ReadOnly = true;
            this.txt_SR_Loose_LR.Size = new System.Drawing.Size(67, 20);
            this.txt_SR_Loose_LR.TabIndex = 14;
            this.txt_SR_Loose_LR.Text = "0.15";
            this.txt_SR_Loose_LR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(298, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Upper Range";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(208, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Lower Range";
            // 
            // txt_SR_Tight_UR
            // 
            this.txt_SR_Tight_UR.Location = new System.Drawing.Point(302, 35);
            this.txt_SR_Tight_UR.Name = "txt_SR_Tight_UR";
            this.txt_SR_Tight_UR.ReadOnly = true;
            this.txt_SR_Tight_UR.Size = new System.Drawing.Size(67, 20);
            this.txt_SR_Tight_UR.TabIndex = 11;
            this.txt_SR_Tight_UR.Text = "1.4";
            this.txt_SR_Tight_UR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_SR_Tight_LR
            // 
            this.txt_SR_Tight_LR.Location = new System.Drawing.Point(209, 35);
            this.txt_SR_Tight_LR.Name = "txt_SR_Tight_LR";
            this.txt_SR_Tight_LR.ReadOnly = true;
            this.txt_SR_Tight_LR.Size = new System.Drawing.Size(67, 20);
            this.txt_SR_Tight_LR.TabIndex = 10;
            this.txt_SR_Tight_LR.Text = "0.20";
            this.txt_SR_Tight_LR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rb_Custom
            // 
            this.rb_Custom.AutoSize = true;
            this.rb_Custom.Location = new System.Drawing.Point(14, 140);
            this.rb_Custom.Name = "rb_Custom";
            this.rb_Custom.Size = new System.Drawing.Size(95, 17);
            this.rb_Custom.TabIndex = 9;
            this.rb_Custom.Text = "Custom Range";
            this.rb_Custom.UseVisualStyleBackColor = true;
            this.rb_Custom.CheckedChanged += new System.EventHandler(this.UpdateRDIBenchmarks);
            // 
            // rb_INT_Loose
            // 
            this.rb_INT_Loose.AutoSize = true;
            this.rb_INT_Loose.Location = new System.Drawing.Point(14, 114);
            this.rb_INT_Loose.Name = "rb_INT_Loose";
            this.rb_INT_Loose.Size = new System.Drawing.Size(154, 17);
            this.rb_INT_Loose.TabIndex = 8;
            this.rb_INT_Loose.Text = "Integrating Process - Loose";
            this.rb_INT_Loose.UseVisualStyleBackColor = true;
            this.rb_INT_Loose.CheckedChanged += new System.EventHandler(this.UpdateRDIBenchmarks);
            // 
            // rb_INT_Tight
            // 
            this.rb_INT_Tight.AutoSize = true;
            this.rb_INT_Tight.Location = new System.Drawing.Point(13, 88);
            this.rb_INT_Tight.Name = "rb_INT_Tight";
            this.rb_INT_Tight.Size = new System.Drawing.Size(146, 17);
            this.rb_INT_Tight.TabIndex = 7;
            this.rb_INT_Tight.Text = "Integrating Process -Tight";
            this.rb_INT_Tight.UseVisualStyleBackColor = true;
            this.rb_INT_Tight.CheckedChanged += new System.EventHandler(this.UpdateRDIBenchmarks);
            // 
            // rb_SR_Loose
            // 
            this.rb_SR_Loose.AutoSize = true;
            this.rb_SR_Loose.Location = new System.Drawing.Point(13, 62);
            this.rb_SR_Loose.Name = "rb_SR_Loose";
            this.rb_SR_Loose.Size = new System.Drawing.Size(176, 17);
            this.rb_SR_Loose.TabIndex = 6;
            this.rb_SR_Loose.Text = "Self-Regulating Process - Loose";
            this.rb_SR_Loose.UseVisualStyleBackColor = true;
            this.rb_SR_Loose.CheckedChanged += new System.EventHandler(this.UpdateRDIBenchmarks);
            // 
            // rb_SR_Tight
            // 
            this.rb_SR_Tight.AutoSize = true;
            this.rb_SR_Tight.Checked = true;
            this.rb_SR_Tight.Location = new System.Drawing.Point(13, 36);
            this.rb_SR_Tight.Name = "rb_SR_Tight";
            this.rb_SR_Tight.Size = new System.Drawing.Size(171, 17);
            this.rb_SR_Tight.TabIndex = 5;
            this.rb_SR_Tight.TabStop = true;
            this.rb_SR_Tight.Text = "Self-Regulating Process - Tight";
            this.rb_SR_Tight.UseVisualStyleBackColor = true;
            this.rb_SR_Tight.CheckedChanged += new System.EventHandler(this.UpdateRDIBenchmarks);
            // 
            // btn_WhatisControllerSpeedRange
            // 
            this.btn_WhatisControllerSpeedRange.AutoSize = true;
            this.btn_WhatisControllerSpeedRange.Location = new System.Drawing.Point(154, 0);
            this.btn_WhatisControllerSpeedRange.Name = "btn_WhatisControllerSpeedRange";
            this.btn_WhatisControllerSpeedRange.Size = new System.Drawing.Size(33, 13);
            this.btn_WhatisControllerSpeedRange.TabIndex = 4;
            this.btn_WhatisControllerSpeedRange.TabStop = true;
            this.btn_WhatisControllerSpeedRange.Text = "(help)";
            // 
            // btn_WhatisPVDampingIndex
            // 
            this.btn_WhatisPVDampingIndex.AutoSize = true;
            this.btn_WhatisPVDampingIndex.Location = new System.Drawing.Point(308, 166);
            this.btn_WhatisPVDampingIndex.Name = "btn_WhatisPVDampingIndex";
            this.btn_WhatisPVDampingIndex.Size = new System.Drawing.Size(74, 13);
            this.btn_WhatisPVDampingIndex.TabIndex = 5;
            this.btn_WhatisPVDampingIndex.TabStop = true;
            this.btn_WhatisPVDampingIndex.Text = "(What is this?)";
            // 
            // gb_RDI
            // 
            this.gb_RDI.Controls.Add(this.lbl_TooFast);
            this.gb_RDI.Controls.Add(this.lbl_OK);
            this.gb_RDI.Controls.Add(this.lbl_TooSlow);
            this.gb_RDI.Controls.Add(this.txt_RDI);
            this.gb_RDI.Controls.Add(this.label5);
            this.gb_RDI.Location = new System.Drawing.Point(7, 388);
            this.gb_RDI.Name = "gb_RDI";
            this.gb_RDI.Size = new System.Drawing.Size(411, 61);
            this.gb_RDI.TabIndex = 6;
            this.gb_RDI.TabStop = false;
            this.gb_RDI.Text = "Relative Damping Index";
            // 
            // lbl_TooFast
            // 
            this.lbl_TooFast.AutoSize = true;
            this.lbl_TooFast.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_TooFast.Location = new System.Drawing.Point(354, 26);
            this.lbl_TooFast.Name = "lbl_TooFast";
            this.lbl_TooFast.Size = new System.Drawing.Size(51, 15);
            this.lbl_TooFast.TabIndex = 6;
            this.lbl_TooFast.Text = "Too Fast";
            // 
            // lbl_OK
            // 
            this.lbl_OK.AutoSize = true;
            this.lbl_OK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_OK.Location = new System.Drawing.Point(299, 26);
            this.lbl_OK.Name = "lbl_OK";
            this.lbl_OK.Size = new System.Drawing.Size(34, 15);
            this.lbl_OK.TabIndex = 5;
            this.lbl_OK.Text = "\"OK\"";
            // 
            // lbl_TooSlow
            // 
            this.lbl_TooSlow.AutoSize = true;
            this.lbl_TooSlow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_TooSlow.Location = new System.Drawing.Point(223, 26);
            this.lbl_TooSlow.Name = "lbl_TooSlow";
            this.lbl_TooSlow.Size = new System.Drawing.Size(54, 15);
            this.lbl_TooSlow.TabIndex = 4;
            this.lbl_TooSlow.Text = "Too Slow";
            // 
            // txt_RDI
            // 
            this.txt_RDI.Location = new System.Drawing.Point(148, 23);
            this.txt_RDI.Name = "txt_RDI";
            this.txt_RDI.Size = new System.Drawing.Size(67, 20);
            this.txt_RDI.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(123, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Relative Damping Index ";
            // 
            // txt_TestOuput
            // 
            this.txt_TestOuput.Location = new System.Drawing.Point(438, 163);
            this.txt_TestOuput.Multiline = true;
            this.txt_TestOuput.Name = "txt_TestOuput";
            this.txt_TestOuput.Size = new System.Drawing.Size(313, 286);
            this.txt_TestOuput.TabIndex = 7;
            // 
            // threePositionHorizontalGuage1
            // 
            this.threePositionHorizontalGuage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.threePositionHorizontalGuage1.HighValueName = "TOO FAST";
            this.threePositionHorizontalGuage1.Location = new System.Drawing.Point(0, 0);
            this.threePositionHorizontalGuage1.LowValueName = "TOO SLOW";
            this.threePositionHorizontalGuage1.MidValueName = "GOOD";
            this.threePositionHorizontalGuage1.Name = "threePositionHorizontalGuage1";
            this.threePositionHorizontalGuage1.Size = new System.Drawing.Size(771, 85);
            this.threePositionHorizontalGuage1.TabIndex = 8;
            this.threePositionHorizontalGuage1.Value = 2;
            // 
            // RelativeDampingIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.threePositionHorizontalGuage1);
            this.Controls.Add(this.txt_TestOuput);
            this.Controls.Add(this.gb_RDI);
            this.Controls.Add(this.btn_WhatisPVDampingIndex);
            this.Controls.Add(this.gb_Range);
            this.Controls.Add(this.txt_DampingIndex);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Name = "RelativeDampingIndex";
            this.Size = new System.Drawing.Size(771, 85);
            this.gb_Range.ResumeLayout(false);
            this.gb_Range.PerformLayout();
            this.gb_RDI.ResumeLayout(false);
            this.gb_RDI.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
