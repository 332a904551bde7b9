// Stand-in for the host's grid control (Zalrotor.Scope.Applications.UI.CommonControls.Grid.BeltaraGrid):
// holds cells by [row, column], paints each cell's value in its visual model's font and colours, keeps a
// selection and a focused cell, raises the selection events and calls the cells' behaviour models on
// pointer events, edits a cell through its data model, scrolls the rows below the fixed rows, and shows
// a cell's text as a tooltip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real;
using ColumnHeader = Zalrotor.Scope.Applications.UI.CommonControls.Grid.Cells.Real.ColumnHeader;

namespace Zalrotor.Scope.Applications.UI.CommonControls.Grid
{
    /// <summary>A row of the grid.</summary>
    public class RowInfo
    {
        private readonly BeltaraGrid m_grid;
        internal int m_size;
        internal RowInfo(BeltaraGrid grid, int index, int size) { m_grid = grid; Index = index; m_size = size; }

        public int Index { get; }
        public int Height { get { return m_size; } set { m_size = value; m_grid.UpdateScroll(); m_grid.Repaint(); } }
        /// <summary>true when a cell of the row is selected; setting selects or clears every cell of the row.</summary>
        public bool Select { get { return m_grid.RowCells(Index).Any(c => c.Select); } set { m_grid.SelectRow(Index, value); } }
        /// <summary>Moves the focus to this row and scrolls it into view; the selection leaves the other rows, as on a click.</summary>
        public void Focus() { m_grid.Selection.Clear(); m_grid.FocusCell(Index, Math.Max(0, m_grid.m_focusCol)); }
    }

    /// <summary>A column of the grid.</summary>
    public class ColumnInfo
    {
        private readonly BeltaraGrid m_grid;
        internal int m_size;
        internal ColumnInfo(BeltaraGrid grid, int index, int size) { m_grid = grid; Index = index; m_size = size; }

        public int Index { get; }
        public int Width { get { return m_size; } set { m_size = value; m_grid.Repaint(); } }
        public bool Select
        {
            get { return m_grid.ColumnCells(Index).Any(c => c.Select); }
            set { foreach (Cell c in m_grid.ColumnCells(Index)) c.Select = value; }
        }
    }

    public class RowInfoCollection
    {
        internal readonly List<RowInfo> m_list = new List<RowInfo>();
        public RowInfo this[int index] { get { return m_list[index]; } }
    }

    public class ColumnInfoCollection
    {
        internal readonly List<ColumnInfo> m_list = new List<ColumnInfo>();
        public ColumnInfo this[int index] { get { return m_list[index]; } }
    }

    /// <summary>The grid's selection: the cells whose Select is set, and the events of the user's choices.</summary>
    public class Selection
    {
        private readonly BeltaraGrid m_grid;
        internal Selection(BeltaraGrid grid) { m_grid = grid; }

        public bool EnableMultiSelection { get; set; } = true;
        public GridSelectionMode SelectionMode { get; set; } = GridSelectionMode.Cell;
        public event SelectionChangeEventHandler SelectionChange;
        public event RowEventHandler FocusRowEntered;
        public event ColumnEventHandler FocusColumnEntered;

        public void Clear() { foreach (Cell c in m_grid.AllCells()) c.Select = false; }
        public RowInfo[] SelectedRows { get { return m_grid.Rows.m_list.Where(r => r.Select).ToArray(); } }

        internal void OnSelectionChange(Range range) { SelectionChange?.Invoke(m_grid, new SelectionChangeEventArgs(range)); }
        internal void OnFocusRowEntered(RowInfo row) { FocusRowEntered?.Invoke(m_grid, new RowEventArgs(row)); }
        internal void OnFocusColumnEntered(ColumnInfo column) { FocusColumnEntered?.Invoke(m_grid, new ColumnEventArgs(column)); }
    }

