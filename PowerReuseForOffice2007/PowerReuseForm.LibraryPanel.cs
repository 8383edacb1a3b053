/*
 * Handles mouse and drag-and-drop work for the form's library tree and bundle panel, moving
 * content between the tree and the open Office document. A press stores the node in
 * GblMouseDownNode, and the matching right-button release uses it to pop up a context menu chosen
 * by the node's level and Tag. Moving the mouse starts a hover-tooltip timer. While an item is
 * selected and LibraryDragFrmMouseDown is set, moving also runs DoDragDrop; a drop outside the
 * tree inserts the item through LibTree_DragToDoc. A drop onto the tree goes through
 * LibTree_DragToTree, which reads the current Office selection, asks for details in AddItemForm
 * and sends an ActionStruct to PRService, adding the returned node. GblDragSourceNode,
 * DropItemPoint and LibraryDragFrmMouseDown are shared by these handlers and are reset after each
 * drag.
 */
namespace PowerReuseForOffice2007
{
    using System;
 

    using System.Drawing;
    using System.Security.Principal;
    using System.Windows.Forms;
    using DataStruct;
 
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MsgBox = DataStruct.PRMessageBox;

    public partial class PowerReuseForm : System.Windows.Forms.Form
    {
        #region Library Panel functions


        /// <summary>
        /// LibrarytreeView_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LibrarytreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any tooltip left over from hovering is hidden before the press is handled, so it
            // does not cover the node being clicked.
            HideNodeTooltip();
            // Menu and toolbar states are updated only while the form's PRPanel exists and holds
            // at least one control; otherwise the press changes nothing here.
            if (PRPanel != null && PRPanel.Controls.Count > 0)
            {
                    // GetNodeAt works in client coordinates, which MouseEventArgs already
                    // supplies, so e.X and e.Y are passed without conversion.
                    TreeNode nodeAtMouse = this.LibrarytreeView.GetNodeAt(e.X, e.Y);
                    if (nodeAtMouse != null)
                    {
                        // The as cast gives null for a node that is a plain TreeNode, and
                        // MenuToolbarControl then receives null. A press on empty space passes the
                        // current selection instead.
                        PRTreenode node = nodeAtMouse as PRTreenode;
                        // Remembered so that MouseUp can tell whether the press started on a node;
                        // MouseUp clears it only after it has reached the menu stage.
                        GblMouseDownNode = nodeAtMouse;
                        MenuToolbarControl(node);
                    }else
                        MenuToolbarControl((PRTreenode)LibrarytreeView.SelectedNode);
            }
          
        }


        /// <summary>
        /// 库节点选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LibrarytreeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
           
            // Clearing the press rectangle ends any pending drag gesture, so a later MouseMove
            // without a fresh press cannot start DoDragDrop.
            this.LibraryDragFrmMouseDown = Rectangle.Empty;
            // Context menus appear only for a right-button release after a press on a node. Any
            // other release returns here and leaves GblMouseDownNode as it was.
            if (GblMouseDownNode == null || e.Button != System.Windows.Forms.MouseButtons.Right)
                return;
            // The node under the release point is used, which may differ from the node that was
            // pressed.
            TreeNode clickNode = LibrarytreeView.GetNodeAt(e.X, e.Y);
            if (clickNode == null)
                return;

            // Select the node the user has clicked on.
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
            // ButtonItem.Popup expects screen coordinates, so the client point of the release is
            // converted first.
            System.Drawing.Point clickPoint = LibrarytreeView.PointToScreen(point);


