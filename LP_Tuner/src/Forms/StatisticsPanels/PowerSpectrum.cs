/*
 * Passes the live PV and CO tags to a power spectrum display, after working out the time-unit
 * label for its axis. The unit comes from the static data's time-unit code only when FloatTime is
 * set; otherwise seconds are used.
 */
using System.Windows.Forms;
using TunerCommBase;
using Gigasoft.ProEssentials;
using JalsaLia;

namespace LP_Tuner.Forms.StatisticsPanels
{
    public partial class PowerSpectrum : UserControl, IStatsPanel
    {
        private string strTimeUnits = "sec";

        public PowerSpectrum()
        {
            InitializeComponent();
        }

        private ConfigData _Config;
        private StaticData _Static;
        public void LoadTags(ConfigData Config, StaticData Static, LiveData Live)
        {
            _Config = Config;
            _Static = Static;

            //
            //	Get time scale
            //
            if (_Static.FloatTime)
            {
                // Code 1 and any unlisted code fall to "sec".
                switch (_Static.DataTimeUnits)	{
                    case 0: strTimeUnits = "ms";	break;
                    case 2:	strTimeUnits = "min";	break;
                    case 3:	strTimeUnits = "hr";	break;
                    default: strTimeUnits = "sec";	break;
                }
            }
            else
            {
                strTimeUnits = "sec";
            }
            
            powerSpectrum1.strDateTime = strTimeUnits;
            powerSpectrum1.DisplayMode = JalsaLia.PowerSpectrum.DisplayModes.Frequency;
            powerSpectrum1.PeString.MainTitle = "";
            powerSpectrum1.PeString.SubTitle = "Power Spectrum";
            // The tags are assigned last, after the unit label, mode and titles are in place.
            powerSpectrum1.AllDataTags = new DataTag[] { Live.PV, Live.CO };
        }

		public System.Windows.Forms.Control ControlReference { get { return this; } }
        public string ButtonName { get { return "Power Spectrum"; } }
	
	}
}
