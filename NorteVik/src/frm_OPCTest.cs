/*
 * Runs a fixed sequence of connection checks against an OPC server and reports them in a four-row
 * list and a running status log. The constructor stores the host, ProgID and ClassID and starts
 * the embedded WPF test control; the Load handler then pings the host, connects, creates a
 * temporary group and browses the address space, each step gated on the one before. Rows 0 to 3 of
 * lv_TestList map to those four checks in that order, so a failing step marks its own row and the
 * later rows Failed and returns. The group and connection opened by the test are removed and
 * closed at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using OPC;
using OPC.Common;
using OPCDA;
using OPCDA.NET;
using TunerCommBase;
using System.Windows;


namespace NorteVik
{
    public partial class frm_OPCTest : Form
    {      
        private OPC.Common.Host myHost;
        private string myProgID;
        private string myClassID;

        /// <summary>
        /// The WPF control gets the same host and identifiers and runs its own test here, before
        /// Load fires for the WinForms checks.
        /// </summary>
        public frm_OPCTest(OPC.Common.Host _Host, string _ProgID, string _ClassID)
        {
            InitializeComponent();
            myHost = _Host;
            myProgID = _ProgID;
            myClassID = _ClassID;

            frm_OPCServerTest_WPF1.MyClassID = _ClassID;
            frm_OPCServerTest_WPF1.MyProgId = _ProgID;
            frm_OPCServerTest_WPF1.MyHostInfo = _Host;

            frm_OPCServerTest_WPF1.RunOPCServerTest();
        }
              
        /// <summary>
        /// Check to see if the destination computer (OPC Server) can be pinged.
        /// </summary>
        private bool PingComputer()
        {            
            // Sends one ping of 32 ASCII bytes with fragmentation disallowed and a 120 ms timeout,
            // appending ping-style lines to txt_Status; any exception from Send is caught and
            // reported as a failed connection.
            Ping pingSender = new Ping();
            PingOptions options = new PingOptions();
            options.DontFragment = true;
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            int timeout = 120;

            try
            {
                PingReply reply = pingSender.Send(myHost.HostName, timeout, buffer, options);

                if (reply.Status == IPStatus.Success)
                {
                    string strRT = "<1";
                    // A round trip of 0 ms prints as time<1ms, while 15 ms prints as time=15ms.
                    if (reply.RoundtripTime > 0) strRT = "=" + reply.RoundtripTime;

                    txt_Status.Text = txt_Status.Text + "Pinging " + myHost.HostName.ToUpper() + " [" + reply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine;
                    // TTL is appended only when the reply carries options.
                    txt_Status.Text = txt_Status.Text + "Reply from " + reply.Address.ToString() + ": bytes=32 time" + strRT + "ms" + (reply.Options != null ? " TTL=" + reply.Options.Ttl : "") + Environment.NewLine;
                    return true;
                }
                else
                {
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + myHost.HostName.ToUpper() + Environment.NewLine;
                    txt_Status.Text = txt_Status.Text + "Ping Returned " + reply.Status.ToString() + Environment.NewLine;
                    txt_Status.Text = txt_Status.Text + "Please check the computer name and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;                    
                    return false;
                }
            }
            catch
            {
                txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + myHost.HostName.ToUpper() + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "Please check the computer name and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;
                return false;
            }
        }

        private void frm_OPCTest_Load(object sender, EventArgs e)
        {
            //Check to see if the destination computer (OPC Server) can be pinged.
            if (myHost.HostName == "")
            {
                // An empty host name skips the ping and counts reachability as passed.
                lv_TestList.Items[0].SubItems[1].Text = "Passed..";
            }
            else
            {
                if (PingComputer())
                {
                    lv_TestList.Items[0].SubItems[1].Text = "Passed..";
                }
                else
                {
                    // A failed ping marks all four rows failed and stops before any OPC call.
                    lv_TestList.Items[0].SubItems[1].Text = "Failed..";
                    lv_TestList.Items[1].SubItems[1].Text = "Failed..";
                    lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                    lv_TestList.Items[3].SubItems[1].Text = "Failed..";
                    return;
                }
            }

            //Connect to OPC Server
            OpcServer svr = new OpcServer();

            try
            {
                int serverhandle;
                // Connects by ProgID when one is given, otherwise by ClassID; the same choice
                // picks the identifier shown in the log.
                if (myProgID != "")
                {
                    // The literal "\\\\" is a regular string, so the log shows two backslashes
                    // between host and identifier.
                    txt_Status.Text = txt_Status.Text + "Attempting to Connect to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
                    serverhandle = svr.Connect(myHost, myProgID);
                    txt_Status.Text = txt_Status.Text + "Connected to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
                }
                else
                {
                    txt_Status.Text = txt_Status.Text + "Attempting to Connect to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
                    serverhandle = svr.Connect(myHost, myClassID);
                    txt_Status.Text = txt_Status.Text + "Connected to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
                }
                lv_TestList.Items[1].SubItems[1].Text = "Passed..";
            }
            catch (OPCException OPCE)
            {
                // An OPCException logs its result code and message; any other exception falls to
                // the generic catch below, which logs a checklist message instead.
                lv_TestList.Items[1].SubItems[1].Text = "Failed..";
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                lv_TestList.Items[3].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "OPC Result Exception: " + OPCE.Result + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "OPC Exception: " + OPCE.Message + Environment.NewLine;
                return;
            }
            catch
            {
                lv_TestList.Items[1].SubItems[1].Text = "Failed..";
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                lv_TestList.Items[3].SubItems[1].Text = "Failed..";
                if (myProgID != "")
                {
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myProgID + Environment.NewLine;
                }
                else
                {
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myClassID + Environment.NewLine;
                }
                txt_Status.Text = txt_Status.Text + "Please check the computer name, Login Credentials, DCOM Settings and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;
                return;
            }

            //Create Temporary Callback Group
            float pct = 0.0f;
            // ticks (2000) and pct are passed to AddGroup with the group name and active flag; pct
            // goes by ref, so AddGroup can write back into it.
            int ticks = 2000;
            OpcGroup group;
            try
            {
                txt_Status.Text = txt_Status.Text + "Attempting to Create an Asynchronous Callback Group" + Environment.NewLine;
                group = svr.AddGroup("Test_Group", true, ticks, ref pct, 0, 0);
                txt_Status.Text = txt_Status.Text + "Asynchronous Callback Group Created" + Environment.NewLine;
                lv_TestList.Items[2].SubItems[1].Text = "Passed..";
            }
            catch (OPCException OPCE)
            {
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "Group could not Create Asynchronous Callback Group" + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "OPC Exception (" + OPCE.Result.ToString() + "):  " + OPCE.Message + Environment.NewLine;
                // The connection made above is closed before returning when the group cannot be
                // created.
                svr.Disconnect();
                return;
            }
            catch
            {
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "Group could not Create Asynchronous Callback Group" + Environment.NewLine;                
                svr.Disconnect();
                return;
            }

            try
            {
                //Create a Browse Tree List
                txt_Status.Text = txt_Status.Text + "Attempting to Create a Browse Tree" + Environment.NewLine;
                // The tree view is never shown; it only gives ShowBrowseTree a target, so this
                // step checks that the call completes without throwing.
                TreeView Tree = new TreeView();
                ShowBrowseTree Browser = svr.ShowBrowseTree(Tree);
                txt_Status.Text = txt_Status.Text + "Browse Tree Created" + Environment.NewLine;
                lv_TestList.Items[3].SubItems[1].Text = "Passed..";                
            }
            catch
            {
                // A browse failure does not return, so the group removal and disconnect below
                // still run.
                lv_TestList.Items[3].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "Could Not Browse Server Address Space" + Environment.NewLine;
            }
            // Removes the temporary group and closes the connection once all four checks have run.
            group.Remove(false);
            svr.Disconnect();
        }
    }
}
