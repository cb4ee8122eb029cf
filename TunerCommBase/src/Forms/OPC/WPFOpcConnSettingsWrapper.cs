namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// Hosts an OPC connection settings view bound to its view model.
    /// </summary>
    public abstract class WPFOpcConnSettingsWrapper : WPFConnSettingsWrapper
    {
        protected WPFOpcConnSettingsWrapper(BaseOPCConnectionSettingsPanelVM ViewModel, System.Windows.Controls.UserControl WPFView)
            : base(ViewModel, WPFView)
        {
        }
    }
}
