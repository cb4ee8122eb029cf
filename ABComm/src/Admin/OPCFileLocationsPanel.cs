/*
 * Edits the connection settings of an ABServerDefinition in a Windows Forms panel: the host, the
 * OPC server by ProgID or CLSID, an optional login and a minimum update rate. LoadFromDefinition
 * scans a fixed list of ProgIDs in HKEY_CLASSES_ROOT and fills the server combo from the result.
 * It then copies the stored values into the controls, and SaveToDefinition reads them back into a
 * new definition. The server list field is shared by the registry scan, the combo fill and the
 * CLSID lookup that runs whenever the combo text changes. CheckedChanged handlers keep each text
 * box enabled while its option is on, and two buttons open a server browser and a connection test
 * built from the same host and login values.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using TunerCommBase;

namespace ABComm.Admin
{
    /// <summary>
    /// Settings panel that edits an ABServerDefinition. LoadFromDefinition fills the controls and
    /// SaveToDefinition builds a new definition from them.
    /// </summary>
    public class OPCFileLocationsPanel : FileLocationsPanelBase
    {
        /// <summary>
        /// Each entry is a two-element string array, with the ProgID first and the CLSID second.
        /// GetYokogawaKeys appends to it and nothing in this class removes entries, so every
        /// registry scan adds its entries again.
        /// </summary>
        ArrayList YokogawaServers = new ArrayList();
        private XmlNode sBody;

        private TextBox txt_ComputerName;
        private Telerik.WinControls.UI.RadGroupBox groupBox3;
        private TextBox txt_User;
        private System.Windows.Forms.CheckBox chk_UseLogin;
        private Label label2;
        private Label label1;
        private TextBox txt_PW;
        private RadioButton rb_RemoteHost;
        private RadioButton rb_LocalHost;
        /// <summary>
        /// Container that owns toolTip1. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox txtServerName;
        private RadioButton rb_ProgID;
        private RadioButton rbCLSID;
        private Telerik.WinControls.UI.RadGroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCustomName;
        private TextBox txt_CustomName;
        private TextBox txt_ClsId;
        private System.Windows.Forms.ToolTip toolTip1;
        private OpenFileDialog openFileDialog1;
        private Button btn_Test;
        private Button btnSearchOPC;
        private Telerik.WinControls.UI.RadGroupBox groupBox5;
        private Telerik.WinControls.UI.RadGroupBox groupBox4;
        private Telerik.WinControls.UI.RadGroupBox gb_UpdateRate;
        private Label label3;
        private NumericUpDown num_MinUpdateRate;
        public OPCFileLocationsPanel()
            : base()
        {
            InitializeComponent();
            // The login fields start disabled to match the unchecked login box. The CheckedChanged
            // handler keeps them in step after this.
            chk_UseLogin.Checked = false;
            txt_User.Enabled = false;
            txt_PW.Enabled = false;
        }
        /// <summary>
        /// Builds a fresh ABServerDefinition on each call rather than changing the one that was
        /// loaded.
        /// </summary>
        public override ServerConfigurationDefinitionBase SaveToDefinition()
        {
            ABServerDefinition myParams = new ABServerDefinition();
            // An empty computer name stands for the local host. LoadFromDefinition reads a blank
            // or whitespace-only name back as local.
            if (rb_LocalHost.Checked == true) myParams.ComputerName = "";
            else myParams.ComputerName = txt_ComputerName.Text;
            // An unchecked friendly-name box saves an empty FriendlyName, which LoadFromDefinition
            // reads back as unchecked.
            if (chkCustomName.Checked == false) myParams.FriendlyName = "";
            else myParams.FriendlyName = txt_CustomName.Text;
            // In CLSID mode the ProgID is not written, so the new definition keeps whatever its
            // constructor gives it.
            if(rb_ProgID.Checked==true) myParams.opc_PROGID=txtServerName.Text;
            // The CLSID is stored in both modes, so a ProgID definition also carries the CLSID
            // that was looked up for it.
            myParams.opc_CLSID = txt_ClsId.Text;
            // The control has no decimal places, so this is a whole number of milliseconds from 20
            // to 5000.
            myParams.MinimumSampleTime = (int)num_MinUpdateRate.Value;
            // The checkbox state is copied as it stands. GetHost and btnSearchOPC_Click use the
            // same flag to decide whether to pass the user name and password on.
            myParams.UseAltLogin = chk_UseLogin.Checked;
            // The user name and password are stored even when UseAltLogin is false.
            myParams.OPC_User = txt_User.Text;
            myParams.OPC_PW = txt_PW.Text;
            return myParams;
        }
        public override void LoadFromDefinition(ServerConfigurationDefinitionBase Definition)
        {
            // Only an ABServerDefinition is accepted. The throw happens before any control is
            // changed.
            ABServerDefinition myParams = Definition as ABServerDefinition;
            if (myParams == null)
                throw new Exception();
            // Clearing the combo fires TextChanged, which reruns the CLSID lookup for an empty
            // name before the stored values arrive.
            txtServerName.Text = "";
            decimal d;
            string ss="";
            // Any failure, such as a null ComputerName at Trim, ends the load silently and leaves
            // the later controls unchanged.
            try
            {
                rb_LocalHost.Checked = myParams.ComputerName.Trim() == "";
                rb_RemoteHost.Checked = !rb_LocalHost.Checked;
                txt_ComputerName.Text = myParams.ComputerName;
                // Enabled is set directly because rb_RemoteHost_CheckedChanged only runs when
                // Checked actually changes, so an unchanged value would leave the box in its old
                // state.
                txt_ComputerName.Enabled = rb_RemoteHost.Checked;
                chkCustomName.Checked = myParams.FriendlyName != "";
                txt_CustomName.Enabled = chkCustomName.Checked;
                txt_CustomName.Text = myParams.FriendlyName;
                // The stored ProgID selects the matching entry by either its ProgID or its CLSID
                // column, or is added as a new item.
                SetOPCServerNames(myParams.opc_PROGID);
                // This must follow SetOPCServerNames. Selecting a server fires TextChanged, which
                // overwrites the CLSID box with a registry lookup.
                txt_ClsId.Text = myParams.opc_CLSID;
                
                // The next two lines set Enabled directly because chk_UseLogin_CheckedChanged only
                // fires when the value changes.
                chk_UseLogin.Checked = myParams.UseAltLogin;
                txt_User.Enabled = chk_UseLogin.Checked;
                txt_PW.Enabled = chk_UseLogin.Checked;
                txt_User.Text = myParams.OPC_User;
                txt_PW.Text = myParams.OPC_PW;
                // NumericUpDown.Value throws outside Minimum..Maximum, so the stored value is
                // clamped first. For example, 10 becomes 20 and 100000 becomes 5000.
                d = (decimal)myParams.MinimumSampleTime;
                if (d < num_MinUpdateRate.Minimum) d = num_MinUpdateRate.Minimum;
                if (d > num_MinUpdateRate.Maximum) d = num_MinUpdateRate.Maximum;
                num_MinUpdateRate.Value = d;
                // ProgID mode is chosen unless only a CLSID is present. When both fields are empty
                // it also falls back to ProgID.
                if (txtServerName.Text != "" && txt_ClsId.Text != "")
                {
                    rb_ProgID.Checked = true;
                }
                else if (txtServerName.Text != "" && txt_ClsId.Text == "")
                {
                    rb_ProgID.Checked = true;
                }
                else if (txtServerName.Text == "" && txt_ClsId.Text != "")
                {
                    // Example: a definition with an empty opc_PROGID and a stored CLSID leaves the
                    // combo text empty and the CLSID box filled, so this branch picks CLSID mode.
                    rb_ProgID.Checked = false;
                }
                else
                {
                    rb_ProgID.Checked = true;
                }
                // Unchecking one radio button does not check its sibling, so rbCLSID is set
                // explicitly.
                rbCLSID.Checked = !rb_ProgID.Checked;
            }
            catch { }
        }

        /// <summary>
        /// Finds a CLSID for the combo text by matching either column of the list. Returns "" when
        /// nothing matches.
        /// </summary>
        private string GetServerNameCLSID()
        {
            for (int iServer = 0; iServer < YokogawaServers.Count; iServer++)
            {
                string[] s = (string[])YokogawaServers[iServer];
                // Example: text equal to a listed ProgID returns that entry's CLSID, and text
                // equal to a listed CLSID returns that same CLSID. The first match in list order
                // wins.
                if (txtServerName.Text == s[0] || txtServerName.Text == s[1])
                {
                    return s[1];
                }
            }
            return "";
        }

        private void SetOPCServerNames(string SettingsName)
        {
            // Reads the registry again and appends to the list, then fills the combo from it.
            GetYokogawaKeys();

            // Records whether any registry entry matched the saved name.
            bool Found = false;
            for (int iServer = 0; iServer < YokogawaServers.Count; iServer++)
            {
                // Fill the ComboBox;
                string[] s = (string[])YokogawaServers[iServer];
                txtServerName.Items.Add(s[0]);
                // Highlight the currently selected server if it is a valid yokogawa server
                if (s[0] == SettingsName || s[1] == SettingsName)
                {
                    // A later match replaces an earlier selection, so the last matching entry
                    // stays selected.
                    txtServerName.SelectedItem = txtServerName.Items[iServer];
                    Found = true;
                }
            }

            // A saved name that is not in the registry is added so it still shows as selected. The
            // first item with equal text wins.
            if (Found == false)
            {
                txtServerName.Items.Add(SettingsName);
                for (int i = 0; i < txtServerName.Items.Count; i++)
                {
                    if (txtServerName.Items[i].ToString() == SettingsName)
                    {
                        txtServerName.SelectedItem = txtServerName.Items[i];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after any change to the login box, including the code that sets it in
        /// LoadFromDefinition and btnSearchOPC_Click.
        /// </summary>
        private void chk_UseLogin_CheckedChanged(object sender, EventArgs e)
        {
            txt_User.Enabled = chk_UseLogin.Checked;
            txt_PW.Enabled = chk_UseLogin.Checked;
        }

        /// <summary>
        /// Builds [ProgID, CLSID] pairs from the default value of HKCR\&lt;ProgID&gt;\CLSID.
        /// ProgIDs without that key are skipped.
        /// </summary>
        private void GetYokogawaKeys()
        {
            // ProgIDs to probe under HKEY_CLASSES_ROOT. Their order sets the order of entries in
            // the list and in the combo.
            string[] SubKeyName = {
                                      "Yokogawa.CSHIS_OPCDA1",
                                      "Yokogawa.CS1000_OPCAuto",
                                      "Yokogawa.CSHIS_OPC",
                                      "Yokogawa.CSHIS_OPCAuto",
                                      "Yokogawa.CSHIS_DCOM",
                                      "Yokogawa.CSHIS_BATCHAuto",
                                      "Yokogawa.CSHIS_BATCH",
                                      "Yokogawa.CSHIS_AE",
                                      "Yokogawa.CS1000_OPC",
                                      "Yokogawa.ExaopcDACS1",
                                      "Yokogawa.ExaopcDACS1.1" };

            try
            {
                for (int i = 0; i < SubKeyName.Length; i++)
                {
                    // The variable is replaced by a subkey below, so it is reset to the root on
                    // every pass.
                    Microsoft.Win32.RegistryKey Progid_ClsidKey = Microsoft.Win32.Registry.ClassesRoot;

                    try
                    {
                        // OpenSubKey returns null when the ProgID has no CLSID subkey, and the
                        // null check below then skips it.
                        Progid_ClsidKey = Progid_ClsidKey.OpenSubKey(SubKeyName[i] + "\\CLSID");
                    }
                    catch { }
                    if (Progid_ClsidKey != null)
                    {
                        string[] Item = {
                                     SubKeyName[i],
                                     Progid_ClsidKey.GetValue("").ToString()};

                        YokogawaServers.Add(Item);
                        // Releases the subkey handle once its value has been copied.
                        Progid_ClsidKey.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR: " + ex.ToString());
            }
        }

        private void rb_RemoteHost_CheckedChanged(object sender, EventArgs e)
        {
            txt_ComputerName.Enabled = rb_RemoteHost.Checked;
        }

        private void chkCustomName_CheckedChanged(object sender, EventArgs e)
        {
            txt_CustomName.Enabled = chkCustomName.Checked;
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for each one's change. It ends with
        /// the combo enabled in ProgID mode and the CLSID box enabled in CLSID mode.
        /// </summary>
        private void rb_ProgID_CheckedChanged(object sender, EventArgs e)
        {
            txtServerName.Enabled = rb_ProgID.Checked;
            txt_ClsId.Enabled = rbCLSID.Checked;
        }

        /// <summary>
        /// Fires on typing, on picking an item and on any code that sets Text, so each such change
        /// rewrites the CLSID box.
        /// </summary>
        private void txtServerName_TextChanged(object sender, EventArgs e)
        {
            // An unknown name clears the CLSID box.
            txt_ClsId.Text = GetServerNameCLSID();
        }

        private void btnSearchOPC_Click(object sender, EventArgs e)
        {
            // The browser dialog takes "localhost" for the local machine, while the saved
            // definition uses "".
            string CompName = "localhost";
            if (rb_RemoteHost.Checked == true) CompName = txt_ComputerName.Text;
            string u = "";
            string p = "";
            if (chk_UseLogin.Checked == true)
            {
                u = txt_User.Text;
                p = txt_PW.Text;
            }
            // ShowDialog blocks until the browser closes. Its public fields are read only when
            // UpdateSettings is true, so a cancelled browse leaves the panel as it was.
            frm_OPCServerList l = new frm_OPCServerList(CompName, u, p);
            l.ShowDialog();
            if (l.UpdateSettings == true)
            {
                // Example: choosing a server on the local machine returns "localhost", which is
                // turned back into the empty computer name that SaveToDefinition writes.
                if (l.myComputerName == "localhost")
                {
                    rb_LocalHost.Checked = true;
                    txt_ComputerName.Text = "";
                }
                else
                {
                    rb_RemoteHost.Checked = true;
                    txt_ComputerName.Text = l.myComputerName;
                }
                // Login is turned on if either the user name or the password is non-empty.
                if (l.myPW == "" && l.myUser == "")
                {
                    chk_UseLogin.Checked = false;
                    txt_User.Text = "";
                    txt_PW.Text = "";
                }
                else
                {
                    chk_UseLogin.Checked = true;
                    txt_User.Text = l.myUser;
                    txt_PW.Text = l.myPW;
                }
                // Setting the text fires TextChanged, which fills the CLSID from the list. The
                // next lines must follow it so the dialog's CLSID wins.
                txtServerName.Text = txt_CustomName.Text = l.myOPCServerName;
                // The line above also copies the server name into the friendly-name box, whatever
                // chkCustomName says. Checking ProgID mode here fires rb_ProgID_CheckedChanged,
                // which re-enables the combo.
                rb_ProgID.Checked = true;
                txt_ClsId.Text = l.myOPCServerCLSID;
            }
        }

        /// <summary>
        /// A blank HostName means the local machine. Credentials are set only when the login box is
        /// checked.
        /// </summary>
        OPC.Common.Host GetHost()
        {
            OPC.Common.Host host = new OPC.Common.Host();
            if (rb_RemoteHost.Checked == true) host.HostName = txt_ComputerName.Text;
            else host.HostName = "";
            // Without the login box, UserName and Password keep whatever the Host constructor
            // sets.
            if (chk_UseLogin.Checked == true)
            {
                host.UserName = txt_User.Text;
                host.Password = txt_PW.Text;
            }
            return host;
        }
        
        private void btn_Test_Click(object sender, EventArgs e)
        {
            OPC.Common.Host host = GetHost();
            // The test dialog gets either the ProgID or the CLSID, with the other one passed as
            // "".
            if (rb_ProgID.Checked == true)
            {
                frm_OPCTest get_ItemID = new frm_OPCTest(GetHost(), txtServerName.Text, ""); ;
                // Nothing is read back from the test form, so the panel is unchanged after it
                // closes.
                get_ItemID.ShowDialog();
            }
            else
            {
                frm_OPCTest get_ItemID = new frm_OPCTest(GetHost(), "", txt_ClsId.Text);
                get_ItemID.ShowDialog();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran. base.Dispose is called in every
            // case so the base control still cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer defaults: local host and ProgID mode are selected, the friendly-name box is
        /// checked, the update rate is 100 within 20 to 5000, the CLSID and computer-name boxes are
        /// disabled and the password box is masked. Handlers are attached after the initial text
        /// and check values are set, so those defaults fire no handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txt_ComputerName = new System.Windows.Forms.TextBox();
            this.groupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.gb_UpdateRate = new Telerik.WinControls.UI.RadGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.num_MinUpdateRate = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.txt_User = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_UseLogin = new System.Windows.Forms.CheckBox();
            this.txt_PW = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.rb_LocalHost = new System.Windows.Forms.RadioButton();
            this.rb_RemoteHost = new System.Windows.Forms.RadioButton();
            this.btn_Test = new System.Windows.Forms.Button();
            this.groupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.btnSearchOPC = new System.Windows.Forms.Button();
            this.chkCustomName = new System.Windows.Forms.CheckBox();
            this.txt_CustomName = new System.Windows.Forms.TextBox();
            this.rb_ProgID = new System.Windows.Forms.RadioButton();
            this.txt_ClsId = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.ComboBox();
            this.rbCLSID = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gb_UpdateRate)).BeginInit();
            this.gb_UpdateRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinUpdateRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_ComputerName
            // 
            this.txt_ComputerName.Enabled = false;
            this.txt_ComputerName.Location = new System.Drawing.Point(113, 56);
            this.txt_ComputerName.Name = "txt_ComputerName";
            this.txt_ComputerName.Size = new System.Drawing.Size(147, 20);
            this.txt_ComputerName.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox3.Controls.Add(this.gb_UpdateRate);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.btn_Test);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.HeaderText = "OPC Connection Information";
            this.groupBox3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.groupBox3.Location = new System.Drawing.Point(9, 3);
            this.groupBox3.Name = "groupBox3";
            // 
            // 
            // 
            this.groupBox3.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox3.Size = new System.Drawing.Size(493, 310);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "OPC Connection Information";
            // 
            // gb_UpdateRate
            // 
            this.gb_UpdateRate.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gb_UpdateRate.Controls.Add(this.label3);
            this.gb_UpdateRate.Controls.Add(this.num_MinUpdateRate);
            this.gb_UpdateRate.HeaderText = "Minimum Update Rate";
            this.gb_UpdateRate.Location = new System.Drawing.Point(5, 214);
            this.gb_UpdateRate.Name = "gb_UpdateRate";
            // 
            // 
            // 
            this.gb_UpdateRate.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.gb_UpdateRate.Size = new System.Drawing.Size(481, 50);
            this.gb_UpdateRate.TabIndex = 16;
            this.gb_UpdateRate.TabStop = false;
            this.gb_UpdateRate.Text = "Minimum Update Rate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(254, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Set the Minimum OPC Server Update Rate (msec)";
            // 
            // num_MinUpdateRate
            // 
            this.num_MinUpdateRate.Location = new System.Drawing.Point(350, 19);
            this.num_MinUpdateRate.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.num_MinUpdateRate.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.num_MinUpdateRate.Name = "num_MinUpdateRate";
            this.num_MinUpdateRate.Size = new System.Drawing.Size(117, 20);
            this.num_MinUpdateRate.TabIndex = 0;
            this.num_MinUpdateRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_MinUpdateRate.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox5.Controls.Add(this.txt_User);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.chk_UseLogin);
            this.groupBox5.Controls.Add(this.txt_PW);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.HeaderText = "Credentials";
            this.groupBox5.Location = new System.Drawing.Point(281, 19);
            this.groupBox5.Name = "groupBox5";
            // 
            // 
            // 
            this.groupBox5.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox5.Size = new System.Drawing.Size(206, 93);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Credentials";
            // 
            // txt_User
            // 
            this.txt_User.Location = new System.Drawing.Point(76, 41);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(119, 20);
            this.txt_User.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Username";
            // 
            // chk_UseLogin
            // 
            this.chk_UseLogin.AutoSize = true;
            this.chk_UseLogin.Location = new System.Drawing.Point(10, 19);
            this.chk_UseLogin.Name = "chk_UseLogin";
            this.chk_UseLogin.Size = new System.Drawing.Size(196, 17);
            this.chk_UseLogin.TabIndex = 11;
            this.chk_UseLogin.Text = "Use Alternative Login Credentials";
            this.chk_UseLogin.UseVisualStyleBackColor = true;
            this.chk_UseLogin.CheckedChanged += new System.EventHandler(this.chk_UseLogin_CheckedChanged);
            // 
            // txt_PW
            // 
            this.txt_PW.Location = new System.Drawing.Point(76, 66);
            this.txt_PW.Name = "txt_PW";
            this.txt_PW.Size = new System.Drawing.Size(119, 20);
            this.txt_PW.TabIndex = 13;
            this.txt_PW.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Password";
            // 
            // groupBox4
            // 
            this.groupBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox4.Controls.Add(this.rb_LocalHost);
            this.groupBox4.Controls.Add(this.rb_RemoteHost);
            this.groupBox4.Controls.Add(this.txt_ComputerName);
            this.groupBox4.HeaderText = "Computer Name";
            this.groupBox4.Location = new System.Drawing.Point(6, 19);
            this.groupBox4.Name = "groupBox4";
            // 
            // 
            // 
            this.groupBox4.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox4.Size = new System.Drawing.Size(269, 93);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Computer Name";
            // 
            // rb_LocalHost
            // 
            this.rb_LocalHost.AutoSize = true;
            this.rb_LocalHost.Checked = true;
            this.rb_LocalHost.Location = new System.Drawing.Point(7, 33);
            this.rb_LocalHost.Name = "rb_LocalHost";
            this.rb_LocalHost.Size = new System.Drawing.Size(78, 17);
            this.rb_LocalHost.TabIndex = 0;
            this.rb_LocalHost.TabStop = true;
            this.rb_LocalHost.Text = "Local Host";
            this.rb_LocalHost.UseVisualStyleBackColor = true;
            // 
            // rb_RemoteHost
            // 
            this.rb_RemoteHost.AutoSize = true;
            this.rb_RemoteHost.Location = new System.Drawing.Point(6, 56);
            this.rb_RemoteHost.Name = "rb_RemoteHost";
            this.rb_RemoteHost.Size = new System.Drawing.Size(108, 17);
            this.rb_RemoteHost.TabIndex = 1;
            this.rb_RemoteHost.TabStop = true;
            this.rb_RemoteHost.Text = "Computer Name";
            this.rb_RemoteHost.UseVisualStyleBackColor = true;
            this.rb_RemoteHost.CheckedChanged += new System.EventHandler(this.rb_RemoteHost_CheckedChanged);
            // 
            // btn_Test
            // 
            this.btn_Test.Location = new System.Drawing.Point(328, 270);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(158, 33);
            this.btn_Test.TabIndex = 14;
            this.btn_Test.Text = "Test OPC Connection";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox1.Controls.Add(this.btnSearchOPC);
            this.groupBox1.Controls.Add(this.chkCustomName);
            this.groupBox1.Controls.Add(this.txt_CustomName);
            this.groupBox1.Controls.Add(this.rb_ProgID);
            this.groupBox1.Controls.Add(this.txt_ClsId);
            this.groupBox1.Controls.Add(this.txtServerName);
            this.groupBox1.Controls.Add(this.rbCLSID);
            this.groupBox1.HeaderText = "OPC Server";
            this.groupBox1.Location = new System.Drawing.Point(5, 118);
            this.groupBox1.Name = "groupBox1";
            // 
            // 
            // 
            this.groupBox1.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(481, 90);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "OPC Server";
            // 
            // btnSearchOPC
            // 
            this.btnSearchOPC.Location = new System.Drawing.Point(415, 40);
            this.btnSearchOPC.Name = "btnSearchOPC";
            this.btnSearchOPC.Size = new System.Drawing.Size(52, 42);
            this.btnSearchOPC.TabIndex = 10;
            this.btnSearchOPC.Text = "Find";
            this.btnSearchOPC.UseVisualStyleBackColor = true;
            this.btnSearchOPC.Click += new System.EventHandler(this.btnSearchOPC_Click);
            // 
            // chkCustomName
            // 
            this.chkCustomName.AutoSize = true;
            this.chkCustomName.Checked = true;
            this.chkCustomName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCustomName.Location = new System.Drawing.Point(15, 17);
            this.chkCustomName.Name = "chkCustomName";
            this.chkCustomName.Size = new System.Drawing.Size(121, 17);
            this.chkCustomName.TabIndex = 3;
            this.chkCustomName.Text = "Use Friendly Name";
            this.chkCustomName.UseVisualStyleBackColor = true;
            this.chkCustomName.CheckedChanged += new System.EventHandler(this.chkCustomName_CheckedChanged);
            // 
            // txt_CustomName
            // 
            this.txt_CustomName.Location = new System.Drawing.Point(132, 14);
            this.txt_CustomName.Name = "txt_CustomName";
            this.txt_CustomName.Size = new System.Drawing.Size(338, 20);
            this.txt_CustomName.TabIndex = 4;
            this.txt_CustomName.Text = "RSLinx OPC Server";
            // 
            // rb_ProgID
            // 
            this.rb_ProgID.AutoSize = true;
            this.rb_ProgID.Checked = true;
            this.rb_ProgID.Location = new System.Drawing.Point(15, 39);
            this.rb_ProgID.Name = "rb_ProgID";
            this.rb_ProgID.Size = new System.Drawing.Size(60, 17);
            this.rb_ProgID.TabIndex = 5;
            this.rb_ProgID.TabStop = true;
            this.rb_ProgID.Text = "ProgID";
            this.rb_ProgID.UseVisualStyleBackColor = true;
            this.rb_ProgID.CheckedChanged += new System.EventHandler(this.rb_ProgID_CheckedChanged);
            // 
            // txt_ClsId
            // 
            this.txt_ClsId.Enabled = false;
            this.txt_ClsId.Location = new System.Drawing.Point(77, 62);
            this.txt_ClsId.Name = "txt_ClsId";
            this.txt_ClsId.Size = new System.Drawing.Size(332, 20);
            this.txt_ClsId.TabIndex = 9;
            // 
            // txtServerName
            // 
            this.txtServerName.FormattingEnabled = true;
            this.txtServerName.Location = new System.Drawing.Point(77, 39);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(332, 21);
            this.txtServerName.TabIndex = 6;
            this.txtServerName.Text = "RSLinx OPC Server";
            this.txtServerName.TextChanged += new System.EventHandler(this.txtServerName_TextChanged);
            // 
            // rbCLSID
            // 
            this.rbCLSID.AutoSize = true;
            this.rbCLSID.Location = new System.Drawing.Point(15, 62);
            this.rbCLSID.Name = "rbCLSID";
            this.rbCLSID.Size = new System.Drawing.Size(54, 17);
            this.rbCLSID.TabIndex = 8;
            this.rbCLSID.TabStop = true;
            this.rbCLSID.Text = "CLSID";
            this.rbCLSID.UseVisualStyleBackColor = true;
            this.rbCLSID.CheckedChanged += new System.EventHandler(this.rb_ProgID_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "VB Script Files|*.vbs|Batch Files|*.bat|All Files|*.*";
            this.openFileDialog1.Title = "Select the Script File to Call During PID Tuning Value Changes";
            // 
            // OPCFileLocationsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "OPCFileLocationsPanel";
            this.Size = new System.Drawing.Size(512, 415);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gb_UpdateRate)).EndInit();
            this.gb_UpdateRate.ResumeLayout(false);
            this.gb_UpdateRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinUpdateRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