    public class BeltaraGrid : UserControl
    {
        private const int DefaultRowHeight = 20, DefaultColumnWidth = 80;
        private Cell[,] m_cells = new Cell[0, 0];
        private readonly VScrollBar m_vScroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private readonly ToolTip m_toolTip = new ToolTip();
        private readonly ContextMenuStrip m_menu = new ContextMenuStrip();
        private ContextMenuStyle m_menuStyle = ContextMenuStyle.None;
        private string m_tip = "";
        internal int m_focusRow = -1, m_focusCol = -1;
        private Position m_pressed;
        private TextBox m_editor;
        private Cell m_editCell;
        private int m_sortColumn = -1;
        private bool m_sortDescending;
        private bool m_scrolling;

        public BeltaraGrid()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            Rows = new RowInfoCollection();
            Columns = new ColumnInfoCollection();
            Selection = new Selection(this);
            m_vScroll.ValueChanged += (s, e) => { EndEdit(true); Invalidate(); };
            Controls.Add(m_vScroll);
            m_menu.Items.Add("Copy", null, (s, e) => CopySelection());
        }

        public Cell this[int row, int col]
        {
            get { return m_cells[row, col]; }
            set { m_cells[row, col] = value; if (value != null) value.Grid = this; Repaint(); }
        }

        public int RowsCount { get { return m_cells.GetLength(0); } set { Redim(value, ColumnsCount); } }
        public int ColumnsCount { get { return m_cells.GetLength(1); } set { Redim(RowsCount, value); } }
        public RowInfoCollection Rows { get; }
        public ColumnInfoCollection Columns { get; }
        public Selection Selection { get; }
        /// <summary>Rows at the top that stay in place when the others scroll.</summary>
        public int FixedRows { get; set; }
        public int AutoSizeMinHeight { get; set; } = 10;
        public int AutoSizeMinWidth { get; set; } = 10;
        public bool AutoStretchColumnsToFitWidth { get; set; }
        public bool AutoStretchRowsToFitHeight { get; set; }
        /// <summary>true: a click on a column header leaves the sorting to the owner.</summary>
        public bool CustomSort { get; set; }
        public GridSpecialKeys SpecialKeys { get; set; } = GridSpecialKeys.Default;
        public bool GridToolTipActive { get { return m_toolTip.Active; } set { m_toolTip.Active = value; } }

        public ContextMenuStyle ContextMenuStyle
        {
            get { return m_menuStyle; }
            set { m_menuStyle = value; ContextMenuStrip = value == ContextMenuStyle.None ? null : m_menu; }
        }

        /// <summary>Stretches rows and columns where asked, then lays out and repaints the grid.</summary>
        public void ResumeLayoutGrid()
        {
            if (AutoStretchColumnsToFitWidth) Stretch(Columns.m_list.Select(c => (Action<int>)(v => c.m_size = v)).ToList(), Columns.m_list.Select(c => c.m_size).ToList(), CellsWidth, AutoSizeMinWidth);
            if (AutoStretchRowsToFitHeight) Stretch(Rows.m_list.Select(r => (Action<int>)(v => r.m_size = v)).ToList(), Rows.m_list.Select(r => r.m_size).ToList(), ClientSize.Height, AutoSizeMinHeight);
            UpdateScroll();
            Repaint();
        }

        private static void Stretch(List<Action<int>> set, List<int> sizes, int avail, int min)
        {
            int total = sizes.Sum(), used = 0;
            if (total <= 0 || avail <= 0) return;
            for (int i = 0; i < sizes.Count; i++)
            {
                int size = i == sizes.Count - 1 ? avail - used : sizes[i] * avail / total;
                set[i](Math.Max(min, size));
                used += Math.Max(min, size);
            }
        }

        internal IEnumerable<Cell> RowCells(int row) { for (int c = 0; c < ColumnsCount; c++) if (m_cells[row, c] != null) yield return m_cells[row, c]; }
        internal IEnumerable<Cell> ColumnCells(int col) { for (int r = 0; r < RowsCount; r++) if (m_cells[r, col] != null) yield return m_cells[r, col]; }
        internal IEnumerable<Cell> AllCells() { return m_cells.Cast<Cell>().Where(c => c != null); }

        internal void SelectRow(int row, bool value)
        {
            if (value && !Selection.EnableMultiSelection) Selection.Clear();
            foreach (Cell c in RowCells(row)) c.Select = value;
        }

