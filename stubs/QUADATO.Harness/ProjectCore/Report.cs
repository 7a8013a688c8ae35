// Stand-in for the host application's report documents (QUADATO.Harness.ProjectCore.FlexReport and
// friends): a report is built from the occurrences of its sources by its reporter and kept in a
// plain XML file <name>.hxr in the project folder; a template <name>.hxrt holds its reporter part only.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using QUADATO.Harness.ProjectCore.Reports.Reporters;

namespace QUADATO.Harness.ProjectCore
{
    public enum DerivationSourceDataType { Main, Supplementary, Harness = Main }

    public interface IDataSource
    {
        string ReportedObjectID { get; }
    }

    /// <summary>A source of a report: a harness or cable unit (Main) in its designer, or a designer alone.</summary>
    public class ReportSource : IDataSource
    {
        public ReportSource(string id, string name, DerivationSourceDataType type) : this(id, name, type, id, name, type, null) { }

        public ReportSource(string id, string name, DerivationSourceDataType type, string parentId, string parentName, DerivationSourceDataType parentType, string elConfigId)
        {
            ReportedObjectID = id;
            ReportedObjectName = name;
            SourceType = type;
            ParentID = parentId;
            ParentName = parentName;
            ElConfigId = elConfigId;
        }

        public string ReportedObjectID { get; }
        public string ReportedObjectName { get; }
        public DerivationSourceDataType SourceType { get; }
        public string ParentID { get; }
        public string ParentName { get; }
        public string ElConfigId { get; }
        /// <summary>When the report last took data from this source.</summary>
        public DateTime Updated { get; set; }
    }

    public class ReportDataSources
    {
        private readonly FlexReport _report;
        internal ReportDataSources(FlexReport report) { _report = report; }
        public IEnumerable<ReportSource> GetSources() => _report.ReportSources.Cast<ReportSource>();
    }

    /// <summary>The occurrences one source gives to a reporter.</summary>
    public class SourceData
    {
        internal SourceData(ReportSource source, FlexDesigner designer, List<BaseOccurrence> occurrences)
        {
            Source = source;
            Designer = designer;
            Occurrences = occurrences;
        }
        public ReportSource Source { get; }
        public FlexDesigner Designer { get; }
        public List<BaseOccurrence> Occurrences { get; }
    }

    public class TransDictinarySetting
    {
        public bool Enabled { get; set; }
        public string LanguageShortCut { get; set; } = string.Empty;
    }

    public class ReportSettings : ICloneable
    {
        public TransDictinarySetting TranslationDictionary { get; set; } = new TransDictinarySetting();
        public object Clone() => new ReportSettings
        {
            TranslationDictionary = new TransDictinarySetting
            {
                Enabled = TranslationDictionary.Enabled,
                LanguageShortCut = TranslationDictionary.LanguageShortCut
            }
        };
    }

    public class DocRepChangedEventArg : EventArgs { }
    public class DocRepUpdateRequiredArg : EventArgs { }
    public delegate void DocRepChangedHandler(object sender, DocRepChangedEventArg e);
    public delegate void DocRepUpdateRequiredHandler(object sender, DocRepUpdateRequiredArg e);

    /// <summary>A report document.</summary>
    public class FlexReport : ICommonDocProps
    {
        private List<IDataSource> _sources = new List<IDataSource>();
        private BaseReporter _reporter;

        /// <summary>A new report of a reporter type; a template of that type gives its reporter (columns and sort).</summary>
        public FlexReport(FlexProject project, string name, Type reporterType, string templatePath = null)
            : this(project, FlexIOBase.BuildPath(project.Location, name + ".hxr"))
        {
            BaseReporter template = string.IsNullOrEmpty(templatePath) ? null : ReadReporter(XElement.Load(templatePath));
            Reporter = template?.GetType() == reporterType ? template : (BaseReporter)Activator.CreateInstance(reporterType);
        }

        private FlexReport(FlexProject project, string path)
        {
            Project = project;
            Path = path;
            Name = System.IO.Path.GetFileNameWithoutExtension(path);
        }

        public FlexProject Project { get; }
        public string Name { get; }
        public string Path { get; }
        public string BackupPath => Path + ".bak";
        public BaseReporter Reporter
        {
            get => _reporter;
            private set
            {
                _reporter = value;
                _reporter.Formater.SourceEntries = BuildEntries;
            }
        }

