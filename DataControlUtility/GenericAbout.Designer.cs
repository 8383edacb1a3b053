namespace DataControlUtility
{
    partial class GenericAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericAbout));
            this.lbWebsite = new DevComponents.DotNetBar.LabelX();
            this.lbUsername = new DevComponents.DotNetBar.LabelX();
            this.lbOrganization = new DevComponents.DotNetBar.LabelX();
            this.lbCopyright = new DevComponents.DotNetBar.LabelX();
            this.lbBuildNumber = new DevComponents.DotNetBar.LabelX();
            this.lbLicensee = new DevComponents.DotNetBar.LabelX();
            this.lbProductName = new DevComponents.DotNetBar.LabelX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.lbProductID = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // lbWebsite
            // 
            this.lbWebsite.BackColor = System.Drawing.Color.Transparent;
            this.lbWebsite.Cursor = System.Windows.Forms.Cursors.Hand;
            // 
            // 
            // 
            this.lbWebsite.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbWebsite, "lbWebsite");
            this.lbWebsite.Name = "lbWebsite";
            this.lbWebsite.Click += new System.EventHandler(this.lbWebsite_Click);
            // 
            // lbUsername
            // 
            this.lbUsername.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbUsername.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbUsername, "lbUsername");
            this.lbUsername.Name = "lbUsername";
            // 
            // lbOrganization
            // 
            this.lbOrganization.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbOrganization.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbOrganization, "lbOrganization");
            this.lbOrganization.Name = "lbOrganization";
            // 
            // lbCopyright
            // 
            this.lbCopyright.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbCopyright.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbCopyright, "lbCopyright");
            this.lbCopyright.Name = "lbCopyright";
            // 
            // lbBuildNumber
            // 
            this.lbBuildNumber.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbBuildNumber.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbBuildNumber, "lbBuildNumber");
            this.lbBuildNumber.Name = "lbBuildNumber";
            // 
            // lbLicensee
            // 
            this.lbLicensee.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbLicensee.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbLicensee, "lbLicensee");
            this.lbLicensee.Name = "lbLicensee";
            // 
            // lbProductName
            // 
            this.lbProductName.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbProductName.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbProductName, "lbProductName");
            this.lbProductName.Name = "lbProductName";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbProductID
            // 
            this.lbProductID.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lbProductID.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbProductID, "lbProductID");
            this.lbProductID.Name = "lbProductID";
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.labelX1.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // GenericAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.lbProductID);
            this.Controls.Add(this.lbWebsite);
            this.Controls.Add(this.lbUsername);
            this.Controls.Add(this.lbOrganization);
            this.Controls.Add(this.lbCopyright);
            this.Controls.Add(this.lbBuildNumber);
            this.Controls.Add(this.lbLicensee);
            this.Controls.Add(this.lbProductName);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenericAbout";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX lbWebsite;
        private DevComponents.DotNetBar.LabelX lbUsername;
        private DevComponents.DotNetBar.LabelX lbOrganization;
        private DevComponents.DotNetBar.LabelX lbCopyright;
        private DevComponents.DotNetBar.LabelX lbBuildNumber;
        private DevComponents.DotNetBar.LabelX lbLicensee;
        private DevComponents.DotNetBar.LabelX lbProductName;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.LabelX lbProductID;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
