/*
 * Provides a WPF user control that carries the target of an OPC server test: a host, a ProgID and
 * a class ID. These are set either through the three-argument constructor or through the
 * properties. A button click is forwarded to OnButtonClick subscribers, with the control itself as
 * the sender.
 */
using System.Windows;
using System.Windows.Controls;


namespace NorteVik.Admin
{
    /// <summary>
    /// Interaction logic for frm_OPCServerTest_WPF.xaml
    /// </summary>
    public partial class frm_OPCServerTest_WPF : UserControl
    {
        private global::OPC.Common.Host _myHost;
        private string _myProgID;
        private string _myClassID;

        /// <summary>
        /// Handlers receive only the sender, with no event arguments.
        /// </summary>
        public delegate void MyControlEventHandler(object sender);

        public event MyControlEventHandler OnButtonClick;

        public global::OPC.Common.Host MyHostInfo { get { return _myHost; } set { _myHost = value; } }
        public string MyProgId { get { return _myProgID; } set { _myProgID = value; } }
        public string MyClassID { get { return _myClassID; } set { _myClassID = value; } }
        public void RunOPCServerTest() { }

        public frm_OPCServerTest_WPF()
        {

            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent runs before the fields are stored, so the XAML loads the same way as
        /// with the parameterless constructor.
        /// </summary>
        public frm_OPCServerTest_WPF(global::OPC.Common.Host _Host, string _ProgID, string _ClassID)
        {
            InitializeComponent();
            _myHost = _Host;
            _myProgID = _ProgID;
            _myClassID = _ClassID;
        }

        
        private void ButtonClicked(object sender, RoutedEventArgs e)
        {
            // The null check skips the call when nobody has subscribed. The sender passed on is
            // this control, not the clicked element.
            if (OnButtonClick != null) OnButtonClick(this);
        }
        
        private bool PingComputer()
        {
            return true;

        }

        private void ProcessTest()
        {
         


        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            

        }
       
    }
}
