using System;
using DataStruct;

namespace DataStruct
{
    /// <summary>
    /// Serializable, so every field must stay a serializable type. All fields except DataType are
    /// strings.
    /// </summary>
    [Serializable]
    public class ItemDataInfo
    {
        public DataType DataType; // 数据类型
        public string DataID; // ID
        public string DataName; // 名称
        public string Author;// 作者
        public string CreatedTime; // 创建时间
        public string LastModifyTime; // 最后更新时间
        public string OfficeIntVer; // office Internal
        public string OfficeExtVer; // Office Exteral
        public string DataPath; // 数据保存路径
        public string Summary;// 摘要
     
    }
}
