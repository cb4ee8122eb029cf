using JalsaLia;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TunerCommBase;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public class GeneralInfo : System.Windows.Forms.UserControl, IStatsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public GeneralInfo()
        {
            InitializeComponent();

            VisibleChanged += this.GeneralInfo_VisibleChanged;
        }

        private void GeneralInfo_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
            }
        }

        public void LoadTags(ConfigData Config, StaticData Static, LiveData Live)
        {
            DataTag[] myTags = new DataTag[] { Live.CO, Live.PV, Live.SP };

            //Remove all previous y axes

            for (int i = Trend1.YAxes.Count - 1; i >= 0; i--)
                Trend1.YAxes.Remove(i);

            //Add in update Y Axes

            if (myTags.Length > 0)
            {
                Trend1.YAxes.Add(myTags[1], System.Drawing.Color.Black);
                Trend1.YAxes[0].Tags.Add(myTags[2], System.Drawing.Color.Blue);
                Trend1.YAxes.Add(myTags[0], System.Drawing.Color.Red);

                Trend1.PeGrid.Configure.ManualScaleControlX = Gigasoft.ProEssentials.Enums.ManualScaleControl.MinMax;
                Trend1.PeGrid.Configure.ManualMinX = myTags[0].TimeStamp[0].ToOADate();
                Trend1.PeGrid.Configure.ManualMaxX = myTags[0].TimeStamp[myTags[0].TimeStamp.Count - 1].ToOADate();;
                
                Trend1.Draw();

                Dictionary<string, string> myHeaderText = new Dictionary<string, string>()
                { 
                  { "Average", "Mean" } , 
                  { "Variance", "Variance" } ,
                  { "StandardDeviation", "Std. Dev" } ,
                  { "Min", "Minimum" } ,
                  { "Max", "Maximum" } ,
                  { "nPoints", "Number of Points" },
                  { "Travel", "Travel/Hr" }
                };

                dgvStats.DataSource = myTags;
                foreach (DataGridViewColumn myC in (dgvStats as DataGridView).Columns)
                {
                    if (myC.Name == "Average" || myC.Name == "Variance" || myC.Name == "StandardDeviation" || myC.Name == "Min" || myC.Name == "Max" || myC.Name == "nPoints" || myC.Name == "Travel")
                    {
                        myC.Visible = true;
                        myC.HeaderText = myHeaderText[myC.Name];
                    }
                    else
                        myC.Visible = false;
                }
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
                return "General";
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
            this.dgvStats = new System.Windows.Forms.DataGridView();
            this.Trend1 = new JalsaLia.Trend();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStats)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvStats
            // 
            this.dgvStats.AllowUserToAddRows = false;
            this.dgvStats.AllowUserToDeleteRows = false;
            this.dgvStats.AllowUserToResizeColumns = false;
            this.dgvStats.AllowUserToResizeRows = false;
            this.dgvStats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStats.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvStats.Location = new System.Drawing.Point(3, 3);
            this.dgvStats.Name = "dgvStats";
            this.dgvStats.Size = new System.Drawing.Size(751, 141);
            this.dgvStats.TabIndex = 1;
            // 
            // Trend1
            // 
            this.Trend1.Location = new System.Drawing.Point(3, 150);
            this.Trend1.Name = "Trend1";
            this.Trend1.Size = new System.Drawing.Size(751, 282);
            this.Trend1.TabIndex = 2;
            this.Trend1.Text = "trend1";
            this.Trend1.TimeUnit = JalsaLia.Trend.TimeUnits.Seconds;
            // 
            // GeneralInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Trend1);
            this.Controls.Add(this.dgvStats);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(761, 435);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStats)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        internal System.Windows.Forms.DataGridView dgvStats;
        private Trend Trend1;
    }
}
