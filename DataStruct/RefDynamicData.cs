using System;

namespace DataStruct
{
    /// <summary>
    /// 方案中文档的引用动态数据信息
    /// </summary>
    public class RefDynamicData
    {
        /// <summary>
        /// 在该文档引用使用的代号
        /// 此文档中唯一
        /// </summary>
        public String RefCode;
        /// <summary>
        /// 数据引用名称
        /// </summary>
        public String RefName;
        /// <summary>
        /// 该引用指向的数据ID
        /// </summary>
        public String DataID;
        /// <summary>
        /// 开始表示指在该文档中的开始坐标X。 
        /// 如果在WORD中指开始字符位置，在EXCEL中指开始列数
        /// </summary>
        public String RangeStartX;
        /// <summary>
        /// 开始表示指在该文档中的开始坐标Y。
        /// 如果在WORD中指开始字符位置，在EXCEL中指开始行数。
        /// </summary>
        public String RangeStartY;
        /// <summary>
        /// 结束表示指在该文档中的结束坐标X。
        /// 如果在WORD中指结束字符位置，在EXCEL中指结束列数。
        /// </summary>
        public String RangeEndX;
        /// <summary>
        /// 结束表示指在该文档中的结束坐标Y。
        /// 如果在WORD中指结束字符位置，在EXCEL中指结束行数。
        /// </summary>
        public String RangeEndY;
    }
}
