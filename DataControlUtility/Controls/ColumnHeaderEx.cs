using System;
using System.Windows.Forms;

namespace DataControlUtility.Controls
{
    /// <summary>
    /// Delegate for column visible property change event.
    /// </summary>
    /// <param name="sender">ColumnHeaderEx object.</param>
    /// <param name="visible">New visible value.</param>
    public delegate void ColumnVisibleChangeDlg(object sender, bool visible);

    /// <summary>
    /// Enhanced column header.
    /// </summary>
    public class ColumnHeaderEx : ColumnHeader
    {
        #region Event

        /// <summary>
        /// Backing field for the event. Raising it reads this field, so a null check is enough when
        /// no handler is attached.
        /// </summary>
        private ColumnVisibleChangeDlg _OnColumnVisibleChange = null;
        /// <summary>
        /// Raised before the Visible property of the column header changes to a new value.
        /// </summary>
        public event ColumnVisibleChangeDlg OnColumnVisibleChange
        {
            add
            {
                _OnColumnVisibleChange += value;
            }
            remove
            {
                _OnColumnVisibleChange -= value;
            }
        }

        #endregion

        #region Members

        // private field.
        private string _ColumnKey = null;
        private bool _Visible = false;
        private ToolStripMenuItem _ColumnMenuItem = null;
        private int _OriginalWidth = 0;

        #endregion

        #region Property

        /// <summary>
        /// Key of column header.
        /// </summary>
        public string ColumnKey
        {
            get
            {
                return _ColumnKey;
            }
        }

