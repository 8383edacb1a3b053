using System.Windows.Forms;
using DataStruct;

namespace DataControlUtility.Controls
{
    /// <summary>
    /// The list of the windows' right panes: rows are added one at a time, and a row is found again by the
    /// tree node it shows (its Tag).
    /// </summary>
    public class ListViewEx : DevComponents.DotNetBar.Controls.ListViewEx
    {
        public void AddItem(ListViewItem Item)
        {
            Items.Add(Item);
        }

        /// <summary>
        /// The last row whose node shows the same folder or item as FindNode, or null.
        /// </summary>
        public ListViewItem FindItemWithTreeNode(TreeNode FindNode)
        {
            ListViewItem Hit = null;
            if (FindNode == null || FindNode.Tag == null) return null;
            foreach (ListViewItem Item in Items)
            {
                TreeNode Node = Item.Tag as TreeNode;
                if (Node == null || Node.Tag == null || Node.Tag.GetType() != FindNode.Tag.GetType()) continue;
                if (Node.Tag is CategoryInfo && ((CategoryInfo)Node.Tag).CategoryID == ((CategoryInfo)FindNode.Tag).CategoryID)
                    Hit = Item;
                else if (Node.Tag is ItemDataInfo && ((ItemDataInfo)Node.Tag).DataID == ((ItemDataInfo)FindNode.Tag).DataID)
                    Hit = Item;
            }
            return Hit;
        }
    }
}
