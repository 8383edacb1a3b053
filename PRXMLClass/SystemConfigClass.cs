namespace PRXMLClass
{
    using DataStruct;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Xml;

    public static class SystemConfigClass
    {
        private static string _BackupPath = null;
        private static bool _IsXmlLoad = false;
        private static string _CreatorName = null;
        private static string _CreatorVersion = null;
        private static string _CreatTime = null;
        private static string _ContentLibraryPath = null;
        private static string _ExportPrjPath = null;
        private static string _ImportPrjPath = null;
        private static string _IsShowSaveDDMess = null;
        private static string _IsShowTipForm = null;
        private static string _LastCLFormLocation = null;
        private static string _LastCLFormSize = null;
        private static string _LastCLFormState = null;
        private static string _LastCLIstExpanded = null;
        private static string _LastCLLeftPaneSize = null;
        private static string _LastCLListViewSize = null;
        private static string _LastCLListViewState = null;
        private static string _LastCLPreViewSize = null;
        private static string _LastCLSelectedNodeID = null;
        private static string _LastDocNum = null;
        private static string _LastFEFormLocation = null;
        private static string _LastFEFormSize = null;
        private static string _LastFEIsExpanded = null;
        private static string _LastFELeftPaneSize = null;
        private static string _LastFMFormLocation = null;
        private static string _LastFMFormSize = null;
        private static string _LastFMFormState = null;
        private static string _LastFMIstExpanded = null;
        private static string _LastFMLeftPaneSize = null;
        private static string _LastFMListViewSize = null;
        private static string _LastFMListViewState = null;
        private static string _LastFMPreViewSize = null;
        private static string _LastFMSelectedNodeID = null;
        private static string _LastIEFormLocation = null;
        private static string _LastIEFormSize = null;
        private static string _LastIEIsExpanded = null;
        private static string _LastIELeftPaneSize = null;
        private static string _LastPRFormLocation = null;
        private static string _LastPRFormSize = null;
        private static string _LastPRFormState = null;
        private static string _LastPRIsExpanded = null;
        private static string _LastPRLeftPaneSize = null;
        private static string _LastPPTNum = null;
        private static string _LastXlsNum = null;
        private static string _NewPrjPath = null;
        private static string _OpenDocPath = null;
        private static string _OpenPrjPath = null;
        private static string _PackageKey = null;
        private static string _PackageName = null;
        private static string _ProjectListPath = null;
        private static string _RestorePath = null;
        private static string _Summary = null;
        private static string _XmlDocVersion = null;
        private static string _XmlPath = null;
        private static System.Xml.XmlNode PackageNode = null;
        private static System.Xml.XmlNode PNode1 = null;
        private static System.Xml.XmlNode PNode2 = null;
        private static List<DataStruct.OfficeInfo> _OfficeSupports = null;
        private static string _LastError = null;
        private static System.Xml.XmlDocument SystemConfigXmlDoc = null;

        public static bool CreatSystemConfigXmlDoc(string ProductName, string PRVersion, string PRLanguage, string OS, string OSLanguage, List<DataStruct.OfficeInfo> NewOfficeInfoList, string ProjectListXmlRel, string ContentLibraryXmlRel, string XmlDocPath)
        {
            bool flag = false;
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
            builder.Append("<package packagename=\"SystemConfig\" packageguid=\"{A7B34F9A-0085-4A33-B887-5D751A0BA826}\">");
            builder.Append("<metadata>");
            builder.Append("<meta name=\"creatorname\" content=\"XXXXXX\"/>");
            builder.Append("<meta name=\"creatorversion\" content=\"XXXXXX\"/>");
            builder.Append("<meta name=\"xmldocversion\" content=\"XXXXXX\"/>");
            builder.Append("<meta name=\"creattime\" content=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"/>");
            builder.Append("<meta name=\"summary\" content=\"此文档为SystemConfig文档\"/>");
            builder.Append("</metadata>");
            builder.Append("<baseinfo>");
            builder.Append("<generator name=\"" + ProductName + "\" version=\"" + PRVersion + "\" language=\"" + PRLanguage + "\" OS=\"" + OS + "\" OSlanguage=\"" + OSLanguage + "\"/>");
            builder.Append("<offices>");
            foreach (DataStruct.OfficeInfo office in NewOfficeInfoList)
            {
                builder.Append("<office code=\"" + office.OfficeCode + "\" name=\"" + office.OfficeName + "\" guid=\"" + office.GUID + "\" internalversion=\"" + office.InternalVersion + "\" externalversion=\"" + office.ExternalVersion + "\">");
                builder.Append("<pias>");
                foreach (DataStruct.PiaInfo pia in office.PiaInfoList)
                {
                    builder.Append("<pia code=\"" + pia.PiaCode + "\" name=\"" + pia.PiaName + "\" target=\"" + pia.PiaTarget + "\" refcode=\"" + pia.PiaRefCode + "\" refname=\"" + pia.PiaRefName + "\" href=\"" + pia.PiaRefPath + "\">");
                    builder.Append("</pia>");
                }
                builder.Append("</pias>");
                builder.Append("<documents>");
                foreach (DataStruct.DocumentInfo docInfo in office.DocInfoList)
                {
                    builder.Append("<document code=\"" + docInfo.DocumentCode + "\" name=\"" + docInfo.DocumentName + "\">");
                    builder.Append("<refpias>");
                    foreach (string str in docInfo.RefPiaList)
                    {
                        builder.Append("<refpia refpia=\"" + str + "\"/>");
                    }
                    builder.Append("</refpias>");
                    builder.Append("<newfilename><![CDATA[" + docInfo.NewFileName + "]]></newfilename>");
                    builder.Append("<summary><![CDATA[" + docInfo.Summary + "]]></summary>");
                    builder.Append("</document>");
                }
                builder.Append("</documents>");
                builder.Append("</office>");
            }
            builder.Append("</offices>");
            builder.Append("</baseinfo>");
            builder.Append("<rels>");
            builder.Append("<rel relname=\"ProjectList\" href=\"" + ProjectListXmlRel + "\" createtime=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"  lastmodifytime=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"></rel>");
            builder.Append("<rel relname=\"ContentLibrary\" href=\"" + ContentLibraryXmlRel + "\" createtime=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"  lastmodifytime=\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\"></rel>");
            builder.Append("</rels>");
            builder.Append("<setting>");
            builder.Append("</setting>");
            builder.Append("</package>");
            document.InnerXml = builder.ToString();
            try
            {
                document.Save(XmlDocPath);
                flag = true;
            }
            catch
            {
            }
            return flag;
        }

        public static void GetProjectBaseInfo()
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

        public static void GetRels()
        {
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("rels");
                PNode2 = PNode1.SelectSingleNode("rel[@relname=\"ProjectList\"]");
                if (PNode2 != null)
                {
                    _ProjectListPath = PNode2.Attributes["href"].Value;
                }
                PNode2 = PNode1.SelectSingleNode("rel[@relname=\"ContentLibrary\"]");
                if (PNode2 != null)
                {
                    _ContentLibraryPath = PNode2.Attributes["href"].Value;
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
        }

        public static void GetSettingInfo()
        {
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("setting");
                if ((PNode1 != null) && PNode1.HasChildNodes)
                {
                    foreach (System.Xml.XmlNode node in PNode1.ChildNodes)
                    {
                        switch (node.Attributes["optname"].Value)
                        {
                            case "openprjpath":
                                _OpenPrjPath = node.Attributes["optvalue"].Value;
                                continue;

                            case "newprjpath":
                                _NewPrjPath = node.Attributes["optvalue"].Value;
                                continue;

                            case "importprjpath":
                                _ImportPrjPath = node.Attributes["optvalue"].Value;
                                continue;

                            case "exportprjpath":
                                _ExportPrjPath = node.Attributes["optvalue"].Value;
                                continue;

                            case "opendocpath":
                                _OpenDocPath = node.Attributes["optvalue"].Value;
                                continue;

                            case "backuppath":
                                _BackupPath = node.Attributes["optvalue"].Value;
                                continue;

                            case "restorepath":
                                _RestorePath = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastdocnum":
                                _LastDocNum = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastxlsnum":
                                _LastXlsNum = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastpptnum":
                                _LastPPTNum = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclformsize":
                                _LastCLFormSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclformloc":
                                _LastCLFormLocation = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastcllvsize":
                                _LastCLListViewSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclpvsize":
                                _LastCLPreViewSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastcllvstate":
                                _LastCLListViewState = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclsnid":
                                _LastCLSelectedNodeID = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclisexpanded":
                                _LastCLIstExpanded = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclformstate":
                                _LastCLFormState = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastclleftpanesize":
                                _LastCLLeftPaneSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmformsize":
                                _LastFMFormSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmformloc":
                                _LastFMFormLocation = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmlvsize":
                                _LastFMListViewSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmpvsize":
                                _LastFMPreViewSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmlvstate":
                                _LastFMListViewState = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmsnid":
                                _LastFMSelectedNodeID = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmisexpanded":
                                _LastFMIstExpanded = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmformstate":
                                _LastFMFormState = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfmleftpanesize":
                                _LastFMLeftPaneSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastieformsize":
                                _LastIEFormSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastieformloc":
                                _LastIEFormLocation = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastielpsize":
                                _LastIELeftPaneSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastieisexpanded":
                                _LastIEIsExpanded = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfeformsize":
                                _LastFEFormSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfeformloc":
                                _LastFEFormLocation = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfelpsize":
                                _LastFELeftPaneSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastfeisexpanded":
                                _LastFEIsExpanded = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastprformsize":
                                _LastPRFormSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastprformloc":
                                _LastPRFormLocation = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastprlpsize":
                                _LastPRLeftPaneSize = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastprisexpanded":
                                _LastPRIsExpanded = node.Attributes["optvalue"].Value;
                                continue;

                            case "isshowsaveddmess":
                                _IsShowSaveDDMess = node.Attributes["optvalue"].Value;
                                continue;

                            case "isshowtipform":
                                _IsShowTipForm = node.Attributes["optvalue"].Value;
                                continue;

                            case "lastprformstate":
                                _LastPRFormState = node.Attributes["optvalue"].Value;
                                continue;
                        }
                    }
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
        }

        public static List<DataStruct.OfficeInfo> GetDefaultOfficeSupportInfo()
        {
            List<DataStruct.OfficeInfo> list = new List<DataStruct.OfficeInfo>();
            DataStruct.OfficeInfo office = new DataStruct.OfficeInfo();
            office.OfficeCode = "Office2007";
            office.OfficeName = "microsoft office 2007";
            office.GUID = "{84FBEEC1-EFE3-4a78-84A1-3AF4D8C7DA61}";
            office.InternalVersion = "office12";
            office.ExternalVersion = "office2007";
            office.PiaInfoList = new List<DataStruct.PiaInfo>();
            DataStruct.PiaInfo pia = new DataStruct.PiaInfo();
            pia.PiaCode = "office";
            pia.PiaName = "office";
            pia.PiaTarget = "office";
            pia.PiaRefCode = "2.3";
            pia.PiaRefName = "microsoft Office 12.0 Object Library";
            pia.PiaRefPath = @"\Program Files\Common Files\Microsoft Shared\OFFICE11\MSO.DLL";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "word";
            pia.PiaName = "word";
            pia.PiaTarget = "word";
            pia.PiaRefCode = "8.3";
            pia.PiaRefName = "microsoft word 12.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSWORD.OLB";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "excel";
            pia.PiaName = "excel";
            pia.PiaTarget = "excel";
            pia.PiaRefCode = "1.5";
            pia.PiaRefName = "microsoft excel 12.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\excel.exe";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "powerpoint";
            pia.PiaName = "powerpoint";
            pia.PiaTarget = "powerpoint";
            pia.PiaRefCode = "2.8";
            pia.PiaRefName = "microsoft powerpoint 12.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSPPT.OLB";
            office.PiaInfoList.Add(pia);
            office.DocInfoList = new List<DataStruct.DocumentInfo>();
            DataStruct.DocumentInfo docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "word";
            docInfo.DocumentName = "word";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("word");
            docInfo.NewFileName = "NewPowerReuse.doc";
            docInfo.Summary = "PowerReuse's Word";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "excel";
            docInfo.DocumentName = "excel";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("excel");
            docInfo.NewFileName = "NewPowerReuse.xls";
            docInfo.Summary = "PowerReuse's Excel";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "powerpoint";
            docInfo.DocumentName = "powerpoint";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("powerpoint");
            docInfo.NewFileName = "NewPowerReuse.ppt";
            docInfo.Summary = "PowerReuse's PowerPoint";
            office.DocInfoList.Add(docInfo);
            list.Add(office);
            office = new DataStruct.OfficeInfo();
            office.OfficeCode = "Office2003";
            office.OfficeName = "microsoft office 2003";
            office.GUID = "{84FBEEC1-EFE3-4a78-84A1-3AF4D8C7DA61}";
            office.InternalVersion = "office11";
            office.ExternalVersion = "office2003";
            office.PiaInfoList = new List<DataStruct.PiaInfo>();
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "office";
            pia.PiaName = "office";
            pia.PiaTarget = "office";
            pia.PiaRefCode = "2.3";
            pia.PiaRefName = "microsoft Office 11.0 Object Library";
            pia.PiaRefPath = @"\Program Files\Common Files\Microsoft Shared\OFFICE11\MSO.DLL";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "word";
            pia.PiaName = "word";
            pia.PiaTarget = "word";
            pia.PiaRefCode = "8.3";
            pia.PiaRefName = "microsoft word 11.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSWORD.OLB";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "excel";
            pia.PiaName = "excel";
            pia.PiaTarget = "excel";
            pia.PiaRefCode = "1.5";
            pia.PiaRefName = "microsoft excel 11.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\excel.exe";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "powerpoint";
            pia.PiaName = "powerpoint";
            pia.PiaTarget = "powerpoint";
            pia.PiaRefCode = "2.8";
            pia.PiaRefName = "microsoft powerpoint 11.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSPPT.OLB";
            office.PiaInfoList.Add(pia);
            office.DocInfoList = new List<DataStruct.DocumentInfo>();
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "word";
            docInfo.DocumentName = "word";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("word");
            docInfo.NewFileName = "NewPowerReuse.doc";
            docInfo.Summary = "PowerReuse's Word";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "excel";
            docInfo.DocumentName = "excel";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("excel");
            docInfo.NewFileName = "NewPowerReuse.xls";
            docInfo.Summary = "PowerReuse's Excel";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "powerpoint";
            docInfo.DocumentName = "powerpoint";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("powerpoint");
            docInfo.NewFileName = "NewPowerReuse.ppt";
            docInfo.Summary = "PowerReuse's PowerPoint";
            office.DocInfoList.Add(docInfo);
            list.Add(office);
            office = new DataStruct.OfficeInfo();
            office.OfficeCode = "OfficeXP";
            office.OfficeName = "microsoft office XP";
            office.GUID = "{84FBEEC1-EFE3-4a78-84A1-3AF4D8C7DA61}";
            office.InternalVersion = "office10";
            office.ExternalVersion = "officeXP";
            office.PiaInfoList = new List<DataStruct.PiaInfo>();
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "office";
            pia.PiaName = "office";
            pia.PiaTarget = "office";
            pia.PiaRefCode = "2.3";
            pia.PiaRefName = "microsoft Office 10.0 Object Library";
            pia.PiaRefPath = @"\Program Files\Common Files\Microsoft Shared\OFFICE11\MSO.DLL";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "word";
            pia.PiaName = "word";
            pia.PiaTarget = "word";
            pia.PiaRefCode = "8.3";
            pia.PiaRefName = "microsoft word 10.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSWORD.OLB";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "excel";
            pia.PiaName = "excel";
            pia.PiaTarget = "excel";
            pia.PiaRefCode = "1.5";
            pia.PiaRefName = "microsoft excel 10.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\excel.exe";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "powerpoint";
            pia.PiaName = "powerpoint";
            pia.PiaTarget = "powerpoint";
            pia.PiaRefCode = "2.8";
            pia.PiaRefName = "microsoft powerpoint 10.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSPPT.OLB";
            office.PiaInfoList.Add(pia);
            office.DocInfoList = new List<DataStruct.DocumentInfo>();
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "word";
            docInfo.DocumentName = "word";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("word");
            docInfo.NewFileName = "NewPowerReuse.doc";
            docInfo.Summary = "PowerReuse's Word";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "excel";
            docInfo.DocumentName = "excel";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("excel");
            docInfo.NewFileName = "NewPowerReuse.xls";
            docInfo.Summary = "PowerReuse's Excel";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "powerpoint";
            docInfo.DocumentName = "powerpoint";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("powerpoint");
            docInfo.NewFileName = "NewPowerReuse.ppt";
            docInfo.Summary = "PowerReuse's PowerPoint";
            office.DocInfoList.Add(docInfo);
            list.Add(office);
            office = new DataStruct.OfficeInfo();
            office.OfficeCode = "Office2000";
            office.OfficeName = "microsoft office 2000";
            office.GUID = "{84FBEEC1-EFE3-4a78-84A1-3AF4D8C7DA61}";
            office.InternalVersion = "office9";
            office.ExternalVersion = "office2000";
            office.PiaInfoList = new List<DataStruct.PiaInfo>();
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "office";
            pia.PiaName = "office";
            pia.PiaTarget = "office";
            pia.PiaRefCode = "2.3";
            pia.PiaRefName = "microsoft Office 9.0 Object Library";
            pia.PiaRefPath = @"\Program Files\Common Files\Microsoft Shared\OFFICE11\MSO.DLL";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "word";
            pia.PiaName = "word";
            pia.PiaTarget = "word";
            pia.PiaRefCode = "8.3";
            pia.PiaRefName = "microsoft word 9.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSWORD.OLB";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "excel";
            pia.PiaName = "excel";
            pia.PiaTarget = "excel";
            pia.PiaRefCode = "1.5";
            pia.PiaRefName = "microsoft excel 9.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\excel.exe";
            office.PiaInfoList.Add(pia);
            pia = new DataStruct.PiaInfo();
            pia.PiaCode = "powerpoint";
            pia.PiaName = "powerpoint";
            pia.PiaTarget = "powerpoint";
            pia.PiaRefCode = "2.8";
            pia.PiaRefName = "microsoft powerpoint 9.0 object library";
            pia.PiaRefPath = @"\Microsoft Office\OFFICE11\MSPPT.OLB";
            office.PiaInfoList.Add(pia);
            office.DocInfoList = new List<DataStruct.DocumentInfo>();
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "word";
            docInfo.DocumentName = "word";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("word");
            docInfo.NewFileName = "NewPowerReuse.doc";
            docInfo.Summary = "PowerReuse's Word";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "excel";
            docInfo.DocumentName = "excel";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("excel");
            docInfo.NewFileName = "NewPowerReuse.xls";
            docInfo.Summary = "PowerReuse's Excel";
            office.DocInfoList.Add(docInfo);
            docInfo = new DataStruct.DocumentInfo();
            docInfo.DocumentCode = "powerpoint";
            docInfo.DocumentName = "powerpoint";
            docInfo.RefPiaList = new List<string>();
            docInfo.RefPiaList.Add("office");
            docInfo.RefPiaList.Add("powerpoint");
            docInfo.NewFileName = "NewPowerReuse.ppt";
            docInfo.Summary = "PowerReuse's PowerPoint";
            office.DocInfoList.Add(docInfo);
            list.Add(office);
            return list;
        }

        public static List<DataStruct.OfficeInfo> GetOfficeSupportInfo()
        {
            List<DataStruct.OfficeInfo> list = null;
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("baseinfo/offices");
                if ((PNode1 != null) && PNode1.HasChildNodes)
                {
                    list = new List<DataStruct.OfficeInfo>();
                    DataStruct.OfficeInfo office = null;
                    DataStruct.PiaInfo pia = null;
                    DataStruct.DocumentInfo docInfo = null;
                    System.Xml.XmlNode node = null;
                    foreach (System.Xml.XmlNode officeNode in PNode1.ChildNodes)
                    {
                        office = new DataStruct.OfficeInfo();
                        office.OfficeCode = officeNode.Attributes["code"].Value;
                        office.OfficeName = officeNode.Attributes["name"].Value;
                        office.GUID = officeNode.Attributes["guid"].Value;
                        office.InternalVersion = officeNode.Attributes["internalversion"].Value;
                        office.ExternalVersion = officeNode.Attributes["externalversion"].Value;
                        PNode2 = officeNode.SelectSingleNode("pias");
                        if ((PNode2 != null) && PNode2.HasChildNodes)
                        {
                            office.PiaInfoList = new List<DataStruct.PiaInfo>();
                            foreach (System.Xml.XmlNode piaNode in PNode2.ChildNodes)
                            {
                                pia = new DataStruct.PiaInfo();
                                pia.PiaCode = piaNode.Attributes["code"].Value;
                                pia.PiaName = piaNode.Attributes["name"].Value;
                                pia.PiaRefCode = piaNode.Attributes["refcode"].Value;
                                pia.PiaRefName = piaNode.Attributes["refname"].Value;
                                pia.PiaTarget = piaNode.Attributes["target"].Value;
                                pia.PiaRefPath = piaNode.Attributes["href"].Value;
                                office.PiaInfoList.Add(pia);
                            }
                        }
                        PNode2 = officeNode.SelectSingleNode("documents");
                        if ((PNode2 != null) && PNode2.HasChildNodes)
                        {
                            office.DocInfoList = new List<DataStruct.DocumentInfo>();
                            foreach (System.Xml.XmlNode docNode in PNode2.ChildNodes)
                            {
                                docInfo = new DataStruct.DocumentInfo();
                                docInfo.DocumentCode = docNode.Attributes["code"].Value;
                                docInfo.DocumentName = docNode.Attributes["name"].Value;
                                node = docNode.SelectSingleNode("newfilename");
                                if (node != null)
                                {
                                    docInfo.NewFileName = node.InnerText;
                                }
                                node = docNode.SelectSingleNode("summary");
                                if (node != null)
                                {
                                    docInfo.Summary = node.InnerText;
                                }
                                node = docNode.SelectSingleNode("refpias");
                                if ((node != null) && node.HasChildNodes)
                                {
                                    docInfo.RefPiaList = new List<string>();
                                    foreach (System.Xml.XmlNode refPiaNode in node.ChildNodes)
                                    {
                                        docInfo.RefPiaList.Add(refPiaNode.Attributes["refpia"].Value);
                                    }
                                }
                                office.DocInfoList.Add(docInfo);
                            }
                        }
                        list.Add(office);
                    }
                }
                else
                {
                    _LastError = "没有Office引用根节点";
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
            return list;
        }

        public static bool LoadSystemConfigXmlDoc(string XmlDocPath)
        {
            bool flag = false;
            if (File.Exists(XmlDocPath))
            {
                if (SystemConfigXmlDoc == null)
                {
                    SystemConfigXmlDoc = new System.Xml.XmlDocument();
                    SystemConfigXmlDoc.XmlResolver = null;
                }
                SystemConfigXmlDoc.Load(XmlDocPath);
                PackageNode = SystemConfigXmlDoc.DocumentElement;
                _LastError = null;
                flag = _IsXmlLoad = true;
                _XmlPath = XmlDocPath;
                GetProjectBaseInfo();
                GetRels();
                GetSettingInfo();
            }
            else
            {
                _LastError = "XML文档不存在";
            }
            return flag;
        }

        private static bool SetSettingInfo(string OptionName, string OptionValue)
        {
            bool flag = false;
            if (_IsXmlLoad)
            {
                PNode1 = PackageNode.SelectSingleNode("setting");
                if (PNode1 != null)
                {
                    PNode2 = PNode1.SelectSingleNode("option[@optname=\"" + OptionName + "\"]");
                    if (PNode2 == null)
                    {
                        PNode2 = SystemConfigXmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "option", null);
                        System.Xml.XmlAttribute node = SystemConfigXmlDoc.CreateAttribute("optname");
                        node.Value = OptionName;
                        PNode2.Attributes.Append(node);
                        node = SystemConfigXmlDoc.CreateAttribute("optvalue");
                        node.Value = OptionValue;
                        PNode2.Attributes.Append(node);
                        PNode1.AppendChild(PNode2);
                    }
                    else
                    {
                        PNode2.Attributes["optvalue"].Value = OptionValue;
                    }
                    SystemConfigXmlDoc.Save(_XmlPath);
                    flag = true;
                }
            }
            else
            {
                _LastError = "XML文档没读入";
            }
            return flag;
        }

        public static bool IsXmlLoad
        {
            get { return  _IsXmlLoad; }
        }

        public static string XmlPath
        {
            get { return  _XmlPath; }
        }

        public static string PackageName
        {
            get { return  _PackageName; }
        }

        public static string PackageKey
        {
            get { return  _PackageKey; }
        }

        public static string CreatorName
        {
            get { return  _CreatorName; }
        }

        public static string CreatorVersion
        {
            get { return  _CreatorVersion; }
        }

        public static string XmlDocVersion
        {
            get { return  _XmlDocVersion; }
        }

        public static string CreatTime
        {
            get { return  _CreatTime; }
        }

        public static string Summary
        {
            get { return  _Summary; }
        }

        public static string ProjectListPath
        {
            get { return  _ProjectListPath; }
        }

        public static string ContentLibraryPath
        {
            get { return  _ContentLibraryPath; }
        }

        public static string OpenPrjPath
        {
            get { return _OpenPrjPath;
            }
            set
            {
                if (SetSettingInfo("openprjpath", value))
                {
                    _OpenPrjPath = value;
                }
            }
        }

        public static string NewPrjPath
        {
            get { return  _NewPrjPath;
            }
            set
            {
                if (SetSettingInfo("newprjpath", value))
                {
                    _NewPrjPath = value;
                }
            }
        }

        public static string ImportPrjPath
        {
            get { return  _ImportPrjPath;
            }
            set
            {
                if (SetSettingInfo("importprjpath", value))
                {
                    _ImportPrjPath = value;
                }
            }
        }

        public static string ExportPrjPath
        {
            get { return  _ExportPrjPath;
            }
            set
            {
                if (SetSettingInfo("exportprjpath", value))
                {
                    _ExportPrjPath = value;
                }
            }
        }

        public static string OpenDocPath
        {
            get { return  _OpenDocPath;
            }
            set
            {
                if (SetSettingInfo("opendocpath", value))
                {
                    _OpenDocPath = value;
                }
            }
        }

        public static string BackupPath
        {
            get { return  _BackupPath;
            }
            set
            {
                if (SetSettingInfo("backuppath", value))
                {
                    _BackupPath = value;
                }
            }
        }

        public static string RestorePath
        {
            get { return  _RestorePath;
            }
            set
            {
                if (SetSettingInfo("restorepath", value))
                {
                    _RestorePath = value;
                }
            }
        }

        public static string LastDocNum
        {
            get { return  _LastDocNum;
            }
            set
            {
                if (SetSettingInfo("lastdocnum", value))
                {
                    _LastDocNum = value;
                }
            }
        }

        public static string LastXlsNum
        {
            get { return  _LastXlsNum;
            }
            set
            {
                if (SetSettingInfo("lastxlsnum", value))
                {
                    _LastXlsNum = value;
                }
            }
        }

        public static string LastPPTNum
        {
            get { return  _LastPPTNum;
            }
            set
            {
                if (SetSettingInfo("lastpptnum", value))
                {
                    _LastPPTNum = value;
                }
            }
        }

        public static string LastCLFormSize
        {
            get { return  _LastCLFormSize;
            }
            set
            {
                if (SetSettingInfo("lastclformsize", value))
                {
                    _LastCLFormSize = value;
                }
            }
        }

        public static string LastCLFormLocation
        {
            get { return  _LastCLFormLocation;
            }
            set
            {
                if (SetSettingInfo("lastclformloc", value))
                {
                    _LastCLFormLocation = value;
                }
            }
        }

        public static string LastCLListViewSize
        {
            get { return  _LastCLListViewSize;
            }
            set
            {
                if (SetSettingInfo("lastcllvsize", value))
                {
                    _LastCLListViewSize = value;
                }
            }
        }

        public static string LastCLPreViewSize
        {
            get { return  _LastCLPreViewSize;
            }
            set
            {
                if (SetSettingInfo("lastclpvsize", value))
                {
                    _LastCLPreViewSize = value;
                }
            }
        }

        public static string LastCLListViewState
        {
            get { return  _LastCLListViewState;
            }
            set
            {
                if (SetSettingInfo("lastcllvstate", value))
                {
                    _LastCLListViewState = value;
                }
            }
        }

        public static string LastCLSelectedNodeID
        {
            get { return  _LastCLSelectedNodeID;
            }
            set
            {
                if (SetSettingInfo("lastclsnid", value))
                {
                    _LastCLSelectedNodeID = value;
                }
            }
        }

        public static string LastCLIstExpanded
        {
            get { return  _LastCLIstExpanded;
            }
            set
            {
                if (SetSettingInfo("lastclisexpanded", value))
                {
                    _LastCLIstExpanded = value;
                }
            }
        }

        public static string LastCLFormState
        {
            get { return  _LastCLFormState;
            }
            set
            {
                if (SetSettingInfo("lastclformstate", value))
                {
                    _LastCLFormState = value;
                }
            }
        }

        public static string LastCLLeftPaneSize
        {
            get { return  _LastCLLeftPaneSize;
            }
            set
            {
                if (SetSettingInfo("lastclleftpanesize", value))
                {
                    _LastCLLeftPaneSize = value;
                }
            }
        }

        public static string LastFMFormSize
        {
            get { return  _LastFMFormSize;
            }
            set
            {
                if (SetSettingInfo("lastfmformsize", value))
                {
                    _LastFMFormSize = value;
                }
            }
        }

        public static string LastFMFormLocation
        {
            get { return  _LastFMFormLocation;
            }
            set
            {
                if (SetSettingInfo("lastfmformloc", value))
                {
                    _LastFMFormLocation = value;
                }
            }
        }

        public static string LastFMListViewSize
        {
            get { return  _LastFMListViewSize;
            }
            set
            {
                if (SetSettingInfo("lastfmlvsize", value))
                {
                    _LastFMListViewSize = value;
                }
            }
        }

        public static string LastFMPreViewSize
        {
            get { return  _LastFMPreViewSize;
            }
            set
            {
                if (SetSettingInfo("lastfmpvsize", value))
                {
                    _LastFMPreViewSize = value;
                }
            }
        }

        public static string LastFMListViewState
        {
            get { return  _LastFMListViewState;
            }
            set
            {
                if (SetSettingInfo("lastfmlvstate", value))
                {
                    _LastFMListViewState = value;
                }
            }
        }

        public static string LastFMSelectedNodeID
        {
            get { return  _LastFMSelectedNodeID;
            }
            set
            {
                if (SetSettingInfo("lastfmsnid", value))
                {
                    _LastFMSelectedNodeID = value;
                }
            }
        }

        public static string LastFMIstExpanded
        {
            get { return  _LastFMIstExpanded;
            }
            set
            {
                if (SetSettingInfo("lastfmisexpanded", value))
                {
                    _LastFMIstExpanded = value;
                }
            }
        }

        public static string LastFMFormState
        {
            get { return  _LastFMFormState;
            }
            set
            {
                if (SetSettingInfo("lastfmformstate", value))
                {
                    _LastFMFormState = value;
                }
            }
        }

        public static string LastFMLeftPaneSize
        {
            get { return  _LastFMLeftPaneSize;
            }
            set
            {
                if (SetSettingInfo("lastfmleftpanesize", value))
                {
                    _LastFMLeftPaneSize = value;
                }
            }
        }

        public static string LastIEFormSize
        {
            get { return  _LastIEFormSize;
            }
            set
            {
                if (SetSettingInfo("lastieformsize", value))
                {
                    _LastIEFormSize = value;
                }
            }
        }

        public static string LastIEFormLocation
        {
            get { return  _LastIEFormLocation;
            }
            set
            {
                if (SetSettingInfo("lastieformloc", value))
                {
                    _LastIEFormLocation = value;
                }
            }
        }

        public static string LastIELeftPaneSize
        {
            get { return  _LastIELeftPaneSize;
            }
            set
            {
                if (SetSettingInfo("lastielpsize", value))
                {
                    _LastIELeftPaneSize = value;
                }
            }
        }

        public static string LastIEIsExpanded
        {
            get { return  _LastIEIsExpanded;
            }
            set
            {
                if (SetSettingInfo("lastieisexpanded", value))
                {
                    _LastIEIsExpanded = value;
                }
            }
        }

        public static string LastFEFormSize
        {
            get { return  _LastFEFormSize;
            }
            set
            {
                if (SetSettingInfo("lastfeformsize", value))
                {
                    _LastFEFormSize = value;
                }
            }
        }

        public static string LastFEFormLocation
        {
            get { return  _LastFEFormLocation;
            }
            set
            {
                if (SetSettingInfo("lastfeformloc", value))
                {
                    _LastFEFormLocation = value;
                }
            }
        }

        public static string LastFELeftPaneSize
        {
            get { return  _LastFELeftPaneSize;
            }
            set
            {
                if (SetSettingInfo("lastfelpsize", value))
                {
                    _LastFELeftPaneSize = value;
                }
            }
        }

        public static string LastFEIsExpanded
        {
            get { return  _LastFEIsExpanded;
            }
            set
            {
                if (SetSettingInfo("lastfeisexpanded", value))
                {
                    _LastFEIsExpanded = value;
                }
            }
        }

        public static string LastPRFormSize
        {
            get { return  _LastPRFormSize;
            }
            set
            {
                if (SetSettingInfo("lastprformsize", value))
                {
                    _LastPRFormSize = value;
                }
            }
        }

        public static string LastPRFormLocation
        {
            get { return  _LastPRFormLocation;
            }
            set
            {
                if (SetSettingInfo("lastprformloc", value))
                {
                    _LastPRFormLocation = value;
                }
            }
        }

        public static string LastPRLeftPaneSize
        {
            get { return  _LastPRLeftPaneSize;
            }
            set
            {
                if (SetSettingInfo("lastprlpsize", value))
                {
                    _LastPRLeftPaneSize = value;
                }
            }
        }

        public static string LastPRIsExpanded
        {
            get { return  _LastPRIsExpanded;
            }
            set
            {
                if (SetSettingInfo("lastprisexpanded", value))
                {
                    _LastPRIsExpanded = value;
                }
            }
        }

        public static string IsShowSaveDDMess
        {
            get { return  _IsShowSaveDDMess;
            }
            set
            {
                if (SetSettingInfo("isshowsaveddmess", value))
                {
                    _IsShowSaveDDMess = value;
                }
            }
        }

        public static string IsShowTipForm
        {
            get { return  _IsShowTipForm;
            }
            set
            {
                if (SetSettingInfo("isshowtipform", value))
                {
                    _IsShowTipForm = value;
                }
            }
        }

        public static string LastPRFormState
        {
            get { return  _LastPRFormState;
            }
            set
            {
                if (SetSettingInfo("lastprformstate", value))
                {
                    _LastPRFormState = value;
                }
            }
        }

        public static List<DataStruct.OfficeInfo> OfficeSupports
        {
            get { return  _OfficeSupports;
            }
        }

        public static string LastError
        {
            get { return  _LastError;
            }
        }
    }
}
