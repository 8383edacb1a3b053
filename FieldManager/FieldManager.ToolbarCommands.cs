/*
 * Handles the field manager's list-column sorting and its toolbar commands: open, new folder, new
 * item, delete, cut and copy. Each command acts on the tree view or the list view, whichever has
 * focus, and list rows are tied to their tree nodes through the row's Tag. Folder creation and
 * deletion go through an ActionStruct request that a new PRService parses by reference, and the
 * tree, list and preview change only when the request comes back as Succeed. Cut and copy record
 * the marked node in OriginalNode and the pending operation in NodeOperate and only adjust icons,
 * while delete drops that mark when the marked node is removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataControlUtility;
using DataControlUtility.Controls;
using DataStruct;
using FieldManager;
using PRApplicationlib;

namespace FieldManager
{
    public partial class FieldManager : Form
    {
        #region Event

        /// <summary>
        /// Each header click flips the shared IsAscending flag and installs a fresh comparer for
        /// the clicked column. Clicking the same column twice therefore sorts it one way and then
        /// the other. Clicking a different column also flips the flag instead of starting over in
        /// one fixed direction.
        /// </summary>
        private void FM_ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.IsAscending = !this.IsAscending;
            this.FM_ListView.ListViewItemSorter = new ListViewItemComparer(e.Column, this.IsAscending);
            this.FM_ListView.Sort();
        }

        #endregion Event

        #region Toolbar Menu

        /// <summary>
        /// Opens the field editor for the focused item, either the selected tree node or the
        /// focused list row. Category nodes are ignored. After an OK result the editor's ResultNode
        /// is shown in the preview.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (FieldTreeView.Focused == true)
            {
                TreeNode selectednode = FieldTreeView.SelectedNode;
                PRTreenode tmpnode = (PRTreenode)selectednode;
                // The tag is read before the null check below, so the null check only guards the
                // switch and not this cast.
                ItemDataInfo CurrentSelectedItemData = tmpnode.Tag as ItemDataInfo;
                if (tmpnode != null)
                {
                    switch (tmpnode.NodeType)
                    {
                        case PRNodeType.Category:
                            break;

                        case PRNodeType.Item:
                            FieldEditor Fieldedofrm = new FieldEditor();
                            // Edits made in the editor reach this form's subscribers through
                            // FieldEditfrm_FieldEditedEvent.
                            Fieldedofrm.FieldEditedEvent += new FieldEditor.FieldEditValue(FieldEditfrm_FieldEditedEvent);
                            // The tree path takes the old name from the node text, while the list
                            // path below takes it from the item's DataName.
                            Fieldedofrm.OldFieldName = tmpnode.Text;
                            Fieldedofrm.IsNewField = false;
                            Fieldedofrm.CL_ListView = this.FM_ListView;
                            Fieldedofrm.FMPROfficeC = this.FieldOfficeC;
                            Fieldedofrm.FM_EditingNode = tmpnode;
                            Fieldedofrm.InItemData = CurrentSelectedItemData;
                            Fieldedofrm.RootNode = FieldTreeView.TopNode;
                            // Brings this form to the foreground so the modal editor opens over
                            // it.
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            Fieldedofrm.ShowDialog();
                            if (Fieldedofrm.DialogResult == DialogResult.OK)
                            {
                                // The editor may hand back a different node than the one it was
                                // given, so the preview follows ResultNode rather than the
                                // original node.
                                tmpnode = Fieldedofrm.ResultNode;
                                if (tmpnode != null)
                                {
                                    ItemDataInfo tmpitemdatainfo = tmpnode.Tag as ItemDataInfo;
                                    FieldTreeView.Select();
                                    FieldTreeView.Refresh();
                                    this.ShowPreView(DataStruct.ShowPreVariety.PRE_IntervalObjFileOrItem, tmpitemdatainfo.DataPath);
                                }
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
            else if (FM_ListView.Focused == true)
            {
                ListViewItem FocusedListViewItem = FM_ListView.FocusedItem;
                if (FocusedListViewItem == null) return;
                // List rows carry their tree node in Tag, and that node's own Tag carries the item
                // data, so both lookups must succeed before the editor can open.
                PRTreenode CurrentFMListViewSelectedNode = FocusedListViewItem.Tag as PRTreenode;
                if (CurrentFMListViewSelectedNode == null) return;
                ItemDataInfo CurrentFMListViewSelectedItemData = CurrentFMListViewSelectedNode.Tag as ItemDataInfo;
                if (CurrentFMListViewSelectedItemData != null)
                {
                    if (CurrentFMListViewSelectedNode != null)
                    {
                        switch (CurrentFMListViewSelectedNode.NodeType)
                        {
                            case PRNodeType.Category:
                                break;

                            case PRNodeType.Item:
                                FieldEditor Fieldedofrm = new FieldEditor();
                                Fieldedofrm.FieldEditedEvent += new FieldEditor.FieldEditValue(FieldEditfrm_FieldEditedEvent);
                                Fieldedofrm.OldFieldName = CurrentFMListViewSelectedItemData.DataName;
                                Fieldedofrm.IsNewField = false;
                                Fieldedofrm.CL_ListView = this.FM_ListView;
                                Fieldedofrm.FMPROfficeC = this.FieldOfficeC;
                                Fieldedofrm.FM_EditingNode = CurrentFMListViewSelectedNode;
                                Fieldedofrm.InItemData = CurrentFMListViewSelectedItemData;
                                Fieldedofrm.RootNode = FieldTreeView.TopNode;
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                Fieldedofrm.ShowDialog();
                                if (Fieldedofrm.DialogResult == DialogResult.OK)
                                {
                                    CurrentFMListViewSelectedNode = Fieldedofrm.ResultNode;
                                    if (CurrentFMListViewSelectedNode != null)
                                    {
                                        ItemDataInfo tmpitemdatainfo = CurrentFMListViewSelectedNode.Tag as ItemDataInfo;
                                        // A result node whose tag is not item data ends the
                                        // handler without refreshing the views.
                                        if (tmpitemdatainfo == null) return;
                                        FM_ListView.Refresh();
                                        FieldTreeView.Refresh();
                                        this.ShowPreView(DataStruct.ShowPreVariety.PRE_IntervalObjFileOrItem, tmpitemdatainfo.DataPath);
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Relays the editor's edit notification to fieldManageChange unchanged. When nothing is
        /// subscribed, the null-conditional call does nothing.
        /// </summary>
        public void FieldEditfrm_FieldEditedEvent(EditFieldValueArgs e)
        {
            this.fieldManageChange?.Invoke(e);
        }

        /// <summary>
        /// Add a new category
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            // New folders are only added directly under the root (level 0). Selecting any deeper
            // node shows the warning at the end instead.
            if (FieldTreeView.SelectedNode.Level == 0)
            {
                //catch quantity limit
                if (FieldTreeView.Nodes[0].Nodes.Count < Strings.ConstVariablesStr.FolderLimit)
                {
                    // Builds a CreateField request that carries the new CategoryInfo and the
                    // parent node. The service returns the created tree node in Acs.Result.
                    ShareDataOperatorParam tmpOptParam = new ShareDataOperatorParam();
                    tmpOptParam.OperateMode = ShareDataOperatorMode.CreateField;
                    TreeNode currentnode = this.FieldTreeView.SelectedNode;
                    PRTreenode prPRTreenode = (PRTreenode)currentnode;
                    CategoryInfo categoryinfo = new CategoryInfo();
                    // Both timestamps are set from one formatted local-time string, so a new
                    // folder starts with equal created and modified times.
                    categoryinfo.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    categoryinfo.LastModifyTime = categoryinfo.CreatedTime;
                    // The name is built by ContentLibraryUtility.MakeName, which is passed the
                    // selected node by ref.
                    categoryinfo.CategoryName = ContentLibraryUtility.MakeName(1, Strings.MsgBoxStr._CL_NewFolderTxt, PRNodeType.Category, ref currentnode); ;
                    tmpOptParam.CurrentCategory = categoryinfo;
                    tmpOptParam.ParentTreeNode = prPRTreenode;
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.ShareData_Operator;
                    Acs.Message = "";
                    Acs.ActionState = State.Request;
                    Acs.ParameterData = tmpOptParam;
                    this.Prs = new PRService();
                    this.Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.Succeed)
                    {
                        if (Acs.Result != null)
                        {
                            // The returned node is added only if its Tag really holds
                            // CategoryInfo, and it is forced to the Category type before
                            // insertion.
                            PRTreenode treenodenew = Acs.Result as PRTreenode;
                            CategoryInfo tmpcateinfo = treenodenew.Tag as CategoryInfo;
                            if (tmpcateinfo != null)
                            {
                                treenodenew.NodeType = PRNodeType.Category;
                                this.FieldTreeView.SelectedNode.Nodes.Add(treenodenew);
                                this.FieldTreeView.SelectedNode.Expand();
                                // Assigning the node that is already selected would not count as a
                                // selection change. Clearing the selection first makes the tree
                                // see currentnode as newly selected again before the list view is
                                // searched for the new folder's row.
                                this.FieldTreeView.SelectedNode = null;
                                this.FieldTreeView.SelectedNode = currentnode;
                                ListViewItem tmpnode = FM_ListView.FindItemWithTreeNode(treenodenew);
                                if (tmpnode != null)
                                {
                                    // If the row is already selected, toggling it off and on makes
                                    // the list register a fresh selection of the new folder.
                                    if (tmpnode.Selected == false)
                                    {
                                        tmpnode.Selected = true;
                                    }
                                    else
                                    {
                                        tmpnode.Selected = false;
                                        tmpnode.Selected = true;
                                    }
                                }
                                this.FM_ListView.Focus();
                                // Label editing is switched on and the new row is put into edit
                                // mode, so the user can rename the folder right away.
                                this.FM_ListView.LabelEdit = true;
                                if (tmpnode != null) tmpnode.BeginEdit();
                            }
                        }
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._FM_Error_FolderLimit, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_AddCategoryToItemNode, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Create a new dynamic data item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewItem_Click(object sender, EventArgs e)
        {
            // New items are only created under a level-1 node, a folder directly below the root.
            // Any other level shows the warning at the end.
            if (FieldTreeView.SelectedNode.Level == 1)
            {
                TreeNode treenode = FieldTreeView.SelectedNode;
                PRTreenode prtreenode = (PRTreenode)treenode;

                FieldEditor Fieldedofrm = new FieldEditor();
                Fieldedofrm.IsNewField = true;
                Fieldedofrm.RootNode = FieldTreeView.TopNode;
                Fieldedofrm.FM_EditingNode = (PRTreenode)FieldTreeView.SelectedNode;
                Fieldedofrm.CL_ListView = this.FM_ListView;
                Fieldedofrm.FMPROfficeC = this.FieldOfficeC;
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                // The editor itself creates the item. This form only passes it the context plus
                // the user, organization and product values.
                Fieldedofrm.ShowDialogWith(this.Username, this.Organization, this.ProductID);
                // The preview is refreshed only when the list view has focus after the dialog
                // closes. With the tree focused, nothing further happens here.
                if (FieldTreeView.Focused == true)
                {
                }
                else if (FM_ListView.Focused == true)
                {
                    try
                    {
                        // When the editor leaves InItemData null, the NullReferenceException is
                        // caught and the preview stays unchanged.
                        ItemDataInfo itemdateinfo = Fieldedofrm.InItemData;
                        this.ShowPreView(DataStruct.ShowPreVariety.PRE_IntervalObjFileOrItem, itemdateinfo.DataPath);
                    }
                    catch (NullReferenceException nre)
                    {
                        nre.ToString();
                    }
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_AddItemToItemNode, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Asks the user to confirm and then deletes a folder or item through the service. On
        /// success it removes the node from the tree and its row from the list, raises the matching
        /// delete event, and returns true. Cancel, a failed request or another node type returns
        /// false.
        /// </summary>
        private bool DeleteNodeItem(TreeNode DelNode)
        {
            bool bret = false;
            // The direct cast throws for a node that is not a PRTreenode, so the null check below
            // only covers a null DelNode.
            PRTreenode prDelNode = (PRTreenode)DelNode;
            TreeNode rootNode = FieldTreeView.Nodes[0];
            ShareDataOperatorParam delOplProperty = new ShareDataOperatorParam();
            if (prDelNode != null)
            {
                // The selected button decides what happens next. Yes sends true in the delete
                // event and any other non-Cancel answer sends false. For example, an empty folder
                // gets an OK/Cancel box, so OK leads to a delete event with false.
                DialogResult selectResult = System.Windows.Forms.DialogResult.None;
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                if (prDelNode.NodeType == PRNodeType.Category && DelNode.Nodes.Count == 0)
                {
                    selectResult = PRMessageBox.Show(Strings.MsgBoxStr._CL_DeleteFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                }
                // A folder that still has children, and any item, gets a Yes/No/Cancel question
                // instead. Here No still deletes, only with false in the event.
                if (prDelNode.NodeType == PRNodeType.Category && DelNode.Nodes.Count > 0)
                {
                    selectResult = PRMessageBox.Show(Strings.MsgBoxStr._DD_Question_DeleteAllDynamicDataInContainer, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else if (prDelNode.NodeType == PRNodeType.Item)
                {
                    selectResult = PRMessageBox.Show(Strings.MsgBoxStr._DD_Question_DeleteAllDynamicDataInContainer, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                if (selectResult != DialogResult.Cancel)
                {
                    switch (prDelNode.NodeType)
                    {
                        case PRNodeType.Category:
                            CategoryInfo cateinfo = DelNode.Tag as CategoryInfo;
                            delOplProperty.OperateMode = ShareDataOperatorMode.RemoveFolder;
                            delOplProperty.CurrentCategory = cateinfo;
                            delOplProperty.CurrentNode = prDelNode;
                            List<CategoryInfo> categoryinfoclist = new List<CategoryInfo>();
                            List<ItemDataInfo> categoryinfocitemlist = new List<ItemDataInfo>();
                            // When GetRefNodes finds more than one node under the root referring
                            // to DelNode, the delete is marked not permanent. A null or
                            // single-entry list makes it permanent. For example, two referring
                            // nodes give IsDeletePermanently = false.
                            List<TreeNode> tmpFieldNodeRefList = ContentLibraryUtility.GetRefNodes(rootNode, DelNode);
                            if (tmpFieldNodeRefList != null && tmpFieldNodeRefList.Count > 1)
                            {
                                delOplProperty.IsDeletePermanently = false;
                            }
                            else
                            {
                                delOplProperty.IsDeletePermanently = true;
                            }
                            // Collects the folder's categories and items through ref lists. Those
                            // lists become the request's delete lists.
                            ContentLibraryUtility.GetNonRefNodeList(ref DelNode, ref categoryinfoclist, ref categoryinfocitemlist, rootNode);
                            delOplProperty.DeleteItemList = categoryinfocitemlist;
                            delOplProperty.DeleteCategoryList = categoryinfoclist;

                            Acs = new ActionStruct();
                            Acs.ActionID = ActionID.ShareData_Operator;
                            Acs.Message = "";
                            Acs.ActionState = State.Request;
                            Acs.ParameterData = delOplProperty;
                            this.Prs = new PRService();
                            this.Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Succeed)
                            {
                                // The folder node is removed from the tree before the event is
                                // raised, so DelNode is already detached when its handlers get it.
                                // (Node.Remove: Mono's Nodes.Remove takes out only a node of that very collection.)
                                DelNode.Remove();
                                // After a folder delete the list view's focused row is removed,
                                // whichever view started the delete.
                                ListViewItem FocusedListViewItem1 = FM_ListView.FocusedItem;
                                if (FocusedListViewItem1 != null) FM_ListView.Items.Remove(FocusedListViewItem1);
                                // The event receives DelNode after it has been detached, together
                                // with true for a Yes answer.
                                if (selectResult == DialogResult.Yes)
                                {
                                    FM_OperateEventArgs e = new FM_OperateEventArgs(PRNodeType.Category, null, null, DelNode, true);
                                    deleteFolderOperator?.Invoke(e);
                                }
                                else
                                {
                                    FM_OperateEventArgs e = new FM_OperateEventArgs(PRNodeType.Category, null, null, DelNode, false);
                                    deleteFolderOperator?.Invoke(e);
                                }
                                bret = true;
                            }
                            break;

                        case PRNodeType.Item:
                            ItemDataInfo dataInfo = DelNode.Tag as ItemDataInfo;
                            // Items use the same reference count rule as folders: more than one
                            // referring node means a non-permanent delete.
                            List<TreeNode> tmpFieldFieldNodeRefList = ContentLibraryUtility.GetRefNodes(rootNode, DelNode);
                            if (tmpFieldFieldNodeRefList != null && tmpFieldFieldNodeRefList.Count > 1)
                            {
                                delOplProperty.IsDeletePermanently = false;
                            }
                            else
                            {
                                delOplProperty.IsDeletePermanently = true;
                            }
                            delOplProperty.OperateMode = ShareDataOperatorMode.DeleteItem;
                            delOplProperty.CurrentItemDataInfo = dataInfo;
                            delOplProperty.CurrentNode = prDelNode;
                            Acs = new ActionStruct();
                            Acs.ActionID = ActionID.ShareData_Operator;
                            Acs.Message = "";
                            Acs.ActionState = State.Request;
                            Acs.ParameterData = delOplProperty;
                            this.Prs = new PRService();
                            this.Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Succeed)
                            {
                                // The item event is raised before the node is removed, because
                                // DelNode.Parent is read for the event and becomes null once the
                                // node is taken out of its collection.
                                if (selectResult == DialogResult.Yes)
                                {
                                    FM_OperateEventArgs e = new FM_OperateEventArgs(PRNodeType.Item, dataInfo, null, DelNode.Parent, true);
                                    deleteFieldOperator?.Invoke(e);
                                }
                                else
                                {
                                    FM_OperateEventArgs e = new FM_OperateEventArgs(PRNodeType.Item, dataInfo, null, DelNode.Parent, false);
                                    deleteFieldOperator?.Invoke(e);
                                }
                                if (DelNode.Parent != null)
                                {
                                    DelNode.Parent.Nodes.Remove(DelNode);
                                }
                                else
                                {
                                    FieldTreeView.Nodes.Remove(DelNode);
                                }
                                // The row lookup runs after the tree removal and still works,
                                // because it matches the node object itself.
                                ListViewItem DeletedListViewItem = FM_ListView.FindItemWithTreeNode(DelNode);
                                if (DeletedListViewItem != null) FM_ListView.Items.Remove(DeletedListViewItem);
                                //preview
                                this.ShowPreView(ShowPreVariety.PRE_IntervalObjFileOrItem, null);
                                bret = true;
                            }
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    //nothing to do
                }
            }
            return bret;
        }

        /// <summary>
        /// Remove selected folder or dynamic data item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes the focused tree node or the node behind the focused list row. In both cases
            // it drops the cut/copy mark when the removed node held it.
            if (FieldTreeView.Focused == true)
            {
                TreeNode delNode = FieldTreeView.SelectedNode;
                if (delNode != null)
                {
                    // Checked before DeleteNodeItem runs, while delNode and OriginalNode are still
                    // attached to the tree.
                    bool ClearsSource = ContentLibraryUtility.IsChildNode(delNode, this.OriginalNode);
                    if (this.DeleteNodeItem(delNode))
                    {
                        // If the deleted node was or held the node marked for cut or copy, the
                        // mark is dropped so that OriginalNode never refers to a removed node.
                        if (ClearsSource)
                        {
                            this.OriginalNode = null;
                            // Recomputes the menu state for whatever node the tree selects after
                            // the removal.
                            this.SelectTypeAndMenu((PRTreenode)FieldTreeView.SelectedNode);
                        }
                    }
                }
            }
            else if (FM_ListView.Focused == true)
            {
                ListViewItem FocusedListViewItem = FM_ListView.FocusedItem;
                if (FocusedListViewItem == null) return;
                TreeNode delNode = FocusedListViewItem.Tag as TreeNode;
                if (delNode != null)
                {
                    bool ClearsSource = ContentLibraryUtility.IsChildNode(delNode, this.OriginalNode);
                    if (this.DeleteNodeItem(delNode))
                    {
                        if (ClearsSource)
                        {
                            this.OriginalNode = null;
                        }
                        // The toolbar state depends on the selected tree node. Level 0 gives 3,
                        // level 1 gives 4 and an item node gives 5, and a later matching check
                        // overrides an earlier one. Whenever rows remain, state 4 is used instead.
                        if (FM_ListView.Items.Count == 0)
                        {
                            PRTreenode oPRTreenode = FieldTreeView.SelectedNode as PRTreenode;
                            if (oPRTreenode != null && oPRTreenode.Level == 0)
                            {
                                this.MenuToolbarControl(3);
                            }
                            if (oPRTreenode != null && oPRTreenode.Level == 1)
                            {
                                this.MenuToolbarControl(4);
                            }
                            if (oPRTreenode != null && oPRTreenode.NodeType == DataStruct.PRNodeType.Item)
                            {
                                this.MenuToolbarControl(5);
                            }
                        }
                        if (FM_ListView.Items.Count > 0)
                        {
                            this.MenuToolbarControl(4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cut selected folder or dynamic data item to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCut_Click(object sender, EventArgs e)
        {
            // Marks the focused node for cut. First the previous mark gets its normal icon back: 0
            // for a folder, 1 for an item.
            if (FieldTreeView.Focused == true)
            {
                TreeNode selectedNode = FieldTreeView.SelectedNode;
                if (selectedNode != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode OriPRTreeNode = OriginalNode as PRTreenode;
                        // This as-cast assumes OriginalNode is always a PRTreenode. Any other node
                        // type would make the property access throw.
                        if (OriPRTreeNode.NodeType == PRNodeType.Category)
                        {
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;
                        }
                        else if (OriPRTreeNode.NodeType == PRNodeType.Item)
                        {
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;
                        }
                    }
                    // Only the most recent cut or copy is remembered, because OriginalNode is
                    // overwritten here.
                    OriginalNode = selectedNode;
                    this.NodeOperate = TreeNodeOperate.Cut;
                    PRTreenode CutPRTreeNode = selectedNode as PRTreenode;
                    // Only items get the cut icon (index 4), and folders keep their icon. The tree
                    // is refreshed so the change shows at once.
                    if (CutPRTreeNode.NodeType == PRNodeType.Category)
                    {
                    }
                    else if (CutPRTreeNode.NodeType == PRNodeType.Item)
                    {
                        selectedNode.ImageIndex = 4;
                        selectedNode.SelectedImageIndex = 4;
                        FieldTreeView.Refresh();
                    }
                }
            }
            else if (FM_ListView.Focused == true)
            {
                ListViewItem FocusedListViewItem = FM_ListView.FocusedItem;
                if (FocusedListViewItem == null) return;
                PRTreenode prClSelTreeNode = FocusedListViewItem.Tag as PRTreenode;
                if (prClSelTreeNode != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode OriPRTreeNode = OriginalNode as PRTreenode;
                        if (OriPRTreeNode.NodeType == PRNodeType.Category)
                        {
                            // Restoring the old mark from the list also resets its list row, if
                            // that row is currently shown, so both views agree.
                            ListViewItem oriLvi = FM_ListView.FindItemWithTreeNode(OriginalNode);
                            if (oriLvi != null)
                            {
                                oriLvi.ImageIndex = 0;
                            }
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;
                        }
                        else if (OriPRTreeNode.NodeType == PRNodeType.Item)
                        {
                            ListViewItem oriLvi = FM_ListView.FindItemWithTreeNode(OriginalNode);
                            if (oriLvi != null)
                            {
                                oriLvi.ImageIndex = 1;
                            }
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;
                        }
                    }
                    OriginalNode = prClSelTreeNode;
                    this.NodeOperate = TreeNodeOperate.Cut;
                    PRTreenode CutPRTreeNode = prClSelTreeNode;
                    if (CutPRTreeNode.NodeType == PRNodeType.Category)
                    {
                    }
                    else if (CutPRTreeNode.NodeType == PRNodeType.Item)
                    {
                        prClSelTreeNode.ImageIndex = 4;
                        prClSelTreeNode.SelectedImageIndex = 4;

                        // In the list the cut icon is applied to both the row image and its state
                        // image.
                        FocusedListViewItem.ImageIndex = 4;
                        FocusedListViewItem.StateImageIndex = 4;
                        FieldTreeView.Refresh();
                        FM_ListView.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Copy selected folder or dynamic data item to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Copy records the node the same way cut does and restores the previous mark's icon,
            // but it gives the new node no marker icon.
            if (FieldTreeView.Focused == true)
            {
                TreeNode selectedNode = FieldTreeView.SelectedNode;
                if (selectedNode != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode OriPRTreeNode = OriginalNode as PRTreenode;
                        if (OriPRTreeNode.NodeType == PRNodeType.Category)
                        {
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;
                        }
                        else if (OriPRTreeNode.NodeType == PRNodeType.Item)
                        {
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;
                        }
                    }
                    OriginalNode = selectedNode;
                    this.NodeOperate = TreeNodeOperate.Copy;
                }
            }
            else if (FM_ListView.Focused == true)
            {
                ListViewItem FocusedListViewItem = FM_ListView.FocusedItem;
                if (FocusedListViewItem == null) return;
                PRTreenode prClSelTreeNode = FocusedListViewItem.Tag as PRTreenode;
                if (prClSelTreeNode != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode OriPRTreeNode = OriginalNode as PRTreenode;
                        // As in cut, a visible list row for the previous mark gets its normal icon
                        // back along with the tree node.
                        if (OriPRTreeNode.NodeType == PRNodeType.Category)
                        {
                            ListViewItem oriLvi = FM_ListView.FindItemWithTreeNode(OriginalNode);
                            if (oriLvi != null)
                            {
                                oriLvi.ImageIndex = 0;
                            }
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;
                        }
                        else if (OriPRTreeNode.NodeType == PRNodeType.Item)
                        {
                            ListViewItem oriLvi = FM_ListView.FindItemWithTreeNode(OriginalNode);
                            if (oriLvi != null)
                            {
                                oriLvi.ImageIndex = 1;
                            }
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;
                        }
                    }
                    OriginalNode = prClSelTreeNode;
                    // NodeOperate is what tells cut and copy apart, since both store the node in
                    // OriginalNode.
                    this.NodeOperate = TreeNodeOperate.Copy;
                }
            }
        }

        #endregion Toolbar Menu
    }
}
