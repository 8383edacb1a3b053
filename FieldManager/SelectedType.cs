/*
 * Marks whether the current selection is a tree node, a list item or something else.
 */
using System.Windows.Forms;

namespace FieldManager
{
    /// <summary>
    /// 魹ｽ魹ｽﾇｰﾑ｡魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魾ｭ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾄｿ魹ｽ魹ｽ魹ｽ魹ｽ魹ｽﾔｹ魹ｽﾏ｣
    /// </summary>
    public enum SelectedType
    {
        TreeNode = 0,
        listViewItem = 1,
        Other = 2
    }
}
