using System;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// 命令操作的方案参数
    /// </summary>
    public class PM_ProjectCommandParameter
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public string ProjcetID;
        /// <summary>
        /// 参考资料代号
        /// </summary>
        public List<String> LSDocumentCode;

    }
}
