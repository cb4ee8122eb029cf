/*
 * Shows one loop's tuning history as a four-column list built in the constructor. Two XML files in
 * the session folder are read through the same AddEntries routine, one for saved sessions and one
 * for tunings written. Only elements whose loopid child equals the loop id are kept. Each row
 * carries its parsed time in Tag, and the NewestFirst comparer orders the rows by that tag, newest
 * first, once all of them are in.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace LP_Tuner
{
    /// <summary>
    /// The tuning history of one loop: lists, newest first, the sessions saved for it (SaveIndex.xml)
    /// and the tunings written to its controller (TuningLog.xml), both in the session folder.
    /// </summary>
    public class SessionBrowser : Form
    {
        private ListView lv_History;
        private Button btn_Close;

        public SessionBrowser(string loopId, string sessionSaveLocation)
        {
            lv_History = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
            lv_History.Columns.Add("Time", 140);
            lv_History.Columns.Add("Event", 110);
            lv_History.Columns.Add("User", 90);
            lv_History.Columns.Add("Tunings", 360);
            btn_Close = new Button { Text = "Close", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };

            Text = "Tuning History - " + loopId;
            ClientSize = new Size(720, 360);
            ShowInTaskbar = false;
            CancelButton = btn_Close;
            Controls.Add(lv_History);
            Controls.Add(btn_Close);

            // With no session folder the list stays empty, but the window still opens.
            if (!string.IsNullOrEmpty(sessionSaveLocation))
            {
                AddEntries(Path.Combine(sessionSaveLocation, "SaveIndex.xml"), "file", "Session saved", loopId);
                AddEntries(Path.Combine(sessionSaveLocation, "TuningLog.xml"), "TuningEvent", "Tunings written", loopId);
            }
            // Sorting runs after both files are read, so rows from the two sources interleave by
            // time.
            lv_History.ListViewItemSorter = new NewestFirst();
            lv_History.Sort();
        }

        /// <summary>Adds each entry of the file (elements named entryName) whose loopid is this loop.</summary>
        private void AddEntries(string file, string entryName, string kind, string loopId)
        {
            // A missing file is not an error: the loop just has no entries of that kind.
            if (!File.Exists(file)) return;
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the load fetches no external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(file);
                foreach (XmlNode entry in doc.GetElementsByTagName(entryName))
                {
                    // Elements without a loopid child are skipped, as are entries for other loops.
                    if (entry["loopid"] == null || entry["loopid"].InnerText != loopId) continue;
                    // A missing child gives an empty cell rather than a null reference.
                    string time = entry["time"] == null ? "" : entry["time"].InnerText;
                    ListViewItem item = new ListViewItem(new string[] { time, kind,
                        entry["user"] == null ? "" : entry["user"].InnerText,
                        entry["tunings"] == null ? "" : entry["tunings"].InnerText });
                    DateTime t;
                    // An empty or unparsable time tags the row with DateTime.MinValue, so it sorts
                    // after every dated row.
                    item.Tag = DateTime.TryParse(time, out t) ? t : DateTime.MinValue;
                    lv_History.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the list, and the message names the file
                // that failed.
                MessageBox.Show("Could not read " + file + ": " + ex.Message);
            }
        }

        private class NewestFirst : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                // Comparing y to x reverses the order, so a row at 10:05 sorts before one at
                // 09:30. The casts need every row's Tag to be a DateTime, which AddEntries always
                // sets.
                return ((DateTime)((ListViewItem)y).Tag).CompareTo((DateTime)((ListViewItem)x).Tag);
            }
        }
    }
}
