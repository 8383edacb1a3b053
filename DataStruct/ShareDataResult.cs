namespace DataStruct
{
    /// <summary>
    /// ShareDataOperator函数调用返回值类。
    /// </summary>
    public class ShareDataResult
    {
        /// <summary>
        /// 返回的TreeNode
        /// </summary>
        public PRTreenode ResultTreeNode;
    }
}
