// Stand-in for DevComponents DotNetBar's items: BaseItem, PopupItem, ButtonItem, LabelItem,
// DockContainerItem, their SubItems collection, Shortcuts and PopupOpenEventArgs.
// Every item is a ToolStripMenuItem, so one object serves as toolbar button (in a Bar), menu entry
// (in SubItems), context-menu root (in a ContextMenuBar) and navigation button (in a NavigationBar).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class BaseItem : ToolStripMenuItem
    {
        private SubItemsCollection _subItems;
        private bool _visible = true;
        private bool _enabled = true;
        private bool _beginGroup;
        private ToolStripSeparator _separator;

        public BaseItem() { }
        public BaseItem(string name, string text) : base(text) { Name = name; }

        public SubItemsCollection SubItems => _subItems ?? (_subItems = new SubItemsCollection(DropDownItems));

        /// ToolStripItem.Visible reads false while the owning menu is closed; this returns the value set.
        public new bool Visible
        {
            get => _visible;
            set { _visible = value; Available = value; if (_separator != null) _separator.Available = value; }
        }

        /// ToolStripItem.Enabled reads false while the owner is disabled; this returns the value set.
        public new bool Enabled
        {
            get => _enabled;
            set { _enabled = value; base.Enabled = value; }
        }

        /// A separator line before the item. It is a ToolStripSeparator next to the item that the
        /// SubItems collection does not count.
        public bool BeginGroup
        {
            get => _beginGroup;
            set { _beginGroup = value; SyncSeparator(); }
        }

        public bool GlobalItem { get; set; }
        public string GlobalName { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Rectangle DisplayRectangle => Bounds;

        public void RaiseClick() => OnClick(EventArgs.Empty);

        internal void SyncSeparator()
        {
            ToolStripItemCollection items = Owner?.Items;
            if (items == null || !items.Contains(this)) return;
            if (_beginGroup)
            {
                if (_separator == null) _separator = new ToolStripSeparator();
                int index = items.IndexOf(this);
                if (index == 0 || items[index - 1] != _separator)
                {
                    if (items.Contains(_separator)) items.Remove(_separator);
                    items.Insert(items.IndexOf(this), _separator);
                }
                _separator.Available = _visible;
            }
            else if (_separator != null && items.Contains(_separator))
            {
                items.Remove(_separator);
            }
        }

        internal void RemoveSeparator()
        {
            if (_separator != null) _separator.Owner?.Items.Remove(_separator);
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            // keys listed in DotNetBarManager.AutoDispatchShortcuts go to a focused text box
            if (DotNetBarManager.DispatchesToFocusedControl(Control.FromChildHandle(m.HWnd), keyData)) return false;
            return base.ProcessCmdKey(ref m, keyData);
        }
    }

    public class PopupItem : BaseItem
    {
        public PopupItem() { }
        public PopupItem(string name, string text) : base(name, text) { }

        public event DotNetBarManager.PopupOpenEventHandler PopupOpen;

        public bool ShowSubItems { get; set; } = true;

        /// Shows SubItems as a context menu at a point in screen coordinates.
        public void Popup(Point screenPoint)
        {
            ToolStripDropDown dropDown = DropDown;
            // an item on no displayed strip (in a ContextMenuBar, or in none) opens its menu as a
            // free context menu: Mono's drop-down painting needs the owner item's strip otherwise
            if (GetCurrentParent() == null || !GetCurrentParent().Visible)
            {
                dropDown.OwnerItem = null;
                dropDown.Closed += RestoreOwner;
            }
            dropDown.Show(screenPoint);
            if (!dropDown.Visible && dropDown.OwnerItem == null) RestoreOwner(dropDown, null);
        }

        private void RestoreOwner(object sender, ToolStripDropDownClosedEventArgs e)
        {
            DropDown.Closed -= RestoreOwner;
            DropDown.OwnerItem = this;
        }

        public void PopupMenu(Point screenPoint) => Popup(screenPoint);

        protected override ToolStripDropDown CreateDefaultDropDown()
        {
            ToolStripDropDown dropDown = base.CreateDefaultDropDown();
            dropDown.ShowItemToolTips = true;
            dropDown.Opening += DropDown_Opening;
            return dropDown;
        }

        private void DropDown_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var args = new PopupOpenEventArgs();
            PopupOpen?.Invoke(this, args);
            // ContextMenuBar.PopupOpen is raised too, with the opening item as sender
            ToolStripItem root = this;
            while (root.OwnerItem != null) root = root.OwnerItem;
            (root.Owner as Bar)?.RaisePopupOpen(this, args);
            if (args.Cancel || !ShowSubItems) { e.Cancel = true; return; }
            // a separator shows only between visible items
            bool seenItem = false;
            ToolStripSeparator pending = null;
            foreach (ToolStripItem item in DropDownItems)
            {
                if (item is ToolStripSeparator separator)
                {
                    separator.Available = false;
                    if (pending == null && seenItem) pending = separator;
                }
                else if (item is BaseItem baseItem && baseItem.Visible)
                {
                    if (pending != null && baseItem.BeginGroup) pending.Available = true;
                    pending = null;
                    seenItem = true;
                }
            }
            if (!seenItem) e.Cancel = true;
        }
    }

    public class ButtonItem : PopupItem
    {
        private ShortcutsCollection _shortcuts;

        public ButtonItem() { }
        public ButtonItem(string name, string text) : base(name, text) { }

        public int ImagePaddingHorizontal { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eButtonColor ColorTable { get; set; }

        /// Items of one option group among the same siblings are checked one at a time.
        public string OptionGroup { get; set; }

        /// The first shortcut becomes the item's ShortcutKeys.
        public ShortcutsCollection Shortcuts => _shortcuts ?? (_shortcuts = new ShortcutsCollection(ShortcutsChanged));

        private void ShortcutsChanged(ShortcutsCollection list)
        {
            ShortcutKeys = list.Count > 0 ? (Keys)list[0] : Keys.None;
            // Mono registers a menu shortcut when the item is added to a strip; an item that is
            // already in a closed menu is added again at its place
            ToolStripItemCollection items = Owner?.Items;
            int index = items?.IndexOf(this) ?? -1;
            if (index < 0 || ShortcutKeys == Keys.None) return;
            items.RemoveAt(index);
            items.Insert(index, this);
        }

        protected override void OnClick(EventArgs e)
        {
            if (!string.IsNullOrEmpty(OptionGroup)) Checked = true;
            base.OnClick(e);
            (Owner as NavigationBar)?.Pane?.RaiseItemClick(this);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && !string.IsNullOrEmpty(OptionGroup) && Owner != null)
            {
                foreach (ToolStripItem sibling in Owner.Items)
                {
                    if (sibling != this && sibling is ButtonItem other && other.OptionGroup == OptionGroup && other.Checked)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
            if (Checked) (Owner as NavigationBar)?.Pane?.SelectItem(this);
        }
    }

    public class LabelItem : BaseItem { }

    public class DockContainerItem : BaseItem { }

    public class PopupOpenEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ShortcutsCollection : Collection<eShortcut>
    {
        private readonly Action<ShortcutsCollection> _changed;
        public ShortcutsCollection() { }
        internal ShortcutsCollection(Action<ShortcutsCollection> changed) { _changed = changed; }
        protected override void InsertItem(int index, eShortcut item) { base.InsertItem(index, item); _changed?.Invoke(this); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _changed?.Invoke(this); }
        protected override void ClearItems() { base.ClearItems(); _changed?.Invoke(this); }
    }

    /// SubItems and the Items of bars: the items by index and by Name, without the group separators.
    public class SubItemsCollection : IEnumerable
    {
        private readonly ToolStripItemCollection _inner;
        private readonly Action<BaseItem> _added;

        public SubItemsCollection(ToolStripItemCollection inner) { _inner = inner; }
        internal SubItemsCollection(ToolStripItemCollection inner, Action<BaseItem> added) { _inner = inner; _added = added; }

        private List<BaseItem> Items
        {
            get
            {
                var list = new List<BaseItem>();
                foreach (ToolStripItem item in _inner)
                    if (item is BaseItem baseItem) list.Add(baseItem);
                return list;
            }
        }

        public int Count => Items.Count;

        public BaseItem this[int index] => Items[index];

        public BaseItem this[string name] => Items.Find(i => i.Name == name);

        public void Add(BaseItem item)
        {
            _inner.Add(item);
            item.SyncSeparator();
            _added?.Invoke(item);
        }

        public void Add(BaseItem item, int index)
        {
            List<BaseItem> items = Items;
            if (index >= items.Count) { Add(item); return; }
            BaseItem at = items[index];
            int physical = _inner.IndexOf(at);
            if (physical > 0 && _inner[physical - 1] is ToolStripSeparator && at.BeginGroup) physical--;
            _inner.Insert(physical, item);
            item.SyncSeparator();
            _added?.Invoke(item);
        }

        public void AddRange(BaseItem[] items) { foreach (BaseItem item in items) Add(item); }

        public void Remove(BaseItem item)
        {
            if (item == null || !_inner.Contains(item)) return;
            item.RemoveSeparator();
            _inner.Remove(item);
        }

        public void RemoveAt(int index) => Remove(Items[index]);

        public void RemoveRange(BaseItem[] items) { foreach (BaseItem item in items) Remove(item); }

        public bool Contains(string name) => this[name] != null;

        public bool Contains(BaseItem item) => item != null && _inner.Contains(item);

        public void Clear() => _inner.Clear();

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
