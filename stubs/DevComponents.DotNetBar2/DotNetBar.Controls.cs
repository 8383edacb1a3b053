// Stand-in for DevComponents DotNetBar's DevComponents.DotNetBar.Controls namespace: CheckBoxX
// (radio style and CheckedChanging), DataGridViewX, GroupPanel, ListViewEx (a right-click begins no rename), ProgressBarX and
// TextBoxX, each on its Windows Forms base; the style properties only hold their values.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxXChangeEventArgs : EventArgs { }

    public delegate void CheckBoxXChangeEventHandler(object sender, CheckBoxXChangeEventArgs e);

    public class CheckBoxX : CheckBox
    {
        public CheckBoxX() { AutoCheck = false; }

        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public object CheckValue { get; set; }

        /// Raised before Checked changes, while Checked still holds the old value.
        public event CheckBoxXChangeEventHandler CheckedChanging;

        public new bool Checked
        {
            get => base.Checked;
            set
            {
                if (value == base.Checked) return;
                CheckedChanging?.Invoke(this, new CheckBoxXChangeEventArgs());
                base.Checked = value;
            }
        }

        /// A click toggles the box, except that a checked radio-style box stays checked.
        protected override void OnClick(EventArgs e)
        {
            if (!(CheckBoxStyle == eCheckBoxStyle.RadioButton && Checked)) Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CheckBoxStyle != eCheckBoxStyle.RadioButton) return;
            // radio style: a round mark over the square box
            int size = 13;
            var box = new Rectangle(0, (ClientSize.Height - size) / 2, size, size);
            using (var back = new SolidBrush(BackColor)) e.Graphics.FillRectangle(back, box.X, box.Y, size + 1, size + 1);
            ControlPaint.DrawRadioButton(e.Graphics, box, Checked ? ButtonState.Checked : ButtonState.Normal);
        }
    }

    public class DataGridViewX : DataGridView
    {
        public bool PaintEnhancedSelection { get; set; }
    }

    public class GroupPanel : GroupBox
    {
        public ElementStyle Style { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool DrawTitleBox { get; set; }
    }

    public class ListViewEx : ListView
    {
        /// A right-click on a selected item opens no rename, as on Windows: Mono's ListView begins one on a press of any
        /// button, once this event has been raised, so LabelEdit is off until the press has been handled.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            bool right = e.Button == MouseButtons.Right && LabelEdit;
            if (right) LabelEdit = false;
            base.OnMouseDown(e);
            if (right) BeginInvoke(new Action(() => LabelEdit = true));
        }
    }

    public class ProgressBarX : ProgressBar
    {
        public ProgressBarX() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color ChunkColor { get; set; }
        public Color ChunkColor2 { get; set; }
        /// ProgressBar.Style is a ProgressBarStyle; this one is the colour scheme style.
        public new eDotNetBarStyle Style { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
    }

    public class InputButtonSettings
    {
        public int DisplayPosition { get; set; }
        public Image Image { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
        public InputButtonSettings ButtonCustom { get; } = new InputButtonSettings();
        public InputButtonSettings ButtonCustom2 { get; } = new InputButtonSettings();
        public Color WatermarkColor { get; set; }
    }
}
