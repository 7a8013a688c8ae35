/*
 * Runs the host side of a report from start to finish. With a first argument ending in .hxr, it
 * passes that path to FlexReport.Read, together with a sample project built in the report's own
 * folder. Otherwise it builds a sample project and shows WizNewReport. It then builds the report
 * from the wizard's answers, updates and writes it, and stops unless the wizard asked to open it.
 * ReportWindow hosts a DocReport and lays out its exposed actions and side bar panels around it.
 * It listens to GridToSourceEnd from its constructor until it unregisters on close.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Report;
using QUADATO.Harness.Report.Forms;

namespace Example
{
    /// <summary>
    /// Does the host's part: makes a project folder with a little data, runs the new report wizard,
    /// creates, updates and writes the report, and opens it in a window. Given a .hxr path it
    /// opens that report instead.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs such as the
        /// wizard and for the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Only the first argument counts; with none, arg is null and the project goes to a new
            // temporary folder.
            string arg = args.FirstOrDefault();
            FlexReport report;
            // The test ignores case, so Report1.HXR also opens; any other argument, such as a
            // folder, becomes the project folder of a new report instead.
            if (arg != null && arg.EndsWith(".hxr", StringComparison.OrdinalIgnoreCase))
                report = FlexReport.Read(arg, SampleProject.Create(Path.GetDirectoryName(Path.GetFullPath(arg))));
            else
            {
                // The folder name carries the time to the second, as in
                // harness-project-yyyyMMdd-HHmmss, so runs started in different seconds get
                // different folders.
                FlexProject project = SampleProject.Create(arg ?? Path.Combine(Path.GetTempPath(), "harness-project-" + DateTime.Now.ToString("yyyyMMdd-HHmmss")));
                // The wizard is offered the first variant of the sample project; the using block
                // disposes the wizard once its answers have been read.
                using (var wizard = new WizNewReport("Report1", project, project.Variants[0], null))
                {
                    // Cancelling ends the program before any report is built or written.
                    if (wizard.ShowDialog() != DialogResult.OK)
                        return;
                    report = new FlexReport(project, wizard.ReportName, wizard.Reporter, wizard.TemplatePath);
                    // ConvertAll builds a new list typed as IDataSource from the wizard's sources,
                    // the type ReportSources takes.
                    report.ReportSources = wizard.GetReportSource().ConvertAll(s => (IDataSource)s);
                    // Sources are assigned before UpdateReport, which in turn runs before Write,
                    // so the report is only written after it has been updated.
                    report.UpdateReport();
                    report.Write();
                    // Without OpenPromptly the program ends right after Write and no window opens.
                    if (!wizard.OpenPromptly)
                        return;
                }
            }
            // Both paths meet here; Application.Run returns when this window closes, which ends
            // Main.
            Application.Run(new ReportWindow(report));
        }
    }

    /// <summary>The host's window: the exposed actions as buttons by group, the side bar panels, the document and a status line.</summary>
    public class ReportWindow : Form
    {
        private readonly DocReport _doc;
        /// <summary>
        /// Shows Ready until the first GridToSourceEnd event replaces the text.
        /// </summary>
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel("Ready");

        public ReportWindow(FlexReport report)
        {
            Size = new System.Drawing.Size(1100, 700);
            report.IsOpened = true;
            _doc = new DocReport(new BaseUIProvider(), false) { FlexDataSource = report, Dock = DockStyle.Fill };
            // OpenDocument runs before GetExposedActions and SideBarItems are read below;
            // CloseDocument in OnFormClosed is its counterpart.
            _doc.OpenDocument();
            Text = report.Name;

            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(2) };
            // GroupBy keeps the order in which each group first appears, so each label is followed
            // by all of its group's actions even when the actions of one group are not listed
            // together.
            foreach (var group in _doc.GetExposedActions().GroupBy(a => a.Group))
            {
                toolbar.Controls.Add(new Label { Text = group.Key + ":", AutoSize = true, Padding = new Padding(6, 8, 0, 0) });
                toolbar.Controls.AddRange(group.ToArray());
            }
            var sideBar = new TabControl { Dock = DockStyle.Fill };
            foreach (var item in _doc.SideBarItems)
            {
                var page = new TabPage(item.Label);
                item.Panel.Dock = DockStyle.Fill;
                page.Controls.Add(item.Panel);
                sideBar.TabPages.Add(page);
            }
            var split = new SplitContainer { Dock = DockStyle.Fill };
            // SplitterDistance is set on Load, once the container fills the window; at a
            // SplitContainer's default width of 150 pixels a distance of 330 would be out of
            // range.
            Load += (s, e) => split.SplitterDistance = 330;
            split.Panel1.Controls.Add(sideBar);
            split.Panel2.Controls.Add(_doc);
            var statusBar = new StatusStrip();
            statusBar.Items.Add(_status);
            // Docking is laid out from the last added control back: the status bar takes the
            // bottom, the toolbar the top, and the split container, added first, fills what
            // remains.
            Controls.Add(split);
            Controls.Add(toolbar);
            Controls.Add(statusBar);
            EventProvider.Instance.Register(NamedEvents.GridToSourceEnd, OnGridToSourceEnd);
        }

        /// <summary>No designer canvas is drawn here, so the status line shows what go to source selected and fitted.</summary>
        private void OnGridToSourceEnd(object sender, object[] args) => BeginInvoke((Action)(() =>
            _status.Text = "Go to source: " + string.Join("; ", FlexProject.CurrentProject.Designers.Where(d => d.SelectSet.Count > 0).Select(d =>
                $"{d.Name}: selected {string.Join(", ", d.SelectSet.Select(o => o.Name))}, fitted to {string.Join(", ", d.FittedTo.Select(o => o.Name))}"))));

        /// <summary>
        /// Unregistering comes first, so the shared EventProvider.Instance no longer calls into
        /// this window while the document closes and after it is gone.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventProvider.Instance.Unregister(NamedEvents.GridToSourceEnd, OnGridToSourceEnd);
            _doc.CloseDocument();
            base.OnFormClosed(e);
        }
    }
}
