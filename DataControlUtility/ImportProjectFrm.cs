/*
 * Resolves a project name clash by copying the project's whole folder next to it under a name the
 * user picks. On load it asks PRService for a unique name to propose. On OK it checks the name in
 * a fixed order (empty, forbidden characters, existing folder, project already listed) and shows
 * the first failure, leaving the dialog open. Only when every check passes are the files copied,
 * with the use file renamed to match, and NewFullName set before the dialog closes with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using DevComponents.DotNetBar;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// Asked when a project to import or open has the name of a listed project: OK copies the project's folder
    /// beside it under a new name (its use file renamed with it), and NewFullName is the copy's use file.
    /// </summary>
    public partial class ImportProjectFrm : Office2007Form
    {
        private readonly string _UseFile;
        /// <summary>
        /// Stays null unless OK finishes copying, so callers should read it only after an OK
        /// result.
        /// </summary>
        public string NewFullName = null;

        public ImportProjectFrm(string UseFilePath)
        {
            InitializeComponent();
            _UseFile = UseFilePath;
        }

        private string ProjectFolder
        {
            get { return PowerReuseUtilities.GetDirectoryName(_UseFile); }
        }

        private string ParentFolder
        {
            get { return PowerReuseUtilities.GetDirectoryName(ProjectFolder); }
        }

        /// <summary>
        /// Offers a name used neither by a listed project nor by a folder beside the project.
        /// </summary>
        private void ImportProjectFrm_Load(object sender, EventArgs e)
        {
            labMessage.Text = MsgBoxStr.FailImportProject;
            string Name = Path.GetFileNameWithoutExtension(_UseFile);
            ActionStruct Acs = Send(ActionID.PM_GetUniProjectName, ParentFolder + "\\" + Name);
            // If the service fails, the original name is offered; otherwise only the last path
            // part of its result is kept.
            TxtName.Text = Acs.ActionState == State.Success ? Path.GetFileName(Acs.Result as string) : Name;
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            string Name = TxtName.Text.Trim();
            string NewFolder = ParentFolder + "\\" + Name;
            string NewUseFile = NewFolder + "\\" + Name + ".use";
            string Message = null;
            if (Name == "")
                Message = MsgBoxStr.ProjectNameIsNull;
            else if (!CommonUtilityClass.CheckForbidChar(Name))
                Message = MsgBoxStr._CL_Error_ForbidCharacters;
            else if (Directory.Exists(NewFolder))
                Message = MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", Name);
            else
            {
                ActionStruct Acs = Send(ActionID.PM_CheckProjectExists, new ArrayList { NewUseFile });
                List<bool> Exists = Acs.Result as List<bool>;
                // A null or non-list result counts as not existing.
                if (Exists != null && Exists[0])
                    Message = MsgBoxStr.ProjectEixstsMsg;
            }
            if (Message != null)
            {
                // Brings the dialog forward so that the message box appears over it.
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(Message, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (string Source in DataBackupThread.GetFolderAllFiles(ProjectFolder))
            {
                // For ProjectFolder C:\Work\Proj and source C:\Work\Proj\img\a.png, Relative is
                // \img\a.png and the target is NewFolder\img\a.png.
                string Relative = Source.Substring(ProjectFolder.Length);
                // Only the file whose relative path matches the old use file's name becomes
                // Name.use; every other file keeps its relative path.
                string Target = PowerReuseUtilities.CompareStr(Relative.TrimStart('\\', '/'), Path.GetFileName(_UseFile)) ? NewUseFile : NewFolder + Relative;
                // Creates any subfolders under the new folder before each copy.
                Directory.CreateDirectory(Path.GetDirectoryName(Target));
                File.Copy(Source, Target);
            }
            NewFullName = NewUseFile;
            // Setting DialogResult closes the dialog when it is shown modally.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds a request for ActID and lets PRService fill in ActionState and Result through the
        /// ref argument.
        /// </summary>
        private static ActionStruct Send(ActionID ActID, object Parameter)
        {
            ActionStruct Acs = new ActionStruct();
            Acs.ActionID = ActID;
            Acs.ActionState = State.Request;
            Acs.ParameterData = Parameter;
            new PRService().ParseService(ref Acs);
            return Acs;
        }
    }
}
