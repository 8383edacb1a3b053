/*
 * Runs cut, copy, paste and paste-as-shortcut for library nodes shown in both LibraryTreeView and
 * CL_ListView. Cut and copy only record the chosen tree node in the shared OriginalNode field and
 * the pending action in NodeOperate, adjusting icons along the way; no data moves until a paste
 * handler runs. The paste handlers read those two fields and take the tree's selected node as the
 * target. They check the target against the source with IsChildNode and for a same-named sibling,
 * then dispatch by node type and operation. The item helpers send a CL_SERVICE_NODEOPER request
 * through the shared Acs and Prs fields and add the returned node to both views. A successful cut
 * paste clears OriginalNode and disables paste, while a copy leaves it set so it can be pasted
 * again.
 */
using System;
using System.Windows.Forms;
using DataControlUtility;
using DataStruct;
using PRXMLClass;
using DataStruct.Strings;
using PRApplicationlib;

namespace ContentLibrary
{
    public partial class LibraryForm : Form
    {
        #region 按钮操作
        /// <summary>
        /// 剪切
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void  BtnCut_Click(object sender, EventArgs e)
        {
            // Which control has focus decides where the source comes from: the tree's selected
            // node here, or the list's focused item below, whose Tag holds the tree node. If
            // neither has focus the click does nothing.
            if (LibraryTreeView.Focused)
            {
                TreeNode SelectNode = LibraryTreeView.SelectedNode;
                if (SelectNode !=null)
                {
                    // Only one node is pending at a time, so the previously cut or copied node
                    // first gets its normal icon back: 0 for a CategoryFolder, 1 for a
                    // CategoryDate. Nodes of any other type keep whatever icon they have.
                    if (OriginalNode != null)
                    {
                        PRTreenode PrOriginNode = OriginalNode as PRTreenode;
                        if (PrOriginNode.NodeType == PRNodeType.CategoryFolder)
                        {
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;

                        }
                        else if (PrOriginNode.NodeType == PRNodeType.CategoryDate)
                        {
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;

                        }
                    }
                    // Storing the node and the Cut mode is all a cut does; BtnPaste_Click reads
                    // both fields later and performs the move.
                    OriginalNode = SelectNode;
                    NodeOperate = TreeNodeOperate.CutOperate;

                    PRTreenode PrNode = SelectNode as PRTreenode;
                    // The marked icon is the normal one plus three: a folder goes from 0 to 3, a
                    // date item from 1 to 4. For example, cutting folder A and then date item B
                    // leaves A back at 0 and B at 4. Refresh repaints the tree so the change shows
                    // at once.
                    if (PrNode.NodeType == PRNodeType.CategoryFolder)
                    {
                        SelectNode.ImageIndex = 3;
                        SelectNode.SelectedImageIndex = 3;
                        LibraryTreeView.Refresh();
                    }
                    else if (PrNode.NodeType == PRNodeType.CategoryDate)
                    {
                        SelectNode.ImageIndex = 4;
                        SelectNode.SelectedImageIndex = 4;
                        LibraryTreeView.Refresh();
                    }
                }

            }
            else if (CL_ListView.Focused == true)
            {

                ListViewItem SelectItem = CL_ListView.FocusedItem;
                // With no focused list item there is nothing to cut, and all pending state is left
                // unchanged.
                if (SelectItem == null) return;
                // Only items whose Tag is a PRTreenode take part; an item with any other Tag is
                // ignored.
                PRTreenode PRListTag = SelectItem.Tag as PRTreenode;
                if (PRListTag != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode PrOriginNode = OriginalNode as PRTreenode;
                        if (PrOriginNode.NodeType == PRNodeType.CategoryFolder)
                        {
                            // The earlier source may also be listed, so its list item is looked up
                            // and reset as well; when it is not in the current list only the tree
                            // node's icons are reset.
                            ListViewItem OriginLv = CL_ListView.FindItemWithTreeNode(OriginalNode);
                            if (OriginLv != null)
                            {
                                OriginLv.ImageIndex = 0;
                            }
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;

                        }
                        else if (PrOriginNode.NodeType == PRNodeType.CategoryDate)
                        {
                            ListViewItem OriginLv = CL_ListView.FindItemWithTreeNode(OriginalNode);
                            if (OriginLv != null)
                            {
                                OriginLv.ImageIndex = 1;
                            }
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;

                        }
                    }
                    // The pending source is the tree node behind the list item, not the item
                    // itself, so paste works the same whichever view the cut came from.
                    OriginalNode = PRListTag;
                    NodeOperate = TreeNodeOperate.CutOperate;
                    //设置已剪切及复制项样式
                    PRTreenode PrNode = PRListTag;
                    // Both the tree node and the list item get the marked icon (3 for a folder, 4
                    // for a date item), and both views are repainted so they show the same state.
                    if (PrNode.NodeType == PRNodeType.CategoryFolder)
                    {
                        PRListTag.ImageIndex = 3;
                        PRListTag.SelectedImageIndex = 3;
                        SelectItem.ImageIndex = 3;
                        SelectItem.StateImageIndex = 3;
                        LibraryTreeView.Refresh();
                        CL_ListView.Refresh();
                    }
                    else if (PrNode.NodeType == PRNodeType.CategoryDate)
                    {
                        PRListTag.ImageIndex = 4;
                        PRListTag.SelectedImageIndex = 4;
                        SelectItem.ImageIndex = 4;
                        SelectItem.StateImageIndex = 4;
                        LibraryTreeView.Refresh();
                        CL_ListView.Refresh();
                    }

                }
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            // Copy follows the same path as cut but sets CopyOperate and gives the new source no
            // marked icon; only the earlier source's icon is reset.
            if (LibraryTreeView.Focused)
            {
                TreeNode SelectNode = LibraryTreeView.SelectedNode;
                if (SelectNode != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode PrOriginNode = OriginalNode as PRTreenode;
                        if (PrOriginNode.NodeType == PRNodeType.CategoryFolder)
                        {
                            OriginalNode.ImageIndex = 0;
                            OriginalNode.SelectedImageIndex = 0;

                        }
                        else if (PrOriginNode.NodeType == PRNodeType.CategoryDate)
                        {
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;

                        }
                    }
                    // Because a copy paste does not clear OriginalNode, this node stays the source
                    // for any number of later pastes.
                    OriginalNode = SelectNode;
                    NodeOperate = TreeNodeOperate.CopyOperate;

                }
            }
            else if (CL_ListView.Focused == true)
            {
                ListViewItem SelectItem = CL_ListView.FocusedItem;
                // With no focused list item the copy is abandoned and the earlier source stays
                // pending.
                if (SelectItem == null) return;
                PRTreenode PRListTag = SelectItem.Tag as PRTreenode;
                if (PRListTag != null)
                {
                    if (OriginalNode != null)
                    {
                        PRTreenode PrOriginNode = OriginalNode as PRTreenode;
                        if (PrOriginNode.NodeType == PRNodeType.CategoryFolder)
                        {
                            // In this folder branch the tree node's icons are reset only when a
                            // matching list item is found, while the date branch below resets the
                            // tree node either way.
                            ListViewItem OriginLv = CL_ListView.FindItemWithTreeNode(OriginalNode);
                            if (OriginLv != null)
                            {
                                OriginLv.ImageIndex = 0;
                                OriginalNode.ImageIndex =0;
                                OriginalNode.SelectedImageIndex = 0;
                            }
                        }
                        else if (PrOriginNode.NodeType == PRNodeType.CategoryDate)
                        {
                            ListViewItem OriginLv = CL_ListView.FindItemWithTreeNode(OriginalNode);
                            if (OriginLv != null)
                            {
                                OriginLv.ImageIndex = 1;
                               
                            }
                            OriginalNode.ImageIndex = 1;
                            OriginalNode.SelectedImageIndex = 1;

                        }
                    }
                    // The list item's Tag node becomes the source, so a later paste resolves it
                    // the same way as a node copied from the tree.
                    OriginalNode = PRListTag;
                    NodeOperate = TreeNodeOperate.CopyOperate;


                }
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPaste_Click(object sender, EventArgs e)
        {
            // Paste always drops into the tree's selected node; the source is whatever the last
            // cut or copy stored in OriginalNode.
            if (LibraryTreeView.Focused)
            {
                TreeNode targetNode = LibraryTreeView.SelectedNode;
                PRTreenode PRTarget = targetNode as PRTreenode;
                PRTreenode PROriginNode = OriginalNode as PRTreenode;
                // Nothing happens unless both the source and the target are PRTreenode instances,
                // which also covers the case where no cut or copy has happened yet.
                if (PROriginNode == null || PRTarget == null) return;
                // While the target node is being edited the paste is ignored without any message.
                if (!PRTarget.IsEditing)
                {
                    // When ContentLibraryUtility.IsChildNode returns true for the source and
                    // target, the paste is refused and the final else branch shows a warning built
                    // around the source's text.
                    if (!ContentLibraryUtility.IsChildNode(OriginalNode, targetNode))
                    {
                        // Folders and date items take separate paths; a source of any other node
                        // type matches no case and nothing is pasted.
                        switch (PROriginNode.NodeType)
                        {
                            //粘贴分类文件夹
                            case PRNodeType.CategoryFolder:
                                //判断类型+是否重名
                                if (!ContentLibraryUtility.CheckRepeatName(PROriginNode.Text, PRNodeType.CategoryFolder, PRTarget))
                                {

                                    // CheckRepeatName receives the source's text, its type and the
                                    // target, and the paste only goes ahead when it returns false;
                                    // otherwise the else branch reports the clash.
                                    switch (NodeOperate)
                                    {
                                        //粘贴复制
                                        case TreeNodeOperate.CopyOperate:
                                            // Folder copies use PasteOverlay with IsCopy set; both
                                            // are passed by ref, so PasteCopyCategory may change
                                            // them, but they are not read again here.
                                            ApplyMode Mode = ApplyMode.PasteOverlay;
                                            bool IsCopy = true;
                                            if (PasteCopyCategory(ref PROriginNode, ref PRTarget, ref Mode, ref IsCopy))
                                            {
                                                //重新加载树位置 请勿注销
                                                LibraryTreeView.SelectedNode = null;
                                                // Clearing the selection and then setting it back to
                                                // the target makes the tree treat the target as
                                                // newly selected, which the existing note says
                                                // reloads its position; dropping either assignment
                                                // loses that.
                                                LibraryTreeView.SelectedNode = PRTarget;

                                                // After a copy paste the source is still pending, so
                                                // paste stays enabled for another paste; the
                                                // shortcut button is hidden.
                                                btnItmPaste.Enabled = BtnPaste.Enabled = true;//设置可编辑状态
                                                btnItmPasteShortcut.Visible = false;
                                                targetNode.Expand();

                                            }

                                            break;
                                        //粘贴剪切
                                        case TreeNodeOperate.CutOperate:
                                            // A cut folder is moved by
                                            // ContentLibraryUtility.PasteCutCategory, which takes
                                            // both nodes by ref.
                                            if (ContentLibraryUtility.PasteCutCategory(ref PROriginNode, ref PRTarget))
                                            {
                                                //重新加载树位置 请勿注销
                                                LibraryTreeView.SelectedNode = null;
                                                LibraryTreeView.SelectedNode = PRTarget;
                                                // After a successful move the source is no longer
                                                // pending: OriginalNode is cleared and both paste
                                                // controls are disabled, so the same cut cannot be
                                                // pasted twice.
                                                OriginalNode = null;
                                                btnItmPaste.Enabled = BtnPaste.Enabled = false;
                                                btnItmPasteShortcut.Visible = false;
                                                targetNode.Expand();

                                            }
                                            else//设置可编辑状态
                                            {
                                                // If the move fails the source stays pending and
                                                // paste stays enabled, so the user can try another
                                                // target.
                                                btnItmPaste.Enabled = BtnPaste.Enabled = true;
                                                btnItmPasteShortcut.Visible = false;
                                            }
                                            break;
                                        //默认
                                        case TreeNodeOperate.Default:
                                            // Default means no cut or copy is pending, so nothing
                                            // is pasted.
                                            break;
                                    }
                                }
                                else
                                {
                                    // The form's window is brought to the front before the message
                                    // box is shown, so the notice appears over this form.
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }

                                break;
                            //粘贴分类项
                            case PRNodeType.CategoryDate:
                                // Date items get the same name check, passing CategoryDate as the
                                // type.
                                if (!ContentLibraryUtility.CheckRepeatName(PROriginNode.Text, PRNodeType.CategoryDate, PRTarget))
                                {
                                    switch (NodeOperate)
                                    {
                                        //粘贴复制
                                        case TreeNodeOperate.CopyOperate:
                                            ApplyMode Mode = ApplyMode.PasteOverlay;
                                            // Date item copies go through PasteCopyItem in
                                            // PasteOverlay mode, which builds a new data record
                                            // rather than reusing the source's.
                                            if (PasteCopyItem(PROriginNode, PRTarget, ref Mode))
                                            {
                                                BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                                // Unlike the folder case, this also disables the
                                                // shortcut button besides hiding it.
                                                btnItmPasteShortcut.Enabled = btnItmPasteShortcut.Visible = false;
                                                targetNode.Expand();

                                            }

                                            break;
                                        //粘贴剪切
                                        case TreeNodeOperate.CutOperate:
                                            // A successful cut paste of a date item clears the
                                            // pending source and disables paste, just as for
                                            // folders.
                                            if (PasteCutItem(PROriginNode, PRTarget))
                                            {
                                                OriginalNode = null;
                                                btnItmPaste.Enabled = BtnPaste.Enabled = false;
                                                btnItmPasteShortcut.Visible = false;
                                                targetNode.Expand();

                                            }
                                            else//设置可编辑状态
                                            {
                                                BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                                btnItmPasteShortcut.Visible = false;
                                            }
                                            break;
                                        //默认
                                        case TreeNodeOperate.Default:
                                            break;
                                    }
                                }
                                else
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                break;
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        // The warning is the source's text placed between two fixed message
                        // strings.
                        PRMessageBox.Show(MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

            }
            else if (CL_ListView.Focused == true)
            {
                // When the list has focus the target is still the tree's selected node, so a paste
                // from the list lands in the node selected in the tree.
                TreeNode targetNode = LibraryTreeView.SelectedNode;
                PRTreenode PRTarget = targetNode as PRTreenode;
                PRTreenode PROriginNode = OriginalNode as PRTreenode;
                if (PROriginNode == null || PRTarget == null) return;
                // From here the steps match the tree-focused path, except that there is no
                // IsEditing check on the target.
                if (!ContentLibraryUtility.IsChildNode(OriginalNode, targetNode))
                {
                    switch (PROriginNode.NodeType)
                    {
                        //粘贴分类文件夹
                        case PRNodeType.CategoryFolder:
                            //判断类型+是否重名
                            if (!ContentLibraryUtility.CheckRepeatName(PROriginNode.Text, PRNodeType.CategoryFolder, PRTarget))
                            {

                                switch (NodeOperate)
                                {
                                    //粘贴复制
                                    case TreeNodeOperate.CopyOperate:
                                        ApplyMode Mode = ApplyMode.PasteOverlay;
                                        bool IsCopy = true;
                                        // Same folder copy call as the tree path, with
                                        // PasteOverlay and IsCopy set.
                                        if (PasteCopyCategory(ref PROriginNode, ref PRTarget, ref Mode, ref IsCopy))
                                        {
                                            //重新加载树位置 请勿注销
                                            LibraryTreeView.SelectedNode = null;
                                            LibraryTreeView.SelectedNode = PRTarget;

                                            btnItmPaste.Enabled = BtnPaste.Enabled = true;//设置可编辑状态
                                            btnItmPasteShortcut.Visible = false;
                                            targetNode.Expand();

                                        }

                                        break;
                                    //粘贴剪切
                                    case TreeNodeOperate.CutOperate:
                                        // Same cut move as the tree path; on success the pending
                                        // source is cleared and paste disabled.
                                        if (ContentLibraryUtility.PasteCutCategory(ref PROriginNode, ref PRTarget))
                                        {
                                            //重新加载树位置 请勿注销
                                            LibraryTreeView.SelectedNode = null;
                                            LibraryTreeView.SelectedNode = PRTarget;
                                            OriginalNode = null;
                                            btnItmPaste.Enabled = BtnPaste.Enabled = false;
                                            btnItmPasteShortcut.Visible = false;
                                            targetNode.Expand();

                                        }
                                        else//设置可编辑状态
                                        {
                                            btnItmPaste.Enabled = BtnPaste.Enabled = true;
                                            btnItmPasteShortcut.Visible = false;
                                        }
                                        break;
                                    //默认
                                    case TreeNodeOperate.Default:
                                        break;
                                }
                            }
                            else
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            break;
                        //粘贴分类项
                        case PRNodeType.CategoryDate:
                            if (!ContentLibraryUtility.CheckRepeatName(PROriginNode.Text, PRNodeType.CategoryDate, PRTarget))
                            {
                                switch (NodeOperate)
                                {
                                    //粘贴复制
                                    case TreeNodeOperate.CopyOperate:
                                        ApplyMode Mode = ApplyMode.PasteOverlay;
                                        // Same date item copy as the tree path, through
                                        // PasteCopyItem in PasteOverlay mode.
                                        if (PasteCopyItem(PROriginNode, PRTarget, ref Mode))
                                        {
                                            BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                            btnItmPasteShortcut.Enabled = btnItmPasteShortcut.Visible = false;
                                            targetNode.Expand();

                                        }

                                        break;
                                    //粘贴剪切
                                    case TreeNodeOperate.CutOperate:
                                        // On a failed cut paste the source stays pending and paste
                                        // stays enabled.
                                        if (PasteCutItem(PROriginNode, PRTarget))
                                        {
                                            OriginalNode = null;
                                            btnItmPaste.Enabled = BtnPaste.Enabled = false;
                                            btnItmPasteShortcut.Visible = false;
                                            targetNode.Expand();

                                        }
                                        else//设置可编辑状态
                                        {
                                            btnItmPaste.Enabled = BtnPaste.Enabled = true;
                                            btnItmPasteShortcut.Visible = false;
                                        }
                                        break;
                                    //默认
                                    case TreeNodeOperate.Default:
                                        break;
                                }
                            }
                            else
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        /// <summary>
        /// 粘贴快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnItmPasteShortcut_Click(object sender, EventArgs e)
        {
            // Pasting a shortcut uses the same source, target, child and name checks as a normal
            // paste, but only a copied date item produces anything; copied or cut folders and cut
            // date items pass the checks and then do nothing.
            TreeNode targetNode = LibraryTreeView.SelectedNode;
            PRTreenode PRTarget = targetNode as PRTreenode;
            PRTreenode PROriginNode = OriginalNode as PRTreenode;
            // Without a PRTreenode source and target the click is ignored; unlike BtnPaste_Click
            // this handler does not look at which control has focus.
            if (PROriginNode == null || PRTarget == null) return;
            if (!ContentLibraryUtility.IsChildNode(OriginalNode, targetNode))
            {
                switch (PROriginNode.NodeType)
                {
                    //粘贴分类文件夹
                    case PRNodeType.CategoryFolder:
                        //判断类型+是否重名
                        if (!ContentLibraryUtility.CheckRepeatName(PROriginNode.Text, PRNodeType.CategoryFolder, PRTarget))
                        {

                            switch (NodeOperate)
                            {
                                //粘贴复制
                                case TreeNodeOperate.CopyOperate:

                                    break;
                                //粘贴剪切
                                case TreeNodeOperate.CutOperate:

                                    break;
                                //默认
                                case TreeNodeOperate.Default:
                                    break;
                            }
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            // The duplicate-name message here starts with the source's own text
                            // followed by the warning string.
                            PRMessageBox.Show(PROriginNode.Text + MsgBoxStr._CL_Warning_PasteRepeatName, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }

                        break;
                    //粘贴分类项
                    case PRNodeType.CategoryDate:
                        if (!ContentLibraryUtility.CheckRepeatName(PROriginNode.Text, PRNodeType.CategoryDate, PRTarget))
                        {
                            switch (NodeOperate)
                            {
                                //粘贴复制
                                case TreeNodeOperate.CopyOperate:
                                    // On success paste and the shortcut button both stay enabled
                                    // and visible, so further shortcuts to the same source can be
                                    // added.
                                    if (PasteShortCutItem(PROriginNode, PRTarget))
                                    {
                                        BtnPaste.Enabled = btnItmPaste.Enabled = true;
                                        btnItmPasteShortcut.Enabled = btnItmPasteShortcut.Visible = true;
                                        targetNode.Expand();

                                    }
                                    break;
                                //粘贴剪切
                                case TreeNodeOperate.CutOperate:

                                    break;
                                //默认
                                case TreeNodeOperate.Default:
                                    break;
                            }
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                            PRMessageBox.Show(PROriginNode.Text + MsgBoxStr._CL_Warning_PasteRepeatName, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        break;
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                // Same refusal as in BtnPaste_Click, shown when IsChildNode returns true for the
                // source and target.
                PRMessageBox.Show(MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 粘贴普通复制项子方法
        /// </summary>
        /// <param name="PROriginNode"></param>
        /// <param name="PRTargetNode"></param>
        /// <param name="Mode"></param>
        /// <returns></returns>
        private bool PasteCopyItem(PRTreenode PROriginNode, PRTreenode PRTargetNode, ref ApplyMode Mode)
        {
            // Reports whether a node was added; stays false when the service does not reach
            // Success, returns no usable node, or Mode is neither DuplicateOverlay nor
            // PasteOverlay.
            bool making = false;
            ShareDataOperatorParam shareDataOperatorParam = new ShareDataOperatorParam();
            //库分类项复制
            if (Mode == ApplyMode.DuplicateOverlay)
            {
                // DuplicateOverlay hands the service the source's own ItemDataInfo in
                // CollectionCopy mode, so no new record is built here; the calls in this file all
                // pass PasteOverlay.
                shareDataOperatorParam.CurrentItemDataInfo = PROriginNode.Tag as ItemDataInfo;
                shareDataOperatorParam.ParentTreeNode = PRTargetNode;
                shareDataOperatorParam.OperateMode = ShareDataOperatorMode.CollectionCopy;
                // Acs and Prs are form fields reused by every request: each call builds a fresh
                // ActionStruct marked Request, and ParseService updates it by ref with the
                // resulting state and Result.
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.CL_SERVICE_NODEOPER;
                Acs.ActionState = State.Request;
                Acs.ParameterData = shareDataOperatorParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Success)
                {
                    TreeNode TempNode = Acs.Result as TreeNode;
                    if (TempNode != null)
                    {
                        // The new node is added under the tree's current selection, not under
                        // PRTargetNode; the callers here pass that same selected node as the
                        // target, so the two match.
                        LibraryTreeView.SelectedNode.Nodes.Add(TempNode);
                        ListViewItem Lv;
                        // A list item built from the new node is added to the list, so both views
                        // show the copy without a reload.
                        ContentLibraryUtility.CreateListViewItem(TempNode, out Lv);
                        CL_ListView.AddItem(Lv);
                        making = true;


                    }

                }

            }
            //深度复制项
            else if (Mode == ApplyMode.PasteOverlay)
            {
                // PasteOverlay builds a new record from the source's data; DataID is left null so
                // the copy does not carry the source's ID.
                ItemDataInfo CopyDataInfo = new ItemDataInfo();
                ItemDataInfo OriginData = PROriginNode.Tag as ItemDataInfo;
                CopyDataInfo.DataID = null;
                CopyDataInfo.Author = OriginData.Author;
                // CreatedTime is the current local time as year-month-day hour:minute:second on a
                // 24-hour clock, always 19 characters; LastModifyTime gets the same string, so a
                // fresh copy starts unmodified.
                CopyDataInfo.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                CopyDataInfo.DataName = OriginData.DataName;
                CopyDataInfo.DataPath = OriginData.DataPath;
                CopyDataInfo.DataType = OriginData.DataType;
                CopyDataInfo.LastModifyTime = CopyDataInfo.CreatedTime;
                CopyDataInfo.Summary = OriginData.Summary;

                // The summary reaches the service twice: the record's copied from the source data,
                // and NewSummary taken from the node's own Summary property.
                shareDataOperatorParam.NewSummary = PROriginNode.Summary;
                shareDataOperatorParam.CurrentItemDataInfo = CopyDataInfo;
                shareDataOperatorParam.ParentTreeNode = PRTargetNode;
                // EditAddData asks the service to add the record as new data under PRTargetNode.
                shareDataOperatorParam.OperateMode = ShareDataOperatorMode.EditAddData;

                Acs = new ActionStruct();
                Acs.ActionID = ActionID.CL_SERVICE_NODEOPER;
                Acs.ActionState = State.Request;
                Acs.ParameterData = shareDataOperatorParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Success)
                {
                    // This branch needs a PRTreenode result; a plain TreeNode counts as failure,
                    // whereas the DuplicateOverlay branch accepts any TreeNode.
                    PRTreenode TempNode = Acs.Result as PRTreenode;
                    if (TempNode != null)
                    {
                        LibraryTreeView.SelectedNode.Nodes.Add(TempNode);
                        ListViewItem Lv;
                        ContentLibraryUtility.CreateListViewItem(TempNode, out Lv);
                        CL_ListView.AddItem(Lv);
                        making = true;
                    }


                }

            }
            // The caller uses this flag only to decide whether to update the paste buttons and
            // expand the target.
            return making;
        }
        /// <summary>
        /// 粘贴快捷方式子方法
        /// </summary>
        /// <param name="PROriginNode"></param>
        /// <param name="PRTargetNode"></param>
        /// <returns></returns>
        private bool PasteShortCutItem(PRTreenode PROriginNode, PRTreenode PRTargetNode)
        {
            // Returns false when either node is null, when ContentLibraryUtility.IsRepeatShortCut
            // returns true for the source and target, or when the service does not return a
            // TreeNode.
            bool MAKING = false;
            if (PROriginNode == null || PRTargetNode == null) return MAKING;
            // Every field, DataID and DataPath included, is copied from the source record, so the
            // shortcut keeps the source's identity instead of getting a new one as PasteCopyItem's
            // PasteOverlay branch does.
            ItemDataInfo itemInfo = new ItemDataInfo();
            ItemDataInfo TempItemInfo = PROriginNode.Tag as ItemDataInfo;
            itemInfo.Author = TempItemInfo.Author;
            itemInfo.CreatedTime = TempItemInfo.CreatedTime;
            itemInfo.DataID = TempItemInfo.DataID;
            itemInfo.DataName = TempItemInfo.DataName;
            itemInfo.DataPath = TempItemInfo.DataPath;
            itemInfo.DataType = TempItemInfo.DataType;
            itemInfo.LastModifyTime = TempItemInfo.LastModifyTime;
            itemInfo.OfficeExtVer = TempItemInfo.OfficeExtVer;
            itemInfo.OfficeIntVer = TempItemInfo.OfficeIntVer;
            itemInfo.Summary = TempItemInfo.Summary;
            // A repeated shortcut returns false without any request or message, so the caller
            // leaves the buttons unchanged.
            if (!ContentLibraryUtility.IsRepeatShortCut(PROriginNode, PRTargetNode))
            {
                ShareDataOperatorParam shareDataOperatorParam = new ShareDataOperatorParam();
                shareDataOperatorParam.CurrentItemDataInfo = itemInfo;
                shareDataOperatorParam.ParentTreeNode = PRTargetNode;
                // The copied record is sent in CollectionCopy mode, the same mode PasteCopyItem
                // uses for DuplicateOverlay.
                shareDataOperatorParam.OperateMode = ShareDataOperatorMode.CollectionCopy;

                Acs = new ActionStruct();
                Acs.ActionID = ActionID.CL_SERVICE_NODEOPER;
                Acs.ActionState = State.Request;
                Acs.ParameterData = shareDataOperatorParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Success)
                {
                    System.Windows.Forms.TreeNode TempNode = Acs.Result as System.Windows.Forms.TreeNode;
                    if (TempNode != null)
                    {
                        // Unlike PasteCopyItem, the new node goes directly under PRTargetNode
                        // rather than under the tree's current selection.
                        PRTargetNode.Nodes.Add(TempNode);
                        ListViewItem Lv;
                        ContentLibraryUtility.CreateListViewItem(TempNode, out Lv);
                        CL_ListView.AddItem(Lv);
                        MAKING = true;

                    }


                }
            }
            // True only after the node has been added to the tree and its list item to the list.
            return MAKING;

        }
        #endregion
    }
}
