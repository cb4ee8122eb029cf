/*
 * Tests of the licensing library, each run in its own temporary folder that the constructor
 * creates and Dispose removes. They check the product and option tables, the custom licence data
 * parser, refusal of an unsigned licence file, the online and manual activation forms, and a
 * network seat request against a license server started on a local port. The forms are driven
 * through private fields and handlers reached by Priv. A DialogCatcher is opened before any call
 * that shows a message box or file dialog, so its timer answers the dialog and the call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Forms;
using LicensingFunctions;
using LicensingFunctions.Forms.License_Activation;
using LicensingFunctions.Forms.Network_License;
using LicensingFunctions.Provider;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests.Licensing
{
    public class LicensingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder; the "N"
        /// format gives a GUID without hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "lic_" + Guid.NewGuid().ToString("N"));

        public LicensingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // A failed delete is ignored so that cleanup never fails a test, for example while a
            // file is still held open.
            try { Directory.Delete(dir, true); } catch { }
        }

        [Fact]
        public void OrderAndOptionCodesGiveLicenceTypeProductAndFeatures()
        {
            Assert.Equal(LicenseTypes.Node, productInfo.LicenseTypeByProductCode["AB-LPTS-N"]);
            Assert.Equal(150544, productInfo.ProductCodes["AB-LPTS-N"]);
            Assert.Equal((int)ProductCommon.Product.ABPAC, productInfo.ProductCodes["AB-LPTP-A"]);

            // The settings panel grants Plus when the option's features say Activated.
            Assert.Equal(FeatureStatus.Activated, productInfo.TunerProductFeatures[10001].EnableAllOfflineControllers);
            // Option 10001 gives Activated and option 10000 does not, so the settings panel grants
            // Plus only for the first.
            Assert.NotEqual(FeatureStatus.Activated, productInfo.TunerProductFeatures[10000].EnableAllOfflineControllers);

            // A seat checked out of a master licence gets the client option of the same edition.
            int[,] masterToEdition = { { 15783, 0 }, { 15650, 1 }, { 15788, 0 }, { 15789, 0 }, { 15790, 1 }, { 15791, 1 }, { 24207, 0 }, { 24212, 1 } };
            for (int i = 0; i < masterToEdition.GetLength(0); i++)
            {
                // GetClientLicenseInfo maps the master option to the client option in
                // updatedOptionID; for example, master 15650 is in row edition 1, so its client
                // option must be Plus.
                GetClientLicenseInfo client = new GetClientLicenseInfo(masterToEdition[i, 0]);
                Assert.Equal(LicenseTypes.EnterpriseClient, productInfo.LicenseTypeByOptionID[client.updatedOptionID]);
                // For client options Plus is read as Enabled, not Activated as for the options
                // above.
                bool plus = productInfo.TunerProductFeatures[client.updatedOptionID].EnableAllOfflineControllers == FeatureStatus.Enabled;
                Assert.True(plus == (masterToEdition[i, 1] == 1), "master option " + masterToEdition[i, 0]);
            }
        }

        [Fact]
        public void CustomLicenceDataGivesOnlineControllerCode()
        {
            // Keys are matched in lower case and values come back trimmed, so "
            // OnlineControllerCode = mfgAB " gives the key "onlinecontrollercode" with the value
            // "mfgAB"; the empty entry between ";;" adds nothing.
            CustomLicenseDataParser parser = new CustomLicenseDataParser(" OnlineControllerCode = mfgAB ;;seats=3");
            Assert.Equal("mfgAB", parser.Properties["onlinecontrollercode"]);
            Assert.Equal("3", parser.Properties["seats"]);
            Assert.Equal("Rockwell Automation Controllers", productInfo.ManufactuerCodes[parser.Properties["onlinecontrollercode"]]);

            // A null string gives an empty property set rather than an exception.
            Assert.Empty(new CustomLicenseDataParser(null).Properties);
        }

        [Fact]
        public void LoadingALicenceFileIsRefusedAndShownInvalid()
        {
            string path = Path.Combine(dir, "license.xml");
            // The file has the right product and option but no signature, so LoadFile must refuse
            // it.
            File.WriteAllText(path, "<License><ProductID>150544</ProductID><ProdOptionID>15650</ProdOptionID></License>");

            ClientLicense license = new ClientLicense(150544);
            Assert.False(license.LoadFile(path));
            Assert.NotEqual(0, license.LastError.ErrorNumber);

            // A refused licence still yields an info object, typed Invalid rather than the Node
            // type that was asked for.
            BasicLicenseInfo info = new BasicLicenseInfoProvider().GetLicenseInfo(license, path, LicenseTypes.Node);
            Assert.False(info.LicenseValid);
            Assert.Equal("Invalid", info.LicenseActivated);
            Assert.Equal(LicenseTypes.Invalid, info.LicenseType);

            SelfSignedLicense seat = new SelfSignedLicense(path, 150544);
            Assert.False(seat.LoadFile(path));
            // DeleteLicense on the refused seat returns false, and the file is left on disk.
            Assert.False(new BasicLicenseInfoProvider().GetLicenseInfo(seat, path, LicenseTypes.NETWORK_SELFSIGNED).DeleteLicense());
            Assert.True(File.Exists(path));
        }

        private static frm_SimpleOnlineActivation NewActivationForm()
        {
            return new BasicLicenseInfoProvider().GetSimpleOnlineActivation("license.xml", "LicTest",
                new List<int> { 150544 }, AllowedLicenseType.Offline);
        }

        [Fact]
        public void OnlineActivationIsRefusedWithTheErrorText()
        {
            // The form is never shown; the private handler is called directly with a null sender.
            using (frm_SimpleOnlineActivation form = NewActivationForm())
            {
                Priv.Get<RadTextBox>(form, "txt_ProductCode").Text = "AB-LPTS-N";
                Priv.Get<RadTextBox>(form, "txt_LicenseID").Text = "123456";
                Priv.Get<RadTextBox>(form, "txt_LicensePassword").Text = "secret";
                using (DialogCatcher dialogs = new DialogCatcher())
                {
                    Priv.Call(form, "btn_ActivateLicense", null, EventArgs.Empty);
                    Assert.Equal(1, dialogs.Count);
                    Assert.Equal("License Activation Failed", dialogs.Caption);
                    // The expected text comes from the error table, keyed by the extended error
                    // number the form's raw licence recorded.
                    Assert.Equal(licErrorCodes.CodeToMessage[form.rawLicense.LastError.ExtendedErrorNumber], dialogs.Text);
                }
                Assert.False(form.SuccessfulActivation);
                Assert.Equal(LicenseTypes.Invalid, form.LicenseType);
            }
        }

        [Fact]
        public void EmptyRequiredFieldIsCaughtBeforeActivation()
        {
            // The licence ID is left empty while the product code and password are filled, so only
            // the ID should be listed as missing.
            using (frm_SimpleOnlineActivation form = NewActivationForm())
            {
                Priv.Get<RadTextBox>(form, "txt_ProductCode").Text = "AB-LPTS-N";
                Priv.Get<RadTextBox>(form, "txt_LicensePassword").Text = "secret";
                using (DialogCatcher dialogs = new DialogCatcher())
                {
                    Priv.Call(form, "btn_ActivateLicense", null, EventArgs.Empty);
                    Assert.Equal("Error Processing License Information", dialogs.Caption);
                    Assert.Contains("-missing LicenseID", dialogs.Text);
                    Assert.DoesNotContain("Password", dialogs.Text);
                }
                // A null rawLicense shows that no licence object was built, so activation never
                // started.
                Assert.Null(form.rawLicense);
                Assert.False(form.SuccessfulActivation);
            }
        }

        [Fact]
        public void ManualActivationWritesTheRequestFileAndRefusesTheResponse()
        {
            ClientLicense license = new ClientLicense(150544) { InstallationName = "TUNER-PC" };
            string request = Path.Combine(dir, "request.html"), response = Path.Combine(dir, "response.xml");
            File.WriteAllText(response, "<ActivateInstallationLicenseFileResponse><ResultCode>0</ResultCode></ActivateInstallationLicenseFileResponse>");

            using (frm_SimpleManualActivation form = new frm_SimpleManualActivation(license, 123456, "secret", "TUNER"))
            {
                // Showing the form creates its controls; PerformClick raises Click only on a
                // visible, enabled button.
                form.Show();
                Button step2 = Priv.Get<Button>(form, "btn_OpenResponseFile");
                // Step 2 starts disabled, so clicking it before step 1 would do nothing.
                Assert.False(step2.Enabled);

                // Step 1: the request file is saved where the file dialog is pointed
                using (new DialogCatcher { FileName = request })
                    Priv.Get<Button>(form, "btn_SaveWebRequest").PerformClick();
                // The request XML is embedded HTML-encoded in the saved page, so each element is
                // searched in its encoded form.
                string html = File.ReadAllText(request);
                Assert.Contains("<form", html);
                Assert.Contains(WebUtility.HtmlEncode("<LicenseID>123456</LicenseID>"), html);
                Assert.Contains(WebUtility.HtmlEncode("<InstallationName>TUNER-PC</InstallationName>"), html);
                Assert.Contains(WebUtility.HtmlEncode("<ProductID>150544</ProductID>"), html);
                Assert.True(step2.Enabled);

                // Step 2: an unsigned response is refused
                using (new DialogCatcher { FileName = response })
                    step2.PerformClick();
                // The response has a ResultCode of 0 but no signature, so it is refused and the
                // error message carries a code.
                Assert.False(form.Success);
                Assert.Contains("(Code: ", form.ErrMessage);
            }
        }

        [Fact]
        public void NetworkSeatRequestIsRefusedByTheServer()
        {
            // Binding to port 0 lets the system pick a free port, which is read back and released
            // for the server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // The host is closed in the finally block so the port is freed even when an assertion
            // fails.
            ServiceHost host = LicenseServer.LicenseServerHost.Start(port);
            try
            {
                using (frm_RequestLicenseSimple form = new frm_RequestLicenseSimple(Path.Combine(dir, "TUNER.lic"), DateTime.Now, new List<int> { 123808 }))
                {
                    form.Show();
                    // the server as the add-server form lists it (address:port), then Connect
                    ComboBox servers = Priv.Get<ComboBox>(form, "cb_ServerList");
                    // Key is the "address:port" the form connects to, and Value is only the
                    // display text.
                    servers.DataSource = new BindingSource(new Dictionary<string, string> { { "127.0.0.1:" + port, "stand-in" } }, null);
                    servers.DisplayMember = "Value";
                    servers.ValueMember = "Key";
                    Priv.Call(form, "btnConnect_Click", null, EventArgs.Empty);

                    TextBox status = Priv.Get<TextBox>(form, "txt_status");
                    // Polls for up to 300 × 100 ms = 30 s, stopping early once "Retrieved"
                    // appears; DoEvents lets the form's queued status updates run on this thread.
                    for (int i = 0; i < 300 && !status.Text.Contains("Retrieved"); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                    // the server holds no master licence: it offers no seat to request
                    Assert.StartsWith("Retrieved 0 license(s)", status.Text);
                }
            }
            finally
            {
                host.Close();
            }
        }
    }
}
