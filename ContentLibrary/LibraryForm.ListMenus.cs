/*
 * Manages the library list view: a mouse press sets the enabled state of the toolbar and menu
 * buttons and can open a context menu, and the file also sets up list columns, tree label editing
 * and tree dragging. The mouse handler first sets the Enabled flags of the toolbar buttons. It
 * then builds a context menu into contextMenuBar1 (one for an item, one for blank space) and pops
 * it up. When each menu opens, LViewMenu_PopupOpen copies those toolbar flags onto its entries, so
 * the flags must be set before the popup shows. Menus are built lazily, skipped when a menu of
 * that name already exists, and styled to match the configured Office version.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using DataControlUtility;
using DataControlUtility.Controls;

using PRXMLClass;
using DataStruct;


namespace ContentLibrary
{
    public partial class LibraryForm:Form
    {
        /// <summary>
        /// Splits on whether the press landed on a list item or on blank space, and in each case
        /// sets the New and Paste buttons from the tree's selected node. A right-click then shows
        /// the matching context menu at the cursor.
        /// </summary>
        private void CL_ListView_MouseDown(object sender, MouseEventArgs e)
        {
            // A press gives the list the focus, as on Windows (see LibraryTreeView_MouseDown).
            CL_ListView.Focus();


            ListViewEx objectclr = sender as ListViewEx;
            // The tree's selected node acts as the current folder. It is null when nothing in the
            // tree is selected, and that case disables adding and pasting below.
            PRTreenode tempPNode = this.LibraryTreeView.SelectedNode as PRTreenode; //获取在树形控件上所点击击的节点

            // GetItemAt takes client coordinates and returns null over empty space, which sends
            // control to the blank-area branch.
            ListViewItem lvItem = objectclr.GetItemAt(e.X, e.Y);
            if (lvItem != null)
            {
                if (lvItem != null)
                {

                    // Each list item carries its PRTreenode in Tag. SelectTypeAndMenu runs before
                    // the assignments below, so for the buttons they touch, those assignments have
                    // the final say.
                    PRTreenode SelectNode = lvItem.Tag as PRTreenode;
                    SelectTypeAndMenu(SelectNode);
                    if (SelectNode != null)
                    {
                        switch (SelectNode.NodeType)
                        {
                            case PRNodeType.PR_Item://数据节点的右键操作
                                ItemDataInfo tempInfo = SelectNode.Tag as ItemDataInfo;
                                if (tempInfo != null)
                                {// 鼠标放在Item单个元素上时，树形选择Item元素

                                    // Only items with an ItemDataInfo tag get a preview of their
                                    // DataPath. Otherwise the preview is left as it was.
                                    ShowPreView(ShowPreVariety.ItemPreView, tempInfo.DataPath);
                                }

                                if (tempPNode == null)//右键Item元素时鼠标没有选择文件夹，不允许添加和粘贴
                                {
                                    this.btnNewFolder.Enabled = this.BtnNewItem.Enabled = this.BtNewFolder.Enabled = this.btNewItem.Enabled = false;
                                    this.BtnPaste.Enabled = this.btnItmPaste.Enabled = false;
                                }
                                else
                                {
                                    // An item selected in the tree is not a folder, so nothing can
                                    // be created in it or pasted into it.
                                    if (tempPNode.NodeType == PRNodeType.PR_Item)//Item节点右键，树形所选节点也为Item
                                    {
                                        this.btnNewFolder.Enabled = this.BtnNewItem.Enabled = this.BtNewFolder.Enabled = this.btNewItem.Enabled = false;
                                        this.BtnPaste.Enabled = this.btnItmPaste.Enabled = false;
                                    }
                                    else if (tempPNode.NodeType == PRNodeType.PR_TitleList)
                                    {
                                        // With a title list selected, the four New buttons are
                                        // enabled, but Paste is not touched in this branch and
                                        // keeps its earlier state.
                                        this.btnNewFolder.Enabled = this.BtnNewItem.Enabled = this.BtNewFolder.Enabled = this.btNewItem.Enabled = true;
                                    }
                                }

                                break;

                            case PRNodeType.PR_TitleList://右键鼠标放在标签上时的操作
                                // Pressing on a title list enables creation regardless of the tree
                                // selection, and passing a null path clears the item preview.
                                this.btnNewFolder.Enabled = this.BtnNewItem.Enabled = this.BtNewFolder.Enabled = this.btNewItem.Enabled = true;
                                ShowPreView(ShowPreVariety.ItemPreView, null);
                                break;

                        }
                    }
                }
                if (e.Button == MouseButtons.Right)
                {//显示右键菜单选项

                    // A right-click also selects the item under the cursor, so the menu commands
                    // act on the clicked entry rather than on an older selection.
                    if (!lvItem.Selected)
                        lvItem.Selected = true;

                    // Despite the names, screenPoint holds client coordinates and clientPoint
                    // receives the screen coordinates from PointToScreen, which is what Popup
                    // expects.
                    System.Drawing.Point screenPoint = new System.Drawing.Point(e.X, e.Y);
                    System.Drawing.Point clientPoint = this.CL_ListView.PointToScreen(screenPoint);
                    // Builds the item menu only if contextMenuBar1 lacks it, then fetches it by
                    // its name from Items.
                    SetLViewItemRMenu();
                    ButtonItem Ritem = this.contextMenuBar1.Items[Strings.UIStr.BtnListViewItemName] as ButtonItem;
                    Ritem.Popup(clientPoint);

                }
            }
            else//Item为空，鼠标选择在空白处
            {
                MenuToolbarControl(3);//插入时，元素菜单项全部不可用
                // MenuToolbarControl(3) runs first, so the tree-based checks below refine its
                // result. An item selected in the tree again blocks folder and item creation.
                if (tempPNode != null && tempPNode.NodeType == PRNodeType.PR_Item)
                {
                    this.btnNewFolder.Enabled = this.BtnNewItem.Enabled = this.BtNewFolder.Enabled = this.btNewItem.Enabled = false;
                }

                if (this.OriginalNode != null && tempPNode != null && tempPNode.NodeType == PRNodeType.PR_TitleList)//有复制过所在的列表上
                {//有复制（剪切）元素且没有右键选择文件夹故所选择的文件夹非空
                    this.BtnPaste.Enabled = this.btnItmPaste.Enabled = true;//只有复制过后，粘贴功能才可用
                }
                else if (tempPNode == null)//没有复制元素且没有右键选择文件夹故所选择的文件夹为空
                {
                    MenuToolbarControl(4);//文件操作和工具栏按钮均不可用
                }
                if (e.Button == MouseButtons.Right)//鼠标右键在空白处的右键菜单显示
                {
                    System.Drawing.Point screenPoint = new System.Drawing.Point(e.X, e.Y);
                    System.Drawing.Point clientPoint = this.CL_ListView.PointToScreen(screenPoint);

                    // Clearing the bar here means the blank menu is rebuilt on every right-click
                    // in blank space, and the item menu is rebuilt the next time an item is
                    // right-clicked.
                    if (this.contextMenuBar1.Items != null && this.contextMenuBar1.Items.Count > 0)
                    {
                        this.contextMenuBar1.Items.Clear();
                    }

                    SetLViewBlankRMenu();
                    ButtonItem Ritem = this.contextMenuBar1.Items[Strings.UIStr.BtnListViewBlankName] as ButtonItem;
                    Ritem.Popup(clientPoint);
                }
            }
        }

        #region 根据各个Office版本设置"右键菜单的样式"
        /// <summary>
        /// Maps _OfficeVersion to a DotNetBar style. Office 2000 and 2002 both use the XP look, and
        /// any other value falls back to VS2005. A null bar is ignored.
        /// </summary>
        private void SetPopMenuStyle(ContextMenuBar PopMenu)
        {
            if (PopMenu != null)
            {
                switch (this._OfficeVersion)
                {
                    case OfficeVersion.Office2003:
                        PopMenu.Style = eDotNetBarStyle.Office2003;
                        break;
                    case OfficeVersion.Office2007:
                        PopMenu.Style = eDotNetBarStyle.Office2007;
                        break;
                    case OfficeVersion.Office2000:
                        PopMenu.Style = eDotNetBarStyle.OfficeXP;
                        break;
                    case OfficeVersion.Office2002:
                        PopMenu.Style = eDotNetBarStyle.OfficeXP;
                        break;
                    default:
                        PopMenu.Style = eDotNetBarStyle.VS2005;
                        break;

                }
            }
        }
        #endregion

        #region 条目文件夹显示空白处时右键菜单项设定
        /// <summary>
        /// 显示空白处时右键菜单项设定
        /// </summary>
        private void SetLViewBlankRMenu()//列表视图：空白处，右键菜单
        {
            // Returns early when a menu with this name already exists, so entries and Click
            // handlers are not added twice.
            if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnListViewBlankName)) return;
            ButtonItem BtnListViewBlank = new ButtonItem(Strings.UIStr.BtnListViewBlankName, Strings.UIStr.BtnListViewBlankText);
            this.contextMenuBar1.Items.Add(BtnListViewBlank);
            SetPopMenuStyle(this.contextMenuBar1);
            // The View submenu is created once and cached in _ButtonView. Its check marks come
            // from the list view's mode at creation time, and afterwards only LVMenuItem_Click
            // keeps them current.
            if (this._ButtonView == null)
            {
                this._ButtonView = Strings.PRMenuItems.View;

                ButtonItem Btndetail = Strings.PRMenuItems.Details;
                Btndetail.Click += new EventHandler(LVMenuItem_Click);
                Btndetail.Checked = this.CL_ListView.View == System.Windows.Forms.View.Details;
                // Each view entry stores its ViewType in Tag, and LVMenuItem_Click converts it
                // back to choose the list view mode.
                Btndetail.Tag = ViewType.Detail;
                this._ButtonView.SubItems.Add(Btndetail);

                ButtonItem Btnlarge = Strings.PRMenuItems.LargeIcon;
                Btnlarge.Click += new EventHandler(LVMenuItem_Click);
                Btnlarge.Checked = this.CL_ListView.View == System.Windows.Forms.View.LargeIcon;
                Btnlarge.Tag = ViewType.LargeIcon;
                this._ButtonView.SubItems.Add(Btnlarge);

                ButtonItem Btnsmall = Strings.PRMenuItems.SmallIcon;
                Btnsmall.Click += new EventHandler(LVMenuItem_Click);
                Btnsmall.Checked = this.CL_ListView.View == System.Windows.Forms.View.SmallIcon;
                Btnsmall.Tag = ViewType.SmallIcon;
                this._ButtonView.SubItems.Add(Btnsmall);

                ButtonItem Btnlist = Strings.PRMenuItems.List;
                Btnlist.Click += new EventHandler(LVMenuItem_Click);
                Btnlist.Checked = this.CL_ListView.View == System.Windows.Forms.View.List;
                Btnlist.Tag = ViewType.List;
                this._ButtonView.SubItems.Add(Btnlist);
            }
            BtnListViewBlank.SubItems.Add(this.ButtonView);


            // The Paste, New Folder and New Item entries share the toolbar buttons' click
            // handlers, and LViewMenu_PopupOpen copies those buttons' Enabled state onto them.
            ButtonItem btnPaste = Strings.PRMenuItems.Paste;
            btnPaste.Visible = true;
            btnPaste.BeginGroup = true;
            btnPaste.Image = global::ContentLibrary.Properties.Resources.Paste;
            btnPaste.Click += new EventHandler(BtnPaste_Click);
            BtnListViewBlank.SubItems.Add(btnPaste);

            ButtonItem BtnNewFolder = Strings.PRMenuItems.New_Folder;
            BtnNewFolder.BeginGroup = true;
            BtnNewFolder.Click += new EventHandler(BtNewFolder_Click);
            BtnNewFolder.Image = global::ContentLibrary.Properties.Resources.Folder;
            BtnListViewBlank.SubItems.Add(BtnNewFolder);

            ButtonItem Btnnew_item = Strings.PRMenuItems.New_Item;
            Btnnew_item.Click += new EventHandler(BtnNewItem_Click);
            Btnnew_item.Image = global::ContentLibrary.Properties.Resources.Item;
            BtnListViewBlank.SubItems.Add(Btnnew_item);


            // The popup handler runs each time this menu opens, so the entry states always follow
            // the toolbar flags as they are at that moment.
            BtnListViewBlank.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(LViewMenu_PopupOpen);
        }

        /// <summary>
        /// 视图右键菜单弹出子项应用类别判断
        /// </summary>
        private void LViewMenu_PopupOpen(object sender, EventArgs e)
        {
            // Does nothing unless the list view has focus; the MouseDown handler gives it focus
            // before any popup. Entries are matched by name, and the Contains checks skip any menu
            // that lacks a given group.
            ButtonItem item = sender as ButtonItem;
            if (this.CL_ListView.Focused)//视图右键弹出菜单设定
            {
                // All three entries exist only in the blank-space menu, so this copy affects that
                // menu alone.
                if (item.SubItems.Contains(Strings.PRMenuItems.Paste.Name)
                    && item.SubItems.Contains(Strings.PRMenuItems.New_Folder.Name)
                    && item.SubItems.Contains(Strings.PRMenuItems.New_Item.Name))
                {
                    item.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = this.BtnPaste.Enabled;
                    item.SubItems[Strings.PRMenuItems.New_Folder.Name].Enabled = this.btnNewFolder.Enabled;
                    item.SubItems[Strings.PRMenuItems.New_Item.Name].Enabled = this.BtnNewItem.Enabled;
                }
                // FocusedItem is null when no item has focus, and then Open and Properties keep
                // their current state.
                ListViewItem temp = this.CL_ListView.FocusedItem;

                if (temp != null)
                {
                    PRTreenode node = temp.Tag as PRTreenode;
                    if (node != null)
                    {
                        if (node.NodeType == PRNodeType.PR_Item)
                        {
                            // Open and Properties exist only in the item menu. Item and title-list
                            // nodes take the same toolbar states.
                            if (item.SubItems.Contains(Strings.PRMenuItems.Open.Name)
                                && item.SubItems.Contains(Strings.PRMenuItems.Properties.Name))
                            {
                                item.SubItems[Strings.PRMenuItems.Open.Name].Enabled = this.btnOpen.Enabled;
                                item.SubItems[Strings.PRMenuItems.Properties.Name].Enabled = this.btItemPro.Enabled;
                            }

                        }
                        else if (node.NodeType == PRNodeType.PR_TitleList)
                        {
                            if (item.SubItems.Contains(Strings.PRMenuItems.Open.Name)
                                && item.SubItems.Contains(Strings.PRMenuItems.Properties.Name))
                            {
                                item.SubItems[Strings.PRMenuItems.Open.Name].Enabled = this.btnOpen.Enabled;
                                item.SubItems[Strings.PRMenuItems.Properties.Name].Enabled = this.btItemPro.Enabled;
                            }
                        }
                    }
                }
            }
        }


        #endregion

        #region 添加视图右键菜单
        /// <summary>
        /// 设置视图右键菜单项
        /// </summary>
        private void SetLViewItemRMenu()//列表视图：子项，右键菜单
        {
            // Same guard as the blank menu: the item menu is built once per contextMenuBar1
            // lifetime, and the blank-area branch clears it.
            if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnListViewItemName))
                return;

            ButtonItem BtnListViewItem = new ButtonItem(Strings.UIStr.BtnListViewItemName, Strings.UIStr.BtnListViewItemText);
            this.contextMenuBar1.Items.Add(BtnListViewItem);

            SetPopMenuStyle(this.contextMenuBar1);

            ButtonItem ItmPropen = Strings.PRMenuItems.Open;
            ItmPropen.Image = global::ContentLibrary.Properties.Resources.Open;
            ItmPropen.Click += new EventHandler(btnOpen_Click);
            BtnListViewItem.SubItems.Add(ItmPropen);

            ButtonItem btnrename = Strings.PRMenuItems.Rename;
            btnrename.BeginGroup = true;
            btnrename.Image = global::ContentLibrary.Properties.Resources.Rename;
            btnrename.Click += new EventHandler(btnReName_Click);
            BtnListViewItem.SubItems.Add(btnrename);

            ButtonItem btnDelete = Strings.PRMenuItems.Delete;
            btnDelete.Image = global::ContentLibrary.Properties.Resources.DeleteItem;
            btnDelete.Click += new EventHandler(BtnDelete_Click);
            BtnListViewItem.SubItems.Add(btnDelete);

            ButtonItem btnCut = Strings.PRMenuItems.Cut;
            // Cut and Copy each carry their TreeNodeOperate value in Tag, which tells the two
            // operations apart.
            btnCut.Tag = TreeNodeOperate.Cut;
            btnCut.BeginGroup = true;
            btnCut.Click += new EventHandler(BtnCut_Click);
            btnCut.Image = global::ContentLibrary.Properties.Resources.Cut;
            BtnListViewItem.SubItems.Add(btnCut);

            ButtonItem btnCopy = Strings.PRMenuItems.Copy;
            btnCopy.Tag = TreeNodeOperate.Copy;
            btnCopy.Image = global::ContentLibrary.Properties.Resources.Copy;
            btnCopy.Click += new EventHandler(BtnCopy_Click);
            BtnListViewItem.SubItems.Add(btnCopy);

            ButtonItem itmPro = Strings.PRMenuItems.Properties;

            itmPro.BeginGroup = true;
            itmPro.Image = global::ContentLibrary.Properties.Resources.Properties;
            itmPro.Click += new EventHandler(btItemPro_Click);
            BtnListViewItem.SubItems.Add(itmPro);

            BtnListViewItem.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(LViewMenu_PopupOpen);

        }

        /// <summary>
        /// Clicking the entry that is already checked does nothing. Otherwise the entry for the
        /// current mode is unchecked and the clicked one checked, so exactly one stays marked. For
        /// example, from Details, clicking Large Icon unchecks Details, checks Large Icon and sets
        /// View to LargeIcon.
        /// </summary>
        private void LVMenuItem_Click(object sender, EventArgs e)
        {
            ButtonItem item = sender as ButtonItem;
            if (!item.Checked)
            {
                // Tile has no case here, so in Tile mode no entry is unchecked before the new one
                // is checked.
                switch (this.CL_ListView.View)
                {
                    case View.Details:
                        ((ButtonItem)this._ButtonView.SubItems[Strings.PRMenuItems.Details.Name]).Checked = false;
                        break;
                    case View.LargeIcon:
                        ((ButtonItem)this._ButtonView.SubItems[Strings.PRMenuItems.LargeIcon.Name]).Checked = false;
                        break;
                    case View.List:
                        ((ButtonItem)this._ButtonView.SubItems[Strings.PRMenuItems.List.Name]).Checked = false;
                        break;
                    case View.SmallIcon:
                        ((ButtonItem)this._ButtonView.SubItems[Strings.PRMenuItems.SmallIcon.Name]).Checked = false;
                        break;
                }
                item.Checked = !item.Checked;
                // Tag holds a boxed ViewType. Convert.ToInt16 goes through the enum's IConvertible
                // implementation, and the cast restores the enum for the switch.
                switch ((ViewType)Convert.ToInt16(item.Tag))
                {
                    case ViewType.Detail:
                        this.CL_ListView.View = View.Details;
                        break;
                    case ViewType.LargeIcon:
                        this.CL_ListView.View = View.LargeIcon;
                        break;
                    case ViewType.SmallIcon:
                        this.CL_ListView.View = View.SmallIcon;
                        break;
                    case ViewType.List:
                        this.CL_ListView.View = View.List;
                        break;
                }
            }
        }
        #endregion




        #region 生成ListView列头
        /// <summary>
        /// 生成ListView列头
        /// </summary>
        private void CreatColumnHeader()
        {
            // HeaderTag records that the headers were built. Clearing first lets repeated calls
            // produce the same four columns: name at 100 pixels, the two date columns at 150, and
            // comments at 100.
            HeaderTag = true;
            this.CL_ListView.Columns.Clear();
            this.CL_ListView.Columns.Add(Strings.UIStr.ColName, 100, HorizontalAlignment.Left);
            this.CL_ListView.Columns.Add(Strings.UIStr.ColDataCreated, 150, HorizontalAlignment.Center);
            this.CL_ListView.Columns.Add(Strings.UIStr.ColDataModified, 150, HorizontalAlignment.Center);
            this.CL_ListView.Columns.Add(Strings.UIStr.ColComments, 100, HorizontalAlignment.Center);
            //关于ListView中Columns的说明：Column是List在 Details布局下的概念


        }
        #region 对ListView右键菜单的控制

        /// <summary>
        /// Toggles the clicked header menu entry. Unchecking only narrows the first column to 60
        /// pixels, while checking appends a new column whose name and text are the entry's text.
        /// </summary>
        private void LViewHeaderItem_RClick(object sender, EventArgs e)
        {
            MenuItem items = sender as MenuItem;
            items.Checked = !items.Checked;
            if (!items.Checked)
            {
                this.CL_ListView.Columns[0].Width = 60;
            }
            if (items.Checked)
            {
                ColumnHeader newitem = new ColumnHeader();
                newitem.Name = items.Text;
                newitem.Text = items.Text;
                this.CL_ListView.Columns.Add(newitem);
            }
        }
        #endregion
        #endregion
        #region 树形控件的拖拽控制

        /// <summary>
        /// BeforeLabelEdit事件：节点的文本在开始编辑节点之前进行修改的事件
        /// </summary>
        private void LibraryTreeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // The root node (Nodes[0]) cannot be renamed. For other nodes the old text is kept in
            // OldTreeNodeText and shortcut keys are turned off, so keystrokes go to the edit box.
            if (!this.LibraryTreeView.SelectedNode.Equals(this.LibraryTreeView.Nodes[0]))
            {
                OldTreeNodeText = this.LibraryTreeView.SelectedNode.Text;
                ISCManager.DisableShortCutKey();
            }
            else
            {
                e.CancelEdit = true;
            }

        }

        private void LibraryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #region 新的拖拽方式_激活按钮------DragImage控件添加到工具箱中

        /// <summary>
        /// Builds a drag image of the node's icon and text and starts a Win32 image-list drag. A
        /// left button moves with the MouseButtons value as data; a right button copies with the
        /// bitmap as data. Any exception is swallowed, and GblMouseDownNode is cleared either way.
        /// </summary>
        private void LibraryTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                DragNode = e.Item as TreeNode;
                LibraryTreeView.SelectedNode = DragNode;

                DragimageList.Images.Clear();

                Bitmap bitmap = null;
                // If either side of the node's bounds reaches 256, each side is capped at 256 with
                // no indent added; for example, 300x20 gives 256x20. Smaller nodes get the tree
                // indent added to the width; for example, 80x18 with an indent of 19 gives 99x18.
                if (DragNode.Bounds.Size.Width >= 256 || DragNode.Bounds.Size.Height >= 256)
                {
                    int width = 0, height = 0;
                    width = DragNode.Bounds.Size.Width;
                    height = DragNode.Bounds.Size.Height;
                    if (width > 256) width = 256;
                    if (height > 256) height = 256;
                    DragimageList.ImageSize = new Size(width, height);
                    bitmap = new Bitmap(width, height);
                }
                else
                {
                    DragimageList.ImageSize = new Size(DragNode.Bounds.Size.Width + LibraryTreeView.Indent, DragNode.Bounds.Height);
                    bitmap = new Bitmap(DragNode.Bounds.Width + LibraryTreeView.Indent, DragNode.Bounds.Height);
                }
                Graphics graphics = Graphics.FromImage(bitmap);
                // The icon is drawn at the bitmap's origin and the text starts one indent to the
                // right, one pixel down, so the two do not overlap.
                graphics.DrawImage(imageList1.Images[DragNode.ImageIndex], 0, 0);
                graphics.DrawString(DragNode.Text, LibraryTreeView.Font, new SolidBrush(LibraryTreeView.ForeColor), (float)LibraryTreeView.Indent, 1.0f);

                DragimageList.Images.Add(bitmap);

                Point p = LibraryTreeView.PointToClient(Control.MousePosition);
                // Sets the image hotspot relative to the cursor. For example, with the mouse at
                // (120,50), an indent of 19 and bounds at left 40, top 36: dragX = 120+19-40-15 =
                // 84 and dragY = 50-36-30 = -16.
                int dragX = p.X + LibraryTreeView.Indent - DragNode.Bounds.Left - 15;
                int dragY = p.Y - DragNode.Bounds.Top - 30;

                if (WinAPI.ImageList_BeginDrag(DragimageList.Handle, 0, dragX, dragY))
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        DoDragDrop(e.Button, DragDropEffects.Move);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        DoDragDrop(bitmap, DragDropEffects.Copy);
                    }
                    // DoDragDrop blocks until the drop ends, so EndDrag runs only after the whole
                    // drag is over.
                    WinAPI.ImageList_EndDrag();
                }
            }
            catch (Exception)
            {
            }
            GblMouseDownNode = null;
        }

        private void LibraryTreeView_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts whatever effect the source allows, so both the Move (left button) and Copy
            // (right button) drags from ItemDrag are accepted. The drag image is shown at the
            // event point offset by the tree's Left and Top.
            e.Effect = e.AllowedEffect;
            WinAPI.ImageList_DragEnter(LibraryTreeView.Handle, e.X - LibraryTreeView.Left, e.Y - LibraryTreeView.Top);
            timer2.Enabled = true;
        }

        #endregion
        #endregion
    }
}
