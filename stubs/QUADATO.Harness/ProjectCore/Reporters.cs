// Stand-in for the host application's report engine (QUADATO.Harness.ProjectCore.Report and
// .Reports.*): report entries, the eleven reporters that build them from occurrences, and the
// formatter that holds the columns, the sort and the configuration dialog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Lrs;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Primitives.Grids.FlexGrid.Binders;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using TextComparer = QUADATO.Harness.Common.StringComparer.StringComparer;

namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>One report row: property values by column id, and where it came from.</summary>
    public class BaseReportEntry
    {
        public Dictionary<string, Property> Properties { get; } = new Dictionary<string, Property>();
        public Dictionary<string, Property> UserDefinedProperties { get; } = new Dictionary<string, Property>();
        public bool IsHeader { get; set; }
        public bool Sortable { get; set; } = true;
        public string OrigID { get; set; }
        public List<string> OrigDocIDs { get; set; }
        public string MasterID { get; set; } = string.Empty;
        public OccurrenceType OrigOccType { get; set; }

        public UNIT_CLASS GetUnitClass(string columnName) => Properties.TryGetValue(columnName, out Property p) ? p.PropDef.UnitClass.Type : UNIT_CLASS.U_NONE;
        public string GetStringValueByColumnName(string columnName) => Properties.TryGetValue(columnName, out Property p) ? p.GetDisplayValue()?.ToString() : null;
        public double GetFloatingPointValueByColumnName(string columnName) => Properties.TryGetValue(columnName, out Property p) ? p.ValueHolder.NumVal : double.NaN;
        public string GetStringValueByColumnIndex(int index) => Properties.Values.ElementAtOrDefault(index)?.GetDisplayValue()?.ToString();
        public double GetFloatingPointValueByColumnIndex(int index) => Properties.Values.ElementAtOrDefault(index)?.ValueHolder.NumVal ?? double.NaN;
    }

    /// <summary>A sum row.</summary>
    public class ReSum : BaseReportEntry
    {
        public ReSum() { Sortable = false; }
    }

    public static class RowExtensions
    {
        public static BaseReportEntry ExtractRowReportEntry(this Row row) => (row.UserData as RowData<BaseReportEntry>)?.Data;
    }

    /// <summary>Builds the entries of a report from the occurrences of its sources.</summary>
    public abstract class BaseReporter
    {
        public ReportFormater Formater { get; protected set; } = new ReportFormater();

        protected internal abstract IEnumerable<BaseReportEntry> Build(List<SourceData> data);

        protected static IEnumerable<BaseOccurrence> All(List<SourceData> data) => data.SelectMany(d => d.Occurrences).Distinct();

        /// <summary>One row of an occurrence: its name, kind, library part and properties.</summary>
        protected static BaseReportEntry Entry(BaseOccurrence o)
        {
            var e = new BaseReportEntry { OrigID = o.ID, OrigOccType = o.OccType };
            e.Properties["Name"] = new Property(o.Name);
            e.Properties["OccType"] = new Property(o.OccType.ToString());
            if (o.LibID != null)
                e.Properties["LibID"] = new Property(o.LibID);
            foreach (var p in o.Properties)
                e.Properties[p.Key] = new Property(p.Value.Value, p.Value.PropDef.UnitClass.Type);
            return e;
        }

        protected static IEnumerable<BaseReportEntry> OneRowEach(List<SourceData> data, Func<BaseOccurrence, bool> takes) => All(data).Where(takes).Select(Entry);

        /// <summary>One row per harness (or cable unit) source, with its designer and part count.</summary>
        protected static IEnumerable<BaseReportEntry> OwnerRows(List<SourceData> data, bool cableUnits) =>
            from d in data
            where d.Source.SourceType == DerivationSourceDataType.Main && d.Designer.Harnesses.Any(h => h.ID == d.Source.ReportedObjectID && h.IsCableUnit == cableUnits)
            select new BaseReportEntry
            {
                Properties =
                {
                    ["Name"] = new Property(d.Source.ReportedObjectName),
                    ["Designer"] = new Property(d.Designer.Name),
                    ["Parts"] = new Property((double)d.Occurrences.Count(o => o.LibID != null))
                }
            };
    }

    public class HarnessesReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OwnerRows(data, false);
    }

    public class CableUnitsReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OwnerRows(data, true);
    }
}

namespace QUADATO.Harness.ProjectCore.Reports.Reporters
{
    using QUADATO.Harness.ProjectCore.Report;

