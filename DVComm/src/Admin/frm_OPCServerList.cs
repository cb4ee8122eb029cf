/*
 * Lets the user choose a local or remote computer, optional alternative credentials and one of the
 * OPC servers registered on that computer, then hands the choices back through public fields. Get
 * Server List pings a remote host first, then browses ProgIDs into the combo box. Each selection
 * there resolves the ProgID to a CLSID with a fresh browser built from the current form state.
 * Accept copies the computer, credentials and server name into the fields and sets UpdateSettings,
 * and Cancel clears that flag. txt_Status collects the messages from each step and is reset at the
 * start of each browse.
 */
using System;
using System.Windows.Forms;
using OPC;
using OPC.Common;
using System.Net.NetworkInformation;
using System.Text;

namespace DVComm.Admin
{
	public class frm_OPCServerList : System.Windows.Forms.Form
	{
		/// <summary>
		/// These fields are read by the caller after the form closes. Only myComputerName is set by
		/// the constructor. myUser, myPW and myOPCServerName stay null until Accept, and
		/// myOPCServerCLSID is set only by a successful CLSID lookup.
		/// </summary>
		public bool UpdateSettings = false;
		public string myComputerName;
		public string myOPCServerName;
		/// <summary>
		/// This receives the lookup result by ref in cBox_ServerList_SelectedIndexChanged, and
		/// myOPCServerCLSID holds its braced text.
		/// </summary>
		private System.Guid OPCServerCLSID;
		public string myOPCServerCLSID;
		public string myUser;
		public string myPW;

		private System.Windows.Forms.RadioButton rb_RemoteHost;
		private System.Windows.Forms.RadioButton rb_LocalHost;
		private System.Windows.Forms.TextBox txt_ComputerName;
		private System.Windows.Forms.GroupBox gb_ComputerName;
		private System.Windows.Forms.GroupBox gb_OPCServerName;
		private System.Windows.Forms.Button btn_GetList;
		private System.Windows.Forms.ComboBox cBox_ServerList;
		private System.Windows.Forms.GroupBox gb_StatusBox;
		private System.Windows.Forms.TextBox txt_Status;
		private System.Windows.Forms.Button btn_Accept;
		private System.Windows.Forms.Button btn_Cancel;
		private System.Windows.Forms.CheckBox chk_UseLogin;
		private System.Windows.Forms.Label lbl_Password;
		private System.Windows.Forms.TextBox txt_User;
		private System.Windows.Forms.Label lbl_Username;
		private System.Windows.Forms.TextBox txt_PW;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Opens in local mode only for the exact text "localhost", the same value Accept writes
		/// back for local mode. Any non-empty user or password turns on alternative credentials.
		/// </summary>
		public frm_OPCServerList(string ComputerName, string User, string PW)
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.myComputerName = ComputerName;
			if (myComputerName == "localhost")
			{
				this.rb_LocalHost.Checked = true;
				this.rb_RemoteHost.Checked = false;
			}
			else
			{
				// The designer starts with Local Host checked, so checking the remote button here
				// changes its state and raises rb_RemoteHost_CheckedChanged. That handler enables
				// txt_ComputerName, which the designer leaves disabled.
				this.rb_LocalHost.Checked = false;
				this.rb_RemoteHost.Checked = true;
				this.txt_ComputerName.Text = this.myComputerName;
			}
			if (User != "" || PW != "")
			{
				this.chk_UseLogin.Checked = true;
				this.txt_User.Text = User;
				this.txt_PW.Text = PW;
			}
			else
			{
				this.chk_UseLogin.Checked = false;
				this.txt_User.Text = "";
				this.txt_PW.Text = "";
			}
			// Set directly because assigning Checked its current value raises no CheckedChanged,
			// so the handler cannot be relied on here.
			this.txt_User.Enabled = this.chk_UseLogin.Checked;
			this.txt_PW.Enabled = this.chk_UseLogin.Checked;
		}

