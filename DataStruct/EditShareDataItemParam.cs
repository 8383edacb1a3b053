namespace DataStruct
{
    /// <summary>
    /// 编辑ShareDataItem时使用的参数
    /// 在PowerReuseFunctionStruct.dll的函数调用参数
    /// </summary>
    public class EditShareDataItemParam
    {
        /// <summary>
        /// 当前被编辑的item
        /// </summary>
        public PRTreenode CurrentTreeNode;
        /// <summary>
        /// 被编辑的Info
        /// </summary>
        public ItemDataInfo CurrentItemDataInfo;
    }
}
