namespace DataStruct
{
    /// <summary>
    /// 用于保存动态数据变更记录
    /// </summary>
    public class UpdateRefDynamicData : RefDynamicData
    {
        /// <summary>
        /// 原始的动态数据引用代号
        /// </summary>
        public string OrgRefCode;
        /// <summary>
        /// 原始的数据引ID
        /// </summary>
        public string OrgDataID;
    }
}
