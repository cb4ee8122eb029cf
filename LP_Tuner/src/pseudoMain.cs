/*
 * Starts the application. It builds comm providers and the configuration, checks the licence, and
 * creates a comm coordinator whose signature manager reads loop signature XML files. It then asks
 * for a password and opens a main form chosen by permissions, arguments and the welcome panel
 * setting. Main runs either on the caller's thread through LaunchMain or on a new STA thread
 * through MainOnNewThread. Failures arrive as exceptions whose messages pick the dialog shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Forms;
using CalroDor_Logging;
using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Signature;
using TunerCommBase.Signature.SigManager;

namespace LP_Tuner
{
    public class pseudoMain
    {
        /// <summary>
        /// Bundles both inputs into one object because the thread start delegate passes Main a
        /// single object argument.
        /// </summary>
        private class mainParams
        {
            public MFGInfo MFG;
            public ReadOnlyCollection<string> args;
            public mainParams(MFGInfo mfg, ReadOnlyCollection<string> args)
            {
                MFG = mfg;
                this.args = args;
            }
        }

        /// <summary>
        /// Set only after the password check passes, and stays null when the coordinator has no
        /// current comm.
        /// </summary>
        IComm MainComm = null;
        ConfigData Config = null;
        StaticData Static = null;
        /// <summary>
        /// Also read after the try block, so a coordinator built before an exception still has its
        /// current comm disconnected.
        /// </summary>
        CommCoordinator CommCoord = null;
        /// <summary>
        /// Holds the thread from the most recent MainOnNewThread call.
        /// </summary>
        Thread myThread;

        static readonly Logger errorLog = new Logger(typeof(pseudoMain));

        public Thread MainOnNewThread(MFGInfo MFG, ReadOnlyCollection<string> args)
        {
            // Application.Run without a form pumps messages until the application exits or the
            // thread is told to exit. It is skipped when no form is open anywhere in the
            // application, so the thread then ends.
            myThread = new Thread(o => { Main(o); if (Application.OpenForms.Count > 0) Application.Run(); });
            // Windows Forms and modal dialogs such as the password dialog need a single-threaded
            // apartment.
            myThread.SetApartmentState(ApartmentState.STA);
            myThread.Start(new mainParams(MFG, args));
            return myThread;
        }
        /// <summary>
        /// STAThread affects only an entry point, so the caller must already be on an STA thread.
        /// Unlike MainOnNewThread, no message loop is started here.
        /// </summary>
        [STAThread]
        public void LaunchMain(MFGInfo MFG, ReadOnlyCollection<string> args)
        {
            Main(new mainParams(MFG, args));
        }
        /// <summary>
        /// The cast to mainParams happens before the try block, so a wrong argument type throws to
        /// the caller uncaught.
        /// </summary>
        private void Main(object o)
        {
            MFGInfo MFG = ((mainParams)o).MFG;
            ReadOnlyCollection<string> args = ((mainParams)o).args;
            try
            {
                // Makes one provider reference per entry in MFG.CommDlls, in the same order.
                ProviderReference[] CommProviders = new ProviderReference[MFG.CommDlls.Length];
                for (int i = 0; i < MFG.CommDlls.Length; i++) CommProviders[i] = new ProviderReference(MFG.CommDlls[i], "");
                string sigXMLPath = Application.StartupPath + "\\Loop_Signatures\\";

                Config = new ConfigData(MFG, null);
                // Throws the texts reported below unless the licence is in force; sets the
                // permissions, the licence information and the online controller codes.
                TunerLicense.Check(Config, MFG);

                CommCoord = new CommCoordinator 
                (
                        CommProviders,
                        MFG.OnlineMFGCodes,
                        Config.CommSettings,
                        new SignatureManager(null, new SigXMLFileSource(sigXMLPath, null), null)
                );

                // Password.passed can already be true, which skips the dialog; otherwise the modal
                // dialog runs and passed is checked again after it closes.
                Password Password = new Password(Config, MFG);
                if (!Password.passed) Password.ShowDialog();
                if (Password.passed)
                {
                    // No comm exists before a loop is chosen; CreateIComm links each one it makes.
                    MainComm = CommCoord.CurrentComm;
                    if (MainComm != null) MainComm.LinkWithCoordinators(MFG);
                    Static = new StaticData(CommCoord, Config.QuickListControllers);
                    // The user name and tuning rights from the password step go on the shared
                    // Config before any form receives it.
                    Config.UserName = Password.UserName;
                    Config.CanChangeTunings = Password.CanChangeTunings;
                    // Loop IDs passed as arguments open that loop for online users, after the
                    // licence and password checks above.
                    if (args != null && args.Count > 0 && Config.Permissions.Online)
                    {
                        RibbonForm1.CreateTopLevelForm(Config, MFG, args);
                    }
                    else if ((Config.Permissions.Online && !Config.Permissions.Offline && !Config.Permissions.Stats && !Config.Permissions.Browse) && ((args == null) || (args.Count == 0)))
                    {
                        // This case is for online-only users who gave no loop ID. Returning here
                        // also skips the final disconnect at the end of Main.
                        MessageBox.Show("LoopID Must be Specified");
                        return;
                    }
                    else if (MFG.WelcomePanel == null)
                    {
                        // Without a welcome panel, the default ribbon form is shown directly.
                        RibbonForm1 newForm = new RibbonForm1(Config, Static, CommCoord, MFG);
                        newForm.Show();
                    }
                    else
                    {
                        // The arguments must match a constructor of RibbonType in this order.
                        MFG.RibbonForm = Activator.CreateInstance(MFG.RibbonType, new object[] { Config, Static, CommCoord, MFG });
                        // A created object that is not a Form is kept in MFG.RibbonForm but not
                        // shown.
                        if (MFG.RibbonForm is Form) ((Form)MFG.RibbonForm).Show();
                    }
                    // Show is modeless, so this runs as soon as the form opens, not when it
                    // closes.
                    if (MainComm != null) MainComm.Disconnect();
                }
                else
                {
                    // When passed is still false, Main ends without showing a form or
                    // disconnecting.
                    return;
                }
            }
            catch (Exception e)
            {
                // The message picks the dialog. The first group of exact messages shows nothing,
                // the licence texts match case-insensitively by substring, and the font and group
                // messages need exact matches.
                if (e.Message == "ServerConnectFailed")
                {
                }
                else if (e.Message == "DataBindFailed" || e.Message == "SubscriptionFailed")
                {
                }
                else if (e.Message == "AddItemsFailed")
                {
                }
                else if (e.Message == "NotAPIDBlock")
                {
                }
                else if (e.Message == "Controlled Kill")
                {
                }
                else if (e.Message.ToLower().Contains("license file does not exist"))
                {
                    // Lower-casing the message lets any casing of this text in the thrown message
                    // match.
                    MessageBox.Show("The License File specified in the configuration tool does not exist.  Please contact support@vendor.example to if you are having trouble locating your license file.", "License File Missing", System.Windows.Forms.MessageBoxButtons.OK);
                }
                else if (e.Message.ToLower().Contains("could not access the license file"))
                    MessageBox.Show(e.Message, "Could Not Access License File");
                else if (e.Message.ToLower().Contains("license has expired"))
                {
                    MessageBox.Show("Your License has expired.  Please contact sales@vendor.example to renew your License.", "LICENSE EXPIRED!!", System.Windows.Forms.MessageBoxButtons.OK);
                }
                else if (e.Message.Contains("exceeds allowed date"))
                {
                    // Unlike the licence checks around it, this match is case-sensitive, and the
                    // thrown message itself becomes the dialog body.
                    MessageBox.Show(e.Message, "Your Maintenance Date Exceeds " + MFG.ProductName + "'s Build Date");
                }
                else if (e.Message.ToLower().Contains("no seats currently available"))
                {
                    MessageBox.Show("You have exceeded the number of available seats for " + MFG.ProductName + ".", "Exceeded Number of Available Seats!!", System.Windows.Forms.MessageBoxButtons.OK);
                }
                else if (e.Message.ToLower().Contains("has not been activated"))
                {
                    MessageBox.Show("Your License has not been activated.  Please use the configuration tool to activate your License File.", "LICENSE NOT ACTIVATED!!", System.Windows.Forms.MessageBoxButtons.OK);
                }
                else  if (e.Message == "Large Fonts Detected")
                {

                    // Raised with this exact message, so any other wording falls through to the
                    // generic stack trace dialog.
                    MessageBox.Show("ERROR:  Large Fonts Detected" + System.Environment.NewLine + System.Environment.NewLine +
                        "This application was designed to run on a computer with a normal Font Size.  " +
                        "Please change the Font-Size back to Normal (96-dpi)." + System.Environment.NewLine + System.Environment.NewLine +

                        "For WindowsXP" + System.Environment.NewLine +
                        "     1)\tRight-Click the Desktop, and select Properties" + System.Environment.NewLine +
                        "     2)\tSelect the Settings Tab and click Advanced" + System.Environment.NewLine +
                        "     3)\tOn the General Tab, adjust the DPI Setting to Normal size (96DPI)", "Large Fonts Detected!");
                }
                else if (e.Message == "Small Fonts Detected")
                {
                    MessageBox.Show("ERROR:  Small Fonts Detected" + System.Environment.NewLine + System.Environment.NewLine +
                        "This application was designed to run on a computer with a normal Font Size.  " +
                        "Please change the Font-Size back to Normal (96-dpi)." +  System.Environment.NewLine + System.Environment.NewLine +

                        "For WindowsXP" + System.Environment.NewLine +
                        "     1)\tRight-Click the Desktop, and select Properties" + System.Environment.NewLine +
                        "     2)\tSelect the Settings Tab and click Advanced" + System.Environment.NewLine +
                        "     3)\tOn the General Tab, adjust the DPI Setting to Normal size (96DPI)", "Small Fonts Detected!");
                }
                else if (e.Message == "Windows user not in allowed group(s)")
                {
                    MessageBox.Show("The User you are currently trying to launch TUNER from is not a member of any fo the allowed group.  Please contact your system adminstrator for more information.", "Current Windows User Is Not In One Of The Allowed Groups!");
                }
                else
                {
                    // Any unmatched exception shows its stack trace, with the message as the
                    // caption.
                    MessageBox.Show(e.StackTrace, e.Message);
                }

                // Every exception except the Controlled Kill one is logged, including those that
                // showed no dialog.
                if (e.Message != "Controlled Kill") errorLog.LogException(e);
            }
            // Reached after normal completion or a caught exception, but not after the early
            // returns. It reads CurrentComm again rather than MainComm, so it also covers a comm
            // held when the password step never ran.
            if (CommCoord != null && CommCoord.CurrentComm != null)
            {
                CommCoord.CurrentComm.Disconnect();
            }
        }
    }
}
