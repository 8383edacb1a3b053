using System;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// 创建新的方案时命令参数
    /// </summary>
    public class PM_NewProjectParameter:ProjectInfo
    {
        /// <summary>
        /// Word参考资料数量
        /// </summary>
        public int WordCount;
        /// <summary>
        /// Excel参考资料数量
        /// </summary>
        public int ExcelCount;
        /// <summary>
        /// PowerPoint参考资料数量
        /// </summary>
        public int PowerPointCount;

        /// <summary>
        /// 导入新方案命令类型
        /// </summary>
        public NewProjectType CommandType;

        /// <summary>
        /// 要导入的方案中，参考资料文档的名称
        /// </summary>
        public List<String> LSImportFile;
    }

}
