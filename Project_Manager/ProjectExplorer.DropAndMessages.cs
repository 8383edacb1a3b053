/*
 * Moves documents between projects by drag and drop, scrolls the project tree during a drag, and
 * handles the string commands that the PowerReuse application sends back through WM_COPYDATA. A
 * move copies the dragged document into the target project with CopyProFiles and then removes it
 * from the source with DeletDocuments. If the delete fails after a successful copy, the document
 * exists in both projects. DefWndProc splits each incoming message into fields, parses the first
 * as an ActionID and dispatches on it, reading shared form fields such as CurProID, DragNode,
 * DropProjNode and the rename fields. OpenProject and StartPowerReuse find or launch the
 * PowerReuse window and send it commands joined with Separate, and every error report goes through
 * ShowErrorMsg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;

using DataStruct;
using DataStruct.Strings;
using PRApplicationlib;
using DataControlUtility;
using DataControlUtility.Controls;
using prXplore;

namespace Project_Manager
{
    public partial class ProjectExplorer : Form
    {
        /// <summary>
        /// Moves DragNode's document from its parent project into ProjNode's project. It builds one
        /// parameter holding the source project ID and the single document code, which is the
        /// node's Name. It copies the document first and deletes it only when the copy succeeded.
        /// Each failure shows either the flagged error text or a generic failure message.
        /// </summary>
        private void DoDragDrop(TreeNode ProjNode)
        {
            // OperateProNode records the source project node; the Delete handler in DefWndProc
            // compares it with SelProjNode to decide whether to remove a tree node.
            OperateProNode = DragNode.Parent;
            // ProjNode and DragNode.Parent must both be project nodes whose Tag is a ProjectInfo,
            // since the as-casts are dereferenced without a null check.
            string TragetProID = (ProjNode.Tag as ProjectInfo).ProjectID;
            string DragDocProId = (DragNode.Parent.Tag as ProjectInfo).ProjectID;
            List<string> LSDocumentCode = new List<string>();
            LSDocumentCode.Add(DragNode.Name);
            PM_ProjectCommandParameter pm = new PM_ProjectCommandParameter();
            pm.ProjcetID = DragDocProId;
            pm.LSDocumentCode = LSDocumentCode;
            // The target project ID is passed separately from pm, which names the source project
            // and its documents. If the copy fails, the else branch at the end reports the form's
            // ErrorMsg field when it is flagged.
            bool res = CopyProFiles(TragetProID, pm);
            if (res)
            {
                // With AppType set to DropEffect the operation stops after the copy. The source
                // document, its tree node, DragNode, the timer and TempDropNode are all left as
                // they are.
                if (AppType == ActionType.DropEffect)
                    return;
                // Because the delete only runs after a successful copy, a copy failure leaves the
                // source untouched, and a delete failure leaves the document in both projects.
                res = DeletDocuments(pm);
                if (res)
                {
                    #region remove node
                    if (DragNode.Parent != null)
                    {
                        // Removing the node from its parent's collection takes it out of the tree;
                        // the guard skips a node that is already detached.
                        DragNode.Parent.Nodes.Remove(DragNode);
                    }
                    ProjNode.ExpandAll();
                    PM_ProjectCommandParameter cpm = new PM_ProjectCommandParameter();
                    cpm.ProjcetID = TragetProID;
                    // Expands the target project node, so the list view shows the target project
                    // after the move.
                    ExpandProjectNode(cpm, ProjNode);
                    // Clearing DragNode ends this drag, and disabling the timer stops the
                    // auto-scroll that treeView1_DragEnter started.
                    DragNode = null;
                    timer.Enabled = false;
                    #endregion
                }
                else
                {
                    // ShowErrorMsg returns true only for a flagged error that has text, and it
                    // clears the flag, so the specific message appears once; otherwise a generic
                    // failure message is shown instead.
                    if (ShowErrorMsg(ErrorMsg))
                    {
                        // The form is brought to the foreground before each message box so the box
                        // is not left behind another application's window.
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                        PRMessageBox.Show(MsgBoxStr.OperationFailMsg, MsgBoxStr.InformationTitleMsg);
                    }
                }
            }
            else
            {
                // A failed copy is reported the same way as a failed delete: the flagged error if
                // there is one, otherwise the generic failure text.
                if (ShowErrorMsg(ErrorMsg))
                {
                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                    PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.OperationFailMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // TempDropNode is cleared on both the success and failure paths, but not when the
            // DropEffect branch returned early.
            TempDropNode = null;
            ProjNode = null;
        }

        /// <summary>
        /// Shows the ImageList drag image, positioned from the event coordinates offset by the
        /// tree's Left and Top, and starts the timer whose ticks scroll the tree near its edges.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            WinAPI.ImageList_DragEnter(treeView1.Handle, e.X - treeView1.Left, e.Y - treeView1.Top);
            timer.Enabled = true;
        }

        private void treeView1_DragLeave(object sender, System.EventArgs e)
        {
            // Hides the drag image and stops auto-scrolling once the cursor leaves the tree.
            WinAPI.ImageList_DragLeave(treeView1.Handle);
            timer.Enabled = false;
        }

        private void treeView1_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // For a move, the default drag cursors are turned off and the tree's cursor is set to
            // the arrow, so the drag image is the visible feedback; any other effect keeps the
            // system drag cursors.
            if (e.Effect == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                treeView1.Cursor = Cursors.Default;
            }
            else e.UseDefaultCursors = true;
            return;
        }

        /// <summary>
        /// Runs only while the timer is enabled, from DragEnter until DragLeave or a completed
        /// move. Each tick scrolls the tree by at most one node when the cursor is within 30 pixels
        /// of its top or bottom edge.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Point pt = this.PointToClient(Cursor.Position);
            TreeNode node = treeView1.GetNodeAt(pt);
            // With no node under the cursor there is nothing to scroll from, so the tick does
            // nothing.
            if (node == null) return;
            // Example: with a tree 300 pixels high, a Y below 30 reveals the previous visible node
            // and a Y above 270 reveals the next one; between 30 and 270 nothing scrolls.
            if (pt.Y < 30)
            {
                if (node.PrevVisibleNode != null)
                {
                    node = node.PrevVisibleNode;
                    // The drag image is hidden while EnsureVisible scrolls and Refresh repaints,
                    // and then shown again, so the repaint does not smear or erase the image.
                    WinAPI.ImageList_DragShowNolock(false);
                    node.EnsureVisible();
                    treeView1.Refresh();
                    WinAPI.ImageList_DragShowNolock(true);
                }
            }
            else if (pt.Y > treeView1.Size.Height - 30)
            {
                if (node.NextVisibleNode != null)
                {
                    node = node.NextVisibleNode;
                    WinAPI.ImageList_DragShowNolock(false);
                    node.EnsureVisible();
                    treeView1.Refresh();
                    WinAPI.ImageList_DragShowNolock(true);
                }
            }
        }

        /// <summary>
        /// Finds the project node whose Name followed by a backslash occurs in FileFullName, then
        /// removes that project's child named like the file part. Example: a project node named
        /// D:\Proj\Alpha and the path D:\Proj\Alpha\slides.ppt match on D:\Proj\Alpha\ and remove
        /// the child named slides.ppt. Returns true after the first removal, and false for a null
        /// name or when nothing matches.
        /// </summary>
        private bool RemoveTreeNode(string FileFullName)
        {
            if (FileFullName != null)
            {
                // The tree must have its root at index 0; project nodes are the root's children.
                TreeNode node = this.treeView1.Nodes[0];
                foreach (TreeNode list in node.Nodes)
                {
                    // Contains matches anywhere in the string; a matching project with no matching
                    // child lets the loop go on to later projects.
                    if (FileFullName.Contains(list.Name + "\\"))
                    {
                        // GetFileName keeps only the text after the last separator, which is what
                        // a document node's Name is compared with.
                        string FName = Path.GetFileName(FileFullName);
                        foreach (TreeNode tn in list.Nodes)
                        {
                            if (tn.Name == FName)
                            {
                                tn.Remove();
                                return true;
                            }

                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recursively copies every file and subfolder of SourceFile into DesFilePath, overwriting
        /// files that already exist. DesFilePath must be non-empty, because its last character is
        /// read.
        /// </summary>
        private void CopyFolders(string SourceFile, string DesFilePath)
        {
            // A trailing separator is added so entry names can be appended below with plain
            // concatenation.
            if (DesFilePath[DesFilePath.Length - 1] != Path.DirectorySeparatorChar)
            {
                DesFilePath += Path.DirectorySeparatorChar;
            }
            // CreateDirectory also creates any missing parent folders of the destination.
            if (!Directory.Exists(DesFilePath))
            {
                Directory.CreateDirectory(DesFilePath);
            }
            // GetFileSystemEntries is outside the try, so a missing or unreadable source folder
            // throws to the caller; only failures on single entries are caught.
            string[] FileList = Directory.GetFileSystemEntries(SourceFile);
            if (FileList != null)
            {
                foreach (string file in FileList)
                {
                    // An exception for one entry is swallowed, so a locked file or a failing
                    // subfolder is skipped and the remaining entries are still copied.
                    try
                    {
                        if (Directory.Exists(file))
                        {
                            // A subfolder recurses into a destination folder with the same name,
                            // which the recursive call creates.
                            CopyFolders(file, DesFilePath + Path.GetFileName(file));
                        }
                        else
                        {
                            File.Copy(file, DesFilePath + Path.GetFileName(file), true);
                        }

                    }
                    catch { }
                }

            }
        }

        /// <summary>
        /// Returns true when no child matches NewFName and false on the first match.
        /// </summary>
        private bool IsNotExist(TreeNode TNode, string NewFName)
        {
            int i;
            for (i = 0; i < TNode.Nodes.Count; i++)
            {
                if (treeView1.SelectedNode.Nodes[i].Name == NewFName)
                {
                    break;  //exist
                }
            }
            // i stays below the count only when the loop broke on a match.
            if (i < TNode.Nodes.Count)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Asks the PowerReuse application to open ProjectID, optionally showing DisplayDoc, and
        /// returns whether the command was sent. A project whose node exists but whose folder is
        /// missing is removed instead, from the stored projects, from the tree, and from the list
        /// view if it was on display. A project with no tree node skips the folder check and is
        /// still sent.
        /// </summary>
        private bool OpenProject(string ProjectID,string DisplayDoc)
        {
            // The wait cursor is set back to Default on every return path below.
            this.Cursor = Cursors.WaitCursor;
            TreeNode TNode = GetNodeByProID(ProjectID);
            if (TNode != null)
            {
                // The project node's Name holds the project folder path, and that folder is
                // checked on disk before anything is sent.
                if (!Directory.Exists(TNode.Name))
                {
                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.CouldNotFindTheSourceFile, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // DeleteProject gets false here, while the Delete-key handler in DefWndProc
                    // passes true.
                    DeleteProject(ProjectID, false);
                    treeView1.Nodes[0].Nodes.Remove(TNode);
                    if (listViewEx1.Items.Count > 0)
                    {
                        // The first item's Tag is compared with the project ID to tell whether the
                        // list view is showing the removed project.
                        if (listViewEx1.Items[0].Tag.ToString() == ProjectID)
                            listViewEx1.Clear();
                    }

                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            // The command is built from fields joined with Separate: the OpenProject action name,
            // the project ID and, when given, the document. Example: project 42 with document
            // a.ppt gives OpenProject, 42 and a.ppt, each pair separated by Separate.
            string SendMsg = ActionID.OpenProject.ToString() + Separate + ProjectID;
            if (DisplayDoc!=null)
            {
                SendMsg += Separate + DisplayDoc;
            }
            // A handle that is not positive means PowerReuse could not be found or started, so
            // nothing is sent.
            int phWnd = StartPowerReuse();
            if (phWnd > 0)
            {
                // The PowerReuse window is brought to the front before the command is sent to it.
                WinAPI.SetForegroundWindow(phWnd);
                if (PowerReuseUtilities.SendMsgToApplication(phWnd, SendMsg))
                {
                    // After a successful send the thread sleeps for two seconds, with the wait
                    // cursor still showing, before returning true.
                    Thread.Sleep(2000);
                    this.Cursor = Cursors.Default;
                    return true;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                return false;
            }
        }
        /// <summary>
        /// Encodes s as UTF-16 little-endian without a byte order mark, two bytes per UTF-16 code
        /// unit: AB becomes 41 00 42 00.
        /// </summary>
        public static byte[] Str2Arr(string s)
        {
            return new UnicodeEncoding().GetBytes(s);
        }
        /// <summary>
        /// Decodes the whole buffer as UTF-16 little-endian, the inverse of Str2Arr.
        /// </summary>
        public static string arr2str(byte[] buffer)
        {
            return new UnicodeEncoding().GetString(buffer, 0, buffer.Length);
        }
        /// <summary>
        /// Returns the PowerReuse main window handle and launches the program if it has no window
        /// yet; 0 means no window was found.
        /// </summary>
        private int StartPowerReuse()
        {
            int phWnd = GetWindowHandle.GetPowerReuseHandle();
            // A zero handle means no running instance was found; any other handle is returned
            // unchanged.
            if (phWnd == 0)
            {
                try
                {
                    // PowerReuse is not launched while a process named POWERPNT runs for the
                    // logged-on user; the user is told and 0 is returned.
                    Process[] proArr = WinAPI.GetProcessesByNamePerLogUser("POWERPNT");
                    if (proArr.Length > 0)
                    {
                        WinAPI.SetForegroundWindow(Handle.ToInt32()); 
                        PRMessageBox.Show(MsgBoxStr.PowerPointIsRunning, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return phWnd;
                    }
                    Process StartPowerReuse = new Process();
                    // The executable is looked for in this application's startup folder, and
                    // IsPMOpen is passed on its command line.
                    StartPowerReuse.StartInfo.FileName = Path.Combine(Application.StartupPath, "PowerReuse.exe");
                    StartPowerReuse.StartInfo.Arguments = "IsPMOpen";
                    StartPowerReuse.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    StartPowerReuse.Start();
                    // WaitForInputIdle waits at most 10 seconds. The window handle is then polled
                    // up to 500 times at 100 ms, about 50 more seconds at most, and polling stops
                    // at the first positive handle.
                    StartPowerReuse.WaitForInputIdle(10000);
                    for (int i = 0; i < 500; i++)
                    {
                        phWnd = GetWindowHandle.GetPowerReuseHandle();
                        if (phWnd > 0)
                        {
                            break;
                        }
                        Thread.Sleep(100);
                    }
                }
                catch (Exception ex)
                {
                    // A failure to start the process is shown to the user, and phWnd keeps
                    // whatever value it had before the failure.
                    WinAPI.SetForegroundWindow(Handle.ToInt32()); 
                    PRMessageBox.Show(ex.Message, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {

            }
            return phWnd;
        }

        /// <summary>
        /// Sends SendMsg to a PowerReuse window that is already running, without launching one. It
        /// returns true whenever a window exists and the message is non-empty, whatever
        /// SendMsgToApplication returns; a null or empty message, or no window, gives false.
        /// </summary>
        private bool CommResult(string SendMsg)
        {
            int phWnd= GetWindowHandle.GetPowerReuseHandle();
            if (phWnd > 0)
            {
                if ((SendMsg != null) && (SendMsg.Length > 0))
                {
                    PowerReuseUtilities.SendMsgToApplication(phWnd, SendMsg);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether a PRErrorMsg should be shown: it must be non-null, flagged with
        /// IsShowMsg and have non-empty text. A true result clears IsShowMsg, so the same error
        /// object is shown at most once. A second call returns false, and callers then fall back to
        /// a generic message or show nothing.
        /// </summary>
        private bool ShowErrorMsg(PRErrorMsg ErrorMsg)
        {
            bool show = false;
            if (ErrorMsg != null)
            {
                if (ErrorMsg.IsShowMsg)
                {
                    if (ErrorMsg.Msg != "")
                    {
                        show = true;
                        ErrorMsg.IsShowMsg = false;
                    }
                }
            }
            return show;
        }

        /// <summary>
        /// Queues the move of DragNode's document into DropNode's project. The work is stored in
        /// the DealMessage field and run through BeginInvoke. It therefore runs after the current
        /// message, such as the WM_COPYDATA reply that triggered it, has been handled.
        /// </summary>
        private void BeginDeal(TreeNode DropNode)
        {
            DealMessage = delegate
            {
                // In DropEffect mode no move is done; returning before SetCursor means there is no
                // cursor to restore.
                if (AppType == ActionType.DropEffect) return;
                // The app-starting cursor set here is undone by RestoreCursor at the end of the
                // delegate, which every later path reaches.
                Mouse.Instance.SetCursor(Cursors.AppStarting);
                string TProId = string.Empty;
                // res tracks the copy and then the delete; mvnotdeleted records a successful copy
                // whose delete failed.
                bool res = false, mvnotdeleted = false;
                if ((DropNode != null) && (DragNode != null))
                {
                    ProjectInfo proInfo = DropNode.Tag as ProjectInfo;
                    // DragNode must still have a parent whose Tag is a ProjectInfo; its name and
                    // proInfo's name are used in the tooltip once proInfo is known to be non-null.
                    ProjectInfo DocProInfo = DragNode.Parent.Tag as ProjectInfo;
                    {
                        // A DropNode without a ProjectInfo tag, such as the root, skips the move,
                        // and only the cursor is restored.
                        if (proInfo != null)
                        {
                            // The tooltip at the cursor names the source and target projects and
                            // is given 3000 as its duration argument.
                            string msg = string.Format(MsgBoxStr.MoveFileConfirmation, DocProInfo.ProjectName, proInfo.ProjectName);
                            ShowToolTips(Cursor.Position, msg, 3000);
                            TProId = proInfo.ProjectID;
                            List<string> LSDocuments = new List<string>();
                            LSDocuments.Add(DragNode.Name);
                            PM_ProjectCommandParameter pm = new PM_ProjectCommandParameter();
                            pm.ProjcetID = DocProInfo.ProjectID;
                            pm.LSDocumentCode = LSDocuments;
                            res = CopyProFiles(proInfo.ProjectID, pm);
                            if (res)
                            {
                                res = DeletDocuments(pm);
                                if (res)
                                {
                                    // The guard tests DropNode.Parent, while the removal below
                                    // works among DragNode's own siblings.
                                    if (DropNode.Parent != null)
                                    {
                                         TreeNode Node = DragNode.Parent;
                                        int i = 0;
                                        // The first child whose Name equals DragNode's is removed
                                        // by position, and the loop stops at once, so the
                                        // collection is not changed while it is still being
                                        // enumerated.
                                        foreach (TreeNode list in Node.Nodes)
                                        {
                                            if (list.Name == DragNode.Name)
                                            {
                                                Node.Nodes.RemoveAt(i);
                                                break;
                                            }
                                            i++;
                                        }
                                        // The target node is looked up again by project ID rather
                                        // than reusing DropNode, then expanded and shown in the
                                        // list view.
                                        TreeNode tvNode = GetNodeByProID(TProId);
                                        if (tvNode != null)
                                        {
                                            tvNode.ExpandAll();
                                            PM_ProjectCommandParameter cpm = new PM_ProjectCommandParameter();
                                            cpm.ProjcetID = TProId;
                                            ExpandProjectNode(cpm, tvNode);
                                        }
                                    }
                                }
                                else
                                {
                                    // Copy succeeded but delete failed: the document now exists in
                                    // both projects, which the message after this block reports.
                                    mvnotdeleted = true;
                                }
                            }
                            else
                            {
                                // A failed copy shows only a flagged error; if no error is
                                // flagged, nothing is shown.
                                if (ShowErrorMsg(ErrorMsg))
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }
                    }
                }
                if (mvnotdeleted) // mvnotdeleted is set only if res is true
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.DocMovedCopiedDelDeniedMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Mouse.Instance.RestoreCursor();
            };
            // BeginInvoke returns immediately; the delegate runs later on the thread that owns the
            // form's handle.
            this.BeginInvoke(DealMessage);
        }

        /// <summary>
        /// Scans the root's children in order for the first project node whose Tag is a ProjectInfo
        /// with this ID. It returns null when the tree is empty, when the root has no children, or
        /// when nothing matches. Nodes with another Tag type are skipped.
        /// </summary>
        private TreeNode GetNodeByProID(string ProjectID)
        {
            TreeNode TNode=null;
            // An empty tree (after a failed load) has no root and no project.
            if (treeView1.Nodes.Count > 0)
            {
                if (treeView1.Nodes[0].Nodes.Count > 0)
                {
                    foreach (TreeNode list in treeView1.Nodes[0].Nodes)
                    {
                        ProjectInfo Proinfo = list.Tag as ProjectInfo;
                        if ((Proinfo != null) && Proinfo.ProjectID == ProjectID)
                        {
                            TNode = list;
                            break;
                        }
                    }
                }
            } 
            return TNode;
        }

        /// <summary>
        /// Selects the child of ParentNode whose Name equals SelectNodeText. It does nothing when
        /// the list view has focus while the tree neither has focus nor is editing a label. Only
        /// the first match is selected, and no match leaves the selection unchanged.
        /// </summary>
        private void ReSetSelTreeNode(TreeNode ParentNode, string SelectNodeText)
        { 
            if ((treeView1.Focused) || (treeView1.SelectedNode != null && treeView1.SelectedNode.IsEditing)
            ||(!listViewEx1.Focused))
            {
                if ((ParentNode != null) && (ParentNode.Nodes.Count > 0))
                {
                    foreach (TreeNode list in ParentNode.Nodes)
                    {
                        if (list.Name == SelectNodeText)
                        {
                            treeView1.SelectedNode = list;
                            return;
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Marks the first list item whose Text equals ItemText as selected. It does nothing when
        /// the tree has focus and the list view does not. The selection of other items is left as
        /// it is.
        /// </summary>
        private void ReSetSelLVItem(string ItemText)
        {
            if ((listViewEx1.Focused) || (!treeView1.Focused) )
            {
                if ((listViewEx1.Items.Count > 0))
                {
                    foreach (ListViewItem list in listViewEx1.Items)
                    {
                        if (list.Text == ItemText)
                        {
                            list.Selected = true;
                            return;
                        }
                    }
                }
            }
            return;
        }   
///*****************command message dealing start*******************/

        private void PM_ImportProject_Click(object sender, EventArgs e)
        {
            // Imports a project file chosen by the user. A .usz package is unpacked first:
            // PM_Export asks for a destination, the UnWrap action runs, and the first returned
            // path replaces the package path before DoImportAction runs. Other files go straight
            // to DoImportAction.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            
            openFileDialog.Filter = "PowerReuse File (*.use;*.usz)|*.use;*.usz";
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // Cancelling the file dialog imports nothing.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string path = openFileDialog.FileName;
                if (path != null)
                {
                    // The package branch only runs for a ".usz" extension.
                    if (PowerReuseUtilities.CompareStr(System.IO.Path.GetExtension(path), ".usz"))
                    {
                        PM_Export Export = new PM_Export();
                        Export.ProjectPath = path;
                        // Cancelling the destination dialog returns without importing.
                        if (Export.ShowDialog() == DialogResult.OK)
                        {
                            string Despath = Export.DesPath;
                            // Service calls follow one pattern: set ActionID and ParameterData,
                            // mark the state Send, and pass the struct by reference to
                            // ParseService. After the call, read Result when the state is
                            // Completed and Message otherwise. Here the package path comes first
                            // and the destination second.
                            Acs = new ActionStruct();
                            ParameterData = new ArrayList();
                            ParameterData.Add(path);
                            ParameterData.Add(Despath);
                            Acs.ActionID = ActionID.UnWrap;
                            Acs.ParameterData = ParameterData;
                            Acs.Result = null;
                            Acs.Message = "";
                            Acs.ActionState = State.Send;
                            Prs.ParseService(ref Acs);
                            if (Acs.ActionState == State.Completed)
                            {
                                List<string> result = Acs.Result as List<string>;
                                // When UnWrap completes with no result paths, path keeps the
                                // package path.
                                if (result != null && result.Count > 0)
                                {
                                    path = result[0];
                                }
                            }
                            else
                            {
                                // A flagged error is shown and ends the import here.
                                ErrorMsg = Acs.Message as PRErrorMsg;
                                if ((ErrorMsg != null) && ErrorMsg.IsShowMsg)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(ErrorMsg.Msg);
                                    return;
                                }
                            }
                        }
                        else return;
                    }
                 DoImportAction(path);
                }
            }
        }

        /// <summary>
        /// Handles WM_COPYDATA messages that the PowerReuse application sends to the form. The
        /// payload is a string of fields split on ConstVariablesStr.SplitChart: field 0 names an
        /// ActionID and field 1 usually holds a project ID. Every other message goes to the base
        /// DefWndProc, but WM_COPYDATA is handled only here and is not passed on.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            #region local variable
            // Locals for all cases are declared here, since the switch sections share one
            // declaration space.
            int message = m.Msg; 
            List<UpdateDocumentRefInfo> DocInfo;
            PM_ProjectCommandParameter cpm;
            TreeNode SelNode;
            TreeNode ProTNode;
            List<DocumentRefInfo> lDocInfo;
            TreeNode CurTNode;
            List<DocumentRefInfo> CurlDocInfo;
            ProjectInfo Proinfo;
            string CutItemText;
            string CutItemPath;
            PM_ProjectCommandParameter pm;
            List<string> LSDocumentCode;
            ProjectInfo mProjectInfo;
            PM_ProjectCommandParameter cmpm;
            TreeNode TNode;
            ProjectInfo proInfo;
            DataControlUtility.Restore restore;
            List<ProjectInfo> re;
            TreeNode Node;
            #endregion
            switch (message)
            {
                case WinAPI.WM_COPYDATA:
                    #region Receive the message from the Power Reuse and deal with it
                    MsgStruct = new COPYDATASTRUCT();
                    Type MyType = MsgStruct.GetType();
                    // GetLParam marshals the COPYDATASTRUCT that lParam points to into the form
                    // field MsgStruct, and its lpData is read as the command string.
                    MsgStruct = (COPYDATASTRUCT)m.GetLParam(MyType);
                    string strMsg = MsgStruct.lpData;
                    string[] strSplit = strMsg.Split(ConstVariablesStr.SplitChart);
                    // Enum.Parse ignores case but throws for a name that is not an ActionID
                    // member, so field 0 must be a valid action name.
                    ActionID commandID = (ActionID)Enum.Parse(typeof(ActionID), strSplit[0], true);
                    switch (commandID)
                    {
                        #region renamed document
                        case ActionID.DocumentRenamedSuccess:
                            // Five fields carry a message in field 4, which is shown instead of
                            // applying the rename.
                            if (strSplit.Length == 5)
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(strSplit[4], MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                            // An empty project ID does nothing, and the rename also needs that
                            // project's node in the tree.
                            if (strSplit[1] != "")
                            {
                                SelNode = GetNodeByProID(strSplit[1]);    

                                if (SelNode != null)
                                {
                                    // OrgNodeText and ReNamedText are form fields that are read
                                    // here but not set here; they give RenameDocument the old and
                                    // new document names.
                                    DocInfo = RenameDocument(strSplit[1], OrgNodeText, ReNamedText);
                                    if ((DocInfo != null) && (DocInfo.Count > 0))
                                    {
                                        // After a successful rename, the project in CurProID, not
                                        // necessarily the one in the message, is redisplayed and
                                        // the renamed item is selected again in both views.
                                        cpm = new PM_ProjectCommandParameter();
                                        cpm.ProjcetID = CurProID;
                                        ProTNode = GetNodeByProID(CurProID);
                                        ExpandProjectNode(cpm, ProTNode);
                                        ReSetSelLVItem(ReNamedText);
                                        ReSetSelTreeNode(ProTNode, ReNamedText);
                                        // The status bar shows the selected list item only while
                                        // the list view has focus.
                                        if (listViewEx1.Focused)
                                        {
                                            if (listViewEx1.SelectedItems.Count > 0)
                                                SetStataBarText(listViewEx1.SelectedItems[0]);

                                        }
                                    }
                                    else
                                    {
                                        if (ShowErrorMsg(ErrorMsg))
                                        {
                                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                                            PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }

                                }
                            }
                            break;
                        #endregion
                        #region add new document
                        case ActionID.NewFilesAdded:
                            // Files added to any project other than the current one are ignored.
                            if (strSplit[1] == CurProID)
                            {
                                // ProjAddNewFiles gets CurProID and the form field NewFCount, and
                                // the entries it returns become tree nodes under the project.
                                lDocInfo = ProjAddNewFiles(CurProID, NewFCount);
                                if ((lDocInfo != null) && (lDocInfo.Count > 0))
                                {
                                    CurTNode = GetNodeByProID(strSplit[1]);
                                    if (CurTNode != null)
                                    {
                                        FillFileNode(CurTNode, lDocInfo);
                                        // The list view is refreshed only when that project is the
                                        // selected project node, so another project's list is not
                                        // replaced.
                                        if (CurTNode == SelProjNode)
                                        {
                                            CurlDocInfo = GetDocList(strSplit[1]);
                                            DisplayLViewInfo(CurlDocInfo, strSplit[1]);
                                        }
                                    }
                                }
                                else
                                {
                                    if (ShowErrorMsg(ErrorMsg))
                                    {
                                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                                        PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                            }
                            break;
                        #endregion
                        #region Open new project,update project node
                        case ActionID.OpenNewProject:
                            // The project's old node is removed and a new one is built from
                            // freshly read ProjectInfo; a project with no existing node is not
                            // added here.
                            if ((strSplit[1] != null) && (strSplit[1] != ""))
                            {
                                CurTNode = GetNodeByProID(strSplit[1]);
                                if (CurTNode != null)
                                {
                                    treeView1.Nodes.Remove(CurTNode);
                                    Proinfo = GetProInfoByID(strSplit[1]);
                                    BuildProjNode(Proinfo, true);
                                }
                            }
                            break;
                        #endregion
                        #region Synchronize to Danish
                        case ActionID.SynchronizeToDanish:
                            {
                                // More than two fields carry a message in field 2, which is shown
                                // instead of moving.
                                if (strSplit.Length > 2)
                                {
                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                    PRMessageBox.Show(strSplit[2], MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                else
                                {
                                    // Otherwise a pending drop target completes the move through
                                    // BeginDeal; with no DropProjNode nothing happens.
                                    if (DropProjNode != null)
                                    {
                                        BeginDeal(DropProjNode);
                                    }
                                }
                            }
                            break;
                        #endregion Synchronize to Danish
                        #region copy document from project failed,do not display error msg in project management
                        case ActionID.CopyDocFromProjFail:
                            // This failure is ignored here and shows no message.
                            break;
                        #endregion
                        #region if get error msg,display it
                        default:
                            
                            // For any other action, a third field is taken as a message and shown.
                            if (strSplit.Length > 2)
                            {
                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                PRMessageBox.Show(strSplit[2], MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            }
                            #region commands with project id
                            // Exactly two fields mean an action that takes a project ID; fewer
                            // fields are ignored.
                            if (strSplit.Length == 2)
                            {
                                switch (commandID)
                                {
                                    #region "Delete project from project tree view using Delete key
                                    case ActionID.DeleteProFromTree:
                                        {
                                            // Delete-key requests apply only to the current
                                            // project, and the user must confirm them.
                                            if (strSplit[1] == CurProID)
                                            {
                                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                DialogResult result = PRMessageBox.Show(MsgBoxStr.AskForDeleteProMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                                if (result == DialogResult.Yes)
                                                {
                                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                    // On success the tree's selected node is removed and
                                                    // the list view is emptied; on failure the flagged
                                                    // error or a generic message is shown.
                                                    bool res = DeleteProject(strSplit[1], true);
                                                    if (res)
                                                    {
                                                        treeView1.SelectedNode.Remove();
                                                        listViewEx1.Items.Clear();
                                                    }
                                                    else if (ShowErrorMsg(ErrorMsg))
                                                    {
                                                        PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    }
                                                    else
                                                        PRMessageBox.Show(MsgBoxStr.OperationFailMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                }

                                            }
                                        }
                                        break;
                                    #endregion
                                    #region "Cut";
                                    case ActionID.CutDocument:
                                        {
                                            // Cut applies only to the current project. It records
                                            // the cut node and, in CutTVorLV, which view the cut
                                            // came from.
                                            if (strSplit[1] == CurProID)
                                            {
                                                if (treeView1.Focused)
                                                {
                                                    CutFileNode = treeView1.SelectedNode;
                                                    CutTVorLV = CutType.fromTView;
                                                    // The third argument is the parent project's Name
                                                    // concatenated directly with the node's Tag.
                                                    CutToClipboard(strSplit[1], treeView1.SelectedNode.Name, treeView1.SelectedNode.Parent.Name + treeView1.SelectedNode.Tag);
                                                }
                                                else if (listViewEx1.Focused)
                                                {
                                                    CutItemText = null;
                                                    CutItemPath = null;
                                                    if (listViewEx1.SelectedItems.Count > 0)
                                                    {
                                                        CutItemText = listViewEx1.SelectedItems[0].Text;
                                                    }
                                                    else
                                                    {
                                                        // With nothing selected in the list view, DefWndProc
                                                        // returns at once and SetDocobjectCutStyle is not
                                                        // called.
                                                        return;
                                                    }
                                                    // The tree node for the selected item is found by
                                                    // Name under SelProjNode. If none matches,
                                                    // CutLVItemNode keeps its previous value and
                                                    // CutItemPath stays null.
                                                    foreach (TreeNode list in SelProjNode.Nodes)
                                                    {
                                                        if (list.Name == CutItemText)
                                                        {
                                                            CutLVItemNode = list;
                                                            CutItemPath = list.Parent.Name + list.Tag;
                                                            break;
                                                        }
                                                    }
                                                    CutTVorLV = CutType.fromLView;
                                                    CutToClipboard(strSplit[1], CutItemText, CutItemPath);
                                                }
                                                // Runs after either branch, and also when neither
                                                // view has focus, in which case no new cut was
                                                // recorded.
                                                SetDocobjectCutStyle();
                                            }
                                        }
                                        break;
                                    #endregion
                                    case ActionID.DeleteDocFromLView:
                                        {
                                            // Deleting a document also applies only to the current
                                            // project and asks for confirmation.
                                            if (strSplit[1] == CurProID)
                                            {
                                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                DialogResult result = PRMessageBox.Show(MsgBoxStr.AskForDeleteFileMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                                if (result == DialogResult.Yes)
                                                {
                                                    pm = new PM_ProjectCommandParameter();
                                                    LSDocumentCode = new List<string>();
                                                    pm.ProjcetID = strSplit[1];
                                                    // The tree branch runs when the tree has focus or a
                                                    // label is being edited, and it takes precedence
                                                    // over the list view branch.
                                                    if (treeView1.Focused || (treeView1.SelectedNode != null && treeView1.SelectedNode.IsEditing))
                                                    {
                                                        if (treeView1.SelectedNode != null && treeView1.SelectedNode.IsEditing)
                                                        {
                                                            // EndEdit(true) cancels the label edit and drops the
                                                            // typed text before the delete.
                                                            treeView1.SelectedNode.EndEdit(true);
                                                        }
                                                        // Only level 2 nodes are deleted: level 0 is the
                                                        // root, level 1 a project and level 2 a document
                                                        // under it.
                                                        if (treeView1.SelectedNode != null && treeView1.SelectedNode.Level == 2)
                                                        {
                                                            LSDocumentCode.Add(treeView1.SelectedNode.Name);
                                                            pm.LSDocumentCode = LSDocumentCode;
                                                            if (DeletDocuments(pm))
                                                            {
                                                                #region remove node
                                                                if (treeView1.Focused)
                                                                {
                                                                    // The node is removed here only when OperateProNode
                                                                    // is set and differs from SelProjNode; otherwise
                                                                    // this handler leaves it in the tree.
                                                                    if (OperateProNode != null)
                                                                    {
                                                                        if (SelProjNode != OperateProNode)
                                                                        {
                                                                            treeView1.SelectedNode.Remove();
                                                                        }
                                                                    }
                                                                }
                                                                #endregion
                                                            }
                                                            else
                                                            {
                                                                if (ShowErrorMsg(ErrorMsg))
                                                                {
                                                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                                    PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                }
                                                                else
                                                                {
                                                                    WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                                    PRMessageBox.Show(MsgBoxStr.OperationFailMsg, MsgBoxStr.InformationTitleMsg);
                                                                }
                                                            }

                                                        }
                                                        // Menus and toolbar are reset for a tree selection
                                                        // whether or not anything was deleted.
                                                        MenuToolBarItemSeting(SelectedType.TreeNode);

                                                    }
                                                    else if (listViewEx1.Focused || (listViewEx1.SelectedItems.Count > 0) && listViewEx1.SelectedItems[0].Focused)
                                                    {
                                                        // Because && binds tighter than ||, this branch runs
                                                        // when the list view has focus or its first selected
                                                        // item has focus; the count check guards the index.
                                                        if (listViewEx1.SelectedItems.Count > 0)
                                                        {
                                                            // The item's Text is used as the document code.
                                                            LSDocumentCode.Add(listViewEx1.SelectedItems[0].Text);
                                                            pm.LSDocumentCode = LSDocumentCode;
                                                            if (DeletDocuments(pm))
                                                            {
                                                                // Menus are refreshed only while the list view keeps
                                                                // focus, and the choice depends on whether an item
                                                                // is still selected.
                                                                if ((listViewEx1.Focused))
                                                                {
                                                                    if (listViewEx1.SelectedItems.Count > 0)
                                                                    {
                                                                        MenuToolBarItemSeting(SelectedType.listViewItem);
                                                                    }
                                                                    else
                                                                        MenuToolBarItemSeting(SelectedType.Other);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Unlike the tree branch, the window is brought
                                                                // forward before either message.
                                                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                                if (ShowErrorMsg(ErrorMsg))
                                                                {
                                                                    PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                                }
                                                                else
                                                                    PRMessageBox.Show(MsgBoxStr.OperationFailMsg, MsgBoxStr.InformationTitleMsg);
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case ActionID.RenameProject:
                                        // The rename applies only when the message names
                                        // ReNameProjID and CurProInfo is that project.
                                        // ReNameProjID, OrgProPath and ReNameNode are form fields
                                        // read but not set here.
                                        if (strSplit[1] == ReNameProjID)
                                        {
                                            if ((CurProInfo != null) && CurProInfo.ProjectID == ReNameProjID)
                                            {
                                                // A null result means the rename failed, and it is
                                                // reported only if the error is flagged.
                                                mProjectInfo = RenameProject(CurProInfo, OrgProPath);
                                                if (mProjectInfo != null)
                                                {
                                                    UpdatePrjNode(ReNameNode, mProjectInfo);
                                                }
                                                else
                                                {
                                                    if (ShowErrorMsg(ErrorMsg))
                                                    {
                                                        WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                        PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                    }
                                                }
                                            }

                                        }
                                        break;
                                    #region display project
                                    case ActionID.DisplayProject:
                                        // An existing project node is expanded into the list view.
                                        // Otherwise a node is built from the stored ProjectInfo,
                                        // but only when its ID matches and it has a path.
                                        if (strSplit[1] != null)
                                        {
                                            cmpm = new PM_ProjectCommandParameter();
                                            cmpm.ProjcetID = strSplit[1];
                                            TNode = GetNodeByProID(strSplit[1]);
                                            if (TNode != null)
                                            {
                                                ExpandProjectNode(cmpm, TNode);

                                            }
                                            else
                                            {
                                                proInfo = GetProInfoByID(strSplit[1]);
                                                if (proInfo != null)
                                                {
                                                    if (proInfo.ProjectID == strSplit[1] && proInfo.ProjectPath != null)
                                                    {
                                                        BuildProjNode(proInfo, false);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    #endregion
                                    #region restore
                                    case ActionID.Restore:
                                        // A non-empty field 1 names a project open in PowerReuse,
                                        // which is recorded in PROpenedPrjID; restoring is refused
                                        // until that project is closed.
                                        PROpenedPrjID = strSplit[1];
                                        if ((PROpenedPrjID != null) && (PROpenedPrjID != ""))
                                        {
                                            WinAPI.SetForegroundWindow(Handle.ToInt32());
                                            PRMessageBox.Show(MsgBoxStr.CloseProjectBeforeRestore, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            break;
                                        }
                                        // The Restore dialog is modal, so the project list is
                                        // reloaded only after it closes.
                                        restore = new DataControlUtility.Restore(ProcessFormType.fromProjectManagement, false);
                                        restore.ShowDialog();

                                        Acs = new ActionStruct();
                                        ParameterData = new ArrayList();
                                        re = new List<ProjectInfo>();
                                        // GetProjects takes no parameters. When it completes, the
                                        // tree is rebuilt from scratch under a new root node that
                                        // uses image index 7 for both image states.
                                        Acs.ActionID = ActionID.GetProjects;
                                        Acs.ActionState = State.Send;
                                        Acs.ParameterData = null;
                                        Prs.ParseService(ref Acs);
                                        if (Acs.ActionState == State.Completed)
                                        {
                                            // The tree and list view are cleared only on success,
                                            // so a failed reload leaves the previous tree on
                                            // screen.
                                            treeView1.Nodes.Clear();
                                            listViewEx1.Items.Clear();
                                            Node = new TreeNode(ConstVariablesStr.ProjectTreeRootNode, 7, 7);
                                            treeView1.Nodes.Add(Node);
                                            if (Acs.Result != null)
                                            {
                                                re = Acs.Result as List<ProjectInfo>;
                                                if (re != null)
                                                {
                                                    // With a null or non-list result, only the empty
                                                    // root remains after the reload.
                                                    BuidTree(re);
                                                    treeView1.Nodes[0].Expand();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The error is taken from the action's Message and
                                            // shown at most once through ShowErrorMsg.
                                            ErrorMsg = Acs.Message as PRErrorMsg;
                                            if ( ShowErrorMsg(ErrorMsg))
                                            {
                                                WinAPI.SetForegroundWindow(Handle.ToInt32());
                                                PRMessageBox.Show(ErrorMsg.Msg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            }
                                        }
                                        break;
                                    #endregion
                                    // These flag actions, like unknown actions with a project ID,
                                    // are accepted without doing anything.
                                    case ActionID.DelSynchronizeToDanishFlag:
                                        break;
                                    case ActionID.DelGetInforFromDanisheFlag:
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            }
                            #endregion
                            break;
                        #endregion
                    }
                    break;
                #endregion
                default:
                    // Every message except WM_COPYDATA reaches the base implementation.
                    base.DefWndProc(ref m);
                    break;
            }
        }
///**************************command message dealing end ********************/
    }

}
