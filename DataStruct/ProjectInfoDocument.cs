using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// 方案信息，包括方案的文档信息
    /// </summary>
    public class ProjectInfoDocument:ProjectInfo
    {
        /// <summary>
        /// 该方案的文档列表,包含所有文档信息
        /// </summary>
        public List<string> LSDocuments = new List<string>();
        /// <summary>
        /// 该文档的文档数量
        /// </summary>
        public int TotalCount = 0;
        /// <summary>
        /// 该方案是否已经存在于方案列表中
        /// </summary>
        public bool IsAreadyExistsInProjectList = false;
    }
}
