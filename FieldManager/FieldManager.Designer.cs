using DataControlUtility;

namespace FieldManager
{
    public partial class FieldManager : System.Windows.Forms.Form
    {
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btItemFile;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem btnOpen;
        private DevComponents.DotNetBar.ButtonItem btnNewFolder;
        private DevComponents.DotNetBar.ButtonItem btnNewItem;
        private DevComponents.DotNetBar.ButtonItem btItemEdit;
        private DevComponents.DotNetBar.ButtonItem btItemHelp;
        private DevComponents.DotNetBar.ButtonItem btnConSearch;
        private DevComponents.DotNetBar.ButtonItem btnRename;
        private DevComponents.DotNetBar.ButtonItem btnCut;
        private DevComponents.DotNetBar.ButtonItem btnCopy;
        private DevComponents.DotNetBar.ButtonItem btnPaste;
        private DevComponents.DotNetBar.ButtonItem btItmNew;
        private DevComponents.DotNetBar.ButtonItem btItmFolder;
        private DevComponents.DotNetBar.ButtonItem btItmItem;
        private DevComponents.DotNetBar.ButtonItem btItmOpen;
        private DevComponents.DotNetBar.ButtonItem btItmConSearch;
        private DevComponents.DotNetBar.ButtonItem btItmDelete;
        private DevComponents.DotNetBar.ButtonItem btItmRename;
        private DevComponents.DotNetBar.ButtonItem btItmClose;
        private DevComponents.DotNetBar.ButtonItem btItmCut;
        private DevComponents.DotNetBar.ButtonItem btItmCopy;
        private DevComponents.DotNetBar.ButtonItem btItmPaste;
        private DevComponents.DotNetBar.ButtonItem btItmHelp;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.ButtonItem btItemTools;
        private DevComponents.DotNetBar.ButtonItem btItembackup;
        private DevComponents.DotNetBar.ButtonItem btItemRestore;
        private DevComponents.DotNetBar.ButtonItem btItemPR;
        private DevComponents.DotNetBar.ButtonItem btItemAbout;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DataControlUtility.Controls.NavTreeView FieldTreeView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DataControlUtility.Controls.ListViewEx FM_ListView;
        public System.Windows.Forms.ColumnHeader clHeaderName;
        public System.Windows.Forms.ColumnHeader clHCreateTime;
        public System.Windows.Forms.ColumnHeader clHModifytime;
        public System.Windows.Forms.ColumnHeader clHComment;
        private OfficeContainer.OfficeContainer FieldOfficeC;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.ButtonItem btItemPro;
        private DevComponents.DotNetBar.Bar StatusBar;
        private DevComponents.DotNetBar.LabelItem labelStatus;
        private DevComponents.DotNetBar.ButtonItem btnUp;
        private System.Windows.Forms.ImageList imageList2;
        private DevComponents.DotNetBar.ButtonItem btnBack;
        private DevComponents.DotNetBar.ButtonItem btnForward;
        private DevComponents.DotNetBar.ButtonItem btnFolders;
        private System.Windows.Forms.ImageList DragimageList;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DataStruct.ActionStruct Acs;
        private TreeNodeOperate NodeOperate;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem1;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem2;
        private DevComponents.DotNetBar.ButtonItem LVMenuItem0;
        private DevComponents.DotNetBar.ContextMenuBar LViewHeaderMenu;
        private DevComponents.DotNetBar.ContextMenuBar LViewBlankMenu;
        private DevComponents.DotNetBar.ContextMenuBar LViewItemMenu;
        private FieldManageChange fieldManageChange;
        private FieldManageOperator deleteFieldOperator;
        private FieldManageOperator deleteFolderOperator;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btItemFile = new DevComponents.DotNetBar.ButtonItem();
            this.btItmNew = new DevComponents.DotNetBar.ButtonItem();
            this.btItmFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btItmItem = new DevComponents.DotNetBar.ButtonItem();
            this.btItmOpen = new DevComponents.DotNetBar.ButtonItem();
            this.btItmDelete = new DevComponents.DotNetBar.ButtonItem();
            this.btItmRename = new DevComponents.DotNetBar.ButtonItem();
            this.btItemPro = new DevComponents.DotNetBar.ButtonItem();
            this.btItmClose = new DevComponents.DotNetBar.ButtonItem();
            this.btItemEdit = new DevComponents.DotNetBar.ButtonItem();
            this.btItmCut = new DevComponents.DotNetBar.ButtonItem();
            this.btItmCopy = new DevComponents.DotNetBar.ButtonItem();
            this.btItmPaste = new DevComponents.DotNetBar.ButtonItem();
            this.btItmConSearch = new DevComponents.DotNetBar.ButtonItem();
            this.btItemTools = new DevComponents.DotNetBar.ButtonItem();
            this.btItembackup = new DevComponents.DotNetBar.ButtonItem();
            this.btItemRestore = new DevComponents.DotNetBar.ButtonItem();
            this.btItemPR = new DevComponents.DotNetBar.ButtonItem();
            this.btItemHelp = new DevComponents.DotNetBar.ButtonItem();
            this.btItmHelp = new DevComponents.DotNetBar.ButtonItem();
            this.btItemAbout = new DevComponents.DotNetBar.ButtonItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.btnOpen = new DevComponents.DotNetBar.ButtonItem();
            this.btnNewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btnNewItem = new DevComponents.DotNetBar.ButtonItem();
            this.btnConSearch = new DevComponents.DotNetBar.ButtonItem();
            this.btnRename = new DevComponents.DotNetBar.ButtonItem();
            this.btnCut = new DevComponents.DotNetBar.ButtonItem();
            this.btnCopy = new DevComponents.DotNetBar.ButtonItem();
            this.btnPaste = new DevComponents.DotNetBar.ButtonItem();
            this.btnUp = new DevComponents.DotNetBar.ButtonItem();
            this.btnBack = new DevComponents.DotNetBar.ButtonItem();
            this.btnForward = new DevComponents.DotNetBar.ButtonItem();
            this.btnFolders = new DevComponents.DotNetBar.ButtonItem();
            this.StatusBar = new DevComponents.DotNetBar.Bar();
            this.labelStatus = new DevComponents.DotNetBar.LabelItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.FieldTreeView = new DataControlUtility.Controls.NavTreeView();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.FM_ListView = new DataControlUtility.Controls.ListViewEx();
            this.clHeaderName = new System.Windows.Forms.ColumnHeader();
            this.clHCreateTime = new System.Windows.Forms.ColumnHeader();
            this.clHModifytime = new System.Windows.Forms.ColumnHeader();
            this.clHComment = new System.Windows.Forms.ColumnHeader();
            this.FieldOfficeC = new OfficeContainer.OfficeContainer();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.DragimageList = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.LVMenuItem0 = new DevComponents.DotNetBar.ButtonItem();
            this.LVMenuItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.LVMenuItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.LViewHeaderMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.LViewBlankMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.LViewItemMenu = new DevComponents.DotNetBar.ContextMenuBar();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // bar1 (menu bar)
            // 
            this.bar1.MenuBar = true;
            this.bar1.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Name = "bar1";
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItemFile, this.btItemEdit, this.btItemTools, this.btItemHelp });
            this.btItemFile.Name = "btItemFile";
            this.btItemFile.Text = "&File";
            this.btItemFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItmNew, this.btItmOpen, this.btItmDelete, this.btItmRename, this.btItemPro, this.btItmClose });
            this.btItmNew.Name = "btItmNew";
            this.btItmNew.Text = "&New";
            this.btItmNew.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItmFolder, this.btItmItem });
            this.btItmFolder.Name = "btItmFolder";
            this.btItmFolder.Text = Strings.UIStr.BtnNewFolderText;
            this.btItmFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            this.btItmItem.Name = "btItmItem";
            this.btItmItem.Text = Strings.UIStr.BtnNewFieldText;
            this.btItmItem.Click += new System.EventHandler(this.btnNewItem_Click);
            this.btItmOpen.Name = "btItmOpen";
            this.btItmOpen.Text = Strings.UIStr.BtnOpenText;
            this.btItmOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btItmDelete.BeginGroup = true;
            this.btItmDelete.Name = "btItmDelete";
            this.btItmDelete.Text = Strings.UIStr.BtnDeleteText;
            this.btItmDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btItmRename.Name = "btItmRename";
            this.btItmRename.Text = Strings.UIStr.BtnRenameText;
            this.btItmRename.Click += new System.EventHandler(this.btnRename_Click);
            this.btItemPro.Name = "btItemPro";
            this.btItemPro.Text = Strings.UIStr.BtnPropertiesText;
            this.btItemPro.Click += new System.EventHandler(this.btItemPro_Click);
            this.btItmClose.BeginGroup = true;
            this.btItmClose.Name = "btItmClose";
            this.btItmClose.Text = Strings.UIStr.BtnCloseText;
            this.btItmClose.Click += new System.EventHandler(this.btnExit_Click);
            this.btItemEdit.Name = "btItemEdit";
            this.btItemEdit.Text = "&Edit";
            this.btItemEdit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItmCut, this.btItmCopy, this.btItmPaste, this.btItmConSearch });
            this.btItmCut.Name = "btItmCut";
            this.btItmCut.Text = Strings.UIStr.BtnCutText;
            this.btItmCut.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.btItmCut.Click += new System.EventHandler(this.btnCut_Click);
            this.btItmCopy.Name = "btItmCopy";
            this.btItmCopy.Text = Strings.UIStr.BtnCopyText;
            this.btItmCopy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.btItmCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btItmPaste.Name = "btItmPaste";
            this.btItmPaste.Text = Strings.UIStr.BtnPasteText;
            this.btItmPaste.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.btItmPaste.Click += new System.EventHandler(this.btnPaste_Click);
            this.btItmConSearch.BeginGroup = true;
            this.btItmConSearch.Name = "btItmConSearch";
            this.btItmConSearch.Text = "Content &Search...";
            this.btItmConSearch.Click += new System.EventHandler(this.btnConSearch_Click);
            this.btItemTools.Name = "btItemTools";
            this.btItemTools.Text = "&Tools";
            // its three commands have empty handlers (FieldManager.TreeTooltipAndMenu.cs), so the menu is not shown
            this.btItemTools.Visible = false;
            this.btItemTools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItembackup, this.btItemRestore, this.btItemPR });
            this.btItemTools.Click += new System.EventHandler(this.btItemTools_Click);
            this.btItembackup.Name = "btItembackup";
            this.btItembackup.Text = "&Backup";
            this.btItembackup.Click += new System.EventHandler(this.btItembackup_Click);
            this.btItemRestore.Name = "btItemRestore";
            this.btItemRestore.Text = "&Restore";
            this.btItemRestore.Click += new System.EventHandler(this.btItemRestore_Click);
            this.btItemPR.Name = "btItemPR";
            this.btItemPR.Text = "&PowerReuse";
            this.btItemPR.Click += new System.EventHandler(this.btItemPR_Click);
            this.btItemHelp.Name = "btItemHelp";
            this.btItemHelp.Text = "&Help";
            this.btItemHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btItmHelp, this.btItemAbout });
            this.btItmHelp.Name = "btItmHelp";
            this.btItmHelp.Text = "&Help Topics";
            this.btItmHelp.Click += new System.EventHandler(this.btItmHelp_Click);
            this.btItemAbout.BeginGroup = true;
            this.btItemAbout.Name = "btItemAbout";
            this.btItemAbout.Text = "&About";
            this.btItemAbout.Click += new System.EventHandler(this.btItemAbout_Click);
            // 
            // bar2 (toolbar)
            // 
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Name = "bar2";
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnOpen, this.btnNewFolder, this.btnNewItem, this.btnConSearch, this.btnRename, this.btnCut, this.btnCopy, this.btnPaste, this.btnUp, this.btnBack, this.btnForward, this.btnFolders });
            this.btnOpen.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOpen.Image = global::FieldManager.Properties.Resources.Open;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = Strings.UIStr.BtnOpenText;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnNewFolder.BeginGroup = true;
            this.btnNewFolder.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnNewFolder.Image = global::FieldManager.Properties.Resources.Folder;
            this.btnNewFolder.Name = "btnNewFolder";
            this.btnNewFolder.Text = Strings.UIStr.BtnNewFolderText;
            this.btnNewFolder.Click += new System.EventHandler(this.btnNewFolder_Click);
            this.btnNewItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnNewItem.Image = global::FieldManager.Properties.Resources.Field;
            this.btnNewItem.Name = "btnNewItem";
            this.btnNewItem.Text = Strings.UIStr.BtnNewFieldText;
            this.btnNewItem.Click += new System.EventHandler(this.btnNewItem_Click);
            this.btnConSearch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnConSearch.Image = global::FieldManager.Properties.Resources.Search;
            this.btnConSearch.Name = "btnConSearch";
            this.btnConSearch.Text = "Search";
            this.btnConSearch.Click += new System.EventHandler(this.btnConSearch_Click);
            this.btnRename.BeginGroup = true;
            this.btnRename.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnRename.Image = global::FieldManager.Properties.Resources.Rename;
            this.btnRename.Name = "btnRename";
            this.btnRename.Text = Strings.UIStr.BtnRenameText;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            this.btnCut.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCut.Image = global::FieldManager.Properties.Resources.Cut;
            this.btnCut.Name = "btnCut";
            this.btnCut.Text = Strings.UIStr.BtnCutText;
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            this.btnCopy.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCopy.Image = global::FieldManager.Properties.Resources.Copy;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Text = Strings.UIStr.BtnCopyText;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnPaste.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnPaste.Image = global::FieldManager.Properties.Resources.Paste;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Text = Strings.UIStr.BtnPasteText;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            this.btnUp.BeginGroup = true;
            this.btnUp.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnUp.Image = global::FieldManager.Properties.Resources.Up_16;
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "Up";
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
            // 
            // StatusBar
            // 
            this.StatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelStatus });
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = Strings.UIStr.LableStatusBarTxt;
            // 
            // panelEx1: the field tree
            // 
            this.panelEx1.Controls.Add(this.FieldTreeView);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(220, 400);
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(220, 22);
            this.labelX1.Text = "Fields";
            this.FieldTreeView.AllowDrop = true;
            this.FieldTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FieldTreeView.HideSelection = false;
            this.FieldTreeView.ImageIndex = 0;
            this.FieldTreeView.ImageList = this.imageList1;
            this.FieldTreeView.Name = "FieldTreeView";
            this.FieldTreeView.SelectedImageIndex = 0;
            this.FieldTreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FieldTreeView_BeforeLabelEdit);
            this.FieldTreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.FieldTreeView_AfterLabelEdit);
            this.FieldTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.FieldTreeView_BeforeSelect);
            this.FieldTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FieldTreeView_AfterSelect);
            this.FieldTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FieldTreeView_MouseDown);
            this.FieldTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FieldTreeView_MouseUp);
            this.FieldTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FieldTreeView_MouseMove);
            this.FieldTreeView.MouseLeave += new System.EventHandler(this.FieldTreeView_MouseLeave);
            this.FieldTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FieldTreeView_MouseDoubleClick);
            this.FieldTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.FieldTreeView_ItemDrag);
            this.FieldTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.FieldTreeView_DragEnter);
            this.FieldTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.FieldTreeView_DragOver);
            this.FieldTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.FieldTreeView_DragDrop);
            this.FieldTreeView.DragLeave += new System.EventHandler(this.FieldTreeView_DragLeave);
            this.FieldTreeView.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.FieldTreeView_GiveFeedback);
            this.FieldTreeView.NavigationHandler += new DataControlUtility.Controls.NavTreeView.DlgNavigater(this.FieldTreeView_NavigationHandler);
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(5, 400);
            this.expandableSplitter1.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter1_ExpandedChanged);
            // 
            // panelEx2: the list above the preview
            // 
            this.panelEx2.Controls.Add(this.splitContainer1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Name = "panelEx2";
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Size = new System.Drawing.Size(575, 400);
            this.splitContainer1.SplitterDistance = 180;
            this.splitContainer1.Panel1.Controls.Add(this.FM_ListView);
            this.splitContainer1.Panel2.Controls.Add(this.FieldOfficeC);
            this.FM_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.clHeaderName, this.clHCreateTime, this.clHModifytime, this.clHComment });
            this.FM_ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FM_ListView.FullRowSelect = true;
            this.FM_ListView.HideSelection = false;
            this.FM_ListView.LabelEdit = true;
            this.FM_ListView.LargeImageList = this.imageList2;
            this.FM_ListView.MultiSelect = false;
            this.FM_ListView.Name = "FM_ListView";
            this.FM_ListView.SmallImageList = this.imageList1;
            this.FM_ListView.View = System.Windows.Forms.View.Details;
            this.FM_ListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FM_ListView_MouseDown);
            this.FM_ListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FM_ListView_MouseClick);
            this.FM_ListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FM_ListView_MouseDoubleClick);
            this.FM_ListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FM_ListView_KeyPress);
            this.FM_ListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.FM_ListView_ColumnClick);
            this.FM_ListView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.FM_ListView_BeforeLabelEdit);
            this.FM_ListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.FM_ListView_AfterLabelEdit);
            this.FieldOfficeC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FieldOfficeC.Name = "FieldOfficeC";
            // 
            // image lists (0 folder, 1 field, 4 field marked for a cut), timers
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.Images.AddRange(new System.Drawing.Image[] { global::FieldManager.Properties.Resources.Folder, global::FieldManager.Properties.Resources.Field, global::FieldManager.Properties.Resources.Folder, global::FieldManager.Properties.Resources.Field, global::FieldManager.Properties.Resources.Cut });
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList2.Images.AddRange(new System.Drawing.Image[] { global::FieldManager.Properties.Resources.Folder_32, global::FieldManager.Properties.Resources.Field_32, global::FieldManager.Properties.Resources.Folder_32, global::FieldManager.Properties.Resources.Field_32, global::FieldManager.Properties.Resources.Cut_32 });
            this.DragimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            this.contextMenuBar1.Name = "contextMenuBar1";
            // 
            // FieldManager
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite8);
            this.Controls.Add(this.contextMenuBar1);
            this.MinimizeBox = false;
            this.Name = "FieldManager";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Field Manager";
            this.Load += new System.EventHandler(this.FieldManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FieldManager_FormClosing);
            this.Activated += new System.EventHandler(this.FieldManager_Activated);
            this.Deactivate += new System.EventHandler(this.FieldManager_Deactivate);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
