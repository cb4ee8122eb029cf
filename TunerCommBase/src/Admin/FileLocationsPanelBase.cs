using System.Windows.Forms;

namespace TunerCommBase
{
    /// <summary>
    /// The configuration tool's panel for one server definition.
    /// </summary>
    public abstract class FileLocationsPanelBase : UserControl
    {
        public abstract void LoadFromDefinition(ServerConfigurationDefinitionBase Definition);

        public abstract ServerConfigurationDefinitionBase SaveToDefinition();
    }
}
