/*
 * Orders PRTreenode siblings: higher numeric node type first, then text by ordinal comparison
 * ignoring case.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DataStruct;

namespace DataControlUtility
{
    public class TreeViewSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            var TreeNode1 = x as PRTreenode;
            var TreeNode2 = y as PRTreenode;
            if ((TreeNode1 != null) && (TreeNode2 != null))
            {
                if (TreeNode1.NodeType != TreeNode2.NodeType)
                {
                    var intType1 = Convert.ToInt32(TreeNode1.NodeType);
                    var intType2 = Convert.ToInt32(TreeNode2.NodeType);
                    if (intType1 > intType2) return -1;
                    if (intType1 < intType2) return 1;
                }
                return string.Compare(TreeNode1.Text, TreeNode2.Text, StringComparison.OrdinalIgnoreCase);
            }
            // Pairs where either object is not a PRTreenode compare as equal.
            return 0;
        }
    }
}
