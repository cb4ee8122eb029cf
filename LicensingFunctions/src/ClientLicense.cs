/*
 * Wraps the licensing base class for one product so the application can check a license and
 * activate it online or offline. It can also deactivate it, refresh it, save it to a file and
 * delete that file. The private licenseContent string is the state these calls share: activation
 * and refresh fill it by ref, Load parses it, SaveLicenseFile writes it to disk and
 * getLicenseContent returns it. A fresh instance has nothing to save until an activation or
 * refresh succeeds. Failures show up as a false return, usually with LastError set; several
 * methods also swallow exceptions.
 */
using System;
using System.Collections.Generic;
using com.softwarekey.Client.Licensing;
using com.softwarekey.Client.Utils;
using com.softwarekey.Client.WebService.XmlActivationService;
using LicensingFunctions;
using Telerik.WinControls.UI;
using com.softwarekey.Client.WebService.XmlLicenseFileService;

namespace LicensingFunctions
{
  public class ClientLicense : License
  {

    #region Members

    /// <summary>
    /// IsValid needs at least this many system identifiers to match; with 1, any single match among
    /// those the constructor configured is enough.
    /// </summary>
    private const int m_minIdentifierMatches = 1;
    private const bool m_RefreshLicenseAlwaysRequired = false;
    /// <summary>
    /// Upper bound, in days since SignatureDate, of the window in which IsRefreshLicenseAttemptDue
    /// reports true.
    /// </summary>
    private const int m_RefreshLicenseAttemptFrequency = 7;

    /// <summary>
    /// Only this class can assign this private field, and it never does, so it stays 0.
    /// IsRefreshLicenseRequired is then always false, and an attempt is due when the age in days is
    /// above 0 and at most 7.
    /// </summary>
    private int m_RefreshLicenseRequireFrequency;
    /// <summary>
    /// Raw license text, null until an activation or refresh writes it.
    /// </summary>
    private string licenseContent;

    private static readonly AuthorEncryptionKey m_EncryptionKey =
      new AuthorEncryptionKey(@"ENCRYPTION_KEY_ID_PLACEHOLDER", @"ENCRYPTION_KEY_PLACEHOLDER");

    #endregion

    #region Constructors

    /// <summary>
    /// Binds the license to three machine identifiers: network card, computer name and disk volume
    /// serial. With m_minIdentifierMatches at 1, one of the three still matching passes IsValid.
    /// </summary>
    public ClientLicense( int _myProductId ) : base( m_EncryptionKey, true, true
                                                        , _myProductId, "", new List<SystemIdentifierAlgorithm>(
                                                        new SystemIdentifierAlgorithm[]{
                                                            new NicIdentifierAlgorithm(),
                                                            new ComputerNameIdentifierAlgorithm(),
                                                            new HardDiskVolumeSerialIdentifierAlgorithm()})) 
   { ProductVersion = "1.0.0.4"; }

    /// <summary>
    /// Binds the license to a single network-name identifier built from the lower-cased path, so
    /// differences in path casing give the same identifier. A null path throws
    /// NullReferenceException before the base constructor runs.
    /// </summary>
    public ClientLicense( int _myProductId, string licenseFilePath ) : base( m_EncryptionKey, true, true
                                                        , _myProductId, "", new List<SystemIdentifierAlgorithm>(
                                                        new SystemIdentifierAlgorithm[]{new NetworkNameIdentifierAlgorithm(licenseFilePath.ToLower())})) 
   { ProductVersion = "1.0.0.4"; }

    #endregion

    #region Properties

    /// <summary>
    /// Example with the require frequency at 0: signed 3 days ago gives 3 &lt;= 7 and 3 &gt; 0, so
    /// true; signed 10 days ago fails the first test, so false.
    /// </summary>
    private bool IsRefreshLicenseAttemptDue
    {
      #region get...

      get
      {
        TimeSpan span = DateTime.UtcNow.Subtract(this.SignatureDate);

        if (span.TotalDays <= m_RefreshLicenseAttemptFrequency && span.TotalDays > this.m_RefreshLicenseRequireFrequency)
          return true;

        return false;
      } //get...

      #endregion
    }

    /// <summary>
    /// True only when a positive require frequency is set and the license is older than that many
    /// days.
    /// </summary>
    private bool IsRefreshLicenseRequired
    {
      #region get...

      get
      {
        TimeSpan span = DateTime.UtcNow.Subtract(SignatureDate);

        if (m_RefreshLicenseRequireFrequency > 0 && span.TotalDays > m_RefreshLicenseRequireFrequency)
          return true;

        return false;
      } //get...

      #endregion
    }


    #endregion
    #region Methods

    /// <summary>
    /// Runs the system clock check before the identifier check; on either failure it stores the
    /// matching error in LastError and stops. Error 9400 marks too few matching identifiers.
    /// </summary>
    public bool IsValid()
    {
      #region Check system time...

      SystemValidation systemClockValidation = new SystemClockValidation();

      bool isValid = systemClockValidation.Validate();
      if (!isValid)
      {
        this.LastError = systemClockValidation.LastError;

        return false;
      }

      #endregion

      #region Check minimum identifier matches...

      isValid = (this.NumberOfMatchingIdentifiers >= m_minIdentifierMatches);
      if (!isValid)
      {
        this.LastError = new LicenseError(9400);

        return false;
      }

      #endregion

      return true;
    } //IsValid

