/*
 * Lets the user pick a server type of a creation provider and fill in that type's own settings
 * panel, which the form hosts and which builds the resulting definition. Initialize must run
 * first: selecting a combo item there fires the selection handler, which swaps in the matching
 * panel, loaded from the edited definition or from an empty one. OK asks the panel for the
 * definition; Cancel leaves it null.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TunerCommBase;
using TunerCommBase.Interfaces;

namespace AdminToolBase.ServerAdd
{
    /// <summary>
    /// Dialog that creates a data server definition, or edits one, with the connection settings
    /// panel of the plug-in that offers that server type. Definition is null when cancelled.
    /// </summary>
    public class AddEditServer : Form
    {
        private IServerCreationProvider provider;
        private ServerConfigurationDefinitionBase existing;
        /// <summary>
        /// Null when no type is selected or the provider has no panel for it; OK then does nothing
        /// and the dialog stays open.
        /// </summary>
        private FileLocationsPanelBase locationPanel;

        private Label lblType;
        private ComboBox cmbServerType;
        private Panel pnlSettings;
        private Button btnOK;
        private Button btnCancel;

        public ServerConfigurationDefinitionBase Definition { get; private set; }

        public AddEditServer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the server types of the provider. With an existing definition its type is
        /// selected and fixed, and its panel shows the definition.
        /// </summary>
        public void Initialize(IServerCreationProvider Provider, ServerConfigurationDefinitionBase ExistingDefinition)
        {
            provider = Provider;
            existing = ExistingDefinition;
            // Cleared so a dialog shown again does not return the last result.
            Definition = null;
            Text = existing == null ? "Add Server" : "Edit Server";

            cmbServerType.Items.Clear();
            foreach (IServerDefMetadata m in provider.ServerMetadata)
                cmbServerType.Items.Add(new MetadataItem(m));

            if (existing != null)
            {
                // Matched by ProviderId; with no match nothing is selected and no panel appears.
                cmbServerType.SelectedItem = cmbServerType.Items.Cast<MetadataItem>()
                    .FirstOrDefault(i => i.Metadata.ProviderId == existing.ServerMetadata.ProviderId);
                cmbServerType.Enabled = false;
            }
            else if (cmbServerType.Items.Count > 0)
                cmbServerType.SelectedIndex = 0;
        }

        private void cmbServerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            MetadataItem item = cmbServerType.SelectedItem as MetadataItem;
            // The previous type's panel is removed first, so only one panel is hosted at a time.
            pnlSettings.Controls.Clear();
            locationPanel = null;
            if (item == null) return;

            // Panels are looked up by display name, empty definitions by ProviderId.
            locationPanel = provider.GetLocationPanel(item.Metadata.DisplayName);
            if (locationPanel == null) return;
            locationPanel.LoadFromDefinition(existing != null ? existing : provider.GetEmptyServerDefinition(item.Metadata.ProviderId));
            locationPanel.Dock = DockStyle.Fill;
            pnlSettings.Controls.Add(locationPanel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (locationPanel == null) return;
            Definition = locationPanel.SaveToDefinition();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Also reached by Esc, since btnCancel is the CancelButton.
            Definition = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private class MetadataItem
        {
            public IServerDefMetadata Metadata;
            public MetadataItem(IServerDefMetadata Metadata) { this.Metadata = Metadata; }
            /// <summary>
            /// The combo box shows each item through ToString.
            /// </summary>
            public override string ToString() { return Metadata.DisplayName; }
        }

        private void InitializeComponent()
        {
            this.lblType = new System.Windows.Forms.Label();
            this.cmbServerType = new System.Windows.Forms.ComboBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(12, 15);
            this.lblType.Name = "lblType";
            this.lblType.Text = "Server Type";
            // 
            // cmbServerType
            // 
            this.cmbServerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServerType.Location = new System.Drawing.Point(90, 12);
            this.cmbServerType.Name = "cmbServerType";
            this.cmbServerType.Size = new System.Drawing.Size(522, 21);
            this.cmbServerType.TabIndex = 0;
            this.cmbServerType.SelectedIndexChanged += new System.EventHandler(this.cmbServerType_SelectedIndexChanged);
            // 
            // pnlSettings
            // 
            this.pnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSettings.Location = new System.Drawing.Point(12, 42);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.AutoScroll = true;
            this.pnlSettings.Size = new System.Drawing.Size(600, 490);
            this.pnlSettings.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(456, 540);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(537, 540);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddEditServer
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(624, 575);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cmbServerType);
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEditServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
