/*
 * Handles the project explorer's events for its document list and project tree: it imports and
 * exports projects, renames documents in place, opens documents on double-click or Enter, pops up
 * context menus, and picks toolbar icons. Each project action fills an ActionStruct with an
 * ActionID, a positional ParameterData list and State.Request. It then hands the struct by ref to
 * Prs.ParseService and reads back ActionState, Result and Message. The handlers share form fields
 * such as Acs, ParameterData, ErrorMsg, SelProjNode, OperateProNode, CurProID and IsNomal, so one
 * handler leaves state that later ones read. Context menus are prepared on mouse-down and popped
 * up on mouse-up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataStruct;
using DataControlUtility;
using System.Diagnostics;
using DataControlUtility.Controls;

namespace Project_Manager
{
    /// <summary>
    /// 项目管理器
    /// </summary>
    public partial class ProjectExplorer : Form
    {
        #region 命令函数
        /// <summary>
        /// [DoImportAction]完成导入工程操作
        /// </summary>
        /// <param name="TargetName">解压到硬盘上的文件路径</param>
        private void DoImportAction(String TargetName)
        {
            // Acs and ParameterData are shared form fields, so each action replaces them with new
            // instances before filling them. The import request carries the extracted file path as
            // its only parameter.
            Acs = new DataStruct.ActionStruct();
            ParameterData = new ArrayList();
            ParameterData.Add(TargetName);
            Acs.ActionID = DataStruct.ActionID.ImportProject;
            Acs.ParameterData = ParameterData;
            Acs.ActionState = DataStruct.State.Request;

            // ParseService reports its outcome by changing ActionState on the struct passed by
            // ref. State.Result means success with the payload in Result; any other state is
            // treated as failure with details in Message.
            Prs.ParseService(ref Acs);
            if (Acs.ActionState == DataStruct.State.Result)
            {
                DataStruct.ReturnProjectResult Result = Acs.Result as DataStruct.ReturnProjectResult;
                // Only a non-null ReturnProjectResult reaches BuildProjNode; a successful call
                // that returns any other result type changes nothing.
                if (Result != null)
                {
                    BuildProjNode(Result, true);
                }

            }
            else
            {    //操作失败
                // The failure details are stored in the shared ErrorMsg field. When ShowErrorMsg
                // returns false, the method stops without any dialog.
                ErrorMsg = Acs.Message as DataStruct.PRErrorMsg;
                if (!ShowErrorMsg(ErrorMsg))
                {
                    return;
                }
                // Brings this form to the foreground before the import dialog or message box is
                // shown.
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                //当固定属性名冲突时使用
                if (ErrorMsg.ErrorType == DataStruct.ErrorType.ImportWithNewName)
                {
                    //弹出项目导入窗口
                    String TemFilePath = ErrorMsg.Msg;
                    // For ImportWithNewName the error's Msg field holds a temporary file path
                    // rather than text to display, and it is passed to ImportProjectFrm.
                    ImportProjectFrm ImpPrjFrm = new ImportProjectFrm(TemFilePath);
                    if (ImpPrjFrm.ShowDialog() == DialogResult.OK)
                    {
                        // Retries recursively with the name the user chose. Each further name
                        // conflict opens the dialog again, and cancelling it ends the chain.
                        DoImportAction(ImpPrjFrm.NewFullName);
                    }
                }
                else
                {
                    // Every other error type shows Msg as plain message text.
                    PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 导出操作方法完成项目导出操作
        /// </summary>
        private void MN_ExportProject_Click(object sender, EventArgs e)
        {
            // Export runs only for a node at tree level 1. Any other selection returns without
            // feedback.
            if (treeView1.SelectedNode.Level != 1)
            {
                return;
            }
            //创建文件对话框
            DataControlUtility.PM_Export Exp = new DataControlUtility.PM_Export(false, treeView1.SelectedNode.Name);
            // The export dialog is built from the selected node's Name and marked as a
            // whole-project export.
            Exp.IsExportProject = true;

            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            if (Exp.ShowDialog() == DialogResult.OK)
            {
                string DesPath = Exp.DesPath;
                PM_ProjectCommandParameter CommParm = new PM_ProjectCommandParameter();
                // The node's Tag is expected to hold its ProjectInfo, whose ProjectID goes into
                // the command parameter.
                ProjectInfo ProjInfo = treeView1.SelectedNode.Tag as ProjectInfo;

                //新建一个Action结构
                Acs = new ActionStruct();
                ParameterData = new ArrayList();

                CommParm.ProjcetID = ProjInfo.ProjectID;
                // ParameterData is positional: command parameter, destination path, then the zip
                // flag. These three Add calls must keep this order.
                ParameterData.Add(CommParm);
                ParameterData.Add(DesPath);
                ParameterData.Add(Exp.IsZipProject); //导出工程是否为压缩包(压缩包有文件头)

                Acs.ActionID = DataStruct.ActionID.ExportProject;
                Acs.ParameterData = ParameterData;
                Acs.ActionState = State.Request;

                Prs.ParseService(ref Acs);

                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                // Any state other than Result counts as failure. Only a generic export-failed text
                // is shown, and Message is not read here.
                if (Acs.ActionState != State.Result)
                {
                    PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.ExportFailMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.ProjectHaveExportedMsg, Strings.MsgBoxStr.InformationTitleMsg, 
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void listViewEx1_MouseDown(object sender, MouseEventArgs e)
        {
            // OperateProNode follows SelProjNode only while the list has items, so an empty list
            // keeps the previous operating node.
            ListViewEx LV = sender as ListViewEx;
            // 当存在文档项时，才可以操作。
            if (listViewEx1.Items != null && listViewEx1.Items.Count > 0)
            {
                OperateProNode = SelProjNode;
            }
            // The hit test decides between the blank-area menu and the item menu. The menus are
            // only prepared here; listViewEx1_MouseUp pops them up.
            if (LV.GetItemAt(e.X, e.Y) == null)
            { // 以下空白区域快捷菜单
                if (e.Button == MouseButtons.Right)
                {
                    SetLViewBlankRMenu();
                }
            }
            else
            { // 以下有选中项的快捷菜单
                ListViewItem Item = LV.GetItemAt(e.X, e.Y);
                // When the clicked item's file is missing on disk, the handler stops before the
                // menu or toolbar states are set.
                if (!CheckFileInHardDisk(Item))
                { //如果硬盘上不存在，就退出
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    SetLViewItemRMenu();
                }
                // 菜单设置
                MenuToolBarItemSeting(SelectedType.listViewItem);
            }
        }

        /// <summary>
        /// 列表Label修改后
        /// </summary>
        private void listViewEx1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Every path that handles a rename sets CancelEdit to true, so the control never keeps
            // the typed text itself. The visible name changes only when the list is rebuilt from
            // the project.
            ListViewEx LV = sender as ListViewEx;
            if (LV.SelectedItems != null)
            {
                if (LV.Items.Count > 0)  //当存在文档项时，才可以操作。
                {
                    TreeNode PNode;
                    ListViewItem Item = LV.Items[e.Item];
                    // The item's Tag holds its project's ID, which locates the owning tree node
                    // and becomes CurProID.
                    String PID = Item.Tag as String;
                    PNode = GetNodeByProID(PID);
                    if (PNode != null)
                    {
                        OperateProNode = PNode;
                        ProjectInfo PInfo = PNode.Tag as ProjectInfo;
                        CurProID = PInfo.ProjectID;
                        string FileName = listViewEx1.Items[e.Item].Text;
                        // Label is null when the user cancels the edit, and then nothing is
                        // changed or cancelled here.
                        if (e.Label != null)
                        {
                            // A label that equals the current name after trimming goes to the else
                            // branch, which just cancels the edit.
                            if (FileName != e.Label.Trim())
                            {
                                // The forbidden-character check runs on the untrimmed label,
                                // before any other rule.
                                if (e.Label.IndexOfAny(DataControlUtility.ContentLibraryUtility.forbidChar) >= 0)
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(DataControlUtility.ContentLibraryUtility._CL_Error_ForbidCharacters, Strings.MsgBoxStr.InformationTitleMsg);
                                    e.CancelEdit = true;
                                    return;
                                }

                                if (e.Label.Trim() != FileName)
                                {

                                    String OldExtension = Path.GetExtension(FileName);
                                    String NewExtension = Path.GetExtension(e.Label.Trim());
                                    String NewFileName = Path.GetFileNameWithoutExtension(e.Label.Trim());
                                    String NewFullName = e.Label.Trim();

                                    //获取新的文件路径全名
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    // The old path is the project node's Name joined to the item's
                                    // Name. The new path keeps everything up to the last backslash
                                    // and appends the new label. For example, "C:\P\" plus
                                    // "Docs\a.doc" gives "C:\P\Docs\a.doc", and the label "b.doc"
                                    // gives "C:\P\Docs\b.doc".
                                    String oldfilepath = PNode.Name + Item.Name;
                                    String newfilepath = oldfilepath.Substring(0, oldfilepath.LastIndexOf("\\") + 1)
                                                                         + e.Label.Trim();
                                    // New paths longer than 200 characters are refused before any
                                    // other check.
                                    if (newfilepath.Length > 200)
                                    {
                                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                        PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.FileNameIsToLong, Strings.MsgBoxStr.InformationTitleMsg, 
                                                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                        e.CancelEdit = true;
                                        return;
                                    }
                                    //文件类型不能改变
                                    if (NewExtension == null || NewExtension == "" || NewExtension != OldExtension)
                                    {
                                        PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.CanNotChangeFileType, Strings.MsgBoxStr.InformationTitleMsg,
                                                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                        e.CancelEdit = true;
                                        return;
                                    }

                                    //新文件名不能为空
                                    if (NewFileName == null || NewFileName == "")
                                    {
                                        PRMessageBox.Show(Strings.MsgBoxStr.FileNameCanNotNullMsg, Strings.MsgBoxStr.InformationTitleMsg, 
                                                                     System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                        e.CancelEdit = true;
                                        return;
                                    }

                                    // Duplicate names are checked in SelProjNode's Name plus the
                                    // project document folder constant, not in the path built
                                    // above.
                                    if (File.Exists(SelProjNode.Name + Strings.ConstVariablesStr.ProjectDocumentFolder + "\\" + e.Label.Trim()))
                                    {
                                        PRMessageBox.Show(Strings.MsgBoxStr.FileNameExists, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        e.CancelEdit = true;
                                        return;
                                    }

                                    // The command string joins the action name, project ID, old
                                    // name and new name with Separate. When CommResult returns
                                    // true, this method only records the old and new names in
                                    // OrgNodeText and ReNamedText and cancels the edit.
                                    string CommParm = DataStruct.ActionID.EditDocumentProperties.ToString() + Separate + CurProID + Separate + FileName + Separate + e.Label.Trim();
                                    bool Result = CommResult(CommParm);
                                    if (Result)
                                    {
                                        OrgNodeText = FileName;
                                        ReNamedText = NewFullName;
                                        e.CancelEdit = true;
                                    }
                                    else
                                    {
                                        #region 主体部分，更新文档信息
                                        // RenameDocument returns a list on success and null on
                                        // failure. A non-null list, even an empty one, counts as
                                        // success.
                                        List<DataStruct.UpdateDocumentRefInfo> Result1 = RenameDocument(PInfo.ProjectID, FileName, NewFullName);

                                        // 成功后刷新列表
                                        if (Result1 != null)
                                        {
                                            DataStruct.PM_ProjectCommandParameter CommParm1 = new DataStruct.PM_ProjectCommandParameter();
                                            CommParm1.ProjcetID = PInfo.ProjectID;
                                            // Reloads the project's documents into the list
                                            // through ExpandProjectNode, then reselects the item
                                            // under its new name.
                                            ExpandProjectNode(CommParm1, PNode);

                                            ReSetSelLVItem(NewFullName);

                                            // 菜单命令状态设置
                                            if (listViewEx1.SelectedItems.Count > 0) SetStataBarText(listViewEx1.SelectedItems[0]);
                                            e.CancelEdit = true;
                                        }
                                        else
                                        {
                                            // The message shown is whatever the shared ErrorMsg
                                            // field holds at this point, and only if ShowErrorMsg
                                            // allows it.
                                            if (ShowErrorMsg(ErrorMsg))
                                            {
                                                PRMessageBox.Show(ErrorMsg.Msg, Strings.MsgBoxStr.InformationTitleMsg,
                                                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                            }
                                            //取消更改
                                            e.CancelEdit = true;
                                            return;
                                        }
                                        #endregion
                                    }
                                }
                            }
                            else
                            {
                                e.CancelEdit = true;
                            }
                        }
                    }
                }
                // The early returns above skip this status-bar update and the final Refresh. Only
                // successful or unchanged edits reach them.
                SetStataBarText(LV.Items[e.Item]);
            }
            LV.Refresh();
        }
        #endregion

        #region 工具栏图片切换
        /// <summary>
        /// 根据OFFICE类型切换工具栏按钮
        /// </summary>
        private void SetToolBarIcon()
        {
            // Office2007 selects the _32 image set. Office2003 and any other version use the same
            // default images.
            switch (OfficeVer.Version)
            {
                case DataStruct.OfficeVersion.Office2003:
                    {
                        PMT_Open.Image = Project_Manager.Properties.Resources.Open;
                        PMT_Copy.Image = Project_Manager.Properties.Resources.Copy;
                        PMT_Cut.Image = Project_Manager.Properties.Resources.Cut;
                        PMT_New.Image =  Project_Manager.Properties.Resources.File;
                        PMT_Paste.Image = Project_Manager.Properties.Resources.Paste;
                        break;
                    }
                case DataStruct.OfficeVersion.Office2007:
                    {
                        PMT_Open.Image = Project_Manager.Properties.Resources.Open_32;
                        PMT_Copy.Image = Project_Manager.Properties.Resources.Cop_32;
                        PMT_Cut.Image = Project_Manager.Properties.Resources.Cut_32;
                        PMT_New.Image = Project_Manager.Properties.Resources.File_32;
                        PMT_Paste.Image = Project_Manager.Properties.Resources.Paste_32;
                        break;
                    }
                default:
                    {
                        PMT_Open.Image = Project_Manager.Properties.Resources.Open;
                        PMT_Copy.Image = Project_Manager.Properties.Resources.Copy;
                        PMT_Cut.Image = Project_Manager.Properties.Resources.Cut;
                        PMT_New.Image = Project_Manager.Properties.Resources.File;
                        PMT_Paste.Image = Project_Manager.Properties.Resources.Paste;
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// 窗体关闭时事件
        /// </summary>
        private void ProjectExplorer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unhooks AfterSelect first, so tree selection changes during closing no longer run
            // treeView1_AfterSelect.
            treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);

            // A newly allocated 50-byte buffer, all zero bytes, is written through SharePEHandle
            // as the form closes.
            byte[] DataPack = new byte[50];
            SharePEHandle.Write(DataPack, DataPack.Length);
        }

        /// <summary>
        ///  项目鼠标双击事件
        /// </summary>
        private void listViewEx1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Right-button double-clicks never open anything.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            if (listViewEx1.FocusedItem != null)
            {
                if (SelProjNode != null)
                {
                    ProjectInfo PInfo = SelProjNode.Tag as ProjectInfo;
                    // Opens only when the focused item's Tag matches the selected project's ID, so
                    // the list and tree must agree.
                    if (PInfo.ProjectID == listViewEx1.FocusedItem.Tag as string)
                    { //在高版本装载低版本的工程时，禁止打开文档
                      //Office2007环境中允许打开所有工程
                        if (PInfo.OfficeIntVer != OfficeVer.Version.ToString())
                        {
                            // When versions differ, opening is blocked if the project's
                            // OfficeIntVer contains Office2007. It is also blocked if the running
                            // version is not Office2007 and the project contains Office2003. For
                            // example, an Office2003 project under a running Office2007 passes
                            // both tests and opens.
                            if (PInfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString())
                                || ((!(OfficeVer.Version.ToString().Contains("Office2007"))) && (PInfo.OfficeIntVer.Contains("Office2003"))))
                            {
                                return;
                            }
                        }
                        OpenFile(listViewEx1.FocusedItem);
                    }
                }
            }
        }

        /// <summary>
        ///  打开文件
        /// </summary>
        private void OpenFile(Object OpenStyle)
        {
            string FileName = null;
            // Accepts a TreeNode or a ListViewItem. A node takes its project from its parent's Tag
            // and uses its Name as the file name. An item takes its project from SelProjNode and
            // uses its Text. Any other object leaves FileName null, so nothing opens.
            if (OpenStyle is TreeNode)
            {
                TreeNode Node = OpenStyle as TreeNode;
                if (Node != null && Node.Parent != null)
                {
                    ProjectInfo parInfo = Node.Parent.Tag as ProjectInfo;
                    CurProID = parInfo.ProjectID;
                    FileName = Node.Name;
                }
            }
            else if (OpenStyle is ListViewItem)
            {
                ListViewItem Item = OpenStyle as ListViewItem;
                if (SelProjNode != null)
                {
                    ProjectInfo parInfo = SelProjNode.Tag as ProjectInfo;
                    CurProID = parInfo.ProjectID;
                    FileName = Item.Text;
                }
            }

            //如果标识部位空
            if (FileName != null && CurProID.Length > 0)
            {
                OpenProject(CurProID, FileName);
            }
        }
        
        /// <summary>
        /// 鼠标选择前事件
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            TreeView Tv = sender as TreeView;
            if (Tv.SelectedNode != null)
            {
                // EndEdit(false) commits, rather than cancels, a label edit still open on the old
                // node before the selection moves.
                if (Tv.SelectedNode.IsEditing)
                {
                    Tv.SelectedNode.EndEdit(false);
                }
            }
        }

        /// <summary>
        /// 修改Lable
        /// </summary>
        private void listViewEx1_BeforeLabelEdit(object sender, LabelEditEventArgs e)
         {
            // Only refreshes the list. CancelEdit is never set, so label editing always proceeds.
            ListViewEx LV = sender as ListViewEx;
            LV.Refresh();
           
            if (LV.SelectedItems != null && LV.SelectedItems.Count > 0)
            {
                LV.Refresh();
            }
        }

        /// <summary>
        /// 当按键为回车键是打开文件
        /// </summary>
        /// <param name="sender">列表</param>
        /// <param name="e">按键对象</param>
        private void listViewEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (listViewEx1.FocusedItem != null)
            {
                // '\r' is the Enter key. This check is narrower than the double-click rule: it
                // blocks only a differing project version that contains Office2007.
                if (e.KeyChar == '\r')
                {
                    ProjectInfo ProInfo = SelProjNode.Tag as ProjectInfo;
                    //在高版本装载低版本的工程时，禁止打开文档
                    if (ProInfo.OfficeIntVer != OfficeVer.Version.ToString())
                    {
                        if (ProInfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()))
                        {
                            return;
                        }
                    }
                    OpenFile(listViewEx1.FocusedItem);
                }
            }
        }

        /// <summary>
        /// 文档列表鼠标按键弹起事件
        /// </summary>
        private void listViewEx1_MouseUp(object sender, MouseEventArgs e)
        {
            // A right-button release pops the item menu over an item and the blank-area menu
            // elsewhere, at the converted screen point.
            if (e.Button ==System.Windows.Forms.  MouseButtons.Right)
            {
                ListViewItem item = listViewEx1.GetItemAt(e.X, e.Y);
                Point CPoint = listViewEx1.PointToScreen(new Point(e.X, e.Y));
                if (item != null)
                {
                    if (LVMenuItem1 != null)
                    {
                        // IsNomal is true only for the duration of the Popup call and is reset
                        // right after it.
                        IsNomal = true;
                        LVMenuItem1.Popup(CPoint);
                        IsNomal = false;
                    }
                }
                else
                {
                    if (LVMenuItem2 != null)
                    {
                        IsNomal = true;
                        LVMenuItem2.Popup(CPoint);
                        IsNomal = false;
                    }
                }
            }
            // Runs on every mouse-up, whatever the button, and resets toolbar state to the
            // non-item case.
            MenuToolBarItemSeting(SelectedType.Other);
        }

        /// <summary>
        /// 判断程序是否已经运行
        /// </summary>
        public static Process FindParallelProcess()
        {
            // Matches processes by the current process name, scoped to the logged-on user. It
            // returns the first one with a different Id, or null when only this process is
            // running.
            string ProcessLocation = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            Process[] P_Process = WinAPI.GetProcessesByNamePerLogUser(ProcessLocation);
            foreach (Process P in P_Process)
            {
                if (P.Id != Process.GetCurrentProcess().Id)
                {
                    return P;
                }
            }
            return null;
        }

        /// <summary>
        /// 列表控件的所选项改变时
        /// </summary>
        private void listViewEx1_SelectedIndexChanged(object sender, EventArgs e)
        {
            MenuToolBarItemSeting(SelectedType.listViewItem);
        }



        /// <summary>
        /// 鼠标按键抬起
        /// </summary>
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Requires the tree to have focus or the selected node to be in edit mode before any
            // menu is shown.
            if (treeView1.Focused || treeView1.SelectedNode.IsEditing)
            {
                TreeNode tn = treeView1.GetNodeAt(e.X, e.Y);
                if (tn != null)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // A right-click on a node other than the selected one does nothing, so the
                        // menu always refers to SelectedNode.
                        if (treeView1.SelectedNode != tn)
                        {
                            return;
                        }
                        Point CPoint = treeView1.PointToScreen(new Point(e.X, e.Y));
                        // The menu is chosen by node depth 0, 1 or 2. Deeper nodes get no menu,
                        // but the toolbar state is still updated.
                        switch (tn.Level)
                        {
                            case 0:
                                if (TMenuItem0 != null)
                                {
                                    IsNomal = true;
                                    TMenuItem0.Popup(CPoint);
                                    IsNomal = false;
                                }
                                break;
                            case 1:
                                if (TMenuItem1 != null)
                                {
                                    IsNomal = true;
                                    TMenuItem1.Popup(CPoint);
                                    IsNomal = false;
                                }
                                break;
                            case 2:
                                if (TMenuItem2 != null)
                                {
                                    IsNomal = true;
                                    TMenuItem2.Popup(CPoint); IsNomal = false;
                                }
                                break;
                        }
                        MenuToolBarItemSeting(SelectedType.TreeNode);
                    }
                }
            }
        }

        #region 界面

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only on explicit disposal, and
            // base.Dispose always runs afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        }
    }
