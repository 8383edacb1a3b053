using System;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// 方案中文档的引用资料信息
    /// </summary>
    public class DocumentRefInfo
    {
        /// <summary>
        /// 该文档使用的Office代号
        /// </summary>
        public String Office;
        /// <summary>
        /// 该文档的代号
        /// </summary>
        public String Document;
        /// <summary>
        /// 参考资料代号。
        /// 此方案中此code唯一
        /// </summary>
        public String DocumentCode;
        /// <summary>
        /// 参考资料名称
        /// </summary>
        public String DocumentName;
        /// <summary>
        /// 排序
        /// </summary>
        public int Order;
        /// <summary>
        /// 创建时间
        /// </summary>
        public String CreatedTime;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public String LastModifyTime;
        /// <summary>
        /// 数据类型：
        /// Document:是否是嵌入构件
        /// PowerPoint:是否是嵌入构件
        /// </summary>
        public Boolean Embed;
        /// <summary>
        /// 文件名
        /// </summary>
        public String FileName;
        /// <summary>
        /// 内容。
        /// TXT文档的文本内容
        /// </summary>
        public String Content;
        /// <summary>
        /// 动态数据引用列表
        /// </summary>
        public List<RefDynamicData> RefDynamicDataList;
    }
}
