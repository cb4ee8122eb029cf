using System;
using System.Linq;
using System.Xml;
using System.Reflection;
using TunerCommBase;
using TunerCommBase.Coordination;
using TunerCommBase.Interfaces;
using System.Collections.Generic;
using CalroDor_Logging;

namespace AdminToolBase.TabPanels
{
    partial class CommPanel
    {
        private static readonly ILogger log =
            new Logger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        CommPanelServerManager serverManager;
        XmlDocument settings;
        XmlNode sBody;
        MFGInfo m;

        private System.Windows.Forms.ListBox lbServers;
        private System.Windows.Forms.Button btnAddServer;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private Telerik.WinControls.UI.RadGroupBox groupBox5;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private System.Windows.Forms.Panel panel1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CommPanel()
        {
            //
            // Required for Windows Form Designer support
            //

            
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbServers = new System.Windows.Forms.ListBox();
            this.btnAddServer = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.groupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbServers
            // 
            this.lbServers.FormattingEnabled = true;
            this.lbServers.Location = new System.Drawing.Point(5, 63);
            this.lbServers.Name = "lbServers";
            this.lbServers.Size = new System.Drawing.Size(176, 446);
            this.lbServers.TabIndex = 0;
            this.lbServers.SelectedIndexChanged += new System.EventHandler(this.lbServers_SelectedIndexChanged);
            // 
            // btnAddServer
            // 
            this.btnAddServer.Image = global::AdminToolBase.Properties.Resources.btn_Add;
            this.btnAddServer.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnAddServer.Location = new System.Drawing.Point(5, 21);
            this.btnAddServer.Name = "btnAddServer";
            this.btnAddServer.Size = new System.Drawing.Size(38, 38);
            this.btnAddServer.TabIndex = 1;
            this.btnAddServer.UseVisualStyleBackColor = true;
            this.btnAddServer.Click += new System.EventHandler(this.btnAddServer_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = global::AdminToolBase.Properties.Resources.btn_Edit;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnEdit.Location = new System.Drawing.Point(79, 21);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(38, 38);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Image = global::AdminToolBase.Properties.Resources.btn_Remove;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnDelete.Location = new System.Drawing.Point(42, 21);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(38, 38);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox5.Controls.Add(this.lbServers);
            this.groupBox5.Controls.Add(this.btnAddServer);
            this.groupBox5.Controls.Add(this.btnDelete);
            this.groupBox5.Controls.Add(this.btnEdit);
            this.groupBox5.HeaderText = "Servers";
            this.groupBox5.Location = new System.Drawing.Point(3, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox5.Size = new System.Drawing.Size(186, 513);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Servers";
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.panel1);
            this.radGroupBox1.HeaderText = "Details";
            this.radGroupBox1.Location = new System.Drawing.Point(195, 3);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.radGroupBox1.Size = new System.Drawing.Size(502, 510);
            this.radGroupBox1.TabIndex = 17;
            this.radGroupBox1.TabStop = false;
            this.radGroupBox1.Text = "Details";
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(2, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(498, 490);
            this.panel1.TabIndex = 3;
            // 
            // CommPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.groupBox5);
            this.Name = "CommPanel";
            this.Size = new System.Drawing.Size(700, 520);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        void serverManager_ServerListChanged(object sender, EventArgs e)
        {
            lbServers.Items.Clear();
            foreach(ServerConfigurationDefinitionBase s in serverManager.Servers)
            {
                if (!(s is ConfigurationDefinitionHolder))
                    lbServers.Items.Add(s);
            }

            if (sender is ConfigurationDefinitionHolder)
                sender = null;

            if ((lbServers.SelectedItem == null) &&
                sender == null)
                panel1.Controls.Clear();
            
            lbServers.SelectedItem = sender;
        }

        public XmlDocument Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
                if (settings == null)
                    sBody = null;
                else
                    sBody = settings.GetElementsByTagName("Settings")[0];
            }
        }


        public void WriteToSettings()
        {
            if (Settings != null)
            {
                // get CommSettings node if it exists...
                XmlNode commSettingsNode = null;
                try
                {
                    commSettingsNode = Settings.GetElementsByTagName("CommSettings")[0];
                }
                catch { }

                if (commSettingsNode == null)
                {
                    // if it doesn't, create it
                    commSettingsNode = settings.CreateNode(XmlNodeType.Element, "CommSettings", "");
                    sBody.AppendChild(commSettingsNode);
                }
                commSettingsNode.RemoveAll();

                
                TunerCommBase.IXMLNodeWorker worker = new XmlDocWorker(settings);

                serverManager.AddServerDataToNode(commSettingsNode, worker);
                

            }
        }

        public void ReadFromSettings()
        {
            XmlNode node = null;

            try
            {
                node = Settings.GetElementsByTagName("CommSettings")[0];
                if (node.ChildNodes.Count == 0) node = null;
            }
            catch { }

            if (node != null)
            {
                serverManager.LoadStartupXml(node);
            }

        }

        public MFGInfo myMFGInfo
        {
            get
            {
                return m;
            }
            set
            {
                m = value;
                if (serverManager == null)
                {
                    serverManager = new CommPanelServerManager(m, new CommCoordinatorFactory());
                    serverManager.ServerListChanged +=
                        new EventHandler(serverManager_ServerListChanged);
                    serverManager.ServersAvailableChanged +=
                        new EventHandler(serverManager_ServersAvailableChanged);
                    serverManager_ServersAvailableChanged(null, null);
                }
            }
        }

        void serverManager_ServersAvailableChanged(object sender, EventArgs e)
        {
            btnAddServer.Enabled = serverManager.ServersAvailable;
        }

        public GlobalInfo SharedInfo { get; set; }
    }

