/*
 * Declares a handler signature receiving a ColumnHeaderEx and a visibility flag.
 */
using System.Windows.Forms;

namespace DataControlUtility.Controls
{
    public delegate void ColumnVisibleChangeDlg(ColumnHeaderEx sender, bool visible);

}
