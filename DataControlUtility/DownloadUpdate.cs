/*
 * Shows a modal dialog that asks Upgrade.UpdateServer for a readme URL and a package URL, then
 * downloads them one after another through a DownloadThread and writes each into the destination
 * folder. DownloadUpdates stores the product, registry path and target folder, then blocks in
 * ShowDialog. Form1_Load fetches the URLs and runs StartNext on a worker thread. The progress,
 * completion and error callbacks come in off the UI thread and reach the controls through Invoke.
 * The value in result when the form closes is what DownloadUpdates returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Threading;

using DataStruct;
namespace DataControlUtility
{
    /// <summary>
    /// Download update component
    /// </summary>
    public class DownloadUpdate : DevComponents.DotNetBar.Office2007Form
    {
        // Upgrade.dll's two routines, answered by its stand-in (stubs/Upgrade).
        static int UpdatesAvailable2(StringBuilder Product, StringBuilder RegistryKey, ref IntPtr stringPtrPackage, ref IntPtr stringPtrReadme)
        {
            // Both IntPtr outputs point to unmanaged ANSI strings. GetUrl copies them into managed
            // strings and then frees each one through FreeUnmanagedString.
            return Upgrade.UpdateServer.UpdatesAvailable2(Product, RegistryKey, ref stringPtrPackage, ref stringPtrReadme);
        }
        static void FreeUnmanagedString(IntPtr stringPtr)
        {
            Upgrade.UpdateServer.FreeUnmanagedString(stringPtr);
        }

        /// <summary>
        /// Releases the designer's component container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadUpdate));
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.myLine1 = new DataControlUtility.myLine();
            this.SuspendLayout();
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackColor = System.Drawing.Color.Transparent;
            this.progressBarX1.ChunkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.progressBarX1.ChunkColor2 = System.Drawing.Color.RoyalBlue;
            this.progressBarX1.FocusCuesEnabled = false;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Step = 50;
            this.progressBarX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonX1, "buttonX1");
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // myLine1
            // 
            this.myLine1.BackColor = System.Drawing.Color.SlateGray;
            this.myLine1.DirectionMode = DataControlUtility.myLine.Direction.Horizontal;
            resources.ApplyResources(this.myLine1, "myLine1");
            this.myLine1.Name = "myLine1";
            // 
            // DownloadUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.myLine1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.progressBarX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DownloadUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion

        #region Internal members
        #region UI ctrl
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        #endregion
        private IContainer components = null;

        /// <summary>
        /// Set only by SetBtnText. buttonX1_Click does nothing while this is false.
        /// </summary>
        private bool isStart = false;

        /// <summary>
        /// Holds the URL being downloaded now. dt_CompleteCallback compares it with
        /// resultStringPack to pick the name of the saved file.
        /// </summary>
        private string destUrl = "";
        /// <summary>
        /// GetUrl fills this list with the readme URL first and the package URL second.
        /// finishFileCount indexes into it.
        /// </summary>
        private List<string> lsDowndFiles = new List<string>();
        private string DestPath = "F:";
        /// <summary>
        /// Placeholders inside the localized DownloadingMsg text. dt_ProgressCallback replaces them
        /// with the byte counts.
        /// </summary>
        private string doneValueReplace = "[doneValue]";
        private string totalRepalce = "[total]";
        /// <summary>
        /// Returned by DownloadUpdates: 0 when the user cancels or the download fails, 2 after a
        /// completed file is written.
        /// </summary>
        private int result = 0;

        #endregion

        #region Constructor

        public DownloadUpdate()
        {
            InitializeComponent();
            this.downloadingUpdateMsg = GetLocalStr.RetrieveLocalizedString("DownloadingMsg");
            this.BackgroundImage = DataStruct.PowerReuseResx.C_450x348px;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// STARTSTR is compared with the button's current text to decide which of the two labels
        /// comes next.
        /// </summary>
        static string CANCELSTR = GetLocalStr.RetrieveLocalizedString("btnCancelTxt");
        private const string STARTSTR = "Start";
        /// <summary>
        /// Download update, pop up window with free download UI.
        /// </summary>
        /// <param name="applicationHwd">Application window handle</param>
        /// <param name="iconHwd">Application window handle</param>
        /// <param name="Caption">Caption for the PopUp window</param>
        /// <param name="Product">Product name</param>
        /// <param name="PRRegistry">Product registry</param>
        /// <param name="DestFileName">Destination file name</param>
        /// <returns>Return value</returns>
        public int DownloadUpdates(IntPtr applicationHwd, IntPtr iconHwd, StringBuilder Caption, StringBuilder Product, StringBuilder PRRegistry, StringBuilder DestFileName)
        {
            this.Text = Caption.ToString();

            this.PRProductName = Product;
            this.RegistryPath = PRRegistry;
            // Only the file-name part is kept, for example "pkg.exe" from "C:\\x\\pkg.exe". The
            // package is saved under that name.
            packageFileName = Path.GetFileName(DestFileName.ToString());

            this.DestPath = PowerReuseUtilities.GetDirectoryName(DestFileName.ToString());
            if (!Directory.Exists(this.DestPath))
            {
                try
                {
                    Directory.CreateDirectory(this.DestPath);
                }
                catch
                {
                    // If the folder cannot be created, returns 0 without showing the dialog.
                    return 0;
                }
            }

            this.mreFinishFlag = new ManualResetEvent(false);
            // Blocks until the form closes. The callbacks set result before they call Close.
            ShowDialog();
            return result;
        }
        #endregion

        #region UI
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // isStart becomes true when the button showed STARTSTR at load. Clicking then stops
            // the download and closes the form with result 0.
            if (isStart)
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());

                if (download != null)
                {
                    download.Stop();
                    result = 0;
                    this.Close();
                }
            }
        }
        private void SetBtnText() {
            // Toggles the label: it becomes CANCELSTR if it read STARTSTR, and STARTSTR otherwise.
            isStart = this.buttonX1.Text.Equals(STARTSTR);
            this.buttonX1.Text = isStart ? CANCELSTR : STARTSTR;
        }
        #endregion
        #region Private members
        private StringBuilder PRProductName;
        private StringBuilder RegistryPath;

        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private myLine myLine1;
        private LabelX labelX2;
        private MessageHandle DealMessage;

        private DownloadThread download;
        private ManualResetEvent mreFinishFlag;
        private string packageFileName = "";
        private string resultStringPack = "";

        private int finishFileCount = 0;
        private string downloadingUpdateMsg;
        /// <summary>
        /// Use UpdatesAvailable2 to get the Package part path and readme part path.
        /// </summary>
        private void GetUrl()
        {
            IntPtr packagePath = IntPtr.Zero, readmePath = IntPtr.Zero;

            // This local result hides the field of the same name, so the return code of
            // UpdatesAvailable2 is never copied to the dialog's result.
            int result = UpdatesAvailable2(PRProductName, RegistryPath, ref packagePath, ref readmePath);

            // Both strings must be copied before the pointers are freed just below.
            resultStringPack = Marshal.PtrToStringAnsi(packagePath);
            string resultStringReadmeUpdate = Marshal.PtrToStringAnsi(readmePath);
            FreeUnmanagedString(packagePath);
            FreeUnmanagedString(readmePath);

            // The readme goes in first, so it downloads before the package.
            lsDowndFiles.Add(resultStringReadmeUpdate);
            lsDowndFiles.Add(resultStringPack);
        }

        private Thread workThread;
        private DateTime recordLastUpdateTime = DateTime.Now;
        /// <summary>
        /// progress change handler
        /// </summary>
        /// <param name="bytesRead"></param>
        /// <param name="totalBytes"></param>
        private void dt_ProgressCallback(int bytesRead, int totalBytes)
        {
            DateTime currentTime = DateTime.Now;
            var timeOffset = currentTime - this.recordLastUpdateTime;
            // Limits UI updates to one every 40 ms or more. For example, with callbacks every 10
            // ms, only every fifth one updates the label and progress bar.
            if (timeOffset.TotalMilliseconds > 40)
            {
                string msg = this.downloadingUpdateMsg.Replace(this.doneValueReplace, bytesRead.ToString()).Replace(this.totalRepalce, totalBytes.ToString());
                this.DealMessage = delegate
                {
                    this.labelX1.Text = msg;
                    this.progressBarX1.Maximum = totalBytes;
                    this.progressBarX1.Value = bytesRead;
                };
                try
                {
                    // Invoke blocks the download thread until the UI thread has run the delegate.
                    // Any exception, such as one from a form that is already closed, is swallowed.
                    this.Invoke(DealMessage);
                }
                catch
                {
                    //ignore
                }
                this.recordLastUpdateTime = currentTime;
            }
        }
        /// <summary>
        /// Complete event handler,write file
        /// </summary>
        /// <param name="dataDownloaded">bytes downloaded</param>
        void dt_CompleteCallback(byte[] dataDownloaded)
        {
            string fullName = this.DestPath + "\\" + Path.GetFileName(destUrl);

            if (destUrl.Equals(resultStringPack))
            {
                // The package URL is saved under the caller's file name instead of the name in the
                // URL.
                fullName = this.DestPath.ToString() + "\\" + packageFileName;
            }
            try
            {
                // FileMode.Create overwrites any existing file with that name.
                FileStream fileStream = new FileStream(fullName, FileMode.Create);
                BinaryWriter binaryWriter = new BinaryWriter(fileStream);
                for (int i = 0; i < dataDownloaded.Length; i++)
                {
                    binaryWriter.Write(dataDownloaded[i]);
                }

                binaryWriter.Close();
                fileStream.Close();
            }
            catch (Exception ex)
            {
                // A write failure goes through the error path, which closes the form with result
                // 0. The code returns before the next file would start.
                download_ErrorCallback(ex.Message);
                return;
            }
            // Starts the next queued URL before the close request is marshalled to the UI thread.
            if (finishFileCount < lsDowndFiles.Count)
            {
                StartNext();
            }
            this.DealMessage = delegate
            {
                // result is set to 2 on every completed file. closeThisForm decides whether the
                // form actually closes.
                result = 2;
                closeThisForm();
            };
            this.Invoke(this.DealMessage);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.workThread != null && this.workThread.IsAlive)
                {
                    // Aborts the worker thread on close. Any exception from the abort is ignored.
                    this.workThread.Abort();
                }
            }
            catch
            {
                //ignore
            }
        }
        /// <summary>
        /// Get the download package URL and readme URL.
        /// Start the download process.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.GetUrl();
            this.download = new DownloadThread();
            this.download.CompleteCallback += new DownloadCompleteHandler(dt_CompleteCallback);
            this.download.ProgressCallback += new DownloadProgressHandler(dt_ProgressCallback);
            this.download.ErrorCallback += new DownloadErrorHandler(download_ErrorCallback);

            // Only the first download starts on this thread. Later ones are started from
            // dt_CompleteCallback.
            this.workThread = new Thread(StartNext);
            this.workThread.Start();

            SetBtnText();
        }


        private void StartNext()
        {
            string destUrl = "";
            if (this.lsDowndFiles != null && finishFileCount < this.lsDowndFiles.Count)
            {
                // Post-increment: the current index is read and then the counter moves on, so
                // finishFileCount counts the downloads already started.
                destUrl = this.lsDowndFiles[finishFileCount++];
                this.destUrl = destUrl;
                this.download.DownloadUrl = destUrl;
                this.download.Start();
            }
            else
            {
                // Reached when the list is null or empty, or when every URL has already been
                // taken. The form closes with result 0.
                this.result = 0;
                this.Close();
            }
        }

        /// <summary>
        /// Hanlde the Error generated from download thread.
        /// </summary>
        /// <param name="ErrorMsg">Error message.</param>
        private void download_ErrorCallback(String ErrorMsg)
        {
            // The close runs on the UI thread through Invoke. Exceptions from Invoke, such as
            // after the form has gone, are ignored.
            this.DealMessage = delegate
            {
                this.result = 0;
                this.Close();
            };
            try
            {
                this.Invoke(this.DealMessage);
            }
            catch
            {
                //ignore
            }
        }

        private void closeThisForm()
        {
            // Closes only after every URL in lsDowndFiles has been handed to StartNext.
            if (this.lsDowndFiles != null && finishFileCount >= this.lsDowndFiles.Count)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Parameterless callback type used to marshal UI work onto the form's thread through
        /// Invoke.
        /// </summary>
        private delegate void MessageHandle();
        #endregion
    }
}
