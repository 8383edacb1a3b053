/*
 * Renames content-library entries from the tree and list views, and moves or copies tree nodes by
 * drag and drop. Each rename sends SHARE_DATA_OPERATOR requests through PRApplicationlib.PRService
 * using the shared Acs and Prs. Item renames first check for a duplicate name and then send
 * UpdateNodeText, unless the node has no ItemDataInfo tag, in which case the check is skipped.
 * List-view folder renames send UpdateCategory after a local duplicate check.
 * CL_ListView_AfterLabelEdit validates a list-view label before handing item renames to
 * RenameItemListViewItem. The drag handlers share DragNode and timer2: DragOver picks the allowed
 * effect and selects the hovered node, timer2 scrolls near the edges, and DragDrop or DragLeave
 * end the drag image and stop the timer.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using ContentLibrary.Properties;
using DevComponents.DotNetBar;

using DataControlUtility;
using DataStruct;
using DataControlUtility.Controls;
using OfficeContainer;

namespace ContentLibrary
{
    public partial class LibraryForm : Form
    {
        #region Private
        /// <summary>
        /// Service object that handles every SHARE_DATA_OPERATOR request in this file. The rename
        /// paths create a new instance before their first request, and the item renames reuse it
        /// for the follow-up update request.
        /// </summary>
        private PRApplicationlib.PRService Prs = null;

        private TreeNode OriginalNode = null;


        ContextMenu contextMenu1_ = null;
        ContextMenu contextMenu2_ = null;

        private string OldTreeNodeText = "";

        
        bool HeaderTag = false;


        /// <summary>
        /// CL_ListView_AfterLabelEdit calls EnableShortCutKey on this whenever it does not reopen
        /// the editor, so it must be assigned before any list label edit finishes.
        /// </summary>
        IShortCutKeyManager ISCManager = null;


        private bool IsAscending = true;

        private ButtonItem _ButtonView = null;

        /// <summary>
        /// Holds the version recorded by SetOfficeVersion and stays None until that method runs.
        /// </summary>
        private OfficeVersion _OfficeVersion = OfficeVersion.None;

        
        /// <summary>
        /// These user details are stored by ShowDialogWith just before the dialog is shown.
        /// </summary>
        private string Username = "";
        private string Organization = "";
        private string ProductID = "";

        #endregion
        /// <summary>
        /// The node being dragged. DragOver refuses every drop while it is null, and DragDrop
        /// treats it as the node to move or copy.
        /// </summary>
        private System.Windows.Forms.TreeNode DragNode = null;
        public Form oPRForm = null;

        PRTreenode m_LastMouseOverNode = null;

        private System.ComponentModel.IContainer components = null;

        #region Construct

        public LibraryForm()
        {
            InitializeComponent();   
             
        }

        /// <summary>
        /// Rename ItemTreeNode
        /// </summary>
        /// <param name="e"></param>
        /// <param name="treeNode"></param>
        /// <param name="RootNode"></param>
        /// <returns></returns>
        public bool RenameItemTreeNode(NodeLabelEditEventArgs e, TreeNode RenameNode, TreeNode RootNode)
        {
            // Flag becomes true only when the service returns a renamed ItemDataInfo; every other
            // path returns false.
            bool Flag = false;
            // e.Label must not be null here because it is trimmed at once. Tabs are then stripped,
            // so "  Report\t A " becomes "Report A".
            string NewLabel = e.Label.TrimStart().TrimEnd();
            if (NewLabel.Contains("\t"))
            {
                NewLabel = NewLabel.Replace("\t", "");

            }
            // The same parameter object first carries a duplicate check built from the new name
            // plus the node's DataID and DataPath. The tagged branch later switches it to
            // UpdateNodeText.
            ShareDataOperatorParam sParam = new ShareDataOperatorParam();
            sParam.OperateMode = ShareDataOperatorMode.CheckRepeatOpinionText;
            ItemDataInfo treenodetag = RenameNode.Tag as ItemDataInfo;
            ItemDataInfo CheckItem = new ItemDataInfo();
            CheckItem.DataName= NewLabel;
            if (treenodetag != null)
            {
                CheckItem.DataID = treenodetag.DataID;
                CheckItem.DataPath = treenodetag.DataPath;
            }
            sParam.CurrentItemDataInfo = CheckItem;
            // Nodes tagged with ItemDataInfo get the duplicate check first; nodes without such a
            // tag go straight to the update request.
            if (treenodetag != null)
            {
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
            Acs.Message = "";
            Acs.ActionState = State.REQUEST;
            Acs.ParameterData = sParam;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            // A FAILURE answer to the duplicate check means the name clashes. Result is read as an
            // ArrayList, element 1 fills the message's {[n]} placeholder, and the edit is
            // cancelled and reopened so the user can type another name.
            if (Acs.ActionState == State.FAILURE)
            {
                ArrayList para = Acs.Result as ArrayList;
                if (para[0] != null)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._CL_ThePathMsg.Replace("{[n]}", para[1].ToString()), Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                   
                    e.CancelEdit =true;
                    e.Node.BeginEdit();
                }
            }
            else
            {
                // Otherwise the name is free, and the same service object receives an
                // UpdateNodeText request with the cleaned label.
                sParam.NewNodeText = NewLabel;
                sParam.CurrentNode = RenameNode as PRTreenode;
                sParam.OperateMode = ShareDataOperatorMode.UpdateNodeText;
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
                Acs.ActionState = State.REQUEST;
                Acs.ParameterData = sParam;
                Prs.ParseService(ref Acs);


                // For the update request, FAILURE is the state whose Result carries the renamed
                // ItemDataInfo, and that is the case applied here.
                if (Acs.ActionState == State.FAILURE)
                {
                    ItemDataInfo rename = Acs.Result as ItemDataInfo;
                    if (rename != null)
                    {
                        // Every node that refers to the renamed data is updated from the tree root
                        // by ReNameAllRefNode. CancelEdit stops the control from committing the
                        // raw typed label, and the list view is rebuilt with a single item for the
                        // renamed node.
                        TreeNode renameRoot = LibraryTreeView.Nodes[0];
                        DataControlUtility.ContentLibraryUtility.ReNameAllRefNode(rename, ref renameRoot);  
                        e.CancelEdit = true;
                        RenameNode.Tag = rename;
                        CL_ListView.Items.Clear();
                        ListViewItem lvi;
                        DataControlUtility.ContentLibraryUtility.CreateListViewItem(RenameNode, out lvi);
                        CL_ListView.AddItem(lvi);
                        Flag = true;
                    }
                }

            }
            }
            else
            {
                // Untagged nodes get no duplicate check; the update request goes out directly on a
                // new service instance.
                sParam.CurrentNode = RenameNode as PRTreenode;
                sParam.NewNodeText = NewLabel;
                sParam.OperateMode = ShareDataOperatorMode.UpdateNodeText;
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
                Acs.ActionState = State.REQUEST;
                Acs.ParameterData = sParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);


                if (Acs.ActionState == State.FAILURE)
                {
                    ItemDataInfo rename = Acs.Result as ItemDataInfo;
                    if (rename != null)
                    {
                        // The node text is written here from the trimmed label, and the list view
                        // again ends up showing only this node.
                        RenameNode.Text = e.Label.TrimStart().TrimEnd();
                        e.CancelEdit = true;
                        RenameNode.Tag = rename;
                        CL_ListView.Items.Clear();
                        ListViewItem lvi;
                        DataControlUtility.ContentLibraryUtility.CreateListViewItem(RenameNode, out lvi);
                        CL_ListView.AddItem(lvi);
                        Flag = true;
                    }
                }
                else
                {
                    // Any other answer cancels the edit and reopens it, leaving the old name in
                    // place.
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                }
                    
            }

            return Flag;
        }

        /// <summary>
        /// Mirrors RenameItemTreeNode for an edit made in CL_ListView, with the same duplicate
        /// check and update request. Tabs are not stripped, a clash does not reopen the editor, and
        /// on success only the edited row's text changes instead of the list being rebuilt.
        /// </summary>
        public bool RenameItemListViewItem(LabelEditEventArgs e,TreeNode RenameNode, TreeNode RootNode)
        {
            bool Flag = false;
            string NewLabel = e.Label.TrimStart().TrimEnd();
            ShareDataOperatorParam sParam = new ShareDataOperatorParam();
            sParam.OperateMode = ShareDataOperatorMode.CheckRepeatOpinionText;
            ItemDataInfo treenodetag = RenameNode.Tag as ItemDataInfo;
            ItemDataInfo CheckItem = new ItemDataInfo();
            CheckItem.DataName = NewLabel;
            if (treenodetag != null)
            {
                CheckItem.DataID = treenodetag.DataID;
                CheckItem.DataPath = treenodetag.DataPath;
            }
            sParam.CurrentItemDataInfo = CheckItem;
            if (treenodetag != null)
            {
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
                Acs.Message = "";
                Acs.ActionState = State.REQUEST;
                Acs.ParameterData = sParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                // FAILURE from the duplicate check signals a clash: the message shows ArrayList
                // element 1 and the edit is cancelled.
                if (Acs.ActionState == State.FAILURE)
                {
                    ArrayList para = Acs.Result as ArrayList;
                    if (para[0] != null)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._CL_ThePathMsg.Replace("{[n]}", para[1].ToString()), Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.CancelEdit = true;
                    }
                }
                else
                {
                    // The name is free, so the update request reuses the service object created
                    // for the check.
                    sParam.NewNodeText = e.Label.TrimStart().TrimEnd();
                    sParam.CurrentNode = RenameNode as PRTreenode;
                    sParam.OperateMode = ShareDataOperatorMode.UpdateNodeText;
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
                    Acs.ActionState = State.REQUEST;
                    Acs.ParameterData = sParam;
                    Prs.ParseService(ref Acs);


                    if (Acs.ActionState == State.FAILURE)
                    {
                        ItemDataInfo rename = Acs.Result as ItemDataInfo;
                        if (rename != null)
                        {
                            TreeNode renameRoot = LibraryTreeView.Nodes[0];
                            DataControlUtility.ContentLibraryUtility.ReNameAllRefNode(rename, ref renameRoot);
                            e.CancelEdit = true;
                            RenameNode.Tag = rename;
                            // Only the edited row, indexed by e.Item, is renamed in place, so the
                            // rest of the list keeps its items.
                            CL_ListView.Items[e.Item].Text = NewLabel;
                            Flag = true;
                        }
                    }

                }
            }
            else
            {
            // Without an ItemDataInfo tag the duplicate check is skipped and the update is sent at
            // once on a new service instance.
            sParam.CurrentNode = RenameNode as PRTreenode;
            sParam.NewNodeText = NewLabel;
            sParam.OperateMode = ShareDataOperatorMode.UpdateNodeText;
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
            Acs.ActionState = State.REQUEST;
            Acs.ParameterData = sParam;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);


            if (Acs.ActionState == State.FAILURE)
            {
                ItemDataInfo rename = Acs.Result as ItemDataInfo;
                if (rename != null)
                {
                    RenameNode.Text = e.Label.TrimStart().TrimEnd();
                    e.CancelEdit = true;
                    RenameNode.Tag = rename;
                    CL_ListView.Items[e.Item].Text = NewLabel;
                    Flag = true;
                }
            }
            else
            {
                // When the update does not come back as FAILURE, cancelling keeps the old label.
                e.CancelEdit = true;
            }
            }
            return Flag;
        }

        #endregion

        #region Events


        /// <summary>
        /// TreeView Collapsing button event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void expandableSplitter1_Click(object sender, EventArgs e)
        {
            // Each click on the splitter toggles the side panel's visibility.
            panelEx1.Visible = !panelEx1.Visible;
        }

        /// <summary>
        /// Stores the user details and then shows the form modally; the call blocks until the
        /// dialog closes.
        /// </summary>
        public void ShowDialogWith(string AUsername,string AOrganization,string ProductID)
        {
            Username=AUsername;
            Organization=AOrganization;
            this.ProductID=ProductID;
            this.ShowDialog();
        }

        /// <summary>
        /// Every close resets the status text and closes the Word preview held by LibPROfficeC.
        /// Settings are saved only when the form was shown modally, as ShowDialogWith does.
        /// </summary>
        private void LibraryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            labelStatus.Text = Strings.UIStr.LableStatusBarTxt;
            ContentLibraryUtility.ClosePreviewWord(LibPROfficeC);
            if (this.Modal)
            {
                SaveLibraryFormSetting();
            };
        }

        /// <summary>
        /// Validates a list-view rename in order: a real item index, a PRTreenode tag, a non-null
        /// label (null means the edit was abandoned), a non-blank trimmed label, a length within
        /// FolderNameLength and no ForbidChars. Each failed check after the null label reopens the
        /// editor, mostly with a message. editReopened records that so shortcut keys are re-enabled
        /// only when editing is really over.
        /// </summary>
        private void CL_ListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ListViewEx lv = sender as ListViewEx;
            ShareDataOperatorParam sParam = new ShareDataOperatorParam();
            bool editReopened = false;
            if (e.Item >= 0)
            {
                ListViewItem item = lv.Items[e.Item];
                PRTreenode ItemTag = item.Tag as PRTreenode;

                if (ItemTag != null)
                {
                    if (e.Label != null)
                    {
                        // A label of only spaces, such as "   ", trims to "" and lands in the
                        // empty-name branch further down.
                        if (e.Label.TrimStart().TrimEnd() != "" && e.Label.TrimStart().TrimEnd().Length > 0)
                        {
                            // FolderNameLength caps the trimmed length of item names as well as
                            // folder names.
                            if (e.Label.TrimStart().TrimEnd().Length <= Strings.ConstVariablesStr.FolderNameLength)
                            {
                                if (e.Label.TrimStart().TrimEnd().IndexOfAny(Strings.ConstVariablesStr.ForbidChars) == -1)
                                {
                                    // CancelEdit is set up front so the control never commits the
                                    // typed text itself. The accepted name is written explicitly
                                    // once the service returns it.
                                    e.CancelEdit = true;
                                    if (ItemTag.NodeType == PRNodeType.NodeType_Category)
                                    {
                                        // Category names are checked against the other entries
                                        // under the same parent, with the old text passed along as
                                        // well.
                                        if (!ContentLibraryUtility.CheckRepeatRename(e.Label.TrimStart().TrimEnd(), ItemTag.Text,PRNodeType.NodeType_Category, ItemTag.Parent))
                                        {
                                            List<TreeNode> refNodes = ContentLibraryUtility.GetRefNodes(LibraryTreeView.TopNode, ItemTag);
                                            sParam.CurrentNode = ItemTag;
                                            sParam.NewNodeText = e.Label.TrimStart().TrimEnd();
                                            // As with items, a FAILURE state whose Result is a
                                            // CategoryInfo is the applied rename. It updates the
                                            // list row, the tree node's text and its tag.
                                            sParam.OperateMode = ShareDataOperatorMode.UpdateCategory;
                                            Acs = new ActionStruct();
                                            Acs.ActionID = ActionID.SHARE_DATA_OPERATOR;
                                            Acs.ActionState = State.REQUEST;
                                            Acs.ParameterData = sParam;
                                            Prs = new PRApplicationlib.PRService();
                                            Prs.ParseService(ref Acs);

                                            if (Acs.ActionState == State.FAILURE)
                                            {
                                                CategoryInfo rename = Acs.Result as CategoryInfo;
                                                if (rename != null)
                                                {
                                                    lv.Items[e.Item].Text = e.Label.TrimStart().TrimEnd();
                                                    ItemTag.Text = e.Label.TrimStart().TrimEnd();
                                                    ItemTag.Tag = rename;
                                                    CL_ListView.Refresh();
                                                }
                                            }
                                            else
                                            {
                                                e.CancelEdit = true;
                                            }

                                        }
                                        else
                                        {
                                            // On a clash the typed label is shown followed by the
                                            // warning text, and the editor reopens on the same
                                            // row.
                                            e.CancelEdit = true;
                                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                            PRMessageBox.Show(e.Label + Strings.MsgBoxStr._CL_Warning_RenameRepeatName, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            editReopened = true;
                                            lv.Items[e.Item].BeginEdit();
                                        }

                                    }
                                    else
                                    {
                                        // Items go through RenameItemListViewItem, which sends the
                                        // duplicate check and the update itself.
                                        RenameItemListViewItem(e, ItemTag, LibraryTreeView.Nodes[0]);
                                        CL_ListView.Refresh();
                                    }
                                }
                                else
                                {
                                    // Forbidden characters reopen the editor after the message.
                                    e.CancelEdit = true;
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_ForbidCharacters, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    editReopened = true;
                                    lv.Items[e.Item].BeginEdit();
                                }

                            }
                            else
                            {
                                // A name longer than FolderNameLength reopens the editor after the
                                // message.
                                e.CancelEdit = true;
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr._CL_Error_FolderNameTooLong, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                editReopened = true;
                                lv.Items[e.Item].BeginEdit();
                            }
                        }
                        else
                        {
                            // The message depends on the tree node's tag: CategoryInfo gives the
                            // folder-name warning, ItemDataInfo the item-name warning, and any
                            // other tag shows none. The editor reopens in every case.
                            e.CancelEdit = true;
                            if (ItemTag != null)
                            {
                                if (ItemTag.Tag is CategoryInfo)
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_FolderNameNull, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else if (ItemTag.Tag is ItemDataInfo)
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_ItemNameNull, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                editReopened = true;
                                lv.Items[e.Item].BeginEdit();
                            }
                            
                        }
                    }
                }
            }
            // This runs on every exit from the handler that does not reopen the editor, including a
            // cancelled edit, so shortcut keys are restored after a label edit.
            if (!editReopened)
                ISCManager.EnableShortCutKey();
        }

        private void SetToolBarIcon()
        {
            // Reads the installed Office information; when none is found, the toolbar images are
            // left unchanged.
            OfficeInfo OInfo = RegistryCommand.GetInstallOfficeInfor();
            if (OInfo != null)
            {
                // Version strings containing "2003" get the small icon set and those containing
                // "2007" get the _32 set. Anything else falls back to the small set.
                if (OInfo.InternalVersion.Contains("2003"))
                {
                    btnOpen.Image = ContentLibrary.Properties.Resources.Open;
                    btnNewFolder.Image = ContentLibrary.Properties.Resources.Folder;
                    BtnNewItem.Image = ContentLibrary.Properties.Resources.Item;
                    BtnConSearch.Image = ContentLibrary.Properties.Resources.Search;
                    btnReName.Image = ContentLibrary.Properties.Resources.Rename;
                    BtnCopy.Image = ContentLibrary.Properties.Resources.Copy;
                    BtnCut.Image = ContentLibrary.Properties.Resources.Cut;
                    BtnPaste.Image = ContentLibrary.Properties.Resources.Paste;
                    btnUp.Image = ContentLibrary.Properties.Resources.Up_16;
                }
                else if (OInfo.InternalVersion.Contains("2007"))
                {
                    BtNewFolder.Image = ContentLibrary.Properties.Resources.Folder_32;
                    BtnNewItem.Image = ContentLibrary.Properties.Resources.Item_32;
                    BtnConSearch.Image = ContentLibrary.Properties.Resources.Search_32;
                    btnReName.Image = ContentLibrary.Properties.Resources.Rename_32;
                    BtnCopy.Image = ContentLibrary.Properties.Resources.Copy_32;
                    BtnCut.Image = ContentLibrary.Properties.Resources.Cut_32;
                    BtnPaste.Image = ContentLibrary.Properties.Resources.Paste_32;
                    btnOpen.Image = ContentLibrary.Properties.Resources.Open_32;
                    btnUp.Image = ContentLibrary.Properties.Resources.Up_32;                   
                }
                else
                {
                    //Default
                    btnOpen.Image = ContentLibrary.Properties.Resources.Open;
                    btnNewFolder.Image = ContentLibrary.Properties.Resources.Folder;
                    BtnNewItem.Image = ContentLibrary.Properties.Resources.Item;
                    BtnConSearch.Image = ContentLibrary.Properties.Resources.Search;
                    btnReName.Image = ContentLibrary.Properties.Resources.Rename;
                    BtnCopy.Image = ContentLibrary.Properties.Resources.Copy;
                    BtnCut.Image = ContentLibrary.Properties.Resources.Cut;
                    BtnPaste.Image = ContentLibrary.Properties.Resources.Paste;
                    btnUp.Image = ContentLibrary.Properties.Resources.Up_16;
                }

            }
               
        }

        /// <summary>
        /// Chooses the container type for LibPROfficeC: Office2000 and Office2007 use
        /// OfficeContainerCustomization, and every other version uses OfficeContainerASCX. The
        /// version is stored both in the container and in _OfficeVersion.
        /// </summary>
        private void SetOfficeVersion()
        {
            VersionInfo officeversion = new VersionInfo();
            if (officeversion != null)
            {
                if (officeversion.Version == OfficeVersion.Office2000 || officeversion.Version == OfficeVersion.Office2007)
                {
                    LibPROfficeC.ContainerType = ContainerType.OfficeContainerCustomization;
                }
                else
                {
                    LibPROfficeC.ContainerType = ContainerType.OfficeContainerASCX;
                }
                LibPROfficeC.OfficeVersion = officeversion.Version;
                _OfficeVersion = officeversion.Version;
            }
        }

        private void LibraryTreeView_DragDrop(object sender, DragEventArgs e)
        {
            // Ends the drag image and stops timer2, the edge auto-scroll, before the drop is
            // handled.
            WinAPI.ImageList_DragLeave(LibraryTreeView.Handle);
            timer2.Enabled = false;
            // Drop coordinates arrive in screen space and are converted to tree client space to
            // find the target node. DragOver sets the effect to None over empty space.
            Point TargetPoint = LibraryTreeView.PointToClient(new Point(e.X, e.Y));
            TreeNode TargetNode = LibraryTreeView.GetNodeAt(TargetPoint);
            PRTreenode TargetPRTreeNode = TargetNode as PRTreenode;
            TreeNode NodeToMove = DragNode;
            PRTreenode MoveToPRTreeNode = NodeToMove as PRTreenode;
            if (TargetPRTreeNode.NodeType == PRNodeType.NodeType_Category)
            {
                // A drop is acted on only when the dragged node is a PRTreenode and IsChildNode
                // returns false for the dragged and target nodes. Otherwise the warning in the
                // else branch names the dragged node.
                if (MoveToPRTreeNode != null && TargetPRTreeNode != null && !ContentLibraryUtility.IsChildNode(NodeToMove, TargetNode))
                {
                    ShareDataOperatorParam param = new ShareDataOperatorParam();
                    switch (MoveToPRTreeNode.NodeType)
                    {
                        case PRNodeType.NodeType_Category:
                            // A folder name already present under the target blocks both copy and
                            // move, and CopyItemExistsMsg is shown.
                            if (!ContentLibraryUtility.CheckRepeatName(MoveToPRTreeNode.Text, PRNodeType.NodeType_Category, TargetPRTreeNode))
                            {
                                // Copy goes to PasteCopyCategory in ApplyMode_Duplicate; Move goes
                                // to ContentLibraryUtility.PasteCutCategory.
                                if (e.Effect == DragDropEffects.Copy)
                                {
                                    ApplyMode mode = ApplyMode.ApplyMode_Duplicate;
                                    bool HasNameChanged = true;
                                    //CATEGORY DUPLICATE
                                    if (PasteCopyCategory(ref MoveToPRTreeNode, ref TargetPRTreeNode, ref mode, ref HasNameChanged))
                                    {
                                        // Clearing the selection before setting it makes the
                                        // target a fresh selection even if it was already
                                        // selected. The target is then expanded to show its
                                        // children.
                                        LibraryTreeView.SelectedNode = null;
                                        LibraryTreeView.SelectedNode = TargetPRTreeNode;
                                        TargetPRTreeNode.Expand();
                                    }
                                }
                                else if (e.Effect == DragDropEffects.Move)
                                {
                                    //CATEGORY MOVE
                                    if (ContentLibraryUtility.PasteCutCategory(ref MoveToPRTreeNode, ref TargetPRTreeNode))
                                    {
                                        LibraryTreeView.SelectedNode = null;
                                        LibraryTreeView.SelectedNode = TargetPRTreeNode;
                                        TargetPRTreeNode.Expand();
                                    }
                                }
                            }
                            else
                            {
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr.CopyItemExistsMsg,
                                                    Strings.MsgBoxStr.InformationTitleMsg,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Information);
                            }
                            break;
                            
                        case PRNodeType.NodeType_Item:
                            // Items follow the same pattern: Copy goes to PasteCopyItem in
                            // ApplyMode_CopyToNode and Move goes to PasteCutItem.
                            if (!ContentLibraryUtility.CheckRepeatName(MoveToPRTreeNode.Text, PRNodeType.NodeType_Item, TargetPRTreeNode))
                            {
                                if (e.Effect == DragDropEffects.Copy)
                                {
                                    ApplyMode mode = ApplyMode.ApplyMode_CopyToNode;
                                    if (PasteCopyItem(MoveToPRTreeNode, TargetPRTreeNode, ref mode))
                                    {
                                        LibraryTreeView.SelectedNode = null;
                                        LibraryTreeView.SelectedNode = TargetPRTreeNode;
                                        TargetPRTreeNode.Expand();
                                    }
                                }
                                else if (e.Effect == DragDropEffects.Move)
                                {
                                    //Item MOVE
                                    if (PasteCutItem(MoveToPRTreeNode, TargetPRTreeNode))
                                    {
                                        LibraryTreeView.SelectedNode = null;
                                        LibraryTreeView.SelectedNode = TargetPRTreeNode;
                                        TargetPRTreeNode.Expand();
                                    }
                                }
                            }
                            else
                            {
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr.CopyItemExistsMsg,
                                                    Strings.MsgBoxStr.InformationTitleMsg,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Information);
                            }
                            break;
                    }
                }
                else if (MoveToPRTreeNode != null && TargetPRTreeNode != null)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_CannotDrag + NodeToMove.Text + Strings.MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder,
                                        Strings.MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                }
            }
            else
                if (TargetPRTreeNode.NodeType == PRNodeType.NodeType_Item)
            {
                // Nothing can be dropped onto an item; the warning depends on whether the dragged
                // node is an item or a category.
                if (MoveToPRTreeNode.NodeType == PRNodeType.NodeType_Item)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_DragToItemNode,
                                        Strings.MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                }
                else if (MoveToPRTreeNode.NodeType == PRNodeType.NodeType_Category)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_FolderDragToItem,
                                        Strings.MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                }
                
            }
        }

        private void LibraryTreeView_DragOver(object sender, DragEventArgs e)
        {
            //1. Move the drag image
            Point TargetPoint = this.LibraryTreeView.PointToClient(new Point(e.X, e.Y));
            // The drag image is positioned from the tree-client point, offset by the tree's Left
            // and Top.
            WinAPI.ImageList_DragMove(TargetPoint.X - this.LibraryTreeView.Left, TargetPoint.Y - this.LibraryTreeView.Top);

            //2. Select the dragged-over node.
            TreeNode OverNode = LibraryTreeView.GetNodeAt(TargetPoint);
            // No drop is allowed over empty space, when no drag is in progress, for a root-level
            // node, onto the node's current parent (a move that changes nothing) or onto an item.
            if (OverNode == null || DragNode == null || DragNode.Level == 0 || OverNode == DragNode.Parent || OverNode.Tag is ItemDataInfo)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                // Otherwise the source's allowed effect passes through. The hovered node is
                // selected while the drag image is hidden for the repaint and shown again
                // afterwards.
                e.Effect = e.AllowedEffect;

                if (DragNode != OverNode)
                {
                    WinAPI.ImageList_DragShowNolock(false);
                    LibraryTreeView.SelectedNode = OverNode;
                    WinAPI.ImageList_DragShowNolock(true);
                }
                // Walks up from the hovered node, and if DragNode is any ancestor the drop is
                // refused, so a folder cannot go into its own subtree. Example: dragging A over
                // A/B/C checks C's parent B, then B's parent A, and sets None.
                for (TreeNode tn = OverNode; (tn.Parent != null); tn = tn.Parent)
                    if (tn.Parent == DragNode)
                        e.Effect = DragDropEffects.None;
            }
        }

        private void LibraryTreeView_DragLeave(object sender, EventArgs e)
        {
            // When the drag leaves the tree, the drag image is hidden and auto-scrolling stops.
            WinAPI.ImageList_DragLeave(this.LibraryTreeView.Handle);
            timer2.Enabled = false;
        }

        private void LibraryTreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // For Move and Copy the default drag cursors are suppressed and the tree shows the
            // normal arrow, leaving the drag image as the visual cue. Other effects keep the
            // system cursors.
            if (e.Effect == DragDropEffects.Move || e.Effect == DragDropEffects.Copy)
            {
                e.UseDefaultCursors = false;
                LibraryTreeView.Cursor = Cursors.Default;
            }
            else e.UseDefaultCursors = true;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // The mouse position is taken in the form's client coordinates and used to find a node
            // in the tree; with no node under it, nothing scrolls.
            Point Pt = this.PointToClient(Control.MousePosition);
            TreeNode ScrollNode = LibraryTreeView.GetNodeAt(Pt.X, Pt.Y);
            if (ScrollNode == null)
                return;

            // Within 30 pixels of the top, the previous visible node is brought into view, one
            // node per tick; within 30 pixels of the tree's bottom, the next one. Example: in a
            // tree 400 pixels high, Y = 380 exceeds 370 and scrolls down one node.
            if (Pt.Y < 30)
            {
                if (ScrollNode.PrevVisibleNode != null)
                {
                    ScrollNode = ScrollNode.PrevVisibleNode;
                    // The drag image is hidden while the tree scrolls and repaints, then shown
                    // again.
                    WinAPI.ImageList_DragShowNolock(false);
                    ScrollNode.EnsureVisible();
                    LibraryTreeView.Refresh();
                    WinAPI.ImageList_DragShowNolock(true);
                }
            }
            else if (Pt.Y > LibraryTreeView.Size.Height - 30)
            {
                if (ScrollNode.NextVisibleNode != null)
                {
                    ScrollNode = ScrollNode.NextVisibleNode;
                    WinAPI.ImageList_DragShowNolock(false);
                    ScrollNode.EnsureVisible();
                    LibraryTreeView.Refresh();
                    WinAPI.ImageList_DragShowNolock(true);
                }
            }
        }

        #endregion
    }
}
