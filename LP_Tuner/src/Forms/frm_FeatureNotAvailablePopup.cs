using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.Forms
{
    /// <summary>
    /// Tells the user that the licence does not include the chosen feature: the manufacturer's
    /// picture for it, or a plain text when there is none.
    /// </summary>
    public class frm_FeatureNotAvailablePopup : Form
    {
        public frm_FeatureNotAvailablePopup(Bitmap image)
        {
            Text = "Feature Not Available";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 160);

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            Control content;
            if (image != null)
            {
                content = new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill };
                ClientSize = new Size(System.Math.Max(200, image.Width), image.Height + ok.Height);
            }
            else
            {
                content = new Label { Text = "This feature is not available with your licence.", TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
            }
            Controls.Add(content);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
