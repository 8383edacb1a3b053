/*
 * A dialog that collects a project name and parent folder, checks them, and asks PRService to
 * create the project. On load it takes the folder stored under PathType.NewProject, falling back
 * to the default path, and asks the service for an unused name. OK checks the input in a fixed
 * order and stops at the first failure. If every check passes, it builds TansPro from the form and
 * the saved document counts, sends PM_AddProject, and on success stores the folder under the same
 * path key and closes with DialogResult OK. Every failure ends in one message box.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using DevComponents.DotNetBar;
using PRApplicationlib;

namespace DataControlUtility
{
    /// <summary>
    /// The new-project dialog: a name and a folder for the project, made for the installed Office version.
    /// OK creates the project (its folder, use file and the default number of new documents) through the
    /// service; TansPro is the request and Result the created project.
    /// </summary>
    public partial class NewProject : Office2007Form
    {
        private readonly OfficeVersion _OfficeVersion;
        public PM_NewProjectParameter TansPro = null;
        public ReturnProjectResult Result = null;

        public NewProject(OfficeVersion OfficeVersion)
        {
            InitializeComponent();
            _OfficeVersion = OfficeVersion;
        }

        /// <summary>
        /// Offers the last folder and a project name not yet used there or in the project list.
        /// </summary>
        private void NewProject_Load(object sender, EventArgs e)
        {
            this.Text = MsgBoxStr.NewProjectTitleMsg;
            TxtFolder.Text = CommonUtilityClass.SendPathAction(PathType.NewProject);
            if (TxtFolder.Text == "") TxtFolder.Text = PowerReuseUtilities.DefaultProPath;
            labOfficeVersion.Text = _OfficeVersion.ToString();
            // The service answers with a full path, so only its last segment becomes the name; if
            // the request fails, the default name is shown unchanged.
            ActionStruct Acs = Send(ActionID.PM_GetUniProjectName, TxtFolder.Text + "\\" + ConstVariablesStr.DefaultProName);
            TxtName.Text = Acs.ActionState == State.Success ? Path.GetFileName(Acs.Result as string) : ConstVariablesStr.DefaultProName;
        }

        private void BT_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog Dlg = new FolderBrowserDialog();
            Dlg.SelectedPath = TxtFolder.Text;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                TxtFolder.Text = Dlg.SelectedPath;
            }
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            string Name = TxtName.Text.Trim();
            // Trailing backslashes are trimmed so joining adds exactly one: "C:\Projects\" with
            // "Demo" gives "C:\Projects\Demo".
            string Folder = TxtFolder.Text.Trim().TrimEnd('\\');
            string Message = null;
            // The 240 limit counts folder, separator and name together: a 235-character folder
            // with a 5-character name gives 241 and is rejected.
            if (Name == "")
                Message = MsgBoxStr.ProjectNameIsNull;
            else if (!CommonUtilityClass.CheckForbidChar(Name))
                Message = MsgBoxStr._CL_Error_ForbidCharacters;
            else if (Folder == "")
                Message = MsgBoxStr.PleaseInputProInfoMsg;
            else if ((Folder + "\\" + Name).Length > 240)
                Message = MsgBoxStr.MsgProjectNameTooLong;
            else if (Directory.Exists(Folder + "\\" + Name))
                Message = MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", Name);
            if (Message == null)
            {
                // The numbers of new Word, Excel and PowerPoint documents are the ones New_Files last saved.
                string[] Counts = CommonUtilityClass.SendPathAction(PathType.NewOfficeRecord).Split('#');
                // For a saved record "3#2#1", Word gets 3, Excel 2 and PowerPoint 1.
                TansPro = new PM_NewProjectParameter();
                TansPro.ProjectName = Name;
                TansPro.ProjectPath = Folder + "\\" + Name;
                TansPro.CreatedTime = TansPro.LastModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                TansPro.CommandType = NewProjectType.New;
                TansPro.WordCount = Count(Counts, 0);
                TansPro.ExcelCount = Count(Counts, 1);
                TansPro.PowerPointCount = Count(Counts, 2);
                ActionStruct Acs = Send(ActionID.PM_AddProject, new ArrayList { TansPro });
                Result = Acs.Result as ReturnProjectResult;
                // Success needs both a Success state and a ReturnProjectResult; anything else
                // falls through to the error message.
                if (Acs.ActionState == State.Success && Result != null)
                {
                    CommonUtilityClass.SendPathAction(PathType.NewProject, Folder);
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                PRErrorMsg Error = Acs.Message as PRErrorMsg;
                // The service's own text is shown only when its error asks to be shown; otherwise
                // the generic failure message is used.
                Message = Error != null && Error.IsShowMsg ? Error.Msg : MsgBoxStr.OperationFailMsg;
            }
            // Brings the dialog to the front so the message box opens over it.
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            PRMessageBox.Show(Message, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A missing or non-numeric entry counts as 0, so "3#x" gives Excel and PowerPoint 0.
        /// </summary>
        private static int Count(string[] Counts, int Index)
        {
            int Value;
            return Counts.Length > Index && int.TryParse(Counts[Index], out Value) ? Value : 0;
        }

        /// <summary>
        /// Wraps the request in an ActionStruct marked Request, lets a new PRService fill it in by
        /// reference, and returns it with its state, result and message.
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
