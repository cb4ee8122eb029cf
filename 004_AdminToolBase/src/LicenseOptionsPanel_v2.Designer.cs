namespace AdminToolBase
{
    partial class LicenseOptionsPanel_v2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Telerik.WinControls.UI.RadButton btn_RequestActivation;
        private Telerik.WinControls.UI.RadLabel lbl_NewLicense;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private Telerik.WinControls.UI.RadButton btn_ReturnLicense;
        private Telerik.WinControls.UI.RadPropertyGrid grid_LicenseInfo;
        private Telerik.WinControls.UI.RadButton radButton2;
        private Telerik.WinControls.UI.RadButton radButton1;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
    }
}
