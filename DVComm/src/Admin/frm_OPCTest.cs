/*
 * Runs a four-step diagnostic against an OPC DA server when the dialog loads, filling in a status
 * column per step and appending a running log to a text box. The steps are host reachability by
 * ping, connecting by ProgID or CLSID, adding an asynchronous callback group, and rendering the
 * server's browse tree. A failure in any of the first three steps marks that step and every later
 * step failed, then stops. A browse failure is only reported. The host, ProgID and ClassID given
 * to the constructor stay fixed for the form's life.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace DVComm.Admin
{
	/// <summary>
	/// Summary description for frm_OPCTest.
	/// </summary>
	public class frm_OPCTest : System.Windows.Forms.Form
	{
		/// <summary>
		/// An empty HostName skips the ping step, and that step then counts as passed.
		/// </summary>
		private OPC.Common.Host myHost;
		/// <summary>
		/// Used for the connection whenever it is non-empty; otherwise myClassID is used.
		/// </summary>
		private string myProgID;
		private string myClassID;

		private System.Windows.Forms.ListView lv_TestList;
		private System.Windows.Forms.ColumnHeader ch_Test;
		private System.Windows.Forms.ColumnHeader ch_Status;
		private System.Windows.Forms.Button btn_Close;
		private System.Windows.Forms.TextBox txt_Status;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.IContainer components = null;

		public frm_OPCTest(OPC.Common.Host _Host, string _ProgID, string _ClassID)
		{
			InitializeComponent();
			myHost = _Host;
			myProgID = _ProgID;
			myClassID = _ClassID;
		}

		/// <summary>
		/// Sends one 32-byte echo request with a 120 ms timeout and writes a ping-style transcript
		/// to the status box. Returns true only for a Success reply. Any exception, such as an
		/// unresolvable host name, is caught and reported as unreachable.
		/// </summary>
		private bool PingComputer()
		{
			Ping myPing = new Ping();
			PingOptions myPingOptions = new PingOptions();
			myPingOptions.DontFragment = true;
			// 32 ASCII characters give the 32-byte payload that the transcript text reports.
			string myBuffer = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
			byte[] myBytes = System.Text.Encoding.ASCII.GetBytes(myBuffer);
			int _TimeOut = 120;

			try
			{
				PingReply _PingReply = myPing.Send(myHost.HostName, _TimeOut, myBytes, myPingOptions);
				if (_PingReply.Status == IPStatus.Success)
				{
					string _Time = "<1";
					// A reply faster than one millisecond reports 0, which is shown as "<1" in the
					// transcript.
					if (_PingReply.RoundtripTime > 0)
						_Time = "=" + _PingReply.RoundtripTime.ToString();
					txt_Status.Text = txt_Status.Text + "Pinging " + myHost.HostName.ToUpper() + " [" + _PingReply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine;
					// TTL is printed only when the reply carries options.
					txt_Status.Text = txt_Status.Text + "Reply from " + _PingReply.Address.ToString() + ": bytes=32 time" + _Time + "ms" + (_PingReply.Options != null ? " TTL=" + _PingReply.Options.Ttl.ToString() : "") + Environment.NewLine;
					return true;
				}
				else
				{
					txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to Computer: " + myHost.HostName.ToUpper() + Environment.NewLine;
					txt_Status.Text = txt_Status.Text + "Ping Returned " + _PingReply.Status.ToString() + Environment.NewLine;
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

		/// <summary>
		/// Row indices 0 to 3 of lv_TestList match the four steps in the order they are added in
		/// InitializeComponent, so reordering those items would mislabel the results.
		/// </summary>
		private void frm_OPCTest_Load(object sender, EventArgs e)
		{
			if (myHost.HostName == "")
				lv_TestList.Items[0].SubItems[1].Text = "Passed..";
			else
			{
				if (PingComputer())
					lv_TestList.Items[0].SubItems[1].Text = "Passed..";
				else
				{
					// An unreachable host makes every later step pointless, so all four rows are
					// marked failed before returning.
					lv_TestList.Items[0].SubItems[1].Text = "Failed..";
					lv_TestList.Items[1].SubItems[1].Text = "Failed..";
					lv_TestList.Items[2].SubItems[1].Text = "Failed..";
					lv_TestList.Items[3].SubItems[1].Text = "Failed..";
					return;
				}
			}

			OPCDA.NET.OpcServer server = new OPCDA.NET.OpcServer();
			int result;
			
			try
			{
				// The ProgID takes precedence; the CLSID is only tried when the ProgID is empty.
				if (myProgID != "")
				{
					txt_Status.Text = txt_Status.Text + "Attempting to Connect to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
					result = server.Connect(myHost, myProgID);
					txt_Status.Text = txt_Status.Text + "Connected to: " + myHost.HostName + "\\\\" + myProgID + Environment.NewLine;
				}
				else
				{
					txt_Status.Text = txt_Status.Text + "Attempting to Connect to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
					result = server.Connect(myHost, myClassID);
					txt_Status.Text = txt_Status.Text + "Connected to: " + myHost.HostName + "\\\\" + myClassID + Environment.NewLine;
				}
				lv_TestList.Items[1].SubItems[1].Text = "Passed..";
			}
			catch (OPC.OPCException _OPC)
			{
				lv_TestList.Items[1].SubItems[1].Text = "Failed..";
				lv_TestList.Items[2].SubItems[1].Text = "Failed..";
				lv_TestList.Items[3].SubItems[1].Text = "Failed..";
				txt_Status.Text = txt_Status.Text + "OPC Result Exception: " + _OPC.Result + Environment.NewLine;
				txt_Status.Text = txt_Status.Text + "OPC Exception: " + _OPC.Message + Environment.NewLine;
				return;
			}
			catch
			{
				lv_TestList.Items[1].SubItems[1].Text = "Failed..";
				lv_TestList.Items[2].SubItems[1].Text = "Failed..";
				lv_TestList.Items[3].SubItems[1].Text = "Failed..";
				if (myProgID != "")
					txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myProgID + Environment.NewLine;
				else
					txt_Status.Text = txt_Status.Text + "Could Not Establish a Connection to OPC Server: " + myHost.HostName.ToUpper() + "\\\\" + myClassID + Environment.NewLine;
				txt_Status.Text = txt_Status.Text + "Please check the computer name, Login Credentials, DCOM Settings and verify Windows Firewall allows a connection to " + myHost.HostName.ToUpper() + Environment.NewLine;
				return;
			}

			// The group is created active, with a 2000 ms update rate and a zero percent deadband.
			float percentDeadband = 0;
			int updateRate = 2000;
			OPCDA.NET.OpcGroup group;
			try
			{
				txt_Status.Text = txt_Status.Text + "Attempting to Create an Asynchronous Callback Group" + Environment.NewLine;
				group = server.AddGroup("Test_Group", true, updateRate, ref percentDeadband, 0, 0);
				txt_Status.Text = txt_Status.Text + "Asynchronous Callback Group Created" + Environment.NewLine;
				lv_TestList.Items[2].SubItems[1].Text = "Passed..";
			}
			catch (OPC.OPCException _OPC)
			{
				lv_TestList.Items[2].SubItems[1].Text = "Failed..";
				txt_Status.Text = txt_Status.Text + "Group could Create Asynchronous Callback Group" + Environment.NewLine;
				txt_Status.Text = txt_Status.Text + "OPC Exception (" + _OPC.Result.ToString() +"):  " + _OPC.Message + Environment.NewLine;
				// The connection is released before returning, because no later step will run.
				server.Disconnect();
				return;
			}
			catch
			{
				lv_TestList.Items[2].SubItems[1].Text = "Failed..";
				txt_Status.Text = txt_Status.Text + "Group could Create Asynchronous Callback Group" + Environment.NewLine;
				server.Disconnect();
				return;
			}

			try
			{
				txt_Status.Text = txt_Status.Text + "Attempting to Create a Browse Tree" + Environment.NewLine;
				// The TreeView is never displayed; building the browse tree only proves that the
				// server answers browse calls.
				System.Windows.Forms.TreeView _TreeView = new System.Windows.Forms.TreeView();
				OPCDA.NET.ShowBrowseTree myBrowse = server.ShowBrowseTree(_TreeView);
				txt_Status.Text = txt_Status.Text + "Browse Tree Created" + Environment.NewLine;
				lv_TestList.Items[3].SubItems[1].Text = "Passed..";
			}
			catch
			{
				lv_TestList.Items[3].SubItems[1].Text = "Failed..";
				txt_Status.Text = txt_Status.Text + "Could Not Browse Server Address Space" + Environment.NewLine;
			}
			// Reached whether the browse step passed or failed, so the test group is removed and
			// the connection closed in both cases.
			group.Remove(false);
			server.Disconnect();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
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
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Destination Computer Reachable",
                        "Testing..."}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Connection to OPC Server",
                        "Testing..."}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Creation of Asynchronous Callback Group",
                        "Testing..."}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
                        "Able to Browse Server Address Space",
                        "Testing..."}, -1)});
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
	}
}