        /// <summary>Repaints from any thread.</summary>
        internal void Repaint()
        {
            if (IsHandleCreated && InvokeRequired) BeginInvoke((MethodInvoker)Invalidate);
            else Invalidate();
        }

        private void Redim(int rows, int cols)
        {
            EndEdit(false);
            Cell[,] cells = new Cell[rows, cols];
            for (int r = 0; r < Math.Min(rows, RowsCount); r++)
                for (int c = 0; c < Math.Min(cols, ColumnsCount); c++)
                    cells[r, c] = m_cells[r, c];
            m_cells = cells;
            List<RowInfo> rl = Rows.m_list;
            List<ColumnInfo> cl = Columns.m_list;
            while (rl.Count < rows) rl.Add(new RowInfo(this, rl.Count, DefaultRowHeight));
            rl.RemoveRange(rows, rl.Count - rows);
            while (cl.Count < cols) cl.Add(new ColumnInfo(this, cl.Count, DefaultColumnWidth));
            cl.RemoveRange(cols, cl.Count - cols);
            if (m_focusRow >= rows || m_focusCol >= cols) m_focusRow = m_focusCol = -1;
            UpdateScroll();
            Repaint();
        }

        // ---- layout and scrolling ----

        private int CellsWidth { get { return ClientSize.Width - (m_scrolling ? m_vScroll.Width : 0); } }
        private int Fixed { get { return Math.Min(FixedRows, RowsCount); } }

        /// <summary>The rows on screen, top down: the fixed rows, then the scrolled ones.</summary>
        private IEnumerable<int> VisibleRows()
        {
            for (int r = 0; r < Fixed; r++) yield return r;
            for (int r = Fixed + (m_scrolling ? m_vScroll.Value : 0); r < RowsCount; r++) yield return r;
        }

        internal void UpdateScroll()
        {
            int avail = ClientSize.Height - Rows.m_list.Take(Fixed).Sum(r => r.m_size);
            int scrollable = RowsCount - Fixed, fit = 0, h = 0;
            for (int r = RowsCount - 1; r >= Fixed && h + Rows.m_list[r].m_size <= avail; r--, fit++) h += Rows.m_list[r].m_size;
            int value = Math.Min(m_vScroll.Value, Math.Max(0, scrollable - fit));
            m_vScroll.Value = 0;
            m_vScroll.Visible = m_scrolling = fit < scrollable;
            if (m_scrolling)
            {
                m_vScroll.Maximum = scrollable - 1;
                m_vScroll.LargeChange = Math.Max(1, fit);
                m_vScroll.Value = value;
            }
        }

        private void ScrollIntoView(int row)
        {
            int index = row - Fixed;
            if (index < 0 || !m_scrolling) return;
            if (index < m_vScroll.Value) m_vScroll.Value = index;
            else if (index >= m_vScroll.Value + m_vScroll.LargeChange)
                m_vScroll.Value = Math.Min(m_vScroll.Maximum - m_vScroll.LargeChange + 1, index - m_vScroll.LargeChange + 1);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResumeLayoutGrid();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (m_scrolling)
                m_vScroll.Value = Math.Max(0, Math.Min(m_vScroll.Maximum - m_vScroll.LargeChange + 1, m_vScroll.Value - e.Delta / 40));
            base.OnMouseWheel(e);
        }

        /// <summary>The cell under a point, or null.</summary>
        private Position HitTest(Point p)
        {
            int y = 0;
            foreach (int r in VisibleRows())
            {
                if (y >= ClientSize.Height) break;
                if (p.Y >= y && p.Y < y + Rows.m_list[r].m_size)
                {
                    for (int c = 0, x = 0; c < ColumnsCount && x < CellsWidth; x += Columns.m_list[c++].m_size)
                        if (p.X >= x && p.X < x + Columns.m_list[c].m_size) return new Position(r, c);
                    return null;
                }
                y += Rows.m_list[r].m_size;
            }
            return null;
        }

        /// <summary>Where a cell is on screen; empty when it is scrolled away.</summary>
        private Rectangle CellBounds(int row, int col)
        {
            int y = 0;
            foreach (int r in VisibleRows())
            {
                if (y >= ClientSize.Height) break;
                if (r == row) return new Rectangle(Columns.m_list.Take(col).Sum(c => c.m_size), y, Columns.m_list[col].m_size, Rows.m_list[r].m_size);
                y += Rows.m_list[r].m_size;
            }
            return Rectangle.Empty;
        }

