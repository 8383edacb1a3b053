/*
 * Carries a document control's ID, a data type, text content and a start/end position range. Each
 * property only stores and returns its backing field, without checks, so the sender sets whatever
 * values the handler should see.
 */
using System;

namespace DataStruct
{
    /// <summary>
    /// DynamicDataBuilderor.DataValueChanged事件的参数
    /// 用于update动态数据
    /// </summary>
    public class DynamicDataChangeEventArgs : EventArgs
    {
        String _ControlID;
        SurpportDataType _DataType;
        string _Content;
        /// <summary>
        /// Both positions default to 0 when not set, and nothing here checks that StartPlace is not
        /// greater than EndPlace.
        /// </summary>
        int _StartPlace;
        int _EndPlace;

        /// <summary>
        /// 文档格式控件ID
        /// </summary>
        public String ControlID
        {
            get { return _ControlID; }
            set { _ControlID = value; }
        }
        
        /// <summary>
        /// 数据类型
        /// </summary>
        public SurpportDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }

        /// <summary>
        /// 文本内容
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        /// <summary>
        /// 范围开始位置
        /// </summary>
        public int StartPlace
        {
            get { return _StartPlace; }
            set { _StartPlace = value; }
        }

        /// <summary>
        /// 范围结束位置
        /// </summary>
        public int EndPlace
        {
            get { return _EndPlace; }
            set { _EndPlace = value; }
        }
    }
}
