namespace FieldManager
{
    partial class PasteOptionForm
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
            this.BtnNo = new DevComponents.DotNetBar.ButtonX();
            this.BtnCancel = new DevComponents.DotNetBar.ButtonX();
            this.BtnYes = new DevComponents.DotNetBar.ButtonX();
            this.ChkApplyAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // BtnNo
            // 
            this.BtnNo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.BtnNo.Location = new System.Drawing.Point(266, 73);
            this.BtnNo.Name = "BtnNo";
            this.BtnNo.Size = new System.Drawing.Size(75, 23);
            this.BtnNo.TabIndex = 9;
            this.BtnNo.Text = DataStruct.Strings.UIStr.btnNoTxt;
            this.BtnNo.Click += new System.EventHandler(this.BtnNo_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(347, 73);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 8;
            this.BtnCancel.Text = DataStruct.Strings.UIStr.btnCancelTxt;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnYes
            // 
            this.BtnYes.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.BtnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.BtnYes.Location = new System.Drawing.Point(185, 73);
            this.BtnYes.Name = "BtnYes";
            this.BtnYes.Size = new System.Drawing.Size(75, 23);
            this.BtnYes.TabIndex = 7;
            this.BtnYes.Text = DataStruct.Strings.UIStr.btnYesTxt;
            this.BtnYes.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // ChkApplyAll
            // 
            this.ChkApplyAll.Location = new System.Drawing.Point(13, 73);
            this.ChkApplyAll.Name = "ChkApplyAll";
            this.ChkApplyAll.Size = new System.Drawing.Size(113, 23);
            this.ChkApplyAll.TabIndex = 6;
            this.ChkApplyAll.Text = DataStruct.Strings.UIStr.POF_cbxChkApplyAllTxt;
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(76, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(274, 35);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = DataStruct.Strings.UIStr.POF_lablabelX1Txt;
            // 
            // PasteOptionForm
            // 
            this.AcceptButton = this.BtnYes;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(435, 116);
            this.Controls.Add(this.BtnNo);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnYes);
            this.Controls.Add(this.ChkApplyAll);
            this.Controls.Add(this.labelX1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasteOptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PasteOption";
            this.Load += new System.EventHandler(this.PasteOptionForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX BtnNo;
        private DevComponents.DotNetBar.ButtonX BtnCancel;
        private DevComponents.DotNetBar.ButtonX BtnYes;
        private DevComponents.DotNetBar.Controls.CheckBoxX ChkApplyAll;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
