/*
 * Provides a Windows Forms dialog for choosing an OPC server. The user picks the local host or a
 * named remote computer, optionally enters alternative credentials, fetches the server list,
 * selects a ProgID and accepts. The constructor seeds the controls from the caller's computer name
 * and login. GetHost turns the current control state into an OPC.Common.Host, which both the list
 * fetch and the ProgID-to-CLSID lookup use. Results go back through public fields that the caller
 * reads after the dialog closes, and UpdateSettings tells whether Accept was pressed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows;
using System.Net.Sockets;

namespace NorteVik
{
    public partial class frm_OPCServerList : Form
    {

        /// <summary>
        /// Only Accept sets this to true. Cancel, the Escape key (through CancelButton) and closing
        /// the window all leave it false.
        /// </summary>
        public bool UpdateSettings = false;
                
        /// <summary>
        /// This holds the name passed to the constructor. After Accept it holds either the text box
        /// contents or the literal "localhost".
        /// </summary>
        public string myComputerName;
        public string myOPCServerName;
        /// <summary>
        /// CLSIDFromProgID refills this on each selection change; callers see the string form
        /// below.
        /// </summary>
        private Guid OPCServerCLSID;
        /// <summary>
        /// This is the Guid text wrapped in braces. It keeps its previous value when a lookup
        /// throws or nothing is selected.
        /// </summary>
        public string myOPCServerCLSID;
        public string myUser;
        public string myPW;


        public frm_OPCServerList(string ComputerName,string User, string PW)
        {
            InitializeComponent();
            myComputerName = ComputerName;
            // Only the exact lowercase "localhost" selects the local option. Any other value, even
            // "LocalHost", is treated as a remote name and copied into the text box.
            if (myComputerName=="localhost")
            {
                rb_LocalHost.Checked = true;
                rb_RemoteHost.Checked = false;
            }
            else
            {
                rb_LocalHost.Checked = false;
                // Changing this to true fires rb_RemoteHost_CheckedChanged, which enables
                // txt_ComputerName.
                rb_RemoteHost.Checked = true;
                txt_ComputerName.Text = myComputerName;
            }
            if (User != "" || PW != "" )
            {
                chk_UseLogin.Checked = true;
                txt_User.Text = User;
                txt_PW.Text = PW;
            }
            else
            {
                chk_UseLogin.Checked = false;
                txt_User.Text = "";
                txt_PW.Text = "";
            }
            // These are set directly because CheckedChanged does not fire when Checked is assigned
            // the value it already has.
            txt_User.Enabled = chk_UseLogin.Checked;
            txt_PW.Enabled = chk_UseLogin.Checked;
                        

        }

        private bool PingComputer()
        {
            System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();

            // Use the default Ttl value which is 128,
            // but change the fragmentation behavior.
            options.DontFragment = true;

            // Create a buffer of 32 bytes of data to be transmitted.
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);
            // The timeout is in milliseconds, so a host that takes longer than 120 ms to answer is
            // reported as not reachable.
            int timeout = 120;
            try
            {
                // This pings whatever txt_ComputerName holds. Empty text or an unresolvable name
                // throws, and the catch below handles it instead of a status code.
                System.Net.NetworkInformation.PingReply reply = pingSender.Send(txt_ComputerName.Text, timeout, buffer, options);
                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    string rtime = "<1";
                    // A round trip of 0 ms displays as "time<1ms"; for example, 15 displays as
                    // "time=15ms".
                    if (reply.RoundtripTime > 0) rtime = "=" + reply.RoundtripTime.ToString();
                    txt_Status.Text = txt_Status.Text + "Pinging " + txt_ComputerName.Text.ToUpper() + " [" + reply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine;
                    // reply.Options can be null, so the TTL part is added only when it is present.
                    txt_Status.Text = txt_Status.Text + "Reply from " + reply.Address.ToString() + ": bytes=32 time" + rtime + "ms" + (reply.Options != null ? " TTL=" + reply.Options.Ttl : "") + Environment.NewLine;
                    return true;
                }
                else
                {
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
                    txt_Status.Text = txt_Status.Text + "Ping Returned " + reply.Status.ToString() + Environment.NewLine;
                    txt_Status.Text = txt_Status.Text + "Please check the computer name and verify Windows Firewall allows a connection to " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
                    return false;
                }
            }
            catch
            {
                txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "Please check the computer name and verify Windows Firewall allows a connection to " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
                return false;
            }

        }

        private OPC.Common.Host GetHost()
        {
            OPC.Common.Host OPCHost = new OPC.Common.Host();
            // The local choice is passed as an empty HostName, not "localhost".
            if (rb_RemoteHost.Checked) OPCHost.HostName = txt_ComputerName.Text; else OPCHost.HostName = "";
            // When the checkbox is clear, the Host's user and password keep whatever values its
            // constructor gives them.
            if (chk_UseLogin.Checked)
            {
                OPCHost.UserName = txt_User.Text;
                OPCHost.Password = txt_PW.Text;
            }
            return OPCHost;
        }

        private void btn_GetList_Click(object sender, EventArgs e)
        {
            // The status box is cleared first so that the ping lines and browse result appended
            // below describe only this attempt.
            txt_Status.Text = "";
            if (rb_RemoteHost.Checked)
            {
                // Only remote hosts are pinged. A failed ping has already written its reason to
                // the status box, so the list is left as it was.
                bool pingComputer = PingComputer();
                if (!pingComputer) return;
            }
            try
            {
                // The list is cleared inside the try, so an exception leaves the combo empty
                // rather than showing the previous host's servers.
                cBox_ServerList.Items.Clear();
                OPC.Common.Host myOPCHost = GetHost();
                OPC.OpcServerBrowser myOPCServerBrowser = new OPC.OpcServerBrowser(myOPCHost);

                String[] retServerNames;
                myOPCServerBrowser.GetServerList(out retServerNames);
                cBox_ServerList.Items.AddRange(retServerNames);

                // Selecting index 0 raises SelectedIndexChanged, so the first server's CLSID is
                // looked up right away.
                if (cBox_ServerList.Items.Count > 0) cBox_ServerList.SelectedIndex = 0;
                txt_Status.Text = txt_Status.Text + "Success!! Found " + retServerNames.GetLength(0).ToString() + " OPC Servers.";
            }
            catch (OPC.OPCException ex)
            {
                // OPC-specific failures show their own message, while any other exception gets the
                // generic OPCENUM hint below.
                txt_Status.Text = txt_Status.Text + "OPC Error: " + ex.Message;
            }
            catch
            {
                txt_Status.Text = txt_Status.Text + "Could Not Browse For OPC Servers.  Check to make sure the OPCENUM.EXE server is running on the remote server, or try using alternative login credentials: ";
            }


        }

        private void rb_RemoteHost_CheckedChanged(object sender, EventArgs e)
        {
            txt_ComputerName.Enabled = rb_RemoteHost.Checked;
        }

        private void chk_UseLogin_CheckedChanged(object sender, EventArgs e)
        {
            txt_User.Enabled = chk_UseLogin.Checked;
            txt_PW.Enabled = chk_UseLogin.Checked;
        }

        private void btn_Accept_Click(object sender, EventArgs e)
        {
            UpdateSettings = true;
            // A local choice is reported back as "localhost", the string the constructor checks
            // for, so reopening the dialog with it restores the local option.
            if (rb_RemoteHost.Checked) myComputerName = txt_ComputerName.Text; else myComputerName = "localhost";
            if (chk_UseLogin.Checked)
            {
                myUser = txt_User.Text;
                myPW = txt_PW.Text;
            }
            else
            {
                // Empty strings mean no alternative login, and the constructor reads that as the
                // checkbox being clear.
                myUser = "";
                myPW = "";
            }
            // This is null when nothing is selected, yet UpdateSettings is still true.
            myOPCServerName = (string)cBox_ServerList.SelectedItem;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            UpdateSettings = false;
            this.Close();
        }

        private void cBox_ServerList_SelectedIndexChanged(object sender, EventArgs e)
        {

            // When no item is selected, no lookup is attempted.
            if (cBox_ServerList.SelectedItem == null) return;
            string ProgID = (string)cBox_ServerList.SelectedItem;
            if (ProgID != "")
            {
                try
                {
                    OPC.Common.Host myOPCHost = GetHost();
                    OPC.OpcServerBrowser myOPCServerBrowser = new OPC.OpcServerBrowser(myOPCHost);
                    // A fresh browser is built from the current controls, so any host or
                    // credential changes made after fetching the list apply to this lookup.
                    myOPCServerBrowser.CLSIDFromProgID(ProgID, ref OPCServerCLSID);
                    // Guid.ToString() gives the 32 hex digits with hyphens and no braces, so the
                    // braces are added here, for example turning
                    // 00000000-0000-0000-0000-000000000000 into
                    // {00000000-0000-0000-0000-000000000000}.
                    myOPCServerCLSID = "{" + OPCServerCLSID.ToString() + "}";
                }
                catch
                {
                    txt_Status.Text = txt_Status.Text + "Error attempting to convert the ProgID [" + ProgID + "] into its CLSID.  Please check the OPC Servers Configuration and that OPCEnum is corrently installed and configured on the computer.";
                
                }
            }


        }



    }
}
