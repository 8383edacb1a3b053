using System.Windows.Forms;
using System.Drawing;

namespace DataStruct
{
    /// <summary>
    /// 保存上一次LibraryForm的参数
    /// </summary>
    public class PowerReuseFormLastParam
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

        /// <summary>
        /// 是否提示文档中动态数据保存对话框
        /// </summary>
        public bool IsShowSaveDDMess;

        /// <summary>
        /// Library窗口是否是最大化
        /// </summary>
        public FormWindowState LastFormWindowState;

        /// <summary>
        /// 是否显示提示框
        /// </summary>
        public bool IsShowTipForm;
    }
}
