using System;
using com.softwarekey.Client.Licensing;
using com.softwarekey.Client.WebService.XmlActivationService;
using com.softwarekey.Client.WebService.XmlLicenseFileService;

namespace LicensingFunctions
{
    /// <summary>
    /// Creates the licensing web service objects. When one can't be created, it returns null and
    /// webLastError says why.
    /// </summary>
    public class WebServiceHelper
    {
        /// <summary>
        /// Time allowed for a web service call, in milliseconds.
        /// </summary>
        private const int m_Timeout = 30000;

        public LicenseError webLastError = new LicenseError(LicenseError.ERROR_NONE);

        public XmlActivationService GetNewXmlActivationServiceObject()
        {
            try
            {
                XmlActivationService ws = new XmlActivationService();
                ws.Timeout = m_Timeout;
                return ws;
            }
            catch (Exception ex)
            {
                webLastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_CALL_FAILED, ex);
                return null;
            }
        }

        public XmlLicenseFileService GetNewXmlLicenseFileServiceObject()
        {
            try
            {
                XmlLicenseFileService ws = new XmlLicenseFileService();
                ws.Timeout = m_Timeout;
                return ws;
            }
            catch (Exception ex)
            {
                webLastError = new LicenseError(LicenseError.ERROR_WEBSERVICE_CALL_FAILED, ex);
                return null;
            }
        }
    }
}
