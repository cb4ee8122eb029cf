/*
 * A view model for a dialog where the user picks an OPC server on the local machine or a remote
 * one, then writes the choices back into an OPCServerConfigurationDefinition. Initialize copies
 * the configuration into bindable properties and creates the commands. The GetServerList command
 * pings a remote host first, then browses through the browser provider. It refills
 * ListOfServerNames, selects the first entry and builds StatusMsg. Accept runs SaveChanges and
 * then raises ClosedEventForWinForms with true, while Cancel raises it with false and does not
 * save.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using OPC;
using OPC.Common;
using OPCDA.NET;
using TunerCommBase.TestingHelpers;
using TunerCommBase.Classes.Devices.CommPorts;

namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// Bound as a WPF data context, and raises PropertyChanged only for LocalHost,
    /// SelectedServerName and StatusMsg.
    /// </summary>
    public class FindOPCServerPanelVM : INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// When true, GetHost sends an empty host name, getServerList skips the ping and
        /// SaveChanges stores "localhost", so any typed HostName is ignored.
        /// </summary>
        private bool _localHost;
        public bool LocalHost 
        {
            get
            {
                return this._localHost;
            }
            set
            {
                if (this._localHost != value)
                {
                    this._localHost = value;
                    NotifyPropertyChanged( "LocalHost" );
                }
            }
        }

        /// <summary>
        /// Read by PingComputer, GetHost and SaveChanges only while LocalHost is false.
        /// </summary>
        private string _hostName;
        public string HostName
        {
            get
            {
                return this._hostName;
            }
            set
            {
                this._hostName = value;
            }
        }

        /// <summary>
        /// Created once in Initialize and then cleared and refilled in place by getServerList, so
        /// bound views follow the collection's own change events; replacing it through the setter
        /// raises no notification.
        /// </summary>
        private ObservableCollection<string> _retServerNames;
        public ObservableCollection<string> ListOfServerNames
        {
            get
            {
                return this._retServerNames;
            }
            set
            {
                this._retServerNames = value;
            }
        }

        /// <summary>
        /// Stays null until a browse fills the list; SaveChanges treats null as "keep the stored
        /// PROGID".
        /// </summary>
        private string _selServerName = null;
        public string SelectedServerName
        {
            get
            {
                return _selServerName;
            }
            set 
            {
                if (_selServerName != value)
                {
                    _selServerName = value;
                    NotifyPropertyChanged( "SelectedServerName" );
                }    
            }
        }

        /// <summary>
        /// Decides whether Username and Password go into the Host used for browsing and whether
        /// they are saved or blanked.
        /// </summary>
        private bool _useAltLogin;
        public bool UseAlternativeLogin
        {
            get
            {
                return this._useAltLogin;
            }
            set
            {
                _useAltLogin = value;
            }
        }

        private string _user;
        public string Username
        {
            get
            {
                return this._user;
            }
            set
            {
                this._user = value;
            }
        }

        private string _pass;
        public string Password
        {
            get
            {
                return this._pass;
            }
            set
            {
                this._pass = value;
            }
        }
        #endregion

        #region Output Properties And Methos
        /// <summary>
        /// getServerList clears this and then appends to it, so ping output and the browse outcome
        /// of one run end up in a single message.
        /// </summary>
        private string _statusMsg;
        public string StatusMsg
        {
        get
            {
                return this._statusMsg;
            }
            set
            {
                if (value != this.StatusMsg)
                {
                    _statusMsg = value;
                    NotifyPropertyChanged( "StatusMsg" );
                }
            }
        }

        /// <summary>
        /// Set in Initialize to a GetServerListCommand that calls getServerList.
        /// </summary>
        private ICommand _getServerList;
        public ICommand GetServerList
        {
            get
            { 
                return _getServerList;
            }
            set
            {
                _getServerList = value;
            }
        }

        /// <summary>
        /// CloseCommand whose Execute saves first; Cancel is the same type built with accept false.
        /// </summary>
        private CloseCommand _accept;
        public CloseCommand Accept
        {
            get
            {
                return _accept;
            }
            set
            {
                _accept = value;
            }
        }

        private CloseCommand _cancel;
        public CloseCommand Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }


        #endregion

        private IPing pinger;
        /// <summary>
        /// Uses the real ping and OPC server browser implementations.
        /// </summary>
        public FindOPCServerPanelVM( OPCServerConfigurationDefinition ServerConfiguration )
        {
            Initialize( ServerConfiguration, new PingWrapper(), new OPCServerBrowserProvider() );
        }

        /// <summary>
        /// Lets a caller supply the ping and browser provider, so browsing can run without a
        /// network or registered OPC components.
        /// </summary>
        public FindOPCServerPanelVM( OPCServerConfigurationDefinition ServerConfiguration, IPing Pinger, IOpcServerBrowserProvider BrowserProvider )
        {
            Initialize( ServerConfiguration, Pinger, BrowserProvider );
        }

        OPCServerConfigurationDefinition config;
        IOpcServerBrowserProvider browserProvider;
        /// <summary>
        /// The config is held by reference, so SaveChanges later changes the same object the caller
        /// passed in.
        /// </summary>
        private void Initialize( OPCServerConfigurationDefinition ServerConfiguration, IPing Pinger, IOpcServerBrowserProvider BrowserProvider )
        {
            //Create the Command Properties
            Accept = new CloseCommand( true, this );
            Cancel = new CloseCommand( false, this );

            //Store config values
            config = ServerConfiguration;
            pinger = Pinger;
            browserProvider = BrowserProvider;

            // Turns a null computer name into "" in the caller's config before ToLower is called
            // on it.
            if (ServerConfiguration.ComputerName == null) ServerConfiguration.ComputerName = "";

            // For example, "LocalHost" lowercases to "localhost" and sets LocalHost true, leaving
            // HostName null; "SRV1" sets LocalHost false and HostName "SRV1".
            if (ServerConfiguration.ComputerName.ToLower() == "localhost" || ServerConfiguration.ComputerName == "" )
            {
                LocalHost = true;
            }
            else
            {
                LocalHost = false;
                HostName = ServerConfiguration.ComputerName;
            }

            UseAlternativeLogin = ServerConfiguration.UseAltLogin;
            // Stored credentials are loaded only when alternative login is on; otherwise the
            // fields start empty.
            if (ServerConfiguration.UseAltLogin)
            {
                Username = ServerConfiguration.OPC_User;
                Password = ServerConfiguration.OPC_PW;
            }
            else
            {
                Username = "";
                Password = "";
            }

            //Output Properties
            _statusMsg = "";
            // Assigned through the fields, so construction raises no PropertyChanged.
            _retServerNames = new ObservableCollection<string>();

            //Get the Commands
            GetServerList = new GetServerListCommand( new Action( () => getServerList() ) );
        }

        /// <summary>
        /// LocalHost overrides any typed HostName. Credentials are blanked when alternative login
        /// is off. If no list was fetched, SelectedServerName is null and opc_PROGID keeps its
        /// stored value.
        /// </summary>
        public void SaveChanges()
        {
                // Writing the literal "localhost" means reopening the dialog sets LocalHost back
                // to true through Initialize.
                config.ComputerName = (LocalHost)? "localhost" : HostName;
                if (UseAlternativeLogin )
                {
                    config.OPC_User = Username;
                    config.OPC_PW = Password;
                }
                else
                {
                    config.OPC_User = "";
                    config.OPC_PW = "";
                }
                // A null selection leaves opc_PROGID unchanged, which happens when no browse ran
                // or the last browse failed or found nothing.
                if (SelectedServerName != null)
                    config.opc_PROGID = SelectedServerName;
        }

        /// <summary>
        /// Handles the GetServerList command: it pings if the host is remote, builds a Host, asks
        /// the provider for a browser and fills the list. Every outcome is reported in StatusMsg,
        /// and no exception leaves this method.
        /// </summary>
        private void getServerList()
        {
            //Clear the status message
            StatusMsg = "";

            if (!LocalHost)
            { //We need to make sure we can hit the host first.
                // A failed ping returns early, leaving the ping text in StatusMsg and the previous
                // list and selection untouched.
                if (!PingComputer())
                {
                    return;
                }
            }

            Host connectionInfo;
     
            try
            {
                //verify that the dll is registered on this computer and that DCOM settings in this computer allow communication with the remote server
                SelectedServerName = null;
                // The selection and list are reset before browsing, so a failed browse leaves no
                // stale entries behind.
                ListOfServerNames.Clear();
                connectionInfo = GetHost();
                IOpcServerBrowser browser = browserProvider.GetOpcServerBrowser( connectionInfo );


                string[] strServerList;
                // The browser fills the array through the out parameter; its length is later
                // reported as the count.
                browser.GetServerList( out strServerList );

                //Populate It'
                string server;
                foreach (string s in strServerList)
                {
                    server = s;
                    ListOfServerNames.Add( server );
                }

                //Set the value of the selected server
                if (ListOfServerNames.Count > 0)
                    SelectedServerName = ListOfServerNames.First();
                
                // For example, three names give "Success!! Found 3 OPC Servers."
                StatusMsg +=  "Success!! Found " + strServerList.GetLength( 0 ) + " OPC Servers.";
            }
            catch ( OPCException ex )
            {
                // OPC-level failures report the library's message; any other exception falls
                // through to the generic text below.
                StatusMsg += "OPC Error: " + ex.Message ;
            }
            catch 
            {
                StatusMsg += "Could Not Browse For OPC Servers.  Check to make sure the OPCENUM.EXE server is running on the remote server, or try using alternative login credentials: "  ;
            }
        }

        /// <summary>
        /// Wraps the injected IPing in a ComputerPinger, appends its result text whether or not the
        /// ping succeeds, and returns pass or fail.
        /// </summary>
        private bool PingComputer()
        {
            ComputerPinger computerPinger = new ComputerPinger( pinger );
            
            string results;
            bool returnVal = computerPinger.PingComputer( HostName, out results );
            StatusMsg += results ;

            return returnVal;
        }

        /// <summary>
        /// An empty HostName tells the OPC library to use the local machine; credentials are set
        /// only when alternative login is on, otherwise Host keeps its defaults.
        /// </summary>
        private Host GetHost()
        {
            Host connectionInfo = new Host();

            //Get the computer name
            if (!LocalHost)
                connectionInfo.HostName = HostName;
            else
                connectionInfo.HostName = "";


            //Get the User Name and Password if needed
            if (UseAlternativeLogin)
            {
                connectionInfo.UserName = Username;
                connectionInfo.Password = Password;
            }

            return connectionInfo;
        }

        /// <summary>
        /// Runs the supplied action unconditionally; CanExecute is always true and
        /// CanExecuteChanged is never raised.
        /// </summary>
        public class GetServerListCommand : ICommand
        {
            Action myAction;

            public GetServerListCommand( Action Action )
            {
                this.myAction = Action;
            }

            #region ICommand Members
            public bool CanExecute( object parameter )
            {
                return true;
            }
            public event EventHandler CanExecuteChanged;
            public void Execute( object parameter )
            {
                myAction();
            }
            #endregion
        }

        /// <summary>
        /// Shared by Accept and Cancel; the accept flag decides whether Execute saves.
        /// </summary>
        public class CloseCommand : ICommand
        {
            bool accept;
            FindOPCServerPanelVM owner;
            public CloseCommand( bool Accept, FindOPCServerPanelVM owner )
            {
                accept = Accept;
                this.owner = owner;
            }
            #region ICommand Members
            public bool CanExecute(object parameter)
            {
                return true;
            }
            public event EventHandler CanExecuteChanged;
            public event EventHandler ClosedEventForWinForms;
            public void Execute(object parameter)
            {
                if (accept) owner.SaveChanges();
                // SaveChanges runs before the event, so a handler that closes the form sees the
                // updated config. The boxed accept flag is passed as sender so the handler can
                // tell Accept from Cancel.
                if (ClosedEventForWinForms != null) ClosedEventForWinForms( accept, null );
            }
            #endregion
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        void NotifyPropertyChanged( string info )
        {
            if (PropertyChanged != null)
            {
                PropertyChanged( this, new PropertyChangedEventArgs( info ) );
            }
        }
        #endregion

    }
}
