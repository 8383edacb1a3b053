/*
 * Stores one cut selection for the Windows Forms views: a tree node, a list view item and an image
 * index for each, all exposed as plain get/set properties. Nothing here checks or links these
 * values, so callers must set and clear them.
 */
using System.Windows.Forms;

namespace Project_Manager
{
    /// <summary>
    /// 本类用来标示树节点或列表项目被剪切过
    /// </summary>
    public class OlderCutNode
    {
        /// <summary>
        /// Null means no tree node is held, and the setter accepts null to clear it.
        /// </summary>
        private TreeNode _HasCutNode = null;
        /// <summary>
        /// 被剪切的树节点
        /// </summary>
        public TreeNode HasCutNode
        {
            get { return _HasCutNode; }
            set { _HasCutNode = value; }
        }

        private ListViewItem _LVCutItem = null;
        /// <summary>
        /// 列表中被剪切的项目
        /// </summary>
        public ListViewItem LVCutItem
        {
            get { return _LVCutItem; }
            set { _LVCutItem = value; }
        }

        private int _NodeImageIndex = 0;
        /// <summary>
        /// 被剪切节点图像索引保存
        /// </summary>
        public int NodeImageIndex
        {
            get { return _NodeImageIndex; }
            set { _NodeImageIndex = value; }
        }

        private int _ItemImageIndex = 0;
        /// <summary>
        /// 被剪切列表的项目图像索引保存
        /// </summary>
        public int ItemImageIndex
        {
            get { return _ItemImageIndex; }
            set { _ItemImageIndex = value; }
        }
    }
}
