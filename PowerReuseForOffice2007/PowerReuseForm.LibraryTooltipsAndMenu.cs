/*
 * Part of the main form that copies the selection of the active Office document into the grid of
 * the open navigation panel, shows delayed tooltips for library tree nodes and grid rows, builds
 * the library tree's context menus and opens library items for editing. ShowNodeTooltip records
 * the hovered node in m_LastMouseOverNode. timer1_Tick shows the tooltip for that recorded node,
 * and HideNodeTooltip hides it and clears the record. Tooltip providers live in each node's
 * OSummary and are rebuilt along the run of visible nodes on every show or hide. Each context menu
 * is built once per menu name and refreshed by TreeMenu_Popup whenever it opens.
 */
namespace PowerReuseForOffice2007
{
    using System;
    using System.Drawing;
    using DataStruct;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System.Windows.Forms;
    using FieldManager;
    using DataControlUtility;
    using DataControlUtility.Controls;
    using OfficeContainer;
    using ContentLibrary;

    public partial class PowerReuseForm : Form
    {
        /// <summary>
        /// Takes the current selection from the Office document in the selected OfficeTab and adds
        /// it as a new row to the grid of the selected navigation panel, whose button Tag holds a
        /// tree node. Most failed checks end in an information box. A missing grid, button, Tag,
        /// TreeNode or selected Office tab returns silently. Text, empty content and Excel ranges
        /// are accepted, and any other content type shows the 'not selected text' message.
        /// </summary>
        private void PRData_DragToTree_2007()
        {
            // The panel must exist and hold at least one control; otherwise the 'has not created
            // folder' message at the bottom is shown.
            if (PRNavigationPane.SelectedPanel != null && PRNavigationPane.SelectedPanel.Controls.Count > 0)
            {
                ButtonItem PRButton = PRNavigationPane.SelectedPanel.ParentItem;
                // Only the first control of the panel is used, and it must be a DataGridViewX; any
                // other control leaves the method without a message.
                DataGridViewX PRDataGrid = PRNavigationPane.SelectedPanel.Controls[0] as DataGridViewX;
                if (PRDataGrid != null && PRButton != null && PRButton.Tag != null)
                {
                    // An empty grid takes no new row and falls to the 'has not selected row'
                    // message in the else branch.
                    if (PRDataGrid.Rows.Count > 0) 
                    {
                        TreeNode PR_Node = PRButton.Tag as TreeNode;
                        if (PR_Node != null) 
                        {
                            if (OfficeTab.SelectedTab != null)
                            {
                                // The document type is derived from the name of the selected
                                // Office tab and tells OfficeC which container to query.
                                DocType documentTypeInt = PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Name);
                                string strContent = "";
                                int nWord = 0;
                                int nImage = 0;
                                DocumentContentType contentType;

                                if (!OfficeC.HasSelection(documentTypeInt))
                                {
                                    // Brings this form to the foreground before the message box
                                    // opens; the same pair of calls comes before every message in
                                    // this method.
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_GetContentFailed, 
                                        Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    // A false return from GetSelectedContent shows the same
                                    // failure message as having no selection at all.
                                    contentType = DocumentContentType.Empty;
                                    if (!OfficeC.GetSelectedContent(documentTypeInt, true, ref strContent, out nWord, out nImage, out contentType))
                                    {
                                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                        PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_GetContentFailed, 
                                            Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    else
                                    {
                                        // An Excel cell range is treated as text so it passes the
                                        // check below; a Range from any other document type is
                                        // rejected.
                                        if (documentTypeInt == DocType.Excel && contentType == DocumentContentType.Range)
                                        {
                                            contentType = DocumentContentType.TextOnly;
                                        }
                                        // Empty content passes as well and is trimmed and added
                                        // like text.
                                        if (contentType == DocumentContentType.TextOnly || contentType == DocumentContentType.Empty)
                                        {
                                            strContent = PowerReuseUtilities.PRTrim(strContent);

                                            DataGridViewRow row = new DataGridViewRow();
                                            // CreateCells fills cells in column order from the
                                            // values given, so the first cell gets null and the
                                            // second gets the trimmed text.
                                            row.CreateCells(PRDataGrid, null, strContent);
                                            AddPRDataRowParams addPRDataRowPara = new AddPRDataRowParams();
                                            addPRDataRowPara.NewRow = row;
                                            addPRDataRowPara.IsUIDealOnly = false;
                                            // DD_DataGridViewX_AddRow receives the row first with
                                            // IsUIDealOnly set to false, and the row is added to
                                            // the grid only when that call returns true.
                                            if (this.DD_DataGridViewX_AddRow(addPRDataRowPara))
                                            {
                                                PRDataGrid.Rows.Add(row);
                                            }
                                        }
                                        else
                                        {
                                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                            PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotSelectTextInContainer, 
                                                Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                }
                            }    
                        }
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr._DD_Error_HasNotSelectRow, 
                                                Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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

        private void PRData_DragToTree_2003Std()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Fires once per start because it stops itself first. On the Library tab it shows the
        /// tooltip of the node in m_LastMouseOverNode. On any other tab, or with no tab selected,
        /// it shows the tooltip for LastDGVRow.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            if (PRTab.SelectedTab != null && PRTab.SelectedTab == LibraryTab)
            {
                if (m_LastMouseOverNode != null)
                {
                    ShowNodeTooltip(m_LastMouseOverNode);
                }
            }
            else
            {
                if (LastDGVRow != null)
                {
                    // Uses the second cell (index 1), so the row must have at least two cells.
                    ShowDGVTooltip(LastDGVRow.Cells[1]);
                }
            }
        }

        /// <summary>
        /// Registers a tooltip provider for the given node and for each visible node after it,
        /// shows the given node's provider and then records that node as the hovered one. A null
        /// node does nothing.
        /// </summary>
        private void ShowNodeTooltip(PRTreenode PRNode)
        {
            if (PRNode == null) return;

            PRTreenode tmpPRNode = PRNode;
            // Walks NextVisibleNode from the hovered node downward; the walk ends after the last
            // visible node, or at a visible node that is not a PRTreenode, because the as cast
            // then yields null.
            while (tmpPRNode != null)
            {
                if (tmpPRNode.NodeType == PRNodeType.Item)
                {
                    ItemDataInfo tmp_des = tmpPRNode.Tag as ItemDataInfo;
                    // Each item gets a fresh provider stored in OSummary, replacing any provider
                    // from an earlier call, so the lookup after the loop finds the one made here.
                    NodeSuperTooltipProvider dir = new NodeSuperTooltipProvider(tmpPRNode);
                    tmpPRNode.OSummary = dir;

					string tmpsummary = tmp_des.Summary;
                    // Summaries longer than 100 characters are cut to the first 100 plus '...': a
                    // 150-character summary becomes 103 characters, while one of exactly 100 is
                    // kept whole.
                    if (tmpsummary != "" && tmpsummary.Length > 100)
                    {
                        tmpsummary = tmpsummary.Substring(0,100) + "...";
                    }

                    superTooltip1.SetSuperTooltip(dir, new SuperTooltipInfo(tmpPRNode.Text, "", tmpsummary, null, null, eTooltipColor.Azure));
                    tmpPRNode = tmpPRNode.NextVisibleNode as PRTreenode;
                }
                else if (tmpPRNode.NodeType == PRNodeType.Folder)
                {
                    // Folders get a tooltip with the node text as title and an empty body.
                    NodeSuperTooltipProvider dir = new NodeSuperTooltipProvider(PRNode);
                    tmpPRNode.OSummary = dir;

                    superTooltip1.SetSuperTooltip(dir, new SuperTooltipInfo(tmpPRNode.Text, "", "", null, null, eTooltipColor.Azure));
                    tmpPRNode = tmpPRNode.NextVisibleNode as PRTreenode;
                }
            }

            // Only the hovered node's provider is shown; the providers of the following nodes are
            // just registered with superTooltip1.
            NodeSuperTooltipProvider PR_SuperTooltip2 = PRNode.OSummary as NodeSuperTooltipProvider;
            if (PR_SuperTooltip2 != null)
            {
                PR_SuperTooltip2.Show();
            }

            // Recording the node lets timer1_Tick show it again later and lets HideNodeTooltip
            // find the provider to hide.
            m_LastMouseOverNode = PRNode;
        }

        /// <summary>
        /// Does nothing when no node is hovered. Otherwise it rebuilds providers starting from the
        /// selected node, hides the provider that was shown on the last hovered node, and clears
        /// the hover record.
        /// </summary>
        private void HideNodeTooltip()
        {
            if (m_LastMouseOverNode != null)
            {
                // Read before the rebuild below replaces the hovered node's provider.
                NodeSuperTooltipProvider PR_SuperTooltip2 = m_LastMouseOverNode.OSummary as NodeSuperTooltipProvider;
                // The rebuild starts at the selected node, not at the hovered one; with no
                // selection, or a selection that is not a PRTreenode, the loop is skipped and only
                // the old provider is hidden.
                TreeNode Node = this.LibrarytreeView.SelectedNode;
                PRTreenode tmpPRNode = Node as PRTreenode;
                while (tmpPRNode != null)
                {
                    if (tmpPRNode.NodeType == PRNodeType.Item)
                    {
                        ItemDataInfo tmp_des = tmpPRNode.Tag as ItemDataInfo;
                        NodeSuperTooltipProvider dir = new NodeSuperTooltipProvider(Node);
                        tmpPRNode.OSummary = dir;

                        string tmpsummary = tmp_des.Summary;
                        // Same cut as in ShowNodeTooltip: a summary over 100 characters becomes
                        // its first 100 characters plus '...'.
                        if (tmpsummary != "" && tmpsummary.Length > 100)
                        {
                            tmpsummary = tmpsummary.Substring(0, 100) + "...";
                        }

                        superTooltip1.SetSuperTooltip(dir, new SuperTooltipInfo(tmpPRNode.Text, "", tmpsummary, null, null, eTooltipColor.Azure));
                        tmpPRNode = tmpPRNode.NextVisibleNode as PRTreenode;
                    }
                    else if (tmpPRNode.NodeType == PRNodeType.Folder)
                    {
                        NodeSuperTooltipProvider dir = new NodeSuperTooltipProvider(Node);
                        tmpPRNode.OSummary = dir;

                        superTooltip1.SetSuperTooltip(dir, new SuperTooltipInfo(tmpPRNode.Text, "", "", null, null, eTooltipColor.Azure));
                        tmpPRNode = tmpPRNode.NextVisibleNode as PRTreenode;
                    }
                }
                // Hides the provider captured before the loop; the providers just built are
                // registered but not shown.
                if (PR_SuperTooltip2 != null)
                {
                    PR_SuperTooltip2.Hide();
                }

                // With the record cleared, later calls return at once, and a timer tick on the
                // Library tab shows nothing until ShowNodeTooltip records a node again.
                m_LastMouseOverNode = null;
            }
        }

        private void LibrarytreeView_MouseLeave(object sender, EventArgs e)
        {
            HideNodeTooltip();
            // Stopped after hiding so that a tick already scheduled cannot fire once the pointer
            // has left the tree.
            timer1.Stop();
        }

        /// <summary>
        /// Adds to contextMenuBar1 the menu that fits the node: a data menu for top-level nodes, a
        /// category menu for deeper folders and an item menu for items. Each menu is looked up by
        /// name, and once it exists a later call returns without changes, so its handlers are wired
        /// once. The node must be a PRTreenode because the cast throws otherwise.
        /// </summary>
        private void CreateContextMenu(TreeNode MenuNode) 
        {
            PRTreenode PR_Node = (PRTreenode)MenuNode;
            if (MenuNode.Level == 0)
            {
                // This return leaves the whole method, so a top-level node whose data menu already
                // exists never reaches the switch below.
                if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnTreeViewDataName)) return;
                ButtonItem RootSubItem = new ButtonItem(Strings.UIStr.BtnTreeViewDataName, Strings.UIStr.BtnTreeViewDataText);
                this.contextMenuBar1.Items.Add(RootSubItem);
                this.contextMenuBar1.Style = VersionControl.FormStyle;

                //asign event and image
                ButtonItem ChildSubItem = Strings.PRMenuItems.Open;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.OpenFile;
                // The top-level menu hides and disables Open, Rename, Delete, Cut and Copy,
                // leaving New Folder, New Item and Paste visible.
                ChildSubItem.Visible = false;
                ChildSubItem.Enabled = false;
                ChildSubItem.Click += new EventHandler(this.PR_OpenItem_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.New_Folder;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Folder;
                ChildSubItem.Click += new EventHandler(this.btnItmNewFolder_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.New_Item;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Item;
                ChildSubItem.Click += new EventHandler(this.btnItmNewItem_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.Rename;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.RenameItem;
                ChildSubItem.Visible = false;
                ChildSubItem.Enabled = false;
                ChildSubItem.Click += new EventHandler(this.PR_LibRename_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.Delete;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.DeleteItem;
                ChildSubItem.Visible = false;
                ChildSubItem.Enabled = false;
                ChildSubItem.Click += new EventHandler(this.PR_LibDelete_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.Cut;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Cut;
                ChildSubItem.Visible = false;
                ChildSubItem.Enabled = false;
                ChildSubItem.Click += new System.EventHandler(this.PR_Cut_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.Copy;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Copy;
                ChildSubItem.Visible = false;
                ChildSubItem.Enabled = false;
                ChildSubItem.Click += new System.EventHandler(this.PR_Copy_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.Paste;
                ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Paste;
                // Paste starts a separator group; Paste Shortcut stays hidden until TreeMenu_Popup
                // shows it during a copy.
                ChildSubItem.BeginGroup = true;
                ChildSubItem.Click += new System.EventHandler(this.PR_Paste_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                ChildSubItem = Strings.PRMenuItems.Paste_Shortcut;
                ChildSubItem.Visible = false;
                ChildSubItem.Click += new System.EventHandler(this.PR_PasteShortcut_Click);
                RootSubItem.SubItems.Add(ChildSubItem);

                // Paste depends on the current copy or cut operation, so its state is set each
                // time the menu opens rather than here.
                RootSubItem.PopupOpen += TreeMenu_Popup;

            }
            // Top-level nodes also reach this switch: a top-level folder adds nothing more because
            // of the Level check, while a top-level item also gets the item menu.
            switch (PR_Node.NodeType)
            {
                case PRNodeType.Folder:
                    if (MenuNode.Level > 0)
                    {
                        if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnTreeViewCatName)) return;
                        ButtonItem RootSubItem = new ButtonItem(Strings.UIStr.BtnTreeViewCatName, Strings.UIStr.BtnTreeViewCatText);
                        this.contextMenuBar1.Items.Add(RootSubItem);
                        this.contextMenuBar1.Style = VersionControl.FormStyle;

                        ButtonItem ChildSubItem = Strings.PRMenuItems.Open;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.OpenFile;
                        // The category menu hides only Open and Paste Shortcut; Rename and Cut
                        // each begin a separator group.
                        ChildSubItem.Visible = false;
                        ChildSubItem.Enabled = false;
                        ChildSubItem.Click += new EventHandler(this.PR_OpenItem_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.New_Folder;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Folder;
                        ChildSubItem.Click += new EventHandler(this.btnItmNewFolder_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.New_Item;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Item;
                        ChildSubItem.Click += new EventHandler(this.btnItmNewItem_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.Rename;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.RenameItem;
                        ChildSubItem.BeginGroup = true;
                        ChildSubItem.Click += new EventHandler(this.PR_LibRename_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.Delete;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.DeleteItem;
                        ChildSubItem.Click += new EventHandler(this.PR_LibDelete_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.Cut;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Cut;
                        ChildSubItem.BeginGroup = true;
                        ChildSubItem.Click += new System.EventHandler(this.PR_Cut_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.Copy;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Copy;
                        ChildSubItem.Click += new System.EventHandler(this.PR_Copy_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.Paste;
                        ChildSubItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Paste;
                        ChildSubItem.Click += new System.EventHandler(this.PR_Paste_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);

                        ChildSubItem = Strings.PRMenuItems.Paste_Shortcut;
                        ChildSubItem.Visible = false;
                        ChildSubItem.Click += new System.EventHandler(this.PR_PasteShortcut_Click);
                        RootSubItem.SubItems.Add(ChildSubItem);
                        
                        RootSubItem.PopupOpen += TreeMenu_Popup;
                    }
                    break;
                case PRNodeType.Item:
                    // In the item menu Open, Rename, Delete, Cut, Copy and Insert to Document
                    // show, while New Folder, New Item and Paste are hidden and disabled.
                    if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnTreeViewItemName)) return;
                    ButtonItem btnItem = new ButtonItem(Strings.UIStr.BtnTreeViewItemName, Strings.UIStr.BtnTreeViewItemText);
                    this.contextMenuBar1.Items.Add(btnItem);
                    this.contextMenuBar1.Style = VersionControl.FormStyle;

                    ButtonItem Mitem = Strings.PRMenuItems.Open;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.OpenFile;
                    Mitem.Click += new EventHandler(this.PR_OpenItem_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.New_Folder;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.Folder;
                    Mitem.Visible = false;
                    Mitem.Enabled = false;
                    Mitem.Click += new EventHandler(this.btnItmNewFolder_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.New_Item;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.Item;
                    Mitem.Visible = false;
                    Mitem.Enabled = false;
                    Mitem.Click += new EventHandler(this.btnItmNewItem_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.Rename;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.RenameItem;
                    Mitem.BeginGroup = true;
                    Mitem.Click += new EventHandler(this.PR_LibRename_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.Delete;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.DeleteItem;
                    Mitem.Click += new EventHandler(this.PR_LibDelete_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.Cut;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.Cut;
                    Mitem.BeginGroup = true;
                    Mitem.Click += new System.EventHandler(this.PR_Cut_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.Copy;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.Copy;
                    Mitem.Click += new System.EventHandler(this.PR_Copy_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.Paste;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.Paste;
                    Mitem.Visible = false;
                    Mitem.Enabled = false;
                    Mitem.Click += new System.EventHandler(this.PR_Paste_Click);
                    btnItem.SubItems.Add(Mitem);

                    Mitem = Strings.PRMenuItems.Paste_Shortcut;
                    Mitem.Visible = false;
                    Mitem.Click += new System.EventHandler(this.PR_PasteShortcut_Click);
                    btnItem.SubItems.Add(Mitem);

                    // Insert to Document exists only in this menu, and TreeMenu_Popup copies
                    // PR_InsetToDoc.Enabled onto it.
                    Mitem = Strings.PRMenuItems.InsertToDocument;
                    Mitem.Image = global::PowerReuseForOffice2007.Properties.Resources.Insert2Doc;
                    Mitem.BeginGroup = true;
                    Mitem.Click += new System.EventHandler(this.PR_InsetToDoc_Click);
                    btnItem.SubItems.Add(Mitem);

                    btnItem.PopupOpen += TreeMenu_Popup;
                    break;
            }

        }

        /// <summary>
        /// Runs whenever one of the tree menus opens and copies the state of the paste and insert
        /// toolbar items onto the menu entries, depending on NodeOperate. Visibility set at build
        /// time is kept, so the hidden Paste of the item menu stays hidden.
        /// </summary>
        private void TreeMenu_Popup(object sender, EventArgs e)
        {
            // The sender must be a PopupItem; the Paste_Shortcut lookups rely on every menu from
            // CreateContextMenu adding that entry next to Paste.
            PopupItem Item = sender as PopupItem;
            if (Item.SubItems.Count > 0)
            {
                if (Item.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                {
                    switch (this.NodeOperate)
                    {
                        case TreeNodeOperate.Copy:
                            Item.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = this.PR_TPaste.Enabled;
                            // The menu entry follows the visibility of the PR_PasteShortcut
                            // toolbar item.
                            Item.SubItems[Strings.PRMenuItems.Paste_Shortcut.Name].Visible = this.PR_PasteShortcut.Visible;
                            break;
                        case TreeNodeOperate.Cut:
                            // After a cut only plain Paste is offered, and the shortcut entry is
                            // hidden.
                            Item.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = this.PR_TPaste.Enabled;
                            Item.SubItems[Strings.PRMenuItems.Paste_Shortcut.Name].Visible = false;
                            break;
                        // With no pending operation, or any other value, Paste is disabled and the
                        // shortcut entry hidden.
                        case TreeNodeOperate.None:
                            Item.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                            Item.SubItems[Strings.PRMenuItems.Paste_Shortcut.Name].Visible = false;
                            break;
                        default:
                            Item.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                            Item.SubItems[Strings.PRMenuItems.Paste_Shortcut.Name].Visible = false;
                            break;
                    }
                }
                if (Item.SubItems.Contains(Strings.PRMenuItems.InsertToDocument.Name))
                {
                    Item.SubItems[Strings.PRMenuItems.InsertToDocument.Name].Enabled = this.PR_InsetToDoc.Enabled;
                }
            }
        }

        /// <summary>
        /// Opens the selected library item in ItemEditor for an update. It acts only on the Library
        /// tab, needs a selected node with a Tag and does nothing for folders.
        /// </summary>
        private void PR_OpenItem_Click(object sender, EventArgs e)
        {
            if (PRTab.SelectedTab == LibraryTab)
            {
                TreeNode Node = this.LibrarytreeView.SelectedNode;
                // Direct cast: a null selection stays null, but a selected node of another type
                // throws.
                PRTreenode PR_Node = (PRTreenode)Node;
                if (PR_Node != null && PR_Node.Tag != null)
                {
                    // PR_Des is null when the Tag is not an ItemDataInfo, and it is passed to the
                    // editor as it is.
                    ItemDataInfo PR_Des = PR_Node.Tag as ItemDataInfo;
                    if (PR_Node != null)
                    {
                        switch (PR_Node.NodeType)
                        {
                            case PRNodeType.Folder:
                                break;
                            case PRNodeType.Item:
                                // The editor is set up to update an existing node: it receives the
                                // old name, the node, its parent, its data and the first root node
                                // of the tree before ShowDialogWith is called.
                                ItemEditor pre = new ItemEditor();
                                pre.Owner = this;
                                pre.ActID = ActionID.UpdateDataNode;
                                pre.IsNewItem = false;
                                pre.OldDataName = PR_Node.Text;
                                pre.CL_EditingNode = PR_Node;
                                pre.ParentNode = Node.Parent;
                                pre.InItemData = PR_Des;
                                pre.RootNode = this.LibrarytreeView.Nodes[0];
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                pre.ShowDialogWith(Username, Organization, ProductID);
                                // Once ShowDialogWith returns, the editor's ResultNode replaces
                                // the local node, and a null result leaves the tree unchanged.
                                PR_Node = pre.ResultNode;
                                if (PR_Node != null)
                                {
                                    ItemDataInfo tmp = PR_Node.Tag as ItemDataInfo;
                                    if (tmp != null)
                                    {
                                        this.LibrarytreeView.Refresh();
                                        // Clearing the selection first makes the next assignment a
                                        // real change, so the tree selects the result node again
                                        // even when it was already the selected node.
                                        this.LibrarytreeView.SelectedNode = null;
                                        this.LibrarytreeView.SelectedNode = PR_Node;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
