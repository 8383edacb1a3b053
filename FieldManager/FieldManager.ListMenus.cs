/*
 * Keeps the field manager's context menus and toolbar buttons in step with what the user clicks in
 * the tree and the list view, and builds the list view's right-click menus on first use. A press
 * in the list sets the New, Paste and related buttons from the clicked item and the tree's
 * selected node, then pops up either the item menu or the blank-area menu. When those menus open,
 * their entries copy the buttons' Enabled states. The View submenu is built once into _ButtonView,
 * and LVMenuItem_Click moves its check mark as it switches FM_ListView.View. The rest rebuilds
 * list columns, guards tree label edits and opens a field on double-click.
 */
#region using System;

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using DataControlUtility;
using DataControlUtility.Controls;

using DataStruct;
#endregion

namespace FieldManager
{	
	/// <summary>
	/// 字段管理器：展示字段资源树和资源树所包含的字段文件
	/// </summary>
	public partial class FieldManager : System.Windows.Forms.Form
	{
        #region 自定义函数区
        /// <summary>
        /// Runs when the tree's popup menu opens and touches only its Paste entry; menus without
        /// one are left alone. With a level-1 node selected, Paste follows btnPaste while
        /// NodeOperate holds Copy or Cut, and is disabled otherwise. A selection at any other level
        /// leaves the entry as it was, and an empty tree or no selection disables it.
        /// </summary>
        private void TreeMenu_Popup(object sender, EventArgs e)
        {
            PopupItem TreeMenu = sender as PopupItem;
            if (TreeMenu.SubItems.Count > 0)
            {
                if (TreeMenu.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                {
                    if (FieldTreeView.Nodes.Count > 0 && FieldTreeView.SelectedNode != null)
                    {
                        if (FieldTreeView.SelectedNode.Level == 1)
                        {
                            switch (NodeOperate)
                            {
                                case TreeNodeOperate.Copy:
                                    {
                                        TreeMenu.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = this.btnPaste.Enabled;
                                        break;
                                    }
                                case TreeNodeOperate.Cut:
                                    {
                                        TreeMenu.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = this.btnPaste.Enabled;
                                        break;
                                    }
                                // With no Copy or Cut recorded, Paste stays off even if btnPaste
                                // is enabled.
                                case TreeNodeOperate.None:
                                    {
                                        TreeMenu.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                        break;
                                    }
                                default:
                                    {
                                        TreeMenu.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                        break;
                                    }

                            }
                        }
                    }
                    else
                    {
                        TreeMenu.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;

                    }
                }
                
            }
        }
        /// <summary>
        /// Button states depend on two things: the clicked item's node type and the tree's selected
        /// node. SelNode is read before SelectTypeAndMenu runs.
        /// </summary>
        private void FM_ListView_MouseDown(object sender, MouseEventArgs e)
        {
            // A press gives the list the focus, as on Windows (see FieldTreeView_MouseDown).
            FM_ListView.Focus();
            ListViewEx LView = sender as ListViewEx;
            PRTreenode SelNode = FieldTreeView.SelectedNode as PRTreenode;

            ListViewItem LViewItem = LView.GetItemAt(e.X, e.Y);
            if (LViewItem != null)
            {
                // Each list item carries its tree node in Tag. Items without one skip the type
                // switch but still get their menu.
                PRTreenode itemNode = LViewItem.Tag as PRTreenode;
                this.SelectTypeAndMenu(itemNode);

                if (itemNode != null)
                {
                    switch (itemNode.NodeType)
                    {
                        // A field item previews its data file. New Item is allowed only when the
                        // tree selection is a folder. Paste is turned off when there is no
                        // selection or the selection is a field, and a folder selection leaves
                        // Paste as it was.
                        case PRNodeType.Field:
                            ItemDataInfo itemdata = itemNode.Tag as ItemDataInfo;
                            if (itemdata != null)
                            {
                                ShowPreView(ShowPreVariety.Field, itemdata.DataPath);
                            }
                            if (SelNode == null)
                            {
                                btnNewItem.Enabled = btItmItem.Enabled = false;
                                btnPaste.Enabled = btItmPaste.Enabled = false;
                            }
                            else
                            {
                                if (SelNode.NodeType == PRNodeType.Field)
                                {
                                    btnNewItem.Enabled = btItmItem.Enabled = false;
                                    btnPaste.Enabled = btItmPaste.Enabled = false;
                                }
                                else if (SelNode.NodeType == PRNodeType.Folder)
                                {
                                    btnNewItem.Enabled = btItmItem.Enabled = true;
                                }
                            }
                            break;
                        // A folder item clears the preview. At tree level 0 only New Folder is
                        // allowed. At level 1 only New Item is allowed and Paste is left as
                        // before. With no selection all three are disabled.
                        case PRNodeType.Folder:
                            if (SelNode == null)
                            {
                                btnNewFolder.Enabled = btItmFolder.Enabled = false;
                                btnNewItem.Enabled = btItmItem.Enabled = false; 
                                btnPaste.Enabled = btItmPaste.Enabled = false;
                            }
                            else
                            {
                                if (SelNode.Level == 0)
                                {
                                    btnNewFolder.Enabled = btItmFolder.Enabled = true;
                                    btnNewItem.Enabled = btItmItem.Enabled = false;
                                    btnPaste.Enabled = btItmPaste.Enabled = false;
                                }
                                else if(SelNode.Level==1)
                                {
                                    btnNewFolder.Enabled = btItmFolder.Enabled = false;
                                    btnNewItem.Enabled = btItmItem.Enabled = true;
                                }
                            }
                            this.ShowPreView(ShowPreVariety.Field, null);
                            break;
                            
                    }

                }

                // Right Button Popup the right key menu.
                if (e.Button == MouseButtons.Right)
                {
                    // Forces the clicked item into the selection, then converts the press point
                    // from list coordinates to screen coordinates for Popup.
                    if (!LViewItem.Selected)
                    {
                        LViewItem.Selected = true;
                    }
                    Point p = new Point(e.X, e.Y);
                    Point p2 = FM_ListView.PointToScreen(p);

                    // Builds the item menu on first use. The lookup below needs it registered in
                    // contextMenuBar1 under BtnListViewItemName.
                    SetLViewItemRMenu();
                    ButtonItem PopMenu = contextMenuBar1.Items[Strings.UIStr.BtnListViewItemName] as ButtonItem;

                    PopMenu.Popup(p2);
                }
            }
            else
            {
                // A press on empty space resets the toolbar from the tree's selected node. The
                // MenuToolbarControl calls run in this order, so each can override what an earlier
                // one set; a level-1 folder selection, for example, goes through both the 6 and
                // the 4 call.
                if (SelNode != null)
                {
                    MenuToolbarControl(6);
                }
                if (SelNode != null && SelNode.Level == 0)
                {
                    MenuToolbarControl(3);
                }
                if (SelNode != null && SelNode.Level == 1)
                {
                    MenuToolbarControl(4);
                }
                if (SelNode != null && SelNode.NodeType == PRNodeType.Field)
                {
                    MenuToolbarControl(5);
                }
                // Paste is enabled only while OriginalNode is set and the tree selection is a
                // level-1 folder. This overrides whatever the calls above set.
                if (OriginalNode != null && SelNode != null && (SelNode.NodeType == PRNodeType.Folder && SelNode.Level == 1))
                {
                    btnPaste.Enabled = btItmPaste.Enabled = true;
                }

                // Right Button Popup the Blank key menu.
                if (e.Button == MouseButtons.Right)
                {
                    Point p = new Point(e.X, e.Y);
                    Point p2 = FM_ListView.PointToScreen(p);
                    // Built on first use, like the item menu.
                    SetLViewBlankRMenu();
                    ButtonItem PopMenu = contextMenuBar1.Items[Strings.UIStr.BtnListViewBlankName] as ButtonItem;
                    PopMenu.Popup(p2);
                }
            }
        }
        
        /// <summary>
        /// Matches the menu bar's look to _OfficeVersion. Office 2000 and 2002 both map to the
        /// OfficeXP style, any unlisted version falls back to VS2005, and a null bar is ignored.
        /// </summary>
        private void SetPopMenuStyle(ContextMenuBar  PopMenu)
        {
            if (PopMenu!=null)
            {
                switch (_OfficeVersion)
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

        /// <summary>
        /// Builds the right-click menu for empty list space once, under BtnListViewBlankName. Later
        /// calls return at the guard, so entries and Click handlers are never attached twice.
        /// Entries are the View submenu, Paste, New Folder and New Field, with BeginGroup
        /// separating Paste and New Folder.
        /// </summary>
        private void SetLViewBlankRMenu()
        {
            // 如果已经创建则返回
            if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnListViewBlankName))
                return; 
            // 创建右击菜单的项目

            ButtonItem btnRClick = new ButtonItem(Strings.UIStr.BtnListViewBlankName, Strings.UIStr.BtnListViewBlankText);
            this.contextMenuBar1.Items.Add(btnRClick);
            
            this.SetPopMenuStyle(this.contextMenuBar1);

            // The View submenu is filled only while _ButtonView is null. Each entry's Tag holds
            // its ViewType, which LVMenuItem_Click reads back. Its first check mark follows the
            // current view; a list in Details starts with only Details checked.
            if (_ButtonView == null)
            {
                _ButtonView = Strings.PRMenuItems.View;
            
                // Creat Sub Menu View
                ButtonItem ItemDetails = Strings.PRMenuItems.Details;
                ItemDetails.Click += new EventHandler(this.LVMenuItem_Click);
                ItemDetails.Checked = FM_ListView.View == View.Details;
                ItemDetails.Tag = ViewType.Details;
                _ButtonView.SubItems.Add(ItemDetails);


                ButtonItem ItemLargeIcon = Strings.PRMenuItems.LargeIcon;
                ItemLargeIcon.Click += new EventHandler(this.LVMenuItem_Click);
                ItemLargeIcon.Checked = FM_ListView.View == View.LargeIcon;
                ItemLargeIcon.Tag = ViewType.LargeIcon;
                _ButtonView.SubItems.Add(ItemLargeIcon);

                ButtonItem ItemSmallIcon = Strings.PRMenuItems.SmallIcon;
                ItemSmallIcon.Click += new EventHandler(this.LVMenuItem_Click);
                ItemSmallIcon.Checked = FM_ListView.View == View.SmallIcon;
                ItemSmallIcon.Tag = ViewType.SmallIcon;
                _ButtonView.SubItems.Add(ItemSmallIcon);

                ButtonItem ItemList = Strings.PRMenuItems.List;
                ItemList.Click += new EventHandler(this.LVMenuItem_Click);
                ItemList.Checked = FM_ListView.View == View.List;
                ItemList.Tag = ViewType.List;
                _ButtonView.SubItems.Add(ItemList);
            }
            
            // The submenu is added through the ButtonView member, not the _ButtonView field.
            btnRClick.SubItems.Add(this.ButtonView);
            ButtonItem BtItmPaste = Strings.PRMenuItems.Paste;
            BtItmPaste.Visible = true;
            BtItmPaste.BeginGroup = true;
            BtItmPaste.Image = Properties.Resources.Paste;
            BtItmPaste.Click += new EventHandler(this.btnPaste_Click);
            btnRClick.SubItems.Add(BtItmPaste);
            
            ButtonItem BtItmNewFolder = Strings.PRMenuItems.New_Folder;
            BtItmNewFolder.BeginGroup = true;
            BtItmNewFolder.Click += new EventHandler(btnNewFolder_Click);
            BtItmNewFolder.Image = Properties.Resources.Folder;
            btnRClick.SubItems.Add(BtItmNewFolder);

            ButtonItem BtItmNewFiled = Strings.PRMenuItems.New_Field;
            BtItmNewFiled.Click += new EventHandler(btnNewItem_Click);
            BtItmNewFiled.Image = Properties.Resources.Field;
            btnRClick.SubItems.Add(BtItmNewFiled);

            // LViewMenu_PopupOpen syncs these entries with the toolbar buttons each time the menu
            // opens.
            btnRClick.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.LViewMenu_PopupOpen);


        }
        
