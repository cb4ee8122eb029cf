/*
 * Holds the state of a find-OPC-server screen as plain get/set properties. The state covers the
 * choice between the local host and a named host, optional alternative credentials, the array of
 * server names found, a status message and an ICommand for fetching the list. No setter validates
 * or raises change notifications, so a bound view sees new values only when it rereads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorteVik.Admin
{
    public class cls_FindOPCServer
    {
        private bool _localHost;
        private string _hostName;
        /// <summary>
        /// The property hands out this same array instance, so any holder can change its contents
        /// in place.
        /// </summary>
        private string[] _retServerNames;
        private bool _useAltLogin;
        private string _user;
        private string _pass;
        private string _statusMsg;
        /// <summary>
        /// This stays null until something assigns it, because the class never creates the command
        /// itself.
        /// </summary>
        private ICommand _GetServerListCommand;

        public bool LocalHost { get { return _localHost; } set { _localHost = value; } }
        public string HostName { get { return _hostName; } set { _hostName = value; } }

        public string[] ListOfServerNames { get { return _retServerNames; } set { _retServerNames = value; } }
        public bool UseAlternativeLogin { get { return _useAltLogin; } set { _useAltLogin = value; } }
        public string Username { get { return _user; } set { _user = value; } }
        public string Password { get { return _pass; } set { _pass = value; } }
        public string StatusMsg { get { return _statusMsg; } set { _statusMsg = value; } }
        public ICommand GetServerListCommand { get { return _GetServerListCommand; } set { _GetServerListCommand = value; } }
        
    }
}
