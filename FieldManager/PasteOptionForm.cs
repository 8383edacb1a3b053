/*
 * Asks the user whether to accept or reject a paste, optionally for all remaining items, and
 * reports the choice in two ways: through the ref parameters of Action, and through the static
 * AppMode set by the button handlers. The static IsMultiply is read on load to show or hide the
 * apply-to-all box, so callers set it before showing the dialog.
 */
using System;
using System.Windows.Forms;
using DataControlUtility;

namespace FieldManager
{
    public partial class PasteOptionForm : DevComponents.DotNetBar.Office2007Form
    {
        public PasteOptionForm()
        {
            InitializeComponent();
        }

        public static ApplyMode AppMode = ApplyMode.None;

        public static bool IsMultiply = true;

        public bool IsApplyAll = false;

        /// <summary>
        /// Any dialog result other than Yes or No, including closing the window, maps to Cancel;
        /// ApplyToAll is read back from the check box whatever the result.
        /// </summary>
        public void Action(ref ApplyMode Mode, ref bool ApplyToAll)
        {
            if (ApplyToAll == true)
            {
                ChkApplyAll.Checked = true;
            }

            DialogResult Result = this.ShowDialog();
            if (Result == DialogResult.Yes)
            {
                
                Mode = ApplyMode.OneAccept;
            }
            else if (Result == DialogResult.No)
            {
                Mode = ApplyMode.OneReject;
            }
            else
            {
                Mode = ApplyMode.Cancel;
            }
            ApplyToAll = ChkApplyAll.Checked;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (ChkApplyAll.Checked == true)
            {
                AppMode = ApplyMode.AllAccept;
            }
            else
            {
                AppMode = ApplyMode.OneAccept;
            }
            this.Close();
        }

        private void BtnNo_Click(object sender, EventArgs e)
        {
            if (ChkApplyAll.Checked == true)
            {
                AppMode = ApplyMode.AllReject;
            }
            else
            {
                AppMode = ApplyMode.OneReject;
            }
            this.Close();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            AppMode = ApplyMode.None;
            this.Close();
        }

        private void PasteOptionForm_Load(object sender, EventArgs e)
        {
            this.ChkApplyAll.Visible = IsMultiply;
        }

    }
}
