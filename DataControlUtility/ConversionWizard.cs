/*
 * Modal wizard that asks whether documents should be converted along with an object string, then
 * sends an UPDATE_PROJECT request to PRService. The form has two states, switched by m_IsFinish
 * through SetUILayout: before conversion the description panel with the Yes/No choice is shown;
 * afterwards only the progress panel remains, as a finish screen. On success the new project ID
 * and a re-matched active document name are stored in public fields. On failure with a shown
 * message the text goes into Msg and the form closes. FormClosing turns m_IsFinish into the dialog
 * result OK or Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataControlUtility;
using DataStruct;
using DevComponents.DotNetBar;
using PRApplicationlib;

namespace DataControlUtility
{
    public partial class ConversionWizard : Office2007Form
    {
        /// <summary>
        /// Set only after a successful request; both SetUILayout and ConversionWizard_FormClosing
        /// read it.
        /// </summary>
        private bool m_IsFinish = false;//转换是否完成
        private ReturnProjectResult ConvertResult = null;
        private string ObjectStr = null;
        public string NewProjID = null;
        /// <summary>
        /// Holds the path given to the constructor; after a successful conversion it may be
        /// replaced by the bare file name of the matching converted document.
        /// </summary>
        public string ActiveFile = null;//激活文档记录
        /// <summary>
        /// Filled only when the service returns an error that should be shown, just before the form
        /// closes with Cancel.
        /// </summary>
        public string Msg = null;

        public bool IsFinish
        {
            get { return m_IsFinish; }
            set { m_IsFinish = value; }
        }

        /// <summary>
        /// With this constructor ObjectStr stays null, so pressing OK sends no request.
        /// </summary>
        public ConversionWizard()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 创建转换对象（仅转换对象）
        /// </summary>
        /// <param name="Object"></param>
        public ConversionWizard(string Object)
        {
            InitializeComponent();
            ObjectStr = Object;
        }

        /// <summary>
        /// 创建转换对象（同时转换文档）
        /// </summary>
        /// <param name="Object"></param>
        /// <param name="ActiveFile"></param>
        public ConversionWizard(string Object, string ActiveFile)
        {
            InitializeComponent();
            ObjectStr = Object;
            this.ActiveFile = ActiveFile;
        }

        /// <summary>
        /// 设置用户界面
        /// </summary>
        private void SetUILayout()
        {
            if (m_IsFinish)
            {
                labelX1.Visible = false;
                plDescription.Visible = false;
                PLprogressPanel.Visible = true;
                BT_StopThread.Visible = true;
                progressBarX1.Visible = false;
                rdNo.Visible = false;
                rdYes.Visible = false;
                PLprogressPanel.Top = 0;
                PLprogressPanel.Left = 0;
                PLprogressPanel.Height = 132;
                // Centres the label vertically above the stop button. For example, a button top of
                // 90 and a label height of 20 give 70, which is over 10, so the label top becomes
                // 35. Otherwise it is pinned at 5.
                if (
                    BT_StopThread.Top - labFileName.Height > 10)
                    labFileName.Top = (BT_StopThread.Top - labFileName.Height)/2;
                else
                    labFileName.Top = 5;
                // Same centring horizontally, keeping an 8-pixel margin on narrow panels; a width
                // of 300 and a label of 100 give a left of 100.
                if (PLprogressPanel.Width - labFileName.Width > 16)
                    labFileName.Left = (PLprogressPanel.Width - labFileName.Width)/2;
                else
                    labFileName.Left = 8;
                //设置窗口尺寸
                Width = PLprogressPanel.Width;
                Height = PLprogressPanel.Height;
            }
            else
            {
                labelX1.Visible = true;
                plDescription.Visible = true;
                PLprogressPanel.Visible = false;
                // The form is sized from the panel plus the title label above it, so the panel
                // height must be set first.
                plDescription.Height = 243;
                labelX2.Width = plDescription.Width - labelX2.Left - 8;
                Width = plDescription.Width;
                Height = plDescription.Height + labelX1.Height;
            }
        }

        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="curNum"></param>
        private void UpdateProccessBar(int curNum, int maxNum, string fileName)
        {
            // Maximum is assigned before Value so the new value is checked against the new
            // maximum, not the old one.
            progressBarX1.Maximum = maxNum;
            progressBarX1.Value = curNum;
            labFileName.Text = Path.GetFileName(fileName);
        }

        /// <summary>
        /// 完成转换
        /// </summary>
        private void CovertFinish()
        {
            progressBarX1.Value = 100;
            progressBarX1.Visible = false;
        }


        /// <summary>
        /// 点击下一步,开始更新工程文件对象引用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled from here on, including when the request fails without a
            // shown message.
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            UpdateProj(ObjectStr);
        }


        private void UpdateProj(string Object)
        {
            // A null or empty object string sends no request.
            if (Object != null && Object != "")
            {
                ActionStruct action = new ActionStruct();
                action.ActionID = ActionID.UPDATE_PROJECT;

                // Parameter order for the service: the object string, then whether documents are
                // converted too (true when rdYes is checked).
                ArrayList param = new ArrayList();
                param.Add(Object);
                bool IsHaveDoc = (rdYes.Checked == true);
                param.Add(IsHaveDoc);
                action.ParameterData = param;
                action.ActionState = State.Request;
                //后台处理数据
                PRService service = new PRService();
                service.ParseService(ref action);

                // The service signals success by changing ActionState from Request to Result.
                if (action.ActionState == State.Result)
                {
                    ConvertResult = action.Result as ReturnProjectResult;

                    NewProjID = ConvertResult.ProjectID;
                                        
                    //重新定位激活文档
                    if (ActiveFile != null)
                    {
                        List<DocumentRefInfo> lsRefInfo = ConvertResult.
                                                              LSProjectDocumentRefInfo;
                        if (lsRefInfo != null && lsRefInfo.Count > 0)
                        {
                            string curFile = Path.GetFileName(ActiveFile);
                            string tempFile = null;
                            foreach (DocumentRefInfo info in lsRefInfo)
                            {
                                tempFile = Path.GetFileName(info.DocumentName);
                                // A document matches when its name contains the active file name
                                // and is exactly one character longer. For example, "report.doc"
                                // (10 characters) matches "report.docx" (11). The first match
                                // wins, and ActiveFile keeps only the file name, without a
                                // directory.
                                if (tempFile.Contains(curFile))
                                {
                                    if (tempFile.Length == curFile.Length + 1)
                                    {
                                        ActiveFile = tempFile;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    m_IsFinish = true;
                    SetUILayout();
                }
                else
                {
                    // If the request fails and no message is flagged for display, the form stays
                    // open.
                    PRErrorMsg message = action.Message as PRErrorMsg;
                    if (message != null && message.IsShowMsg)
                    {
                        Msg = message.Msg;
                        this.Close();
                    }
                }
            }
        }

 

        private void ConversionWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The result always follows m_IsFinish, so closing in any way after success gives OK
            // and closing before it gives Cancel.
            if (m_IsFinish)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btFinish_Click(object sender, EventArgs e)
        {
            // FormClosing sets the result again on Close, to OK only if the conversion finished.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ConversionWizard_Load(object sender, EventArgs e)
        {
            
            SetUILayout();
        }
    }
}
