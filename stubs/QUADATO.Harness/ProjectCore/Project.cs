// Stand-in for the host application's project model (QUADATO.Harness.ProjectCore): a project
// folder with its variants, designers (plain designers, workspaces, workdesks), harnesses, cable
// units, electrical configurations and occurrences, all plain and in memory. The host is a CAD
// system that is not rebuilt; this holds just what the report module reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore
{
    public interface ICommonDocProps { }

    public enum DataReaderStatus { ReaderOn, AllDataRead }
    public enum DataReaderRequest { AllData }
    public enum ArrangeType { Designer, WorkSpace, Workdesk }
    public enum FlexDocType { WorkArea, WorkDesk }
    public enum OccurrenceType { Others, Connector, Wire, Cable, Bundle, SurfaceProtection, SpecialComponent, Accessory }

    /// <summary>Live objects by their ids (occurrences and documents register themselves).</summary>
    public static class SelfControler<T> where T : class
    {
        public static T FindInstance(string id) => id != null && LiveObjects.All.TryGetValue(id, out object o) ? o as T : null;
    }

    internal static class LiveObjects
    {
        internal static readonly Dictionary<string, object> All = new Dictionary<string, object>();
    }

    public class GUIDVerClass
    {
        public GUIDVerClass(string libId, string libVersion)
        {
            LibID = libId;
            LibVersion = libVersion;
        }
        public string LibID { get; }
        public string LibVersion { get; }
    }

    /// <summary>Strictly increasing time stamps, so a change made right after an update is newer than it.</summary>
    internal static class Clock
    {
        private static DateTime _last;
        public static DateTime Now() => _last = DateTime.Now > _last ? DateTime.Now : _last.AddTicks(1);
    }

    public class CommonDocProps
    {
        public string CreatedBy { get; set; } = Environment.UserName;
        public string LastModifiedBy { get; set; } = Environment.UserName;
        public DateTime LastModified { get; set; } = Clock.Now();
        public string Description { get; set; } = string.Empty;
        public string RevisionText { get; set; } = string.Empty;
        public PropertyList CustomProps { get; set; } = new PropertyList();
        public bool ExtPreview { get; set; }
        public string Preview { get; set; } = string.Empty;
    }

    public class PropertyList : Dictionary<string, string>
    {
        public PropertyList() { }
        public PropertyList(IDictionary<string, string> items) : base(items) { }
        public PropertyList Clone() => new PropertyList(this);
    }

    public class ElConfiguration
    {
        public ElConfiguration(string id, string name, string description = "", string partName = "")
        {
            Id = id;
            Name = name;
            Description = description;
            PartName = partName;
        }
        public string Id { get; }
        public string Name { get; }
        public string Description { get; }
        public string PartName { get; }
    }

    /// <summary>A harness or a cable unit of a designer.</summary>
    public class FlexHarness
    {
        public FlexHarness(string id, string name, bool isCableUnit)
        {
            ID = id;
            Name = name;
            IsCableUnit = isCableUnit;
        }
        public string ID { get; }
        public string Name { get; }
        public bool IsCableUnit { get; }
    }

    /// <summary>The selection of a designer.</summary>
    public class SelectSet : List<Occurrences.BaseOccurrence>
    {
        public void Clear(bool redraw) => Clear();
        public void Add(IEnumerable<Occurrences.BaseOccurrence> occurrences) => AddRange(occurrences);
    }

    public class FlexBaseOrganizer
    {
        public FlexBaseOrganizer(string id, string name)
        {
            ID = id;
            Name = name;
            LiveObjects.All[id] = this;
        }

        public string ID { get; }
        public string Name { get; }
        public DataReaderStatus ReaderStatus { get; } = DataReaderStatus.ReaderOn;
        public SelectSet SelectSet { get; } = new SelectSet();
        /// <summary>The occurrences the view was fitted to by the last FitToSelectSet.</summary>
        public List<Occurrences.BaseOccurrence> FittedTo { get; private set; } = new List<Occurrences.BaseOccurrence>();
        public CommonDocProps CommonProps { get; } = new CommonDocProps();
        public List<Occurrences.BaseOccurrence> Occurrences { get; } = new List<Occurrences.BaseOccurrence>();

        /// <summary>Places an occurrence in this designer, which counts as a modification.</summary>
        public T Add<T>(T occurrence) where T : Occurrences.BaseOccurrence
        {
            occurrence.ParentOrganizer = this;
            Occurrences.Add(occurrence);
            CommonProps.LastModified = Clock.Now();
            CommonProps.LastModifiedBy = Environment.UserName;
            return occurrence;
        }

        public bool IsOccRegistered(Occurrences.BaseOccurrence occurrence) => Occurrences.Contains(occurrence);
        public void FitToSelectSet() => FittedTo = SelectSet.ToList();

        public IEnumerable<string> GetOccurrencesWithSameLibID(GUIDVerClass lib) =>
            Occurrences.Where(o => o.LibID == lib.LibID && o.LibVersion == lib.LibVersion).Select(o => o.ID);
    }

    public class FlexDesigner : FlexBaseOrganizer
    {
        public FlexDesigner(string id, string name) : base(id, name) { }

        public List<FlexHarness> Harnesses { get; } = new List<FlexHarness>();
        public List<ElConfiguration> ElConfigurations { get; } = new List<ElConfiguration>();
        public string CurrentElConfigurationID { get; set; }
        public ArrangeType ArrangeType => this is FlexWorkspace ? ArrangeType.WorkSpace : this is FlexWorkdesk ? ArrangeType.Workdesk : ArrangeType.Designer;

        public ElConfiguration GetElectricalConfig(string id) => ElConfigurations.FirstOrDefault(c => c.Id == id);
    }

    public class FlexWorkspace : FlexDesigner { public FlexWorkspace(string id, string name) : base(id, name) { } }
    public class FlexWorkdesk : FlexDesigner { public FlexWorkdesk(string id, string name) : base(id, name) { } }

    public class FlexVariant
    {
        public FlexVariant(string name) { Name = name; }
        public string Name { get; }
        public List<FlexDesigner> Designers { get; } = new List<FlexDesigner>();
        public DataReaderStatus ReaderStatus { get; private set; } = DataReaderStatus.ReaderOn;
        public List<ElConfiguration> ElConfigurations => Designers.SelectMany(d => d.ElConfigurations).ToList();
        public void Read(DataReaderRequest request) => ReaderStatus = DataReaderStatus.AllDataRead;
    }

    public struct WHarness
    {
        internal WHarness(FlexHarness h, FlexDesigner d)
            : this()
        {
            HarnessID = h.ID;
            HarnessName = h.Name;
            DesignerID = d.ID;
            DesignerName = d.Name;
            DesignerArrangeType = d.ArrangeType;
        }
        public bool Use { get; set; }
        public string HarnessID { get; }
        public string HarnessName { get; }
        public string DesignerID { get; }
        public string DesignerName { get; }
        public ArrangeType DesignerArrangeType { get; }
    }

    public struct WCableUnit
    {
        internal WCableUnit(FlexHarness h, FlexDesigner d)
            : this()
        {
            CableUnitID = h.ID;
            CableUnitName = h.Name;
            DesignerID = d.ID;
            DesignerName = d.Name;
            DesignerArrangeType = d.ArrangeType;
            IsValid = d.Occurrences.Any(o => o.OwnerID == h.ID);
        }
        public bool Use { get; set; }
        public string CableUnitID { get; }
        public string CableUnitName { get; }
        public string DesignerID { get; }
        public string DesignerName { get; }
        public ArrangeType DesignerArrangeType { get; }
        /// <summary>A cable unit is valid when it holds at least one occurrence.</summary>
        public bool IsValid { get; }
    }

    /// <summary>A project: its folder, and in memory its designers and variants.</summary>
    public class FlexProject
    {
        public FlexProject(string location)
        {
            Location = location;
            Directory.CreateDirectory(location);
            CurrentProject = this;
        }

        public static FlexProject CurrentProject { get; set; }
        public string Location { get; }
        public bool IsFilesystemReadOnly => false;
        public List<FlexDesigner> Designers { get; } = new List<FlexDesigner>();
        public List<FlexVariant> Variants { get; } = new List<FlexVariant>();

        public Dictionary<string, WHarness> GetHarnessesDescriptors(FlexVariant variant) =>
            Harnesses(variant, false).ToDictionary(p => p.h.ID, p => new WHarness(p.h, p.d));

        public Dictionary<string, WCableUnit> GetCableUnitsDescriptors(FlexVariant variant) =>
            Harnesses(variant, true).ToDictionary(p => p.h.ID, p => new WCableUnit(p.h, p.d));

        public IList<FlexVariant> GetVariants(FlexDesigner designer) => Variants.Where(v => v.Designers.Contains(designer)).ToList();

        /// <summary>The first variant that holds the designers of all the report's sources.</summary>
        public FlexVariant GetVariant(FlexReport report) =>
            Variants.FirstOrDefault(v => report.ReportSources.Cast<ReportSource>().All(s => v.Designers.Any(d => d.ID == s.ParentID))) ?? Variants.FirstOrDefault();

        public FlexBaseOrganizer GetDocumentByID(string id) => Designers.FirstOrDefault(d => d.ID == id);

        /// <summary>The designers are in memory with their occurrences registered, so there is nothing to load or close.</summary>
        public void LoadDesignerMetadata(FlexDesigner designer) { }
        public void CloseAllUsedDocuments() { }

        private IEnumerable<(FlexHarness h, FlexDesigner d)> Harnesses(FlexVariant variant, bool cableUnits) =>
            from d in variant?.Designers ?? Designers from h in d.Harnesses where h.IsCableUnit == cableUnits select (h, d);
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences
{
    /// <summary>A design object of a designer, with its library part and typed properties.</summary>
    public class BaseOccurrence
    {
        public BaseOccurrence(string id, string name, OccurrenceType type, string libId = null, string libVersion = null)
        {
            ID = id;
            Name = name;
            OccType = type;
            LibID = libId;
            LibVersion = libVersion;
            LiveObjects.All[id] = this;
        }

        public string ID { get; }
        public string Name { get; }
        public OccurrenceType OccType { get; }
        public string LibID { get; }
        public string LibVersion { get; }
        /// <summary>The harness or cable unit the occurrence belongs to.</summary>
        public string OwnerID { get; set; }
        /// <summary>The electrical configurations it belongs to; none means all.</summary>
        public List<string> ElConfigIDs { get; } = new List<string>();
        public Dictionary<string, Property> Properties { get; } = new Dictionary<string, Property>();
        public FlexBaseOrganizer ParentOrganizer { get; internal set; }

        public FlexBaseOrganizer GetParentOrganizer() => ParentOrganizer;
        /// <summary>No designer canvas is drawn, so there is nothing to show or hide.</summary>
        public void SetVisibility(bool visible, object view) { }

        public BaseOccurrence Set(string property, object value)
        {
            Properties[property] = new Property(value);
            return this;
        }
    }

    public class OccSurfaceProtectionBase : BaseOccurrence
    {
        public OccSurfaceProtectionBase(string id, string name, string libId = null, string libVersion = null) : base(id, name, OccurrenceType.SurfaceProtection, libId, libVersion) { }
        public List<BaseOccurrence> Bundles { get; } = new List<BaseOccurrence>();
        public IEnumerable<BaseOccurrence> GetParentBundles() => Bundles;
    }

    /// <summary>A part attached to a master occurrence (an accessory).</summary>
    public class OccAttachedPart : BaseOccurrence
    {
        public OccAttachedPart(string id, string name, BaseOccurrence master, string libId = null, string libVersion = null)
            : base(id, name, OccurrenceType.Accessory, libId, libVersion)
        {
            MasterOccurrence = master;
        }
        public BaseOccurrence MasterOccurrence { get; }
    }

    public class BaseEncapsulatedOcc : BaseOccurrence
    {
        public BaseEncapsulatedOcc(string id, string name, BaseOccurrence master, string libId = null, string libVersion = null)
            : base(id, name, OccurrenceType.Accessory, libId, libVersion)
        {
            MasterOccurrence = master;
        }
        public BaseOccurrence MasterOccurrence { get; }
    }

    public class OccAttachedPartEC : BaseEncapsulatedOcc
    {
        public OccAttachedPartEC(string id, string name, BaseOccurrence master, string libId = null, string libVersion = null) : base(id, name, master, libId, libVersion) { }
    }
}