    class CommCoordinatorFactory : IServerCreationProviderFactory
    {
        /// <summary>
        /// Create a new Coordinator.
        /// </summary>
        /// <param name="ProviderRefs">Comm DLLs</param>
        /// <param name="AllowedMfgs">Mfg codes to allow</param>
        public TunerCommBase.Interfaces.IServerCreationProvider GetPanelProvider(TunerCommBase.Coordination.ProviderReference[] ProviderRefs, IEnumerable<string> AllowedMfgs)
        {
            
            return new CommCoordinator(ProviderRefs, AllowedMfgs,null,  null);
        }
    }


    public class CommPanelServerManager
    {
        TunerCommBase.Interfaces.IServerCreationProvider coord;
        XmlNode StartupServerSettings = null;
        IOnlineControllerProvider mfg;
        IServerCreationProviderFactory sFactory;
        List<TunerCommBase.ServerConfigurationDefinitionBase> servers;
        bool sa;
        string st;

        public CommPanelServerManager(IOnlineControllerProvider Mfg, IServerCreationProviderFactory ServerCreationProviderFactory)
        {
            servers = new List<ServerConfigurationDefinitionBase>();

            sFactory = ServerCreationProviderFactory;

            
            mfg = Mfg;
            mfg.OnlineMFGCodesChanged +=
                new EventHandler(mfg_OnlineMFGCodesChanged);
            mfg_OnlineMFGCodesChanged(null, null); 
            
        }
        
        void mfg_OnlineMFGCodesChanged(object sender, EventArgs e)
        {

            ProviderReference[] refs = new ProviderReference[mfg.CommDlls.Length];
            log.LogDebugMessage("mfg CommDlls");
            for (int i = 0; i < mfg.CommDlls.Length; i++)
            {
                log.LogDebugMessage("");
                log.LogDebugMessage(mfg.CommDlls[i]);
                refs[i] = new ProviderReference(mfg.CommDlls[i], "");
            }
            coord = sFactory.GetPanelProvider(refs, mfg.OnlineMFGCodes);


            if (StartupServerSettings != null)
            {
                XmlDocument doc = new XmlDocument();
                XmlNode current = doc.CreateNode(XmlNodeType.Element, "current", "");
                AddServerDataToNode(current, new XmlDocWorker(doc));
                LoadStartupXml(current);
            }

            ServersAvailable = coord.ServerMetadata.Count() > 0;
            
            if (ServersAvailableChanged != null)
            {
                ServersAvailableChanged(null, null);
            }
            
        }

