// Stand-in for the FarPoint Spread grid (FarPoint.Win, FarPoint.Win.Spread, .CellType, .Model), which can't be had.
// Written from the callers in LP_Tuner (Page3_mFit's fit-window table) with only the members they use: a sheet
// of typed cells (text, number, date-time, check box, two-state picture button, progress, image) that keeps
// values, parses typed text by cell type, shifts cells when rows or columns are added or removed, raises
// CellChanged on every change, and a control that paints the sheet, selects cells, toggles buttons and check
// boxes, edits unlocked cells in a text box (arrow keys spin) and shows text tips.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace FarPoint.Win
{
    public class SpinUpEventArgs : EventArgs { }
    public class SpinDownEventArgs : EventArgs { }
    public delegate void SpinUpEventHandler(object sender, SpinUpEventArgs e);
    public delegate void SpinDownEventHandler(object sender, SpinDownEventArgs e);
}

namespace FarPoint.Win.Spread.Model
{
    public enum ReferenceStyle { A1, R1C1 }
}

namespace FarPoint.Win.Spread
{
    public enum ScrollTipPolicy { Off, Vertical, Horizontal, Both }
    public enum TextTipPolicy { Off, Fixed, Floating, FixedFocusOnly, FloatingFocusOnly }
    public enum ScrollBarPolicy { AsNeeded, Always, Never }
    public enum CursorType { Normal, GrayArea, ColumnHeader, RowHeader }
    public enum CellVerticalAlignment { General, Top, Center, Bottom }
    public enum CellHorizontalAlignment { General, Left, Center, Right }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    public class TipAppearance
    {
        public Color BackColor { get; set; } = SystemColors.Info;
        public Color ForeColor { get; set; } = SystemColors.InfoText;
        public Font Font { get; set; }
    }

    /// <summary>
    /// Has no members here, and ButtonClicked hands out a new instance on each click, unlike
    /// Spread, whose View is the view that was clicked.
    /// </summary>
    public class SpreadView { }

    public class Cell
    {
        internal readonly Row row;
        internal object value;
        private ICellType cellType;
        private bool? locked;
        private Color backColor = Color.Empty;

        internal Cell(Row row) { this.row = row; }

        public Row Row { get { return row; } }
        public Column Column { get { return row.Sheet.ColumnAt(row.Cells.IndexOf(this)); } }
        /// <summary>
        /// Stored only: PaintCell always centres its text in both directions, while Spread places
        /// the text by these alignments.
        /// </summary>
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public CellHorizontalAlignment HorizontalAlignment { get; set; }
        public ICellType CellType { get { return cellType; } set { cellType = value; row.Sheet.Changed(this); } }
        public bool Locked { get { return locked ?? Column.Locked; } set { locked = value; } }
        public Color BackColor { get { return backColor; } set { backColor = value; row.Sheet.Changed(null); } }

        public object Value
        {
            get { return value; }
            set { this.value = value; row.Sheet.Changed(this); }
        }

        /// <summary>The value formatted by the cell type; setting it parses the text by the cell type.</summary>
        public string Text
        {
            get { return cellType is BaseCellType b ? b.Format(value) : BaseCellType.FormatGeneral(value); }
            set
            {
                BaseCellType b = cellType as BaseCellType ?? GeneralCellType.Default;
                Value = b.Parse(value, this.value);
            }
        }

        internal void Clear(bool dataOnly)
        {
            value = null;
            if (!dataOnly) { cellType = null; locked = null; backColor = Color.Empty; }
        }
    }

    public class Row
    {
        internal readonly List<Cell> Cells = new List<Cell>();
        private float height = 20;
        private Color backColor = Color.Empty;
        internal SheetView Sheet;

        internal Row(SheetView sheet, int columns)
        {
            Sheet = sheet;
            for (int i = 0; i < columns; i++) Cells.Add(new Cell(this));
        }

        public int Index { get { return Sheet.RowList.IndexOf(this); } }
        public float Height { get { return height; } set { height = value; Sheet.Changed(null); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Sheet.Changed(null); } }
        public void Remove() { Sheet.Rows.Remove(Index, 1); }
    }

