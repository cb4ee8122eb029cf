namespace JalsaLia
{
    partial class frm_FileSavePopUp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl_Msg = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.link_FileName = new System.Windows.Forms.LinkLabel();
            this.link_Directory = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.pict_FileIcon = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pict_FileIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl_Msg
            // 
            this.lbl_Msg.AutoSize = true;
            this.lbl_Msg.Location = new System.Drawing.Point(155, 8);
            this.lbl_Msg.Name = "lbl_Msg";
            this.lbl_Msg.Size = new System.Drawing.Size(275, 13);
            this.lbl_Msg.TabIndex = 1;
            this.lbl_Msg.Text = "Your have sucessfully saved your PDF Report / Session.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(155, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Filename:";
            // 
            // link_FileName
            // 
            this.link_FileName.AutoSize = true;
            this.link_FileName.Location = new System.Drawing.Point(203, 33);
            this.link_FileName.Name = "link_FileName";
            this.link_FileName.Size = new System.Drawing.Size(51, 13);
            this.link_FileName.TabIndex = 3;
            this.link_FileName.TabStop = true;
            this.link_FileName.Text = "FileName";
            this.toolTip1.SetToolTip(this.link_FileName, "Click to Open the File");
            this.link_FileName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_FileName_LinkClicked);
            // 
            // link_Directory
            // 
            this.link_Directory.AutoSize = true;
            this.link_Directory.Location = new System.Drawing.Point(203, 59);
            this.link_Directory.Name = "link_Directory";
            this.link_Directory.Size = new System.Drawing.Size(51, 13);
            this.link_Directory.TabIndex = 5;
            this.link_Directory.TabStop = true;
            this.link_Directory.Text = "FileName";
            this.toolTip1.SetToolTip(this.link_Directory, "Click to Open the Directory");
            this.link_Directory.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_Directory_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(155, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Directory:";
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(5, 77);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(629, 40);
            this.btn_Close.TabIndex = 6;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // pict_FileIcon
            // 
            this.pict_FileIcon.Image = global::JalsaLia.Properties.Resources.PDF;
            this.pict_FileIcon.Location = new System.Drawing.Point(0, 2);
            this.pict_FileIcon.Name = "pict_FileIcon";
            this.pict_FileIcon.Size = new System.Drawing.Size(149, 70);
            this.pict_FileIcon.TabIndex = 0;
            this.pict_FileIcon.TabStop = false;
            // 
            // frm_FileSavePopUp
            // 
            this.AcceptButton = this.btn_Close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(646, 122);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.link_Directory);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.link_FileName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_Msg);
            this.Controls.Add(this.pict_FileIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_FileSavePopUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Saved";
            ((System.ComponentModel.ISupportInitialize)(this.pict_FileIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pict_FileIcon;
        private System.Windows.Forms.Label lbl_Msg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel link_FileName;
        private System.Windows.Forms.LinkLabel link_Directory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
