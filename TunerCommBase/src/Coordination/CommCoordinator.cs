/*
 * Loads communication provider assemblies by reflection, registers their comm provider and admin
 * server types, builds the server list from runtime XML settings, and owns the one live comm
 * connection. The constructor must run AddProvider for every reference before CommSettingsParser
 * is built from the loaded providers; it then gives each server's signature workers their share of
 * the project signatures. Lookup tables keyed by provider id, comm id and loop identification type
 * name send later requests to the right provider. CreateIComm replaces the current connection and
 * relays its status, PID lookup and limits events through the coordinator's own events, raised
 * with null sender and arguments.
 */
using CalroDor_Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using TunerCommBase.Signature.SigManager;
using System.Reflection;
using System.IO;
using System.Xml;
using TunerCommBase.Signature;
using System.Collections.ObjectModel;
using TunerCommBase.Interfaces;
using TunerCommBase;


namespace TunerCommBase.Coordination
{
    public class CommCoordinator : IServerCreationProvider, IFileLocationsPanelProvider
    {
        /// <summary>
        /// Pairs one server's metadata with the admin provider instance that published it, so
        /// GetLocationPanel and GetEmptyServerDefinition can call back into that provider.
        /// </summary>
        public class ServerDef
        {
            public IServerDefMetadata ServerMetadata;
            public MFGAdminProviderBase provider;
        }

        private static readonly ILogger log = new Logger(typeof(CommCoordinator));

        /// <summary>
        /// This event is raised when PID lookup file changes or is changed (calibration selection)
        /// </summary>
        public event EventHandler PIDLimits_Changed;
        private void LiveData_PIDLimits_Changed(object sender, EventArgs e)
        {
            // Handlers get null for both sender and arguments, so they must not rely on either.
            if (PIDLimits_Changed != null) PIDLimits_Changed(null, null);
        }
        
        /// <summary>
        /// This event is raised when the PID lookup file changes for a new process (engine name selection)
        /// </summary>
        public event EventHandler PIDLookupName_Changed;
        private void LiveData_PIDLookupName_Changed(object sender, EventArgs e)
        {
            if (PIDLookupName_Changed != null) PIDLookupName_Changed(null, null);
        }

        /// <summary>
        /// Three routing tables filled by AddProvider: by provider UniqueID, by each comm id the
        /// provider lists, and by the short Name of each loop identification type; a duplicate key
        /// in any of them throws inside AddProvider's try block.
        /// </summary>
        private Dictionary<string, CommProvider> providers;
        private Dictionary<string, CommProvider> providersByCommId;
        private Dictionary<string, CommProvider> providersByLoopIdType;

        /// <summary>
        /// signature provider for the project
        /// </summary>
        public ISignatureInfoProvider SigProvider { get; private set; }

        public CommCoordinator(ProviderReference[] ProviderRefs, IEnumerable<string> AllowedOnlineMfgs, XmlNode RuntimeCommSettings, ISignatureInfoProvider SigProvider)
        {
            log.LogDebugMessage("AllowedOnlineMfgs");
            foreach (string s in AllowedOnlineMfgs) log.LogDebugMessage(s);
            this.SigProvider = SigProvider;
            providers = new Dictionary<string, CommProvider>();
            providersByCommId = new Dictionary<string, CommProvider>();
            providersByLoopIdType = new Dictionary<string, CommProvider>();
            servers = new Dictionary<string, ServerDef>();
            // Servers starts empty so the lookups below return nothing rather than failing when no
            // runtime settings are passed.
            Servers = new ReadOnlyCollection<ServerInfoBase>(new List<ServerInfoBase>());
            foreach (var p in ProviderRefs)
            {
                AddProvider(p.DLLPath, AllowedOnlineMfgs, p.UniqueId);
            }
            if (RuntimeCommSettings != null)
            {
                var parser = new CommSettingsParser(providers.Values);
                var list = parser.GetServerInfos(RuntimeCommSettings);
                Servers = new ReadOnlyCollection<ServerInfoBase>(list);
                foreach (var server in Servers)
                {
                    foreach (var sig in server.SigWorkers)
                    {
                        // A signature with null or empty WorkerIds goes to every worker; otherwise
                        // only to workers it names, e.g. WorkerIds {"A"} reaches worker "A" and no
                        // other.
                        sig.InitializeSignatures(SigProvider.AvailableSignatures.Where(a => a.WorkerIds == null || a.WorkerIds.Count == 0 || a.WorkerIds.Contains(sig.UniqueId)).ToArray());
                    }
                }
            }
        }
        public ServerInfoBase GetDefaultServerInfo()
        {
            if (Servers == null || Servers.Count == 0) return null;
            // The first server in parse order, which follows the child node order of the settings
            // XML.
            return Servers.First();
        }
        public ServerInfoBase GetServerInfoByFriendlyName(string FriendlyName)
        {
            if (Servers == null) return null;
            return Servers.Where(s => s.FriendlyName == FriendlyName).FirstOrDefault();
        }

