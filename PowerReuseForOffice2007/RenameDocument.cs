/*
 * Shows a dialog for choosing a new base name for a file while keeping its extension. The
 * constructor splits the full path into file name and directory. Load puts the base name in the
 * box, selected. KeyPress and TextChanged screen the input: directory length plus name is capped
 * at 200, forbidden characters are refused, tabs are stripped, and rejected edits fall back to
 * TempText. Re_OK_Click accepts an unchanged name, keeps the dialog open on an empty name or one
 * already taken in the same directory, and otherwise sets DocNewName with DialogResult OK for the
 * caller to read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DataStruct;
using DataStruct.Strings;
using DataControlUtility;

namespace PowerReuseForOffice2007
{
	/// <summary>
	/// RenameDocument 的摘要说明。
	/// </summary>
    public class RenameDocument : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.LabelX OrgName;
		private DevComponents.DotNetBar.LabelX L_OldName;
		private DevComponents.DotNetBar.LabelX NewName;
        private DevComponents.DotNetBar.ButtonX Re_OK;
        private DevComponents.DotNetBar.ButtonX Re_Cancel;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.Controls.TextBoxX NewNameTxT;
        private DevComponents.DotNetBar.BalloonTip MyToolTip;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// File name with extension; the extension is always kept and only the base name can
		/// change.
		/// </summary>
		private string DocOldName = null;
		private string DocType = null;
        /// <summary>
        /// Last text TextChanged accepted; both input handlers roll the box back to it when a new
        /// value is rejected.
        /// </summary>
        private string TempText = "";
        /// <summary>
        /// Directory of the document; its length counts toward the 200-character path limit.
        /// </summary>
        private string FilePath = null;
        /// <summary>
        /// Base name without extension; set only when the dialog ends with OK.
        /// </summary>
        public string DocNewName = null;
		#region Windows 窗体设计器生成的代码
        /// <summary>
        /// MyToolTip is built in the constructor outside the components container, so
        /// components.Dispose does not release it and it is disposed on its own here.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(MyToolTip != null)
				{
					MyToolTip.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameDocument));
            this.OrgName = new DevComponents.DotNetBar.LabelX();
            this.L_OldName = new DevComponents.DotNetBar.LabelX();
            this.NewName = new DevComponents.DotNetBar.LabelX();
            this.Re_OK = new DevComponents.DotNetBar.ButtonX();
            this.Re_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.NewNameTxT = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // OrgName
            // 
            this.OrgName.BackColor = System.Drawing.Color.Transparent;
            this.OrgName.FocusCuesEnabled = false;
            resources.ApplyResources(this.OrgName, "OrgName");
            this.OrgName.Name = "OrgName";
            // 
            // L_OldName
            // 
            this.L_OldName.BackColor = System.Drawing.Color.Transparent;
            this.L_OldName.FocusCuesEnabled = false;
            resources.ApplyResources(this.L_OldName, "L_OldName");
            this.L_OldName.Name = "L_OldName";
            // 
            // NewName
            // 
            this.NewName.BackColor = System.Drawing.Color.Transparent;
            this.NewName.FocusCuesEnabled = false;
            resources.ApplyResources(this.NewName, "NewName");
            this.NewName.Name = "NewName";
            // 
            // Re_OK
            // 
            this.Re_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Re_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.Re_OK, "Re_OK");
            this.Re_OK.Name = "Re_OK";
            this.Re_OK.Click += new System.EventHandler(this.Re_OK_Click);
            // 
            // Re_Cancel
            // 
            this.Re_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.Re_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.Re_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Re_Cancel, "Re_Cancel");
            this.Re_Cancel.Name = "Re_Cancel";
            this.Re_Cancel.Click += new System.EventHandler(this.Re_Cancel_Click);
            // 
            // NewNameTxT
            // 
            this.NewNameTxT.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.NewNameTxT, "NewNameTxT");
            this.NewNameTxT.Name = "NewNameTxT";
            this.NewNameTxT.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NewNameTxT_KeyPress);
            this.NewNameTxT.TextChanged += new System.EventHandler(this.NewNameTxT_TextChanged);
            // 
            // RenameDocument
            // 
            this.AcceptButton = this.Re_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Re_Cancel;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Controls.Add(this.NewNameTxT);
            this.Controls.Add(this.Re_Cancel);
            this.Controls.Add(this.Re_OK);
            this.Controls.Add(this.NewName);
            this.Controls.Add(this.L_OldName);
            this.Controls.Add(this.OrgName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameDocument";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RenameDocument_Load);
            this.ResumeLayout(false);
		}

		#endregion

		#region 类构造函数，事件方法
		public RenameDocument(string OldFName,string DocType)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// For a path like dir\report.docx, DocOldName becomes report.docx and FilePath becomes
			// dir.
			DocOldName = Path.GetFileName(OldFName);
			this.DocType = DocType;
            FilePath = Path.GetDirectoryName(OldFName);

            MyToolTip = new DevComponents.DotNetBar.BalloonTip();
            MyToolTip.ShowCloseButton = false;
            MyToolTip.AutoClose = true;
            // Balloons here close by themselves after the timeout.
            MyToolTip.AutoCloseTimeOut = 4;
            MyToolTip.ShowBalloonOnFocus = true;
            // Starts disabled; the input handlers enable it just before showing a warning and
            // disable it again once a key is accepted.
            MyToolTip.Enabled = false;

            // BalloonDisplaying sizes each balloon to its text; BalloonClosing does nothing.
            MyToolTip.BalloonDisplaying += new EventHandler(MyToolTip_BalloonDisplaying);
            MyToolTip.BalloonClosing += new System.ComponentModel.CancelEventHandler(MyToolTip_BalloonClosing);
		}

		/// <summary>
		/// 气泡提示关闭；提示组件在窗体释放时释放
		/// </summary>
		private void MyToolTip_BalloonClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The shared tooltip is kept for later hints; it is released when the form is
			// disposed.
		}

		/// <summary>
		/// 根据提示文字计算气泡大小
		/// </summary>
		private void MyToolTip_BalloonDisplaying(object sender, System.EventArgs e)
		{
			// Example: text measuring 120 by 15 with a tip length of 8 gives a balloon of 130 by
			// 33, since Convert.ToInt32 rounds before the 10 pixels are added.
			Balloon currentBalloon = ((BalloonTip)sender).BalloonControl;    
			string MyMessage;
			int I_Width = 10;
			int I_Height = 10;
        
			MyMessage = currentBalloon.Text;
        
			// 'Determine how much space the new balloon string will take, and set Balloon box accordingly
			Graphics g = currentBalloon.CreateGraphics();
			try 
			{				
				SizeF MyStringSize = g.MeasureString(MyMessage,currentBalloon.Font);				
				currentBalloon.Size = new Size(Convert.ToInt32(MyStringSize.Width)+I_Width, Convert.ToInt32(MyStringSize.Height+currentBalloon.TipLength)+I_Height);
			}
			finally
			{
				// Runs even if MeasureString throws, so the Graphics from CreateGraphics is always
				// released.
				g.Dispose();
			}
		}
		#endregion

		#region 按钮事件及方法
		/// <summary>
		/// "确定"按钮的单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Re_OK_Click(object sender, System.EventArgs e)
		{
			// Leaves DialogResult as None so the dialog stays open; Re_OK has no DialogResult of
			// its own.
			if(NewNameTxT.Text == null || NewNameTxT.Text.Trim() == "")
			{
                PRMessageBox.Show(MsgBoxStr.FileNameCanNotNullMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.DialogResult = DialogResult.None;
			}
            else if (NewNameTxT.Text.Trim() == Path.GetFileNameWithoutExtension(DocOldName))
            {
                // An unchanged name skips the File.Exists test, which would otherwise find the
                // document itself and report the name as taken.
                DocNewName = NewNameTxT.Text.Trim();
                this.DialogResult = DialogResult.OK;
            }
			else if(File.Exists(FilePath+"\\"+NewNameTxT.Text.Trim()+Path.GetExtension(DocOldName)))
			{
				//重命名的文件已存在
                PRMessageBox.Show(MsgBoxStr.FileNameExists, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// The form stays open because DialogResult is not set here.
				NewNameTxT.Focus();
				// Selecting the rejected name lets the user type a replacement straight over it.
				this.NewNameTxT.SelectAll();
			}
			else
			{
				//此重命名文件不存在
				if(File.Exists(FilePath+"\\"+NewNameTxT.Text.Trim()+Path.GetExtension(DocOldName)))
				{
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.FileNameExists, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.DialogResult = DialogResult.None;
				}
				else
				{
					//如果重命名成功
					DocNewName = NewNameTxT.Text.Trim();
					// This and the unchanged-name branch are the only places DocNewName is set,
					// each together with DialogResult OK.
					this.DialogResult = DialogResult.OK;
				}
			}
		}
        /// <summary>
        /// 窗体加载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void RenameDocument_Load(object sender, System.EventArgs e)
		{
			//获得原来的名称
			this.L_OldName.Text = DocOldName;
			//初始化默认选择的是文本框
			this.ActiveControl = this.NewNameTxT;
			//获得原始文件的名称（不包括扩展名）
			this.NewNameTxT.Text = Path.GetFileNameWithoutExtension(DocOldName);
            // By now TextChanged has copied this text into TempText, so it matches SelectedText
            // and the space check in KeyPress applies to the first key.
            this.NewNameTxT.SelectAll();
			this.NewNameTxT.Focus();
		}

		private void Re_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			// Sets Cancel explicitly before closing, so the caller sees Cancel whichever way the
			// button is reached.
			this.Close();
		}

		private void NewNameTxT_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox txtb = sender as TextBox;
			// When the whole previous text is selected and space is pressed, the box is cleared;
			// the space itself is still typed.
			if(txtb.SelectedText == TempText)
			{
				if(e.KeyChar == ' ')
				{
					txtb.Text = "";
					// Returning skips the length and forbidden-character checks for this space.
					return;
				}
			}
            // Folder length plus the trimmed name is capped at 200; past that only backspace (8)
            // is allowed.
            if (txtb.Text != null && FilePath.Length + txtb.Text.Trim().Length > 200)
			{
				// Backspace is let through so the user can shorten the name below the limit.
				if(e.KeyChar != 8)
				{
					MyToolTip.SetBalloonText(txtb,MsgBoxStr.FileNameIsToLong);
					MyToolTip.Enabled = true;
					MyToolTip.ShowBalloon(txtb);
					e.Handled=true;
				}
			}
            else if (e.KeyChar.ToString().IndexOfAny(ContentLibraryUtility.forbidChar) >= 0)
			{
				MyToolTip.SetBalloonText(txtb,ContentLibraryUtility._CL_Error_ForbidCharacters);
				MyToolTip.Enabled = true;
				MyToolTip.ShowBalloon(txtb);
				e.Handled=true;
			}
			else
			{
				// Closing the balloon and disabling the tooltip on an accepted key keeps
				// ShowBalloonOnFocus from showing a stale warning later.
				MyToolTip.CloseBalloon();
				MyToolTip.Enabled = false;
			}
		}
        /// <summary>
        /// 文本框变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewNameTxT_TextChanged(object sender, System.EventArgs e)
        {
            TextBox txtb = sender as TextBox;

            // Unlike KeyPress, this check counts untrimmed text, so trailing spaces also count
            // toward the 200 limit.
            if (FilePath.Length + txtb.Text.Length > 200)
            {
                // Example: with a 190-character folder and 11 characters typed, 201 exceeds 200
                // and the box reverts to the trimmed TempText.
                MyToolTip.SetBalloonText(txtb, MsgBoxStr.FileNameIsToLong);
                MyToolTip.Enabled = true;
                MyToolTip.ShowBalloon(txtb);
                // 就是这个方法让文本框里没有下一字符，删除的时候就删掉最后一个字符了
                txtb.Text = TempText.Trim();
            }
            else
            {
                if (txtb.Text != null)
                {
                    // A false result from CheckForbidChar on non-blank trimmed text rejects it;
                    // blank or whitespace-only text is left for Re_OK_Click to refuse.
                    if (!CommonUtilityClass.CheckForbidChar(txtb.Text.Trim()) && !txtb.Text.Trim().Equals(""))
                    {
                        MyToolTip.SetBalloonText(txtb, ContentLibraryUtility._CL_Error_ForbidCharacters);
                        MyToolTip.Enabled = true;
                        MyToolTip.ShowBalloon(txtb);
                        // Setting Text re-enters this handler with the earlier value, which passes
                        // these checks and becomes TempText again.
                        txtb.Text = TempText;
                    }
                    if (txtb.Text.Contains("\t"))
                    {
                        // Removing tabs also re-enters this handler, which stores the cleaned text
                        // in TempText.
                        txtb.Text = txtb.Text.Replace("\t", "");
                    }
                }
            }
            // Saved untrimmed so that the SelectedText comparison in KeyPress matches the text as
            // shown.
            TempText = txtb.Text;
        }
        #endregion
    }
}
