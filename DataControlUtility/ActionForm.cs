/*
 * Asks the user how to resolve an item that already exists: skip it, overwrite it, or rename it.
 * The caller builds the form with a title and two layout flags, then calls Action with the item
 * path, a default choice and an apply-to-all flag, all passed by ref. Action preselects the
 * default option, puts the bare file name into the rename box, shows the form modally and, on OK,
 * writes the user's choices back into those ref arguments. The OK handler keeps the form open
 * until a rename target is non-empty and not an existing file. The text box handlers reject names
 * whose path would be too long or that fail the forbidden-character check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using DataStruct;
using DataStruct.Strings;

namespace DataControlUtility
{
    /// <summary>
    /// Window for asking an appropriate action as Skip/Rename/Overwrite.
    /// </summary>
    public class ActionForm : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbApplyAll;
        private DevComponents.DotNetBar.LabelX lbTitle;
        private DevComponents.DotNetBar.Controls.TextBoxX tbRename;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbRename;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbOverwrite;
        private DevComponents.DotNetBar.Controls.CheckBoxX rbSkip;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;

        /// <summary>
        /// The three option boxes, rebuilt on each Action call; CheckBoxClick unchecks every entry
        /// except the clicked one, so exactly one stays checked as with radio buttons.
        /// </summary>
        private List<DevComponents.DotNetBar.Controls.CheckBoxX> LSCheck = new List<DevComponents.DotNetBar.Controls.CheckBoxX>();
        /// <summary>
        /// Copied into lbTitle during Load; both constructors overwrite this initial value.
        /// </summary>
        private string _ShowMsg = MsgBoxStr.ItemExistsMsg;
        /// <summary>
        /// Read only by SetUILayOut during Load, so set this and _EnableApplayAll before the form
        /// is shown.
        /// </summary>
        private bool _EnableRename = true;
        private bool _EnableApplayAll = false;

        /// <summary>
        /// Last accepted rename text; TextChanged puts it back when a new value fails validation.
        /// </summary>
        private string _OlderValue = "";
        /// <summary>
        /// Set by Action from ItemName and reused by the OK handler and the length checks to
        /// rebuild the full path from the edited name.
        /// </summary>
        private string dstFilePath = "";
        private string dstFileExt = "";

        private DevComponents.DotNetBar.BalloonTip balloonTip1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="Msg">Title</param>
        /// <param name="IsRename">Enable/disable Rename status</param>
        /// <param name="IsApplayAll">Enable/disable ApplyToAll checkbox</param>
        public ActionForm(string Msg, bool IsRename, bool IsApplayAll)
        {
            _EnableRename = IsRename;
            _EnableApplayAll = IsApplayAll;
            _ShowMsg = Msg;

            InitializeComponent();
        }


        /// <summary>
        /// Create an instance
        /// </summary>
        /// <param name="Msg">Title</param>
        public ActionForm(string Msg)
        {
            // Rename keeps its default of visible and the apply-all box its default of hidden.
            _ShowMsg = Msg;
            InitializeComponent();
            
        }

        /// <summary>
        /// Title you can see at the top of the window.
        /// </summary>
        public string ShowMsg
        {
            get { return _ShowMsg; }
            set { _ShowMsg = value; }
        }
        /// <summary>
        /// Visible/UnVisible the Rename option and its text box
        /// </summary>
        public bool EnableRename
        {
            get { return _EnableRename; }
            set { _EnableRename = value; }
        }
        /// <summary>
        /// Visible/UnVisible a checkbox for applying the action to all items.
        /// </summary>
        public bool EnableApplayAll
        {
            get { return _EnableApplayAll; }
            set { _EnableApplayAll = value; }
        }

        /// <summary>
        /// you can get the result of action from the window as "defaultAction" parameter.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ItemName"></param>
        /// <param name="defaultAction"></param>
        /// <param name="ApplyToAll"></param>
        /// <returns></returns>
        public bool Action(string msg, ref string ItemName,
            ref ActionType defaultAction, ref bool ApplyToAll)
        {

            // msg becomes the window caption, while ShowMsg is shown in the lbTitle label.
            this.Text = msg;

            // Clearing first lets Action be called again on the same instance without adding the
            // boxes twice.
            if (this.LSCheck != null && LSCheck.Count > 0)
            {
                LSCheck.Clear();
            }

            LSCheck.Add(this.rbOverwrite);
            LSCheck.Add(this.rbRename);
            LSCheck.Add(this.rbSkip);

            // Any value other than Skip, Rename or Overwrite falls through to the final branch and
            // preselects Skip.
            if (defaultAction == ActionType.Skip)
            {
                this.rbSkip.Checked = true;
                this.rbRename.Checked = false;
                this.rbOverwrite.Checked = false;
            }
            else if (defaultAction == ActionType.Rename)
            {
                this.rbSkip.Checked = false;
                this.rbRename.Checked = true;
                this.rbOverwrite.Checked = false;
            }
            else if (defaultAction == ActionType.Overwrite)
            {
                this.rbSkip.Checked = false;
                this.rbRename.Checked = false;
                this.rbOverwrite.Checked = true;
            }
            else
            {
                this.rbSkip.Checked = true;
                this.rbRename.Checked = false;
                this.rbOverwrite.Checked = false;
            }

            // For example, "C:\out\report.txt" gives the folder "C:\out", the extension ".txt" and
            // the box text "report".
            dstFilePath = Path.GetDirectoryName(ItemName);
            dstFileExt = Path.GetExtension(ItemName);
            this.tbRename.Text = Path.GetFileNameWithoutExtension(ItemName);

            // Blocks until btnOK_Click closes the form with OK.
            DialogResult result = this.ShowDialog();
            this.Activate();

            // Any other result returns false and leaves ItemName, defaultAction and ApplyToAll as
            // the caller passed them.
            if (result == DialogResult.OK)
            {
                if (this.rbSkip.Checked)
                    defaultAction = ActionType.Skip;
                else if (this.rbOverwrite.Checked)
                    defaultAction = ActionType.Overwrite;
                else if (rbRename.Checked)
                {
                    defaultAction = ActionType.Rename;
                    // The original folder and extension are always kept: with the box set to
                    // "report2", the earlier example becomes "C:\out\report2.txt".
                    ItemName = Path.Combine(dstFilePath, this.tbRename.Text + dstFileExt);
                }

                ApplyToAll = cbApplyAll.Checked;
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// btnOK is created with DialogResult.OK. Setting the form's DialogResult back to None
        /// after a failed check keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rbRename.Checked)
            {
                if (!this.tbRename.Text.Trim().Equals(""))
                {

                    string fullfilename = Path.Combine(dstFilePath, this.tbRename.Text.Trim() + dstFileExt);
                    // The existence check uses the trimmed name plus the original extension, so
                    // "report " with ".txt" is tested as "report.txt".
                    if (File.Exists(fullfilename))
                    {
                        PRMessageBox.Show(MsgBoxStr.ItemExistsMsg, MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                        this.DialogResult = DialogResult.None;
                        this.tbRename.Focus();
                    }
                    else
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    PRMessageBox.Show(MsgBoxStr.FileNameCanNotNullMsg, MsgBoxStr.InformationTitleMsg,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.None;
                    this.tbRename.Focus();
                }
            }
            else if (rbOverwrite.Checked)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (rbSkip.Checked)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Shared by rbSkip and rbOverwrite; it copies rbRename's current checked state into the
        /// text box's Enabled property.
        /// </summary>
        private void rbOverwrite_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            tbRename.Enabled = rbRename.Checked;
        }

        private void rbRename_CheckedChanging(object sender, DevComponents.DotNetBar.Controls.CheckBoxXChangeEventArgs e)
        {
            // Runs while rbRename's state is about to change, so Checked still holds the old
            // value; negating it enables the box exactly when Rename is becoming checked.
            this.tbRename.Enabled = !rbRename.Checked;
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
        /// Until Action has filled LSCheck the list is empty and a click changes nothing.
        /// </summary>
        private void CheckBoxClick(object sender)
        {
            if (this.LSCheck != null && LSCheck.Count > 0)
            {
                foreach (object obj in LSCheck)
                {
                    DevComponents.DotNetBar.Controls.CheckBoxX cbValue =
                        obj as DevComponents.DotNetBar.Controls.CheckBoxX;

                    if (cbValue != null)
                    {
                        if (obj == sender)
                        {
                            //do nothing
                        }
                        else
                        {
                            cbValue.Checked = false;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Show the title on the screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActionForm_Load(object sender, EventArgs e)
        {
            WinAPI.SetForegroundWindow(this.Handle.ToInt32());

            // Runs on Load, after the constructor or property setters have set the flags and
            // before the form is first painted.
            SetUILayOut();
            lbTitle.Text = _ShowMsg;
        }
        /// <summary>
        /// Adjust the layout according to the combination of the Rename and ApplayToAll checbox values.
        /// </summary>
        private void SetUILayOut()
        {
            cbApplyAll.Visible = _EnableApplayAll;

            // Base panel size used when Rename is visible. Without it the panel loses one text box
            // height plus one border height: with a 20-pixel box and a 1-pixel border, 114 − 20 −
            // 1 = 93.
            int GroupPanelWidth = 237;
            int GroupPanelHeight = 114;

            if (_EnableRename)
            {
                groupPanel1.Size = new Size(GroupPanelWidth, GroupPanelHeight);
                rbRename.Visible = true;
                tbRename.Visible = true;
            }
            else
            {

                GroupPanelHeight = GroupPanelHeight - this.tbRename.Height - SystemInformation.BorderSize.Height;
                groupPanel1.Size = new Size(GroupPanelWidth, GroupPanelHeight);

                rbRename.Visible = false;
                tbRename.Visible = false;

                this.Height = this.Height - this.tbRename.Height;

            }

            if (_EnableApplayAll)
            {
                // The apply-all box sits two border heights below the panel, and the button sits
                // six border heights below that box.
                cbApplyAll.Top = groupPanel1.Top + GroupPanelHeight + 2 * SystemInformation.BorderSize.Height;
                btnOK.Top = cbApplyAll.Top + cbApplyAll.Height + 6 * SystemInformation.BorderSize.Height;
            }
            else
            {
                btnOK.Top = groupPanel1.Top + GroupPanelHeight + SystemInformation.BorderSize.Height;

            }


            // The form height is recalculated from the button's bottom edge plus the caption
            // height and a 20-pixel margin, which replaces the height set in the Rename branch.
            this.Height = btnOK.Top + btnOK.Height + SystemInformation.CaptionHeight + 20;
        }

        private void tbRename_TextChanged(object sender, EventArgs e)
        {
            // The 240-character limit covers folder + "\" + trimmed name and leaves out the
            // extension. A 230-character folder with a 10-character name gives 241, so the text
            // reverts.
            string Newvalue = this.tbRename.Text.Trim();
            string newFullPath = dstFilePath + "\\" + Newvalue;

            if (newFullPath.Length > 240)
            {
                // Resetting Text raises TextChanged again with the earlier value, which passes the
                // checks and is stored as accepted.
                this.tbRename.Text = _OlderValue;

                balloonTip1.SetBalloonText(this.tbRename, MsgBoxStr.MsgProjectNameTooLong);

                balloonTip1.Enabled = true;
                balloonTip1.ShowBalloon(this.tbRename);
                return;
            }


            // A false result from CheckForbidChar counts as a rejection; empty text passes here
            // and is caught by btnOK_Click instead.
            if (!CommonUtilityClass.CheckForbidChar(Newvalue) &&
                    !this.tbRename.Text.Trim().Equals(""))
            {
                this.tbRename.Text = _OlderValue;

                balloonTip1.SetBalloonText(this.tbRename, MsgBoxStr._CL_Error_ForbidCharacters);
                balloonTip1.Enabled = true;
                balloonTip1.ShowBalloon(this.tbRename);
                return;
            }

            _OlderValue = this.tbRename.Text;
        }

        private void balloonTip1_BalloonClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.balloonTip1.Enabled = false;
        }

        private void tbRename_Enter(object sender, EventArgs e)
        {
            // Stores the starting text so that the first rejected edit has a value to revert to.
            _OlderValue = this.tbRename.Text.Trim();
        }

        /// <summary>
        /// KeyPress is raised before the typed character is inserted, so these checks look at the
        /// text as it was before the key. Setting e.Handled drops the key.
        /// </summary>
        private void tbRename_KeyPress(object sender, KeyPressEventArgs e)
        {
            string Newvalue = this.tbRename.Text.Trim();
            string newFullPath = dstFilePath + "\\" + Newvalue;
            // Any balloon left from an earlier key is hidden before the new text is checked.
            this.balloonTip1.CloseBalloon();
            this.balloonTip1.Enabled = false;

            if (newFullPath.Length > 240)
            {
                balloonTip1.SetBalloonText(this.tbRename, MsgBoxStr.MsgProjectNameTooLong);

                balloonTip1.Enabled = true;
                balloonTip1.ShowBalloon(this.tbRename);
                e.Handled = true;
                return;
            }

            if (!CommonUtilityClass.CheckForbidChar(Newvalue) && !Newvalue.Equals(""))
            {
                balloonTip1.SetBalloonText(this.tbRename, MsgBoxStr._CL_Error_ForbidCharacters);

                balloonTip1.Enabled = true;
                balloonTip1.ShowBalloon(this.tbRename);
                e.Handled = true;
                return;
            }
        }

        //disable the widget which is Unused.
        private void tbRename_EnabledChanged(object sender, EventArgs e)
        {
            // While renaming is possible, apply-all is cleared and locked, so a rename choice is
            // never applied to all items; it unlocks once the box is disabled again.
            if (this.tbRename.Enabled)
            {
                this.cbApplyAll.Checked = false;
                this.cbApplyAll.Enabled = false;
            }
            else
            {
                this.cbApplyAll.Enabled = true;
            }
        }

        private void tbRename_Leave(object sender, EventArgs e)
        {
            // Closing the balloon on leave is best effort; any exception is ignored.
            try
            {
                if (balloonTip1.Enabled)
                {
                    this.balloonTip1.CloseBalloon();
                    this.balloonTip1.Enabled = false;
                }
            }
            catch
            { ; }
        }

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

        /// <summary>
        /// Designer setup: positions and texts come from the form's resources. rbSkip and
        /// rbOverwrite share one CheckedChanging handler, and rbRename has its own. The five
        /// tbRename events are connected here.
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
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.balloonTip1.SetBalloonCaption(this.btnOK, resources.GetString("btnOK.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.btnOK, resources.GetString("btnOK.BalloonText"));
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbApplyAll
            // 
            this.cbApplyAll.AccessibleDescription = null;
            this.cbApplyAll.AccessibleName = null;
            resources.ApplyResources(this.cbApplyAll, "cbApplyAll");
            this.cbApplyAll.BackColor = System.Drawing.Color.Transparent;
            this.cbApplyAll.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.cbApplyAll, resources.GetString("cbApplyAll.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.cbApplyAll, resources.GetString("cbApplyAll.BalloonText"));
            this.cbApplyAll.FocusCuesEnabled = false;
            this.cbApplyAll.Name = "cbApplyAll";
            // 
            // lbTitle
            // 
            this.lbTitle.AccessibleDescription = null;
            this.lbTitle.AccessibleName = null;
            resources.ApplyResources(this.lbTitle, "lbTitle");
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.lbTitle, resources.GetString("lbTitle.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.lbTitle, resources.GetString("lbTitle.BalloonText"));
            this.lbTitle.FocusCuesEnabled = false;
            this.lbTitle.Name = "lbTitle";
            // 
            // tbRename
            // 
            this.tbRename.AccessibleDescription = null;
            this.tbRename.AccessibleName = null;
            resources.ApplyResources(this.tbRename, "tbRename");
            this.tbRename.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.tbRename, resources.GetString("tbRename.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.tbRename, resources.GetString("tbRename.BalloonText"));
            this.tbRename.Border.Class = "TextBoxBorder";
            this.tbRename.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("tbRename.ButtonCustom.DisplayPosition")));
            this.tbRename.ButtonCustom.Image = null;
            this.tbRename.ButtonCustom.Text = resources.GetString("tbRename.ButtonCustom.Text");
            this.tbRename.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("tbRename.ButtonCustom2.DisplayPosition")));
            this.tbRename.ButtonCustom2.Image = null;
            this.tbRename.ButtonCustom2.Text = resources.GetString("tbRename.ButtonCustom2.Text");
            this.tbRename.Font = null;
            this.tbRename.Name = "tbRename";
            this.tbRename.EnabledChanged += new System.EventHandler(this.tbRename_EnabledChanged);
            this.tbRename.Enter += new System.EventHandler(this.tbRename_Enter);
            this.tbRename.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbRename_KeyPress);
            this.tbRename.TextChanged += new System.EventHandler(this.tbRename_TextChanged);
            this.tbRename.Leave += new System.EventHandler(this.tbRename_Leave);
            // 
            // rbSkip
            // 
            this.rbSkip.AccessibleDescription = null;
            this.rbSkip.AccessibleName = null;
            resources.ApplyResources(this.rbSkip, "rbSkip");
            this.rbSkip.BackColor = System.Drawing.Color.Transparent;
            this.rbSkip.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.rbSkip, resources.GetString("rbSkip.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.rbSkip, resources.GetString("rbSkip.BalloonText"));
            this.rbSkip.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbSkip.FocusCuesEnabled = false;
            this.rbSkip.Name = "rbSkip";
            this.rbSkip.Click += new System.EventHandler(this.rbSkip_Click);
            this.rbSkip.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rbOverwrite_CheckedChanging);
            // 
            // rbOverwrite
            // 
            this.rbOverwrite.AccessibleDescription = null;
            this.rbOverwrite.AccessibleName = null;
            resources.ApplyResources(this.rbOverwrite, "rbOverwrite");
            this.rbOverwrite.BackColor = System.Drawing.Color.Transparent;
            this.rbOverwrite.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.rbOverwrite, resources.GetString("rbOverwrite.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.rbOverwrite, resources.GetString("rbOverwrite.BalloonText"));
            this.rbOverwrite.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbOverwrite.FocusCuesEnabled = false;
            this.rbOverwrite.Name = "rbOverwrite";
            this.rbOverwrite.Click += new System.EventHandler(this.rbOverwrite_Click);
            this.rbOverwrite.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rbOverwrite_CheckedChanging);
            // 
            // rbRename
            // 
            this.rbRename.AccessibleDescription = null;
            this.rbRename.AccessibleName = null;
            resources.ApplyResources(this.rbRename, "rbRename");
            this.rbRename.BackColor = System.Drawing.Color.Transparent;
            this.rbRename.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.rbRename, resources.GetString("rbRename.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.rbRename, resources.GetString("rbRename.BalloonText"));
            this.rbRename.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbRename.FocusCuesEnabled = false;
            this.rbRename.Name = "rbRename";
            this.rbRename.Click += new System.EventHandler(this.rbRename_Click);
            this.rbRename.CheckedChanging += new DevComponents.DotNetBar.Controls.CheckBoxXChangeEventHandler(this.rbRename_CheckedChanging);
            // 
            // groupPanel1
            // 
            this.groupPanel1.AccessibleDescription = null;
            this.groupPanel1.AccessibleName = null;
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.balloonTip1.SetBalloonCaption(this.groupPanel1, resources.GetString("groupPanel1.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.groupPanel1, resources.GetString("groupPanel1.BalloonText"));
            this.groupPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.rbSkip);
            this.groupPanel1.Controls.Add(this.rbRename);
            this.groupPanel1.Controls.Add(this.rbOverwrite);
            this.groupPanel1.Controls.Add(this.tbRename);
            this.groupPanel1.DrawTitleBox = false;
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
            this.balloonTip1.ShowCloseButton = false;
            this.balloonTip1.BalloonClosing += new System.ComponentModel.CancelEventHandler(this.balloonTip1_BalloonClosing);
            // 
            // ActionForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.balloonTip1.SetBalloonCaption(this, resources.GetString("$this.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this, resources.GetString("$this.BalloonText"));
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ControlBox = false;
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.cbApplyAll);
            this.Controls.Add(this.btnOK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ActionForm_Load);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
