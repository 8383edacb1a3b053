/*
 * Handles in-place renaming of items in the field list view, plus the form's navigation, panel and
 * activation events. A rename starts in BeforeLabelEdit, which may switch shortcut keys off. It
 * ends in AfterLabelEdit, which checks the trimmed label and then either renames a folder through
 * a share-data service request or passes other node types to RenameItemListViewItem; it switches
 * the keys back on unless it reopened the editor. The back, forward and up buttons call the tree
 * view, which reports what moves are possible through the navigation handler. Activation and
 * deactivation recompute or grey out the copy, cut and paste buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DataStruct;
using DataStruct.Strings;
using DataControlUtility;
using System.Drawing.Imaging;
using DataControlUtility.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.VisualStyles;




namespace FieldManager
{
    public partial class FieldManager : Form
    {
        /// <summary>
        /// Commits an in-place rename from the list view. Every check works on the trimmed label,
        /// and a failed check cancels the edit, shows a message and reopens the editor so the user
        /// can retry. Shortcut keys are switched back on at the end on every path that does not
        /// reopen the editor, including a null label when the user escapes the edit.
        /// </summary>
        void FM_ListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The sender is expected to be the list view, and each ListViewItem's Tag carries its
            // PRTreenode; an item whose Tag is not a PRTreenode falls through untouched.
            ListViewEx LView = sender as ListViewEx;
            ShareDataOperatorParam SDOP = new ShareDataOperatorParam();
            bool editReopened = false;
            // A negative item index skips all processing, but shortcut keys are still restored at
            // the end.
            if (e.Item >= 0)
            {
                ListViewItem LVItem = LView.Items[e.Item];
                PRTreenode Node = LVItem.Tag as PRTreenode;
                if (Node != null)
                {
                    if (e.Label != null)
                    {
                        if (e.Label.TrimStart().TrimEnd() != "" && e.Label.TrimStart().TrimEnd().Length > 0)
                        {
                            if (e.Label.TrimStart().TrimEnd().Length <= ConstVariablesStr.FolderNameLength)
                            {
                                if (e.Label.TrimStart().TrimEnd().IndexOfAny(ConstVariablesStr.ForbidChars) == -1)
                                {
                                    // The edit is cancelled up front so the list view does not
                                    // apply the raw label itself; the item text is set by hand
                                    // only after a successful rename, which keeps untrimmed or
                                    // rejected text out of the view.
                                    e.CancelEdit = true;
                                    if (Node.NodeType == PRNodeType.FolderNode)
                                    {
                                        bool hasRepeatNode = false;
                                        // Compares the trimmed new name with the node's current
                                        // text, type and parent; a clash shows a warning and
                                        // reopens the editor instead of sending a request.
                                        hasRepeatNode = ContentLibraryUtility.CheckRepeatRename(e.Label.TrimStart().TrimEnd(), Node.Text, Node.NodeType, Node.Parent);
                                        if (!hasRepeatNode)
                                        {
                                            SDOP.CurrentNode = Node;
                                            SDOP.NewNodeText = e.Label.TrimStart().TrimEnd();
                                            SDOP.OperateMode = ShareDataOperatorMode.RenameNode;

                                            // The rename is sent as a request ActionStruct
                                            // carrying the ShareDataOperatorParam; ParseService
                                            // takes it by reference and sets ActionState and
                                            // Result on it.
                                            Acs = new ActionStruct();
                                            Acs.ActionID = ActionID.DoShareDataOperator;
                                            Acs.ActionState = State.Request;
                                            Acs.ParameterData = SDOP;
                                            Prs = new PRApplicationlib.PRService();
                                            Prs.ParseService(ref Acs);
                                            // Any state other than Accept leaves the edit
                                            // cancelled, so the old label stays.
                                            if (Acs.ActionState == State.Accept)
                                            {
                                                CategoryInfo Info = Acs.Result as CategoryInfo;

                                                // An accepted request whose Result is not a
                                                // CategoryInfo changes nothing, and the item keeps
                                                // its old text.
                                                if (Info != null)
                                                {
                                                    // The list item, the tree node text and the node Tag
                                                    // are all updated, so the list and the tree agree
                                                    // and the node holds the returned category.
                                                    LView.Items[e.Item].Text = e.Label.TrimStart().TrimEnd();
                                                    Node.Text = e.Label.TrimStart().TrimEnd();
                                                    Node.Tag = Info;
                                                    FM_ListView.Refresh();
                                                }

                                            }
                                            else
                                            {
                                                e.CancelEdit = true;
                                            }
                                        }
                                        else
                                        {
                                            e.CancelEdit = true;
                                            // Brings the form to the foreground before the modal
                                            // message box so the warning shows over it.
                                            WinAPI.SetForegroundWindow((int)Handle);
                                            PRMessageBox.Show(e.Label + DataStruct.Strings.MsgBoxStr._CL_Warning_RenameRepeatName, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            // Setting this flag keeps shortcut keys disabled,
                                            // because BeginEdit starts a new edit whose own
                                            // AfterLabelEdit will restore them.
                                            editReopened = true;
                                            LView.Items[e.Item].BeginEdit();
                                        }
                                    }
                                    else
                                    {
                                        // Nodes other than folders are renamed by
                                        // RenameItemListViewItem, which receives the event args
                                        // with CancelEdit already set, together with the tree's
                                        // first root node.
                                        RenameItemListViewItem(e,Node,this.FieldTreeView.Nodes[0]);
                                        
                                        FM_ListView.Refresh();
                                    }
                                }
                                else
                                {
                                    // Reached when the trimmed label contains any character from
                                    // ForbidChars; the length check has already passed at this
                                    // point.
                                    e.CancelEdit = true;
                                    WinAPI.SetForegroundWindow((int)Handle);

                                    PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_Error_ForbidCharacters, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    editReopened = true;
                                    LView.Items[e.Item].BeginEdit();
                                }
                            }
                            else
                            {
                                // Length is measured after trimming, so a label of exactly
                                // FolderNameLength characters plus surrounding spaces is accepted;
                                // one more non-space character lands here.
                                e.CancelEdit = true;
                                WinAPI.SetForegroundWindow((int)Handle);

                                PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_Error_FolderNameTooLong, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                editReopened = true;
                                LView.Items[e.Item].BeginEdit();
                            }
                        }
                        else
                        {
                            // A label made only of whitespace trims to empty. The message depends
                            // on whether the node holds a category or a field, and the editor is
                            // reopened either way.
                            e.CancelEdit = true;
                            if (Node != null)
                            {
                                if (Node.Tag is CategoryInfo)
                                {
                                    WinAPI.SetForegroundWindow((int)Handle);
                                    PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_Warning_FolderNameNull, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else if (Node.Tag is ItemDataInfo)
                                {
                                    WinAPI.SetForegroundWindow((int)Handle);
                                    PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._FM_Warning_FieldNameNull, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }

                                editReopened = true;
                                LView.Items[e.Item].BeginEdit();
                            }
                        }
                    }
                }
            }
            // Pairs with DisableShortCutKey in FM_ListView_BeforeLabelEdit; an escaped edit with a
            // null label, or a negative item index, still reaches here.
            if (!editReopened)
                ISCManager.EnableShortCutKey();
        }



        /// <summary>
        /// 编辑前要取消快捷键
        /// </summary>
        void FM_ListView_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Shortcut keys are turned off only when an item is selected and one has focus;
            // otherwise they stay active during the edit, while AfterLabelEdit still calls
            // EnableShortCutKey.
            ListViewEx LView = sender as ListViewEx;
            LView.Refresh();
            if (LView.SelectedItems != null && LView.SelectedItems.Count > 0)
            {
                LView.Refresh();
                if (LView.FocusedItem != null)
                {
                    ISCManager.DisableShortCutKey();
                }
            }
        }

        /// <summary>
        /// “返回上级”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Each navigation button only forwards to the tree view; the tree then reports the new
            // availability through FieldTreeView_NavigationHandler, which enables or disables
            // these buttons.
            FieldTreeView.Up();
        }
        /// <summary>
        /// “后退”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            FieldTreeView.Backward();
        }
        /// <summary>
        /// “前进”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnForward_Click(object sender, EventArgs e)
        {
            FieldTreeView.Forward();
        }
        /// <summary>
        /// treeview中选取项改变时
        /// </summary>
        /// <param name="CanBackward"></param>
        /// <param name="CanForward"></param>
        /// <param name="CanUp"></param>
        private void FieldTreeView_NavigationHandler(bool CanBackward, bool CanForward, bool CanUp)
        {
            // Each button mirrors the matching flag reported by the tree view.
            btnBack.Enabled = CanBackward;
            btnForward.Enabled = CanForward;
            btnUp.Enabled = CanUp;
        }

        private static bool CopyCategoryFlag = true;

        /// <summary>
        /// Static, so the value is shared by every FieldManager instance rather than held per form.
        /// </summary>
        private static TreeNode GblMouseDownNode = null;

        private void btnFolders_Click(object sender, EventArgs e)
        {
            // Toggles the folder panel's visibility on each click.
            panelEx1.Visible = !panelEx1.Visible;
        }

        /// <summary>
        /// 激活状态按钮的可用性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldManager_Activated(object sender, EventArgs e)
        {
            // Button state follows whichever of the two views has focus: the tree uses its
            // selected node, and the list uses the PRTreenode tag of its focused item.
            if (FieldTreeView.Focused)
            {
                SelectTypeAndMenu((PRTreenode)FieldTreeView.SelectedNode);
            }
            else if (FM_ListView.Focused)
            {
                ListViewItem fItem = FM_ListView.FocusedItem;
                if (fItem != null)
                {
                        if (fItem != null)
                        {
                            PRTreenode pNode = fItem.Tag as PRTreenode;
                            // pNode is null when the focused item's Tag is not a PRTreenode, and
                            // it is passed on as is.
                            SelectTypeAndMenu(pNode);
                        }
                }
            }
            else
            {
                // With neither view focused, both the toolbar and the item copy, cut and paste
                // buttons are disabled.
                this.btnCopy.Enabled = false;
                this.btnCut.Enabled = false;
                this.btnPaste.Enabled = false;
                this.btItmCopy.Enabled = false;
                this.btItmCut.Enabled = false;
                this.btItmPaste.Enabled = false;
            }
        }

        /// <summary>
        /// 失去焦点时灰化快捷菜单按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FieldManager_Deactivate(object sender, EventArgs e)
        {
            // The buttons stay greyed out while the form is inactive; FieldManager_Activated
            // recomputes their state when focus returns.
            btnCopy.Enabled = btnCut.Enabled = btnPaste.Enabled = false;
            btItmCopy.Enabled = btItmCut.Enabled = btItmPaste.Enabled = false;
        }

        /// <summary>
        /// Delegate signatures for handlers that receive field-value edit arguments and
        /// field-manager operation arguments.
        /// </summary>
        public delegate void FieldManageChange(EditFieldValueArgs e);
        public delegate void FieldManageOperator(FM_OperateEventArgs e);

        private void ShowPreView(ShowPreVariety PreViewVariety, string FileName)
        {
            // A null file name becomes empty, so the preview arguments never carry null.
            FileName = FileName == null ? "" : FileName;
            switch (PreViewVariety)
            {
                // Default and Word share the same preview through the form's FieldOfficeC; IE,
                // Media and any other value show nothing.
                case ShowPreVariety.Default:
                case ShowPreVariety.Word:
                    ContentLibraryUtility.ShowContainerData(
                        new ShowPreviewArgs { FileName = FileName, OfficeC = FieldOfficeC, PreViewVariety = PreViewVariety });
                    break;
                case ShowPreVariety.IE:
                    break;
                case ShowPreVariety.Media:
                    break;
            }
        }

    }
    /// <summary>
    /// Plain data carrier for a field-manager operation; the constructor copies each argument into
    /// a public field without checks, so any reference may be null.
    /// </summary>
    public class FM_OperateEventArgs : EventArgs
    {
        public ItemDataInfo Item;
        public CategoryInfo Category;
        public PRNodeType NodeType;
        public TreeNode FolderNode;
        public Boolean IsDeleteInOffice;
        public FM_OperateEventArgs(PRNodeType NodeType, ItemDataInfo Item, CategoryInfo Category, TreeNode FolderNode, Boolean IsDeleteInOffice)
        {
            this.Item = Item;
            this.Category = Category;
            this.NodeType = NodeType;
            this.FolderNode = FolderNode;
            this.IsDeleteInOffice = IsDeleteInOffice;
        }
    }
}
