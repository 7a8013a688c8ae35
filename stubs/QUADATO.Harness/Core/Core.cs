// Stand-in for the host application's core services (QUADATO.Harness.Core.*): licence checks,
// the named-event bus, settings, message boxes, typed properties and the user translation
// dictionary, written from the report module's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.Core
{
    public class FlexHelpProvider : HelpProvider { }

    public static class ApplicationInfo
    {
        public static string ApplicationName => "HarnessStudio";
    }
}

namespace QUADATO.Harness.Core.Lampy
{
    /// <summary>The licence manager. This stand-in always refuses: trial mode, no optional module.</summary>
    public class Lamparna
    {
        public static Lamparna Instance { get; } = new Lamparna();
        public bool IsTrial() => true;
        public bool IsWorkspaceAvailable() => false;
        public bool IsWorkdeskAvailable() => false;
        public bool IsVariantAndOptionsAvailable() => false;
    }
}

namespace QUADATO.Harness.Core.Events
{
    public enum NamedEvents { FL_AfterWriteReport, ReportGotoSourceObject, GridToSourceBegin, GridToSourceEnd }

    public delegate void NamedEventHandler(object sender, object[] args);

    /// <summary>The application-wide bus of named events; listeners run synchronously.</summary>
    public class EventProvider
    {
        private readonly Dictionary<NamedEvents, NamedEventHandler> _listeners = new Dictionary<NamedEvents, NamedEventHandler>();

        public static EventProvider Instance => Singleton<EventProvider>.Instance;

        public void Register(NamedEvents evt, NamedEventHandler handler)
        {
            _listeners.TryGetValue(evt, out NamedEventHandler h);
            _listeners[evt] = h + handler;
        }

        public void Unregister(NamedEvents evt, NamedEventHandler handler)
        {
            if (_listeners.TryGetValue(evt, out NamedEventHandler h))
                _listeners[evt] = h - handler;
        }

        public void Invoke(NamedEvents evt, object sender, params object[] args)
        {
            if (_listeners.TryGetValue(evt, out NamedEventHandler h))
                h?.Invoke(sender, args);
        }
    }

    public enum FlexEventResult { EventOnCommitChanges }

    public class EPEventArg : EventArgs
    {
        public EPEventArg(FlexEventResult result) { Result = result; }
        public FlexEventResult Result { get; }
    }

    public delegate void EPEventHandler(object sender, EPEventArg e);
}

namespace QUADATO.Harness.Core.Settings
{
    public enum AutoBackupType { None, OnSave }

    public class AutoBackupSetting
    {
        public AutoBackupType Type { get; } = AutoBackupType.OnSave;
    }

    /// <summary>The user's settings, kept in memory for the session.</summary>
    public class StudioSettings
    {
        public static StudioSettings Instance { get; } = new StudioSettings();

        public AutoBackupSetting AutoBackup { get; } = new AutoBackupSetting();
        public string DefaultTemplatePath { get; } = string.Empty;
        public int ReportExport_FilterIndex { get; set; } = 1;
        public string ReportExport_Path { get; set; } = string.Empty;
        public bool ExportReportHeaders { get; } = true;
        public string Report_Externally_last_path { get; set; } = string.Empty;
        public string TranslationDictionaryPath { get; set; } = string.Empty;
        /// <summary>The settings object being edited, set by Commit.</summary>
        public object ActualDocument { get; private set; }

