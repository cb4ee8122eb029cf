/*
 * Holds plain status text for an OPC connection test: one free-text field plus four per-step
 * results. Each step result starts as "Testing..." until it is set, and the setters do no checking
 * or change notification.
 */
namespace NorteVik.Admin
{
    public class cls_OPCTest
    {
        /// <summary>
        /// Unlike the four step statuses, this starts as null.
        /// </summary>
        private string _statusText;
        private string _destStatus = "Testing...";
        private string _opcStatus = "Testing...";
        private string _callbackStatus = "Testing...";
        private string _browseStatus = "Testing...";
        public string StatusText { get { return _statusText; } set { _statusText = value; } }
        public string DestinationComputerStatus { get { return _destStatus; } set { _destStatus = value; } }
        public string OPCServerStatus { get { return _opcStatus; } set { _opcStatus = value; } }
        public string CallBackGroupStatus { get { return _callbackStatus; } set { _callbackStatus = value; } }
        public string BrowseAddressSpaceStatus { get { return _browseStatus; } set { _browseStatus = value; } }
        
    }
}
