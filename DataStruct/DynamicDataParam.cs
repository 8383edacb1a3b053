namespace DataStruct
{
    /// <summary>
    /// 动态数据参数
    /// </summary>
    public class DynamicDataParam
    {
        /// <summary>
        /// 动态数据文件名
        /// </summary>
        public string FileName;
        /// <summary>
        /// 操作模式
        /// </summary>
        public DynamicDataOperatorMode OperateMode;
        /// <summary>
        /// 数据类型
        /// </summary>
        public DataType DataType; 
        /// <summary>
        /// 文档ID
        /// </summary>
        public int DocumentID;
        /// <summary>
        /// 旧内容
        /// </summary>
        public string OldContent;
    }
}
