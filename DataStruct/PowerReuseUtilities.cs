/*
 * Gathers static helpers shared across the application: fixed locations for configuration, content
 * library, template and install folders, and the choice of editor template, preview template and
 * item file extension by the version that VersionInfo reports. Item storage goes through
 * CreateWordMLFilePath, which creates a uniquely numbered folder, grants the current user full
 * control on it and builds the file path from ItemFilePostfix. Other helpers clean input strings,
 * probe files and folders for locks and write access, search navigation bar items, exchange data
 * with other windows and native zip routines through WinAPI, and read a URL's response. MakePPTID
 * and MakeFieldIDByPPTID convert numeric field IDs to short base-62 codes and back, so changes to
 * one side must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using DataStruct.Strings;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace DataStruct
{
    /// <summary>
    /// Every member except CreateTempEditorFile is static; the path fields are computed once when
    /// the type is first used, and because they are public and not readonly any caller can reassign
    /// them.
    /// </summary>
    public class PowerReuseUtilities
    {
        //Application info path
        private const string CompanyPath = "\\DralaRel\\PowerReuse";
        /// <summary>
        /// Configuration and the project list live under the per-user roaming ApplicationData
        /// folder, while the content library path uses CommonApplicationData, so the library is
        /// shared by every user of the machine.
        /// </summary>
        public static string SystemConfigXMLPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DralaRel\\PowerReuse\\SystemConfig.xml";
        public static string ProjectListXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DralaRel\\PowerReuse\\ProjectList.xml";
        public static string ContentLiberyXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\DralaRel\\PowerReuse\\ContentLibrary.xml";
        /// <summary>
        /// Derived from the content library XML path, so the data folder sits beside
        /// ContentLibrary.xml; reassigning ContentLiberyXmlPath later does not update this value
        /// because it is evaluated only once, at type initialization.
        /// </summary>
        public static string ContentLibraryFolderPath = Path.GetDirectoryName(ContentLiberyXmlPath) + "\\ContentLibraryData";
        /// <summary>
        /// Both dynamic data paths start as null and nothing in this class assigns them, so code
        /// that reads them must handle null.
        /// </summary>
        public static string DynamicDataXmlPath = null;
        public static string DynamicDataFolderPath = null;
        /// <summary>
        /// The template folder is the base of the six editor and preview template fields below,
        /// which are fixed from this value at initialization and do not follow later changes to it.
        /// </summary>
        public static string TemplatePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DralaRel\\PowerReuse\\Template";
        public static string DefaultProPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My Projects";
        public static string DefaultBackupPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\My Backup";
        public static string MyDocumentPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// Install paths are built from Application.StartupPath, the folder of the running
        /// executable, unlike the user data paths above.
        /// </summary>
        public static string TemplateInstallPath = Application.StartupPath + "\\Template";
        public static string SampleProjectInstallPath = Application.StartupPath + "\\Sample";
        public static string SampleLibraryInstallPath = Application.StartupPath + "\\Library";
        public static string TipsInstallPath = Application.StartupPath + "\\Tips";

        public static string ItemEditorXML03 = TemplatePath + "\\EditorWordML.xml";
        public static string PreviewXMLFile03 = TemplatePath + "\\PreviewWordML.xml";

        public static string ItemEditorXML07 = TemplatePath + "\\EditorWordMLX.xml";
        public static string PreviewXMLFile07 = TemplatePath + "\\PreviewWordMLX.xml";

        public static string PreviewDoc2000 = TemplatePath + "\\PreviewDoc.doc";
        public static string ItemEditorDoc2000 = TemplatePath + "\\EditorDoc.doc";

        /// <summary>
        /// Creates a fresh VersionInfo on every call and maps Office2003 to the 03 WordML preview,
        /// Office2007 to the 07 one, and every other version, including unrecognised ones, to the
        /// .doc preview.
        /// </summary>
        static public string PreViewFilePath()
        {
            VersionInfo VersionMy = new VersionInfo();
            if (VersionMy.Version == OfficeVersion.Office2003)
            {
                return PreviewXMLFile03;
            }
            else if (VersionMy.Version == OfficeVersion.Office2007)
            {
                return PreviewXMLFile07;
            }
            else
            {
                return PreviewDoc2000;
            }
        }

        /// <summary>
        /// Makes the same version choice as PreViewFilePath but returns the editor template, so
        /// editing and previewing always use the same format for a given version.
        /// </summary>
        static public string EditorFilePath()
        {
            VersionInfo VersionMy = new VersionInfo();
            if (VersionMy.Version == OfficeVersion.Office2003)
            {
                return ItemEditorXML03;
            }
            else if (VersionMy.Version == OfficeVersion.Office2007)
            {
                return ItemEditorXML07;
            }
            else
            {
                return ItemEditorDoc2000;
            }
        }
        
        /// <summary>
        /// Produces a deep copy by serializing the whole object graph to memory and reading it
        /// back; every type in the graph must be marked serializable or BinaryFormatter throws, and
        /// that exception reaches the caller. A null source returns null without serializing.
        /// </summary>
        public static object GetObjectClone(object SourceObj)
        {
            if (SourceObj != null)
                return DeSerializeBinary(SerializeBinary(SourceObj));
            else
                return null;
        }

        public static MemoryStream SerializeBinary(object request)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            MemoryStream memStream = new MemoryStream();
            // The returned stream is left positioned at its end; DeSerializeBinary rewinds it
            // before reading.
            serializer.Serialize(memStream, request);
            return memStream;
        }

        public static object DeSerializeBinary(MemoryStream memStream)
        {
            // Rewinding is required because a stream from SerializeBinary points past the written
            // data; without it Deserialize would find no bytes to read.
            memStream.Position = 0;
            BinaryFormatter deserializer = new BinaryFormatter();
            object newobj = deserializer.Deserialize(memStream);
            // The stream is closed here, so a serialized stream can be deserialized only once.
            memStream.Close();
            return newobj;
        }


        /// <summary>
        /// filtrate character
        /// </summary>
        /// <param name="InputString"></param>
        public static void FiltrateCharacter(ref string InputString)
        {
            // Null or empty input is left untouched; otherwise the resource text supplies the list
            // of characters to strip, and the helper's boolean result is discarded.
            if (!String.IsNullOrEmpty(InputString))
            {
                //filtrate special character
                String folderPath = PowerReuseResx.Special_Character;
                FiltrateSpecialCharacter(ref InputString, folderPath);
            }
        }
        public static void FiltrateControlCharacter(ref string InputString)
        {
            if (!string.IsNullOrEmpty(InputString))
            {
                // Iterates over a snapshot of the original characters while InputString shrinks;
                // each Replace removes every occurrence of that character, so later duplicates
                // find nothing left. Example: "a\tb\r\n" becomes "ab", since tab, CR and LF all
                // have codes below 32.
                char[] charactors = InputString.ToCharArray();
                char charactor;

                for (int i = 0; i < charactors.Length; i++)
                {
                    charactor = charactors[i];
                    if (Convert.ToInt32(charactor) < 32)
                        InputString = InputString.Replace(charactor.ToString(), "");
                }
            }
        }
        /// <summary>
        /// FileName holds the resource text, not a path: it is split on CR and LF with empty
        /// entries dropped, and each remaining line must be a decimal character code. Example: a
        /// line "9" removes every tab from InputString.
        /// </summary>
        private static bool FiltrateSpecialCharacter(ref string InputString, string FileName)
        {

            bool retVal = false;
            // With no list the input string is returned unchanged and the result is false.
            if (FileName == null)
                return retVal = false;

            List<string> folderDescList = new List<string>();
            string[] TextArray = FileName.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            folderDescList.AddRange(TextArray);

            try
            {
                if (folderDescList.Count > 0)
                {
                    for (int i = 0; i < folderDescList.Count; i++)
                    {
                        if (folderDescList[i] != null)
                        {
                            //find special character
                            string chr = (Convert.ToChar(Convert.ToInt32(folderDescList[i]))).ToString();
                            if (InputString.Contains(chr))
                            {
                                //replace this
                                InputString = InputString.Replace(chr, "");
                            }
                        }
                    }
                }

                // True only when every line parsed; a non-numeric line throws inside Convert, the
                // empty catch swallows it, and the method returns false with the removals made so
                // far still applied to InputString.
                retVal = true;
            }
            catch
            {
            }
            return retVal;
        }

        //trim entered words
        public static string PRTrim(string SourceStr)
        {
            // Null and empty strings come back as they are; otherwise leading and trailing
            // whitespace is removed.
            if (String.IsNullOrEmpty(SourceStr))
                return SourceStr;
            else
                return SourceStr.TrimStart().TrimEnd();
        }

        //trim entered words
        public static string PRTrim(string SourceStr, char[] TrimChars)
        {
            // Whitespace is trimmed first and TrimChars second, so whitespace uncovered by the
            // second trim stays. Example: " ' ab ' " with a quote in TrimChars becomes " ab ".
            if (String.IsNullOrEmpty(SourceStr))
                return SourceStr;
            else
                return SourceStr.TrimStart().TrimEnd().Trim(TrimChars);
        }


        //judge document is close
        public static bool IsFileLocked(String FileName)
        {
            // Any failure to open the file for appending counts as locked, so a missing folder, a
            // read-only file or denied access also return true. Because FileMode.Append creates a
            // missing file, calling this on a path that does not exist leaves an empty file behind
            // and returns false.
            bool retVal = false;
            try
            {
                FileStream fs = File.Open(FileName, FileMode.Append, FileAccess.Write);

                if (fs != null)
                {
                    fs.Close();
                }

            }
            catch
            {
                retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// An instance method, unlike the rest of the class, so it needs a PowerReuseUtilities
        /// object. File.CreateText overwrites any existing file and writes UTF-8; any exception
        /// yields false.
        /// </summary>
        public bool CreateTempEditorFile(string FilePath, string Content)
        {
            bool retVal = false;
            try
            {
                StreamWriter sw = File.CreateText(FilePath);
                sw.Write(Content);
                sw.Close();
                retVal = true;
            }
            catch
            {
            }
            return retVal;
        }


        #region Operate ButtonItem

        /// <summary>
        /// Get the next ButtonItem
        /// </summary>
        /// <param name="NavBar"></param>
        /// <param name="BtnItem"></param>
        /// <returns></returns>
        public static ButtonItem GetNextVisibleItem(NavigationBar NavBar, ButtonItem BtnItem)
        {
            ButtonItem nextItem = null;

            // Returns null when either argument is null.
            if (NavBar == null || BtnItem == null)
                return nextItem;

            // Scans for BtnItem; when found, looks first for the nearest visible item after it
            // and, if none, for the nearest visible item before it. Example: A visible, B given, C
            // hidden, D visible gives D; if B were last, A. Returns null when BtnItem is absent or
            // no other item is visible.
            for (int selectedItemIndex = 0; selectedItemIndex < NavBar.Items.Count; selectedItemIndex++)
            {
                ButtonItem item = NavBar.Items[selectedItemIndex] as ButtonItem;
                if (item != null)
                {
                    if (item.Equals(BtnItem))
                    {
                        //select current document
                        for (int i = selectedItemIndex + 1; nextItem == null; i++)
                        {
                            if (i < NavBar.Items.Count)
                            {
                                // A visible item that is not a ButtonItem yields null from the
                                // cast, so the search keeps going past it.
                                if (NavBar.Items[i].Visible)
                                {
                                    nextItem = NavBar.Items[i] as ButtonItem;
                                }
                            }
                            else
                            {
                                // The loop condition only checks whether an item was found, so
                                // this break is what stops the scan at the end of the list.
                                break;
                            }
                        }

                        if (nextItem == null)
                        {
                            for (int j = selectedItemIndex - 1; nextItem == null; j--)
                            {
                                if (j >= 0)
                                {
                                    if (NavBar.Items[j].Visible)
                                    {
                                        nextItem = NavBar.Items[j] as ButtonItem;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                    }
                }
            }
            return nextItem;
        }

        /// <summary>
        /// Get the SelectedItem to Select
        /// </summary>
        /// <param name="FolderID"></param>
        /// <returns></returns>         
        public static bool GetButtonItemByID(string FolderID, NavigationPane NavPane, out ButtonItem BtnItem)
        {
            bool ret_val = false;
            BtnItem = null;

            // Every item is cast directly, so an item that is not a ButtonItem throws
            // InvalidCastException, as does a null NavPane. A match needs ButtonItem.Tag to hold a
            // TreeNode whose Tag holds a CategoryInfo; CategoryID is compared with FolderID by
            // case-sensitive string equality, and the first match wins.
            for (int i = 0; i < NavPane.Items.Count; i++)
            {
                ButtonItem tempItem = (ButtonItem)NavPane.Items[i];
                TreeNode tempNode = tempItem.Tag as TreeNode;
                if (tempNode != null)
                {
                    CategoryInfo cateInfo = tempNode.Tag as CategoryInfo;
                    if (cateInfo != null)
                    {
                        if (cateInfo.CategoryID == FolderID)
                        {
                            BtnItem = tempItem;
                            ret_val = true;
                            break;
                        }
                    }
                }
            }
            return ret_val;
        }
        #endregion


        

        /// <summary>
        /// 拼接文档需要保存的文件的后缀
        /// </summary>
        /// <returns></returns>
        public static string ItemFilePostfix
        {
            // Office2000 and Office2002 share the XP postfix, and Office2003 and Office2007 share
            // the 2003 postfix. Any other version returns null, whereas PreViewFilePath falls back
            // to the .doc template.
            get
            {
                VersionInfo VersionMy = new VersionInfo();
                switch (VersionMy.Version)
                {
                    case OfficeVersion.Office2000:
                    case OfficeVersion.Office2002:
                        return ConstVariablesStr.OfficeXPItemFilePostFix;
                    case OfficeVersion.Office2003:   
                    case OfficeVersion.Office2007:  
                        return ConstVariablesStr.Office2003ItemFilePostFix;
                    default:
                        break;
                }
                return null;
            }
        }


        /// <summary>
        /// 重新构造文档保存的路径
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="RootFolderInfo"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static bool CreateWordMLFilePath(string FileName, string RootFolderInfo, out string FilePath)
        {
            // Creates RootFolderInfo\FileName as a new, uniquely named folder and returns the path
            // of FileName plus the item postfix inside it. Example: root C:\R, name Item, with
            // C:\R\Item already present: folder C:\R\Item(1), path C:\R\Item(1)\Item followed by
            // the postfix.
            bool ret_val = false;
            FilePath = null;
            if (String.IsNullOrEmpty(FileName))
            {
                return ret_val;
            }

            try
            {
                //判断根目录是否存在
                if (!Directory.Exists(RootFolderInfo))
                {
                    // Creates the root, including any missing parents, before the item folder is
                    // added below it.
                    Directory.CreateDirectory(RootFolderInfo);
                }
                string FolderFullPath = RootFolderInfo + "\\" + FileName;

                //判断子目录是否存在
                if (!CreateWordMLFileFolder(ref FolderFullPath))
                    return ret_val = false;

                //判断要路径是否存在，不存在新建
                FileName = FolderFullPath + "\\" + FileName + PowerReuseUtilities.ItemFilePostfix;
                // When ItemFilePostfix is null the concatenation adds nothing, so the path then
                // has no extension.
                FilePath = FileName;
                ret_val = true;
            }
            catch 
            {
            }
            return ret_val;
        }

        //判断要路径是否存在，不存在新建
        private static bool CreateWordMLFileFolder(ref string FolderPath)
        {
            // FolderPath is both input and output: when the folder already exists it is replaced
            // by the first free numbered name, so callers must use the updated value.
            bool ret_val = false;

            if (String.IsNullOrEmpty(FolderPath))
            {
                return ret_val;
            }

            try
            {
                DirectoryInfo DirectoryInfo = null;
                //判断子目录是否存在
                if (!Directory.Exists(FolderPath))
                {
                    DirectoryInfo = Directory.CreateDirectory(FolderPath);
                }
                else
                {
                    // The counter starts at 1 and grows until a name is free: with Item and
                    // Item(1) taken, Item(2) is created.
                    int i = 1;
                    string strNeedReplace = null;
                    while (true)
                    {
                        strNeedReplace = FolderPath + "(" + i + ")";
                        if (Directory.Exists(strNeedReplace))
                        {
                            i++;
                        }
                        else
                        {
                            DirectoryInfo = Directory.CreateDirectory(strNeedReplace);
                            break;
                        }
                    }

                    if (!String.IsNullOrEmpty(strNeedReplace))
                        FolderPath = strNeedReplace;
                }

                //解决Item是制度属性的问题
                DirectorySecurity sec = DirectoryInfo.GetAccessControl();
                // Grants the current Windows user full control on the folder just created;
                // DirectoryInfo is always set by this point because both branches create a
                // directory.
                sec.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, AccessControlType.Allow));
                DirectoryInfo.SetAccessControl(sec);

                ret_val = true;
            }
            catch
            {
            }
            return ret_val;
        }


        #region: API

        /// <summary>
        /// 获取当前前台（应用程序正在使用的）窗口句柄值
        /// </summary>
        /// <returns>当前前台窗口的句柄值</returns>
        public static string GetActiveWindowHandle()
        {
            // The handle is returned as its decimal text rather than as a number.
            string handle = WinAPI.GetActiveWindow().ToString();
            return handle;
        }

        /// <summary>
        /// 获取活动窗口文本:调用WinAPI中的GetWindowText方法
        /// 这一方法里执行了user32动态链接库里的GetWindowText
        /// 不可随意更改参数类型
        /// </summary>
        /// <param name="FormHandle">句柄ID</param>
        /// <returns>返回窗口文本</returns>
        public static string GetWindowText(int FormHandle)
        {
            // The builder capacity and the count passed to the call are both 255, so longer titles
            // are cut off; after a caught access violation, whatever text was read, possibly
            // empty, is returned.
            StringBuilder lpString = new StringBuilder(255);
            try
            {
                WinAPI.GetWindowText(FormHandle, lpString, 255);
            }
            catch (AccessViolationException)
            {

            }

            return lpString.ToString();
        }

        /// <summary>
        /// 判断文档是否打开
        /// </summary>
        /// <param name="DocumentList"></param>
        /// <param name="TargetName"></param>
        /// <returns></returns>
        public static int IsInDocList(List<string> DocumentList, string TargetName)
        {
            // Returns 0 when an entry equals TargetName by case-sensitive comparison, 1 when none
            // does, and -1 when DocumentList is null or a null entry is reached before a match.
            try
            {
                foreach (string Name in DocumentList)
                {
                    if (Name.Equals(TargetName))
                    {
                        return 0;
                    }
                }
            }
            catch (NullReferenceException)
            {
                return -1;
            }

            return 1;
        }
        #endregion

        #region: Object Compare
        /// <summary>
        /// 比较两个字符串
        /// </summary>
        /// <param name="Str1">字符串1</param>
        /// <param name="Str2">字符串2</param>
        /// <returns>true表示相同, 不区分大小写</returns>
        public static bool CompareStr(string Str1, string Str2)
        {
            bool ret_val = false;
            // Case-insensitive, culture-sensitive comparison; two null strings compare equal and
            // give true, while null against a non-null string gives false.
            if (String.Compare(Str1, Str2, true) == 0)
            {
                ret_val = true;
            }
            return ret_val;
        }
        #endregion

        #region: File_Type, FilePath, FileExit
        /// <summary>
        /// 判断文档类型
        /// </summary>
        /// <param name="FileName">文件名称，完整路径名</param>
        /// <returns>文档类型：Word、Excel、PowerPoint、None</returns>
        public static DocType GetDocType(string FileName)
        {
            // Only the exact all-lower-case or all-upper-case spellings match, so an extension
            // such as .Doc yields None; a null, empty or extensionless name also gives None.
            DocType type = DocType.None;
            if (FileName != null && FileName.Length > 0)
            {
                string sExtension = Path.GetExtension(FileName);
                if (sExtension.Equals(".doc") ||
                    sExtension.Equals(".DOC") ||
                    sExtension.Equals(".docx") ||
                    sExtension.Equals(".DOCX"))
                {
                    type = DocType.Word;
                }
                else if (sExtension.Equals(".xls") || 
                    sExtension.Equals(".XLS")
                    ||
                    sExtension.Equals(".xlsx") ||
                    sExtension.Equals(".XLSX")
                    )
                {
                    type = DocType.Excel;
                }
                else if (
                    sExtension.Equals(".ppt") ||
                    sExtension.Equals(".PPT")
                    ||
                    sExtension.Equals(".pptx") ||
                    sExtension.Equals(".PPTX")
                    )
                {
                    type = DocType.PowerPoint;
                }
                else
                    type = DocType.None;
            }
            return type;
        }
        #endregion

        #region: Windows_Operation_System

        /// <summary>
        /// 获取当前系统平台版本
        /// </summary>
        /// <returns>系统平台版本</returns>
        public static PROperationSystem GetWindowsVersion()
        {
            // Win32Windows is classified by minor version and Win32NT by major and then minor
            // version; combinations not listed leave Unknown, including NT major versions above 6.
            PROperationSystem OS_Version = PROperationSystem.Unknown;
            OperatingSystem OS = Environment.OSVersion;
            int nOSVerCode;
            switch (OS.Platform)
            {
                case PlatformID.Win32Windows: //--OS is Windows Win95 or Win98
                    nOSVerCode = OS.Version.Minor;
                    switch (nOSVerCode)
                    {
                        case 0:
                            OS_Version = PROperationSystem.Win95;
                            break;
                        case 10:
                            if (OS.Version.Revision.ToString() == "2222A")
                                OS_Version = PROperationSystem.Win98Sen;
                            else
                                OS_Version = PROperationSystem.Win98;
                            break;
                        case 90:
                            OS_Version = PROperationSystem.WinMe;
                            break;
                    }
                    break;

                case PlatformID.Win32NT: //--OS is WindowsNT or Win 200 or WinXP
                    nOSVerCode = OS.Version.Major;
                    switch (nOSVerCode)
                    {
                        case 3:
                            OS_Version = PROperationSystem.WinNt3_5;
                            break;
                        case 4:
                            OS_Version = PROperationSystem.WinNt4;
                            break;
                        case 5:
                            nOSVerCode = OS.Version.Minor;
                            switch (nOSVerCode)
                            {
                                case 0:
                                    OS_Version = PROperationSystem.Win2000;
                                    break;
                                case 1:
                                    OS_Version = PROperationSystem.WinXP;
                                    break;
                                case 2:
                                    OS_Version = PROperationSystem.WinXP64;
                                    break;
                            }
                            break;
                        // For major version 6, minor 0 maps to WinVista, minor 1 to WinVista64 and
                        // any other minor to WinVista_Unknown.
                        case 6:
                            nOSVerCode = OS.Version.Minor;
                            switch (nOSVerCode)
                            {
                                case 0:
                                    OS_Version = PROperationSystem.WinVista;
                                    break;
                                case 1:
                                    OS_Version = PROperationSystem.WinVista64;
                                    break;
                                default:
                                    OS_Version = PROperationSystem.WinVista_Unknown;
                                    break;
                            }
                            break;
                    }
                    break;

                default:
                    OS_Version = PROperationSystem.Unknown;
                    break;
            }

            return OS_Version;
        }

        #endregion

        #region: Path_OperationE
        /// <summary>
        /// 判断路径是否有效，不可写入也不认为有效
        /// </summary>
        /// <param name="StrPath"></param>
        /// <returns>true表示路径有效</returns>
        public static bool CheckFixPath(string StrPath)
        {
            bool isExit = false;
            bool ret_val = false;
            // Only a drive whose type code from WinAPI.GetDriveType is 3 goes on to the write
            // test; any other code returns false without touching the disk.
            isExit = WinAPI.GetDriveType(Path.GetPathRoot(StrPath)) == 3;
            if (isExit)
            {
                try
                {
                    // Writability is proven by creating and deleting a probe file in StrPath; any
                    // failure, including a missing folder, gives false. An existing file of that
                    // name is overwritten and then removed.
                    string temFileName = StrPath + "\\WriteAbleFileTest.txt";
                    FileStream fs = File.Create(temFileName);
                    fs.Close();
                    File.Delete(temFileName);
                    ret_val = true;
                }
                catch
                {
                    ret_val = false;
                }
            }
            // Equivalent to returning ret_val, since ret_val can only become true when isExit is
            // true.
            return isExit ? ret_val : isExit;
        }


        /// <summary>
        /// 文件是否可读
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool CheckFileCanWrite(string fileName)
        {
            bool ret_val = true;
            // Null, empty or whitespace-only names throw instead of returning false.
            if (fileName == null || fileName.Trim().Equals(""))
            {
                throw new Exception("File name can't not be null.");
            }

            // Renames the file to name.tmp and back; the rename also fails when the file is
            // missing or a file named name.tmp already exists, and every failure gives false.
            string tmpFile = fileName + ".tmp";

            try
            {
                File.Move(fileName, tmpFile); //If the file is occupied by another file, this methed would cause a exception.
                File.Move(tmpFile, fileName);
                ret_val = true;
            }
            catch
            {
                ret_val = false;
            }

            return ret_val;
        }

        /// <summary>
        /// 降低文件权限
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static bool DecreaseFileRight(string FilePath)
        {
            bool ret_val = false;
            if (!String.IsNullOrEmpty(FilePath))
            {
                try
                {
                    // Uses directory ACL calls, so FilePath must name a directory; the added rule
                    // gives the Everyone account full control, and any failure, including a
                    // missing folder, returns false.
                    DirectorySecurity sec = Directory.GetAccessControl(FilePath);
                    sec.AddAccessRule(new FileSystemAccessRule("Everyone", FileSystemRights.FullControl, AccessControlType.Allow));
                    Directory.SetAccessControl(FilePath, sec);
                    ret_val = true;
                }
                catch
                {

                }
            }
            return ret_val;
        }

        #endregion

        #region: Communication

        /// <summary>
        /// Post信息到URL
        /// </summary>
        /// <param name="URL">需要Post的URL</param>
        /// <returns>返回POST的信息</returns>
        public static string PostMsgToURL(string URL)
        {
            // Stays null when the request fails or the body is empty; nothing is written to the
            // request, only its response is read.
            String retVal = null;

            string url = URL;

            try
            {
                //Create the request object
                WebRequest GetResponse = WebRequest.Create(url);

                //Get and publish the response
                WebResponse response = GetResponse.GetResponse();
                Stream ResponseStream = response.GetResponseStream();
                // Code page 0 selects the system default ANSI encoding for decoding the response.
                Encoding srcEncoding = Encoding.GetEncoding(0);
                StreamReader stReader = new StreamReader(ResponseStream, srcEncoding);

                // Reads 256 characters at a time and appends each chunk; appending to the initial
                // null is allowed in C#, so the first chunk starts the string. If an error occurs
                // midway, the text gathered before it is returned.
                Char[] readBuff = new Char[256];
                int count = stReader.Read(readBuff, 0, 256);
                while (count > 0)
                {
                    String outputData = new String(readBuff, 0, count);
                    retVal += outputData;
                    count = stReader.Read(readBuff, 0, 256);
                }

            }
            catch
            {

            }

            return retVal;
        }

        /// <summary>
        /// 发送Msg到其它应用程序
        /// </summary>
        /// <param name="WHnd">窗口句柄</param>
        /// <param name="Msg">需要发送的字符</param>
        /// <returns>true：发送成功，false：发送失败</returns>
        public static bool SendMsgToApplication(int WHnd, string Msg)
        {
            // Handles of zero or below return false without sending anything.
            if (WHnd > 0)
            {
                try
                {
                    Byte[] sarr = Encoding.Default.GetBytes(Msg);
                    COPYDATASTRUCT cds;
                    cds = new COPYDATASTRUCT();
                    // cbData counts the encoded bytes of Msg plus one, leaving room for a
                    // terminating character; dwData carries the fixed value 100 for the receiver
                    // to test.
                    cds.cbData = sarr.Length + 1;
                    cds.dwData = (IntPtr)100;
                    cds.lpData = Msg;
                    // The result of SendMessage is ignored, so true only means no exception was
                    // raised, not that the receiver handled the data.
                    WinAPI.SendMessage(WHnd, WinAPI.WM_COPYDATA, 0, ref cds);
                }
                catch (Exception e1)
                {
                    // Failures are reported with a message box before returning false, so this
                    // method must run where showing UI is possible.
                    PRMessageBox.Show(e1.Message, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                return true;
            }
            else
                return false;
        }
        #endregion

        #region: IO_Operation

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="dstFileName">压缩到该文件夹</param>
        /// <param name="srcFolder">要进行压缩的文件夹</param>
        public static bool ZipFolder(string dstFileName, string srcFolder)
        {
            bool ret = false;
            // Null or empty arguments throw rather than returning false.
            if (dstFileName == null || dstFileName.Equals(""))
            {
                throw new Exception("the zip dstFileName cann't be null");
            }
            if (srcFolder == null || srcFolder.Equals(""))
            {
                throw new Exception("Soruce folder cann't be null");
            }

            // A single trailing backslash is removed before the folder is handed over; only one is
            // stripped.
            if (srcFolder.EndsWith("\\"))
            {
                srcFolder = srcFolder.Remove(srcFolder.Length - 1, 1);
            }

            // Both strings are wrapped in new StringBuilder objects for the native call, and any
            // nonzero result gives false rather than an exception.
            int retVal = WinAPI.ZipOneFolder(new StringBuilder(dstFileName), new StringBuilder(srcFolder), 1);

            if (retVal == 0)  //0 表明压缩成功
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 解压缩文件
        /// </summary>
        /// <param name="dstFolder">解压缩到该文件夹中</param>
        /// <param name="srcFileName">将要进行解压缩的文件名称</param>
        public static bool UnZipFile(string dstFolder, string srcFileName)
        {
            bool ret = false;
            if (dstFolder == null || dstFolder.Equals(""))
            {
                throw new Exception("the zip dstFolder cann't be null");
            }
            if (srcFileName == null || srcFileName.Equals(""))
            {
                throw new Exception("soruce file cann't be null");
            }

            // The native call takes the source archive first and the target folder second, the
            // reverse of this method's parameter order.
            int retVal = WinAPI.UnzipToFolder(new StringBuilder(srcFileName), new StringBuilder(dstFolder));
            if (retVal == 0)  //0 表明解压缩成功
            {
                ret = true;
            }
            return ret;
        }

        #endregion

        #region: Item & Folder

        /// <summary>
        /// 根据关系依存性关系号生成PPTID
        /// 创建剪贴板时需要使用
        /// </summary>
        /// <param name="FolderID"></param>
        /// <param name="FieldID"></param>
        /// <param name="PPTID"></param>
        /// <param name="ErrMsg"></param>
        public static void MakePPTID(int FolderID, int FieldID, out string PPTID, out string ErrMsg)
        {
            // Builds a two-letter prefix from FolderID, which must be 1 to 676 (26 × 26), followed
            // by FieldID padded to at least three digits. Example: FolderID 27, FieldID 5 gives
            // CharCode1 1 and CharCode2 1, adjusted to 1 and 0, so "BA" plus "005" makes "BA005".
            PPTID = null;
            ErrMsg = null;
            //以include为例，如果新生成的一级目录ID+Field < 36的数据就是下层的目录结构
            if (FolderID > 0 && FieldID > 0)
            {
                //如果FolderID < 676
                if (FolderID <= 676)
                {
                    ASCIIEncoding ascii = new ASCIIEncoding();
                    int CharCode1 = FolderID / 26;
                    int CharCode2 = FolderID % 26;

                    // Treats FolderID as one-based, so multiples of 26 belong to the previous
                    // leading letter. Example: 26 gives 1 and 0, turned into 0 and 25, so "AZ";
                    // FolderID 1 gives "AA" and 676 gives "ZZ".
                    if (CharCode1 > 0 && CharCode2 == 0)
                        CharCode1--;

                    if (CharCode2 == 0)
                        CharCode2 += 25;
                    else
                        CharCode2--;

                    // Adding 65 moves the 0 to 25 values onto the ASCII letters A to Z.
                    CharCode1 += 65;
                    CharCode2 += 65;

                    // Pads FieldID with zeros to three digits, so 7 becomes "007"; a FieldID of
                    // four or more digits is used unchanged, making the result longer than five
                    // characters.
                    string strNum = "000";
                    string strFieldID = FieldID.ToString();
                    int tmpLength = strFieldID.Length;

                    if (strNum.Length > tmpLength)
                    {
                        strNum = strNum.Substring(0, strNum.Length - tmpLength);
                        strFieldID = strNum + strFieldID;
                    }

                    PPTID = ascii.GetChars(new Byte[]{ Convert.ToByte(CharCode1)})[0].ToString() + 
                        ascii.GetChars(new Byte[]{ Convert.ToByte(CharCode2)})[0].ToString() + strFieldID;
                }
                else
                {
                    ErrMsg = "FolderID is large than 676.";
                }
            }
            else
            {
                // Either argument at zero or below sets this message and leaves PPTID null; no
                // exception is thrown, so callers must check ErrMsg or a null PPTID.
                ErrMsg = "FolderID or FieldID is smaller then 0.";
            }
        }

        /// <summary>
        /// 根据关系依存性关系号生成PPTID
        /// 使用62进制算法
        /// </summary>
        /// <returns>返回生成的PPTID</returns>
        public static void MakePPTID(int FieldID, out string PPTID, out string ErrMsg)
        {
            //初始化变量
            PPTID = null;
            // Encodes FieldID as three base-62 characters through ConvertToMarkID; 238328 is 62
            // cubed, so the accepted range is 1 to 238327. Values outside it leave PPTID null, and
            // ErrMsg is never set.
            ErrMsg = null;
            const int BaseCode = 62;

            //定义临时的variables
            string strPPTID = null;

            //解决FieldID为4位、5位、6位的机制问题
            if (FieldID < 238328 && FieldID >= Math.Pow(BaseCode, 2))
            {
                int quotient3 = 0, quotient2 = 0, remainder1 = 0, remainder2 = 0;
                // Example: 4000 splits into 64 remainder 32, then 64 into 1 remainder 2, giving
                // "1", "2" and "W", so "12W", since 1×3844 + 2×62 + 32 = 4000.
                quotient3 = Math.DivRem(FieldID, BaseCode, out remainder1);

                if (quotient3 >= BaseCode)
                    quotient2 = Math.DivRem(quotient3, BaseCode, out remainder2);

                strPPTID = ConvertToMarkID(quotient2, BaseCode) + ConvertToMarkID(remainder2, BaseCode) + ConvertToMarkID(remainder1, BaseCode);
            }
            //直接参考62进制算法公式
            else if (FieldID < Math.Pow(BaseCode, 2) && FieldID >= BaseCode)
            {
                // Two-digit values get one leading zero: 100 gives 1 remainder 38, so "0" + "1" +
                // "c" makes "01c".
                int quotient2 = 0, remainder = 0;
                quotient2 = Math.DivRem(FieldID, BaseCode, out remainder);
                strPPTID = "0" + ConvertToMarkID(quotient2, BaseCode) + ConvertToMarkID(remainder, BaseCode);
            }
            else if (FieldID < BaseCode && FieldID > 0)
            {
                // Values 1 to 61 get two leading zeros: 5 gives "005".
                strPPTID = "00" + ConvertToMarkID(FieldID, BaseCode);
            }

            PPTID = strPPTID;
        }

        /// <summary>
        /// 根据62进制算法求出PPTID码
        /// </summary>
        /// <param name="StrFieldID">字符串类型的关系依存性关系号字段ID</param>
        /// <returns>返回生成的PPTID</returns>
        public static void MakePPTID(string StrFieldID, out string PPTID, out string ErrMsg)
        {
            //初始化变量
            PPTID = null;
            // Reads the decimal form of an ID, optionally carrying a two-character prefix, and
            // re-encodes its number in base 62 exactly as the integer overload does.
            ErrMsg = null;
            //如果参数为空就进行忽略
            if (String.IsNullOrEmpty(StrFieldID))
                return;

            //定义临时变量
            int FieldID = 0;
            const int BaseCode = 62;
            string strPPTID = null;
            //进行字符串分割
            if (StrFieldID.Length > 1)
            {
                // Strings of five or more characters lose their first two characters before the
                // number is read. Example: "BA123" becomes "123", and 123 gives 1 remainder 61, so
                // "01z".
                if (StrFieldID.Length >= 5)
                {
                    StrFieldID = StrFieldID.Remove(0, 2);
                }
                // Leading zeros are stripped before conversion; a string of only zeros, or any
                // non-digit text, makes Convert.ToInt32 throw, and that exception reaches the
                // caller.
                FieldID = System.Convert.ToInt32(StrFieldID.TrimStart('0'));
            }
            else
            {
                FieldID = System.Convert.ToInt32(StrFieldID);
            }

            //解决FieldID为4位、5位、6位的机制问题
            if (FieldID < 238328 && FieldID >= Math.Pow(BaseCode, 2))
            {
                int quotient3 = 0, quotient2 = 0, remainder1 = 0, remainder2 = 0;
                quotient3 = Math.DivRem(FieldID, BaseCode, out remainder1);
                if (quotient3 >= BaseCode)
                    quotient2 = Math.DivRem(quotient3, BaseCode, out remainder2);

                strPPTID = ConvertToMarkID(quotient2, BaseCode) + ConvertToMarkID(remainder2, BaseCode) + ConvertToMarkID(remainder1, BaseCode);
            }
            //直接参考62进制算法公式
            else if (FieldID < Math.Pow(BaseCode, 2) && FieldID >= BaseCode)
            {
                int quotient2 = 0, remainder = 0;
                quotient2 = Math.DivRem(FieldID, BaseCode, out remainder);
                strPPTID = "0" + ConvertToMarkID(quotient2, BaseCode) + ConvertToMarkID(remainder, BaseCode);
            }
            else if (FieldID < BaseCode && FieldID > 0)
            {
                strPPTID = "00" + ConvertToMarkID(FieldID, BaseCode);
            }

            PPTID = strPPTID;
        }

        /// <summary>
        /// 根据62进制算法计算出PPTID
        /// </summary>
        /// <param name="Num">进行62进制转换的字符</param>
        /// <param name="BaseCode">62进制</param>
        /// <returns>返回62进制的字母</returns>
        private static string ConvertToMarkID(int Num, int BaseCode)
        {
            // Maps one value from 0 to 61 to a character: 0 to 9 as digits, 10 to 35 onto A to Z
            // by adding 55, 36 to 61 onto a to z by adding 61. Values outside the range give "0".
            string returnStr = "0";

            if (Num >= 0 && Num < BaseCode)
            {
                if (Num <= 9)
                {
                    returnStr = Num.ToString();
                }
                else if (Num > 9 && Num <= 35)
                {
                    //计算0到1～9的字符ID
                    returnStr = Convert.ToChar(Num + 55).ToString(); ;
                }
                else if (Num > 35 && Num < BaseCode)
                {
                    //计算大于36的字符ID
                    returnStr = Convert.ToChar(Num + 61).ToString();
                }
            }

            return returnStr;
        }

        /// <summary>
        /// 根据PPTID声称FieldID
        /// </summary>
        /// <param name="PPTID"></param>
        /// <param name="BaseCode"></param>
        private static string ConvertToFieldID(string PPTID, int BaseCode)
        {
            // Reverses ConvertToMarkID over a whole string: characters are read from the right,
            // each weighted by BaseCode raised to its distance from the end, and the sum is
            // returned as decimal text. Example: "1c" is 1×62 + 38 = 100, giving "100".
            string StrPPTID = "000";
            //定义临时的变量
            int FieldID = 0;
            string tmpStr = null;
            int keyCode = 0;

            //分割PPTID，进行反解运算
            for (int i = PPTID.Length; i > 0; i--)
            {
                // Characters that are not ASCII digits or letters add nothing to the sum.
                tmpStr = PPTID.Substring(i - 1, 1);
                //获得的ascii码字符串
                keyCode = Convert.ToChar(tmpStr);

                //capital letter or small letter
                if (keyCode > 47 && keyCode < 58)
                {
                    //获取的是数字字段
                    FieldID += (keyCode - 48) * (int)Math.Pow(BaseCode, PPTID.Length - i);
                }
                else if (keyCode > 64 && keyCode < 91)
                {
                    //获取的是大写的母字符串
                    FieldID += (keyCode - 55) * (int)Math.Pow(BaseCode, PPTID.Length - i);
                }
                else if (keyCode > 96 && keyCode < 123)
                {
                    //获取的是小写的母字符串
                    FieldID += (keyCode - 61) * (int)Math.Pow(BaseCode, PPTID.Length - i);
                }
            }

            //生成新的依存性关系号
            StrPPTID = FieldID.ToString();
            if (StrPPTID.Length < 3)
            {
                // Short results are left-padded to three digits: 5 becomes "005", and an empty
                // input sums to 0 and becomes "000".
                StrPPTID = "000".Substring(0, 3 - StrPPTID.Length) + StrPPTID;
            }

            return StrPPTID;
        }

        /// <summary>
        /// 根据PPTID获取FieldID
        /// </summary>
        /// <param name="StrPPTID"></param>
        /// <param name="FieldID"></param>
        /// <param name="ErrMsg"></param>
        public static void MakeFieldIDByPPTID(string StrPPTID, out string FieldID, out string ErrMsg)
        {
            // Reverses the base-62 encoding: "01z" trims to "1z" and decodes to 1×62 + 61 = 123,
            // giving "123".
            FieldID = null;
            ErrMsg = null;
            //如果参数为空就进行忽略
            if (String.IsNullOrEmpty(StrPPTID))
                return;

            //定义临时变量
            const int BaseCode = 62;

            //进行FieldID的反解运算
            try
            {
                if (StrPPTID.Length >= 5)
                {
                    // Drops a two-character prefix from codes of five or more characters, as the
                    // string MakePPTID overload does. Example: "BA005" becomes "005", then "5",
                    // and decodes to "005".
                    StrPPTID = StrPPTID.Remove(0, 2);
                }
                StrPPTID = StrPPTID.TrimStart('0');
                // The caught exceptions leave both FieldID and ErrMsg null, so a null FieldID is
                // the only sign of failure.
                FieldID = ConvertToFieldID(StrPPTID, BaseCode);
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (OverflowException)
            {
                return;
            }
            catch (FormatException)
            {
                return;
            }
            catch (NullReferenceException)
            {
                return;
            }
        }

        #endregion

        //获取文件夹路径
        public static string GetDirectoryName(string fullName)
        {
            // Returns the parent folder without a trailing backslash, or an empty string for null
            // or empty input. Path.GetDirectoryName returns null for a root such as "C:\", and
            // then the last character is cut instead, giving "C:".
            string path = "";
            if (fullName != null && !fullName.Equals(""))
            {
                path = Path.GetDirectoryName(fullName);
                if (path != null)
                {
                    path = (path.EndsWith("\\")) ? path.Remove(path.Length - 1, 1) : path;
                }
                else
                {
                    path = fullName.Remove(fullName.Length - 1, 1);
                }
            }

            return path;
        }
    }
}
