/*
 * Keeps a library of reusable content items as one XML index plus item files in folders under a
 * category root, and serves requests for it. Callers pack a request into an ActionStruct whose
 * ParameterData is a ShareDataOperatorParam. CL_ShareDataManager clones that parameter, dispatches
 * on OperateMode to one handler, and on success passes Action.Result through
 * TranPathRelativeToAbsolute. Handlers split their work between disk and CL_PRXML. On disk, the
 * file helpers build item folders and files, addressed by paths relative to the category root.
 * CL_PRXML holds the item and category records and the spine of tree nodes that refer to them.
 * Version checks compare each item's stored Office major number with the running Office, and the
 * upgrade path backs up the library to the temp folder, converts item files through
 * OfficeContainer and copies them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using PRXMLClass;
using DataStruct;
using OfficeContainer;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;

namespace PRApplicationlib
{
	/// <summary>
	/// The Service(3-Tier) Class of Content Library
	/// </summary>
    public class ContentLibraryService
    {
        /// <summary>
        /// Public copy of the XML index path, set once by the constructor to the same value as
        /// CL_ContentsLibraryPath; nothing else in this class reads it.
        /// </summary>
        public string XMLFilePath = null;
        /// <summary>
        /// Path of the XML index file. CL_ClearAllData deletes and recreates this file, and
        /// IsOfficeSupportVer falls back to it when no other XML path is given.
        /// </summary>
        private string CL_ContentsLibraryPath;
        /// <summary>
        /// Absolute root folder of the library. Every relative path handled here starts with a
        /// backslash, such as \Memo\Memo plus ItemFilePostfix, and is made absolute by plain string
        /// concatenation with this value.
        /// </summary>
        private string CL_ContentLibraryCategory;
        
        /// <summary>
        /// Record and tree store over the XML index. Categories and items are stored as records
        /// (AddedCategory, AddedItem) and placed in the tree separately as spine nodes
        /// (AddedSpineItem), so most add handlers below call both, in that order.
        /// </summary>
        public ContentLibraryClass CL_PRXML;


        /// <summary>
        /// Describes the running Office installation. Its DisplayVersion is stamped onto items as
        /// OfficeIntVer, and its major number, the text before the first dot, is what the version
        /// checks compare.
        /// </summary>
        private VersionInfo OfficeVer = new VersionInfo();
        /// <summary>
        /// Office converter used by CL_UpgradeNodeItem; the constructor copies the version and
        /// suite from OfficeVer into it before any other member can use it.
        /// </summary>
        OfficeContainer.OfficeContainer OfficeC = new OfficeContainer.OfficeContainer();
        

    	/// <summary>
    	/// ContentLibraryService Constructor
    	/// </summary>
    	/// <param name="ContentsLibraryPath">XML File Path</param>
	    /// <param name="ContentLibraryCategory">Absolute Path</param>
        public ContentLibraryService(string ContentsLibraryPath, string ContentLibraryCategory)
        {
            // Both paths are kept as given; no folder or file is created here. CL_PRXML is built
            // once, on the index path, and every record and tree operation below goes through that
            // instance.
            CL_ContentsLibraryPath = ContentsLibraryPath;
            CL_ContentLibraryCategory = ContentLibraryCategory;
            CL_PRXML = new ContentLibraryClass(CL_ContentsLibraryPath);
            XMLFilePath = CL_ContentsLibraryPath;

            // Field initializers run before this body, so OfficeVer already exists when its values
            // are copied into OfficeC.
            OfficeC.OfficeVersion = OfficeVer.Version;
            OfficeC.OfficeSuit = OfficeVer.OfficeProductVersion;
        }

        /// <summary>
        /// Check and Make the Folder
        /// </summary>
        /// <param name="FolderPath_Rel">Relative Path of the Target Folder</param>
        /// <param name="NewFolderPath_Rel">New Relative Path, it will be generated when Target Folderpath existing</param>
        /// <param name="Index">the postfix of the new folder(For example: TargetFolder + "(" + Index + ")")</param>
        /// <returns></returns>
        public string ChkAndMakeFolderPath(string FolderPath_Rel, string NewFolderPath_Rel, int Index)
        {
            // Only works out a free relative folder name; it creates nothing, and callers create
            // the folder afterwards. Trace with root C:\Lib and FolderPath_Rel \Memo: the first
            // call tests C:\Lib\Memo; if it exists it tries \Memo(1) with Index 2, then \Memo(2),
            // and returns the first name whose folder is absent. The suffix is built from
            // FolderPath_Rel each time, so names never nest as \Memo(1)(2).
            if (NewFolderPath_Rel == null)//The first time entering this method and NewFolderPath is initial valued by FolderPath_Rel
            {
                NewFolderPath_Rel = FolderPath_Rel;
            }
            try
            {
                // Each existing folder adds one more recursive call, so the depth grows with the
                // number of suffixes already taken.
                if (Directory.Exists(CL_ContentLibraryCategory + NewFolderPath_Rel))
                {
                    NewFolderPath_Rel = FolderPath_Rel + "(" + Index + ")";
                    Index++;
                    return ChkAndMakeFolderPath(FolderPath_Rel, NewFolderPath_Rel, Index);
                }
                return NewFolderPath_Rel;
            }
            catch
            {
                // Any exception while probing yields null; each caller in this class treats null
                // as failure and stops before creating the item folder.
                return null;
            }
        }

        /// <summary>
        /// Create Item XML File
        /// </summary>
        /// <param name="ItemName">The Name of the Item</param>
        /// <param name="XmlContent">Items' s Content</param>
        /// <param name="ItemXmlFilePath_Rel">Item's Relative Path</param>
        /// <returns></returns>
        public bool CL_CreateItemFile(string ItemName , string XmlContent, out string ItemXmlFilePath_Rel)
        {
            // Writes XmlContent as the item file in a new, uniquely named item folder and returns
            // that file's path relative to the category root. Only IOException becomes false;
            // other exceptions, such as UnauthorizedAccessException, reach the caller.
            bool IsCreated = true;//Return Value
            ItemXmlFilePath_Rel = "";//Need to be intialized！
            try
            {
                // The category root is created on demand, so the first item added to an empty
                // library also creates the root folder.
                DirectoryInfo di = new DirectoryInfo(CL_ContentLibraryCategory);//Initialize the Category Path(Absolute Path)
                if (!di.Exists)//Check the Category existing or not
                {
                    di.Create();//Create the Category Folder
                }
                string NewFolderPath_Rel = "\\" + ItemName;//Get the Rel. Folder Path
                int Index = 1;
                NewFolderPath_Rel = ChkAndMakeFolderPath(NewFolderPath_Rel, null, Index);//Check and make the folder path
                if (NewFolderPath_Rel == null)
                {
                    return IsCreated = false;
                }
                // The probed name was free a moment ago, so the check below normally finds the
                // folder absent and creates it.
                string NewFolderPath_Abs = CL_ContentLibraryCategory + NewFolderPath_Rel;//Folder Path of Item need to create
                DirectoryInfo diItem = new DirectoryInfo(NewFolderPath_Abs);//Folder path(Absolute)
                if (!diItem.Exists)//Check the Item Folder Existing or not
                {
                    diItem.Create();//Create the Item Folder
                }

                // The folder and the file both take the probed name. With root C:\Lib and ItemName
                // Memo whose folder already exists, NewFolderPath_Rel is \Memo(1), the file is
                // C:\Lib\Memo(1)\Memo(1) plus ItemFilePostfix, and the out value is
                // \Memo(1)\Memo(1) plus ItemFilePostfix.
                string ItemXmlFilePath_Abs = NewFolderPath_Abs + NewFolderPath_Rel + PowerReuseUtilities.ItemFilePostfix;//Absolute Path of the new Item's xml.
                // The out path is set before the file is written, so if creating or writing then
                // throws an IOException the caller gets false together with a path whose file may
                // be missing or empty.
                ItemXmlFilePath_Rel = NewFolderPath_Rel + NewFolderPath_Rel + PowerReuseUtilities.ItemFilePostfix;
                StreamWriter Sw = File.CreateText(ItemXmlFilePath_Abs);
                // Close and then Dispose in finally both release the writer; the finally also
                // releases it when Write throws.
                try
                {
                    Sw.Write(XmlContent);
                    Sw.Close();
                }
                finally
                {
                    if (Sw != null)
                        Sw.Dispose();
                }
               
                // Called on the finished file, after the writer has been closed.
                PowerReuseUtilities.DecreaseFileRight(ItemXmlFilePath_Abs);
            }
            catch (IOException)
            {
                IsCreated = false;
            }

            return IsCreated;
        }


		//For Case : Add Pic Item into ContentLibrary
        // Dragging Pic Item into ContentLibrary Will Happened
        public bool CL_CreateItemFile(string ItemName , out string ItemXmlFilePath_Rel)
        {
            // Same folder and naming steps as the content overload, but the item file is a copy of
            // the file at PowerReuseUtilities.PreViewFilePath(). IOException gives false; any
            // other exception is swallowed by the empty catch and the method still returns true,
            // with the out path holding whatever had been assigned before the failure.
            bool IsCreated = true;//Return Value
            ItemXmlFilePath_Rel = "";//Need to be intialized！
            try
            {
                DirectoryInfo di = new DirectoryInfo(CL_ContentLibraryCategory);//Initialize the Category Path(Absolute Path)
                if (!di.Exists)//Check the Category existing or not
                {
                    di.Create();//Create the Category Folder
                }
                string NewFolderPath_Rel = "\\" + ItemName;//Get the Rel. Folder Path
                int Index = 1;
                NewFolderPath_Rel = ChkAndMakeFolderPath(NewFolderPath_Rel, null, Index);//Check and make the folder path
                if (NewFolderPath_Rel == null)
                {
                    return IsCreated = false;
                }
                string NewFolderPath_Abs = CL_ContentLibraryCategory + NewFolderPath_Rel;//Folder Path of Item need to create
                DirectoryInfo diItem = new DirectoryInfo(NewFolderPath_Abs);//Folder path(Absolute)
                if (!diItem.Exists)//Check the Item Folder Existing or not
                {
                    diItem.Create();//Create the Item Folder
                }

                string ItemXmlFilePath_Abs = NewFolderPath_Abs + NewFolderPath_Rel + PowerReuseUtilities.ItemFilePostfix;//Absolute Path of the new Item's xml.
                ItemXmlFilePath_Rel = NewFolderPath_Rel + NewFolderPath_Rel + PowerReuseUtilities.ItemFilePostfix;
                // The third argument true lets File.Copy overwrite an existing target instead of
                // throwing.
                File.Copy(PowerReuseUtilities.PreViewFilePath(), ItemXmlFilePath_Abs, true);

                PowerReuseUtilities.DecreaseFileRight(ItemXmlFilePath_Abs);
            }
            catch (IOException)
            {
                IsCreated = false;
            }
            catch
            { 
            }
            return IsCreated;
        }

        /// <summary>
        /// Copy Item XML File
        /// </summary>
        /// <param name="ItemName">Item's Name</param>
        /// <param name="OriginItemPath_Rel">Item's Relative Path</param>
        /// <param name="ItemXmlFilePath_Rel">New Item's Relative Path</param>
        /// <returns></returns>
        public bool CL_CopyItemFile(string ItemName, string OriginItemPath_Rel, out string ItemXmlFilePath_Rel)
        {
            // Duplicates an existing item file into a new, uniquely named folder. Unlike the
            // create methods, root and folder creation sit outside any try, so their exceptions
            // reach the caller; only the copy is guarded, and a failed copy returns false with a
            // null out path while the newly created folder remains.
            bool IsCreated = false;//Return Value
            ItemXmlFilePath_Rel = null;//Initialized!!!
            // OriginItemPath_Rel is the source file's path relative to the root, for example
            // \Memo\Memo plus ItemFilePostfix; the copy takes the name probed from ItemName, not
            // the source's name.
            string OriginItemPath_Abs = CL_ContentLibraryCategory + OriginItemPath_Rel;
            string ItemXmlFilePath_Abs = null;
            string NewFolderPath_Abs = null;
            string NewFolderPath_Rel = null;
            int Index = 1;
            DirectoryInfo di = new DirectoryInfo(CL_ContentLibraryCategory);//Initialize the Category Path(Absolute Path)
            if (!di.Exists)//Check the Category existing or not
            {
                di.Create();//Create the Category Folder
            }
            NewFolderPath_Rel = "\\" + ItemName;//Get the Rel. Folder Path
            NewFolderPath_Rel = ChkAndMakeFolderPath(NewFolderPath_Rel, null, Index);//Check and make the folder path
            if (NewFolderPath_Rel == null)
            {
                return IsCreated = false;
            }
            NewFolderPath_Abs = CL_ContentLibraryCategory + NewFolderPath_Rel;//Folder Path of Item need to create
            DirectoryInfo diItem = new DirectoryInfo(NewFolderPath_Abs);//Folder path(Absolute)
            if (!diItem.Exists)//Check the Item Folder Existing or not
            {
                diItem.Create();//Create the Item Folder
            }

            ItemXmlFilePath_Abs = NewFolderPath_Abs + NewFolderPath_Rel + PowerReuseUtilities.ItemFilePostfix;//Absolute Path of the new Item's xml.
            try
            {
                File.Copy(OriginItemPath_Abs, ItemXmlFilePath_Abs, true);
            }
            catch
            {
                return false;
            }
            // The out path is assigned only after a successful copy, so callers see null on every
            // failing return of this method.
            ItemXmlFilePath_Rel = NewFolderPath_Rel + NewFolderPath_Rel + PowerReuseUtilities.ItemFilePostfix;
            IsCreated = true;

            return IsCreated;
        }

        /// <summary>
        /// Clear the Data in ContentLibrary (not only in XML, but also the config file)
        /// </summary>
        /// <param name="Action">Action Structure</param>
        /// <returns></returns>
        public bool CL_ClearAllData(ActionStruct Action)
        {
            // Wipes the library: deletes the XML index and the whole category folder, recreates
            // both empty, reloads the index and refills the caller's root node from it.
            // Action.Result gets the refilled node, and true is returned only when creating,
            // loading and filling all succeed; an exception during deletion is reported through
            // Action.Message as its full text.
            bool IsCleared = false;//Return value

            // Requires a ShareDataOperatorParam with a RootTreeNode; without one nothing on disk
            // is touched.
            ShareDataOperatorParam ShareDataParam = Action.ParameterData as ShareDataOperatorParam;
            if (ShareDataParam == null || ShareDataParam.RootTreeNode == null)
            {
                Action.Message = "Parameters of the Action error.";
                return IsCleared;
            }
            TreeNode RootNode = ShareDataParam.RootTreeNode;
            bool IsOrginalFolderCreated=false;
            try
            {
                // The index file is deleted first; if that throws, the flag stays false and the
                // index is not recreated below.
                if (File.Exists(CL_ContentsLibraryPath))
                {
                    File.Delete(CL_ContentsLibraryPath);
                }
                if (Directory.Exists(CL_ContentLibraryCategory))
                {
                    // The recursive delete removes every item folder and file under the root.
                    Directory.Delete(CL_ContentLibraryCategory,true);
                    IsOrginalFolderCreated = true;//Indicate the Origin xml is Deleted successfully!     
                    // The flag is already set, so even if recreating the folder or
                    // DecreaseFileRight throws, the index is still recreated below.
                    Directory.CreateDirectory(CL_ContentLibraryCategory);
                    PowerReuseUtilities.DecreaseFileRight(CL_ContentLibraryCategory);
                }
                else
                {
                    // A missing root counts as already cleared; the root is not created in this
                    // branch.
                    IsOrginalFolderCreated = true;
                }
            }
            catch (Exception ex)
            {
                Action.Message = ex.ToString();
            }
            if (IsOrginalFolderCreated)
            {
                // CreatContentXmlDoc is called on the class, not on CL_PRXML, so the existing
                // instance must reload the new file before its tree is read.
                if (ContentLibraryClass.CreatContentXmlDoc(CL_ContentsLibraryPath))//Create or Clear the uri content doc
                {
                    PowerReuseUtilities.DecreaseFileRight(CL_ContentsLibraryPath);

                    if (CL_PRXML.LoadContentXmlDoc(CL_ContentsLibraryPath))
                    {
                        // The node comes from the caller's parameter and is passed by ref;
                        // whatever LoadXmlToTree leaves in RootNode becomes the result.
                        if (CL_PRXML.LoadXmlToTree(ref RootNode))
                        {
                            Action.Result = RootNode;
                            IsCleared = true;
                        }
                    }
                }
            }
            return IsCleared;
        }


        /// <summary>
        /// Update XML Files of Item(Edit the content of Item)
        /// </summary>
        /// <param name="Item"></param>
        /// <param name="XMLContent"></param>
        /// <returns></returns>
        public bool CL_UpdateXMLFile(ItemDataInfo Item, string XMLContent)
        {
            // Overwrites an existing item file with XMLContent. Item.DataPath, in the relative
            // form produced by the create methods, is handed by ref to TranPathRelativeToAbsolute
            // with the category root, and the resulting string is used as the file path.
            bool IsUpdated = false;
            object TranItemFilePath = Item.DataPath;
            OfficeServiceHelper.TranPathRelativeToAbsolute(ref TranItemFilePath, CL_ContentLibraryCategory);
            string ItemFilePath = TranItemFilePath.ToString();
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // FileMode.Truncate requires the file to exist. A missing file raises
                // FileNotFoundException, an IOException, and the result is false.
                fs = new FileStream(ItemFilePath, FileMode.Truncate, FileAccess.Write);
                sw = new StreamWriter(fs);
                sw.Write(XMLContent);

                // The writer is flushed only when it is closed in finally, which happens after
                // this call.
                PowerReuseUtilities.DecreaseFileRight(ItemFilePath);

                // If closing in finally throws, the exception leaves the method instead of a false
                // result being returned.
                IsUpdated = true;
            }
            catch (IOException ex)
            {
                ex.ToString();
            }
            finally
            {
                // Closing the writer also closes the underlying FileStream; the second Close is
                // then harmless.
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
            return IsUpdated;
        }

        /// <summary>
        /// Delete XML File of Item
        /// </summary>
        /// <param name="ItemFolderPath"></param>
        /// <returns></returns>
        public bool CL_DeleteXMLFile(string ItemFolderPath)
        {
            // Takes an item file path, not a folder. After conversion everything from the last
            // backslash on is cut off, and the remaining folder is deleted with all its contents:
            // for C:\Lib\Memo\Memo plus ItemFilePostfix the folder C:\Lib\Memo goes. A path
            // without any backslash makes LastIndexOf return -1 and Substring throw.
            bool IsDeleted = false;
            object TranItemFolderPath = ItemFolderPath;
            OfficeServiceHelper.TranPathRelativeToAbsolute(ref TranItemFolderPath, CL_ContentLibraryCategory);
            ItemFolderPath = TranItemFolderPath.ToString();
            string FolderPathToDelete = ItemFolderPath.Substring(0, ItemFolderPath.LastIndexOf("\\"));
            ItemFolderPath = FolderPathToDelete;
            DirectoryInfo di = new DirectoryInfo(ItemFolderPath);
            // A missing folder returns false without error, and a failed delete is swallowed and
            // also returns false; CL_DeleteSpineCategory uses this result to decide whether to
            // drop the item record.
            if (di.Exists)
            {
                try
                {
                    di.Delete(true);
                    IsDeleted = true;
                }
                catch
                {
                }
            }
            return IsDeleted;
        }

        /// <summary>
        /// Get the XML Contents of Item File
        /// </summary>
        /// <param name="XmlPath"></param>
        /// <returns></returns>
        public string GetWordMLString(string XmlPath)
        {
            // Reads an item file after converting its path against the category root. An
            // IOException gives null; other exceptions, such as UnauthorizedAccessException,
            // propagate.
            string XmlContent = null;
            try
            {
                object TranItemFolderPath = XmlPath;
                OfficeServiceHelper.TranPathRelativeToAbsolute(ref TranItemFolderPath, CL_ContentLibraryCategory);
                XmlPath = TranItemFolderPath.ToString();


                // StreamReader picks the encoding from a byte order mark when there is one and
                // otherwise reads UTF-8.
                using (StreamReader sr = new StreamReader(XmlPath))
                {
                    XmlContent = "";//Note: It is different with "string XmlContent = ""; XmlContent = StreamReader.ReadLine;". Because StreamReader.ReadLine will ignore the "\n" character.
                    string strLine;
                    // Lines are joined with nothing between them, so every line break is lost: a
                    // file with <a> and <b/> on two lines comes back as <a><b/>. An empty file
                    // gives an empty string, not null.
                    while((strLine = sr.ReadLine()) != null)
                    {
                        XmlContent += strLine;
                    }
                }
            }
            catch (IOException e)
            {
                e.ToString();
                XmlContent = null;
            }
            return XmlContent;
        }
        /// <summary>
        /// Add the current office version info to the item
        /// </summary>
        /// <param name="Item">Item to be marked</param>
        void CL_AddOfficeVerToItem(ref ItemDataInfo Item)
        {
            // Overwrites the item's version fields with the running Office's values: OfficeIntVer
            // gets DisplayVersion, which the checks below cut at the first dot, and OfficeExtVer
            // gets DisplayName. Item handlers such as CL_AddSpineItem, CL_EditItem and
            // CL_RenameSpineItem call this before saving, so those saves record the version that
            // wrote them.
            if (OfficeVer != null)
            {
                if (Item != null)
                {
                    Item.OfficeIntVer = OfficeVer.DisplayVersion;
                    Item.OfficeExtVer = OfficeVer.DisplayName;
                }
            }
        }

        /// <summary>
        /// Filter the nodes whose office version differs from the current one
        /// </summary>
        /// <param name="RootNode">Root node of the filter tree</param>
        void CL_FiltrateNodeByOfficeVer(TreeNode RootNode)
        {
            // Removes from the tree every item node whose stored major Office version differs from
            // the running one. Nodes are collected by CL_RemoveNodeByOfficeVer first and detached
            // afterwards, so no node collection changes while it is being walked.
            if (OfficeVer != null)
            {
                if (RootNode != null)
                {
                    List<TreeNode> RemoveNodes = new List<TreeNode>();
                    CL_RemoveNodeByOfficeVer(RootNode, ref RemoveNodes);
                    if (RemoveNodes.Count > 0)
                    {
                        foreach (TreeNode RemoveTreeNode in RemoveNodes)
                        {
                            if (RemoveTreeNode != null)
                            {
                                // A node with a parent is removed through its parent's collection;
                                // a top-level node is detached with Remove.
                                if (RemoveTreeNode.Parent != null)
                                {
                                    RemoveTreeNode.Parent.Nodes.Remove(RemoveTreeNode);
                                }
                                else
                                {
                                    RemoveTreeNode.Remove();
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Reports in Action.Result, as an OfficeVerType, how the running Office relates to the
        /// items of an index file. The file is param.CL_XMLPath when one is given, otherwise the
        /// library's own index; a named file that is absent, a missing index or a failed load sets
        /// Action.Message and returns false. An index with no top-level nodes counts as IsSameVer.
        /// </summary>
        bool IsOfficeSupportVer(ref ActionStruct Action)
        {
            bool IsChecked = false;
            string XmlPath = null;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null && !string.IsNullOrEmpty(param.CL_XMLPath))
            {
                if (File.Exists(param.CL_XMLPath))
                {
                    XmlPath = param.CL_XMLPath;
                }
                else
                {
                    Action.Message = "Xml file can't be found.";
                    return IsChecked = false;
                }
            }
            
            // The PRTreenode only serves as a container for LoadXmlToTree; a separate
            // ContentLibraryClass is built, so the document loaded in CL_PRXML is left as it is.
            TreeNode RootNode =new PRTreenode(PRNodeType.Category, "", "", "", "");//Not Neccessary to initial
            ContentLibraryClass HisXml = null;
            if (!string.IsNullOrEmpty(XmlPath))
            {
                HisXml = new ContentLibraryClass(XmlPath);
            }
            else
            {
                if (File.Exists(CL_ContentsLibraryPath))
                {
                    HisXml = new ContentLibraryClass(CL_ContentsLibraryPath);
                }
                else
                {
                    Action.Message = "Xml file can't be found.";
                    return IsChecked = false;
                }
            }
            if (HisXml.LoadXmlToTree(ref RootNode))
            {
                if (RootNode.Nodes.Count > 0)
                {
                    // IsSupportAll starts true; CL_IsOfficeSurpportVer only reads it, as a gate
                    // for entering its walk.
                    bool IsSupportAll =true;
                    OfficeVerType AVType = CL_IsOfficeSurpportVer(RootNode, ref IsSupportAll);
                    Action.Result = AVType;
                    IsChecked = true;
                }
                else
                {
                    Action.Result = OfficeVerType.IsSameVer;
                    IsChecked = true;
                }
            }
            else
            {
                Action.Message = "Load xml file failed.";
                return IsChecked = false;
            }
            return IsChecked;
        }

        /// <summary>
        /// Check the current Office version whether support the Items in the XML Content File
        /// </summary>
        /// <param name="ParentNode">Parent nodes on the filter tree</param>
        /// <returns>Enum type of the conparing</returns>
        OfficeVerType CL_IsOfficeSurpportVer(TreeNode ParentNode, ref bool IsSupport)
        {
            // Walks the tree depth first. At each level children are visited in order, a child's
            // subtree is checked before the child itself, and a subtree result other than
            // IsSameVer is passed straight up. An item whose OfficeIntVer and the app's
            // DisplayVersion are both non-empty settles its level at once when the app major is 9
            // to 12, even when the verdict is IsSameVer, so later siblings at that level are
            // skipped; at the top level that ends the walk.
            if (ParentNode != null && ParentNode.Nodes.Count > 0 && IsSupport)
            {
                foreach (TreeNode TNode in ParentNode.Nodes)
                {
                    if (TNode.Nodes.Count > 0)
                    {
                        // A subtree that finds nothing to report leaves the later siblings to be checked.
                        OfficeVerType SubVerType = CL_IsOfficeSurpportVer(TNode, ref IsSupport);
                        if (SubVerType != OfficeVerType.IsSameVer) return SubVerType;
                    }

                    if (TNode.Tag != null && TNode.Tag is ItemDataInfo)
                    {
                        ItemDataInfo Item = (ItemDataInfo)TNode.Tag;
                        if (!string.IsNullOrEmpty(Item.OfficeIntVer) && !string.IsNullOrEmpty(OfficeVer.DisplayVersion))
                        {
                            // Both version strings must contain a dot: otherwise IndexOf returns
                            // -1 and Substring throws, and these two lines are outside the try.
                            // For an item at 11.0 and the app at 12.0, ItemMVer is 11 and AppMVer
                            // is 12.
                            string ItemMVer = Item.OfficeIntVer.Substring(0, Item.OfficeIntVer.IndexOf("."));
                            string AppMVer = OfficeVer.DisplayVersion.Substring(0, OfficeVer.DisplayVersion.IndexOf("."));
                            int ItemVer = 0;
                            try
                            {
                                ItemVer = Convert.ToInt32(ItemMVer);
                                // By app major: 9 or 10 report items up to major 10 as IsSameVer
                                // and newer ones as IsNotSupported; 11 and 12 report an equal
                                // major as IsSameVer, a higher one as IsNotSupported and a lower
                                // one as IsLowerVer. App 12 with item 11 gives IsLowerVer; app 10
                                // with item 11 gives IsNotSupported. Any other app major falls to
                                // default and the walk goes on; a major that is not a number is
                                // caught and skipped.
                                switch (Convert.ToInt32(AppMVer))
                                {
                                    case 9:
                                    case 10:
                                        if (ItemVer > 10)
                                        {
                                            return OfficeVerType.IsNotSupported;
                                        }
                                        else
                                        {
                                            return OfficeVerType.IsSameVer;
                                        }
                                    case 11:
                                        if (ItemVer > 10)
                                        {
                                            if (ItemVer == 11)
                                            {
                                                return OfficeVerType.IsSameVer;
                                            }
                                            else if(ItemVer > 11)
                                            {
                                                return OfficeVerType.IsNotSupported;
                                            }
                                        }
                                        else
                                        {
                                            return OfficeVerType.IsLowerVer;
                                        }
                                        break;
                                    case 12:
                                        if (ItemVer > 11)
                                        {
                                            if (ItemVer == 12)
                                            {
                                                return OfficeVerType.IsSameVer;
                                            }
                                            else if (ItemVer > 12)
                                            {
                                                return OfficeVerType.IsNotSupported;
                                            }
                                        }
                                        else
                                        {
                                            return OfficeVerType.IsLowerVer;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            // Reached when no item settled any level, including an empty or null node, a false
            // IsSupport, items without version data, an app major outside 9 to 12, or majors that
            // are not numbers.
            return OfficeVerType.IsSameVer;
        }

        /// <summary>
        /// Collect the nodes whose office major version differs from the current one
        /// </summary>
        /// <param name="ParentNode">Parent nodes on the filter tree</param>
        /// <param name="RemoveNodes">Nodes List</param>
        /// <returns>parent node</returns>
        TreeNode CL_RemoveNodeByOfficeVer(TreeNode ParentNode, ref List<TreeNode> RemoveNodes)
        {
            // Adds to RemoveNodes every descendant item node whose major version, the text before
            // the first dot, differs from the running Office's, with children added before their
            // parent. The comparison cuts both OfficeIntVer and DisplayVersion at the first dot,
            // so both must contain one. Example: item 11.0 against app 12.0 compares 11 with 12,
            // and the node is added.
            if (ParentNode != null && RemoveNodes != null)
            {
                if (ParentNode.Nodes.Count > 0)
                {
                    foreach (TreeNode TNode in ParentNode.Nodes)
                    {
                        if (TNode != null)
                        {
                            if (TNode.Nodes.Count > 0)
                            {
                                CL_RemoveNodeByOfficeVer(TNode, ref RemoveNodes);
                            }

                            if (TNode.Tag != null && TNode.Tag is ItemDataInfo)
                            {
                                ItemDataInfo Info = (ItemDataInfo)TNode.Tag;

                                if (!string.IsNullOrEmpty(Info.OfficeIntVer) && !string.IsNullOrEmpty(OfficeVer.DisplayName))
                                {
                                    if (Info.OfficeIntVer.Substring(0, Info.OfficeIntVer.IndexOf(".")) != OfficeVer.DisplayVersion.Substring(0, OfficeVer.DisplayVersion.IndexOf(".")))
                                    {
                                        RemoveNodes.Add(TNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The node is returned unchanged; the call in CL_FiltrateNodeByOfficeVer ignores it.
            return ParentNode;
        }
        /// <summary>
        /// Collects every descendant whose Tag is an ItemDataInfo in pre-order, a node before its
        /// children, leaving category nodes out while still descending into them. The root passed
        /// in is not itself tested. For a root holding category A with items a1 and a2, then item
        /// b, the list becomes a1, a2, b.
        /// </summary>
        private void GetLSNodeFormRootNode(TreeNode RootNode, ref List<TreeNode> LSNode)
        {
            if (RootNode == null) return;
            for (int i = 0; i < RootNode.Nodes.Count; i++)
            {
                TreeNode LS = RootNode.Nodes[i];
                if (LS.Tag is ItemDataInfo)
                {
                    LSNode.Add(LS);
                }
                if (LS.Nodes.Count > 0)
                {
                    GetLSNodeFormRootNode(LS, ref LSNode);
                }
            }
        }
        /// <summary>
        /// Converts the files of the given item nodes to the running Office version. The whole
        /// category folder is copied to a TempBackUp folder in the temp directory, and
        /// OfficeC.TransferVersionData reads each item file from the library and writes its
        /// converted form into the backup tree. On success the backup is copied back to the library
        /// and each item record is re-stamped and saved. Returns false when the backup copy or the
        /// conversion fails.
        /// </summary>
        bool CL_UpgradeNodeItem(List<TreeNode> NodesToUpgrade)
        {
            bool IsChecked = false;
            if (NodesToUpgrade == null) return IsChecked = false;
            if (!Directory.Exists(CL_ContentLibraryCategory))
            {
                Directory.CreateDirectory(CL_ContentLibraryCategory);
            }
            string tempPath = Path.GetTempPath();
            // Path.GetFileName strips the leading backslash, so this is the temp path joined with
            // TempBackUp; RestoreItem addresses the same folder by concatenation.
            string BackUpPath = Path.Combine(tempPath, Path.GetFileName("\\TempBackUp"));
            try
            {
                // Only UnauthorizedAccessException is caught here; other exceptions from creating
                // the folder reach the caller.
                Directory.CreateDirectory(BackUpPath);
            }
            catch (UnauthorizedAccessException ex)
            {
                ex.ToString();
            }
            // Backup the source to destination folder .
            try
            {
                // On a failed backup copy the method returns false before any file is converted,
                // and the backup folder is left for RestoreItem to delete.
                OfficeServiceHelper.CopyDirectory(CL_ContentLibraryCategory, BackUpPath);
            }
            catch
            {
                return IsChecked = false;
            }
            List<string> SoucePath = new List<string>();
            List<string> DestPath = new List<string>();
            List<ItemDataInfo> LSItem = new List<ItemDataInfo>();
            for (int i = 0; i < NodesToUpgrade.Count; i++)
            {
                TreeNode TN = NodesToUpgrade[i];
                if (TN.Tag is ItemDataInfo)
                {
                    ItemDataInfo ID = (ItemDataInfo)TN.Tag;
                    // Source and destination share the item's relative DataPath. For DataPath
                    // \Memo\Memo plus ItemFilePostfix, the source is that path under the root and
                    // the destination the same path under TempBackUp; ChangeExtension only matters
                    // when DataPath ends in some other extension.
                    string Source = CL_ContentLibraryCategory + ID.DataPath;
                    string dest = BackUpPath + ID.DataPath;
                    dest = Path.ChangeExtension(dest, PowerReuseUtilities.ItemFilePostfix);
                    // The three lists grow together, so ss[i] and dd[i] belong to LSItem[i];
                    // TransferVersionData receives the paths as parallel arrays.
                    SoucePath.Add(Source);
                    DestPath.Add(dest);
                    LSItem.Add(ID);
                }
            }
            string[] ss = SoucePath.ToArray();
            string[] dd = DestPath.ToArray();
            if (OfficeC.TransferVersionData(ss, dd))
            {
                // Copies from the backup folder, which now holds the converted files, back to the
                // category root.
                OfficeServiceHelper.CopyFiles(BackUpPath, CL_ContentLibraryCategory);
                for (int i = 0; i < LSItem.Count; i++)
                {
                    ItemDataInfo ID = LSItem[i];
                    // Both times are set to now in yyyy-MM-dd HH:mm:ss form and the version fields
                    // to the running Office, so these items match the current major in the version
                    // checks. A failed UpdateItem stops the loop and leaves later items unstamped,
                    // but the method still returns true.
                    ID.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    ID.LastModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    ID.OfficeExtVer = OfficeVer.DisplayName;
                    ID.OfficeIntVer = OfficeVer.DisplayVersion;
                    if (!CL_PRXML.UpdateItem(ID)) { break; }
                }
                IsChecked = true;
            }
            // Reached after both a successful and a failed conversion; an exception here reaches
            // the caller.
            Directory.Delete(BackUpPath, true);
            return IsChecked;
        }
        void CL_UpgradeItemDataPostFix(string FilePath)
        {

        }

        /// <summary>
        /// Copies nothing back. It returns false for a null list and otherwise deletes the temp
        /// TempBackUp folder recursively, reporting whether that delete worked; a missing folder
        /// makes Directory.Delete throw, which the empty catch turns into false.
        /// </summary>
        public bool RestoreItem(List<TreeNode> LSNodeToRestore)
        {
            bool IsRestored = false;
            if (LSNodeToRestore == null) return IsRestored;
            string tempPath = Path.GetTempPath();
            string BackUpPath = tempPath + "\\TempBackUp";
            try
            {
                Directory.Delete(BackUpPath, true);
                IsRestored = true;
            }
            catch
            {

            }
            return IsRestored;
        }

        /// <summary>
        /// Rename the Folder of Item File and Item File
        /// </summary>
        /// <param name="SourcePath_Rel"></param>
        /// <param name="DestFileName"></param>
        /// <param name="DestFilePath_Rel"></param>
        /// <returns></returns>
        bool ReNameFolderAndFile(string SourcePath_Rel, string DestFileName, out string DestFilePath_Rel)
        {
            // Moves an item file into a folder named after DestFileName and removes the old
            // folder. The new folder name is probed as in the create methods, the source file is
            // copied to folder\name plus ItemFilePostfix, and only after the copy succeeds is the
            // source's folder deleted with everything in it. Any exception returns false with a
            // null out path, and if the delete fails after the copy, the copy remains. A null or
            // empty name returns false at once.
            bool IsRenamed = false;
            DestFilePath_Rel = null;
            if (!string.IsNullOrEmpty(DestFileName))
            {
                string tmpPath = "\\" + DestFileName;
                // These first values are replaced inside the try once the free folder name is
                // known.
                string tmpFilePath = Path.Combine(tmpPath, DestFileName) + PowerReuseUtilities.ItemFilePostfix;

                string sourcePath_Abs = CL_ContentLibraryCategory + SourcePath_Rel;

                // The folder removed at the end is the directory part of SourcePath_Rel:
                // \Memo\Memo plus ItemFilePostfix gives C:\Lib\Memo for root C:\Lib.
                string DestSourceDir_Abs = CL_ContentLibraryCategory + Path.GetDirectoryName(SourcePath_Rel);
                string DestFolderPath_Abs = CL_ContentLibraryCategory + tmpFilePath;
                string DestDir_Abs = CL_ContentLibraryCategory + tmpPath;
                try
                {

                    int IndexOfFolder = 1;
                    tmpPath = ChkAndMakeFolderPath(tmpPath, null, IndexOfFolder);
                    if (tmpPath == null)
                    {
                        return IsRenamed = false;
                    }
                    DestDir_Abs = CL_ContentLibraryCategory + tmpPath;
                    // Example: renaming to Report while \Report already exists gives tmpPath
                    // \Report(1) and the returned relative path \Report(1)\Report(1) plus
                    // ItemFilePostfix.
                    tmpFilePath = tmpPath + tmpPath + PowerReuseUtilities.ItemFilePostfix;
                    DestFolderPath_Abs = CL_ContentLibraryCategory + tmpFilePath;

                    Directory.CreateDirectory(DestDir_Abs);

                    File.Copy(sourcePath_Abs, DestFolderPath_Abs, true);
                    PowerReuseUtilities.DecreaseFileRight(DestFolderPath_Abs);

                    // Renaming to the current name still moves the item: \Memo exists, so the file
                    // goes to \Memo(1) and \Memo is deleted here.
                    Directory.Delete(DestSourceDir_Abs, true);
                    DestFilePath_Rel = tmpFilePath;
                    IsRenamed = true;
                }
                catch
                {

                }
            }
            return IsRenamed;
        }

        #region ___ContentLibrary Datum Related to Multithreading______

        #region ___Search

        /// <summary>
        /// Starts a search in CL_PRXML with the keyword and the case and whole-word flags, and
        /// returns CL_PRXML itself as Action.Result rather than a list of hits. A null or empty
        /// keyword, or a parameter that is not a ShareDataOperatorParam, returns false without
        /// searching.
        /// </summary>
        public bool CL_SearchItemData(ref ActionStruct Action)
        {
            bool IsRuned = false;
            ShareDataOperatorParam ActionParam = Action.ParameterData as ShareDataOperatorParam;
            if (ActionParam != null)
            {
                string KeyWord = ActionParam.SearchKeyWord;
                bool IsMatchWholeWord = ActionParam.IsMatchWholeWord;
                bool IsMatchCase = ActionParam.IsMatchCase;
                if (KeyWord != null && KeyWord != "")
                {
                    CL_PRXML.RunSearch(IsMatchCase, IsMatchWholeWord, false, KeyWord);
                    Action.Result = CL_PRXML;
                    IsRuned = true;
                }
            }
            return IsRuned;
        }
        /// <summary>
        /// Asks CL_PRXML to stop its search and reports true whatever state the search was in; the
        /// Action is not read.
        /// </summary>
        public bool CL_StopItemSearch(ref ActionStruct Action)
        {
            bool IsCanceled = false;

            CL_PRXML.StopSearch();
            IsCanceled = true;

            return IsCanceled;
        }

        #endregion

        /// <summary>
        /// Looks up an item by DataID and DataName in CL_PRXML. On success Action.Result is an
        /// ArrayList whose first element is the parent XPath and whose second is the summary; on
        /// failure Result is left unchanged and false is returned.
        /// </summary>
        public bool CL_FindItem(ref ActionStruct Action)
        {
            bool IsFasten = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                ItemDataInfo ItemToFind = param.CurrentItemDataInfo;
                if (ItemToFind != null)
                {
                    string parentXPath = null;
                    string Summary = null;
                    if (CL_PRXML.FindItem(ItemToFind.DataID, ItemToFind.DataName, ref parentXPath, ref Summary))
                    {
                        ArrayList LS = new ArrayList();
                        LS.AddRange(new object[]{parentXPath,Summary});
                        Action.Result = LS;
                        IsFasten = true;
                    }
                }
            }
            return IsFasten;
        }

        /// <summary>
        /// Upgrade the data when office version is upgraded
        /// </summary>
        /// <returns></returns>
        public bool CL_UpgradeItem()
        {
            // Reloads the index from disk into CL_PRXML, gathers every item node and converts them
            // with CL_UpgradeNodeItem, following a failed conversion with RestoreItem. Returns
            // true whenever the tree loads, whatever the upgrade outcome, and false only when
            // LoadXmlToTree fails; the result of LoadContentXmlDoc is not checked.
            bool IsChecked = false;
            TreeNode NodesToUpgrade = new PRTreenode(PRNodeType.Category, "", "", "", "");
            CL_PRXML.LoadContentXmlDoc(CL_PRXML.XmlPath);
            if (CL_PRXML.LoadXmlToTree(ref NodesToUpgrade))
            {
                List<TreeNode> NodeItemsToUpgrade = new List<TreeNode>();
                GetLSNodeFormRootNode(NodesToUpgrade, ref NodeItemsToUpgrade);
                // A library without items skips the backup and the conversion entirely.
                if (NodeItemsToUpgrade.Count > 0)
                {
                    if (!CL_UpgradeNodeItem(NodeItemsToUpgrade))
                    {
                        RestoreItem(NodeItemsToUpgrade);
                    }
                }
                IsChecked = true;

            }
            return IsChecked;
        }

        bool CL_CreateDefaultFolder(out PRTreenode NewNode)
        {
            // Adds a category named from the localized new-folder text plus 1 and places it in the
            // tree with an empty parent XPath, the same value other handlers pass when the parent
            // has none. NewNode stays null unless AddedCategory succeeds, and after that true is
            // reported without checking what AddedSpineItem returned.
            bool IsCreated = false;
            CategoryInfo CateInfo = null;
            NewNode = null;
            CateInfo = new CategoryInfo();
            CateInfo.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            CateInfo.LastModifyTime = CateInfo.CreatedTime;
            CateInfo.CategoryName = Strings.MsgBoxStr._CL_NewFolderTxt + Convert.ToString(1);
            if (CL_PRXML.AddedCategory(ref CateInfo))
            {
                NewNode = CL_PRXML.AddedSpineItem(PRNodeType.Category, CateInfo.CategoryID, "", "");//GrandTreeNodeXPath
                IsCreated = true;
            }
            return IsCreated;
        }

        bool CL_CreateDefaultField(PRTreenode FolderNode)
        {
            // Creates one item under FolderNode, named from the localized new-field text plus 1
            // and authored by the current Windows account, with its file copied from the preview
            // file by the two-argument CL_CreateItemFile. Only the final tree link decides the
            // result; the outcomes of the file creation and of AddedItem are not checked.
            bool IsCreated = false;
            ItemDataInfo NewItem = null;
            NewItem = new ItemDataInfo();
            NewItem.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            NewItem.DataName = Strings.MsgBoxStr._CL_NewFieldTxt + Convert.ToString(1);
            NewItem.DataPath = "";
            NewItem.LastModifyTime = NewItem.CreatedTime;
            NewItem.Author = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            NewItem.Summary = "";
            CL_CreateItemFile(NewItem.DataName, out NewItem.DataPath);
            CL_AddOfficeVerToItem(ref NewItem);
            CL_PRXML.AddedItem(ref NewItem);
            if (CL_PRXML.AddedSpineItem(PRNodeType.Item, NewItem.DataID, FolderNode.XPathString, "") != null)
            {
                IsCreated = true;
            }
            return IsCreated;
        }
        public bool CL_CreateDefault()
        {
            // The folder must come first because the field is linked under its XPathString; when
            // the folder step fails no item is created and false is returned.
            bool IsCreated = false;
            PRTreenode CreatedNode = null;
            if (CL_CreateDefaultFolder(out CreatedNode))
            {
                IsCreated = CL_CreateDefaultField(CreatedNode);
            }
            return IsCreated;
        }

        #endregion



        
		/// <summary>
		/// Process the Operate of ShareData
		/// </summary>
		/// <param name="Action">The data will be operated</param>
		/// <returns>if the message a fail or not</returns>
        public bool CL_ShareDataManager(ref ActionStruct Action)
        {
            // Entry point for each ShareDataOperatorMode request. The parameter is cloned and
            // Action.ParameterData is pointed at the clone before any handler runs, so handlers
            // work on the object returned by GetObjectClone, not on the caller's instance.
            // Completion is the handler's Boolean; on success a non-null Action.Result is passed
            // through TranPathRelativeToAbsolute against the category root before returning.
            bool IsCompleted = false;//Return Value

            ShareDataOperatorParam Parameter = Action.ParameterData as ShareDataOperatorParam;
            object ParamObj = Parameter;
            ShareDataOperatorParam ParamObj1 = PowerReuseUtilities.GetObjectClone(ParamObj) as ShareDataOperatorParam;
            Action.ParameterData = ParamObj1;

            // The clone, not the caller's object, is what TranShareDataParam receives along with
            // the category root.
            OfficeServiceHelper.TranShareDataParam(ref ParamObj1, CL_ContentLibraryCategory);

            // A parameter of another type, or a clone that is not a ShareDataOperatorParam,
            // returns false with nothing dispatched.
            if (ParamObj1 != null)
            {
                switch (ParamObj1.OperateMode)
                {
                    case ShareDataOperatorMode.AddNode://Add Node
						if (CL_AddSpineCategory(ref Action))
						{
							IsCompleted = true;
						}
                        break;
                    case ShareDataOperatorMode.RefAddNode://Ref Add Node
                        if (CL_AddRefSpineCategory(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.AddItem://Add Spine Item
                        if (CL_AddSpineItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.AddSpineItem_2003Std:
                        if (CL_AddSpineItem_2003Std(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.AddSpineItem_2000:
                        if (CL_AddSpineItem_2000(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.RefAddItem:
                        if (CL_AddRefSpineItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    // DragItem, and any mode without a case, leave IsCompleted false.
                    case ShareDataOperatorMode.DragItem:
                        break;
                    case ShareDataOperatorMode.DeleteNode:
                        if (CL_DeleteSpineCategory(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.DeleteItem:
                        if (CL_DeleteSpineItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.EditItem:
                        if (CL_EditSpineItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.GetAllShareData:
                        if (CL_GetAllShareData(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.RenameNode:
                        if (CL_RenameSpineCategory(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.RenameItem:
                        if (CL_RenameSpineItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceAllLinkedNode:
                        if (CL_ReplaceAllCategoryExist(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceAllLinkedItem:
                        if (CL_ReplaceAllItemExist(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceAllNode:
                        if (CL_ReplaceAllCategoryNew(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceAllItem:
                        if (CL_ReplaceAllItemNew(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceOneLinkedNode:
                        if (CL_ReplaceOneCategoryExist(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceOneLinkedItem:
                        if (CL_ReplaceOneItemExist(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceOneNode:
                        if (CL_ReplaceOneCategoryNew(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ReplaceOneItem:
                        if (CL_ReplaceOneItemNew(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.GetCatInfoList:
                        if (CL_GetCatInfoList(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.GetItemInfoList:
                        if (CL_GetItemInfoList(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.EditItemSummary:
                        if (CL_EditItemSummary(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.ShowShareData:
                        if (CL_ShowShareData(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.RunSearch:
                        if (CL_SearchItemData(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.StopSearach:
                        if (CL_StopItemSearch(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.FindItem:
                        if (CL_FindItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.EditItem1:
                        if (CL_EditItem(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.GetAbsolutePath:
                        if (CL_GetAbsolutePath(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    // UpgradeItem ignores the parameter altogether, and CLClear receives Action by
                    // value rather than by ref.
                    case ShareDataOperatorMode.OfficeVer:
                        if (IsOfficeSupportVer(ref Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.UpgradeItem:
                        if (CL_UpgradeItem())
                        {
                            IsCompleted = true;
                        }
                        break;
                    case ShareDataOperatorMode.CLClear:
                        if (CL_ClearAllData(Action))
                        {
                            IsCompleted = true;
                        }
                        break;
                    default:
                        break;

                }
                if (IsCompleted)
                {
                    // Handlers that leave Result null skip the conversion; results such as the
                    // CL_PRXML object from RunSearch or the lists from GetCatInfoList go through
                    // it as well.
                    if (Action.Result != null)
                    {
                        OfficeServiceHelper.TranPathRelativeToAbsolute(ref Action.Result, CL_ContentLibraryCategory);
                    }
                }
            }
            return IsCompleted;
        }


        #region ___Datum______

        #region ___Path and Share Data Datum_____

        public bool CL_GetAbsolutePath(ref ActionStruct Action)
        {
            // Passes param.ItemOrNode through TranPathRelativeToAbsolute and returns whatever
            // comes out as Action.Result, reporting true whenever the parameter is present.
            // CL_ShareDataManager then passes that result through the same conversion again.
            bool IsFound = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                Object TranCurrentNode = param.ItemOrNode;
                OfficeServiceHelper.TranPathRelativeToAbsolute(ref TranCurrentNode, CL_ContentLibraryCategory);
                Action.Result = TranCurrentNode;
                IsFound = true;
            }
            return IsFound;
        }

        public bool CL_GetAllShareData(ref ActionStruct Action)
        {
            // Reloads the index from CL_PRXML.XmlPath and fills the caller's RootTreeNode. Loading
            // and filling are not checked: Action.Result is the node and true is returned whenever
            // a parameter with a root node was given.
            bool IsFound = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                TreeNode RootNode = param.RootTreeNode;
                if (RootNode != null)
                {
                    CL_PRXML.LoadContentXmlDoc(CL_PRXML.XmlPath);
                    if (CL_PRXML.LoadXmlToTree(ref RootNode))
                    {
                    }

                    Action.Result = RootNode;
                    IsFound = true;
                }
            }
            return IsFound;
        }

        #endregion


        public bool CL_AddSpineCategory(ref ActionStruct Action)
        {
            // Two steps: AddedCategory stores the new category record, and the ref parameter can
            // update Category, whose CategoryID the next call uses; then AddedSpineItem places a
            // category node under the parent's XPath, or an empty string when the parent has none,
            // carrying the parent's Summary. If the second step returns null, the record stays and
            // false is returned.
            bool IsCreated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                CategoryInfo Category = param.CurrentCategory;
                PRTreenode ParentNode = param.ParentTreeNode;
                if (Category != null && ParentNode != null)
                {
                    if (CL_PRXML.AddedCategory(ref Category))
                    {
                        PRTreenode AddedNode = CL_PRXML.AddedSpineItem(PRNodeType.Category, Category.CategoryID, ParentNode.XPathString == null ? "" : ParentNode.XPathString, ParentNode.Summary);
                        if (AddedNode != null)
                        {
                            Action.Result = AddedNode;
                            IsCreated = true;
                        }
                    }
                }
            }
            return IsCreated;
        }

        public bool CL_AddRefSpineCategory(ref ActionStruct Action)
        {
            // Links an existing category into the tree again without creating a record. Unlike
            // CL_AddSpineCategory, the parent XPathString is passed as it is, so a parent without
            // one gives null rather than an empty string.
            bool IsCreated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                CategoryInfo Category = param.CurrentCategory;
                PRTreenode ParentNode = param.ParentTreeNode;
                if (Category != null && ParentNode != null)
                {
                    PRTreenode AddedNode = CL_PRXML.AddedSpineItem(PRNodeType.Category, Category.CategoryID, ParentNode.XPathString, ParentNode.Summary);
                    if (AddedNode != null)
                    {
                        Action.Result = AddedNode;
                        IsCreated = true;
                    }
                }
            }
            return IsCreated;
        }

        public bool CL_AddSpineItem(ref ActionStruct Action)
        {
            // Creates the item's file, stamps the version, stores the record and links it under
            // the parent. With no SelectXmlContent, the file at the item's current DataPath is
            // copied into a new folder; otherwise the content is written to a new file. Either way
            // Item.DataPath is replaced by the out path, and since the helpers' results are not
            // checked, a failed copy leaves DataPath null while the record is still added.
            bool IsCreated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                ItemDataInfo Item = param.CurrentItemDataInfo;
                PRTreenode ParentNode = param.ParentTreeNode;
                string XmlContent = param.SelectXmlContent;
                string NewItemSummary = param.NewSummary;
                if (Item!=null && ParentNode!=null)
                {
                    if (XmlContent == null)
                    {
                        CL_CopyItemFile(Item.DataName, Item.DataPath, out Item.DataPath);
                    }
                    else
                    {
                      CL_CreateItemFile(Item.DataName, XmlContent, out Item.DataPath);
                    }
                    CL_AddOfficeVerToItem(ref Item);
                    CL_PRXML.AddedItem(ref Item);
                    // The node carries NewSummary. If it comes back null, Action.Message gets the
                    // localized add-to-XML failure text, and the record added just above stays.
                    PRTreenode AddedNode = CL_PRXML.AddedSpineItem(PRNodeType.Item, Item.DataID, ParentNode.XPathString == null ? "" : ParentNode.XPathString, NewItemSummary);
                    if (AddedNode != null)
                    {
                        Action.Result = AddedNode;
                        IsCreated = true;
                    }
                    else
                    {
                        Action.Message = Strings.MsgBoxStr._PR_AddItem2XMLLayerFailed;
                    }
                }
            }
            return IsCreated;
        }

        public bool CL_AddSpineItem_2000(ref ActionStruct Action)
        {
            // Here Item.Summary is the text written into the new item file, and the tree node gets
            // an empty summary. Unlike CL_AddSpineItem, a failed file creation stops before any
            // record is added and sets its own message.
            bool IsCreated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                ItemDataInfo Item = param.CurrentItemDataInfo;
                PRTreenode ParentNode = param.ParentTreeNode;
                if (Item != null && ParentNode != null)
                {
                    if (CL_CreateItemFile(Item.DataName, Item.Summary, out Item.DataPath))
                    {
                        CL_AddOfficeVerToItem(ref Item);
                        CL_PRXML.AddedItem(ref Item);
                        PRTreenode AddedNode = CL_PRXML.AddedSpineItem(PRNodeType.Item, Item.DataID, ParentNode.XPathString == null ? "" : ParentNode.XPathString, "");
                        if (AddedNode != null)
                        {
                            Action.Result = AddedNode;
                            IsCreated = true;
                        }
                        else
                        {
                            Action.Message = Strings.MsgBoxStr._PR_AddItem2XMLLayerFailed;
                        }
                    }
                    else
                    {
                        Action.Message = Strings.MsgBoxStr._PR_CreateXMLFile_InAppLayerFailed;
                    }
                }
            }
            return IsCreated;
        }

        public bool CL_AddSpineItem_2003Std(ref ActionStruct Action)
        {
            // Adds the record and the tree node without creating or copying any file;
            // Item.DataPath is stored as the caller set it.
            bool IsCreated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                ItemDataInfo Item = param.CurrentItemDataInfo;
                PRTreenode ParentNode = param.ParentTreeNode;
                string NewItemSummary = param.NewSummary;
                if (Item != null && ParentNode != null)
                {
                    CL_AddOfficeVerToItem(ref Item);
                    CL_PRXML.AddedItem(ref Item);
                    PRTreenode AddedNode = CL_PRXML.AddedSpineItem(PRNodeType.Item, Item.DataID, ParentNode.XPathString == null ? "" : ParentNode.XPathString, NewItemSummary);
                    if (AddedNode != null)
                    {
                        Action.Result = AddedNode;
                        IsCreated = true;
                    }
                    else
                    {
                        Action.Message = Strings.MsgBoxStr._PR_AddItem2XMLLayerFailed;
                    }
                }
            }
            return IsCreated;
        }

        public bool CL_AddRefSpineItem(ref ActionStruct Action)
        {
            // Links an existing item record into the tree again; nothing is added to the record
            // store and no file is touched. True is returned whenever item and parent are present,
            // even when AddedSpineItem returns null, and the parent XPathString is passed without
            // the null-to-empty step the other add handlers use.
            bool IsCreated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                ItemDataInfo Item = param.CurrentItemDataInfo;
                PRTreenode ParentNode = param.ParentTreeNode;
                string NewItemSummary = param.NewSummary;
                PRTreenode AddedNode = null;
                if (Item != null && ParentNode != null)
                {
                    CL_AddOfficeVerToItem(ref Item);
                    AddedNode = CL_PRXML.AddedSpineItem(PRNodeType.Item, Item.DataID, ParentNode.XPathString, NewItemSummary);
                    Action.Result = AddedNode;
                    IsCreated = true;
                }
            }
            return IsCreated;
        }

        public bool CL_AddItemByDrag(ref ActionStruct Action)//Not Use
        {
            bool IsCreated = false;
            return IsCreated;
        }

        public bool CL_DeleteSpineItem(ref ActionStruct Action)
        {
            // Soft delete calls only DeleteSpineItem, so the item record and its file are left in
            // place. Permanent delete first removes the item's folder from disk, ignoring whether
            // that worked, then the tree node, then the record by DataID; true requires both XML
            // steps.
            bool IsDeleted = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                //Soft or hard delete Item or Category
                    ItemDataInfo Item = param.CurrentItemDataInfo;
                    PRTreenode CurrentNode = param.CurrentNode;
                    if (Item != null && CurrentNode != null)
                    {
                        if (!param.IsDeletePermanently)
                        {
                            if (CL_PRXML.DeleteSpineItem(CurrentNode.XPathString))
                            {
                                IsDeleted = true;
                            }
                        }
                        else
                        {
                            // Item.DataPath is the item file's relative path; CL_DeleteXMLFile
                            // cuts it back to the folder and deletes that folder.
                            string ItemFolderPath = Item.DataPath;
                                CL_DeleteXMLFile(ItemFolderPath);
                                if (CL_PRXML.DeleteSpineItem(CurrentNode.XPathString))
                                {
                                    if (CL_PRXML.DeleteItem(Item.DataID))
                                    {
                                        IsDeleted = true;
                                    }
                                }
                        }
                    }
           }
            return IsDeleted;
        }

        public bool CL_DeleteSpineCategory(ref ActionStruct Action)
        {
            // Soft delete removes only the category's tree node and returns the category as the
            // result. Permanent delete removes the node and the category record, then deletes each
            // DeleteItemList item's folder and drops its record only if the folder went, then
            // drops each DeleteCategoryList record. The lists come from the caller, and nothing
            // here searches for descendants; true is returned once node and category record are
            // gone, whatever happens to the listed entries.
            bool IsDeleted = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                CategoryInfo Category = param.CurrentCategory;
                PRTreenode CurrentNode = param.CurrentNode;
                List<ItemDataInfo> ItemList = param.DeleteItemList;
                List<CategoryInfo> CategoryList = param.DeleteCategoryList;
                if (Category != null && CurrentNode != null)
                {
                    if (!param.IsDeletePermanently)
                    {
                        if (CL_PRXML.DeleteSpineItem(CurrentNode.XPathString))
                        {
                            Action.Result = Category;
                            IsDeleted = true;
                        }
                    }
                    else
                    {
                        if (CL_PRXML.DeleteSpineItem(CurrentNode.XPathString))
                        {
                            if (CL_PRXML.DeleteCategory(Category.CategoryID))
                            {
                                if (ItemList != null && ItemList.Count > 0)
                                {
                                    foreach (ItemDataInfo item in ItemList)
                                    {
                                        string ItemFolderPath = item.DataPath;
                                        if (CL_DeleteXMLFile(ItemFolderPath))
                                        {
                                            CL_PRXML.DeleteItem(item.DataID);
                                        }
                                    }
                                }

                                if (CategoryList != null && CategoryList.Count > 0)
                                {
                                    foreach (CategoryInfo CateItem in CategoryList)
                                    {
                                        CL_PRXML.DeleteCategory(CateItem.CategoryID);
                                    }
                                }
                                IsDeleted = true;
                            }
                        }
                    }
                }
            }
            return IsDeleted;
        }

        public bool CL_EditSpineItem(ref ActionStruct Action)
        {
            // Saves the item record, ignoring the result, and then stores NewSummary on the tree
            // node; only the tree update decides the outcome, and the updated node is the result.
            bool IsUpdated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                PRTreenode Node = param.CurrentNode;
                ItemDataInfo Item = param.CurrentItemDataInfo;
                string NewSummary = param.NewSummary;
                if (Item != null && Node != null)
                {
                    CL_AddOfficeVerToItem(ref Item);
                    if (CL_PRXML.UpdateItem(Item))
                   //Synchronous Item Xml Content
                    {
                    }

                    if (CL_PRXML.UpdateSpineItem(Item.DataID, NewSummary, ref Node))
                    {
                        Action.Result = Node;
                        IsUpdated = true;
                    }
                }
            }
            return IsUpdated;
        }

        public bool CL_EditItem(ref ActionStruct Action)
        {
            // Updates only the item record, not any tree node or file; the result is the
            // version-stamped item.
            bool IsUpdated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                ItemDataInfo Item = param.CurrentItemDataInfo;

                if (Item != null)
                {
                    CL_AddOfficeVerToItem(ref Item);
                    if (CL_PRXML.UpdateItem(Item))
                    {
                        Action.Result = Item;
                        IsUpdated = true;
                    }
                }
            }
            return IsUpdated;
        }

        public bool CL_RenameSpineItem(ref ActionStruct Action)
        {
            // The item comes from the node's Tag, not from CurrentItemDataInfo. Folder and file
            // are renamed on disk first, and the record changes only after that succeeds; on
            // failure the localized rename failure message is set and the item keeps its old name
            // and path. Example: renaming \Memo\Memo plus ItemFilePostfix to Report stores
            // \Report\Report plus ItemFilePostfix, or \Report(1)\Report(1) plus ItemFilePostfix
            // when \Report already exists.
            bool IsRenamed = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                string NewItemName = param.NewNodeText;
                PRTreenode Node = param.CurrentNode;
                if (Node != null)
                {
                    ItemDataInfo Item = Node.Tag as ItemDataInfo;
                    if (Item != null)
                    {
                        string DestFilePath_Rel = null;
                        if (!ReNameFolderAndFile(Item.DataPath, NewItemName, out DestFilePath_Rel) || DestFilePath_Rel == null)
                        {
                            Action.Message = Strings.MsgBoxStr._PR_RenameFolderAndFileFailed;
                            return IsRenamed = false;
                        }
                        else
                        {
                            Item.DataPath = DestFilePath_Rel;

                        }
                        Item.DataName = NewItemName;
                        CL_AddOfficeVerToItem(ref Item);
                        // If UpdateItem fails after the disk rename, the Tag object already holds
                        // the new name and path, but false is returned.
                        if (CL_PRXML.UpdateItem(Item))
                        {
                            Action.Result = Item;
                            IsRenamed = true;
                        }
                    }
                }
            }
            return IsRenamed;
        }

        public bool CL_RenameSpineCategory(ref ActionStruct Action)
        {
            // No folder on disk belongs to a category here, so renaming only changes CategoryName
            // on the node's Tag object and saves it with UpdateCategory.
            bool IsRenamed = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                string NewCategoryName = param.NewNodeText;
                PRTreenode Node = param.CurrentNode;
                if (Node != null)
                {
                    CategoryInfo Category = Node.Tag as CategoryInfo;
                    if (Category != null)
                    {
                        Category.CategoryName = NewCategoryName;
                        if (CL_PRXML.UpdateCategory(Category))
                        {
                            Action.Result = Category;
                            IsRenamed = true;
                        }
                    }
                }
            }
            return IsRenamed;
        }

        public bool CL_ReplaceOneCategoryExist(ref ActionStruct Action)
        {
            // Points the current tree node at an existing category given as ReplaceObject, passing
            // a null summary to UpdateSpineItem; CurrentNode is not checked for null here.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                PRTreenode Node = param.CurrentNode;
                CategoryInfo Category = param.ReplaceObject as CategoryInfo;
                if (Category != null)
                {
                    if (CL_PRXML.UpdateSpineItem(Category.CategoryID, null, ref Node))
                    {
                        Action.Result = Node;
                        IsReplaced = true;
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceAllCategoryExist(ref ActionStruct Action)
        {
            // Repoints every node in RefPRNodeList at one existing category. All nodes are tried
            // even after a failure, and Action.Result lists the nodes that failed, so an empty
            // list goes with true.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                List<PRTreenode> Nodes = param.RefPRNodeList;
                CategoryInfo Category = param.ReplaceObject as CategoryInfo;
                if (Nodes != null && Nodes.Count > 0 && Category != null)
                {
                    List<PRTreenode> ReturnNodes = new List<PRTreenode>();
                    IsReplaced = true;
                    foreach (PRTreenode PNode in Nodes)
                    {
                        PRTreenode Temp = PNode;
                        if (!CL_PRXML.UpdateSpineItem(Category.CategoryID, null, ref Temp))
                        {
                            ReturnNodes.Add(Temp);
                            IsReplaced = false;
                        }
                    }
                    Action.Result = ReturnNodes;
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceOneCategoryNew(ref ActionStruct Action)
        {
            // Creates a fresh category named NewNodeText and points the current node at it. Its
            // created and modified times hold only the short time string, unlike the yyyy-MM-dd
            // HH:mm:ss form used by the default-folder code.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                string NewName = param.NewNodeText;
                PRTreenode Node = param.CurrentNode;
                if (Node != null)
                {
                    CategoryInfo Category = new CategoryInfo();
                    Category.CategoryName = NewName;
                    Category.CreatedTime = System.DateTime.Now.ToShortTimeString();
                    Category.LastModifyTime = Category.CreatedTime;
                    if (CL_PRXML.AddedCategory(ref Category))
                    {
                        if (CL_PRXML.UpdateSpineItem(Category.CategoryID, null, ref Node))
                        {
                            Action.Result = Node;
                            IsReplaced = true;
                        }
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceAllCategoryNew(ref ActionStruct Action)
        {
            // Creates one new category, whose times hold only the short date string, and repoints
            // every listed node at it. No Action.Result is set, and any failed node makes the
            // result false while the remaining nodes are still updated.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                string NewName = param.NewNodeText;
                List<PRTreenode> Nodes = param.RefPRNodeList;
                if (Nodes != null && Nodes.Count > 0)
                {
                    CategoryInfo Category = new CategoryInfo();
                    Category.CategoryName = NewName;
                    Category.CreatedTime = System.DateTime.Now.ToShortDateString();
                    Category.LastModifyTime = Category.CreatedTime;
                    // AddedCategory runs once, and every node is linked to that one category.
                    if (CL_PRXML.AddedCategory(ref Category))
                    {
                        IsReplaced = true;
                        foreach (PRTreenode PNode in Nodes)
                        {
                            PRTreenode Temp = PNode;
                            if (!CL_PRXML.UpdateSpineItem(Category.CategoryID, null, ref Temp))
                            {
                                IsReplaced = false;
                            }
                        }
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceAllItemNew(ref ActionStruct Action)
        {
            // Creates one bare item record named NewNodeText, with no file on disk and no version
            // stamp, and repoints every listed node at it. Failures are handled as in
            // CL_ReplaceAllCategoryNew, and no Action.Result is set.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                string NewName = param.NewNodeText;
                List<PRTreenode> Nodes = param.RefPRNodeList;
                if (Nodes != null && Nodes.Count > 0)
                {
                    ItemDataInfo Item = new ItemDataInfo();
                    Item.DataName = NewName;
                    Item.CreatedTime = System.DateTime.Now.ToShortDateString();
                    Item.LastModifyTime = Item.CreatedTime;
                    // As with categories, AddedItem runs once, and every node is linked to that
                    // one item.
                    if (CL_PRXML.AddedItem(ref Item))
                    {
                        IsReplaced = true;
                        foreach (PRTreenode PNode in Nodes)
                        {
                            PRTreenode Temp = PNode;
                            if (!CL_PRXML.UpdateSpineItem(Item.DataID, null, ref Temp))
                            {
                                IsReplaced = false;
                            }
                        }
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceOneItemNew(ref ActionStruct Action)
        {
            // Single-node form of CL_ReplaceAllItemNew: a bare new record with short-time
            // timestamps, linked to the current node, which becomes the result.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                string NewName = param.NewNodeText;
                PRTreenode Node = param.CurrentNode;
                if (Node != null)
                {
                    ItemDataInfo Item = new ItemDataInfo();
                    Item.DataName = NewName;
                    Item.CreatedTime = System.DateTime.Now.ToShortTimeString();
                    Item.LastModifyTime = Item.CreatedTime;
                    if (CL_PRXML.AddedItem(ref Item))
                    {
                        if (CL_PRXML.UpdateSpineItem(Item.DataID, null, ref Node))
                        {
                            Action.Result = Node;
                            IsReplaced = true;
                        }
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceAllItemExist(ref ActionStruct Action)
        {
            // Repoints every listed node at an existing item taken from ReplaceObject. Unlike the
            // category version, it does not report which nodes failed and sets no Action.Result.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                List<PRTreenode> Nodes = param.RefPRNodeList;
                ItemDataInfo Item = param.ReplaceObject as ItemDataInfo;
                if (Nodes != null && Nodes.Count > 0 && Item != null)
                {
                    IsReplaced = true;
                    foreach (PRTreenode PNode in Nodes)
                    {
                        PRTreenode Temp = PNode;
                        if (!CL_PRXML.UpdateSpineItem(Item.DataID, null, ref Temp))
                        {
                            IsReplaced = false;
                        }
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_ReplaceOneItemExist(ref ActionStruct Action)
        {
            // Repoints the current node at an existing item; the updated node is the result.
            bool IsReplaced = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                PRTreenode Node = param.CurrentNode;
                ItemDataInfo Item = param.ReplaceObject as ItemDataInfo;
                if (Item != null)
                {
                    if (CL_PRXML.UpdateSpineItem(Item.DataID, null, ref Node))
                    {
                        Action.Result = Node;
                        IsReplaced = true;
                    }
                }
            }
            return IsReplaced;
        }

        public bool CL_GetCatInfoList(ref ActionStruct Action)
        {
            // Returns CL_PRXML's category list as the result and reports true even when that list
            // is null; the Action parameter is not read.
            bool IsFound = false;

            List<CategoryInfo> CatList = CL_PRXML.GetCategoryList();

            Action.Result = CatList;
            IsFound = true;

            return IsFound;
        }

        public bool CL_GetItemInfoList(ref ActionStruct Action)
        {
            // Unlike the category list, a null item list returns false and leaves Action.Result
            // unchanged.
            bool IsFound = false;

            List<ItemDataInfo> ItemList = CL_PRXML.GetItemDataList();
            if (ItemList != null)
            {
                Action.Result = ItemList;
                IsFound = true;
            }
                                   
            return IsFound;
        }

        public bool CL_ShowShareData(ref ActionStruct Action)
        {
            // CurrentNode is dereferenced without a null check, so the parameter must carry a
            // node. True means only that the node's Tag is an ItemDataInfo; the OfficeContainer
            // made below is a new local instance, separate from the OfficeC field.
            bool IsFound = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                PRTreenode Node = param.CurrentNode;
                ItemDataInfo Item = Node.Tag as ItemDataInfo;
                if (Item != null)
                {
                    OfficeContainer.OfficeContainer OfficeC = new OfficeContainer.OfficeContainer();
                    OfficeC.OfficeVersion = OfficeVersion.Office2003;
                    IsFound = true;
                }
            }
            return IsFound;
        }

        public bool CL_EditItemSummary(ref ActionStruct Action)
        {
            // Changes only the summary stored on the tree node. The item is version-stamped in
            // memory, but its record is not saved here.
            bool IsUpdated = false;
            ShareDataOperatorParam param = Action.ParameterData as ShareDataOperatorParam;
            if (param != null)
            {
                PRTreenode Node = param.CurrentNode;
                string ModifiedSummary = param.NewSummary;
                ItemDataInfo Item = param.CurrentItemDataInfo;
                if (Item != null && Node != null)
                {
                    CL_AddOfficeVerToItem(ref Item);
                    if (CL_PRXML.UpdateSpineItem(Item.DataID, ModifiedSummary, ref Node))
                    {
                        Action.Result = Node;
                        IsUpdated = true;
                    }
                }
            }
            return IsUpdated;
        }

          

        #endregion
    }
}
