/*
 * Declares a handler signature taking a sender and a ColumnExClickArg argument.
 */
using System.Windows.Forms;

namespace DataControlUtility.Controls
{
    public delegate void ColumnExClickDlg(object sender, ColumnExClickArg e);

}
