using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using DataStruct;

namespace PRXMLClass
{
    /// <summary>
    /// Project信息读写类
    /// </summary>
    public class ProjectClass
    {
        #region 属性

        /// <summary>
        /// 确定XML是否读入
        /// </summary>
        public bool IsXmlLoad
        {
            get
            {
                return _IsXmlLoad;
            }
        }

        /// <summary>
        /// XML文档途径
        /// </summary>
        public string XmlPath
        {
            get
            {
                return _XmlPath;
            }
        }

        /// <summary>
        /// XML文档中数据文档途径
        /// </summary>
        public string DataDocumentPath
        {
            get
            {
                return _DataDocumentPath;
            }
        }

        /// <summary>
        /// Project名称
        /// </summary>
        public string PackageName
        {
            get
            {
                return _PackageName;
            }
        }

        /// <summary>
        /// Project包关键字
        /// </summary>
        public string PackageKey
        {
            get
            {
                return _PackageKey;
            }
        }

        /// <summary>
        /// 创建者姓名
        /// </summary>
        public string CreatorName
        {
            get
            {
                return _CreatorName;
            }
            set
            {
                if (SetSettingInfo("creatorname", value))
                {
                    _CreatorName = value;
                }
            }
        }

        /// <summary>
        /// 创建者版本
        /// </summary>
        public string CreatorVersion
        {
            get
            {
                return _CreatorVersion;
            }
            set
            {
                if (SetSettingInfo("creatorversion", value))
                {
                    _CreatorVersion = value;
                }
            }
        }

        /// <summary>
        /// XML文档版本
        /// </summary>
        public string XmlDocVersion
        {
            get
            {
                return _XmlDocVersion;
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreatTime
        {
            get
            {
                return _CreatTime;
            }
        }

        /// <summary>
        /// 概述
        /// </summary>
        public string Summary
        {
            get
            {
                return _Summary;
            }
        }

        /// <summary>
        /// Project限定的项目分类
        /// </summary>
        public string ProjectOfficeCode
        {
            get
            {
                string OfficeCode = null;
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null && PNode1.HasChildNodes)
                    {
                        OfficeCode = PNode1.FirstChild.Attributes["office"].Value;
                    }
                }
                return OfficeCode;
            }
        }

        /// <summary>
        /// 动态数据类
        /// </summary>
        public ContentLibraryClass DynamicDataClass
        {
            get
            {
                return _DynamicDataClass;
            }
        }

        /// <summary>
        /// 最后一次发生的错误
        /// </summary>
        public string LastError
        {
            get
            {
                return _LastError;
            }
        }

        #endregion

        #region 字段


        private bool _IsXmlLoad = false;
        private string _XmlPath = null;
        private string _DataDocumentPath = null;
        private string _PackageName = null;
        private string _PackageKey = null;
        private string _CreatorName = null;
        private string _CreatorVersion = null;
        private string _XmlDocVersion = null;
        private string _CreatTime = null;
        private string _Summary = null;
        private XmlDocument ProjectXmlDoc = null;
        private XmlNode PackageNode = null;
        private XmlNode PNode1 = null;
        private XmlNode PNode2 = null;
        private ContentLibraryClass _DynamicDataClass = null;
        private string _LastError = null;

        #endregion

        #region 构造

