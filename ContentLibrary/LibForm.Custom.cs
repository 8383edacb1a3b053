/*
 * Loads the content library tree through a PRService action, lists the children of the selected
 * tree node in CL_ListView, and drives the preview pane. On load, the tree is built first. Saved
 * window and pane settings are then restored through ContentLibraryUtility, including re-selecting
 * the last folder, and the menus are adjusted to match that selection. SaveLibraryFormSetting
 * writes the same LibraryFormLastParam fields back. Double-clicking or pressing Enter on a list
 * row opens ItemEditor for items, or selects the matching tree node for folders, which refills the
 * list through AfterSelect.
 */
using System;
using System.Collections.Generic;
using DataControlUtility;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using PRApplicationlib;
using DataStruct;
using DataStruct.Strings;
using DataControlUtility.Controls;

namespace ContentLibrary
{
    public partial class LibraryForm : Form
    {
        #region Definations

        /// <summary>
        /// Request and reply for the PRService call in LoadTreeView; replaced on each call, and
        /// ParseService writes ActionState and Result back into it.
        /// </summary>
        private ActionStruct Acs;
        private TreeNodeOperate NodeOperate;

        private DevComponents.DotNetBar.ButtonItem LVMenuItem1;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem2;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem0;
        private DevComponents.DotNetBar.ContextMenuBar LViewHeaderMenu;
        private DevComponents.DotNetBar.ContextMenuBar LViewBlankMenu;
        private DevComponents.DotNetBar.ContextMenuBar LViewItemMenu;
        private DevComponents.DotNetBar.Bar barStandar;
        private DevComponents.DotNetBar.ButtonItem BtnNewItem;
        private DevComponents.DotNetBar.ButtonItem BtNewFolder;
        private DevComponents.DotNetBar.ButtonItem BtnConSearch;
        private DevComponents.DotNetBar.ButtonItem BtnCut;
        private DevComponents.DotNetBar.ButtonItem BtnCopy;
        private DevComponents.DotNetBar.ButtonItem BtnPaste;
        /// <summary>
        /// Shows the contents of the selected tree node; each row's Tag holds the PRTreenode it
        /// stands for, which the double-click and Enter handlers read back.
        /// </summary>
        private DataControlUtility.Controls.ListViewEx CL_ListView;
        /// <summary>
        /// Rows added in AfterSelect carry four strings in this column order: name, created time,
        /// modified time, and summary or comment.
        /// </summary>
        public System.Windows.Forms.ColumnHeader clHeaderName;
        public System.Windows.Forms.ColumnHeader clHCreateTime;
        public System.Windows.Forms.ColumnHeader clHModifytime;
        public System.Windows.Forms.ColumnHeader clHComment;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btEdit;
        private DevComponents.DotNetBar.ButtonItem btHelp;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.ButtonItem btFile;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.ButtonItem btOpen;
        private DevComponents.DotNetBar.ButtonItem btExit;
        private DevComponents.DotNetBar.ButtonItem btnItmCut;
        private DevComponents.DotNetBar.ButtonItem btnItmCopy;
        private DevComponents.DotNetBar.ButtonItem btnItmPaste;
        private DevComponents.DotNetBar.ButtonItem btnHelp;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList DragimageList;
        private DevComponents.DotNetBar.ButtonItem btnNewFolder;
        private DevComponents.DotNetBar.ButtonItem btNewItem;
        private DevComponents.DotNetBar.ButtonItem btContentSearch;
        private DevComponents.DotNetBar.ButtonItem btnItmDelete;
        private DevComponents.DotNetBar.ButtonItem btRename;
        private DevComponents.DotNetBar.ButtonItem btnOpen;
        private DevComponents.DotNetBar.ButtonItem btnReName;
        private DevComponents.DotNetBar.ButtonItem btTools;
        private DevComponents.DotNetBar.ButtonItem btItmBackup;
        private DevComponents.DotNetBar.ButtonItem btItmRestore;
        private DevComponents.DotNetBar.ButtonItem btItmPR;
        private DevComponents.DotNetBar.ButtonItem btItmAbout;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Nodes[0] is the library root; folder nodes carry a CategoryInfo in Tag and item nodes an
        /// ItemDataInfo, and the handlers below cast Tag on that basis.
        /// </summary>
        private DataControlUtility.Controls.NavTreeView LibraryTreeView;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.ButtonItem btItemPro;
        /// <summary>
        /// Preview container; its size is saved and restored with the form settings, and it is
        /// handed to ItemEditor when an item is edited.
        /// </summary>
        private OfficeContainer.OfficeContainer LibPROfficeC;
        private DevComponents.DotNetBar.ButtonItem btnItmPasteShortcut;
        private DevComponents.DotNetBar.Bar StatusBar;
        private DevComponents.DotNetBar.LabelItem labelStatus;
        private DevComponents.DotNetBar.ButtonItem btnUp;
        private DevComponents.DotNetBar.ButtonItem btnBack;
        private DevComponents.DotNetBar.ButtonItem btnForward;
        private DevComponents.DotNetBar.ButtonItem btnFolders;
        private System.Windows.Forms.ImageList imageList2;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;

