/*
 * Handles selection and in-place renaming in the project tree, and reconciles tree and list
 * entries with what is actually on disk. Selecting a node records its level and, for a project,
 * its node and id, reloads that project's documents, then runs the disk check. The disk check
 * deletes projects whose .use marker file is gone and documents whose files are gone, and only if
 * nothing was removed is the toolbar refreshed. A label edit is checked for forbidden characters,
 * emptiness, length and name clashes, then turned into a command string for CommResult. When
 * CommResult returns false, the rename runs locally through RenameProject or RenameDocument, which
 * pass an ActionStruct request to Prs.ParseService. State is shared through form fields such as
 * SelProjNode, CurProID, CurProInfo, ErrorMsg, Acs and ParameterData.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using DataControlUtility;
using PRApplicationlib;
#endregion

namespace Project_Manager
{
    public partial class ProjectExplorer : Form
    {
        /// <summary>
        /// //TreeNode节点选择
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The event args are stored before any branch runs, so SelectEventArgs holds the
            // latest selection even when the disk check below removes the node.
            this.SelectEventArgs = e;
            if (e.Node != null)
            {
                // Level 0 is the root. Selecting it clears the document list and blocks renaming,
                // and the New button takes the project image, using the _32 resource only for
                // Office2007.
                if (e.Node.Level == 0)
                {
                    CurrentNodeLeve = TViewNodeLeve.RootNode;
                    this.listViewEx1.Items.Clear();
                    treeView1.LabelEdit = false;
                    switch (this.OfficeVer.Version)
                    {
                        case OfficeVersion.Office2003:
                            this.PMT_New.Image = Project_Manager.Properties.Resources.Project;
                            break;
                        case OfficeVersion.Office2007:
                            this.PMT_New.Image = Project_Manager.Properties.Resources.Project_32;
                            break;
                        default:
                            this.PMT_New.Image = Project_Manager.Properties.Resources.Project;
                            break;
                    }
                }
                else if (e.Node.Level == 1)
                {
                    // Level 1 nodes are projects: renaming is allowed, the node becomes
                    // SelProjNode and the New button takes the file image. The node's Tag has to
                    // be a ProjectInfo, because its ProjectID is read without a null check.
                    treeView1.LabelEdit = true;
                    CurrentNodeLeve = TViewNodeLeve.ProjectNode;
                    SelProjNode = e.Node;
                    switch (this.OfficeVer.Version)
                    {
                        case OfficeVersion.Office2003:
                            this.PMT_New.Image = Project_Manager.Properties.Resources.File;
                            break;
                        case OfficeVersion.Office2007:
                            this.PMT_New.Image = Project_Manager.Properties.Resources.File_32;
                            break;
                        default:
                            this.PMT_New.Image = Project_Manager.Properties.Resources.File;
                            break;
                    }
                    ProjectInfo PRO = SelProjNode.Tag as ProjectInfo;
                    CurProID = PRO.ProjectID;
                    PM_ProjectCommandParameter CV = new PM_ProjectCommandParameter();
                    // Documents are reloaded into the node only for a non-empty project id; a null
                    // or empty id leaves the node as it was, although CurProID is still
                    // overwritten.
                    if (CurProID != null && CurProID.Length > 0)
                    {
                        CV.ProjcetID = CurProID;
                        this.ExpandProjectNode(CV, SelProjNode);
                    }
                }
                else
                {
                    // Deeper nodes only enable renaming; SelProjNode and CurrentNodeLeve keep the
                    // values from the last project or root selection.
                    treeView1.LabelEdit = true;
                }
            }
            // A false result means a missing project or document was found and removed, so the
            // handler stops before MenuToolBarItemSeting rather than set up menus for a stale
            // node. A null node passes, since null is not a TreeNode.
            if (!CheckFileInHardDisk(e.Node)) return;
            MenuToolBarItemSeting(SelectedType.TreeNode);
        }

        /// <summary>
        /// Returns false after finding something missing on disk, telling the user and removing it
        /// from the data and the view; otherwise returns true. Anything that is neither a TreeNode
        /// nor a ListViewItem, including null, passes with true, as do tree nodes at level 0 or
        /// deeper than level 2.
        /// </summary>
        private bool CheckFileInHardDisk(object SelObject)
        {
            bool result = true;
            if (SelObject is System.Windows.Forms.TreeNode)
            {
                TreeNode CurSelTreeNode = SelObject as TreeNode;
                if (CurSelTreeNode != null)
                {
                    string CurFilePath = null;
                    string PRTestPath = null;
                    if (CurSelTreeNode.Level == 1)
                    {
                        // A project node's Name is its folder, and the project counts as present
                        // only while the marker file <folder>\<folder name>.use exists. For Name
                        // C:\Work\Alpha the file checked is C:\Work\Alpha\Alpha.use.
                        CurFilePath = CurSelTreeNode.Name;
                        PRTestPath = CurSelTreeNode.Name + @"\" + Path.GetFileName(CurSelTreeNode.Name) + ".use";
                        if (!File.Exists(PRTestPath))
                        {
                            // The {[n]} placeholder in the message is replaced with the node's
                            // display text.
                            PRMessageBox.Show(MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", CurSelTreeNode.Text),
                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ProjectInfo Pi = CurSelTreeNode.Tag as ProjectInfo;
                            if (Pi != null && Pi.ProjectID != null)
                            {
                                // The project is deleted only when the node carries a ProjectInfo
                                // with an id, but the tree node is removed from the root's
                                // children in either case.
                                this.DeleteProject(Pi.ProjectID, false);
                            }
                            this.treeView1.Nodes[0].Nodes.Remove(CurSelTreeNode);
                            result = false;
                        }
                        else
                        {
                            // With the marker present, each child document is checked. Its path is
                            // the project folder with the child's Tag appended and no separator
                            // added, so the Tag has to supply any separator, e.g. C:\Work\Alpha
                            // plus \Docs\a.doc.
                            if (CurSelTreeNode.Nodes != null && CurSelTreeNode.Nodes.Count > 0)
                            {
                                StringBuilder RemoveFilesMsg = new StringBuilder();
                                PM_ProjectCommandParameter CV = new PM_ProjectCommandParameter();
                                List<string> InvalidDocList = new List<string>();
                                ProjectInfo Pi = CurSelTreeNode.Tag as ProjectInfo;
                                for (int i = 0; i < CurSelTreeNode.Nodes.Count; i++)
                                {
                                    TreeNode CurNode = CurSelTreeNode.Nodes[i];
                                    string CurFilePath2 = CurSelTreeNode.Name + CurNode.Tag;
                                    // Children with a null Tag are skipped, since the path would
                                    // then be just the project folder. Each missing file adds a
                                    // new line to the message and adds its node Name, used as the
                                    // document code, to InvalidDocList.
                                    if (!File.Exists(CurFilePath2) && CurNode.Tag != null)
                                    {
                                        RemoveFilesMsg.Append("\r\n" + CurFilePath2);
                                        InvalidDocList.Add(CurNode.Name);                                        
                                    }
                                }
                                if (InvalidDocList != null && InvalidDocList.Count > 0)
                                {
                                    CV.ProjcetID = Pi.ProjectID;
                                    CV.LSDocumentCode = InvalidDocList;
                                    // One missing file uses the singular message and several use
                                    // the plural one; both receive the collected path lines. All
                                    // missing documents go to one DeletDocuments call, and the
                                    // project node is re-expanded from the same parameter object
                                    // so the tree shows only what remains.
                                    if (InvalidDocList.Count == 1)
                                    {
                                        PRMessageBox.Show(MsgBoxStr.HasRemoveFileStartMsg.Replace("{[n]}", RemoveFilesMsg.ToString()),
                                        MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        PRMessageBox.Show(MsgBoxStr.HaveRemoveFilesStartMsg.Replace("{[n]}", RemoveFilesMsg.ToString()),
                                        MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    this.DeletDocuments(CV);
                                    this.ExpandProjectNode(CV, CurSelTreeNode);
                                    result = false;
                                }
                            }
                        }
                    }
                    else if (CurSelTreeNode.Level == 2)
                    {
                        // A document's path is its parent project's Name plus its Tag. The
                        // parent's marker is checked first: if the project itself is gone, the
                        // whole project is removed instead of only the document.
                        CurFilePath = CurSelTreeNode.Parent.Name + CurSelTreeNode.Tag;
                        PRTestPath = CurSelTreeNode.Parent.Name + @"\" + Path.GetFileName(CurSelTreeNode.Parent.Name) + ".use";
                        if (File.Exists(PRTestPath))
                        {
                            if (!File.Exists(CurFilePath))
                            {
                                PRMessageBox.Show(MsgBoxStr.HasRemoveFileStartMsg.Replace("{[n]}", CurFilePath),
                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Only this document, identified by its node Name, is deleted. If
                                // its project is the one currently selected, that project node is
                                // re-expanded to rebuild its children.
                                ProjectInfo Pi = CurSelTreeNode.Parent.Tag as ProjectInfo;
                                PM_ProjectCommandParameter CV = new PM_ProjectCommandParameter();
                                List<string> DocCode = new List<string>();
                                DocCode.Add(CurSelTreeNode.Name);
                                CV.ProjcetID = Pi.ProjectID;
                                CV.LSDocumentCode = DocCode;
                                this.DeletDocuments(CV);
                                if (SelProjNode != CurSelTreeNode.Parent)           //判断当文档不属于当前选中的项目时，从树节点中删除当前选择的树节点；
                                    this.treeView1.Nodes.Remove(CurSelTreeNode);
                                else
                                {
                                    this.ExpandProjectNode(CV, CurSelTreeNode.Parent);
                                }
                                result = false;
                            }
                        }
                        else
                        {
                            // The check moves up to the parent, so the message, the DeleteProject
                            // call and the Remove all act on the project node, and its documents
                            // go with it.
                            CurSelTreeNode = CurSelTreeNode.Parent;
                            PRMessageBox.Show(MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", CurSelTreeNode.Text),
                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ProjectInfo Pi = CurSelTreeNode.Tag as ProjectInfo;
                            if (Pi != null && Pi.ProjectID != null)
                            {
                                this.DeleteProject(Pi.ProjectID, false);
                            }
                            CurSelTreeNode.Remove();
                            result = false;
                        }
                    }
                }
            }
            else if (SelObject is ListViewItem)
            {
                // A list item stands for a document of SelProjNode, with the owning project id in
                // its Tag. It is checked only when that id equals the selected project's id;
                // otherwise it passes with true. The file path comes from the child node of
                // SelProjNode whose Name key equals the item's Text.
                ListViewItem viewItem = SelObject as ListViewItem;
                if (SelProjNode != null)
                {
                    ProjectInfo CurProInfo = SelProjNode.Tag as ProjectInfo;
                    string ProID = viewItem.Tag as string;
                    string CurFilePath = null;
                    string PRTestPath = null;
                    if (ProID == CurProInfo.ProjectID)
                    {
                        CurFilePath = SelProjNode.Name + SelProjNode.Nodes[viewItem.Text].Tag;
                        PRTestPath = SelProjNode.Name + @"\" + Path.GetFileName(SelProjNode.Name) + ".use";
                        // Mirrors the level-2 tree branch: a missing marker removes the whole
                        // selected project and its node, and a missing file deletes only that
                        // document. No tree refresh is done here.
                        if (File.Exists(PRTestPath))
                        {
                            if (!File.Exists(CurFilePath))
                            {
                                PRMessageBox.Show(MsgBoxStr.HasRemoveFileStartMsg.Replace("{[n]}", CurFilePath),
                                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                PM_ProjectCommandParameter CV = new PM_ProjectCommandParameter();
                                List<string> DocCode = new List<string>();
                                DocCode.Add(viewItem.Text);
                                CV.ProjcetID = ProID;
                                CV.LSDocumentCode = DocCode;
                                this.DeletDocuments(CV);
                                result = false;
                            }
                        }
                        else
                        {
                            PRMessageBox.Show(MsgBoxStr.HaveRemoveProjectMsg.Replace("{[n]}", SelProjNode.Text),
                                                MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ProjectInfo Pi = SelProjNode.Tag as ProjectInfo;
                            if (Pi != null && Pi.ProjectID != null)
                            {
                                this.DeleteProject(Pi.ProjectID, false);
                            }
                            this.treeView1.Nodes[0].Nodes.Remove(SelProjNode);
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Checks whichever of the tree or the list has focus, and the list check runs after the
        /// tree check, so its result wins. With neither focused, the result is false.
        /// </summary>
        private bool CheckFileInHardDisk()
        {
            bool result = false;
            if (this.treeView1.Focused)
            {
                result = CheckFileInHardDisk(treeView1.SelectedNode);
            }
            if (this.listViewEx1.Focused)
            {
                if (this.listViewEx1.SelectedItems != null && this.listViewEx1.SelectedItems.Count > 0)
                {
                    result = CheckFileInHardDisk(listViewEx1.SelectedItems[0]);
                }
                else if (this.listViewEx1.SelectedItems == null)
                {
                    if (CurrentNodeLeve == TViewNodeLeve.ProjectNode)
                    {
                        result = CheckFileInHardDisk(SelProjNode);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Copy and cut are disabled while a label is edited. AfterLabelEdit turns them back on
        /// only when a project or document rename reaches the end of its case.
        /// </summary>
        private void treeView1_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            SetCopyCutEnable(false);
        }

        /// <summary>
        /// One switch covers the copy menu item and the copy and cut toolbar buttons, so they stay
        /// in step.
        /// </summary>
        private void SetCopyCutEnable(bool enable)
        {
            this.MN_Copy.Enabled = enable;
            this.PMT_Copy.Enabled = enable;
            this.PMT_Cut.Enabled = enable;
        }

        /// <summary>
        /// Renames a project at level 1 or a document at level 2. Whenever the label is not null,
        /// every path ends with e.CancelEdit set, including success. The TreeView therefore does
        /// not apply the typed text itself; the node is rebuilt by UpdatePrjNode or
        /// ExpandProjectNode.
        /// </summary>
        private void treeView1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // A null Label means the edit ended without new text. Nothing is done, and copy and
            // cut stay disabled.
            if (e.Label != null)
            {
                if (e.Node.Level == 0)
                {
                    // The root node always keeps its name.
                    e.CancelEdit = true;
                }
                else
                {
                    //检测重命名后名称是否含有非法字符；
                    if (e.Label.IndexOfAny(ContentLibraryUtility.forbidChar) >= 0)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(ContentLibraryUtility._CL_Error_ForbidCharacters, MsgBoxStr.InformationTitleMsg);
                        e.CancelEdit = true;
                        return;
                    }
                    string FilePath = null;
                    // ReNameNode keeps the edited node in a field for later steps. Because the
                    // trimmed label is compared, a name that differs only by surrounding spaces
                    // counts as unchanged and the edit is cancelled.
                    ReNameNode = e.Node;
                    if (ReNameNode.Text != e.Label.Trim())
                    {
                        switch (e.Node.Level)
                        {                           
                            case 1:                              
                                if (e.Label != null && e.Label.Trim().Equals(""))
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.ProjectNameIsNull, MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    e.CancelEdit = true;
                                    return;
                                }
                                
                                // The new project path replaces the last segment of the node's
                                // Name with the trimmed label. C:\Work\Alpha renamed to Beta gives
                                // C:\Work\Beta, and anything over 120 characters is refused.
                                FilePath = e.Node.Name.Substring(0, e.Node.Name.LastIndexOf('\\') + 1) + e.Label.Trim();
                                if (FilePath.Length > 120)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.ProjectNameIsToLong, MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    e.CancelEdit = true;
                                    return;
                                }
                                // CurProInfo is rebuilt with the new name. When the Tag is a
                                // ProjectInfo, it also gets the id, a modification time in
                                // yyyy-MM-dd HH:mm:ss form, both Office versions and the new path.
                                // Without one, CurProID keeps its earlier value.
                                CurProInfo = new ProjectInfo();
                                CurProInfo.ProjectName = e.Label.Trim();
                                ProjectInfo PI = ReNameNode.Tag as ProjectInfo;
                                if (PI != null)
                                {
                                    CurProID = PI.ProjectID;
                                    CurProInfo.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    CurProInfo.ProjectID = CurProID;
                                    CurProInfo.OfficeExtVer = PI.OfficeExtVer;
                                    CurProInfo.OfficeIntVer = PI.OfficeIntVer;
                                    string NewOrgProPath = null;
                                    //检测该工程在新生成的工程中的存在性
                                    if (Directory.Exists(e.Node.Name))
                                    {
                                        // The target is the parent folder plus the new name. A
                                        // parent that already ends in a backslash, such as C:\,
                                        // gets no extra separator, giving C:\Beta rather than
                                        // C:\\Beta. An existing target folder stops the rename. If
                                        // the old folder does not exist, ProjectPath is set to
                                        // null.
                                        NewOrgProPath = Directory.GetParent(e.Node.Name).ToString();
                                        if (NewOrgProPath.ToLower().EndsWith(@"\"))
                                        {
                                            NewOrgProPath = NewOrgProPath + e.Label.Trim();
                                        }
                                        else
                                        {
                                            NewOrgProPath = NewOrgProPath + @"\" + e.Label.Trim();
                                        }
                                        if (Directory.Exists(NewOrgProPath))
                                        {
                                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                                            PRMessageBox.Show(MsgBoxStr.ProjectNameExists, MsgBoxStr.InformationTitleMsg,
                                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            e.CancelEdit = true;
                                            return;
                                        }
                                    }
                                    CurProInfo.ProjectPath = NewOrgProPath;
                                }
                                // The command text is the ProjectMove action name and the project
                                // id joined by Separate. When CommResult returns true, no rename
                                // is done here: the old path, new text and id are kept in
                                // OrgProPath, ReNamedText and ReNameProjID, and the edit is
                                // cancelled.
                                string Message = ActionID.ProjectMove.ToString() + this.Separate + CurProID;
                                if (this.CommResult(Message))                                        //提交更改命令到数据库
                                {
                                    this.OrgProPath = e.Node.Name;
                                    this.ReNamedText = e.Label.Trim();
                                    this.ReNameProjID = this.CurProID;
                                    e.CancelEdit = true;
                                    return;
                                }
                                else
                                {                                   
                                    // Otherwise RenameProject runs with the trimmed old folder
                                    // path. A returned ProjectInfo refreshes the node; null leaves
                                    // the node as it was and shows ErrorMsg only when ShowErrorMsg
                                    // returns true.
                                    ProjectInfo NewProInfo = this.RenameProject(this.CurProInfo, e.Node.Name.Trim());
                                    if (NewProInfo != null)
                                    {
                                        this.UpdatePrjNode(ReNameNode, NewProInfo);
                                        e.CancelEdit = true;
                                    }
                                    else 
                                    {
                                        //如果返回失败，恢复原来的树梯节点的名称和标签
                                        if (this.ShowErrorMsg(this.ErrorMsg))
                                        {
                                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                                            PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        e.CancelEdit = true;
                                        return;
                                    }
                                }
                                // This successful end of the project case, like the matching end
                                // of the document case, is the only place copy and cut are turned
                                // back on.
                                SetCopyCutEnable(true);
                                break;
                            case 2:                                
                                if (e.Label != null && e.Label.Trim().Equals(""))
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.FileNameIsNull, MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);                                  
                                    e.CancelEdit = true;
                                    return;
                                }
                                
                                // The length check uses the document path up to its last backslash
                                // plus the new label, without the extension. For example,
                                // ...\Docs\a.doc renamed to b is checked as ...\Docs\b against 200
                                // characters.
                                FilePath = ReNameNode.Parent.Name+"\\" + e.Node.Tag;
                                string FileRelativePath = FilePath.Substring(0, FilePath.LastIndexOf(@"\") + 1) + e.Label.Trim();
                                if (FileRelativePath.Length > 200)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.FileNameIsToLong, MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    e.CancelEdit = true;
                                    return;
                                }
                                OperateProNode = ReNameNode.Parent;
                                ProjectInfo ProInfo = OperateProNode.Tag as ProjectInfo;
                                // First clash check: the new label plus the extension of the
                                // node's Name, looked up in the document folder under the
                                // project's ProjectPath. Name a.doc with label b looks for b.doc
                                // there.
                                string OldFileName = ProInfo.ProjectPath + ConstVariablesStr.ProjectDocumentFolder + @"\" + e.Label.Trim() + Path.GetExtension(ReNameNode.Name);
                                if (File.Exists(OldFileName))
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.FileNameExists, MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);                                   
                                    e.CancelEdit = true;
                                    return;
                                }
                                // The second clash check looks in the folder the document actually
                                // sits in, taken from the project node's Name plus the document's
                                // Tag, which can differ from the project's document folder.
                                CurProID = ProInfo.ProjectID;
                                string FileFullName = ReNameNode.Name;
                                string NewFileName = e.Label.Trim();
                                string NewFileFullName = NewFileName + Path.GetExtension(FileFullName);
                                string NewFileFullPath = Path.GetDirectoryName(OperateProNode.Name + ReNameNode.Tag) + @"\" + NewFileFullName;
                                if (File.Exists(NewFileFullPath))
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(MsgBoxStr.FileNameExists, MsgBoxStr.InformationTitleMsg,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);                                   
                                    e.CancelEdit = true;
                                    return;
                                }
                                // The document command joins the DocumentMove action name, the
                                // project id, the old file name (node Name) and the new name with
                                // extension, using Separate. If CommResult returns true, only the
                                // old and new names are stored and the edit is cancelled.
                                Message = ActionID.DocumentMove.ToString() + this.Separate + CurProID + this.Separate + FileFullName + this.Separate + NewFileFullName;
                                if (this.CommResult(Message))
                                {
                                    this.OrgNodeText = FileFullName;
                                    this.ReNamedText = NewFileFullName;
                                    e.CancelEdit = true;
                                }
                                else
                                {
                                    // The local rename passes names, not paths. On success the
                                    // project node is found again by id and reloaded, and the
                                    // document is reselected by its new name. When the list has
                                    // focus, the status bar follows its first selected item.
                                    List<UpdateDocumentRefInfo> NewDocumentFile = this.RenameDocument(this.CurProID, FileFullName, NewFileFullName.Trim());
                                    if (NewDocumentFile != null)
                                    {
                                        PM_ProjectCommandParameter PC = new PM_ProjectCommandParameter();
                                        PC.ProjcetID = CurProID;
                                        TreeNode DProNode = this.GetNodeByProID(CurProID);
                                        this.ExpandProjectNode(PC, DProNode);
                                        this.ReSetSelTreeNode(DProNode, NewFileFullName.Trim());
                                        if (this.listViewEx1.Focused)
                                        {
                                            if (this.listViewEx1.SelectedItems.Count > 0)
                                                this.SetStataBarText(this.listViewEx1.SelectedItems[0]);
                                        }
                                        e.CancelEdit = true;
                                    }
                                    else
                                    {
                                        // On failure the node text stays as before, and ErrorMsg
                                        // is shown only if ShowErrorMsg returns true.
                                        if (this.ShowErrorMsg(this.ErrorMsg))
                                        {
                                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                                            PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg,
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        e.CancelEdit = true;
                                        return;
                                    }
                                }
                                SetCopyCutEnable(true);
                                break;
                            // Nodes at any other level cannot be renamed.
                            default:
                                e.CancelEdit = true;
                                break;
                        }
                    }
                    else
                    {
                        e.CancelEdit = true;
                    }
                    // Reached after a successful rename, an unchanged name or another level. It
                    // rewrites the status bar from the edited node's Name and Tag.
                    this.SetStataBarText(e.Node);
                }
            }
        }
        /// <summary>
        /// Shows the full path of the selection: a project node shows its folder, a document node
        /// shows its parent folder plus its Tag, and a list item shows the selected project's
        /// folder plus the item's Name. Root nodes leave the text unchanged, and list items need
        /// SelProjNode to be set.
        /// </summary>
        private void SetStataBarText(object SelObj)
        {
            if (SelObj != null)
            {
                if (SelObj is TreeNode)
                {
                    TreeNode TN = SelObj as TreeNode;
                    switch (TN.Level)
                    {
                        case 1:
                            StatusLab.Text = TN.Name;
                            break;
                        case 2:
                            StatusLab.Text = TN.Parent.Name + TN.Tag;
                            break;
                    }
                }
                if (SelObj is ListViewItem)
                {
                    ListViewItem LVI = SelObj as ListViewItem;
                    this.StatusLab.Text = SelProjNode.Name + LVI.Name;
                }
            }
        }

        #region Common Function

        /// <summary>
        /// Returns the reference updates from renaming one document. Returns null when any argument
        /// is null or the request fails; only in the failure case does ErrorMsg take the request's
        /// message. Acs and ParameterData are shared fields that are replaced on each call.
        /// </summary>
        private List<UpdateDocumentRefInfo> RenameDocument(string CurProID, string OldName, string NewName)
        {
            List<UpdateDocumentRefInfo> List = null;
            if (CurProID != null && OldName != null && NewName != null)
            {
                Acs = new ActionStruct();
                this.ParameterData = new ArrayList();
                // ParameterData order matters: first a parameter object holding the project id and
                // a one-item list with the old name, then the new name. The request starts in
                // State.Prepare and is passed by reference to Prs.ParseService, after which its
                // state, Result and Message are read back.
                PM_ProjectCommandParameter PCP = new PM_ProjectCommandParameter();
                List<string> DocumentFile = new List<string>();
                DocumentFile.Add(OldName);
                PCP.ProjcetID = CurProID;
                PCP.LSDocumentCode = DocumentFile;
                this.ParameterData.Add(PCP);
                this.ParameterData.Add(NewName);
                Acs.ActionState = State.Prepare;
                Acs.ParameterData = ParameterData;
                Acs.ActionID = ActionID.DocumentMove;
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Success)
                {
                    // The as cast gives null if Result is not that list type. Callers treat null
                    // as failure, even though ErrorMsg is not set in that case.
                    List = Acs.Result as List<UpdateDocumentRefInfo>;
                }
                else 
                {
                    this.ErrorMsg = Acs.Message as PRErrorMsg;
                }
            }
            return List;
        }

        /// <summary>
        /// Same request pattern as RenameDocument, but for ProjectMove, with the new ProjectInfo
        /// first and the original project folder path second. Returns the updated ProjectInfo on
        /// success. On failure it returns null with ErrorMsg set from the request message; when
        /// either argument is null, it returns null with ErrorMsg untouched.
        /// </summary>
        private ProjectInfo RenameProject(ProjectInfo CurProInfo, string OrgPath)
        {
            ProjectInfo res = null;
            if (CurProInfo != null && OrgPath !=null)
            {
                Acs = new ActionStruct();
                this.ParameterData = new ArrayList();
                this.ParameterData.Add(CurProInfo);//项目对象
                this.ParameterData.Add(OrgPath);//原始的工程的路径
                Acs.ActionID = ActionID.ProjectMove;
                Acs.ParameterData = ParameterData;
                Acs.ActionState = State.Prepare;
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Success)
                {
                    res = Acs.Result as ProjectInfo;
                    return res;
                }
                else 
                {
                    this.ErrorMsg = Acs.Message as PRErrorMsg;
                }
            }
            return res;
        }
        #endregion
    }
}
