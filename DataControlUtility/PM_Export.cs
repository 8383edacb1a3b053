/*
 * Dialog that asks for a destination folder for exporting files or a project, or for
 * uncompressing, and checks it before closing with OK. The constructor chosen sets the title, the
 * only-files mode and whether the uncompress path or the current path is offered at load. Browse
 * picks a folder. OK creates the folder if needed, stores it in DesPath and keeps the dialog open
 * when the target project folder or .usz archive already exists. SetUILayer hides the compress
 * option and shrinks the form when no project is being exported.
 */
using System;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.IO;
using DataStruct;
using DevComponents.DotNetBar.Controls;

namespace DataControlUtility
{
    public partial class PM_Export : Office2007Form
    {
        #region Private Fields

        /// <summary>
        /// The constructors fill FormText and ExportDescription, and PM_Export_Load applies them to
        /// the title and the label.
        /// </summary>
        private string FormText = "";
        /// <summary>
        /// Set to the chosen folder by Browse, and to the trimmed path text by OK.
        /// </summary>
        public string DesPath = null;
        private string ExportDescription = null;
        /// <summary>
        /// When true, an existing folder named after the project does not block OK.
        /// </summary>
        private bool _OnlyFile = false;
        private string _ProjectPath = "";
        private string _ProjectName = "";
        private bool isExportProject = false;
        private bool isZipProject = false;
        private bool isUncompress = false;

        #endregion

        #region Public Properties

        /// <summary>
        /// 指定是否是导出项目
        /// </summary>
        public bool IsExportProject
        {
            get { return isExportProject; }
            set { isExportProject = false;} //此设置在Release版中关闭压缩字段
        }

        /// <summary>
        /// 点击【确定】后，是否压缩项目，如果是，返回true
        /// </summary>
        public bool IsZipProject
        {
            get { return isZipProject; }
            set { isZipProject = false;} //此设置在Release版中关闭压缩字段
        }        

        /// <summary>
        /// 设置项目的路径（绝对路径，非目录），以处理压缩包的重名问题
        /// </summary>
        public string ProjectPath
        {
            get { return _ProjectPath; }
            set { _ProjectPath = value;
                // The setter stores the name without its extension. For example, Proj\Demo.prj
                // gives Demo, which OK uses to build Demo.usz and for the Demo folder check.
                _ProjectName = Path.GetFileNameWithoutExtension(_ProjectPath);
            }
        }

        #endregion

        #region Constructor

        public PM_Export()
        {
            _OnlyFile = false;
            InitializeComponent();
            ExportDescription = Strings.UIStr.labSelectDstFolder;
            FormText = Strings.MsgBoxStr.UncompressTitleMsg;
            // Only this constructor sets isUncompress, which makes PM_Export_Load prefill the
            // uncompress path instead of the current path.
            isUncompress = true;
        }

        public PM_Export(int FileNum)
        {

            _OnlyFile = true;
            InitializeComponent();
            ExportDescription = Strings.UIStr.labSelectDstFolder;
            // The title is singular or plural depending on the file count. For example, 3 files
            // selects ExportFilesTiltleMsg.
            if (FileNum > 1)
                FormText = Strings.MsgBoxStr.ExportFilesTiltleMsg;//（导出文件）
            else
                FormText = Strings.MsgBoxStr.ExportFileTitleMsg;//（导出文件）
        }

        /// <summary>
        /// 导出项目
        /// </summary>
        /// <param name="OnlyFiles">只导出文件，不建立文件夹</param>
        public PM_Export(bool OnlyFiles,string StrProjectPath)
        {
            _ProjectPath = StrProjectPath;
            // Unlike the ProjectPath setter, this keeps any extension in the name.
            _ProjectName = Path.GetFileName(_ProjectPath);
            _OnlyFile = false;
            InitializeComponent();
            ExportDescription = Strings.UIStr.labSelectDstFolder;
            FormText = Strings.MsgBoxStr.ExportProjectTitleMsg;
        }

        #endregion

        #region PME_Browse_Click

        private void PME_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // Starts the browser at the folder currently shown in the text box.
            dialog.SelectedPath = PRM_PathText.Text.Trim();
            dialog.Description = ExportDescription;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string path = dialog.SelectedPath;

