/*
 * Runs a backup or a restore as a modal dialog. The user picks folders and data kinds, and
 * BT_OK_Click packs them into BakupRestoreType. It then starts DataBackupThread.Working on a new
 * thread, which reaches this form through IBackupRestoreForm and the three delegates made in the
 * constructor. Two ManualResetEvents carry a stop request to the worker and its acknowledgement
 * back. WorkingThread is non-null only while a copy may be running; OnClosing refuses to close
 * while it is alive, so the stop and finish paths clear it before setting DialogResult.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;
using DevComponents.DotNetBar;

namespace DataControlUtility
{
    /// <summary>
    /// The backup and restore dialog of both programs. A backup copies the chosen kinds of data (projects,
    /// configuration, content library) into a time-stamped folder under the chosen folder; a restore copies
    /// them back from such a folder, the projects into the destination folder. DataBackupThread does the
    /// copying on a worker thread and reports here.
    /// </summary>
    public partial class Restore : Office2007Form, IBackupRestoreForm
    {
        /// <summary>
        /// The parameter order (file name, file count, file index) is the one
        /// IBackupRestoreForm.UpdateInfoEvent documents, so the worker's arguments land in the
        /// right places.
        /// </summary>
        public delegate void UpdateInfoCallback(string FileName, int MaxNum, int CurNum);
        public delegate void AskForCallback(string Question);
        public delegate void WorkingFinishedCallBack(bool CopyFailed);

        /// <summary>
        /// Each delegate is assigned once in the constructor and only read afterwards.
        /// </summary>
        public Delegate UpdateInfoEvent { get; private set; }
        public Delegate AskForDlg { get; private set; }
        public Delegate WorkingFinished { get; private set; }

        /// <summary>
        /// Fixed at construction: true only for ProcessFormType.Data_Bakup. It decides which fields
        /// show, which remembered path is read and written, and how DesPath is built.
        /// </summary>
        private readonly bool _IsBakup;
        /// <summary>
        /// One instance serves every run of this dialog; BT_OK_Click rewrites its flags and paths
        /// before each start.
        /// </summary>
        private readonly BakupRestoreType BakupCmdTyp = new BakupRestoreType();
        /// <summary>
        /// Reset before each start, so a stop request left from an earlier run cannot end a new run
        /// at once.
        /// </summary>
        private readonly ManualResetEvent EventStopThread = new ManualResetEvent(false);
        /// <summary>
        /// BT_StopThread_Click waits on this event and resets it afterwards, so a later stop waits
        /// again.
        /// </summary>
        private readonly ManualResetEvent EventThreadStopped = new ManualResetEvent(false);
        /// <summary>
        /// Kept so that AskFor can hand the user's answer back to the same worker object.
        /// </summary>
        private DataBackupThread BakupRestore;
        private Thread WorkingThread;

        /// <summary>
        /// FromPowerReuse is true when the main program opens the dialog; it works the same for both programs.
        /// </summary>
        public Restore(ProcessFormType FormType, bool FromPowerReuse)
        {
            InitializeComponent();
            // Any FormType other than Data_Bakup opens the dialog in restore mode.
            _IsBakup = FormType == ProcessFormType.Data_Bakup;
            UpdateInfoEvent = new UpdateInfoCallback(UpdateInfo);
            AskForDlg = new AskForCallback(AskFor);
            WorkingFinished = new WorkingFinishedCallBack(WorkingThreadFinished);
        }

        private void Restore_Load(object sender, EventArgs e)
        {
            PLprogressPanel.Visible = false;
            // Only a restore has a separate destination; a backup writes under the chosen
            // location.
            labDestination.Visible = TxtDestination.Visible = BT_BrowseDestination.Visible = !_IsBakup;
            if (_IsBakup)
            {
                this.Text = MsgBoxStr.DataBakupTitleMsg;
                // With only a type, SendPathAction returns the path last stored for it. An empty
                // string means nothing is stored, and the default folder is used.
                TxtLocation.Text = CommonUtilityClass.SendPathAction(PathType.Backup);
                if (TxtLocation.Text == "") TxtLocation.Text = PowerReuseUtilities.DefaultBackupPath;
            }
            else
            {
                this.Text = MsgBoxStr.DataRestoreTitleMsg;
                TxtLocation.Text = CommonUtilityClass.SendPathAction(PathType.Restore);
                // The restore target defaults to the remembered new-project folder, then to the
                // default project folder.
                TxtDestination.Text = CommonUtilityClass.SendPathAction(PathType.NewProject);
                if (TxtDestination.Text == "") TxtDestination.Text = PowerReuseUtilities.DefaultProPath;
            }
        }

        private void BT_Browse_Click(object sender, EventArgs e)
        {
            // Both browse buttons share this handler; any sender other than BT_Browse fills the
            // destination box.
            TextBox Box = sender == BT_Browse ? TxtLocation : TxtDestination;
            FolderBrowserDialog Dlg = new FolderBrowserDialog();
            // The folder dialog opens at the folder currently typed, so the user can adjust it
            // instead of starting from the root.
            Dlg.SelectedPath = Box.Text;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                Box.Text = Dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Checks the folders, remembers the source, then shows the progress and starts the copy.
        /// </summary>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            string Location = TxtLocation.Text.Trim();
            // A backup needs only a non-empty location. A restore needs an existing source folder
            // and a non-empty destination. Every failing case shows the same warning and starts
            // nothing.
            if (Location == "" || (!_IsBakup && !Directory.Exists(Location)) || (!_IsBakup && TxtDestination.Text.Trim() == ""))
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._CL_Warning_DestinationFolderNull, MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            BakupCmdTyp.IsBakup = _IsBakup;
            BakupCmdTyp.Projects = cbProjects.Checked;
            BakupCmdTyp.Configuration = cbConfiguration.Checked;
            BakupCmdTyp.ContensLibrary = cbContentLibrary.Checked;
            if (_IsBakup)
            {
                // The trimmed location is stored as the remembered backup folder before the
                // time-stamped subfolder is appended.
                CommonUtilityClass.SendPathAction(PathType.Backup, Location);
                // For example "D:\Bak" becomes "D:\Bak\20240101120000".
                BakupCmdTyp.DesPath = Location.TrimEnd('\\') + "\\" + DateTime.Now.ToString("yyyyMMddHHmmss");
            }
            else
            {
                CommonUtilityClass.SendPathAction(PathType.Restore, Location);
                BakupCmdTyp.BakupPath = Location;
                // A trailing backslash is dropped, so "D:\Projects\" becomes "D:\Projects" and
                // later joins produce no doubled separator.
                BakupCmdTyp.DesPath = TxtDestination.Text.Trim().TrimEnd('\\');
            }
            PLDesPanel.Visible = false;
            PLprogressPanel.Visible = true;
            // The progress panel takes the folder panel's place instead of appearing beside it.
            PLprogressPanel.Location = PLDesPanel.Location;
            progressBarX1.Value = 0;
            EventStopThread.Reset();
            // A new worker for each run gets both events, this form as its IBackupRestoreForm, and
            // the settings filled in above.
            BakupRestore = new DataBackupThread(EventStopThread, EventThreadStopped, this, BakupCmdTyp);
            WorkingThread = new Thread(new ThreadStart(BakupRestore.Working));
            WorkingThread.Name = _IsBakup ? "PowerReuse Data Backup" : "PowerReuse Data Restore";
            WorkingThread.Start();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            // While a copy runs, OnClosing cancels this close, so only the stop button ends a
            // running copy.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Asks the worker to stop after its current file, waits for it while the dialog keeps answering,
        /// and closes.
        /// </summary>
        private void BT_StopThread_Click(object sender, EventArgs e)
        {
            if (WorkingThread != null && WorkingThread.IsAlive)
            {
                EventStopThread.Set();
                // Waits in 100 ms steps while pumping messages. Control.Invoke blocks until this
                // thread runs the delegate, so a plain blocking wait would hang whenever the
                // worker is reporting. The loop also ends when the thread exits without setting
                // the event.
                while (WorkingThread.IsAlive && !EventThreadStopped.WaitOne(100, false))
                {
                    Application.DoEvents();
                }
                EventThreadStopped.Reset();
            }
            // Cleared before setting DialogResult so that OnClosing lets the dialog close.
            WorkingThread = null;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// No closing while the copy runs.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = WorkingThread != null && WorkingThread.IsAlive;
            base.OnClosing(e);
        }

        private void UpdateInfo(string FileName, int MaxNum, int CurNum)
        {
            // Maximum is raised to at least CurNum, so Value never passes it. For example, MaxNum
            // 10 with CurNum 12 gives Maximum 12 and Value 12.
            progressBarX1.Maximum = Math.Max(MaxNum, CurNum);
            progressBarX1.Value = CurNum;
            LBFileName.Text = Path.GetFileName(FileName);
        }

        /// <summary>
        /// Whether an existing project is replaced by the restored one.
        /// </summary>
        private void AskFor(string Question)
        {
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // Runs on the dialog's thread, not the worker's; Yes becomes true, and any other
            // button becomes false, before going back through Ansert.
            BakupRestore.Ansert(PRMessageBox.Show(Question, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes);
        }

        private void WorkingThreadFinished(bool CopyFailed)
        {
            progressBarX1.Value = progressBarX1.Maximum;
            // Cleared before DialogResult is set, otherwise OnClosing would cancel the close and
            // the dialog would stay open.
            WorkingThread = null;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            // The message shows only whether some file failed to copy; the dialog closes with OK
            // in both cases.
            PRMessageBox.Show(CopyFailed ? MsgBoxStr.OperationFailMsg : MsgBoxStr.FinishMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
        }
    }
}
