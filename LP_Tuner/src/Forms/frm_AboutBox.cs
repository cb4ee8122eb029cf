/*
 * Builds a fixed-size about dialog from the manufacturer info and the licence. It holds an
 * optional logo, the product name with the entry assembly's version, and the licence object in a
 * property grid, or a plain note when no licence is given.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LicensingFunctions;
using TunerCommBase;

namespace LP_Tuner.Forms
{
    /// <summary>
    /// The program and licence information: product logo, name and version, and the licence's
    /// details as the configuration tool's licence panel shows them.
    /// </summary>
    public class frm_AboutBox : Form
    {
        public frm_AboutBox(MFGInfo mfg, BasicLicenseInfo info)
        {
            Text = "About " + mfg.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(440, 420);

            // The wide logo is used when present, else the square one. With neither, no picture is
            // added.
            Image logo = (Image)mfg.WideProductLogo ?? mfg.SquareProductLogo;
            if (logo != null)
                Controls.Add(new PictureBox { Image = logo, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Top, Height = 80 });

            Label product = new Label
            {
                Name = "lbl_Product",
                Dock = DockStyle.Top,
                Height = 40,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = mfg.ProductName + "  v" + Assembly.GetEntryAssembly()?.GetName().Version
            };

            Control licence;
            // The property grid shows the licence object's public properties, with the toolbar and
            // help pane hidden.
            if (info != null) licence = new PropertyGrid { SelectedObject = info, ToolbarVisible = false, HelpVisible = false, Dock = DockStyle.Fill };
            else licence = new Label { Text = "No license information available.", TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            Controls.Add(licence);
            Controls.Add(product);
            if (logo != null) Controls.SetChildIndex(product, 0);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
