/*
 * Offers a one-step conversion of the content library items and reports the outcome before
 * closing. OK runs ContentLibraryUtility.UpgradeData, shows a success or failure message, and
 * closes with OK only when the conversion reported success. Cancel shows the cancel message and
 * closes with Cancel. The caller therefore sees OK only after a successful conversion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataStruct;
using DevComponents.DotNetBar;

namespace PowerReuseForOffice2007
{
    /// <summary>
    /// Asks whether the content library items are to be converted for the Office version found (VerErrType);
    /// OK converts them, Cancel tells that the program will close.
    /// </summary>
    public class VersionUpgradeForm : Office2007Form
    {
        private LabelX lbBody;
        private ButtonX btnOK;
        private ButtonX btnCancel;

        public OfficeVerType VerErrType;

        public VersionUpgradeForm()
        {
            this.lbBody = new LabelX();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.lbBody.Location = new Point(12, 12);
            this.lbBody.Size = new Size(346, 48);
            this.lbBody.Text = DataStruct.Strings.MsgBoxStr._PR_UpgradeTitle + "?";
            this.btnOK.Location = new Point(196, 70);
            this.btnOK.Size = new Size(78, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.btnCancel.Location = new Point(280, 70);
            this.btnCancel.Size = new Size(78, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            // Enter starts the conversion. No CancelButton is set, so Escape does nothing in this
            // dialog.
            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(370, 106);
            this.Controls.AddRange(new Control[] { this.lbBody, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "VersionUpgradeForm";
            this.Text = DataStruct.Strings.MsgBoxStr._PR_UpgradeTitle;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The conversion runs inside the click handler on the UI thread, so the dialog does
            // not respond until UpgradeData returns.
            bool Converted = DataControlUtility.ContentLibraryUtility.UpgradeData();
            PRMessageBox.Show(Converted ? DataStruct.Strings.MsgBoxStr._PR_UpgradeSuccessFullyMsg : DataStruct.Strings.MsgBoxStr._PR_UpgradeFailedMsg,
                DataStruct.Strings.MsgBoxStr._PR_UpgradeTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The result is set only after the message box is dismissed, and setting it closes the
            // modal form. A failed conversion maps to Cancel, the same result the Cancel button
            // gives.
            this.DialogResult = Converted ? DialogResult.OK : DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            PRMessageBox.Show(DataStruct.Strings.MsgBoxStr._PR_UpgradeCancelMsg,
                DataStruct.Strings.MsgBoxStr._PR_UpgradeTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Closes the dialog with Cancel after the message, so the caller cannot tell this path
            // from a failed conversion by the dialog result alone.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
