/*
 * Drives the library tree's hover tooltips and its right-click menus. For tooltips, a walk runs
 * from a start node down through the visible nodes below it. It attaches a fresh tooltip provider
 * to each item or category node it reaches, with item summaries cut to 100 characters. The
 * provider on the hovered node is then shown or hidden, and m_LastMouseOverNode links the show and
 * hide calls. For menus, MouseDown records the pressed node in GblMouseDownNode; MouseUp then
 * rebuilds the menu bar through CreateContextMenu and pops up the root button that matches the
 * node's level or tag. When that menu opens, TreeMenu_Popup syncs its paste entries with the
 * form's paste controls, according to NodeOperate.
 */
namespace ContentLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ContentLibrary.Properties;
    using DataControlUtility;
    using DataControlUtility.Controls;
    using DataStruct;
    using DataStruct.Strings;
    using DevComponents.DotNetBar;

    public partial class LibraryForm : Form
    {
        /// <summary>
        /// Node under the cursor at a mouse press. It is recorded only while some node is selected.
        /// MouseUp needs it non-null to open a menu and resets it after a popup. Being static, it
        /// is shared by every LibraryForm instance.
        /// </summary>
        private static TreeNode GblMouseDownNode;

        /// <summary>显示教材时，动态创建提示节点提示的方法</summary>
        /// <param name="PRNode">当前选中的节点</param>
        private void ShowNodeTooltip(PRTreenode PRNode)
        {
            // A null argument does nothing and leaves m_LastMouseOverNode unchanged.
            if (PRNode != null)
            {
                // Node keeps the start node while PRTemp walks. Category providers are built from
                // Node, while item providers are built from the item node itself.
                var Node = PRNode;
                var PRTemp = PRNode;

                // PRTemp advances through NextVisibleNode, so the walk covers the start node and
                // then the visible nodes below it in display order. It ends when NextVisibleNode
                // is null or is not a PRTreenode, because the as cast then yields null.
                while (PRTemp != null)
                {
                    //跳转到下一节点之前，进行当前节点的检测和生成
                    if (PRTemp.NodeType == PRNodeType.ItemNode)
                    {
                        // An item node's Tag is read as ItemDataInfo, and its Summary becomes the
                        // tooltip body.
                        ItemDataInfo ItemInfo = PRTemp.Tag as ItemDataInfo;
                        var ItemProvider = new NodeSuperTooltipProvider(PRTemp);
                        // The provider is stored in OSummary so that later code can find it on the
                        // node. Each walk replaces the provider the node held before.
                        PRTemp.OSummary = ItemProvider;
                        String text = ItemInfo.Summary;
                        // A 150-character summary becomes its first 100 characters plus "...",
                        // which is 103 characters. A summary of 100 characters or fewer is kept as
                        // is.
                        if (text != "" && text.Length > 100) text = text.Substring(0, 100) + "...";
                        superTooltip1.SetSuperTooltip(ItemProvider, new SuperTooltipInfo(PRTemp.Text, "", text,
                                                                                         null, null, eTooltipColor.Lemon));
                        PRTemp = PRTemp.NextVisibleNode as PRTreenode;
                    }
                    else if (PRTemp.NodeType == PRNodeType.CategoryNode)
                    {
                        //如果是分类节点，则也创建一个提示提供程序
                        var CategoryProvider = new NodeSuperTooltipProvider(Node);
                        // Category tooltips carry only the node text as the title, with an empty
                        // body.
                        PRTemp.OSummary = CategoryProvider;
                        superTooltip1.SetSuperTooltip(CategoryProvider, new SuperTooltipInfo(PRTemp.Text, "", "",
                                                                                             null, null, eTooltipColor.Lemon));
                        PRTemp = PRTemp.NextVisibleNode as PRTreenode;
                    }
                } //while中结束动态创建提示节点
                // The start node is visited first, so its OSummary now holds the provider that
                // this walk just made for it; that is the one shown.
                var LastProvider = PRNode.OSummary as NodeSuperTooltipProvider;
                if (LastProvider != null)
                {
                    LastProvider.Show(); //如果最后一次动态创建了提示，那么主动显示
                }
                // Remembered so HideNodeTooltip knows which provider to hide.
                m_LastMouseOverNode = PRNode;
            } //结束 if(PRNode != null)
        }

        /// <summary>隐藏当前节点的鼠标悬停提示</summary>
        private void HideNodeTooltip()
        {
            // When no tooltip was shown since the last hide, there is nothing to do.
            if (m_LastMouseOverNode != null)
            {
                //如果不为null，则隐藏所有已经存在的节点提示
                // The provider shown is read before the walk below replaces it.
                var LastProvider = m_LastMouseOverNode.OSummary as NodeSuperTooltipProvider;
                // This walk starts at the selected node, not at the hovered one, and every
                // provider it creates is built from SelNode. With no selection, PRTemp is null and
                // the walk is skipped, but the captured provider is still hidden.
                TreeNode SelNode = LibraryTreeView.SelectedNode;
                var PRTemp = SelNode as PRTreenode;

                while (PRTemp != null)
                {
                    if (PRTemp.NodeType == PRNodeType.ItemNode)
                    {
                        var TempItemNode = PRTemp.Tag as ItemDataInfo;
                        var ItemProvider = new NodeSuperTooltipProvider(SelNode);
                        PRTemp.OSummary = ItemProvider;
                        String text = TempItemNode.Summary;
                        // Same 100-character cut as in ShowNodeTooltip.
                        if (text != "" && text.Length > 100) text = text.Substring(0, 100) + "...";
                        superTooltip1.SetSuperTooltip(ItemProvider, new SuperTooltipInfo(PRTemp.Text, "", text,
                                                                                         null, null, eTooltipColor.Lemon));
                        PRTemp = PRTemp.NextVisibleNode as PRTreenode;
                    }
                    else if (PRTemp.NodeType == PRNodeType.CategoryNode)
                    {
                        var CategoryProvider = new NodeSuperTooltipProvider(SelNode);
                        PRTemp.OSummary = CategoryProvider;
                        superTooltip1.SetSuperTooltip(CategoryProvider, new SuperTooltipInfo(PRTemp.Text, "", "",
                                                                                             null, null, eTooltipColor.Lemon));
                        PRTemp = PRTemp.NextVisibleNode as PRTreenode;
                    }
                }
                // The hide goes to the provider captured before the walk. The providers the walk
                // just created are never shown here.
                if (LastProvider != null)
                {
                    LastProvider.Hide(); //如果最后一次动态创建了提示，那么主动隐藏
                }
                // Clearing the field makes a repeated call a no-op until ShowNodeTooltip runs
                // again.
                m_LastMouseOverNode = null; //销毁引用
            } //结束 if(m_LastMouseOverNode != null)
        }

        private void LibraryTreeView_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the tree hides any open tooltip and stops timer1, so no timer-driven work
            // keeps running after the pointer is gone.
            HideNodeTooltip();
            timer1.Stop();
        }

        private void LibraryTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // A press gives the tree the focus, as on Windows (Mono gives none once a dialog has closed): Open,
            // Rename, Delete, Cut, Copy and Paste act on the control that has it.
            LibraryTreeView.Focus();
            // Any tooltip is hidden before the press is handled.
            HideNodeTooltip();
            var SelNode = LibraryTreeView.SelectedNode;
            // SelectTypeAndMenu receives the node that is currently selected; the as cast hands it
            // null if that node is not a PRTreenode.
            if (SelNode != null)
            {
                var PRNode = SelNode as PRTreenode;
                SelectTypeAndMenu(PRNode);
                // GblMouseDownNode is set only when the press lands on a node. A press on empty
                // space keeps whatever value it held before.
                if (LibraryTreeView.GetNodeAt(e.X, e.Y) != null)
                {
                    GblMouseDownNode = LibraryTreeView.GetNodeAt(e.X, e.Y);
                }
            }
            else
            {
                // SelectedNode is null in this branch, so SelectTypeAndMenu receives null.
                SelectTypeAndMenu((PRTreenode)LibraryTreeView.SelectedNode);
            }
        }

        private void LibraryTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            // A menu opens only on a right-button release that follows a press recorded on a node.
            if (GblMouseDownNode == null || e.Button != MouseButtons.Right) return;
            var SelNode = LibraryTreeView.GetNodeAt(e.X, e.Y);
            // A release over empty space returns here without resetting GblMouseDownNode.
            if (SelNode == null) return;
            var ptOrigin = new Point(e.X, e.Y);
            // The popup is placed in screen coordinates, so the client point from the event is
            // converted.
            var ptTrans = LibraryTreeView.PointToScreen(ptOrigin);
            // The selection is moved to the node under the cursor, so that it matches the node the
            // menu is built for.
            if (LibraryTreeView.SelectedNode != SelNode) LibraryTreeView.SelectedNode = SelNode;
            if (contextMenuBar1.Items != null && contextMenuBar1.Items.Count > 0)
            {
                // The bar is emptied on every right-click. As a result, the Contains checks in
                // CreateContextMenu find nothing, and a fresh menu is built for this node.
                contextMenuBar1.Items.Clear();
            }

            // CreateContextMenu adds a root button with the data, category or item name, and the
            // branch below pops up the matching one. A deeper node whose Tag is neither
            // CategoryInfo nor ItemDataInfo gets no popup.
            CreateContextMenu(SelNode);

            //根据选择的节点类型弹出
            if (SelNode.Level == 0)
            {
                // A root-level node always gets the data menu, whatever its Tag is.
                var Tempbtn = contextMenuBar1.Items[UIStr.BtnTreeViewDataName] as ButtonItem;
                Tempbtn.Popup(ptTrans);
            }
            else if (SelNode.Tag is CategoryInfo)
            {
                var Tempbtn = contextMenuBar1.Items[UIStr.BtnTreeViewCatName] as ButtonItem;
                Tempbtn.Popup(ptTrans);
            }
            else if (SelNode.Tag is ItemDataInfo)
            {
                var Tempbtn = contextMenuBar1.Items[UIStr.BtnTreeViewItemName] as ButtonItem;
                Tempbtn.Popup(ptTrans);
            }
            // Reset so the next menu needs a fresh press on a node.
            GblMouseDownNode = null;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        ///<summary>根据当前选中的节点，自动 创建右键菜单</summary>
        ///<param name="MenuNode">当前要创建菜单的节点</param>
        private void CreateContextMenu(TreeNode MenuNode)
        {
            // This is a direct cast, so a node that is not a PRTreenode throws
            // InvalidCastException.
            var PRNode = (PRTreenode)MenuNode;

            // The root-level data menu shows only New Folder, New Item and Paste. Open, Rename,
            // Delete, Cut, Copy and Properties are hidden and disabled, and Paste Shortcut is
            // hidden.
            if (MenuNode.Level == 0)
            {
                // This return leaves the whole method, so the switch below is skipped as well when
                // the bar already has this button.
                if (contextMenuBar1.Items.Contains(UIStr.BtnTreeViewDataName)) return;
                var btnRoot = new ButtonItem(UIStr.BtnTreeViewDataName, UIStr.BtnTreeViewDataText);
                contextMenuBar1.Items.Add(btnRoot);
                // SetPopMenuStyle runs after the root button has been added to the bar.
                SetPopMenuStyle(contextMenuBar1);
                var btnOpen = PRMenuItems.Open;
                btnOpen.Image = Resources.Open;
                btnOpen.Visible = false;
                btnOpen.Enabled = false;
                btnOpen.Click += btnOpen_Click;
                btnRoot.SubItems.Add(btnOpen);
                var btnNewCat = PRMenuItems.New_Folder;
                btnNewCat.Image = Resources.Folder;
                btnNewCat.Click += BtNewFolder_Click;
                btnRoot.SubItems.Add(btnNewCat);
                var btnNewItem = PRMenuItems.New_Item;
                btnNewItem.Image = Resources.Item;
                btnNewItem.Click += BtnNewItem_Click;
                btnRoot.SubItems.Add(btnNewItem);
                var btnRename = PRMenuItems.Rename;
                btnRename.Image = Resources.Rename;
                btnRename.Visible = false;
                btnRename.Enabled = false;
                btnRename.Click += btnReName_Click;
                btnRoot.SubItems.Add(btnRename);
                var btnDelete = PRMenuItems.Delete;
                btnDelete.Image = Resources.DeleteItem;
                btnDelete.Visible = false;
                btnDelete.Enabled = false;
                btnDelete.Click += BtnDelete_Click;
                btnRoot.SubItems.Add(btnDelete);
                var btnCut = PRMenuItems.Cut;
                btnCut.Image = Resources.Cut;
                btnCut.Visible = false;
                btnCut.Enabled = false;
                btnCut.Click += BtnCut_Click;
                btnRoot.SubItems.Add(btnCut);
                var btnCopy = PRMenuItems.Copy;
                btnCopy.Image = Resources.Copy;
                btnCopy.Visible = false;
                btnCopy.Enabled = false;
                btnCopy.Click += BtnCopy_Click;
                btnRoot.SubItems.Add(btnCopy);
                var btnPaste = PRMenuItems.Paste;
                // In the data menu, Paste and Paste Shortcut are marked GlobalItem, and Paste
                // begins a new group.
                btnPaste.GlobalItem = true;
                btnPaste.BeginGroup = true;
                btnPaste.Image = Resources.Paste;
                btnPaste.Click += BtnPaste_Click;
                btnRoot.SubItems.Add(btnPaste);
                var btnPasteShorcut = PRMenuItems.Paste_Shortcut;
                btnPasteShorcut.GlobalItem = true;
                btnPasteShorcut.Visible = false;
                btnPasteShorcut.Click += btnItmPasteShortcut_Click;
                btnRoot.SubItems.Add(btnPasteShorcut);
                var btnProperties = PRMenuItems.Properties;
                btnProperties.Image = Resources.Properties;
                btnProperties.Visible = false;
                btnProperties.Enabled = false;
                btnProperties.Click += btItemPro_Click;
                btnRoot.SubItems.Add(btnProperties);
                // PopupOpen is hooked so that TreeMenu_Popup adjusts the paste entries each time
                // this menu opens.
                btnRoot.PopupOpen += TreeMenu_Popup;
            }
            // The switch also runs after the root-level block. A root-level category node skips
            // the category case through its Level check. A root-level item node also gets the item
            // button added, but MouseUp pops up only the data menu for level 0.
            switch (PRNode.NodeType)
            {
                case PRNodeType.CategoryNode:

                    // The category menu is built only for categories below the root level.
                    if (MenuNode.Level > 0)
                    {
                        // The category menu hides and disables Open and Properties and hides Paste
                        // Shortcut; every other entry stays shown. Rename and Cut begin new
                        // groups.
                        if (contextMenuBar1.Items.Contains(UIStr.BtnTreeViewCatName)) return;
                        var btnRoot = new ButtonItem(UIStr.BtnTreeViewCatName, UIStr.BtnTreeViewCatText);
                        contextMenuBar1.Items.Add(btnRoot);
                        SetPopMenuStyle(contextMenuBar1);
                        var btnOpen = PRMenuItems.Open;
                        btnOpen.Image = Resources.Open;
                        btnOpen.Visible = false;
                        btnOpen.Enabled = false;
                        btnOpen.Click += btnOpen_Click;
                        btnRoot.SubItems.Add(btnOpen);
                        var btnNewCat = PRMenuItems.New_Folder;
                        btnNewCat.Image = Resources.Folder;
                        btnNewCat.Click += BtNewFolder_Click;
                        btnRoot.SubItems.Add(btnNewCat);
                        var btnNewItem = PRMenuItems.New_Item;
                        btnNewItem.Image = Resources.Item;
                        btnNewItem.Click += BtnNewItem_Click;
                        btnRoot.SubItems.Add(btnNewItem);
                        var btnRename = PRMenuItems.Rename;
                        btnRename.Image = Resources.Rename;
                        btnRename.BeginGroup = true;
                        btnRename.Click += btnReName_Click;
                        btnRoot.SubItems.Add(btnRename);
                        var btnDelete = PRMenuItems.Delete;
                        btnDelete.Image = Resources.DeleteItem;
                        btnDelete.Click += BtnDelete_Click;
                        btnRoot.SubItems.Add(btnDelete);
                        var btnCut = PRMenuItems.Cut;
                        btnCut.Image = Resources.Cut;
                        btnCut.BeginGroup = true;
                        btnCut.Click += BtnCut_Click;
                        btnRoot.SubItems.Add(btnCut);
                        var btnCopy = PRMenuItems.Copy;
                        btnCopy.Image = Resources.Copy;
                        btnCopy.Click += BtnCopy_Click;
                        btnRoot.SubItems.Add(btnCopy);
                        var btnPaste = PRMenuItems.Paste;
                        btnPaste.Image = Resources.Paste;
                        btnPaste.Click += BtnPaste_Click;
                        btnRoot.SubItems.Add(btnPaste);
                        var btnPasteShorcut = PRMenuItems.Paste_Shortcut;
                        btnPasteShorcut.Visible = false;
                        btnPasteShorcut.Click += btnItmPasteShortcut_Click;
                        btnRoot.SubItems.Add(btnPasteShorcut);
                        var btnProperties = PRMenuItems.Properties;
                        btnProperties.Image = Resources.Properties;
                        btnProperties.Visible = false;
                        btnProperties.Enabled = false;
                        btnProperties.Click += btItemPro_Click;
                        btnRoot.SubItems.Add(btnProperties);
                        btnRoot.PopupOpen += TreeMenu_Popup;
                    }
                    break;

                case PRNodeType.ItemNode:
                    // The item menu enables Open, Rename, Delete, Cut, Copy and Properties. It
                    // hides and disables New Folder, New Item and Paste, and hides Paste Shortcut.
                    // Rename, Cut and Properties begin new groups.
                    if (contextMenuBar1.Items.Contains(UIStr.BtnTreeViewItemName)) return;
                    var btn = new ButtonItem(UIStr.BtnTreeViewItemName, UIStr.BtnTreeViewItemText);
                    contextMenuBar1.Items.Add(btn);
                    SetPopMenuStyle(contextMenuBar1);
                    var ItemOpen = PRMenuItems.Open;
                    ItemOpen.Image = Resources.Open;
                    ItemOpen.Enabled = true;
                    ItemOpen.Click += btnOpen_Click;
                    btn.SubItems.Add(ItemOpen);
                    var ItemNewCat = PRMenuItems.New_Folder;
                    ItemNewCat.Image = Resources.Folder;
                    ItemNewCat.Visible = false;
                    ItemNewCat.Enabled = false;
                    ItemNewCat.Click += BtNewFolder_Click;
                    btn.SubItems.Add(ItemNewCat);
                    var ItemNewItem = PRMenuItems.New_Item;
                    ItemNewItem.Image = Resources.Item;
                    ItemNewItem.Visible = false;
                    ItemNewItem.Enabled = false;
                    ItemNewItem.Click += BtnNewItem_Click;
                    btn.SubItems.Add(ItemNewItem);
                    var ItemRename = PRMenuItems.Rename;
                    ItemRename.Image = Resources.Rename;
                    ItemRename.Enabled = true;
                    ItemRename.BeginGroup = true;
                    ItemRename.Click += btnReName_Click;
                    btn.SubItems.Add(ItemRename);
                    var ItemDelete = PRMenuItems.Delete;
                    ItemDelete.Image = Resources.DeleteItem;
                    ItemDelete.Enabled = true;
                    ItemDelete.Click += BtnDelete_Click;
                    btn.SubItems.Add(ItemDelete);
                    var ItemCut = PRMenuItems.Cut;
                    ItemCut.Image = Resources.Cut;
                    ItemCut.Enabled = true;
                    ItemCut.BeginGroup = true;
                    ItemCut.Click += BtnCut_Click;
                    btn.SubItems.Add(ItemCut);
                    var ItemCopy = PRMenuItems.Copy;
                    ItemCopy.Image = Resources.Copy;
                    ItemCopy.Enabled = true;
                    ItemCopy.Click += BtnCopy_Click;
                    btn.SubItems.Add(ItemCopy);
                    var ItemPaste = PRMenuItems.Paste;
                    ItemPaste.Image = Resources.Paste;
                    // Paste stays hidden here, so the Enabled value that TreeMenu_Popup sets on it
                    // shows nothing. In this menu, only the shortcut entry can appear, through the
                    // copy case.
                    ItemPaste.Visible = false;
                    ItemPaste.Enabled = false;
                    ItemPaste.Click += BtnPaste_Click;
                    btn.SubItems.Add(ItemPaste);
                    var ItemPasteShorcut = PRMenuItems.Paste_Shortcut;
                    ItemPasteShorcut.Visible = false;
                    ItemPasteShorcut.Click += btnItmPasteShortcut_Click;    //事件重定向
                    btn.SubItems.Add(ItemPasteShorcut);
                    var ItemProperties = PRMenuItems.Properties;
                    ItemProperties.Image = Resources.Properties;
                    ItemProperties.Enabled = true;
                    ItemProperties.BeginGroup = true;
                    ItemProperties.Click += btItemPro_Click;
                    btn.SubItems.Add(ItemProperties);
                    btn.PopupOpen += TreeMenu_Popup;
                    break;
            }
        }

        private void TreeMenu_Popup(object sender, EventArgs e)
        {
            // The sender is the root button whose submenu is opening.
            var ThisBtn = sender as PopupItem;
            //如果当前 popupbutton 子菜单项数量大于零，则开始响应事件
            if (ThisBtn.SubItems.Count > 0)
            {
                //如果右键打开菜单中，有粘贴和粘贴副本，则执行检测
                if (ThisBtn.SubItems.Contains(PRMenuItems.Paste.Name) &&
                    ThisBtn.SubItems.Contains(PRMenuItems.Paste_Shortcut.Name))
                {
                    // All three menus that CreateContextMenu builds contain both paste entries, so
                    // this sync runs for each of them. What it sets depends on the pending tree
                    // operation held in NodeOperate.
                    switch (NodeOperate)
                    {
                        case TreeNodeOperate.TypeCopyNode: //复制

                            ThisBtn.SubItems[PRMenuItems.Paste.Name].Enabled = BtnPaste.Enabled; //同步粘贴
                            // In the copy case the menu entry follows the visibility of the
                            // btnItmPasteShortcut control.
                            ThisBtn.SubItems[PRMenuItems.Paste_Shortcut.Name].Visible = btnItmPasteShortcut.Visible; //同步粘贴副本
                            break;

                        case TreeNodeOperate.TypeCutNode: //剪切

                            // After a cut, Paste follows BtnPaste.Enabled, and the shortcut entry
                            // is never offered.
                            ThisBtn.SubItems[PRMenuItems.Paste.Name].Enabled = BtnPaste.Enabled;
                            ThisBtn.SubItems[PRMenuItems.Paste_Shortcut.Name].Visible = false;
                            break;

                        case TreeNodeOperate.TypeDefaultNode: //默认

                            // The default value and any unlisted value both disable Paste and hide
                            // Paste Shortcut.
                            ThisBtn.SubItems[PRMenuItems.Paste.Name].Enabled = false;
                            ThisBtn.SubItems[PRMenuItems.Paste_Shortcut.Name].Visible = false;
                            break;

                        default: //null情况下

                            ThisBtn.SubItems[PRMenuItems.Paste.Name].Enabled = false;
                            ThisBtn.SubItems[PRMenuItems.Paste_Shortcut.Name].Visible = false;
                            break;
                    }
                }
            }
        }
    }
}
