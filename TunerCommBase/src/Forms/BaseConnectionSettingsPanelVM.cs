namespace TunerCommBase.Forms
{
    /// <summary>
    /// View model behind a WPF server settings panel (see WPFConnSettingsWrapper).
    /// </summary>
    public abstract class BaseConnectionSettingsPanelVM
    {
        public abstract void LoadFromDefinition(ServerConfigurationDefinitionBase Definition);

        public abstract ServerConfigurationDefinitionBase SaveToDefinition();
    }
}
