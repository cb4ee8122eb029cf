/*
 * Builds a modal settings dialog whose rows come from reflection over the public fields of
 * TunerDisplaySettings. Each time it is shown, it clones the given settings and fills the Trend
 * tab from fields starting with "opc" and the Fit tab from fields starting with "fit". The editors
 * then write into that clone. Closing with OK copies the clone back into the original and
 * publishes the update rate and the default flag through public fields, while any other close
 * leaves them as they were. Callers set UpdateRateBackToTuner and VisibleTab before showing it and
 * read cancelled, SetAsDefault and UpdateRateBackToTuner afterwards.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TunerCommBase
{
    /// <summary>
    /// Dialog that edits the trend (OPC) and model-fit chart settings of a TunerDisplaySettings,
    /// and the tuner's trend update rate. Edits are made on a copy and written back on OK.
    /// </summary>
    public class EditDisplaySettings : Form
    {
        /// <summary>
        /// The caller's object, which is written only on OK, through CopyInto.
        /// </summary>
        private TunerDisplaySettings settings;
        /// <summary>
        /// Working copy that every editor writes to; it is replaced on each show, so edits from a
        /// cancelled showing are dropped.
        /// </summary>
        private TunerDisplaySettings edited;
        private TabControl tabs;
        private NumericUpDown numUpdateRate;
        private CheckBox chkDefault;

        /// <summary>
        /// Reset to true on each show and left false only when the dialog closes with OK.
        /// </summary>
        public bool cancelled = true;
        public bool SetAsDefault = false;
        public int UpdateRateBackToTuner = 1;
        public int VisibleTab = 0;

        public EditDisplaySettings(TunerDisplaySettings Settings, MFGInfo MFG)
        {
            settings = Settings;
            Text = "Display Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 420);

            tabs = new TabControl() { Location = new Point(4, 4), Size = new Size(352, 340) };
            tabs.TabPages.Add(new TabPage("Trend"));
            tabs.TabPages.Add(new TabPage("Fit"));
            Controls.Add(tabs);

            // Range 1 to 100; the incoming UpdateRateBackToTuner is clamped into it when the
            // dialog is shown.
            numUpdateRate = new NumericUpDown() { Minimum = 1, Maximum = 100, Width = 60 };
            chkDefault = new CheckBox() { Text = "Set as default", AutoSize = true, Location = new Point(8, 354) };
            Controls.Add(chkDefault);
            Button ok = new Button() { Text = "OK", Location = new Point(196, 388), DialogResult = DialogResult.OK };
            Button cancel = new Button() { Text = "Cancel", Location = new Point(278, 388), DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The dialog is shown again for each edit, so it starts from the current settings each
        /// time it becomes visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;
            cancelled = true;
            edited = settings.Clone();
            // Clamps into the spinner's range, e.g. 0 becomes 1 and 250 becomes 100, because
            // assigning an out-of-range Value to a NumericUpDown throws.
            numUpdateRate.Value = Math.Max(numUpdateRate.Minimum, Math.Min(numUpdateRate.Maximum, UpdateRateBackToTuner));
            // FillTab clears each page first, so showing the dialog again rebuilds the rows from
            // the fresh clone instead of stacking duplicates.
            FillTab(tabs.TabPages[0], "opc");
            FillTab(tabs.TabPages[1], "fit");
            // Added after FillTab so the spinner becomes the last row of the Trend tab; on the
            // next show, FillTab's clear removes it from the page before it is added again.
            AddRow(tabs.TabPages[0], "Update rate multiplier", numUpdateRate);
            tabs.SelectedIndex = VisibleTab;
        }

        /// <summary>
        /// OK writes the edits back into the settings it was given.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Anything other than OK, including closing from the title bar, counts as cancelled
            // and skips the write-back.
            cancelled = DialogResult != DialogResult.OK;
            if (cancelled) return;
            edited.CopyInto(settings);
            UpdateRateBackToTuner = (int)numUpdateRate.Value;
            SetAsDefault = chkDefault.Checked;
        }

        /// <summary>
        /// One row per colour, line, grid and flag field whose name starts with Prefix.
        /// </summary>
        private void FillTab(TabPage page, string prefix)
        {
            // Only Color, enum and bool fields get an editor; fields of other types get no row.
            // Each editor writes straight into edited as it changes, so nothing is read back from
            // the controls on OK.
            page.Controls.Clear();
            foreach (FieldInfo f in typeof(TunerDisplaySettings).GetFields())
            {
                // The compact-trend SP fields are not carried by CopyInto, so they are not offered.
                if (!f.Name.StartsWith(prefix) || f.Name.StartsWith("fitSP") || f.Name == "fitDisplaySP") continue;
                FieldInfo field = f;
                Control editor;
                if (f.FieldType == typeof(Color))
                {
                    // The button's colour serves both as the display and as the starting colour of
                    // the picker.
                    Button b = new Button() { Width = 60, BackColor = (Color)f.GetValue(edited) };
                    b.Click += (s, e) =>
                    {
                        using (ColorDialog d = new ColorDialog() { Color = b.BackColor })
                            if (d.ShowDialog(this) == DialogResult.OK) { b.BackColor = d.Color; field.SetValue(edited, d.Color); }
                    };
                    editor = b;
                }
                else if (f.FieldType.IsEnum)
                {
                    ComboBox c = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
                    c.Items.AddRange(Enum.GetNames(f.FieldType));
                    // Selects the current value by its member name, so the list opens on the
                    // field's present enum value.
                    c.SelectedItem = Enum.GetName(f.FieldType, f.GetValue(edited));
                    c.SelectedIndexChanged += (s, e) => field.SetValue(edited, Enum.Parse(field.FieldType, (string)c.SelectedItem));
                    editor = c;
                }
                else if (f.FieldType == typeof(bool))
                {
                    CheckBox c = new CheckBox() { Checked = (bool)f.GetValue(edited), AutoSize = true };
                    c.CheckedChanged += (s, e) => field.SetValue(edited, c.Checked);
                    editor = c;
                }
                else continue;
                // The label is the field name without its prefix, so a field named opcX is
                // labelled X.
                AddRow(page, f.Name.Substring(prefix.Length), editor);
            }
        }

        private void AddRow(TabPage page, string label, Control editor)
        {
            // Each row adds two controls, a label and an editor, so half the control count is the
            // row index: with three rows (six controls), the next row starts at y = 6 + 24 * 3 =
            // 78.
            int y = 6 + 24 * (page.Controls.Count / 2);
            page.Controls.Add(new Label() { Text = label, AutoSize = true, Location = new Point(6, y + 3) });
            editor.Location = new Point(180, y);
            page.Controls.Add(editor);
        }
    }
}
