/*
 * Edits the access settings held in an XML document: basic-authentication users, each with a
 * PID-interaction flag and a password, full-access and read-only group names, and which
 * authentication type applies. The Settings property must be assigned before ReadFromSettings
 * fills the controls from the Users, Groups and AuthenticationType nodes, or before
 * WriteToSettings rebuilds those nodes from the controls. Nodes that don't exist yet are created
 * under the EncryptMe element found when Settings was set. User entries are stored as hex text
 * made by Encrypt and read back through Decrypt, and the two radio buttons switch which group box
 * can be edited.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using PCMConfigurationTool;
using TunerCommBase;

namespace AdminToolBase
{
    public partial class UsersPanel : UserControl, IXML
    {
        private XmlDocument settings;
        /// <summary>
        /// First EncryptMe element of the current document; WriteToSettings appends any missing
        /// Users, Groups or AuthenticationType node here.
        /// </summary>
        private XmlNode encrypt;
        private MFGInfo _info;
        private GlobalInfo ab;
        public GlobalInfo SharedInfo
        {
            get { return ab; }
            set { ab = value; }
        }

        /// <summary>
        /// One dialog instance is reused for every add and reset, so each caller seeds it through
        /// SetPassword or ResetPassword before ShowDialog.
        /// </summary>
        private frm_UserNamePassword UserNameEntryForm = new frm_UserNamePassword();

        public UsersPanel()
        {
            InitializeComponent();
            // Column 2 still holds each user's password in hex form so WriteToSettings can save
            // it; a width of zero only keeps it off screen.
            lv_UserList.Columns[2].Width = 0;      //Hide the password list
        }

        public XmlDocument Settings
        {
            get { return settings; }
            set
            {
                settings = value;
                // Clearing the document also clears encrypt, so the two never point into different
                // documents.
                if (settings == null) encrypt = null;
                else encrypt = settings.GetElementsByTagName("EncryptMe")[0];
            }
        }

        public MFGInfo myMFGInfo
        {
            get { return this._info; }
            set { this._info = value; }
        }

        /// <summary>
        /// Every attribute on the three nodes is removed and rewritten, so entries deleted in the
        /// panel drop out of the XML, and users are renumbered from User0 with no gaps.
        /// </summary>
        public void WriteToSettings()
        {
            if ((lv_UserList.Items.Count == 0) && (listBox1.Items.Count == 0) && (listBox2.Items.Count == 0))
                MessageBox.Show("You MUST specify at least one user that can launch or otherwise use TUNER");

            XmlNode AuthenticationType = null;
            // An absent element makes the indexer return null, and the null check below then
            // creates the node.
            try { AuthenticationType = settings.GetElementsByTagName("AuthenticationType")[0]; }
            catch { }
            if (AuthenticationType == null) AuthenticationType = encrypt.AppendChild(settings.CreateNode(XmlNodeType.Element, "AuthenticationType", ""));
            AuthenticationType.Attributes.RemoveAll();
            if (rb_BasicAuth.Checked) AuthenticationType.Attributes.Append(settings.CreateAttribute("Type")).Value = "Basic";
            else AuthenticationType.Attributes.Append(settings.CreateAttribute("Type")).Value = "Windows";

            XmlNode u = null;
            try { u = settings.GetElementsByTagName("Users")[0]; }
            catch { }
            if (u == null) u = encrypt.AppendChild(settings.CreateNode(XmlNodeType.Element, "Users", ""));
            u.Attributes.RemoveAll();

            int i;
            string ENTC, ENPW, ENCPRIV;
            for (i = 0; i < lv_UserList.Items.Count; i++)
            {
                // Each part is hex-encoded with its trailing colon, so a checked user named bob
                // gives Encrypt("True:") + Encrypt("bob:") = "547275653A" + "626F623A", followed
                // by the password column as it stands.
                ENTC = Encrypt(lv_UserList.Items[i].Checked.ToString() + ":");
                ENPW = Encrypt(lv_UserList.Items[i].SubItems[1].Text + ":");
                ENCPRIV = lv_UserList.Items[i].SubItems[2].Text;//already encrypted
                u.Attributes.Append(settings.CreateAttribute("User" + i.ToString())).Value = ENTC + ENPW + ENCPRIV;
            }

            XmlNode g = null;
            try { g = settings.GetElementsByTagName("Groups")[0]; }
            catch { }
            if (g == null) g = encrypt.AppendChild(settings.CreateNode(XmlNodeType.Element, "Groups", ""));
            g.Attributes.RemoveAll();
            // The counts are written first because ReadFromSettings reads exactly this many
            // FullGroupN and ReadGroupN attributes and ignores any others.
            g.Attributes.Append(settings.CreateAttribute("FullGroupCount")).Value = listBox1.Items.Count.ToString();
            g.Attributes.Append(settings.CreateAttribute("ReadGroupCount")).Value = listBox2.Items.Count.ToString();

            for (i = 0; i < listBox1.Items.Count; i++)
            {
                g.Attributes.Append(settings.CreateAttribute("FullGroup" + i.ToString())).Value = (string)listBox1.Items[i];
            }

            for (i = 0; i < listBox2.Items.Count; i++)
            {
                g.Attributes.Append(settings.CreateAttribute("ReadGroup" + i.ToString())).Value = (string)listBox2.Items[i];
            }
        }

        /// <summary>
        /// Does nothing when Settings is null, and any exception in the outer block is swallowed,
        /// leaving the controls as far as they had been filled.
        /// </summary>
        public void ReadFromSettings()
        {
            if (settings != null)
            {
                try
                {
                    // Basic is preset so it stays selected if Users or Groups is missing and the
                    // read stops early.
                    rb_BasicAuth.Checked = true;

                    XmlNode u = settings.GetElementsByTagName("Users")[0];
                    lv_UserList.Items.Clear();
                    int i;
                    // Assumes the attributes are named User0 to UserN-1 with no gaps, as
                    // WriteToSettings writes them.
                    for (i = 0; i < u.Attributes.Count; i++)
                    {
                        // The limit of 3 splits only at the first two colons, so "True:bob:a:b"
                        // gives ["True", "bob", "a:b"] and a colon in the password survives.
                        string[] s = Decrypt(u.Attributes["User" + i.ToString()].Value.ToString()).Split(new char[] { ':' }, 3);
                        ListViewItem lvi = new ListViewItem();
                        // Both spellings are accepted; any other text leaves the box unchecked.
                        if ((s[0] == "True") || (s[0] == "true")) lvi.Checked = true;
                        else lvi.Checked = false;
                        lvi.SubItems.Add(s[1]);
                        lvi.SubItems.Add(Encrypt(s[2]));    //already encrypted.  Unpack, gives us back a plain string.  Need to repack
                        lv_UserList.Items.Add(lvi);
                    }

                    u = settings.GetElementsByTagName("Groups")[0];
                    int fullCount = int.Parse(u.Attributes["FullGroupCount"].Value);
                    int readCount = int.Parse(u.Attributes["ReadGroupCount"].Value);
                    listBox1.Items.Clear();
                    listBox2.Items.Clear();

                    for (i = 0; i < fullCount; i++) listBox1.Items.Add(u.Attributes["FullGroup" + i.ToString()].Value);
                    for (i = 0; i < readCount; i++) listBox2.Items.Add(u.Attributes["ReadGroup" + i.ToString()].Value);

                    try
                    {
                        u = settings.GetElementsByTagName("AuthenticationType")[0];
                        string x = u.Attributes["Type"].Value;
                        rb_BasicAuth.Checked = (x == "Basic");
                        // A Type value other than Basic or Windows leaves both buttons unchecked,
                        // and ChangeRBStatus_CheckChanged then disables both group boxes.
                        rb_WindowsAuth.Checked = (x == "Windows");
                    }
                    catch
                    {
                        // With no AuthenticationType node, Windows is chosen only when at least
                        // one group is listed; otherwise Basic.
                        rb_WindowsAuth.Checked = ((fullCount > 0) || (readCount > 0));
                        rb_BasicAuth.Checked = !rb_WindowsAuth.Checked;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reads two hex digits at a time and turns each pair into one character, so "626F62"
        /// becomes "bob"; input of odd length throws on the last Substring.
        /// </summary>
        private string Decrypt(string Data)
        {
            string StrArr = "";
            string Var = "";
            while (Data.Length > 0)
            {
                StrArr = System.Convert.ToChar(System.Convert.ToUInt32(Data.Substring(0, 2), 16)).ToString();
                Var += StrArr;
                Data = Data.Substring(2, Data.Length - 2);
            }
            return Var;
        }

        /// <summary>
        /// Turns each character into its character code with Asc and writes it with Hex, so "ab:"
        /// becomes "61623A"; an empty string gives an empty string.
        /// </summary>
        private string Encrypt(string Data)
        {
            string s;
            string ReturnStr = "";
            while (Data.Length > 0)
            {
                s = Microsoft.VisualBasic.Conversion.Hex(Microsoft.VisualBasic.Strings.Asc(Data.Substring(0, 1).ToString()));
                Data = Data.Substring(1, Data.Length - 1);
                ReturnStr += s;
            }
            return ReturnStr;
        }

        private void btn_AddUser_Click(object sender, EventArgs e)
        {
            // More than 24 existing items means 25 are already listed, so 25 is the most this
            // allows.
            if (lv_UserList.Items.Count > 24)
            {
                MessageBox.Show("Maximum User Count is 25", "Exceeded Maximum User Count", MessageBoxButtons.OK);
            }
            else
            {
                bool tmpResult = true;
                string username = "", password = "";

                UserNameEntryForm.SetPassword(ref username, ref password);

                // The dialog reopens until the entered name matches no existing username, so
                // duplicates are never added.
                while (tmpResult)
                {
                    tmpResult = false;
                    UserNameEntryForm.ShowDialog();
                    UserNameEntryForm.GetPassword(ref username, ref password);

                    for (int i = 0; i < lv_UserList.Items.Count; i++)
                    {
                        if (lv_UserList.Items[i].SubItems[1].Text == username)
                        {
                            MessageBox.Show("User Name, " + username + ", already exists.", "User Name Already Exists", MessageBoxButtons.OK);
                            tmpResult = true;
                            break;
                        }
                    }
                }
                // A null name or password from the dialog ends the add with nothing changed.
                if (username == null) return;
                if (password == null) return;
                // The item's own text stays empty so the first column shows only the checkbox;
                // SubItems[1] is the name and SubItems[2] the password, the indexes every other
                // method reads.
                if ((username != "") || (password != ""))
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.SubItems.Add(username);
                    lvi.SubItems.Add(password);
                    this.lv_UserList.Items.Add(lvi);
                }
            }
        }

        private void cMnu_Strip_UserPanel_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Remove and reset need a selected item, since their handlers read SelectedItems[0];
            // add stays visible either way.
            if (lv_UserList.SelectedItems.Count == 0)
            {
                cMnu_RemoveUser.Visible = false;
                cMnu_ResetPW.Visible = false;
            }
            else
            {
                cMnu_RemoveUser.Visible = true;
                cMnu_ResetPW.Visible = true;
            }
        }

        private void cMnu_RemoveUser_Click(object sender, EventArgs e)
        {
            lv_UserList.SelectedItems[0].Remove();
        }
        /// <summary>
        /// Unlike the add handlers, this one doesn't check the new name against other users.
        /// </summary>
        private void cMnu_ResetPW_Click(object sender, EventArgs e)
        {
            string username = lv_UserList.SelectedItems[0].SubItems[1].Text;
            string password = "";

            UserNameEntryForm.SetPassword(ref username, ref password);

            UserNameEntryForm.ShowDialog();
            UserNameEntryForm.GetPassword(ref username, ref password);

            if ((username != "") || (password != ""))
            {
                bool wasChecked = lv_UserList.SelectedItems[0].Checked;
                // The old item is removed and a new one appended, so the edited user moves to the
                // end of the list while its checkbox state is kept.
                lv_UserList.SelectedItems[0].Remove();
                ListViewItem lvi = new ListViewItem();
                lvi.Checked = wasChecked;
                lvi.SubItems.Add(username);
                lvi.SubItems.Add(password);
                this.lv_UserList.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Same flow as btn_AddUser_Click, so changes to the add rules belong in both.
        /// </summary>
        private void cMnu_AddNewUser_Click(object sender, EventArgs e)
        {
            if (lv_UserList.Items.Count > 24)
            {
                MessageBox.Show("Maximum User Count is 25", "Exceeded Maximum User Count", MessageBoxButtons.OK);
            }
            else
            {
                bool tmpResult = true;
                string username = "", password = "";

                 UserNameEntryForm.SetPassword(ref username, ref password);

                while (tmpResult)
                {
                    tmpResult = false;
                    UserNameEntryForm.ShowDialog();
                    UserNameEntryForm.GetPassword(ref username, ref password);

                    for (int i = 0; i < lv_UserList.Items.Count; i++)
                    {
                        if (lv_UserList.Items[i].SubItems[1].Text == username)
                        {
                            MessageBox.Show("User Name, " + username + ", already exists.", "User Name Already Exists", MessageBoxButtons.OK);
                            tmpResult = true;
                            break;
                        }
                    }
                }
                if (username == null) return;
                if (password == null) return;
                if ((username != "") || (password != ""))
                {
                    ListViewItem lvi = new ListViewItem();
                    lvi.SubItems.Add(username);
                    lvi.SubItems.Add(password);
                    this.lv_UserList.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Relies on the button being disabled while nothing is selected; SelectedItems[0] throws
        /// on an empty selection.
        /// </summary>
        private void btn_RemoveUser_Click(object sender, EventArgs e)
        {
            lv_UserList.SelectedItems[0].Remove();
        }

        private void lv_UserList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lv_UserList.SelectedItems.Count > 0)
            {
                btn_RemoveUser.Enabled = true;
                btn_ResetPassword.Enabled = true;
            }
            else
            {
                btn_RemoveUser.Enabled = false;
                btn_ResetPassword.Enabled = false;
            }
        }
        /// <summary>
        /// Hiding the panel drops the selection, and the button states are synced to the selection
        /// whether the panel is shown or hidden.
        /// </summary>
        private void UsersPanel_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == false)
            {
                lv_UserList.SelectedItems.Clear();
            }
            if (lv_UserList.SelectedItems.Count > 0)
            {
                btn_RemoveUser.Enabled = true;
                btn_ResetPassword.Enabled = true;
            }
            else
            {
                btn_RemoveUser.Enabled = false;
                btn_ResetPassword.Enabled = false;
            }
        }

        private void btn_ResetPassword_Click(object sender, EventArgs e)
        {
            string username = lv_UserList.SelectedItems[0].SubItems[1].Text;
            string password = "";
            // ResetPassword seeds the dialog with only the current name, and bCanceled decides
            // below whether anything is changed.
            UserNameEntryForm.ResetPassword(ref username);
            UserNameEntryForm.ShowDialog();
            if (UserNameEntryForm.bCanceled == false)
            {
                UserNameEntryForm.GetPassword(ref username, ref password);

                if ((username != "") || (password != ""))
                {
                    // As in the context-menu reset, the replacement item goes to the end of the
                    // list with the old check state.
                    bool wasChecked = lv_UserList.SelectedItems[0].Checked;
                    lv_UserList.SelectedItems[0].Remove();
                    ListViewItem lvi = new ListViewItem();
                    lvi.Checked = wasChecked;
                    lvi.SubItems.Add(username);
                    lvi.SubItems.Add(password);
                    this.lv_UserList.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// The group is added only when the dialog result is OK and the exact name isn't already in
        /// the full-access list.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            dlgGroupName d = new dlgGroupName();
            d.ShowDialog();
            if (d.myResult == DialogResult.OK)
            {
                if (!listBox1.Items.Contains(d.GroupName)) listBox1.Items.Add(d.GroupName);
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            dlgGroupName d = new dlgGroupName();
            d.ShowDialog();
            if (d.myResult == DialogResult.OK)
            {
                if (!listBox2.Items.Contains(d.GroupName)) listBox2.Items.Add(d.GroupName);
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is enabled only while a full-access group is selected.
            button2.Enabled = (listBox1.SelectedIndex > -1);
        }

        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            button3.Enabled = (listBox2.SelectedIndex > -1);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The index check also covers a click that arrives with no selection.
            if (listBox1.SelectedIndex > -1) listBox1.Items.RemoveAt(listBox1.SelectedIndex);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (listBox2.SelectedIndex > -1) listBox2.Items.RemoveAt(listBox2.SelectedIndex);
        }

        /// <summary>
        /// Shared by both radio buttons, so each change leaves exactly one box enabled when one
        /// button is checked.
        /// </summary>
        private void ChangeRBStatus_CheckChanged(object sender, EventArgs e)
        {
            gb_WindowsAuth.Enabled = rb_WindowsAuth.Checked;
            gb_BasicAuth.Enabled = rb_BasicAuth.Checked;
        }
    }
}
