/*
 * Drives the configuration tool's settings panels against one in-memory settings document, then
 * reads the result back through the tuner's own classes. Every test gets its panel through Open,
 * which hands over the shared GlobalInfo, the product info and the document before the panel
 * reads. Private controls are reached and clicked through Priv. A dialog or message box is
 * answered by a Modal created before the call that opens it. After WriteToSettings the same
 * document goes to ConfigData, Password, CommCoordinator or SignatureManager, and several tests
 * open a fresh panel to check that it reads back what it wrote.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using AdminToolBase;
using AdminToolBase.ServerAdd;
using AdminToolBase.TabPanels;
using Gigasoft.ProEssentials.Enums;
using LicensingFunctions;
using LicensingFunctions.Provider;
using PCMConfigurationTool;
using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Signature.SigManager;
using Xunit;

namespace Tests.AdminTool
{
    /// <summary>
    /// Each settings panel loads a settings document, takes an edit and writes it back, as the
    /// configuration tool does; the tuner's own readers (ConfigData, Password, CommCoordinator)
    /// then read the result.
    /// </summary>
    public class SettingsPanelTests : IDisposable
    {
        /// <summary>
        /// A fresh temporary folder for each test instance, since xUnit builds a new class instance
        /// per test; the settings document points its session and licence locations here.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Product details shared by the panels and the readers; some tests change its online codes
        /// partway through with SetOnlineCodes.
        /// </summary>
        private readonly MFGInfo mfg;
        /// <summary>
        /// Holds the licence level that the licence panel sets and that the algorithms test raises
        /// before opening its panel.
        /// </summary>
        private readonly GlobalInfo shared = new GlobalInfo();
        /// <summary>
        /// The single settings document that every panel writes into and every reader is built
        /// from.
        /// </summary>
        private readonly XmlDocument doc = new XmlDocument();
        /// <summary>
        /// A visible parent form, so each panel runs inside a shown window as it would in the tool.
        /// </summary>
        private readonly Form host = new Form();

        public SettingsPanelTests()
        {
            Directory.CreateDirectory(dir);
            // The product starts with the one online code mfgAB; the comm and algorithms tests
            // compare against it.
            mfg = new MFGInfo(null, new BasicLicenseInfoProvider())
            {
                ProductName = "TUNER",
                BaseProductName = "TUNER",
                EXEName = "LP_Tuner.exe",
                ProductStorageLocation = "TUNER",
                LicenseFileName = "TUNER.lic",
                SingleProductId = 123808,
                CommDlls = new[] { "ABComm.dll" }
            };
            mfg.SetOnlineCodes(new[] { "mfgAB" });
            // Starting settings: no users and zero group counts, Basic authentication, no servers,
            // two tuner sessions, Touch off, and a network-client licence. Both folder paths point
            // at the temporary folder.
            doc.LoadXml(
                "<Settings><EncryptMe><Users /><Groups FullGroupCount='0' ReadGroupCount='0' /><AuthenticationType Type='Basic' /></EncryptMe>" +
                "<CommSettings /><FileLocations MaxNumberTunerSessions='2' saveSessionLocation='" + dir + "' Touch='False' />" +
                "<LicenseOptions LicenseType='NETWORK_CLIENT' NetworkLocation='" + dir + "' /></Settings>");
            host.Show();
        }

        public void Dispose()
        {
            // Disposing the host also disposes the panels that Open added to it.
            host.Dispose();
            // A failed delete of the temporary folder is ignored, so cleanup cannot turn a passing
            // test into a failure.
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// Wires a panel up the way the tool does and makes it read. The shared info, product info
        /// and document are all set before ReadFromSettings, so the panel reads this test's
        /// document. The panel is added to the shown host first, so it reads as a live control.
        /// </summary>
        private T Open<T>(T panel) where T : UserControl, IXML
        {
            panel.SharedInfo = shared;
            panel.myMFGInfo = mfg;
            panel.Settings = doc;
            host.Controls.Add(panel);
            panel.ReadFromSettings();
            return panel;
        }

        [Fact]
        public void GeneralSettingsReachConfigData()
        {
            GeneralApplicationSettingsPanel panel = Open(new GeneralApplicationSettingsPanel());
            // The value 2 comes from MaxNumberTunerSessions in the starting document, which shows
            // the read step worked.
            Assert.Equal(2m, Priv.Get<NumericUpDown>(panel, "nUD_NumberOfSessions").Value);

            string sessions = Path.Combine(dir, "sessions");
            Priv.Get<NumericUpDown>(panel, "nUD_NumberOfSessions").Value = 3;
            Priv.Get<TextBox>(panel, "txtSaveLoc").Text = sessions;
            Priv.Get<CheckBox>(panel, "chkTouch").Checked = true;
            panel.WriteToSettings();

            ConfigData config = new ConfigData(mfg, doc);
            Assert.Equal(3, config.MaxNumberTunerSessions);
            Assert.Equal(sessions, config.SessionSaveLocation);
            Assert.True(config.Touch);
            // The test expects the new sessions folder to exist once the settings have been
            // written and read back.
            Assert.True(Directory.Exists(sessions));
        }

        [Fact]
        public void UserAddedInUsersPanelIsAcceptedByPassword()
        {
            UsersPanel panel = Open(new UsersPanel());
            // Each user is added through its own dialog. The Modal is set up before the click
            // handler is called, because that call does not return until the dialog is closed.
            foreach (string[] user in new[] { new[] { "alice", "s3cret" }, new[] { "bob", "pa:ss" } })
                using (Modal.When<frm_UserNamePassword>(f =>
                {
                    Priv.Get<TextBox>(f, "txtUserName").Text = user[0];
                    Priv.Get<TextBox>(f, "txtPassword").Text = user[1];
                    Priv.Get<Button>(f, "btnOK").PerformClick();
                }))
                    Priv.Call(panel, "btn_AddUser_Click", null, EventArgs.Empty);
            panel.WriteToSettings();
            // read back and saved again, as the configuration tool does on its next start
            Open(new UsersPanel()).WriteToSettings();

            // Password takes the users through ConfigData, so this checks the stored form of the
            // credentials, not just the panel's list.
            Password login = new Password(new ConfigData(mfg, doc), mfg);
            Priv.Get<Control>(login, "txt_User").Text = "alice";
            Priv.Get<Control>(login, "txt_PW").Text = "s3cret";
            Priv.Call(login, "button1_Click", null, EventArgs.Empty);
            Assert.True(login.passed);
            Assert.Equal("alice", login.UserName);

            // a password with a colon in it
            login = new Password(new ConfigData(mfg, doc), mfg);
            Priv.Get<Control>(login, "txt_User").Text = "bob";
            Priv.Get<Control>(login, "txt_PW").Text = "pa:ss";
            Priv.Call(login, "button1_Click", null, EventArgs.Empty);
            Assert.True(login.passed);
        }

        [Fact]
        public void EmptyUserNameIsCaughtByTheUsersPanel()
        {
            UsersPanel panel = Open(new UsersPanel());
            // OK is pressed with both boxes left empty.
            using (Modal.When<frm_UserNamePassword>(f => Priv.Get<Button>(f, "btnOK").PerformClick()))
                Priv.Call(panel, "btn_AddUser_Click", null, EventArgs.Empty);
            Assert.Empty(Priv.Get<ListView>(panel, "lv_UserList").Items);

            // saving without any user or group warns, and writes no user
            string message = null;
            // The match looks for any visible form whose type name contains MessageBox. The action
            // records the box's text and closes it, which lets WriteToSettings return.
            using (Modal.When<Form>(f => { message = Modal.MessageText(f); f.Close(); }, f => f.GetType().Name.Contains("MessageBox")))
                panel.WriteToSettings();
            Assert.Contains("at least one user", message);
            // Even after the warning, no user may reach the document.
            Assert.Empty(new ConfigData(mfg, doc).UserList);
        }

        [Fact]
        public void TrendColoursAndGridReachTunerDisplaySettings()
        {
            TrendOptionsPanel panel = Open(new TrendOptionsPanel());
            // The colour buttons keep their colour in BackColor, so setting it stands in for
            // picking a colour.
            Priv.Get<Button>(panel, "btnOPCPVColor").BackColor = Color.Blue;
            Priv.Get<Button>(panel, "btnFitHModel").BackColor = Color.Orange;
            Priv.Get<ComboBox>(panel, "cmbOPCGridStyle").SelectedItem = GridLineControl.YAxis.ToString();
            Priv.Get<ComboBox>(panel, "cmbOPCGridLineType").SelectedItem = GridStyle.Dot.ToString();
            // The test expects track bar position 10 to show 2 seconds in the speed group's
            // caption.
            Priv.Get<TrackBar>(panel, "trackBar1").Value = 10;
            Assert.Contains("(2 sec)", Priv.Get<Control>(panel, "gb_Speed").Text);
            panel.WriteToSettings();

            TunerDisplaySettings shown = new ConfigData(mfg, doc).DisplaySettings;
            // Colours are compared by ToArgb because Color equality also compares whether a colour
            // is a named known colour. Color.Blue would not equal the same ARGB value read back
            // from a file.
            Assert.Equal(Color.Blue.ToArgb(), shown.opcPV.ToArgb());
            Assert.Equal(Color.Orange.ToArgb(), shown.fitHighModelColor.ToArgb());
            Assert.Equal(GridLineControl.YAxis, shown.opcGrid);
            Assert.Equal(GridStyle.Dot, shown.opcGridStyle);

            // and the panel reads back what it wrote
            TrendOptionsPanel again = Open(new TrendOptionsPanel());
            // A new panel reading the same document must select the same enum names again.
            Assert.Equal(GridLineControl.YAxis.ToString(), Priv.Get<ComboBox>(again, "cmbOPCGridStyle").SelectedItem);
            Assert.Equal(GridStyle.Dot.ToString(), Priv.Get<ComboBox>(again, "cmbOPCGridLineType").SelectedItem);
        }

        [Fact]
        public void LicencePanelShowsARefusedLicenceAsInvalid()
        {
            // A licence file whose custom data names online code mfgDeltaV.
            File.WriteAllText(Path.Combine(dir, "TUNER.lic"),
                "<License><ProductID>123808</ProductID><ProdOptionID>10001</ProdOptionID><CustomData>onlinecontrollercode=mfgDeltaV</CustomData></License>");
            // The product's online codes are set to something else, mfgYokogawa, so the licence
            // does not fit this product.
            mfg.SetOnlineCodes(new[] { "mfgYokogawa" });

            LicenseOptionsPanel_v2 panel = Open(new LicenseOptionsPanel_v2());

            Assert.Null(Priv.Get<PropertyGrid>(panel, "grid_LicenseInfo").SelectedObject);
            Assert.False(Priv.Get<Control>(panel, "btn_ReturnLicense").Visible);
            Assert.False(Priv.Get<Control>(panel, "lbl_NewLicense").Visible);
            // The refused licence leaves the shared level at Offline and clears the product's
            // online codes.
            Assert.Equal(TunerLevels.Offline, shared.LicenseLevel);
            Assert.Empty(mfg.OnlineMFGCodes);

            // no licence file at all: the "no licence" text, and the type saved as invalid
            File.Delete(Path.Combine(dir, "TUNER.lic"));
            // The panel is read again so it notices that the file is gone.
            panel.ReadFromSettings();
            Assert.True(Priv.Get<Control>(panel, "lbl_NewLicense").Visible);
            panel.WriteToSettings();
            // With no licence file, the saved licence type is expected to be Invalid.
            Assert.Equal(LicenseTypes.Invalid, new ConfigData(mfg, doc).LFType);
        }

        [Fact]
        public void ServerAddedThroughPluginIsOfferedByCommCoordinator()
        {
            // a server saved before
            doc.GetElementsByTagName("CommSettings")[0].InnerXml = "<Server providerId='ABComm' computerName='' friendlyName='Line 1 OPC' CLSID='' ProgID='RSLinx OPC Server' UseLogin='false' Username='' Password='' />";
            CommPanel panel = Open(new CommPanel());
            // a selected server's settings view fills the details panel
            Priv.Get<ListBox>(panel, "lbServers").SelectedIndex = 0;
            Panel details = Priv.Get<Panel>(panel, "panel1");
            // The first control in the details panel must have been sized to the panel's whole
            // client area.
            Assert.Equal(details.ClientSize, details.Controls[0].Size);
            using (Modal.When<AddEditServer>(f =>
            {
                Panel settings = Priv.Get<Panel>(f, "pnlSettings");
                FileLocationsPanelBase serverPanel = (FileLocationsPanelBase)settings.Controls[0];
                Priv.Get<CheckBox>(serverPanel, "chkCustomName").Checked = true;
                Priv.Get<TextBox>(serverPanel, "txt_CustomName").Text = "Line 3 OPC";
                Priv.Get<Button>(f, "btnOK").PerformClick();
            }))
                Priv.Call(panel, "btnAddServer_Click", null, EventArgs.Empty);
            // Two servers: the saved one and the one just added but not yet written.
            Assert.Equal(2, Priv.Get<ListBox>(panel, "lbServers").Items.Count);
            // a licence action that grants the same codes keeps the unsaved server
            mfg.SetOnlineCodes(new[] { "mfgAB" });
            // Each SetOnlineCodes call stands for a licence action. The test expects the list to
            // keep its unsaved entry both when the codes stay the same and when they change.
            Assert.Equal(2, Priv.Get<ListBox>(panel, "lbServers").Items.Count);
            // and so does one that grants other codes
            mfg.SetOnlineCodes(new[] { "mfgAB", "mfgDeltaV" });
            Assert.Equal(2, Priv.Get<ListBox>(panel, "lbServers").Items.Count);
            panel.WriteToSettings();

            ConfigData config = new ConfigData(mfg, doc);
            // Path to the loop signature files beside the test assembly. The trailing separator is
            // added to the path given to SigXMLFileSource.
            string signatures = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Loop_Signatures") + Path.DirectorySeparatorChar;
            CommCoordinator coordinator = new CommCoordinator(new[] { new ProviderReference("ABComm.dll", "") }, mfg.OnlineMFGCodes,
                config.CommSettings, new SignatureManager(null, new SigXMLFileSource(signatures, null), null));
            // The coordinator must offer both servers from the saved settings, in the order they
            // were written.
            Assert.Equal(new[] { "Line 1 OPC", "Line 3 OPC" }, coordinator.Servers.Select(s => s.FriendlyName).ToArray());
        }
        /// <summary>
        /// The panel reads ctrlSpec.xml from Application.StartupPath, which under a test runner is
        /// the host program's folder. The test copies its own copy there when none exists.
        /// </summary>
        [Fact]
        public void ControllersChosenInAlgorithmsPanelReachConfigData()
        {
            // the panel reads the controller specification beside the program, here the test host
            string spec = Path.Combine(Application.StartupPath, "ctrlSpec.xml");
            // placed records whether this test made the copy, so only that copy is deleted
            // afterwards and a file already there is left alone.
            bool placed = !File.Exists(spec);
            if (placed) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ctrlSpec.xml"), spec);
            try { AlgorithmsPanelRoundTrip(); }
            finally { if (placed) File.Delete(spec); }
        }

        private void AlgorithmsPanelRoundTrip()
        {
            // The licence level is raised before the panel opens, so the panel is read under
            // TUNER_PLUS.
            shared.SetLicenseLevel(TunerLevels.TUNER_PLUS);
            AlgorithmsPanel panel = Open(new AlgorithmsPanel());
            // The tree is flattened so the node can be found at any depth. The ?. skips nodes
            // whose XML tag has no pidName attribute. Single fails the test unless exactly one
            // node matches.
            TreeNode deltaV = Nodes(Priv.Get<TreeView>(panel, "PIDTree").Nodes)
                .Single(n => ((XmlNode)n.Tag).Attributes["pidName"]?.Value == "Emerson : DeltaV : PID");
            deltaV.Checked = true;
            panel.WriteToSettings();

            ConfigData config = new ConfigData(mfg, doc);
            Assert.Contains("Emerson : DeltaV : PID", config.OfflineControllerNames);
            // The product's only online code is mfgAB, so the checked DeltaV controller is saved
            // as offline only.
            Assert.DoesNotContain("Emerson : DeltaV : PID", config.OnlineControllerNames);
            // the maker whose online code the product has is always offered, online too
            Assert.Contains("Allen-Bradley : ControlLogix : PIDE", config.OnlineControllerNames);
            Assert.DoesNotContain("Generic : Ideal PID", config.OfflineControllerNames);
            // the loop signatures load for the makers whose controllers the saved file has online
            Assert.Contains("ABComm_PIDE", Signatures(config));
            Assert.DoesNotContain("DVComm_PID", Signatures(config));

            // the saved choice comes back checked
            AlgorithmsPanel again = Open(new AlgorithmsPanel());
            // The reopened panel finds the node by its text and its parent's text, not by its tag,
            // to show the saved choice came back through the tree.
            Assert.True(Nodes(Priv.Get<TreeView>(again, "PIDTree").Nodes).Single(n => n.Text == "PID" && n.Parent.Text == "DeltaV").Checked);

            // Granting the DeltaV and Yokogawa codes and writing again, without reopening the
            // panel, must bring their makers' signatures into the online set.
            mfg.SetOnlineCodes(new[] { "mfgAB", "mfgDeltaV", "mfgYokogawa" });
            again.WriteToSettings();
            Assert.Equal(new[] { "ABComm_PIDE", "DVComm_PID", "NorteVik_PID" }, Signatures(new ConfigData(mfg, doc)));
        }

        /// <summary>The loop signatures the tuner loads with the settings' online controllers.</summary>
        private static string[] Signatures(ConfigData config)
        {
            // The same signature folder as the comm test, again with a trailing separator.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Loop_Signatures") + Path.DirectorySeparatorChar;
            // Sorting the display names lets tests compare against a fixed, ordered array.
            return new SignatureManager(null, new SigXMLFileSource(dir, null), config.OnlineControllerNames)
                .AvailableSignatures.Select(s => s.DisplayName).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// Depth-first walk of a tree that yields each node before its children, at any depth.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Nodes(n.Nodes)) yield return c;
            }
        }
    }

    /// <summary>
    /// Acts on a modal window once it is open: a timer on the same thread runs in the window's
    /// message loop, so the code that opened it goes on when the action closes it.
    /// </summary>
    internal sealed class Modal : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so it also fires inside a dialog's
        /// own message loop while ShowDialog is blocking.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };

        private Modal(Action<Form> act, Func<Form, bool> match)
        {
            timer.Tick += delegate
            {
                // Looks only at visible forms of the application, so a form that is built but not
                // yet shown is not acted on.
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (open == null) return;
                // The timer is stopped before the action runs, so the action fires once, even if
                // it pumps messages or opens another window.
                timer.Stop();
                act(open);
            };
            timer.Start();
        }

        public static Modal When<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            // Wraps the typed action and filter. A form must be of type T and pass the optional
            // filter.
            return new Modal(f => act((T)f), f => f is T && (match == null || match((T)f)));
        }

        public static string MessageText(Form box)
        {
            // Uses a non-public field named msgbox_text when the box's type has one. Otherwise it
            // falls back to the window's caption.
            FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? box.Text : (string)text.GetValue(box);
        }

        public void Dispose()
        {
            // Stopping on dispose keeps a Modal that never fired from acting on a later, unrelated
            // window.
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// Reflection helpers that reach the panels' private controls and handlers by name.
    /// </summary>
    internal static class Priv
    {
        public static T Get<T>(object o, string field)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class. Fields on FileLocationsPanelBase, for example, are found this way.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            // An unknown name fails the test with the owner type and the field name.
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Call(object o, string method, params object[] args)
        {
            // Same base-type walk for methods. The found method is invoked with the given
            // arguments, and the search stops at the first match.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (m != null) { m.Invoke(o, args); return; }
            }
            throw new MissingMethodException(o.GetType().Name, method);
        }
    }
}
