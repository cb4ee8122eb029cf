/*
 * Holds the editable OPC connection fields for a WPF settings view, and every setter raises
 * PropertyChanged so bindings follow. Derived plug-in view models implement LoadFromDefinition and
 * SaveToDefinition, and can use StandardLoad and StandardSave to move the shared fields between an
 * OPCServerConfigurationDefinition and these properties. The TestConnection command saves the
 * current fields into a new definition through the derived SaveToDefinition and opens the OPC test
 * dialog on it. A test therefore uses what is on screen, even if it was never saved.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// The OPC connection fields every OPC plug-in's settings panel shows (host, server, login,
    /// minimum sample time), copied from and to an OPCServerConfigurationDefinition, and the
    /// command that tests the connection.
    /// </summary>
    public abstract class BaseOPCConnectionSettingsPanelVM : BaseConnectionSettingsPanelVM, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults shown before any definition is loaded: local host, ProgID naming and a 100 ms
        /// minimum sample time.
        /// </summary>
        private bool localHost = true;
        private string computerName = "";
        private string friendlyName = "";
        private bool useProgID = true;
        private string progID = "";
        private string clsID = "";
        private bool useAltLogin;
        private string username = "";
        private string password = "";
        private int minimumSampleTime = 100;

        protected BaseOPCConnectionSettingsPanelVM()
        {
            TestConnection = new RelayCommand(RunTest);
        }

        public bool LocalHost { get { return localHost; } set { localHost = value; NotifyPropertyChanged("LocalHost"); } }
        public string ComputerName { get { return computerName; } set { computerName = value; NotifyPropertyChanged("ComputerName"); } }
        public string FriendlyName { get { return friendlyName; } set { friendlyName = value; NotifyPropertyChanged("FriendlyName"); } }
        public bool UseProgID { get { return useProgID; } set { useProgID = value; NotifyPropertyChanged("UseProgID"); } }
        public string ProgID { get { return progID; } set { progID = value; NotifyPropertyChanged("ProgID"); } }
        public string CLSID { get { return clsID; } set { clsID = value; NotifyPropertyChanged("CLSID"); } }
        public bool UseAltLogin { get { return useAltLogin; } set { useAltLogin = value; NotifyPropertyChanged("UseAltLogin"); } }
        public string Username { get { return username; } set { username = value; NotifyPropertyChanged("Username"); } }
        public string Password { get { return password; } set { password = value; NotifyPropertyChanged("Password"); } }
        public int MinimumSampleTime { get { return minimumSampleTime; } set { minimumSampleTime = value; NotifyPropertyChanged("MinimumSampleTime"); } }
        /// <summary>
        /// Bounds for MinimumSampleTime; they are set only by StandardLoad and raise no change
        /// notification.
        /// </summary>
        public int MinSampleTimeRangeMin { get; private set; }
        public int MinSampleTimeRangeMax { get; private set; }

        public ICommand TestConnection { get; private set; }

        protected void StandardLoad(OPCServerConfigurationDefinition Definition)
        {
            // Null, blank or any casing of "localhost" counts as the local computer, e.g.
            // "LocalHost" sets LocalHost true and clears ComputerName.
            LocalHost = Definition.ComputerName == null || Definition.ComputerName.Trim() == "" || Definition.ComputerName.ToLower() == "localhost";
            ComputerName = LocalHost ? "" : Definition.ComputerName;
            FriendlyName = Definition.FriendlyName;
            ProgID = Definition.opc_PROGID;
            CLSID = Definition.opc_CLSID;
            // ProgID mode is chosen when a ProgID is given or when neither ID is, so only a
            // definition with a CLSID and no ProgID opens in CLSID mode.
            UseProgID = !string.IsNullOrEmpty(ProgID) || string.IsNullOrEmpty(CLSID);
            UseAltLogin = Definition.UseAltLogin;
            Username = Definition.OPC_User;
            Password = Definition.OPC_PW;
            MinSampleTimeRangeMin = Definition.MinSampleTimeRangeMin;
            MinSampleTimeRangeMax = Definition.MinSampleTimeRangeMax;
            MinimumSampleTime = Definition.MinimumSampleTime;
        }

        protected void StandardSave(OPCServerConfigurationDefinition Definition)
        {
            // Local host is stored as an empty computer name, which StandardLoad reads back as
            // local.
            Definition.ComputerName = LocalHost ? "" : ComputerName;
            Definition.FriendlyName = FriendlyName;
            // The server is named by one of the two; a CLSID takes priority when the tuner reads
            // both, so the other is left empty.
            Definition.opc_PROGID = UseProgID ? ProgID : "";
            Definition.opc_CLSID = UseProgID ? "" : CLSID;
            Definition.UseAltLogin = UseAltLogin;
            // Credentials are dropped unless the alternate login is on, so turning it off and
            // saving clears them from the definition.
            Definition.OPC_User = UseAltLogin ? Username : "";
            Definition.OPC_PW = UseAltLogin ? Password : "";
            Definition.MinimumSampleTime = MinimumSampleTime;
        }

        /// <summary>
        /// Runs the ping/connect/group/browse test against the current fields and shows its
        /// results.
        /// </summary>
        private void RunTest()
        {
            // The derived SaveToDefinition must return an OPCServerConfigurationDefinition;
            // otherwise this cast throws.
            var def = (OPCServerConfigurationDefinition)SaveToDefinition();
            using (OPCServerTest dlg = new OPCServerTest())
            {
                dlg.SetPanelDataContext(new OPCServerTestPanelVM(def));
                // Shown modally; the using block disposes the dialog once it closes.
                dlg.ShowDialog();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string info)
        {
            // Raised on every assignment, even when the value is unchanged.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        private class RelayCommand : ICommand
        {
            private Action action;
            public RelayCommand(Action Action) { action = Action; }
            /// <summary>
            /// The test can always run; the command's enabled state never changes.
            /// </summary>
            public bool CanExecute(object parameter) { return true; }
            public event EventHandler CanExecuteChanged;
            public void Execute(object parameter) { action(); }
        }
    }
}
