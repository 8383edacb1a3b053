/*
 * Drives the explorer's list-view context menu and its column headers, and runs a set of project
 * and document operations through one service call. Each operation builds a new ActionStruct in
 * the Acs field with an ActionID and parameters, passes it by reference to Prs.ParseService, and
 * then reads ActionState. On Successful it takes Result, and sometimes Message; on failure most
 * operations store Message in ErrorMsg as a PRErrorMsg. Acs, ParameterData and ErrorMsg are shared
 * fields, so each call replaces the last one's state, and ErrorMsg should be read right after a
 * false or null return. Copy and cut also refresh tree state and send a text notice when
 * GetWindowHandle.GetPowerReuseHandle returns a positive handle.
 */
using DataStruct;
using Microsoft.Win32;
using PRApplicationlib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;


namespace Project_Manager
{
    public partial class ProjectExplorer : Form
    {
        // Methods
        private void LViewMenu_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // When IsNomal is false the popup is cancelled outright, so no menu is shown at all.
            if (!IsNomal)
            {
                e.Cancel = true;
            }
            else
            {
                DevComponents.DotNetBar.PopupItem itm = sender as DevComponents.DotNetBar.PopupItem;
                // Paste and NewFiles are adjusted only when the list view has focus and the popup
                // holds both items; otherwise they keep whatever state they had before.
                if (this.listViewEx1.Focused)
                {
                    if (itm.SubItems.Contains(Strings.PRMenuItems.Paste.Name) && itm.SubItems.Contains(Strings.PRMenuItems.NewFiles.Name))
                    {
                        if (this.CurrentNodeLeve != TViewNodeLeve.RootNode)
                        {
                            if (this.SelProjNode != null)
                            {
                                ProjectInfo _Prjifo = this.SelProjNode.Tag as ProjectInfo;
                                if (_Prjifo != null)
                                {
                                    // The selected project's OfficeIntVer string is compared with
                                    // the running OfficeVer. When they differ and either side
                                    // names Office2007 or Office2003, Paste is disabled and
                                    // NewFiles hidden. The early return then skips the clipboard
                                    // checks below. For example, a project marked Office2003
                                    // opened under a version containing Office2007 takes the first
                                    // branch.
                                    if (_Prjifo.OfficeIntVer != this.OfficeVer.Version.ToString())
                                    {
                                        if (_Prjifo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) || this.OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()))
                                        {
                                            itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                            itm.SubItems[Strings.PRMenuItems.NewFiles.Name].Visible = false;
                                            return;
                                        }
                                        if (this.OfficeVer.Version.ToString().Contains(OfficeVersion.Office2003.ToString()) || _Prjifo.OfficeIntVer.Contains("Office2003"))
                                        {
                                            itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                            itm.SubItems[Strings.PRMenuItems.NewFiles.Name].Visible = false;
                                            return;
                                        }
                                    }
                                }
                            }
                            // Paste depends on Info, whose first entry must name a CutOrCopy
                            // value. An empty or null Info, or a first entry containing a
                            // backslash, disables Paste.
                            if ((this.Info != null) && (this.Info.Length > 0))
                            {
                                if (!this.Info[0].Contains(@"\"))
                                {
                                    // Parsing ignores case, so "copy" and "CUT" both match, but a
                                    // string that is not a CutOrCopy name throws here.
                                    CutOrCopy cac = (CutOrCopy)Enum.Parse(typeof(CutOrCopy), this.Info[0], true);
                                    if ((cac == CutOrCopy.Copy) || (cac == CutOrCopy.Cut))
                                    {
                                        // A cut can be pasted only once: once HasPasted is set,
                                        // Paste stays disabled. A copy stays pasteable.
                                        if ((cac == CutOrCopy.Cut) && this.HasPasted)
                                        {
                                            itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                        }
                                        else
                                        {
                                            itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = true;
                                        }
                                    }
                                    else
                                    {
                                        itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                    }
                                }
                                else
                                {
                                    itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                }
                            }
                            else
                            {
                                itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                            }
                            // NewFiles is shown for any node below the root that did not hit the
                            // Office version early return.
                            itm.SubItems[Strings.PRMenuItems.NewFiles.Name].Visible = true;
                        }
                        else
                        {
                            // At root level nothing can be pasted or created.
                            itm.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                            itm.SubItems[Strings.PRMenuItems.NewFiles.Name].Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets HeaderTag and rebuilds the six list columns with fixed pixel widths (0x44 is 68).
        /// Clearing first means repeated calls do not stack duplicate columns.
        /// </summary>
        private void CreatColumnHeader()
        {
            this.HeaderTag = true;
            this.listViewEx1.Columns.Clear();
            this.listViewEx1.Columns.Add(Strings.UIStr.ColName, 150, HorizontalAlignment.Left);
            this.listViewEx1.Columns.Add(Strings.UIStr.ColType, 0x44, HorizontalAlignment.Left);
            this.listViewEx1.Columns.Add(Strings.UIStr.ColDataCreated, 150, HorizontalAlignment.Left);
            this.listViewEx1.Columns.Add(Strings.UIStr.ColDataModified, 150, HorizontalAlignment.Left);
            this.listViewEx1.Columns.Add(Strings.UIStr.ColAuthor, 100, HorizontalAlignment.Left);
            this.listViewEx1.Columns.Add(Strings.UIStr.ColLocation, 500, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Uses a checkable menu item as a show/hide switch for the list column that shares its
        /// text.
        /// </summary>
        private void LVHeaderItem_RClick(object sender, EventArgs e)
        {
            MenuItem mtm = sender as MenuItem;
            // The check mark is flipped before it is tested, so Checked now gives the new state.
            // Unchecking removes the column whose text matches the menu text; checking appends a new
            // column named after the menu text.
            mtm.Checked = !mtm.Checked;
            if (!mtm.Checked)
            {
                foreach (ColumnHeader col in this.listViewEx1.Columns)
                {
                    if (col.Text == mtm.Text)
                    {
                        this.listViewEx1.Columns.Remove(col);
                        // Stops at the first match, so only one column with that text is removed
                        // even if several share it.
                        break;
                    }
                }
            }
            if (mtm.Checked)
            {
                // The re-added column gets the default width and goes at the end, not back in its
                // earlier position.
                ColumnHeader HeaderItem = new ColumnHeader();
                HeaderItem.Name = mtm.Text;
                HeaderItem.Text = mtm.Text;
                this.listViewEx1.Columns.Add(HeaderItem);
            }
        }

        private void UpdataProInfo(object sender, EventArgs e)
        {
            // Starts in-place label editing on the selected tree node, which must not be null.
            this.treeView1.SelectedNode.BeginEdit();
        }

        /// <summary>
        /// Asks the service to copy the documents described by SourProInfo into project DesProID.
        /// It returns true on success. It returns false with ErrorMsg set when the service fails,
        /// and false without touching ErrorMsg when SourProInfo is null.
        /// </summary>
        private bool CopyProFiles(string DesProID, PM_ProjectCommandParameter SourProInfo)
        {
            // The handle is fetched up front; only a positive value leads to a notice being sent
            // after a copy that returned files.
            int AppPoinster = GetWindowHandle.GetPowerReuseHandle();
            if (SourProInfo != null)
            {
                this.Acs = new ActionStruct();
                this.ParameterData = new ArrayList();
                this.ParameterData.Add(SourProInfo);
                this.ParameterData.Add(DesProID);
                this.Acs.ActionID = ActionID._CopyDocument;
                this.Acs.ActionState = State.PreAction;
                this.Acs.ParameterData = this.ParameterData;
                this.Acs.Result = null;
                this.Prs.ParseService(ref this.Acs);
                if (this.Acs.ActionState == State.Successful)
                {
                    List<DocumentRefInfo> DocFileList = this.Acs.Result as List<DocumentRefInfo>;
                    if (((DocFileList != null) && (DocFileList.Count > 0)))
                    {
                        string FilePath = null;
                        foreach (DocumentRefInfo DocInfo in DocFileList)
                        {
                            // FilePath starts null and each file name is appended with Separate
                            // before it. For example, with a separator of ";", files a.doc and
                            // b.doc give ";a.doc;b.doc".
                            FilePath = FilePath + this.Separate + DocInfo.FileName;
                        }
                        // File nodes are refilled only when the selected tree node is at level 1.
                        if (this.treeView1.SelectedNode.Level == 1)
                        {
                            this.FillFileNode(this.treeView1.SelectedNode, DocFileList);
                        }
                        if (AppPoinster > 0)
                        {
                            // The notice is the _4014 action name, a separator, the destination
                            // ID, then the file list, which already starts with a separator. With
                            // ";" this gives "_4014;P1;a.doc;b.doc".
                            string powmsg = ActionID._4014.ToString() + Separate + DesProID + FilePath;
                            PowerReuseUtilities.SendMsgToApplication(AppPoinster, powmsg);
                        }
                        ArrayList recMsg = this.Acs.Message as ArrayList;
                        // The first Message entry is taken as the ActionType and stored in
                        // AppType. This happens on both success paths, whether or not any files
                        // came back.
                        this.AppType = (DataStruct.ActionType)recMsg[0];
                        return true;
                    }
                    ArrayList Msg = this.Acs.Message as ArrayList;
                    this.AppType = (DataStruct.ActionType)Msg[0];
                    return true;
                }
                this.ErrorMsg = this.Acs.Message as PRErrorMsg;
            }
            return false;
        }

        /// <summary>
        /// Moves the documents in SourProInfo to project DesProID. First it restores the icons of
        /// the previously cut list item and tree node and clears them from HasCutNodeItem. That
        /// happens even when SourProInfo is null or the cut fails.
        /// </summary>
        private bool CutProFile(string DesProID, PM_ProjectCommandParameter SourProInfo)
        {
            if (this.HasCutNodeItem.LVCutItem != null)
            {
                this.HasCutNodeItem.LVCutItem.ImageIndex = this.HasCutNodeItem.ItemImageIndex;
                this.HasCutNodeItem.LVCutItem = null;
            }
            if (this.HasCutNodeItem.HasCutNode != null)
            {
                this.HasCutNodeItem.HasCutNode.SelectedImageIndex = this.HasCutNodeItem.NodeImageIndex;
                this.HasCutNodeItem.HasCutNode.ImageIndex = this.HasCutNodeItem.NodeImageIndex;
                this.HasCutNodeItem.HasCutNode = null;
            }
            if (SourProInfo != null)
            {
                this.Acs = new ActionStruct();
                this.ParameterData = new ArrayList();
                this.ParameterData.Add(SourProInfo);
                this.ParameterData.Add(DesProID);
                this.Acs.ActionID = ActionID._CutDocument;
                this.Acs.ParameterData = this.ParameterData;
                this.Acs.ActionState = State.PreAction;
                this.Acs.Result = null;
                this.Prs.ParseService(ref this.Acs);
                if (this.Acs.ActionState == State.Successful)
                {
                    List<DocumentRefInfo> CutFileList = this.Acs.Result as List<DocumentRefInfo>;
                    if (((CutFileList != null) && (CutFileList.Count > 0)))
                    {
                        string FilePath = null;
                        foreach (DocumentRefInfo DocInfo in CutFileList)
                        {
                            FilePath = FilePath + this.Separate + DocInfo.FileName;
                        }
                        // Unlike the copy path, the handle is looked up only when the cut returned
                        // at least one file.
                        int AppPoinster = GetWindowHandle.GetPowerReuseHandle();
                        if (AppPoinster > 0)
                        {
                            string powmsg = ActionID._4014.ToString() + Separate + DesProID + FilePath;
                            PowerReuseUtilities.SendMsgToApplication(AppPoinster, powmsg);
                        }
                    }
                    ArrayList recMsg = this.Acs.Message as ArrayList;
                    if (recMsg != null)
                    {
                        try
                        {
                            // The second Message entry is read as SkipNum, and a nonzero value
                            // clears CutFileNode. Any exception while reading it, such as too few
                            // entries or a non-int value, resets SkipNum to 0 instead of failing
                            // the cut.
                            this.SkipNum = (int)recMsg[1];
                            if (this.SkipNum != 0)
                            {
                                this.CutFileNode = null;
                            }
                        }
                        catch
                        {
                            this.SkipNum = 0;
                        }
                    }
                    return true;
                }
                else
                {
                    this.ErrorMsg = this.Acs.Message as PRErrorMsg;
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the documents in DestInfo. On success it re-expands the selected project node to
        /// show the change. With the tree focused, this happens only when OperateProNode is that
        /// same node. With the list focused, it always happens. With neither focused, nothing is
        /// refreshed.
        /// </summary>
        private bool DeletDocuments(PM_ProjectCommandParameter DestInfo)
        {
            this.Acs = new ActionStruct();
            this.ParameterData = new ArrayList();
            this.ParameterData.Add(DestInfo);
            this.Acs.ActionID = ActionID._DeletDocument;
            this.Acs.ParameterData = this.ParameterData;
            this.Acs.ActionState = State.PreAction;
            this.Prs.ParseService(ref this.Acs);
            if (this.Acs.ActionState == State.Successful)
            {
                if (this.SelProjNode != null)
                {
                    if (this.treeView1.Focused)
                    {
                        if ((this.OperateProNode != null) && (this.OperateProNode == this.SelProjNode))
                        {
                            this.ExpandProjectNode(DestInfo, this.SelProjNode);
                        }
                    }
                    else if (this.listViewEx1.Focused)
                    {
                        this.ExpandProjectNode(DestInfo, this.SelProjNode);
                    }
                }
                return true;
            }
            else
            {
                this.ErrorMsg = this.Acs.Message as PRErrorMsg;
                return false;
            }
        }

        private bool DeleteProject(string ProjectID, bool DelAll)
        {
            // Sends the project ID and then the DelAll flag, in that order, and returns false with
            // ErrorMsg set if the service fails.
            this.Acs = new ActionStruct();
            this.ParameterData = new ArrayList();
            this.Acs.ActionID = ActionID._DeletProject;
            this.ParameterData.Add(ProjectID);
            this.ParameterData.Add(DelAll);
            this.Acs.ParameterData = this.ParameterData;
            this.Acs.ActionState = State.PreAction;
            this.Acs.Result = null;
            this.Prs.ParseService(ref this.Acs);
            if (this.Acs.ActionState == State.Successful)
            {
                if (File.Exists(this.treeView1.SelectedNode.Name))
                {
                }
                return true;
            }
            else
            {
                this.ErrorMsg = this.Acs.Message as PRErrorMsg;
                return false;
            }
        }

        /// <summary>
        /// Returns the service's ReturnProjectResult for a copied project. It returns null when
        /// ProjectID is null, when the copy fails, or when Result is not a ReturnProjectResult.
        /// </summary>
        private ReturnProjectResult CopyProject(string ProjectID)
        {
            if (ProjectID != null)
            {
                ReturnProjectResult ReturnPr = new ReturnProjectResult();
                this.Acs = new ActionStruct();
                this.ParameterData = new ArrayList();
                this.ParameterData.Add(ProjectID);
                this.Acs.ActionID = ActionID._CopyPrject;
                this.Acs.ParameterData = this.ParameterData;
                this.Acs.ActionState = State.PreAction;
                this.Prs.ParseService(ref this.Acs);
                if (this.Acs.ActionState == State.Successful)
                {
                    ReturnPr = this.Acs.Result as ReturnProjectResult;
                }
                else
                {
                    this.ErrorMsg = this.Acs.Message as PRErrorMsg;
                    // When the failure is FolderNotExist, the project's node is removed from the
                    // root's children so the tree no longer lists it.
                    if (this.ErrorMsg.ErrorType == ErrorType.FolderNotExist)
                    {
                        TreeNode node = this.GetNodeByProID(ProjectID);
                        if (node != null)
                        {
                            this.treeView1.Nodes[0].Nodes.Remove(node);
                        }
                    }
                    ReturnPr = null;
                }
                return ReturnPr;
            }
            return null;
        }

        /// <summary>
        /// Fetches a ProjectInfo for a non-empty ID. The ID string itself becomes the parameter
        /// data, not an ArrayList. On failure it returns null without setting ErrorMsg, so ErrorMsg
        /// may still hold an earlier error.
        /// </summary>
        private ProjectInfo GetProInfoByID(string ProjectID)
        {
            ProjectInfo projectInfo = null;
            if (!string.IsNullOrEmpty(ProjectID))
            {
                this.Acs = new ActionStruct();
                this.ParameterData = new ArrayList();
                this.Acs.ActionID = ActionID._GetPrjectInfoByID;
                this.Acs.ActionState = State.PreAction;
                this.Acs.ParameterData = ProjectID;
                this.Prs.ParseService(ref this.Acs);
                if (this.Acs.ActionState == State.Successful)
                {
                    projectInfo = this.Acs.Result as ProjectInfo;
                }
            }
            return projectInfo;
        }

        /// <summary>
        /// Returns the project's document list, wrapping the ID in a PM_ProjectCommandParameter.
        /// ActionState is not set to PreAction here, so the service receives whatever state a new
        /// ActionStruct starts with. On failure it returns null and sets ErrorMsg.
        /// </summary>
        private List<DocumentRefInfo> GetDocList(string ProjectID)
        {
            List<DocumentRefInfo> AllDocInfo = null;
            PM_ProjectCommandParameter ProCmdPara = new PM_ProjectCommandParameter();
            ProCmdPara.ProjcetID = ProjectID;
            this.Acs = new ActionStruct();
            this.ParameterData = new ArrayList();
            this.Acs.ActionID = ActionID._GetDocInfos;
            this.ParameterData.Add(ProCmdPara);
            this.Acs.ParameterData = this.ParameterData;
            this.Prs.ParseService(ref this.Acs);
            if (this.Acs.ActionState == State.Successful)
            {
                AllDocInfo = this.Acs.Result as List<DocumentRefInfo>;
            }
            else
            {
                this.ErrorMsg = this.Acs.Message as PRErrorMsg;
            }
            return AllDocInfo;
        }
    }
}
