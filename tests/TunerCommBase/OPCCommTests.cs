/*
 * Exercises the tuner's communication layer end to end against a live OPC server. Each test builds
 * a CommCoordinator from settings and signature files, connects one loop through the ABComm.dll
 * provider, and then checks the effects by reading items straight from the server, by parsing the
 * tuning log or by inspecting controller data. Connect keeps the coordinator in a field so that
 * Dispose can release it. xUnit creates a new instance for each test and disposes it afterwards,
 * so every test gets its own session directory and coordinator.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using OPCDA;
using OPCDA.NET;
using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Signature;
using TunerCommBase.Signature.SigManager;
using Xunit;

namespace Tests.TunerCommBase
{
    /// <summary>
    /// The live jobs of TunerCommBase as the tuner joins them: the settings' CommSettings and the
    /// signatures beside the program give the CommCoordinator its servers, the AB plug-in is
    /// loaded from its DLL, and its BaseOPCComm connects to the loop [PLC1]TIC100 of the stand-in
    /// "RSLinx OPC Server".
    /// </summary>
    public class OPCCommTests : IDisposable
    {
        /// <summary>
        /// Every item path is this designator plus a member, e.g. "[PLC1]TIC100.PGain".
        /// </summary>
        private const string LoopId = "[PLC1]TIC100";
        /// <summary>
        /// Serves both as the settings location and as the session save location, so the tuning log
        /// is written here.
        /// </summary>
        private readonly string sessionDir = CommBaseSetup.NewTempDir();
        /// <summary>
        /// Assigned by Connect, or directly by a test; stays null if a test builds no coordinator.
        /// </summary>
        private CommCoordinator coord;

        /// <summary>
        /// Uses the signatures in signatureDir, or the default directory when it is null. Single
        /// throws unless exactly one signature is named ABComm_PIDE. coord is assigned before the
        /// connect call, so when connecting throws, the caller can still inspect coord and Dispose
        /// still releases it. Dialogs raised while connecting are answered Yes.
        /// </summary>
        private IComm Connect(string signatureDir = null)
        {
            MFGInfo mfg = CommBaseSetup.NewMFG();
            var config = new ConfigData(mfg, CommBaseSetup.Settings(sessionDir));
            var sigs = new SignatureManager(null, new SigXMLFileSource(signatureDir ?? CommBaseSetup.SignatureDir, null), config.OnlineControllerNames);
            coord = new CommCoordinator(new[] { new ProviderReference("ABComm.dll", "") }, mfg.OnlineMFGCodes, config.CommSettings, sigs);

            ServerInfoBase server = coord.GetDefaultServerInfo();
            LoopSignature sig = sigs.AvailableSignatures.Single(s => s.DisplayName == "ABComm_PIDE");
            LoopIdentificationBase loop = server.ManuallyCreateLoop(sig, LoopId, null);
            IComm comm = coord.CreateIComm(mfg, loop.CommId);
            // Sets the user name so that log entries record "tester".
            IConnectionParams p = loop.SigWorker.ConnectionParamsFromSig(loop.TagDesignator, loop.Signature, loop.Server.XmlCommSettings, true);
            p.UserName = "tester";
            Tests.Plugins.PluginHost.Answering(DialogResult.Yes, () => comm.Connect(false, p, new SaveRestore.WriteToTuningLogParams() { LoopID = loop.LoopId, UserName = "tester", SessionSaveLocation = sessionDir }));
            return comm;
        }

        /// <summary>
        /// Opens a separate connection, so checks never go through the code under test.
        /// </summary>
        private static object ReadItem(string item)
        {
            var srv = new OpcServer();
            srv.Connect("RSLinx OPC Server");
            OpcGroup grp = srv.AddGroup("check", true, 100, 0);
            OPCItemResult[] results;
            grp.AddItems(new[] { new OPCItemDef(item, true, 1, typeof(object)) }, out results);
            OPCItemState[] states;
            // Reads from the device source rather than the server cache, so values written moments
            // earlier are seen.
            grp.Read(OPCDATASOURCE.OPC_DS_DEVICE, new[] { results[0].HandleServer }, out states);
            srv.Disconnect();
            return states[0].DataValue;
        }

        public void Dispose()
        {
            if (coord != null) coord.Dispose();
        }

        [Fact]
        public void WrittenTuningsAreAppendedToTheTuningLog()
        {
            IComm comm = Connect();

            // Confirmation dialogs raised by the write are answered OK. If the log never appears
            // within the pump's default 15 s, doc.Load below throws.
            Tests.Plugins.PluginHost.Answering(DialogResult.OK, () => comm.SendTuningsToSystem(2.5f, 0.75f, 0.1f, true));
            string log = Path.Combine(sessionDir, "TuningLog.xml");
            Tests.Plugins.PluginHost.PumpUntil(() => File.Exists(log));

            Assert.Equal(2.5f, Convert.ToSingle(ReadItem(LoopId + ".PGain")));
            var doc = new XmlDocument();
            doc.Load(log);
            // The P gain of 2.5 written above is expected to appear in the entry's tunings text as
            // "P-Term = 2.5".
            XmlNode entry = doc.SelectSingleNode("body/TuningEvent");
            Assert.Equal(LoopId, entry["loopid"].InnerText);
            Assert.Equal("tester", entry["user"].InnerText);
            Assert.Contains("P-Term = 2.5", entry["tunings"].InnerText);
        }

        /// <summary>
        /// The faceplate's Auto button (the loop's Auto/Manual states) cancels Manual and requests
        /// Auto on the controller.
        /// </summary>
        [Fact]
        public void FaceplateAutoRequestWritesTheModeItems()
        {
            var comm = (BaseOPCComm)Connect();
            // Forces Manual=1 and Auto=0 first, so that the click's effect can be distinguished
            // from the starting state.
            comm.WriteValue(LoopId + ".Manual", 1, "");
            comm.WriteValue(LoopId + ".Auto", 0, "");
            Tests.Plugins.PluginHost.PumpUntil(() => Convert.ToInt32(ReadItem(LoopId + ".Manual")) == 1 && Convert.ToInt32(ReadItem(LoopId + ".Auto")) == 0);

            using (var host = new Form())
            {
                // Button.PerformClick raises Click only when the button can be selected, which
                // requires it to be visible, so the faceplate is placed on a shown form.
                host.Controls.Add(comm.FacePlate);
                host.Show();
                // First throws if no button on the faceplate has the text "Auto".
                Button auto = FindButtons(comm.FacePlate).First(b => b.Text == "Auto");
                auto.PerformClick();
                Tests.Plugins.PluginHost.PumpUntil(() => Convert.ToInt32(ReadItem(LoopId + ".Auto")) == 1);
            }

            // Besides Auto being 1, Manual must have been cleared to 0.
            Assert.Equal(1, Convert.ToInt32(ReadItem(LoopId + ".Auto")));
            Assert.Equal(0, Convert.ToInt32(ReadItem(LoopId + ".Manual")));
        }

        /// <summary>
        /// Depth-first search that yields buttons in control order, including buttons nested at any
        /// depth inside other controls.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Button> FindButtons(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (child is Button) yield return (Button)child;
                foreach (Button b in FindButtons(child)) yield return b;
            }
        }

        /// <summary>
        /// A controller chosen on the live loop gets the loop's tuning info; CO limits given
        /// without a tag of their own and without values connect too.
        /// </summary>
        [Fact]
        public void LiveControllerChangeHandsOnTheLoopsTuningInfo()
        {
            string dir = CommBaseSetup.NewTempDir();
            string xml = File.ReadAllText(Path.Combine(CommBaseSetup.SignatureDir, "ABComm_PIDE.xml"));
            // Edits a copy in a fresh directory, so the shared signature files stay untouched.
            File.WriteAllText(Path.Combine(dir, "ABComm_PIDE.xml"), xml.Replace("<States>", "<COLimiting Min=\"0\" Max=\"100\" /><States>"));
            IComm comm = Connect(dir);
            Assert.Equal(ConnectionStatus.Connected, comm.Status);

            var doc = new XmlDocument();
            doc.LoadXml("<QuickList><Controller pidName=\"Allen-Bradley : ControlLogix : PIDE\" pidForm=\"0\" TiUnits=\"1\" TdUnits=\"1\" />" +
                "<Controller pidName=\"Generic : Ideal PID\" pidForm=\"0\" TiUnits=\"1\" TdUnits=\"1\" /></QuickList>");
            var st = new StaticData(coord, doc.GetElementsByTagName("Controller"));
            // The controller starts as the first entry. The assertions expect that setting
            // TuningInfo and then pidLookupName on the live data switches to the second entry and
            // carries the IMCParams over as both existing and recommended info.
            st.myPID.SetCurrentController("Allen-Bradley : ControlLogix : PIDE");
            comm.LiveData.TuningInfo = new JalsaLia.ControllerSpecification.pid.IMCParams();
            comm.LiveData.pidLookupName = "Generic : Ideal PID";

            Assert.Equal("Generic : Ideal PID", st.myPID.CurrentControllerName);
            Assert.IsType<JalsaLia.ControllerSpecification.pid.IMCParams>(st.myPID.CurrentController.ExistingTuningInfo);
            Assert.IsType<JalsaLia.ControllerSpecification.pid.IMCParams>(st.myPID.CurrentController.RecommendedTuningInfo);
        }

        [Fact]
        public void UnknownItemFailsTheConnect()
        {
            string dir = CommBaseSetup.NewTempDir();
            string xml = File.ReadAllText(Path.Combine(CommBaseSetup.SignatureDir, "ABComm_PIDE.xml"));
            // Points the PV input at an item the server does not know.
            File.WriteAllText(Path.Combine(dir, "ABComm_PIDE.xml"), xml.Replace("<Input Location=\"PV\" />", "<Input Location=\"NoSuchItem\" />"));

            Assert.Throws<BaseOPCComm.UnableToConnectException>(() => Connect(dir));
            // Because Connect assigned coord before throwing, the coordinator's current comm can
            // be checked and is expected to be Disconnected.
            Assert.Equal(ConnectionStatus.Disconnected, coord.CurrentComm.Status);
        }

        [Fact]
        public void UnknownProviderServerIsKeptVerbatim()
        {
            var doc = new XmlDocument();
            // "Elsewhere" is not the id of the loaded provider, while the Extra child tests that
            // unknown content is preserved.
            doc.LoadXml("<CommSettings><Server providerId=\"Elsewhere\" friendlyName=\"Other\"><Extra a=\"1\" /></Server></CommSettings>");
            coord = new CommCoordinator(new[] { new ProviderReference("ABComm.dll", "") }, new[] { "mfgAB" }, doc.DocumentElement, new SignatureManager(null, new SigXMLFileSource(CommBaseSetup.SignatureDir, null), null));

            // No server is created for an unknown provider. Its definition is instead held as a
            // ConfigurationDefinitionHolder, which must write back the same OuterXml. Metadata for
            // ABComm is still listed.
            Assert.Empty(coord.Servers);
            ServerConfigurationDefinitionBase def = coord.GetEmptyServerDefinition(doc.DocumentElement.FirstChild);
            Assert.IsType<ConfigurationDefinitionHolder>(def);
            def.LoadConfigFromXML(doc.DocumentElement.FirstChild);
            var output = new XmlDocument();
            XmlNode written = def.GetXMLFromConfig(new XmlDocWorker(output));
            Assert.Equal(doc.DocumentElement.FirstChild.OuterXml, written.OuterXml);
            Assert.Contains(coord.ServerMetadata, m => m.ProviderId == "ABComm");
        }
    }
}
