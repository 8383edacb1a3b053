/*
 * Drives the explorer's project tree: its context menu, mouse clicks, expansion and drag-and-drop
 * of files between projects. The tree has three levels. A root at level 0 holds project nodes at
 * level 1, whose Tag is a ProjectInfo, and those hold file nodes at level 2, whose Tag is the
 * document's file name. BuidTree adds project nodes through BuildProjNode, each with an empty
 * placeholder child; expanding a project runs ExpandProjectNode, which swaps that placeholder for
 * real file nodes and refreshes the list view. The project's OfficeIntVer string is compared with
 * the running OfficeVer.Version throughout, to decide menu states, tooltips and whether a project
 * may be opened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataControlUtility.Controls;
using DataStruct;
using DevComponents.DotNetBar;
using PRApplicationlib;

namespace Project_Manager
{
    public partial class ProjectExplorer : Form
    {
        #region test

        #region button event handling

        /// <summary>
        /// Sets up the tree's context menu just before it shows. The popup is cancelled while
        /// IsNomal is false. When the selected tree node is the current project node, items are
        /// enabled or disabled by comparing the project's Office version with the running one. The
        /// Paste item is then set again from the Info array, overriding whatever the version check
        /// gave it.
        /// </summary>
        private void TViewMenu_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (!IsNomal)
            {
                e.Cancel = true;
            }
            else
            {
                // The sender is the popup itself, and its SubItems are looked up by the menu item
                // names in Strings.PRMenuItems.
                var ss = sender as PopupItem;
                var IsSelFolderNode = false;
                if (SelProjNode != null && SelProjNode == treeView1.SelectedNode)
                {
                    var tmpPrjInfo = SelProjNode.Tag as ProjectInfo;

                    // Versions differ. Each item below is touched only if the popup contains it,
                    // so menus built without some items are left alone.
                    if (tmpPrjInfo != null && tmpPrjInfo.OfficeIntVer != OfficeVer.Version.ToString())
                    {
                        // Because && binds tighter than ||, this reads: project is Office2007, or
                        // (running is not Office2007 and project is Office2003). For example, an
                        // "Office2007" project under an Office2003 runtime gets Open disabled, and
                        // an "Office2000" project under Office2003 keeps it enabled.
                        if (tmpPrjInfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                            !OfficeVer.Version.ToString().Contains("Office2007") &&
                            tmpPrjInfo.OfficeIntVer.Contains("Office2003"))
                        {
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Open.Name))
                                ss.SubItems[Strings.PRMenuItems.Open.Name].Enabled = false;
                        }
                        else
                        {
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Open.Name))
                                ss.SubItems[Strings.PRMenuItems.Open.Name].Enabled = true;
                        }

                        // This is a wider test than the Open test above. Any mismatch where either
                        // side involves Office2007 or Office2003 disables the editing items. For
                        // example, an "Office2000" project under Office2007 keeps Open enabled
                        // from the branch above but loses NewFiles, Import, ExportFiles, Copy and
                        // Paste.
                        if (tmpPrjInfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                            OfficeVer.Version.ToString().Contains(OfficeVersion.Office2007.ToString()) ||
                            !OfficeVer.Version.ToString().Contains("Office2007") &&
                            tmpPrjInfo.OfficeIntVer.Contains("Office2003") ||
                            OfficeVer.Version.ToString().Contains("Office2003") &&
                            !tmpPrjInfo.OfficeIntVer.Contains("Office2007"))
                        {
                            if (ss.SubItems.Contains(Strings.PRMenuItems.NewFiles.Name))
                                ss.SubItems[Strings.PRMenuItems.NewFiles.Name].Enabled = false;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Import.Name))
                                ss.SubItems[Strings.PRMenuItems.Import.Name].Enabled = false;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Export.Name))
                            {
                                // ExportFiles is a child of the Export item, so both levels must
                                // be present before it is touched.
                                if (
                                    ss.SubItems[Strings.PRMenuItems.Export.Name].SubItems.Contains(
                                        Strings.PRMenuItems.ExportFiles.Name))
                                    ss.SubItems[Strings.PRMenuItems.Export.Name].SubItems[
                                        Strings.PRMenuItems.ExportFiles.Name].Enabled = false;
                            }
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Copy.Name))
                                ss.SubItems[Strings.PRMenuItems.Copy.Name].Enabled = false;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                                ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                        }
                        else
                        {
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Open.Name))
                                ss.SubItems[Strings.PRMenuItems.Open.Name].Enabled = true;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.NewFiles.Name))
                                ss.SubItems[Strings.PRMenuItems.NewFiles.Name].Enabled = true;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Import.Name))
                                ss.SubItems[Strings.PRMenuItems.Import.Name].Enabled = true;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Export.Name))
                            {
                                if (
                                    ss.SubItems[Strings.PRMenuItems.Export.Name].SubItems.Contains(
                                        Strings.PRMenuItems.ExportFiles.Name))
                                    ss.SubItems[Strings.PRMenuItems.Export.Name].SubItems[
                                        Strings.PRMenuItems.ExportFiles.Name].Enabled = true;
                            }
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Copy.Name))
                                ss.SubItems[Strings.PRMenuItems.Copy.Name].Enabled = true;
                            if (ss.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                                ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = true;
                        }
                    }
                    else if (tmpPrjInfo != null && tmpPrjInfo.OfficeIntVer == OfficeVer.Version.ToString())
                    {
                        if (ss.SubItems.Contains(Strings.PRMenuItems.Open.Name))
                            ss.SubItems[Strings.PRMenuItems.Open.Name].Enabled = true;
                        if (ss.SubItems.Contains(Strings.PRMenuItems.NewFiles.Name))
                            ss.SubItems[Strings.PRMenuItems.NewFiles.Name].Enabled = true;
                        if (ss.SubItems.Contains(Strings.PRMenuItems.Import.Name))
                            ss.SubItems[Strings.PRMenuItems.Import.Name].Enabled = true;
                        if (ss.SubItems.Contains(Strings.PRMenuItems.Export.Name))
                        {
                            if (
                                ss.SubItems[Strings.PRMenuItems.Export.Name].SubItems.Contains(
                                    Strings.PRMenuItems.ExportFiles.Name))
                                ss.SubItems[Strings.PRMenuItems.Export.Name].SubItems[
                                    Strings.PRMenuItems.ExportFiles.Name].Enabled = true;
                        }
                        if (ss.SubItems.Contains(Strings.PRMenuItems.Copy.Name))
                            ss.SubItems[Strings.PRMenuItems.Copy.Name].Enabled = true;
                        if (ss.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                            ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = true;
                    }
                }
                // Paste is decided last from Info, whatever the version branch gave it. A missing
                // or empty Info disables it.
                if (ss.SubItems.Contains(Strings.PRMenuItems.Paste.Name))
                {
                    if (Info != null && Info.Length > 0)
                    {
                        // A first entry containing a backslash is not treated as an operation name
                        // and disables Paste. Otherwise it is parsed case-insensitively as a
                        // CutOrCopy name, and Enum.Parse throws if it matches none.
                        if (!Info[0].Contains(@"\"))
                        {
                            var opType = (CutOrCopy)Enum.Parse(typeof (CutOrCopy), Info[0], true);
                            switch (opType)
                            {
                                case CutOrCopy.Copy:
                                    // A copied file can be pasted onto a project node (level 1)
                                    // but not onto the root. For other levels Paste keeps its
                                    // earlier state.
                                    if (treeView1.SelectedNode.Level == 1 && !IsSelFolderNode)
                                    {
                                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = true;
                                    }
                                    else if (treeView1.SelectedNode.Level == 0)
                                    {
                                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                    }
                                    break;
                                case CutOrCopy.Cut:
                                    // A cut can be pasted only once: after HasPasted is set, Paste
                                    // stays disabled even on a project node.
                                    if (!HasPasted && treeView1.SelectedNode.Level == 1 && !IsSelFolderNode)
                                    {
                                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = true;
                                    }
                                    else
                                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                    break;
                                case CutOrCopy.CopyProject:
                                    // A copied project can be pasted only onto the root, and only
                                    // while the tree has focus or the selected node is being
                                    // edited.
                                    if (treeView1.SelectedNode.Level == 0 &&
                                        (treeView1.Focused ||
                                         (treeView1.SelectedNode != null && treeView1.SelectedNode.IsEditing)))
                                    {
                                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = true;
                                    }
                                    else
                                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                    break;
                                default:
                                    ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                                    break;
                            }
                        }
                        else
                        {
                            ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                        }
                    }
                    else
                    {
                        ss.SubItems[Strings.PRMenuItems.Paste.Name].Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters the first popup from the bar manager when it closes and clears both
        /// references to it.
        /// </summary>
        private void TMenuItem1_PopupClose(object sender, EventArgs e)
        {
            dotNetBarManager1.UnregisterPopup(TMenuItem1);
            TViewMenu1 = null;
            TMenuItem1 = null;
        }

        private void TMenuItem2_PopupClose(object sender, EventArgs e)
        {
            TViewMenu2 = null;
            TMenuItem2 = null;
        }

        /// <summary>
        /// A right-click selects the node under the cursor before the context menu is built, so the
        /// menu reflects the node that was clicked rather than the earlier selection.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            var tmpNode = treeView1.GetNodeAt(e.X, e.Y);
            if (tmpNode != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    treeView1.SelectedNode = tmpNode;
                    SetTreeViewContextMenu(tmpNode);
                }
                else
                {
                    // Any other button pressed over a node records it as the possible start of a
                    // drag.
                    DragNode = treeView1.GetNodeAt(e.X, e.Y);
                }
            }
            // A left-click refreshes the menu and toolbar for tree selection, even when it misses
            // every node.
            if (e.Button == MouseButtons.Left)
            {
                MenuToolBarItemSeting(SelectedType.TreeNode);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// A left double-click opens the clicked project (level 1) or file (level 2), unless the
        /// project's Office version is refused. Right double-clicks do nothing.
        /// </summary>
        private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            }
            else
            {
                TreeNode tmpNode = treeView1.GetNodeAt(e.X, e.Y);
                if (tmpNode != null)
                {
                    treeView1.SelectedNode = tmpNode;
                    if (tmpNode.Level == 1)
                    {
                        OperateProNode = tmpNode;
                        var tmpPrjInfo = tmpNode.Tag as ProjectInfo;
                        // The refusal test matches the one that disables the Open menu item, so
                        // the menu and a double-click agree. When versions are equal, the project
                        // opens without further checks.
                        if (tmpPrjInfo.OfficeIntVer != OfficeVer.Version.ToString())
                        {
                            if (tmpPrjInfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                                (!OfficeVer.Version.ToString().Contains("Office2007") &&
                                 tmpPrjInfo.OfficeIntVer.Contains("Office2003")))
                            {
                                // Brings the form to the foreground so the message box is not
                                // hidden behind another window.
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr.OfficeVersionNotSurport);
                                return;
                            }
                        }
                        // CurProID is shared form state, set before OpenProject is called. The
                        // result of OpenProject is not used here.
                        CurProID = tmpPrjInfo.ProjectID;
                        if (CurProID != null && CurProID.Length > 0)
                        {
                            if (OpenProject(CurProID, null))
                            {
                            }
                        }
                    }
                    else if (tmpNode.Level == 2)
                    {
                        // For a file node, the version check and OperateProNode use the owning
                        // project node, its parent.
                        OperateProNode = tmpNode.Parent;
                        var tmpPrjInfo = OperateProNode.Tag as ProjectInfo;
                        if (tmpPrjInfo.OfficeIntVer != OfficeVer.Version.ToString())
                        {
                            if (tmpPrjInfo.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                                (!OfficeVer.Version.ToString().Contains("Office2007") &&
                                 tmpPrjInfo.OfficeIntVer.Contains("Office2003")))
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(Strings.MsgBoxStr.OfficeVersionNotSurport);
                                return;
                            }
                        }
                        OpenFile(tmpNode);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads a project's files only when a project node is expanded while it is not the
        /// selected node. That node is selected first, and its ID becomes CurProID. Expanding the
        /// already selected project does not reload here.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Level == 1)
            {
                if (treeView1.SelectedNode != e.Node && e.Node.Level == 1)
                {
                    treeView1.SelectedNode = e.Node;
                    var tmpPrjInfo = e.Node.Tag as ProjectInfo;
                    CurProID = tmpPrjInfo.ProjectID;
                    var expParam = new PM_ProjectCommandParameter();
                    expParam.ProjcetID = CurProID;
                    ExpandProjectNode(expParam, e.Node);
                }
            }
        }

        /// <summary>
        /// This method builds the treeview from the given list of projects
        /// </summary>
        /// <param name="ListProject">List of ProjectInfo</param>
        private void BuidTree(List<ProjectInfo> ListProject)
        {
            // Only the root's children are removed. The root itself must already exist at
            // Nodes[0].
            treeView1.Nodes[0].Nodes.Clear();
            treeView1.Sort();
            if (ListProject != null && ListProject.Count > 0)
            {
                foreach (var tmpPrjInfo in ListProject)
                {
                    // Projects are added unselected. A null or empty list leaves the root with no
                    // children.
                    BuildProjNode(tmpPrjInfo, false);
                }
            }
            // Menus are refreshed even when no project was added, so their state matches the
            // emptied tree.
            MenuToolBarItemSeting(SelectedType.TreeNode);
        }

        /// <summary>
        /// This method builds a project node (tree level one) and adds it under the root node
        /// </summary>
        /// <param name="PrjInfo">project infor</param>
        /// <param name="IsSelected">sign of if is selected</param>
        /// <returns></returns>
        private TreeNode BuildProjNode(ProjectInfo PrjInfo, bool IsSelected)
        {
            TreeNode tmpPrjNode = null;
            if (PrjInfo != null)
            {
                // Add project info node
                TreeNode tmpNode = null;
                // Project nodes use image 6 both normally and when selected.
                tmpPrjNode = new TreeNode(PrjInfo.ProjectName, 6, 6);
                // The empty child gives the project an expand glyph before its files are loaded.
                // ExpandProjectNode clears it and adds the real file nodes.
                tmpNode = new TreeNode();
                // The node's Name (its key in the node collection) is the project path, not the
                // display name.
                tmpPrjNode.Name = PrjInfo.ProjectPath;
                // With equal versions no tooltip is set. Otherwise the same refusal test as the
                // menu gives the "not supported" text. All other mismatches give the "can convert"
                // text, except when both versions are Office2000 or OfficeXP: a "OfficeXP" project
                // under Office2000 gets no tooltip, but an "Office2000" project under Office2003
                // gets the convert text.
                if (OfficeVer.Version.ToString() != PrjInfo.OfficeIntVer)
                {
                    if (PrjInfo.OfficeIntVer.Contains("Office2007") ||
                        (!OfficeVer.Version.ToString().Contains("Office2007") &&
                         PrjInfo.OfficeIntVer.Contains("Office2003")))
                    {
                        tmpPrjNode.ToolTipText = Strings.MsgBoxStr.OfficeVersionNotSurport;
                    }
                    else
                    {
                        if (!((PrjInfo.OfficeIntVer.Contains("Office2000") ||
                               PrjInfo.OfficeIntVer.Contains("OfficeXP"))
                              && (OfficeVer.Version.ToString().Contains("Office2000") ||
                                  OfficeVer.Version.ToString().Contains("OfficeXP"))))
                        {
                            tmpPrjNode.ToolTipText = Strings.MsgBoxStr.OfficeVersionCanConvert;
                        }
                    }
                }
                tmpPrjNode.Tag = PrjInfo;
                tmpPrjNode.Nodes.Add(tmpNode);
                treeView1.Nodes[0].Nodes.Add(tmpPrjNode);
                if (IsSelected)
                {
                    treeView1.SelectedNode = tmpPrjNode;
                }
            }

            return tmpPrjNode;
        }

        /// <summary>
        /// Refreshes an existing project node after its info changes. Only level 1 nodes are
        /// handled. The tooltip rule is narrower than BuildProjNode's: only a mismatched project
        /// containing Office2007 gets the "not supported" text, and every other case shows the
        /// project path.
        /// </summary>
        private void UpdatePrjNode(TreeNode ObjNode, ProjectInfo PrjInfo)
        {
            if (ObjNode != null && ObjNode.Level == 1)
            {
                ObjNode.Text = PrjInfo.ProjectName;
                ObjNode.Name = PrjInfo.ProjectPath;
                if (OfficeVer.Version.ToString() == PrjInfo.OfficeIntVer)
                {
                    ObjNode.ToolTipText = PrjInfo.ProjectPath;
                }
                else
                {
                    if (OfficeVer.Version.ToString() != PrjInfo.OfficeIntVer && PrjInfo.OfficeIntVer.Contains("Office2007"))
                    {
                        ObjNode.ToolTipText = Strings.MsgBoxStr.OfficeVersionNotSurport;
                    }
                    else
                    {
                        ObjNode.ToolTipText = PrjInfo.ProjectPath;
                    }
                }
                ObjNode.Tag = PrjInfo;
                // The list view is redrawn only when the project has at least one document.
                // Otherwise it keeps its current contents.
                List<DocumentRefInfo> ListDocRefInfo = GetDocList(PrjInfo.ProjectID);
                if (ListDocRefInfo != null && ListDocRefInfo.Count > 0)
                {
                    DisplayLViewInfo(ListDocRefInfo, PrjInfo.ProjectID);
                }
                SetStataBarText(ObjNode);
            }
        }

        /// <summary>
        /// Reloads a project node's file children and keeps the list view and selection in step.
        /// The selected file node (name and parent), the first selected list item text and
        /// SelProjNode are captured before the children are cleared, and are restored at the end.
        /// Clearing the nodes would otherwise lose them.
        /// </summary>
        private void ExpandProjectNode(PM_ProjectCommandParameter ExpProNode, TreeNode ExpNode)
        {
            try
            {
                TreeNode lNode = SelProjNode;
                TreeNode fNode = null;
                string tmpNodeName = null;
                string tmpDocName = null;
                if (treeView1.SelectedNode.Level == 2)
                {
                    tmpNodeName = treeView1.SelectedNode.Name;
                    fNode = treeView1.SelectedNode.Parent;
                }
                if (listViewEx1.SelectedItems.Count > 0)
                {
                    tmpDocName = listViewEx1.SelectedItems[0].Text;
                }
                List<DocumentRefInfo> ListDocRefInfo = GetDocList(ExpProNode.ProjcetID);
                // Runs before Nodes.Clear so the selection does not sit on a node that is about to
                // be removed.
                SelectParentBeforeClear(ExpNode);
                // Count >= 0 holds for any non-null list, so an empty document list still clears
                // the node. That also removes the placeholder, leaving the project without an
                // expand glyph.
                if (ListDocRefInfo != null && ListDocRefInfo.Count >= 0)
                {
                    ExpNode.Nodes.Clear();
                    FillFileNode(ExpNode, ListDocRefInfo);
                    if (SelProjNode != null)
                    {
                        var bComplete = false;
                        // When the expanded node is the current project, the list view always
                        // shows its documents and the node is expanded.
                        if (SelProjNode == ExpNode)
                        {
                            DisplayLViewInfo(ListDocRefInfo, ExpProNode.ProjcetID);
                            SelProjNode.Expand();
                            bComplete = true;
                        }
                        if (!bComplete)
                        {
                            // For another project, the list view is refilled only if it is empty,
                            // or if its first item's Tag equals this project's ID, meaning it
                            // already shows this project. For example, expanding project B while
                            // the list shows project A's files leaves A's files in place.
                            if (listViewEx1.Items.Count == 0)
                            {
                                DisplayLViewInfo(ListDocRefInfo, ExpProNode.ProjcetID);
                            }
                            else if (listViewEx1.Items.Count > 0)
                            {
                                ListViewItem OpLViewItem = listViewEx1.Items[0];
                                var tmpStr = OpLViewItem.Tag as string;
                                if (tmpStr != null && tmpStr == ExpProNode.ProjcetID)
                                {
                                    DisplayLViewInfo(ListDocRefInfo, ExpProNode.ProjcetID);
                                    ExpNode.Expand();
                                }
                            }
                        }
                    }
                }
                else if (ListDocRefInfo == null)
                {
                    ExpNode.Nodes.Clear();
                    if (SelProjNode == ExpNode)
                    {
                        listViewEx1.Items.Clear();
                    }
                }
                // Restores the SelProjNode captured at the start, whatever the calls above did to
                // it.
                SelProjNode = lNode;
                if (tmpNodeName != null && fNode != null)
                {
                    // A file node that was selected before is selected again by name under its old
                    // parent. Otherwise the previously selected list item is reselected by its
                    // text.
                    ReSetSelTreeNode(fNode, tmpNodeName);
                }
                else
                {
                    if (!string.IsNullOrEmpty(tmpDocName)) ReSetSelLVItem(tmpDocName);
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Adds one child node per document, in list order. The shown text is the document code
        /// without its extension (a code "Report.docx" shows "Report"). The node Name is the
        /// document name, and the Tag is the file name. Images are chosen by the type taken from
        /// the document name: 0 image, 1 document, 2 spreadsheet. Other types keep the default
        /// image index.
        /// </summary>
        private void FillFileNode(TreeNode ParentNode, List<DocumentRefInfo> ListDocRefInfo)
        {
            foreach (DocumentRefInfo docInfo in ListDocRefInfo)
            {
                DocType docType = PowerReuseUtilities.GetDocType(docInfo.DocumentName);
                string tmpString = Path.GetFileNameWithoutExtension(docInfo.DocumentCode);
                var tmpNode = new TreeNode(tmpString);
                tmpNode.Name = docInfo.DocumentName;
                tmpNode.Tag = docInfo.FileName;
                switch (docType)
                {
                    case DocType.Image:
                        tmpNode.ImageIndex = 0;
                        tmpNode.SelectedImageIndex = 0;
                        break;
                    case DocType.Document:
                        tmpNode.ImageIndex = 1;
                        tmpNode.SelectedImageIndex = 1;
                        break;
                    case DocType.Spreadsheet:
                        tmpNode.ImageIndex = 2;
                        tmpNode.SelectedImageIndex = 2;
                        break;
                }
                ParentNode.Nodes.Add(tmpNode);
            }
        }

        /// <summary>
        /// Starts a drag only for file nodes (level 2). Their owning project becomes
        /// OperateProNode, and a custom drag image of the node's icon and text is built for the
        /// Win32 image-list drag calls. Any exception is shown to the user in a message box.
        /// </summary>
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                DragNode = (TreeNode) e.Item;
                treeView1.SelectedNode = DragNode;
                if (DragNode.Level == 2)
                {
                    OperateProNode = DragNode.Parent;
                    imageListDrag.Images.Clear();
                    // The image covers the indent plus the node's label, and each side is capped
                    // at 256 pixels. For example, a 300-pixel label with an indent of 19 gives a
                    // width of 319, clamped to 256.
                    int lwidth = DragNode.Bounds.Size.Width + treeView1.Indent;
                    int lheight = DragNode.Bounds.Height;
                    lwidth = lwidth > 256 ? 256 : lwidth;
                    lheight = lheight > 256 ? 256 : lheight;
                    imageListDrag.ImageSize = new Size(lwidth, lheight);
                    var lbmp = new Bitmap(lwidth, lheight);
                    Graphics lgraphic = Graphics.FromImage(lbmp);
                    // A node without its own image index (negative) falls back to the tree's
                    // default. If that is negative too, only the text is drawn.
                    int lImageIndex = DragNode.ImageIndex >= 0 ? DragNode.ImageIndex : treeView1.ImageIndex;
                    if (lImageIndex >= 0)
                        lgraphic.DrawImage(Img16.Images[lImageIndex], 0, 0);
                    // The text is drawn after the indent so it sits to the right of the 16-pixel
                    // icon drawn at the origin.
                    lgraphic.DrawString(DragNode.Text, treeView1.Font, new SolidBrush(treeView1.ForeColor),
                                        treeView1.Indent,
                                        1);
                    imageListDrag.Images.Add(lbmp);

                    // The hotspot is the cursor's offset inside the node, shifted right by the
                    // indent and down by 50 pixels, so the image is drawn relative to the cursor.
                    Point lPoint = treeView1.PointToClient(Control.MousePosition);
                    int lx, ly;
                    lx = lPoint.X + treeView1.Indent - DragNode.Bounds.Left;
                    ly = lPoint.Y - DragNode.Bounds.Top + 50;
                    // DoDragDrop blocks until the drop or cancel, so ImageList_EndDrag runs only
                    // after the drag is over. If BeginDrag fails, no drag starts.
                    if (WinAPI.ImageList_BeginDrag(imageListDrag.Handle, 0, lx, ly))
                    {
                        treeView1.DoDragDrop(lbmp, DragDropEffects.Move);
                        WinAPI.ImageList_EndDrag();
                    }
                }
            }
            catch (Exception ex)
            {
                WinAPI.SetForegroundWindow(Handle.ToInt32());
                PRMessageBox.Show(ex.Message, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK,
                                  MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Moves the drag image and decides whether the node under the cursor can take the drop.
        /// </summary>
        private void treeView1_DragOver(object sender, DragEventArgs e)
        {
            // The drag image moves in coordinates relative to the tree's top-left corner, found by
            // converting the screen point to form coordinates and subtracting the tree's position.
            Point formP = PointToClient(new Point(e.X, e.Y));
            WinAPI.ImageList_DragMove(formP.X - treeView1.Left, formP.Y - treeView1.Top);
            TreeNode node = treeView1.GetNodeAt(treeView1.PointToClient(new Point(e.X, e.Y)));
            // A drop is allowed only on a project node (not the root, not a file), only when the
            // dragged node is not the root, and never on the file's own project. For example, a
            // file from project A over project B gives Move, over A gives None, and over any file
            // node gives None.
            if ((node != null) && (node.Level != 0) && ((DragNode.Level != 0) && (node.Level != 2)) && (node != DragNode.Parent))
            {
                e.Effect = DragDropEffects.Move;
                if (TempDropNode != node)
                {
                    // The drag image is hidden while the target is selected, so the tree repaints
                    // without leaving stray image pixels, and is then shown again.
                    WinAPI.ImageList_DragShowNolock(false);
                    treeView1.SelectedNode = node;
                    WinAPI.ImageList_DragShowNolock(true);
                }
                // Walks up from the target to the root and refuses the drop if any ancestor is the
                // dragged node.
                for (TreeNode lTreeNode = node; lTreeNode.Parent != null; lTreeNode = lTreeNode.Parent)
                    if (lTreeNode.Parent == DragNode)
                        e.Effect = DragDropEffects.None;
            }
            else 
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Completes a file drop onto another project. A drop onto the dragged node itself does
        /// nothing.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            // Ends the Win32 drag-image display on the tree before any message box can appear.
            WinAPI.ImageList_DragLeave(treeView1.Handle);
            timer.Enabled = false;
            DropProjNode = treeView1.GetNodeAt(treeView1.PointToClient(new Point(e.X, e.Y)));
            if (DragNode != DropProjNode)
            {
                var srcProject = DragNode.Parent.Tag as ProjectInfo;
                var desProject = DropProjNode.Tag as ProjectInfo;
                // Projects with different versions are refused only when either one is Office2007.
                // Other mismatches, such as Office2000 to Office2003, go ahead.
                if (srcProject != null && desProject != null && desProject.OfficeIntVer != srcProject.OfficeIntVer)
                {
                    if (srcProject.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()) ||
                        desProject.OfficeIntVer.Contains(OfficeVersion.Office2007.ToString()))
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.OfficeVersionisHigher,
                                          Strings.MsgBoxStr.InformationTitleMsg,
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // This branch is reached when a project is missing or the versions are equal.
                    // Only the missing case fails, and equal versions go ahead.
                    if (srcProject == null || desProject == null)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.OperationFailMsg, Strings.MsgBoxStr.InformationTitleMsg,
                                          MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // If the handle lookup returns a positive window handle, the drop is passed to
                // that window as a text message: the drop action ID, the Separate string, then the
                // source project ID. Otherwise the form's own DoDragDrop handles it with the
                // target project node.
                int hWnd = GetWindowHandle.GetPowerReuseHandle();
                if (hWnd > 0)
                {
                    var srcPrjInfo = DragNode.Parent.Tag as ProjectInfo;
                    var resendForDrag = srcPrjInfo.ProjectID;
                    string argument = (ActionID.PM_DropDocument) + Separate + resendForDrag;
                    PowerReuseUtilities.SendMsgToApplication(hWnd, argument);
                }
                else
                {
                    DoDragDrop(DropProjNode);
                }
            }
        }
    }
}
