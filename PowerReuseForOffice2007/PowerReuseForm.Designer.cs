using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using OfficeContainer;
using DataStruct;
using System.Text;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : System.Windows.Forms.Form
    {

        #region Private Members
        /// <summary>
        /// Designer layout; imageList1 key order matters, since tree nodes pick icons by index,
        /// with cut variants at 3 and 4.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerReuseForm));
            this.DataTab = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.PRNavigationPane = new DevComponents.DotNetBar.NavigationPane();
            this.navigationPanePanel1 = new DevComponents.DotNetBar.NavigationPanePanel();
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.LibrarytreeView = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.LibraryTab = new DevComponents.DotNetBar.TabItem(this.components);
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.PR_btnNewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.PR_btnNewField = new DevComponents.DotNetBar.ButtonItem();
            this.PR_btnNewItem = new DevComponents.DotNetBar.ButtonItem();
            this.PR_TSave = new DevComponents.DotNetBar.ButtonItem();
            this.PR_TCut = new DevComponents.DotNetBar.ButtonItem();
            this.PR_TCopy = new DevComponents.DotNetBar.ButtonItem();
            this.PR_TPaste = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Insert_Doc = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Insert_Folder = new DevComponents.DotNetBar.ButtonItem();
            this.BITools = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Backup = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Restore = new DevComponents.DotNetBar.ButtonItem();
            this.prXplorer = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Lib = new DevComponents.DotNetBar.ButtonItem();
            this.PR_FM = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Options = new DevComponents.DotNetBar.ButtonItem();
            this.BIHelp = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Help = new DevComponents.DotNetBar.ButtonItem();
            this.PR_QuickStart = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Tutorials = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Tip = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Update = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Activation = new DevComponents.DotNetBar.ButtonItem();
            this.PR_BuyNow = new DevComponents.DotNetBar.ButtonItem();
            this.PR_MoreInfo = new DevComponents.DotNetBar.ButtonItem();
            this.PR_About = new DevComponents.DotNetBar.ButtonItem();
            this.PRMenuBar = new DevComponents.DotNetBar.Bar();
            this.BIFile = new DevComponents.DotNetBar.ButtonItem();
            this.PRNew = new DevComponents.DotNetBar.ButtonItem();
            this.PR_NewFile = new DevComponents.DotNetBar.ButtonItem();
            this.PR_NewProject = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmNewFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btnItmNewField = new DevComponents.DotNetBar.ButtonItem();
            this.PR_NewItem = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Open = new DevComponents.DotNetBar.ButtonItem();
            this.PR_OpenFile = new DevComponents.DotNetBar.ButtonItem();
            this.PR_OpenProject = new DevComponents.DotNetBar.ButtonItem();
            this.PR_OpenItem = new DevComponents.DotNetBar.ButtonItem();
            this.PR_OpenField = new DevComponents.DotNetBar.ButtonItem();
            this.PR_CloseProject = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Rename = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Delete = new DevComponents.DotNetBar.ButtonItem();
            this.PR_SaveProject = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Properties = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Import = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Export = new DevComponents.DotNetBar.ButtonItem();
            this.PR_ExportProject = new DevComponents.DotNetBar.ButtonItem();
            this.PR_ExpCurrentFile = new DevComponents.DotNetBar.ButtonItem();
            this.PR_ExpAllFiles = new DevComponents.DotNetBar.ButtonItem();
            this.PR_DeleteField = new DevComponents.DotNetBar.ButtonItem();
            this.PR_RemoveMarks = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Convert2Static = new DevComponents.DotNetBar.ButtonItem();
            this.PR_MN_Preview = new DevComponents.DotNetBar.ButtonItem();
            this.PR_MN_Print = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Exit = new DevComponents.DotNetBar.ButtonItem();
            this.BIEdit = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Cut = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Copy = new DevComponents.DotNetBar.ButtonItem();
            this.PR_Paste = new DevComponents.DotNetBar.ButtonItem();
            this.PR_PasteShortcut = new DevComponents.DotNetBar.ButtonItem();
            this.PR_DataEdit = new DevComponents.DotNetBar.ButtonItem();
            this.PR_InsetToDoc = new DevComponents.DotNetBar.ButtonItem();
            this.PR_InsertToFolder = new DevComponents.DotNetBar.ButtonItem();
            this.PRTab = new DevComponents.DotNetBar.TabControl();
            this.OfficeTab = new DevComponents.DotNetBar.TabControl();
            this.MSOfficePanel = new DevComponents.DotNetBar.PanelEx();
            this.OfficeC = new OfficeContainer.OfficeContainer();
            this.PRSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.PRPanel = new DevComponents.DotNetBar.PanelEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.superTooltipWithLink = new DevComponents.DotNetBar.SuperTooltip();
            this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.superTooltipSubmit = new DevComponents.DotNetBar.SuperTooltip();
            this.tabControlPanel1.SuspendLayout();
            this.PRNavigationPane.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRMenuBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PRTab)).BeginInit();
            this.PRTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OfficeTab)).BeginInit();
            this.MSOfficePanel.SuspendLayout();
            this.PRPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataTab
            // 
            this.DataTab.AttachedControl = this.tabControlPanel1;
            this.DataTab.BorderColor = System.Drawing.Color.BurlyWood;
            this.DataTab.Name = "DataTab";		
            resources.ApplyResources(this.DataTab, "DataTab");
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.PRNavigationPane);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";

            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
									| DevComponents.DotNetBar.eBorderSide.Right)));
			this.tabControlPanel1.Style.GradientAngle = -90;
			this.tabControlPanel1.TabItem = this.DataTab;
			// 
			// PRNavigationPane
			// 
			this.PRNavigationPane.Controls.Add(this.navigationPanePanel1);
			resources.ApplyResources(this.PRNavigationPane, "PRNavigationPane");
			this.PRNavigationPane.ItemPaddingBottom = 2;
			this.PRNavigationPane.ItemPaddingTop = 2;
			this.PRNavigationPane.Name = "PRNavigationPane";
			this.PRNavigationPane.NavigationBarHeight =38;
			this.PRNavigationPane.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			// 
			// PRNavigationPane.TitlePanel
			// 
			this.PRNavigationPane.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.PRNavigationPane.TitlePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PRNavigationPane.TitlePanel.Dock")));
			this.PRNavigationPane.TitlePanel.Font = ((System.Drawing.Font)(resources.GetObject("PRNavigationPane.TitlePanel.Font")));
			this.PRNavigationPane.TitlePanel.Location = ((System.Drawing.Point)(resources.GetObject("PRNavigationPane.TitlePanel.Location")));
			this.PRNavigationPane.TitlePanel.Name = "panelTitle";
			this.PRNavigationPane.TitlePanel.Size = ((System.Drawing.Size)(resources.GetObject("PRNavigationPane.TitlePanel.Size")));

			this.PRNavigationPane.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.PRNavigationPane.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.PRNavigationPane.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.PRNavigationPane.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PRNavigationPane.TitlePanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
			this.PRNavigationPane.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.PRNavigationPane.TitlePanel.Style.GradientAngle = 90;
			this.PRNavigationPane.TitlePanel.Style.MarginLeft =4;
			this.PRNavigationPane.TitlePanel.TabIndex = ((int)(resources.GetObject("PRNavigationPane.TitlePanel.TabIndex")));
			this.PRNavigationPane.TitlePanel.Text = resources.GetString("PRNavigationPane.TitlePanel.Text");
			// 
			// navigationPanePanel1
			// 
			this.navigationPanePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			resources.ApplyResources(this.navigationPanePanel1, "navigationPanePanel1");
			
			this.navigationPanePanel1.Name = "navigationPanePanel1";
			this.navigationPanePanel1.ParentItem = null;
			this.navigationPanePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.navigationPanePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.navigationPanePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.navigationPanePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.navigationPanePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.navigationPanePanel1.Style.GradientAngle = 90;
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.contextMenuBar1);
			this.tabControlPanel2.Controls.Add(this.LibrarytreeView);
			this.tabControlPanel2.Controls.Add(this.labelX1);
			resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
			this.tabControlPanel2.Name = "tabControlPanel2";

			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
			this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
			this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Bottom | DevComponents.DotNetBar.eBorderSide.Left)
									| DevComponents.DotNetBar.eBorderSide.Right)));
			this.tabControlPanel2.Style.GradientAngle = -90;

			this.tabControlPanel2.TabItem = this.LibraryTab;
			// 
			// contextMenuBar1
			// 
			this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
			this.contextMenuBar1.Name = "contextMenuBar1";
			this.contextMenuBar1.Stretch = true;

			this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.contextMenuBar1.TabStop = false;
			// 
			// LibrarytreeView
			// 
			this.LibrarytreeView.AllowDrop = true;
			this.LibrarytreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.LibrarytreeView, "LibrarytreeView");
			this.LibrarytreeView.HideSelection = false;
			this.LibrarytreeView.ImageList = this.imageList1;
			this.LibrarytreeView.LabelEdit = true;
			this.LibrarytreeView.Name = "LibrarytreeView";
			this.LibrarytreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LibrarytreeView_MouseDoubleClick);
			this.LibrarytreeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.LibrarytreeView_AfterLabelEdit);
			this.LibrarytreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LibrarytreeView_MouseUp);
			this.LibrarytreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.LibrarytreeView_DragDrop);
			this.LibrarytreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LibrarytreeView_AfterSelect);
			this.LibrarytreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LibrarytreeView_MouseMove);
			this.LibrarytreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LibrarytreeView_MouseDown);
			this.LibrarytreeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.LibrarytreeView_DragEnter);
			this.LibrarytreeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.LibrarytreeView_BeforeLabelEdit);
			this.LibrarytreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.LibrarytreeView_ItemDrag);
			this.LibrarytreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.LibrarytreeView_DragOver);
			this.LibrarytreeView.MouseLeave += new System.EventHandler(this.LibrarytreeView_MouseLeave);
			// 
			// imageList1
			// 
			// The images of the list are the same bitmaps as Properties.Resources holds (an image stream is Windows' format).
			this.imageList1.Images.AddRange(new System.Drawing.Image[] { global::PowerReuseForOffice2007.Properties.Resources.Folder, global::PowerReuseForOffice2007.Properties.Resources.Item, global::PowerReuseForOffice2007.Properties.Resources.OpenFile, global::PowerReuseForOffice2007.Properties.Resources.Folder_CUT, global::PowerReuseForOffice2007.Properties.Resources.CutItem });
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Folder.ico");
			this.imageList1.Images.SetKeyName(1, "Item.ico");
			this.imageList1.Images.SetKeyName(2, "OpenFile.ico");
			this.imageList1.Images.SetKeyName(3, "Folder-CUT.ico");
			this.imageList1.Images.SetKeyName(4, "CutItem.ico");
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));

			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// LibraryTab
			// 
			this.LibraryTab.AttachedControl = this.tabControlPanel2;
			this.LibraryTab.BorderColor = System.Drawing.Color.BurlyWood;
			this.LibraryTab.Name = "LibraryTab";
			resources.ApplyResources(this.LibraryTab, "LibraryTab");
			// 
			// bar1
			// 
			resources.ApplyResources(this.bar1, "bar1");
			this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.bar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_btnNewFolder,
            this.PR_btnNewField,
            this.PR_btnNewItem,
            this.PR_TSave,
            this.PR_TCut,
            this.PR_TCopy,
            this.PR_TPaste,
            this.PR_Insert_Doc,
            this.PR_Insert_Folder});
			this.bar1.Name = "bar1";
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.bar1.TabStop = false;
			// 
			// PR_btnNewFolder
			// 
			this.PR_btnNewFolder.Enabled = false;
			this.PR_btnNewFolder.Image = global::PowerReuseForOffice2007.Properties.Resources.Folder;
			this.PR_btnNewFolder.ImagePaddingHorizontal = 8;
			this.PR_btnNewFolder.Name = "PR_btnNewFolder";
			resources.ApplyResources(this.PR_btnNewFolder, "PR_btnNewFolder");
			this.PR_btnNewFolder.Click += new System.EventHandler(this.btnItmNewFolder_Click);
			// 
			// PR_btnNewField
			// 
			this.PR_btnNewField.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.PR_btnNewField.Enabled = false;
			this.PR_btnNewField.Image = global::PowerReuseForOffice2007.Properties.Resources.Field;
			this.PR_btnNewField.ImagePaddingHorizontal = 8;
			this.PR_btnNewField.Name = "PR_btnNewField";
			resources.ApplyResources(this.PR_btnNewField, "PR_btnNewField");
			this.PR_btnNewField.Click += new System.EventHandler(this.DD_btnItmNewField_Click);
			// 
			// PR_btnNewItem
			// 
			this.PR_btnNewItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Item;
			this.PR_btnNewItem.ImagePaddingHorizontal = 8;
			this.PR_btnNewItem.Name = "PR_btnNewItem";
			resources.ApplyResources(this.PR_btnNewItem, "PR_btnNewItem");
			this.PR_btnNewItem.Click += new System.EventHandler(this.btnItmNewItem_Click);
			// 
			// PR_TSave
			// 
			this.PR_TSave.Enabled = false;
			this.PR_TSave.Image = global::PowerReuseForOffice2007.Properties.Resources.Saveproject;
			this.PR_TSave.ImagePaddingHorizontal = 8;
			this.PR_TSave.Name = "PR_TSave";
			resources.ApplyResources(this.PR_TSave, "PR_TSave");
			this.PR_TSave.Click += new System.EventHandler(this.PR_SaveProject_Click);
			// 
			// PR_TCut
			// 
			this.PR_TCut.BeginGroup = true;
			this.PR_TCut.Image = global::PowerReuseForOffice2007.Properties.Resources.Cut;
			this.PR_TCut.ImagePaddingHorizontal = 8;
			this.PR_TCut.Name = "PR_TCut";
			resources.ApplyResources(this.PR_TCut, "PR_TCut");
			this.PR_TCut.Click += new System.EventHandler(this.PR_Cut_Click);
			// 
			// PR_TCopy
			// 
			this.PR_TCopy.Image = global::PowerReuseForOffice2007.Properties.Resources.Copy;
			this.PR_TCopy.ImagePaddingHorizontal = 8;
			this.PR_TCopy.Name = "PR_TCopy";
			resources.ApplyResources(this.PR_TCopy, "PR_TCopy");
			this.PR_TCopy.Click += new System.EventHandler(this.PR_Copy_Click);
			// 
			// PR_TPaste
			// 
			this.PR_TPaste.Image = global::PowerReuseForOffice2007.Properties.Resources.Paste;
			this.PR_TPaste.ImagePaddingHorizontal = 8;
			this.PR_TPaste.Name = "PR_TPaste";
			resources.ApplyResources(this.PR_TPaste, "PR_TPaste");
			this.PR_TPaste.Click += new System.EventHandler(this.PR_Paste_Click);
			// 
			// PR_Insert_Doc
			// 
			this.PR_Insert_Doc.BeginGroup = true;
			this.PR_Insert_Doc.Enabled = false;
			this.PR_Insert_Doc.Image = global::PowerReuseForOffice2007.Properties.Resources.Insert2Doc;
			this.PR_Insert_Doc.ImagePaddingHorizontal = 8;
			this.PR_Insert_Doc.Name = "PR_Insert_Doc";
			resources.ApplyResources(this.PR_Insert_Doc, "PR_Insert_Doc");
			this.PR_Insert_Doc.Click += new System.EventHandler(this.PR_InsetToDoc_Click);
			// 
			// PR_Insert_Folder
			// 
			this.PR_Insert_Folder.Enabled = false;
			this.PR_Insert_Folder.Image = global::PowerReuseForOffice2007.Properties.Resources.Insert2Folder;
			this.PR_Insert_Folder.ImagePaddingHorizontal = 8;
			this.PR_Insert_Folder.Name = "PR_Insert_Folder";
			resources.ApplyResources(this.PR_Insert_Folder, "PR_Insert_Folder");
			this.PR_Insert_Folder.Click += new System.EventHandler(this.PR_InsertToFolder_Click);
			// 
			// BITools
			// 
			this.BITools.ImagePaddingHorizontal = 8;
			this.BITools.Name = "BITools";
			this.BITools.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_Backup,
            this.PR_Restore,
            this.prXplorer,
            this.PR_Lib, 
            this.PR_FM, 
            this.PR_Options});
			resources.ApplyResources(this.BITools, "BITools");
			// 
			// PR_Backup
			// 
			this.PR_Backup.BeginGroup = true;
			this.PR_Backup.Image = global::PowerReuseForOffice2007.Properties.Resources.DataBackup;
			this.PR_Backup.ImagePaddingHorizontal = 8;
			this.PR_Backup.Name = "PR_Backup";
			this.superTooltip1.SetSuperTooltip(this.PR_Backup, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Backup.SuperTooltip"), resources.GetString("PR_Backup.SuperTooltip1"), resources.GetString("PR_Backup.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Backup.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Backup, "PR_Backup");
			this.PR_Backup.Visible = false;
			this.PR_Backup.Click += new System.EventHandler(this.PR_Backup_Click);
			// 
			// PR_Restore
			// 
			this.PR_Restore.Image = global::PowerReuseForOffice2007.Properties.Resources.DataRestore;
			this.PR_Restore.ImagePaddingHorizontal = 8;
			this.PR_Restore.Name = "PR_Restore";
			this.superTooltip1.SetSuperTooltip(this.PR_Restore, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Restore.SuperTooltip"), resources.GetString("PR_Restore.SuperTooltip1"), resources.GetString("PR_Restore.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Restore.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Restore, "PR_Restore");
			this.PR_Restore.Visible = false;
			this.PR_Restore.Click += new System.EventHandler(this.PR_Restore_Click);
			// 
			// prXplorer
			// 
			this.prXplorer.Image = global::PowerReuseForOffice2007.Properties.Resources.project_exploer_1_08_1;
			this.prXplorer.ImagePaddingHorizontal = 8;
			this.prXplorer.Name = "prXplorer";
			this.superTooltip1.SetSuperTooltip(this.prXplorer, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("prXplorer.SuperTooltip"), resources.GetString("prXplorer.SuperTooltip1"), resources.GetString("prXplorer.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("prXplorer.SuperTooltip3")))));
			resources.ApplyResources(this.prXplorer, "prXplorer");
			this.prXplorer.Click += new System.EventHandler(this.prXplore_Click);
			// 
			// PR_Lib
			// 
			this.PR_Lib.Image = global::PowerReuseForOffice2007.Properties.Resources.ContentLibrary;
			this.PR_Lib.ImagePaddingHorizontal = 8;
			this.PR_Lib.Name = "PR_Lib";
			this.superTooltip1.SetSuperTooltip(this.PR_Lib, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Lib.SuperTooltip"), resources.GetString("PR_Lib.SuperTooltip1"), resources.GetString("PR_Lib.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Lib.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Lib, "PR_Lib");
			this.PR_Lib.Click += new System.EventHandler(this.PR_Lib_Click);
			// 
			// PR_FM
			// 
			this.PR_FM.Image = global::PowerReuseForOffice2007.Properties.Resources.FieldManager;
			this.PR_FM.ImagePaddingHorizontal = 8;
			this.PR_FM.Name = "PR_FM";
			this.superTooltip1.SetSuperTooltip(this.PR_FM, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_FM.SuperTooltip"), resources.GetString("PR_FM.SuperTooltip1"), resources.GetString("PR_FM.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_FM.SuperTooltip3")))));
			resources.ApplyResources(this.PR_FM, "PR_FM");
			this.PR_FM.Click += new System.EventHandler(this.PR_FM_Click);
			// 
			// PR_Options
			// 
			this.PR_Options.BeginGroup = true;
			this.PR_Options.ImagePaddingHorizontal = 8;
			this.PR_Options.Name = "PR_Options";
			resources.ApplyResources(this.PR_Options, "PR_Options");
			this.PR_Options.Visible = false;
			// 
			// BIHelp
			// 
			this.BIHelp.ImagePaddingHorizontal = 8;
			this.BIHelp.Name = "BIHelp";
			this.BIHelp.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_Help,
            this.PR_QuickStart,
            this.PR_Tutorials,
            this.PR_Tip,
            this.PR_Update,
            this.PR_Activation,
            this.PR_BuyNow,
            this.PR_MoreInfo,
            this.PR_About});
			resources.ApplyResources(this.BIHelp, "BIHelp");
			// 
			// PR_Help
			// 
			this.PR_Help.BeginGroup = true;
			this.PR_Help.Image = global::PowerReuseForOffice2007.Properties.Resources.Help;
			this.PR_Help.ImagePaddingHorizontal = 8;
			this.PR_Help.Name = "PR_Help";
			this.PR_Help.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			resources.ApplyResources(this.PR_Help, "PR_Help");
			this.PR_Help.Click += new System.EventHandler(this.PR_Help_Click);
			// 
			// PR_QuickStart
			// 
			this.PR_QuickStart.BeginGroup = true;
			this.PR_QuickStart.ImagePaddingHorizontal = 8;
			this.PR_QuickStart.Name = "PR_QuickStart";
			this.superTooltip1.SetSuperTooltip(this.PR_QuickStart, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_QuickStart.SuperTooltip"), resources.GetString("PR_QuickStart.SuperTooltip1"), resources.GetString("PR_QuickStart.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_QuickStart.SuperTooltip3")))));
			resources.ApplyResources(this.PR_QuickStart, "PR_QuickStart");
			this.PR_QuickStart.Click += new System.EventHandler(this.PR_QuickStart_Click);
			// 
			// PR_Tutorials
			// 
			this.PR_Tutorials.ImagePaddingHorizontal = 8;
			this.PR_Tutorials.Name = "PR_Tutorials";
			this.superTooltip1.SetSuperTooltip(this.PR_Tutorials, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Tutorials.SuperTooltip"), resources.GetString("PR_Tutorials.SuperTooltip1"), resources.GetString("PR_Tutorials.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Tutorials.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Tutorials, "PR_Tutorials");
			this.PR_Tutorials.Click += new System.EventHandler(this.PR_Tutorials_Click);
			// 
			// PR_Tip
			// 
			this.PR_Tip.BeginGroup = true;
			this.PR_Tip.Checked = true;
			this.PR_Tip.ImagePaddingHorizontal = 8;
			this.PR_Tip.Name = "PR_Tip";
			resources.ApplyResources(this.PR_Tip, "PR_Tip");
			this.PR_Tip.Click += new System.EventHandler(this.PR_Tip_Click);
			// 
			// PR_Update
			// 
			this.PR_Update.BeginGroup = true;
			this.PR_Update.Image = global::PowerReuseForOffice2007.Properties.Resources.Update;
			this.PR_Update.ImagePaddingHorizontal = 8;
			this.PR_Update.Name = "PR_Update";
			this.superTooltip1.SetSuperTooltip(this.PR_Update, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Update.SuperTooltip"), resources.GetString("PR_Update.SuperTooltip1"), resources.GetString("PR_Update.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Update.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Update, "PR_Update");
			this.PR_Update.Click += new System.EventHandler(this.PR_Update_Click);
			// 
			// PR_Activation
			// 
			this.PR_Activation.ImagePaddingHorizontal = 8;
			this.PR_Activation.Name = "PR_Activation";
			this.superTooltip1.SetSuperTooltip(this.PR_Activation, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Activation.SuperTooltip"), resources.GetString("PR_Activation.SuperTooltip1"), resources.GetString("PR_Activation.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Activation.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Activation, "PR_Activation");
			this.PR_Activation.Click += new System.EventHandler(this.PR_Activation_Click);
			// 
			// PR_BuyNow
			// 
			this.PR_BuyNow.BeginGroup = true;
			this.PR_BuyNow.ImagePaddingHorizontal = 8;
			this.PR_BuyNow.Name = "PR_BuyNow";
			this.superTooltipWithLink.SetSuperTooltip(this.PR_BuyNow, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_BuyNow.SuperTooltip"), resources.GetString("PR_BuyNow.SuperTooltip1"), resources.GetString("PR_BuyNow.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_BuyNow.SuperTooltip3"))), ((bool)(resources.GetObject("PR_BuyNow.SuperTooltip4"))), ((bool)(resources.GetObject("PR_BuyNow.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("PR_BuyNow.SuperTooltip6")))));
			resources.ApplyResources(this.PR_BuyNow, "PR_BuyNow");
			this.PR_BuyNow.Click += new System.EventHandler(this.PR_BuyNow_Click);
			// 
			// PR_MoreInfo
			// 
			this.PR_MoreInfo.ImagePaddingHorizontal = 8;
			this.PR_MoreInfo.Name = "PR_MoreInfo";
			this.superTooltip1.SetSuperTooltip(this.PR_MoreInfo, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_MoreInfo.SuperTooltip"), resources.GetString("PR_MoreInfo.SuperTooltip1"), resources.GetString("PR_MoreInfo.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_MoreInfo.SuperTooltip3")))));
			resources.ApplyResources(this.PR_MoreInfo, "PR_MoreInfo");
			this.PR_MoreInfo.Click += new System.EventHandler(this.PR_MoreInfo_Click);
			// 
			// PR_About
			// 
			this.PR_About.BeginGroup = true;
			this.PR_About.ImagePaddingHorizontal = 8;
			this.PR_About.Name = "PR_About";
			resources.ApplyResources(this.PR_About, "PR_About");
			this.PR_About.Click += new System.EventHandler(this.PR_About_Click);
			// 
			// PRMenuBar
			// 
			resources.ApplyResources(this.PRMenuBar, "PRMenuBar");
			this.PRMenuBar.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.PRMenuBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
			this.PRMenuBar.BarType = DevComponents.DotNetBar.eBarType.MenuBar;
			this.PRMenuBar.CanHide = true;
			this.PRMenuBar.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
			this.PRMenuBar.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(210)))), ((int)(((byte)(250)))));
			this.PRMenuBar.DockSide = DevComponents.DotNetBar.eDockSide.Top;
			this.PRMenuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.BIFile,
            this.BIEdit,
            this.BITools,
            this.BIHelp});
			this.PRMenuBar.MenuBar = true;
			this.PRMenuBar.Name = "PRMenuBar";
			this.PRMenuBar.Stretch = true;
			this.PRMenuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.PRMenuBar.TabStop = false;
			// 
			// BIFile
			// 
			this.BIFile.ImagePaddingHorizontal = 8;
			this.BIFile.Name = "BIFile";
			this.BIFile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PRNew,
            this.PR_Open,
            this.PR_CloseProject,
            this.PR_Rename,
            this.PR_Delete,
            this.PR_SaveProject,
            this.PR_Properties,
            this.PR_Import,
            this.PR_Export,
            this.PR_DeleteField,
            this.PR_RemoveMarks,
            this.PR_Convert2Static,
            this.PR_MN_Preview,
            this.PR_MN_Print,
            this.PR_Exit});
			resources.ApplyResources(this.BIFile, "BIFile");
			this.BIFile.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.BIFile_PopupOpen);
			// 
			// PRNew
			// 
			this.PRNew.ImagePaddingHorizontal = 8;
			this.PRNew.Name = "PRNew";
			this.PRNew.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_NewFile,
            this.PR_NewProject,
            this.btnItmNewFolder,
            this.btnItmNewField,
            this.PR_NewItem});
			resources.ApplyResources(this.PRNew, "PRNew");
			// 
			// PR_NewFile
			// 
			this.PR_NewFile.Enabled = false;
			this.PR_NewFile.Image = global::PowerReuseForOffice2007.Properties.Resources.NewFile;
			this.PR_NewFile.ImagePaddingHorizontal = 8;
			this.PR_NewFile.Name = "PR_NewFile";
			this.superTooltip1.SetSuperTooltip(this.PR_NewFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_NewFile.SuperTooltip"), resources.GetString("PR_NewFile.SuperTooltip1"), resources.GetString("PR_NewFile.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_NewFile.SuperTooltip3")))));
			resources.ApplyResources(this.PR_NewFile, "PR_NewFile");
			this.PR_NewFile.Click += new System.EventHandler(this.PR_NewFile_Click);
			// 
			// PR_NewProject
			// 
			this.PR_NewProject.Image = global::PowerReuseForOffice2007.Properties.Resources.Project;
			this.PR_NewProject.ImagePaddingHorizontal = 8;
			this.PR_NewProject.Name = "PR_NewProject";
			resources.ApplyResources(this.PR_NewProject, "PR_NewProject");
			this.PR_NewProject.Click += new System.EventHandler(this.PR_NewProject_Click);
			// 
			// btnItmNewFolder
			// 
			this.btnItmNewFolder.BeginGroup = true;
			this.btnItmNewFolder.GlobalName = "btnItmNewFolder";
			this.btnItmNewFolder.Image = global::PowerReuseForOffice2007.Properties.Resources.Folder;
			this.btnItmNewFolder.ImagePaddingHorizontal = 8;
			this.btnItmNewFolder.Name = "btnItmNewFolder";
			resources.ApplyResources(this.btnItmNewFolder, "btnItmNewFolder");
			this.btnItmNewFolder.Click += new System.EventHandler(this.btnItmNewFolder_Click);
			// 
			// btnItmNewField
			// 
			this.btnItmNewField.Image = global::PowerReuseForOffice2007.Properties.Resources.Field;
			this.btnItmNewField.ImagePaddingHorizontal = 8;
			this.btnItmNewField.Name = "btnItmNewField";
			this.superTooltip1.SetSuperTooltip(this.btnItmNewField, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnItmNewField.SuperTooltip"), resources.GetString("btnItmNewField.SuperTooltip1"), resources.GetString("btnItmNewField.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnItmNewField.SuperTooltip3")))));
			resources.ApplyResources(this.btnItmNewField, "btnItmNewField");
			this.btnItmNewField.Click += new System.EventHandler(this.DD_btnItmNewField_Click);
			// 
			// PR_NewItem
			// 
			this.PR_NewItem.Enabled = false;
			this.PR_NewItem.Image = global::PowerReuseForOffice2007.Properties.Resources.Item;
			this.PR_NewItem.ImagePaddingHorizontal = 8;
			this.PR_NewItem.Name = "PR_NewItem";
			resources.ApplyResources(this.PR_NewItem, "PR_NewItem");
			this.PR_NewItem.Click += new System.EventHandler(this.btnItmNewItem_Click);
			// 
			// PR_Open
			// 
			this.PR_Open.ImagePaddingHorizontal = 8;
			this.PR_Open.Name = "PR_Open";
			this.PR_Open.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_OpenFile,
            this.PR_OpenProject,
            this.PR_OpenItem,
            this.PR_OpenField});
			resources.ApplyResources(this.PR_Open, "PR_Open");
			// 
			// PR_OpenFile
			// 
			this.PR_OpenFile.Image = global::PowerReuseForOffice2007.Properties.Resources.OpenFile;
			this.PR_OpenFile.ImagePaddingHorizontal = 8;
			this.PR_OpenFile.Name = "PR_OpenFile";
			this.superTooltip1.SetSuperTooltip(this.PR_OpenFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_OpenFile.SuperTooltip"), resources.GetString("PR_OpenFile.SuperTooltip1"), resources.GetString("PR_OpenFile.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_OpenFile.SuperTooltip3")))));
			resources.ApplyResources(this.PR_OpenFile, "PR_OpenFile");
			this.PR_OpenFile.Click += new System.EventHandler(this.PR_OpenFile_Click);
			// 
			// PR_OpenProject
			// 
			this.PR_OpenProject.Image = global::PowerReuseForOffice2007.Properties.Resources.OpenProject;
			this.PR_OpenProject.ImagePaddingHorizontal = 8;
			this.PR_OpenProject.Name = "PR_OpenProject";
			resources.ApplyResources(this.PR_OpenProject, "PR_OpenProject");
			this.PR_OpenProject.Click += new System.EventHandler(this.PR_OpenProject_Click);
			// 
			// PR_OpenItem
			// 
			this.PR_OpenItem.BeginGroup = true;
			this.PR_OpenItem.ImagePaddingHorizontal = 8;
			this.PR_OpenItem.Name = "PR_OpenItem";
			resources.ApplyResources(this.PR_OpenItem, "PR_OpenItem");
			this.PR_OpenItem.Click += new System.EventHandler(this.PR_OpenItem_Click);
			// 
			// PR_OpenField
			// 
			this.PR_OpenField.BeginGroup = true;
			this.PR_OpenField.ImagePaddingHorizontal = 8;
			this.PR_OpenField.Name = "PR_OpenField";
			this.superTooltip1.SetSuperTooltip(this.PR_OpenField, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_OpenField.SuperTooltip"), resources.GetString("PR_OpenField.SuperTooltip1"), resources.GetString("PR_OpenField.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_OpenField.SuperTooltip3")))));
			resources.ApplyResources(this.PR_OpenField, "PR_OpenField");
			this.PR_OpenField.Click += new System.EventHandler(this.PR_OpenField_Click);
			// 
			// PR_CloseProject
			// 
			this.PR_CloseProject.BeginGroup = true;
			this.PR_CloseProject.Enabled = false;
			this.PR_CloseProject.Image = global::PowerReuseForOffice2007.Properties.Resources.CloseProject;
			this.PR_CloseProject.ImagePaddingHorizontal = 8;
			this.PR_CloseProject.Name = "PR_CloseProject";
			resources.ApplyResources(this.PR_CloseProject, "PR_CloseProject");
			this.PR_CloseProject.Click += new System.EventHandler(this.PR_CloseProject_Click);
			// 
			// PR_Rename
			// 
			this.PR_Rename.BeginGroup = true;
			this.PR_Rename.Enabled = false;
			this.PR_Rename.Image = global::PowerReuseForOffice2007.Properties.Resources.RenameItem;
			this.PR_Rename.ImagePaddingHorizontal = 8;
			this.PR_Rename.Name = "PR_Rename";
			this.PR_Rename.ShowSubItems = false;
			resources.ApplyResources(this.PR_Rename, "PR_Rename");
			this.PR_Rename.Click += new System.EventHandler(this.PR_LibRename_Click);
			// 
			// PR_Delete
			// 
			this.PR_Delete.Enabled = false;
			this.PR_Delete.Image = global::PowerReuseForOffice2007.Properties.Resources.DeleteItem;
			this.PR_Delete.ImagePaddingHorizontal = 8;
			this.PR_Delete.Name = "PR_Delete";
			resources.ApplyResources(this.PR_Delete, "PR_Delete");
			this.PR_Delete.Click += new System.EventHandler(this.PR_LibDelete_Click);
			// 
			// PR_SaveProject
			// 
			this.PR_SaveProject.BeginGroup = true;
			this.PR_SaveProject.Enabled = false;
			this.PR_SaveProject.Image = global::PowerReuseForOffice2007.Properties.Resources.Saveproject;
			this.PR_SaveProject.ImagePaddingHorizontal = 8;
			this.PR_SaveProject.Name = "PR_SaveProject";
			resources.ApplyResources(this.PR_SaveProject, "PR_SaveProject");
			this.PR_SaveProject.Click += new System.EventHandler(this.PR_SaveProject_Click);
			// 
			// PR_Properties
			// 
			this.PR_Properties.BeginGroup = true;
			this.PR_Properties.Enabled = false;
			this.PR_Properties.Image = global::PowerReuseForOffice2007.Properties.Resources.Properties;
			this.PR_Properties.ImagePaddingHorizontal = 8;
			this.PR_Properties.Name = "PR_Properties";
			resources.ApplyResources(this.PR_Properties, "PR_Properties");
			this.PR_Properties.Visible = false;
			// 
			// PR_Import
			// 
			this.PR_Import.BeginGroup = true;
			this.PR_Import.Enabled = false;
			this.PR_Import.Image = global::PowerReuseForOffice2007.Properties.Resources.Import;
			this.PR_Import.ImagePaddingHorizontal = 8;
			this.PR_Import.Name = "PR_Import";
			this.superTooltip1.SetSuperTooltip(this.PR_Import, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Import.SuperTooltip"), resources.GetString("PR_Import.SuperTooltip1"), resources.GetString("PR_Import.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Import.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Import, "PR_Import");
			this.PR_Import.Click += new System.EventHandler(this.PR_Import_Click);
			// 
			// PR_Export
			// 
			this.PR_Export.Image = global::PowerReuseForOffice2007.Properties.Resources.Export;
			this.PR_Export.ImagePaddingHorizontal = 8;
			this.PR_Export.Name = "PR_Export";
			this.PR_Export.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_ExportProject,
            this.PR_ExpCurrentFile,
            this.PR_ExpAllFiles});
			resources.ApplyResources(this.PR_Export, "PR_Export");
			// 
			// PR_ExportProject
			// 
			this.PR_ExportProject.ImagePaddingHorizontal = 8;
			this.PR_ExportProject.Name = "PR_ExportProject";
			this.superTooltip1.SetSuperTooltip(this.PR_ExportProject, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_ExportProject.SuperTooltip"), resources.GetString("PR_ExportProject.SuperTooltip1"), resources.GetString("PR_ExportProject.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_ExportProject.SuperTooltip3")))));
			resources.ApplyResources(this.PR_ExportProject, "PR_ExportProject");
			this.PR_ExportProject.Click += new System.EventHandler(this.PR_ExportProject_Click);
			// 
			// PR_ExpCurrentFile
			// 
			this.PR_ExpCurrentFile.ImagePaddingHorizontal = 8;
			this.PR_ExpCurrentFile.Name = "PR_ExpCurrentFile";
			this.superTooltip1.SetSuperTooltip(this.PR_ExpCurrentFile, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_ExpCurrentFile.SuperTooltip"), resources.GetString("PR_ExpCurrentFile.SuperTooltip1"), resources.GetString("PR_ExpCurrentFile.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_ExpCurrentFile.SuperTooltip3")))));
			resources.ApplyResources(this.PR_ExpCurrentFile, "PR_ExpCurrentFile");
			this.PR_ExpCurrentFile.Click += new System.EventHandler(this.Singal_Export_Click);
			// 
			// PR_ExpAllFiles
			// 
			this.PR_ExpAllFiles.ImagePaddingHorizontal = 8;
			this.PR_ExpAllFiles.Name = "PR_ExpAllFiles";
			this.superTooltip1.SetSuperTooltip(this.PR_ExpAllFiles, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_ExpAllFiles.SuperTooltip"), resources.GetString("PR_ExpAllFiles.SuperTooltip1"), resources.GetString("PR_ExpAllFiles.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_ExpAllFiles.SuperTooltip3")))));
			resources.ApplyResources(this.PR_ExpAllFiles, "PR_ExpAllFiles");
			this.PR_ExpAllFiles.Click += new System.EventHandler(this.PR_Export_Click);
			// 
			// PR_DeleteField
			// 
			this.PR_DeleteField.BeginGroup = true;
			this.PR_DeleteField.ImagePaddingHorizontal = 8;
			this.PR_DeleteField.Name = "PR_DeleteField";
			this.superTooltipWithLink.SetSuperTooltip(this.PR_DeleteField, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_DeleteField.SuperTooltip"), resources.GetString("PR_DeleteField.SuperTooltip1"), resources.GetString("PR_DeleteField.SuperTooltip2"), null, global::PowerReuseForOffice2007.Properties.Resources.Help, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_DeleteField.SuperTooltip3")))));
			resources.ApplyResources(this.PR_DeleteField, "PR_DeleteField");
			this.PR_DeleteField.Click += new System.EventHandler(this.DD_DeleteField_Click);
			// 
			// PR_RemoveMarks
			// 
			this.PR_RemoveMarks.BeginGroup = true;
			this.PR_RemoveMarks.ImagePaddingHorizontal = 8;
			this.PR_RemoveMarks.Name = "PR_RemoveMarks";
			this.superTooltipWithLink.SetSuperTooltip(this.PR_RemoveMarks, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_RemoveMarks.SuperTooltip"), resources.GetString("PR_RemoveMarks.SuperTooltip1"), resources.GetString("PR_RemoveMarks.SuperTooltip2"), null, global::PowerReuseForOffice2007.Properties.Resources.Help, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_RemoveMarks.SuperTooltip3")))));
			resources.ApplyResources(this.PR_RemoveMarks, "PR_RemoveMarks");
			this.PR_RemoveMarks.Click += new System.EventHandler(this.DD_RemoveMarks_Click);
			// 
			// PR_Convert2Static
			// 
			this.PR_Convert2Static.BeginGroup = true;
			this.PR_Convert2Static.ImagePaddingHorizontal = 8;
			this.PR_Convert2Static.Name = "PR_Convert2Static";
			this.superTooltipWithLink.SetSuperTooltip(this.PR_Convert2Static, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("PR_Convert2Static.SuperTooltip"), resources.GetString("PR_Convert2Static.SuperTooltip1"), resources.GetString("PR_Convert2Static.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("PR_Convert2Static.SuperTooltip3")))));
			resources.ApplyResources(this.PR_Convert2Static, "PR_Convert2Static");
			this.PR_Convert2Static.Click += new System.EventHandler(this.PR_Convert2Static_Click);
			// 
			// PR_MN_Preview
			// 
			this.PR_MN_Preview.BeginGroup = true;
			this.PR_MN_Preview.ImagePaddingHorizontal = 8;
			this.PR_MN_Preview.Name = "PR_MN_Preview";
			resources.ApplyResources(this.PR_MN_Preview, "PR_MN_Preview");
			this.PR_MN_Preview.Visible = false;
			// 
			// PR_MN_Print
			// 
			this.PR_MN_Print.ImagePaddingHorizontal = 8;
			this.PR_MN_Print.Name = "PR_MN_Print";
			resources.ApplyResources(this.PR_MN_Print, "PR_MN_Print");
			this.PR_MN_Print.Visible = false;
			this.PR_MN_Print.Click += new System.EventHandler(this.PR_MN_Print_Click);
			// 
			// PR_Exit
			// 
			this.PR_Exit.BeginGroup = true;
			this.PR_Exit.ImagePaddingHorizontal = 8;
			this.PR_Exit.Name = "PR_Exit";
			resources.ApplyResources(this.PR_Exit, "PR_Exit");
			this.PR_Exit.Click += new System.EventHandler(this.PR_Exit_Click);
			// 
			// BIEdit
			// 
			this.BIEdit.ImagePaddingHorizontal = 8;
			this.BIEdit.Name = "BIEdit";
			this.BIEdit.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.PR_Cut,
            this.PR_Copy,
            this.PR_Paste,
            this.PR_PasteShortcut,
            this.PR_DataEdit,
            this.PR_InsetToDoc,
            this.PR_InsertToFolder});
			resources.ApplyResources(this.BIEdit, "BIEdit");
			this.BIEdit.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.BIEdit_PopupOpen);
			// 
			// PR_Cut
			// 
			this.PR_Cut.Image = global::PowerReuseForOffice2007.Properties.Resources.Cut;
			this.PR_Cut.ImagePaddingHorizontal = 8;
			this.PR_Cut.Name = "PR_Cut";
			this.PR_Cut.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
			resources.ApplyResources(this.PR_Cut, "PR_Cut");
			this.PR_Cut.Click += new System.EventHandler(this.PR_Cut_Click);
			// 
			// PR_Copy
			// 
			this.PR_Copy.Image = global::PowerReuseForOffice2007.Properties.Resources.Copy;
			this.PR_Copy.ImagePaddingHorizontal = 8;
			this.PR_Copy.Name = "PR_Copy";
			this.PR_Copy.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			resources.ApplyResources(this.PR_Copy, "PR_Copy");
			this.PR_Copy.Click += new System.EventHandler(this.PR_Copy_Click);
			// 
			// PR_Paste
			// 
			this.PR_Paste.Image = global::PowerReuseForOffice2007.Properties.Resources.Paste;
			this.PR_Paste.ImagePaddingHorizontal = 8;
			this.PR_Paste.Name = "PR_Paste";
			this.PR_Paste.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			resources.ApplyResources(this.PR_Paste, "PR_Paste");
			this.PR_Paste.Click += new System.EventHandler(this.PR_Paste_Click);
			// 
			// PR_PasteShortcut
			// 
			this.PR_PasteShortcut.Enabled = false;
			this.PR_PasteShortcut.ImagePaddingHorizontal = 8;
			this.PR_PasteShortcut.Name = "PR_PasteShortcut";
			resources.ApplyResources(this.PR_PasteShortcut, "PR_PasteShortcut");
			this.PR_PasteShortcut.Click += new System.EventHandler(this.PR_PasteShortcut_Click);
			// 
			// PR_DataEdit
			// 
			this.PR_DataEdit.BeginGroup = true;
			this.PR_DataEdit.Image = global::PowerReuseForOffice2007.Properties.Resources.RenameItem;
			this.PR_DataEdit.ImagePaddingHorizontal = 8;
			this.PR_DataEdit.Name = "PR_DataEdit";
			resources.ApplyResources(this.PR_DataEdit, "PR_DataEdit");
			this.PR_DataEdit.Click += new System.EventHandler(this.PR_DataContentEdit_Click);
			// 
			// PR_InsetToDoc
			// 
			this.PR_InsetToDoc.BeginGroup = true;
			this.PR_InsetToDoc.Image = global::PowerReuseForOffice2007.Properties.Resources.Insert2Doc;
			this.PR_InsetToDoc.ImagePaddingHorizontal = 8;
			this.PR_InsetToDoc.Name = "PR_InsetToDoc";
			resources.ApplyResources(this.PR_InsetToDoc, "PR_InsetToDoc");
			this.PR_InsetToDoc.Click += new System.EventHandler(this.PR_InsetToDoc_Click);
			// 
			// PR_InsertToFolder
			// 
			this.PR_InsertToFolder.BeginGroup = true;
			this.PR_InsertToFolder.Image = global::PowerReuseForOffice2007.Properties.Resources.Insert2Folder;
			this.PR_InsertToFolder.ImagePaddingHorizontal = 8;
			this.PR_InsertToFolder.Name = "PR_InsertToFolder";
			resources.ApplyResources(this.PR_InsertToFolder, "PR_InsertToFolder");
			this.PR_InsertToFolder.Click += new System.EventHandler(this.PR_InsertToFolder_Click);
			// 
			// PRTab
			// 
			this.PRTab.BackColor = System.Drawing.Color.Transparent;
			this.PRTab.CanReorderTabs = true;

			this.PRTab.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
			this.PRTab.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
			this.PRTab.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(142)))));
			this.PRTab.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(183)))), ((int)(((byte)(90)))));
			this.PRTab.Controls.Add(this.tabControlPanel1);
			this.PRTab.Controls.Add(this.tabControlPanel2);
			resources.ApplyResources(this.PRTab, "PRTab");
			this.PRTab.Name = "PRTab";
			this.PRTab.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.PRTab.SelectedTabIndex = 0;
			this.PRTab.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
			this.PRTab.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.PRTab.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;

			this.PRTab.Tabs.Add(this.DataTab);
			this.PRTab.Tabs.Add(this.LibraryTab);
			this.PRTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.PRTab_SelectedTabChanged);
			// 
			// OfficeTab
			// 
			this.OfficeTab.BackColor = System.Drawing.Color.Transparent;
			this.OfficeTab.CanReorderTabs = true;
			this.OfficeTab.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
			this.OfficeTab.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
			this.OfficeTab.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(142)))));
			this.OfficeTab.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(183)))), ((int)(((byte)(90)))));
			resources.ApplyResources(this.OfficeTab, "OfficeTab");
			this.OfficeTab.Name = "OfficeTab";
			this.OfficeTab.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.OfficeTab.SelectedTabIndex = -1;
			this.OfficeTab.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
			this.OfficeTab.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.OfficeTab.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.OfficeTab.TabScrollAutoRepeat = true;

			this.OfficeTab.SelectedTabChanging += new DevComponents.DotNetBar.TabStrip.SelectedTabChangingEventHandler(this.OfficeTab_SelectedTabChanging);
			this.OfficeTab.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.OfficeTab_SelectedTabChanged);
			this.OfficeTab.TabMoved += new DevComponents.DotNetBar.TabStrip.TabMovedEventHandler(this.OfficeTab_TabMoved);
			// 
			// MSOfficePanel
			// 
			this.MSOfficePanel.CanvasColor = System.Drawing.SystemColors.Control;
			this.MSOfficePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.MSOfficePanel.Controls.Add(this.OfficeC);
			this.MSOfficePanel.Controls.Add(this.OfficeTab);
			resources.ApplyResources(this.MSOfficePanel, "MSOfficePanel");
			this.MSOfficePanel.Name = "MSOfficePanel";
			this.MSOfficePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.MSOfficePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.MSOfficePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.MSOfficePanel.Style.BackgroundImage = global::PowerReuseForOffice2007.Properties.Resources._2560x1600px;
			this.MSOfficePanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.MSOfficePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.MSOfficePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.MSOfficePanel.Style.GradientAngle = 90;
			// 
			// OfficeC
			// 
			resources.ApplyResources(this.OfficeC, "OfficeC");
			this.OfficeC.ContainerType = DataStruct.ContainerType.Word;
			this.OfficeC.Name = "OfficeC";
			this.OfficeC.OfficeSuit = DataStruct.OfficeProductVersion.Office2003;
			this.OfficeC.OfficeVersion = DataStruct.OfficeVersion.Office2003;
			this.OfficeC.Load += new System.EventHandler(this.OfficeC_Load);
			// 
			// PRSplitter
			// 
			this.PRSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.PRSplitter.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.PRSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PRSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.PRSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.PRSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PRSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.PRSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.PRSplitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.PRSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.PRSplitter.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.PRSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.PRSplitter.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(151)))), ((int)(((byte)(61)))));
			this.PRSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(184)))), ((int)(((byte)(94)))));
			this.PRSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.PRSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.PRSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.PRSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PRSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.PRSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.PRSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(147)))), ((int)(((byte)(207)))));
			this.PRSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PRSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
			this.PRSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			resources.ApplyResources(this.PRSplitter, "PRSplitter");
			this.PRSplitter.Name = "PRSplitter";
			this.PRSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Mozilla;
			this.PRSplitter.TabStop = false;
			this.PRSplitter.Click += new System.EventHandler(this.PRSplitter_Click);
			// 
			// PRPanel
			// 
			this.PRPanel.CanvasColor = System.Drawing.Color.Blue;
			this.PRPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.PRPanel.Controls.Add(this.PRTab);
			this.PRPanel.Controls.Add(this.bar1);
			this.PRPanel.Controls.Add(this.PRMenuBar);
			resources.ApplyResources(this.PRPanel, "PRPanel");
			this.PRPanel.Name = "PRPanel";
			this.PRPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.PRPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.PRPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.PRPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.PRPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.PRPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.PRPanel.Style.GradientAngle = 90;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// superTooltip1
			// 
			this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip1.PositionBelowControl = false;
			this.superTooltip1.TooltipDuration = 8;
			// 
			// dockSite4
			// 
			this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite4, "dockSite4");
			this.dockSite4.Name = "dockSite4";
			this.dockSite4.TabStop = false;
			// 
			// dockSite1
			// 
			this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite1, "dockSite1");
			this.dockSite1.Name = "dockSite1";
			this.dockSite1.TabStop = false;
			// 
			// dockSite2
			// 
			this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite2, "dockSite2");
			this.dockSite2.Name = "dockSite2";
			this.dockSite2.TabStop = false;
			// 
			// dockSite8
			// 
			this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite8, "dockSite8");
			this.dockSite8.Name = "dockSite8";
			this.dockSite8.TabStop = false;
			// 
			// dockSite5
			// 
			this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite5, "dockSite5");
			this.dockSite5.Name = "dockSite5";
			this.dockSite5.TabStop = false;
			// 
			// dockSite6
			// 
			this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite6, "dockSite6");
			this.dockSite6.Name = "dockSite6";
			this.dockSite6.TabStop = false;
			// 
			// dockSite7
			// 
			this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite7, "dockSite7");
			this.dockSite7.Name = "dockSite7";
			this.dockSite7.TabStop = false;
			// 
			// dockSite3
			// 
			this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
			resources.ApplyResources(this.dockSite3, "dockSite3");
			this.dockSite3.Name = "dockSite3";
			this.dockSite3.TabStop = false;
			// 
			// dotNetBarManager1
			// 
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
			this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
			this.dotNetBarManager1.BottomDockSite = this.dockSite4;
			this.dotNetBarManager1.DefinitionName = "";
			this.dotNetBarManager1.EnableFullSizeDock = false;
			this.dotNetBarManager1.LeftDockSite = this.dockSite1;
			this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.dotNetBarManager1.ParentForm = this;
			this.dotNetBarManager1.RightDockSite = this.dockSite2;
			this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
			this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
			this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
			this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
			this.dotNetBarManager1.TopDockSite = this.dockSite3;
			// 
			// superTooltipWithLink
			// 
			this.superTooltipWithLink.AntiAlias = false;
			this.superTooltipWithLink.DelayTooltipHideDuration = 1000;
			this.superTooltipWithLink.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltipWithLink.PositionBelowControl = false;
			this.superTooltipWithLink.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltipWithLink_MarkupLinkClick);
			// 
			// superTooltip2
			// 
			this.superTooltip2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip2.TooltipDuration = 2;
			// 
			// timer2
			// 
			this.timer2.Interval = 90000;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// superTooltipSubmit
			// 
			this.superTooltipSubmit.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltipSubmit.MinimumTooltipSize = new System.Drawing.Size(150, 30);
			this.superTooltipSubmit.TooltipDuration = 120;
			// 
			// PowerReuseForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.MSOfficePanel);
			this.Controls.Add(this.PRSplitter);
			this.Controls.Add(this.PRPanel);
			this.Controls.Add(this.dockSite1);
			this.Controls.Add(this.dockSite2);
			this.Controls.Add(this.dockSite3);
			this.Controls.Add(this.dockSite4);
			this.Controls.Add(this.dockSite5);
			this.Controls.Add(this.dockSite6);
			this.Controls.Add(this.dockSite7);
			this.Controls.Add(this.dockSite8);
			this.Name = "PowerReuseForm";
			this.Deactivate += new System.EventHandler(this.PowerReuseForm_Deactivate);
			this.Load += new System.EventHandler(this.PowerReuseForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PowerReuseForm_Paint);
			this.Activated += new System.EventHandler(this.PowerReuseForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PowerReuseForm_FormClosing);
			this.tabControlPanel1.ResumeLayout(false);
			this.PRNavigationPane.ResumeLayout(false);
			this.tabControlPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PRMenuBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PRTab)).EndInit();
			this.PRTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.OfficeTab)).EndInit();
			this.MSOfficePanel.ResumeLayout(false);
			this.MSOfficePanel.PerformLayout();
			this.PRPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
    }
}
