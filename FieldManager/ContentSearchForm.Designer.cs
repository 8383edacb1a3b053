namespace FieldManager
{
    partial class ContentSearchForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentSearchForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.BtnGoto = new DevComponents.DotNetBar.ButtonX();
            this.DGVSearchResult = new DataControlUtility.Controls.PRDataGridView();
            this.CL_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chbMatchCase = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMatchWord = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.BtnCancel = new DevComponents.DotNetBar.ButtonX();
            this.BtnStop = new DevComponents.DotNetBar.ButtonX();
            this.BtnFind = new DevComponents.DotNetBar.ButtonX();
            this.TxtKeyWord = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.SearchProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(this.DGVSearchResult)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnGoto
            // 
            this.BtnGoto.AccessibleDescription = null;
            this.BtnGoto.AccessibleName = null;
            this.BtnGoto.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BtnGoto, "BtnGoto");
            this.BtnGoto.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BtnGoto.Name = "BtnGoto";
            this.superTooltip1.SetSuperTooltip(this.BtnGoto, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("BtnGoto.SuperTooltip"), resources.GetString("BtnGoto.SuperTooltip1"), resources.GetString("BtnGoto.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("BtnGoto.SuperTooltip3"))), ((bool)(resources.GetObject("BtnGoto.SuperTooltip4"))), ((bool)(resources.GetObject("BtnGoto.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("BtnGoto.SuperTooltip6")))));
            this.BtnGoto.Click += new System.EventHandler(this.BtnGoto_Click);
            // 
            // DGVSearchResult
            // 
            this.DGVSearchResult.AccessibleDescription = null;
            this.DGVSearchResult.AccessibleName = null;
            this.DGVSearchResult.AllowUserToAddRows = false;
            this.DGVSearchResult.AllowUserToResizeRows = false;
            resources.ApplyResources(this.DGVSearchResult, "DGVSearchResult");
            this.DGVSearchResult.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DGVSearchResult.BackgroundImage = null;
            this.DGVSearchResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVSearchResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CL_Name,
            this.Hits,
            this.Result});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGVSearchResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.DGVSearchResult.Font = null;
            this.DGVSearchResult.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.DGVSearchResult.IsUIDealOnly = false;
            this.DGVSearchResult.Name = "DGVSearchResult";
            this.DGVSearchResult.PaintEnhancedSelection = false;
            this.DGVSearchResult.RowHeadersVisible = false;
            this.superTooltip1.SetSuperTooltip(this.DGVSearchResult, null);
            this.DGVSearchResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGVSearchResult_CellDoubleClick);
            this.DGVSearchResult.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGVSearchResult_CellClick);
            // 
            // CL_Name
            // 
            resources.ApplyResources(this.CL_Name, "CL_Name");
            this.CL_Name.Name = "CL_Name";
            this.CL_Name.ReadOnly = true;
            // 
            // Hits
            // 
            resources.ApplyResources(this.Hits, "Hits");
            this.Hits.Name = "Hits";
            this.Hits.ReadOnly = true;
            // 
            // Result
            // 
            resources.ApplyResources(this.Result, "Result");
            this.Result.Name = "Result";
            this.Result.ReadOnly = true;
            // 
            // chbMatchCase
            // 
            this.chbMatchCase.AccessibleDescription = null;
            this.chbMatchCase.AccessibleName = null;
            resources.ApplyResources(this.chbMatchCase, "chbMatchCase");
            this.chbMatchCase.BackColor = System.Drawing.Color.Transparent;
            this.chbMatchCase.BackgroundImage = null;
            this.chbMatchCase.FocusCuesEnabled = false;
            this.chbMatchCase.Name = "chbMatchCase";
            this.superTooltip1.SetSuperTooltip(this.chbMatchCase, null);
            // 
            // chbMatchWord
            // 
            this.chbMatchWord.AccessibleDescription = null;
            this.chbMatchWord.AccessibleName = null;
            resources.ApplyResources(this.chbMatchWord, "chbMatchWord");
            this.chbMatchWord.BackColor = System.Drawing.Color.Transparent;
            this.chbMatchWord.BackgroundImage = null;
            this.chbMatchWord.FocusCuesEnabled = false;
            this.chbMatchWord.Name = "chbMatchWord";
            this.superTooltip1.SetSuperTooltip(this.chbMatchWord, null);
            // 
            // BtnCancel
            // 
            this.BtnCancel.AccessibleDescription = null;
            this.BtnCancel.AccessibleName = null;
            this.BtnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.superTooltip1.SetSuperTooltip(this.BtnCancel, null);
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // BtnStop
            // 
            this.BtnStop.AccessibleDescription = null;
            this.BtnStop.AccessibleName = null;
            this.BtnStop.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BtnStop, "BtnStop");
            this.BtnStop.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BtnStop.Name = "BtnStop";
            this.superTooltip1.SetSuperTooltip(this.BtnStop, null);
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
            // 
            // BtnFind
            // 
            this.BtnFind.AccessibleDescription = null;
            this.BtnFind.AccessibleName = null;
            this.BtnFind.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.BtnFind, "BtnFind");
            this.BtnFind.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.BtnFind.Name = "BtnFind";
            this.superTooltip1.SetSuperTooltip(this.BtnFind, null);
            this.BtnFind.Click += new System.EventHandler(this.BtnFind_Click);
            // 
            // TxtKeyWord
            // 
            this.TxtKeyWord.AccessibleDescription = null;
            this.TxtKeyWord.AccessibleName = null;
            resources.ApplyResources(this.TxtKeyWord, "TxtKeyWord");
            this.TxtKeyWord.BackgroundImage = null;
            this.TxtKeyWord.Border.Class = "TextBoxBorder";
            this.TxtKeyWord.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("TxtKeyWord.ButtonCustom.DisplayPosition")));
            this.TxtKeyWord.ButtonCustom.Image = null;
            this.TxtKeyWord.ButtonCustom.Text = resources.GetString("TxtKeyWord.ButtonCustom.Text");
            this.TxtKeyWord.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("TxtKeyWord.ButtonCustom2.DisplayPosition")));
            this.TxtKeyWord.ButtonCustom2.Image = null;
            this.TxtKeyWord.ButtonCustom2.Text = resources.GetString("TxtKeyWord.ButtonCustom2.Text");
            this.TxtKeyWord.Font = null;
            this.TxtKeyWord.Name = "TxtKeyWord";
            this.superTooltip1.SetSuperTooltip(this.TxtKeyWord, null);
            // 
            // labelX1
            // 
            this.labelX1.AccessibleDescription = null;
            this.labelX1.AccessibleName = null;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundImage = null;
            this.labelX1.FocusCuesEnabled = false;
            this.labelX1.Name = "labelX1";
            this.superTooltip1.SetSuperTooltip(this.labelX1, null);
            // 
            // SearchProgressBar
            // 
            this.SearchProgressBar.AccessibleDescription = null;
            this.SearchProgressBar.AccessibleName = null;
            resources.ApplyResources(this.SearchProgressBar, "SearchProgressBar");
            this.SearchProgressBar.BackgroundImage = null;
            this.SearchProgressBar.ChunkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.SearchProgressBar.ChunkColor2 = System.Drawing.Color.RoyalBlue;
            this.SearchProgressBar.Font = null;
            this.SearchProgressBar.Name = "SearchProgressBar";
            this.SearchProgressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.superTooltip1.SetSuperTooltip(this.SearchProgressBar, null);
            // 
            // labelX2
            // 
            this.labelX2.AccessibleDescription = null;
            this.labelX2.AccessibleName = null;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.BackgroundImage = null;
            this.labelX2.Font = null;
            this.labelX2.Name = "labelX2";
            this.superTooltip1.SetSuperTooltip(this.labelX2, null);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // ContentSearchForm
            // 
            this.AcceptButton = this.BtnFind;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Controls.Add(this.SearchProgressBar);
            this.Controls.Add(this.BtnGoto);
            this.Controls.Add(this.DGVSearchResult);
            this.Controls.Add(this.chbMatchCase);
            this.Controls.Add(this.chbMatchWord);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnStop);
            this.Controls.Add(this.BtnFind);
            this.Controls.Add(this.TxtKeyWord);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.labelX2);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContentSearchForm";
            this.ShowInTaskbar = false;
            this.superTooltip1.SetSuperTooltip(this, null);
            this.Load += new System.EventHandler(this.ContentSearchForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DGVSearchResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX BtnGoto;
        private DataControlUtility.Controls.PRDataGridView DGVSearchResult;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMatchCase;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMatchWord;
        private DevComponents.DotNetBar.ButtonX BtnCancel;
        private DevComponents.DotNetBar.ButtonX BtnStop;
        private DevComponents.DotNetBar.ButtonX BtnFind;
        private DevComponents.DotNetBar.Controls.TextBoxX TxtKeyWord;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ProgressBarX SearchProgressBar;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn CL_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Hits;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
    }
}
