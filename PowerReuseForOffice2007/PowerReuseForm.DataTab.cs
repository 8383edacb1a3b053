/*
 * Handles the data tab: it adds new data-field rows to the grid on the selected navigation pane,
 * and drags a field's content into the Office document open on the selected tab. The three add-row
 * methods share the same first steps. Each finds the parent category node in the Tag of the menu
 * button that owns the selected panel, generates a name, and builds an ItemDataInfo. They differ
 * in how the content is persisted before a CommonITEM_CHANGE action goes to a new PRService. On
 * success, the returned node is stored in the row Tag and added under the parent node. The mouse
 * handlers work as a group: CellMouseDown sets DD_DragBoxFromMouseDown to a non-empty rectangle,
 * MouseMove treats that as permission to start one drag and then calls DD_DragToDoc, and
 * CellMouseUp clears it. The form fields Acs, Prs, LastDGVRow and CellOldValue are shared across
 * these calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using System.Security.Cryptography;

using DataStruct;
using DataStruct.Strings;
using PRApplicationlib;
using DataControlUtility;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : Form
    {
 
        #region Add New Field DataGridViewRow

        /// <summary>
        /// Writes a generated name into the row and converts the value cell's text with
        /// OfficeC.TransferXML. It then asks PRService to insert it in InsertXMLData mode under the
        /// selected category node. Returns true only when the service sets State.Y and returns a
        /// PRTreenode. If the menu Tag holds no TreeNode, it returns false without changing the row
        /// or showing a message.
        /// </summary>
        public bool DD_AddDataGridViewRow_Common(AddPRDataRowParams AddRowParams)
        {
            bool OperateResult = false;

            // An empty parameter set returns false before the row, the UI or the service is
            // touched.
            if (AddRowParams.IsEmpty) return OperateResult;

            DataGridViewRow NewRow = AddRowParams.NewRow;

            // Both the selected panel and its owning menu button must exist, because the parent
            // category node is carried in that button's Tag.
            if (this.PRNavigationPane.SelectedPanel == null || this.PRNavigationPane.SelectedPanel.ParentItem == null) return OperateResult = false;

            DevComponents.DotNetBar.NavigationPanePanel SelectPanel = this.PRNavigationPane.SelectedPanel;
            if (SelectPanel == null || SelectPanel.ParentItem == null) return OperateResult = false;

            DevComponents.DotNetBar.ButtonItem SelectMenu = SelectPanel.ParentItem;
            if (SelectMenu == null) return OperateResult = false;

            // The as-cast yields null when the Tag holds something other than a TreeNode; the
            // method then skips everything and returns false.
            TreeNode ParentTreeNode = SelectMenu.Tag as TreeNode;

            if (ParentTreeNode != null)
            {
                string NewName = "";

                // ParentTreeNode is passed by ref to MakeName together with the node type. The
                // result is written into column 0 at once, so the row keeps the generated name
                // even if a later step fails.
                NewName = DataControlUtility.ContentLibraryUtility.MakeName(1,
                    MsgBoxStr._CL_NewFieldTxt, PRNodeType.Data, ref ParentTreeNode);

                NewRow.Cells[0].Value = NewName;

                string NewContent = "";
                // Column 1 is read only when the row has it, and a null cell value becomes an
                // empty string, so the later steps never receive null content.
                if (NewRow.Cells.Count > 1)
                {
                    NewContent = NewRow.Cells[1].Value == null ? "" : NewRow.Cells[1].Value.ToString();
                }

                ItemDataInfo AddItemData = new ItemDataInfo();
                AddItemData.DataName = NewName;
                AddItemData.Summary = NewContent;
                // The chained assignment gives both timestamps the same 24-hour "yyyy-MM-dd
                // HH:mm:ss" string. The author is the current Windows account name as
                // WindowsIdentity reports it.
                AddItemData.CreatedTime = AddItemData.LastModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                AddItemData.LastModifyTime = AddItemData.CreatedTime;
                AddItemData.Author = WindowsIdentity.GetCurrent().Name;

                // FilePath starts empty and is handed to TransferXML by ref. Its value afterwards
                // is what the service receives as SelectXmlContent.
                string FilePath = "";
                if (!OfficeC.TransferXML(NewContent, ref FilePath))
                {
                    // The form is brought to the foreground before the modal box so the message
                    // shows over this window; the row keeps its new name but nothing is saved.
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(
                        MsgBoxStr._DD_Error_TransferDataFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return OperateResult = false;
                }

                // The parameter bundle carries the insert mode, the item metadata, the converted
                // file path and the plain text, all for a single service call.
                ShareDataOperatorParam CallPara = new ShareDataOperatorParam();
                CallPara.OperateMode = ShareDataOperatorMode.InsertXMLData;
                CallPara.CurrentItemDataInfo = AddItemData;
                // A parent that is a plain TreeNode and not a PRTreenode casts to null here. That
                // leads to the InsertDataFromOfficeFailed message instead of a service call.
                CallPara.ParentTreeNode = ParentTreeNode as PRTreenode;
                CallPara.SelectXmlContent = FilePath;
                CallPara.SelectTxtContent = NewContent;

                if (CallPara.ParentTreeNode != null)
                {
                    // Acs and Prs are form fields that every service call in this file replaces.
                    // ActionState starts at R, and ParseService, which takes Acs by ref, reports
                    // success by setting it to Y and placing the created node in Result.
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.CommonITEM_CHANGE;
                    Acs.Message = "";
                    Acs.ActionState = State.R;
                    Acs.ParameterData = CallPara;
                    Prs = new PRService();
                    Prs.ParseService(ref Acs);

                    if (Acs.ActionState == State.Y)
                    {
                        PRTreenode ResultNode = Acs.Result as PRTreenode;
                        if (ResultNode != null)
                        {
                            TreeNode AddNode = ResultNode;

                            // The row Tag holds the new tree node. MouseMove later reads
                            // Rows[i].Tag as a TreeNode, and that node's Tag as ItemDataInfo, when
                            // it starts a drag.
                            NewRow.Tag = AddNode;

                            // Adding the node under the parent keeps the category tree in step
                            // with the grid. The menu Tag is then set back to that same parent
                            // node.
                            ParentTreeNode.Nodes.Add(AddNode);

                            SelectMenu.Tag = ParentTreeNode;

                            ItemDataInfo AddNodeData = AddNode.Tag as ItemDataInfo;
                            if (AddNodeData != null)
                            {
                                // DecreaseFileRight receives the node's DataName here, whereas the
                                // 2003 variant passes the full file path before the service call.
                                PowerReuseUtilities.DecreaseFileRight(AddNodeData.DataName);
                            }
                             // This is the only place the result turns true. A Y state whose
                             // Result is not a PRTreenode returns false with no message.
                             OperateResult = true;
                        }
                    }
                    else
                    {
                        // Any state other than Y shows the save error and returns false; no node
                        // is added, although column 0 already shows the generated name.
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(
                            MsgBoxStr._DD_Error_SaveContentToXmlError,
                            MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return OperateResult = false;
                    }
                }
                else
                {
                    // Reached when the parent category node is not a PRTreenode. OperateResult
                    // stays false and falls through to the final return.
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(
                        MsgBoxStr._DD_Error_InsertDataFromOfficeFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return OperateResult;
        }

        /// <summary>
        /// Same flow as the common variant, with a different save step. It first builds a WordML
        /// file path from the new name inside DynamicDataFolderPath and converts the text into that
        /// path. It then stores the path in DataPath and calls the service in AddNewDataToCL mode
        /// without SelectXmlContent. After success it neither reassigns the menu Tag nor calls
        /// DecreaseFileRight.
        /// </summary>
        public bool DD_AddDataGridViewRow_2003Std(AddPRDataRowParams AddRowParams)
        {
            bool OperateResult = false;

            if (AddRowParams.IsEmpty) return OperateResult;

            DataGridViewRow NewRow = AddRowParams.NewRow;

            if (this.PRNavigationPane.SelectedPanel == null || this.PRNavigationPane.SelectedPanel.ParentItem == null) return OperateResult = false;

            DevComponents.DotNetBar.NavigationPanePanel SelectPanel = this.PRNavigationPane.SelectedPanel;
            if (SelectPanel == null || SelectPanel.ParentItem == null) return OperateResult = false;

            DevComponents.DotNetBar.ButtonItem SelectMenu = SelectPanel.ParentItem;
            if (SelectMenu == null) return OperateResult = false;

            TreeNode ParentTreeNode = SelectMenu.Tag as TreeNode;

            if (ParentTreeNode != null)
            {
                string NewName = "";

                NewName = DataControlUtility.ContentLibraryUtility.MakeName(1,
                    MsgBoxStr._CL_NewFieldTxt, PRNodeType.Data, ref ParentTreeNode);

                NewRow.Cells[0].Value = NewName;

                string NewContent = "";
                if (NewRow.Cells.Count > 1)
                {
                    NewContent = NewRow.Cells[1].Value == null ? "" : NewRow.Cells[1].Value.ToString();
                }

                ItemDataInfo AddItemData = new ItemDataInfo();
                AddItemData.DataName = NewName;
                AddItemData.Summary = NewContent;
                AddItemData.CreatedTime = AddItemData.LastModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                AddItemData.LastModifyTime = AddItemData.CreatedTime;
                AddItemData.Author = WindowsIdentity.GetCurrent().Name;

                string StrFullName = "";

                // If the path cannot be built, the method returns false silently; the generated
                // name is already in the row.
                if (!PowerReuseUtilities.CreateWordMLFilePath(NewName, PowerReuseUtilities.DynamicDataFolderPath, out StrFullName)) return false;

                // StrFullName, filled by CreateWordMLFilePath, is handed to TransferXML by ref as
                // the target location for the converted content.
                if (!OfficeC.TransferXML(NewContent, ref StrFullName))
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(
                        MsgBoxStr._DD_Error_TransferDataFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return OperateResult = false;
                }

                // Activate is called only when the form lacks focus, so it is active again before
                // the remaining steps and any message box.
                if (!this.Focused)
                {
                    this.Activate();
                }

                // Here DecreaseFileRight runs on the file path before the service call, so it runs
                // even if the service later fails.
                PowerReuseUtilities.DecreaseFileRight(StrFullName);

                // The saved file path travels to the service in the item's DataPath, not in
                // SelectXmlContent as in the common variant.
                AddItemData.DataPath = StrFullName;

                ShareDataOperatorParam CallPara = new ShareDataOperatorParam();
                CallPara.OperateMode = ShareDataOperatorMode.AddNewDataToCL;
                CallPara.CurrentItemDataInfo = AddItemData;
                CallPara.ParentTreeNode = ParentTreeNode as PRTreenode;
                CallPara.SelectTxtContent = NewContent;

                if (CallPara.ParentTreeNode != null)
                {
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.CommonITEM_CHANGE;
                    Acs.Message = "";
                    Acs.ActionState = State.R;
                    Acs.ParameterData = CallPara;
                    Prs = new PRApplicationlib.PRService();
                    Prs.ParseService(ref Acs);

                    if (Acs.ActionState == State.Y)
                    {
                        PRTreenode ResultNode = Acs.Result as PRTreenode;
                        if (ResultNode != null)
                        {
                            TreeNode AddNode = ResultNode;

                            NewRow.Tag = AddNode;

                            // On success only the row Tag and the tree change; this variant leaves
                            // SelectMenu.Tag as it was.
                            ParentTreeNode.Nodes.Add(AddNode);

                            OperateResult = true;
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(
                            MsgBoxStr._DD_Error_SaveContentToXmlError,
                            MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return OperateResult = false;
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(
                        MsgBoxStr._DD_Error_InsertDataFromOfficeFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return OperateResult;
        }

        /// <summary>
        /// This variant has no conversion step: the service receives only the plain text, in
        /// LowerVersionInsertTo2000 mode. After success it behaves like the common variant,
        /// reassigning the menu Tag and calling DecreaseFileRight with the node's DataName.
        /// </summary>
        public bool DD_AddDataGridViewRow_2000(AddPRDataRowParams AddRowParams)
        {
            bool OperateResult = false;

            if (AddRowParams.IsEmpty) return OperateResult;

            DataGridViewRow NewRow = AddRowParams.NewRow;

            if (this.PRNavigationPane.SelectedPanel == null || this.PRNavigationPane.SelectedPanel.ParentItem == null) return OperateResult = false;

            DevComponents.DotNetBar.NavigationPanePanel SelectPanel = this.PRNavigationPane.SelectedPanel;
            if (SelectPanel == null || SelectPanel.ParentItem == null) return OperateResult = false;

            DevComponents.DotNetBar.ButtonItem SelectMenu = SelectPanel.ParentItem;
            if (SelectMenu == null) return OperateResult = false;

            TreeNode ParentTreeNode = SelectMenu.Tag as TreeNode;

            if (ParentTreeNode != null)
            {
                string NewName = "";

                NewName = DataControlUtility.ContentLibraryUtility.MakeName(1,
                    MsgBoxStr._CL_NewFieldTxt, PRNodeType.Data, ref ParentTreeNode);

                NewRow.Cells[0].Value = NewName;

                string NewContent = "";
                if (NewRow.Cells.Count > 1)
                {
                    NewContent = NewRow.Cells[1].Value == null ? "" : NewRow.Cells[1].Value.ToString();
                }

                ItemDataInfo AddItemData = new ItemDataInfo();
                AddItemData.DataName = NewName;
                AddItemData.Summary = NewContent;
                // The chained assignment already sets LastModifyTime equal to CreatedTime, so a
                // separate assignment is not needed here.
                AddItemData.CreatedTime = AddItemData.LastModifyTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                AddItemData.Author = WindowsIdentity.GetCurrent().Name;

                ShareDataOperatorParam CallPara = new ShareDataOperatorParam();
                CallPara.OperateMode = ShareDataOperatorMode.LowerVersionInsertTo2000;
                CallPara.CurrentItemDataInfo = AddItemData;
                CallPara.ParentTreeNode = ParentTreeNode as PRTreenode;
                CallPara.SelectTxtContent = NewContent;

                if (CallPara.ParentTreeNode != null)
                {
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.CommonITEM_CHANGE;
                    Acs.Message = "";
                    Acs.ActionState = State.R;
                    Acs.ParameterData = CallPara;
                    Prs = new PRApplicationlib.PRService();
                    Prs.ParseService(ref Acs);

                    if (Acs.ActionState == State.Y)
                    {
                        PRTreenode ResultNode = Acs.Result as PRTreenode;
                        if (ResultNode != null)
                        {
                            TreeNode AddNode = ResultNode;

                            NewRow.Tag = AddNode;

                            ParentTreeNode.Nodes.Add(AddNode);

                            SelectMenu.Tag = ParentTreeNode;

                            ItemDataInfo AddNodeData = AddNode.Tag as ItemDataInfo;
                            if (AddNodeData != null)
                            {
                                PowerReuseUtilities.DecreaseFileRight(AddNodeData.DataName);
                            }
                            OperateResult = true;
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(
                            MsgBoxStr._DD_Error_SaveContentToXmlError,
                            MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return OperateResult = false;
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(
                        MsgBoxStr._DD_Error_InsertDataFromOfficeFailed,
                        MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return OperateResult;
        }

        #endregion

        #region DataGridView Drag Drop And Resize

        /// <summary>
        /// Inserts the item's DataPath content into the document on the selected OfficeTab and then
        /// records a dynamic-data reference for the open project. OperateResult becomes true only
        /// on the non-project early return. Every other path, including a fully recorded reference,
        /// returns false. FolderInfo is not read.
        /// </summary>
        public bool DD_DragToDoc(ItemDataInfo ItemData, CategoryInfo FolderInfo, int IsDynamic)
        {
            bool OperateResult = false;

            if (ItemData != null)
            {
                string TabName = OfficeTab.SelectedTab.Name;
                // The tab Name holds the document file name. Cutting at the last dot gives the
                // reference code, e.g. "Report.docx" becomes "Report". A name with no dot makes
                // LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
                string FileNameforRef = TabName.Substring(0, TabName.LastIndexOf("."));
                string DocPath = null;
                DD_GetDocumentPathByName(TabName, out DocPath);

                DocType DstDocType = PowerReuseUtilities.GetDocType(TabName);

                // Order is fixed at 1 for the single reference added below. The marked IDs start
                // at zero and are filled by MakeMarked.
                int Order = 1;
                int MarkedTableID = 0;
                int MarkedCellID = 0;
                int MarkedParaID = 0;
                string sInfo = "";

                // The item's DataID is converted to an int for MakePPTID, and the StrUniqueId it
                // produces becomes the mark prefix for the inserted content.
                int ItemDataId = Convert.ToInt32(ItemData.DataID);
                string StrUniqueId = null;
                string StrParaId = null;
                PowerReuseUtilities.MakePPTID(ItemDataId, out StrUniqueId, out StrParaId);

                string PreMark = StrUniqueId;

                bool InsertStatus = false;
                // Excel alone calls DeleteDynamic before inserting. A document type other than
                // these three leaves InsertStatus false and leads to the generic insert-failed
                // message.
                switch (DstDocType)
                {
                    case DocType.WORD:
                        if (OfficeC.InsertData(DocType.WORD, ItemData.DataPath, IsDynamic))
                            InsertStatus = true;
                        break;
                    case DocType.EXCEL:
                        OfficeC.DeleteDynamic();
                        if (OfficeC.InsertData(DocType.EXCEL, ItemData.DataPath, IsDynamic))
                            InsertStatus = true;
                        break;
                    case DocType.PPT:
                        if (OfficeC.InsertData(DocType.PPT, ItemData.DataPath, IsDynamic))
                            InsertStatus = true;
                        break;
                }

                if (InsertStatus)
                {
                    // A tab with no stored document path whose text contains the NonProjectDoc
                    // marker keeps the insertion and stops here; no mark or reference is recorded.
                    if (string.IsNullOrEmpty(DocPath) && OfficeTab.SelectedTab.Text.Contains(MsgBoxStr.NonProjectDoc))
                    {
                        return OperateResult = true;
                    }
                    // MakeMarked tags the inserted content with PreMark. If it returns false, no
                    // reference is recorded and no message is shown, but the inserted content
                    // stays in the document.
                    if (OfficeC.MakeMarked(PreMark, SurpportDataType.DynamicData, DocPath, DstDocType,
                        out MarkedCellID, out MarkedTableID, out MarkedParaID, out sInfo))
                    {
                        // The marked cell ID becomes both RefCode and RefName of the single
                        // reference; e.g. a MarkedCellID of 7 gives "7" for both.
                        List<RefDynamicData> ddList = new List<RefDynamicData>();
                        RefDynamicData dtmp = new RefDynamicData();
                        dtmp.DataID = ItemData.DataID;
                        dtmp.RefCode = MarkedCellID.ToString();
                        dtmp.RefName = MarkedCellID.ToString();
                        ddList.Add(dtmp);

                        // The reference ties the open project (OpenProID), the document code
                        // without extension, the document type and the order to the one-item list.
                        RefDyDataOperatorParam PPPara = new RefDyDataOperatorParam();
                        PPPara.ProjectID = OpenProID;
                        PPPara.DocumentCode = FileNameforRef;
                        PPPara.DocumentType = DstDocType;
                        PPPara.Order = Order;
                        PPPara.RefDynamicDataList = ddList;

                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.RefDataREF_MANAGE;
                        Acs.Message = "";
                        Acs.ActionState = State.R;
                        Acs.ParameterData = PPPara;
                        Prs = new PRApplicationlib.PRService();
                        Prs.ParseService(ref Acs);

                        // A failed reference call only informs the user; the content already
                        // inserted into the document is not removed.
                        if (!(Acs.ActionState == State.Y))
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(
                                MsgBoxStr.Failed_AddRefData,
                                MsgBoxStr.InformationTitleMsg,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    // PowerPoint targets get their own failure text; Word, Excel and any other
                    // type share the document message.
                    if (DstDocType == DocType.PPT)
                    {
                        PRMessageBox.Show(
                            MsgBoxStr._DD_Error_InsertDataToPPTFailed,
                            MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        PRMessageBox.Show(
                            MsgBoxStr._DD_Error_InsertDataToDocumentFailed,
                            MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            return OperateResult;
        }

        #endregion


        /// <summary>
        /// Column 1 takes whatever width column 0 leaves; e.g. a grid 400 wide with column 0 at 120
        /// gives column 1 a width of 280. The handler relies on the grid having at least two
        /// columns.
        /// </summary>
        private void DD_DataGridViewX_Resize(object sender, EventArgs e)
        {
            DataGridView DGV = sender as System.Windows.Forms.DataGridView;
            DGV.Columns[1].Width = DGV.Width - DGV.Columns[0].Width;
        }

        /// <summary>
        /// Records the clicked row in SelectRowIndex and MouseDownRowIndex and the sender in
        /// DGVTmp, then refreshes the toolbar. Header clicks, with row index -1, stop after the
        /// refresh and never set the drag flag.
        /// </summary>
        private void DD_DataGridViewX_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView DGV = sender as DataGridView;
            SelectRowIndex = e.RowIndex;

            DGVTmp = sender;

            MouseDownRowIndex = e.RowIndex;

            DD_MenuToolbarControl();
            bar1.Refresh();

            if (MouseDownRowIndex == -1) return;
            // Only emptiness matters for this rectangle in the code shown: MouseMove starts a drag
            // only while it differs from Rectangle.Empty.
            DD_DragBoxFromMouseDown = this.PRPanel.Bounds;

            if (e.Button == MouseButtons.Right)
            {
                // On a right click, the current cell first moves to the clicked cell so the popup
                // menus act on it. A name cell with a value gets the name menu; a value cell in a
                // named row gets the value menu. Cells in edit mode get neither.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    DataGridViewCell DGC = DGV.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (DGC != null && !DGC.Equals(DGV.CurrentCell))
                    {
                        DGV.CurrentCell = DGC;
                    }

                    if (DGV.CurrentCell != null && !DGV.CurrentCell.IsInEditMode)
                    {
                        if (DGV.CurrentCell.ColumnIndex == 0 && DGV.CurrentCell.Value != null)
                        {
                            NameCellRightMenuPopup(sender, e);
                        }

                        if (DGV.CurrentCell.ColumnIndex == 1 && DGV.Rows[e.RowIndex].Cells[0].Value != null)
                        {
                            ValueCellRightMenuPopup(sender, e);
                        }
                    }
                }
            }

            // On the data tab, the grid is the first control of the selected panel. Open and edit
            // are disabled while the current row is the grid's new-row placeholder.
            if (this.PRTab.SelectedTab == this.DataTab)
            {
                if (this.PRNavigationPane.SelectedPanel != null && this.PRNavigationPane.SelectedPanel.Controls.Count > 0)
                {
                    DevComponents.DotNetBar.Controls.DataGridViewX DGVX =
                        this.PRNavigationPane.SelectedPanel.Controls[0] as DevComponents.DotNetBar.Controls.DataGridViewX;
                    if (DGVX != null && DGVX.Rows.Count > 0)
                    {
                        if (DGVX.CurrentCell != null && DGVX.CurrentRow != null)
                        {
                            if (DGVX.CurrentRow.IsNewRow)
                            {
                                this.PR_OpenField.Enabled = false;
                                this.PR_DataEdit.Enabled = false;
                            }
                            else
                            {
                                this.PR_OpenField.Enabled = true;
                                this.PR_DataEdit.Enabled = true;
                            }

                            // CellOldValue keeps the value-cell text, or an empty string for null,
                            // as it was before any edit. e.RowIndex is at least 0 here because
                            // header clicks returned earlier.
                            if (DGVX.CurrentCell.ColumnIndex == 1)
                            {
                                CellOldValue = DGVX.Rows[e.RowIndex].Cells[1].Value == null ?
                                    "" : DGVX.Rows[e.RowIndex].Cells[1].Value.ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the flag on button release means mouse movement after the click cannot start a
        /// drag.
        /// </summary>
        private void DD_DataGridViewX_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            DD_DragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Handles two jobs on each move over the grid: tracking which row the hover tooltip
        /// belongs to, and starting a copy drag of the current value cell. Both need a selected
        /// category node whose Tag is a CategoryInfo, and a current cell that is not being edited.
        /// </summary>
        private void DD_DataGridViewX_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.PRNavigationPane.SelectedPanel != null && this.PRNavigationPane.SelectedPanel.ParentItem != null)
            {
                if (this.PRNavigationPane.SelectedPanel.Controls.Count > 0)
                {
                    DevComponents.DotNetBar.Controls.DataGridViewX DGVX =
                        this.PRNavigationPane.SelectedPanel.Controls[0] as DevComponents.DotNetBar.Controls.DataGridViewX;
                    TreeNode SelectParentNode = this.PRNavigationPane.SelectedPanel.ParentItem.Tag as TreeNode;

                    DataGridView.HitTestInfo MouseTrack = null;
                    DataGridViewRow MouseTrackDGVRow = null;

                    if (SelectParentNode != null)
                    {
                        CategoryInfo FolderInfo = SelectParentNode.Tag as CategoryInfo;

                        if (DGVX != null && DGVX.CurrentCell != null && !DGVX.CurrentCell.IsInEditMode && FolderInfo != null)
                        {
                            // HitTest below the last row returns row index -1, so Rows[-1] throws
                            // ArgumentOutOfRangeException. That exception is caught and
                            // MouseTrackDGVRow stays null. A hovered row with an empty value cell
                            // returns early, so it gets neither tooltip tracking nor a drag.
                            try
                            {
                                MouseTrack = DGVX.HitTest(e.X, e.Y);
                                MouseTrackDGVRow = DGVX.Rows[MouseTrack.RowIndex];

                                if (string.IsNullOrEmpty(MouseTrackDGVRow.Cells[1].Value as string)) return;
                            }
                            catch (NullReferenceException)
                            {}
                            catch (IndexOutOfRangeException)
                            {}
                            catch (ArgumentOutOfRangeException)
                            {}

                            if (MouseTrack.RowIndex >= 0)
                            {
                                if (!DGVX.IsCurrentCellInEditMode)
                                {
                                    // The first hovered row is stored in LastDGVRow and timer1 is
                                    // started. Rows are later compared by their Tag node, so rows
                                    // without a Tag never count as a change of row.
                                    if (LastDGVRow == null)
                                    {
                                        LastDGVRow = MouseTrackDGVRow;
                                        timer1.Start();
                                    }
                                    if(MouseTrackDGVRow != null)
                                    {
                                        if (LastDGVRow != null && LastDGVRow.Tag != null  &&
                                            MouseTrackDGVRow.Tag != null && !LastDGVRow.Tag.Equals(MouseTrackDGVRow.Tag))
                                        {
                                            // When the hover reaches a row with a different Tag,
                                            // HideDGVTooltip is called with the new row's value
                                            // cell, LastDGVRow moves to that row, and timer1
                                            // starts again.
                                            HideDGVTooltip(MouseTrackDGVRow.Cells[1]);
                                            LastDGVRow = MouseTrackDGVRow;
                                            timer1.Start();
                                        }
                                    }
                                }
                            }

                            // The drag uses the current cell's row, not the hovered row. The index
                            // is checked against Rows.Count before the Rows lookup.
                            int tmp = DGVX.CurrentCell.RowIndex;
                            if(tmp >-1 && DGVX.Rows.Count > 0 && DGVX.Rows.Count> tmp)
                            {
                                if (DD_DragBoxFromMouseDown != Rectangle.Empty)
                                {
                                    TreeNode RowContent = DGVX.Rows[tmp].Tag as TreeNode;

                                    if (RowContent != null)
                                    {
                                        ItemDataInfo data = RowContent.Tag as ItemDataInfo;
                                        if (data != null)
                                        {
                                            // A drag starts only from a non-empty value cell whose
                                            // row Tag is a TreeNode carrying ItemDataInfo, and
                                            // only while the left button is held, as read from the
                                            // static Control.MouseButtons.
                                            if(DGVX.CurrentCell.ColumnIndex == 1 && 
                                                !string.IsNullOrEmpty(DGVX.CurrentCell.Value as string))
                                            {
                                                MouseButtons buttonPressed = MouseButtons;
                                                if (buttonPressed == MouseButtons.Left)
                                                {
                                                    // DoDragDrop blocks until the drop ends, and its
                                                    // payload is a single space. What gets inserted is
                                                    // decided here afterwards: DD_DragToDoc runs only if
                                                    // the drop was accepted as something other than None
                                                    // or Scroll and the cursor's screen position lies
                                                    // outside the navigation pane.
                                                    DragDropEffects DddEffect = 
                                                        DGVX.DoDragDrop(" ", DragDropEffects.Copy);
                                                    Point Location = Cursor.Position;

                                                    if (DddEffect != DragDropEffects.None && DddEffect != DragDropEffects.Scroll)
                                                    {
                                                        if (!this.RectangleToScreen(PRNavigationPane.Bounds).Contains(Location))
                                                        {
                                                            int tmpRef = 1;
                                                            DD_DragToDoc(data, FolderInfo, tmpRef);
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                // The flag is cleared after any move over a valid current row,
                                // drag or not, so one mouse press starts at most one drag.
                                DD_DragBoxFromMouseDown = Rectangle.Empty;
                            }
                        }

                        // Toolbar states are recomputed only while the navigation pane has focus,
                        // but bar1 is repainted on every move within a category.
                        if (this.PRNavigationPane.Focused)
                        {
                            DD_MenuToolbarControl();
                        }
                        bar1.Refresh();
                    }
                }
            }
        }
    }
}
