// Stand-in for the SoftwareKey PLUSManaged licence error type (com.softwarekey.Client.Licensing),
// written from its callers: an error number, an optional extended number (a licence server
// return code) and its text.
using System;

namespace com.softwarekey.Client.Licensing
{
    public class LicenseError
    {
        public const int ERROR_NONE = 0;
        public const int ERROR_LICENSE_FILE_NOT_FOUND = 9001;
        public const int ERROR_LICENSE_FILE_INVALID = 9002;
        public const int ERROR_LICENSE_SIGNATURE_INVALID = 9003;
        public const int ERROR_INVALID_ARGUMENT = 9004;
        public const int ERROR_WEBSERVICE_RETURNED_FAILURE = 9100;
        public const int ERROR_WEBSERVICE_CALL_FAILED = 9101;
        public const int ERROR_WEBSERVICE_INVALID_RESPONSE = 9102;
        public const int ERROR_COULD_NOT_SAVE_LICENSE = 9201;
        public const int ERROR_SYSTEM_TIME_INVALID = 9300;
        public const int ERROR_INVALID_SYSTEM_IDENTIFIERS = 9400;

        public LicenseError(int errorNumber) : this(errorNumber, 0, null) { }

        public LicenseError(int errorNumber, Exception innerException) : this(errorNumber, 0, innerException) { }

        public LicenseError(int errorNumber, int extendedErrorNumber) : this(errorNumber, extendedErrorNumber, null) { }

        public LicenseError(int errorNumber, int extendedErrorNumber, Exception innerException)
        {
            ErrorNumber = errorNumber;
            ExtendedErrorNumber = extendedErrorNumber;
            InnerException = innerException;
        }

        public int ErrorNumber { get; private set; }

        /// <summary>
        /// The licence server's return code when the server refused a request, else 0.
        /// </summary>
        public int ExtendedErrorNumber { get; private set; }

        public Exception InnerException { get; private set; }

        public string ErrorString
        {
            get
            {
                string text;
                switch (ErrorNumber)
                {
                    case ERROR_NONE: text = "No error."; break;
                    case ERROR_LICENSE_FILE_NOT_FOUND: text = "The license file could not be found."; break;
                    case ERROR_LICENSE_FILE_INVALID: text = "The license file could not be read: it is not a license file."; break;
                    case ERROR_LICENSE_SIGNATURE_INVALID: text = "The license file's signature could not be verified."; break;
                    case ERROR_INVALID_ARGUMENT: text = "An argument was missing or invalid."; break;
                    case ERROR_WEBSERVICE_RETURNED_FAILURE: text = "The licensing server refused the request (return code " + ExtendedErrorNumber + ")."; break;
                    case ERROR_WEBSERVICE_CALL_FAILED: text = "The licensing server could not be contacted."; break;
                    case ERROR_WEBSERVICE_INVALID_RESPONSE: text = "The licensing server's response could not be read."; break;
                    case ERROR_COULD_NOT_SAVE_LICENSE: text = "An error occurred while saving the license file."; break;
                    case ERROR_SYSTEM_TIME_INVALID: text = "The system clock is not valid: files are dated in the future."; break;
                    case ERROR_INVALID_SYSTEM_IDENTIFIERS: text = "The license is not valid for this system: too few system identifiers match."; break;
                    default: text = "License error " + ErrorNumber + "."; break;
                }
                if (InnerException != null) text += " " + InnerException.Message;
                return text;
            }
        }

        public override string ToString()
        {
            return ErrorString;
        }
    }

    /// <summary>
    /// The encryption key pair the licence author was given.
    /// </summary>
    public class AuthorEncryptionKey
    {
        public AuthorEncryptionKey(string encryptionKeyID, string encryptionKey)
        {
            EncryptionKeyID = encryptionKeyID;
            EncryptionKey = encryptionKey;
        }

        public string EncryptionKeyID { get; private set; }
        public string EncryptionKey { get; private set; }
    }
}
