/*
 * Shows a small dialog that asks whether an existing item should be skipped, overwritten or
 * renamed, with an optional "apply to all" box. The caller builds the form, sets ItemName and
 * DefaultAction (directly or through Action) and then shows it. Load pre-selects the matching
 * option, splits ItemName into folder, extension and base name, and sizes the layout. The rename
 * box is checked while the user types. OK writes the chosen action, the final item path and the
 * apply-all flag back into the properties for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataStruct;
using DataStruct.Strings;

namespace PRApplicationlib
{
    public class ActionForm : DevComponents.DotNetBar.Office2007Form
    {
        #region Checkbox 品生生「排他性」

        /// <summary>
        /// Holds the three option boxes, filled in Load. CheckBoxClick walks this list and unchecks
        /// every entry except the clicked one, so only one option stays checked.
        /// </summary>
        private List<DevComponents.DotNetBar.Controls.CheckBoxX> LSCheck = new List<DevComponents.DotNetBar.Controls.CheckBoxX>();


        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbApplyAll;
        private DevComponents.DotNetBar.LabelX lbTitle;

        private DevComponents.DotNetBar.Controls.TextBoxX tbRename;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbRename;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbOverwrite;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbSkip;

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.BalloonTip balloonTip1;

        #endregion

        private System.ComponentModel.IContainer components = null;
        private Graphics _Graphics;

        /// <summary>
        /// Text shown in lbTitle. Both constructors overwrite this default with their Msg argument.
        /// </summary>
        private string _ShowMsg = MsgBoxStr.ItemExistsMsg;
        public string ShowMsg
        {
            get { return _ShowMsg; }
            set { _ShowMsg = value; }
        }

        /// <summary>
        /// 是否顯示重新命名 Radio
        /// </summary>
        private bool _EnableRename = true;
        public bool EnableRename
        {
            get { return _EnableRename; }
            set { _EnableRename = value; }
        }

        /// <summary>
        /// 是否顯示全部套用 Control
        /// </summary>
        private bool _EnableApplayAll = false;
        public bool EnableApplayAll
        {
            get { return _EnableApplayAll; }
            set { _EnableApplayAll = value; }
        }

        /// <summary>
        /// Last accepted rename text. TextChanged restores it when an edit is rejected. It is set
        /// on Enter and again at the end of every TextChanged.
        /// </summary>
        private string _OlderValue = "";

        private string _FormTitle = "";
        public string FormTitle
        {
            get { return _FormTitle; }
            set { _FormTitle = value; }
        }

        /// <summary>
        /// Folder and extension of ItemName, taken in Load. They are reused to rebuild the path, so
        /// the user edits only the base name. Example: ItemName "C:\a\b.txt" gives "C:\a" and
        /// ".txt" and puts "b" in tbRename; typing "c" then yields "C:\a\c.txt".
        /// </summary>
        private string dstFilePath = "";
        private string dstFileExt = "";

        /// <summary>
        /// Variant that controls whether the rename option is shown; the window title stays empty.
        /// Captions are assigned after InitializeComponent because the controls do not exist before
        /// it runs.
        /// </summary>
        public ActionForm(string Msg, bool IsRename, bool IsApplayAll)
        {
            this._EnableRename = IsRename;
            this._EnableApplayAll = IsApplayAll;
            _ShowMsg = Msg;
            InitializeComponent();

            //多語系
            this.rbOverwrite.Text = UIStr.rbOverwrite;
            this.rbRename.Text = UIStr.rbRename;
            this.rbSkip.Text = UIStr.rbSkip;
            this.groupPanel1.Text = UIStr.gpSelectCommandOption;
            this.btnOK.Text = UIStr.btnOKTxt;
        }

        /// <summary>
        /// Variant that sets the window caption; the rename option keeps its default of being
        /// shown.
        /// </summary>
        public ActionForm(string Msg, string Caption, bool IsApplayAll)
        {
            this._FormTitle = Caption;
            this._EnableApplayAll = IsApplayAll;
            _ShowMsg = Msg;
            InitializeComponent();

            //多語系
            this.rbOverwrite.Text = UIStr.rbOverwrite;
            this.rbRename.Text = UIStr.rbRename;
            this.rbSkip.Text = UIStr.rbSkip;
            this.groupPanel1.Text = UIStr.gpSelectCommandOption;
            this.btnOK.Text = UIStr.btnOKTxt;
        }

        private string _ItemName;
        /// <summary>
        /// Item Name
        /// </summary>
        public string ItemName
        {
            set { _ItemName = value; }
            get { return _ItemName; }
        }

        private ActionType _DefaultAction;
        /// <summary>
        /// 動作類型
        /// </summary>
        public ActionType DefaultAction
        {
            set { _DefaultAction = value; }
            get { return _DefaultAction; }
        }

        private bool _ApplyToAll;
        /// <summary>
        /// 是否套用至其他部份
        /// </summary>
        public bool ApplyToAll
        {
            set { _ApplyToAll = value; }
            get { return _ApplyToAll; }
        }

        /// <summary>
        /// 取得檔名及動作
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="defaultAction"></param>
        public void Action(string itemName, ActionType defaultAction, bool applyToAll)
        {
            _DefaultAction = defaultAction;
            _ItemName = itemName;
            _ApplyToAll = applyToAll;
        }

        /// <summary>
        /// 按下OK Button事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //判斷之選擇動作
            if (rbSkip.Checked)
                _DefaultAction = ActionType.Skip;
            else if (rbOverwrite.Checked)
                _DefaultAction = ActionType.Overwrite;
            else if (rbRename.Checked)
            {
                _DefaultAction = ActionType.Rename;
                // The combined path is stored before validation. If the checks below fail,
                // ItemName already holds this path, and the next OK press recomputes it.
                _ItemName = System.IO.Path.Combine(dstFilePath, tbRename.Text.Trim() + dstFileExt);
            }

            // The flag is copied regardless of the option chosen or whether validation passes.
            _ApplyToAll = cbApplyAll.Checked;

            //是否啟用檔名Rename
            if (rbRename.Checked)
            {
                // btnOK carries DialogResult.OK from the designer. Setting DialogResult.None in
                // each failure branch keeps the dialog open and returns focus to the name box.
                if (!tbRename.Text.Trim().Equals(""))
                {
                    // The existence check uses the full path (folder + trimmed name + original
                    // extension), so the same base name with a different extension is not treated
                    // as a clash.
                    string checkFileName = System.IO.Path.Combine(dstFilePath, tbRename.Text.Trim() + dstFileExt);
                    if (System.IO.File.Exists(checkFileName))
                    {
                        PRMessageBox.Show(MsgBoxStr.ItemExistsMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        DialogResult = DialogResult.None;
                        tbRename.Focus();
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }                    
                }
                else
                {
                    PRMessageBox.Show(MsgBoxStr.FileNameCanNotNullMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    DialogResult = DialogResult.None;
                    tbRename.Focus();
                }
            }
            else if (rbOverwrite.Checked)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (rbSkip.Checked)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Also wired to rbSkip. The box is enabled only when rename is checked at the moment the
        /// event fires.
        /// </summary>
        private void rbOverwrite_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            tbRename.Enabled = rbRename.Checked;
        }

        private void rbRename_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // The check state is inverted here, so the box is enabled when rename turns on and
            // disabled when it turns off.
            tbRename.Enabled = !rbRename.Checked;
        }

        private void rbRename_Click(object sender, EventArgs e)
        {
            CheckBoxClick(sender);
        }

        private void rbOverwrite_Click(object sender, EventArgs e)
        {
            CheckBoxClick(sender);
        }

        private void rbSkip_Click(object sender, EventArgs e)
        {
            CheckBoxClick(sender);      
        }

        /// <summary>
        /// The sender itself is left untouched. Clicking an already checked box therefore leaves it
        /// as it was, and every other box is cleared.
        /// </summary>
        private void CheckBoxClick(object sender)
        {
            if (LSCheck != null && LSCheck.Count > 0)
            {
                DevComponents.DotNetBar.Controls.CheckBoxX Item;
                foreach (object obj in LSCheck)
                {
                    Item = (obj as DevComponents.DotNetBar.Controls.CheckBoxX);
                    if (Item != null)
                    {
                        if (obj == sender)
                        {

                        }
                        else
                        {
                            Item.Checked = false;
                        }
                    }
                }
            }
        }

        private void ActionForm_Load(object sender, EventArgs e)
        {
            this.Text = _FormTitle;
            balloonTip1.Enabled = false;
            // The list is cleared first so that loading the form again does not add the three
            // boxes twice.
            if (LSCheck != null && LSCheck.Count > 0)
            {
                LSCheck.Clear();
            }
            LSCheck.Add(rbOverwrite);
            LSCheck.Add(rbRename);
            LSCheck.Add(rbSkip);

            // Any action value other than the three listed falls back to Skip.
            if (_DefaultAction == ActionType.Skip)
                rbSkip.Checked = true;
            else if (_DefaultAction == ActionType.Rename)
                rbRename.Checked = true;
            else if (_DefaultAction == ActionType.Overwrite)
                rbOverwrite.Checked = true;
            else
                rbSkip.Checked = true;

            // Both parts are derived from ItemName at load time, so ItemName must be set before
            // the form is shown.
            dstFilePath = System.IO.Path.GetDirectoryName(ItemName);
            dstFileExt = System.IO.Path.GetExtension(ItemName);

            tbRename.Text = System.IO.Path.GetFileNameWithoutExtension(ItemName);

            lbTitle.Text = _ShowMsg;

            
            SetUILayOut();
            
        }

        /// <summary>
        /// Sizes the dialog. 237 and 114 are the base width and height of the option panel. Without
        /// rename, the panel loses the text box height plus one border, for example 114 - 20 - 1 =
        /// 93 if the box is 20 pixels high. The final Height assignment replaces the earlier Height
        /// adjustments in this method.
        /// </summary>
        private void SetUILayOut()
        {
            cbApplyAll.Visible = _EnableApplayAll;

            int defWidth = 237;     // 一般選項尺寸
            int height = 114;       // 一般選項尺寸

            if (_EnableRename)
            {
                rbRename.Visible = true;
                tbRename.Visible = true;
                groupPanel1.Size = new Size(defWidth, height);
            }
            else
            {
                rbRename.Visible = false;
                tbRename.Visible = false;
                Height -= tbRename.Height;

                height = height - tbRename.Height - SystemInformation.BorderSize.Height;
                groupPanel1.Size = new Size(defWidth, height);
            }

            //lbTitle
            _Graphics = Graphics.FromHwnd(this.Handle);
            SizeF Szf = _Graphics.MeasureString(_ShowMsg,
                lbTitle.Font, groupPanel1.Width);
            lbTitle.Width = groupPanel1.Width;
            lbTitle.Height = Convert.ToInt32(Szf.Height) + 1;
            // Everything below the label is placed relative to it. A long message pushes the
            // panel, the apply-all box and the button down.
            groupPanel1.Top = lbTitle.Top + lbTitle.Height + (2 * SystemInformation.BorderSize.Height);

            if (_EnableApplayAll)
            {
                cbApplyAll.Top = groupPanel1.Top + height + (2 * SystemInformation.BorderSize.Height);
                btnOK.Top = cbApplyAll.Top + cbApplyAll.Height + (6 * SystemInformation.BorderSize.Height);
                Height += cbApplyAll.Height;
            }
            else
            {
                btnOK.Top = groupPanel1.Top + height + SystemInformation.BorderSize.Height + 10;
            }

            this.Height = btnOK.Top + 60;
            this.Width = defWidth + 30;

        }

        /// <summary>
        /// The length limit covers folder + "\" + name, without the extension. For example, a
        /// 230-character folder leaves 9 characters for the name. A rejected edit puts back
        /// _OlderValue; that assignment raises TextChanged again with the earlier text. Empty text
        /// passes here and is refused only when OK is pressed.
        /// </summary>
        private void tbRename_TextChanged(object sender, EventArgs e)
        {
            string newText = tbRename.Text.Trim();
            string newPath = dstFilePath + "\\" + newText;

            if (newPath.Length > 240)
            {
                balloonTip1.SetBalloonText(tbRename, MsgBoxStr.MsgProjectNameTooLong);
                balloonTip1.Enabled = true;
                balloonTip1.ShowBalloon(tbRename);
                tbRename.Text = _OlderValue;
            }
            else
            {
                if (!CheckForbidChar(newText) && !newText.Equals(""))
                {
                    tbRename.Text = _OlderValue;
                    balloonTip1.SetBalloonText(tbRename, MsgBoxStr._CL_Error_ForbidCharacters);
                    balloonTip1.Enabled = true;
                    balloonTip1.ShowBalloon(tbRename);
                }
            }
            _OlderValue = tbRename.Text;
        }

        private void tbRename_Enter(object sender, EventArgs e)
        {
            _OlderValue = tbRename.Text.Trim();
        }

        /// <summary>
        /// Returns true only for non-empty text that contains none of ForbidChars. Empty text
        /// returns false, which is why the callers also test for empty text on their own.
        /// </summary>
        public static bool CheckForbidChar(string NewText)
        {
            NewText.Trim();
            if (!NewText.Equals(""))
            {
                if (!(NewText.IndexOfAny(ConstVariablesStr.ForbidChars) == -1))
                    return false;
            }
            else
            {
                return false;
            }
            return true;
        }

        private void tbRename_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPress sees the text as it is before the key is applied. Setting Handled throws
            // away the keystroke, so the limit is enforced against the current content rather than
            // the text after typing.
            string newText = tbRename.Text.Trim();
            string newPath = dstFilePath + "\\" + newText;

            if (newPath.Length > 240)
            {
                balloonTip1.SetBalloonText(tbRename, MsgBoxStr.FileNameIsToLong);
                balloonTip1.Enabled = true;
                balloonTip1.ShowBalloon(tbRename);
                e.Handled = true;
            }
            else
            {
                if (!CheckForbidChar(newText) && !tbRename.Text.Trim().Equals(""))
                {
                    balloonTip1.SetBalloonText(tbRename, MsgBoxStr._CL_Error_ForbidCharacters);
                    balloonTip1.Enabled = true;
                    balloonTip1.ShowBalloon(tbRename);
                    e.Handled = true;
                }
                else
                {
                    // When the current text is valid, any open warning is closed and the tip is
                    // disabled again.
                    balloonTip1.CloseBalloon();
                    balloonTip1.Enabled = false;
                }
            }

        }

        /// <summary>
        /// When the rename box becomes usable, apply-all is cleared and locked. Once rename is no
        /// longer the choice, apply-all becomes selectable again.
        /// </summary>
        private void tbRename_EnabledChanged(object sender, EventArgs e)
        {
            if (tbRename.Enabled)
            {
                cbApplyAll.Checked = false;
                cbApplyAll.Enabled = false;
            }
            else
            {
                cbApplyAll.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps Enabled false whenever no balloon is showing. Leave and KeyPress use this flag to
        /// decide whether there is a balloon to close.
        /// </summary>
        private void balloonTip1_BalloonClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            balloonTip1.Enabled = false;
        }

        private void tbRename_Leave(object sender, EventArgs e)
        {
            // Any exception raised while closing the balloon is ignored, so leaving the text box
            // never fails.
            try
            {
                if (balloonTip1.Enabled)
                {
                    balloonTip1.CloseBalloon();
                    balloonTip1.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the designer-created components before the base form is disposed.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionForm));
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.cbApplyAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbTitle = new DevComponents.DotNetBar.LabelX();
            this.tbRename = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.rbSkip = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbOverwrite = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbRename = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.balloonTip1 = new DevComponents.DotNetBar.BalloonTip();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbApplyAll
            // 
            this.cbApplyAll.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cbApplyAll, "cbApplyAll");
            this.cbApplyAll.Name = "cbApplyAll";
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbTitle, "lbTitle");
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.WordWrap = true;
            // 
            // tbRename
            // 
            this.tbRename.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbRename, "tbRename");
            this.tbRename.Name = "tbRename";
            this.tbRename.WatermarkColor = System.Drawing.Color.Transparent;
            this.tbRename.EnabledChanged += new System.EventHandler(this.tbRename_EnabledChanged);
            this.tbRename.Enter += new System.EventHandler(this.tbRename_Enter);
            this.tbRename.Leave += new System.EventHandler(this.tbRename_Leave);
            this.tbRename.KeyPress += new KeyPressEventHandler(this.tbRename_KeyPress);
            this.tbRename.TextChanged += new System.EventHandler(this.tbRename_TextChanged);
            // 
            // rbSkip
            // 
            this.rbSkip.BackColor = System.Drawing.Color.Transparent;
            this.rbSkip.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbSkip, "rbSkip");
            this.rbSkip.Name = "rbSkip";
            this.rbSkip.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rbOverwrite_CheckedChanging);
            this.rbSkip.Click += new System.EventHandler(this.rbSkip_Click);
            // 
            // rbOverwrite
            // 
            this.rbOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.rbOverwrite.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbOverwrite, "rbOverwrite");
            this.rbOverwrite.Name = "rbOverwrite";
            this.rbOverwrite.Click += new System.EventHandler(this.rbOverwrite_Click);
            this.rbOverwrite.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rbOverwrite_CheckedChanging);
            // 
            // rbRename
            // 
            this.rbRename.BackColor = System.Drawing.Color.Transparent;
            this.rbRename.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbRename, "rbRename");
            this.rbRename.Name = "rbRename";
            this.rbRename.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rbRename_CheckedChanging);
            this.rbRename.Click += new System.EventHandler(this.rbRename_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.rbSkip);
            this.groupPanel1.Controls.Add(this.rbRename);
            this.groupPanel1.Controls.Add(this.rbOverwrite);
            this.groupPanel1.Controls.Add(this.tbRename);
            this.groupPanel1.DrawTitleBox = false;
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor = System.Drawing.Color.Transparent;
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.Transparent;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // balloonTip1
            // 
            this.balloonTip1.Enabled = false;
            this.balloonTip1.ShowCloseButton = false;
            this.balloonTip1.BalloonClosing += new System.ComponentModel.CancelEventHandler(this.balloonTip1_BalloonClosing);
            // 
            // ActionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ControlBox = false;
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.cbApplyAll);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionForm";
            this.Enter += new System.EventHandler(this.tbRename_Enter);
            this.TextChanged += new System.EventHandler(this.tbRename_TextChanged);
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ActionForm_Load);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