    public class Column
    {
        private float width = 60;
        internal SheetView Sheet;
        internal Column(SheetView sheet) { Sheet = sheet; }
        public int Index { get { return Sheet.ColumnList.IndexOf(this); } }
        public float Width { get { return width; } set { width = value; Sheet.Changed(null); } }
        public bool Locked { get; set; }
    }

    public class Cells
    {
        private readonly Func<int, int, Cell> at;
        internal Cells(Func<int, int, Cell> at) { this.at = at; }
        public Cell this[int row, int column] { get { return at(row, column); } }
    }

    public class Rows
    {
        private readonly SheetView sheet;
        internal Rows(SheetView sheet) { this.sheet = sheet; }
        public Row this[int i] { get { return sheet.RowList[i]; } }

        public int Count
        {
            get { return sheet.RowList.Count; }
            set
            {
                if (value > Count) Add(Count, value - Count);
                else if (value < Count) Remove(value, Count - value);
            }
        }

        public void Add(int at, int count)
        {
            for (int i = 0; i < count; i++) sheet.RowList.Insert(at, new Row(sheet, sheet.ColumnList.Count));
            sheet.Changed(null);
        }

        public void Remove(int at, int count)
        {
            sheet.RowList.RemoveRange(at, count);
            if (sheet.activeRow >= sheet.RowList.Count) sheet.activeRow = sheet.RowList.Count - 1;
            sheet.Changed(null);
        }
    }

    public class Columns
    {
        private readonly SheetView sheet;
        internal Columns(SheetView sheet) { this.sheet = sheet; }
        public Column this[int i] { get { return sheet.ColumnList[i]; } }
        public int Count { get { return sheet.ColumnList.Count; } set { sheet.ColumnCount = value; } }

        public void Add(int at, int count)
        {
            for (int i = 0; i < count; i++)
            {
                sheet.ColumnList.Insert(at, new Column(sheet));
                foreach (Row r in sheet.AllRows()) r.Cells.Insert(at, new Cell(r));
            }
            sheet.Changed(null);
        }

        public void Remove(int at, int count)
        {
            sheet.ColumnList.RemoveRange(at, count);
            foreach (Row r in sheet.AllRows()) r.Cells.RemoveRange(at, count);
            if (sheet.activeColumn >= sheet.ColumnList.Count) sheet.activeColumn = sheet.ColumnList.Count - 1;
            sheet.Changed(null);
        }
    }

    /// <summary>The header row above the sheet: one row of cells over the sheet's columns.</summary>
    public class ColumnHeader
    {
        internal readonly Row HeaderRow;
        internal ColumnHeader(SheetView sheet) { HeaderRow = new Row(sheet, 0); }
        public Cells Cells { get { return new Cells((r, c) => HeaderRow.Cells[c]); } }
        public HeaderRows Rows { get { return new HeaderRows(HeaderRow); } }
        internal Cell CellAt(int column) { return HeaderRow.Cells[column]; }

        public class HeaderRows
        {
            private readonly Row row;
            internal HeaderRows(Row row) { this.row = row; }
            public Row this[int i] { get { return row; } }
            public int Count { get { return 1; } }
        }
    }

    public class RowHeader
    {
        /// <summary>
        /// Stored only: OnPaint draws no row header column at all, unlike Spread, which shows row
        /// headers at the left of the sheet.
        /// </summary>
        public int ColumnCount { get; set; } = 1;
    }

    public class SheetView : ISupportInitialize
    {
        internal readonly List<Row> RowList = new List<Row>();
        internal readonly List<Column> ColumnList = new List<Column>();
        internal int activeRow, activeColumn;
        internal FpSpread Owner;
        private readonly ColumnHeader columnHeader;

        public SheetView()
        {
            columnHeader = new ColumnHeader(this);
            RowHeader = new RowHeader();
        }

        public event SheetViewEventHandler CellChanged;

        public Cells Cells { get { return new Cells((r, c) => RowList[r].Cells[c]); } }
        public Rows Rows { get { return new Rows(this); } }
        public Columns Columns { get { return new Columns(this); } }
        public ColumnHeader ColumnHeader { get { return columnHeader; } }
        public RowHeader RowHeader { get; private set; }
        /// <summary>
        /// Stored only: the control shows no sheet tabs, so the name is never painted.
        /// </summary>
        public string SheetName { get; set; }
        /// <summary>
        /// Stored only: this stub evaluates no formulas and shows no cell references, unlike
        /// Spread, where this sets how references are written.
        /// </summary>
        public FarPoint.Win.Spread.Model.ReferenceStyle ReferenceStyle { get; set; }
        public int RowCount { get { return Rows.Count; } set { Rows.Count = value; } }

