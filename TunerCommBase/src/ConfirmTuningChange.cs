/*
 * Shows a confirmation dialog that lists, for one block, the current and recommended values for
 * action, P, I, D and optionally F, each row with an image beside it. Both constructors go through
 * CommonInitialization, which builds the controls and fills them in. The five-value constructor
 * then places the F row below the D row and grows the form. The write button stays disabled until
 * the combo box shows its second item. Clicking it sets goAhead and closes the form, so the caller
 * reads goAhead after the dialog closes to decide whether to proceed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TunerCommBase
{
    public class ConfirmTuningChange : System.Windows.Forms.Form
    {
        private System.Windows.Forms.LinkLabel LinkToLicense;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label lblAfterAction;
        internal System.Windows.Forms.Label lblAfterD;
        internal System.Windows.Forms.Label lblAfterp;
        internal System.Windows.Forms.Label lblAfterI;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label lblBeforeAction;
        private System.Windows.Forms.PictureBox pbOrigD;
        private System.Windows.Forms.PictureBox pbOrigI;
        private System.Windows.Forms.PictureBox pbOrigP;
        internal System.Windows.Forms.Label lblBeforeD;
        internal System.Windows.Forms.Label lblBeforeP;
        internal System.Windows.Forms.Label lblBeforeI;
        internal System.Windows.Forms.Label lblAfterF;
        private System.Windows.Forms.PictureBox pbOrigF;
        internal System.Windows.Forms.Label lblBeforeF;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbConfirm;
        /// <summary>
        /// Set true only by button1_Click, so closing by Cancel, Escape or the window leaves it
        /// false.
        /// </summary>
        public bool goAhead = false;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public ConfirmTuningChange(Image PPic, Image IPic, Image DPic, Image FPic,
                                    string Action1, string P1, string I1, string D1, string F1,
                                    string Action2, string P2, string I2, string D2, string F2, string LoopID)
        {
            // Must come before the F assignments below, because InitializeComponent inside it
            // creates the F controls.
            CommonInitialization(PPic, IPic, DPic, Action1, P1, I1, D1, Action2, P2, I2, D2, LoopID, true);

            this.pbOrigF.BackgroundImage = FPic;
            this.lblBeforeF.Text = F1;
            this.lblAfterF.Text = F2;

            this.pbOrigF.Location=this.pbOrigD.Location;
            this.pbOrigF.Top     +=26;
            this.lblBeforeF.Location = this.lblBeforeD.Location;
            this.lblBeforeF.Top += 26;
            this.lblAfterF.Location = this.lblAfterD.Location;
            this.lblAfterF.Top += 26;

            this.panel1.Top += 26;
            this.Height += 26;
        }
        public ConfirmTuningChange(Image PPic, Image IPic, Image DPic,
                                    string Action1, string P1, string I1, string D1,
                                    string Action2, string P2, string I2, string D2, string LoopID)
        {
            // Passing false hides the F row, and the form keeps its designer height.
            CommonInitialization(PPic, IPic, DPic, Action1, P1, I1, D1, Action2, P2, I2, D2, LoopID, false);
        }
           
        private void CommonInitialization(Image PPic, Image IPic, Image DPic,
            string Action1, string P1, string I1, string D1,
            string Action2, string P2, string I2, string D2, string LoopID, bool showF)
        {
            // Runs first because every following line uses controls that it creates.
            InitializeComponent();

            // Stays disabled until cmbConfirm_SelectedIndexChanged sees index 1.
            this.button1.Enabled = false;
            this.pbOrigP.BackgroundImage = PPic;
            this.pbOrigI.BackgroundImage = IPic;
            this.pbOrigD.BackgroundImage = DPic;
            this.lblBeforeAction.Text = Action1;
            this.lblBeforeP.Text = P1;
            this.lblBeforeI.Text = I1;
            this.lblBeforeD.Text = D1;
            this.lblAfterAction.Text = Action2;
            this.lblAfterp.Text = P2;
            this.lblAfterI.Text = I2;
            this.lblAfterD.Text = D2;
            this.pbOrigF.Visible    = showF;
            this.lblBeforeF.Visible = showF;
            this.lblAfterF.Visible  = showF;
            // Starts on "No", and the handler this raises keeps button1 disabled.
            this.cmbConfirm.SelectedIndex = 0;
            this.Text = "Confirm Tuning Change for Block: " + LoopID ;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            goAhead = true;
            this.Close();
        }

        /// <summary>
        /// button2 is also the form's CancelButton with DialogResult.Cancel, so pressing Escape
        /// closes the form the same way and leaves goAhead false.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens EULA.pdf from the application's startup folder through the shell with the "open"
        /// verb, so the program registered for PDF files displays it. Any exception, such as a
        /// missing file or no registered program, is shown in a message box instead of being passed
        /// to the caller.
        /// </summary>
        private void LinkToLicense_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.Verb = "open";
                startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

                string path = System.Windows.Forms.Application.StartupPath + "\\EULA.pdf";
                startInfo.FileName = path;
                startInfo.UseShellExecute = true;

                System.Diagnostics.Process.Start(startInfo);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Could Not Open License Agreement: " + ex.Message, "Error Opening License Agreement");
            }
        }

        private void cmbConfirm_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 is "Yes" in the item list set in InitializeComponent. Reordering those items
            // would change which choice enables writing.
            this.button1.Enabled = (this.cmbConfirm.SelectedIndex == 1);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the components container only on an explicit dispose. base.Dispose handles the
        /// form's own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmTuningChange));
            this.LinkToLicense = new System.Windows.Forms.LinkLabel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblAfterAction = new System.Windows.Forms.Label();
            this.lblAfterD = new System.Windows.Forms.Label();
            this.lblAfterp = new System.Windows.Forms.Label();
            this.lblAfterI = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblBeforeAction = new System.Windows.Forms.Label();
            this.pbOrigD = new System.Windows.Forms.PictureBox();
            this.pbOrigI = new System.Windows.Forms.PictureBox();
            this.pbOrigP = new System.Windows.Forms.PictureBox();
            this.lblBeforeD = new System.Windows.Forms.Label();
            this.lblBeforeP = new System.Windows.Forms.Label();
            this.lblBeforeI = new System.Windows.Forms.Label();
            this.lblAfterF = new System.Windows.Forms.Label();
            this.pbOrigF = new System.Windows.Forms.PictureBox();
            this.lblBeforeF = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmbConfirm = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigF)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LinkToLicense
            // 
            this.LinkToLicense.AutoSize = true;
            this.LinkToLicense.Location = new System.Drawing.Point(311, 135);
            this.LinkToLicense.Name = "LinkToLicense";
            this.LinkToLicense.Size = new System.Drawing.Size(253, 13);
            this.LinkToLicense.TabIndex = 164;
            this.LinkToLicense.TabStop = true;
            this.LinkToLicense.Text = "Click Here to View the Complete License Agreement";
            this.LinkToLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkToLicense_LinkClicked);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(431, 88);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(133, 30);
            this.button2.TabIndex = 147;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(431, 49);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(133, 30);
            this.button1.TabIndex = 146;
            this.button1.Text = "Write Tunings";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(8, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(390, 20);
            this.label8.TabIndex = 162;
            this.label8.Text = "Select \"Yes\" from the following box to continue.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(355, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 161;
            this.label7.Text = "Recommended";
            // 
            // lblAfterAction
            // 
            this.lblAfterAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAfterAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAfterAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfterAction.Location = new System.Drawing.Point(348, 31);
            this.lblAfterAction.Name = "lblAfterAction";
            this.lblAfterAction.Size = new System.Drawing.Size(86, 20);
            this.lblAfterAction.TabIndex = 160;
            this.lblAfterAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterD
            // 
            this.lblAfterD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAfterD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAfterD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfterD.Location = new System.Drawing.Point(348, 107);
            this.lblAfterD.Name = "lblAfterD";
            this.lblAfterD.Size = new System.Drawing.Size(86, 20);
            this.lblAfterD.TabIndex = 159;
            this.lblAfterD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterp
            // 
            this.lblAfterp.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAfterp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAfterp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfterp.Location = new System.Drawing.Point(348, 55);
            this.lblAfterp.Name = "lblAfterp";
            this.lblAfterp.Size = new System.Drawing.Size(86, 20);
            this.lblAfterp.TabIndex = 158;
            this.lblAfterp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterI
            // 
            this.lblAfterI.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAfterI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAfterI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfterI.Location = new System.Drawing.Point(348, 81);
            this.lblAfterI.Name = "lblAfterI";
            this.lblAfterI.Size = new System.Drawing.Size(86, 20);
            this.lblAfterI.TabIndex = 157;
            this.lblAfterI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(264, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 156;
            this.label1.Text = "Current";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(156, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 155;
            this.label6.Text = "Action";
            // 
            // lblBeforeAction
            // 
            this.lblBeforeAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblBeforeAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBeforeAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeforeAction.Location = new System.Drawing.Point(238, 31);
            this.lblBeforeAction.Name = "lblBeforeAction";
            this.lblBeforeAction.Size = new System.Drawing.Size(86, 20);
            this.lblBeforeAction.TabIndex = 154;
            this.lblBeforeAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbOrigD
            // 
            this.pbOrigD.Location = new System.Drawing.Point(125, 107);
            this.pbOrigD.Name = "pbOrigD";
            this.pbOrigD.Size = new System.Drawing.Size(91, 20);
            this.pbOrigD.TabIndex = 153;
            this.pbOrigD.TabStop = false;
            // 
            // pbOrigI
            // 
            this.pbOrigI.Location = new System.Drawing.Point(125, 81);
            this.pbOrigI.Name = "pbOrigI";
            this.pbOrigI.Size = new System.Drawing.Size(91, 20);
            this.pbOrigI.TabIndex = 152;
            this.pbOrigI.TabStop = false;
            // 
            // pbOrigP
            // 
            this.pbOrigP.Location = new System.Drawing.Point(125, 55);
            this.pbOrigP.Name = "pbOrigP";
            this.pbOrigP.Size = new System.Drawing.Size(91, 20);
            this.pbOrigP.TabIndex = 151;
            this.pbOrigP.TabStop = false;
            // 
            // lblBeforeD
            // 
            this.lblBeforeD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblBeforeD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBeforeD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeforeD.Location = new System.Drawing.Point(238, 107);
            this.lblBeforeD.Name = "lblBeforeD";
            this.lblBeforeD.Size = new System.Drawing.Size(86, 20);
            this.lblBeforeD.TabIndex = 150;
            this.lblBeforeD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeP
            // 
            this.lblBeforeP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblBeforeP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBeforeP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeforeP.Location = new System.Drawing.Point(238, 55);
            this.lblBeforeP.Name = "lblBeforeP";
            this.lblBeforeP.Size = new System.Drawing.Size(86, 20);
            this.lblBeforeP.TabIndex = 149;
            this.lblBeforeP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBeforeI
            // 
            this.lblBeforeI.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblBeforeI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBeforeI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeforeI.Location = new System.Drawing.Point(238, 81);
            this.lblBeforeI.Name = "lblBeforeI";
            this.lblBeforeI.Size = new System.Drawing.Size(86, 20);
            this.lblBeforeI.TabIndex = 148;
            this.lblBeforeI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAfterF
            // 
            this.lblAfterF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAfterF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAfterF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAfterF.Location = new System.Drawing.Point(348, 115);
            this.lblAfterF.Name = "lblAfterF";
            this.lblAfterF.Size = new System.Drawing.Size(86, 20);
            this.lblAfterF.TabIndex = 167;
            this.lblAfterF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbOrigF
            // 
            this.pbOrigF.Location = new System.Drawing.Point(125, 115);
            this.pbOrigF.Name = "pbOrigF";
            this.pbOrigF.Size = new System.Drawing.Size(91, 20);
            this.pbOrigF.TabIndex = 166;
            this.pbOrigF.TabStop = false;
            // 
            // lblBeforeF
            // 
            this.lblBeforeF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblBeforeF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBeforeF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBeforeF.Location = new System.Drawing.Point(238, 115);
            this.lblBeforeF.Name = "lblBeforeF";
            this.lblBeforeF.Size = new System.Drawing.Size(86, 20);
            this.lblBeforeF.TabIndex = 165;
            this.lblBeforeF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbConfirm);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.LinkToLicense);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Location = new System.Drawing.Point(3, 141);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(572, 161);
            this.panel1.TabIndex = 168;
            // 
            // cmbConfirm
            // 
            this.cmbConfirm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConfirm.FormattingEnabled = true;
            this.cmbConfirm.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.cmbConfirm.Location = new System.Drawing.Point(431, 2);
            this.cmbConfirm.Name = "cmbConfirm";
            this.cmbConfirm.Size = new System.Drawing.Size(133, 21);
            this.cmbConfirm.TabIndex = 166;
            this.cmbConfirm.SelectedIndexChanged += new System.EventHandler(this.cmbConfirm_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(412, 94);
            this.label2.TabIndex = 165;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // ConfirmTuningChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(577, 305);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblAfterF);
            this.Controls.Add(this.pbOrigF);
            this.Controls.Add(this.lblBeforeF);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblAfterAction);
            this.Controls.Add(this.lblAfterD);
            this.Controls.Add(this.lblAfterp);
            this.Controls.Add(this.lblAfterI);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblBeforeAction);
            this.Controls.Add(this.pbOrigD);
            this.Controls.Add(this.pbOrigI);
            this.Controls.Add(this.pbOrigP);
            this.Controls.Add(this.lblBeforeD);
            this.Controls.Add(this.lblBeforeP);
            this.Controls.Add(this.lblBeforeI);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConfirmTuningChange";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Confirm Tuning Change";
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOrigF)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
