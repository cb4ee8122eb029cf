/*
 * Binds the live CO and PV tags to a PV-versus-CO scatter plot and fills read-only boxes with the
 * PV and CO ranges and their travel ratio. Two groups of radio buttons feed two shared handlers:
 * one sets how PV points are drawn (raw, averaged or most frequent), the other sets the trend
 * line. Both handlers then call SetTrendEquation, which lays out and fills the equation box from
 * the plot's best-fit coefficients.
 */
using System;
using System.Windows.Forms;
using TunerCommBase;
using JalsaLia;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public partial class Linearity : UserControl, IStatsPanel
    {
        public Linearity()
        {
            InitializeComponent();
        }

        public void LoadTags(ConfigData Config, StaticData Static, LiveData Live)
        {
            // A column index of -1 means the tag is absent; the plot and statistics are only
            // filled when both PV and CO exist, otherwise earlier contents stay.
            int PVindex = Static.pvCol, COindex = Static.coCol;

            if ((PVindex != -1) & (COindex != -1))
            {
                linearityPlot1.SetPVCOTags(Live.CO, Live.PV);
                linearityPlot1.PeString.MainTitle = "Linearity Plot (PV vs CO)";
                linearityPlot1.PeString.SubTitle  = "";

                // ComputePlot runs after the tags and titles are set so the plot is built from the
                // new data.
                linearityPlot1.ComputePlot();

                // A zero CO travel shows "N/A" rather than dividing by zero; e.g. PV travel 12 and
                // CO travel 8 shows "1.5".
                txt_PVCOTravel.Text = (Live.CO.Travel == 0) ? "N/A" : ((Live.PV.Travel / Live.CO.Travel).ToString("G4"));
                txt_CORange.Text    = Live.CO.Min.ToString("G4") + " - " + Live.CO.Max.ToString("G4");
                txt_PVRange.Text    = Live.PV.Min.ToString("G4") + " - " + Live.PV.Max.ToString("G4");
            }
        }
        
        public System.Windows.Forms.Control ControlReference { get { return this; } }
        public string ButtonName{get{ return "Linearity";}}
        #region Options
        /// <summary>
        /// Shared by all three PV display buttons.
        /// </summary>
        private void rb_RawPVValue_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            
            // CheckedChanged fires for both the button being cleared and the one being set, so
            // acting only on the checked one updates the plot once per choice.
            if (radioButton.Checked)
            {
                if (radioButton == rb_DisplayAveragePV)	{
                    linearityPlot1.DisplayPVas = LinearityPlot.DisplayAs.AveragePVData;
                }
                else if (radioButton == rb_MostFreqPV)	{
                    linearityPlot1.DisplayPVas = LinearityPlot.DisplayAs.ModePVData;
                }
                else {
                    linearityPlot1.DisplayPVas = LinearityPlot.DisplayAs.RawPVData;
                }

                SetTrendEquation();
            }
        }

        private void rbTrendLineNone_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            
            if (radioButton.Checked)
            {
                if (radioButton == rb_TrendLine2ndOrder)
                    linearityPlot1.TrendLine = SGraphPlottingMethod.PointsPlusBestFitCurve;
                else if (radioButton == rbTrendLineLinear)
                    linearityPlot1.TrendLine = SGraphPlottingMethod.PointsPlusBestFitLine;
                else
                    linearityPlot1.TrendLine = SGraphPlottingMethod.Point;

                SetTrendEquation();
            }
        }
        
        /// <summary>
        /// The box is hidden first, so with no trend line (Point) it stays hidden.
        /// </summary>
        private void SetTrendEquation()
        {
            txt_Coeff_CO2.TextAlign = HorizontalAlignment.Right;
            txt_Coeff_CO1.TextAlign = HorizontalAlignment.Right;
            txt_Coeff_CO0.TextAlign = HorizontalAlignment.Right;
            gBox_Equation.Visible = false;

            // The linear fit hides the CO² row and moves the CO and constant rows up to the first
            // two slots.
            if (linearityPlot1.TrendLine == SGraphPlottingMethod.PointsPlusBestFitLine)
            {
                gBox_Equation.Visible = true;
                txt_Coeff_CO2.Visible = false;
                lbl_Coeff_CO2.Visible = false;
                txt_Coeff_CO1.Top = 20;
                lbl_Coeff_CO1.Top = 20;
                txt_Coeff_CO0.Top = 46;

                // Column index k of BestFitCoeffs is read as the coefficient of CO to the power k,
                // matching the labels.
                txt_Coeff_CO1.Text = linearityPlot1.PePlot.Option.BestFitCoeffs[0, 1].ToString("G4");
                txt_Coeff_CO0.Text = linearityPlot1.PePlot.Option.BestFitCoeffs[0, 0].ToString("G4");
            }
            else if (linearityPlot1.TrendLine == SGraphPlottingMethod.PointsPlusBestFitCurve)
            {
                gBox_Equation.Visible = true;
                txt_Coeff_CO2.Visible = true;
                lbl_Coeff_CO2.Visible = true;
                // Restores the three-row layout, the same positions the designer sets.
                txt_Coeff_CO1.Top = 46;
                lbl_Coeff_CO1.Top = 46;
                txt_Coeff_CO0.Top = 72;

                txt_Coeff_CO2.Text = linearityPlot1.PePlot.Option.BestFitCoeffs[0,2].ToString("G4");
                txt_Coeff_CO1.Text = linearityPlot1.PePlot.Option.BestFitCoeffs[0,1].ToString("G4");
                txt_Coeff_CO0.Text = linearityPlot1.PePlot.Option.BestFitCoeffs[0,0].ToString("G4");
            }
        }
        #endregion
    }
}