        public int ColumnCount
        {
            get { return ColumnList.Count; }
            set
            {
                if (value > ColumnList.Count) Columns.Add(ColumnList.Count, value - ColumnList.Count);
                else if (value < ColumnList.Count) Columns.Remove(value, ColumnList.Count - value);
            }
        }

        public Cell ActiveCell
        {
            get { return activeRow >= 0 && activeRow < RowList.Count && activeColumn >= 0 && activeColumn < ColumnList.Count ? RowList[activeRow].Cells[activeColumn] : null; }
        }
        public Row ActiveRow { get { return activeRow >= 0 && activeRow < RowList.Count ? RowList[activeRow] : null; } }
        public Column ActiveColumn { get { return activeColumn >= 0 && activeColumn < ColumnList.Count ? ColumnList[activeColumn] : null; } }

        public void SetActiveCell(int row, int column) { activeRow = row; activeColumn = column; Changed(null); }

        public void Reset()
        {
            RowList.Clear();
            ColumnList.Clear();
            columnHeader.HeaderRow.Cells.Clear();
            activeRow = activeColumn = 0;
            Changed(null);
        }

        public void ClearRange(int row, int column, int rowCount, int columnCount, bool dataOnly)
        {
            for (int r = row; r < row + rowCount && r < RowList.Count; r++)
                for (int c = column; c < column + columnCount && c < ColumnList.Count; c++)
                    RowList[r].Cells[c].Clear(dataOnly);
            Changed(null);
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal IEnumerable<Row> AllRows()
        {
            yield return columnHeader.HeaderRow;
            foreach (Row r in RowList) yield return r;
        }

        internal Column ColumnAt(int i) { return i >= 0 && i < ColumnList.Count ? ColumnList[i] : null; }

        /// <summary>Repaints the owner, and raises CellChanged when a cell of the sheet (not the header) changed.</summary>
        internal void Changed(Cell cell)
        {
            if (cell != null && RowList.Contains(cell.row))
            {
                Owner?.CellValueChanged(cell);
                CellChanged?.Invoke(this, new SheetViewEventArgs(cell.row.Index, cell.row.Cells.IndexOf(cell)));
            }
            Owner?.Invalidate();
        }
    }

    public class SheetViewCollection : List<SheetView>
    {
        private readonly FpSpread owner;
        internal SheetViewCollection(FpSpread owner) { this.owner = owner; }

        public new void AddRange(IEnumerable<SheetView> sheets)
        {
            foreach (SheetView s in sheets) { s.Owner = owner; Add(s); }
        }
    }

    /// <summary>The grid control: shows the first sheet with its column header.</summary>
    public class FpSpread : Control, ISupportInitialize
    {
        private readonly Dictionary<CursorType, Cursor> cursors = new Dictionary<CursorType, Cursor>();
        private readonly VScrollBar vScroll = new VScrollBar();
        private readonly ToolTip tip = new ToolTip();
        private GeneralEditor editor;
        private Cell editCell;
        private Point lastTipCell = new Point(-1, -1);

        public FpSpread()
        {
            Sheets = new SheetViewCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
            vScroll.Dock = DockStyle.Right;
            vScroll.Visible = false;
            vScroll.ValueChanged += (s, e) => Invalidate();
            Controls.Add(vScroll);
        }

        public event EditorNotifyEventHandler ButtonClicked;
        public event CellClickEventHandler CellClick;
        public event EnterCellEventHandler EnterCell;
        public event EventHandler EditModeOn;
        public event TextTipFetchEventHandler TextTipFetch;

        public string About { get; set; }
        /// <summary>
        /// Stored only, like HorizontalScrollBarPolicy below: the stub has just a vertical scroll
        /// bar, so columns past the right edge are cut off, while Spread scrolls them into view.
        /// </summary>
        public int HorizontalScrollBarHeight { get; set; }
        public SheetViewCollection Sheets { get; private set; }
        /// <summary>
        /// Stored only: tips are shown through a plain WinForms ToolTip with its own colors and
        /// font.
        /// </summary>
        public TipAppearance TextTipAppearance { get; set; } = new TipAppearance();
        public TextTipPolicy TextTipPolicy { get; set; }
        /// <summary>
        /// Stored only: dragging the scroll bar shows no tip here.
        /// </summary>
        public ScrollTipPolicy ScrollTipPolicy { get; set; }
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }
        public Control EditingControl { get { return editor; } }

