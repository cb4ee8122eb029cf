namespace LP_Tuner.Forms.StatisticsPanels
{
    partial class BasicStatisticsWithTrend
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gb_StatTable = new System.Windows.Forms.GroupBox();
            this.dvg_Stats = new System.Windows.Forms.DataGridView();
            this.gb_pSpec = new System.Windows.Forms.GroupBox();
            this.powerSpectrum1 = new JalsaLia.PowerSpectrum();
            this.gb_ProcData = new System.Windows.Forms.GroupBox();
            this.ProcDataTrend = new JalsaLia.Trend();
            this.cMnu_ProcessDataTrend = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cMnu_ReCalculateVariance = new System.Windows.Forms.ToolStripMenuItem();
            this.plot_LinearityPVCO = new JalsaLia.LinearityPlot();
            this.pnl_StictionCalculation = new JalsaLia.Stiction_Panel();
            this.gb_Histogram = new System.Windows.Forms.GroupBox();
            this.pnl_Histograms = new System.Windows.Forms.Panel();
            this.gb_PVvsCOPlot = new System.Windows.Forms.GroupBox();
            this.gb_Stiction = new System.Windows.Forms.GroupBox();
            this.split_TopBottom = new System.Windows.Forms.SplitContainer();
            this.split_TopTrendToHistograms = new System.Windows.Forms.SplitContainer();
            this.split_ProcDataToOtherTrends = new System.Windows.Forms.SplitContainer();
            this.split_LinearityTo_pSpecAndCorrelation = new System.Windows.Forms.SplitContainer();
            this.split_pSpecToCorrelation = new System.Windows.Forms.SplitContainer();
            this.split_LinearityToStiction = new System.Windows.Forms.SplitContainer();
            this.gb_Correlation = new System.Windows.Forms.GroupBox();
            this.correlation1 = new JalsaLia.Correlation();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_Linearity = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_Stiction = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_PowerSpectrum = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_CorrelationAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_Histogram = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_ProcData = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_Show_Statistics = new System.Windows.Forms.ToolStripMenuItem();
            this.gb_StatTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dvg_Stats)).BeginInit();
            this.gb_pSpec.SuspendLayout();
            this.gb_ProcData.SuspendLayout();
            this.cMnu_ProcessDataTrend.SuspendLayout();
            this.gb_Histogram.SuspendLayout();
            this.gb_PVvsCOPlot.SuspendLayout();
            this.gb_Stiction.SuspendLayout();
            this.split_TopBottom.Panel1.SuspendLayout();
            this.split_TopBottom.Panel2.SuspendLayout();
            this.split_TopBottom.SuspendLayout();
            this.split_TopTrendToHistograms.Panel1.SuspendLayout();
            this.split_TopTrendToHistograms.Panel2.SuspendLayout();
            this.split_TopTrendToHistograms.SuspendLayout();
            this.split_ProcDataToOtherTrends.Panel1.SuspendLayout();
            this.split_ProcDataToOtherTrends.Panel2.SuspendLayout();
            this.split_ProcDataToOtherTrends.SuspendLayout();
            this.split_LinearityTo_pSpecAndCorrelation.Panel1.SuspendLayout();
            this.split_LinearityTo_pSpecAndCorrelation.Panel2.SuspendLayout();
            this.split_LinearityTo_pSpecAndCorrelation.SuspendLayout();
            this.split_pSpecToCorrelation.Panel1.SuspendLayout();
            this.split_pSpecToCorrelation.Panel2.SuspendLayout();
            this.split_pSpecToCorrelation.SuspendLayout();
            this.split_LinearityToStiction.Panel1.SuspendLayout();
            this.split_LinearityToStiction.Panel2.SuspendLayout();
            this.split_LinearityToStiction.SuspendLayout();
            this.gb_Correlation.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_StatTable
            // 
            this.gb_StatTable.Controls.Add(this.dvg_Stats);
            this.gb_StatTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_StatTable.Location = new System.Drawing.Point(0, 0);
            this.gb_StatTable.Name = "gb_StatTable";
            this.gb_StatTable.Size = new System.Drawing.Size(1108, 129);
            this.gb_StatTable.TabIndex = 2;
            this.gb_StatTable.TabStop = false;
            // 
            // dvg_Stats
            // 
            this.dvg_Stats.AllowUserToOrderColumns = true;
            this.dvg_Stats.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dvg_Stats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dvg_Stats.DefaultCellStyle = dataGridViewCellStyle1;
            this.dvg_Stats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvg_Stats.Location = new System.Drawing.Point(3, 16);
            this.dvg_Stats.Name = "dvg_Stats";
            this.dvg_Stats.RowHeadersVisible = false;
            this.dvg_Stats.Size = new System.Drawing.Size(1102, 110);
            this.dvg_Stats.TabIndex = 1;
            // 
            // gb_pSpec
            // 
            this.gb_pSpec.Controls.Add(this.powerSpectrum1);
            this.gb_pSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_pSpec.Location = new System.Drawing.Point(0, 0);
            this.gb_pSpec.Name = "gb_pSpec";
            this.gb_pSpec.Size = new System.Drawing.Size(162, 242);
            this.gb_pSpec.TabIndex = 1;
            this.gb_pSpec.TabStop = false;
            // 
            // powerSpectrum1
            // 
            this.powerSpectrum1.AllDataTags = null;
            this.powerSpectrum1.DisplayMode = JalsaLia.PowerSpectrum.DisplayModes.Frequency;
            this.powerSpectrum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powerSpectrum1.Location = new System.Drawing.Point(3, 16);
            this.powerSpectrum1.Name = "powerSpectrum1";
            this.powerSpectrum1.NoneSelectedText = "Please Specify a Data Tag";
            this.powerSpectrum1.Resolution = 2;
            this.powerSpectrum1.Size = new System.Drawing.Size(156, 223);
            this.powerSpectrum1.TabIndex = 0;
            this.powerSpectrum1.Text = "powerSpectrum1";
            this.powerSpectrum1.TimeUnit = JalsaLia.PowerSpectrum.TimeUnits.Minutes;
            // 
            // gb_ProcData
            // 
            this.gb_ProcData.Controls.Add(this.ProcDataTrend);
            this.gb_ProcData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_ProcData.Location = new System.Drawing.Point(0, 0);
            this.gb_ProcData.Name = "gb_ProcData";
            this.gb_ProcData.Size = new System.Drawing.Size(369, 242);
            this.gb_ProcData.TabIndex = 5;
            this.gb_ProcData.TabStop = false;
            // 
            // ProcDataTrend
            // 
            this.ProcDataTrend.ContextMenuStrip = this.cMnu_ProcessDataTrend;
            this.ProcDataTrend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcDataTrend.Location = new System.Drawing.Point(3, 16);
            this.ProcDataTrend.Name = "ProcDataTrend";
            this.ProcDataTrend.Size = new System.Drawing.Size(363, 223);
            this.ProcDataTrend.TabIndex = 1;
            this.ProcDataTrend.TimeUnit = JalsaLia.Trend.TimeUnits.Minutes;
            // 
            // cMnu_ProcessDataTrend
            // 
            this.cMnu_ProcessDataTrend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMnu_ReCalculateVariance,
            this.showToolStripMenuItem});
            this.cMnu_ProcessDataTrend.Name = "cMnu_ProcessDataTrend";
            this.cMnu_ProcessDataTrend.Size = new System.Drawing.Size(161, 70);
            // 
            // cMnu_ReCalculateVariance
            // 
            this.cMnu_ReCalculateVariance.Name = "cMnu_ReCalculateVariance";
            this.cMnu_ReCalculateVariance.Size = new System.Drawing.Size(214, 22);
            this.cMnu_ReCalculateVariance.Text = "Recalc Variance";
            this.cMnu_ReCalculateVariance.Click += new System.EventHandler(this.cMnu_ReCalculateVariance_Click);
            // 
            // plot_LinearityPVCO
            // 
            this.plot_LinearityPVCO.DisplayPVas = JalsaLia.LinearityPlot.DisplayAs.RawPVData;
            this.plot_LinearityPVCO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plot_LinearityPVCO.Location = new System.Drawing.Point(3, 16);
            this.plot_LinearityPVCO.Name = "plot_LinearityPVCO";
            this.plot_LinearityPVCO.Size = new System.Drawing.Size(239, 127);
            this.plot_LinearityPVCO.TabIndex = 1;
            this.plot_LinearityPVCO.TrendLine = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Bar;
            // 
            // pnl_StictionCalculation
            // 
            this.pnl_StictionCalculation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_StictionCalculation.Location = new System.Drawing.Point(3, 16);
            this.pnl_StictionCalculation.Name = "pnl_StictionCalculation";
            this.pnl_StictionCalculation.Size = new System.Drawing.Size(239, 73);
            this.pnl_StictionCalculation.TabIndex = 0;
            // 
            // gb_Histogram
            // 
            this.gb_Histogram.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gb_Histogram.Controls.Add(this.pnl_Histograms);
            this.gb_Histogram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Histogram.Location = new System.Drawing.Point(0, 0);
            this.gb_Histogram.Name = "gb_Histogram";
            this.gb_Histogram.Size = new System.Drawing.Size(1108, 162);
            this.gb_Histogram.TabIndex = 0;
            this.gb_Histogram.TabStop = false;
            // 
            // pnl_Histograms
            // 
            this.pnl_Histograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Histograms.Location = new System.Drawing.Point(3, 16);
            this.pnl_Histograms.Name = "pnl_Histograms";
            this.pnl_Histograms.Size = new System.Drawing.Size(1102, 143);
            this.pnl_Histograms.TabIndex = 0;
            this.pnl_Histograms.Resize += new System.EventHandler(this.pnl_Histograms_Resize);
            // 
            // gb_PVvsCOPlot
            // 
            this.gb_PVvsCOPlot.Controls.Add(this.plot_LinearityPVCO);
            this.gb_PVvsCOPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_PVvsCOPlot.Location = new System.Drawing.Point(0, 0);
            this.gb_PVvsCOPlot.Name = "gb_PVvsCOPlot";
            this.gb_PVvsCOPlot.Size = new System.Drawing.Size(245, 146);
            this.gb_PVvsCOPlot.TabIndex = 2;
            this.gb_PVvsCOPlot.TabStop = false;
            // 
            // gb_Stiction
            // 
            this.gb_Stiction.Controls.Add(this.pnl_StictionCalculation);
            this.gb_Stiction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Stiction.Location = new System.Drawing.Point(0, 0);
            this.gb_Stiction.Name = "gb_Stiction";
            this.gb_Stiction.Size = new System.Drawing.Size(245, 92);
            this.gb_Stiction.TabIndex = 5;
            this.gb_Stiction.TabStop = false;
            // 
            // split_TopBottom
            // 
            this.split_TopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_TopBottom.Location = new System.Drawing.Point(0, 0);
            this.split_TopBottom.Name = "split_TopBottom";
            this.split_TopBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split_TopBottom.Panel1
            // 
            this.split_TopBottom.Panel1.Controls.Add(this.gb_StatTable);
            // 
            // split_TopBottom.Panel2
            // 
            this.split_TopBottom.Panel2.Controls.Add(this.split_TopTrendToHistograms);
            this.split_TopBottom.Size = new System.Drawing.Size(1108, 541);
            this.split_TopBottom.SplitterDistance = 129;
            this.split_TopBottom.TabIndex = 6;
            // 
            // split_TopTrendToHistograms
            // 
            this.split_TopTrendToHistograms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_TopTrendToHistograms.Location = new System.Drawing.Point(0, 0);
            this.split_TopTrendToHistograms.Name = "split_TopTrendToHistograms";
            this.split_TopTrendToHistograms.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split_TopTrendToHistograms.Panel1
            // 
            this.split_TopTrendToHistograms.Panel1.Controls.Add(this.split_ProcDataToOtherTrends);
            // 
            // split_TopTrendToHistograms.Panel2
            // 
            this.split_TopTrendToHistograms.Panel2.Controls.Add(this.gb_Histogram);
            this.split_TopTrendToHistograms.Size = new System.Drawing.Size(1108, 408);
            this.split_TopTrendToHistograms.SplitterDistance = 242;
            this.split_TopTrendToHistograms.TabIndex = 0;
            // 
            // split_ProcDataToOtherTrends
            // 
            this.split_ProcDataToOtherTrends.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_ProcDataToOtherTrends.Location = new System.Drawing.Point(0, 0);
            this.split_ProcDataToOtherTrends.Name = "split_ProcDataToOtherTrends";
            // 
            // split_ProcDataToOtherTrends.Panel1
            // 
            this.split_ProcDataToOtherTrends.Panel1.Controls.Add(this.gb_ProcData);
            // 
            // split_ProcDataToOtherTrends.Panel2
            // 
            this.split_ProcDataToOtherTrends.Panel2.Controls.Add(this.split_LinearityTo_pSpecAndCorrelation);
            this.split_ProcDataToOtherTrends.Size = new System.Drawing.Size(1108, 242);
            this.split_ProcDataToOtherTrends.SplitterDistance = 369;
            this.split_ProcDataToOtherTrends.TabIndex = 0;
            // 
            // split_LinearityTo_pSpecAndCorrelation
            // 
            this.split_LinearityTo_pSpecAndCorrelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_LinearityTo_pSpecAndCorrelation.Location = new System.Drawing.Point(0, 0);
            this.split_LinearityTo_pSpecAndCorrelation.Name = "split_LinearityTo_pSpecAndCorrelation";
            // 
            // split_LinearityTo_pSpecAndCorrelation.Panel1
            // 
            this.split_LinearityTo_pSpecAndCorrelation.Panel1.Controls.Add(this.split_LinearityToStiction);
            // 
            // split_LinearityTo_pSpecAndCorrelation.Panel2
            // 
            this.split_LinearityTo_pSpecAndCorrelation.Panel2.Controls.Add(this.split_pSpecToCorrelation);
            this.split_LinearityTo_pSpecAndCorrelation.Size = new System.Drawing.Size(735, 242);
            this.split_LinearityTo_pSpecAndCorrelation.SplitterDistance = 245;
            this.split_LinearityTo_pSpecAndCorrelation.TabIndex = 0;
            // 
            // split_pSpecToCorrelation
            // 
            this.split_pSpecToCorrelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_pSpecToCorrelation.Location = new System.Drawing.Point(0, 0);
            this.split_pSpecToCorrelation.Name = "split_pSpecToCorrelation";
            // 
            // split_pSpecToCorrelation.Panel1
            // 
            this.split_pSpecToCorrelation.Panel1.Controls.Add(this.gb_pSpec);
            // 
            // split_pSpecToCorrelation.Panel2
            // 
            this.split_pSpecToCorrelation.Panel2.Controls.Add(this.gb_Correlation);
            this.split_pSpecToCorrelation.Size = new System.Drawing.Size(486, 242);
            this.split_pSpecToCorrelation.SplitterDistance = 162;
            this.split_pSpecToCorrelation.TabIndex = 0;
            // 
            // split_LinearityToStiction
            // 
            this.split_LinearityToStiction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_LinearityToStiction.Location = new System.Drawing.Point(0, 0);
            this.split_LinearityToStiction.Name = "split_LinearityToStiction";
            this.split_LinearityToStiction.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split_LinearityToStiction.Panel1
            // 
            this.split_LinearityToStiction.Panel1.Controls.Add(this.gb_PVvsCOPlot);
            // 
            // split_LinearityToStiction.Panel2
            // 
            this.split_LinearityToStiction.Panel2.Controls.Add(this.gb_Stiction);
            this.split_LinearityToStiction.Size = new System.Drawing.Size(245, 242);
            this.split_LinearityToStiction.SplitterDistance = 146;
            this.split_LinearityToStiction.TabIndex = 0;
            // 
            // gb_Correlation
            // 
            this.gb_Correlation.Controls.Add(this.correlation1);
            this.gb_Correlation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Correlation.Location = new System.Drawing.Point(0, 0);
            this.gb_Correlation.Name = "gb_Correlation";
            this.gb_Correlation.Size = new System.Drawing.Size(320, 242);
            this.gb_Correlation.TabIndex = 0;
            this.gb_Correlation.TabStop = false;
            // 
            // correlation1
            // 
            this.correlation1.DefaultTimeDelay = -1;
            this.correlation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correlation1.Location = new System.Drawing.Point(3, 16);
            this.correlation1.myTimeUnits = null;
            this.correlation1.Name = "correlation1";
            this.correlation1.Size = new System.Drawing.Size(314, 223);
            this.correlation1.TabIndex = 0;
            this.correlation1.Text = "correlation1";
            this.correlation1.TimeUnit = JalsaLia.Correlation.TimeUnits.Minutes;
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cMnu_Show_Linearity,
            this.cMnu_Show_Stiction,
            this.cMnu_Show_PowerSpectrum,
            this.cMnu_Show_Histogram,
            this.cMnu_Show_CorrelationAnalysis,
            this.cMnu_Show_ProcData,
            this.cMnu_Show_Statistics});
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.showToolStripMenuItem.Text = "Show";
            // 
            // cMnu_Show_Linearity
            // 
            this.cMnu_Show_Linearity.CheckOnClick = true;
            this.cMnu_Show_Linearity.Name = "cMnu_Show_Linearity";
            this.cMnu_Show_Linearity.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_Linearity.Text = "Linearity Plot";
            this.cMnu_Show_Linearity.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // cMnu_Show_Stiction
            // 
            this.cMnu_Show_Stiction.CheckOnClick = true;
            this.cMnu_Show_Stiction.Name = "cMnu_Show_Stiction";
            this.cMnu_Show_Stiction.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_Stiction.Text = "Stiction Probability";
            this.cMnu_Show_Stiction.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // cMnu_Show_PowerSpectrum
            // 
            this.cMnu_Show_PowerSpectrum.CheckOnClick = true;
            this.cMnu_Show_PowerSpectrum.Name = "cMnu_Show_PowerSpectrum";
            this.cMnu_Show_PowerSpectrum.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_PowerSpectrum.Text = "Power Spectrum";
            this.cMnu_Show_PowerSpectrum.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // cMnu_Show_CorrelationAnalysis
            // 
            this.cMnu_Show_CorrelationAnalysis.CheckOnClick = true;
            this.cMnu_Show_CorrelationAnalysis.Name = "cMnu_Show_CorrelationAnalysis";
            this.cMnu_Show_CorrelationAnalysis.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_CorrelationAnalysis.Text = "Correlation Analysis";
            this.cMnu_Show_CorrelationAnalysis.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // cMnu_Show_Histogram
            // 
            this.cMnu_Show_Histogram.CheckOnClick = true;
            this.cMnu_Show_Histogram.Name = "cMnu_Show_Histogram";
            this.cMnu_Show_Histogram.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_Histogram.Text = "Histogram";
            this.cMnu_Show_Histogram.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // cMnu_Show_ProcData
            // 
            this.cMnu_Show_ProcData.CheckOnClick = true;
            this.cMnu_Show_ProcData.Name = "cMnu_Show_ProcData";
            this.cMnu_Show_ProcData.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_ProcData.Text = "Process Data";
            this.cMnu_Show_ProcData.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // cMnu_Show_Statistics
            // 
            this.cMnu_Show_Statistics.CheckOnClick = true;
            this.cMnu_Show_Statistics.Name = "cMnu_Show_Statistics";
            this.cMnu_Show_Statistics.Size = new System.Drawing.Size(180, 22);
            this.cMnu_Show_Statistics.Text = "Basic Statistics";
            this.cMnu_Show_Statistics.CheckedChanged += new System.EventHandler(this.SetupView);
            // 
            // BasicStatisticsWithTrend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.cMnu_ProcessDataTrend;
            this.Controls.Add(this.split_TopBottom);
            this.Name = "BasicStatisticsWithTrend";
            this.Size = new System.Drawing.Size(1108, 541);
            this.gb_StatTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dvg_Stats)).EndInit();
            this.gb_pSpec.ResumeLayout(false);
            this.gb_ProcData.ResumeLayout(false);
            this.cMnu_ProcessDataTrend.ResumeLayout(false);
            this.gb_Histogram.ResumeLayout(false);
            this.gb_PVvsCOPlot.ResumeLayout(false);
            this.gb_Stiction.ResumeLayout(false);
            this.split_TopBottom.Panel1.ResumeLayout(false);
            this.split_TopBottom.Panel2.ResumeLayout(false);
            this.split_TopBottom.ResumeLayout(false);
            this.split_TopTrendToHistograms.Panel1.ResumeLayout(false);
            this.split_TopTrendToHistograms.Panel2.ResumeLayout(false);
            this.split_TopTrendToHistograms.ResumeLayout(false);
            this.split_ProcDataToOtherTrends.Panel1.ResumeLayout(false);
            this.split_ProcDataToOtherTrends.Panel2.ResumeLayout(false);
            this.split_ProcDataToOtherTrends.ResumeLayout(false);
            this.split_LinearityTo_pSpecAndCorrelation.Panel1.ResumeLayout(false);
            this.split_LinearityTo_pSpecAndCorrelation.Panel2.ResumeLayout(false);
            this.split_LinearityTo_pSpecAndCorrelation.ResumeLayout(false);
            this.split_pSpecToCorrelation.Panel1.ResumeLayout(false);
            this.split_pSpecToCorrelation.Panel2.ResumeLayout(false);
            this.split_pSpecToCorrelation.ResumeLayout(false);
            this.split_LinearityToStiction.Panel1.ResumeLayout(false);
            this.split_LinearityToStiction.Panel2.ResumeLayout(false);
            this.split_LinearityToStiction.ResumeLayout(false);
            this.gb_Correlation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox          gb_StatTable;
        private System.Windows.Forms.DataGridView      dvg_Stats;
        private System.Windows.Forms.GroupBox          gb_Histogram;
        private System.Windows.Forms.Panel             pnl_Histograms;
        private System.Windows.Forms.ContextMenuStrip  cMnu_ProcessDataTrend;
        private System.Windows.Forms.ToolStripMenuItem cMnu_ReCalculateVariance;
        private System.Windows.Forms.GroupBox          gb_ProcData;
        private JalsaLia.LinearityPlot                 plot_LinearityPVCO;
        private JalsaLia.Stiction_Panel                pnl_StictionCalculation;
        private JalsaLia.Trend                         ProcDataTrend;
        private JalsaLia.PowerSpectrum                 powerSpectrum1;
        private System.Windows.Forms.GroupBox          gb_pSpec;
        private System.Windows.Forms.GroupBox          gb_PVvsCOPlot;
        private System.Windows.Forms.GroupBox          gb_Stiction;
        private System.Windows.Forms.SplitContainer    split_TopBottom;
        private System.Windows.Forms.SplitContainer    split_TopTrendToHistograms;
        private System.Windows.Forms.SplitContainer    split_ProcDataToOtherTrends;
        private System.Windows.Forms.SplitContainer    split_LinearityTo_pSpecAndCorrelation;
        private System.Windows.Forms.SplitContainer    split_LinearityToStiction;
        private System.Windows.Forms.SplitContainer    split_pSpecToCorrelation;
	    private System.Windows.Forms.GroupBox gb_Correlation;
        private JalsaLia.Correlation correlation1;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_Linearity;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_Stiction;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_PowerSpectrum;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_Histogram;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_CorrelationAnalysis;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_ProcData;
        private System.Windows.Forms.ToolStripMenuItem cMnu_Show_Statistics;
    }
}
