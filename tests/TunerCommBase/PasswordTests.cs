/*
 * Logs in through the Password form by filling its user and password controls and clicking accept,
 * then checks whether the login passed and whether the user may change tunings, for a two-user
 * list and an empty one.
 */
using System.Windows.Forms;
using TunerCommBase;
using Xunit;

namespace Tests.TunerCommBase
{
    /// <summary>
    /// The basic login rules of the Password form: users come from the settings' user list.
    /// </summary>
    public class PasswordTests
    {
        private static Password Login(string users, string name, string password)
        {
            var config = new ConfigData(CommBaseSetup.NewMFG(), CommBaseSetup.Settings(CommBaseSetup.NewTempDir(), users));
            var form = new Password(config, config.myMFGInfo);
            // Button.PerformClick only raises Click when the button can be selected, which needs
            // the form shown.
            form.Show();
            ((ComboBox)form.Controls.Find("txt_User", true)[0]).Text = name;
            form.Controls.Find("txt_PW", true)[0].Text = password;
            // Any message box the accept click opens is answered with OK so the test does not
            // block.
            Tests.Plugins.PluginHost.Answering(DialogResult.OK, () => ((Button)form.Controls.Find("btn_Accept", true)[0]).PerformClick());
            return form;
        }

        /// <summary>
        /// Anna is stored with CanChangeTunings true and bob with false, each hex-encoded by
        /// UserEntry.
        /// </summary>
        private static readonly string TwoUsers = "User0=\"" + CommBaseSetup.UserEntry(true, "Anna", "secret") + "\" User1=\"" + CommBaseSetup.UserEntry(false, "bob", "pw2") + "\"";

        [Fact]
        public void UserWithTuningRightLogsIn()
        {
            using (var form = Login(TwoUsers, "Anna", "secret"))
            {
                Assert.True(form.passed);
                Assert.True(form.CanChangeTunings);
                Assert.Equal("Anna", form.UserName);
            }
        }

        [Fact]
        public void ReadOnlyUserLogsInWithoutTuningRight()
        {
            using (var form = Login(TwoUsers, "bob", "pw2"))
            {
                Assert.True(form.passed);
                Assert.False(form.CanChangeTunings);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // Only the case of the first letter differs, and the login still fails.
            using (var form = Login(TwoUsers, "Anna", "Secret"))
            {
                Assert.False(form.passed);
                Assert.False(form.CanChangeTunings);
            }
        }

        [Fact]
        public void EmptyUserListLetsAnyoneIn()
        {
            using (var form = Login("", "", ""))
            {
                Assert.True(form.passed);
                Assert.False(form.CanChangeTunings);
            }
        }
    }
}
