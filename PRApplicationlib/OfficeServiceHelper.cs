using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using PRXMLClass;

namespace PRApplicationlib
{
    /// <summary>
    /// Helpers shared by the services: the installed Office version, folder copies, file lists,
    /// and the turning of content-library paths between relative (stored in the index, "\Card\Card.xml")
    /// and absolute (handed to the windows).
    /// </summary>
    public static class OfficeServiceHelper
    {
        /// <summary>
        /// The Office version found at start (set by OfficeService.PM_ProjectManagerInit).
        /// </summary>
        public static OfficeVersion OfficeVer = OfficeVersion.None;

        /// <summary>
        /// Copy all files and sub folders of SourceDir into DestDir, overwriting files that exist.
        /// </summary>
        public static void CopyFiles(string SourceDir, string DestDir)
        {
            if (!Directory.Exists(SourceDir))
                return;
            Directory.CreateDirectory(DestDir);
            foreach (string file in Directory.GetFiles(SourceDir))
            {
                string dest = Path.Combine(DestDir, Path.GetFileName(file));
                File.Copy(file, dest, true);
                File.SetAttributes(dest, FileAttributes.Normal);
            }
            foreach (string dir in Directory.GetDirectories(SourceDir))
            {
                CopyFiles(dir, Path.Combine(DestDir, Path.GetFileName(dir)));
            }
        }

        public static void CopyDirectory(string SourceDir, string DestDir)
        {
            CopyFiles(SourceDir, DestDir);
        }

        /// <summary>
        /// All files under Dir and its sub folders (full paths); empty when Dir does not exist.
        /// </summary>
        public static List<string> GetFolderAllFiles(string Dir)
        {
            List<string> files = new List<string>();
            if (!string.IsNullOrEmpty(Dir) && Directory.Exists(Dir))
            {
                files.AddRange(Directory.GetFiles(Dir, "*", SearchOption.AllDirectories));
            }
            return files;
        }

        /// <summary>
        /// The external name of an Office code of the system configuration ("Office2007" gives "office2007").
        /// </summary>
        public static string GetOfficeDisplayName(string OfficeCode)
        {
            foreach (OfficeInfo info in SystemConfigClass.GetDefaultOfficeSupportInfo())
            {
                if (info.OfficeCode == OfficeCode)
                    return info.ExternalVersion;
            }
            return OfficeCode;
        }

        /// <summary>
        /// The Office version a document extension belongs to: the 2007 formats are Office2007, the
        /// older formats the installed older version (Office2003 under Office2007), anything else None.
        /// </summary>
        public static OfficeVersion GetOfficeVersionByExtend(string Extend)
        {
            switch ((Extend ?? "").ToLower())
            {
                case ".docx":
                case ".xlsx":
                case ".pptx":
                    return OfficeVersion.Office2007;
                case ".doc":
                case ".xls":
                case ".ppt":
                    return (OfficeVer == OfficeVersion.None || OfficeVer == OfficeVersion.Office2007) ? OfficeVersion.Office2003 : OfficeVer;
                default:
                    return OfficeVersion.None;
            }
        }

        /// <summary>
        /// Put CategoryDir before the relative paths held by Obj: a path string, an ItemDataInfo, a
        /// tree of nodes tagged with ItemDataInfo, or a list of them.
        /// </summary>
        public static void TranPathRelativeToAbsolute(ref object Obj, string CategoryDir)
        {
            Obj = TranPath(Obj, CategoryDir, true);
        }

        /// <summary>
        /// Take CategoryDir off the paths the request carries, so the handlers see the relative paths of the index.
        /// </summary>
        public static void TranShareDataParam(ref ShareDataOperatorParam Param, string CategoryDir)
        {
            if (Param == null)
                return;
            TranPath(Param.CurrentItemDataInfo, CategoryDir, false);
            TranPath(Param.CurrentNode, CategoryDir, false);
            TranPath(Param.ParentTreeNode, CategoryDir, false);
            TranPath(Param.DeleteItemList, CategoryDir, false);
            TranPath(Param.RefPRNodeList, CategoryDir, false);
            Param.ReplaceObject = TranPath(Param.ReplaceObject, CategoryDir, false);
            Param.ItemOrNode = TranPath(Param.ItemOrNode, CategoryDir, false);
        }

        private static object TranPath(object Obj, string CategoryDir, bool ToAbsolute)
        {
            if (Obj == null || string.IsNullOrEmpty(CategoryDir))
                return Obj;
            string path = Obj as string;
            if (path != null)
            {
                bool isAbsolute = path.StartsWith(CategoryDir, StringComparison.OrdinalIgnoreCase);
                if (ToAbsolute && !isAbsolute && path.StartsWith("\\"))
                    return CategoryDir + path;
                if (!ToAbsolute && isAbsolute)
                    return path.Substring(CategoryDir.Length);
                return path;
            }
            ItemDataInfo item = Obj as ItemDataInfo;
            if (item != null)
            {
                item.DataPath = (string)TranPath(item.DataPath, CategoryDir, ToAbsolute);
                return item;
            }
            TreeNode node = Obj as TreeNode;
            if (node != null)
            {
                TranPath(node.Tag, CategoryDir, ToAbsolute);
                foreach (TreeNode child in node.Nodes)
                    TranPath(child, CategoryDir, ToAbsolute);
                return node;
            }
            if (Obj is IList && !(Obj is ArrayList))
            {
                foreach (object element in (IList)Obj)
                    TranPath(element, CategoryDir, ToAbsolute);
            }
            return Obj;
        }
    }
}