        // ---- painting ----

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = 0;
            foreach (int r in VisibleRows())
            {
                if (y >= ClientSize.Height) break;
                for (int c = 0, x = 0; c < ColumnsCount && x < CellsWidth; x += Columns.m_list[c++].m_size)
                    PaintCell(e.Graphics, m_cells[r, c], new Rectangle(x, y, Columns.m_list[c].m_size, Rows.m_list[r].m_size), Focused && r == m_focusRow && c == m_focusCol);
                y += Rows.m_list[r].m_size;
            }
        }

        private void PaintCell(Graphics g, Cell cell, Rectangle rc, bool focused)
        {
            if (rc.Width <= 0 || rc.Height <= 0) return;
            if (cell != null)
            {
                VisualModels.Common vm = cell.VisualModel ?? new VisualModels.Common();
                bool header = cell is ColumnHeader;
                Color back = cell.Select ? SystemColors.Highlight : vm.BackColor != Color.Empty ? vm.BackColor
                    : !vm.SetDefaultColor ? BackColor : header ? SystemColors.Control : SystemColors.Window;
                Color fore = cell.Select ? SystemColors.HighlightText : vm.ForeColor != Color.Empty ? vm.ForeColor
                    : !vm.SetDefaultColor ? ForeColor : SystemColors.WindowText;
                using (SolidBrush brush = new SolidBrush(back)) g.FillRectangle(brush, rc);
                if (header) ControlPaint.DrawBorder3D(g, rc, Border3DStyle.RaisedInner);
                Rectangle text = Rectangle.Inflate(rc, -2, 0);
                if (vm.Image != null)
                {
                    int h = Math.Min(vm.Image.Height, rc.Height - 2), w = vm.Image.Width * h / Math.Max(1, vm.Image.Height);
                    int x = cell.Text.Length == 0 ? rc.X + (rc.Width - w) / 2 : text.X;
                    g.DrawImage(vm.Image, new Rectangle(x, rc.Y + (rc.Height - h) / 2, w, h));
                    text = Rectangle.FromLTRB(x + w + 2, text.Top, text.Right, text.Bottom);
                }
                TextRenderer.DrawText(g, cell.Text, vm.Font ?? Font, text, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                g.DrawLine(pen, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
                g.DrawLine(pen, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
            }
            if (focused) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rc, -1, -1));
        }

        // ---- focus, selection and the pointer ----

        internal void FocusCell(int row, int col)
        {
            bool rowEntered = row != m_focusRow, columnEntered = col != m_focusCol;
            m_focusRow = row;
            m_focusCol = col;
            ScrollIntoView(row);
            if (rowEntered) Selection.OnFocusRowEntered(Rows[row]);
            if (columnEntered) Selection.OnFocusColumnEntered(Columns[col]);
            Repaint();
        }

        /// <summary>The user picked a cell: select it (its row or column, by SelectionMode), report it, focus it.</summary>
        private void SelectByUser(int row, int col, bool add)
        {
            add &= Selection.EnableMultiSelection;
            bool on = !(add && m_cells[row, col] != null && m_cells[row, col].Select);
            if (!add) Selection.Clear();
            IEnumerable<Cell> cells = Selection.SelectionMode == GridSelectionMode.Row ? RowCells(row)
                : Selection.SelectionMode == GridSelectionMode.Column ? ColumnCells(col) : RowCells(row).Where(c => c == m_cells[row, col]);
            foreach (Cell c in cells.ToList()) c.Select = on;
            Selection.OnSelectionChange(new Range(new Position(row, col), new Position(row, col)));
            FocusCell(row, col);
        }

        private BehaviorModels.Common[] Behaviors(Position p)
        {
            Cell cell = p == null ? null : m_cells[p.Row, p.Column];
            return cell == null ? new BehaviorModels.Common[0] : cell.Behaviors.ToArray();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            m_pressed = HitTest(e.Location);
            if (m_pressed != null)
            {
                Focus();
                if (e.Button == MouseButtons.Left) SelectByUser(m_pressed.Row, m_pressed.Column, (ModifierKeys & Keys.Control) != 0);
                else if (e.Button == MouseButtons.Right && EditModeOf(m_pressed.Row, m_pressed.Column) == EditableMode.RightClickEditable) BeginEdit(m_pressed.Row, m_pressed.Column);
                foreach (BehaviorModels.Common b in Behaviors(m_pressed)) b.OnMouseDown(new PositionMouseEventArgs(m_pressed));
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            foreach (BehaviorModels.Common b in Behaviors(m_pressed)) b.OnMouseUp(new PositionMouseEventArgs(m_pressed));
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (m_pressed != null && m_cells[m_pressed.Row, m_pressed.Column] is ColumnHeader header && header.EnableSort && !CustomSort)
                SortBy(m_pressed.Row, m_pressed.Column);
            foreach (BehaviorModels.Common b in Behaviors(m_pressed)) b.OnClick(new PositionEventArgs(m_pressed));
            base.OnClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            foreach (BehaviorModels.Common b in Behaviors(m_pressed)) b.OnDoubleClick(new PositionEventArgs(m_pressed));
            if (m_pressed != null && EditModeOf(m_pressed.Row, m_pressed.Column) == EditableMode.SimpleEdit) BeginEdit(m_pressed.Row, m_pressed.Column);
            base.OnDoubleClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (GridToolTipActive)
            {
                Position p = HitTest(e.Location);
                string tip = p == null || m_cells[p.Row, p.Column] == null ? "" : m_cells[p.Row, p.Column].Text;
                if (tip != m_tip) m_toolTip.SetToolTip(this, m_tip = tip);
            }
            base.OnMouseMove(e);
        }

        /// <summary>Sorts the rows below the header row by the header's column; a second click reverses.</summary>
        private void SortBy(int headerRow, int col)
        {
            m_sortDescending = col == m_sortColumn && !m_sortDescending;
            m_sortColumn = col;
            int first = Math.Max(Fixed, headerRow + 1);
            List<Cell[]> rows = Enumerable.Range(first, RowsCount - first).Select(r => RowArray(r)).ToList();
            List<Cell[]> sorted = rows.OrderBy(r => r[col] == null ? null : r[col].Value, Comparer<object>.Create(CompareValues)).ToList();
            if (m_sortDescending) sorted.Reverse();
            for (int r = 0; r < sorted.Count; r++)
                for (int c = 0; c < ColumnsCount; c++) m_cells[first + r, c] = sorted[r][c];
            Repaint();
        }

        private Cell[] RowArray(int row) { return Enumerable.Range(0, ColumnsCount).Select(c => m_cells[row, c]).ToArray(); }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            if (a.GetType() == b.GetType() && a is IComparable ca) return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        // ---- keys ----

        private static GridSpecialKeys KeyOf(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up: return GridSpecialKeys.ArrowUp;
                case Keys.Down: return GridSpecialKeys.ArrowDown;
                case Keys.Left: return GridSpecialKeys.ArrowLeft;
                case Keys.Right: return GridSpecialKeys.ArrowRight;
                case Keys.Tab: return GridSpecialKeys.Tab;
                case Keys.Shift | Keys.Tab: return GridSpecialKeys.ShiftTab;
                case Keys.PageUp: return GridSpecialKeys.PageUp;
                case Keys.PageDown: return GridSpecialKeys.PageDown;
                case Keys.Home: return GridSpecialKeys.Home;
                case Keys.End: return GridSpecialKeys.End;
                case Keys.Enter: return GridSpecialKeys.Enter;
                case Keys.F2: return GridSpecialKeys.F2;
                case Keys.Control | Keys.C: return GridSpecialKeys.CtrlC;
                case Keys.Control | Keys.A: return GridSpecialKeys.CtrlA;
            }
            return GridSpecialKeys.Reset;
        }

        private bool Handles(Keys keyData) { GridSpecialKeys k = KeyOf(keyData); return k != GridSpecialKeys.Reset && (SpecialKeys & k) == k; }

        protected override bool IsInputKey(Keys keyData) { return Handles(keyData) || base.IsInputKey(keyData); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (Handles(e.KeyData) && RowsCount > 0 && ColumnsCount > 0)
            {
                int r = Math.Max(0, m_focusRow), c = Math.Max(0, m_focusCol), page = Math.Max(1, m_vScroll.LargeChange);
                e.Handled = true;
                switch (KeyOf(e.KeyData))
                {
                    case GridSpecialKeys.ArrowUp: MoveTo(r - 1, c); break;
                    case GridSpecialKeys.ArrowDown: MoveTo(r + 1, c); break;
                    case GridSpecialKeys.ArrowLeft: case GridSpecialKeys.ShiftTab: MoveTo(r, c - 1); break;
                    case GridSpecialKeys.ArrowRight: case GridSpecialKeys.Tab: MoveTo(r, c + 1); break;
                    case GridSpecialKeys.PageUp: MoveTo(r - page, c); break;
                    case GridSpecialKeys.PageDown: MoveTo(r + page, c); break;
                    case GridSpecialKeys.Home: MoveTo(r, 0); break;
                    case GridSpecialKeys.End: MoveTo(r, ColumnsCount - 1); break;
                    case GridSpecialKeys.Enter: case GridSpecialKeys.F2: if (EditModeOf(r, c) != EditableMode.None) BeginEdit(r, c); break;
                    case GridSpecialKeys.CtrlC: CopySelection(); break;
                    case GridSpecialKeys.CtrlA: if (Selection.EnableMultiSelection) foreach (Cell cell in AllCells()) cell.Select = true; break;
                }
            }
            base.OnKeyDown(e);
        }

        private void MoveTo(int row, int col)
        {
            SelectByUser(Math.Max(0, Math.Min(RowsCount - 1, row)), Math.Max(0, Math.Min(ColumnsCount - 1, col)), false);
        }

        /// <summary>Puts the selected cells (else the focused cell) on the clipboard, tab between cells, a line per row.</summary>
        private void CopySelection()
        {
            StringBuilder text = new StringBuilder();
            bool any = AllCells().Any(c => c.Select);
            for (int r = 0; r < RowsCount; r++)
            {
                string[] line = Enumerable.Range(0, ColumnsCount).Select(c => m_cells[r, c])
                    .Where(c => c != null && (any ? c.Select : r == m_focusRow && c == m_cells[r, m_focusCol])).Select(c => c.Text).ToArray();
                if (line.Length > 0) text.AppendLine(string.Join("\t", line));
            }
            if (text.Length > 0) Clipboard.SetText(text.ToString());
        }

        // ---- editing ----

        private EditableMode EditModeOf(int row, int col)
        {
            Cell cell = m_cells[row, col];
            return cell == null || cell.DataModel == null || (cell.VisualModel != null && cell.VisualModel.ReadOnly) ? EditableMode.None : cell.DataModel.EditableMode;
        }

        /// <summary>Opens the cell's data model editor over the cell; Enter or leaving stores, Escape drops.</summary>
        private void BeginEdit(int row, int col)
        {
            Rectangle rc = CellBounds(row, col);
            if (rc.IsEmpty) return;
            m_editCell = m_cells[row, col];
            m_editor = m_editCell.DataModel.CreateEditor();
            m_editor.Bounds = Rectangle.Inflate(rc, -1, -1);
            m_editor.Font = m_editCell.VisualModel?.Font ?? Font;
            m_editor.Text = m_editCell.Text;
            m_editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) { EndEdit(e.KeyCode == Keys.Enter); e.Handled = true; }
            };
            m_editor.LostFocus += (s, e) => EndEdit(true);
            Controls.Add(m_editor);
            m_editor.Focus();
            m_editor.SelectAll();
        }

        private void EndEdit(bool store)
        {
            TextBox box = m_editor;
            if (box == null) return;
            m_editor = null;
            if (store)
            {
                try { m_editCell.Value = m_editCell.DataModel.ValueFromText(box.Text); }
                catch (FormatException) { }
                catch (InvalidCastException) { }
                catch (OverflowException) { }
            }
            Controls.Remove(box);
            box.Dispose();
            Focus();
        }
    }
}
