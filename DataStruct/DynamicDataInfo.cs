using System;

namespace DataStruct
{
    /// <summary>
    /// 动态数据信息
    /// </summary>
    public class DynamicDataInfo
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public String CreatedTime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public String LastModifyTime;
        /// <summary>
        /// 该动态数据存储的文件名
        /// </summary>
        public String DataPath;
    }
}
