using JalsaLia;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using TunerCommBase;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public class Histogram : System.Windows.Forms.UserControl, IStatsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DataTag[] myTags;
        private JalsaLia.Histogram histogram1;
        private JalsaLia.Histogram histogram2;
        private JalsaLia.Histogram histogram3;
        private JalsaLia.Histogram histogram4;

        public Histogram()
        {
            InitializeComponent();
        }

        public void LoadTags(TunerCommBase.ConfigData Config, TunerCommBase.StaticData Static, TunerCommBase.LiveData Live)
        {
            myTags = new DataTag[] { Live.CO, Live.PV, Live.SP };

            
            int myControlCount = 1;

            int myHistogram = 0;

            int pvIndex = 1; //index to the PV tag
            int coIndex = 0; //index to the CO tag

            int pvErrorIndex = -1;//index to PV error, if null, -1
            int iVarIndex = -1;//index to iVar tag, if null, -1
            int SRIndex = 2;//index to the Double Derivative tag

            //Default num of bins
            int num_bins;
            if (myTags[0].nPoints < 100) num_bins = 7;
            else if (myTags[0].nPoints < 1000) num_bins = 12;
            else num_bins = 20;

            if (pvIndex != -1)
            {
                for (int i = histogram1.Subsets.Count - 1; i >= 0; i--)
                    histogram1.Subsets.Remove(i);

                histogram1.Subsets.Add(myTags[pvIndex]);
                histogram1.PeString.XAxisLabel = "Process Variable Value";
                histogram1.PeString.YAxisLabel = "Time (%)";
                histogram1.PeString.MainTitle = "";
                histogram1.PeString.SubTitle = " ";
                histogram1.BinCount = num_bins;
                histogram1.Compute(true);
                histogram1.Refresh();
                histogram1.Visible = true;
                myHistogram++;
                myControlCount++;
            }

            if (coIndex != -1)
            {
                JalsaLia.Histogram h = (JalsaLia.Histogram)Controls["Histogram" + myControlCount.ToString()];
                for (int i = h.Subsets.Count - 1; i >= 0; i--)
                    h.Subsets.Remove(i);
                h.Subsets.Add(myTags[coIndex]);
                h.PeString.MainTitle = "";
                h.PeString.SubTitle = " ";
                h.PeString.XAxisLabel = "Manipulated Variable Value";
                h.PeString.YAxisLabel = "Time (%)";
                h.BinCount = num_bins;
                h.Compute(true);
                h.Refresh();
                h.Visible = true;
                myHistogram++;
                myControlCount++;
            }

            if (pvErrorIndex != -1)
            {
                JalsaLia.Histogram h = (JalsaLia.Histogram)Controls["Histogram" + myControlCount.ToString()];
                for (int i = h.Subsets.Count - 1; i >= 0; i--)
                    h.Subsets.Remove(i);
                h.Subsets.Add(myTags[pvErrorIndex]);
                h.PeString.MainTitle = "";
                h.PeString.SubTitle = " ";
                h.PeString.XAxisLabel = "PV Error (SP-PV) Value";
                h.PeString.YAxisLabel = "Time (%)";

                float greaterAbsValue;
                if (Math.Abs(myTags[pvErrorIndex].Min) < Math.Abs(myTags[pvErrorIndex].Max))
                    greaterAbsValue = (float)Math.Abs(myTags[pvErrorIndex].Max);
                else
                    greaterAbsValue = (float)Math.Abs(myTags[pvErrorIndex].Min);

                h.SetMinMax(-1.0F * greaterAbsValue, greaterAbsValue);
                h.LockGauss = true;
                h.BinCount = num_bins;
                h.Compute(true);
                h.Refresh();
                h.Visible = true;
                myHistogram++;
                myControlCount++;
            }

            if (iVarIndex != -1)
            {
                JalsaLia.Histogram h = (JalsaLia.Histogram)Controls["Histogram" + myControlCount.ToString()];
                for (int i = h.Subsets.Count - 1; i >= 0; i--)
                    h.Subsets.Remove(i);
                h.Subsets.Add(myTags[iVarIndex]);
                h.PeString.MainTitle = "";
                h.PeString.SubTitle = " ";
                h.PeString.XAxisLabel = "Interacting Variable Value";
                h.PeString.YAxisLabel = "Time (%)";
                h.BinCount = num_bins;
                h.Compute(true);
                h.Refresh();
                h.Visible = true;
                myHistogram++;
            }

            if (myHistogram == 1)
            {
                histogram1.Size = Size;
                histogram1.Location = new System.Drawing.Point(0, 0);
            }
            if (myHistogram == 2)
            {
                histogram1.Size = new System.Drawing.Size(Width, Height / 2);
                histogram1.Location = new System.Drawing.Point(0, 0);
                histogram2.Size = new System.Drawing.Size(Width, Height / 2);
                histogram2.Location = new System.Drawing.Point(0, Height / 2);
            }
            if (myHistogram > 2)
            {
                histogram1.Size = new System.Drawing.Size(Width / 2, Height / 2);
                histogram2.Size = new System.Drawing.Size(Width / 2, Height / 2);
                histogram3.Size = new System.Drawing.Size(Width / 2, Height / 2);
                histogram4.Size = new System.Drawing.Size(Width / 2, Height / 2);

                histogram1.Location = new System.Drawing.Point(0,0);
                histogram2.Location = new System.Drawing.Point(Width / 2, 0);
                histogram3.Location = new System.Drawing.Point(0, Height / 2);
                histogram4.Location = new System.Drawing.Point(Width / 2, Height / 2);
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
                return "Histogram";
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
            this.histogram1 = new JalsaLia.Histogram();
            this.histogram2 = new JalsaLia.Histogram();
            this.histogram3 = new JalsaLia.Histogram();
            this.histogram4 = new JalsaLia.Histogram();
            this.SuspendLayout();
            // 
            // histogram1
            // 
            this.histogram1.BinCount = 12;
            this.histogram1.Location = new System.Drawing.Point(90, 59);
            this.histogram1.LockGauss = false;
            this.histogram1.Name = "histogram1";
            this.histogram1.ShowGauss = true;
            this.histogram1.Size = new System.Drawing.Size(128, 112);
            this.histogram1.TabIndex = 0;
            this.histogram1.Text = "histogram1";
            this.histogram1.Visible = false;
            // 
            // histogram2
            // 
            this.histogram2.BinCount = 12;
            this.histogram2.Location = new System.Drawing.Point(77, 268);
            this.histogram2.LockGauss = false;
            this.histogram2.Name = "histogram2";
            this.histogram2.ShowGauss = true;
            this.histogram2.Size = new System.Drawing.Size(128, 112);
            this.histogram2.TabIndex = 1;
            this.histogram2.Text = "histogram2";
            this.histogram2.Visible = false;
            // 
            // histogram3
            // 
            this.histogram3.BinCount = 12;
            this.histogram3.Location = new System.Drawing.Point(510, 278);
            this.histogram3.LockGauss = false;
            this.histogram3.Name = "histogram3";
            this.histogram3.ShowGauss = true;
            this.histogram3.Size = new System.Drawing.Size(128, 112);
            this.histogram3.TabIndex = 2;
            this.histogram3.Text = "histogram3";
            this.histogram3.Visible = false;
            // 
            // histogram4
            // 
            this.histogram4.BinCount = 12;
            this.histogram4.Location = new System.Drawing.Point(510, 70);
            this.histogram4.LockGauss = false;
            this.histogram4.Name = "histogram4";
            this.histogram4.ShowGauss = true;
            this.histogram4.Size = new System.Drawing.Size(128, 112);
            this.histogram4.TabIndex = 3;
            this.histogram4.Text = "histogram4";
            this.histogram4.Visible = false;
            // 
            // Histogram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.histogram4);
            this.Controls.Add(this.histogram3);
            this.Controls.Add(this.histogram2);
            this.Controls.Add(this.histogram1);
            this.Name = "Histogram";
            this.Size = new System.Drawing.Size(792, 436);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
