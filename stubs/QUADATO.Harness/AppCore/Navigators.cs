// Stand-in for the host application's side-bar navigator panels (general information and custom
// properties of a document) and its save-as-template command.
using System;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.AppCore.Documents;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.AppCore.Navigators
{
    /// <summary>A panel of labelled text boxes and check boxes; every edit raises ContentChanged.</summary>
    public class NavigatorPanel : UserControl
    {
        private int _top = 4;

        public event EventHandler ContentChanged;

        protected TextBox AddField(string label, string text, bool multiline = false)
        {
            Controls.Add(new Label { Text = label, Left = 4, Top = _top, AutoSize = true });
            var box = new TextBox { Text = text, Left = 4, Top = _top + 16, Width = Width - 8, Multiline = multiline, Height = multiline ? 80 : 20,
                Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None };
            box.TextChanged += (s, e) => OnContentChanged();
            Controls.Add(box);
            _top += box.Height + 22;
            return box;
        }

        protected void OnContentChanged() => ContentChanged?.Invoke(this, EventArgs.Empty);
    }

    public class NvgGeneralInfoRevision : NavigatorPanel
    {
        private readonly TextBox _createdBy, _lastModifiedBy, _description, _revision;

        public NvgGeneralInfoRevision(FlexReport report)
        {
            _createdBy = AddField("Created by:", report.CommonProps.CreatedBy);
            _lastModifiedBy = AddField("Last modified by:", report.CommonProps.LastModifiedBy);
            _description = AddField("Description:", report.CommonProps.Description, true);
            _revision = AddField("Revision:", report.CommonProps.RevisionText);
        }

        public string DocCreatedBy => _createdBy.Text;
        public string DocLastModifiedBy => _lastModifiedBy.Text;
        public string Description => _description.Text;
        public string RevisionText => _revision.Text;
    }

    /// <summary>Custom properties, one "name=value" a line, and the preview text.</summary>
    public class NvgProperties : NavigatorPanel
    {
        private readonly TextBox _properties, _preview;
        private readonly CheckBox _extPreview;

        public NvgProperties(FlexReport report)
        {
            _properties = AddField("Custom properties (name=value):", string.Join(Environment.NewLine, report.CommonProps.CustomProps.Select(p => p.Key + "=" + p.Value)), true);
            _preview = AddField("Preview:", report.CommonProps.Preview, true);
            _preview.ReadOnly = true;
            _extPreview = new CheckBox { Text = "External preview", Left = 4, Top = _preview.Bottom + 4, AutoSize = true, Checked = report.CommonProps.ExtPreview };
            _extPreview.CheckedChanged += (s, e) => OnContentChanged();
            Controls.Add(_extPreview);
        }

        public PropertyList PropertyList
        {
            get
            {
                var list = new PropertyList();
                foreach (string line in _properties.Lines.Where(l => l.Contains("=")))
                    list[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
                return list;
            }
        }

        public bool ExtPreview => _extPreview.Checked;
        public string Preview { get => _preview.Text; set => _preview.Text = value; }
    }
}

namespace QUADATO.Harness.Actuator.Commands.BaseCommands
{
    /// <summary>Saves the active document's report as a template (*.hxrt), asking for the path unless silent.</summary>
    public abstract class BaseSaveDocAsTemplateCmd : ICloneable, IDisposable
    {
        protected bool _noGui;
        protected string _filePath;

        public void Execute()
        {
            string path = _filePath;
            if (!_noGui)
                using (var dialog = new SaveFileDialog { Filter = GetSaveFileDialogFilter(), DefaultExt = "hxrt", AddExtension = true })
                {
                    if (dialog.ShowDialog(GetForm()) != DialogResult.OK)
                        return;
                    path = dialog.FileName;
                }
            (BaseStudioDoc.ActiveDocument?.FlexDataSource as FlexReport)?.WriteTemplateTo(path);
        }

        public abstract object Clone();
        public virtual void Dispose() { }
        protected abstract Form GetForm();
        protected abstract string GetSaveFileDialogFilter();
    }
}
