/*
 * Holds a root tree node plus item and category lists for the tree. The root node sits in a static
 * field, so every instance reads and writes the same root. The lists are per-instance and start
 * out null until a caller sets them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DataStruct;

namespace FieldManager
{
    class DynamicDataClass
    {

        /// <summary>
        /// 魹ｽﾚｵ魹ｽ魹ｽ魹ｽﾊｾ魹ｽﾄｸ魹ｽ魹ｽﾚｵ魹ｽ魹ｽReadOnly魹ｽ魹ｽ
        /// </summary>
        private static TreeNode _RootTreeNode;
        /// <summary>
        /// 蝪ｫ魹ｽ魹ｽ魹ｽﾘｴ魹ｽ魹ｽﾃｵ魹ｽItemList魹ｽ魹ｽReadOnly魹ｽ魹ｽ
        /// </summary>
        private List<ItemDataInfo> _ItemList;
        /// <summary>
        /// 蝪ｫ魹ｽ魹ｽ魹ｽﾘｴ魹ｽ魹ｽﾃｵ魹ｽCategoryList魹ｽ魹ｽReadOnly魹ｽ魹ｽ
        /// </summary>
        private List<CategoryInfo> _CategoryList;


        /// <summary>
        /// Setting this on any instance replaces the root that all other instances see.
        /// </summary>
        public TreeNode RootTreeNode
        {
            get { return _RootTreeNode; }
            set { _RootTreeNode = value; }
        }
        public List<ItemDataInfo> ItemList
        {
            get { return _ItemList; }
            set { _ItemList = value; }
        }
        public List<CategoryInfo> CategoryList
        {
            get { return _CategoryList; }
            set { _CategoryList = value; }
        }

        /// <summary>
        /// Because the root is shared, only the first construction creates a node. Later instances
        /// reuse that node unless something set it back to null.
        /// </summary>
        public DynamicDataClass()
        {
            if (RootTreeNode == null)
            {
                RootTreeNode = new TreeNode();
            }
        }

        public bool AddTreeNode(TreeNode NewTreeNode)
        {
            bool ok = false;

            return ok;
        }

    }
}
