using System.IO;
using System.Net;

namespace LicensingFunctions
{
    /// <summary>
    /// The HTML request (or return) file of a manual activation: opened on a computer with
    /// internet access, it posts the request to the vendor's manual activation page.
    /// </summary>
    public class ManualRequestFile
    {
        private const string m_ManualActivationUrl = @"MANUAL_ACTIVATION_URL_PLACEHOLDER";

        private readonly string requestXml;
        private readonly string path;

        public ManualRequestFile(string requestXml, string path)
        {
            this.requestXml = requestXml;
            this.path = path;
        }

        public void Save()
        {
            string html =
                "<html>\r\n<head><title>License Request</title></head>\r\n" +
                "<body onload=\"document.forms[0].submit()\">\r\n" +
                "<form method=\"post\" action=\"" + m_ManualActivationUrl + "\">\r\n" +
                "<input type=\"hidden\" name=\"RequestXml\" value=\"" + WebUtility.HtmlEncode(requestXml) + "\" />\r\n" +
                "<p>This file sends a license request. If nothing happens, press Submit.</p>\r\n" +
                "<input type=\"submit\" value=\"Submit\" />\r\n" +
                "</form>\r\n</body>\r\n</html>\r\n";
            File.WriteAllText(path, html);
        }
    }
}
