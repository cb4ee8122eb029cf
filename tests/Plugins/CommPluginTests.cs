using System;
using System.Collections.Generic;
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

namespace Tests.Plugins
{
    /// <summary>
    /// The three comm plug-ins as the tuner joins them: CommCoordinator loads each DLL by file name
    /// from the program's folder (under the test host, which has no entry exe, the test output
    /// folder the DLLs are copied to), reads its servers from a CommSettings document, scans the
    /// stand-in OPC server (stubs/OPC/StandInOPCServers.xml) with the signatures of
    /// Loop_Signatures, connects to the loop found and writes tunings back.
    /// </summary>
    public class CommPluginTests
    {
        /// <summary>What each plug-in meets on the stand-in server.</summary>
        public class Plugin
        {
            public string Dll, ProviderId, MfgCode, ProgID, ServerInfoType, WorkerId, CommId;
            public string LoopId, NotALoop, PV, SP, CO, P, I, D;
            public override string ToString() { return Dll; }
        }

        static readonly Dictionary<string, Plugin> plugins = new Dictionary<string, Plugin>
        {
            ["ABComm"] = new Plugin
            {
                Dll = "ABComm.dll", ProviderId = "ABComm", MfgCode = "mfgAB", ProgID = "RSLinx OPC Server",
                ServerInfoType = "ABServerInfo", WorkerId = "ABSigWorker", CommId = "ABOPCComm",
                LoopId = "[PLC1]TIC100", NotALoop = "[PLC1]Tank1", PV = "[PLC1]TIC100.PV", SP = "[PLC1]TIC100.SP", CO = "[PLC1]TIC100.CVEU",
                P = "[PLC1]TIC100.PGain", I = "[PLC1]TIC100.IGain", D = "[PLC1]TIC100.DGain",
            },
            ["DVComm"] = new Plugin
            {
                Dll = "DVComm.dll", ProviderId = "DVComm", MfgCode = "mfgDeltaV", ProgID = "OPC.DeltaV.1",
                ServerInfoType = "DVServerInfo", WorkerId = "DVSigWorker", CommId = "DVOPCComm",
                LoopId = "FIC200/PID1", NotALoop = "FIC200/AI1", PV = "FIC200/PID1/PV.CV", SP = "FIC200/PID1/SP.CV", CO = "FIC200/PID1/OUT.CV",
                P = "FIC200/PID1/GAIN.CV", I = "FIC200/PID1/RESET.CV", D = "FIC200/PID1/RATE.CV",
            },
            ["NorteVik"] = new Plugin
            {
                Dll = "NorteVik.dll", ProviderId = "NorteVik", MfgCode = "mfgYokogawa", ProgID = "Yokogawa.CSHIS_OPC",
                ServerInfoType = "OBBEVEXServerInfo", WorkerId = "OBBEVEXSigWorker", CommId = "YCAOPCComm",
                LoopId = "TIC300", NotALoop = "TIC301", PV = "TIC300.PV", SP = "TIC300.SV", CO = "TIC300.MV",
                P = "TIC300.P", I = "TIC300.I", D = "TIC300.D",
            },
        };

        public static IEnumerable<object[]> All { get { return plugins.Keys.Select(k => new object[] { k }); } }

        /// <summary>The signatures the program loads from its Loop_Signatures folder.</summary>
        static ISignatureInfoProvider Signatures()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Loop_Signatures");
            return new SignatureManager(new SignatureManagerSettings(), new SigXMLFileSource(dir, null));
        }

