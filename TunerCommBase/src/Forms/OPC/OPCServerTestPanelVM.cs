/*
 * Runs a chained connection check against an OPC server and reports each stage through bindable
 * status strings. RunTests pings the host, which is skipped when the host name is empty, then
 * connects by ProgID, or by class ID when ProgID is empty. After that it creates a group and
 * builds a browse tree. Each stage runs only if the previous one passed, and detailed log lines
 * accumulate in StatusText. The constructors differ in whether the tests run inside the
 * constructor, on a thread-pool thread, or as the caller chooses. The IPing and IOpcServerFactory
 * can be supplied from outside.
 */
using System;
using OPC;
using OPC.Common;
using OPCDA.NET;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using TunerCommBase.Classes.Devices.CommPorts;
using TunerCommBase.TestingHelpers;
using System.Windows.Threading;


namespace TunerCommBase.Forms.OPC
{
    public class OPCServerTestPanelVM : INotifyPropertyChanged
    {

        #region String Update Properties
        /// <summary>
        /// Starts empty and is only appended to during a run, so it holds the full log of that run.
        /// </summary>
        private string _statusText = "";
        public string StatusText
        {
            get
            { 
                return _statusText; 
            }
            set 
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    NotifyPropertyChanged( "StatusText" );
                }    
            }
        }

        /// <summary>
        /// Each stage status starts as "Testing..." and becomes "Passed." or "Failed."; a stage
        /// that never runs can keep the initial text.
        /// </summary>
        private string _destStatus = "Testing...";
        public string DestinationComputerStatus
        {
            get
            {
                return _destStatus;
            }
            set
            {
                if (_destStatus != value)
                {
                    _destStatus = value;
                    NotifyPropertyChanged( "DestinationComputerStatus" );
                }
            }
        }

        private string _opcStatus = "Testing...";
        public string OPCServerStatus
        {
            get
            {
                return _opcStatus;
            }
            set
            {
                if (_opcStatus != value)
                {
                    _opcStatus = value;
                    NotifyPropertyChanged( "OPCServerStatus" );
                }
            }
        }

        private string _callbackStatus = "Testing...";
        public string CallBackGroupStatus
        {
            get
            {
                return _callbackStatus;
            }
            set
            {
                if (_callbackStatus != value)
                {
                    _callbackStatus = value;
                    NotifyPropertyChanged( "CallBackGroupStatus" );
                }
            }
        }

        private string _browseStatus = "Testing...";
        public string BrowseAddressSpaceStatus
        {
            get
            {
                return _browseStatus;
            }
            set
            {
                if (_browseStatus != value)
                {
                    _browseStatus = value;
                    NotifyPropertyChanged( "BrowseAddressSpaceStatus" );
                }
            }
        }
        #endregion

        #region Private Data Variables
        private Host myHost;
        private IPing pinger;
        private IOpcServerFactory serverFactory;
        private string myProgID;
        private string myClassID;
        #endregion

        #region Commands
        /// <summary>
        /// Its Execute only raises ClosedEventForWinForms, which OPCServerTest uses to close the
        /// window.
        /// </summary>
        private CloseCommand _close;
        public CloseCommand Close
        {
            get
            {
                return _close;
            }
            set
            {
                _close = value;
            }
        }
        #endregion

        /// <summary>
        /// Passes false to Initialize and then calls RunTests directly, so the tests finish before
        /// the constructor returns and run only once.
        /// </summary>
        public OPCServerTestPanelVM( OPCServerConfigurationDefinition ConnSettings )
        {
            this.Initialize( false, GetHost( ConnSettings ), ConnSettings.opc_PROGID, ConnSettings.opc_CLSID, new PingWrapper(), new OpcServerWrapperFactory() );
            this.RunTests();
        }

        /// <summary>
        /// A computer name of "localhost" in any letter case becomes an empty HostName, which
        /// RunTests treats as local and does not ping. ComputerName must be non-null here.
        /// </summary>
        private Host GetHost( OPCServerConfigurationDefinition ConnSettings )
        {
            Host connectionInfo = new Host();
            connectionInfo.HostName = ( ConnSettings.ComputerName.ToLower() == "localhost" )? "" : ConnSettings.ComputerName ;

            if (ConnSettings.UseAltLogin)
            {
                connectionInfo.UserName = ConnSettings.OPC_User;
                connectionInfo.Password = ConnSettings.OPC_PW;
            }
            return connectionInfo;
        }
        
        /// <summary>
        /// Runs the tests on a background thread; the statuses update after construction through
        /// PropertyChanged.
        /// </summary>
        public OPCServerTestPanelVM( Host HostInfo, string ProgID, string ClassID )
        {
            Initialize( true, HostInfo, ProgID, ClassID, new PingWrapper(), new OpcServerWrapperFactory() );
        }

        public OPCServerTestPanelVM( bool AsynchRunTests, Host HostInfo, string ProgID, string ClassID, IPing Pinger, IOpcServerFactory ServerFactory )
        {
            this.Initialize( AsynchRunTests, HostInfo, ProgID, ClassID, Pinger, ServerFactory );
        }

        /// <summary>
        /// Stores the collaborators before any run starts, because RunTests reads all of these
        /// fields.
        /// </summary>
        private void Initialize( bool AsynchRunTests, Host HostInfo, string ProgID, string ClassID, IPing Pinger, IOpcServerFactory ServerFactory )
        {
            //Declare the Close Command
            Close = new CloseCommand();
            
            myHost = HostInfo;
            pinger = Pinger;
            serverFactory = ServerFactory;
            myProgID = ProgID;
            myClassID = ClassID;

            //Run the tests
            if (AsynchRunTests)
            {
                Action action = () => RunTests() ;
                // BeginInvoke runs RunTests on a thread-pool thread without waiting, so
                // PropertyChanged is raised from that thread.
                action.BeginInvoke( null, null ); 
            }
        }

        /// <summary>
        /// Each stage sets its own status. A failed ping or connect also marks every later stage
        /// Failed and returns; a failed group leaves the browse status at "Testing...".
        /// </summary>
        public void RunTests()
        {
            string results;
            bool testPassed;

            //if HostName is Empty, it assumes localhost, test gets skipped.
            if (myHost.HostName == "")
                DestinationComputerStatus = "Passed.";
            else
            {
                //Test to see if the destination computer is Pingable
                ComputerPinger pinger = new ComputerPinger( this.pinger );
                // The local ComputerPinger wraps the injected IPing held in this.pinger; its
                // result text goes to StatusText whether or not the ping passes.
                testPassed = pinger.PingComputer( myHost.HostName, out results );
                StatusText += results;

                //Set the status label based on test results
                if (testPassed)
                    DestinationComputerStatus = "Passed.";
                else
                {
                    DestinationComputerStatus = "Failed.";
                    OPCServerStatus = "Failed.";
                    CallBackGroupStatus = "Failed.";
                    BrowseAddressSpaceStatus = "Failed.";
                    return;
                }
            }            


            //Create a connection to the OPC Server
            IOpcServer OPCServer = serverFactory.GetIOpcServer();
            int ConnectionID;

            try
            {
                //verify that the dll is registered on this computer and that DCOM settings in this computer allow communication with the remote server
                if (myProgID != "")
                {
                    StatusText += "Attempting to Connect to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
                    ConnectionID = OPCServer.Connect( myHost, myProgID );
                    StatusText += "Connected to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
                }
                else
                {
                    StatusText += "Attempting to Connect to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
                    ConnectionID = OPCServer.Connect( myHost, myClassID );
                    StatusText += "Connected to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
                }
                OPCServerStatus = "Passed.";
            }
            catch ( OPCException ex )
            {
                OPCServerStatus = "Failed.";
                CallBackGroupStatus = "Failed.";
                BrowseAddressSpaceStatus = "Failed.";
                // Logs both the numeric OPC result and the message, then returns before any later
                // stage.
                StatusText += "OPC Result Exception: " + ex.Result + Environment.NewLine;
                StatusText += "OPC Exception: " + ex.Message  + Environment.NewLine;
                return;
            }
            catch 
            {
                OPCServerStatus = "Failed.";
                CallBackGroupStatus = "Failed.";
                BrowseAddressSpaceStatus = "Failed.";

                // The same ProgID or class ID choice as the connect attempt picks the name shown
                // in the failure text.
                if (myProgID != "")
                {
                    StatusText += "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myProgID + Environment.NewLine;
                }
                else
                {
                    StatusText += "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myClassID + Environment.NewLine;
                }

                StatusText += "Please check the computer name, Login Credentials, DCOM Settings and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;
                return;
            }


            //Create an OPC Callback Group
            try
            {
                StatusText += "Attempting to Create an Asynchronous Callback Group" + Environment.NewLine;
                // The group is not used afterwards; the stage passes if creating it throws
                // nothing.
                OpcGroup oGroup = OPCServer.GetGroup(  );
                StatusText += "Asynchronous Callback Group Created" + Environment.NewLine;
                CallBackGroupStatus = "Passed.";
            }
            catch (OPCException ex)
            {
                CallBackGroupStatus = "Failed.";
                StatusText += "Group could Create Asynchronous Callback Group" + Environment.NewLine;
                // The OPC result code is logged together with its text from ErrorDescriptions.
                StatusText += "OPC Exception (" + ex.Result.ToString() + "):  " + ErrorDescriptions.GetErrorDescription( ex.Result ) + Environment.NewLine ;
                return;
            }
            catch
            {
                CallBackGroupStatus = "Failed.";
                StatusText += "Group could Create Asynchronous Callback Group" + Environment.NewLine;
                return;
            }


            //Create a Browse Rree
            try
            {
                StatusText += "Attempting to Create a Browse Tree" + Environment.NewLine;
                // The TreeView is never shown; it only serves as the target ShowBrowseTree fills,
                // so the stage passes if the browse runs without throwing.
                System.Windows.Forms.TreeView tree = new System.Windows.Forms.TreeView();
                ShowBrowseTree browse = OPCServer.ShowBrowseTree( tree );
                StatusText += "Browse Tree Created" + Environment.NewLine;
                BrowseAddressSpaceStatus = "Passed.";
            }
            catch
            {
                // As the last stage, a failure here only sets its status and logs; there is
                // nothing after it to skip.
                BrowseAddressSpaceStatus = "Failed.";
                StatusText += "Could Not Browse Server Address Space" + Environment.NewLine;
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        void NotifyPropertyChanged( string info )
        {
            if (PropertyChanged != null)
            {
                PropertyChanged( this, new PropertyChangedEventArgs( info ) );
            }
        }

        /// <summary>
        /// Unlike the finder's CloseCommand, this one saves nothing and raises its event with a
        /// null sender.
        /// </summary>
        public class CloseCommand : ICommand
        {
            public bool CanExecute(object parameter)
            {
                return true;
            }
            public event EventHandler CanExecuteChanged;
            public event EventHandler ClosedEventForWinForms;
            public void Execute(object parameter)
            {
                if (ClosedEventForWinForms != null) ClosedEventForWinForms( null, null );
            }
        }

        #endregion
    }
}
