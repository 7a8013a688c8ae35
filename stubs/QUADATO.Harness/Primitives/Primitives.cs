// Stand-in for the host application's UI primitives (QUADATO.Harness.Primitives.*): action
// buttons, forms, the progress window, the standard controls, the file chooser and the grid
// binder base, written from the report module's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Action = QUADATO.Harness.Common.Actions.Action;

namespace QUADATO.Harness.Primitives
{
    /// <summary>A toolbar button of an exposed action, in a named group.</summary>
    public abstract class ActionControlBase : Button
    {
        protected ActionControlBase(Action action, string group, string name)
        {
            Action = action;
            Group = group;
            Name = name;
        }

        public Action Action { get; }
        public string Group { get; }
    }
}

namespace QUADATO.Harness.Primitives.ActionControls
{
    /// <summary>Shows the action's Text and ToolTipText, follows Enabled and raises Execute when clicked.</summary>
    public class ActionControlButton : ActionControlBase
    {
        private readonly ToolTip _tip = new ToolTip();

        public ActionControlButton(Action action, string group, string name) : base(action, group, name)
        {
            AutoSize = true;
            action.Changed += (s, e) => Follow();
            Click += (s, e) => action.DoExecute();
            Follow();
        }

        private void Follow()
        {
            Text = Action.Text ?? Name;
            Enabled = Action.Enabled;
            _tip.SetToolTip(this, Action.ToolTipText);
        }
    }
}

namespace QUADATO.Harness.Primitives.Forms
{
    public class FlexForm : Form { }

    /// <summary>A small window over the owner while the work runs on the UI thread.</summary>
    public class ProgressForm : Form
    {
        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(300, 70);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill });
        }

        public object Run(string title, Func<object[], object> work, Form owner)
        {
            Text = title;
            if (owner != null)
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            Show(owner);
            Refresh();
            try { return work(new object[0]); }
            finally { Close(); }
        }
    }
}

namespace QUADATO.Harness.Primitives.Utils
{
    public static class ControlUtils
    {
        public static void SetWizardTo2007(Wizard wizard)
        {
            wizard.HeaderStyle.BackColor = Color.White;
            wizard.FooterStyle.BackColor = SystemColors.Control;
        }
    }
}

namespace QUADATO.Harness.Primitives.StdControls
{
    public class TextBoxStd : TextBoxX { public bool IsControlInvalid { get; set; } }
    public class LabelStd : LabelX { public bool IsControlInvalid { get; set; } }
    public class CheckBoxStd : CheckBoxX { public bool IsControlInvalid { get; set; } }
    public class GroupBoxStd : StyledPanel { public bool IsControlInvalid { get; set; } }
}

namespace QUADATO.Harness.Primitives.Browsers
{
    /// <summary>A path text box with a browse button that opens a file dialog.</summary>
    public class FileChooser : UserControl
    {
        private readonly TextBox _path = new TextBox { Dock = DockStyle.Fill };
        private readonly Button _browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };

        public FileChooser()
        {
            Height = 22;
            Controls.Add(_path);
            Controls.Add(_browse);
            _path.TextChanged += (s, e) => PathChanged?.Invoke(this, EventArgs.Empty);
            _browse.Click += (s, e) => Browse();
        }

        public event EventHandler PathChanged;

        public string Path { get => _path.Text; set => _path.Text = value; }
        public string Filter { get; set; }
        public string InitialPath { get; set; }
        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; }
        public string DefaultExt { get; set; }
        public string DefaultName { get; set; }
        public bool ReadOnly { get => _path.ReadOnly; set => _path.ReadOnly = value; }

        private void Browse()
        {
            using (var dialog = new OpenFileDialog { Filter = Filter, InitialDirectory = InitialPath, CheckFileExists = CheckFileExists,
                CheckPathExists = CheckPathExists, DefaultExt = DefaultExt, FileName = DefaultName })
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Path = dialog.FileName;
        }
    }
}

namespace QUADATO.Harness.Primitives.Grids.FlexGrid.Binders
{
    /// <summary>The tag of one grid row: the bound item.</summary>
    public class RowData<T>
    {
        public RowData(T data, int level) { Data = data; }
        public T Data { get; }
    }

    /// <summary>
    /// Binds a grid to a data source of TRow items, one grid row per item. Setting Grid hooks the
    /// grid's events, resets the columns to the fixed ones and the sorting to the grid's default,
    /// adds the columns and loads the rows.
    /// </summary>
    public abstract class FlexBinderRowReadOnly<TData, TRow> : IDisposable where TData : class, IEnumerable<TRow>
    {
        protected TData _data;
        protected FlexFlexGrid _grid;
        protected bool[] _allowSortingOnColumns;

        public TData DataSource { get => _data; set => _data = value; }

        public FlexFlexGrid Grid
        {
            get => _grid;
            set
            {
                _grid = value;
                SetupGridEvents();
                _grid.Cols.Count = _grid.Cols.Fixed;
                _grid.AllowSorting = AllowSortingEnum.SingleColumn;
                SetColumns();
                Load();
            }
        }

        public void Load()
        {
            _grid.Rows.Count = _grid.Rows.Fixed;
            foreach (TRow item in _data)
            {
                RowData<TRow> rowData = CreateNewRowData(item);
                Row row = _grid.Rows.Add();
                row.UserData = rowData;
                SetRowData(item, row, rowData);
            }
            AfterLoad();
        }

        public virtual void Dispose()
        {
            if (_grid != null)
                _grid.BeforeSort -= Grid_BeforeSort;
        }

        protected virtual void SetupGridEvents() => _grid.BeforeSort += Grid_BeforeSort;
        protected virtual string GetSortingIdentifier() => GetType().FullName;
        protected virtual void AfterLoad() { }
        protected virtual void SetColumns() { }
        protected abstract void SetRowData(TRow data, Row gridRow, RowData<TRow> gridRowData);
        protected abstract RowData<TRow> CreateNewRowData(TRow data);
        protected virtual void BeforeSortGridHandler(SortColEventArgs e) { }

        private void Grid_BeforeSort(object sender, SortColEventArgs e)
        {
            int column = e.Col - _grid.Cols.Fixed;
            if (_allowSortingOnColumns != null && column >= 0 && column < _allowSortingOnColumns.Length && _allowSortingOnColumns[column])
                BeforeSortGridHandler(e);
            else
                e.Handled = true;
        }
    }
}
