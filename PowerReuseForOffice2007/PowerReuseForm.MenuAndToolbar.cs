/*
 * Keeps the library tab's menu and toolbar items in step with the selected library tree node and
 * the pending cut or copy. It also handles renaming the document open in the Office tab, backup
 * and restore, and switching projects from a menu. Selecting a tree node runs MenuToolbarControl
 * and then, for a form node, checks that its file is still on disk. A rename first renames the
 * file through the Office container (OfficeCRename), then updates the project record through
 * PRService (RenamePrjDoc), and puts the file back if the record update fails. These methods share
 * OpenProID, OpenProPath, NodeOperate, OriginalNode, Registered and ErrorMsg; ErrorMsg is written
 * by RenamePrjDoc and read by the rename handler right after it.
 */
using PowerReuseForOffice2007.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataStruct;
using PRApplicationlib;
using DataControlUtility;
using FieldManager;
using OfficeContainer;

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : System.Windows.Forms.Form
    {
        #region PowerReuse Menu and toolbar button
        #endregion
        #region PowerReuse LibraryTreeView
        #endregion
        #region PowerReuse variable
        /// <summary>
        /// Pending clipboard operation (Cut, Copy or None) that MenuToolbarControl reads, together
        /// with OriginalNode, to decide whether Paste is enabled.
        /// </summary>
        private DataControlUtility.TreeNodeOperate NodeOperate;
        /// <summary>
        /// Service that RenamePrjDoc sends its ActionStruct through; ParseService takes the struct
        /// by ref, and the caller then reads its ActionState and Message.
        /// </summary>
        private PRService Prs = new PRService();

        #endregion
        /// <summary>
        /// Current Project ID
        /// </summary>
        private string OpenProID;
        /// <summary>
        /// The current project file of the full path, including file name
        /// </summary>
        private string OpenProPath;
        /// <summary>
        /// Project document folder: 20080805110457-1/Documents
        /// </summary>
        private string ProjectDocumentFolder = DataStruct.Strings.ConstVariablesStr.ProjectDocumentFolder;
        /// <summary>
        /// Office Version
        /// </summary>
        private DataStruct.OfficeVersion _OfficeVersion;
        /// <summary>
        /// Copy file(Including folder)
        /// </summary>
        private System.Windows.Forms.TreeNode OriginalNode;
        /// <summary>
        /// Determine whether task pane already had register
        /// </summary>
        private bool Registered;
        /// <summary>
        ///  System return error message
        /// </summary>
        private DataStruct.PRErrorMsg ErrorMsg;

        /// <summary>
        /// Sets the visibility and enabled state of each library action from the kind of node
        /// given. Toolbar and menu twins (for example PR_TCut and PR_Cut) are set together so they
        /// always agree. A root folder, a deeper folder, a form node and a null node each get their
        /// own set. A non-null node of any other type gets only the common settings at the top, and
        /// the remaining items keep their previous state.
        /// </summary>
        private void MenuToolbarControl(PRTreenode PRNode)
        {
            // When another tab is showing, nothing is changed and every item keeps the state it
            // had before.
            if (PRTab.SelectedTab != LibraryTab) return;

            // Field-related items are hidden and item-related items shown on every call on the
            // library tab, before the settings for the node type.
            btnItmNewField.Visible = false;
            PR_OpenField.Visible = false;
            PR_btnNewField.Visible = false;
            PR_DataEdit.Visible = false;
            PR_btnNewItem.Visible = PR_NewItem.Visible = true;
            PR_OpenItem.Visible = true;
            PR_Rename.Visible = true;
            PR_Delete.Visible = true;
            // Activation stays available only while the task pane has not been registered.
            PR_Activation.Enabled = !Registered;
            // A null node means nothing is selected; the else branch at the end disables every
            // action.
            if (PRNode != null)
            {
                if (PRNode.NodeType == DataStruct.PRNodeType.PRFolderNode)
                {
                    // Level 0 is the tree root. It can receive new folders, new items and pastes,
                    // but it cannot be cut, copied, deleted or renamed.
                    if (PRNode.Level == 0)
                    {
                        PR_TCut.Enabled = PR_Cut.Enabled = false;
                        PR_TCopy.Enabled = PR_Copy.Enabled = false;
                        PR_btnNewFolder.Enabled = btnItmNewFolder.Enabled = true;
                        PR_btnNewItem.Enabled = PR_NewItem.Enabled = true;
                        PR_OpenItem.Enabled = false;
                        PR_Delete.Enabled = false;
                        PR_Rename.Enabled = false;
                        // Paste is enabled only when a cut or copy is pending and a source node is
                        // remembered in OriginalNode.
                        switch (this.NodeOperate)
                        {
                            case TreeNodeOperate.Cut:
                                if (this.OriginalNode != null)
                                {
                                   
                                    // A cut source can be a form or a folder, and Paste is enabled
                                    // for both. For a source of any other node type, the paste
                                    // items are left as they were.
                                    PRTreenode Node = this.OriginalNode as PRTreenode;
                                    if (Node.NodeType == PRNodeType.PRFieldNode)//form
                                    {
                                        PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                        // For a cut form, the paste-shortcut item is disabled as
                                        // well as hidden.
                                        PR_PasteShortcut.Visible = PR_PasteShortcut.Enabled = false;
                                    }
                                    else if (Node.NodeType == PRNodeType.PRFolderNode)//folder
                                    {
                                        PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                        PR_PasteShortcut.Visible = false;
                                    }
                                }
                                else
                                {
                                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                    PR_PasteShortcut.Visible = false;
                                }
                                break;
                            // Copy enables Paste whatever the type of the source node, as long as
                            // one is remembered.
                            case TreeNodeOperate.Copy:
                                if (this.OriginalNode != null)
                                {
                                    PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                }
                                else
                                {
                                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                }
                                PR_PasteShortcut.Visible = false;
                                break;
                            // None and any value not listed both disable Paste and hide the
                            // paste-shortcut item.
                            case TreeNodeOperate.None:
                                PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                PR_PasteShortcut.Visible = false;
                                break;
                            default:
                                PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                PR_PasteShortcut.Visible = false;
                                break;
                        }
                        // A folder can be inserted only while an Office document tab is open.
                        // Inserting a single document is always off for folders because that needs
                        // a form node.
                        if (this.OfficeTab.SelectedTab != null)
                        {
                            PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                            PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = true;
                        }
                        else
                        {
                            PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                            PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = false;
                        }
                    }
                    else
                    {
                        // A non-root folder gets the root's settings plus Cut, Copy, Delete and
                        // Rename. Open stays disabled because folders are not opened as items.
                        PR_TCut.Enabled = PR_Cut.Enabled = true;
                        PR_TCopy.Enabled = PR_Copy.Enabled = true;
                        PR_btnNewFolder.Enabled = btnItmNewFolder.Enabled = true;
                        PR_btnNewItem.Enabled = PR_NewItem.Enabled = true;
                        PR_OpenItem.Enabled = false;
                        PR_Delete.Enabled = true;
                        PR_Rename.Enabled = true;
                        // Same paste rules as for the root folder.
                        switch (this.NodeOperate)
                        {
                            case TreeNodeOperate.Cut:
                                if (this.OriginalNode != null)
                                {
                                    PRTreenode Node = this.OriginalNode as PRTreenode;
                                    if (Node.NodeType == PRNodeType.PRFieldNode)//form
                                    {
                                        PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                        PR_PasteShortcut.Visible = PR_PasteShortcut.Enabled = false;
                                    }
                                    else if (Node.NodeType == PRNodeType.PRFolderNode)//folder
                                    {
                                        PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                        PR_PasteShortcut.Visible = false;
                                    }
                                }
                                else
                                {
                                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                    PR_PasteShortcut.Visible = false;
                                }
                                break;
                            case TreeNodeOperate.Copy:
                                if (this.OriginalNode != null)
                                {
                                    PR_TPaste.Enabled = PR_Paste.Enabled = true;
                                }
                                else
                                {
                                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                }
                                PR_PasteShortcut.Visible = false;
                                break;
                            case TreeNodeOperate.None:
                                PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                PR_PasteShortcut.Visible = false;
                                break;
                            default:
                                PR_TPaste.Enabled = PR_Paste.Enabled = false;
                                PR_PasteShortcut.Visible = false;
                                break;
                        }
                        // Same insert rules as for the root folder: a folder can be inserted into
                        // an open document, but not a single document.
                        if (this.OfficeTab.SelectedTab != null)
                        {
                            PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                            PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = true;
                        }
                        else
                        {
                            PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                            PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = false;
                        }
                    }
                }
                else if (PRNode.NodeType == DataStruct.PRNodeType.PRFieldNode)
                {
                    // A form node can be cut, copied, opened, deleted and renamed. Paste, new
                    // folder and new item are disabled because nothing can be placed under a form.
                    PR_TCut.Enabled = PR_Cut.Enabled = true;
                    PR_TCopy.Enabled = PR_Copy.Enabled = true;
                    PR_TPaste.Enabled = PR_Paste.Enabled = false;
                    PR_PasteShortcut.Visible = false;
                    PR_btnNewFolder.Enabled = btnItmNewFolder.Enabled = false;
                    PR_btnNewItem.Enabled = PR_NewItem.Enabled = false;
                    PR_OpenItem.Enabled = true;
                    PR_Delete.Enabled = true;
                    PR_Rename.Enabled = true;
                    // Inserting the selected form into a document is possible only while an Office
                    // document tab is open.
                    if (this.OfficeTab.SelectedTab != null)
                    {
                        PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = true;
                        PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = false;
                    }
                    else
                    {
                        PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                        PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = false;
                    }
                }
            }
            else
            {
                // With no selection, the field items are hidden and every library action is
                // disabled.
                PR_OpenField.Visible = PR_btnNewField.Visible = btnItmNewField.Visible= false;
                PR_btnNewFolder.Enabled = btnItmNewFolder.Enabled = false;
                PR_btnNewItem.Enabled = PR_NewItem.Enabled = false;
                PR_OpenItem.Enabled = false;
                PR_Delete.Enabled = false;
                PR_Rename.Enabled = false;

                PR_Paste.Enabled = PR_TPaste.Enabled = false;
                // Here PR_Copy is paired with PR_TCut and, on the next line, PR_TCopy with PR_Cut;
                // together the four cut and copy items all end up disabled.
                PR_Copy.Enabled = PR_TCut.Enabled = false;
                PR_TCopy.Enabled = PR_Cut.Enabled = false;
                PR_PasteShortcut.Visible = false;
                PR_Insert_Doc.Enabled = PR_InsetToDoc.Enabled = false;
                PR_Insert_Folder.Enabled = PR_InsertToFolder.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes the menus for the newly selected node, then checks that a selected form still
        /// has its file on disk.
        /// </summary>
        private void LibrarytreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            PRTreenode PRNode = this.LibrarytreeView.SelectedNode as PRTreenode;
            MenuToolbarControl(PRNode);
            if (PRNode != null)
            {
                // Hidden again here because MenuToolbarControl returns early without touching any
                // item when the library tab is not selected.
                PR_btnNewField.Visible = false;
                if(PRNode.NodeType == PRNodeType.PRFieldNode)
                {
                    string strFileName = null;
                    ActionID Action = ActionID.ContentLibrary_FileMissingEvent;

                    // CheckSelItemFile returns false when the item's file check fails and may hand
                    // back a file name. The warning is shown only when a name came back.
                    if (!DataControlUtility.ContentLibraryUtility.CheckSelItemFile(LibrarytreeView.SelectedNode, Action, out strFileName))
                    {
                        // Brings the form to the front so the message box appears over it rather
                        // than behind another window.
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());                      
                        if (!String.IsNullOrEmpty(strFileName))
                            PRMessageBox.Show(Strings.MsgBoxStr._Warning_RemoveItemFromDisk,
                                Strings.MsgBoxStr.InformationTitleMsg,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Renames the document in the selected Office tab. The tab's Name holds the path relative
        /// to OpenProPath, and its Text holds the display name. The handler shows the rename
        /// dialog, rejects names already in the project, renames through the Office container, and
        /// then updates the project record.
        /// </summary>
        private void PR_Rename_Click(object sender, System.EventArgs e)
        {
            if (OfficeTab.SelectedTab != null)
            {
                DataStruct.DocType docType = DataStruct.PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Text);
                if (docType == DataStruct.DocType.Excel)
                {
                    // An Excel workbook shown in preview must be closed before it can be renamed,
                    // so the handler stops here after telling the user.
                    if (OfficeC.IsExcelPreview())
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        PRMessageBox.Show(Strings.MsgBoxStr.ClosePreViewRequst,
                            Strings.MsgBoxStr.InformationTitleMsg,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }

                }
                 string DocOldTabName = OfficeTab.SelectedTab.Name;
                 // The extension is kept from the old name, so the user cannot change it. For a
                 // tab named "folder\Plan.xls", typing "Budget" in the dialog gives "Budget.xls".
                 string DocOldName = Path.GetFileName(DocOldTabName);
                 string DocOldExtension = Path.GetExtension(DocOldTabName);
                 // Descriptive type text for the dialog, built from the extension and the Office
                 // version; it can be null.
                 string DocType=GetDocumentType(DocOldTabName);
                 RenameDocument frmRenameDoc = new RenameDocument(OpenProPath + DocOldTabName, DocType);
                frmRenameDoc.Owner = this;
                 WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                if (frmRenameDoc.ShowDialog() == DialogResult.OK)
                {
                    string DocNewName = frmRenameDoc.DocNewName + DocOldExtension;
                    // Choosing the same name ends the rename without touching any file or record.
                    if (DocNewName == DocOldName)
                    {
                        return;
                    }
                    //Project new name with relative path
                    string ProDocNewName = ProjectDocumentFolder + @"\" + DocNewName;
                    // The rename goes ahead only while a project is open; otherwise the dialog's
                    // answer is dropped.
                    if (OpenProID != null && OpenProID.Length > 0)
                    {
                        string strOldName = OpenProPath + OfficeTab.SelectedTab.Name;
                        string strNewName = OpenProPath + ProDocNewName;
                        // On a name clash the dialog is shown again through a recursive call. The
                        // return stops this outer call once the inner one has finished.
                        if (CheckFileInProject(strNewName))
                        {
                            PRMessageBox.Show(Strings.MsgBoxStr.FileNameExists,
                            Strings.MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            PR_Rename_Click(sender, e);
                            return;
                        }
                        // The file is renamed in the viewer first and then in the project record.
                        // If the record update fails, the renamed file is reverted.
                        if (OfficeCRename(strOldName, strNewName))
                        {
                            // The project record is renamed using bare file names, not the full
                            // paths used for the file itself.
                            if (RenamePrjDoc(OpenProID, DocOldName, DocNewName))
                            {
                                // The tab's Name gets the new relative path and its Text the new
                                // file name, so a later rename builds its paths from the new name.
                                OfficeTab.SelectedTab.Name = ProDocNewName;
                                OfficeTab.SelectedTab.Text = DocNewName;
                                DataStruct.DocType dtype = DataStruct.PowerReuseUtilities.GetDocType(strNewName);
                                if (dtype == DataStruct.DocType.PowerPoint)
                                {
                                    // OfficeCRename closed the PowerPoint file, so the tab-change
                                    // handler runs again for the selected tab, which now carries
                                    // the new name.
                                    OfficeTab_SelectedTabChanged(OfficeTab, null);
                                }
                                this.Refresh();
                                Refresh_prXplore();
                            }
                            else
                            {
                                // Undo path after the project record could not be renamed. For
                                // PowerPoint, OfficeCRename left the old file and made a copy
                                // under the new name.
                                if (DataStruct.PowerReuseUtilities.GetDocType(strNewName) == DataStruct.DocType.PowerPoint)
                                {
                                    // The service may already have deleted the old file; the copy
                                    // then goes back in its place.
                                    if (System.IO.File.Exists(strOldName))
                                        System.IO.File.Delete(strNewName);
                                    else
                                        System.IO.File.Move(strNewName, strOldName);
                                    // Runs the tab-change handler again for the selected tab,
                                    // which still carries the old name, because the PowerPoint
                                    // file was closed during OfficeCRename.
                                    OfficeTab_SelectedTabChanged(OfficeTab, null);
                                }
                                else
                                {
                                    // Other document types were renamed in place by the container,
                                    // so they are renamed back the same way.
                                    OfficeC.ReName(strNewName, strOldName);
                                }
                                // ErrorMsg was set by RenamePrjDoc just before; it is shown only
                                // when ShowErrorMsg says so.
                                if (ShowErrorMsg(ErrorMsg))
                                {
                                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    PRMessageBox.Show(ErrorMsg.Msg,
                                        Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                        }                          
                    }
                }
            }
        }

        /// <summary>
        /// Office container Renames document
        /// </summary>
        /// <param name="DocOldFullName"></param>
        /// <param name="DocNewFullName"></param>
        /// <returns></returns>
        private bool OfficeCRename(string DocOldFullName, string DocNewFullName)
        {
            // Word and Excel files are renamed by the container directly, and its result is
            // returned. A PowerPoint file is closed and then copied to the new name, leaving the
            // old file in place. If closing fails, false is returned and no file is touched.
            DataStruct.DocType dtype = DataStruct.PowerReuseUtilities.GetDocType(DocOldFullName);
            if (dtype != DataStruct.DocType.PowerPoint)
            {
                return OfficeC.ReName(DocOldFullName, DocNewFullName);
            }
            else
            {
                if (OfficeC.CloseFile(DocOldFullName, true))
                {
                    try
                    {
                        // File.Copy without overwrite throws when the target already exists. The
                        // catch then runs the tab-change handler again for the selected tab and
                        // reports failure.
                        System.IO.File.Copy(DocOldFullName, DocNewFullName);
                    }
                    catch
                    {
                        OfficeTab_SelectedTabChanged(OfficeTab, null);
                        return false;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Asks the project service to rename one document of a project. The request is an
        /// ActionStruct with ActionID Project_Rename and two parameters in this order: a
        /// PM_ProjectCommandParameter holding the project ID and a one-item list with the old name,
        /// then the new name. Returns true only when the service leaves the state at Finished. Any
        /// other state copies the service's Message into ErrorMsg, which is null when the message
        /// is not a PRErrorMsg.
        /// </summary>
        private bool RenamePrjDoc(string CurProID, string OldName, string NewName)
        {
            // If any argument is null, false is returned without setting ErrorMsg, so an older
            // message can still be in it.
            if (CurProID != null && OldName != null && NewName != null)
            {
                // Acs and ParameterData are replaced on every call, so no earlier request's values
                // are carried over.
                Acs = new ActionStruct();
                ParameterData = new ArrayList();
                PM_ProjectCommandParameter ToSelect = new PM_ProjectCommandParameter();
                List<string> OldLSDocCode=new List<string>();
                OldLSDocCode.Add(OldName);
                ToSelect.ProjcetID =CurProID;
                ToSelect.LSDocumentCode = OldLSDocCode;
                ParameterData.Add(ToSelect);
                ParameterData.Add(NewName);
                // The request starts at enterStartAction, and ParseService moves ActionState on
                // from there.
                Acs.ActionState = State.enterStartAction;
                Acs.ParameterData = ParameterData;
                Acs.ActionID = ActionID.Project_Rename;
                Prs.ParseService(ref Acs);
                if (Acs.ActionState == State.Finished)
                {
                    return true;
                }
                else
                {
                    ErrorMsg = Acs.Message as PRErrorMsg;
                }
            }
            return false;
        }
        /// <summary>
        /// Gets the type of document according to the extension.
        /// </summary>
        /// <param name="DocNameWithExtension"></param>
        /// <returns></returns>
        private string GetDocumentType(string DocNameWithExtension)
        {
            // Maps the extension and the current Office version to a descriptive type string. The
            // checks are substring matches, so ".docx" contains ".doc" and is treated as Word, and
            // ".pptx" likewise as PowerPoint. They are also case-sensitive, so ".DOC" matches
            // nothing. An unmatched extension, OfficeVersion.None or an unlisted version gives
            // null.
            string ext = Path.GetExtension(DocNameWithExtension);
            string strType = null;
            if (ext.Contains(".doc"))
            {
                switch (this._OfficeVersion)
                {
                    case DataStruct.OfficeVersion.None:
                        break;
                    case DataStruct.OfficeVersion.Office2000:
                        strType = "Microsoft Word 2000 Document";
                        break;
                    case DataStruct.OfficeVersion.Office2002:
                        strType = "Microsoft Word XP Document";
                        break;
                    case DataStruct.OfficeVersion.Office2003:
                        strType = "Microsoft Word 2003 Document";
                        break;
                    case DataStruct.OfficeVersion.Office2007:
                        strType = "Microsoft Word 2007 Document";
                        break;
                    default:
                        break;
                }
            }
            if (ext.Contains(".xls"))
            {
                switch (this._OfficeVersion)
                {
                    case DataStruct.OfficeVersion.None:
                        break;
                    case DataStruct.OfficeVersion.Office2000:
                        strType = "Microsoft Excel 2000 Document";
                        break;
                    case DataStruct.OfficeVersion.Office2002:
                        strType = "Microsoft Excel XP Document";
                        break;
                    case DataStruct.OfficeVersion.Office2003:
                        strType = "Microsoft Excel 2003 Worksheet";
                        break;
                    case DataStruct.OfficeVersion.Office2007:
                        strType = "Microsoft Excel 2007 Worksheet";
                        break;
                    default:
                        break;
                }
            }
            if (ext.Contains(".ppt"))
            {
                switch (this._OfficeVersion)
                {
                    case DataStruct.OfficeVersion.None:
                        break;
                    case DataStruct.OfficeVersion.Office2000:
                        strType = "Microsoft PowerPoint 2000 Document";
                        break;
                    case DataStruct.OfficeVersion.Office2002:
                        strType = "Microsoft PowerPoint XP Document";
                        break;
                    case DataStruct.OfficeVersion.Office2003:
                        strType = "Microsoft PowerPoint 2003 Presentation";
                        break;
                    case DataStruct.OfficeVersion.Office2007:
                        strType = "Microsoft PowerPoint 2007 Presentation";
                        break;
                    default:
                        break;
                }
            }
            return strType;
        }

        /// <summary>
        /// Opens the backup dialog modally, whether or not a project is open.
        /// </summary>
        private void PR_Backup_Click(object sender, EventArgs e)
        {
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            DataControlUtility.Restore RestoreForm = new Restore(ProcessFormType.BackUp, true);
            RestoreForm.ShowDialog();
        }

        /// <summary>
        /// Restore is offered only while OpenProID is null. Any other value, including an empty
        /// string, counts as an open project, and the user is asked to close it first.
        /// </summary>
        private void PR_Restore_Click(object sender, EventArgs e)
        {
            if (OpenProID == null)
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                DataControlUtility.Restore RestoreForm = new Restore(ProcessFormType.Restore, true);
                RestoreForm.ShowDialog();
            }
            else
            {
                PRMessageBox.Show(Strings.MsgBoxStr.ReStoreBeforeClose,
                    Strings.MsgBoxStr.InformationTitleMsg,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the project stored as a ProjectInfo in the clicked menu button's Tag. If a
        /// different project is open, the user must confirm closing it. Cancelling, or a close that
        /// fails, leaves the current project open and nothing is opened.
        /// </summary>
        private void CurrentProject_Click(object sender, System.EventArgs e)
        {
            ButtonItem item = sender as ButtonItem;
            if (item != null)
            {
                ProjectInfo proj = item.Tag as ProjectInfo;
                if (proj != null && proj.ProjectID != null)
                {
                    if (OpenProID != null && OpenProID.Length > 0 && OpenProID != proj.ProjectID)
                    {
                        WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DialogResult result = PRMessageBox.Show(Strings.MsgBoxStr.NewProCloseProMsg,
                            Strings.MsgBoxStr.OpenProjectTitleMsg,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                        if (result == DialogResult.OK)
                        {
                            if (!CloseCurrentProject())
                            {
                                return;
                            }
                        }
                        else
                            return;
                    }
                    else if (OpenProID == proj.ProjectID)
                        return;

                    // Reached when no project was open or the previous one closed successfully.
                    OpenProject(proj.ProjectID);
                }
            }
        }
    }
}
