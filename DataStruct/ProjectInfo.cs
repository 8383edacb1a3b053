using System;

namespace DataStruct
{
    /// <summary>
    /// 方案的基本信息
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public String ProjectID;
        /// <summary>
        /// 方案名
        /// </summary>
        public String ProjectName;
        /// <summary>
        /// 创建时间
        /// </summary>
        public String CreatedTime;
        /// <summary>
        /// 更新时间
        /// </summary>
        public String LastModifyTime;
        /// <summary>
        /// 方案的路径
        /// </summary>
        public String ProjectPath;
        /// <summary>
        /// Office的内部版本号
        /// </summary>
        public String OfficeIntVer;
        /// <summary>
        /// Office外部版本
        /// </summary>
        public string OfficeExtVer;
    }
}
