/*
 * Shows the given picture zoomed above an OK button. The window is sized to the picture's height
 * plus the button, and to its width but at least 200 pixels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.Forms
{
    /// <summary>Shows the signature's example picture of where a loop's tags are found.</summary>
    public class frm_FavoriteAddHelp : Form
    {
        public frm_FavoriteAddHelp(Bitmap exampleImage)
        {
            Text = "Adding a Favorite";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            PictureBox picture = new PictureBox { Image = exampleImage, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill };
            // For example, a 150 by 300 picture gives a 200 by 330 client area.
            ClientSize = new Size(System.Math.Max(200, exampleImage.Width), exampleImage.Height + ok.Height);
            Controls.Add(picture);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
