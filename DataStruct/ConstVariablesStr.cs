/*
 * Holds the program's fixed settings: compile-time constants for file extensions, folder names,
 * formats and web parameters, plus static fields that are set once when the class is initialized.
 * Several of those fields are built from earlier fields or from localized resources. Their
 * declaration order therefore matters, and their values are fixed at type initialization rather
 * than recomputed.
 */
using System;
using System.Drawing;

namespace DataStruct
{
    /// <summary>
    ///   This class defines Constant Variables that all using in Power Reuse Project Editor 
    /// </summary>
    /// <remarks>
    ///   All constant variables in the system are going to be managed in this class
    /// </remarks> 
    public static class ConstVariablesStr
    {
#region Application protocal
        public const string ProjectExtension = ".use";
        public const string ProjectZipExtension = ".usz";
        /// <summary>
        /// Both folder values start with a backslash, so they join onto a directory path by plain
        /// concatenation. Path.Combine would instead treat them as rooted and drop the base path.
        /// </summary>
        public const string PRDefaultProjectFolder ="\\My Projects";
        public const string DefualtBackupFolder = "\\My Backup";
        /// <summary>
        /// Standard file-dialog filter syntax: the text before the bar is what the user sees, and
        /// the pattern after it selects files with the .use extension.
        /// </summary>
        public const string PowerReuseProjectFilter = "PowerReuse File (*.use)|*.use";
        public const string ProjectExplorerFormName = "Project Explorer";
        public const string PM_HelpFileName ="PowerReuse.chm";
        public const string ProjectExplorerExeName = "prXplore.exe";
        public const string ReplaceString ="{[n]}";
        /// <summary>
        /// Custom .NET format with a four-digit year, zero-padded fields and a 24-hour clock (HH),
        /// so strings in this format sort as text in time order.
        /// </summary>
        public const string DATETIMEFORMAT = "yyyy-MM-dd HH:mm:ss";
        public const char SplitChart='#';
        public const int SHOWWARNINGPROJECTFILECOUNT = 30;

#endregion

#region Project Setting

        /// <summary>
        /// The resource lookup runs during type initialization. If it throws, the first use of
        /// ConstVariablesStr fails with a TypeInitializationException.
        /// </summary>
        public static string DefaultProName = GetLocalStr.RetrieveLocalizedString("DefaultProName");
        public static byte MajorVersionOrd    = 1;      //System major version order
        public static byte MinorVersionOrd    = 1;      //System minor version order
        /// <summary>
        /// Static fields initialize in textual order, so both version bytes are already set here.
        /// With 1 and 1 this yields "1.1", and ProductTitle later appends it after ProductName with
        /// a space. Changing the bytes afterwards rebuilds neither string.
        /// </summary>
        public static string ProductVersion =  MajorVersionOrd.ToString()+ "."
                                                    +MinorVersionOrd.ToString(); 
        public static byte  ProductLanguageOrd = 1;
        /// <summary>
        /// The byte is used as an index into ProductKeyUtils data, so it must stay within that
        /// collection's range or type initialization fails.
        /// </summary>
        public static string ProductLangage    = ProductKey.ProductKeyUtils.sLanguage[ProductLanguageOrd]; // Product's language
        public static byte  ProductOEM        = 0;      //product's correspond OEM order
        public static byte  ProductNameOrd    = 1;      //Product's name order
        public static string ProductName    = ProductKey.ProductKeyUtils.sProductName[ProductNameOrd];
        public static string ProductTitle    = ProductName  + " " + ProductVersion;
#endregion

#region ProjectExplorer
        public static string ProjectTreeRootNode = GetLocalStr.RetrieveLocalizedString("Projects");
        public static string ProjectDocumentFolder = "\\Documents";
        /// <summary>
        /// The first set matches the characters Windows forbids in file names; the search variant
        /// adds the comma to that set.
        /// </summary>
        public static char[] ForbidChars ={'/','\\',':','*','?','\"','<','>','|'};
        public static char[] SearchForbidChars = { '/', '\\', ':', '*', '?', '\"', '<', '>', '|',','};
        public static int FolderNameLength = 50;              //Max length of Folder name
        public static int ItemNameLength = 50;              //Max length of Item Name
        public static int FolderLimit = 20;                  // Folder number limitation
        public static string LibraryFolderPrefixName = "Folder";
        public static string OfficeXPItemFilePostFix = ".rtf";
        public static string Office2003ItemFilePostFix =".xml";
#endregion

#region Related to Window display 
        public static Font PRFont = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        public static char EnterN = '\n';
        public static char EnterR = '\r';
        public static char TabKey = '\t'; 
#endregion

#region Backup Setting
        public static int AddItemInterval = 60000;     //Default interval is 60 seconds
#endregion

#region  Webservice
        public const string UPGRADEPAMATETER = "pid=[PID]&mid=[MachID]&lan=[Language]&ver=[Version]";
        /// <summary>
        /// Ends just after value=", so in a page containing this markup, the text that follows it
        /// up to the next quote is the hidden field's value.
        /// </summary>
        public const string RESPONEFROMWEB = "<input id=\"hfDone\" type=\"hidden\" value=\"";
#endregion
    }
}