    public string getLicenseContent()
    {
        return licenseContent; 
    }

    /// <summary>
    /// Any exception becomes false. File.Delete does not throw for a missing file, so deleting an
    /// absent license still returns true.
    /// </summary>
    public bool RemoveLicense(string m_licenseFilePath)
    {
        try
        {
            System.IO.File.Delete(m_licenseFilePath);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Writes a manual request file for offline activation; any failure returns false without
    /// detail (the overload below returns the exception).
    /// </summary>
    public bool getManualHTML(string reqData, string _path)
    {
        try
        {
            ManualRequestFile manReqFile = new ManualRequestFile(reqData, _path);
            manReqFile.Save();
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The base call fills licenseContent by ref, and Load then parses it into this instance.
    /// Nothing is written to disk here; call SaveLicenseFile afterwards.
    /// </summary>
    public bool ActivateOnline(int licenseId, string password)
    {
        WebServiceHelper wsHelper = new WebServiceHelper();

        XmlActivationService ws = wsHelper.GetNewXmlActivationServiceObject();
        if (null == ws)
        {
            this.LastError = wsHelper.webLastError;
            return false;
        }

            bool isSuccess = base.ActivateInstallationLicenseFile(licenseId, password, ws, ref licenseContent);
            if (!isSuccess)
                return false;

            Load(licenseContent);
            return true;
    } //ActivateOnline

    public bool ActivateOffline(string response)
    {
        // A local receives the response, so licenseContent keeps its old value when processing
        // fails.
        string licenceContent = "";
        bool isSuccess = false;

        isSuccess = base.ProcessActivateInstallationLicenseFileResponse(response, ref licenceContent);
        if (isSuccess)
        {
            this.licenseContent = licenceContent;
            
            return this.Load(licenseContent);
        }

       return isSuccess;
    }

    /// <summary>
    /// Unlike ActivateOffline, this passes licenseContent by ref and calls Load whatever the base
    /// call returned. Any exception becomes false.
    /// </summary>
    public bool ProcessOfflineActivation(string _activationCode)
    {
        try
        {
            bool retValue = base.ProcessActivateInstallationLicenseFileResponse(_activationCode, ref licenseContent);

            Load(licenseContent);

            return retValue;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The local license file is deleted only after the server confirms deactivation; an I/O error
    /// from that delete is not caught here.
    /// </summary>
    public bool DeactivateOnline(string lfFilePath)
    {
        WebServiceHelper wsHelper = new WebServiceHelper();

        XmlActivationService ws = wsHelper.GetNewXmlActivationServiceObject();
        if (null == ws)
        {
            this.LastError = wsHelper.webLastError;
            return false;
        }

        bool isSuccess = base.DeactivateInstallation(ws);
        if (isSuccess)
        {
            System.IO.File.Delete(lfFilePath);
        }

        return isSuccess;
    } //DeactivateOnline

    /// <summary>
    /// Server failures that mean the installation can no longer be used delete the local file;
    /// other failures, such as a missing service object, leave it in place.
    /// </summary>
    public bool RefreshLicense(string lfLocation)
    {
        WebServiceHelper wsHelper = new WebServiceHelper();

        XmlLicenseFileService ws = wsHelper.GetNewXmlLicenseFileServiceObject();
        if (null == ws)
        {
            this.LastError = wsHelper.webLastError;
            return false;
        }

        bool isSuccess = base.RefreshLicense(ws, ref licenseContent);
        if (!isSuccess)
        {
        // if the license refresh fails because it is invalid for the Installation ID, delete the LF file.
          // this will force the user to re-activate

            isSuccess = this.LastError.ExtendedErrorNumber == 5010 /* Invalid ProductID */
              || this.LastError.ExtendedErrorNumber == 5015 /* Invalid Installation ID - not found */
              || this.LastError.ExtendedErrorNumber == 5016 /* Installation is deactivated */
              || this.LastError.ExtendedErrorNumber == 5017 /* Invalid License Status */;

            if (isSuccess)
            {
                System.IO.File.Delete(lfLocation);
            }
        
            return false;
        }

        // On success, the refreshed content is written back to the same path.
        isSuccess = SaveLicenseFile(lfLocation);
        if (!isSuccess)
          return false;

        return true;
    } //RefreshLicense

    public bool SaveLicenseFile(string _LfLocation )
    {
        try
        {
            System.IO.File.WriteAllText(_LfLocation, licenseContent);
        }
        catch (Exception e)
        {
        // Any write failure is wrapped as error 9201 along with the exception that caused it.
        LastError = new LicenseError(9201 /* An error occurred while saving the license file. */, e);
          return false;
        }

        return true;
    }
     
    /// <summary>
    /// Same as the other getManualHTML, but reports the caught exception through errorMsg, which is
    /// null on success.
    /// </summary>
    public bool getManualHTML(string reqData, string _path, out Exception errorMsg)
    {
        try
        {
            errorMsg = null;
            ManualRequestFile manReqFile = new ManualRequestFile(reqData, _path);
            manReqFile.Save();
            return true;
        }
        catch (Exception ex)
        {
            errorMsg = ex;
            return false;
        }
    }
    #endregion
  } //ClientLicense
} //namespace