		/// <summary>
		/// Ping the computer
		/// </summary>
		private bool PingComputer()
		{

			// This sends one echo request to the name typed in txt_ComputerName and appends
			// ping-style output to txt_Status. It returns true only for IPStatus.Success.
			Ping Pinger = new Ping();
			PingOptions PingOpt = new PingOptions();
			PingOpt.DontFragment=true;
			string Data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
			byte[] Buffer = Encoding.ASCII.GetBytes(Data);
			int TimeOutMS = 120;
			

			try
			{
				// Allows 120 ms for a reply. A name that cannot be resolved throws rather than
				// returning a failed status, so the catch below reports it.
				PingReply PingReply = Pinger.Send(this.txt_ComputerName.Text,TimeOutMS,Buffer,PingOpt);
				if (PingReply.Status == IPStatus.Success)
				{
					string Time = "<1";
					// A round trip under 1 ms reports 0 and is shown as "<1".
					if (PingReply.RoundtripTime > 0)
						Time="="+PingReply.RoundtripTime.ToString();
					// "32 bytes" matches the 32 characters of Data.
					txt_Status.Text += "Pinging " + this.txt_ComputerName.Text.ToUpper() + " [" + PingReply.Address.ToString() + "] with 32 bytes of data." + Environment.NewLine;
					// Options can be null on a reply, so the TTL part is left out in that case
					// instead of being read.
					txt_Status.Text += "Reply from " + PingReply.Address.ToString() + ": bytes=32 time" + Time + "ms" + (PingReply.Options != null ? " TTL=" + PingReply.Options.Ttl.ToString() : "") + Environment.NewLine;
					return true;
				}
				else
				{
					txt_Status.Text += "Could Not Establish a Connection to Computer: " + this.txt_ComputerName.Text.ToUpper() + Environment.NewLine;
					txt_Status.Text += "Ping Returned " + PingReply.Status.ToString()+Environment.NewLine;
					txt_Status.Text += "Please check the computer name and verify Windows Firewall allows a connection to " + this.txt_ComputerName.Text.ToUpper() + Environment.NewLine;
					return false;
				}
			}
			catch
			{
				txt_Status.Text += "Could Not Establish a Connection to Computer: " + this.txt_ComputerName.Text.ToUpper() + Environment.NewLine;
				txt_Status.Text += "Please check the computer name and verify Windows Firewall allows a connection to " + this.txt_ComputerName.Text.ToUpper() + Environment.NewLine;
				return false;
				
			}
		}

		/// <summary>
		/// Gets the host information from the GUI
		/// </summary>
		private Host GetHost()
		{
			// A new Host is built on each call from the controls as they are now, so it always
			// reflects the latest edits rather than the settings used earlier.
			OPC.Common.Host myHost = new OPC.Common.Host();
			// The local machine is passed as an empty host name. Credentials are set only when the
			// box is ticked.
			if (this.rb_RemoteHost.Checked)
				myHost.HostName=this.txt_ComputerName.Text;
			else
				myHost.HostName="";

			if (this.chk_UseLogin.Checked)
			{
				myHost.UserName = this.txt_User.Text;
				myHost.Password = this.txt_PW.Text;
			}
			return myHost;
		}
		
		#region Gui Events
		private void btn_GetList_Click(object sender, System.EventArgs e)
		{
			//Clear out the textBox
			this.txt_Status.Text = "";

			// A failed ping stops the browse, and the server list is left as it was.
			if (this.rb_RemoteHost.Checked) //local host doesnt need to be pinged
			{
				if (!PingComputer())
					return;
			}
			
			try
			{
				// Clear the list of host server ProgIDs.
				cBox_ServerList.Items.Clear() ;
				
				// The list is cleared before the browse starts, so a browse that throws leaves it
				// empty. This differs from a failed ping, which returns before the clear.
				OPC.Common.Host myHost = GetHost();

				// Create an OpcServerBrowser Object
				OpcServerBrowser Browser = new OpcServerBrowser(myHost);

				// Browse the host'server registry for OPC Server ProgIDs
				string[] prog_ids ;
				Browser.GetServerList(out prog_ids) ;
				cBox_ServerList.Items.AddRange(prog_ids) ; 
				// Setting the index raises SelectedIndexChanged, which looks up the first server's
				// CLSID without any further user action.
				if (cBox_ServerList.Items.Count > 0)
						cBox_ServerList.SelectedIndex = 0;
					// Written whenever the browse call returns, including when it finds zero
					// servers.
					txt_Status.Text += "Success!! Found "+prog_ids.GetLength(0).ToString()+" OPC Servers.";
	
			}
			catch(OPC.OPCException OpcEx)
			{
				txt_Status.Text += "OPC Error: " + OpcEx.Message;
			}
			catch
			{
				// Any failure that is not an OPCException lands here, including errors from the
				// browser constructor and from AddRange.
				txt_Status.Text += "Could Not Browse For OPC Servers.  Check to make sure the OPCENUM.EXE server is running on the remote server, or try using alternative login credentials: ";
			}

		}


