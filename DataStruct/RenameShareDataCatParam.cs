using System;

namespace DataStruct
{
    /// <summary>
    /// PR资料目录重命名操作的参数。
    /// 在PowerReuseFunctionStruct.dll的函数调用参数
    /// </summary>
    public class RenameShareDataCatParam
    {
        /// <summary>
        /// 要重命名的节点
        /// </summary>
        public PRTreenode CurrentNode;
        /// <summary>
        /// 新的CatName
        /// </summary>
        public String NewCatName;
    }
}
