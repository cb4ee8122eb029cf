/*
 * Builds a lookup from numeric web-service return codes to readable descriptions. The range runs
 * without gaps from 5000 to 5031. The static constructor fills the dictionary once, before the
 * type is first used. Each message starts with a short title and a colon, followed by an
 * explanation of when the server returns the code. ClientLicense.RefreshLicense compares
 * LastError.ExtendedErrorNumber with 5010 and with 5015 to 5017 from this range, but does not read
 * the dictionary. Indexing a code that is not in the table throws KeyNotFoundException;
 * TryGetValue avoids that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LicensingFunctions;

namespace LicensingFunctions
{
  public static class licErrorCodes
  {
    /// <summary>
    /// A public field that is not readonly, so any caller can add or change entries, or swap out
    /// the whole dictionary, and later lookups see that.
    /// </summary>
    public static Dictionary<int, string> CodeToMessage;

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a duplicate key. Inside a static constructor that
    /// surfaces as TypeInitializationException on first access, and the type stays unusable. Every
    /// key below must therefore be unique.
    /// </summary>
    static licErrorCodes()
    {
      CodeToMessage = new Dictionary<int, string>();
      #region Return Codes

      // Codes 5000 to 5004 cover the encrypted, signed request envelope that is keyed by
      // EncryptionKeyID.
      CodeToMessage.Add(5000, "Invalid Encryption Key: Invalid EncryptionKeyID For security purposes, these Web services use public-private key encryption and digital signatures. In order to determine the keys used server side for decryption/encryption and signature verification/creation, each request is required to include an EncryptionKeyID XML element containing the author's unique EncryptionKeyID. This Return Code is generated when this element is either missing or the EncryptionKeyID itself is not valid.");
      CodeToMessage.Add(5001, "XML Encryption Error: Encryption Required For security purposes, these Web services require that all XML content aside from the EncryptionKeyID be encrypted and include a digital signature of the encrypted portion by the keys corresponding to the EncryptionKeyID. This Return Code is generated when this portion of the XML is not properly encrypted.");
      CodeToMessage.Add(5002, "XML Encryption Error: Signature Required For security purposes, these Web services require that all XML content aside from the EncryptionKeyID be encrypted and include a digital signature of the encrypted portion by the keys corresponding to the EncryptionKeyID. This Return Code is generated when digital signature cannot be verified.");
      CodeToMessage.Add(5003, "XML Encryption Error: Decryption Failure For security purposes, these Web services require that all XML content aside from the EncryptionKeyID be encrypted and include a digital signature of the encrypted portion by the keys corresponding to the EncryptionKeyID. This Return Code is generated when the encrypted portion of the XML cannot be successfully decrypted.");
      CodeToMessage.Add(5004, "XML Encryption Error: Verification Failure For security purposes, these Web services require that all XML content aside from the EncryptionKeyID be encrypted and include a digital signature of the encrypted portion by the keys corresponding to the EncryptionKeyID. This Return Code is generated when digital signature cannot be verified.");
      // 5005 means required input elements are missing from a request.
      CodeToMessage.Add(5005, "Invalid Parameters: Invalid Parameters Each Web method has optional and required input content. This Return Code is generated when one or more required input elements are missing.");
      CodeToMessage.Add(5006, "Security Check Failure: Security Check Failure Too many failed activation attempts were made in a short period of time, suggesting the possibility of a brute force attack to acquire a successful activation.");
      // 5007 also covers a ComputerID of zero, not just one that fails to parse.
      CodeToMessage.Add(5007, "Invalid ComputerID: This return code is generated when the UserCode2 (ComputerID) value in the request XML is either an invalid numeric value or 0 (zero).");
      CodeToMessage.Add(5008, "Invalid Activation Data: The License ID and/or Password could not be validated by SOLO Server. Make sure the user has a valid License ID and Password and is keying them correctly when attempting activation.");
      CodeToMessage.Add(5009, "Unregistered Customer:  If the RequireRegistration XML element is included and specified as True for an activation request, the system will verify that the customer is registered and reject the activation if the customer is indeed not registered. This Return Code is generated when this condition occurs.");
      // 5010 is one of the codes that make ClientLicense.RefreshLicense delete the local license
      // file.
      CodeToMessage.Add(5010, "Invalid ProductID:  If the ProductID XML element is included and populated for an activation request, the system will verify that this value matches the ProductID associated with the License ID. This Return Code is generated when this check fails.");
      CodeToMessage.Add(5011, "Invalid ProductID: If the ProdOption XML element is included and populated for an activation request, the system will verify that this value matches the ProdOption associated with the License ID. This Return Code is generated when this check fails.");
      CodeToMessage.Add(5012, "Invalid Product Version:  The version of the application is less than the Minimum Activation Version specified on the Product Option.");
      CodeToMessage.Add(5013, "Invalid Option Type:  The user has consumed the maximum number of activations allocated to the License ID.");
      CodeToMessage.Add(5014, "Invalid Option Type:  An invalid Product Option Type has been specified for the associated License ID. You must select one of the PLUS Option Types to be able to use the license for activation.");
      // 5015, 5016 and 5017 also trigger that deletion during a refresh, which forces the user to
      // activate again.
      CodeToMessage.Add(5015, "Invalid InstallationID:  The InstallationID in the request XML is invalid.");
      CodeToMessage.Add(5016, "Deactivated Installation:  The Installation ID has been deactivated within SOLO Server. A SOLO Server user must re-enable the Installation ID or issue a new License ID / Password to be able to continue.");
      CodeToMessage.Add(5017, "Invalid License Status:  The License ID status, as displayed on the License Details page within SOLO Server, is something other than OK.");
      CodeToMessage.Add(5018, "No Remaining Deactivations: Deactivation failed due to the absence of remaining deactivations for the License ID.");
      CodeToMessage.Add(5019, "License Expired:  The specified expiration date of the License ID is now in the past.");
      CodeToMessage.Add(5020, "Internal Authentication Failed:  Authentication failed for an internal call to a Web method.");
      CodeToMessage.Add(5021, "Invalid IP Address:  The IP address of the activating machine is not among the Allowed Activation IPs as displayed on the License Details page in SOLO Server. This Return Code is only applicable if the Product Option associated with the License ID has been configured to restrict activation to one or more client IP addresses.");
      // 5022 comes from the server's own check of the clock, separate from the local
      // SystemClockValidation in ClientLicense.IsValid.
      CodeToMessage.Add(5022, "Invalid System Time:  The date/time as displayed by the system clock is not within the threshold specified by SOLO Server. The user must correct the system clock to be able to continue.");
      CodeToMessage.Add(5023, "PLUSNative Access Not Enabled:  A call to a web service method which requires access to SoftwareKey's PLUSNative fails because either the author does not have a PLUSNative license or the license has yet to be enabled by SoftwareKey.");
      CodeToMessage.Add(5024, "Invalid XML Document:  The XML document is not properly formatted and cannot be loaded.");
      CodeToMessage.Add(5025, "Plug-in Failed:  When a pre-activation plug-in is configured on a Product Option, this Return Code is generated during activation when there is an error loading or executing the plug-in not handled by the plug-in itself.");
      CodeToMessage.Add(5026, "Plug-in Processing Failed:  When a pre-activation plug-in is configured on a Product Option, this Return Code is generated during activation when the plug-in processing indicates that the activation should be rejected.");
      // 5027 and 5028 concern network sessions and seats rather than single-machine activation.
      CodeToMessage.Add(5027, "Invalid Network Session:  The Network Session has been closed or has expired.");
      CodeToMessage.Add(5028, "No Network Seats Remaining:  No more network seats are currently free. This error will continue to be returned for the LicenseID until another network session is closed or expires.");
      CodeToMessage.Add(5029, "Invalid Trigger Code Data:  Invalid Trigger Code data was provided during activation.");
      // 5030 and 5031 are the last entries; any new code needs its own unique key so the static
      // constructor does not throw.
      CodeToMessage.Add(5030, "Protection PLUS 5 evaluation expired:  The Protection PLUS 5 evaluation has expired.");
      CodeToMessage.Add(5031, "SOLO Server evaluation expired:  The SOLO Server evaluation has expired.");

      #endregion
    }
  }


}