        /// <summary>
        /// Visible of column. Recommend to control visibility by this property, not the Width property.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                // Assigning the current value raises nothing, so repeated sets cause no duplicate
                // notifications.
                if (value != _Visible)
                {
                    _ColumnMenuItem.Checked = value;
                    // Handlers run before _Visible is updated, so a handler that reads Visible
                    // still sees the old value and gets the new one only from the argument.
                    if (_OnColumnVisibleChange != null)
                    {
                        _OnColumnVisibleChange(this, value);
                    }
                    _Visible = value;
                }
            }
        }

        /// <summary>
        /// Context menu for column visibility control.
        /// </summary>
        public ToolStripMenuItem ColumnMenuItem
        {
            get
            {
                return _ColumnMenuItem;
            }
        }

        /// <summary>
        /// 创建该列时的原始宽度。
        /// </summary>
        public int OriginalWidth
        {
            get
            {
                return _OriginalWidth;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Identify key.</param>
        /// <param name="text">Header text.</param>
        /// <param name="textalign">Align of header text.</param>
        /// <param name="width">Width of header.</param>
        public ColumnHeaderEx(string key, string text, HorizontalAlignment textalign, int width)
        {
            _ColumnKey = key;
            this.Text = text;
            this.TextAlign = textalign;
            // The chained assignment stores the value that Width returns after assignment, so
            // OriginalWidth follows any adjustment ColumnHeader makes to it.
            this._OriginalWidth = this.Width = width;
            // Set on the field directly, so construction never raises OnColumnVisibleChange. The
            // menu item starts checked to match.
            this._Visible = true;
            // The menu item captures the header text only at construction. Later changes to Text
            // are not reflected in the menu.
            _ColumnMenuItem = new ToolStripMenuItem(text);
            _ColumnMenuItem.Checked = true;
            // Only the exact key "Col0" locks the menu item in this overload. Equals is
            // case-sensitive, and a null key throws here after Text and Width have been set.
            if (key.Equals("Col0"))
            {
                // A disabled item cannot be clicked, so this column cannot be hidden from the
                // menu, but setting Visible in code still hides it.
                ColumnMenuItem.Enabled = false;
            }
            _ColumnMenuItem.Click += new EventHandler(_ColumnMenuItem_Click);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Identify key.</param>
        /// <param name="text">Header text.</param>
        /// <param name="textalign">Align of header text.</param>
        /// <param name="width">Width of header.</param>
        /// <param name="imageindex">Image list index.</param>
        public ColumnHeaderEx(string key, string text, HorizontalAlignment textalign, int width, int imageindex)
            : base(imageindex)
        {
            _ColumnKey = key;
            this.Text = text;
            this.TextAlign = textalign;
            this._OriginalWidth = this.Width = width;
            this._Visible = true;
            // Overloads that take an image index, or that take a name, leave the menu item
            // enabled, so every such column can be hidden.
            _ColumnMenuItem = new ToolStripMenuItem(text);
            _ColumnMenuItem.Checked = true;
            _ColumnMenuItem.Click += new EventHandler(_ColumnMenuItem_Click);
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Identify key.</param>
        /// <param name="text">Header text.</param>
        /// <param name="textalign">Align of header text.</param>
        /// <param name="width">Width of header.</param>
        /// <param name="imagekey">Image list key.</param>
        public ColumnHeaderEx(string key, string text, HorizontalAlignment textalign, int width, string imagekey)
            : base(imagekey)
        {
            _ColumnKey = key;
            this.Text = text;
            this.TextAlign = textalign;
            this._OriginalWidth = this.Width = width;
            this._Visible = true;
            _ColumnMenuItem = new ToolStripMenuItem(text);
            _ColumnMenuItem.Checked = true;
            // This overload locks the item when the header text contains "Name", not when the key
            // does. The check is case-sensitive and ordinal.
            if (_ColumnMenuItem.Text.Contains("Name"))
            {
                ColumnMenuItem.Enabled = false;
            }
            _ColumnMenuItem.Click += new EventHandler(_ColumnMenuItem_Click);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Identify key.</param>
        /// <param name="name">Header name.</param>
        /// <param name="text">Header text.</param>
        /// <param name="textalign">Align of header text.</param>
        /// <param name="width">Width of header.</param>
        public ColumnHeaderEx(string key, string name, string text, HorizontalAlignment textalign, int width)
        {
            _ColumnKey = key;
            this.Name = name;
            this.Text = text;
            this.TextAlign = textalign;
            this._OriginalWidth = this.Width = width;
            this._Visible = true;
            _ColumnMenuItem = new ToolStripMenuItem(text);
            _ColumnMenuItem.Checked = true;
            _ColumnMenuItem.Click += new EventHandler(_ColumnMenuItem_Click);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Identify key.</param>
        /// <param name="name">Header name.</param>
        /// <param name="text">Header text.</param>
        /// <param name="textalign">Align of header text.</param>
        /// <param name="width">Width of header.</param>
        /// <param name="imageindex">Image list index.</param>
        public ColumnHeaderEx(string key, string name, string text, HorizontalAlignment textalign, int width, int imageindex)
            : base(imageindex)
        {
            _ColumnKey = key;
            this.Name = name;
            this.Text = text;
            this.TextAlign = textalign;
            this._OriginalWidth = this.Width = width;
            this._Visible = true;
            _ColumnMenuItem = new ToolStripMenuItem(text);
            _ColumnMenuItem.Checked = true;
            _ColumnMenuItem.Click += new EventHandler(_ColumnMenuItem_Click);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">Identify key.</param>
        /// <param name="name">Header name.</param>
        /// <param name="text">Header text.</param>
        /// <param name="textalign">Align of header text.</param>
        /// <param name="width">Width of header.</param>
        /// <param name="imagekey">Image list key.</param>
        public ColumnHeaderEx(string key, string name, string text, HorizontalAlignment textalign, int width, string imagekey)
            : base(imagekey)
        {
            _ColumnKey = key;
            this.Name = name;
            this.Text = text;
            this.TextAlign = textalign;
            this._OriginalWidth = this.Width = width;
            this._Visible = true;
            _ColumnMenuItem = new ToolStripMenuItem(text);
            _ColumnMenuItem.Checked = true;
            // As in the image-key overload without a name, this checks the text, not the name
            // argument. A null text throws here.
            if (text.Contains("Name"))
            {
                ColumnMenuItem.Enabled = false;
            }
            _ColumnMenuItem.Click += new EventHandler(_ColumnMenuItem_Click);
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Column visibility control menu item click event. For internal use, don't call it directly.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void _ColumnMenuItem_Click(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to a ToolStripMenuItem, as the
            // constructors do. Any other sender throws InvalidCastException.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The check mark doubles as the visibility state. The item is toggled here first and
            // Visible is set afterwards, so listeners see the menu already in its new state.
            if (menuItem.Checked)
            {
                menuItem.Checked = false;
                // Before hiding, the current width is stored so it can be restored later, which
                // means OriginalWidth reflects the last width before hiding rather than the width
                // at construction.
                _OriginalWidth = this.Width;
                Visible = false;
            }
            else
            {
                menuItem.Checked = true;
                // Showing the column does not restore the width itself. Listeners must read
                // OriginalWidth if they want the stored width back.
                Visible = true;
            }
        }

        #endregion
    }
}
