using System.Windows.Controls;

namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// The OPC connection settings view; its DataContext is a BaseOPCConnectionSettingsPanelVM.
    /// </summary>
    public partial class BaseOPCConnectionSettingsPanel : UserControl
    {
        public BaseOPCConnectionSettingsPanel()
        {
            InitializeComponent();
        }
    }
}
