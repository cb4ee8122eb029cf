using System;
using System.Windows.Forms;
using JalsaLia;
using TunerCommBase;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public class Correlation : System.Windows.Forms.UserControl, IStatsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Correlation()
        {
            InitializeComponent();
        }

        public void LoadTags(TunerCommBase.ConfigData Config, TunerCommBase.StaticData Static, TunerCommBase.LiveData Live)
        {
            _Config = Config;
            _Static = Static;

            if (_Static.FloatTime)
            {
                switch (_Static.DataTimeUnits)
                {
                    case 0:
                        strTimeUnits = "ms";
                        break;
                    case 2:
                        strTimeUnits = "min";
                        break;
                    case 3:
                        strTimeUnits = "hr";
                        break;
                    default:
                        strTimeUnits = "sec";
                        break;
                }
            }
            else
            {
                strTimeUnits = "DateTime";
            }


            _myTags = new DataTag[] { Live.CO, Live.PV, Live.SP };

            pvIndex = 1;
            coIndex = 0;
            spIndex = 2;
            correlation1.PeString.MainTitle = "";
            correlation1.PeString.SubTitle = "Correlation Analysis";
            correlation1.myTimeUnits = strTimeUnits;
            correlation1.myTags = _myTags;

            if (pvIndex != -1)
                correlation1.Subsets.Add(_myTags[pvIndex], "" + pvIndex.ToString() + "|" + pvIndex.ToString());

            correlation1.Compute(strTimeUnits);
            correlation1.Refresh();
        }

        #region IStatsPanel Members

        public System.Windows.Forms.Control ControlReference
        {
            get
            {
                return this;
            }
        }

        public string ButtonName
        {
            get
            {
                return "Correlation";
            }
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.correlation1 = new JalsaLia.Correlation();
            this.SuspendLayout();
            // 
            // correlation1
            // 
            this.correlation1.DefaultTimeDelay = -1;
            this.correlation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correlation1.Location = new System.Drawing.Point(0, 0);
            this.correlation1.myTimeUnits = null;
            this.correlation1.Name = "correlation1";
            this.correlation1.Size = new System.Drawing.Size(753, 484);
            this.correlation1.TabIndex = 14;
            this.correlation1.Text = "correlation1";
            this.correlation1.TimeUnit = JalsaLia.Correlation.TimeUnits.Seconds;
            // 
            // Correlation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.correlation1);
            this.Name = "Correlation";
            this.Size = new System.Drawing.Size(753, 484);
            this.ResumeLayout(false);

        }

        #endregion
        private JalsaLia.DataTag[] _myTags;
        private int pvIndex;
        private int coIndex;
        private int spIndex;

        private TunerCommBase.ConfigData _Config;
        private TunerCommBase.StaticData _Static;
        private string strTimeUnits;
        private JalsaLia.Correlation correlation1;
    }
}
