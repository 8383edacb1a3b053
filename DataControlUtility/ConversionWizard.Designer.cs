using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DataControlUtility
{
    partial class ConversionWizard
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;
        private LabelX labelX1;
        private LabelX labelX2;
        private Panel plDescription;
        private CheckBoxX rdYes;
        private CheckBoxX rdNo;
        private LabelX labelX3;
        private ButtonX btnOk;
        private ButtonX btnCancel;
        private Panel PLprogressPanel;
        private LabelX labFileName;
        private ProgressBarX progressBarX1;
        private ButtonX BT_StopThread;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConversionWizard));
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.plDescription = new Panel();
            this.btnCancel = new ButtonX();
            this.btnOk = new ButtonX();
            this.rdYes = new CheckBoxX();
            this.rdNo = new CheckBoxX();
            this.labelX3 = new LabelX();
            this.PLprogressPanel = new Panel();
            this.labFileName = new LabelX();
            this.progressBarX1 = new ProgressBarX();
            this.BT_StopThread = new ButtonX();
            this.plDescription.SuspendLayout();
            this.PLprogressPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.AccessibleDescription = null;
            this.labelX1.AccessibleName = null;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.BackgroundImage = null;
            this.labelX1.FocusCuesEnabled = false;
            this.labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            this.labelX2.AccessibleDescription = null;
            this.labelX2.AccessibleName = null;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.BackgroundImage = null;
            this.labelX2.FocusCuesEnabled = false;
            this.labelX2.Name = "labelX2";
            this.labelX2.WordWrap = true;
            // 
            // plDescription
            // 
            this.plDescription.AccessibleDescription = null;
            this.plDescription.AccessibleName = null;
            resources.ApplyResources(this.plDescription, "plDescription");
            this.plDescription.BackColor = Color.Transparent;
            this.plDescription.BackgroundImage = null;
            this.plDescription.Controls.Add(this.btnCancel);
            this.plDescription.Controls.Add(this.btnOk);
            this.plDescription.Controls.Add(this.rdYes);
            this.plDescription.Controls.Add(this.rdNo);
            this.plDescription.Controls.Add(this.labelX3);
            this.plDescription.Controls.Add(this.labelX2);
            this.plDescription.Font = null;
            this.plDescription.Name = "plDescription";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // rdYes
            // 
            this.rdYes.AccessibleDescription = null;
            this.rdYes.AccessibleName = null;
            resources.ApplyResources(this.rdYes, "rdYes");
            this.rdYes.BackgroundImage = null;
            this.rdYes.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdYes.Checked = true;
            this.rdYes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdYes.CheckValue = "Y";
            this.rdYes.FocusCuesEnabled = false;
            this.rdYes.Name = "rdYes";
            // 
            // rdNo
            // 
            this.rdNo.AccessibleDescription = null;
            this.rdNo.AccessibleName = null;
            resources.ApplyResources(this.rdNo, "rdNo");
            this.rdNo.BackgroundImage = null;
            this.rdNo.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdNo.FocusCuesEnabled = false;
            this.rdNo.Name = "rdNo";
            // 
            // labelX3
            // 
            this.labelX3.AccessibleDescription = null;
            this.labelX3.AccessibleName = null;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackgroundImage = null;
            this.labelX3.FocusCuesEnabled = false;
            this.labelX3.Name = "labelX3";
            // 
            // PLprogressPanel
            // 
            this.PLprogressPanel.AccessibleDescription = null;
            this.PLprogressPanel.AccessibleName = null;
            resources.ApplyResources(this.PLprogressPanel, "PLprogressPanel");
            this.PLprogressPanel.BackColor = Color.Transparent;
            this.PLprogressPanel.BackgroundImage = null;
            this.PLprogressPanel.Controls.Add(this.labFileName);
            this.PLprogressPanel.Controls.Add(this.progressBarX1);
            this.PLprogressPanel.Controls.Add(this.BT_StopThread);
            this.PLprogressPanel.Font = null;
            this.PLprogressPanel.Name = "PLprogressPanel";
            // 
            // labFileName
            // 
            this.labFileName.AccessibleDescription = null;
            this.labFileName.AccessibleName = null;
            resources.ApplyResources(this.labFileName, "labFileName");
            this.labFileName.BackColor = Color.Transparent;
            this.labFileName.BackgroundImage = null;
            this.labFileName.FocusCuesEnabled = false;
            this.labFileName.Name = "labFileName";
            // 
            // progressBarX1
            // 
            this.progressBarX1.AccessibleDescription = null;
            this.progressBarX1.AccessibleName = null;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundImage = null;
            this.progressBarX1.BackgroundStyle.BackColor = Color.Transparent;
            this.progressBarX1.ChunkColor = Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.progressBarX1.ChunkColor2 = Color.RoyalBlue;
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.progressBarX1.Value = 100;
            // 
            // BT_StopThread
            // 
            this.BT_StopThread.AccessibleDescription = null;
            this.BT_StopThread.AccessibleName = null;
            this.BT_StopThread.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BT_StopThread, "BT_StopThread");
            this.BT_StopThread.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BT_StopThread.Name = "BT_StopThread";
            this.BT_StopThread.Click += new System.EventHandler(this.btFinish_Click);
            // 
            // ConversionWizard
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.PLprogressPanel);
            this.Controls.Add(this.plDescription);
            this.Controls.Add(this.labelX1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConversionWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConversionWizard_FormClosing);
            this.Load += new System.EventHandler(this.ConversionWizard_Load);
            this.plDescription.ResumeLayout(false);
            this.PLprogressPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
