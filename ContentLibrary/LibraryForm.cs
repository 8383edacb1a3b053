/*
 * Handles the content library window's toolbar actions over a tree of categories and items:
 * creating folders and items, deleting, searching, and forwarding menu clicks. Work that changes
 * library data is packed into a ShareDataOperatorParam, wrapped in an ActionStruct with
 * ActionID.CONTENT_LIBRARY and State.Request, and handed to PRService.ParseService. The tree and
 * list view change only when the struct comes back in State.Response. Each service call overwrites
 * the shared Acs and Prs fields. SelectTypeAndMenu maps the selected node to a level, and
 * MenuToolbarControl then enables or disables the matching buttons, reading the cut/copy state
 * kept in NodeOperate and OriginalNode.
 */
#region ** using directives **
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataControlUtility;
using System.Collections.Generic;
using System.ComponentModel;
using DataStruct;
using PRXMLClass;
using System.IO;
using System.Drawing.Imaging;
using PRApplicationlib;
#endregion

namespace ContentLibrary
{
    public partial class LibraryForm : Form
    {
        #region toolbar event
        /// <summary>
        /// Creates a subfolder under the selected category. The hard cast to PRTreenode expects
        /// every tree node to be a PRTreenode. With nothing selected the cast yields null and the
        /// click does nothing. An item node gets only a warning, because this handler refuses to
        /// add a folder under an item.
        /// </summary>
        private void BtNewFolder_Click(object sender, EventArgs e)
        {
            // The mode is set to NewFolder before the node type is known, but the parameter is
            // sent only in the category branch.
            ShareDataOperatorParam shareData = new ShareDataOperatorParam();
            shareData.OperateMode = ShareDataOperatorMode.NewFolder;
            TreeNode CurrentTreeNode = LibraryTreeView.SelectedNode;
            PRTreenode CurrentPRTreenode = (PRTreenode)CurrentTreeNode;

            if (CurrentPRTreenode != null)
            {
                switch (CurrentPRTreenode.NodeType)
                {
                    case PRNodeType.Item:
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_AddCategoryToItemNode, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case PRNodeType.Category:
                        CategoryInfo NewCGInfo = new CategoryInfo();
                        // Both timestamps start out equal and use a 24-hour, zero-padded format,
                        // so two in the afternoon is written as 14:00:00.
                        NewCGInfo.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        NewCGInfo.LastModifyTime = NewCGInfo.CreatedTime;
                        // MakeName builds the default name from the new-folder text for the
                        // Category type. The selected node is passed by ref, so whatever
                        // CurrentTreeNode holds after this call is the node re-selected further
                        // down.
                        NewCGInfo.CategoryName = ContentLibraryUtility.MakeName(1, Strings.MsgBoxStr._CL_NewFolderTxt, PRNodeType.Category, ref CurrentTreeNode);
                        shareData.CurrentCategory = NewCGInfo;
                        shareData.ParentTreeNode = CurrentPRTreenode;
                        // A fresh ActionStruct and PRService are built for each request, replacing
                        // whatever the previous call left in these fields.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.CONTENT_LIBRARY;
                        Acs.Message = "";
                        Acs.ActionState = State.Request;
                        Acs.ParameterData = shareData;
                        Prs = new PRService();
                        // ParseService takes the struct by ref, so the state and result checked
                        // below are whatever the service left in Acs.
                        Prs.ParseService(ref Acs);
                        // The tree is changed only when the service answers with State.Response
                        // and a non-null result.
                        if (Acs.ActionState == State.Response)
                        {
                            if (Acs.Result != null)
                            {
                                // The result is expected to be a PRTreenode whose Tag holds the
                                // stored CategoryInfo. The node is inserted only when that Tag
                                // really is a CategoryInfo.
                                PRTreenode ResultnewNode = Acs.Result as PRTreenode;
                                CategoryInfo CINF = ResultnewNode.Tag as CategoryInfo;
                                if (CINF != null)
                                {
                                    // NodeType is set on the returned node before it joins the
                                    // tree, so the later menu logic treats it as a category.
                                    ResultnewNode.NodeType = PRNodeType.Category;
                                    this.LibraryTreeView.SelectedNode.Nodes.Add(ResultnewNode);
                                    this.LibraryTreeView.SelectedNode.Expand();
                                    // Clearing the selection first makes the following assignment
                                    // a real change of SelectedNode, so selection handling runs
                                    // again for the parent even though it was already selected.
                                    // The new child is then looked up in the list view.
                                    this.LibraryTreeView.SelectedNode = null;
                                    this.LibraryTreeView.SelectedNode = CurrentTreeNode;
                                    ListViewItem ListItem = CL_ListView.FindItemWithTreeNode(ResultnewNode);
                                    if (ListItem != null)
                                    {
                                        // If the item is already selected, toggling it off and on
                                        // forces a fresh selection change, so the same selection
                                        // handling runs in both cases.
                                        if (!ListItem.Selected)
                                        {
                                            ListItem.Selected = true;
                                        }
                                        else
                                        {
                                            ListItem.Selected = false;
                                            ListItem.Selected = true;
                                        }
                                        this.CL_ListView.Focus();
                                        // Label editing is switched on and the new folder's label
                                        // is opened at once, so the user can type a name in place
                                        // of the default.
                                        this.CL_ListView.LabelEdit = true;
                                        ListItem.BeginEdit();
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens ItemEditor modally to create a new item in the selected category. As with folders,
        /// an item node gets only a warning. The editor is handed the category node, the root node,
        /// the shared list view and LibPROfficeC. This method reads nothing back after the dialog
        /// closes.
        /// </summary>
        private void BtnNewItem_Click(object sender, EventArgs e)
        {
            TreeNode CurrentTreeNode = LibraryTreeView.SelectedNode;
            PRTreenode CurrentPRTreenode = (PRTreenode)CurrentTreeNode;

            if (CurrentPRTreenode != null)
            {
                switch (CurrentPRTreenode.NodeType)
                {
                    case PRNodeType.Item:
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_AddItemToItemNode, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case PRNodeType.Category:
                        ItemEditor ItemEditorForm = new ItemEditor();
                        ItemEditorForm.IsNewItem = true;
                        ItemEditorForm.CL_EditingNode = CurrentTreeNode as PRTreenode;
                        // Nodes[0] is treated as the root. A node is selected at this point, so
                        // the tree is known to have at least one node.
                        ItemEditorForm.RootNode = LibraryTreeView.Nodes[0];
                        ItemEditorForm.CL_ListView = this.CL_ListView;
                        ItemEditorForm.LibPROfficeC = this.LibPROfficeC;
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        ItemEditorForm.ShowDialogWith(this.Username, this.Organization, this.ProductID);
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets the enabled and visible states of paired buttons, such as BtnCut and btnItmCut,
        /// from a selection level. Level 0 is the root category, 1 a nested category, 2 an item, 3
        /// a state that leaves only new-folder, new-item and buttonItem6 usable, and 4 no
        /// selection. Any other value changes no button. For levels 0 and 1, paste depends on
        /// NodeOperate and OriginalNode; levels 2 to 4 always turn paste off.
        /// </summary>
        private void MenuToolbarControl(int SelectLevel)
        {
            //已選的節點是最上層的(類似Library)
            if (SelectLevel == 0)
            {
                // Cut and copy are turned off for the root; paste is decided by the switch below.
                BtnCut.Enabled = btnItmCut.Enabled = BtnCopy.Enabled = btnItmCopy.Enabled = false;
                switch (NodeOperate)
                {
                    case TreeNodeOperate.Paste:
                        // Paste is offered when a source node is held and it is an item or a
                        // category. For a node of any other type the paste buttons keep their
                        // previous state. btnItmPasteShortcut is hidden in every branch.
                        if (OriginalNode != null)
                        {
                            PRTreenode CompareNode = (PRTreenode)(OriginalNode);
                            if (CompareNode.NodeType == PRNodeType.Item)
                            {
                                BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                btnItmPasteShortcut.Enabled = btnItmPasteShortcut.Visible = false;
                            }
                            else if (CompareNode.NodeType == PRNodeType.Category)
                            {
                                BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                btnItmPasteShortcut.Visible = false;
                            }
                        }
                        else
                        {
                            BtnPaste.Enabled = btnItmPaste.Enabled = false;
                            btnItmPasteShortcut.Visible = false;
                        }
                        break;
                    // After a cut, paste depends only on whether a source node is still held, not
                    // on its type.
                    case TreeNodeOperate.Cut:
                        if (OriginalNode != null)
                        {
                            BtnPaste.Enabled = btnItmPaste.Enabled = true;
                        }
                        else
                        {
                            BtnPaste.Enabled = btnItmPaste.Enabled = false;
                        }
                        btnItmPasteShortcut.Visible = false;
                        break;
                    case TreeNodeOperate.NON:
                        BtnPaste.Enabled = btnItmPaste.Enabled = false;
                        btnItmPasteShortcut.Visible = false;
                        break;
                    default:
                        BtnPaste.Enabled = btnItmPaste.Enabled = false;
                        btnItmPasteShortcut.Visible = false;
                        break;
                }
                // At the root, delete, rename, open and properties stay off, while new folder and
                // new item are allowed.
                this.buttonItem6.Enabled = true;
                this.btnItmDelete.Enabled = false;
                btRename.Enabled = btnReName.Enabled = false;
                this.btItemPro.Enabled = false;
                this.btOpen.Enabled = btnOpen.Enabled = false;
                this.BtNewFolder.Enabled = btnNewFolder.Enabled = true;
                this.BtnNewItem.Enabled = this.btNewItem.Enabled = true;
            }
            //已選的節點是二層
            else if (SelectLevel == 1)
            {
                // Nested categories also allow cut, copy, delete and rename. Open and properties
                // stay off, since only level 2 enables them.
                btnItmPasteShortcut.Visible = false;
                BtnCut.Enabled = btnItmCut.Enabled = true;
                BtnCopy.Enabled = btnItmCopy.Enabled = true;
                switch (NodeOperate)
                {
                    case TreeNodeOperate.Paste:
                        if (OriginalNode != null)
                        {
                            PRTreenode CompareNode = (PRTreenode)(OriginalNode);
                            if (CompareNode.NodeType == PRNodeType.Item)
                            {
                                BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                this.btnItmPasteShortcut.Enabled = this.btnItmPasteShortcut.Visible = false;
                            }
                            else if (CompareNode.NodeType == PRNodeType.Category)
                            {
                                BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                btnItmPasteShortcut.Visible = false;
                            }
                        }
                        else
                        {
                            BtnPaste.Enabled = btnItmPaste.Enabled = false;
                            btnItmPasteShortcut.Visible = false;
                        }
                        break;
                    case TreeNodeOperate.Cut:
                        if (OriginalNode != null)
                        {
                            BtnPaste.Enabled = btnItmPaste.Enabled = true;
                        }
                        else
                        {
                            BtnPaste.Enabled = btnItmPaste.Enabled = false;
                        }
                        btnItmPasteShortcut.Visible = false;
                        break;
                    case TreeNodeOperate.NON:
                        BtnPaste.Enabled = btnItmPaste.Enabled = false;
                        btnItmPasteShortcut.Visible = false;
                        break;
                    default:
                        BtnPaste.Enabled = btnItmPaste.Enabled = false;
                        btnItmPasteShortcut.Visible = false;
                        break;
                }
                this.buttonItem6.Enabled = true;
                btnItmDelete.Enabled = true;
                btRename.Enabled = btnReName.Enabled = true;
                this.btItemPro.Enabled = false;
                btOpen.Enabled = btnOpen.Enabled = false;
                this.BtNewFolder.Enabled = btnNewFolder.Enabled = true;
                this.BtnNewItem.Enabled = this.btNewItem.Enabled = true;
            }
            //已選的節點是三層
            else if (SelectLevel == 2)
            {
                // An item can be cut, copied, deleted, renamed, opened or inspected, but nothing
                // can be pasted or created under it.
                btnItmPasteShortcut.Visible = false;
                BtnCut.Enabled = btnItmCut.Enabled = true;
                BtnPaste.Enabled = btnItmPaste.Enabled = false;
                BtnCopy.Enabled = btnItmCopy.Enabled = true;
                this.buttonItem6.Enabled = false;
                this.BtNewFolder.Enabled = btnNewFolder.Enabled = false;
                this.BtnNewItem.Enabled = this.btNewItem.Enabled = false;
                btnItmDelete.Enabled = true;
                btRename.Enabled = btnReName.Enabled = true;
                this.btItemPro.Enabled = true;
                btOpen.Enabled = btnOpen.Enabled = true;
            }
            else if (SelectLevel == 3)
            {
                // SelectTypeAndMenu never chooses level 3. It turns off every node action except
                // creating a folder or an item and buttonItem6.
                btnItmPasteShortcut.Visible = false;
                BtnCut.Enabled = btnItmCut.Enabled = false;
                BtnPaste.Enabled = btnItmPaste.Enabled = false;
                BtnCopy.Enabled = btnItmCopy.Enabled = false;
                this.buttonItem6.Enabled = true;
                this.BtNewFolder.Enabled = btnNewFolder.Enabled = true;
                this.BtnNewItem.Enabled = this.btNewItem.Enabled = true;
                btnItmDelete.Enabled = false;
                btRename.Enabled = btnReName.Enabled = false;
                this.btItemPro.Enabled = false;
                btOpen.Enabled = btnOpen.Enabled = false;
            }
            else if (SelectLevel == 4)
            {
                // Level 4, used when there is no node, turns every action off.
                BtnCut.Enabled = btnItmCut.Enabled = false;
                BtnPaste.Enabled = btnItmPaste.Enabled = false;
                btnItmPasteShortcut.Visible = false;
                BtnCopy.Enabled = btnItmCopy.Enabled = false;
                this.buttonItem6.Enabled = false;
                this.BtNewFolder.Enabled = btnNewFolder.Enabled = false;
                this.BtnNewItem.Enabled = this.btNewItem.Enabled = false;
                btnItmDelete.Enabled = false;
                btRename.Enabled = btnReName.Enabled = false;
                this.btItemPro.Enabled = false;
                btOpen.Enabled = btnOpen.Enabled = false;
            }
        }

        /// <summary>
        /// Chooses the toolbar level for a node. Items give 2, a category at Level 0 gives 0, any
        /// deeper category gives 1, and null gives 4. For example, a category two steps below the
        /// root has Level 2 and maps to toolbar level 1. A non-null node of any other NodeType
        /// leaves the toolbar unchanged.
        /// </summary>
        private void SelectTypeAndMenu(PRTreenode PRNode)
        {
            if (PRNode != null)
            {
                switch (PRNode.NodeType)
                {
                    case PRNodeType.Item:
                        MenuToolbarControl(2);
                        break;
                    case PRNodeType.Category:
                        if (PRNode.Level == 0)
                        {
                            MenuToolbarControl(0);
                        }
                        else
                        {
                            MenuToolbarControl(1);
                        }
                        break;
                }
            }
            else
            {
                MenuToolbarControl(4);
            }
        }

        #region ** call service **
        /// <summary>
        /// Forwards the File click to the service as an ActionStruct carrying only the text "File"
        /// and State.None. No parameter is passed and the result is not read. The Edit, View and
        /// Help handlers below follow the same pattern.
        /// </summary>
        private void btFile_Click(object sender, EventArgs e)
        {
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.CONTENT_LIBRARY;
            Acs.Message = "File";
            Acs.ActionState = State.None;
            Acs.ParameterData = null;
            Acs.Result = null;
            Prs = new PRService();
            Prs.ParseService(ref Acs);
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.CONTENT_LIBRARY;
            // The message text is the only thing that tells this call apart from the File, View
            // and Help calls.
            Acs.Message = "Edit";
            Acs.ActionState = State.None;
            Acs.ParameterData = null;
            Acs.Result = null;
            Prs = new PRService();
            Prs.ParseService(ref Acs);
        }

        private void btView_Click(object sender, EventArgs e)
        {
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.CONTENT_LIBRARY;
            Acs.Message = "View";
            Acs.ActionState = State.None;
            Acs.ParameterData = null;
            Acs.Result = null;
            Prs = new PRService();
            Prs.ParseService(ref Acs);
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.CONTENT_LIBRARY;
            Acs.Message = "Help";
            Acs.ActionState = State.None;
            Acs.ParameterData = null;
            Acs.Result = null;
            Prs = new PRService();
            Prs.ParseService(ref Acs);
        }
        #endregion

        #region Remove Recursive Node
        /// <summary>
        /// Asks for confirmation, then asks the service to delete a category or an item. On
        /// State.Response it removes the node from the tree and the focused item from the list.
        /// Returns true only when that removal happened. A No answer, a null node or a reply in any
        /// other state returns false and leaves the tree and list as they were.
        /// </summary>
        private bool DeleteNodeItem(TreeNode DelNode)
        {
            bool IsDeleteNode = false;
            PRTreenode PRDelNode = (PRTreenode)DelNode;
            // Reference lookups for the node being deleted start from the first root node of the
            // tree.
            TreeNode RTreeNode = LibraryTreeView.Nodes[0];
            ShareDataOperatorParam shareData = new ShareDataOperatorParam();
            if (PRDelNode != null)
            {
                switch (PRDelNode.NodeType)
                {
                    case PRNodeType.Category:
                        System.Windows.Forms.DialogResult result;
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        result = PRMessageBox.Show(Strings.MsgBoxStr._CL_DeleteFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            CategoryInfo DelCateInfo = PRDelNode.Tag as CategoryInfo;
                            shareData.OperateMode = ShareDataOperatorMode.DeleteCategory;
                            shareData.CurrentCategory = DelCateInfo;
                            shareData.CurrentNode = PRDelNode;
                            List<CategoryInfo> DeleteCategoryList = new List<CategoryInfo>();
                            List<ItemDataInfo> DeleteItemList = new List<ItemDataInfo>();
                            List<TreeNode> RefNodes = ContentLibraryUtility.GetRefNodes(RTreeNode, DelNode);
                            // GetRefNodes decides how deep the delete goes. A null list, or a
                            // count of 0 or 1, sets IsDeletePermanently to true. A count of 2 or
                            // more, for example 3, sets it to false.
                            if (RefNodes != null && RefNodes.Count > 1)
                            {
                                shareData.IsDeletePermanently = false;
                            }
                            else
                            {
                                shareData.IsDeletePermanently = true;
                            }
                            // GetNonRefNodeList fills both lists, passed by ref, from DelNode and
                            // the root node. The service receives the lists exactly as filled.
                            ContentLibraryUtility.GetNonRefNodeList(ref DelNode, ref DeleteCategoryList, ref DeleteItemList, RTreeNode);
                            shareData.DeleteItemList = DeleteItemList;
                            shareData.DeleteCategoryList = DeleteCategoryList;
                            Acs = new ActionStruct();
                            Acs.ActionID = ActionID.CONTENT_LIBRARY;
                            Acs.Message = "";
                            Acs.ActionState = State.Request;
                            Acs.ParameterData = shareData;
                            Prs = new PRService();
                            Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Response)
                            {
                                DelNode.Remove();
                                // The list item removed is whichever one has focus, not one looked
                                // up from DelNode.
                                ListViewItem ListItem = CL_ListView.FocusedItem;
                                if (ListItem != null)
                                    CL_ListView.Items.Remove(ListItem);
                                IsDeleteNode = true;
                            }

                        }
                        else
                        {
                            //do noting...
                        }
                        break;
                    // Item deletion follows the same confirm-and-request path. It sends only the
                    // item's own ItemDataInfo, without category or item lists.
                    case PRNodeType.Item:
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DialogResult RefResult = PRMessageBox.Show(Strings.MsgBoxStr._CL_DeleteItem, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (RefResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            ItemDataInfo DelItemInfo = DelNode.Tag as ItemDataInfo;
                            shareData.OperateMode = ShareDataOperatorMode.DeleteItem;
                            shareData.CurrentItemDataInfo = DelItemInfo;
                            shareData.CurrentNode = PRDelNode;
                            List<TreeNode> RefNodes = ContentLibraryUtility.GetRefNodes(RTreeNode, DelNode);
                            if (RefNodes != null && RefNodes.Count > 1)
                            {
                                shareData.IsDeletePermanently = false;
                            }
                            else
                            {
                                shareData.IsDeletePermanently = true;
                            }
                            Acs = new ActionStruct();
                            Acs.ActionID = ActionID.CONTENT_LIBRARY;
                            Acs.Message = "";
                            Acs.ActionState = State.Request;
                            Acs.ParameterData = shareData;
                            Prs = new PRService();
                            Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Response)
                            {
                                DelNode.Remove();
                                ListViewItem ListItem = CL_ListView.FocusedItem;
                                if (ListItem != null)
                                    CL_ListView.Items.Remove(ListItem);
                                // Once the item is gone, the preview is reset to
                                // ShowPreVariety.Start with no data.
                                ShowPreView(ShowPreVariety.Start, null);
                                IsDeleteNode = true;
                            }
                        }
                        else
                        {
                            //do noting...
                        }
                        break;
                }
            }
            return IsDeleteNode;
        }

        /// <summary>
        /// Deletes from whichever control has focus: either the tree's selected node or the node
        /// stored in the focused list item's Tag. If neither control is focused, nothing happens.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (LibraryTreeView.Focused)
            {
                TreeNode DelNode = LibraryTreeView.SelectedNode;
                if (DelNode != null)
                {
                    // IsChildNode is evaluated for DelNode and OriginalNode before the delete,
                    // while DelNode is still in the tree. When it returns true, OriginalNode is
                    // cleared so paste is not offered for a removed node. The toolbar is then
                    // recomputed for whatever node the tree now has selected.
                    bool ClearsSource = ContentLibraryUtility.IsChildNode(DelNode, OriginalNode);
                    if (DeleteNodeItem(DelNode))
                    {
                        if (ClearsSource)
                        {
                            OriginalNode = null;
                            SelectTypeAndMenu((PRTreenode)this.LibraryTreeView.SelectedNode);
                        }
                    }
                }
            }
            else if (CL_ListView.Focused)
            {
                ListViewItem ListItem = CL_ListView.FocusedItem;
                if (ListItem == null)
                    return;
                // A list item whose Tag is not a TreeNode is ignored.
                TreeNode DelNode = ListItem.Tag as TreeNode;
                if (DelNode != null)
                {
                    bool ClearsSource = ContentLibraryUtility.IsChildNode(DelNode, OriginalNode);
                    if (DeleteNodeItem(DelNode))
                    {
                        if (ClearsSource)
                        {
                            OriginalNode = null;
                        }
                        // Items.Count is never negative, so this branch runs after every
                        // successful delete from the list and puts the toolbar in the no-selection
                        // state, level 4.
                        if (CL_ListView.Items.Count >= 0)
                        {
                            SelectTypeAndMenu(null);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens ContentSearchForm modally with the tree's root node, the shared list view and
        /// LibPROfficeC. When the form reports a successful edit, the tree is loaded again.
        /// </summary>
        private void BtnConSearch_Click(object sender, EventArgs e)
        {
            ContentSearchForm cSearchForm = new ContentSearchForm();
            // Search opens only when the tree has at least one node, since it starts from the root node.
            if (this.LibraryTreeView != null && this.LibraryTreeView.Nodes.Count > 0)
            {

                cSearchForm.RootNode = this.LibraryTreeView.Nodes[0];
                cSearchForm.LibPROfficeC = this.LibPROfficeC;
                cSearchForm.CL_ListView = this.CL_ListView;
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                cSearchForm.ShowDialog();
                if (cSearchForm.IsEditSucceed)
                {
                    LoadTreeView();//重新整理ContentLibrary資料(再檢視階層)
                }
            }
        }

    }

}
