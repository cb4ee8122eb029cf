/*
 * Code-behind for the connection settings panel; it holds no logic of its own and only builds the
 * controls declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TunerCommBase.Forms.OPC;
using TunerCommBase;
using Microsoft.Win32;

namespace NorteVik.Admin.WPF
{
    /// <summary>
    /// Interaction logic for YKConnectionSettingsPanel.xaml
    /// </summary>
    public partial class YKConnectionSettingsPanel : UserControl
    {
        public YKConnectionSettingsPanel()
        {
            InitializeComponent();
        }
    }
}
