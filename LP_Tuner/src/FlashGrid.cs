using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia;
using TunerCommBase;

namespace LP_Tuner
{
    /// <summary>
    /// The data table of the Data Import step: a time column and one column per imported tag, with
    /// the role of each tag (PV, CO, SP) in its header. The column under the mouse is reported by
    /// OverColumn (sender = the tag's index) and right clicking a column opens the role menu.
    /// </summary>
    public class FlashGrid : UserControl
    {
        private readonly DataGridView grid = new DataGridView();
        private DataTag[] tags = new DataTag[0];
        private string[] roles = new string[0];
        private bool floatTime;
        private int highlighted = -1;
        private ContextMenuStrip menu;

        /// <summary>Raised with the tag index as sender when the mouse enters a tag's column.</summary>
        public event EventHandler OverColumn;

        public bool hasMouseOvered { get; set; }

        public FlashGrid()
        {
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.CellValueNeeded += grid_CellValueNeeded;
            grid.CellMouseEnter += grid_CellMouseEnter;
            grid.CellMouseClick += grid_CellMouseClick;
            grid.ColumnHeaderMouseClick += (s, e) => grid_CellMouseClick(s, new DataGridViewCellMouseEventArgs(e.ColumnIndex, -1, e.X, e.Y, e));
            Controls.Add(grid);
        }

        /// <summary>
        /// Fills the table from the tags. With floatTime the time stamps hold plain numbers in the
        /// data's time units (stat.DataTimeUnits) and are shown as numbers, else as dates.
        /// </summary>
        public void SetTags(DataTag[] tags, ContextMenuStrip menu, bool floatTime, StaticData stat)
        {
            this.tags = tags ?? new DataTag[0];
            this.menu = menu;
            this.floatTime = floatTime;
            highlighted = -1;
            if (roles.Length != this.tags.Length) roles = new string[this.tags.Length];

            grid.Columns.Clear();
            string[] units = { "ms", "s", "min", "h" };   // the 0,1,2,3 order of StaticData.DataTimeUnits
            string unit = floatTime && stat.DataTimeUnits >= 0 && stat.DataTimeUnits < units.Length ? " (" + units[stat.DataTimeUnits] + ")" : "";
            grid.Columns.Add("time", "Time" + unit);
            int rows = 0;
            foreach (DataTag t in this.tags)
            {
                DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.NotSortable };
                grid.Columns.Add(c);
                rows = Math.Max(rows, t.nPoints);
            }
            grid.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            grid.RowCount = rows;
            UpdateHeaders();
        }

        /// <summary>Shows each tag's role ("" for none) under its name.</summary>
        public void SetLabels(string[] roles)
        {
            this.roles = roles ?? new string[0];
            UpdateHeaders();
        }

        /// <summary>Marks the column of the tag with this index.</summary>
        public void HighLight(int column)
        {
            highlighted = column;
            for (int i = 1; i < grid.Columns.Count; i++)
                grid.Columns[i].DefaultCellStyle.BackColor = (i - 1 == column) ? Color.LightSteelBlue : grid.DefaultCellStyle.BackColor;
            if (column >= 0 && column + 1 < grid.Columns.Count && grid.Columns[column + 1].Visible && grid.RowCount > 0)
            {
                if (grid.FirstDisplayedScrollingColumnIndex > column + 1 || !grid.Columns[column + 1].Displayed)
                    grid.FirstDisplayedScrollingColumnIndex = column + 1;
            }
        }

        private void UpdateHeaders()
        {
            for (int i = 0; i < tags.Length && i + 1 < grid.Columns.Count; i++)
            {
                string role = i < roles.Length ? roles[i] : "";
                grid.Columns[i + 1].HeaderText = tags[i].tagName + (string.IsNullOrEmpty(role) ? "" : Environment.NewLine + "(" + role + ")");
                grid.Columns[i + 1].HeaderCell.Style.Font = string.IsNullOrEmpty(role) ? grid.Font : new Font(grid.Font, FontStyle.Bold);
            }
        }

        private void grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // The time comes from the first tag long enough to have this row.
                foreach (DataTag t in tags)
                {
                    if (e.RowIndex < t.nPoints)
                    {
                        DateTime ts = t.TimeStamp[e.RowIndex];
                        e.Value = floatTime ? ts.ToOADate().ToString() : ts.ToString("yyyy-MM-dd HH:mm:ss");
                        return;
                    }
                }
                return;
            }
            DataTag tag = tags[e.ColumnIndex - 1];
            if (e.RowIndex < tag.nPoints) e.Value = tag.data[e.RowIndex];
        }

        private void grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 0 && e.ColumnIndex - 1 != highlighted)
            {
                HighLight(e.ColumnIndex - 1);
                OverColumn?.Invoke(e.ColumnIndex - 1, EventArgs.Empty);
            }
        }

        private void grid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.ColumnIndex < 1 || menu == null) return;
            HighLight(e.ColumnIndex - 1);
            OverColumn?.Invoke(e.ColumnIndex - 1, EventArgs.Empty);
            menu.Show(Cursor.Position);
        }
    }
}