        private SheetView Sheet { get { return Sheets.Count > 0 ? Sheets[0] : null; } }

        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Does nothing: this stub has one viewport and no split panes to choose from.
        /// </summary>
        public void SetActiveViewport(int row, int column) { }
        /// <summary>
        /// Only the Normal cursor is ever put on the control. The others are kept for GetCursor but
        /// never shown, unlike Spread, which uses them over headers and the gray area.
        /// </summary>
        public void SetCursor(CursorType type, Cursor cursor) { cursors[type] = cursor; if (type == CursorType.Normal) Cursor = cursor; }
        public Cursor GetCursor(CursorType type) { Cursor c; return cursors.TryGetValue(type, out c) ? c : Cursors.Default; }

        private float HeaderHeight { get { return Sheet == null ? 0 : Sheet.ColumnHeader.HeaderRow.Height; } }

        /// <summary>The cell rectangle in client pixels (row -1 = header).</summary>
        private Rectangle CellRect(int row, int column)
        {
            SheetView s = Sheet;
            float x = 0;
            for (int c = 0; c < column; c++) x += s.ColumnList[c].Width;
            float y = row < 0 ? 0 : HeaderHeight - vScroll.Value;
            for (int r = 0; r < row; r++) y += s.RowList[r].Height;
            float h = row < 0 ? HeaderHeight : s.RowList[row].Height;
            return new Rectangle((int)x, (int)y, (int)s.ColumnList[column].Width, (int)h);
        }

        private bool HitTest(Point p, out int row, out int column)
        {
            row = column = -1;
            SheetView s = Sheet;
            if (s == null || p.Y < HeaderHeight) return false;
            float x = 0;
            for (int c = 0; c < s.ColumnList.Count && column < 0; c++)
            {
                if (p.X >= x && p.X < x + s.ColumnList[c].Width) column = c;
                x += s.ColumnList[c].Width;
            }
            for (int r = 0; r < s.RowList.Count && row < 0; r++)
            {
                Rectangle rc = CellRect(r, 0);
                if (p.Y >= rc.Top && p.Y < rc.Bottom) row = r;
            }
            return row >= 0 && column >= 0;
        }

