/*
 * Lets the user pick a local folder and copies the program's data into a new subfolder named by a
 * yyyyMMddHHmmss stamp, with progress shown while it runs. The form starts on a folder-selection
 * panel, remembers the last backup folder, and on OK checks and if needed creates the folder, then
 * builds a backup command and starts a worker thread. That thread runs DataBackupThread, which
 * reaches back through IBackupRestoreForm to UpdateInfo for progress and WorkingThreadFinished at
 * the end. Two ManualResetEvents are shared with the worker: one asks it to stop, the other
 * reports that it has stopped. OnClosing keeps the form open while FrmDialogResult is None.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.IO;
using DevComponents.DotNetBar;

//-----------------------------------------------------------------------------  
//檔案名稱：DataBackup.cs                 
//功能說明：選定本機資料匯出                  
//-----------------------------------------------------------------------------  
namespace ContentLibrary
{
    /// <summary>
    /// Modal backup dialog; callers read FrmDialogResult and StrDestinationFolder after it closes.
    /// </summary>
    public class DataBackup : DevComponents.DotNetBar.Office2007Form, DataControlUtility.IBackupRestoreForm
    {
        // What DataBackupThread calls back (Invoke is the form's own); a backup never asks.
        Delegate DataControlUtility.IBackupRestoreForm.UpdateInfoEvent { get { return UpdateInfoEvent; } }
        Delegate DataControlUtility.IBackupRestoreForm.AskForDlg { get { return null; } }
        Delegate DataControlUtility.IBackupRestoreForm.WorkingFinished { get { return WorkingFinished; } }
        #region 宣告
        //資料儲存路徑
        string _SelectedPath = "";
        //是否已按下匯出按鈕，true--顯示進度
        bool IsShowProgressBar = false;
        //工作執行緒
        Thread WorkingThread = null;
        //執行結果變數
        DataStruct.BakupRestoreType BakupCmdTyp = new DataStruct.BakupRestoreType();

        //通知執行緒結束的事件宣告
        private ManualResetEvent EventStopThread;
        //通知執行緒已停止工作的事件宣告
        private ManualResetEvent EventThreadStopped;

        //執行結果
        public System.Windows.Forms.DialogResult FrmDialogResult = System.Windows.Forms.DialogResult.None;
        //回傳進度資訊
        public delegate void UpdateInfoCallback(string FileName,int MaxNum,int CurNum);
        /// <summary>
        /// Bound to UpdateInfo in the constructor; the worker receives it through
        /// IBackupRestoreForm.UpdateInfoEvent.
        /// </summary>
        public UpdateInfoCallback UpdateInfoEvent;
        //回傳執行結果
        public delegate void WorkingFinishedCallBack(bool CopyFailed);
        /// <summary>
        /// Bound to WorkingThreadFinished; the CopyFailed argument chooses between the failure and
        /// finished messages.
        /// </summary>
        public WorkingFinishedCallBack WorkingFinished;
        #endregion

        #region 必要的設計工具變數
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only one of the two panels shows at a time: PLDesPanel for choosing the folder,
        /// PLprogressPanel while the copy runs.
        /// </summary>
        private System.Windows.Forms.Panel PLDesPanel;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtLocation;
        private DevComponents.DotNetBar.ButtonX BT_Browse;
        private DevComponents.DotNetBar.ButtonX BT_Cancel;
        private DevComponents.DotNetBar.ButtonX BT_OK;
        private System.Windows.Forms.Panel PLprogressPanel;
        private DevComponents.DotNetBar.LabelX LBFileName;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.ButtonX BT_StopThread;
        #endregion

        #region 建構函式及解構函式
        /// <summary>
        /// Both events start nonsignaled, so the worker sees no stop request until StopThread sets
        /// one.
        /// </summary>
        public DataBackup()
        {
            //
            // Required for Designer support
            //
            InitializeComponent();
            // IsShowProgressBar is still false here, so the form opens on the folder panel, sized
            // to fit it.
            this.FormLoadInit();
            this.EventStopThread = new ManualResetEvent(false);
            this.EventThreadStopped = new ManualResetEvent(false);
            this.WorkingFinished = new DataBackup.WorkingFinishedCallBack(WorkingThreadFinished);
            this.UpdateInfoEvent = new DataBackup.UpdateInfoCallback(UpdateInfo);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗體設計工具產生的程式碼
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(DataBackup));
            this.PLDesPanel = new System.Windows.Forms.Panel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.TxtLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_Browse = new DevComponents.DotNetBar.ButtonX();
            this.BT_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.BT_OK = new DevComponents.DotNetBar.ButtonX();
            this.PLprogressPanel = new System.Windows.Forms.Panel();
            this.LBFileName = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.BT_StopThread = new DevComponents.DotNetBar.ButtonX();
            this.PLDesPanel.SuspendLayout();
            this.PLprogressPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // PLDesPanel
            //
            this.PLDesPanel.BackColor = System.Drawing.Color.Transparent;
            this.PLDesPanel.Controls.Add(this.labelX2);
            this.PLDesPanel.Controls.Add(this.TxtLocation);
            this.PLDesPanel.Controls.Add(this.BT_Browse);
            this.PLDesPanel.Controls.Add(this.BT_Cancel);
            this.PLDesPanel.Controls.Add(this.BT_OK);
            resources.ApplyResources(this.PLDesPanel, "PLDesPanel");
            this.PLDesPanel.Name = "PLDesPanel";
            //
            // labelX2
            //
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            //
            // TxtLocation
            //
            this.TxtLocation.BackColor = System.Drawing.Color.White;
            this.TxtLocation.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.TxtLocation, "TxtLocation");
            this.TxtLocation.Name = "TxtLocation";
            this.TxtLocation.ReadOnly = true;
            //
            // BT_Browse
            //
            this.BT_Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BT_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.BT_Browse, "BT_Browse");
            this.BT_Browse.Name = "BT_Browse";
            this.BT_Browse.Click += new System.EventHandler(this.BT_Browse_Click);
            //
            // BT_Cancel
            //
            this.BT_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BT_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            //
            // BT_OK
            //
            this.BT_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BT_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.BT_OK, "BT_OK");
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            //
            // PLprogressPanel
            //
            this.PLprogressPanel.BackColor = System.Drawing.Color.Transparent;
            this.PLprogressPanel.Controls.Add(this.LBFileName);
            this.PLprogressPanel.Controls.Add(this.progressBarX1);
            this.PLprogressPanel.Controls.Add(this.BT_StopThread);
            resources.ApplyResources(this.PLprogressPanel, "PLprogressPanel");
            this.PLprogressPanel.Name = "PLprogressPanel";
            //
            // LBFileName
            //
            this.LBFileName.BackColor = System.Drawing.Color.Transparent;
            this.LBFileName.FocusCuesEnabled = false;
            resources.ApplyResources(this.LBFileName, "LBFileName");
            this.LBFileName.Name = "LBFileName";
            //
            // progressBarX1
            //
            this.progressBarX1.ChunkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.progressBarX1.ChunkColor2 = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.progressBarX1.Value = 30;
            //
            // BT_StopThread
            //
            this.BT_StopThread.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BT_StopThread.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.BT_StopThread, "BT_StopThread");
            this.BT_StopThread.Name = "BT_StopThread";
            this.BT_StopThread.Click += new System.EventHandler(this.BT_StopThread_Click);
            //
            // DataBackup
            //
            this.AcceptButton = this.BT_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BT_Cancel;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ControlBox = false;
            this.Controls.Add(this.PLprogressPanel);
            this.Controls.Add(this.PLDesPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataBackup";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DataBackup_Load);
            this.PLDesPanel.ResumeLayout(false);
            this.PLprogressPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 變數取得函數
        /// <summary>
        /// Holds whatever _SelectedPath last got from Load, Browse or OK, without the timestamp
        /// subfolder added for the actual backup.
        /// </summary>
        public string StrDestinationFolder
        {
            get
            {
                return this._SelectedPath;
            }
        }
        #endregion
        #region 內部函數

        /// <summary>
        /// 元件初值
        /// </summary>
        private void FormLoadInit()
        {
            this.PLDesPanel.Visible = !IsShowProgressBar;
            this.PLprogressPanel.Visible = IsShowProgressBar;
            this.Text = DataStruct.Strings.MsgBoxStr.DataBakupTitleMsg;
            if (!IsShowProgressBar)
            {
                this.PLDesPanel.Left = 0;
                this.PLDesPanel.Top = SystemInformation.BorderSize.Height;
                // Fits the form around the panel, e.g. a 150-high panel with a 1-pixel border and
                // a 22-pixel caption gives 150 + 2 + 22 = 174.
                this.Height = PLDesPanel.Height + 2 * SystemInformation.BorderSize.Height + SystemInformation.CaptionHeight;
                this.Width = PLDesPanel.Width + 2 * SystemInformation.BorderSize.Height;
            }
            else
            {
                this.PLprogressPanel.Left = 0;
                this.PLprogressPanel.Top = 0;
                this.Width = PLprogressPanel.Width + 2 * SystemInformation.BorderSize.Width;
                this.Height = PLprogressPanel.Height + 2 * SystemInformation.BorderSize.Width + SystemInformation.CaptionHeight;
            }
        }
        /// <summary>
        /// 工作結束
        /// </summary>
        private void WorkingThreadFinished(bool CopyFailed)
        {
            //執行緒結束時要做什麼
            this.Visible = false;
            // The form is hidden already; bringing its handle forward keeps the message box from
            // opening behind other windows.
            DataStruct.WinAPI.SetForegroundWindow((int)this.Handle);
            DataStruct.PRMessageBox.Show(CopyFailed ? DataStruct.Strings.MsgBoxStr.OperationFailMsg : DataStruct.Strings.MsgBoxStr.FinishMsg,
            DataStruct.Strings.MsgBoxStr.InformationTitleMsg,
            MessageBoxButtons.OK,
            MessageBoxIcon.Information);
            WorkingThread = null;
            // Setting OK before Close is what lets OnClosing allow the close; with None it would
            // be cancelled.
            this.FrmDialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 更新進度狀態
        /// </summary>
        private void UpdateInfo(string FileName, int MaxNum, int CurNum)
        {
            this.progressBarX1.Maximum = MaxNum;
            this.progressBarX1.Value = CurNum;
            // Only the name part is shown, e.g. "C:\Data\a.doc" appears as "a.doc".
            this.LBFileName.Text = Path.GetFileName(FileName);
        }

        /// <summary>
        ///通知執行緒結束。
        /// </summary>
        private void StopThread() 
        {
            if (WorkingThread != null && WorkingThread.IsAlive)
            {
                // Only a request; the worker must notice the event and signal EventThreadStopped
                // itself.
                EventStopThread.Set();
                while (WorkingThread.IsAlive)
                {
                    // Waits in 100 ms steps rather than blocking, and DoEvents between steps lets
                    // queued UI work such as the worker's progress callbacks run while the UI
                    // thread waits.
                    if (System.Threading.WaitHandle.WaitAll(
                                new ManualResetEvent[] { EventThreadStopped }, 100, true))
                        break;
                    System.Windows.Forms.Application.DoEvents();
                }

                // Clearing the event means a later run does not see a stale stopped signal.
                EventThreadStopped.Reset();//設為nonsignaled
            }
        }

        /// <summary>
        /// 啟動工作執行緒
        /// </summary>
        private void StartWorkingThread()
        {
            // Runs on the worker thread; Working returns only when the job ends, and this form is
            // passed as the IBackupRestoreForm that receives the callbacks.
            DataControlUtility.DataBackupThread proc = new DataControlUtility.DataBackupThread(EventStopThread, EventThreadStopped,this,this.BakupCmdTyp);
            proc.Working();
        }
        #endregion

        #region 事件處理函數

        /// <summary>
        /// 按下瀏覽對話方塊
        /// </summary>
        private void BT_Browse_Click(object sender, System.EventArgs e)
        {
            DataStruct.WinAPI.SetForegroundWindow((int)this.Handle);
            FolderBrowserDialog FolderBrowser = new FolderBrowserDialog();
            FolderBrowser.SelectedPath = _SelectedPath;
            #region VSTO無系統管理功能
            // Cancelling the dialog leaves _SelectedPath and the text box unchanged.
            if (FolderBrowser.ShowDialog() == DialogResult.OK)
            {
                // When CheckFixPath rejects the folder, a message is shown and the previous choice
                // stays.
                if (DataStruct.PowerReuseUtilities.CheckFixPath(FolderBrowser.SelectedPath))
                {
                    if (FolderBrowser.SelectedPath != "")
                    {
                        _SelectedPath = FolderBrowser.SelectedPath;
                    }
                    else
                    {
                        // An empty selection falls back to the program's startup folder.
                        _SelectedPath = Application.StartupPath;
                    }
                    this.TxtLocation.Text = _SelectedPath;
                }
                else 
                {
                    DataStruct.WinAPI.SetForegroundWindow((int)this.Handle);
                    DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.MsgNotNetWorkFlder,
                        DataStruct.Strings.MsgBoxStr.InformationTitleMsg,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            #endregion          
        }

        private void DataBackup_Load(object sender, EventArgs e)
        {
            // The one-argument call returns the stored backup folder, which becomes the starting
            // choice.
            this.TxtLocation.Text = DataControlUtility.CommonUtilityClass.SendPathAction( DataStruct.PathType.BackupRestorePath);
            _SelectedPath = this.TxtLocation.Text.Trim();
        }
        /// <summary>
        /// 按下選定匯出後
        /// </summary>
        private void BT_OK_Click(object sender, System.EventArgs e)
        {
            //判斷匯出路徑是否已有ContentLibrary的資料
            _SelectedPath = this.TxtLocation.Text.Trim();
            // Stores the chosen folder under the same path type that Load reads, so the next run
            // starts there.
            DataControlUtility.CommonUtilityClass.SendPathAction(DataStruct.PathType.BackupRestorePath, _SelectedPath);

            // Builds folder\stamp\ContentLibrary\ using the current time, e.g. "C:\Bak" gives
            // "C:\Bak\" + 14-digit stamp + "\ContentLibrary\".
            string existingBackupPath = _SelectedPath + "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "\\ContentLibrary\\";
            if (Directory.Exists(existingBackupPath))
            {
                DataStruct.WinAPI.SetForegroundWindow((int)this.Handle);
                if (DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.MsgBackUpFolderExists,
                DataStruct.Strings.MsgBoxStr.InformationTitleMsg,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        // Deletes the whole tree; any error here is swallowed and the backup goes
                        // ahead.
                        Directory.Delete(existingBackupPath, true);
                    }
                    catch { }
                }
                else
                {
                    // Cancel lets OnClosing accept the close; no backup starts.
                    FrmDialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
            }

            // Returns before any work starts; FrmDialogResult is left unchanged, so if it is still
            // None OnClosing keeps the form open for another try.
            if (_SelectedPath.Equals(""))
            {
                DataStruct.WinAPI.SetForegroundWindow((int)this.Handle);
                DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_Warning_DestinationFolderNull,
                DataStruct.Strings.MsgBoxStr.InformationTitleMsg,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
                return;
            }
            else 
            {
                if (!Directory.Exists(_SelectedPath))
                {
                    DataStruct.WinAPI.SetForegroundWindow((int)this.Handle);
                    if (DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._CL_CreateDirectoy,
                    DataStruct.Strings.MsgBoxStr.InformationTitleMsg,
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Created only after the user agrees; Cancel returns with nothing started.
                        Directory.CreateDirectory(_SelectedPath);
                    }
                    else 
                    {
                        return;
                    }
                }            
            }

            //開始執行備份
                this.BakupCmdTyp.IsBakup = true;
                // The command is marked as a backup of the content library, for DataBackupThread
                // to read.
                this.BakupCmdTyp.ContensLibrary = true;
                this.BakupCmdTyp.DesPath = this.TxtLocation.Text.Trim();
                // Adds the separator only when missing: "C:\Bak\" and "C:\Bak" both become
                // "C:\Bak\" + stamp; this stamp is taken anew, not reused from the check above.
                if (this.BakupCmdTyp.DesPath.EndsWith("\\"))
                {
                    this.BakupCmdTyp.DesPath += System.DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                else
                {
                    this.BakupCmdTyp.DesPath += "\\" + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                }
                // Swaps to the progress panel and resizes the form around it, with the bar reset
                // to 0.
                this.PLDesPanel.Visible = false;
                this.PLprogressPanel.Visible = true;
                this.PLprogressPanel.Top = 0;
                this.PLprogressPanel.Left = 0;
                this.progressBarX1.Value = 0;
                this.Width = PLprogressPanel.Width + 2 * SystemInformation.BorderSize.Width;
                this.Height = PLprogressPanel.Height + 2 * SystemInformation.BorderSize.Height + SystemInformation.CaptionHeight;
                this.EventStopThread.Reset();
                this.EventStopThread.Reset();
                // The copy runs off the UI thread so the form can keep drawing progress and take a
                // stop click.
                WorkingThread = new Thread(new ThreadStart(StartWorkingThread));
                WorkingThread.Name = "WeltaVan Data Backup";
                WorkingThread.Start();
                // None makes OnClosing refuse any close while the worker runs;
                // WorkingThreadFinished later sets OK.
                this.FrmDialogResult = System.Windows.Forms.DialogResult.None;

        }
        /// <summary>
        /// 取消
        /// </summary>
        private void BT_Cancel_Click(object sender, System.EventArgs e)
        {
            // Cancel lets OnClosing allow the close; through CancelButton, Esc clicks this button
            // too.
            FrmDialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 停止執行緒
        /// </summary>
        private void BT_StopThread_Click(object sender, System.EventArgs e)
        {
            // Blocks with message pumping until the worker reports that it stopped.
            this.StopThread();
        }
        #endregion
        /// <summary>
        /// 關閉後的執行動作
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancels every close attempt while no result is set, e.g. the OK button's own dialog
            // result during a running backup.
            if (FrmDialogResult == System.Windows.Forms.DialogResult.None)
            {
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }
    }
}
