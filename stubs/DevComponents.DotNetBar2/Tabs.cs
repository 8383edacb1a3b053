// Stand-in for DevComponents DotNetBar's tabs: TabControl, TabControlPanel, TabItem, the Tabs
// collection, TabStrip (holder of the nested delegates) and the tab event arguments.
// TabControl is a Windows Forms TabControl whose tabs are TabItems; each TabItem shows through a
// TabControlPanel page, its AttachedControl or an empty page made for it (the document tabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabStrip : Control
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
        public delegate void SelectedTabChangingEventHandler(object sender, TabStripTabChangingEventArgs e);
        public delegate void TabMovedEventHandler(object sender, TabStripTabMovedEventArgs e);
    }

    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabItem OldTab { get; set; }
        public TabItem NewTab { get; set; }
    }

    public class TabStripTabChangingEventArgs : EventArgs
    {
        public TabItem OldTab { get; set; }
        public TabItem NewTab { get; set; }
        public bool Cancel { get; set; }
    }

    public class TabStripTabMovedEventArgs : EventArgs { }

    public class TabControlPanel : TabPage
    {
        private TabItem _tabItem;

        public TabItem TabItem
        {
            get => _tabItem;
            set { _tabItem = value; if (value != null && value.AttachedControl != this) value.AttachedControl = this; }
        }

        public ItemStyle Style { get; } = new ItemStyle();
    }

    public class TabItem : Component
    {
        private TabControlPanel _page;
        private string _text;

        public TabItem() { }
        public TabItem(IContainer container) { container?.Add(this); }

        public TabControlPanel AttachedControl
        {
            get => _page;
            set
            {
                _page = value;
                if (value == null) return;
                if (value.TabItem != this) value.TabItem = this;
                if (_text != null) value.Text = _text;
            }
        }

        /// The page that shows this tab: the attached panel, or an empty one for a tab without a page.
        internal TabControlPanel Page
        {
            get
            {
                if (_page == null) AttachedControl = new TabControlPanel();
                return _page;
            }
        }

        public string Name { get; set; }

        public string Text
        {
            get => _text;
            set { _text = value; if (_page != null) _page.Text = value ?? ""; }
        }

        public object Tag { get; set; }
        /// <summary>
        /// Visible is only stored: TabsCollection.Add puts the page into TabPages whatever its
        /// value, so a TabItem set to false still shows its tab, while DotNetBar hides the tab.
        /// </summary>
        public bool Visible { get; set; } = true;
        public Color BorderColor { get; set; }

        public event EventHandler Click;
        public event MouseEventHandler MouseDown;

        internal void RaiseClick(EventArgs e) => Click?.Invoke(this, e);
        internal void RaiseMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
    }

    public class TabsCollection : IEnumerable
    {
        private readonly List<TabItem> _list = new List<TabItem>();
        private readonly TabControl _owner;

        internal TabsCollection(TabControl owner) { _owner = owner; }

        public int Count => _list.Count;
        public TabItem this[int index] => _list[index];
        public TabItem this[string name] => _list.Find(t => t.Name == name);

        public void Add(TabItem tab)
        {
            if (tab == null || _list.Contains(tab)) return;
            _list.Add(tab);
            TabControlPanel page = tab.Page;
            if (!_owner.TabPages.Contains(page)) _owner.TabPages.Add(page);
        }

        public void Remove(TabItem tab)
        {
            if (tab == null || !_list.Remove(tab)) return;
            _owner.TabPages.Remove(tab.Page);
        }

        public void Clear()
        {
            foreach (TabItem tab in _list.ToArray()) Remove(tab);
        }

        public IEnumerator GetEnumerator() => _list.ToArray().GetEnumerator();
    }

    public class TabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        private TabItem _current;

        public TabControl() { Tabs = new TabsCollection(this); }

        public TabsCollection Tabs { get; }

        /// The selected tab as a TabItem (the Windows Forms one is a TabPage).
        public new TabItem SelectedTab
        {
            get => SelectedIndex >= 0 && SelectedIndex < TabPages.Count ? (base.SelectedTab as TabControlPanel)?.TabItem : null;
            set
            {
                if (value == null) { base.SelectedIndex = -1; return; }
                TabControlPanel page = value.Page;
                if (TabPages.Contains(page)) base.SelectedTab = page;
            }
        }

        public int SelectedTabIndex
        {
            get => base.SelectedIndex;
            set => base.SelectedIndex = value;
        }

        /// <summary>
        /// SelectedTabFont, Style, TabAlignment, TabLayoutType and ColorScheme are only stored; the
        /// tabs keep the Windows Forms look and position, unlike DotNetBar, which draws and places
        /// its tabs from these settings.
        /// </summary>
        public Font SelectedTabFont { get; set; }
        /// <summary>
        /// CanReorderTabs and TabScrollAutoRepeat are only stored, and TabMoved is never raised:
        /// tabs cannot be dragged to a new place here, while DotNetBar lets the user drag tabs when
        /// CanReorderTabs is set and reports the move through TabMoved.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public bool TabScrollAutoRepeat { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;
        /// Raised before another tab is selected; Cancel keeps the current tab.
        public event TabStrip.SelectedTabChangingEventHandler SelectedTabChanging;
        public event TabStrip.TabMovedEventHandler TabMoved;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            TabItem newTab = (e.TabPage as TabControlPanel)?.TabItem;
            if (e.Cancel || newTab == _current) return;
            var args = new TabStripTabChangingEventArgs { OldTab = _current, NewTab = newTab };
            SelectedTabChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            TabItem old = _current;
            _current = SelectedTab;
            if (old != _current) SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs { OldTab = old, NewTab = _current });
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // the first page becomes selected without a SelectedIndexChanged
            if (_current == null && TabPages.Count == 1) _current = SelectedTab;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (_current != null && !TabPages.Contains(_current.Page)) OnSelectedIndexChanged(EventArgs.Empty);
        }

        private TabItem TabAt(Point point)
        {
            for (int i = 0; i < TabPages.Count; i++)
                if (GetTabRect(i).Contains(point)) return (TabPages[i] as TabControlPanel)?.TabItem;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            TabAt(e.Location)?.RaiseMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            TabAt(e.Location)?.RaiseClick(e);
        }
    }
}
