/*
 * Handles the main form's document and project commands: copying, closing, removing and adding
 * documents shown as OfficeTab tabs, opening or creating projects, running the field manager, and
 * start-up. Service calls follow one pattern: a fresh ActionStruct with an ActionID, parameters
 * and State.DataService goes by ref to Prs.ParseService and counts as success only when
 * ActionState comes back as State.FormService; otherwise its message is kept in ErrorMsg for
 * ShowErrorMsg to show once. The shared fields Acs and ParameterData are overwritten by each call.
 * A tab's Name is a project-relative path for project documents, and a full path plus a
 * NonProjectDoc Tag for others.
 */
#region Using directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using FieldManager;
using DataControlUtility;

#endregion

namespace PowerReuseForOffice2007
{
    public partial class PowerReuseForm : System.Windows.Forms.Form
    {
        #region CreateCopies

        /// <summary>
        /// Duplicates the document of the selected tab inside the project folder under a free copy
        /// name and imports the copy into the open project, so it gets its own tab. Nothing happens
        /// when no tab is selected.
        /// </summary>
        private void CreateCopies_Click(object sender, System.EventArgs e)
        {
            if (OfficeTab.SelectedTab != null)
            {

                DataStruct.DocType doctype = DataStruct.PowerReuseUtilities.GetDocType(OfficeTab.SelectedTab.Text);

                // Only for Excel: a workbook preview must be closed first, otherwise the user is
                // told so and no copy is made; other document types go straight to copying.
                if (doctype == DataStruct.DocType.Excel)
                {
                    if (OfficeC.IsExcelPreview())
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.ClosePreViewRequst,
                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                try
                {
                    // Both paths join OpenProPath with the tab's Name, which holds the document's
                    // path relative to the project; the copy name is derived from the source path
                    // and is free at the moment it is chosen.
                    string TargetFileName = UniqueCopyFileName(OpenProPath + OfficeTab.SelectedTab.Name);
                    string SourceFileName = OpenProPath + OfficeTab.SelectedTab.Name;

                    // A copy whose full path is longer than 200 characters is refused before any
                    // file is written, so nothing needs cleaning up on this branch.
                    if (TargetFileName.Length > 200)
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(DataStruct.GetLocalStr.RetrieveLocalizedString("CannotCreateCopies"),
                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // If the source is missing, no copy is made but the import is still attempted
                    // with the target name; a failed import then falls into the cleanup branch
                    // below.
                    if (File.Exists(SourceFileName))
                    {
                        File.Copy(SourceFileName, TargetFileName);
                    }
                    List<string> ListFilename = new System.Collections.Generic.List<string>();
                    ListFilename.Add(TargetFileName);
                    // ImportDocToPro returns null on failure and leaves the service's message in
                    // ErrorMsg; this handler shows no message for that case.
                    List<DataStruct.DocumentRefInfo> ListDri = ImportDocToPro(OpenProID, ListFilename);
                    if (ListDri != null)
                    {
                        
                        // On success a tab is displayed for the returned document references and
                        // the project explorer is refreshed.
                        DisplayOfficeTab(ListDri, OpenProID, true);

                        Refresh_prXplore();
                    }
                    else
                    {
                        // The copy is removed so a failed import leaves no extra file in the
                        // project folder; a failure to delete it is ignored by returning.
                        try
                        {
                            if (File.Exists(TargetFileName))
                            {
                                File.Delete(TargetFileName);
                            }
                        }

                        catch
                        {
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from copying or importing is shown with its own message
                    // instead of leaving the handler.
                    DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    DataStruct.PRMessageBox.Show(ex.Message,
                        DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Returns FileName unchanged when no file exists there; otherwise tries names in the same
        /// folder built from the CopyOf template placed before the file name, until one is free.
        /// The template's "[n]" marker is removed on the first try and becomes "(1)", "(2)" and so
        /// on afterwards. For "C:\P\Docs\a.docx" the folder is "C:\P\Docs" (the 6 characters of
        /// "a.docx" plus the separator are cut off), and each candidate is that folder, a
        /// backslash, the template text, then "a.docx".
        /// </summary>
        private static string UniqueCopyFileName(string FileName)
        {
            string TargetFileName = FileName;
            // The leading backslash rejoins the folder, because Folder is cut without its trailing
            // separator.
            string FixExtensionFilename = "\\" + DataStruct.Strings.MsgBoxStr.CopyOf;
            // The folder is kept as written, as the import service compares the copy's path with its own as text.
            string Folder = FileName.Substring(0, FileName.Length - Path.GetFileName(FileName).Length - 1);
            int i = 0;
            // The loop stops at the first candidate that does not exist; i only grows, so each
            // candidate is tried once.
            while (File.Exists(TargetFileName))
            {
                if (i == 0)
                {
                    TargetFileName = Folder
                        + FixExtensionFilename.Replace("[n]", "")
                        + Path.GetFileName(FileName);
                }
                else
                {
                    TargetFileName = Folder
                        + FixExtensionFilename.Replace("[n]", "(" + i.ToString() + ")")
                        + Path.GetFileName(FileName);
                }

                i++;
            }
            return TargetFileName;
        }
        #endregion

        #region PR_Delete
        /// <summary>
        /// Clears the context menu set on OfficeTab when the document items menu closes.
        /// </summary>
        private void DocItemsMenu_PopupClose(object sender, System.EventArgs e)
        {
            OfficeMenu.SetContextMenuEx(OfficeTab, null);
        }

        // Handle file delete. Close and remove from project.
        private void PR_Delete_Click(object sender, System.EventArgs e)
        {
            // DeleteResult stays None unless the project-document branch asks the user to confirm.
            System.Windows.Forms.DialogResult DeleteResult = System.Windows.Forms.DialogResult.None;
            DevComponents.DotNetBar.TabItem OfficeTab_SelTab = OfficeTab.SelectedTab;
            if (OfficeTab_SelTab != null)
            {
                //1. Non-project document: only close it
                string SeletedTabInfo = (OfficeTab.SelectedTab.Tag as string);

                // The Tag marker set by PR_OpenFile_Click identifies a file opened from outside
                // the project; such a file is only closed, and this branch makes no project
                // service call.
                if (SeletedTabInfo != null && SeletedTabInfo.Contains(DataStruct.Strings.MsgBoxStr.NonProjectDoc))
                {
                    string FileName = OfficeTab_SelTab.Name;
                    DataStruct.ColseResult Result = CloseNonProjectFile(FileName, true);
                    // IOOccupied means the file could not be closed and is reported; UserCanceled
                    // ends the handler before the tab strip is refreshed below.
                    if (Result == DataStruct.ColseResult.IOOccupied)
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.CloseFileFailMsg,
                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else if (Result == DataStruct.ColseResult.UserCanceled)
                        return;
                }
                else
                {
                    //2. Regular data file
                    if (OfficeTab.Tabs.Count > 0)
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DeleteResult = DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.AskForDeleteFileMsg,
                        DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                        if ((DeleteResult == System.Windows.Forms.DialogResult.Yes))
                        {
                            // The full path is used to close the file in Office, while the project
                            // service is given only the bare file name.
                            string currentFileName = OpenProPath + OfficeTab.SelectedTab.Name;

                            List<string> ListFileName = new List<string>();
                            string DelFileName = System.IO.Path.GetFileName(currentFileName);
                            ListFileName.Add(DelFileName);

                            // The tab is removed and the project updated only when Office closes
                            // the file; if closing fails nothing changes and no message is shown.
                            if (OfficeC.CloseFile(currentFileName, false))
                            {
                                OfficeTab.Tabs.Remove(OfficeTab_SelTab);
                                // If the project call fails, the tab has already been removed and
                                // stays removed; a pending service message is preferred, otherwise
                                // a generic failure message is shown.
                                if (DelDocFromProject(OpenProID, ListFileName))
                                {
                                    Refresh_prXplore();
                                }
                                else
                                {
                                    if (ShowErrorMsg(this.ErrorMsg))
                                    {
                                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                        DataStruct.PRMessageBox.Show(ErrorMsg.Msg,
                                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.OperationFailMsg,
                                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                        }
                    }
                }
                //3. applying general rules
                if (OfficeTab.Tabs.Count == 0)
                {
                    // When the last tab is gone, Office is closed and the menus and toolbar are
                    // reset for whichever pane, data or library, is selected.
                    OfficeC.CloseOffices(true);
                    if (PRTab.SelectedTab == DataTab)
                    {
                        DD_MenuToolbarControl();
                    }
                    else if (PRTab.SelectedTab == LibraryTab)
                    {
                        this.MenuToolbarControl((DataStruct.PRTreenode)LibrarytreeView.SelectedNode);
                    }

                }


                // The layout and bars are refreshed on every path that reaches here, including a
                // failed close.
                OfficeTab.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
                OfficeTab.Refresh();
                RefreshAllBars();
            }

        }

        /// <summary>
        /// Returns true only for a non-null message whose IsShowMsg flag is set, and clears that
        /// flag, so two calls on the same message give true and then false.
        /// </summary>
        private bool ShowErrorMsg(DataStruct.PRErrorMsg ErrorMsg)
        {
            bool IsShowError = false;

            if (ErrorMsg != null && ErrorMsg.IsShowMsg)
            {
                IsShowError = true;
                ErrorMsg.IsShowMsg = false; // beause message has been shown once . 
            }
            return IsShowError;
        }

        /// <summary>
        /// Sends COMMAND_DELETE_DOCUMENT with the project ID and the listed document names in one
        /// PM_ProjectCommandParameter. Returns false without calling the service when either
        /// argument is null; otherwise success depends on the service setting ActionState to
        /// FormService, and on failure its message is kept in ErrorMsg.
        /// </summary>
        private bool DelDocFromProject(string ProjectID, List<string> ListDocName)
        {

            if (ProjectID != null && ListDocName != null)
            {
                DataStruct.PM_ProjectCommandParameter pcp = new DataStruct.PM_ProjectCommandParameter();
                pcp.ProjcetID = ProjectID;
                pcp.LSDocumentCode = ListDocName;

                // Acs and ParameterData are form fields shared by the service calls in this file,
                // so each call builds them afresh before ParseService.
                Acs = new DataStruct.ActionStruct();

                ParameterData = new ArrayList();
                ParameterData.Add(pcp);
                Acs.ActionID = DataStruct.ActionID.COMMAND_DELETE_DOCUMENT;
                Acs.ParameterData = ParameterData;
                Acs.ActionState = DataStruct.State.DataService;

                Prs.ParseService(ref Acs);

                if (Acs.ActionState == DataStruct.State.FormService)
                {
                    return true;
                }
                else
                {

                    this.ErrorMsg = Acs.Message as DataStruct.PRErrorMsg;

                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the non-project document in the selected tab to the open project: the file is
        /// closed, filtered by CheckFileVersion, imported and shown in a project tab. Nothing
        /// happens when no project is open.
        /// </summary>
        private void Item_Click(object sender, System.EventArgs e)
        {
            // Add open file support. not in the current project.

            if (OfficeTab.SelectedTab != null && OfficeTab.SelectedTab.Name != null)
            {
                // The tab Name of a non-project document is its full path, set in
                // PR_OpenFile_Click, so this list holds a full path.
                List<string> ListDocFile = new List<string>();
                ListDocFile.Add(OfficeTab.SelectedTab.Name);

                // if there is no project loaded it doesnt make sense;
                if (OpenProID != null && OpenProID.Length > 0)
                {
                    string FileName = OfficeTab.SelectedTab.Name;
                    // The file must be closed before it is imported; if it cannot be closed, or
                    // the user cancels, no import is attempted.
                    DataStruct.ColseResult Result = CloseNonProjectFile(FileName, true);

                    if (Result == DataStruct.ColseResult.IOOccupied)
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.CloseFileFailMsg,
                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    else if (Result == DataStruct.ColseResult.UserCanceled)
                        return;

                    //Get a list without any checked-in files
                    ListDocFile = CheckFileVersion(ListDocFile);

                    // When CheckFileVersion leaves an empty list there is nothing to import and no
                    // message is given.
                    if (ListDocFile.Count > 0)
                    {
                        List<DataStruct.DocumentRefInfo> ListDri = ImportDocToPro(OpenProID, ListDocFile);
                        // Success needs exactly one returned reference, matching the single file
                        // sent; any other count goes to the error branch.
                        if (ListDri != null && ListDri.Count == 1)
                        {
                            DisplayOfficeTab(ListDri, OpenProID, true);

                            DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                            DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.FileHasBeenAddToProject,
                                DataStruct.Strings.MsgBoxStr.InformationTitleMsg);

                            Refresh_prXplore();

                            try
                            {
                                // After a successful import, listed source files whose path
                                // contains the user's Templates folder path are deleted; errors
                                // during deletion are ignored.
                                foreach (string FileIn_ListDocFile in ListDocFile)
                                {
                                    if (System.IO.File.Exists(FileIn_ListDocFile))
                                        if (FileIn_ListDocFile.Contains(System.Environment.GetFolderPath(Environment.SpecialFolder.Templates).ToString())) //if the file is in a template folder 
                                            System.IO.File.Delete(FileIn_ListDocFile);
                                }
                            }
                            catch
                            {
                            }

                        }
                        else
                        {
                            // The error branch shows a message only when the service left one that
                            // has not yet been shown.
                            if (ShowErrorMsg(this.ErrorMsg))
                            {
                                DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                DataStruct.PRMessageBox.Show(ErrorMsg.Msg
                                    , DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK
                                    , MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Sends COMMAND_IMPORT_DOCUMENT with two parameters, the project parameter and then the
        /// list of file names, in that order. Returns the service's DocumentRefInfo list when
        /// ActionState comes back as FormService, otherwise null with the service message stored in
        /// ErrorMsg; a success whose Result is not such a list also yields null.
        /// </summary>
        List<DataStruct.DocumentRefInfo> ImportDocToPro(string ProjectID, List<string> ListDocName)
        {
            List<DataStruct.DocumentRefInfo> ReturnList = null;
            Acs = new DataStruct.ActionStruct();
            ParameterData = new ArrayList();
            DataStruct.PM_ProjectCommandParameter ProCmdPara = new DataStruct.PM_ProjectCommandParameter();
            ProCmdPara.ProjcetID = ProjectID;
            ParameterData.Add(ProCmdPara);
            ParameterData.Add(ListDocName);

            Acs.ParameterData = ParameterData;
            Acs.ActionID = DataStruct.ActionID.COMMAND_IMPORT_DOCUMENT;
            Acs.ActionState = DataStruct.State.DataService;

            Prs.ParseService(ref Acs);

            if (Acs.ActionState == DataStruct.State.FormService)
            {
                ReturnList = Acs.Result as List<DataStruct.DocumentRefInfo>;
            }
            else
            {
                this.ErrorMsg = Acs.Message as DataStruct.PRErrorMsg;
            }
            return ReturnList;
        }

        /// <summary>
        /// OfficeVersion.None leaves the container and _OfficeVersion untouched; any other value is
        /// copied to both, and the suite is set to Office12 in every such case.
        /// </summary>
        void SetContainerOfficeVersion(DataStruct.OfficeVersion OffInfo)
        {
            if (OffInfo == DataStruct.OfficeVersion.None)
            {
                return;
            }
            else
            {
                this.OfficeC.OfficeVersion = OffInfo;
                this._OfficeVersion = OffInfo;
                this.OfficeC.OfficeSuit = DataStruct.OfficeProductVersion.Office12;
            }
        }




        /// <summary>
        /// Runs no new thread: it queues OpenProject for the given ID on the form's message loop
        /// through BeginInvoke and returns at once, discarding any exception from queueing. The
        /// delegate is stored in openProjectByIdHandler, replacing any earlier one.
        /// </summary>
        void OpenProThread(string ProjectID)
        {
            // The lambda captures ProjectID, so the queued call opens the project chosen at call
            // time.
            openProjectByIdHandler = new OpenProjectByID(() => OpenProject(ProjectID));
            try
            {
                this.BeginInvoke(openProjectByIdHandler);

            }
            catch
            {

            }
        }

        #region PR_OpenFile

        /// <summary>
        /// Opens one Office document chosen by the user. A file failing the write check is refused;
        /// an Excel file is refused if a tab already has the same file name or a workbook preview
        /// is showing; a file already in the project's document folder selects its existing tab
        /// instead. Any other file gets a new non-project tab.
        /// </summary>
        private void PR_OpenFile_Click(object sender, System.EventArgs e)
        {

            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.Filter = this.VersionControl.OfficeDocFilter;
            openFileDialog1.Title = DataStruct.Strings.MsgBoxStr.OpenNonProFileTitle;
            openFileDialog1.Multiselect = false;
            openFileDialog1.RestoreDirectory = true;
            DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The Office container is made visible before the document is shown in it.
                if (!OfficeC.Visible)
                {
                    this.OfficeC.Visible = true;
                }

                string FileName = openFileDialog1.FileName;

                if (FileName != null && System.IO.File.Exists(FileName))
                {
                    // CheckFileCanWrite gates everything below: a file that fails it gets the
                    // read-only message and no tab.
                    if (DataStruct.PowerReuseUtilities.CheckFileCanWrite(FileName))
                    {
                        DataStruct.DocType doctype = DataStruct.PowerReuseUtilities.GetDocType(FileName);
                        if (doctype == DataStruct.DocType.Excel)
                        {
                            try
                            {
                                // Tabs are matched by file name only, so two workbooks with the
                                // same name in different folders count as the same; errors while
                                // scanning the tabs are ignored and opening continues.
                                foreach (DevComponents.DotNetBar.TabItem ti in OfficeTab.Tabs)
                                {
                                    string FileName_Short = System.IO.Path.GetFileName(FileName);
                                    if (System.IO.Path.GetFileName(ti.Name) == FileName_Short)
                                    {
                                        DataStruct.PRMessageBox.Show(
                                            DataStruct.Strings.MsgBoxStr.TheSameExcelHasOpened.Replace("{[n]}", FileName_Short)
                                            , DataStruct.Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                            }
                            catch
                            {
                            }

                            if (OfficeC.IsExcelPreview())
                            {
                                DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                DataStruct.PRMessageBox.Show(
                                    DataStruct.Strings.MsgBoxStr.ExcelPreViewing,
                                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        if (OpenProID != null && OpenProID.Length > 0)
                        {
                            // A file lying in the project's document folder is not opened as a
                            // non-project document; its project tab, keyed by
                            // ProjectDocumentFolder, a backslash and the file name, is selected
                            // instead.
                            if (Directory.Exists(OpenProPath + ProjectDocumentFolder))
                            {
                                string[] file_entries = Directory.GetFiles(OpenProPath + ProjectDocumentFolder);
                                foreach (string file_entry_full_path in file_entries)
                                {
                                    // Equals compares the full paths exactly, so a difference in
                                    // letter case or path form means no match and the file opens
                                    // as a non-project document.
                                    if (file_entry_full_path.Equals(FileName))
                                    {
                                        string fileName = ProjectDocumentFolder + "\\" + System.IO.Path.GetFileName(FileName);

                                        OfficeTab.SelectedTab = OfficeTab.Tabs[fileName];
                                        ShowOffice();
                                        return;
                                    }
                                }
                            }
                        }

                        // The new tab's Name is the full path and its Tag holds the NonProjectDoc
                        // marker, which PR_Delete_Click relies on; the displayed text appends the
                        // same marker to the file name.
                        DevComponents.DotNetBar.TabItem TabOpenFile = new DevComponents.DotNetBar.TabItem();
                        TabOpenFile.Text = System.IO.Path.GetFileName(FileName) + " " + DataStruct.Strings.MsgBoxStr.NonProjectDoc;
                        TabOpenFile.Name = FileName;
                        TabOpenFile.Tag = DataStruct.Strings.MsgBoxStr.NonProjectDoc;
                        OfficeTab.Tabs.Add(TabOpenFile);
                        OfficeTab.SelectedTab = TabOpenFile;

                        TabOpenFile.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DocTab_MouseDown);
                        TabOpenFile.Click += new System.EventHandler(this.DocTab_Click);
                    }

                    else
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.CanNotOpenReadOnlyFile,
                            DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            // Reached when the dialog is cancelled or a tab was added or selected by the non-Excel
            // path; the early returns above skip it.
            Activate();
            this.Refresh();
        }

        #endregion

        #region PR_OpenProject

        /// <summary>
        /// Lets the user pick a project file and opens it through OpenProjectByXML, accepting names
        /// ending in .use or .usz in any letter case. With a project open, a file in a folder other
        /// than OpenProPath needs confirmation and a successful CloseCurrentProject first; a file
        /// in the same folder is not opened.
        /// </summary>
        private void PR_OpenProject_Click(object sender, System.EventArgs e)
        {

            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Filter = "PowerReuse File (*.use)|*.use";
            openFileDialog1.Title = DataStruct.Strings.MsgBoxStr.OpenProjectTitleMsg;
            openFileDialog1.RestoreDirectory = true;
            // On the first start the dialog opens in the Sample folder under the default project
            // path.
            if (IsPRFirstStart)
            {
                openFileDialog1.InitialDirectory = DataStruct.PowerReuseUtilities.DefaultProPath + "\\Sample";
            }
            openFileDialog1.Multiselect = false;


            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string FileName = openFileDialog1.FileName;
                if (OpenProID != null && OpenProID.Length > 0)
                {
                    // The chosen file's folder is compared as text with OpenProPath.
                    if (OpenProPath != System.IO.Path.GetDirectoryName(FileName))
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        System.Windows.Forms.DialogResult res = DataStruct.PRMessageBox.Show(
                            DataStruct.Strings.MsgBoxStr.NewProCloseProMsg2
                            , DataStruct.Strings.MsgBoxStr.OpenProjectTitleMsg, MessageBoxButtons.OKCancel
                            , MessageBoxIcon.Information);

                        if (res == System.Windows.Forms.DialogResult.OK)
                        {
                            // If the current project cannot be closed, the handler returns without
                            // opening anything and without calling Activate.
                            if (CloseCurrentProject())
                            {
                                if (FileName.ToLower().EndsWith(".use") || FileName.ToLower().EndsWith(".usz"))
                                {
                                    OpenProjectByXML(FileName);
                                }
                                else
                                {
                                    DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                                    DataStruct.PRMessageBox.Show(
                                        DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg
                                        , DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                }
                else
                {
                    if (FileName.ToLower().EndsWith(".use") || FileName.ToLower().EndsWith(".usz"))
                    {
                        OpenProjectByXML(FileName);
                    }
                    else
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(
                            DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg
                            , DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            Activate();
        }
        #endregion

        #region PR_FM
        /// <summary>
        /// Opens the field manager for the open project, creating the form only when there is none
        /// or it has been disposed, so one instance is reused. Settings are saved before it is
        /// shown; the pane and settings are reloaded after ShowDialogWith returns, then the menus
        /// are reset for the selected pane. Nothing happens without an open project.
        /// </summary>
        private void PR_FM_Click(object sender, System.EventArgs e)
        {
            if (!String.IsNullOrEmpty(OpenProID))
            {
                // Focus moves to PRPanel before the field manager is shown.
                this.ActiveControl = this.PRPanel;

                if (this.FieldManagerForm == null || FieldManagerForm.IsDisposed)
                {
                    this.FieldManagerForm = new FieldManager.FieldManager();
                }

                this.FieldManagerForm.Owner = this;

                this.FieldManagerForm.ProjectID = this.OpenProID;

                // Handlers are removed before being added, so a reused form keeps one subscription
                // per handler.
                FieldManagerForm.FMChangeEvent -= new FieldManager.FieldManager.FieldManageChange(DD_FieldEditfrm_FieldEditedEvent);
                FieldManagerForm.DeleteFieldEvent -= new FieldManager.FieldManager.FieldManageOperator(DD_FieldManagerForm_DeleteFieldEvent);
                FieldManagerForm.DeleteFolderEvent -= new FieldManager.FieldManager.FieldManageOperator(FieldManagerForm_DeleteFolderEvent);
                FieldManagerForm.FMChangeEvent += new FieldManager.FieldManager.FieldManageChange(DD_FieldEditfrm_FieldEditedEvent);
                FieldManagerForm.DeleteFieldEvent += new FieldManager.FieldManager.FieldManageOperator(DD_FieldManagerForm_DeleteFieldEvent);
                FieldManagerForm.DeleteFolderEvent += new FieldManager.FieldManager.FieldManageOperator(FieldManagerForm_DeleteFolderEvent);

                this.SavePRDataSetting();
                DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                // Username, Organization and ProductID are passed in with the call, and the owner
                // and project ID are set on the form above.
                this.FieldManagerForm.ShowDialogWith(this.Username, this.Organization, this.ProductID);

                this.DD_LoadPRPane();
                LoadPRDataSetting();

 

                if (PRTab.SelectedTab == DataTab)
                {
                    DD_MenuToolbarControl();
                }
                else
                {
                    this.MenuToolbarControl(LibrarytreeView.SelectedNode as DataStruct.PRTreenode);
                }
                bar1.Refresh();
            }
        }

        void FieldManagerForm_AddFolderEvent(FM_OperateEventArgs e)
        {

        }

        void FieldManagerForm_AddFieldEvent(FM_OperateEventArgs e)
        {

        }

        /// <summary>
        /// For a deleted folder, removes from Office the dynamic content of each field item
        /// directly under the folder node. Each item's DataID is converted to an int, turned into a
        /// tag ID by MakePPTID and passed with the item's Summary and the IsDeleteInOffice flag to
        /// DeleteDynamic; a failed deletion shows a message and the loop goes on. A null folder
        /// node shows an error instead.
        /// </summary>
        void FieldManagerForm_DeleteFolderEvent(FM_OperateEventArgs e)
        {
            TreeNode Node = e.FolderNode;
            bool IsDeleteInOffice = e.IsDeleteInOffice;

            if (Node != null)
            {
                DataStruct.CategoryInfo Cat = Node.Tag as DataStruct.CategoryInfo;

                // Only a node tagged with CategoryInfo is treated as a folder; any other node is
                // ignored without a message.
                if (Cat != null)
                {
                    foreach (TreeNode ItemNode in Node.Nodes)
                    {
                        if (ItemNode != null && ItemNode.Tag != null)
                        {
                            DataStruct.ItemDataInfo idataInfo = ItemNode.Tag as DataStruct.ItemDataInfo;
                            if (idataInfo != null)
                            {
                                // Convert.ToInt32 throws when DataID cannot be read as a whole
                                // number.
                                int FieldID = Convert.ToInt32(idataInfo.DataID);
                                string TagID = null, TagCtrlId = null;
                                // TagCtrlId is produced here but only TagID is passed on.
                                DataStruct.PowerReuseUtilities.MakePPTID(FieldID, out TagID, out TagCtrlId);
                                bool Result = OfficeC.DeleteDynamic(TagID, idataInfo.Summary, IsDeleteInOffice);
                                if (!Result)
                                {
                                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._DD_Error_CreateWordMLFileNameFailed);
                                }
                            }//Idatainfo!= null
                        }//ItemNode
                    }//foreach
                }
            }
            else
            {
                DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                DataStruct.PRMessageBox.Show(
                    DataStruct.Strings.MsgBoxStr._DD_Error_DeleteAllDynamicDataInContainer,
                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                    , MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Removes one field's dynamic content from Office in the same way as the folder handler
        /// does per item; it acts only when both the item and its folder node are present, and
        /// otherwise does nothing, without a message.
        /// </summary>
        void DD_FieldManagerForm_DeleteFieldEvent(FM_OperateEventArgs e)
        {
            DataStruct.ItemDataInfo ItemInfo = e.Item;
            TreeNode Node = e.FolderNode;
            bool IsDeleteInOffice = e.IsDeleteInOffice;

            if (ItemInfo != null && Node != null)
            {
                int FieldID = Convert.ToInt32(ItemInfo.DataID);
                string TagID = null, TagCtrlId = null;
                DataStruct.PowerReuseUtilities.MakePPTID(FieldID, out TagID, out TagCtrlId);
                bool Result = OfficeC.DeleteDynamic(TagID, ItemInfo.Summary, IsDeleteInOffice);
                if (!Result)
                {
                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._DD_Error_CreateWordMLFileNameFailed);
                }
            }
        }


        /// <summary>
        /// this function finds the dotnetbar gui controls corresponding to the current node;
        /// </summary>
        public NavigationPanePanel DD_FindPanePanel(TreeNode Node, NavigationPane NavPane)
        {
            NavigationPanePanel panel = null;
            // Node is dereferenced without a check, so callers must pass a non-null node; a node
            // not tagged with CategoryInfo yields null.
            DataStruct.CategoryInfo CateginNode = Node.Tag as DataStruct.CategoryInfo;
            if (CateginNode != null)
            {
                // Panels are matched by the CategoryID of the CategoryInfo in their parent
                // button's Tag; the first match wins and null is returned when none matches.
                foreach (Control control in NavPane.Controls)
                {
                    if (control is NavigationPanePanel)
                    {
                        ButtonItem bttItem = (control as NavigationPanePanel).ParentItem;
                        if (bttItem != null && bttItem.Tag != null)
                        {
                            DataStruct.CategoryInfo CateGory = bttItem.Tag as DataStruct.CategoryInfo;
                            if (CateGory != null &&
                                CateGory.CategoryID == CateginNode.CategoryID)
                            {

                                panel = control as NavigationPanePanel;
                                break;
                            }

                        }
                    }
                }
            }

            return panel;

        }

        /// <summary>
        /// Returns the first grid row whose Tag is an ItemDataInfo with the same DataID as the
        /// node's item, or null when the node, its item, the grid or its rows are missing or
        /// nothing matches.
        /// </summary>
        public DataGridViewRow DD_FindeDGVRow(TreeNode ItemNode, DevComponents.DotNetBar.Controls.DataGridViewX DGV)
        {
            DataGridViewRow row = null;
            if (ItemNode != null)
            {


                DataStruct.ItemDataInfo ItemData = ItemNode.Tag as DataStruct.ItemDataInfo;
                if (ItemData != null)
                {

                    if (DGV != null && DGV.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow DGVRow in DGV.Rows)
                        {
                            DataStruct.ItemDataInfo idataInfo = DGVRow.Tag as DataStruct.ItemDataInfo;
                            if (idataInfo != null && idataInfo.DataID == ItemData.DataID)
                            {
                                row = DGVRow;
                                break;
                            }

                        }
                    }
                }
            }

            return row;
        }

        #endregion

        #region PR_NewProject

        /// <summary>
        /// Shows the new-project dialog and queues the created project's opening through
        /// OpenProThread. With a project open, the user must confirm and CloseCurrentProject must
        /// succeed before the dialog is shown; cancelling the confirmation or the dialog leaves the
        /// current state as it is.
        /// </summary>
        private void PR_NewProject_Click(object sender, System.EventArgs e)
        {
            if (OpenProID != null && OpenProID.Length > 0)
            {
                DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                System.Windows.Forms.DialogResult Result = DataStruct.PRMessageBox.Show(
                    DataStruct.Strings.MsgBoxStr.NewProCloseProMsg
                    , DataStruct.Strings.MsgBoxStr.NewProjectTitleMsg
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

                if (Result == System.Windows.Forms.DialogResult.OK)
                {
                    if (CloseCurrentProject())
                    {
                        DataControlUtility.NewProject newproject = new NewProject(_OfficeVersion);
                        if (newproject.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            DataStruct.ReturnProjectResult returnProject = newproject.Result;

                            string ProID = returnProject.ProjectID;  //GUID

                            // If OpenProID is still set after the dialog, CloseCurrentProject is
                            // called again, and a failure there stops the new project from being
                            // opened.
                            if (OpenProID != null)
                            {
                                //close last not-null project
                                if (!CloseCurrentProject())
                                {
                                    return;
                                }
                            }

                            // A null project ID in the dialog result means nothing is opened.
                            if ((ProID != null))
                            {
                                OpenProThread(ProID);
                            }
                        }
                    }
                }
            }
            else
            {
                DataControlUtility.NewProject newproject = new NewProject(_OfficeVersion);
                if (newproject.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DataStruct.ReturnProjectResult returnProject = newproject.Result;

                    string ProID = returnProject.ProjectID;  //GUID

                    if ((ProID != null))
                    {
                        OpenProThread(ProID);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts the application service and sets up the form. Only when COMMAND_START_POWERREUSE
        /// ends in FormService are the Office version, bars, shared memory, toolbar icons and
        /// recent-projects menu set up and a start project handled; clipboard viewing, settings,
        /// watching, the timer and the shortcut manager are set up either way.
        /// </summary>
        private void PowerReuseForm_Load(object sender, System.EventArgs e)
        {

            DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // The title's [MajorVersion] placeholder is replaced with the product version
            // constant.
            this.Text = this.Text.Replace("[MajorVersion]", DataStruct.Strings.ConstVariablesStr.ProductVersion);
            Registered = this.HasRegistered();

            DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // Prs is created with the window handle here, before the first service call in this
            // method; the other handlers in this file also call through it.
            Prs = new PRApplicationlib.PRService(this.Handle.ToInt32());
            ArrayList ParaData = new ArrayList();
            // The start command receives the application's startup folder as its only parameter.
            ParaData.Add(Application.StartupPath);
            Acs = new DataStruct.ActionStruct();
            Acs.ActionID = DataStruct.ActionID.COMMAND_START_POWERREUSE;
            Acs.ActionState = DataStruct.State.DataService;
            Acs.ParameterData = ParaData;
            Prs.ParseService(ref Acs);


            if (Acs.ActionState == DataStruct.State.FormService)
            {
                SetContainerOfficeVersion(VersionControl.Version);
                this.RefreshAllBars();                             //Main Window Bars Refresh
                // Memory Share data  OPEN
                if (SMData.Init(DataStruct.ShareMenmoryType.OpenDataMappFile) == 0)
                {
                    //Get Handle Form
                    IntPtr myHandle = this.Handle;
                    // Runs only when SMData.Init returns 0; the form's window handle, as text
                    // converted by Str2Arr, is written to the shared memory.
                    byte[] bArr = Str2Arr(myHandle.ToString());

                    SMData.Write(bArr, bArr.Length);
                }

                SetToolBarIcon();


                // The start command's Result is read as the list of recent projects; anything else
                // leaves the menu unchanged.
                List<DataStruct.ProjectInfo> ProList = Acs.Result as List<DataStruct.ProjectInfo>;
                if (ProList != null && ProList.Count > 0)
                {
                    int CurrentPro_COUNT = ProList.Count;
                    // The loop runs from the last project to the first and inserts each at
                    // sub-item index 13, so each insert pushes the later ones down and the menu
                    // ends in list order. For three projects, project 3 goes in at 13, then 2 at
                    // 13 pushing 3 to 14, then 1 at 13, giving 1, 2, 3 with mnemonics &1, &2, &3;
                    // project 1 also begins a group.
                    for (int i = CurrentPro_COUNT - 1; i >= 0; i--)
                    {
                        int j = i + 1;
                        ButtonItem tempCurrentPro = new ButtonItem(ProList[i].ProjectPath, "&" + j + " " + ProList[i].ProjectName);
                        // The Tag holds the ProjectInfo that CurrentProject_Click receives through
                        // the clicked item.
                        tempCurrentPro.Tag = ProList[i];
                        tempCurrentPro.Click += new EventHandler(CurrentProject_Click);
                        this.BIFile.SubItems.Add(tempCurrentPro, 13);
                        if (i == 0) tempCurrentPro.BeginGroup = true;
                    }
                }

                // With no project manager open and no path given, the start-form flag is set,
                // which later skips BeginRegistry and PR_PRLoad. A given path is opened only when
                // it ends in lower-case .use; any other path, including .usz, gets the
                // not-our-project message.
                if (!IsPMOpen && UsePath == null)
                {
                    _IsStartForm = true;
                }
                else if (UsePath != null && !IsPMOpen)
                {
                    if (UsePath.EndsWith(".use"))
                    {
                        this.OpenProjectByXML(UsePath);
                    }
                    else
                    {
                        DataStruct.WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                        DataStruct.PRMessageBox.Show(
                            DataStruct.Strings.MsgBoxStr.NotOurProjectFileMsg
                            , DataStruct.Strings.MsgBoxStr.InformationTitleMsg
                            , MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                }
            }

            // The form joins the clipboard viewer chain, and the handle of the next viewer
            // returned by that call is kept in NextClipbrdViewer.
            NextClipbrdViewer = DataStruct.WinAPI.SetClipboardViewer(this.Handle);
            LoadPowerReuseFormSetting();
            StartWatch();

            // BeginRegistry and PR_PRLoad run only when the start-form flag was not set.
            if (!_IsStartForm)
            {
                BeginRegistry();
                PR_PRLoad();
            }


            timer2.Enabled = true;

            // The shortcut key manager is given the cut, copy and paste buttons.
            ISCManager = new DataStruct.ShortCutKeyManager(new ButtonItem[] { PR_Cut, PR_Copy, PR_Paste });
        }
    }
}
