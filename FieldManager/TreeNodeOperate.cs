/*
 * Pending tree node operation: none, cut or copy.
 */
using System.Windows.Forms;

namespace FieldManager
{
    public enum TreeNodeOperate//魹ｽ魹ｽTreeNode魹ｽﾏｵﾄｲ魹ｽ魹ｽ魹ｽ
    {
        None = 0,
        Cut = 1,
        Copy = 2
    }
}
