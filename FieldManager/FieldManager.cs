/*
 * Shows a tree of folders and shared field items, lists the selected node's children in a list
 * view, previews an item's file, and saves and restores the window layout. FieldManager_Load first
 * builds the tree through a service request, then sets up the view and restores the saved layout,
 * which may select a node. Selecting a node in FieldTreeView_AfterSelect refills the list and
 * preview. Edits made in the content search dialog are passed on to this form's subscribers, and a
 * successful edit rebuilds the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataStruct;
using PRXMLClass;
using DevComponents.DotNetBar;
using PRApplicationlib;
using System.Drawing;
using DataControlUtility;

namespace FieldManager
{
    /// <summary>
    /// Signature for callbacks that receive a field value edit described by an EditFieldValueArgs.
    /// </summary>
    public delegate void FieldManageChange(EditFieldValueArgs e);


    public partial class FieldManager : Form
    {
        /// <summary>
        /// Subscriptions go into the fieldManageChange delegate, which SearchForm_FMChangeEvent
        /// invokes when the search dialog reports an edit.
        /// </summary>
        public event FieldManageChange FMChangeEvent
        {
            add { fieldManageChange += value; }
            remove { fieldManageChange -= value; }
        }

        /// <summary>
        /// Subscriptions are stored in the deleteFieldOperator delegate.
        /// </summary>
        public event FieldManageOperator DeleteFieldEvent
        {
            add { deleteFieldOperator += value; }
            remove { deleteFieldOperator -= value; }
        }

        /// <summary>
        /// Subscriptions are stored in the deleteFolderOperator delegate.
        /// </summary>
        public event FieldManageOperator DeleteFolderEvent
        {
            add { deleteFolderOperator += value; }
            remove { deleteFolderOperator -= value; }
        }

        /// <summary>
        /// Wraps _ButtonView, the View menu that SetButtonView builds the first time it is needed.
        /// </summary>
        private ButtonItem ButtonView
        {
            get { return _ButtonView; }
            set { _ButtonView = value; }
        }

        #region 컨텐츠 창내에서 느낄수있는 필드 매니저 이벤트 처리 #1
        /// <summary>
        /// Opens the search dialog only when the tree has at least one node, so a click on an empty
        /// tree does nothing. The dialog shares this form's list view, preview control and top tree
        /// node. After the modal dialog closes, a successful edit rebuilds the whole tree.
        /// </summary>
        private void btnConSearch_Click(object sender, EventArgs e)
        {
            ContentSearchForm CS = new ContentSearchForm();
            if (FieldTreeView != null && FieldTreeView.Nodes.Count > 0)
            {
                // Relays the dialog's edit notifications so that subscribers of this form receive
                // them as well.
                CS.FMChangeEvent += new ContentSearchForm.FieldManageChange(SearchForm_FMChangeEvent);
                CS.CL_ListView = FM_ListView;
                CS.FMPROfficeC = FieldOfficeC;
                CS.RootNode = this.FieldTreeView.TopNode;
                // Brings this window to the front before the modal dialog is shown over it.
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                CS.ShowDialog();

                if (CS.IsEditSucceed)
                {
                    // LoadTreeView clears the tree, so the previous selection is lost after a
                    // rebuild.
                    LoadTreeView();
                }
            }
        }

        /// <summary>
        /// When nothing has subscribed, the delegate is null and the edit is dropped.
        /// </summary>
        private void SearchForm_FMChangeEvent(EditFieldValueArgs e)
        {
            fieldManageChange?.Invoke(e);
        }
        #endregion

        /// <summary>
        /// Requests the folder and device tree with GET_SHAREDDATAS_ACTION, passing a new root
        /// node. If the state is OK and the result is a PRTreenode, that node becomes the tree's
        /// only top node. It returns false on a failed state, a null result or a result of another
        /// type.
        /// </summary>
        private bool LoadTreeView()
        {
            bool bReturn = false;
            // The tree is cleared before the request, so any failure leaves it empty.
            this.FieldTreeView.Nodes.Clear();
            TreeNode RootNode = new PRTreenode(PRNodeType.DeviceNode, Strings.MsgBoxStr._FM_RootNodeTxt, "", "", "");

            ShareDataOperatorParam sDOP = new ShareDataOperatorParam();
            sDOP.OperateMode = ShareDataOperatorMode.Get_Folder_Device;
            sDOP.RootTreeNode = RootNode as PRTreenode;

            // Acs and Prs are fields and are replaced on every call.
            Acs = new ActionStruct();
            Acs.ActionID = ActionID.GET_SHAREDDATAS_ACTION;
            Acs.Message = "";
            Acs.ActionState = State.REQUEST;
            Acs.ParameterData = sDOP;
            Prs = new PRService();
            // Passed by ref, so the service can write the state and result back into Acs.
            Prs.ParseService(ref Acs);

            if (Acs.ActionState == State.OK)
            {
                if (Acs.Result != null)
                {
                    TreeNode RNode = Acs.Result as TreeNode;
                    PRTreenode PRNode = RNode as PRTreenode;
                    if (PRNode != null)
                    {
                        // The returned root is set to DeviceNode, the same type the tree treats as
                        // a folder.
                        PRNode.NodeType = PRNodeType.DeviceNode;
                        FieldTreeView.Nodes.Add(PRNode);
                        FieldTreeView.Nodes[0].ImageIndex = 0;
                        FieldTreeView.Nodes[0].Expand();
                        // The sorter is set after the root has been added, and Sort reorders the
                        // whole tree.
                        FieldTreeView.TreeViewNodeSorter = new TreeViewSorter();
                        FieldTreeView.Sort();

                        bReturn = true;
                    }

                }


            }

            return bReturn;
        }
        #region 폼에 대한 각종 이벤트 처리 #2

        private void FieldManager_Load(object sender, EventArgs e)
        {
            // A chained assignment gives the tree and the list the same font.
            this.FieldTreeView.Font = this.FM_ListView.Font = Strings.ConstVariablesStr.PRFont;

            // Loading continues after the message, leaving an empty tree.
            if (!LoadTreeView())
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Strings.MsgBoxStr._FM_Error_LoadFieldmanagerTree, Strings.MsgBoxStr.InformationTitleMsg
                                                                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            CreatColumnHeader();
            SetOfficeVersion();
            SetToolBarIcon();
            this.ShowPreView(ShowPreVariety.PREVIEW, null);
            // Runs after LoadTreeView because it looks up the last selected node by ID in the
            // built tree.
            LoadFieldManagerFormSetting();

            // The cast gives null when no node is selected.
            SelectTypeAndMenu(this.FieldTreeView.SelectedNode as PRTreenode);

            ISCManager = new ShortCutKeyManager(
                btItmCut, btItmCopy, btItmPaste
                );
        }

        /// <summary>
        /// Saves the panel visibility, window bounds, pane sizes, list view mode and the category
        /// ID of the selected folder. For a selected item, its parent folder's ID is saved. Nothing
        /// is saved as the selection when the root, or an item directly under the root, is
        /// selected.
        /// </summary>
        private bool SaveFieldManagerFormSetting()
        {
            bool bReturn = false;
            LibraryFormLastParam FormSetting = new LibraryFormLastParam();
            LibraryFormLastParam resFormSetting = null;
            // The result is ignored; the earlier settings are read only so they can be reused
            // while the window is minimized, and resFormSetting may be null.
            ContentLibraryUtility.LoadLibaryFormSetting(ActionID.FIELDMANAGER_LOAD, out resFormSetting);

            FormSetting.IsLastExpanded = panelEx1.Visible;
            // A minimized window reports bounds that are no use for restoring, so in that state
            // the previously stored location, window state and size are kept. If nothing was
            // stored before, they stay at their defaults.
            if (WindowState != FormWindowState.Minimized)
            {
                FormSetting.LastFormLocation = Location;
                FormSetting.LastFormWindowState = WindowState;
                FormSetting.LastFormSize = Size;
            }
            else if (resFormSetting != null)
            {
                FormSetting.LastFormLocation = resFormSetting.LastFormLocation;
                FormSetting.LastFormWindowState = resFormSetting.LastFormWindowState;
                FormSetting.LastFormSize = resFormSetting.LastFormSize;
            }
            // The pane and splitter sizes are saved whatever the window state.
            FormSetting.LastLeftPaneSize = panelEx1.Size;
            // Only this size's Height is used on load, where it becomes the splitter distance.
            FormSetting.LastListViewSize = new Size(this.splitContainer1.Panel1.Width, this.splitContainer1.Panel1.Height);
            FormSetting.LastListViewState = FM_ListView.View;
            FormSetting.LastPreViewSize = new Size(this.splitContainer1.Panel2.Width, this.splitContainer1.Panel2.Height);

            PRTreenode pNode = this.FieldTreeView.SelectedNode as PRTreenode;
            if (pNode != null)
            {
                if (pNode.NodeType == PRNodeType.DeviceNode)
                {
                    // Level 0 is the root, which has no category ID to save.
                    if (pNode.Level != 0)
                    {
                        CategoryInfo curCategory = pNode.Tag as CategoryInfo;
                        FormSetting.LastSelectedNodeID = curCategory.CategoryID;
                    }
                }
                else if (pNode.NodeType == PRNodeType.SharedFileNode)
                {
                    if (pNode.Parent != null && pNode.Parent.Level != 0)
                    {
                        // An item's folder is its parent node.
                        CategoryInfo curCategory = pNode.Parent.Tag as CategoryInfo;
                        FormSetting.LastSelectedNodeID = curCategory.CategoryID;
                    }
                }
            }

            bReturn = ContentLibraryUtility.SaveLibaryFormSetting(FormSetting, ActionID.FIELDMANAGER_SAVE);

            return bReturn;

        }

        /// <summary>
        /// Applies the saved settings only when some were loaded. An empty Point or Size means no
        /// value was saved, so the current value is kept. It returns the load result.
        /// </summary>
        private bool LoadFieldManagerFormSetting()
        {
            bool bReturn = false;
            LibraryFormLastParam FormSetting = null;

            bReturn = ContentLibraryUtility.LoadLibaryFormSetting(ActionID.FIELDMANAGER_LOAD, out FormSetting);

            if (FormSetting != null)
            {
                this.panelEx1.Visible = FormSetting.IsLastExpanded;

                // With no saved location the form is centered and opened in the normal state.
                if (!FormSetting.LastFormLocation.IsEmpty)
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = FormSetting.LastFormLocation;
                    WindowState = FormSetting.LastFormWindowState;
                }
                else
                {
                    StartPosition = FormStartPosition.CenterScreen;
                    WindowState = FormWindowState.Normal;
                }

                if (!FormSetting.LastFormSize.IsEmpty)
                    Size = FormSetting.LastFormSize;

                if (!FormSetting.LastLeftPaneSize.IsEmpty)
                    panelEx1.Size = FormSetting.LastLeftPaneSize;

                // For example, a saved list size of 300x420 sets SplitterDistance to 420, so
                // Panel1 gets back its saved height.
                if (!FormSetting.LastListViewSize.IsEmpty)
                    this.splitContainer1.SplitterDistance = FormSetting.LastListViewSize.Height;

                this.FM_ListView.View = FormSetting.LastListViewState;

                // The menu must exist before its items are checked.
                SetButtonView();
                if (_ButtonView != null)
                {
                    ((ButtonItem)this._ButtonView.SubItems[Strings.PRMenuItems.Details.Name]).Checked = false;
                    ((ButtonItem)this._ButtonView.SubItems[FormSetting.LastListViewState.ToString()]).Checked = true;
                }

                if (!FormSetting.LastPreViewSize.IsEmpty)
                    this.FieldOfficeC.Size = FormSetting.LastPreViewSize;

                // Without a saved ID, or when the lookup finds no node, the new folder and new
                // item commands are disabled because no folder is selected. When the lookup
                // returns false, the buttons are left as they are.
                if (FormSetting.LastSelectedNodeID != null && FormSetting.LastSelectedNodeID != "")
                {
                    TreeNode fNode;
                    if (ContentLibraryUtility.GetFolderNodeByID(FormSetting.LastSelectedNodeID,
                                                        this.FieldTreeView.TopNode, out fNode))
                    {
                        if (fNode != null)
                        {
                            FieldTreeView.SelectedNode = fNode;
                            FieldTreeView.SelectedNode.Expand();
                        }
                        else
                        {
                            btItmNew.Enabled = btnNewFolder.Enabled = btItmFolder.Enabled = btnNewItem.Enabled = btItmItem.Enabled = false;
                        }
                    }
                }
                else
                {
                    btItmNew.Enabled = btnNewFolder.Enabled = btItmFolder.Enabled = btnNewItem.Enabled = btItmItem.Enabled = false;
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Builds the View menu only once. It adds four items that share LVMenuItem_Click and carry
        /// their ViewType in Tag, and checks the item that matches the list's current view.
        /// </summary>
        private void SetButtonView()
        {
            if (this._ButtonView == null)
            {
                this._ButtonView = Strings.PRMenuItems.View;

                ButtonItem ItemDetails = Strings.PRMenuItems.Details;
                ItemDetails.Click += new EventHandler(LVMenuItem_Click);
                ItemDetails.Checked = this.FM_ListView.View == View.Details;
                ItemDetails.Tag = ViewType.Details;
                this.ButtonView.SubItems.Add(ItemDetails);

                ButtonItem ItemLargeIcon = Strings.PRMenuItems.LargeIcon;
                ItemLargeIcon.Click += new EventHandler(LVMenuItem_Click);
                ItemLargeIcon.Checked = this.FM_ListView.View == View.LargeIcon;
                ItemLargeIcon.Tag = ViewType.LargeIcon;
                this.ButtonView.SubItems.Add(ItemLargeIcon);

                ButtonItem ItemSmallIcon = Strings.PRMenuItems.SmallIcon;
                ItemSmallIcon.Click += new EventHandler(LVMenuItem_Click);
                ItemSmallIcon.Checked = this.FM_ListView.View == View.SmallIcon;
                ItemSmallIcon.Tag = ViewType.SmallIcon;
                this.ButtonView.SubItems.Add(ItemSmallIcon);

                ButtonItem ItemList = Strings.PRMenuItems.List;
                ItemList.Click += new EventHandler(LVMenuItem_Click);
                ItemList.Checked = this.FM_ListView.View == View.List;
                ItemList.Tag = ViewType.List;
                this.ButtonView.SubItems.Add(ItemList);
            }

        }

        #endregion

        #region 왼쪽 트리에 대한 각종 이벤트 처리 #3
        /// <summary>
        /// A label edit still in progress is ended with cancel set to false, so the typed text is
        /// kept before the selection moves.
        /// </summary>
        private void FieldTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeView tv = sender as TreeView;
            if (tv.SelectedNode != null && tv.SelectedNode.IsEditing == true)
            {
                tv.SelectedNode.EndEdit(false);
            }
        }

        /// <summary>
        /// Refills the list for the new selection. A level-2 node is an item: if its file check
        /// passes, the list shows that one row and the preview shows its file. Any other node
        /// clears the preview and lists its children, folders with image 0 and items with image 1.
        /// </summary>
        private void FieldTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tNode = FieldTreeView.SelectedNode;
            PRTreenode pNode = (PRTreenode)tNode;
            if (pNode != null)
            {
                FM_ListView.Items.Clear();
                // The column headers are created again if the list has none.
                if (FM_ListView.Columns.Count == 0)
                {
                    CreatColumnHeader();
                }

                // Level 2 is two steps below the root, which is where item nodes sit.
                if (tNode.Level == 2)
                {
                    string NotFindFile = null;
                    ActionID AID = ActionID.DELETEFIELD_ACTION;
                    // The check gets DELETEFIELD_ACTION. The warning appears only when a missing
                    // file name comes back.
                    if (!ContentLibraryUtility.CheckSelItemFile(tNode, AID, out NotFindFile))
                    {
                        if (!string.IsNullOrEmpty(NotFindFile))
                        {
                            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            PRMessageBox.Show(Strings.MsgBoxStr._Warning_RemoveFieldFromDisk, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        ItemDataInfo CIF = pNode.Tag as ItemDataInfo;
                        if (CIF != null)
                        {
                            ShowPreView(ShowPreVariety.FILEVIEW, CIF.DataPath);
                            string Contentname = CIF.DataName;
                            string CreatedTime = CIF.CreatedTime;
                            string ModedTime = CIF.LastModifyTime;
                            // The node's Summary fills the fourth column as the keyword.
                            string KeyWord = pNode.Summary;

                            ListViewItem lItem = new ListViewItem(new string[] {
                                Contentname, CreatedTime, ModedTime, KeyWord
                            });
                            lItem.ImageIndex = 1;
                            // Tag links the row back to its tree node.
                            lItem.Tag = pNode;
                            FM_ListView.AddItem(lItem);

                            this.FM_ListView.Refresh();
                        }
                    }

                }
                else
                {
                    // Passing a null path means the preview is given no file.
                    ShowPreView(ShowPreVariety.FILEVIEW, null);
                    if (tNode.Nodes.Count > 0)
                    {
                        foreach (PRTreenode childNode in tNode.Nodes)
                        {
                            if (childNode != null)
                            {
                                if (childNode.NodeType == PRNodeType.DeviceNode)
                                {
                                    CategoryInfo Cif = childNode.Tag as CategoryInfo;

                                    string FolderName = Cif.CategoryName;
                                    string CreatedTime = Cif.CreatedTime;
                                    string ModedTime = Cif.LastModifyTime;


                                    ListViewItem lItem = new ListViewItem(new string[] {
                                                FolderName, CreatedTime, ModedTime, ""
                                    });


                                    lItem.ImageIndex = 0;
                                    lItem.Tag = childNode;
                                    FM_ListView.AddItem(lItem);
                                }
                                else if (childNode.NodeType == PRNodeType.SharedFileNode)
                                {
                                    ItemDataInfo CIF = childNode.Tag as ItemDataInfo;
                                    string Contentname = CIF.DataName;
                                    string CreatedTime = CIF.CreatedTime;
                                    string ModedTime = CIF.LastModifyTime;
                                    string KeyWord = childNode.Summary;

                                    ListViewItem lItem = new ListViewItem(new string[] {
                                                Contentname, CreatedTime, ModedTime, KeyWord
                                    });
                                    lItem.ImageIndex = 1;
                                    lItem.Tag = childNode;
                                    FM_ListView.AddItem(lItem);

                                }
                            }
                        }
                    }

                    this.FM_ListView.Refresh();
                }
                // Menus are updated for the selected node once the list has been filled.
                SelectTypeAndMenu(pNode);
            }

            // This call also runs when the selection is null or not a PRTreenode.
            SelectTypeAndMenu(pNode);
        }
        #endregion

    }
}
