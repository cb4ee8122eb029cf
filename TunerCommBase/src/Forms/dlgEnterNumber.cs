/*
 * Lays out a 3-by-5 grid of key buttons under a text box. Digit, sign and point keys append their
 * text, and Clear empties the box. OK copies the box into textVal and clears Cancelled before
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TunerCommBase.Forms
{
    /// <summary>
    /// On-screen number pad for touch screens. The caller sets Text (the header), shows it and
    /// reads textVal unless Cancelled.
    /// </summary>
    public class dlgEnterNumber : Form
    {
        public bool Cancelled = true;
        public string textVal = "";
        private TextBox txtValue;

        public dlgEnterNumber()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            // Sized for three 64-pixel columns and five 56-pixel rows below a 44-pixel strip for
            // the box: 200 by 324.
            ClientSize = new Size(3 * 64 + 8, 5 * 56 + 44);

            txtValue = new TextBox() { Location = new Point(4, 4), Width = 3 * 64, Font = new Font(Font.FontFamily, 18f) };
            Controls.Add(txtValue);

            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "-", "0", ".", "Clear", "Cancel", "OK" };
            for (int i = 0; i < keys.Length; i++)
            {
                // Key i goes to column i % 3 and row i / 3, e.g. Cancel (i = 13) lands at column
                // 1, row 4, at point (68, 268).
                Button b = new Button() { Text = keys[i], Size = new Size(60, 52), Location = new Point(4 + (i % 3) * 64, 44 + (i / 3) * 56) };
                b.Click += key_Click;
                Controls.Add(b);
            }
        }

        private void key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "OK")
            {
                // This is the raw box text, which may also have been typed directly; nothing
                // checks that it parses as a number, so callers parse it themselves.
                textVal = txtValue.Text;
                Cancelled = false;
                Close();
            }
            else if (key == "Cancel") Close();
            else if (key == "Clear") txtValue.Text = "";
            else txtValue.Text += key;
        }
    }
}
