/*
 * Runs product activation as a modal dialog. On load it fills the user name and organization from
 * the installer through MsiGetUserInfo, disables OK, and probes the server URL from
 * RegistryCommand to decide whether the subscription checkbox is offered. Typing in the key box
 * enables OK once the length is plausible. OK then checks the email, strips dashes and requires 26
 * characters, and validates the key with ProductKeyUtils using the fixed version bytes, storing
 * the result in the shared ProductKeyUtils.KeyInfo. It then reports the email and subscription
 * choice through a hidden WebBrowser and shows the outcome. ShowProductInfo reads KeyInfo, so it
 * reflects the latest validation made anywhere in the process.
 */
namespace PowerReuseForOffice2007
{
    using DataStruct;
    using DataStruct.Strings;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ProductKey;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    /// <summary>
    /// Activation dialog. It prefills user details from the installer, checks the email and product
    /// key, validates the key and sends the email with the subscription choice to the server.
    /// </summary>
    public class VerifyProductKey : Office2007Form
    {
        #region others
        /// <summary>
        /// [em] is replaced with the escaped email and [sn] with "scr" or "unscr".
        /// </summary>
        public const string ACTIVEPAMATETER = "em=[em]&sn=[sn]";
        // msi.dll's MsiGetUserInfo is answered by the stand-in WindowsShim.Msi.
        public static USERINFOSTATE MsiGetUserInfo(string szProduct, string UserNameBuf, ref int UserNameBufLen, string OrgNameBuf, ref int OrgNameBufLen,
            string SerialBuf, ref int SerialBufLen) { return (USERINFOSTATE)WindowsShim.Msi.MsiGetUserInfo(szProduct, UserNameBuf, ref UserNameBufLen, OrgNameBuf, ref OrgNameBufLen, SerialBuf, ref SerialBufLen); }

