/*
 * Tests that drive the new-report wizard as a user would. Each test builds a project, creates the
 * wizard, and registers a Ui.WhenShown callback that clicks through the pages. It then calls
 * ShowDialog, which blocks until Finish closes the dialog. The callback runs from a timer tick
 * inside that modal loop, on Ui's single STA thread. An assertion failing inside the callback
 * closes the form, and Ui.Run then reports it as the test's failure.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Primitives.Browsers;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.Report.Forms;
using Xunit;

namespace QUADATO.Harness.Report.Tests
{
    public class WizardTests
    {
        [Fact]
        public void The_wizard_checks_the_name_and_gives_the_chosen_type_name_and_harnesses() => Ui.Run(() =>
        {
            FlexProject project = Host.NewProject();
            // An empty file with this name makes "Taken" an existing report name, so Next must
            // leave the wizard on the name page.
            File.WriteAllText(Path.Combine(project.Location, "Taken.hxr"), "");
            string template = Path.Combine(project.Location, "Connectors.hxrt");
            // A template written from a connector report, chosen later on the by-template path.
            new FlexReport(project, "Connectors", typeof(ConnectorReporter)).WriteTemplateTo(template);
            var wizard = new WizNewReport("Report1", project, project.Variants[0], null);
            // The argument is ignored because the wizard is already captured.
            Ui.WhenShown<WizNewReport>(_ =>
            {
                var wiz = wizard.Find<Wizard>("wizReport");
                Button Button(string text) => wiz.Controls.OfType<Button>().Single(b => b.Text == text);
                var name = wizard.Find<TextBoxStd>("txtName");

                // A whitespace-only name keeps Next disabled.
                name.Text = " ";
                Assert.False(Button("Next >").Enabled);
                name.Text = "Taken";
                // This is set before the click that is rejected for the taken name; the finally
                // block resets it so later tests do not inherit it.
                FlexMessageBox.Answer = DialogResult.OK;
                Button("Next >").PerformClick();
                Assert.Equal("wzpName", wiz.SelectedPage.Name);
                name.Text = "Wires";
                Button("Next >").PerformClick();
                // These two clicks pass the name and template pages, as the Back checks below
                // confirm.
                Button("Next >").PerformClick();
                var types = wizard.Find<ListBox>("lbReportType");
                string Back()
                {
                    Button("< Back").PerformClick();
                    return wiz.SelectedPage.Name;
                }
                // The list box is indexed by position in GetAllReporterTypes, so its items must
                // keep that order.
                types.SelectedIndex = FlexReport.GetAllReporterTypes().ToList().IndexOf(typeof(HarnessesReporter));
                Button("Next >").PerformClick();
                Assert.Equal("wzpElConfig", wiz.SelectedPage.Name);
                Assert.Equal("wzpReportType", Back());
                Assert.Equal("wzpTemplate", Back());
                // Choosing a template skips the report type page in both directions: Next lands on
                // the harness page, and Back returns straight to the template page.
                wizard.Find<RadioButton>("rdbByTemplate").Checked = true;
                wizard.Find<FileChooser>("fchTemplate").Path = template;
                Button("Next >").PerformClick();
                Assert.Equal("wzpHarness", wiz.SelectedPage.Name);
                Assert.Equal("wzpTemplate", Back());
                // With an empty nailboard and the wire list type, Next goes straight to the
                // harness page, with no element configuration page.
                wizard.Find<RadioButton>("rdbEmptyNailboard").Checked = true;
                Button("Next >").PerformClick();
                types.SelectedIndex = FlexReport.GetAllReporterTypes().ToList().IndexOf(typeof(WireListReporter));
                Button("Next >").PerformClick();
                Assert.Equal("wzpHarness", wiz.SelectedPage.Name);

                var grid = wizard.Find<FlexFlexGrid>("flxHarnessWSP");
                var all = wizard.Find<CheckBoxStd>("chkAllHarnesses");
                // Column 0 toggles a row's tick. One of three rows ticked gives Indeterminate, and
                // all three give Checked. Unticking row 3 leaves the two harnesses the final
                // assertion expects.
                grid.ClickCell(1, 0);
                Assert.Equal(CheckState.Indeterminate, all.CheckState);
                grid.ClickCell(2, 0);
                grid.ClickCell(3, 0);
                Assert.Equal(CheckState.Checked, all.CheckState);
                grid.ClickCell(3, 0);
                Button("Next >").PerformClick();
                Button("Finish").PerformClick();
            });
            try
            {
                Assert.Equal(DialogResult.OK, wizard.ShowDialog());
                Assert.Equal(typeof(WireListReporter), wizard.Reporter);
                Assert.Equal("Wires", wizard.ReportName);
                Assert.Equal(new[] { "hn-1", "hn-2" }, wizard.GetReportSource().Select(s => s.ReportedObjectID));
            }
            finally
            {
                FlexMessageBox.Answer = null;
                wizard.Dispose();
            }
        });

        [Fact]
        public void The_wizard_opened_from_a_designer_lists_its_harnesses_ticked_and_finishes_on_the_harness_page() => Ui.Run(() =>
        {
            // The wizard gets no variant, only this workspace, whose current element configuration
            // is ec-1.
            FlexProject project = Host.NewProject();
            var workspace = new FlexWorkspace("wsp-1", "Workspace 1") { CurrentElConfigurationID = "ec-1" };
            workspace.Harnesses.Add(new FlexHarness("hn-8", "Harness 8", false));
            workspace.Harnesses.Add(new FlexHarness("hn-9", "Harness 9", false));
            workspace.ElConfigurations.Add(new ElConfiguration("ec-1", "Left hand drive"));
            project.Designers.Add(workspace);
            project.Variants[0].Designers.Add(workspace);
            var wizard = new WizNewReport("Report1", project, null, workspace);
            Ui.WhenShown<WizNewReport>(_ =>
            {
                var wiz = wizard.Find<Wizard>("wizReport");
                Button Button(string text) => wiz.Controls.OfType<Button>().Single(b => b.Text == text);
                // The loop also stops when Next is disabled, so a stuck wizard fails the next
                // assertion instead of looping forever.
                while (wiz.SelectedPage.Name != "wzpHarness" && Button("Next >").Enabled)
                    Button("Next >").PerformClick();
                Assert.Equal("wzpHarness", wiz.SelectedPage.Name);
                var grid = wizard.Find<FlexFlexGrid>("flxHarnessWSP");
                // Rows start at 1 to skip the header; each row gives its name from column 1 and
                // its tick from column 0.
                Assert.Equal(new object[] { "Harness 8", CheckEnum.Checked, "Harness 9", CheckEnum.Checked },
                    Enumerable.Range(1, grid.Rows.Count - 1).SelectMany(r => new[] { grid[r, 1], grid.GetCellCheck(r, 0) }));
                Assert.True(Button("Finish").Enabled);
                // Unticking Harness 9 leaves only hn-8, reported with the workspace as parent and
                // its current configuration.
                grid.ClickCell(2, 0);
                Button("Finish").PerformClick();
            });
            Assert.Equal(DialogResult.OK, wizard.ShowDialog());
            ReportSource source = wizard.GetReportSource().Single();
            Assert.Equal(("hn-8", "wsp-1", "ec-1"), (source.ReportedObjectID, source.ParentID, source.ElConfigId));
            wizard.Dispose();
        });
    }
}
