// Stand-in for DevComponents DotNetBar's navigation pane: NavigationPane, NavigationPanePanel and
// NavigationBar. The pane is a Panel with the title on top, the button bar at the bottom and its
// NavigationPanePanels filling the rest; the panel of the checked button is the one shown.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class NavigationPane : Panel
    {
        private NavigationPanePanel _selectedPanel;
        private bool _selecting;

        public NavigationPane()
        {
            NavigationBar = new NavigationBar { Dock = DockStyle.Bottom, Pane = this };
            TitlePanel = new PanelEx { Dock = DockStyle.Top, Height = 24 };
            Controls.Add(NavigationBar);
            Controls.Add(TitlePanel);
        }

        public NavigationBar NavigationBar { get; }
        public PanelEx TitlePanel { get; }
        public SubItemsCollection Items => NavigationBar.Items;

        /// The panel of the checked button.
        public NavigationPanePanel SelectedPanel => _selectedPanel != null && _selectedPanel.Parent == this ? _selectedPanel : null;

        public NavigationPanePanel GetPanel(BaseItem item)
        {
            if (item == null) return null;
            foreach (Control control in Controls)
                if (control is NavigationPanePanel panel && panel.ParentItem == item) return panel;
            return null;
        }

        /// <summary>
        /// ItemPaddingTop and ItemPaddingBottom are only stored and never reach the layout: every
        /// button gets the fixed height of 26 set in NavigationBar.OnLayout, whereas DotNetBar pads
        /// its navigation buttons with these values.
        /// </summary>
        public int ItemPaddingTop { get; set; }
        public int ItemPaddingBottom { get; set; }

        public int NavigationBarHeight
        {
            get => NavigationBar.Height;
            set => NavigationBar.Height = value;
        }

        /// <summary>
        /// Style and ConfigureItemVisible are only stored in this stub, unlike DotNetBar, which
        /// restyles the pane from Style and shows or hides the configure button at the bottom from
        /// ConfigureItemVisible.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        public bool ConfigureItemVisible { get; set; }

        /// Raised after a navigation button is clicked, with the button as sender.
        public event EventHandler ItemClick;

        public void RecalcLayout() { PerformLayout(); Invalidate(true); }

        internal void RaiseItemClick(ButtonItem item) => ItemClick?.Invoke(item, EventArgs.Empty);

        /// Checks the button, unchecks the other buttons and shows the button's panel.
        internal void SelectItem(ButtonItem item)
        {
            if (_selecting) return;
            _selecting = true;
            try
            {
                if (!item.Checked) item.Checked = true;
                foreach (ToolStripItem other in ((ToolStrip)NavigationBar).Items)
                    if (other != item && other is ButtonItem button && button.Checked) button.Checked = false;
                ShowPanel(GetPanel(item));
                TitlePanel.Text = item.Text;
                NavigationBar.PerformLayout();
            }
            finally { _selecting = false; }
        }

        private void ShowPanel(NavigationPanePanel shown)
        {
            _selectedPanel = shown;
            foreach (Control control in Controls)
                if (control is NavigationPanePanel panel) panel.Visible = panel == shown;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is NavigationPanePanel panel)) return;
            panel.Dock = DockStyle.Fill;
            panel.BringToFront();
            ButtonItem owner = panel.ParentItem;
            if (owner != null && owner.Checked && NavigationBar.Items.Contains(owner)) ShowPanel(panel);
            else if (SelectedPanel == null) ShowPanel(panel);
            else panel.Visible = false;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control == _selectedPanel) _selectedPanel = null;
        }

        internal void ItemAdded(BaseItem item)
        {
            if (item is ButtonItem button && (button.Checked || SelectedPanel == null || SelectedPanel.ParentItem == null))
                SelectItem(button);
        }
    }

    public class NavigationPanePanel : PanelEx
    {
        public ButtonItem ParentItem { get; set; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
    }

    /// The pane's buttons, stacked vertically.
    public class NavigationBar : BarBaseControl
    {
        private SubItemsCollection _items;

        public NavigationBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            AutoSize = false;
            RenderMode = ToolStripRenderMode.System;
        }

        internal NavigationPane Pane { get; set; }

        public ItemStyle BackgroundStyle { get; } = new ItemStyle();
        public int ItemPaddingTop { get; set; }
        public int ItemPaddingBottom { get; set; }

        public new SubItemsCollection Items => _items ?? (_items = new SubItemsCollection(base.Items, item => Pane?.ItemAdded(item)));

        /// Buttons one under the other across the full width; the checked one highlighted.
        protected override void OnLayout(LayoutEventArgs e)
        {
            if (LayoutStyle != ToolStripLayoutStyle.VerticalStackWithOverflow) LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            foreach (ToolStripItem item in base.Items)
            {
                item.AutoSize = false;
                item.TextAlign = ContentAlignment.MiddleLeft;
                item.Size = new Size(Math.Max(10, ClientSize.Width - Padding.Horizontal - 2), 26);
                Color back = item is ButtonItem button && button.Checked ? SystemColors.GradientInactiveCaption : Color.Empty;
                if (item.BackColor != back && !(back.IsEmpty && item.BackColor == BackColor)) item.BackColor = back;
            }
            base.OnLayout(e);
        }

        /// <summary>
        /// LocalizeString is never raised here, whereas DotNetBar raises it so handlers can replace
        /// the control's built-in strings.
        /// </summary>
        public event DotNetBarManager.LocalizeStringEventHandler LocalizeString;
    }
}