        /// <summary>
        /// The CommSettings node of one server, written the way the configuration tool writes it:
        /// the plug-in's own server definition, filled and saved to XML.
        /// </summary>
        static XmlNode CommSettings(Plugin pl, Action<ServerConfigurationDefinitionBase> edit = null)
        {
            var admin = new CommCoordinator(new[] { new ProviderReference(pl.Dll, "") }, new[] { pl.MfgCode }, null, null);
            var def = (OPCServerConfigurationDefinition)admin.GetEmptyServerDefinition(pl.ProviderId);
            def.FriendlyName = "Plant " + pl.ProviderId;
            def.opc_PROGID = pl.ProgID;
            def.ComputerName = "localhost";
            if (edit != null) edit(def);
            var doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("CommSettings"));
            root.AppendChild(def.GetXMLFromConfig(new XmlDocWorker(doc)));
            return root;
        }

        static CommCoordinator Tuner(Plugin pl, XmlNode settings)
        {
            return new CommCoordinator(new[] { new ProviderReference(pl.Dll, "") }, new[] { pl.MfgCode }, settings, Signatures());
        }

        [Theory, MemberData(nameof(All))]
        public void ProviderGivesItsServersFromCommSettings(string name)
        {
            Plugin pl = plugins[name];
            var coord = Tuner(pl, CommSettings(pl));

            ServerInfoBase server = Assert.Single(coord.Servers);
            Assert.Equal(pl.ServerInfoType, server.GetType().Name);
            Assert.Equal("Plant " + pl.ProviderId, server.FriendlyName);
            Assert.Equal(pl.ProgID, server.Name);
            Assert.Equal(pl.WorkerId, Assert.Single(server.SigWorkers).UniqueId);
            // the worker got the signature written for it
            Assert.Contains(server.SigWorkers[0].Signatures, s => s.WorkerIds.Contains(pl.WorkerId));
        }

        /// <summary>
        /// The scan browses the whole server tree and reports the loop its signature describes,
        /// and nothing for a branch whose items match no signature.
        /// </summary>
        [Theory, MemberData(nameof(All))]
        public void ScanFindsTheLoopAndNothingElse(string name)
        {
            Plugin pl = plugins[name];
            var coord = Tuner(pl, CommSettings(pl));
            List<LoopIdentificationBase> found = Scan(coord);

            LoopIdentificationBase loop = Assert.Single(found);
            Assert.Equal(pl.LoopId, loop.LoopId);
            Assert.Equal(pl.CommId, loop.CommId);
            Assert.Equal(pl.WorkerId, loop.SigWorker.UniqueId);
            Assert.DoesNotContain(found, l => l.LoopId == pl.NotALoop);
        }

        static List<LoopIdentificationBase> Scan(CommCoordinator coord)
        {
            ServerScanBase scan = Assert.Single(coord.GetServerScans(coord.SigProvider.AvailableSignatures.ToArray()));
            var found = new List<LoopIdentificationBase>();
            using (var invoker = new Form())
            {
                invoker.CreateControl();
                IntPtr h = invoker.Handle;
                var root = new TreeNode(scan.ServerInfo.ToString());
                var helper = new ScanHelper(scan, root, new CalroDor_Logging.Logger(typeof(CommPluginTests)), invoker);
                root.Tag = new tInfo("", 0, helper) { browsePath = new List<int> { 0 } };
                bool done = false;
                helper.addToDataGridView += (o, e) => found.Add((LoopIdentificationBase)((object[])o)[2]);
                helper.populateDone += (o, e) => done = true;
                // the first request connects and lists the server's top level (as selecting the
                // server node does), the second one is the deep scan of the scan button
                for (int pass = 0; pass < 2; pass++)
                {
                    done = false;
                    helper.AddToBrowseList(root, -1);
                    Assert.True(PluginHost.PumpUntil(() => done, 30000), "scan did not finish");
                }
                helper.Disconnect();
            }
            return found;
        }

        /// <summary>
        /// Connecting to the scanned loop reads PV, SP and CO from the server; the tunings sent
        /// (the call the tuning panel's implement buttons make) reach the loop's P, I and D items.
        /// </summary>
        [Theory, MemberData(nameof(All))]
        public void ConnectReadsTheLoopAndWritesTunings(string name)
        {
            Plugin pl = plugins[name];
            var coord = Tuner(pl, CommSettings(pl));
            LoopIdentificationBase loop = Assert.Single(Scan(coord));

            IComm comm = Connect(coord, pl, loop);
            try
            {
                Assert.True(PluginHost.PumpUntil(() => comm.LiveData.PV.nPoints > 0 && comm.LiveData.CO.nPoints > 0 && comm.LiveData.SP.nPoints > 0));
                Assert.Equal(ServerValue(pl, pl.PV), Last(comm.LiveData.PV), 1);
                Assert.Equal(ServerValue(pl, pl.SP), Last(comm.LiveData.SP), 1);
                Assert.Equal(ServerValue(pl, pl.CO), Last(comm.LiveData.CO), 1);

                PluginHost.Answering(DialogResult.OK, () => comm.SendTuningsToSystem(3.5f, 12f, 0.25f, true));
                Assert.True(PluginHost.PumpUntil(() => ServerValue(pl, pl.P) == 3.5 && ServerValue(pl, pl.I) == 12 && ServerValue(pl, pl.D) == 0.25), "tunings not written");
            }
            finally
            {
                comm.Disconnect();
                coord.Dispose();
            }
        }

        static IComm Connect(CommCoordinator coord, Plugin pl, LoopIdentificationBase loop)
        {
            IComm comm = coord.CreateIComm(new MFGInfo(pl.MfgCode), loop.CommId);
            Assert.Equal(new[] { pl.MfgCode }, comm.AllowedMfgCodes);
            IConnectionParams p = loop.SigWorker.ConnectionParamsFromSig(loop.TagDesignator, loop.Signature, loop.Server.XmlCommSettings, true);
            p.UserName = "tester";
            var log = new SaveRestore.WriteToTuningLogParams { LoopID = loop.LoopId, UserName = "tester", SessionSaveLocation = Path.GetTempPath() };
            PluginHost.Answering(DialogResult.Yes, () =>
            {
                comm.Connect(true, p, log);
                Assert.True(PluginHost.PumpUntil(() => comm.Status == ConnectionStatus.Connected), "not connected: " + comm.Status);
            });
            return comm;
        }

        static float Last(JalsaLia.DataTag tag)
        {
            return Convert.ToSingle(tag.data[tag.nPoints - 1]);
        }

        /// <summary>Reads an item of the stand-in server as any OPC client does.</summary>
        static double ServerValue(Plugin pl, string item)
        {
            return Convert.ToDouble(ServerItem(pl, item));
        }

        static object ServerItem(Plugin pl, string item)
        {
            var srv = new OpcServer();
            srv.Connect(pl.ProgID);
            try
            {
                float deadband = 0;
                OpcGroup g = srv.AddGroup("check", false, 1000, ref deadband, 0, 0);
                OPCItemResult[] res;
                g.AddItems(new[] { new OPCItemDef(item, true, 1, null) }, out res);
                OPCItemState[] states;
                g.Read(OPCDATASOURCE.OPC_DS_DEVICE, new[] { res[0].HandleServer }, out states);
                return states[0].DataValue;
            }
            finally { srv.Disconnect(); }
        }

        /// <summary>
        /// NorteVik reserves the block: connecting writes the tuner's OPMark number (the server's
        /// OpMarkNumber setting); sending tunings to a PID-STC block first sets STC to -1 (when the
        /// user agrees) and notifies the configured write-event block with the loop id; disconnecting
        /// clears the OPMark without a long wait.
        /// </summary>
        [Fact]
        public void NorteVikReservesTheBlockAndRunsTheWriteEvent()
        {
            Plugin pl = plugins["NorteVik"];
            var coord = Tuner(pl, CommSettings(pl, def =>
            {
                def.GetType().GetProperty("OpMarkNumber").SetValue(def, 21);
                def.GetType().GetProperty("OPCWriteToBlock").SetValue(def, "EVENTS.TUNED");
            }));
            ServerInfoBase server = coord.Servers[0];
            LoopSignature sig = server.SigWorkers[0].Signatures[0];
            // the program's manual path (a favourite or the command line) for a PID-STC block
            LoopIdentificationBase loop = server.SigWorkers[0].ManuallyCreateLoop(sig, server, "TIC301", null);

            var disconnecting = new System.Diagnostics.Stopwatch();
            IComm comm = Connect(coord, pl, loop);
            try
            {
                Assert.True(PluginHost.PumpUntil(() => ServerValue(pl, "TIC301.OPMK") == 21), "OPMark not set");
                List<string> asked = PluginHost.Answering(DialogResult.Yes, () => comm.SendTuningsToSystem(2f, 30f, 0f, true));
                Assert.Contains("Disable Self-Tuning Function for PID-STC Block?", asked);
                Assert.True(PluginHost.PumpUntil(() => ServerValue(pl, "TIC301.STC") == -1 && ServerValue(pl, "TIC301.P") == 2), "STC or tunings not written");
                Assert.Equal("TIC301", ServerItem(pl, "EVENTS.TUNED"));
            }
            finally
            {
                disconnecting.Start();
                comm.Disconnect();
                disconnecting.Stop();
            }
            Assert.Equal(0, ServerValue(pl, "TIC301.OPMK"));
            coord.Dispose();
            // the cleared OPMark is reported while Disconnect waits for it (at most 10 s)
            Assert.True(disconnecting.Elapsed.TotalSeconds < 3, "disconnect took " + disconnecting.Elapsed);
        }

        /// <summary>
        /// The configuration tool's NorteVik settings panel keeps the chosen write-event (the block
        /// to notify) through load and save, and the node it gives is what the tuner reads.
        /// </summary>
        [Fact]
        public void NorteVikSettingsPanelKeepsTheWriteEvent()
        {
            Plugin pl = plugins["NorteVik"];
            var admin = new CommCoordinator(new[] { new ProviderReference(pl.Dll, "") }, new[] { pl.MfgCode }, null, null);
            var def = (OPCServerConfigurationDefinition)admin.GetEmptyServerDefinition(pl.ProviderId);
            def.opc_PROGID = pl.ProgID;
            def.GetType().GetProperty("OPCWriteToBlock").SetValue(def, "EVENTS.TUNED");
            def.GetType().GetProperty("OpMarkNumber").SetValue(def, 21);

            ServerConfigurationDefinitionBase saved;
            using (FileLocationsPanelBase panel = admin.GetLocationPanel("Yokogawa OPC Server"))
            {
                panel.LoadFromDefinition(def);
                saved = panel.SaveToDefinition();
            }
            var doc = new XmlDocument();
            XmlNode node = saved.GetXMLFromConfig(new XmlDocWorker(doc));
            Assert.Equal("EVENTS.TUNED", node.Attributes["WriteEventBlock"].Value);
            Assert.Equal("", node.Attributes["WriteEventScriptPath"].Value);
            Assert.Equal("21", node.Attributes["OpMarkNumber"].Value);
            Assert.Equal(pl.ProviderId, node.Attributes["providerId"].Value);

            // an OpMark box left empty is refused with a message, and the default saved
            using (FileLocationsPanelBase panel = admin.GetLocationPanel("Yokogawa OPC Server"))
            {
                panel.LoadFromDefinition(def);
                panel.Controls.Find("txtOpMark", true)[0].Text = "";
                List<string> asked = PluginHost.Answering(DialogResult.OK, () => saved = panel.SaveToDefinition());
                Assert.Single(asked);
            }
            Assert.Equal("13", saved.GetXMLFromConfig(new XmlDocWorker(doc)).Attributes["OpMarkNumber"].Value);
        }

        /// <summary>
        /// The manufacturer-code gate: servers of a plug-in whose code the licence does not allow
        /// are not offered, while the allowed plug-in's are.
        /// </summary>
        [Fact]
        public void ServersOfUnlicensedManufacturersAreNotOffered()
        {
            var refs = plugins.Values.Select(p => new ProviderReference(p.Dll, "")).ToArray();
            var coord = new CommCoordinator(refs, new[] { "mfgDeltaV" }, null, null);
            Assert.Equal(new[] { "DVComm" }, coord.ServerMetadata.Select(m => m.ProviderId).ToArray());

            var all = new CommCoordinator(refs, new[] { "mfgAny" }, null, null);
            Assert.Equal(new[] { "ABComm", "DVComm", "NorteVik" }, all.ServerMetadata.Select(m => m.ProviderId).OrderBy(s => s).ToArray());
        }
    }
}
