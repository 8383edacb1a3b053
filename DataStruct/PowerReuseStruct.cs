/*
 * Holds the plain data carriers that the UI, project handling and shared-data code pass to each
 * other: event-argument classes for toolbar, dynamic-data and file events, info records for
 * projects, Office installs, documents, PIAs and library items, parameter objects for shared-data
 * and dynamic-data operations, and saved window-layout settings. Almost every type is only public
 * fields or pass-through properties with no validation, so whoever fills an object decides whether
 * it is consistent, and unset reference fields stay null. PRTreenode is the one type with
 * behaviour. It is a WinForms TreeNode that picks its icon from its node type, carries an XPath
 * string and a summary, and writes those three values alongside the base node state when
 * serialized. The Update* classes inherit a record and add Org* fields, and nothing here fills
 * them, so the code that builds such an object must set both the current and the Org values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DataStruct.Strings;
using System.Drawing;
using System.Windows.Forms;
using ProductKey;

namespace DataStruct
{
    #region Event Arguments For Watching
    /// <summary>
    /// PRToolBar 的操作事件参数。
    /// </summary>
    public class SelectionChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The backing field is returned and replaced unchanged, so an instance that was never set
        /// reports the zero value of ToolbarOperating.
        /// </summary>
        private ToolbarOperating _OperatedType;
        /// <summary>
        /// 获取或设置操作类型
        /// </summary>
        public ToolbarOperating OperatedType
        {
            get { return _OperatedType; }
            set { _OperatedType = value; }
        }
        /// <summary>
        /// The index is kept as text rather than a number, with no parsing or range check, and it
        /// is null until assigned.
        /// </summary>
        private string _StrIndex;
        /// <summary>
        /// 获取或设置操作的索引号。
        /// </summary>
        public string StrIndex
        {
            get { return _StrIndex; }
            set { _StrIndex = value; }
        }
        private DocType _DTDocType;
        /// <summary>
        /// 获取或设置文档类型。
        /// </summary>
        public DocType DTDocType
        {
            get { return _DTDocType; }
            set { _DTDocType = value; }
        }

        /// <summary>
        /// The getter hands back the same list instance that was set, so a handler that adds or
        /// removes toolbars changes what every later reader of these event args sees.
        /// </summary>
        private List<PRMenuToolBar> _LSPRMenuToolBar;
        /// <summary>
        /// 获取或设置当前需要显示的工具栏的列表。
        /// </summary>
        public List<PRMenuToolBar> LSPRMenuToolBar
        {
            get { return _LSPRMenuToolBar; }
            set { _LSPRMenuToolBar = value; }
        }
    }
    /// <summary>
    /// 表示动态数据区的更新事件。
    /// </summary>
    public class DynamicDataChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The identifier is a free-form string, and no format or uniqueness is checked here.
        /// </summary>
        private string _ControlID;
        /// <summary>
        /// 获取或设置更新道德动态数据区的编号。
        /// </summary>
        public string ControlID
        {
            get { return _ControlID; }
            set { _ControlID = value; }
        }

        /// <summary>
        /// Typed as SurpportDataType, which is a different enum from the DataType used by
        /// ItemDataInfo and DynamicDataParam, so the two cannot be assigned to each other without a
        /// cast.
        /// </summary>
        private SurpportDataType _DataType;
        /// <summary>
        /// 获取或设置被更新的动态数据区的数据类型
        /// </summary>
        public SurpportDataType DataType
        {
            get { return _DataType; }
            set { _DataType = value; }
        }
        private string _Content;
        /// <summary>
        /// 获取或设置被更新的动态数据区的内容。
        /// </summary>
        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }
        /// <summary>
        /// StartPlace and EndPlace are plain ints with no check that StartPlace &lt;= EndPlace or
        /// that either is non-negative, so a region from 10 to 25 is carried as 10 and 25 exactly
        /// as given.
        /// </summary>
        private int _StartPlace;
        /// <summary>
        /// 获取或设置动态数据区在文档中的开始位置。
        /// </summary>
        public int StartPlace
        {
            get { return _StartPlace; }
            set { _StartPlace = value; }
        }
        private int _EndPlace;
        /// <summary>
        /// 获取或设置动态数据在文档中的结束位置。
        /// </summary>
        public int EndPlace
        {
            get { return _EndPlace; }
            set { _EndPlace = value; }
        }
    }

    /// <summary>
    /// 表示文件操作的事件。
    /// </summary>
    public class FileOperationEventArgs : EventArgs
    {
        /// <summary>
        /// The file name is stored as given, with no path or existence check, while OperateMode
        /// below is a public field rather than a property.
        /// </summary>
        private string _FileName;
        /// <summary>
        /// 获取或设置操作的文件名。
        /// </summary>
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// 获取或设置文件操作的模式。
        /// </summary>
        public FileOperateMode OperateMode;
    }
    #endregion

    #region Common Struct
    /// <summary>
    /// 表示Struct区的工程信息。
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// 工程的编号.
        /// </summary>
        public string ProjectID;
        /// <summary>
        ///  工程的名称
        /// </summary>
        public string ProjectName;
        /// <summary>
        /// 创建时间。
        /// </summary>
        public string CreatedTime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public string LastModifyTime;
        /// <summary>
        /// Project 地址。
        /// </summary>
        public string ProjectPath;
        /// <summary>
        /// Offcie 软件的内部版本号。
        /// </summary>
        public string OfficeIntVer;
        /// <summary>
        /// Office 软件的外部版本号。
        /// </summary>
        public string OfficeExtVer;
    }

    /// <summary>
    /// 开启Project后返回的结果。
    /// </summary>
    public class ReturnProjectResult : ProjectInfo
    {
        /// <summary>
        /// 当前Project中所有文档关联信息.
        /// </summary>
        public List<DocumentRefInfo> LSProjectDocumentRefInfo;
        /// <summary>
        /// Project中所有的Word文档列表。
        /// </summary>
        public List<string> LSWordFiles;
        /// <summary>
        /// Project中所有的Excel文档列表。
        /// </summary>
        public List<string> LSExcelFiles;
        /// <summary>
        /// Project中所有的PowerPoint文档列表。
        /// </summary>
        public List<string> LSPowerPointFiles;
    }

    /// <summary>
    /// 保存Office应用程序的相关参数。
    /// </summary>
    public class OfficeInfo
    {
        /// <summary>
        /// Office名称
        /// </summary>
        public string OfficeCode = null;
        /// <summary>
        /// Office的完整名称
        /// </summary>
        public string OfficeName = null;
        /// <summary>
        /// Office的GUID号。
        /// </summary>
        public string GUID = null;
        /// <summary>
        /// Office的内部版本号。
        /// </summary>
        public string InternalVersion = null;
        /// <summary>
        /// Office的外部版本号。
        /// </summary>
        public string ExternalVersion = null;
        /// <summary>
        /// PiaInfo列表，存储了当前Office客户端需要的PIA信息。
        /// </summary>
        public List<PiaInfo> PiaInfoList = null;
        /// <summary>
        /// DocumentInfo列表，存储Project Explorer管理的文档列表。
        /// </summary>
        public List<DocumentInfo> DocInfoList = null;
        /// <summary>
        /// Office的安装路径。
        /// </summary>
        public string Path = null;
        /// <summary>
        /// 表示Office的版本号，
        /// </summary>
        public string Version = null;
        /// <summary>
        /// 表示是否有Word应用程序。
        /// </summary>
        public bool Word = false;
        /// <summary>
        /// 表示是否有Excel应用程序
        /// </summary>
        public bool Excel = false;
        /// <summary>
        /// 表示是否有PowerPoint应用程序
        /// </summary>
        public bool PowerPoint = false;
        /// <summary>
        /// Office的语言类型。
        /// </summary>
        public string Language = "1033";
        /// <summary>
        /// Office的版本类型
        /// </summary>
        public string OfficeSKU = "12";
    }

    /// <summary>
    /// 保存文档信息.
    /// </summary>
    public class DocumentInfo
    {
        /// <summary>
        /// 文档的编码。
        /// </summary>
        public string DocumentCode;
        /// <summary>
        /// 文档的名称
        /// </summary>
        public string DocumentName;
        /// <summary>
        /// 当前文档引用的Pia的编码列表。
        /// </summary>
        public List<string> RefPiaList;
        /// <summary>
        /// 文档的新名称。
        /// </summary>
        public string NewFileName;
        /// <summary>
        /// 文档摘要。
        /// </summary>
        public string Summary;
    }
    /// <summary>
    /// 保存Pia相关信息。
    /// </summary>
    public class PiaInfo
    {
        /// <summary>
        /// PIA的编码。
        /// </summary>
        public string PiaCode;
        /// <summary>
        /// PIA的名称。
        /// </summary>
        public string PiaName;
        /// <summary>
        /// PIA的应用目标。
        /// </summary>
        public string PiaTarget;
        /// <summary>
        /// PIA引用的编码。
        /// </summary>
        public string PiaRefCode;
        /// <summary>
        /// PIA引用的名称。
        /// </summary>
        public string PiaRefName;
        /// <summary>
        /// PIA引用的路径。
        /// </summary>
        public string PiaRefPath;

    }
    /// <summary>
    /// 记录文档引用的信息。
    /// </summary>
    public class DocumentRefInfo
    {
        /// <summary>
        /// 文档属于Office应用程序。
        /// </summary>
        public string Office;
        /// <summary>
        /// 文档的类型。
        /// </summary>
        public string Document;
        /// <summary>
        /// 文档的编号，同DataID.
        /// </summary>
        public string DocumentCode;
        /// <summary>
        /// 文档的名称。
        /// </summary>
        public string DocumentName;
        /// <summary>
        /// 文档的序号。
        /// </summary>
        public int Order;
        /// <summary>
        /// 创建时间。
        /// </summary>
        public string CreatedTime;
        /// <summary>
        /// 最后修改时间.
        /// </summary>
        public string LastModifyTime;
        /// <summary>
        /// 指示是否为嵌入文档。
        /// </summary>
        public bool Embed;
        /// <summary>
        /// 文档的文件名称。
        /// </summary>
        public string FileName;
        /// <summary>
        /// 文档的正文。
        /// </summary>
        public string Content;
        /// <summary>
        /// 关联的动态数据列表。
        /// </summary>
        public List<RefDynamicData> RefDynamicDataList;
    }

    /// <summary>
    /// 存储动态数据引用信息
    /// </summary>
    public class RefDynamicData
    {
        /// <summary>
        /// 动态数据类型.
        /// </summary>
        public string RefCode;
        /// <summary>
        /// 动态数据名称。
        /// </summary>
        public string RefName;
        /// <summary>
        /// 动态数据的ID。
        /// </summary>
        public string DataID;
        /// <summary>
        /// Range的左上角位置X坐标。
        /// </summary>
        public string RangeStartX;
        /// <summary>
        /// Range的左上角位置Y坐标。
        /// </summary>
        public string RangeStartY;
        /// <summary>
        /// Range的右下角位置X坐标。
        /// </summary>
        public string RangeEndX;
        /// <summary>
        /// Range的右下角位置Y坐标。
        /// </summary>
        public string RangeEndY;

    }

    /// <summary>
    /// 动态数据的详细信息。
    /// </summary>
    public class DynamicDataInfo
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreatedTime;
        /// <summary>
        /// 最后修改时间.
        /// </summary>
        public string LastModifyTime;
        /// <summary>
        /// 路径。
        /// </summary>
        public string DataPath;
    }


    /// <summary>
    /// Item的详细信息。
    /// </summary>
    [Serializable()]
    public class ItemDataInfo
    {
        /// <summary>
        /// 类型.
        /// </summary>
        public DataType DataType;
        /// <summary>
        /// 编号。
        /// </summary>
        public string DataID;
        /// <summary>
        /// 名称。
        /// </summary>
        public string DataName;
        /// <summary>
        /// 作者。
        /// </summary>
        public string Author;
        /// <summary>
        /// 创建时间。
        /// </summary>
        public string CreatedTime;
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string LastModifyTime;
        /// <summary>
        /// Office内部版本号
        /// </summary>
        public string OfficeIntVer;
        /// <summary>
        /// Office外部版本号
        /// </summary>
        public string OfficeExtVer;
        /// <summary>
        /// 地址。
        /// </summary>
        public string DataPath;
        /// <summary>
        /// 摘要。
        /// </summary>
        public string Summary;
    }
    /// <summary>
    /// Category的详细信息。
    /// </summary>
    [Serializable()]
    public class CategoryInfo
    {
        /// <summary>
        /// Category的编号.
        /// </summary>
        public string CategoryID;
        /// <summary>
        /// Category的名称。
        /// </summary>
        public string CategoryName;
        /// <summary>
        /// Category的创建时间
        /// </summary>
        public string CreatedTime;
        /// <summary>
        /// 最后修改时间.
        /// </summary>
        public string LastModifyTime;
        /// <summary>
        /// Cateogry的摘要。
        /// </summary>
        public string Summary;
    }

    #endregion

    #region Data Struct
    /// <summary>
    /// 表示节点类型
    /// </summary>
    public enum PRNodeType
    {
        /// <summary>
        /// 表示当前节点是Category类型。
        /// </summary>
        CategoryNode = 1,
        /// <summary>
        /// 表示当前节点是Item类型。
        /// </summary>
        ItemNode = 2
    }

    /// <summary>
    /// A tree node that tags itself as a category or an item, stores an XPath string, a summary and
    /// a payload object in Tag, and supports custom binary serialization of its type, XPath and
    /// summary on top of the TreeNode state.
    /// </summary>
    [Serializable()]
    public class PRTreenode : TreeNode, System.Runtime.Serialization.ISerializable
    {
        //区隔其他node的标记，例如Code, DataID 等。
        /// <summary>
        /// Node的类型，Category和Item。
        /// </summary>
        public PRNodeType NodeType;
        /// <summary>
        /// XPath字符串。
        /// </summary>
        public string XPathString = null;
        /// <summary>
        /// Node的摘要。
        /// </summary>
        public string Summary = null;
        /// <summary>
        /// Node实际存储的对象
        /// </summary>
        [NonSerialized]
        public object OSummary = null;

        /// <summary>
        /// Being private, this constructor stops outside code from creating a node without a type,
        /// text and payload, while the class itself can still use it.
        /// </summary>
        private PRTreenode()
        {
        }
        /// <param name="nodetype">Node的类型，Category和Item</param>
        /// <param name="nodename">Node的名称。</param>
        /// <param name="xpathstr">XPath字符串。</param>
        /// <param name="summary">Node的摘要</param>
        /// <param name="oitem">实际存储于Node上的信息，CategoryInfo或ItemDataInfo</param>
        public PRTreenode(PRNodeType nodetype, string nodename, string xpathstr, string summary, object oitem)
            : base()
        {
            // Sets the text and icon from the node type: a CategoryNode uses image 0 and an
            // ItemNode uses image 1, both indexes into the owning TreeView's ImageList. Any other
            // value cast to PRNodeType matches neither case, so Text stays empty and the image
            // indexes keep their TreeNode defaults, although NodeType is still stored below.
            switch (nodetype)
            {
                case PRNodeType.CategoryNode:
                    this.Text = nodename;
                    // SelectedImageIndex is given the same index so that the icon does not change
                    // when the node is selected.
                    this.ImageIndex = 0;
                    this.SelectedImageIndex = 0;
                    break;
                case PRNodeType.ItemNode:
                    // The item branch sets the text the same way and differs only in using image
                    // index 1.
                    this.Text = nodename;
                    this.ImageIndex = 1;
                    this.SelectedImageIndex = 1;
                    break;
            }
            // These assignments run for every node type, including values that matched no case in
            // the switch.
            this.NodeType = nodetype;
            this.XPathString = xpathstr;
            this.Summary = summary;
            // The payload goes into the inherited Tag, not into OSummary, so OSummary stays null
            // after this constructor.
            this.Tag = oitem;
        }

        #region ISerializable 成员

        /// <summary>
        /// This is the deserialization constructor. The base call restores the TreeNode's own
        /// state, and the three keys read here must match the names written in GetObjectData.
        /// OSummary is not read, so it is null on a restored node.
        /// </summary>
        protected PRTreenode(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Context)
            : base(Info, Context)
        {
            //自定义反序列化操作 
            XPathString = Info.GetString("XPathString");
            // GetValue returns object, so the stored enum has to be cast back to PRNodeType.
            NodeType = (PRNodeType)Info.GetValue("NodeType", typeof(PRNodeType));
            Summary = Info.GetString("Summary");
        }

        /// <summary>
        /// The class lists ISerializable again, so this explicit implementation is the one a
        /// formatter calls through the interface instead of the TreeNode one. That is why it has to
        /// forward to base.Serialize itself.
        /// </summary>
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            //自定义序列化操作 
            info.AddValue("XPathString", XPathString);
            // The key names "XPathString", "NodeType" and "Summary" are matched by the reading
            // constructor, so renaming one here means renaming it there too.
            info.AddValue("NodeType", NodeType);
            info.AddValue("Summary", Summary);
            // Adds the TreeNode's own values to the same SerializationInfo. Without this call the
            // base deserialization constructor would not find the data it reads.
            base.Serialize(info, context);

        }

        #endregion
    }

    #endregion

    #region Document Struct
    #endregion



    #region Update Project Document Struct

    /// <summary>
    /// Inherits all the current DocumentRefInfo fields and adds Org copies of Office, Document,
    /// DocumentCode, DocumentName and Order, which are to be set when the object is created. A
    /// caller can then compare the current values with the Org ones, for example an Order of 3
    /// against an OrgOrder of 1.
    /// </summary>
    public class UpdateDocumentRefInfo : DocumentRefInfo
    {
        /// <summary>
        /// 创建UpdateDocumentRefInfo 对象时的Office。
        /// </summary>
        public string OrgOffice;
        /// <summary>
        /// 创建UpdateDocumentRefInfo 对象时的Document。
        /// </summary>
        public string OrgDocument;
        /// <summary>
        /// 创建UpdateDocumentRefInfo 对象时的DocumentCode。
        /// </summary>
        public string OrgDocumentCode;
        /// <summary>
        /// 创建UpdateDocumentRefInfo 对象时的DocumentName。
        /// </summary>
        public string OrgDocumentName;
        /// <summary>
        /// 创建UpdateDocumentRefInfo 对象时的Order。
        /// </summary>
        public int OrgOrder;
    }

    /// <summary>
    /// Works like UpdateDocumentRefInfo: RefCode and DataID hold the current values and OrgRefCode
    /// and OrgDataID the values at creation. The coordinate fields have no Org copies.
    /// </summary>
    public class UpdateRefDynamicData : RefDynamicData
    {
        /// <summary>
        /// 创建UpdateRefDynamicData时的RefCode。
        /// </summary>
        public string OrgRefCode;
        /// <summary>
        /// 创建UpdateRefDynamicData时的DataID。
        /// </summary>
        public string OrgDataID;

    }

    /// <summary>
    /// Carries one dynamic-data update request. Here the owning document is an int DocumentID,
    /// while DocumentRefInfo identifies a document by a string DocumentCode.
    /// </summary>
    public class DynamicDataParam
    {
        /// <summary>
        /// 更新动态数据区的文件名称。
        /// </summary>
        public string FileName;
        /// <summary>
        /// 更新动态数据区模式。
        /// </summary>
        public DynamicDataOperatorMode OperateMode;
        /// <summary>
        /// 动态数据区的类型。
        /// </summary>
        public DataType DataType;
        /// <summary>
        /// 当前更新的动态数据区所在文档的编号。
        /// </summary>
        public int DocumentID;
        /// <summary>
        /// 获取或设置动态数据区原始的内容。（只有当要更新文字型动态数据的时候用到，如果不想改变之前的内容的时候使用）
        /// </summary>
        public string OldContent;
    }

    #endregion

    #region Share Data Struct
    /// <summary>
    /// 表示Input设置Share Data操作的参数
    /// </summary>
    [Serializable()]
    public class ShareDataOperatorParam
    {
        /// <summary>
        /// 操作Share Data的模式.
        /// </summary>
        public ShareDataOperatorMode OperateMode;
        /// <summary>
        /// 选择Share Data的窗口容器。
        /// </summary>
        public int HandleContainer;
        /// <summary>
        /// 控制代码选择框显示于屏幕的位置和大小
        /// </summary>
        public Rectangle Bounds;
        /// <summary>
        /// Share Data编辑窗口的树节点根节点。 
        /// </summary>
        public TreeNode RootTreeNode;
        /// <summary>
        /// 当前操作分组的父节点。
        /// </summary>
        public PRTreenode ParentTreeNode;
        /// <summary>
        /// 当前操作的ItemData对象。
        /// </summary>
        public ItemDataInfo CurrentItemDataInfo;
        /// <summary>
        /// 当前操作的Category对象。
        /// </summary>
        public CategoryInfo CurrentCategory;
        /// <summary>
        /// 当前操作的TreeNode
        /// </summary>
        public PRTreenode CurrentNode;
        /// <summary>
        /// 表示是否标记为永久性删除。
        /// </summary>
        public bool IsDeletePermanently;
        /// <summary>
        /// 需要删除的item集合
        /// </summary>
        public List<ItemDataInfo> DeleteItemList;
        /// <summary>
        /// 指示重命名ShareData节点的新名称
        /// </summary>
        public string NewNodeText;
        /// <summary>
        /// 表示重命名ShareData的模式。
        /// </summary>
        public RenameShareDataNodeMode RenameNodeMode;
        /// <summary>
        /// 指示替换的对象。
        /// </summary>
        public object ReplaceObject;
        /// <summary>
        /// 引用的PR节点列表。
        /// </summary>
        public List<PRTreenode> RefPRNodeList;
        /// <summary>
        /// 将要删除的Category列表.
        /// </summary>
        public List<CategoryInfo> DeleteCategoryList;
        /// <summary>
        /// 编辑的摘要信息。
        /// </summary>
        public string NewSummary;
        /// <summary>
        /// 设置到Share Data中的WordMl的内容。
        /// </summary>
        public string SelectXmlContent;
        /// <summary>
        /// 设置到Share Data中的Txt内容
        /// </summary>
        public string SelectTxtContent;
        /// <summary>
        /// 搜索的关键字
        /// </summary>
        public string SearchKeyWord;
        /// <summary>
        /// 搜索时匹配整字
        /// </summary>
        public bool IsMatchWholeWord;
        /// <summary>
        /// 搜索时是否匹配大小写
        /// </summary>
        public bool IsMatchCase;
        //以下为PowerReuse2007扩充字段
        /// <summary>
        /// 指示当前操作的ShareData Item或Node
        /// </summary>
        public Object  ItemOrNode;
        /// <summary>
        /// Xml 文件路径
        /// </summary>
        public string  CL_XMLPath;

    }
    /// <summary>
    /// Share Data的操作结果。
    /// </summary>
    public class ShareDataResult
    {
        /// <summary>
        /// Share Data操作之后选择的节点对象.
        /// </summary>
        public PRTreenode ResultTreeNode;
    }
    /// <summary>
    /// Share Data添加组的操作参数
    /// </summary>
    public class AddCategoryParam
    {
        /// <summary>
        /// 当前操作的Category对象.
        /// </summary>
        public CategoryInfo CurrentCategory;
        /// <summary>
        /// 当前操作的父节点对象。
        /// </summary>
        public PRTreenode ParentNode;
    }

    /// <summary>
    /// 操作Share Data Item的参数
    /// </summary>
    public class EditShareDataItemParam
    {
        /// <summary>
        /// 当前操作的TreeNode对象。
        /// </summary>
        public PRTreenode CurrentTreeNode;
        /// <summary>
        /// 当前操作的Item对象.
        /// </summary>
        public ItemDataInfo CurrentItemDataInfo;
    }
    /// <summary>
    /// 显示Share Data的参数。
    /// </summary>
    public class ShowShareDataParam
    {
        /// <summary>
        /// 容纳ShareData Container的句柄。
        /// </summary>
        public int HandleContainer;
        /// <summary>
        /// 显示Share Data Container窗口的大小位置。
        /// </summary>
        public Rectangle Bounds;
        /// <summary>
        /// Share Data的编号。
        /// </summary>
        public string DataID;
        /// <summary>
        /// Share Data的Content。
        /// </summary>
        public string Content;

    }
    /// <summary>
    /// 显示动态数据的参数。
    /// </summary>
    public class ShowDynamicDataParam
    {
        /// <summary>
        /// 存纳动态数据窗口的容器。
        /// </summary>
        public int HandleContainer;
        /// <summary>
        /// 动态数据的容器显示的大小和位置。
        /// </summary>
        public Rectangle Bounds;
        /// <summary>
        /// 动态数据区的DataID。
        /// </summary>
        public int DataID;
        /// <summary>
        /// 动态数据区的Content
        /// </summary>
        public string Content;
    }

    #endregion

    #region Config Struct
    #region LibraryFormParam
    /// <summary>
    /// LibraryFrom的启动参数。
    /// </summary>
    public class LibraryFormLastParam
    {
        /// <summary>
        /// Library上一次关闭窗体的大小。
        /// </summary>
        public Size LastFormSize;
        /// <summary>
        /// Library上一次关闭窗体的位置。
        /// </summary>
        public Point LastFormLocation;
        /// <summary>
        /// Library左侧导航栏的大小。
        /// </summary>
        public Size LastListViewSize;
        /// <summary>
        /// Library右侧工具栏的大小。
        /// </summary>
        public Size LastPreViewSize;
        /// <summary>
        /// Library右侧浏览栏的状态。
        /// </summary>
        public View LastListViewState;
        /// <summary>
        /// Library上一次选中的TreeNode(当前无用属性)
        /// </summary>
        public TreeNode LastSelectedNode;
        /// <summary>
        /// Library上一次选中的TreeNode对象的ID.
        /// </summary>
        public string LastSelectedNodeID;
        /// <summary>
        /// 指示上一次关闭時是否维模态状态。
        /// </summary>
        public bool IsLastExpanded;
    }
    #endregion
    #region EditorFormParam
    /// <summary>
    /// EditorForm的启动参数。
    /// </summary>
    public class EditorFormLastParam
    {
        /// <summary>
        /// Editor上一次关闭窗体的大小。
        /// </summary>
        public Size LastFormSize;
        /// <summary>
        /// Editor上一次关闭窗体的位置。
        /// </summary>
        public Point LastFormLocation;
        /// <summary>
        /// Editor左侧面板的大小。
        /// </summary>
        public Size LastLeftPaneSize;
        /// <summary>
        /// 指示上一次关闭時是否维模态状态。
        /// </summary>
        public bool IsLastExpanded;
    }
    #endregion
    #region PowerReuseForm

    /// <summary>
    /// PowerReuse的启动参数。
    /// </summary>
    public class PowerReuseFormLastParam
    {
        /// <summary>
        /// PowerReuse上一次关闭窗体的大小。
        /// </summary>
        public Size LastFormSize;
        /// <summary>
        /// PowerReuse上一次关闭窗体的位置。
        /// </summary>
        public Point LastFormLocation;
        /// <summary>
        /// PowerReuse左侧面板的大小。
        /// </summary>
        public Size LastLeftPaneSize;
        /// <summary>
        /// 指示上一次关闭時是否维模态状态。
        /// </summary>
        public bool IsLastExpanded;
        /// <summary>
        /// 指示是否显示保存动态数据的提示对话框
        /// </summary>
        public bool IsShowSaveDDMess;
    }
    #endregion
    #endregion
    #region Event Class
    /// <summary>
    /// 表示编辑ShareData时候的事件参数。
    /// </summary>
    public class EditFieldValueArgs : EventArgs
    {
        /// <summary>
        /// 是否编辑了。
        /// </summary>
        public bool IsEdited = false;
        /// <summary>
        /// 编辑的TreeNode节点。
        /// </summary>
        public TreeNode EditedNode;
        /// <summary>
        /// ShareData的实体对象
        /// </summary>
        public ItemDataInfo ItemData;
        /// <summary>
        /// 编辑之后更新的究竟文本的内容。
        /// </summary>
        public string NewTxtValue;
        /// <summary>
        /// 编辑之后更新的Name的内容
        /// </summary>
        public string NewTxtName;
        /// <summary>
        /// 编辑之后更新的WordML内容。
        /// </summary>
        public string NewWordMLVaule;

        /// <summary>
        /// 编辑ShareData时候的事件参数的构造函数。
        /// </summary>
        /// <param name="IsEdited">是否编辑了。</param>
        /// <param name="EditedNode">编辑的TreeNode节点。</param>
        /// <param name="NewTxtValue">编辑之后更新的究竟文本的内容。</param>
        /// <param name="NewWordMLVaule">编辑之后更新的WordML内容。</param>
        /// <param name="NewTxtName">编辑之后更新的Name的内容</param>
        public EditFieldValueArgs(bool IsEdited, TreeNode EditedNode, string NewTxtValue, string NewWordMLVaule, string NewTxtName)
        {
            // This constructor fills EditedNode and leaves ItemData null, while the other overload
            // does the reverse, so a handler has to check which of the two is set.
            this.IsEdited = IsEdited;
            this.EditedNode = EditedNode;
            this.NewTxtValue = NewTxtValue;
            this.NewWordMLVaule = NewWordMLVaule;
            this.NewTxtName = NewTxtName;
        }
        /// <summary>
        /// 编辑ShareData时候的事件参数的构造函数。
        /// </summary>
        /// <param name="IsEdited">是否编辑了。</param>
        /// <param name="ItemData">ShareData的实体对象</param>
        /// <param name="NewTxtValue">编辑之后更新的究竟文本的内容。</param>
        /// <param name="NewWordMLVaule">编辑之后更新的WordML内容。</param>
        /// <param name="NewTxtName">编辑之后更新的Name的内容</param>
        public EditFieldValueArgs(bool IsEdited, ItemDataInfo ItemData, string NewTxtValue, string NewWordMLVaule, string NewTxtName)
        {
            // This overload fills ItemData and leaves EditedNode null. The remaining arguments are
            // stored exactly as in the node overload.
            this.IsEdited = IsEdited;
            this.ItemData = ItemData;
            this.NewTxtValue = NewTxtValue;
            this.NewWordMLVaule = NewWordMLVaule;
            this.NewTxtName = NewTxtName;
        }
    }
    #endregion

    #region ProjectResultStruct
    /// <summary>
    /// Pairs a list of file paths with the menu and toolbar entries to show. Both lists are null
    /// until assigned.
    /// </summary>
    public class ProjectResultInfo
    {
        public List<String> LSFiles;
        public List<PRMenuToolBar> ResultMenuToolBar;
    }
    /// <summary>
    /// Holds only the list of files that were produced, which stays null until set.
    /// </summary>
    public class ImportOfficeResultInfo
    {
        public List<String> LSFiles;

    }

    #endregion

    #region PaReuse.Kernel.cs 内部调用的结构
    /// <summary>
    /// 操作动态数据区的参数。
    /// </summary>
    public class RefDyDataOperatorParam
    {
        /// <summary>
        /// 当前Document所在Project的ProjectID。
        /// </summary>
        public string ProjectID;
        /// <summary>
        /// Document C编号
        /// </summary>
        public string DocumentCode;
        /// <summary>
        /// Document的类型。
        /// </summary>
        public DocType DocumentType;
        /// <summary>
        /// Document的序号
        /// </summary>
        public int Order;
        /// <summary>
        /// Document关联的动态数据列表.
        /// </summary>
        public List<RefDynamicData> RefDynamicDataList;
    }
    /// <summary>
    /// 传给PM的参数
    /// </summary>
    public class PM_ProjectCommandParameter
    {
        /// <summary>
        /// 传递的ProjectID.
        /// </summary>
        public string ProjcetID;
        /// <summary>
        /// 传递的DocumentCode列表。
        /// </summary>
        public List<string> LSDocumentCode;
    }

    #endregion
    #region Menu Command Parameters
    /// <summary>
    /// Bundles the category node to rename with its new name. No check against
    /// ConstVariablesStr.ForbidChars or FolderNameLength is made in this class.
    /// </summary>
    public class RenameShareDataCatParam
    {
        /// <summary>
        /// 需要重命名的当前node节点实例
        /// </summary>
        public PRTreenode CurrentNode;
        /// <summary>
        /// 需要重命名为的新名称
        /// </summary>
        public string NewCatName;
    }
    #endregion

    #region PM Project info

    /// <summary>
    /// ProjectInforDocument对象
    /// </summary>
    public class ProjectInfoDocument : ProjectInfo
    {
        /// <summary>
        /// 用来存储在某个Project中的所有文档的路径
        /// </summary>
        public List<string> LSDocuments = new List<string>();
        /// <summary>
        /// 用来搜集当前所有文档的总数
        /// </summary>
        public int TotalCount = 0; 
    }
    #endregion

    #region Backup And Restore
    /// <summary>
    /// BakupRestore文件夹
    /// </summary>
    public class BakupRestoreType
    {
        /// <summary>
        /// true for Backup
        /// false for Restore
        /// </summary>
        public bool IsBakup = true;
        /// <summary>
        /// Contents Library folder and files
        /// </summary>
        public bool ContensLibrary = false;
        /// <summary>
        /// System onfiguration file
        /// </summary>
        public bool Configuration = false;
        /// <summary>
        /// Projects Library files
        /// </summary>
        public bool Projects = false;
        /// <summary>
        /// Destination path
        /// </summary>
        public string DesPath = "";
        /// <summary>
        /// The backup path
        /// </summary>
        public string BakupPath = "";
    }
    #endregion

    #region New Project Methods
    /// <summary>
    /// New Project func data info
    /// </summary>
    public class PM_NewProjectParameter : ProjectInfo
    {

        /// <summary>
        /// word doc number;
        /// </summary>
        public int WordCount;
        /// <summary>
        /// excel doc number
        /// </summary>
        public int ExcelCount;
        /// <summary>
        /// powerpoint doc number
        /// </summary>
        public int PowerPointCount;
        /// <summary>
        /// New project model
        /// </summary>
        public NewProjectType CommandType;
        /// <summary>
        /// 需要导入的文档列表
        /// </summary>
        public List<string> LSImportFile;
    }

    #endregion
    #region Rename Node Text
    /// <summary>
    /// 保存重新命名节点信息。
    /// </summary>
    public class RenameNodeTextParam
    {
        /// <summary>
        /// 重命名节点的新名称。
        /// </summary>
        public string NewNodeText;
        /// <summary>
        /// 选中的当前节点。
        /// </summary>
        public PRTreenode CurrentNode;
    }
    #endregion
}
