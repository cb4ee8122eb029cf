/*
 * A fixed-size dialog collects a display name, host address and port for a license server and
 * returns them through read-only properties. The caller creates it, optionally pre-filling the
 * three controls and choosing add or edit wording, shows it, then reads Success and the values.
 * Add copies the controls into the backing fields before closing. Cancel closes with Success
 * false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;




namespace LicensingFunctions
{
    public class frm_AddServer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_ServerAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown num_Port;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.Label lbl_Name;

        /// <summary>
        /// Until Add is clicked, the properties return these initial values rather than what the
        /// controls show; for example, PortNumber stays 8235 while the port box displays 8732.
        /// </summary>
        private int    _portNumber = 8235;
        private string _serverAddress = "localhost";
        private string _serverName = "Sample Co License Server";
        private bool _success = false;
        private System.ComponentModel.IContainer components = null;

        public frm_AddServer()
        {
            this.InitializeComponent();            
        }

        /// <summary>
        /// If _port is not a number or lies outside the box's 1 to 65535 range, the exception is
        /// swallowed after name and address are already filled, so the title and button keep their
        /// designer wording.
        /// </summary>
        public frm_AddServer(string _name, string _address, string _port, bool AddNew)
        {
            this.InitializeComponent();
            try
            {               
                this.txt_Name.Text = _name;
                this.txt_ServerAddress.Text = _address;
                this.num_Port.Value = decimal.Parse(_port);
                if (AddNew)
                {                    
                    this.btn_Add.Text = "Add Server";
                    this.Text = "Add New License Sever";
                }
                else
                {
                    this.btn_Add.Text = "Edit Server";
                    this.Text = "Edit License Sever";
                }
            }
            catch { }
        }

        public int PortNumber
        {
            get { return this._portNumber; }            
        }

        public string ServerAddress
        {
            get { return this._serverAddress; }            
        }

        public string ServerName
        {
            get { return this._serverName; }
        }

        public bool Success
        {
            get { return this._success; }
        }


        private void btn_Cancel_Click(object sender, EventArgs e)
        {            
            this._success = false;
            this.Close();
        }

        private void btn_Add_Click(object sender, EventArgs e)
         {
             try
             {                 
                this._serverAddress = this.txt_ServerAddress.Text;
                // The cast cannot overflow because the box only holds values from 1 through 65535.
                this._portNumber    = (int)this.num_Port.Value;
                this._serverName    = this.txt_Name.Text;
                this._success = true;
                this.Close();
             }
             catch
             {
                this._success = false;
                this.Close();
             }
         }


        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// BeginInit and EndInit around the port box defer its range check, so Minimum, Maximum and
        /// Value can be assigned in any order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_AddServer));
            this.label1 = new System.Windows.Forms.Label();
            this.txt_ServerAddress = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.num_Port = new System.Windows.Forms.NumericUpDown();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.lbl_Name = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.num_Port)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(141, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server Address / IP Address";
            // 
            // txt_ServerAddress
            // 
            this.txt_ServerAddress.Location = new System.Drawing.Point(153, 43);
            this.txt_ServerAddress.Name = "txt_ServerAddress";
            this.txt_ServerAddress.Size = new System.Drawing.Size(310, 20);
            this.txt_ServerAddress.TabIndex = 1;
            this.txt_ServerAddress.Text = "localhost";
            this.txt_ServerAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Port (Default 8732)";
            // 
            // num_Port
            // 
            this.num_Port.Location = new System.Drawing.Point(153, 74);
            this.num_Port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.num_Port.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_Port.Name = "num_Port";
            this.num_Port.Size = new System.Drawing.Size(120, 20);
            this.num_Port.TabIndex = 3;
            this.num_Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num_Port.Value = new decimal(new int[] {
            8732,
            0,
            0,
            0});
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(365, 70);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(98, 29);
            this.btn_Add.TabIndex = 4;
            this.btn_Add.Text = "Add Server";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(279, 70);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(80, 29);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(153, 17);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(310, 20);
            this.txt_Name.TabIndex = 7;
            this.txt_Name.Text = "Sample Co License Server";
            this.txt_Name.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.Location = new System.Drawing.Point(12, 20);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(83, 13);
            this.lbl_Name.TabIndex = 6;
            this.lbl_Name.Text = "Name (Optional)";
            // 
            // frm_AddServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 111);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lbl_Name);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Add);
            this.Controls.Add(this.num_Port);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_ServerAddress);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_AddServer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add New License Server";
            ((System.ComponentModel.ISupportInitialize)(this.num_Port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
