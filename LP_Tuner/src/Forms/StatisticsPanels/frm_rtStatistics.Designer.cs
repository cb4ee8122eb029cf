using System.Windows.Forms;
using JalsaLia;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public class frm_rtStatistics : System.Windows.Forms.Form
    {
        private BasicStatisticsWithTrend basicStatisticsWithTrend1;

        protected override void Dispose(bool disposing)
        {
            if (InvokeRequired)
            {
                Invoke(new DisposeDelegate(this.Dispose), new object[] { disposing });
            }
            else
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
        }
        private System.ComponentModel.IContainer components = null;

        public frm_rtStatistics(TunerCommBase.ConfigData _config, DataTag _pvTag, DataTag _spTag, DataTag _coTag)
        {
            InitializeComponent();
            this.basicStatisticsWithTrend1.LoadTags(_config, _pvTag, _spTag, _coTag);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.basicStatisticsWithTrend1 = new LP_Tuner.Forms.StatisticsPanels.BasicStatisticsWithTrend();
            this.SuspendLayout();
            // 
            // basicStatisticsWithTrend1
            // 
            this.basicStatisticsWithTrend1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basicStatisticsWithTrend1.Location = new System.Drawing.Point(0, 0);
            this.basicStatisticsWithTrend1.Name = "basicStatisticsWithTrend1";
            this.basicStatisticsWithTrend1.Size = new System.Drawing.Size(1055, 441);
            this.basicStatisticsWithTrend1.TabIndex = 0;
            // 
            // frm_rtStatistics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1055, 441);
            this.Controls.Add(this.basicStatisticsWithTrend1);
            this.Name = "frm_rtStatistics";
            this.Text = "frm_rtStatistics";
            this.ResumeLayout(false);

        }

        #endregion

        private delegate void DisposeDelegate(bool disposing);
    }
}
