using System;
using System.Windows.Forms;

namespace TunerCommBase.Forms.OPC
{
    /// <summary>
    /// WinForms dialog hosting the OPC server finder; OK or Cancel in the view closes it, and
    /// Accepted tells which.
    /// </summary>
    public class FindOPCServer : Form
    {
        public bool Accepted { get; private set; }

        public FindOPCServer(FindOPCServerPanelVM ViewModel)
        {
            var host = new System.Windows.Forms.Integration.ElementHost() { Dock = DockStyle.Fill };
            host.Child = new FindOPCServerPanel() { DataContext = ViewModel };
            Controls.Add(host);
            ClientSize = new System.Drawing.Size(400, 420);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            Text = "Find OPC Server";
            ViewModel.Accept.ClosedEventForWinForms += Closed_ForWinForms;
            ViewModel.Cancel.ClosedEventForWinForms += Closed_ForWinForms;
        }

        private void Closed_ForWinForms(object sender, EventArgs e)
        {
            Accepted = (bool)sender;
            Close();
        }
    }
}
