/*
 * A modal dialog for renaming a navigation-button category node: the caller sets the public
 * fields, shows the form, and reads ResultCat once DialogResult is OK. The name box enforces a
 * length cap and a forbidden-character rule through three handlers, and a balloon tip reports bad
 * characters. On OK, the trimmed name is checked against its siblings under RootNode, then sent to
 * PRService as a modify request. The result is accepted only when the service finishes with a
 * CategoryInfo.
 */
namespace PowerReuseForOffice2007
{
    using DataControlUtility;
    using DataStruct;
    using DataStruct.Strings;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using PRApplicationlib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    public class RenameNavButton : Office2007Form
    {
        /// <summary>
        /// Tree searched by CheckRepeatRename for an existing category with the new name; set by
        /// the caller before showing the dialog.
        /// </summary>
        public System.Windows.Forms.TreeNode RootNode = null;
        private ActionStruct Acs;
        public string OldButtonName = null;
        public string NewButtonName = null;
        public CategoryInfo ResultCat = null;
        /// <summary>
        /// Node being renamed; it is cast to PRTreenode and passed to the service as CurrentNode.
        /// </summary>
        public TreeNode SelectNode = null;
        private ButtonX btnCancel;
        private ButtonX btnOK;
        private IContainer components = null;
        /// <summary>
        /// Set while the too-long message box is open, so a text change arriving in that window
        /// reverts silently instead of opening a second box.
        /// </summary>
        private bool IsShowing = false;
        private LabelX labelCurrentName;
        private LabelX labelX1;
        private LabelX labelX2;
        private PRService Prs = new PRService();
        /// <summary>
        /// Last accepted, trimmed text of the name box, used to roll back rejected edits; updated
        /// at the end of every TextChanged.
        /// </summary>
        private string TempText = "";
        private BalloonTip MyToolTip;
        private TextBoxX txtName;

        public RenameNavButton()
        {
            this.InitializeComponent();
            // The balloon starts disabled and is enabled only while a forbidden-character warning
            // is shown.
            this.MyToolTip = new BalloonTip();
            this.MyToolTip.ShowCloseButton = false;
            this.MyToolTip.ShowBalloonOnFocus = true;
            this.MyToolTip.Enabled = false;
            this.MyToolTip.BalloonDisplaying += new EventHandler(this.MyToolTip_BalloonDisplaying);
        }

        /// <summary>
        /// Resizes the balloon to fit its text before display: the measured text plus 10 in width,
        /// and the text height plus TipLength plus 10 in height. For example, text measuring 120 by
        /// 15 with a TipLength of 20 gives a 130 by 45 balloon.
        /// </summary>
        private void MyToolTip_BalloonDisplaying(object sender, EventArgs e)
        {
            Balloon ballon = ((BalloonTip)sender).BalloonControl;
            Graphics g = ballon.CreateGraphics();
            try
            {
                int padding = 10;
                int ph = 10;
                SizeF size = g.MeasureString(ballon.Text, ballon.Font);
                ballon.Size = new Size(Convert.ToInt32(size.Width) + padding,
                    Convert.ToInt32(size.Height + ballon.TipLength) + ph);
            }
            finally
            {
                g.Dispose();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.NewButtonName = PowerReuseUtilities.PRTrim(this.txtName.Text);
            ShareDataOperatorParam sParam = new ShareDataOperatorParam();
            // An empty or whitespace-only name keeps the dialog open with an error; setting
            // DialogResult to None stops the form from closing.
            if (string.IsNullOrEmpty(NewButtonName))
            {
                WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                PRMessageBox.Show(MsgBoxStr._DD_Error_RenameNullFolderName, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.None;
            }
            else
            {

                // Duplicate check against other category nodes, with the old name passed so that
                // keeping the current name is not counted as a clash.
                if (ContentLibraryUtility.CheckRepeatRename(NewButtonName, OldButtonName, PRNodeType.CATEGORY, RootNode))
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.ItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                else
                {
                    PRTreenode node = this.SelectNode as PRTreenode;
                    sParam.OperateMode = ShareDataOperatorMode.MODIFY_OFFICE2007NAVIGATIONBUTTONNAME;
                    sParam.CurrentNode = node;
                    sParam.NewNodeText = NewButtonName;
                    Acs = new ActionStruct();
                    Acs.ActionID = ActionID.MODIFY_OFFICE2007NAVIGATIONBUTTON_NAME;
                    Acs.ActionState = State.REQ;
                    Acs.ParameterData = sParam;
                    // ParseService takes the action struct by ref and reports its outcome through
                    // ActionState and Result.
                    Prs = new PRService();
                    Prs.ParseService(ref Acs);
                    // The dialog closes with OK only when the request reaches FINISH and returns a
                    // CategoryInfo; otherwise it stays open and ResultCat keeps its previous
                    // value.
                    if (Acs.ActionState == State.FINISH)
                    {
                        CategoryInfo cat = Acs.Result as CategoryInfo;
                        if (cat != null)
                        {
                            this.ResultCat = cat;
                            this.DialogResult = DialogResult.OK;
                        }                        
                    }
                   
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RenameNavButton));
            this.btnOK = new ButtonX();
            this.txtName = new TextBoxX();
            this.btnCancel = new ButtonX();
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelCurrentName = new LabelX();
            base.SuspendLayout();
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            this.btnOK.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.txtName.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.KeyPress += new KeyPressEventHandler(this.txtName_KeyPress);
            this.txtName.KeyUp += new KeyEventHandler(this.txtName_KeyUp);
            this.txtName.TextChanged += new EventHandler(this.txtName_TextChanged);
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX2.BackColor = Color.Transparent;
            this.labelX2.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelCurrentName.BackColor = Color.Transparent;
            this.labelCurrentName.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelCurrentName, "labelCurrentName");
            this.labelCurrentName.Name = "labelCurrentName";
            base.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            base.Controls.Add(this.labelCurrentName);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.btnOK);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "RenameNavButton";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.RenameNavButton_Load);
            base.ResumeLayout(false);
        }

