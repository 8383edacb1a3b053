/*
 * Describes a toolbar operation: the operation type, an index string, the document type and the
 * list of menu and toolbar items. Each property just stores and returns its backing field, with no
 * checks.
 */
using System;

using System.Collections.Generic;
namespace DataStruct
{
    /// <summary>
    /// LibraryCommandForm.SelectionChange 事件的参数
    /// 用于管理libraryForm.退出文档编辑模式
    /// </summary>
    public class SelectionChangeEventArgs : EventArgs
    {
        private ToolbarOperating _OperatedType;
        private string _StrIndex;
        private DocType _DTDocType;
        /// <summary>
        /// The setter stores the caller's list reference, so a handler that changes the list
        /// changes the sender's list as well.
        /// </summary>
        private List<PRMenuToolBar> _LSPRMenuToolBar;

        /// <summary>
        /// 工具栏按钮类型
        /// </summary>
        public ToolbarOperating OperatedType
        {
            get { return _OperatedType; }
            set { _OperatedType = value; }
        }

        /// <summary>
        /// 工具栏按钮有效性索引
        /// </summary>
        public string StrIndex
        {
            get { return _StrIndex; }
            set { _StrIndex = value; }
        }

        /// <summary>
        /// 文档类型
        /// </summary>
        public DocType DTDocType
        {
            get { return _DTDocType; }
            set { _DTDocType = value; }
        }

        /// <summary>
        /// 工具栏按钮和菜单列表
        /// </summary>
        public List<PRMenuToolBar> LSPRMenuToolBar
        {
            get { return _LSPRMenuToolBar; }
            set { _LSPRMenuToolBar = value; }
        }
    }

}
