/*
 * Shows report entries from a ReportFormater in a read-only flex grid, with one grid column per
 * report column, and keeps the formatter's column order and sort choice in step with what the user
 * does in the grid. CreateBinder picks the binder class. SetColumns builds the columns and styles,
 * SetRowData fills each row's cells in the same column order, and AfterLoad numbers the rows and
 * then reapplies the stored sort. Every sort goes through ExecuteSort, which orders rows with
 * ReportComparer and renumbers the first column. Dragging a column writes the new column order
 * back to the formatter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Core;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using C1.Win.C1FlexGrid;
using StringComparer=QUADATO.Harness.Common.StringComparer.StringComparer;

namespace QUADATO.Harness.Report.Binders
{
    public class ReportBinder : FlexBinderRowReadOnly<ReportFormater, BaseReportEntry>
    {        
        /// <summary>
        /// Back color for header entry rows; it is created in SetColumns, so it is null until the
        /// columns have been set.
        /// </summary>
        private CellStyle highStyle;
        /// <summary>
        /// Bold, green style for ReSum rows, also created in SetColumns.
        /// </summary>
        private CellStyle sumStyle;
        /// <summary>
        /// Raised after a column drag has written the new column order to the formatter; the
        /// handler receives this binder as sender.
        /// </summary>
        public event AfterGridSortedHandler AfterGridSorted;

        public delegate void AfterGridSortedHandler(object sender);

        /// <summary>
        /// Protected, so binders come from CreateBinder, which chooses the subclass by formatter
        /// type.
        /// </summary>
        protected ReportBinder(ReportFormater formater)
        {
            DataSource = formater;
        }

        /// <summary>
        /// Accessory formatters get an AccessoryBinder; any other formatter gets a plain
        /// ReportBinder, and so does null, because an is test on null is false.
        /// </summary>
        public static ReportBinder CreateBinder(ReportFormater formater)
        {
            if (formater is ReportFormaterAccessories)
            {
                return new AccessoryBinder(formater);
            }
            else
            {
                return new ReportBinder(formater);
            }
        }

        /// <summary>
        /// Reapplies the sort stored on the formatter by finding the grid column whose Name equals
        /// SortColumnName. SortColumnType is cast back to SortFlags, the reverse of the int cast in
        /// BeforeSortGridHandler. Nothing happens when there is no formatter, no stored name, or no
        /// column with that name.
        /// </summary>
        public virtual void ExecuteDefaultSort()
        {
            ReportFormater rf = (ReportFormater)DataSource;
            if (rf == null || rf.SortColumnName == String.Empty)
            {
                return;
            }
            Column column = null;
            foreach (Column col in _grid.Cols)
            {
                if (col.Name == rf.SortColumnName)
                {
                    column = col;
                    break;
                }
            }
            if (column == null)
            {
                return;
            }
            ExecuteSort((SortFlags)rf.SortColumnType, column.Index);
        }

        /// <summary>
        /// Owner-draw mode is needed for Grid_OwnerDrawCell to be raised. Both handlers added here
        /// are removed again in Dispose.
        /// </summary>
        protected override void SetupGridEvents()
        {
            base.SetupGridEvents();
            _grid.OwnerDrawCell += Grid_OwnerDrawCell;
            _grid.AfterDragColumn += Grid_AfterDragColumn;
            _grid.DrawMode = DrawModeEnum.OwnerDraw;
        }

        protected override string GetSortingIdentifier()
        {
            return ToString();
        }

        public override void Dispose()
        {
            _grid.OwnerDrawCell -= Grid_OwnerDrawCell;
            _grid.AfterDragColumn -= Grid_AfterDragColumn;
            base.Dispose();
        }

        /// <summary>
        /// Rows are numbered before the base load step. ExecuteDefaultSort renumbers them if it
        /// reorders them, because the numbers follow grid position, not entries.
        /// </summary>
        protected override void AfterLoad()
        {
            FillFirstColumn();
            base.AfterLoad();
            ExecuteDefaultSort();
        }

        protected override void SetColumns()
        {
            // Every report column gets the same flag, the formatter's AllowSorting, so sorting is
            // on for all columns or for none. The list keeps column order and ends up in
            // _allowSortingOnColumns.
            List<bool> allowSortingList = new List<bool>();
            foreach (ReportColumn col in ((ReportFormater)DataSource).RepColumns)
            {
                allowSortingList.Add(((ReportFormater)DataSource).AllowSorting);
                Column c = _grid.Cols.Add();
                c.Name = col.ColumnID;
                c.Caption = col.ColumnName;
                // Only BrushType columns hold FlexColor values, which Grid_OwnerDrawCell draws as
                // color swatches; BoolCross and every other format are held as strings.
                if (col.ColumnFormat == ColumnFormating.BoolCross)
                {
                    c.DataType = typeof (string);
                }
                else if (col.ColumnFormat == ColumnFormating.BrushType)
                {
                    c.DataType = typeof (FlexColor);
                }
                else
                {
                    c.DataType = typeof (string);
                }
                c.AllowEditing = false;
                c.Width = 60;
                c.AllowResizing = true;
                _grid.ExtendLastCol = true;
            }
            highStyle = _grid.Styles.Add("hl");
            highStyle.BackColor = Color.LightBlue;
            // Each style has a name of its own: the grid hands back the existing style for a name
            // it holds already, so a shared name would make header rows look like sum rows.
            sumStyle = _grid.Styles.Add("sum");
            sumStyle.BackColor = Color.LightGreen;
            sumStyle.Font = new Font(sumStyle.Font, FontStyle.Bold);

            // With sorting off, the grid's own header sort is disabled as well; ExecuteSort also
            // checks AllowSorting by itself.
            if (!((ReportFormater) DataSource).AllowSorting)
            {
                _grid.AllowSorting = AllowSortingEnum.None;
            }

            _allowSortingOnColumns = allowSortingList.ToArray();

            base.SetColumns();
        }

        protected override void SetRowData(BaseReportEntry reportEntry, Row gridRow, RowData<BaseReportEntry> gridRowData)
        {
            // Report columns sit right after the fixed columns, in RepColumns order. So colNr
            // starts at the fixed-column count and advances once per report column, even when the
            // entry has no value for that column, which leaves that cell unset and keeps later
            // cells aligned.
            int colNr = _grid.Cols.Fixed;
            foreach (ReportColumn reportColumn in ((ReportFormater)DataSource).RepColumns)
            {
                // Built-in columns read from Properties and user-defined ones from
                // UserDefinedProperties; both branches format their values in the same way.
                if (!reportColumn.UserDefined)
                {
                    if (gridRowData.Data.Properties.ContainsKey(reportColumn.ColumnID))
                    {
                        if (reportColumn.ColumnFormat == ColumnFormating.BrushType)
                        {
                            gridRow[colNr] =
                                gridRowData.Data.Properties[reportColumn.ColumnID].ReturnValueByType();
                        }
                        else if (reportColumn.ColumnFormat == ColumnFormating.BoolCross)
                        {
                            // A BoolCross value within 1e-12 of zero counts as false and shows
                            // blank. Any other number, for example 1.0 or 0.5, shows the string
                            // LRS.Instance gives for the "yes" key.
                            if (gridRowData.Data.Properties[reportColumn.ColumnID].ValueHolder.NumVal.IsEqual(0.0, 1e-12))
                            {
                                gridRow[colNr] = String.Empty;
                            }
                            else
                            {
                                gridRow[colNr] = LRS.Instance["yes", "#yes"];
                            }
                        }
                        else
                        {
                            gridRow[colNr] = gridRowData.Data.Properties[reportColumn.ColumnID].GetDisplayValue();
                        }
                    }
                }
                if (reportColumn.UserDefined)
                {
                    if (gridRowData.Data.UserDefinedProperties.ContainsKey(reportColumn.ColumnID))
                    {
                        if (reportColumn.ColumnFormat == ColumnFormating.BrushType)
                        {
                            gridRow[colNr] =
                                gridRowData.Data.UserDefinedProperties[reportColumn.ColumnID].ReturnValueByType();
                        }
                        else if (reportColumn.ColumnFormat == ColumnFormating.BoolCross)
                        {
                            if (gridRowData.Data.UserDefinedProperties[reportColumn.ColumnID].ValueHolder.NumVal.IsEqual(
                                    0.0, 1e-12))
                            {
                                gridRow[colNr] = String.Empty;
                            }
                            else
                            {
                                gridRow[colNr] = LRS.Instance["yes", "#yes"];
                            }
                        }
                        else
                        {
                            gridRow[colNr] =
                                gridRowData.Data.UserDefinedProperties[reportColumn.ColumnID].GetDisplayValue();
                        }
                    }
                }
                colNr++;
            }

            // An entry that is a header and also a ReSum ends up with the sum style, because that
            // check runs second.
            if (gridRowData.Data.IsHeader)
            {
                gridRow.Style = highStyle;
            }
            var sum = gridRowData.Data as ReSum;
            if (sum != null)
            {
                gridRow.Style = sumStyle;
            }
        }

        protected override RowData<BaseReportEntry> CreateNewRowData(BaseReportEntry reportEntry)
        {
            return new RowData<BaseReportEntry>(reportEntry, 0);
        }

        /// <summary>
        /// Stores the clicked column and the requested sort order on the formatter so the next load
        /// can reapply them. The event is then marked handled so the grid's own sort does not also
        /// run.
        /// </summary>
        protected override void BeforeSortGridHandler(SortColEventArgs e)
        {
            // The column name and order are stored before sorting, because ReportComparer looks up
            // entry properties by the formatter's SortColumnName, not by the column index it
            // receives.
            ReportFormater formater = (ReportFormater) DataSource;
            formater.SortColumnName = _grid.Cols[e.Col].Name;
            formater.SortColumnType = (int)e.Order;
            ExecuteSort(e.Order, e.Col);
            e.Handled = true;
        }

        private void OnAfterGridSorted()
        {
            AfterGridSorted?.Invoke(this);
        }
        /// <summary>
        /// Writes a running number into column 0 of every row except row 0, so the numbers follow
        /// the current row order: rows at indexes 0, 1 and 2 get nothing, "1" and "2".
        /// </summary>
        private void FillFirstColumn()
        {
            int i = 0;
            foreach (Row row in _grid.Rows)
            {
                if (i > 0)
                {
                    row[0] = i.ToString();
                }
                i++;
            }
        }

        /// <summary>
        /// Does nothing when there is no formatter or sorting is off, so the rows are then neither
        /// reordered nor renumbered.
        /// </summary>
        private void ExecuteSort(SortFlags order, int column)
        {
            ReportFormater rf = (ReportFormater)DataSource;
            if (rf == null || !rf.AllowSorting)
            {
                return;
            }
            SortGrid(rf, order, column);
            FillFirstColumn();
        }

        /// <summary>
        /// Virtual, so a derived binder can sort with another comparer; this version compares whole
        /// rows with ReportComparer.
        /// </summary>
        protected virtual void SortGrid(ReportFormater reportFormater, SortFlags order, int column)
        {
            _grid.Sort(new ReportComparer(reportFormater, order, column));
        }

        private void Grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // Cells in columns with no data type, and cells in row 0, are drawn the usual way.
            if (_grid.Cols[e.Col].DataType == null ||
                e.Row == 0)
            {
                return;
            }

            // For a non-null FlexColor cell, this builds a 16 by 16 image whose top-left 15 by 15
            // area is filled with the color, and shows the name FlexColors gives that color in
            // place of the text. Empty cells are drawn unchanged.
            if (_grid.Cols[e.Col].DataType == typeof (FlexColor))
            {
                FlexColor color;
                if (_grid[e.Row, e.Col] != null)
                {
                    Bitmap image = new Bitmap(16, 16);
                    Graphics graphics = Graphics.FromImage(image);
                    color = (FlexColor) _grid[e.Row, e.Col];
                    SolidBrush brush = new SolidBrush((Color)color);
                    graphics.FillRectangle(brush, 0, 0, 15, 15);
                    brush.Dispose();
                    graphics.Dispose();
                    e.Image = image;
                    e.Text = FlexColors.GetName(color);
                }
            }
        }

        private void Grid_AfterDragColumn(object sender, DragRowColEventArgs e)
        {
            // Rebuilds RepColumns in the grid's current column order, so the formatter keeps the
            // order the user dragged. Grid columns whose Name matches no ColumnID are left out.
            // Two report columns with the same ColumnID make dict.Add throw.
            List<ReportColumn> cols = new List<ReportColumn>();
            Dictionary<string, ReportColumn> dict = new Dictionary<string, ReportColumn>();
            ReportFormater rf = (ReportFormater)DataSource;
            foreach (ReportColumn rc in rf.RepColumns)
            {
                dict.Add(rc.ColumnID, rc);
            }
            foreach (Column col in _grid.Cols)
            {
                if (dict.ContainsKey(col.Name))
                {
                    cols.Add(dict[col.Name]);
                }
            }
            rf.RepColumns = cols;
            // Listeners are told through AfterGridSorted only after the new order has been stored.
            OnAfterGridSorted();
        }
    }

    /// <summary>
    /// Compares accessory items on one column, in the direction set up by ReportComparer. It uses
    /// text comparison when either item reports the text unit class for the column, and numeric
    /// comparison otherwise.
    /// </summary>
    internal class ISortableAccessoryItemComparer : ReportComparer, IComparer<ISortableAccessoryItem>
    {
        private int _sortColumnIndex;
        private string _sortColumnName;

        public ISortableAccessoryItemComparer(ReportFormater reportFormater, SortFlags order, int colNumber, string sortColumnName) : base(reportFormater, order, colNumber)
        {
            _sortColumnIndex = colNumber;
            _sortColumnName = sortColumnName;
        }

        public int Compare(ISortableAccessoryItem x, ISortableAccessoryItem y)
        {
            // Sometimes string comparison must be used.
            if (x.GetUnitClass(_sortColumnName) == UNIT_CLASS.UNIT_CLASS_TEXT ||
                y.GetUnitClass(_sortColumnName) == UNIT_CLASS.UNIT_CLASS_TEXT)
            {
                return CompareText(GetStringValue(x), GetStringValue(y));
            }
            else // Floating point value comparison can be used.
            {
                return CompareFloatingPointValue(GetFloatingPointValue(x), GetFloatingPointValue(y));
            }
        }

        /// <summary>
        /// Each item decides for itself whether it is read by column name or by index, so the two
        /// sides of one comparison may be read differently.
        /// </summary>
        private string GetStringValue(ISortableAccessoryItem item)
        {
            if (item.GetByColumnName)
            {
                return item.GetStringValueByColumnName(_sortColumnName);
            }
            else
            {
                return item.GetStringValueByColumnIndex(_sortColumnIndex);
            }
        }

        private double GetFloatingPointValue(ISortableAccessoryItem item)
        {
            if (item.GetByColumnName)
            {
                return item.GetFloatingPointValueByColumnName(_sortColumnName);
            }
            else
            {
                return item.GetFloatingPointValueByColumnIndex(_sortColumnIndex);
            }
        }
    }

    /// <summary>
    /// Orders grid rows by one column. The sort direction is applied inside the CompareText and
    /// CompareFloatingPointValue helpers rather than by the caller.
    /// </summary>
    internal class ReportComparer : IComparer, IComparer<Row>
    {
        private ReportFormater _reportFormater;
        // Sorting order.
        bool _descending;

        private int _colNr;

        public ReportComparer(ReportFormater reportFormater, SortFlags order, int colNumber)
        {
            // Only the Descending bit counts; without it the order is ascending.
            this._descending = ((order & SortFlags.Descending) != 0);
            _colNr = colNumber;
            _reportFormater = reportFormater;
        }

        /// <summary>
        /// Non-generic entry point: any pair that is not two Rows compares equal.
        /// </summary>
        public virtual int Compare(object r1, object r2)
        {
            if (r1 is Row)
            {
                if (r2 is Row)
                {
                    return Compare((Row)r1, (Row)r2);
                }
            }
            return 0;
        }

        public int Compare(Row x, Row y)
        {
            BaseReportEntry xEntry = x.ExtractRowReportEntry();
            BaseReportEntry yEntry = y.ExtractRowReportEntry();
            // Entries that are not sortable, and rows without an entry, go after sortable ones,
            // whichever direction is chosen; two of them compare equal.
            if (xEntry == yEntry)
            {
                return 0;
            }
            if (xEntry == null || xEntry.Sortable == false)
            {
                return (yEntry == null || yEntry.Sortable == false) ? 0 : 1;
            }
            if (yEntry == null || yEntry.Sortable == false)
            {
                return -1;
            }
            // Properties are looked up under the formatter's SortColumnName, while text comparison
            // reads the displayed cell at _colNr, so both must refer to the same column.
            Property xProperty = xEntry.Properties.ContainsKey(_reportFormater.SortColumnName) ?
                xEntry.Properties[_reportFormater.SortColumnName] : null;
            Property yProperty = yEntry.Properties.ContainsKey(_reportFormater.SortColumnName) ?
                yEntry.Properties[_reportFormater.SortColumnName] : null;

            // If either side's property is text, both rows are compared by their displayed cell
            // text, with a null cell counting as an empty string.
            if (xProperty != null && xProperty.PropDef.UnitClass.Type == UNIT_CLASS.UNIT_CLASS_TEXT
                 || yProperty != null && yProperty.PropDef.UnitClass.Type == UNIT_CLASS.UNIT_CLASS_TEXT)
            {
                object xValue = x[_colNr];
                if (xValue == null)
                {
                    xValue = String.Empty;
                }
                object yValue = y[_colNr];
                if (yValue == null)
                {
                    yValue = String.Empty;
                }

                return CompareText(xValue.ToString(), yValue.ToString());
            }

            if (xProperty != null && yProperty != null)
            {
                return CompareFloatingPointValue(xProperty.ValueHolder.NumVal, yProperty.ValueHolder.NumVal);
            }
            // A missing property goes after a present one when ascending and before it when
            // descending: when x lacks the property, ascending returns 1 and descending returns
            // -1.
            if (xProperty == null && yProperty != null)
            {
                return _descending ? -1 : 1;
            }
            if (yProperty == null && xProperty != null)
            {
                return _descending ? 1 : -1;
            }
            return 0; // they are equal.
        }

        /// <summary>
        /// Descending order swaps the arguments instead of negating the result.
        /// </summary>
        protected int CompareText(string value1, string value2)
        {
            // A comparer for the current thread's culture is built on each call.
            IComparer<string> textComparer = StringComparer.TextDoubleComparer(System.Threading.Thread.CurrentThread.CurrentCulture, false, true, true);
            if (_descending == false)
            {
                return textComparer.Compare(value1, value2);
            }
            else
            {
                return textComparer.Compare(value2, value1);
            }
        }

        /// <summary>
        /// Gives -1, 0 or 1 and flips the sign when descending: 2.0 against 5.0 gives -1 ascending
        /// and 1 descending. Every comparison involving NaN is false, so NaN compares equal to any
        /// value.
        /// </summary>
        protected int CompareFloatingPointValue(double value1, double value2)
        {
            int descendingFactor = _descending == true ? -1 : 1;
            return (value1 < value2 ? -1 :
                    (value2 < value1 ? 1 : 0)) * descendingFactor;
        }
    }
}
