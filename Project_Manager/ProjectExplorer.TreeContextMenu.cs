/*
 * Builds the right-click menus for the project explorer tree and adapts them to the Office
 * version. SetTreeViewContextMenu picks a menu by node depth (level 0 the project root, level 1 a
 * project, level 2 a document). It creates each ContextMenuBar and its ButtonItem container once
 * and caches them in the TViewMenu0/1/2 and TMenuItem0/1/2 fields, so later calls only reattach
 * the container and reapply the style. SetPopMenuStyle maps the form's _OfficeVersion to a
 * DotNetBar visual style. When the document menu opens, TMenuItem2_PopupOpen compares the parent
 * project's stored Office version string with the running version and enables or disables Open,
 * Export, Cut and Copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

using DataStruct;
using DevComponents.DotNetBar;
using DataControlUtility;

namespace Project_Manager
{
    /// <summary>
    /// PowerReuse主窗口——资源管理器
    /// </summary>
    public partial class ProjectExplorer : Form
    {

        #region Office版本和资源版本，设置菜单项的使能

        /// <summary>
        /// 根据Office版本和资源版本，设置菜单项的使能
        /// </summary>
        /// <param name="TNode">树节点</param>
        private void SetTreeViewContextMenu(TreeNode TNode)
        {

            // Nodes deeper than level 2 fall through every branch, so no menu is built or styled
            // for them.
            if (TNode.Level == 0)   //工程目录
            {
                // The bar and its item container are built only on the first level-0 request;
                // because the container check sits inside this one, the child items are never
                // rebuilt while the bar is cached.
                if (TViewMenu0 == null)
                {
                    TViewMenu0 = new ContextMenuBar();
                    // At level 0 TViewMenu_PopupOpen is hooked on the bar itself; at levels 1 and
                    // 2 the PopupOpen handlers are hooked on the ButtonItem container instead.
                    TViewMenu0.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(
                            TViewMenu_PopupOpen);

                    if (this.TMenuItem0 == null)
                    {
                        this.TMenuItem0 = new ButtonItem();

                        //新建项目
                        ButtonItem MN_NewPro = DataStruct.Strings.PRMenuItems.NewProject;
                        // MN_New_Click is shared with the level-1 New Files item; this item sets
                        // no Tag while that one carries ProRightMenu.New, so the Tag is the only
                        // difference between the two sources.
                        MN_NewPro.Click += new EventHandler(this.MN_New_Click);
                        MN_NewPro.Image = Properties.Resources.Project;

                        TMenuItem0.SubItems.Add(MN_NewPro);

                        //导入项目
                        ButtonItem MN_PullPro = DataStruct.Strings.PRMenuItems.ImportProject;
                        MN_PullPro.Click += new EventHandler(this.PM_ImportProject_Click);
                        MN_PullPro.Image = Properties.Resources.Import;

                        TMenuItem0.SubItems.Add(MN_PullPro);


                        //粘贴项目
                        ButtonItem MN_Paste = DataStruct.Strings.PRMenuItems.Paste;
                        MN_Paste.Click += new EventHandler(this.MN_Paste_Click);
                        MN_Paste.Image = Properties.Resources.Paste;

                        this.TMenuItem0.SubItems.Add(MN_Paste);
                    }
                }

                //添加临时菜单
                if (!TViewMenu0.Items.Contains(this.TMenuItem0))
                    TViewMenu0.Items.Add(this.TMenuItem0);
                // The Contains check above keeps the container from being added twice on repeated
                // right-clicks; the style is reapplied on every call so the cached bar follows the
                // current _OfficeVersion.
                this.SetPopMenuStyle(TViewMenu0);
            }
            else if (TNode.Level == 1)  //工程
            {
                if (TViewMenu1 == null)
                {
                    TViewMenu1 = new ContextMenuBar();

                    if (TMenuItem1 == null)
                    {
                        TMenuItem1 = new ButtonItem();

                        //新建工程文件
                        ButtonItem MN_NewFiles = DataStruct.Strings.PRMenuItems.NewFiles;
                        // Several handlers here are attached to items in more than one menu; the
                        // Tag, taken from ProRightMenu here and DocRightMenu at level 2, is what
                        // distinguishes the items that share a handler.
                        MN_NewFiles.Tag = ProRightMenu.New;
                        MN_NewFiles.Image = Properties.Resources.File;
                        MN_NewFiles.Click += new EventHandler(this.MN_New_Click);
                        this.TMenuItem1.SubItems.Add(MN_NewFiles);

                        //打开文件
                        ButtonItem MN_OpenFiles = DataStruct.Strings.PRMenuItems.Open;
                        MN_OpenFiles.Click += new EventHandler(this.MN_Tools_PowerReuse_Click);
                        MN_OpenFiles.Image = Properties.Resources.Open;
                        // BeginGroup starts a new separated group at this item; at this level the
                        // groups are New, Open, Import with Export, Copy with Paste, and Delete
                        // with Rename.
                        MN_OpenFiles.BeginGroup = true;
                        this.TMenuItem1.SubItems.Add(MN_OpenFiles);

                        //导入文件
                        ButtonItem MN_ImportFile = DataStruct.Strings.PRMenuItems.Import;
                        MN_ImportFile.Tag = ProRightMenu.Import;
                        MN_ImportFile.Image = Properties.Resources.Import;
                        MN_ImportFile.Click += new EventHandler(this.MN_Import_Click);
                        MN_ImportFile.BeginGroup = true;
                        this.TMenuItem1.SubItems.Add(MN_ImportFile);

                        //导出项目和导出文件
                        ButtonItem MN_Export = DataStruct.Strings.PRMenuItems.Export;

                        // Export is a submenu: the project export and file export items are nested
                        // under MN_Export, which has no handler or Tag of its own.
                        ButtonItem MN_ExportPro = DataStruct.Strings.PRMenuItems.ExportProject;
                        MN_ExportPro.Tag = ProRightMenu.ExportProject;
                        MN_ExportPro.Click += new EventHandler(this.MN_ExportProject_Click);
                        MN_ExportPro.Image = Properties.Resources.Export;
                        MN_Export.SubItems.Add(MN_ExportPro);

                        ButtonItem MN_ExportFiles = DataStruct.Strings.PRMenuItems.ExportFiles;
                        MN_ExportFiles.Tag = ProRightMenu.ExportFiles;
                        MN_ExportFiles.Click += new EventHandler(this.MN_Export_Click);
                        MN_ExportFiles.Image = Properties.Resources.Export;
                        MN_Export.SubItems.Add(MN_ExportFiles);

                        TMenuItem1.SubItems.Add(MN_Export);

                        //复制
                        ButtonItem MN_Copy = DataStruct.Strings.PRMenuItems.Copy;
                        MN_Copy.Image = Properties.Resources.Copy;
                        MN_Copy.Click += new EventHandler(this.MN_Copy_Click);
                        MN_Copy.BeginGroup = true;
                        this.TMenuItem1.SubItems.Add(MN_Copy);

                        //粘贴
                        ButtonItem MN_Paste = DataStruct.Strings.PRMenuItems.Paste;
                        MN_Paste.Tag = ProRightMenu.Paste;
                        MN_Paste.Image = Properties.Resources.Paste;
                        // Paste starts disabled, and nothing in this method enables it.
                        MN_Paste.Enabled= false;
                        MN_Paste.Click += new EventHandler(this.MN_Paste_Click);
                        this.TMenuItem1.SubItems.Add(MN_Paste);

                        //删除
                        ButtonItem MN_Del = DataStruct.Strings.PRMenuItems.Delete;
                        MN_Del.Tag = ProRightMenu.Delete;
                        MN_Del.Image = Properties.Resources.Delete;
                        MN_Del.BeginGroup = true;
                        MN_Del.Click += new EventHandler(this.btnItmDelete_Click);
                        this.TMenuItem1.SubItems.Add(MN_Del);

                        //重命名
                        ButtonItem MN_Rename = DataStruct.Strings.PRMenuItems.Rename;
                        MN_Rename.Tag = ProRightMenu.Rename;
                        MN_Rename.Image = Properties.Resources.Rename;
                        MN_Rename.Click += new EventHandler(this.UpdataProInfo);
                        this.TMenuItem1.SubItems.Add(MN_Rename);

                        // Registering the container with dotNetBarManager1 and hooking PopupOpen
                        // happen once, inside the creation block; the level-0 container is not
                        // registered here.
                        this.dotNetBarManager1.RegisterPopup(this.TMenuItem1);
                        this.TMenuItem1.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(
                            TViewMenu_PopupOpen);
                    }
                }

            }

            else if (TNode.Level == 2) //文档
             {

                 // As at level 1, the document menu and its items are created once and then reused
                 // for every document node.
                 if (TViewMenu2 == null)
                 {
                     TViewMenu2 = new ContextMenuBar();

                     if (TMenuItem2 == null)
                     {
                         TMenuItem2 = new ButtonItem();
                         //打开
                         ButtonItem MN_Open = DataStruct.Strings.PRMenuItems.Open;
                         MN_Open.Click += new EventHandler(this.MN_Tools_PowerReuse_Click);
                         MN_Open.Image = Properties.Resources.Open;
                         this.TMenuItem2.SubItems.Add(MN_Open);

                         // The document export item uses the same MN_Export_Click handler as the
                         // project-level Export Files item and is told apart by its
                         // DocRightMenu.Export tag.
                         ButtonItem MN_Export = DataStruct.Strings.PRMenuItems.ExportFile;
                         MN_Export.Tag = DocRightMenu.Export;
                         MN_Export.Image = Properties.Resources.Export;
                         MN_Export.BeginGroup = true;
                         MN_Export.Click += new EventHandler(this.MN_Export_Click);
                         this.TMenuItem2.SubItems.Add(MN_Export);
                        //剪切
                         ButtonItem MN_Cut = DataStruct.Strings.PRMenuItems.Cut;
                         MN_Cut.Tag = DocRightMenu.Cut;
                         MN_Cut.BeginGroup = true;
                         MN_Cut.Click += new EventHandler(this.MN_Cut_Click);
                         MN_Cut.Image = Properties.Resources.Cut;
                         this.TMenuItem2.SubItems.Add(MN_Cut);

                         //复制
                         ButtonItem MN_Copy = DataStruct.Strings.PRMenuItems.Copy;
                         MN_Copy.Tag = DocRightMenu.Copy;
                         MN_Copy.Click += new EventHandler(this.MN_Copy_Click);
                         MN_Copy.Image = Properties.Resources.Copy;
                         this.TMenuItem2.SubItems.Add(MN_Copy);

                         //删除
                         ButtonItem MN_Remove = DataStruct.Strings.PRMenuItems.Delete;
                         MN_Remove.Tag = DocRightMenu.Remove;
                         MN_Remove.BeginGroup = true;
                         MN_Remove.Image = Properties.Resources.Delete;
                         // Document deletion goes to MN_Edit_Delete_Click, whereas project
                         // deletion at level 1 goes to btnItmDelete_Click.
                         MN_Remove.Click += new EventHandler(this.MN_Edit_Delete_Click);
                         this.TMenuItem2.SubItems.Add(MN_Remove);

                         //改名
                         ButtonItem MN_Rename = DataStruct.Strings.PRMenuItems.Rename;
                         MN_Rename.Tag = DocRightMenu.Rename;
                         MN_Rename.Image = Properties.Resources.Rename;
                         MN_Rename.Click += new EventHandler(this.UpdataProInfo);
                         this.TMenuItem2.SubItems.Add(MN_Rename);
                         // TMenuItem2_PopupOpen runs each time the document menu opens, so item
                         // enablement is recomputed for the selected node rather than fixed at
                         // creation.
                         this.TMenuItem2.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.TMenuItem2_PopupOpen);
                         this.dotNetBarManager1.RegisterPopup(this.TMenuItem2);
                     }
                 }
             }

            // Attaching and styling sit after the creation blocks so they run on every call,
            // including calls that found the menu already cached.
            if (TNode.Level == 2)
            {
                if (!TViewMenu2.Items.Contains(this.TMenuItem2))
                    this.TViewMenu2.Items.Add(this.TMenuItem2);
                this.SetPopMenuStyle(TViewMenu2);
            }
            else if (TNode.Level == 1)
            {
                // At level 1 the style is set before the container is attached, the opposite order
                // to levels 0 and 2; both steps still run on every call.
                this.SetPopMenuStyle(TViewMenu1);
                if (!TViewMenu1.Items.Contains(this.TMenuItem1))
                    this.TViewMenu1.Items.Add(this.TMenuItem1);
            }

        }
        #endregion

        /// <summary>
        /// Sets the enabled state of the cached document menu's items for the currently selected
        /// node just before the menu is shown.
        /// </summary>
        private void TMenuItem2_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // When IsNomal is false the popup is cancelled outright and the items keep whatever
            // state they had.
            if (IsNomal == false)
            {
                e.Cancel = true;
                return;
            }

            // sender is the TMenuItem2 container this handler is hooked to; its SubItems are
            // looked up by the Name of the PRMenuItems entries, and each lookup is guarded by
            // Contains.
            PopupItem popitem = sender as PopupItem;

            // The project is found through the tree's selected node, not the sender; with no
            // parent node or a parent Tag that is not a ProjectInfo, no item is touched and the
            // previous popup's states remain.
            TreeNode ParNode = treeView1.SelectedNode.Parent;
            if (ParNode != null)
            {
                ProjectInfo ParInfo = ParNode.Tag as ProjectInfo;

                // Versions differ. Because the same item objects are reused for every document,
                // each branch below sets all four items so no state carries over from a previous
                // node.
                if (ParInfo != null && ParInfo.OfficeIntVer != OfficeVer.Version.ToString())//同工程不同版本
                {
                    // The tests are substring matches on enum names. Example: project Office2003,
                    // running Office2000: the third clause holds, so this branch disables Open
                    // (the running version is not 2007) along with Export, Cut and Copy.
                    if (ParInfo.OfficeIntVer.Contains(DataStruct.OfficeVersion.Office2007.ToString())
                        || OfficeVer.Version.ToString().Contains(DataStruct.OfficeVersion.Office2007.ToString())
                        || (!OfficeVer.Version.ToString().Contains("Office2007") && ParInfo.OfficeIntVer.Contains("Office2003"))
                        )//xml格式
                    {
                        // Within this branch Open is enabled only when the running version is
                        // Office2007; Export, Cut and Copy are disabled in both cases.
                        if (OfficeVer.Version.ToString().Contains(DataStruct.OfficeVersion.Office2007.ToString()))
                        {
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Open.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.Open.Name].Enabled = true;
                        }
                        else
                        {
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Open.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.Open.Name].Enabled = false;
                        }
                        if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.ExportFile.Name))
                            popitem.SubItems[DataStruct.Strings.PRMenuItems.ExportFile.Name].Enabled = false;
                        if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Cut.Name))
                            popitem.SubItems[DataStruct.Strings.PRMenuItems.Cut.Name].Enabled = false;
                        if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Copy.Name))
                            popitem.SubItems[DataStruct.Strings.PRMenuItems.Copy.Name].Enabled = false;
                    }
                    else
                    {
                        // Reached when neither side is Office2007 and the pair is not an
                        // Office2003 project under a non-2007 runtime; Open stays available here.
                        if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Open.Name))
                            popitem.SubItems[DataStruct.Strings.PRMenuItems.Open.Name].Enabled = true;
                        // Export, Cut and Copy are enabled only for the Office2000/Office2002
                        // pairing in either direction. Example: project Office2000, running
                        // Office2002: the first clause holds and all three are enabled; any other
                        // mismatched pair disables them.
                        if (((OfficeVer.Version.ToString().Contains(DataStruct.OfficeVersion.Office2002.ToString())
                            && ParInfo.OfficeIntVer.Contains(DataStruct.OfficeVersion.Office2000.ToString()))
                            || (OfficeVer.Version.ToString().Contains(DataStruct.OfficeVersion.Office2000.ToString())
                            && ParInfo.OfficeIntVer.Contains(DataStruct.OfficeVersion.Office2002.ToString()))))
                        {
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.ExportFile.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.ExportFile.Name].Enabled = true;
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Cut.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.Cut.Name].Enabled = true;
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Copy.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.Copy.Name].Enabled = true;
                        }
                        else
                        {
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.ExportFile.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.ExportFile.Name].Enabled = false;
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Cut.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.Cut.Name].Enabled = false;
                            if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Copy.Name))
                                popitem.SubItems[DataStruct.Strings.PRMenuItems.Copy.Name].Enabled = false;

                        }
                    }
                }
                else if (ParInfo != null && ParInfo.OfficeIntVer == OfficeVer.Version.ToString())//同一版本
                {
                    // An exact string match between the project and running versions enables all
                    // four items.
                    if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Open.Name))
                        popitem.SubItems[DataStruct.Strings.PRMenuItems.Open.Name].Enabled = true;
                    if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.ExportFile.Name))
                        popitem.SubItems[DataStruct.Strings.PRMenuItems.ExportFile.Name].Enabled = true;
                    if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Cut.Name))
                        popitem.SubItems[DataStruct.Strings.PRMenuItems.Cut.Name].Enabled = true;
                    if (popitem.SubItems.Contains(DataStruct.Strings.PRMenuItems.Copy.Name))
                        popitem.SubItems[DataStruct.Strings.PRMenuItems.Copy.Name].Enabled = true;
                }
            }
        }
        /// <summary>
        /// 设置右键菜单栏的显示行式
        /// </summary>
        /// <param name="PopMenu">右键菜单栏</param>
        private void SetPopMenuStyle(ContextMenuBar PopMenu)
        {
            // A null menu is ignored, so callers need not check whether the bar was created.
            if (PopMenu != null)
            {
                // Office2000 and Office2002 share the OfficeXP style; any value without its own
                // case falls back to VS2005.
                switch (_OfficeVersion)
                {
                    case OfficeVersion.Office2000:
                        PopMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
                        break;
                    case OfficeVersion.Office2002:
                        PopMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
                        break;
                    case OfficeVersion.Office2003:
                        PopMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
                        break;
                    case OfficeVersion.Office2007:
                        PopMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                        break;
                    default:
                        PopMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
                        break;
                }
            }
        }
    }
}
