/*
 * Carries out the library window's paste, open, rename, properties, help, backup, restore, sorting
 * and tooltip commands for the category tree and the item list. Each change to stored data follows
 * one pattern. A ShareDataOperatorParam naming the operation is wrapped in the form's shared Acs
 * with ActionID.EXEC_GENERICCOMMON and State.Haven, then handed by reference to a new PRService's
 * ParseService. The tree or list is changed from Acs.Result only when Acs.ActionState comes back
 * as State.Succeed. A cut is an insert at the target followed by a non-permanent delete of the
 * source, and the source node leaves the tree only after both succeed. Because Acs is a form
 * field, each request overwrites the previous result, so each result is read before the next
 * request is built.
 */
#region Using
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Security.Cryptography;
using DataStruct;
using DataStruct.Strings;
using DataControlUtility;
using DataControlUtility.Controls;
using PRApplicationlib;
using System.Resources;
#endregion

namespace ContentLibrary
{
    /// <summary>
    /// <para>内容库主界面。</para>
    /// </summary>
    public partial class LibraryForm : Form
    {
        #region 变量部分
        /// <summary>
        /// Gates PasteCopyCategory: when false it does nothing and returns false. Being static, one
        /// value is shared by every LibraryForm instance.
        /// </summary>
        private static bool CopyCategoryFlag = true;
        #endregion
        #region 粘贴剪切操作的处理函数




