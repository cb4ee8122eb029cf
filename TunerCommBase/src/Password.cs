/*
 * Shows a login dialog and sets passed and CanChangeTunings for the caller. With Windows
 * authentication and a non-empty Config.Groups, the constructor matches the current Windows groups
 * against that table. It then closes at once, throws, or falls back to the form when the group
 * lookup itself fails. Otherwise the form lists users decoded from Config.UserList, and
 * button1_Click checks the typed password against them. The static GroupNamesFromSettings and
 * XMLDecrypt decrypt an EncryptedData element in place with a TripleDES key built from a fixed
 * string, and in touch mode the password box drives the keyboard class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Security.Principal;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using CalroDor_Logging;

namespace TunerCommBase
{
    public class Password :Form
    {
        private static readonly Logger errorLog = new Logger(typeof(Password));
        ConfigData Config;
        MFGInfo MFG;
        public bool passed = false;
        public string UserName = ""; 
        public bool CanChangeTunings = false;
        /// <summary>
        /// Each entry is a string[] of {tuning flag, user name, password} built by the constructor,
        /// and button1_Click scans them in order.
        /// </summary>
        public ArrayList UserList = new ArrayList();
        /// <summary>
        /// Starts true and is cleared only when loading the user list fails. button1_Click needs it
        /// to be true before an empty list lets any input through.
        /// </summary>
        private bool userListLoaded = true;
        public Password(ConfigData Config, MFGInfo MFG)
        {
            InitializeComponent();
            this.Config = Config;
            this.MFG = MFG;
            // Set only when reading the Windows groups throws. The constructor then skips the "not
            // in allowed group" exception and shows the password form instead.
            bool GroupIgnore = false;
            if (Config.LoginMethod == JalsaLia.Enums.Security.LoginMethods.WindowsAuthentication)
            {
                if (Config.Groups != null && Config.Groups.Count != 0)
                {
                    try
                    {
                        //Get the current windows users' group names
                        passed = false;
                        CanChangeTunings = false;
                        ArrayList list = new ArrayList();
                        // The loop never breaks, so every group is checked. A later match can turn
                        // CanChangeTunings on, but nothing turns it off again, so any matching
                        // group whose value is true grants tuning rights.
                        foreach (System.Security.Principal.IdentityReference g in System.Security.Principal.WindowsIdentity.GetCurrent().Groups)
                        {
                            // Translating to NTAccount yields a "DOMAIN\Group" form. Splitting on
                            // the backslash leaves the bare name last: "DOMAIN\Operators" gives
                            // "Operators".
                            string gg = g.Translate(typeof(System.Security.Principal.NTAccount)).ToString();
                            string[] groname = gg.Split(new char[] { '\\' });
                            // The bare group name is looked up first, and the fully qualified name
                            // only when the bare name is absent from Config.Groups.
                            string gr = "";
                            //Search the allowed list for the given group
                            if (Config.Groups.ContainsKey(groname[groname.Length - 1]))
                                gr = groname[groname.Length - 1];
                            else if (Config.Groups.ContainsKey(gg))
                                gr = gg;

                            // An empty gr means neither form of the name was in the table.
                            if (gr != "")//we found the group
                            {
                                passed = true;
                                if (Config.Groups[gr])
                                    CanChangeTunings = true;
                                // UserName is the full Windows account name of the current user,
                                // not the group that matched.
                                UserName = WindowsIdentity.GetCurrent().Name;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string ItemCount = "Not Defined";
                        if (Config.Groups != null)
                            ItemCount = Config.Groups.Count.ToString();
                        string Msg = @"Error attempting to get list of available groups, please switch to Basic Authentication and contact support@tuner-vendor.example" + Environment.NewLine
                            + "User has " + ItemCount + " groups listed." + "Message : " + ex.Message;
                        errorLog.LogException(ex);
                        passed = false;
                        // The exception is logged and GroupIgnore is set, so the form falls
                        // through to the basic user list below.
                        GroupIgnore = true;
                    }
                    // On a group match the form closes and returns before the user list is loaded.
                    // With no match and no lookup error, the constructor throws, so the caller
                    // never gets a form.
                    if (passed)
                    {
                        Close();
                        return;
                    }
                    else if (!passed && !GroupIgnore)
                        throw new Exception("Windows user not in allowed group(s)");
                }
            }

            // The designer's default logo stays unless the MFGInfo supplies a wide logo.
            if (MFG.WideProductLogo != null)
                pictureBox3.Image = MFG.WideProductLogo;

            try
            {
                // A blank entry is added first so the initial selection names no user; it also
                // sorts first once Sorted is turned on.
                this.txt_User.Items.Add("");
                for (int i = 0; i < Config.UserList.Count; i++)
                {
                    // Decrypt turns each stored hex string into "flag:name:password". Split with a
                    // limit of 3 keeps any colons inside the password. An entry with fewer than
                    // two parts throws at user_parts[1] and lands in the catch below.
                    string user = Decrypt((string)Config.UserList[i]);
                    string[] user_parts = user.Split(new char[] { ':' }, 3);
                    this.txt_User.Items.Add(user_parts[1]);
                    this.UserList.Add(user_parts);
                }
                if (txt_User.Items.Count > 0)
                    txt_User.SelectedIndex = 0;
                txt_User.Sorted = true;
            }
            catch
            {
                // Any load failure disables both inputs and clears userListLoaded, which stops
                // button1_Click from treating the list as empty and letting the user in. Entries
                // added before the failure stay in UserList.
                passed = false;
                CanChangeTunings = false;
                userListLoaded = false;

                txt_User.Enabled = false;
                this.txt_PW.Enabled = false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Clearing passed before closing tells the caller the dialog was cancelled.
            passed = false;
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // passed is reset on each attempt, so a failed retry after an earlier success reports
            // failure.
            passed = false;
            for (int i = 0; i < UserList.Count; i++)
            {
                string[] user = (string[])UserList[i];
                // The user name is compared ignoring case, the password with a case-sensitive
                // CompareTo, and the first entry that matches wins.
                if (string.Compare(this.txt_User.Text,user[1], true) ==0
                    && this.txt_PW.Text.CompareTo(user[2]) == 0)
                {
                    passed = true;
                    UserName = txt_User.Text;
                    // Only the exact flag text "True" grants tuning rights. CanChangeTunings is
                    // never set back to false here.
                    if (user[0] == "True")
                        CanChangeTunings = true;
                    break;
                }
                else
                {
                    passed = false;
                }
            }
            // When the list loaded but holds no users, any input passes, and UserName keeps its
            // previous value.
            if (UserList.Count == 0 && userListLoaded)
                passed = true;
            if (passed)
                Close();
            else
            {
                MessageBox.Show("Incorrect Login or Password");
            }
        }

        /// <summary>
        /// Reads the input two hex digits at a time and appends one character for each pair, so
        /// "4142" gives "AB". An empty input returns an empty string, and an odd length throws at
        /// the final Substring.
        /// </summary>
        public string Decrypt(string Data)
        {
            string Final = "";
            string mysteryString = "";
            while (Data.Length > 0)
            {
                mysteryString = Convert.ToChar(Convert.ToUInt32(Data.Substring(0, 2), 16)).ToString();
                Final += mysteryString;
                Data = Data.Substring(2, Data.Length - 2);
            }
            return Final;
        }

        /// <summary>
        /// Counts running processes with the same name as this one; more than one means another
        /// instance is running.
        /// </summary>
        bool IsApplicationAlreadyRunning()
        {
            string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

            System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName(processName);

            if (p.Length > 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Decrypts given data and if encrypted, parses it into a dictionary of groups
        /// <para>An encrypted xml file has the following format:</para>
        /// <para>Note: Formatting (spaces carraige returns) are exactly as given by microsoft when encryption is performed Xml</para>
        /// !!!You cannot read the decrypted file without changing the settings in the xml encrypt section!!! so
        /// it is possible to lose your work!
        /// <para>Encrypted data (unreadable by normal means:): </para>
        /// <ApplicationSettings xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        ///     <EncryptedData Type="http://www.w3.org/2001/04/xmlenc#Element" xmlns="http://www.w3.org/2001/04/xmlenc#">
        ///     <EncryptionMethod Algorithm="http://www.w3.org/2001/04/xmlenc#tripledes-cbc" />
        ///     <KeyInfo xmlns="http://www.w3.org/2000/09/xmldsig#">
        ///         <EncryptedKey Recipient="" xmlns="http://www.w3.org/2001/04/xmlenc#">
        ///             <EncryptionMethod Algorithm="http://www.w3.org/2001/04/xmlenc#rsa-1_5" />
        ///             <KeyInfo xmlns="http://www.w3.org/2000/09/xmldsig#">
        ///                 <X509Data>
        ///                 <X509IssuerSerial>
        ///                 <X509IssuerName>CN=My Certificate Name</X509IssuerName>
        ///                 <X509SerialNumber>1234567890</X509SerialNumber>
        ///                 </X509IssuerSerial>
        ///                 <X509SKI>As5sl6uffqsZ3X2fJcOSfwbaE6Q=</X509SKI>
        ///                 </X509Data>
        ///             </KeyInfo>
        ///             <CipherData>
        ///                 <CipherValue>Bsqevcs93Q3va54l0F9DD22/E9Idnsq13rfr7MpA2RSILqiaXyJsJrWQM2gv9lv9...</CipherValue>
        ///             </CipherData>
        ///         </EncryptedKey>
        ///     </KeyInfo>
        ///     <CipherData>
        ///         <CipherValue>r94UYGLQhSJCHsRd1igVpwYdNBrNSBgmVOxPMgJnjMyq56hHzlOglHeQknEuEYsbmwk1W...</CipherValue>
        ///     </CipherData>
        ///     </EncryptedData> 
        /// </ApplicationSettings>
        /// <para>Decrypted data: </para>
        /// <note> Note that both FullGroupCount and ReadGroupCount are present, FullGroup0 .... FullGroup(FullGroupCount-1) will be
        /// Given a FullGroup element. ReadGroup0 .... ReadGroup(ReadGroupCount - 1) will be present</note>
        /// <ApplicationSettings xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">
        ///     <EncryptedData Type="http://www.w3.org/2001/04/xmlenc#Element" xmlns="http://www.w3.org/2001/04/xmlenc#">
        ///         <EncryptionMethod Algorithm="http://www.w3.org/2001/04/xmlenc#tripledes-cbc" />
        ///         <KeyInfo xmlns="http://www.w3.org/2000/09/xmldsig#">
        ///             <EncryptedKey Recipient="" xmlns="http://www.w3.org/2001/04/xmlenc#">
        ///                 <EncryptionMethod Algorithm="http://www.w3.org/2001/04/xmlenc#rsa-1_5" />
        ///                 <KeyInfo xmlns="http://www.w3.org/2000/09/xmldsig#">
        ///                     <X509Data>
        ///                         <X509IssuerSerial>
        ///                             <X509IssuerName>CN=My Certificate Name</X509IssuerName>
        ///                             <X509SerialNumber>1234567890</X509SerialNumber>
        ///                         </X509IssuerSerial>
        ///                         <X509SKI>As5sl6uffqsZ3X2fJcOSfwbaE6Q=</X509SKI>
        ///                     </X509Data>
        ///                 </KeyInfo>
        ///                 <CipherData>
        ///                     <CipherValue>Bsqevcs93Q3va54l0F9DD22/E9Idnsq13rfr7MpA2RSILqiaXyJsJrWQM2gv9lv9...</CipherValue>
        ///                 </CipherData>
        ///             </EncryptedKey>
        ///         </KeyInfo>
        ///         <CipherData>
        ///             <CipherValue>r94UYGLQhSJCHsRd1igVpwYdNBrNSBgmVOxPMgJnjMyq56hHzlOglHeQknEuEYsbmwk1W...</CipherValue>
        ///         </CipherData>
        ///     </EncryptedData>
        ///     <Groups FullGroupCount="2" ReadGroupCount = "1" FullGroup0="Supplier" FullGroup1="Manager" ReadGroup0="Admiral">
        ///     </Groups>
        /// </ApplicationSettings>    
        /// </summary>
        /// <param name="settings">Contents of settings file to be parsed</param>
        /// <returns>Parsed Dictionary of user/group names, false means read-only access</returns>
        public static Dictionary<string, bool> GroupNamesFromSettings(XmlDocument settings)
        {
            //Check for encryption of data
            try
            {
                // The XmlNodeList indexer returns null when no EncryptedData element exists, which
                // sends plain settings files to the null return.
                XmlElement encryptedDataElement = (XmlElement)settings.GetElementsByTagName("EncryptedData")[0];

                if (encryptedDataElement == null)
                {
                    return null; //ignore non-encrypted files
                }
                else
                {
                    TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                    // Use a key value default
                    char[] keys = "<TRIPLE_DES_KEY_24CHARS>".ToCharArray();
                    // Each key character becomes one byte through Convert.ToByte. A character
                    // above 255 throws, and the catch at the end then returns null.
                    byte[] k = new byte[keys.Length];
                    for (int i = 0; i < k.Length; i++) k[i] = Convert.ToByte(keys[i]);
                    // The TripleDES Key setter accepts only 16- or 24-byte keys, so the fixed
                    // string's length must fit one of those sizes.
                    tdes.Key = k;

                    // Create a new EncryptedData object from the passed document.
                    EncryptedData ed = new EncryptedData();
                    // After decryption, ReplaceData swaps the EncryptedData element for the
                    // plaintext inside the caller's settings document, so the document is changed
                    // in place.
                    ed.LoadXml(encryptedDataElement);
                    
                    // Create an EnrcyptedXml object to decrypt the data. 
                    EncryptedXml exml = new EncryptedXml();
                    // Decrypt the data using the defined key and set it to the string                               
                    byte[] byDecrypted = exml.DecryptData(ed, tdes);
                    // Replace the encrypted data with the decrypted data.
                    exml.ReplaceData(encryptedDataElement, byDecrypted);

                    // A missing Groups element leaves groupsElement null. The Name access then
                    // throws, and the catch turns that into a null result.
                    XmlNode groupsElement = settings.GetElementsByTagName("Groups")[0];
                    if (groupsElement.Name != "Groups") 
                        return null;
                    Dictionary<string, bool> retDict = new Dictionary<string, bool>();
                    // The count attributes set how many numbered attributes are read.
                    // FullGroupCount="2" and ReadGroupCount="1" with FullGroup0, FullGroup1 and
                    // ReadGroup0 give two true entries and one false entry. A missing attribute or
                    // a repeated group name throws, so the whole result becomes null rather than a
                    // partial dictionary.
                    int numFullGroup = int.Parse(groupsElement.Attributes["FullGroupCount"].Value);
                    int numReadGroup = int.Parse(groupsElement.Attributes["ReadGroupCount"].Value);
                    for (int i = 0; i < numFullGroup; i++)
                        retDict.Add(groupsElement.Attributes["FullGroup" + i].Value, true);
                    for (int i = 0; i < numReadGroup; i++)
                        retDict.Add(groupsElement.Attributes["ReadGroup" + i].Value, false);
                    return retDict;

                }

            }
            catch { return null; }
        }

        /// <summary>
        /// Performs the same in-place decryption as GroupNamesFromSettings but parses no groups. It
        /// reports failures by throwing instead of returning null.
        /// </summary>
        public static void XMLDecrypt(XmlDocument Doc)
        {
            // Check the arguments. 
            if (Doc == null)
                throw new ArgumentNullException("Doc");
            // Find the EncryptedData element in the XmlDocument.
            XmlElement encryptedElement = (XmlElement)Doc.GetElementsByTagName("EncryptedData")[0];

            // If the EncryptedData element was not found, throw an exception.
            if (encryptedElement == null)
            {
                // Callers must pass a document that contains an EncryptedData element.
                throw new XmlException("The EncryptedData element was not found.");
            }
            else
            {
                // Create a new TripleDES key.
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                // Use a key value default
                char[] keys = "<TRIPLE_DES_KEY_24CHARS>".ToCharArray();
                byte[] k = new byte[keys.Length];
                for (int i = 0; i < k.Length; i++) k[i] = Convert.ToByte(keys[i]);
                tdes.Key = k;
                // Create a new EncryptedData object.
                EncryptedData encryptedData = new EncryptedData();
                // The symmetric key is passed directly to DecryptData, so the EncryptedKey block
                // inside the element is not used to find it.
                encryptedData.LoadXml(encryptedElement);

                // Create an EncryptedXml object.
                EncryptedXml exml = new EncryptedXml();

                // Decrypt the data using the defined key and set it to the string        
                byte[] strDecrypted = exml.DecryptData(encryptedData, tdes);
                // Replace the encrypted data with the decrypted data.
                exml.ReplaceData(encryptedElement, strDecrypted);
                return;
            }
        }

        private void txt_PW_Enter(object sender, EventArgs e)
        {
            // Only in touch mode does the password box open the on-screen keyboard.
            if (Config.Touch)
            {
                System.Drawing.Point textObjectLocation = txt_PW.PointToScreen(txt_PW.ClientRectangle.Location);
                // The left edge is the box's screen X minus (400 - half the box width); 400 is
                // half of the 800-pixel keypad width set in showKeypad, so the keypad centres
                // under the box. For X 500 and width 217, Convert.ToInt16(108.5) rounds to 108,
                // giving a left edge of 208. Negative results are clamped to 0 by showKeypad.
                keyboard.showKeypad((textObjectLocation.X - (400 - Convert.ToInt16((0.5 * txt_PW.Width)))), (textObjectLocation.Y + txt_PW.Height));
            }
        }

       

        private void Password_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The keypad process is killed both when the form closes and when the box loses focus,
            // so it does not outlive the login.
            if (Config.Touch) keyboard.killKeypad();
        }

        private void txt_PW_TextChanged(object sender, EventArgs e)
        {

        }

        private void txt_PW_Leave(object sender, EventArgs e)
        {
            if (Config.Touch) keyboard.killKeypad();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txt_PW;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btn_Accept;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox txt_User;
        private System.Windows.Forms.PictureBox pictureBox3;

        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed, and only when disposing is true; base.Dispose
            // runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Login is the AcceptButton, so Enter runs button1_Click. Close is the CancelButton with
        /// DialogResult.Cancel, so Escape runs button2_Click. The user combo is a DropDownList, so
        /// only listed names can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Password));
            this.txt_PW = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_Accept = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txt_User = new System.Windows.Forms.ComboBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_PW
            // 
            this.txt_PW.BackColor = System.Drawing.Color.White;
            this.txt_PW.Location = new System.Drawing.Point(81, 98);
            this.txt_PW.Name = "txt_PW";
            this.txt_PW.PasswordChar = '*';
            this.txt_PW.Size = new System.Drawing.Size(217, 20);
            this.txt_PW.TabIndex = 1;
            this.txt_PW.TextChanged += new System.EventHandler(this.txt_PW_TextChanged);
            this.txt_PW.Enter += new System.EventHandler(this.txt_PW_Enter);
            this.txt_PW.Leave += new System.EventHandler(this.txt_PW_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "User Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Password:";
            // 
            // btn_Accept
            // 
            this.btn_Accept.Location = new System.Drawing.Point(318, 73);
            this.btn_Accept.Name = "btn_Accept";
            this.btn_Accept.Size = new System.Drawing.Size(75, 23);
            this.btn_Accept.TabIndex = 2;
            this.btn_Accept.Text = "&Login";
            this.btn_Accept.UseVisualStyleBackColor = true;
            this.btn_Accept.Click += new System.EventHandler(this.button1_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(318, 99);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 23);
            this.btn_Close.TabIndex = 3;
            this.btn_Close.Text = "&Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 53);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // txt_User
            // 
            this.txt_User.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.txt_User.FormattingEnabled = true;
            this.txt_User.Location = new System.Drawing.Point(81, 73);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(217, 21);
            this.txt_User.TabIndex = 0;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(68, 8);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(324, 56);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            // 
            // Password
            // 
            this.AcceptButton = this.btn_Accept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(404, 129);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.txt_User);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Accept);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_PW);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login Required...";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Password_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
