/*
 * Checks report behaviour that involves the project's designers and settings: caption sorting of
 * accessory reports, the column editor, out-of-date detection after a designer change, go to
 * source, the sources panel and column translation. Editor and wizard dialogs are filled in by
 * lambdas handed to Ui.WhenShown before the click that opens them, and message boxes are answered
 * through FlexMessageBox.Answer, which each test resets to null in a finally block. Go to source
 * is judged by reading the designer's SelectSet and FittedTo afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.Report.Controls;
using QUADATO.Harness.Report.Forms;
using Xunit;
using C1Column = C1.Win.C1FlexGrid.Column;

namespace QUADATO.Harness.Report.Tests
{
    /// <summary>Reports built from the project's designers: accessory sort, configuration, update, go to source, sources, translation.</summary>
    public class ReportTests
    {
        [Fact]
        public void A_caption_click_on_an_accessory_report_keeps_accessories_under_their_masters_and_orphans_under_others() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            DocReport doc = Host.Open(Host.NewReport(project, typeof(AccessoryReporter)));
            var grid = doc.Grid();
            // Ascending sorts masters X1 and X10 and keeps each master's accessories directly
            // under it; Others comes after the masters and Total stays last.
            grid.ClickCell(0, grid.Col("Name"));
            Assert.Equal(new[] { "X1", "Cover X1", "Seal X1", "Seal plug", "X10", "Boot X10", "Others", "Total" }, grid.Column("Name"));
            // Descending reverses the masters and the accessories under each master and moves
            // Others to the top; Seal plug follows Seal X1 in both orders.
            grid.ClickCell(0, grid.Col("Name"));
            Assert.Equal(new[] { "Others", "X10", "Boot X10", "X1", "Seal X1", "Seal plug", "Cover X1", "Total" }, grid.Column("Name"));
            doc.Close();

            // With a report on hn-2 alone the only group is Others with Clip X10 under it, so both
            // sort directions must give the same list.
            DocReport orphans = Host.Open(Host.NewReport(project, typeof(AccessoryReporter), "hn-2"));
            grid = orphans.Grid();
            grid.ClickCell(0, grid.Col("Name"));
            Assert.Equal(new[] { "Others", "Clip X10", "Total" }, grid.Column("Name"));
            grid.ClickCell(0, grid.Col("Name"));
            Assert.Equal(new[] { "Others", "Clip X10", "Total" }, grid.Column("Name"));
            orphans.Close();
        });

        [Fact]
        public void Configuring_the_report_hides_a_column_switches_sorting_and_updates_for_a_column_no_entry_holds() => Ui.Run(() =>
        {
            FlexReport report = Host.NewReport(Host.NewProject(), typeof(ConnectorReporter));
            DocReport doc = Host.Open(report);
            var grid = doc.Grid();
            // Configure right-clicks caption cell 1; the editor lambda sets Description's tick and
            // Allow sorting, then confirms with OK.
            void Configure(bool showDescription, bool allowSorting)
            {
                Ui.WhenShown<ReportFormaterEditor>(editor =>
                {
                    var columns = editor.Find<CheckedListBox>("lstColumns");
                    // Description is located by its ColumnID among the list's ReportColumn items,
                    // so the list order does not matter.
                    columns.SetItemChecked(columns.Items.Cast<ReportColumn>().ToList().FindIndex(c => c.ColumnID == "Description"), showDescription);
                    editor.Find<CheckBox>("chkAllowSorting").Checked = allowSorting;
                    editor.Find<Button>("btnOK").PerformClick();
                });
                grid.ClickCell(0, 1, MouseButtons.Right);
            }
            Configure(false, false);
            // Hiding Description removes its grid column while others such as Sealed stay, and the
            // change marks the document modified.
            Assert.DoesNotContain(grid.Cols.Cast<C1Column>(), c => c.Name == "Description");
            Assert.Contains(grid.Cols.Cast<C1Column>(), c => c.Name == "Sealed");
            Assert.True(doc.Modified);
            // With sorting off, a Pins caption click leaves the rows in report order X1, X2, X10.
            grid.ClickCell(0, grid.Col("Pins"));
            Assert.Equal(new[] { "X1", "X2", "X10" }, grid.Column("Name"));

            // Updating while Description is hidden leaves every entry without a Description
            // property, so showing it again asks for data no entry holds.
            report.UpdateReport();
            Assert.All(report.Reporter.Formater, e => Assert.False(e.Properties.ContainsKey("Description")));
            Configure(true, true);
            // Turning the column back on fills it, and ReportUpdateRequired must be false
            // afterwards.
            Assert.Equal(new[] { "12-pin housing", "12-pin housing", "4-pin housing" }, grid.Column("Description"));
            Assert.False(report.Reporter.Formater.ReportUpdateRequired);
            // With sorting allowed again the same Pins click reorders the rows to X10, X1, X2.
            grid.ClickCell(0, grid.Col("Pins"));
            Assert.Equal(new[] { "X10", "X1", "X2" }, grid.Column("Name"));
            doc.Close();
        });

        [Fact]
        public void A_changed_designer_makes_the_report_out_of_date_until_it_is_updated() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            DocReport doc = Host.Open(Host.NewReport(project, typeof(ConnectorReporter)));
            // txtStatus on the Report_Properties panel is the text polled below; UpdateReport
            // starts disabled while it reads UpToDate.
            var status = doc.SideBarItems.Single(i => i.ID == "Report_Properties").Panel.Find<TextBoxX>("txtStatus");
            var update = doc.GetExposedActions().Single(a => a.Name == "UpdateReport");
            Assert.Equal("UpToDate", status.Text);
            Assert.False(update.Enabled);

            // Adding connector X5 to hn-1 in the first designer is the change that must make the
            // report OutOfDate.
            project.Designers[0].Add(new BaseOccurrence("occ-x5", "X5", OccurrenceType.Connector, "CON-4", "B") { OwnerID = "hn-1" });
            // The status is not expected to change at once, so the loop pumps messages with
            // DoEvents until OutOfDate appears or six seconds pass; the assert after it fails on
            // timeout.
            var clock = Stopwatch.StartNew();
            while (status.Text != "OutOfDate" && clock.Elapsed < TimeSpan.FromSeconds(6))
                Application.DoEvents();
            Assert.Equal("OutOfDate", status.Text);
            Assert.True(update.Enabled);

            // OK answers any message box the update raises and is cleared in finally so later code
            // sees no preset answer.
            FlexMessageBox.Answer = DialogResult.OK;
            try { update.PerformClick(); }
            finally { FlexMessageBox.Answer = null; }
            // After the update X5 is in the Name column and the status reads UpToDate again.
            Assert.Contains("X5", doc.Grid().Column("Name"));
            Assert.Equal("UpToDate", status.Text);
            doc.Close();
        });

        [Fact]
        public void Go_to_source_selects_the_rows_occurrences_in_a_designer_the_licence_allows() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            FlexDesigner designer = project.Designers[0];
            // GoTo opens the report, clears the designer's selection and fit, clicks the row whose
            // Name matches (index plus one for the caption row), optionally sorts, runs GotoSource
            // and closes; it returns selected names, a bar, then fitted names.
            string GoTo(FlexReport report, string row, int sortClicks = 0)
            {
                DocReport doc = Host.Open(report);
                designer.SelectSet.Clear();
                designer.FitToSelectSet();
                doc.Grid().ClickCell(Array.IndexOf(doc.Grid().Column("Name"), row) + 1, 1);
                // Sorting after the row click checks that the clicked row is still the one sent,
                // not the row now at that position: after two clicks X1 is still selected.
                for (int i = 0; i < sortClicks; i++)
                    doc.Grid().ClickCell(0, doc.Grid().Col("Name"));
                doc.GetExposedActions().Single(a => a.Name == "GotoSource").PerformClick();
                doc.Close();
                return string.Join(",", designer.SelectSet.Select(o => o.Name)) + "|" + string.Join(",", designer.FittedTo.Select(o => o.Name));
            }
            Assert.Equal("X10|X10", GoTo(Host.NewReport(project, typeof(ConnectorReporter)), "X10"));
            Assert.Equal("X1|X1", GoTo(Host.NewReport(project, typeof(ConnectorReporter)), "X1", sortClicks: 2));
            // An aggregated BOM row named X1 selects and fits both X1 and X2.
            Assert.Equal("X1,X2|X1,X2", GoTo(Host.NewReport(project, typeof(AggregatedBOMReporter)), "X1"));
            Assert.Equal("B1|B1", GoTo(Host.NewReport(project, typeof(SurfaceProtectionReporter)), "Tape 1"));
            // For an accessory the accessory itself is selected while the view is fitted to X1.
            Assert.Equal("Seal X1|X1", GoTo(Host.NewReport(project, typeof(AccessoryReporter)), "Seal X1"));

            // A report on hn-3 from dsk-1 is built without Host.NewReport and never written;
            // GotoSource on it must leave the second designer's selection empty.
            var onWorkdesk = new FlexReport(project, "Workdesk", typeof(ConnectorReporter)) { IsOpened = true };
            onWorkdesk.ReportSources.Add(new ReportSource("hn-3", "Harness 3", DerivationSourceDataType.Main, "dsk-1", "Workdesk 1", DerivationSourceDataType.Supplementary, null));
            onWorkdesk.UpdateReport();
            DocReport gated = Host.Open(onWorkdesk);
            gated.Grid().ClickCell(1, 1);
            gated.GetExposedActions().Single(a => a.Name == "GotoSource").PerformClick();
            Assert.Empty(project.Designers[1].SelectSet);
            gated.Close();
        });

        [Fact]
        public void The_sources_panel_lists_adds_and_removes_sources() => Ui.Run(() =>
        {
            FlexReport report = Host.NewReport(Host.NewProject(), typeof(ConnectorReporter), "hn-1");
            DocReport doc = Host.Open(report);
            // Here the Report_Properties panel is an NvgSources; srcsGrid lists source names in
            // column 0 below its caption row.
            var panel = (NvgSources)doc.SideBarItems.Single(i => i.ID == "Report_Properties").Panel;
            var sources = panel.Find<FlexFlexGrid>("srcsGrid");
            var bar = panel.Controls.OfType<Bar>().Single();
            string Listed() => string.Join(",", Enumerable.Range(1, sources.Rows.Count - 1).Select(r => sources[r, 0]));

            // The wizard lambda clicks row 1 of flxHarnessWSP and presses Finish; after btnAdd the
            // list must show Harness 2 next to Harness 1.
            Ui.WhenShown<WizNewReport>(wizard =>
            {
                wizard.Find<FlexFlexGrid>("flxHarnessWSP").ClickCell(1, 0);
                wizard.Find<DevComponents.DotNetBar.Wizard>("wizReport").Controls.OfType<Button>().Single(b => b.Text == "Finish").PerformClick();
            });
            bar.Items.Single(i => i.Name == "btnAdd").RaiseClick();
            Assert.Equal("Harness 1,Harness 2", Listed());
            Assert.Contains("X3", doc.Grid().Column("Name"));

            FlexMessageBox.Answer = DialogResult.OK;
            try
            {
                // Remove with no row selected only shows the selection prompt, which the OK answer
                // closes.
                bar.Items.Single(i => i.Name == "btnRemove").RaiseClick();
                Assert.Equal("Select Harness to remove.", FlexMessageBox.LastText);
                sources.ClickCell(2, 0);
                // Answering No to the confirmation keeps both sources; the Yes that follows
                // removes the selected Harness 2.
                FlexMessageBox.Answer = DialogResult.No;
                bar.Items.Single(i => i.Name == "btnRemove").RaiseClick();
                Assert.Equal("Harness 1,Harness 2", Listed());
                FlexMessageBox.Answer = DialogResult.Yes;
                bar.Items.Single(i => i.Name == "btnRemove").RaiseClick();
            }
            finally { FlexMessageBox.Answer = null; }
            Assert.Equal("Selected Harness will be removed. Continue?", FlexMessageBox.LastText);
            Assert.Equal("Harness 1", Listed());
            // The removal reaches both ReportSources and the grid: only hn-1 remains and X3, added
            // with Harness 2, is gone.
            Assert.Equal(new[] { "hn-1" }, report.ReportSources.Select(s => s.ReportedObjectID));
            Assert.DoesNotContain("X3", doc.Grid().Column("Name"));
            doc.Close();
        });

        [Fact]
        public void Committing_report_settings_with_a_dictionary_translates_the_columns() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            FlexReport report = Host.NewReport(project, typeof(ConnectorReporter));
            DocReport doc = Host.Open(report);
            // The current dictionary path is kept so the end-of-test lambda can put the shared
            // setting back.
            string dictionaryPath = StudioSettings.Instance.TranslationDictionaryPath;
            Ui.AtEnd(() => StudioSettings.Instance.TranslationDictionaryPath = dictionaryPath);
            StudioSettings.Instance.TranslationDictionaryPath = Path.Combine(project.Location, "dictionary.txt");
            // Each dictionary line is a term followed by tab-separated language=translation pairs;
            // Pins has only a de entry.
            File.WriteAllLines(StudioSettings.Instance.TranslationDictionaryPath, new[] { "Connector\tde=Stecker\tfr=Connecteur", "Pins\tde=Kontakte" });
            report.Settings.TranslationDictionary = new TransDictinarySetting { Enabled = true, LanguageShortCut = "de" };
            // Committing settings with the dictionary enabled for de retranslates the already open
            // grid; the document is not reopened.
            StudioSettings.Instance.Commit(report.Settings);
            var grid = doc.Grid();
            Assert.All(grid.Column("OccType"), t => Assert.Equal("Stecker", t));
            // Caption row 0 is translated too: the Pins header reads Kontakte.
            Assert.Equal("Kontakte", grid[0, grid.Col("Pins")]);

            // Committing a default TransDictinarySetting must return OccType to the untranslated
            // Connector.
            report.Settings.TranslationDictionary = new TransDictinarySetting();
            StudioSettings.Instance.Commit(report.Settings);
            Assert.All(doc.Grid().Column("OccType"), t => Assert.Equal("Connector", t));
            doc.Close();
        });
    }
}
