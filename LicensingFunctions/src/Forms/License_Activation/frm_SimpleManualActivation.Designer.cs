namespace LicensingFunctions.Forms.License_Activation
{
    partial class frm_SimpleManualActivation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SimpleManualActivation));
            this.btn_SaveWebRequest = new System.Windows.Forms.Button();
            this.btn_OpenResponseFile = new System.Windows.Forms.Button();
            this.lbl_Help = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_SaveWebRequest
            // 
            this.btn_SaveWebRequest.Location = new System.Drawing.Point(62, 84);
            this.btn_SaveWebRequest.Name = "btn_SaveWebRequest";
            this.btn_SaveWebRequest.Size = new System.Drawing.Size(183, 68);
            this.btn_SaveWebRequest.TabIndex = 1;
            this.btn_SaveWebRequest.Text = "Step 1: Generate Web Request";
            this.btn_SaveWebRequest.UseVisualStyleBackColor = true;
            this.btn_SaveWebRequest.Click += new System.EventHandler(this.btn_SaveWebRequest_Click);
            // 
            // btn_OpenResponseFile
            // 
            this.btn_OpenResponseFile.Location = new System.Drawing.Point(282, 84);
            this.btn_OpenResponseFile.Name = "btn_OpenResponseFile";
            this.btn_OpenResponseFile.Size = new System.Drawing.Size(183, 66);
            this.btn_OpenResponseFile.TabIndex = 2;
            this.btn_OpenResponseFile.Text = "Step 2:  Process Response File";
            this.btn_OpenResponseFile.UseVisualStyleBackColor = true;
            this.btn_OpenResponseFile.Click += new System.EventHandler(this.btn_OpenResponseFile_Click);
            // 
            // lbl_Help
            // 
            this.lbl_Help.Location = new System.Drawing.Point(12, 20);
            this.lbl_Help.Name = "lbl_Help";
            this.lbl_Help.Size = new System.Drawing.Size(528, 61);
            this.lbl_Help.TabIndex = 0;
            this.lbl_Help.Text = resources.GetString("lbl_Help.Text");
            // 
            // frm_SimpleManualActivation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 167);
            this.Controls.Add(this.btn_SaveWebRequest);
            this.Controls.Add(this.lbl_Help);
            this.Controls.Add(this.btn_OpenResponseFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SimpleManualActivation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual License Activation";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btn_SaveWebRequest;
        private System.Windows.Forms.Button btn_OpenResponseFile;
        private System.Windows.Forms.Label lbl_Help;
    }
}
