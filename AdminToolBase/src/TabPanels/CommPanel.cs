/*
 * Button and list-box handlers for CommPanel's server list. Add, edit and delete each go through
 * serverManager, and its ServerListChanged event refills lbServers and sets the selection.
 * Selecting a server shows a ServerDefView of it in the details panel.
 */
using System.Windows.Forms;
using TunerCommBase;
using AdminToolBase.ServerAdd;
using CalroDor_Logging;

namespace AdminToolBase.TabPanels
{
    public partial class CommPanel : UserControl, IXML
    {
        private void btnAddServer_Click(object sender, System.EventArgs e)
        {
            

            AddEditServer addEditServerDlg = new AddEditServer();
            addEditServerDlg.Initialize(this.serverManager.ServerCreationProvider, null);
            addEditServerDlg.ShowDialog();

            // Only a non-null Definition from the dialog is added.
            if(addEditServerDlg.Definition != null)
            {
                serverManager.AddServerDefinition(addEditServerDlg.Definition);
            }
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            AddEditServer addEditServerDlg = new AddEditServer();
            // The selected definition seeds the dialog, and ReplaceServerDefinition puts the
            // result at the same list position.
            ServerConfigurationDefinitionBase oldDef = (ServerConfigurationDefinitionBase)lbServers.SelectedItem;
            addEditServerDlg.Initialize(this.serverManager.ServerCreationProvider, oldDef);
            addEditServerDlg.ShowDialog();

            if (addEditServerDlg.Definition != null)
            {
                serverManager.ReplaceServerDefinition(oldDef, addEditServerDlg.Definition);
            }
        }

        private void lbServers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Edit and Delete need a selected item, so both follow whether one is selected.
            btnEdit.Enabled = !(lbServers.SelectedItem == null);
            btnDelete.Enabled = btnEdit.Enabled;

            panel1.SuspendLayout();
            if (lbServers.SelectedItem != null)
            {
                ServerDefView serverDefView = new ServerDefView();
                serverDefView.Initialize(serverManager.ServerCreationProvider, (TunerCommBase.ServerConfigurationDefinitionBase)lbServers.SelectedItem);
                serverDefView.Dock = DockStyle.Fill;
                panel1.Controls.Add(serverDefView);
                // The new view is added before the old ones are removed, so the panel never shows
                // an empty state and only the newest view remains.
                while (panel1.Controls.Count > 1)
                {
                    panel1.Controls.RemoveAt(0);
                }
            }
            else
                panel1.Controls.Clear();

            panel1.ResumeLayout();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
                
            // Only OK deletes. The manager then raises ServerListChanged with a null sender, which
            // clears the selection and the details panel.
            if (DialogResult.OK == MessageBox.Show("Delete Server: " + lbServers.SelectedItem + "?", "Confim", MessageBoxButtons.OKCancel))
            {
                serverManager.DeleteServerDefinition((ServerConfigurationDefinitionBase)lbServers.SelectedItem);
            }

        }
    }
}