        public ReadOnlyCollection<ServerInfoBase> Servers { get; private set; }

        /// <summary>
        /// this event is raised when communication loss is detected
        /// </summary>
        public event EventHandler ConnectionStatusChanged;
        /// <summary>
        /// Keyed by IServerDefMetadata.ProviderId and filled only with servers that pass the MFG
        /// filter in AddProvider.
        /// </summary>
        private Dictionary<string, ServerDef> servers;

        private void AddProvider(string DllPath, IEnumerable<string> AllowedMfgs, string UniqueId = "")
        {
            try
            {
                log.LogDebugMessage("Add Provider");
                // DLL paths are resolved against the entry assembly's folder, not the current
                // directory; a host without an entry assembly (a test runner) uses its base folder.
                string myFilePath = Assembly.GetEntryAssembly() == null ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                string providerPath = Path.Combine(myFilePath, DllPath);
                log.LogDebugMessage(providerPath);
                Assembly asmb = Assembly.LoadFrom(providerPath);
                Type[] types;
                try
                {
                    types = asmb.GetTypes();
                }
                catch (ReflectionTypeLoadException tle)
                {
                    // Types whose base cannot be loaded here (the WPF panels under Mono) are left
                    // out; the provider is built from the types that did load.
                    log.LogException(tle);
                    types = tle.Types.Where(t => t != null).ToArray();
                }
                CommProvider newProvider = null;
                foreach (var t in types)
                {
                    // Only direct subclasses match, since BaseType is compared exactly; a type two
                    // levels below CommProvider or MFGAdminProviderBase is ignored, and each match
                    // needs a public parameterless constructor for Activator.
                    if (t.BaseType == typeof(CommProvider) && newProvider == null)
                    {
                        log.LogDebugMessage("commprov");
                        log.LogDebugMessage(t.FullName);
                        newProvider = Activator.CreateInstance(t) as CommProvider;
                        // With no UniqueId, the first CommProvider type found wins. Otherwise
                        // instances are created and dropped until one reports the requested
                        // UniqueID. The scan goes on, so admin types listed after it are still
                        // registered.
                        if (UniqueId != "" && newProvider.UniqueID != UniqueId) newProvider = null;
                    }
                    else if (t.BaseType == typeof(MFGAdminProviderBase))
                    {
                        log.LogDebugMessage("mfgadmin");
                        log.LogDebugMessage(t.FullName);
                        var provider = Activator.CreateInstance(t) as MFGAdminProviderBase;
                        if (provider == null) throw new Exception();
                        foreach (IServerDefMetadata s in provider.AvailableServers)
                        {
                            // A null list or "mfgAny" admits every server; otherwise one shared
                            // code is enough, e.g. allowed {"X","Y"} and MFGCodes {"Y"} admits it.
                            if (AllowedMfgs == null || AllowedMfgs.Contains("mfgAny") || AllowedMfgs.Intersect(s.MFGCodes).Count() > 0)
                            {
                                log.LogDebugMessage("add server "+s.ProviderId + " " + s.DisplayName);
                                // A ProviderId already registered makes Add throw; the outer catch
                                // logs it and the rest of this assembly is not registered.
                                servers.Add(s.ProviderId, new ServerDef() { provider  = provider, ServerMetadata = s});

                            }
                            else log.LogDebugMessage("server not added: "+s.ProviderId + " " + s.DisplayName);
                        }
                    }
                }
                // If no CommProvider matched, the exception is logged by the outer catch, but
                // servers added from this assembly's admin types stay in the servers table.
                if (newProvider == null) throw new Exception();
                // Registration happens in three steps; a duplicate comm id or loop type name stops
                // partway, leaving the provider in the earlier tables only.
                providers.Add(newProvider.UniqueID, newProvider);
                foreach (string s in newProvider.CommIds)
                {
                    providersByCommId.Add(s, newProvider);
                }
                foreach (var loopIdType in newProvider.LoopIdentificationTypes)
                {
                    Type t = loopIdType as Type;
                    // Keyed by the short type name without namespace, the same string callers pass
                    // to GetNewLoopIdentification.
                    providersByLoopIdType.Add(t.Name, newProvider);
                }
            }
            catch (Exception e)
            {
                log.LogException(e);
            }

        }
        public LoopIdentificationBase GetNewLoopIdentification(string TypeName)
        {
            // An unregistered name throws KeyNotFoundException; the owning provider receives the
            // same name to choose which type to build.
            return providersByLoopIdType[TypeName].GetNewLoopIdentification(TypeName);
        }

