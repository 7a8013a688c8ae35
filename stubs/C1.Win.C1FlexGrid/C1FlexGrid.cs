// Stand-in for the C1.Win.C1FlexGrid grid control (no package registry serves it): a small working grid written from the module's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid.Util.BaseControls;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : Control, ISupportInitialize
    {
        private readonly VScrollBar _scroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
        private readonly HScrollBar _hScroll = new HScrollBar { Dock = DockStyle.Bottom, Visible = false, SmallChange = 20 };
        private int _updating, _dragCol = -1;
        private BorderStyleEnum _border = BorderStyleEnum.FixedSingle;
        internal int DefaultColWidth = 80;
        internal Row CursorRow; // the row last clicked or selected; it moves with its row when rows are sorted

        public C1FlexGrid()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            Styles = new CellStyleCollection(this);
            Rows.Count = 1;
            Cols.Count = 1;
            _scroll.ValueChanged += (s, e) => Invalidate(true);
            _hScroll.ValueChanged += (s, e) => Invalidate(true);
            Controls.Add(_hScroll);
            Controls.Add(_scroll);
        }

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; }
        public AllowDraggingEnum AllowDragging { get; set; }
        public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;
        /// <summary>
        /// AllowAddNew and AllowDelete are only stored in this stub. C1FlexGrid adds a new-row line
        /// at the bottom and lets the user delete rows, but nothing here adds or removes rows on
        /// user input.
        /// </summary>
        public bool AllowAddNew { get; set; }
        public bool AllowDelete { get; set; }
        public BorderStyleEnum BorderStyle
        {
            get => _border;
            set
            {
                _border = value;
                Redraw();
            }
        }
        /// <summary>
        /// StyleInfo is only stored in this stub, while C1FlexGrid parses the string into its
        /// styles; setting it changes no colour or font here.
        /// </summary>
        public string StyleInfo { get; set; }
        public bool ExtendLastCol { get; set; }
        public FocusRectEnum FocusRect { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        /// <summary>
        /// FocusRect and EditOptions are stored and never read in this stub, which has no in-place
        /// editor. The only edit is toggling a check box by clicking it, whereas C1FlexGrid edits
        /// cell text in place.
        /// </summary>
        public EditFlags EditOptions { get; set; }
        public DrawModeEnum DrawMode { get; set; }
        public int RowSel => CursorRow != null && Rows.List.Contains(CursorRow) ? CursorRow.Index : -1;

        protected Color HeaderBackColor = SystemColors.Control;
        protected Color AlternateBackColor = Color.Empty;
        protected Color SelectedBackColor = SystemColors.Highlight;
        protected Color SelectedForeColor = SystemColors.HighlightText;

        public event RowColEventHandler AfterEdit;
        public event EventHandler SelChange;
        public event OwnerDrawCellEventHandler OwnerDrawCell;
        public event DragRowColEventHandler AfterDragColumn;
        public event SortColEventHandler BeforeSort;

        public void BeginInit() { }
        public void EndInit() { }

        public object this[int row, int col] { get => Rows[row][col]; set => Rows[row][col] = value; }

        // "count,fixed,0,0,0,width,Columns:" then tab-separated "<idx>{Caption:"y";AllowEditing:False;}" entries.
        public string ColumnInfo
        {
            // Only a setter exists here, while C1FlexGrid's ColumnInfo can also be read back. Of
            // the string, only the count, fixed count, default width and the Caption and
            // AllowEditing keys take effect.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                int at = value.IndexOf("Columns:", StringComparison.Ordinal);
                var head = (at < 0 ? value : value.Substring(0, at)).Split(',');
                if (int.TryParse(head[0], out int n))
                {
                    Cols.Count = n;
                }
                if (head.Length > 1 && int.TryParse(head[1], out n))
                {
                    Cols.Fixed = n;
                }
                if (head.Length > 5 && int.TryParse(head[5], out n) && n > 0)
                {
                    DefaultColWidth = n;
                }
                if (at < 0)
                {
                    return;
                }
                foreach (var entry in value.Substring(at + 8).Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int brace = entry.IndexOf('{');
                    if (brace < 0 || !int.TryParse(entry.Substring(0, brace), out int idx) || idx >= Cols.Count)
                    {
                        continue;
                    }
                    var col = Cols[idx];
                    foreach (var prop in entry.Substring(brace + 1).TrimEnd('}').Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int colon = prop.IndexOf(':');
                        if (colon < 0)
                        {
                            continue;
                        }
                        string key = prop.Substring(0, colon).Trim();
                        string val = prop.Substring(colon + 1).Trim().Trim('"');
                        if (key == "Caption")
                        {
                            col.Caption = val;
                        }
                        else if (key == "AllowEditing")
                        {
                            col.AllowEditing = !val.Equals("False", StringComparison.OrdinalIgnoreCase);
                        }
                    }
                }
            }
        }

        public CheckEnum GetCellCheck(int row, int col) => Rows[row].Checks.TryGetValue(Cols[col], out var c) ? c : CheckEnum.None;

        public void SetCellCheck(int row, int col, CheckEnum check)
        {
            Rows[row].Checks[Cols[col]] = check;
            Redraw();
        }

        // Measured without the grid's own graphics: creating its window this early would leave it, under Mono, outside a parent not yet shown.
        public void AutoSizeCols()
        {
            foreach (var col in Cols)
                col.Width = Rows.Max(r => TextRenderer.MeasureText(CellText(r, col), RowFont(r)).Width
                    + (r.Checks.ContainsKey(col) ? 18 : 0)) + 8;
        }

        public void BeginUpdate() => _updating++;

        public void EndUpdate()
        {
            if (_updating > 0)
            {
                _updating--;
            }
            Redraw();
        }

        /// <summary>
        /// col and colSel are ignored, so whole rows are selected. show does not scroll the range
        /// into view, as it does in C1FlexGrid.
        /// </summary>
        public void Select(int row, int col, int rowSel, int colSel, bool show)
        {
            foreach (var r in Rows)
            {
                r.SetSelected(r.Index >= Math.Min(row, rowSel) && r.Index <= Math.Max(row, rowSel) && r.Index >= Rows.Fixed);
            }
            CursorRow = Rows[rowSel];
            Redraw();
            RaiseSelChange();
        }

        public void DeselectAll()
        {
            foreach (var r in Rows)
            {
                r.SetSelected(false);
            }
            CursorRow = null;
            Redraw();
            RaiseSelChange();
        }

        public IEnumerable<Row> GetSelectedRows() => Rows.Where(r => r.Selected && r.Index >= Rows.Fixed).ToList();

        // Stable sort of the non-fixed rows; the comparer receives Row objects.
        public void Sort(IComparer comparer) =>
            Rows.Reorder(Rows.Skip(Rows.Fixed).OrderBy(r => r, Comparer<Row>.Create((a, b) => comparer.Compare(a, b))).ToList());

        internal void RaiseSelChange() => SelChange?.Invoke(this, EventArgs.Empty);

        internal void Redraw()
        {
            if (_updating > 0)
            {
                return;
            }
            UpdateScroll();
            Invalidate(true); // with the children: under Mono the buffered paint covers the scroll bar
        }

        /// <summary>Called on a right click on a fixed (caption) row.</summary>
        protected virtual void OnHeaderRightClick(int col) { }

        // ---- layout ----

        private int RowHeight => Rows.DefaultSize;
        private int DataTop => Math.Min(Rows.Fixed, Rows.Count) * RowHeight;
        private int DataRowsIn(int height) => Math.Max(1, (height - DataTop) / RowHeight);
        private int FixedWidth => Cols.Where(c => c.Visible && c.Index < Cols.Fixed).Sum(c => c.Width);

        // Rows scroll by rows, the non-fixed columns by pixels. Each bar takes room from the other.
        private void UpdateScroll()
        {
            int data = Rows.Count - Rows.Fixed;
            int fixedWidth = FixedWidth;
            int width = Cols.Where(c => c.Visible).Sum(c => c.Width);
            bool vertical = false;
            bool horizontal = false;
            for (int pass = 0; pass < 2; pass++)
            {
                horizontal = width > fixedWidth && width > ClientSize.Width - (vertical ? _scroll.Width : 0);
                vertical = data > DataRowsIn(ClientSize.Height - (horizontal ? _hScroll.Height : 0));
            }
            SetRange(_scroll, vertical, data, DataRowsIn(ClientSize.Height - (horizontal ? _hScroll.Height : 0)));
            SetRange(_hScroll, horizontal, width - fixedWidth, ClientSize.Width - (vertical ? _scroll.Width : 0) - fixedWidth);
        }

        // Shows the bar when needed, with 'view' of 'total' steps in sight.
        private static void SetRange(ScrollBar bar, bool need, int total, int view)
        {
            bar.Visible = need;
            if (!need)
            {
                bar.Value = 0;
                return;
            }
            view = Math.Max(1, view);
            bar.LargeChange = view;
            bar.Maximum = total - 1;
            if (bar.Value > total - view)
            {
                bar.Value = total - view;
            }
        }

        private int CellsRight => ClientSize.Width - (_scroll.Visible ? _scroll.Width : 0);
        private int CellsBottom => ClientSize.Height - (_hScroll.Visible ? _hScroll.Height : 0);

        // Visible columns with their x range, in visual order; the non-fixed ones moved by the horizontal bar.
        private List<(Column Col, int X, int W)> ColumnLayout()
        {
            var list = new List<(Column, int, int)>();
            int x = 0;
            int offset = _hScroll.Visible ? _hScroll.Value : 0;
            foreach (var c in Cols.Where(c => c.Visible))
            {
                list.Add((c, c.Index < Cols.Fixed ? x : x - offset, c.Width));
                x += c.Width;
            }
            if (ExtendLastCol && list.Count > 0)
            {
                var last = list[list.Count - 1];
                list[list.Count - 1] = (last.Item1, last.Item2, Math.Max(last.Item3, CellsRight - last.Item2));
            }
            return list;
        }

        // Visible rows with their y, fixed rows first.
        private IEnumerable<(Row Row, int Y)> RowLayout()
        {
            int fixedRows = Math.Min(Rows.Fixed, Rows.Count);
            for (int i = 0; i < fixedRows; i++)
            {
                yield return (Rows[i], i * RowHeight);
            }
            int y = DataTop;
            for (int i = fixedRows + (_scroll.Visible ? _scroll.Value : 0); i < Rows.Count && y < CellsBottom; i++, y += RowHeight)
                yield return (Rows[i], y);
        }

        protected void HitTest(Point p, out int row, out int col)
        {
            row = col = -1;
            int fixedWidth = FixedWidth;
            foreach (var r in RowLayout())
            {
                if (p.Y >= r.Y && p.Y < r.Y + RowHeight)
                {
                    row = r.Row.Index;
                }
            }
            foreach (var c in ColumnLayout())
            {
                bool shown = c.Col.Index < Cols.Fixed || p.X >= fixedWidth; // not under the fixed columns
                if (shown && p.X >= c.X && p.X < c.X + c.W && p.X < CellsRight)
                {
                    col = c.Col.Index;
                }
            }
        }

        // ---- painting ----

        private string CellText(Row row, Column col)
        {
            var v = row.Index == 0 ? col.Head : row.Cells.TryGetValue(col, out var o) ? o : null;
            return v == null || v is bool && col.DataType == typeof(bool) ? "" : v.ToString();
        }

        private Font RowFont(Row r) => r.Style?.Font ?? Font;

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(BackColor);
            var cols = ColumnLayout();
            int right = CellsRight;
            using (var linePen = new Pen(Color.FromArgb(208, 215, 229)))
                foreach (var (row, y) in RowLayout())
                {
                    bool fixedRow = row.Index < Rows.Fixed;
                    // The fixed columns last, over the non-fixed ones scrolled under them.
                    foreach (var (col, x, w) in cols.OrderBy(c => c.Col.Index < Cols.Fixed))
                    {
                        if (x >= right)
                        {
                            continue;
                        }
                        var rect = new Rectangle(x, y, Math.Min(w, right - x), RowHeight);
                        bool fixedCell = fixedRow || col.Index < Cols.Fixed;
                        Color back = fixedCell ? HeaderBackColor
                            : row.Selected ? SelectedBackColor
                            : row.Style != null && !row.Style.BackColor.IsEmpty ? row.Style.BackColor
                            : !AlternateBackColor.IsEmpty && (row.Index - Rows.Fixed) % 2 == 1 ? AlternateBackColor : BackColor;
                        Color fore = row.Selected && !fixedCell ? SelectedForeColor
                            : row.Style != null && !row.Style.ForeColor.IsEmpty ? row.Style.ForeColor : ForeColor;
                        using (var b = new SolidBrush(back)) g.FillRectangle(b, rect);
                        PaintCell(g, rect, row, col, fixedRow, fore);
                        g.DrawRectangle(fixedCell ? SystemPens.ControlDark : linePen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                    }
                }
            if (_border != BorderStyleEnum.None)
            {
                var style = _border == BorderStyleEnum.Light3D ? ButtonBorderStyle.Inset : ButtonBorderStyle.Solid;
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, style);
            }
        }

        private void PaintCell(Graphics g, Rectangle rect, Row row, Column col, bool fixedRow, Color fore)
        {
            var args = new OwnerDrawCellEventArgs(row.Index, col.Index);
            if (DrawMode == DrawModeEnum.OwnerDraw)
            {
                OwnerDrawCell?.Invoke(this, args);
            }
            string text = args.Text ?? CellText(row, col);
            var content = Rectangle.Inflate(rect, -3, 0);
            bool centre = fixedRow
                ? col.TextAlignFixed == TextAlignEnum.CenterCenter
                : col.ImageAlign == ImageAlignEnum.CenterCenter && text.Length == 0;
            var image = args.Image;
            var check = GetCellCheck(row.Index, col.Index);
            if (image == null && check == CheckEnum.None && row.Index > 0 && col.DataType == typeof(bool)
                && row.Cells.TryGetValue(col, out var v) && v is bool bv)
            {
                check = bv ? CheckEnum.Checked : CheckEnum.Unchecked;
            }
            if (check != CheckEnum.None)
            {
                var box = new Rectangle(centre ? rect.X + (rect.Width - 13) / 2 : content.X, rect.Y + (rect.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(g, box, ButtonState.Flat | (check == CheckEnum.Checked ? ButtonState.Checked : ButtonState.Normal));
                content = new Rectangle(box.Right + 3, rect.Y, Math.Max(0, rect.Right - box.Right - 3), rect.Height);
            }
            if (image != null)
            {
                int ih = Math.Min(image.Height, rect.Height - 2);
                g.DrawImage(image, content.X, rect.Y + (rect.Height - ih) / 2, image.Width * ih / Math.Max(1, image.Height), ih);
                content = new Rectangle(content.X + image.Width + 3, rect.Y, Math.Max(0, content.Width - image.Width - 3), rect.Height);
            }
            if (text.Length > 0)
                TextRenderer.DrawText(g, text, RowFont(row), content, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                    | TextFormatFlags.NoPrefix | (centre ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
        }

        // ---- mouse ----

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScroll();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // With Shift, or without a vertical bar, the wheel scrolls the columns.
            bool sideways = (ModifierKeys & Keys.Shift) != 0 || !_scroll.Visible;
            ScrollBar bar = sideways ? (ScrollBar)_hScroll : _scroll;
            if (!bar.Visible)
            {
                return;
            }
            int max = bar.Maximum - bar.LargeChange + 1;
            bar.Value = Math.Max(0, Math.Min(max, bar.Value - Math.Sign(e.Delta) * 3 * bar.SmallChange));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            HitTest(e.Location, out int row, out int col);
            _dragCol = -1;
            if (row < 0 || col < 0)
            {
                return;
            }
            if (row < Rows.Fixed)
            {
                if (e.Button == MouseButtons.Right)
                {
                    OnHeaderRightClick(col);
                }
                else if (e.Button == MouseButtons.Left && col >= Cols.Fixed)
                {
                    _dragCol = col;
                }
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (GetCellCheck(row, col) != CheckEnum.None && Cols[col].AllowEditing)
            {
                SetCellCheck(row, col, GetCellCheck(row, col) == CheckEnum.Checked ? CheckEnum.Unchecked : CheckEnum.Checked);
                AfterEdit?.Invoke(this, new RowColEventArgs(row, col));
            }
            if (SelectionMode == SelectionModeEnum.ListBox && (ModifierKeys & Keys.Control) != 0)
            {
                Rows[row].SetSelected(!Rows[row].Selected);
            }
            else
            {
                foreach (var r in Rows)
                {
                    r.SetSelected(r.Index == row);
                }
            }
            CursorRow = Rows[row];
            Redraw();
            RaiseSelChange();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int from = _dragCol;
            _dragCol = -1;
            if (from < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            HitTest(e.Location, out int row, out int col);
            if (row < 0 || row >= Rows.Fixed || col < Cols.Fixed)
            {
                return;
            }
            if (col != from)
            {
                if (AllowDragging != AllowDraggingEnum.Columns)
                {
                    return;
                }
                Cols.Move(from, col);
                AfterDragColumn?.Invoke(this, new DragRowColEventArgs(from));
            }
            else if (AllowSorting != AllowSortingEnum.None)
                SortByHeader(col);
        }

        private void SortByHeader(int col)
        {
            var column = Cols[col];
            column.Sort = column.Sort == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending;
            var args = new SortColEventArgs(col, column.Sort);
            BeforeSort?.Invoke(this, args);
            if (args.Handled)
            {
                return;
            }
            int sign = column.Sort == SortFlags.Descending ? -1 : 1;
            // Header sorting compares the shown text in the current culture, so 100 sorts before
            // 20, whereas C1FlexGrid compares the cell values themselves.
            Sort(Comparer<Row>.Create((a, b) => sign * string.Compare(CellText(a, column), CellText(b, column), StringComparison.CurrentCulture)));
        }
    }
}