        /// <summary>
        /// Wraps _ButtonView, which SetButtonView fills once; LoadLibraryFormSetting checks it for
        /// null before touching its sub items.
        /// </summary>
        private ButtonItem ButtonView
        {
            get { return _ButtonView; }
            set { _ButtonView = value; }
        }

        public ContextMenu contextMenu1
        {
            get { return contextMenu1_; }
        }
        public ContextMenu contextMenu2
        {
            get { return contextMenu2_; }
        }
        #endregion

        #region  LibraryForm Override Functions

        /// <summary>
        /// Order matters: the tree must exist before LoadLibraryFormSetting searches it for the
        /// saved folder, and SelectTypeAndMenu runs after the restore so that the menu state
        /// matches the restored selection rather than the default one.
        /// </summary>
        private void LibraryForm_Load(object sender, System.EventArgs e)
        {
            LibraryTreeView.Font = CL_ListView.Font = ConstVariablesStr.PRFont;
            SetOfficeVersion();

            // A failed tree load only shows a message; the form still opens with an empty tree,
            // and the later steps still run.
            if (!LoadTreeView())
            {
                //内容库树根节点未找到！
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._CL_Error_LoadLibraryTree, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Sets the preview's initial state before any node is selected.
            ShowPreView(ShowPreVariety.OnLoad, null);
            CreatColumnHeader();
            SetToolBarIcon();
            // 恢复内容库界面的状态
            LoadLibraryFormSetting();
            // 恢复完成后,开始调整toolbar菜单的状态
            SelectTypeAndMenu((PRTreenode)LibraryTreeView.SelectedNode);
            //
            ISCManager = new ShortCutKeyManager(new ButtonItem[] { btnItmCut, btnItmCopy, btnItmPaste });
        }

        /// <summary>
        /// Reads the previously saved parameters first so that a minimized window does not
        /// overwrite the stored geometry. When minimized, the old state, location and size are
        /// copied over; if no earlier settings exist, those fields keep their defaults. Pane sizes,
        /// list view mode and the selected folder are always taken from the current form. Returns
        /// the result of the save call.
        /// </summary>
        private bool SaveLibraryFormSetting()
        {
            bool ret = false;
            LibraryFormLastParam p = new LibraryFormLastParam();

            LibraryFormLastParam tempParam=null;
            // The return value of this load is ignored; only tempParam is used, and it stays null
            // when nothing could be loaded.
            ContentLibraryUtility.LoadLibaryFormSetting(ActionID.LoadLibraryFormParamFile, out tempParam);

            p.IsLastExpanded = panelEx1.Visible;
            //假如还是最小化的状态,那么isForceMinimized为真,不做设置,
            //只是将之前的状态数据再保存一遍
            // 应该根据当前是否最小化状态 选择FormStatus
            if (!(this.WindowState==FormWindowState.Minimized))
            {
                // Normal or Maximized windows store their current geometry; Minimized never does,
                // so a later restore cannot bring the form back minimized.
                p.LastFormWindowState = WindowState;
                p.LastFormLocation = Location;
                p.LastFormSize = this.Size;
            }
            else if (tempParam != null)
            {
                p.LastFormWindowState = tempParam.LastFormWindowState;
                p.LastFormLocation = tempParam.LastFormLocation;
                p.LastFormSize = tempParam.LastFormSize;
            }

            p.LastLeftPaneSize = panelEx1.Size;
            // Panel1's height is what LoadLibraryFormSetting later writes into SplitterDistance.
            p.LastListViewSize = new Size(splitContainer1.Panel1.Width, splitContainer1.Panel1.Height);
            p.LastListViewState = CL_ListView.View;
            p.LastPreViewSize = new Size(splitContainer1.Panel2.Width, splitContainer1.Panel2.Height);

            // Only a folder ID is saved: a selected folder gives its own CategoryID, and a
            // selected item gives its parent folder's. The root (Level 0) is never saved, so
            // selecting the root or an item directly under it leaves LastSelectedNodeID unset.
            PRTreenode SelectedTreeNode = (PRTreenode)LibraryTreeView.SelectedNode;
            if (SelectedTreeNode != null)
            {
                if (SelectedTreeNode.NodeType == PRNodeType.Folder)
                {
                    if (SelectedTreeNode.Level != 0)
                    {
                        CategoryInfo info = SelectedTreeNode.Tag as CategoryInfo;
                        p.LastSelectedNodeID = info.CategoryID;
                    }
                }
                else if (SelectedTreeNode.NodeType == PRNodeType.Item)
                {
                    // Example: an item whose parent is at Level 2 saves that parent's CategoryID;
                    // an item directly under the root (parent Level 0) saves nothing.
                    if (SelectedTreeNode.Parent != null && SelectedTreeNode.Parent.Level != 0)
                    {
                        CategoryInfo info = SelectedTreeNode.Parent.Tag as CategoryInfo;
                        p.LastSelectedNodeID = info.CategoryID;

                    }
                }
            }

            // Written under SaveLibraryFormParamFile, the counterpart of the
            // LoadLibraryFormParamFile action used in both the read above and
            // LoadLibraryFormSetting.
            ret = ContentLibraryUtility.SaveLibaryFormSetting(p, ActionID.SaveLibraryFormParamFile);
            return ret;
        }

        /// <summary>
        /// Applies saved settings to the form; if none were loaded (p is null), nothing is changed
        /// except InitialNavigater. Empty sizes and an empty location are treated as "not saved"
        /// and skipped. Returns the loader's own result, not whether any field was applied.
        /// </summary>
        private bool LoadLibraryFormSetting()
        {
            bool ret = false;
            LibraryFormLastParam p = null;
            ret = ContentLibraryUtility.LoadLibaryFormSetting(ActionID.LoadLibraryFormParamFile, out p);
            if (p != null)
            {
                panelEx1.Visible = p.IsLastExpanded;

                // The window state is restored only together with a saved location; without one,
                // the form starts centred and Normal.
                if (!p.LastFormLocation.IsEmpty)
                {
                    StartPosition = FormStartPosition.Manual;
                    this.Location = p.LastFormLocation;

                    this.WindowState = p.LastFormWindowState;
                }
                else
                {
                    StartPosition = FormStartPosition.CenterScreen;
                    this.WindowState = FormWindowState.Normal;
                }
                if (!p.LastFormSize.IsEmpty)
                    this.Size = p.LastFormSize;

                if (!p.LastLeftPaneSize.IsEmpty)
                    panelEx1.Size = p.LastLeftPaneSize;

                if (!p.LastListViewSize.IsEmpty)
                {
                    // The saved Panel1 height becomes the splitter distance, mirroring how
                    // SaveLibraryFormSetting stored it.
                    splitContainer1.SplitterDistance = p.LastListViewSize.Height;
                }


                // The view mode is set before SetButtonView so that the View sub items are built
                // with their Checked flags matching it.
                this.CL_ListView.View = p.LastListViewState;
                SetButtonView();

                // Details is unchecked, then the sub item keyed by the saved View's enum name is
                // checked; e.g. View.List looks up "List". If the saved mode is Details, it ends
                // up checked again.
                if (ButtonView != null)
                {
                    (ButtonView.SubItems[PRMenuItems.Details.Name] as ButtonItem).Checked = false;
                    (ButtonView.SubItems[p.LastListViewState.ToString()] as ButtonItem).Checked = true;
                }

                if (!p.LastPreViewSize.IsEmpty)
                    LibPROfficeC.Size = p.LastPreViewSize;
                // Without a saved folder ID, the new-folder and new-item buttons are disabled.
                // With an ID that the search finds but returns as a null node, they are disabled
                // too. When the search returns false, the buttons are left as they were.
                if (p.LastSelectedNodeID != null && p.LastSelectedNodeID != "")
                {
                    TreeNode node;

                    if (ContentLibraryUtility.GetFolderNodeByID(p.LastSelectedNodeID, LibraryTreeView.TopNode, out node))
                    {
                        if (node != null)
                        {
                            // Selecting the node raises AfterSelect, which fills CL_ListView with
                            // that folder's children before it is expanded.
                            this.LibraryTreeView.SelectedNode = node;
                            this.LibraryTreeView.SelectedNode.Expand();
                        }
                        else
                        {
                            buttonItem6.Enabled = btnNewFolder.Enabled = BtNewFolder.Enabled = btNewItem.Enabled = BtnNewItem.Enabled = false;
                        }
                    }
                }
                else
                {
                    buttonItem6.Enabled = btnNewFolder.Enabled = BtNewFolder.Enabled = btNewItem.Enabled = BtnNewItem.Enabled = false;
                }
            }
            // Runs whether or not settings were found, after any restored selection is in place.
            this.LibraryTreeView.InitialNavigater();
            return ret;
        }

       

        /// <summary>
        /// Builds the View menu and its four sub items only once; later calls do nothing because
        /// _ButtonView is already set. Each sub item routes its click to LVMenuItem_Click, carries
        /// its ViewType in Tag, and starts checked only if it matches CL_ListView.View at build
        /// time.
        /// </summary>
        private void SetButtonView()
        {
            if (_ButtonView == null)
            {       
                    _ButtonView = PRMenuItems.View;

                    // details subitem
                    ButtonItem item = PRMenuItems.Details;
                    item.Click += new EventHandler(LVMenuItem_Click);
                    item.Checked = CL_ListView.View == View.Details;
                    item.Tag = ViewType.Details;
                    _ButtonView.SubItems.Add(item);
                    // large icon sub item
                    item = PRMenuItems.LargeIcon;
                    item.Click += new EventHandler(LVMenuItem_Click);
                    item.Checked = CL_ListView.View == View.LargeIcon;
                    item.Tag = ViewType.LargeIcon;
                    _ButtonView.SubItems.Add(item);
                    // small icon sub item
                    item = PRMenuItems.SmallIcon;
                    item.Click += new EventHandler(LVMenuItem_Click);
                    item.Checked = CL_ListView.View == View.SmallIcon;
                    item.Tag = ViewType.SmallIcon;
                    _ButtonView.SubItems.Add(item);
                    // list sub item
                    item = PRMenuItems.List;
                    item.Click += new EventHandler(LVMenuItem_Click);
                    item.Checked = CL_ListView.View == View.List;
                    item.Tag = ViewType.List;
                    _ButtonView.SubItems.Add(item);
            }
        }

        /// <summary>
        /// Clears the tree and sends a placeholder root, wrapped in a ShareDataOperatorParam with
        /// the LoadContentLibraryTreeView mode, to a new PRService. Returns true only when the
        /// action reports RunSuccessed and Result is a PRTreenode. That node, not the placeholder,
        /// is forced to Folder type, given image 0, expanded and sorted. Acs and Prs are replaced
        /// on every call.
        /// </summary>
        private bool LoadTreeView()
        {
            bool ret = false;
            LibraryTreeView.Nodes.Clear();
            TreeNode rootNode = new PRTreenode(PRNodeType.Folder, MsgBoxStr._CL_RootNodeTxt, "", "", ""); ;
            ShareDataOperatorParam param = new ShareDataOperatorParam();
            param.OperateMode = ShareDataOperatorMode.LoadContentLibraryTreeView;
            param.RootTreeNode = rootNode as PRTreenode;
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.LoadContentLibraryTreeView;
            Acs.Message = "";
            Acs.ActionState = State.Running;
            Acs.ParameterData = param;

            Prs = new PRService();
            
            // Passed by ref so that the service can write the resulting state and tree back into
            // Acs.
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == DataStruct.State.RunSuccessed)
            {

                if (Acs.Result != null)
                {
                    TreeNode GetNode = Acs.Result as TreeNode;
                    PRTreenode proot = GetNode as PRTreenode;
                    if (proot != null)
                    {
                        proot.NodeType = PRNodeType.Folder;
                        LibraryTreeView.Nodes.Add(proot);
                        LibraryTreeView.Nodes[0].ImageIndex = 0;
                        LibraryTreeView.Nodes[0].Expand();
                        // The sorter is assigned before Sort so that the root's children are
                        // ordered by TreeViewSorter.
                        LibraryTreeView.TreeViewNodeSorter = new TreeViewSorter();
                        LibraryTreeView.Sort();

                        ret = true;
                    }
                }
            }
            return ret;
        }

