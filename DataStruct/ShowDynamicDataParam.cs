using System;
using System.Drawing;

namespace DataStruct
{
    /// <summary>
    /// 显示动态数据的参数
    /// </summary>
    public class ShowDynamicDataParam
    {
        /// <summary>
        /// 父句柄
        /// </summary>
        public int HandleContainer;
        /// <summary>
        /// 显示范围
        /// </summary>
        public Rectangle Bounds;
        /// <summary>
        /// dataID
        /// </summary>
        public int DataID;
        /// <summary>
        /// 显示的内容
        /// </summary>
        public String Content;
    }
}
