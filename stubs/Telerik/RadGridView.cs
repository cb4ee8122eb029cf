// Stand-in for the Telerik WinControls UI grid (RadGridView, its template, columns and binding
// event), written from the callers in this repository: a DataGridView that binds the same way.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public class GridViewBindingCompleteEventArgs : EventArgs
    {
        public GridViewBindingCompleteEventArgs(ListChangedType listChangedType)
        {
            ListChangedType = listChangedType;
        }

        public ListChangedType ListChangedType { get; private set; }
    }

    public delegate void GridViewBindingCompleteEventHandler(object sender, GridViewBindingCompleteEventArgs e);

    /// <summary>
    /// The grid's settings for adding rows, generating columns and the column chooser.
    /// </summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly DataGridView grid;

        internal GridViewTemplate(DataGridView grid)
        {
            this.grid = grid;
        }

        public bool AllowAddNewRow
        {
            get { return grid.AllowUserToAddRows; }
            set { grid.AllowUserToAddRows = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return grid.AutoGenerateColumns; }
            set { grid.AutoGenerateColumns = value; }
        }

        /// <summary>
        /// Only stored: no column chooser is offered, unlike Telerik, which lets the user open one
        /// when this is true.
        /// </summary>
        public bool AllowColumnChooser { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// A grid column; its Index is its place in the shown order.
    /// </summary>
    public class GridViewDataColumn
    {
        private readonly DataGridViewColumn column;

        internal GridViewDataColumn(DataGridViewColumn column)
        {
            this.column = column;
        }

        public string Name { get { return column.Name; } }

        public bool IsVisible
        {
            get { return column.Visible; }
            set { column.Visible = value; }
        }

        public string HeaderText
        {
            get { return column.HeaderText; }
            set { column.HeaderText = value; }
        }

        public int Index { get { return column.DisplayIndex; } }
    }

    public class GridViewColumnCollection
    {
        private readonly DataGridView grid;

        internal GridViewColumnCollection(DataGridView grid)
        {
            this.grid = grid;
        }

        public int Count { get { return grid.Columns.Count; } }

        /// <summary>
        /// Each read wraps the column anew, so two reads of one column give different objects,
        /// unlike Telerik, which keeps one object per column.
        /// </summary>
        public GridViewDataColumn this[string name]
        {
            get
            {
                DataGridViewColumn c = grid.Columns[name];
                return c == null ? null : new GridViewDataColumn(c);
            }
        }

        public GridViewDataColumn this[int index]
        {
            get { return new GridViewDataColumn(grid.Columns[index]); }
        }

        /// <summary>
        /// Moves the column shown at oldIndex to newIndex.
        /// </summary>
        public void Move(int oldIndex, int newIndex)
        {
            foreach (DataGridViewColumn c in grid.Columns)
            {
                if (c.DisplayIndex == oldIndex)
                {
                    c.DisplayIndex = newIndex;
                    return;
                }
            }
        }
    }

    public class RadGridView : DataGridView, ISupportInitialize
    {
        private RadElement rootElement;
        private readonly GridViewTemplate masterTemplate;
        private readonly GridViewColumnCollection columns;

        public RadGridView()
        {
            masterTemplate = new GridViewTemplate(this);
            columns = new GridViewColumnCollection(this);
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
        }

        [Browsable(false)]
        public RadElement RootElement { get { return rootElement ?? (rootElement = new RadElement(this)); } }
        public string ThemeName { get; set; }

        [Browsable(false)]
        public GridViewTemplate MasterTemplate { get { return masterTemplate; } }

        [Browsable(false)]
        public new GridViewColumnCollection Columns { get { return columns; } }

        /// <summary>
        /// Only stored: no group panel is drawn, unlike Telerik, which shows one above the grid
        /// when this is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; }

        public new event GridViewBindingCompleteEventHandler DataBindingComplete;

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            GridViewBindingCompleteEventHandler handler = DataBindingComplete;
            if (handler != null) handler(this, new GridViewBindingCompleteEventArgs(e.ListChangedType));
        }

        public void BestFitColumns()
        {
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
