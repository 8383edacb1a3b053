using System;

namespace DataStruct
{
    /// <summary>
    /// 文件处理事件参数表
    /// </summary>
    public class FileOperationEventArgs : EventArgs
    {

        /// <summary>
        /// 文件名
        /// </summary>
        /// <value>The name of the file.</value>
        private string _FileName;
        /// <summary>
        /// Any string, including null or empty, is stored unchecked, so handlers must validate the
        /// name themselves.
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// 操作方式
        /// </summary>
        public FileOperateMode OperateMode;

    }
}
