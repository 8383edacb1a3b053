using System;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// Office产品信息
    /// </summary>
    public class OfficeInfo
    {
        /// <summary>
        /// Office代号
        /// </summary>
        public string OfficeCode = null;
        /// <summary>
        /// Office名称
        /// </summary>
        public string OfficeName = null;
        /// <summary>
        /// Office的GUID
        /// </summary>
        public string GUID = null;
        /// <summary>
        /// Office内部版本号
        /// </summary>
        public string InternalVersion = null;
        /// <summary>
        /// Office外部版本
        /// </summary>
        public string ExternalVersion = null;
        /// <summary>
        /// Office的PIA信息
        /// </summary>
        public List<PiaInfo> PiaInfoList = null;
        /// <summary>
        /// Office参考资料
        /// </summary>
        public List<DocumentInfo> DocInfoList = null;
        /// <summary>
        /// Office安装地址
        /// </summary>
        public string Path = null;
        /// <summary>
        /// Office版本
        /// </summary>
        public string Version = null;
        /// <summary>
        /// 供参考资料使用
        /// </summary>
        public bool Word = false;
        /// <summary>
        /// 供参考资料使用
        /// </summary>
        public bool Excel = false;
        /// <summary>
        /// 供参考资料使用
        /// </summary>
        public bool PowerPoint = false;
        /// <summary>
        /// 语言
        /// </summary>
        public string Language = "1033";
        /// <summary>
        /// Office SKU
        /// </summary>
        public string OfficeSKU = "12";
    }
}
