using System;
using System.Drawing;

namespace DataStruct
{
    /// <summary>
    /// 显示共享资料的参数
    /// </summary>
    public class ShowShareDataParam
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
        public String DataID;
        /// <summary>
        /// 显示的内容
        /// </summary>
        public String Content;
    }
}