            // Select the node at the mouse position.
            if (LibrarytreeView.SelectedNode != clickNode)
                LibrarytreeView.SelectedNode = clickNode;
            // The menu items are rebuilt for the clicked node before one of them is looked up by
            // name below.
            this.CreateContextMenu(clickNode);
            // Level is tested before Tag, so every root node gets the data menu whatever its Tag
            // holds. Category and item menus apply only to deeper nodes, and a deeper node with
            // any other Tag gets no menu.
            if (clickNode.Level == 0)
            {
                // Items are found by the name strings in Strings.UIStr, which must match the names
                // under which the items sit in contextMenuBar1.
                ButtonItem BI = this.contextMenuBar1.Items[Strings.UIStr.BtnTreeViewDataName] as ButtonItem;
                BI.Popup(clickPoint);
            }
            else if (clickNode.Tag is CategoryInfo)
            {
                ButtonItem BI = this.contextMenuBar1.Items[Strings.UIStr.BtnTreeViewCatName] as ButtonItem;
                BI.Popup(clickPoint);
            }
            else if (clickNode.Tag is ItemDataInfo)
            {
                ButtonItem BI = this.contextMenuBar1.Items[Strings.UIStr.BtnTreeViewItemName] as ButtonItem;
                BI.Popup(clickPoint);
            }
           
            
            // Reached only after a menu branch was considered; the early returns above leave
            // GblMouseDownNode set.
            GblMouseDownNode = null;
        }

        /// <summary>
        /// 库Tree鼠标移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LibrarytreeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (LibrarytreeView != null && LibrarytreeView.Nodes.Count > 0)
            {
                // The node is looked up at each move, so the tooltip and the drag logic below both
                // follow the pointer.
                TreeNode clickNode = LibrarytreeView.GetNodeAt(e.X, e.Y);
                
                // GetNodeAt can return the node for any point on its row. The Bounds check limits
                // handling to the node's own label area, so moving over indentation or blank row
                // space does nothing.
                if (clickNode==null||! clickNode.Bounds.Contains(e.X, e.Y))
                    return;

                // The tooltip timer restarts only when the pointer reaches a different node, so
                // moving within one node leaves the running timer alone.
                if (clickNode != this.m_LastMouseOverNode)
                {
                    HideNodeTooltip();
                    if (clickNode != null)
                    {
                        // A node that is not a PRTreenode is stored as null, so the next move over
                        // that same node counts as a change again and restarts the timer.
                        this.m_LastMouseOverNode = clickNode as PRTreenode;
                        // The timer starts for the new node after HideNodeTooltip has already
                        // cleared the tooltip of the previous one.
                        this.timer1.Start();
                    }
                }

                // Hovering over a category node never starts a drag, and it also skips the menu
                // and toolbar refresh at the end of this handler.
                if (clickNode.Tag is CategoryInfo)
                    return;
                ItemDataInfo DragItem = null;

                // 验证拖放操作
                DragDropEffects DrgEffect;
                Rectangle FrmScreenOrigin;
                Point MousePoint;

                if (LibrarytreeView != null && LibrarytreeView.Nodes.Count > 0)
                {
                    // A drag starts only when the selected node holds an ItemDataInfo. The item
                    // actually inserted is read from the hovered node's Tag further down.
                    if (LibrarytreeView.SelectedNode != null
                        && LibrarytreeView.SelectedNode.Tag != null
                        && LibrarytreeView.SelectedNode.Tag is ItemDataInfo)
                    {
                        // A non-empty LibraryDragFrmMouseDown marks a press that has not yet been
                        // released or used for a drag.
                        if (LibraryDragFrmMouseDown != Rectangle.Empty) // 按下鼠标左键时候的位置
                        {
                            // 判断是否插入到库树文档节点
                            if (clickNode != null && !clickNode.Equals("Library") || !clickNode.Equals("静态数据库"))
                            {
                                // DoDragDrop blocks until the drop completes or is cancelled. The
                                // payload is a single space string, and the content to insert
                                // comes from the node's Tag, not from the drag data.
                                DrgEffect = LibrarytreeView.DoDragDrop(" ", DragDropEffects.Copy);

                                // Cursor.Position is a screen point read right after the drop
                                // ends. It is kept in DropItemPoint for the containment tests
                                // below.
                                this.DropItemPoint = System.Windows.Forms.Cursor.Position;

                                // 确认拖放
                                if (DrgEffect != System.Windows.Forms.DragDropEffects.None)
                                {
                                    // A drop whose position still lies inside
                                    // LibraryDragFrmMouseDown inserts nothing.
                                    if (LibraryDragFrmMouseDown != Rectangle.Empty
                                          && LibraryDragFrmMouseDown.Contains(System.Windows.Forms.Cursor.Position) == false)
                                    {
                                        // Set before inserting so that the selection can be
                                        // restored to this node afterwards.
                                        this.GblDragSourceNode = clickNode;
                                        // A drop point outside this rectangle is taken as a drop
                                        // into the Office document.
                                        FrmScreenOrigin = this.LibrarytreeView.RectangleToScreen(this.LibrarytreeView.Bounds);

                                        DragItem = clickNode.Tag as DataStruct.ItemDataInfo;
                                        if (DragItem != null)
                                        {
                                            if (DropItemPoint != null)
                                            {
                                                MousePoint = (Point)DropItemPoint;
                                                // For example, if the tree covers screen x 0 to 200,
                                                // a drop at x 500 is outside and inserts the item
                                                // into the document. A drop at x 100 is inside, so
                                                // DropItemPoint is cleared and nothing is inserted.
                                                if (FrmScreenOrigin.Contains(MousePoint) == false)
                                                {
                                                    #region 拖离IT树绘制方法
                                                 

                                                    // If the insert fails, the message shown depends on
                                                    // the document type of the active Office tab.
                                                    if (LibTree_DragToDoc(DragItem) == false)
                                                    {
                                                        string strTabName = this.OfficeTab.SelectedTab.Name;
                                                        DocType Dt = PowerReuseUtilities.GetDocType(strTabName);

                                                        // The form is brought to the foreground first so the
                                                        // message box is not hidden behind the Office window
                                                        // that received the drop.
                                                        WinAPI.SetForegroundWindow(
                                                             this.Handle.ToInt32());

                                                        // Presentations get their own failure text;
                                                        // documents and sheets share the other one.
                                                        if (Dt == DocType.ThePresentation)
                                                        {
                                                            MsgBox.Show(Strings.MsgBoxStr._DD_Error_InsertDataToPPTFailed
                                                            , Strings.MsgBoxStr.InformationTitleMsg
                                                            , MessageBoxButtons.OK
                                                            , MessageBoxIcon.Asterisk);
                                                        }
                                                        else
                                                        {
                                                            MsgBox.Show(Strings.MsgBoxStr._DD_Error_InsertDataToDocumentFailed
                                                            , Strings.MsgBoxStr.InformationTitleMsg
                                                            , MessageBoxButtons.OK
                                                            , MessageBoxIcon.Asterisk);
                                                        }
                                                        // Returning here skips the reset of
                                                        // LibraryDragFrmMouseDown below and the toolbar
                                                        // refresh at the end.
                                                        return;
                                                    }
                                                    else
                                                    {
                                                            // After a successful insert, the dragged node
                                                            // becomes the selection again.
                                                            if (LibrarytreeView.SelectedNode != this.GblDragSourceNode)
                                                            {
                                                                LibrarytreeView.SelectedNode = this.GblDragSourceNode;
                                                            }
                                                        // Cleared so that DragOver and DragDrop, which act
                                                        // only while GblDragSourceNode is null, handle later
                                                        // drops.
                                                        GblDragSourceNode = null;
                                                    }
                                                   #endregion 
                                                }
                                                else
                                                {
                                                    // A drop inside the tree inserts nothing into the
                                                    // document, and the stored point is dropped.
                                                    this.DropItemPoint = null;
                                                }
                                            }
                                            else
                                            {
                                                #region 库节点插入
                                             
                                                // This branch inserts the same way but also clears
                                                // DropItemPoint after a successful insert.
                                                if (LibTree_DragToDoc(DragItem) == false)
                                                {
                                                    string strTabName = this.OfficeTab.SelectedTab.Name;
                                                    DocType Dt = PowerReuseUtilities.GetDocType(strTabName);


                                                    WinAPI.SetForegroundWindow(
                                                         this.Handle.ToInt32());

                                                    if (Dt == DocType.ThePresentation)
                                                    {
                                                        MsgBox.Show(Strings.MsgBoxStr._DD_Error_InsertDataToPPTFailed
                                                        , Strings.MsgBoxStr.InformationTitleMsg
                                                        , MessageBoxButtons.OK
                                                        , MessageBoxIcon.Asterisk);
                                                    }
                                                    else
                                                    {
                                                        MsgBox.Show(Strings.MsgBoxStr._DD_Error_InsertDataToDocumentFailed
                                                        , Strings.MsgBoxStr.InformationTitleMsg
                                                        , MessageBoxButtons.OK
                                                        , MessageBoxIcon.Asterisk);
                                                    }
                                                    return;
                                                }
                                                else
                                                {
                                                    if (LibrarytreeView.SelectedNode != this.GblDragSourceNode)
                                                    {
                                                        LibrarytreeView.SelectedNode = this.GblDragSourceNode;
                                                    }
                                                    this.DropItemPoint = null;
                                                    GblDragSourceNode = null;
                                                }
                                                #endregion
                                            }
                                        }
                                    }
                                }
                            }

                            // Reset on every path that reaches here, so one press starts at most
                            // one DoDragDrop.
                            this.LibraryDragFrmMouseDown = Rectangle.Empty;
                        }
                    }
                }
                // 判断是Tree处于焦点状态
                this.MenuToolbarControl((PRTreenode)LibrarytreeView.SelectedNode);
                // The toolbar is repainted after each qualifying move so its state matches
                // MenuToolbarControl's update for the selected node.
                bar1.Refresh();
            }
        }

        private void LibrarytreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag entering the tree is offered Copy whatever its data format, which matches
            // the Copy-only effect that MouseMove allows.
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// A drop onto the tree adds the current Office selection under the target node, but only
        /// while GblDragSourceNode is null.
        /// </summary>
        private void LibrarytreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {

            // 鼠标放下的位置
            Point Targetpoint = this.LibrarytreeView.PointToClient(new Point(e.X, e.Y));
            // DropItemPoint briefly holds a client point here, unlike the screen point MouseMove
            // stores. It is cleared again below once the drop is handled.
            this.DropItemPoint = Targetpoint;

            // 判断按下的节点是否为空，确认从数据库中拖放还是庹自定义节点拖放,为空为库
            if (GblDragSourceNode == null)
            {
                #region 
                // Targetpoint has already been converted to client coordinates, which GetNodeAt
                // requires.
                TreeNode TargetNode = LibrarytreeView.GetNodeAt(Targetpoint);
                            
                // A drop on empty tree space adds nothing.
                if (TargetNode != null)
                {
                    // The return value is not needed here; the called methods show their own
                    // messages and add the new node themselves.
                    this.LibTree_DragToTree(TargetNode);
                }
                this.DropItemPoint = null;
                #endregion
            }
          
            // Both fields are reset on every drop, so the next drag starts from a clean state.
            this.GblDragSourceNode = null;
            LibraryDragFrmMouseDown = Rectangle.Empty;
           
        }
        /// <summary>
        /// While something is dragged over the tree, a folder under the pointer becomes the
        /// selected node. Item nodes are skipped, so the selection stays on the last folder passed.
        /// </summary>
        private void LibrarytreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {

            if (GblDragSourceNode == null)
            {
                // 库中节点之间的拖拽
                Point Targetpoint = this.LibrarytreeView.PointToClient(new Point(e.X, e.Y));
                TreeNode TargetNode = LibrarytreeView.GetNodeAt(Targetpoint);
              
                if(TargetNode != null)
                {
                    // e.X and e.Y are screen coordinates while node Bounds are client coordinates,
                    // so the bounds are converted before Contains is called.
                    if (this.LibrarytreeView.RectangleToScreen(TargetNode.Bounds).Contains(new System.Drawing.Point(e.X, e.Y)) == true)
                    {
                        if(TargetNode.Tag is ItemDataInfo)
                            return;
                        // This GetNodeAt call returns the same node as TargetNode.
                        LibrarytreeView.SelectedNode = LibrarytreeView.GetNodeAt(Targetpoint);                
                     }
                }
            }
        }

        /// <summary>
        /// Returns true only when DragItem is non-null, a tab is selected, the tab maps to a
        /// document, sheet or presentation, and OfficeC.InsertData reports success. Any other
        /// document type leaves the result false.
        /// </summary>
        private bool LibTree_DragToDoc(ItemDataInfo DragItem)
        {
            bool IsSucceed = false;
            if (DragItem != null)
            {
                if (OfficeTab.SelectedTab != null)
                {
                    DocType Dt = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name);

                    

                    // The position passed to InsertData is 0 in every case.
                    int InsertPos = 0;

                    // The three cases differ only in the DocType constant handed to InsertData
                    // along with the item's DataPath.
                    switch (Dt)
                    {
                        case DocType.TheDocument:
                            if (OfficeC.InsertData(DocType.TheDocument, DragItem.DataPath, InsertPos) == true)
                                IsSucceed = true;
                            
                            break;
                        case DocType.TheSheet:
                            if (OfficeC.InsertData(DocType.TheSheet, DragItem.DataPath, InsertPos) == true)
                                IsSucceed = true;
                            break;
                        case DocType.ThePresentation:
                            if (OfficeC.InsertData(DocType.ThePresentation, DragItem.DataPath, InsertPos) == true)
                                IsSucceed = true;
                            
                            break;                      
                    }
                }
            }
            return IsSucceed;
        }

        /// <summary>
        /// When OfficeVersion is not Office2007, only the four Office 2003 editions listed take the
        /// 2003 path; every other suite, and Office 2007 itself, takes the 2007 path. For example,
        /// ProfessionalOffice2003 under a non-2007 version goes to LibTree_DragToTree_2003Std.
        /// </summary>
        private bool LibTree_DragToTree(TreeNode TargetNode)
        {
            bool bRun = false;
            if (!(this.OfficeC.OfficeVersion == OfficeVersion.Office2007))
            {

                switch (this.OfficeC.OfficeSuit)
                {
                    case OfficeProductVersion.EnterpriseOffice2003:
                    case OfficeProductVersion.ProfessionalOffice2003:
                    case OfficeProductVersion.ProfessionalPlusOffice2003:
                    case OfficeProductVersion.ProfessionalPlusOffice2003UnKnow:
                        bRun = LibTree_DragToTree_2003Std(TargetNode);
                        break;
                    default:
                        bRun = LibTree_DragToTree_2007(TargetNode);
                        break;
                }
            }
            else
            {
                bRun = LibTree_DragToTree_2007(TargetNode);
            }
            return bRun;
        }

        /// <summary>
        /// Adds the active Office selection as a new item under a folder node. It reads the
        /// selection twice, once into XmlDataValue and once into TxtDataValue. It then asks the
        /// user for a name in AddItemForm, sends an AddDataNode request to PRService and appends
        /// the returned node.
        /// </summary>
        private bool LibTree_DragToTree_2007(TreeNode TargetNode)
        {
            bool IsSucceed = false;
            PRTreenode TreeNode = TargetNode as PRTreenode;
            if (TreeNode != null)
            {
                // Only PRTreenode folders accept a drop; item nodes and plain TreeNodes make the
                // method return false without a message.
                if (TreeNode.NodeType == PRNodeType.FolderOrNode)
                {
                    string XmlDataValue = "";
                    string TxtDataValue = "";
                    int SelStart = 0;
                    int SelEnd = 0;
                    bool IsSuccess = false;

                    // With no tab selected, the method returns false without a dialog and without
                    // expanding the folder.
                    if (OfficeTab.SelectedTab != null)
                    {
                        DocType Dt = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name);
                        DocumentContentType ContentType = DocumentContentType.Unknow;
                        switch (Dt)
                        {
                            case DocType.TheDocument:
                                if (OfficeC.HasSelection(DocType.TheDocument) == true)
                                {
                                // The second read overwrites SelStart, SelEnd and ContentType, so
                                // the content type used below is the one reported by the text
                                // read.
                                OfficeC.GetSelectedContent(DocType.TheDocument, false, ref XmlDataValue, out SelStart, out SelEnd, out ContentType);
                            OfficeC.GetSelectedContent(DocType.TheDocument, true, ref TxtDataValue, out SelStart, out SelEnd, out ContentType);
                                    IsSuccess = true;
                                }
                                break;
                            case DocType.TheSheet:
                                if (OfficeC.HasSelection(DocType.TheSheet) == true)
                                {
                                OfficeC.GetSelectedContent(DocType.TheSheet, false, ref XmlDataValue, out SelStart, out SelEnd, out ContentType);
                            OfficeC.GetSelectedContent(DocType.TheSheet, true, ref TxtDataValue, out SelStart, out SelEnd, out ContentType);
                                    IsSuccess = true;
                                }
                                break;
                            case DocType.ThePresentation:
                                if (OfficeC.HasSelection(DocType.ThePresentation) == true)
                                {
                                OfficeC.GetSelectedContent(DocType.ThePresentation, false, ref XmlDataValue, out SelStart, out SelEnd, out ContentType);
                                   OfficeC.GetSelectedContent(DocType.ThePresentation, true, ref TxtDataValue, out SelStart, out SelEnd, out ContentType);
                                    IsSuccess = true;
                                }
                                break;
                        }
                        // This is also reached when the tab maps to a document type not listed in
                        // the switch, since no case then sets IsSuccess.
                        if (IsSuccess == false)
                        {  
                            MsgBox.Show(Strings.MsgBoxStr._DD_Error_GetContentFailed
                                              , Strings.MsgBoxStr.InformationTitleMsg
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Asterisk);
                            return IsSucceed = false;
                        }
                        AddItemForm AFP = new AddItemForm();
                        AFP.Owner = this;
                        // For shapes, tables and content controls, the dialog shows a fixed
                        // placeholder rather than the text. Other content shows the text trimmed
                        // at both ends only, so with spaces, "  Hello  " becomes "Hello".
                        switch (ContentType)
                        {
                            case DocumentContentType.Shape:
                            case DocumentContentType.Table:
                            case DocumentContentType.ContentControl:                           
                                AFP.StrDataValue = Strings.MsgBoxStr._PR_SelectedShapeOrTable;
                                break;
                            default:
                                AFP.StrDataValue = TxtDataValue == null ? null : TxtDataValue.Trim(new char[] { Strings.ConstVariablesStr.EnterN, Strings.ConstVariablesStr.EnterR, Convert.ToChar(32) });
                                break;
                        }

                        AFP.ParentNode = TargetNode;

                        // The form is brought forward so the modal dialog appears above the Office
                        // window.
                        WinAPI.SetForegroundWindow(
                             this.Handle.ToInt32());

                        AFP.ShowDialog();

                        // A node is added only when the dialog closes with OK and AFP.Result is
                        // also true.
                        if (AFP.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                        if (AFP.Result == true)
                        {
                                ShareDataOperatorParam m_ShareDataParams = new ShareDataOperatorParam();
                                m_ShareDataParams.OperateMode = ShareDataOperatorMode.AddDataNode;
                                ItemDataInfo pItemData = new ItemDataInfo();
                                pItemData.DataName = AFP.DataName;
                                pItemData.Author = WindowsIdentity.GetCurrent().Name;
                                pItemData.Summary = TxtDataValue;
                                // The time is the local time in 24-hour format. LastModifyTime
                                // gets the same string, so a new item starts out unmodified.
                                pItemData.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                pItemData.LastModifyTime = pItemData.CreatedTime;

                                // The summary keeps the untrimmed text, while the full selection
                                // content and the text both go to the service.
                                m_ShareDataParams.CurrentItemDataInfo = pItemData;
                                m_ShareDataParams.ParentTreeNode = TreeNode;
                                m_ShareDataParams.SelectXmlContent = XmlDataValue;
                                m_ShareDataParams.SelectTxtContent = TxtDataValue;                                
                         
                                if (TreeNode != null)
                                {
                                    // Acs and Prs are form fields, replaced on each add.
                                    // ParseService takes Acs by ref and reports back through
                                    // ActionState and Result.
                                    this.Acs = new ActionStruct();
                                    this.Acs.ActionID = ActionID.DataLibOperation;
                                    this.Acs.Message = "";
                                    this.Acs.ActionState = State.Running;
                                    this.Acs.ParameterData = m_ShareDataParams;
                                    this.Prs = new PRApplicationlib.PRService();
                                    this.Prs.ParseService(ref Acs);

                                    // Only State.Done with a PRTreenode result adds a node; any
                                    // other outcome returns false without a message.
                                    if (Acs.ActionState == State.Done)
                                    {
                                        PRTreenode ResultNode = Acs.Result as PRTreenode;
                                        if (ResultNode != null)
                                        {
                                            // Marked as an item so that it never passes the
                                            // FolderOrNode check as a drop target itself.
                                            ResultNode.NodeType = PRNodeType.ItemNode;
                                            TargetNode.Nodes.Add(ResultNode);
                                            IsSucceed = true;
                                        }
                                    }
                                }
                            }
                        }

                        // The folder is expanded after the dialog whether the user confirmed,
                        // cancelled or the service failed.
                        TargetNode.Expand();
                    }
                }
            }
            return IsSucceed;
        }
        /// <summary>
        /// Office 2003 variant: it reads only the selection's text before the dialog. After the
        /// dialog it saves the selection to a file in the content library folder and sends
        /// AddDataNodeIncludeFile with that file's path in DataPath.
        /// </summary>
        private bool LibTree_DragToTree_2003Std(TreeNode TargetNode)
        {
            bool IsSucceed = false;
            PRTreenode TreeNode = TargetNode as PRTreenode;
            if (TreeNode != null)
            {
                if (TreeNode.NodeType == PRNodeType.FolderOrNode)
                {

                    string TxtDataValue = "";
                    int SelStart = 0;
                    int SelEnd = 0;
                    bool IsSuccess = false;

                        DocType Dt = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name);
                        DocumentContentType ContentType = DocumentContentType.Unknow;
                        switch (Dt)
                        {
                            case DocType.TheDocument:
                                if (OfficeC.HasSelection(DocType.TheDocument) == true)
                                {
                            OfficeC.GetSelectedContent(DocType.TheDocument, true, ref TxtDataValue, out SelStart, out SelEnd, out ContentType);
                                    IsSuccess = true;
                                    // The content type from OfficeC.ContentType replaces the one
                                    // returned by GetSelectedContent.
                                    ContentType = OfficeC.ContentType(DocType.TheDocument);
                                }
                                break;
                            case DocType.TheSheet:
                                if (OfficeC.HasSelection(DocType.TheSheet) == true)
                                {
                            OfficeC.GetSelectedContent(DocType.TheSheet, true, ref TxtDataValue, out SelStart, out SelEnd, out ContentType);
                                    IsSuccess = true;
                                    ContentType = OfficeC.ContentType(DocType.TheSheet);
                                }
                                break;
                            case DocType.ThePresentation:
                                if (OfficeC.HasSelection(DocType.ThePresentation) == true)
                                {
                            OfficeC.GetSelectedContent(DocType.ThePresentation, true, ref TxtDataValue, out SelStart, out SelEnd, out ContentType);
                                    IsSuccess = true;
                                    ContentType = OfficeC.ContentType(DocType.ThePresentation);
                                    
                                }
                                break;
                        }
                        if (IsSuccess == false)
                        {
                            MsgBox.Show(Strings.MsgBoxStr._DD_Error_GetContentFailed
                                              , Strings.MsgBoxStr.InformationTitleMsg
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Asterisk);
                            return IsSucceed = false;
                        }

                        // The dialog and the save run only while a tab is selected; otherwise the
                        // method returns false.
                        if (OfficeTab.SelectedTab != null)
                        {
                            AddItemForm AFP = new AddItemForm();
                            AFP.Owner = this;
                            switch (ContentType)
                            {
                                case DocumentContentType.Shape:
                                case DocumentContentType.Table:
                                case DocumentContentType.ContentControl:

                                    AFP.StrDataValue = Strings.MsgBoxStr._PR_SelectedShapeOrTable;
                                    break;
                                default:

                                    AFP.StrDataValue =TxtDataValue == null ? null : TxtDataValue.Trim(new char[] { Strings.ConstVariablesStr.EnterN, Strings.ConstVariablesStr.EnterR, Convert.ToChar(32) });
                                    break;
                            }

                            AFP.ParentNode = TargetNode;

                            WinAPI.SetForegroundWindow(
                            this.Handle.ToInt32());

                            AFP.ShowDialog();

                            if (AFP.DialogResult == System.Windows.Forms.DialogResult.OK)
                            {
                                if (AFP.Result == true)
                                {
                                    ShareDataOperatorParam m_ShareDataParams = new ShareDataOperatorParam();
                                    // No XML content is set here; the selection reaches the
                                    // service through the saved file named in DataPath.
                                    m_ShareDataParams.OperateMode = ShareDataOperatorMode.AddDataNodeIncludeFile;
                                    ItemDataInfo pItemData = new ItemDataInfo();
                                    pItemData.DataName = AFP.DataName;
                                    pItemData.Author =WindowsIdentity.GetCurrent().Name;
                                    pItemData.Summary = TxtDataValue;
                                    pItemData.CreatedTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    pItemData.LastModifyTime = pItemData.CreatedTime;

                                    m_ShareDataParams.CurrentItemDataInfo = pItemData;
                                    m_ShareDataParams.ParentTreeNode = TreeNode;
                                    m_ShareDataParams.SelectTxtContent = TxtDataValue;

                                    // IsSuccess is reused to track the file save.
                                    IsSuccess = false;
                                    string WordMLFilePath = "";
                                    // The file path is built from the entered name and the library
                                    // folder. If that fails, the method returns false with no
                                    // message and does not expand the folder.
                                    if (!PowerReuseUtilities.CreateWordMLFilePath(AFP.DataName, PowerReuseUtilities.ContentLibraryFolderPath, out WordMLFilePath))
                                        return false;

                                    // Here the ref string goes in holding the target file path and
                                    // may be changed by the call; DataPath receives whatever it
                                    // holds afterwards.
                                    switch (Dt)
                                    {
                                        case DocType.TheDocument:
                                            if (OfficeC.GetSelectedContent(DocType.TheDocument, false, ref WordMLFilePath, out SelStart, out SelEnd, out ContentType))
                                                IsSuccess = true;
                                            break;
                                        case DocType.TheSheet:
                                            if (OfficeC.GetSelectedContent(DocType.TheSheet, false, ref WordMLFilePath, out SelStart, out SelEnd, out ContentType))
                                                IsSuccess = true;
                                            break;
                                        case DocType.ThePresentation:
                                            if (OfficeC.GetSelectedContent(DocType.ThePresentation, false, ref WordMLFilePath, out SelStart, out SelEnd, out ContentType))
                                                IsSuccess = true;
                                            break;
                                    }

                                    pItemData.DataPath = WordMLFilePath;
                                    // A failed save shows a message and returns false before any
                                    // request is sent.
                                    if (IsSuccess == false)
                                    {
                                        MsgBox.Show(Strings.MsgBoxStr._DD_Error_SaveAsFileFailed
                                           , Strings.MsgBoxStr.InformationTitleMsg
                                           , MessageBoxButtons.OK
                                           , MessageBoxIcon.Asterisk);
                                        return IsSucceed = false;
                                    }

                                    pItemData.DataPath = WordMLFilePath;

                                    if(TreeNode != null)
                                    {
                                        this.Acs = new ActionStruct();
                                        this.Acs.ActionID = ActionID.DataLibOperation;
                                            this.Acs.Message = "";
                                            this.Acs.ActionState = State.Running;
                                        this.Acs.ParameterData = m_ShareDataParams;
                                            this.Prs = new PRApplicationlib.PRService();
                                        this.Prs.ParseService(ref Acs);
                                        if (Acs.ActionState == State.Done)
                                        {
                                            PRTreenode ResultNode = Acs.Result as PRTreenode;
                                            if (ResultNode != null)
                                            {
                                                // Marked as an item so that it cannot itself accept
                                                // drops.
                                                ResultNode.NodeType = PRNodeType.ItemNode;
                                                TargetNode.Nodes.Add(ResultNode);
                                                IsSucceed = true;           
                                            }
                                        }
                                    }
                                }
                            }

                            // Skipped by the early returns above, but otherwise runs whether or
                            // not a node was added.
                            TargetNode.Expand();
                        }
                 }
            }
            return IsSucceed;
        }
        #endregion


        #region Bundle Panel functions
        /// <summary>
        /// Office 2007 uses PRData_DragToTree_2007, and every other version uses
        /// PRData_DragToTree_2000.
        /// </summary>
        private bool PRData_DragToTree()
        {
            bool IsSucceed = false;
            if (this.OfficeC.OfficeVersion == OfficeVersion.Office2007)
            {
                PRData_DragToTree_2007();
            }
            else
            {
                PRData_DragToTree_2000();
            }
            return IsSucceed;
        }

        

        /// <summary>
        /// Appends the text of the current Office selection as a new row in the grid of the
        /// selected bundle panel. The row is added only if every check below passes and
        /// DD_DataGridViewX_AddRow accepts it.
        /// </summary>
        private void PRData_DragToTree_2000()
        {
            /* 获得当前在捆绑区编辑的Panel */
            NavigationPanePanel PRPanel = this.PRNavigationPane.SelectedPanel;
            // A missing or empty panel shows the not-created-folder message.
            if (PRPanel != null && PRPanel.Controls.Count > 0)
            {
                /* 获得当前Panel处于活动状态的ButtonItem */
                ButtonItem BI = PRNavigationPane.SelectedPanel.ParentItem;
                /* 获得当前活动的Panel里面的DataGridView */
                DataGridViewX DGV = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                /* 判断当前捆绑文件的名字 */
                if (DGV != null && BI != null
                    && BI.Tag != null)
                {
                    // If the grid, the ButtonItem or its Tag is null, nothing happens and no
                    // message is shown. A grid with zero rows shows the not-selected-row message.
                    if (DGV.Rows.Count > 0)
                    {
                        // The panel's ButtonItem must carry a TreeNode in its Tag; any other Tag
                        // ends the method silently.
                        TreeNode TreeNode = BI.Tag as TreeNode;
                        if (TreeNode != null)
                        {
                            if (OfficeTab.SelectedTab != null)
                            {

                                /* 判断当前操作的Office软件 */
                                DocType Dt = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name);
                                string TxtDataValue = "";
                                int SelectStart = 0;
                                int KnownNumber = 0;
                                DocumentContentType ContentType;
                                // An empty selection shows a message and adds no row.
                                if (OfficeC.HasSelection(Dt) == false)
                                {
                                    WinAPI.SetForegroundWindow(
                                           this.Handle.ToInt32());
                                    MsgBox.Show(Strings.MsgBoxStr._DD_Error_GetContentFailed
                                    , Strings.MsgBoxStr.InformationTitleMsg
                                      , MessageBoxButtons.OK
                                      , MessageBoxIcon.Asterisk);
                                    return;
                                }
                                ContentType = DocumentContentType.Unknow;
                                // A failed text read shows the same message as an empty selection.
                                if (OfficeC.GetSelectedContent(Dt, true, ref TxtDataValue, out SelectStart, out KnownNumber, out ContentType) == false)
                                {
                                    WinAPI.SetForegroundWindow(
                                    this.Handle.ToInt32());
                                    MsgBox.Show(Strings.MsgBoxStr._DD_Error_GetContentFailed
                                    , Strings.MsgBoxStr.InformationTitleMsg
                                      , MessageBoxButtons.OK
                                      , MessageBoxIcon.Asterisk);
                                    return;
                                }

                                // The type from OfficeC.ContentType replaces the one returned by
                                // the read.
                                ContentType = OfficeC.ContentType(Dt);

                                // A Range selection in a sheet is relabelled as Cell; neither
                                // value is refused by the switch below.
                                if (Dt == DocType.TheSheet && ContentType == DocumentContentType.Range)
                                {
                                    ContentType = DocumentContentType.Cell;
                                }

                                // Shapes, tables and content controls are refused with a message,
                                // and all other content types fall through to row creation.
                                switch (ContentType)
                                {
                                    case DocumentContentType.Shape:
                                    case DocumentContentType.Table:
                                    case DocumentContentType.ContentControl:

                                        WinAPI.SetForegroundWindow(
                                                this.Handle.ToInt32());
                                        MsgBox.Show(Strings.MsgBoxStr._DD_Error_HasNotSelectTextInContainer
                                            , Strings.MsgBoxStr.InformationTitleMsg
                                              , MessageBoxButtons.OK
                                              , MessageBoxIcon.Asterisk);
                                        return;
                                    default:

                                        break;
                                }

                                // The text is passed through PRTrim before it becomes the cell
                                // value.
                                TxtDataValue = PowerReuseUtilities.PRTrim(TxtDataValue);
                                DataGridViewRow DGVR = new DataGridViewRow();
                                // CreateCells fills cells in column order: the first cell gets
                                // null and the second gets the text.
                                DGVR.CreateCells(DGV, new object[] { null, TxtDataValue });
                                AddPRDataRowParams Pparam = new AddPRDataRowParams();
                                Pparam.NewRow = DGVR;
                                // With IsUIDealOnly false, the row goes to DD_DataGridViewX_AddRow
                                // for full handling, and the grid gets the row only if that call
                                // returns true.
                                Pparam.IsUIDealOnly = false;
                                if (this.DD_DataGridViewX_AddRow(Pparam))
                                {
                                    DGV.Rows.Add(DGVR);
                                }
                            }
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(
                               this.Handle.ToInt32());
                        MsgBox.Show(Strings.MsgBoxStr._DD_Error_HasNotSelectRow
                        , Strings.MsgBoxStr.InformationTitleMsg
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Asterisk);
                    }
                }

            }
            else
            {
                WinAPI.SetForegroundWindow(
                           this.Handle.ToInt32());
                // Shown when the bundle panel has no controls.
                MsgBox.Show(Strings.MsgBoxStr._DD_Error_HasNotCreateFolder
                , Strings.MsgBoxStr.InformationTitleMsg
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Asterisk);

            }
        }
        #endregion
  
    }
}