        private void RenameNavButton_Load(object sender, EventArgs e)
        {
            this.labelCurrentName.Font = this.txtName.Font = this.labelX2.Font = this.labelX1.Font = ConstVariablesStr.PRFont;
            // The current name is shown as a label and preloaded into the box only when the caller
            // supplied a non-empty OldButtonName.
            if (this.OldButtonName != null && this.OldButtonName != "")
            {
                this.labelCurrentName.Text = this.OldButtonName;
                this.txtName.Text = this.OldButtonName;
                this.ActiveControl = this.txtName;
                this.txtName.Focus();

            }
        }

        /// <summary>
        /// Once the trimmed text is over FolderNameLength, every key except backspace (char 8) is
        /// swallowed. Otherwise a typed character found in forbidChar is rejected and the balloon
        /// explains why; IndexOfAny returns 0 on a one-character string only when that character is
        /// forbidden.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox n = sender as TextBox;
            if (!string.IsNullOrEmpty(this.txtName.Text) && (this.txtName.Text.TrimStart(new char[0]).TrimEnd(new char[0]).Length > ConstVariablesStr.FolderNameLength))
            {
                if (e.KeyChar != Convert.ToChar(8))
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (e.KeyChar.ToString().IndexOfAny(ContentLibraryUtility.forbidChar) == 0)
                {
                    this.MyToolTip.SetBalloonText(n, MsgBoxStr._CL_Error_ForbidCharacters);
                    this.MyToolTip.Enabled = true;
                    this.MyToolTip.ShowBalloon(n);
                    e.Handled = true;
                }
                else
                {
                    this.MyToolTip.CloseBalloon();
                    this.MyToolTip.Enabled = false;
                }
            }
        }

        private void txtName_KeyUp(object sender, KeyEventArgs e)
        {
            // Catches overlong text that got past KeyPress, such as pasted text: the user is
            // warned and the box is cut down.
            if (!string.IsNullOrEmpty(this.txtName.Text) && (this.txtName.Text.TrimStart(new char[0]).TrimEnd(new char[0]).Length > ConstVariablesStr.FolderNameLength))
            {
                PRMessageBox.Show(MsgBoxStr._CL_Error_FolderNameTooLong, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Overlong text is cut back to its first FolderNameLength characters after trimming.
                this.txtName.Text = this.txtName.Text.TrimStart(new char[0]).TrimEnd(new char[0]).Substring(0, ConstVariablesStr.FolderNameLength);
            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            TextBox n = sender as TextBox;
            // Over-length text is rolled back to TempText, which holds the last accepted value.
            if (!string.IsNullOrEmpty(n.Text) && (n.Text.TrimStart(new char[0]).TrimEnd(new char[0]).Length > ConstVariablesStr.FolderNameLength))
            {
                if (!this.IsShowing)
                {
                    // Restoring the text raises TextChanged again, but TempText is within the
                    // limit, so that nested call takes the else branch.
                    n.Text = this.TempText;
                    this.IsShowing = true;
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr._CL_Error_FolderNameTooLong, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.IsShowing = false;
                }
                else
                {
                    n.Text = PowerReuseUtilities.PRTrim(this.TempText);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(n.Text))
                {
                    // When CheckForbidChar returns false for non-blank trimmed text, the edit is
                    // reverted and the forbidden-character balloon is shown.
                    if (!CommonUtilityClass.CheckForbidChar(n.Text.TrimStart(new char[0]).TrimEnd(new char[0])) && (!n.Text.TrimStart(new char[0]).TrimEnd(new char[0]).Equals("")))
                    {
                        this.MyToolTip.SetBalloonText(n, MsgBoxStr._CL_Error_ForbidCharacters);
                        this.MyToolTip.Enabled = true;
                        this.MyToolTip.ShowBalloon(n);
                        n.Text = this.TempText;
                    }
                    // Tabs are stripped. The assignment fires TextChanged again, and the tab-free
                    // text is then stored in TempText.
                    if (n.Text.Contains("\t"))
                    {
                        n.Text = n.Text.Replace("\t", "");
                    }
                }

            }
            this.TempText = PowerReuseUtilities.PRTrim(n.Text);
        }
    }
}
