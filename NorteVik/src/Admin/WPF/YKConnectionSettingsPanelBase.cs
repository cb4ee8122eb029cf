using NorteVik.Admin.WPF;

namespace NorteVik.Admin.WPF
{
    /// <summary>
    /// Class used to remove boilerplate code for container panel.
    /// </summary>
    public class YKConnectionSettingsPanelBase :
    TunerCommBase.Forms.OPC.WPFOpcConnSettingsWrapper
    {
        /// <summary>
        /// Each wrapper gets its own new view model and panel instance.
        /// </summary>
        public YKConnectionSettingsPanelBase() :
            base(new YKConnectionSettingsPanelVM(), new YKConnectionSettingsPanel())
        {
        }
    }
}
