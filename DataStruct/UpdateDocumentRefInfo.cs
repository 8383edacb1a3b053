namespace DataStruct
{
    /// <summary>
    /// 用于保存数据引用变更记录
    /// </summary>
    public class UpdateDocumentRefInfo : DocumentRefInfo
    {
        /// <summary>
        /// 原始的数据引用所属Office代号
        /// </summary>
        public string OrgOffice;
        /// <summary>
        /// 原始的数据引用所属文档代号
        /// </summary>
        public string OrgDocument;
        /// <summary>
        /// 原始的数据引用代号
        /// </summary>
        public string OrgDocumentCode;
        /// <summary>
        /// 原始的数据引用名称
        /// </summary>
        public string OrgDocumentName;
        /// <summary>
        /// 文档中对该数据引用的排序
        /// </summary>
        public int OrgOrder;
    }
}
