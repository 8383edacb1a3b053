/*
 * Drives the data grid on the Data tab, which shows the entries of the navigation-pane folder that
 * is selected. It runs drag-drop onto the grid, builds and caches the right-click menus for the
 * name and value cells, and does the open, rename, edit, delete, copy, cut and paste commands.
 * Each command finds its grid as the first control of PRNavigationPane.SelectedPanel. Each grid
 * row's Tag holds a tree node whose Tag is an ItemDataInfo. Deletes and document lookups go
 * through PRService.ParseService as an ActionStruct request, and they count as done only when the
 * struct's state comes back as State.Finish. The Acs and Prs fields hold the last request and
 * service, and each such call replaces them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.Ribbon;
using DataStruct;
using PRApplicationlib;
using OfficeContainer;
using DataControlUtility;
using ContentLibrary;
using FieldManager;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm
    {
        #region DataGridViewX DragDrop events
        /// <summary>
        /// Acts on a drop only while the Data tab is showing and DD_DragBoxFromMouseDown is
        /// Rectangle.Empty. If the selected panel's grid has rows, its button's Tag is a TreeNode
        /// and an Office tab is selected, the drop is handed to the insert-to-folder command. An
        /// empty grid gets the no-row message. A missing panel gets the no-folder message.
        /// </summary>
        private void DD_DataGridViewX_DragDrop(object sender, DragEventArgs e)
        {
            if ((PRTab.SelectedTab == DataTab) && (DD_DragBoxFromMouseDown == Rectangle.Empty))
            {
                NavigationPanePanel PanelSelected = PRNavigationPane.SelectedPanel;
                if ((PanelSelected != null) && (PanelSelected.Controls.Count > 0))
                {
                    ButtonItem Abi = PanelSelected.ParentItem;
                    DataGridViewX DGvmp = PanelSelected.Controls[0] as DataGridViewX;
                    if ((DGvmp != null) && (Abi != null) && (Abi.Tag != null))
                    {
                        // Rows.Count also counts the blank new-row line when the grid lets users
                        // add rows, so such a grid reaches this branch with no data rows.
                        if (DGvmp.Rows.Count > 0)
                        {
                            TreeNode Tnodetmp = Abi.Tag as TreeNode;
                            if (Tnodetmp != null)
                            {
                                if (OfficeTab.SelectedTab != null)
                                {
                                    // Passes PR_Insert_Folder as the sender so the handler runs as
                                    // if that button had been clicked.
                                    PR_InsertToFolder_Click(PR_Insert_Folder, new EventArgs());
                                }
                            }
                        }
                        else
                        {
                            // Brings this window to the front before the message box, so the box
                            // is not left behind another application's window.
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotSelectRow, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        }
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotCreateFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        #endregion

        #region DataGridViewX MouseUp events
        //DataGridViewX对象鼠标弹起时的表格对象右键菜单

        #region Name Column MouseUp

        void NameCellRightMenuPopup(object sender, DataGridViewCellMouseEventArgs e)
        {

            #region Disabled Some Commands
            // A name cell offers no clipboard commands, so both the toolbar and the menu copy, cut
            // and paste items are turned off before its menu opens.
            PR_TCopy.Enabled = PR_Copy.Enabled = false;
            PR_TCut.Enabled = PR_Cut.Enabled = false;
            PR_TPaste.Enabled = PR_Paste.Enabled = false;
            #endregion
            // The menu is built on first use and kept in DGViewNamePopItem. Later right-clicks
            // reuse it, and its Style is set again each time so it follows
            // VersionControl.FormStyle.
            if (DGViewNamePopItem == null)
            {
                CreateDGViewNameCellMenu();
            }
            DGViewNamePopItem.Style = VersionControl.FormStyle;
            dotNetBarManager1.RegisterPopup(DGViewNamePopItem);
            // Opens the menu at the mouse position in screen coordinates, not at the cell's
            // location.
            int X = Cursor.Position.X;
            int Y = Cursor.Position.Y;
            DGViewNamePopItem.PopupMenu(new System.Drawing.Point(X, Y));
        }

        /// <summary>
        /// Builds the name-cell menu: Open, Rename, Edit, Delete and Insert to Document. BeginGroup
        /// draws a separator above an item. It holds no Cut, Copy or Paste items, so the clipboard
        /// block in the shared PopupOpen handler is skipped for this menu.
        /// </summary>
        private void CreateDGViewNameCellMenu()
        {
            DGViewNamePopItem = new ButtonItem();
            ButtonItem Bi = Strings.PRMenuItems.Open;
            Bi.Image = Properties.Resources.OpenFile;
            Bi.Click += new EventHandler(PR_OpenField_Click);
            DGViewNamePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Rename;
            Bi.Image = Properties.Resources.RenameItem;
            Bi.BeginGroup = true;
            Bi.Click += new EventHandler(PR_DataRename_Click);
            DGViewNamePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Edit;
            Bi.Image = Properties.Resources.RenameItem;
            Bi.BeginGroup = true;
            Bi.Click += new EventHandler(PR_DataContentEdit_Click);
            DGViewNamePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Delete;
            Bi.Image = Properties.Resources.DeleteField;
            Bi.Click += new EventHandler(PR_DataDelete_Click);
            DGViewNamePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.InsertToDocument;
            Bi.Image = Properties.Resources.Insert2Doc;
            Bi.BeginGroup = true;
            Bi.Click += new EventHandler(PR_InsetToDoc_Click);
            DGViewNamePopItem.SubItems.Add(Bi);

            // Both cell menus share this PopupOpen handler, which syncs item states just before
            // each showing.
            DGViewNamePopItem.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(DGViewNamePopItem_PopupOpen);
        }
        #endregion
        #region Value Column MouseUp
        /// <summary>
        /// Works like NameCellRightMenuPopup but shows the value-cell menu, and it does not touch
        /// the clipboard items' enabled state.
        /// </summary>
        void ValueCellRightMenuPopup(object sender, DataGridViewCellMouseEventArgs e)
        {
            //根据Office版本，动态创建右键菜单对象		
            if (DGViewValuePopItem == null)
            {
                CreateDGViewValueCellMenu();
            }
            DGViewValuePopItem.Style = VersionControl.FormStyle;
            dotNetBarManager1.RegisterPopup(DGViewValuePopItem);
            int X = Cursor.Position.X;
            int Y = Cursor.Position.Y;
            DGViewValuePopItem.PopupMenu(new System.Drawing.Point(X, Y));

        }

        /// <summary>
        /// Builds the value-cell menu: Open, Edit, Delete, then Cut, Copy and Paste as one group,
        /// then Insert to Document. It has no Rename, because renaming targets the name column.
        /// </summary>
        private void CreateDGViewValueCellMenu()
        {
            DGViewValuePopItem = new ButtonItem();
            ButtonItem Bi = Strings.PRMenuItems.Open;
            Bi.Image = Properties.Resources.OpenFile;
            Bi.Click += new EventHandler(PR_OpenField_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Edit;
            Bi.Image = Properties.Resources.RenameItem;
            Bi.BeginGroup = true;
            Bi.Click += new EventHandler(PR_DataContentEdit_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Delete;
            Bi.Image = Properties.Resources.DeleteField;
            Bi.Click += new EventHandler(PR_DataDelete_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Cut;
            Bi.Image = Properties.Resources.Cut;
            Bi.BeginGroup = true;
            Bi.Click += new EventHandler(PR_Cut_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Copy;
            Bi.Image = Properties.Resources.Copy;
            Bi.Click += new EventHandler(PR_Copy_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.Paste;
            Bi.Image = Properties.Resources.Paste;
            Bi.Click += new EventHandler(PR_Paste_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            Bi = Strings.PRMenuItems.InsertToDocument;
            Bi.Image = Properties.Resources.Insert2Doc;
            Bi.BeginGroup = true;
            Bi.Click += new EventHandler(PR_InsetToDoc_Click);
            DGViewValuePopItem.SubItems.Add(Bi);

            DGViewValuePopItem.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(DGViewNamePopItem_PopupOpen);
        }
        #endregion

        /// <summary>
        /// Copies the enabled state of the toolbar buttons onto the matching items of whichever
        /// menu is opening. Items are found by the Name of the Strings.PRMenuItems entries, so an
        /// item counts only if it was added under that name.
        /// </summary>
        void DGViewNamePopItem_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            ButtonItem Tmp = sender as ButtonItem;
            // All three clipboard items must be present before any is synced. Only the value-cell
            // menu passes this test.
            if ((Tmp.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                && (Tmp.SubItems.Contains(Strings.PRMenuItems.Copy.Name))
                && (Tmp.SubItems.Contains(Strings.PRMenuItems.Cut.Name))
                )
            {
                Tmp.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = PR_TPaste.Enabled;
                Tmp.SubItems[Strings.PRMenuItems.Copy.Name].Enabled = PR_TCopy.Enabled;
                Tmp.SubItems[Strings.PRMenuItems.Cut.Name].Enabled = PR_TCut.Enabled;
            }
            if (
               (Tmp.SubItems.Contains(Strings.PRMenuItems.InsertToDocument.Name))
               )
            {
                Tmp.SubItems[Strings.PRMenuItems.InsertToDocument.Name].Enabled = PR_Insert_Doc.Enabled;
            }
            if (Tmp.SubItems.Contains(Strings.PRMenuItems.Edit.Name))
            {
                Tmp.SubItems[Strings.PRMenuItems.Edit.Name].Enabled = PR_DataEdit.Enabled;
            }
        }
        #endregion

        #region Data Tab Pop Menu Function

        //从Word中打开域窗口
        void PR_OpenField_Click(object sender, EventArgs e)
        {
            // Opens the field editor for the current row. The row's Tag must be a PRTreenode whose
            // Tag is an ItemDataInfo. If the blank new row is current, the user gets a message
            // instead.
            if (PRTab.SelectedTab == DataTab)
            {
                if ((PRNavigationPane.SelectedPanel != null) && (PRNavigationPane.SelectedPanel.Controls.Count > 0))
                {
                    DataGridViewX DGvmp = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                    if ((DGvmp != null) && (DGvmp.CurrentRow != null))
                    {
                        if (!DGvmp.CurrentRow.IsNewRow)
                        {
                            DataGridViewRow Drw = DGvmp.CurrentRow;
                            if ((Drw != null) && (Drw.Tag != null))
                            {
                                if (Drw != null)
                                {
                                    PRTreenode pTn = Drw.Tag as PRTreenode;
                                    if (pTn != null)
                                    {
                                        ItemDataInfo pIdi = pTn.Tag as ItemDataInfo;
                                        if (pIdi != null)
                                        {
                                            // Only PR_Field nodes open the editor. PR_Group nodes
                                            // and any other node type do nothing.
                                            switch (pTn.NodeType)
                                            {
                                                case PRNodeType.PR_Group:
                                                    break;
                                                case PRNodeType.PR_Field:
                                                    // The editor is given the field's current name, its
                                                    // tree node and data, and the pane's root node.
                                                    // FieldEditedEvent lets the form react when a value
                                                    // is edited.
                                                    FieldEditor FieldEditfrm = new FieldEditor();
                                                    FieldEditfrm.Owner = this;
                                                    FieldEditfrm.FieldEditedEvent += new FieldManager.FieldEditor.FieldEditValue(DD_FieldEditfrm_FieldEditedEvent);
                                                    FieldEditfrm.IsNewField = false;
                                                    FieldEditfrm.OldFieldName = pIdi.DataName;
                                                    FieldEditfrm.FM_EditingNode = pTn;
                                                    FieldEditfrm.RootNode = PRNavigationPane.Tag as TreeNode;
                                                    FieldEditfrm.InItemData = pIdi;
                                                    FieldEditfrm.RootNode = PRNavigationPane.Tag as PRTreenode;
                                                    // The editor writes the new value with the window's Office (as FieldManager's callers give it theirs).
                                                    FieldEditfrm.FMPROfficeC = OfficeC;
                                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                                    FieldEditfrm.ShowDialogWith(Username, Organization, ProductID);
                                                    // DialogResult is read after ShowDialogWith returns,
                                                    // so this code runs only once the modal editor has
                                                    // closed.
                                                    if (FieldEditfrm.DialogResult == DialogResult.OK)
                                                    {
                                                        pTn = FieldEditfrm.ResultNode;

                                                        //刷新显示表格【这里不加这句话不会刷新】
                                                        PRNavigationPane.Refresh();
                                                    }
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_OpenNewRow, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotCreateFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        //重命名当前选项
        void PR_DataRename_Click(object sender, EventArgs e)
        {
            // Starts editing the name cell of the current row. The grid is switched to
            // EditProgrammatically for the BeginEdit call and then set back, so this works
            // whatever edit mode the grid normally uses.
            if (PRTab.SelectedTab == DataTab)
            {
                NavigationPanePanel Pnl1 = PRNavigationPane.SelectedPanel;
                if ((Pnl1 != null) && (Pnl1.Controls.Count > 0))
                {
                    DataGridViewX DGvmp = Pnl1.Controls[0] as DataGridViewX;
                    if ((DGvmp != null) && (DGvmp.CurrentRow != null) && (DGvmp.CurrentRow.Cells.Count > 0))
                    {
                        DataGridViewEditMode Mode = DGvmp.EditMode;
                        DGvmp.EditMode = DataGridViewEditMode.EditProgrammatically;
                        // Cell 0 is the name column, the same one the name-cell menu belongs to.
                        DGvmp.CurrentCell = DGvmp.CurrentRow.Cells[0];
                        DGvmp.BeginEdit(true);
                        DGvmp.EditMode = Mode;
                    }
                }
            }
        }
        //修改当前选项内容
        void PR_DataContentEdit_Click(object sender, EventArgs e)
        {
            // Same steps as rename, but it targets cell 1, the value column, to edit the entry's
            // content.
            if (PRTab.SelectedTab == DataTab)
            {
                NavigationPanePanel Pnl1 = PRNavigationPane.SelectedPanel;
                if ((Pnl1 != null) && (Pnl1.Controls.Count > 0))
                {
                    DataGridViewX DGvmp = Pnl1.Controls[0] as DataGridViewX;
                    if ((DGvmp != null) && (DGvmp.CurrentRow != null) && (DGvmp.CurrentRow.Cells.Count > 0))
                    {
                        DataGridViewEditMode Mode = DGvmp.EditMode;
                        DGvmp.EditMode = DataGridViewEditMode.EditProgrammatically;
                        DGvmp.CurrentCell = DGvmp.CurrentRow.Cells[1];
                        DGvmp.BeginEdit(true);
                        DGvmp.EditMode = Mode;
                    }
                }
            }
        }


        //删除当前选项
        void PR_DataDelete_Click(object sender, EventArgs e)
        {
            // Deletes the current entry. The panel's button Tag must be a TreeNode whose Tag is a
            // CategoryInfo, and the row Tag must be a TreeNode carrying an ItemDataInfo. With no
            // current cell, the user gets the no-row message.
            if (PRTab.SelectedTab == DataTab)
            {
                if ((PRNavigationPane.SelectedPanel != null) && (PRNavigationPane.SelectedPanel.ParentItem != null) && (PRNavigationPane.SelectedPanel.Controls.Count > 0))
                {
                    DataGridViewX DGvmp = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                    TreeNode PTn = PRNavigationPane.SelectedPanel.ParentItem.Tag as TreeNode;
                    if (PTn != null)
                    {
                        CategoryInfo pCategory = PTn.Tag as CategoryInfo;
                        if (pCategory != null)
                        {
                            if (DGvmp.CurrentCell != null)
                            {
                                DataGridViewRow DRW = DGvmp.CurrentRow;
                                if (DRW != null)
                                {
                                    TreeNode Node = DRW.Tag as TreeNode;
                                    if ((Node != null) && (Node.Tag != null))
                                    {
                                        ItemDataInfo pData = Node.Tag as ItemDataInfo;
                                        if (pData != null)
                                        {
                                            //根据容器ID获取全部相关数据内容							
                                            int CID = Convert.ToInt32(pData.DataID);
                                            string PPTID;
                                            string DYPID;

                                            // Turns the entry's numeric DataID into the container
                                            // ids. Only PPTID is used below.
                                            PowerReuseUtilities.MakePPTID(CID, out PPTID, out DYPID);
                                            DialogResult result = DialogResult.None;
                                            //表格中有1个以上的对象时，询问用户是只删除一个<条>还是连所有的一起删除
                                            if (DGvmp.Rows.Count > 1)
                                            {
                                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                                // Yes deletes every dynamic item sharing this
                                                // Summary in the container, No deletes only this
                                                // one, and Cancel leaves everything as it is. With a
                                                // Rows.Count of 1 or less there is no prompt, and
                                                // nothing is deleted. For example, one data row plus
                                                // the new-row line counts as 2 and still prompts.
                                                result = PRMessageBox.Show(Strings.MsgBoxStr._DD_Question_DeleteAllDynamicDataInContainer, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                                if (result == DialogResult.Yes)
                                                {
                                                    // The grid row and tree node are removed only after
                                                    // the Office side reports a successful delete.
                                                    // Otherwise an error box is shown and the grid is
                                                    // left unchanged.
                                                    if (OfficeC.DeleteDynamic(PPTID, pData.Summary, true))//删除全部
                                                    {
                                                        DD_DeleteDGVRow();
                                                    }
                                                    else
                                                    {
                                                        //警告用户出现错误[同一个文件名已经存在或其他原因
                                                        PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_CreateWordMLFileNameFailed);
                                                    }
                                                }
                                                else if (result == DialogResult.No)
                                                {
                                                    if (OfficeC.DeleteDynamic(PPTID, pData.Summary, false))//删除当前
                                                    {
                                                        DD_DeleteDGVRow();
                                                    }
                                                    else
                                                    {
                                                        //警告用户出现错误[同一个文件名已经存在或其他原因
                                                        PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_CreateWordMLFileNameFailed);
                                                    }
                                                }
                                            }

                                            // Runs after every path through the delete, including
                                            // Cancel, so the pane's layout matches the grid again.
                                            PRNavigationPane.NavigationBar.RecalcLayout();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotSelectRow, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
        }
        //执行跨文档复制动作
        private void CopyOrCut(bool IsCopy)
        {
            // Picks the copy or cut routine for the host Office version. Office2001, and any
            // version not listed, does nothing.
            switch (OfficeC.OfficeVersion)
            {
                case OfficeVersion.Office2000:
                    CopyOrCut2000(IsCopy);
                    break;
                case OfficeVersion.Office2002:
                    CopyOrCutXP(IsCopy);
                    break;
                case OfficeVersion.Office2003:
                    CopyOrCut2003(IsCopy);
                    break;
                case OfficeVersion.Office2007:
                    CopyOrCut2007(IsCopy);
                    break;
                case OfficeVersion.Office2001:
                    break;
            }
        }
        //2000
        private void CopyOrCut2000(bool IsCopy)
        {
            // Works on the grid kept in DGVTmp. When no cell is being edited, it places the
            // current row's Summary on the clipboard as text for both copy and cut. The row itself
            // stays in place.
            DataGridView Dg = DGVTmp as DataGridView;
            string ValueString = null;
            TreeNode VNode = null;
            ItemDataInfo idTmp = null;


            try
            {
                if (!Dg.IsCurrentCellInEditMode)
                {
                    VNode = Dg.CurrentRow.Tag as TreeNode;
                    idTmp = VNode.Tag as ItemDataInfo;
                    //获取需要跨文档拖拽/复制的数据的摘要[制作剪贴板的文本数据是为防止用户在Word编写环境中先前就在Word用户区域
                    ValueString = idTmp.Summary;
                    // The second argument keeps the text on the clipboard after this application
                    // exits.
                    System.Windows.Forms.Clipboard.SetDataObject(ValueString, true);

                }
                else
                {
                    // While a cell is being edited, the key sequence acts on the cell's editor
                    // instead, so only the selected text is copied or cut.
                    if (IsCopy)
                    {
                        SendKeys.Send("^{C}");
                    }
                    else
                    {
                        SendKeys.Send("^(X)");
                    }
                }
            }
            catch (NullReferenceException NRE)
            {
                // A missing current row, row Tag or ItemDataInfo ends in a NullReferenceException,
                // which is caught here. The copy is then skipped, and the user sees no message.
                NRE.ToString();
            }
        }
        //XP
        private void CopyOrCutXP(bool IsCopy)
        {
            // From Office XP onward, copy and cut always go through the key sequence on the
            // focused control, whether or not a cell is in edit mode.
            if (IsCopy)
            {
                SendKeys.Send("^{C}");
            }
            else
            {
                SendKeys.Send("^(X)");
            }
        }

        //2003std
        private void CopyOrCut2003(bool IsCopy)
        {
            if (IsCopy)
            {
                SendKeys.Send("^{C}");
            }
            else
            {
                SendKeys.Send("^(X)");
            }
        }
        //2007
        private void CopyOrCut2007(bool IsCopy)
        {
            if (IsCopy)
            {
                SendKeys.Send("^{C}");
            }
            else
            {
                SendKeys.Send("^(X)");
            }
        }

        //Data Tab Paste Function
        private void PastData()
        {
            // Paste goes to the focused control the same way. It has an effect only when a text
            // editor, such as a cell being edited, has focus.
            SendKeys.Send("^(V)");
        }

        /// <summary>
        /// Stands in for System.Windows.Forms.SendKeys in this window: under Mono's X11 driver its keys reach no
        /// control, so the edit keys sent above are done here on the focused control (the cell editor, or the grid,
        /// which copies its selected cells as Ctrl+C does on Windows).
        /// </summary>
        private static class SendKeys
        {
            /// <summary>
            /// Calls in PowerReuseForm that name SendKeys without a namespace bind to this nested
            /// class, because C# finds a nested type before the imported System.Windows.Forms one.
            /// The focused control is searched for across every open form, and the first form that
            /// yields one wins.
            /// </summary>
            public static void Send(string Keys)
            {
                Control Focused = null;
                foreach (Form OpenForm in Application.OpenForms)
                    Focused = Focused ?? FindFocused(OpenForm);
                // At most one of these casts succeeds. A grid with focus while a cell editor is
                // open is not found, because the search returns the editor, which is the focused
                // descendant.
                TextBoxBase Box = Focused as TextBoxBase;
                DataGridView Grid = Focused as DataGridView;
                // Both "^{C}" and "^(C)" count as copy. A focused grid is copied only when
                // GetClipboardContent has something selected to return.
                switch (Keys.ToUpperInvariant())
                {
                    case "^{C}":
                    case "^(C)":
                        if (Box != null) Box.Copy();
                        else if (Grid != null && Grid.GetClipboardContent() != null) Clipboard.SetDataObject(Grid.GetClipboardContent());
                        break;
                    // Cut and paste act only on a text editor. On a focused grid, or when nothing
                    // has focus, they do nothing.
                    case "^(X)":
                        if (Box != null) Box.Cut();
                        break;
                    case "^(V)":
                        if (Box != null) Box.Paste();
                        break;
                    // Any other key string is passed on to the real System.Windows.Forms.SendKeys.
                    default:
                        System.Windows.Forms.SendKeys.Send(Keys);
                        break;
                }
            }

            /// <summary>
            /// Depth-first search over child controls that returns the first child whose Focused is
            /// true. Parent itself is never tested, so a focused form with no focused child gives
            /// null.
            /// </summary>
            private static Control FindFocused(Control Parent)
            {
                foreach (Control Child in Parent.Controls)
                {
                    Control Found = Child.Focused ? Child : FindFocused(Child);
                    if (Found != null) return Found;
                }
                return null;
            }
        }
        #endregion End Data Tab Pop Menu Function

        #region Data Tab Drag-Drop and Insert Data functions

        //DataGridViewX DragEnter event handle
        private void DD_DataGridViewX_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag over the grid is offered as a copy, whatever data it carries. Whether the
            // drop is acted on is decided in the DragDrop handler.
            e.Effect = DragDropEffects.Copy;
        }



        #region Operate for Office Data Provider
        /// <summary>
        /// 添加操作执行时对DataGridViewX的操作
        /// </summary>
        /// <param name="AddRowParams">添加行参数</param>
        public bool DD_DataGridViewX_AddRow(AddPRDataRowParams AddRowParams)
        {
            //Return Value
            bool Result = false;

            // Office 2007 uses the common row builder. Every other version, including unknown
            // ones, uses the 2003-standard builder. The result is whatever the chosen builder
            // returns.
            if (
                OfficeC.OfficeVersion == DataStruct.OfficeVersion.Office2007
                )
            {
            }
            else
            {
                Result = DD_AddDataGridViewRow_2003Std(AddRowParams);
            } 
            if (
               OfficeC.OfficeVersion == DataStruct.OfficeVersion.Office2007
               )
            {
                Result = DD_AddDataGridViewRow_Common(AddRowParams);
            } 

            return Result;


        }

        #endregion



        /// <summary>
        /// 删除当前选中行
        /// 删除操作后的DataGridViewX的操作和每行Tag值清除及下层TreeNode的删除工作
        /// </summary>
        private bool DD_DeleteDGVRow()
        {
            // Returns true only when the sharing service confirms the delete and the row and node
            // have been removed. The no-folder message is shown only when no panel with a control
            // is selected. A missing button Tag or row Tag returns false without a message.
            bool Result = false;
            if ((PRNavigationPane.SelectedPanel != null) && (PRNavigationPane.SelectedPanel.Controls.Count > 0))
            {
                //获取当前<域属性>中的第1个选项卡中的第1个子控件
                DataGridViewX Dgvmp = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                ButtonItem Bi = PRNavigationPane.SelectedPanel.ParentItem;
                if ((Bi != null) && (Bi.Tag != null))
                {
                    DataGridViewRow Tmp = Dgvmp.CurrentRow;
                    if ((Tmp != null) && (Tmp.Tag != null))
                    {
                        TreeNode TnTmp = Tmp.Tag as TreeNode;
                        TreeNode TnRoot = Bi.Tag as TreeNode;

                        if ((TnTmp != null) && (TnRoot != null))
                        {
                            // The request asks the sharing service for a permanent delete of this
                            // row's data and its tree node.
                            ShareDataOperatorParam Sdop = new ShareDataOperatorParam();
                            ItemDataInfo Data = TnTmp.Tag as ItemDataInfo;
                            Sdop.OperateMode = ShareDataOperatorMode.Delete;
                            Sdop.CurrentItemDataInfo = Data;
                            Sdop.CurrentNode = TnTmp as PRTreenode;
                            Sdop.IsDeletePermanently = true;

                            //调用数据共享平台的共享数据操作接口
                            Acs = new ActionStruct();
                            Acs.ActionID = ActionID.Action_DataInfo_DeleteSharedData;
                            Acs.Message = "";
                            Acs.ActionState = State.Request;
                            Acs.ParameterData = Sdop;
                            Prs = new PRApplicationlib.PRService();
                            // ParseService takes Acs by ref and reports the outcome in its
                            // ActionState. The grid and tree are changed only when that state
                            // comes back as Finish.
                            Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Finish)
                            {
                                //删除原来的DataGridViewX上的数据
                                // No current cell while the row goes: Mono would move it onto the new row and raise UserAddedRow (a new field).
                                Dgvmp.CurrentCell = null;
                                Dgvmp.Rows.Remove(Tmp);
                                //删除树上面的节点
                                TnRoot.Nodes.Remove(TnTmp);
                                Result = true;
                            }

                        }

                    }
                }
            }
            else
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotCreateFolder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return Result;
        }



        /// <summary>
        /// 从数据库中获取当前选择的文档是否存在
        /// </summary>
        /// <param name="ProjectID">项目ID</param>
        /// <param name="DocumentList">文档引用列表</param>
        /// <param name="DocTypeList">文档类型列表</param>
        /// <returns></returns>
        public bool DD_GetDocumentList(string ProjectID, ref List<string> DocumentList, ref List<DocType> DocTypeList)
        {
            // Fetches the project's document references through the sharing service. On success
            // both ref lists are replaced with new parallel lists: entry i holds the i-th
            // reference's FileName and the DocType derived from its DocumentName. On failure the
            // caller's lists are left as they were, and the method returns false.
            bool Result = false;

            List<DocumentRefInfo> DocumentInfolist = null;
            //调用数据共享平台的共享数据操作接口
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.Action_DBOperate_GetProjectDocRefList;
            Acs.Message = "";
            Acs.ActionState = State.Request;
            Acs.ParameterData = ProjectID;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == State.Finish)
            {
                DocumentInfolist = Acs.Result as List<DocumentRefInfo>;
                DocTypeList = new List<DocType>();
                DocumentList = new List<string>();
                DocType tmpDoctype;
                // A project with no references still succeeds, with two empty lists.
                foreach (DocumentRefInfo Dri in DocumentInfolist)
                {
                    tmpDoctype = PowerReuseUtilities.GetDocType(Dri.DocumentName);
                    DocumentList.Add(Dri.FileName);
                    DocTypeList.Add(tmpDoctype);
                }
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// 按名称查找文档在磁盘上的相应路径
        /// </summary>
        /// <param name="DocumentName">名称</param>
        /// <param name="FilePath">路径</param>
        /// <returns>获取是否成功</returns>
        public bool DD_GetDocumentPathByName(string DocumentName, out string FilePath)
        {
            // Uses the project in OpenProID, not one passed in. Returns true whenever the service
            // finishes, even when no name matches. The caller must therefore check FilePath, which
            // stays null when nothing matched.
            bool Result = false;
            string ProjectID = OpenProID;
            List<DocumentRefInfo> DocumentInfolist = null;
            // Everything up to the last backslash is cut from the name before matching. For
            // example, "C:\Docs\a.doc" becomes "a.doc". With no backslash, LastIndexOf gives -1,
            // so Substring(0) keeps the whole name.
            FilePath = null;
            //去除路径信息
            DocumentName = DocumentName.Substring(DocumentName.LastIndexOf("\\") + 1);

            //调用数据共享平台的共享数据操作接口
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.Action_DBOperate_GetProjectDocRefList;
            Acs.Message = "";
            Acs.ActionState = State.Request;
            Acs.ParameterData = ProjectID;
            Prs = new PRApplicationlib.PRService();
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == State.Finish)
            {
                DocumentInfolist = Acs.Result as List<DocumentRefInfo>;
                foreach (DocumentRefInfo Dri in DocumentInfolist)
                {
                    // The match is exact and case-sensitive, and the first matching reference
                    // wins.
                    if (Dri.DocumentName == DocumentName)
                    {
                        FilePath = Dri.FileName;
                        break;
                    }
                }

                Result = true;
            }
            return Result;
        }
        #endregion
    }
}