        #endregion
        #region LibraryTreeView Events Handler

        /// <summary>
        /// Before the selection moves, any label edit on the current node is ended with
        /// EndEdit(false), which keeps the edited text rather than cancelling it.
        /// </summary>
        private void LibraryTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeView tree = sender as TreeView;
            if (tree.SelectedNode != null)
            {
                //如果有正在编辑的节点取消编辑
                if (tree.SelectedNode.IsEditing == true)
                {
                    tree.SelectedNode.EndEdit(false);
                }
            }
        }

        /// <summary>
        /// Clears the list and recreates the columns if none exist. A folder lists one row per
        /// direct child: subfolders use image 0 and an empty fourth column, items use image 1 and
        /// the node's Summary. An item is listed alone and previewed, but only if its file check
        /// passes. SelectTypeAndMenu runs afterwards for both types.
        /// </summary>
        private void LibraryTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = LibraryTreeView.SelectedNode;
            if(node == null)return;
            PRTreenode NodeS = (PRTreenode)node;
            if (NodeS != null)
            {
                // Cleared before the type switch, so an item whose file check fails leaves the
                // list empty.
                CL_ListView.Items.Clear();
                if (CL_ListView.Columns.Count == 0)
                {
                    CreatColumnHeader();
                }
                switch (NodeS.NodeType)
                {
                    case PRNodeType.Folder:
                        ShowPreView(ShowPreVariety.OnAfterSelect, null);
                        if (NodeS.Nodes.Count > 0)
                        {
                            // Every child must be a PRTreenode; the foreach cast throws
                            // InvalidCastException otherwise. Grandchildren are not listed.
                            foreach (PRTreenode propertyNode in NodeS.Nodes)
                            {
                                if (propertyNode != null)
                                { 
                                    if (propertyNode.NodeType == PRNodeType.Folder)
                                    {
                                        CategoryInfo info = propertyNode.Tag as CategoryInfo;

                                        string name = info.CategoryName;
                                        string create = info.CreatedTime;
                                        string modify = info.LastModifyTime;
                                        // Folders have no summary, so the fourth column gets an
                                        // empty string.
                                        string[] str = new string[4] { name, create, modify, "" };
                                        ListViewItem tempitem = new ListViewItem(str);
                                        tempitem.ImageIndex = 0;
                                        tempitem.Tag = propertyNode;
                                        CL_ListView.AddItem(tempitem);
                                    }
                                    else if (propertyNode.NodeType == PRNodeType.Item)
                                    {
                                        ItemDataInfo info = propertyNode.Tag as ItemDataInfo;

                                        string name = info.DataName;
                                        string create = info.CreatedTime;
                                        string modify = info.LastModifyTime;
                                        string summary = propertyNode.Summary;
                                        string[] str = new string[4] { name, create, modify,summary};
                                        ListViewItem tempitem = new ListViewItem(str);
                                        tempitem.ImageIndex = 1;
                                        tempitem.Tag = propertyNode;
                                        CL_ListView.AddItem(tempitem);
                                    }
                                }
                            }
                        }
                        CL_ListView.Refresh();
                        break;
                    case PRNodeType.Item:
                        string error = null;

                        //依据treenode结构,打开文件可能不能满足需求
                        //File不存在时, error将是副本本身的路径,提示

                        ActionID aid = ActionID.LoadContentLibraryTreeView;
                        // On failure, the warning appears only when error is non-empty; a failure
                        // with no error text shows nothing and skips the preview.
                        if (!ContentLibraryUtility.CheckSelItemFile(node, aid, out error))
                        {
                            if (!string.IsNullOrEmpty(error))
                            {
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(MsgBoxStr._Warning_RemoveItemFromDisk, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            ItemDataInfo info = (NodeS.Tag as ItemDataInfo);
                            // The preview is first called with null, as in the folder branch,
                            // before it is given the item's DataPath.
                            ShowPreView(ShowPreVariety.OnAfterSelect, null);
                            ShowPreView(ShowPreVariety.OnAfterSelect, info.DataPath);
                            string name = info.DataName;
                            string create = info.CreatedTime;
                            string modify = info.LastModifyTime;
                            string summary = NodeS.Summary;
                            string[] str = new string[] { name, create, modify, summary };
                            ListViewItem tempitem = new ListViewItem(str);
                            tempitem.ImageIndex = 1;
                            tempitem.Tag = NodeS;
                            CL_ListView.AddItem(tempitem);                           
                            CL_ListView.Refresh();
                        }
                        break;
                }
            }
            //描述: 这个函数SelectTypeAndMenu()用于调整菜单的enable?属性
            SelectTypeAndMenu(NodeS);

        }
        
        //修改树节点Name时调用 更新CL_ListView
        private void ReFillListView(string NewName,MouseEventArgs e)
        {

            // The point must lie over a list row; GetItemAt returns null otherwise and the next
            // line throws. Only the name column is updated.
            ListViewItem Itemnew = CL_ListView.GetItemAt(e.X, e.Y);
            Itemnew.SubItems[0].Text = NewName;
            CL_ListView.Refresh();
        }
        #endregion

        #region CL_ListView Events Handler   
        /// <summary>
        /// Only the left button acts. An item row opens ItemEditor with the row's node, its parent
        /// folder, the root and the current row names; on OK, the row's first three columns and Tag
        /// are taken from ResultNode. A folder row selects that node in the tree, which refills the
        /// list through AfterSelect.
        /// </summary>
        private void CL_ListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            ListViewItem Item = CL_ListView.GetItemAt(e.X, e.Y);

            if (Item != null)
            {
                //依据treenode结构,从CL_ListView的子项中得到nodeitem
                PRTreenode NodeS = Item.Tag as PRTreenode;
                if (NodeS != null)
                {
                    if (NodeS.NodeType == PRNodeType.Item)
                    {
                        
                        ItemEditor frm = new ItemEditor();
                        frm.IsNewItem = false;
                        // The array is sized to the row count, but only rows with a non-empty Name
                        // are packed into it from index 0. Example: with 5 rows, 2 of them
                        // unnamed, slots 0–2 are filled and 3–4 stay null.
                        string[] items=new string[CL_ListView.Items.Count];
                        int j=0;
                        foreach (ListViewItem litem in CL_ListView.Items)
                        {
                            if (litem.Name!= "")
                            {
                                items[j] = litem.Name;
                                j++;                            
                            }
                            
                        }
                        string oldName = Item.SubItems[0].Text;
                        frm.OldDataName = oldName ;
                        frm.DataIDList = items;

                        // The folder that holds the item is passed as the parent node.
                        frm.ParentNode = NodeS.Parent;
                        frm.CL_EditingNode = NodeS;
                        frm.LibPROfficeC = this.LibPROfficeC;
                        frm.CL_ListView = CL_ListView;

                        frm.InItemData = NodeS.Tag as ItemDataInfo;

                        frm.RootNode = LibraryTreeView.Nodes[0];

                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        frm.ShowDialogWith(Username, Organization, ProductID);
                        // The summary column is not updated here; it keeps its old text until the
                        // list is refilled.
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            NodeS = frm.ResultNode;
                            ItemDataInfo IInfo = NodeS.Tag as ItemDataInfo;

                            Item.SubItems[0].Text = IInfo.DataName;
                            Item.SubItems[1].Text = IInfo.CreatedTime; 
                            Item.SubItems[2].Text = IInfo.LastModifyTime;
                            Item.Tag = NodeS;
                            CL_ListView.Refresh();
                        }
                    }
                    else if (NodeS.NodeType == PRNodeType.Folder)
                    {
                        // Setting SelectedNode raises AfterSelect, which clears and refills
                        // CL_ListView with this folder's children.
                        LibraryTreeView.SelectedNode = NodeS;
                        LibraryTreeView.EndUpdate();
                        CL_ListView.Refresh();
                        // 调整菜单
                        MenuToolbarControl(3);
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the double-click behaviour for the ConstVariablesStr.EnterR key, acting on
        /// FocusedItem instead of the row under the mouse. The two handlers perform the same steps,
        /// so a change to one needs the same change in the other.
        /// </summary>
        private void CL_ListView_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != ConstVariablesStr.EnterR) return;
            ListViewItem Item = CL_ListView.FocusedItem;
            if (Item != null)
            {
                //依据treenode结构,从CL_ListView的子项中得到nodeitem
                PRTreenode NodeS = Item.Tag as PRTreenode;
                if (NodeS != null)
                {
                    if (NodeS.NodeType == PRNodeType.Item)
                    {
                        ItemEditor frm = new ItemEditor();
                        frm.IsNewItem = false;
                        // Same packing as the double-click handler: non-empty Names fill from
                        // index 0, and the remaining slots stay null.
                        string[] items = new string[CL_ListView.Items.Count];
                        int j = 0;
                        foreach (ListViewItem litem in CL_ListView.Items)
                        {
                            if (litem.Name != "")
                            {
                                items[j] = litem.Name;
                                j++;
                            }

                        }
                        string oldName = Item.SubItems[0].Text;
                        frm.OldDataName = oldName;
                        frm.DataIDList = items;

                        frm.ParentNode = NodeS.Parent;
                        frm.CL_EditingNode = NodeS;
                        frm.LibPROfficeC = this.LibPROfficeC;
                        frm.CL_ListView = CL_ListView;

                        frm.InItemData = NodeS.Tag as ItemDataInfo;
                        
                        frm.RootNode = LibraryTreeView.Nodes[0];

                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        frm.ShowDialogWith(Username, Organization, ProductID);
                        // As with double-click, only the name, created and modified columns and
                        // the Tag are refreshed on OK.
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            NodeS = frm.ResultNode;
                            ItemDataInfo IInfo = NodeS.Tag as ItemDataInfo;

                            Item.SubItems[0].Text = IInfo.DataName;
                            Item.SubItems[1].Text = IInfo.CreatedTime;
                            Item.SubItems[2].Text = IInfo.LastModifyTime;
                            Item.Tag = NodeS;
                            CL_ListView.Refresh();
                        }
                    }
                    else if (NodeS.NodeType == PRNodeType.Folder)
                    {
                        // Selecting the folder in the tree triggers AfterSelect, which repopulates
                        // the list before the menus are adjusted.
                        LibraryTreeView.SelectedNode = NodeS;
                        LibraryTreeView.EndUpdate();
                        CL_ListView.Refresh();
                        // 调整菜单
                        MenuToolbarControl(3);
                    }
                }
            }
        }

        private void CL_ListView_MouseClick(object sender, MouseEventArgs e)
        {
            
        }
        #endregion
    }
}
