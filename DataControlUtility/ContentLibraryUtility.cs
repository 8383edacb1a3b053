using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// Helpers the content library and field windows share: names and references in the library trees, list
    /// rows, window settings, item files and the preview. The requests go through PRService with the caller's
    /// ActionID, which picks the content library or the project's fields.
    /// </summary>
    public static class ContentLibraryUtility
    {
        /// <summary>
        /// Characters a file, folder or project name cannot hold.
        /// </summary>
        public static char[] forbidChar = Strings.ConstVariablesStr.ForbidChars;

        public static string _CL_Error_ForbidCharacters = Strings.MsgBoxStr._CL_Error_ForbidCharacters;

        /// <summary>
        /// Set when a field was saved by its editor, so the grid's own update is skipped.
        /// </summary>
        public static bool GblHasFieldSaved = false;

        #region Tree helpers

        /// <summary>
        /// The first BaseName + n (n from Start) that no child of Parent of the same type carries.
        /// </summary>
        public static string MakeName(int Start, string BaseName, PRNodeType NodeType, ref TreeNode Parent)
        {
            int n = Start;
            while (CheckRepeatName(BaseName + n, NodeType, Parent))
            {
                n++;
            }
            return BaseName + n;
        }

        /// <summary>
        /// True when Parent has a child of the same type named Name (ignoring case, as file names).
        /// </summary>
        public static bool CheckRepeatName(string Name, PRNodeType NodeType, TreeNode Parent)
        {
            if (Parent == null || Name == null) return false;
            foreach (TreeNode Child in Parent.Nodes)
            {
                PRTreenode PRChild = Child as PRTreenode;
                if ((PRChild == null || PRChild.NodeType == NodeType) && PowerReuseUtilities.CompareStr(Child.Text, Name.Trim()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when renaming OldName to NewName clashes with a sibling; keeping the name is no clash.
        /// </summary>
        public static bool CheckRepeatRename(string NewName, string OldName, PRNodeType NodeType, TreeNode Parent)
        {
            if (PowerReuseUtilities.CompareStr(NewName, OldName)) return false;
            return CheckRepeatName(NewName, NodeType, Parent);
        }

        /// <summary>
        /// True when Target is Source or lies below it.
        /// </summary>
        public static bool IsChildNode(TreeNode Source, TreeNode Target)
        {
            for (TreeNode Node = Target; Node != null; Node = Node.Parent)
            {
                if (Node == Source) return true;
            }
            return false;
        }

        /// <summary>
        /// True when Target already holds a shortcut to Source's item.
        /// </summary>
        public static bool IsRepeatShortCut(TreeNode Source, TreeNode Target)
        {
            string ID = GetID(Source);
            if (ID == null || Target == null) return false;
            foreach (TreeNode Child in Target.Nodes)
            {
                if (Child.Tag is ItemDataInfo && ID == GetID(Child)) return true;
            }
            return false;
        }

        /// <summary>
        /// The category or item ID a node shows, or null.
        /// </summary>
        private static string GetID(TreeNode Node)
        {
            if (Node == null) return null;
            if (Node.Tag is CategoryInfo) return ((CategoryInfo)Node.Tag).CategoryID;
            if (Node.Tag is ItemDataInfo) return ((ItemDataInfo)Node.Tag).DataID;
            return null;
        }

        /// <summary>
        /// Every node under Root (Root included) that shows the same category or item as Node, Node itself too.
        /// </summary>
        public static List<TreeNode> GetRefNodes(TreeNode Root, TreeNode Node)
        {
            List<TreeNode> RefNodes = new List<TreeNode>();
            string ID = GetID(Node);
            if (ID == null) return RefNodes;
            foreach (TreeNode Each in AllNodes(Root))
            {
                if (Each.Tag != null && Each.Tag.GetType() == Node.Tag.GetType() && ID == GetID(Each))
                    RefNodes.Add(Each);
            }
            return RefNodes;
        }

        /// <summary>
        /// Root and every node below it.
        /// </summary>
        private static List<TreeNode> AllNodes(TreeNode Root)
        {
            List<TreeNode> Nodes = new List<TreeNode>();
            if (Root != null)
            {
                Nodes.Add(Root);
                foreach (TreeNode Child in Root.Nodes)
                {
                    Nodes.AddRange(AllNodes(Child));
                }
            }
            return Nodes;
        }

        /// <summary>
        /// The folders and items below DeleteNode that nothing outside DeleteNode refers to, which a
        /// permanent delete of DeleteNode removes with it.
        /// </summary>
        public static void GetNonRefNodeList(ref TreeNode DeleteNode, ref List<CategoryInfo> CategoryList,
            ref List<ItemDataInfo> ItemList, TreeNode Root)
        {
            List<TreeNode> Below = AllNodes(DeleteNode);
            Below.Remove(DeleteNode);
            foreach (TreeNode Node in Below)
            {
                bool IsReferred = false;
                foreach (TreeNode Ref in GetRefNodes(Root, Node))
                {
                    if (!IsChildNode(DeleteNode, Ref)) IsReferred = true;
                }
                if (IsReferred) continue;
                if (Node.Tag is CategoryInfo && !CategoryList.Contains((CategoryInfo)Node.Tag))
                    CategoryList.Add((CategoryInfo)Node.Tag);
                else if (Node.Tag is ItemDataInfo && !ItemList.Contains((ItemDataInfo)Node.Tag))
                    ItemList.Add((ItemDataInfo)Node.Tag);
            }
        }

        /// <summary>
        /// Gives every node under Root that shows the renamed item its new name and data.
        /// </summary>
        public static void ReNameAllRefNode(ItemDataInfo Item, ref TreeNode Root)
        {
            foreach (TreeNode Node in AllNodes(Root))
            {
                ItemDataInfo Info = Node.Tag as ItemDataInfo;
                if (Info != null && Info.DataID == Item.DataID)
                {
                    Node.Text = Item.DataName;
                    Node.Tag = Item;
                }
            }
        }

        /// <summary>
        /// The folder node under Root whose category has the ID.
        /// </summary>
        public static bool GetFolderNodeByID(string CategoryID, TreeNode Root, out TreeNode Node)
        {
            Node = null;
            foreach (TreeNode Each in AllNodes(Root))
            {
                CategoryInfo Info = Each.Tag as CategoryInfo;
                if (Info != null && Info.CategoryID == CategoryID)
                {
                    Node = Each;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The list row of a folder (image 0) or an item (image 1): name, created, modified, summary; Tag is the node.
        /// </summary>
        public static void CreateListViewItem(TreeNode Node, out ListViewItem Item)
        {
            string[] Columns = new string[] { Node.Text, "", "", "" };
            int Image = 0;
            CategoryInfo Category = Node.Tag as CategoryInfo;
            ItemDataInfo Data = Node.Tag as ItemDataInfo;
            if (Category != null)
            {
                Columns = new string[] { Category.CategoryName, Category.CreatedTime, Category.LastModifyTime, "" };
            }
            else if (Data != null)
            {
                PRTreenode PRNode = Node as PRTreenode;
                Columns = new string[] { Data.DataName, Data.CreatedTime, Data.LastModifyTime, PRNode == null ? Data.Summary : PRNode.Summary };
                Image = 1;
            }
            Item = new ListViewItem(Columns);
            Item.ImageIndex = Image;
            Item.Tag = Node;
        }

        /// <summary>
        /// Moves a cut folder or item under Target: links it there, drops the old link (the data stays), then
        /// moves the folder's children under the new link. The requests are the content library's.
        /// </summary>
        public static bool PasteCutCategory(ref PRTreenode Source, ref PRTreenode Target)
        {
            if (Source == null || Target == null) return false;
            bool IsCategory = Source.Tag is CategoryInfo;
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.ParentTreeNode = Target;
            Sdop.CurrentCategory = Source.Tag as CategoryInfo;
            Sdop.CurrentItemDataInfo = Source.Tag as ItemDataInfo;
            Sdop.OperateMode = IsCategory ? ShareDataOperatorMode.ForInsetTreeViewCutCategory : ShareDataOperatorMode.ForInsertTreeViewItem;
            PRTreenode NewNode = Request(ActionID.EXEC_GENERICCOMMON, Sdop) as PRTreenode;
            if (NewNode == null) return false;
            Target.Nodes.Add(NewNode);

            Sdop = new ShareDataOperatorParam();
            Sdop.CurrentNode = Source;
            Sdop.CurrentCategory = Source.Tag as CategoryInfo;
            Sdop.CurrentItemDataInfo = Source.Tag as ItemDataInfo;
            Sdop.IsDeletePermanently = false;
            Sdop.OperateMode = IsCategory ? ShareDataOperatorMode.ForDeleteTreeViewCategory : ShareDataOperatorMode.ForDeleteTreeViewItem;
            ActionStruct Acs = Send(ActionID.EXEC_GENERICCOMMON, Sdop);
            bool Result = Acs.ActionState == State.Succeed;
            if (Result)
            {
                Source.Remove();
            }
            // The old link is gone with its children, so each child is linked under the new node.
            foreach (TreeNode Child in new ArrayList(Source.Nodes))
            {
                PRTreenode PRChild = Child as PRTreenode;
                PasteCutCategory(ref PRChild, ref NewNode);
            }
            return Result;
        }

        #endregion

        #region Item files and preview

        /// <summary>
        /// Replaces the paths in Obj (an item, a node or a tree) by absolute ones.
        /// </summary>
        public static void GetAbsPath(ref object Obj, ActionID ActID)
        {
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.OperateMode = ShareDataOperatorMode.GetAbsolutePath;
            Sdop.ItemOrNode = Obj;
            ActionStruct Acs = Send(ActID, Sdop);
            if (Acs.ActionState == State.Success && Acs.Result != null)
            {
                Obj = Acs.Result;
            }
        }

        /// <summary>
        /// True when the file of the item Node shows exists (or Node is no item); otherwise MissingFile is its path.
        /// </summary>
        public static bool CheckSelItemFile(TreeNode Node, ActionID ActID, out string MissingFile)
        {
            MissingFile = null;
            ItemDataInfo Item = Node == null ? null : Node.Tag as ItemDataInfo;
            if (Item == null) return true;
            object Obj = Item;
            GetAbsPath(ref Obj, ActID);
            string Path = ((ItemDataInfo)Obj).DataPath;
            if (!string.IsNullOrEmpty(Path) && File.Exists(Path)) return true;
            MissingFile = Path;
            return false;
        }

        /// <summary>
        /// The same check for the field of the grid's current row.
        /// </summary>
        public static bool CheckSelItemFile(ref DataGridView Grid, out string MissingFile)
        {
            MissingFile = null;
            if (Grid == null || Grid.CurrentRow == null) return true;
            return CheckSelItemFile(Grid.CurrentRow.Tag as TreeNode, ActionID.DD_LoadPRPane, out MissingFile);
        }

        /// <summary>
        /// Takes the items whose file is gone out of the tree Root; MissingNodes lists them and Message their
        /// files (empty when none is missing). False when there is no tree.
        /// </summary>
        public static bool CheckItemFile(ref TreeNode Root, ref List<TreeNode> MissingNodes, ActionID ActID, out string Message)
        {
            Message = "";
            if (Root == null) return false;
            MissingNodes = new List<TreeNode>();
            foreach (TreeNode Node in AllNodes(Root))
            {
                string MissingFile;
                if (!CheckSelItemFile(Node, ActID, out MissingFile))
                {
                    MissingNodes.Add(Node);
                    Message += MissingFile + "\r\n";
                }
            }
            foreach (TreeNode Node in MissingNodes)
            {
                Node.Remove();
            }
            return true;
        }

        /// <summary>
        /// Writes the new text of an Office 2000 item into its file.
        /// </summary>
        public static bool UpdateItemFile_2000(string FilePath, string Content, out string ErrorMsg)
        {
            ErrorMsg = null;
            try
            {
                File.WriteAllText(FilePath, Content);
                return true;
            }
            catch (Exception ex)
            {
                ErrorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Turns line breaks into spaces, so a value fits one grid line.
        /// </summary>
        public static void ReplaceEnterKey(ref string Text)
        {
            if (Text != null)
                Text = Text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// Shows the item file in the preview container, read-only; an empty name shows the blank preview page.
        /// </summary>
        public static void ShowContainerData(ShowPreviewArgs Args)
        {
            OfficeContainer.OfficeContainer OfficeC = Args.OfficeC as OfficeContainer.OfficeContainer;
            if (OfficeC == null) return;
            string FileName = string.IsNullOrEmpty(Args.FileName) ? PowerReuseUtilities.PreViewFilePath() : Args.FileName;
            OfficeC.DisplayAcessData(FileName, false, true);
        }

        public static void ClosePreviewWord(OfficeContainer.OfficeContainer OfficeC)
        {
            if (OfficeC != null)
                OfficeC.CloseWord();
        }

        #endregion

        #region Library version

        /// <summary>
        /// Compares the Office version of the items in the library index XmlPath (the live library when null)
        /// with the installed Office; None when there is no library.
        /// </summary>
        public static OfficeVerType CheckOfficeVersionForData(string XmlPath, out string ErrorMsg)
        {
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.OperateMode = ShareDataOperatorMode.OfficeVer;
            Sdop.CL_XMLPath = XmlPath;
            ActionStruct Acs = Send(ActionID.CONTENT_LIBRARY, Sdop);
            ErrorMsg = Acs.Message is PRErrorMsg ? ((PRErrorMsg)Acs.Message).Msg : Acs.Message as string;
            if (Acs.ActionState == State.Success && Acs.Result is OfficeVerType)
                return (OfficeVerType)Acs.Result;
            return OfficeVerType.None;
        }

        public static OfficeVerType CheckOfficeVersionForData(out string ErrorMsg)
        {
            return CheckOfficeVersionForData(null, out ErrorMsg);
        }

        /// <summary>
        /// Upgrades the library's items to the installed Office version.
        /// </summary>
        public static bool UpgradeData()
        {
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.OperateMode = ShareDataOperatorMode.UpgradeItem;
            return Send(ActionID.CONTENT_LIBRARY, Sdop).ActionState == State.Success;
        }

        /// <summary>
        /// Opens the content library service (its first request does).
        /// </summary>
        public static void InitialContentlibrary()
        {
            Send(ActionID.COMMAND_START_POWERREUSE, null);
        }

        #endregion

        #region Window settings

        public static bool LoadLibaryFormSetting(ActionID ActID, out LibraryFormLastParam Param)
        {
            Param = Request(ActID, null) as LibraryFormLastParam;
            return Param != null;
        }

        public static bool SaveLibaryFormSetting(LibraryFormLastParam Param, ActionID ActID)
        {
            return Send(ActID, Param).ActionState == State.Success;
        }

        public static bool LoadPowerReuseFormSetting(ActionID ActID, out PowerReuseFormLastParam Param)
        {
            Param = Request(ActID, null) as PowerReuseFormLastParam;
            return Param != null;
        }

        public static bool SavePowerReuseFormSetting(PowerReuseFormLastParam Param, ActionID ActID)
        {
            return Send(ActID, Param).ActionState == State.Success;
        }

        #endregion

        private static ActionStruct Send(ActionID ActID, object Parameter)
        {
            ActionStruct Acs = new ActionStruct();
            Acs.ActionID = ActID;
            Acs.ActionState = State.Request;
            Acs.ParameterData = Parameter;
            new PRService().ParseService(ref Acs);
            return Acs;
        }

        /// <summary>
        /// The request's Result when it succeeded, else null.
        /// </summary>
        private static object Request(ActionID ActID, object Parameter)
        {
            ActionStruct Acs = Send(ActID, Parameter);
            return Acs.ActionState == State.Success ? Acs.Result : null;
        }
    }
}