        public IComm CreateIComm(MFGInfo MFG, string CommId)
        {
            // The old connection is disconnected, detached from the relayed LiveData events and
            // disposed before a new one is made, so only one connection is live at a time.
            if (CurrentComm != null)
            {
                CurrentComm.Disconnect();
                if (CurrentComm.LiveData != null)
                {
                    CurrentComm.LiveData.PIDLookupName_Changed -= LiveData_PIDLookupName_Changed;
                    CurrentComm.LiveData.PIDLimits_Changed -= LiveData_PIDLimits_Changed;
                }
                CurrentComm.Dispose();
                CurrentComm = null;
            }
            // Checked after teardown, so with no providers the old connection is still closed and
            // null comes back.
            if (providers.Count == 0) return null;
            // An unknown CommId throws KeyNotFoundException, with CurrentComm left null.
            CurrentComm = providersByCommId[CommId].GetICommObject(CommId);
            CurrentComm.ConnectionStatusChanged += CurrentComm_ConnectionStatusChanged;
            // The status handler is attached before LinkWithCoordinators, so a status change
            // raised during linking is already relayed.
            CurrentComm.LinkWithCoordinators(MFG);
            return CurrentComm;

        }

        public void Dispose()
        {
            if (CurrentComm != null)
            {
                CurrentComm.Dispose();
                CurrentComm = null;
            }

        }

        public void Disconnect()
        {
            if (CurrentComm != null) CurrentComm.Disconnect();
        }

        /// <summary>
        /// this is how the application should tell the common code that the application is about to change process types for this loop
        /// </summary>
        /// <param name="PVLongName"></param>
        /// <param name="COLongName"></param>
        /// <param name="SPLongName"></param>
        public void ResetLiveData(string PVLongName, string COLongName, string SPLongName)
        {
            if (CurrentComm != null && CurrentComm.LiveData != null)
            {
                CurrentComm.LiveData.ResetTags(PVLongName, COLongName, SPLongName);
            }
        }

        private void CurrentComm_ConnectionStatusChanged(object sender, EventArgs e)
        {
            // LiveData events are hooked only once the comm reports Connected.
            if (CurrentComm != null && CurrentComm.Status == ConnectionStatus.Connected)
            {
                CurrentComm.LiveData.PIDLookupName_Changed += LiveData_PIDLookupName_Changed;
                CurrentComm.LiveData.PIDLimits_Changed += LiveData_PIDLimits_Changed;
            }
            if (ConnectionStatusChanged != null) ConnectionStatusChanged(null, null);
        }



        public IConnectionParams GetConnectionParams(string LoopId, LoopSignature Sig, ServerInfoBase ServerInfo, bool CanChangeTunings)
        {
            if (providers.Count == 0) return null;
            // Only the first signature worker of the server builds the parameters, using the
            // server's own XML settings.
            return ServerInfo.SigWorkers[0].ConnectionParamsFromSig(LoopId, Sig, ServerInfo.XmlCommSettings, CanChangeTunings);
        }

        public IComm CurrentComm { get; private set; }

        ServerScanBase[] scans;
        public ServerScanBase[] GetServerScans(LoopSignature[] Sigs)
        {
            if (providers.Count == 0 || Servers == null) return null;
            // Scans are built on the first call and reused; the Sigs argument does not affect the
            // result.
            if (scans != null) return scans;

            scans = new ServerScanBase[Servers.Count];
            int ix = 0;
            foreach (var m in Servers)
            {
                scans[ix] = m.ServerScan;
                // A scan is initialized only once, with the server it belongs to.
                if (!scans[ix].Initialized) scans[ix].Initialize(m);

                ix++;
            }
            return scans;

        }
        public FileLocationsPanelBase GetLocationPanel(string ServerDisplayName)
        {
            // Matches on display name, not provider id; when two servers share a name, the first
            // one in the table wins.
            var d = servers.Values.Where(s => s.ServerMetadata.DisplayName == ServerDisplayName).FirstOrDefault();
            if (d == null) return null;
            return d.provider.GetFileLocationsPanel(ServerDisplayName);
        }

