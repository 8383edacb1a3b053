/*
 * Pastes the node held in OriginalNode into the folder selected in FieldTreeView, either copying
 * it or moving it depending on NodeOperate. btnPaste_Click first checks focus, nulls, editing
 * state, that the target is not inside the source, and whether the name is already taken. It then
 * hands folders to PasteCopyCategory or ContentLibraryUtility.PasteCutCategory and items to
 * PasteCopyItem or PasteCutItem. Each helper fills a ShareDataOperatorParam, wraps it in an
 * ActionStruct kept in the shared Acs field, and runs it through a new PRService kept in Prs; only
 * on State.Succeed is the returned node added to the tree. A move is a copy followed by a
 * non-permanent delete of the source, after which OriginalNode is cleared so the same node cannot
 * be pasted again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FieldManager.Properties;
using DevComponents.DotNetBar;
using PRXMLClass;
using PRApplicationlib;
using DataStruct;
using DataControlUtility;
using DataStruct.Strings;
using DataControlUtility.Controls;

namespace FieldManager
{
    public partial class FieldManager :  Form
    {
        #region 粘贴相关

        /// <summary>
        /// 粘贴功能
        /// </summary>
        private void btnPaste_Click(object sender, EventArgs e)
        {
            // There are two branches, one for the tree and one for the list view. Both paste into
            // FieldTreeView.SelectedNode, so a paste with the list focused still lands in the
            // folder currently selected in the tree. If neither control has focus, nothing
            // happens.
            if (FieldTreeView.Focused)
            {
                PRTreenode TargetNode = FieldTreeView.SelectedNode as PRTreenode;
                PRTreenode OriginalNodeTreeNode = OriginalNode as PRTreenode;   //粘贴源节点

                // OriginalNode holds the node to paste. After a successful move it is null, so a
                // further paste stops here without any message.
                if (OriginalNodeTreeNode != null && TargetNode != null)     //源节点不为空
                {
                    // Only the tree branch refuses to paste while the target's label is being
                    // edited; the list view branch below has no such check.
                    if (!TargetNode.IsEditing)      //目标节点不在编辑状态
                    {
                        //检查目标节点是否为源节点的子节点
                        if (!ContentLibraryUtility.IsChildNode(OriginalNode, FieldTreeView.SelectedNode))
                        {
                            // Only Category and Item sources are handled. A source of any other
                            // node type falls through with no action and no message.
                            if (PRNodeType.Category == OriginalNodeTreeNode.NodeType)    //如果是文件夹，则无选项
                            {
                                // A folder of the same name under the target stops the paste with
                                // a message before any service call is made.
                                if (!ContentLibraryUtility.CheckRepeatName(OriginalNodeTreeNode.Text, PRNodeType.Category, TargetNode))    //检查是否存在同名
                                {
                                    switch (this.NodeOperate)
                                    {
                                        case TreeNodeOperate.Copy:
                                            // Mode and ApplyToAll are passed by ref, but
                                            // PasteCopyCategory overwrites them with AllAccept and
                                            // true on entry, so these starting values never reach
                                            // the copy.
                                            ApplyMode Mode = ApplyMode.OneReject;
                                            bool ApplyToAll = true;
                                            //复制一个目录 :AllAccept全部同意，把目录下所有的子目录treenode都放至目标节点下
                                            if (PasteCopyCategory(ref OriginalNodeTreeNode, ref TargetNode, ref Mode, ref ApplyToAll))  //添加目录
                                            {
                                                // After a copy the source stays in OriginalNode and
                                                // paste stays enabled, so the same node can be
                                                // pasted again into other folders.
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            break;
                                        case TreeNodeOperate.Cut:
                                            // Folders are moved with
                                            // ContentLibraryUtility.PasteCutCategory, not with the
                                            // PasteCutCategory of this class.
                                            if (ContentLibraryUtility.PasteCutCategory(ref OriginalNodeTreeNode, ref TargetNode))         //添加目录
                                            {
                                                OriginalNode = null;        //置空资源管理器中复制的对象
                                                // A successful move clears the source and disables
                                                // paste, because the node it named has been deleted
                                                // from its old place. On failure paste is re-enabled
                                                // so the user can try again.
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = false;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            else
                                            {
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                            }
                                            break;

                                        case TreeNodeOperate.None:
                                            //证明此节点是通过复制放置在内存中的，而不是通过剪切，粘贴后不需要更改NavTreeView中原来的节点布局
                                            break;

                                    }
                                }
                                else
                                {
                                    //主窗口置前
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                                }
                            }
                            else if (PRNodeType.Item == OriginalNodeTreeNode.NodeType)   //如果是资源，粘贴
                            {
                                if (!ContentLibraryUtility.CheckRepeatName(OriginalNodeTreeNode.Text, PRNodeType.Item, TargetNode))     //是否存在同名
                                {
                                    switch (this.NodeOperate)
                                    {
                                        case TreeNodeOperate.Copy:
                                            //粘贴一个节点
                                            ApplyMode Mode = ApplyMode.OneReject;
                                            // Mode is OneReject here, so PasteCopyItem takes its
                                            // branch that builds a fresh ItemDataInfo and sends a
                                            // RefuseItemCopy request.
                                            if (PasteCopyItem(OriginalNodeTreeNode, TargetNode, ref Mode))              //添加资源
                                            {
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            break;
                                        case TreeNodeOperate.Cut:
                                            if (PasteCutItem(OriginalNodeTreeNode, TargetNode))             //添加资源
                                            {
                                                OriginalNode = null;                                    //置空资源管理器中复制的对象
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = false;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            else
                                            {
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                            }
                                            break;
                                        case TreeNodeOperate.None:
                                            //证明此节点是通过复制放置在内存中的，而不是通过剪切，粘贴后不需要更改NavTreeView中原来的节点布局
                                            break;
                                    }
                                }
                                else
                                {
                                    //主窗口置前
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }              
                        else
                        {
                            //主窗口置前
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            // This is reached when the target is the source itself or lies inside
                            // it. The message is built by joining two resource strings around the
                            // source node's text.
                            PRMessageBox.Show(MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            else if (FM_ListView.Focused)
            {
                PRTreenode TargetNode = FieldTreeView.SelectedNode as PRTreenode;
                PRTreenode OriginalNodeTreeNode = OriginalNode as PRTreenode;   //粘贴源节点

                // This branch repeats the tree branch's checks except for IsEditing, and switches
                // on the node type instead of using if/else.
                if (OriginalNodeTreeNode != null && TargetNode != null)     //源节点与目标节点不为空
                {
                    if (!ContentLibraryUtility.IsChildNode(OriginalNode, FieldTreeView.SelectedNode))
                    {
                        switch (OriginalNodeTreeNode.NodeType)
                        {
                            case PRNodeType.Category:
                                if (!ContentLibraryUtility.CheckRepeatName(OriginalNodeTreeNode.Text, PRNodeType.Category, TargetNode))    //检查是否存在同名
                                {
                                    switch (this.NodeOperate)
                                    {
                                        case TreeNodeOperate.Copy:
                                            ApplyMode Mode = ApplyMode.OneReject;
                                            bool ApplyToAll = true;
                                            if (PasteCopyCategory(ref OriginalNodeTreeNode, ref TargetNode, ref Mode, ref ApplyToAll))  //添加目录
                                            {
                                                // Clearing the selection before assigning TargetNode
                                                // again turns the assignment into a real change of
                                                // selection, so the view is refreshed for the target
                                                // folder after the paste.
                                                FieldTreeView.SelectedNode = null;
                                                FieldTreeView.SelectedNode = TargetNode;
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            break;
                                        case TreeNodeOperate.Cut:
                                            if (ContentLibraryUtility.PasteCutCategory(ref OriginalNodeTreeNode, ref TargetNode))         //添加目录
                                            {
                                                // The same clear-and-reselect refreshes the view
                                                // after a folder move, done before OriginalNode is
                                                // cleared and paste is disabled.
                                                FieldTreeView.SelectedNode = null;
                                                FieldTreeView.SelectedNode = TargetNode;
                                                OriginalNode = null;        //置空资源管理器中复制的对象
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = false;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            else
                                            {
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                            }
                                            break;

                                        case TreeNodeOperate.None:
                                            //证明此节点是通过复制放置在内存中的，而不是通过剪切，粘贴后不需要更改NavTreeView中原来的节点布局
                                            break;

                                    }
                                }
                                else
                                {
                                    //主窗口置前
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                break;

                            case PRNodeType.Item:
                                if (!ContentLibraryUtility.CheckRepeatName(OriginalNodeTreeNode.Text, PRNodeType.Item, TargetNode))     //是否存在同名
                                {
                                    switch (this.NodeOperate)
                                    {
                                        case TreeNodeOperate.Copy:
                                            //粘贴一个节点
                                            ApplyMode Mode = ApplyMode.OneReject;
                                            // Mode starts as OneReject, so the copied item gets a
                                            // new data record with a null DataID rather than
                                            // reusing the source's record.
                                            if (PasteCopyItem(OriginalNodeTreeNode, TargetNode, ref Mode))              //添加资源
                                            {
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            break;
                                        case TreeNodeOperate.Cut:
                                            // The selection is not reset here for items:
                                            // PasteCutItem resets it itself on success, and
                                            // PasteCopyItem adds its new row to FM_ListView
                                            // directly.
                                            if (PasteCutItem(OriginalNodeTreeNode, TargetNode))             //添加资源
                                            {
                                                OriginalNode = null;                                    //置空资源管理器中复制的对象
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = false;
                                                FieldTreeView.SelectedNode.Expand();
                                            }
                                            else
                                            {
                                                this.btItmPaste.Enabled = this.btnPaste.Enabled = true;
                                            }
                                            break;
                                        case TreeNodeOperate.None:
                                            //证明此节点是通过复制放置在内存中的，而不是通过剪切，粘贴后不需要更改NavTreeView中原来的节点布局
                                            break;
                                    }
                                }
                                else
                                {
                                    //主窗口置前
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.CopyItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                break;
                        }
                    }
                    else
                    {
                        //主窗口置前
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr._CL_Warning_CannotCopy + OriginalNode.Text + MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// 复制粘贴一个资源节点至目标节点（在目录树下）
        /// </summary>
        /// <param name="PROriginalNode">需要复制粘贴的节点</param>
        /// <param name="PRTargetNode">目标节点</param>
        /// <param name="Mode">应用方式（应用此次的结果集至以后所有操作，或者只是应用于此次）</param>
        /// <returns>执行是否成功</returns>
        private bool PasteCopyItem(PRTreenode PROriginalNode, PRTreenode PRTargetNode, ref ApplyMode Mode)
        {
            // The method returns true only when the service succeeds and returns a node. That node
            // is then added both under PRTargetNode and as a row in FM_ListView. Any Mode other
            // than OneAccept or OneReject leaves the result false, and this method never changes
            // Mode.
            bool IsResult = false;                                      //操作最终结果

            #region PasteCopyItem
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            if (Mode == ApplyMode.OneAccept)                            //如果是同意操作，不需要更改源资源名称
            {
                //有服务支持返回此节点的复制节点并返回
                Param.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
                Param.ParentTreeNode = PRTargetNode;
                Param.OperateMode = ShareDataOperatorMode.ItemCopy;
                // Acs and Prs are shared fields, so each service call overwrites the previous
                // action; the result must be read from Acs before the next call.
                Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                // Any state other than Succeed, or a Result that is not a node, returns false and
                // leaves both the tree and the list unchanged.
                if (Acs.ActionState == State.Succeed)
                {
                    // The accept branch adds any TreeNode result. The reject branch below requires
                    // a PRTreenode, or the paste counts as failed.
                    TreeNode ResultNode = Acs.Result as TreeNode;
                    if (ResultNode != null)
                    {
                        PRTargetNode.Nodes.Add(ResultNode);
                        //根据节点创建一个ListViewItem
                        ListViewItem lvItem;
                        // CreateListViewItem builds the row from the new node through an out
                        // parameter. Adding the row makes the list view show the pasted item
                        // without a reload.
                        ContentLibraryUtility.CreateListViewItem(ResultNode, out lvItem);
                        FM_ListView.AddItem(lvItem);

                        IsResult = true;
                    }
                }
            }
            else if (Mode == ApplyMode.OneReject)                       //如果是拒绝操作，需要拷贝一个源节点，然后更改名字
            {
                // The reject path sends a new ItemDataInfo instead of the source's own. DataID is
                // set to null, and both creation and last-modified times are set to the current
                // local time in year-month-day hour:minute:second form, 24-hour. Name, path, type,
                // author and summary are carried over from the source.
                ItemDataInfo Info = new ItemDataInfo();
                //复制一个
                ItemDataInfo DataInfo = PROriginalNode.Tag as ItemDataInfo;
                //对Info属性值赋值
                Info.DataID = null;
                Info.Author = DataInfo.Author;
                Info.CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Info.DataName = DataInfo.DataName;
                Info.DataPath = DataInfo.DataPath;
                Info.DataType = DataInfo.DataType;
                Info.LastModifyTime = Info.CreatedTime;
                Info.Summary = DataInfo.Summary;

                // NewSummary comes from the tree node's own Summary, separately from the Summary
                // copied out of the data info into Info.
                Param.NewSummary = PROriginalNode.Summary;
                Param.CurrentItemDataInfo = Info;
                Param.ParentTreeNode = PRTargetNode;
                Param.OperateMode = ShareDataOperatorMode.RefuseItemCopy;

                Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                Prs = new PRService();

                Prs.ParseService(ref Acs);

                if (Acs.ActionState == State.Succeed)
                {
                    PRTreenode PRTreeNode = Acs.Result as PRTreenode;
                    if (PRTreeNode != null)
                    {
                        PRTargetNode.Nodes.Add(PRTreeNode);//粘贴子节点节点
                        //根据节点创建一个ListViewItem
                        ListViewItem lvItem;
                        ContentLibraryUtility.CreateListViewItem(PRTreeNode, out lvItem);
                        FM_ListView.AddItem(lvItem);

                        IsResult = true;
                    }
                }

            }
            #endregion  //PasteCopyItem
            return IsResult;
        }

        /// <summary>
        /// 粘贴快捷方式：一个节点实际内容可以被多个快捷方式节点指向
        /// </summary>
        /// <param name="PROriginalNode">源节点</param>
        /// <param name="PRTargetNode">目标节点</param>
        /// <returns>是否创建成功</returns>
        private bool PasteShortCutItem(PRTreenode PROriginalNode, PRTreenode PRTargetNode)
        {
            // The method proceeds only when both nodes are non-null and IsRepeatShortCut returns
            // false for this source and target. It returns true only if the ItemCopy action then
            // succeeds with a node. Unlike PasteCopyItem, it adds nothing to FM_ListView.
            bool IsResult = false; //操作最终结果

            #region
            if (PROriginalNode != null && PRTargetNode != null)
            {
                //检查粘贴快捷方式是否与源节点相同
                ItemDataInfo itemInfo = PROriginalNode.Tag as ItemDataInfo;
                if (!ContentLibraryUtility.IsRepeatShortCut(PROriginalNode, PRTargetNode))
                {
                    ShareDataOperatorParam Param = new ShareDataOperatorParam();
                    Param.CurrentItemDataInfo = itemInfo;
                    Param.ParentTreeNode = PRTargetNode;
                    // The shortcut is requested in ItemCopy mode with the source's own
                    // ItemDataInfo, so the service receives the original data record rather than a
                    // freshly built one as in the reject copy.
                    Param.OperateMode = ShareDataOperatorMode.ItemCopy;
                    Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                    Prs = new PRService();
                    Prs.ParseService( ref Acs);
                    if (Acs.ActionState == State.Succeed)
                    {
                        TreeNode ResultNode = Acs.Result as TreeNode;
                        if (ResultNode != null)
                        {
                            PRTargetNode.Nodes.Add(ResultNode);
                            IsResult = true;
                        }
                    }

                }
            }
            #endregion
            return IsResult;
        }

        /// <summary>
        /// 粘贴剪切的资源
        /// </summary>
        /// <param name="PROriginalNode">需要粘贴的节点</param>
        /// <param name="PRTargetNode">目标节点</param>
        /// <returns>是否剪切粘贴成功</returns>
        private bool PasteCutItem(PRTreenode PROriginalNode, PRTreenode PRTargetNode)
        {
            // A move takes two service calls. ItemCopy places a node under the target, then
            // ItemDelete with IsDeletePermanently false removes the source's record. The source
            // node is removed from the tree and true returned only when both calls succeed. If the
            // delete fails, the node already added under the target stays there and false is
            // returned.
            bool IsResult = false; //操作最终结果

            #region PasteCutItem
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            // PROriginalNode is read with no null check, so the caller must have checked it, as
            // btnPaste_Click does.
            Param.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
            Param.ParentTreeNode = PRTargetNode;
            Param.NewSummary = PROriginalNode.Summary;
            Param.OperateMode = ShareDataOperatorMode.ItemCopy;
            Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
            Prs = new PRService();
            Prs.ParseService(ref Acs);

            if (Acs.ActionState == State.Succeed)
            {
                TreeNode ResultNode = Acs.Result as TreeNode;
                if (ResultNode != null)
                {
                    //向目标TreeNode中添加节点
                    PRTargetNode.Nodes.Add(ResultNode);
                    // A fresh Param is built for the delete, so neither the ParentTreeNode nor the
                    // NewSummary set for the copy is sent with it.
                    Param = new ShareDataOperatorParam();
                    Param.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
                    Param.CurrentNode = PROriginalNode;
                    Param.OperateMode = ShareDataOperatorMode.ItemDelete;
                    Param.IsDeletePermanently = false;
                    Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                    Prs = new PRService();
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.Succeed)
                    {
                        //从资源树中移除源节点
                        PROriginalNode.Remove();
                        // OriginalNode is cleared here as well as by btnPaste_Click after a true
                        // result.
                        OriginalNode = null;

                        //将资源树中的选择节点清空以便重新选中画面更新
                        FieldTreeView.SelectedNode = null;
                        FieldTreeView.SelectedNode = PRTargetNode;

                        IsResult = true;
                    }

                }
            }
            #endregion PasteCutItem
            return IsResult;
        }

        /// <summary>
        /// 复制粘贴一个目录节点至目标节点（在目录树下）
        /// </summary>
        /// <param name="PROriginalNode">需要复制粘贴的节点</param>
        /// <param name="PRTargetNode">目标节点</param>
        private bool PasteCopyCategory(ref PRTreenode PROriginalNode, ref PRTreenode PRTargetNode, ref ApplyMode Mode, ref bool ApplyToAll)
        {
            // The method copies a node and, recursively, every node beneath it. The return value
            // reflects only the node passed in: true when it is a folder whose CategoryCopy
            // succeeded. It stays false for an item, even a copied one, and when CopyCategoryFlag
            // is false. The results of the recursive calls are ignored.
            bool IsResult = false;          //操作最终结果

            #region PasteCopyCategory
            // Both ref values are overwritten on every entry, including each recursive call.
            // Whatever a caller passed is discarded, and the item copies below take the accept
            // branch.
            ApplyToAll = true;              //默认将此次选择同意全部应用
            Mode = ApplyMode.AllAccept;
            // CopyCategoryFlag is a field. When it is false, the call does nothing, makes no
            // recursive calls, and returns false.
            if (CopyCategoryFlag)           //复制目录标志
            {

                ShareDataOperatorParam Param = new ShareDataOperatorParam();
                CategoryInfo Info = PROriginalNode.Tag as CategoryInfo;   //复制一个

                TreeNode treeNode = null;
                PRTreenode PRTreeNode = null;
                if (PROriginalNode != null && PRTargetNode != null)
                {
                    if (PROriginalNode.NodeType == PRNodeType.Category)     //新节点是文件夹
                    {
                        Param.CurrentCategory = Info;
                        Param.ParentTreeNode = PRTargetNode;
                        // CategoryCopy is sent with the folder's CategoryInfo and the target; the
                        // folder's children are then pasted by the recursion below.
                        Param.OperateMode = ShareDataOperatorMode.CategoryCopy;
                        Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                        Prs = new PRService();
                        Prs.ParseService(ref Acs);
                        if (Acs.ActionState == State.Succeed)
                        {
                            treeNode = Acs.Result as TreeNode;
                            if (treeNode != null)
                            {
                                // PRTreeNode holds the new folder node and becomes the target for
                                // the children. If the result is not a PRTreenode, it stays null.
                                PRTreeNode = treeNode as PRTreenode;
                                PRTargetNode.Nodes.Add(treeNode);
                                IsResult = true;
                            }
                        }
                    }
                    else  
                    {
                        // An item is copied with its own ItemDataInfo under the target, keeping
                        // its name, and IsResult is left unchanged.
                        if (Mode == ApplyMode.OneAccept || Mode == ApplyMode.AllAccept)                //如果是同意操作，不需要更改源资源名称
                        {
                            //有服务支持返回此节点的复制节点并返回
                            Param.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;
                            Param.ParentTreeNode = PRTargetNode;
                            Param.OperateMode = ShareDataOperatorMode.ItemCopy;
                            Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                            Prs = new PRService();
                            Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Succeed)
                            {
                                treeNode = Acs.Result as TreeNode;
                                if (treeNode != null)
                                {
                                    PRTargetNode.Nodes.Add(treeNode);
                                }
                            }
                        }
                        else if (Mode == ApplyMode.OneReject)                 //如果是拒绝操作，需要拷贝一个源节点，然后更改名字
                        {
                            //复制一个
                            Param.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;   
                            Param.ParentTreeNode = PRTargetNode;
                            Param.OperateMode = ShareDataOperatorMode.RefuseItemCopy;
                            Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                            Prs = new PRService();

                            Prs.ParseService(ref Acs);

                            if (Acs.ActionState == State.Succeed)
                            {
                                PRTreenode itemNode = Acs.Result as PRTreenode;
                                if (itemNode != null)
                                {
                                    PRTargetNode.Nodes.Add(itemNode);//粘贴子节点节点
                                }
                            }
                        }
                        else
                        {
                            CopyCategoryFlag = false;
                        }
                    }
                    #region 遍历子目录
                    //遍历子目录粘贴处理
                    if (PROriginalNode.Nodes.Count > 0)
                    {
                        // Children are visited depth-first in collection order, with the new
                        // folder copy as their target. For example, copying folder A that holds
                        // folder B and item c under T first adds A' under T. It then copies B
                        // under A', with B's contents under the copy of B, and finally c under A'.
                        // When the folder copy fails, or the node is an item, PRTreeNode is null
                        // and each recursive call stops at its null check after resetting Mode.
                        foreach (PRTreenode node in PROriginalNode.Nodes)
                        {
                            // A foreach iteration variable cannot be passed by ref, so it is
                            // copied into o first.
                            PRTreenode o = node;
                            PasteCopyCategory(ref o, ref PRTreeNode, ref Mode, ref ApplyToAll);

                        }
                    }
                    #endregion
                }
            }
            #endregion PasteCopyCategory
            return IsResult;
        }

        /// <summary>
        /// 剪切粘贴一个目录节点至目标节点（在目录树下）
        /// </summary>
        /// <param name="PROriginalNode">需要粘贴的节点</param>
        /// <param name="PRTargetNode">目标节点</param>
        private bool PasteCutCategory(ref PRTreenode PROriginalNode, ref PRTreenode PRTargetNode)
        {
            // A folder is moved with CategoryCut followed by a non-permanent CategoryDelete. An
            // item is moved with ItemCopy followed by ItemDelete. In both cases the source node is
            // removed from the tree only when both calls succeed, and after a folder move its
            // children are moved under the new folder node.
            bool IsResult = false; //操作最终结果

            #region PasteCutCategory
            ShareDataOperatorParam Param = new ShareDataOperatorParam();
            CategoryInfo Info = PROriginalNode.Tag as CategoryInfo;

            TreeNode treeNode = null;
            PRTreenode PRTreeNode = null;

            // PROriginalNode must be non-null, because its Tag and NodeType are read above and
            // here without a check.
            if (PROriginalNode.NodeType == PRNodeType.Category)     //新节点是目录
            {
                Param.CurrentCategory = Info;
                Param.ParentTreeNode = PRTargetNode;
                Param.OperateMode = ShareDataOperatorMode.CategoryCut;
                Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Succeed)
                {
                    treeNode = Acs.Result as TreeNode;
                    if (treeNode != null)       //向目标TreeNode中添加节点
                    {
                        //向目标TreeNode中添加节点
                        PRTreeNode = treeNode as PRTreenode;
                        PRTargetNode.Nodes.Add(treeNode);

                        Param = new ShareDataOperatorParam();
                        Param.CurrentNode = PROriginalNode;
                        Param.CurrentCategory = PROriginalNode.Tag as CategoryInfo;
                        Param.IsDeletePermanently = false;
                        Param.OperateMode = ShareDataOperatorMode.CategoryDelete;
                        Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };

                        Prs = new PRService();
                        Prs.ParseService(ref Acs);
                        if (Acs.ActionState == State.Succeed)
                        {
                            // Removing through Parent.Nodes requires the source to have a parent.
                            // A removed TreeNode keeps its own child nodes, which is what the loop
                            // below moves.
                            PROriginalNode.Parent.Nodes.Remove(PROriginalNode);
                            OriginalNode = null;
                            IsResult = true;
                        }
                    }
                }
            }
            else//新节点是资源
            {
                Param.CurrentItemDataInfo = PROriginalNode.Tag as ItemDataInfo;   //复制一个
                Param.ParentTreeNode = PRTargetNode;
                Param.OperateMode = ShareDataOperatorMode.ItemCopy;
                Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                Prs = new PRService();

                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Succeed)
                {
                    treeNode = Acs.Result as TreeNode;
                    if (treeNode != null)       //向目标TreeNode中添加节点
                    {
                        //向目标TreeNode中添加节点
                        PRTargetNode.Nodes.Add(treeNode);

                        // Info2 is the source's own data info, so the delete targets the source
                        // item's own record.
                        ItemDataInfo Info2 = PROriginalNode.Tag as ItemDataInfo;

                        // The Param object from the copy is reused, so ParentTreeNode still points
                        // at the target when the delete is sent. Only the mode, the data info, the
                        // node and the permanence flag are changed.
                        Param.OperateMode = ShareDataOperatorMode.ItemDelete;
                        Param.CurrentItemDataInfo = Info2;
                        Param.CurrentNode = PROriginalNode;
                        Param.IsDeletePermanently = false;
                        Acs = new ActionStruct { ActionID = ActionID.ShareDataOperator, ActionState = State.Start, ParameterData = Param };
                        Acs.Message = "";
                        Prs = new PRService();

                        Prs.ParseService(ref Acs);
                        if (Acs.ActionState == State.Succeed)
                        {
                            //从资源树中移除源节点
                            PROriginalNode.Remove();
                            OriginalNode = null;
                            IsResult = true;
                        }
                    }
                }
            }

            #region 遍历子目录
            //遍历子目录粘贴处理
            if (IsResult && PRTreeNode != null && PROriginalNode.Nodes.Count > 0)
            {
                // This runs only after a folder was moved, because PRTreeNode is set only in the
                // folder branch; a moved item never reaches it. The children are first copied into
                // an array, so the loop does not walk PROriginalNode.Nodes directly while its
                // members are being moved.
                TreeNode[] ChildNodes = new TreeNode[PROriginalNode.Nodes.Count];
                PROriginalNode.Nodes.CopyTo(ChildNodes, 0);
                foreach (PRTreenode node in ChildNodes)
                {
                    PRTreenode newNode = node;
                    // Each child is moved by ContentLibraryUtility.PasteCutCategory under the new
                    // folder node, once the folder was moved.
                    ContentLibraryUtility.PasteCutCategory(ref newNode, ref PRTreeNode);

                }
            }
            #endregion
            #endregion PasteCutCategory
            // As in PasteCopyCategory, the result covers only this node; the moves of its children
            // do not change it.
            return IsResult;
        }
        #endregion //粘贴相关
    }
}
