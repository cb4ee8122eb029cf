using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;

namespace JalsaLia
{
	public partial class OutputAnalysis_FCE : System.Windows.Forms.UserControl
	{
		private GradientColoredTextPanel gtxt_USV;
		internal System.Windows.Forms.LinkLabel lnk_LSL;
		internal System.Windows.Forms.LinkLabel lnk_LDL;
		internal System.Windows.Forms.LinkLabel lnk_UDL;
		internal System.Windows.Forms.LinkLabel lnk_USL;
		internal System.Windows.Forms.Label lbl_LSR;
		internal System.Windows.Forms.Label lbl_LDR;
		internal System.Windows.Forms.Label lbl_Normal;
		internal System.Windows.Forms.Label lbl_UDR;
		internal System.Windows.Forms.Label lbl_USR;
		private GradientColoredTextPanel gtxt_UDV;
		private GradientColoredTextPanel gtxt_Normal;
		private GradientColoredTextPanel gtxt_LDV;
		private GradientColoredTextPanel gtxt_LSV;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lnk_LSL = new System.Windows.Forms.LinkLabel();
			this.lnk_LDL = new System.Windows.Forms.LinkLabel();
			this.lnk_UDL = new System.Windows.Forms.LinkLabel();
			this.lnk_USL = new System.Windows.Forms.LinkLabel();
			this.lbl_LSR = new System.Windows.Forms.Label();
			this.lbl_LDR = new System.Windows.Forms.Label();
			this.lbl_Normal = new System.Windows.Forms.Label();
			this.lbl_UDR = new System.Windows.Forms.Label();
			this.lbl_USR = new System.Windows.Forms.Label();
			this.gtxt_LSV = new JalsaLia.GradientColoredTextPanel();
			this.gtxt_LDV = new JalsaLia.GradientColoredTextPanel();
			this.gtxt_Normal = new JalsaLia.GradientColoredTextPanel();
			this.gtxt_UDV = new JalsaLia.GradientColoredTextPanel();
			this.gtxt_USV = new JalsaLia.GradientColoredTextPanel();
			this.SuspendLayout();
			// 
			// lnk_LSL
			// 
			this.lnk_LSL.AutoSize = true;
			this.lnk_LSL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnk_LSL.Location = new System.Drawing.Point(409, 133);
			this.lnk_LSL.Name = "lnk_LSL";
			this.lnk_LSL.Size = new System.Drawing.Size(25, 13);
			this.lnk_LSL.TabIndex = 27;
			this.lnk_LSL.TabStop = true;
			this.lnk_LSL.Text = "(<5)";
			this.lnk_LSL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeLimits);
			// 
			// lnk_LDL
			// 
			this.lnk_LDL.AutoSize = true;
			this.lnk_LDL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnk_LDL.Location = new System.Drawing.Point(419, 105);
			this.lnk_LDL.Name = "lnk_LDL";
			this.lnk_LDL.Size = new System.Drawing.Size(31, 13);
			this.lnk_LDL.TabIndex = 26;
			this.lnk_LDL.TabStop = true;
			this.lnk_LDL.Text = "(<15)";
			this.lnk_LDL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeLimits);
			// 
			// lnk_UDL
			// 
			this.lnk_UDL.AutoSize = true;
			this.lnk_UDL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnk_UDL.Location = new System.Drawing.Point(419, 49);
			this.lnk_UDL.Name = "lnk_UDL";
			this.lnk_UDL.Size = new System.Drawing.Size(31, 13);
			this.lnk_UDL.TabIndex = 25;
			this.lnk_UDL.TabStop = true;
			this.lnk_UDL.Text = "(>85)";
			this.lnk_UDL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeLimits);
			// 
			// lnk_USL
			// 
			this.lnk_USL.AutoSize = true;
			this.lnk_USL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.lnk_USL.Location = new System.Drawing.Point(410, 22);
			this.lnk_USL.Name = "lnk_USL";
			this.lnk_USL.Size = new System.Drawing.Size(31, 13);
			this.lnk_USL.TabIndex = 24;
			this.lnk_USL.TabStop = true;
			this.lnk_USL.Text = "(>95)";
			this.lnk_USL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeLimits);
			// 
			// lbl_LSR
			// 
			this.lbl_LSR.AutoSize = true;
			this.lbl_LSR.Location = new System.Drawing.Point(153, 133);
			this.lbl_LSR.Name = "lbl_LSR";
			this.lbl_LSR.Size = new System.Drawing.Size(260, 13);
			this.lbl_LSR.TabIndex = 23;
			this.lbl_LSR.Text = "Percent of Time Spent in the Lower Saturation Range";
			// 
			// lbl_LDR
			// 
			this.lbl_LDR.AutoSize = true;
			this.lbl_LDR.Location = new System.Drawing.Point(153, 105);
			this.lbl_LDR.Name = "lbl_LDR";
			this.lbl_LDR.Size = new System.Drawing.Size(269, 13);
			this.lbl_LDR.TabIndex = 22;
			this.lbl_LDR.Text = "Percent of Time Spent in the Lower Dimensional Range";
			// 
			// lbl_Normal
			// 
			this.lbl_Normal.AutoSize = true;
			this.lbl_Normal.Location = new System.Drawing.Point(153, 77);
			this.lbl_Normal.Name = "lbl_Normal";
			this.lbl_Normal.Size = new System.Drawing.Size(262, 13);
			this.lbl_Normal.TabIndex = 21;
			this.lbl_Normal.Text = "Percent of Time Spent in the Normal Operating Range";
			// 
			// lbl_UDR
			// 
			this.lbl_UDR.AutoSize = true;
			this.lbl_UDR.Location = new System.Drawing.Point(153, 49);
			this.lbl_UDR.Name = "lbl_UDR";
			this.lbl_UDR.Size = new System.Drawing.Size(269, 13);
			this.lbl_UDR.TabIndex = 20;
			this.lbl_UDR.Text = "Percent of Time Spent in the Upper Dimensional Range";
			// 
			// lbl_USR
			// 
			this.lbl_USR.AutoSize = true;
			this.lbl_USR.Location = new System.Drawing.Point(153, 22);
			this.lbl_USR.Name = "lbl_USR";
			this.lbl_USR.Size = new System.Drawing.Size(260, 13);
			this.lbl_USR.TabIndex = 19;
			this.lbl_USR.Text = "Percent of Time Spent in the Upper Saturation Range";
			// 
			// gtxt_LSV
			// 
			this.gtxt_LSV.Location = new System.Drawing.Point(21, 128);
			this.gtxt_LSV.myDefaultGradientColor = System.Drawing.Color.Blue;
			this.gtxt_LSV.myException1_GradientColor = System.Drawing.Color.Yellow;
			this.gtxt_LSV.myException1_ValueLimit = 20F;
			this.gtxt_LSV.myException2_GradientColor = System.Drawing.Color.Red;
			this.gtxt_LSV.myException2_ValueLimit = 60F;
			this.gtxt_LSV.myFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gtxt_LSV.myFontColor = System.Drawing.Color.Black;
			this.gtxt_LSV.myGradientStartColor = System.Drawing.Color.White;
			this.gtxt_LSV.myUnits = "%";
			this.gtxt_LSV.Name = "gtxt_LSV";
			this.gtxt_LSV.SetValue = 50F;
			this.gtxt_LSV.Size = new System.Drawing.Size(126, 22);
			this.gtxt_LSV.TabIndex = 31;
			// 
			// gtxt_LDV
			// 
			this.gtxt_LDV.Location = new System.Drawing.Point(21, 100);
			this.gtxt_LDV.myDefaultGradientColor = System.Drawing.Color.Blue;
			this.gtxt_LDV.myException1_GradientColor = System.Drawing.Color.Yellow;
			this.gtxt_LDV.myException1_ValueLimit = 20F;
			this.gtxt_LDV.myException2_GradientColor = System.Drawing.Color.Red;
			this.gtxt_LDV.myException2_ValueLimit = 60F;
			this.gtxt_LDV.myFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gtxt_LDV.myFontColor = System.Drawing.Color.Black;
			this.gtxt_LDV.myGradientStartColor = System.Drawing.Color.White;
			this.gtxt_LDV.myUnits = "%";
			this.gtxt_LDV.Name = "gtxt_LDV";
			this.gtxt_LDV.SetValue = 50F;
			this.gtxt_LDV.Size = new System.Drawing.Size(126, 22);
			this.gtxt_LDV.TabIndex = 30;
			// 
			// gtxt_Normal
			// 
			this.gtxt_Normal.Location = new System.Drawing.Point(21, 72);
			this.gtxt_Normal.myDefaultGradientColor = System.Drawing.Color.Blue;
			this.gtxt_Normal.myException1_GradientColor = System.Drawing.Color.Yellow;
			this.gtxt_Normal.myException1_ValueLimit = 20F;
			this.gtxt_Normal.myException2_GradientColor = System.Drawing.Color.Red;
			this.gtxt_Normal.myException2_ValueLimit = 60F;
			this.gtxt_Normal.myFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gtxt_Normal.myFontColor = System.Drawing.Color.Black;
			this.gtxt_Normal.myGradientStartColor = System.Drawing.Color.White;
			this.gtxt_Normal.myUnits = "%";
			this.gtxt_Normal.Name = "gtxt_Normal";
			this.gtxt_Normal.SetValue = 50F;
			this.gtxt_Normal.Size = new System.Drawing.Size(126, 22);
			this.gtxt_Normal.TabIndex = 29;
			// 
			// gtxt_UDV
			// 
			this.gtxt_UDV.Location = new System.Drawing.Point(21, 44);
			this.gtxt_UDV.myDefaultGradientColor = System.Drawing.Color.Blue;
			this.gtxt_UDV.myException1_GradientColor = System.Drawing.Color.Yellow;
			this.gtxt_UDV.myException1_ValueLimit = 20F;
			this.gtxt_UDV.myException2_GradientColor = System.Drawing.Color.Red;
			this.gtxt_UDV.myException2_ValueLimit = 60F;
			this.gtxt_UDV.myFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gtxt_UDV.myFontColor = System.Drawing.Color.Black;
			this.gtxt_UDV.myGradientStartColor = System.Drawing.Color.White;
			this.gtxt_UDV.myUnits = "%";
			this.gtxt_UDV.Name = "gtxt_UDV";
			this.gtxt_UDV.SetValue = 50F;
			this.gtxt_UDV.Size = new System.Drawing.Size(126, 22);
			this.gtxt_UDV.TabIndex = 28;
			// 
			// gtxt_USV
			// 
			this.gtxt_USV.Location = new System.Drawing.Point(21, 17);
			this.gtxt_USV.myDefaultGradientColor = System.Drawing.Color.Blue;
			this.gtxt_USV.myException1_GradientColor = System.Drawing.Color.Yellow;
			this.gtxt_USV.myException1_ValueLimit = 20F;
			this.gtxt_USV.myException2_GradientColor = System.Drawing.Color.Red;
			this.gtxt_USV.myException2_ValueLimit = 60F;
			this.gtxt_USV.myFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gtxt_USV.myFontColor = System.Drawing.Color.Black;
			this.gtxt_USV.myGradientStartColor = System.Drawing.Color.White;
			this.gtxt_USV.myUnits = "%";
			this.gtxt_USV.Name = "gtxt_USV";
			this.gtxt_USV.SetValue = 50F;
			this.gtxt_USV.Size = new System.Drawing.Size(126, 22);
			this.gtxt_USV.TabIndex = 0;
			// 
			// OutputAnalysis_FCE
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gtxt_LSV);
			this.Controls.Add(this.gtxt_LDV);
			this.Controls.Add(this.gtxt_Normal);
			this.Controls.Add(this.gtxt_UDV);
			this.Controls.Add(this.lnk_LSL);
			this.Controls.Add(this.lnk_LDL);
			this.Controls.Add(this.lnk_UDL);
			this.Controls.Add(this.lnk_USL);
			this.Controls.Add(this.lbl_LSR);
			this.Controls.Add(this.lbl_LDR);
			this.Controls.Add(this.lbl_Normal);
			this.Controls.Add(this.lbl_UDR);
			this.Controls.Add(this.lbl_USR);
			this.Controls.Add(this.gtxt_USV);
			this.Name = "OutputAnalysis_FCE";
			this.Size = new System.Drawing.Size(471, 162);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
