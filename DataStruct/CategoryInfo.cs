using System;
using DataStruct;

namespace DataStruct
{
    /// <summary>
    /// Serializable. Times are plain strings, so their format is up to the callers.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 数据目录信息。封装数据目录列表和数据目录中相关内容。
    /// </summary>
    public class CategoryInfo
    {
        public String CategoryID; // 目录ID
        public String CategoryName; // 目录名称
        public string CreatedTime; // 创建时间
        public string LastModifyTime; // 最后更新时间
        public string Summary;// 摘要
    }
}
