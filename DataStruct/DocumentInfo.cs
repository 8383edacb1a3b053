using System;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// Office的参考资料信息
    /// </summary>
    public class DocumentInfo
    {
        /// <summary>
        /// 参考资料代号
        /// </summary>
        public String DocumentCode;
        /// <summary>
        /// 参考资料名称
        /// </summary>
        public String DocumentName;
        /// <summary>
        /// 参考资料使用的PIA
        /// </summary>
        public List<String> RefPiaList;
        /// <summary>
        /// 返回文件存储时的新名字
        /// </summary>
        public String NewFileName;
        /// <summary>
        /// PR资料摘要
        /// </summary>
        public String Summary;
    }
}
