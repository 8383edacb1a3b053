// Stand-in for DevComponents DotNetBar's tooltips and balloons: SuperTooltip, SuperTooltipInfo,
// ISuperTooltipInfoProvider, MarkupLinkClick*, BalloonTip and Balloon.
// SuperTooltip is a Windows Forms ToolTip showing header, body and footer as one text; BalloonTip
// shows a Balloon form (caption and text) under a control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public interface ISuperTooltipInfoProvider
    {
        event EventHandler DisplayTooltip;
        event EventHandler HideTooltip;
        /// Screen rectangle the tooltip belongs to.
        Rectangle ComponentRectangle { get; }
    }

    public class SuperTooltipInfo
    {
        private readonly string _text;

        /// <summary>
        /// Only the three texts are kept, in the order header, body, footer, with null or empty
        /// ones dropped and the rest joined by line breaks; for header "Save", no body and footer
        /// "Ctrl+S" the text is "Save", a line break, then "Ctrl+S". The images and the colour are
        /// ignored, unlike DotNetBar, which shows the body and footer images and colours the
        /// tooltip.
        /// </summary>
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            var parts = new List<string>();
            foreach (string part in new[] { headerText, bodyText, footerText })
                if (!string.IsNullOrEmpty(part)) parts.Add(part);
            _text = string.Join(Environment.NewLine, parts);
        }

        /// <summary>
        /// customSize is ignored here, unlike DotNetBar, which sizes the tooltip to it; a header or
        /// footer marked not visible is passed on as null and so left out of the text.
        /// </summary>
        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
            : this(headerVisible ? headerText : null, footerVisible ? footerText : null, bodyText, bodyImage, footerImage, color) { }

        internal string Text => _text;
    }

    public class MarkupLinkClickEventArgs : EventArgs { }

    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class SuperTooltip : ToolTip
    {
        private sealed class Entry { public SuperTooltipInfo Info; }
        private readonly ConditionalWeakTable<ISuperTooltipInfoProvider, Entry> _providers = new ConditionalWeakTable<ISuperTooltipInfoProvider, Entry>();
        private Control _shownOn;
        private int _duration;

        /// Sets (or with null clears) the tooltip of a control, an item, a tab or a provider.
        public void SetSuperTooltip(object component, SuperTooltipInfo info)
        {
            string text = info?.Text;
            switch (component)
            {
                case ToolStripItem item: item.ToolTipText = text; break;
                case TabItem tab:
                    tab.Page.ToolTipText = text ?? "";
                    if (tab.Page.Parent is System.Windows.Forms.TabControl tabs) tabs.ShowToolTips = true;
                    break;
                case Control control: SetToolTip(control, text); break;
                case ISuperTooltipInfoProvider provider:
                    _providers.GetValue(provider, p =>
                    {
                        p.DisplayTooltip += Provider_DisplayTooltip;
                        p.HideTooltip += Provider_HideTooltip;
                        return new Entry();
                    }).Info = info;
                    break;
            }
        }

        private void Provider_DisplayTooltip(object sender, EventArgs e)
        {
            var provider = (ISuperTooltipInfoProvider)sender;
            if (!_providers.TryGetValue(provider, out Entry entry) || string.IsNullOrEmpty(entry.Info?.Text)) return;
            SuperTooltipInfo info = entry.Info;
            Control window = Form.ActiveForm;
            if (window == null && Application.OpenForms.Count > 0) window = Application.OpenForms[0];
            if (window == null) return;
            Rectangle area = provider.ComponentRectangle;
            Point at = area.IsEmpty ? new Point(Cursor.Position.X, Cursor.Position.Y + 20) : new Point(area.Left, area.Bottom + 2);
            Provider_HideTooltip(sender, e);
            _shownOn = window;
            Show(info.Text, window, window.PointToClient(at), _duration > 0 ? _duration : AutoPopDelay);
        }

        /// Any provider's HideTooltip closes what this tooltip shows.
        private void Provider_HideTooltip(object sender, EventArgs e)
        {
            if (_shownOn != null && !_shownOn.IsDisposed) Hide(_shownOn);
            _shownOn = null;
        }

        public string LicenseKey { get; set; }

        /// Seconds a tooltip stays.
        public int TooltipDuration
        {
            get => _duration / 1000;
            set { _duration = value * 1000; if (value > 0) AutoPopDelay = _duration; }
        }

        /// <summary>
        /// PositionBelowControl, AntiAlias, DelayTooltipHideDuration and MinimumTooltipSize are
        /// only stored and change nothing, and MarkupLinkClick is never raised, whereas DotNetBar
        /// raises it when a link in a tooltip's markup text is clicked.
        /// </summary>
        public bool PositionBelowControl { get; set; }
        public bool AntiAlias { get; set; }
        public int DelayTooltipHideDuration { get; set; }
        public Size MinimumTooltipSize { get; set; }
        public event MarkupLinkClickEventHandler MarkupLinkClick;
    }

    /// The balloon window; BalloonDisplaying handlers may resize it.
    public class Balloon : Form
    {
        public Balloon()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public int TipLength { get; set; } = 10;
        internal string Caption { get; set; }

        protected override bool ShowWithoutActivation => true;

        internal Size ContentSize(Graphics g)
        {
            SizeF text = g.MeasureString(Text ?? "", Font);
            SizeF caption = SizeF.Empty;
            if (!string.IsNullOrEmpty(Caption)) using (Font bold = CaptionFont) caption = g.MeasureString(Caption, bold);
            return new Size((int)Math.Ceiling(Math.Max(text.Width, caption.Width)) + 12,
                            (int)Math.Ceiling(text.Height + caption.Height) + TipLength + 10);
        }

        private Font CaptionFont => new Font(Font, FontStyle.Bold);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // the tip points up at the control
            Point[] tip = { new Point(10, 0), new Point(10, TipLength), new Point(10 + TipLength, TipLength) };
            var body = new Rectangle(0, TipLength, Width - 1, Height - TipLength - 1);
            using (var clear = new SolidBrush(SystemColors.Control)) e.Graphics.FillRectangle(clear, 0, 0, Width, TipLength);
            using (var back = new SolidBrush(BackColor)) e.Graphics.FillPolygon(back, tip);
            e.Graphics.DrawLines(SystemPens.InfoText, tip);
            e.Graphics.DrawRectangle(SystemPens.InfoText, body);
            float y = TipLength + 4;
            using (var brush = new SolidBrush(ForeColor))
            {
                if (!string.IsNullOrEmpty(Caption))
                {
                    using (Font bold = CaptionFont)
                    {
                        e.Graphics.DrawString(Caption, bold, brush, 5, y);
                        y += e.Graphics.MeasureString(Caption, bold).Height;
                    }
                }
                e.Graphics.DrawString(Text ?? "", Font, brush, new RectangleF(5, y, Width - 8, Height - y));
            }
        }
    }

    public class BalloonTip : Component
    {
        private readonly Dictionary<Control, string> _texts = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> _captions = new Dictionary<Control, string>();
        private Timer _timer;
        private bool _closing;

        public bool Enabled { get; set; } = true;
        /// <summary>
        /// ShowCloseButton is only stored: the balloon never gets a close button and closes only
        /// through a click on it, the AutoClose timer or CloseBalloon, unlike DotNetBar, which
        /// shows a close button on the balloon when this is set.
        /// </summary>
        public bool ShowCloseButton { get; set; }
        /// Shows the control's balloon when the control gets the focus (while Enabled).
        public bool ShowBalloonOnFocus { get; set; }
        public bool AutoClose { get; set; } = true;
        /// Seconds until an open balloon closes by itself (with AutoClose).
        public int AutoCloseTimeOut { get; set; }
        public int DefaultBalloonWidth { get; set; }
        public Balloon BalloonControl { get; private set; }

        public event EventHandler BalloonDisplaying;
        public event CancelEventHandler BalloonClosing;

        public void SetBalloonText(Control c, string text)
        {
            if (c == null) return;
            if (!_texts.ContainsKey(c) && !_captions.ContainsKey(c)) c.Enter += Control_Enter;
            _texts[c] = text;
        }

        public void SetBalloonCaption(Control c, string caption)
        {
            if (c == null) return;
            if (!_texts.ContainsKey(c) && !_captions.ContainsKey(c)) c.Enter += Control_Enter;
            _captions[c] = caption;
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            if (ShowBalloonOnFocus) ShowBalloon((Control)sender);
        }

        public void ShowBalloon(Control c)
        {
            if (!Enabled || c == null || c.IsDisposed || !c.IsHandleCreated) return;
            Discard();
            _texts.TryGetValue(c, out string text);
            _captions.TryGetValue(c, out string caption);
            if (string.IsNullOrEmpty(text) && string.IsNullOrEmpty(caption)) return;
            var balloon = new Balloon { Text = text ?? "", Caption = caption, Font = c.Font };
            BalloonControl = balloon;
            balloon.Click += (s, e) => CloseBalloon();
            using (Graphics g = balloon.CreateGraphics())
            {
                Size size = balloon.ContentSize(g);
                if (DefaultBalloonWidth > size.Width) size.Width = DefaultBalloonWidth;
                balloon.Size = size;
                BalloonDisplaying?.Invoke(this, EventArgs.Empty);
                // the handler may size for the text alone; keep room for the caption
                Size needed = balloon.ContentSize(g);
                balloon.Size = new Size(Math.Max(balloon.Width, needed.Width), Math.Max(balloon.Height, needed.Height));
            }
            balloon.Location = c.PointToScreen(new Point(Math.Min(10, c.Width / 2), c.Height));
            Form owner = c.FindForm();
            bool hadFocus = c.ContainsFocus;
            if (owner != null) balloon.Show(owner); else balloon.Show();
            // the balloon must not take the focus from the control being typed in
            if (hadFocus && !c.ContainsFocus) { owner?.Activate(); c.Focus(); }
            if (AutoClose && AutoCloseTimeOut > 0)
            {
                if (_timer == null) { _timer = new Timer(); _timer.Tick += (s, e) => CloseBalloon(); }
                _timer.Interval = AutoCloseTimeOut * 1000;
                _timer.Start();
            }
        }

        /// Closes the open balloon unless a BalloonClosing handler cancels.
        public void CloseBalloon()
        {
            if (BalloonControl == null || _closing) return;
            var e = new CancelEventArgs();
            _closing = true;
            try { BalloonClosing?.Invoke(this, e); }
            finally { _closing = false; }
            if (!e.Cancel) Discard();
        }

        private void Discard()
        {
            _timer?.Stop();
            Balloon balloon = BalloonControl;
            BalloonControl = null;
            if (balloon != null && !balloon.IsDisposed) { balloon.Close(); balloon.Dispose(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { Discard(); _timer?.Dispose(); _timer = null; }
            base.Dispose(disposing);
        }
    }
}
