namespace DataControlUtility
{
    partial class PM_Export
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PM_Export));
            this.PRM_PathText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.Des_Lab = new DevComponents.DotNetBar.LabelX();
            this.PME_OK = new DevComponents.DotNetBar.ButtonX();
            this.PME_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.PME_Browse = new DevComponents.DotNetBar.ButtonX();
            this.cbxCompress = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // PRM_PathText
            this.PRM_PathText.AccessibleDescription = null;
            this.PRM_PathText.AccessibleName = null;
            resources.ApplyResources(this.PRM_PathText, "PRM_PathText");
            this.PRM_PathText.BackColor = System.Drawing.Color.White;
            this.PRM_PathText.BackgroundImage = null;
            this.PRM_PathText.Border.Class = "TextBoxBorder";
            this.PRM_PathText.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("PRM_PathText.ButtonCustom.DisplayPosition")));
            this.PRM_PathText.ButtonCustom.Image = null;
            this.PRM_PathText.ButtonCustom.Text = resources.GetString("PRM_PathText.ButtonCustom.Text");
            this.PRM_PathText.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("PRM_PathText.ButtonCustom2.DisplayPosition")));
            this.PRM_PathText.ButtonCustom2.Image = null;
            this.PRM_PathText.ButtonCustom2.Text = resources.GetString("PRM_PathText.ButtonCustom2.Text");
            this.PRM_PathText.Font = null;
            this.PRM_PathText.Name = "PRM_PathText";
            this.PRM_PathText.ReadOnly = true;
            // Des_Lab
            this.Des_Lab.AccessibleDescription = null;
            this.Des_Lab.AccessibleName = null;
            resources.ApplyResources(this.Des_Lab, "Des_Lab");
            this.Des_Lab.BackColor = System.Drawing.Color.Transparent;
            this.Des_Lab.BackgroundImage = null;
            this.Des_Lab.FocusCuesEnabled = false;
            this.Des_Lab.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Des_Lab.Name = "Des_Lab";
            // PME_OK
            this.PME_OK.AccessibleDescription = null;
            this.PME_OK.AccessibleName = null;
            this.PME_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PME_OK, "PME_OK");
            this.PME_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.PME_OK.Name = "PME_OK";
            this.PME_OK.Click += new System.EventHandler(this.PME_OK_Click);
            // PME_Cancel
            this.PME_Cancel.AccessibleDescription = null;
            this.PME_Cancel.AccessibleName = null;
            this.PME_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PME_Cancel, "PME_Cancel");
            this.PME_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.PME_Cancel.Name = "PME_Cancel";
            this.PME_Cancel.Click += new System.EventHandler(this.PME_Cancel_Click);
            // PME_Browse
            this.PME_Browse.AccessibleDescription = null;
            this.PME_Browse.AccessibleName = null;
            this.PME_Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.PME_Browse, "PME_Browse");
            this.PME_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.PME_Browse.Name = "PME_Browse";
            this.PME_Browse.Click += new System.EventHandler(this.PME_Browse_Click);
            // cbxCompress
            this.cbxCompress.AccessibleDescription = null;
            this.cbxCompress.AccessibleName = null;
            resources.ApplyResources(this.cbxCompress, "cbxCompress");
            this.cbxCompress.BackColor = System.Drawing.Color.Transparent;
            this.cbxCompress.BackgroundImage = null;
            this.cbxCompress.Checked = true;
            this.cbxCompress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxCompress.CheckValue = "Y";
            this.cbxCompress.FocusCuesEnabled = false;
            this.cbxCompress.Name = "cbxCompress";
            // PM_Export
            this.AcceptButton = this.PME_OK;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Controls.Add(this.cbxCompress);
            this.Controls.Add(this.PME_Browse);
            this.Controls.Add(this.PME_Cancel);
            this.Controls.Add(this.PME_OK);
            this.Controls.Add(this.PRM_PathText);
            this.Controls.Add(this.Des_Lab);
            this.Font = null;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PM_Export";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PM_Export_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX PRM_PathText;
        private DevComponents.DotNetBar.LabelX Des_Lab;
        private DevComponents.DotNetBar.ButtonX PME_OK;
        private DevComponents.DotNetBar.ButtonX PME_Cancel;
        private DevComponents.DotNetBar.ButtonX PME_Browse;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxCompress;
    }
}
