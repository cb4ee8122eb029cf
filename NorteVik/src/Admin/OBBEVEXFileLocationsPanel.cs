/*
 * Lets a user set up an OPC connection (host, server identity by ProgID or CLSID, alternative
 * credentials, an OpMark number and an optional after-download notification) and copies those
 * choices to and from a server definition object. LoadFromDefinition fills the controls, first
 * filling the server combo from registry lookups of a fixed ProgID list. SaveToDefinition reads
 * the controls back, checking the OpMark number and resetting blank notification choices before it
 * stores them. Event handlers keep enabled and visible states in step with the check boxes, radio
 * buttons and notification combo, and editing the server name looks up its CLSID in the shared
 * server list. That list is filled only during a load, so name edits resolve to a CLSID only after
 * LoadFromDefinition has run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.IO;
using TunerCommBase;


namespace NorteVik.Admin
{
    /// <summary>
    /// Maps the panel's controls to and from a OBBEVEXServerDefinition. Empty strings stand for "not
    /// set": an empty ComputerName means the local host, and an empty FriendlyName means no
    /// friendly name.
    /// </summary>
    public class OBBEVEXFileLocationsPanel : TunerCommBase.FileLocationsPanelBase
    {
       
        #region Global Variables

        // holds the opc server names
        private ArrayList YokogawaServers = new ArrayList();

       #endregion Global Variables

        //***********************************************************


        /// <summary>
        /// Constructor
        /// </summary>
        public OBBEVEXFileLocationsPanel()
        {
            // Every control is created here, so this call must come before any of the lines below
            // touch them.
            InitializeComponent();
            // The designer leaves this box unchecked, so setting it to false changes nothing and
            // raises no CheckedChanged; that is why the two credential boxes are disabled by hand
            // on the next lines.
            chk_UseLogin.Checked = false;
            txt_User.Enabled = false;
            txt_PW.Enabled = false;


            // Selecting an index raises SelectedIndexChanged, which hides the tag and script
            // controls that the designer leaves visible. The designer fills three items, so the
            // guard only matters if they are removed.
            if (cb_WriteAlarmType.Items.Count > 0)
                cb_WriteAlarmType.SelectedIndex = 0;

          }

    
        /// <summary>
        /// The combo indices follow the designer item order: 0 None, 1 OPC tag, 2 script. A tag or
        /// path that is blank after trimming, so whitespace only, resets the choice to None and
        /// tells the user.
        /// </summary>
        private void CheckandFixOptions()
        {
            if (cb_WriteAlarmType.SelectedIndex == 0)
            {
                // nothing
            }
            else if (cb_WriteAlarmType.SelectedIndex == 1)
            {
                if (txtWriteBlock.Text.Trim() == "")
                {
                    MessageBox.Show("The OPC Tag Block was left blank, therefore the Implement Notification Method will be set to None", "Implement Notification Method - Error");
                    // Changing the index runs the SelectedIndexChanged handler, which hides the
                    // tag row so the panel matches the reset choice.
                    cb_WriteAlarmType.SelectedIndex = 0;
                }
            }
            else
            {
                if (txtScriptPath.Text.Trim() == "")
                {
                    MessageBox.Show("The Script File Location was left blank, therefore the Implement Notification Method will be set to None", "Implement Notification Method - Error");
                    // The reset hides the script path, arguments and Browse button again through
                    // the same handler.
                    cb_WriteAlarmType.SelectedIndex = 0;
                }
               
            }

        }


        public override ServerConfigurationDefinitionBase SaveToDefinition()
        {
            // A fresh definition is built on every save, so notification fields for modes that are
            // not chosen are left as the new object sets them.
            OBBEVEXServerDefinition theDefinition = new OBBEVEXServerDefinition();

            //set the def from the controls
            theDefinition.ComputerName = rb_LocalHost.Checked ? "" : txt_ComputerName.Text;
            // If the box is checked but the name is empty, "" is saved, and the next load leaves
            // the box unchecked because it tests for a non-empty name.
            theDefinition.FriendlyName = chkCustomName.Checked ? txt_CustomName.Text : "";
            // The ProgID is stored only in ProgID mode. The CLSID box is always saved, whichever
            // mode is chosen.
            theDefinition.opc_PROGID = rb_ProgID.Checked ? txtServerName.Text : "";
            theDefinition.opc_CLSID = txt_ClsId.Text;
            theDefinition.UseAltLogin = chk_UseLogin.Checked;
            // User and password are saved even when alternative credentials are off, so a reload
            // restores the typed text in disabled boxes.
            theDefinition.OPC_User = txt_User.Text;
            theDefinition.OPC_PW = txt_PW.Text;
                      
            // Empty or non-numeric text is refused and the default (13, as in the designer) saved.
            int opMark;
            // The default integer style accepts surrounding spaces and a sign, so " 7 " gives 7
            // and "-3" gives -3, while "1.5" or a value beyond Int32.MaxValue fails and falls
            // back.
            if (!int.TryParse(txtOpMark.Text, out opMark))
            {
                MessageBox.Show("The OpMark Number was not a whole number, therefore it will be set to " + OBBEVEXServerDefinition.DefaultOpMarkNumber, "OpMark Number - Error");
                opMark = OBBEVEXServerDefinition.DefaultOpMarkNumber;
            }
            theDefinition.OpMarkNumber = opMark;

            // Only the chosen notification is saved, after a blank choice has been reset to None.
            CheckandFixOptions();
            // The index is read after the check on purpose, because a blank tag or path has by
            // then turned the choice into 0 and nothing is stored.
            if (cb_WriteAlarmType.SelectedIndex == 1)
                theDefinition.OPCWriteToBlock = txtWriteBlock.Text;
            else if (cb_WriteAlarmType.SelectedIndex == 2)
            {
                theDefinition.ScriptPath = txtScriptPath.Text;
                theDefinition.ScriptArguments = txtScriptArgs.Text;
            }

            return theDefinition;
        }

        public override void LoadFromDefinition(ServerConfigurationDefinitionBase Definition)
        {
            OBBEVEXServerDefinition theDefinition = Definition as OBBEVEXServerDefinition;

            //got to load the control from the fields we have from the def

            txtServerName.Text = "";

            // An empty computer name selects the local host; any other value, even spaces, selects
            // the remote host.
            rb_LocalHost.Checked = theDefinition.ComputerName == "";
            // Setting the local button to false does not check its sibling, so the remote button
            // is set explicitly to keep one of the pair selected.
            rb_RemoteHost.Checked = !rb_LocalHost.Checked;
            txt_ComputerName.Text = theDefinition.ComputerName;
            // Set directly because the remote button's CheckedChanged handler runs only when its
            // state actually changes.
            txt_ComputerName.Enabled = rb_RemoteHost.Checked;

            // The number is written back as plain digits, so an OpMark that was saved round-trips
            // unchanged.
            txtOpMark.Text = theDefinition.OpMarkNumber.ToString();
            txtWriteBlock.Text = theDefinition.OPCWriteToBlock;
            txtScriptPath.Text = theDefinition.ScriptPath;
            txtScriptArgs.Text = theDefinition.ScriptArguments;

            // A stored friendly name turns the box on; an empty one turns it off and disables the
            // name box on the next line.
            chkCustomName.Checked = theDefinition.FriendlyName != "";
            txt_CustomName.Enabled = chkCustomName.Checked;
            txt_CustomName.Text = theDefinition.FriendlyName;

            // Selecting an item changes the combo text, which runs the CLSID lookup handler and
            // overwrites the CLSID box, so the stored CLSID has to be written after this call.
            SetOPCServerNames(theDefinition.opc_PROGID);
            txt_ClsId.Text = theDefinition.opc_CLSID;

            if (theDefinition.UseAltLogin == true)
                chk_UseLogin.Checked = true;
            else
                chk_UseLogin.Checked = false;

            // The enabled state is set here directly because the login box's handler runs only
            // when Checked actually changes.
            txt_User.Enabled = chk_UseLogin.Checked;
            txt_PW.Enabled = chk_UseLogin.Checked;
            txt_User.Text = theDefinition.OPC_User;
            txt_PW.Text = theDefinition.OPC_PW;

            // ProgID mode is chosen unless only a CLSID is stored; for example, an empty ProgID
            // with a CLSID gives CLSID mode, and both empty gives ProgID mode.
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
                rb_ProgID.Checked = false;
            }
            else
            {
                rb_ProgID.Checked = true;
            }
            
            // Setting a radio button's Checked to false never checks its sibling, so the CLSID
            // button has to be set explicitly to keep exactly one of the pair selected.
            rbCLSID.Checked = !rb_ProgID.Checked;

            // The notification mode is inferred from which box holds text. A tag with no script
            // path gives 1, a script path with no tag gives 2, and both filled or both empty give
            // 0 (None).
            if (txtWriteBlock.Text != "" && txtScriptPath.Text == "")
            {
                // Setting the index runs the visibility handler, which shows only the tag row for
                // mode 1 and the script controls for mode 2.
                cb_WriteAlarmType.SelectedIndex = 1;
            }
            else if (txtWriteBlock.Text == "" && txtScriptPath.Text != "")
            {
                cb_WriteAlarmType.SelectedIndex = 2;
            }
            else
            {
                cb_WriteAlarmType.SelectedIndex = 0;
            }
               
        }

        // return servername clsid of currently selected server name
        private string GetServerNameCLSID()
        {
            for (int i = 0; i < YokogawaServers.Count; i++)
            {
                // Each entry is a two-element array of ProgID and CLSID, filled by
                // GetYokogawaKeys.
                string[] temp = (string[])YokogawaServers[i]; //temp[0] = opc server name, temp[1] = clsid

                // Text that matches either the ProgID or the CLSID resolves. When nothing matches,
                // an empty string is returned.
                if (txtServerName.Text == temp[0] || txtServerName.Text == temp[1])
                {
                    // The first list entry that matches wins, and the CLSID is returned even when
                    // the text matched it directly.
                    return temp[1];
                }
            }

            return "";
        }


        /// <summary>
        /// Fills the server combo from the registry lookup and selects the entry whose ProgID or
        /// CLSID equals the stored setting, adding the setting as an extra item if nothing matches.
        /// </summary>
        private void SetOPCServerNames(string SettingsName)
        {
            //add the opc server names to the combo box and make the settings is selected
            GetYokogawaKeys();

            bool MatchFound = false;

            // Each registered pair adds its ProgID to the combo, in the order of the fixed request
            // list.
            for (int i = 0; i < YokogawaServers.Count; i++)
            {
                string[] temp = (string[])YokogawaServers[i]; //temp[0] = opc server name, temp[1] = clsid

                txtServerName.Items.Add(temp[0]);

                // A stored setting may hold either the ProgID or the CLSID, so both are compared.
                if (temp[0] == SettingsName || temp[1] == SettingsName)
                {
                    txtServerName.SelectedItem = txtServerName.Items[i];
                    MatchFound = true;

                }

            }

            // if nothing found, then custom opc server name
            if (!MatchFound)
            {
                // A name that is not registered is still added and selected, so a custom ProgID
                // survives a reload. An empty name selects an empty item.
                txtServerName.Items.Add(SettingsName);
                // The search returns at the first item whose text equals the setting, so an
                // earlier item with the same text is picked over the one just added.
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
        /// Credential boxes are editable only while the alternative login box is checked.
        /// </summary>
        private void chk_UseLogin_CheckedChanged(object sender, EventArgs e)
        {
            txt_User.Enabled = chk_UseLogin.Checked;
            txt_PW.Enabled = chk_UseLogin.Checked;
        }


        /// <summary>
        /// Only names registered under HKEY_CLASSES_ROOT with a CLSID subkey are collected. Each
        /// one adds a ProgID and CLSID pair to YokogawaServers.
        /// </summary>
        private void GetYokogawaKeys()
        {
            //look up the registered server names in the registry
            string[] Requests = new string[] {
                        "Yokogawa.CSHIS_OPCDA1", "Yokogawa.CS1000_OPCAuto",
                        "Yokogawa.CSHIS_OPC", "Yokogawa.CSHIS_OPCAuto",
                       "Yokogawa.CSHIS_DCOM",
						"Yokogawa.CSHIS_BATCHAuto", "Yokogawa.CSHIS_BATCH",
                        "Yokogawa.CSHIS_AE",
                        "Yokogawa.CS1000_OPC",
                        "Yokogawa.ExaopcDACS1", "Yokogawa.ExaopcDACS1.1" };

            try
            {

                // Each name is looked up on its own, so one unregistered name does not stop the
                // others from being found.
                for (int i = 0; i < Requests.Length; i++)
                {
                    // The root key is fetched again on each pass because tmpKey is reassigned to
                    // the subkey below.
                    Microsoft.Win32.RegistryKey tmpKey = Microsoft.Win32.Registry.ClassesRoot;

                    try
                    {
                        // The path looks like "<ProgID>\CLSID" under HKEY_CLASSES_ROOT; an
                        // exception from the open is swallowed here.
                        tmpKey = tmpKey.OpenSubKey(Requests[i] + "\\CLSID");
                    }
                    catch
                    {
                    }


                    // OpenSubKey returns null when the name is not registered, so unregistered
                    // names are skipped.
                    if (tmpKey != null)
                    {
                        // The CLSID is the default (unnamed) value of the subkey. If that value is
                        // absent, ToString throws, and the outer catch then reports it and stops
                        // the loop.
                        string[] newOpcServer = new string[] { Requests[i], (string)tmpKey.GetValue("").ToString() };
                        YokogawaServers.Add(newOpcServer);
                        // Closing the subkey releases its registry handle once its value has been
                        // copied into the pair.
                        tmpKey.Close();
                    }
                }


            }
            catch (Exception ex)
            {

                // Entries added before the failure stay in the list.
                MessageBox.Show("ERROR: " + ex.ToString());

            }
        }

      
        /// <summary>
        /// Also runs when the local button is checked, because unchecking the remote button raises
        /// its CheckedChanged too.
        /// </summary>
        private void rb_RemoteHost_CheckedChanged(object sender, EventArgs e)
        {
            txt_ComputerName.Enabled = rb_RemoteHost.Checked;

        }

        /// <summary>
        /// The friendly name box is editable only while its check box is checked.
        /// </summary>
        private void chkCustomName_CheckedChanged(object sender, EventArgs e)
        {
            txt_CustomName.Enabled = chkCustomName.Checked;
        }

        /// <summary>
        /// Both radio buttons are wired to this handler, so whichever one changes, the ProgID and
        /// CLSID boxes are enabled to match the pair.
        /// </summary>
        private void rb_ProgID_CheckedChanged(object sender, EventArgs e)
        {
            txtServerName.Enabled = rb_ProgID.Checked;
            txt_ClsId.Enabled = rbCLSID.Checked;
        }

        private void txtServerName_TextChanged(object sender, EventArgs e)
        {
            // Each edit of the server name replaces the CLSID box, and an unknown name clears it
            // to an empty string.
            txt_ClsId.Text = GetServerNameCLSID();
        }

        private void cb_WriteAlarmType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both notification modes share one row. The tag label takes the script label's spot,
            // and the tag box sits 4 px to its right and 1 px higher. With the designer sizes,
            // (4,49) and width 92 put the box at Left 100, Top 48.
            lblWriteBlock.Location = lblScriptPath.Location;
            txtWriteBlock.Left = lblWriteBlock.Left + lblWriteBlock.Width + 4;
            txtWriteBlock.Top = lblWriteBlock.Top - 1;

            
            // Index 0 hides every notification control; any index other than 0 or 1 falls to the
            // last branch and shows the script controls.
            if (cb_WriteAlarmType.SelectedIndex == 0)
            {
                lblWriteBlock.Visible = false;
                txtWriteBlock.Visible = false;
                txtScriptPath.Visible = false;
                txtScriptArgs.Visible = false;
                lblScriptPath.Visible = false;
                lblScriptArg.Visible = false;
                btnBrowse.Visible = false;
            }
            else if (cb_WriteAlarmType.SelectedIndex == 1)
            {
                // Tag mode shows only the tag label and box, which the lines above have moved onto
                // the script row.
                lblWriteBlock.Visible = true;
                txtWriteBlock.Visible = true;
                txtScriptPath.Visible = false;
                txtScriptArgs.Visible = false;
                lblScriptPath.Visible = false;
                lblScriptArg.Visible = false;
                btnBrowse.Visible = false;
            }
            else
            {
                // Script mode shows the path, argument and Browse controls and hides the tag row.
                txtWriteBlock.Visible = false;
                lblWriteBlock.Visible = false;
                txtScriptPath.Visible = true;
                txtScriptArgs.Visible = true;
                lblScriptPath.Visible = true;
                lblScriptArg.Visible = true;
                btnBrowse.Visible = true;

            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            DialogResult dResult;
            // The dialog is modal, and a cancel leaves the current script path as it is.
            dResult = openFileDialog1.ShowDialog();
            if (dResult == DialogResult.OK)
            { txtScriptPath.Text = openFileDialog1.FileName; }
        }


        //show list of available servers on the computer
        private void btnSearchOPC_Click(object sender, EventArgs e)
        {
            // The server list form is given "localhost" for the local machine, whereas GetHost
            // uses an empty host name.
            string ComputerName = "localhost";
            // A remote host passes the typed name, even if it is empty.
            if (rb_RemoteHost.Checked == true)
                ComputerName = txt_ComputerName.Text;

            string theUser = "";
            string thePW = "";

            // Credentials are sent to the server list form only while the login box is checked;
            // otherwise both stay empty.
            if (chk_UseLogin.Checked == true)
            {
                theUser = txt_User.Text;
                thePW = txt_PW.Text;

            }

            // The form is shown modally, and its results are read only if it sets UpdateSettings.
            frm_OPCServerList frmOPCServers = new frm_OPCServerList(ComputerName, theUser, thePW);
            frmOPCServers.ShowDialog();
            if (frmOPCServers.UpdateSettings == true)
            {
                // The form reports the local machine as "localhost", which is stored here as the
                // local host radio button with an empty computer name.
                if (frmOPCServers.myComputerName == "localhost")
                {
                    // Checking the local button unchecks the remote one, whose handler then
                    // disables the computer name box.
                    rb_LocalHost.Checked = true;
                    txt_ComputerName.Text = "";

                }
                else
                {
                    rb_RemoteHost.Checked = true;
                    txt_ComputerName.Text = frmOPCServers.myComputerName;
                }

                // Only a result with both user and password empty turns alternative credentials
                // off.
                if (frmOPCServers.myPW == "" && frmOPCServers.myUser == "")
                {
                    chk_UseLogin.Checked = false;
                    txt_User.Text = "";
                    txt_PW.Text = "";
                }
                else
                {
                    // Checking the box enables the user and password boxes through its handler
                    // before they are filled.
                    chk_UseLogin.Checked = true;
                    txt_User.Text = frmOPCServers.myUser;
                    txt_PW.Text = frmOPCServers.myPW;
                }

                //set the opc server names
                txtServerName.Text = txt_CustomName.Text = frmOPCServers.myOPCServerName;
                // The line above also copies the server name into the friendly name box, and
                // changing the combo text runs the CLSID lookup, so the form's CLSID is written
                // next to replace whatever the lookup found.
                rb_ProgID.Checked = true;
                txt_ClsId.Text = frmOPCServers.myOPCServerCLSID;

            }



        }

        /// <summary>
        /// Builds a connection Host from the host and credential controls; a new object is made on
        /// each call.
        /// </summary>
        private global::OPC.Common.Host GetHost()
        {
            global::OPC.Common.Host myHost = new global::OPC.Common.Host();

            // if the remote host is not selected, then the computerhost is the local machine
            if (rb_RemoteHost.Checked == true)
            {
                // An empty HostName is what this method passes for the local machine.
                myHost.HostName = txt_ComputerName.Text;
            }
            else
                myHost.HostName = "";


            // When the login box is unchecked, UserName and Password are left at the Host defaults
            // rather than set to the typed values.
            if (chk_UseLogin.Checked == true)
            {
                // The typed values are copied as they are, with no trimming.
                myHost.UserName = txt_User.Text;
                myHost.Password = txt_PW.Text;
            }

            return myHost;

        }


        private void btn_Test_Click(object sender, EventArgs e)
        {

            global::OPC.Common.Host myHost = GetHost();


            // Each branch builds its own Host from the current controls and shows the test form
            // modally.
            if (rb_ProgID.Checked == true)
            {
                // Only one identity is passed, depending on the mode. The other argument is an
                // empty string.
                frm_OPCTest frmTest = new frm_OPCTest(GetHost(), txtServerName.Text, "");
                frmTest.ShowDialog();


            }
            else
            {
                frm_OPCTest frmTest = new frm_OPCTest(GetHost(), "", txt_ClsId.Text);
                frmTest.ShowDialog();
            }


        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The ToolTip was created with this container, so disposing the container also
            // disposes the ToolTip.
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
            this.txtOpMark = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtWriteBlock = new System.Windows.Forms.TextBox();
            this.txtScriptPath = new System.Windows.Forms.TextBox();
            this.txtScriptArgs = new System.Windows.Forms.TextBox();
            this.lblWriteBlock = new System.Windows.Forms.Label();
            this.cb_WriteAlarmType = new System.Windows.Forms.ComboBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblScriptArg = new System.Windows.Forms.Label();
            this.lblScriptPath = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.groupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.txt_User = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chk_UseLogin = new System.Windows.Forms.CheckBox();
            this.txt_PW = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.rb_LocalHost = new System.Windows.Forms.RadioButton();
            this.rb_RemoteHost = new System.Windows.Forms.RadioButton();
            this.txt_ComputerName = new System.Windows.Forms.TextBox();
            this.btn_Test = new System.Windows.Forms.Button();
            this.groupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.btnSearchOPC = new System.Windows.Forms.Button();
            this.chkCustomName = new System.Windows.Forms.CheckBox();
            this.txt_CustomName = new System.Windows.Forms.TextBox();
            this.rb_ProgID = new System.Windows.Forms.RadioButton();
            this.txt_ClsId = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.ComboBox();
            this.rbCLSID = new System.Windows.Forms.RadioButton();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
            this.radGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtOpMark
            // 
            this.txtOpMark.Location = new System.Drawing.Point(153, 221);
            this.txtOpMark.Name = "txtOpMark";
            this.txtOpMark.Size = new System.Drawing.Size(58, 20);
            this.txtOpMark.TabIndex = 4;
            this.txtOpMark.Text = "13";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 224);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(137, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "csTUNER OpMark Number";
            // 
            // txtWriteBlock
            // 
            this.txtWriteBlock.Location = new System.Drawing.Point(274, 21);
            this.txtWriteBlock.Name = "txtWriteBlock";
            this.txtWriteBlock.Size = new System.Drawing.Size(191, 20);
            this.txtWriteBlock.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtWriteBlock, "After the tuning parameters are downloaded to the control system, the loop id (ie:" +
        " FC111) will be written to this tag.");
            // 
            // txtScriptPath
            // 
            this.txtScriptPath.Location = new System.Drawing.Point(116, 47);
            this.txtScriptPath.Name = "txtScriptPath";
            this.txtScriptPath.Size = new System.Drawing.Size(277, 20);
            this.txtScriptPath.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtScriptPath, "After the tuning parameters are downloaded to the control system, the loop id (ie:" +
        " FC111) will be written to this tag.");
            // 
            // txtScriptArgs
            // 
            this.txtScriptArgs.Location = new System.Drawing.Point(6, 89);
            this.txtScriptArgs.Name = "txtScriptArgs";
            this.txtScriptArgs.Size = new System.Drawing.Size(459, 20);
            this.txtScriptArgs.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtScriptArgs, "Make sure to include quotes \"\" around your script argument");
            // 
            // lblWriteBlock
            // 
            this.lblWriteBlock.AutoSize = true;
            this.lblWriteBlock.Location = new System.Drawing.Point(176, 24);
            this.lblWriteBlock.Name = "lblWriteBlock";
            this.lblWriteBlock.Size = new System.Drawing.Size(92, 13);
            this.lblWriteBlock.TabIndex = 11;
            this.lblWriteBlock.Text = "Specify OPC Tag:";
            // 
            // cb_WriteAlarmType
            // 
            this.cb_WriteAlarmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_WriteAlarmType.FormattingEnabled = true;
            this.cb_WriteAlarmType.Items.AddRange(new object[] {
            "None",
            "Write BlockID to An OPC Tag",
            "Launch a Script File with an Optional Argument"});
            this.cb_WriteAlarmType.Location = new System.Drawing.Point(7, 20);
            this.cb_WriteAlarmType.Name = "cb_WriteAlarmType";
            this.cb_WriteAlarmType.Size = new System.Drawing.Size(173, 21);
            this.cb_WriteAlarmType.TabIndex = 0;
            this.cb_WriteAlarmType.SelectedIndexChanged += new System.EventHandler(this.cb_WriteAlarmType_SelectedIndexChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(399, 44);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(66, 24);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblScriptArg
            // 
            this.lblScriptArg.AutoSize = true;
            this.lblScriptArg.Location = new System.Drawing.Point(3, 69);
            this.lblScriptArg.Name = "lblScriptArg";
            this.lblScriptArg.Size = new System.Drawing.Size(296, 13);
            this.lblScriptArg.TabIndex = 15;
            this.lblScriptArg.Text = "Script Text Argument (%t is Loop ID, %u is the Username)";
            // 
            // lblScriptPath
            // 
            this.lblScriptPath.AutoSize = true;
            this.lblScriptPath.Location = new System.Drawing.Point(4, 49);
            this.lblScriptPath.Name = "lblScriptPath";
            this.lblScriptPath.Size = new System.Drawing.Size(114, 13);
            this.lblScriptPath.TabIndex = 13;
            this.lblScriptPath.Text = "Write Script File Path";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "VB Script Files|*.vbs|Batch Files|*.bat|All Files|*.*";
            this.openFileDialog1.Title = "Select the Script File to Call During PID Tuning Value Changes";
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox3.Controls.Add(this.txtOpMark);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btn_Test);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.HeaderText = "OPC Connection Information";
            this.groupBox3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.groupBox3.Location = new System.Drawing.Point(3, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(472, 253);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "OPC Connection Information";
            // 
            // groupBox5
            // 
            this.groupBox5.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.groupBox5.Controls.Add(this.txt_User);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.chk_UseLogin);
            this.groupBox5.Controls.Add(this.txt_PW);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.HeaderText = "Credentials";
            this.groupBox5.Location = new System.Drawing.Point(281, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(184, 93);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Credentials";
            // 
            // txt_User
            // 
            this.txt_User.Location = new System.Drawing.Point(76, 41);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(98, 20);
            this.txt_User.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Username";
            // 
            // chk_UseLogin
            // 
            this.chk_UseLogin.AutoSize = true;
            this.chk_UseLogin.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_UseLogin.Location = new System.Drawing.Point(10, 19);
            this.chk_UseLogin.Name = "chk_UseLogin";
            this.chk_UseLogin.Size = new System.Drawing.Size(164, 17);
            this.chk_UseLogin.TabIndex = 11;
            this.chk_UseLogin.Text = "Use Alternative Credentials";
            this.chk_UseLogin.UseVisualStyleBackColor = true;
            this.chk_UseLogin.CheckedChanged += new System.EventHandler(this.chk_UseLogin_CheckedChanged);
            // 
            // txt_PW
            // 
            this.txt_PW.Location = new System.Drawing.Point(76, 66);
            this.txt_PW.Name = "txt_PW";
            this.txt_PW.Size = new System.Drawing.Size(98, 20);
            this.txt_PW.TabIndex = 13;
            this.txt_PW.UseSystemPasswordChar = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Password";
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
            this.groupBox4.Size = new System.Drawing.Size(265, 93);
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
            // txt_ComputerName
            // 
            this.txt_ComputerName.Enabled = false;
            this.txt_ComputerName.Location = new System.Drawing.Point(120, 56);
            this.txt_ComputerName.Name = "txt_ComputerName";
            this.txt_ComputerName.Size = new System.Drawing.Size(132, 20);
            this.txt_ComputerName.TabIndex = 2;
            // 
            // btn_Test
            // 
            this.btn_Test.Location = new System.Drawing.Point(309, 214);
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
            this.groupBox1.Size = new System.Drawing.Size(460, 90);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "OPC Server";
            // 
            // btnSearchOPC
            // 
            this.btnSearchOPC.Location = new System.Drawing.Point(398, 40);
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
            this.txt_CustomName.Location = new System.Drawing.Point(142, 14);
            this.txt_CustomName.Name = "txt_CustomName";
            this.txt_CustomName.Size = new System.Drawing.Size(308, 20);
            this.txt_CustomName.TabIndex = 4;
            this.txt_CustomName.Text = "HIS OPC Server";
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
            this.txt_ClsId.Location = new System.Drawing.Point(81, 62);
            this.txt_ClsId.Name = "txt_ClsId";
            this.txt_ClsId.Size = new System.Drawing.Size(314, 20);
            this.txt_ClsId.TabIndex = 9;
            this.txt_ClsId.Text = "{E6C32641-F1CF-11d0-B0E4-080009CCD384}";
            // 
            // txtServerName
            // 
            this.txtServerName.FormattingEnabled = true;
            this.txtServerName.Location = new System.Drawing.Point(81, 39);
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.Size = new System.Drawing.Size(314, 21);
            this.txtServerName.TabIndex = 6;
            this.txtServerName.Text = "Yokogawa.CSHIS_OPCDA1";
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
            // radGroupBox1
            // 
            this.radGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox1.Controls.Add(this.cb_WriteAlarmType);
            this.radGroupBox1.Controls.Add(this.btnBrowse);
            this.radGroupBox1.Controls.Add(this.lblWriteBlock);
            this.radGroupBox1.Controls.Add(this.txtScriptArgs);
            this.radGroupBox1.Controls.Add(this.txtWriteBlock);
            this.radGroupBox1.Controls.Add(this.lblScriptArg);
            this.radGroupBox1.Controls.Add(this.lblScriptPath);
            this.radGroupBox1.Controls.Add(this.txtScriptPath);
            this.radGroupBox1.HeaderText = "Write Event Warning Alarm";
            this.radGroupBox1.Location = new System.Drawing.Point(3, 258);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new System.Drawing.Size(472, 118);
            this.radGroupBox1.TabIndex = 17;
            this.radGroupBox1.TabStop = false;
            this.radGroupBox1.Text = "Write Event Warning Alarm";
            // 
            // OBBEVEXFileLocationsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.radGroupBox1);
            this.Controls.Add(this.groupBox3);
            this.Name = "OBBEVEXFileLocationsPanel";
            this.Size = new System.Drawing.Size(490, 387);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox5)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
            this.radGroupBox1.ResumeLayout(false);
            this.radGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Created with the components container and holds the hover text for the tag, script path
        /// and argument boxes.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Starts as "13" from the designer and is parsed as an integer on save.
        /// </summary>
        private System.Windows.Forms.TextBox txtOpMark;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Saved as the OPC tag only when notification mode 1 is chosen.
        /// </summary>
        private System.Windows.Forms.TextBox txtWriteBlock;
        private System.Windows.Forms.Label lblWriteBlock;
        /// <summary>
        /// Saved only in script mode, and filled either by typing or by the Browse dialog.
        /// </summary>
        private System.Windows.Forms.TextBox txtScriptPath;
        private System.Windows.Forms.Label lblScriptPath;
        /// <summary>
        /// Saved together with the script path, and only in script mode.
        /// </summary>
        private System.Windows.Forms.TextBox txtScriptArgs;
        private System.Windows.Forms.Label lblScriptArg;
        private System.Windows.Forms.Button btnBrowse;
        /// <summary>
        /// The filter offers .vbs, .bat or all files; the chosen file's full path goes into the
        /// script path box.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// A drop-down list, so only the three designer items can be picked; code relies on their
        /// order as indices 0 to 2.
        /// </summary>
        private System.Windows.Forms.ComboBox cb_WriteAlarmType;
        private Telerik.WinControls.UI.RadGroupBox groupBox3;
        private Telerik.WinControls.UI.RadGroupBox groupBox5;
        private System.Windows.Forms.TextBox txt_User;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Unchecked at start; its state decides whether user and password go to GetHost and the
        /// server list form.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_UseLogin;
        private System.Windows.Forms.TextBox txt_PW;
        private System.Windows.Forms.Label label4;
        private Telerik.WinControls.UI.RadGroupBox groupBox4;
        /// <summary>
        /// The local and remote buttons share one group box, so checking one by a click unchecks
        /// the other.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_LocalHost;
        private System.Windows.Forms.RadioButton rb_RemoteHost;
        /// <summary>
        /// Starts disabled to match the local host button, which the designer checks by default.
        /// </summary>
        private System.Windows.Forms.TextBox txt_ComputerName;
        private System.Windows.Forms.Button btn_Test;
        private Telerik.WinControls.UI.RadGroupBox groupBox1;
        private System.Windows.Forms.Button btnSearchOPC;
        private System.Windows.Forms.CheckBox chkCustomName;
        private System.Windows.Forms.TextBox txt_CustomName;
        /// <summary>
        /// Checked by the designer, so ProgID mode is the default before any load.
        /// </summary>
        private System.Windows.Forms.RadioButton rb_ProgID;
        /// <summary>
        /// Starts disabled because ProgID mode is the default; it becomes editable only in CLSID
        /// mode.
        /// </summary>
        private System.Windows.Forms.TextBox txt_ClsId;
        /// <summary>
        /// Despite its prefix this is an editable ComboBox: the registry lookup fills its items and
        /// its TextChanged handler refreshes the CLSID box.
        /// </summary>
        private System.Windows.Forms.ComboBox txtServerName;
        /// <summary>
        /// Shares the ProgID button's CheckedChanged handler, so either button's change updates
        /// both identity boxes.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCLSID;
        /// <summary>
        /// Holds the notification combo together with the tag and script controls that its handler
        /// shows or hides.
        /// </summary>
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;

        #endregion

    }
}