        /// <summary>
        /// Switches the list view from the View submenu; clicking the entry already checked does
        /// nothing. Otherwise the entry for the current view is found by name in _ButtonView and
        /// unchecked, the clicked one is checked, and its Tag picks the new view. From Details,
        /// clicking Large Icon unchecks Details, checks Large Icon and sets View.LargeIcon.
        /// _ButtonView must already be built by SetLViewBlankRMenu.
        /// </summary>
        private void LVMenuItem_Click(object sender, EventArgs e)
        {
            ButtonItem  LVMItem = sender as ButtonItem;
            if (!LVMItem.Checked)
            {
                switch (FM_ListView.View)
                {
                    case View.Details:
                        (this._ButtonView.SubItems[Strings.PRMenuItems.Details.Name] as ButtonItem).Checked = false;
                        break;
                    case View.LargeIcon:
                        (this._ButtonView.SubItems[Strings.PRMenuItems.LargeIcon.Name] as ButtonItem).Checked = false;
                        break;
                    case View.List:
                        (this._ButtonView.SubItems[Strings.PRMenuItems.List.Name] as ButtonItem).Checked = false;
                        break;
                    case View.SmallIcon:
                        (this._ButtonView.SubItems[Strings.PRMenuItems.SmallIcon.Name] as ButtonItem).Checked = false;
                        break;
                }
                LVMItem.Checked = !LVMItem.Checked;
                // Tag holds a boxed ViewType; Convert.ToInt16 yields its numeric value, which is
                // cast back to ViewType.
                switch ((ViewType)Convert.ToInt16(LVMItem.Tag))
                {
                    case ViewType.Details:
                        FM_ListView.View = View.Details;
                        break;
                    case ViewType.LargeIcon:
                        FM_ListView.View = View.LargeIcon;
                        break;
                    case ViewType.SmallIcon:
                        FM_ListView.View = View.SmallIcon;
                        break;
                    case ViewType.List:
                        FM_ListView.View = View.List;
                        break;
                }
            }
        }
        /// <summary>
        /// One PopupOpen handler serves both list menus and acts only while the list has focus. The
        /// entries present tell the menus apart: the blank menu has Paste, New Folder and New
        /// Field, and the item menu has Open, Properties, Copy and Cut. A group is synced only when
        /// all its entries exist. Entries copy the matching toolbar buttons' Enabled state, so
        /// those buttons must be set first, as FM_ListView_MouseDown does before Popup.
        /// </summary>
        private void LViewMenu_PopupOpen(object sender, EventArgs e)
        {
            PopupItem LViewMenuItem = sender as PopupItem;
            
            if (FM_ListView.Focused)
            {
                if (LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Paste.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.New_Folder.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.New_Field.Name))
                {
                    LViewMenuItem.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = this.btnPaste.Enabled;
                    LViewMenuItem.SubItems[Strings.PRMenuItems.New_Folder.Name].Enabled = this.btnNewFolder.Enabled;
                    LViewMenuItem.SubItems[Strings.PRMenuItems.New_Field.Name].Enabled = this.btnNewItem.Enabled;
                }
                
                ListViewItem LViewitem;
                LViewitem = FM_ListView.FocusedItem;
                // Item entries are synced from the focused item. With no focused item, or one with
                // no tree node in Tag, they keep their previous states. Field and folder items get
                // the same four entries.
                if (LViewitem != null)
                {
                    PRTreenode SelNode = LViewitem.Tag as PRTreenode;
                    if (SelNode!= null)
                    {
                        if (SelNode.NodeType == PRNodeType.Field)
                        {
                            if(LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Open.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Properties.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Copy.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Cut.Name))
                            {
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Open.Name].Enabled = this.btnOpen.Enabled;
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Properties.Name].Enabled = this.btItemPro.Enabled;
                                
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Copy.Name].Enabled = this.btnCopy.Enabled;
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Cut.Name].Enabled = this.btnCut.Enabled;
                                
                            }
                        }
                        else if (SelNode.NodeType == PRNodeType.Folder)
                        {
                            if(LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Open.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Properties.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Copy.Name) && LViewMenuItem.SubItems.Contains(Strings.PRMenuItems.Cut.Name))
                            {
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Open.Name].Enabled = this.btnOpen.Enabled;
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Properties.Name].Enabled = this.btItemPro.Enabled;
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Copy.Name].Enabled = this.btnCopy.Enabled;
                                LViewMenuItem.SubItems[Strings.PRMenuItems.Cut.Name].Enabled = this.btnCut.Enabled;
                                
                            }
                        }
                    }
                  

                }

            }
        }

        /// <summary>
        /// Builds the right-click menu for list items once, under BtnListViewItemName, behind the
        /// same early-return guard as the blank menu. Entries run Open, Rename, Delete, Cut, Copy,
        /// Properties, each wired to the matching toolbar button's click handler.
        /// </summary>
        private void SetLViewItemRMenu()
        {
            
            if (this.contextMenuBar1.Items.Contains(Strings.UIStr.BtnListViewItemName))
                return; 

                // 创建右击菜单的项目

                ButtonItem btnRClick = new ButtonItem(Strings.UIStr.BtnListViewItemName, Strings.UIStr.BtnListViewItemText);
                this.contextMenuBar1.Items.Add(btnRClick);

                this.SetPopMenuStyle(this.contextMenuBar1);

            
            ButtonItem BtItmOpen =Strings.PRMenuItems.Open;
            BtItmOpen.Image = Properties.Resources.Open;
            BtItmOpen.Click += new EventHandler(this.btnOpen_Click);
            btnRClick.SubItems.Add(BtItmOpen);


            ButtonItem BtItmRename = Strings.PRMenuItems.Rename;
            BtItmRename.BeginGroup = true;
            BtItmRename.Image = Properties.Resources.Rename;
            BtItmRename.Click += new EventHandler(this.btnRename_Click);
            btnRClick.SubItems.Add(BtItmRename);

            ButtonItem BtItmDelete = Strings.PRMenuItems.Delete;
            BtItmDelete.Image = Properties.Resources.DeleteField;
            BtItmDelete.Click += new EventHandler(this.btnDelete_Click);
            btnRClick.SubItems.Add(BtItmDelete);

            ButtonItem BtItmCut = Strings.PRMenuItems.Cut;
            // Cut and Copy carry their TreeNodeOperate value in Tag.
            BtItmCut.Tag = TreeNodeOperate.Cut;
            BtItmCut.BeginGroup = true;
            BtItmCut.Click += new EventHandler(this.btnCut_Click);
            BtItmCut.Image = Properties.Resources.Cut;
            btnRClick.SubItems.Add(BtItmCut);

            ButtonItem BtItmCopy = Strings.PRMenuItems.Copy;
            BtItmCopy.Tag = TreeNodeOperate.Copy;
            BtItmCopy.Image = Properties.Resources.Copy;
            BtItmCopy.Click += new EventHandler(this.btnCopy_Click);
            btnRClick.SubItems.Add(BtItmCopy);

            ButtonItem BtItmPro = Strings.PRMenuItems.Properties;
            BtItmPro.Image = Properties.Resources.Properties;
            BtItmPro.Click += new EventHandler(this.btItemPro_Click);
            btnRClick.SubItems.Add(BtItmPro);

            btnRClick.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.LViewMenu_PopupOpen);


        }
        #endregion

        #region ListView列表头相关

        /// <summary>
        /// Rebuilds the list's columns from scratch: name 100, created 150, modified 150 and
        /// comments 100 pixels, in that order. Clearing first keeps repeated calls from duplicating
        /// columns. HeaderTag is set to true on every call.
        /// </summary>
        private void CreatColumnHeader()
		{
			HeaderTag = true;
			//重新创建列表头
			FM_ListView.Columns.Clear();
			FM_ListView.Columns.Add(Strings.UIStr.ColName, 100, HorizontalAlignment.Left);
			FM_ListView.Columns.Add(Strings.UIStr.ColDataCreated, 150, HorizontalAlignment.Center);
			FM_ListView.Columns.Add(Strings.UIStr.ColDataModified, 150, HorizontalAlignment.Center);
			FM_ListView.Columns.Add(Strings.UIStr.ColComments, 100, HorizontalAlignment.Center);
		}
		
		private void FM_ListView_ColumnHeaderRightClick(object sender, System.EventArgs e)
		{
			
		}
		
		private void LViewHeaderRClick(object sender,System.EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Toggles the sender's check mark. Checking appends a column whose name and header text
		/// are the item's text. Unchecking sets the first column's width to 60 pixels and removes
		/// no column.
		/// </summary>
		private void LVHeaderItem_RClick(object sender,System.EventArgs e)
		{
			MenuItem LVHeaderRItem=sender as MenuItem;
			LVHeaderRItem.Checked=!LVHeaderRItem.Checked;
			if(!LVHeaderRItem.Checked)
			{
				this.FM_ListView.Columns[0].Width=60;
			}
			if(LVHeaderRItem.Checked)
			{
				ColumnHeader CLHead=new ColumnHeader();
				CLHead.Name = LVHeaderRItem.Text;
				CLHead.Text = LVHeaderRItem.Text;
				this.FM_ListView.Columns.Add(CLHead);
			}
		}
		#endregion



		/// <summary>
		/// Flips panelEx1's visibility on every splitter change instead of reading the new expanded
		/// state. The panel therefore follows the splitter only if both start in matching states.
		/// </summary>
		private void expandableSplitter1_ExpandedChanged(object sender, DevComponents.DotNetBar.ExpandedChangeEventArgs e)
		{
			panelEx1.Visible = !panelEx1.Visible ;
		}

		/// <summary>
		/// The root node, Nodes[0], cannot be renamed; its edit is cancelled. For any other node,
		/// the current text is saved in OldTreeNodeText and ISCManager.DisableShortCutKey is called
		/// before editing starts.
		/// </summary>
		private void FieldTreeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			if(!FieldTreeView.SelectedNode.Equals(FieldTreeView.Nodes[0]))
			{
				//记住修改之前的值
				OldTreeNodeText = FieldTreeView.SelectedNode.Text;
                ISCManager.DisableShortCutKey();
				
			}
			else
			{
				e.CancelEdit = true ;
			}
		}
		
        /// <summary>
        /// 响应双击事件，以查看字段
        /// </summary>
        /// <param name="sender">消息发送者</param>
        /// <param name="e">事件</param>
		private void FieldTreeView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left double-click on a node whose Tag is ItemDataInfo opens anything. Folders
			// and empty space are ignored.
			if(e.Button != MouseButtons.Left)
				return;
			TreeNode node = FieldTreeView.GetNodeAt(new Point(e.X, e.Y));
			
			if(node == null || !(node.Tag is ItemDataInfo))
				return;
			
			// Reuses the Open button's handler with a new object as sender.
			btnOpen_Click( new object(), new EventArgs());
		}
	}
}
