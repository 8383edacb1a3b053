// Stand-in for DevComponents DotNetBar's enums (e...) that the code names; only eShortcut carries
// behaviour: its values are the Windows Forms Keys, so a shortcut converts straight to ShortcutKeys.
using System;
using System.Windows.Forms;
namespace DevComponents.DotNetBar
{
    // cosmetic enums: values only need to exist
    public enum eDotNetBarStyle { Office2000, OfficeXP, Office2003, VS2005, Office2007 }
    public enum eTooltipColor { Default, System, Yellow, Lemon, Azure, Office2003 }
    public enum eButtonColor { Orange, BlueWithBackground, MagentaWithBackground, OrangeWithBackground }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBackground, BarDockedBackground2, BarDockedBorder, BarText, ItemPressedBackground, ItemPressedBackground2, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eBorderType { None, SingleLine, Sunken }
    [Flags] public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eStyleBorderType { None, Solid }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eCornerType { Square, Rounded }
    public enum eBarType { Toolbar, MenuBar }
    public enum eDockSide { None, Left, Right, Top, Bottom, Document }
    public enum eGrabHandleStyle { None, ResizeHandle }
    public enum eSplitterStyle { Default, Mozilla }
    public enum eTabLayoutType { FixedWithNavigationBox }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eTabStripStyle { Office2007Document }
    // behavioural: values map 1:1 to Keys so ButtonItem.Shortcuts can feed ShortcutKeys
    public enum eShortcut
    {
        None = 0, F1 = Keys.F1, Del = Keys.Delete, Ins = Keys.Insert,
        CtrlA = Keys.Control | Keys.A, CtrlC = Keys.Control | Keys.C, CtrlV = Keys.Control | Keys.V,
        CtrlX = Keys.Control | Keys.X, CtrlY = Keys.Control | Keys.Y, CtrlZ = Keys.Control | Keys.Z
    }
}
