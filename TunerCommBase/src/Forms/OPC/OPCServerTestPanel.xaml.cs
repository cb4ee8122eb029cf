/*
 * Code-behind for the WPF panel shown in OPCServerTest; it only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// Interaction logic for OPCServerTestPanel.xaml
    /// </summary>
    public partial class OPCServerTestPanel : UserControl
    {
        public OPCServerTestPanel()
        {
            InitializeComponent();
        }
    }
}
