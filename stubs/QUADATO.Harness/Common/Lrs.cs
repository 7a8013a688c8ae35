// Stand-in for the host application's localisation system (QUADATO.Harness.Common.LrsSystem):
// texts come from the language files (*.lang) beside the application; a missing key gives the
// fallback text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace QUADATO.Harness.Common.LrsSystem
{
    [Flags]
    public enum LRSOption
    {
        LRSAll = 1, Auto = 2, Fixed = 4, NoLRSCountry = 8, Setup = 16, AllCountriesButNotThisLanguage = 32,
        UseLRS = 64, NoLRS = 128, Process = 256, Instance = 512, IncSim = 1024
    }

    /// <summary>
    /// The string table. A language file holds one text a line: "key=text" for the default
    /// namespace or "namespace:key=text".
    /// </summary>
    public class LRS
    {
        private Dictionary<string, string> _texts;

        public static LRS Instance => Singleton<LRS>.Instance;

        public string this[string key, string fallback] => this[string.Empty, key, fallback];

        public string this[string ns, string key, string fallback]
        {
            get
            {
                if (_texts == null)
                    _texts = ReadLanguageFiles(AppDomain.CurrentDomain.BaseDirectory);
                return _texts.TryGetValue(string.IsNullOrEmpty(ns) ? key : ns + ":" + key, out string text) ? text : fallback;
            }
        }

        /// <summary>Applies the texts found for the controls, items and actions registered in langRes.</summary>
        public void Load(LangRes langRes)
        {
            foreach (object target in langRes.Targets)
            {
                string name = (target as Control)?.Name ?? (target as BaseItem)?.Name ?? (target as Actions.Action)?.Name;
                string tag = ((target as Control)?.Tag ?? (target as BaseItem)?.Tag) as string;
                if (tag == "!nolrs" || string.IsNullOrEmpty(name))
                    continue;
                string key = tag != null && tag.StartsWith("@") ? tag.Substring(1) : langRes.ControlClass + "." + name;
                string text = this[langRes.Namespace, key, null];
                string tip = this[langRes.Namespace, key + ".Tooltip", null];
                if (target is Control c && text != null)
                    c.Text = text;
                if (target is BaseItem item)
                {
                    item.Text = text ?? item.Text;
                    item.Tooltip = tip ?? item.Tooltip;
                }
                if (target is Actions.Action a)
                {
                    a.Text = text ?? a.Text;
                    a.ToolTipText = tip ?? a.ToolTipText;
                }
            }
        }

        private static Dictionary<string, string> ReadLanguageFiles(string folder)
        {
            var texts = new Dictionary<string, string>();
            foreach (string file in Directory.GetFiles(folder, "*.lang"))
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && !line.StartsWith("#"))
                        texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            return texts;
        }
    }

    /// <summary>Registers the targets of one form or control for localisation; EndInit applies them unless CallInEndInit is off.</summary>
    public class LangRes : Component, ISupportInitialize
    {
        internal readonly List<object> Targets = new List<object>();

        public LangRes() { }
        public LangRes(IContainer container) { container.Add(this); }

        public string ControlClass { get; set; }
        public string Namespace { get; set; }
        public Control Parent { get; set; }
        public bool CallInEndInit { get; set; } = true;

        public void SetLRSable(object target, LRSOption option)
        {
            if ((option & (LRSOption.NoLRS | LRSOption.Fixed)) == 0 && !Targets.Contains(target))
                Targets.Add(target);
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (CallInEndInit)
                LRS.Instance.Load(this);
        }
    }
}
