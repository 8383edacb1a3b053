using System;

namespace DataStruct
{
    /// <summary>
    /// PIA信息
    /// </summary>
    public class PiaInfo
    {
        /// <summary>
        /// Pia代号
        /// </summary>
        public String PiaCode;
        /// <summary>
        /// Pia名称
        /// </summary>
        public String PiaName;
        /// <summary>
        /// Pia的目标版本
        /// </summary>
        public String PiaTarget;
        /// <summary>
        /// PIA安装时使用的引用代码
        /// </summary>
        public String PiaRefCode;
        /// <summary>
        /// PIA安装时所使用的引用名称
        /// </summary>
        public String PiaRefName;
        /// <summary>
        /// PIA文件名称
        /// </summary>
        public String PiaRefPath;
    }
}