        private Appearance AppearanceOf(Cell cell)
        {
            Color back = cell.BackColor != Color.Empty ? cell.BackColor : cell.Row.BackColor != Color.Empty ? cell.Row.BackColor : BackColor;
            return new Appearance { BackColor = back, ForeColor = ForeColor, Font = Font };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SheetView s = Sheet;
            if (s == null) return;
            float total = HeaderHeight;
            foreach (Row r in s.RowList) total += r.Height;
            vScroll.Visible = total > ClientSize.Height;
            vScroll.Maximum = Math.Max(0, (int)(total - ClientSize.Height) + vScroll.LargeChange);
            Graphics g = e.Graphics;
            for (int r = -1; r < s.RowList.Count; r++)
                for (int c = 0; c < s.ColumnList.Count; c++)
                {
                    Rectangle rc = CellRect(r, c);
                    if (rc.Bottom < 0 || rc.Top > ClientSize.Height || (r >= 0 && rc.Top < HeaderHeight)) continue;
                    Cell cell = r < 0 ? s.ColumnHeader.CellAt(c) : s.RowList[r].Cells[c];
                    Appearance a = AppearanceOf(cell);
                    if (r < 0 && cell.BackColor == Color.Empty) a.BackColor = SystemColors.Control;
                    BaseCellType type = cell.CellType as BaseCellType ?? GeneralCellType.Default;
                    bool selected = r == s.activeRow && c == s.activeColumn;
                    type.PaintCell(g, rc, a, type is ImageCellType || type is ButtonCellType || type is CheckBoxCellType || type is ProgressCellType ? cell.Value : (object)cell.Text, selected, cell.Locked, 1f);
                    g.DrawRectangle(selected ? Pens.Black : Pens.LightGray, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
                }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (vScroll.Visible) vScroll.Value = Math.Max(vScroll.Minimum, Math.Min(vScroll.Maximum - vScroll.LargeChange + 1, vScroll.Value - e.Delta / 4));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int row, column;
            if (!HitTest(e.Location, out row, out column)) return;
            EndEdit();
            SheetView s = Sheet;
            if (row != s.activeRow || column != s.activeColumn)
            {
                s.activeRow = row;
                s.activeColumn = column;
                EnterCell?.Invoke(this, new EnterCellEventArgs(row, column));
            }
            CellClick?.Invoke(this, new CellClickEventArgs(row, column));
            if (row >= s.RowList.Count || column >= s.ColumnList.Count) return;
            Cell cell = s.RowList[row].Cells[column];
            BaseCellType type = cell.CellType as BaseCellType;
            Rectangle rc = CellRect(row, column);
            bool reserved;
            using (Graphics g = CreateGraphics())
                reserved = type != null && type.IsReservedLocation(g, e.X, e.Y, rc, AppearanceOf(cell), cell.Value, 1f) != null;
            if (type is ButtonCellType b)
            {
                if (b.TwoState) cell.Value = BaseCellType.IsOn(cell.Value) ? 0 : 1;
                ButtonClicked?.Invoke(this, new EditorNotifyEventArgs(new SpreadView(), this, row, column));
            }
            else if (type is CheckBoxCellType)
            {
                if (!cell.Locked) cell.Value = !BaseCellType.IsOn(cell.Value);
                ButtonClicked?.Invoke(this, new EditorNotifyEventArgs(new SpreadView(), this, row, column));
            }
            else if (reserved && type is NumberCellType n && n.SpinButton)
            {
                // A click on the spin strip opens the editor and steps up (upper half) or down (lower half).
                BeginEdit(cell, rc);
                if (editor != null) { if (e.Y < rc.Y + rc.Height / 2) editor.RaiseSpinUp(); else editor.RaiseSpinDown(); }
            }
            else if (e.Clicks > 1) BeginEdit(cell, rc);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int row, column;
            if (TextTipPolicy == TextTipPolicy.Off || TextTipFetch == null || !HitTest(e.Location, out row, out column))
                return;
            if (lastTipCell == new Point(column, row)) return;
            lastTipCell = new Point(column, row);
            TextTipFetchEventArgs a = new TextTipFetchEventArgs(row, column);
            TextTipFetch(this, a);
            if (a.ShowTip && !string.IsNullOrEmpty(a.TipText)) tip.Show(a.TipText, this, e.X + 12, e.Y + 12, 5000);
            else tip.Hide(this);
        }

        private void BeginEdit(Cell cell, Rectangle rc)
        {
            if (cell.Locked) return;
            BaseCellType type = cell.CellType as BaseCellType ?? GeneralCellType.Default;
            if (!type.Editable) return;
            editCell = cell;
            editor = new GeneralEditor { Bounds = rc, Text = cell.Text, Font = Font };
            editor.KeyDown += Editor_KeyDown;
            editor.LostFocus += (s, e) => EndEdit();
            Controls.Add(editor);
            editor.Focus();
            EditModeOn?.Invoke(this, EventArgs.Empty);
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { EndEdit(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { editCell = null; EndEdit(); e.Handled = true; }
            else if (e.KeyCode == Keys.Up) { editor.RaiseSpinUp(); e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { editor.RaiseSpinDown(); e.Handled = true; }
        }

        /// <summary>Commits the editor's text to its cell (which raises CellChanged) and removes the editor.</summary>
        public void EndEdit()
        {
            if (editor == null) return;
            GeneralEditor ed = editor;
            Cell cell = editCell;
            editor = null;
            editCell = null;
            Controls.Remove(ed);
            ed.Dispose();
            if (cell != null && cell.Text != ed.Text) cell.Text = ed.Text;
        }

        /// <summary>Keeps an open editor in step with a value the code writes into its cell.</summary>
        internal void CellValueChanged(Cell cell)
        {
            if (editor != null && cell == editCell) editor.Text = cell.Text;
        }
    }

    public class EditorNotifyEventArgs : EventArgs
    {
        public EditorNotifyEventArgs(SpreadView view, Control editor, int row, int column) { View = view; Editor = editor; Row = row; Column = column; }
        public SpreadView View { get; private set; }
        public Control Editor { get; private set; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }
    public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);

    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    public class EnterCellEventArgs : EventArgs
    {
        public EnterCellEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }
    public delegate void EnterCellEventHandler(object sender, EnterCellEventArgs e);

    public class SheetViewEventArgs : EventArgs
    {
        public SheetViewEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
    }
    public delegate void SheetViewEventHandler(object sender, SheetViewEventArgs e);

    public class TextTipFetchEventArgs : EventArgs
    {
        public TextTipFetchEventArgs(int row, int column) { Row = row; Column = column; }
        public int Row { get; private set; }
        public int Column { get; private set; }
        public bool ShowTip { get; set; }
        public string TipText { get; set; }
    }
    public delegate void TextTipFetchEventHandler(object sender, TextTipFetchEventArgs e);
}

namespace FarPoint.Win.Spread.CellType
{
    using FarPoint.Win.Spread;

    public interface ICellType { }
    public enum DateTimeFormat { ShortDate, LongDate, ShortDateWithTime, TimeOnly, UserDefined }

    /// <summary>Base of the cell types: formats and parses a cell's value and paints it.</summary>
    public abstract class BaseCellType : ICellType
    {
        internal virtual bool Editable { get { return true; } }

        internal static bool IsOn(object v)
        {
            if (v is bool b) return b;
            if (v is string s) { bool p; return bool.TryParse(s, out p) ? p : s == "1"; }
            return v != null && Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
        }

        internal static string FormatGeneral(object v)
        {
            return v == null ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
        }

        internal virtual string Format(object v) { return FormatGeneral(v); }

        internal virtual object Parse(string text, object old)
        {
            double d;
            if (string.IsNullOrEmpty(text)) return null;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? (object)d : text;
        }

        public virtual object IsReservedLocation(Graphics g, int x, int y, Rectangle rc, Appearance appearance, object value, float zoomFactor)
        {
            return null;
        }

        public virtual void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            using (SolidBrush b = new SolidBrush(appearance.BackColor)) g.FillRectangle(b, r);
            if (value == null || appearance.Font == null) return;
            using (SolidBrush t = new SolidBrush(appearance.ForeColor))
            using (StringFormat f = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                g.DrawString(value.ToString(), appearance.Font, t, r, f);
        }

        internal static void PaintImage(Graphics g, Rectangle r, Image img)
        {
            if (img == null) return;
            float k = Math.Min((float)r.Width / img.Width, (float)r.Height / img.Height);
            int w = (int)(img.Width * k), h = (int)(img.Height * k);
            g.DrawImage(img, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
        }
    }

    public class GeneralCellType : BaseCellType
    {
        internal static readonly GeneralCellType Default = new GeneralCellType();
    }

    public class EmptyCellType : BaseCellType
    {
        internal override bool Editable { get { return false; } }
        internal override string Format(object v) { return ""; }
        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);
        }
    }

    public class NumberCellType : BaseCellType
    {
        public int DecimalPlaces { get; set; } = 2;
        /// <summary>
        /// SpinWrap and both increments are stored only. In this stub the spin strip and the arrow
        /// keys just raise SpinUp or SpinDown on the editor and never change the value. Spread
        /// steps the number by SpinIntegerIncrement or SpinDecimalIncrement itself.
        /// </summary>
        public bool SpinButton { get; set; }
        public bool SpinWrap { get; set; }
        public float SpinDecimalIncrement { get; set; } = 0.1f;
        public float SpinIntegerIncrement { get; set; } = 1f;

        internal override string Format(object v)
        {
            if (v == null) return "";
            try { return Convert.ToDouble(v, CultureInfo.CurrentCulture).ToString("F" + DecimalPlaces, CultureInfo.CurrentCulture); }
            catch (Exception) { return FormatGeneral(v); }
        }

        internal override object Parse(string text, object old)
        {
            double d;
            if (string.IsNullOrEmpty(text)) return null;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? (object)d : text;
        }
    }

    public class DateTimeCellType : BaseCellType
    {
        public DateTimeFormat DateTimeFormat { get; set; }
        public string UserDefinedFormat { get; set; }

        private string Pattern
        {
            get
            {
                switch (DateTimeFormat)
                {
                    case DateTimeFormat.UserDefined: return UserDefinedFormat ?? "G";
                    case DateTimeFormat.LongDate: return "D";
                    case DateTimeFormat.ShortDateWithTime: return "g";
                    case DateTimeFormat.TimeOnly: return "T";
                    default: return "d";
                }
            }
        }

        internal override string Format(object v)
        {
            return v is DateTime d ? d.ToString(Pattern, CultureInfo.CurrentCulture) : FormatGeneral(v);
        }

        /// <summary>Reads text in the cell's format; a format without a date keeps the date of the old value.</summary>
        internal override object Parse(string text, object old)
        {
            DateTime d;
            if (string.IsNullOrEmpty(text)) return null;
            if (DateTime.TryParseExact(text, Pattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ||
                DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                if (old is DateTime o && Pattern.IndexOf('d') < 0 && Pattern.IndexOf('M') < 0 && Pattern.IndexOf('y') < 0)
                    d = o.Date + d.TimeOfDay;
                return d;
            }
            return text;
        }
    }

    public class CheckBoxCellType : BaseCellType
    {
        /// <summary>
        /// Stored only: PaintCell draws the bare check box with no caption, unlike Spread, which
        /// draws the caption next to the box.
        /// </summary>
        public string Caption { get; set; }
        internal override bool Editable { get { return false; } }
        internal override string Format(object v) { return v == null ? "" : IsOn(v).ToString(); }
        internal override object Parse(string text, object old) { return string.IsNullOrEmpty(text) ? null : (object)IsOn(text); }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);
            int s = Math.Max(8, Math.Min(r.Width, r.Height) - 8);
            ControlPaint.DrawCheckBox(g, r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s, IsOn(value) ? ButtonState.Checked : ButtonState.Normal);
        }
    }

    /// <summary>A picture button; a two-state button holds 0 (up) or 1 (down) and shows PictureDown when down.</summary>
    public class ButtonCellType : BaseCellType
    {
        public Image Picture { get; set; }
        public Image PictureDown { get; set; }
        public bool TwoState { get; set; }
        internal override bool Editable { get { return false; } }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            bool down = TwoState && IsOn(value);
            base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);
            ControlPaint.DrawButton(g, r, down ? ButtonState.Pushed : ButtonState.Normal);
            Rectangle inner = Rectangle.Inflate(r, -3, -3);
            PaintImage(g, inner, down && PictureDown != null ? PictureDown : Picture);
        }
    }

