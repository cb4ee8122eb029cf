/*
 * Holds the enabled or disabled status of five product features, each Disabled until the
 * constructor sets all five.
 */
using LicensingFunctions;

namespace LicensingFunctions
{
  public class productFeatures 
  {
    public FeatureStatus OnlineMode = FeatureStatus.Disabled;
    public FeatureStatus OfflineMode = FeatureStatus.Disabled;
    public FeatureStatus Statistics = FeatureStatus.Disabled;
    public FeatureStatus BrowseOnline = FeatureStatus.Disabled;
    public FeatureStatus EnableAllOfflineControllers = FeatureStatus.Disabled;

    /// <summary>
    /// The parameter order differs from the field order: the first argument sets BrowseOnline, the
    /// fourth sets OnlineMode and _offlineImport sets OfflineMode.
    /// </summary>
    public productFeatures(FeatureStatus _browseOnline, FeatureStatus _offlineImport, FeatureStatus _statistics, FeatureStatus _onlineMode, FeatureStatus _allCtrlOffline)
    {
      OnlineMode = _onlineMode;
      OfflineMode = _offlineImport;
      Statistics = _statistics;
      BrowseOnline = _browseOnline;
      EnableAllOfflineControllers = _allCtrlOffline;
    }
      }
}
