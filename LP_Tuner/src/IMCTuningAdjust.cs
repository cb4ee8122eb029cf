using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using JalsaLia.ControllerSpecification;

namespace LP_Tuner
{
    /// <summary>
    /// Tuning adjust panel of the Tune step for IMC controllers (AdjustType IMC). Like
    /// GenericTuningsAdjust it binds the closed-loop time constant box and slider to the pid; the pid
    /// fills the recommended IMC model (gain, time constant, dead time, response time constant) into
    /// CurrentController.RecommendedTuningInfo, which this panel shows and the tuning plate writes.
    /// </summary>
    public class IMCTuningAdjust : TunerCommBase.TuningAdjustBase
    {
        pid myPID;
        TunerCommBase.ConfigData Config;

        private GroupBox gb_Recommended;
        private TextBox txtTauC;
        private TrackBar tbTauC;
        private Label lblTauCUnits;
        private Label lblGain, lblTimeConst, lblDeadTime, lblRespTC, lblProcess;

        public override event EventHandler PleaseRedrawTrends;

        public IMCTuningAdjust()
        {
            gb_Recommended = new GroupBox { Text = "Recommended IMC Model", Location = new Point(3, 3), Size = new Size(500, 210) };
            gb_Recommended.Controls.Add(new Label { Text = "Closed Loop Time Constant", Location = new Point(8, 24), AutoSize = true });
            txtTauC = new TextBox { Location = new Point(170, 21), Width = 80 };
            lblTauCUnits = new Label { Location = new Point(255, 24), AutoSize = true };
            tbTauC = new TrackBar { Location = new Point(8, 50), Width = 480, Minimum = -20, Maximum = 40, TickFrequency = 10 };
            lblGain = AddRow("Model Gain", 110);
            lblTimeConst = AddRow("Time Constant", 132);
            lblDeadTime = AddRow("Dead Time", 154);
            lblRespTC = AddRow("Response Time Constant", 176);
            lblProcess = new Label { Location = new Point(300, 110), AutoSize = true };
            gb_Recommended.Controls.AddRange(new Control[] { txtTauC, lblTauCUnits, tbTauC, lblProcess });
            txtTauC.KeyPress += txtTauC_KeyPress;
            Controls.Add(gb_Recommended);
            Size = new Size(508, 220);
        }

        private Label AddRow(string caption, int top)
        {
            gb_Recommended.Controls.Add(new Label { Text = caption, Location = new Point(8, top), AutoSize = true });
            Label value = new Label { Location = new Point(170, top), AutoSize = true };
            gb_Recommended.Controls.Add(value);
            return value;
        }

        public override void Initialize(pid pid, object ConfigData)
        {
            this.myPID = pid;
            this.myPID.SliderPosChanged += new System.EventHandler(myPID_SliderPosChanged);
            this.Config = (TunerCommBase.ConfigData)ConfigData;

            Binding myB = new Binding("Text", myPID, "tauC", true, DataSourceUpdateMode.Never, "", "G4");
            myB.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
            myB.Parse += new ConvertEventHandler(myBinding_Parse);
            myB.Format += new ConvertEventHandler(myBinding_Format);
            // Mono's Binding constructor drops formattingEnabled (see GenericTuningsAdjust).
            myB.FormattingEnabled = true;
            this.txtTauC.DataBindings.Clear();
            this.txtTauC.DataBindings.Add(myB);

            // Mono keeps a cleared binding listening to the slider, so the old ones write SliderPos no more.
            foreach (Binding old in this.tbTauC.DataBindings)
                old.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            this.tbTauC.DataBindings.Clear();
            tbTauC.Value = 10;
            Binding myC = this.tbTauC.DataBindings.Add("Value", myPID, "SliderPos", true, DataSourceUpdateMode.OnPropertyChanged, "", "G4");
            myC.ControlUpdateMode = ControlUpdateMode.OnPropertyChanged;
            myC.Format += new ConvertEventHandler(myBinding_Format);

            if (pid.DataTimeUnits == JalsaLia.Enums.Modeling.TimeUnits.mSec)
                lblTauCUnits.Text = "(ms)";
            else if (pid.DataTimeUnits == JalsaLia.Enums.Modeling.TimeUnits.Min)
                lblTauCUnits.Text = "(min)";
            else if (pid.DataTimeUnits == JalsaLia.Enums.Modeling.TimeUnits.Hr)
                lblTauCUnits.Text = "(hrs)";
            else
                lblTauCUnits.Text = "(sec)";

            // The pid fills the recommended IMC model whenever the slider position goes through its
            // setter, so the current position is sent through it once for this controller.
            myPID.SliderPos = myPID.SliderPos;
            ShowRecommended();
        }

        private void myPID_SliderPosChanged(object sender, EventArgs e)
        {
            // The binding does not re-read tauC on its own under Mono: the box is reloaded here.
            txtTauC.DataBindings["Text"].ReadValue();
        }

        private void myBinding_Format(object sender, ConvertEventArgs e)
        {
            ShowRecommended();
            if (this.PleaseRedrawTrends != null)
                this.PleaseRedrawTrends(this, null);
        }

        private void ShowRecommended()
        {
            pid.IMCParams imc = myPID.CurrentController.RecommendedTuningInfo as pid.IMCParams;
            if (imc == null) return;
            lblGain.Text = imc.Gain.ToString("G4");
            lblTimeConst.Text = imc.TimeConst.ToString("G4");
            lblDeadTime.Text = imc.DeadTime.ToString("G4");
            lblRespTC.Text = imc.RespTC.ToString("G4");
            lblProcess.Text = imc.IntegratingProcess ? "Integrating process" : "Non-integrating process";
        }

        private void myBinding_Parse(object sender, ConvertEventArgs e)
        {
            double n;
            string tauC = e.Value.ToString();
            if (!double.TryParse(tauC, out n) || n <= 0.0)
            {
                e.Value = myPID.tauC.ToString("G4");
                MessageBox.Show("The Closed Loop Time Constant must be a numeric value greater than 0.");
            }
        }

        private void txtTauC_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                this.txtTauC.DataBindings["Text"].WriteValue();
                // Read back, the box shows tauC formatted and Format refreshes the model.
                this.txtTauC.DataBindings["Text"].ReadValue();
                // The slider's binding is not re-read either. Under Mono that read also writes the rounded
                // position back to the pid, so updates are held back for it and tauC stays as typed.
                Binding slider = this.tbTauC.DataBindings["Value"];
                slider.DataSourceUpdateMode = DataSourceUpdateMode.Never;
                slider.ReadValue();
                slider.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            }
        }

        public override void AddSaveData(XmlNode ToThisNode) { }

        public override void RestoreFromXml(XmlNode FromThisNode) { }

        /// <summary>
        /// The slot of the stats the page shows: drawResponse draws the IMC curve in slot 5 when
        /// the controller hides the PID values.
        /// </summary>
        public override int SelectedPID
        {
            get { return myPID.CurrentController.showPID ? 0 : 5; }
        }

        public override bool UserSelected
        {
            get { return false; }
        }
    }
}
