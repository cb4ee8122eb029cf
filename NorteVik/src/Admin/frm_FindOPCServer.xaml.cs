/*
 * The WPF user control's code-behind only loads its XAML layout and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;



namespace NorteVik.Admin
{
    /// <summary>
    /// Interaction logic for frm_FindOPCServer.xaml
    /// </summary>
    public partial class frm_FindOPCServer : UserControl
    {
        

        public frm_FindOPCServer()
        {

            InitializeComponent();
        }


    }
}
