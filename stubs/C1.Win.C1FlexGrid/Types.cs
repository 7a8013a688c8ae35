// Stand-in for the C1.Win.C1FlexGrid grid control (no package registry serves it): enums, event arguments and delegates the module uses.
using System;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    public enum AllowSortingEnum { None, SingleColumn }
    public enum AllowDraggingEnum { None, Columns }
    public enum SelectionModeEnum { Default, Row, ListBox }
    public enum FocusRectEnum { None }
    public enum EditFlags { None }
    public enum CheckEnum { None, Checked, Unchecked }
    public enum TextAlignEnum { LeftCenter, CenterCenter }
    public enum ImageAlignEnum { LeftCenter, CenterCenter }
    public enum DrawModeEnum { Normal, OwnerDraw }

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }

    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; }
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Unlike the library's owner-draw arguments, these carry no Graphics, bounds or style, so a
    /// handler can only read Row and Col and set Text or Image.
    /// </summary>
    public class OwnerDrawCellEventArgs : EventArgs
    {
        public OwnerDrawCellEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public Image Image { get; set; }
        public string Text { get; set; }
    }

    public class DragRowColEventArgs : EventArgs
    {
        public DragRowColEventArgs(int col) { Col = col; }
        public int Col { get; }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);
    public delegate void DragRowColEventHandler(object sender, DragRowColEventArgs e);
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None, FixedSingle, Light3D }
}
