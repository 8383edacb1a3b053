// Stand-in for DevComponents DotNetBar's simple controls: Office2007Form, Office2007RibbonForm,
// LabelX, ButtonX, PanelEx (which draws its Text), ExpandableSplitter (a click without a drag is
// its expand button) with ExpandedChangeEventArgs and ExpandChangeEventHandler.
// Each is its Windows Forms base with the extra style properties holding their values.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        public Font CaptionFont { get; set; }
    }

    public class Office2007RibbonForm : Office2007Form { }

    public class LabelX : Label
    {
        private bool _wordWrap;
        public bool FocusCuesEnabled { get; set; }

        /// Wrapping text inside the fixed size.
        public bool WordWrap
        {
            get => _wordWrap;
            set { _wordWrap = value; if (value) AutoSize = false; }
        }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
    }

    /// A Panel that draws its Text (for example the navigation pane's title).
    public class PanelEx : Panel
    {
        public PanelEx() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public ItemStyle Style { get; } = new ItemStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text)) return;
            Color color = Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color;
            Rectangle area = new Rectangle(Style.MarginLeft + 2, 0, Math.Max(0, ClientSize.Width - Style.MarginLeft - 4), ClientSize.Height);
            using (var format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var brush = new SolidBrush(color))
                e.Graphics.DrawString(Text, Font, brush, area, format);
        }
    }

    public class ExpandableSplitter : Splitter
    {
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
        public eSplitterStyle Style { get; set; }

        /// Raised when the splitter is clicked without being dragged (the expand/collapse button).
        public event ExpandChangeEventHandler ExpandedChanged;

        private Point _pressed;

        /// A press and release of the left button that do not move.
        private bool IsClick(MouseEventArgs e)
        {
            return e.Button == MouseButtons.Left && Math.Abs(e.X - _pressed.X) <= 2 && Math.Abs(e.Y - _pressed.Y) <= 2;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _pressed = e.Location;
            base.OnMouseDown(e);
        }

        /// A release after a drag resizes only: Windows Forms raises Click for it too.
        protected override void OnClick(EventArgs e)
        {
            if (!(e is MouseEventArgs m) || IsClick(m)) base.OnClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool click = IsClick(e);
            // A click is the expand/collapse button, not a drag of length 0: without the capture Splitter leaves the panel's size.
            if (click) Capture = false;
            base.OnMouseUp(e);
            if (click) ExpandedChanged?.Invoke(this, new ExpandedChangeEventArgs());
        }
    }

    public class ExpandedChangeEventArgs : EventArgs { }

    public delegate void ExpandChangeEventHandler(object sender, ExpandedChangeEventArgs e);
}
