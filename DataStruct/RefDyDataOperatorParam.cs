using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// 动态数据引用资料操作参数
    /// </summary>
    public class RefDyDataOperatorParam
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public string ProjectID;
        /// <summary>
        /// 文档代号
        /// </summary>
        public string DocumentCode;
        /// <summary>
        /// 文档类型
        /// </summary>
        public DocType DocumentType;
        /// <summary>
        /// 索引
        /// </summary>
        public int Order;
        /// <summary>
        /// 动态数据代号列表
        /// </summary>
        public List<RefDynamicData> RefDynamicDataList;
    }
}
