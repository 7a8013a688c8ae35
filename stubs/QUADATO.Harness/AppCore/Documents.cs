// Stand-in for the host application's document framework (QUADATO.Harness.AppCore.*): document
// windows, the controls they host, side-bar panels and the layout store. The host is a CAD system
// that is not rebuilt here; these classes run the report module's documents the way the host does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QUADATO.Harness.Common.Actions;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.Primitives.ActionControls;
using QUADATO.Harness.ProjectCore;
using Action = QUADATO.Harness.Common.Actions.Action;
using BaseControl = QUADATO.Harness.AppCore.Controls.BaseControl;
using SideBarItem = QUADATO.Harness.AppCore.Controls.SideBarItem;

namespace QUADATO.Harness.AppCore.UIProvider
{
    /// <summary>The docking manager: the window layout, a named value per part.</summary>
    public class DockManager
    {
        public Dictionary<string, string> Layout { get; } = new Dictionary<string, string>();
    }

    public class BaseUIProvider
    {
        public DockManager Manager { get; } = new DockManager();
    }
}

namespace QUADATO.Harness.AppCore.Utils
{
    /// <summary>Saves and loads a docking manager's layout in a file of the user's settings folder.</summary>
    public static class UIFormSet
    {
        public static string Folder { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUADATO");

        public static void SaveDockSites(string fileName, UIProvider.DockManager manager)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(Path.Combine(Folder, fileName), manager.Layout.Select(p => p.Key + "=" + p.Value));
        }

        public static void LoadDockSites(string fileName, UIProvider.DockManager manager)
        {
            string path = Path.Combine(Folder, fileName);
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path).Where(l => l.Contains("=")))
                manager.Layout[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }
    }
}

namespace QUADATO.Harness.AppCore.Shared
{
    public enum HpDModule { REPORT }
}

namespace QUADATO.Harness.AppCore.Interfaces
{
    public interface IAccessoryReportComparer
    {
        List<string[]> SortAccessoryReport(List<string[]> items, SortOrder order, string sortColumnName, int sortColumnIndex, int partOfColumnIndex, int nameColumnIndex, int quantityColumnIndex = -1);
    }
}

namespace QUADATO.Harness.API.Plugins.Core
{
    public interface ICtrlReport { }
}

namespace QUADATO.Harness.AppCore.Documents
{
    public enum SaveResult { NoChangesNecessary, SuccessfullySaved, Failed, CanceledByUser }

    /// <summary>
    /// A document window hosting controls. The host opens it with OpenDocument (after setting
    /// FlexDataSource), saves it with SaveDocument and closes it with CloseDocument.
    /// </summary>
    public abstract class BaseStudioDoc : UserControl
    {
        protected string _docName;
        protected string _selectedID;
        protected UIProvider.BaseUIProvider _UI;
        protected Dictionary<string, Control> _controls = new Dictionary<string, Control>();
        protected Action acSave;
        protected LangRes langRes1 = new LangRes();
        protected ActionList _alp_Main = new ActionList();
        private List<ActionControlBase> _exposed;

        protected BaseStudioDoc()
        {
            acSave = new Action(null) { Name = "acSave", Text = "Save", ToolTipText = "Save the document" };
            acSave.Execute += (s, e) => SaveDocument(true, new StringBuilder(), new StringBuilder());
            _alp_Main.Actions.Add(acSave);
        }

        protected BaseStudioDoc(UIProvider.BaseUIProvider uiProv, bool isNewDoc) : this()
        {
            _UI = uiProv;
        }

        /// <summary>The document that was activated last.</summary>
        public static BaseStudioDoc ActiveDocument { get; private set; }

        public bool Modified { get; set; }
        public List<SideBarItem> SideBarItems { get; } = new List<SideBarItem>();

        public abstract ICommonDocProps FlexDataSource { get; set; }
        public abstract ICloneable FlexDataSettings { get; set; }

        /// <summary>Creates the controls, shows them (the selected one first), loads them and activates the document.</summary>
        public void OpenDocument()
        {
            OnDI_CreateControls();
            foreach (var pair in _controls.OrderBy(p => p.Key != _selectedID))
            {
                pair.Value.Dock = DockStyle.Fill;
                pair.Value.Visible = pair.Key == _selectedID;
                Controls.Add(pair.Value);
            }
            foreach (BaseControl control in _controls.Values.OfType<BaseControl>())
            {
                SideBarItems.AddRange(control.GetSideBarItems());
                control.LoadControl();
            }
            ActivateDocument();
        }

        /// <summary>The buttons of the document's and its controls' exposed actions, made once.</summary>
        public List<ActionControlBase> GetExposedActions()
        {
            if (_exposed == null)
            {
                _exposed = CreateExposedActionList();
                foreach (BaseControl control in _controls.Values.OfType<BaseControl>())
                    _exposed.AddRange(control.ExposedActions);
            }
            return _exposed;
        }

        /// <summary>Validates every control, then writes the document; true when it was written.</summary>
        public virtual bool SaveDocument(bool backup, StringBuilder err, StringBuilder warnings)
        {
            foreach (BaseControl control in _controls.Values.OfType<BaseControl>())
                if (!control.ValidateContent(err, warnings))
                    return false;
            return InnerSaveDocument() == SaveResult.SuccessfullySaved;
        }

