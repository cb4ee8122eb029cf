using LP_Tuner.Forms.StatisticsPanels;
namespace LP_Tuner.Forms.StatisticsPanels {
    partial class RDI : System.Windows.Forms.UserControl {
        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.relativeDampingIndex1 = new JalsaLia.RelativeDampingIndex();
            this.SuspendLayout();
            // 
            // relativeDampingIndex1
            // 
            this.relativeDampingIndex1.Location = new System.Drawing.Point(3, 3);
            this.relativeDampingIndex1.Name = "relativeDampingIndex1";
            this.relativeDampingIndex1.Size = new System.Drawing.Size(789, 306);
            this.relativeDampingIndex1.TabIndex = 0;
            // 
            // RDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.relativeDampingIndex1);
            this.Name = "RDI";
            this.Size = new System.Drawing.Size(793, 321);
            this.ResumeLayout(false);

        }

        private JalsaLia.RelativeDampingIndex relativeDampingIndex1;
    }
}
