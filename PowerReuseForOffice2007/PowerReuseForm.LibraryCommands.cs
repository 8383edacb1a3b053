/*
 * Runs the content library commands on the library tree: creating folders and items, renaming,
 * deleting, and cutting, copying and pasting nodes in LibrarytreeView. When DataTab is selected,
 * the shared buttons go to data-page helpers instead. Each library operation fills a
 * ShareDataOperatorParam and wraps it in an ActionStruct with ActionID.PR_ContentLibrary and
 * State.Request. It passes that by ref to PRService.ParseService, then reads ActionState and
 * Result to decide whether to change the tree. The form fields Acs and Prs are replaced per
 * request and shared by every handler here. Cut and copy only record OriginalNode and NodeOperate,
 * and paste reads them later. Renames pass through BeforeLabelEdit, which turns shortcut keys off,
 * and AfterLabelEdit, which validates the label and turns them back on once editing ends.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ContentLibrary;
using DataStruct;
using DataControlUtility;
using DevComponents.DotNetBar;
using FieldManager;
using PRApplicationlib;

#endregion
namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
        #region Event
        #region Shortcut

        /// <summary>
        /// Create a new folder under the selected library node.
        /// </summary>
        private bool CreateTreeNewFolder()
        {
            // Stays false for an item node, a null selection, any other node type, or a failed or
            // empty service reply; only a category parent with a CategoryInfo-tagged result node
            // sets it true.
            bool isCreated = false;
            ShareDataOperatorParam shareDataParam = new ShareDataOperatorParam();
            shareDataParam.OperateMode = ShareDataOperatorMode.CreateCategory;
            TreeNode selNode = LibrarytreeView.SelectedNode;
            // A null selection casts to null and skips straight to the return; a selected node
            // that is not a PRTreenode makes this cast throw.
            PRTreenode selPRNode = (PRTreenode)selNode;
            if (selPRNode != null)
            {
                switch (selPRNode.NodeType)
                {
                    case PRNodeType.Item:
                        // Brings this form to the foreground so the message box that follows
                        // appears over it; every message box in this file is preceded by the same
                        // call.
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_AddCategoryToItemNode, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case PRNodeType.Category:
                        CategoryInfo cateInfo = new CategoryInfo();
                        // The text format is four-digit year, month and day, then 24-hour time
                        // with seconds, so string order matches time order.
                        cateInfo.CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The folder name comes from ContentLibraryUtility.MakeName, given the
                        // default new-folder text and the selected node passed by ref.
                        cateInfo.CategoryName = ContentLibraryUtility.MakeName(1, Strings.MsgBoxStr._CL_NewFolderTxt, PRNodeType.Category, ref selNode);
                        // A new folder has not been modified yet, so both timestamps carry the
                        // same string.
                        cateInfo.LastModifyTime = cateInfo.CreatedTime;
                        shareDataParam.CurrentCategory = cateInfo;
                        shareDataParam.ParentTreeNode = selPRNode;
                        // Acs and Prs are form fields, so each request overwrites the previous
                        // one; ParseService takes Acs by ref and writes ActionState and Result
                        // back into it.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.PR_ContentLibrary;
                        Acs.Message = "";
                        Acs.ActionState = State.Request;
                        Acs.ParameterData = shareDataParam;
                        Prs = new PRService();
                        Prs.ParseService(ref Acs);
                        // A success with a null Result changes nothing in the tree and the method
                        // returns false.
                        if (Acs.ActionState == State.Success && Acs.Result != null)
                        {
                            PRTreenode newNode = Acs.Result as PRTreenode;
                            // The service is expected to return the new PRTreenode with a
                            // CategoryInfo in its Tag; without that Tag, the node is not added.
                            CategoryInfo newCateInfo = newNode.Tag as CategoryInfo;
                            if (newCateInfo != null)
                            {
                                // Image index 0 and the Category type are the same values that cut
                                // and copy restore for category nodes, so the new node looks like
                                // any other folder.
                                newNode.ImageIndex = 0;
                                newNode.NodeType = PRNodeType.Category;
                                // The node is added under the selection, which is then expanded,
                                // moved to the new node and opened for label editing. The user can
                                // type a name at once, and that rename goes through
                                // LibrarytreeView_AfterLabelEdit.
                                LibrarytreeView.SelectedNode.Nodes.Add(newNode);
                                LibrarytreeView.SelectedNode.Expand();
                                LibrarytreeView.SelectedNode = newNode;
                                LibrarytreeView.SelectedNode.BeginEdit();
                                isCreated = true;
                            }
                        }
                        break;
                }
            }
            // Callers may ignore this value; the folder-button handler does.
            return isCreated;
        }

        /// <summary>
        /// Create new folder.
        /// </summary>
        private void btnItmNewFolder_Click(object sender, EventArgs e)
        {
            //Library page
            if (PRTab.SelectedTab == LibraryTab)
            {
                // The result is not used on the library page; focus stays on the tree, which is
                // editing the new node's label.
                CreateTreeNewFolder();
            }
            //data page
            else if (PRTab.SelectedTab == DataTab)
            {
                // Focus moves only after the data-page helper reports success. The Count check
                // avoids indexing an empty Controls collection when the selected panel has no
                // child control.
                if (DD_BtnNewFolder())
                {
                    if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
                    {
                        PRNavigationPane.SelectedPanel.Controls[0].Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Create new item.
        /// </summary>
        private void btnItmNewItem_Click(object sender, EventArgs e)
        {
            TreeNode selNode = LibrarytreeView.SelectedNode;
            // As in CreateTreeNewFolder, a null selection skips all work and a non-PRTreenode
            // selection makes the cast throw.
            PRTreenode selPRNode = (PRTreenode)selNode;
            if (selPRNode != null)
            {
                switch (selPRNode.NodeType)
                {
                    case PRNodeType.Item:
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_AddItemToItemNode, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case PRNodeType.Category:
                        // The editor is set up for a new item under the selected category. It is
                        // given that category as CL_EditingNode and the tree's first root node;
                        // Owner ties the dialog to this form.
                        var frmItmEditor = new ItemEditor();
                        frmItmEditor.Owner = this;
                        frmItmEditor.ActID = ActionID.PR_ContentLibrary;
                        frmItmEditor.IsNewItem = true;
                        frmItmEditor.CL_EditingNode = (PRTreenode)LibrarytreeView.SelectedNode;
                        frmItmEditor.RootNode = LibrarytreeView.Nodes[0];
                        WinAPI.SetForegroundWindow(Handle.ToInt32());

                        // DialogResult is read only after this call returns, so the tree is
                        // changed only when the user confirmed the editor.
                        frmItmEditor.ShowDialogWith(Username, Organization, ProductID);
                        if (frmItmEditor.DialogResult == DialogResult.OK)
                        {
                            // Only a non-null ResultNode is added. It is marked as an item with
                            // image index 1, matching what cut and copy restore for items. The
                            // tree is not expanded or reselected here.
                            PRTreenode dragNode = frmItmEditor.ResultNode;
                            if (dragNode != null)
                            {
                                dragNode.NodeType = PRNodeType.Item;
                                dragNode.ImageIndex = 1;
                                LibrarytreeView.SelectedNode.Nodes.Add(dragNode);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Rename
        /// <summary>
        /// Rename node.
        /// </summary>
        private void PR_LibRename_Click(object sender, EventArgs e)
        {
            // Renaming applies only on the library tab and never to the first root node.
            if (PRTab.SelectedTab == LibraryTab)
            {
                if (!LibrarytreeView.SelectedNode.Equals(LibrarytreeView.Nodes[0])) // neu rootnode thi ko lam gi het
                {
                    // LabelEdit is switched on here so that BeginEdit can open the label box on
                    // the selected node.
                    LibrarytreeView.LabelEdit = true;
                    LibrarytreeView.SelectedNode.BeginEdit();
                }
            }
        }


        /// <summary>
        /// Renames an item node from a finished label edit. AfterLabelEdit calls it for
        /// non-category nodes after the blank, length and forbidden-character checks. It returns
        /// true only when the service confirmed a rename with an ItemDataInfo result. On success,
        /// e.CancelEdit is set so the control does not apply the raw label over the text written by
        /// the code.
        /// </summary>
        public bool RenameItemTreeNode(NodeLabelEditEventArgs e, TreeNode RenameNode, TreeNode RootNode)
        {
            bool result = false;
            // Both ends are trimmed and then every tab is removed; for example " Report\t1 "
            // becomes "Report\t1" after trimming and "Report1" after the tab removal.
            string nodeName = e.Label.TrimStart().TrimEnd();
            if (nodeName.Contains("\t"))
            {
                nodeName = nodeName.Replace("\t", "");
            }

            PRTreenode selPRNode = (PRTreenode)RenameNode;
            ShareDataOperatorParam shareDataParam = new ShareDataOperatorParam();
            shareDataParam.OperateMode = ShareDataOperatorMode.ModifyItemName;
            // An existing ItemDataInfo on the node picks the path. With one, a ModifyItemName
            // request runs first and its reply decides the next step. Without one, the rename goes
            // straight to ModifyItemContentProperty.
            ItemDataInfo currentDataInfo = RenameNode.Tag as ItemDataInfo;
            // The request object carries the new name together with the current DataID and
            // DataPath, so the service can identify the item being renamed.
            ItemDataInfo dataInfo = new ItemDataInfo();
            dataInfo.DataName = nodeName;
            if (currentDataInfo != null)
            {
                dataInfo.DataID = currentDataInfo.DataID;
                dataInfo.DataPath = currentDataInfo.DataPath;
            }
            shareDataParam.CurrentItemDataInfo = dataInfo;

            if (currentDataInfo != null)
            {
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.PR_ContentLibrary;
                Acs.Message = "";
                Acs.ActionState = State.Request;
                Acs.ParameterData = shareDataParam;
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                // A successful ModifyItemName reply leads to the name-conflict branch, and a
                // non-success reply leads to the rename itself in the else branch. A success whose
                // first list element is null shows nothing, renames nothing and returns false.
                if (Acs.ActionState == State.Success)
                {
                    ArrayList arrList = Acs.Result as ArrayList;
                    if (arrList[0] != null)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        // The "{[n]}" placeholder in the message is replaced by the second element
                        // of the returned list.
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_ThePathMsg.Replace("{[n]}", arrList[1].ToString()
                            ),//若Category／Item本机已存在,请给出提示"本机存在Category／Item同名的名字/同一路径下存在Category／Item同名的名字, 无法完成重命名",
                                         Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Cancelling discards the typed label, and BeginEdit reopens the box.
                        // Because the node is still editing, AfterLabelEdit's IsEditing check
                        // leaves shortcut keys disabled.
                        e.CancelEdit = true;
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    // The same parameter object is reused with the new text, the node and a new
                    // mode. Prs from the check request is reused rather than replaced.
                    shareDataParam.NewNodeText = nodeName;
                    shareDataParam.CurrentNode = RenameNode as PRTreenode;
                    shareDataParam.OperateMode = ShareDataOperatorMode.ModifyItemContentProperty;
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.PR_ContentLibrary;
                    Acs.ActionState = State.Request;
                    Acs.ParameterData = shareDataParam;
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.Success)
                    {
                        ItemDataInfo resultDataInfo = Acs.Result as ItemDataInfo;
                        if (resultDataInfo != null)
                        {
                            // ReNameAllRefNode gets the result and the root node by ref, so the
                            // walk can reach every node in the tree that refers to the renamed
                            // item.
                            TreeNode node = LibrarytreeView.Nodes[0];
                            ContentLibraryUtility.ReNameAllRefNode(resultDataInfo, ref node);
                            // The edit is cancelled so the control does not overwrite the text set
                            // by the walk with the untrimmed label.
                            e.CancelEdit = true;
                            result = true;
                        }
                    }
                }
            }
            else
            {

                // A node without an ItemDataInfo Tag skips the name check and is renamed directly
                // through ModifyItemContentProperty.
                shareDataParam.CurrentNode = RenameNode as PRTreenode;
                shareDataParam.NewNodeText = nodeName;
                shareDataParam.OperateMode = ShareDataOperatorMode.ModifyItemContentProperty;
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.PR_ContentLibrary;
                Acs.ActionState = State.Request;
                Acs.ParameterData = shareDataParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState != State.Success)
                {
                    // On failure the typed label is discarded and the editor is reopened for
                    // another try.
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                }
                else
                {
                    ItemDataInfo resultDataInfo = Acs.Result as ItemDataInfo;
                    if (resultDataInfo != null)
                    {
                        // Text and Tag are set by the code, and the edit is cancelled so the
                        // control keeps this trimmed text instead of applying e.Label as typed.
                        RenameNode.Text = e.Label.TrimStart().TrimEnd();
                        e.CancelEdit = true;
                        RenameNode.Tag = resultDataInfo;
                        result = true;
                    }
                }

            }
            return result;
        }

        private void LibrarytreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The first root node is never editable. For any other node, the current text is saved
            // in OldTreeNodeText before the edit starts.
            if (!LibrarytreeView.SelectedNode.Equals(LibrarytreeView.Nodes[0]))//如果是根节点不给编辑
            {
                OldTreeNodeText = LibrarytreeView.SelectedNode.Text;
            }
            else
            {
                e.CancelEdit = true;
            }
            // Shortcut keys are turned off only when the edit goes ahead. AfterLabelEdit turns
            // them back on once the node is no longer editing.
            if (!e.CancelEdit) ISCManager.DisableShortCutKey();
        }

        /// <summary>
        /// Validates and applies a finished label edit. A null e.Label, which WinForms gives when
        /// the user escapes or leaves the text unchanged, skips all checks. Each rejected label
        /// cancels the edit, shows a message and reopens the editor. Category renames are handled
        /// here; item renames go to RenameItemTreeNode.
        /// </summary>
        private void LibrarytreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode editedNode = e.Node;
            PRTreenode selPRNode = e.Node as PRTreenode;
            ShareDataOperatorParam shareDataParam = new ShareDataOperatorParam();
            if (selPRNode != null)
            {
                // The root node can never be renamed here, whatever the label is.
                if (!e.Node.Equals(LibrarytreeView.Nodes[0]))
                {
                    if (e.Label != null)
                    {
                        // Any label made only of whitespace is rejected here, before the length
                        // and character checks.
                        if (e.Label.Trim() != "" && e.Label.TrimStart().TrimEnd().Length > 0)
                        {

                            // The length counts the label after trimming both ends; for example "
                            // abc  " counts as 3. This limit applies to item names as well as
                            // folder names.
                            if (e.Label.TrimStart().TrimEnd().Length <= Strings.ConstVariablesStr.FolderNameLength)
                            {
                                // IndexOfAny returns -1 only when none of the forbidden characters
                                // occurs anywhere in the label, including in leading or trailing
                                // spaces.
                                if (e.Label.IndexOfAny(Strings.ConstVariablesStr.ForbidChars) == -1)
                                {
                                    // EndEdit(false) ends the edit session on the node without
                                    // cancelling it, before the service call and any message box.
                                    e.Node.EndEdit(false);
                                    if (selPRNode.NodeType == PRNodeType.Category)
                                    {
                                        // CheckRepeatRename is given the new name, the current
                                        // text, the Category type and the parent node; a true
                                        // result is treated as a duplicate name, shown, and
                                        // followed by reopening the editor.
                                        if (!ContentLibraryUtility.CheckRepeatRename(e.Label.TrimStart().TrimEnd(), selPRNode.Text, PRNodeType.Category, selPRNode.Parent))//本机不存在文件夹
                                        {
                                            List<TreeNode> RefNodes = ContentLibraryUtility.GetRefNodes(LibrarytreeView.Nodes[0], e.Node);

                                            // The name sent to the service is trimmed and has tabs
                                            // removed, the same way RenameItemTreeNode prepares
                                            // item names.
                                            string strName = e.Label.TrimStart().TrimEnd();
                                            if (strName.Contains("\t"))
                                            {
                                                strName = strName.Replace("\t", "");
                                            }

                                            shareDataParam.CurrentNode = selPRNode;
                                            shareDataParam.NewNodeText = strName.TrimStart().TrimEnd();
                                            shareDataParam.OperateMode = ShareDataOperatorMode.ModifyCategoryName;
                                            Acs = new ActionStruct();
                                            Acs.ActionID = ActionID.PR_ContentLibrary;
                                            Acs.ActionState = State.Request;
                                            Acs.ParameterData = shareDataParam;
                                            Prs = new PRApplicationlib.PRService();
                                            Prs.ParseService(ref Acs);
                                            // A failed request cancels the edit, so the node keeps
                                            // its old text.
                                            if (Acs.ActionState != State.Success)
                                            {
                                                e.CancelEdit = true;
                                            }
                                            else
                                            {
                                                CategoryInfo cateInfo = Acs.Result as CategoryInfo;
                                                // On success, Text and the CategoryInfo Tag are
                                                // written here, and the edit is cancelled so the
                                                // control does not reapply the raw label.
                                                if (cateInfo != null)
                                                {
                                                    editedNode.Text = e.Label.TrimStart().TrimEnd();
                                                    e.CancelEdit = true;
                                                    e.Node.Tag = cateInfo;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            e.CancelEdit = true;
                                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                                            PRMessageBox.Show(e.Label + Strings.MsgBoxStr._CL_Warning_RenameRepeatName, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            e.Node.BeginEdit();
                                        }
                                    }
                                    else
                                    {
                                        // The return value is ignored; the helper sets CancelEdit
                                        // and reopens the editor itself where needed.
                                        RenameItemTreeNode(e, e.Node, LibrarytreeView.Nodes[0]);
                                    }

                                }
                                else
                                {
                                    e.CancelEdit = true;
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_ForbidCharacters, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    e.Node.BeginEdit();
                                }
                            }
                            else
                            {
                                e.CancelEdit = true;
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_FolderNameTooLong, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Node.BeginEdit();
                            }
                        }
                        else
                        {
                            // The message depends on the Tag type. A node whose Tag is neither
                            // type gets no message, but the editor is still reopened.
                            e.CancelEdit = true;
                            if (e.Node.Tag is CategoryInfo)
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_FolderNameNull, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else if (e.Node.Tag is ItemDataInfo)
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_ItemNameNull, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            e.Node.BeginEdit();
                        }
                    }
                }
                else
                {
                    // The first root node's edit is always cancelled, whatever label was entered.
                    e.CancelEdit = true;
                }
            }
            // Runs on every path through this handler that does not reopen the editor, so
            // shortcuts are restored whether the rename succeeded, failed or was rejected.
            if (!e.Node.IsEditing)
                ISCManager.EnableShortCutKey();
        }
        #endregion

        #region Delete
        /// <summary>
        /// Delete node encapsulation. 
        /// </summary>
        private bool DeleteTreeNode(TreeNode DelNode)
        {
            // Stays false when the user answers No, the node is null or of another type, or the
            // service fails; it is true only after the node has been removed from the tree.
            bool isDeleteSuc = false;
            PRTreenode delPRNode = (PRTreenode)DelNode;
            TreeNode RootNode = LibrarytreeView.Nodes[0];
            var shareDataParam = new ShareDataOperatorParam();
            if (delPRNode != null)
            {
                switch (delPRNode.NodeType)
                {
                    case PRNodeType.Category:
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            // Nothing is sent to the service unless the user answers Yes.
                            DialogResult dg = PRMessageBox.Show(Strings.MsgBoxStr._CL_DeleteFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (dg == DialogResult.Yes)
                            {
                                CategoryInfo dataInfo = delPRNode.Tag as CategoryInfo;
                                shareDataParam.OperateMode = ShareDataOperatorMode.DeleteCategory;
                                shareDataParam.CurrentCategory = dataInfo;
                                shareDataParam.CurrentNode = delPRNode;
                                List<CategoryInfo> CateInfoList = new List<CategoryInfo>();
                                List<ItemDataInfo> itemList = new List<ItemDataInfo>();
                                // GetRefNodes counts, from the root, the nodes tied to the same
                                // data as the one being deleted. For example, a count of 2 sends
                                // IsDeletePermanently false, while a count of 1, 0 or a null list
                                // sends true.
                                List<TreeNode> RefNodeDeleteList = ContentLibraryUtility.GetRefNodes(RootNode, DelNode);
                                if (RefNodeDeleteList != null && RefNodeDeleteList.Count > 1)
                                {

                                    shareDataParam.IsDeletePermanently = false; //managed reference only
                                }
                                else
                                {
                                    shareDataParam.IsDeletePermanently = true;//permanently delete it 

                                }
                                // The helper fills both lists by ref from DelNode's subtree,
                                // checked against the whole tree from RootNode. The lists go to
                                // the service as the categories and items to delete.
                                ContentLibraryUtility.GetNonRefNodeList(ref DelNode, ref CateInfoList, ref itemList, RootNode);//delete if without one reference only 
                                shareDataParam.DeleteItemList = itemList;
                                shareDataParam.DeleteCategoryList = CateInfoList;
                                Acs = new ActionStruct();
                                Acs.ActionID = ActionID.PR_ContentLibrary;
                                Acs.Message = "";
                                Acs.ActionState = State.Request;
                                Acs.ParameterData = shareDataParam;
                                Prs = new PRService();
                                Prs.ParseService(ref Acs);
                                if (Acs.ActionState != State.Success)
                                {
                                    // On failure the method returns at once and the node stays in
                                    // the tree.
                                    return false;
                                }
                                else
                                {
                                    // if delete category success then remove the delete node from tree view 
                                    DelNode.Remove();
                                    // The caller uses this flag to decide whether the stored cut
                                    // or copy source must be cleared.
                                    isDeleteSuc = true;
                                }
                            }
                            break;
                        }
                    case PRNodeType.Item:
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            DialogResult dg = PRMessageBox.Show(Strings.MsgBoxStr._CL_DeleteItem, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (dg == DialogResult.Yes)
                            {
                                // Items follow the same reference-count rule as categories but
                                // send no descendant lists.
                                ItemDataInfo dataInfo = DelNode.Tag as ItemDataInfo;
                                shareDataParam.OperateMode = ShareDataOperatorMode.DeleteItem;
                                shareDataParam.CurrentItemDataInfo = dataInfo;
                                shareDataParam.CurrentNode = delPRNode;
                                List<TreeNode> RefNodeDeleteList = ContentLibraryUtility.GetRefNodes(RootNode, DelNode);
                                if (RefNodeDeleteList != null && RefNodeDeleteList.Count > 1)
                                {

                                    shareDataParam.IsDeletePermanently = false; //managed reference only
                                }
                                else
                                {
                                    shareDataParam.IsDeletePermanently = true;//permanently delete it 

                                }
                                Acs = new ActionStruct();
                                Acs.ActionID = ActionID.PR_ContentLibrary;
                                Acs.Message = "";
                                Acs.ActionState = State.Request;
                                Acs.ParameterData = shareDataParam;
                                Prs = new PRService();
                                Prs.ParseService(ref Acs);
                                if (Acs.ActionState != State.Success)
                                {
                                    return false;
                                }
                                else
                                {
                                    // if delete item success then remove the delete node from tree view 
                                    DelNode.Remove();
                                    isDeleteSuc = true;
                                }
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            // Reaching here also covers the No answer and non-category, non-item nodes, both
            // returning false.
            return isDeleteSuc;
        }
        /// <summary>
        /// Delete node.
        /// </summary>
        private void PR_LibDelete_Click(object sender, EventArgs e)
        {
            //Library Page
            if (PRTab.SelectedTab == LibraryTab)
            {

                // Delete acts only while the tree has keyboard focus; with focus elsewhere this
                // handler does nothing.
                if (LibrarytreeView.Focused)
                {
                    TreeNode delNode = LibrarytreeView.SelectedNode;
                    if (delNode != null)
                    {
                        // The check runs before deletion, because DeleteTreeNode removes the node
                        // from the tree and the relation could no longer be tested afterwards.
                        bool ClearsSource = ContentLibraryUtility.IsChildNode(delNode, OriginalNode);
                        if (DeleteTreeNode(delNode))//删除及提示成功
                        {
                            // If the deleted node was or held the cut or copy source, the stored
                            // source is cleared and the toolbar refreshed, so paste cannot act on a
                            // removed node.
                            if (ClearsSource)
                            {
                                OriginalNode = null;
                                // The toolbar state is recomputed for whatever node the tree
                                // selected after the removal.
                                MenuToolbarControl((PRTreenode)(LibrarytreeView.SelectedNode));
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Cut,copy,paste
        /// <summary>
        /// Cut node.
        /// </summary>
        private void PR_Cut_Click(object sender, EventArgs e)
        {
            //Library Page
            if (PRTab.SelectedTab == LibraryTab)
            {
                // Cutting a node on the library tab only marks it; nothing moves until paste runs.
                TreeNode treeNode = LibrarytreeView.SelectedNode;
                if (treeNode != null)
                {
                    // The previously marked source gets its normal icon back: 0 for a category, 1
                    // for an item.
                    if (OriginalNode != null)
                    {
                        PRTreenode originalPRNode = OriginalNode as PRTreenode;

                        if (originalPRNode.NodeType == PRNodeType.Category)
                        {
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;
                        }
                        else if (originalPRNode.NodeType == PRNodeType.Item)
                        {
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;
                        }
                    }
                    // The new source replaces any earlier one, so only one node is marked at a
                    // time.
                    OriginalNode = treeNode;
                    NodeOperate = TreeNodeOperate.Cut;
                    PRTreenode pRNode = treeNode as PRTreenode;
                    // A cut category shows image index 3 and a cut item image index 4. Refresh
                    // redraws the tree so the change shows at once.
                    if (pRNode.NodeType == PRNodeType.Category)
                    {
                        treeNode.ImageIndex = 3;
                        treeNode.SelectedImageIndex = 3;
                        LibrarytreeView.Refresh();

                    }
                    else if (pRNode.NodeType == PRNodeType.Item)
                    {
                        treeNode.ImageIndex = 4;
                        treeNode.SelectedImageIndex = 4;
                        LibrarytreeView.Refresh();
                    }
                }
            }
            //Data page
            else if (PRTab.SelectedTab == DataTab)
            {
                // The data page shares this button; false selects cut in CopyOrCut, while copy
                // passes true.
                CopyOrCut(false);
            }
        }
        /// <summary>
        /// Copy node.
        /// </summary>
        private void PR_Copy_Click(object sender, EventArgs e)
        {
            //Library Page
            if (PRTab.SelectedTab == LibraryTab)
            {
                TreeNode treeNode = LibrarytreeView.SelectedNode;
                if (treeNode != null)
                {
                    // As with cut, the earlier source's icon is restored. The newly copied node
                    // keeps its own icon, so only cut sources are shown with a changed image.
                    if (OriginalNode != null)
                    {
                        PRTreenode originalPRNode = OriginalNode as PRTreenode;

                        if (originalPRNode.NodeType == PRNodeType.Category)
                        {
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;
                        }
                        else if (originalPRNode.NodeType == PRNodeType.Item)
                        {
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;
                        }
                    }
                    OriginalNode = treeNode;
                    // Paste later reads this mode together with OriginalNode.
                    NodeOperate = TreeNodeOperate.Copy;
                }
            }
            //Data page
            else if (PRTab.SelectedTab == DataTab)
            {
                // On the data page the copy goes to CopyOrCut with true.
                CopyOrCut(true);
            }
        }
        /// <summary>
        /// Paste node.
        /// </summary>
        private void PR_Paste_Click(object sender, EventArgs e)
        {
            //Library Page
            if (PRTab.SelectedTab == LibraryTab)
            {
                TreeNode treeNode = LibrarytreeView.SelectedNode;
                PRTreenode pRDNode = treeNode as PRTreenode;
                PRTreenode pRONode = OriginalNode as PRTreenode;
                // Paste needs both a recorded source and a PRTreenode target; otherwise nothing
                // happens.
                if (pRONode != null && pRDNode != null)
                {
                    if (!pRDNode.IsEditing)//若treeNode正在编辑中则不允许进行其他操作
                    {
                        // A true result from IsChildNode with the source first and the target
                        // second blocks the paste and shows a warning naming the source.
                        if (!ContentLibraryUtility.IsChildNode(OriginalNode, treeNode))
                        {
                            switch (pRONode.NodeType)
                            {
                                case PRNodeType.Category:
                                    //如果此目标目录下要复制进去的目录的名称之前已存在于目标目录下的子目录里，则提示已存在且不允许复制。
                                    if (!ContentLibraryUtility.CheckRepeatName(pRONode.Text, PRNodeType.Category, treeNode))
                                    {
                                        switch (NodeOperate)
                                        {
                                            case TreeNodeOperate.Copy:
                                                // Copy goes through PasteCopyCategory with
                                                // ApplyMode.Copy and isCopy, all passed by ref. On
                                                // success OriginalNode is kept and paste stays
                                                // enabled, so the same folder can be pasted again
                                                // elsewhere.
                                                ApplyMode applyModes = ApplyMode.Copy;
                                                bool isCopy = true;
                                                if (PasteCopyCategory(ref pRONode, ref pRDNode, ref applyModes, ref isCopy))//operate with backstage
                                                {
                                                    PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                                    PR_PasteShortcut.Visible = false;
                                                    treeNode.Expand();
                                                }
                                                break;
                                            case TreeNodeOperate.Cut:
                                                // Cut moves the category through
                                                // ContentLibraryUtility.PasteCutCategory. On success
                                                // the source is cleared and both paste commands are
                                                // disabled, because the original node has moved.
                                                if (ContentLibraryUtility.PasteCutCategory(ref pRONode, ref pRDNode))
                                                {
                                                    OriginalNode = null;
                                                    PR_Paste.Enabled = PR_TPaste.Enabled = false;
                                                    PR_PasteShortcut.Visible = false;
                                                    treeNode.Expand();

                                                }
                                                else
                                                {
                                                    // A failed move keeps OriginalNode and leaves paste
                                                    // enabled, so the user can try again.
                                                    PR_Paste.Enabled = PR_TPaste.Enabled = true;
                                                    PR_PasteShortcut.Visible = false;
                                                }
                                                break;
                                            // With no recorded operation, the paste does nothing.
                                            case TreeNodeOperate.None:
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                                        PRMessageBox.Show(Strings.MsgBoxStr.CopyItemExistsMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                case PRNodeType.Item:
                                    // Items get the same duplicate-name check against the target's
                                    // children, using the Item type.
                                    if (!ContentLibraryUtility.CheckRepeatName(pRONode.Text, PRNodeType.Item, treeNode))
                                    {
                                        switch (NodeOperate)
                                        {
                                            case TreeNodeOperate.Copy:
                                                // Item copies use ApplyMode.PasteOverlay. On success
                                                // the paste shortcut is also disabled, along with
                                                // being hidden.
                                                ApplyMode applyModes = ApplyMode.PasteOverlay;
                                                if (PasteCopyItem(pRONode, pRDNode, ref applyModes))//operate with backstage
                                                {
                                                    PR_Paste.Enabled = PR_TPaste.Enabled = true;
                                                    PR_PasteShortcut.Visible = PR_PasteShortcut.Enabled = false;
                                                    treeNode.Expand();
                                                }
                                                break;
                                            case TreeNodeOperate.Cut:
                                                // A successful item move clears the source and
                                                // disables paste, just as for categories; a failed
                                                // move keeps both.
                                                if (PasteCutItem(pRONode, pRDNode))
                                                {
                                                    OriginalNode = null;
                                                    PR_Paste.Enabled = PR_TPaste.Enabled = false;
                                                    PR_PasteShortcut.Visible = false;
                                                    treeNode.Expand();
                                                }
                                                else
                                                {
                                                    PR_Paste.Enabled = PR_TPaste.Enabled = true;
                                                    PR_PasteShortcut.Visible = false;
                                                }
                                                break;
                                            case TreeNodeOperate.None:
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                                        PRMessageBox.Show(Strings.MsgBoxStr.CopyItemExistsMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + Strings.MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                    }
                }
            }
            //Data Page
            else if (PRTab.SelectedTab == DataTab)
            {
                // On the data page the paste goes to PastData instead of the tree.
                PastData();
            }
        }
        #endregion
        #endregion
    }
}
