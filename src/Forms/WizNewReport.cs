/*
 * Runs a multi-page wizard that collects what a new report needs: a file name, an optional
 * template, a reporter type, the harnesses and cable units to report on, and an electrical
 * configuration. A constructor fills two dictionaries of harness and cable-unit descriptors for
 * one variant, and SetControls turns them into two check grids, one per arrange type, with each
 * row's UserData holding the dictionary key. The page-changing handler validates the name and
 * skips pages depending on template and reporter choice. The Finish handler copies the grid check
 * marks back into the items' Use flags and records the chosen configuration. After that, the
 * caller reads the results through the public properties and GetReportSource. A shared _killEvent
 * flag stops handlers that change check states from re-entering each other.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.IO;

using DevComponents.DotNetBar.Controls;

using QUADATO.Harness;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.IO;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.Forms;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Core.Serialization.Managers;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.AppCore;
using QUADATO.Harness.Core;
#endregion

namespace QUADATO.Harness.Report.Forms
{
	/// <summary>
	/// Callers should read the results only after the dialog returns OK. The Finish handler is what
	/// writes the grid checks into the Use flags and sets SelectedElConfigID, so reading earlier
	/// gives the values the constructor loaded.
	/// </summary>
	public class WizNewReport : FlexForm
	{
		/// <summary>
		/// Resolves to the four-argument designer overload with all nulls. With no project, no
		/// descriptors are loaded and _filesys stays null. Because the variant is null, the form
		/// also counts as opened directly from a designer.
		/// </summary>
		protected WizNewReport() : this(string.Empty, null, null, null)			
		{ }


		/// <summary>
		/// Used when sources are being added to an existing report. Any harness or cable unit
		/// already listed in usedSources as a Main source is left out. project must not be null
		/// because its Location is read at once, and usedSources must not be null whenever either
		/// flag is true.
		/// </summary>
		public WizNewReport(string reportName, FlexProject project, FlexVariant variant, List<ReportSource> usedSources, bool harness, bool cableunits)
		{
            InitializeComponent();
			this._project = project;
			this._variant = variant;
			this._designer = null;
			this._filesys = FlexIOBase.GetFileSystem(project.Location);
			this._name = reportName;
			this._harnesses = new Dictionary<string, WHarness>();
			this._cableUnits = new Dictionary<string, WCableUnit>();

            if (harness)
            {
                // The designer was set to null just above, so every descriptor goes through the
                // exclusion check.
                foreach (var whs in this._project.GetHarnessesDescriptors(this._variant))
                {
                    if (this._designer == null)
                    {
                        bool alreadyUsed = false;
                        // Only Main sources exclude an item, matched by dictionary key against
                        // ReportedObjectID. An item used only as a Supplementary source is still
                        // offered.
                        foreach (ReportSource rs in usedSources)
                            if (rs.SourceType == DerivationSourceDataType.Main && rs.ReportedObjectID == whs.Key)
                            {
                                alreadyUsed = true;
                                break;
                            }
                        if (!alreadyUsed)
                            this._harnesses.Add(whs.Key, whs.Value);
                        alreadyUsed = false;
                        continue;
                    }
                }
            }

            if (cableunits) 
            {
                foreach (var wcu in this._project.GetCableUnitsDescriptors(this._variant))
                {
                    if (this._designer == null)
                    {
                        bool alreadyUsed = false;
                        foreach (ReportSource rs in usedSources)
                            if (rs.SourceType == DerivationSourceDataType.Main && rs.ReportedObjectID == wcu.Key)
                            {
                                alreadyUsed = true;
                                break;
                            }
                        // Cable units also have to pass IsValid. Harnesses above are not filtered
                        // by validity.
                        if (!alreadyUsed && wcu.Value.IsValid)
                            this._cableUnits.Add(wcu.Key, wcu.Value);
                        alreadyUsed = false;
                        continue;
                    }
                }
            }

            this.SetControls();
			ControlUtils.SetWizardTo2007(this.wizReport);
			flxHarnessWSP.Load2007Style();
			flxHarnessDSK.Load2007Style();

            // Read by OnCreateControl, which runs after construction. It jumps straight to the
            // harness page, where only Finish is enabled, so this mode is a single-page dialog.
            this._goToWzpHarnessOnCreate = true;
            wzpHarness.BackButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            wzpHarness.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            wzpHarness.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
		}


		/// <summary>
		/// A null variant marks a direct call from a designer. The variant is then taken as the
		/// first one the project returns for that designer, and the designer's current electrical
		/// configuration is kept as the selection. If the designer is also null, the variant stays
		/// null.
		/// </summary>
		public WizNewReport(string reportName, FlexProject project, FlexVariant variant, FlexDesigner designer)
		{
			this.InitializeComponent();
			this._project = project;
			this._variant = variant;
			this._designer = designer;
            if (variant == null)
            {
                this._directCallFromDesigner = true;
                if (this._designer != null)
                {
                    this._selectedElConfigId = this._designer.CurrentElConfigurationID;
                    this._designer = designer;
                    this._variant = this._project.GetVariants(this._designer)[0];    
                }
            }

            // Without a project, _filesys stays null, and txtName_TextChanged passes that null to
            // IsValidFileName.
            if (project != null)
                this._filesys = FlexIOBase.GetFileSystem(project.Location);
			this._name = reportName;
			this._harnesses = new Dictionary<string, WHarness>();
			this._cableUnits = new Dictionary<string, WCableUnit>();

            if (this._project != null)
            {
                foreach (var whs in this._project.GetHarnessesDescriptors(this._variant))
                {
                    // With a designer, only items whose DesignerID equals the designer's ID are
                    // listed. Without one, every harness of the variant is listed.
                    if (this._designer == null)
                        this._harnesses.Add(whs.Key, whs.Value);
                    else
                        if (whs.Value.DesignerID == this._designer.ID)
                            this._harnesses.Add(whs.Key, whs.Value);
                    continue;
                }

			    foreach (var wcu in this._project.GetCableUnitsDescriptors(this._variant))
			    {
				    // The IsValid filter applies only when no designer is given. Cable units
				    // matched by designer ID are added even if invalid.
				    if (this._designer == null)
				    {
                        if(wcu.Value.IsValid)
                            this._cableUnits.Add(wcu.Key, wcu.Value);
				    }
				    else
                        if (wcu.Value.DesignerID == this._designer.ID)
                            this._cableUnits.Add(wcu.Key, wcu.Value);
                    continue;
			    }
            }

            this.SetControls();
			ControlUtils.SetWizardTo2007(this.wizReport);
			flxHarnessWSP.Load2007Style();
			flxHarnessDSK.Load2007Style();
		}


        #region Manipulation Properties

        /// <summary>
        /// Updated only when the file chooser points at an existing file. If the user switches back
        /// to an empty nailboard, it keeps the last valid path.
        /// </summary>
        public string TemplatePath { get { return this._templatePath; } }

		/// <summary>
		/// Read live from the text box, so it may differ from the name passed to the constructor.
		/// </summary>
		public string ReportName { get { return this.txtName.Text; } }


		public FlexVariant Variant
		{
			get { return this._variant; }
		}


		public Dictionary<string, WHarness> Harnesses
		{
			get { return this._harnesses; }
		}


		public Dictionary<string, WCableUnit> CableUnits
		{
			get { return this._cableUnits; }
		}


		/// <summary>
		/// In template mode, every read opens the template file, reads all its data, takes the
		/// reporter's runtime type and disposes the template. Otherwise the list box Tag maps the
		/// selected list index to a type. Several handlers read this property more than once per
		/// call.
		/// </summary>
		public Type Reporter
		{
			get 
            {
                if (this.rdbByTemplate.Checked)
                {
                    FlexReportTemplate template = new FlexReportTemplate(this.fchTemplate.Path, this._project);
                    template.Read(DataReaderRequest.AllData);
                    Type result =  template.Reporter.GetType();
                    template.Dispose();
                    return result;
                }
                else
                    return ((Dictionary<int, Type>)this.lbReportType.Tag)[this.lbReportType.SelectedIndex]; 
            }
		}

        public string SelectedElConfigID { get { return this._selectedElConfigId; } }


		public bool OpenPromptly { get { return this.chkOpen.Checked; } }


        /// <summary>
        /// For a HarnessesReporter, the harness dictionary is reloaded from the project with every
        /// harness of the variant, and all of them become sources whatever their Use flag. The same
        /// applies to cable units for a CableUnitsReporter, keeping only valid ones. For other
        /// reporters, only items with Use set count.
        /// </summary>
        public List<ReportSource> GetReportSource()
        {
			if (this.Reporter == typeof(HarnessesReporter))
			{
				this._harnesses = new Dictionary<string, WHarness>();
				foreach (var whs in this._project.GetHarnessesDescriptors(this._variant))
					this._harnesses.Add(whs.Key, whs.Value);
			}

			if (this.Reporter == typeof(CableUnitsReporter))
			{
				this._cableUnits = new Dictionary<string, WCableUnit>();
				foreach (var wcu in this._project.GetCableUnitsDescriptors(this._variant))
					if (wcu.Value.IsValid)
						this._cableUnits.Add(wcu.Key, wcu.Value);
			}

            List<ReportSource> lst = new List<ReportSource>();
            // An item with an ID becomes a Main source with its designer as Supplementary and
            // carries the selected configuration. An item with no ID but a designer ID adds only
            // the designer as a Supplementary source. An item with neither is skipped.
            foreach (var obj in this._harnesses.Values)
            {
                if(obj.Use || this.Reporter == typeof(HarnessesReporter))
                    if (obj.HarnessID != null)
                        lst.Add(new ReportSource(obj.HarnessID, obj.HarnessName, DerivationSourceDataType.Main, obj.DesignerID, obj.DesignerName, DerivationSourceDataType.Supplementary, this.SelectedElConfigID));
                    else if (obj.DesignerID != null)
                        lst.Add(new ReportSource(obj.DesignerID, obj.DesignerName, DerivationSourceDataType.Supplementary));
            }
			// Both loops run for every reporter type. For a HarnessesReporter, cable units still
			// appear here only if their Use flag survived, and the Finish handler clears it for
			// that reporter.
			foreach (var obj in this._cableUnits.Values)
            {
                if(obj.Use || this.Reporter == typeof(CableUnitsReporter))
                    if (obj.CableUnitID != null)
                        lst.Add(new ReportSource(obj.CableUnitID, obj.CableUnitName, DerivationSourceDataType.Main, obj.DesignerID, obj.DesignerName, DerivationSourceDataType.Supplementary, this.SelectedElConfigID));
                    else if (obj.DesignerID != null)
                        lst.Add(new ReportSource(obj.DesignerID, obj.DesignerName, DerivationSourceDataType.Supplementary));
            }

            return lst;
        }


		#endregion

		#region Manipulation methods

		/// <summary>
		/// Builds the path as the project location joined with the typed name plus ".hxr". It fails
		/// with an error box if that file exists or if FileManager cannot create an access marker
		/// for it. Nothing is created here.
		/// </summary>
		private bool TestFileCreation()
		{
			string reportName = this.txtName.Text;

			// Is the file already existing?
			string filename = FlexIOBase.BuildPath(this._project.Location, reportName + ".hxr");
			if (FlexIOBase.FileExists(filename) == true)
			{
				FlexMessageBox.Error("Studio", "ErrReportFileExists", reportName);
				return false;
			}
			if (FileManager.CanCreateAccessMarkerFile(filename) == false)
			{
				FlexMessageBox.Error("Studio","ErrReportCannotCreateFile", reportName);
				return false;
			}

			return true;
		}


		/// <summary>
		/// Must run after the dictionaries are filled, because it builds the grid rows from them.
		/// Both constructors call it once, and it is not meant to be called again because it
		/// appends list box items and grid rows.
		/// </summary>
		private void SetControls()
		{
            this.fchTemplate.CheckFileExists = true;
            this.fchTemplate.CheckPathExists = true;
            this.fchTemplate.InitialPath = StudioSettings.Instance.DefaultTemplatePath;
            this.fchTemplate.Filter = Singleton<LRS>.Instance["HXRT_Filter", "HXRT_Filter"];
            
			// Next stays disabled until txtName_TextChanged sees a valid name. Setting the text on
			// the next line raises that handler.
			this.wzpName.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
            this.txtName.Text = this._name;

            this.rdbWorkspace.Enabled = QUADATO.Harness.Core.Lampy.Lamparna.Instance.IsWorkspaceAvailable();
            this.rdbWorkdesk.Enabled = QUADATO.Harness.Core.Lampy.Lamparna.Instance.IsWorkdeskAvailable();
            // When called directly from a designer, the grid shown is fixed by the designer type
            // further down, so the switch is hidden.
            this.rdbWorkspace.Visible = this.rdbWorkdesk.Visible = !this._directCallFromDesigner;

			// Loads the full variant first so its name and ElConfigurations are available below.
			if ((this._variant != null) && (this._variant.ReaderStatus != DataReaderStatus.AllDataRead))
				this._variant.Read(DataReaderRequest.AllData);
			if (this._variant != null)
                this.txtVariant.Text = this._variant.Name;

            this.flxHarnessDSK.ExtendLastCol = flxHarnessWSP.ExtendLastCol = true;
            this.flxHarnessDSK.AllowAddNew = flxHarnessWSP.AllowAddNew = false;
            this.flxHarnessDSK.AllowSorting = flxHarnessWSP.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flxHarnessDSK.AllowDelete = flxHarnessWSP.AllowDelete = false;

            // Three columns: a check column, the item name and the designer name. One fixed header
            // row, so data rows start at index 1. Loops elsewhere in the class start at 1 for this
            // reason.
            this.flxHarnessWSP.Cols.Count = flxHarnessDSK.Cols.Count = 3;
            this.flxHarnessDSK.Rows.Count = flxHarnessWSP.Rows.Count = 1;
            this.flxHarnessWSP.Cols.Fixed = flxHarnessDSK.Cols.Fixed = 0;
            this.flxHarnessWSP.Rows.Fixed = flxHarnessDSK.Rows.Fixed = 1;
            this.flxHarnessWSP.Cols[0].DataType = this.flxHarnessDSK.Cols[0].DataType = typeof(bool);
            this.flxHarnessWSP.Cols[0].TextAlignFixed = this.flxHarnessDSK.Cols[0].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            this.flxHarnessWSP.Cols[0].ImageAlign = this.flxHarnessDSK.Cols[0].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
            this.flxHarnessWSP.Cols[0].AllowEditing = this.flxHarnessDSK.Cols[0].AllowEditing = true;
            this.flxHarnessWSP.Cols[1].DataType = this.flxHarnessDSK.Cols[1].DataType = typeof(string);
            this.flxHarnessWSP.Cols[1].AllowEditing = flxHarnessWSP.Cols[2].AllowEditing = false;
            this.flxHarnessDSK.Cols[1].AllowEditing = flxHarnessDSK.Cols[2].AllowEditing = false;
            this.flxHarnessWSP.Cols[2].DataType = this.flxHarnessDSK.Cols[2].DataType = typeof(string);
            this.flxHarnessWSP.Cols[2].AllowEditing = flxHarnessDSK.Cols[2].AllowEditing = false;

            this.flxHarnessWSP.SelectionMode = flxHarnessDSK.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flxHarnessWSP.Rows[0][0] = this.flxHarnessDSK.Rows[0][0] = Singleton<LRS>.Instance["Report", "Use", "Use"];
            this.flxHarnessWSP.Rows[0][1] = this.flxHarnessDSK.Rows[0][1] = Singleton<LRS>.Instance["Report", "HarnessCableUnit", "HarnessCableUnit"];
            this.flxHarnessWSP.Rows[0][2] = Singleton<LRS>.Instance["Report", "Workspace", "Workspace"];
            this.flxHarnessDSK.Rows[0][2] = Singleton<LRS>.Instance["Report", "Workdesk", "Workdesk"];

            // Sorts by name with a comparer that orders embedded numbers by value, so that, for
            // example, "H2" comes before "H10".
            foreach (KeyValuePair<string, WHarness> harness in _harnesses.OrderBy(pair => pair.Value.HarnessName, QUADATO.Harness.Common.StringComparer.StringComparer.TextNumberComparer_Default()))
            {
                WHarness whs = harness.Value;
                FlexFlexGrid flx;
                // Any arrange type other than Workdesk goes to the workspace grid.
                switch (whs.DesignerArrangeType)
                {
                    case ArrangeType.WorkSpace:
                        flx = this.flxHarnessWSP;
                        break;
                    case ArrangeType.Workdesk:
                        flx = this.flxHarnessDSK;
                        break;
                    default:
                        flx = this.flxHarnessWSP;
                        break;
                }

                flx.Rows.Count++;
                // A direct call from a designer pre-checks every row. Otherwise the item's current
                // Use flag decides.
                flx.SetCellCheck(flx.Rows.Count - 1, 0, (this._directCallFromDesigner || whs.Use) ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                flx.Rows[flx.Rows.Count - 1][1] = whs.HarnessName;
                flx.Rows[flx.Rows.Count - 1][2] = whs.DesignerName;
                // The dictionary key stored here is what the Finish handler uses to find the item
                // again; an item without an own id has one too.
                flx.Rows[flx.Rows.Count - 1].UserData = harness.Key;
            }

            foreach (KeyValuePair<string, WCableUnit> cableUnit in _cableUnits.OrderBy(pair => pair.Value.CableUnitName, QUADATO.Harness.Common.StringComparer.StringComparer.TextNumberComparer_Default()))
            {
                WCableUnit wcu = cableUnit.Value;
                FlexFlexGrid flx;
                switch (wcu.DesignerArrangeType)
                {
                    case ArrangeType.WorkSpace:
                        flx = this.flxHarnessWSP;
                        break;
                    case ArrangeType.Workdesk:
                        flx = this.flxHarnessDSK;
                        break;
                    default:
                        flx = this.flxHarnessWSP;
                        break;
                }

                flx.Rows.Count++;
                flx.SetCellCheck(flx.Rows.Count - 1, 0, _directCallFromDesigner || wcu.Use ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                flx.Rows[flx.Rows.Count - 1][1] = wcu.CableUnitName;
                flx.Rows[flx.Rows.Count - 1][2] = wcu.DesignerName;
                flx.Rows[flx.Rows.Count - 1].UserData = cableUnit.Key;
            }

            // When both switches are enabled, the grid with more rows wins, and a tie goes to the
            // workspace grid. For example, 4 workspace rows and 4 workdesk rows show the workspace
            // grid. If only one kind is available, that one is shown, and if neither is, the
            // workspace grid is shown.
            bool showWorkspace;
            if (!this._directCallFromDesigner)
            {
                if (this.rdbWorkspace.Enabled && this.rdbWorkdesk.Enabled)
                    showWorkspace = this.flxHarnessWSP.Rows.Count >= this.flxHarnessDSK.Rows.Count;
                else
                    showWorkspace = !this.rdbWorkdesk.Enabled;
            }
            else
                showWorkspace = this._designer is FlexWorkspace;
            // Raised so that setting the radio buttons below does not run their CheckedChanged
            // handlers while the grids are being set up.
            this._killEvent = true;
            this.flxHarnessWSP.Visible = showWorkspace;
            this.flxHarnessDSK.Visible = !showWorkspace;
            this.rdbWorkspace.Checked = showWorkspace;
            this.rdbWorkdesk.Checked = !showWorkspace;
            this._killEvent = false;

            // Rows.Count includes the header, so a value above 1 means at least one item is
            // listed.
            this.chkAllHarnesses.Enabled = this.GetActiveFlexgrid().Rows.Count > 1;

            this.flxHarnessWSP.ScaleRows();
            this.flxHarnessWSP.AutoSizeCols();
            this.flxHarnessDSK.ScaleRows();
            this.flxHarnessDSK.AutoSizeCols();

			var reporterTypes = new Dictionary<int, Type>();
			// The list box index returned by Add becomes the key, which keeps the Tag map aligned
			// with the list order the Reporter property relies on.
			foreach (var reporterType in FlexReport.GetAllReporterTypes())
				reporterTypes.Add(this.lbReportType.Items.Add(Singleton<LRS>.Instance["Report", reporterType.ToString(), reporterType.ToString()]), reporterType);
			this.lbReportType.Tag = reporterTypes;
			// Selects the first reporter so the Reporter property always finds a key when no
			// template is used.
			this.lbReportType.SelectedIndex = 0;
            this.chkOpen.Checked = true;

            this.flxElConfig.Enabled = QUADATO.Harness.Core.Lampy.Lamparna.Instance.IsVariantAndOptionsAvailable();
            if (this._variant != null)
                this.txtVariantConfig.Text = this._variant.Name;
            this.flxElConfig.ExtendLastCol = true;
            this.flxElConfig.AllowAddNew = false;
            this.flxElConfig.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flxElConfig.AllowDelete = false;
            this.flxElConfig.Cols.Count = 3;
            // Header row, one "all configurations" row, and one row per configuration. For
            // example, a variant with 3 configurations gives 5 rows; without a variant there are
            // 2.
            this.flxElConfig.Rows.Count = this._variant != null ? this._variant.ElConfigurations.Count + 2 : 2;
            this.flxElConfig.Cols.Fixed = 0;
            this.flxElConfig.Rows.Fixed = 1;
            this.flxElConfig.Cols[0].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
            this.flxElConfig.Cols[0].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
            this.flxElConfig.Cols[0].AllowEditing = true;
            this.flxElConfig.Cols[1].AllowEditing = flxElConfig.Cols[2].AllowEditing = false;
            this.flxElConfig.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.flxElConfig.Rows[0][0] = Singleton<LRS>.Instance["Nailboard", "Use", "Use"];
            this.flxElConfig.Rows[0][1] = Singleton<LRS>.Instance["Nailboard", "ElConfig", "ElConfig"];
            this.flxElConfig.Rows[0][2] = Singleton<LRS>.Instance["Nailboard", "Description", "Description"];
            // Row 1 starts checked and carries null UserData. The Finish handler turns that into a
            // null SelectedElConfigID, which stands for all configurations.
            this.flxElConfig.SetCellCheck(1, 0, C1.Win.C1FlexGrid.CheckEnum.Checked);
            this.flxElConfig.Rows[1][1] = Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"];
            this.flxElConfig.Rows[1][2] = Singleton<LRS>.Instance["Nailboard", "ElConfigDescription", "ElConfigDescription"];
            this.flxElConfig.Rows[1].UserData = null;
            int row = 1;
            if (this._variant != null)
                foreach (var ec in this._variant.ElConfigurations)
                {
                    this.flxElConfig.SetCellCheck(++row, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                    this.flxElConfig.Rows[row][1] = ec.Name;
                    this.flxElConfig.Rows[row][2] = ec.Description;
                    this.flxElConfig.Rows[row].UserData = ec.Id;
                }
            this.flxElConfig.AutoSizeCols();

        }


        /// <summary>
        /// Falls back to the workspace grid when neither switch is both enabled and checked. This
        /// matches where SetControls puts items with an unknown arrange type.
        /// </summary>
        private FlexFlexGrid GetActiveFlexgrid()
        {
            if (this.rdbWorkspace.Enabled && this.rdbWorkspace.Checked)
                return this.flxHarnessWSP;
            if (this.rdbWorkdesk.Enabled && this.rdbWorkdesk.Checked)
                return this.flxHarnessDSK;
            return this.flxHarnessWSP;
        }


        private DevComponents.DotNetBar.eWizardButtonState ToWizardState(bool enabled) 
        { 
            return enabled == true ? DevComponents.DotNetBar.eWizardButtonState.True : DevComponents.DotNetBar.eWizardButtonState.False; 
        }

		#endregion

		#region Manipulation eventHandlers

        /// <summary>
        /// Choosing an empty report needs no file, so Next is enabled at once.
        /// </summary>
        private void rdbEmptyNailboard_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbEmptyNailboard.Checked)
            {
                this.fchTemplate.Enabled = false;
                this.wzpTemplate.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            }
        }

        private void rdbByTemplate_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbByTemplate.Checked)
            {
                this.fchTemplate.Enabled = true;
                // Switching to template mode enables Next only if the current chooser path already
                // points at an existing file.
                this.wzpTemplate.NextButtonEnabled = this.ToWizardState(FlexIOBase.FileExists(this.fchTemplate.Path));
            }
        }

        private void fchTemplate_PathChanged(object sender, EventArgs e)
        {
            if (FlexIOBase.FileExists(this.fchTemplate.Path))
            {
               this.wzpTemplate.NextButtonEnabled = this.ToWizardState(true);
               this._templatePath = this.fchTemplate.Path;
            }
            else
                this.wzpTemplate.NextButtonEnabled = this.ToWizardState(false);
        }

        /// <summary>
        /// Makes the check column behave like radio buttons. Checking a row unchecks all others,
        /// and unchecking the only checked row re-checks it, so exactly one row stays checked. The
        /// guard keeps the SetCellCheck calls from re-entering this handler.
        /// </summary>
        private void flxElConfig_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this._killEvent)
                return;
            this._killEvent = true;
            if (e.Col == 0)
            {
                if (this.flxElConfig.GetCellCheck(e.Row, e.Col) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                {
                    for (int i = 1; i < this.flxElConfig.Rows.Count; i++)
                        if (i != e.Row)
                            this.flxElConfig.SetCellCheck(i, 0, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
                }
                else
                    this.flxElConfig.SetCellCheck(e.Row, e.Col, C1.Win.C1FlexGrid.CheckEnum.Checked);
            }
            this._killEvent = false;
        }


		/// <summary>
		/// If the data area cannot be read and written, the handler shows the message and returns
		/// without setting DialogResult.
		/// </summary>
		private void wizReport_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string message;
			if (IOUtils.HpdCanReadWrite(out message) == false)
			{
                FlexMessageBox.ShowText(FlexMessageBox.Type.Error, message);
				return;
			}

            string uid;
            // Only the visible grid is read. Items listed in the hidden grid keep the Use value
            // they had before.
            for (int i = 1; i < this.GetActiveFlexgrid().Rows.Count; i++)
            {
                // Every data row gets its UserData set to a harness or cable unit dictionary key in
                // SetControls, so the ToString call relies on rows never being added any other
                // way.
                uid = this.GetActiveFlexgrid().Rows[i].UserData.ToString();
                // A key is looked up in both dictionaries, so an item is updated in whichever one
                // holds it.
                if (this._harnesses.ContainsKey(uid))
                {
                    WHarness wh = this._harnesses[uid];
                    wh.Use = this.GetActiveFlexgrid().GetCellCheck(i, 0) == C1.Win.C1FlexGrid.CheckEnum.Checked;
                    // A cable-unit report never uses harnesses, so their Use flag is cleared even
                    // when checked.
                    if (Reporter == typeof(CableUnitsReporter))
                        wh.Use = false;
                    // Writes the item back so the dictionary holds the new Use value even if
                    // WHarness is a value type.
                    this._harnesses[uid] = wh;
                }
                if (this._cableUnits.ContainsKey(uid))
                {
                    WCableUnit wcu = this._cableUnits[uid];
					wcu.Use = this.GetActiveFlexgrid().GetCellCheck(i, 0) == C1.Win.C1FlexGrid.CheckEnum.Checked;
					// The same rule applies in reverse: a harness report clears the Use flag of
					// every cable unit.
					if (Reporter == typeof(HarnessesReporter))
						wcu.Use = false;
                    this._cableUnits[uid] = wcu;
                }
            }
            // When called directly from a designer, the configuration picked in the constructor is
            // kept and the grid is not read.
            if (!this._directCallFromDesigner)
            {
                for (int i = 1; i < this.flxElConfig.Rows.Count; i++)
                    if (this.flxElConfig.GetCellCheck(i, 0) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                    {
                        // Stops at the first checked row. The AfterEdit handler keeps exactly one
                        // checked, and row 1 gives null.
                        this._selectedElConfigId = this.flxElConfig.Rows[i].UserData != null ? this.flxElConfig.Rows[i].UserData.ToString() : null;
                        break;
                    }
            }

            this.DialogResult = DialogResult.OK;
		}


        /// <summary>
        /// A name is accepted only if it is not blank after trimming and the file system accepts it
        /// as a file name. Whether the file exists is checked later by TestFileCreation.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            bool enabled = this.txtName.Text.Trim() != ""
                        && FlexIOBase.IsValidFileName(this.txtName.Text, this._filesys);

            this.wzpName.NextButtonEnabled = ToWizardState(enabled);
        }


		/// <summary>
		/// Runs before every page move in both directions, and may cancel it or change its target.
		/// </summary>
		private void wizReport_WizardPageChanging(object sender, DevComponents.DotNetBar.WizardCancelPageChangeEventArgs e)
		{
			// Is the name correct?
            if ((e.OldPage == this.wzpName) && this.TestFileCreation() == false)
				e.Cancel = true;
            // A template fixes the reporter type, so the report-type page is skipped either way.
            if ((e.NewPage.Name == this.wzpReportType.Name) && this.rdbByTemplate.Checked)
                e.NewPage = e.OldPage == this.wzpHarness ? this.wzpTemplate : this.wzpHarness;
            // In direct designer mode the harness page is the last step, so Next is disabled and
            // Finish enabled.
            if ((e.NewPage == this.wzpHarness) && this._directCallFromDesigner)
            {
                this.wzpHarness.NextButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
                this.wzpHarness.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.True;
            }
			// Harness and cable-unit reports ignore the harness selection (see GetReportSource),
			// so their path goes to the configuration page with the configuration grid hidden,
			// and back from it to the page before the harness page.
			if (e.NewPage == this.wzpHarness)
			{
				if ((Reporter == typeof(CableUnitsReporter)) || (Reporter == typeof(HarnessesReporter)))
				{
					// Moving forward, for example from the report-type page, goes to the
					// configuration page. Moving back from the configuration page goes to the
					// template page if a template is used, or to the report-type page otherwise.
					e.NewPage = e.OldPage != this.wzpElConfig ? this.wzpElConfig : this.rdbByTemplate.Checked ? this.wzpTemplate : this.wzpReportType;
					this.flxElConfig.Visible = this.lblElConfig.Visible = false;
				}
                else
                    this.flxElConfig.Visible = this.lblElConfig.Visible = true;
			}
		}

        /// <summary>
        /// lblHarness is AutoSize, so its right edge depends on its current text. The two switches
        /// are placed after it with 16-pixel gaps each time the harness page is shown.
        /// </summary>
        private void wizReport_WizardPageChanged(object sender, DevComponents.DotNetBar.WizardPageChangeEventArgs e)
        {
            if (e.NewPage == this.wzpHarness) 
            {
                this.rdbWorkspace.Left = this.lblHarness.Right + 16;
                this.rdbWorkdesk.Left = this.rdbWorkspace.Right + 16;
            }
        }

        /// <summary>
        /// Sets every data row of the visible grid to match the check box. The guard stops
        /// flxHarnessAfterEdit from re-entering when it sets this box's CheckState.
        /// </summary>
        private void chkAllHarnesses_CheckedChanged(object sender, EventArgs e)
        {
            if (this._killEvent)
                return;
            this._killEvent = true;
            for (int i = 1; i < this.GetActiveFlexgrid().Rows.Count; i++)
            {
                this.GetActiveFlexgrid().SetCellCheck(i, 0, this.chkAllHarnesses.Checked ? C1.Win.C1FlexGrid.CheckEnum.Checked : C1.Win.C1FlexGrid.CheckEnum.Unchecked);
            }
            this._killEvent = false;
        }


        /// <summary>
        /// Double-click and Enter in the list both act like the Next button.
        /// </summary>
        private void lbReportType_DoubleClick(object sender, EventArgs e)
        {
            this.wizReport.NavigateNext();
        }


        private void lbReportType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.wizReport.NavigateNext();
        }


        /// <summary>
        /// Only the switch that became checked acts, so the uncheck event of the other switch is
        /// ignored. The guard skips the programmatic changes made in SetControls.
        /// </summary>
        private void rdbWorkspace_CheckedChanged(object sender, EventArgs e)
        {
            if (this._killEvent || !this.rdbWorkspace.Checked) return;
            this.rdbWorkCheckedChanged(FlexDocType.WorkArea);
        }


        private void rdbWorkdesk_CheckedChanged(object sender, EventArgs e)
        {
            if (this._killEvent || !this.rdbWorkdesk.Checked) return;
            this.rdbWorkCheckedChanged(FlexDocType.WorkDesk);
        }


        /// <summary>
        /// Swaps which grid is visible, then recomputes the "all" check box from the newly visible
        /// grid by passing column 0.
        /// </summary>
        private void rdbWorkCheckedChanged(FlexDocType type)
        {
            switch (type)
            {
                case FlexDocType.WorkArea:
                    this.flxHarnessWSP.Visible = true;
                    this.flxHarnessDSK.Visible = false;
                    this.flxHarnessAfterEdit(this.flxHarnessWSP, 0);
                    break;
                case FlexDocType.WorkDesk:
                    this.flxHarnessDSK.Visible = true;
                    this.flxHarnessWSP.Visible = false;
                    this.flxHarnessAfterEdit(this.flxHarnessDSK, 0);
                    break;
                default:
                    break;
            }
        }


        private void flxHarnessWSP_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this._killEvent) return;
            this.flxHarnessAfterEdit(this.flxHarnessWSP, e.Col);
        }


        private void flxHarnessDSK_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (this._killEvent) return;
            this.flxHarnessAfterEdit(this.flxHarnessDSK, e.Col);
        }


        /// <summary>
        /// Sets the "all" box to Checked when every data row is checked, Unchecked when none is,
        /// and Indeterminate otherwise. For example, 2 of 3 rows checked gives Indeterminate. With
        /// no data rows, allChecked starts false and allUnchecked stays true, so the box is
        /// Unchecked. Edits outside column 0 change nothing.
        /// </summary>
        private void flxHarnessAfterEdit(FlexFlexGrid flexHarness, int col)
        {
            // Raised so that setting CheckState does not run chkAllHarnesses_CheckedChanged and
            // overwrite the rows.
            this._killEvent = true;
            bool allChecked = flexHarness.Rows.Count > 1;
            bool allUnchecked = true;
            if (col == 0) // Is the checkbox at the first column?
            {
                this.chkAllHarnesses.Enabled = flexHarness.Rows.Count > 1;
                for (int row = 1; row < flexHarness.Rows.Count; row++)
                {
                    allChecked &= flexHarness.GetCellCheck(row, 0) == C1.Win.C1FlexGrid.CheckEnum.Checked;
                    allUnchecked &= flexHarness.GetCellCheck(row, 0) == C1.Win.C1FlexGrid.CheckEnum.Unchecked;
                }
                if (allChecked)
                {
                    this.chkAllHarnesses.CheckState = System.Windows.Forms.CheckState.Checked;
                    this._killEvent = false;
                    return;
                }
                else if (allUnchecked)
                {
                    this.chkAllHarnesses.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    this._killEvent = false;
                    return;
                }
                else
                    this.chkAllHarnesses.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            }
            this._killEvent = false;
        }

		#endregion

		/// <summary>
		/// Page titles and descriptions are set here from the language resources, replacing the
		/// placeholder texts given in InitializeComponent.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			wzpName.PageDescription = Singleton<LRS>.Instance["Report", "wizPDescName", "wizPDescName"];
			wzpName.PageTitle = Singleton<LRS>.Instance["Report", "wizPTitName", "wizPTitName"];
            wzpReportType.PageDescription = Singleton<LRS>.Instance["Report", "wizPDescReportConfiguration", "wizPDescReportConfiguration"];
            wzpReportType.PageTitle = Singleton<LRS>.Instance["Report", "wizPTitReportConfiguration", "wizPTitReportConfiguration"];
			wzpHarness.PageDescription = Singleton<LRS>.Instance["Report", "wizPDescHarnessCableUnits", "wizPDescHarnessCableUnits"];
			wzpHarness.PageTitle = Singleton<LRS>.Instance["Report", "wizPTitHarnessCableUnit", "wizPTitHarnessCableUnit"];
            wzpElConfig.PageDescription = Singleton<LRS>.Instance["Report", "wizPDescElConfig", "wizPDescElConfig"];
            wzpElConfig.PageTitle = Singleton<LRS>.Instance["Report", "wizPTitElConfig", "wizPTitElConfig"];
            wzpTemplate.PageDescription = Singleton<LRS>.Instance["Report", "wizPDescTemplate", "wizPDescTemplate"];
            wzpTemplate.PageTitle = Singleton<LRS>.Instance["Report", "wizPTitTemplate", "wizPTitTemplate"];

            // Runs the "all" handler, which checks every row of the visible grid.
            if (this._directCallFromDesigner)
            	this.chkAllHarnesses.Checked = true;
			this.wizReport.HeaderImageSize = new System.Drawing.Size(48, 48);

            // Set only by the six-argument constructor, which makes the harness page the first
            // page shown.
            if (this._goToWzpHarnessOnCreate)
                this.wizReport.SelectedPage = this.wzpHarness;
        }


        /// <summary>
        /// Drops references to the project, variant, designer and dictionaries, so the properties
        /// return null after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            this._project = null;
            this._variant = null;
            this._designer = null;
            this._name = null;
            this._harnesses = null;
            this._cableUnits = null;

            base.Dispose(disposing);
        }

		#region Manipulation Fields

        private FILE_SYSTEM _filesys = null;
        /// <summary>
        /// Re-entrancy guard shared by the grid, radio and "all" handlers. Code that sets it must
        /// clear it on every path, as flxHarnessAfterEdit does before each return.
        /// </summary>
        private bool _killEvent = false;
		private FlexProject _project = null;
		private FlexVariant _variant = null;
		private FlexDesigner _designer = null;
		private string _name = null;
		private Dictionary<string, WHarness> _harnesses = null;
		private Dictionary<string, WCableUnit> _cableUnits = null;
        /// <summary>
        /// Either the designer's current configuration, set in the constructor, or the ID from the
        /// checked configuration row, set on Finish. Null means all configurations.
        /// </summary>
        private string _selectedElConfigId = null;
        /// <summary>
        /// Set only when the designer constructor receives a null variant. It hides the workspace
        /// and workdesk switches, pre-checks all rows, and makes Finish skip reading the
        /// configuration grid.
        /// </summary>
        private bool _directCallFromDesigner = false;
        private bool _goToWzpHarnessOnCreate = false;
        private string _templatePath = string.Empty;

		#endregion

        #region Designer Generated
        
        private System.ComponentModel.IContainer components = null;

        private DevComponents.DotNetBar.Wizard wizReport;
        private DevComponents.DotNetBar.WizardPage wzpName;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtName;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblName;
        private DevComponents.DotNetBar.WizardPage wzpHarness;
        private DevComponents.DotNetBar.WizardPage wzpReportType;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkAllHarnesses;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxHarnessWSP;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblHarness;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtVariant;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblVariant;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblReportType;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd chkOpen;
        private System.Windows.Forms.ListBox lbReportType;
        private DevComponents.DotNetBar.WizardPage wzpElConfig;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxElConfig;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblElConfig;
        private QUADATO.Harness.Primitives.StdControls.TextBoxStd txtVariantConfig;
        private QUADATO.Harness.Primitives.StdControls.LabelStd lblVariantConfig;
        private FlexHelpProvider helpProvider1;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;
        private DevComponents.DotNetBar.WizardPage wzpTemplate;
        private QUADATO.Harness.Primitives.Browsers.FileChooser fchTemplate;
        private System.Windows.Forms.RadioButton rdbByTemplate;
        private System.Windows.Forms.RadioButton rdbEmptyNailboard;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd rdbWorkdesk;
        private QUADATO.Harness.Primitives.StdControls.CheckBoxStd rdbWorkspace;
        private QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid flxHarnessDSK;

        /// <summary>
        /// Pages are added in the order name, template, report type, harness, configuration. This
        /// is the default Next sequence that WizardPageChanging redirects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizNewReport));
            this.wizReport = new DevComponents.DotNetBar.Wizard();
            this.wzpName = new DevComponents.DotNetBar.WizardPage();
            this.chkOpen = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.txtName = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.lblName = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.wzpTemplate = new DevComponents.DotNetBar.WizardPage();
            this.fchTemplate = new QUADATO.Harness.Primitives.Browsers.FileChooser();
            this.rdbByTemplate = new System.Windows.Forms.RadioButton();
            this.rdbEmptyNailboard = new System.Windows.Forms.RadioButton();
            this.wzpReportType = new DevComponents.DotNetBar.WizardPage();
            this.lbReportType = new System.Windows.Forms.ListBox();
            this.lblReportType = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.wzpHarness = new DevComponents.DotNetBar.WizardPage();
            this.flxHarnessDSK = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.rdbWorkdesk = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.rdbWorkspace = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.txtVariant = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.lblVariant = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.chkAllHarnesses = new QUADATO.Harness.Primitives.StdControls.CheckBoxStd();
            this.flxHarnessWSP = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.lblHarness = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.wzpElConfig = new DevComponents.DotNetBar.WizardPage();
            this.flxElConfig = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.lblElConfig = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.txtVariantConfig = new QUADATO.Harness.Primitives.StdControls.TextBoxStd();
            this.lblVariantConfig = new QUADATO.Harness.Primitives.StdControls.LabelStd();
            this.helpProvider1 = new QUADATO.Harness.Core.FlexHelpProvider();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.MinimumSize = new System.Drawing.Size(534, 425);
            this.wizReport.SuspendLayout();
            this.wzpName.SuspendLayout();
            this.wzpTemplate.SuspendLayout();
            this.wzpReportType.SuspendLayout();
            this.wzpHarness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarnessDSK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarnessWSP)).BeginInit();
            this.wzpElConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxElConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizReport
            // 
            this.wizReport.BackButtonText = "#< Back";
            this.wizReport.CancelButtonText = "#Cancel";
            this.wizReport.Cursor = System.Windows.Forms.Cursors.Default;
            this.wizReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizReport.FinishButtonTabIndex = 3;
            this.wizReport.FinishButtonText = "#Finish";
            this.wizReport.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            // 
            // 
            // 
            this.wizReport.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
            this.wizReport.FooterStyle.BackColorGradientAngle = 90;
            this.wizReport.FooterStyle.BorderBottomWidth = 1;
            this.wizReport.FooterStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizReport.FooterStyle.BorderLeftWidth = 1;
            this.wizReport.FooterStyle.BorderRightWidth = 1;
            this.wizReport.FooterStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizReport.FooterStyle.BorderTopColor = System.Drawing.SystemColors.Control;
            this.wizReport.FooterStyle.BorderTopWidth = 1;
            this.wizReport.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizReport.FooterStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizReport.FooterStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.wizReport.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizReport.HeaderDescriptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wizReport.HeaderDescriptionIndent = 16;
            this.wizReport.HeaderImage = ((System.Drawing.Image)(resources.GetObject("wizReport.HeaderImage")));
            // 
            // 
            // 
            this.wizReport.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.wizReport.HeaderStyle.BackColorGradientAngle = 90;
            this.wizReport.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Etched;
            this.wizReport.HeaderStyle.BorderBottomWidth = 1;
            this.wizReport.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.wizReport.HeaderStyle.BorderLeftWidth = 1;
            this.wizReport.HeaderStyle.BorderRightWidth = 1;
            this.wizReport.HeaderStyle.BorderTopWidth = 1;
            this.wizReport.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wizReport.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.wizReport.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.wizReport.HelpButtonText = "#Help";
            this.wizReport.HelpButtonVisible = false;
            this.wizReport.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.wizReport.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.wizReport, LRSOption.Process);
            this.wizReport.Name = "wizReport";
            this.wizReport.NextButtonText = "#Next >";
            this.wizReport.Size = new System.Drawing.Size(524, 384);
            this.wizReport.TabIndex = 0;
            this.wizReport.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.wzpName,
            this.wzpTemplate,
            this.wzpReportType,
            this.wzpHarness,
            this.wzpElConfig});
            this.wizReport.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizReport_FinishButtonClick);
            this.wizReport.WizardPageChanging += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.wizReport_WizardPageChanging);
            this.wizReport.WizardPageChanged += new DevComponents.DotNetBar.WizardPageChangeEventHandler(this.wizReport_WizardPageChanged);
            // 
            // wzpName
            // 
            this.wzpName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpName.Controls.Add(this.chkOpen);
            this.wzpName.Controls.Add(this.txtName);
            this.wzpName.Controls.Add(this.lblName);
            this.wzpName.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpName, LRSOption.Process);
            this.wzpName.Name = "wzpName";
            this.wzpName.PageDescription = "#Enter a new report name";
            this.wzpName.PageTitle = "#Report name";
            this.wzpName.Size = new System.Drawing.Size(510, 254);
            // 
            // 
            // 
            this.wzpName.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpName.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpName.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpName.TabIndex = 0;
            // 
            // chkOpen
            // 
            this.chkOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkOpen.AutoSize = true;
            // 
            // 
            // 
            this.chkOpen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkOpen.Checked = true;
            this.chkOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOpen.CheckValue = "Y";
            this.chkOpen.FocusCuesEnabled = false;
            this.chkOpen.IsControlInvalid = false;
            this.chkOpen.Location = new System.Drawing.Point(17, 213);
            this.langRes1.SetLRSable(this.chkOpen, LRSOption.Process);
            this.chkOpen.Name = "chkOpen";
            this.chkOpen.Size = new System.Drawing.Size(130, 16);
            this.chkOpen.TabIndex = 2;
            this.chkOpen.Text = "Open Report promptly";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtName.ButtonCustom.Tooltip = "";
            this.txtName.ButtonCustom2.Tooltip = "";
            this.txtName.IsControlInvalid = false;
            this.txtName.Location = new System.Drawing.Point(12, 32);
            this.langRes1.SetLRSable(this.txtName, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Instance | QUADATO.Harness.Common.LrsSystem.LRSOption.IncSim))));
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(485, 21);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblName.IsControlInvalid = false;
            this.lblName.Location = new System.Drawing.Point(20, 12);
            this.langRes1.SetLRSable(this.lblName, LRSOption.Process);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // wzpTemplate
            // 
            this.wzpTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpTemplate.AntiAlias = false;
            this.wzpTemplate.Controls.Add(this.fchTemplate);
            this.wzpTemplate.Controls.Add(this.rdbByTemplate);
            this.wzpTemplate.Controls.Add(this.rdbEmptyNailboard);
            this.wzpTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.wzpTemplate.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpTemplate, LRSOption.Process);
            this.wzpTemplate.Name = "wzpTemplate";
            this.wzpTemplate.PageDescription = "#< Wizard step description >";
            this.wzpTemplate.PageTitle = "#< Wizard step title >";
            this.wzpTemplate.Size = new System.Drawing.Size(510, 254);
            // 
            // 
            // 
            this.wzpTemplate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpTemplate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpTemplate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpTemplate.TabIndex = 12;
            // 
            // fchTemplate
            // 
            this.fchTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fchTemplate.CheckFileExists = false;
            this.fchTemplate.CheckPathExists = false;
            this.fchTemplate.DefaultExt = "";
            this.fchTemplate.DefaultName = "";
            this.fchTemplate.Enabled = false;
            this.fchTemplate.Filter = "";
            this.fchTemplate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.fchTemplate.InitialPath = "";
            this.fchTemplate.Location = new System.Drawing.Point(12, 66);
            this.langRes1.SetLRSable(this.fchTemplate, LRSOption.Process);
            this.fchTemplate.Name = "fchTemplate";
            this.fchTemplate.Path = "";
            this.fchTemplate.ReadOnly = false;
            this.fchTemplate.Size = new System.Drawing.Size(478, 25);
            this.fchTemplate.TabIndex = 8;
            this.fchTemplate.PathChanged += new System.EventHandler(this.fchTemplate_PathChanged);
            // 
            // rdbByTemplate
            // 
            this.rdbByTemplate.AutoSize = true;
            this.rdbByTemplate.Location = new System.Drawing.Point(21, 38);
            this.langRes1.SetLRSable(this.rdbByTemplate, LRSOption.Process);
            this.rdbByTemplate.Name = "rdbByTemplate";
            this.rdbByTemplate.Size = new System.Drawing.Size(114, 17);
            this.rdbByTemplate.TabIndex = 7;
            this.rdbByTemplate.Text = "Based on template";
            this.rdbByTemplate.UseVisualStyleBackColor = true;
            this.rdbByTemplate.CheckedChanged += new System.EventHandler(this.rdbByTemplate_CheckedChanged);
            // 
            // rdbEmptyNailboard
            // 
            this.rdbEmptyNailboard.AutoSize = true;
            this.rdbEmptyNailboard.Checked = true;
            this.rdbEmptyNailboard.Location = new System.Drawing.Point(21, 10);
            this.langRes1.SetLRSable(this.rdbEmptyNailboard, LRSOption.Process);
            this.rdbEmptyNailboard.Name = "rdbEmptyNailboard";
            this.rdbEmptyNailboard.Size = new System.Drawing.Size(103, 17);
            this.rdbEmptyNailboard.TabIndex = 6;
            this.rdbEmptyNailboard.TabStop = true;
            this.rdbEmptyNailboard.Text = "Empty Nailboard";
            this.rdbEmptyNailboard.UseVisualStyleBackColor = true;
            this.rdbEmptyNailboard.CheckedChanged += new System.EventHandler(this.rdbEmptyNailboard_CheckedChanged);
            // 
            // wzpReportType
            // 
            this.wzpReportType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpReportType.AntiAlias = false;
            this.wzpReportType.Controls.Add(this.lbReportType);
            this.wzpReportType.Controls.Add(this.lblReportType);
            this.wzpReportType.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpReportType, LRSOption.Process);
            this.wzpReportType.Name = "wzpReportType";
            this.wzpReportType.PageDescription = "#< Wizard step description >";
            this.wzpReportType.PageTitle = "#< Wizard step title >";
            this.wzpReportType.Size = new System.Drawing.Size(510, 254);
            // 
            // 
            // 
            this.wzpReportType.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpReportType.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpReportType.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpReportType.TabIndex = 0;
            // 
            // lbReportType
            // 
            this.lbReportType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbReportType.FormattingEnabled = true;
            this.lbReportType.Location = new System.Drawing.Point(14, 39);
            this.langRes1.SetLRSable(this.lbReportType, LRSOption.Process);
            this.lbReportType.Name = "lbReportType";
            this.lbReportType.Size = new System.Drawing.Size(485, 199);
            this.lbReportType.TabIndex = 1;
            this.lbReportType.DoubleClick += new System.EventHandler(this.lbReportType_DoubleClick);
            this.lbReportType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbReportType_KeyDown);
            // 
            // lblReportType
            // 
            this.lblReportType.AutoSize = true;
            // 
            // 
            // 
            this.lblReportType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReportType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblReportType.IsControlInvalid = false;
            this.lblReportType.Location = new System.Drawing.Point(18, 17);
            this.langRes1.SetLRSable(this.lblReportType, LRSOption.Process);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(93, 16);
            this.lblReportType.TabIndex = 0;
            this.lblReportType.Text = "Select report type:";
            // 
            // wzpHarness
            // 
            this.wzpHarness.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpHarness.AntiAlias = false;
            this.wzpHarness.Controls.Add(this.flxHarnessDSK);
            this.wzpHarness.Controls.Add(this.rdbWorkdesk);
            this.wzpHarness.Controls.Add(this.rdbWorkspace);
            this.wzpHarness.Controls.Add(this.txtVariant);
            this.wzpHarness.Controls.Add(this.lblVariant);
            this.wzpHarness.Controls.Add(this.chkAllHarnesses);
            this.wzpHarness.Controls.Add(this.flxHarnessWSP);
            this.wzpHarness.Controls.Add(this.lblHarness);
            this.wzpHarness.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpHarness, LRSOption.Process);
            this.wzpHarness.Name = "wzpHarness";
            this.wzpHarness.PageDescription = "#< Wizard step description >";
            this.wzpHarness.PageTitle = "#< Wizard step title >";
            this.wzpHarness.Size = new System.Drawing.Size(510, 254);
            // 
            // 
            // 
            this.wzpHarness.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpHarness.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpHarness.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpHarness.TabIndex = 10;
            // 
            // flxHarnessDSK
            // 
            this.flxHarnessDSK.AllowDeselect = true;
            this.flxHarnessDSK.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxHarnessDSK.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxHarnessDSK.BackColor = System.Drawing.Color.Gainsboro;
            this.flxHarnessDSK.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.flxHarnessDSK.ColumnInfo = "5,0,0,0,0,90,Columns:1{AllowEditing:False;}\t2{AllowEditing:False;}\t3{AllowEditing:False;}\t4{AllowEditing:False;}\t";
            this.flxHarnessDSK.ExtendLastCol = true;
            this.flxHarnessDSK.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxHarnessDSK.IsControlInvalid = false;
            this.flxHarnessDSK.Location = new System.Drawing.Point(13, 76);
            this.langRes1.SetLRSable(this.flxHarnessDSK, LRSOption.Process);
            this.flxHarnessDSK.Name = "flxHarnessDSK";
            this.flxHarnessDSK.Rows.Count = 10;
            this.flxHarnessDSK.Rows.DefaultSize = 18;
            this.flxHarnessDSK.Rows.Fixed = 0;
            this.flxHarnessDSK.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxHarnessDSK.Size = new System.Drawing.Size(485, 130);
            this.flxHarnessDSK.StyleInfo = resources.GetString("flxHarnessDSK.StyleInfo");
            this.flxHarnessDSK.TabIndex = 11;
            this.flxHarnessDSK.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxHarnessDSK_AfterEdit);
            // 
            // rdbWorkdesk
            // 
            this.rdbWorkdesk.AutoSize = true;
            // 
            // 
            // 
            this.rdbWorkdesk.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbWorkdesk.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbWorkdesk.FocusCuesEnabled = false;
            this.rdbWorkdesk.IsControlInvalid = false;
            this.rdbWorkdesk.Location = new System.Drawing.Point(402, 56);
            this.langRes1.SetLRSable(this.rdbWorkdesk, LRSOption.Process);
            this.rdbWorkdesk.Name = "rdbWorkdesk";
            this.rdbWorkdesk.Size = new System.Drawing.Size(70, 16);
            this.rdbWorkdesk.TabIndex = 10;
            this.rdbWorkdesk.Text = "Workdesk";
            this.rdbWorkdesk.CheckedChanged += new System.EventHandler(this.rdbWorkdesk_CheckedChanged);
            // 
            // rdbWorkspace
            // 
            this.rdbWorkspace.AutoSize = true;
            // 
            // 
            // 
            this.rdbWorkspace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbWorkspace.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbWorkspace.FocusCuesEnabled = false;
            this.rdbWorkspace.IsControlInvalid = false;
            this.rdbWorkspace.Location = new System.Drawing.Point(294, 56);
            this.langRes1.SetLRSable(this.rdbWorkspace, LRSOption.Process);
            this.rdbWorkspace.Name = "rdbWorkspace";
            this.rdbWorkspace.Size = new System.Drawing.Size(75, 16);
            this.rdbWorkspace.TabIndex = 9;
            this.rdbWorkspace.Text = "Workspace";
            this.rdbWorkspace.CheckedChanged += new System.EventHandler(this.rdbWorkspace_CheckedChanged);
            // 
            // txtVariant
            // 
            this.txtVariant.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtVariant.Border.Class = "TextBoxBorder";
            this.txtVariant.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVariant.ButtonCustom.Tooltip = "";
            this.txtVariant.ButtonCustom2.Tooltip = "";
            this.txtVariant.IsControlInvalid = false;
            this.txtVariant.Location = new System.Drawing.Point(13, 20);
            this.langRes1.SetLRSable(this.txtVariant, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Instance | QUADATO.Harness.Common.LrsSystem.LRSOption.IncSim))));
            this.txtVariant.Name = "txtVariant";
            this.txtVariant.ReadOnly = true;
            this.txtVariant.Size = new System.Drawing.Size(485, 21);
            this.txtVariant.TabIndex = 1;
            // 
            // lblVariant
            // 
            this.lblVariant.AutoSize = true;
            // 
            // 
            // 
            this.lblVariant.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVariant.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblVariant.IsControlInvalid = false;
            this.lblVariant.Location = new System.Drawing.Point(21, 0);
            this.langRes1.SetLRSable(this.lblVariant, LRSOption.Process);
            this.lblVariant.Name = "lblVariant";
            this.lblVariant.Size = new System.Drawing.Size(84, 16);
            this.lblVariant.TabIndex = 8;
            this.lblVariant.Text = "Selected variant:";
            // 
            // chkAllHarnesses
            // 
            this.chkAllHarnesses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAllHarnesses.AutoSize = true;
            // 
            // 
            // 
            this.chkAllHarnesses.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chkAllHarnesses.FocusCuesEnabled = false;
            this.chkAllHarnesses.IsControlInvalid = false;
            this.chkAllHarnesses.Location = new System.Drawing.Point(25, 206);
            this.langRes1.SetLRSable(this.chkAllHarnesses, LRSOption.Process);
            this.chkAllHarnesses.Name = "chkAllHarnesses";
            this.chkAllHarnesses.Size = new System.Drawing.Size(86, 16);
            this.chkAllHarnesses.TabIndex = 3;
            this.chkAllHarnesses.Text = "All harnesses";
            this.chkAllHarnesses.CheckedChanged += new System.EventHandler(this.chkAllHarnesses_CheckedChanged);
            // 
            // flxHarnessWSP
            // 
            this.flxHarnessWSP.AllowDeselect = true;
            this.flxHarnessWSP.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxHarnessWSP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxHarnessWSP.BackColor = System.Drawing.Color.Gainsboro;
            this.flxHarnessWSP.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.flxHarnessWSP.ColumnInfo = "5,0,0,0,0,90,Columns:";
            this.flxHarnessWSP.ExtendLastCol = true;
            this.flxHarnessWSP.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxHarnessWSP.IsControlInvalid = false;
            this.flxHarnessWSP.Location = new System.Drawing.Point(13, 76);
            this.langRes1.SetLRSable(this.flxHarnessWSP, LRSOption.Process);
            this.flxHarnessWSP.Name = "flxHarnessWSP";
            this.flxHarnessWSP.Rows.Count = 10;
            this.flxHarnessWSP.Rows.DefaultSize = 18;
            this.flxHarnessWSP.Rows.Fixed = 0;
            this.flxHarnessWSP.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxHarnessWSP.Size = new System.Drawing.Size(485, 130);
            this.flxHarnessWSP.StyleInfo = resources.GetString("flxHarnessWSP.StyleInfo");
            this.flxHarnessWSP.TabIndex = 2;
            this.flxHarnessWSP.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxHarnessWSP_AfterEdit);
            // 
            // lblHarness
            // 
            this.lblHarness.AutoSize = true;
            // 
            // 
            // 
            this.lblHarness.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblHarness.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblHarness.IsControlInvalid = false;
            this.lblHarness.Location = new System.Drawing.Point(25, 56);
            this.langRes1.SetLRSable(this.lblHarness, LRSOption.Process);
            this.lblHarness.Name = "lblHarness";
            this.lblHarness.Size = new System.Drawing.Size(83, 16);
            this.lblHarness.TabIndex = 5;
            this.lblHarness.Text = "Choose harness:";
            // 
            // wzpElConfig
            // 
            this.wzpElConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.wzpElConfig.AntiAlias = false;
            this.wzpElConfig.Controls.Add(this.flxElConfig);
            this.wzpElConfig.Controls.Add(this.lblElConfig);
            this.wzpElConfig.Controls.Add(this.txtVariantConfig);
            this.wzpElConfig.Controls.Add(this.lblVariantConfig);
            this.wzpElConfig.Location = new System.Drawing.Point(7, 72);
            this.langRes1.SetLRSable(this.wzpElConfig, LRSOption.Process);
            this.wzpElConfig.Name = "wzpElConfig";
            this.wzpElConfig.PageDescription = "#< Wizard step description >";
            this.wzpElConfig.PageTitle = "#< Wizard step title >";
            this.wzpElConfig.Size = new System.Drawing.Size(510, 254);
            // 
            // 
            // 
            this.wzpElConfig.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpElConfig.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.wzpElConfig.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.wzpElConfig.TabIndex = 11;
            // 
            // flxElConfig
            // 
            this.flxElConfig.AllowDeselect = true;
            this.flxElConfig.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.flxElConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flxElConfig.BackColor = System.Drawing.Color.Gainsboro;
            this.flxElConfig.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.flxElConfig.ColumnInfo = "3,0,0,0,0,90,Columns:";
            this.flxElConfig.ExtendLastCol = true;
            this.flxElConfig.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.flxElConfig.IsControlInvalid = false;
            this.flxElConfig.Location = new System.Drawing.Point(13, 76);
            this.langRes1.SetLRSable(this.flxElConfig, LRSOption.Process);
            this.flxElConfig.Name = "flxElConfig";
            this.flxElConfig.Rows.Count = 10;
            this.flxElConfig.Rows.DefaultSize = 18;
            this.flxElConfig.Rows.Fixed = 0;
            this.flxElConfig.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.flxElConfig.Size = new System.Drawing.Size(485, 154);
            this.flxElConfig.StyleInfo = resources.GetString("flxElConfig.StyleInfo");
            this.flxElConfig.TabIndex = 2;
            this.flxElConfig.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.flxElConfig_AfterEdit);
            // 
            // lblElConfig
            // 
            this.lblElConfig.AutoSize = true;
            // 
            // 
            // 
            this.lblElConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblElConfig.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblElConfig.IsControlInvalid = false;
            this.lblElConfig.Location = new System.Drawing.Point(25, 56);
            this.langRes1.SetLRSable(this.lblElConfig, LRSOption.Process);
            this.lblElConfig.Name = "lblElConfig";
            this.lblElConfig.Size = new System.Drawing.Size(155, 16);
            this.lblElConfig.TabIndex = 12;
            this.lblElConfig.Text = "Choose electrical configuration:";
            // 
            // txtVariantConfig
            // 
            this.txtVariantConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtVariantConfig.Border.Class = "TextBoxBorder";
            this.txtVariantConfig.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtVariantConfig.ButtonCustom.Tooltip = "";
            this.txtVariantConfig.ButtonCustom2.Tooltip = "";
            this.txtVariantConfig.IsControlInvalid = false;
            this.txtVariantConfig.Location = new System.Drawing.Point(13, 20);
            this.langRes1.SetLRSable(this.txtVariantConfig, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Instance | QUADATO.Harness.Common.LrsSystem.LRSOption.IncSim))));
            this.txtVariantConfig.Name = "txtVariantConfig";
            this.txtVariantConfig.ReadOnly = true;
            this.txtVariantConfig.Size = new System.Drawing.Size(485, 21);
            this.txtVariantConfig.TabIndex = 1;
            // 
            // lblVariantConfig
            // 
            this.lblVariantConfig.AutoSize = true;
            // 
            // 
            // 
            this.lblVariantConfig.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVariantConfig.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblVariantConfig.IsControlInvalid = false;
            this.lblVariantConfig.Location = new System.Drawing.Point(21, 0);
            this.langRes1.SetLRSable(this.lblVariantConfig, LRSOption.Process);
            this.lblVariantConfig.Name = "lblVariantConfig";
            this.lblVariantConfig.Size = new System.Drawing.Size(84, 16);
            this.lblVariantConfig.TabIndex = 10;
            this.lblVariantConfig.Text = "Selected variant:";
            // 
            // langRes1
            // 
            this.langRes1.SetLRSable(this.helpProvider1, ((QUADATO.Harness.Common.LrsSystem.LRSOption)((QUADATO.Harness.Common.LrsSystem.LRSOption.Instance | QUADATO.Harness.Common.LrsSystem.LRSOption.IncSim))));
            this.langRes1.ControlClass = "WizNewReport";
            this.langRes1.Namespace = "Report";
            this.langRes1.Parent = this;
            // 
            // WizNewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 384);
            this.Controls.Add(this.wizReport);
            this.helpProvider1.SetHelpKeyword(this, "rep_creating_new_report.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this, "rep_creating_new_report.htm");
            this.langRes1.SetLRSable(this, LRSOption.Process);
            this.MaximizeBox = false;
            this.Name = "WizNewReport";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add a new Report";
            this.wizReport.ResumeLayout(false);
            this.wzpName.ResumeLayout(false);
            this.wzpName.PerformLayout();
            this.wzpTemplate.ResumeLayout(false);
            this.wzpTemplate.PerformLayout();
            this.wzpReportType.ResumeLayout(false);
            this.wzpReportType.PerformLayout();
            this.wzpHarness.ResumeLayout(false);
            this.wzpHarness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarnessDSK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flxHarnessWSP)).EndInit();
            this.wzpElConfig.ResumeLayout(false);
            this.wzpElConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flxElConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
