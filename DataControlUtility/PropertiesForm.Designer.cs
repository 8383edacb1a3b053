namespace DataControlUtility
{
    partial class PropertiesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesForm));
            this.lbInfo = new DevComponents.DotNetBar.LabelX();
            this.labSummary = new DevComponents.DotNetBar.LabelX();
            this.TxtSummary = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.BT_OK = new DevComponents.DotNetBar.ButtonX();
            this.BT_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // lbInfo
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.WordWrap = true;
            this.lbInfo.Name = "lbInfo";
            // labSummary
            resources.ApplyResources(this.labSummary, "labSummary");
            this.labSummary.BackColor = System.Drawing.Color.Transparent;
            this.labSummary.Name = "labSummary";
            // TxtSummary
            resources.ApplyResources(this.TxtSummary, "TxtSummary");
            this.TxtSummary.Border.Class = "TextBoxBorder";
            this.TxtSummary.Multiline = true;
            this.TxtSummary.Name = "TxtSummary";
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
            // PropertiesForm
            this.AcceptButton = this.BT_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_Cancel;
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.labSummary);
            this.Controls.Add(this.TxtSummary);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertiesForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PropertiesForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX lbInfo;
        private DevComponents.DotNetBar.LabelX labSummary;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtSummary;
        private DevComponents.DotNetBar.ButtonX BT_OK;
        private DevComponents.DotNetBar.ButtonX BT_Cancel;
    }
}
