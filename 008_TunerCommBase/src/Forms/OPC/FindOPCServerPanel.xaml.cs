using System.Windows.Controls;

namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// The OPC server finder view; its DataContext is a FindOPCServerPanelVM.
    /// </summary>
    public partial class FindOPCServerPanel : UserControl
    {
        public FindOPCServerPanel()
        {
            InitializeComponent();
        }
    }
}