        public void CloseDocument()
        {
            foreach (BaseControl control in _controls.Values.OfType<BaseControl>())
                control.CloseControl();
            DeActivateDocument();
            Dispose();
        }

        protected virtual List<ActionControlBase> CreateExposedActionList() => new List<ActionControlBase> { new ActionControlButton(acSave, "File", "Save") };
        protected virtual void OnDI_CreateControls() { }
        protected abstract SaveResult InnerSaveDocument();
        protected virtual void ActivateDocument() { ActiveDocument = this; }

        protected virtual void DeActivateDocument()
        {
            if (ActiveDocument == this)
                ActiveDocument = null;
        }

        /// <summary>Writes a backup copy of the report's file beside it.</summary>
        protected void BackupClosedEntity(FlexReport entity)
        {
            if (entity != null && File.Exists(entity.Path))
                File.Copy(entity.Path, entity.BackupPath, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (ActiveDocument == this)
                ActiveDocument = null;
            base.Dispose(disposing);
        }
    }
}

namespace QUADATO.Harness.AppCore.Controls
{
    public enum eSideBarGlobalItems { None, Properties, DataSources, AdvancedSearch }

    /// <summary>One side-bar panel of a control.</summary>
    public class SideBarItem
    {
        public SideBarItem(string id, string ns, string label, Control panel, eSideBarGlobalItems slot, bool b1, bool b2, string helpTopic)
            : this(id, ns, label, panel, slot, b1, helpTopic) { }

        public SideBarItem(string id, string ns, string label, Control panel, eSideBarGlobalItems slot, bool b1, string helpTopic)
        {
            ID = id;
            Label = label;
            Panel = panel;
        }

        public string ID { get; }
        public string Label { get; }
        public Control Panel { get; }
    }

    /// <summary>A control hosted by a document; its Modified flag marks the document modified.</summary>
    public class BaseControl : UserControl
    {
        protected ActionList alpBaseLC = new ActionList();
        protected LangRes langRes1 = new LangRes();
        protected ToolTip _toolTipInfo = new ToolTip();
        protected Action acCmdRecord = new Action(null) { Name = "acCmdRecord" };
        protected Action acCmdPlay = new Action(null) { Name = "acCmdPlay" };
        protected Action acCmdPlayOne = new Action(null) { Name = "acCmdPlayOne" };
        protected Action acCmdStop = new Action(null) { Name = "acCmdStop" };
        protected string _lrsNamespace;
        protected Shared.HpDModule _hpdModule;
        protected bool _isLoaded;
        protected UIProvider.BaseUIProvider _barUIProvider;
        private bool _modified;
        private List<Primitives.ActionControlBase> _exposed;

        public BaseControl(UIProvider.BaseUIProvider ui)
        {
            _barUIProvider = ui ?? new UIProvider.BaseUIProvider();
            StudioSettings.Instance.SettingsChanged += OnSettingsChanged;
        }

        public bool Modified
        {
            get => _modified;
            set
            {
                _modified = value;
                if (value && FindDocument() is Documents.BaseStudioDoc doc)
                    doc.Modified = true;
            }
        }

        internal List<Primitives.ActionControlBase> ExposedActions => _exposed ?? (_exposed = CreateExposedActionList());

        public virtual IEnumerable<SideBarItem> GetSideBarItems() => new SideBarItem[0];
        public virtual void ActivateControlOnce()
        {
            // The localisation namespace is set by the derived constructor after its
            // InitializeComponent, so the texts are applied again under it here.
            if (_lrsNamespace != null)
            {
                langRes1.Namespace = _lrsNamespace;
                LRS.Instance.Load(langRes1);
            }
        }
        public virtual void BeforeDestroy() { }
        public virtual bool ValidateContent(StringBuilder errorMsg, StringBuilder warnings) => true;

        internal void LoadControl()
        {
            OnCI_LoadLayout();
            OnCI_LoadData();
            ActivateControlOnce();
        }

        internal void CloseControl()
        {
            BeforeDestroy();
            OnCI_SaveLayout();
        }

        protected virtual List<Primitives.ActionControlBase> CreateExposedActionList() => new List<Primitives.ActionControlBase>();
        protected virtual void OnCI_LoadData() { }
        protected virtual void OnCI_SaveLayout() { }
        protected virtual void OnCI_LoadLayout() { }
        protected virtual void OnSettingsChanged(object sender, EPEventArg e) { }

        protected void OnDataSaved(object sender, EventArgs e) => Modified = false;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => alpBaseLC.ProcessKey(keyData, true) || base.ProcessCmdKey(ref msg, keyData);

        protected override void Dispose(bool disposing)
        {
            StudioSettings.Instance.SettingsChanged -= OnSettingsChanged;
            base.Dispose(disposing);
        }

        private Control FindDocument()
        {
            Control c = Parent;
            while (c != null && !(c is Documents.BaseStudioDoc))
                c = c.Parent;
            return c;
        }
    }
}
