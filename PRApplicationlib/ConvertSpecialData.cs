using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PRApplicationlib
{
    /// <summary>
    /// Reads back the window settings the system configuration stores as text: Point.ToString()
    /// ("{X=10,Y=20}"), Size.ToString() ("{Width=300, Height=200}") and View.ToString(). Missing or
    /// unreadable text gives the empty value.
    /// </summary>
    public static class ConvertSpecialData
    {
        public static Point ToPoint(string Text)
        {
            int[] v = ToNumbers(Text);
            return v == null ? Point.Empty : new Point(v[0], v[1]);
        }

        public static Size ToSize(string Text)
        {
            int[] v = ToNumbers(Text);
            return v == null ? Size.Empty : new Size(v[0], v[1]);
        }

        public static View ToView(string Text)
        {
            try
            {
                return (View)Enum.Parse(typeof(View), Text);
            }
            catch
            {
                return View.LargeIcon;
            }
        }

        private static int[] ToNumbers(string Text)
        {
            MatchCollection m = Regex.Matches(Text ?? "", @"-?\d+");
            return m.Count == 2 ? new int[] { int.Parse(m[0].Value), int.Parse(m[1].Value) } : null;
        }
    }
}
