/*
 * Handles edits in the data-detail grid of the navigation pane: a change in column 0 renames an
 * item, and a change in column 1 replaces the item's content. The cell-changed handler validates
 * the new text. A rename goes through DD_UpdatePRPaneName. A content change goes through
 * DD_DGVContentUpdate, which picks a path by Office version and suite. Each content path writes
 * the item's data file, pushes the value into open documents through OfficeC.GlobalUpdate (except
 * for rows being added), asks PRService to edit the data item, and swaps the returned tree node
 * into the grid row and into the panel button's node. On failure, DD_ResetDGVRow restores the row
 * from the last committed name and content, which are cached in the Tags of cells 0 and 1. Before
 * the code writes back into a cell, it sets either the grid's IsUIDealOnly or the shared
 * GblCellValueChangeFlag, and the handler consumes the latter on its next call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using DataControlUtility.Controls;
using PRApplicationlib;
using DataControlUtility;
using DevComponents.DotNetBar;


namespace PowerReuseForOffice2007
{
    /// <summary>
    /// 数据填报部分
    /// </summary>
    public partial class PowerReuseForm : Form
    {
        #region GblCellValueChangedFunction
        /// <summary>
        /// 数据填报PRPane中单元格值更改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DD_DataGridViewX_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // One-shot guard: the flag is raised just before a programmatic write into a grid that
            // is not a PRDataGridView, so the single event that write raises is consumed here and
            // cleared instead of being treated as a user edit.
            if (GblCellValueChangeFlag)
            {
                GblCellValueChangeFlag = false;
                return;
            }

            // Only PRDataGridView senders go further, because the end of the method needs the
            // IsUIDealOnly property of that type.
            DataControlUtility.Controls.PRDataGridView TempDataGridView = sender as DataControlUtility.Controls.PRDataGridView;
            if (TempDataGridView == null)
            {
                return;
            }
            // The grid must sit directly in a NavigationPanePanel, because the panel's ParentItem
            // button later supplies the category node for content updates.
            NavigationPanePanel CurrentPanel = TempDataGridView.Parent as NavigationPanePanel;
            if (CurrentPanel == null) return;
            // Nothing is done while there is no current row or while the current row is the grid's
            // new-row placeholder.
            if (TempDataGridView.CurrentRow == null || TempDataGridView.CurrentRow.IsNewRow) return;
            // Each data row carries its item's TreeNode in its Tag, and that node's Tag holds the
            // ItemDataInfo; rows without a node skip straight to the cleanup at the end.
            TreeNode CurrentNode = TempDataGridView.Rows[e.RowIndex].Tag as TreeNode;

            if (CurrentNode != null)
            {
                ItemDataInfo ItemInfo = CurrentNode.Tag as ItemDataInfo;
                string Value = null;
                List<string> DocumentList = new List<string>();
                List<DocType> DocumentTypeList = new List<DocType>();
                // The project id and the two document lists are handed on to the content-update
                // path, which passes them to GlobalUpdate as arrays.
                string ProjID = OpenProID;

                // 初始化DocumentList
                DD_GetDocumentList(ProjID, ref DocumentList, ref DocumentTypeList);

                // Column 0 holds the item name and column 1 the item content; an event from any
                // other column only runs the cleanup at the end.
                if (e.ColumnIndex == 0)//更改条目名
                {
                    //PRPaneName
                    bool Dealt = false;

                    // A null cell becomes an empty string, which skips every check below, leaves
                    // Dealt false and so restores the node's current name.
                    string NewName = (TempDataGridView.CurrentRow.Cells[0].Value == null) ?
                        "" : TempDataGridView.CurrentRow.Cells[0].Value.ToString().PRTrim();
                    DataControlUtility.Controls.PRDataGridView PRDGV = sender as DataControlUtility.Controls.PRDataGridView;
                    if (!string.IsNullOrEmpty(NewName))
                    {
                        // The checks run in order: not empty, at most ItemNameLength characters,
                        // no character from ForbidChars, and only then the rename and duplicate
                        // check.
                        if (NewName.Length <= ConstVariablesStr.ItemNameLength)
                        {
                            if (NewName.IndexOfAny(DataStruct.Strings.ConstVariablesStr.ForbidChars) == -1)
                            {
                                // DD_UpdatePRPaneName returns false when a sibling already has
                                // this exact name or when the service does not return an
                                // ItemDataInfo, and in both cases the cell is reverted below.
                                if (DD_UpdatePRPaneName(NewName, CurrentNode, TempDataGridView))//检测名称查重
                                {
                                    Dealt = true;
                                }
                            }
                            else
                            {
                                // The form is brought to the foreground first so that the message
                                // box appears over it.
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(MsgBoxStr._CL_Error_ForbidCharacters,
                                    MsgBoxStr.InformationTitleMsg,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                            }
                        }
                        else
                        {

                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(MsgBoxStr._FM_Error_ItemNameTooLong,
                                MsgBoxStr.InformationTitleMsg,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            // The cell is cut to its first ItemNameLength characters, but Dealt
                            // stays false, so the restore step below then replaces this text with
                            // the node's current name.
                            if (PRDGV != null)
                            {
                                PRDGV.IsUIDealOnly = true;
                                TempDataGridView.CurrentRow.Cells[0].Value = TempDataGridView.CurrentRow.Cells[0].Value.ToString().Substring(0, ConstVariablesStr.ItemNameLength);
                            }
                            else
                            {
                                GblCellValueChangeFlag = true;
                                TempDataGridView.CurrentRow.Cells[0].Value = TempDataGridView.CurrentRow.Cells[0].Value.ToString().Substring(0, ConstVariablesStr.ItemNameLength);
                            }

                        }
                        //如果刷新失败，则进行还原工作
                    }

                    // Every path that did not rename (empty name, too long, forbidden characters,
                    // duplicate, service failure) ends here, and the cell goes back to the trimmed
                    // text of the node.
                    if (!Dealt)
                    {
                        //恢复初值
                        if (TempDataGridView.CurrentCell != null)
                        {
                            if (PRDGV != null)
                            {
                                PRDGV.IsUIDealOnly = true;
                                TempDataGridView.CurrentCell.Value = CurrentNode.Text.PRTrim();
                            }
                            else
                            {
                                GblCellValueChangeFlag = true;
                                TempDataGridView.CurrentCell.Value = CurrentNode.Text.PRTrim();
                            }

                        }
                    }
                }
                else if (e.ColumnIndex == 1)//更改条目内容
                {
                    // GblIsAddingRow is read once and cleared, and the read value is passed on as
                    // IsNewRow so that a row being added skips GlobalUpdate on the content path.
                    bool tempbool = GblIsAddingRow;
                    GblIsAddingRow = false;

                    // A RowIndex of -1 comes from the header row and is ignored.
                    if (e.RowIndex > -1)
                    {
                        Value = (TempDataGridView.Rows[e.RowIndex].Cells[1].Value == null) ?
                            "" : TempDataGridView.Rows[e.RowIndex].Cells[1].Value.ToString().PRTrim();
                        // If the trimmed content equals the default placeholder, the method
                        // returns here, so it also skips the cleanup at the end and leaves the
                        // drag rectangle and IsUIDealOnly as they are.
                        if (Value == MsgBoxStr._DD_DefaultFieldContent)
                            return;
                        // The trimmed text is written back into the cell, so the grid shows
                        // exactly the value that is about to be saved.
                        TempDataGridView.IsUIDealOnly = true;
                        TempDataGridView.Rows[e.RowIndex].Cells[1].Value = Value;

                        // The category comes from the TreeNode stored in the Tag of the panel's
                        // parent button; if there is no node or no CategoryInfo, nothing is saved.
                        TreeNode TempParentNode = CurrentPanel.ParentItem.Tag as TreeNode;
                        if (TempParentNode != null)
                        {
                            CategoryInfo TempCategory = TempParentNode.Tag as CategoryInfo;
                            if (TempCategory != null)
                            {
                                // Only a successful content update leads to the optional reminder
                                // and the project save; failures have already reset the row and
                                // shown their own message inside the update path.
                                if (DD_DGVContentUpdate(
                                    Value,
                                    TempCategory,
                                    ItemInfo,
                                    CurrentNode,
                                    e.RowIndex,
                                    tempbool,
                                    DocumentList,
                                    DocumentTypeList,
                                    TempDataGridView
                                    ))
                                {
                                    // The reminder is shown at most once per form
                                    // (HasShowSaveProjTip), and only while IsShowSaveDDMess is
                                    // true; that flag takes its next value from the user's choice
                                    // in the reminder.
                                    if (!HasShowSaveProjTip && IsShowSaveDDMess)
                                    {
                                        RemindForm DDMessage = new RemindForm();

                                        //获取DD PRPane 的位置，位置需要的是DataGridView的位置
                                        Rectangle PRPane = RectangleToScreen(PRNavigationPane.RectangleToScreen(TempDataGridView.Bounds));
                                        // offsetTotal adds up the heights of the rows above the
                                        // current row; for example, three rows of 22 pixels above
                                        // the current one give 66, so the reminder lines up with
                                        // the edited row.
                                        int offsetTotal = 0;
                                        for (int index = 0; index < TempDataGridView.Rows.Count && index <TempDataGridView.CurrentRow.Index; index++ )
                                        {
                                            offsetTotal += TempDataGridView.Rows[index].Height;
                                        }
                                        

                                        // The reminder is placed one PRPanel width to the right of
                                        // the grid's screen position, and the point is converted
                                        // back to this form's client coordinates.
                                        DDMessage.Location = this.PointToClient(new Point(PRPane.Location.X + PRPanel.Width,
                                            PRPane.Location.Y + offsetTotal));

                                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());

                                        DDMessage.ShowDialog(this);

                                        IsShowSaveDDMess = DDMessage.IsShowSaveDDmess;
                                        HasShowSaveProjTip = true;

                                    }
                                    
                                    // The project is saved after every successful content update,
                                    // whether or not the reminder was shown.
                                    OfficeC.SaveProject();
                                }
                                
                                // Focus is set on the grid both before and after ShowOffice so
                                // that it returns to the grid; this runs whether or not the update
                                // succeeded.
                                TempDataGridView.Focus();
                                ShowOffice();
                                TempDataGridView.Focus();
                            }
                        }
                    }
                }
            }
            //完成函数实施，初始化数据
            //取消拖动
            DD_DragBoxFromMouseDown = Rectangle.Empty;
            // Clears the IsUIDealOnly that was set for the programmatic writes above, so that
            // later user edits are handled normally.
            TempDataGridView.IsUIDealOnly = false;
        }
        /// <summary>
        /// 更新节点名称
        /// </summary>
        /// <param name="NewName"></param>
        /// <param name="NodeInRow"></param>
        /// <param name="TempDataGridView"></param>
        /// <returns></returns>
        public bool DD_UpdatePRPaneName(string NewName, TreeNode NodeInRow, DataGridView TempDataGridView)
        {
            // Returns true only when the name is not empty, no sibling under the category node has
            // the same text, and the service completes with an ItemDataInfo result. It then
            // renames the node, stores the returned info in the node's Tag and caches the name in
            // the Tag of cell 0, which is the value DD_ResetDGVRow restores.
            bool ans = false;
            if (!string.IsNullOrEmpty(NewName))
            {
                // The grid is assumed to have a NavigationPanePanel as its parent; the caller has
                // already checked this, but any other caller has to ensure it too.
                NavigationPanePanel TempPanel = TempDataGridView.Parent as NavigationPanePanel;
                TreeNode ParentNode = TempPanel.ParentItem.Tag as TreeNode;
                if (ParentNode != null)
                {
                    // The duplicate check runs against the direct children of the category node,
                    // and the node being renamed is one of them, so keeping the current name also
                    // counts as a duplicate.
                    if (!CheckPRPaneFieldRepeat(NewName, ParentNode))
                    {
                        //在父结点下遍历查找是否有重名项
                        ShareDataOperatorParam shareDataOperatorParam = new ShareDataOperatorParam();
                        shareDataOperatorParam.OperateMode = ShareDataOperatorMode.Edit_TreeNode;
                        shareDataOperatorParam.NewNodeText = NewName;
                        shareDataOperatorParam.CurrentNode = NodeInRow as PRTreenode;
                        // Acs and Prs are form-level fields that are replaced on every call; this
                        // request uses the same action id as a content edit, but with the
                        // Edit_TreeNode mode and the new text.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.GeneralCommand_EditDataItemInDataDetail;
                        Acs.Message = "";
                        Acs.ActionState = State.Normal;
                        Acs.ParameterData = shareDataOperatorParam;
                        Prs = new PRService();
                        Prs.ParseService(ref Acs);
                        // Only a Complete state whose Result is an ItemDataInfo counts as success;
                        // any other outcome leaves the node unchanged and returns false.
                        if (Acs.ActionState == State.Complete)
                        {
                            if (Acs.Result != null)
                            {
                                ItemDataInfo itemInfo = Acs.Result as ItemDataInfo;
                                if (itemInfo != null)
                                {
                                    // The node keeps its identity and only its Text and Tag
                                    // change, so the grid row's Tag still points to the right
                                    // node.
                                    NodeInRow.Text = NewName;
                                    NodeInRow.Tag = itemInfo;
                                    TempDataGridView.CurrentRow.Cells[0].Tag = NewName;
                                    ans = true;
                                }
                            }
                        }
                    }
                }
            }
            return ans;
        }

        /// <summary>
        /// 检查重名
        /// </summary>
        /// <param name="NewName">需要检查的名称</param>
        /// <param name="ParentNode">检验结点的父节点</param>
        /// <returns></returns>
        public bool CheckPRPaneFieldRepeat(string NewName, TreeNode ParentNode)
        {
            // Uses an exact, case-sensitive comparison on the direct children only, with no deeper
            // search; a null name or a null parent returns false, meaning no duplicate.
            bool ans = false;
            if (NewName != null && ParentNode != null)
            {
                foreach (TreeNode tempNode in ParentNode.Nodes)
                {
                    if (tempNode.Text == NewName)
                    {
                        ans = true;
                        break;
                    }
                }
            }
            return ans;
        }
        #endregion

        #region Utilies Tools
        /// <summary>
        /// 将DGVX的值重置到RowIndex里面
        /// </summary>
        /// <param name="DGVX"></param>
        /// <param name="RowIndex"></param>
        private void DD_ResetDGVRow(DataGridView DGVX, int RowIndex)
        {
            //替换值
            if (DGVX == null || RowIndex < 0) return;
            // A row index past the end is ignored, just like a negative index or a null grid.
            if (DGVX.Rows.Count <= RowIndex) return;
            // At least two cells are needed, because both the name and the content are restored.
            if (DGVX.Rows[RowIndex] != null && DGVX.Rows[RowIndex].Cells.Count > 1)
            {
                // These Tags hold the last committed name and content: the name is set by
                // DD_UpdatePRPaneName, and the content by the content-update paths after a
                // successful save.
                String OldValue = DGVX.Rows[RowIndex].Cells[0].Tag as String;
                String OldValue2 = DGVX.Rows[RowIndex].Cells[1].Tag as String;
                PRDataGridView USMA = DGVX as PRDataGridView;
                //恢复标题值
                if (!string.IsNullOrEmpty(OldValue))
                {
                    if (USMA != null)
                    {
                        USMA.IsUIDealOnly = true;
                        DGVX.Rows[RowIndex].Cells[0].Value = OldValue;
                    }
                    else
                    {
                        GblCellValueChangeFlag = true;
                        DGVX.Rows[RowIndex].Cells[0].Value = OldValue;
                    }
                }
                //恢复Dectription的值
                if (USMA != null)
                {
                    // The content cell is restored without any check, so a null Tag empties the
                    // cell.
                    USMA.IsUIDealOnly = true;
                    DGVX.Rows[RowIndex].Cells[1].Value = OldValue2;
                }
                else
                {
                    GblCellValueChangeFlag = true;
                    DGVX.Rows[RowIndex].Cells[1].Value = OldValue2;
                }
            }
        }

        /// <summary>
        /// Appends the text to ErrorLog.txt in the user's Personal (Documents) folder; no line
        /// break is added, so callers must supply their own separators.
        /// </summary>
        private void WriteErrMsg(string ErrMsg)
        {
            File.AppendAllText(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\ErrorLog.txt", ErrMsg);
        }
        #endregion
        #region DGVContentUpdateModule
        /// <summary>
        /// 更新数据，根据OfficeVersion确定方法
        /// </summary>
        /// <param name="NewValue"></param>
        /// <param name="NewCategory"></param>
        /// <param name="NewItemInfo"></param>
        /// <param name="CurrentNode"></param>
        /// <param name="RowIndex"></param>
        /// <param name="IsNewRow"></param>
        /// <param name="DocumentList"></param>
        /// <param name="DocumentTypeList"></param>
        /// <param name="CurrentDGV"></param>
        /// <returns></returns>
        private bool DD_DGVContentUpdate(
            string NewValue,
            CategoryInfo NewCategory,
            ItemDataInfo NewItemInfo,
            TreeNode CurrentNode,
            int RowIndex,
            bool IsNewRow,
            List<string> DocumentList,
            List<DocType> DocumentTypeList,
            DataGridView CurrentDGV)
        {
            //调用各个文件信息参量获取从Office到下级Control用的相应操作过程
            bool Dealt = false;// 用于记录是否立即更新格式			
            // Dispatch rules: outside Office 2007, the 2003 suites and OfficePIA take the 2003
            // path and every other suite takes the common path; Office 2007 always takes the
            // common path.
            if (OfficeC.OfficeVersion != OfficeVersion.Office2007)
            {
                switch (OfficeC.OfficeSuit)
                {
                    case OfficeProductVersion.Office2003Standard:
                    case OfficeProductVersion.Office2003Professional:
                    case OfficeProductVersion.Office2003EnterPrise:
                    case OfficeProductVersion.OfficePIA:
                        Dealt = DD_DGVContentUpdate_2003Std(NewValue,
                            NewCategory,
                            NewItemInfo,
                            CurrentNode,
                            RowIndex,
                            IsNewRow,
                            DocumentList,
                            DocumentTypeList,
                            CurrentDGV);
                        break;
                    default:
                        Dealt = DD_DGVContentUpdate_Common(NewValue,
                            NewCategory,
                            NewItemInfo,
                            CurrentNode,
                            RowIndex,
                            IsNewRow,
                            DocumentList,
                            DocumentTypeList,
                            CurrentDGV);
                        break;
                }
            }
            else if (OfficeC.OfficeVersion == OfficeVersion.Office2007)
            {
                Dealt = DD_DGVContentUpdate_Common(NewValue,
                    NewCategory,
                    NewItemInfo,
                    CurrentNode,
                    RowIndex,
                    IsNewRow,
                    DocumentList,
                    DocumentTypeList,
                    CurrentDGV);
            }
            // Returns the chosen path's result unchanged; the caller uses true to save the
            // project.
            return Dealt;
        }
        /// <summary>
        /// 2007的DGVContent更新操作
        /// </summary>
        /// <param name="NewValue"></param>
        /// <param name="NewCategory"></param>
        /// <param name="NewItemInfo"></param>
        /// <param name="CurrentNode"></param>
        /// <param name="RowIndex"></param>
        /// <param name="IsNewRow"></param>
        /// <param name="DocumentList"></param>
        /// <param name="DocumentTypeList"></param>
        /// <param name="CurrentDGV"></param>
        /// <returns></returns>
        private bool DD_DGVContentUpdate_Common(
            string NewValue,
            CategoryInfo NewCategory,
            ItemDataInfo NewItemInfo,
            TreeNode CurrentNode,
            int RowIndex,
            bool IsNewRow,
            List<string> DocumentList,
            List<DocType> DocumentTypeList,
            DataGridView CurrentDGV)
        {
            // The order here is: convert and write the data file, then update open documents
            // (unless the row is new), then ask the service to edit the item and swap in the
            // returned node.
            bool Dealt = false;// 用于记录是否立即更新格式	

            // The panel is looked up first because its ParentItem button is needed near the end to
            // replace the node it holds.
            NavigationPanePanel TempPanel = CurrentDGV.Parent as NavigationPanePanel;

            // 更新实体文件的数据
            if (NewItemInfo != null && CurrentNode != null && NewValue != null)
            {
                string tempstr = "";

                // 对于2007格式的模板，Item的xml转化为Node的xml直接使用，而不需要特定的转化过程
                if (OfficeC.TransferXML(NewValue, ref tempstr))
                {
                    // TransferXML turns NewValue into the text in tempstr, and File.CreateText
                    // creates or overwrites the file at DataPath with that text.
                    try
                    {
                        using (StreamWriter sw = File.CreateText(NewItemInfo.DataPath))
                        {
                            sw.Write(tempstr);
                            sw.Close();
                        }
                    }
                    catch
                    {
                        // If the file cannot be written, the row returns to its cached values and
                        // an edit-failed message is shown.
                        DD_ResetDGVRow(CurrentDGV, RowIndex);
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr._CL_Error_EditFailed,
                            MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        return Dealt = false;

                    }
                    // Summary is updated only after the file has been written.
                    NewItemInfo.Summary = NewValue;
                    PowerReuseUtilities.DecreaseFileRight(NewItemInfo.DataPath);
                }
                else
                {
                    DD_ResetDGVRow(CurrentDGV, RowIndex);

                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._DD_Error_TransferDataFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return Dealt = false;
                }
            }
            else
            {
                // This branch runs when the item info, the node or the value is null; the row is
                // reset and a parameter-error message is shown.
                DD_ResetDGVRow(CurrentDGV, RowIndex);

                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._DD_Error_UpdateContentParameterError,
                    MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return Dealt = false;
            }

            // 面板内容刷新以后，需要更新TreeNode中内容

            ShareDataOperatorParam shareDataOperatorParam = new ShareDataOperatorParam();
            shareDataOperatorParam.OperateMode = ShareDataOperatorMode.Normal_Configure;
            shareDataOperatorParam.CurrentItemDataInfo = NewItemInfo;
            shareDataOperatorParam.CurrentNode = CurrentNode as PRTreenode;

            int DocNum = 0;
            int DocTypeCnt = 0;
            string[] DocListArray = DocumentList.ToArray();
            DocType[] DocTypeListArray = DocumentTypeList.ToArray();
            // The Tag of column 1 still holds the previously committed content (it is set to
            // NewValue only on success, further down), and that old value is what GlobalUpdate
            // gets as its second argument.
            string Type = CurrentDGV.CurrentRow.Cells[1].Tag as string;
            // DataID has to convert to an int; MakePPTID turns that index into the name passed to
            // GlobalUpdate.
            int PPTIdx = Convert.ToInt32(NewItemInfo.DataID);

            string PPTName = null, PPTFullName = null;
            PowerReuseUtilities.MakePPTID(PPTIdx, out PPTName, out PPTFullName);

            // Rows being added skip the document update; if GlobalUpdate returns false, the row is
            // reset and false is returned without a message.
            if (!IsNewRow)
            {
                // 更新已打开文档中的数据
                if (!OfficeC.GlobalUpdate(
                    PPTName,
                    Type,
                    NewValue,
                    ref DocListArray,
                    ref DocTypeListArray,
                    out DocNum,
                    out DocTypeCnt))
                {
                    //DGV恢复之前的设置
                    DD_ResetDGVRow(CurrentDGV, RowIndex);
                    return Dealt = false;
                }
            }

            // The service gets the Normal_Configure mode with the updated item info and node, and
            // success requires the Complete state with a PRTreenode result.
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.GeneralCommand_EditDataItemInDataDetail;
            Acs.Message = "";
            Acs.ActionState = State.Normal;
            Acs.ParameterData = shareDataOperatorParam;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);

            if (Acs.ActionState == State.Complete)
            {
                PRTreenode parambackTreeNode = Acs.Result as PRTreenode;
                if (parambackTreeNode != null)
                {
                    TreeNode paramTreeNode = parambackTreeNode;
                    ItemDataInfo tempItem = paramTreeNode.Tag as ItemDataInfo;
                    if (tempItem != null)
                    {
                        // 更新节点数据
                        PowerReuseUtilities.DecreaseFileRight(tempItem.DataPath);
                    }
                    //更新DGV的关联数据
                    CurrentDGV.Rows[RowIndex].Tag = paramTreeNode;
                    // The returned node becomes the row's Tag so that later edits use it, and the
                    // Tag of column 1 caches NewValue as the new restore value and as the next
                    // previous content.
                    CurrentDGV.CurrentRow.Cells[1].Tag = NewValue;//记录tag数据
                    ButtonItem ParentButton = TempPanel.ParentItem;
                    // Swaps the old node for the returned one among the children of the node held
                    // by the panel's parent button.
                    DD_UpdateCheckButtonTag(CurrentNode, parambackTreeNode, ref ParentButton);
                    // 确认标记已经被处理
                    Dealt = true;
                }
            }
            else
            {
                // Only a non-Complete state gets a reset and a message; a Complete state without a
                // PRTreenode result returns false with the row left as edited.
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._CL_Error_EditFailed,
                    MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            return Dealt;
        }

        private bool DD_DGVContentUpdate_2003Std(string NewValue,
            CategoryInfo NewCategory,
            ItemDataInfo NewItemInfo,
            TreeNode CurrentNode,
            int RowIndex,
            bool IsNewRow,
            List<string> DocumentList,
            List<DocType> DocumentTypeList,
            DataGridView CurrentDGV)
        {
            //调用各个文件信息参量获取从Office到下级Control用的相应操作过程
            bool Dealt = false;// 用于记录是否立即更新格式

            // Unlike the common path, the open documents are updated first, and only then is the
            // data file changed.
            int DocNum = 0;
            int DocTypeCnt = 0;//2007以下的版本有效
            string[] DocListArray = DocumentList.ToArray();
            DocType[] DocTypeListArray = DocumentTypeList.ToArray();
            string Type = CurrentDGV.CurrentRow.Cells[1].Tag as string;
            int PPTIdx = Convert.ToInt32(NewItemInfo.DataID);

            string PPTName = null, PPTFullName = null;
            PowerReuseUtilities.MakePPTID(PPTIdx, out PPTName, out PPTFullName);

            if (!IsNewRow)
            {
                if (!OfficeC.GlobalUpdate(
                    PPTName,
                    Type,
                    NewValue,
                    ref DocListArray,
                    ref DocTypeListArray,
                    out DocNum,
                    out DocTypeCnt))
                {
                    //DGV恢复之前的设置
                    DD_ResetDGVRow(CurrentDGV, RowIndex);
                    return Dealt = false;
                }
            }

            // When GblHasFieldSaved is set, the method returns true right after the document
            // update, without touching the data file or calling the service, and the caller then
            // saves the project.
            if (ContentLibraryUtility.GblHasFieldSaved) return true;

            bool UpdateFile = false;

            // 更新实体文件的数据
            if (NewItemInfo != null && CurrentNode != null && NewValue != null)
            {
                string tempPath = NewItemInfo.DataPath;
                // Here TransferXML receives the item's DataPath as its second argument, instead of
                // an empty output string as on the common path.
                if (OfficeC.TransferXML(NewValue, ref tempPath))
                {
                    // 更新节点数据
                    PowerReuseUtilities.DecreaseFileRight(tempPath);

                    NewItemInfo.Summary = NewValue;
                    UpdateFile = true;
                }
                else
                {
                    DD_ResetDGVRow(CurrentDGV, RowIndex);
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._DD_Error_TransferDataFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return Dealt = false;
                }
            }
            else
            {
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._DD_Error_UpdateContentParameterError,
                    MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return Dealt = false;
            }

            // The row is reset and false is returned unless the file step above succeeded.
            if (!UpdateFile)
            {
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                return Dealt = false;
            }

            // 面板内容刷新以后，需要更新TreeNode中内容
            ShareDataOperatorParam shareDataOperatorParam = new ShareDataOperatorParam();
            shareDataOperatorParam.OperateMode = ShareDataOperatorMode.Normal_Configure;
            shareDataOperatorParam.CurrentItemDataInfo = NewItemInfo;
            shareDataOperatorParam.CurrentNode = CurrentNode as PRTreenode;
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.GeneralCommand_EditDataItemInDataDetail;
            Acs.Message = "";
            Acs.ActionState = State.Normal;
            Acs.ParameterData = shareDataOperatorParam;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == State.Complete)
            {
                PRTreenode parambackTreeNode = Acs.Result as PRTreenode;
                if (parambackTreeNode != null)
                {
                    TreeNode paramTreeNode = parambackTreeNode;
                    //更新DGV的关联数据
                    CurrentDGV.Rows[RowIndex].Tag = paramTreeNode;
                    CurrentDGV.CurrentRow.Cells[1].Tag = NewValue;//记录tag数据

                    // The panel is looked up only now, after success, and it is assumed to be the
                    // grid's NavigationPanePanel parent.
                    NavigationPanePanel TempPanel = CurrentDGV.Parent as NavigationPanePanel;
                    ButtonItem ParentButton = TempPanel.ParentItem;
                    DD_UpdateCheckButtonTag(CurrentNode, parambackTreeNode, ref ParentButton);

                    // 确认标记已经被处理
                    Dealt = true;
                }
            }
            else
            {
                // As on the common path, only a non-Complete state gets a reset and a message.
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._CL_Error_EditFailed,
                    MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            return Dealt;
        }

        /// <summary>
        /// 2000兼容版本
        /// </summary>
        /// <param name="NewValue"></param>
        /// <param name="NewCategory"></param>
        /// <param name="NewItemInfo"></param>
        /// <param name="CurrentNode"></param>
        /// <param name="RowIndex"></param>
        /// <param name="IsNewRow"></param>
        /// <param name="DocumentList"></param>
        /// <param name="DocumentTypeList"></param>
        /// <param name="CurrentDGV"></param>
        /// <returns></returns>
        private bool DD_DGVContentUpdate_2000(string NewValue,
            CategoryInfo NewCategory,
            ItemDataInfo NewItemInfo,
            TreeNode CurrentNode,
            int RowIndex,
            bool IsNewRow,
            List<string> DocumentList,
            List<DocType> DocumentTypeList,
            DataGridView CurrentDGV)
        {
            //调用各个文件信息参量获取从Office到下级Control用的相应操作过程
            bool Dealt = false;// 用于记录是否立即更新格式

            // Follows the 2003 path step for step, except that the data file is rewritten by
            // ContentLibraryUtility.UpdateItemFile_2000 instead of TransferXML.
            int DocNum = 0;
            int DocTypeCnt = 0;//2007以下的版本有效
            string[] DocListArray = DocumentList.ToArray();
            DocType[] DocTypeListArray = DocumentTypeList.ToArray();
            string Type = CurrentDGV.CurrentRow.Cells[1].Tag as string;
            int PPTIdx = Convert.ToInt32(NewItemInfo.DataID);

            string PPTName = null, PPTFullName = null;
            PowerReuseUtilities.MakePPTID(PPTIdx, out PPTName, out PPTFullName);

            if (!IsNewRow)
            {
                if (!OfficeC.GlobalUpdate(
                    PPTName,
                    Type,
                    NewValue,
                    ref DocListArray,
                    ref DocTypeListArray,
                    out DocNum,
                    out DocTypeCnt))
                {
                    //DGV恢复之前的设置
                    DD_ResetDGVRow(CurrentDGV, RowIndex);
                    return Dealt = false;
                }
            }

            // The GblHasFieldSaved short-cut works as on the 2003 path: it returns true before the
            // file and the service are touched.
            if (ContentLibraryUtility.GblHasFieldSaved) return true;

            bool UpdateFile = false;

            // 更新实体文件的数据
            if (NewItemInfo != null && CurrentNode != null && NewValue != null)
            {
                string tempPath = NewItemInfo.DataPath;
                string tempstr = null;
                // On success, the file at DataPath is left with the new content, and Summary and
                // UpdateFile are set; on failure, the row is reset and a transfer-error message is
                // shown.
                if (ContentLibraryUtility.UpdateItemFile_2000(tempPath,
                    NewValue, out tempstr))
                {
                    // 更新节点数据
                    PowerReuseUtilities.DecreaseFileRight(tempPath);

                    NewItemInfo.Summary = NewValue;
                    UpdateFile = true;
                }
                else
                {
                    DD_ResetDGVRow(CurrentDGV, RowIndex);
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._DD_Error_TransferDataFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return Dealt = false;
                }
            }
            else
            {
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._DD_Error_UpdateContentParameterError,
                    MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return Dealt = false;
            }

            if (!UpdateFile)
            {
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                return Dealt = false;
            }

            // 面板内容刷新以后，需要更新TreeNode中内容
            ShareDataOperatorParam shareDataOperatorParam = new ShareDataOperatorParam();
            shareDataOperatorParam.OperateMode = ShareDataOperatorMode.Normal_Configure;
            shareDataOperatorParam.CurrentItemDataInfo = NewItemInfo;
            shareDataOperatorParam.CurrentNode = CurrentNode as PRTreenode;
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.GeneralCommand_EditDataItemInDataDetail;
            Acs.Message = "";
            Acs.ActionState = State.Normal;
            Acs.ParameterData = shareDataOperatorParam;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            // The service result is handled as on the 2003 path: the row and cell Tags are updated
            // and the button node's children are swapped.
            if (Acs.ActionState == State.Complete)
            {
                PRTreenode parambackTreeNode = Acs.Result as PRTreenode;
                if (parambackTreeNode != null)
                {
                    TreeNode paramTreeNode = parambackTreeNode;
                    //更新DGV的关联数据
                    CurrentDGV.Rows[RowIndex].Tag = paramTreeNode;
                    CurrentDGV.CurrentRow.Cells[1].Tag = NewValue;//记录tag数据


                    NavigationPanePanel TempPanel = CurrentDGV.Parent as NavigationPanePanel;
                    ButtonItem ParentButton = TempPanel.ParentItem;
                    DD_UpdateCheckButtonTag(CurrentNode, parambackTreeNode, ref ParentButton);
                    // 确认标记已经被处理
                    Dealt = true;
                }
            }
            else
            {
                DD_ResetDGVRow(CurrentDGV, RowIndex);
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._CL_Error_EditFailed,
                    MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            return Dealt;
        }
        #endregion
        /// <summary>
        /// 更改旧的Tag数据
        /// </summary>
        /// <param name="OldNode"></param>
        /// <param name="NewNode"></param>
        /// <param name="CheckButton"></param>
        /// <returns></returns>
        private bool DD_UpdateCheckButtonTag(TreeNode OldNode, TreeNode NewNode, ref ButtonItem CheckButton)
        {
            // Works only when the button's Tag is a TreeNode that has OldNode among its direct
            // children; otherwise nothing changes.
            bool ans = false;
            if (OldNode != null && CheckButton != null)
            {
                TreeNode PRItemNode = CheckButton.Tag as TreeNode;
                if (PRItemNode != null)
                {
                    if (PRItemNode.Nodes.Count > 0)
                    {
                        // Contains checks for that same node object by reference, not for a node
                        // with the same text.
                        if (PRItemNode.Nodes.Contains(OldNode))
                        {
                            try
                            {
                                // The new node is appended at the end of the collection, so the
                                // replaced item moves to the last position instead of keeping its
                                // old place.
                                PRItemNode.Nodes.Remove(OldNode);
                                PRItemNode.Nodes.Add(NewNode);
                            }
                            catch (ArgumentException err)
                            {
                                // An ArgumentException from Remove or Add, such as adding a node
                                // that already belongs to another TreeView, is caught and
                                // discarded, and by then OldNode may already have been removed.
                                err.ToString(); 
                            }
                        }
                    }
                }

            }
            return ans;
        }
    }
}