        public ServerConfigurationDefinitionBase GetEmptyServerDefinition(XmlNode CommNode)
        {
            var id = CommNode.Attributes["providerId"];
            if (id == null || !servers.ContainsKey(id.Value))
            {
                // A node without a providerId attribute, or naming an unregistered id, gets an
                // empty ConfigurationDefinitionHolder instead of an error.
                return new ConfigurationDefinitionHolder();
            }
            else
            {
                var providerId = id.Value;
                return GetEmptyServerDefinition(providerId);
            }

        }
        public ServerConfigurationDefinitionBase GetEmptyServerDefinition(string ProviderId)
        {
            // Unlike the XmlNode overload, an unknown id here throws KeyNotFoundException.
            return servers[ProviderId].provider.GetServerDef(ProviderId);
        }

        public IEnumerable<IServerDefMetadata> ServerMetadata
        {
            get
            {
                // Evaluated lazily over the servers table, so each enumeration reflects its
                // current contents.
                return servers.Select(s => s.Value.ServerMetadata);
            }
        }
    }

    /// <summary>
    /// Turns a comm settings XML node into ServerInfoBase objects, asking the provider each child
    /// node names to build the server, its default signature workers and its scan.
    /// </summary>
    public class CommSettingsParser
    {
        private Dictionary<string, CommProvider> providers;

        public CommSettingsParser(IEnumerable<CommProvider> Providers)
        {
            // Re-keys the providers by UniqueID; two providers reporting the same UniqueID make
            // ToDictionary throw.
            providers = Providers.ToDictionary(p => p.UniqueID, p => p);
        }

        public List<ServerInfoBase> GetServerInfos(XmlNode CommSettings)
        {
            var res = new List<ServerInfoBase>();
            if (CommSettings.ChildNodes.Count == 0)
            {
                //if no configuration has been defined, we will see if any of the providers can make a valid default configuration
                foreach (var p in providers.Values) 
                {
                    try 
                    {
                        var s = p.GetServerInfo(CommSettings);   //no comm settings should result in a default configuration
                        s.SigWorkers = p.GetDefaultSigWorkers(s);
                        s.ServerScan = p.GetServerScan();
                        res.Add(s);
                        //the default configuration on the first provider works
                        break;
                    } catch { }

                }
            }
            else foreach (XmlNode c in CommSettings.ChildNodes)
            {
                // Child nodes without a providerId attribute, or naming a provider that is not
                // loaded, are skipped silently; exceptions thrown by a named provider are not
                // caught here and reach the caller.
                if (c.Attributes["providerId"] != null)
                {
                    var providerId = c.Attributes["providerId"].Value;
                    if (providers.ContainsKey(providerId))
                    {
                        var p = providers[providerId];   //the file has identified the configuration node key 
                        var s = p.GetServerInfo(c);
                        s.SigWorkers = p.GetDefaultSigWorkers(s);
                        s.ServerScan = p.GetServerScan();
                        res.Add(s);
                    }
                }
            }
            return res;
        }
    }

    /// <summary>
    /// Contract that CommCoordinator finds by reflection: each comm id and loop identification type
    /// listed here is routed to this instance, so the values must stay stable after construction.
    /// </summary>
    public abstract class CommProvider
    {
        protected CommProvider()
        { }
        public abstract string UniqueID { get; }
        public abstract ReadOnlyCollection<string> CommIds { get;}
        public abstract ReadOnlyCollection<Type> LoopIdentificationTypes { get; }

        public abstract LoopIdentificationBase GetNewLoopIdentification(string TypeName);
        
        public abstract IComm GetICommObject(string CommId);
        public abstract ServerScanBase GetServerScan();
        public abstract SignatureWorkerBase[] GetSigMatchers();
        public abstract ServerInfoBase GetServerInfo(XmlNode CommSettings);
        public abstract SignatureWorkerBase[] GetDefaultSigWorkers(ServerInfoBase ServerType);
    }

}
