using System.Windows.Forms;

namespace prXplore
{
    /// <summary>
    /// The busy cursor shown over the whole application while a long command runs.
    /// </summary>
    public class Mouse
    {
        public static readonly Mouse Instance = new Mouse();

        private Cursor _Saved;

        public void SetCursor(Cursor cursor)
        {
            _Saved = Cursor.Current;
            Cursor.Current = cursor;
        }

        public void RestoreCursor()
        {
            Cursor.Current = _Saved ?? Cursors.Default;
        }
    }
}
