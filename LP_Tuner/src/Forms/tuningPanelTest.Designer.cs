namespace LP_Tuner.Forms
{
    public class tuningPanelTest : System.Windows.Forms.Form
    {
        #region Variables
        /// <summary>
        /// Generic Tuning Panel User Control
        /// </summary>
        GenericTuningsAdjust genericTuningsPlate1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        public tuningPanelTest()
        {
            InitializeComponent();
        }

        public void Show(JalsaLia.ControllerSpecification.pid pid, TunerCommBase.ConfigData config)
        {
            genericTuningsPlate1.Initialize(pid, config);
            base.Show();
        }
        #endregion

        #region Disposal
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.genericTuningsPlate1 = new LP_Tuner.GenericTuningsAdjust();
            this.SuspendLayout();
            // 
            // genericTuningsPlate1
            // 
            this.genericTuningsPlate1.Location = new System.Drawing.Point(0, 0);
            this.genericTuningsPlate1.Name = "genericTuningsPlate1";
            this.genericTuningsPlate1.Size = new System.Drawing.Size(507, 241);
            this.genericTuningsPlate1.TabIndex = 0;
            // 
            // tuningPanelTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 266);
            this.Controls.Add(this.genericTuningsPlate1);
            this.Name = "tuningPanelTest";
            this.Text = "tuningPanelTest";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
