/*
 * Handles the Data tab of the main window: it creates data folders in the navigation pane, adds
 * and deletes field rows in each folder's grid, shows and hides grid tooltips, and sets which
 * toolbar and menu commands are visible or enabled. Folder creation and field deletion fill the
 * shared Acs request, pass it by ref to a new PRService in Prs, and change the UI only when
 * ActionState comes back as SUCCESS. Each folder is a navigation pane item whose panel holds a
 * grid as its first control. Each grid row's Tag holds a TreeNode whose Tag holds an ItemDataInfo,
 * and the library root TreeNode sits in PRNavigationPane.Tag. DD_CutCopyPasteControl enables the
 * pane only when a project is open, and the folder and field commands check that flag.
 */
using System;
using system = System;
using drawing = System.Drawing;
using Type = System.Type;
using IComponent = System.ComponentModel.IComponent;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using SendKeys = System.Windows.Forms.SendKeys;
using win = System.Windows.Forms;
using WinControl = System.Windows.Forms.Control;
using Keys = System.Windows.Forms.Keys;
using Application = System.Windows.Forms.Application;
using IDataObject = System.Windows.Forms.IDataObject;
using DataFormats = System.Windows.Forms.DataFormats;
using Clipboard = System.Windows.Forms.Clipboard;
using Form = System.Windows.Forms.Form;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MouseButtons = System.Windows.Forms.MouseButtons;
using DialogResult = System.Windows.Forms.DialogResult;
using FormWindowState = System.Windows.Forms.FormWindowState;
using WinObject = System.Object;
using WinDataRow = System.Data.DataRow;
using WinDataSet = System.Data.DataSet;
using WinDataTable = System.Data.DataTable;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridView = System.Windows.Forms.DataGridView;
using DataGridViewCell = System.Windows.Forms.DataGridViewCell;
using DataGridViewRowEventArgs = System.Windows.Forms.DataGridViewRowEventArgs;
using DataGridViewTextBoxCell = System.Windows.Forms.DataGridViewTextBoxCell;
using DataGridViewX = DevComponents.DotNetBar.Controls.DataGridViewX;
using ButtonItem = DevComponents.DotNetBar.ButtonItem;
using MenuItem = System.Windows.Forms.MenuItem;
using TreeNode = System.Windows.Forms.TreeNode;
using TreeView = System.Windows.Forms.TreeView;
using Collections = System.Collections.Generic;
using ArrayList = System.Collections.ArrayList;

using DataStruct;
using DataControlUtility;
using DataControlUtility.UIForm;
using DataControlUtility.Controls;
using Microsoft.Win32;
//This form is designed for Office2007
using officeForm = DevComponents.DotNetBar.Office2007RibbonForm;
using officeButtonForm = DevComponents.DotNetBar.Office2007Form;
using DevComponents.DotNetBar.Controls;
using PowerReuseForOffice2007;
using DevComponents.DotNetBar;


