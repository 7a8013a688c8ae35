using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Example;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Report;
using QUADATO.Harness.Report.Controls;

namespace QUADATO.Harness.Report.Tests
{
    /// <summary>Does the host's part for the tests: the sample project, reports of it, and an opened report document.</summary>
    public static class Host
    {
        /// <summary>The sample project in a new folder under the temp folder, removed when the test ends.</summary>
        public static FlexProject NewProject()
        {
            string folder = Path.Combine(Path.GetTempPath(), "report-tests", Guid.NewGuid().ToString("N"));
            FlexProject project = SampleProject.Create(folder);
            Ui.AtEnd(() => Directory.Delete(folder, true));
            return project;
        }

        /// <summary>A written, updated, opened report of the sample designer's harnesses (hn-1 by default).</summary>
        public static FlexReport NewReport(FlexProject project, Type reporter, params string[] harnesses)
        {
            var report = new FlexReport(project, "Report", reporter);
            FlexDesigner designer = project.Designers[0];
            report.ReportSources = (harnesses.Length == 0 ? new[] { "hn-1" } : harnesses).Select(id => (IDataSource)new ReportSource(id,
                designer.Harnesses.Single(h => h.ID == id).Name, DerivationSourceDataType.Main, designer.ID, designer.Name, DerivationSourceDataType.Supplementary, null)).ToList();
            report.UpdateReport();
            report.Write();
            report.IsOpened = true;
            return report;
        }

        /// <summary>Opens the report the way the host does, in a shown window.</summary>
        public static DocReport Open(FlexReport report)
        {
            var doc = new DocReport(new BaseUIProvider(), false) { FlexDataSource = report, Dock = DockStyle.Fill };
            var form = new Form { Size = new System.Drawing.Size(900, 600) };
            form.Controls.Add(doc);
            form.Show();
            doc.OpenDocument();
            return doc;
        }

        public static CtrlReport Control(this DocReport doc) => doc.Controls.OfType<CtrlReport>().Single();

        public static FlexFlexGrid Grid(this DocReport doc) => doc.Control().Grid;

        public static void Close(this DocReport doc)
        {
            Form form = doc.FindForm();
            doc.CloseDocument();
            form.Dispose();
        }

        public static int Col(this FlexFlexGrid grid, string name) => grid.Cols.Cast<C1.Win.C1FlexGrid.Column>().Single(c => c.Name == name).Index;

        /// <summary>The cell texts of one column, data rows only.</summary>
        public static string[] Column(this FlexFlexGrid grid, string name) =>
            Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid[r, grid.Col(name)]?.ToString()).ToArray();

        public static T Find<T>(this Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>A mouse click (down and up) on a grid cell, or a drag from one cell to another.</summary>
        public static void ClickCell(this FlexFlexGrid grid, int row, int col, MouseButtons button = MouseButtons.Left, int toCol = -1)
        {
            Mouse(grid, "OnMouseDown", row, col, button);
            Mouse(grid, "OnMouseUp", row, toCol < 0 ? col : toCol, button);
        }

        private static void Mouse(FlexFlexGrid grid, string method, int row, int col, MouseButtons button)
        {
            int x = grid.Cols.Cast<C1.Win.C1FlexGrid.Column>().Where(c => c.Visible && c.Index < col).Sum(c => c.Width) + 3;
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(button, 1, x, row * grid.Rows.DefaultSize + 3, 0) });
        }
    }
}
