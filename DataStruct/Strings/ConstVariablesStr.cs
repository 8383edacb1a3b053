/*
 * Collects the application-wide constants and static settings: file extensions and folder names, a
 * file-dialog filter, a date format, character sets that names and searches must not contain,
 * length and count limits, a shared UI font, and the parts that build the product title. The const
 * members are fixed when compiled, but the static fields can be changed at run time, and every
 * reader then sees the new value. Static field initializers run in textual order when the class is
 * first used, so ProductVersion, ProductLangage, ProductName and ProductTitle are each computed
 * once from the byte fields declared above them. Changing a byte later does not update those
 * strings.
 */
using System;
using System.Drawing;

namespace DataStruct.Strings
{
    /// <summary>
    /// 程序中使用的常量与公共变量。
    /// </summary>
    public static class ConstVariablesStr
    {
        /// <summary>
        /// 工程文件的扩展名。
        /// </summary>
        public const string ProjectExtension = ".use";
        /// <summary>
        /// 默认的工程名称。
        /// </summary>
        public const string DefaultProName = "Project";
        /// <summary>
        /// 默认的工程文件夹。
        /// </summary>
        public const string PRDefaultProjectFolder = "\\My Projects";
        /// <summary>
        /// 默认的备份文件夹。
        /// </summary>
        public const string DefualtBackupFolder = "\\My Backup";
        /// <summary>
        /// 工程文件的过滤器。
        /// </summary>
        public const string PowerReuseProjectFilter = "PowerReuse File (*.use)|*.use";
        public const string ProjectExplorerFormName = "Project Explorer";
        public const string PM_HelpFileName = "PowerReuse.chm";
        public const string ProjectExplorerExeName = "prXplore.exe";
        public const string ProjectTreeRootNode = "Projects";
        /// <summary>
        /// A literal marker string. Nothing in this class substitutes it, and its users are
        /// elsewhere.
        /// </summary>
        public const string ReplaceString = "{[n]}";
        /// <summary>
        /// 时间格式。
        /// </summary>
        public const string DATETIMEFORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// A single separator character.
        /// </summary>
        public const char SplitChart = '#';
        /// <summary>
        /// A query-string template whose bracketed tokens [PID], [MachID], [Language] and [Version]
        /// stand for values to be substituted, joined as key=value pairs with '&amp;'.
        /// </summary>
        public const string UPGRADEPAMATETER = "pid=[PID]&mid=[MachID]&lan=[Language]&ver=[Version]";
        /// <summary>
        /// The prefix of an HTML hidden input that ends at the opening quote of its value
        /// attribute, so whatever follows it in a response is that value.
        /// </summary>
        public const string RESPONEFROMWEB = "<input id=\"hfDone\" type=\"hidden\" value=\"";
        public static byte MajorVersionOrd = 1;
        public static byte MinorVersionOrd = 0;
        /// <summary>
        /// Built from the two bytes above, so 1 and 0 give "1.0".
        /// </summary>
        public static string ProductVersion = MajorVersionOrd.ToString() + "." + MinorVersionOrd.ToString();
        public static byte ProductLanguageOrd = 1;
        /// <summary>
        /// Indexes ProductKeyUtils.sLanguage with ProductLanguageOrd. An out-of-range index would
        /// throw during type initialization, which surfaces as a TypeInitializationException the
        /// first time this class is used.
        /// </summary>
        public static string ProductLangage = ProductKey.ProductKeyUtils.sLanguage[ProductLanguageOrd];
        public static byte ProductOEM = 0;
        public static byte ProductNameOrd = 1;
        public static string ProductName = ProductKey.ProductKeyUtils.sProductName[ProductNameOrd];
        /// <summary>
        /// With the values above this becomes the indexed product name, a space, and "1.0".
        /// </summary>
        public static string ProductTitle = ProductName + " " + ProductVersion;
        public static string ProjectDocumentFolder = "\\Documents";
        /// <summary>
        /// 名称中禁止使用的字符。
        /// </summary>
        public static char[] ForbidChars = new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' };
        /// <summary>
        /// 搜索中禁止使用的字符。
        /// </summary>
        public static char[] SearchForbidChars = new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|', ',' };
        public static int FolderNameLength = 50;
        public static int ItemNameLength = 50;
        public static int FolderLimit = 20;
        public static string LibraryFolderPrefixName = "Folder";
        /// <summary>
        /// A single Font instance created once and shared by every user of this field, so disposing
        /// it affects all of them.
        /// </summary>
        public static Font PRFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        public const string ProjectZipExtension = ".usz";
        public const int SHOWWARNINGPROJECTFILECOUNT = 30;
        public static string OfficeXPItemFilePostFix = ".rtf";
        public static string Office2003ItemFilePostFix =".xml";
        public static char EnterN = '\n';
        public static char EnterR = '\r';
        public static char TabKey = '\t'; 
        public static int AddItemInterval = 60000;     //Default interval is 60 seconds
    }
}