        public ReportDataSources DataSources => new ReportDataSources(this);
        public IEnumerable<BaseReportEntry> Parts => Reporter.Formater.Where(e => e.OrigID != null);
        public DateTime LastUpdated { get; private set; }
        public CommonDocProps CommonProps { get; private set; } = new CommonDocProps();
        public ReportSettings Settings { get; set; } = new ReportSettings();
        public bool IsOpened { get; set; }
        public bool IsOpenAsReadOnly { get; set; }

        /// <summary>The sources; assigning a new list means the report needs an update.</summary>
        public List<IDataSource> ReportSources
        {
            get => _sources;
            set
            {
                _sources = value;
                UpdateRequired?.Invoke(this, new DocRepUpdateRequiredArg());
            }
        }

        public event DocRepChangedHandler DataModified;
        public event DocRepUpdateRequiredHandler UpdateRequired;
        public event EventHandler DataSaved;

        /// <summary>Saving is a commercial licence feature; the licence stand-in never grants it.</summary>
        public bool CanSaveInNonCommercial() => false;

        public static bool IsUpToDate(FlexReport report) => report.ReportSources.Cast<ReportSource>().All(s => GetDesigner(s) == null || IsUpToDate(s));
        public static bool IsUpToDate(ReportSource source) => GetDesigner(source) is FlexDesigner d && d.CommonProps.LastModified <= source.Updated;
        public static FlexDesigner GetDesigner(ReportSource source) => SelfControler<FlexBaseOrganizer>.FindInstance(source?.ParentID) as FlexDesigner;

        public static IEnumerable<Type> GetAllReporterTypes() => new[]
        {
            typeof(AccessoryReporter), typeof(AggregatedBOMReporter), typeof(FlatBOMReporter), typeof(CableReporter), typeof(ConnectorReporter),
            typeof(SpecialComponentsReporter), typeof(SurfaceProtectionReporter), typeof(WireListReporter), typeof(CableUnitsReporter),
            typeof(HarnessesReporter), typeof(AssemblyReporter)
        };

        /// <summary>Rebuilds the entries from the occurrences of the sources (of the source's configuration when it has one).</summary>
        public bool UpdateReport()
        {
            Reporter.Formater.SetEntries(BuildEntries());
            LastUpdated = Clock.Now();
            foreach (ReportSource s in ReportSources)
                s.Updated = LastUpdated;
            DataModified?.Invoke(this, new DocRepChangedEventArg());
            return true;
        }