    public class CableReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OneRowEach(data, o => o.OccType == OccurrenceType.Cable);
    }

    public class ConnectorReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OneRowEach(data, o => o.OccType == OccurrenceType.Connector);
    }

    public class WireListReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OneRowEach(data, o => o.OccType == OccurrenceType.Wire);
    }

    public class SpecialComponentsReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OneRowEach(data, o => o.OccType == OccurrenceType.SpecialComponent);
    }

    /// <summary>One row per surface protection, with the bundles it covers.</summary>
    public class SurfaceProtectionReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) =>
            All(data).OfType<OccSurfaceProtectionBase>().Select(o =>
            {
                BaseReportEntry e = Entry(o);
                e.Properties["Bundles"] = new Property(string.Join(", ", o.Bundles.Select(b => b.Name)));
                return e;
            });
    }

    /// <summary>One row per part occurrence (every occurrence of a library part).</summary>
    public class FlatBOMReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) => OneRowEach(data, o => o.LibID != null);
    }

    /// <summary>One row per library part and version with its quantity, then a sum row.</summary>
    public class AggregatedBOMReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data)
        {
            var rows = All(data).Where(o => o.LibID != null).GroupBy(o => (o.LibID, o.LibVersion)).Select(g =>
            {
                BaseReportEntry e = Entry(g.First());
                e.Properties["LibVersion"] = new Property(g.Key.LibVersion ?? string.Empty);
                e.Properties["Quantity"] = new Property((double)g.Count());
                return e;
            }).ToList();
            rows.Add(new ReSum { Properties = { ["Name"] = new Property("Total"), ["Quantity"] = new Property((double)rows.Sum(r => r.Properties["Quantity"].ValueHolder.NumVal)) } });
            return rows;
        }
    }

    /// <summary>Per harness source a header row, followed by the parts of that harness.</summary>
    public class AssemblyReporter : BaseReporter
    {
        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data) =>
            data.Where(d => d.Source.SourceType == DerivationSourceDataType.Main).SelectMany(d =>
                new[] { new BaseReportEntry { IsHeader = true, Sortable = false, Properties = { ["Name"] = new Property(d.Source.ReportedObjectName) } } }
                .Concat(d.Occurrences.Where(o => o.LibID != null).Select(Entry)));
    }

    /// <summary>
    /// Accessories under their masters: each master with accessories, then its accessories (whose
    /// MasterID ends with the master's id), the "others" row with the accessories whose master is
    /// not in the report, and a sum row.
    /// </summary>
    public class AccessoryReporter : BaseReporter
    {
        public AccessoryReporter() { Formater = new ReportFormaterAccessories(); }

        /// <summary>The nearest master of the target (up its chain of masters) that is among the report's root instances.</summary>
        public BaseOccurrence GetMasters(BaseOccurrence target, HashSet<BaseOccurrence> rootInstancesInReport)
        {
            BaseOccurrence master = MasterOf(target);
            while (master != null && !rootInstancesInReport.Contains(master))
                master = MasterOf(master);
            return master;
        }

        protected internal override IEnumerable<BaseReportEntry> Build(List<SourceData> data)
        {
            List<BaseOccurrence> all = All(data).ToList();
            var rows = new List<BaseReportEntry>();
            void AddWithAccessories(BaseOccurrence o, string masterId)
            {
                BaseReportEntry e = Entry(o);
                e.MasterID = masterId;
                e.Properties["Quantity"] = new Property(1.0);
                rows.Add(e);
                foreach (BaseOccurrence a in all.Where(a => MasterOf(a) == o))
                    AddWithAccessories(a, o.ParentOrganizer?.ID + "." + o.ID);
            }
            foreach (BaseOccurrence master in all.Where(o => MasterOf(o) == null && all.Any(a => MasterOf(a) == o)))
                AddWithAccessories(master, string.Empty);
            rows.Add(new BaseReportEntry { OrigID = "others", OrigOccType = OccurrenceType.Others, Properties = { ["Name"] = new Property("Others") } });
            foreach (BaseOccurrence orphan in all.Where(o => MasterOf(o) != null && !all.Contains(MasterOf(o))))
                AddWithAccessories(orphan, MasterOf(orphan).ID);
            rows.Add(new ReSum { Properties = { ["Name"] = new Property("Total"), ["Quantity"] = new Property((double)rows.Count(r => r.Properties.ContainsKey("Quantity"))) } });
            return rows;
        }

        private static BaseOccurrence MasterOf(BaseOccurrence o) => (o as OccAttachedPart)?.MasterOccurrence ?? (o as BaseEncapsulatedOcc)?.MasterOccurrence;
    }
}

namespace QUADATO.Harness.ProjectCore.Reports
{
    public interface ISortableAccessoryItem
    {
        UNIT_CLASS GetUnitClass(string columnName);
        string GetStringValueByColumnName(string columnName);
        double GetFloatingPointValueByColumnName(string columnName);
        bool GetByColumnName { get; }
        string MasterID { get; }
        string ID { get; }
        bool IsRowOthers { get; }
        string GetStringValueByColumnIndex(int columnIndex);
        double GetFloatingPointValueByColumnIndex(int columnIndex);
    }
}

