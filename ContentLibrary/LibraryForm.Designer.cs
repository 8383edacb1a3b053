namespace ContentLibrary
{
    partial class LibraryForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the controls declared in LibForm.Custom.cs: menu bar, toolbar, status bar, the
        /// folder tree on the left and, on the right, the list above the preview container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btFile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.BtNewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btNewItem = new DevComponents.DotNetBar.ButtonItem();
            this.btOpen = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmDelete = new DevComponents.DotNetBar.ButtonItem();
            this.btRename = new DevComponents.DotNetBar.ButtonItem();
            this.btItemPro = new DevComponents.DotNetBar.ButtonItem();
            this.btExit = new DevComponents.DotNetBar.ButtonItem();
            this.btEdit = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmCut = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmCopy = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmPaste = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmPasteShortcut = new DevComponents.DotNetBar.ButtonItem();
            this.btContentSearch = new DevComponents.DotNetBar.ButtonItem();
            this.btTools = new DevComponents.DotNetBar.ButtonItem();
            this.btItmBackup = new DevComponents.DotNetBar.ButtonItem();
            this.btItmRestore = new DevComponents.DotNetBar.ButtonItem();
            this.btItmPR = new DevComponents.DotNetBar.ButtonItem();
            this.btHelp = new DevComponents.DotNetBar.ButtonItem();
            this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
            this.btItmAbout = new DevComponents.DotNetBar.ButtonItem();
            this.barStandar = new DevComponents.DotNetBar.Bar();
            this.btnOpen = new DevComponents.DotNetBar.ButtonItem();
            this.btnNewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.BtnNewItem = new DevComponents.DotNetBar.ButtonItem();
            this.BtnConSearch = new DevComponents.DotNetBar.ButtonItem();
            this.btnReName = new DevComponents.DotNetBar.ButtonItem();
            this.BtnCut = new DevComponents.DotNetBar.ButtonItem();
            this.BtnCopy = new DevComponents.DotNetBar.ButtonItem();
            this.BtnPaste = new DevComponents.DotNetBar.ButtonItem();
            this.btnUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnBack = new DevComponents.DotNetBar.ButtonItem();
            this.btnForward = new DevComponents.DotNetBar.ButtonItem();
            this.btnFolders = new DevComponents.DotNetBar.ButtonItem();
            this.StatusBar = new DevComponents.DotNetBar.Bar();
            this.labelStatus = new DevComponents.DotNetBar.LabelItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.LibraryTreeView = new DataControlUtility.Controls.NavTreeView();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.CL_ListView = new DataControlUtility.Controls.ListViewEx();
            this.clHeaderName = new System.Windows.Forms.ColumnHeader();
            this.clHCreateTime = new System.Windows.Forms.ColumnHeader();
            this.clHModifytime = new System.Windows.Forms.ColumnHeader();
            this.clHComment = new System.Windows.Forms.ColumnHeader();
            this.LibPROfficeC = new OfficeContainer.OfficeContainer();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.DragimageList = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.LViewHeaderMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.LViewBlankMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.LViewItemMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.LVMenuItem0 = new DevComponents.DotNetBar.ButtonItem();
            this.LVMenuItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.LVMenuItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bar1.SuspendLayout();
            this.barStandar.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            //
            // dotNetBarManager1
            //
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            //
            // bar1 (menu bar)
            //
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.MenuBar = true;
            this.bar1.Name = "bar1";
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btFile, this.btEdit, this.btTools, this.btHelp });
            this.btFile.Name = "btFile";
            this.btFile.Text = "&File";
            this.btFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.buttonItem6, this.btOpen, this.btnItmDelete, this.btRename, this.btItemPro, this.btExit });
            this.btFile.Click += new System.EventHandler(this.btFile_Click);
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "&New";
            this.buttonItem6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.BtNewFolder, this.btNewItem });
            this.BtNewFolder.Name = "BtNewFolder";
            this.BtNewFolder.Text = "&Folder";
            this.BtNewFolder.Image = global::ContentLibrary.Properties.Resources.Folder;
            this.BtNewFolder.Click += new System.EventHandler(this.BtNewFolder_Click);
            this.btNewItem.Name = "btNewItem";
            this.btNewItem.Text = "&Item";
            this.btNewItem.Image = global::ContentLibrary.Properties.Resources.Item;
            this.btNewItem.Click += new System.EventHandler(this.BtnNewItem_Click);
            this.btOpen.Name = "btOpen";
            this.btOpen.Text = "&Open";
            this.btOpen.Image = global::ContentLibrary.Properties.Resources.Open;
            this.btOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnItmDelete.Name = "btnItmDelete";
            this.btnItmDelete.Text = "&Delete";
            this.btnItmDelete.BeginGroup = true;
            this.btnItmDelete.Image = global::ContentLibrary.Properties.Resources.DeleteItem;
            this.btnItmDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            this.btRename.Name = "btRename";
            this.btRename.Text = "Rena&me";
            this.btRename.Image = global::ContentLibrary.Properties.Resources.Rename;
            this.btRename.Click += new System.EventHandler(this.btnReName_Click);
            this.btItemPro.Name = "btItemPro";
            this.btItemPro.Text = "P&roperties";
            this.btItemPro.Image = global::ContentLibrary.Properties.Resources.Properties;
            this.btItemPro.Click += new System.EventHandler(this.btItemPro_Click);
            this.btExit.Name = "btExit";
            this.btExit.Text = "&Close";
            this.btExit.BeginGroup = true;
            this.btExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btEdit.Name = "btEdit";
            this.btEdit.Text = "&Edit";
            this.btEdit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnItmCut, this.btnItmCopy, this.btnItmPaste, this.btnItmPasteShortcut, this.btContentSearch });
            this.btEdit.Click += new System.EventHandler(this.btEdit_Click);
            this.btnItmCut.Name = "btnItmCut";
            this.btnItmCut.Text = "Cu&t";
            this.btnItmCut.Image = global::ContentLibrary.Properties.Resources.Cut;
            this.btnItmCut.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.btnItmCut.Click += new System.EventHandler(this.BtnCut_Click);
            this.btnItmCopy.Name = "btnItmCopy";
            this.btnItmCopy.Text = "&Copy";
            this.btnItmCopy.Image = global::ContentLibrary.Properties.Resources.Copy;
            this.btnItmCopy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.btnItmCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            this.btnItmPaste.Name = "btnItmPaste";
            this.btnItmPaste.Text = "&Paste";
            this.btnItmPaste.Image = global::ContentLibrary.Properties.Resources.Paste;
            this.btnItmPaste.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.btnItmPaste.Click += new System.EventHandler(this.BtnPaste_Click);
            this.btnItmPasteShortcut.Name = "btnItmPasteShortcut";
            this.btnItmPasteShortcut.Text = "Paste &Shortcut";
            this.btnItmPasteShortcut.Visible = false;
            this.btnItmPasteShortcut.Click += new System.EventHandler(this.btnItmPasteShortcut_Click);
            this.btContentSearch.Name = "btContentSearch";
            this.btContentSearch.Text = "&Search...";
            this.btContentSearch.BeginGroup = true;
            this.btContentSearch.Image = global::ContentLibrary.Properties.Resources.Search;
            this.btContentSearch.Click += new System.EventHandler(this.BtnConSearch_Click);
            this.btTools.Name = "btTools";
            this.btTools.Text = "&Tools";
            this.btTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItmBackup, this.btItmRestore, this.btItmPR });
            this.btItmBackup.Name = "btItmBackup";
            this.btItmBackup.Text = "&Backup...";
            this.btItmBackup.Image = global::ContentLibrary.Properties.Resources.DataBackup;
            this.btItmBackup.Click += new System.EventHandler(this.btItmBackup_Click);
            this.btItmRestore.Name = "btItmRestore";
            this.btItmRestore.Text = "&Restore...";
            this.btItmRestore.Image = global::ContentLibrary.Properties.Resources.DataRestore;
            this.btItmRestore.Click += new System.EventHandler(this.btItmRestore_Click);
            // btItmPR has no handler in the code, so it stays hidden.
            this.btItmPR.Name = "btItmPR";
            this.btItmPR.Text = "PowerReuse";
            this.btItmPR.Image = global::ContentLibrary.Properties.Resources.PowerReuse;
            this.btItmPR.Visible = false;
            this.btHelp.Name = "btHelp";
            this.btHelp.Text = "&Help";
            this.btHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnHelp, this.btItmAbout });
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Text = "Content Library &Help";
            this.btnHelp.Image = global::ContentLibrary.Properties.Resources.Help;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btItmAbout.Name = "btItmAbout";
            this.btItmAbout.Text = "&About Content Library";
            this.btItmAbout.Click += new System.EventHandler(this.btItmAbout_Click);
            //
            // barStandar (toolbar)
            //
            this.barStandar.Dock = System.Windows.Forms.DockStyle.Top;
            this.barStandar.Name = "barStandar";
            this.barStandar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOpen, this.btnNewFolder, this.BtnNewItem, this.BtnConSearch, this.btnReName, this.BtnCut, this.BtnCopy, this.BtnPaste, this.btnUp, this.btnBack, this.btnForward, this.btnFolders });
            this.barStandar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.barStandar_ItemClick);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "Open";
            this.btnOpen.Image = global::ContentLibrary.Properties.Resources.Open;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Text = "New Folder";
            this.btnNewFolder.Image = global::ContentLibrary.Properties.Resources.Folder;
            this.btnNewFolder.Click += new System.EventHandler(this.BtNewFolder_Click);
            this.BtnNewItem.Name = "BtnNewItem";
            this.BtnNewItem.Text = "New Item";
            this.BtnNewItem.Image = global::ContentLibrary.Properties.Resources.Item;
            this.BtnNewItem.Click += new System.EventHandler(this.BtnNewItem_Click);
            this.BtnConSearch.Name = "BtnConSearch";
            this.BtnConSearch.Text = "Search";
            this.BtnConSearch.Image = global::ContentLibrary.Properties.Resources.Search;
            this.BtnConSearch.Click += new System.EventHandler(this.BtnConSearch_Click);
            this.btnReName.Name = "btnReName";
            this.btnReName.Text = "Rename";
            this.btnReName.BeginGroup = true;
            this.btnReName.Image = global::ContentLibrary.Properties.Resources.Rename;
            this.btnReName.Click += new System.EventHandler(this.btnReName_Click);
            this.BtnCut.Name = "BtnCut";
            this.BtnCut.Text = "Cut";
            this.BtnCut.Image = global::ContentLibrary.Properties.Resources.Cut;
            this.BtnCut.Click += new System.EventHandler(this.BtnCut_Click);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Text = "Copy";
            this.BtnCopy.Image = global::ContentLibrary.Properties.Resources.Copy;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            this.BtnPaste.Name = "BtnPaste";
            this.BtnPaste.Text = "Paste";
            this.BtnPaste.Image = global::ContentLibrary.Properties.Resources.Paste;
            this.BtnPaste.Click += new System.EventHandler(this.BtnPaste_Click);
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "Up";
            this.btnUp.BeginGroup = true;
            this.btnUp.Image = global::ContentLibrary.Properties.Resources.Up_16;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnForward.Name = "btnForward";
            this.btnForward.Text = "Forward";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            this.btnFolders.Name = "btnFolders";
            this.btnFolders.Text = "Folders";
            this.btnFolders.Click += new System.EventHandler(this.btnFolders_Click);
            foreach (DevComponents.DotNetBar.ButtonItem item in this.barStandar.Items)
                item.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            //
            // StatusBar
            //
            this.StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StatusBar.MenuBar = true;
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Items.Add(this.labelStatus);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = Strings.UIStr.LableStatusBarTxt;
            //
            // panelEx1 (folder tree)
            //
            this.panelEx1.Controls.Add(this.LibraryTreeView);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(240, 500);
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(240, 22);
            this.labelX1.Text = "Folders";
            this.LibraryTreeView.AllowDrop = true;
            this.LibraryTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LibraryTreeView.HideSelection = false;
            this.LibraryTreeView.ImageList = this.imageList1;
            this.LibraryTreeView.LabelEdit = false;
            this.LibraryTreeView.Name = "LibraryTreeView";
            this.LibraryTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.LibraryTreeView_BeforeSelect);
            this.LibraryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LibraryTreeView_AfterSelect);
            this.LibraryTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.LibraryTreeView_BeforeLabelEdit);
            this.LibraryTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.LibraryTreeView_AfterLabelEdit);
            this.LibraryTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LibraryTreeView_MouseDown);
            this.LibraryTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LibraryTreeView_MouseUp);
            this.LibraryTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LibraryTreeView_MouseMove);
            this.LibraryTreeView.MouseLeave += new System.EventHandler(this.LibraryTreeView_MouseLeave);
            this.LibraryTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LibraryTreeView_MouseDoubleClick);
            this.LibraryTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.LibraryTreeView_NodeMouseDoubleClick);
            this.LibraryTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LibraryTreeView_ItemDrag);
            this.LibraryTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.LibraryTreeView_DragEnter);
            this.LibraryTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.LibraryTreeView_DragOver);
            this.LibraryTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.LibraryTreeView_DragDrop);
            this.LibraryTreeView.DragLeave += new System.EventHandler(this.LibraryTreeView_DragLeave);
            this.LibraryTreeView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.LibraryTreeView_GiveFeedback);
            this.LibraryTreeView.NavigationHandler += new DataControlUtility.Controls.NavTreeView.DlgNavigater(this.LibraryTreeView_NavigationHandler);
            //
            // expandableSplitter1
            //
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(5, 500);
            this.expandableSplitter1.Click += new System.EventHandler(this.expandableSplitter1_Click);
            //
            // panelEx2: the list above the preview
            //
            this.panelEx2.Controls.Add(this.splitContainer1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Name = "panelEx2";
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Size = new System.Drawing.Size(650, 500);
            this.splitContainer1.SplitterDistance = 220;
            this.splitContainer1.Panel1.Controls.Add(this.CL_ListView);
            this.splitContainer1.Panel2.Controls.Add(this.LibPROfficeC);
            //
            // CL_ListView
            //
            this.CL_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clHeaderName, this.clHCreateTime, this.clHModifytime, this.clHComment });
            this.CL_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CL_ListView.FullRowSelect = true;
            this.CL_ListView.HideSelection = false;
            this.CL_ListView.LabelEdit = true;
            this.CL_ListView.LargeImageList = this.imageList2;
            this.CL_ListView.Name = "CL_ListView";
            this.CL_ListView.SmallImageList = this.imageList1;
            this.CL_ListView.View = System.Windows.Forms.View.Details;
            this.CL_ListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CL_ListView_MouseDown);
            this.CL_ListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CL_ListView_MouseClick);
            this.CL_ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CL_ListView_MouseDoubleClick);
            this.CL_ListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CL_ListView_KeyPress);
            this.CL_ListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.CL_ListView_ColumnClick);
            this.CL_ListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.CL_ListView_BeforeLabelEdit);
            this.CL_ListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.CL_ListView_AfterLabelEdit);
            this.clHeaderName.Text = Strings.UIStr.ColName;
            this.clHeaderName.Width = 100;
            this.clHCreateTime.Text = Strings.UIStr.ColDataCreated;
            this.clHCreateTime.Width = 150;
            this.clHModifytime.Text = Strings.UIStr.ColDataModified;
            this.clHModifytime.Width = 150;
            this.clHComment.Text = Strings.UIStr.ColComments;
            this.clHComment.Width = 100;
            //
            // LibPROfficeC: the preview of the selected item
            //
            this.LibPROfficeC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LibPROfficeC.Name = "LibPROfficeC";
            //
            // imageList1: 0 folder, 1 item, 2 library, 3 folder cut, 4 item cut (LibraryForm.CutCopyPaste.cs)
            //
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.Add(global::ContentLibrary.Properties.Resources.Folder);
            this.imageList1.Images.Add(global::ContentLibrary.Properties.Resources.Item);
            this.imageList1.Images.Add(global::ContentLibrary.Properties.Resources.ContentLibrary);
            this.imageList1.Images.Add(global::ContentLibrary.Properties.Resources.Folder_CUT);
            this.imageList1.Images.Add(global::ContentLibrary.Properties.Resources.CutItem);
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList2.Images.Add(global::ContentLibrary.Properties.Resources.Folder_32);
            this.imageList2.Images.Add(global::ContentLibrary.Properties.Resources.Item_32);
            this.imageList2.Images.Add(global::ContentLibrary.Properties.Resources.Folder_48);
            this.imageList2.Images.Add(global::ContentLibrary.Properties.Resources.Folder_32_cut);
            this.imageList2.Images.Add(global::ContentLibrary.Properties.Resources.Item_32_cut);
            this.DragimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            //
            // timer1: hover delay of the tree tooltips; timer2: scrolls the tree while dragging
            //
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            //
            // context menus: filled in code (CreateContextMenu, SetLView*RMenu)
            //
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.LViewHeaderMenu.Name = "LViewHeaderMenu";
            this.LViewBlankMenu.Name = "LViewBlankMenu";
            this.LViewItemMenu.Name = "LViewItemMenu";
            this.LViewHeaderMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.LVMenuItem0, this.LVMenuItem1, this.LVMenuItem2 });
            this.LVMenuItem0.Name = "LVMenuItem0";
            this.LVMenuItem1.Name = "LVMenuItem1";
            this.LVMenuItem2.Name = "LVMenuItem2";
            //
            // LibraryForm
            //
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.barStandar);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.LViewHeaderMenu);
            this.Controls.Add(this.LViewBlankMenu);
            this.Controls.Add(this.LViewItemMenu);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "LibraryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Content Library";
            this.Load += new System.EventHandler(this.LibraryForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LibraryForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LibraryForm_FormClosed);
            this.Activated += new System.EventHandler(this.LibraryForm_Activated);
            this.Deactivate += new System.EventHandler(this.LibraryForm_Deactivate);
            this.bar1.ResumeLayout(false);
            this.barStandar.ResumeLayout(false);
            this.StatusBar.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
