/*
 * Drives the report grid through Host's simulated mouse events and checks what the user sees: row
 * numbers, header and total styling, caption-click sorting, column dragging, select all and the
 * text search panel. Host.ClickCell calls the protected OnMouseDown and OnMouseUp by reflection at
 * coordinates built from visible column widths and the default row height, so every click depends
 * on the grid's current column layout. Several tests read both the grid and the report's Formater
 * to show a grid action reaches the report model.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.Report.Binders;
using QUADATO.Harness.Report.Controls;
using Xunit;

namespace QUADATO.Harness.Report.Tests
{
    /// <summary>The report grid: opening, sorting, dragging, selecting and searching a report.</summary>
    public class GridTests
    {
        [Fact]
        public void Opening_a_report_numbers_rows_styles_headers_and_sums_and_shows_colours_and_yes_no() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            DocReport bom = Host.Open(Host.NewReport(project, typeof(AggregatedBOMReporter)));
            var grid = bom.Grid();
            // Column 0 of each row below the caption must hold its 1-based index, the total row
            // included; for example grid row 3 shows "3".
            Assert.Equal(Enumerable.Range(1, grid.Rows.Count - 1).Select(i => i.ToString()), Enumerable.Range(1, grid.Rows.Count - 1).Select(r => grid[r, 0]));
            // The last grid row is the sum row, expected light green and bold.
            var sum = grid.Rows[grid.Rows.Count - 1];
            Assert.Equal(Color.LightGreen, sum.Style.BackColor);
            Assert.True(sum.Style.Font.Bold);
            // Boolean values show as "yes" and an unset value as empty text; only the first three
            // Sealed cells are checked.
            Assert.Equal(new[] { "yes", "yes", "" }, grid.Column("Sealed").Take(3));
            string swatch = null;
            // The colour swatch exists only while a cell is drawn, so the handler records the text
            // of row 1 in Colour when it is drawn with an image; Refresh then forces that draw.
            grid.OwnerDrawCell += (s, e) => { if (e.Row == 1 && e.Col == grid.Col("Colour") && e.Image != null) swatch = e.Text; };
            grid.Refresh();
            Assert.Equal("Black", swatch);
            bom.Close();

            DocReport assembly = Host.Open(Host.NewReport(project, typeof(AssemblyReporter), "hn-1", "hn-2"));
            // Rows are picked by their report entry's IsHeader flag; the null-conditional skips
            // rows whose entry is null. With two harnesses two header rows are expected.
            var rows = assembly.Grid().Rows.Cast<C1.Win.C1FlexGrid.Row>().Where(r => r.ExtractRowReportEntry()?.IsHeader == true).ToList();
            Assert.Equal(2, rows.Count);
            Assert.All(rows, r => Assert.Equal(Color.LightBlue, r.Style.BackColor));
            assembly.Close();
        });

        [Fact]
        public void A_caption_click_sorts_text_with_numbers_and_numbers_keeps_unsortable_rows_last_and_is_reapplied_on_load() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            FlexReport report = Host.NewReport(project, typeof(AggregatedBOMReporter));
            DocReport doc = Host.Open(report);
            var grid = doc.Grid();
            // The first click on the Name caption sorts ascending; the expected list keeps the
            // Total row last.
            grid.ClickCell(0, grid.Col("Name"));
            Assert.Equal(new[] { "Boot X10", "Cover X1", "Relay K1", "Seal plug", "Seal X1", "Tape 1", "W1", "X1", "X10", "Total" }, grid.Column("Name"));
            // A second click on the same caption reverses the data rows while Total stays the
            // final row.
            grid.ClickCell(0, grid.Col("Name"));
            Assert.Equal(new[] { "X10", "X1", "W1", "Tape 1", "Seal X1", "Seal plug", "Relay K1", "Cover X1", "Boot X10", "Total" }, grid.Column("Name"));
            // Quantity sorts by value: the seven 1s, the 2 and the 3 add up to the 12 in the Total
            // row, which stays last.
            grid.ClickCell(0, grid.Col("Quantity"));
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "1", "1", "2", "3", "12" }, grid.Column("Quantity"));
            // The chosen sort column and its type are read back from the report's Formater, not
            // from the grid.
            Assert.Equal(new[] { "Quantity", "1" }, new[] { report.Reporter.Formater.SortColumnName, report.Reporter.Formater.SortColumnType.ToString() });

            // The same FlexReport opened in a second document must show the Quantity order without
            // any click.
            DocReport again = Host.Open(report);
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "1", "1", "2", "3", "12" }, again.Grid().Column("Quantity"));
            again.Close();
            doc.Close();

            // Two unsortable header rows keep their order, and a row without an entry goes with them.
            DocReport assembly = Host.Open(Host.NewReport(project, typeof(AssemblyReporter), "hn-1", "hn-2"));
            grid = assembly.Grid();
            // The added row has no report entry and must end up among the unsortable header rows.
            grid.Rows.Count++;
            // Two clicks cover both sort directions; each time the tail must read Harness 1,
            // Harness 2 and the empty added row.
            for (int click = 0; click < 2; click++)
            {
                grid.ClickCell(0, grid.Col("Name"));
                Assert.Equal(new[] { "Harness 1", "Harness 2", null }, grid.Column("Name").Skip(grid.Rows.Count - 4));
            }
            assembly.Close();
        });

        [Fact]
        public void Dragging_a_column_reorders_the_report_columns_and_modifies_the_document() => Ui.Run(() =>
        {
            FlexReport report = Host.NewReport(Host.NewProject(), typeof(ConnectorReporter));
            DocReport doc = Host.Open(report);
            var grid = doc.Grid();
            Assert.False(doc.Modified);
            // Dragging the Name caption onto the Pins caption moves Name after Pins, giving
            // OccType, LibID, Pins, Name in the report's column list.
            grid.ClickCell(0, grid.Col("Name"), MouseButtons.Left, grid.Col("Pins"));
            Assert.Equal(new[] { "OccType", "LibID", "Pins", "Name" }, report.Reporter.Formater.RepColumns.Take(4).Select(c => c.ColumnID));
            Assert.True(doc.Modified);

            // A binder that nobody listens to takes a drag as well.
            var unheard = new FlexFlexGrid { Size = new Size(600, 300), AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Columns };
            Ui.AtEnd(unheard.Dispose);
            ReportBinder.CreateBinder(report.Reporter.Formater).Grid = unheard;
            // Dragging Name onto OccType there puts Name back first, so the formater returns to
            // Name, OccType, LibID, Pins without any document involved.
            unheard.ClickCell(0, unheard.Col("Name"), MouseButtons.Left, unheard.Col("OccType"));
            Assert.Equal(new[] { "Name", "OccType", "LibID", "Pins" }, report.Reporter.Formater.RepColumns.Take(4).Select(c => c.ColumnID));
            doc.Close();
        });

        [Fact]
        public void Select_all_selects_every_data_row() => Ui.Run(() =>
        {
            DocReport doc = Host.Open(Host.NewReport(Host.NewProject(), typeof(WireListReporter)));
            // On this report the action must leave exactly three selected rows.
            doc.GetExposedActions().Single(a => a.Name == "SelectAllReport").PerformClick();
            Assert.Equal(3, doc.Grid().GetSelectedRows().Count());
            doc.Close();
        });

        [Fact]
        public void Text_search_follows_case_first_or_all_and_add_to_selection_and_ignores_empty_text() => Ui.Run(() =>
        {
            DocReport doc = Host.Open(Host.NewReport(Host.NewProject(), typeof(ConnectorReporter), "hn-1", "hn-2"));
            var grid = doc.Grid();
            var panel = (NvgTextSearching)doc.SideBarItems.Single(i => i.ID == "Text_Searching").Panel;
            // Search sets the text and three check boxes, presses Search and returns the selected
            // rows' Name values joined by commas, so each result reflects the selection left by
            // earlier calls.
            string Search(string text, bool all = false, bool add = false, bool caseSensitive = false)
            {
                panel.Find<TextBoxX>("txtTextSearch").Text = text;
                panel.Find<CheckBoxX>("chFindAllOccurrences").Checked = all;
                panel.Find<CheckBoxX>("chAddToSelected").Checked = add;
                panel.Find<CheckBoxX>("chCaseSensitive").Checked = caseSensitive;
                panel.Find<ButtonX>("btnSearch").PerformClick();
                return string.Join(",", grid.GetSelectedRows().Select(r => grid[r.Index, grid.Col("Name")]));
            }
            // Case-insensitive and first occurrence only: x1 selects X1 but not X10.
            Assert.Equal("X1", Search("x1"));
            Assert.Equal("X1,X10", Search("x1", all: true));
            // With case sensitivity on, lowercase x1 matches nothing and the selection ends up
            // empty.
            Assert.Equal("", Search("x1", all: true, caseSensitive: true));
            Assert.Equal("X3", Search("X3"));
            // Empty text leaves the previous selection, X3, as it was.
            Assert.Equal("X3", Search(""));
            // With add to selection the X2 match joins the existing X3 rather than replacing it.
            Assert.Equal("X2,X3", Search("X2", add: true));
            doc.Close();
        });
    }
}
