using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TunerCommBase.Interfaces;
namespace TunerCommBase
{
    public class MFGInfo : MFGInfoBase, IOnlineControllerProvider
    {
        #region Member Variables
        /// <summary>
        /// Is a list corresponding to the order in which the controller tuners appear in the 
        /// main menu. Should be single digit numbers.
        /// </summary>
        public int[] StepOrderFile;

        public string PVLongName = "Process Variable";
        public string SPLongName = "Set Point";
        public string COLongName = "Controller Output";
        /// <summary>
        /// Type of the Class inheriting from Form which holds the Ribbon toolbar/menu
        /// <para>Used for Retuning, Handshake and License Upload/Download @since 9.0</para>
        /// </summary>
        public Type RibbonType;

        /// <summary>
        /// Reference to the object inheriting the Form class which also implements
        /// TunerRibbonForm. 
        /// <para>Used for Retuning, Handshake and License Upload/Download @since 9.0</para>
        /// </summary>
        public object RibbonForm;

        /// <summary>
        /// A license file with this name must be present for the application to work
        /// </summary>
        public string LicenseFileName = "Filename.lic";
        public System.Drawing.Image displayIcon;
        #region Additional Image Support
        public Image RibbonIcon;
        public Icon ApplicationIcon=null;
        public Bitmap WideProductLogo;
        public Bitmap SquareProductLogo;
        public Bitmap ReportHeader;
        public Bitmap FeatureNotAvailableImage;
        #endregion
        /// <summary>
        /// Product ID's used in determining valid product specifications for the license file. One of the given IDs
        /// <para>must be present in the ProductDefintions of the licence file</para>
        /// </summary>
        public List<int> AcceptableProductIds;
        public int SingleProductId;
        /// <summary>
        /// Enables the site (enterprise) licence request in the configuration tool.
        /// </summary>
        public bool EnableEnterpriseLicense = false;
        /// <summary>
        /// Product name without edition, and the tuner's executable name: the configuration tool
        /// uses them to find a running tuner.
        /// </summary>
        public string BaseProductName = "";
        public string EXEName = "";

        /// <summary>
        /// Product Name string that will be used in XML retuning files and possibly other places.
        /// </summary>
        public string ProductName = "";
        public string ProductStorageLocation;
        public TunerPanelBase LoopSpecPanel;
        public TunerPanelBase WelcomePanel;
        public TunerPanelBase ReportPanel;

        /// <summary>
        /// Short names for the PV, SP, and CO that will be used where space is limited.
        /// </summary>
        public string PVShortName = "PV";
        public string SPShortName = "SP";
        public string COShortName = "CO";

        /// <summary>
        /// The name of the executable for the ConfigurationTool that should be installed alongside
        /// the Tuner for the Tuner to work correctly.
        /// </summary>
        public string ConfigToolEXEName = "ConfigTool.exe";

        public string[] CommDlls = new string[0];
        string[] IOnlineControllerProvider.CommDlls { get { return CommDlls; } }
        /// <summary>
        /// The name of the file retuning reference file. Could be "quickbuffer.xml"
        /// for example
        /// </summary>
        public string QuickListName = "quicklist.xml";

        /// <summary>
        /// Text of the GroupBox containing server connectoin elements in the PID Trend View
        /// </summary>
        public string ServerConnectionGroupText = "Server Connection Status";
        /// <summary>
        /// Image of the Button used to connect to a server containing controllers
        /// </summary>
        public Bitmap ServerConnectButtonImage = null;
        /// <summary>
        /// Tooltip text when hovering over the Connect button
        /// </summary>
        public string ServerConnectButtonText = "Connect to Server";
        #endregion

        #region Member Properties and Functions
        /// <summary>
        /// Creates a deep copy of this object. Does not change the Image or RibbionInfo references
        /// </summary>
        /// <returns></returns>
        public MFGInfo FreshCopy()
        {
            MFGInfo retInfo = new MFGInfo(DefaultOnlineCode, LicenseInfoProvider);
            if (LoopSpecPanel != null)
                retInfo.LoopSpecPanel = LoopSpecPanel.FreshCopy();
            if (ReportPanel != null)
                retInfo.ReportPanel = ReportPanel.FreshCopy();
            if (WelcomePanel != null)
                retInfo.WelcomePanel = WelcomePanel.FreshCopy();

            retInfo.CommDlls = CommDlls.ToArray();

            retInfo.ProductName = ProductName;
            retInfo.ApplicationIcon = ApplicationIcon;
            retInfo.PVLongName = PVLongName;
            retInfo.SPLongName = SPLongName;
            retInfo.COLongName = COLongName;
            retInfo.PVShortName = PVShortName;
            retInfo.SPShortName = SPShortName;
            retInfo.COShortName = COShortName;
            retInfo.ProductStorageLocation = ProductStorageLocation;
            retInfo.QuickListName = QuickListName;

            retInfo.displayIcon = displayIcon;
            if (AcceptableProductIds == null)
                retInfo.AcceptableProductIds = null;
            else
            {
                int[] ints = new int[AcceptableProductIds.Count];
                AcceptableProductIds.CopyTo(ints);
                retInfo.AcceptableProductIds = new List<int>(ints);
            }
            retInfo.SetOnlineCodes(OnlineMFGCodes);

            retInfo.ServerConnectionGroupText = ServerConnectionGroupText;
            retInfo.ServerConnectButtonImage = ServerConnectButtonImage;
            retInfo.ServerConnectButtonText = ServerConnectButtonText;
            retInfo.LicenseFileName = LicenseFileName;
            retInfo.SingleProductId = SingleProductId;

            retInfo.RibbonIcon = RibbonIcon;
            retInfo.WideProductLogo = WideProductLogo;
            retInfo.FeatureNotAvailableImage = FeatureNotAvailableImage;
            retInfo.ReportHeader = ReportHeader;
            retInfo.SquareProductLogo = SquareProductLogo;
            
            return retInfo;
        }
        
        #endregion

        public MFGInfo(string DefaultOnlineCode, LicensingFunctions.Provider.ILicenseInfoProvider LicenseInfoProvider = null) :base(DefaultOnlineCode, LicenseInfoProvider){ }
        
        public override System.DateTime BuildDate
        {
            get
            {
                //Get version number of building assembly 
                try
                {
                    string version = System.Reflection.Assembly.GetCallingAssembly().GetName().Version.ToString();
                    System.DateTime dt = System.DateTime.Parse("1/1/2000 00:00:00");
                    return dt.AddDays((int.Parse(version.Split(new char[] { '.' })[2])));
                }
                catch
                {
                    //If that fails, return build time as 1/1/2000 midnight (probably debug mode)
                    return System.DateTime.Parse("1/1/2000 00:00:00");
                }
            }
        }
    }
}