namespace QUADATO.Harness.ProjectCore.Reports.Formaters
{
    using QUADATO.Harness.ProjectCore.Report;

    public enum ColumnFormating { Default, BoolCross, BrushType }

    public class ReportColumn
    {
        public ReportColumn(string id, string name, ColumnFormating format, bool userDefined = false)
        {
            ColumnID = id;
            ColumnName = name;
            ColumnFormat = format;
            UserDefined = userDefined;
        }

        public string ColumnID { get; }
        public string ColumnName { get; set; }
        public ColumnFormating ColumnFormat { get; }
        public bool UserDefined { get; }
        internal string OriginalName { get; set; }
        public override string ToString() => ColumnName;
    }

    /// <summary>The configured default sort: a column and a direction.</summary>
    public class ReportColumnSort
    {
        public ReportColumnSort(string columnId, bool descending)
        {
            ColumnID = columnId;
            Descending = descending;
        }
        public string ColumnID { get; }
        public bool Descending { get; }
    }

    /// <summary>The formatted report: its entries, the shown columns in order, and the sort.</summary>
    public class ReportFormater : IEnumerable<BaseReportEntry>
    {
        private List<BaseReportEntry> _entries = new List<BaseReportEntry>();
        private readonly Dictionary<Property, object> _originals = new Dictionary<Property, object>();
        private string _sortColumnName = string.Empty;

        public List<ReportColumn> RepColumns { get; set; } = new List<ReportColumn>();
        public bool AllowSorting { get; set; } = true;
        public string SortColumnName { get => _sortColumnName; set => _sortColumnName = value ?? string.Empty; }
        public int SortColumnType { get; set; }
        public bool ReportUpdateRequired { get; set; }
        public ReportColumnSort SortType { get; set; } = new ReportColumnSort(null, false);

        /// <summary>The entries the report's reporter builds from its sources now; set by the report.</summary>
        internal Func<List<BaseReportEntry>> SourceEntries { get; set; }

        /// <summary>Every column the entries or the report's sources now have values for, the shown ones first.</summary>
        public List<ReportColumn> AvailableColumns
        {
            get
            {
                IEnumerable<BaseReportEntry> sourceEntries = SourceEntries?.Invoke() ?? new List<BaseReportEntry>();
                return RepColumns.Concat(ColumnsNotShown(_entries.Concat(sourceEntries))).ToList();
            }
        }

        /// <summary>
        /// Takes new entries; a formatter without columns takes one per property, in order of
        /// appearance, and one with columns keeps in each entry the values of its columns only.
        /// </summary>
        public void SetEntries(List<BaseReportEntry> entries)
        {
            _entries = entries;
            _originals.Clear();
            if (RepColumns.Count == 0)
                RepColumns = ColumnsNotShown(entries).ToList();
            foreach (BaseReportEntry e in entries)
            {
                foreach (string id in e.Properties.Keys.Where(id => !IsShown(id)).ToList())
                    e.Properties.Remove(id);
            }
            Sort(SortType);
        }

        /// <summary>Sorts the sortable entries by the column, the others after them in their order.</summary>
        public void Sort(ReportColumnSort sortType)
        {
            if (sortType?.ColumnID == null)
                return;
            IComparer<string> text = TextComparer.TextNumberComparer_Default();
            int Compare(BaseReportEntry x, BaseReportEntry y)
            {
                x.Properties.TryGetValue(sortType.ColumnID, out Property a);
                y.Properties.TryGetValue(sortType.ColumnID, out Property b);
                if (a == null || b == null)
                    return a == b ? 0 : a == null ? 1 : -1;
                int c = a.PropDef.UnitClass.Type == UNIT_CLASS.UNIT_CLASS_TEXT || b.PropDef.UnitClass.Type == UNIT_CLASS.UNIT_CLASS_TEXT
                    ? text.Compare(a.GetDisplayValue()?.ToString(), b.GetDisplayValue()?.ToString()) : a.ValueHolder.NumVal.CompareTo(b.ValueHolder.NumVal);
                return sortType.Descending ? -c : c;
            }
            _entries = _entries.Where(e => e.Sortable).OrderBy(e => e, Comparer<BaseReportEntry>.Create(Compare)).Concat(_entries.Where(e => !e.Sortable)).ToList();
        }

        public Form CreateEditor() => new ReportFormaterEditor(this);

        /// <summary>Translates the texts of one column; a null variant restores the original texts.</summary>
        public void TranslateColumnContent(string columnId, UserTranslation.LangVariant variant)
        {
            foreach (Property p in _entries.Select(e => e.Properties.TryGetValue(columnId, out Property p) ? p : null).Where(p => p?.Value is string))
            {
                if (!_originals.ContainsKey(p))
                    _originals[p] = p.Value;
                p.Value = variant == null ? _originals[p] : variant.Translate((string)_originals[p]);
            }
        }

