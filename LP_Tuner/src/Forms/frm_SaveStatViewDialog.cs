/*
 * A dialog with an editable combo box listing the existing view names, plus Save and Cancel
 * buttons. Save closes with OK and sets b_Saved only when the trimmed text is non-empty; otherwise
 * it shows a message and stays open. NewViewName reads and trims the combo box text on each
 * access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.Forms
{
    /// <summary>
    /// Asks for the name under which the statistics page saves its current layout. An existing name
    /// may be chosen again (the caller replaces that view); an empty name is refused.
    /// </summary>
    public class frm_SaveStatViewDialog : Form
    {
        private bool _saved = false;
        public bool b_Saved { get { return _saved; } }

        public string NewViewName { get { return cmb_Name.Text.Trim(); } }

        private Label lbl_Name;
        private ComboBox cmb_Name;
        private Button btn_Save;
        private Button btn_Cancel;

        public frm_SaveStatViewDialog(List<string> existingViewNames)
        {
            lbl_Name = new Label { Text = "View name:", Location = new Point(12, 15), AutoSize = true };
            cmb_Name = new ComboBox { Location = new Point(90, 12), Width = 200, DropDownStyle = ComboBoxStyle.DropDown };
            cmb_Name.Items.AddRange(existingViewNames.ToArray());
            // Save carries no DialogResult, so that an empty name can keep the dialog open; the
            // click handler sets OK itself.
            btn_Save = new Button { Text = "Save", Location = new Point(134, 45), DialogResult = DialogResult.None };
            btn_Cancel = new Button { Text = "Cancel", Location = new Point(215, 45), DialogResult = DialogResult.Cancel };
            btn_Save.Click += btn_Save_Click;

            Text = "Save Statistics View";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(305, 80);
            // Enter runs the same click handler through AcceptButton, and Escape cancels with
            // b_Saved left false.
            AcceptButton = btn_Save;
            CancelButton = btn_Cancel;
            Controls.AddRange(new Control[] { lbl_Name, cmb_Name, btn_Save, btn_Cancel });
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Whitespace-only names trim to empty and are refused too. A name equal to an existing
            // one passes unchanged.
            if (NewViewName == "")
            {
                MessageBox.Show("Please enter a name for the view.");
                return;
            }
            _saved = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
