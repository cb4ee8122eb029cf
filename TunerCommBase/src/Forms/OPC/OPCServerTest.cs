/*
 * A fixed-size WinForms tool window that hosts the WPF OPCServerTestPanel in an ElementHost
 * filling its client area. SetPanelDataContext binds the panel to its view model and closes the
 * window when that model's Close command fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TunerCommBase.Forms;


namespace TunerCommBase.Forms.OPC
{
    public class OPCServerTest : Form
    {
        private System.Windows.Forms.Integration.ElementHost wpf_HostElement;
        private OPCServerTestPanel opcServerTestPanel1;

        private System.ComponentModel.IContainer components = null;

        public OPCServerTest( )
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every call adds another handler to the Close command, so it should be called once per
        /// view model.
        /// </summary>
        public void SetPanelDataContext(OPCServerTestPanelVM DataContext)
        {
            //Subscribe to the close event
            DataContext.Close.ClosedEventForWinForms += new EventHandler(FindOPCServer_ClosedEventForWinForms);
            //set the panels data context
            opcServerTestPanel1.DataContext = DataContext;
        }
        /// <summary>
        /// The sender and arguments are ignored; any raise of the event closes the window.
        /// </summary>
        private void FindOPCServer_ClosedEventForWinForms(object sender, EventArgs e)
        {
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



        private void InitializeComponent()
        {
            this.wpf_HostElement = new System.Windows.Forms.Integration.ElementHost();
            this.opcServerTestPanel1 = new TunerCommBase.Forms.OPC.OPCServerTestPanel();
            this.SuspendLayout();
            // 
            // wpf_HostElement
            // 
            this.wpf_HostElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wpf_HostElement.Location = new System.Drawing.Point(0, 0);
            this.wpf_HostElement.Name = "wpf_HostElement";
            this.wpf_HostElement.Size = new System.Drawing.Size(484, 284);
            this.wpf_HostElement.TabIndex = 0;
            this.wpf_HostElement.Text = "elementHost1";
            this.wpf_HostElement.Child = this.opcServerTestPanel1;
            // 
            // OPCServerTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 284);
            this.Controls.Add(this.wpf_HostElement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "OPCServerTest";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Test OPC Server Connection";
            this.ResumeLayout(false);

        }

    }
}
