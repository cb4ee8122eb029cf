using JalsaLia;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public class ControllerPerformance : System.Windows.Forms.UserControl, IStatsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ControllerPerformance()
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

            CalculateRDI(Live.PV);
        }

        private void CalculateRDI(DataTag _pvTag)
        {
            if (_pvTag != null)
            {
                relativeDampingIndex1.setDataTags(_pvTag, strTimeUnits);
            }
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
                return "Controller Performance";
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
            this.relativeDampingIndex1 = new JalsaLia.RelativeDampingIndex();
            this.SuspendLayout();
            // 
            // relativeDampingIndex1
            // 
            this.relativeDampingIndex1.Location = new System.Drawing.Point(20, 18);
            this.relativeDampingIndex1.Name = "relativeDampingIndex1";
            this.relativeDampingIndex1.Size = new System.Drawing.Size(281, 83);
            this.relativeDampingIndex1.TabIndex = 1;
            // 
            // ControllerPerformance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.relativeDampingIndex1);
            this.Name = "ControllerPerformance";
            this.Size = new System.Drawing.Size(924, 440);
            this.ResumeLayout(false);

        }

        #endregion
        private TunerCommBase.ConfigData _Config;
        private TunerCommBase.StaticData _Static;
        private string strTimeUnits;
        private RelativeDampingIndex relativeDampingIndex1;
    }
}
