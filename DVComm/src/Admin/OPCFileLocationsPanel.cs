/*
 * Lets the user edit a DVServerDefinition's OPC connection settings and turns them back into a new
 * definition. LoadFromDefinition copies the definition into the controls, and SaveToDefinition
 * builds a fresh definition from them. The server combo is filled from ProgIDs found in the
 * registry, which GetYokogawaKeys collects into YokogawaServers; GetServerNameCLSID then looks up
 * the CLSID on each text change. The Find button copies the results of frm_OPCServerList into the
 * controls, and the Test button opens frm_OPCTest with a host built by GetHost. Because text
 * changes overwrite the CLSID box, both load and Find must write the CLSID after the server name.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DVComm.Admin
{
    /// <summary>
    /// Settings panel that maps a DVServerDefinition to the controls and back. Each YokogawaServers
    /// entry is a string[] of {ProgID, CLSID}.
    /// </summary>
    public class OPCFileLocationsPanel : TunerCommBase.FileLocationsPanelBase
    {

        #region non-UI variables
        //Xml - begin
        private System.Xml.XmlNode sBody;
        // OPC Servers - begin
        private ArrayList YokogawaServers = new ArrayList();

        #endregion
        #region UI variables
        /// <summary>
        /// Host name, read only when the remote radio is selected; SaveToDefinition, GetHost and
        /// btnSearchOPC_Click ignore it for local host.
        /// </summary>
        private System.Windows.Forms.TextBox txt_ComputerName;
        private Telerik.WinControls.UI.RadGroupBox groupBox3;
        private System.Windows.Forms.TextBox txt_User;
        private System.Windows.Forms.CheckBox chk_UseLogin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_PW;
        private System.Windows.Forms.RadioButton rb_RemoteHost;
        private System.Windows.Forms.RadioButton rb_LocalHost;
        /// <summary>
        /// A combo box, not a text box: its text is the ProgID, and every text change rewrites
        /// txt_ClsId through txtServerName_TextChanged.
        /// </summary>
        private System.Windows.Forms.ComboBox txtServerName;
        private System.Windows.Forms.RadioButton rb_ProgID;
        /// <summary>
        /// Shares rb_ProgID_CheckedChanged with rb_ProgID, so switching modes runs that handler
        /// once for each radio.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCLSID;
        private Telerik.WinControls.UI.RadGroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCustomName;
        private System.Windows.Forms.TextBox txt_CustomName;
        /// <summary>
        /// Disabled by the designer, so a CLSID can only be typed once CLSID mode is selected.
        /// </summary>
        private System.Windows.Forms.TextBox txt_ClsId;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        /// <summary>
        /// Owns toolTip1 and is disposed with the panel in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_Test;
        private System.Windows.Forms.Button btnSearchOPC;
        private Telerik.WinControls.UI.RadGroupBox groupBox5;
        private Telerik.WinControls.UI.RadGroupBox groupBox4;
        private Telerik.WinControls.UI.RadGroupBox gb_UpdateRate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown num_MinUpdateRate;
        #endregion

        /// <summary>
        /// The panel starts with the designer defaults: local host, ProgID mode, friendly name
        /// checked, a 100 ms update rate and login off.
        /// </summary>
        public OPCFileLocationsPanel()
        {
            // Must run first, since every line below uses controls created here.
            InitializeComponent();
            // The designer leaves the login text boxes enabled, so they are disabled here to match
            // the unchecked box.
            chk_UseLogin.Checked = false;
            txt_User.Enabled = false;
            txt_PW.Enabled = false;
        }

        /// <summary>
        /// Each call returns a new definition, so the one passed to LoadFromDefinition is never
        /// modified by saving.
        /// </summary>
        public override  TunerCommBase.ServerConfigurationDefinitionBase SaveToDefinition()
        {
            DVServerDefinition d = new DVServerDefinition();
            // Local host is stored as an empty ComputerName; LoadFromDefinition reads an empty or
            // whitespace-only name back as local host.
            if (rb_LocalHost.Checked)
                d.ComputerName = "";
            else
                d.ComputerName = txt_ComputerName.Text;

            // An unchecked box saves an empty name, which LoadFromDefinition reads back as
            // unchecked, so the state survives a save and reload.
            if (!chkCustomName.Checked)
                d.FriendlyName = "";
            else
                d.FriendlyName = txt_CustomName.Text;

            // With CLSID selected, opc_PROGID keeps whatever value the new definition already
            // holds.
            if (rb_ProgID.Checked)
                d.opc_PROGID = txtServerName.Text;

            // The CLSID text is saved in both modes; after a load it comes from the definition,
            // and after a name change it comes from the registry.
            d.opc_CLSID = txt_ClsId.Text;
            // The control range is 20 to 5000 with no decimal places, so the cast keeps the whole
            // value.
            d.MinimumSampleTime = (int)num_MinUpdateRate.Value;

            // Setting this to false keeps the user and password text, so they come back when the
            // box is checked again.
            d.UseAltLogin = chk_UseLogin.Checked;
            // User and password are saved even when UseAltLogin is false.
            d.OPC_User = txt_User.Text;
            d.OPC_PW = txt_PW.Text;
            
            return d;

        }

        /// <summary>
        /// Fills the controls from a DVServerDefinition; SetOPCServerNames also reads the registry
        /// to list the known servers.
        /// </summary>
        public override void LoadFromDefinition(TunerCommBase.ServerConfigurationDefinitionBase Definition)
        {
            DVServerDefinition d = Definition as DVServerDefinition;
            // Any other definition type, or null, is rejected before a control is changed.
            if (d == null)
                throw new Exception();
            
            txtServerName.Text = "";
            try
            {
                // A null ComputerName throws here, and the catch leaves every later control
                // unchanged.
                rb_LocalHost.Checked = (d.ComputerName.Trim() == "");
                // Unchecking rb_LocalHost does not check rb_RemoteHost, so the second radio is set
                // explicitly, and the line below enables the name box for remote hosts.
                rb_RemoteHost.Checked = !rb_LocalHost.Checked;

                txt_ComputerName.Text = d.ComputerName;
                txt_ComputerName.Enabled = rb_RemoteHost.Checked;

                // A null FriendlyName is not equal to "", so the box is checked and the text box
                // shows empty.
                chkCustomName.Checked = (d.FriendlyName != "");
                txt_CustomName.Enabled = chkCustomName.Checked;
                txt_CustomName.Text = d.FriendlyName;

                // Selecting an item fires TextChanged, which overwrites txt_ClsId, so the stored
                // CLSID must be written after this call.
                SetOPCServerNames(d.opc_PROGID);
                txt_ClsId.Text = d.opc_CLSID;

                chk_UseLogin.Checked = d.UseAltLogin;

                // These lines repeat what chk_UseLogin_CheckedChanged does, because the handler
                // does not run when Checked keeps its value.
                txt_User.Enabled = chk_UseLogin.Checked;
                txt_PW.Enabled = chk_UseLogin.Checked;
                txt_User.Text = d.OPC_User;
                txt_PW.Text = d.OPC_PW;

                // Setting Value outside Minimum..Maximum throws, so the stored time is clamped
                // first. With 20..5000, a stored 10 shows as 20 and 10000 as 5000.
                decimal Val = (decimal)d.MinimumSampleTime;
                if (Val < num_MinUpdateRate.Minimum)
                    Val = num_MinUpdateRate.Minimum;
                if (Val > num_MinUpdateRate.Maximum)
                    Val = num_MinUpdateRate.Maximum;
                num_MinUpdateRate.Value = Val;

                // ProgID mode is chosen unless only a CLSID is present. With both fields empty it
                // also falls back to ProgID.
                if ((txtServerName.Text != "") && (txt_ClsId.Text != ""))
                {
                    rb_ProgID.Checked = true;
                }
                else if ((txtServerName.Text != "") && (txt_ClsId.Text == ""))
                {
                    rb_ProgID.Checked = true;
                }
                else if ((txtServerName.Text == "") && (txt_ClsId.Text != ""))
                {
                    // When this changes the value, the shared handler runs with both radios
                    // unchecked and disables both inputs; checking rbCLSID below runs it again and
                    // enables txt_ClsId.
                    rb_ProgID.Checked = false;
                }
                else
                {
                    rb_ProgID.Checked = true;
                }

                // Setting rb_ProgID to false does not check the other radio, so rbCLSID is set
                // explicitly.
                rbCLSID.Checked = !rb_ProgID.Checked;
            }
            catch
            {
                //Error reading other parameters, so just leave them at their default
            }//	try

        }//	private void LoadFromDefinition()

        /// <summary>
        /// Matches the combo text against either the ProgID or the CLSID. It returns "" when
        /// nothing matches, which clears the CLSID box.
        /// </summary>
        private string GetServerNameCLSID()
        {
            // Entries keep the order of the probe list in GetYokogawaKeys, so the first matching
            // ProgID or CLSID wins.
            for (int i = 0; i < YokogawaServers.Count; i++)
            {
                string[] Server = (string[])YokogawaServers[i];

                // Text that equals a known CLSID returns that same CLSID, so CLSID text typed into
                // the combo also fills the CLSID box.
                if ((txtServerName.Text == Server[0]) || (txtServerName.Text == Server[1]))
                {
                    return Server[1];
                }
            }

            return "";

        }

        /// <summary>
        /// Each call scans the registry again and adds its results to YokogawaServers and to the
        /// combo items, then selects the entry whose ProgID or CLSID equals SettingsName.
        /// </summary>
        private void SetOPCServerNames(string SettingsName)
        {
            GetYokogawaKeys();
            bool found = false;
            for (int i = 0; i < YokogawaServers.Count; i++)
            {
                string[] Server = (string[])YokogawaServers[i];

                // Adding items leaves the combo text unchanged; only setting SelectedItem changes
                // it and fires TextChanged.
                txtServerName.Items.Add(Server[0]);
                if ((Server[0] == SettingsName) || (Server[1] == SettingsName))
                {
                    // Items[i] is the entry just added only while the combo holds exactly the list
                    // entries in the same order.
                    txtServerName.SelectedItem = txtServerName.Items[i];
                    // A stored CLSID that matches an entry makes the combo show that entry's
                    // ProgID, and TextChanged fills txt_ClsId from the registry until the caller
                    // overwrites it.
                    found = true;
                }
            }

            //Server wasn't found - just add the one that was loaded from the definition File... 
            if (!found)
            {
                // The stored name is added and selected even if it is empty. When names repeat,
                // the first match is selected.
                txtServerName.Items.Add(SettingsName);
                // Items are compared by their ToString text against the stored name.
                for (int i = 0; i < txtServerName.Items.Count; i++)
                {
                    if (txtServerName.Items[i].ToString() == SettingsName)
                    {
                        txtServerName.SelectedItem = txtServerName.Items[i];
                        break;
                    }
                }

            }//	if (!found)

        }//	private void SetOPCServerNames(string SettingsName)

        /// <summary>
        /// Keeps the login boxes usable only while alternate credentials are chosen.
        /// </summary>
        private void chk_UseLogin_CheckedChanged(object sender, EventArgs e)
        {
            txt_User.Enabled = chk_UseLogin.Checked;
            txt_PW.Enabled = chk_UseLogin.Checked;
        }

        /// <summary>
        /// Probes a fixed set of ProgIDs under HKEY_CLASSES_ROOT. A ProgID whose CLSID subkey is
        /// missing gives null and is skipped.
        /// </summary>
        private void GetYokogawaKeys()
        {
            // This order decides the order of the combo items and which entry GetServerNameCLSID
            // matches first.
            string[] YokoKeys = { "Yokogawa.CSHIS_OPCDA1", 
                                    "Yokogawa.CS1000_OPCAuto", 
                                    "Yokogawa.CSHIS_OPC",
                                    "Yokogawa.CSHIS_OPCAuto",
                                    "Yokogawa.CSHIS_DCOM",
                                    "Yokogawa.CSHIS_BATCHAuto",
                                    "Yokogawa.CSHIS_BATCH",
                                    "Yokogawa.CSHIS_AE",
                                    "Yokogawa.CS1000_OPC",
                                    "Yokogawa.ExaopcDACS1",
                                    "Yokogawa.ExaopcDACS1.1"
                                };


            try
            {
                for (int i = 0; i < YokoKeys.Length; i++)
                {
                    // HKLM is reassigned to the opened subkey below, so each pass starts again
                    // from the ClassesRoot root.
                    RegistryKey HKLM = Registry.ClassesRoot;
                    try
                    {
                        HKLM = HKLM.OpenSubKey(YokoKeys[i] + @"\CLSID");
                    }
                    catch
                    { 
                    }

                    if (HKLM != null)
                    {
                        // The default value of the CLSID subkey holds the class id. A key without
                        // one throws here, which ends the scan at the outer catch.
                        string[] Data = { YokoKeys[i], HKLM.GetValue("").ToString() };
                        YokogawaServers.Add(Data);
                        // The subkey is closed once its value is copied into the entry.
                        HKLM.Close();
                    }//		if (HKLM != null)
                }//	for (int i = 0; i < YokoKeys.Length; i++)
            }
            catch (Exception e)
            {
                // A failure ends the scan, but entries added before it stay in YokogawaServers.
                MessageBox.Show("ERROR: " + e.ToString());
            }//	try

        }

        private void rb_RemoteHost_CheckedChanged(object sender, EventArgs e)
        {
            // Empty host text is allowed here; SaveToDefinition and GetHost pass it on unchanged.
            txt_ComputerName.Enabled = rb_RemoteHost.Checked;
        }

        private void chkCustomName_CheckedChanged(object sender, EventArgs e)
        {
            // The friendly name text stays when the box is unchecked, but SaveToDefinition saves
            // it as empty.
            txt_CustomName.Enabled = chkCustomName.Checked;
        }

        /// <summary>
        /// Reads both radios, so it gives a consistent result whichever of the two raised the
        /// event.
        /// </summary>
        private void rb_ProgID_CheckedChanged(object sender, EventArgs e)
        {
            txtServerName.Enabled = rb_ProgID.Checked;
            txt_ClsId.Enabled = rbCLSID.Checked;
        }

        /// <summary>
        /// Typing a name recognised from the registry fills in its CLSID.
        /// </summary>
        private void txtServerName_TextChanged(object sender, EventArgs e)
        {
            // When nothing matches, the CLSID box is cleared, so free text in the combo removes
            // any CLSID shown earlier.
            txt_ClsId.Text = GetServerNameCLSID();
        }

        private void btnSearchOPC_Click(object sender, EventArgs e)
        {
            // The browse dialog takes "localhost" for the local machine, and the result is mapped
            // back to the local radio with an empty name.
            string CompName = "localhost";
            if (rb_RemoteHost.Checked)
                CompName = txt_ComputerName.Text;

            string User = "";
            string Pass = "";
            if (chk_UseLogin.Checked)
            {
                User = txt_User.Text; Pass = txt_PW.Text;
            }

            // The dialog is modal, and its results are applied only when UpdateSettings is true; a
            // cancelled search leaves every control as it was.
            frm_OPCServerList f = new frm_OPCServerList(CompName, User, Pass);
            f.ShowDialog();
            if (f.UpdateSettings)
            {
                // A returned "localhost" goes back to the local radio with an empty name, the same
                // form SaveToDefinition stores.
                if (f.myComputerName == "localhost")
                {
                    rb_LocalHost.Checked = true;
                    txt_ComputerName.Text = "";
                }
                else
                {
                    rb_RemoteHost.Checked = true;
                    txt_ComputerName.Text = f.myComputerName;
                }

                // The login box is cleared only when both the user and the password come back
                // empty.
                if ((f.myPW == "") && (f.myUser == ""))
                {
                    chk_UseLogin.Checked = false;
                    txt_User.Text = "";
                    txt_PW.Text = "";
                }
                else
                {
                    chk_UseLogin.Checked = true;
                    txt_User.Text = f.myUser;
                    txt_PW.Text = f.myPW;

                }

                // TextChanged fires here and rewrites txt_ClsId, so the CLSID returned by the
                // dialog must be set after this line.
                txtServerName.Text = txt_CustomName.Text = f.myOPCServerName;
                // This runs the shared radio handler, which enables the combo and disables the
                // CLSID box.
                rb_ProgID.Checked = true;
                txt_ClsId.Text = f.myOPCServerCLSID;
            }
        }

        /// <summary>
        /// An empty HostName means the local machine. Credentials are set only when the login box
        /// is checked.
        /// </summary>
        private OPC.Common.Host GetHost()
        {
            // Builds a host from the current controls, not from the saved definition, so unsaved
            // edits are tested.
            OPC.Common.Host theHost = new OPC.Common.Host();
            if (rb_RemoteHost.Checked)
                theHost.HostName = txt_ComputerName.Text;
            else
                theHost.HostName = "";

            // When login is off, UserName and Password keep the values the new Host starts with.
            if (chk_UseLogin.Checked)
            {
                theHost.UserName = txt_User.Text;
                theHost.Password = txt_PW.Text;
            }

            return theHost;
        }

        /// <summary>
        /// Tests the settings as they are shown in the controls, using the identifier of the
        /// selected mode.
        /// </summary>
        private void btn_Test_Click(object sender, EventArgs e)
        {
            OPC.Common.Host theHost = GetHost();

            // Only the identifier of the selected mode is passed; the other argument is empty.
            if (rb_ProgID.Checked)
            {
                // The dialog is modal, so the panel cannot be edited during the test.
                frm_OPCTest f = new frm_OPCTest(GetHost(), txtServerName.Text, "");
                f.ShowDialog();
            }
            else 
            {
                frm_OPCTest f = new frm_OPCTest(GetHost(), "", txt_ClsId.Text);
                f.ShowDialog();
            }

            

        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds toolTip1, before the base class
            // disposes the child controls.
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
