using System;
using System.Windows.Forms;
using System.Drawing;

namespace DataStruct
{
    /// <summary>
    /// 保存上一次LibraryForm的参数
    /// </summary>
    public class LibraryFormLastParam
    {
        /// <summary>
        /// LibraryForm尺寸大小
        /// </summary>
        public Size  LastFormSize;

        /// <summary>
        /// LibraryForm坐标
        /// </summary>
        public Point LastFormLocation;
        
        /// <summary>
        /// 左边面板的大小
        /// </summary>
        public Size LastLeftPaneSize;
        
        /// <summary>
        /// ListView面板的大小
        /// </summary>
        public Size LastListViewSize;
        
        /// <summary>
        /// 网页显示面板的大小
        /// </summary>
        public Size LastPreViewSize;
        
        /// <summary>
        /// ListView上一次的显示状态
        /// </summary>
        public View LastListViewState;
        
        /// <summary>
        /// 最后选中的结点
        /// </summary>
        public TreeNode LastSelectedNode;

        /// <summary>
        /// 最后选中的结点ID。因为数据量大，Library退出的时候只保存id信息
        /// </summary>
        public String LastSelectedNodeID;

        /// <summary>
        /// 置左右padeLeft是否为展开状态。false:隐藏状态,True:展开状态。
        /// </summary>
        public bool IsLastExpanded;

        /// <summary>
        /// Library窗口是否是最大化
        /// </summary>
        public FormWindowState LastFormWindowState;
    }
}
