/*
 * Shows a dialog that collects a license request and hands the values back through read-only
 * properties. The constructor fills the date pickers and the read-only boxes from the clock and
 * the environment. Typing in the password or email box reruns that box's validator, which sets the
 * status icon and btn_Accept.Enabled. Accept copies the control values into the backing fields and
 * sets Success; Cancel clears it. Accept starts enabled and changes only when a validator runs.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LicensingFunctions.Forms.Network_License
{
    /// <summary>
    /// Collects a license request for one license. The public properties are filled only by Accept,
    /// so check Success before reading them.
    /// </summary>
    public class frm_RequestInfo : System.Windows.Forms.Form
    {
        #region Edited By User
            /// <summary>
            /// Becomes true only in btn_Accept_Click, and btn_Cancel_Click sets it back to false.
            /// </summary>
            private bool _success = false;
            /// <summary>
            /// Compared with the password box text using string ==, which is exact and
            /// case-sensitive.
            /// </summary>
            private string myPass;
            private string myLicenseName;
            /// <summary>
            /// Used only to set the MaxDate of the expiration picker.
            /// </summary>
            private int myMaximumCheckOutDays;
            private DateTime _dateReq;
            private DateTime _dateExp;
            private string _userName;
            private string _machineName;
            private string _email;

            private System.Windows.Forms.Label lbl_PasswordExplanation;
            private System.Windows.Forms.Label label1;
            private System.Windows.Forms.GroupBox gb_CreateLicenseRequest;
            private System.Windows.Forms.PictureBox pict_PasswordOK;
            private System.Windows.Forms.TextBox txt_CreateLicenseRequest_LicenseName;
            private System.Windows.Forms.TextBox txt_CreateLicenseRequest_UserName;
            private System.Windows.Forms.PictureBox pict_EmailOK;
            private System.Windows.Forms.TextBox txt_CreateLicenseRequest_MachineName;
            private System.Windows.Forms.DateTimePicker dt_CreateLicenseRequest_AutoExpDate;
            private System.Windows.Forms.TextBox txt_RequestPassword;
            private System.Windows.Forms.DateTimePicker dt_CreateLicenseRequest_DateRequested;
            private System.Windows.Forms.Label lbl_CreateLicenseRequest_UserName;
            private System.Windows.Forms.Label lbl_Password;
            private System.Windows.Forms.Label lbl_CreateLicenseRequest_MachineName;
            private System.Windows.Forms.Label lbl_CreateLicenseRequest_EmailAddress;
            private System.Windows.Forms.TextBox txt_CreateLicenseRequest_UserEmailAddress;
            private System.Windows.Forms.Label lbl_CreateLicenseRequest_DateRequested;
            private System.Windows.Forms.Label lbl_CreateLicenseRequest_AutoExpirationDate;
            private System.Windows.Forms.Label lbl_CreateLicenseRequest_LicenseID;
            private System.Windows.Forms.Button btn_Accept;
            private System.Windows.Forms.Button btn_Cancel;            
        #endregion

        /// <summary>
        /// Like the other request properties, this stays null, or default(DateTime) for the dates,
        /// until Accept copies the control values.
        /// </summary>
        public string EmailAddress
        { get { return _email; } }

        public string MachineName
        { get { return _machineName; } }

        public string UserName        
        { get { return _userName; } }

        public DateTime RequestDate
        { get { return _dateReq; } }

        public DateTime ExpirateDate
        { get { return _dateExp; } }

        public bool Success
        { get { return _success; } }


        private System.ComponentModel.IContainer components = null;

        public frm_RequestInfo(string _pw, string _licName, int _maxCheckoutDays)
        {
            InitializeComponent();            
            // A null _pw is not equal to "", so the password box is enabled for it too.
            this.myMaximumCheckOutDays = _maxCheckoutDays;
            this.myPass = _pw;
            // An empty password turns the check off: the box stays disabled and its validator
            // skips the comparison.
            this.txt_RequestPassword.Enabled =    (this.myPass != "");
            this.myLicenseName = _licName;
            // The request date is the moment the dialog is built, not the moment Accept is
            // pressed.
            this.dt_CreateLicenseRequest_DateRequested.Value       = DateTime.Now;
            // Setting MaxDate below MinDate throws, so _maxCheckoutDays must be at least 1. For
            // example, with 30 days and the dialog opened on the 1st, the allowed range is the 2nd
            // to the 31st.
            this.dt_CreateLicenseRequest_AutoExpDate.MinDate       = DateTime.Now.AddDays(1);            
            this.dt_CreateLicenseRequest_AutoExpDate.MaxDate       = DateTime.Now.AddDays(this.myMaximumCheckOutDays);
            // Value is set after the range because a value outside MinDate..MaxDate throws. It
            // starts at the latest date allowed.
            this.dt_CreateLicenseRequest_AutoExpDate.Value         = this.dt_CreateLicenseRequest_AutoExpDate.MaxDate;
            // These boxes are read-only, so the environment values are what Accept hands back.
            this.txt_CreateLicenseRequest_UserName.Text            = System.Environment.UserName;
            this.txt_CreateLicenseRequest_MachineName.Text         = System.Environment.MachineName;
            this.txt_CreateLicenseRequest_LicenseName.Text         = _licName;
        }


        /// <summary>
        /// Both validators write btn_Accept.Enabled, so whichever ran last decides whether Accept
        /// is available.
        /// </summary>
        private void txt_RequestPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The cast needs a TextBox sender; the TextChanged handler passes on its own sender,
            // which is this same box.
            System.Windows.Forms.TextBox myTB = (System.Windows.Forms.TextBox)sender;
            // When the box is disabled, the icon keeps whatever image it had.
            if (myTB.Enabled)
            {                
                if (myTB.Text == this.myPass)
                {
                    this.pict_PasswordOK.Image = images.images.GreenCheck;
                    this.btn_Accept.Enabled    = true;
                }
                else
                {
                    this.pict_PasswordOK.Image = images.images.WarningHS;
                    this.btn_Accept.Enabled    = false;
                }
            }
            else
            {
                // With no password, this branch enables Accept whatever the email box last
                // decided.
                this.btn_Accept.Enabled    = true;
            }
        }

        private void txt_CreateLicenseRequest_UserEmailAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The character classes hold only lowercase letters. This works because the box forces
            // lowercase input. The pattern is not anchored, so a match anywhere in the text
            // counts.
            System.Text.RegularExpressions.Regex objNaughty = new System.Text.RegularExpressions.Regex("[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?");
            System.Windows.Forms.TextBox myTB = (System.Windows.Forms.TextBox)sender;
            bool isValid = false;
            // Empty text skips the regex and counts as invalid.
            if (myTB.Text.Length > 0)
            {                
                isValid = objNaughty.IsMatch(myTB.Text);
                if (!isValid)
                {
                    this.pict_EmailOK.Image = images.images.WarningHS;
                    this.btn_Accept.Enabled = false;
                }
                else
                {
                    this.pict_EmailOK.Image = images.images.GreenCheck;
                    this.btn_Accept.Enabled = true;
                }
            }
            else
            {
                this.pict_EmailOK.Image = images.images.WarningHS;
                this.btn_Accept.Enabled = false;
            }
        }

        /// <summary>
        /// Running validation on every keystroke updates the icon and button before focus leaves
        /// the box. The handler never reads Cancel, so a fresh args object is enough.
        /// </summary>
        private void txt_RequestPassword_TextChanged(object sender, EventArgs e)
        {
            // The sender is the password box, so the cast in the validator succeeds.
            this.txt_RequestPassword_Validating(sender, new System.ComponentModel.CancelEventArgs());
        }

        private void txt_CreateLicenseRequest_UserEmailAddress_TextChanged(object sender, EventArgs e)
        {
            this.txt_CreateLicenseRequest_UserEmailAddress_Validating(sender, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// No DialogResult is set here, so the caller must use Success, not the dialog result, to
        /// tell Accept from Cancel.
        /// </summary>
        private void btn_Accept_Click(object sender, EventArgs e)
        {
            // Values are copied before Close so the caller can read them from the properties. The
            // request date picker is disabled, so _dateReq keeps the time the constructor set.
            this._dateExp = this.dt_CreateLicenseRequest_AutoExpDate.Value;
            this._dateReq = this.dt_CreateLicenseRequest_DateRequested.Value;
            this._email =   this.txt_CreateLicenseRequest_UserEmailAddress.Text;
            this._machineName = this.txt_CreateLicenseRequest_MachineName.Text;
            this._userName = this.txt_CreateLicenseRequest_UserName.Text;
            // The flag is set before Close, so it is already true when the form starts closing.
            this._success = true;
            this.Close();
        }

        /// <summary>
        /// Esc also lands here, because this button is the form's CancelButton.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // btn_Cancel also has DialogResult.Cancel, which ends a modal dialog without waiting
            // for this Close.
            this._success = false;
            this.Close();
        }

        /// <summary>
        /// components is not assigned in InitializeComponent, so the null check skips it;
        /// base.Dispose releases the child controls.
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

        /// <summary>
        /// Sets CharacterCasing.Lower on the email box, which the lowercase-only regex depends on.
        /// It also wires the Validating and TextChanged handlers for both input boxes and makes
        /// btn_Cancel the CancelButton. Both status pictures start with no image until their
        /// validator runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_RequestInfo));
            this.lbl_PasswordExplanation = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gb_CreateLicenseRequest = new System.Windows.Forms.GroupBox();
            this.pict_PasswordOK = new System.Windows.Forms.PictureBox();
            this.txt_CreateLicenseRequest_LicenseName = new System.Windows.Forms.TextBox();
            this.txt_CreateLicenseRequest_UserName = new System.Windows.Forms.TextBox();
            this.pict_EmailOK = new System.Windows.Forms.PictureBox();
            this.txt_CreateLicenseRequest_MachineName = new System.Windows.Forms.TextBox();
            this.dt_CreateLicenseRequest_AutoExpDate = new System.Windows.Forms.DateTimePicker();
            this.txt_RequestPassword = new System.Windows.Forms.TextBox();
            this.dt_CreateLicenseRequest_DateRequested = new System.Windows.Forms.DateTimePicker();
            this.lbl_CreateLicenseRequest_UserName = new System.Windows.Forms.Label();
            this.lbl_Password = new System.Windows.Forms.Label();
            this.lbl_CreateLicenseRequest_MachineName = new System.Windows.Forms.Label();
            this.lbl_CreateLicenseRequest_EmailAddress = new System.Windows.Forms.Label();
            this.txt_CreateLicenseRequest_UserEmailAddress = new System.Windows.Forms.TextBox();
            this.lbl_CreateLicenseRequest_DateRequested = new System.Windows.Forms.Label();
            this.lbl_CreateLicenseRequest_AutoExpirationDate = new System.Windows.Forms.Label();
            this.lbl_CreateLicenseRequest_LicenseID = new System.Windows.Forms.Label();
            this.btn_Accept = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.gb_CreateLicenseRequest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_PasswordOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_EmailOK)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_PasswordExplanation
            // 
            this.lbl_PasswordExplanation.Location = new System.Drawing.Point(394, 89);
            this.lbl_PasswordExplanation.Name = "lbl_PasswordExplanation";
            this.lbl_PasswordExplanation.Size = new System.Drawing.Size(176, 66);
            this.lbl_PasswordExplanation.TabIndex = 7;
            this.lbl_PasswordExplanation.Text = "This floating license file is password protected; please provide the correct pass" +
    "word to access this license file. This password is provided by your Sample Co" +
    " License Administrator.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(379, 47);
            this.label1.TabIndex = 6;
            this.label1.Text = "Your license request will be populated with the following information.  Please p" +
    "rovide a contact email address, this will allow the administrator to identify us" +
    "ers.";
            // 
            // gb_CreateLicenseRequest
            // 
            this.gb_CreateLicenseRequest.Controls.Add(this.pict_PasswordOK);
            this.gb_CreateLicenseRequest.Controls.Add(this.txt_CreateLicenseRequest_LicenseName);
            this.gb_CreateLicenseRequest.Controls.Add(this.txt_CreateLicenseRequest_UserName);
            this.gb_CreateLicenseRequest.Controls.Add(this.pict_EmailOK);
            this.gb_CreateLicenseRequest.Controls.Add(this.txt_CreateLicenseRequest_MachineName);
            this.gb_CreateLicenseRequest.Controls.Add(this.dt_CreateLicenseRequest_AutoExpDate);
            this.gb_CreateLicenseRequest.Controls.Add(this.txt_RequestPassword);
            this.gb_CreateLicenseRequest.Controls.Add(this.dt_CreateLicenseRequest_DateRequested);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_CreateLicenseRequest_UserName);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_Password);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_CreateLicenseRequest_MachineName);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_CreateLicenseRequest_EmailAddress);
            this.gb_CreateLicenseRequest.Controls.Add(this.txt_CreateLicenseRequest_UserEmailAddress);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_CreateLicenseRequest_DateRequested);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_CreateLicenseRequest_AutoExpirationDate);
            this.gb_CreateLicenseRequest.Controls.Add(this.lbl_CreateLicenseRequest_LicenseID);
            this.gb_CreateLicenseRequest.Location = new System.Drawing.Point(4, 56);
            this.gb_CreateLicenseRequest.Name = "gb_CreateLicenseRequest";
            this.gb_CreateLicenseRequest.Size = new System.Drawing.Size(388, 241);
            this.gb_CreateLicenseRequest.TabIndex = 5;
            this.gb_CreateLicenseRequest.TabStop = false;
            this.gb_CreateLicenseRequest.Text = "Create License Request";
            // 
            // pict_PasswordOK
            // 
            this.pict_PasswordOK.Location = new System.Drawing.Point(356, 50);
            this.pict_PasswordOK.Name = "pict_PasswordOK";
            this.pict_PasswordOK.Size = new System.Drawing.Size(20, 20);
            this.pict_PasswordOK.TabIndex = 25;
            this.pict_PasswordOK.TabStop = false;
            // 
            // txt_CreateLicenseRequest_LicenseName
            // 
            this.txt_CreateLicenseRequest_LicenseName.Location = new System.Drawing.Point(150, 148);
            this.txt_CreateLicenseRequest_LicenseName.Name = "txt_CreateLicenseRequest_LicenseName";
            this.txt_CreateLicenseRequest_LicenseName.ReadOnly = true;
            this.txt_CreateLicenseRequest_LicenseName.Size = new System.Drawing.Size(200, 20);
            this.txt_CreateLicenseRequest_LicenseName.TabIndex = 4;
            // 
            // txt_CreateLicenseRequest_UserName
            // 
            this.txt_CreateLicenseRequest_UserName.Location = new System.Drawing.Point(150, 206);
            this.txt_CreateLicenseRequest_UserName.Name = "txt_CreateLicenseRequest_UserName";
            this.txt_CreateLicenseRequest_UserName.ReadOnly = true;
            this.txt_CreateLicenseRequest_UserName.Size = new System.Drawing.Size(200, 20);
            this.txt_CreateLicenseRequest_UserName.TabIndex = 6;
            // 
            // pict_EmailOK
            // 
            this.pict_EmailOK.Location = new System.Drawing.Point(356, 24);
            this.pict_EmailOK.Name = "pict_EmailOK";
            this.pict_EmailOK.Size = new System.Drawing.Size(20, 20);
            this.pict_EmailOK.TabIndex = 24;
            this.pict_EmailOK.TabStop = false;
            // 
            // txt_CreateLicenseRequest_MachineName
            // 
            this.txt_CreateLicenseRequest_MachineName.Location = new System.Drawing.Point(150, 177);
            this.txt_CreateLicenseRequest_MachineName.Name = "txt_CreateLicenseRequest_MachineName";
            this.txt_CreateLicenseRequest_MachineName.ReadOnly = true;
            this.txt_CreateLicenseRequest_MachineName.Size = new System.Drawing.Size(200, 20);
            this.txt_CreateLicenseRequest_MachineName.TabIndex = 5;
            // 
            // dt_CreateLicenseRequest_AutoExpDate
            // 
            this.dt_CreateLicenseRequest_AutoExpDate.Location = new System.Drawing.Point(150, 74);
            this.dt_CreateLicenseRequest_AutoExpDate.Name = "dt_CreateLicenseRequest_AutoExpDate";
            this.dt_CreateLicenseRequest_AutoExpDate.Size = new System.Drawing.Size(200, 20);
            this.dt_CreateLicenseRequest_AutoExpDate.TabIndex = 2;
            // 
            // txt_RequestPassword
            // 
            this.txt_RequestPassword.Location = new System.Drawing.Point(150, 50);
            this.txt_RequestPassword.Name = "txt_RequestPassword";
            this.txt_RequestPassword.Size = new System.Drawing.Size(200, 20);
            this.txt_RequestPassword.TabIndex = 1;
            this.txt_RequestPassword.UseSystemPasswordChar = true;
            this.txt_RequestPassword.Validating += new System.ComponentModel.CancelEventHandler(this.txt_RequestPassword_Validating);
            this.txt_RequestPassword.TextChanged += new System.EventHandler(this.txt_RequestPassword_TextChanged);
            // 
            // dt_CreateLicenseRequest_DateRequested
            // 
            this.dt_CreateLicenseRequest_DateRequested.Enabled = false;
            this.dt_CreateLicenseRequest_DateRequested.Location = new System.Drawing.Point(150, 120);
            this.dt_CreateLicenseRequest_DateRequested.Name = "dt_CreateLicenseRequest_DateRequested";
            this.dt_CreateLicenseRequest_DateRequested.Size = new System.Drawing.Size(200, 20);
            this.dt_CreateLicenseRequest_DateRequested.TabIndex = 3;
            // 
            // lbl_CreateLicenseRequest_UserName
            // 
            this.lbl_CreateLicenseRequest_UserName.AutoSize = true;
            this.lbl_CreateLicenseRequest_UserName.Location = new System.Drawing.Point(20, 209);
            this.lbl_CreateLicenseRequest_UserName.Name = "lbl_CreateLicenseRequest_UserName";
            this.lbl_CreateLicenseRequest_UserName.Size = new System.Drawing.Size(60, 13);
            this.lbl_CreateLicenseRequest_UserName.TabIndex = 8;
            this.lbl_CreateLicenseRequest_UserName.Text = "User Name";
            // 
            // lbl_Password
            // 
            this.lbl_Password.AutoSize = true;
            this.lbl_Password.Location = new System.Drawing.Point(20, 54);
            this.lbl_Password.Name = "lbl_Password";
            this.lbl_Password.Size = new System.Drawing.Size(53, 13);
            this.lbl_Password.TabIndex = 22;
            this.lbl_Password.Text = "Password";
            // 
            // lbl_CreateLicenseRequest_MachineName
            // 
            this.lbl_CreateLicenseRequest_MachineName.AutoSize = true;
            this.lbl_CreateLicenseRequest_MachineName.Location = new System.Drawing.Point(20, 180);
            this.lbl_CreateLicenseRequest_MachineName.Name = "lbl_CreateLicenseRequest_MachineName";
            this.lbl_CreateLicenseRequest_MachineName.Size = new System.Drawing.Size(79, 13);
            this.lbl_CreateLicenseRequest_MachineName.TabIndex = 5;
            this.lbl_CreateLicenseRequest_MachineName.Text = "Machine Name";
            // 
            // lbl_CreateLicenseRequest_EmailAddress
            // 
            this.lbl_CreateLicenseRequest_EmailAddress.AutoSize = true;
            this.lbl_CreateLicenseRequest_EmailAddress.Location = new System.Drawing.Point(20, 27);
            this.lbl_CreateLicenseRequest_EmailAddress.Name = "lbl_CreateLicenseRequest_EmailAddress";
            this.lbl_CreateLicenseRequest_EmailAddress.Size = new System.Drawing.Size(73, 13);
            this.lbl_CreateLicenseRequest_EmailAddress.TabIndex = 7;
            this.lbl_CreateLicenseRequest_EmailAddress.Text = "Email Address";
            // 
            // txt_CreateLicenseRequest_UserEmailAddress
            // 
            this.txt_CreateLicenseRequest_UserEmailAddress.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txt_CreateLicenseRequest_UserEmailAddress.Location = new System.Drawing.Point(150, 24);
            this.txt_CreateLicenseRequest_UserEmailAddress.Name = "txt_CreateLicenseRequest_UserEmailAddress";
            this.txt_CreateLicenseRequest_UserEmailAddress.Size = new System.Drawing.Size(200, 20);
            this.txt_CreateLicenseRequest_UserEmailAddress.TabIndex = 0;
            this.txt_CreateLicenseRequest_UserEmailAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txt_CreateLicenseRequest_UserEmailAddress_Validating);
            this.txt_CreateLicenseRequest_UserEmailAddress.TextChanged += new System.EventHandler(this.txt_CreateLicenseRequest_UserEmailAddress_TextChanged);
            // 
            // lbl_CreateLicenseRequest_DateRequested
            // 
            this.lbl_CreateLicenseRequest_DateRequested.AutoSize = true;
            this.lbl_CreateLicenseRequest_DateRequested.Location = new System.Drawing.Point(20, 126);
            this.lbl_CreateLicenseRequest_DateRequested.Name = "lbl_CreateLicenseRequest_DateRequested";
            this.lbl_CreateLicenseRequest_DateRequested.Size = new System.Drawing.Size(85, 13);
            this.lbl_CreateLicenseRequest_DateRequested.TabIndex = 3;
            this.lbl_CreateLicenseRequest_DateRequested.Text = "Date Requested";
            // 
            // lbl_CreateLicenseRequest_AutoExpirationDate
            // 
            this.lbl_CreateLicenseRequest_AutoExpirationDate.AutoSize = true;
            this.lbl_CreateLicenseRequest_AutoExpirationDate.Location = new System.Drawing.Point(20, 80);
            this.lbl_CreateLicenseRequest_AutoExpirationDate.Name = "lbl_CreateLicenseRequest_AutoExpirationDate";
            this.lbl_CreateLicenseRequest_AutoExpirationDate.Size = new System.Drawing.Size(96, 13);
            this.lbl_CreateLicenseRequest_AutoExpirationDate.TabIndex = 2;
            this.lbl_CreateLicenseRequest_AutoExpirationDate.Text = "Request Expiration";
            // 
            // lbl_CreateLicenseRequest_LicenseID
            // 
            this.lbl_CreateLicenseRequest_LicenseID.AutoSize = true;
            this.lbl_CreateLicenseRequest_LicenseID.Location = new System.Drawing.Point(20, 151);
            this.lbl_CreateLicenseRequest_LicenseID.Name = "lbl_CreateLicenseRequest_LicenseID";
            this.lbl_CreateLicenseRequest_LicenseID.Size = new System.Drawing.Size(75, 13);
            this.lbl_CreateLicenseRequest_LicenseID.TabIndex = 1;
            this.lbl_CreateLicenseRequest_LicenseID.Text = "License Name";
            // 
            // btn_Accept
            // 
            this.btn_Accept.Location = new System.Drawing.Point(226, 303);
            this.btn_Accept.Name = "btn_Accept";
            this.btn_Accept.Size = new System.Drawing.Size(162, 35);
            this.btn_Accept.TabIndex = 8;
            this.btn_Accept.Text = "Accept";
            this.btn_Accept.UseVisualStyleBackColor = true;
            this.btn_Accept.Click += new System.EventHandler(this.btn_Accept_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(3, 303);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(162, 35);
            this.btn_Cancel.TabIndex = 9;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // frm_RequestInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(396, 345);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Accept);
            this.Controls.Add(this.lbl_PasswordExplanation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gb_CreateLicenseRequest);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_RequestInfo";
            this.Text = "Request License Information";
            this.gb_CreateLicenseRequest.ResumeLayout(false);
            this.gb_CreateLicenseRequest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pict_PasswordOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pict_EmailOK)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
