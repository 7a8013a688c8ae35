/*
 * A Windows Forms user control that shows one report document in a grid and lets the user refresh,
 * configure, export, copy, select all and jump from a row to the occurrence it came from in a
 * designer document. The report arrives through the FlexReport setter, which also takes its
 * translation dictionary settings. OnCI_LoadData builds the grid through CreateReportInGrid and
 * subscribes to the report's events. GetSideBarItems creates the side bar navigators, and their
 * changes either mark the control Modified or rerun UpdateReport. ValidateContent, BeforeDestroy
 * and SetGeneratedPreview read those navigators, so GetSideBarItems has to run before them.
 * UpdateReport refreshes the report inside a progress form, rebuilds the binder with translation
 * on and reapplies the default sort.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using QUADATO.Harness.API.Plugins.Core;
using QUADATO.Harness.AppCore.Controls;
using QUADATO.Harness.AppCore.Navigators;
using QUADATO.Harness.AppCore.Shared;
using QUADATO.Harness.AppCore.UIProvider;
using QUADATO.Harness.AppCore.Utils;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Lampy;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.Primitives.Grids;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Reporters;
using QUADATO.Harness.Report;
using QUADATO.Harness.Report.Binders;
using QUADATO.Harness.Report.Controls;
using QUADATO.Harness.Report.Properties;

namespace QUADATO.Harness.Report.Controls
{
    /// <summary>
    /// CtrlReport.
    /// </summary>
    [IoCRegister(typeof(ICtrlReport),LifeDefinition.Transient)]
    public class CtrlReport : BaseControl, ICtrlReport
    {
        #region Fields

        /// <summary>
        /// Keys for the side bar panels built in GetSideBarItems; each is passed as the first
        /// SideBarItem argument, and NAV_TEXT_SEARCHING is used the same way for the text search
        /// panel.
        /// </summary>
        internal const string NAV_GENERAL_INFO = "General_Info";
        internal const string NAV_PROPERTIES = "Props";
        internal const string NAV_SOURCE = "Report_Properties";
        internal const string NAV_TEXT_SEARCHING = "Text_Searching";
        /// <summary>
        /// Navigators are created in GetSideBarItems and stay null until then; a later
        /// GetSideBarItems call replaces them with new instances. ValidateContent, BeforeDestroy
        /// and SetGeneratedPreview read them without a null check.
        /// </summary>
        private NvgGeneralInfoRevision _nvgGenInfo = null;
        private NvgProperties _nvgProps = null;
        private NvgSources _nvgSrcs = null;
        /// <summary>
        /// The report shown by this control, assigned through the FlexReport setter; Dispose
        /// detaches its three handlers and then sets it to null.
        /// </summary>
        private FlexReport _flexRep = null;
        /// <summary>
        /// Replaced on every CreateReportInGrid call, which first detaches AfterGridSorted from the
        /// old binder and disposes it; Dispose does the same for the last one.
        /// </summary>
        private ReportBinder binder = null;
        /// <summary>
        /// Translation settings read by CreateReportInGrid; taken from the report's settings in the
        /// FlexReport setter and replaced in OnSettingsChanged when report settings are committed.
        /// </summary>
        private TransDictinarySetting _transDictSettings = null;
        /// <summary>
        /// Set to true only for the duration of the CreateReportInGrid calls in OnSettingsChanged
        /// and UpdateReportProgress; the calls from OnCI_LoadData and ConfigReport run with it
        /// false, so they skip the translation step.
        /// </summary>
        private bool _translate = false;
        /// <summary>
        /// Backing field of ParentDocActive; while false, OnSettingsChanged ignores settings
        /// commits.
        /// </summary>
        private bool _parentDocActive = false;

        /// <summary>
        /// CreateExposedActionList appends to this list and returns the same instance rather than a
        /// new one.
        /// </summary>
        protected List<ActionControlBase> _abList = null;
        /// <summary>
        /// The side bar captions are looked up once, when the control is constructed, so they use
        /// the language that is active at that time.
        /// </summary>
        private string _generalinfoLabel = LRS.Instance["Studio", "nvgGeneralInfo", "nvgGeneralInfo"];
        private string _propertiesLabel = LRS.Instance["Studio", "nvgProperties", "nvgProperties"];
        private string _sourceLabel = LRS.Instance["Studio","nvgReportSource","nvgReportSource"];
        private string _textsearchingLabel = LRS.Instance["Studio","nvgTextSearch","nvgTextSearch"];

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlReport" /> class.
        /// </summary>
        public CtrlReport() :
            this(null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrlReport" /> class.
        /// </summary>
        /// <param name="uiprov">The uiprov.</param>
        /// <param name="flexReport">The flex report.</param>
        public CtrlReport(BaseUIProvider uiprov, FlexReport flexReport)
            : base(uiprov)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, so it overrides the designer's AllowDragging of None
            // and lets the user reorder columns.
            flxReportGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.Columns;
            _abList = new List<ActionControlBase>();
            // Goes through the setter so that the translation settings are picked up together with
            // the report; the parameterless constructor passes null here.
            FlexReport = flexReport;
            _lrsNamespace = "Report";
            _hpdModule = HpDModule.REPORT;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gates OnSettingsChanged: when false, a settings commit does not rebuild or re-sort the
        /// grid.
        /// </summary>
        public bool ParentDocActive
        {
            get { return this._parentDocActive; }
            set { this._parentDocActive = value; }
        }

        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public FlexFlexGrid Grid
        {
            // Exposes the designer-created grid instance itself, so changes made through it affect
            // the displayed report.
            get { return flxReportGrid; }
        }

        /// <summary>
        /// Gets or sets the flex report.
        /// </summary>
        public FlexReport FlexReport
        {
            // The property has a setter only. A null report, or a report without Settings, leaves
            // _transDictSettings at its previous value.
            set
            {
                _flexRep = value;
                if (_flexRep != null && _flexRep.Settings != null)
                {
                    _transDictSettings = _flexRep.Settings.TranslationDictionary;
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// see <see cref="Control.OnCreateControl"/> overloads for more
        /// informations.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Shrinks the grid to fit inside the control with a 5 pixel margin. For example, with
            // a control height of 316, grid top 0 and grid height 320, the sum 320 exceeds 316, so
            // the new height is 316 - 0 - 5 = 311. The width is handled the same way.
            if (this.flxReportGrid.Height + this.flxReportGrid.Top > this.Height)
            {
                this.flxReportGrid.Height = this.Height - this.flxReportGrid.Top - 5;
            }
            if (this.flxReportGrid.Width + this.flxReportGrid.Left > this.Width)
            {
                this.flxReportGrid.Width = this.Width - this.flxReportGrid.Left - 5;
            }
        }

        /// <summary>
        /// Creates the exposed action list.
        /// </summary>
        /// <returns>List&lt;ActionControlBase&gt;.</returns>
        protected override List<ActionControlBase> CreateExposedActionList()
        {
            // The control's seven actions are listed first, each with a group ("Selection", "File"
            // or "Tools") and a key, and the base class actions are appended after them.
            _abList.Add(new ActionControlButton(acUpdate, "Selection", "UpdateReport"));
            _abList.Add(new ActionControlButton(acConfigReport, "Selection", "ConfigReport"));
            _abList.Add(new ActionControlButton(acExportReport, "File", "ExportReport"));
            _abList.Add(new ActionControlButton(acReportExternally, "File", "ReportExternally"));
            _abList.Add(new ActionControlButton(acCopy2Clipboard, "File", "Copy2Clipboard"));
            _abList.Add(new ActionControlButton(acSelectAll, "File", "SelectAllReport"));
            _abList.Add(new ActionControlButton(acGotoSource, "Tools", "GotoSource"));
            _abList.AddRange(base.CreateExposedActionList());
            return _abList;
        }

        public override void ActivateControlOnce()
        {
            base.ActivateControlOnce();
            // Export, external reporting and clipboard copy are disabled when the licence check
            // reports a trial.
            acExportReport.Enabled = !Lamparna.Instance.IsTrial();
            acReportExternally.Enabled = !Lamparna.Instance.IsTrial();
            acCopy2Clipboard.Enabled = !Lamparna.Instance.IsTrial();
            // acGotoSource gets no text in the designer and is marked NoLRS, so it copies its text
            // and tooltip from the localized btnGotoSource context menu button.
            acGotoSource.Text = btnGotoSource.Text;
            acGotoSource.ToolTipText = btnGotoSource.Tooltip;
        }

        /// <summary>
        /// Loads the control data.
        /// </summary>
        protected override void OnCI_LoadData()
        {
            base.OnCI_LoadData();
            // Modified is cleared both before and after the grid is built. Any change flag raised
            // during loading, for example by Binder_AfterGridSorted, is therefore reset, and a
            // freshly loaded report does not count as edited.
            this.Modified = false;
            // BeginUpdate and EndUpdate bracket the rebuild so the grid repaints once, with no row
            // left selected.
            flxReportGrid.BeginUpdate();
            CreateReportInGrid();
            flxReportGrid.DeselectAll();
            flxReportGrid.EndUpdate();
            // The report events are subscribed only after the grid exists, because ReloadRequired
            // rebuilds it. Dispose removes these three handlers.
            _flexRep.DataModified += flexRep_DataModified;
            _flexRep.UpdateRequired += flexRep_ReloadRequired;
            _flexRep.DataSaved += this.OnDataSaved;
            this.Modified = false;
            _isLoaded = true;
            // Runs after the binder has filled the grid and blanks the caption of column 0.
            flxReportGrid.Cols[0].Caption ="";
        }

        /// <summary>
        /// Saves the control layout.
        /// </summary>
        protected override void OnCI_SaveLayout()
        {
            base.OnCI_SaveLayout();
            // The dock layout is saved only while the control is visible. It goes to a file named
            // from the application name plus ".report.dmx", the same name OnCI_LoadLayout reads.
            if (this.Visible)
            {
                UIFormSet.SaveDockSites(ApplicationInfo.ApplicationName + ".report.dmx", _barUIProvider.Manager);
            }
        }

        /// <summary>
        /// Loads the control layout.
        /// </summary>
        protected override void OnCI_LoadLayout()
        {
            UIFormSet.LoadDockSites(ApplicationInfo.ApplicationName + ".report.dmx", _barUIProvider.Manager);
        }

        /// <summary>
        /// Gets the side bar items.
        /// </summary>
        /// <returns>List&lt;SideBarItem&gt;.</returns>
        public override IEnumerable<SideBarItem> GetSideBarItems()
        {
            // Builds four panels: general info, properties, sources and text search. Each call
            // creates new navigators and hooks ContentChanged on the first three. NvgSources also
            // receives acUpdate. The text search panel works on the grid directly and is not kept
            // in a field.
            List<SideBarItem> items = new List<SideBarItem>();
                _nvgGenInfo = new NvgGeneralInfoRevision(_flexRep);
                _nvgGenInfo.ContentChanged += nvgGenInfo_ContentChanged;
            items.Add(new SideBarItem(NAV_GENERAL_INFO, "Report", _generalinfoLabel, _nvgGenInfo, eSideBarGlobalItems.None, false, false, "REP_General_Info.htm"));
            _nvgProps = new NvgProperties(_flexRep);
            _nvgProps.ContentChanged += nvgProps_ContentChanged;
            items.Add(new SideBarItem(NAV_PROPERTIES, "Report", _propertiesLabel, _nvgProps, eSideBarGlobalItems.Properties, false, false, "Common_Properties.htm"));
            _nvgSrcs = new NvgSources(_flexRep,acUpdate);
            _nvgSrcs.ContentChanged += nvgSrcs_ContentChanged;
            items.Add(new SideBarItem(NAV_SOURCE, "Report", _sourceLabel, _nvgSrcs, eSideBarGlobalItems.DataSources, false, "REP_Report_Source.htm"));

            NvgTextSearching nvgTextSearch = new NvgTextSearching(flxReportGrid);
            items.Add(new SideBarItem(NAV_TEXT_SEARCHING, "Report", _textsearchingLabel, nvgTextSearch, eSideBarGlobalItems.AdvancedSearch, false, "REP_Text_Searching.htm"));
            return items;
        }

        /// <summary>
        /// Befores the destroy.
        /// </summary>
        public override void BeforeDestroy()
        {
            // Undoes the ContentChanged subscriptions made in GetSideBarItems, and before that
            // turns off UpdateData on the sources navigator. All three navigators must already
            // exist.
            _nvgGenInfo.ContentChanged -= nvgGenInfo_ContentChanged;
            _nvgProps.ContentChanged -= nvgProps_ContentChanged;
            _nvgSrcs.UpdateData = false;
            _nvgSrcs.ContentChanged -= nvgSrcs_ContentChanged;
            base.BeforeDestroy();

        }

        /// <summary>
        /// Validates the content.
        /// </summary>
        /// <param name="errorMsg">The error MSG.</param>
        /// <param name="warnings">The warnings.</param>
        /// <returns><c>true</c> if content is valid, <c>false</c> otherwise.</returns>
        public override bool ValidateContent(StringBuilder errorMsg, StringBuilder warnings)
        {
            // Copies the navigator values into the report's common properties only when the
            // control is Modified. The custom properties are stored as a Clone of the navigator's
            // list. The method always returns true and writes nothing to errorMsg or warnings.
            if (base.Modified)
            {
                _flexRep.CommonProps.CreatedBy = _nvgGenInfo.DocCreatedBy;
                _flexRep.CommonProps.LastModifiedBy = _nvgGenInfo.DocLastModifiedBy;
                _flexRep.CommonProps.Description = _nvgGenInfo.Description;
                _flexRep.CommonProps.RevisionText = _nvgGenInfo.RevisionText;
                _flexRep.CommonProps.CustomProps = _nvgProps.PropertyList.Clone();
                _flexRep.CommonProps.ExtPreview = _nvgProps.ExtPreview;
                _flexRep.CommonProps.Preview = _nvgProps.Preview;
            }
            return true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Order: the navigators are disposed, the report's handlers are removed and the field
            // is nulled, the designer components are disposed when disposing is true, and finally
            // the current binder is detached and disposed.
            if (_nvgProps != null)
                _nvgProps.Dispose();
            if (_nvgGenInfo != null)
                _nvgGenInfo.Dispose();
            if (_flexRep != null)
            {
                _flexRep.DataModified -= flexRep_DataModified;
                _flexRep.UpdateRequired -= flexRep_ReloadRequired;
                _flexRep.DataSaved -= this.OnDataSaved;
                _flexRep = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (null != binder)
            {
                binder.AfterGridSorted -= Binder_AfterGridSorted;
                binder.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles the DataModified event of the flexRep control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="changedEntity">The EventArgs instance containing the event data.</param>
        private void flexRep_DataModified(object sender, DocRepChangedEventArg changedEntity)
        {
            // Any data change reported by the report document marks the control Modified.
            Modified = true;
        }

        /// <summary>
        /// Handles the DataReloadRequired event of the flexRep control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="changedEntity">The EventArgs instance containing the event data.</param>
        private void flexRep_ReloadRequired(object sender, DocRepUpdateRequiredArg changedEntity)
        {
            // The report asks for a reload; this runs the full UpdateReport with its progress
            // form, without the confirmation that acUpdate_Execute shows.
            UpdateReport();
        }

        /// <summary>
        /// Handles the ContentChanged event of the nvgSrcs control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void nvgSrcs_ContentChanged(object sender, EventArgs e)
        {
            // A change in the sources panel triggers a full report update straight away.
            UpdateReport();
        }

        /// <summary>
        /// Handles the Click event of the btnGotoSource control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnGotoSource_Click(object sender, EventArgs e)
        {
            //go to Enginerring database object

            if (flxReportGrid.Rows.Count > flxReportGrid.RowSel && flxReportGrid.RowSel > 0)
            {
                // Row 0 is the fixed header, so the check above only accepts a selected row from 1
                // up to the last row. A row with no RowData, or a ReSum summary row, has no source
                // to go to.
                var curRow = flxReportGrid.Rows[flxReportGrid.RowSel].UserData as RowData<BaseReportEntry>;
                if (curRow == null || curRow.Data is ReSum)
                {
                    return;
                }

                var rowData = curRow.Data;
                // When the entry has no recorded source documents, they are worked out and stored
                // on the entry, so later clicks on the same row skip this scan. For each data
                // source, its parent document is fetched and, if it is a designer, its metadata is
                // loaded; the document ID is recorded when the row's OrigID then resolves to an
                // occurrence.
                if (rowData.OrigDocIDs == null || rowData.OrigDocIDs.Count == 0)
                {
                    rowData.OrigDocIDs = new List<string>();
                    Debug.Assert(_flexRep.DataSources != null);
                    foreach (var doc in _flexRep.DataSources.GetSources())
                    {
                        var ws = FlexProject.CurrentProject.GetDocumentByID(doc.ParentID);
                        if (ws is FlexDesigner dsg)
                        {
                            FlexProject.CurrentProject.LoadDesignerMetadata(dsg);
                        }
                        // FindInstance looks the occurrence up by OrigID without reference to ws.
                        // The ID of ws is added when the lookup succeeds right after that source's
                        // designer metadata has been loaded.
                        if (rowData.OrigID != null && SelfControler<BaseOccurrence>.FindInstance(rowData.OrigID) != null)
                        {
                            rowData.OrigDocIDs.Add(ws.ID);
                        }

                        // Runs after every data source, so each source's lookup happens after the
                        // documents used by the previous one have been closed.
                        FlexProject.CurrentProject.CloseAllUsedDocuments();

                    }
                }
                // Duplicate document IDs are collapsed first; for example ["A", "A", "B"] visits A
                // and then B. Empty IDs are skipped below.
                foreach (var orgID in rowData.OrigDocIDs.Distinct().ToArray())
                {
                    if (orgID != string.Empty)
                    {
                        var ws = SelfControler<FlexBaseOrganizer>.FindInstance(orgID) as FlexDesigner;
                        if (ws != null)
                        {
                            // Workdesk and workspace documents are only used when their licence
                            // checks pass; other designer types always go through.
                            if (!(ws is FlexWorkdesk) || Lamparna.Instance.IsWorkdeskAvailable())
                            {
                                if (!(ws is FlexWorkspace) || Lamparna.Instance.IsWorkspaceAvailable())
                                {
                                    //"report goto to source object" event is not documented -- unknown use case
                                    EventProvider.Instance.Invoke(NamedEvents.ReportGotoSourceObject, _flexRep, new object[] { ws });
                                    // When the designer's reader is not on, break leaves the whole
                                    // document loop, so the remaining document IDs are not tried
                                    // either.
                                    if (ws.ReaderStatus != DataReaderStatus.ReaderOn)
                                    {
                                        break;
                                    }
                                    // The designer's current selection is cleared so that only
                                    // this row's occurrences end up selected.
                                    ws.SelectSet.Clear();
                                    List<BaseOccurrence> occurrenceList = new List<BaseOccurrence>();
                                    BaseOccurrence item = SelfControler<BaseOccurrence>.FindInstance(rowData.OrigID);
                                    if (item != null && ws.IsOccRegistered(item))
                                    {
                                        EventProvider.Instance.Invoke(NamedEvents.GridToSourceBegin, this);
                                        // The occurrences to select depend on the case. For an
                                        // aggregated BOM report, every occurrence in the designer
                                        // with the same library ID and version is selected. For a
                                        // surface protection item, its parent bundles are
                                        // selected. For an accessory report on an attached part,
                                        // attached part EC or encapsulated occurrence, the path
                                        // through the master is taken. Otherwise the item itself
                                        // is selected.
                                        if (_flexRep.Reporter is AggregatedBOMReporter)
                                        {
                                            foreach (var newItem in ws.GetOccurrencesWithSameLibID(new GUIDVerClass(item.LibID, item.LibVersion)))
                                            {
                                                // FindInstance may return null here;
                                                // AddToDesignerSelectSet drops null entries through
                                                // its null-conditional check.
                                                occurrenceList.Add(SelfControler<BaseOccurrence>.FindInstance(newItem));
                                            }
                                        }
                                        else if (item is OccSurfaceProtectionBase)
                                        {
                                            foreach (var newItem in (item as OccSurfaceProtectionBase).GetParentBundles())
                                            {
                                                occurrenceList.Add(newItem as BaseOccurrence);
                                            }
                                        }
                                        else if (_flexRep.Reporter is AccessoryReporter)
                                        {
                                            if ((item is OccAttachedPart) || (item is OccAttachedPartEC)|| (item is BaseEncapsulatedOcc))
                                            {
                                                // The attached-part path ends the GridToSource
                                                // bracket and returns from the whole handler, so it
                                                // skips FitToSelectSet on ws and any remaining
                                                // document IDs.
                                                GoToSourceAttachedPart(item);
                                                EventProvider.Instance.Invoke(NamedEvents.GridToSourceEnd, this);
                                                return;
                                            }
                                            occurrenceList.Add(item);
                                        }
                                        else
                                        {
                                            occurrenceList.Add(item);
                                        }
                                        // Selection is filled before GridToSourceEnd is raised,
                                        // and the view is fitted afterwards.
                                        AddToDesignerSelectSet(ws, occurrenceList); //goto source END

                                        EventProvider.Instance.Invoke(NamedEvents.GridToSourceEnd, this);
                                        ws.FitToSelectSet();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        private void GoToSourceAttachedPart(BaseOccurrence targetOcc)
        {
            // Only accessory reports can resolve masters; any other reporter raises a development
            // assertion and the method does nothing more.
            if (!(_flexRep.Reporter is AccessoryReporter))
            {
                RedPillMod.Assert(false, "dev.user", "Called method (GoToSourceAttachedPart) is only supported in accessory report.", true, false);
                return;
            }
            OccAttachedPart attachedPart = targetOcc as OccAttachedPart;
            OccAttachedPartEC attachedPartEC = targetOcc as OccAttachedPartEC;
            BaseEncapsulatedOcc encapsulatedOcc = targetOcc as BaseEncapsulatedOcc;
            // Resolves every part entry of the report to its live occurrence by OrigID, drops the
            // ones not found, and passes the set to the reporter to choose the master.
            var rootInstancesInReport = _flexRep.Parts.Select(entry => SelfControler<BaseOccurrence>.FindInstance(entry.OrigID)).WhereNotNull().ToHashSet();

            var master = ((AccessoryReporter)_flexRep.Reporter).GetMasters(targetOcc,rootInstancesInReport);
            if (master == null)
            {
                // If the reporter finds no master, the occurrence's own MasterOccurrence is used,
                // taken from whichever cast succeeded. For example, an OccAttachedPartEC target
                // leaves attachedPart null, so attachedPartEC.MasterOccurrence is used.
                master = attachedPart?.MasterOccurrence ?? attachedPartEC?.MasterOccurrence ?? encapsulatedOcc?.MasterOccurrence;
            }
            if (master != null)
            {
                // Uses the first non-null of the three casts, which is the target occurrence
                // itself when it is one of those types.
                var attachedPartOrEC = (BaseOccurrence)attachedPart ?? attachedPartEC ?? encapsulatedOcc;
                ZoomToNonGraphicalAccessory(master, attachedPartOrEC);
            }
        }
        /// <summary>
        /// Zooms to the master occurrence and selects the accessory.
        /// </summary>
        /// <param name="master">The master occurrence.</param>
        /// <param name="accessory">The accessory occurrence.</param>
        private void ZoomToNonGraphicalAccessory(BaseOccurrence master, BaseOccurrence accessory)
        {
            // The accessory e.g. secondary or shield must be added to the selection set to recognize the focus object on zoom.
            if (master.ParentOrganizer is { } db)
            {
                // The master is selected alone and fitted into view. The selection is then
                // replaced by the accessory, so the view is framed on the master while the
                // accessory stays selected.
                db.SelectSet.Clear(true);
                db.SelectSet.Add(master);
                db.FitToSelectSet();
                db.SelectSet.Clear(true);
                db.SelectSet.Add(accessory);
            }
        }

        /// <summary>
        /// Adds to designer select set.
        /// </summary>
        /// <param name="designerDoc">The designer doc.</param>
        /// <param name="occurrences">The occurrences.</param>
        private void AddToDesignerSelectSet(FlexDesigner designerDoc, List<BaseOccurrence> occurrences)
        {
            // An occurrence is kept only when it is non-null and its own parent organizer reports
            // it as registered. The check does not go through designerDoc. Kept occurrences are
            // made visible and then added to the designer selection in one call.
            List<BaseOccurrence> registered = new List<BaseOccurrence>();
            foreach (BaseOccurrence occ in occurrences)
            {
                if (occ?.GetParentOrganizer()?.IsOccRegistered(occ) == true)
                {
                    occ.SetVisibility(true, null);
                    registered.Add(occ);
                }
            }
            designerDoc.SelectSet.Add(registered);
        }

        /// <summary>
        /// Handles the TextChanged event of the txtReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void nvgProps_ContentChanged(object sender, EventArgs e)
        {
            // Property edits only mark the control Modified; ValidateContent writes them into the
            // report later.
            Modified = true;
        }

        /// <summary>
        /// Handles the TextChanged event of the txtReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void nvgGenInfo_ContentChanged(object sender, EventArgs e)
        {
            // General info edits only mark the control Modified; ValidateContent copies creator,
            // last modifier, description and revision text into the report.
            Modified = true;
        }

        /// <summary>
        /// Handles the Click event of the btnSelectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // The context menu button and the Ctrl+A action share SelectAll.
            SelectAll();
        }

        /// <summary>
        /// Handles the Execute event of the acSelectAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void acSelectAll_Execute(object sender, EventArgs e)
        {
            // Bound to the global Ctrl+A shortcut set up in InitializeComponent.
            SelectAll();
        }

        /// <summary>
        /// Handles the Execute event of the acCopy2Clipboard control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void acCopy2Clipboard_Execute(object sender, EventArgs e)
        {
            // Bound to the global Ctrl+C shortcut set up in InitializeComponent.
            CopySelection();
        }
        
        /// <summary>
        /// Handles the Execute event of the acUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void acUpdate_Execute(object sender, EventArgs e)
        {
            // The update only runs when the user confirms with OK; Cancel leaves the report
            // unchanged.
            if (FlexMessageBox.Warning(FlexMessageBox.Buttons.OKCancel, "Report", "msgWantYouUpdateReport", false) == DialogResult.OK)
            {
                UpdateReport();
            }
        }

        /// <summary>
        /// Handles the Execute event of the acExportReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void acExportReport_Execute(object sender, EventArgs e)
        {
            // The dialog starts from the folder and filter index remembered in StudioSettings, and
            // both are saved back after the user confirms.
            SaveFileDialog sfd = new SaveFileDialog()
            {
                Filter = LRS.Instance["Report_ExpFilter", "Report_ExpFilter"],
                FilterIndex = StudioSettings.Instance.ReportExport_FilterIndex,
                FileName = _flexRep.Name,
                AddExtension = true,
                InitialDirectory = StudioSettings.Instance.ReportExport_Path,
                CheckPathExists = true,
            };

            try
            {
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    StudioSettings.Instance.ReportExport_Path = FlexIOBase.GetParentPath(sfd.FileName);
                    StudioSettings.Instance.ReportExport_FilterIndex = sfd.FilterIndex;
                    Log.StartTaskGroup("Begin report export");
                    // FilterIndex is 1-based. Index 1 writes tab-separated text, 2 writes XLSX, 3
                    // exports XML through the report's template, and 4 writes semicolon-separated
                    // text. Any other index writes semicolon text with the second argument set to
                    // true.
                    switch (sfd.FilterIndex)
                    {
                        case 1:
                            flxReportGrid.ExportGridContentToTXT(sfd.FileName, false, "\t",0, StudioSettings.Instance.ExportReportHeaders);
                            break;
                        case 2:
                            if(StudioSettings.Instance.ExportReportHeaders == true)
                            {
                                // With headers on, fixed rows are set to 0 so the header row is
                                // written as data. The next line, or the catch below when the
                                // export fails, restores one fixed row, which assumes the grid
                                // uses exactly one.
                                flxReportGrid.Rows.Fixed = 0;
                            }
                            flxReportGrid.ExportGridDataToXLSX(sfd.FileName, true, 0, StudioSettings.Instance.ExportReportHeaders, _flexRep.Name);
                            flxReportGrid.Rows.Fixed = 1;
                            break;
                        case 3:
                            _flexRep.ExportReportDataToXMLWithTemplate(sfd.FileName);
                            break;
                        case 4:
                            flxReportGrid.ExportGridContentToTXT(sfd.FileName, false, ";", 0, StudioSettings.Instance.ExportReportHeaders);
                            break;
                        default:
                            flxReportGrid.ExportGridContentToTXT(sfd.FileName, true, ";", 0, StudioSettings.Instance.ExportReportHeaders);
                            break;
                    }
                        
                    // The success message names the file, and the log task group opened above is
                    // then closed.
                    FlexMessageBox.Info("Commands", "ioExportSucceeded", sfd.FileName);
                    Log.EndTaskGroup();

                }
            }
            catch (Exception ex)
            {
                flxReportGrid.Rows.Fixed = 1;
                FlexMessageBox.ShowText(FlexMessageBox.Type.Error,LRS.Instance["Studio","errExportReport","errExportReport"]);
                Log.WriteException(ex, true);
                // The task group of the failed export is ended here.
                Log.EndTaskGroup();
            }
            // Reached both after Cancel and after a failed export, since the catch does not
            // rethrow.
            sfd.Dispose();
        }

        /// <summary>
        /// Handles the Execute event of the acConfigReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void acConfigReport_Execute(object sender, EventArgs e)
        {
            // Same path as a right click on the column header.
            ConfigReport();
        }

        /// <summary>
        /// A re-sort counts as an edit, so changing the sort order marks the report Modified.
        /// </summary>
        void Binder_AfterGridSorted(object sender)
        {
            Modified = true;
        }

        private void copyToClipbrdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Context menu twin of the Ctrl+C action.
            CopySelection();
        }

        protected override void OnSettingsChanged(object sender, EPEventArg e)
        {
            base.OnSettingsChanged(sender, e);
            // Settings commits are ignored while the parent document is not active.
            if (!_parentDocActive)
            {
                return;
            }

            // Acts only on a commit sent by StudioSettings whose current document is report
            // settings. It then switches to the new translation dictionary and rebuilds the grid
            // with translation on.
            if (e.Result == FlexEventResult.EventOnCommitChanges && sender is StudioSettings stgs)
            {
                if (stgs.ActualDocument is ReportSettings rsettings)
                {
                    this._transDictSettings = rsettings.TranslationDictionary;
                    this._translate = true;
                    this.CreateReportInGrid();
                    this._translate = false;
                    // CreateReportInGrid made a new binder, so the default sort is applied on it
                    // again.
                    binder.ExecuteDefaultSort();
                }
            }
        }

        private void flxReportGrid_HeaderRightClick(object sender, EventArgs e)
        {
            // Right-clicking a column header opens the report configuration editor.
            ConfigReport();
        }

        private void flxReportGrid_SelChange(object sender, EventArgs e)
        {
            // Go-to-source is enabled only when exactly one data row is selected. For example,
            // selecting rows 2 and 3 gives a count of 2 and disables it, and selecting only the
            // header row 0 fails the RowSel > 0 test.
            if (flxReportGrid.Rows.Count > flxReportGrid.RowSel && flxReportGrid.RowSel > 0 && flxReportGrid.GetSelectedRows().Count() == 1)
            {

                var curRow = flxReportGrid.Rows[flxReportGrid.RowSel].UserData as RowData<BaseReportEntry>;
                if (curRow == null || curRow.Data is ReSum)
                {
                    UpdateContextMenu(false);
                    return;
                }
                else
                {
                    // A plain report row enables the command only when it carries an entry.
                    UpdateContextMenu(curRow.Data != null);
                    return;
                }


            }
            UpdateContextMenu(false);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Creates the report in grid.
        /// </summary>
        public void CreateReportInGrid()
        {
            // The previous binder is unhooked and disposed before a new one is created from the
            // reporter's formatter.
            if (null != binder)
            {
                binder.AfterGridSorted -= Binder_AfterGridSorted;
                binder.Dispose();
            }

            binder = ReportBinder.CreateBinder(_flexRep.Reporter.Formater);
            
            // Translation runs only when _translate is set. With the dictionary enabled, the
            // dictionary file is loaded and the variant whose shortcut matches is looked up; if
            // several match, the last one wins.
            if (_translate)
            {
                UserTranslation.LangVariant variant = null;
                if (_transDictSettings.Enabled)
                {
                    Singleton<UserTranslation>.Instance.Load(StudioSettings.Instance.TranslationDictionaryPath);
                    foreach (UserTranslation.LangVariant loadedVariant in Singleton<UserTranslation>.Instance.LoadedLanguageVariants)
                    {
                        if (loadedVariant.Shortcut == _transDictSettings.LanguageShortCut)
                        {
                            variant = loadedVariant;
                        }
                    }
                }

                // Three cases follow. Enabled with a variant found: the content of four columns
                // and the column headers are translated. Disabled: the same columns get null and
                // the headers are reset. Enabled with no matching variant: nothing is changed.
                if (!_transDictSettings.Enabled || variant != null)
                {
                    if (_transDictSettings.Enabled)
                    {
                        _flexRep.Reporter.Formater.TranslateColumnContent("OccType", variant);
                        _flexRep.Reporter.Formater.TranslateColumnContent("CoatingMaterial", variant);
                        _flexRep.Reporter.Formater.TranslateColumnContent("CoatingMaterialFrom", variant);
                        _flexRep.Reporter.Formater.TranslateColumnContent("CoatingMaterialTo", variant);
                        _flexRep.Reporter.Formater.TranslateReportColumns(_transDictSettings.LanguageShortCut);
                    }
                    else
                    {
                        _flexRep.Reporter.Formater.TranslateColumnContent("OccType",null);
                        _flexRep.Reporter.Formater.TranslateColumnContent("CoatingMaterial", null);
                        _flexRep.Reporter.Formater.TranslateColumnContent("CoatingMaterialFrom", null);
                        _flexRep.Reporter.Formater.TranslateColumnContent("CoatingMaterialTo", null);
                        _flexRep.Reporter.Formater.TranslateReportColumns();
                    }
                }
            }

            // The translation is applied to the formatter before the grid is attached to the
            // binder.
            binder.Grid = flxReportGrid;
            binder.AfterGridSorted += Binder_AfterGridSorted;
        }

        /// <summary>
        /// Configs the report.
        /// </summary>
        private void ConfigReport()
        {
            // The configuration editor comes from the formatter, and the grid is only touched
            // after OK.
            var editor = _flexRep.Reporter.Formater.CreateEditor();
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // When the editor left the formatter needing a refresh, the full report update
                // runs first and the flag is cleared afterwards.
                if (_flexRep.Reporter.Formater.ReportUpdateRequired)
                {
                    UpdateReport();
                    _flexRep.Reporter.Formater.ReportUpdateRequired = false;
                }
                // The formatter re-sorts by its current sort type before the grid is rebuilt. The
                // rebuild runs with _translate false, so no translation step happens here.
                _flexRep.Reporter.Formater.Sort( _flexRep.Reporter.Formater.SortType);
                CreateReportInGrid();
                Modified = true;
            }
            // The editor is disposed whether the dialog returned OK or not.
            editor.Dispose();
        }

        /// <summary>
        /// Updates the report.
        /// </summary>
        private void UpdateReport()
        {
            ProgressForm progressForm = new ProgressForm();
            // UpdateReportProgress runs under a progress form owned by the parent form, and any
            // exception thrown while disposing that form is swallowed.
            progressForm.Run(LRS.Instance["Report", "ReportUpdate", "ReportUpdate"], UpdateReportProgress, this.ParentForm);
            try
            {
                progressForm.Dispose();
            }
            catch(Exception) { }
        }

        private object UpdateReportProgress(object[] objs)
        {
            // When the report's own update returns false, the method returns at once: the grid,
            // the sources panel and the Modified flag stay as they were.
            if (!_flexRep.UpdateReport())
            {
                return null;
            }
            
            // The rebuild runs with translation on, and the default sort is applied to the new
            // binder.
            this._translate = true;
            this.CreateReportInGrid();
            this._translate = false;
            binder.ExecuteDefaultSort();
            // The sources panel exists only after GetSideBarItems; when it does, it is
            // reinitialised and refreshed to match the updated report.
            if (_nvgSrcs != null)
            {
                _nvgSrcs.InitiateContent();
                _nvgSrcs.UpdateContent();
            }

            // A successful update always marks the control Modified. The return value is always
            // null.
            Modified = true;
            return null;
        }

        /// <summary>
        /// Selects all rows in grid.
        /// </summary>
        private void SelectAll()
        {
            // Row 0 is the header, so selection spans rows 1 to Count-1 across every column. For
            // example, with 5 rows and 3 columns it selects rows 1 to 4 and columns 0 to 2; a grid
            // holding only the header selects nothing.
            if (flxReportGrid.Rows.Count > 1)
            {
                flxReportGrid.Select(1, 0, flxReportGrid.Rows.Count - 1, flxReportGrid.Cols.Count - 1, false);
            }
        }

        /// <summary>
        /// Copy selection to clipboard.
        /// </summary>
        private void CopySelection()
        {
            flxReportGrid.CopySelectionToClipboard(true);
        }

        /// <summary>
        /// Update context menu.
        /// </summary>
        /// <param name="enable">Is enabled</param>
        private void UpdateContextMenu(bool enable)
        {
            // The context menu button's visibility and the action's enabled state always take the
            // same value.
            btnGotoSource.Visible = acGotoSource.Enabled = enable;
        }

        /// <summary>
        /// HARP-18813
        /// Sets the generated preview.
        /// </summary>
        internal void SetGeneratedPreview()
        {
            // Copies the report's current preview into the properties navigator, which must
            // already have been created by GetSideBarItems.
            _nvgProps.Preview = _flexRep.CommonProps.Preview;
        }

        private void acExternallyReport_Execute(object sender, EventArgs e)
        {
            // The dialog starts in the folder remembered for external reporting, and that folder
            // is updated after OK.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = LRS.Instance["ALLFilter", "ALLFilter"];
            sfd.FileName = _flexRep.Name;
            sfd.InitialDirectory = StudioSettings.Instance.Report_Externally_last_path;
            sfd.AddExtension = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                StudioSettings.Instance.Report_Externally_last_path =
                    FlexIOBase.GetParentPath(sfd.FileName);
                StringPair programToRun = new StringPair(string.Empty, string.Empty);
                // Chooses the external program pair configured for this reporter's type. The first
                // matching case wins, and a reporter matching no case keeps the empty pair. The
                // pair's K and V are passed to the report's external export.
                switch (_flexRep.Reporter)
                {
                    case AccessoryReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyAccessory;
                        break;
                    case AggregatedBOMReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyAggregatedBom;
                        break;
                    case FlatBOMReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyFlatBom;
                        break;
                    case CableReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyCables;
                        break;
                    case ConnectorReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyConnector;
                        break;
                    case SpecialComponentsReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallySpecialComponent;
                        break;
                    case SurfaceProtectionReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallySurfProt;
                        break;
                    case WireListReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyWireList;
                        break;
                    case CableUnitsReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyCableUnit;
                        break;
                    case HarnessesReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyWireHarness;
                        break;
                    case AssemblyReporter _:
                        programToRun = StudioSettings.Instance.ReportExternallyAssembly;
                        break;
                }
                _flexRep.ExportReportDataToExternalProcessing(sfd.FileName, programToRun.K,
                    programToRun.V);
            }
            sfd.Dispose();
        }

        #region cm generovane

        #region loader desinated part
        #region Component Designer generated code 

        ///<summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlReport));
            this.alpBaseLC.Parent = this;
            this.acUpdate = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acExportReport = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acReportExternally = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acConfigReport = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acSelectAll = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acCopy2Clipboard = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.acGotoSource = new QUADATO.Harness.Common.Actions.Action(this.components);
            this.cmReportGrid = new DevComponents.DotNetBar.ButtonItem();
            this.cmToClipbrdToolStripMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.btnSelectAll = new DevComponents.DotNetBar.ButtonItem();
            this.btnGotoSource = new DevComponents.DotNetBar.ButtonItem();
            this.flxReportGrid = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxReportGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this._toolTipInfo, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            // 
            // alpBaseLC
            // 
            this.alpBaseLC.Actions.Add(this.acUpdate);
            this.alpBaseLC.Actions.Add(this.acExportReport);
            this.alpBaseLC.Actions.Add(this.acReportExternally);
            this.alpBaseLC.Actions.Add(this.acConfigReport);
            this.alpBaseLC.Actions.Add(this.acSelectAll);
            this.alpBaseLC.Actions.Add(this.acCopy2Clipboard);
            this.alpBaseLC.Actions.Add(this.acGotoSource);
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "CtrlReport";
            // 
            // acCmdRecord
            // 
            this.acCmdRecord.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdRecord, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            // 
            // acCmdPlay
            // 
            this.acCmdPlay.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlay, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            // 
            // acCmdPlayOne
            // 
            this.acCmdPlayOne.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdPlayOne, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            // 
            // acCmdStop
            // 
            this.acCmdStop.CParent = this.components;
            this.langRes1.SetLRSable(this.acCmdStop, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            // 
            // acUpdate
            // 
            this.acUpdate.CParent = this.components;
            this.acUpdate.Enabled = false;
            this.acUpdate.HelpTopic = "PROJ_Update_Batch_NLB_REP.htm";
            this.langRes1.SetLRSable(this.acUpdate, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.acUpdate.Name = "acUpdate";
            this.acUpdate.Text = "Update";
            this.acUpdate.ToolTipText = "Update Report";
            this.acUpdate.Execute += new System.EventHandler(this.acUpdate_Execute);
            // 
            // acExportReport
            // 
            this.acExportReport.CParent = this.components;
            this.langRes1.SetLRSable(this.acExportReport, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.acExportReport.Name = "acExportReport";
            this.acExportReport.Text = "Export";
            this.acExportReport.ToolTipText = "Export Report";
            this.acExportReport.Execute += new System.EventHandler(this.acExportReport_Execute);
            // 
            // acConfigReport
            // 
            this.acConfigReport.CParent = this.components;
            this.acConfigReport.HelpTopic = "REP_Report_Settings.htm";
            this.langRes1.SetLRSable(this.acConfigReport, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.acConfigReport.Name = "acConfigReport";
            this.acConfigReport.Text = "Config report";
            this.acConfigReport.ToolTipText = "Configurate report settings";
            this.acConfigReport.Execute += new System.EventHandler(this.acConfigReport_Execute);
            // 
            // acSelectAll
            // 
            this.acSelectAll.CParent = this.components;
            this.acSelectAll.GlobalShortCut = true;
            this.acSelectAll.HelpTopic = "Commands_Report.htm";
            this.langRes1.SetLRSable(this.acSelectAll, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.acSelectAll.Name = "acSelectAll";
            this.acSelectAll.ShortCut = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.acSelectAll.Text = "Selects all";
            this.acSelectAll.ToolTipText = "Select all rows";
            this.acSelectAll.Execute += new System.EventHandler(this.acSelectAll_Execute);
            // 
            // acCopy2Clipboard
            // 
            this.acCopy2Clipboard.CParent = this.components;
            this.acCopy2Clipboard.GlobalShortCut = true;
            this.acCopy2Clipboard.HelpTopic = "Commands_Report.htm";
            this.langRes1.SetLRSable(this.acCopy2Clipboard, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.acCopy2Clipboard.Name = "acCopy2Clipboard";
            this.acCopy2Clipboard.ShortCut = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.acCopy2Clipboard.Text = "Copy to clipbboard";
            this.acCopy2Clipboard.ToolTipText = "Copy to clipboard";
            this.acCopy2Clipboard.Execute += new System.EventHandler(this.acCopy2Clipboard_Execute);
            // 
            // acGotoSource
            // 
            this.acGotoSource.CParent = this.components;
            this.langRes1.SetLRSable(this.acGotoSource, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRS);
            this.acGotoSource.Name = "acGotoSource";
            this.acGotoSource.Execute += new System.EventHandler(this.btnGotoSource_Click);
            // 
            // cmReportGrid
            // 
            this.alpBaseLC.SetAction(this.cmReportGrid, null);
            this.cmReportGrid.AutoExpandOnClick = true;
            this.langRes1.SetLRSable(this.cmReportGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.cmReportGrid.Name = "cmReportGrid";
            this.cmReportGrid.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmToClipbrdToolStripMenuItem,
            this.btnSelectAll,
            this.btnGotoSource});
            this.cmReportGrid.Tag = "!nolrs";
            this.cmReportGrid.Text = "cmReportGrid";
            // 
            // cmToClipbrdToolStripMenuItem
            // 
            this.alpBaseLC.SetAction(this.cmToClipbrdToolStripMenuItem, null);
            this.cmToClipbrdToolStripMenuItem.Image = global::QUADATO.Harness.Report.Properties.Resources._16_CopyDoc;
            this.langRes1.SetLRSable(this.cmToClipbrdToolStripMenuItem, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.cmToClipbrdToolStripMenuItem.Name = "cmToClipbrdToolStripMenuItem";
            this.cmToClipbrdToolStripMenuItem.Text = "copyToClipbrdToolStripMenuItem";
            this.cmToClipbrdToolStripMenuItem.Click += new System.EventHandler(this.copyToClipbrdToolStripMenuItem_Click);
            // 
            // btnSelectAll
            // 
            this.alpBaseLC.SetAction(this.btnSelectAll, null);
            this.btnSelectAll.Image = global::QUADATO.Harness.Report.Properties.Resources._16_SelectAll;
            this.langRes1.SetLRSable(this.btnSelectAll, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Text = "btnSelectAll";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnGotoSource
            // 
            this.alpBaseLC.SetAction(this.btnGotoSource, null);
            this.btnGotoSource.Image = global::QUADATO.Harness.Report.Properties.Resources._16_goto_to_source_object;
            this.langRes1.SetLRSable(this.btnGotoSource, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.btnGotoSource.Name = "btnGotoSource";
            this.btnGotoSource.Tag = "@GotoSource";
            this.btnGotoSource.Text = "GotoSource";
            this.btnGotoSource.Click += new System.EventHandler(this.btnGotoSource_Click);
            // 
            // flxReportGrid
            // 
            this.flxReportGrid.AllowDeselect = true;
            this.flxReportGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxReportGrid.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flxReportGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.flxReportGrid.ColumnInfo = "10,1,0,0,0,85,Columns:";
            this.contextMenuBar1.SetContextMenuEx(this.flxReportGrid, this.cmReportGrid);
            this.flxReportGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flxReportGrid.ExtendLastCol = true;
            this.flxReportGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxReportGrid.IsControlInvalid = false;
            this.flxReportGrid.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.flxReportGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.flxReportGrid.Name = "flxReportGrid";
            this.flxReportGrid.Rows.DefaultSize = 17;
            this.flxReportGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxReportGrid.Size = new System.Drawing.Size(481, 316);
            this.flxReportGrid.StyleInfo = resources.GetString("flxReportGrid.StyleInfo");
            this.flxReportGrid.TabIndex = 1;
            this.flxReportGrid.HeaderRightClick += new System.EventHandler(this.flxReportGrid_HeaderRightClick);
            this.flxReportGrid.SelChange += new System.EventHandler(this.flxReportGrid_SelChange);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cmReportGrid});
            this.contextMenuBar1.Location = new System.Drawing.Point(32, 48);
            this.langRes1.SetLRSable(this.contextMenuBar1, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(188, 25);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabIndex = 3;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Tag = "";
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // acReportExternally
            // 
            this.acReportExternally.CParent = this.components;
            this.langRes1.SetLRSable(this.acReportExternally, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.acReportExternally.Name = "acReportExternally";
            this.acReportExternally.Text = "Report externally";
            this.acReportExternally.ToolTipText = "Report externally";
            this.acReportExternally.Execute += new System.EventHandler(this.acExternallyReport_Execute);
            // 
            // CtrlReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.flxReportGrid);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.UseLRS);
            this.Name = "CtrlReport";
            this.Size = new System.Drawing.Size(481, 316);
            ((System.ComponentModel.ISupportInitialize)(this.alpBaseLC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxReportGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Designer variables

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Internal rather than private. It starts disabled in InitializeComponent and is handed to
        /// NvgSources in GetSideBarItems.
        /// </summary>
        internal QUADATO.Harness.Common.Actions.Action acUpdate;
        private QUADATO.Harness.Common.Actions.Action acExportReport;
        private QUADATO.Harness.Common.Actions.Action acReportExternally;
        private QUADATO.Harness.Common.Actions.Action acConfigReport;
        /// <summary>
        /// Fills the control, uses list-box style row selection and has one fixed header row, which
        /// the row index checks in this class rely on.
        /// </summary>
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxReportGrid;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem cmReportGrid;
        private ButtonItem cmToClipbrdToolStripMenuItem;
        private ButtonItem btnSelectAll;
        private QUADATO.Harness.Common.Actions.Action acSelectAll;
        private QUADATO.Harness.Common.Actions.Action acCopy2Clipboard;
        /// <summary>
        /// Shares btnGotoSource_Click with acGotoSource; UpdateContextMenu sets its visibility
        /// together with the action's enabled state.
        /// </summary>
        private ButtonItem btnGotoSource;
        private QUADATO.Harness.Common.Actions.Action acGotoSource;
        #endregion
            
        #endregion

        #endregion

        #endregion
    }
}
