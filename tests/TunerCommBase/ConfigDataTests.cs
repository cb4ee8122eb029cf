/*
 * Checks how ConfigData reads the settings document from CommBaseSetup: the values it exposes, how
 * the display-settings dialog writes back, the refusal of a document without license options, and
 * the login method chosen when groups are given without an authentication type. Each test builds
 * its own ConfigData on a fresh scratch folder.
 */
using System;
using System.Drawing;
using JalsaLia.Enums.Security;
using LicensingFunctions;
using TunerCommBase;
using Xunit;

namespace Tests.TunerCommBase
{
    public class ConfigDataTests
    {
        [Fact]
        public void SettingsDocumentIsLoaded()
        {
            string dir = CommBaseSetup.NewTempDir();
            var users = "User0=\"" + CommBaseSetup.UserEntry(true, "anna", "pw") + "\"";
            var config = new ConfigData(CommBaseSetup.NewMFG(), CommBaseSetup.Settings(dir, users));

            Assert.Equal(3, config.MaxNumberTunerSessions);
            Assert.Equal(dir, config.SessionSaveLocation);
            Assert.False(config.Touch);
            // Both controllers carry ShowOffline="true", so both are listed offline in document
            // order, but only the first has OnlineAllowed="true".
            Assert.Equal(new[] { "Allen-Bradley : ControlLogix : PIDE", "Generic : Ideal PID" }, config.OfflineControllerNames);
            Assert.Contains("Allen-Bradley : ControlLogix : PIDE", config.OnlineControllerNames);
            Assert.DoesNotContain("Generic : Ideal PID", config.OnlineControllerNames);
            Assert.True(config.Permissions.IsTunerPlus);
            Assert.Equal(LicenseTypes.Standard, config.LFType);
            Assert.Single(config.UserList);
            Assert.Equal(LoginMethods.BasicAuthentication, config.LoginMethod);
            Assert.Equal("ABComm", config.CommSettings.FirstChild.Attributes["providerId"].Value);
            Assert.Equal(2.0, config.OPCTrendUpdateMultiplier);
            // The expected color is built from the same signed ARGB integer that the opcSPColor
            // attribute holds.
            Assert.Equal(Color.FromArgb(-65536), config.DisplaySettings.opcSP);
            Assert.True(config.DisplaySettings.opcDispLegend);
        }

        [Fact]
        public void DisplaySettingsDialogWritesBackOnlyWhenConfirmed()
        {
            var config = new ConfigData(CommBaseSetup.NewMFG(), CommBaseSetup.Settings(CommBaseSetup.NewTempDir()));
            // 2.5 differs from the document's 2, so the two dialog calls below show whether the
            // dialog wrote its values back.
            config.OPCTrendUpdateMultiplier = 2.5;

            Tests.Plugins.PluginHost.Answering(System.Windows.Forms.DialogResult.Cancel, () => config.EditDisplaySettings(ConfigData.EditDisplayTab.OPC));
            Assert.Equal(2.5, config.OPCTrendUpdateMultiplier);

            Tests.Plugins.PluginHost.Answering(System.Windows.Forms.DialogResult.OK, () => config.EditDisplaySettings(ConfigData.EditDisplayTab.Fit));
            // After OK the multiplier reads 2.0, the document's value, instead of the 2.5 set
            // above; choosing the Fit tab leaves VisibleTab at 1.
            Assert.Equal(2.0, config.OPCTrendUpdateMultiplier);
            Assert.Equal(1, config.EditDisplay.VisibleTab);
        }

        [Fact]
        public void SettingsWithoutLicenseOptionsAreRefused()
        {
            // An empty licenseOptions drops the LicenseOptions element; Assert.Throws needs the
            // exact type Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => new ConfigData(CommBaseSetup.NewMFG(), CommBaseSetup.Settings(CommBaseSetup.NewTempDir(), licenseOptions: "")));
            Assert.Equal("Settings.xml improperly specified.", ex.Message);
        }

        [Fact]
        public void GroupsWithoutAuthenticationTypeSelectWindowsLogin()
        {
            var groups = "<Groups FullGroupCount=\"1\" ReadGroupCount=\"1\" FullGroup0=\"Engineers\" ReadGroup0=\"Operators\" />";
            // login is empty, so no AuthenticationType element is written; the one full group maps
            // to true and the one read group to false.
            var config = new ConfigData(CommBaseSetup.NewMFG(), CommBaseSetup.Settings(CommBaseSetup.NewTempDir(), login: "", groups: groups));

            Assert.Equal(LoginMethods.WindowsAuthentication, config.LoginMethod);
            Assert.True(config.Groups["Engineers"]);
            Assert.False(config.Groups["Operators"]);
        }
    }
}
