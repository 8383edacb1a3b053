/*
 * Orders ListView items for a column sort. When both items carry PRTreenode tags of different node
 * types, the numeric node type decides first. Otherwise the column's text is compared
 * case-insensitively, and the result is reversed for a descending sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DataStruct;

namespace DataControlUtility
{
    public class ListViewItemComparer : IComparer
    {
        private int Col;
        private bool IsAscending;

        public ListViewItemComparer()
        {
            Col = 0;
            IsAscending = true;
        }

        public ListViewItemComparer(int Column, bool IsAscending)
        {
            Col = Column;
            this.IsAscending = IsAscending;
        }

        /// <summary>
        /// Items without PRTreenode tags, or with tags of the same type, fall through to the text
        /// comparison on column Col.
        /// </summary>
        public int Compare(object x, object y)
        {
            var Item1 = x as ListViewItem;
            var Item2 = y as ListViewItem;
            if ((Item1 != null) && (Item2 != null))
            {
                var Node1 = Item1.Tag as PRTreenode;
                var Node2 = Item2.Tag as PRTreenode;
                if ((Node1 != null) && (Node2 != null))
                {
                    if (Node1.NodeType != Node2.NodeType)
                    {
                        var intType1 = Convert.ToInt32(Node1.NodeType);
                        var intType2 = Convert.ToInt32(Node2.NodeType);
                        // An ascending sort puts the higher numeric type first. For example, types
                        // 2 and 1 return -1, and a descending sort flips this.
                        if (IsAscending)
                        {
                            if (intType1 > intType2) return -1;
                            if (intType1 < intType2) return 1;
                        }
                        else
                        {
                            if (intType1 < intType2) return -1;
                            if (intType1 > intType2) return 1;
                        }
                    }
                }
            }

            // Invariant-culture, case-insensitive text of the chosen subitem. The index must exist
            // in both items.
            var result = string.Compare(((ListViewItem) x).SubItems[Col].Text, ((ListViewItem) y).SubItems[Col].Text,
                StringComparison.InvariantCultureIgnoreCase);
            return IsAscending ? result : -result;
        }
    }
}
