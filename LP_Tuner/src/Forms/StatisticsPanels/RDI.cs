/*
 * Maps the static data's time-unit code to a label and hands the live PV tag, with that label, to
 * the relative damping index control.
 */
using System.Windows.Forms;
using TunerCommBase;
using JalsaLia;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public partial class RDI : UserControl, IStatsPanel
    {
        private string strTimeUnits = "";
        public RDI()
        {
            InitializeComponent();            
        }

        public void LoadTags(ConfigData Config, StaticData Static, LiveData Live)
        {
            // Unlike PowerSpectrum, the unit is mapped whether or not FloatTime is set; unlisted
            // codes give "sec".
            switch (Static.DataTimeUnits)
            {
                case 0:strTimeUnits = "ms";     break;
                case 2:strTimeUnits = "min";    break;
                case 3:strTimeUnits = "hr";     break;
                default:strTimeUnits = "sec";   break;
            }

            // Without a PV column the control is left with whatever tags it had before.
            if (Static.pvCol > -1)
            {
                relativeDampingIndex1.setDataTags(Live.PV, strTimeUnits);
            }
        }

        public System.Windows.Forms.Control ControlReference { get { return this; } }
        public string ButtonName { get { return "RDI"; } }
	}
}
