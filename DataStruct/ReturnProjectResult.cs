using System;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// 方案搜索结果
    /// </summary>
    public class ReturnProjectResult : ProjectInfo 
    {
        /// <summary>
        /// 打开方案后的文档列表
        /// </summary>
        public List<DocumentRefInfo> LSProjectDocumentRefInfo;
        /// <summary>
        /// 文档打开列表
        /// </summary>
        public List<String> LSWordFiles;
        /// <summary>
        /// 文档打开列表
        /// </summary>
        public List<String> LSExcelFiles;
        /// <summary>
        /// 文档打开列表
        /// </summary>
        public List<String> LSPowerPointFiles;
    }

}
