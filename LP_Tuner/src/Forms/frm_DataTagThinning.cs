/*
 * Lets the caller thin three aligned series, PV, CO and SP, by keeping every Nth sample, keep them
 * as they are, or cancel. The constructor takes the shortest common length, works out an average
 * sample time and a factor aimed at about 500 points, and writes these into the message text. Each
 * button sets the two flags and closes the form, and Thin also builds the thinned tags first.
 * After the form closes, the caller reads the flags and the Thinned properties, which are non-null
 * only after Thin.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;
using TunerCommBase;

namespace LP_Tuner.Forms
{
    public class frm_DataTagThinning : Form
    {
        /// <summary>
        /// Both flags start true, so closing the window without choosing a button reports a cancel,
        /// while the thinned tags stay null.
        /// </summary>
        private bool _thinned = true;
        public bool Thinned { get { return _thinned; } }

        private bool _cancelled = true;
        public bool Cancelled { get { return _cancelled; } }

        /// <summary>
        /// These are the source series as passed in. They are only read, by btn_Thin_Click.
        /// </summary>
        private DataTag CO;
        private DataTag PV;
        private DataTag SP;

        private DataTag _COThinned;
        public DataTag ThinnedCO { get { return _COThinned; } }

        private DataTag _PVThinned;
        public DataTag ThinnedPV { get { return _PVThinned; } }

        private DataTag _SPThinned;
        public DataTag ThinnedSP { get { return _SPThinned; } }

        /// <summary>
        /// This is only shown to the user as [3] in the message. The thinning below aims at about
        /// 500 points whatever this value is.
        /// </summary>
        private int MaxPoints;
        private ConfigData Config;

        /// <summary>
        /// This is at least 1, so the thinning loop always moves forward.
        /// </summary>
        private int thinningFactor;
        private int nPoints;

        private Label lbl_Msg;
        private Button btn_Thin;
        private Button btn_Cancel;
        private Button btn_KeepOriginal;
        private Label lbl_Warning;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public frm_DataTagThinning(ConfigData _config, DataTag _co, DataTag _pv, DataTag _sp, int _maxPoints)
        {
            // This must run first, because the labels and buttons used below are created there.
            InitializeComponent();

            this.PV = _pv;
            this.CO = _co;
            this.SP = _sp;

            this.Config = _config;

            // Uses the shortest of the three series so every index below nPoints is valid in PV,
            // CO and SP alike.
            nPoints = Math.Min(Math.Min(_pv.nPoints, _co.nPoints), _sp.nPoints);

            // Above 20000 points only Thin or Cancel can be chosen.
            if (nPoints > 20000)
            {
                btn_KeepOriginal.Enabled = false;
                lbl_Warning.Visible = true;
            }
            else
            {
                lbl_Warning.Visible = false;
            }
            this.MaxPoints = _maxPoints;

            double avgSampleTime;
            if (_pv.nPoints > 0)
            {
                // This uses PV timestamps only, dividing their full span by the common count. For
                // example, a 1000 s span over 500 points gives 2.00 s.
                avgSampleTime = _pv.TimeStamp[_pv.nPoints - 1].Subtract(_pv.TimeStamp[0]).TotalSeconds / nPoints;
            }
            else
                avgSampleTime = 0;

            // Keeps every Nth sample to land near 500 points, e.g. 1200 points gives ceil(2.4) =
            // 3, so 400 points.
            thinningFactor = Math.Max(1, (int) Math.Ceiling((double) nPoints / 500d));

            // The message resource holds the placeholders [0] to [3]; [2] is the thinned interval,
            // e.g. 2.00 s × 3 gives 6.00 s.
            lbl_Msg.Text = lbl_Msg.Text.Replace("[0]", nPoints.ToString());

            lbl_Msg.Text = lbl_Msg.Text.Replace("[1]", avgSampleTime.ToString("F2"));

            lbl_Msg.Text = lbl_Msg.Text.Replace("[2]", (avgSampleTime * thinningFactor).ToString("F2"));

            lbl_Msg.Text = lbl_Msg.Text.Replace("[3]", MaxPoints.ToString());
        }

        /// <summary>
        /// Leaves the thinned tags null, so the caller keeps using the original series.
        /// </summary>
        private void btn_KeepOriginal_Click(object sender, EventArgs e)
        {
            // Both flags go false, which the caller reads as: use the source tags unchanged.
            _thinned = false;
            _cancelled = false;
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // _thinned is left as it was, so callers should test Cancelled before Thinned.
            _cancelled = true;
            Close();
        }

        private void btn_Thin_Click(object sender, EventArgs e)
        {
            _thinned = true;
            _cancelled = false;

            // This is integer division, for example 1200 / 3 = 400, and it is passed as the last
            // constructor argument of each new tag.
            int thinnedPoints = nPoints / thinningFactor;

            _PVThinned = new DataTag(0, Config.myMFGInfo.PVLongName, 0, thinnedPoints);
            _COThinned = new DataTag(0, Config.myMFGInfo.COLongName, 0, thinnedPoints);
            _SPThinned = new DataTag(0, Config.myMFGInfo.SPLongName, 0, thinnedPoints);

            // Index 0 is always visited, then every thinningFactor-th index, for example 0, 3, 6
            // and so on. Only indices below nPoints are used, so every index exists in all three
            // sources.
            for (int idx = 0; idx < nPoints; idx += thinningFactor)
            {
                // A sample is kept only when all three series have it, so the thinned tags stay
                // the same length and aligned in time.
                if (PV.data[idx] != null && PV.TimeStamp[idx] != null &&
                    CO.data[idx] != null && CO.TimeStamp[idx] != null &&
                    SP.data[idx] != null && SP.TimeStamp[idx] != null)
                {
                    // The data value is cast to float before AddPoint, while the timestamp is
                    // passed unchanged.
                    _PVThinned.AddPoint((float) PV.data[idx], PV.TimeStamp[idx]);
                    _COThinned.AddPoint((float) CO.data[idx], CO.TimeStamp[idx]);
                    _SPThinned.AddPoint((float) SP.data[idx], SP.TimeStamp[idx]);
                }
            }

            // The thinned tags are fully built before Close, so they are ready when the caller
            // regains control.
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_DataTagThinning));
            this.lbl_Msg = new System.Windows.Forms.Label();
            this.btn_Thin = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_KeepOriginal = new System.Windows.Forms.Button();
            this.lbl_Warning = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl_Msg
            // 
            this.lbl_Msg.Location = new System.Drawing.Point(12, 9);
            this.lbl_Msg.Name = "lbl_Msg";
            this.lbl_Msg.Size = new System.Drawing.Size(325, 108);
            this.lbl_Msg.TabIndex = 0;
            this.lbl_Msg.Text = resources.GetString("lbl_Msg.Text");
            // 
            // btn_Thin
            // 
            this.btn_Thin.Location = new System.Drawing.Point(353, 10);
            this.btn_Thin.Name = "btn_Thin";
            this.btn_Thin.Size = new System.Drawing.Size(98, 36);
            this.btn_Thin.TabIndex = 1;
            this.btn_Thin.Text = "Thin";
            this.btn_Thin.UseVisualStyleBackColor = true;
            this.btn_Thin.Click += new System.EventHandler(this.btn_Thin_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(353, 98);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(98, 36);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_KeepOriginal
            // 
            this.btn_KeepOriginal.Location = new System.Drawing.Point(353, 54);
            this.btn_KeepOriginal.Name = "btn_KeepOriginal";
            this.btn_KeepOriginal.Size = new System.Drawing.Size(98, 36);
            this.btn_KeepOriginal.TabIndex = 3;
            this.btn_KeepOriginal.Text = "Keep Original";
            this.btn_KeepOriginal.UseVisualStyleBackColor = true;
            this.btn_KeepOriginal.Click += new System.EventHandler(this.btn_KeepOriginal_Click);
            // 
            // lbl_Warning
            // 
            this.lbl_Warning.AutoSize = true;
            this.lbl_Warning.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.lbl_Warning.Location = new System.Drawing.Point(52, 124);
            this.lbl_Warning.Name = "lbl_Warning";
            this.lbl_Warning.Size = new System.Drawing.Size(268, 13);
            this.lbl_Warning.TabIndex = 4;
            this.lbl_Warning.Text = "Analysis of more than 20,000 data points is not allowed.";
            // 
            // frm_DataTagThinning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(463, 146);
            this.Controls.Add(this.lbl_Warning);
            this.Controls.Add(this.btn_KeepOriginal);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Thin);
            this.Controls.Add(this.lbl_Msg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_DataTagThinning";
            this.ShowInTaskbar = false;
            this.Text = "Thin Data For Analysis";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
