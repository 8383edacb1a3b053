namespace ContentLibrary
{
    partial class DataRestore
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRestore));
            this.PLprogressPanel = new System.Windows.Forms.Panel();
            this.LBFileName = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.BT_StopThread = new DevComponents.DotNetBar.ButtonX();
            this.PLSourcePanel = new System.Windows.Forms.Panel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.TxtLocation = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_Browse = new DevComponents.DotNetBar.ButtonX();
            this.BT_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.BT_OK = new DevComponents.DotNetBar.ButtonX();
            this.PLprogressPanel.SuspendLayout();
            this.PLSourcePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PLprogressPanel
            // 
            this.PLprogressPanel.AccessibleDescription = null;
            this.PLprogressPanel.AccessibleName = null;
            resources.ApplyResources(this.PLprogressPanel, "PLprogressPanel");
            this.PLprogressPanel.BackColor = System.Drawing.Color.Transparent;
            this.PLprogressPanel.BackgroundImage = null;
            this.PLprogressPanel.Controls.Add(this.LBFileName);
            this.PLprogressPanel.Controls.Add(this.progressBarX1);
            this.PLprogressPanel.Controls.Add(this.BT_StopThread);
            this.PLprogressPanel.Font = null;
            this.PLprogressPanel.Name = "PLprogressPanel";
            // 
            // LBFileName
            // 
            this.LBFileName.AccessibleDescription = null;
            this.LBFileName.AccessibleName = null;
            resources.ApplyResources(this.LBFileName, "LBFileName");
            this.LBFileName.BackColor = System.Drawing.Color.Transparent;
            this.LBFileName.BackgroundImage = null;
            this.LBFileName.FocusCuesEnabled = false;
            this.LBFileName.Name = "LBFileName";
            // 
            // progressBarX1
            // 
            this.progressBarX1.AccessibleDescription = null;
            this.progressBarX1.AccessibleName = null;
            resources.ApplyResources(this.progressBarX1, "progressBarX1");
            this.progressBarX1.BackgroundImage = null;
            this.progressBarX1.ChunkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.progressBarX1.ChunkColor2 = System.Drawing.Color.RoyalBlue;
            this.progressBarX1.Font = null;
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.progressBarX1.Value = 30;
            // 
            // BT_StopThread
            // 
            this.BT_StopThread.AccessibleDescription = null;
            this.BT_StopThread.AccessibleName = null;
            this.BT_StopThread.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BT_StopThread, "BT_StopThread");
            this.BT_StopThread.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_StopThread.Name = "BT_StopThread";
            this.BT_StopThread.Click += new System.EventHandler(this.BT_StopThread_Click);
            // 
            // PLSourcePanel
            // 
            this.PLSourcePanel.AccessibleDescription = null;
            this.PLSourcePanel.AccessibleName = null;
            resources.ApplyResources(this.PLSourcePanel, "PLSourcePanel");
            this.PLSourcePanel.BackColor = System.Drawing.Color.Transparent;
            this.PLSourcePanel.BackgroundImage = null;
            this.PLSourcePanel.Controls.Add(this.labelX2);
            this.PLSourcePanel.Controls.Add(this.TxtLocation);
            this.PLSourcePanel.Controls.Add(this.BT_Browse);
            this.PLSourcePanel.Controls.Add(this.BT_Cancel);
            this.PLSourcePanel.Controls.Add(this.BT_OK);
            this.PLSourcePanel.Font = null;
            this.PLSourcePanel.Name = "PLSourcePanel";
            // 
            // labelX2
            // 
            this.labelX2.AccessibleDescription = null;
            this.labelX2.AccessibleName = null;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundImage = null;
            this.labelX2.FocusCuesEnabled = false;
            this.labelX2.Name = "labelX2";
            // 
            // TxtLocation
            // 
            this.TxtLocation.AccessibleDescription = null;
            this.TxtLocation.AccessibleName = null;
            resources.ApplyResources(this.TxtLocation, "TxtLocation");
            this.TxtLocation.BackColor = System.Drawing.Color.White;
            this.TxtLocation.BackgroundImage = null;
            this.TxtLocation.Border.Class = "TextBoxBorder";
            this.TxtLocation.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("TxtLocation.ButtonCustom.DisplayPosition")));
            this.TxtLocation.ButtonCustom.Image = null;
            this.TxtLocation.ButtonCustom.Text = resources.GetString("TxtLocation.ButtonCustom.Text");
            this.TxtLocation.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("TxtLocation.ButtonCustom2.DisplayPosition")));
            this.TxtLocation.ButtonCustom2.Image = null;
            this.TxtLocation.ButtonCustom2.Text = resources.GetString("TxtLocation.ButtonCustom2.Text");
            this.TxtLocation.Font = null;
            this.TxtLocation.Name = "TxtLocation";
            this.TxtLocation.ReadOnly = true;
            // 
            // BT_Browse
            // 
            this.BT_Browse.AccessibleDescription = null;
            this.BT_Browse.AccessibleName = null;
            this.BT_Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BT_Browse, "BT_Browse");
            this.BT_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Browse.Name = "BT_Browse";
            this.BT_Browse.Click += new System.EventHandler(this.BT_Browse_Click);
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.AccessibleDescription = null;
            this.BT_Cancel.AccessibleName = null;
            this.BT_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
            this.BT_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // BT_OK
            // 
            this.BT_OK.AccessibleDescription = null;
            this.BT_OK.AccessibleName = null;
            this.BT_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BT_OK, "BT_OK");
            this.BT_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            // No DialogResult: under Mono such a button closes the dialog even though BT_OK_Click resets it to keep the restore running.
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // DataRestore
            // 
            this.AcceptButton = this.BT_OK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_Cancel;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ControlBox = false;
            this.Controls.Add(this.PLprogressPanel);
            this.Controls.Add(this.PLSourcePanel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataRestore";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DataRestore_Load);
            this.PLprogressPanel.ResumeLayout(false);
            this.PLSourcePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PLprogressPanel;
        private DevComponents.DotNetBar.LabelX LBFileName;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private DevComponents.DotNetBar.ButtonX BT_StopThread;
        private System.Windows.Forms.Panel PLSourcePanel;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtLocation;
        private DevComponents.DotNetBar.ButtonX BT_Browse;
        private DevComponents.DotNetBar.ButtonX BT_Cancel;
        private DevComponents.DotNetBar.ButtonX BT_OK;
    }
}