        /// <summary>
        /// 载入XML文档
        /// </summary>
        /// <param name="XmlDocPath">XML文档全路径</param>
        public ProjectClass(string XmlDocPath)
        {
            LoadProjectXmlDoc(XmlDocPath);
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// 创建Project文档
        /// </summary>
        /// <param name="ProductName">创建Project的产品名称</param>
        /// <param name="PRVersion">创建Project的产品名称版本号</param>
        /// <param name="PRLanguage">创建Project的产品名称语言</param>
        /// <param name="OS">创建Project的操作系统</param>
        /// <param name="OSLanguage">创建Project的操作系统语言</param>
        /// <param name="NewOfficeInfoList">Project设置的项目</param>
        /// <param name="NewDocumentRefList">Project文档关联的文档</param>
        /// <param name="NewDynamicDataList">Project文档经关联的动态数据</param>
        /// <param name="XmlDocPath">创建的Project文档全路径</param>
        /// <returns>创建是否成功</returns>
        public static bool CreatProjectXmlDoc(string ProductName, string PRVersion, string PRLanguage, string OS, string OSLanguage,
                                       List<OfficeInfo> NewOfficeInfoList, List<DocumentRefInfo> NewDocumentRefList,
                                       List<DynamicDataInfo> NewDynamicDataList, string XmlDocPath)
        {
            bool CreatProjectXmlDoc = false;
            XmlDocument NewProjectXmlDoc = new XmlDocument();
            NewProjectXmlDoc.XmlResolver = null;
            StringBuilder sb_InnerXml = new StringBuilder();
            sb_InnerXml.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            sb_InnerXml.Append("<package packagename=\"ContentLibrary\" packageguid=\"{A7B34F9A-0085-4A33-B887-5D751A0BA826}\">");
            //metadata-start
            sb_InnerXml.Append("<metadata>");
            sb_InnerXml.Append("<meta name=\"creatorname\" content=\"XXXXXX\"/>");
            sb_InnerXml.Append("<meta name=\"creatorversion\" content=\"XXXXXX\"/>");
            sb_InnerXml.Append("<meta name=\"xmldocversion\" content=\"XXXXXX\"/>");
            sb_InnerXml.Append("<meta name=\"creattime\" content=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"/>");
            sb_InnerXml.Append("<meta name=\"summary\" content=\"此文档为ContentLibrary文档\"/>");
            sb_InnerXml.Append("</metadata>");
            //metadata-end
            sb_InnerXml.Append("<baseinfo>");
            sb_InnerXml.Append("<generator name=\"" + ProductName + "\" version=\"" + PRVersion + "\" language=\"" + PRLanguage + "\" OS=\"" + OS + "\" OSlanguage=\"" + OSLanguage + "\"/>");
            sb_InnerXml.Append("<offices>");
            //office-start
            foreach (OfficeInfo ofi in NewOfficeInfoList)
            {
                sb_InnerXml.Append("<office code=\"" + ofi.OfficeCode + "\" name=\"" + ofi.OfficeName + "\" GUID=\"" + ofi.GUID + "\" internalversion=\"" + ofi.InternalVersion + "\" externalversion=\"" + ofi.ExternalVersion + "\">");
                sb_InnerXml.Append("<pias>");
                //pia-start
                foreach (PiaInfo pinfo in ofi.PiaInfoList)
                {
                    sb_InnerXml.Append("<pia code=\"" + pinfo.PiaCode + "\" name=\"" + pinfo.PiaName + "\" target=\"" + pinfo.PiaTarget + "\" refcode=\"" + pinfo.PiaRefCode + "\" refname=\"" + pinfo.PiaRefName + "\" href=\"" + pinfo.PiaRefPath + "\">");
                    sb_InnerXml.Append("</pia>");
                }
                //pia-end
                sb_InnerXml.Append("</pias>");
                sb_InnerXml.Append("<documents>");
                //document-start
                foreach (DocumentInfo dinfo in ofi.DocInfoList)
                {
                    sb_InnerXml.Append("<document code=\"" + dinfo.DocumentCode + "\" name=\"" + dinfo.DocumentName + "\">");
                    sb_InnerXml.Append("<refpias>");
                    foreach (string pinfo in dinfo.RefPiaList)
                    {
                        sb_InnerXml.Append("<refpia refpia=\"" + pinfo + "\"/>");
                    }
                    sb_InnerXml.Append("</refpias>");
                    sb_InnerXml.Append("<newfilename><![CDATA[" + dinfo.NewFileName + "]]></newfilename>");
                    sb_InnerXml.Append("<summary><![CDATA[" + dinfo.Summary + "]]></summary>");
                    sb_InnerXml.Append("</document>");
                }
                //document-end
                sb_InnerXml.Append("</documents>");
                sb_InnerXml.Append("</office>");

            }
            //office-end
            sb_InnerXml.Append("</offices>");
            sb_InnerXml.Append("</baseinfo>");
            sb_InnerXml.Append("<documentrels>");
            if (NewDocumentRefList != null && NewDocumentRefList.Count > 0)
            {
                //documentrel-start
                foreach (DocumentRefInfo dinfo in NewDocumentRefList)
                {
                    sb_InnerXml.Append("<documentrel office=\"" + dinfo.Office + "\" docuemnt=\"" + dinfo.Document + "\" code=\"" + dinfo.DocumentCode + "\" name=\"" + dinfo.DocumentName + "\" createtime=\"" + dinfo.CreatedTime + "\"  lastmodifytime=\"" + dinfo.LastModifyTime + "\" order=\"" + dinfo.Order + "\" embed=\"" + (dinfo.Embed ? "1" : "0") + "\">");
                    if (dinfo.Embed)
                    {
                        sb_InnerXml.Append("<filename><![CDATA[]]></filename>");
                        sb_InnerXml.Append("<doccontent>" + dinfo.Content + "</doccontent>");
                    }
                    else
                    {
                        sb_InnerXml.Append("<filename><![CDATA[" + dinfo.FileName + "]]></filename>");
                        sb_InnerXml.Append("<doccontent></doccontent>");
                    }
                    sb_InnerXml.Append("<attributes>");
                    if (dinfo.RefDynamicDataList != null && dinfo.RefDynamicDataList.Count > 0)
                    {
                        //attribute-start
                        foreach (RefDynamicData r in dinfo.RefDynamicDataList)
                        {
                            sb_InnerXml.Append("<attribute code=\"" + r.RefCode + "\" name=\"" + r.RefName + "\" dataid=\"" + r.DataID + "\" rangestartX=\"" + r.RangeStartX + "\" rangestartY=\"" + r.RangeStartY + "\" rangeendX=\"" + r.RangeEndX + "\" rangeendY=\"" + r.RangeEndY + "\"/>");
                        }
                        //attribute-end
                    }
                    sb_InnerXml.Append("</attributes>");
                    sb_InnerXml.Append("</documentrel>");
                }
                //documentrel-end
            }
            sb_InnerXml.Append("</documentrels>");
            sb_InnerXml.Append("<dynamicdatarels>");
            if(NewDynamicDataList!=null&&NewDynamicDataList.Count>0)
            {
                //dynamicdatarel-start
                foreach (DynamicDataInfo d in NewDynamicDataList)
                {
                    sb_InnerXml.Append("<dynamicdatarel createtime=\"" + d.CreatedTime + "\" lastmodifytime=\"" + d.LastModifyTime + "\" href=\"" + d.DataPath + "\" />");
                }
                //dynamicdatarel-end
            }
            sb_InnerXml.Append("</dynamicdatarels>");
            sb_InnerXml.Append("</package>");
            NewProjectXmlDoc.InnerXml = sb_InnerXml.ToString();
            try
            {
                NewProjectXmlDoc.Save(XmlDocPath);
                CreatProjectXmlDoc = true;
            }
            catch
            {
            }
            return CreatProjectXmlDoc;
        }

        /// <summary>
        /// 载入Project文档
        /// </summary>
        /// <param name="XmlDocPath">Project文档全路径</param>
        /// <returns>载入是否成功</returns>
        public bool LoadProjectXmlDoc(string XmlDocPath)
        {
            bool LoadProjectXmlDoc = false;
            if (File.Exists(XmlDocPath))
            {
                if (ProjectXmlDoc == null)
                {
                    ProjectXmlDoc = new XmlDocument();
                    ProjectXmlDoc.XmlResolver = null;
                }
                ProjectXmlDoc.Load(XmlDocPath);
                PackageNode = ProjectXmlDoc.DocumentElement;
                _LastError = null;
                LoadProjectXmlDoc = _IsXmlLoad = true;
                _XmlPath = XmlDocPath;
                //读取Project文档基本信息
                GetProjectBaseInfo();
                //获取数据文档全途径
                GetDataDocumentPath();

                if (_XmlPath != null && _DataDocumentPath != null)
                {
                    //创建动态数据类
                    _DynamicDataClass = new ContentLibraryClass(_XmlPath.Substring(0, _XmlPath.LastIndexOf("\\") + 1) + _DataDocumentPath);
                }
            }
            else
            {
                _LastError = "XML文档不存在";
            }
            return LoadProjectXmlDoc;
        }

        /// <summary>
        /// 获取文档的基本信息
        /// </summary>
        public void GetProjectBaseInfo()
        {
            if (_IsXmlLoad)
            {
                _PackageName = PackageNode.Attributes["packagename"].Value;
                _PackageKey = PackageNode.Attributes["packageguid"].Value;
                PNode1 = PackageNode.SelectSingleNode("metadata");
                PNode2 = PNode1.SelectSingleNode("meta[@name=\"creatorname\"]");
                if (PNode2 != null)
                {
                    _CreatorName = PNode2.Attributes["content"].Value;
                }
                PNode2 = PNode1.SelectSingleNode("meta[@name=\"creatorversion\"]");
                if (PNode2 != null)
                {
                    _CreatorVersion = PNode2.Attributes["content"].Value;
                }
                PNode2 = PNode1.SelectSingleNode("meta[@name=\"xmldocversion\"]");
                if (PNode2 != null)
                {
                    _XmlDocVersion = PNode2.Attributes["content"].Value;
                }
                PNode2 = PNode1.SelectSingleNode("meta[@name=\"creattime\"]");
                if (PNode2 != null)
                {
                    _CreatTime = PNode2.Attributes["content"].Value;
                }
                PNode2 = PNode1.SelectSingleNode("meta[@name=\"summary\"]");
                if (PNode2 != null)
                {
                    _Summary = PNode2.Attributes["content"].Value;
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
        }

        /// <summary>
        /// 获取数据文档全路径
        /// </summary>
        public void GetDataDocumentPath()
        {
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("dynamicdatarels");
                if (PNode1 != null && PNode1.HasChildNodes)
                {
                    _DataDocumentPath = PNode1.ChildNodes[0].Attributes["href"].Value;
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
        }

        /// <summary>
        /// 获取Project文档的引用文档信息
        /// </summary>
        /// <returns>保存有引用文档信息的集合</returns>
        public List<DocumentRefInfo> GetProjectDocumentRefList()
        {
            List<DocumentRefInfo> documentRefInfoList = null;
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("documentrels");
                if (PNode1 != null && PNode1.HasChildNodes)
                {
                    documentRefInfoList = new List<DocumentRefInfo>();
                    DocumentRefInfo d = null;
                    RefDynamicData r = null;
                    foreach (XmlNode itemNode in PNode1.ChildNodes)
                    {
                        d = new DocumentRefInfo();
                        d.Office = itemNode.Attributes["office"].Value;
                        d.Document = itemNode.Attributes["docuemnt"].Value;
                        d.DocumentCode = itemNode.Attributes["code"].Value;
                        d.DocumentName = itemNode.Attributes["name"].Value;
                        d.CreatedTime = itemNode.Attributes["createtime"].Value;
                        d.LastModifyTime = itemNode.Attributes["lastmodifytime"].Value;
                        d.Order = Convert.ToInt32(itemNode.Attributes["order"].Value);
                        d.Embed = (itemNode.Attributes["embed"].Value != "0");
                        if (d.Embed)
                        {
                            d.FileName = null;
                            PNode2 = itemNode.SelectSingleNode("doccontent");
                            if (PNode2 != null)
                            {
                                d.Content = PNode2.InnerText;
                            }
                            else
                            {
                                d.Content = null;
                            }
                        }
                        else
                        {
                            PNode2 = itemNode.SelectSingleNode("filename");
                            if (PNode2 != null)
                            {
                                d.FileName = PNode2.InnerText;
                            }
                            else
                            {
                                d.FileName = null;
                            }
                            d.Content = null;
                        }
                        PNode2 = itemNode.SelectSingleNode("attributes");
                        if (PNode2 != null && PNode2.HasChildNodes)
                        {
                            d.RefDynamicDataList = new List<RefDynamicData>();
                            foreach (XmlNode item in PNode2.ChildNodes)
                            {
                                r = new RefDynamicData();
                                r.DataID = item.Attributes["dataid"].Value;
                                r.RefCode = item.Attributes["code"].Value;
                                r.RefName = item.Attributes["name"].Value;
                                r.RangeStartX = item.Attributes["rangestartX"].Value;
                                r.RangeStartY = item.Attributes["rangestartY"].Value;
                                r.RangeEndX = item.Attributes["rangeendX"].Value;
                                r.RangeEndY = item.Attributes["rangeendY"].Value;
                                d.RefDynamicDataList.Add(r);
                            }
                        }
                        else
                        {
                            d.RefDynamicDataList = null;
                        }
                        documentRefInfoList.Add(d);
                    }
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
            return documentRefInfoList;
        }

        /// <summary>
        /// 设置Project文档基本信息
        /// </summary>
        /// <param name="OptionName">设置的Project文档基本信息名称</param>
        /// <param name="OptionValue">设置的Project文档基本信息值</param>
        /// <returns>设置是否成功</returns>
        private bool SetSettingInfo(string OptionName, string OptionValue)
        {
            bool SetSettingInfo = false;
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("metadata");
                if (PNode1 != null)
                {
                    PNode2 = PNode1.SelectSingleNode("meta[@name=\"" + OptionName + "\"]");
                    if (PNode2 == null)
                    {
                        //没有该信息项
                        PNode2 = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "meta", null);
                        XmlAttribute PXAttr = ProjectXmlDoc.CreateAttribute("name");
                        PXAttr.Value = OptionName;
                        PNode2.Attributes.Append(PXAttr);
                        PXAttr = ProjectXmlDoc.CreateAttribute("content");
                        PXAttr.Value = OptionValue;
                        PNode2.Attributes.Append(PXAttr);
                        PNode1.AppendChild(PNode2);
                    }
                    else
                    {
                        //已存在该信息项
                        PNode2.Attributes["content"].Value = OptionValue;
                    }
                    ProjectXmlDoc.Save(_XmlPath);
                    SetSettingInfo = true;
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
            return SetSettingInfo;
        }

        #region 批量删改查引用文档（遍历文档引用关系节点的方式）

        /// <summary>
        /// 添加文档引用
        /// </summary>
        /// <param name="NewDocumentRefs">待添加的文档引用数据集合</param>
        /// <returns>添加是否成功</returns>
        public bool AddDocumentRefs(ref List<DocumentRefInfo> NewDocumentRefs)
        {
            bool AddDocumentRefs = false;
            if (NewDocumentRefs != null && NewDocumentRefs.Count > 0)
            {
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null)
                    {
                        XmlAttribute PXAttr = null;
                        XmlNode DRDocument = null;//存储中间节点
                        XmlNode DRDataDocument = null;//存储中间节点
                        foreach (DocumentRefInfo d in NewDocumentRefs)
                        {
                            PNode2 = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "documentrel", null);
                            PXAttr = ProjectXmlDoc.CreateAttribute("office");
                            PXAttr.Value = d.Office;
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("docuemnt");
                            PXAttr.Value = d.Document;
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("code");
                            PXAttr.Value = d.DocumentCode;
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("name");
                            PXAttr.Value = d.DocumentName;
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("createtime");
                            PXAttr.Value = d.CreatedTime;
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("lastmodifytime");
                            PXAttr.Value = d.LastModifyTime;
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("order");
                            PXAttr.Value = d.Order.ToString();
                            PNode2.Attributes.Append(PXAttr);
                            PXAttr = ProjectXmlDoc.CreateAttribute("embed");
                            PXAttr.Value = d.Embed ? "1" : "0";
                            PNode2.Attributes.Append(PXAttr);
                            if (d.Embed)
                            {
                                DRDocument = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "filename", null);
                                DRDocument.InnerXml = "";
                                PNode2.AppendChild(DRDocument);
                                DRDocument = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "doccontent", null);
                                DRDocument.InnerXml = d.Content;
                                PNode2.AppendChild(DRDocument);
                            }
                            else
                            {
                                DRDocument = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "filename", null);
                                DRDocument.InnerXml = "<![CDATA[" + d.FileName + "]]>";
                                PNode2.AppendChild(DRDocument);
                                DRDocument = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "doccontent", null);
                                DRDocument.InnerXml = "";
                                PNode2.AppendChild(DRDocument);
                            }
                            DRDataDocument = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "attributes", null);
                            PNode2.AppendChild(DRDataDocument);
                            PNode1.AppendChild(PNode2);
                        }
                        ProjectXmlDoc.Save(_XmlPath);
                        AddDocumentRefs = true;
                    }
                    else
                    {
                        _LastError = "找不到Project文档根标识";
                    }
                }
                else
                {
                    _LastError = "文档没读入";
                }
            }
            else
            {
                _LastError = "没有文档要添加";
            }
            return AddDocumentRefs;
        }

        /// <summary>
        /// 删除文档引用
        /// </summary>
        /// <param name="DeleteDocumentRefs">待删除的文档引用数据集合</param>
        /// <returns>删除是否成功</returns>
        public bool DeleteDocumentRefs(List<DocumentRefInfo> DeleteDocumentRefs)
        {
            bool DeleteDocumentRefs_g = false;
            if (DeleteDocumentRefs != null && DeleteDocumentRefs.Count > 0)
            {
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null && PNode1.HasChildNodes)
                    {
                        foreach (DocumentRefInfo d in DeleteDocumentRefs)
                        {
                            PNode2 = PNode1.SelectSingleNode("documentrel[@office=\"" + d.Office + "\" and @docuemnt=\"" + d.Document + "\" and @code=\"" + d.DocumentCode + "\" and @order=\"" + d.Order + "\"]");
                            if (PNode2 != null)
                            {
                                PNode1.RemoveChild(PNode2);
                            }
                        }
                        ProjectXmlDoc.Save(_XmlPath);
                        DeleteDocumentRefs_g = true;
                    }
                    else
                    {
                        _LastError = "找不到Project文档根标识";
                    }
                }
                else
                {
                    _LastError = "XML文档没读入";
                }
            }
            else
            {
                _LastError = "没有文档要删除";
            }
            return DeleteDocumentRefs_g;
        }

        /// <summary>
        /// 修改文档引用
        /// </summary>
        /// <param name="UpdateDocumentRefs">修改相关文档引用的集合</param>
        /// <returns>修改是否成功</returns>
        public bool UpdateDocumentRefs(ref List<UpdateDocumentRefInfo> UpdateDocumentRefs)
        {
            bool UpdateDocumentRefs_g = false;
            if (UpdateDocumentRefs != null && UpdateDocumentRefs.Count > 0)
            {
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null)
                    {
                        XmlNode Node = null;
                        foreach (UpdateDocumentRefInfo u in UpdateDocumentRefs)
                        {
                            PNode2 = PNode1.SelectSingleNode("documentrel[@office=\"" + u.OrgOffice + "\" and @docuemnt=\"" + u.OrgDocument + "\" and @code=\"" + u.OrgDocumentCode + "\" and @order=\"" + u.OrgOrder.ToString() + "\"]");
                            if (PNode2 != null)
                            {
                                if (u.Office != null)
                                {
                                    PNode2.Attributes["office"].Value = u.Office;
                                }
                                if (u.Document != null)
                                {
                                    PNode2.Attributes["docuemnt"].Value = u.Document;
                                }
                                if (u.DocumentCode != null)
                                {
                                    PNode2.Attributes["code"].Value = u.DocumentCode;
                                }
                                if (u.DocumentName != null)
                                {
                                    PNode2.Attributes["name"].Value = u.DocumentName;
                                }
                                if (u.CreatedTime != null)
                                {
                                    PNode2.Attributes["createtime"].Value = u.CreatedTime;
                                }
                                if (u.LastModifyTime != null)
                                {
                                    PNode2.Attributes["lastmodifytime"].Value = u.LastModifyTime;
                                }
                                if (u.Order > 0)
                                {
                                    PNode2.Attributes["order"].Value = u.Order.ToString();
                                }
                                if (u.Embed)
                                {
                                    PNode2.Attributes["embed"].Value = "1";
                                    Node = PNode2.SelectSingleNode("filename");
                                    if (Node != null)
                                    {
                                        Node.InnerXml = "";
                                    }
                                    else
                                    {
                                        _LastError = "找不到文档filename节点标识";
                                        return UpdateDocumentRefs_g;
                                    }
                                    Node = PNode2.SelectSingleNode("doccontent");
                                    if (Node != null)
                                    {
                                        Node.InnerXml = u.Content;
                                    }
                                    else
                                    {
                                        _LastError = "找不到文档doccontent节点标识";
                                        return UpdateDocumentRefs_g;
                                    }
                                }
                                else
                                {
                                    PNode2.Attributes["embed"].Value = "0";
                                    Node = PNode2.SelectSingleNode("filename");
                                    if (Node != null)
                                    {
                                        Node.InnerXml = "<![CDATA[" + u.FileName + "]]>";
                                    }
                                    else
                                    {
                                        _LastError = "找不到文档filename节点标识";
                                        return UpdateDocumentRefs_g;
                                    }
                                    Node = PNode2.SelectSingleNode("doccontent");
                                    if (Node != null)
                                    {
                                        Node.InnerXml = "";
                                    }
                                    else
                                    {
                                        _LastError = "找不到文档doccontent节点标识";
                                        return UpdateDocumentRefs_g;
                                    }
                                }
                            }
                        }
                        ProjectXmlDoc.Save(_XmlPath);
                        UpdateDocumentRefs_g = true;
                    }
                    else
                    {
                        _LastError = "找不到Project文档根标识";
                    }
                }
                else
                {
                    _LastError = "XML文档没读入";
                }
            }
            else
            {
                _LastError = "没有文档要更改";
            }
            return UpdateDocumentRefs_g;
        }

        #endregion

        #region 批量删改查引用文档的动态数据（遍历动态数据节点的方式）

        /// <summary>
        /// 添加文档引用动态数据
        /// </summary>
        /// <param name="Office">该文档关联的项目分类</param>
        /// <param name="Document">该文档关联的文档分类</param>
        /// <param name="DocumentCode">文档的编码</param>
        /// <param name="Order">文档的排序</param>
        /// <param name="NewRefDatas">添加引用的动态数据集合</param>
        /// <returns>添加是否成功</returns>
        public bool AddRefDynamicData(string Office, string Document, string DocumentCode, int Order, List<RefDynamicData> NewRefDatas)
        {
            bool AddRefDynamicData = false;
            if (NewRefDatas != null && NewRefDatas.Count > 0)
            {
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null)
                    {
                        XmlNode Attri = null;
                        XmlAttribute PXAttr = null;
                        PNode2 = PNode1.SelectSingleNode("documentrel[@office=\"" + Office + "\" and @docuemnt=\"" + Document + "\" and @code=\"" + DocumentCode + "\" and @order=\"" + Order + "\"]/attributes");
                        if (PNode2 != null)
                        {
                            foreach (RefDynamicData r in NewRefDatas)
                            {
                                Attri = ProjectXmlDoc.CreateNode(XmlNodeType.Element, "attribute", null);
                                PXAttr = ProjectXmlDoc.CreateAttribute("code");
                                PXAttr.Value = r.RefCode;
                                Attri.Attributes.Append(PXAttr);
                                PXAttr = ProjectXmlDoc.CreateAttribute("name");
                                PXAttr.Value = r.RefName;
                                Attri.Attributes.Append(PXAttr);
                                PXAttr = ProjectXmlDoc.CreateAttribute("dataid");
                                PXAttr.Value = r.DataID;
                                Attri.Attributes.Append(PXAttr);
                                PXAttr = ProjectXmlDoc.CreateAttribute("rangestartX");
                                PXAttr.Value = r.RangeStartX;
                                Attri.Attributes.Append(PXAttr);
                                PXAttr = ProjectXmlDoc.CreateAttribute("rangestartY");
                                PXAttr.Value = r.RangeStartY;
                                Attri.Attributes.Append(PXAttr);
                                PXAttr = ProjectXmlDoc.CreateAttribute("rangeendX");
                                PXAttr.Value = r.RangeEndX;
                                Attri.Attributes.Append(PXAttr);
                                PXAttr = ProjectXmlDoc.CreateAttribute("rangeendY");
                                PXAttr.Value = r.RangeEndY;
                                Attri.Attributes.Append(PXAttr);
                                PNode2.AppendChild(Attri);
                            }
                            ProjectXmlDoc.Save(_XmlPath);
                            AddRefDynamicData = true;
                        }
                        else
                        {
                            _LastError = "找不到文档引用数据根标识";
                        }
                    }
                    else
                    {
                        _LastError = "找不到Project文档根标识";
                    }
                }
                else
                {
                    _LastError = "XML文档没读入";
                }
            }
            else
            {
                _LastError = "没有引用数据要添加";
            }
            return AddRefDynamicData;
        }

        /// <summary>
        /// 删除文档引用动态数据
        /// </summary>
        /// <param name="Office">该文档关联的项目分类</param>
        /// <param name="Document">该文档关联的文档分类</param>
        /// <param name="DocumentCode">文档的编码</param>
        /// <param name="Order">文档的排序</param>
        /// <param name="DeleteRefDatas">待删除的文档引用数据集合</param>
        /// <returns>删除是否成功</returns>
        private bool DeleteRefDynamicData(string Office, string Document, string DocumentCode, int Order, List<RefDynamicData> DeleteRefDatas)
        {
            bool DeleteRefDynamicData = false;
            if (DeleteRefDatas != null && DeleteRefDatas.Count > 0)
            {
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null)
                    {
                        XmlNode Attri = null;
                        PNode2 = PNode1.SelectSingleNode("documentrel[@office=\"" + Office + "\" and @docuemnt=\"" + Document + "\" and @code=\"" + DocumentCode + "\" and @order=\"" + Order + "\"]/attributes");
                        if (PNode2 != null)
                        {
                            foreach (RefDynamicData r in DeleteRefDatas)
                            {
                                Attri = PNode2.SelectSingleNode("attribute[@code=\"" + r.RefCode + "\" and @dataid=\"" + r.DataID + "\"]");
                                if (Attri != null)
                                {
                                    PNode2.RemoveChild(Attri);
                                }
                            }
                            ProjectXmlDoc.Save(_XmlPath);
                            DeleteRefDynamicData = true;
                        }
                        else
                        {
                            _LastError = "找不到文档引用数据根标识";
                        }
                    }
                    else
                    {
                        _LastError = "找不到Project文档根标识";
                    }
                }
                else
                {
                    _LastError = "XML文档没读入";
                }
            }
            else
            {
                _LastError = "没有引用数据要添加";
            }
            return DeleteRefDynamicData;
        }

        /// <summary>
        /// 修改文档引用动态数据
        /// </summary>
        /// <param name="Office">该文档关联的项目分类</param>
        /// <param name="Document">该文档关联的文档分类</param>
        /// <param name="DocumentCode">文档的编码</param>
        /// <param name="Order">文档的排序</param>
        /// <param name="UpdateRefDatas">修改文档引用数据相关信息的集合</param>
        /// <returns>修改是否成功</returns>
        private bool UpdateRefDynamicData(string Office, string Document, string DocumentCode, int Order, List<UpdateRefDynamicData> UpdateRefDatas)
        {
            bool UpdateRefDynamicData = false;
            if (UpdateRefDatas != null && UpdateRefDatas.Count > 0)
            {
                if (_IsXmlLoad)
                {
                    PNode1 = PackageNode.SelectSingleNode("documentrels");
                    if (PNode1 != null)
                    {
                        XmlNode Attri = null;
                        PNode2 = PNode1.SelectSingleNode("documentrel[@office=\"" + Office + "\" and @docuemnt=\"" + Document + "\" and @code=\"" + DocumentCode + "\" and @order=\"" + Order + "\"]/attributes");
                        if (PNode2 != null)
                        {
                            foreach (UpdateRefDynamicData u in UpdateRefDatas)
                            {
                                Attri = PNode2.SelectSingleNode("attribute[@code=\"" + u.OrgRefCode + "\" and @dataid=\"" + u.OrgDataID + "\"]");
                                if (Attri != null)
                                {
                                    if (u.DataID != null)
                                    {
                                        Attri.Attributes["dataid"].Value = u.DataID;
                                    }
                                    if (u.RefCode != null)
                                    {
                                        Attri.Attributes["code"].Value = u.RefCode;
                                    }
                                    if (u.RefName != null)
                                    {
                                        Attri.Attributes["name"].Value = u.RefName;
                                    }
                                    if (u.RangeStartX != null)
                                    {
                                        Attri.Attributes["rangestartX"].Value = u.RangeStartX;
                                    }
                                    if (u.RangeStartY != null)
                                    {
                                        Attri.Attributes["rangestartY"].Value = u.RangeStartY;
                                    }
                                    if (u.RangeEndX != null)
                                    {
                                        Attri.Attributes["rangeendX"].Value = u.RangeEndX;
                                    }
                                    if (u.RangeEndY != null)
                                    {
                                        Attri.Attributes["rangeendY"].Value = u.RangeEndY;
                                    }
                                }
                            }
                            ProjectXmlDoc.Save(_XmlPath);
                            UpdateRefDynamicData = true;
                        }
                        else
                        {
                            _LastError = "找不到文档引用数据根标识";
                        }
                    }
                    else
                    {
                        _LastError = "找不到Project文档根标识";
                    }
                }
                else
                {
                    _LastError = "XML文档没读入";
                }
            }
            else
            {
                _LastError = "没有引用数据要添加";
            }
            return UpdateRefDynamicData;
        }

        #endregion

        #endregion
    }
}