        public IEnumerable<TunerCommBase.ServerConfigurationDefinitionBase> Servers
        {
            get
            {
                return servers;
            }
        }

        public bool ServersAvailable
        {
            get
            {
                return sa;
            }
            private set
            {
                sa = value;
            }
        }

        public event EventHandler ServersAvailableChanged;

        public void AddServerDefinition(ServerConfigurationDefinitionBase Definition)
        {
            servers.Add(Definition);

            if (ServerListChanged != null)
                ServerListChanged(Definition, null);
        }

        public void ReplaceServerDefinition(ServerConfigurationDefinitionBase OldDef, ServerConfigurationDefinitionBase NewDef)
        {
            int i = servers.IndexOf(OldDef);
            servers.Remove(OldDef);

            if (servers.Count == 0)
                servers.Add(NewDef);
            else
                servers.Insert(i, NewDef);

            if (ServerListChanged != null)
                ServerListChanged(NewDef, null);
        }

        public void DeleteServerDefinition(ServerConfigurationDefinitionBase Definition)
        {
            servers.Remove(Definition);

            if (ServerListChanged != null)
                ServerListChanged(null, null);
        }


        public TunerCommBase.Interfaces.IServerCreationProvider ServerCreationProvider
        {
            get
            {
                return coord;
            }
        }

        public void LoadStartupXml(XmlNode ServerSettings)
        {
            log.LogDebugMessage("LoadStartupXml");
            servers.Clear();

            if (ServerSettings != null)
            {
                XmlDocument doc = new XmlDocument();
                StartupServerSettings =
                    doc.CreateNode(XmlNodeType.Element, "startup", "");
                StartupServerSettings.InnerXml = ServerSettings.InnerXml;

                foreach (XmlNode n in ServerSettings.ChildNodes)
                {
                    try
                    {
                    log.LogDebugMessage(n.OuterXml);
                        ServerConfigurationDefinitionBase metadata = coord.GetEmptyServerDefinition(n);
                        
                        // Check for ConfigurationDefinitionHolder or Universal Mfg DLL
                        Boolean isOk = metadata is ConfigurationDefinitionHolder ||
                            this.mfg.OnlineMFGCodes.Contains("mfgAny");
                        
                        // Otherwise check the MfgCodes
                        if (!isOk)
                        {
                            foreach (string mfgcode in metadata.ServerMetadata.MFGCodes)
                            {
                                if (this.mfg.OnlineMFGCodes.Contains(mfgcode))
                                {
                                    isOk = true;
                                    break;
                                }
                            }
                        }

                        log.LogDebugMessage("isOk= "+isOk);
                       
                        if (isOk)
                        {
                            metadata.LoadConfigFromXML(n);
                            servers.Add(metadata);
                        }
                    }  
                    catch(Exception ex)
                    {
                        log.LogException(ex);
                    }

                }
            }
            
            if (ServerListChanged != null)
                ServerListChanged(servers.Where(s => !(s is ConfigurationDefinitionHolder)).FirstOrDefault(), null);
        }


        public void AddServerDataToNode(XmlNode OutputNode, IXMLNodeWorker Worker)
        {
            foreach (ServerConfigurationDefinitionBase server in Servers)
            {
                OutputNode.AppendChild(server.GetXMLFromConfig(Worker));
            }
        }

        public string StartupXml
        {
            get
            {
                return st;
            }
            private set
            {
                st = value;
            }
        }


        public event EventHandler ServerListChanged;

        private static readonly ILogger log =
            new CalroDor_Logging.Logger(
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

    }


}
