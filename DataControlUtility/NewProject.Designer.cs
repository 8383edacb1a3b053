namespace DataControlUtility
{
    partial class NewProject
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProject));
            this.labName = new DevComponents.DotNetBar.LabelX();
            this.TxtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labFolder = new DevComponents.DotNetBar.LabelX();
            this.TxtFolder = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_Browse = new DevComponents.DotNetBar.ButtonX();
            this.labOffice = new DevComponents.DotNetBar.LabelX();
            this.labOfficeVersion = new DevComponents.DotNetBar.LabelX();
            this.BT_OK = new DevComponents.DotNetBar.ButtonX();
            this.BT_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // labName
            resources.ApplyResources(this.labName, "labName");
            this.labName.BackColor = System.Drawing.Color.Transparent;
            this.labName.Name = "labName";
            // TxtName
            resources.ApplyResources(this.TxtName, "TxtName");
            this.TxtName.Border.Class = "TextBoxBorder";
            this.TxtName.Name = "TxtName";
            // labFolder
            resources.ApplyResources(this.labFolder, "labFolder");
            this.labFolder.BackColor = System.Drawing.Color.Transparent;
            this.labFolder.Name = "labFolder";
            // TxtFolder
            resources.ApplyResources(this.TxtFolder, "TxtFolder");
            this.TxtFolder.Border.Class = "TextBoxBorder";
            this.TxtFolder.Name = "TxtFolder";
            // BT_Browse
            resources.ApplyResources(this.BT_Browse, "BT_Browse");
            this.BT_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Browse.Click += new System.EventHandler(this.BT_Browse_Click);
            this.BT_Browse.Name = "BT_Browse";
            // labOffice
            resources.ApplyResources(this.labOffice, "labOffice");
            this.labOffice.BackColor = System.Drawing.Color.Transparent;
            this.labOffice.Name = "labOffice";
            // labOfficeVersion
            resources.ApplyResources(this.labOfficeVersion, "labOfficeVersion");
            this.labOfficeVersion.BackColor = System.Drawing.Color.Transparent;
            this.labOfficeVersion.Name = "labOfficeVersion";
            // BT_OK
            resources.ApplyResources(this.BT_OK, "BT_OK");
            this.BT_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            this.BT_OK.Name = "BT_OK";
            // BT_Cancel
            resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
            this.BT_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.BT_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BT_Cancel.Name = "BT_Cancel";
            // NewProject
            this.AcceptButton = this.BT_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_Cancel;
            this.Controls.Add(this.labName);
            this.Controls.Add(this.TxtName);
            this.Controls.Add(this.labFolder);
            this.Controls.Add(this.TxtFolder);
            this.Controls.Add(this.BT_Browse);
            this.Controls.Add(this.labOffice);
            this.Controls.Add(this.labOfficeVersion);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProject";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NewProject_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labName;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtName;
        private DevComponents.DotNetBar.LabelX labFolder;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtFolder;
        private DevComponents.DotNetBar.ButtonX BT_Browse;
        private DevComponents.DotNetBar.LabelX labOffice;
        private DevComponents.DotNetBar.LabelX labOfficeVersion;
        private DevComponents.DotNetBar.ButtonX BT_OK;
        private DevComponents.DotNetBar.ButtonX BT_Cancel;
    }
}