namespace PowerReuseForOffice2007
{
    /// <summary>
    /// This partial of PowerReuseForm, which is still the Main window of PowerReuse, mainly deal with Data operations.
    /// </summary>
    public partial class PowerReuseForm : System.Windows.Forms.Form
    {
        #region CommonMethod
        /// <summary>
        /// Creates a new data folder under the current library node.
        /// </summary>
        /// <returns>True if the folder was created.</returns>
        private bool DD_BtnNewFolder()
        {
            // Stays false unless every step succeeds, up to and including attaching the new node
            // to the library tree.
            bool IsNewSuccess = false;
            // The pane is enabled only while a project is open (DD_CutCopyPasteControl sets
            // Enabled from OpenProID), so a disabled pane means no project and shows the "new
            // without project" message.
            if (PRNavigationPane.Enabled)
            {
                // Each pane item is one folder, so creation stops once the item count reaches
                // FolderLimit; with a limit of 10 and 10 items, the user gets the folder-limit
                // message instead.
                if (PRNavigationPane.Items.Count < Strings.ConstVariablesStr.FolderLimit)
                {
                    ShareDataOperatorParam ParaItem = new ShareDataOperatorParam();
                    ParaItem.OperateMode = ShareDataOperatorMode.NEW;
                    // The pane's Tag carries the library root node; without it there is nothing to
                    // create the folder under, and the user is told so.
                    TreeNode LibraryNode = PRNavigationPane.Tag as TreeNode;
                    if (LibraryNode != null)
                    {
                        // Hard cast: the root node must be a PRTreenode, or this throws
                        // InvalidCastException.
                        PRTreenode ParentNode = (PRTreenode)LibraryNode;
                        CategoryInfo CurrentCategory = new CategoryInfo();
                        // Zero-padded 24-hour timestamp, so values sort as text in creation order.
                        CurrentCategory.CreatedTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        // The folder name is produced by ContentLibraryUtility.MakeName from the
                        // localized new-folder text and the library node, which it receives by
                        // ref.
                        CurrentCategory.CategoryName = ContentLibraryUtility.MakeName(1, Strings.MsgBoxStr._CL_NewFolderTxt,
                                                       PRNodeType.CategoryNode, ref LibraryNode);
                        ParaItem.CurrentCategory = CurrentCategory;
                        ParaItem.ParentTreeNode = ParentNode;

                        // ParseService takes the request by ref and writes ActionState and Result
                        // back into this same shared field, which the checks below read.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.NEW_DATAFOLDER;
                        Acs.Message = "";
                        Acs.ActionState = State.READY;
                        Acs.ParameterData = ParaItem;
                        // A fresh service is created for each request, replacing whatever Prs held
                        // before.
                        Prs = new PRApplicationlib.PRService();
                        Prs.ParseService(ref Acs);

                        // The UI changes only when the service succeeds and returns a result whose
                        // Tag is a CategoryInfo; any other outcome returns false without a
                        // message.
                        if (Acs.ActionState == State.SUCCESS)
                        {
                            if (Acs.Result != null)
                            {
                                PRTreenode NewNode = Acs.Result as PRTreenode;
                                CategoryInfo ThisCategory = NewNode.Tag as CategoryInfo;
                                if (ThisCategory != null)
                                {
                                    // Marks the returned node as a category so it is handled as a
                                    // folder from here on.
                                    NewNode.NodeType = PRNodeType.CategoryNode;
                                    // This is the same node object, not a copy, so the pane item,
                                    // its panel and the tree all refer to one node.
                                    TreeNode ClonedNode = NewNode;
                                    //Insert one item for PRNavigationPane.
                                    ButtonItem NewItem = DD_CreateButtonItem(ClonedNode);
                                    // The button item and panel are built from that node first and
                                    // then added to the pane together.
                                    DevComponents.DotNetBar.NavigationPanePanel NewPanel = DD_CreatePanePanel(ClonedNode, -1, NewItem);
                                    DD_CreateNavigationPane(ref this.PRNavigationPane, NewItem, NewPanel);
                                    //Insert a node to Data_Tree_TreeView.
                                    TreeNode SelectedNode = PRNavigationPane.Tag as TreeNode;
                                    if (SelectedNode != null)
                                    {
                                        SelectedNode.Nodes.Add(ClonedNode);
                                        IsNewSuccess = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.Null_OriginalNode,
                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._FM_Error_FolderLimit, Strings.MsgBoxStr.InformationTitleMsg,
                                      MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_NewWithoutPrj, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return IsNewSuccess;
        }
        /// <summary>
        /// This method used to process Data grid view row adding event
        /// </summary>
        private void DD_DataGridViewX_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Senders that are not a DataGridView are ignored.
            DataGridView CurrentDGV = sender as DataGridView;
            if (CurrentDGV == null)
            {
                return;
            }
            try
            {
                // On Office 2003 below SP3, adding fields is refused. The edit is cancelled and
                // the row before e.Row is removed, because in UserAddedRow e.Row is the fresh
                // placeholder row. If the user typed into the placeholder at index 3, e.Row is the
                // new placeholder at 4 and RemoveAt(3) drops the typed row.
                if (VersionControl.Version == OfficeVersion.Office2003
                    && VersionControl.OfficSeverPackage < OfficeSP.SP3)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    MessageBoxFrm Dialog = new MessageBoxFrm();
                    Dialog.Show(Strings.MsgBoxStr.Office2003Sp2NotInstall);
                    CurrentDGV.CancelEdit();
                    CurrentDGV.Rows.RemoveAt(e.Row.Index - 1);
                }
                else
                {
                    // The current row is the one the user just started typing into.
                    DataGridViewRow NewRow = CurrentDGV.CurrentRow;
                    // Shared flag marking an add in progress; it is not reset anywhere in this
                    // method.
                    GblIsAddingRow = true;
                    AddPRDataRowParams Params = new AddPRDataRowParams();
                    Params.NewRow = NewRow;
                    Params.IsUIDealOnly = false;
                    // When persisting fails, the same event goes to the delete handler. That
                    // handler acts only if the sender is a DataGridViewX inside a
                    // NavigationPanePanel and the current row's Tag holds a TreeNode.
                    if (!DD_DataGridViewX_AddRow(Params))
                    {
                        DD_DataGridViewX_UserDeleteRow(sender, e);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// This method used to process Data grid view row deleting event.
        /// </summary>
        public void DD_DataGridViewX_UserDeleteRow(object sender, DataGridViewRowEventArgs e)
        {
            // Only a DataGridViewX placed directly on a NavigationPanePanel is handled; the
            // panel's ParentItem Tag supplies the folder node the field belongs to.
            DataGridViewX DGVX = sender as DataGridViewX;
            if (DGVX == null)
                return;
            DevComponents.DotNetBar.NavigationPanePanel PanelDGV = DGVX.Parent as DevComponents.DotNetBar.NavigationPanePanel;
            if (PanelDGV == null)
                return;
            // Works on the grid's current row, not on e.Row, so it behaves the same when called
            // from the add handler.
            DataGridViewRow DeleteRow = DGVX.CurrentRow;
            TreeNode DeleteNode = DeleteRow.Tag as TreeNode;
            TreeNode ParentNode = PanelDGV.ParentItem.Tag as TreeNode;
            // Both nodes are required: the row's TreeNode (whose Tag is the field's ItemDataInfo)
            // and the folder node it is removed from.
            if (DeleteNode != null && ParentNode != null)
            {

                ItemDataInfo DeleteInfo = DeleteNode.Tag as ItemDataInfo;
                ShareDataOperatorParam DeleteParam = new ShareDataOperatorParam();
                DeleteParam.OperateMode = ShareDataOperatorMode.DELETE;
                DeleteParam.CurrentItemDataInfo = DeleteInfo;
                DeleteParam.CurrentNode = DeleteNode as PRTreenode;
                // The service is asked to delete the field permanently.
                DeleteParam.IsDeletePermanently = true;

                Acs = new ActionStruct();
                Acs.ActionID = ActionID.DELETE_DATAFIELD;
                Acs.Message = "";
                Acs.ActionState = State.READY;
                Acs.ParameterData = DeleteParam;
                Prs = new PRApplicationlib.PRService();
                Prs.ParseService(ref Acs);
                // Only a successful delete touches the UI. The two cells are cleared, the node is
                // detached from its folder and the project is saved. On failure the row and tree
                // stay unchanged.
                if (Acs.ActionState == State.SUCCESS)
                {
                    // A PRDataGridView is told through its own IsUIDealOnly flag that the cell
                    // writes are UI-only; a plain grid uses the form's GblCellValueChangeFlag
                    // instead.
                    PRDataGridView DataView = sender as PRDataGridView;
                    if (DataView != null)
                    {
                        // The flag is set before each of the two cell writes, so the second write
                        // still sees it set even if handling of the first write clears it.
                        DataView.IsUIDealOnly = true;
                        DeleteRow.Cells[0].Value = null;
                        DataView.IsUIDealOnly = true;
                        DeleteRow.Cells[1].Value = null;
                        // The grid row itself remains with empty cells; only the tree node is
                        // removed before the project is saved.
                        ParentNode.Nodes.Remove(DeleteNode);
                        OfficeC.SaveProject();
                    }
                    else
                    {
                        // Same sequence as above, using the form-wide flag before each cell write.
                        GblCellValueChangeFlag = true;
                        DeleteRow.Cells[0].Value = null;
                        GblCellValueChangeFlag = true;
                        DeleteRow.Cells[1].Value = null;
                        ParentNode.Nodes.Remove(DeleteNode);
                        OfficeC.SaveProject();
                    }
                }

            }
        }
        /// <summary>
        /// AddItem event for DataButtonItem, which generate new field.
        /// </summary>
        private void DD_btnItmNewField_Click(object sender, EventArgs e)
        {
            // Three guards in turn: a project is open, the selected folder panel has a grid, and
            // at least one folder exists. Each failure shows a message.
            if (PRNavigationPane.Enabled)
            {
                if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
                {
                    if (PRNavigationPane.Items.Count > 0)
                    {
                        // Same Office 2003 below SP3 refusal as for rows typed into the grid; an
                        // Escape keystroke is sent to the focused control after the message.
                        if (VersionControl.Version == OfficeVersion.Office2003
                            && VersionControl.OfficSeverPackage < OfficeSP.SP3)
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            MessageBoxFrm Dialog = new MessageBoxFrm();
                            Dialog.Show(Strings.MsgBoxStr.Office2003Sp2NotInstall);
                            SendKeys.Send("{ESC}");
                        }
                        else
                        {                         
                            // The first control of the selected panel is taken as the folder's
                            // grid.
                            DataGridViewX DGVX
                                = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                            DataGridViewRow NewRow
                               = new DataGridViewRow();
                            // CreateCells gives the detached row one cell per column of this grid,
                            // with no initial values.
                            NewRow.CreateCells(DGVX, null, null);
                            AddPRDataRowParams Params = new AddPRDataRowParams();
                            Params.NewRow = NewRow;
                            Params.IsUIDealOnly = false;
                            // The row is persisted first and added to the grid only on success, so
                            // a failed add leaves the grid untouched. Rows typed into the grid
                            // take the opposite order and are rolled back instead.
                            if (DD_DataGridViewX_AddRow(Params))
                            {
                                DGVX.Rows.Add(NewRow);
                                // Selects the new field's first cell and enables the open and edit
                                // commands now that a field exists.
                                NewRow.Cells[0].Selected = true;
                                PR_OpenField.Enabled = true;
                                PR_DataEdit.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotCreateFolder,
                                          Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotCreateFolder,
                                      Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_NewWithoutPrj,
                                  Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }



        //Used to show the tooltip of DGV.
        private void ShowDGVTooltip(DataGridViewCell DGVCell)
        {
            // No tooltip for a missing cell or while the cell is being edited.
            if (DGVCell == null || DGVCell.IsInEditMode)
            { return; }
            // The tooltip is attached to the grid of the selected folder panel, not necessarily
            // the grid that owns the cell.
            if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
            {
                DataGridViewX  DGVX
                    = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;

                DataGridViewRow CurrentRow = DGVCell.OwningRow;
                // Rows without a Tag, such as the new-row placeholder, get no tooltip.
                if (CurrentRow != null && CurrentRow.Tag != null)
                {
                    TreeNode CurrentNode = CurrentRow.Tag as TreeNode;
                    ItemDataInfo CurrentInfo = CurrentNode.Tag as ItemDataInfo;
                    string SummaryString = CurrentInfo.Summary;
                    // Summaries over 100 characters are cut to their first 100 plus "...", so a
                    // 250-character summary displays as 103 characters.
                    if (SummaryString != "" && SummaryString.Length > 100)
                    {
                        SummaryString = SummaryString.Substring(0, 100) + "...";
                    }
                    // A new provider is built for this grid and cell on every call and registered
                    // with superTooltip2 before being shown.
                    NodeSuperTooltipProvider NodeSTTP = new NodeSuperTooltipProvider(DGVX, DGVCell);

                    superTooltip2.SetSuperTooltip(NodeSTTP, new DevComponents.DotNetBar.SuperTooltipInfo("", "", SummaryString,
                      null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

                    if (NodeSTTP != null)
                    {
                        NodeSTTP.Show();
                    }
                }

                // Records the cell's row even when no tooltip was shown; both hide methods reset
                // it to null.
                LastDGVRow = CurrentRow;
            }

        }
        //Used to show the submit-tooltip of DGV.
        private void ShowSubmitTooltip(DataGridViewCell DGVCell, string ShowString)
        {
            // Same guards and flow as ShowDGVTooltip, but it uses superTooltipSubmit and shows the
            // caller's text untruncated.
            if (DGVCell == null || DGVCell.IsInEditMode)
            { return; }
            if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
            {
                DataGridViewX DGVX
                    = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;

                DataGridViewRow CurrentRow = DGVCell.OwningRow;
                if (CurrentRow != null && CurrentRow.Tag != null)
                {
                    TreeNode CurrentNode = CurrentRow.Tag as TreeNode;
                    ItemDataInfo CurrentInfo = CurrentNode.Tag as ItemDataInfo;
                    NodeSuperTooltipProvider NodeSTTP = new NodeSuperTooltipProvider(DGVX, DGVCell);

                    // Registers the provider with the submit tooltip component using the given
                    // text.
                    superTooltipSubmit.SetSuperTooltip(NodeSTTP, new DevComponents.DotNetBar.SuperTooltipInfo("", "", ShowString,
                      null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

                    if (NodeSTTP != null)
                    {
                        NodeSTTP.Show();
                    }
                }

                // Shares LastDGVRow with the summary tooltip, so either hide method clears it.
                LastDGVRow = CurrentRow;
            }

        }
        //Used to Hide the submit-tooltip of DGV.
        private void HideSubmitTooltip(DataGridViewCell DGVCell, string ShowString)
        {
            // Works only when the grid has a current cell, and it checks the grid's current row
            // rather than the cell's owning row.
            if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
            {
                DataGridViewX DGVX
                    = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                if (DGVX.CurrentCell != null)
                {
                    DataGridViewRow CurrentRow = DGVX.CurrentRow;
                    if (CurrentRow != null && CurrentRow.Tag != null)
                    {
                        // A new provider is registered with the same text before Hide is called on
                        // it.
                        NodeSuperTooltipProvider NodeSTTP = new NodeSuperTooltipProvider(DGVX, DGVCell);

                        superTooltipSubmit.SetSuperTooltip(NodeSTTP, new DevComponents.DotNetBar.SuperTooltipInfo("", "", ShowString,
                          null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

                        if (NodeSTTP != null)
                        {
                            NodeSTTP.Hide();
                        }
                    }


                    // Cleared whenever the grid has a current cell, even if that row has no Tag.
                    LastDGVRow = null;
                }                
            }

        }
        //Used to Hide the tooltip of DGV.
        private void HideDGVTooltip(DataGridViewCell DGVCell)
        {
            if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
            {
                DataGridViewX DGVX
                    = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                // Mirrors HideSubmitTooltip, but for the summary tooltip.
                if (DGVX.CurrentCell != null)
                {
                    DataGridViewRow CurrentRow = DGVX.CurrentRow;
                    if (CurrentRow != null && CurrentRow.Tag != null)
                    {
                        TreeNode CurrentNode = CurrentRow.Tag as TreeNode;
                        ItemDataInfo CurrentInfo = CurrentNode.Tag as ItemDataInfo;
                        string SummaryString = CurrentInfo.Summary;
                        NodeSuperTooltipProvider NodeSTTP = new NodeSuperTooltipProvider(DGVX, DGVCell);

                        // Re-registers the full, untruncated summary before hiding.
                        superTooltip2.SetSuperTooltip(NodeSTTP, new DevComponents.DotNetBar.SuperTooltipInfo("", "", SummaryString,
                          null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));

                        if (NodeSTTP != null)
                        {
                            NodeSTTP.Hide();
                        }
                    }


                    // Cleared only when the grid has a current cell; otherwise the previous row is
                    // kept.
                    LastDGVRow = null;
                }
            }
        }       
        //Used to create a new default folder and for new field for DataTab
        private void CreateDefaultFolderAndField()
        {
            // Only on the Data tab: runs the new-folder click and then the new-field click. Any
            // exception is swallowed, so a failing folder step skips the field silently.
            if (PRTab.SelectedTab == DataTab)
            {
                try
                {
                    btnItmNewFolder_Click(btnItmNewFolder, new EventArgs());
                    btnItmNewItem_Click(btnItmNewField, new EventArgs());
                }
                catch
                { }
            }
        }



        /// <summary>
        /// This event is to load PRDataSetting.
        /// </summary>
        private void PRTab_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            // On the Data tab, settings load first and the field commands are shown. Enablement is
            // then recomputed, and feature tooltips with Data-specific text are set only on
            // buttons that are visible.
            if (PRTab.SelectedTab == DataTab)
            {
                LoadPRDataSetting();

                PR_btnNewField.Visible = true;              
                PR_OpenField.Visible = true;            
                btnItmNewField.Visible = true;               
                PR_DataEdit.Visible = true;
                
                // Runs after the settings load, so enablement reflects the newly loaded state
                // before the bar is redrawn.
                DD_MenuToolbarControl();
                this.bar1.Refresh();                
                if (btnItmNewFolder.Visible)
                {
                    superTooltip1.SetSuperTooltip(this.btnItmNewFolder, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.MsgBoxStr._PR_SupTooltip_NewFoderTitle, "",
                          Strings.MsgBoxStr._PR_SupTooltip_DataNewFoderBody, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                }
                if (PR_InsertToFolder.Visible)
                {
                    superTooltip1.SetSuperTooltip(this.PR_InsertToFolder, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.MsgBoxStr._PR_SupTooltip_Insert2FoderTitle, "",
                          Strings.MsgBoxStr._PR_SupTooltip_DataInsert2FoderBody, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                }
                if (PR_InsetToDoc.Visible)
                {
                    superTooltip1.SetSuperTooltip(this.PR_InsetToDoc, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.MsgBoxStr._PR_SupTooltip_Insert2DocTitle, "",
                          Strings.MsgBoxStr._PR_SupTooltip_DataInsert2DocBody, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                }
                
            }
            else if (PRTab.SelectedTab == LibraryTab)
            {
                // tabControlPanel2.Enabled selects between normal library mode and a restricted
                // mode in which library creation commands are disabled.
                if (tabControlPanel2.Enabled)
                {
                    LoadPRLibrarySetting();

                    PR_btnNewItem.Visible = true;
                    PR_NewItem.Visible = true;
                    PR_OpenItem.Visible = true;
                    PR_Rename.Visible = true;
                    PR_Delete.Visible = true;
                    // The selected node is passed on as it is and may be null if nothing is
                    // selected or the node is not a PRTreenode.
                    PRTreenode ParentNode = LibrarytreeView.SelectedNode as PRTreenode;
                    MenuToolbarControl(ParentNode);
                    this.bar1.Refresh();
                    if (btnItmNewFolder.Visible)
                    {
                        superTooltip1.SetSuperTooltip(this.btnItmNewFolder, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.MsgBoxStr._PR_SupTooltip_NewFoderTitle, "",
                              Strings.MsgBoxStr._PR_SupTooltip_LibraryNewFoderBody, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                    }
                    // Same tooltips as on the Data tab, but with Library-specific body text.
                    if (PR_InsertToFolder.Visible)
                    {
                        superTooltip1.SetSuperTooltip(this.PR_InsertToFolder, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.MsgBoxStr._PR_SupTooltip_Insert2FoderTitle, "",
                              Strings.MsgBoxStr._PR_SupTooltip_LibraryInsert2FoderBody, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                    }
                    if (PR_InsetToDoc.Visible)
                    {
                        superTooltip1.SetSuperTooltip(this.PR_InsetToDoc, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.MsgBoxStr._PR_SupTooltip_Insert2DocTitle, "",
                              Strings.MsgBoxStr._PR_SupTooltip_LibraryInsert2DocBody, null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                    }
                }
                else
                {
                    // Restricted mode shows the item commands but hides the field commands and
                    // disables the library and folder-creation commands.
                    PR_btnNewItem.Visible = true;
                    PR_NewItem.Visible = true;
                    PR_OpenItem.Visible = true;
                    PR_Rename.Visible = true;
                    PR_Delete.Visible = true;

                    btnItmNewField.Visible = false;
                    PR_OpenField.Visible = false;
                    PR_btnNewField.Visible = false;
                    PR_DataEdit.Visible = false;
                    this.bar1.Refresh();
                    PR_Lib.Enabled = false;
                    PR_btnNewItem.Enabled =
                        PR_btnNewFolder.Enabled =
                        btnItmNewFolder.Enabled =
                       PR_NewItem.Enabled =
                       PR_Insert_Folder.Enabled =
                       PR_InsertToFolder.Enabled = false;                    
                    // The upgrade-failed tooltip goes on the tab at index 1, but only when that
                    // tab is visible.
                    if (PRTab.Tabs[1].Visible)
                    {
                        superTooltip1.SetSuperTooltip(this.PRTab.Tabs[1],
                             new DevComponents.DotNetBar.SuperTooltipInfo("", "",
                            Strings.MsgBoxStr._PR_UpgradeFailedMsg,
                             null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
                    }
                }
            }
        }
        /// <summary>
        /// This event is to adjust toolbar info when popup open.
        /// </summary>
        private void BIEdit_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // Recomputes enablement each time the popup opens, so the clipboard and edit-mode
            // state are current.
            if (PRTab.SelectedTab == DataTab)
            {
                DD_MenuToolbarControl();
            }
        }
        /// <summary>
        /// This method is a whole to set menu and toolbar control.
        /// </summary>
        private void DD_MenuToolbarControl()
        {
            // The cut/copy/paste step runs first because it also sets PRNavigationPane.Enabled
            // from the open project, and the later steps run after that update.
            DD_CutCopyPasteControl();
            DD_NewFolderAndFieldControl();
            DD_Insert2DocOrFolderControl();
        }
        private void DD_CutCopyPasteControl()
        {
            // Does nothing outside the Data tab.
            if (PRTab.SelectedTab != DataTab)
            {
                return;
            }
            String TxtJson = null;
            bool IsNull = true;
            try
            {
                // Delete, Rename and Paste Shortcut are always hidden on the Data tab.
                PR_Delete.Visible = PR_Rename.Visible = PR_PasteShortcut.Visible = false;
                // A non-empty open project ID enables the pane; otherwise the pane is disabled,
                // which is the flag DD_BtnNewFolder and DD_btnItmNewField_Click check.
                if (OpenProID != null && OpenProID.Length > 0)
                {
                    PRNavigationPane.Enabled = true;
                    if (PRNavigationPane.Items.Count > 0)
                    {
                        if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
                        {
                            // IsNull is cleared only when a folder grid exists; without one, all
                            // six clipboard commands are disabled below.
                            IsNull = false;
                            DataGridView DGV = (PRNavigationPane.SelectedPanel.Controls[0]) as DataGridView;
                            // Non-string cell values come back as null, which disables copy and
                            // cut.
                            TxtJson = DGV.CurrentCell.Value as string;

                            //Copy.
                            if (DGV.CurrentRow.IsNewRow || String.IsNullOrEmpty(TxtJson))
                            {
                                PR_TCopy.Enabled = PR_Copy.Enabled = false;
                            }
                            else
                            {
                                PR_TCopy.Enabled = PR_Copy.Enabled = true;
                            }


                            //Cut.
                            if (!DGV.CurrentRow.IsNewRow && !String.IsNullOrEmpty(TxtJson) && DGV.IsCurrentCellInEditMode)
                            {
                                PR_TCut.Enabled = PR_Cut.Enabled = true;
                            }
                            else
                            {
                                PR_TCut.Enabled = PR_Cut.Enabled = false;
                            }

                            //Paste.
                            if (Clipboard.ContainsData(DataFormats.Text) && DGV.IsCurrentCellInEditMode)
                            {
                                PR_TPaste.Enabled = PR_Paste.Enabled = true;
                            }
                            else
                            {
                                PR_TPaste.Enabled = PR_Paste.Enabled = false;
                            }
     
                        }
                    }
                }
                else
                {
                    PRNavigationPane.Enabled = false;
                }
                // Without a grid, every clipboard command is disabled in one place.
                if (IsNull)
                {
                    PR_TCut.Enabled = PR_Cut.Enabled = false;
                    PR_TCopy.Enabled = PR_Copy.Enabled = false;
                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                }
            }
            catch (NullReferenceException ex)
            {
                ex.ToString();
            }
            catch (IndexOutOfRangeException e)
            {
                e.ToString();
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
        }
        #endregion

    }
}
