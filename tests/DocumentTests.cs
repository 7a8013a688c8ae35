/*
 * Exercises the report document opened through Host in a shown form: which exposed actions are
 * enabled, the grid context menu copy, how side-panel edits reach the FlexReport on save, a save
 * that returns false and leaves the file alone, writing a template through CmdRepSaveAsTemplate,
 * and closing with a writable or read-only file. Each test builds its own sample project and
 * report through Host, so tests share no report state. Each ends with Close, which calls
 * CloseDocument and then disposes the hosting form.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.Report.Commands;
using Xunit;

namespace QUADATO.Harness.Report.Tests
{
    /// <summary>The report document in the host: licence gates, navigators, save, template, close.</summary>
    public class DocumentTests
    {
        [Fact]
        public void Export_report_externally_and_copy_are_behind_the_trial_check_but_the_menu_copy_is_not() => Ui.Run(() =>
        {
            DocReport doc = Host.Open(Host.NewReport(Host.NewProject(), typeof(ConnectorReporter)));
            var actions = doc.GetExposedActions();
            // ExportReport, ReportExternally and Copy2Clipboard must all be disabled while
            // SelectAllReport stays enabled; Single throws if a name is missing or repeated, so
            // renaming an action fails the test.
            Assert.All(new[] { "ExportReport", "ReportExternally", "Copy2Clipboard" }, name => Assert.False(actions.Single(a => a.Name == name).Enabled));
            Assert.True(actions.Single(a => a.Name == "SelectAllReport").Enabled);

            // Clearing first means any text read back can only come from the context-menu item
            // below.
            Clipboard.Clear();
            // Per Host.ClickCell this is a mouse down and up on grid row 2, column 1, placed by
            // summing visible column widths and the default row height, so it selects one data row
            // before the copy.
            doc.Grid().ClickCell(2, 1);
            var menu = doc.Control().Controls.OfType<ContextMenuBar>().Single().Items[0];
            menu.SubItems.Single(i => i.Name == "cmToClipbrdToolStripMenuItem").RaiseClick();
            // Splitting on LF and trimming a trailing CR lets the check hold whether the copy ends
            // lines with CRLF or LF.
            string[] lines = Clipboard.GetText().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            Assert.StartsWith("Name\tOccType", lines[0]);
            Assert.StartsWith("X2\tConnector", lines[1]);
            // Exactly two lines, the header and X2, show that only the selected row is copied, not
            // the whole report.
            Assert.Equal(2, lines.Length);
            doc.Close();
        });

        [Fact]
        public void Edits_in_the_properties_and_general_info_panels_reach_the_report_on_validation() => Ui.Run(() =>
        {
            FlexReport report = Host.NewReport(Host.NewProject(), typeof(ConnectorReporter));
            DocReport doc = Host.Open(report);
            var properties = (NvgProperties)doc.SideBarItems.Single(i => i.ID == "Props").Panel;
            // Ticking the panel's only check box marks the document modified at once, while
            // ExtPreview is only asserted after SaveDocument.
            properties.Controls.OfType<CheckBox>().Single().Checked = true;
            Assert.True(doc.Modified);
            // SaveDocument is called with false here; the two StringBuilders are fresh and never
            // read afterwards.
            doc.SaveDocument(false, new StringBuilder(), new StringBuilder());
            Assert.True(report.CommonProps.ExtPreview);

            var info = (NvgGeneralInfoRevision)doc.SideBarItems.Single(i => i.ID == "General_Info").Panel;
            // The third TextBox on the General_Info panel is the one expected to end up in
            // Description, so reordering that panel's text boxes changes what this edits.
            info.Controls.OfType<TextBox>().ElementAt(2).Text = "Connectors of harness 1";
            doc.SaveDocument(false, new StringBuilder(), new StringBuilder());
            Assert.Equal("Connectors of harness 1", report.CommonProps.Description);
            doc.Close();
        });

        [Fact]
        public void Saving_stops_at_the_non_commercial_check() => Ui.Run(() =>
        {
            FlexReport report = Host.NewReport(Host.NewProject(), typeof(ConnectorReporter));
            DocReport doc = Host.Open(report);
            // The file written by Host.NewReport is read before any edit so the refused save can
            // be shown to leave its text unchanged.
            string written = File.ReadAllText(report.Path);
            // Per Host.ClickCell this drags from caption column 2 to column 3, which modifies the
            // document.
            doc.Grid().ClickCell(0, 2, MouseButtons.Left, 3);
            Assert.True(doc.Modified);
            // With true the save returns false; the asserts after it expect the file unchanged, no
            // backup file and the document still modified.
            Assert.False(doc.SaveDocument(true, new StringBuilder(), new StringBuilder()));
            Assert.Equal(written, File.ReadAllText(report.Path));
            Assert.False(File.Exists(report.BackupPath));
            Assert.True(doc.Modified);
            doc.Close();
        });

        [Fact]
        public void Save_as_template_in_silent_mode_writes_a_template_of_the_active_report() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            FlexReport report = Host.NewReport(project, typeof(SurfaceProtectionReporter));
            DocReport doc = Host.Open(report);
            // One drag then two caption clicks on column 2 give the report a non-default column
            // order and sort, so the layout comparison below has something to catch.
            doc.Grid().ClickCell(0, 2, MouseButtons.Left, 3);
            doc.Grid().ClickCell(0, 2);
            doc.Grid().ClickCell(0, 2);
            string path = Path.Combine(project.Location, "Protections.hxrt");
            // No report is handed to the command, so the template at path has to come from the
            // open document, as the reporter type check below confirms.
            var cmd = new CmdRepSaveAsTemplate(null, path);
            cmd.Execute();
            cmd.Dispose();
            var template = new FlexReportTemplate(path, project);
            template.Read(DataReaderRequest.AllData);
            Assert.IsType<SurfaceProtectionReporter>(template.Reporter);
            // Layout joins column IDs, sort column name and sort column type into one string so a
            // single Equal compares all three.
            string Layout(ReportFormater f) => string.Join(",", f.RepColumns.Select(c => c.ColumnID)) + "|" + f.SortColumnName + "|" + f.SortColumnType;
            // Pins the column order the drag produced, so the template comparison is not just two
            // default layouts agreeing.
            Assert.Equal("Name,LibID,OccType", string.Join(",", report.Reporter.Formater.RepColumns.Take(3).Select(c => c.ColumnID)));
            Assert.Equal(Layout(report.Reporter.Formater), Layout(template.Reporter.Formater));
            // The saved XML root must hold exactly one child element, named Formatter.
            Assert.Equal(new[] { "Formatter" }, XElement.Load(path).Elements().Select(e => e.Name.LocalName));
            doc.Close();
        });

        [Fact]
        public void Closing_resets_the_flags_releases_the_data_and_deletes_the_backup_only_when_writable() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            // The same steps run with a writable file, then a read-only one; each pass creates a
            // fresh report on hn-2 in the same project.
            foreach (bool readOnly in new[] { false, true })
            {
                string path = Host.NewReport(project, typeof(CableReporter), "hn-2").Path;
                // The attribute is set before FlexReport.Read so the report is read in that state;
                // Save must then be enabled only for the writable file.
                new FileInfo(path).IsReadOnly = readOnly;
                FlexReport report = FlexReport.Read(path, project);
                // A backup is written by hand so its removal or survival after Close can be
                // checked.
                File.WriteAllText(report.BackupPath, "backup");
                DocReport doc = Host.Open(report);
                Assert.Equal(!readOnly, doc.GetExposedActions().Single(a => a.Name == "Save").Enabled);
                doc.Close();
                // Whatever the file's state, neither open flag may remain set and the formater
                // must hold no entries after Close.
                Assert.False(report.IsOpened || report.IsOpenAsReadOnly);
                Assert.Empty(report.Reporter.Formater);
                // The backup is expected deleted for the writable file and kept for the read-only
                // one.
                Assert.Equal(readOnly, File.Exists(report.BackupPath));
            }
        });
    }
}
