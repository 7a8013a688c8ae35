// Stand-in for DevComponents.DotNetBar (no package registry serves it): small working controls written from the module's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class WizardCancelPageChangeEventArgs : CancelEventArgs
    {
        public WizardCancelPageChangeEventArgs(WizardPage oldPage, WizardPage newPage)
        {
            OldPage = oldPage;
            NewPage = newPage;
        }
        public WizardPage OldPage { get; }
        public WizardPage NewPage { get; set; }
    }

    public delegate void WizardCancelPageChangeEventHandler(object sender, WizardCancelPageChangeEventArgs e);

    public class WizardPageChangeEventArgs : EventArgs
    {
        public WizardPageChangeEventArgs(WizardPage newPage) { NewPage = newPage; }
        public WizardPage NewPage { get; }
    }

    public delegate void WizardPageChangeEventHandler(object sender, WizardPageChangeEventArgs e);

    /// <summary>One page of a Wizard; tells the wizard when its title or button states change.</summary>
    public class WizardPage : Panel
    {
        private string _title, _description;
        private eWizardButtonState _next, _back, _finish;

        public string PageTitle
        {
            get => _title;
            set
            {
                _title = value;
                Changed();
            }
        }
        public string PageDescription
        {
            get => _description;
            set
            {
                _description = value;
                Changed();
            }
        }
        public eWizardButtonState NextButtonEnabled
        {
            get => _next;
            set
            {
                _next = value;
                Changed();
            }
        }
        public eWizardButtonState BackButtonEnabled
        {
            get => _back;
            set
            {
                _back = value;
                Changed();
            }
        }
        public eWizardButtonState FinishButtonEnabled
        {
            get => _finish;
            set
            {
                _finish = value;
                Changed();
            }
        }
        public bool AntiAlias { get; set; }
        public VisualStyle Style { get; } = new VisualStyle();
        public VisualStyle StyleMouseDown { get; } = new VisualStyle();
        public VisualStyle StyleMouseOver { get; } = new VisualStyle();

        private void Changed()
        {
            if (Parent is Wizard w && w.SelectedPage == this)
                w.UpdatePage();
        }
    }

    /// <summary>The pages of a Wizard, in order; adding a page makes it a child of the wizard.</summary>
    public class WizardPageCollection : List<WizardPage>
    {
        private readonly Wizard _owner;
        internal WizardPageCollection(Wizard owner) { _owner = owner; }
        public new void Add(WizardPage page)
        {
            base.Add(page);
            _owner.Attach(page);
        }
        public void AddRange(WizardPage[] pages)
        {
            foreach (var p in pages)
                Add(p);
        }
    }

    /// <summary>A header with the page's title, description and image; the selected page; Back, Next, Finish and Cancel buttons.</summary>
    public class Wizard : Control
    {
        private const int FooterHeight = 46;
        private readonly Button _back = new Button(), _next = new Button(), _finish = new Button(), _cancel = new Button();
        private WizardPage _selected;
        private Size _imageSize = new Size(48, 48);

        public Wizard()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            WizardPages = new WizardPageCollection(this);
            foreach (var b in new[] { _back, _next, _finish, _cancel })
            {
                b.Size = new Size(75, 23);
                Controls.Add(b);
            }
            _back.Click += (s, e) => Navigate(-1);
            _next.Click += (s, e) => Navigate(1);
            _finish.Click += (s, e) => Finish();
            // Cancel only sets the form's DialogResult and closes a modeless form; unlike the
            // library's Wizard, no CancelButtonClick event is raised here.
            _cancel.Click += (s, e) => Close(DialogResult.Cancel);
        }

        public WizardPageCollection WizardPages { get; }
        public event CancelEventHandler FinishButtonClick;
        public event WizardCancelPageChangeEventHandler WizardPageChanging;
        public event WizardPageChangeEventHandler WizardPageChanged;

        public string BackButtonText { get => _back.Text; set => _back.Text = Caption(value); }
        public string NextButtonText { get => _next.Text; set => _next.Text = Caption(value); }
        public string FinishButtonText { get => _finish.Text; set => _finish.Text = Caption(value); }
        public string CancelButtonText { get => _cancel.Text; set => _cancel.Text = Caption(value); }
        public string HelpButtonText { get; set; }
        /// <summary>
        /// No Help button is created, so HelpButtonText and HelpButtonVisible are only stored,
        /// whereas the library's Wizard shows a Help button.
        /// </summary>
        public bool HelpButtonVisible { get; set; }
        public int FinishButtonTabIndex { get => _finish.TabIndex; set => _finish.TabIndex = value; }
        public int HeaderDescriptionIndent { get; set; }
        public VisualStyle FooterStyle { get; } = new VisualStyle();
        public VisualStyle HeaderStyle { get; } = new VisualStyle();
        public Font HeaderCaptionFont { get; set; }
        public Font HeaderDescriptionFont { get; set; }
        public Image HeaderImage { get; set; }
        public Size HeaderImageSize
        {
            get => _imageSize;
            set
            {
                _imageSize = value;
                PerformLayout();
                Invalidate();
            }
        }
        public string LicenseKey { get; set; }

        private int HeaderHeight => Math.Max(_imageSize.Height + 12, 60);

        /// <summary>Shows the page without raising WizardPageChanging; WizardPageChanged follows.</summary>
        public WizardPage SelectedPage
        {
            get => _selected;
            set
            {
                var old = _selected;
                Show(value);
                if (old != value)
                    WizardPageChanged?.Invoke(this, new WizardPageChangeEventArgs(value));
            }
        }

        /// <summary>Same as pressing Next.</summary>
        public void NavigateNext()
        {
            if (_next.Enabled)
                Navigate(1);
        }

        internal void Attach(WizardPage page)
        {
            page.Visible = _selected == null;
            Controls.Add(page);
            if (_selected == null)
                Show(page);
            else
                UpdatePage();
        }

        internal void UpdatePage()
        {
            int i = WizardPages.IndexOf(_selected), n = WizardPages.Count;
            _back.Enabled = State(_selected?.BackButtonEnabled, i > 0);
            _next.Enabled = State(_selected?.NextButtonEnabled, i >= 0 && i < n - 1);
            _finish.Enabled = State(_selected?.FinishButtonEnabled, i == n - 1);
            foreach (var b in new[] { _back, _next })
                if (b.Focused && !b.Enabled)
                    (_finish.Enabled ? _finish : _cancel).Focus();
            Invalidate(new Rectangle(0, 0, Width, HeaderHeight));
        }

        private static bool State(eWizardButtonState? s, bool auto) => s == eWizardButtonState.True || (s != eWizardButtonState.False && auto);

        private static string Caption(string s) => s != null && s.StartsWith("#") ? s.Substring(1) : s;

        private void Show(WizardPage page)
        {
            _selected = page;
            foreach (var p in WizardPages)
                p.Visible = p == page;
            PerformLayout();
            UpdatePage();
        }

        private void Navigate(int step)
        {
            int i = WizardPages.IndexOf(_selected) + step;
            if (i < 0 || i >= WizardPages.Count)
                return;
            var e = new WizardCancelPageChangeEventArgs(_selected, WizardPages[i]);
            WizardPageChanging?.Invoke(this, e);
            if (e.Cancel || e.NewPage == null)
                return;
            SelectedPage = e.NewPage;
        }

        private void Finish()
        {
            var e = new CancelEventArgs();
            FinishButtonClick?.Invoke(this, e);
            var form = FindForm();
            if (!e.Cancel && form != null && form.DialogResult != DialogResult.None && !form.Modal)
                form.Close();
        }

        private void Close(DialogResult result)
        {
            var form = FindForm();
            if (form == null)
                return;
            form.DialogResult = result;
            if (!form.Modal)
                form.Close();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = Height - FooterHeight + (FooterHeight - 23) / 2, x = Width - 8;
            foreach (var (b, gap) in new[] { (_cancel, 0), (_finish, 6), (_next, 12), (_back, 0) })
                b.Location = new Point(x -= b.Width + gap, y);
            foreach (var p in WizardPages)
                p.Bounds = new Rectangle(0, HeaderHeight, Width, Height - HeaderHeight - FooterHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            int h = HeaderHeight;
            using (var back = new SolidBrush(HeaderStyle.BackColor))
                g.FillRectangle(back, 0, 0, Width, h);
            ControlPaint.DrawBorder3D(g, 0, h - 2, Width, 2, Border3DStyle.Etched, Border3DSide.Top);
            ControlPaint.DrawBorder3D(g, 0, Height - FooterHeight, Width, 2, Border3DStyle.Etched, Border3DSide.Top);
            int textRight = Width - 8;
            if (HeaderImage != null)
            {
                textRight -= _imageSize.Width + 8;
                g.DrawImage(HeaderImage, new Rectangle(textRight + 8, (h - _imageSize.Height) / 2, _imageSize.Width, _imageSize.Height));
            }
            if (_selected == null)
                return;
            var title = HeaderCaptionFont;
            var description = HeaderDescriptionFont;
            TextRenderer.DrawText(g, _selected.PageTitle, title, new Rectangle(12, 8, textRight - 12, title.Height + 2), ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            int dx = 12 + HeaderDescriptionIndent, dy = 12 + title.Height;
            TextRenderer.DrawText(g, _selected.PageDescription, description, new Rectangle(dx, dy, textRight - dx, h - dy - 4), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }
    }
}
