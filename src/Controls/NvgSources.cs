/*
 * A WinForms user control that lists a flex report's harness sources in a grid and shows the
 * report type, configuration, last update time and up-to-date status. Building it with a report
 * fills the grid through InitiateContent and runs UpdateContent once. After that, a timer calls
 * UpdateContent about every 2.5 seconds to recolor stale rows and switch the passed update action
 * on or off. Add and Remove change _flexRep.ReportSources, raise ContentChanged, then rebuild the
 * grid. Each data row holds its source's ReportedObjectID in UserData, which is how rows are
 * matched back to sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Report.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using System.ComponentModel;
using QUADATO.Harness.Primitives.StdControls;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using C1.Win.C1FlexGrid;

namespace QUADATO.Harness.Report.Controls
{
    public partial class NvgSources : UserControl
    {
        #region Fields
        /// <summary>
        /// Enabled while the report is out of date and disabled while it is current; it may be
        /// null, so every use checks it first.
        /// </summary>
        private Common.Actions.Action _acUpdate;
        /// <summary>
        /// InitiateContent, UpdateContent and the button handlers dereference it, so it must be set
        /// before any of them runs.
        /// </summary>
        public ProjectCore.FlexReport _flexRep;
        #endregion

        #region Ctors

        /// <summary>
        /// Builds the controls and loads localized texts only; it neither fills the grid nor starts
        /// the timer.
        /// </summary>
        public NvgSources()
        {
            InitializeComponent();
            Singleton<LRS>.Instance.Load(langRes1);
        }

        /// <summary>
        /// The fields are set before InitiateContent reads them, and the timer starts last, so the
        /// first tick sees a filled grid.
        /// </summary>
        public NvgSources(ProjectCore.FlexReport report, Common.Actions.Action updateAction)
            : this()
        {
            _flexRep = report;
            _acUpdate = updateAction;

            InitiateContent();
            UpdateContent();
            tmrUpdate.Start();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The status begins as the report's own state and is forced to out of date by any stale
        /// source whose designer is found. For example, a current report with one stale source that
        /// has a designer gets an orange-red row, the OutOfDate status and an enabled action. A
        /// stale source with no designer only colors its row and shows not found.
        /// </summary>
        public void UpdateContent()
        {
            bool enabled = FlexReport.IsUpToDate(_flexRep);

            // Rows with no matching ID, such as row 0, leave curSource null and keep their color
            // and cells.
            foreach (Row row in srcsGrid.Rows)
            {
                ReportSource curSource = null;
                foreach (ReportSource source in _flexRep.ReportSources)
                {
                    // If several sources share an ID, the last one in the list wins.
                    if (source.ReportedObjectID == row.UserData as string)
                    {
                        curSource = source;
                    }
                }

                FlexDesigner fd = FlexReport.GetDesigner(curSource);

                if (curSource != null)
                {
                    if (!FlexReport.IsUpToDate(curSource))
                    {
                        row.StyleNew.ForeColor = System.Drawing.Color.OrangeRed;
                        if (fd != null)
                        {
                            enabled = false;
                        }
                        
                        // The date and author cells are refreshed only for stale rows, because
                        // current rows keep the values written by InitiateContent.
                        row[2] = fd != null ? fd.CommonProps.LastModified.ToString() : Singleton<LRS>.Instance["Studio", "NotFound", "LRS:not found!"];
                        row[3] = fd != null ? fd.CommonProps.LastModifiedBy : string.Empty;
                    }
                    else
                    {
                        // Resetting to black lets a row recover after an earlier tick colored it.
                        row.StyleNew.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }

            if (!enabled)
            {
                txtStatus.ForeColor = System.Drawing.Color.Red;
                txtStatus.Text = Singleton<LRS>.Instance["OutOfDate", "OutOfDate"];

                if (_acUpdate != null)
                    _acUpdate.Enabled = true;
            }
            else
            {
                if (_acUpdate != null)
                    _acUpdate.Enabled = false;
                txtStatus.ForeColor = System.Drawing.Color.Green;
                txtStatus.Text = Singleton<LRS>.Instance["UpToDate", "UpToDate"];
            }
        }

        /// <summary>
        /// Rebuilds the grid and property fields from _flexRep and sets the status from the
        /// report-level check only.
        /// </summary>
        public void InitiateContent()
        {
            if (_flexRep != null && _flexRep.Reporter != null)
            {
                if (_flexRep.Reporter is QUADATO.Harness.ProjectCore.Report.HarnessesReporter ||
                    _flexRep.Reporter is QUADATO.Harness.ProjectCore.Report.CableUnitsReporter)
                {
                    // These reporter types get a fixed source list; nothing here turns the buttons
                    // back on.
                    btnAdd.Enabled = btnRemove.Enabled = false;
                }
            }
            int i = 1;
            string configName = string.Empty;
            // Keeps row 0 and drops the other Count - 1 rows, so data rows start at index 1, the
            // same as i.
            srcsGrid.Rows.RemoveRange(1, srcsGrid.Rows.Count - 1);
            // Only Harness sources get rows. Other sources stay in the list but are not shown and
            // cannot be selected for removal.
            foreach (ReportSource source in _flexRep.ReportSources)
            {
                if (source.SourceType == DerivationSourceDataType.Harness)
                {
                    var fds = FlexReport.GetDesigner(source);
                    if (fds != null)
                    {
                        // configName is overwritten for each harness source that has a designer,
                        // so the last one decides what txtConfiguration shows; if there is none,
                        // it stays empty.
                        if (source.ElConfigId != null)
                        {
                            var conf = fds.GetElectricalConfig(source.ElConfigId);
                            if (conf == null)
                            {
                                configName = Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"];
                            }
                            else
                            {
                                // For example, Name "Cfg1" with PartName "P7" gives "Cfg1 [P7]",
                                // and an empty PartName gives "Cfg1".
                                configName = conf.Name + (string.IsNullOrEmpty(conf.PartName) ? "" : " [" + conf.PartName + "]");
                            }
                        }
                        else
                        {
                            configName = Singleton<LRS>.Instance["Studio", "AllConfigurations", "AllConfigurations"];
                        }
                    }

                    srcsGrid.Rows.Add();
                    srcsGrid[i, 0] = source.ReportedObjectName;
                    srcsGrid[i, 1] = source.ParentName;
                    srcsGrid[i, 2] = fds != null ? fds.CommonProps.LastModified.ToString() : Singleton<LRS>.Instance["Studio", "NotFound", "LRS:not found!"];
                    srcsGrid[i, 3] = fds != null ? fds.CommonProps.LastModifiedBy : string.Empty;
                    // This ID links the row to its source for UpdateContent and btnRemove_Click.
                    srcsGrid.Rows[i].UserData = source.ReportedObjectID;
                    i++;
                }
            }

            // Looked up by the reporter's full type name, which is also the fallback text.
            txtReportType.Text = Singleton<LRS>.Instance["Report", _flexRep.Reporter.GetType().ToString(), _flexRep.Reporter.GetType().ToString()];
            txtConfiguration.Text = configName;
            txtLastUpdated.Text = _flexRep.LastUpdated.ToString();

            if (!FlexReport.IsUpToDate(_flexRep))
            {
                txtStatus.ForeColor = System.Drawing.Color.Red;
                txtStatus.Text = Singleton<LRS>.Instance["OutOfDate", "OutOfDate"];

                if (_acUpdate != null)
                    _acUpdate.Enabled = true;
            }
            else
            {
                txtStatus.ForeColor = System.Drawing.Color.Green;
                txtStatus.Text = Singleton<LRS>.Instance["UpToDate", "UpToDate"];
                if (_acUpdate != null)
                    _acUpdate.Enabled = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Turns periodic refresh on or off by enabling or disabling the timer.
        /// </summary>
        public bool UpdateData
        {
            get { return tmrUpdate.Enabled; }
            set { tmrUpdate.Enabled = value; }
        }

        #endregion

        #region EventHandlers

        private void button1_Click(object sender, EventArgs e)
        {
            UpdateContent();
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            UpdateContent();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A cable-units reporter excludes harness sources, a harnesses reporter excludes
            // cable-unit sources, and any other reporter allows both.
            bool harnessReportSource = !(_flexRep.Reporter is CableUnitsReporter);
            bool cableUnitReportSource = !(_flexRep.Reporter is HarnessesReporter);

            WizNewReport wiz = new WizNewReport("name", _flexRep.Project, _flexRep.Project.GetVariant(_flexRep),
                   _flexRep.ReportSources.ConvertAll(item => item as ProjectCore.ReportSource),
                harnessReportSource, cableUnitReportSource);

            if (wiz.ShowDialog() == DialogResult.OK)
            {
                // The new sources are appended and listeners are told before the grid is rebuilt
                // from the longer list.
                _flexRep.ReportSources.AddRange(wiz.GetReportSource());
                OnContentChanged();

                InitiateContent();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Collects the IDs of all selected rows; the grid's ListBox selection mode allows
            // several.
            List<string> guidsToRemove = new List<string>();
            foreach (Row row in srcsGrid.Rows)
            {
                if (row.Selected)
                {
                    guidsToRemove.Add(row.UserData.ToString());
                }
            }
            if (guidsToRemove.Count() == 0)
            {
                FlexMessageBox.ShowText(FlexMessageBox.Type.Warning, FlexMessageBox.Buttons.OK, "Select Harness to remove.", false);
                return;
            }

            if (FlexMessageBox.ShowText(FlexMessageBox.Type.Warning, FlexMessageBox.Buttons.YesNo,
                "Selected Harness will be removed. Continue?", false) == DialogResult.No)
            {
                return;
            }

            // A new list is built from the sources whose ID was not selected. For example, sources
            // A, B, C with B selected leave A, C.
            List<ReportSource> newReportSources = new List<ReportSource>();
            bool match = false;
            foreach (ReportSource source in _flexRep.ReportSources)
            {
                match = false;
                foreach (string guidToRemove in guidsToRemove)
                {
                    if (source.ReportedObjectID == guidToRemove)
                    {
                        match = true;
                        break;
                    }
                }

                if (!match)
                {
                    newReportSources.Add(source);
                }
            }
            // The list is converted back to IDataSource to fit the ReportSources property type.
            _flexRep.ReportSources = newReportSources.ConvertAll(item => item as IDataSource);

            OnContentChanged();

            InitiateContent();
        }

        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void OnContentChanged()
        {
            if (ContentChanged != null)
                ContentChanged.Invoke(this, new EventArgs());
        }
        #endregion

        #region Events

        public event EventHandler ContentChanged;

        #endregion

        #region COMPONENTS_CODE
        /// <summary>
        /// Disposing components also disposes the timer, image list and langRes1, which were
        /// created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, grid and property group and registers each control with langRes1 for
        /// localization. The grid starts with only row 0, which InitiateContent keeps.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NvgSources));
            this.imlToolbar = new System.Windows.Forms.ImageList(this.components);
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            this.barHarnessSource = new DevComponents.DotNetBar.Bar();
            this.btnAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnRemove = new DevComponents.DotNetBar.ButtonItem();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.srcsGrid = new QUADATO.Harness.Primitives.Grids.FlexGrid.FlexFlexGrid();
            this.grpReportProps = new QUADATO.Harness.Primitives.StdControls.GroupBoxStd();
            this.txtReportType = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblReportType = new DevComponents.DotNetBar.LabelX();
            this.txtConfiguration = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.txtStatus = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblConfiguration = new DevComponents.DotNetBar.LabelX();
            this.txtLastUpdated = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lblLastReportUpdate = new DevComponents.DotNetBar.LabelX();
            this.lblStatus = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHarnessSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcsGrid)).BeginInit();
            this.grpReportProps.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlToolbar
            // 
            this.imlToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlToolbar.ImageStream")));
            this.langRes1.SetLRSable(this.imlToolbar, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.imlToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imlToolbar.Images.SetKeyName(0, "16_LayersManager.ico");
            this.imlToolbar.Images.SetKeyName(1, "16_SortOccs2Layers.ico");
            this.imlToolbar.Images.SetKeyName(2, "16_DefaultLayer.ico");
            // 
            // langRes1
            // 
            this.langRes1.CallInEndInit = false;
            this.langRes1.ControlClass = "NvgSources";
            this.langRes1.Namespace = "Report";
            this.langRes1.Parent = this;
            // 
            // barHarnessSource
            // 
            this.barHarnessSource.AccessibleDescription = "";
            this.barHarnessSource.AccessibleName = "";
            this.barHarnessSource.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.barHarnessSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.barHarnessSource.DockTabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.barHarnessSource.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.barHarnessSource.Images = this.imlToolbar;
            this.barHarnessSource.IsMaximized = false;
            this.barHarnessSource.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAdd,
            this.btnRemove});
            this.barHarnessSource.Location = new System.Drawing.Point(0, 0);
            this.langRes1.SetLRSable(this.barHarnessSource, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.barHarnessSource.Name = "barHarnessSource";
            this.barHarnessSource.RoundCorners = false;
            this.barHarnessSource.SingleLineColor = System.Drawing.Color.Transparent;
            this.barHarnessSource.Size = new System.Drawing.Size(430, 25);
            this.barHarnessSource.Stretch = true;
            this.barHarnessSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barHarnessSource.TabIndex = 32;
            this.barHarnessSource.TabStop = false;
            this.barHarnessSource.Tag = "";
            this.barHarnessSource.Text = "bar1";
            // 
            // btnAdd
            // 
            this.btnAdd.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAdd.Icon")));
            this.langRes1.SetLRSable(this.btnAdd, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Text = "#Add";
            this.btnAdd.Tooltip = "#";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRemove.Icon")));
            this.langRes1.SetLRSable(this.btnRemove, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Text = "#Remove";
            this.btnRemove.Tooltip = "#";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 2500;
            this.langRes1.SetLRSable(this.tmrUpdate, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // srcsGrid
            // 
            this.srcsGrid.AllowDeselect = true;
            this.srcsGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.srcsGrid.BackColor = System.Drawing.Color.WhiteSmoke;
            this.srcsGrid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Light3D;
            this.srcsGrid.ColumnInfo = resources.GetString("srcsGrid.ColumnInfo");
            this.srcsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.srcsGrid.DoNotUseAlternate = false;
            this.srcsGrid.EditOptions = C1.Win.C1FlexGrid.EditFlags.None;
            this.srcsGrid.ExtendLastCol = true;
            this.srcsGrid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.srcsGrid.IsControlInvalid = false;
            this.srcsGrid.Location = new System.Drawing.Point(0, 25);
            this.langRes1.SetLRSable(this.srcsGrid, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.srcsGrid.Name = "srcsGrid";
            this.srcsGrid.Rows.Count = 1;
            this.srcsGrid.Rows.DefaultSize = 17;
            this.srcsGrid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.srcsGrid.Size = new System.Drawing.Size(430, 173);
            this.srcsGrid.TabIndex = 35;
            
            // 
            // grpReportProps
            // 
            this.grpReportProps.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpReportProps.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpReportProps.Controls.Add(this.txtReportType);
            this.grpReportProps.Controls.Add(this.lblReportType);
            this.grpReportProps.Controls.Add(this.txtConfiguration);
            this.grpReportProps.Controls.Add(this.txtStatus);
            this.grpReportProps.Controls.Add(this.lblConfiguration);
            this.grpReportProps.Controls.Add(this.txtLastUpdated);
            this.grpReportProps.Controls.Add(this.lblLastReportUpdate);
            this.grpReportProps.Controls.Add(this.lblStatus);
            // 
            // 
            // 
            this.grpReportProps.DisabledBackColor = System.Drawing.Color.Empty;
            this.grpReportProps.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpReportProps.DrawTitleBox = false;
            this.grpReportProps.IsControlInvalid = false;
            this.grpReportProps.Location = new System.Drawing.Point(0, 198);
            this.langRes1.SetLRSable(this.grpReportProps, QUADATO.Harness.Common.LrsSystem.LRSOption.Setup);
            this.grpReportProps.Name = "grpReportProps";
            this.grpReportProps.Padding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.grpReportProps.Size = new System.Drawing.Size(430, 181);
            // 
            // 
            // 
            this.grpReportProps.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpReportProps.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.grpReportProps.Style.BorderBottomWidth = 1;
            this.grpReportProps.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.grpReportProps.Style.BorderLeftWidth = 1;
            this.grpReportProps.Style.BorderRightWidth = 1;
            this.grpReportProps.Style.BorderTopWidth = 1;
            this.grpReportProps.Style.CornerDiameter = 4;
            this.grpReportProps.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpReportProps.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpReportProps.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpReportProps.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpReportProps.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpReportProps.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpReportProps.TabIndex = 36;
            // 
            // txtReportType
            // 
            this.txtReportType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReportType.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.txtReportType.Border.Class = "TextBoxBorder";
            this.txtReportType.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtReportType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtReportType.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtReportType.Location = new System.Drawing.Point(11, 26);
            this.langRes1.SetLRSable(this.txtReportType, QUADATO.Harness.Common.LrsSystem.LRSOption.AllCountriesButNotThisLanguage);
            this.txtReportType.Name = "txtReportType";
            this.txtReportType.ReadOnly = true;
            this.txtReportType.Size = new System.Drawing.Size(404, 20);
            this.txtReportType.TabIndex = 12;
            // 
            // lblReportType
            // 
            this.lblReportType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReportType.AutoSize = true;
            // 
            // 
            // 
            this.lblReportType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblReportType.Location = new System.Drawing.Point(12, 11);
            this.langRes1.SetLRSable(this.lblReportType, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.lblReportType.Name = "lblReportType";
            this.lblReportType.Size = new System.Drawing.Size(66, 15);
            this.lblReportType.TabIndex = 11;
            this.lblReportType.Text = "Report Type:";
            // 
            // txtConfiguration
            // 
            this.txtConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfiguration.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.txtConfiguration.Border.Class = "TextBoxBorder";
            this.txtConfiguration.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtConfiguration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtConfiguration.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtConfiguration.Location = new System.Drawing.Point(11, 146);
            this.langRes1.SetLRSable(this.txtConfiguration, QUADATO.Harness.Common.LrsSystem.LRSOption.AllCountriesButNotThisLanguage);
            this.txtConfiguration.Name = "txtConfiguration";
            this.txtConfiguration.ReadOnly = true;
            this.txtConfiguration.Size = new System.Drawing.Size(404, 20);
            this.txtConfiguration.TabIndex = 10;
            // 
            // txtStatus
            // 
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStatus.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.txtStatus.Border.Class = "TextBoxBorder";
            this.txtStatus.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtStatus.ForeColor = System.Drawing.Color.Green;
            this.txtStatus.Location = new System.Drawing.Point(11, 66);
            this.langRes1.SetLRSable(this.txtStatus, QUADATO.Harness.Common.LrsSystem.LRSOption.AllCountriesButNotThisLanguage);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new System.Drawing.Size(404, 20);
            this.txtStatus.TabIndex = 7;
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfiguration.AutoSize = true;
            // 
            // 
            // 
            this.lblConfiguration.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblConfiguration.Location = new System.Drawing.Point(12, 131);
            this.langRes1.SetLRSable(this.lblConfiguration, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(71, 15);
            this.lblConfiguration.TabIndex = 9;
            this.lblConfiguration.Text = "Configuration:";
            // 
            // txtLastUpdated
            // 
            this.txtLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtLastUpdated.Border.Class = "TextBoxBorder";
            this.txtLastUpdated.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtLastUpdated.Location = new System.Drawing.Point(11, 106);
            this.langRes1.SetLRSable(this.txtLastUpdated, QUADATO.Harness.Common.LrsSystem.LRSOption.AllCountriesButNotThisLanguage);
            this.txtLastUpdated.Name = "txtLastUpdated";
            this.txtLastUpdated.ReadOnly = true;
            this.txtLastUpdated.Size = new System.Drawing.Size(404, 20);
            this.txtLastUpdated.TabIndex = 5;
            // 
            // lblLastReportUpdate
            // 
            this.lblLastReportUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastReportUpdate.AutoSize = true;
            // 
            // 
            // 
            this.lblLastReportUpdate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastReportUpdate.Location = new System.Drawing.Point(12, 91);
            this.langRes1.SetLRSable(this.lblLastReportUpdate, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.lblLastReportUpdate.Name = "lblLastReportUpdate";
            this.lblLastReportUpdate.Size = new System.Drawing.Size(99, 15);
            this.lblLastReportUpdate.TabIndex = 8;
            this.lblLastReportUpdate.Text = "Last Report update:";
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.AutoSize = true;
            // 
            // 
            // 
            this.lblStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblStatus.Location = new System.Drawing.Point(12, 51);
            this.langRes1.SetLRSable(this.lblStatus, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 15);
            this.lblStatus.TabIndex = 6;
            this.lblStatus.Text = "Status:";
            // 
            // NvgSources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.srcsGrid);
            this.Controls.Add(this.grpReportProps);
            this.Controls.Add(this.barHarnessSource);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.NoLRSCountry);
            this.Name = "NvgSources";
            this.Size = new System.Drawing.Size(430, 379);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barHarnessSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.srcsGrid)).EndInit();
            this.grpReportProps.ResumeLayout(false);
            this.grpReportProps.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imlToolbar;
        private LangRes langRes1;
        private Bar barHarnessSource;
        private ButtonItem btnAdd;
        private ButtonItem btnRemove;
        /// <summary>
        /// Ticks every 2500 ms once started, and each tick calls UpdateContent.
        /// </summary>
        private System.Windows.Forms.Timer tmrUpdate;
        /// <summary>
        /// Columns 0 to 3 hold the name, parent, last-modified time and last-modified-by values.
        /// </summary>
        private FlexFlexGrid srcsGrid;
        private GroupBoxStd grpReportProps;
        private TextBoxX txtConfiguration;
        private TextBoxX txtStatus;
        private LabelX lblConfiguration;
        private TextBoxX txtLastUpdated;
        private LabelX lblLastReportUpdate;
        private LabelX lblStatus;
        private TextBoxX txtReportType;
        private LabelX lblReportType;
        #endregion
    }
}
