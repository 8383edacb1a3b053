// Stand-in for DevComponents DotNetBar's bars and manager: BarBaseControl, Bar, ContextMenuBar,
// DockSite, DotNetBarManager (with its nested delegates), LocalizeEventArgs and LocalizationKeys.
// A Bar is a ToolStrip holding ButtonItems; a ContextMenuBar is a hidden Bar whose items are
// opened with ButtonItem.Popup(Point).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BarBaseControl : ToolStrip
    {
        public void RecalcLayout() { PerformLayout(); Invalidate(); }
    }

    public class Bar : ToolStrip, ISupportInitialize
    {
        private SubItemsCollection _items;

        public Bar() { GripStyle = ToolStripGripStyle.Hidden; }

        public new SubItemsCollection Items => _items ?? (_items = new SubItemsCollection(base.Items));
        public eDockSide DockSide { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eBarType BarType { get; set; }
        /// A menu bar shows its items as text; a toolbar shows the image of an item that has one.
        public bool MenuBar { get; set; }
        public bool CanHide { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        internal void RaisePopupOpen(object item, PopupOpenEventArgs e) => PopupOpen?.Invoke(item, e);

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs e)
        {
            foreach (ToolStripItem item in base.Items)
            {
                if (!(item is ButtonItem button)) continue;
                ToolStripItemDisplayStyle style = !MenuBar && button.ButtonStyle == eButtonStyle.Default && button.Image != null
                    ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
                if (button.DisplayStyle != style) button.DisplayStyle = style;
                if (style == ToolStripItemDisplayStyle.Image && string.IsNullOrEmpty(button.ToolTipText)) button.ToolTipText = button.Text;
            }
            base.OnLayout(e);
        }
    }

    /// Holds the root ButtonItems of context menus; never shown itself.
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar() { Dock = DockStyle.None; Visible = false; }

        /// Gives the control a right-click menu, the popup of the item; null takes it away.
        public void SetContextMenuEx(Control control, BaseItem item)
        {
            control.MouseUp -= PopupOnRightClick;
            menus.Remove(control);
            if (item == null)
                return;
            menus[control] = item;
            control.MouseUp += PopupOnRightClick;
        }

        private readonly Dictionary<Control, BaseItem> menus = new Dictionary<Control, BaseItem>();

        private void PopupOnRightClick(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            if (e.Button == MouseButtons.Right && menus.TryGetValue(control, out BaseItem item))
                (item as PopupItem)?.Popup(control.PointToScreen(e.Location));
        }
    }

    /// Placeholder at a form edge; nothing docks into it, so it keeps no size.
    public class DockSite : Control
    {
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            bool horizontal = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            bool vertical = Dock == DockStyle.Left || Dock == DockStyle.Right;
            base.SetBoundsCore(x, y, horizontal ? width : 0, vertical ? height : 0, specified);
        }
    }

    public class DotNetBarManager : Component
    {
        public delegate void PopupOpenEventHandler(object sender, PopupOpenEventArgs e);
        public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);

        private static readonly List<WeakReference> Managers = new List<WeakReference>();

        public DotNetBarManager() { lock (Managers) Managers.Add(new WeakReference(this)); }
        public DotNetBarManager(IContainer container) : this() { container?.Add(this); }

        /// Shortcuts that a focused text box keeps for itself instead of the menu item carrying them.
        public ShortcutsCollection AutoDispatchShortcuts { get; } = new ShortcutsCollection();
        public DockSite TopDockSite { get; set; }
        public DockSite BottomDockSite { get; set; }
        public DockSite LeftDockSite { get; set; }
        public DockSite RightDockSite { get; set; }
        public DockSite ToolbarTopDockSite { get; set; }
        public DockSite ToolbarBottomDockSite { get; set; }
        public DockSite ToolbarLeftDockSite { get; set; }
        public DockSite ToolbarRightDockSite { get; set; }
        public string DefinitionName { get; set; }
        public bool EnableFullSizeDock { get; set; }
        public string LicenseKey { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// Popups are shown with PopupItem.Popup/PopupMenu; registering needs nothing more.
        public void RegisterPopup(PopupItem item) { }
        public void UnregisterPopup(PopupItem item) { }

        protected override void Dispose(bool disposing)
        {
            lock (Managers) Managers.RemoveAll(r => r.Target == this || !r.IsAlive);
            base.Dispose(disposing);
        }

        /// True when the key went to a text box and the manager of its form lists the key.
        internal static bool DispatchesToFocusedControl(Control target, Keys keyData)
        {
            if (target == null)
            {
                target = Form.ActiveForm?.ActiveControl;
                while (target is ContainerControl container && container.ActiveControl != null) target = container.ActiveControl;
            }
            if (!(target is TextBoxBase) && !(target is ComboBox)) return false;
            Form form = target.FindForm();
            lock (Managers)
            {
                foreach (WeakReference reference in Managers)
                {
                    if (reference.Target is DotNetBarManager manager && manager.ParentForm == form
                        && manager.AutoDispatchShortcuts.Contains((eShortcut)keyData))
                        return true;
                }
            }
            return false;
        }
    }

    public class LocalizeEventArgs : EventArgs
    {
        public string Key { get; set; }
        public string LocalizedValue { get; set; }
        public bool Handled { get; set; }
    }

    public static class LocalizationKeys
    {
        public const string NavBarShowMoreButtons = "navbar_showmorebuttons";
        public const string NavBarShowFewerButtons = "navbar_showfewerbuttons";
        public const string NavBarOptions = "navbar_options";
    }
}
