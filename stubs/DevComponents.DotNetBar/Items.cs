// Stand-in for DevComponents.DotNetBar (no package registry serves it): small working controls written from the module's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Items of a bar or menu; AddRange, the only way the module adds items, raises Changed to tell the owner to rebuild.</summary>
    public class ItemCollection : List<BaseItem>
    {
        internal event EventHandler Changed;
        public new void AddRange(IEnumerable<BaseItem> items)
        {
            base.AddRange(items);
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BaseItem : Component
    {
        private string _text, _tooltip;
        private bool _enabled = true, _visible = true;
        internal event EventHandler Changed;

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
        public string Tooltip
        {
            get => _tooltip;
            set
            {
                _tooltip = value;
                OnChanged();
            }
        }
        public object Tag { get; set; }
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                OnChanged();
            }
        }
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                OnChanged();
            }
        }
        public ItemCollection SubItems { get; } = new ItemCollection();
        public event EventHandler Click;

        /// <summary>Raises Click as a user click would; nothing happens while disabled.</summary>
        public void RaiseClick()
        {
            if (Enabled)
                Click?.Invoke(this, EventArgs.Empty);
        }
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class ButtonItem : BaseItem
    {
        private Image _image;
        private Icon _icon;
        public Image Image
        {
            get => _image;
            set
            {
                _image = value;
                OnChanged();
            }
        }
        public Icon Icon
        {
            get => _icon;
            set
            {
                _icon = value;
                OnChanged();
            }
        }
        public bool AutoExpandOnClick { get; set; }
        internal Image Picture => _image ?? _icon?.ToBitmap();
    }

    /// <summary>A tool bar that shows its items as flat buttons.</summary>
    public class Bar : Control, ISupportInitialize
    {
        private readonly ToolStrip _strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };

        public Bar()
        {
            _strip.Font = Font;
            Controls.Add(_strip);
            Items.Changed += (s, e) => Rebuild();
        }

        public ItemCollection Items { get; } = new ItemCollection();
        public ImageList Images { get; set; }
        public eTabStripAlignment DockTabAlignment { get; set; }
        public bool IsMaximized { get; set; }
        public bool RoundCorners { get; set; }
        public bool Stretch { get; set; }
        public Color SingleLineColor { get; set; }
        public eDotNetBarStyle Style { get; set; }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _strip.Font = Font;
        }

        public void BeginInit() { }
        public void EndInit() => Rebuild();

        private void Rebuild()
        {
            _strip.Items.Clear();
            foreach (var item in Items)
            {
                item.Changed -= ItemChanged;
                item.Changed += ItemChanged;
                _strip.Items.Add(MakeEntry(item, false));
            }
        }

        private void ItemChanged(object sender, EventArgs e)
        {
            foreach (ToolStripItem entry in _strip.Items)
                if (entry.Tag == sender)
                    Sync(entry);
        }

        /// <summary>
        /// The item's own SubItems are not made into entries, so a menu shows one level only,
        /// whereas the library's bars show nested sub-menus.
        /// </summary>
        internal static ToolStripItem MakeEntry(BaseItem item, bool menu)
        {
            var entry = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton { DisplayStyle = ToolStripItemDisplayStyle.ImageAndText };
            entry.Tag = item;
            entry.Click += (s, e) => item.RaiseClick();
            Sync(entry);
            return entry;
        }

        private static void Sync(ToolStripItem entry)
        {
            var item = (BaseItem)entry.Tag;
            entry.Text = item.Text;
            entry.Image = (item as ButtonItem)?.Picture;
            entry.ToolTipText = item.Tooltip;
            entry.Enabled = item.Enabled;
            entry.Visible = item.Visible;
        }
    }

    /// <summary>Holds menus (as items) and pops up an item's SubItems on a right click on a control.</summary>
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar()
        {
            Visible = false;
            Size = Size.Empty;
        }

        public void SetContextMenuEx(Control control, BaseItem menu)
        {
            control.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right)
                    return;
                var cms = new ContextMenuStrip();
                foreach (var sub in menu.SubItems)
                    if (sub.Visible)
                        cms.Items.Add(MakeEntry(sub, true));
                cms.Closed += (s2, e2) => control.BeginInvoke((Action)cms.Dispose);
                cms.Show(control, e.Location);
            };
        }
    }
}
