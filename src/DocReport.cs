/*
 * Hosts one FlexReport in a studio document window. Assigning FlexDataSource stores the report,
 * takes its name as the title and enables Save unless the report is open read-only.
 * OnDI_CreateControls then builds the CtrlReport view over whatever report is stored at that
 * moment. Saving goes through SaveDocument, which calls the base save and then makes a backup,
 * with InnerSaveDocument doing the actual write. Disposal closes and releases the report and
 * deletes its backup when it was writable.
 */
#region Using directives
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.IO;

using QUADATO.Harness.Common;
using Action = QUADATO.Harness.Common.Actions.Action;

using LRS = QUADATO.Harness.Common.LrsSystem.LRS;

using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.Report.Controls;
using QUADATO.Harness.Report.Commands;

using QUADATO.Harness.Primitives;
#endregion

namespace QUADATO.Harness.Report
{
    public class DocReport
        : BaseStudioDoc
    {
        // apply control name constants
        internal const string CTR_REPORT = "Report";

        // handles all related controls to this report doc
        private CtrlReport _report = null;

        /// <summary>
        /// The report object shared by the view, the save path, the template command and disposal.
        /// </summary>
        FlexReport _flexReport;

        private System.ComponentModel.IContainer components;
        protected Action acSaveAsRepTempl;


        public DocReport()
        {
            InitializeComponent();
        }

        public DocReport(BaseUIProvider uiProv, bool isnewDoc)
            : base(uiProv, isnewDoc)
        {
            InitializeComponent();

            // set up default title bar
            _docName = Singleton<LRS>.Instance[DocReport.CTR_REPORT, DocReport.CTR_REPORT];
            _selectedID = CTR_REPORT;
            
        }

        public override bool SaveDocument(bool backup, System.Text.StringBuilder err, System.Text.StringBuilder warnings)
        {
            // A backup is made only when all three hold: the base save succeeded, the caller asked
            // for a backup, and auto-backup is not switched off.
            bool bOk = base.SaveDocument (backup, err, warnings);

            // If backups are enabled and the document was successfully saved - create the backup.
            if (bOk && backup && StudioSettings.Instance.AutoBackup.Type != AutoBackupType.None)
            {
                BackupClosedEntity(_flexReport);
            }

            return bOk;
        }

        protected override List<ActionControlBase> CreateExposedActionList()
        {
            List<ActionControlBase> lst = base.CreateExposedActionList(); 
            
            // Adds the template action as a button under "File", beside the actions the base class
            // exposes.
            lst.Add(new QUADATO.Harness.Primitives.ActionControls.ActionControlButton(acSaveAsRepTempl, "File", "SaveAsRepTempl"));

            return lst;
        }

        protected override void OnDI_CreateControls()
        {
            base.OnDI_CreateControls();

            // Add Report control
            _report = new CtrlReport(_UI, _flexReport);
            _report.Dock = DockStyle.Fill;
            _controls.Add(CTR_REPORT, _report);      
        }

        protected override QUADATO.Harness.AppCore.Documents.SaveResult InnerSaveDocument()
        {
            // An unmodified document returns NoChangesNecessary without writing. A modified report
            // that is closed or read-only also ends there.
            if (Modified == true)
            {
                if (_flexReport.IsOpened == true
                    && _flexReport.IsOpenAsReadOnly == false)
                {
                    // Answering no to the non-commercial check counts as a user cancel, not a
                    // failure.
                    if (_flexReport.CanSaveInNonCommercial() == false)
                        return SaveResult.CanceledByUser;

                    // Writes only to a file that already exists, and never when the project's
                    // filesystem is read-only. A report with no project counts as writable.
                    if (FlexIOBase.FileExists(_flexReport.Path) && !( _flexReport.Project?.IsFilesystemReadOnly ?? false ))
                    {
                        Cursor = Cursors.WaitCursor;
                        bool bSavedOK = _flexReport.Write();
                        Cursor = Cursors.Default;
                        if (bSavedOK == true)
                        {
                            // The preview refresh, clearing Modified and the after-write event
                            // happen only on a successful write. Listeners receive the report as
                            // the event argument.
                            _report.SetGeneratedPreview();

                            Modified = false;
                            Singleton<EventProvider>.Instance.Invoke(NamedEvents.FL_AfterWriteReport,
                                    this, // sender
                                    _flexReport);
                            return SaveResult.SuccessfullySaved;
                        }
                        else
                        {
                            FlexMessageBox.Error("Studio", "ReportCannotBeWritten", _flexReport.Name);
                            return SaveResult.Failed;
                        }
                    }
                    else
                        return SaveResult.Failed;
                }
            }
            return SaveResult.NoChangesNecessary;
        }

        protected override void ActivateDocument()
        {
            base.ActivateDocument();
            // The control is null until OnDI_CreateControls has run, so activation before that
            // only reaches the base class.
            if (_report != null)
                _report.ParentDocActive = true;
        }

        protected override void DeActivateDocument()
        {
            base.DeActivateDocument();
            if (_report != null)
                _report.ParentDocActive = false;
        }


        public override ICommonDocProps FlexDataSource
        {
            set
            {
                // A source that is not a FlexReport makes the "as" cast yield null here.
                _flexReport = value as FlexReport;
                if (_flexReport == null)
                    new System.Exception();
                this.acSave.Enabled = !_flexReport.IsOpenAsReadOnly;
                this._docName = _flexReport.Name;
            }
            get
            {
                return _flexReport;
            }
        }

        public override System.ICloneable FlexDataSettings
        {
            get
            {
                return _flexReport.Settings;
            }
            set
            {
                // A value that is not a ReportSettings throws on this cast. Any accepted
                // assignment marks the document modified.
                _flexReport.Settings = (ReportSettings)value;
                Modified = true;
            }
        }

        private void acSaveAsRepTempl_Execute(object sender, System.EventArgs e)
        {
            CmdRepSaveAsTemplate cmd = new CmdRepSaveAsTemplate(_flexReport, this);
            // The command is disposed as soon as it has run, so it must not keep work pending
            // after Execute returns.
            cmd.Execute();
            cmd.Dispose();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The read-only flag is saved before it is cleared, because it decides at the end
                // whether the backup is deleted. For example, a report opened read-only keeps its
                // backup file.
                bool readOnly = _flexReport.IsOpenAsReadOnly;
                _flexReport.IsOpenAsReadOnly = false;

                
                _flexReport.IsOpened = false;
                _flexReport.DisposeData();
                _flexReport.Release();



                if (!readOnly)
                    _flexReport.DeleteBackup();
            }
            if (disposing && (components != null))
                components.Dispose();
            if (this.langRes1 != null)
                this.langRes1.Dispose();
            // Drops both references so the control and the report are not reached through this
            // document after disposal.
            _report = null;
            _flexReport = null;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._alp_Main.Parent = this;
            this.acSaveAsRepTempl = new Action(this.components);
            ((ISupportInitialize)(this._alp_Main)).BeginInit();
            ((ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // acSave
            // 
            this.acSave.CParent = this.components;
            this.langRes1.SetLRSable(this.acSave, Common.LrsSystem.LRSOption.LRSAll);
            // 
            // _alp_Main
            // 
            this._alp_Main.Actions.Add(this.acSaveAsRepTempl);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "DocReport";
            this.langRes1.Namespace = "Studio";
            // 
            // acSaveAsRepTempl
            // 
            this.acSaveAsRepTempl.CParent = this.components;
            this.langRes1.SetLRSable(this.acSaveAsRepTempl, Common.LrsSystem.LRSOption.LRSAll);
            this.acSaveAsRepTempl.Name = "acSaveAsRepTempl";
            this.acSaveAsRepTempl.Text = "Save As Template";
            this.acSaveAsRepTempl.ToolTipText = "Saves this report as a template";
            this.acSaveAsRepTempl.Execute += new System.EventHandler(this.acSaveAsRepTempl_Execute);
            // 
            // DocReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.langRes1.SetLRSable(this, Common.LrsSystem.LRSOption.LRSAll);
            this.Name = "DocReport";
            this.Size = new System.Drawing.Size(388, 246);
            ((ISupportInitialize)(this._alp_Main)).EndInit();
            ((ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