        /// <summary>
        /// Reads the installer's registered user details for ProductCode. Each buffer is 256 NUL
        /// characters, and each length is passed in as capacity and comes back as the written
        /// length, which is used to cut the buffer. The ref arguments change only when the state is
        /// PRESENT, so callers keep their initial values otherwise.
        /// </summary>
        private bool GetInstallationInfo(string ProductCode, ref string UserName, ref string Organization, ref string SerialNum)
        {
            string svUserName = new string('\x0000', 256);
            int svUserNameLength = 256;
            string svOrganization = new string('\x0000', 256);
            int svOrganizationLength = 256;
            string svSerial = new string('\x0000', 256);
            int svSerialLength = 256;
            
            USERINFOSTATE usRet = MsiGetUserInfo(ProductCode, svUserName, ref svUserNameLength, svOrganization, ref svOrganizationLength, svSerial, ref svSerialLength);

            if (usRet == USERINFOSTATE.USERINFOSTATE_PRESENT)
            {
                // The returned length cuts each buffer. For example, a returned length of 5 keeps
                // the first 5 characters and drops the 251 trailing NULs.
                UserName = svUserName.Substring(0, svUserNameLength);
                Organization = svOrganization.Substring(0, svOrganizationLength);
                SerialNum = svSerial.Substring(0, svSerialLength);
                return true;
            }
            else
                return false;
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private TextBoxX tbEmail;
        private TextBoxX tbProductKey;
        private CheckBoxX chbAgree;
        private ButtonX btnOK;
        private ButtonX btnCancel;
        /// <summary>
        /// Created with the form but never added to Controls; SendEmailToServer uses it only to
        /// load the activation URL.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
        private LabelX labelX4;
        private LabelX labelX5;
        private TextBoxX tbUsername;
        private TextBoxX tbOrganization;

        /// <summary>
        /// These bytes are copied into VerifyCondition on every OK. cProductName also indexes
        /// ProductKeyUtils.sProductName, so the value 1 selects the second name.
        /// </summary>
        public static byte cMajorVer = 1, cMinorVer = 0, cLanguage = 1, cOEM = 0, cProductName = 1;

        /// <summary>
        /// These are the states MsiGetUserInfo can return. Only PRESENT leads GetInstallationInfo
        /// to fill its ref arguments.
        /// </summary>
        public enum USERINFOSTATE : int
        {
	        USERINFOSTATE_MOREDATA = -3,
	        USERINFOSTATE_INVALIDARG = -2,
	        USERINFOSTATE_UNKNOWN = -1,
	        USERINFOSTATE_ABSENT = 0,
	        USERINFOSTATE_PRESENT = 1,
        }

        public VerifyProductKey()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// OK starts disabled and is enabled by tbProductKey_TextChanged. The subscription checkbox
        /// is enabled and checked only when the server URL returns non-empty content. A null or
        /// empty response disables and unchecks it, which later sends "unscr".
        /// </summary>
        private void VerifyProductKey_Load(object sender, EventArgs e)
        {
            String UserName = "", Organization = "", SerialNo = "";
            // When this product's registration is not PRESENT, the user name and organization
            // boxes are left as they are.
            string productCode = "{93F58EAB-88E8-4139-8D87-C90C141B676C}";
            if (this.GetInstallationInfo(productCode, ref UserName, ref Organization, ref SerialNo) == true)
            {
                tbUsername.Text = UserName;
                tbOrganization.Text = Organization;
            }
            // This forces OK off and overrides any state that TextChanged set while the designer
            // text was applied. The next keystroke in the key box re-evaluates it.
            btnOK.Enabled = false;

            string url = RegistryCommand.GetURL(0);
            string content =  PowerReuseUtilities.PostMsgToURL(url);
            if (content==null||content.Equals(""))
            {
                chbAgree.Enabled = false;
                chbAgree.Checked = false;
            }
            else
            {
                chbAgree.Enabled = true;
                chbAgree.Checked = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Returns true only when ProductKeyUtils.KeyInfo has a value after validation. With Show
        /// false, a failure shows nothing. A success still shows a message, choosing the variant by
        /// Show and the checkbox.
        /// </summary>
        public bool ShowProductInfo(bool Show)
        {
            if (ProductKeyUtils.KeyInfo.HasValue == false)
            {
                if (Show)
                {
                    // Brings the dialog to the front before the message box is shown over it.
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.ActivationFailMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                    return false;
                }
                else
                    return false;
            }
            else
            {
                // When Show is true, the success message follows the checkbox:
                // ActivationSuccessMsg when subscribed, ActivationSuccessMsg1 otherwise.
                if (Show&&chbAgree.Checked)
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.ActivationSuccessMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    WinAPI.SetForegroundWindow(this.Handle.ToInt32());
                    PRMessageBox.Show(MsgBoxStr.ActivationSuccessMsg1, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return true;
        }

        /// <summary>
        /// Order: email check, then key length, then key validation. The email is sent to the
        /// server before the result is shown, whether or not the key validated. The dialog closes
        /// only on success; on failure focus returns to the key box.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A failed email check stops before the key is examined, so KeyInfo keeps whatever
            // value it had before.
            if (ValidateEmailAddr(tbEmail.Text) == false)
            {
                PRMessageBox.Show(MsgBoxStr.InvalidEmailAddressMsg, MsgBoxStr.QuestionTiltleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                tbEmail.Focus();
            }
            else
            {
                // Dashes are removed before counting, so the key must hold exactly 26 other
                // characters.
                string text = tbProductKey.Text.Trim().Replace("-", "");

                // For example, 26 characters typed with five dashes are 31 before stripping and 26
                // after, so they pass this check.
                if (text.Length != 26)
                {
                    PRMessageBox.Show(MsgBoxStr.InvalidProKeyMsg, MsgBoxStr.InformationTitleMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tbProductKey.Focus();
                }
                else
                {
                    ProductKeyUtils.VerifyCondition verify = new ProductKeyUtils.VerifyCondition();
                    verify.MajorVersion = cMajorVer;
                    verify.MinorVersion = cMinorVer;
                    verify.Language = cLanguage;
                    verify.OEM = cOEM;
                    verify.ProductName = cProductName;
                    verify.NeedVerify = true;
                    // KeyInfo is static, so this result replaces any earlier one and is what
                    // ShowProductInfo reads next. The trimmed user name and organization are
                    // passed along with the key.
                    ProductKeyUtils.KeyInfo =
                        ProductKeyUtils.ValidateProductKey(text, ProductKeyUtils.sProductName[(int)cProductName], verify, true,
                        tbUsername.Text.Trim(), tbOrganization.Text.Trim());

                    SendEmailToServer(tbEmail.Text.Trim());
                    if (ShowProductInfo(true) == true)
                    {
                        this.Close();
                    }
                    else
                        tbProductKey.Focus();
                }
            }
        }

        private void SendEmailToServer(string email)
        {
            string url = RegistryCommand.GetURL(0);
            string status = chbAgree.Checked ? "scr" : "unscr";
            url = url + "?" + ACTIVEPAMATETER.Replace("[em]", Uri.EscapeDataString(email)).Replace("[sn]", status);
            webBrowser.ObjectForScripting = true;
            webBrowser.ScriptErrorsSuppressed = false;
            // Assigning Url only starts the navigation. Nothing waits for it or reads the
            // response, so btnOK_Click carries on at once to show the result.
            webBrowser.Url = new Uri(url);
        }

        private bool ValidateEmailAddr(string EmailAddr)
        {
            if (EmailAddr.Length < 7)
                return false;
            else if (EmailAddr.IndexOf("@") < 1)
                return false;
            else
                return true;
        }

        private void tbEmail_Leave(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// 26 to 31 trimmed characters allows the 26 key characters plus up to five dashes.
        /// </summary>
        private void tbProductKey_TextChanged(object sender, EventArgs e)
        {
            // For example, 26 characters without dashes or 31 with five dashes enable OK, while 25
            // or 32 disable it. The exact count of 26 is checked only in btnOK_Click.
            this.btnOK.Enabled = (this.tbProductKey.Text.Trim().Length >= 26)&&(this.tbProductKey.Text.Trim().Length <= 31);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Text, positions and sizes come from the form's resources through ApplyResources.
        /// chbAgree starts checked here, and Load then sets it from the server response.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VerifyProductKey));
            this.labelX1 = new LabelX();
            this.labelX2 = new LabelX();
            this.labelX3 = new LabelX();
            this.tbEmail = new TextBoxX();
            this.tbProductKey = new TextBoxX();
            this.chbAgree = new CheckBoxX();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.labelX4 = new LabelX();
            this.labelX5 = new LabelX();
            this.tbUsername = new TextBoxX();
            this.tbOrganization = new TextBoxX();
            base.SuspendLayout();
            this.labelX1.BackColor = Color.Transparent;
            this.labelX1.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.WordWrap = true;
            this.labelX2.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX3.BackColor = Color.Transparent;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.tbEmail.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbEmail, "tbEmail");
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.MouseLeave += new EventHandler(this.tbEmail_Leave);
            this.tbProductKey.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbProductKey, "tbProductKey");
            this.tbProductKey.Name = "tbProductKey";
            this.tbProductKey.TextChanged += new EventHandler(this.tbProductKey_TextChanged);
            this.chbAgree.BackColor = Color.Transparent;
            this.chbAgree.Checked = true;
            this.chbAgree.CheckState = CheckState.Checked;
            this.chbAgree.CheckValue = "Y";
            this.chbAgree.FocusCuesEnabled = false;
            resources.ApplyResources(this.chbAgree, "chbAgree");
            this.chbAgree.Name = "chbAgree";
            this.btnOK.AccessibleRole = AccessibleRole.PushButton;
            this.btnOK.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.ColorTable = eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.labelX4.BackColor = Color.Transparent;
            this.labelX4.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX5.BackColor = Color.Transparent;
            this.labelX5.FocusCuesEnabled = false;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.tbUsername.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbUsername, "tbUsername");
            this.tbUsername.Name = "tbUsername";
            this.tbOrganization.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.tbOrganization, "tbOrganization");
            this.tbOrganization.Name = "tbOrganization";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            base.Controls.Add(this.tbOrganization);
            base.Controls.Add(this.tbUsername);
            base.Controls.Add(this.labelX5);
            base.Controls.Add(this.labelX4);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.chbAgree);
            base.Controls.Add(this.tbProductKey);
            base.Controls.Add(this.tbEmail);
            base.Controls.Add(this.labelX3);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.labelX1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "VerifyProductKey";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.VerifyProductKey_Load);
            base.ResumeLayout(false);
        }
    }
}