        public StringPair ReportExternallyAccessory { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyAggregatedBom { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyFlatBom { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyCables { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyConnector { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallySpecialComponent { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallySurfProt { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyWireList { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyCableUnit { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyWireHarness { get; } = new StringPair(string.Empty, string.Empty);
        public StringPair ReportExternallyAssembly { get; } = new StringPair(string.Empty, string.Empty);

        public event Events.EPEventHandler SettingsChanged;

        /// <summary>Commits an edited settings object and tells every listener.</summary>
        public void Commit(object actualDocument)
        {
            ActualDocument = actualDocument;
            SettingsChanged?.Invoke(this, new Events.EPEventArg(Events.FlexEventResult.EventOnCommitChanges));
        }
    }
}

namespace QUADATO.Harness.Core.Controls
{
    /// <summary>Message boxes with localized or literal texts.</summary>
    public static class FlexMessageBox
    {
        public enum Type { Information, Warning, Error }
        public enum Buttons { OK, OKCancel, YesNo }

        /// <summary>When set (by a test), no window is shown and this is the user's answer.</summary>
        public static DialogResult? Answer { get; set; }
        /// <summary>The text of the last message box.</summary>
        public static string LastText { get; private set; }

        public static DialogResult Error(string ns, string key, params object[] args) => Show(Type.Error, Buttons.OK, Text(ns, key, args));
        public static DialogResult Info(string ns, string key, params object[] args) => Show(Type.Information, Buttons.OK, Text(ns, key, args));
        public static DialogResult Warning(Buttons buttons, string ns, string key, bool b, params object[] args) => Show(Type.Warning, buttons, Text(ns, key, args));
        public static DialogResult ShowText(Type type, string text) => Show(type, Buttons.OK, text);
        public static DialogResult ShowText(Type type, Buttons buttons, string text, bool b) => Show(type, buttons, text);

        private static string Text(string ns, string key, object[] args)
        {
            string text = LRS.Instance[ns, key, key];
            return args.Length == 0 ? text : text + ": " + string.Join(", ", args);
        }

        private static DialogResult Show(Type type, Buttons buttons, string text)
        {
            LastText = text;
            if (Answer.HasValue)
                return Answer.Value;
            var icon = type == Type.Error ? MessageBoxIcon.Error : type == Type.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information;
            var mb = buttons == Buttons.OKCancel ? MessageBoxButtons.OKCancel : buttons == Buttons.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            return MessageBox.Show(text, Core.ApplicationInfo.ApplicationName, mb, icon);
        }
    }
}

namespace QUADATO.Harness.Core.Serialization.Managers
{
    public static class FileManager
    {
        /// <summary>Really creates the file and removes it again.</summary>
        public static bool CanCreateAccessMarkerFile(string path)
        {
            try
            {
                using (new FileStream(path, FileMode.CreateNew)) { }
                File.Delete(path);
                return true;
            }
            catch (Exception) { return false; }
        }
    }
}

namespace QUADATO.Harness.Core.Props
{
    public class UnitClassDefinition
    {
        public UNIT_CLASS Type { get; set; }
    }

    public class PropertyDefinition
    {
        public UnitClassDefinition UnitClass { get; } = new UnitClassDefinition();
    }

    public class NumValueHolder
    {
        public double NumVal { get; set; } = double.NaN;
    }

    /// <summary>
    /// A typed property value: text, number, yes/no (a number 1 or 0) or colour (a FlexColor).
    /// Texts and colours have the text unit class; numbers are sorted by NumVal.
    /// </summary>
    public class Property
    {
        public Property(object value, UNIT_CLASS unitClass = UNIT_CLASS.U_NONE)
        {
            Value = value;
            bool isText = value is string || value is FlexColor || value == null;
            PropDef.UnitClass.Type = isText ? UNIT_CLASS.UNIT_CLASS_TEXT : unitClass;
            if (value is bool b)
                ValueHolder.NumVal = b ? 1 : 0;
            else if (!isText)
                ValueHolder.NumVal = Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public object Value { get; set; }
        public PropertyDefinition PropDef { get; } = new PropertyDefinition();
        public NumValueHolder ValueHolder { get; } = new NumValueHolder();

        public object ReturnValueByType() => Value;

        public object GetDisplayValue() => Value is double d ? d.ToString("0.###", CultureInfo.CurrentCulture) : Value?.ToString();
    }
}

namespace QUADATO.Harness.Core.Lrs
{
    /// <summary>
    /// The user's translation dictionary: a plain text file, one line per text with the original
    /// and its translations by language short code, separated by tabs: "Cable\tde=Kabel\tfr=Câble".
    /// </summary>
    public class UserTranslation
    {
        public class LangVariant
        {
            internal readonly Dictionary<string, string> Texts = new Dictionary<string, string>();
            public LangVariant(string shortcut) { Shortcut = shortcut; }
            public string Shortcut { get; }
            public string Translate(string text) => text != null && Texts.TryGetValue(text, out string t) ? t : text;
        }

        public IEnumerable<LangVariant> LoadedLanguageVariants { get; private set; } = new LangVariant[0];

        public void Load(string path)
        {
            var variants = new Dictionary<string, LangVariant>();
            if (File.Exists(path))
                foreach (string[] parts in File.ReadAllLines(path).Select(l => l.Split('\t')))
                    foreach (string tr in parts.Skip(1).Where(p => p.Contains("=")))
                    {
                        string lang = tr.Substring(0, tr.IndexOf('=')).Trim();
                        if (!variants.ContainsKey(lang))
                            variants[lang] = new LangVariant(lang);
                        variants[lang].Texts[parts[0]] = tr.Substring(tr.IndexOf('=') + 1);
                    }
            LoadedLanguageVariants = variants.Values.ToList();
        }
    }
}