        /// <summary>Writes the report to its file, with a freshly generated preview.</summary>
        public bool Write()
        {
            CommonProps.Preview = $"{Name}: {Reporter.Formater.Count()} rows, {Reporter.Formater.RepColumns.Count} columns, updated {LastUpdated}";
            try { WriteTo(Path); }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) { return false; }
            DataSaved?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>The entries the reporter builds now from the occurrences of the sources (of the source's configuration when it has one).</summary>
        private List<BaseReportEntry> BuildEntries()
        {
            var data = new List<SourceData>();
            foreach (ReportSource s in ReportSources)
            {
                if (GetDesigner(s) is FlexDesigner d)
                    data.Add(new SourceData(s, d, d.Occurrences.Where(o => Takes(s, o)).ToList()));
            }
            return Reporter.Build(data).ToList();
        }

        private static bool Takes(ReportSource s, BaseOccurrence o) =>
            (s.SourceType != DerivationSourceDataType.Main || o.OwnerID == s.ReportedObjectID)
            && (s.ElConfigId == null || o.ElConfigIDs.Count == 0 || o.ElConfigIDs.Contains(s.ElConfigId));

        public void DisposeData() => Reporter.Formater.SetEntries(new List<BaseReportEntry>());

        /// <summary>Nothing is locked or counted for an open report in this stand-in.</summary>
        public void Release() { }

        public void DeleteBackup()
        {
            if (File.Exists(BackupPath))
                File.Delete(BackupPath);
        }

        public void ExportReportDataToXMLWithTemplate(string file) => DataXml().Save(file);

        /// <summary>Writes the data to the file, then starts the configured program with its arguments and the file.</summary>
        public void ExportReportDataToExternalProcessing(string file, string program, string args)
        {
            DataXml().Save(file);
            if (!string.IsNullOrEmpty(program))
                Process.Start(program, (args + " \"" + file + "\"").Trim());
        }

        /// <summary>Writes the whole report (reporter, columns, sort, properties, settings, sources, entries) as plain XML.</summary>
        public void WriteTo(string path)
        {
            XElement x = ReporterXml();
            x.Add(new XAttribute("lastUpdated", LastUpdated.ToString("o")));
            x.Add(new XElement("CommonProps",
                Attrs(("createdBy", CommonProps.CreatedBy), ("lastModifiedBy", CommonProps.LastModifiedBy),
                    ("description", CommonProps.Description), ("revision", CommonProps.RevisionText),
                    ("preview", CommonProps.Preview), ("extPreview", CommonProps.ExtPreview.ToString())),
                CommonProps.CustomProps.Select(p => new XElement("Prop", Attrs(("n", p.Key), ("v", p.Value))))));
            x.Add(new XElement("Settings",
                Attrs(("translate", Settings.TranslationDictionary.Enabled.ToString()),
                    ("lang", Settings.TranslationDictionary.LanguageShortCut))));
            x.Add(ReportSources.Cast<ReportSource>().Select(s => new XElement("Source",
                Attrs(("id", s.ReportedObjectID), ("name", s.ReportedObjectName), ("type", s.SourceType.ToString()),
                    ("parentId", s.ParentID), ("parentName", s.ParentName),
                    ("elConfig", s.ElConfigId), ("updated", s.Updated.ToString("o"))))));
            x.Add(Reporter.Formater.Select(e => new XElement("Entry",
                Attrs(("sum", (e is ReSum).ToString()), ("origId", e.OrigID), ("masterId", e.MasterID),
                    ("header", e.IsHeader.ToString()), ("sortable", e.Sortable.ToString()), ("occType", e.OrigOccType.ToString())),
                e.Properties.Select(p => PropXml("P", p)),
                e.UserDefinedProperties.Select(p => PropXml("U", p)))));
            x.Save(path);
        }

        /// <summary>Writes the report's template: the reporter type and the formatter's columns, sort and allow-sorting.</summary>
        public void WriteTemplateTo(string path) => ReporterXml().Save(path);

        /// <summary>Reads a report file written by WriteTo; a read-only file opens read-only.</summary>
        public static FlexReport Read(string path, FlexProject project)
        {
            XElement x = XElement.Load(path);
            var report = new FlexReport(project, path)
            {
                Reporter = ReadReporter(x),
                LastUpdated = DateTime.Parse((string)x.Attribute("lastUpdated"), null, DateTimeStyles.RoundtripKind),
                IsOpenAsReadOnly = new FileInfo(path).IsReadOnly
            };
            XElement cp = x.Element("CommonProps");
            report.CommonProps = new CommonDocProps
            {
                CreatedBy = (string)cp.Attribute("createdBy"), LastModifiedBy = (string)cp.Attribute("lastModifiedBy"), Description = (string)cp.Attribute("description") ?? "",
                RevisionText = (string)cp.Attribute("revision") ?? "", Preview = (string)cp.Attribute("preview") ?? "", ExtPreview = (bool)cp.Attribute("extPreview"),
                CustomProps = new PropertyList(cp.Elements("Prop").ToDictionary(p => (string)p.Attribute("n"), p => (string)p.Attribute("v")))
            };
            XElement st = x.Element("Settings");
            report.Settings.TranslationDictionary = new TransDictinarySetting { Enabled = (bool)st.Attribute("translate"), LanguageShortCut = (string)st.Attribute("lang") ?? "" };
            report._sources = x.Elements("Source").Select(s => (IDataSource)new ReportSource((string)s.Attribute("id"), (string)s.Attribute("name"), Parse((string)s.Attribute("type")),
                (string)s.Attribute("parentId"), (string)s.Attribute("parentName"), default, (string)s.Attribute("elConfig"))
            { Updated = DateTime.Parse((string)s.Attribute("updated"), null, DateTimeStyles.RoundtripKind) }).ToList();
            report.Reporter.Formater.SetEntries(x.Elements("Entry").Select(e =>
            {
                BaseReportEntry entry = (bool)e.Attribute("sum") ? new ReSum() : new BaseReportEntry();
                entry.OrigID = (string)e.Attribute("origId");
                entry.MasterID = (string)e.Attribute("masterId") ?? "";
                entry.IsHeader = (bool)e.Attribute("header");
                entry.Sortable = (bool)e.Attribute("sortable");
                entry.OrigOccType = (OccurrenceType)Enum.Parse(typeof(OccurrenceType), (string)e.Attribute("occType"));
                foreach (XElement p in e.Elements("P"))
                    entry.Properties[(string)p.Attribute("n")] = ReadProp(p);
                foreach (XElement p in e.Elements("U"))
                    entry.UserDefinedProperties[(string)p.Attribute("n")] = ReadProp(p);
                return entry;
            }).ToList());
            return report;
        }

        /// <summary>Reads the reporter of a report or template file: its type and the formatter's columns and sort.</summary>
        internal static BaseReporter ReadReporter(XElement x)
        {
            var reporter = (BaseReporter)Activator.CreateInstance(typeof(FlexReport).Assembly.GetType((string)x.Attribute("reporter"), true));
            XElement fx = x.Element("Formatter");
            ReportFormater f = reporter.Formater;
            f.AllowSorting = (bool)fx.Attribute("allowSorting");
            f.SortColumnName = (string)fx.Attribute("sortColumn");
            f.SortColumnType = (int)fx.Attribute("sortType");
            f.SortType = new ReportColumnSort((string)fx.Attribute("defaultSort"), (bool)fx.Attribute("defaultDescending"));
            f.RepColumns = fx.Elements("Column").Select(c => new ReportColumn((string)c.Attribute("id"), (string)c.Attribute("name"),
                (ColumnFormating)Enum.Parse(typeof(ColumnFormating), (string)c.Attribute("format")), (bool)c.Attribute("userDefined"))).ToList();
            return reporter;
        }

        /// <summary>The reporter type and the formatter's columns and sort, which is all a template holds.</summary>
        private XElement ReporterXml()
        {
            ReportFormater f = Reporter.Formater;
            return new XElement("Report", new XAttribute("reporter", Reporter.GetType().FullName),
                new XElement("Formatter",
                    Attrs(("allowSorting", f.AllowSorting.ToString()), ("sortColumn", f.SortColumnName),
                        ("sortType", f.SortColumnType.ToString()), ("defaultSort", f.SortType.ColumnID),
                        ("defaultDescending", f.SortType.Descending.ToString())),
                    f.RepColumns.Select(c => new XElement("Column",
                        Attrs(("id", c.ColumnID), ("name", c.ColumnName), ("format", c.ColumnFormat.ToString()),
                            ("userDefined", c.UserDefined.ToString()))))));
        }

        private XElement DataXml() => new XElement("Report", new XAttribute("name", Name),
            new XElement("Columns", Reporter.Formater.RepColumns.Select(c => new XElement("Column", new XAttribute("id", c.ColumnID), new XAttribute("name", c.ColumnName)))),
            new XElement("Rows", Reporter.Formater.Select(e => new XElement("Row", Reporter.Formater.RepColumns.Select(c =>
                new XElement("Cell", new XAttribute("column", c.ColumnID),
                    ((c.UserDefined ? e.UserDefinedProperties : e.Properties).TryGetValue(c.ColumnID, out Property p)
                        ? p.GetDisplayValue() : null) ?? ""))))));

        private static DerivationSourceDataType Parse(string s) => (DerivationSourceDataType)Enum.Parse(typeof(DerivationSourceDataType), s);

        private static IEnumerable<XAttribute> Attrs(params (string name, string value)[] attributes) =>
            attributes.Where(a => a.value != null).Select(a => new XAttribute(a.name, a.value));

        private static XElement PropXml(string tag, KeyValuePair<string, Property> p)
        {
            object v = p.Value.Value;
            string kind = v is FlexColor ? "c" : v is bool ? "b" : v is string || v == null ? "s" : "d";
            string text = v is FlexColor c ? $"{c.R},{c.G},{c.B}" : Convert.ToString(v, CultureInfo.InvariantCulture);
            return new XElement(tag, Attrs(("n", p.Key), ("k", kind), ("u", p.Value.PropDef.UnitClass.Type.ToString()), ("v", text)));
        }

        private static Property ReadProp(XElement p)
        {
            string v = (string)p.Attribute("v");
            byte[] rgb = (string)p.Attribute("k") == "c" ? v.Split(',').Select(byte.Parse).ToArray() : null;
            object value = rgb != null ? new FlexColor(rgb[0], rgb[1], rgb[2]) : (string)p.Attribute("k") == "b" ? bool.Parse(v)
                : (string)p.Attribute("k") == "d" ? double.Parse(v, CultureInfo.InvariantCulture) : (object)v;
            return new Property(value, (UNIT_CLASS)Enum.Parse(typeof(UNIT_CLASS), (string)p.Attribute("u")));
        }
    }

    /// <summary>A report template (*.hxrt): the reporter, columns and sort that a new report takes.</summary>
    public class FlexReportTemplate : IDisposable
    {
        private readonly string _path;

        public FlexReportTemplate(string path, FlexProject project) { _path = path; }

        public BaseReporter Reporter { get; private set; }

        public void Read(DataReaderRequest request) => Reporter = FlexReport.ReadReporter(XElement.Load(_path));

        public void Dispose() => Reporter = null;
    }
}
