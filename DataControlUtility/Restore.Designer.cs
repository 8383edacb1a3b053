namespace DataControlUtility
{
    partial class Restore
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Restore));
            this.PLDesPanel = new System.Windows.Forms.Panel();
            this.labLocation = new DevComponents.DotNetBar.LabelX();
            this.TxtLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_Browse = new DevComponents.DotNetBar.ButtonX();
            this.labDestination = new DevComponents.DotNetBar.LabelX();
            this.TxtDestination = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_BrowseDestination = new DevComponents.DotNetBar.ButtonX();
            this.cbProjects = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbConfiguration = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbContentLibrary = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.BT_OK = new DevComponents.DotNetBar.ButtonX();
            this.BT_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.PLprogressPanel = new System.Windows.Forms.Panel();
            this.LBFileName = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.BT_StopThread = new DevComponents.DotNetBar.ButtonX();
            this.PLDesPanel.SuspendLayout();
            this.PLprogressPanel.SuspendLayout();
            this.SuspendLayout();
            // PLDesPanel
            resources.ApplyResources(this.PLDesPanel, "PLDesPanel");
            this.PLDesPanel.Controls.Add(this.labLocation);
            this.PLDesPanel.Controls.Add(this.TxtLocation);
            this.PLDesPanel.Controls.Add(this.BT_Browse);
            this.PLDesPanel.Controls.Add(this.labDestination);
            this.PLDesPanel.Controls.Add(this.TxtDestination);
            this.PLDesPanel.Controls.Add(this.BT_BrowseDestination);
            this.PLDesPanel.Controls.Add(this.cbProjects);
            this.PLDesPanel.Controls.Add(this.cbConfiguration);
            this.PLDesPanel.Controls.Add(this.cbContentLibrary);
            this.PLDesPanel.Controls.Add(this.BT_OK);
            this.PLDesPanel.Controls.Add(this.BT_Cancel);
            this.PLDesPanel.Name = "PLDesPanel";
            // labLocation
            resources.ApplyResources(this.labLocation, "labLocation");
            this.labLocation.BackColor = System.Drawing.Color.Transparent;
            this.labLocation.Name = "labLocation";
            // TxtLocation
            resources.ApplyResources(this.TxtLocation, "TxtLocation");
            this.TxtLocation.Border.Class = "TextBoxBorder";
            this.TxtLocation.Name = "TxtLocation";
            // BT_Browse
            resources.ApplyResources(this.BT_Browse, "BT_Browse");
            this.BT_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Browse.Name = "BT_Browse";
            this.BT_Browse.Click += new System.EventHandler(this.BT_Browse_Click);
            // labDestination
            resources.ApplyResources(this.labDestination, "labDestination");
            this.labDestination.BackColor = System.Drawing.Color.Transparent;
            this.labDestination.Name = "labDestination";
            // TxtDestination
            resources.ApplyResources(this.TxtDestination, "TxtDestination");
            this.TxtDestination.Border.Class = "TextBoxBorder";
            this.TxtDestination.Name = "TxtDestination";
            // BT_BrowseDestination
            resources.ApplyResources(this.BT_BrowseDestination, "BT_BrowseDestination");
            this.BT_BrowseDestination.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_BrowseDestination.Name = "BT_BrowseDestination";
            this.BT_BrowseDestination.Click += new System.EventHandler(this.BT_Browse_Click);
            // cbProjects
            resources.ApplyResources(this.cbProjects, "cbProjects");
            this.cbProjects.BackColor = System.Drawing.Color.Transparent;
            this.cbProjects.Checked = true;
            this.cbProjects.Name = "cbProjects";
            // cbConfiguration
            resources.ApplyResources(this.cbConfiguration, "cbConfiguration");
            this.cbConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.cbConfiguration.Checked = true;
            this.cbConfiguration.Name = "cbConfiguration";
            // cbContentLibrary
            resources.ApplyResources(this.cbContentLibrary, "cbContentLibrary");
            this.cbContentLibrary.BackColor = System.Drawing.Color.Transparent;
            this.cbContentLibrary.Checked = true;
            this.cbContentLibrary.Name = "cbContentLibrary";
            // BT_OK
            resources.ApplyResources(this.BT_OK, "BT_OK");
            this.BT_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // BT_Cancel
            resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
            this.BT_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // PLprogressPanel
            resources.ApplyResources(this.PLprogressPanel, "PLprogressPanel");
            this.PLprogressPanel.Controls.Add(this.LBFileName);
            this.PLprogressPanel.Controls.Add(this.progressBarX1);
            this.PLprogressPanel.Controls.Add(this.BT_StopThread);
            this.PLprogressPanel.Name = "PLprogressPanel";
            // LBFileName
            resources.ApplyResources(this.LBFileName, "LBFileName");
            this.LBFileName.BackColor = System.Drawing.Color.Transparent;
            this.LBFileName.Name = "LBFileName";
            // progressBarX1
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.Name = "progressBarX1";
            // BT_StopThread
            resources.ApplyResources(this.BT_StopThread, "BT_StopThread");
            this.BT_StopThread.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_StopThread.Name = "BT_StopThread";
            this.BT_StopThread.Click += new System.EventHandler(this.BT_StopThread_Click);
            // Restore
            this.AcceptButton = this.BT_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_Cancel;
            this.Controls.Add(this.PLprogressPanel);
            this.Controls.Add(this.PLDesPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Restore";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Restore_Load);
            this.PLDesPanel.ResumeLayout(false);
            this.PLprogressPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PLDesPanel;
        private DevComponents.DotNetBar.LabelX labLocation;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtLocation;
        private DevComponents.DotNetBar.ButtonX BT_Browse;
        private DevComponents.DotNetBar.LabelX labDestination;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtDestination;
        private DevComponents.DotNetBar.ButtonX BT_BrowseDestination;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbProjects;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbConfiguration;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbContentLibrary;
        private DevComponents.DotNetBar.ButtonX BT_OK;
        private DevComponents.DotNetBar.ButtonX BT_Cancel;
        private System.Windows.Forms.Panel PLprogressPanel;
        private DevComponents.DotNetBar.LabelX LBFileName;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.ButtonX BT_StopThread;
    }
}
