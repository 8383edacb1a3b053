using DevComponents.DotNetBar;

namespace Project_Manager
{
    partial class ProjectExplorer
    {
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Creates the controls declared in ProjectExplorer.cs: menu bar (bar1), toolbar (bar2), status bar (bar3),
        /// the project tree in the left panel, the splitter, and the document list in the right panel.
        /// The images are blank placeholders.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dotNetBarManager1 = new DotNetBarManager(this.components);
            this.dockSite1 = new DockSite(); this.dockSite2 = new DockSite(); this.dockSite3 = new DockSite(); this.dockSite4 = new DockSite();
            this.dockSite5 = new DockSite(); this.dockSite6 = new DockSite(); this.dockSite7 = new DockSite(); this.dockSite8 = new DockSite();
            this.dockContainerItem1 = new DockContainerItem();
            this.buttonItem1 = new ButtonItem(); this.buttonItem7 = new ButtonItem(); this.buttonItem8 = new ButtonItem();
            this.bar1 = new Bar(); this.bar2 = new Bar(); this.bar3 = new Bar();
            this.MN_File = Item("MN_File", "&File");
            this.MN_New = Item("MN_New", "&New");
            this.PM_NewProject = Item("PM_NewProject", "&Project...");
            this.PM_NewFile = Item("PM_NewFile", "&Files...");
            this.MN_Open = Item("MN_Open", "&Open");
            this.MN_Import = Item("MN_Import", "&Import");
            this.PM_ImportProject = Item("PM_ImportProject", "&Project...");
            this.PM_ImportFile = Item("PM_ImportFile", "&Files...");
            this.MN_Export = Item("MN_Export", "&Export");
            this.PM_ExProject = Item("PM_ExProject", "&Project...");
            this.PM_ExportFiles = Item("PM_ExportFiles", "&Files...");
            this.PM_ExportFile = Item("PM_ExportFile", "F&ile...");
            this.MN_Rename = Item("MN_Rename", "&Rename");
            this.MN_Delete = Item("MN_Delete", "&Delete");
            this.MN_Properties = Item("MN_Properties", "P&roperties");
            this.MN_Exit = Item("MN_Exit", "E&xit");
            this.MN_Edit = Item("MN_Edit", "&Edit");
            this.MN_Cut = Item("MN_Cut", "Cu&t");
            this.MN_Copy = Item("MN_Copy", "&Copy");
            this.MN_Paste = Item("MN_Paste", "&Paste");
            this.MN_Tools = Item("MN_Tools", "&Tools");
            this.MN_Tools_Backup = Item("MN_Tools_Backup", "&Backup...");
            this.MN_Tools_Restore = Item("MN_Tools_Restore", "&Restore...");
            this.MN_Help = Item("MN_Help", "&Help");
            this.MN_Help_Help = Item("MN_Help_Help", "&Help");
            this.MN_Help_About = Item("MN_Help_About", "&About...");
            this.PMT_New = Item("PMT_New", "New");
            this.PMT_Open = Item("PMT_Open", "Open");
            this.PMT_Cut = Item("PMT_Cut", "Cut");
            this.PMT_Copy = Item("PMT_Copy", "Copy");
            this.PMT_Paste = Item("PMT_Paste", "Paste");
            this.labelItem1 = new LabelItem();
            this.StatusLab = new System.Windows.Forms.Label();
            this.panelExLeft = new PanelEx();
            this.panelExRight = new PanelEx();
            this.expandableSplitter1 = new ExpandableSplitter();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.listViewEx1 = new DataControlUtility.Controls.ListViewEx();
            this.Version = new System.Windows.Forms.ColumnHeader();
            this.DateModified = new System.Windows.Forms.ColumnHeader();
            this.Comments = new System.Windows.Forms.ColumnHeader();
            this.Img16 = Images(16, 8);     // 0-2 Word/Excel/PowerPoint, 3-5 the same cut (faded), 6 project, 7 root
            this.Img32 = Images(32, 6);
            this.Img48 = Images(48, 0);
            this.imageListDrag = Images(16, 0);
            this.superTooltip1 = new SuperTooltip();
            this.SuspendLayout();
            // 
            // dotNetBarManager1: the shortcuts below go to a text box being edited (a label in the tree or list)
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(eShortcut.Del);
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.Style = eDotNetBarStyle.Office2007;
            this.dockSite1.Dock = this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite2.Dock = this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite3.Dock = this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite4.Dock = this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            // 
            // bar1: the menu
            // 
            this.bar1.MenuBar = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Name = "bar1";
            this.bar1.Items.AddRange(new BaseItem[] { this.MN_File, this.MN_Edit, this.MN_Tools, this.MN_Help });
            this.MN_File.SubItems.AddRange(new BaseItem[] { this.MN_New, this.MN_Open, this.MN_Import, this.MN_Export,
                this.MN_Rename, this.MN_Delete, this.MN_Properties, this.MN_Exit });
            this.MN_New.SubItems.AddRange(new BaseItem[] { this.PM_NewProject, this.PM_NewFile });
            this.MN_Import.SubItems.AddRange(new BaseItem[] { this.PM_ImportProject, this.PM_ImportFile });
            this.MN_Export.SubItems.AddRange(new BaseItem[] { this.PM_ExProject, this.PM_ExportFiles, this.PM_ExportFile });
            this.MN_Import.BeginGroup = this.MN_Rename.BeginGroup = this.MN_Properties.BeginGroup = this.MN_Exit.BeginGroup = true;
            this.MN_Edit.SubItems.AddRange(new BaseItem[] { this.MN_Cut, this.MN_Copy, this.MN_Paste });
            this.MN_Tools.SubItems.AddRange(new BaseItem[] { this.MN_Tools_Backup, this.MN_Tools_Restore });
            this.MN_Help.SubItems.AddRange(new BaseItem[] { this.MN_Help_Help, this.MN_Help_About });
            this.MN_Cut.Shortcuts.Add(eShortcut.CtrlX);
            this.MN_Copy.Shortcuts.Add(eShortcut.CtrlC);
            this.MN_Paste.Shortcuts.Add(eShortcut.CtrlV);
            this.MN_Delete.Shortcuts.Add(eShortcut.Del);
            this.MN_Help_Help.Shortcuts.Add(eShortcut.F1);
            this.MN_Cut.Image = this.PMT_Cut.Image = Project_Manager.Properties.Resources.Cut;
            this.MN_Copy.Image = this.PMT_Copy.Image = Project_Manager.Properties.Resources.Copy;
            this.MN_Paste.Image = this.PMT_Paste.Image = Project_Manager.Properties.Resources.Paste;
            this.MN_Open.Image = this.PMT_Open.Image = Project_Manager.Properties.Resources.Open;
            this.MN_Delete.Image = Project_Manager.Properties.Resources.Delete;
            this.MN_Rename.Image = Project_Manager.Properties.Resources.Rename;
            this.MN_Import.Image = Project_Manager.Properties.Resources.Import;
            this.MN_Export.Image = Project_Manager.Properties.Resources.Export;
            this.PM_NewProject.Image = this.PMT_New.Image = Project_Manager.Properties.Resources.Project;
            this.PM_NewFile.Image = Project_Manager.Properties.Resources.File;
            // 
            // bar2: the toolbar (text beside the placeholder images)
            // 
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Name = "bar2";
            this.bar2.Items.AddRange(new BaseItem[] { this.PMT_New, this.PMT_Open, this.PMT_Cut, this.PMT_Copy, this.PMT_Paste });
            this.PMT_New.ButtonStyle = this.PMT_Open.ButtonStyle = this.PMT_Cut.ButtonStyle = this.PMT_Copy.ButtonStyle =
                this.PMT_Paste.ButtonStyle = eButtonStyle.ImageAndText;
            this.PMT_Cut.BeginGroup = true;
            // 
            // bar3: the status bar; StatusLab, in front of it, shows the path of the selected object
            // 
            this.bar3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar3.Name = "bar3";
            this.labelItem1.Name = "labelItem1";
            this.bar3.Items.Add(this.labelItem1);
            this.StatusLab.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.StatusLab.AutoEllipsis = true;
            this.StatusLab.Location = new System.Drawing.Point(8, 541);
            this.StatusLab.Name = "StatusLab";
            this.StatusLab.Size = new System.Drawing.Size(784, 16);
            // 
            // menu and toolbar commands
            // 
            this.PM_NewProject.Click += new System.EventHandler(this.MN_New_Click);
            this.PM_NewFile.Click += new System.EventHandler(this.MN_New_Click);
            this.PMT_New.Click += new System.EventHandler(this.MN_New_Click);
            this.MN_Open.Click += new System.EventHandler(this.MN_Tools_PowerReuse_Click);
            this.PMT_Open.Click += new System.EventHandler(this.MN_Tools_PowerReuse_Click);
            this.PM_ImportProject.Click += new System.EventHandler(this.PM_ImportProject_Click);
            this.PM_ImportFile.Click += new System.EventHandler(this.MN_Import_Click);
            this.PM_ExProject.Click += new System.EventHandler(this.MN_ExportProject_Click);
            this.PM_ExportFiles.Click += new System.EventHandler(this.MN_Export_Click);
            this.PM_ExportFile.Click += new System.EventHandler(this.MN_Export_Click);
            this.MN_Rename.Click += new System.EventHandler(this.btnItmRename_Click);
            this.MN_Delete.Click += new System.EventHandler(this.btnItmDelete_Click);
            this.MN_Exit.Click += new System.EventHandler(this.MN_Exit_Click);
            this.MN_Cut.Click += new System.EventHandler(this.MN_Cut_Click);
            this.PMT_Cut.Click += new System.EventHandler(this.MN_Cut_Click);
            this.MN_Copy.Click += new System.EventHandler(this.MN_Copy_Click);
            this.PMT_Copy.Click += new System.EventHandler(this.MN_Copy_Click);
            this.MN_Paste.Click += new System.EventHandler(this.MN_Paste_Click);
            this.PMT_Paste.Click += new System.EventHandler(this.MN_Paste_Click);
            this.MN_Tools_Backup.Click += new System.EventHandler(this.MN_Tools_Backup_Click);
            this.MN_Tools_Restore.Click += new System.EventHandler(this.MN_Tools_Restore_Click);
            this.MN_Help_Help.Click += new System.EventHandler(this.MN_Help_Help_Click);
            this.MN_Help_About.Click += new System.EventHandler(this.MN_Help_About_Click);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.Img16;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FocusOnClick);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDoubleClick);
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
            this.treeView1.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.treeView1_GiveFeedback);
            // 
            // listViewEx1
            // 
            this.Version.Text = "Version";
            this.DateModified.Text = "Date Modified";
            this.Comments.Text = "Comments";
            this.listViewEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewEx1.FullRowSelect = true;
            this.listViewEx1.HideSelection = false;
            this.listViewEx1.LabelEdit = true;
            this.listViewEx1.LargeImageList = this.Img32;
            this.listViewEx1.SmallImageList = this.Img16;
            this.listViewEx1.Name = "listViewEx1";
            this.listViewEx1.View = System.Windows.Forms.View.Details;
            this.listViewEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FocusOnClick);
            this.listViewEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseDown);
            this.listViewEx1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseUp);
            this.listViewEx1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewEx1_MouseDoubleClick);
            this.listViewEx1.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewEx1_BeforeLabelEdit);
            this.listViewEx1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewEx1_AfterLabelEdit);
            this.listViewEx1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listViewEx1_KeyPress);
            this.listViewEx1.SelectedIndexChanged += new System.EventHandler(this.listViewEx1_SelectedIndexChanged);
            // 
            // panelExLeft, expandableSplitter1 (a click hides or shows the tree), panelExRight
            // 
            this.panelExLeft.Controls.Add(this.treeView1);
            this.panelExLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelExLeft.Name = "panelExLeft";
            this.panelExLeft.Width = 240;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Width = 6;
            this.expandableSplitter1.Click += new System.EventHandler(this.expandableSplitter1_Click);
            this.panelExRight.Controls.Add(this.listViewEx1);
            this.panelExRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExRight.Name = "panelExRight";
            // 
            // ProjectExplorer
            // 
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.StatusLab);
            this.Controls.Add(this.panelExRight);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panelExLeft);
            this.Controls.Add(this.bar3);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.dockSite1, this.dockSite2, this.dockSite3, this.dockSite4,
                this.dockSite5, this.dockSite6, this.dockSite7, this.dockSite8 });
            this.Name = "ProjectExplorer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = DataStruct.Strings.ConstVariablesStr.ProjectExplorerFormName;
            this.Load += new System.EventHandler(this.ProjectManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectExplorer_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static ButtonItem Item(string name, string text)
        {
            return new ButtonItem(name, text);
        }

        /// <summary>
        /// An image list of count blank square images (the pictures are missing).
        /// </summary>
        private static System.Windows.Forms.ImageList Images(int size, int count)
        {
            System.Windows.Forms.ImageList list = new System.Windows.Forms.ImageList();
            list.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            list.ImageSize = new System.Drawing.Size(size, size);
            for (int i = 0; i < count; i++)
                list.Images.Add(new System.Drawing.Bitmap(size, size));
            return list;
        }
        #endregion
    }
}
