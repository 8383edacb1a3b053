using System;
using System.Windows.Forms;

namespace DataStruct
{
    /// <summary>
    /// LibraryCommandForm.EdilFieldValueChanged事件的参数
    /// </summary>
    public class EditFieldValueArgs : EventArgs
    {
        /// <summary>
        /// 编辑的节点
        /// </summary>
        public TreeNode EditedNode;

        /// <summary>
        /// ItemDataInfo
        /// </summary>
        public ItemDataInfo ItemData;

        /// <summary>
        /// 编辑后的TXT内容
        /// </summary>
        public String NewTxtValue;

        /// <summary>
        /// 编辑后的TXT文件名
        /// </summary>
        public String NewTxtName;

        /// <summary>
        /// 编辑后的Xml内容
        /// </summary>
        public String NewWordMLVaule;

        /// <summary>
        /// 编辑是否成功
        /// </summary>
        public Boolean IsEdited = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="IsEdited">编辑是否成功</param>
        /// <param name="EditedNode">编辑的节点</param>
        /// <param name="NewTxtValue">编辑后的TXT内容</param>
        /// <param name="NewWordMLVaule">编辑后的Xml内容</param>
        /// <param name="NewTxtName">编辑后的TXT文件名</param>
        public EditFieldValueArgs(bool IsEdited, TreeNode EditedNode,String NewTxtValue, String  NewWordMLVaule, String NewTxtName)
        {
            // Sets EditedNode only, leaving ItemData null. Handlers must test which of the two is
            // present.
            this.IsEdited = IsEdited;
            this.EditedNode = EditedNode;
            this.NewTxtValue = NewTxtValue;
            this.NewWordMLVaule = NewWordMLVaule;
            this.NewTxtName = NewTxtName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="IsEdited">编辑是否成功</param>
        /// <param name="ItemData">编辑的数据</param>
        /// <param name="NewTxtValue">编辑后的TXT内容</param>
        /// <param name="NewWordMLVaule">编辑后的Xml内容</param>
        /// <param name="NewTxtName">编辑后的TXT文件名</param>
        public EditFieldValueArgs(bool IsEdited, ItemDataInfo ItemData, String NewTxtValue, String NewWordMLVaule, String NewTxtName)
        {
            // Sets ItemData only, leaving EditedNode null. The IsEdited field initializer is
            // overwritten by the argument in both constructors.
            this.IsEdited = IsEdited;
            this.ItemData = ItemData;
            this.NewTxtValue = NewTxtValue;
            this.NewWordMLVaule = NewWordMLVaule;
            this.NewTxtName = NewTxtName;
        }
    }
}
