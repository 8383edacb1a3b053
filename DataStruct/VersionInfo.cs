/*
 * Detects the installed Office through RegistryCommand when constructed, then derives from that
 * version the file dialog filter, document extensions, template paths and DotNetBar form style.
 * The constructor must run SetOfficeVersion before SetFeil, because SetFeil reads only the
 * detected _OfficeVersion; setting Version later runs SetFeil again. IsMatchingOfficePRInstall
 * combines a registry check with InstallOfficePIA, which looks for the Office, Word, Excel and
 * PowerPoint interop assemblies one after another. CheckOfficeVerCompatible compares a requested
 * version with the detected one and reports which way a mismatch goes, and CheckVista64 is a
 * standalone folder probe.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace DataStruct
{
    /// <summary>
    /// 与载入office版本匹配的相关对应常量或参数
    /// </summary>
    public class VersionInfo
    {
        //office2003文档打开格式过滤器
        const string Ver2003DocFilter = "MS Office Files(*.doc;*.xls;*.ppt)|*.doc;*.xls;*.ppt|Word(*.doc)|*.doc|Excel(*.xls)|*.xls|PowerPoint(*.ppt)|*.ppt";
        //office2007文档打开格式过滤器
        const string Ver2007DocFilter = "MS Office Files(*.doc;*.xls;*.ppt;*.docx;*.xlsx;*.pptx)|*.doc;*.xls;*.ppt;*.docx;*.xlsx;*.pptx|Word(*.doc;*.docx)|*.doc;*.docx|Excel(*.xls;*.xlsx)|*.xls;*.xlsx|PowerPoint(*.ppt;*.pptx)|*.ppt;*.pptx";

        /// <summary>
        /// Office 2000 and XP both map to the Office2000 bar style; SetFeil uses VerXPFormStyle for
        /// both of those versions.
        /// </summary>
        const eDotNetBarStyle Ver2000FormStyle = eDotNetBarStyle.Office2000;
        const eDotNetBarStyle VerXPFormStyle = eDotNetBarStyle.Office2000;
        const eDotNetBarStyle Ver2003FormStyle = eDotNetBarStyle.Office2003;
        const eDotNetBarStyle Ver2007FormStyle = eDotNetBarStyle.Office2007;

        #region 状态属性
        /******************Private********************/
        //文档打开格式过虑器
        private string _OfficeDocFilter = "All Files(*.*)|*.*";
        //Word文档后缀名
        private string _WrodExtension = ".doc";
        //Excel文档后缀名
        private string _ExcelExtension = ".xls";
        //PowerPoint文档后缀名
        private string _PowerPointExtension = ".ppt";
        //Word文档模板路径
        private string _WordTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Document.doc";
        //Excel文档模板路径
        private string _ExcelTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Book.xls";
        //PowerPoint模板路径
        private string _PowerPointTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Presentation.ppt";
        //版本号
        private OfficeVersion _OfficeVersion = OfficeVersion.None;
        //局OfficeSP类型
        private OfficeSP _OfficeServerPackage = OfficeSP.UnKnown;
        //Office产品版本
        private OfficeProductVersion _OfficeProductVersion = OfficeProductVersion.None;
        /// <summary>
        /// The display fields fall back to "0.0" and an empty name when no Office info is found.
        /// </summary>
        private string _ExternalVersion = "0.0";
        private string _DisplayName = "";
        //Office语言
        private string _OfficeLanguage = "1033";

        #region Form风格
        //Form风格
        private eDotNetBarStyle _FormStyle = Ver2003FormStyle;
        #endregion
        #endregion

        /// <summary>
        /// The order matters because SetFeil reads the version that SetOfficeVersion detects. If
        /// detection finds nothing, the field initializers stay in place: .doc/.xls/.ppt, the "All
        /// Files" filter and the Office2003 style.
        /// </summary>
        public VersionInfo()
        {
            SetOfficeVersion();
            SetFeil();
        }

        #region 属性
        
        /// <summary>
        /// 获得Office Server Pack信息
        /// </summary>
        public OfficeSP OfficSeverPackage
        {
            get
            {
                return _OfficeServerPackage;
            }
            set
            {
                _OfficeServerPackage = value;
            }
        }

        /// <summary>
        /// 获得Office 产品版本
        /// </summary>
        public OfficeProductVersion OfficeProductVersion
        {
            // Read-only. Only SetOfficeVersion assigns it, and only for 2003 and 2007, so every
            // other version leaves it at None.
            get
            {
                return _OfficeProductVersion;
            }
        }

        /// <summary>
        /// 获得Office版本语言如简体、繁体、英文等等
        /// </summary>
        public string OfficeLanguage
        {
            // Read-only. It comes from the detected OfficeInfo.Language and otherwise stays
            // "1033".
            get
            {
                return _OfficeLanguage;
            }
        }
        #endregion

        /// <summary>
        /// 检查安装的Office是否已经安装了PIA
        /// </summary>
        public bool IsMatchingOfficePRInstall
        {
            // Computed on every read, so each access queries the registry and probes the file
            // system again.
            get
            {
                bool bMatching = false;
                // The registry string must be "2000", "2002", "2003" or "2007" and must match the
                // detected version; any other pairing gives false.
                string strOfficeVer = RegistryCommand.GetInstallPROffice();
                if (_OfficeVersion == OfficeVersion.Office2000 && strOfficeVer.Equals("2000"))
                {
                    bMatching = true;
                }
                else if (_OfficeVersion == OfficeVersion.Office2003 && strOfficeVer.Equals("2003"))
                {
                    bMatching = true;
                }
                else if (_OfficeVersion == OfficeVersion.Office2007 && strOfficeVer.Equals("2007"))
                {
                    bMatching = true;
                }
                else if (_OfficeVersion == OfficeVersion.Office2002 && strOfficeVer.Equals("2002"))
                {
                    bMatching = true;
                }
                else
                {
                    bMatching = false;
                }
                // Because && short-circuits, InstallOfficePIA runs only when the versions match.
                // It only checks for the files and installs nothing.
                return bMatching && InstallOfficePIA();
            }
        }
        /// <summary>
        /// 安装Office PIA
        /// </summary>
        /// <returns></returns>
        private bool InstallOfficePIA()
        {
            // On Windows this is typically C:\Windows\System32, whose parent C:\Windows becomes
            // the base for the GAC paths below.
            string strSystemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // Mono on Linux has no system folder and no Windows GAC: there the PIAs are looked for beside the program, by file name.
            string strPiaPath = strSystemPath == "" ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(strSystemPath);   //可能要根据OS安装目录进行修改
            // The lambda captures strPiaPath as a variable, so reassigning it for Office 2000
            // below also changes where the file-name-only lookup looks. When a system folder
            // exists, the full path is checked as given.
            Func<string, bool> PiaExists = f => File.Exists(strSystemPath == "" ? Path.Combine(strPiaPath, Path.GetFileName(f.Replace('\\', '/'))) : f);
            // Stays empty for None or unknown versions, and an empty path is never found as a
            // file, so the method then returns false.
            string strPiaFullPath = "";
            bool bRet = false;

            #region 判断office版本，并获取相应的路径
            bool byIsOffice2000 = false;
            bool byIsOfficeXP = false;
            bool byIsOffice2003 = false;
            bool byIsOffice2007 = false;
            // At most one flag is set, so each group of ifs below builds at most one path.
            switch (_OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    byIsOffice2000 = true;
                    break;
                case OfficeVersion.Office2002:
                    byIsOfficeXP = true;
                    break;
                case OfficeVersion.Office2003:
                    byIsOffice2003 = true;
                    break;
                case OfficeVersion.Office2007:
                    byIsOffice2007 = true;
                    break;
                // None and unknown versions set no flag, so none of the paths below are built.
                case OfficeVersion.None:
                    bRet = false;
                    break;
                default:
                    bRet = false;
                    break;
            }
            #endregion


            if (byIsOffice2000)
            {
                // Office 2000 looks for plain interop DLLs beside the program instead of in the
                // GAC.
                strPiaPath = System.Windows.Forms.Application.StartupPath;
                strPiaFullPath = strPiaPath + "\\Interop.Office.dll";
            }
            if (byIsOfficeXP)
                strPiaFullPath = strPiaPath + "\\assembly\\GAC\\office\\7.0.3300.0__b03f5f7f11d50a3a\\office.dll";
            if (byIsOffice2003)
                strPiaFullPath = strPiaPath + "\\assembly\\GAC\\office\\11.0.0.0__71e9bce111e9429c\\office.dll";
            if (byIsOffice2007)
                strPiaFullPath = strPiaPath + "\\assembly\\GAC\\office\\12.0.0.0__71e9bce111e9429c\\office.dll";

            // The core Office assembly is checked first. Each later check runs only while bRet is
            // still true, so the first missing file ends the chain with false.
            if (PiaExists(strPiaFullPath))
            {
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            //当Office 文件未安装PIA,此人认为没有安装PIA，因此需要判断返回值是否成功，如果失败，则需要进行重新安装PIA.
            if (bRet)
            {
                // The Word interop is checked second; for 2002 it is looked for under GAC_MSIL
                // rather than GAC.
                if (byIsOffice2000)
                    strPiaFullPath = strPiaPath + "\\Interop.Word.dll";
                if (byIsOfficeXP)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC_MSIL\\Microsoft.Office.Interop.Word\\10.0.4504.0__eb845557a9656c4d\\Microsoft.Office.Interop.Word.dll";
                if (byIsOffice2003)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.Word\\11.0.0.0__71e9bce111e9429c\\Microsoft.Office.Interop.Word.dll";
                if (byIsOffice2007)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.Word\\12.0.0.0__71e9bce111e9429c\\Microsoft.Office.Interop.Word.dll";

                if (PiaExists(strPiaFullPath))
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }

            //当Word 文件未安装PIA,此人认为没有安装PIA，因此需要判断返回值是否成功，如果失败，则需要进行重新安装PIA.
            if (bRet)
            {
                // The Excel interop is checked third, with the same folder layout as Word.
                if (byIsOffice2000)
                    strPiaFullPath = strPiaPath + "\\Interop.Excel.dll";
                if (byIsOfficeXP)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC_MSIL\\Microsoft.Office.Interop.Excel\\10.0.4504.0__eb845557a9656c4d\\Microsoft.Office.Interop.Excel.dll";
                if (byIsOffice2003)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.Excel\\11.0.0.0__71e9bce111e9429c\\Microsoft.Office.Interop.Excel.dll";
                if (byIsOffice2007)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.Excel\\12.0.0.0__71e9bce111e9429c\\Microsoft.Office.Interop.Excel.dll";

                if (PiaExists(strPiaFullPath))
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }

            //当Excel 文件未安装PIA,此人认为没有安装PIA，因此需要判断返回值是否成功，如果失败，则需要进行重新安装PIA.
            if (bRet)
            {
                // PowerPoint is checked last; its 2002 path is under GAC, not GAC_MSIL as for Word
                // and Excel.
                if (byIsOffice2000)
                    strPiaFullPath = strPiaPath + "\\Interop.PowerPoint.dll";
                if (byIsOfficeXP)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.PowerPoint\\10.0.4504.0__31bf3856ad364e35\\Microsoft.Office.Interop.PowerPoint.dll";
                if (byIsOffice2003)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.PowerPoint\\11.0.0.0__71e9bce111e9429c\\Microsoft.Office.Interop.PowerPoint.dll";
                if (byIsOffice2007)
                    strPiaFullPath = strPiaPath + "\\assembly\\GAC\\Microsoft.Office.Interop.PowerPoint\\12.0.0.0__71e9bce111e9429c\\Microsoft.Office.Interop.PowerPoint.dll";

                if (PiaExists(strPiaFullPath))
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }

            // True only when all four files were found for a known version.
            return bRet;
        }

        /// <summary>
        /// 文档打开格式过虑器
        /// </summary>
        public string OfficeDocFilter
        {
            get
            {
                return _OfficeDocFilter;
            }
            // A value set here is overwritten the next time Version is set to a version that
            // SetFeil handles.
            set
            {
                _OfficeDocFilter = value;
            }
        }

        /// <summary>
        /// office版本号
        /// </summary>
        public OfficeVersion Version
        {
            get
            {
                return _OfficeVersion;
            }
            set
            {
                _OfficeVersion = value;
                // Recomputes the filter, extensions, templates and style. Setting None or Wps2005
                // leaves the previous values unchanged.
                SetFeil();
            }
        }
        /// <summary>
        /// 获得Office Display Version
        /// </summary>
        public string DisplayVersion
        {
            get
            {
                return _ExternalVersion;
            }
            // Changing this does not recompute OfficSeverPackage, which was derived from the
            // detected string at construction.
            set
            {
                _ExternalVersion = value;
            }
        }
        /// <summary>
        /// 获得Office Display Name
        /// </summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                _DisplayName = value;
            }
        }

        /// <summary>
        /// word文档后缀
        /// </summary> 
        public string WrodExtension
        {
            // Holds ".docx" only for Office 2007; otherwise it is ".doc".
            get
            {
                return _WrodExtension;
            }
        }

        /// <summary>
        /// excel文档后缀
        /// </summary>
        public string ExcelExtension
        {
            get
            {
                return _ExcelExtension;
            }
        }

        /// <summary>
        /// PowerPoint文档后缀
        /// </summary>
        public string PowerPointExtension
        {
            get
            {
                return _PowerPointExtension;
            }
        }

        /// <summary>
        /// word模板路径
        /// </summary> 
        public string WordTemplatePath
        {
            // Example: if ProjectListXmlPath were C:\PR\ProjectList.xml, this gives
            // C:\PR\Template\Document.doc, or Document.docx for Office 2007.
            get
            {
                return _WordTemplatePath;
            }
        }

        /// <summary>
        /// excel模板路径
        /// </summary>
        public string ExcelTemplatePath
        {
            get
            {
                return _ExcelTemplatePath;
            }
        }

        /// <summary>
        /// PowerPoint模板路径
        /// </summary>
        public string PowerPointTemplatePath
        {
            get
            {
                return _PowerPointTemplatePath;
            }
        }

        /// <summary>
        /// Form风格
        /// </summary>
        public eDotNetBarStyle FormStyle
        {
            get
            {
                return _FormStyle;
            }
            // A later Version assignment overwrites a style set here.
            set
            {
                _FormStyle = value;
            }
        }

        /// <summary>
        /// 根据office版本设置一些相关属性
        /// </summary>
        private void SetFeil()
        {
            // Office 2000, 2002 and 2003 produce the same values except for the form style; 2007
            // switches to the x-suffixed extensions and templates and to the 2007 filter.
            switch (_OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    _OfficeDocFilter = Ver2003DocFilter;
                    _FormStyle = VerXPFormStyle;
                    _WrodExtension = ".doc";
                    _ExcelExtension = ".xls";
                    _PowerPointExtension = ".ppt";
                    _WordTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Document.doc";
                    _ExcelTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Book.xls";
                    _PowerPointTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Presentation.ppt";
                    break;
                case OfficeVersion.Office2002:
                    _OfficeDocFilter = Ver2003DocFilter;
                    _FormStyle = VerXPFormStyle;
                    _WrodExtension = ".doc";
                    _ExcelExtension = ".xls";
                    _PowerPointExtension = ".ppt";
                    _WordTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Document.doc";
                    _ExcelTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Book.xls";
                    _PowerPointTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Presentation.ppt";
                    break;
                case OfficeVersion.Office2003:
                    _OfficeDocFilter = Ver2003DocFilter;
                    _FormStyle = Ver2003FormStyle;
                    _WrodExtension = ".doc";
                    _ExcelExtension = ".xls";
                    _PowerPointExtension = ".ppt";
                    _WordTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Document.doc";
                    _ExcelTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Book.xls";
                    _PowerPointTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Presentation.ppt";
                    break;
                case OfficeVersion.Office2007:
                    _OfficeDocFilter = Ver2007DocFilter;
                    _FormStyle = Ver2007FormStyle;
                    _WrodExtension = ".docx";
                    _ExcelExtension = ".xlsx";
                    _PowerPointExtension = ".pptx";
                    _WordTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Document.docx";
                    _ExcelTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Book.xlsx";
                    _PowerPointTemplatePath = Path.GetDirectoryName(PowerReuseUtilities.ProjectListXmlPath) + "\\Template\\Presentation.pptx";
                    break;
                // Wps2005 and any unlisted version change nothing and keep whatever was set
                // before.
                case OfficeVersion.Wps2005:
                    break;
            }
        }

        /// <summary>
        /// 设置office版本
        /// </summary>
        private void SetOfficeVersion()
        {
            // Null means no Office info was found; every field then keeps its initializer value.
            OfficeInfo oi = RegistryCommand.GetInstallOfficeInfor();
            if (oi != null)
            {
                _OfficeLanguage = oi.Language;

                _ExternalVersion = oi.ExternalVersion;
                
                // The service pack comes from an exact match on the full external version string;
                // any string not listed gives UnKnown.
                switch (_ExternalVersion)
                {
                    case "11.0.5614.0":
                        _OfficeServerPackage = OfficeSP.None;
                        break;
                    case "11.0.6355.0":
                        _OfficeServerPackage = OfficeSP.SP1;
                        break;
                    case "11.0.7969.0":
                        _OfficeServerPackage = OfficeSP.SP2;
                        break;
                    case "11.0.8173.0":
                        _OfficeServerPackage = OfficeSP.SP3;
                        break;
                    case "12.0.4518.1014":
                        _OfficeServerPackage = OfficeSP.None;
                        break;
                    case "12.0.6215.1000":
                        _OfficeServerPackage = OfficeSP.SP1;
                        break;
                    default:
                        _OfficeServerPackage = OfficeSP.UnKnown;
                        break;
                }

                // DisplayName is filled from InternalVersion, not from OfficeName.
                _DisplayName = oi.InternalVersion;
                // A null OfficeName forces None whatever the version string says.
                if (oi.OfficeName == null)
                {
                    _OfficeVersion = OfficeVersion.None;
                }
                else if (oi.Version.StartsWith("11.0"))
                {
                    // The major version is chosen by the prefix of oi.Version: "11.0" gives 2003,
                    // "12.0" gives 2007, "10.0" gives 2002, "9.0" gives 2000, and anything else
                    // gives None.
                    _OfficeVersion = OfficeVersion.Office2003;
                    // SKU codes not listed fall back to StandardEdition, which is also what
                    // OfficeInfo's default SKU "12" yields.
                    if (oi.OfficeSKU == "11" || oi.OfficeSKU == "E3")
                        _OfficeProductVersion = OfficeProductVersion.ProfessionalEnterpriseEdition;
                    else if (oi.OfficeSKU == "12")
                        _OfficeProductVersion = OfficeProductVersion.StandardEdition;
                    else if (oi.OfficeSKU == "13")
                        _OfficeProductVersion = OfficeProductVersion.BasicEdition;
                    else if (oi.OfficeSKU == "CA")
                        _OfficeProductVersion = OfficeProductVersion.SmallBusinessEdition;
                    else
                        _OfficeProductVersion = OfficeProductVersion.StandardEdition;
                }
                else if (oi.Version.StartsWith("12.0"))
                {
                    _OfficeVersion = OfficeVersion.Office2007;
                    // Example: Version "12.0.6215.1000" with SKU "30" gives Office2007 and
                    // Enterprise, and that version string also sets SP1 above.
                    if (oi.OfficeSKU == "11" || oi.OfficeSKU == "14")
                        _OfficeProductVersion = OfficeProductVersion.ProfessionalEnterpriseEdition;
                    else if (oi.OfficeSKU == "12")
                        _OfficeProductVersion = OfficeProductVersion.StandardEdition;
                    else if (oi.OfficeSKU == "13")
                        _OfficeProductVersion = OfficeProductVersion.BasicEdition;
                    else if (oi.OfficeSKU == "2E")
                        _OfficeProductVersion = OfficeProductVersion.Ultimate;
                    else if (oi.OfficeSKU == "2F")
                        _OfficeProductVersion = OfficeProductVersion.Home;
                    else if (oi.OfficeSKU == "30")
                        _OfficeProductVersion = OfficeProductVersion.Enterprise;
                    else if (oi.OfficeSKU == "31" || oi.OfficeSKU == "35")
                        _OfficeProductVersion = OfficeProductVersion.ProfessionalEnterpriseEdition;
                    else if (oi.OfficeSKU == "33")
                        _OfficeProductVersion = OfficeProductVersion.Personal;
                    else if (oi.OfficeSKU == "CA")
                        _OfficeProductVersion = OfficeProductVersion.SmallBusinessEdition;
                    else
                        _OfficeProductVersion = OfficeProductVersion.StandardEdition;
                }
                else if (oi.Version.StartsWith("10.0"))
                {
                    // 2002 and 2000 leave the product version at None.
                    _OfficeVersion = OfficeVersion.Office2002;
                }
                else if (oi.Version.StartsWith("9.0"))
                {
                    _OfficeVersion = OfficeVersion.Office2000;
                }
                else _OfficeVersion = OfficeVersion.None;
            }
        
        }

        /// <summary>
        /// 检查office版本的兼容性
        /// </summary>
        /// <param name="officeVer">office版本</param>
        /// <param name="errorType">错误类型</param>
        /// <returns>true:没问题，false：有错误，引用级别低的Office通过参数errorType返回</returns>
        public bool CheckOfficeVerCompatible(OfficeVersion officeVer, ref ErrorType errorType)
        {
            // errorType is written only on the failure path; on success the caller's value is left
            // as it was.
            bool isOk = false;
            // Passes when the detected version's numeric value is positive and either equals the
            // requested one, or both numeric values are below 2003, so versions under that value
            // count as interchangeable.
            if ((int)_OfficeVersion > 0 && (_OfficeVersion == officeVer || (int)_OfficeVersion < 2003 && (int)officeVer < 2003))
            {//本机版本与参考版本一致，则没有问题
                isOk = true;
            }
            else
            {//设置参考资料出错
                // Sets the direction of the mismatch. A requested value below the detected one
                // gives Lower2Higher; anything else gives Higher2Lower, including equal values
                // when the detected one is not positive.
                if ((int)officeVer < (int)_OfficeVersion)
                {//参考版本低,则需要把参考版本升高一级
                    errorType = ErrorType.Lower2Higher;
                }
                else
                {//参考版本高于本机，需要把参考版本降低一级
                    errorType = ErrorType.Higher2Lower;
                }
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// 检查office版本的兼容性
        /// </summary>
        /// <param name="officeVerStr">office版本</param>
        /// <param name="errorType">错误类型</param>
        /// <returns>true:没问题，false：有错误，引用级别低的Office通过参数errorType返回</returns>
        public bool CheckOfficeVerCompatible(string officeVerStr, ref ErrorType errorType)
        {
            bool isOk = false;
            // Null or empty input returns false without touching errorType.
            if (officeVerStr != null && !officeVerStr.Equals(""))
            {
                try
                {
                    // Enum.Parse accepts a case-sensitive member name or a numeric string. An
                    // unknown name throws, and the catch turns that into false with errorType
                    // unchanged.
                    OfficeVersion officeVer = (OfficeVersion)Enum.Parse(typeof(OfficeVersion), officeVerStr);
                    // The actual comparison and any errorType assignment are left to the enum
                    // overload.
                    isOk = CheckOfficeVerCompatible(officeVer, ref errorType);
                }
                catch
                {
                }
            }
            return isOk;
        }
        /// <summary>
        /// 检测OS是否为Win7 64 bit
        /// </summary>
        /// <returns></returns>
        public static bool CheckVista64()
        {
            string strFilePath1 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            // The parent of the system folder plus SysWOW64, for example C:\Windows\SysWOW64.
            string strFilePath2 = Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.System)) + "\\SysWOW64";


            // True only when both folders exist. It reads no instance state and does not look at
            // the OS version number.
            return Directory.Exists(strFilePath1) && Directory.Exists(strFilePath2);

        }
    }
}
