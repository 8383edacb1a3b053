/*
 * Builds the data-field side of the main form: a navigation pane whose buttons stand for folder
 * nodes, a right-click menu to rename or delete a folder, and grids whose rows show the items
 * under a folder. Each grid row carries its PRTreenode in Tag, and that node's Tag holds an
 * ItemDataInfo. Row lookup compares DataID values. Deleting a folder first asks PRService to do
 * the data work and changes the pane only once the action reports Finished. Grid cell events hide
 * or show tooltips, stop timer1 and call DD_MenuToolbarControl so the toolbar follows the
 * selection and edit state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DataStruct;
using PRApplicationlib;
using DataControlUtility;
using DataControlUtility.UIForm;
using DataControlUtility.Controls;
using DevComponents.DotNetBar.Controls;
using OfficeContainer;
using System.Drawing.Imaging;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// 主窗体类，实现下拉树及DGV绑定效果
    /// </summary>
    public partial class PowerReuseForm : Form
    {
        #region Navigation
        /// <summary>
        /// 活动数据field树导航
        /// </summary>
        /// <returns>导航对象</returns>
        /// 将名称面板“Data Fields”放入panelTitle中
        private NavigationPane DD_CreateNavigationPane()
        {
            #region Normal Navigation
            // Create NavigationPane
            NavigationPane navigationPane1 = new NavigationPane();
            // Create NavigationPanePanel
            NavigationPanePanel navigationPanePanel = new NavigationPanePanel();
            //
            // Data Fields NavigationPane
            //
            navigationPane1.Controls.Add(this.navigationPanePanel1);
            // Fill docking lets the pane take the whole host area; the location and size values
            // are design-time sizes that docking overrides once the pane has a parent.
            navigationPane1.Dock = System.Windows.Forms.DockStyle.Fill;
            navigationPane1.ItemPaddingBottom = 2;
            navigationPane1.ItemPaddingTop = 2;
            navigationPane1.Location = new System.Drawing.Point(1, 1);
            navigationPane1.Name = "PRNavigationPane";
            navigationPane1.NavigationBarHeight = 38;
            navigationPane1.Padding = new System.Windows.Forms.Padding(1);
            navigationPane1.Size = new System.Drawing.Size(254, 564);
            navigationPane1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            navigationPane1.TabIndex = 0;
            //
            // Title Panel
            //
            navigationPane1.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // The title strip is docked at the top of the pane with a bottom border line, and its
            // colours are taken from the Office 2007 colour scheme.
            navigationPane1.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            navigationPane1.TitlePanel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            navigationPane1.TitlePanel.Location = new System.Drawing.Point(1, 1);
            navigationPane1.TitlePanel.Name = "panelTitle";
            navigationPane1.TitlePanel.Size = new System.Drawing.Size(252, 24);
            navigationPane1.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground;
            navigationPane1.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBackground2;
            navigationPane1.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            navigationPane1.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            navigationPane1.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            navigationPane1.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            navigationPane1.TitlePanel.Style.GradientAngle = 90;
            navigationPane1.TitlePanel.Style.MarginLeft = 4;
            navigationPane1.TitlePanel.TabIndex = 0;
            // The title starts as "Data Fields"; when the last folder button is deleted, the title
            // is set back to the _PR_DataFields string.
            navigationPane1.TitlePanel.Text = "Data Fields";
            //
            // Data Fields Navigation Panel
            // 
            navigationPanePanel.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.Black;
            navigationPanePanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            navigationPanePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            navigationPanePanel.Location = new System.Drawing.Point(1, 1);
            navigationPanePanel.Name = "navigationPanePanel1";
            navigationPanePanel.ParentItem = null;
            navigationPanePanel.Size = new System.Drawing.Size(252, 524);
            navigationPanePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            navigationPanePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            navigationPanePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            navigationPanePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            navigationPanePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            navigationPanePanel.Style.GradientAngle = 90;
            navigationPanePanel.TabIndex = 2;
            #endregion
            // The caller owns the returned pane and must place it on the form.
            return navigationPane1;
        }

        /// <summary>
        /// Scans every row of DGV for a row whose tag node carries an ItemDataInfo with the same
        /// DataID as Node's ItemDataInfo. The loop does not stop at the first match, so if two rows
        /// share a DataID, the last one is returned. DGVRow stays null when Node or DGV is null,
        /// when no row matches, or when rows lack a TreeNode tag.
        /// </summary>
        private void DD_GetDGVRowByTreeNode(TreeNode Node, DataGridView DGV, out DataGridViewRow DGVRow)
        {
            DGVRow = null;
            if (Node != null && DGV != null)
            {
                TreeNode rowNode = null;
                ItemDataInfo idi = null;
                // Rows whose Tag is not a TreeNode, such as the grid's new-row placeholder, are
                // skipped.
                foreach (DataGridViewRow r in DGV.Rows)
                {
                    rowNode = r.Tag as TreeNode;
                    if (rowNode != null)
                    {
                        ItemDataInfo rIdi = rowNode.Tag as ItemDataInfo;
                        idi = Node.Tag as ItemDataInfo;
                        if (rIdi != null && idi != null)
                        {
                            // Matching is by DataID only, so a row built by DD_CreateDGVRow is
                            // found even when a different TreeNode instance carries the same item.
                            if (idi.DataID == rIdi.DataID)
                            {
                                DGVRow = r;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the container item whose sub items form the right-click menu of a navigation
        /// button: New Folder, Rename and Delete. The rename and delete handlers act on
        /// GlbNavMouseDownBtnItem, not on the menu sender.
        /// </summary>
        private void CreatePanePopupMenu()
        {
            #region Nav RightClick Menu

            // A new container replaces any earlier one each time this runs, so the three sub items
            // are not added twice to the same menu.
            this.NavPanePopupItem = new ButtonItem();

            ButtonItem NavPaneItem_NewFolder = Strings.PRMenuItems.New_Folder;
            NavPaneItem_NewFolder.Image = global::PowerReuseForOffice2007.Properties.Resources.Folder;
            NavPaneItem_NewFolder.Click += new EventHandler(this.btnItmNewFolder_Click);
            NavPanePopupItem.SubItems.Add(NavPaneItem_NewFolder);

            ButtonItem NavPaneItem_Rename = Strings.PRMenuItems.Rename;
            // BeginGroup draws a separator above Rename, splitting folder creation from the edit
            // actions.
            NavPaneItem_Rename.BeginGroup = true;
            NavPaneItem_Rename.Image = Properties.Resources.RenameItem;
            NavPaneItem_Rename.Click += new EventHandler(this.PR_NavButtonRename_Click);
            NavPanePopupItem.SubItems.Add(NavPaneItem_Rename);

            ButtonItem NavPaneItem_Delete = Strings.PRMenuItems.Delete;
            NavPaneItem_Delete.Image = global::PowerReuseForOffice2007.Properties.Resources.DeleteField;
            NavPaneItem_Delete.Click += new EventHandler(this.PR_NavButtonDelete_Click);
            NavPanePopupItem.SubItems.Add(NavPaneItem_Delete);
            #endregion
        }

        #region Nav Rename & Delete Button

        /// <summary>
        /// Renames the folder behind the right-clicked navigation button through a modal
        /// RenameNavButton dialog. On OK, it writes the new category into the folder node and the
        /// button, then re-lays out the bar.
        /// </summary>
        private void PR_NavButtonRename_Click(object sender, EventArgs e)
        {
            // The button comes from the shared GlbNavMouseDownBtnItem field, so it must be set to
            // the pressed button before this menu handler runs.
            ButtonItem Item = GlbNavMouseDownBtnItem;
            PRTreenode CatNode = Item.Tag as PRTreenode;
            TreeNode NavButtonTag = Item.Tag as TreeNode;

            // The pane's Tag holds the root node, and its direct children are the folder nodes in
            // button order.
            TreeNode RootNode = PRNavigationPane.Tag as TreeNode;

            // The folder node is found by the index of the button's tag node inside the root's
            // children, so button tags and root children must stay in the same order.
            TreeNode FolderNode = RootNode.Nodes[NavButtonTag.Index];
            // The dialog is shown only when the button's Tag is a PRTreenode; otherwise nothing
            // changes.
            if (CatNode != null)
            {
                RenameNavButton form = new RenameNavButton();
                form.Owner = this;
                form.OldButtonName = CatNode.Text;
                form.SelectNode = NavButtonTag;
                form.RootNode = RootNode;
                form.Top = Item.DisplayRectangle.X;
                form.Left = Item.DisplayRectangle.Y;

                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                // ShowDialog blocks until the user closes the rename form. SetForegroundWindow
                // just before it brings the main window forward so the dialog opens on top.
                form.ShowDialog();

                // On Cancel, or any result other than OK, the node and the button keep their old
                // text and tags.
                if (form.DialogResult == DialogResult.OK)
                {
                    CategoryInfo resultCat = form.ResultCat;
                    // set rename data
                    FolderNode.Text = resultCat.CategoryName;
                    // The folder node's Tag is replaced by the returned CategoryInfo, and the
                    // button's Tag points back to the folder node, so later rename or delete calls
                    // find it again.
                    FolderNode.Tag = resultCat;
                    Item.Text = resultCat.CategoryName;
                    Item.Tag = FolderNode;
                    PRNavigationPane.NavigationBar.RecalcLayout();
                }
            }
        }

        /// <summary>
        /// Deletes the folder behind the right-clicked navigation button. It confirms with the
        /// user, sends a DeleteDataFromNavPane action to PRService and, once that finishes, deletes
        /// the dynamic objects of child items. It then removes the button, its panel and the folder
        /// node, and selects the next visible button.
        /// </summary>
        private void PR_NavButtonDelete_Click(object sender, EventArgs e)
        {
            ButtonItem Item = GlbNavMouseDownBtnItem;
            // The next visible button is read before anything is removed, so that it can be
            // selected once this one is gone.
            ButtonItem nextItem = PowerReuseUtilities.GetNextVisibleItem(this.PRNavigationPane.NavigationBar, Item);
            // GetPanel returns the panel tied to this button; it is removed from the pane together
            // with the button.
            Control panel = this.PRNavigationPane.GetPanel(Item);

            TreeNode FolderNodeTags = Item.Tag as TreeNode;
            PRTreenode CatNode = Item.Tag as PRTreenode;

            TreeNode RootNode = PRNavigationPane.Tag as TreeNode;

            ShareDataOperatorParam param = new ShareDataOperatorParam();
            bool res = false;
            // The whole delete is skipped unless the button's Tag is a TreeNode that carries a
            // CategoryInfo and a panel exists for the button.
            if (FolderNodeTags != null && panel != null && Item != null)
            {
                CategoryInfo category = FolderNodeTags.Tag as CategoryInfo;
                if (category != null)
                {
                    DialogResult dr = System.Windows.Forms.DialogResult.None;
                    // An empty folder gets a plain OK/Cancel question. In that case the result is
                    // OK, never Yes or No, and the dynamic-object loop below has no children to
                    // visit.
                    if (FolderNodeTags.Nodes.Count == 0)
                    {
                        dr = PRMessageBox.Show(Strings.MsgBoxStr._CL_DeleteFolder, Strings.MsgBoxStr.InformationTitleMsg,
                                          MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    }

                    // A folder with children gets Yes/No/Cancel. Yes and No both delete the
                    // folder; the answer becomes the bool passed to OfficeC.DeleteDynamic for each
                    // child.
                    if (FolderNodeTags.Nodes.Count > 0)
                    {
                        //show delete dynamic data datafield popup message
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        dr = PRMessageBox.Show(Strings.MsgBoxStr._DD_Question_DeleteAllDynamicDataInContainer,
                            Strings.MsgBoxStr.InformationTitleMsg,
                         MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    }
                    // Only Cancel stops the delete. OK, Yes and No all go on.
                    if (dr != System.Windows.Forms.DialogResult.Cancel)
                    {
                        param.OperateMode = ShareDataOperatorMode.Delete;
                        param.CurrentCategory = category; // 要删除的
                        param.CurrentNode = CatNode;
                        List<CategoryInfo> cl = new List<CategoryInfo>();
                        List<ItemDataInfo> ii = new List<ItemDataInfo>();
                        // GetRefNodes returns the nodes under RootNode that refer to this folder.
                        // If there are two or more, the data is still in use elsewhere, so
                        // IsDeletePermanently is false. Null, zero or one reference gives true.
                        List<TreeNode> rNodes = ContentLibraryUtility.GetRefNodes(RootNode, FolderNodeTags);
                        if (rNodes != null && rNodes.Count > 1)
                        {
                            param.IsDeletePermanently = false;
                        }
                        else
                        {
                            param.IsDeletePermanently = true;
                        }
                        // Fills cl and ii with the categories and items under the folder that
                        // GetNonRefNodeList returns; they become the lists the service is asked to
                        // delete.
                        ContentLibraryUtility.GetNonRefNodeList(ref FolderNodeTags, ref cl, ref ii, RootNode);
                        param.DeleteItemList = ii;
                        param.DeleteCategoryList = cl;
                        // The action struct and the service object are stored in the form's Acs
                        // and Prs fields. ParseService takes Acs by ref and reports its result
                        // through ActionState.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.DeleteDataFromNavPane;
                        Acs.Message = "";
                        Acs.ActionState = State.BussinessLogin;
                        Acs.ParameterData = param;
                        Prs = new PRService();
                        Prs.ParseService(ref Acs);
                        // Files and UI are changed only when the service reports Finished; any
                        // other state leaves the button, panel and nodes untouched.
                        if (Acs.ActionState == State.Finished)
                        {
                            // Delete Dynamic object
                            foreach (TreeNode n in FolderNodeTags.Nodes)
                            {
                                if (n != null)
                                {
                                    // The category check reads the folder's own tag, so it is the
                                    // same for every child; only children carrying an ItemDataInfo
                                    // are handled.
                                    CategoryInfo catTag = FolderNodeTags.Tag as CategoryInfo;
                                    ItemDataInfo itemTag = n.Tag as ItemDataInfo;
                                    if (itemTag != null && catTag != null)
                                    {
                                        // Convert.ToInt32 turns the item's DataID into the number
                                        // MakePPTID expects. MakePPTID gives back the PPT file
                                        // path and a dynamic-file path; children whose PPTFile
                                        // comes back null are skipped.
                                        int PPT_ID = Convert.ToInt32(itemTag.DataID);
                                        string PPTFile = null;
                                        string DynamicFile = null;
                                        PowerReuseUtilities.MakePPTID(PPT_ID, out PPTFile, out DynamicFile);
                                        if (PPTFile != null)
                                        {
                                            // For example, answering Yes calls
                                            // DeleteDynamic(PPTFile, Summary, true) and answering
                                            // No calls it with false. An OK result from the
                                            // empty-folder question calls neither and leaves res
                                            // false.
                                            if (dr == DialogResult.Yes) res = OfficeC.DeleteDynamic(PPTFile, itemTag.Summary, true);
                                            else if (dr == DialogResult.No) res = OfficeC.DeleteDynamic(PPTFile, itemTag.Summary, false);
                                            // A false result shows an error and returns at once,
                                            // before the button, panel and folder node are
                                            // removed.
                                            if (!res)
                                            {
                                                PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_CreateWordMLFileNameFailed);
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                            // The button, its panel and the folder node are removed in that order,
                            // and then both the pane and its bar re-lay out.
                            PRNavigationPane.NavigationBar.Items.Remove(Item);
                            this.PRNavigationPane.Controls.Remove(panel);
                            RootNode.Nodes.Remove(FolderNodeTags);
                            PRNavigationPane.RecalcLayout();
                            PRNavigationPane.NavigationBar.RecalcLayout();
                            // RaiseClick on the next button selects it, as if the user had clicked
                            // it.
                            if (nextItem != null)
                            {
                                nextItem.RaiseClick();
                                
                            }
                            else
                            {
                                // With no button left, the title returns to the default text and
                                // every command that needs a selected folder, field or row is
                                // disabled.
                                this.PRNavigationPane.TitlePanel.Text = Strings.MsgBoxStr._PR_DataFields;
                                PR_btnNewField.Enabled = this.btnItmNewField.Enabled = false;
                                this.PR_OpenField.Enabled = false;
                                this.PR_DataEdit.Enabled = false;
                                this.PR_Insert_Folder.Enabled = 
                                PR_Insert_Doc.Enabled =
                                this.PR_InsertToFolder.Enabled =
                                this.PR_InsetToDoc.Enabled = false;
                                this.PR_Cut.Enabled =
                                this.PR_TCut.Enabled =
                                this.PR_TCopy.Enabled =
                                this.PR_Copy.Enabled =
                                this.PR_Paste.Enabled =
                                this.PR_TPaste.Enabled = false;
                            }
                        }
                    }
                }
            }
        }


        #endregion
        #endregion

        #region 活动数据区域

        /// <summary>
        /// Appends one row for an item node: the node text goes in the first cell and the item's
        /// Summary in the second. Nothing is added when the node's Tag is not an ItemDataInfo or
        /// when either argument is null.
        /// </summary>
        private void DD_CreateDGVRow(PRTreenode PRNode, ref DataGridViewX DataGridView)
        {
            if (DataGridView != null && PRNode != null)
            {
                // CreateCells gives the row one cell per column of the grid, so SetValues can fill
                // the name and value columns in order.
                DataGridViewRow gridrow = new DataGridViewRow();
                gridrow.CreateCells(DataGridView);
                ItemDataInfo itemInfo = PRNode.Tag as ItemDataInfo;
                if (itemInfo != null)
                {
                    gridrow.SetValues(PRNode.Text, itemInfo.Summary);
                    if (gridrow != null && gridrow.Cells.Count > 0)
                    {
                        // Each cell's Tag keeps the value it was created with, while the cell
                        // Value itself can later be edited.
                        gridrow.Cells[0].Tag = PRNode.Text;
                        gridrow.Cells[1].Tag = itemInfo.Summary;
                    }
                    // The row's Tag holds the node, and DD_GetDGVRowByTreeNode reads DataID back
                    // through it.
                    gridrow.Tag = PRNode;
                    DataGridView.Rows.Add(gridrow);
                }
            }
        }

        /// <summary>
        /// 创建并初始化DataGridViewX
        /// </summary>
        /// <returns>创建好的DGV</returns>
        private DataGridViewX DD_CreateDataGridViewTable(string DGVName, object NodeTag)
        {
            // Creates a PRDataGridView named DGVName that holds NodeTag in its Tag, has a name
            // column and a value column, and has every cell, drag and key handler of this form
            // attached. The caller must add the returned grid to a parent.
            DataGridViewX datagv = new PRDataGridView();
            // 初始化信息
            datagv.Name = DGVName;
            datagv.ColumnHeadersVisible = false;
            datagv.RowHeadersVisible = false;
            datagv.BorderStyle = BorderStyle.None;
            datagv.SendToBack();
            datagv.BackgroundColor = System.Drawing.SystemColors.Window;
            datagv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            datagv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            datagv.ColumnHeadersVisible = true;

            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(191, 219, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            // Every cell uses left-aligned, non-wrapping 11-unit Tahoma text in world units, with
            // a light blue selection background.
            datagv.DefaultCellStyle = dataGridViewCellStyle3;


            datagv.GridColor = Color.FromArgb(208, 215, 229);
            datagv.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            datagv.Location = new System.Drawing.Point(32, 28);
            datagv.Name = DGVName;
            // The grid's Tag keeps the node object it was created for, so handlers can find it
            // from the sender.
            datagv.Tag = NodeTag;
            datagv.Dock = System.Windows.Forms.DockStyle.Fill;
            datagv.RowHeadersVisible = false;
            //Theme 主题设定
            datagv.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            datagv.PaintEnhancedSelection = false;
            // The width is set before the columns are built because the column widths are derived
            // from it.
            datagv.Size = new System.Drawing.Size(248, 150);
            datagv.TabIndex = 0;
            datagv.AllowDrop = true;
            // Typing or F2 starts an edit, but a click does not. Double-click editing is added by
            // DD_DataGridViewX_CellDoubleClick.
            datagv.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            // With MultiSelect off, only one cell or row is selected at a time, and the
            // current-row checks in the click handler rely on that.
            datagv.MultiSelect = false;
            datagv.ShowCellToolTips = false;
            datagv.AllowUserToResizeRows = false;

            // init text box
            DataGridViewTextBoxColumn txtbox = new DataGridViewTextBoxColumn();
            txtbox.HeaderText = Strings.MsgBoxStr._PR_DatagvTextBoxName;
            txtbox.Name = "DataName";
            txtbox.DataPropertyName = "DataName";
            txtbox.CellTemplate = new DataGridViewTextBoxCell();
            // Integer division of the 248 width gives 82 for the name column, and the value column
            // below takes the remaining 166.
            txtbox.Width = datagv.Width / 3;
            txtbox.DisplayIndex = 1;
            txtbox.Visible = true;
            datagv.Columns.Add(txtbox);
            #region Right Click Menu

            txtbox.ContextMenuStrip = null;
            #endregion
            DataGridViewTextBoxColumn dataValue = new DataGridViewTextBoxColumn();
            dataValue.HeaderText = Strings.MsgBoxStr._PR_DatagvTextBoxDataValue;
            dataValue.Name = "DataValue";
            dataValue.DataPropertyName = "DataValue";
            dataValue.CellTemplate = new DataGridViewTextBoxCell();
            // The value column is index 1, the cell that the tooltip calls read through Cells[1]
            // and that the Office 2003 version check in Datagv_CellBeginEdit guards.
            dataValue.Width = datagv.Width - txtbox.Width;
            dataValue.DisplayIndex = 2;
            dataValue.Visible = true;
            datagv.Columns.Add(dataValue);

            dataValue.ContextMenuStrip = new ContextMenuStrip();

            // DataGridView Events
            datagv.DragDrop += new DragEventHandler(DD_DataGridViewX_DragDrop);
            // The handlers are attached in the order shown, and each new grid gets its own set.
            datagv.CellValueChanged += new DataGridViewCellEventHandler(DD_DataGridViewX_CellValueChanged);
            datagv.Resize += new EventHandler(DD_DataGridViewX_Resize);
            datagv.UserAddedRow += new DataGridViewRowEventHandler(DD_DataGridViewX_UserAddedRow);
            datagv.UserDeletedRow += new DataGridViewRowEventHandler(DD_DataGridViewX_UserDeleteRow);
            datagv.DragEnter += new DragEventHandler(DD_DataGridViewX_DragEnter);
            datagv.CellDoubleClick += new DataGridViewCellEventHandler(DD_DataGridViewX_CellDoubleClick);
            datagv.CellClick += new DataGridViewCellEventHandler(DD_DataGridViewX_CellClick);
            datagv.CellMouseLeave += new DataGridViewCellEventHandler(Datagv_CellMouseLeave);
            datagv.CellMouseDown += new DataGridViewCellMouseEventHandler(DD_DataGridViewX_CellMouseDown);
            datagv.CellMouseUp += new DataGridViewCellMouseEventHandler(DD_DataGridViewX_CellMouseUp);
            datagv.MouseMove += new MouseEventHandler(DD_DataGridViewX_MouseMove);
            datagv.CellBeginEdit += new DataGridViewCellCancelEventHandler(Datagv_CellBeginEdit);
            datagv.CellEndEdit += new DataGridViewCellEventHandler(Datagv_CellEndEdit);
            datagv.CurrentCellChanged += new EventHandler(Datagv_CurrentCellChanged);
            datagv.KeyDown += new KeyEventHandler(DD_DataGridViewX_KeyDown);

            // The grid is returned undocked from any parent. Fill docking takes effect only once a
            // parent control holds it.
            return datagv;
        }

       
        /// <summary>
        /// 选择单元格改变后菜单栏工具条重认证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Datagv_CurrentCellChanged(object sender, EventArgs e)
        {
            // Moving to another cell refreshes the toolbar first, then hides the value-cell
            // tooltip of the last hovered row and stops timer1.
            this.DD_MenuToolbarControl();
            if (this.LastDGVRow != null)
            {
                this.HideDGVTooltip(LastDGVRow.Cells[1]);
                timer1.Stop();
            }
        }

        /// <summary>
        /// Esc 键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DD_DataGridViewX_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key hides the tooltip and stops timer1, but only while LastDGVRow is set. Escape
            // is left unhandled so the grid can still use it, for example to cancel an edit.
            if (this.LastDGVRow != null)
            {
                this.HideDGVTooltip(LastDGVRow.Cells[1]);
                timer1.Stop();
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// After an edit ends, focus goes to the first child control of the navigation panel
        /// holding the grid, or to the grid itself when its parent is not such a panel. Then the
        /// submit tooltip is hidden and the toolbar refreshed.
        /// </summary>
        private void Datagv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            DataGridView datagv = sender as DataGridView;
            if (datagv == null) return;
            // The parent type decides where focus goes. Controls[0] must exist when the parent is
            // a NavigationPanePanel.
            NavigationPanePanel PRNPanePanel = datagv.Parent as NavigationPanePanel;
            if (PRNPanePanel != null)
            {
                // 设置TextBox光标定位
                PRNPanePanel.Controls[0].Focus();
            }
            else
            {
                // 设置DataGridView光标定焦点
                datagv.Focus();
            }
            // This hides the same submit tooltip that Datagv_CellBeginEdit showed on the current
            // cell.
            this.HideSubmitTooltip(datagv.CurrentCell, Strings.MsgBoxStr._PR_SubmitDataStr);
            this.DD_MenuToolbarControl();
        }

        private void DataGridView_EndEditWithoutSave(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewX dgv = null;
            try
            {
                dgv = (DataGridViewX)sender;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 开始编辑处理方法(修改单元格名称只有在Navigation上的DGV才有)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Datagv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Runs before a cell edit starts. It can veto the edit through e.Cancel or switch the
            // toolbar into editing state.
            DataGridViewX datagv = (DataGridViewX)sender;

            // Header cells report -1 for the row or column, so only real cells go on.
            if (e.RowIndex > -1 & e.ColumnIndex > -1)
            {
                // On Office 2003 below SP3, editing the value column (index 1) is refused: a
                // message is shown and the edit is cancelled before any toolbar change. The name
                // column can still be edited there.
                try
                {
                    //增加版本和PowerReuse版本一致性验证
                    if (e.ColumnIndex == 1 && VersionControl.Version == OfficeVersion.Office2003 && VersionControl.OfficSeverPackage < OfficeSP.SP3)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        MessageBoxFrm msg = new MessageBoxFrm();
                        msg.Show(Strings.MsgBoxStr.Office2003Sp2NotInstall);
                        e.Cancel = true;
                        return;
                    }
                        
                    // The tooltip of the cell about to be edited is hidden, and timer1 is stopped,
                    // so it does not cover the editing control.
                    DataGridViewCell gridCell = datagv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    this.HideDGVTooltip(gridCell);
                    timer1.Stop();
                    // While editing, inserting into the document and the data-edit command are
                    // disabled, and cut, copy and paste are turned on through
                    // DD_CutCopyPasteControl(true).
                    PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                    this.PR_DataEdit.Enabled = false;
                    bool enable = true;
                    this.DD_CutCopyPasteControl(enable);
                    // The submit hint shown here stays on the current cell until
                    // Datagv_CellEndEdit hides it.
                    this.ShowSubmitTooltip(datagv.CurrentCell, Strings.MsgBoxStr._PR_SubmitDataStr);
                }
                catch (NullReferenceException ex) { ex.ToString(); }
                catch (IndexOutOfRangeException exc) { exc.ToString(); }
            }
        }

        /// <summary>
        /// Leaving any cell hides the value-cell tooltip of the last hovered row and stops timer1,
        /// the same cleanup done on a key press or a cell change.
        /// </summary>
        private void Datagv_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (this.LastDGVRow != null)
            {
                this.HideDGVTooltip(LastDGVRow.Cells[1]);
                timer1.Stop();
            }
        }

      
       
        /// <summary>
        /// DataGridViewX CellClick事件驱动，检查所选数据文件是否存在并更新菜单工具条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DD_DataGridViewX_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a saved row checks that the selected item's file still exists. If it
            // does, the grid is stored as DGVTmp and the toolbar is refreshed. If it does not, the
            // row is removed.
            string sFilePath = null;
            DataGridViewX gridcontrol = (DataGridViewX)sender;
            if (gridcontrol != null)
            {
                // The new-row placeholder has no item behind it, so clicks on it are ignored.
                if (gridcontrol.CurrentRow != null && gridcontrol.CurrentRow.IsNewRow == false)
                {
                    DataGridView gridcontrol_ = (DataGridView)sender;
                    // CheckSelItemFile receives the grid by ref and gives back the file path it
                    // checked in sFilePath.
                    if (!ContentLibraryUtility.CheckSelItemFile(ref gridcontrol_, out sFilePath))
                    {
                        //show warning message if mlc files not exist in local disk
                        if (!string.IsNullOrEmpty(sFilePath))
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr._Warning_RemoveFieldFromDisk,
                                    Strings.MsgBoxStr.InformationTitleMsg,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);

                        }
                        // The row is removed whether or not the warning was shown; the warning
                        // appears only when a non-empty path came back.
                        this.DD_DeleteDGVRow();
                    }
                    else
                    {
                        // DGVTmp records the last grid with a valid selection so that other
                        // commands can act on it later.
                        this.DGVTmp = sender;
                        this.DD_MenuToolbarControl();
                    }
                }
            }
        }

        /// <summary>
        /// A double-click starts editing the cell and selects its text, even though the grid's edit
        /// mode does not start edits on a click.
        /// </summary>
        private void DD_DataGridViewX_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //When run sql command and open field library by fields list item,
            //IndexOutOfRangeException will be throw if current rows in a data grid view is smaller than e.RowIndex.
            //On account of this, e.RowIndex < 0 ==> return.
            if (e.RowIndex < 0)
                return;
            // The row-count check also guards against a row index past the last row, not only a
            // negative one.
            DataGridViewX dgv = sender as DataGridViewX;
            if (dgv == null || dgv.Rows.Count <= e.RowIndex) return;
            DataGridViewEditMode dgve = dgv.EditMode;
            // The grid's own edit mode is saved and switched to EditProgrammatically only around
            // the BeginEdit call.
            dgv.EditMode = DataGridViewEditMode.EditProgrammatically;
            // BeginEdit(true) selects all text in the editing control. It also raises
            // CellBeginEdit, so the Office 2003 value-column check still applies.
            dgv.BeginEdit(true);
            // Restoring the saved mode keeps editing on keystroke or F2 working as before.
            dgv.EditMode = dgve;
        }

       
        #endregion
    }
}
