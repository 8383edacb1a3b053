/*
 * Maintains a catalogue XML file whose root package element holds metadata, a flat categories
 * list, a flat manifest of data items, and a nested spine of catref and itemref elements that
 * point at those lists by idref. Callers first load a file through the constructor or
 * LoadContentXmlDoc, typically after CreatContentXmlDoc has written an empty skeleton. They then
 * read or change categories, items and spine entries, and each change goes straight to disk. The
 * spine methods exchange path strings relative to the spine element: LoadXmlToTree and
 * AddedSpineItem hand them out, and DeleteSpineItem and UpdateSpineItem take them back. A keyword
 * search walks the manifest on a background thread, checks each item on a pool thread, and reports
 * the start, each item and the end through events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using System.Threading;

namespace PRXMLClass
{
    /// <summary>
    /// Keeps one catalogue XML file in memory. Every add, delete and update writes the whole
    /// document back to XmlPath at once, so the file and the in-memory tree stay in step after each
    /// call. Failures are reported through the return value and LastError, not by exceptions, apart
    /// from what XmlDocument.Load or Save throws.
    /// </summary>
    public class ContentLibraryClass
    {
        #region 变量
        /// <summary>
        /// Set to true by the first successful LoadContentXmlDoc and never set back to false here.
        /// A later load with a missing path therefore leaves the earlier document, path and
        /// metadata in use. Each public method checks this flag first and otherwise records the
        /// not-loaded message in LastError.
        /// </summary>
        private bool _IsXmlLoad = false;
        /// <summary>
        /// Every Save in this class writes to this path, so changes go back to the file that was
        /// last loaded successfully. It is assigned only after Load has parsed the file.
        /// </summary>
        private string _XmlPath = null;
        /// <summary>
        /// Filled from the root element's packagename and packageguid attributes by
        /// GetContentBaseInfo. A file made by CreatContentXmlDoc always carries the same fixed
        /// pair.
        /// </summary>
        private string _PackageName = null;
        private string _PackageKey = null;

        /// <summary>
        /// The five metadata fields from here down are read from meta elements by their name
        /// attribute. They are only read and never written back, so no method here changes the
        /// file's metadata.
        /// </summary>
        private string _CreatorName = null;
        private string _CreatorVersion = null;
        private string _XmlDocVersion = null;
        private string _CreatTime = null;
        private string _Summary = null;

        //用于操作XML文档
        private XmlDocument ContentXmlDoc = null;
        /// <summary>
        /// PNode1 and PNode2 are shared scratch pointers, not lasting state. Almost every method
        /// reassigns them, so their values mean nothing between calls. The search thread also
        /// writes PNode1, so a search running alongside other calls on this object shares them.
        /// </summary>
        private XmlNode PackageNode = null;
        private XmlNode PNode1 = null;
        private XmlNode PNode2 = null;

        //错误信息
        private string _LastError = null;

        //搜索变量
        private bool IsMatchCase = false;
        /// <summary>
        /// These settings are copied in by RunSearch before the thread starts and are read by
        /// Search for every item. A second RunSearch during a run therefore changes how the
        /// remaining items are matched.
        /// </summary>
        private bool IsMatchWholeWord = false;
        private bool IsMatchItemName = false;
        private string KeyWord = null;
        /// <summary>
        /// Checked by StartSearch before each item. StopSearch clears it and RunSearch sets it
        /// again.
        /// </summary>
        private bool GoonSearch = true;

        /// <summary>
        /// Replaced with a new delegate wrapping Search at the start of each StartSearch run. Its
        /// BeginInvoke is what moves each item check onto a pool thread.
        /// </summary>
        public SearchDelegate SearchDlg = null;
        /// <summary>
        /// Holds the thread made by the latest RunSearch. StopSearch aborts it and sets it to null,
        /// so a second StopSearch finds nothing to abort.
        /// </summary>
        public Thread SearchThread = null;

        #endregion

        #region 属性_公有
        /// <summary>
        /// 文档已读入
        /// </summary>
        public bool IsXmlLoad
        {
            // Stays true once any load has succeeded, even if a later LoadContentXmlDoc call finds
            // no file.
            get { return _IsXmlLoad; }
        }

        /// <summary>
        /// 文档的路径
        /// </summary>
        public string XmlPath
        {
            get { return _XmlPath; }
        }

        /// <summary>
        /// 离线包的名字
        /// </summary>
        public string PackageName
        {
            get { return _PackageName; }
        }

        /// <summary>
        /// 离线包的唯一键
        /// </summary>
        public string PackageKey
        {
            get { return _PackageKey; }
        }

        /// <summary>
        /// 文档的创建者
        /// </summary>
        public string CreatorName
        {
            get { return _CreatorName; }
        }

        /// <summary>
        /// 创建者的版本
        /// </summary>
        public string CreatorVersion
        {
            get { return _CreatorVersion; }
        }

        /// <summary>
        /// ContentLibrary文档版本
        /// </summary>
        public string XmlDocVersion
        {
            get { return _XmlDocVersion; }
        }

        /// <summary>
        /// 文档创建时间
        /// </summary>
        public string CreatTime
        {
            get { return _CreatTime; }
        }

        /// <summary>
        /// 文档概要
        /// </summary>
        public string Summary
        {
            get { return _Summary; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string LastError
        {
            // Only LoadContentXmlDoc clears this. After a later successful call it may still hold
            // the message of an earlier failure, so read it only right after a call returns false,
            // null or an empty list.
            get { return _LastError; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// If the file is missing, the object is still built, but IsXmlLoad stays false and
        /// LastError is set, so every other call returns an empty or false result.
        /// </summary>
        public ContentLibraryClass(string XmlDocPath)
        {
            // Errors other than a missing file surface as exceptions from this constructor, such
            // as malformed XML or a root without packagename or packageguid. Neither
            // LoadContentXmlDoc nor GetContentBaseInfo catches them.
            this.LoadContentXmlDoc(XmlDocPath);
        }
        #endregion

        #region 操作ContentLibrary的Xml文档
        /// <summary>
        /// 创建一个ContentLibrary的Xml文档
        /// </summary>
        /// <param name="XmlDocPath">要创建的文档路径</param>
        /// <returns>成功或失败</returns>
        public static bool CreatContentXmlDoc(string XmlDocPath)
        {
            // Static, so it only writes the file and loads nothing. To work with the new file,
            // build an instance or call LoadContentXmlDoc with the same path afterwards. An
            // existing file at the path is overwritten by Save.
            bool Result = false;

            XmlDocument TempXmlDoc = new XmlDocument();

            StringBuilder TempStr = new StringBuilder();
            TempStr.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            // Every created file gets the same packagename and packageguid, which
            // GetContentBaseInfo later reports as PackageName and PackageKey.
            TempStr.Append("<package packagename=\"ContentLibrary\" packageguid=\"{A7B34F9A-0085-4A33-B887-5D751A0BA826}\">");
            TempStr.Append("<metadata>");
            // creatorname, creatorversion and xmldocversion get a fixed content string, and no
            // method in this class changes them later.
            TempStr.Append("<meta name=\"creatorname\" content=\"XXXXXX\"/>");
            TempStr.Append("<meta name=\"creatorversion\" content=\"XXXXXX\"/>");
            TempStr.Append("<meta name=\"xmldocversion\" content=\"XXXXXX\"/>");
            // creattime is the local time at creation, written with a 24-hour clock as
            // year-month-day hour:minute:second.
            TempStr.Append("<meta name=\"creattime\" content=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"/>");
            TempStr.Append("<meta name=\"summary\" content=\"此文档为ContentLibrary文档\"/>");
            TempStr.Append("</metadata>");
            // The categories, manifest and spine elements start empty. AddedCategory, AddedItem
            // and the spine methods look them up by these exact names, so a file without one of
            // them makes those methods fail.
            TempStr.Append("<categories>");
            TempStr.Append("</categories>");
            TempStr.Append("<manifest>");
            TempStr.Append("</manifest>");
            TempStr.Append("<spine>");
            TempStr.Append("</spine>");
            TempStr.Append("</package>");

            // Assigning InnerXml parses the built string, so the XML declaration and the elements
            // must stay well formed or this line throws before any file is touched.
            TempXmlDoc.InnerXml = TempStr.ToString();

            // Any exception from Save, such as a bad path or denied access, is swallowed and the
            // method returns false. As a static method it has no LastError in which to record the
            // reason.
            try
            {
                TempXmlDoc.Save(XmlDocPath);

                Result = true;
            }
            catch
            {
            }

            return Result;
        }

        /// <summary>
        /// 读入ContentLibrary的Xml文档
        /// </summary>
        /// <param name="XmlDocPath">文档的路径</param>
        /// <returns>成功或失败</returns>
        public bool LoadContentXmlDoc(string XmlDocPath)
        {
            bool Result = false;

            if (File.Exists(XmlDocPath))
            {
                // The same XmlDocument object is reused across loads, and each Load replaces its
                // previous contents.
                if (this.ContentXmlDoc == null)
                {
                    this.ContentXmlDoc = new XmlDocument();
                }

                // If the file exists but is not well-formed XML, Load throws here and the
                // exception leaves the method before _IsXmlLoad, _XmlPath or LastError are
                // changed.
                this.ContentXmlDoc.Load(XmlDocPath);
                // Every lookup in this class is relative to the root package element, such as
                // "manifest", "categories" or "spine/...".
                this.PackageNode = this.ContentXmlDoc.DocumentElement;

                this._LastError = null;
                Result = this._IsXmlLoad = true;

                // The path is stored only after a successful Load, so later saves go to the file
                // that was actually parsed.
                this._XmlPath = XmlDocPath;

                // Runs only after _IsXmlLoad is set, because GetContentBaseInfo refuses to read
                // while it is false.
                this.GetContentBaseInfo();
            }
            else
            {
                this._LastError = "文档不存在";
            }

            return Result;
        }

        /// <summary>
        /// 获到ContentLibrary的Xml文档基本信息
        /// </summary>
        public void GetContentBaseInfo()
        {
            // packagename, packageguid and the metadata element are required and would throw if
            // absent. Each meta entry is optional. A missing one keeps whatever value the field
            // held before, including a value from an earlier loaded file.
            if (this._IsXmlLoad)
            {
                this._PackageName = this.PackageNode.Attributes["packagename"].Value;
                this._PackageKey = this.PackageNode.Attributes["packageguid"].Value;

                // metadata is looked up under the root. PNode1 keeps it for the five meta lookups
                // below, each of which reuses PNode2.
                this.PNode1 = this.PackageNode.SelectSingleNode("metadata");

                // Each lookup picks the first meta element whose name attribute equals the given
                // text. A found element must carry a content attribute, or reading Value throws.
                this.PNode2 = this.PNode1.SelectSingleNode("meta[@name=\"creatorname\"]");

                if (this.PNode2 != null)
                {
                    this._CreatorName = this.PNode2.Attributes["content"].Value;
                }

                this.PNode2 = this.PNode1.SelectSingleNode("meta[@name=\"creatorversion\"]");

                if (this.PNode2 != null)
                {
                    this._CreatorVersion = this.PNode2.Attributes["content"].Value;
                }

                this.PNode2 = this.PNode1.SelectSingleNode("meta[@name=\"xmldocversion\"]");

                if (this.PNode2 != null)
                {
                    this._XmlDocVersion = this.PNode2.Attributes["content"].Value;
                }

                this.PNode2 = this.PNode1.SelectSingleNode("meta[@name=\"creattime\"]");

                if (this.PNode2 != null)
                {
                    this._CreatTime = this.PNode2.Attributes["content"].Value;
                }

                this.PNode2 = this.PNode1.SelectSingleNode("meta[@name=\"summary\"]");

                if (this.PNode2 != null)
                {
                    this._Summary = this.PNode2.Attributes["content"].Value;
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }
        }
        #endregion

        #region 操作ContentLibrary中的Item
        /// <summary>
        /// 获到ContentLibrary的Xml文档的Item列表
        /// </summary>
        public List<ItemDataInfo> GetItemDataList()
        {
            // A new list is returned on every call. It is empty when the document is not loaded,
            // when manifest is missing, or when manifest has no children. LastError tells these
            // cases apart, though the last two share one message.
            List<ItemDataInfo> Result = new List<ItemDataInfo>();

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("manifest");

                if (this.PNode1 != null && this.PNode1.HasChildNodes)
                {
                    ItemDataInfo TempItemData = null;

                    // Every child of manifest is read as an item, and the list keeps document
                    // order. All nine attributes must be present, because a missing one makes
                    // Attributes[...] return null and reading Value then throws.
                    foreach (XmlNode ItemNode in this.PNode1.ChildNodes)
                    {
                        TempItemData = new ItemDataInfo();

                        TempItemData.DataID = ItemNode.Attributes["id"].Value;
                        TempItemData.DataName = ItemNode.Attributes["name"].Value;
                        // Enum.Parse matches the stored text against DataType member names
                        // case-sensitively. It throws for text that is neither a member name nor a
                        // number, so the type attribute must hold what DataType.ToString wrote.
                        TempItemData.DataType = (DataType)Enum.Parse(typeof(DataType), ItemNode.Attributes["type"].Value);
                        TempItemData.Author = ItemNode.Attributes["author"].Value;
                        TempItemData.CreatedTime = ItemNode.Attributes["createtime"].Value;
                        TempItemData.LastModifyTime = ItemNode.Attributes["lastmodifytime"].Value;
                        TempItemData.OfficeIntVer = ItemNode.Attributes["officeintver"].Value;
                        TempItemData.OfficeExtVer = ItemNode.Attributes["officeextver"].Value;
                        TempItemData.DataPath = ItemNode.Attributes["href"].Value;

                        // InnerText here is the item's own text, which AddedItem writes as plain
                        // text rather than CDATA.
                        TempItemData.Summary = ItemNode.InnerText;

                        Result.Add(TempItemData);
                    }
                }
                else
                {
                    this._LastError = "查无此节点或无ItemData";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 增加ContentLibrary的Xml文档Item
        /// </summary>
        public bool AddedItem(ref ItemDataInfo AddedItem)
        {
            // AddedItem is taken by ref only so that its DataID can be set to the generated id;
            // the other fields are copied as given. If there is no manifest element, the method
            // returns false without setting LastError.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("manifest");

                if (this.PNode1 != null)
                {
                    XmlAttribute TempNodeAttribute = null;

                    //生成ID
                    int TempID = 1;
                    // The new id is one more than the id of the last item in document order, not
                    // one more than the largest id. For example, with items 1, 2 and 5 in that
                    // order the new id is 6. With an empty manifest it is 1. The last id must
                    // parse as Int32, or Convert throws.
                    if (this.PNode1.HasChildNodes)
                    {
                        this.PNode2 = this.PNode1.LastChild;

                        // Because the id comes from the last child, deleting the last item lets
                        // its id be given out again. With items 1, 2 and 3, deleting 3 makes the
                        // next new item 3.
                        TempID = (Convert.ToInt32(this.PNode2.Attributes["id"].Value)) + 1;
                    }

                    // The element is made with no namespace, which matches the unqualified names
                    // that every XPath lookup in this class uses.
                    this.PNode2 = this.ContentXmlDoc.CreateNode(XmlNodeType.Element, "item", null);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("id");
                    // The chained assignment puts the same id string in both the XML attribute and
                    // AddedItem.DataID.
                    TempNodeAttribute.Value = AddedItem.DataID = TempID.ToString();
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("name");
                    TempNodeAttribute.Value = AddedItem.DataName;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("type");
                    // DataType is stored by its member name, which is the form the readers turn
                    // back into the enum with Enum.Parse.
                    TempNodeAttribute.Value = AddedItem.DataType.ToString();
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("author");
                    TempNodeAttribute.Value = AddedItem.Author;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("createtime");
                    TempNodeAttribute.Value = AddedItem.CreatedTime;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("lastmodifytime");
                    TempNodeAttribute.Value = AddedItem.LastModifyTime;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("officeintver");
                    TempNodeAttribute.Value = AddedItem.OfficeIntVer;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("officeextver");
                    TempNodeAttribute.Value = AddedItem.OfficeExtVer;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("href");
                    TempNodeAttribute.Value = AddedItem.DataPath;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    // InnerText escapes characters such as < and &, so the summary is stored as
                    // literal text and comes back unchanged through InnerText.
                    this.PNode2.InnerText = AddedItem.Summary;

                    // Appending at the end makes this item the manifest's LastChild, which the
                    // next call uses to pick its id.
                    this.PNode1.AppendChild(this.PNode2);

                    // The document is saved before returning true, so a successful return means
                    // the item is also on disk.
                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 删除ContentLibrary的Xml文档Item
        /// </summary>
        public bool DeleteItem(string ItemID)
        {
            // Only the manifest entry is removed. Spine itemref elements whose idref names this id
            // stay in place, and LoadXmlToTree reports 查无此节点 when it reaches one.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                // ItemID is pasted into the XPath between double quotes, so an id containing a
                // double quote breaks the expression.
                this.PNode1 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + ItemID + "\"]");

                if (this.PNode1 != null)
                {
                    this.PNode1.ParentNode.RemoveChild(this.PNode1);
                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
                else
                {
                    this._LastError = "查无此节点";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 编辑ContentLibrary的Xml文档Item
        /// </summary>
        public bool UpdateItem(ItemDataInfo UpdateItem)
        {
            // The item is found by UpdateItem.DataID. A null field leaves the stored attribute
            // unchanged, but DataType, being a value type, is always written. CreatedTime is never
            // changed here, and each attribute written must already exist on the element, or the
            // assignment throws.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + UpdateItem.DataID + "\"]");

                if (this.PNode1 != null)
                {
                    if (UpdateItem.DataName != null)
                    {
                        this.PNode1.Attributes["name"].Value = UpdateItem.DataName;
                    }

                    this.PNode1.Attributes["type"].Value = UpdateItem.DataType.ToString();

                    if (UpdateItem.Author != null)
                    {
                        this.PNode1.Attributes["author"].Value = UpdateItem.Author;
                    }

                    if (UpdateItem.LastModifyTime != null)
                    {
                        this.PNode1.Attributes["lastmodifytime"].Value = UpdateItem.LastModifyTime;
                    }

                    if (UpdateItem.OfficeIntVer != null)
                    {
                        this.PNode1.Attributes["officeintver"].Value = UpdateItem.OfficeIntVer;
                    }

                    if (UpdateItem.OfficeExtVer != null)
                    {
                        this.PNode1.Attributes["officeextver"].Value = UpdateItem.OfficeExtVer;
                    }

                    if (UpdateItem.DataPath != null)
                    {
                        this.PNode1.Attributes["href"].Value = UpdateItem.DataPath;
                    }

                    if (UpdateItem.Summary != null)
                    {
                        // Setting InnerText replaces the item's whole content with plain text.
                        this.PNode1.InnerText = UpdateItem.Summary;
                    }

                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
                else
                {
                    this._LastError = "查无此节点";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }
        #endregion

        #region 操作ContentLibrary中的Category
        /// <summary>
        /// 获到ContentLibrary的Xml文档的Category列表
        /// </summary>
        public List<CategoryInfo> GetCategoryList()
        {
            // Works like GetItemDataList over the categories element, whose children are also
            // named item. InnerText returns the CDATA summary that AddedCategory writes.
            List<CategoryInfo> Result = new List<CategoryInfo>();

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("categories");

                if (this.PNode1 != null && this.PNode1.HasChildNodes)
                {
                    CategoryInfo TempCategoryData = null;

                    foreach (XmlNode CateGoryNode in this.PNode1.ChildNodes)
                    {
                        TempCategoryData = new CategoryInfo();

                        TempCategoryData.CategoryID = CateGoryNode.Attributes["id"].Value;
                        TempCategoryData.CategoryName = CateGoryNode.Attributes["name"].Value;
                        TempCategoryData.CreatedTime = CateGoryNode.Attributes["createtime"].Value;
                        TempCategoryData.LastModifyTime = CateGoryNode.Attributes["lastmodifytime"].Value;

                        TempCategoryData.Summary = CateGoryNode.InnerText;

                        Result.Add(TempCategoryData);
                    }
                }
                else
                {
                    this._LastError = "查无此节点或无Category";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 增加ContentLibrary的Xml文档Category
        /// </summary>
        public bool AddedCategory(ref CategoryInfo AddedCategory)
        {
            // Category ids use their own sequence in categories, with the same last-child-plus-one
            // rule as AddedItem, so a category and an item can share an id number. Spine entries
            // tell them apart by catref versus itemref. With no categories element, the method
            // returns false and leaves LastError unchanged.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("categories");

                if (this.PNode1 != null)
                {
                    XmlAttribute TempNodeAttribute = null;

                    //生成ID
                    int TempID = 1;
                    if (this.PNode1.HasChildNodes)
                    {
                        this.PNode2 = this.PNode1.LastChild;

                        // The last category's id must parse as Int32, or Convert throws before
                        // anything is added.
                        TempID = (Convert.ToInt32(this.PNode2.Attributes["id"].Value)) + 1;
                    }

                    // Category elements are also named item, so lookups tell them apart only by
                    // their categories parent.
                    this.PNode2 = this.ContentXmlDoc.CreateNode(XmlNodeType.Element, "item", null);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("id");
                    TempNodeAttribute.Value = AddedCategory.CategoryID = TempID.ToString();
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("name");
                    TempNodeAttribute.Value = AddedCategory.CategoryName;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("createtime");
                    TempNodeAttribute.Value = AddedCategory.CreatedTime;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("lastmodifytime");
                    TempNodeAttribute.Value = AddedCategory.LastModifyTime;
                    this.PNode2.Attributes.Append(TempNodeAttribute);

                    // The category summary is wrapped in a CDATA section, unlike an item summary,
                    // which is plain text. Readers take it back through InnerText.
                    this.PNode2.InnerXml = "<![CDATA[" + AddedCategory.Summary + "]]>";

                    this.PNode1.AppendChild(this.PNode2);

                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 删除ContentLibrary的Xml文档Category
        /// </summary>
        public bool DeleteCategory(string CategoryID)
        {
            // Only the category entry is removed. catref elements in the spine that refer to it
            // remain, together with any references nested under them.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + CategoryID + "\"]");

                if (this.PNode1 != null)
                {
                    this.PNode1.ParentNode.RemoveChild(this.PNode1);
                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
                else
                {
                    this._LastError = "查无此节点";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 编辑ContentLibrary的Xml文档Category
        /// </summary>
        public bool UpdateCategory(CategoryInfo UpdateCategory)
        {
            // The category is found by CategoryID. A null name, modify time or summary leaves that
            // part as stored, and CreatedTime is never changed here.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + UpdateCategory.CategoryID + "\"]");

                if (this.PNode1 != null)
                {
                    if (UpdateCategory.CategoryName != null)
                    {
                        this.PNode1.Attributes["name"].Value = UpdateCategory.CategoryName;
                    }

                    if (UpdateCategory.LastModifyTime != null)
                    {
                        this.PNode1.Attributes["lastmodifytime"].Value = UpdateCategory.LastModifyTime;
                    }

                    if (UpdateCategory.Summary != null)
                    {
                        // Replacing InnerXml drops whatever the element held before and leaves a
                        // single CDATA section.
                        this.PNode1.InnerXml = "<![CDATA[" + UpdateCategory.Summary + "]]>";
                    }

                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
                else
                {
                    this._LastError = "查无此节点";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }
        #endregion

        #region Xml转移到TreeView
        /// <summary>
        /// 从Xml联系表中Category和Item信息到加入到TreeView中
        /// </summary>
        public bool LoadXmlToTree(ref TreeNode RootTreeNode)
        {
            // Each top-level spine reference is resolved against categories or manifest and added
            // to RootTreeNode in spine order; nested references are added through
            // LoadXmlChildNode. Nothing is cleared first, so calling it twice on the same root
            // adds every node again. A top-level reference whose target is missing ends the walk
            // with false and keeps the nodes already added.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("spine");

                if (this.PNode1 != null)
                {
                    // An empty spine still counts as success and adds nothing.
                    if (this.PNode1.HasChildNodes)
                    {
                        PRTreenode TempPRTNode = null;

                        CategoryInfo TempCategoryData = null;
                        ItemDataInfo TempItemData = null;

                        // Any child not named catref is handled as an item reference, and every
                        // child must carry an idref attribute.
                        foreach (XmlNode RelationNode in this.PNode1.ChildNodes)
                        {
                            //分类
                            if (RelationNode.Name == "catref")
                            {
                                //Xml表中的id
                                this.PNode2 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + RelationNode.Attributes["idref"].Value + "\"]");

                                if (this.PNode2 != null)
                                {
                                    TempCategoryData = new CategoryInfo();

                                    TempCategoryData.CategoryID = this.PNode2.Attributes["id"].Value;
                                    TempCategoryData.CategoryName = this.PNode2.Attributes["name"].Value;
                                    TempCategoryData.CreatedTime = this.PNode2.Attributes["createtime"].Value;
                                    TempCategoryData.LastModifyTime = this.PNode2.Attributes["lastmodifytime"].Value;

                                    TempCategoryData.Summary = this.PNode2.InnerText;

                                    // Category summaries are not passed in here. LoadXmlChildNode
                                    // fills the summary from the catref's CDATA child.
                                    TempPRTNode = new PRTreenode(PRNodeType.Category, TempCategoryData.CategoryName, RelationNode.Name + "[@idref=\"" + RelationNode.Attributes["idref"].Value + "\"]", null, TempCategoryData);

                                    if (RelationNode.HasChildNodes)
                                    {
                                        // The result of the recursive load is not used. A missing
                                        // target deeper down only stops filling this category, and
                                        // the loop goes on with the next top-level entry.
                                        this.LoadXmlChildNode(ref TempPRTNode, RelationNode);
                                    }
                                }
                                else
                                {
                                    this._LastError = "查无此节点";
                                    return Result;
                                }
                            }
                            //资料
                            else
                            {
                                //Xml表中对应的ID
                                this.PNode2 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + RelationNode.Attributes["idref"].Value + "\"]");

                                if (this.PNode2 != null)
                                {
                                    TempItemData = new ItemDataInfo();

                                    TempItemData.DataID = this.PNode2.Attributes["id"].Value;
                                    TempItemData.DataName = this.PNode2.Attributes["name"].Value;
                                    TempItemData.DataType = (DataType)Enum.Parse(typeof(DataType), this.PNode2.Attributes["type"].Value);
                                    TempItemData.Author = this.PNode2.Attributes["author"].Value;
                                    TempItemData.CreatedTime = this.PNode2.Attributes["createtime"].Value;
                                    TempItemData.LastModifyTime = this.PNode2.Attributes["lastmodifytime"].Value;
                                    TempItemData.OfficeIntVer = this.PNode2.Attributes["officeintver"].Value;
                                    TempItemData.OfficeExtVer = this.PNode2.Attributes["officeextver"].Value;
                                    TempItemData.DataPath = this.PNode2.Attributes["href"].Value;

                                    TempItemData.Summary = this.PNode2.InnerText;

                                    // An itemref's InnerText is its own summary text stored in the
                                    // spine, which is separate from the manifest item's summary
                                    // kept in Tag.
                                    TempPRTNode = new PRTreenode(PRNodeType.Data, TempItemData.DataName, RelationNode.Name + "[@idref=\"" + RelationNode.Attributes["idref"].Value + "\"]", RelationNode.InnerText, TempItemData);
                                }
                                else
                                {
                                    this._LastError = "查无此节点";
                                    return Result;
                                }
                            }

                            // Runs only on the paths that built TempPRTNode. Both failure branches
                            // return before reaching it.
                            RootTreeNode.Nodes.Add(TempPRTNode);
                        }
                    }

                    Result = true;
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 加载子节点及各分支的子节点(递归)
        /// </summary>
        private bool LoadXmlChildNode(ref PRTreenode ParentNode, XmlNode ParentXmlNode)
        {
            // Adds one tree node for each catref or itemref under ParentXmlNode, in order, and
            // recurses into catrefs. Paths are built by appending to the parent's XPathString, so
            // category 2 holding item 7 gives catref[@idref="2"]/itemref[@idref="7"]. It stops at
            // the first reference whose target is missing and keeps the children already added.
            bool Result = false;

            if (ParentXmlNode != null && ParentXmlNode.HasChildNodes)
            {
                PRTreenode TempChildPRTNode = null;

                CategoryInfo TempCategoryData = null;
                ItemDataInfo TempItemData = null;

                foreach (XmlNode TempChildNode in ParentXmlNode.ChildNodes)
                {
                    // A CDATA child holds the summary of the reference that contains it and does
                    // not become a tree node. If there were several, the last one read would win.
                    if (TempChildNode.NodeType == XmlNodeType.CDATA)
                    {
                        ParentNode.Summary = TempChildNode.InnerText;
                    }
                    else
                    {
                        //分类
                        if (TempChildNode.Name == "catref")
                        {
                            //Xml表中的id
                            this.PNode2 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + TempChildNode.Attributes["idref"].Value + "\"]");

                            if (this.PNode2 != null)
                            {
                                TempCategoryData = new CategoryInfo();

                                TempCategoryData.CategoryID = this.PNode2.Attributes["id"].Value;
                                TempCategoryData.CategoryName = this.PNode2.Attributes["name"].Value;
                                TempCategoryData.CreatedTime = this.PNode2.Attributes["createtime"].Value;
                                TempCategoryData.LastModifyTime = this.PNode2.Attributes["lastmodifytime"].Value;

                                TempCategoryData.Summary = this.PNode2.InnerText;

                                TempChildPRTNode = new PRTreenode(PRNodeType.Category, TempCategoryData.CategoryName, ParentNode.XPathString + "/" + TempChildNode.Name + "[@idref=\"" + TempChildNode.Attributes["idref"].Value + "\"]", null, TempCategoryData);

                                if (TempChildNode.HasChildNodes)
                                {
                                    // The child's own subtree is filled before the child is
                                    // attached to ParentNode below.
                                    this.LoadXmlChildNode(ref TempChildPRTNode, TempChildNode);
                                }
                            }
                            else
                            {
                                this._LastError = "查无此节点";
                                return Result;
                            }
                        }
                        //资料
                        else
                        {
                            //Xml表中对应的ID
                            this.PNode2 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + TempChildNode.Attributes["idref"].Value + "\"]");

                            if (this.PNode2 != null)
                            {
                                TempItemData = new ItemDataInfo();

                                TempItemData.DataID = this.PNode2.Attributes["id"].Value;
                                TempItemData.DataName = this.PNode2.Attributes["name"].Value;
                                TempItemData.DataType = (DataType)Enum.Parse(typeof(DataType), this.PNode2.Attributes["type"].Value);
                                TempItemData.Author = this.PNode2.Attributes["author"].Value;
                                TempItemData.CreatedTime = this.PNode2.Attributes["createtime"].Value;
                                TempItemData.LastModifyTime = this.PNode2.Attributes["lastmodifytime"].Value;
                                TempItemData.OfficeIntVer = this.PNode2.Attributes["officeintver"].Value;
                                TempItemData.OfficeExtVer = this.PNode2.Attributes["officeextver"].Value;
                                TempItemData.DataPath = this.PNode2.Attributes["href"].Value;

                                TempItemData.Summary = this.PNode2.InnerText;

                                // For an item, the summary passed in is the itemref's own
                                // InnerText, which is its CDATA text, while the manifest data goes
                                // into the item object.
                                TempChildPRTNode = new PRTreenode(PRNodeType.Data, TempItemData.DataName, ParentNode.XPathString + "/" + TempChildNode.Name + "[@idref=\"" + TempChildNode.Attributes["idref"].Value + "\"]", TempChildNode.InnerText, TempItemData);
                            }
                            else
                            {
                                this._LastError = "查无此节点";
                                return Result;
                            }
                        }

                        ParentNode.Nodes.Add(TempChildPRTNode);
                    }
                }
            }

            return Result;
        }
        #endregion

        #region 读取ContentLibrary中的Item

        /// <summary>
        /// 从Xml中找出符合查找的项
        /// </summary>
        /// <param name="IDKey">查找的键值(ID号)</param>
        /// <param name="NameKey">查找的键值(资料名字)</param>
        /// <param name="HitIDPath">命中的路径(对应ID)</param>
        /// <param name="HitNamePath">命中的路径(对应名字)</param>
        /// <returns></returns>
        public bool FindItem(string IDKey, string NameKey, ref string HitIDPath, ref string HitNamePath)
        {
            // Returns false without setting LastError when the document is not loaded or the spine
            // is missing or empty. HitIDPath and HitNamePath are written only on a hit, so check
            // the result before reading them. For a hit on item 9 inside category 2, HitIDPath
            // becomes \2\9, and HitNamePath joins the category and item names the same way.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("spine");

                if (this.PNode1 != null)
                {
                    if (this.PNode1.HasChildNodes)
                    {
                        Result = FindChildItem(this.PNode1, IDKey, NameKey, "", "", ref HitIDPath, ref HitNamePath);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// 查找关系表中是否存在此资料(ID和文件名字必须都符合存在才为真)(加同名类型查找)(递归)
        /// </summary>
        /// <param name="ParentXmlNode">起点</param>
        /// <param name="IDKey">查找的键值(ID号)</param>
        /// <param name="NameKey">查找的键值(资料名字)</param>
        /// <param name="IDPath">命中的路径(对应ID)</param>
        /// <param name="NamePath">命中的路径(对应名字)</param>
        /// <param name="HitIDPath">命中的路径(对应ID)</param>
        /// <param name="HitNamePath">命中的路径(对应名字)</param>
        /// <returns></returns>
        public bool FindChildItem(XmlNode ParentXmlNode, string IDKey, string NameKey, string IDPath, string NamePath, ref string HitIDPath, ref string HitNamePath)
        {
            // A level is a hit when it directly holds an itemref for IDKey and also another
            // itemref whose manifest item is named exactly NameKey; that other item is reported.
            // Categories with children are searched depth first in spine order, and the first hit
            // stops every level. IDPath and NamePath carry the chain of category ids and names
            // from the spine down, each step prefixed with a backslash.
            bool Result = false;

            bool IsKeyIDOver = false;

            if (ParentXmlNode != null && ParentXmlNode.HasChildNodes)
            {
                //确认本文件中是否有键值
                this.PNode2 = ParentXmlNode.SelectSingleNode("itemref[@idref=\"" + IDKey + "\"]");

                if (this.PNode2 != null)
                {
                    IsKeyIDOver = true;
                }

                foreach (XmlNode TempChildNode in ParentXmlNode.ChildNodes)
                {
                    if (TempChildNode.NodeType == XmlNodeType.CDATA)
                    {
                        continue;
                    }

                    //分类
                    if (TempChildNode.Name == "catref")
                    {
                        // A catref with no children is skipped, because it cannot hold either the
                        // key or a match.
                        if (TempChildNode.HasChildNodes)
                        {
                            //Xml表中的id
                            this.PNode2 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + TempChildNode.Attributes["idref"].Value + "\"]");

                            // A catref whose category is missing from categories is skipped, and
                            // the search goes on with the next sibling.
                            if (this.PNode2 != null)
                            {
                                // PNode2 is overwritten by the recursive call, so it must not be
                                // read after this line in this loop pass.
                                Result = this.FindChildItem(TempChildNode, IDKey, NameKey, IDPath + "\\" + this.PNode2.Attributes["id"].Value, NamePath + "\\" + this.PNode2.Attributes["name"].Value, ref HitIDPath, ref HitNamePath);

                                //命中
                                if (Result)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    //资料
                    else
                    {
                        // The entry for IDKey itself is skipped, so an item never matches its own
                        // reference. For example, with itemrefs 4 and 7 at one level, IDKey 4, and
                        // item 7 named NameKey, the hit is item 7.
                        if (IsKeyIDOver && TempChildNode.Attributes["idref"].Value != IDKey)
                        {
                            //Xml表中对应的ID
                            this.PNode2 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + TempChildNode.Attributes["idref"].Value + "\"]");

                            if (this.PNode2 != null)
                            {
                                // The name comparison uses ==, which is ordinal and
                                // case-sensitive.
                                if (this.PNode2.Attributes["name"].Value == NameKey)
                                {
                                    HitIDPath = IDPath + "\\" + this.PNode2.Attributes["id"].Value;
                                    HitNamePath = NamePath + "\\" + this.PNode2.Attributes["name"].Value;

                                    Result = true;

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return Result;
        }
        #endregion

        #region 操作ContentLibrary中Spine的项
        /// <summary>
        /// 增加ContentLibrary的Xml文档Spine的项
        /// </summary>
        /// <param name="NodeType">节点类型</param>
        /// <param name="RefID">参考ID</param>
        /// <param name="XPathStr">父节点的XPath</param>
        /// <param name="Summary">概要</param>
        public PRTreenode AddedSpineItem(PRNodeType NodeType, string RefID, string XPathStr, string Summary)
        {
            // Appends a new catref or itemref for RefID under the spine element found by XPathStr,
            // or under the spine itself when XPathStr is empty. XPathStr is a path relative to the
            // spine, in the form held in a tree node's XPathString. On success it saves and
            // returns a tree node for the caller to add; on every failure it returns null and sets
            // LastError.
            PRTreenode Result = null;

            if (this._IsXmlLoad)
            {
                if (XPathStr != "")
                {
                    // XPathStr is appended after spine/, so it must be a relative path such as
                    // catref[@idref="2"], and the first matching element is used.
                    this.PNode1 = this.PackageNode.SelectSingleNode("spine/" + XPathStr);
                }
                else
                {
                    this.PNode1 = this.PackageNode.SelectSingleNode("spine");
                }

                if (this.PNode1 != null)
                {
                    XmlAttribute TempNodeAttribute = null;

                    CategoryInfo TempCategoryData = null;
                    ItemDataInfo TempItemData = null;

                    //父节点路径前缀
                    string TempParentPath = (XPathStr != "" && XPathStr != null) ? XPathStr + "/" : "";

                    //分类节点
                    if (NodeType == PRNodeType.Category)
                    {
                        this.PNode2 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + RefID + "\"]");

                        if (this.PNode2 != null)
                        {
                            TempCategoryData = new CategoryInfo();

                            TempCategoryData.CategoryID = this.PNode2.Attributes["id"].Value;
                            TempCategoryData.CategoryName = this.PNode2.Attributes["name"].Value;
                            TempCategoryData.CreatedTime = this.PNode2.Attributes["createtime"].Value;
                            TempCategoryData.LastModifyTime = this.PNode2.Attributes["lastmodifytime"].Value;

                            // The category summary given to the tree node is the spine summary
                            // passed in, not the category's own summary.
                            Result = new PRTreenode(PRNodeType.Category, TempCategoryData.CategoryName, TempParentPath + "catref[@idref=\"" + RefID + "\"]", Summary, TempCategoryData);

                            this.PNode2 = this.ContentXmlDoc.CreateNode(XmlNodeType.Element, "catref", null);

                            // Only idref is stored in the spine. The name and other data are
                            // looked up again in categories each time the spine is read.
                            TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("idref");
                            TempNodeAttribute.Value = RefID;
                            this.PNode2.Attributes.Append(TempNodeAttribute);

                            // Summary is stored as the CDATA content of the spine element, which
                            // is where LoadXmlChildNode reads it back.
                            this.PNode2.InnerXml = "<![CDATA[" + Summary + "]]>";

                            this.PNode1.AppendChild(this.PNode2);

                            this.ContentXmlDoc.Save(this._XmlPath);
                        }
                        else
                        {
                            this._LastError = "查无此节点";
                        }
                    }
                    else
                    {
                        // Every NodeType other than Category is handled as an item reference.
                        this.PNode2 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + RefID + "\"]");

                        if (this.PNode2 != null)
                        {
                            TempItemData = new ItemDataInfo();

                            TempItemData.DataID = this.PNode2.Attributes["id"].Value;
                            TempItemData.DataName = this.PNode2.Attributes["name"].Value;
                            TempItemData.DataType = (DataType)Enum.Parse(typeof(DataType), this.PNode2.Attributes["type"].Value);
                            TempItemData.Author = this.PNode2.Attributes["author"].Value;
                            TempItemData.CreatedTime = this.PNode2.Attributes["createtime"].Value;
                            TempItemData.LastModifyTime = this.PNode2.Attributes["lastmodifytime"].Value;
                            TempItemData.OfficeIntVer = this.PNode2.Attributes["officeintver"].Value;
                            TempItemData.OfficeExtVer = this.PNode2.Attributes["officeextver"].Value;
                            TempItemData.DataPath = this.PNode2.Attributes["href"].Value;

                            TempItemData.Summary = this.PNode2.InnerText;

                            Result = new PRTreenode(PRNodeType.Data, TempItemData.DataName, TempParentPath + "itemref[@idref=\"" + RefID + "\"]", Summary, TempItemData);

                            this.PNode2 = this.ContentXmlDoc.CreateNode(XmlNodeType.Element, "itemref", null);

                            TempNodeAttribute = this.ContentXmlDoc.CreateAttribute("idref");
                            TempNodeAttribute.Value = RefID;
                            this.PNode2.Attributes.Append(TempNodeAttribute);

                            this.PNode2.InnerXml = "<![CDATA[" + Summary + "]]>";

                            this.PNode1.AppendChild(this.PNode2);

                            this.ContentXmlDoc.Save(this._XmlPath);
                        }
                        else
                        {
                            this._LastError = "查无此节点";
                        }
                    }
                }
                else
                {
                    this._LastError = "查无此节点";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 删除ContentLibrary的Xml文档Spine的项
        /// </summary>
        /// <param name="XPathStr">项的XPath路径</param>
        public bool DeleteSpineItem(string XPathStr)
        {
            // Removes the spine element at XPathStr, a path relative to the spine, together with
            // everything nested under it, and then saves. It changes no tree node, so the caller
            // removes the matching node itself.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("spine/" + XPathStr);

                if (this.PNode1 != null)
                {
                    this.PNode1.ParentNode.RemoveChild(this.PNode1);
                    this.ContentXmlDoc.Save(this._XmlPath);

                    Result = true;
                }
                else
                {
                    this._LastError = "查无此节点";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        /// <summary>
        /// 编辑ContentLibrary的Xml文档Spine的项
        /// </summary>
        /// <param name="RefID">参考ID</param>
        /// <param name="Summary">概要</param>
        /// <param name="UpdatePRNone">按照路径找到XML中对应的节点信息</param>
        public bool UpdateSpineItem(string RefID, string Summary, ref PRTreenode UpdatePRNone)
        {
            // Points an existing spine element at a different category or item and refreshes the
            // tree node to match. UpdatePRNone's own NodeType decides which list RefID is looked
            // up in, so a reference keeps its kind. The new target is looked up first, then the
            // spine element at UpdatePRNone.XPathString.
            bool Result = false;

            if (this._IsXmlLoad)
            {
                CategoryInfo TempCategoryData = null;
                ItemDataInfo TempItemData = null;

                if (UpdatePRNone.NodeType == PRNodeType.Category)
                {
                    //分类节点
                    this.PNode1 = this.PackageNode.SelectSingleNode("categories/item[@id=\"" + RefID + "\"]");

                    if (this.PNode1 != null)
                    {
                        TempCategoryData = new CategoryInfo();

                        TempCategoryData.CategoryID = this.PNode1.Attributes["id"].Value;
                        TempCategoryData.CategoryName = this.PNode1.Attributes["name"].Value;
                        TempCategoryData.CreatedTime = this.PNode1.Attributes["createtime"].Value;
                        TempCategoryData.LastModifyTime = this.PNode1.Attributes["lastmodifytime"].Value;

                        TempCategoryData.Summary = this.PNode1.InnerText;

                        //spine节点
                        this.PNode1 = this.PackageNode.SelectSingleNode("spine/" + UpdatePRNone.XPathString);

                        // The spine element is found by the tree node's current path, before that
                        // path is rewritten below.
                        if (this.PNode1 != null)
                        {
                            // Only idref changes. The element name stays catref or itemref, and
                            // any nested references remain under it.
                            this.PNode1.Attributes["idref"].Value = RefID;

                            if (Summary != null)
                            {
                                XmlNode TempCDataNode = null;

                                // Only the first CDATA child is updated, so nested catref and
                                // itemref children keep their place. A new CDATA section goes
                                // first, where LoadXmlChildNode reads it like any other CDATA
                                // child.
                                foreach (XmlNode TempChild in this.PNode1.ChildNodes)
                                {
                                    if (TempChild.NodeType == XmlNodeType.CDATA)
                                    {
                                        TempCDataNode = TempChild;
                                        break;
                                    }
                                }

                                if (TempCDataNode != null)
                                {
                                    TempCDataNode.Value = Summary;
                                }
                                else
                                {
                                    this.PNode1.PrependChild(this.ContentXmlDoc.CreateCDataSection(Summary));
                                }
                            }

                            // Save happens only after both lookups succeeded, so a failed lookup
                            // changes neither the file nor the tree node.
                            this.ContentXmlDoc.Save(this._XmlPath);

                            //修改TreeView的节点的值
                            UpdatePRNone.NodeType = PRNodeType.Category;

                            UpdatePRNone.Text = TempCategoryData.CategoryName;

                            // This keeps everything up to the last '/' and replaces the final
                            // step. With catref[@idref="2"]/catref[@idref="5"] and RefID 8, the
                            // result is catref[@idref="2"]/catref[@idref="8"]. For a top-level
                            // path, LastIndexOf returns -1, so the whole string is replaced. Any
                            // '/' inside an earlier predicate would shift the cut.
                            UpdatePRNone.XPathString = UpdatePRNone.XPathString.Substring(0, UpdatePRNone.XPathString.LastIndexOf("/") + 1) + "catref[@idref=\"" + RefID + "\"]";

                            if (Summary != null)
                            {
                                UpdatePRNone.Summary = Summary;
                            }

                            // Tag gets a new CategoryInfo read from the file, so code holding the
                            // old Tag object does not see the change.
                            UpdatePRNone.Tag = TempCategoryData;

                            Result = true;
                        }
                        else
                        {
                            this._LastError = "查无此节点";
                        }
                    }
                    else
                    {
                        this._LastError = "查无此节点";
                    }
                }
                else
                {
                    //资料
                    this.PNode1 = this.PackageNode.SelectSingleNode("manifest/item[@id=\"" + RefID + "\"]");

                    if (this.PNode1 != null)
                    {
                        TempItemData = new ItemDataInfo();

                        TempItemData.DataID = this.PNode1.Attributes["id"].Value;
                        TempItemData.DataName = this.PNode1.Attributes["name"].Value;
                        TempItemData.DataType = (DataType)Enum.Parse(typeof(DataType), this.PNode1.Attributes["type"].Value);
                        TempItemData.Author = this.PNode1.Attributes["author"].Value;
                        TempItemData.CreatedTime = this.PNode1.Attributes["createtime"].Value;
                        TempItemData.LastModifyTime = this.PNode1.Attributes["lastmodifytime"].Value;
                        TempItemData.OfficeIntVer = this.PNode1.Attributes["officeintver"].Value;
                        TempItemData.OfficeExtVer = this.PNode1.Attributes["officeextver"].Value;
                        TempItemData.DataPath = this.PNode1.Attributes["href"].Value;

                        TempItemData.Summary = this.PNode1.InnerText;

                        this.PNode1 = this.PackageNode.SelectSingleNode("spine/" + UpdatePRNone.XPathString);

                        if (this.PNode1 != null)
                        {
                            this.PNode1.Attributes["idref"].Value = RefID;

                            if (Summary != null)
                            {
                                // Unlike the category branch, this replaces the whole content of
                                // the itemref with one CDATA section, so anything else nested
                                // inside it is dropped.
                                this.PNode1.InnerXml = "<![CDATA[" + Summary + "]]>";
                            }

                            this.ContentXmlDoc.Save(this._XmlPath);

                            //修改TreeView的节点的值
                            UpdatePRNone.NodeType = PRNodeType.Data;

                            UpdatePRNone.Text = TempItemData.DataName;

                            // This uses the same last-step replacement as the category branch and
                            // ends the path with itemref[@idref=...] for the new RefID.
                            UpdatePRNone.XPathString = UpdatePRNone.XPathString.Substring(0, UpdatePRNone.XPathString.LastIndexOf("/") + 1) + "itemref[@idref=\"" + RefID + "\"]";

                            if (Summary != null)
                            {
                                UpdatePRNone.Summary = Summary;
                            }

                            UpdatePRNone.Tag = TempItemData;

                            Result = true;
                        }
                        else
                        {
                            this._LastError = "查无此节点";
                        }
                    }
                    else
                    {
                        this._LastError = "查无此节点";
                    }
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            return Result;
        }

        #endregion

        #region 执行搜索
        /// <summary>
        /// 搜索开始前执行的事件
        /// </summary>
        public event SearchRunEndDlg SearchStartEvent;

        /// <summary>
        /// 搜到目标时执行的事件
        /// </summary>
        public event HitTaget HitTagetEvent;

        /// <summary>
        /// 搜索结束后执行的事件
        /// </summary>
        public event SearchRunEndDlg SearchEndEvent;

        /// <summary>
        /// 执行搜索
        /// </summary>
        /// <param name="ismatchcase">匹配大小写</param>
        /// <param name="ismatchwholeword">匹配整个单词</param>
        /// <param name="ismatchitemname">匹配资料名字</param>
        /// <param name="keyword">关键词</param>
        public void RunSearch(bool ismatchcase, bool ismatchwholeword, bool ismatchitemname, string keyword)
        {
            // Starts a new background thread on each call and returns at once, so results arrive
            // only through the events. Those are raised on the search thread or a pool thread, not
            // on the caller's, so Windows Forms handlers must marshal to the UI thread before
            // touching controls. A second call while a search is running replaces SearchThread and
            // the shared settings.
            this.GoonSearch = true;

            this.IsMatchCase = ismatchcase;
            this.IsMatchWholeWord = ismatchwholeword;
            this.IsMatchItemName = ismatchitemname;
            this.KeyWord = keyword;

            this.SearchThread = new Thread(new ThreadStart(this.StartSearch));
            // As a background thread, it does not keep the process alive when the application
            // exits mid-search.
            this.SearchThread.IsBackground = true;
            this.SearchThread.Start();
        }

        /// <summary>
        /// 停止搜索
        /// </summary>
        public void StopSearch()
        {
            // The flag is cleared first, so that the loop in StartSearch stops taking new items.
            this.GoonSearch = false;

            //停止搜索
            if (this.SearchThread != null)
            {
                // Abort raises ThreadAbortException in the search thread. StartSearch has no
                // handler for it, so SearchEndEvent is not raised for a search stopped this way. A
                // Search call already running on a pool thread is not aborted and can still raise
                // HitTagetEvent after this returns.
                this.SearchThread.Abort();
                this.SearchThread = null;
            }
        }

        /// <summary>
        /// 执行搜索
        /// </summary>
        private void StartSearch()
        {
            //消息
            SchRunEndDlgMessEventArg SchRunEndEA = null;

            // A new delegate for each run lets BeginInvoke hand each item to Search on a pool
            // thread.
            this.SearchDlg = new SearchDelegate(this.Search);

            //搜索总数
            int AllCount = 0;

            //已搜索总数
            int SearchedCount = 0;

            if (this._IsXmlLoad)
            {
                this.PNode1 = this.PackageNode.SelectSingleNode("manifest");

                // The start event receives the full item count before any item is checked, so a
                // receiver can use it as a progress total.
                AllCount = this.PNode1.ChildNodes.Count;

                //搜索前回调函数
                if (this.SearchStartEvent != null)
                {
                    SchRunEndEA = new SchRunEndDlgMessEventArg(AllCount, 0);
                    // The start event runs on the search thread before any item is read.
                    this.SearchStartEvent(SchRunEndEA);
                }

                // An empty manifest skips the loop and sets LastError, and the end event then
                // reports 0 items out of 0.
                if (this.PNode1 != null && this.PNode1.HasChildNodes)
                {
                    IAsyncResult AR = null;

                    ItemDataInfo TempItemData = null;

                    foreach (XmlNode ItemNode in this.PNode1.ChildNodes)
                    {
                        // GoonSearch is read only between items, so clearing it takes effect
                        // before the next item, not in the middle of one.
                        if (this.GoonSearch)
                        {
                            TempItemData = new ItemDataInfo();

                            // Every item needs all nine attributes and a type that Enum.Parse
                            // accepts. Otherwise the exception ends the search thread and no end
                            // event is raised.
                            TempItemData.DataID = ItemNode.Attributes["id"].Value;
                            TempItemData.DataName = ItemNode.Attributes["name"].Value;
                            TempItemData.DataType = (DataType)Enum.Parse(typeof(DataType), ItemNode.Attributes["type"].Value);
                            TempItemData.Author = ItemNode.Attributes["author"].Value;
                            TempItemData.CreatedTime = ItemNode.Attributes["createtime"].Value;
                            TempItemData.LastModifyTime = ItemNode.Attributes["lastmodifytime"].Value;
                            TempItemData.OfficeIntVer = ItemNode.Attributes["officeintver"].Value;
                            TempItemData.OfficeExtVer = ItemNode.Attributes["officeextver"].Value;
                            TempItemData.DataPath = ItemNode.Attributes["href"].Value;

                            TempItemData.Summary = ItemNode.InnerText;

                            // Search runs on a thread pool thread. This thread blocks until it
                            // finishes, so items are still checked one at a time and in order.
                            // EndInvoke passes on any exception that Search threw.
                            AR = this.SearchDlg.BeginInvoke(TempItemData, null, null);
                            AR.AsyncWaitHandle.WaitOne();
                            this.SearchDlg.EndInvoke(AR);

                            // Counts items whose check finished, so it reaches AllCount when the
                            // loop runs to the end.
                            SearchedCount++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    this._LastError = "查无此节点或无ItemData";
                }
            }
            else
            {
                this._LastError = "文档没读入";
            }

            //搜索后回调函数
            if (this.SearchEndEvent != null)
            {
                // The end event is also raised when the document is not loaded, and then both
                // counts are 0.
                SchRunEndEA = new SchRunEndDlgMessEventArg(AllCount, SearchedCount);
                this.SearchEndEvent(SchRunEndEA);
            }

            // Clears SearchThread once the search finishes, so the next RunSearch starts from a
            // clean state.
            this.StopSearch();
        }

        //搜索关键词
        private void Search(ItemDataInfo SearchItemData)
        {
            // Checks one item and, when a handler is attached, raises HitTagetEvent once for it,
            // hit or not. In name mode the whole name must equal KeyWord. Otherwise the summary is
            // split into words, and each matching word adds one hit and a short snippet of nearby
            // words, with the snippets joined into one string and each followed by three dots.
            int TempFindPoint = 0;
            int LastIndex = 0;

            bool IsHit = false;
            int HitCount = 0;

            string TempHitString = "";
            string TempHitItemString = "";
            string SummaryTemp = SearchItemData.Summary;

            // Only these characters separate words. Other punctuation, such as ';' or '!', stays
            // attached to the word, so a whole-word match on "plan" misses "plan;".
            char[] SpliteChar = { ' ', ',', '.', '\t', '\n', '\r' };
            string[] TempMessStr;
            StringComparison TempSC;

            #region 匹配大小写
            if (this.IsMatchCase)
            {
                // Both choices compare ordinally and ignore culture, so case folding follows
                // simple invariant rules rather than language-specific ones.
                TempSC = StringComparison.Ordinal;
            }
            else
            {
                TempSC = StringComparison.OrdinalIgnoreCase;
            }
            #endregion

            #region 搜索类型
            if (this.IsMatchItemName)
            {
                // With an empty summary, Substring takes zero characters and the snippet is empty.
                // A null name or summary would throw.
                if (SearchItemData.DataName.Equals(this.KeyWord, TempSC))
                {
                    IsHit = true;
                    HitCount = 1;

                    // HitCount is 1, and the snippet is at most the first 25 characters of the
                    // summary. A 40-character summary gives its first 25 characters, and a
                    // 10-character summary is used whole.
                    TempHitString = SearchItemData.Summary.Substring(0, Math.Min(25, SearchItemData.Summary.Length));
                }
            }
            else
            {
                //分割列
                TempMessStr = SummaryTemp.Split(SpliteChar, StringSplitOptions.RemoveEmptyEntries);

                //搜索列
                for (int i = 0; i < TempMessStr.Length; i++)
                {
                    //匹配整个单词
                    if (this.IsMatchWholeWord)
                    {
                        // With the chosen comparison, Equals needs the whole word to equal
                        // KeyWord, after splitting has removed the separators around it.
                        if (TempMessStr[i].Equals(this.KeyWord, TempSC))
                        {
                            // The snippet takes the hit word and up to two words before it, but
                            // never a word before LastIndex, the first word after the previous
                            // snippet, so words already shown are not repeated. It then adds up to
                            // two following words and moves LastIndex past them. For example, in a
                            // b c K d e f with K at index 3 and LastIndex 0, the snippet is b c K
                            // followed by d e, and LastIndex becomes 6.
                            int j;

                            //前两个
                            for (j = i; i - j <= 2 && j >= LastIndex; j--)
                            {
                                TempHitItemString = TempMessStr[j] + " " + TempHitItemString;
                            }

                            //后两个
                            for (j = i + 1; j - i <= 2 && j < TempMessStr.Length; j++)
                            {
                                TempHitItemString = TempHitItemString + " " + TempMessStr[j];
                                LastIndex = j;
                            }

                            // When the hit is the last word, no following word is added, and
                            // LastIndex only moves up by one from where it was.
                            LastIndex++;

                            //汇总数据
                            TempHitString = TempHitString + " " + TempHitItemString + "...";

                            // Cleared so that the next hit's snippet starts empty.
                            TempHitItemString = "";

                            IsHit = true;
                            HitCount++;
                        }
                    }
                    //不匹配整个单词
                    else
                    {
                        // A substring match inside a word counts as a hit. Each word adds at most
                        // one hit, however many times the keyword appears in it.
                        TempFindPoint = TempMessStr[i].IndexOf(this.KeyWord, 0, TempSC);

                        // IndexOf returns 0 for an empty KeyWord, so every word counts as a hit in
                        // that case, while a null KeyWord throws.
                        if (TempFindPoint >= 0)
                        {
                            // Uses the same window rule and LastIndex handling as the whole-word
                            // branch, so both modes build identical snippets for the same hit
                            // positions.
                            int j;

                            //前两个
                            for (j = i; i - j <= 2 && j >= LastIndex; j--)
                            {
                                TempHitItemString = TempMessStr[j] + " " + TempHitItemString;
                            }

                            //后两个
                            for (j = i + 1; j - i <= 2 && j < TempMessStr.Length; j++)
                            {
                                TempHitItemString = TempHitItemString + " " + TempMessStr[j];
                                LastIndex = j;
                            }

                            LastIndex++;

                            //汇总数据
                            TempHitString = TempHitString + " " + TempHitItemString + "...";

                            TempHitItemString = "";

                            IsHit = true;
                            HitCount++;
                        }
                    }
                }
            }
            #endregion

            // Raised on the pool thread running Search for every item checked, including misses,
            // so a full run with a handler attached gives one event per manifest item.
            if (this.HitTagetEvent != null)
            {
                // On a miss, the snippet and the item are both null, so handlers must check IsHit
                // before using either.
                HitTagetMessEventArg e = new HitTagetMessEventArg(IsHit, HitCount, (IsHit ? TempHitString : null), (IsHit ? SearchItemData : null));
                this.HitTagetEvent(e);
            }
        }

        //搜索开始前及结束后的消息类
        public class SchRunEndDlgMessEventArg : EventArgs
        {
            //资料总数
            public int ItemCount = 0;

            //已搜寻资料总数
            public int SearchItemCount = 0;

            /// <summary>
            /// ic is the manifest's item count. sic is how many items were checked, which is 0 for
            /// the start event.
            /// </summary>
            public SchRunEndDlgMessEventArg(int ic, int sic)
            {
                this.ItemCount = ic;
                this.SearchItemCount = sic;
            }
        }

        //搜索时命中的消息类
        public class HitTagetMessEventArg : EventArgs
        {
            //是否命中
            public bool IsHit = false;

            //命中的数量
            public int HitCount = 0;

            //命中的内容
            public string HitString = null;

            //命中资料
            public ItemDataInfo ItemData = null;

            /// <summary>
            /// HitCount counts matching words, or is 1 for a name match, and hitString holds the
            /// joined snippets for those matches.
            /// </summary>
            public HitTagetMessEventArg(bool isHit, int hitCount, string hitString, ItemDataInfo HitItemData)
            {
                this.IsHit = isHit;
                this.HitCount = hitCount;
                this.HitString = hitString;
                this.ItemData = HitItemData;
            }
        }

        //委托
        public delegate void SearchDelegate(ItemDataInfo idi); //搜索

        //定义委托
        public delegate void SearchRunEndDlg(SchRunEndDlgMessEventArg e);

        //定义委托
        public delegate void HitTaget(HitTagetMessEventArg e);

        #endregion
    }
}
