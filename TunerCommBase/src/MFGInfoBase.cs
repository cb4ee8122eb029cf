using System;
using System.Collections.Generic;
using System.Linq;

namespace TunerCommBase
{
    /// <summary>
    /// The manufacturer-dependent part of MFGInfo: the online controller codes (the default code
    /// plus those the licence grants) and the licence information provider.
    /// </summary>
    public abstract class MFGInfoBase
    {
        private string[] licensedCodes = new string[0];

        protected MFGInfoBase(string DefaultOnlineCode, LicensingFunctions.Provider.ILicenseInfoProvider LicenseInfoProvider)
        {
            this.DefaultOnlineCode = DefaultOnlineCode;
            this.LicenseInfoProvider = LicenseInfoProvider ?? new LicensingFunctions.Provider.BasicLicenseInfoProvider();
        }

        public string DefaultOnlineCode { get; private set; }
        public LicensingFunctions.Provider.ILicenseInfoProvider LicenseInfoProvider { get; private set; }

        /// <summary>
        /// The default online code followed by the codes set from the licence.
        /// </summary>
        public IEnumerable<string> OnlineMFGCodes
        {
            get
            {
                var codes = new List<string>();
                if (!string.IsNullOrEmpty(DefaultOnlineCode)) codes.Add(DefaultOnlineCode);
                codes.AddRange(licensedCodes.Where(c => !codes.Contains(c)));
                return codes;
            }
        }

        public event EventHandler OnlineMFGCodesChanged;

        /// <summary>
        /// Replaces the licensed codes (null clears them) and raises OnlineMFGCodesChanged when the
        /// online codes change.
        /// </summary>
        public void SetOnlineCodes(IEnumerable<string> Codes)
        {
            string[] before = OnlineMFGCodes.ToArray();
            licensedCodes = Codes == null ? new string[0] : Codes.Where(c => c != DefaultOnlineCode).ToArray();
            if (OnlineMFGCodesChanged != null && !before.SequenceEqual(OnlineMFGCodes)) OnlineMFGCodesChanged(this, EventArgs.Empty);
        }

        public abstract DateTime BuildDate { get; }
    }
}
