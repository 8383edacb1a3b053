using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DataStruct
{
    /// <summary>
    /// Serializing an instance also serializes the referenced nodes, lists and ReplaceObject, so
    /// each must be serializable at that time. Only the fields for the current OperateMode are
    /// filled; the rest stay null or default.
    /// </summary>
    [Serializable]
    /// <summary>
    /// ShareDataOperator的参数类
    /// </summary>
    public class ShareDataOperatorParam
    {
        /// <summary>
        /// 操作模式
        /// </summary>
        public ShareDataOperatorMode OperateMode;

        /// <summary>
        /// 父窗口句柄
        /// </summary>
        public int HandleContainer;

        /// <summary>
        /// 父控件的Rect范围
        /// 根据OperateMode选择显示LibraryCommandForm 或者是SelectShareDataForm的位置
        /// </summary>
        public Rectangle Bounds;

        /// <summary>
        /// 树节点根路径
        /// </summary>
        public TreeNode RootTreeNode;

        /// <summary>
        /// 父节点。
        /// 添加Category使用的参数。
        /// </summary>
        public PRTreenode ParentTreeNode;
        
        /// <summary>
        /// 添加ItemDataInfo使用的参数。
        /// </summary>
        public ItemDataInfo CurrentItemDataInfo;

        /// <summary>
        /// 编辑Category使用的参数。
        /// </summary>
        public CategoryInfo CurrentCategory;

        /// <summary>
        /// 删除数据节点使用的参数。
        /// </summary>
        public PRTreenode CurrentNode;
        /// <summary>
        /// 彻底删除节点
        /// </summary>
        public Boolean IsDeletePermanently; 
        /// <summary>
        /// 删除的节点中所有的数据列表
        /// </summary>
        public List<ItemDataInfo> DeleteItemList;

        /// <summary>
        /// 重命名的字符串
        /// </summary>
        public String NewNodeText;

        /// <summary>
        /// 重命名模式
        /// </summary>
        public RenameShareDataNodeMode RenameNodeMode;

        /// <summary>
        /// 替换的Object。在编辑共享数据内容后标记替换原来的内容
        /// </summary>
        public Object ReplaceObject;

        /// <summary>
        /// 文档引用列表
        /// </summary>
        public List<PRTreenode> RefPRNodeList;

        /// <summary>
        /// 被删除的Categor列表
        /// </summary>
        public List<CategoryInfo> DeleteCategoryList;

        /// <summary>
        /// 保存新的摘要
        /// </summary>
        public String NewSummary;

        /// <summary>
        /// 选中XML的内容
        /// </summary>
        public String SelectXmlContent;

        /// <summary>
        /// 选中Text的内容
        /// </summary>
        public String SelectTxtContent;

        /// <summary>
        /// 关键字
        /// </summary>
        public String SearchKeyWord;

        /// <summary>
        /// 是否全词匹配
        /// </summary>
        public Boolean IsMatchWholeWord;

        /// <summary>
        /// 是否区分大小写
        /// </summary>
        public Boolean IsMatchCase;

        /// <summary>
        /// Typed as object, so readers must check the runtime type before casting.
        /// </summary>
        public Object ItemOrNode;

        public string CL_XMLPath;  //互斥项目的xml路径

        
    };
}
