/*
 * Shows a modal dialog in which the user names a new system classification item under ParentNode,
 * next to a read-only view of the content it will hold. The name box is checked on several events:
 * KeyPress blocks forbidden characters and typing past ItemNameLength, TextChanged reverts to the
 * last accepted text, KeyUp truncates, and Leave warns. OK only closes the form once cmdOK_Click
 * has set Result after trimming, filtering and a duplicate check, because OnClosing cancels any
 * other OK close. A thread started on Load closes the form after AddItemInterval unless closing
 * aborts it first.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;
using DevComponents.DotNetBar;
using DataStruct;
using DataStruct.Strings;
using System.Security.Permissions;
using System.Security;
using DataControlUtility;
using System.Threading;

namespace PowerReuseForOffice2007
{
	/// <summary>
	/// AddItemForm 的摘要说明。
	/// </summary>
    public class AddItemForm : DevComponents.DotNetBar.Office2007Form
    {
        #region 成员变量
        /// <summary>
        /// Output: the trimmed, control-character-filtered name, final only after cmdOK_Click sets
        /// Result.
        /// </summary>
        public string DataName;                 // 系统类别库默认的名称
        public string StrDataValue;             // 系统类别库默认的路径
        /// <summary>
        /// Passed by ref to MakeName on Load, so that call may replace it; later used as the scope
        /// of the duplicate-name check.
        /// </summary>
        public TreeNode ParentNode = null;      // 系统类别库默认的父结点路径
        /// <summary>
        /// Last accepted trimmed text of the name box; TextChanged restores it when a new edit is
        /// rejected.
        /// </summary>
        private string TempText = "";           // 临时文本
        /// <summary>
        /// Re-entry guard so the too-long message is not stacked while one is already open.
        /// </summary>
        private bool IsShowing = false;         // 是否已显示MessageBox
        /// <summary>
        /// True only after cmdOK_Click passes every check; OnClosing reads it to let an OK close
        /// through.
        /// </summary>
        public bool Result = false;             // 是否正常关闭窗体

        private DevComponents.DotNetBar.BalloonTip MyToolTip;
        private DevComponents.DotNetBar.LabelX lbValue;
        private DevComponents.DotNetBar.Controls.TextBoxX txtDataName;
        private DevComponents.DotNetBar.LabelX lbName;
        private DevComponents.DotNetBar.ButtonX cmdCancel;
        private DevComponents.DotNetBar.ButtonX cmdOK;
        private System.Windows.Forms.RichTextBox txtDataValue;

        /// <summary>
        /// Set only by the timed close, so callers can tell an automatic close from a user close.
        /// </summary>
        public bool IsListenerClose = false;    // 是否已经自动关闭窗体
        /// <summary>
        /// Null until Load starts it; CloseListener skips the abort while it is null.
        /// </summary>
        private System.Threading.Thread Listener = null;    // 监听窗体焦点的线程

        /// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

        #region Windows 窗体设计器支持所必需的
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout and text come from the form resources via ApplyResources. Both buttons carry a
		/// DialogResult, and AcceptButton/CancelButton map Enter and Esc to them, so Enter also
		/// passes through cmdOK_Click and the OnClosing check.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddItemForm));
            this.lbValue = new DevComponents.DotNetBar.LabelX();
            this.txtDataName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lbName = new DevComponents.DotNetBar.LabelX();
            this.cmdCancel = new DevComponents.DotNetBar.ButtonX();
            this.cmdOK = new DevComponents.DotNetBar.ButtonX();
            this.txtDataValue = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lbValue
            // 
            this.lbValue.BackColor = System.Drawing.Color.Transparent;
            this.lbValue.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbValue, "lbValue");
            this.lbValue.Name = "lbValue";
            // 
            // txtDataName
            // 
            this.txtDataName.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.txtDataName, "txtDataName");
            this.txtDataName.Name = "txtDataName";
            this.txtDataName.Leave += new System.EventHandler(this.txtDataName_Leave);
            this.txtDataName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDataName_KeyPress);
            this.txtDataName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDataName_KeyUp);
            this.txtDataName.TextChanged += new System.EventHandler(this.txtDataName_TextChanged);
            // 
            // lbName
            // 
            this.lbName.BackColor = System.Drawing.Color.Transparent;
            this.lbName.FocusCuesEnabled = false;
            resources.ApplyResources(this.lbName, "lbName");
            this.lbName.Name = "lbName";
            // 
            // cmdCancel
            // 
            this.cmdCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cmdCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cmdOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // txtDataValue
            // 
            this.txtDataValue.BackColor = System.Drawing.Color.White;
            this.txtDataValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtDataValue, "txtDataValue");
            this.txtDataValue.Name = "txtDataValue";
            this.txtDataValue.ReadOnly = true;
            // 
            // AddItemForm
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Controls.Add(this.txtDataValue);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lbValue);
            this.Controls.Add(this.txtDataName);
            this.Controls.Add(this.lbName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddItemForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddItemForm_Load);
            this.ResumeLayout(false);
		}
		#endregion 

		#region 类构造函数，方法
		public AddItemForm()
		{
			InitializeComponent();
			
            // The balloon starts disabled and is enabled only while a forbidden-character warning
            // is shown.
            MyToolTip = new DevComponents.DotNetBar.BalloonTip();
            MyToolTip.ShowCloseButton = false;
            MyToolTip.ShowBalloonOnFocus = true;
            MyToolTip.Enabled = false;

            MyToolTip.BalloonDisplaying += new EventHandler(MyToolTip_BalloonDisplaying);
		}

		private void MyToolTip_BalloonDisplaying(object sender, System.EventArgs e)
		{
			// Resizes the balloon to fit its text before it is displayed.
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
				// Width is text width plus 10; height is text height plus TipLength plus 10. For
				// text measured at 120.4 by 15 with TipLength 20: width 120+10=130, height
				// 35+10=45.
				currentBalloon.Size = new Size(Convert.ToInt32(MyStringSize.Width)+I_Width, Convert.ToInt32(MyStringSize.Height+currentBalloon.TipLength)+I_Height);
			}
			finally
			{
				g.Dispose();
			}
		}

		#endregion
		#region 控件时间及方法
		/// <summary>
		/// 窗体加载代码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddItemForm_Load(object sender, System.EventArgs e)
		{       
            txtDataName.Font = lbName.Font = txtDataValue.Font = lbValue.Font = ConstVariablesStr.PRFont;
			// Proposes a default name for the new item; the user may overwrite it.
			txtDataName.Text = ContentLibraryUtility.MakeName(1,MsgBoxStr._CL_NewItemTxt,PRNodeType.System_Classification,ref ParentNode);
			if(!String.IsNullOrEmpty(StrDataValue))
			{
				txtDataValue.Text = StrDataValue;
				txtDataValue.ReadOnly = true;
			}
			else
			{
				// With no content given, a placeholder message fills the read-only box instead.
				txtDataValue.Text = MsgBoxStr.SelectedContentNull;
			}

			// Activating and focusing the name box lets typing go straight to the name.
			this.Activate();
			txtDataName.Focus();

            // Open up a thread to listen on user add item.
            Listener = new System.Threading.Thread(new ParameterizedThreadStart(ListenerStart));
            // From here the dialog closes on its own after AddItemInterval unless it is closed
            // first.
            Listener.Start();
		}
		#endregion
		#region 按钮事件及方法
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// An empty box does nothing here; the OK DialogResult then reaches OnClosing with
			// Result false and the close is cancelled.
			if(!String.IsNullOrEmpty(txtDataName.Text))
			{
				DataName = txtDataName.Text.PRTrim();
                PowerReuseUtilities.FiltrateControlCharacter(ref DataName);
				if(!String.IsNullOrEmpty(DataName))
				{
					// A duplicate or empty name leaves Result false, so the dialog stays open
					// after the message.
					if(!ContentLibraryUtility.CheckRepeatName(DataName,PRNodeType.System_Classification,ParentNode))
					{
						Result = true;
						// Closes with OK (Close() would end the dialog as cancelled under Mono).
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						PRMessageBox.Show(MsgBoxStr.ItemExistsMsg,MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					PRMessageBox.Show(MsgBoxStr._CL_Warning_ItemNameNull,MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void txtDataName_Leave(object sender, System.EventArgs e)
		{
			// Warns on leaving the box but does not block the focus change; cmdOK_Click repeats
			// the checks.
			DataName = txtDataName.Text.PRTrim();
			if(String.IsNullOrEmpty(DataName))
			{
				PRMessageBox.Show(MsgBoxStr._CL_Warning_ItemNameNull,MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			else if(DataName.Length  > ConstVariablesStr.ItemNameLength)
			{
				PRMessageBox.Show(MsgBoxStr._CL_Error_ItemNameTooLong,MsgBoxStr.InformationTitleMsg,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			else
			{
				if(ContentLibraryUtility.CheckRepeatName(DataName,PRNodeType.System_Classification,ParentNode))
                {
                }
			}
		}

		private void txtDataName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			TextBox txtb = sender as TextBox;
            // Once the trimmed text exceeds ItemNameLength, every key except backspace (char 8) is
            // swallowed.
            if (!String.IsNullOrEmpty(txtDataName.Text) && txtDataName.Text.TrimStart().TrimEnd().Length > ConstVariablesStr.ItemNameLength)
			{
				if(e.KeyChar != Convert.ToChar(8))
				{
					e.Handled=true;
				}
			}
			else
			{
                // The key is a one-character string, so IndexOfAny returns 0 when that character
                // is forbidden and -1 otherwise.
                if (e.KeyChar.ToString().IndexOfAny(ContentLibraryUtility.forbidChar) == 0)
				{
					MyToolTip.SetBalloonText(txtb,MsgBoxStr._CL_Error_ForbidCharacters);
					MyToolTip.Enabled = true;
					MyToolTip.ShowBalloon(txtb);
					e.Handled=true;
				}
				else
				{
					// Any allowed key hides a balloon left over from an earlier warning.
					MyToolTip.CloseBalloon();
					MyToolTip.Enabled = false;
				}
			}
		}

		private void txtDataName_TextChanged(object sender, System.EventArgs e)
		{
			TextBox txtb = sender as TextBox;
            // Setting Text below raises TextChanged again; the restored TempText is within the
            // limit, so that nested call takes the else branch.
            if (!String.IsNullOrEmpty(txtb.Text) && txtb.Text.TrimStart().TrimEnd().Length > ConstVariablesStr.ItemNameLength)
			{
				if(!IsShowing)
				{
					// Reverts before IsShowing is set, so the nested TextChanged runs normally.
					txtb.Text = TempText;
					IsShowing = true;

                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._CL_Error_ItemNameTooLong, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					IsShowing = false;
				}
				else
				{
					// Edits arriving while the message box is open are also rolled back to the
					// last accepted text.
					txtb.Text = TempText.PRTrim();
				}
			}
			else
			{
				// A false result from CheckForbidChar on the trimmed text is treated as a
				// forbidden character, and the text reverts to TempText.
				if(!String.IsNullOrEmpty(txtb.Text) && !CommonUtilityClass.CheckForbidChar(txtb.Text.TrimStart().TrimEnd()) && !txtb.Text.TrimStart().TrimEnd().Equals(""))
				{
					MyToolTip.SetBalloonText(txtb,MsgBoxStr._CL_Error_ForbidCharacters);
					MyToolTip.Enabled = true;
					MyToolTip.ShowBalloon(txtb);
					txtb.Text = TempText;
				}
				// Tabs are removed rather than rejected.
				if(txtb.Text.Contains("\t"))
				{
					txtb.Text = txtb.Text.Replace("\t","");
				}
			}
			// Whatever survived the checks becomes the new fallback for the next rejected edit.
			TempText = txtb.Text.PRTrim();
		}
        #endregion
        #region 窗体关闭
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Leaves the dialog open after a failed OK, since the button sets DialogResult OK
			// before validation runs.
			if(!Result && this.DialogResult == DialogResult.OK)
				e.Cancel = true;        // 如果子窗体是通过OK按钮关闭，则不关闭窗体

            CloseListener();
			base.OnClosing (e);
		}
#endregion
        #region 监听线程，主要监听添加对话框（潜在问题：松动鼠标过快关闭）
        /// <summary>
        /// TextBox键盘事件，名称超长时提示并截断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDataName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // With a limit of 5, "  abcdefg " is trimmed to "abcdefg" and cut to "abcde".
            if (!String.IsNullOrEmpty(txtDataName.Text) && txtDataName.Text.TrimStart().TrimEnd().Length > ConstVariablesStr.ItemNameLength)
            {
                PRMessageBox.Show(MsgBoxStr._CL_Error_ItemNameTooLong, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Cuts the trimmed name to its first ItemNameLength characters.
                txtDataName.Text = txtDataName.Text.TrimStart().TrimEnd().Substring(0, ConstVariablesStr.ItemNameLength);
            }
        }

        /// <summary>
        /// 线程起始方法
        /// </summary>
        /// <param name="obj"></param>
        private void ListenerStart(object obj)
        {
            // Runs on the background thread, so the close is marshalled to the UI thread with
            // Invoke.
            object Sender = this;
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs(false);
            System.ComponentModel.CancelEventHandler Ev_close = new CancelEventHandler(ListenerClose);
            try
            {
                // 等待指定间隔后直接关闭窗体
                Thread.Sleep(ConstVariablesStr.AddItemInterval);
                // Invoke blocks this thread until ListenerClose has run on the UI thread.
                this.Invoke(Ev_close, new object[] { Sender, e });
            }
            catch (System.NullReferenceException nullexception)
            {
                // These three exception types are caught and ignored, ending the thread quietly.
                nullexception.ToString();
            }
            catch (System.Threading.ThreadStateException threadstate)
            {
                threadstate.ToString();
            }
            catch (SecurityException securityexception)
            {
                securityexception.ToString();
            }
        }
        /// <summary>
        /// 关闭窗体方法
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void ListenerClose(object Sender, System.ComponentModel.CancelEventArgs e)
        {
            IsListenerClose = true;
            // Goes through OnClosing like any other close, which also calls CloseListener.
            this.Close();
        }
        /// <summary>
        /// 用以窗体正常关闭结束线程
        /// </summary>
        private void CloseListener()
        {
            if (Listener == null)
                return;
            // Called from OnClosing, so a user close stops the timed close from firing later.
            Listener.Abort();
        }
        #endregion
    }
}
