// Stand-in for the C1.Win.C1FlexGrid grid control (no package registry serves it): rows, columns and styles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace C1.Win.C1FlexGrid
{
    public class CellStyle
    {
        internal CellStyle(Font font) { Font = font; }
        internal CellStyle(CellStyle s) { if (s != null) { BackColor = s.BackColor; ForeColor = s.ForeColor; Font = s.Font; } }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
    }

    public class CellStyleCollection
    {
        private readonly C1FlexGrid _grid;
        private readonly Dictionary<string, CellStyle> _named = new Dictionary<string, CellStyle>();
        internal CellStyleCollection(C1FlexGrid grid) { _grid = grid; }

        /// <summary>A new style, or the one already held under that name.</summary>
        public CellStyle Add(string name)
        {
            if (!_named.TryGetValue(name, out CellStyle style))
            {
                _named[name] = style = new CellStyle(_grid.Font);
            }
            return style;
        }
    }

    public class Row
    {
        internal readonly C1FlexGrid Grid;
        internal readonly Dictionary<Column, object> Cells = new Dictionary<Column, object>();
        internal readonly Dictionary<Column, CheckEnum> Checks = new Dictionary<Column, CheckEnum>();
        private CellStyle _style;
        private bool _ownStyle, _selected;
        internal Row(C1FlexGrid grid) { Grid = grid; }

        public int Index { get; internal set; }
        public object UserData { get; set; }

        // Row 0 is the caption row: its cells are the columns' captions.
        public object this[int col]
        {
            get { var c = Grid.Cols[col]; return Index == 0 ? c.Head : Cells.TryGetValue(c, out var v) ? v : null; }
            set { var c = Grid.Cols[col]; if (Index == 0) c.Head = value; else Cells[c] = value; Grid.Redraw(); }
        }

        public bool Selected
        {
            get => _selected;
            set { _selected = value; if (value) Grid.CursorRow = this; Grid.Redraw(); Grid.RaiseSelChange(); }
        }

        internal void SetSelected(bool value) => _selected = value;

        public CellStyle Style { get => _style; set { _style = value; _ownStyle = false; Grid.Redraw(); } }
        public CellStyle StyleNew { get { if (!_ownStyle) { _style = new CellStyle(_style); _ownStyle = true; } return _style; } }
    }

    public class Column
    {
        internal readonly C1FlexGrid Grid;
        internal object Head;
        private int _width;
        private bool _visible = true;
        internal Column(C1FlexGrid grid) { Grid = grid; }

        public string Name { get; set; } = string.Empty;
        public string Caption { get => Head?.ToString(); set { Head = value; Grid.Redraw(); } }
        public Type DataType { get; set; }
        public bool AllowEditing { get; set; } = true;
        /// <summary>
        /// AllowResizing is only stored in this stub: there is no dragging of column edges, which
        /// C1FlexGrid allows.
        /// </summary>
        public bool AllowResizing { get; set; } = true;
        public int Width { get => _width > 0 ? _width : Grid.DefaultColWidth; set { _width = value; Grid.Redraw(); } }
        public int Index => Grid.Cols.IndexOf(this);
        public SortFlags Sort { get; set; }
        /// <summary>
        /// Of these two properties, only CenterCenter has an effect in this stub, where it centres
        /// a caption or a text-less check box. Every other value draws from the left, unlike
        /// C1FlexGrid, which honours each alignment.
        /// </summary>
        public TextAlignEnum TextAlignFixed { get; set; }
        public ImageAlignEnum ImageAlign { get; set; }
        public bool Visible { get => _visible; set { _visible = value; Grid.Redraw(); } }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid _grid;
        internal readonly List<Row> List = new List<Row>();
        private int _fixed = 1, _size = 18;
        internal RowCollection(C1FlexGrid grid) { _grid = grid; }

        public Row this[int index] => List[index];
        public int Fixed { get => _fixed; set { _fixed = value; _grid.Redraw(); } }
        public int DefaultSize { get => _size; set { _size = Math.Max(4, value); _grid.Redraw(); } }

        public int Count
        {
            get => List.Count;
            set
            {
                while (List.Count < value) List.Add(new Row(_grid) { Index = List.Count });
                bool selectionLost = List.Skip(value).Any(r => r.Selected || r == _grid.CursorRow);
                if (List.Count > value) List.RemoveRange(value, List.Count - value);
                _grid.Redraw();
                if (selectionLost) _grid.RaiseSelChange();
            }
        }

        public Row Add() { Count++; return List[List.Count - 1]; }
        public void RemoveRange(int index, int count) { List.RemoveRange(index, count); Renumber(); }

        internal void Reorder(IEnumerable<Row> data)
        {
            var rows = List.GetRange(0, Math.Min(_fixed, List.Count));
            rows.AddRange(data);
            List.Clear();
            List.AddRange(rows);
            Renumber();
        }

        internal void Renumber() { for (int i = 0; i < List.Count; i++) List[i].Index = i; _grid.Redraw(); }
        public IEnumerator<Row> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly C1FlexGrid _grid;
        internal readonly List<Column> List = new List<Column>();
        private int _fixed = 1;
        internal ColumnCollection(C1FlexGrid grid) { _grid = grid; }

        public Column this[int index] => List[index];
        public int Fixed { get => _fixed; set { _fixed = value; _grid.Redraw(); } }

        public int Count
        {
            get => List.Count;
            set
            {
                while (List.Count < value) List.Add(new Column(_grid));
                if (List.Count > value) List.RemoveRange(value, List.Count - value);
                _grid.Redraw();
            }
        }

        public Column Add() { Count++; return List[List.Count - 1]; }
        internal int IndexOf(Column c) => List.IndexOf(c);

        internal void Move(int from, int to)
        {
            var c = List[from];
            List.RemoveAt(from);
            List.Insert(to, c);
            _grid.Redraw();
        }

        public IEnumerator<Column> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }
}
