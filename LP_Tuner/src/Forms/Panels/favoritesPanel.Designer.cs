namespace LP_Tuner.Forms.Panels
{
    partial class favoritesPanel
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(favoritesPanel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAddFavorite = new System.Windows.Forms.Button();
            this.btnEditFavorite = new System.Windows.Forms.Button();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.loopView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.continueStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.createNewFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_copyFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.cMnu_EditFavorite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cMnu_OpenLoopInNewWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.txt_Filter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.HeaderPanel = new HeaderPanel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loopView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnAddFavorite);
            this.groupBox1.Controls.Add(this.btnEditFavorite);
            this.groupBox1.Controls.Add(this.ContinueButton);
            this.groupBox1.Controls.Add(this.removeButton);
            this.groupBox1.Controls.Add(this.loopView);
            this.groupBox1.Controls.Add(this.txt_Filter);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnCopy);
            this.groupBox1.Location = new System.Drawing.Point(3, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(374, 398);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "My PID Controllers (Select One to Continue)";
            // 
            // btnAddFavorite
            // 
            this.btnAddFavorite.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFavorite.Image")));
            this.btnAddFavorite.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnAddFavorite.Location = new System.Drawing.Point(6, 15);
            this.btnAddFavorite.Name = "btnAddFavorite";
            this.btnAddFavorite.Size = new System.Drawing.Size(32, 32);
            this.btnAddFavorite.TabIndex = 34;
            this.btnAddFavorite.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTip1.SetToolTip(this.btnAddFavorite, "Add New Loop to Favorites");
            this.btnAddFavorite.UseVisualStyleBackColor = true;
            this.btnAddFavorite.Click += new System.EventHandler(this.btnAddFavorite_Click);
            // 
            // btnEditFavorite
            // 
            this.btnEditFavorite.Enabled = false;
            this.btnEditFavorite.Image = ((System.Drawing.Image)(resources.GetObject("btnEditFavorite.Image")));
            this.btnEditFavorite.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnEditFavorite.Location = new System.Drawing.Point(120, 15);
            this.btnEditFavorite.Name = "btnEditFavorite";
            this.btnEditFavorite.Size = new System.Drawing.Size(32, 32);
            this.btnEditFavorite.TabIndex = 33;
            this.btnEditFavorite.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTip1.SetToolTip(this.btnEditFavorite, "Edit Selected Favorite");
            this.btnEditFavorite.UseVisualStyleBackColor = true;
            this.btnEditFavorite.Click += new System.EventHandler(this.EditCopyFavoritesClickEvent);
            // 
            // ContinueButton
            // 
            this.ContinueButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ContinueButton.Enabled = false;
            this.ContinueButton.Image = ((System.Drawing.Image)(resources.GetObject("ContinueButton.Image")));
            this.ContinueButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ContinueButton.Location = new System.Drawing.Point(279, 363);
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.Size = new System.Drawing.Size(92, 32);
            this.ContinueButton.TabIndex = 32;
            this.ContinueButton.Text = "Continue";
            this.ContinueButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ContinueButton.UseVisualStyleBackColor = true;
            this.ContinueButton.Visible = false;
            this.ContinueButton.Click += new System.EventHandler(this.saveAndContinueButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
            this.removeButton.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.removeButton.Location = new System.Drawing.Point(44, 15);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(32, 32);
            this.removeButton.TabIndex = 31;
            this.removeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.removeButton, "Remove from Favorites");
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // loopView
            // 
            this.loopView.AllowUserToAddRows = false;
            this.loopView.AllowUserToDeleteRows = false;
            this.loopView.AllowUserToOrderColumns = true;
            this.loopView.AllowUserToResizeRows = false;
            this.loopView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.loopView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.loopView.BackgroundColor = System.Drawing.Color.White;
            this.loopView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.loopView.ColumnHeadersHeight = 20;
            this.loopView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.loopView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.Column1});
            this.loopView.ContextMenuStrip = this.contextMenuStrip1;
            this.loopView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.loopView.Location = new System.Drawing.Point(3, 53);
            this.loopView.Name = "loopView";
            this.loopView.ReadOnly = true;
            this.loopView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.loopView.RowHeadersVisible = false;
            this.loopView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.loopView.Size = new System.Drawing.Size(368, 339);
            this.loopView.TabIndex = 0;
            this.loopView.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.loopView.EnabledChanged += new System.EventHandler(this.dataGridView1_EnabledChanged);
            this.loopView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.loopView_KeyDown);
            this.loopView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.loopView_MouseDoubleClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 40F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Tag ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 30F;
            this.dataGridViewTextBoxColumn3.HeaderText = "PID Type";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Description";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.continueStrip,
            this.toolStripSeparator1,
            this.createNewFavoriteToolStripMenuItem,
            this.deleteStrip,
            this.cMnu_copyFavorite,
            this.cMnu_EditFavorite,
            this.toolStripSeparator2,
            this.cMnu_OpenLoopInNewWindow});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(221, 148);
            // 
            // continueStrip
            // 
            this.continueStrip.Enabled = false;
            this.continueStrip.Image = ((System.Drawing.Image)(resources.GetObject("continueStrip.Image")));
            this.continueStrip.Name = "continueStrip";
            this.continueStrip.Size = new System.Drawing.Size(220, 22);
            this.continueStrip.Text = "Connect to Loop";
            this.continueStrip.Click += new System.EventHandler(this.continueStrip_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // createNewFavoriteToolStripMenuItem
            // 
            this.createNewFavoriteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("createNewFavoriteToolStripMenuItem.Image")));
            this.createNewFavoriteToolStripMenuItem.Name = "createNewFavoriteToolStripMenuItem";
            this.createNewFavoriteToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.createNewFavoriteToolStripMenuItem.Text = "Create New Favorite";
            this.createNewFavoriteToolStripMenuItem.Click += new System.EventHandler(this.btnAddFavorite_Click);
            // 
            // deleteStrip
            // 
            this.deleteStrip.Enabled = false;
            this.deleteStrip.Image = ((System.Drawing.Image)(resources.GetObject("deleteStrip.Image")));
            this.deleteStrip.Name = "deleteStrip";
            this.deleteStrip.Size = new System.Drawing.Size(220, 22);
            this.deleteStrip.Text = "Delete Favorite";
            this.deleteStrip.Click += new System.EventHandler(this.deleteStrip_Click);
            // 
            // cMnu_copyFavorite
            // 
            this.cMnu_copyFavorite.Enabled = false;
            this.cMnu_copyFavorite.Image = ((System.Drawing.Image)(resources.GetObject("cMnu_copyFavorite.Image")));
            this.cMnu_copyFavorite.Name = "cMnu_copyFavorite";
            this.cMnu_copyFavorite.Size = new System.Drawing.Size(220, 22);
            this.cMnu_copyFavorite.Text = "Copy Favorite";
            this.cMnu_copyFavorite.Click += new System.EventHandler(this.EditCopyFavoritesClickEvent);
            // 
            // cMnu_EditFavorite
            // 
            this.cMnu_EditFavorite.Enabled = false;
            this.cMnu_EditFavorite.Image = ((System.Drawing.Image)(resources.GetObject("cMnu_EditFavorite.Image")));
            this.cMnu_EditFavorite.Name = "cMnu_EditFavorite";
            this.cMnu_EditFavorite.Size = new System.Drawing.Size(220, 22);
            this.cMnu_EditFavorite.Text = "Edit Favorite";
            this.cMnu_EditFavorite.Click += new System.EventHandler(this.EditCopyFavoritesClickEvent);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // cMnu_OpenLoopInNewWindow
            // 
            this.cMnu_OpenLoopInNewWindow.Image = ((System.Drawing.Image)(resources.GetObject("cMnu_OpenLoopInNewWindow.Image")));
            this.cMnu_OpenLoopInNewWindow.Name = "cMnu_OpenLoopInNewWindow";
            this.cMnu_OpenLoopInNewWindow.Size = new System.Drawing.Size(220, 22);
            this.cMnu_OpenLoopInNewWindow.Text = "Open Loop In New Window";
            this.cMnu_OpenLoopInNewWindow.Click += new System.EventHandler(this.cMnu_OpenLoopInNewWindow_Click);
            // 
            // txt_Filter
            // 
            this.txt_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Filter.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.txt_Filter.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txt_Filter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Filter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Filter.Location = new System.Drawing.Point(192, 21);
            this.txt_Filter.MaximumSize = new System.Drawing.Size(179, 17);
            this.txt_Filter.MinimumSize = new System.Drawing.Size(179, 22);
            this.txt_Filter.Name = "txt_Filter";
            this.txt_Filter.Size = new System.Drawing.Size(179, 21);
            this.txt_Filter.TabIndex = 29;
            this.txt_Filter.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.txt_Filter.Enter += new System.EventHandler(this.textBox1_Enter);
            this.txt_Filter.Leave += new System.EventHandler(this.txt_Filter_Leave);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(155, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Filter:";
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = false;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.Location = new System.Drawing.Point(82, 15);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(32, 32);
            this.btnCopy.TabIndex = 35;
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.toolTip1.SetToolTip(this.btnCopy, "Copy Selected Favorite");
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.EditCopyFavoritesClickEvent);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.AltText = "scan or register a new loop to add a loop to favorites.";
            this.HeaderPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderPanel.DescriptionText = "connect to a previously saved loop.";
            this.HeaderPanel.HeaderText = "Favorites:";
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(377, 45);
            this.HeaderPanel.TabIndex = 31;
            // 
            // favoritesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.HeaderPanel);
            this.Controls.Add(this.groupBox1);
            this.Name = "favoritesPanel";
            this.Size = new System.Drawing.Size(377, 445);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loopView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView loopView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Filter;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteStrip;
        private System.Windows.Forms.ToolStripMenuItem continueStrip;
        private HeaderPanel HeaderPanel;
        private System.Windows.Forms.Button ContinueButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnEditFavorite;
        private System.Windows.Forms.Button btnAddFavorite;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem createNewFavoriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cMnu_copyFavorite;
        private System.Windows.Forms.ToolStripMenuItem cMnu_EditFavorite;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cMnu_OpenLoopInNewWindow;
    }
}
