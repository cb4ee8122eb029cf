namespace NorteVik
{
    partial class frm_OPCTest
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Destination Computer Reachable",
            "Testing..."}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Connection to OPC Server",
            "Testing..."}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Creation of Asynchronous Callback Group",
            "Testing..."}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Able to Browse Server Address Space",
            "Testing..."}, -1);
            this.lv_TestList = new System.Windows.Forms.ListView();
            this.ch_Test = new System.Windows.Forms.ColumnHeader();
            this.ch_Status = new System.Windows.Forms.ColumnHeader();
            this.btn_Close = new System.Windows.Forms.Button();
            this.txt_Status = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.wpf_OPCTestForm = new System.Windows.Forms.Integration.ElementHost();
            this.frm_OPCServerTest_WPF1 = new NorteVik.Admin.frm_OPCServerTest_WPF();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lv_TestList
            // 
            this.lv_TestList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ch_Test,
            this.ch_Status});
            this.lv_TestList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.lv_TestList.Location = new System.Drawing.Point(1, -1);
            this.lv_TestList.Name = "lv_TestList";
            this.lv_TestList.Size = new System.Drawing.Size(460, 83);
            this.lv_TestList.TabIndex = 0;
            this.lv_TestList.TabStop = false;
            this.lv_TestList.UseCompatibleStateImageBehavior = false;
            this.lv_TestList.View = System.Windows.Forms.View.Details;
            // 
            // ch_Test
            // 
            this.ch_Test.Text = "Test Description";
            this.ch_Test.Width = 321;
            // 
            // ch_Status
            // 
            this.ch_Status.Text = "Status";
            this.ch_Status.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ch_Status.Width = 135;
            // 
            // btn_Close
            // 
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(6, 207);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(452, 30);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            // 
            // txt_Status
            // 
            this.txt_Status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Status.Location = new System.Drawing.Point(3, 16);
            this.txt_Status.Multiline = true;
            this.txt_Status.Name = "txt_Status";
            this.txt_Status.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_Status.Size = new System.Drawing.Size(454, 94);
            this.txt_Status.TabIndex = 2;
            this.txt_Status.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txt_Status);
            this.groupBox1.Location = new System.Drawing.Point(1, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(460, 113);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Status";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.wpf_OPCTestForm);
            this.panel1.Location = new System.Drawing.Point(467, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(405, 238);
            this.panel1.TabIndex = 4;
            // 
            // wpf_OPCTestForm
            // 
            this.wpf_OPCTestForm.Location = new System.Drawing.Point(3, 3);
            this.wpf_OPCTestForm.Name = "wpf_OPCTestForm";
            this.wpf_OPCTestForm.Size = new System.Drawing.Size(399, 232);
            this.wpf_OPCTestForm.TabIndex = 0;
            this.wpf_OPCTestForm.Text = "elementHost1";
            this.wpf_OPCTestForm.Child = this.frm_OPCServerTest_WPF1;
            // 
            // frm_OPCTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(1212, 347);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.lv_TestList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_OPCTest";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test OPC Server Connection";
            this.Load += new System.EventHandler(this.frm_OPCTest_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lv_TestList;
        private System.Windows.Forms.ColumnHeader ch_Test;
        private System.Windows.Forms.ColumnHeader ch_Status;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.TextBox txt_Status;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Integration.ElementHost wpf_OPCTestForm;
        private Admin.frm_OPCServerTest_WPF frm_OPCServerTest_WPF1;
    }
}
