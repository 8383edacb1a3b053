/*
 * Handles moving and copying field items between folders of FieldTreeView by drag and drop,
 * renaming tree nodes and list view items through PRService data operations, and some form setup
 * and teardown. A drag starts in FieldTreeView_ItemDrag, which records DragNode and builds a drag
 * image. DragEnter starts timer2 for edge auto-scrolling, and DragOver decides at each cursor
 * position whether a drop is allowed. DragDrop or DragLeave then stops the timer and removes the
 * image. DragDrop pastes the item by copy or by cut, depending on the effect the mouse button
 * chose. Both rename methods run a duplicate-name check for items before the rename request, and
 * they share the Acs and Prs fields across the two service calls.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Resources;
using System.Reflection;

using DataStruct;
using DataControlUtility;
using DataControlUtility.Controls;
using PRApplicationlib;
using PRXMLClass;

[assembly: AssemblyVersion("1.1.0.57")]
[assembly: AssemblyFileVersion("1.1.0.57")]

namespace FieldManager
{
	/// <summary>
	/// Summary description for FieldManager.
	/// </summary>
    public partial class FieldManager : System.Windows.Forms.Form
    {
        #region Variables
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Service used for data operations; each rename method replaces it with a new instance
        /// before its first request and reuses that instance for the rename that follows.
        /// </summary>
        private PRApplicationlib.PRService Prs = new PRService();

        //When Search function executes,this will be no original node,so we must give OriginalNode is empty
        private System.Windows.Forms.TreeNode OriginalNode = null;
        private string OldTreeNodeText = "";
        private bool HeaderTag = false;
        private IShortCutKeyManager ISCManager = null;
        private bool IsAscending = true;
        private DevComponents.DotNetBar.ButtonItem _ButtonView = null;
        private System.Windows.Forms.ContextMenu contextMenu1_ = null;
        private System.Windows.Forms.ContextMenu contextMenu2_ = null;
        /// <summary>
        /// Set by SetOfficeVersion together with the preview control's version.
        /// </summary>
        private OfficeVersion _OfficeVersion = OfficeVersion.None;
        /// <summary>
        /// Username, Organization and ProductID are filled in by ShowDialogWith just before the
        /// form is shown modally.
        /// </summary>
        private string Username = "";
        private string Organization = "";
        private string ProductID = "";
        /// <summary>
        /// Tree node being dragged, set in FieldTreeView_ItemDrag; DragOver and DragDrop read it,
        /// because the drag data object does not carry the node.
        /// </summary>
        private System.Windows.Forms.TreeNode DragNode = null;
        public string ProjectID = null;
        public FieldEditor PRFieldEditfrm = null;
        private PRTreenode m_LastMouseOverNode = null;

        #endregion

        #region Properties
        /// <summary>
        /// Read-only access to the contextMenu1_ field; no setter is exposed.
        /// </summary>
        public System.Windows.Forms.ContextMenu contextMenu1
        {
            get
            {
                return contextMenu1_;
            }
        }

        /// <summary>
        /// Read-only access to the contextMenu2_ field.
        /// </summary>
        public System.Windows.Forms.ContextMenu contextMenu2
        {
            get
            {
                return contextMenu2_;
            }
        }
        #endregion

        #region Constructors
        public FieldManager()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }
        #endregion

        /// <summary>
        /// Starts a drag for a tree node: it selects the node, renders its icon and text into a
        /// bitmap, starts the image-list drag image, and runs DoDragDrop with Move for the left
        /// button or Copy for the right button.
        /// </summary>
        private void FieldTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                DragNode = e.Item as TreeNode;
                FieldTreeView.SelectedNode = DragNode;
                // Cleared so that the single image added below sits at index 0, which
                // ImageList_BeginDrag uses.
                DragimageList.Images.Clear();
                Bitmap bmp;
                // Small nodes get an image one indent wider than the node bounds, leaving room for
                // the icon to the left of the text; for example, bounds 120x18 with Indent 19 give
                // a 139x18 image.
                if ((DragNode.Bounds.Size.Width < 256) && (DragNode.Bounds.Size.Height < 256))
                {
                    DragimageList.ImageSize = new Size(DragNode.Bounds.Size.Width + FieldTreeView.Indent, DragNode.Bounds.Height);
                    bmp = new Bitmap(DragNode.Bounds.Width + FieldTreeView.Indent, DragNode.Bounds.Height);
                }
                else
                {
                    // Larger nodes are clamped to at most 256 on each side with no indent added;
                    // for example, bounds 300x18 become 256x18. A width of exactly 256 also lands
                    // here and stays 256.
                    int DragImageSizeWidth = 0;
                    int DragImageSizeheight = 0;
                    DragImageSizeWidth =DragNode.Bounds.Size.Width;
                    DragImageSizeheight=DragNode.Bounds.Size.Height;
                    if (DragImageSizeWidth > 256)
                    {
                        DragImageSizeWidth = 256;
                    }
                    if (DragImageSizeheight > 256)
                    {
                        DragImageSizeheight = 256;
                    }
                    DragimageList.ImageSize = new Size(DragImageSizeWidth, DragImageSizeheight);
                    bmp = new Bitmap(DragImageSizeWidth, DragImageSizeheight);
                }

                // Icon is drawn at the origin and the text one indent to the right, at y = 1, in
                // the tree's font and fore colour.
                Graphics gr = Graphics.FromImage(bmp);
                gr.DrawImage(imageList1.Images[DragNode.ImageIndex], 0, 0);
                gr.DrawString(DragNode.Text, FieldTreeView.Font, new SolidBrush(FieldTreeView.ForeColor), FieldTreeView.Indent, 1);
                DragimageList.Images.Add(bmp);

                // Hotspot offset of the drag image relative to the cursor. Example: cursor at
                // (50,40), Indent 19, node bounds at left 30 and top 20 give dx = 50+19-30-15 = 24
                // and dy = 40-20-30 = -10.
                Point p = FieldTreeView.PointToClient(Control.MousePosition);
                int dx = p.X + FieldTreeView.Indent - DragNode.Bounds.Left - 15;
                int dy = p.Y - DragNode.Bounds.Top - 30;

                // DoDragDrop runs only if the drag image started; it blocks until the drop or
                // cancel completes, after which the image drag is ended.
                if (WinAPI.ImageList_BeginDrag(DragimageList.Handle, 0, dx, dy))
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // Data object passed is the mouse button value, not the node; the allowed
                        // Move effect is what DragDrop later checks.
                        DoDragDrop(e.Button, DragDropEffects.Move);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        // Right-button drags pass the bitmap as data and allow only Copy, so
                        // DragDrop takes the copy path.
                        DoDragDrop(bmp, DragDropEffects.Copy);
                    }

                    WinAPI.ImageList_EndDrag();
                }

            }
            catch (Exception)
            {
            }
            // reset the node status
            GblMouseDownNode = null;
        }

        /// <summary>
        /// Accepts whatever effect the source allows, so e.Effect at drop time reflects the button
        /// that started the drag.
        /// </summary>
        private void FieldTreeView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
            WinAPI.ImageList_DragEnter(FieldTreeView.Handle, e.X - FieldTreeView.Left, e.Y - FieldTreeView.Top);
            // timer2 auto-scrolls the tree while the cursor is near its top or bottom edge;
            // DragDrop and DragLeave turn it off again.
            timer2.Enabled = true; // 打开开关
        }

        /// <summary>
        /// Completes a drop. The only accepted case is an item node dropped on a folder-type node
        /// at level 1 that holds no item of the same name. Every other combination shows a warning
        /// message and changes nothing.
        /// </summary>
        private void FieldTreeView_DragDrop(object sender, DragEventArgs e)
        {

            // Drag image and auto-scroll timer are shut down first, so any message box below
            // appears without the image or scrolling.
            WinAPI.ImageList_DragLeave(FieldTreeView.Handle);
            timer2.Enabled = false;
            Point p = FieldTreeView.PointToClient(new Point(e.X, e.Y));
            TreeNode DestinationNode = FieldTreeView.GetNodeAt(p);
            PRTreenode DestinationPRTreeNode = DestinationNode as PRTreenode;

            TreeNode SourceNode = DragNode;
            PRTreenode SourcePRTreeNode = SourceNode as PRTreenode;
            // Destination must be a folder-type PRTreenode; its level decides between pasting and
            // the root warnings below.
            if ((DestinationPRTreeNode != null) && (DestinationPRTreeNode.NodeType == PRNodeType.PRTreenode))
            {
                if (DestinationPRTreeNode.Level == 1)
                {
                    if (SourcePRTreeNode != null)
                    {
                        // When IsChildNode reports a relation between source and destination, the
                        // drop is refused with a message naming the source node.
                        if (!ContentLibraryUtility.IsChildNode(SourceNode, DestinationNode))
                        {
                            switch (SourcePRTreeNode.NodeType)
                            {
                                case PRNodeType.PRTreenode:
                                    // Window is brought to the foreground before each message box
                                    // so the message is not hidden behind other windows after the
                                    // drag.
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_DragToFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    break;
                                case PRNodeType.PRItemTreenode:

                                    // CheckRepeatName looks for an item with the same text under
                                    // the destination; a match leads to the CopyItemExistsMsg
                                    // branch instead of pasting.
                                    if (!ContentLibraryUtility.CheckRepeatName(SourcePRTreeNode.Text, PRNodeType.PRItemTreenode, DestinationPRTreeNode))
                                    {
                                        if (e.Effect == DragDropEffects.Copy)
                                        {
                                            // OneReject is passed by reference, so PasteCopyItem
                                            // can read and change the mode for this single-item
                                            // paste.
                                            ApplyMode mode = ApplyMode.OneReject;
                                            if (PasteCopyItem(SourcePRTreeNode, DestinationPRTreeNode, ref mode))
                                            {
                                                // Clearing the selection before setting it
                                                // re-applies the destination selection even when it
                                                // was already selected.
                                                FieldTreeView.SelectedNode = null;
                                                FieldTreeView.SelectedNode = DestinationPRTreeNode;
                                                DestinationPRTreeNode.Expand();
                                            }
                                        }
                                        else if (e.Effect == DragDropEffects.Move)
                                        {
                                            if (PasteCutItem(SourcePRTreeNode, DestinationPRTreeNode))
                                            {
                                                FieldTreeView.SelectedNode = null;
                                                FieldTreeView.SelectedNode = DestinationPRTreeNode;
                                                DestinationPRTreeNode.Expand();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (SourcePRTreeNode.NodeType == PRNodeType.PRItemTreenode)
                                        {
                                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                            PRMessageBox.Show(Strings.MsgBoxStr.CopyItemExistsMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr._CL_Warning_CannotDrag + SourceNode.Text + Strings.MsgBoxStr._CL_Warning_DestinationFolderSameResourceFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    // Folder node at a level other than 1: item and folder sources each get their
                    // own warning.
                    if (SourcePRTreeNode.NodeType == PRNodeType.PRItemTreenode)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_DragToRoot, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (SourcePRTreeNode.NodeType == PRNodeType.PRTreenode)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_FolderDragToRoot, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // Destination is an item node: dropping either a folder or an item onto it is
                // refused with a type-specific warning.
                if (DestinationPRTreeNode.NodeType == PRNodeType.PRItemTreenode)
                {
                    if (SourcePRTreeNode.NodeType == PRNodeType.PRTreenode)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_FolderDragToField, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else if (SourcePRTreeNode.NodeType == PRNodeType.PRItemTreenode)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._FM_Warning_FieldDragToField, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the drag image and sets e.Effect to None wherever a drop must not happen, which
        /// also drives the cursor through GiveFeedback.
        /// </summary>
        private void FieldTreeView_DragOver(object sender, DragEventArgs e)
        {
            // Get drop node.
            Point p = FieldTreeView.PointToClient(new Point(e.X, e.Y));
            WinAPI.ImageList_DragMove(p.X - FieldTreeView.Left, p.Y - FieldTreeView.Top);
            TreeNode DestinationNode = FieldTreeView.GetNodeAt(p);
            // Allowed only when the dragged node is at level 2 or deeper, the target is not level
            // 0 and not an item (ItemDataInfo tag), and the target is not the dragged node's
            // current parent. For example, dragging an item back onto its own folder gives None.
            if (DestinationNode != null && DragNode != null
                && DragNode.Level != 0
                && DestinationNode != DragNode.Parent
                && !(DestinationNode.Tag is ItemDataInfo)
                && DragNode.Level != 1 && DestinationNode.Level != 0)
            {
                e.Effect = e.AllowedEffect;
                // Select the node currently under the cursor
                if (DragNode != DestinationNode)
                {
                    // Drag image is hidden while the selection changes so the tree repaint does
                    // not leave image fragments, then shown again.
                    WinAPI.ImageList_DragShowNolock(false);
                    FieldTreeView.SelectedNode = DestinationNode;
                    WinAPI.ImageList_DragShowNolock(true);
                }
                // Walks up from the target; if the dragged node is any ancestor of it, the effect
                // is reset to None so a node cannot be dropped into its own subtree.
                TreeNode TempNode = DestinationNode;
                while (TempNode.Parent != null)
                {
                    if (TempNode.Parent == DragNode) e.Effect = DragDropEffects.None;
                    TempNode = TempNode.Parent;
                }
            }
            else e.Effect = DragDropEffects.None;
        }

        private void FieldTreeView_DragLeave(object sender, EventArgs e)
        {
            // Same cleanup as at the start of DragDrop, for drags that leave the tree without
            // dropping.
            WinAPI.ImageList_DragLeave(FieldTreeView.Handle);
            timer2.Enabled = false; // 关闭开关
        }

        /// <summary>
        /// For Move or Copy the system drag cursors are turned off and the tree shows the default
        /// arrow, leaving the drag image as the visual feedback; for other effects the default drag
        /// cursors are kept.
        /// </summary>
        private void FieldTreeView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Set different cursor acoording to drop effect.
            // Node can move
            if ((e.Effect == DragDropEffects.Move) || (e.Effect == DragDropEffects.Copy))
            {
                e.UseDefaultCursors = false;
                FieldTreeView.Cursor = Cursors.Default;
            }
            else e.UseDefaultCursors = true;
        }

        // 定时器
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Cursor is converted to the form's client coordinates, and the 30-pixel bands are
            // measured against the tree height. For example, with a tree 400 high, scrolling down
            // happens when p.Y is above 370.
            Point p = this.PointToClient(Control.MousePosition);
            TreeNode TempNode = FieldTreeView.GetNodeAt(p);
            // Nothing scrolls when no node is under the cursor.
            if (TempNode == null) return;
            if (p.Y < 30)
            {
                // Near the top, the previous visible node is scrolled into view, one node per
                // tick.
                if (TempNode.PrevVisibleNode != null)
                {
                    TempNode = TempNode.PrevVisibleNode;
                    // Drag image is hidden while the tree scrolls and repaints, then shown again.
                    WinAPI.ImageList_DragShowNolock(false);
                    TempNode.EnsureVisible();
                    FieldTreeView.Refresh();
                    WinAPI.ImageList_DragShowNolock(true);

                }
            }
            else if (p.Y > FieldTreeView.Size.Height - 30)
            {
                // Near the bottom, the next visible node is scrolled into view, one node per tick.
                if (TempNode.NextVisibleNode != null)
                {
                    TempNode = TempNode.NextVisibleNode;
                    WinAPI.ImageList_DragShowNolock(false);
                    TempNode.EnsureVisible();
                    FieldTreeView.Refresh();
                    WinAPI.ImageList_DragShowNolock(true);
                }

            }
        }

        /// <summary>
        /// Picks toolbar icons from the installed version string: "2007" selects the _32 resources,
        /// while "2003" and any other string select the small set. A null result leaves the images
        /// unchanged.
        /// </summary>
        private void SetToolBarIcon()
        {
            OfficeInfo info = RegistryCommand.GetInstallOfficeInfor();
            if (info != null)
            {

                if (info.InternalVersion.Contains("2003"))//Word2003
                {
                    btnConSearch.Image = Properties.Resources.Search;
                    btnCopy.Image = Properties.Resources.Copy;
                    btnCut.Image = Properties.Resources.Cut;
                    btnNewFolder.Image = Properties.Resources.Folder;
                    btnNewItem.Image = Properties.Resources.Field;
                    btnOpen.Image = Properties.Resources.Open;
                    btnPaste.Image = Properties.Resources.Paste;
                    btnRename.Image = Properties.Resources.Rename;
                    btnUp.Image = Properties.Resources.Up_16;
                }
                else if (info.InternalVersion.Contains("2007"))//Word 2007
                {

                    btnConSearch.Image = Properties.Resources.Search_32;
                    btnCopy.Image = Properties.Resources.Copy_32;
                    btnCut.Image = Properties.Resources.Cut_32;
                    btnNewFolder.Image = Properties.Resources.Folder_32;
                    btnNewItem.Image = Properties.Resources.Field_32;
                    btnOpen.Image = Properties.Resources.Open_32;
                    btnPaste.Image = Properties.Resources.Paste_32;
                    btnRename.Image = Properties.Resources.Rename_32;
                    btnUp.Image = Properties.Resources.Up_32;
                }
                else
                {
                    btnConSearch.Image = Properties.Resources.Search;
                    btnCopy.Image = Properties.Resources.Copy;
                    btnCut.Image = Properties.Resources.Cut;
                    btnNewFolder.Image = Properties.Resources.Folder;
                    btnNewItem.Image = Properties.Resources.Field;
                    btnOpen.Image = Properties.Resources.Open;
                    btnPaste.Image = Properties.Resources.Paste;
                    btnRename.Image = Properties.Resources.Rename;
                    btnUp.Image = Properties.Resources.Up_16;
                }
            }
        }

        /// <summary>
        /// Reads the version through VersionInfo and configures FieldOfficeC: owner-drawn container
        /// for Office2000 and Office2007, ActiveX otherwise. The version is also stored in
        /// _OfficeVersion.
        /// </summary>
        private void SetOfficeVersion()
        {
            VersionInfo OfficeInfo = new VersionInfo();
            if (OfficeInfo != null)
            {
                if (OfficeInfo.Version == OfficeVersion.Office2000 || OfficeInfo.Version == OfficeVersion.Office2007)
                {
                    FieldOfficeC.ContainerType = ContainerType.OwnerDrawn;
                }
                else
                {
                    FieldOfficeC.ContainerType = ContainerType.ActiveX;
                }
                FieldOfficeC.OfficeVersion = OfficeInfo.Version;
                _OfficeVersion = OfficeInfo.Version;
            }
        }

        private void FieldManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Status label is reset to its default text before the preview is closed.
            string ts = DataStruct.Strings.UIStr.LableStatusBarTxt;
            labelStatus.Text = ts;

            ContentLibraryUtility.ClosePreviewWord(FieldOfficeC);
            // Window settings are saved only for modal display, for example when the form is
            // opened through ShowDialogWith.
            if (this.Modal)
            {
                SaveFieldManagerFormSetting();
            }

            this.Dispose(true);
        }

        /// <summary>
        /// To get the rename result whether is true or false
        /// </summary>
        /// <param name="e"></param>
        /// <param name="RenameNode"></param>
        /// <param name="RootNode"></param>
        /// <returns></returns>
        public bool RenameItemTreeNode(NodeLabelEditEventArgs e, TreeNode RenameNode, TreeNode RootNode)
        {
            // Renames a tree node after the label edit. Item nodes (ItemDataInfo tag) get a
            // DuplicateNameCheck request first and, when no conflict is reported, a Rename
            // request. Other nodes are renamed directly. Returns true only when the Rename request
            // returns an ItemDataInfo.
            bool Flag = false;
            // Empty char arrays make Trim remove whitespace; tabs inside the name are then removed
            // too. For example, "  Name\tA " becomes "NameA".
            string Text = e.Label.TrimStart(new Char[0]).TrimEnd(new Char[0]);
            if (Text.Contains("\t"))
            {
                Text = Text.Replace("\t", "");
            }
            // One parameter object is reused: it carries the check mode first and is switched to
            // Rename later.
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.OperateMode = ShareDataOperatorMode.DuplicateNameCheck;
            ItemDataInfo oldItemDataInfo = RenameNode.Tag as ItemDataInfo;
            ItemDataInfo TempItemDataInfo = new ItemDataInfo();
            TempItemDataInfo.DataName = Text;
            // Copying the existing ID and path lets the check tell this item apart from other
            // items with the same name.
            if (oldItemDataInfo != null)
            {
                TempItemDataInfo.DataID = oldItemDataInfo.DataID;
                TempItemDataInfo.DataPath = oldItemDataInfo.DataPath;
            }

            Sdop.CurrentItemDataInfo = TempItemDataInfo;
            if (oldItemDataInfo != null)
            {
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.DataAccess_Operate;
                Acs.Message = "";
                Acs.ActionState = State.DoAtTheFront;
                Acs.ParameterData = Sdop;
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                // After DuplicateNameCheck, DoAtTheBack is treated as a conflict; Result is read
                // as a list whose second entry is inserted into the message in place of "{[n]}".
                if (Acs.ActionState == State.DoAtTheBack)
                {
                    ArrayList pathList = Acs.Result as ArrayList;
                    if (pathList[0] != null)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._FM_ThePathMsg.Replace("{[n]}", pathList[1].ToString()), Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Edit is cancelled and reopened so the user can type a different name.
                        e.CancelEdit = true;
                        e.Node.BeginEdit();
                    }
                }
                else
                {
                    // No conflict reported, so the same parameters are sent again as a Rename on
                    // the tree node with the cleaned text.
                    Sdop.NewNodeText = Text;
                    Sdop.CurrentNode = RenameNode as PRTreenode;
                    Sdop.OperateMode = ShareDataOperatorMode.Rename;
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.DataAccess_Operate;
                    Acs.ActionState = State.DoAtTheFront;
                    Acs.ParameterData = Sdop;
                    Prs.ParseService(ref Acs);
                    // After Rename, DoAtTheBack with an ItemDataInfo result means success;
                    // otherwise Flag stays false.
                    if (Acs.ActionState == State.DoAtTheBack)
                    {
                        ItemDataInfo tempItemDataInfo = Acs.Result as ItemDataInfo;
                        if (tempItemDataInfo != null)
                        {
                            // Starting from the first root node, ReNameAllRefNode updates the
                            // nodes that refer to the renamed item.
                            TreeNode nd = FieldTreeView.Nodes[0];
                            ContentLibraryUtility.ReNameAllRefNode(tempItemDataInfo, ref nd);
                            // Label edit is cancelled so the raw typed label is not applied on top
                            // of the service result; the tag takes the returned item data.
                            e.CancelEdit = true;
                            RenameNode.Tag = tempItemDataInfo;
                            // List view is rebuilt to show only the renamed node.
                            FM_ListView.Items.Clear();
                            ListViewItem lvi;
                            ContentLibraryUtility.CreateListViewItem(RenameNode, out lvi);
                            FM_ListView.AddItem(lvi);
                            Flag = true;
                        }
                    }
                }
            }
            else
            {
                // Non-item nodes skip the duplicate check and go straight to Rename.
                Sdop.CurrentNode = RenameNode as PRTreenode;
                Sdop.NewNodeText = Text;
                Sdop.OperateMode = ShareDataOperatorMode.Rename;
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.DataAccess_Operate;
                Acs.ActionState = State.DoAtTheFront;
                Acs.ParameterData = Sdop;
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.DoAtTheBack)
                {
                    ItemDataInfo tempItemDataInfo = Acs.Result as ItemDataInfo;
                    if (tempItemDataInfo != null)
                    {
                        // Text comes from the trimmed label; the tab removal applied to Text above
                        // is not used here.
                        RenameNode.Text = e.Label.TrimStart(new Char[0]).TrimEnd(new Char[0]);
                        e.CancelEdit = true;
                        RenameNode.Tag = tempItemDataInfo;
                        FM_ListView.Items.Clear();
                        ListViewItem lvi;
                        ContentLibraryUtility.CreateListViewItem(RenameNode, out lvi);
                        FM_ListView.AddItem(lvi);
                        Flag = true;
                    }
                }
                else
                {
                    // Failed rename reopens the editor on the node.
                    e.CancelEdit = true;
                    e.Node.BeginEdit();
                }
            }
            return Flag;
        }

        private void btItemTools_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Show the form of FieldManager and append several parameters to initialize the field manager.
        /// </summary>
        ///
        /// <param name="AUsername">
        /// User Name.
        /// </param>
        /// <param name="AOrganization">
        /// Organization
        /// </param>
        /// <param name="ProductID">
        /// ID of this application
        /// </param>
        public void ShowDialogWith(string AUsername, string AOrganization, string ProductID)
        {
            // Values are stored before ShowDialog, so they are set while the form runs modally.
            Username = AUsername;
            Organization = AOrganization;
            this.ProductID = ProductID;
            ShowDialog();
        }

        /// <summary>
        /// To get the rename result whether is true or false
        /// </summary>
        /// <param name="e"></param>
        /// <param name="RenameNode"></param>
        /// <param name="RootNode"></param>
        /// <returns></returns>
        public bool RenameItemListViewItem(LabelEditEventArgs e, TreeNode RenameNode, TreeNode RootNode)
        {
            // List view variant of RenameItemTreeNode with the same two requests. Differences:
            // tabs are kept, a conflict only cancels the edit, and a successful item rename
            // updates the edited list item's text instead of rebuilding the list.
            bool Flag = false;
            string Text = e.Label.TrimStart(new Char[0]).TrimEnd(new Char[0]);
            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
            Sdop.OperateMode = ShareDataOperatorMode.DuplicateNameCheck;
            ItemDataInfo oldItemDataInfo = RenameNode.Tag as ItemDataInfo;
            ItemDataInfo TempItemDataInfo = new ItemDataInfo();
            TempItemDataInfo.DataName = Text;
            if (oldItemDataInfo != null)
            {
                TempItemDataInfo.DataID = oldItemDataInfo.DataID;
                TempItemDataInfo.DataPath = oldItemDataInfo.DataPath;
            }
            Sdop.CurrentItemDataInfo = TempItemDataInfo;
            if (oldItemDataInfo != null)
            {
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.DataAccess_Operate;
                Acs.Message = "";
                Acs.ActionState = State.DoAtTheFront;
                Acs.ParameterData = Sdop;
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                // DoAtTheBack after the check means a conflict; the path from the second entry of
                // Result goes into the message.
                if (Acs.ActionState == State.DoAtTheBack)
                {
                    ArrayList pathList = Acs.Result as ArrayList;
                    if (pathList[0] != null)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._FM_ThePathMsg.Replace("{[n]}", pathList[1].ToString()), Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        e.CancelEdit = true;
                    }
                }
                else
                {
                    // No conflict, so a Rename request is sent for the tree node behind this list
                    // item.
                    Sdop.CurrentNode = RenameNode as PRTreenode;
                    Sdop.NewNodeText = Text;
                    Sdop.OperateMode = ShareDataOperatorMode.Rename;
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.DataAccess_Operate;
                    Acs.ActionState = State.DoAtTheFront;
                    Acs.ParameterData = Sdop;
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.DoAtTheBack)
                    {
                        ItemDataInfo tempItemDataInfo = Acs.Result as ItemDataInfo;
                        if (tempItemDataInfo != null)
                        {
                            // Refreshes every referring node from the first root down, then
                            // updates the edited list row by its index e.Item.
                            TreeNode nd = FieldTreeView.Nodes[0];
                            ContentLibraryUtility.ReNameAllRefNode(tempItemDataInfo, ref nd);
                            e.CancelEdit = true;
                            RenameNode.Tag = tempItemDataInfo;
                            FM_ListView.Items[e.Item].Text = Text;
                            Flag = true;
                        }
                    }
                    else
                    {
                        // Rename failed, so the typed label is discarded.
                        e.CancelEdit = true;
                    }
                }
            }
            else
            {
                // Non-item node: renamed without a duplicate check; on success the node text is
                // set and the list is rebuilt to that single node.
                Sdop.CurrentNode = RenameNode as PRTreenode;
                Sdop.NewNodeText = Text;
                Sdop.OperateMode = ShareDataOperatorMode.Rename;
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.DataAccess_Operate;
                Acs.ActionState = State.DoAtTheFront;
                Acs.ParameterData = Sdop;
                Prs = new PRService();
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.DoAtTheBack)
                {
                    ItemDataInfo tempItemDataInfo = Acs.Result as ItemDataInfo;
                    if (tempItemDataInfo != null)
                    {
                        RenameNode.Text = Text;
                        e.CancelEdit = true;
                        RenameNode.Tag = tempItemDataInfo;
                        FM_ListView.Items.Clear();
                        ListViewItem lvi;
                        ContentLibraryUtility.CreateListViewItem(RenameNode, out lvi);
                        FM_ListView.AddItem(lvi);
                        Flag = true;
                    }
                }
                else
                {
                    // Rename failed, so the typed label is discarded and the old name stays.
                    e.CancelEdit = true;
                }
            }
            return Flag;
        }
    }
}
