using System.Windows.Forms;
using System.Drawing;

namespace DataStruct
{
    /// <summary>
    /// 保存上一次LibraryForm的参数
    /// </summary>
    public class EditorFormLastParam
    {
        /// <summary>
        /// LibraryForm尺寸大小
        /// </summary>
        public Size LastFormSize;

        /// <summary>
        /// LibraryForm坐标
        /// </summary>
        public Point LastFormLocation;

        /// <summary>
        /// 左边面板的大小
        /// </summary>
        public Size LastLeftPaneSize;

        /// <summary>
        /// 置左右padeLeft是否为展开状态。false:隐藏状态,True:展开状态。
        /// </summary>
        public bool IsLastExpanded;
    }
}
