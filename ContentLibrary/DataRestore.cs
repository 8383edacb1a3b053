/*
 * Restores a content library from a folder the user picks, showing a progress view while a worker
 * thread copies the data. On load the path box is filled from the library database folder, and
 * browsing enables OK only when that folder has a ContentLibrary subfolder. OK checks the data
 * version against the Office version and asks before overwriting. It then fills the command, swaps
 * the source panel for the progress panel and starts a thread that runs DataBackupThread. The
 * worker reports progress and completion through the delegates exposed by IBackupRestoreForm. The
 * stop button signals one event and waits for the worker to signal the other.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using DevComponents.DotNetBar;
using DataControlUtility;
using DataStruct;
using DataStruct.Strings;

namespace ContentLibrary
{
    public partial class DataRestore : Office2007Form, IBackupRestoreForm
    {
        // What DataBackupThread calls back (Invoke is the form's own); it asks only about projects, which
        // this dialog does not restore.
        Delegate IBackupRestoreForm.UpdateInfoEvent { get { return UpdateInfoEvent; } }
        Delegate IBackupRestoreForm.AskForDlg { get { return null; } }
        Delegate IBackupRestoreForm.WorkingFinished { get { return WorkingFinished; } }
        public delegate void WorkingFinishedCallBack(bool CopyFailed);
        /// <summary>
        /// MaxNum and CurNum become the progress bar's Maximum and Value.
        /// </summary>
        public delegate void UpdateInfoCallback(string FileName, Int32 MaxNum, Int32 CurNum);
        public delegate void WaitToAnserDlg(string FormCaption, string FileName, string NewReName, ActionType Action, bool ApplyToAll);
        public WaitToAnserDlg showDDD;

        /// <summary>
        /// Set by StopThread to ask the worker to stop, and reset before each new run so an earlier
        /// stop request does not end the next restore at once.
        /// </summary>
        private ManualResetEvent EventStopThread;
        /// <summary>
        /// Handed to the worker; StopThread waits on it and resets it afterwards so the next stop
        /// starts unsignalled.
        /// </summary>
        private ManualResetEvent EventThreadStopped;
        private ManualResetEvent EventShow;
        public WorkingFinishedCallBack WorkingFinished;
        public UpdateInfoCallback UpdateInfoEvent;

        private DataBackupThread BakupRestore;

        /// <summary>
        /// Set only when the user agrees to restore older data, so that WorkingThreadFinished
        /// upgrades the data after the copy.
        /// </summary>
        private Boolean IsNeededUpgrade = false;
        private String _SelectedPath = "";

        public String StrDestinationFolder
        {
            get { return _SelectedPath; }
        }

        private Boolean IsShowProgressBar = false;
        private System.Threading.Thread WorkingThread = null;

        /// <summary>
        /// Filled in by BT_OK_Click before the worker thread is started with it.
        /// </summary>
        BakupRestoreType BakupCmdTyp = new BakupRestoreType();

        /// <summary>
        /// FormLoadInit runs while IsShowProgressBar is still false, so the dialog first opens
        /// sized to the source panel.
        /// </summary>
        public DataRestore()
        {
            InitializeComponent();
            FormLoadInit();
            EventStopThread = new ManualResetEvent(false);
            EventThreadStopped = new ManualResetEvent(false);
            EventShow = new ManualResetEvent(false);

            WorkingFinished += new WorkingFinishedCallBack(WorkingThreadFinished);
            UpdateInfoEvent += new UpdateInfoCallback(UpdateInfo);
            showDDD += new WaitToAnserDlg(BakupRestore_WaitToAnserEvent);

        }

        #region Init

        private void FormLoadInit()
        {
            PLSourcePanel.Visible = !IsShowProgressBar;
            PLprogressPanel.Visible = IsShowProgressBar;

            this.Text = MsgBoxStr.DataRestoreTitleMsg;

            if (!IsShowProgressBar)
            {
                PLSourcePanel.Left = 0;
                PLSourcePanel.Top = 0;
                // The form is sized to the visible panel plus two borders and, for the height, the
                // caption bar.
                this.Height = PLSourcePanel.Height + 2 * SystemInformation.BorderSize.Height + SystemInformation.CaptionHeight;
                this.Width = PLSourcePanel.Width + 2 * SystemInformation.BorderSize.Height;
            }
            else
            {
                PLprogressPanel.Left = 0;
                PLprogressPanel.Top = 0;
                this.Width = PLprogressPanel.Width + 2 * SystemInformation.BorderSize.Width;
                this.Height = PLprogressPanel.Height + 2 * SystemInformation.BorderSize.Width + SystemInformation.CaptionHeight;
            }

        }

        #endregion

        #region delegate Functions
        /// <summary>
        /// Completion callback: the bar is forced to full even if the last progress report fell
        /// short, and any needed upgrade runs before the result message. The form is hidden before
        /// the message box and closed after it.
        /// </summary>
        private void WorkingThreadFinished(bool CopyFailed)
        {
            progressBarX1.Value = progressBarX1.Maximum;

            if (IsNeededUpgrade)
            {
                ContentLibraryUtility.UpgradeData();
            }

            this.Visible = false;
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            PRMessageBox.Show(CopyFailed ? MsgBoxStr.OperationFailMsg : MsgBoxStr.FinishMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
            WorkingThread = null;
            this.Close();
        }

        private void UpdateInfo(String FileName, Int32 MaxNum, Int32 CurNum)
        {
            // Maximum is set before Value so that Value is checked against the new range rather
            // than the old one.
            progressBarX1.Maximum = MaxNum;
            progressBarX1.Value = CurNum;
            // Only the last path segment is shown, so "D:\\Lib\\a.xml" appears as "a.xml".
            LBFileName.Text = Path.GetFileName(FileName);
        }

        #endregion

        private void StopThread()
        {
            // Nothing to stop when no run was started or the worker has already ended.
            if (WorkingThread == null || !WorkingThread.IsAlive)
            {
                return;
            }

            this.EventStopThread.Set();


            // Waits in 100 ms slices and pumps messages in between, so callbacks the worker
            // marshals onto this form can still run while the UI thread waits.
            while (WorkingThread.IsAlive)
            {
                if (WaitHandle.WaitAll(new ManualResetEvent[] { EventThreadStopped }, 100, true))
                    break;
                Application.DoEvents();
            }
            EventThreadStopped.Reset();
        }

        /// <summary>
        /// Runs on the worker thread: DataBackupThread gets both events, this form as its callback
        /// target and the command, and Working runs on this thread.
        /// </summary>
        private void StartWorkingThread()
        {
            BakupRestore = new DataBackupThread(EventStopThread, EventThreadStopped, this, BakupCmdTyp);
            BakupRestore.Working();
        }

        private void BakupRestore_WaitToAnserEvent(string FormCaption,string FileName, string NewReName, ActionType Action, bool ApplyToAll)
        {
            // "{[n]}" in the message text is replaced by the file name. Only whether the chosen
            // action is something other than Skip goes back to the worker.
            ActionForm form = new ActionForm(MsgBoxStr.MsgRestoreDataActionForm.Replace("{[n]}", FileName), false,true);
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            if (form.Action(FormCaption, ref NewReName, ref Action, ref ApplyToAll))
            {

            }
            else
                Action = ActionType.Skip;

            BakupRestore.Ansert(Action != ActionType.Skip);
        }

        #region Button Click
        private void BT_Browse_Click(object sender, EventArgs e)
        {

            WinAPI.SetForegroundWindow(this.Handle.ToInt32());
            FolderBrowserDialog Dlg = new FolderBrowserDialog();
            // If the user cancels, SelectedPath stays at the value set here, so the non-empty
            // check keeps the old path.
            Dlg.SelectedPath = _SelectedPath;
            Dlg.ShowDialog();
            if (Dlg.SelectedPath != "")
            {
                _SelectedPath = Dlg.SelectedPath;
            }

            // A restore source must contain a ContentLibrary subfolder: picking "D:\\Backup"
            // enables OK only if "D:\\Backup\\ContentLibrary\\" exists.
            if (Directory.Exists(_SelectedPath + "\\ContentLibrary\\"))
            {
                BT_OK.Enabled = true;
            }
            else
            {
                BT_OK.Enabled = false;
            }
            TxtLocation.Text = _SelectedPath;
        }

        private void DataRestore_Load(object sender, EventArgs e)
        {
            // Prefills the source with the library database folder. OK's enabled state is left as
            // the designer set it.
            TxtLocation.Text = CommonUtilityClass.SendPathAction( PathType.LibraryDB_Folder);
            _SelectedPath = TxtLocation.Text.Trim();
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            // Nothing starts unless the version check passes and the user then confirms the
            // overwrite.
            if (RestoreOperation())
            {

                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                if (PRMessageBox.Show(MsgBoxStr.AskForOverwriteContanLibary, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    _SelectedPath = TxtLocation.Text;
                    // IsBakup false marks a restore, and the chosen folder serves as both source
                    // and destination path.
                    BakupCmdTyp.IsBakup = false;
                    BakupCmdTyp.ContensLibrary = true;
                    BakupCmdTyp.DesPath = TxtLocation.Text;
                    BakupCmdTyp.BakupPath = TxtLocation.Text;

                    PLSourcePanel.Visible = false;
                    PLprogressPanel.Visible = true;
                    PLprogressPanel.Top = 0;
                    PLprogressPanel.Left = 0;
                    progressBarX1.Value = 0;
                    this.Width = PLprogressPanel.Width + 2 * SystemInformation.BorderSize.Width;
                    this.Height = PLprogressPanel.Height + 2 * SystemInformation.BorderSize.Height + SystemInformation.CaptionHeight;

                    EventStopThread.Reset();

                    EventStopThread.Reset();
                    WorkingThread = new Thread(new ThreadStart(StartWorkingThread));
                    WorkingThread.Name = "PowerReuse Data Restore";
                    WorkingThread.Start();
                }

                // Reached whether or not the user confirmed, so either way the dialog stays open.
                this.DialogResult = DialogResult.None;
            }
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BT_StopThread_Click(object sender, EventArgs e)
        {
            // Blocks until the worker has ended, then closes a modally shown dialog with Cancel.
            StopThread();
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        private Boolean RestoreOperation()
        {
            Boolean getAns1 = false;
            // The version check reads ContentLibrary\\ContentLibrary.xml under the chosen folder.
            String ConfigPath = TxtLocation.Text + "\\ContentLibrary\\ContentLibrary.xml";
            String strTemp = null;
            // Data newer than Office is refused. Older data is accepted only on OK and marks it
            // for upgrade, and equal versions pass. A missing library, or any other result,
            // returns false without a message.
            switch (ContentLibraryUtility.CheckOfficeVersionForData(ConfigPath, out strTemp))
            {
                case OfficeVerType.DataVersionNewThanOfficeVersion:
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._CL_RestoreHigh2Low, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    getAns1 = false;
                    break;
                case OfficeVerType.OfficeVersionNewVerDataVersion:
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    DialogResult myResult = PRMessageBox.Show(MsgBoxStr._CL_RestoreLow2High, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                    if (myResult == DialogResult.OK)
                    {
                        getAns1 = true;
                        IsNeededUpgrade = true;
                    }
                    else if (myResult == DialogResult.Cancel)
                    {
                        getAns1 = false;
                    }




                    break;
                case OfficeVerType.VerEqual:
                    getAns1 = true;
                    break;
                case OfficeVerType.LibraryNoExist:
                    break;
            }
            return getAns1;
        }

    }
}
