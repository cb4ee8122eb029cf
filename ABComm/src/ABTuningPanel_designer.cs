/*
 * Designer-generated setup of the panel's child controls: value labels for the Recommended,
 * Original and Current rows, the two Send buttons, and three group boxes and picture boxes that
 * start hidden or sit inside hidden boxes. It wires the Send buttons' Click handlers and the
 * panel's VisibleChanged and Paint handlers. The row label and button positions set here are
 * replaced by SetUpButtons on each paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;

namespace ABComm
{
    partial class ABTuningPanel
    {        
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Called with true by the public Dispose in the other part of the class; disposes the
        /// components container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
  
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ABTuningPanel));
            this.gb_Current = new JalsaLia.FlashyGroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCurAction = new System.Windows.Forms.Label();
            this.lblCurD = new System.Windows.Forms.Label();
            this.lblCurP = new System.Windows.Forms.Label();
            this.lblCurI = new System.Windows.Forms.Label();
            this.pbCurD = new System.Windows.Forms.PictureBox();
            this.pbCurI = new System.Windows.Forms.PictureBox();
            this.pbCurP = new System.Windows.Forms.PictureBox();
            this.gb_Original = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblOrigAction = new System.Windows.Forms.Label();
            this.lblOrigD = new System.Windows.Forms.Label();
            this.lblOrigP = new System.Windows.Forms.Label();
            this.lblOrigI = new System.Windows.Forms.Label();
            this.btnImplementOriginal = new System.Windows.Forms.Button();
            this.gb_LoopPro = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblRecAction = new System.Windows.Forms.Label();
            this.lblRecD = new System.Windows.Forms.Label();
            this.lblRecP = new System.Windows.Forms.Label();
            this.lblRecI = new System.Windows.Forms.Label();
            this.btnImplementSuggested = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblOrigF = new System.Windows.Forms.Label();
            this.lblRecF = new System.Windows.Forms.Label();
            this.gb_Current.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurP)).BeginInit();
            this.gb_Original.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.gb_LoopPro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // gb_Current
            // 
            this.gb_Current.Controls.Add(this.label4);
            this.gb_Current.Controls.Add(this.lblCurAction);
            this.gb_Current.Controls.Add(this.lblCurD);
            this.gb_Current.Controls.Add(this.lblCurP);
            this.gb_Current.Controls.Add(this.lblCurI);
            this.gb_Current.Location = new System.Drawing.Point(21, 152);
            this.gb_Current.Name = "gb_Current";
            this.gb_Current.Size = new System.Drawing.Size(196, 148);
            this.gb_Current.TabIndex = 4;
            this.gb_Current.TabStop = false;
            this.gb_Current.Text = "Current Tunings";
            this.gb_Current.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(34, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 125;
            this.label4.Text = "Action";
            // 
            // lblCurAction
            // 
            this.lblCurAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblCurAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurAction.Location = new System.Drawing.Point(100, 19);
            this.lblCurAction.Name = "lblCurAction";
            this.lblCurAction.Size = new System.Drawing.Size(86, 20);
            this.lblCurAction.TabIndex = 124;
            this.lblCurAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurD
            // 
            this.lblCurD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblCurD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurD.Location = new System.Drawing.Point(100, 97);
            this.lblCurD.Name = "lblCurD";
            this.lblCurD.Size = new System.Drawing.Size(86, 20);
            this.lblCurD.TabIndex = 119;
            this.lblCurD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurP
            // 
            this.lblCurP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblCurP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurP.Location = new System.Drawing.Point(100, 45);
            this.lblCurP.Name = "lblCurP";
            this.lblCurP.Size = new System.Drawing.Size(86, 20);
            this.lblCurP.TabIndex = 118;
            this.lblCurP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurI
            // 
            this.lblCurI.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblCurI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurI.Location = new System.Drawing.Point(100, 71);
            this.lblCurI.Name = "lblCurI";
            this.lblCurI.Size = new System.Drawing.Size(86, 20);
            this.lblCurI.TabIndex = 117;
            this.lblCurI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbCurD
            // 
            this.pbCurD.Location = new System.Drawing.Point(356, 306);
            this.pbCurD.Name = "pbCurD";
            this.pbCurD.Size = new System.Drawing.Size(91, 20);
            this.pbCurD.TabIndex = 123;
            this.pbCurD.TabStop = false;
            this.pbCurD.Visible = false;
            // 
            // pbCurI
            // 
            this.pbCurI.Location = new System.Drawing.Point(259, 306);
            this.pbCurI.Name = "pbCurI";
            this.pbCurI.Size = new System.Drawing.Size(91, 20);
            this.pbCurI.TabIndex = 122;
            this.pbCurI.TabStop = false;
            this.pbCurI.Visible = false;
            // 
            // pbCurP
            // 
            this.pbCurP.Location = new System.Drawing.Point(165, 306);
            this.pbCurP.Name = "pbCurP";
            this.pbCurP.Size = new System.Drawing.Size(91, 20);
            this.pbCurP.TabIndex = 121;
            this.pbCurP.TabStop = false;
            this.pbCurP.Visible = false;
            // 
            // gb_Original
            // 
            this.gb_Original.Controls.Add(this.label2);
            this.gb_Original.Controls.Add(this.pictureBox4);
            this.gb_Original.Controls.Add(this.pictureBox5);
            this.gb_Original.Controls.Add(this.pictureBox6);
            this.gb_Original.Location = new System.Drawing.Point(424, 152);
            this.gb_Original.Name = "gb_Original";
            this.gb_Original.Size = new System.Drawing.Size(185, 148);
            this.gb_Original.TabIndex = 5;
            this.gb_Original.TabStop = false;
            this.gb_Original.Text = "Original Tuning Values";
            this.gb_Original.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 129;
            this.label2.Text = "Action";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(4, 99);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(91, 20);
            this.pictureBox4.TabIndex = 128;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(4, 73);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(91, 20);
            this.pictureBox5.TabIndex = 127;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(4, 47);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(91, 20);
            this.pictureBox6.TabIndex = 126;
            this.pictureBox6.TabStop = false;
            // 
            // lblOrigAction
            // 
            this.lblOrigAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblOrigAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigAction.Location = new System.Drawing.Point(121, 77);
            this.lblOrigAction.Name = "lblOrigAction";
            this.lblOrigAction.Size = new System.Drawing.Size(72, 20);
            this.lblOrigAction.TabIndex = 124;
            this.lblOrigAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOrigD
            // 
            this.lblOrigD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblOrigD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigD.Location = new System.Drawing.Point(409, 74);
            this.lblOrigD.Name = "lblOrigD";
            this.lblOrigD.Size = new System.Drawing.Size(72, 20);
            this.lblOrigD.TabIndex = 119;
            this.lblOrigD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOrigP
            // 
            this.lblOrigP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblOrigP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigP.Location = new System.Drawing.Point(215, 77);
            this.lblOrigP.Name = "lblOrigP";
            this.lblOrigP.Size = new System.Drawing.Size(72, 20);
            this.lblOrigP.TabIndex = 118;
            this.lblOrigP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOrigI
            // 
            this.lblOrigI.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblOrigI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigI.Location = new System.Drawing.Point(302, 74);
            this.lblOrigI.Name = "lblOrigI";
            this.lblOrigI.Size = new System.Drawing.Size(72, 20);
            this.lblOrigI.TabIndex = 117;
            this.lblOrigI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnImplementOriginal
            // 
            this.btnImplementOriginal.Image = ((System.Drawing.Image)(resources.GetObject("btnImplementOriginal.Image")));
            this.btnImplementOriginal.Location = new System.Drawing.Point(20, 77);
            this.btnImplementOriginal.Name = "btnImplementOriginal";
            this.btnImplementOriginal.Size = new System.Drawing.Size(72, 38);
            this.btnImplementOriginal.TabIndex = 2;
            this.btnImplementOriginal.Text = "Send";
            this.btnImplementOriginal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImplementOriginal.UseVisualStyleBackColor = true;            
            this.btnImplementOriginal.Click += new System.EventHandler(this.btnImplementOriginal_Click);
            // 
            // gb_LoopPro
            // 
            this.gb_LoopPro.Controls.Add(this.label1);
            this.gb_LoopPro.Controls.Add(this.pictureBox1);
            this.gb_LoopPro.Controls.Add(this.pictureBox2);
            this.gb_LoopPro.Controls.Add(this.pictureBox3);
            this.gb_LoopPro.Location = new System.Drawing.Point(223, 152);
            this.gb_LoopPro.Name = "gb_LoopPro";
            this.gb_LoopPro.Size = new System.Drawing.Size(195, 148);
            this.gb_LoopPro.TabIndex = 4;
            this.gb_LoopPro.TabStop = false;
            this.gb_LoopPro.Text = "Recommended Tuning Values";
            this.gb_LoopPro.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 129;
            this.label1.Text = "Action";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(8, 99);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 20);
            this.pictureBox1.TabIndex = 128;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(8, 73);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(91, 20);
            this.pictureBox2.TabIndex = 127;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(8, 47);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(91, 20);
            this.pictureBox3.TabIndex = 126;
            this.pictureBox3.TabStop = false;
            // 
            // lblRecAction
            // 
            this.lblRecAction.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRecAction.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecAction.Location = new System.Drawing.Point(121, 46);
            this.lblRecAction.Name = "lblRecAction";
            this.lblRecAction.Size = new System.Drawing.Size(72, 20);
            this.lblRecAction.TabIndex = 116;
            this.lblRecAction.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecD
            // 
            this.lblRecD.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRecD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecD.Location = new System.Drawing.Point(409, 46);
            this.lblRecD.Name = "lblRecD";
            this.lblRecD.Size = new System.Drawing.Size(72, 20);
            this.lblRecD.TabIndex = 111;
            this.lblRecD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecP
            // 
            this.lblRecP.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRecP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecP.Location = new System.Drawing.Point(215, 46);
            this.lblRecP.Name = "lblRecP";
            this.lblRecP.Size = new System.Drawing.Size(72, 20);
            this.lblRecP.TabIndex = 110;
            this.lblRecP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecI
            // 
            this.lblRecI.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRecI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecI.Location = new System.Drawing.Point(302, 46);
            this.lblRecI.Name = "lblRecI";
            this.lblRecI.Size = new System.Drawing.Size(72, 20);
            this.lblRecI.TabIndex = 109;
            this.lblRecI.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnImplementSuggested
            // 
            this.btnImplementSuggested.Image = ((System.Drawing.Image)(resources.GetObject("btnImplementSuggested.Image")));
            this.btnImplementSuggested.Location = new System.Drawing.Point(20, 28);
            this.btnImplementSuggested.Name = "btnImplementSuggested";
            this.btnImplementSuggested.Size = new System.Drawing.Size(72, 38);
            this.btnImplementSuggested.TabIndex = 1;
            this.btnImplementSuggested.Text = "Send";
            this.btnImplementSuggested.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImplementSuggested.UseVisualStyleBackColor = true;            
            this.btnImplementSuggested.Click += new System.EventHandler(this.btnImplementSuggested_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(39, 313);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 134;
            this.label5.Text = "Recommended Tunings";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(39, 344);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 135;
            this.label6.Text = "Original Tunings";
            this.label6.Visible = false;
            // 
            // lblOrigF
            // 
            this.lblOrigF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblOrigF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOrigF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrigF.Location = new System.Drawing.Point(507, 74);
            this.lblOrigF.Name = "lblOrigF";
            this.lblOrigF.Size = new System.Drawing.Size(72, 20);
            this.lblOrigF.TabIndex = 137;
            this.lblOrigF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecF
            // 
            this.lblRecF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblRecF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblRecF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecF.Location = new System.Drawing.Point(507, 46);
            this.lblRecF.Name = "lblRecF";
            this.lblRecF.Size = new System.Drawing.Size(72, 20);
            this.lblRecF.TabIndex = 136;
            this.lblRecF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ABTuningPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblOrigF);
            this.Controls.Add(this.lblRecF);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pbCurD);
            this.Controls.Add(this.pbCurI);
            this.Controls.Add(this.lblOrigAction);
            this.Controls.Add(this.pbCurP);
            this.Controls.Add(this.lblOrigP);
            this.Controls.Add(this.lblOrigD);
            this.Controls.Add(this.lblOrigI);
            this.Controls.Add(this.btnImplementSuggested);
            this.Controls.Add(this.lblRecD);
            this.Controls.Add(this.lblRecAction);
            this.Controls.Add(this.btnImplementOriginal);
            this.Controls.Add(this.lblRecI);
            this.Controls.Add(this.lblRecP);
            this.Controls.Add(this.gb_Current);
            this.Controls.Add(this.gb_Original);
            this.Controls.Add(this.gb_LoopPro);
            this.Name = "ABTuningPanel";
            this.Size = new System.Drawing.Size(640, 127);
            this.VisibleChanged += new System.EventHandler(this.ABTuningPanel_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ABTuningPanel_Paint);
            this.gb_Current.ResumeLayout(false);
            this.gb_Current.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurP)).EndInit();
            this.gb_Original.ResumeLayout(false);
            this.gb_Original.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.gb_LoopPro.ResumeLayout(false);
            this.gb_LoopPro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private FlashyGroupBox gb_Current;
        internal Label lblCurAction;
        private GroupBox gb_Original;
        internal Label lblOrigAction;
        internal Label lblOrigD, lblOrigP, lblOrigI;        
        private Button btnImplementOriginal;
        private GroupBox gb_LoopPro;
        internal Label lblRecAction;
        internal Label lblRecD, lblRecP, lblRecI;
        private Button btnImplementSuggested;
        private PictureBox pbCurD;
        private PictureBox pbCurI;
        private PictureBox pbCurP;
        internal Label lblCurD, lblCurP, lblCurI;
        private Label label2;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Label label5;
        private Label label6;
        private Label label4;
        internal Label lblOrigF, lblRecF;
    }
}
