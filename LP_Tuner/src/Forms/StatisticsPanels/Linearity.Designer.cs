using LP_Tuner.Forms.StatisticsPanels;
using JalsaLia;
namespace LP_Tuner.Forms.StatisticsPanels {
    partial class Linearity : System.Windows.Forms.UserControl {

        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.gBox_Equation = new System.Windows.Forms.GroupBox();
            this.lbl_Coeff_CO1 = new System.Windows.Forms.Label();
            this.lbl_Coeff_CO2 = new System.Windows.Forms.Label();
            this.txt_Coeff_CO0 = new System.Windows.Forms.TextBox();
            this.txt_Coeff_CO1 = new System.Windows.Forms.TextBox();
            this.txt_Coeff_CO2 = new System.Windows.Forms.TextBox();
            this.lbl_PVEquals = new System.Windows.Forms.Label();
            this.GroupBox11 = new System.Windows.Forms.GroupBox();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.rb_MostFreqPV = new System.Windows.Forms.RadioButton();
            this.rb_DisplayAveragePV = new System.Windows.Forms.RadioButton();
            this.rb_RawPVValue = new System.Windows.Forms.RadioButton();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.rbTrendLineLinear = new System.Windows.Forms.RadioButton();
            this.rb_TrendLine2ndOrder = new System.Windows.Forms.RadioButton();
            this.rbTrendLineNone = new System.Windows.Forms.RadioButton();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.GroupBox10 = new System.Windows.Forms.GroupBox();
            this.txt_PVCOTravel = new System.Windows.Forms.TextBox();
            this.txt_CORange = new System.Windows.Forms.TextBox();
            this.txt_PVRange = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.linearityPlot1 = new JalsaLia.LinearityPlot();
            this.gBox_Equation.SuspendLayout();
            this.GroupBox11.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.GroupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBox_Equation
            // 
            this.gBox_Equation.Controls.Add(this.lbl_Coeff_CO1);
            this.gBox_Equation.Controls.Add(this.lbl_Coeff_CO2);
            this.gBox_Equation.Controls.Add(this.txt_Coeff_CO0);
            this.gBox_Equation.Controls.Add(this.txt_Coeff_CO1);
            this.gBox_Equation.Controls.Add(this.txt_Coeff_CO2);
            this.gBox_Equation.Controls.Add(this.lbl_PVEquals);
            this.gBox_Equation.Location = new System.Drawing.Point(3, 325);
            this.gBox_Equation.Name = "gBox_Equation";
            this.gBox_Equation.Size = new System.Drawing.Size(212, 96);
            this.gBox_Equation.TabIndex = 15;
            this.gBox_Equation.TabStop = false;
            this.gBox_Equation.Text = "Trendline Equation";
            this.gBox_Equation.Visible = false;
            // 
            // lbl_Coeff_CO1
            // 
            this.lbl_Coeff_CO1.AutoSize = true;
            this.lbl_Coeff_CO1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Coeff_CO1.Location = new System.Drawing.Point(135, 46);
            this.lbl_Coeff_CO1.Name = "lbl_Coeff_CO1";
            this.lbl_Coeff_CO1.Size = new System.Drawing.Size(43, 16);
            this.lbl_Coeff_CO1.TabIndex = 9;
            this.lbl_Coeff_CO1.Text = "· CO +";
            // 
            // lbl_Coeff_CO2
            // 
            this.lbl_Coeff_CO2.AutoSize = true;
            this.lbl_Coeff_CO2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Coeff_CO2.Location = new System.Drawing.Point(135, 20);
            this.lbl_Coeff_CO2.Name = "lbl_Coeff_CO2";
            this.lbl_Coeff_CO2.Size = new System.Drawing.Size(47, 16);
            this.lbl_Coeff_CO2.TabIndex = 8;
            this.lbl_Coeff_CO2.Text = "· CO² +";
            // 
            // txt_Coeff_CO0
            // 
            this.txt_Coeff_CO0.Location = new System.Drawing.Point(46, 72);
            this.txt_Coeff_CO0.Name = "txt_Coeff_CO0";
            this.txt_Coeff_CO0.ReadOnly = true;
            this.txt_Coeff_CO0.Size = new System.Drawing.Size(83, 20);
            this.txt_Coeff_CO0.TabIndex = 7;
            // 
            // txt_Coeff_CO1
            // 
            this.txt_Coeff_CO1.Location = new System.Drawing.Point(46, 46);
            this.txt_Coeff_CO1.Name = "txt_Coeff_CO1";
            this.txt_Coeff_CO1.ReadOnly = true;
            this.txt_Coeff_CO1.Size = new System.Drawing.Size(83, 20);
            this.txt_Coeff_CO1.TabIndex = 6;
            // 
            // txt_Coeff_CO2
            // 
            this.txt_Coeff_CO2.Location = new System.Drawing.Point(46, 20);
            this.txt_Coeff_CO2.Name = "txt_Coeff_CO2";
            this.txt_Coeff_CO2.ReadOnly = true;
            this.txt_Coeff_CO2.Size = new System.Drawing.Size(83, 20);
            this.txt_Coeff_CO2.TabIndex = 5;
            // 
            // lbl_PVEquals
            // 
            this.lbl_PVEquals.AutoSize = true;
            this.lbl_PVEquals.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_PVEquals.Location = new System.Drawing.Point(7, 23);
            this.lbl_PVEquals.Name = "lbl_PVEquals";
            this.lbl_PVEquals.Size = new System.Drawing.Size(39, 16);
            this.lbl_PVEquals.TabIndex = 0;
            this.lbl_PVEquals.Text = "PV = ";
            // 
            // GroupBox11
            // 
            this.GroupBox11.Controls.Add(this.Panel3);
            this.GroupBox11.Controls.Add(this.Panel2);
            this.GroupBox11.Controls.Add(this.Label9);
            this.GroupBox11.Controls.Add(this.Label8);
            this.GroupBox11.Location = new System.Drawing.Point(3, 116);
            this.GroupBox11.Name = "GroupBox11";
            this.GroupBox11.Size = new System.Drawing.Size(212, 203);
            this.GroupBox11.TabIndex = 14;
            this.GroupBox11.TabStop = false;
            this.GroupBox11.Text = "Adjust Linearity Plot";
            // 
            // Panel3
            // 
            this.Panel3.Controls.Add(this.rb_MostFreqPV);
            this.Panel3.Controls.Add(this.rb_DisplayAveragePV);
            this.Panel3.Controls.Add(this.rb_RawPVValue);
            this.Panel3.Location = new System.Drawing.Point(10, 34);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(162, 70);
            this.Panel3.TabIndex = 8;
            // 
            // rb_MostFreqPV
            // 
            this.rb_MostFreqPV.AutoSize = true;
            this.rb_MostFreqPV.Location = new System.Drawing.Point(15, 49);
            this.rb_MostFreqPV.Name = "rb_MostFreqPV";
            this.rb_MostFreqPV.Size = new System.Drawing.Size(140, 17);
            this.rb_MostFreqPV.TabIndex = 2;
            this.rb_MostFreqPV.TabStop = true;
            this.rb_MostFreqPV.Text = "Most Frequent PV Value";
            this.rb_MostFreqPV.UseVisualStyleBackColor = true;
            this.rb_MostFreqPV.CheckedChanged += new System.EventHandler(this.rb_RawPVValue_CheckedChanged);
            // 
            // rb_DisplayAveragePV
            // 
            this.rb_DisplayAveragePV.AutoSize = true;
            this.rb_DisplayAveragePV.Location = new System.Drawing.Point(15, 26);
            this.rb_DisplayAveragePV.Name = "rb_DisplayAveragePV";
            this.rb_DisplayAveragePV.Size = new System.Drawing.Size(118, 17);
            this.rb_DisplayAveragePV.TabIndex = 1;
            this.rb_DisplayAveragePV.TabStop = true;
            this.rb_DisplayAveragePV.Text = "Averaged PV Value";
            this.rb_DisplayAveragePV.UseVisualStyleBackColor = true;
            this.rb_DisplayAveragePV.CheckedChanged += new System.EventHandler(this.rb_RawPVValue_CheckedChanged);
            // 
            // rb_RawPVValue
            // 
            this.rb_RawPVValue.AutoSize = true;
            this.rb_RawPVValue.Checked = true;
            this.rb_RawPVValue.Location = new System.Drawing.Point(15, 3);
            this.rb_RawPVValue.Name = "rb_RawPVValue";
            this.rb_RawPVValue.Size = new System.Drawing.Size(94, 17);
            this.rb_RawPVValue.TabIndex = 0;
            this.rb_RawPVValue.TabStop = true;
            this.rb_RawPVValue.Text = "Raw PV Value";
            this.rb_RawPVValue.UseVisualStyleBackColor = true;
            this.rb_RawPVValue.CheckedChanged += new System.EventHandler(this.rb_RawPVValue_CheckedChanged);
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.rbTrendLineLinear);
            this.Panel2.Controls.Add(this.rb_TrendLine2ndOrder);
            this.Panel2.Controls.Add(this.rbTrendLineNone);
            this.Panel2.Location = new System.Drawing.Point(10, 123);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(197, 74);
            this.Panel2.TabIndex = 7;
            // 
            // rbTrendLineLinear
            // 
            this.rbTrendLineLinear.AutoSize = true;
            this.rbTrendLineLinear.Location = new System.Drawing.Point(18, 26);
            this.rbTrendLineLinear.Name = "rbTrendLineLinear";
            this.rbTrendLineLinear.Size = new System.Drawing.Size(54, 17);
            this.rbTrendLineLinear.TabIndex = 5;
            this.rbTrendLineLinear.TabStop = true;
            this.rbTrendLineLinear.Text = "Linear";
            this.rbTrendLineLinear.UseVisualStyleBackColor = true;
            this.rbTrendLineLinear.CheckedChanged += new System.EventHandler(this.rbTrendLineNone_CheckedChanged);
            // 
            // rb_TrendLine2ndOrder
            // 
            this.rb_TrendLine2ndOrder.AutoSize = true;
            this.rb_TrendLine2ndOrder.Location = new System.Drawing.Point(18, 49);
            this.rb_TrendLine2ndOrder.Name = "rb_TrendLine2ndOrder";
            this.rb_TrendLine2ndOrder.Size = new System.Drawing.Size(125, 17);
            this.rb_TrendLine2ndOrder.TabIndex = 6;
            this.rb_TrendLine2ndOrder.TabStop = true;
            this.rb_TrendLine2ndOrder.Text = "2nd Order Polynomial";
            this.rb_TrendLine2ndOrder.UseVisualStyleBackColor = true;
            this.rb_TrendLine2ndOrder.CheckedChanged += new System.EventHandler(this.rbTrendLineNone_CheckedChanged);
            // 
            // rbTrendLineNone
            // 
            this.rbTrendLineNone.AutoSize = true;
            this.rbTrendLineNone.Checked = true;
            this.rbTrendLineNone.Location = new System.Drawing.Point(18, 3);
            this.rbTrendLineNone.Name = "rbTrendLineNone";
            this.rbTrendLineNone.Size = new System.Drawing.Size(51, 17);
            this.rbTrendLineNone.TabIndex = 4;
            this.rbTrendLineNone.TabStop = true;
            this.rbTrendLineNone.Text = "None";
            this.rbTrendLineNone.UseVisualStyleBackColor = true;
            this.rbTrendLineNone.CheckedChanged += new System.EventHandler(this.rbTrendLineNone_CheckedChanged);
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(7, 107);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(121, 13);
            this.Label9.TabIndex = 3;
            this.Label9.Text = "Set Trendline on Plot to:";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(6, 18);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(188, 13);
            this.Label8.TabIndex = 2;
            this.Label8.Text = "Show PV value on the linearity plot as:";
            // 
            // GroupBox10
            // 
            this.GroupBox10.Controls.Add(this.txt_PVCOTravel);
            this.GroupBox10.Controls.Add(this.txt_CORange);
            this.GroupBox10.Controls.Add(this.txt_PVRange);
            this.GroupBox10.Controls.Add(this.Label7);
            this.GroupBox10.Controls.Add(this.Label6);
            this.GroupBox10.Controls.Add(this.Label5);
            this.GroupBox10.Location = new System.Drawing.Point(3, 3);
            this.GroupBox10.Name = "GroupBox10";
            this.GroupBox10.Size = new System.Drawing.Size(212, 107);
            this.GroupBox10.TabIndex = 13;
            this.GroupBox10.TabStop = false;
            this.GroupBox10.Text = "PV and CO Statistics";
            // 
            // txt_PVCOTravel
            // 
            this.txt_PVCOTravel.Location = new System.Drawing.Point(90, 73);
            this.txt_PVCOTravel.Name = "txt_PVCOTravel";
            this.txt_PVCOTravel.ReadOnly = true;
            this.txt_PVCOTravel.Size = new System.Drawing.Size(114, 20);
            this.txt_PVCOTravel.TabIndex = 5;
            // 
            // txt_CORange
            // 
            this.txt_CORange.Location = new System.Drawing.Point(90, 46);
            this.txt_CORange.Name = "txt_CORange";
            this.txt_CORange.ReadOnly = true;
            this.txt_CORange.Size = new System.Drawing.Size(114, 20);
            this.txt_CORange.TabIndex = 4;
            // 
            // txt_PVRange
            // 
            this.txt_PVRange.Location = new System.Drawing.Point(90, 22);
            this.txt_PVRange.Name = "txt_PVRange";
            this.txt_PVRange.ReadOnly = true;
            this.txt_PVRange.Size = new System.Drawing.Size(114, 20);
            this.txt_PVRange.TabIndex = 3;
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(6, 76);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(80, 13);
            this.Label7.TabIndex = 2;
            this.Label7.Text = "PV / CO Travel";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(6, 49);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(57, 13);
            this.Label6.TabIndex = 1;
            this.Label6.Text = "CO Range";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(6, 25);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(56, 13);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "PV Range";
            // 
            // linearityPlot1
            // 
            this.linearityPlot1.DisplayPVas = JalsaLia.LinearityPlot.DisplayAs.RawPVData;
            this.linearityPlot1.Location = new System.Drawing.Point(228, 12);
            this.linearityPlot1.Name = "linearityPlot1";
            this.linearityPlot1.Size = new System.Drawing.Size(413, 408);
            this.linearityPlot1.TabIndex = 16;
            this.linearityPlot1.Text = "linearityPlot1";
            this.linearityPlot1.TrendLine = Gigasoft.ProEssentials.Enums.SGraphPlottingMethod.Point;
            // 
            // Linearity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linearityPlot1);
            this.Controls.Add(this.gBox_Equation);
            this.Controls.Add(this.GroupBox11);
            this.Controls.Add(this.GroupBox10);
            this.Name = "Linearity";
            this.Size = new System.Drawing.Size(658, 459);
            this.gBox_Equation.ResumeLayout(false);
            this.gBox_Equation.PerformLayout();
            this.GroupBox11.ResumeLayout(false);
            this.GroupBox11.PerformLayout();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.GroupBox10.ResumeLayout(false);
            this.GroupBox10.PerformLayout();
            this.ResumeLayout(false);

        }
        internal System.Windows.Forms.GroupBox gBox_Equation;
        internal System.Windows.Forms.Label lbl_Coeff_CO1;
        internal System.Windows.Forms.Label lbl_Coeff_CO2;
        internal System.Windows.Forms.TextBox txt_Coeff_CO0;
        internal System.Windows.Forms.TextBox txt_Coeff_CO1;
        internal System.Windows.Forms.TextBox txt_Coeff_CO2;
        internal System.Windows.Forms.Label lbl_PVEquals;
        internal System.Windows.Forms.GroupBox GroupBox11;
        internal System.Windows.Forms.Panel Panel3;
        internal System.Windows.Forms.RadioButton rb_MostFreqPV;
        internal System.Windows.Forms.RadioButton rb_DisplayAveragePV;
        internal System.Windows.Forms.RadioButton rb_RawPVValue;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.RadioButton rbTrendLineLinear;
        internal System.Windows.Forms.RadioButton rb_TrendLine2ndOrder;
        internal System.Windows.Forms.RadioButton rbTrendLineNone;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.GroupBox GroupBox10;
        internal System.Windows.Forms.TextBox txt_PVCOTravel;
        internal System.Windows.Forms.TextBox txt_CORange;
        internal System.Windows.Forms.TextBox txt_PVRange;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        private LinearityPlot linearityPlot1;
    }
}