    public class ProgressCellType : BaseCellType
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public bool ShowText { get; set; } = true;
        internal override bool Editable { get { return false; } }

        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);
            double v = 0;
            try { v = value == null ? 0 : Convert.ToDouble(value, CultureInfo.CurrentCulture); } catch (Exception) { }
            double f = Maximum > Minimum ? Math.Max(0, Math.Min(1, (v - Minimum) / (Maximum - Minimum))) : 0;
            Rectangle bar = Rectangle.Inflate(r, -2, -r.Height / 4);
            g.DrawRectangle(Pens.Gray, bar);
            g.FillRectangle(Brushes.LimeGreen, bar.X + 1, bar.Y + 1, (int)((bar.Width - 1) * f), bar.Height - 1);
            if (ShowText && appearance.Font != null) g.DrawString(v.ToString(CultureInfo.CurrentCulture), appearance.Font, Brushes.Black, bar.X + 2, bar.Y);
        }
    }

    public class ImageCellType : BaseCellType
    {
        internal override bool Editable { get { return false; } }
        public override void PaintCell(Graphics g, Rectangle r, Appearance appearance, object value, bool isSelected, bool isLocked, float zoomFactor)
        {
            base.PaintCell(g, r, appearance, null, isSelected, isLocked, zoomFactor);
            PaintImage(g, r, value as Image);
        }
    }

    /// <summary>The text box that edits a cell; the up and down arrow keys raise SpinUp and SpinDown.</summary>
    public class GeneralEditor : TextBox
    {
        public event FarPoint.Win.SpinUpEventHandler SpinUp;
        public event FarPoint.Win.SpinDownEventHandler SpinDown;
        internal void RaiseSpinUp() { SpinUp?.Invoke(this, new FarPoint.Win.SpinUpEventArgs()); }
        internal void RaiseSpinDown() { SpinDown?.Invoke(this, new FarPoint.Win.SpinDownEventArgs()); }
    }
}
