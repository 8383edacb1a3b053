namespace DataControlUtility
{
    partial class ImportProjectFrm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportProjectFrm));
            this.labMessage = new DevComponents.DotNetBar.LabelX();
            this.labName = new DevComponents.DotNetBar.LabelX();
            this.TxtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_OK = new DevComponents.DotNetBar.ButtonX();
            this.BT_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // labMessage
            resources.ApplyResources(this.labMessage, "labMessage");
            this.labMessage.BackColor = System.Drawing.Color.Transparent;
            this.labMessage.WordWrap = true;
            this.labMessage.Name = "labMessage";
            // labName
            resources.ApplyResources(this.labName, "labName");
            this.labName.BackColor = System.Drawing.Color.Transparent;
            this.labName.Name = "labName";
            // TxtName
            resources.ApplyResources(this.TxtName, "TxtName");
            this.TxtName.Border.Class = "TextBoxBorder";
            this.TxtName.Name = "TxtName";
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
            // ImportProjectFrm
            this.AcceptButton = this.BT_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_Cancel;
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.TxtName);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportProjectFrm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ImportProjectFrm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labMessage;
        private DevComponents.DotNetBar.LabelX labName;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtName;
        private DevComponents.DotNetBar.ButtonX BT_OK;
        private DevComponents.DotNetBar.ButtonX BT_Cancel;
    }
}
