using System.ComponentModel;


namespace JalsaLia.Enums.Security
{
    /// 
    /// \ingroup sincplSecurity
    ///    <summary> Login methods
    ///    This enum is intentionally closely related to the OsiSoft Sinc DataSecurityClassCs.LoginMethods 
    ///    enum. The constant values must be same as Sinc enum type.</summary>
    [Category("JalsaLia")]
    public enum LoginMethods
    {

        /// <summary> The user will be displayed a dialog box where the user may enter user name and 
        /// password to perform basic authentication. The user name must correspond to a PI mapping.
        /// For example, the name the user types in must match a user list in the PI SDK
        /// Server Manager.
        /// </summary>
        BasicAuthentication = 0,


        /// <summary> Windows inegrated account to automatically logs the user into the web site using 
        /// Windows/NT authentication. If the user's current account does not exist in the PI SDK 
        /// Server Manager, PI user list, then the login will fail. You must specifically enable this
        /// option in the PI SDK Server Manager. Pleae refer to the "PI SDK 1.3 Help" under section
        /// "Windows Security" for detail. In additon, please note that user name must be matched
        /// with "domain username" if has a domain setup. For example, the form of user name must 
        /// be like "MyDomain\USERNAME".
        /// </summary>
        WindowsAuthentication = 1                           
    }

}
