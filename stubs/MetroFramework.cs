// Stand-in for the MetroFramework UI library (not served by any package registry): thin
// subclasses of the Windows Forms controls with only the members this program sets or reads.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Components;

namespace MetroFramework
{
    public enum MetroColorStyle { Default, Black, White, Silver, Blue, Green, Lime, Teal, Orange, Brown, Pink, Magenta, Purple, Red, Yellow }
    public enum MetroThemeStyle { Default, Light, Dark }
    public enum MetroLabelWeight { Light, Regular, Bold }
    public enum MetroLabelSize { Small, Medium, Tall }
    public enum MetroTileTextWeight { Light, Regular, Bold }
    public enum MetroTabControlWeight { Light, Regular, Bold }

    /// <summary>The colour of each style, used where the stand-ins paint a style.</summary>
    public static class MetroColors
    {
        public static Color Of(MetroColorStyle style)
        {
            switch (style)
            {
                case MetroColorStyle.Black: return Color.Black;
                case MetroColorStyle.White: return Color.White;
                case MetroColorStyle.Silver: return Color.Silver;
                case MetroColorStyle.Green: return Color.FromArgb(0, 177, 89);
                case MetroColorStyle.Lime: return Color.FromArgb(142, 188, 0);
                case MetroColorStyle.Teal: return Color.FromArgb(0, 170, 173);
                case MetroColorStyle.Orange: return Color.FromArgb(243, 119, 53);
                case MetroColorStyle.Brown: return Color.FromArgb(165, 81, 0);
                case MetroColorStyle.Pink: return Color.FromArgb(231, 113, 189);
                case MetroColorStyle.Magenta: return Color.FromArgb(255, 0, 148);
                case MetroColorStyle.Purple: return Color.FromArgb(124, 65, 153);
                case MetroColorStyle.Red: return Color.FromArgb(209, 17, 65);
                case MetroColorStyle.Yellow: return Color.FromArgb(255, 196, 37);
                default: return Color.FromArgb(0, 174, 219);
            }
        }
    }
}

namespace MetroFramework.Components
{
    /// <summary>Passes its Style and Theme on to its Owner form.</summary>
    public class MetroStyleManager : Component, ISupportInitialize
    {
        private MetroColorStyle _style = MetroColorStyle.Blue;
        private MetroThemeStyle _theme = MetroThemeStyle.Light;
        private Forms.MetroForm _owner;

        public MetroStyleManager() { }
        public MetroStyleManager(IContainer container) { container?.Add(this); }

        public Forms.MetroForm Owner
        {
            get { return _owner; }
            set { _owner = value; Apply(); }
        }

        public MetroColorStyle Style
        {
            get { return _style; }
            set { _style = value; Apply(); }
        }

        public MetroThemeStyle Theme
        {
            get { return _theme; }
            set { _theme = value; Apply(); }
        }

        private void Apply()
        {
            if (_owner == null) return;
            _owner.Style = _style;
            _owner.Theme = _theme;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MetroToolTip : ToolTip
    {
        public MetroToolTip() { }
        public MetroToolTip(IContainer container) : base(container) { }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroStyleExtender : Component
    {
        public MetroStyleExtender() { }
        public MetroStyleExtender(IContainer container) { container?.Add(this); }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public void SetApplyMetroTheme(Control control, bool value) { }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType { None, Flat, DropShadow, SystemShadow, AeroShadow }
    public enum MetroFormBorderStyle { None, FixedSingle }
    public enum MetroFormTextAlign { Left, Center, Right }

    /// <summary>A form whose Theme sets its colours; Style changes raise StyleChanged.</summary>
    public class MetroForm : Form
    {
        private MetroColorStyle _style = MetroColorStyle.Blue;
        private MetroThemeStyle _theme = MetroThemeStyle.Light;

        public MetroColorStyle Style
        {
            get { return _style; }
            set
            {
                if (_style == value) return;
                _style = value;
                OnStyleChanged(EventArgs.Empty);
            }
        }

        public MetroThemeStyle Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                BackColor = value == MetroThemeStyle.Dark ? Color.FromArgb(17, 17, 17) : Color.White;
                ForeColor = value == MetroThemeStyle.Dark ? Color.FromArgb(170, 170, 170) : Color.Black;
            }
        }

        public MetroStyleManager StyleManager { get; set; }
        public MetroFormShadowType ShadowType { get; set; }
        public MetroFormBorderStyle BorderStyle { get; set; }
        public MetroFormTextAlign TextAlign { get; set; }
        public bool DisplayHeader { get; set; } = true;
        public bool Resizable { get; set; } = true;
        public bool Movable { get; set; } = true;
    }
}

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
        public bool Highlight { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroLabel : Label
    {
        public MetroLabelWeight FontWeight { get; set; }
        public MetroLabelSize FontSize { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseStyleColors { get; set; }
        public bool WrapToLine { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroToggle : CheckBox
    {
        public bool UseSelectable { get; set; }
        public bool DisplayStatus { get; set; } = true;
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    /// <summary>A track bar whose Scroll carries ScrollEventArgs, beside ValueChanged.</summary>
    public class MetroTrackBar : Control
    {
        private int _value;

        public MetroTrackBar() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }

        public event ScrollEventHandler Scroll;
        public event EventHandler ValueChanged;

        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }

        public int Value
        {
            get { return _value; }
            set
            {
                var old = _value;
                _value = Math.Max(Minimum, Math.Min(Maximum, value));
                if (old == _value) return;
                ValueChanged?.Invoke(this, EventArgs.Empty);
                Scroll?.Invoke(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, old, _value));
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var span = Math.Max(1, Maximum - Minimum);
            var x = (Width - 6) * (_value - Minimum) / span;
            e.Graphics.FillRectangle(Brushes.Gray, 0, Height / 2 - 1, Width, 2);
            e.Graphics.FillRectangle(new SolidBrush(MetroColors.Of(Style)), x, 0, 6, Height);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Value = Minimum + (Maximum - Minimum) * e.X / Math.Max(1, Width);
        }
    }

    public class MetroTile : Button
    {
        public bool UseSelectable { get; set; }
        public bool UseTileImage { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public Image TileImage { get; set; }
        public ContentAlignment TileImageAlign { get; set; }
        public MetroTileTextWeight TileTextFontWeight { get; set; }
        public int TileCount { get; set; }
        public MetroColorStyle Style
        {
            get { return _style; }
            set { _style = value; BackColor = MetroColors.Of(value); }
        }
        private MetroColorStyle _style;
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroTabControl : TabControl
    {
        public MetroTabControlWeight FontWeight { get; set; }
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroLink : Button
    {
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroProgressBar : ProgressBar
    {
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }

    public class MetroProgressSpinner : ProgressBar
    {
        public bool Spinning { get; set; }
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroStyleManager StyleManager { get; set; }
    }
}
