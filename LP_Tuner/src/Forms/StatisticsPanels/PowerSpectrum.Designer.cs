using LP_Tuner.Forms.StatisticsPanels;
namespace LP_Tuner.Forms.StatisticsPanels {
    partial class PowerSpectrum : System.Windows.Forms.UserControl {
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
            this.powerSpectrum1 = new JalsaLia.PowerSpectrum();
            this.SuspendLayout();
            // 
            // powerSpectrum1
            // 
            this.powerSpectrum1.AllDataTags = null;
            this.powerSpectrum1.DisplayMode = JalsaLia.PowerSpectrum.DisplayModes.Frequency;
            this.powerSpectrum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powerSpectrum1.Location = new System.Drawing.Point(0, 0);
            this.powerSpectrum1.Name = "powerSpectrum1";
            this.powerSpectrum1.NoneSelectedText = "Please Specify a Data Tag";
            this.powerSpectrum1.Resolution = 2;
            this.powerSpectrum1.Size = new System.Drawing.Size(872, 457);
            this.powerSpectrum1.TabIndex = 17;
            this.powerSpectrum1.Text = "powerSpectrum1";
            this.powerSpectrum1.TimeUnit = JalsaLia.PowerSpectrum.TimeUnits.Seconds;
            // 
            // PowerSpectrum
            // 
            this.Controls.Add(this.powerSpectrum1);
            this.Name = "PowerSpectrum";
            this.Size = new System.Drawing.Size(872, 457);
            this.ResumeLayout(false);

        }

        private JalsaLia.PowerSpectrum powerSpectrum1;
    }
}
