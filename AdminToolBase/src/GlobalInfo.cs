using System;
using LicensingFunctions;

namespace AdminToolBase
{
    /// <summary>
    /// State shared by the panels of the configuration tool: the licence level found by the
    /// licence panel, and the request to save the settings that the host handles.
    /// </summary>
    public class GlobalInfo
    {
        private TunerLevels licenseLevel = TunerLevels.Offline;

        /// <summary>
        /// Raised when SetLicenseLevel changes the level.
        /// </summary>
        public event EventHandler TunerLevelChanged;

        /// <summary>
        /// Raised by FirePleaseSaveSettings; the host writes every panel to the settings and saves them.
        /// </summary>
        public event EventHandler PleaseSaveSettings;

        public TunerLevels LicenseLevel
        {
            get { return licenseLevel; }
        }

        public void SetLicenseLevel(TunerLevels Level)
        {
            if (licenseLevel == Level) return;
            licenseLevel = Level;
            if (TunerLevelChanged != null) TunerLevelChanged(this, EventArgs.Empty);
        }

        public void FirePleaseSaveSettings()
        {
            if (PleaseSaveSettings != null) PleaseSaveSettings(this, EventArgs.Empty);
        }
    }
}
