/*
 * Shows the tag names in two drop-down lists and, on Add, checks the chosen index pair against the
 * pairs passed in before closing. With no tags it shows a message and closes as soon as it loads.
 * Callers read the public properties after the dialog closes. Cancel and the no-tag path leave
 * newCorrelationPair empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalsaLia.Statistics
{
    /// <summary>
    /// Lets the user pick two tags by index. The result is "i|j" in newCorrelationPair, with
    /// newTag1 and newTag2 holding i and j.
    /// </summary>
    public class correlation_DataSelectDialog : Form
    {
        private string[] existingCorrelationPairs;
        public string newCorrelationPair { get; set; }
        public string newTag1 { get; set; }
        public string newTag2 { get; set; }
        private Label lbl_Var1;
        private Label lbl_Var2;
        private ComboBox cb_Variable1;
        private ComboBox cb_Variable2;
        /// <summary>
        /// Stays null because InitializeComponent creates no container, which is why Dispose checks
        /// it before use.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnAdd;
        private Button btn_Cancel;

        public correlation_DataSelectDialog(DataTag[] _Tags, string[] _existCorrelationPairs)
        {
            InitializeComponent();
            if (_Tags.Length == 0)
            {
                MessageBox.Show("No Columns of Data Found...");
                this.newCorrelationPair = "";
                // The close is put off to the Load event, so the dialog shuts as soon as it is
                // shown; the rest of the setup below is skipped.
                this.Load += (s, e) => this.Close();
                return;
            }
            existingCorrelationPairs = _existCorrelationPairs;
            cb_Variable1.Items.Clear();
            cb_Variable2.Items.Clear();


            // Both lists hold the tag names in _Tags order, so a selected index is also an index
            // into _Tags.
            for (int i = 0; i < _Tags.Length; i++)
            {
                cb_Variable2.Items.Add(_Tags[i].tagName);
                cb_Variable1.Items.Add(_Tags[i].tagName);
            }
            // Both lists start on the first tag, so pressing Add at once gives "0|0".
            cb_Variable1.SelectedIndex = 0;
            cb_Variable2.SelectedIndex = 0;
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Order matters: "0|1" and "1|0" are different pairs, and a tag paired with itself is
            // allowed.
            string newVar = cb_Variable1.SelectedIndex.ToString() + "|" + cb_Variable2.SelectedIndex.ToString();
            newTag1 = cb_Variable1.SelectedIndex.ToString();
            newTag2 = cb_Variable2.SelectedIndex.ToString();
            // A duplicate keeps the dialog open, but newTag1 and newTag2 are already overwritten.
            for (int i = 0; i < existingCorrelationPairs.Length; i++)
            {
                if (newVar == existingCorrelationPairs[i])
                {
                    MessageBox.Show("This Correlation Pair Already Exists", "Duplicate Correlation Pair");
                    return;
                }
            }
            // Only a pair not found in the list is stored before closing.
            this.newCorrelationPair = newVar;
            this.Close();
        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // An empty pair marks a cancel.
            this.newCorrelationPair = "";
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter presses Add and Escape presses Cancel through AcceptButton and CancelButton. Both
        /// lists are drop-down-only, so no typed text can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Var1 = new System.Windows.Forms.Label();
            this.lbl_Var2 = new System.Windows.Forms.Label();
            this.cb_Variable1 = new System.Windows.Forms.ComboBox();
            this.cb_Variable2 = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Var1
            // 
            this.lbl_Var1.AutoSize = true;
            this.lbl_Var1.Location = new System.Drawing.Point(11, 14);
            this.lbl_Var1.Name = "lbl_Var1";
            this.lbl_Var1.Size = new System.Drawing.Size(54, 13);
            this.lbl_Var1.TabIndex = 0;
            this.lbl_Var1.Text = "Variable 1";
            // 
            // lbl_Var2
            // 
            this.lbl_Var2.AutoSize = true;
            this.lbl_Var2.Location = new System.Drawing.Point(11, 49);
            this.lbl_Var2.Name = "lbl_Var2";
            this.lbl_Var2.Size = new System.Drawing.Size(54, 13);
            this.lbl_Var2.TabIndex = 1;
            this.lbl_Var2.Text = "Variable 2";
            // 
            // cb_Variable1
            // 
            this.cb_Variable1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Variable1.FormattingEnabled = true;
            this.cb_Variable1.Location = new System.Drawing.Point(71, 11);
            this.cb_Variable1.Name = "cb_Variable1";
            this.cb_Variable1.Size = new System.Drawing.Size(236, 21);
            this.cb_Variable1.TabIndex = 2;
            // 
            // cb_Variable2
            // 
            this.cb_Variable2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_Variable2.FormattingEnabled = true;
            this.cb_Variable2.Location = new System.Drawing.Point(71, 46);
            this.cb_Variable2.Name = "cb_Variable2";
            this.cb_Variable2.Size = new System.Drawing.Size(236, 21);
            this.cb_Variable2.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(232, 82);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(151, 82);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // correlation_DataSelectDialog
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(320, 120);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.cb_Variable2);
            this.Controls.Add(this.cb_Variable1);
            this.Controls.Add(this.lbl_Var2);
            this.Controls.Add(this.lbl_Var1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "correlation_DataSelectDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Variable(s) for Correlation Analysis";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
