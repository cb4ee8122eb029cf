namespace AdminToolBase.TabPanels
{
partial class AlgorithmsPanel
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private System.ComponentModel.IContainer components = null;

	[global::System.Diagnostics.DebuggerNonUserCode()]
	private void InitializeComponent()
	{
		this.GroupBox3 = new global::Telerik.WinControls.UI.RadGroupBox();
		this.Label2 = new global::System.Windows.Forms.Label();
		this.GroupBox2 = new global::Telerik.WinControls.UI.RadGroupBox();
		this.PIDTree = new global::System.Windows.Forms.TreeView();
		this.GroupBox1 = new global::Telerik.WinControls.UI.RadGroupBox();
        this.lbl_PlusOnlyWarning = new System.Windows.Forms.Label();
		this.PictureBox1 = new global::System.Windows.Forms.PictureBox();
        ((System.ComponentModel.ISupportInitialize)(this.GroupBox3)).BeginInit();
		this.GroupBox3.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.GroupBox2)).BeginInit();
		this.GroupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.GroupBox1)).BeginInit();
		this.GroupBox1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
		this.SuspendLayout();
		//
		//GroupBox3
		//
		this.GroupBox3.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Grouping;
		this.GroupBox3.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
		this.GroupBox3.Controls.Add(this.Label2);
		this.GroupBox3.HeaderText = "Algorithm Specifics";
		this.GroupBox3.Location = new global::System.Drawing.Point(4 + 320, 7);
		this.GroupBox3.Name = "GroupBox3";
		((global::Telerik.WinControls.RadControl)GroupBox3).RootElement.Padding = new global::System.Windows.Forms.Padding(2, 18, 2, 2);
		this.GroupBox3.Size = new global::System.Drawing.Size(293, 255);
		this.GroupBox3.TabIndex = 17;
		this.GroupBox3.TabStop = false;
		this.GroupBox3.Text = "Algorithm Specifics";
		//
		//Label2
		//
		this.Label2.Location = new global::System.Drawing.Point(11 + 3, 15 + 8);
		this.Label2.Name = "Label2";
		this.Label2.Size = new global::System.Drawing.Size(219, 223);
		this.Label2.TabIndex = 0;
		this.Label2.Text = "Label2";
		//
		//GroupBox2
		//
		this.GroupBox2.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Grouping;
		this.GroupBox2.Controls.Add(this.PIDTree);
		this.GroupBox2.HeaderText = "Add/Remove Manufacturer PID Algorithms";
		this.GroupBox2.Location = new global::System.Drawing.Point(6, 7);
		this.GroupBox2.Name = "GroupBox2";
		((global::Telerik.WinControls.RadControl)GroupBox2).RootElement.Padding = new global::System.Windows.Forms.Padding(2, 18, 2, 2);
		this.GroupBox2.Size = new global::System.Drawing.Size(312, 255);
		this.GroupBox2.TabIndex = 16;
		this.GroupBox2.TabStop = false;
		this.GroupBox2.Text = "Add/Remove Manufacturer PID Algorithms";
		//
		//PIDTree
		//
		this.PIDTree.Location = new global::System.Drawing.Point(7 + 2, 15 + 8);
		this.PIDTree.Name = "PIDTree";
		this.PIDTree.Size = new global::System.Drawing.Size(298, 227);
		this.PIDTree.TabIndex = 4;
		this.PIDTree.AfterCheck += new global::System.Windows.Forms.TreeViewEventHandler(this.PIDTree_AfterCheck);
		this.PIDTree.AfterSelect += new global::System.Windows.Forms.TreeViewEventHandler(this.PIDTree_AfterSelect);
		//
		//GroupBox1
		//
		this.GroupBox1.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Grouping;
		this.GroupBox1.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right)));
        this.GroupBox1.Controls.Add(this.lbl_PlusOnlyWarning);
        this.GroupBox1.Controls.Add(this.PictureBox1);
		this.GroupBox1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
		this.GroupBox1.HeaderText = "Selected PID Algorithm";
		this.GroupBox1.Location = new global::System.Drawing.Point(6, 268);
		this.GroupBox1.Name = "GroupBox1";
		((global::Telerik.WinControls.RadControl)GroupBox1).RootElement.Padding = new global::System.Windows.Forms.Padding(2, 18, 2, 2);
		this.GroupBox1.Size = new global::System.Drawing.Size(611, 211);
		this.GroupBox1.TabIndex = 15;
		this.GroupBox1.TabStop = false;
        this.GroupBox1.Text = "Selected PID Algorithm";

        this.lbl_PlusOnlyWarning.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_PlusOnlyWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbl_PlusOnlyWarning.ForeColor = System.Drawing.Color.Maroon;
        this.lbl_PlusOnlyWarning.Location = new System.Drawing.Point(2, 18);
        this.lbl_PlusOnlyWarning.Name = "lbl_PlusOnlyWarning";
        this.lbl_PlusOnlyWarning.Size = new System.Drawing.Size(607, 191);
        this.lbl_PlusOnlyWarning.TabIndex = 18;
        this.lbl_PlusOnlyWarning.Text = "ADDITIONAL OFFLINE PID ALGORITHMS ONLY AVAILABLE IN PLUS EDITION";
        this.lbl_PlusOnlyWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

		//
		//PictureBox1
		//
		this.PictureBox1.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
		this.PictureBox1.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.PictureBox1.Location = new global::System.Drawing.Point(2, 18);
		this.PictureBox1.Name = "PictureBox1";
		this.PictureBox1.Size = new global::System.Drawing.Size(607, 191);
		this.PictureBox1.TabIndex = 4;
		this.PictureBox1.TabStop = false;


		//'AlgorithmsPanel
		//'
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.GroupBox3);
		this.Controls.Add(this.GroupBox2);
		this.Controls.Add(this.GroupBox1);
		this.Name = "AlgorithmsPanel";
        this.Size = new System.Drawing.Size(620, 500);
        this.VisibleChanged += new System.EventHandler(this.AlgorithmsPanel_VisibleChanged);
        ((System.ComponentModel.ISupportInitialize)(this.GroupBox3)).EndInit();
		this.GroupBox3.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.GroupBox2)).EndInit();
		this.GroupBox2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.GroupBox1)).EndInit();
		this.GroupBox1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
		this.ResumeLayout(false);
	}

	internal global::Telerik.WinControls.UI.RadGroupBox GroupBox3;
	internal global::System.Windows.Forms.Label Label2;
	internal global::Telerik.WinControls.UI.RadGroupBox GroupBox2;
	internal global::System.Windows.Forms.TreeView PIDTree;
	internal global::Telerik.WinControls.UI.RadGroupBox GroupBox1;
	internal global::System.Windows.Forms.PictureBox PictureBox1;
    private System.Windows.Forms.Label lbl_PlusOnlyWarning;

}
}
