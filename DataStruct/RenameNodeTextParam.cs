using System;

namespace DataStruct
{
    /// <summary>
    /// 重命名树节点参数
    /// </summary>
    public class RenameNodeTextParam
    {
        /// <summary>
        /// 新的名字
        /// </summary>
        public String NewNodeText;
        /// <summary>
        /// 树节点
        /// </summary>
        public PRTreenode CurrentNode;
    }
}
