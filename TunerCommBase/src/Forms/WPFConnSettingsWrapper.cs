/*
 * An abstract WinForms settings panel that hosts a WPF view in an ElementHost. Loading and saving
 * of definitions are forwarded to a BaseConnectionSettingsPanelVM, which is also set as the view's
 * DataContext.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace TunerCommBase.Forms
{
    public abstract class WPFConnSettingsWrapper : FileLocationsPanelBase
    {
        private BaseConnectionSettingsPanelVM ViewModel;
        /// <summary>
        /// InitializeComponent must run first so elementHost1 exists before the view becomes its
        /// child.
        /// </summary>
        public WPFConnSettingsWrapper( BaseConnectionSettingsPanelVM ViewModel, System.Windows.Controls.UserControl WPFView )
        {
            InitializeComponent();
            this.ViewModel = ViewModel;
            WPFView.DataContext = ViewModel;
            this.elementHost1.Child = WPFView;
        }

        public override void LoadFromDefinition( ServerConfigurationDefinitionBase Definition )
        {
            ViewModel.LoadFromDefinition( Definition );
        }

        public override ServerConfigurationDefinitionBase SaveToDefinition()
        {
            return ViewModel.SaveToDefinition();
        }




        /// <summary>
        /// Protected so derived panels can reach the hosted WPF view.
        /// </summary>
        protected ElementHost elementHost1;

        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point( 0, 0 );
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size( 150, 150 );
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // WPFConnSettingsWrapper
            // 
            this.Controls.Add( this.elementHost1 );
            this.Name = "WPFConnSettingsWrapper";
            this.ResumeLayout( false );

        }

    }
}
