/*
 * Builds a save-as-template command for a FlexReport, either interactive with a parent control or
 * non-interactive with a fixed file path, and records which mode in _noGui. It overrides hooks of
 * BaseSaveDocAsTemplateCmd to supply the owning form and the save dialog filter.
 */
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Report.Commands
{
    public class CmdRepSaveAsTemplate : BaseSaveDocAsTemplateCmd
    {
        private FlexReport _flexReport;
        private Control _parentControl;

        public CmdRepSaveAsTemplate(FlexReport report, Control parentControl)
        {
            _flexReport = report;
            _parentControl = parentControl;

            // Marks this instance as interactive; no file path is set here.
            _noGui = false;
        }

        public CmdRepSaveAsTemplate(FlexReport report, string filePath)
        {
            _flexReport = report;
            _filePath = filePath;

            // This mode leaves _parentControl null, so GetForm returns null.
            _noGui = true;
        }


        public override object Clone()
        {
            return null;
        }

        public override void Dispose()
        {
            _flexReport = null;
            _parentControl = null;

            base.Dispose();
        }

        protected override Form GetForm()
        {
            // Stays null when there is no parent control, or when that control is not on a form.
            Form f = null;
            if (_parentControl != null)
            {
                f= _parentControl.FindForm();
            }

            return f;
        }

        protected override string GetSaveFileDialogFilter()
        {
            // Looks the filter text up by key in the LRS resource singleton.
            return Singleton<LRS>.Instance["HXRT_Filter", "HXRT_Filter"];
        }
    }
}