                    // The path is accepted only when PowerReuseUtilities.CheckFixPath returns
                    // true. A false result or an exception shows the same information message and
                    // leaves the text unchanged.
                    if (PowerReuseUtilities.CheckFixPath(path))
                    {
                        PRM_PathText.Text = dialog.SelectedPath;
                        DesPath = dialog.SelectedPath;
                    }
                    else
                    {
                        //不可以创建文件、文件夹
                        PRMessageBox.Show(Strings.MsgBoxStr.MsgNotNetWorkFlder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch
                {
                    PRMessageBox.Show(Strings.MsgBoxStr.MsgNotNetWorkFlder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        } 

        #endregion 
        
        #region PME_OK_Click

        private void PME_OK_Click(object sender, EventArgs e)
        {
            // The checkbox value is read before validation, so IsZipProject reflects it even if
            // the dialog stays open.
            isZipProject = cbxCompress.Checked;

            if (PRM_PathText.Text.Trim() != "")
            {
                // A missing destination is created. If creation throws, DialogResult.None keeps
                // the dialog open.
                if (!Directory.Exists(PRM_PathText.Text.Trim()))
                {
                    try
                    {
                        Directory.CreateDirectory(PRM_PathText.Text.Trim());
                    }
                    catch
                    {
                        PRMessageBox.Show(Strings.MsgBoxStr.MsgNotNetWorkFlder, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
                // Passes the folder to CommonUtilityClass.SendPathAction with the same PathType
                // that PM_Export_Load queries to prefill the box.
                CommonUtilityClass.SendPathAction(PathType.CurrentPath, PRM_PathText.Text.Trim());
                DesPath = PRM_PathText.Text.Trim();
                if (isZipProject)
                {
                    // Example: DesPath D:\Out and project Demo give D:\Out\Demo.usz. If that file
                    // exists, the name-clash message is shown and the dialog stays open.
                    string fileName = DesPath + "\\" + _ProjectName + ".usz";
                    if (File.Exists(fileName))
                    {
                        PRMessageBox.Show(Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", _ProjectName), 
                                            Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.None;
                    }
                    else
                        this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Without compression, the clash to check for is a folder such as D:\Out\Demo,
                    // and it blocks only when not in only-files mode.
                    if (Directory.Exists(DesPath + "\\" + _ProjectName) && !_OnlyFile)
                    {
                        PRMessageBox.Show(Strings.MsgBoxStr.ProFolderExistsMsg.Replace("{[n]}", _ProjectName), Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.DialogResult = DialogResult.None;
                    }
                    else
                        this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // An empty or whitespace-only path shows a prompt and keeps the dialog open.
                PRMessageBox.Show(Strings.MsgBoxStr.ExportFilesMsg, Strings.MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.None;
            }
        }

        #endregion

        #region Form Events

        #region PME_Cancel_Click
        private void PME_Cancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult. A modal dialog closed this way reports
            // DialogResult.Cancel.
            this.Close();
        }
        #endregion

        #region PM_Export_Load

        private void PM_Export_Load(object sender, EventArgs e)
        {
            if(isUncompress)
                PRM_PathText.Text = CommonUtilityClass.SendPathAction(PathType.UncompressPath);
            else
                PRM_PathText.Text = CommonUtilityClass.SendPathAction(PathType.CurrentPath);
            Des_Lab.Text = ExportDescription;
            this.Text = FormText;
            // The layout is adjusted after the texts are set, so the space of the hidden checkbox
            // is removed before the form is shown.
            SetUILayer();    
        }
        #endregion

        #endregion

        #region Methods

        #region SetUILayer

        private void SetUILayer()
        {
            Size s = this.Size;
            // Compression is offered and preselected only when isExportProject is true.
            cbxCompress.Visible = isExportProject;
            cbxCompress.Checked = isExportProject;

            // Otherwise the buttons move to 10 pixels below the checkbox's top and the form
            // shrinks by the checkbox height. For example, a 200-high form with a 20-high checkbox
            // becomes 180 high.
            if (!isExportProject)
            {
                PME_OK.Top = cbxCompress.Top + 10;
                PME_Cancel.Top = cbxCompress.Top + 10;
                this.Size = new Size(s.Width, s.Height - cbxCompress.Height);
            }
        } 

        #endregion

        #endregion 
    }
}
