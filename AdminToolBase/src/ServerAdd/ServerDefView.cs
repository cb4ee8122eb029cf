using System.Windows.Forms;
using TunerCommBase;
using TunerCommBase.Interfaces;

namespace AdminToolBase.ServerAdd
{
    /// <summary>
    /// Shows one server definition in the connection settings panel of its plug-in (the comm
    /// panel's details area, which is disabled, so it is read only).
    /// </summary>
    public class ServerDefView : UserControl
    {
        public void Initialize(IServerCreationProvider Provider, ServerConfigurationDefinitionBase Definition)
        {
            Controls.Clear();
            FileLocationsPanelBase panel = Provider.GetLocationPanel(Definition.ServerMetadata.DisplayName);
            if (panel == null) return;
            panel.LoadFromDefinition(Definition);
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);
        }
    }
}
