// Stand-in for the host application's common library (QUADATO.Harness.Common.*): singletons,
// developer assertions, logging, actions, string comparers and extension methods, written from
// the report module's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QUADATO.Harness.Common
{
    /// <summary>One lazily created, process-wide instance of T.</summary>
    public static class Singleton<T> where T : class, new()
    {
        private static T _instance;
        public static T Instance => _instance ?? (_instance = new T());
    }

    /// <summary>Developer assertions: a failed one is written to the log and the caller goes on.</summary>
    public static class RedPillMod
    {
        public static void Assert(bool condition, string owner, string message, bool b1, bool b2, bool b3 = false)
        {
            if (!condition)
                Log.Write("ASSERT (" + owner + "): " + message);
        }
    }

    public enum UNIT_CLASS { U_NONE, UNIT_CLASS_TEXT }

    public class StringPair
    {
        public StringPair(string k, string v)
        {
            K = k;
            V = v;
        }
        public string K { get; }
        public string V { get; }
    }

    /// <summary>The application log, written to the trace listeners (standard error by default).</summary>
    public static class Log
    {
        private static int _depth;
        static Log() { Trace.Listeners.Add(new ConsoleTraceListener(true)); }
        public static void Write(string text) => Trace.WriteLine(new string(' ', 2 * _depth) + text);
        public static void StartTaskGroup(string name)
        {
            Write(name);
            _depth++;
        }
        public static void EndTaskGroup()
        {
            if (_depth > 0)
                _depth--;
        }
        public static void WriteException(Exception ex, bool showStack) => Write(showStack ? ex.ToString() : ex.Message);
    }
}

namespace QUADATO.Harness.Common.Extensions
{
    public static class Extensions
    {
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) where T : class => source.Where(x => x != null);
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);
    }
}

namespace QUADATO.Harness.Common.StringComparer
{
    /// <summary>Text comparers that compare the numbers inside texts by value, so "A9" sorts before "A10".</summary>
    public class StringComparer : IComparer<string>
    {
        private readonly CultureInfo _culture;
        private readonly Regex _numbers;

        private StringComparer(CultureInfo culture, bool decimals)
        {
            _culture = culture;
            string sep = Regex.Escape(culture.NumberFormat.NumberDecimalSeparator);
            _numbers = new Regex(decimals ? @"(\d+(?:" + sep + @"\d+)?)" : @"(\d+)");
        }

        public static IComparer<string> TextDoubleComparer(CultureInfo culture, bool b1, bool b2, bool b3) => new StringComparer(culture, true);

        public static IComparer<string> TextNumberComparer_Default() => new StringComparer(CultureInfo.CurrentCulture, false);

        public int Compare(string x, string y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            string[] a = _numbers.Split(x), b = _numbers.Split(y);
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                // Split keeps the captured numbers at the odd positions.
                int c = i % 2 == 1
                    ? double.Parse(a[i], _culture).CompareTo(double.Parse(b[i], _culture))
                    : string.Compare(a[i], b[i], _culture, CompareOptions.IgnoreCase);
                if (c != 0)
                    return c;
            }
            return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.Compare(x, y, _culture, CompareOptions.None);
        }
    }
}

namespace QUADATO.Harness.Common.IoC
{
    public enum LifeDefinition { Transient }

    [AttributeUsage(AttributeTargets.Class)]
    public class IoCRegisterAttribute : Attribute
    {
        public IoCRegisterAttribute(Type contract, LifeDefinition life) { }
    }
}

namespace QUADATO.Harness.Common.Actions
{
    /// <summary>A command: text, enabled state and the Execute event, which runs only while enabled.</summary>
    public class Action : Component
    {
        private bool _enabled = true;
        private string _text, _toolTip;

        public Action(IContainer container) { container?.Add(this); }

        public IContainer CParent
        {
            set
            {
                if (value != null && Container != value)
                    value.Add(this);
            }
        }
        public string Name { get; set; }
        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                OnChanged();
            }
        }
        public string ToolTipText
        {
            get => _toolTip;
            set
            {
                _toolTip = value;
                OnChanged();
            }
        }
        public string HelpTopic { get; set; }
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                OnChanged();
            }
        }
        public bool GlobalShortCut { get; set; }
        public Keys ShortCut { get; set; }

        public event EventHandler Execute;
        /// <summary>Raised when Text, ToolTipText or Enabled change, so buttons follow them.</summary>
        public event EventHandler Changed;

        public void DoExecute()
        {
            if (Enabled)
                Execute?.Invoke(this, EventArgs.Empty);
        }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The actions of a control or document, with their keyboard shortcuts.</summary>
    public class ActionList : Component, ISupportInitialize
    {
        private Control _parent;
        private Form _form;

        public List<Action> Actions { get; } = new List<Action>();

        public Control Parent
        {
            set
            {
                _parent = value;
                _parent.ParentChanged += (s, e) => HookForm();
                _parent.HandleCreated += (s, e) => HookForm();
            }
        }

        /// <summary>Links a menu item to an action; the module passes only null, which leaves the item unlinked.</summary>
        public void SetAction(object item, Action action) { }

        /// <summary>Runs the enabled action whose shortcut is these keys; only global ones when the focus is elsewhere on the form.</summary>
        public bool ProcessKey(Keys keys, bool focusInParent)
        {
            Action action = Actions.FirstOrDefault(a => a.ShortCut == keys && keys != Keys.None && a.Enabled && (focusInParent || a.GlobalShortCut));
            action?.DoExecute();
            return action != null;
        }

        private void HookForm()
        {
            Form form = _parent.FindForm();
            if (form == null || form == _form)
                return;
            _form = form;
            form.KeyPreview = true;
            form.KeyDown += (s, e) => e.Handled = _parent.Visible && ProcessKey(e.KeyData, false);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
