/*
 * Lets the user pick the local or a remote computer, optionally with other credentials, list the
 * OPC servers registered there, and hand the choice back through public fields. The constructor
 * loads the controls from the caller's settings. Get Server List pings a remote host first, then
 * uses GetHost to build a Host and fills the combo box with ProgIDs. Picking an entry resolves its
 * CLSID. Accept copies the control values into the fields and sets UpdateSettings, so the caller
 * should check that flag after the form closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using OPC;
using OPC.Common;

namespace ABComm.Admin
{
  public partial class frm_OPCServerList : Form
  {
    /// <summary>
    /// Holds "localhost" for the local machine, otherwise the remote computer name typed by the
    /// user.
    /// </summary>
    public string myComputerName;
    public string myOPCServerName;
    /// <summary>
    /// Filled by reference through CLSIDFromProgID; myOPCServerCLSID keeps its braced text form.
    /// </summary>
    Guid OPCServerCLSID;
    public string myOPCServerCLSID;

    public string myUser;
    public string myPW;

    /// <summary>
    /// Becomes true only in Accept; Cancel resets it to false.
    /// </summary>
    public bool UpdateSettings = false;

    #region " Constructor "
    public frm_OPCServerList(string ComputerName, string User, string PW)
    {
      InitializeComponent();

      myComputerName = ComputerName;
      // Only the exact string "localhost" selects the local host; any other value, empty included,
      // selects remote. Checking rb_RemoteHost raises its CheckedChanged handler, which enables
      // the name box.
      if (myComputerName == "localhost")
      {
        rb_LocalHost.Checked = true;
        rb_RemoteHost.Checked = false;
      }
      else
      {
        rb_LocalHost.Checked = false;
        rb_RemoteHost.Checked = true;
        txt_ComputerName.Text = myComputerName;
      }

      // A non-empty user or password turns on alternative credentials.
      if (User != "" || PW != "")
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
      // Set directly because leaving the checkbox unchecked raises no CheckedChanged, so the
      // handler would never disable these boxes.
      txt_User.Enabled = chk_UseLogin.Checked;
      txt_PW.Enabled = chk_UseLogin.Checked;
    }
    #endregion

    #region " Functions "


    /// <summary>
    /// Ping the computer to check network connectivity
    /// </summary>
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
      // Milliseconds to wait for the echo reply.
      int timeout = 120;




      try
      {
        System.Net.NetworkInformation.PingReply reply = pingSender.Send(txt_ComputerName.Text, timeout, buffer, options);

        if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
        {
          string PingTime = "<1";
          // A round trip of 0 ms shows as "time<1ms"; 15 ms shows as "time=15ms".
          if (reply.RoundtripTime > 0)
            PingTime = "=" + reply.RoundtripTime.ToString();

          txt_Status.Text += "Pinging " + txt_ComputerName.Text.ToUpper() + " [" + reply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine;
          // TTL is appended only when the reply carries options.
          txt_Status.Text += "Reply from " + reply.Address.ToString() + ": bytes=32 time" + PingTime + "ms" + (reply.Options != null ? " TTL=" + reply.Options.Ttl : "") + Environment.NewLine;

          return true;
        }
        else
        {
          txt_Status.Text += "Could Not Establish a Connection to Computer: " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
          txt_Status.Text += "Ping Returned " + reply.Status.ToString() + Environment.NewLine;
          txt_Status.Text += "Please check the computer name and verify Windows Firewall allows a connection to " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
          return false;
        }
      }
      catch
      {
        // Any exception from Send, such as a name that cannot be resolved, gets the same message
        // but no ping status.
        txt_Status.Text += "Could Not Establish a Connection to Computer: " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
        txt_Status.Text += "Please check the computer name and verify Windows Firewall allows a connection to " + txt_ComputerName.Text.ToUpper() + Environment.NewLine;
        return false;
      }
    }

    /// <summary>
    /// Gets a usable Host object based on the user input from the front interface.
    /// </summary>
    private Host GetHost()
    {
      Host MyComp = new OPC.Common.Host();
      // The local machine is given as an empty HostName, not "localhost".
      if(rb_RemoteHost.Checked)
        MyComp.HostName = txt_ComputerName.Text;
      else
        MyComp.HostName = "";


      // When the box is unchecked, UserName and Password keep the Host's own defaults.
      if (chk_UseLogin.Checked)
      {
        MyComp.UserName = txt_User.Text;
        MyComp.Password = txt_PW.Text;
      }

      return MyComp;
    }
    #endregion

    private void btn_GetList_Click(object sender, EventArgs e)
    {

      // Cleared for each browse; every later message is appended.
      txt_Status.Text = "";
      // Only a remote host is pinged. A failed ping returns before the list is cleared, so the
      // previous entries stay.
      if (rb_RemoteHost.Checked && (!PingComputer()))
        return;

      try
      {
        // Cleared before browsing, so a failed browse leaves the list empty.
        cBox_ServerList.Items.Clear();
        
        Host MyComp = GetHost();
        
        OpcServerBrowser MyBrowser = new OPC.OpcServerBrowser(MyComp);

        // Get an array of "ProgID" values for all registered group servers:
        string[] ServerList;
        MyBrowser.GetServerList(out ServerList);

        cBox_ServerList.Items.AddRange(ServerList);

        // Setting index 0 raises SelectedIndexChanged, which resolves the first server's CLSID
        // right away.
        if(cBox_ServerList.Items.Count > 0)
          cBox_ServerList.SelectedIndex = 0;

        txt_Status.Text += "Success!! Found " + ServerList.GetLength(0) + " OPC Servers.";


      }
      catch (OPC.OPCException opcex)
      {
        txt_Status.Text += "OPC Error: " + opcex.Message;
      }
      catch
      {
        txt_Status.Text += "Could Not Browse For OPC Servers.  Check to make sure the OPCENUM.EXE server is running on the remote server, or try using alternative login credentials: ";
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
      // Set even when no server is selected; in that case SelectedItem is null and so is
      // myOPCServerName.
      UpdateSettings = true;
      if (rb_RemoteHost.Checked)
        myComputerName = txt_ComputerName.Text;
      else
        myComputerName = "localhost";


      if (chk_UseLogin.Checked)
      {
        myUser = txt_User.Text;
        myPW = txt_PW.Text;
      }
      else
      {
        myUser = "";
        myPW = "";
      }

      myOPCServerName = (string)cBox_ServerList.SelectedItem;
      this.Close();
    }

    private void btn_Cancel_Click(object sender, EventArgs e)
    {
      // The Cancel button is also the form's CancelButton, so Escape comes here as well.
      UpdateSettings = false;
      this.Close();
    }

    private void cBox_ServerList_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cBox_ServerList.SelectedItem == null)
        return;

      string progID = (string)cBox_ServerList.SelectedItem;

      if(progID == "")
        return;
      
      try
      {
        // The Host is rebuilt from the current controls, so edits made after listing change which
        // host resolves the ProgID.
        Host MyComp = GetHost();

        OpcServerBrowser MyBrowser = new OPC.OpcServerBrowser(MyComp);
        MyBrowser.CLSIDFromProgID(progID, ref OPCServerCLSID);
        // Guid.ToString() gives the hyphenated form without braces, so the braces are added here.
        myOPCServerCLSID = "{" + OPCServerCLSID.ToString() + "}";
      }
      catch
      {
        // On failure myOPCServerCLSID keeps whatever value it held before.
        txt_Status.Text += "Error attempting to convert the ProgID [" + progID + "] into its CLSID.  Please check the OPC Servers Configuration and that OPCEnum is corrently installed and configured on the computer.";
      }

    }
  }
}