        /// <summary>Translates the column captions into a loaded language; without one, restores them.</summary>
        public void TranslateReportColumns(string languageShortCut = null)
        {
            UserTranslation.LangVariant variant = Singleton<UserTranslation>.Instance.LoadedLanguageVariants.LastOrDefault(v => v.Shortcut == languageShortCut);
            foreach (ReportColumn c in RepColumns)
            {
                c.OriginalName = c.OriginalName ?? c.ColumnName;
                c.ColumnName = variant?.Translate(c.OriginalName) ?? c.OriginalName;
            }
        }

        public IEnumerator<BaseReportEntry> GetEnumerator() => _entries.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private bool IsShown(string columnId) => RepColumns.Any(c => c.ColumnID == columnId);

        private IEnumerable<ReportColumn> ColumnsNotShown(IEnumerable<BaseReportEntry> entries) =>
            entries.SelectMany(e => e.Properties).Where(p => !IsShown(p.Key))
                .GroupBy(p => p.Key).Select(g => NewColumn(g.Key, g.First().Value));

        private static ReportColumn NewColumn(string id, Property p) =>
            new ReportColumn(id, id, p.Value is FlexColor ? ColumnFormating.BrushType : p.Value is bool ? ColumnFormating.BoolCross : ColumnFormating.Default);
    }

    public class ReportFormaterAccessories : ReportFormater
    {
        public void SetData(List<BaseReportEntry> entries) => SetEntries(entries);
    }

    /// <summary>The report configuration dialog: shown columns and their order, the default sort, and whether sorting is allowed.</summary>
    public class ReportFormaterEditor : Form
    {
        private readonly ReportFormater _formater;
        private readonly CheckedListBox _columns = new CheckedListBox { Name = "lstColumns", Left = 8, Top = 8, Width = 220, Height = 200, CheckOnClick = true };
        private readonly ComboBox _sort = new ComboBox { Name = "cmbSort", Left = 8, Top = 232, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox _descending = new CheckBox { Name = "chkDescending", Text = "Descending", Left = 8, Top = 260, AutoSize = true };
        private readonly CheckBox _allowSorting = new CheckBox { Name = "chkAllowSorting", Text = "Allow sorting by column headers", Left = 8, Top = 284, AutoSize = true };

        public ReportFormaterEditor(ReportFormater formater)
        {
            _formater = formater;
            Text = "Report configuration";
            ClientSize = new System.Drawing.Size(330, 350);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            List<ReportColumn> available = formater.AvailableColumns;
            foreach (ReportColumn c in available)
                _columns.Items.Add(c, formater.RepColumns.Contains(c));
            _sort.Items.Add("(none)");
            _sort.Items.AddRange(available.ToArray());
            _sort.SelectedIndex = Math.Max(0, available.FindIndex(c => c.ColumnID == formater.SortType.ColumnID) + 1);
            _descending.Checked = formater.SortType.Descending;
            _allowSorting.Checked = formater.AllowSorting;
            var up = new Button { Text = "Up", Left = 236, Top = 8, Width = 80 };
            var down = new Button { Text = "Down", Left = 236, Top = 38, Width = 80 };
            var ok = new Button { Name = "btnOK", Text = "OK", Left = 156, Top = 316, Width = 80, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Left = 242, Top = 316, Width = 80, DialogResult = DialogResult.Cancel };
            up.Click += (s, e) => MoveItem(-1);
            down.Click += (s, e) => MoveItem(1);
            ok.Click += (s, e) => Apply();
            Controls.AddRange(new Control[] { _columns, new Label { Text = "Default sort:", Left = 8, Top = 214, AutoSize = true }, _sort, _descending, _allowSorting, up, down, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void MoveItem(int step)
        {
            int i = _columns.SelectedIndex, j = i + step;
            if (i < 0 || j < 0 || j >= _columns.Items.Count)
                return;
            object item = _columns.Items[i];
            bool check = _columns.GetItemChecked(i);
            _columns.Items.RemoveAt(i);
            _columns.Items.Insert(j, item);
            _columns.SetItemChecked(j, check);
            _columns.SelectedIndex = j;
        }

        private void Apply()
        {
            List<ReportColumn> shown = _columns.CheckedItems.Cast<ReportColumn>().ToList();
            // A newly shown column that no entry has a value for needs new data from the reporter.
            _formater.ReportUpdateRequired |= shown.Any(c => !_formater.RepColumns.Contains(c) && !_formater.Any(e => e.Properties.ContainsKey(c.ColumnID)));
            _formater.RepColumns = shown;
            _formater.AllowSorting = _allowSorting.Checked;
            _formater.SortType = new ReportColumnSort((_sort.SelectedItem as ReportColumn)?.ColumnID, _descending.Checked);
        }
    }
}
