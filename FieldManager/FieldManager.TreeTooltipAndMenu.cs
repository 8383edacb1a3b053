/*
 * Handles the Field Manager form's toolbar commands (Properties, help, about, exit), the hover
 * tooltips on tree nodes and the right-click context menus built for each tree level. Hovering
 * over a node starts timer1, and its tick walks the visible nodes from the hovered one, attaching
 * a NodeSuperTooltipProvider to each Databases or First_Level node through superTooltip1 before
 * showing the hovered node's provider. Moving to another node, leaving the tree or pressing a
 * button hides that tooltip, and m_LastMouseOverNode holds the tracked node between these
 * handlers. A press records the node under the pointer in GblMouseDownNode, and a right-button
 * release then selects that node, rebuilds contextMenuBar1 and pops the menu that matches the
 * node's depth. Menu commands act on whichever of the tree or list view has focus, so the focus
 * set on press decides which branch btItemPro_Click takes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using PRApplicationlib;
using System.Security.Cryptography;
using DataControlUtility;
using DevComponents.DotNetBar;
using DevComponents.Tree;
using DataControlUtility.Controls;
using System.Resources;
using OfficeContainer;
using System.Xml.XPath;


namespace FieldManager
{
    public partial class FieldManager : Form
    {
        #region Events
        /// <summary>
        /// Opens PropertiesForm for a Databases node. The node comes from the tree's selection when
        /// the tree has focus, or from the list view's focused item when the list has focus. Folder
        /// nodes do nothing, and so does the handler when neither control has focus. On OK the
        /// edited summary is copied back and the views are refreshed.
        /// </summary>
        private void btItemPro_Click(object sender, EventArgs e)
        {

            if (FieldTreeView.Focused)
            {
                TreeNode SelectNode = FieldTreeView.SelectedNode;
                // Direct cast: a null selection stays null and is caught by the check below, but a
                // selected node that is not a PRTreenode throws here.
                PRTreenode PRNode = (PRTreenode)SelectNode;
                // The item data is read from the selected node's Tag; it is null when nothing is
                // selected or the Tag holds another type.
                ItemDataInfo itemDIn = SelectNode != null ? SelectNode.Tag as ItemDataInfo : null;
                if (PRNode != null)
                {
                    switch (PRNode.NodeType)
                    {
                        case PRNodeType.Folder: { }
                            break;
                        case PRNodeType.Databases:
                            {
                                PropertiesForm DBPropertiesForm = new PropertiesForm();

                                // The dialog receives the node's tree path, its item data, its
                                // current summary and the node itself; only ResultNode is read
                                // back.
                                DBPropertiesForm.DataLocation = SelectNode.FullPath;
                                DBPropertiesForm.ItemDataIn = itemDIn;
                                DBPropertiesForm.Summary = PRNode.Summary;
                                DBPropertiesForm.CurrentNode = PRNode;
                                // Makes this form the foreground window before the modal dialog
                                // opens.
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                DBPropertiesForm.ShowDialog();
                                if (DBPropertiesForm.DialogResult == DialogResult.OK)
                                {
                                    // ResultNode replaces the local reference, and its summary is
                                    // copied onto the node that is still selected.
                                    PRNode = DBPropertiesForm.ResultNode;
                                    (FieldTreeView.SelectedNode as PRTreenode).Summary = PRNode.Summary;
                                    // Clearing the selection and then setting it makes the tree
                                    // see a real selection change even when ResultNode is the node
                                    // already selected, so the tree raises its selection events
                                    // again with the new summary.
                                    FieldTreeView.SelectedNode = null;
                                    FieldTreeView.SelectedNode = PRNode;
                                    FieldTreeView.Refresh();
                                }
                            }
                            break;
                    }
                }
            }
            else
            {

                // List view branch: the focused item's Tag holds the PRTreenode, and that node's
                // Tag holds its ItemDataInfo; the dialog opens only when both are present.
                if (FM_ListView.Focused)
                {
                    ListViewItem LvSelectedNode = FM_ListView.FocusedItem;

                    if (LvSelectedNode != null)
                    {
                        PRTreenode PRNode = LvSelectedNode.Tag as PRTreenode;

                        if (PRNode != null)
                        {
                            ItemDataInfo itemDIn = PRNode.Tag as ItemDataInfo;

                            if (itemDIn != null)
                            {
                                switch (PRNode.NodeType)
                                {
                                    case PRNodeType.Folder:
                                        { }
                                        break;
                                    case PRNodeType.Databases:
                                        {

                                            PropertiesForm DBPropertiesForm = new PropertiesForm();

                                            DBPropertiesForm.DataLocation = PRNode.FullPath;
                                            DBPropertiesForm.ItemDataIn = itemDIn;
                                            DBPropertiesForm.Summary = PRNode.Summary;
                                            DBPropertiesForm.CurrentNode = PRNode;
                                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                            DBPropertiesForm.ShowDialog();
                                            if (DBPropertiesForm.DialogResult == DialogResult.OK)
                                            {
                                                // Only the summary is copied from ResultNode; the
                                                // list item keeps pointing at the same PRNode.
                                                PRNode.Summary = DBPropertiesForm.ResultNode.Summary;

                                                FieldTreeView.Refresh();

                                                // Reselects the tree's current node (null, then the
                                                // same node) so the tree raises its selection events
                                                // again and views built from it pick up the new
                                                // summary.
                                                TreeNode SelectNode = FieldTreeView.SelectedNode;
                                                FieldTreeView.SelectedNode = null;
                                                FieldTreeView.SelectedNode = SelectNode;

                                                // Focus and selection go back to the list item that
                                                // was focused, so a repeated Properties command
                                                // takes the list branch again.
                                                if (FM_ListView.FocusedItem != null)
                                                {
                                                    FM_ListView.Focus();
                                                    FM_ListView.FocusedItem.Selected = true;
                                                }
                                            }

                                        }
                                        break;
                                    default: break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void btItembackup_Click(object sender, EventArgs e)
        {
        }

        private void btItemRestore_Click(object sender, EventArgs e)
        {
        }

        private void btItemPR_Click(object sender, EventArgs e)
        {
        }

        private void btItmHelp_Click(object sender, EventArgs e)
        {
            // Opens the PowerReuse.chm help file from the application's startup folder at the
            // Field Manager topic, with the desktop window as owner.
            WinAPI.HtmlHelp(WinAPI.GetDesktopWindow(), System.Windows.Forms.Application.StartupPath + "\\PowerReuse.chm", WinAPI.HH_DISPLAY_TOPIC, "Field_Manager.htm");
        }

        private void btItemAbout_Click(object sender,EventArgs e)
        {
            GenericAbout frmAbout=new GenericAbout();
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // Shows the About dialog with the product name, the about text and this form's
            // Username, Organization and ProductID values.
            frmAbout.ShowDialogWith(ConstVariablesStr.ProductName,MsgBoxStr._FM_AboutFMTxt,Username,Organization,ProductID,false);
        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // timer1 serves as a one-shot hover delay: it stops on its first tick and shows a
            // tooltip only if a node is still tracked. Leaving the tree or moving onto empty space
            // clears m_LastMouseOverNode before the tick.
            timer1.Stop();
            if (m_LastMouseOverNode != null)
                ShowNodeTooltip(m_LastMouseOverNode);
        }

        private void FieldTreeView_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode CurrentNode = FieldTreeView.GetNodeAt(e.X, e.Y);
            // Moves within the same node change nothing, so the hover delay is not restarted on
            // every mouse move.
            if (CurrentNode == m_LastMouseOverNode) return;

            // Hides the previous node's tooltip and clears m_LastMouseOverNode before tracking the
            // new node. Over empty space nothing new is tracked and the timer is not started.
            this.HideNodeTooltip();

            if (CurrentNode != null)
            {
                // A node that is not a PRTreenode becomes null here, so the timer still starts but
                // its tick shows nothing.
                m_LastMouseOverNode = CurrentNode as PRTreenode;
                timer1.Start();
            }
        }
        /// <summary>
        /// Walks forward from the hovered node through NextVisibleNode and replaces the tooltip
        /// provider of every Databases and First_Level node it meets, then shows the hovered node's
        /// provider and keeps that node tracked. The walk stops at the last visible node or at the
        /// first one that is not a PRTreenode, and nodes above the hovered one are not touched.
        /// Null input returns at once.
        /// </summary>
        private void ShowNodeTooltip(PRTreenode PRNode)
        {
            if (PRNode == null) return;
            TreeNode OPRNode = PRNode;
            PRTreenode _PRNode = PRNode;
            while (_PRNode != null)
            {
                // A Databases node gets a provider bound to itself and a yellow tooltip titled
                // with the node text, with the item's summary as its body.
                if (_PRNode.NodeType == PRNodeType.Databases)
                {
                    ItemDataInfo item = _PRNode.Tag as ItemDataInfo;
                    NodeSuperTooltipProvider nOTSp = new NodeSuperTooltipProvider(_PRNode);
                    _PRNode.OSummary = nOTSp;
                    string DispString = item.Summary;
                    // Summaries over 100 characters are cut to their first 100 characters plus an
                    // ellipsis, so a 250-character summary shows as 103 characters.
                    if (DispString != "" && DispString.Length > 100)
                    {
                        DispString = DispString.Substring(0, 100) + "...";
                    }
                    this.superTooltip1.SetSuperTooltip(nOTSp,
                        new DevComponents.DotNetBar.SuperTooltipInfo(
                        _PRNode.Text,
                        "",
                        DispString,
                        null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                    _PRNode = _PRNode.NextVisibleNode as PRTreenode;
                }
                else if (_PRNode.NodeType == PRNodeType.First_Level)
                {
                    // A First_Level node gets a title-only tooltip, and its provider is built on
                    // the hovered node OPRNode rather than on the node being visited.
                    NodeSuperTooltipProvider nOTSp = new NodeSuperTooltipProvider(OPRNode);
                    _PRNode.OSummary = nOTSp;
                    this.superTooltip1.SetSuperTooltip(nOTSp,
                        new DevComponents.DotNetBar.SuperTooltipInfo(
                        _PRNode.Text,
                        "",
                        "",
                        null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                    _PRNode = _PRNode.NextVisibleNode as PRTreenode;
                }
                else
                {
                    // Other node types keep whatever provider they already had, and the walk just
                    // moves on.
                    _PRNode = _PRNode.NextVisibleNode as PRTreenode;
                }
            }
            // The hovered node's provider is read after the walk. For a Databases or First_Level
            // node it is the provider just set; for other types it is any provider left from an
            // earlier walk, or none.
            NodeSuperTooltipProvider OnotSuToldip = PRNode.OSummary as NodeSuperTooltipProvider;
            if (OnotSuToldip != null)
            {
                OnotSuToldip.Show();
            }
            // Keeps the shown node tracked so HideNodeTooltip can find the provider to hide.
            m_LastMouseOverNode = PRNode;
        }
        /// <summary>
        /// Rebuilds providers starting from the selected node, not the hovered one. It then hides
        /// the provider shown on the last hovered node and clears it. If nothing is tracked, it does
        /// nothing.
        /// </summary>
        private void HideNodeTooltip()
        {
            if (m_LastMouseOverNode != null)
            {
                // Read before the walk below replaces the hovered node's provider.
                NodeSuperTooltipProvider OnotSuToldip = m_LastMouseOverNode.OSummary as NodeSuperTooltipProvider;
                // The walk starts at the tree's selected node. With no selection it is skipped,
                // and only the hide and reset below happen.
                TreeNode OPRNode = FieldTreeView.SelectedNode;
                PRTreenode _PRNode = OPRNode as PRTreenode;
                while (_PRNode != null)
                {
                    if (_PRNode.NodeType == PRNodeType.Databases)
                    {
                        ItemDataInfo item = _PRNode.Tag as ItemDataInfo;
                        // Here both Databases and First_Level providers are built on the selected
                        // node OPRNode, unlike in ShowNodeTooltip.
                        NodeSuperTooltipProvider nOTSp = new NodeSuperTooltipProvider(OPRNode);
                        _PRNode.OSummary = nOTSp;
                        string DispString = item.Summary;
                        if (DispString != "" && DispString.Length > 100)
                        {
                            DispString = DispString.Substring(0, 100) + "...";
                        }
                        this.superTooltip1.SetSuperTooltip(nOTSp,
                            new DevComponents.DotNetBar.SuperTooltipInfo(
                            _PRNode.Text,
                            "",
                            DispString,
                            null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                        _PRNode = _PRNode.NextVisibleNode as PRTreenode;
                    }
                    else if (_PRNode.NodeType == PRNodeType.First_Level)
                    {
                        NodeSuperTooltipProvider nOTSp = new NodeSuperTooltipProvider(OPRNode);
                        _PRNode.OSummary = nOTSp;
                        this.superTooltip1.SetSuperTooltip(nOTSp,
                            new DevComponents.DotNetBar.SuperTooltipInfo(
                            _PRNode.Text,
                            "",
                            "",
                            null, null, DevComponents.DotNetBar.eTooltipColor.Yellow));
                        _PRNode = _PRNode.NextVisibleNode as PRTreenode;
                    }
                    else
                    {
                        _PRNode = _PRNode.NextVisibleNode as PRTreenode;
                    }

                }
                if (OnotSuToldip != null)
                {
                    OnotSuToldip.Hide();
                }
                // Clearing the tracked node lets the next MouseMove over the same node start the
                // hover delay again, and makes a pending tick do nothing.
                m_LastMouseOverNode = null;
            }
        }
        private void FieldTreeView_MouseLeave(object sender, EventArgs e)
        {
            this.HideNodeTooltip();
            // Stops any pending hover delay; after the hide above, the tick would already find no
            // tracked node.
            timer1.Stop();
        }

        private void FieldTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // A press gives the tree the focus, as on Windows (Mono gives none once a dialog has closed): Open,
            // Rename, Delete, Cut, Copy and Paste act on the control that has it.
            FieldTreeView.Focus();
            // Any press hides the hover tooltip and clears the tracked node.
            this.HideNodeTooltip();
            // SelectTypeAndMenu receives the node that is selected when the press arrives.
            TreeNode MenuNode = FieldTreeView.SelectedNode;
            if (MenuNode != null)
            {
                PRTreenode PrNode = MenuNode as PRTreenode;
                SelectTypeAndMenu(PrNode);
                // The node under the pointer is recorded only when a node is already selected, and
                // MouseUp opens a menu only if it was recorded.
                if (FieldTreeView.GetNodeAt(e.X, e.Y) != null)
                    GblMouseDownNode = FieldTreeView.GetNodeAt(e.X, e.Y);
            }
            else
            {
                // With no selection the call receives null.
                SelectTypeAndMenu((PRTreenode)FieldTreeView.SelectedNode);
            }
        }
        /// <summary>
        /// On a right-button release after a recorded press, selects the node under the pointer and
        /// pops the context menu for its level at the pointer's screen position. A left release, or
        /// a release with no recorded press, does nothing.
        /// </summary>
        private void FieldTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (GblMouseDownNode != null && e.Button == MouseButtons.Right)
            {
                TreeNode MenuNode = FieldTreeView.GetNodeAt(e.X, e.Y);
                // Releasing over empty space returns without a menu and leaves GblMouseDownNode
                // set.
                if (MenuNode == null) return;
                System.Drawing.Point clickPoint = new Point(e.X, e.Y);
                // Popup takes screen coordinates, so the client point of the release is converted
                // first.
                System.Drawing.Point screenPoint = FieldTreeView.PointToScreen(clickPoint);
                // Selecting the clicked node first makes the menu commands, which read the tree's
                // selection, act on the node that was right-clicked.
                if (FieldTreeView.SelectedNode != MenuNode) FieldTreeView.SelectedNode = MenuNode;
                
                if (contextMenuBar1.Items != null && contextMenuBar1.Items.Count > 0)
                {
                    // Because the bar is emptied, the Contains guards in CreateContextMenu never
                    // return early here, and each popup gets freshly built items.
                    contextMenuBar1.Items.Clear();
                }
                CreateContextMenu(MenuNode);
                // The node's depth picks the menu: level 0 uses the Data button, level 1 the Cat
                // button and level 2 the Item button. Each is looked up by the UIStr name
                // CreateContextMenu gives it, and deeper nodes get no menu.
                if (MenuNode.Level == 0)
                {

                    ButtonItem btnData = contextMenuBar1.Items[UIStr.BtnTreeViewDataName] as ButtonItem;
                    btnData.Popup(screenPoint);
                }
                else if (MenuNode.Level == 1)
                {
                    ButtonItem btnCat = contextMenuBar1.Items[UIStr.BtnTreeViewCatName] as ButtonItem;
                    btnCat.Popup(screenPoint);
                }
                else if (MenuNode.Level == 2)
                {
                    ButtonItem btnItem = contextMenuBar1.Items[UIStr.BtnTreeViewItemName] as ButtonItem;
                    btnItem.Popup(screenPoint);
                }
                // Cleared after each right-button release over a node, so the next menu needs a
                // new press.
                GblMouseDownNode = null;
            }
        }
        /// <summary>
        /// Adds to contextMenuBar1 one top-level button for the node's level, named from UIStr,
        /// with sub-items taken from PRMenuItems and wired to this form's handlers; levels above 2
        /// add nothing. Each level's branch returns at once if its button is already on the bar.
        /// Items hidden and disabled here are the ones not offered at that level, and
        /// TreeMenu_Popup is hooked to each button's PopupOpen.
        /// </summary>
        private void CreateContextMenu(TreeNode MenuNode)
        {
            // Level 0: New Folder is the only command that is not hidden and disabled here.
            if (MenuNode.Level == 0)
            {
                if (contextMenuBar1.Items.Contains(UIStr.BtnTreeViewDataName)) return;
                ButtonItem btnData = new ButtonItem(UIStr.BtnTreeViewDataName, UIStr.BtnTreeViewDataText);
                contextMenuBar1.Items.Add(btnData);
                SetPopMenuStyle(contextMenuBar1);
                ButtonItem btnDataOpen = PRMenuItems.Open;
                btnDataOpen.Image = global::FieldManager.Properties.Resources.Open;
                btnDataOpen.Visible = false;
                btnDataOpen.Enabled = false;
                btnDataOpen.Click += new EventHandler(btnOpen_Click);
                btnData.SubItems.Add(btnDataOpen);
                ButtonItem btnDataNewFolder = PRMenuItems.New_Folder;
                btnDataNewFolder.Image = global::FieldManager.Properties.Resources.Folder;
                btnDataNewFolder.Click += new EventHandler(btnNewFolder_Click);
                btnData.SubItems.Add(btnDataNewFolder);
                ButtonItem btnDataNewItem = PRMenuItems.New_Field;
                btnDataNewItem.Visible = false;
                btnDataNewItem.Enabled = false;
                btnDataNewItem.Image = global::FieldManager.Properties.Resources.Field;
                btnDataNewItem.Click += new EventHandler(btnNewItem_Click);
                btnData.SubItems.Add(btnDataNewItem);
                ButtonItem btnDataRename = PRMenuItems.Rename;
                btnDataRename.Image = global::FieldManager.Properties.Resources.Rename;
                btnDataRename.Visible = false;
                btnDataRename.Enabled = false;
                btnDataRename.Click += new EventHandler(btnRename_Click);
                btnData.SubItems.Add(btnDataRename);
                ButtonItem btnDataDelete = PRMenuItems.Delete;
                btnDataDelete.Image = global::FieldManager.Properties.Resources.DeleteField;
                btnDataDelete.Visible = false;
                btnDataDelete.Enabled = false;
                btnDataDelete.Click += new EventHandler(btnDelete_Click);
                btnData.SubItems.Add(btnDataDelete);
                ButtonItem btnDataCut = PRMenuItems.Cut;
                btnDataCut.Image = global::FieldManager.Properties.Resources.Cut;
                btnDataCut.Visible = false;
                btnDataCut.Enabled = false;
                btnDataCut.Click += new EventHandler(btnCut_Click);
                btnData.SubItems.Add(btnDataCut);
                ButtonItem btnDataCopy = PRMenuItems.Copy;
                btnDataCopy.Image = global::FieldManager.Properties.Resources.Copy;
                btnDataCopy.Visible = false;
                btnDataCopy.Enabled = false;
                btnDataCopy.Click += new EventHandler(btnCopy_Click);
                btnData.SubItems.Add(btnDataCopy);
                ButtonItem btnDataPaste = PRMenuItems.Paste;
                // BeginGroup starts a new separator group at Paste.
                btnDataPaste.BeginGroup = true;
                btnDataPaste.Enabled = false;
                btnDataPaste.Image = global::FieldManager.Properties.Resources.Paste;
                btnDataPaste.Visible = false;
                btnDataPaste.Click += new EventHandler(btnPaste_Click);
                btnData.SubItems.Add(btnDataPaste);
                ButtonItem btnDataProperties = PRMenuItems.Properties;
                btnDataProperties.Image = global::FieldManager.Properties.Resources.Properties;
                btnDataProperties.Visible = false;
                btnDataProperties.Enabled = false;
                // Properties routes to btItemPro_Click, which acts on whichever of the tree or
                // list view has focus.
                btnDataProperties.Click += new EventHandler(btItemPro_Click);
                btnData.SubItems.Add(btnDataProperties);
                // TreeMenu_Popup runs each time this submenu opens.
                btnData.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(TreeMenu_Popup);
            }
            else if (MenuNode.Level == 1)
            {
                // Level 1: New Field, Rename, Delete and Paste keep the state PRMenuItems gives
                // them; Open, New Folder, Cut, Copy and Properties are hidden and disabled.
                if (contextMenuBar1.Items.Contains(UIStr.BtnTreeViewCatName)) return;
                ButtonItem btnCat = new ButtonItem(UIStr.BtnTreeViewCatName, UIStr.BtnTreeViewCatText);
                contextMenuBar1.Items.Add(btnCat);
                SetPopMenuStyle(contextMenuBar1);
                ButtonItem btnCatOpen = PRMenuItems.Open;
                btnCatOpen.Image = global::FieldManager.Properties.Resources.Open;
                btnCatOpen.Visible = false;
                btnCatOpen.Enabled = false;
                btnCatOpen.Click += new EventHandler(btnOpen_Click);
                btnCat.SubItems.Add(btnCatOpen);
                ButtonItem btnCatNewFolder = PRMenuItems.New_Folder;
                btnCatNewFolder.Image = global::FieldManager.Properties.Resources.Folder;
                btnCatNewFolder.Visible = false;
                btnCatNewFolder.Enabled = false;
                btnCatNewFolder.Click += new EventHandler(btnNewFolder_Click);
                btnCat.SubItems.Add(btnCatNewFolder);
                ButtonItem btnCatNewItem = PRMenuItems.New_Field;
                btnCatNewItem.Image = global::FieldManager.Properties.Resources.Field;
                btnCatNewItem.Click += new EventHandler(btnNewItem_Click);
                btnCat.SubItems.Add(btnCatNewItem);
                ButtonItem btnCatRename = PRMenuItems.Rename;
                btnCatRename.Image = global::FieldManager.Properties.Resources.Rename;
                // Rename and Paste each start a separator group.
                btnCatRename.BeginGroup = true;
                btnCatRename.Click += new EventHandler(btnRename_Click);
                btnCat.SubItems.Add(btnCatRename);
                ButtonItem btnCatDelete = PRMenuItems.Delete;
                btnCatDelete.Image = global::FieldManager.Properties.Resources.DeleteField;
                btnCatDelete.Click += new EventHandler(btnDelete_Click);
                btnCat.SubItems.Add(btnCatDelete);
                ButtonItem btnCatCut = PRMenuItems.Cut;
                btnCatCut.Visible = false;
                btnCatCut.Enabled = false;
                btnCatCut.Image = global::FieldManager.Properties.Resources.Cut;
                btnCatCut.Click += new EventHandler(btnCut_Click);
                btnCat.SubItems.Add(btnCatCut);
 
                ButtonItem btnCatCopy = PRMenuItems.Copy;
                btnCatCopy.Visible = false;
                btnCatCopy.Enabled = false;
                btnCatCopy.Image = global::FieldManager.Properties.Resources.Copy;
                btnCatCopy.Click += new EventHandler(btnCopy_Click);
                btnCat.SubItems.Add(btnCatCopy);
                ButtonItem btnCatPaste = PRMenuItems.Paste;
                btnCatPaste.Image = global::FieldManager.Properties.Resources.Paste;
                btnCatPaste.BeginGroup = true;
                btnCatPaste.Click += new EventHandler(btnPaste_Click);
                btnCat.SubItems.Add(btnCatPaste);
                ButtonItem btnCatProperties = PRMenuItems.Properties;
                btnCatProperties.Image = global::FieldManager.Properties.Resources.Properties;
                btnCatProperties.Visible = false;
                btnCatProperties.Enabled = false;
                btnCatProperties.Click += new EventHandler(btItemPro_Click);
                btnCat.SubItems.Add(btnCatProperties);
                btnCat.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(TreeMenu_Popup);
            }
            else if (MenuNode.Level == 2)
            {
                // Level 2: Open, Rename, Delete, Cut, Copy and Properties keep the state
                // PRMenuItems gives them, with separator groups at Rename, Cut and Properties; New
                // Folder, New Field and Paste are hidden and disabled.
                if (contextMenuBar1.Items.Contains(UIStr.BtnTreeViewItemName)) return;
                ButtonItem btnItem = new ButtonItem(UIStr.BtnTreeViewItemName, UIStr.BtnTreeViewItemText);
                contextMenuBar1.Items.Add(btnItem);
                SetPopMenuStyle(contextMenuBar1);
                ButtonItem btnItemOpen = PRMenuItems.Open;
                btnItemOpen.Image = global::FieldManager.Properties.Resources.Open;
                btnItemOpen.Click += new EventHandler(btnOpen_Click);
                
                btnItem.SubItems.Add(btnItemOpen);
                ButtonItem btnItemNewFolder = PRMenuItems.New_Folder;
                btnItemNewFolder.Image = global::FieldManager.Properties.Resources.Folder;
                btnItemNewFolder.Visible = false;
                btnItemNewFolder.Enabled = false;
                btnItemNewFolder.Click += new EventHandler(btnNewFolder_Click);
                btnItem.SubItems.Add(btnItemNewFolder);
                ButtonItem btnItemNewItem = PRMenuItems.New_Field;
                btnItemNewItem.Image = global::FieldManager.Properties.Resources.Field;
                btnItemNewItem.Visible = false;
                btnItemNewItem.Enabled = false;
                btnItemNewItem.Click += new EventHandler(btnNewItem_Click);
                btnItem.SubItems.Add(btnItemNewItem);



                ButtonItem btnItemRename = PRMenuItems.Rename;
                btnItemRename.Image = global::FieldManager.Properties.Resources.Rename;
                btnItemRename.BeginGroup = true;
                btnItemRename.Click += new EventHandler(btnRename_Click);
                btnItem.SubItems.Add(btnItemRename);
                ButtonItem btnItemDelete = PRMenuItems.Delete;
                btnItemDelete.Image = global::FieldManager.Properties.Resources.DeleteField;
                btnItemDelete.Click += new EventHandler(btnDelete_Click);
                btnItem.SubItems.Add(btnItemDelete);
                ButtonItem btnItemCut = PRMenuItems.Cut;
                btnItemCut.Image = global::FieldManager.Properties.Resources.Cut;
                btnItemCut.BeginGroup = true;
                btnItemCut.Click += new EventHandler(btnCut_Click);
                btnItem.SubItems.Add(btnItemCut);
                ButtonItem btnItemCopy = PRMenuItems.Copy;
                btnItemCopy.Image = global::FieldManager.Properties.Resources.Copy;
                btnItemCopy.Click += new EventHandler(btnCopy_Click);
                btnItem.SubItems.Add(btnItemCopy);
                ButtonItem btnItemPaste = PRMenuItems.Paste;
                btnItemPaste.Image = global::FieldManager.Properties.Resources.Paste;
                btnItemPaste.Visible = false;
                btnItemPaste.Enabled = false;
                btnItemPaste.Click += new EventHandler(btnPaste_Click);
                btnItem.SubItems.Add(btnItemPaste);
                ButtonItem btnItemProperties = PRMenuItems.Properties;
                btnItemProperties.Image = global::FieldManager.Properties.Resources.Properties;
                btnItemProperties.BeginGroup = true;
                // MouseDown has already focused the tree and MouseUp has selected the clicked
                // node, so this Properties command takes the tree branch of btItemPro_Click for
                // that node.
                btnItemProperties.Click += new EventHandler(btItemPro_Click);
                btnItem.SubItems.Add(btnItemProperties);
                btnItem.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(TreeMenu_Popup);
            }
        }
        #endregion

    }
}
