using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace LicensingFunctions.NetworkLicenseReference
{
    /// <summary>
    /// A master licence the network licence server lends seats of.
    /// </summary>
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

    /// <summary>
    /// The network licence server's service.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "NetworkLicenseReference.iLicenseService")]
    public interface iLicenseService
    {
        [OperationContract]
        Version GetServerVersion();

        [OperationContract]
        myLicenseInfo[] getAllAvailableLicenses();

        /// <summary>
        /// Asks for a seat of a master licence. The answer is "Good::ID=" and the seat's ID, or
        /// the reason of a refusal.
        /// </summary>
        [OperationContract]
        string requestLicense(int licenseID, DateTime dateRequested, DateTime dateExpires, string machineName,
            string userName, string userEmail, string reserved1, string reserved2);
    }

    /// <summary>
    /// Client of the network licence server. The endpoint named WSHttpBinding_iLicenseService
    /// talks plain SOAP over HTTP (the HTTP binding that Mono implements).
    /// </summary>
    public class iLicenseServiceClient : ClientBase<iLicenseService>, iLicenseService
    {
        public iLicenseServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(CreateBinding(endpointConfigurationName), remoteAddress)
        {
        }

        private static Binding CreateBinding(string endpointConfigurationName)
        {
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            binding.Name = endpointConfigurationName;
            binding.SendTimeout = TimeSpan.FromSeconds(30);
            binding.MaxReceivedMessageSize = 4 * 1024 * 1024;
            return binding;
        }

        public Version GetServerVersion()
        {
            return Channel.GetServerVersion();
        }

        public myLicenseInfo[] getAllAvailableLicenses()
        {
            return Channel.getAllAvailableLicenses();
        }

        public string requestLicense(int licenseID, DateTime dateRequested, DateTime dateExpires, string machineName,
            string userName, string userEmail, string reserved1, string reserved2)
        {
            return Channel.requestLicense(licenseID, dateRequested, dateExpires, machineName, userName, userEmail, reserved1, reserved2);
        }
    }
}
