/*
 * Pastes nodes in the Library tab's tree: one click handler pastes shortcuts, and the private
 * helpers copy or cut content items and categories. Each helper fills a ShareDataOperatorParam and
 * wraps it in an ActionStruct with ActionID ShareDataOperator and state Begin. It passes that by
 * ref to a new PRService's ParseService, and changes the tree only when the returned state is
 * Completed and Result is a node. The form fields Acs and Prs are replaced on every request.
 * OriginalNode holds the source node, NodeOperate and CopyCategoryFlag gate which paste runs, and
 * a finished cut clears OriginalNode. A cut is two requests: create at the target, then a
 * non-permanent delete of the source, whose node leaves the tree only if that delete completes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

#endregion

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
        #region Contact Methods Region

        #region Paste ShortCut
        /// <summary>
        /// Shortcut paste for the Library tab. The source is the node held in OriginalNode and the
        /// target is the tree's selected node. Both must be PRTreenode instances, so a null
        /// OriginalNode or no selection makes the click do nothing.
        /// </summary>
        private void PR_PasteShortcut_Click(object sender, EventArgs e)
        {
            if (this.PRTab.SelectedTab == this.LibraryTab)
            {
                TreeNode TargetNode = LibrarytreeView.SelectedNode;
                DataStruct.PRTreenode PROriginalNode = OriginalNode as DataStruct.PRTreenode;
                DataStruct.PRTreenode PRTargetNode = TargetNode as DataStruct.PRTreenode;
                if (PROriginalNode != null && PRTargetNode != null)
                {
                    // When IsChildNode reports a relation between source and target, no paste is
                    // attempted; the else branch shows a warning built from the source node's
                    // text.
                    if (!DataControlUtility.ContentLibraryUtility.IsChildNode(OriginalNode, TargetNode))
                    {
                        DataStruct.ShareDataOperatorParam pr = new DataStruct.ShareDataOperatorParam();
                        switch (PROriginalNode.NodeType)
                        {
                            // For an archive source this branch only shows the same-name message
                            // when CheckRepeatName finds a clash; it pastes nothing in either
                            // case.
                            case DataStruct.PRNodeType.ARCHIVE:
                                if (DataControlUtility.ContentLibraryUtility.CheckRepeatName(PROriginalNode.Text, DataStruct.PRNodeType.ARCHIVE, TargetNode))
                                {
                                    // The form window is raised first so the message box shows in
                                    // front of it.
                                    DataStruct.WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_HaveSameNameLibMsg, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                }
                                break;
                            case DataStruct.PRNodeType.CONTENT:
                                // Content is pasted only when CheckRepeatName finds no content of
                                // the same name under the target; otherwise the same-name message
                                // is shown.
                                if (!DataControlUtility.ContentLibraryUtility.CheckRepeatName(PROriginalNode.Text, DataStruct.PRNodeType.CONTENT, TargetNode))
                                {
                                    // A shortcut is made only while the pending operation is Copy;
                                    // with any other NodeOperate value the click does nothing for
                                    // content.
                                    if (NodeOperate == DataControlUtility.TreeNodeOperate.Copy)
                                    {
                                        if (PasteShortCutItem(PROriginalNode, PRTargetNode))
                                        {
                                            // After a successful paste the paste commands stay
                                            // enabled and the shortcut command stays visible, so
                                            // the same source can be pasted again elsewhere; the
                                            // target is expanded to show the new node.
                                            PR_Paste.Enabled = PR_TPaste.Enabled = true;
                                            PR_PasteShortcut.Visible = PR_PasteShortcut.Enabled = true;
                                            TargetNode.Expand();

                                        }
                                    }
                                }
                                else
                                {
                                    DataStruct.WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_HaveSameNameLibMsg, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                break;
                        }
                    }
                    else
                    {
                        DataStruct.WinAPI.SetForegroundWindow(Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + DataStruct.Strings.MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        #endregion

        #region Paste Copy Item


        #region Paste Copy Item
        
        

        /// <summary>
        /// Mode picks the request. DuplicateOverlay sends CreateShortcut with the source's own
        /// ItemDataInfo and adds the resulting node under PRTargetNode, but Done stays false in
        /// that branch. PasteOverlay sends CopyItem with a fresh ItemDataInfo and returns true once
        /// the new node is attached. Any other mode sends nothing and returns false. Mode is passed
        /// by ref but never reassigned here.
        /// </summary>
        private bool PasteCopyItem(DataStruct.PRTreenode PROriginalNode, DataStruct.PRTreenode PRTargetNode, ref DataControlUtility.ApplyMode Mode)
        {
            bool Done = false;
            DataStruct.ShareDataOperatorParam pr = new DataStruct.ShareDataOperatorParam();
            if (Mode == DataControlUtility.ApplyMode.DuplicateOverlay)
            {
                pr.CurrentItemDataInfo = PROriginalNode.Tag as DataStruct.ItemDataInfo;
                pr.ParentTreeNode = PRTargetNode;
                pr.OperateMode = DataStruct.ShareDataOperatorMode.CreateShortcut;
                Acs = new DataStruct.ActionStruct();
                Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                Acs.ActionState = DataStruct.State.Begin;
                Acs.ParameterData = pr;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == DataStruct.State.Completed)
                {
                    TreeNode tn = Acs.Result as TreeNode;
                    if (tn != null)
                    {
                        PRTargetNode.Nodes.Add(tn);
                    }
                }
            }
            else if (Mode == DataControlUtility.ApplyMode.PasteOverlay)
            {
                DataStruct.ItemDataInfo Did = new DataStruct.ItemDataInfo();
                DataStruct.ItemDataInfo tempDid = PROriginalNode.Tag as DataStruct.ItemDataInfo;

                // The copy keeps the source's author, name, path, type and summary, but DataID is
                // left null and both timestamps are set to the current local time. The format is
                // year first, 24-hour and zero padded, and LastModifyTime reuses the same string,
                // so the two always match. OfficeExtVer and OfficeIntVer are not carried over,
                // unlike in PasteShortCutItem.
                Did.DataID = null;
                Did.Author = tempDid.Author;
                Did.CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Did.DataName = tempDid.DataName;
                Did.DataPath = tempDid.DataPath;
                Did.DataType = tempDid.DataType;
                Did.LastModifyTime = Did.CreatedTime;
                Did.Summary = tempDid.Summary;

                // Two summaries travel with the request: NewSummary from the tree node's Summary
                // and Did.Summary from the source item data.
                pr.NewSummary = PROriginalNode.Summary;
                pr.CurrentItemDataInfo = Did;
                pr.ParentTreeNode = PRTargetNode;
                pr.OperateMode = DataStruct.ShareDataOperatorMode.CopyItem;
                Acs = new DataStruct.ActionStruct();
                Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                Acs.ActionState = DataStruct.State.Begin;
                Acs.ParameterData = pr;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == DataStruct.State.Completed)
                {
                    DataStruct.PRTreenode NewNode = Acs.Result as DataStruct.PRTreenode;
                    if (NewNode != null)
                    {
                        // The new node is attached to the tree view's currently selected node
                        // rather than to PRTargetNode.
                        LibrarytreeView.SelectedNode.Nodes.Add(NewNode);
                        Done = true;
                    }
                }
            }
            return Done;
        }
        

        #endregion

        #region Paste ShortCut Item
        /// <summary>
        /// Builds a field-by-field clone of the source item data, keeping DataID, both timestamps
        /// and both Office version fields, and sends it as a CreateShortcut request under
        /// PRTargetNode. Nothing is sent when IsRepeatShortCut reports that the shortcut already
        /// exists under the target. Returns true only when the service completes and returns a
        /// TreeNode, which is added under PRTargetNode.
        /// </summary>
        private bool PasteShortCutItem(DataStruct.PRTreenode PROriginalNode, DataStruct.PRTreenode PRTargetNode)
        {
            bool Done = false;
            if (PROriginalNode != null && PRTargetNode != null)
            {
                DataStruct.ItemDataInfo Did = new DataStruct.ItemDataInfo();
                DataStruct.ItemDataInfo tempDid = PROriginalNode.Tag as DataStruct.ItemDataInfo;
                Did.Author = tempDid.Author;
                Did.CreatedTime = tempDid.CreatedTime;
                Did.DataID = tempDid.DataID;
                Did.DataName = tempDid.DataName;
                Did.DataPath = tempDid.DataPath;
                Did.DataType = tempDid.DataType;
                Did.LastModifyTime = tempDid.LastModifyTime;
                Did.OfficeExtVer = tempDid.OfficeExtVer;
                Did.OfficeIntVer = tempDid.OfficeIntVer;
                Did.Summary = tempDid.Summary;
                if (!DataControlUtility.ContentLibraryUtility.IsRepeatShortCut(PROriginalNode, PRTargetNode))
                {
                    DataStruct.ShareDataOperatorParam pr = new DataStruct.ShareDataOperatorParam();
                    pr.CurrentItemDataInfo = Did;
                    pr.ParentTreeNode = PRTargetNode;
                    pr.OperateMode = DataStruct.ShareDataOperatorMode.CreateShortcut;
                    Acs = new DataStruct.ActionStruct();
                    Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                    Acs.ActionState = DataStruct.State.Begin;
                    Acs.ParameterData = pr;
                    Prs = new PRApplicationlib.PRService();
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == DataStruct.State.Completed)
                    {
                        TreeNode tn = Acs.Result as TreeNode;
                        if (tn != null)
                        {
                            PRTargetNode.Nodes.Add(tn);
                            Done = true;
                        }
                    }
                }
            }
            return Done;
        }

        #endregion

        #region Paste Cut Item
        /// <summary>
        /// Moves one item in two requests. CreateShortcut places it under the target, with the
        /// node's Summary as NewSummary. Only if that yields a node does it send DeleteItem for the
        /// source with IsDeletePermanently false. If the delete does not complete, the new node
        /// stays in the tree, the source node is kept, and false is returned.
        /// </summary>
        private bool PasteCutItem(DataStruct.PRTreenode PROriginalNode, DataStruct.PRTreenode PRTargetNode)
        {
            bool Done = false;
            DataStruct.ShareDataOperatorParam pr = new DataStruct.ShareDataOperatorParam();
            pr.CurrentItemDataInfo = PROriginalNode.Tag as DataStruct.ItemDataInfo;
            pr.ParentTreeNode = PRTargetNode;
            pr.NewSummary = PROriginalNode.Summary;
            pr.OperateMode = DataStruct.ShareDataOperatorMode.CreateShortcut;
            Acs = new DataStruct.ActionStruct();
            Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
            Acs.ActionState = DataStruct.State.Begin;
            Acs.ParameterData = pr;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == DataStruct.State.Completed)
            {
                TreeNode tn = Acs.Result as TreeNode;
                if (tn != null)
                {
                    // The created node is attached to the tree view's selected node, not to
                    // PRTargetNode.
                    LibrarytreeView.SelectedNode.Nodes.Add(tn);
                    // A fresh parameter object is used for the delete, so ParentTreeNode and
                    // NewSummary from the create request are not sent with it.
                    pr = new DataStruct.ShareDataOperatorParam();
                    pr.CurrentItemDataInfo = PROriginalNode.Tag as DataStruct.ItemDataInfo;
                    pr.CurrentNode = PROriginalNode;
                    pr.OperateMode = DataStruct.ShareDataOperatorMode.DeleteItem;
                    pr.IsDeletePermanently = false;
                    Acs = new DataStruct.ActionStruct();                    
                    Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                    Acs.ActionState = DataStruct.State.Begin;
                    Acs.ParameterData = pr;
                    Prs = new PRApplicationlib.PRService();
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == DataStruct.State.Completed)
                    {
                        PROriginalNode.Remove();
                        // With OriginalNode cleared, the click handler above finds no source and
                        // does nothing, so a finished cut cannot be pasted a second time.
                        OriginalNode = null;
                        Done = true;
                    }
                }
            }
            return Done;
        }
        #endregion

        #endregion

        #region Paste Copy Archive
        /// <summary>
        /// Entry always sets ApplyToAll to true and Mode to PasteOverlay through the ref
        /// parameters, overwriting the caller's values, and nothing is sent unless CopyCategoryFlag
        /// is set. For an archive source it sends CopyArchive to create the category under
        /// PRTargetNode. It then copies each child into the new node: archives by recursion and
        /// content by CopyItem. For example, source A with archive child B (holding item x) and
        /// item y yields A' under the target, B' under A', x copied into B' and y copied into A'.
        /// </summary>
        private bool PasteCopyCategory(ref DataStruct.PRTreenode PROriginalNode, ref DataStruct.PRTreenode PRTargetNode, ref DataControlUtility.ApplyMode Mode, ref bool ApplyToAll)
        {
            bool Done = false;
            ApplyToAll = true;
            Mode = DataControlUtility.ApplyMode.PasteOverlay;
            if (CopyCategoryFlag)
            {                
                DataStruct.ShareDataOperatorParam pr = new DataStruct.ShareDataOperatorParam();
                // The source is read as CategoryInfo; the copy is only attempted when NodeType is
                // ARCHIVE.
                DataStruct.CategoryInfo i = PROriginalNode.Tag as DataStruct.CategoryInfo;
                TreeNode tn = null;
                DataStruct.PRTreenode ptn = null;
                if (PROriginalNode != null && PRTargetNode != null)
                {
                    if (PROriginalNode.NodeType == DataStruct.PRNodeType.ARCHIVE)
                    {                        
                        pr.CurrentCategory = i;
                        pr.ParentTreeNode = PRTargetNode;
                        pr.OperateMode = DataStruct.ShareDataOperatorMode.CopyArchive;
                        Acs = new DataStruct.ActionStruct();
                        Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                        Acs.ActionState = DataStruct.State.Begin;
                        Acs.ParameterData = pr;
                        Prs = new PRApplicationlib.PRService();
                        Prs.ParseService(ref Acs);
                        if (Acs.ActionState == DataStruct.State.Completed)
                        {
                            tn = Acs.Result as TreeNode;
                            if (tn != null)
                            {
                                // ptn is the new category node, and every child below is attached
                                // to it rather than to PRTargetNode.
                                ptn = tn as DataStruct.PRTreenode;
                                PRTargetNode.Nodes.Add(tn);
                                // Children are walked only if the source has any; an empty
                                // category still counts as done once its own node is added.
                                if (PROriginalNode.Nodes.Count > 0)
                                {
                                    foreach (DataStruct.PRTreenode p in PROriginalNode.Nodes)
                                    {
                                        DataStruct.PRTreenode u = p;
                                        if (u.NodeType == DataStruct.PRNodeType.ARCHIVE)
                                        {
                                            // The recursive call treats the child as its source
                                            // and the new node ptn as its target. It resets Mode
                                            // and ApplyToAll to the same values, so they stay
                                            // PasteOverlay and true for the whole walk.
                                            PasteCopyCategory(ref u, ref ptn, ref Mode, ref ApplyToAll);
                                        }
                                        else if (u.NodeType == DataStruct.PRNodeType.CONTENT)
                                        {
                                            // The same pr object from the category request is
                                            // reused, so CurrentCategory is still set when the
                                            // CopyItem request is sent; only the item, parent and
                                            // mode fields change.
                                            pr.CurrentItemDataInfo = u.Tag as DataStruct.ItemDataInfo;
                                            pr.ParentTreeNode = ptn;
                                            pr.OperateMode = DataStruct.ShareDataOperatorMode.CopyItem;
                                            Acs = new DataStruct.ActionStruct();
                                            Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                                            Acs.ActionState = DataStruct.State.Begin;
                                            Acs.ParameterData = pr;
                                            Prs = new PRApplicationlib.PRService();
                                            Prs.ParseService(ref Acs);
                                            if (Acs.ActionState == DataStruct.State.Completed)
                                            {
                                                DataStruct.PRTreenode p2 = Acs.Result as DataStruct.PRTreenode;
                                                if (p2 != null)
                                                {
                                                    ptn.Nodes.Add(p2);
                                                }
                                            }
                                        }
                                    }
                                    Done = true;

                                }
                                // Done reflects only the creation of the top-level category node;
                                // results of the child copies and recursive calls do not change
                                // it.
                                Done = true;//All done

                            }
                        }
                    }
                }
            }
            return Done;
        }
        #endregion

        #region Paste Cut Archive
        /// <summary>
        /// Cuts an archive or an item. An archive is recreated at the target with
        /// CreateGlobalCategory and then removed with DeleteCategory; any other node type gets
        /// CreateShortcut and then DeleteItem. Both deletes are sent with IsDeletePermanently
        /// false. In each branch the source node leaves the tree and OriginalNode is cleared only
        /// when the delete completes. ptn is set only in the archive branch, so only archives reach
        /// the child handling at the end.
        /// </summary>
        private bool PasteCutCategory(ref DataStruct.PRTreenode PROriginalNode, ref DataStruct.PRTreenode PRTargetNode)
        {
            bool Done = false;
            DataStruct.ShareDataOperatorParam pr = new DataStruct.ShareDataOperatorParam();
            DataStruct.CategoryInfo ci = PROriginalNode.Tag as DataStruct.CategoryInfo;
            TreeNode tn = null;
            DataStruct.PRTreenode ptn = null;
            if (PROriginalNode.NodeType == DataStruct.PRNodeType.ARCHIVE)
            {
                pr.CurrentCategory = ci;
                pr.ParentTreeNode = PRTargetNode;
                // Unlike PasteCopyCategory, this branch uses CreateGlobalCategory rather than
                // CopyArchive to create the category at the target.
                pr.OperateMode = DataStruct.ShareDataOperatorMode.CreateGlobalCategory;
                Acs = new DataStruct.ActionStruct();
                Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                Acs.ActionState = DataStruct.State.Begin;
                Acs.ParameterData = pr;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == DataStruct.State.Completed)
                {
                    tn = Acs.Result as TreeNode;
                    if (tn != null)
                    {
                        ptn = tn as DataStruct.PRTreenode;
                        PRTargetNode.Nodes.Add(tn);
                        // A fresh parameter object keeps the create request's ParentTreeNode out
                        // of the delete request.
                        pr = new DataStruct.ShareDataOperatorParam();
                        pr.CurrentNode = PROriginalNode;
                        pr.CurrentCategory = PROriginalNode.Tag as DataStruct.CategoryInfo;
                        pr.IsDeletePermanently = false;
                        pr.OperateMode = DataStruct.ShareDataOperatorMode.DeleteCategory;
                        Acs = new DataStruct.ActionStruct();                        
                        Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                        Acs.ActionState = DataStruct.State.Begin;
                        Acs.ParameterData = pr;
                        Prs = new PRApplicationlib.PRService();
                        Prs.ParseService(ref Acs);
                        if (Acs.ActionState == DataStruct.State.Completed)
                        {
                            // The node is detached through its parent's collection, but it keeps
                            // its own Nodes, which the block after both branches reads.
                            PROriginalNode.Parent.Nodes.Remove(PROriginalNode);
                            OriginalNode = null;
                            Done = true;
                        }
                    }
                }
            }
            else
            {
                pr.CurrentItemDataInfo = PROriginalNode.Tag as DataStruct.ItemDataInfo;
                pr.ParentTreeNode = PRTargetNode;
                pr.OperateMode = DataStruct.ShareDataOperatorMode.CreateShortcut;
                Acs = new DataStruct.ActionStruct();
                Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                Acs.ActionState = DataStruct.State.Begin;
                Acs.ParameterData = pr;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == DataStruct.State.Completed)
                {
                    tn = Acs.Result as TreeNode;
                    if (tn != null)
                    {
                        PRTargetNode.Nodes.Add(tn);
                        DataStruct.ItemDataInfo did = PROriginalNode.Tag as DataStruct.ItemDataInfo;
                        // Here the same pr is reused for the delete, so ParentTreeNode from the
                        // create request is still set when DeleteItem is sent.
                        pr.OperateMode = DataStruct.ShareDataOperatorMode.DeleteItem;
                        pr.CurrentItemDataInfo = did;
                        pr.CurrentNode = PROriginalNode;
                        pr.IsDeletePermanently = false;
                        Acs = new DataStruct.ActionStruct();
                        Acs.ActionID = DataStruct.ActionID.ShareDataOperator;
                        Acs.ActionState = DataStruct.State.Begin;
                        Acs.Message = "";
                        Acs.ParameterData = pr;
                        Prs = new PRApplicationlib.PRService();
                        Prs.ParseService(ref Acs);
                        if (Acs.ActionState == DataStruct.State.Completed)
                        {
                            PROriginalNode.Remove();
                            OriginalNode = null;
                            Done = true;
                        }
                    }
                }
            }
            // Runs once the category was created at the target and the original deleted: the
            // removed node's children are linked under the new node (a copy of the list, since
            // each move removes the child).
            if (Done && ptn != null && PROriginalNode.Nodes.Count > 0)
            {
                TreeNode[] ChildNodes = new TreeNode[PROriginalNode.Nodes.Count];
                PROriginalNode.Nodes.CopyTo(ChildNodes, 0);
                foreach (DataStruct.PRTreenode p in ChildNodes)
                {
                    DataStruct.PRTreenode u = p;
                    // This is the static PasteCutCategory in ContentLibraryUtility, not this
                    // method; it is given each child of the removed node and the new node ptn.
                    DataControlUtility.ContentLibraryUtility.PasteCutCategory(ref u, ref ptn);
                }
            }
            // True only when both the create and the delete requests completed for the top-level
            // node.
            return Done;
        }
        #endregion

        #endregion
    }
}
