/*
 * Keeps a list of projects in an XML package file. The file has a package root with packagename
 * and packageguid attributes, a metadata block of meta name/content pairs, and a manifest holding
 * one item element per project. A static method writes a new empty file. An instance loads a file
 * when it is constructed, keeps the package root, and copies the metadata into read-only
 * properties. It then lists, adds, deletes and updates items, saving every change straight back to
 * the loaded path; except for the save in the static creator, exceptions from the XML and
 * conversion calls are not caught.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using DataStruct;
using System.Windows.Forms;

namespace PRXMLClass
{
   public class ProjectsManager
   {
       /// <summary>
       /// Set only by a successful load and never cleared, so a later load of a missing file keeps
       /// the previous document and this flag.
       /// </summary>
       private bool _IsXmlLoad = false;
       public bool IsXmlLoad
       {
           get { return _IsXmlLoad; }
       }
       private string _XmlPath = null;
       public string XmlPath
       {
           get { return _XmlPath; }
       }

       private string _PackageName = null;
       public string PackageName{
           get { return _PackageName;}
       }
       private string _PackageKey = null;
       public string PackageKey{
           get { return _PackageKey;}
       }
       private string _CreatorName=null;
       public string CreatorName
       {
           get { return _CreatorName; }
       }
       private string _CreatorVersion=null;
       public string CreatorVersion
       {
           get { return _CreatorVersion; }
       }
       private string _XmlDocVersion=null;
       public string XmlDocVersion
       {
           get { return _XmlDocVersion; }
       }
       private string _CreatTime=null;
       public string CreatTime
       {
           get { return _CreatTime; }
       }
       private string _Summary=null;
       public string Summary
       {
           get { return _Summary; }
       }

       private XmlDocument ProjectListXmlDoc = null;
       private XmlNode PackageNode = null;
       /// <summary>
       /// Scratch node references shared by the methods. Each method assigns them before reading
       /// them, so no value carries over between calls.
       /// </summary>
       private XmlNode PNode1 = null;
       private XmlNode PNode2 = null;
       /// <summary>
       /// Holds the last reported problem. Load, GetProjectList and GetRecentProject reset it to
       /// null on success, but AddedProject, DeleteProject and UpdateProject leave it as it was.
       /// </summary>
       private string _LastError = null;
       public string LastError
       {
           get { return _LastError; }
       }

       /// <summary>
       /// The load result is discarded here, so callers must check IsXmlLoad or LastError
       /// afterwards.
       /// </summary>
       public ProjectsManager(string XmlDocPath)
       {
           LoadProjectListXmlDoc(XmlDocPath);
       }
        

       /// <summary>
       /// Builds a skeleton with an empty manifest and a creattime meta holding the current local
       /// time as yyyy-MM-dd HH:mm:ss, then saves it and overwrites any existing file. Only the
       /// save is guarded, and a failure there returns false. Nothing is loaded into an instance,
       /// so a constructor call or LoadProjectListXmlDoc must follow.
       /// </summary>
       public static bool CreatProjectListXmlDoc(string XmlDocPath)
       {
           bool HaveDone = false;
           XmlDocument TempXmlDoc = new XmlDocument();
           StringBuilder TempSB = new StringBuilder();
           TempSB.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
           TempSB.Append("<package packagename=\"ProjectList\" packageguid=\"{A7B34F9A-0085-4A33-B887-5D751A0BA826}\">");
           TempSB.Append("<metadata>");
           TempSB.Append("<meta name=\"creatorname\" content=\"XXXXXX\"/>");
           TempSB.Append("<meta name=\"creatorversion\" content=\"XXXXXX\"/>");
           TempSB.Append("<meta name=\"xmldocversion\" content=\"XXXXXX\"/>");
           TempSB.Append("<meta name=\"creattime\" content=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"/>");
           TempSB.Append("<meta name=\"summary\" content=\"此文档为ProjectList文档\"/>");
           TempSB.Append("</metadata>");
           TempSB.Append("<manifest>");
           TempSB.Append("</manifest>");
           TempSB.Append("</package>");
           TempXmlDoc.InnerXml = TempSB.ToString();
           try
           {
               TempXmlDoc.Save(XmlDocPath);
               HaveDone = true;
           }
           catch { }
           return HaveDone;
       }

       /// <summary>
       /// Only the existence check is handled. A malformed file makes XmlDocument.Load throw, and
       /// the same XmlDocument instance is reused across repeated loads.
       /// </summary>
       public bool LoadProjectListXmlDoc(string XmlDocPath)
       {
           bool HaveDone = false;
           if (File.Exists(XmlDocPath))
           {
               if (ProjectListXmlDoc == null)
               {
                   ProjectListXmlDoc = new XmlDocument();
               }
               ProjectListXmlDoc.Load(XmlDocPath);
               PackageNode = ProjectListXmlDoc.DocumentElement;

               this._LastError = null;
               // The flag must be set before GetProjectListBaseInfo runs, because that method does
               // nothing but set an error while the flag is false.
               HaveDone = _IsXmlLoad=true;
               _XmlPath = XmlDocPath;
               GetProjectListBaseInfo();
           }
           else
           {
               this._LastError = "文档不存在";
           }
           return HaveDone;
       }

       public List<ProjectInfo> GetProjectList()
       {
           List<ProjectInfo> ProjectList = new List<ProjectInfo>();
           if (this._IsXmlLoad)
           {
               PNode1 = PackageNode.SelectSingleNode("manifest");
               if (PNode1 != null)
               {
                   if (PNode1.HasChildNodes)
                   {
                       ProjectInfo TempPI = null;
                       // Every child of manifest is read as an item, and all seven attributes must
                       // be present. Projects come back in document order.
                       foreach (XmlNode ns in PNode1)
                       {
                           TempPI = new ProjectInfo();
                           TempPI.ProjectID = ns.Attributes["id"].Value;
                           TempPI.ProjectName = ns.Attributes["name"].Value;
                           TempPI.CreatedTime = ns.Attributes["createtime"].Value;
                           TempPI.LastModifyTime = ns.Attributes["lastmodifytime"].Value;
                           TempPI.OfficeIntVer = ns.Attributes["officeintver"].Value;
                           TempPI.OfficeExtVer = ns.Attributes["officeextver"].Value;
                           TempPI.ProjectPath = ns.Attributes["href"].Value;
                           ProjectList.Add(TempPI);
                       }
                   }
               }
               this._LastError = null;
           }
           else
           {
               this._LastError = "文档没读入";
           }
           return ProjectList;
       }

       /// <summary>
       /// The package attributes and the metadata element must exist, or the lookups below throw. A
       /// missing meta entry leaves its property unchanged, so it may keep a value from an earlier
       /// load.
       /// </summary>
       public void GetProjectListBaseInfo()
       {
           if (this._IsXmlLoad)
           {
               this._PackageName = PackageNode.Attributes["packagename"].Value;
               this._PackageKey = PackageNode.Attributes["packageguid"].Value;
               PNode1 = PackageNode.SelectSingleNode("metadata");
               PNode2 = PNode1.SelectSingleNode("meta[@name=\"creatorname\"]");
               if (PNode2 != null) { this._CreatorName = PNode2.Attributes["content"].Value; }
               PNode2 = PNode1.SelectSingleNode("meta[@name=\"creatorversion\"]");
               if (PNode2 != null) { this._CreatorVersion = PNode2.Attributes["content"].Value; }
               PNode2 = PNode1.SelectSingleNode("meta[@name=\"xmldocversion\"]");
               if (PNode2 != null) { this._XmlDocVersion = PNode2.Attributes["content"].Value; }
               PNode2 = PNode1.SelectSingleNode("meta[@name=\"creattime\"]");
               if (PNode2 != null) { this._CreatTime = PNode2.Attributes["content"].Value; }
               PNode2 = PNode1.SelectSingleNode("meta[@name=\"summary\"]");
               if (PNode2 != null) { this._Summary = PNode2.Attributes["content"].Value; }
           }
           else
           {
               this._LastError = "文档没读入";
           }
       }

       /// <summary>
       /// The id is assigned here and written back into the caller's ProjectInfo through ref. The
       /// other fields are copied as given.
       /// </summary>
       public bool AddedProject(ref ProjectInfo AddedProject)
       {
           bool HaveDone = false;
           if (this._IsXmlLoad)
           {
               PNode1 = PackageNode.SelectSingleNode("manifest");
               if (PNode1 != null)
               {
                   XmlAttribute TempAttr=null;
                   int ProId = 1;
                   if (PNode1.HasChildNodes)
                   {
                       PNode2 = PNode1.LastChild;
                       // The new id is the last item's id plus one. For example, a last id of "7"
                       // gives "8", and an empty manifest gives "1". The last item's id must be
                       // integer text, or Convert.ToInt32 throws.
                       ProId = Convert.ToInt32(PNode2.Attributes["id"].Value) + 1;
                   }
                   PNode2 = ProjectListXmlDoc.CreateNode(XmlNodeType.Element, "item", null);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("id");
                   TempAttr.Value = AddedProject.ProjectID = ProId.ToString();
                   PNode2.Attributes.Append(TempAttr);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("name");
                   TempAttr.Value = AddedProject.ProjectName;
                   PNode2.Attributes.Append(TempAttr);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("createtime");
                   TempAttr.Value = AddedProject.CreatedTime;
                   PNode2.Attributes.Append(TempAttr);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("lastmodifytime");
                   TempAttr.Value = AddedProject.LastModifyTime;
                   PNode2.Attributes.Append(TempAttr);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("officeintver");
                   TempAttr.Value = AddedProject.OfficeIntVer;
                   PNode2.Attributes.Append(TempAttr);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("officeextver");
                   TempAttr.Value = AddedProject.OfficeExtVer;
                   PNode2.Attributes.Append(TempAttr);
                   TempAttr = ProjectListXmlDoc.CreateAttribute("href");
                   TempAttr.Value = AddedProject.ProjectPath;
                   PNode2.Attributes.Append(TempAttr);
                   PNode1.AppendChild(PNode2);
                   // The whole document is saved at once, so any unsaved state in it is written
                   // too.
                   ProjectListXmlDoc.Save(this._XmlPath);
                   HaveDone = true;
               }
           }
           return HaveDone;
       }
       public bool DeleteProject(string ProjectID)
       {
           bool HaveDone = false;
           if (this._IsXmlLoad)
           {
               // Finds the item whose id attribute equals ProjectID exactly as a string.
               PNode1 = PackageNode.SelectSingleNode("manifest/item[@id=\"" + ProjectID + "\"]");
               if (PNode1 != null)
               {
                   PNode1.ParentNode.RemoveChild(PNode1);
                   ProjectListXmlDoc.Save(this._XmlPath);
                   HaveDone = true;
               }
               else
               {
                   this._LastError = "节点没找到";
               }
           }
           return HaveDone;
       }
       public bool UpdateProject(ProjectInfo UpdateProject)
       {
           bool HaveDone = false;
           if (this._IsXmlLoad)
           {
               PNode1 = PackageNode.SelectSingleNode("manifest/item[@id=\"" + UpdateProject.ProjectID + "\"]");
               if (PNode1 != null)
               {
                   // This is a partial update: null fields are skipped, and id and createtime are
                   // never changed. Each targeted attribute must already exist on the item.
                   if (UpdateProject.ProjectName != null) { PNode1.Attributes["name"].Value = UpdateProject.ProjectName; }
                   if (UpdateProject.LastModifyTime != null) { PNode1.Attributes["lastmodifytime"].Value = UpdateProject.LastModifyTime; }
                   // The two Office version attributes are written only as a pair. If either one
                   // is null, both keep their old values.
                   if (UpdateProject.OfficeIntVer != null && UpdateProject.OfficeExtVer != null)
                   {
                       PNode1.Attributes["officeintver"].Value = UpdateProject.OfficeIntVer;
                       PNode1.Attributes["officeextver"].Value = UpdateProject.OfficeExtVer;
                   }
                   if (UpdateProject.ProjectPath != null) { PNode1.Attributes["href"].Value = UpdateProject.ProjectPath; }
                   ProjectListXmlDoc.Save(this._XmlPath);
                   HaveDone = true;
               }
               else
               {
                   this._LastError = "节点没找到";
               }
           }
           return HaveDone;
       }

       /// <summary>
       /// Builds a list sorted newest first by lastmodifytime, using insertion and trimming the
       /// list to ProjectCount after each insert. Items whose time does not parse are skipped. For
       /// example, with ProjectCount 2 and times 10:00, 12:00, 11:00, the list grows from [10] to
       /// [12,10] to [12,11,10], and the trim then leaves [12,11].
       /// </summary>
       public List<ProjectInfo> GetRecentProject(int ProjectCount)
       {
           List<ProjectInfo> ProjectList = new List<ProjectInfo>();
           if (this._IsXmlLoad)
           {
               PNode1 = PackageNode.SelectSingleNode("manifest");
               if (PNode1 != null)
               {
                   if (PNode1.HasChildNodes)
                   {
                       ProjectInfo TempPI = null;
                       DateTime TempTime;
                       int i = 0;
                       foreach (XmlNode ns in PNode1)
                       {
                           if (DateTime.TryParse(ns.Attributes["lastmodifytime"].Value, out TempTime))
                           {
                               for (i = 0; i < ProjectList.Count; i++)
                               {
                                   // The scan stops at the first entry older than the new one,
                                   // which gives the insert position. An entry with an equal time
                                   // does not stop it, so ties land after the entries already in
                                   // the list.
                                   if (DateTime.Parse(ProjectList[i].LastModifyTime) < TempTime) { break; }
                               }
                               if (ProjectList.Count == 0 || i <= ProjectList.Count)
                               {
                                   TempPI = new ProjectInfo();
                                   TempPI.ProjectID = ns.Attributes["id"].Value;
                                   TempPI.ProjectName = ns.Attributes["name"].Value;
                                   TempPI.CreatedTime = ns.Attributes["createtime"].Value;
                                   TempPI.LastModifyTime = ns.Attributes["lastmodifytime"].Value;
                                   TempPI.OfficeIntVer = ns.Attributes["officeintver"].Value;
                                   TempPI.OfficeExtVer = ns.Attributes["officeextver"].Value;
                                   TempPI.ProjectPath = ns.Attributes["href"].Value;
                                   ProjectList.Insert(i, TempPI);
                                   // Trimming drops the oldest entry after each insert, so a
                                   // ProjectCount of zero or less always yields an empty list.
                                   if (ProjectList.Count > ProjectCount)
                                   {
                                       ProjectList.RemoveAt(ProjectList.Count - 1);
                                   }
                               }
                           }
                           else { this._LastError = "节点转换错误"; }
                       }
                   }
               }
               this._LastError = null;
           }
           else
           {
               this._LastError = "文档没读入";
           }
           return ProjectList;
       }
    }
}
