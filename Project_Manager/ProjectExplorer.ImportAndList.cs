/*
 * Imports documents into the project selected in the tree view and builds the list view that shows
 * a project's documents, with its right-click menus. On import, MN_Import_Click takes the chosen
 * paths and passes them through CheckFileInProject, which drops files the selected node already
 * holds. CheckFileVersion then converts or drops them through DocumentsUpdate. The rest goes to
 * the service as DOCUMENT_IMPORT_CMD, after which the tree and FillLView are refreshed and another
 * window may be sent a message. The fields Acs and ParameterData are rebuilt by every service
 * request, so the conversion request in DocumentsUpdate finishes before the import request reuses
 * them. The two menu builders create their menus once, guarded by null checks.
 * LVMenuItem1_PopupOpen enables item commands by comparing the project's office version with the
 * running one, and LVMenuItem_Click switches the list view's display mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using DevComponents.DotNetBar;
using DataStruct;
using PRApplicationlib;
using DataStruct.Strings;

namespace Project_Manager
{
    public partial class ProjectExplorer : Form
    {
        /// <summary>
        /// Runs the whole import: pick files, filter out those already in the project, convert
        /// where needed, call the service, refresh the tree and list, then notify another window.
        /// Every rejected case ends in a message box rather than an exception.
        /// </summary>
        private void MN_Import_Click(object sender, EventArgs e)
        {
            CheckFileInHardDisk();
            OpenFileDialog OpenFileDlg = new OpenFileDialog();
            // The offered file types come from OfficeVer.OfficeDocFilter, so they follow the
            // running version object.
            OpenFileDlg.Filter = OfficeVer.OfficeDocFilter;
            // Several files may be chosen at once, which is why the empty-result messages below
            // tell one file from many.
            OpenFileDlg.Multiselect = true;

            // The form is brought to the foreground before each modal box so the box appears over
            // it; the same call is repeated before every later message.
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            if (OpenFileDlg.ShowDialog() == DialogResult.OK)
            {
                string[] Filenames = OpenFileDlg.FileNames;

                List<string> ImportFiles;
                PM_ProjectCommandParameter ParaData = new PM_ProjectCommandParameter();
                // The as-cast yields null when the selected node's Tag is not a ProjectInfo; in
                // that case the service call below is skipped.
                ProjectInfo ProjData = this.treeView1.SelectedNode.Tag as ProjectInfo;

                // Three outcomes follow from the filtered list. One chosen file that is already
                // present gives Count 0 and Length 1, so CanNotImportSelfFile is shown. Three
                // chosen files that are all present give Count 0 and Length 3, so
                // CanNotImportSelFiles is shown. Any new file moves on with only the new paths.
                CheckFileInProject(Filenames, out ImportFiles);
                if (ImportFiles.Count == 0 && Filenames.Length == 1)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.CanNotImportSelfFile, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (ImportFiles.Count == 0 && Filenames.Length > 1)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.CanNotImportSelFiles, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // CheckFileVersion may swap paths for converted copies or drop files whose
                    // conversion the user declined, so the count is tested again here.
                    ImportFiles = this.CheckFileVersion(ImportFiles);
                    if (ProjData != null && ImportFiles.Count > 0)
                    {
                        ParaData.ProjcetID = ProjData.ProjectID;

                        // Acs and ParameterData are shared fields that DocumentsUpdate also fills;
                        // they are rebuilt here only after CheckFileVersion has returned. The list
                        // holds the project parameter first and the file list second.
                        Acs = new ActionStruct();
                        Acs.ActionID = ActionID.DOCUMENT_IMPORT_CMD;
                        ParameterData = new ArrayList();
                        ParameterData.Add(ParaData);
                        ParameterData.Add(ImportFiles);
                        Acs.ParameterData = ParameterData;
                        Acs.ActionState = State.SERVICE_CALL;
                        // ParseService takes Acs by reference and reports the outcome in
                        // ActionState. SERVICE_RESPONSE means success, and Result then carries the
                        // imported DocumentRefInfo list; any other state leaves an error in
                        // Message.
                        this.Prs.ParseService(ref Acs);
                        if (Acs.ActionState == State.SERVICE_RESPONSE)
                        {                                                        
                            // FilePath starts as null, and C# string concatenation treats null as
                            // empty, so after the loop it holds Separate before each name. For two
                            // files a and b it reads Separate a Separate b.
                            String FilePath = null;
                            List<DocumentRefInfo> ListDocRefInfo = Acs.Result as List<DocumentRefInfo>;

                            if (ListDocRefInfo != null && ListDocRefInfo.Count > 0)
                            {
                                for (int i = 0; i < ListDocRefInfo.Count; i++)
                                {
                                    FilePath = FilePath + Separate + ListDocRefInfo[i].FileName;
                                }

                                // The selected tree node is updated from the returned references.
                                // The list view, however, is refilled from a fresh GetDocList of
                                // the whole project rather than from just the imported subset.
                                FillFileNode(this.treeView1.SelectedNode, ListDocRefInfo);
                                ListDocRefInfo = GetDocList(ProjData.ProjectID);
                                if (ListDocRefInfo != null && ListDocRefInfo.Count > 0)
                                {
                                    DisplayLViewInfo(ListDocRefInfo, ProjData.ProjectID);
                                }

                                //////////////////////////////////////////////////////////////////////////
                                //Msg:   MessageId|ProjectNo|FilePath1|FilePath2|FilePath3|...
                                int intHandle = GetWindowHandle.GetPowerReuseHandle();
                                // Only a positive handle counts as a window to notify; otherwise
                                // the import still stands and no message is sent.
                                if (intHandle > 0)
                                {
                                    // The command ID text, a separator and the project ID come
                                    // first, and FilePath already begins with a separator, giving
                                    // the layout shown in the comment above.
                                    string PowerReuseMsg = ActionID.DOCUMENT_IMPORT_CMD.ToString()
                                                            + Separate + ProjData.ProjectID
                                                            + FilePath;

                                    PowerReuseUtilities.SendMsgToApplication(intHandle, PowerReuseMsg);
                                }
                            }
                        }
                        else
                        {
                            // The as-cast may give null. ShowErrorMsg decides whether the error is
                            // worth showing before its Msg is used.
                            ErrorMsg = Acs.Message as PRErrorMsg;
                            if (ShowErrorMsg(ErrorMsg))
                            {
                                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 导入时过滤掉项目文件夹中已有的文档
        /// </summary>
        private void CheckFileInProject(string[] Filenames, out List<string> ImportFiles)
        {
            // ImportFiles is always a new list, even when nothing is kept. When the selected node
            // has children, each chosen path is compared against every child. For example, node
            // Name C:\Proj and child Tag \a.doc give C:\Proj\a.doc, which matches a chosen
            // C:/Proj/a.doc once slashes are unified. String == is ordinal and case-sensitive, so
            // C:\proj\A.doc would not match.
            ImportFiles = new List<string>();
            if (treeView1.SelectedNode != null && treeView1.SelectedNode.Nodes.Count > 0)
            {
                for (int i = 0; i < Filenames.Length; i++)
                {
                    // A single matching child marks the path as present; the inner loop keeps
                    // running to the end, which does not change the result.
                    bool NoExit = false;
                    TreeNode ValueNode;
                    for (int j = 0; j < treeView1.SelectedNode.Nodes.Count; j++)
                    {
                        ValueNode = treeView1.SelectedNode.Nodes[j];
                        string DocName = ValueNode.Tag as string;
                        // The match compares the full chosen path against node Name plus the
                        // document's file name held in the Tag (which starts with a separator),
                        // both written with one separator.
                        if (Filenames[i].Replace('/', '\\') == (treeView1.SelectedNode.Name + DocName).Replace('/', '\\'))
                        {
                            NoExit = true;
                        }
                    }
                    if (NoExit == false)
                    {
                        ImportFiles.Add(Filenames[i]);
                    }
                }
            }
            else if (treeView1.SelectedNode.Nodes.Count == 0)
            {
                // With no children under the selected node there is nothing to compare against, so
                // every chosen path is kept in its original order.
                for (int i = 0; i < Filenames.Length; i++)
                {
                    ImportFiles.Add(Filenames[i]);
                }
            }
        }

        /// <summary>
        /// 把已有的文档版本转为.X版本如果未找到匹配的转换工具无法转换并有适当的提示
        /// 转换为导入的数据文件
        /// </summary>
        private List<string> CheckFileVersion(List<string> ImportFiles)
        {
            // Paths are only sorted for conversion when the running version is
            // OfficeVersion.Office2007; for any other version the same list instance is returned
            // unchanged.
            List<string> NewPath = new List<string>();
            if (this.OfficeVer.Version == OfficeVersion.Office2007)
            {
                List<string> ConverPath = new List<string>();
                if (ImportFiles.Count > 0)
                {
                    string FileExt = null;
                    StringBuilder strMsg = new StringBuilder();
                    foreach (string _Path in ImportFiles)
                    {
                        // In the Office2007 branch a path that no longer exists on disk is dropped
                        // entirely, going to neither list.
                        if (File.Exists(_Path))
                        {
                            FileExt = Path.GetExtension(_Path);
                            // An extension ending in x or X, such as .docx, passes straight
                            // through, while .doc is queued for conversion. A file with no
                            // extension gets an empty extension and is also queued.
                            if (!FileExt.EndsWith("x") && !FileExt.EndsWith("X"))
                            {
                                ConverPath.Add(_Path);
                                // Each queued path goes on its own line, and this text is later
                                // put into the prompt.
                                strMsg.Append("\r\n" + _Path);                                
                            }
                            else
                            {
                                NewPath.Add(_Path);
                            }
                        }
                    }

                    DialogResult dlgResult;
                    if (ConverPath.Count > 0)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        strMsg.Append("\r\n");
                        // The singular or plural prompt is chosen by the number of queued files,
                        // and its {[n]} placeholder is replaced with the collected path lines.
                        if (ConverPath.Count == 1)
                        {
                            dlgResult = PRMessageBox.Show(MsgBoxStr.AskForConvertMsg.Replace("{[n]}", strMsg.ToString()), 
                                                          MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            dlgResult = PRMessageBox.Show(MsgBoxStr.AskForConvertMsg1.Replace("{[n]}", strMsg.ToString()), 
                                                          MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        }
                        // On Cancel the queued files are dropped and only the paths that already
                        // passed are returned.
                        if (dlgResult == DialogResult.OK)
                        {
                            List<string> TempPath = new List<string>();
                            try
                            {
                                foreach (string strPath in ConverPath)
                                {
                                    // The target is the user's Templates folder plus the source
                                    // file name with x appended, so report.doc becomes
                                    // Templates\report.docx. An existing file of that name is
                                    // deleted first, so each target path starts out absent.
                                    string TempFile = System.Environment.GetFolderPath(Environment.SpecialFolder.Templates) + "\\" + System.IO.Path.GetFileName(strPath) + "x";
                                    if (File.Exists(TempFile))
                                    {
                                        File.Delete(TempFile);
                                    }
                                    TempPath.Add(TempFile);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while preparing targets shows the exception text and
                                // returns only the paths that already passed; none of the queued
                                // files are imported.
                                PRMessageBox.Show(ex.Message, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return NewPath;
                            }

                            if (TempPath.Count > 0)
                            {
                                // The two lists are parallel: the source at each index is paired
                                // with the target at the same index. On success the converted
                                // targets are appended after the passed paths, so the native files
                                // come first in the result.
                                if (DocumentsUpdate(ConverPath, TempPath))
                                {
                                    NewPath.AddRange(TempPath);
                                }
                                else
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.OpenFailMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                NewPath = ImportFiles;
            }
            return NewPath;
        }

        /// <summary>
        /// Sends PROXY_WORLD_WIDE_WEB_SERVICE_COMMAND with the source list followed by the target
        /// list, and returns true only when the service answers SERVICE_RESPONSE. If either list is
        /// empty the service is not called and the method returns false. Like the import, it
        /// overwrites the shared Acs and ParameterData fields.
        /// </summary>
        private bool DocumentsUpdate(List<string> ConvertFiles, List<string> NewFiles)
        {
            if (ConvertFiles.Count > 0 && NewFiles.Count > 0)
            {
                Acs = new ActionStruct();
                Acs.ActionID = ActionID.PROXY_WORLD_WIDE_WEB_SERVICE_COMMAND;
                ParameterData = new ArrayList();

                ParameterData.Add(ConvertFiles);
                ParameterData.Add(NewFiles);
                Acs.ParameterData = ParameterData;
                Acs.ActionState = State.SERVICE_CALL;
                this.Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.SERVICE_RESPONSE)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Forwards straight to FillLView with the same arguments.
        /// </summary>
        private void DisplayLViewInfo(List<DocumentRefInfo> ListDocRefInfo, string ProjID)
        {
            FillLView(ListDocRefInfo, ProjID);
        }
		
		/// <summary>
		/// Rebuilds the list view for the selected project and does nothing when SelProjNode is
		/// null. Columns are created once, the first time there are none. Any exception is
		/// swallowed, so a failure partway leaves the list only partly filled.
		/// </summary>
		private void FillLView(List<DocumentRefInfo> ListDocRefInfo, string ProjID)
        {
            try
            {
                if (SelProjNode != null)
                {
                    this.listViewEx1.Sort();
                    this.listViewEx1.Items.Clear();
                    if (this.listViewEx1.Columns.Count == 0)
                    {
                        CreatColumnHeader();
                    }
                    if (ListDocRefInfo != null && ListDocRefInfo.Count > 0)
                    {
                        foreach (DocumentRefInfo drInfo in ListDocRefInfo)
                        {
                            DocType FileType = PowerReuseUtilities.GetDocType(drInfo.DocumentName);

                            // Each row shows DocumentName as its text. It is keyed by FileName
                            // through item.Name, and its Tag carries the project ID so later
                            // commands know which project the row belongs to.
                            ListViewItem item = new ListViewItem(drInfo.DocumentName);
                            item.Name = drInfo.FileName;
                            item.SubItems.Add(drInfo.Document);
                            item.SubItems.Add(drInfo.CreatedTime);
                            item.SubItems.Add(drInfo.LastModifyTime);
                            // Dns.GetHostName returns the local machine name, so this column holds
                            // the same value on every row.
                            item.SubItems.Add(Dns.GetHostName());
                            // The full path is built like the one in CheckFileInProject: the
                            // project node's Name joined with the document's FileName.
                            item.SubItems.Add(SelProjNode.Name+drInfo.FileName);

                            item.Tag = ProjID;
                            // Icons follow the document type: 0 for DOCUMENT, 1 for EXCEL and 2
                            // for POEWRPOINT. Any other type keeps the item's default image index.
                            switch (FileType)
                            {
                                case DocType.DOCUMENT:
                                    item.ImageIndex = 0;                                    
                                    break;
                                case DocType.EXCEL:
                                    item.ImageIndex = 1;
                                    break;
                                case DocType.POEWRPOINT:
                                    item.ImageIndex = 2;
                                    break;
                            }

                            this.listViewEx1.AddItem(item);
                        }
                    }
                }
            }
            catch
            {
                //Do nothing.
                return;
            }	
        }

        /// <summary>
        /// 设置背景目录菜单
        /// </summary>
        private void SetLViewBlankRMenu()
        {
            // The blank-area menu is built only on the first call; after that LViewBlankMenu is no
            // longer null and the method does nothing.
            if (this.LViewBlankMenu == null)
            {
                this.LViewBlankMenu = new ContextMenuBar();
                SetPopMenuStyle(LViewBlankMenu);
                if (this.LVMenuItem2 == null)
                {
                    this.LVMenuItem2 = new ButtonItem();
                    ButtonItem _ButtonItem;
                    // The view submenu is built only once. Each of its four entries starts checked
                    // if it matches the current view, and its Tag holds the ViewType that
                    // LVMenuItem_Click reads.
                    if (this._ButtonView == null)
                    {
                        this._ButtonView = PRMenuItems.View;

                        _ButtonItem = PRMenuItems.Details;
                        _ButtonItem.Click += new EventHandler(LVMenuItem_Click);
                        _ButtonItem.Checked = (this.listViewEx1.View == View.Details); //为 true 则将视图发送到详细信息视图，否则为 false
                        _ButtonItem.Tag = ViewType.Details;
                        this._ButtonView.SubItems.Add(_ButtonItem);
                        _ButtonItem = PRMenuItems.LargeIcon;
                        _ButtonItem.Click += new EventHandler(LVMenuItem_Click);
                        _ButtonItem.Checked = (this.listViewEx1.View == View.LargeIcon);  //为 true 则将视图发送到大图标视图，否则为 false
                        _ButtonItem.Tag = ViewType.LargeIcon;
                        this._ButtonView.SubItems.Add(_ButtonItem);
                        _ButtonItem = PRMenuItems.SmallIcon;
                        _ButtonItem.Click += new EventHandler(LVMenuItem_Click);
                        _ButtonItem.Checked = (this.listViewEx1.View == View.SmallIcon); //为 true 则将视图发送到小图标视图，否则为 false
                        _ButtonItem.Tag = ViewType.SmallIcon;
                        this._ButtonView.SubItems.Add(_ButtonItem);
                        _ButtonItem = PRMenuItems.List;
                        _ButtonItem.Click += new EventHandler(LVMenuItem_Click);
                        _ButtonItem.Checked = (this.listViewEx1.View == View.List);   //为 true 则将视图发送到列表视图，否则为 false
                        _ButtonItem.Tag = ViewType.List;
                        this._ButtonView.SubItems.Add(_ButtonItem);
                    }

                    this.LVMenuItem2.SubItems.Add(this.ButtonView);

                    _ButtonItem = PRMenuItems.Paste;
                    _ButtonItem.Visible = true;
                    _ButtonItem.BeginGroup = true;
                    _ButtonItem.Image = Properties.Resources.Paste;
                    _ButtonItem.Click += new EventHandler(this.MN_Paste_Click);
                    this.LVMenuItem2.SubItems.Add(_ButtonItem);
                    
                    _ButtonItem = PRMenuItems.NewFiles;
                    _ButtonItem.BeginGroup = true;
                    _ButtonItem.Click += new System.EventHandler(this.MN_New_Click);
					_ButtonItem.Image = Properties.Resources.File;
                    this.LVMenuItem2.SubItems.Add(_ButtonItem);
                    // The popup is registered with dotNetBarManager1 so that the bar manager
                    // handles it.
                    this.LVMenuItem2.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.LViewMenu_PopupOpen);
                    this.dotNetBarManager1.RegisterPopup(this.LVMenuItem2);
                }
                // LVMenuItem2 is added to the bar only in this first-time branch, so it appears on
                // the menu once.
                this.LViewBlankMenu.Items.Add(this.LVMenuItem2);
            }
        }

        /// <summary>
        /// 设置LView中ITEM的右键菜单
        /// </summary>
        private void SetLViewItemRMenu()
        {
            // The item menu is built only on the first call. It holds Open, Export, Cut, Copy,
            // Delete and Rename, and each carries a DocRightMenu Tag apart from Open.
            if (this.LViewItemMenu == null)
            {
                this.LViewItemMenu = new ContextMenuBar();
                if (this.LVMenuItem1 == null)
                {
                    this.LVMenuItem1 = new ButtonItem();
                    ButtonItem _ButtonItem = PRMenuItems.Open;
                    _ButtonItem.Image = Properties.Resources.Open;
                    _ButtonItem.Click += new EventHandler(MN_Tools_PowerReuse_Click);
                    this.LVMenuItem1.SubItems.Add(_ButtonItem);

                    _ButtonItem = PRMenuItems.Export;
                    _ButtonItem.Tag = DocRightMenu.Export;
                    _ButtonItem.BeginGroup = true;
                    _ButtonItem.Image = Properties.Resources.Export;
                    _ButtonItem.Click += new EventHandler(MN_Export_Click);
                    this.LVMenuItem1.SubItems.Add(_ButtonItem);

                    _ButtonItem = PRMenuItems.Cut;
                    _ButtonItem.Tag = DocRightMenu.Cut;
                    _ButtonItem.BeginGroup = true;
                    _ButtonItem.Click += new EventHandler(this.MN_Cut_Click);
                    _ButtonItem.Image = Properties.Resources.Cut;
                    this.LVMenuItem1.SubItems.Add(_ButtonItem);

                    _ButtonItem = PRMenuItems.Copy;
                    _ButtonItem.Tag = DocRightMenu.Copy;
                    _ButtonItem.Image = Properties.Resources.Copy;
                    _ButtonItem.Click += new EventHandler(MN_Copy_Click);
                    this.LVMenuItem1.SubItems.Add(_ButtonItem);

                    _ButtonItem = PRMenuItems.Delete;
                    _ButtonItem.Tag = DocRightMenu.Remove;
                    _ButtonItem.Image = Properties.Resources.Delete;
                    _ButtonItem.BeginGroup = true;
                    _ButtonItem.Click += new EventHandler(this.MN_Edit_Delete_Click);
                    this.LVMenuItem1.SubItems.Add(_ButtonItem);

                    _ButtonItem = PRMenuItems.Rename;
                    _ButtonItem.Tag = DocRightMenu.Rename;
                    _ButtonItem.Image = Properties.Resources.Rename;
                    _ButtonItem.Click += new EventHandler(this.ReNameListViewItem);
                    this.LVMenuItem1.SubItems.Add(_ButtonItem);

                    // Before the menu shows, LVMenuItem1_PopupOpen enables or disables entries by
                    // office version.
                    this.LVMenuItem1.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.LVMenuItem1_PopupOpen);
                    this.dotNetBarManager1.RegisterPopup(this.LVMenuItem1);
                }
                this.LViewItemMenu.Items.Add(this.LVMenuItem1);
                // Unlike the blank-area menu, this style is applied after the item has been added.
                SetPopMenuStyle(LViewItemMenu);
            }
        }

        /// <summary>
        /// A false IsNomal cancels the popup. With no selected project the entries keep their last
        /// state. Delete and Rename are never touched here, and each lookup by name is guarded by
        /// Contains.
        /// </summary>
        private void LVMenuItem1_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            PopupItem LVMenuItem1 = sender as PopupItem;
            if (!IsNomal)
            {
                e.Cancel = true;
            }
            else if (SelProjNode != null)
            {
                ProjectInfo PrjInfo = SelProjNode.Tag as ProjectInfo;  
                // The project's OfficeIntVer text is compared with the running version's ToString
                // text. When they are equal, the branch below enables Open, Export, Cut and Copy.
                if (PrjInfo != null && PrjInfo.OfficeIntVer != this.OfficeVer.Version.ToString())
                {
                    // When either side involves Office2007, or the project is Office2003 and the
                    // running version is not Office2007, Export, Cut and Copy are disabled. Open
                    // stays on only when the running version is Office2007. So an Office2003
                    // project under Office2007 can be opened, while an Office2007 project under
                    // Office2003 gets all four entries off.
                    if (PrjInfo.OfficeIntVer.Contains("Office2007") || this.OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()) || (!this.OfficeVer.Version.ToString().Contains("Office2007") && PrjInfo.OfficeIntVer.Contains("Office2003")))
                    {
                        if (this.OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()))
                        {
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Open.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Open.Name].Enabled = true;
                            }
                        }
                        else
                        {
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Open.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Open.Name].Enabled = false;
                            }
                        }
                        if (LVMenuItem1.SubItems.Contains(PRMenuItems.Export.Name))
                        {
                            LVMenuItem1.SubItems[PRMenuItems.Export.Name].Enabled = false;
                        }
                        if (LVMenuItem1.SubItems.Contains(PRMenuItems.Cut.Name))
                        {
                            LVMenuItem1.SubItems[PRMenuItems.Cut.Name].Enabled = false;
                        }
                        if (LVMenuItem1.SubItems.Contains(PRMenuItems.Copy.Name))
                        {
                            LVMenuItem1.SubItems[PRMenuItems.Copy.Name].Enabled = false;
                        }
                    }
                    else
                    {
                        if (LVMenuItem1.SubItems.Contains(PRMenuItems.Open.Name))
                        {
                            LVMenuItem1.SubItems[PRMenuItems.Open.Name].Enabled = true;
                        }
                        // For other mismatches Open is enabled. Export, Cut and Copy are enabled
                        // only for the Office2000 and Office2002 pair, in either direction. A
                        // running Office2002 with an Office2000 project gets all four entries on.
                        if ((this.OfficeVer.Version.ToString().Contains(OfficeVersion.Office2002.ToString()) && PrjInfo.OfficeIntVer.Contains(OfficeVersion.Office2000.ToString()))
                            || (this.OfficeVer.Version.ToString().Contains(OfficeVersion.Office2000.ToString()) && PrjInfo.OfficeIntVer.Contains(OfficeVersion.Office2002.ToString())))
                        {
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Export.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Export.Name].Enabled = true;
                            }
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Cut.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Cut.Name].Enabled = true;
                            }
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Copy.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Copy.Name].Enabled = true;
                            }
                        }
                        else
                        {
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Export.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Export.Name].Enabled = false;
                            }
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Cut.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Cut.Name].Enabled = false;
                            }
                            if (LVMenuItem1.SubItems.Contains(PRMenuItems.Copy.Name))
                            {
                                LVMenuItem1.SubItems[PRMenuItems.Copy.Name].Enabled = false;
                            }
                        }
                    }
                }
                else if (PrjInfo != null && PrjInfo.OfficeIntVer == this.OfficeVer.Version.ToString())
                {
                    if (LVMenuItem1.SubItems.Contains(PRMenuItems.Open.Name))
                    {
                        LVMenuItem1.SubItems[PRMenuItems.Open.Name].Enabled = true;
                    }
                    if (LVMenuItem1.SubItems.Contains(PRMenuItems.Export.Name))
                    {
                        LVMenuItem1.SubItems[PRMenuItems.Export.Name].Enabled = true;
                    }
                    if (LVMenuItem1.SubItems.Contains(PRMenuItems.Cut.Name))
                    {
                        LVMenuItem1.SubItems[PRMenuItems.Cut.Name].Enabled = true;
                    }
                    if (LVMenuItem1.SubItems.Contains(PRMenuItems.Copy.Name))
                    {
                        LVMenuItem1.SubItems[PRMenuItems.Copy.Name].Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 使LisView中的ITEM可以进入编辑状态
        /// </summary>
        private void ReNameListViewItem(object sender, EventArgs e)
        {
            // ListViewItem.BeginEdit throws when the list view's LabelEdit is off, and FocusedItem
            // is null when nothing is focused. Either case is swallowed here, so the click simply
            // does nothing.
            try
            {
                this.listViewEx1.FocusedItem.BeginEdit();
            }
            catch
            {
 
            }
        }

        /// <summary>
        /// 设置LView的显示类型菜单
        /// </summary>
        private void LVMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when the clicked entry is already checked. Otherwise the entry for
            // the current view is unchecked, the clicked entry is checked, and the view is set
            // from its Tag. For example, clicking LargeIcon while in Details unchecks Details,
            // checks LargeIcon and sets View to LargeIcon.
            ButtonItem _B = sender as ButtonItem;
            if (!_B.Checked)
            {
                switch (this.listViewEx1.View)
                {
                    case View.Details:
                        ((ButtonItem)_ButtonView.SubItems[PRMenuItems.Details.Name]).Checked = false;
                        break;
                    case View.LargeIcon:
                        ((ButtonItem)_ButtonView.SubItems[PRMenuItems.LargeIcon.Name]).Checked = false;
                        break;
                    case View.List:
                        ((ButtonItem)_ButtonView.SubItems[PRMenuItems.List.Name]).Checked = false;
                        break;
                    case View.SmallIcon:
                        ((ButtonItem)_ButtonView.SubItems[PRMenuItems.SmallIcon.Name]).Checked = false;
                        break;
                    case View.Tile:
                        ((ButtonItem)_ButtonView.SubItems[PRMenuItems.Tile.Name]).Checked = false;
                        break;
                }
                _B.Checked = !_B.Checked;
                // The Tag holds a ViewType set in SetLViewBlankRMenu; it is converted through
                // Int16 before being cast back to choose the View.
                switch ((ViewType)Convert.ToInt16(_B.Tag))
                {
                    case ViewType.Details:
                        this.listViewEx1.View = View.Details;
                        break;
                    case ViewType.LargeIcon:
                        this.listViewEx1.View = View.LargeIcon;
                        break;
                    case ViewType.SmallIcon:
                        this.listViewEx1.View = View.SmallIcon;
                        break;
                    case ViewType.Tile:
                        this.listViewEx1.View = View.Tile;
                        break;
                    case ViewType.List:
                        this.listViewEx1.View = View.List;
                        break;
                }
            }
        }
    }
}
