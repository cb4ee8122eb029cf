/*
 * Runs a fixed sequence of four connection checks against an OPC server when the form loads, and
 * shows one pass/fail row per check plus a running text log. The constructor only stores the
 * target host, ProgID and ClassID; all testing happens in the Load handler, which pings the host
 * through PingComputer, connects, creates a test group and browses the address space, in that
 * order. A failed step marks its own row and every later row "Failed.." and returns, so later
 * steps only run after earlier ones pass. Once the server is connected, each exit path disconnects
 * it. The tests run synchronously inside Load on the UI thread, so the dialog is not responsive
 * until they finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using OPC;
using OPCDA.NET;

namespace ABComm.Admin
{
	/// <summary>
    ///     The Form to test the connection to the OPC server.
	/// </summary>
    public class frm_OPCTest : Form
	{
		#region Class Private Fields

        /// <summary>
        ///     computer host reference
        /// </summary>
        private OPC.Common.Host myHost;

        /// <summary>
        ///     OPC Server Prog ID
        /// </summary>
        private string myProgID;

        /// <summary>
        ///     OPC Server Class ID
        /// </summary>
        private string myClassID;

        /// <summary>
        ///     Test Result Listview control
        /// </summary>
        private ListView lv_TestList;

        /// <summary>
        ///     Test Description Column
        /// </summary>
        private ColumnHeader ch_Test;

        /// <summary>
        ///     Result Status Column
        /// </summary>
        private ColumnHeader ch_Status;

        /// <summary>
        ///     Close Form Button Control
        /// </summary>
        private Button btn_Close;

        /// <summary>
        ///     Messages Control
        /// </summary>
        private TextBox txt_Status;

        /// <summary>
        ///     frame around messages control
        /// </summary>
        private GroupBox groupBox1;

        /// <summary>
        ///     Designer requirement
        /// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

        /// <summary>
        /// The Contructor for the frm_OPCTest form.
        /// </summary>
        /// <param name="_Host">Target Host computer</param>
        /// <param name="_ProgID">OPC Server Program ID</param>
        /// <param name="_ClassID">OPC Server Class ID</param>
        public frm_OPCTest
            (
                OPC.Common.Host _Host,
                string _ProgID,
                string _ClassID
            )
        {
            // Controls must exist before anything else, because the Load handler writes into
            // lv_TestList rows 0 to 3 and txt_Status, which InitializeComponent creates.
            InitializeComponent();

            // The three target values are only stored here; nothing is contacted until the form's
            // Load event fires.
            myHost = _Host;
            myProgID = _ProgID;
            myClassID = _ClassID;
        }   // frm_OPCTest() contructor

        /// <summary>
        ///     validates existance of target computer on the network
        /// </summary>
        /// <returns>flag indicating whether target computer is found</returns>
        private bool PingComputer()
        {
            // Sends one ICMP echo to myHost.HostName and appends a ping-style report to
            // txt_Status; returns true only when the reply status is Success.
            Ping PingSender = new Ping();

            PingOptions Options = new PingOptions();
            Options.DontFragment = true;

            // The payload is 32 ASCII characters, so buffer is 32 bytes, which matches the "32
            // bytes" and "bytes=32" written into the log below.
            string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";

            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);

            // Ping.Send takes its timeout in milliseconds, so a host that answers slower than 120
            // ms is reported as unreachable.
            int timeout = 120;

            try
            {
                // A failed name lookup or other send error throws rather than returning a status,
                // which is why the whole send sits inside the try.
                PingReply reply = PingSender.Send(myHost.HostName, timeout, buffer, Options);

                if (reply.Status == IPStatus.Success)
                {
                    // RoundtripTime is whole milliseconds, so a reply under 1 ms reads 0 and is
                    // shown as "time<1ms"; a reply of 15 ms is shown as "time=15ms".
                    string TimeStr = "<1";
                    if (reply.RoundtripTime > 0)
                       TimeStr = "=" + reply.RoundtripTime.ToString();

                    txt_Status.Text = txt_Status.Text + "Pinging " + myHost.HostName.ToUpper() + " [" + reply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine;
                    // Options can be null in a reply, so the TTL part is only appended when it is
                    // present.
                    txt_Status.Text = txt_Status.Text + "Reply from " + reply.Address.ToString() + ": bytes=32 time" + TimeStr + "ms" + (reply.Options != null ? " TTL=" + reply.Options.Ttl : "") + Environment.NewLine;

                    return true;
                }
                else
                {
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + myHost.HostName.ToUpper() + Environment.NewLine;
                    // Shows the non-success IPStatus, such as TimedOut, so the user can tell a
                    // timeout from other failures.
                    txt_Status.Text = txt_Status.Text + "Ping Returned " + reply.Status + Environment.NewLine;
                    txt_Status.Text = txt_Status.Text + "Please check the computer name and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;

                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception gives the same advice as a failed reply but logs no status, since
                // no reply exists.
                txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + myHost.HostName.ToUpper() + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "Please check the computer name and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;

                return false;
            }
        }   // PingComputer()

        /// <summary>
        ///     Handles the frm_OPCTest form load event
        /// </summary>
        private void frm_OPCTest_Load(object sender, EventArgs e)
        {
            // MAIN TEST LOGIC 
            #region Step 1: Ping Destination Computer

            // is host defined or is it localhost?
            if (myHost.HostName == "")
                lv_TestList.Items[0].SubItems[1].Text = "Passed..";
            else
            {
                // does target host ping?
                if (PingComputer())
                    lv_TestList.Items[0].SubItems[1].Text = "Passed..";
                else
                {
                    // Rows 0 to 3 match the four items added in InitializeComponent; an
                    // unreachable host fails every test because none of the later steps can run.
                    lv_TestList.Items[0].SubItems[1].Text = "Failed..";
                    lv_TestList.Items[1].SubItems[1].Text = "Failed..";
                    lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                    lv_TestList.Items[3].SubItems[1].Text = "Failed..";
                    return;
                }
            }

            #endregion

            #region Step 2: Connect to OPC Server

            // create opc server object
            OpcServer MyTestServer = new OpcServer();
            // A successful ping only proves the computer answers; this step checks that the OPC
            // server itself accepts the connection.
            try
            {

                // attempt connect to target server DCOM with progid
                if (myProgID != "")
                {
                    // ProgID takes priority: the ClassID branch is used only when myProgID is the
                    // empty string.
                    txt_Status.Text = txt_Status.Text + "Attempting to Connect to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
                    int hResult = MyTestServer.Connect(myHost, myProgID);
                    txt_Status.Text = txt_Status.Text + "Connected to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
                }

                // attempt connect to target server DCOM with classid
                else
                {
                    txt_Status.Text = txt_Status.Text + "Attempting to Connect to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
                    int hResult = MyTestServer.Connect(myHost, myClassID);
                    txt_Status.Text = txt_Status.Text + "Connected to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
                }

                // Reached only if Connect did not throw; the returned hResult is not checked, so
                // only an exception marks this step failed.
                lv_TestList.Items[1].SubItems[1].Text = "Passed..";
            }
            catch (OPC.OPCException e1)
            {
                lv_TestList.Items[1].SubItems[1].Text = "Failed..";
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                lv_TestList.Items[3].SubItems[1].Text = "Failed..";

                // OPCException carries the server's result code, which is logged together with the
                // message.
                txt_Status.Text = txt_Status.Text + "OPC Result Exception: " + e1.Result + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "OPC Exception: " + e1.Message + Environment.NewLine;
                return;
            }
            catch (Exception e2)
            {
                // Any other exception fails steps 2 to 4 and points the user at credentials, DCOM
                // and firewall settings for the host.
                lv_TestList.Items[1].SubItems[1].Text = "Failed..";
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                lv_TestList.Items[3].SubItems[1].Text = "Failed..";

                if (myProgID != "")
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myProgID + Environment.NewLine;
                else
                    txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myClassID + Environment.NewLine;

                txt_Status.Text = txt_Status.Text + "Please check the computer name, Login Credentials, DCOM Settings and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;
                return;
            }   // try/catch OPCException/Exception error trap

            #endregion

            #region Step 3: Create Asynchronous Callback Group

            // test create group with a asynch callback before refreshing scan rate
            float PCTDeadBand = 0.0f;
            // The group is created active with a 2000 ms update rate and a 0% deadband.
            int ScanRate = 2000;
            OpcGroup Group = null;
            try
            {
                txt_Status.Text = txt_Status.Text + "Attempting to Create an Asynchronous Callback Group" + Environment.NewLine;
                // PCTDeadBand is passed by ref, so the call can write a value back; time bias and
                // locale ID are both 0.
                Group = MyTestServer.AddGroup(
                                                        "Test_Group",
                                                        true,
                                                        ScanRate,
                                                        ref PCTDeadBand,
                                                        0,  // time bias
                                                        0   // lcid
                                                      );

                txt_Status.Text = txt_Status.Text + "Asynchronous Callback Group Created" + Environment.NewLine;
                lv_TestList.Items[2].SubItems[1].Text = "Passed..";
            }
            catch (OPC.OPCException e1)
            {
                // The server is connected at this point, so each failure path disconnects it
                // before returning.
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "Group could Create Asynchronous Callback Group" + Environment.NewLine;
                txt_Status.Text = txt_Status.Text + "OPC Exception (" + e1.Result.ToString() + "):  " + e1.Message + Environment.NewLine;
                MyTestServer.Disconnect();
                return;
            }
            catch
            {
                lv_TestList.Items[2].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "Group could Create Asynchronous Callback Group" + Environment.NewLine;
                MyTestServer.Disconnect();
                return;
            }

            #endregion

            #region Step 4: Browse Server Address Space

            // The TreeView is created only for the browse call and is never added to the form's
            // controls, so this step reports only whether browsing ran without an exception.
            TreeView BrowseTree;
            ShowBrowseTree MyShowBrowseTree;

            try
            {
                txt_Status.Text = txt_Status.Text + "Attempting to Create a Browse Tree" + Environment.NewLine;
                BrowseTree = new TreeView();
                MyShowBrowseTree = MyTestServer.ShowBrowseTree(BrowseTree);
                txt_Status.Text = txt_Status.Text + "Browse Tree Created" + Environment.NewLine;
                lv_TestList.Items[3].SubItems[1].Text = "Passed..";
            }
            catch
            {
                // A browse failure does not return early, so the group removal and disconnect
                // below still run.
                lv_TestList.Items[3].SubItems[1].Text = "Failed..";
                txt_Status.Text = txt_Status.Text + "Could Not Browse Server Address Space" + Environment.NewLine;
            }   // try/catch error trap

            // release the test group and the server connection
            try
            {
                // Group is never null here, because step 3 returns when group creation fails; the
                // removal has its own empty catch so a failure cannot skip the Disconnect after
                // it.
                Group.Remove(false);
            }
            catch
            {
            }
            MyTestServer.Disconnect();

            #endregion
        }   // Load()

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's component container is disposed only on an explicit Dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }   // Dispose()

		#region Windows Form Designer generated code

		/// <summary>
        ///     Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ListViewItem listViewItem3 = new ListViewItem(new string[] {
            "Destination Computer Reachable",
            "Testing..."}, -1);
            ListViewItem listViewItem4 = new ListViewItem(new string[] {
            "Connection to OPC Server",
            "Testing..."}, -1);
            ListViewItem listViewItem5 = new ListViewItem(new string[] {
            "Creation of Asynchronous Callback Group",
            "Testing..."}, -1);
            ListViewItem listViewItem6 = new ListViewItem(new string[] {
            "Able to Browse Server Address Space",
            "Testing..."}, -1);
            this.lv_TestList = new System.Windows.Forms.ListView();
            this.ch_Test = new System.Windows.Forms.ColumnHeader();
            this.ch_Status = new System.Windows.Forms.ColumnHeader();
            this.btn_Close = new System.Windows.Forms.Button();
            this.txt_Status = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_TestList
            // 
            this.lv_TestList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_Test,
            this.ch_Status});
            this.lv_TestList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6});
            this.lv_TestList.Location = new System.Drawing.Point(1, -1);
            this.lv_TestList.Name = "lv_TestList";
            this.lv_TestList.Size = new System.Drawing.Size(460, 83);
            this.lv_TestList.TabIndex = 0;
            this.lv_TestList.TabStop = false;
            this.lv_TestList.UseCompatibleStateImageBehavior = false;
            this.lv_TestList.View = System.Windows.Forms.View.Details;
            // 
            // ch_Test
            // 
            this.ch_Test.Text = "Test Description";
            this.ch_Test.Width = 321;
            // 
            // ch_Status
            // 
            this.ch_Status.Text = "Status";
            this.ch_Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ch_Status.Width = 135;
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(6, 207);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(452, 30);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            // 
            // txt_Status
            // 
            this.txt_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Status.Location = new System.Drawing.Point(3, 16);
            this.txt_Status.Multiline = true;
            this.txt_Status.Name = "txt_Status";
            this.txt_Status.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Status.Size = new System.Drawing.Size(454, 94);
            this.txt_Status.TabIndex = 2;
            this.txt_Status.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_Status);
            this.groupBox1.Location = new System.Drawing.Point(1, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 113);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status";
            // 
            // frm_OPCTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(463, 240);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.lv_TestList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_OPCTest";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test OPC Server Connection";
            this.Load += new System.EventHandler(this.frm_OPCTest_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}   // frm_OPCTest Class
}   // ABComm.Admin Namespace