        /// <summary>
        /// 粘贴剪切的项目
        /// </summary>
        /// <param name="PROriginalNode"></param>
        /// <param name="PRTargetNode"></param>
        /// <returns>true:成功； false：失败</returns>
        private bool PasteCutItem(PRTreenode PROriginalNode, PRTreenode PRTargetNode)
        {
            // Stays false unless both the insert and the delete of the source succeed.
            bool Result = false;
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();

            #region 复制插入父结点
            // ForInsertTreeViewItem asks the service to build a new item node under PRTargetNode
            // from the source's ItemDataInfo and Summary. The new node comes back in Acs.Result.
            Sdop.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
            Sdop.ParentTreeNode = PRTargetNode;
            Sdop.NewSummary = PROriginalNode.Summary;
            Sdop.OperateMode = ShareDataOperatorMode.ForInsertTreeViewItem;

            Acs = new ActionStruct();
            Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
            Acs.ActionState = State.Haven;
            Acs.ParameterData = Sdop;

            Prs = new PRService();
            Prs.ParseService(ref this.Acs);

            if (Acs.ActionState == State.Succeed)
            {
                TreeNode NewNode = Acs.Result as TreeNode;
                // If the result is not a TreeNode, nothing is added or deleted and the source
                // stays where it was.
                if (NewNode != null)
                {
                    // The copy is attached before the source is deleted, so if the delete then
                    // fails both nodes stay in the tree and the method returns false.
                    PRTargetNode.Nodes.Add(NewNode);

                    //删除原结点
                    Sdop = new ShareDataOperatorParam();


                    Sdop.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
                    Sdop.CurrentNode = PROriginalNode;
                    Sdop.OperateMode = ShareDataOperatorMode.ForDeleteTreeViewItem;
                    // IsDeletePermanently false asks the service for a non-permanent delete of the
                    // source's stored item.
                    Sdop.IsDeletePermanently = false;

                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                    Acs.ActionState = State.Haven;
                    Acs.ParameterData = Sdop;

                    Prs = new PRApplicationlib.PRService();
                    Prs.ParseService(ref this.Acs);

                    if (Acs.ActionState == State.Succeed)
                    {
                        PROriginalNode.Remove();
                        // Clearing OriginalNode ends the pending cut, which is why both paste
                        // buttons are turned off right after.
                        OriginalNode = null;
                        //粘贴按钮失效
                        btnItmPaste.Enabled = false;
                        //粘贴快捷方式按钮失效
                        btnItmPasteShortcut.Visible = false;
                        // Setting SelectedNode to null first makes the assignment of PRTargetNode
                        // a real change, so the TreeView raises its selection events again even if
                        // the target was already selected.
                        this.LibraryTreeView.SelectedNode = null;
                        this.LibraryTreeView.SelectedNode = PRTargetNode;
                        Result = true;

                    }
                }
            }
            #endregion
            return Result;
        }
        /// <summary>
        /// 粘贴复制目录
        /// </summary>
        /// <param name="PROriginalNode"></param>
        /// <param name="PRTargetNode"></param>
        /// <param name="Mode"></param>
        /// <param name="ApplyToAll"></param>
        /// <returns>true:成功； false：失败</returns>
        private bool PasteCopyCategory(ref PRTreenode PROriginalNode, ref PRTreenode PRTargetNode, ref ApplyMode Mode, ref bool ApplyToAll)
        {
            bool Result = false;
            // Mode and ApplyToAll are forced to Copy and true on every call, the recursive ones
            // included, so the caller always gets these values back.
            ApplyToAll = true;
            Mode = ApplyMode.Copy;
            if (CopyCategoryFlag == true)
            {
                ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
                CategoryInfo Category = PROriginalNode.Tag as CategoryInfo;
                TreeNode NewTreeNode = null;
                PRTreenode NewPRTreeNode = null;
                // With a null source or target nothing is copied and the result stays false.
                if (PROriginalNode != null && PRTargetNode != null)
                {
                    if (PROriginalNode.NodeType == PRNodeType.Category)
                    {
                        //复制目录
                        #region 复制并插入新目录至目标结点
                        //设置复制对象
                        Sdop.CurrentCategory = Category;
                        //设置目标对象
                        Sdop.ParentTreeNode = PRTargetNode;
                        //设置ShareDataOperatorMode
                        Sdop.OperateMode = ShareDataOperatorMode.ForInsertTreeViewCategory;
                        // ForInsertTreeViewCategory makes the service build a new category under
                        // PRTargetNode from the source's CategoryInfo.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                        Acs.ActionState = State.Haven;
                        Acs.ParameterData = Sdop;

                        Prs = new PRService();
                        Prs.ParseService(ref this.Acs);

                        if (Acs.ActionState == State.Succeed)
                        {
                            NewTreeNode = Acs.Result as TreeNode;
                            if (NewTreeNode != null)
                            {
                                // NewPRTreeNode becomes the parent for every child copy below,
                                // both sub-categories and items.
                                NewPRTreeNode = NewTreeNode as PRTreenode;
                                PRTargetNode.Nodes.Add(NewTreeNode);

                                if (PROriginalNode.Nodes.Count > 0)
                                {
                                    // Only direct children are visited; sub-categories recurse
                                    // through this same method. A tree A > B > item x is copied as
                                    // A' under the target, then B' under A', then x under B'.
                                    foreach (PRTreenode item in PROriginalNode.Nodes)
                                    {
                                        PRTreenode ItemNode = item;
                                        //对子结点递归复制
                                        if (ItemNode.NodeType == PRNodeType.Category)
                                        {
                                            PasteCopyCategory(ref ItemNode, ref NewPRTreeNode, ref Mode, ref ApplyToAll);
                                        }
                                        //对内容复制
                                        else if (ItemNode.NodeType == PRNodeType.Item)
                                        {
                                            // Item copies reuse the Sdop of the category insert
                                            // and switch OperateMode to ForLoadNodeTree. Each node
                                            // the service builds is added under the new category
                                            // and also shown in the list view.
                                            Sdop.CurrentItemDataInfo = ItemNode.Tag as ItemDataInfo;
                                            //设置目标对象
                                            Sdop.ParentTreeNode = NewPRTreeNode;
                                            //设置ShareDataOperatorMode
                                            Sdop.OperateMode = ShareDataOperatorMode.ForLoadNodeTree;
                                            Acs = new ActionStruct();
                                            Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                                            Acs.ActionState = State.Haven;
                                            Acs.ParameterData = Sdop;

                                            Prs = new PRService();
                                            Prs.ParseService(ref this.Acs);

                                            // A failed item copy is skipped without a message and
                                            // does not change Result.
                                            if (Acs.ActionState == State.Succeed)
                                            {
                                                PRTreenode NewChildNode = Acs.Result as PRTreenode;
                                                if (NewChildNode != null)
                                                {
                                                    NewTreeNode.Nodes.Add(NewChildNode);
                                                    ListViewItem NewItem;
                                                    ContentLibraryUtility.CreateListViewItem(NewChildNode, out NewItem);
                                                    this.CL_ListView.AddItem(NewItem);
                                                }
                                            }
                                        }
                                    }

                                }
                                // Result is true once the category itself is inserted, whatever
                                // happened to its children.
                                Result = true;

                            }
                        }
                        #endregion
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// 粘贴剪切目录
        /// </summary>
        /// <param name="PROriginalNode"></param>
        /// <param name="PRTargetNode"></param>
        /// <returns>true:成功； false：失败</returns>
        private bool PasteCutCategory(ref PRTreenode PROriginalNode, ref PRTreenode PRTargetNode)
        {
            // Handles both kinds of source: a category is moved with its whole subtree, anything
            // else is moved as a single item.
            bool Result = false;
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            CategoryInfo Category = PROriginalNode.Tag as CategoryInfo;
            TreeNode NewTreeNode = null;
            PRTreenode NewPRTreeNode = null;
            //对目录处理
            if (PROriginalNode.NodeType == PRNodeType.Category)
            {

                #region 将剪切目录复制插入目标结点
                //设置复制对象
                Sdop.CurrentCategory = Category;
                //设置目标对象
                Sdop.ParentTreeNode = PRTargetNode;
                //设置ShareDataOperatorMode
                Sdop.OperateMode = ShareDataOperatorMode.ForInsetTreeViewCutCategory;
                // ForInsetTreeViewCutCategory is the insert mode used for a cut category. The
                // service returns the new node in Acs.Result.
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                Acs.ActionState = State.Haven;
                Acs.ParameterData = Sdop;

                Prs = new PRService();
                Prs.ParseService(ref this.Acs);

                if (Acs.ActionState == State.Succeed)
                {
                    NewTreeNode = Acs.Result as TreeNode;
                    if (NewTreeNode != null)
                    {
                        NewPRTreeNode = NewTreeNode as PRTreenode;
                        PRTargetNode.Nodes.Add(NewTreeNode);

                        //删除原结点
                        Sdop = new ShareDataOperatorParam();
                        // The source category is then deleted non-permanently. The original node
                        // is taken out of the tree only if this succeeds.
                        Sdop.CurrentNode = PROriginalNode;
                        Sdop.CurrentCategory = PROriginalNode.Tag as CategoryInfo;
                        Sdop.IsDeletePermanently = false;
                        Sdop.OperateMode = ShareDataOperatorMode.ForDeleteTreeViewCategory;
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                        Acs.ActionState = State.Haven;
                        Acs.ParameterData = Sdop;

                        Prs = new PRService();
                        Prs.ParseService(ref this.Acs);

                        if (Acs.ActionState == State.Succeed)
                        {
                            // The node is removed from its parent's collection but keeps its own
                            // child nodes. The block after the if/else moves those children under
                            // the new category.
                            PROriginalNode.Parent.Nodes.Remove(PROriginalNode);
                            // Clearing OriginalNode ends the pending cut.
                            OriginalNode = null;
                            //粘贴按钮失效
                            btnItmPaste.Enabled = false;
                            //粘贴快捷方式按钮失效
                            btnItmPasteShortcut.Visible = false;
                            Result = true;

                        }

                    }
                }
                #endregion
            }
            else
            {
                // A non-category source goes through the same insert-then-delete steps as
                // PasteCutItem but reuses Sdop, so ParentTreeNode still names the target when the
                // delete is sent.
                Sdop.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
                //设置目标对象
                Sdop.ParentTreeNode = PRTargetNode;
                //设置ShareDataOperatorMode
                Sdop.OperateMode = ShareDataOperatorMode.ForInsertTreeViewItem;
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                Acs.ActionState = State.Haven;
                Acs.ParameterData = Sdop;

                Prs = new PRService();
                Prs.ParseService(ref this.Acs);

                if (Acs.ActionState == State.Succeed)
                {
                    NewTreeNode = Acs.Result as TreeNode;
                    if (NewTreeNode != null)
                    {
                        PRTargetNode.Nodes.Add(NewTreeNode);

                        ItemDataInfo UscipOriginalData = PROriginalNode.Tag as ItemDataInfo;

                        //删除原结点
                        Sdop.OperateMode = ShareDataOperatorMode.ForDeleteTreeViewItem;
                        Sdop.CurrentItemDataInfo = UscipOriginalData;
                        Sdop.CurrentNode = PROriginalNode;
                        Sdop.IsDeletePermanently = false;
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                        Acs.Message = "";
                        Acs.ActionState = State.Haven;
                        Acs.ParameterData = Sdop;

                        Prs = new PRApplicationlib.PRService();
                        Prs.ParseService(ref this.Acs);

                        if (Acs.ActionState == State.Succeed)
                        {
                            // NewPRTreeNode stays null in this branch, so the child-moving block
                            // below is skipped for items.
                            PROriginalNode.Remove();
                            OriginalNode = null;
                            Result = true;
                        }
                    }
                }
            }
            // This runs only after the insert and the removal succeeded. The children are copied
            // out first, since each move changes PROriginalNode.Nodes, and each goes to the helper
            // with the new node as parent.
            if (Result && NewPRTreeNode != null && PROriginalNode.Nodes.Count > 0)
            {
                TreeNode[] ChildNodes = new TreeNode[PROriginalNode.Nodes.Count];
                PROriginalNode.Nodes.CopyTo(ChildNodes, 0);
                foreach (PRTreenode item in ChildNodes)
                {
                    PRTreenode PRNode = item;
                    ContentLibraryUtility.PasteCutCategory(ref PRNode, ref NewPRTreeNode);
                }
            }

            return Result;
        }
        #endregion
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Any exception in the open path is caught and dropped, with no message or log.
            try
            {
                // The focused control decides the source: the tree's selected node, or the list's
                // focused item.
                if (LibraryTreeView.Focused)
                {
                    TreeNode TNode = LibraryTreeView.SelectedNode;//根据焦点情况确定是从哪个控件打开

                    // The Tag read comes before the null test, so with no selected node it throws
                    // and the click ends in the catch below.
                    PRTreenode PRNode = (PRTreenode)TNode;
                    ItemDataInfo UscipData = PRNode.Tag as ItemDataInfo;
                    if (PRNode != null)
                    {

                        switch (PRNode.NodeType)
                        {
                            // Categories have no editor, so opening one does nothing.
                            case PRNodeType.Category:
                                break;
                            case PRNodeType.Item:

                                //实例化ItemEditor
                                ItemEditor DlgItemEditor = new ItemEditor();
                                // IsNewItem false marks an existing item. The editor also gets the
                                // node, its parent, its data, the root node and the list view, so
                                // it can change the tree and list itself.
                                DlgItemEditor.IsNewItem = false;
                                DlgItemEditor.OldDataName = PRNode.Text;
                                DlgItemEditor.CL_EditingNode = PRNode;
                                DlgItemEditor.ParentNode = TNode.Parent;
                                DlgItemEditor.InItemData = UscipData;
                                DlgItemEditor.RootNode = this.LibraryTreeView.Nodes[0];
                                DlgItemEditor.LibPROfficeC = this.LibPROfficeC;
                                DlgItemEditor.CL_ListView = this.CL_ListView;
                                // Brings this form to the foreground before the modal editor
                                // opens, as every dialog in this file does.
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                DlgItemEditor.ShowDialogWith(Username, Organization, ProductID);
                                // The editor's ResultNode replaces PRNode. A null result, or one
                                // without ItemDataInfo, skips the refresh and the preview.
                                PRNode = DlgItemEditor.ResultNode;
                                if (PRNode != null)
                                {
                                    UscipData = PRNode.Tag as ItemDataInfo;
                                    if (UscipData != null)
                                    {
                                        LibraryTreeView.Refresh();
                                        // Reselecting through null raises the selection events
                                        // again for the edited node, then the preview shows the
                                        // item's DataPath.
                                        this.LibraryTreeView.SelectedNode = null;
                                        this.LibraryTreeView.SelectedNode = PRNode;
                                        ShowPreView(ShowPreVariety.isShowPreWithData, UscipData.DataPath);
                                    }
                                }
                                break;
                        }
                    }
                }
                else if (this.CL_ListView.Focused)
                {
                    ListViewItem TNode = CL_ListView.FocusedItem;//根据焦点情况确定是从哪个控件打开
                    if (TNode == null)
                        return;
                    // List items keep their tree node in Tag, so both branches work on the same
                    // PRTreenode.
                    PRTreenode PRNode = TNode.Tag as PRTreenode;//获取节点
                    if (PRNode == null)
                        return;
                    ItemDataInfo UscipData = PRNode.Tag as ItemDataInfo;
                    if (UscipData != null)
                    {
                        if (PRNode != null)
                        {

                            switch (PRNode.NodeType)
                            {
                                case PRNodeType.Category:
                                    break;
                                case PRNodeType.Item:

                                    //实例化ItemEditor
                                    ItemEditor DlgItemEditor = new ItemEditor();
                                    DlgItemEditor.IsNewItem = false;
                                    // Here the old name comes from the data's DataName, while the
                                    // tree branch uses the node's Text.
                                    DlgItemEditor.OldDataName = UscipData.DataName;
                                    DlgItemEditor.CL_EditingNode = PRNode;
                                    DlgItemEditor.ParentNode = PRNode.Parent;
                                    DlgItemEditor.InItemData = UscipData;
                                    DlgItemEditor.RootNode = this.LibraryTreeView.Nodes[0];
                                    DlgItemEditor.LibPROfficeC = this.LibPROfficeC;
                                    DlgItemEditor.CL_ListView = this.CL_ListView;
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    DlgItemEditor.ShowDialogWith(Username, Organization, ProductID);
                                    PRNode = DlgItemEditor.ResultNode;
                                    if (PRNode != null)
                                    {
                                        UscipData = PRNode.Tag as ItemDataInfo;
                                        if (UscipData == null)
                                            return;
                                        TNode = PRNode.Tag as ListViewItem;
                                        // After the edit the list is redrawn and the preview is
                                        // reloaded from the edited item's DataPath.
                                        CL_ListView.Refresh();
                                        ShowPreView(ShowPreVariety.isShowPreWithData, UscipData.DataPath);

                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {
                //失败了也不记错误
            }
        }



        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the Content_Library.htm topic of PowerReuse.chm from the application folder
            // through HTML Help, owned by the desktop window rather than by this form.
            WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), Application.StartupPath + @"\PowerReuse.chm", 0, "Content_Library.htm");
        }

        private void barStandar_ItemClick(object sender, EventArgs e)
        {

        }

        private void LibraryTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
        }


        private void LibraryTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click on an item node opens it. Other buttons and category nodes
            // fall through to the TreeView's default handling.
            if (e.Button != MouseButtons.Left)
                return;
            TreeNode SelNode = this.LibraryTreeView.GetNodeAt(e.X, e.Y);
            if (SelNode != null && SelNode.Tag is ItemDataInfo)
            {
                // btnOpen_Click reads the focus and the tree's selected node itself, not SelNode.
                // The sender and args passed here are never read.
                btnOpen_Click(new object(), new EventArgs());
            }
        }

        private void btnReName_Click(object sender, EventArgs e)
        {
            if (LibraryTreeView.Focused)
            {

                // The root node cannot be renamed, so the edit is not started for it.
                if (this.LibraryTreeView.SelectedNode.Equals(this.LibraryTreeView.Nodes[0]))
                {

                    return;
                }
                // LabelEdit is switched on before BeginEdit. The typed text is then checked and
                // saved in LibraryTreeView_AfterLabelEdit.
                this.LibraryTreeView.LabelEdit = true;
                this.LibraryTreeView.SelectedNode.BeginEdit();
            }
            else if (CL_ListView.Focused)
            {
                if (this.CL_ListView.FocusedItem != null)
                {
                    // List items are edited in place on the focused item.
                    this.CL_ListView.FocusedItem.BeginEdit();
                    CL_ListView.Refresh();
                }
            }
        }

        private void LibraryTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            TreeNode OldTreeNode = e.Node;
            // PROldTreeNode is null for a plain TreeNode. Such a node skips every check and
            // reaches only the shortcut-key step at the end.
            PRTreenode PROldTreeNode = e.Node as PRTreenode;

            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            if (PROldTreeNode != null)
            {
                // The top node is never renamed. This compares against the root node.
                if (!OldTreeNode.Equals(this.LibraryTreeView.Nodes[0]))
                {
                    // A null Label means the edit was cancelled or left unchanged, so nothing is
                    // saved.
                    if (e.Label != null)
                    {
                        // Every check works on the label trimmed of surrounding whitespace, so "
                        // Notes " is tested as "Notes". A label that is empty after trimming goes
                        // to the empty-name branch.
                        if ((e.Label.TrimStart().TrimEnd() != "") && (e.Label.TrimStart().TrimEnd().Length > 0))//不为空串
                        {
                            // The ConstVariablesStr.FolderNameLength limit applies to items as
                            // well as categories.
                            if (e.Label.TrimStart().TrimEnd().Length <= ConstVariablesStr.FolderNameLength)
                            {
                                // Any character from ConstVariablesStr.ForbidChars rejects the
                                // name.
                                if (e.Label.TrimStart().TrimEnd().IndexOfAny(ConstVariablesStr.ForbidChars) == -1)
                                {
                                    // EndEdit(false) closes the edit box without cancelling it,
                                    // before any service call or dialog.
                                    e.Node.EndEdit(false);
                                    if (PROldTreeNode.NodeType == PRNodeType.Category)
                                    {
                                        // CheckRepeatRename gets the new name, the old text, the
                                        // node type and the parent. True means the name clashes
                                        // and leads to the message branch.
                                        if (!ContentLibraryUtility.CheckRepeatRename(e.Label.TrimStart().TrimEnd(), OldTreeNode.Text, PRNodeType.Category, PROldTreeNode.Parent))
                                        {
                                            List<TreeNode> RefNodes = ContentLibraryUtility.GetRefNodes(this.LibraryTreeView.TopNode, OldTreeNode);
                                            string strNewName = e.Label.TrimStart().TrimEnd();
                                            // Tabs inside the name are removed too, so "A\tB" is
                                            // sent as "AB".
                                            if (strNewName.Contains("\t"))
                                            {
                                                strNewName = strNewName.Replace("\t", "");
                                            }

                                            Sdop.CurrentNode = PROldTreeNode;
                                            Sdop.NewNodeText = strNewName.TrimStart().TrimEnd();
                                            // ForRenameTreeNode returns the renamed category's
                                            // CategoryInfo in Acs.Result.
                                            Sdop.OperateMode = ShareDataOperatorMode.ForRenameTreeNode;
                                            Acs = new ActionStruct();
                                            Acs.ActionID = ActionID.EXEC_GENERICCOMMON;
                                            Acs.ActionState = State.Haven;
                                            Acs.ParameterData = Sdop;

                                            Prs = new PRService();
                                            Prs.ParseService(ref this.Acs);

                                            if (Acs.ActionState == State.Succeed)
                                            {
                                                CategoryInfo NewCategory = Acs.Result as CategoryInfo;
                                                if (NewCategory != null)
                                                {
                                                    // The text is set by hand and CancelEdit is set so
                                                    // the TreeView does not then apply the raw label.
                                                    // The returned CategoryInfo replaces the node's Tag.
                                                    OldTreeNode.Text = e.Label.TrimStart().TrimEnd();
                                                    e.CancelEdit = true;
                                                    e.Node.Tag = NewCategory;
                                                }
                                            }
                                            else
                                            {
                                                // When the service call fails, the edit is cancelled
                                                // and the old text stays.
                                                e.CancelEdit = true;
                                            }
                                        }
                                        else
                                        {
                                            // A clashing name cancels the edit, reports the typed
                                            // label and reopens the edit box so the user can try
                                            // again.
                                            e.CancelEdit = true;
                                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                            PRMessageBox.Show(e.Label + MsgBoxStr._CL_Warning_RenameRepeatName, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            e.Node.BeginEdit();
                                        }
                                    }
                                    else
                                    {
                                        //含有引用关系,修改条目名称的时候需要修改所有引用该结点的条目
                                        this.RenameItemTreeNode(e, OldTreeNode, this.LibraryTreeView.Nodes[0]);
                                    }
                                }
                                else
                                {
                                    // Forbidden characters: cancel, report, and reopen the edit
                                    // box for another try.
                                    e.CancelEdit = true;
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr._CL_Error_ForbidCharacters, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    e.Node.BeginEdit();
                                }

                            }
                            else
                            {
                                // Too long a name: cancel, report, and reopen the edit box for
                                // another try.
                                e.CancelEdit = true;
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(MsgBoxStr._CL_Error_FolderNameTooLong, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Node.BeginEdit();
                            }
                        }
                        else//空串的情况
                        {
                            // The warning shown depends on the Tag type. A node tagged with
                            // neither CategoryInfo nor ItemDataInfo gets no message but still
                            // reopens for editing.
                            e.CancelEdit = true;
                            if (e.Node != null)
                            {
                                if (e.Node.Tag is CategoryInfo)
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr._CL_Warning_FolderNameNull, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else if (e.Node.Tag is ItemDataInfo)
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr._CL_Warning_ItemNameNull, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                e.Node.BeginEdit();
                            }
                        }
                    }
                }
            }
            // Shortcut keys are turned back on once the edit ends, unless a branch reopened it.
            if (!e.Node.IsEditing)
                ISCManager.EnableShortCutKey();
        }

        private void CL_ListView_ColumnClick(object o, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // IsAscending flips on every click, whichever column is clicked. With the flag false,
            // clicking column 2 sorts it with true; clicking column 0 next sorts it with false.
            IsAscending = !IsAscending;
            CL_ListView.ListViewItemSorter = new ListViewItemComparer(e.Column, IsAscending);
            CL_ListView.Sort();
        }

        private void btItmBackup_Click(object sender, EventArgs e)
        {
            // Shows the backup window modally over this form.
            DataBackup NewBackupForm = new DataBackup();
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            NewBackupForm.ShowDialog();
        }

        private void btItmRestore_Click(object sender, EventArgs e)
        {
            DataRestore RestoreForm = new DataRestore();
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            RestoreForm.ShowDialog();
            // After the modal restore, the tree is rebuilt first. Only then are the menus set for
            // the new selection, the list cleared and the preview reset with a null path.
            LoadTreeView();
            SelectTypeAndMenu((PRTreenode)LibraryTreeView.SelectedNode);
            this.CL_ListView.Items.Clear();//恢复后清空右侧容器中转子结点
            ShowPreView(ShowPreVariety.isShowPreWithData, null);
        }

        private void btItmAbout_Click(object sender, EventArgs e)
        {
            GenericAbout Dlg = new GenericAbout();
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // Passes the product name, the about text and the user, organization and product ID to
            // the about dialog.
            Dlg.ShowDialogWith(ConstVariablesStr.ProductName, MsgBoxStr._CL_AboutCLTxt, Username, Organization, ProductID, false);
        }

        private void btItemPro_Click(object sender, EventArgs e)
        {
            #region
            // As in btnOpen_Click, the focused control decides which node's properties are shown.
            if (LibraryTreeView.Focused)
            {
                TreeNode TNode = LibraryTreeView.SelectedNode;
                //根据焦点情况确定打开的属性是哪个

                if (TNode != null)
                {

                    // The hard cast throws if the selected node is not a PRTreenode.
                    PRTreenode PRTreeNode = (PRTreenode)TNode;
                    ItemDataInfo UscipData = PRTreeNode.Tag as ItemDataInfo;

                    if (PRTreeNode != null)
                    {
                        //打开属性窗体
                        switch (PRTreeNode.NodeType)
                        {
                            case PRNodeType.Category:
                                break;
                            case PRNodeType.Item:
                                PropertiesForm PReF = new PropertiesForm();
                                // FullPath joins the node texts from the root with the TreeView's
                                // PathSeparator and is shown as the data location.
                                PReF.DataLocation = LibraryTreeView.SelectedNode.FullPath;
                                PReF.ItemDataIn = UscipData;
                                PReF.Summary = PRTreeNode.Summary;
                                PReF.CurrentNode = PRTreeNode;
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PReF.ShowDialog();
                                // Only an OK result is applied: ResultNode's summary is copied
                                // onto the selected node, and ResultNode is then selected through
                                // null to raise the selection events again.
                                if (PReF.DialogResult == DialogResult.OK)
                                {
                                    PRTreeNode = PReF.ResultNode;
                                    (LibraryTreeView.SelectedNode as PRTreenode).Summary = PRTreeNode.Summary;
                                    LibraryTreeView.SelectedNode = null;
                                    LibraryTreeView.SelectedNode = PRTreeNode;
                                }
                                break;
                        }
                    }

                }

            }

            else if (this.CL_ListView.Focused)
            {
                ListViewItem TNode = CL_ListView.FocusedItem;
                //根据焦点情况确定打开的属性是哪个
                if (TNode != null)
                {
                    PRTreenode PRTreeNode = TNode.Tag as PRTreenode;
                    if (PRTreeNode != null)
                    {
                        ItemDataInfo UscipData = PRTreeNode.Tag as ItemDataInfo;
                        if (UscipData != null)
                        {
                            //打开属性窗体
                            switch (PRTreeNode.NodeType)
                            {
                                case PRNodeType.Category:
                                    break;
                                case PRNodeType.Item:
                                    PropertiesForm PReF = new PropertiesForm();
                                    // The list branch builds the same dialog from the tree node
                                    // stored in the list item's Tag.
                                    PReF.DataLocation = PRTreeNode.FullPath;
                                    PReF.ItemDataIn = UscipData;
                                    PReF.Summary = PRTreeNode.Summary;
                                    PReF.CurrentNode = PRTreeNode;
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PReF.ShowDialog();
                                    if (PReF.DialogResult == DialogResult.OK)
                                    {
                                        // Only the summary is copied back. The tree's current
                                        // selection is then reselected through null to refresh it,
                                        // and focus returns to the list with its focused item
                                        // selected.
                                        PRTreeNode.Summary = PReF.ResultNode.Summary;

                                        LibraryTreeView.Refresh();
                                        TreeNode FocusNode = LibraryTreeView.SelectedNode;
                                        LibraryTreeView.SelectedNode = null;
                                        LibraryTreeView.SelectedNode = FocusNode;
                                        if (CL_ListView.FocusedItem != null)
                                        {
                                            this.CL_ListView.Focus();
                                            CL_ListView.FocusedItem.Selected = true;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            #endregion

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per hover. The tooltip is for the node last
            // recorded by LibraryTreeView_MouseMove.
            timer1.Stop();
            if (m_LastMouseOverNode != null)
                ShowNodeTooltip(m_LastMouseOverNode);
        }


        private void LibraryTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode newNode = this.LibraryTreeView.GetNodeAt(e.X, e.Y);

            // Work is done only when the node under the cursor changes: the old tooltip is hidden,
            // and over a node the timer starts so the tooltip appears after its interval rather
            // than at once.
            if (newNode != m_LastMouseOverNode)
            {
                HideNodeTooltip();
                if (newNode != null)
                {
                    // A node that is not a PRTreenode is recorded as null, so the tick shows no
                    // tooltip for it.
                    m_LastMouseOverNode = newNode as PRTreenode;
                    timer1.Start();
                }
            }
        }

    }
}
