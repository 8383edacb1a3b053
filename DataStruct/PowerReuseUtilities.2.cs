/*
 * Static helpers shared by the programs: a deep clone through binary serialization, and string
 * cleanup that removes control characters, characters listed in a resource, or surrounding
 * whitespace. There are also a file lock test, navigation bar item lookups, creation of a uniquely
 * named WordML folder and its XML path, a file type from its extension, and an operating system
 * version mapping. Most helpers catch every exception and report false or null instead of
 * throwing. The static fields build fixed paths under the application data, common application
 * data, documents and startup folders. CreateTempEditorFile is the only instance method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.IO;
using DataStruct.Strings;
using System.Threading;
using DevComponents.DotNetBar;
using DataStruct.Properties;
using System.Windows.Forms;
using SecurityUtils;

namespace DataStruct
{
    #region PowerReuse Utilities Class
    /// <summary>
    /// 表示PowerReuse助手类。内部含有许多方便的函数调用方式。
    /// </summary>
    public class PowerReuseUtilities
    {
        /// <summary>
        /// 公司及产品的相对路径。
        /// </summary>
        private const string CompanyPath = "\\DralaRel\\PowerReuse";

        /// <summary>
        /// 获取一个对象的深度克隆副本。
        /// </summary>
        /// <param name="SourceObj">传入的对象实例。</param>
        /// <returns>返回指定对象的深度克隆副本。</returns>
        public static object GetObjectClone(object SourceObj)
        {
            // Null comes back as null. Otherwise the object is serialized into memory and read
            // back, so every object in its graph must be serializable. A failure throws to the
            // caller, because nothing here catches it.
            if (SourceObj != null)
                return DeSerializeBinary(SerializeBinary(SourceObj));
            else return null;
        }


        /// <summary>
        /// 将一个object序列化为一个byte数组，以上传文件的特性。
        /// </summary>
        /// <param name="request">需要序列化的对象。</param>
        /// <returns>序列化的通用数组。</returns>
        public static MemoryStream SerializeBinary(object request)
        {
            // BinaryFormatter writes the whole object graph; the stream is returned still open and
            // positioned at its end.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream memStream = new MemoryStream();
            serializer.Serialize(memStream, request);
            return memStream;

        }

        /// <summary>
        /// 将指定流反序列化为一个对象。
        /// </summary>
        /// <param name="memStream">需要序列化的流。</param>
        /// <returns>反序列化之后的对象。</returns>
        public static object DeSerializeBinary(MemoryStream memStream)
        {
            // Rewinding is needed because SerializeBinary leaves the stream at its end; reading
            // from there would find no data.
            memStream.Position = 0;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            object newobj = serializer.Deserialize(memStream);
            // The caller's stream is closed here, so it cannot be read again after this call.
            memStream.Close();
            return newobj;

        }
        /// <summary>
        /// 过滤给定的换行符。
        /// </summary>
        /// <param name="InputString">需要过滤的字符串。</param>
        public static void FiltrateCharacter(ref string InputString)
        {
            // Null or empty input is left as it is.
            if (!String.IsNullOrEmpty(InputString))
            {
                //新版SR的代码过滤，原来的读配置文件已经过时了。
                string FileName = PowerReuseResx.Special_Character;
                // The resource holds one decimal character code per line. The success flag
                // FiltrateSpecialCharacter returns is not used here.
                FiltrateSpecialCharacter(ref InputString, FileName);
            }
        }

        /// <summary>
        /// 过滤给定字符串内的控制字符
        /// </summary>
        /// <param name="InputString">待过滤的控制字符</param>
        public static void FiltrateControlCharacter(ref string InputString)
        {
            if (!String.IsNullOrEmpty(InputString))
            {
                int nRetVal;
                char strChar;
                // Each character below code 32 is removed, including tab, CR and LF. Replace drops
                // every occurrence at once, so "a\tb\r\n" becomes "ab". The loop walks the
                // original array, so repeated characters only repeat a removal that has already
                // happened.
                char[] ArrChar = InputString.ToCharArray();
                for (int i = 0; i < ArrChar.Length; i++)
                {
                    strChar = ArrChar[i];
                    nRetVal = Convert.ToInt32(strChar);
                    if (nRetVal < 32)
                        InputString = InputString.Replace(strChar.ToString(), "");
                }
            }
        }

        /// <summary>
        /// 过滤字符串中的特殊字符。
        /// </summary>
        /// <param name="InputString">需要过滤的字符串。</param>
        /// <param name="FileName">数据文原始串。</param>
        /// <returns>过滤成功，返回ture</returns>
        private static bool FiltrateSpecialCharacter(ref string InputString, string FileName)
        {
            bool retvalue = false;
            // Without a code list the input is left unchanged and the result is false.
            if (null == FileName) return retvalue = false;

            List<string> lsSplit = new List<string>();
            // Splitting on CR and LF as separate characters, with empty entries removed, accepts
            // both CRLF and LF line ends and skips blank lines.
            string[] strTp = FileName.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            lsSplit.AddRange(strTp);
            try
            {
                if (lsSplit.Count > 0)
                {
                    for (int i = 0; i < lsSplit.Count; i++)
                    {
                        if (lsSplit[i] != null)
                        {
                            // Each line is read as a decimal number and turned into the character
                            // with that code; for example, a line "9" removes every tab.
                            string TempStr = Convert.ToChar(Convert.ToInt32(lsSplit[i])).ToString();
                            if (InputString.Contains(TempStr))
                            {
                                InputString = InputString.Replace(TempStr, "");
                            }
                        }
                    }
                }
                // Reached only when every line parsed. A line that is not a number throws inside
                // the try, which ends the loop: removals already made stay, later lines are
                // skipped, and the result is false.
                retvalue = true;
            }
            catch
            {

            }
            return retvalue;
        }


        /// <summary>
        /// Trim掉字符串SourceStr开始和结尾的空格。
        /// </summary>
        /// <param name="SourceStr">指定的字符串</param>
        /// <returns>被过滤之后的字符串，若Source为空则返回本身。</returns>
        public static string PRTrim(string SourceStr)
        {
            // Null and empty strings are returned unchanged. Otherwise the result is the same as
            // Trim().
            if (String.IsNullOrEmpty(SourceStr)) return SourceStr;
            else return SourceStr.TrimStart().TrimEnd();
        }
        /// <summary>
        /// Trim掉字符串SourceStr开始和结尾的指定字符（TrimChars）
        /// </summary>
        /// <param name="SourceStr">指定的字符串</param>
        /// <param name="TrimChars">需要过滤的字符数组</param>
        /// <returns>被过滤之后的字符串，若Source为空则返回本身。</returns>
        public static string PRTrim(string SourceStr, char[] TrimChars)
        {
            // Whitespace goes first, then the given characters; for example, "  'x'  " with ' as
            // TrimChars gives "x". Whitespace uncovered by the second trim stays, so "' x '" gives
            // " x ".
            if (String.IsNullOrEmpty(SourceStr)) return SourceStr;
            else return SourceStr.TrimStart().TrimEnd().Trim(TrimChars);
        }

        /// <summary>
        /// 判断文件是否处于被锁定的状态。
        /// </summary>
        /// <param name="FileName">需要判断的文件地址</param>
        /// <returns>true:被锁定 false:没被锁定</returns>
        public static bool IsFileLocked(string FileName)
        {
            bool RetValue = false;
            try
            {
                // The file is opened for writing in append mode and closed at once. Any exception,
                // such as a sharing violation, denied access or a bad path, counts as locked. A
                // missing file in an existing folder is created empty by Append and counts as
                // unlocked.
                FileStream fs = File.Open(FileName, FileMode.Append, FileAccess.Write);
                if (fs != null)
                {
                    fs.Close();
                }
            }
            catch
            {
                RetValue = true;//file is locked
            }
            return RetValue;
        }

        /// <summary>
        /// 用给定的内容来生成临时文件。
        /// </summary>
        /// <param name="FilePath">所需生成文件的地址。</param>
        /// <param name="Content">生成文件的内容。</param>
        /// <returns>TRUE 文件生成成功 FALSE 文件生成失败</returns>
        public  bool CreateTempEditorFile(string FilePath, string Content)
        {
            bool RetValue = false;
            try
            {
                string TempFileName = FilePath.Substring(FilePath.LastIndexOf("\\") + 1);
                // File.CreateText replaces an existing file and writes UTF-8. Any exception gives
                // false, so a missing folder is reported and not thrown.
                StreamWriter sw = File.CreateText(FilePath);
                sw.Write(Content);
                sw.Close();

                RetValue = true;
            }
            catch
            {
 
            }
            return RetValue;
        }
        /// <summary>
        /// 获取给定ButtonItem的下一个可见的ButtonItem，主要用于删除ButtonItem之后设置NavigationBar的当前SelectdItem。
        /// </summary>
        /// <param name="NavBar">传入的NavigationBar对象</param>
        /// <param name="BtnItem">传入的ButtonItem对象。</param>
        /// <returns>返回给定ButtonItem的下一个可见的ButtonItem对象。如果不存在返回为NULL。</returns>
        public static ButtonItem GetNextVisibleItem(NavigationBar NavBar, ButtonItem BtnItem)
        {
            ButtonItem NextBtnItem = null;
            // A null bar or a null item gives null.
            if (NavBar == null || BtnItem == null) return NextBtnItem;

            for (int i = 0; i < NavBar.Items.Count; i++)
            {
                ButtonItem Items = NavBar.Items[i] as ButtonItem;
                if (Items != null)
                {

                    // Once the item is found, the later items are searched first for the nearest
                    // visible one, then the earlier items. For example, with A visible, B as the
                    // target, C hidden and D visible, the result is D; with D hidden too it is A.
                    if (Items.Equals(BtnItem)) //判断Next中存在的ButtonItem中存在当前节点
                    {
                        //判断下一个节点是否可见
                        int j = i + 1;
                        while (NextBtnItem == null)
                        {
                            if (j < NavBar.Items.Count)
                            {
                                if (NavBar.Items[j].Visible)
                                {
                                    // A visible entry that is not a ButtonItem gives null here and
                                    // still ends the forward search, so the backward search runs
                                    // next.
                                    NextBtnItem = NavBar.Items[j] as ButtonItem;
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                            j++;
                        }
                        //Next 中不存在可见的ButtonItem
                        if (NextBtnItem == null)
                        {
                            int k = i - 1;
                            while (NextBtnItem == null)
                            {
                                if (k >= 0)
                                {
                                    if (NavBar.Items[k].Visible)
                                    {
                                        NextBtnItem = NavBar.Items[k] as ButtonItem;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                                k--;
                            }
                        }

                    }

                }
            }

            // Null when the item is not in the bar or no other item is visible.
            return NextBtnItem;
        }

        /// <summary>
        /// 根据FolderID来匹配ButtonItem。
        /// </summary>
        /// <param name="FolderID">需要匹配的CategoryID。</param>
        /// <param name="NavPane">需要遍历的NavigatorPane实例(Root)。</param>
        /// <param name="BtnItem">输出参数，获取匹配的BtnItem。</param>
        /// <returns>获取是否匹配成功。true-匹配成功 false-匹配不成功</returns>
        public static bool GetButtonItemByID(string FolderID, NavigationPane NavPane, out ButtonItem BtnItem)
        {
            bool RetValue = false;
            BtnItem = null;
            // Every top-level item must be a ButtonItem, because the cast throws otherwise, and
            // NavPane must not be null. Nothing here catches these exceptions.
            for (int i = 0; i < NavPane.Items.Count; i++)
            {
                ButtonItem RootItem = (ButtonItem)NavPane.Items[i];
                // The match follows ButtonItem.Tag to a TreeNode and its Tag to a CategoryInfo,
                // and compares CategoryID case-sensitively. The first match wins; items without
                // this chain are skipped.
                TreeNode CurNode = RootItem.Tag as TreeNode;
                if (CurNode != null)
                {
                    CategoryInfo CurCategory = CurNode.Tag as CategoryInfo;
                    if (CurCategory != null)
                    {
                        if (CurCategory.CategoryID == FolderID)
                        {
                            BtnItem = RootItem;
                            RetValue = true;
                            break;
                        }
                    }
                }
            }
            return RetValue;
        }

        /// <summary>
        /// 创建一个wordml file的路径
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="RootFolderInfo">文件所在的根目录。</param>
        /// <param name="FilePath">最终返回的文件路径。
        /// </param>
        /// <returns>成功则返回true，否则为false。</returns>
        public static bool CreateWordMLFilePath(string FileName, string RootFolderInfo, out string FilePath)
        {
            bool retvalue = false;
            FilePath = null;
            // A null or empty name gives false and leaves FilePath null.
            if (string.IsNullOrEmpty(FileName)) return retvalue;
            try
            {
                if (!Directory.Exists(RootFolderInfo))
                {
                    Directory.CreateDirectory(RootFolderInfo);
                }
                string CurrentPath = RootFolderInfo + "\\" + FileName;
                // CreateWordMLFileFolder may replace CurrentPath with a numbered variant, which
                // then becomes the folder of the XML file.
                if (!CreateWordMLFileFolder(ref CurrentPath))
                    return retvalue = false;
                //xml文件位于其根目录下
                FileName = CurrentPath + "\\" + FileName + ".xml";
                // For example, root "C:\Lib" and name "Doc1", when "C:\Lib\Doc1" exists and
                // "C:\Lib\Doc1(1)" does not, give "C:\Lib\Doc1(1)\Doc1.xml". The file keeps the
                // unnumbered name.
                FilePath = FileName;
                retvalue = true;
            }
            catch
            {
 
            }

            return retvalue;

        }
        /// <summary>
        /// 生成WordMl相关的文件夹。
        /// </summary>
        /// <param name="FolderPath">ContentLib的相关文件的最后地址，一走往下生成文件夹。</param>
        /// <returns>成功則返回真，否則返回假</returns>
        private static bool CreateWordMLFileFolder(ref string FolderPath)
        {
            bool retvalue = false;
            if (!String.IsNullOrEmpty(FolderPath))
            {
                try
                {
                    // 检出一个不重名的文件夹 
                    DirectoryInfo dirinfo = null;
                    // A free name is created as given, and the caller's path stays unchanged.
                    if (!Directory.Exists(FolderPath))
                    {
                        dirinfo = Directory.CreateDirectory(FolderPath);
                    }
                    else
                    {
                        // 查询一个空文件件夹
                        int i = 1;
                        string strFolder = null;
                        while (true)
                        {
                            // The number counts up from 1 with no upper bound until a name does
                            // not exist; that folder is created, and the path passed by ref is
                            // updated to it.
                            strFolder = FolderPath + "(" + i + ")";
                            if (Directory.Exists(strFolder))
                            {
                                i++;
                            }
                            else
                            {
                                dirinfo = Directory.CreateDirectory(strFolder);
                                break;
                            }

                        }
                        if (!String.IsNullOrEmpty(strFolder)) FolderPath = strFolder;
                    }
                    // The current Windows user gets an allow rule for full control on the new
                    // folder. If this step throws, the result is false, but the folder already
                    // exists.
                    System.Security.AccessControl.DirectorySecurity pDir = dirinfo.GetAccessControl();
                    pDir.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                    dirinfo.SetAccessControl(pDir);
                    retvalue = true;
                }
                catch
                {
                }

            }

            return retvalue;
        }
        /// <summary>
        /// 比较两个字符串的值，不区分大小写
        /// </summary>
        /// <param name="Str1">String 1</param>
        /// <param name="Str2">String 2</param>
        /// <returns>true :相等 false:不相等</returns>
        public static bool CompareStr(string Str1, string Str2)
        {
            bool IsEqual = false;
            // The comparison ignores case under the current culture. Two nulls count as equal, but
            // null and "" do not.
            if (String.Compare(Str1, Str2, true) == 0)
            {
                IsEqual = true;
            }
            return IsEqual;
        }


        /// <summary>
        /// 根据文件的扩展名返回文件的Word,Excel还是PowerPoint类型的。
        /// </summary>
        /// <param name="FileName">需要测试的文件名</param>
        /// <returns>返回提取出来的DocType，若不匹配将返回DocType.None</returns>
        public static DocType GetDocType(string FileName)
        {
            DocType RetValue = DocType.None;
            if (FileName != null && FileName.Length > 0)
            {
                // Only the last extension counts, and it must be all lower or all upper case:
                // "a.DOCX" gives Word, while "a.Docx" and a name without an extension give None.
                string extension = Path.GetExtension(FileName);

                if (extension.Equals(".doc") || extension.Equals(".DOC")
                    || extension.Equals(".docx") || extension.Equals(".DOCX"))
                {
                    RetValue = DocType.Word;
                }
                else if (extension.Equals(".xls") || extension.Equals(".XLS")
                    || extension.Equals(".xlsx") || extension.Equals(".XLSX"))
                {
                    RetValue = DocType.Excel;
                }
                else if (extension.Equals(".ppt") || extension.Equals(".PPT")
                      || extension.Equals(".pptx") || extension.Equals(".PPTX"))
                {
                    RetValue = DocType.PowerPoint;
                }
                else RetValue = DocType.None;
            }
            return RetValue;

        }

        /// <summary>
        /// 查询当前系统的操作系统的版本信息。
        /// </summary>
        /// <returns>返回一个枚举表示的操作系统版本。</returns>
        public static PROperationSystem GetWindowsVersion()
        {
            PROperationSystem RetValue = PROperationSystem.Unknown;
            OperatingSystem os = Environment.OSVersion;
            // Win9x platforms are told apart by the minor version only, and NT platforms by major
            // then minor. Any pair not listed stays Unknown; for example 5.2 gives WinXP64, 6.3
            // gives WinVista_Unknown, and 10.0 gives Unknown.
            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    switch (os.Version.Minor)
                    {
                        case 0:
                            RetValue = PROperationSystem.Win95;
                            break;
                        case 10:
                            if (os.Version.Revision.ToString() == "2222A")
                                RetValue = PROperationSystem.Win98Sen;
                            else
                                RetValue = PROperationSystem.Win98;
                            break;
                        case 90:
                            RetValue = PROperationSystem.WinMe;
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    switch (os.Version.Major)
                    {
                        case 3:
                            RetValue = PROperationSystem.WinNt3_5;
                            break;
                        case 4:
                            RetValue = PROperationSystem.WinNt4;
                            break;
                        case 5:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    RetValue = PROperationSystem.Win2000;
                                    break;
                                case 1:
                                    RetValue = PROperationSystem.WinXP;
                                    break;
                                case 2:
                                    RetValue = PROperationSystem.WinXP64;
                                    break;
                            }
                            break;
                        case 6:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    RetValue = PROperationSystem.WinVista;
                                    break;
                                case 1:
                                    RetValue = PROperationSystem.WinVista64;
                                    break;
                                default:
                                    RetValue = PROperationSystem.WinVista_Unknown;
                                    break;
                            }
                            break;

                    }
                    break;
                default: RetValue = PROperationSystem.Unknown;
                    break;
            }
            return RetValue;
        }

        /// <summary>
        /// 检测给出的文件路径是否为固定磁盘。
        /// </summary>
        /// <param name="StrPath">需要检测的文件路径。</param>
        /// <returns>若为固定磁盘返回TRUE.</returns>
        public static bool CheckFixPath(string StrPath)
        {
            bool RetVal = false;
            // The root of the path is passed to the Win32 drive type query. Only drive type 3
            // gives true; any other value gives false.
            int driveType=WinAPI.GetDriveType(Path.GetPathRoot(StrPath));
            if (driveType == 3) RetVal = true;
            return RetVal;
        }

        /// <summary>
        /// 降低给出文件路径的权，修改为Everyone--FullControl
        /// </summary>
        /// <param name="FilePath">文件地址</param>
        /// <returns>True 成功 False失败</returns>
        public static bool DecreaseFileRight(string FilePath)
        {
            bool retVal = false;
            if (!String.IsNullOrEmpty(FilePath))
            {
                try
                {
                    // An allow rule granting the Everyone account full control is added to the
                    // folder's existing access list and written back. Any exception gives false.
                    System.Security.AccessControl.DirectorySecurity pDir = System.IO.Directory.GetAccessControl(FilePath);
                    pDir.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule("Everyone", System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                    System.IO.Directory.SetAccessControl(FilePath, pDir);
                    retVal = true;
                }
                catch
                {
                }

            }
            return retVal;
        }
        /// <summary>
        /// Post一个连接并获取相应的返回相应信息。
        /// </summary>
        /// <param name="URL">链接地址</param>
        /// <returns>返回请求结果，若请求失败则返回NULL</returns>
        public static string PostMsgToURL(string URL)
        {
            string RetTtings = null;
            string HttpUrl = URL;
            try
            {
                // The request is created from the URL's scheme and sent with the default method,
                // which for HTTP is GET. Any failure while connecting or reading is caught and
                // leaves the text read so far.
                System.Net.WebRequest httpWebRequest = System.Net.WebRequest.Create(HttpUrl);
                System.Net.WebResponse httpWebResponse = httpWebRequest.GetResponse();
                System.IO.Stream httpResponseStream = httpWebResponse.GetResponseStream();
                // Code page 0 selects the system's default ANSI code page for decoding the
                // response.
                Encoding encode = Encoding.GetEncoding(0);
                StreamReader streamReader = new StreamReader(httpResponseStream, encode);
                Char[] readBuffer = new Char[256];
                // The body is read 256 characters at a time and appended. An empty body leaves the
                // result null, the same as a failed request.
                int readinit = streamReader.Read(readBuffer, 0, 256);
                while (readinit > 0)
                {
                    String strTt = new String(readBuffer, 0, readinit);
                    RetTtings = RetTtings + strTt;
                    readinit = streamReader.Read(readBuffer, 0, 256);
                }
            }
            catch
            {
            }
            return RetTtings;
        }
        /// <summary>
        /// 系统配置文件的路径
        /// </summary>
        public static string SystemConfigXMLPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + CompanyPath + "\\SystemConfig.xml";
        /// <summary>
        /// 工程列表的系统配置信息。
        /// </summary>
        public static string ProjectListXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + CompanyPath + "\\ProjectList.xml";
        /// <summary>
        /// 共享内容对象库的相关系统配置信息。
        /// </summary>
        public static string ContentLiberyXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + CompanyPath + "\\ContentLibrary.xml";
        /// <summary>
        /// 默认的Library的ContentLibrary的存储地址。
        /// </summary>
        public static string ContentLibraryFolderPath = Path.GetDirectoryName(ContentLiberyXmlPath) + "\\ContentLibraryData";

        /// <summary>
        /// 动态数据对象库的配置信息。
        /// </summary>
        public static string DynamicDataXmlPath = null;
        /// <summary>
        /// 动态数据对象的存储文件地址。
        /// </summary>
        public static string DynamicDataFolderPath = null;
        /// <summary>
        /// 系统模板路径
        /// </summary>
        public static string TemplatePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + CompanyPath + "\\Template";
        /// <summary>
        /// 用于存储工程文件的默认路径地址，此地址可修改。
        /// </summary>
        public static string DefaultProPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\My Projects"; 
        /// <summary>
        /// 用于存储备份功能的默认地址，此地址可修改。
        /// </summary>
        public static string DefaultBackupPath=System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)+@"\My Backup";
        /// <summary>
        /// 当前用户的"我的文档”目录。
        /// </summary>
        public static string MyDocumentPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// PowerReuse3.0 安装目录下的模板路径。
        /// </summary>
        public static string TemplateInstallPath = Application.StartupPath + "\\Template";
        /// <summary>
        /// PowerReuse3.0 安装目录下的Sample Project路径。
        /// </summary>
        public static string SampleProjectInstallPath = Application.StartupPath + "\\Sample";
        /// <summary>
        /// PowerReuse3.0 安装目录下的Library路径
        /// </summary>
        public static string SampleLibraryInstallPath = Application.StartupPath + "\\Library";
    }
    #endregion
}
