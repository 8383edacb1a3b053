// Stand-in for DevComponents DotNetBar's style and colour property bags (item style, element style,
// ColorScheme, BackgroundColorBlend): they only hold the values the designer code writes.
using System.Collections.Generic;
using System.Drawing;
namespace DevComponents.DotNetBar
{
    // all cosmetic: property bags the designer code writes into
    public class ColorEx { public Color Color { get; set; } public eColorSchemePart ColorSchemePart { get; set; } }
    /// PanelEx.Style, TabControlPanel.Style, NavigationPanePanel.Style, NavigationBar.BackgroundStyle
    public class ItemStyle
    {
        /// <summary>
        /// The colours, borders, alignment and image in these style objects are only held: nothing
        /// here paints with them, unlike DotNetBar, which draws its panels, tabs and bars from its
        /// style and colour-scheme objects.
        /// </summary>
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public int MarginLeft { get; set; }
        public Image BackgroundImage { get; set; }
    }
    /// GroupPanel.Style, ProgressBarX.BackgroundStyle, TextBoxX.Border
    public class ElementStyle
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int BorderTopWidth { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
        public string Class { get; set; }
    }
    public class BackgroundColorBlend { public BackgroundColorBlend(Color color, float position) { Color = color; Position = position; } public Color Color; public float Position; }
    public class BackgroundColorBlendCollection : List<BackgroundColorBlend> { }
    public class ColorScheme
    {
        public Color MenuSide { get; set; }
        public Color MenuSide2 { get; set; }
        public Color ItemDesignTimeBorder { get; set; }
        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
    }
}
