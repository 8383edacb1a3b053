using System;
using System.Windows.Forms;

namespace DataStruct
{
    /// <summary>
    /// The program's message box. As on Windows, the control that had the focus has it again when the box closes
    /// (Mono's box leaves it nowhere, and the handlers test Focused after asking).
    /// </summary>
    public static class PRMessageBox
    {
        public static DialogResult Show(string text)
        {
            return KeepFocus(() => MessageBox.Show(text));
        }

        public static DialogResult Show(string text, string caption)
        {
            return KeepFocus(() => MessageBox.Show(text, caption));
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return KeepFocus(() => MessageBox.Show(text, caption, buttons, icon));
        }

        private static DialogResult KeepFocus(Func<DialogResult> show)
        {
            Control focused = null;
            foreach (Form form in Application.OpenForms)
                if (!form.InvokeRequired && form.ContainsFocus)
                    focused = FindFocused(form);
            DialogResult result = show();
            if (focused != null && !focused.IsDisposed && focused.CanFocus)
                focused.Focus();
            return result;
        }

        private static Control FindFocused(Control parent)
        {
            if (parent.Focused)
                return parent;
            foreach (Control child in parent.Controls)
            {
                Control focused = FindFocused(child);
                if (focused != null)
                    return focused;
            }
            return null;
        }
    }
}
