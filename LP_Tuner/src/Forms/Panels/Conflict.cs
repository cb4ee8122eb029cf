/*
 * A dialog that lists each conflicting entry by its first string, with a checkbox that starts
 * unchecked. However the form closes, the check state of each row is copied into overwrite under
 * the same array instance. Callers must therefore look up answers with the very arrays they
 * passed, not with equal copies.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LP_Tuner.Forms.Panels
{
    /// <summary>
    /// Asks, for each loop already among the favourites (tag in [0]), whether the new entry
    /// overwrites it. The answers are in <see cref="overwrite"/>, keyed by the arrays passed in.
    /// </summary>
    public class Conflict : Form
    {
        public Dictionary<string[], bool> overwrite = new Dictionary<string[], bool>();
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly List<string[]> conflicts;

        public Conflict(List<string[]> conflicts)
        {
            this.conflicts = conflicts;
            Text = "Favorites Already Exist";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 260);

            Label msg = new Label { Dock = DockStyle.Top, Height = 40, Text = "These loops are already among the favorites. Check the ones to overwrite:" };
            foreach (string[] c in conflicts)
            {
                list.Items.Add(c[0], false);
                // Arrays are keys by reference. Two distinct arrays with the same contents get
                // separate entries, while one array passed twice keeps a single entry.
                overwrite[c] = false;
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            Controls.Add(list);
            Controls.Add(msg);
            Controls.Add(ok);
            AcceptButton = ok;
            FormClosing += (s, e) =>
            {
                // Row i matches conflicts[i] because rows were added in list order and the list
                // box is not sorted.
                for (int i = 0; i < this.conflicts.Count; i++) overwrite[this.conflicts[i]] = list.GetItemChecked(i);
            };
        }
    }
}
