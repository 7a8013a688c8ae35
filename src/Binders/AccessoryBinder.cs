using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;

namespace QUADATO.Harness.Report.Binders
{
    public class AccessoryBinder : ReportBinder
    {
        public AccessoryBinder(ReportFormater formater) : base(formater)
        { }

        public override void ExecuteDefaultSort()
        { }

        /// <summary>
        /// The first and last grid rows stay where they are; only the rows between them are sorted.
        /// For example, with 10 rows, rows 1 to 8 are reordered.
        /// </summary>
        protected override void SortGrid(ReportFormater reportFormater, SortFlags order, int column)
        {
            List<Row> allRows = GetAllRows(); // 0 - is FlexBinderRep.FixedRow

            (List<Row> rows,
                List<Row> skippedStartRows,
                List<Row> skippedEndRows)
                = this.RemoveRowsAtStartEnd(allRows, 1, 1); // 0 - summary row; 1 - header row

            AccessoryReportComparer accessoryReportComparer = new AccessoryReportComparer();

            // The grid column index includes fixed columns. With Cols.Fixed = 1, column 3 maps to
            // RepColumns[2].
            string reportHeader = _data.RepColumns[column - Grid.Cols.Fixed].ColumnID;

            // Any flag other than Ascending sorts descending.
            SortOrder sortOrder = order == SortFlags.Ascending ? SortOrder.Ascending : SortOrder.Descending;

            List<BaseReportEntry> result =
                accessoryReportComparer.SortAccessoryReport(rows, reportFormater, sortOrder, column, reportHeader);


            // add skipped rows back and rebuild DataSource

            result.InsertRange(0, skippedStartRows.Select(row => row.ExtractRowReportEntry()).WhereNotNull());
            // The first row's entry goes back before the sorted entries and the last row's entry
            // after them. Null entries are dropped.
            result.InsertRange(result.Count, skippedEndRows.Select(row => row.ExtractRowReportEntry()).WhereNotNull());

            (DataSource as ReportFormaterAccessories).SetData(result);

            Load();
        }






        #region NEW WAY TO SKIP ROWS


        private List<Row> GetAllRows()
        {
            List<Row> allRows = new List<Row>();

            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                allRows.Add(Grid.Rows[i]);
            }

            return allRows;
        }

        /// <summary>
        /// Это также позволяет алгоритму сортировки не обратить внимание на пустые (особенно в начале и конце таблицы)
        /// строки таблицы свойств, пустые строки которых нарушают алгоритм сортировки
        /// </summary>
        private (List<Row> rows, List<Row> skippedStartRows, List<Row> skippedEndRows) RemoveRowsAtStartEnd(List<Row> allRows, int skipRowsAtStart, int skipRowsAtEnd)
        {
            // Works on a copy, so allRows is left unchanged. allRows must have at least
            // skipRowsAtStart + skipRowsAtEnd rows, or GetRange throws.
            List<Row> rows = new List<Row>(allRows.Count);
            rows.AddRange(allRows);

            List<Row> topRows = allRows.GetRange(0, skipRowsAtStart);
            List<Row> bottomRows = allRows.GetRange(allRows.Count - skipRowsAtEnd, skipRowsAtEnd);

            //remove skipped rows
            rows.RemoveRange(0, skipRowsAtStart);
            // The count here has already been reduced by the first removal.
            rows.RemoveRange(rows.Count - skipRowsAtEnd, skipRowsAtEnd);

            return (rows, topRows, bottomRows);
        }
        #endregion
    }
}
