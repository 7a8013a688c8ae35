// Stand-in for DevComponents.DotNetBar (no package registry serves it): small working controls written from the module's calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        /// <summary>
        /// This style is only stored, and the control paints as a plain Label, whereas the
        /// library's LabelX draws its background style.
        /// </summary>
        public VisualStyle BackgroundStyle { get; } = new VisualStyle();
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>The custom button of a TextBoxX; only its tooltip is kept.</summary>
    public class TextBoxButton
    {
        public string Tooltip { get; set; }
    }

    public class TextBoxX : TextBox
    {
        public VisualStyle Border { get; } = new VisualStyle();
        public TextBoxButton ButtonCustom { get; } = new TextBoxButton();
        public TextBoxButton ButtonCustom2 { get; } = new TextBoxButton();
    }

    /// <summary>A panel with a one-pixel border.</summary>
    public class StyledPanel : Panel
    {
        public StyledPanel() { ResizeRedraw = true; }

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public bool DrawTitleBox { get; set; }
        public VisualStyle Style { get; } = new VisualStyle();
        public VisualStyle StyleMouseDown { get; } = new VisualStyle();
        public VisualStyle StyleMouseOver { get; } = new VisualStyle();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }

    /// <summary>A check box or radio button drawn by itself; radio-style boxes of one parent exclude each other.</summary>
    public class CheckBoxX : Control
    {
        private CheckState _state;
        private eCheckBoxStyle _style;

        public CheckBoxX()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Size = new Size(100, 23);
        }

        public event EventHandler CheckedChanged;
        public object CheckValue { get; set; }
        /// <summary>
        /// This is only stored and no focus cue is ever drawn, while the library's CheckBoxX draws
        /// one when this is true.
        /// </summary>
        public bool FocusCuesEnabled { get; set; }
        public VisualStyle BackgroundStyle { get; } = new VisualStyle();
        public eCheckBoxStyle CheckBoxStyle
        {
            get => _style;
            set
            {
                _style = value;
                Invalidate();
            }
        }
        public bool Checked { get => _state == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }

        public CheckState CheckState
        {
            get => _state;
            set
            {
                if (_state == value)
                    return;
                bool was = Checked;
                _state = value;
                Invalidate();
                if (was == Checked)
                    return;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
                if (Checked && _style == eCheckBoxStyle.RadioButton && Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c != this && c is CheckBoxX x && x._style == eCheckBoxStyle.RadioButton)
                            x.Checked = false;
            }
        }

        public override bool AutoSize
        {
            get => base.AutoSize;
            set
            {
                base.AutoSize = value;
                Fit();
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var t = TextRenderer.MeasureText(Text ?? "", Font);
            return new Size(t.Width + 22, Math.Max(t.Height, 15) + 4);
        }

        private void Fit()
        {
            if (AutoSize)
                Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Fit();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Fit();
        }

        private void Toggle()
        {
            if (!Enabled)
                return;
            Focus();
            Checked = _style == eCheckBoxStyle.RadioButton || !Checked;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location))
                Toggle();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Space)
                Toggle();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var box = new Rectangle(1, (Height - 13) / 2, 13, 13);
            var state = (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? 0 : ButtonState.Inactive);
            if (_style == eCheckBoxStyle.RadioButton)
                ControlPaint.DrawRadioButton(g, box, state);
            else
                ControlPaint.DrawCheckBox(g, box, state);
            if (_state == CheckState.Indeterminate)
                g.FillRectangle(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, box.X + 3, box.Y + 3, box.Width - 6, box.Height - 6);
            var text = new Rectangle(18, 0, Width - 18, Height);
            TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
