// Stand-in for the SoftwareKey SOLO Server web service proxies
// (com.softwarekey.Client.WebService.XmlActivationService / .XmlLicenseFileService), written from
// their callers. The licensing server can't be had: this stand-in keeps no licence records, so it
// answers every request with a refusal (return code 5008, the licence ID and password could not
// be validated).
using System.Xml;

namespace com.softwarekey.Client.WebService
{
    internal static class StandInServer
    {
        internal const int RefusalCode = 5008;

        /// <summary>
        /// Reads the request and answers it with the refusal code.
        /// </summary>
        internal static string Answer(string request, string method)
        {
            XmlDocument doc = new XmlDocument();
            int code = RefusalCode;
            try
            {
                doc.LoadXml(request ?? "");
            }
            catch (XmlException)
            {
                code = 5024; // not a readable XML document
            }
            return "<" + method + "Response><ResultCode>" + code + "</ResultCode></" + method + "Response>";
        }
    }
}

namespace com.softwarekey.Client.WebService.XmlActivationService
{
    public class XmlActivationService
    {
        public string Url { get; set; }
        public int Timeout { get; set; } = 30000;

        public string ActivateInstallationLicenseFile(string request)
        {
            return StandInServer.Answer(request, "ActivateInstallationLicenseFile");
        }

        public string DeactivateInstallation(string request)
        {
            return StandInServer.Answer(request, "DeactivateInstallation");
        }
    }
}

namespace com.softwarekey.Client.WebService.XmlLicenseFileService
{
    public class XmlLicenseFileService
    {
        public string Url { get; set; }
        public int Timeout { get; set; } = 30000;

        public string GetLicenseFile(string request)
        {
            return StandInServer.Answer(request, "GetLicenseFile");
        }
    }
}