		/// <summary>
		/// Local Host has no handler of its own. Choosing either radio button changes
		/// rb_RemoteHost.Checked, so this one handler keeps the name box enabled only in remote
		/// mode.
		/// </summary>
		private void rb_RemoteHost_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txt_ComputerName.Enabled = this.rb_RemoteHost.Checked;
		}

		private void chk_UseLogin_CheckedChanged(object sender, System.EventArgs e)
		{
			this.txt_User.Enabled=this.chk_UseLogin.Checked;
			this.txt_PW.Enabled=this.chk_UseLogin.Checked;
		}

		/// <summary>
		/// In local mode the computer is stored as "localhost". The constructor recognises that
		/// exact text on the next open, so passing the fields straight back reopens the dialog in
		/// the same mode. When the box is unticked, the credentials are stored as empty strings,
		/// which the constructor reads as no login.
		/// </summary>
		private void btn_Accept_Click(object sender, System.EventArgs e)
		{
			// Accept sets no DialogResult, so the caller must read UpdateSettings to tell accept
			// from cancel.
			this.UpdateSettings=true;
			if (this.rb_RemoteHost.Checked)
				this.myComputerName = this.txt_ComputerName.Text;
			else
				this.myComputerName = "localhost";
			if (this.chk_UseLogin.Checked)
			{
				this.myUser = this.txt_User.Text;
				this.myPW = this.txt_PW.Text;
			}
			else
			{
				this.myUser = "";
				this.myPW = "";
			}
			// This is null when the list is empty or nothing is selected. myOPCServerCLSID keeps
			// the result of the last successful lookup.
			this.myOPCServerName = (string)this.cBox_ServerList.SelectedItem;
			this.Close();
		}

		private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			// Also runs on Escape, because this button is the form's CancelButton.
			this.UpdateSettings=false;
			this.Close();
		}

		/// <summary>
		/// This runs for user picks and for the index set after a browse, so each browse with
		/// results triggers one lookup. A failed lookup only appends a message to txt_Status.
		/// </summary>
		private void cBox_ServerList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			/**
			 * This could be rather slow, but we need to compute the CLSID from the PROGID.
			 * 
			 * */
			if (this.cBox_ServerList.SelectedItem == null)
				return;

			// The items are the ProgID strings from GetServerList, so the cast matches what the
			// browse put in the list.
			string OPCServerProgID = (string)this.cBox_ServerList.SelectedItem;
			if (OPCServerProgID == "")
			{
				return;
			}
			try
			{	
				OPC.Common.Host myHost = GetHost();
				// Create an OpcServerBrowser Object
				OpcServerBrowser Browser = new OpcServerBrowser(myHost);
				// Uses the host and credentials currently shown in the form, which may differ from
				// those used for the list.
				Browser.CLSIDFromProgID(OPCServerProgID,ref this.OPCServerCLSID);
				// Guid.ToString() gives no braces, so they are added, e.g.
				// "{6f9619ff-8b86-d011-b42d-00cf4fc964ff}".
				myOPCServerCLSID="{"+OPCServerCLSID.ToString()+"}";
			}
			catch
			{
				this.txt_Status.Text += "Error attempting to convert the ProgID ["+OPCServerProgID+"] into its CLSID.  Please check the OPC Servers Configuration and that OPCEnum is corrently installed and configured on the computer.";
			}
		}
		#endregion

		#region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rb_RemoteHost = new System.Windows.Forms.RadioButton();
            this.rb_LocalHost = new System.Windows.Forms.RadioButton();
            this.txt_ComputerName = new System.Windows.Forms.TextBox();
            this.gb_ComputerName = new System.Windows.Forms.GroupBox();
            this.gb_OPCServerName = new System.Windows.Forms.GroupBox();
            this.chk_UseLogin = new System.Windows.Forms.CheckBox();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.txt_User = new System.Windows.Forms.TextBox();
            this.lbl_Username = new System.Windows.Forms.Label();
            this.txt_PW = new System.Windows.Forms.TextBox();
            this.btn_GetList = new System.Windows.Forms.Button();
            this.cBox_ServerList = new System.Windows.Forms.ComboBox();
            this.gb_StatusBox = new System.Windows.Forms.GroupBox();
            this.txt_Status = new System.Windows.Forms.TextBox();
            this.btn_Accept = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.gb_ComputerName.SuspendLayout();
            this.gb_OPCServerName.SuspendLayout();
            this.gb_StatusBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // rb_RemoteHost
            // 
            this.rb_RemoteHost.AutoSize = true;
            this.rb_RemoteHost.Location = new System.Drawing.Point(12, 38);
            this.rb_RemoteHost.Name = "rb_RemoteHost";
            this.rb_RemoteHost.Size = new System.Drawing.Size(141, 17);
            this.rb_RemoteHost.TabIndex = 1;
            this.rb_RemoteHost.TabStop = true;
            this.rb_RemoteHost.Text = "Remote Computer Name";
            this.rb_RemoteHost.UseVisualStyleBackColor = true;
            this.rb_RemoteHost.CheckedChanged += new System.EventHandler(this.rb_RemoteHost_CheckedChanged);
            // 
            // rb_LocalHost
            // 
            this.rb_LocalHost.AutoSize = true;
            this.rb_LocalHost.Checked = true;
            this.rb_LocalHost.Location = new System.Drawing.Point(12, 18);
            this.rb_LocalHost.Name = "rb_LocalHost";
            this.rb_LocalHost.Size = new System.Drawing.Size(76, 17);
            this.rb_LocalHost.TabIndex = 0;
            this.rb_LocalHost.TabStop = true;
            this.rb_LocalHost.Text = "Local Host";
            this.rb_LocalHost.UseVisualStyleBackColor = true;
            // 
            // txt_ComputerName
            // 
            this.txt_ComputerName.Enabled = false;
            this.txt_ComputerName.Location = new System.Drawing.Point(159, 38);
            this.txt_ComputerName.Name = "txt_ComputerName";
            this.txt_ComputerName.Size = new System.Drawing.Size(212, 20);
            this.txt_ComputerName.TabIndex = 2;
            // 
            // gb_ComputerName
            // 
            this.gb_ComputerName.Controls.Add(this.rb_RemoteHost);
            this.gb_ComputerName.Controls.Add(this.rb_LocalHost);
            this.gb_ComputerName.Controls.Add(this.txt_ComputerName);
            this.gb_ComputerName.Location = new System.Drawing.Point(3, 7);
            this.gb_ComputerName.Name = "gb_ComputerName";
            this.gb_ComputerName.Size = new System.Drawing.Size(378, 64);
            this.gb_ComputerName.TabIndex = 5;
            this.gb_ComputerName.TabStop = false;
            this.gb_ComputerName.Text = "Computer Name";
            // 
            // gb_OPCServerName
            // 
            this.gb_OPCServerName.Controls.Add(this.chk_UseLogin);
            this.gb_OPCServerName.Controls.Add(this.lbl_Password);
            this.gb_OPCServerName.Controls.Add(this.txt_User);
            this.gb_OPCServerName.Controls.Add(this.lbl_Username);
            this.gb_OPCServerName.Controls.Add(this.txt_PW);
            this.gb_OPCServerName.Controls.Add(this.btn_GetList);
            this.gb_OPCServerName.Controls.Add(this.cBox_ServerList);
            this.gb_OPCServerName.Location = new System.Drawing.Point(5, 81);
            this.gb_OPCServerName.Name = "gb_OPCServerName";
            this.gb_OPCServerName.Size = new System.Drawing.Size(376, 129);
            this.gb_OPCServerName.TabIndex = 6;
            this.gb_OPCServerName.TabStop = false;
            this.gb_OPCServerName.Text = "OPC Server Names";
            // 
            // chk_UseLogin
            // 
            this.chk_UseLogin.AutoSize = true;
            this.chk_UseLogin.Location = new System.Drawing.Point(10, 50);
            this.chk_UseLogin.Name = "chk_UseLogin";
            this.chk_UseLogin.Size = new System.Drawing.Size(153, 17);
            this.chk_UseLogin.TabIndex = 5;
            this.chk_UseLogin.Text = "Use Alternative Credentials";
            this.chk_UseLogin.UseVisualStyleBackColor = true;
            this.chk_UseLogin.CheckedChanged += new System.EventHandler(this.chk_UseLogin_CheckedChanged);
            // 
            // lbl_Password
            // 
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.Location = new System.Drawing.Point(7, 102);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(53, 13);
            this.lbl_Password.TabIndex = 9;
            this.lbl_Password.Text = "Password";
            // 
            // txt_User
            // 
            this.txt_User.Location = new System.Drawing.Point(66, 73);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(188, 20);
            this.txt_User.TabIndex = 6;
            // 
            // lbl_Username
            // 
            this.lbl_Username.AutoSize = true;
            this.lbl_Username.Location = new System.Drawing.Point(7, 76);
            this.lbl_Username.Name = "lbl_Username";
            this.lbl_Username.Size = new System.Drawing.Size(55, 13);
            this.lbl_Username.TabIndex = 7;
            this.lbl_Username.Text = "Username";
            // 
            // txt_PW
            // 
            this.txt_PW.Location = new System.Drawing.Point(66, 99);
            this.txt_PW.Name = "txt_PW";
            this.txt_PW.Size = new System.Drawing.Size(188, 20);
            this.txt_PW.TabIndex = 7;
            this.txt_PW.UseSystemPasswordChar = true;
            // 
            // btn_GetList
            // 
            this.btn_GetList.Location = new System.Drawing.Point(270, 21);
            this.btn_GetList.Name = "btn_GetList";
            this.btn_GetList.Size = new System.Drawing.Size(100, 25);
            this.btn_GetList.TabIndex = 4;
            this.btn_GetList.Text = "Get Server List";
            this.btn_GetList.UseVisualStyleBackColor = true;
            this.btn_GetList.Click += new System.EventHandler(this.btn_GetList_Click);
            // 
            // cBox_ServerList
            // 
            this.cBox_ServerList.FormattingEnabled = true;
            this.cBox_ServerList.Location = new System.Drawing.Point(10, 23);
            this.cBox_ServerList.Name = "cBox_ServerList";
            this.cBox_ServerList.Size = new System.Drawing.Size(255, 21);
            this.cBox_ServerList.TabIndex = 3;
            this.cBox_ServerList.SelectedIndexChanged += new System.EventHandler(this.cBox_ServerList_SelectedIndexChanged);
            // 
            // gb_StatusBox
            // 
            this.gb_StatusBox.Controls.Add(this.txt_Status);
            this.gb_StatusBox.Location = new System.Drawing.Point(3, 221);
            this.gb_StatusBox.Name = "gb_StatusBox";
            this.gb_StatusBox.Size = new System.Drawing.Size(378, 97);
            this.gb_StatusBox.TabIndex = 7;
            this.gb_StatusBox.TabStop = false;
            this.gb_StatusBox.Text = "Status";
            // 
            // txt_Status
            // 
            this.txt_Status.Location = new System.Drawing.Point(10, 14);
            this.txt_Status.Multiline = true;
            this.txt_Status.Name = "txt_Status";
            this.txt_Status.ReadOnly = true;
            this.txt_Status.Size = new System.Drawing.Size(362, 77);
            this.txt_Status.TabIndex = 0;
            // 
            // btn_Accept
            // 
            this.btn_Accept.Location = new System.Drawing.Point(197, 324);
            this.btn_Accept.Name = "btn_Accept";
            this.btn_Accept.Size = new System.Drawing.Size(85, 25);
            this.btn_Accept.TabIndex = 8;
            this.btn_Accept.Text = "&Accept";
            this.btn_Accept.UseVisualStyleBackColor = true;
            this.btn_Accept.Click += new System.EventHandler(this.btn_Accept_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(290, 324);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 25);
            this.btn_Cancel.TabIndex = 9;
            this.btn_Cancel.Text = "&Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // frm_OPCServerList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(388, 356);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Accept);
            this.Controls.Add(this.gb_StatusBox);
            this.Controls.Add(this.gb_OPCServerName);
            this.Controls.Add(this.gb_ComputerName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_OPCServerList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find OPC Server";
            this.gb_ComputerName.ResumeLayout(false);
            this.gb_ComputerName.PerformLayout();
            this.gb_OPCServerName.ResumeLayout(false);
            this.gb_OPCServerName.PerformLayout();
            this.gb_StatusBox.ResumeLayout(false);
            this.gb_StatusBox.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
	}
}
