/*
 * Backs up or restores configuration files, project documents and content-library files on a
 * worker thread. It reports to a progress form only through that form's Invoke. Working asks
 * PRService for the file lists, counts the selected files and copies them category by category.
 * After each file it polls a stop event, and it either reports WorkingFinished or, on cancel, sets
 * the stopped event. During a restore it can block on an answer gate that Ansert releases from
 * another thread. The reply is shared through _IsRestore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataStruct;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// Working is written to run off the UI thread. Every call into the form goes through Invoke,
    /// so the worker waits until each UI handler has returned.
    /// </summary>
    public class DataBackupThread
    {
        /// <summary>
        /// Supplies the mode (IsBakup), the three category flags, the destination root DesPath and,
        /// for a restore, the source BakupPath.
        /// </summary>
        private readonly BakupRestoreType _DataRestoreParemeter;
        /// <summary>
        /// Owned by the caller and polled without blocking after each file, so a cancel takes
        /// effect at the next file boundary, not in the middle of a copy.
        /// </summary>
        private readonly ManualResetEvent _EventStop;
        /// <summary>
        /// Set by the worker only on its cancel exits. A normal end invokes WorkingFinished instead
        /// and leaves this event untouched.
        /// </summary>
        private readonly ManualResetEvent _EventStopped;
        /// <summary>
        /// Provides UpdateInfoEvent, AskForDlg and WorkingFinished. These are passed to Invoke so
        /// they run on the form's thread.
        /// </summary>
        private readonly IBackupRestoreForm _ProgressForm;
        /// <summary>
        /// Gate for the project question. The worker blocks on it after AskForDlg, and Ansert sets
        /// it once the answer is stored.
        /// </summary>
        private readonly ManualResetEvent _ShowAnser;
        /// <summary>
        /// Rebuilt for every service request. ParseService fills ActionState and Result through the
        /// ref parameter.
        /// </summary>
        private ActionStruct Acs;
        /// <summary>
        /// Holds the answer to the last project question. It is written by Ansert on another thread
        /// and read by the worker once the gate opens.
        /// </summary>
        private bool _IsRestore = true;
        /// <summary>
        /// Set when a file could not be copied; the finish then reports a failure.
        /// </summary>
        private bool _CopyFailed;
        /// <summary>
        /// Service endpoint for the file-list requests and for registering restored projects.
        /// </summary>
        private PRService Prs = new PRService();

        /// <summary>
        /// The two events belong to the caller. The worker only reads eventStop and only sets
        /// eventStopped.
        /// </summary>
        public DataBackupThread(ManualResetEvent eventStop, ManualResetEvent eventStopped, IBackupRestoreForm form,
            BakupRestoreType DataRestoreParemeter)
        {
            _ShowAnser = new ManualResetEvent(true);
            _EventStop = eventStop;
            _EventStopped = eventStopped;
            _ProgressForm = form;
            _DataRestoreParemeter = DataRestoreParemeter;
        }

        /// <summary>
        /// Entry point for the worker thread. It runs the whole backup or restore once and returns
        /// early on cancel.
        /// </summary>
        public void Working()
        {
            // FileQty is the total of the selected files, sent with each progress update.
            // FileIndex is the running 1-based position in that total.
            var FileQty = 0;
            var FileIndex = 0;
            var strDesFile = "";
            const string strBreakSlash = "\t\n";
            var sbsb = new StringBuilder();
            // With no parameter object nothing is copied, and neither WorkingFinished nor
            // _EventStopped is signalled.
            if (_DataRestoreParemeter != null)
            {
                // The destination root in both modes. During a restore it is also where projects
                // are rebuilt as DesPath\ProjectName.
                strDesFile = _DataRestoreParemeter.DesPath;
                // Backup branch: copies live files into DesPath under Configuration, Projects and
                // ContentLibrary subfolders.
                if (_DataRestoreParemeter.IsBakup)
                {
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.GetBackUpRestoreFileSystemDataByRestorePair;
                    Acs.ParameterData = _DataRestoreParemeter;
                    Acs.ActionState = State.Request;
                    Acs.Result = null;
                    // On success the result is an ArrayList with config file paths at index 0,
                    // projects at index 1 and content-library file paths at index 2. If the
                    // request does not succeed, nothing is copied but WorkingFinished is still
                    // reported.
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.Success)
                    {
                        var LSResult = Acs.Result as ArrayList;
                        if ((LSResult != null) && (LSResult.Count > 0))
                        {
                            var LSProjects = new List<ProjectInfoDocument>();
                            // Only categories whose flag is set add to FileQty or get a list.
                            // Unselected lists stay empty, so their copy loops do nothing.
                            if (_DataRestoreParemeter.Projects && (LSResult[1] != null))
                            {
                                LSProjects = LSResult[1] as List<ProjectInfoDocument>;
                                if ((LSProjects != null) && (LSProjects.Count > 0))
                                    foreach (var projectItem in LSProjects)
                                    {
                                        var Project = projectItem;
                                        if ((Project.LSDocuments != null) && (Project.LSDocuments.Count > 0))
                                            FileQty += Project.LSDocuments.Count;
                                    }
                            }
                            var Contents = new List<string>();
                            if (_DataRestoreParemeter.Configuration && (LSResult[0] != null))
                            {
                                Contents = LSResult[0] as List<string>;
                                if ((Contents != null) && (Contents.Count > 0)) FileQty += Contents.Count;
                            }
                            var LSContentLibrary = new List<string>();
                            if (_DataRestoreParemeter.ContensLibrary && (LSResult[2] != null))
                            {
                                LSContentLibrary = LSResult[2] as List<string>;
                                if ((LSContentLibrary != null) && (LSContentLibrary.Count > 0))
                                    FileQty += LSContentLibrary.Count;
                            }
                            // Configuration files are flattened into DesPath\Configuration by file
                            // name alone, so two sources with the same name overwrite each other.
                            if ((Contents != null) && (Contents.Count > 0))
                                foreach (var configFile in Contents)
                                {
                                    var strTem = configFile;
                                    FileIndex++;
                                    try
                                    {
                                        var strName = strTem;
                                        sbsb.Append(strName + strBreakSlash);
                                        var strTemDis = strDesFile + "\\Configuration\\" + Path.GetFileName(strTem);
                                        // Progress is raised before the copy, so the form shows
                                        // the file that is being copied.
                                        _ProgressForm.Invoke(_ProgressForm.UpdateInfoEvent, strName, FileQty, FileIndex);
                                        CertificationDirectory(strTemDis);
                                        File.Copy(strTem, strTemDis, true);
                                        // A cancel during the configuration step leaves the files
                                        // already copied in DesPath, unlike the two later steps.
                                        if (_EventStop.WaitOne(0, true))
                                        {
                                            _EventStopped.Set();
                                            return;
                                        }
                                    }
                                    catch
                                    {
                                        // A failed file ends only this category's loop. The
                                        // project and library steps still run, and the flag turns
                                        // the final report into a failure.
                                        _CopyFailed = true;
                                        break;
                                    }
                                }
                            // Projects are copied document by document from each
                            // ProjectInfoDocument's LSDocuments list.
                            if ((LSProjects != null) && (LSProjects.Count > 0))
                                foreach (var Ps in LSProjects)
                                    if ((Ps.LSDocuments != null) && (Ps.LSDocuments.Count > 0))
                                        foreach (var document in Ps.LSDocuments)
                                        {
                                            var strTem = document;
                                            FileIndex++;
                                            try
                                            {
                                                var strName = strTem;
                                                sbsb.Append(strName + strBreakSlash);
                                                // The kept tail starts at the project folder name.
                                                // For example, ProjectPath "C:\W\Alpha" (10 chars)
                                                // and ProjectName "Alpha" (5) remove 5 chars, so
                                                // "C:\W\Alpha\Doc\a.docx" goes to
                                                // DesPath\Projects\Alpha\Doc\a.docx.
                                                var strTemDis = strDesFile + "\\Projects\\" +
                                                                strTem.Remove(0, Ps.ProjectPath.Length - Ps.ProjectName.Length);
                                                _ProgressForm.Invoke(_ProgressForm.UpdateInfoEvent,
                                                    "Project:" + Ps.ProjectName + strName, FileQty, FileIndex);
                                                CertificationDirectory(strTemDis);
                                                File.Copy(strTem, strTemDis, true);
                                                if (_EventStop.WaitOne(0, true))
                                                {
                                                    try
                                                    {
                                                        // Cancelling here deletes the whole destination
                                                        // root, including configuration files copied
                                                        // earlier. A failed delete is ignored so the stopped
                                                        // event is still set.
                                                        Directory.Delete(strDesFile, true);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                    _EventStopped.Set();
                                                    return;
                                                }
                                            }
                                            catch
                                            {
                                                _CopyFailed = true;
                                                break;
                                            }
                                        }
                            if ((LSContentLibrary != null) && (LSContentLibrary.Count > 0))
                            {
                                // Directory that holds the content-library XML. Source files are
                                // expected to sit below it.
                                var PathContentLibrary = Path.GetDirectoryName(PowerReuseUtilities.ContentLiberyXmlPath);
                                foreach (var libraryFile in LSContentLibrary)
                                {
                                    var strTem = libraryFile;
                                    FileIndex++;
                                    try
                                    {
                                        var strName = strTem;
                                        sbsb.Append(strName + strBreakSlash);
                                        // The library directory and its trailing separator are cut
                                        // off. For example, library directory "C:\Lib" and file
                                        // "C:\Lib\Sub\x.xml" lose 7 chars, giving
                                        // DesPath\ContentLibrary\Sub\x.xml.
                                        var strTemDis = strDesFile + "\\ContentLibrary\\" +
                                                        strTem.Remove(0, PathContentLibrary.Length + 1);
                                        _ProgressForm.Invoke(_ProgressForm.UpdateInfoEvent, strName, FileQty, FileIndex);
                                        CertificationDirectory(strTemDis);
                                        File.Copy(strTem, strTemDis, true);
                                        if (_EventStop.WaitOne(0, true))
                                        {
                                            try
                                            {
                                                // Same cancel rule as the project step: the
                                                // destination root is removed, and a failed delete
                                                // is ignored.
                                                Directory.Delete(strDesFile, true);
                                            }
                                            catch
                                            {
                                            }
                                            _EventStopped.Set();
                                            return;
                                        }
                                    }
                                    catch
                                    {
                                        _CopyFailed = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Restore branch: reads a backup folder and writes its content back to the
                    // live locations and to DesPath.
                    var LastPath = _DataRestoreParemeter.BakupPath;
                    var LSConfig = new List<string>();
                    var LSContentLibrary = new List<string>();
                    var LSProjects = new List<ProjectInfoDocument>();
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.BackUpRestoreFileSystemByRestorePair;
                    // Here the request carries only the backup path. The result uses the same
                    // three-slot ArrayList layout as the backup request.
                    Acs.ParameterData = LastPath;
                    Acs.ActionState = State.Request;
                    Acs.Result = null;
                    Prs.ParseService(ref Acs);
                    if (Acs.ActionState == State.Success)
                    {
                        var LSResult = Acs.Result as ArrayList;
                        if ((LSResult != null) && (LSResult.Count > 0))
                        {
                            if (_DataRestoreParemeter.Projects && (LSResult[1] != null))
                            {
                                LSProjects = LSResult[1] as List<ProjectInfoDocument>;
                                if ((LSProjects != null) && (LSProjects.Count > 0))
                                    foreach (var projectItem in LSProjects)
                                    {
                                        var Project = projectItem;
                                        if ((Project.LSDocuments != null) && (Project.LSDocuments.Count > 0))
                                            FileQty += Project.LSDocuments.Count;
                                    }
                            }
                            if (_DataRestoreParemeter.Configuration && (LSResult[0] != null))
                            {
                                LSConfig = LSResult[0] as List<string>;
                                if ((LSConfig != null) && (LSConfig.Count > 0)) FileQty += LSConfig.Count;
                            }
                            if (_DataRestoreParemeter.ContensLibrary && (LSResult[2] != null))
                            {
                                LSContentLibrary = LSResult[2] as List<string>;
                                if ((LSContentLibrary != null) && (LSContentLibrary.Count > 0))
                                    FileQty += LSContentLibrary.Count;
                            }
                            // The configuration step is guarded by its flag a second time,
                            // although LSConfig is already empty when the flag is clear.
                            if (_DataRestoreParemeter.Configuration)
                            {
                                if ((LSConfig != null) && (LSConfig.Count > 0))
                                    foreach (var configFile in LSConfig)
                                    {
                                        var strTem = configFile;
                                        FileIndex++;
                                        try
                                        {
                                            var strName = strTem;
                                            sbsb.Append(strName + strBreakSlash);
                                            // Only files whose path contains SystemConfig.xml are
                                            // copied, over the live system configuration. Other
                                            // configuration files are still counted in the
                                            // progress but are skipped.
                                            if (strTem.Contains("SystemConfig.xml"))
                                            {
                                                // The fixed live path of the system configuration
                                                // file is the copy target, whatever folder the
                                                // backup entry sits in.
                                                var strTemDis = PowerReuseUtilities.SystemConfigXMLPath;
                                                _ProgressForm.Invoke(_ProgressForm.UpdateInfoEvent, strName, FileQty,
                                                    FileIndex);
                                                CertificationDirectory(strTemDis);
                                                File.Copy(strTem, strTemDis, true);
                                            }
                                            if (_EventStop.WaitOne(0, true))
                                            {
                                                _EventStopped.Set();
                                                return;
                                            }
                                        }
                                        catch
                                        {
                                            _CopyFailed = true;
                                            break;
                                        }
                                    }
                            }
                            // Library files go back below the live library directory. Files that
                            // already exist there can prompt the user.
                            if (_DataRestoreParemeter.ContensLibrary && (LSContentLibrary != null) &&
                                (LSContentLibrary.Count > 0))
                            {
                                var PathContentLibrary = Path.GetDirectoryName(PowerReuseUtilities.ContentLiberyXmlPath);
                                // mac keeps the last chosen conflict action. bolApply records that
                                // the choice should be reused for the rest of the loop.
                                var mac = DataStruct.ActionType.None;
                                var bolApply = false;
                                foreach (var libraryFile in LSContentLibrary)
                                {
                                    // Takes everything after the first "\ContentLibrary\" in the
                                    // backup path. For example, "D:\Bak\ContentLibrary\A\b.xml"
                                    // yields "A\b.xml", which is placed under the live library
                                    // directory.
                                    var name =
                                        libraryFile.Substring(
                                            libraryFile.IndexOf("\\ContentLibrary\\") +
                                            "\\ContentLibrary\\".Length,
                                            libraryFile.Length - libraryFile.IndexOf("\\ContentLibrary\\") -
                                            "\\ContentLibrary\\".Length);
                                    var des = PathContentLibrary + "\\" + name;
                                    try
                                    {
                                        if (File.Exists(des))
                                        {
                                            // UniqueName gives the first free numbered variant of
                                            // the target name, and it is handed to the dialog by
                                            // ref.
                                            var newName = UniqueName(des);
                                            // Once bolApply is true, later conflicts are settled
                                            // by the stored mac without showing the dialog again.
                                            if (!bolApply)
                                            {
                                                var AF = new ActionForm(Strings.MsgBoxStr.MsgRestoreDataActionForm
                                                    .Replace("{[n]}", Path.GetFileName(des)), false, true);
                                                // The dialog runs on the form's thread through
                                                // Invoke with a Func<bool>, and its return value is
                                                // unboxed. A false return forces Cancel for this
                                                // file.
                                                var brResult = (bool)_ProgressForm.Invoke(new Func<bool>(() => AF.Action(Strings.UIStr.fmDataRestore, ref newName, ref mac, ref bolApply)));
                                                if (!brResult) mac = DataStruct.ActionType.Cancel;
                                            }
                                            // Only Overwrite writes to an existing file. Cancel
                                            // and any other action leave it as it is.
                                            switch (mac)
                                            {
                                                case DataStruct.ActionType.Cancel:
                                                    break;
                                                case DataStruct.ActionType.Overwrite:
                                                    CertificationDirectory(des);
                                                    File.Copy(libraryFile, des, true);
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            CertificationDirectory(des);
                                            // Here the target is new, so the copy is made without
                                            // the overwrite flag.
                                            File.Copy(libraryFile, des);
                                        }
                                        if (_EventStop.WaitOne(0, true))
                                        {
                                            // Like the other stop paths, this one sets
                                            // _EventStopped and skips WorkingFinished.
                                            _EventStopped.Set();
                                            return;
                                        }
                                    }
                                    catch
                                    {
                                        // Unlike the other loops there is no break: a failed
                                        // library file is recorded and the next file is still
                                        // tried.
                                        _CopyFailed = true;
                                    }
                                }
                            }
                            // Each project is confirmed, cached, cleared and then refilled from
                            // the backup. Finally all restored projects are registered in one
                            // request.
                            if (_DataRestoreParemeter.Projects)
                            {
                                if ((LSProjects != null) && (LSProjects.Count > 0))
                                {
                                    // LSSetED collects the projects actually restored, for
                                    // registration. lsTemFile lists the temp copies of the current
                                    // project's old files, used for rollback.
                                    var LSSetED = new List<ProjectInfoDocument>();
                                    var lsTemFile = new List<string>();
                                    // Determine whether each project is overwritten
                                    foreach (var project in LSProjects)
                                    {
                                        // Defaults to restoring. It stays true when neither the
                                        // folder nor a project-list entry exists, so no question
                                        // is asked.
                                        _IsRestore = true;
                                        // All three existence cases ask the same way and differ
                                        // only in the message. The worker blocks until Ansert
                                        // supplies the answer.
                                        if (Directory.Exists(strDesFile + "\\" + project.ProjectName) &&
                                            project.IsAreadyExistsInProjectList)
                                        {
                                            _ProgressForm.Invoke(_ProgressForm.AskForDlg,
                                                Strings.MsgBoxStr.ProjectExistsMsg.Replace("{[n]}", project.ProjectName));
                                            _ShowAnser.WaitOne();
                                            // Reset re-arms the gate so the next project's
                                            // question blocks again.
                                            _ShowAnser.Reset();
                                        }
                                        else if (project.IsAreadyExistsInProjectList)
                                        {
                                            _ProgressForm.Invoke(_ProgressForm.AskForDlg,
                                                Strings.MsgBoxStr.ProjectExistsMsg.Replace("{[n]}", project.ProjectName));
                                            _ShowAnser.WaitOne();
                                            _ShowAnser.Reset();
                                        }
                                        else if (Directory.Exists(strDesFile + "\\" + project.ProjectName))
                                        {
                                            _ProgressForm.Invoke(_ProgressForm.AskForDlg,
                                                Strings.MsgBoxStr.FolderExistsMsg.Replace("{[n]}", project.ProjectName));
                                            _ShowAnser.WaitOne();
                                            _ShowAnser.Reset();
                                        }
                                        if (_IsRestore)
                                        {
                                            // Cache
                                            lsTemFile.Clear();
                                            // The files currently under the project's path are
                                            // snapshotted into the temp PRBackup folder before
                                            // anything is deleted, so a cancel can put them back.
                                            var Fs = GetFolderAllFiles(project.ProjectPath);
                                            if ((Fs != null) && (Fs.Count > 0))
                                                try
                                                {
                                                    // Clearing PRBackup first keeps the snapshot limited
                                                    // to this project.
                                                    if (Directory.Exists(Path.GetTempPath() + "PRBackup\\"))
                                                        Directory.Delete(Path.GetTempPath() + "PRBackup\\", true);
                                                    foreach (var cachedFile in Fs)
                                                    {
                                                        var strTem = cachedFile;
                                                        // The path relative to ProjectPath is kept, so the
                                                        // snapshot mirrors the project's folder tree.
                                                        var destPath = Path.GetTempPath() + "PRBackup\\" +
                                                                       strTem.Substring(project.ProjectPath.Length,
                                                                           strTem.Length - project.ProjectPath.Length);
                                                        CertificationDirectory(destPath);
                                                        File.Copy(strTem, destPath, true);
                                                        lsTemFile.Add(destPath);
                                                    }
                                                }
                                                catch
                                                {
                                                    _CopyFailed = true;
                                                    // If the snapshot fails, this project is skipped
                                                    // entirely: nothing is deleted, copied or
                                                    // registered.
                                                    _IsRestore = false;
                                                }
                                            if (_IsRestore)
                                            try
                                            {
                                                // A project stored elsewhere loses its whole old
                                                // folder. A project already at DesPath\ProjectName
                                                // loses only its document subfolder. Delete errors
                                                // are ignored.
                                                if (!project.ProjectPath.Equals(strDesFile + "\\" + project.ProjectName))
                                                    Directory.Delete(project.ProjectPath, true);
                                                else
                                                    Directory.Delete(
                                                        project.ProjectPath + Strings.ConstVariablesStr.ProjectDocumentFolder,
                                                        true);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        if ((project.LSDocuments != null) && (project.LSDocuments.Count > 0) &&
                                            _IsRestore)
                                        {
                                            var LSOldPath = new List<string>();
                                            foreach (var document in project.LSDocuments)
                                            {
                                                // Under Mono the listed paths use '/' below the backup folder; the search below is for \Name\.
                                                var strTem = document.Replace('/', '\\');
                                                FileIndex++;
                                                try
                                                {
                                                    var strName = strTem;
                                                    sbsb.Append(strName + strBreakSlash);
                                                    // The target is DesPath plus the tail starting at
                                                    // the first "\ProjectName\". For example,
                                                    // "D:\Bak\Projects\Alpha\Doc\a.docx" with
                                                    // ProjectName "Alpha" becomes
                                                    // DesPath\Alpha\Doc\a.docx.
                                                    var strTemDis = strDesFile + strTem.Substring(
                                                                        strTem.IndexOf("\\" + project.ProjectName + "\\"),
                                                                        strTem.Length - strTem.IndexOf("\\" +
                                                                                                      project.ProjectName + "\\"));
                                                    _ProgressForm.Invoke(_ProgressForm.UpdateInfoEvent, strName, FileQty,
                                                        FileIndex);
                                                    CertificationDirectory(strTemDis);
                                                    try
                                                    {
                                                        // A single failed copy is recorded but does not stop
                                                        // the loop, and its target path is still listed for
                                                        // rollback.
                                                        File.Copy(strTem, strTemDis, true);
                                                    }
                                                    catch
                                                    {
                                                        _CopyFailed = true;
                                                    }
                                                    LSOldPath.Add(strTemDis);
                                                    // Cancel rolls back this project: its newly copied
                                                    // files are deleted and the snapshot is copied back.
                                                    // Projects that were already finished are still
                                                    // registered.
                                                    if (_EventStop.WaitOne(0, true))
                                                    {
                                                        // Delete file
                                                        if (LSOldPath != null && LSOldPath.Count > 0)
                                                        {
                                                            foreach (var oldFile in LSOldPath)
                                                            {
                                                                File.Delete(oldFile);
                                                            }
                                                            if (lsTemFile != null && lsTemFile.Count > 0)
                                                            {
                                                                foreach (var fcc in lsTemFile)
                                                                {
                                                                    // 9 is the length of "PRBackup\". Everything after
                                                                    // it is the file's path inside the project, which is
                                                                    // placed again under DesPath\ProjectName.
                                                                    var desFile = strDesFile + "\\" + project.ProjectName + "\\" +
                                                                                  fcc.Remove(0, fcc.IndexOf("PRBackup\\") + 9);
                                                                    CertificationDirectory(desFile);
                                                                    File.Copy(fcc,desFile,true);
                                                                }
                                                            }
                                                        }
                                                        // New Project
                                                        Acs = new ActionStruct();
                                                        // The current project has not been added to LSSetED
                                                        // yet, so only fully restored projects are
                                                        // registered on cancel.
                                                        Acs.ActionID = ActionID.NewRestoreProject;
                                                        Acs.ParameterData = LSSetED;
                                                        Acs.ActionState = State.Request;
                                                        Acs.Result = null;
                                                        Prs.ParseService(ref Acs);
                                                        _EventStopped.Set();
                                                        return;
                                                    }
                                                }
                                                catch
                                                {
                                                    // Failures outside the copy itself end this
                                                    // project's document loop. An example is the project
                                                    // name not being found in the path, which makes
                                                    // Substring throw. The project is still registered
                                                    // below.
                                                    _CopyFailed = true;
                                                    break;
                                                }
                                            }
                                        }
                                        // Recorded at the destination path only when the project
                                        // was restored there.
                                        if (_IsRestore)
                                        {
                                            // The registered path is switched to the restore
                                            // location so the new project entry points at
                                            // DesPath\ProjectName.
                                            project.ProjectPath = strDesFile + "\\" + project.ProjectName;
                                            LSSetED.Add(project);
                                        }
                                    }
                                    // Runs even when LSSetED is empty because every project was
                                    // declined or skipped.
                                    Acs = new ActionStruct();
                                    Acs.ActionID = ActionID.NewRestoreProject;
                                    Acs.ParameterData = LSSetED;
                                    Acs.ActionState = State.Request;
                                    Acs.Result = null;
                                    Prs.ParseService(ref Acs);
                                }
                            }
                        }
                    }
                }
                // Reached on every path except the cancel returns and a null parameter. The flag
                // tells the form whether any copy failed.
                _ProgressForm.Invoke(_ProgressForm.WorkingFinished, _CopyFailed);
            }
        }

        /// <summary>
        /// Inserts a counter before the extension, starting at 1, until the name is free. For
        /// example, "C:\L\a.xml" gives "C:\L\a1.xml", or "C:\L\a2.xml" if that file exists.
        /// </summary>
        private string UniqueName(string Name)
        {
            var i = 1;
            var FName = Path.Combine(Path.GetDirectoryName(Name),
                Path.GetFileNameWithoutExtension(Name) + i + Path.GetExtension(Name));
            while (File.Exists(FName))
            {
                i++;
                FName = Path.Combine(Path.GetDirectoryName(Name),
                    Path.GetFileNameWithoutExtension(Name) + i + Path.GetExtension(Name));
            }
            return FName;
        }

        /// <summary>
        /// Creates the parent folder of a file path when it is missing, so the File.Copy that
        /// follows has a target folder. It does nothing when the path has no directory part.
        /// </summary>
        private static void CertificationDirectory(string dstFile)
        {
            var dstPath = Path.GetDirectoryName(dstFile);
            if (!string.IsNullOrEmpty(dstPath) && !Directory.Exists(dstPath))
            {
                Directory.CreateDirectory(dstPath);
            }
        }

        /// <summary>
        /// Returns every file below the folder recursively: the folder's own files first, then each
        /// subfolder depth-first. A missing folder yields an empty list.
        /// </summary>
        public static List<string> GetFolderAllFiles(string FolderPaht)
        {
            var Ls = new List<string>();
            if (Directory.Exists(FolderPaht))
            {
                var f = Directory.GetFiles(FolderPaht);
                Ls.AddRange(f);
                var d = Directory.GetDirectories(FolderPaht);
                foreach (var strSubDir in d)
                {
                    Ls.AddRange(GetFolderAllFiles(strSubDir));
                }
            }
            return Ls;
        }

        /// <summary>
        /// Called from outside the worker to answer the project question. The answer is stored
        /// before the gate opens, so the woken worker reads the new value.
        /// </summary>
        public void Ansert(bool IsOverwrite)
        {
            _IsRestore = IsOverwrite;
            _ShowAnser.Set();
        }
    }
}
