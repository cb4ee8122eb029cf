// Stand-in for the network licence server (the vendor's Enterprise License Manager, a WCF
// service), written from its client in LicensingFunctions. It listens on 127.0.0.1 only, at
// the address the client builds (http://127.0.0.1:<port>/Design_Time_Addresses/cs_LicenseService/Licensing/),
// holds no master licences, and refuses every seat request. It reports version 1.2.0.0, the lowest the
// seat request form accepts.
// Start: mono LicenseServer.exe [port]   (port 8732 when none is given)
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace LicenseServer
{
    [DataContract(Name = "myLicenseInfo", Namespace = "http://schemas.datacontract.org/2004/07/cs_LicenseService")]
    public class myLicenseInfo
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public int ProductCode { get; set; }
        [DataMember] public string LicenseXML { get; set; }
        [DataMember] public string ShortName { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int OccupiedSeats { get; set; }
        [DataMember] public int MaxCheckOutInDays { get; set; }
        [DataMember] public string Password { get; set; }
    }

    [ServiceContract(Namespace = "http://tempuri.org/", Name = "iLicenseService")]
    public interface iLicenseService
    {
        [OperationContract]
        Version GetServerVersion();

        [OperationContract]
        myLicenseInfo[] getAllAvailableLicenses();

        [OperationContract]
        string requestLicense(int licenseID, DateTime dateRequested, DateTime dateExpires, string machineName,
            string userName, string userEmail, string reserved1, string reserved2);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LicenseService : iLicenseService
    {
        private readonly myLicenseInfo[] masterLicenses = new myLicenseInfo[0];

        public Version GetServerVersion()
        {
            return typeof(LicenseService).Assembly.GetName().Version;
        }

        public myLicenseInfo[] getAllAvailableLicenses()
        {
            return masterLicenses;
        }

        /// <summary>
        /// A seat can only be lent from a master licence this server holds; it holds none.
        /// </summary>
        public string requestLicense(int licenseID, DateTime dateRequested, DateTime dateExpires, string machineName,
            string userName, string userEmail, string reserved1, string reserved2)
        {
            foreach (myLicenseInfo master in masterLicenses)
                if (master.ID == licenseID)
                    return "Failure::No Open Seats";
            return "Failure::Master License is Invalid (no master license " + licenseID + " on this server)";
        }
    }

    public static class LicenseServerHost
    {
        public const int DefaultPort = 8732;

        public static string AddressFor(int port)
        {
            return "http://127.0.0.1:" + port + "/Design_Time_Addresses/cs_LicenseService/Licensing/";
        }

        /// <summary>
        /// Opens the service on 127.0.0.1 at the given port. Close the host to stop it.
        /// </summary>
        public static ServiceHost Start(int port)
        {
            ServiceHost host = new ServiceHost(new LicenseService(), new Uri(AddressFor(port)));
            host.AddServiceEndpoint(typeof(iLicenseService), new BasicHttpBinding(BasicHttpSecurityMode.None), "");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            ServiceHost host = Start(port);
            Console.WriteLine("License server stand-in listening at " + AddressFor(port) + " (refuses every seat request). Press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }
    }
}
